// Stand-in for the Facebook SDK (Facebook.Unity): the service is not rebuilt; initialising is
// local and an activation is printed.
using System;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            Console.WriteLine("FB init");
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp()
        {
            Console.WriteLine("FB activate app");
        }
    }
}
