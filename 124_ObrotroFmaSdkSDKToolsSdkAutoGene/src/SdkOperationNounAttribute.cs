/*
 * Method attribute, allowed once per method and inherited. It takes a cmdlet noun through its
 * constructor and adds optional flags and a log operation type.
 */
using System;

namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class SdkOperationNounAttribute : Attribute
    {
        /// <summary>
        /// Readonly and assigned only in the constructor, so the noun cannot change after creation;
        /// a null argument is stored as given.
        /// </summary>
        private readonly string cmdletNoun;
        /// <summary>
        /// Starts true, while NoCmdletClass has no initializer and starts false.
        /// </summary>
        private bool isConfigChange = true;

        public SdkOperationNounAttribute(string cmdletNoun)
        {
            this.cmdletNoun = cmdletNoun;
        }

        public string CmdletNoun
        {
            get
            {
                return this.cmdletNoun;
            }
        }

        public bool NoCmdletClass { get; set; }

        public bool IsConfigChange
        {
            get
            {
                return this.isConfigChange;
            }
            set
            {
                this.isConfigChange = value;
            }
        }

        public
            string
            LogOperationType
        {
            get; set;
        }
    }
}
