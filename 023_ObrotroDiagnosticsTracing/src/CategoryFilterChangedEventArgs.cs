using System;

namespace Obrotro.Diagnostics.Tracing
{
  /// <summary>
  /// CategoryFilterChangedEventArgs containing the old and new TraceCategoryIds
  /// </summary>
  public sealed class CategoryFilterChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Old TraceCategoryIds transmitted during OnChanged Event invocation
    /// </summary>
    public TraceCategoryIds OldCategoryFilter { get; private set; }

    /// <summary>
    /// New TraceCategoryIds transmitted during OnChanged Event invocation
    /// </summary>
    public TraceCategoryIds NewCategoryFilter { get; private set; }

    /// <summary>
    /// Only this library can create these arguments. The private setters keep both filters fixed
    /// once the event is raised.
    /// </summary>
    internal CategoryFilterChangedEventArgs(TraceCategoryIds oldCategoryFilter, TraceCategoryIds newCategoryFilter)
    {
      OldCategoryFilter = oldCategoryFilter;
      NewCategoryFilter = newCategoryFilter;
    }
  }
}
