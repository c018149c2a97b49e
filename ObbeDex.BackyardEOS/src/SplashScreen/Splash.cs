/*
 * Holds the one splash window of the program. ShowSplashScreen runs on its own thread and keeps
 * the splash's message loop there until CloseSplashScreen; the status calls hand their text on to
 * the window from any thread and do nothing while no splash is open.
 */

namespace ObbeDex.BackyardEOS.SplashScreen
{
    public static class Splash
    {
        private static readonly object Locker = new object();
        private static SplashScreenForm _splashscreen;
        private static bool _closerequested;

        public static void ShowSplashScreen()
        {
            lock (Locker)
            {
                if (_splashscreen != null)
                {
                    return;
                }
                _closerequested = false;
                _splashscreen = new SplashScreenForm();
                _splashscreen.HandleCreated += (sender, args) => { if (_closerequested) CloseSplashScreen(); };
            }
            _splashscreen.ShowSplashScreen();
            lock (Locker)
            {
                _splashscreen = null;
            }
        }

        public static void CloseSplashScreen()
        {
            lock (Locker)
            {
                _closerequested = true;
                if (_splashscreen != null && _splashscreen.IsHandleCreated)
                {
                    _splashscreen.CloseSplashScreen();
                }
            }
        }

        public static void UdpateStatusText(string text)
        {
            lock (Locker)
            {
                if (_splashscreen != null && _splashscreen.IsHandleCreated)
                {
                    _splashscreen.UdpateStatusText(text);
                }
            }
        }

        public static void UdpateStatusTextWithStatus(string text, TypeOfMessage tom)
        {
            lock (Locker)
            {
                if (_splashscreen != null && _splashscreen.IsHandleCreated)
                {
                    _splashscreen.UdpateStatusTextWithStatus(text, tom);
                }
            }
        }
    }
}
