/*
 * Builds a fixed set of virtual site descriptors once, at construction, from every environment
 * variable whose name starts with VIRTUAL_SITE_CFG_, parsing each value as a comma-separated list
 * of key=value settings. The constructor fills two parallel lists, the descriptors and their id
 * strings. Both accessors return those same lists, so later changes to the environment are never
 * seen. Parse is the only place that reads the value format, and it ignores keys it does not
 * recognise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Obrotro.Diagnostics.Tracing;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utils.Events;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider;

public sealed class EnvVarVirtualSiteProvider : IVirtualSiteProvider
{
    /// <summary>
    /// Holds each descriptor's VirtualSiteId as a string, in the same order as _virtualSites.
    /// Duplicate ids are kept as they come.
    /// </summary>
    private readonly List<string> _virtualSiteIds;
    private readonly List<IVirtualSiteDescriptor> _virtualSites;

    public EnvVarVirtualSiteProvider()
    {
        _virtualSiteIds = [];
        _virtualSites = [];

        // Need an entry for each site cfg that specifies VIRTUAL_SITE_CFG_<count>
        var varPattern = "VIRTUAL_SITE_CFG_";
        // GetEnvironmentVariables returns an IDictionary with no defined order, so sites are added
        // in no particular order, not by their numeric suffix.
        foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
        {
            // The prefix match ignores case and nothing after the prefix is checked, so
            // VIRTUAL_SITE_CFG_1 and virtual_site_cfg_x are both taken.
            if (entry.Key is not string varName || !varName.StartsWith(varPattern, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            if (entry.Value is not string connString)
            {
                continue;
            }

            // A malformed value, such as an id that is not a GUID, throws out of Parse and
            // therefore out of the constructor.
            var descriptor = Parse(connString);
            _virtualSites.Add(descriptor);
            _virtualSiteIds.Add(descriptor.VirtualSiteId.ToString());
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("EnvVarVirtualSiteProvider.EnvVarVirtualSiteProvider: {0} defined: {1}", varName, descriptor);
        }

        StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit("EnvVarVirtualSiteProvider.EnvVarVirtualSiteProvider: Found '{0}' virtual sites", _virtualSiteIds.Count);

        VirtualSitesChanged.Fire(this, new VirtualSiteProviderEventArgs(_virtualSites));
    }

    public event EventHandler<VirtualSiteProviderEventArgs> VirtualSitesChanged;

    /// <summary>
    /// svcName is ignored, so every caller gets the full id list.
    /// </summary>
    public IReadOnlyCollection<string> VirtualSiteIds(string svcName)
    {
        return _virtualSiteIds;
    }

    public IReadOnlyCollection<IVirtualSiteDescriptor> VirtualSites()
    {
        return _virtualSites;
    }

    /// <exception cref="T:System.ArgumentNullException">
    ///     The <paramref name="str" /> parameter is <see langword="null" />.
    /// </exception>
    /// <exception cref="T:System.ArgumentException">
    ///     The <paramref name="str" /> parameter is <see cref="F:System.String.Empty" />.
    /// </exception>
    private static IVirtualSiteDescriptor Parse(string str)
    {
        // Both null and empty input throw ArgumentNullException here.
        if (string.IsNullOrEmpty(str))
        {
            throw new ArgumentNullException(nameof(str));
        }

        // Defaults for absent keys are Guid.Empty for id and null for db_connection and svcname.
        // svckey, instance, customer, routing_template and publicHttpAddress default to an empty
        // string.
        var virtualSiteId = Guid.Empty;
        var svcKey = new StringBuilder();
        string connString = null, svcName = null;
        string instanceId = string.Empty, tenantId = string.Empty, routingTemplateUri = string.Empty, publicHttpAddress = string.Empty;

        // Splits on a comma only when an even number of double quotes follows it, that is, when
        // the comma lies outside a quoted span. Example: x=1,db_connection="a=b,c" splits into x=1
        // and db_connection="a=b,c".
        var regex = new Regex(@"[,](?=(?:[^""]*""[^""]*"")*[^""]*$)", RegexOptions.Multiline);
        // Applies the same rule to '=', so db_connection="a=b,c" splits into db_connection and
        // "a=b,c", and the quoted '=' stays intact.
        var valueRegex = new Regex(@"[=](?=(?:[^""]*""[^""]*"")*[^""]*$)", RegexOptions.Multiline);

        var settings = regex.Split(str);

        // This value serves as the key and also sets where the value is cut from the raw setting.
        // Its 13 characters plus the '=' give 14, so db_connection="a=b" becomes "a=b", and then
        // a=b after the quotes are trimmed.
        var dbConnString = "db_connection";
        foreach (var setting in settings)
        {
            // Empty pieces come from doubled or trailing commas, as in a,,b or a, .
            if (string.IsNullOrEmpty(setting))
            {
                continue;
            }

            // Split always returns at least one element, so values[0] exists even when the setting
            // has no '='.
            var values = valueRegex.Split(setting);

            // registry will have with at least 2 elements thus ignoring lines without '='
            if (values[0].Equals("id", StringComparison.OrdinalIgnoreCase) && values.Length == 2)
            {
                // Guid.Parse throws FormatException on an id that is not a GUID.
                virtualSiteId = Guid.Parse(values[1]);
            }
            else if (values[0].Equals(dbConnString, StringComparison.OrdinalIgnoreCase) && values.Length >= 2)
            {
                // Trim the db_connection=" and the end " because it is being added by SplitRegex
                connString = setting[(dbConnString.Length + 1)..].Trim('"');
            }
            else if (values[0].Equals("svckey", StringComparison.OrdinalIgnoreCase) && values.Length >= 2)
            {
                // must have a len to avoid exception
                svcKey.Append(values[1]);

                // The svckey= could itself contain '=' and it is being removed when splitting so append it back
                for (var i = 2; i < values.Length; i++)
                {
                    // Each piece after the first was preceded by a removed '='. Example: "abc", "", ""
                    // gives back abc==, and "a", "b" gives back a=b.
                    svcKey.Append('=').Append(values[i]);
                }
            }
            else if (values[0].Equals("svcname", StringComparison.OrdinalIgnoreCase) && values.Length == 2)
            {
                svcName = values[1];
            }
            else if (values[0].Equals("instance", StringComparison.OrdinalIgnoreCase) && values.Length == 2)
            {
                instanceId = values[1];
            }
            else if (values[0].Equals("customer", StringComparison.OrdinalIgnoreCase) && values.Length == 2)
            {
                tenantId = values[1];
            }
            else if (values[0].Equals("routing_template", StringComparison.OrdinalIgnoreCase) && values.Length == 2)
            {
                routingTemplateUri = values[1];
            }
            else if (values[0].Equals("publicHttpAddress", StringComparison.OrdinalIgnoreCase) && values.Length == 2)
            {
                publicHttpAddress = values[1];
            }
        }

        // A repeated key overwrites the earlier value for every key except svckey, whose pieces
        // are appended to the same builder.
        return new VirtualSiteDescriptor(virtualSiteId, connString, svcKey.ToString(), instanceId, svcName, tenantId, null, null, routingTemplateUri, publicHttpAddress, null);
    }
}
