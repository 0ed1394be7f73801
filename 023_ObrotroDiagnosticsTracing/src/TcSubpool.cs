using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
  public struct TcSubpool
  {
    // it is important that Size is equal to the number of slot fields!
    public static readonly int Size = 10;

    /// <summary>
    /// Their count must match Size, which the pool uses for all its capacity arithmetic.
    /// </summary>
    private TC _tc0, _tc1, _tc2, _tc3, _tc4, _tc5, _tc6, _tc7, _tc8, _tc9;

    /// <summary>
    ///   Takes a TC out of the first occupied slot of the TcSubpool.
    /// </summary>
    /// <returns>
    ///   The <see cref="TC" /> for usage, or null if all slots are empty.
    /// </returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] //aggressive inlining
    public TC Get()
    {
      // A slot that another thread empties first makes the compare-exchange fail. That slot is
      // skipped without retry, so null can come back while buffers remain.
      var tc = _tc0;
      if (tc != null && Interlocked.CompareExchange(ref _tc0, null, tc) == tc)
        return tc;

      tc = _tc1;
      if (tc != null && Interlocked.CompareExchange(ref _tc1, null, tc) == tc)
        return tc;

      tc = _tc2;
      if (tc != null && Interlocked.CompareExchange(ref _tc2, null, tc) == tc)
        return tc;

      tc = _tc3;
      if (tc != null && Interlocked.CompareExchange(ref _tc3, null, tc) == tc)
        return tc;

      tc = _tc4;
      if (tc != null && Interlocked.CompareExchange(ref _tc4, null, tc) == tc)
        return tc;

      tc = _tc5;
      if (tc != null && Interlocked.CompareExchange(ref _tc5, null, tc) == tc)
        return tc;

      tc = _tc6;
      if (tc != null && Interlocked.CompareExchange(ref _tc6, null, tc) == tc)
        return tc;

      tc = _tc7;
      if (tc != null && Interlocked.CompareExchange(ref _tc7, null, tc) == tc)
        return tc;

      tc = _tc8;
      if (tc != null && Interlocked.CompareExchange(ref _tc8, null, tc) == tc)
        return tc;

      tc = _tc9;
      if (tc != null && Interlocked.CompareExchange(ref _tc9, null, tc) == tc)
        return tc;
      // Null means all slots looked empty or were lost to other threads; the caller then tries the
      // next subpool or allocates.
      return null;
    }

    /// <summary>
    ///   Checks if TC is not oversized. If TC is not oversized trim it back to 1 character (Clear). This is a static function because that way it can be inlined.
    /// </summary>
    /// <param name="tc"></param>
    /// <param name="maxSize"></param>
    /// <returns>
    ///   True if the TC is oversized
    /// </returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] //aggressive inlining
    public static bool NotPoolable(TC tc, int maxSize = 32000)
    {
      //Checks if the given type is poolable, we need the inner stringbuilder for it.
      var sb = (StringBuilder) tc;
      //Max poolable size check
      if (sb.Length > maxSize)
        return true;
      //Trims the sb back to a single character, so the pool always hands out a cleared buffer.
      sb.Length = 1;
      // A buffer exactly at maxSize is still poolable.
      return false;
    }

    /// <summary>
    ///   Returns the TC back into one of the 10 single slots.
    /// </summary>
    /// <param name="tc"></param>
    /// <returns>
    ///   True if it has been pooled into the 10 single slots
    /// </returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)] //aggressive inlining
    public bool Return(TC tc)
    {
      // The plain read skips occupied slots without an interlocked operation. The compare-exchange
      // stores only into a slot that is still null, so two threads never overwrite each other's
      // buffer.
      if (_tc0 != null || Interlocked.CompareExchange(ref _tc0, tc, null) != null)
        if (_tc1 != null || Interlocked.CompareExchange(ref _tc1, tc, null) != null)
          if (_tc2 != null || Interlocked.CompareExchange(ref _tc2, tc, null) != null)
            if (_tc3 != null || Interlocked.CompareExchange(ref _tc3, tc, null) != null)
              if (_tc4 != null || Interlocked.CompareExchange(ref _tc4, tc, null) != null)
                if (_tc5 != null || Interlocked.CompareExchange(ref _tc5, tc, null) != null)
                  if (_tc6 != null || Interlocked.CompareExchange(ref _tc6, tc, null) != null)
                    if (_tc7 != null || Interlocked.CompareExchange(ref _tc7, tc, null) != null)
                      if (_tc8 != null || Interlocked.CompareExchange(ref _tc8, tc, null) != null)
                        return _tc9 == null && Interlocked.CompareExchange(ref _tc9, tc, null) == null;
      // False comes back only when all ten slots were occupied or taken by other threads.
      return true;
    }
  }
}
