// Stand-in for the screen-recording plug-in: a component whose StartRecord logs that recording started.
using UnityEngine;

public class ScreenRecorder : MonoBehaviour
{
    public void StartRecord() => Debug.Log("recording started");
}
