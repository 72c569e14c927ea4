/*
 * Checks that a help topic falls back to the compiled help file when no web help address is
 * configured, and that an empty topic opens nothing. Each test installs a throwaway shell script
 * as the viewer and reads back the arguments it logged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    /// <summary>
    /// Mono starts the CHM viewer named in MONO_HELP_VIEWER; each test points it at a script that
    /// records its arguments.
    /// </summary>
    public class HelpTests
    {
        private static string RecordingViewer()
        {
            // A fresh folder for each call keeps each test's script and log apart from the others.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string script = Path.Combine(folder, "viewer.sh");
            string log = Path.Combine(folder, "viewer.log");
            // The script appends each argument on its own line, so the log holds one line per
            // argument across all launches.
            File.WriteAllText(script, "#!/bin/sh\nprintf '%s\\n' \"$@\" >> '" + log + "'\n");
            Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", script);
            return log;
        }

        private static string[] ReadLog(string log, int waitSeconds)
        {
            // Polls every 100 ms until the log appears, up to waitSeconds times ten checks, so a
            // wait of 10 allows 100 checks.
            for (int i = 0; i < waitSeconds * 10 && !File.Exists(log); i++)
            {
                Thread.Sleep(100);
            }
            // The extra pause gives the script time to finish writing after the file first
            // appears.
            Thread.Sleep(200);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        [Theory]
        [InlineData("")]
        [InlineData("no-address.ini")]
        public void HelpTopic_WithoutWebHelpAddress_OpensTheChm(string iniFile)
        {
            string log = RecordingViewer();
            // An empty name leaves no ini file at all, while a given name creates an ini file with
            // no Url line. These cover both ways of lacking an address.
            if (iniFile.Length > 0)
            {
                iniFile = Path.Combine(Path.GetDirectoryName(log), iniFile);
                File.WriteAllText(iniFile, "[WebHelp]\nProduct=Newsfeed\n");
            }
            ApplicationHelper.SetIniFileName(iniFile);
            try
            {
                ApplicationHelper.ShowHelpTopic(HelpTopics.NewsFeed);
            }
            finally
            {
                // Resetting in finally keeps later help calls from reading this test's ini file.
                ApplicationHelper.SetIniFileName(String.Empty);
            }

            // Exactly one argument is expected: the help file name, then ::/ and the topic's page.
            Assert.Equal(new[] { "Melretro Newsfeed Help.chm::/News Feed.htm" }, ReadLog(log, 10));
        }

        [Fact]
        public void ChmHelp_WithAnEmptyTopic_StartsNoViewer()
        {
            string log = RecordingViewer();

            // A short wait is enough here, because the test passes only when no log ever appears.
            ApplicationHelper.ShowHelpTopicChm(String.Empty);

            Assert.Empty(ReadLog(log, 2));
        }
    }
}
