/*
 * Sets the screen orientation in Awake: landscape left when vrMode is ticked and portrait
 * otherwise.
 */
using UnityEngine;
[System.Serializable]
public class ScreenSwitcher : MonoBehaviour

{

    public bool vrMode;

    public ScreenSwitcher()
    {
    }

    public virtual void Awake() => switchScreen();

    public virtual void switchScreen()
    {
        if (vrMode)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        else
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }
    }

    public virtual void Main()
    {
    }
}
