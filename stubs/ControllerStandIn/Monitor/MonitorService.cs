// Stand-in for the controller services (not in the repo): the Monitor service the Monitor snap-in (033) calls
// at Obrotro/Monitor/v1 (contract IMonitor). The real service's rules are not in the repo; the stand-in keeps
// these plain ones, read from what the cmdlets send and expect back:
// - notification rule groups (policies) and rules are stored by id; a group or rule sent with id 0 is new and
//   gets the next id, and so do its nested rules, parameters, target, target values and actions; a group
//   is answered with the current copy of each of its rules, so rules changed one by one show in the group;
//   a rule or group that names an unknown id is refused (NotificationRuleGroupDoesNotExist);
// - removing a group is a soft delete: its state becomes "Deleted" (and its rules are disabled when asked);
// - email actions are stored by id, each with its rule action (which gets an id when it has none);
// - email and SNMP server configurations are stored one per protocol; their passwords arrive apart and are
//   kept apart, never answered; Test-... sends a real mail through the given server (password as given,
//   else the stored one of that protocol) and answers whether it was sent;
// - configuration settings are MonitorConfiguration's properties, set by name from their invariant text;
// - feature toggles are off unless named in the MONITOR_FEATURE_TOGGLES environment variable (comma list);
// - CSS events, LHC reports and Cloud Connector service statuses are accepted and kept.
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using ControllerStandIn.Engine;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Monitor.Sdk;

namespace ControllerStandIn.Monitor;

public static class MonitorService
{
    /// <summary>The Monitor service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create() =>
        new ServedService("Monitor", null)
            .At<IMonitor>("Obrotro/Monitor/v1")
            .Handler(engine => new MonitorHandler(engine.Store));
}

public sealed class MonitorHandler
{
    private readonly Store store;
    private readonly Dictionary<long, MonitorNotificationRuleGroup> groups = new();
    private readonly Dictionary<long, MonitorNotificationRule> rules = new();
    private readonly Dictionary<long, MonitorNotificationActionEmail> emailActions = new();
    private readonly List<MonitorNotificationEmailServerConfiguration> emailServers = new();
    private readonly List<MonitorNotificationSnmpServerConfiguration> snmpServers = new();
    private readonly Dictionary<long, char[]> emailPasswords = new();
    private readonly Dictionary<long, (char[] Auth, char[] Priv)> snmpPasswords = new();
    private readonly MonitorConfiguration configuration = new();
    private long lastId;

    public MonitorHandler(Store store) => this.store = store;

    private static ReturnRecord Ok() => ReturnRecord.CreateRecord(ReturnCode.Success);

    private long NewId(long id) => id != 0 ? id : ++lastId;

    /// <summary>Gives ids to a rule and everything in it that has none.</summary>
    private MonitorNotificationRule Number(MonitorNotificationRule rule)
    {
        rule.Id = NewId(rule.Id);
        foreach (var parameter in rule.NotificationRuleParameters ?? Array.Empty<MonitorNotificationRuleParameter>())
        {
            parameter.Id = NewId(parameter.Id);
        }

        if (rule.NotificationRuleTarget != null)
        {
            rule.NotificationRuleTarget.Id = NewId(rule.NotificationRuleTarget.Id);
            foreach (var value in rule.NotificationRuleTarget.NotificationRuleTargetValues ?? Array.Empty<MonitorNotificationRuleTargetValue>())
            {
                value.Id = NewId(value.Id);
            }
        }

        foreach (var action in rule.NotificationRuleActions ??= Array.Empty<MonitorNotificationRuleAction>())
        {
            action.Id = NewId(action.Id);
        }

        rules[rule.Id] = rule;
        return rule;
    }

    /// <summary>The group with the current copy of each of its rules.</summary>
    private MonitorNotificationRuleGroup Current(MonitorNotificationRuleGroup group)
    {
        group.NotificationRules = group.NotificationRules?.Select(r => rules.TryGetValue(r.Id, out var rule) ? rule : r).ToArray();
        return group;
    }

    public ReturnRecord GetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] monitorRuleGroups, string cultureName, long? id, long[] ids, string name, string[] excludeSystemAlerts)
    {
        monitorRuleGroups = groups.Values
            .Where(g => (id == null || g.Id == id) && (ids == null || ids.Length == 0 || ids.Contains(g.Id)) && (name == null || string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
            .Where(g => !(excludeSystemAlerts ?? Array.Empty<string>()).Contains(g.Name, StringComparer.OrdinalIgnoreCase))
            .Select(Current).ToArray();
        return Ok();
    }

    public ReturnRecord SetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] returnedRuleGroups, MonitorNotificationRuleGroup[] monitorRuleGroups)
    {
        returnedRuleGroups = null;
        if (monitorRuleGroups == null || monitorRuleGroups.Any(g => g.Id != 0 && !groups.ContainsKey(g.Id)))
        {
            return Records.Of(ReturnCode.NotificationRuleGroupDoesNotExist, "The notification rule group does not exist.");
        }

        if (monitorRuleGroups.Any(g => string.IsNullOrEmpty(g.Name) || groups.Values.Any(o => o.Id != g.Id && o.NotificationGroupState != "Deleted" && string.Equals(o.Name, g.Name, StringComparison.OrdinalIgnoreCase))))
        {
            return Records.Of(ReturnCode.InvalidParameter, "A notification rule group needs a name no other group has.");
        }

        foreach (var group in monitorRuleGroups)
        {
            group.Id = NewId(group.Id);
            group.NotificationRules = (group.NotificationRules ?? Array.Empty<MonitorNotificationRule>()).Select(Number).ToArray();
            groups[group.Id] = group;
        }

        returnedRuleGroups = monitorRuleGroups;
        return Ok();
    }

    public ReturnRecord RemoveMonitorNotificationRuleGroup(long? ruleId, MonitorNotificationRuleGroup ruleGroupId, long[] ids, MonitorNotificationRuleGroup[] ruleGroupIds, bool? disableRules)
    {
        var named = new[] { ruleId }.Where(i => i != null).Select(i => i.Value)
            .Concat(ids ?? Array.Empty<long>())
            .Concat(new[] { ruleGroupId }.Concat(ruleGroupIds ?? Array.Empty<MonitorNotificationRuleGroup>()).Where(g => g != null).Select(g => g.Id)).ToList();
        if (named.Count == 0 || named.Any(i => !groups.ContainsKey(i)))
        {
            return Records.Of(ReturnCode.NotificationRuleGroupDoesNotExist, "The notification rule group does not exist.");
        }

        foreach (var group in named.Select(i => Current(groups[i])))
        {
            group.NotificationGroupState = "Deleted";
            foreach (var rule in disableRules == true ? group.NotificationRules ?? Array.Empty<MonitorNotificationRule>() : Array.Empty<MonitorNotificationRule>())
            {
                rule.Enabled = false;
            }
        }

        return Ok();
    }

    public ReturnRecord GetMonitorNotificationRule(out MonitorNotificationRule[] returnedRules, long? id, long[] ids, string cultureName, string templateId, MonitorRuleTemplate monitorRuleTemplate)
    {
        returnedRules = rules.Values.Where(r => (id == null || r.Id == id) && (ids == null || ids.Length == 0 || ids.Contains(r.Id)) && (templateId == null || r.NotificationTemplateId == templateId)).ToArray();
        return Ok();
    }

    public ReturnRecord SetMonitorNotificationRule(out MonitorNotificationRule updatedRule, MonitorNotificationRule monitorNotificationRule)
    {
        updatedRule = null;
        if (monitorNotificationRule == null || (monitorNotificationRule.Id != 0 && !rules.ContainsKey(monitorNotificationRule.Id)))
        {
            return Records.Of(ReturnCode.InvalidParameter, "The notification rule does not exist.");
        }

        updatedRule = Number(monitorNotificationRule);
        return Ok();
    }

    public ReturnRecord RemoveMonitorNotificationRule(long? id, MonitorNotificationRule rule, long[] ids, MonitorNotificationRule[] rules)
    {
        var named = new[] { id, rule?.Id }.Where(i => i != null).Select(i => i.Value).Concat(ids ?? Array.Empty<long>()).Concat((rules ?? Array.Empty<MonitorNotificationRule>()).Select(r => r.Id)).ToHashSet();
        foreach (var group in groups.Values)
        {
            group.NotificationRules = group.NotificationRules?.Where(r => !named.Contains(r.Id)).ToArray();
        }

        return named.Count(this.rules.Remove) == named.Count && named.Count > 0 ? Ok() : Records.Of(ReturnCode.InvalidParameter, "The notification rule does not exist.");
    }

    public ReturnRecord GetMonitorNotificationAction(out MonitorNotificationRuleAction[] actions, long? id)
    {
        actions = rules.Values.SelectMany(r => r.NotificationRuleActions ?? Array.Empty<MonitorNotificationRuleAction>())
            .Concat(emailActions.Values.Select(e => e.RuleAction).Where(a => a != null))
            .GroupBy(a => a.Id).Select(g => g.First()).Where(a => id == null || a.Id == id).ToArray();
        return Ok();
    }

    public ReturnRecord RemoveMonitorNotificationRuleAction(long id)
    {
        var found = false;
        foreach (var rule in rules.Values.Where(r => r.NotificationRuleActions?.Any(a => a.Id == id) == true))
        {
            rule.NotificationRuleActions = rule.NotificationRuleActions.Where(a => a.Id != id).ToArray();
            found = true;
        }

        foreach (var email in emailActions.Values.Where(e => e.RuleAction?.Id == id).ToList())
        {
            found = emailActions.Remove(email.Id);
        }

        return found ? Ok() : Records.Of(ReturnCode.InvalidParameter, "The notification action does not exist.");
    }

    public ReturnRecord SetMonitorNotificationActionEmail(out MonitorNotificationActionEmail updatedMonitorNotificationActionEmail, MonitorNotificationActionEmail monitorNotificationActionEmail)
    {
        updatedMonitorNotificationActionEmail = null;
        var email = monitorNotificationActionEmail;
        if (email == null || (email.Id != 0 && !emailActions.ContainsKey(email.Id)))
        {
            return Records.Of(ReturnCode.InvalidParameter, "The email action does not exist.");
        }

        email.Id = NewId(email.Id);
        email.RuleAction ??= new MonitorNotificationRuleAction { NotificationActionType = NotificationRuleActionType.Email.ToString() };
        email.RuleAction.Id = NewId(email.RuleAction.Id);
        emailActions[email.Id] = email;
        updatedMonitorNotificationActionEmail = email;
        return Ok();
    }

    public ReturnRecord GetMonitorNotificationActionEmail(out MonitorNotificationActionEmail[] returnedActionEmails, long? id, long[] ids, string cultureName)
    {
        returnedActionEmails = emailActions.Values.Where(e => (id == null || e.Id == id) && (ids == null || ids.Length == 0 || ids.Contains(e.Id))).ToArray();
        return Ok();
    }

    public ReturnRecord RemoveMonitorNotificationActionEmail(long? id, long[] ids)
    {
        var named = new[] { id }.Where(i => i != null).Select(i => i.Value).Concat(ids ?? Array.Empty<long>()).ToList();
        return named.Count > 0 && named.Count(emailActions.Remove) == named.Count ? Ok() : Records.Of(ReturnCode.InvalidParameter, "The email action does not exist.");
    }

    public ReturnRecord SetMonitorNotificationEmailServerConfiguration(out MonitorNotificationEmailServerConfiguration updatedConfiguration, MonitorNotificationEmailServerConfiguration configuration, char[] password)
    {
        updatedConfiguration = null;
        if (configuration == null || string.IsNullOrEmpty(configuration.HostName) || string.IsNullOrEmpty(configuration.Protocol))
        {
            return Records.Of(ReturnCode.InvalidParameter, "An email server needs a host name and a protocol.");
        }

        var stored = emailServers.FirstOrDefault(c => c.Id == configuration.Id && c.Id != 0)
                     ?? emailServers.FirstOrDefault(c => string.Equals(c.Protocol, configuration.Protocol, StringComparison.OrdinalIgnoreCase));
        configuration.Id = stored?.Id ?? NewId(0);
        emailServers.Remove(stored);
        emailServers.Add(configuration);
        if (!configuration.RequiresAuthentication)
        {
            emailPasswords.Remove(configuration.Id);
        }
        else if (password != null)
        {
            emailPasswords[configuration.Id] = password;
        }

        updatedConfiguration = configuration;
        return Ok();
    }

    public ReturnRecord GetMonitorNotificationEmailServerConfiguration(out MonitorNotificationEmailServerConfiguration[] configurations, long? id)
    {
        configurations = emailServers.Where(c => id == null || c.Id == id).ToArray();
        return Ok();
    }

    public ReturnRecord RemoveMonitorNotificationEmailServerConfiguration(long id)
    {
        emailPasswords.Remove(id);
        return emailServers.RemoveAll(c => c.Id == id) > 0 ? Ok() : Records.Of(ReturnCode.InvalidParameter, "The email server configuration does not exist.");
    }

    public ReturnRecord TestMonitorNotificationEmailServerConfiguration(out bool sent, MonitorNotificationEmailServerConfiguration configuration, string[] emailAddresses, char[] password)
    {
        sent = false;
        if (configuration == null || string.IsNullOrEmpty(configuration.HostName) || emailAddresses == null || emailAddresses.Length == 0)
        {
            return Records.Of(ReturnCode.InvalidParameter, "A test mail needs a server and at least one address.");
        }

        var stored = emailServers.FirstOrDefault(c => string.Equals(c.Protocol, configuration.Protocol, StringComparison.OrdinalIgnoreCase));
        password ??= stored != null && emailPasswords.TryGetValue(stored.Id, out var kept) ? kept : null;
        using var client = new SmtpClient(configuration.HostName, (int)configuration.Port)
        {
            EnableSsl = !string.Equals(configuration.Protocol, "SMTP", StringComparison.OrdinalIgnoreCase),
            Credentials = configuration.RequiresAuthentication ? new NetworkCredential(configuration.UserName, new string(password ?? Array.Empty<char>())) : null
        };
        using var message = new MailMessage { From = new MailAddress(configuration.Sender), Subject = "Monitor notification test", Body = "This is a test message of the Monitor notification email server configuration." };
        foreach (var address in emailAddresses)
        {
            message.To.Add(address);
        }

        try
        {
            client.Send(message);
            sent = true;
            return Ok();
        }
        catch (SmtpException e)
        {
            return Records.Of(ReturnCode.InvalidParameter, "The test mail could not be sent: " + e.Message);
        }
    }

    public ReturnRecord SetMonitorNotificationSnmpServerConfiguration(out MonitorNotificationSnmpServerConfiguration updatedConfiguration, MonitorNotificationSnmpServerConfiguration configuration, char[] authPassword, char[] privPassword)
    {
        updatedConfiguration = null;
        if (configuration == null || string.IsNullOrEmpty(configuration.HostName))
        {
            return Records.Of(ReturnCode.InvalidParameter, "An SNMP server needs a host name.");
        }

        var stored = snmpServers.FirstOrDefault(c => c.Id == configuration.Id && c.Id != 0) ?? snmpServers.FirstOrDefault(c => c.Protocol == configuration.Protocol);
        configuration.Id = stored?.Id ?? NewId(0);
        snmpServers.Remove(stored);
        var kept = snmpPasswords.TryGetValue(configuration.Id, out var old) ? old : default;
        snmpPasswords[configuration.Id] = (authPassword ?? kept.Auth, privPassword ?? kept.Priv);
        configuration.AuthPassword = null;
        configuration.PrivatePassword = null;
        snmpServers.Add(configuration);
        updatedConfiguration = configuration;
        return Ok();
    }

    public ReturnRecord GetMonitorNotificationSnmpServerConfiguration(out MonitorNotificationSnmpServerConfiguration[] configurations, long? id)
    {
        configurations = snmpServers.Where(c => id == null || c.Id == id).ToArray();
        return Ok();
    }

    public ReturnRecord GetConfigurationSettings(out MonitorConfiguration config)
    {
        config = configuration;
        return Ok();
    }

    public ReturnRecord SetConfigurationSettings(Dictionary<string, string> config, Guid? loggingId)
    {
        var properties = (config ?? new Dictionary<string, string>()).Select(pair => (Property: typeof(MonitorConfiguration).GetProperty(pair.Key), pair.Value)).ToList();
        if (properties.Any(p => p.Property == null))
        {
            return Records.Of(ReturnCode.InvalidParameter, "Unknown configuration setting.");
        }

        foreach (var (property, value) in properties)
        {
            property.SetValue(configuration, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value));
        }

        return Ok();
    }

    public ReturnRecord GetMonitorFeatureToggleStatus(out bool monitorFeatureToggleStatus, string featureToggleName)
    {
        monitorFeatureToggleStatus = (Environment.GetEnvironmentVariable("MONITOR_FEATURE_TOGGLES") ?? string.Empty)
            .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Contains(featureToggleName, StringComparer.OrdinalIgnoreCase);
        return Ok();
    }

    public ReturnRecord NewMonitorCssEventNotification(MonitorNotificationCssEvent notificationCssEvent) => Keep(notificationCssEvent);

    public ReturnRecord AddLhcReport(MonitorLhcReport lhcReport) => Keep(lhcReport);

    public ReturnRecord AddCloudConnectorServiceStatus(MonitorCloudConnectorServiceStatus cloudConnectorServiceStatus) => Keep(cloudConnectorServiceStatus);

    private ReturnRecord Keep(object item)
    {
        if (item == null)
        {
            return Records.Of(ReturnCode.InvalidParameter, "Nothing was given.");
        }

        store.Rows(item.GetType()).Add(item);
        return Ok();
    }
}
