using System;

namespace Obrotro.Diagnostics.Tracing

{
    /// <summary>
    /// Arguments for tracing capture change
    /// </summary>
    public sealed class CdfCaptureChangedEventArgs : EventArgs
    {
#pragma warning disable
        /// <summary>
        /// The constructor is internal, so only this assembly raises the event, while subscribers
        /// can only read the values.
        /// </summary>
        internal CdfCaptureChangedEventArgs(bool isCapturing, Int32 level, Int32 flag, TraceCategoryIds categoryFilter)
        {
            // The values are kept exactly as given, with no range check, and the private setters
            // keep them fixed after construction.
            this.IsCapturing = isCapturing;
            this.Level = level;
            this.Flag = flag;
            this.CategoryFilter = categoryFilter;
        }
#pragma warning restore

        /// <summary>
        /// Category filter
        /// </summary>
        public TraceCategoryIds CategoryFilter
        {
            // Only the declaring class can set this, so a subscriber cannot change the filter that
            // other handlers see.
            get; private set;
        }

        /// <summary>
        /// Turn on or off the capture
        /// </summary>
        public bool IsCapturing
        {
            get; private set;
        }

        /// <summary>
        /// Level to be captured
        /// </summary>
        public Int32 Level
        {
            get; private set;
        }

        /// <summary>
        /// Flag to be captured
        /// </summary>
        public Int32 Flag
        {
            get; private set;
        }
    }
}
