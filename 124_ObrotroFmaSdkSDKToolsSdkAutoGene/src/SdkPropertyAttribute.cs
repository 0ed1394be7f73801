/*
 * Per-property display and sort settings, allowed once per property and inherited. The constructor
 * supplies every default that is not zero, false or null.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class SdkPropertyAttribute : Attribute
    {
        public SdkPropertyAttribute()
        {
            // use default=max int32 (path of least resistance)
            this.DisplayOrdinal = int.MaxValue;

            //use default=max int32 (path of least resistance)
            this.SortOrdinal = int.MaxValue;
            // Both view flags start true. TableAlignRight and ColumnWidth are not assigned here,
            // so they stay false and 0.
            this.InTableView = true;
            this.InListView = true;
            // Header and script start as empty strings rather than null, so readers get a string
            // even when they are unset.
            this.ColumnHeader = string.Empty;
            this.FormatScript = string.Empty;
        }

        public bool IsDefault { get; set; }

        public int DisplayOrdinal { get; set; }

        public bool InListView { get; set; }

        public bool InTableView { get; set; }

        public bool TableAlignRight { get; set; }

        public int ColumnWidth { get; set; }

        public string ColumnHeader { get; set; }

        public string FormatScript { get; set; }

        public int SortOrdinal { get; set; }
    }
}
