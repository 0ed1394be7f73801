using System;
using Obrotro.Fma.Sdk.Utilities.Logging.LogSinks;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// Static helper to simplify logging by hiding implementation details of the log itself.
    /// </summary>
    /// <typeparam name="T">The Factory class to build the FmaLog we will use for logging.</typeparam>
    public class StaticLogHelper<T>
        where T : IStaticLogHelperFactory, new()
    {
        protected StaticLogHelper()
        {
        }

        /// <summary>
        /// Factory class for a log.
        /// This is what you must provide a value for to get internal logging.
        /// Defaults to an instance of T.  
        /// If another instance is set, then ToSplunk is refreshed to match
        /// the new logger.
        /// </summary>
        public static IFmaLog Logger
        {
            // Reads go straight to the current field, so callers see a replacement as soon as the
            // setter has run.
            get => _internalLogger;
            protected set
            {
                // Assign the logger first: the Splunk view on the next line is derived from the
                // new value, and reversing the order would leave ToSplunk matching the old logger.
                _internalLogger = value;
                // The two static fields are written one after the other with no lock, so a reader
                // on another thread can briefly see the new Logger alongside the old Splunk view.
                _splunkLog = _internalLogger.ToSplunk();
            }
        }

        /// <summary>
        /// Goes through Logger each time, so it follows any replacement rather than caching the
        /// first logger.
        /// </summary>
        public static IFmaLog CleanLogger => Logger.LoggerWithoutExtensions;

        /// <summary>
        /// Runs once per closed generic type, so each T gets its own logger and its own Splunk
        /// view. If BuildFmaLog throws here, the type initializer fails and every later use of this
        /// class throws as well.
        /// </summary>
        private static IFmaLog _internalLogger = new T().BuildFmaLog();

        /// <summary>
        /// Must stay declared after _internalLogger, because static initializers run in textual
        /// order and this one reads that field.
        /// </summary>
        private static IFmaLog _splunkLog = _internalLogger.ToSplunk();

        /// <summary>
        /// A Splunk enabled general logger derived from Logger.
        /// </summary>
        public static IFmaLog ToSplunk() { return _splunkLog; }

        #region Static methods on Log using log

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string.</param>
        public static void TraceEntryExit([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            // Every wrapper below reads Logger at call time, so replacing it through the protected
            // setter redirects all of them at once.
            Logger.TraceEntryExit(format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string.</param>
        public static void TraceEntryExit(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceEntryExit(level, format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string.</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceEntryExit<T0>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceEntryExit(format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string.</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceEntryExit<T0>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceEntryExit(level, format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string.</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceEntryExit<T0, T1>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceEntryExit(format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string.</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceEntryExit<T0, T1>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceEntryExit(level, format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string.</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceEntryExit<T0, T1, T2>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceEntryExit(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string.</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceEntryExit<T0, T1, T2>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceEntryExit(level, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceEntryExit([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            // The params overloads allocate an array on each call; the fixed-arity generic
            // overloads above let callers with up to three arguments avoid that.
            Logger.TraceEntryExit(format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceEntryExit(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceEntryExit(level, format, args);
        }


        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TraceErr([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceErr(format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TraceErr(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceErr(level, format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceErr<T0>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceErr(format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceErr<T0>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceErr(level, format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceErr<T0, T1>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceErr(format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceErr<T0, T1>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceErr(level, format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceErr<T0, T1, T2>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceErr(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceErr<T0, T1, T2>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceErr(level, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceErr([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceErr(format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceErr(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceErr(level, format, args);
        }


        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TraceMsg([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceMsg(format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TraceMsg(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceMsg(level, format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceMsg<T0>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceMsg(format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceMsg<T0>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceMsg(level, format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceMsg<T0, T1>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceMsg(format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceMsg<T0, T1>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceMsg(level, format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceMsg<T0, T1, T2>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceMsg(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceMsg<T0, T1, T2>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceMsg(level, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceMsg([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceMsg(format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceMsg(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceMsg(level, format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TracePerformance([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TracePerformance(format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TracePerformance(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TracePerformance(level, format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TracePerformance<T0>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TracePerformance(format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TracePerformance<T0>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TracePerformance(level, format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TracePerformance<T0, T1>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TracePerformance(format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TracePerformance<T0, T1>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TracePerformance(level, format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TracePerformance<T0, T1, T2>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TracePerformance(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TracePerformance<T0, T1, T2>(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TracePerformance(level, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TracePerformance([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TracePerformance(format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="level">the importance of a particular log call, ranging from 0-5 with 0 being the highest</param>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TracePerformance(FmaLog.SeverityLevel level, [System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TracePerformance(level, format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TraceSupportError([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceSupportError(format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceSupportError<T0>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceSupportError(format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceSupportError<T0, T1>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceSupportError(format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceSupportError<T0, T1, T2>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceSupportError(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceSupportError([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceSupportError(format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TraceSupportFatal([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceSupportFatal(format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceSupportFatal<T0>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceSupportFatal(format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceSupportFatal<T0, T1>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceSupportFatal(format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceSupportFatal<T0, T1, T2>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceSupportFatal(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceSupportFatal([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceSupportFatal(format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TraceSupportInfo([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceSupportInfo(format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceSupportInfo<T0>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceSupportInfo(format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceSupportInfo<T0, T1>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceSupportInfo(format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceSupportInfo<T0, T1, T2>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceSupportInfo(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceSupportInfo([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceSupportInfo(format, args);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        public static void TraceSupportWarning([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format)
        {
            Logger.TraceSupportWarning(format);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        public static void TraceSupportWarning<T0>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0)
        {
            Logger.TraceSupportWarning(format, arg0);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        public static void TraceSupportWarning<T0, T1>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1)
        {
            Logger.TraceSupportWarning(format, arg0, arg1);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <typeparam name="T0">Type of the first argument passed to format - replaces {0}</typeparam>
        /// <typeparam name="T1">Type of the second argument passed to format - replaces {1}</typeparam>
        /// <typeparam name="T2">Type of the third argument passed to format - replaces {2}</typeparam>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="arg0">argument passed to format - replaces {0}</param>
        /// <param name="arg1">argument passed to format - replaces {1}</param>
        /// <param name="arg2">argument passed to format - replaces {2}</param>
        public static void TraceSupportWarning<T0, T1, T2>([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Logger.TraceSupportWarning(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Wrapper method, simplifies static logger calls.
        /// </summary>
        /// <param name="format">A format string, could be passed a composite format string</param>
        /// <param name="args">A list of arguments to fill the format string with</param>
        public static void TraceSupportWarning([System.Diagnostics.CodeAnalysis.StringSyntax("CompositeFormat")] string format, params object[] args)
        {
            Logger.TraceSupportWarning(format, args);
        }

        #endregion
    }
}
