// Stand-in for the Facebook SDK (a sign-in service, not rebuilt here): Init marks it initialised and
// calls back; nobody is ever logged in.
namespace Facebook.Unity
{
    using System;

    public static class FB
    {
        public static bool IsInitialized { get; private set; } = false;

        public static bool IsLoggedIn
        {
            get
            {
                return false;
            }
        }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }
    }
}
