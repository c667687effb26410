// Stand-in for the analytics plug-in (LANRIDORFlurry), which can't be had here: it sends nothing
// and logs each event through Debug.Log.
using UnityEngine;

public class LANRIDORFlurry
{
    public static readonly LANRIDORFlurry Instance = new LANRIDORFlurry();

    public void pSetEventStr(string eventName)
    {
        Debug.Log("Analytics event: " + eventName);
    }

    public void pSetEventKeyVal(string key, string value)
    {
        Debug.Log("Analytics event: " + key + " = " + value);
    }

    public void pEndTimedEvent(string eventName)
    {
        Debug.Log("Analytics timed event ends: " + eventName);
    }
}
