/*
 * Builds a serializable error record for an operation, either from explicit details or from an
 * exception. The exception path unwraps one workflow-termination wrapper, joins the messages from
 * the whole inner-exception chain, and turns each public property of the exception into a string
 * entry in ErrorData. The Enum overload only forwards to the string overload, and ToString returns
 * just the message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.Dal;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
    /// <summary>
    /// Data model representing terminating error condition.
    /// This data model can be populated from explicit error details or from a task fault.
    /// </summary>
    [Serializable]
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class TaskTerminatingError
    {
        [DataMember]
	    public String ErrorId
	    {
	        get;
            set;
	    }

        [DataMember]
        public string ErrorMessage
        {
            get;
            set;
        }

        [DataMember]
        public Dictionary<String, String> ErrorData
        {
            get;
            set;
        }

        [DataMember]
        public String Operation
        {
            get;
            set;
        }

        /// <summary>
        /// ErrorId is the enum member name; for example, TaskStatus.Canceled gives "Canceled". A
        /// null taskState throws here.
        /// </summary>
        public static TaskTerminatingError CreateTerminatingError(string operation, Enum taskState, string message, Dictionary<string, string> errorData)
        {
            return CreateTerminatingError(operation, taskState.ToString(), message, errorData);
        }

        /// <summary>
        /// The arguments are stored as given; errorData keeps the caller's dictionary reference and
        /// may be null.
        /// </summary>
        public static TaskTerminatingError CreateTerminatingError(string operation, string stateOrExceptionTypeName, string message, Dictionary<string, string> errorData)
        {
            return new TaskTerminatingError
            {
                Operation = operation,
                ErrorId = stateOrExceptionTypeName,
                ErrorMessage = message,
                ErrorData = errorData
            };
        }

        public static TaskTerminatingError CreateTerminatingError(String operation,  System.Exception fault)
        {
            // The exception is replaced by its inner exception only on an exact ordinal match of
            // the full type name and only when an inner exception exists. ErrorId and ErrorData
            // then describe that inner exception.
            if (fault.GetType().FullName.Equals("System.Activities.Statements.WorkflowTerminatedException", StringComparison.Ordinal) && fault.InnerException != null)
            {
                fault = fault.InnerException;
            }
            List<string> messages = new List<string>();
            // Walks down the InnerException chain. For example, outer "A" wrapping "B" wrapping
            // "A" yields A, B, A, and Distinct below reduces that to A, B.
            for(Exception e = fault; e != null; e = e.InnerException)
            {
                messages.Add(e.Message);
            }
            // ErrorId is the short type name without its namespace, and the distinct messages are
            // separated by a NUL character.
            TaskTerminatingError error = new TaskTerminatingError
            {
                Operation = operation,
                ErrorId = fault.GetType().Name,
                ErrorMessage = String.Join("\0", messages.Distinct().ToArray()),
                ErrorData = new Dictionary<string, string>()
            };

            // Reads each public instance property through reflection, including Message,
            // StackTrace and Data, so ErrorData repeats details already present in ErrorMessage. A
            // getter that throws makes this whole method throw.
            Array.ForEach<PropertyInfo>(
                fault.GetType().GetProperties(),info =>
                {
                    object value = info.GetValue(fault, null);
                    if (value != null)
                    {
                        IEnumerable<String> propertyDescription = null;
                        // Dictionaries such as Exception.Data become "key = value" items; for
                        // example, an entry Code→42 gives "Code = 42".
                        if (value is IDictionary)
                        {
                            IDictionary dictionaryValue = (IDictionary)value;
                            propertyDescription = dictionaryValue.Keys
                                .Cast<object>()
                                .Select(k => k.ToString() + " = " + Convert.ToString(dictionaryValue[k]));
                        }
                        else if (value is IEnumerable && !(value is String)) 
                        {
                            // Other sequences become their items' ToString values. Strings are
                            // excluded above so they stay whole instead of being split into
                            // characters.
                            propertyDescription = ((IEnumerable)value)
                                .Cast<object>()
                                .Select(x => x.ToString());
                        }

                        // An empty collection joins to an empty string, which the check below
                        // drops.
                        String description = propertyDescription == null
                            ? value.ToString()
                            : String.Join("; ", propertyDescription.ToArray());

                        // Whitespace-only descriptions are skipped. The indexer overwrites an
                        // existing entry instead of throwing on a repeated name.
                        if (!String.IsNullOrEmpty(description.Trim()))
                        {
                            error.ErrorData[info.Name] = description;
                        }
                    }
                });
            return error;
        }

        /// <summary>
        /// Returns only ErrorMessage, which can be null when the error was built from explicit
        /// details.
        /// </summary>
        public override string ToString()
        {
            return ErrorMessage;
        }
    }

}
