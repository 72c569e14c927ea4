/*
 * Checks that Utility.DisplayTime words a post time relative to a given current time, from seconds
 * to calendar dates.
 */
using System;
using System.Globalization;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// The 07:15 case is 2h32m earlier, so it reads as Today. The midnight case is only 20
        /// minutes earlier but falls on the previous calendar day, so it is expected to read as
        /// Yesterday.
        /// </summary>
        [Theory]
        [InlineData("2026-03-10 09:46:30", "2026-03-10 09:47:00", "a few seconds ago")]
        [InlineData("2026-03-10 09:46:00", "2026-03-10 09:47:00", "about 1 minute ago")]
        [InlineData("2026-03-10 09:05:00", "2026-03-10 09:47:00", "about 42 minutes ago")]
        [InlineData("2026-03-10 07:15:00", "2026-03-10 09:47:00", "Today at 7:15 AM")]
        [InlineData("2026-03-09 23:50:00", "2026-03-10 00:10:00", "Yesterday at 11:50 PM")]
        [InlineData("2026-03-01 14:05:00", "2026-03-10 09:47:00", "March 1 at 2:05 PM")]
        public void DisplayTime_ReadsRelativeToTheCurrentTime(string postTime, string currentTime, string expected)
        {
            // Setting the invariant culture fixes how both the date strings are parsed and the
            // month names and AM/PM are formatted.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            // Passing the current time explicitly keeps the result independent of the real clock.
            Assert.Equal(expected, Utility.DisplayTime(DateTime.Parse(postTime), DateTime.Parse(currentTime)));
        }
    }
}
