using System.Diagnostics;
using System;
using System.Globalization;

namespace GeneticAlgorithms.Tools
{
    /// <summary>
    /// Enables tracing of system messages
    /// </summary>
    public static class TraceHelper
    {
        /// <summary>
        /// Created lazily on first use by GetTraceSwitch.
        /// </summary>
        static TraceSwitch traceSwitch;


        /// <summary>
        /// Writes the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <remarks>The message is traced with level Info.</remarks>
        public static void Write(string message)
        {
            Write(message, TraceLevel.Info);
        }
        /// <summary>
        /// Writes the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <remarks>The value is traced with level Info.</remarks>
        public static void Write(object value)
        {
            string s;
            if (value != null)
            {
                IConvertible c = value as IConvertible;
                if (c != null)
                {
                    s = c.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    s = value.ToString();
                }

            }
            else
            {
                s = "(null)";
            }
            Write(s);
        }

        /// <summary>
        /// Writes the specified format.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        public static void Write(string format, params object[] args)
        {
            Write(string.Format(CultureInfo.CurrentCulture, format, args), TraceLevel.Info);
        }

        /// <summary>
        /// Writes the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="category">The category.</param>
        /// <param name="level">The level.</param>
        public static void Write(string message, string category, TraceLevel level)
        {
            // A message is written when the switch level is at least the message level. With
            // Verbose, every level is written.
            if (GetTraceSwitch().Level.CompareTo(level)>=0)
            {
                System.Diagnostics.Trace.Write(message, category);
            }
        }
        /// <summary>
        /// Writes the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="level">The level.</param>
        public static void Write(string message, TraceLevel level)
        {
            Write(message, null, level);
        }

        /// <summary>
        /// Writes the message and line terminator
        /// </summary>
        /// <param name="message">The message.</param>
        public static void WriteLine(string message)
        {
            WriteLine(message, TraceLevel.Info);
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        public static void WriteLine(string format, params object[] args)
        {
            WriteLine(string.Format(CultureInfo.CurrentCulture, format, args), TraceLevel.Info);
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="category">The category.</param>
        /// <param name="level">The level.</param>
        public static void WriteLine(string message, string category, TraceLevel level)
        {
            if (GetTraceSwitch().Level.CompareTo(level) >= 0)
            {
                System.Diagnostics.Trace.WriteLine(message, category);
            }
        }
        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="level">The level.</param>
        public static void WriteLine(string message, TraceLevel level)
        {
            WriteLine(message, null, level);
        }


        /// <summary>
        /// Set to Verbose in code, which overrides the level read from configuration. The lazy
        /// creation is not synchronised.
        /// </summary>
        private static TraceSwitch GetTraceSwitch()
        {
            if (traceSwitch == null)
            {
                traceSwitch = new TraceSwitch("level", "Tracing level");
                // Because of this, all Info-level trace output, including crossover details, is
                // always on.
                traceSwitch.Level = TraceLevel.Verbose;
            }
            return traceSwitch;
        }
    }
}
