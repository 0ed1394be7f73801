using System;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// This type is responsible for sorting CdfTraceRecord instances.
    /// The sorting is performed over the time component of the record.
    /// This is efficient only if you create a handler with the expected
    /// traffic rate in hertz and cap it at some reasonable value (eg 128).
    /// Note that initial value of trace number is 1 (positive number).
    /// </summary>
    public sealed unsafe class CdfTraceRecordSortingHandler : ICdfCaptureTraceRecordHandler, IDisposable
    {
        /// <summary>
        /// Receives every record as it leaves the heap, numbered and in time order, whether it
        /// leaves through overflow, Flush or Dispose.
        /// </summary>
        private readonly ICdfCaptureTraceRecordHandler m_handler;

        /// <summary>
        /// One-based binary heap: slot 0 is never used, the earliest Time sits at index 1, and the
        /// children of i are at 2i and 2i+1.
        /// </summary>
        private readonly ICdfTraceRecord[]             m_records;

        /// <summary>
        /// Capacity only. A size of 0 or less is not rejected, and every insert then dequeues
        /// first, which fails because the heap is empty.
        /// </summary>
        private readonly int                           m_size;

        private int                                    m_count;

        private long                                   m_traceNumber;

        /// <summary>
        /// Construct a new instance of the CdfTraceRecordSortingHandler type.
        /// </summary>
        /// <param name="handler">The ICdfCaptureTraceRecordHandler instance to forward records off to (encapsulates writing/printing)</param>
        /// <param name="size">The size of the heap to use to sort CdfTraceRecords (powers of 2 are most efficient)</param>
        /// <param name="traceNumber">The positive initial trace number to start the sequence from (defaults to 1)</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CdfTraceRecordSortingHandler(ICdfCaptureTraceRecordHandler handler, int size, long traceNumber = 1)
        {
            m_handler   = handler ?? throw new ArgumentNullException(nameof(handler));
            m_size      = size;
            // One extra slot because index 0 is unused. With size 128 the array has 129 slots and
            // records live in 1..128.
            m_records   = new ICdfTraceRecord[size + 1];
            // A zero or negative start is raised to 1. Flush(long) applies no such clamp.
            m_traceNumber = Math.Max(1, traceNumber);
        }

        /// <summary>
        /// Gets the size of the heap allocated to sort CdfTraceRecord instances
        /// Powers of 2 are most effective.
        /// </summary>
        public int Size
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_size; }
        }

        /// <summary>
        /// Gets the current number of CdfTraceRecord instances in the heap.
        /// </summary>
        public int Count
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_count; }
        }

        /// <summary>
        /// The value that is the next value that will be written to a record when dequeued from the handler.
        /// </summary>
        public long TraceNumber
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_traceNumber; }
        }

        /// <summary>
        /// Flush all the records to the wrapped/encapsulated handler instance - this is a destructive operation that leaves the heap empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Flush()
        {
            while (m_count > 0)
            {
                m_handler.OnHandleRecord(Dequeue());
            }
        }

        /// <summary>
        /// Flush all the records to the wrapped/encapsulated handler instance - this is a destructive operation that leaves the heap empty.
        /// The specified trace number is used to assign the value which will be written to the next trace record removed from the handler.
        /// </summary>
        /// <param name="traceNumber">The new trace number to assign to the next trace record received by the handler</param>
        /// <returns>The current trace number</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public long Flush(long traceNumber)
        {
            while (m_count > 0)
            {
                m_handler.OnHandleRecord(Dequeue());
            }
            // The heap drains before the swap, so every record still buffered is numbered from the
            // old sequence and the new value applies only to later records.
            var current = m_traceNumber;
            m_traceNumber = traceNumber;
            return current;
        }

        /// <summary>
        /// Clear all records from the handler without feeding them to the wrapped/encapsulated ICdfCaptureTraceRecordHandler - this is a destructive operation that leaves the heap empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Clear()
        {
            // Records occupy 1..m_count, so clearing from index 1 for m_count entries drops every
            // reference without touching slot 0.
            Array.Clear(m_records, 1, m_count);
            m_count = 0;
        }

        /// <summary>
        /// Insert a CdfTraceRecord in the handler - if the handler is full, forward the oldest record off to the underlying handler (ICdfCaptureTraceRecordHandler) instance.
        /// </summary>
        /// <param name="traceRecord">The record to add to the handler.</param>
        public void OnHandleRecord(ICdfTraceRecord traceRecord)
        {
            // When full, the earliest record leaves before the new one enters. A new record older
            // than everything buffered therefore still goes out after the record just forwarded,
            // so ordering holds only within the window of Size records.
            if (m_count >= m_size)
            {
                m_handler.OnHandleRecord(Dequeue());
            }
            // The record is placed at the next free leaf and then sifted up. A lone record is
            // already the root and needs no comparison.
            m_count++;
            m_records[m_count] = traceRecord;
            if (m_count > 1)
            {
                HeapifyUp(traceRecord, m_count);
            }
        }

        /// <summary>
        /// Hole-based sift-up: parents are shifted down into the hole and the new record is written
        /// once at its final slot. Equal times stop the climb, so a later arrival never passes an
        /// earlier one with the same Time.
        /// </summary>
        private void HeapifyUp(ICdfTraceRecord traceRecord, int i)
        {
            int parent;
            var record = m_records[parent = i >> 1];
            if (DateTime.Compare(record.Time, traceRecord.Time) <= 0)
            {
                return;
            }

            m_records[i] = record;
            i = parent;
            // The loop stops at parent 1 because index 1 has no parent. For example, from i=6 the
            // parent chain is 3, then 1.
            while (parent > 1)
            {
                parent >>= 1;
                record = m_records[parent];
                if (DateTime.Compare(record.Time, traceRecord.Time) <= 0)
                {
                    break;
                }

                m_records[i] = record;
                i = parent;
            }
            m_records[i] = traceRecord;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private ICdfTraceRecord Dequeue()
        {
            var peek = m_records[1];
            // The number is stamped as the record leaves, not as it arrives, so numbers follow
            // time order rather than arrival order. The caller must make sure the heap is not
            // empty.
            peek.TraceNumber = m_traceNumber++;
            if (m_count == 1)
            {
                m_records[1] = null;
                m_count = 0;
                return peek;
            }
            // The last leaf moves to the root and its old slot is nulled so the array keeps no
            // stale reference before the sift-down.
            m_records[1] = m_records[m_count];
            m_records[m_count] = null;
            m_count--;
            HeapifyDown(1);
            return peek;
        }

        /// <summary>
        /// Hole-based sift-down of the record at i. Each level moves the earlier child up. When
        /// both children have equal Time the right child is taken, and a child equal to the moving
        /// record stays below it.
        /// </summary>
        private void HeapifyDown(int i)
        {
            var target = i << 1;
            if (target > m_count)
            {
                return;
            }
            var traceRecord = m_records[i];
            int child;
            var childRecord = m_records[target];
            if (DateTime.Compare(childRecord.Time, traceRecord.Time) < 0)
            {
                // A left child with no right sibling is the last node in the heap, so a single
                // swap finishes the sift.
                if ((child = target + 1) > m_count)
                {
                    m_records[i] = childRecord;
                    m_records[target] = traceRecord;
                    return;
                }
                var grandChildRecord = m_records[child];
                if (DateTime.Compare(childRecord.Time, grandChildRecord.Time) < 0)
                {
                    m_records[i] = childRecord;
                    i = target;
                }
                else
                {
                    m_records[i] = grandChildRecord;
                    i = child;
                }
            }
            else if ((child = target + 1) <= m_count)
            {
                var grandChildRecord = m_records[child];
                if (DateTime.Compare(grandChildRecord.Time, traceRecord.Time) < 0)
                {
                    m_records[i] = grandChildRecord;
                    i = child;
                }
                else
                {
                    return;
                }
            }
            // The first level is peeled out of the loop above. From here on, i is a hole and
            // traceRecord is written only once its slot is found.
            while (true)
            {
                if ((target = 2 * i) > m_count)
                {
                    m_records[i] = traceRecord;
                    return;
                }
                child = target + 1;
                childRecord = m_records[target];
                if (DateTime.Compare(childRecord.Time, traceRecord.Time) < 0)
                {
                    if (child > m_count)
                    {
                        m_records[i] = childRecord;
                        m_records[target] = traceRecord;
                        return;
                    }
                    var grandChildRecord = m_records[child];
                    if (DateTime.Compare(childRecord.Time, grandChildRecord.Time) < 0)
                    {
                        m_records[i] = childRecord;
                        i = target;
                    }
                    else
                    {
                        m_records[i] = grandChildRecord;
                        i = child;
                    }
                }
                else
                {
                    if (child > m_count)
                    {
                        m_records[i] = traceRecord;
                        return;
                    }
                    var grandChildRecord = m_records[child];
                    if (DateTime.Compare(grandChildRecord.Time, traceRecord.Time) >= 0)
                    {
                        break;
                    }

                    m_records[i] = grandChildRecord;
                    i = child;
                }
            }
            m_records[i] = traceRecord;
        }

        ///<summary>Flushes the remaining records to the wrapped/encapsulated handler instance.</summary>
        public void Dispose()
        {
            Flush();
        }
    }
}
