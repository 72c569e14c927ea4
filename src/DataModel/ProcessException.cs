/*
 * Exception whose ProcessExceptionType is stored in BaseException as the enum member's name and
 * parsed back to the enum whenever ExceptionType is read.
 */
using System;
using System.Runtime.Serialization;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class ProcessException : BaseException
    {
        public ProcessException(ProcessExceptionType exceptionType, string message) : base(exceptionType.ToString(), message) { }
        public ProcessException(ProcessExceptionType exceptionType, string message, Exception innerException) : base(exceptionType.ToString(), message, innerException) { }
        protected ProcessException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ProcessExceptionType ExceptionType
        {
            // Enum.Parse throws ArgumentException if the stored string names no member of
            // ProcessExceptionType.
            get { return (ProcessExceptionType)Enum.Parse(typeof(ProcessExceptionType), base.ExceptionType); }
        }
    }
}
