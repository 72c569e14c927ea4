/*
 * Turns a post time into a relative phrase measured against a current time, which defaults to the
 * local clock, stepping from date form to today, minutes and seconds.
 */
using System;

namespace Melretro.Newsfeed.Shared
{
    public static class Utility
    {
        public static string DisplayTime(DateTime postTime)
        {
            return Utility.DisplayTime(postTime, DateTime.Now);
        }

        /// <summary>
        /// Formats date/time the way it is displayed through a web browser
        /// </summary>
        /// <param name="postTime"></param>
        /// <returns></returns>
        public static string DisplayTime(DateTime postTime, DateTime currentTime)
        {
            TimeSpan diffTime = currentTime.Subtract(postTime);
            
            string display = string.Empty;

            // A full day apart or a different day of the month goes to the date branch. For
            // example, posted at 23:50 and shown at 00:10 the next day gives "Yesterday at 11:50
            // PM" after only 20 minutes.
            if ((diffTime.Days > 0) || (postTime.Day != currentTime.Day))
            {
                // Here Days == 0 means under 24 hours apart but on a different day.
                if ((diffTime.Days == 0) || (postTime.Date == currentTime.AddDays(-1).Date))
                {
                    display = string.Format("Yesterday at {0:h:mm tt}", postTime);
                }
                else
                {
                    display = string.Format("{0:MMMM d} at {0:h:mm tt}", postTime);
                }
            }
            else if (diffTime.Hours > 0) // less then a day
            {
                display = string.Format("Today at {0:h:mm tt}", postTime);
            }
            else if (diffTime.Minutes > 0)
            {
                // For example, 1 minute gives "about 1 minute ago" and 5 gives "about 5 minutes
                // ago".
                display = string.Format("about {0} minute{1} ago", diffTime.Minutes, diffTime.Minutes == 1 ? "" : "s");
            }
            else // less then a minute
            {
                // This also covers a post time later on the same day, because the negative span
                // fails every test above.
                display = "a few seconds ago";
            }

            return display;
        }
    }
}
