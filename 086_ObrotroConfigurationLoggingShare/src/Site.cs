/*
 * Serializable per-site logging settings: logging state, locale string, metadata, and a purge
 * interval in days.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.ConfigurationLogging.Shared
{
	[Serializable]
	public class Site
	{	
		public LoggingState State { get; set; }
		public string Locale { get; set; }
		public Dictionary<string, string> MetadataMap { get; set; }
        public int LoggingDBPurgeDurationDays { get; set; }
    }
}
