namespace Obrotro.Diagnostics.Tracing
{
  /// <summary>
  /// Single shared instance of the pool.
  /// </summary>
  public static class StaticTcPool
  {
    /// <summary>
    /// Sized from DefaultSize by the parameterless constructor.
    /// </summary>
    public static readonly TcPool Instance = new TcPool();
  }
}
