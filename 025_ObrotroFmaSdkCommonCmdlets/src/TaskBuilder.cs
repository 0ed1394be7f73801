namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Utility class to convert hashtable key pairs into PSObject properties
    /// </summary>
    public static class TaskBuilder
    {
        /// <summary>
        /// Converts the tasks into PSObjects
        /// </summary>
        /// <param name="tasks">List of tasks collected from the DDC cmdlets</param>
        /// <param name="additionalPostProcessing">Processing outwith the standard set of post
        /// processing</param>
        /// <returns>PSObject array</returns>
        public static PSObject[] PrepareTasksForOutput(IEnumerable<Task> tasks, Action<Task> additionalPostProcessing)
        {
            // One PSObject is produced per task, in input order.
            var taskOutput = new List<PSObject>();

            foreach (var task in tasks)
            {
                // The hook runs before the properties are read, so changes it makes to the task
                // show up in the output.
                additionalPostProcessing(task);

                var psNoteProps = new Dictionary<string, PSNoteProperty>()
                {
                    { "TaskId", new PSNoteProperty("TaskId", task.TaskId) },
                    { "Active", new PSNoteProperty("Active", task.Active) },
                    { "Host", new PSNoteProperty("Host", task.Host) },
                    { "DateStarted", new PSNoteProperty("DateStarted", task.DateStarted) },
                    { "Metadata", new PSNoteProperty("Metadata", task.Metadata) },
                };

                // Tasks without extended properties output only the five standard properties.
                if (task.ExtendedProperties != null)
                {
                    task.ExtendedProperties.ToList().ForEach(keypair =>
                    {
                        var keyProperty = keypair.Key;

                        // Standard properties are not overwritten by extended ones.
                        if (!psNoteProps.ContainsKey(keyProperty))
                        {
                            // An extended key that matches a standard name, such as "Host", is
                            // skipped so the standard value stays.
                            psNoteProps.Add(keyProperty, new PSNoteProperty(keyProperty, keypair.Value));
                        }
                    });
                }

                // Create a PSObject to return as a 'task'.
                var psToAdd = new PSObject();
                foreach (var prop in psNoteProps.Values)
                {
                    psToAdd.Members.Add(prop);
                }

                taskOutput.Add(psToAdd);
            }

            return taskOutput.ToArray();
        }
    }
}
