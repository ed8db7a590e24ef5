// Stand-in for the Google Analytics plugin, outside code that isn't here: it prints each hit it would send.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogEvent(string eventName, long value)
    {
        Debug.Log("Analytics event '" + eventName + "' value " + value);
    }

    public void LogTiming(string timingName, long milliseconds)
    {
        Debug.Log("Analytics timing '" + timingName + "' " + milliseconds + " ms");
    }
}
