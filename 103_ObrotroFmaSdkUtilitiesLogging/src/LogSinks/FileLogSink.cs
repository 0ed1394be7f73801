using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Obrotro.Fma.Sdk.Utilities.Logging.LogSinks
{
    /// <summary>
    /// A LogSink to support tracing messages to a file.
    /// </summary>
    internal sealed class FileLogSink : SimpleLogSink
    {
        private readonly StreamWriter theFile;
        /// <summary>
        /// Builds the process id into the format once per process. Thread ids are zero-padded to
        /// four digits, so thread 7 prints as 0007.
        /// </summary>
        private static readonly string FileLogFormat = "{0} " + Process.GetCurrentProcess().Id + " {1,4:0000} {2,4:0000}: {3}:{4}" + Environment.NewLine;
        // managed thread id, win32 thread id, module name, message

        private static readonly IDictionary<string, StreamWriter> knownLogFiles = new Dictionary<string, StreamWriter>();

        /// <summary>
        /// The sink shares a single writer with every other sink that names the same full path. Any
        /// failure here leaves theFile null, which turns the sink into a silent no-op.
        /// </summary>
        public FileLogSink(int maxLevel, string fileName, bool overwriteLogFile) : base(maxLevel)
        {
            try
            {
                lock (knownLogFiles)
                {
                    var fullFilename = Path.GetFullPath(fileName);

                    // Normalize the incoming filename to the full file name so that multiple log sinks writing to the same file
                    // doesn't open multiple file pointers and write scrambled messages at random.

                    if (knownLogFiles.TryGetValue(fullFilename, out theFile))
                        return;

                    // Appending keeps earlier runs, with a banner line marking where this run
                    // starts. Otherwise the file is recreated, and its directory is created first
                    // if missing.
                    if (!overwriteLogFile && File.Exists(fullFilename))
                    {
                        theFile = File.AppendText(fullFilename);
                        knownLogFiles.Add(fullFilename, theFile);
                        var startRunMessage = "************************************* Start of new log ***********************************"; 
                        theFile.WriteLine(startRunMessage);
                    }
                    else
                    {
                        var Dir = Path.GetDirectoryName(fullFilename);

                        if(!Directory.Exists(Dir))
                            Directory.CreateDirectory(Dir);

                        theFile = File.CreateText(fullFilename);
                        knownLogFiles.Add(fullFilename, theFile);
                    }
                }
            }
            catch(Exception)
            {
                // Ignore any exceptions
            }
        }


        public override void Trace(LogSourceModule source, FmaLog.LogSettings logSettings, string message)
        {
            // Open failures in the constructor are swallowed and leave this null, so tracing
            // simply does nothing.
            if (theFile == null)
                return;

            // Formatting happens outside the lock to keep the critical section short. The
            // timestamp uses local time in day/month/year order.
            var msg = string.Format(CultureInfo.InvariantCulture, FileLogFormat, DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff", CultureInfo.InvariantCulture), Environment.CurrentManagedThreadId, NativeMethods.GetCurrentWin32ThreadId(), source.ModuleName, message);

            // The writer is shared by every sink on the same file, so lock on the writer itself.
            lock (theFile)
            {
                if (theFile != null)
                {
                    theFile.Write(msg);
                    // Flushing after every write keeps the file current even if the process dies,
                    // at the cost of throughput.
                    theFile.Flush();
                }
            }
        }
    }
}
