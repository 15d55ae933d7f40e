// Stand-in for the Unity engine: Debug.Log, into the host's log.
namespace UnityEngine;

public static class Debug
{
    // An engine object logs its name; null (or a destroyed object) logs "Null".
    public static void Log(object message)
    {
        string line = message is Object o ? (o ? o.name : "Null") : message == null ? "Null" : message.ToString();
        Engine.WriteLog(line);
    }
}
