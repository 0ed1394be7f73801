/*
 * Holds DDC entries keyed by string, plus revision, last-modified time, current and previous
 * counts and a hash. The constructor makes Instances empty rather than null, though its setter can
 * replace it.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed class DDCList
    {
        public DDCList()
        {
            Instances = new Dictionary<string, DDC>();
        }
            
        public string HostnameFqdn { get; set; }
        public Dictionary<string, DDC> Instances { get; set; }
        public long Revision { get; set; }
        public DateTime LastModified { get; set; }
        public int CurrentDdcCount { get; set; }
        public int PreviousDdcCount { get; set; }
        public string Hash { get; set; }
    }
}
