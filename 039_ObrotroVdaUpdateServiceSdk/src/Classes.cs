/*
 * Defines serializable data-contract types for update schedules, catalogs, machines and
 * components. Each type exposes its state only through get/set properties over private backing
 * fields. The DataContractSerializer reads and writes the properties marked as data members, under
 * the contract name and shared contract namespace declared on each class rather than the CLR
 * names. Schedule is the only type with an explicit constructor and a method: it needs an
 * identifier when created and builds object references from it, and its members are left out of
 * serialized output when they hold their type's default value. The other types are flat snapshots,
 * except CatalogComponent, which nests arrays of ComponentInfo and FeatureInfo. No setter
 * validates, converts or cross-checks its input, so any range or consistency rule must be enforced
 * by the code that fills these objects.
 */
using System;

namespace Obrotro.VdaUpdateService.Sdk
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Schedule", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class Schedule : object, IReferenceableSdkObject
    {
        #region IReferenceableSdkObject Members

        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// IReferenceableSdkObject reference, not through a variable typed as Schedule. Each call
        /// builds a new SdkObjectReference and copies the current Uid into it. Guid is a value
        /// type, so a later change to Uid does not affect references already handed out. A
        /// reference created after the change carries the new value.
        /// </summary>
        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            // Reads Uid through the property at call time. Nothing here checks what Uid holds; the
            // value stored by the constructor or a later setter is passed on unchanged.
            return new SdkObjectReference { UniqueId = this.Uid };
        }

        #endregion

        /// <summary>
        /// This is the only constructor, so new Schedule() does not compile and callers must supply
        /// an identifier. DataContractSerializer does not run constructors when it materializes an
        /// object, so a deserialized Schedule gets its Uid from the payload rather than from this
        /// code.
        /// </summary>
        public Schedule(System.Guid id)
        {
            // Assigns through the property, so the value lands in UidField, the field
            // GenerateSdkObjectReference later reads through Uid.
            this.Uid = id;
        }

        /// <summary>
        /// The backing fields that follow have no DataMember attribute themselves. The serializer
        /// therefore sees only the properties, and the element names on the wire are the property
        /// names, not these Field-suffixed names. Members without an explicit Order are written in
        /// alphabetical order of their names, so renaming a property changes both its element name
        /// and its position in the output.
        /// </summary>
        private int CancellationCountField;
        
        private string CommandField;

        /// <summary>
        /// Holds an enum value. Until it is assigned, it holds the member whose underlying value is
        /// zero, because the field starts at its default.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.ComponentType ComponentTypeField;
        
        private int ConcurrentUpgradeCountField;
        
        private int DownloadTimeField;
        
        private int DurationInHoursField;
        
        private string EntityListField;
        
        private Obrotro.VdaUpdateService.Sdk.EntityType EntityTypeField;

        /// <summary>
        /// Nullable here, unlike CatalogUpgrade.FailureThreshold, which is a plain int. This field
        /// can keep null separate from zero, and the serializer treats the two differently, as
        /// described on the property.
        /// </summary>
        private System.Nullable<int> FailureThresholdField;

        /// <summary>
        /// Holds a DateTime with whatever Kind the caller supplies. Nothing in this class converts
        /// it to a particular time zone or checks its Kind.
        /// </summary>
        private System.DateTime LastStateChangeField;
        
        private System.DateTime ScheduledTimeField;
        
        private Obrotro.VdaUpdateService.Sdk.ScheduleState StateIdField;

        private int SuccessCountField;
        
        private int TotalMachinesField;
        
        /// <summary>
        /// Set first by the constructor. This is the only value GenerateSdkObjectReference uses to
        /// identify the schedule.
        /// </summary>
        private System.Guid UidField;
        
        private int UpgradeCompletionTimeField;
        
        private int UpgradeFailuresField;
        
        private string UpgradeVersionField;
        
        private int UpgradesInProgressField;
        
        private int ValidationFailuresField;
        
        /// <summary>
        /// Both package locations are kept as strings rather than System.Uri. Assigning a value
        /// therefore involves no parsing, and a relative or malformed location is stored as given.
        /// </summary>
        private string VdaServerPackageUriField;
        
        private string VdaWorkstationPackageUriField;
        
        /// <summary>
        /// Every Schedule member sets EmitDefaultValue=false, so the serializer writes no element
        /// for a property that equals its type's default at write time. Worked example: with
        /// CancellationCount = 0, no CancellationCount element appears. On read, the field keeps
        /// its default, so the round trip still yields 0. With CancellationCount = 3, the element
        /// is written and read back as 3.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int CancellationCount
        {
            get
            {
                return this.CancellationCountField;
            }
            set
            {
                this.CancellationCountField = value;
            }
        }
        
        /// <summary>
        /// For a string the default is null. A null Command is written as no element at all, so
        /// after a round trip a reader cannot tell a deliberately null Command from one that was
        /// never set.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Command
        {
            get
            {
                return this.CommandField;
            }
            set
            {
                this.CommandField = value;
            }
        }
        
        /// <summary>
        /// For an enum the default is the member with underlying value zero. A Schedule whose
        /// ComponentType holds that value is serialized without a ComponentType element, and
        /// reading such a payload leaves the field at that same zero-valued member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Obrotro.VdaUpdateService.Sdk.ComponentType ComponentType
        {
            get
            {
                return this.ComponentTypeField;
            }
            set
            {
                this.ComponentTypeField = value;
            }
        }
        
        /// <summary>
        /// Accepts any int. Zero or negative values are stored as given, since the setter has no
        /// lower bound. A value of 0 is omitted on write, as with the other int members of this
        /// class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ConcurrentUpgradeCount
        {
            get
            {
                return this.ConcurrentUpgradeCountField;
            }
            set
            {
                this.ConcurrentUpgradeCountField = value;
            }
        }
        
        /// <summary>
        /// The setter takes any int and applies no unit conversion or bound. The stored number is
        /// serialized as is, apart from being omitted when it is 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int DownloadTime
        {
            get
            {
                return this.DownloadTimeField;
            }
            set
            {
                this.DownloadTimeField = value;
            }
        }
        
        /// <summary>
        /// Only whole hours fit in this int. A fractional duration must be rounded by whoever
        /// assigns it, because the setter stores exactly the integer it receives.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int DurationInHours
        {
            get
            {
                return this.DurationInHoursField;
            }
            set
            {
                this.DurationInHoursField = value;
            }
        }
        
        /// <summary>
        /// Holds the entity list as one string rather than a collection. Any splitting or joining
        /// of entries happens outside this class, which stores and serializes the text unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EntityList
        {
            get
            {
                return this.EntityListField;
            }
            set
            {
                this.EntityListField = value;
            }
        }
        
        /// <summary>
        /// Uses the EntityType enum. As with ComponentType, the zero-valued member is the default
        /// and is dropped from serialized output by EmitDefaultValue=false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Obrotro.VdaUpdateService.Sdk.EntityType EntityType
        {
            get
            {
                return this.EntityTypeField;
            }
            set
            {
                this.EntityTypeField = value;
            }
        }
        
        /// <summary>
        /// The default of int? is null, not 0, so EmitDefaultValue=false omits only null here.
        /// Worked example: FailureThreshold = 0 is written as an element with value 0 and read back
        /// as 0. FailureThreshold = null produces no element and reads back as null. The int
        /// members above behave differently, because 0 is their default.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> FailureThreshold
        {
            get
            {
                return this.FailureThresholdField;
            }
            set
            {
                this.FailureThresholdField = value;
            }
        }
        
        /// <summary>
        /// The default of DateTime is DateTime.MinValue. A LastStateChange that was never assigned
        /// is omitted on write and comes back as DateTime.MinValue on read.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime LastStateChange
        {
            get
            {
                return this.LastStateChangeField;
            }
            set
            {
                this.LastStateChangeField = value;
            }
        }
        
        /// <summary>
        /// The setter stores the value with the Kind it arrives with. Unlike the *InUtc members of
        /// the other classes, this name carries no time-zone convention, and this class does not
        /// convert the value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime ScheduledTime
        {
            get
            {
                return this.ScheduledTimeField;
            }
            set
            {
                this.ScheduledTimeField = value;
            }
        }
        
        /// <summary>
        /// Typed as ScheduleState, the same enum used by CatalogInfo.CurrentScheduleState,
        /// CatalogScheduleInfo.State and CatalogUpgrade.State. The machine-level classes use
        /// MachineScheduleState instead.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public Obrotro.VdaUpdateService.Sdk.ScheduleState StateId
        {
            get
            {
                return this.StateIdField;
            }
            set
            {
                this.StateIdField = value;
            }
        }
        
        /// <summary>
        /// Each counter in this class is an independent int. Nothing checks that SuccessCount,
        /// UpgradeFailures, ValidationFailures, CancellationCount and UpgradesInProgress stay
        /// within TotalMachines, so inconsistent combinations are stored as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int SuccessCount
        {
            get
            {
                return this.SuccessCountField;
            }
            set
            {
                this.SuccessCountField = value;
            }
        }
        
        /// <summary>
        /// Not derived from any list in this class. It is whatever number was assigned or
        /// deserialized, and 0 is omitted on write.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int TotalMachines
        {
            get
            {
                return this.TotalMachinesField;
            }
            set
            {
                this.TotalMachinesField = value;
            }
        }
        
        /// <summary>
        /// The setter is public, so Uid can be replaced after construction. Each later call to
        /// GenerateSdkObjectReference picks up the value current at that moment.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Uid
        {
            get
            {
                return this.UidField;
            }
            set
            {
                this.UidField = value;
            }
        }
        
        /// <summary>
        /// Stored as a plain int with no unit conversion. It is omitted from output when 0, like
        /// the other counters and times in this class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int UpgradeCompletionTime
        {
            get
            {
                return this.UpgradeCompletionTimeField;
            }
            set
            {
                this.UpgradeCompletionTimeField = value;
            }
        }
        
        /// <summary>
        /// Counted independently of UpgradesInProgress and SuccessCount. Assigning one does not
        /// adjust the others.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int UpgradeFailures
        {
            get
            {
                return this.UpgradeFailuresField;
            }
            set
            {
                this.UpgradeFailuresField = value;
            }
        }
        
        /// <summary>
        /// Kept as text and never parsed here. Comparing or ordering versions requires parsing the
        /// string first.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UpgradeVersion
        {
            get
            {
                return this.UpgradeVersionField;
            }
            set
            {
                this.UpgradeVersionField = value;
            }
        }
        
        /// <summary>
        /// Any int is accepted, including negative values. Zero is omitted on write.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int UpgradesInProgress
        {
            get
            {
                return this.UpgradesInProgressField;
            }
            set
            {
                this.UpgradesInProgressField = value;
            }
        }
        
        /// <summary>
        /// An independent counter. Nothing in this class ties it to UpgradeFailures or to
        /// TotalMachines.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ValidationFailures
        {
            get
            {
                return this.ValidationFailuresField;
            }
            set
            {
                this.ValidationFailuresField = value;
            }
        }
        
        /// <summary>
        /// A null value is omitted on write because of EmitDefaultValue=false. Any other string is
        /// written unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string VdaServerPackageUri
        {
            get
            {
                return this.VdaServerPackageUriField;
            }
            set
            {
                this.VdaServerPackageUriField = value;
            }
        }
        
        /// <summary>
        /// Serialized under the same rules as VdaServerPackageUri. Neither location is read or
        /// checked by any other member of Schedule.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string VdaWorkstationPackageUri
        {
            get
            {
                return this.VdaWorkstationPackageUriField;
            }
            set
            {
                this.VdaWorkstationPackageUriField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CatalogInfo", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class CatalogInfo : object
    {
        
        /// <summary>
        /// Members here use DataMember() with default settings, so unlike Schedule every property
        /// is written even when it holds a default value. Worked example: a CatalogUid of 0 appears
        /// as an element containing 0, and a null CatalogName is written as a nil element.
        /// </summary>
        private string CatalogNameField;
        
        /// <summary>
        /// The Guid CatalogUUID and the int CatalogUid are stored independently. Nothing in this
        /// class keeps them in step, so setting one leaves the other unchanged.
        /// </summary>
        private System.Guid CatalogUUIDField;
        
        private int CatalogUidField;
        
        /// <summary>
        /// Uses the same ScheduleState enum as Schedule.StateId. Because defaults are emitted here,
        /// the zero-valued member is written explicitly.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.ScheduleState CurrentScheduleStateField;
        
        private int DurationInHoursField;
        
        private int FailedUpgradesField;
        
        private int InProgressUpgradesField;

        /// <summary>
        /// Nullable Guid. Since EmitDefaultValue is not false, a null value is written as a nil
        /// element and read back as null, so null survives a round trip as null.
        /// </summary>
        private System.Nullable<System.Guid> RecentScheduleField;

        /// <summary>
        /// The InUtc suffix is a naming convention only. The setter stores the DateTime with
        /// whatever Kind it carries and performs no conversion.
        /// </summary>
        private System.DateTime ScheduledTimeInUtcField;
        
        /// <summary>
        /// Uses the UpgradeState and UpgradeType enums, the same types MachineObject uses for its
        /// UpgradeState and UpgradeType members.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.UpgradeState UpgradeStateField;
        
        private Obrotro.VdaUpdateService.Sdk.UpgradeType UpgradeTypeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CatalogName
        {
            get
            {
                return this.CatalogNameField;
            }
            set
            {
                this.CatalogNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CatalogUUID
        {
            get
            {
                return this.CatalogUUIDField;
            }
            set
            {
                this.CatalogUUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CatalogUid
        {
            get
            {
                return this.CatalogUidField;
            }
            set
            {
                this.CatalogUidField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.ScheduleState CurrentScheduleState
        {
            get
            {
                return this.CurrentScheduleStateField;
            }
            set
            {
                this.CurrentScheduleStateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInHours
        {
            get
            {
                return this.DurationInHoursField;
            }
            set
            {
                this.DurationInHoursField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FailedUpgrades
        {
            get
            {
                return this.FailedUpgradesField;
            }
            set
            {
                this.FailedUpgradesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int InProgressUpgrades
        {
            get
            {
                return this.InProgressUpgradesField;
            }
            set
            {
                this.InProgressUpgradesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> RecentSchedule
        {
            get
            {
                return this.RecentScheduleField;
            }
            set
            {
                this.RecentScheduleField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledTimeInUtc
        {
            get
            {
                return this.ScheduledTimeInUtcField;
            }
            set
            {
                this.ScheduledTimeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.UpgradeState UpgradeState
        {
            get
            {
                return this.UpgradeStateField;
            }
            set
            {
                this.UpgradeStateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.UpgradeType UpgradeType
        {
            get
            {
                return this.UpgradeTypeField;
            }
            set
            {
                this.UpgradeTypeField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CatalogScheduleInfo", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class CatalogScheduleInfo : object
    {
        
        /// <summary>
        /// Each count below is a separate int: cancelled, failed, in progress, security-check
        /// failed, successful and waiting. Nothing compares them with TotalMachines. Worked
        /// example: TotalMachines = 10 with 4 successful, 1 failed, 2 in progress and 3 waiting is
        /// accepted. A set whose counts add up to 12 is accepted just as well.
        /// </summary>
        private int CancelledUpgradesField;
        
        private string CatalogNameField;
        
        private System.Guid CatalogUUIDField;
        
        private int CatalogUidField;
        
        private int DurationInHoursField;
        
        private int FailedUpgradesField;
        
        private int InProgressUpgradesField;
        
        /// <summary>
        /// As with the other *InUtc members, the setter does not check or change DateTime.Kind.
        /// </summary>
        private System.DateTime LastStateChangeInUtcField;
        
        private System.DateTime ScheduledTimeInUtcField;
        
        /// <summary>
        /// An independent counter alongside FailedUpgrades. Changing either one leaves the other as
        /// it was.
        /// </summary>
        private int SecurityCheckFailedUpgradesField;
        
        /// <summary>
        /// Named State here but typed as ScheduleState, the same enum carried by Schedule.StateId
        /// and CatalogInfo.CurrentScheduleState.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.ScheduleState StateField;
        
        private int SuccessfulUpgradesField;
        
        private int TotalMachinesField;
        
        private string UpgradeVersionField;
        
        /// <summary>
        /// Written even when 0, because this class uses DataMember() without
        /// EmitDefaultValue=false.
        /// </summary>
        private int WaitingToUpgradeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CancelledUpgrades
        {
            get
            {
                return this.CancelledUpgradesField;
            }
            set
            {
                this.CancelledUpgradesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CatalogName
        {
            get
            {
                return this.CatalogNameField;
            }
            set
            {
                this.CatalogNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CatalogUUID
        {
            get
            {
                return this.CatalogUUIDField;
            }
            set
            {
                this.CatalogUUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CatalogUid
        {
            get
            {
                return this.CatalogUidField;
            }
            set
            {
                this.CatalogUidField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInHours
        {
            get
            {
                return this.DurationInHoursField;
            }
            set
            {
                this.DurationInHoursField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FailedUpgrades
        {
            get
            {
                return this.FailedUpgradesField;
            }
            set
            {
                this.FailedUpgradesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int InProgressUpgrades
        {
            get
            {
                return this.InProgressUpgradesField;
            }
            set
            {
                this.InProgressUpgradesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastStateChangeInUtc
        {
            get
            {
                return this.LastStateChangeInUtcField;
            }
            set
            {
                this.LastStateChangeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledTimeInUtc
        {
            get
            {
                return this.ScheduledTimeInUtcField;
            }
            set
            {
                this.ScheduledTimeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SecurityCheckFailedUpgrades
        {
            get
            {
                return this.SecurityCheckFailedUpgradesField;
            }
            set
            {
                this.SecurityCheckFailedUpgradesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.ScheduleState State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SuccessfulUpgrades
        {
            get
            {
                return this.SuccessfulUpgradesField;
            }
            set
            {
                this.SuccessfulUpgradesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalMachines
        {
            get
            {
                return this.TotalMachinesField;
            }
            set
            {
                this.TotalMachinesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UpgradeVersion
        {
            get
            {
                return this.UpgradeVersionField;
            }
            set
            {
                this.UpgradeVersionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WaitingToUpgrade
        {
            get
            {
                return this.WaitingToUpgradeField;
            }
            set
            {
                this.WaitingToUpgradeField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CatalogUpgrade", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class CatalogUpgrade : object
    {
        
        private string CatalogNameField;
        
        private System.Guid CatalogUUIDField;
        
        private int CatalogUidField;
        
        /// <summary>
        /// A plain int with no bounds. A value of 0 or less is stored and serialized as given.
        /// </summary>
        private int ConcurrencyLevelField;
        
        private int DurationInHoursField;
        
        /// <summary>
        /// A plain int, so unlike Schedule.FailureThreshold it has no null state. If a payload
        /// lacks this element, the field keeps its default of 0 on read, and a reader cannot tell
        /// that from an explicit 0.
        /// </summary>
        private int FailureThresholdField;
        
        /// <summary>
        /// Stored as supplied; no conversion to UTC takes place despite the name.
        /// </summary>
        private System.DateTime LastStateChangeInUtcField;
        
        private System.DateTime ScheduledTimeInUtcField;
        
        private Obrotro.VdaUpdateService.Sdk.ScheduleState StateField;
        
        private string UpgradeVersionField;
        
        /// <summary>
        /// Package locations are strings here as in Schedule. The serializer writes null values as
        /// nil elements rather than omitting them.
        /// </summary>
        private string VdaServerPackageUriField;
        
        private string VdaWorkstationPackageUriField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CatalogName
        {
            get
            {
                return this.CatalogNameField;
            }
            set
            {
                this.CatalogNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CatalogUUID
        {
            get
            {
                return this.CatalogUUIDField;
            }
            set
            {
                this.CatalogUUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CatalogUid
        {
            get
            {
                return this.CatalogUidField;
            }
            set
            {
                this.CatalogUidField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ConcurrencyLevel
        {
            get
            {
                return this.ConcurrencyLevelField;
            }
            set
            {
                this.ConcurrencyLevelField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInHours
        {
            get
            {
                return this.DurationInHoursField;
            }
            set
            {
                this.DurationInHoursField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FailureThreshold
        {
            get
            {
                return this.FailureThresholdField;
            }
            set
            {
                this.FailureThresholdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastStateChangeInUtc
        {
            get
            {
                return this.LastStateChangeInUtcField;
            }
            set
            {
                this.LastStateChangeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledTimeInUtc
        {
            get
            {
                return this.ScheduledTimeInUtcField;
            }
            set
            {
                this.ScheduledTimeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.ScheduleState State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UpgradeVersion
        {
            get
            {
                return this.UpgradeVersionField;
            }
            set
            {
                this.UpgradeVersionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VdaServerPackageUri
        {
            get
            {
                return this.VdaServerPackageUriField;
            }
            set
            {
                this.VdaServerPackageUriField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VdaWorkstationPackageUri
        {
            get
            {
                return this.VdaWorkstationPackageUriField;
            }
            set
            {
                this.VdaWorkstationPackageUriField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="VDAVersion", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class VDAVersion : object
    {
        
        /// <summary>
        /// Pairs an UpgradeType with a version string. Neither member is checked against the other,
        /// so any combination can be stored and serialized.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.UpgradeType UpgradeTypeField;
        
        /// <summary>
        /// Free text that is never parsed or normalized; two values that differ only in formatting
        /// are distinct strings.
        /// </summary>
        private string VersionField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.UpgradeType UpgradeType
        {
            get
            {
                return this.UpgradeTypeField;
            }
            set
            {
                this.UpgradeTypeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                this.VersionField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MachineObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class MachineObject : object
    {
        
        /// <summary>
        /// Nullable DateTime. A null value is written as a nil element and comes back as null,
        /// rather than turning into DateTime.MinValue as a plain DateTime would.
        /// </summary>
        private System.Nullable<System.DateTime> LastUpgradeCheckField;

        private string MachineNameField;

        /// <summary>
        /// The machine SID is kept as an unparsed string. Nothing here checks its format.
        /// </summary>
        private string MachineSIDField;

        /// <summary>
        /// A Guid identifier stored separately from MachineName and MachineSID. No member here
        /// derives one from another.
        /// </summary>
        private System.Guid MachineUUIDField;
        
        private Obrotro.VdaUpdateService.Sdk.UpgradeState UpgradeStateField;
        
        private Obrotro.VdaUpdateService.Sdk.UpgradeType UpgradeTypeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastUpgradeCheck
        {
            get
            {
                return this.LastUpgradeCheckField;
            }
            set
            {
                this.LastUpgradeCheckField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineName
        {
            get
            {
                return this.MachineNameField;
            }
            set
            {
                this.MachineNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineSID
        {
            get
            {
                return this.MachineSIDField;
            }
            set
            {
                this.MachineSIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid MachineUUID
        {
            get
            {
                return this.MachineUUIDField;
            }
            set
            {
                this.MachineUUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.UpgradeState UpgradeState
        {
            get
            {
                return this.UpgradeStateField;
            }
            set
            {
                this.UpgradeStateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.UpgradeType UpgradeType
        {
            get
            {
                return this.UpgradeTypeField;
            }
            set
            {
                this.UpgradeTypeField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MachineStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class MachineStatus : object
    {
        
        /// <summary>
        /// Describes one machine's state against a schedule. It uses MachineScheduleState rather
        /// than the catalog-level ScheduleState enum.
        /// </summary>
        private int DurationInHoursField;
        
        private System.DateTime LastStateChangeInUtcField;
        
        private System.DateTime ScheduledTimeInUtcField;
        
        private Obrotro.VdaUpdateService.Sdk.MachineScheduleState StateField;
        
        /// <summary>
        /// Free-form text serialized as is. A null message is written as a nil element because
        /// defaults are emitted in this class.
        /// </summary>
        private string StatusMessageField;
        
        private string UpgradeVersionField;
        
        /// <summary>
        /// Named Uuid rather than MachineUUID, so its element name on the wire is Uuid. Renaming
        /// the property would change the contract.
        /// </summary>
        private System.Guid UuidField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInHours
        {
            get
            {
                return this.DurationInHoursField;
            }
            set
            {
                this.DurationInHoursField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastStateChangeInUtc
        {
            get
            {
                return this.LastStateChangeInUtcField;
            }
            set
            {
                this.LastStateChangeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledTimeInUtc
        {
            get
            {
                return this.ScheduledTimeInUtcField;
            }
            set
            {
                this.ScheduledTimeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.MachineScheduleState State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusMessage
        {
            get
            {
                return this.StatusMessageField;
            }
            set
            {
                this.StatusMessageField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UpgradeVersion
        {
            get
            {
                return this.UpgradeVersionField;
            }
            set
            {
                this.UpgradeVersionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Uuid
        {
            get
            {
                return this.UuidField;
            }
            set
            {
                this.UuidField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MachineUpgradeObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class MachineUpgradeObject : object
    {
        
        private int DurationInHoursField;
        
        private System.DateTime LastStateChangeInUtcField;
        
        private string MachineNameField;
        
        private System.Guid MachineUUIDField;
        
        /// <summary>
        /// Carries both an int MachineUid and a Guid MachineUUID. Like the catalog identifiers,
        /// they are independent fields that nothing here keeps consistent.
        /// </summary>
        private int MachineUidField;
        
        private System.DateTime ScheduledTimeInUtcField;
        
        /// <summary>
        /// Uses MachineScheduleState, the same enum as MachineStatus.State.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.MachineScheduleState StateField;
        
        private string UpgradeVersionField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInHours
        {
            get
            {
                return this.DurationInHoursField;
            }
            set
            {
                this.DurationInHoursField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastStateChangeInUtc
        {
            get
            {
                return this.LastStateChangeInUtcField;
            }
            set
            {
                this.LastStateChangeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineName
        {
            get
            {
                return this.MachineNameField;
            }
            set
            {
                this.MachineNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid MachineUUID
        {
            get
            {
                return this.MachineUUIDField;
            }
            set
            {
                this.MachineUUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MachineUid
        {
            get
            {
                return this.MachineUidField;
            }
            set
            {
                this.MachineUidField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledTimeInUtc
        {
            get
            {
                return this.ScheduledTimeInUtcField;
            }
            set
            {
                this.ScheduledTimeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.MachineScheduleState State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UpgradeVersion
        {
            get
            {
                return this.UpgradeVersionField;
            }
            set
            {
                this.UpgradeVersionField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MachineScheduleObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class MachineScheduleObject : object
    {
        
        /// <summary>
        /// Has no state member, unlike MachineUpgradeObject. It holds the timing, version and
        /// package locations for one machine.
        /// </summary>
        private int DurationInHoursField;
        
        private string MachineNameField;
        
        private System.Guid MachineUUIDField;
        
        private int MachineUidField;
        
        private System.DateTime ScheduledTimeInUtcField;
        
        private string UpgradeVersionField;
        
        /// <summary>
        /// Package locations per machine are strings, as in Schedule and CatalogUpgrade, and are
        /// stored without parsing.
        /// </summary>
        private string VdaServerPackageUriField;
        
        private string VdaWorkstationPackageUriField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInHours
        {
            get
            {
                return this.DurationInHoursField;
            }
            set
            {
                this.DurationInHoursField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineName
        {
            get
            {
                return this.MachineNameField;
            }
            set
            {
                this.MachineNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid MachineUUID
        {
            get
            {
                return this.MachineUUIDField;
            }
            set
            {
                this.MachineUUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MachineUid
        {
            get
            {
                return this.MachineUidField;
            }
            set
            {
                this.MachineUidField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ScheduledTimeInUtc
        {
            get
            {
                return this.ScheduledTimeInUtcField;
            }
            set
            {
                this.ScheduledTimeInUtcField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UpgradeVersion
        {
            get
            {
                return this.UpgradeVersionField;
            }
            set
            {
                this.UpgradeVersionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VdaServerPackageUri
        {
            get
            {
                return this.VdaServerPackageUriField;
            }
            set
            {
                this.VdaServerPackageUriField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VdaWorkstationPackageUri
        {
            get
            {
                return this.VdaWorkstationPackageUriField;
            }
            set
            {
                this.VdaWorkstationPackageUriField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CatalogComponent", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class CatalogComponent : object
    {
        
        /// <summary>
        /// The array properties return and store the array instance itself, with no copy. Changing
        /// an element through the getter changes this object's contents, and a null array is
        /// written as a nil element, which keeps null apart from an empty array on the wire.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.ComponentInfo[] AvailableComponentsField;
        
        private Obrotro.VdaUpdateService.Sdk.FeatureInfo[] AvailableFeaturesField;
        
        private string CatalogNameField;
        
        private System.Guid CatalogUUIDField;
        
        private int CatalogUidField;
        
        /// <summary>
        /// InstalledComponents and AvailableComponents share the ComponentInfo element type but are
        /// separate arrays. Nothing in this class compares them or removes overlaps.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.ComponentInfo[] InstalledComponentsField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.ComponentInfo[] AvailableComponents
        {
            get
            {
                return this.AvailableComponentsField;
            }
            set
            {
                this.AvailableComponentsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.FeatureInfo[] AvailableFeatures
        {
            get
            {
                return this.AvailableFeaturesField;
            }
            set
            {
                this.AvailableFeaturesField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CatalogName
        {
            get
            {
                return this.CatalogNameField;
            }
            set
            {
                this.CatalogNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CatalogUUID
        {
            get
            {
                return this.CatalogUUIDField;
            }
            set
            {
                this.CatalogUUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CatalogUid
        {
            get
            {
                return this.CatalogUidField;
            }
            set
            {
                this.CatalogUidField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.ComponentInfo[] InstalledComponents
        {
            get
            {
                return this.InstalledComponentsField;
            }
            set
            {
                this.InstalledComponentsField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ComponentInfo", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class ComponentInfo : object
    {
        
        /// <summary>
        /// Each component carries a Guid id, a name, a description and an optional parameter array.
        /// None of these is validated on set.
        /// </summary>
        private string ComponentDescriptionField;
        
        private System.Guid ComponentIdField;
        
        private string ComponentNameField;

        /// <summary>
        /// Exposed directly like the arrays in CatalogComponent. The getter hands back the stored
        /// array, and a null ParamList is serialized as nil.
        /// </summary>
        private Obrotro.VdaUpdateService.Sdk.ParamInfo[] ParamListField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComponentDescription
        {
            get
            {
                return this.ComponentDescriptionField;
            }
            set
            {
                this.ComponentDescriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ComponentId
        {
            get
            {
                return this.ComponentIdField;
            }
            set
            {
                this.ComponentIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComponentName
        {
            get
            {
                return this.ComponentNameField;
            }
            set
            {
                this.ComponentNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.VdaUpdateService.Sdk.ParamInfo[] ParamList
        {
            get
            {
                return this.ParamListField;
            }
            set
            {
                this.ParamListField = value;
            }
        }
    }

    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FeatureInfo", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public partial class FeatureInfo : object
    {
        
        /// <summary>
        /// Unlike ComponentInfo, features carry no parameter list, only a Guid id, a name and a
        /// description.
        /// </summary>
        private string FeatureDescriptionField;
        
        /// <summary>
        /// Written even when it holds the Guid default, because this class uses DataMember()
        /// without EmitDefaultValue=false.
        /// </summary>
        private System.Guid FeatureIdField;
        
        private string FeatureNameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FeatureDescription
        {
            get
            {
                return this.FeatureDescriptionField;
            }
            set
            {
                this.FeatureDescriptionField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FeatureId
        {
            get
            {
                return this.FeatureIdField;
            }
            set
            {
                this.FeatureIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FeatureName
        {
            get
            {
                return this.FeatureNameField;
            }
            set
            {
                this.FeatureNameField = value;
            }
        }
    }
}
