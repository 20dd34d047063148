// Stand-in for Unity's Android bridge and the phone behind it (not Unity, not a device):
// the game's activity prints and records each call; its ad SDK answers LoadRewardVideo as the
// real one does once the video has been watched, by sending SDKADBack to SDKAdaptController.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            var call = methodName + "(" + string.Join(", ", args) + ")";
            Console.WriteLine("Android " + call);
            Engine.AndroidCalls.Add(call);
            if (methodName == "LoadRewardVideo")
                GameObject.Find("SDKAdaptController")?.SendMessage("SDKADBack", args.First());
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) => this.className = className;

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
                throw new Exception("no static field " + className + "." + fieldName);
            return (FieldType)(object)new AndroidJavaObject();
        }
    }
}
