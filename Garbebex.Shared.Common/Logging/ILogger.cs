#region Namespaces

using System;

#endregion

namespace Garbebex.Shared.Common.Logging
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// This interface contains methods for writing messages to persistent storage.
    /// </summary>
    //------------------------------------------------------------------------------
    public interface ILogger
    {
        //------------------------------------------------------------------------------
        /// <summary>
        /// Logs a message with no specified file.
        /// </summary>
        /// <param name="message">The message.</param>
        //------------------------------------------------------------------------------
        void LogMessage(string message);

        //------------------------------------------------------------------------------
        /// <summary>
        /// Logs a message with a default log level <see cref="LogLevel.INFO"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="file">The file.</param>
        //------------------------------------------------------------------------------
        void LogMessage(string message, string file);

        //------------------------------------------------------------------------------
        /// <summary>
        /// Logs a message with a specified LogLevel. 
        /// If no filename is provided the Log messages will be written to default log file.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="level">The level.</param>
        //------------------------------------------------------------------------------
        void LogMessage(string message, LogLevel level);

        //------------------------------------------------------------------------------
        /// <summary>
        /// Logs a message with a specified LogLevel.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="level">The level.</param>
        /// <param name="file">The file.</param>
        //------------------------------------------------------------------------------
        void LogMessage(string message, LogLevel level, string file);

        //------------------------------------------------------------------------------
        /// <summary>
        /// Logs an exception with default loglevel and no specified file.
        /// </summary>
        /// <param name="ex">The exception.</param>
        //------------------------------------------------------------------------------
        void LogException(Exception ex);

        //------------------------------------------------------------------------------
        /// <summary>
        /// Logs an exception with default loglevel.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="file">The file.</param>
        //------------------------------------------------------------------------------
        void LogException(Exception ex, string file);

        //------------------------------------------------------------------------------
        /// <summary>
        /// Logs an exception with specified loglevel and no specified file.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="level">The level.</param>
        //------------------------------------------------------------------------------
        void LogException(Exception ex, LogLevel level);

        //------------------------------------------------------------------------------
        /// <summary>
        /// Logs an exception with specified loglevel.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="level">The level.</param>
        /// <param name="file">The file.</param>
        //------------------------------------------------------------------------------
        void LogException(Exception ex, LogLevel level, string file);
    }
}
