/*
 * Keeps TC objects for reuse so their StringBuilders are not reallocated on every trace call. Get
 * takes from the first subpool, then scans the array subpools in order, and builds a fresh TC when
 * every slot is empty. Return trims and size-checks the TC, then stores it in the first free slot
 * in the same order, dropping it when all are full.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Obrotro.Diagnostics.Tracing
{
  public sealed class TcPool
  {
    public const int DefaultMinTcChars = 512;
    public const int DefaultMaxTcChars = 32000;

    //---------------------------------------
    //  static helpers
    //---------------------------------------
    public static int DefaultSize
    {
      get
      {
        // Rounds twice the processor count up to whole subpools; with 16 processors, 32/10 rounds
        // to 4, giving 40 slots.
        return Math.Max(1,
          (int) Math.Ceiling(Environment.ProcessorCount*2d/TcSubpool.Size))*TcSubpool.Size;
      }
    }

    //---------------------------------------
    //  instance fields
    //---------------------------------------
    private TcSubpool _firstSubPool;
    /// <summary>
    /// Elements are reached by index, so Get and Return change the stored structs in place rather
    /// than copies.
    /// </summary>
    private readonly TcSubpool[] _subPools;

    private readonly int _minTcChars, _maxTcChars;

    //---------------------------------------
    //  public properties
    //---------------------------------------
    public int MinTcChars
    {
      get { return _minTcChars; }
    }

    public int MaxTcChars
    {
      get { return _maxTcChars; }
    }

    public int Size
    {
      get { return (_subPools.Length + 1)*TcSubpool.Size; }
    }

    //---------------------------------------
    //  constructors
    //---------------------------------------
    public TcPool()
    {
      _minTcChars = DefaultMinTcChars;
      _maxTcChars = DefaultMaxTcChars;
      _firstSubPool = new TcSubpool();
      // One subpool is _firstSubPool, hence the minus one; a default size of 10 gives an empty
      // array.
      _subPools = new TcSubpool[(DefaultSize - 1)/TcSubpool.Size];
    }

    //public constructor for unit testing
    public TcPool(int size, int minTcChars = DefaultMinTcChars, int maxTcChars = DefaultMaxTcChars)
    {
      // Round up size to a multiple of the subpool size. If size <= 0, use default size.
      size = size > 0
        ? Math.Max(1, (int) Math.Ceiling((double) size/TcSubpool.Size))*TcSubpool.Size
        : DefaultSize;
      _minTcChars = minTcChars;
      _maxTcChars = maxTcChars;
      _firstSubPool = new TcSubpool();
      // A size of 25 rounds to 30, so (30-1)/10 gives 2 array subpools beside _firstSubPool.
      _subPools = new TcSubpool[Math.Max((size - 1), 1)/TcSubpool.Size];
    }

    //---------------------------------------
    //  public methods
    //---------------------------------------
    [MethodImpl(MethodImplOptions.AggressiveInlining)] //aggressive inlining helps if jit is coming into play
    public TC Get()
    {
      var tc = _firstSubPool.Get();
      if (tc != null)
        return tc;
      // A fresh TC holds one character with capacity MinTcChars, matching the length-1 state of
      // pooled ones.
      return _subPools.Length > 0 ? _Get() : new TC(new StringBuilder("\0", 0, 1, _minTcChars), 0);
    }

    private TC _Get()
    {
      int i = 0;
      // The do-while assumes at least one subpool; both callers check Length first.
      do
      {
        var tc = _subPools[i].Get();
        if (tc != null)
          return tc;
      } while (++i != _subPools.Length);

      return new TC(new StringBuilder("\0", 0, 1, _minTcChars), 0);
    }

    //---------------------------------------
    //  public methods
    //---------------------------------------
    [MethodImpl(MethodImplOptions.AggressiveInlining)] //aggressive inlining helps if jit is coming into play
    public void Return(TC tc)
    {
      // Besides rejecting builders longer than MaxTcChars, this trims accepted ones to length 1.
      if (TcSubpool.NotPoolable(tc, _maxTcChars))
        return;

      if (_firstSubPool.Return(tc))
        return;

      if (_subPools.Length > 0)
        _Return(tc);
    }

    private void _Return(TC tc)
    {
      int i = 0;
      do
      {
        if (_subPools[i].Return(tc))
          return;
      } while (++i != _subPools.Length);
    }
  }
}
