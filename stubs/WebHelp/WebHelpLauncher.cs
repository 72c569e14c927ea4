// Stand-in for the maker's web help library (Melretro.WebHelp), which can't be had. It reads the
// web help address from an ini file's "Url=" line and opens address + topic in the desktop's
// browser through xdg-open.
using System;
using System.Diagnostics;
using System.IO;

namespace Melretro.WebHelp
{
    public static class WebHelpLauncher
    {
        private const string DefaultIniFileName = "WebHelp.ini";

        /// <summary>
        /// Reads WebHelp.ini beside the running program.
        /// </summary>
        public static bool TryShowWebHelp(string topic, out IntPtr handle, bool bringToFront)
        {
            return TryShowWebHelp(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultIniFileName), topic, out handle, bringToFront);
        }

        /// <summary>
        /// Returns false with IntPtr.Zero when the ini file or its address is missing, or when
        /// the browser could not be started. xdg-open decides where the window shows, so
        /// bringToFront changes nothing here.
        /// </summary>
        public static bool TryShowWebHelp(string iniFile, string topic, out IntPtr handle, bool bringToFront)
        {
            handle = IntPtr.Zero;

            string address = ReadUrl(iniFile);
            if (String.IsNullOrEmpty(address))
            {
                return false;
            }

            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo("xdg-open", "\"" + Uri.EscapeUriString(address + topic) + "\"");
                startInfo.UseShellExecute = false;

                using (Process process = Process.Start(startInfo))
                {
                    handle = process.MainWindowHandle;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string ReadUrl(string iniFile)
        {
            if (!File.Exists(iniFile))
            {
                return null;
            }

            foreach (string line in File.ReadAllLines(iniFile))
            {
                string trimmed = line.Trim();
                if (trimmed.StartsWith("Url=", StringComparison.OrdinalIgnoreCase))
                {
                    return trimmed.Substring(4).Trim();
                }
            }
            return null;
        }
    }
}
