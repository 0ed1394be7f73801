/*
 * Defines the fixed set of trace categories as static instances. Each one ties together an Index
 * used to look up per-category arrays, a display Name, an optionally ANSI-colored name with a
 * stated length, a TraceCategoryIds value, a TraceEventType and a level. Colored names are chosen
 * once, while the type initializes, by calling ConsoleProvider.IsConsoleAnsiSupported. The CSV and
 * syslog providers read Index and Name. The public constructor creates ad-hoc categories that
 * share Information's index.
 */
using System;
using System.Diagnostics;

namespace Obrotro.Diagnostics.Tracing
{
    [Serializable]
    public sealed class TraceCategory
    {
        #region index

        /// <summary>
        /// Equals the number of index constants, 0 through 11. Arrays indexed by Index, such as the
        /// syslog level map, need this many entries.
        /// </summary>
        public const Int32 Count = 12;

        /// <summary>
        /// The private constructor receives one of the index constants below, and the public
        /// constructor sets InformationIndex.
        /// </summary>
        public readonly Int32 Index;                        // used as index in a category array

        public const Int32 CriticalIndex = 0;
        public const Int32 ErrorIndex = 1;
        public const Int32 WarningIndex = 2;
        public const Int32 InformationIndex = 3;
        public const Int32 VerboseIndex = 4;
        public const Int32 StartIndex = 5;
        public const Int32 StopIndex = 6;
        public const Int32 SuspendIndex = 7;
        public const Int32 ResumeIndex = 8;
        public const Int32 TransferIndex = 9;
        public const Int32 PerformanceIndex = 10;
        public const Int32 EntryExitIndex = 11;
        
        #endregion
        #region Name

        public readonly String Name;
        /// <summary>
        /// Holds the name wrapped in ANSI escape sequences when the console supports them, and
        /// plain text otherwise. ColoredNameLength comes from the constructor call, not from the
        /// string. For Error it is 5 and for Info it is 4, the lengths of the visible text.
        /// </summary>
        internal readonly String ColoredName;
        internal readonly Int32 ColoredNameLength;

        #region name

        public const String CriticalName = "Critical";
        public const String ErrorName = "Error";
        public const String WarningName = "Warning";
        public const String InformationName = "Information";
        public const String VerboseName = "Verbose";
        public const String StartName = "Start";
        public const String StopName = "Stop";
        public const String SuspendName = "Suspend";
        public const String ResumeName = "Resume";
        public const String TransferName = "Transfer";

        public const String PerformanceName = "Performance";
        public const String EntryExitName = "EntryExit";

        #endregion

        #endregion
        #region Id

        public readonly TraceCategoryIds CategoryId;

        #endregion
        #region EventType

        public readonly TraceEventType EventType;

        #endregion
        #region TraceLevel : Cdf

        /// <summary>
        /// The value is passed in per category and is not always the matching level constant.
        /// Information passes 5; Verbose, Performance and EntryExit pass 6; Start through Transfer
        /// pass 9.
        /// </summary>
        internal readonly Int32 Level;

        #region Level

        /// <summary>
        /// The first five take System.Diagnostics.TraceLevel values, 0 for Off through 4 for
        /// Verbose, so Critical shares 0 with Off. The remaining constants continue the numbering
        /// up to 11.
        /// </summary>
        public const Int32 CriticalLevel = (Int32)TraceLevel.Off;
        public const Int32 ErrorLevel = (Int32)TraceLevel.Error;
        public const Int32 WarningLevel = (Int32)TraceLevel.Warning;
        public const Int32 InformationLevel = (Int32)TraceLevel.Info;
        public const Int32 VerboseLevel = (Int32)TraceLevel.Verbose;
        public const Int32 StartLevel = 5;
        public const Int32 StopLevel = 6;
        public const Int32 SuspendLevel = 7;
        public const Int32 ResumeLevel = 8;
        public const Int32 TransferLevel = 9;

        public const Int32 PerformanceLevel = 10;
        public const Int32 EntryExitLevel = 11;

        #endregion

        #endregion

        #region categories

        /// <summary>
        /// Because these fields are static readonly, IsConsoleAnsiSupported is checked once per
        /// category during type initialization, and the choice stays fixed for the life of the
        /// process.
        /// </summary>
        public static readonly TraceCategory Critical = new TraceCategory(CriticalIndex, CriticalName, TraceCategoryIds.Error, TraceEventType.Critical,
            CriticalLevel, coloredName: ConsoleProvider.IsConsoleAnsiSupported() ? "\u001B[41m\u001B[1m\u001B[37mCritical\u001B[39m\u001B[22m\u001B[49m" : CriticalName, coloredNameLength: 9);

        public static readonly TraceCategory Error = new TraceCategory(ErrorIndex, ErrorName, TraceCategoryIds.Error, TraceEventType.Error,
                                                            ErrorLevel, coloredName: ConsoleProvider.IsConsoleAnsiSupported() ? "\u001B[41mError\u001B[49m" : ErrorName, coloredNameLength: 5);

        public static readonly TraceCategory Warning = new TraceCategory(WarningIndex, WarningName, TraceCategoryIds.Warning, TraceEventType.Warning,
                                                            WarningLevel, coloredName: ConsoleProvider.IsConsoleAnsiSupported() ? "\u001B[1m\u001B[33mWarning\u001B[39m\u001B[22m" : WarningName, coloredNameLength: 7);

        /// <summary>
        /// Both its colored name and its plain fallback are shortened to "Info", while Name stays
        /// "Information".
        /// </summary>
        public static readonly TraceCategory Information = new TraceCategory(InformationIndex, InformationName, TraceCategoryIds.Information,
            TraceEventType.Information, 5, coloredName: ConsoleProvider.IsConsoleAnsiSupported() ? "\u001B[1m\u001B[32mInfo\u001B[39m\u001B[22m" : "Info", coloredNameLength: 4);

        public static readonly TraceCategory Verbose = new TraceCategory(VerboseIndex, VerboseName, TraceCategoryIds.Verbose, TraceEventType.Verbose,
            6, coloredName: ConsoleProvider.IsConsoleAnsiSupported() ? "\u001B[36mVerbose\u001B[39m\u001B[22m" : VerboseName, coloredNameLength: 7);

        /// <summary>
        /// Start through Transfer have no color and use TraceCategoryIds.None. Their colored name
        /// is the same as the plain name.
        /// </summary>
        public static readonly TraceCategory Start = new TraceCategory(StartIndex, StartName, TraceCategoryIds.None, TraceEventType.Start, 9, StartName, 5);

        public static readonly TraceCategory Stop = new TraceCategory(StopIndex, StopName, TraceCategoryIds.None, TraceEventType.Stop, 9, StopName, 4);

        public static readonly TraceCategory Suspend = new TraceCategory(SuspendIndex, SuspendName, TraceCategoryIds.None, TraceEventType.Suspend, 9, SuspendName, 7);

        public static readonly TraceCategory Resume = new TraceCategory(ResumeIndex, ResumeName, TraceCategoryIds.None, TraceEventType.Resume, 9, ResumeName, 6);

        public static readonly TraceCategory Transfer = new TraceCategory(TransferIndex, TransferName, TraceCategoryIds.None, TraceEventType.Transfer, 9, TransferName, 8);


        /// <summary>
        /// Performance, like EntryExit below, reports TraceEventType.Verbose while keeping its own
        /// Index and CategoryId.
        /// </summary>
        public static readonly TraceCategory Performance = new TraceCategory(PerformanceIndex, PerformanceName, TraceCategoryIds.Performance,
            TraceEventType.Verbose, 6, coloredName: ConsoleProvider.IsConsoleAnsiSupported() ? "\u001B[1m\u001B[36mPerf\u001B[39m\u001B[22m" : "Perf", coloredNameLength: 4);

        public static readonly TraceCategory EntryExit = new TraceCategory(EntryExitIndex, EntryExitName, TraceCategoryIds.EntryExit, TraceEventType.Verbose,
            6, coloredName: ConsoleProvider.IsConsoleAnsiSupported() ? "\u001B[32mEntryExit\u001B[39m\u001B[22m" : EntryExitName, coloredNameLength: 9);

        #endregion

        /// <summary>
        /// Creates a custom category with the given name and Information's index. CategoryId,
        /// EventType, Level, ColoredName and ColoredNameLength keep their default values, so
        /// ColoredName is null.
        /// </summary>
        public TraceCategory(String name)
        {
            Index = InformationIndex;
            Name = name;
        }
        
        /// <summary>
        /// For example, Error gives "Error (1)".
        /// </summary>
        public override string ToString()
        {
            return Name + " (" + Index + ")";
        }
        
        private TraceCategory(Int32 index, String name, TraceCategoryIds categoryId, TraceEventType eventType, Int32 level, String coloredName, Int32 coloredNameLength)
        {
            Index = index;
            Name = name;
            CategoryId = categoryId;
            EventType = eventType;
            Level = level;
            ColoredName = coloredName;
            ColoredNameLength = coloredNameLength;
        }
    }
}
