using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace Melretro.Newsfeed.Shared.Database
{
    [Serializable]
    public class DatabaseException : BaseException
    {
        /// <summary>
        /// Creates a new instance of the DatabaseException class with the
        /// given exception, command, and parameters.
        /// </summary>
        /// <remarks>
        /// This constructor should only be called from within a catch
        /// block for a Sql execption.
        /// </remarks>
        /// <param name="exception">A reference to the inner exception that was thrown.</param>
        /// <param name="command">The command that was being executed.</param>
        /// <param name="parameters">The parameters to the command.</param>
        public DatabaseException(SqlException exception, string command, Dictionary<string, IDataParameter> parameters)
            : base("DatabaseOperation", GenerateExceptionMessage(command, parameters), exception)
        { }

        /// <summary>
        /// Restores the category through the base class; this class adds no serialized fields of
        /// its own.
        /// </summary>
        protected DatabaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the well known SqlException Number value, used to indentify the exact error.
        /// </summary>
        public int Number
        {
            get
            {
                // The serialization path can yield an instance whose InnerException is not a
                // SqlException, so both checks are needed before casting.
                if (this.InnerException == null)
                {
                    throw new ArgumentNullException("InnerException", "Inner exception is null.");
                }

                if (!(this.InnerException is SqlException))
                {
                    throw new ArgumentOutOfRangeException("InnerException", "Inner exception is not a Sql exception.");
                }

                return ((SqlException)this.InnerException).Number;
            }
        }

        /// <summary>
        /// Generates the exception message that will be used with the SqlException.
        /// </summary>
        /// <param name="command">The command that was being executed.</param>
        /// <param name="parameters">The paramters to the command.</param>
        /// <returns>The exception message.</returns>
        private static string GenerateExceptionMessage(string command, Dictionary<string, IDataParameter> parameters)
        {
            // The message embeds the full command text plus each parameter value, formatted with
            // the current culture, so dates and decimals in it vary by machine locale.
            string commandMessage = "A SqlException was thrown during the following database operation:" +
                Environment.NewLine + "\t" + command;
            // A null or empty parameter dictionary leaves out the "Parameters:" section entirely.
            if (parameters != null && parameters.Count > 0)
            {
                commandMessage += Environment.NewLine + "Parameters:" + Environment.NewLine;
                foreach (IDataParameter parameter in parameters.Values)
                {
                    // A null parameter Value formats as an empty string, giving a line such as
                    // "\t@id = ".
                    commandMessage += string.Format(System.Globalization.CultureInfo.CurrentCulture, "\t{0} = {1}",
                        parameter.ParameterName, parameter.Value) + Environment.NewLine;
                }
            }
            return commandMessage;
        }
    }
}
