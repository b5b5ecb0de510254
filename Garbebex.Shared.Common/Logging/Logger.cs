#region Namespaces

using System;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Diagnostics;

#endregion


namespace Garbebex.Shared.Common.Logging
{
    //----------------------------------------------------------------------------
    /// <summary>
    /// This class contains functionalities for writing messages and exceptions 
    /// to persistent storage.
    /// </summary>
    //----------------------------------------------------------------------------
    public static class Logger
    {
        #region Members

        //----------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the default logfile.
        /// </summary>
        /// <value>The default logfile.</value>
        //----------------------------------------------------------------------------
        static private string _defaultLogfile;

        //----------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the log file. Each thread has its own, so one thread's file is not written by another.
        /// </summary>
        /// <value>The log file.</value>
        //----------------------------------------------------------------------------
        [ThreadStatic]
        static private FileInfo _logFile;

        //----------------------------------------------------------------------------
        /// <summary>
        /// The lock that lets one thread at a time write to a log file.
        /// </summary>
        //----------------------------------------------------------------------------
        static private readonly object _writeLock = new object();

        //----------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the caller info: the class at the bottom of the stack when the Logger was first used.
        /// It stands in where <see cref="_GetCallerInfo"/> finds no caller.
        /// </summary>
        /// <value>The caller info.</value>
        //----------------------------------------------------------------------------
        static private string _callerInfo;

        #endregion

        #region Constructors

        //----------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="Logger"/> class.
        /// </summary>
        //----------------------------------------------------------------------------
        static Logger()
        {
            _defaultLogfile = AppDomain.CurrentDomain.BaseDirectory + "\\LogFile.txt";
            _logFile = null;
            _callerInfo = null;

            try
            {
                StackTrace st = new StackTrace();
                StackFrame[] frames = st.GetFrames();

                if (frames.Length > 0)
                {
                    _callerInfo = frames[frames.Length - 1].GetMethod().DeclaringType.Name;
                }
            }
            catch
            {
                _callerInfo = "unknown";
            }
        }
        #endregion

        #region Public methods

        //----------------------------------------------------------------------------
        /// <summary>
        /// Logs a message with no specified file to <see cref="LogMessage"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        //----------------------------------------------------------------------------
        public static void LogMessage(string message)
        {
            Logger.LogMessage(message, null);
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Logs a message to <see cref="LogMessage"/> with a default log level <see cref="LogLevel.INFO"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="fileName">Name of the file.</param>
        //----------------------------------------------------------------------------
        public static void LogMessage(string message, string fileName)
        {
            Logger.LogMessage(message, LogLevel.INFO, fileName);
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Logs a message with a specified LogLevel to <see cref="LogMessage"/>.
        /// If no filename is provided the Log messages will be written to default log file.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="level">The level.</param>
        //----------------------------------------------------------------------------
        public static void LogMessage(string message, LogLevel level)
        {
            Logger.LogMessage(message, level, null);
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Logs a message with a specified LogLevel to <see cref="LogMessage"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="level">The level.</param>
        /// <param name="fileName">Name of the file.</param>
        //----------------------------------------------------------------------------
        public static void LogMessage(string message, LogLevel level, string fileName)
        {
            Logger._WriteMessage(message, level, fileName);
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Logs a exception to <see cref="LogException"/> with a default log level <see cref="LogLevel.ERROR"/>
        /// and no specified file, so the exception message will be written to the default log file.
        /// </summary>
        /// <param name="ex">The exception.</param>
        //----------------------------------------------------------------------------
        public static void LogException(Exception ex)
        {
            Logger.LogException(ex, null);
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Logs a exception to <see cref="LogException"/> with a default log level <see cref="LogLevel.ERROR"/>.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="fileName">Name of the file.</param>
        //----------------------------------------------------------------------------
        public static void LogException(Exception ex, string fileName)
        {
            Logger.LogException(ex, LogLevel.ERROR, fileName);
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Logs a exception to <see cref="LogException"/> with a specified <see cref="LogLevel"/> and no specified file,
        /// so the exception message will be written to the default log file.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="level">The level.</param>
        //----------------------------------------------------------------------------
        public static void LogException(Exception ex, LogLevel level)
        {
            Logger.LogException(ex, level, null);
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Logs a exception to <see cref="LogException"/> with a specified <see cref="LogLevel"/>.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="level">The level.</param>
        /// <param name="fileName">Name of the file.</param>
        //----------------------------------------------------------------------------
        public static void LogException(Exception ex, LogLevel level, string fileName)
        {
            Logger._WriteException(ex, level, fileName);
        }
        #endregion

        #region Private methods

        //----------------------------------------------------------------------------
        /// <summary>
        /// Creates a string containing the message and writes it to a file.
        /// The logfile will be written to the default logfile when no logfile is specified.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="level">The level.</param>
        /// <param name="fileName">Name of the file.</param>
        //----------------------------------------------------------------------------
        static private void _WriteMessage(string message, LogLevel level, string fileName)
        {
            try
            {
                if (String.IsNullOrEmpty(fileName))
                {
                    _logFile = new FileInfo(_defaultLogfile);
                }
                else
                {
                    _logFile = new FileInfo(fileName);
                }

                lock (_writeLock)
                {
                    StringBuilder sw = new StringBuilder();
                    sw.Append(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss.fff"));
                    sw.Append("\t");
                    sw.Append(level.ToString());
                    sw.Append("\t");
                    sw.Append(_GetCallerInfo());
                    sw.Append("\t");
                    sw.Append(message);

                    TextWriter logTW = null;
                    try
                    {
                        logTW = TextWriter.Synchronized(new StreamWriter(_logFile.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite)));
                        logTW.WriteLine(sw.ToString());
                        logTW.Flush();
                        logTW.Close();

                    }
                    finally
                    {
                        if (logTW != null)
                        {
                            logTW.Dispose();
                        }
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Creates a string containing the message, callerinfo, level and timestamp and writes it to a log file.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="level">The level.</param>
        /// <param name="logfile">The logfile.</param>
        //----------------------------------------------------------------------------
        static private void _WriteException(Exception exception, LogLevel level, string logfile)
        {
            try
            {
                if (String.IsNullOrEmpty(logfile))
                {
                    _logFile = new FileInfo(_defaultLogfile);
                }
                else
                {
                    _logFile = new FileInfo(logfile);
                }
                lock (_writeLock)
                {
                    StringBuilder sw = new StringBuilder();
                    sw.Append(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss.fff"));
                    sw.Append("\t");
                    sw.Append(level.ToString());
                    sw.Append("\t");
                    sw.Append(_GetCallerInfo());
                    sw.Append("\t");
                    sw.Append(exception);

                    TextWriter logTW = null;
                    try
                    {
                        logTW = TextWriter.Synchronized(new StreamWriter(_logFile.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite)));
                        logTW.WriteLine(sw.ToString());
                        logTW.Flush();
                        logTW.Close();

                    }
                    finally
                    {
                        if (logTW != null)
                        {
                            logTW.Dispose();
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Gets the name of the class that called the Log methods: the first one on the stack that isn't the Logger.
        /// </summary>
        //----------------------------------------------------------------------------
        static private string _GetCallerInfo()
        {
            foreach (StackFrame frame in new StackTrace().GetFrames())
            {
                Type type = frame.GetMethod().DeclaringType;
                if (type != null && type != typeof(Logger))
                {
                    return type.Name;
                }
            }
            return _callerInfo;
        }
        #endregion

    }
}
