using UnityEngine;

/// <summary>
/// Takes the photo for the snapshot overlay and saves it with the score in its file name.
/// </summary>
[System.Serializable]
public class SnapShotCamera : MonoBehaviour
{
    public virtual void doSnapShot (string score) {
        Application.CaptureScreenshot("surf_" + score + "m.png");
    }
}
