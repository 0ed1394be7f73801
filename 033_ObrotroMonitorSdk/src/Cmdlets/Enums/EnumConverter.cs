/*
 * Holds three static lookup tables, each a Dictionary wrapped in an SdkValueConverter, that turn
 * cmdlet-side enum values into the values the SDK side uses: target kinds, condition template
 * identifiers and email protocol names. The condition table is read by its indexer in two places.
 * The add-condition cmdlet uses it to find an existing rule with the same template id.
 * MonitorNotificationPolicyCondition.Copy uses it to set a new rule's NotificationTemplateId.
 */
using System.Collections.Generic;
using Obrotro.Monitor.Sdk.Utilities;

namespace Obrotro.Monitor.Sdk.Cmdlets.Enums
{
    /// <summary>
    /// Only static readonly fields, so each table is built once when the class is first used and
    /// then shared by all callers.
    /// </summary>
    internal static class EnumConverter
    {
        /// <summary>
        /// Pairs each ConditionTargetType with the TargetKind member of the same name; only these
        /// four targets have an entry.
        /// </summary>
        internal static readonly SdkValueConverter<ConditionTargetType, TargetKind> TargetKindMapping = new SdkValueConverter<ConditionTargetType, TargetKind>
        {
            Mapping = new Dictionary<ConditionTargetType, TargetKind>()
                {
                    {ConditionTargetType.Site, TargetKind.Site},
                    {ConditionTargetType.DesktopGroup, TargetKind.DesktopGroup},
                    {ConditionTargetType.RdsWorker, TargetKind.RdsWorker},
                    {ConditionTargetType.User, TargetKind.User}
                }
        };

        /// <summary>
        /// The strings are template ids compared against NotificationTemplateId, so they cannot
        /// always be taken from ToString: SessionsPeakconnectedCount maps to
        /// "SessionsPeakConnectedCount" with a capital C. The LocalHostCache condition types have
        /// no entry here; the add cmdlet rejects them in ValidateArguments before it ever indexes
        /// this table.
        /// </summary>
        internal static readonly SdkValueConverter<ConditionType, string> ConditionTypeMapping = new SdkValueConverter<ConditionType, string>
        {
            Mapping = new Dictionary<ConditionType, string>()
            {
                {ConditionType.SessionsConcurrentCount, "SessionsConcurrentCount"},
                {ConditionType.SessionsPeakconnectedCount, "SessionsPeakConnectedCount"},
                {ConditionType.SessionsPeakDisconnectedCount, "SessionsPeakDisconnectedCount"},
                {ConditionType.FailedDesktopMachineCount, "FailedDesktopMachineCount"},
                {ConditionType.FailedServerMachineCount, "FailedServerMachineCount"},
                {ConditionType.ConnectionFailuresCount, "ConnectionFailuresCount"},
                {ConditionType.ConnectionFailuresRate, "ConnectionFailuresRate"},
                {ConditionType.RDSLoadEvaluator, "RDSLoadEvaluator"},
                {ConditionType.AverageLogonDuration, "AverageLogonDuration"},
                {ConditionType.LogonDuration, "LogonDuration"},
                {ConditionType.IcaRoundtripTime, "IcaRoundtripTime"},
                {ConditionType.IcaRoundtripTimeAverage, "IcaRoundtripTimeAverage"},
                {ConditionType.IcaRoundtripTimeSessionCount, "IcaRoundtripTimeSessionCount"},
                {ConditionType.IcaRoundtripTimeSessionPercent, "IcaRoundtripTimeSessionPercent"},
                {ConditionType.CpuUsage, "CpuUsage"},
                {ConditionType.MemoryUsage, "MemoryUsage"},
                {ConditionType.FailedMachinePercentage, "FailedMachinePercentage"},
                {ConditionType.UnregisteredMachinesPercentage, "UnregisteredMachinesPercentage"}
            }
        };

        /// <summary>
        /// The protocol names contain hyphens, for example SmtpSsl becomes "SMTP-SSL", so they have
        /// to come from this table rather than from the enum names.
        /// </summary>
        internal static readonly SdkValueConverter<EmailProtocolType, string> EmailProtocolTypeMapping = new SdkValueConverter<EmailProtocolType, string>
        {
            Mapping = new Dictionary<EmailProtocolType, string>()
                {
                    {EmailProtocolType.Smtp, "SMTP"},
                    {EmailProtocolType.SmtpSsl, "SMTP-SSL"},
                    {EmailProtocolType.SmtpTls, "SMTP-TLS"}
                }
        };
    }
}
