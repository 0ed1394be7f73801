/*
 * Per-class settings record, applied at most once per class, that turns the standard operations on
 * or off and tunes them. Every member is a plain property with no validation, so the class's
 * behaviour lies only in its defaults. Get, Set, New, Rename, Remove and advanced filtering start
 * enabled. Grouping, singleton, post-processing, metadata and the custom-backend, post-call and
 * suppressed variants start disabled. WideFormat implements IPowerShellDisplayable in the same way
 * as CustomObjectAttribute.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SdkObjectAttribute : Attribute, IPowerShellDisplayable
    {
        /// <summary>
        /// Initialized to true; fields in this block without an initializer start false.
        /// </summary>
        private bool getOperationWanted = true;
        private bool isSingleton;
        private bool postProcess;
        private bool getOperationHasCustomBackend;
        /// <summary>
        /// Default cap of 250, returned by DefaultMaxRecordCount until it is overridden. The
        /// property passes values through unchanged, so zero or negative values are stored as
        /// given.
        /// </summary>
        private int defaultMaxRecordCount = 250;
        private bool advancedFilteringWanted = true;
        private bool groupOperationWanted;
        private bool setOperationWanted = true;
        private bool setOperationMakePostDACustomCall;
        private bool newOperationWanted = true;
        private bool newOperationMakePostDACustomCall;
        private bool newOperationAdminServiceSuppressed;
        private bool renameOperationWanted = true;
        private bool removeOperationWanted = true;
        /// <summary>
        /// Both metadata flags start false and are independent; setting one does not change the
        /// other.
        /// </summary>
        private bool metadataOperationsWanted;
        private bool metadataMethodsInInternalDalWanted;
        /// <summary>
        /// Empty string rather than null, so WideFormat returns a string when it is unset.
        /// </summary>
        private string wideFormat = string.Empty;

        /// <summary>
        /// Auto-property with no initializer; it reads null unless set.
        /// </summary>
        public string Name { get; set; }

        public bool IsSingleton
        {
            get
            {
                return this.isSingleton;
            }
            set
            {
                this.isSingleton = value;
            }
        }

        public bool PostProcess
        {
            get
            {
                return this.postProcess;
            }
            set
            {
                this.postProcess = value;
            }
        }

        public bool GetOperationWanted
        {
            get
            {
                return this.getOperationWanted;
            }
            set
            {
                this.getOperationWanted = value;
            }
        }

        /// <summary>
        /// This and the other *IsObsolete properties are strings, not bools. Each reads null until
        /// set, so any assigned value, even an empty string, can be told apart from unset.
        /// </summary>
        public string GetOperationIsObsolete { get; set; }

        public bool GetOperationHasCustomBackend
        {
            get
            {
                return this.getOperationHasCustomBackend;
            }
            set
            {
                this.getOperationHasCustomBackend = value;
            }
        }

        public int DefaultMaxRecordCount
        {
            get
            {
                return this.defaultMaxRecordCount;
            }
            set
            {
                this.defaultMaxRecordCount = value;
            }
        }

        public bool AdvancedFilteringWanted
        {
            get
            {
                return this.advancedFilteringWanted;
            }
            set
            {
                this.advancedFilteringWanted = value;
            }
        }

        public bool GroupOperationWanted
        {
            get
            {
                return this.groupOperationWanted;
            }
            set
            {
                this.groupOperationWanted = value;
            }
        }

        public bool SetOperationWanted
        {
            get
            {
                return this.setOperationWanted;
            }
            set
            {
                this.setOperationWanted = value;
            }
        }

        public string SetOperationIsObsolete { get; set; }

        public bool SetOperationMakePostDACustomCall
        {
            get
            {
                return this.setOperationMakePostDACustomCall;
            }
            set
            {
                this.setOperationMakePostDACustomCall = value;
            }
        }

        public bool NewOperationWanted
        {
            get
            {
                return this.newOperationWanted;
            }
            set
            {
                this.newOperationWanted = value;
            }
        }

        public string NewOperationIsObsolete { get; set; }

        public bool NewOperationMakePostDACustomCall
        {
            get
            {
                return this.newOperationMakePostDACustomCall;
            }
            set
            {
                this.newOperationMakePostDACustomCall = value;
            }
        }

        public bool NewOperationAdminServiceSuppressed
        {
            get
            {
                return this.newOperationAdminServiceSuppressed;
            }
            set
            {
                this.newOperationAdminServiceSuppressed = value;
            }
        }

        public bool RenameOperationWanted
        {
            get
            {
                return this.renameOperationWanted;
            }
            set
            {
                this.renameOperationWanted = value;
            }
        }

        public string RenameOperationIsObsolete { get; set; }

        public bool RemoveOperationWanted
        {
            get
            {
                return this.removeOperationWanted;
            }
            set
            {
                this.removeOperationWanted = value;
            }
        }

        public string RemoveOperationIsObsolete { get; set; }

        public bool MetadataOperationsWanted
        {
            get
            {
                return this.metadataOperationsWanted;
            }
            set
            {
                this.metadataOperationsWanted = value;
            }
        }

        public bool MetadataMethodsInInternalDalWanted
        {
            get
            {
                return this.metadataMethodsInInternalDalWanted;
            }
            set
            {
                this.metadataMethodsInInternalDalWanted = value;
            }
        }

        public
            string MetadataPostprocessMethod
        {
            get; set;
        }
        /// <summary>
        /// These two defaults, 100 and true, come from auto-property initializers rather than
        /// backing fields, with the same effect.
        /// </summary>
        public int PipelinedOperationBatchSize { get; set; } = 100;
        public bool PipelinedOperationIndividualDACheck { get; set; } = true;

        /// <summary>
        /// Holds SdkGenerates flags, not a bool. With no initializer it starts at None (0), and
        /// values can be combined, for example Cmdlet | CmdletHelp = 1 + 2 = 3.
        /// </summary>
        public
            SdkGenerates
            TestNameAvailableWanted { get; set; }

        public string WideFormat
        {
            get
            {
                return this.wideFormat;
            }
            set
            {
                this.wideFormat = value;
            }
        }
        /// <summary>
        /// Null by default rather than an empty array, so code reading it must allow for null when
        /// it is unset.
        /// </summary>
        public
            string[]
            ForceSwitchForVerbs
        {
            get; set;
        }
        /// <summary>
        /// These three bools start false. This class does not link them to
        /// PipelinedOperationBatchSize or PipelinedOperationIndividualDACheck, which keep their own
        /// defaults either way.
        /// </summary>
        public bool CustomSdkObjectReferenceMethod { get; set; }
        public bool PipelinedLegacyHostingPowerAction { get; set; }
        public bool PipelinedOperation { get; set; }
    }
}
