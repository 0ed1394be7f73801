/*
 * Builds one page of setting definitions entirely in its constructor. It takes filters from a
 * continuation token, or else from namePattern and isUser. It then filters the visible
 * definitions, projects them, sorts them by SettingName, skips NextIndex items and takes up to the
 * limit. The filters, with NextIndex advanced by the page size, go back out as a new token made of
 * JSON, gzip and base64. The token holds neither the sort order, the limit nor isLean, so callers
 * must pass these again on every page to keep the index meaningful.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    [Newtonsoft.Json.JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class SettingDefinitionEnvelope
    {
        private readonly QueryFilters _filters;

        public SettingDefinition[] Items { get; set; }
        public string ContinuationToken { get; set; }

        public SettingDefinitionEnvelope(bool?      isLean,  int? limit, bool? isAscending,
                                         string     namePattern, bool? isUser,
                                         string     token)
        {
            // Continuation token wins out if exists
            _filters = null;
            // A token wins over namePattern and isUser. An unreadable token yields null filters,
            // so paging restarts at the first item with no filtering.
            if (!string.IsNullOrEmpty(token))
                _filters = UnzipContinuationToken<QueryFilters>(token);
            else if (!string.IsNullOrEmpty(namePattern) || (isUser != null))
                _filters = new QueryFilters
                {
                    SettingName = namePattern,
                    TargetType = isUser.HasValue ? (isUser.Value ? SettingTargetType.Session : SettingTargetType.Machine)
                                 : default(SettingTargetType?)
                };

            var matches = Definitions.SettingDefinition.Visible.Value;
            var maxItems = matches.Count;
            var lim = limit.HasValue ? limit.GetValueOrDefault() : -1; // nullable doesn't work with Math.min(Max)
            // A null or negative limit means all. The cap is the count of all visible definitions,
            // not of matches. Example: limit 50 with 300 visible gives 50, and limit 500 gives
            // 300.
            lim = Math.Min(lim < 0 ? maxItems : lim, maxItems);
            var items = matches.Where(s => (_filters == null) || _filters.IsSettingMatch(s))
                               .Select(s => new SettingDefinition(s, isLean.HasValue && isLean.Value));
            if (isAscending.HasValue && (isAscending.Value == false))
                items = items.OrderByDescending(s => s.SettingName);
            else
                items = items.OrderBy(s => s.SettingName);
            Items = items.Skip(_filters?.NextIndex ?? 0).Take(lim).ToArray();
            // If this is first call and total number of results no more than limit,
            //  the continuation token is not returned (i.e. it's null).
            if (_filters == null && Items.Length < items.Count())
                _filters = new QueryFilters();
            if (_filters != null)
            {
                _filters.NextIndex += Items.Length;
                ContinuationToken = GetContinuationToken(_filters);
            }
        }

        /// <summary>
        /// Any base64, gzip or JSON failure returns default(T) instead of throwing.
        /// </summary>
        private static T UnzipContinuationToken<T>(string token)
        {
            if (string.IsNullOrEmpty(token))
                return default(T);
            try
            {
                using var memoryStream = new MemoryStream(Convert.FromBase64String(token));
                using var unzippedStream = new MemoryStream();
                using var gzipStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Decompress);
                gzipStream.CopyTo(unzippedStream);
                return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(unzippedStream.ToArray()));
            }
            catch (Exception)
            {
                // Invalid token, just fallback to start page
            }
            return default(T);
        }

        private static string GetContinuationToken<T>(T filters)
        {
            if (filters == null)
                return null;
            try
            {
                var jsonString = JsonConvert.SerializeObject(filters);
                byte[] buffer = Encoding.UTF8.GetBytes(jsonString);
                using var memoryStream = new MemoryStream();
                // The inner using closes the gzip stream before ToArray, so its final block and
                // footer reach memoryStream.
                using (var gzipStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Compress))
                    gzipStream.Write(buffer, 0, buffer.Length);
                return Convert.ToBase64String(memoryStream.ToArray());
            }
            catch (Exception)
            {
                // Cannot serialize future filters
            }
            return null;
        }
    }
}
