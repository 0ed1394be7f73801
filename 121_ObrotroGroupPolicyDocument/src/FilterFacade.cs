/*
 * Turns a stored filter record into an editable filter tied to one policy. Encoding goes the other
 * way through a temporary record. The internal constructor first calls DecodeData on the record,
 * then parses its type text, name and data.
 */
using System;
using System.Runtime.Versioning;

namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    public class FilterFacade
    {
        public FilterFacade()
        {
        }

        internal FilterFacade(FilterDetail filter, Guid policy)
        {
            this.PolicyGuid = policy;
            filter.DecodeData();
            // Enum.Parse throws when the record's type text names no FilterType member. That
            // exception leaves this constructor, and PolicyFacade catches it and drops the filter.
            this.FilterType = (Obrotro.GroupPolicy.Contracts.FilterType)Enum.Parse(typeof(Obrotro.GroupPolicy.Contracts.FilterType), filter.FilterType);
            Guid parsed;
            // A filter name that does not parse as a GUID gives Guid.Empty instead of an error.
            this.FilterGuid = (Guid.TryParse(filter.FilterName, out parsed) ? parsed : new Guid());
            this.FilterData = filter.FilterData;
            this.IsAllowed = filter.IsAllowed;
            this.IsEnabled = filter.IsEnabled;
        }

        public Guid PolicyGuid { get; set; }

        public Obrotro.GroupPolicy.Contracts.FilterType FilterType { get; set; }

        public Guid FilterGuid { get; set; }

        public string FilterData { get; set; }

        public bool IsAllowed { get; set; }

        public bool IsEnabled { get; set; }

        /// <summary>
        /// Builds a throwaway FilterDetail from the four values and returns its EncodeData output.
        /// This facade's own properties are not used.
        /// </summary>
        public static string EncodeData(string filterType, string filterData, bool isAllowed, bool isEnabled) =>
            new FilterDetail() { FilterType = filterType, FilterData = filterData, IsAllowed = isAllowed, IsEnabled = isEnabled }.EncodeData();
    }
}
