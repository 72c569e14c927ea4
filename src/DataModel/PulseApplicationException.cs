/*
 * Exception that keeps its PulseApplicationExceptionType as a string in BaseException. The
 * constructors convert it with ToString, and the ExceptionType property, which hides the base
 * string member, converts it back with Enum.Parse.
 */
using System;
using System.Runtime.Serialization;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class PulseApplicationException : BaseException
    {
        public PulseApplicationException(PulseApplicationExceptionType exceptionType, string message) : base(exceptionType.ToString(), message) { }
        public PulseApplicationException(PulseApplicationExceptionType exceptionType, string message, Exception innerException) : base(exceptionType.ToString(), message, innerException) { }
        protected PulseApplicationException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public PulseApplicationExceptionType ExceptionType
        {
            // A stored string that names no enum member makes Enum.Parse throw ArgumentException.
            get { return (PulseApplicationExceptionType)Enum.Parse(typeof(PulseApplicationExceptionType), base.ExceptionType); }
        }
    }
}
