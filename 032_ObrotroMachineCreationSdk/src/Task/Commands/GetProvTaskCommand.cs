using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Task.Commands
{
    /// <summary>
    /// Get information about tasks.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ProvTask", DefaultParameterSetName = "AllScripts")]
    [OutputType(new[] { typeof(PSObject) })]
    public class GetProvTaskCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Gets or sets the unique GUID of the target task.
        /// </summary>
        [Parameter(Position = 1)]
        [FilterParameter]
        public Guid TaskId { get; set; }

        /// <summary>
        /// Gets or sets the type of tasks to filter by.
        /// </summary>
        [Parameter]
        [FilterParameter]
        public JobType Type { get; set; }

        /// <summary>
        /// Gets or sets whether or not to filter by tasks that are active or inactive.
        /// </summary>
        [Parameter]
        [FilterParameter]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the Metadata of the target object. 
        /// Specify this parameter when attempting to filter by a given set of similar Metadata.
        /// </summary>
        [Parameter]
        [FilterParameter]
        public string Metadata { get; set; }

        // Tasks whose extended properties carry a "Type" key are converted by DiskImageRecord
        // before the shared conversion runs; objects that are not Task instances are dropped here
        // by OfType.
        protected override object[] PerformClientSideConversion(object[] values)
        {
            values = values.OfType<Obrotro.Fma.Sdk.CommonCmdlets.Task>().Select(task =>
                {
                    if (task.ExtendedProperties.ContainsKey("Type"))
                    {
                        DiskImageRecord.ConvertTask(task);
                    }

                    return task;
                }).Cast<object>().ToArray();

            // The base conversion runs on the already converted tasks, and its result is filtered
            // to Task again before PostProcessTask is applied to each one by TaskBuilder.
            return TaskBuilder.PrepareTasksForOutput(((object[])base.PerformClientSideConversion(values)).OfType<Obrotro.Fma.Sdk.CommonCmdlets.Task>(), PostProcessTask).Cast<object>().ToArray();
        }

        /// <summary>
        /// Provides an opportunity to perform additional post-processing on the 
        /// task after everything else has been done. 
        /// </summary>
        protected virtual void PostProcessTask(Obrotro.Fma.Sdk.CommonCmdlets.Task task)
        {
        }

        // JobType filter values are replaced with their integer value, so the filter compares
        // numbers rather than enum objects.
        protected override Dictionary<string, object> GetFilterVariables()
        {
            var vars = base.GetFilterVariables();
            // The keys are copied with ToList first, because assigning into the dictionary while
            // enumerating its live key collection would throw.
            foreach (
                var key in vars.Keys.Where(key => vars[key] is JobType).ToList())
            {
                vars[key] = (int)vars[key];
            }

            return vars;
        }
    }
}
