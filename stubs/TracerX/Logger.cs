// Stand-in for the TracerX logging library, which no registry serves. Only the members that
// the library calls are here: each call writes one line, its level and its messages, to
// standard error.
using System;

namespace TracerX
{
    public class Logger
    {
        private static readonly Logger root = new Logger();

        /// <summary>
        /// The root logger, shared by every caller.
        /// </summary>
        public static Logger Root
        {
            get { return root; }
        }

        public void Error(params object[] messages)
        {
            Write("Error", messages);
        }

        public void Info(params object[] messages)
        {
            Write("Info", messages);
        }

        private static void Write(string level, object[] messages)
        {
            Console.Error.WriteLine(level + ": " + String.Concat(messages));
        }
    }
}
