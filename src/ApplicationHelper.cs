/*
 * Shows a help topic by first asking WebHelpLauncher for web help and, when that reports failure,
 * opening the compiled help file through Windows Forms Help instead. A static ini file name, empty
 * until SetIniFileName is called, chooses which TryShowWebHelp overload is used. Null or empty
 * topics are logged as errors, and on the fallback path such a topic is not shown at all.
 */
using System;
using System.Windows.Forms;
using TracerX;
using Melretro.WebHelp;

namespace Melretro.Newsfeed.Shared
{
    public class ApplicationHelper
    {
        public const string HelpFileName = "Melretro Newsfeed Help.chm";
        private static string _iniFileName = String.Empty;

        public static void SetIniFileName(string iniFile)
        {
            _iniFileName = iniFile;
        }

        public static void ShowHelpTopic(string topic)
        {
            if (String.IsNullOrEmpty(topic))
            {
                Logger.Root.Error( "ShowHelpTopic was passed a null or empty string.");
                // Null becomes an empty string so the web-help calls always receive a non-null
                // topic.
                topic = String.Empty;
            }
            Logger.Root.Info("Help Topic: ", topic);

            IntPtr handle;

            if (String.IsNullOrEmpty(_iniFileName))
            {
                if (WebHelpLauncher.TryShowWebHelp(topic, out handle, true) == false)
                {
                    Logger.Root.Info("Help request diverted to the Chm file");
                    ShowHelpTopicChm(topic);
                }
            }
            else
            {
                if (WebHelpLauncher.TryShowWebHelp(_iniFileName, topic, out handle, true) == false)
                {
                    Logger.Root.Info("Help request diverted to the Chm file");
                    ShowHelpTopicChm(topic);
                }
            }
        }

        public static void ShowHelpTopicChm(string topic)
        {
            if (String.IsNullOrEmpty(topic))
            {
                Logger.Root.Error("ShowHelpTopic was passed a null or empty string.");
                return;
            }

            Logger.Root.Info("Showing help topic ", topic);

            Form form = new Form();
            // The help file is opened at its table of contents first, and the same owner form is
            // then used to navigate to the topic.
            Help.ShowHelp(form, HelpFileName, HelpNavigator.TableOfContents);
            Help.ShowHelp(form, HelpFileName, topic);
        }
    }
}
