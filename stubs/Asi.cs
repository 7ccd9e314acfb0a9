// Stand-in for the analytics service: each event is written to the log, nothing more.
using UnityEngine;

public static class Asi
{
    public static void Anl(string eventName, string label, string device) =>
        Debug.Log("Analytics " + eventName + " " + label + " " + device);
}
