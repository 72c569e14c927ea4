/*
 * Abstract base for this program's exceptions that adds an exceptionType label beside the message
 * and inner exception. The label survives binary serialization because GetObjectData writes it and
 * the serialization constructor reads it back under the same "exceptionType" key. ToString appends
 * it after the standard exception text.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace Melretro.Newsfeed.Shared
{
    [Serializable]
    public abstract class BaseException : Exception
    {
        private string exceptionType;

        /// <summary>
        /// Leaves the label null, so ExceptionType returns null and ToString appends nothing after
        /// the tab.
        /// </summary>
        protected BaseException()
        { }

        protected BaseException(string exceptionType, string message)
            : base(message)
        {
            this.exceptionType = exceptionType;
        }

        protected BaseException(string exceptionType, string message, Exception innerException)
            : base(message, innerException)
        {
            this.exceptionType = exceptionType;
        }

        protected BaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.exceptionType = info.GetString("exceptionType");
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("exceptionType", this.exceptionType);
            base.GetObjectData(info, context);
        }

        public string ExceptionType
        {
            get { return exceptionType; }
        }

        public override string ToString()
        {
            StringBuilder message = new StringBuilder(base.ToString());
            // The runtime type's full name runs straight into "Type:" with no space, for example
            // "...Database.DatabaseExceptionType:", and the label follows on a tab-indented line.
            message.Append("\n\n" + GetType().ToString() + "Type:\n\t" + ExceptionType);

            return message.ToString();
        }
    }
}
