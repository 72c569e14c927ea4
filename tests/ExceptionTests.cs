/*
 * Checks the product's exception types. Binary serialization must keep their ExceptionType,
 * message and inner exception. ToString must end with the type's enum name and value.
 * DatabaseException must build its message from the command text and each parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using Melretro.Newsfeed.Shared.Database;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class ExceptionTests
    {
        /// <summary>
        /// A subclass that sets no type, with the serialization constructor the formatter needs to
        /// rebuild it, shows that ExceptionType comes back null when none was given.
        /// </summary>
        [Serializable]
        private class BareException : BaseException
        {
            public BareException() { }
            protected BareException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }

        [Fact]
        public void ProductExceptions_KeepTheirTypeThroughSerialization()
        {
            var application = SecurityTests.RoundTrip(new PulseApplicationException(PulseApplicationExceptionType.RequestedServiceNotFound, "no service"));
            Assert.Equal(PulseApplicationExceptionType.RequestedServiceNotFound, application.ExceptionType);
            Assert.Equal("no service", application.Message);

            var process = SecurityTests.RoundTrip(new ProcessException(ProcessExceptionType.DuplicateKey, "twice", new InvalidOperationException("inner")));
            Assert.Equal(ProcessExceptionType.DuplicateKey, process.ExceptionType);
            Assert.Equal("inner", process.InnerException.Message);

            Assert.Null(SecurityTests.RoundTrip(new BareException()).ExceptionType);
        }

        [Fact]
        public void ToString_EndsWithTheTypeLine()
        {
            var exception = new ProcessException(ProcessExceptionType.ObjectDeleted, "gone");

            // ToString ends with a blank line, then the enum's full type name and a colon, then
            // the value on a tab-indented line. These parts are joined by bare \n on every
            // platform.
            Assert.EndsWith("\n\nMelretro.Newsfeed.Shared.DataModel.ProcessExceptionType:\n\tObjectDeleted", exception.ToString());
        }

        [Fact]
        public void DatabaseException_ListsTheCommandAndEachParameter()
        {
            var parameters = new Dictionary<string, IDataParameter>
            {
                { "@id", new SqlParameter("@id", 5) },
                { "@name", new SqlParameter("@name", "Ann") },
            };
            string nl = Environment.NewLine;

            // Null stands in place of the inner SqlException. The message still names the command
            // and lists each parameter as name = value on its own tab-indented line, and
            // ExceptionType is the string DatabaseOperation.
            var exception = new DatabaseException(null, "p_GetUser", parameters);

            Assert.Equal("A SqlException was thrown during the following database operation:" + nl + "\tp_GetUser" + nl
                + "Parameters:" + nl + "\t@id = 5" + nl + "\t@name = Ann" + nl, exception.Message);
            Assert.Equal("DatabaseOperation", exception.ExceptionType);
            // With no SqlException inside, reading Number throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => exception.Number);
        }

        [Fact]
        public void DatabaseException_WithoutParameters_HasNoParametersPart()
        {
            string nl = Environment.NewLine;

            // With no parameters the message stops after the command, with no Parameters heading
            // and no trailing newline.
            Assert.Equal("A SqlException was thrown during the following database operation:" + nl + "\tp_Groom",
                new DatabaseException(null, "p_Groom", new Dictionary<string, IDataParameter>()).Message);
        }
    }
}
