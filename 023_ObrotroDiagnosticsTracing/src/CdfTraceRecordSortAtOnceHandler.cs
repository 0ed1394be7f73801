/*
 * Buffers trace records in a temporary file as they arrive and, on Dispose, replays them to the
 * wrapped handler in ascending time order. OnHandleRecord appends each record's fields and indexes
 * its tick time and byte offset. Dispose sorts the index, rebuilds each record from its offset,
 * renumbers from 1, and then deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Collects trace records in a temporary file and passes them on, ordered by time, when disposed.
    /// </summary>
    public sealed class CdfTraceRecordSortAtOnceHandler : ICdfCaptureTraceRecordHandler, IDisposable
    {
        private sealed class IndexItemComparer : IComparer<IndexItem>
        {
            /// <summary>
            /// Orders by descending time: with x at 5 ticks and y at 9 the difference is 4, giving
            /// 1, so x sorts after y; Dispose walks the list backwards to get ascending time.
            /// </summary>
            public int Compare(IndexItem x, IndexItem y)
            {
                long timeDifference = y.Time - x.Time;
                if (timeDifference == 0L)
                {
                    return 0;
                }
                if (timeDifference > 0L)
                {
                    return 1;
                }
                return -1;
            }
        }

        private sealed class IndexItem
        {
            public long Time;

            public long Offset;
        }

        private readonly string m_dataFile;

        private BinaryWriter m_dataWriter;

        private readonly ICdfCaptureTraceRecordHandler m_handler;

        private readonly List<IndexItem> m_index = new List<IndexItem>();

        /// <summary> 
        /// Initializes a new instance of the <see cref="CdfTraceRecordSortAtOnceHandler"/> class.
        /// </summary>
        /// <param name="handler">The handler to be used to process the traces once.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CdfTraceRecordSortAtOnceHandler(ICdfCaptureTraceRecordHandler handler)
        {
            this.m_handler = handler;
            string tempPath = Path.GetTempPath();
            // A random name in the temp folder gives each handler its own file, and FileShare.None
            // locks it while open.
            this.m_dataFile = Path.Combine(tempPath, Path.GetRandomFileName() + ".CdfTraceRecordSortAtOnceData");
            this.m_dataWriter = new BinaryWriter(new FileStream(this.m_dataFile, FileMode.Create, FileAccess.Write, FileShare.None, 4096, FileOptions.SequentialScan));
        }

        public void OnHandleRecord(ICdfTraceRecord traceRecord)
        {
            // Records with trace number 0 are dropped and never replayed.
            if (traceRecord.TraceNumber == 0L)
            {
                return;
            }
            // The offset is taken before writing, so it marks this record's first byte; time lives
            // only in the index and the original trace number is not stored.
            this.m_index.Add(new IndexItem
            {
                Time = traceRecord.Time.Ticks,
                Offset = this.m_dataWriter.BaseStream.Position
            });
            this.m_dataWriter.Write(traceRecord.SessionId);
            this.m_dataWriter.Write(traceRecord.ProcessId);
            this.m_dataWriter.Write(traceRecord.ThreadId);
            this.m_dataWriter.Write(traceRecord.Cpu);
            // Null strings are written as empty, since BinaryWriter.Write(string) rejects null, so
            // they come back empty on replay; this field order must match the reads in Dispose.
            this.m_dataWriter.Write(traceRecord.ModuleName ?? string.Empty);
            this.m_dataWriter.Write((int)traceRecord.Class);
            this.m_dataWriter.Write(traceRecord.Level);
            this.m_dataWriter.Write(traceRecord.Message ?? string.Empty);
            this.m_dataWriter.Write(traceRecord.Method ?? string.Empty);
            this.m_dataWriter.Write(traceRecord.File ?? string.Empty);
            this.m_dataWriter.Write(traceRecord.Line);
            this.m_dataWriter.Write(traceRecord.Comment ?? string.Empty);
        }

        public void Dispose()
        {
            // Closing the writer first flushes its buffer and frees the file for reopening under
            // FileShare.None.
            this.m_dataWriter.Dispose();
            this.m_dataWriter = null;
            try
            {
                // List.Sort is not stable, so records with equal ticks may replay in any order
                // among themselves.
                this.m_index.Sort(new IndexItemComparer());
                using (BinaryReader binaryReader = new BinaryReader(new FileStream(this.m_dataFile, FileMode.Open, FileAccess.Read, FileShare.None, 4096, FileOptions.RandomAccess)))
                {
                    long traceNumber = 1L;
                    for (int i = this.m_index.Count - 1; i >= 0; i--)
                    {
                        binaryReader.BaseStream.Position = this.m_index[i].Offset;
                        // Arguments are evaluated left to right, so the reads consume the fields
                        // in the order OnHandleRecord wrote them.
                        this.m_handler.OnHandleRecord(new CdfTraceRecord(traceNumber++, new DateTime(this.m_index[i].Time), binaryReader.ReadInt32(), binaryReader.ReadInt32(), binaryReader.ReadInt32(), binaryReader.ReadInt32(), binaryReader.ReadString(), (CdfClass)binaryReader.ReadInt32(), binaryReader.ReadInt32(), binaryReader.ReadString(), binaryReader.ReadString(), binaryReader.ReadString(), binaryReader.ReadInt32(), binaryReader.ReadString()));
                    }
                }
            }
            finally
            {
                // The temp file is deleted even when sorting, reading or the inner handler throws.
                File.Delete(this.m_dataFile);
            }
        }
    }
}
