namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///     Imports content defining the set of checks to be performed and the
    ///     value ranges for the associated KPIs.
    /// </summary>
    [Cmdlet(VerbsData.Import, "ConfigFeatureTable")]
    [OutputType(typeof(void))]
    public class ImportConfigFeatureTableCommand : WcfCmdletBase
    {
        /// <summary>
        /// Gets or sets path.
        /// </summary>
        /// <value> The path. </value>
        [Parameter(Mandatory=true, ParameterSetName="Path", Position=1)]
        [Alias("PSPath")]
        public string Path
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets content.
        /// </summary>
        /// <value> The content. </value>
        [Parameter(Mandatory=true, ParameterSetName="Content", ValueFromPipeline=true)]
        [ValidateNotNullOrEmpty]
        public string Content
        {
            get;
            set;
        }
        
        /// <summary>
        ///     Gets or sets the logging id.
        /// </summary>
        /// <value> The logging id. </value>
        [Parameter]
        public Guid? LoggingId
        {
            get;
            set;
        }

        /// <summary>
        ///      Execute the requested command logic.
        /// </summary>
        /// <returns>
        ///      Command operation result.
        /// </returns>
        protected override ReturnRecord Process()
        {
            string content = this.Content;
            // Only the Path set needs file handling; in the Content set the piped text is sent as
            // is.
            if (this.ParameterSetName.Equals("Path", StringComparison.Ordinal))
            {
                try
                {
                    ProviderInfo providerInfo;
                    // Wildcards and provider paths are resolved here, so one argument can expand
                    // to zero or several files.
                    Collection<string> resolvedPaths = this.SessionState.Path.GetResolvedProviderPathFromPSPath(this.Path, out providerInfo);
                    if (resolvedPaths.Count == 0)
                    {
                        return ReturnRecord.CreateRecord(ConfigurationStatus.InvalidPath);
                    }

                    // A pattern matching several files is rejected rather than importing them one
                    // by one.
                    if (resolvedPaths.Count > 1)
                    {
                        return ReturnRecord.CreateRecord(ConfigurationStatus.SingleFileRequired);
                    }

                    // The whole file is read as text in the default encoding detection of
                    // File.ReadAllText.
                    content = File.ReadAllText(resolvedPaths.First());
                }
                catch (IOException)
                {
                    // Missing or unreadable files are reported as an invalid path result rather
                    // than a terminating error.
                    return ReturnRecord.CreateRecord(ConfigurationStatus.InvalidPath);
                }
                catch (Exception ex)
                {
                    // Any other failure stops the pipeline, wrapping the full exception text so
                    // its details reach the error record.
                    this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord<ReturnCode>(new Exception(string.Format(CultureInfo.InvariantCulture, "An unexpected exception has occurred: {0}", ex)), ReturnCode.Exception, ErrorCategory.NotSpecified));
                }
            }

            // Both parameter sets converge here with content holding the text to import.
            return this.Proxy.Import(content, this.LoggingId);
        }
    }
}
