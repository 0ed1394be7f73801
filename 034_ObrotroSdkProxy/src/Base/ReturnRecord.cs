/*
 * Carries an operation's outcome in serializable form: the status enum is kept as two strings, its
 * full type name and its member name, together with an optional exception and a PowerShell error
 * category. Records come from the CreateRecord overloads, and Matches later checks a record
 * against an enum value by those strings, not by number.
 */
using System;
using System.Management.Automation;
using System.Runtime.Serialization;
using Obrotro.Sdk.Proxy.Cmdlets.Base;

namespace Obrotro.Sdk.Proxy.Base
{
    [Serializable]
    public class ReturnRecord : IExtensibleDataObject
    {
        /// <summary>
        /// Excluded from formatter serialization; through ExtensionData, a data-contract serializer
        /// can keep members it does not recognise across a round trip.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject _extensionData;

        private ReturnRecord()
        {
            ReturnValue = string.Empty;
            ReturnType = AuthStatus.Success.GetType().ToString();
        }

        // Getters and setters are required for the serialization module
#pragma warning disable CA1721 // Property name is confusing given the presence of method names
        public string ReturnType { get; set; }
        public string ReturnValue { get; set; }
#pragma warning restore CA1721 // Property name is confusing given the presence of method names

        public Exception Exception { get; set; }
        public ErrorCategory ErrorCategory { get; set; }

        public ExtensionDataObject ExtensionData { get => _extensionData; set => _extensionData = value; }

        /// <summary>
        /// Leaves Exception null and ErrorCategory at its default.
        /// </summary>
        public static ReturnRecord CreateRecord(Enum code)
        {
            var record = new ReturnRecord
            {
                ReturnType = code.GetType().ToString(),
                ReturnValue = code.ToString()
            };

            return record;
        }

        public static ReturnRecord CreateRecord(Enum code, ErrorCategory errorCategory)
        {
            var record = new ReturnRecord
            {
                ReturnType = code.GetType().ToString(),
                ReturnValue = code.ToString(),
                ErrorCategory = errorCategory
            };
            return record;
        }

        public static ReturnRecord CreateRecord(Exception fail, Enum code, ErrorCategory errorCategory)
        {
            var record = CreateRecord(code);
            record.Exception = fail;
            record.ErrorCategory = errorCategory;
            return record;
        }

        /// <summary>
        /// Files any exception under AuthStatus.ExceptionThrown with
        /// ErrorCategory.InvalidOperation.
        /// </summary>
        public static ReturnRecord CreateRecord(Exception fail)
        {
            return CreateRecord(fail, AuthStatus.ExceptionThrown, ErrorCategory.InvalidOperation);
        }

        /// <summary>
        /// True when the member names agree and either the type names agree or the name is Success.
        /// So a record from AuthStatus.Success also matches another enum's Success member, even
        /// though that member's type name differs.
        /// </summary>
        public bool Matches(Enum code)
        {
            if (ReturnValue == code.ToString())
            {
                if (ReturnType == code.GetType().ToString())
                    return true;
                if (ReturnValue == AuthStatus.Success.ToString())
                    return true;
            }

            return false;
        }
    }
}
