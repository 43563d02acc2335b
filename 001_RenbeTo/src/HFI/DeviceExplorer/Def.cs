/*
 * Holds application-wide constants and the main window size, and computes positions that center a
 * smaller window inside that size; MainWindowSize must be set before XPoint or YPoint, since an
 * unset Size is 0 by 0 and both then return 0.
 */
namespace RenbeTo.HFI.DeviceExplorer
{
    using System.Drawing;

    internal class Def
    {
        public static Size _mainWindow;
        internal static Size MainWindowSize
        {
            get { return _mainWindow; }
            set { _mainWindow = value; }
        }

        internal static class Settings
        {
            internal const string EventLogSourceName = "Northwind HFI CodeGenerator";
            internal const string AppName = "HFI Code Generator";
            internal const string AppVersion = "3.00";

            internal const string AppDataPath = "_Test";
            internal const string BackImage = "MainPageImage.jpg";

            internal const int MinFormWidth = 1024;
            internal const int MinFormHeight = 768;

            internal const string Lng_de = "de-DE";
            internal const string Lng_en = "en-GB";

            internal const string UserData = "AppMgr.dat";
            internal const string SecretKey = "<SECRET_KEY>";

            internal const bool DebugPrint = false;
            // -------------------------------------------
            internal const char PasswordChar = '#';
            /// <summary>
            /// Quoted separators keep the dots, space and colons fixed whatever the current
            /// culture.
            /// </summary>
            internal const string DateTimeFormat = "dd'.'MM'.'yyyy' 'HH':'mm':'ss";
        }

        internal static int XPoint(Size WindowSize)
        {
            // For a main width of 1024 and a window of 400 this gives (1024-400)/2 = 312; a window
            // wider than the main one gives a negative value, clamped to 0 so it stays at the left
            // edge.
            int x = (_mainWindow.Width - WindowSize.Width) / 2;
            if (x < 0) x = 0;
            return x;
        }
        internal static int YPoint(Size WindowSize)
        {
            int y = (_mainWindow.Height - WindowSize.Height) / 2;
            if (y < 0) y = 0;
            return y;
        }


    }

}
