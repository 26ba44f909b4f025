/*
 * Sets up file-based tracing and formats exceptions for logging. Constructing
 * ApplicationDiagnostics adds a LogFileTraceListener to the process-wide Trace listener collection
 * and sets the shared Tracer.Level to Info. Tracer's static helpers then write through Trace
 * (errors and warnings, compiled only with TRACE) or Debug (info and verbose, compiled only with
 * DEBUG), each gated by that level. The listener turns each write into a LogEntry with a
 * per-listener sequence number, a clock time and ticks elapsed since LogEntry was first used, and
 * appends it as one tab-separated line, reopening the file for every entry.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Globalization;

namespace Shuriken.Core.Utils
{
    public class ApplicationDiagnostics
    {
        /// <summary>
        /// Kept only as a reference; the listener stays registered with Trace for the rest of the
        /// process.
        /// </summary>
        private LogFileTraceListener logFileTraceListener;

        #region Constructors

        /// <summary>
        /// Each construction adds another listener, so two instances pointing at the same file
        /// would log every entry twice.
        /// </summary>
        public ApplicationDiagnostics(string logFilePath)
        {
            logFileTraceListener = new LogFileTraceListener(logFilePath);

            // Add the listeners to the trace listener collection.
            Trace.Listeners.Add(logFileTraceListener);

            // Set Tracer Level.
            Tracer.Level = TraceLevel.Info;
        }

        #endregion

        /// <summary>
        /// Flattens text so that an entry stays on one log line; for example "a\r\n\tb" becomes
        /// "a;;;:::b", while a bare "\n" is left as it is.
        /// </summary>
        private string FixStackTraceString(string msg)
        {
            string str = msg;

            /// Replace all the \r\n sequences 
            str = str.Replace("\r\n", ";;;");

            /// Replace all the tabs ( \t ) characters
            str = str.Replace("\t", ":::");

            return str;
        }

        /// <summary>
        /// Builds the message, a blank line, a "Stack Trace:" header and the trace, then flattens
        /// all of it; an exception that was never thrown has no trace, so nothing follows the
        /// header.
        /// </summary>
        public string FormatException(Exception excp)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Message: ");
            builder.Append(excp.Message);
            builder.Append("\r\n");
            builder.Append("\r\n");
            builder.Append("Stack Trace: \r\n");
            builder.Append(excp.StackTrace);
            return FixStackTraceString(builder.ToString());
        }

        /// <summary>
        /// Prefixes the product, build, file, OS and runtime versions to the formatted exception;
        /// the result stays on one line because the prefix contains no line breaks.
        /// </summary>
        public string FormatCriticalError(Exception excp)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Product Version: ");
            builder.Append(ApplicationEnvironment.ProductVersion);
            builder.Append(" build ");
            builder.Append(ApplicationEnvironment.ProductBuildNumber);
            builder.Append(" ");
            builder.Append("File Version : ");
            builder.Append(ApplicationEnvironment.FileVersion);
            builder.Append(" ");
            builder.Append("OS Version: ");
            builder.Append(Environment.OSVersion.ToString());
            builder.Append(", ");
            builder.Append("Runtime Version: ");
            builder.Append(Environment.Version.ToString());
            builder.Append(", ");
            builder.Append(FormatException(excp));
            return builder.ToString();
        }

        public TraceLevel TraceLevel
        {
            get
            {
                return Tracer.Level;
            }
        }
    }


    public class Tracer
    {
        /// <summary>
        /// Shared by every caller; its default is TraceLevel.Off, so no helper writes anything
        /// until ApplicationDiagnostics sets a level.
        /// </summary>
        public static TraceLevel Level;

        /// <summary>
        /// Calls to this method are dropped, argument evaluation included, from callers compiled
        /// without the TRACE symbol.
        /// </summary>
        [Conditional("TRACE")]
        public static void WriteError(string message, string category)
        {
            // The gate compares enum values; for example, with Level at Info (3), Error (1)
            // passes, and with Off (0), nothing passes.
            Trace.WriteLineIf(Level >= TraceLevel.Error, message, category);
        }

        [Conditional("TRACE")]
        public static void WriteError(string message)
        {
            WriteError(message, "Error");
        }

        [Conditional("TRACE")]
        public static void WriteWarning(string message, string category)
        {
            Trace.WriteLineIf(Level >= TraceLevel.Warning, message, category);
        }

        [Conditional("TRACE")]
        public static void WriteWarning(string message)
        {
            WriteWarning(message, "Warning");
        }

        /// <summary>
        /// DEBUG-only, so in a build without that symbol info lines disappear even when Level is
        /// Info.
        /// </summary>
        [Conditional("DEBUG")]
        public static void WriteInfo(string message, string category)
        {
            Debug.WriteLineIf(Level >= TraceLevel.Info, message, category);
        }
        [Conditional("DEBUG")]
        public static void WriteInfo(string message)
        {
            WriteInfo(message, "Info");
        }
        [Conditional("DEBUG")]
        public static void WriteVerbose(string message, string category)
        {
            // Verbose (4) passes only when Level is Verbose; the Info level set by
            // ApplicationDiagnostics suppresses these lines.
            Debug.WriteLineIf(Level >= TraceLevel.Verbose, message, category);
        }

        [Conditional("DEBUG")]
        public static void WriteVerbose(string message)
        {
            WriteVerbose(message, "Verbose");
        }


    }



    /// <summary>
    /// Custom writer for handling log writes.
    /// </summary>
    /// <remarks>
    /// The present implementation follows a streaming-and-disposable strategy.
    /// </remarks>
    public class LogFileTraceListener : TraceListener
    {
        /// <summary>
        /// Starts at 0 and counts every entry this instance creates, including entries lost when
        /// the file write fails, so gaps in the file can mark failed writes.
        /// </summary>
        private int sequenceNumber;
        private string logFilePath;

        public LogFileTraceListener(string logFilePath)
        {
            this.sequenceNumber = 0;
            this.logFilePath = logFilePath;
        }


        #region TraceListener interface

        /// <summary>
        /// Write and WriteLine behave the same: each call becomes a full line in the file, so a
        /// Write followed by a WriteLine gives two entries.
        /// </summary>
        public override void Write(string message)
        {
            WriteEntry(message, null, null);
        }

        /// <summary>
        /// The object overloads require a non-null argument because they call ToString on it.
        /// </summary>
        public override void Write(object o)
        {
            WriteEntry(o.ToString());
        }

        public override void Write(object o, string category)
        {
            WriteEntry(o.ToString(), category);
        }

        public override void Write(string message, string category)
        {
            WriteEntry(message, category);
        }

        public override void WriteLine(string message)
        {
            WriteEntry(message);
        }

        public override void WriteLine(object o)
        {
            WriteEntry(o.ToString());
        }

        public override void WriteLine(object o, string category)
        {
            WriteEntry(o.ToString(), category);
        }

        public override void WriteLine(string message, string category)
        {
            WriteEntry(message, category);
        }

        /// <summary>
        /// Without a detail message, the current call stack is recorded as the entry's extra
        /// column.
        /// </summary>
        public override void Fail(string message)
        {
            WriteEntry(message, "Fail", Environment.StackTrace);
        }

        public override void Fail(string message, string detailMessage)
        {
            string description;
            // A null or empty detail falls back to the call stack, so a Fail entry always has a
            // sixth column.
            if (detailMessage == null || detailMessage.Length == 0)
            {
                description = Environment.StackTrace;
            }
            else
            {
                description = detailMessage;
            }
            WriteEntry(message, "Fail", description);
        }

        #endregion


        #region private members

        private void WriteEntry(string message)
        {
            WriteEntry(message, null, null);
        }

        private void WriteEntry(string message, string category)
        {
            WriteEntry(message, category, null);
        }

        private void WriteEntry(string message, string category, string description)
        {
            // Empty values are replaced so that every line keeps its message and category columns.
            if (message == null || message.Length == 0)
            {
                message = "[No Message]";
            }
            if (category == null || category.Length == 0)
            {
                category = "None";
            }
            // The sequence number is taken and incremented before the write is attempted.
            LogEntry entry = new LogEntry(sequenceNumber++, category, message, description);
            try
            {
                // The file is opened, appended to and closed for each entry; File.AppendText
                // creates the file if it does not exist.
                using (StreamWriter sw = File.AppendText(logFilePath))
                {
                    sw.WriteLine(entry.ToString());
                }
            }
            catch (IOException) {}
        }

        #endregion
    }


    /// <summary>
    /// A log entry that is to be written to the log.
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Set once, when LogEntry is first used, and shared by all listeners.
        /// </summary>
        private static long starttick; // log start tick value

        private int sequenceNumber; // our sequence number
        private DateTime dateTime; // when the entry was to be written
        private string category; // IMPORTANT: supply unchanging GetType().ToString()
        private string stackTrace;
        private string message; // message the caller wants to log

        private long ticks; // for relative timing

        /// <summary>
        /// Runs before the first LogEntry is created, so ticks count from that first use in the
        /// process.
        /// </summary>
        static LogEntry()
        {
            starttick = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/>
        /// </summary>
        /// <param name="sequenceNumber">the sequence number of the log message</param>
        /// <param name="category">Category, supply one that doesn't require .ToString - which you have to do each time</param>
        /// <param name="message">the message</param>
        /// <param name="stackTrace">a call stack to help debug</param>
        public LogEntry(int sequenceNumber, string category, string message, string stackTrace)
        {
            this.sequenceNumber = sequenceNumber;
            this.dateTime = DateTime.Now;
            this.category = category == null ? string.Empty : category;
            this.message = message == null ? string.Empty : message;
            this.stackTrace = stackTrace == null ? string.Empty : stackTrace;

            // Ticks are 100-nanosecond units; for example, an entry made 1.5 s after the start
            // gets 15000000.
            this.ticks = dateTime.Ticks - starttick;
        }

        public override string ToString()
        {
            // The stack-trace column is written only when it is non-empty, so lines have five or
            // six tab-separated columns.
            if (StackTrace.Length == 0)
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}\t {1}\t {2}\t {3}\t {4}",
                    sequenceNumber,
                    DateTimeString,
                    ticks,
                    Category,
                    Message );
            }
            else
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}\t {1}\t {2}\t {3}\t {4}\t {5}",
                    sequenceNumber,
                    DateTimeString,
                    ticks,
                    Category,
                    Message,
                    StackTrace );
            }
        }

        /// <summary>
        /// Gets/sets sequence number of the log
        /// </summary>
        public int SequenceNumber
        {
            get
            {
                return sequenceNumber;
            }
            set
            {
                sequenceNumber = value;
            }
        }

        /// <summary>
        /// Gets the date and time of when the log was created
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }
        }

        /// <summary>
        /// Gets the date and time in string format
        /// </summary>
        public string DateTimeString
        {
            get
            {
                // Gives 12-hour time with hundredths and AM/PM but no date; for example,
                // 14:05:09.37 is written as "02:05:09:37 PM", so only ticks tell apart entries
                // from different days.
                return DateTime.ToString("hh:mm:ss:ff tt", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gest the category of the message
        /// </summary>
        public string Category
        {
            get
            {
                return category;
            }
        }

        /// <summary>
        /// Gets the stacktrace
        /// </summary>
        public string StackTrace
        {
            get
            {
                return stackTrace;
            }
        }

        /// <summary>
        /// Gets the message
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
        }
    }

}
