/*
 * Flattens a tree of high-level operations into a single DataTable for CSV export. Each high-level
 * operation holds parameters and low-level operations, and each low-level operation holds
 * parameters and details. The constructor builds a fixed schema of 28 text columns, and Populate
 * then walks the tree depth first, adding one row per operation, parameter or detail. Each row
 * fills only the columns of its own group and leaves the rest empty, so which column group is set
 * shows what kind of row it is. UnderlyingTable exposes the table to the caller, and Dispose
 * releases it, after which it is null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Obrotro.ConfigurationLogging.Sdk
{
    /// <summary>
    /// Represents data that is being exported to CSV file.
    /// </summary>
    public class LoggingCsvData : IDisposable
    {
        #region Fields

        /// <summary>
        /// Column headers, grouped by the level they belong to. BuildSchema uses the same constants
        /// to create the columns and the Populate methods use them to address cells, so renaming
        /// one keeps both in step.
        /// </summary>
        private const string HighLevelOperationTextColumnName = "High Level Operation Text";
        private const string HighLevelOperationStartTimeColumnName = "High Level Operation Start Time";
        private const string HighLevelOperationEndTimeColumnName = "High Level Operation End Time";
        private const string HighLevelOperationAdminColumnName = "High Level Operation Admin";
        private const string HighLevelOperationAdminMachineColumnName = "High Level Operation Admin Machine";
        private const string HighLevelOperationSuccessColumnName = "High Level Operation Success";
        private const string HighLevelOperationParameterNameColumnName = "High Level Operation Parameter Name";
        private const string HighLevelOperationParameterValueColumnName = "High Level Operation Parameter Value";

        private const string LowLevelOperationTextColumnName = "Low Level Operation Text";
        private const string LowLevelOperationStartTimeColumnName = "Low Level Operation Start Time";
        private const string LowLevelOperationEndTimeColumnName = "Low Level Operation End Time";
        private const string LowLevelOperationAdminColumnName = "Low Level Operation Admin";
        private const string LowLevelOperationAdminMachineColumnName = "Low Level Operation Admin Machine";
        private const string LowLevelOperationSuccessColumnName = "Low Level Operation Success";
        private const string LowLevelOperationParameterNameColumnName = "Low Level Operation Parameter Name";
        private const string LowLevelOperationParameterValueColumnName = "Low Level Operation Parameter Value";

        private const string OperationDetailTextColumnName = "Operation Detail Text";
        private const string OperationDetailSuccessColumnName = "Operation Detail Success";
        private const string OperationDetailStartTimeColumnName = "Operation Detail Start Time";
        private const string OperationDetailEndTimeColumnName = "Operation Detail End Time";
        private const string OperationDetailAddValueColumnName = "Operation Detail Add Value";
        private const string OperationDetailRemoveValueColumnName = "Operation Detail Remove Value";
        private const string OperationDetailPreviousValueColumnName = "Operation Detail Previous Value";
        private const string OperationDetailNewValueColumnName = "Operation Detail New Value";
        private const string OperationDetailPropertyNameColumnName = "Operation Detail Property Name";
        private const string OperationDetailTargetUidColumnName = "Operation Detail Target Id";
        private const string OperationDetailTargetNameColumnName = "Operation Detail Target Name";
        private const string OperationDetailTargetTypeColumnName = "Operation Detail Target Type";

        /// <summary>
        /// Created once by BuildSchema and only replaced with null by Dispose; every Populate call
        /// appends to this same table.
        /// </summary>
        private DataTable dataTable;
        /// <summary>
        /// Set once the table has been released, so a second Dispose call does nothing.
        /// </summary>
        private bool disposed = false;
        #endregion

        /// <summary>
        /// Gets the table
        /// </summary>
        public DataTable UnderlyingTable
        {
            // Returns null after Dispose.
            get { return this.dataTable; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggingCsvData"/> class.
        /// </summary>
        public LoggingCsvData()
        {
            // The schema must exist before Populate, since every row is created from this table.
            this.BuildSchema();
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="LoggingCsvData"/> class. 
        /// </summary>
        ~LoggingCsvData()
        {
            // Passes false, so the finalizer releases nothing; the table is only disposed through
            // an explicit Dispose call.
            this.Dispose(false);
        }

        /// <summary>
        /// Appends rather than replaces, so a second call adds its rows after the first. Rows
        /// follow tree order: one high-level operation with 2 parameters and one low-level
        /// operation with 1 parameter and 3 details yields 1 + 2 + 1 + 1 + 3 = 8 rows. The sequence
        /// must not be null, and this must be called before Dispose because the table is null
        /// afterwards.
        /// </summary>
        public void Populate(IEnumerable<HighLevelOperation> highLevelOperations)
        {
            foreach (HighLevelOperation highLevelOperation in highLevelOperations)
            {
                this.PopulateHighLevelOperation(highLevelOperation);
            }
        }

        /// <summary>
        /// Releases resources associated with the instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does any work, and the disposed flag is set inside that branch,
        /// so a call with false leaves the flag unchanged.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                if (this.dataTable != null)
                {
                    this.dataTable.Dispose();
                    this.dataTable = null;
                }
                this.disposed = true;
            }
        }

        private void PopulateHighLevelOperation(HighLevelOperation highLevelOperation)
        {
            // NewRow gives a row with the full schema and every cell empty; only the high-level
            // columns are set below.
            DataRow row = this.dataTable.NewRow();

            row[HighLevelOperationTextColumnName] = highLevelOperation.Text;
            row[HighLevelOperationSuccessColumnName] = highLevelOperation.IsSuccessful;
            row[HighLevelOperationStartTimeColumnName] = highLevelOperation.StartTime;
            row[HighLevelOperationEndTimeColumnName] = highLevelOperation.EndTime;
            row[HighLevelOperationAdminColumnName] = highLevelOperation.User;
            row[HighLevelOperationAdminMachineColumnName] = highLevelOperation.AdminMachineIP;

            // The operation row is added before its parameters and children so each parent sits
            // directly above the rows that belong to it. That position is the only link between
            // them in the flat table.
            this.dataTable.Rows.Add(row);

            // Parameters is enumerated directly, so it must not be null; an empty dictionary adds
            // no rows.
            this.PopulateHighLevelOperationParameters(highLevelOperation.Parameters);

            // LowLevelOperations is also enumerated directly and must not be null.
            this.PopulateLowLevelOperations(highLevelOperation.LowLevelOperations);
        }

        private void PopulateLowLevelOperations(IEnumerable<LowLevelOperation> lowLevelOperations)
        {
            foreach (LowLevelOperation lowLevelOperation in lowLevelOperations)
            {
                this.PopulateLowLevelOperation(lowLevelOperation);
            }
        }

        /// <summary>
        /// Mirrors PopulateHighLevelOperation one level down: first the operation row, then its
        /// parameter rows, then its detail rows.
        /// </summary>
        private void PopulateLowLevelOperation(LowLevelOperation lowLevelOperation)
        {
            DataRow row = this.dataTable.NewRow();

            row[LowLevelOperationTextColumnName] = lowLevelOperation.Text;
            row[LowLevelOperationSuccessColumnName] = lowLevelOperation.IsSuccessful;
            row[LowLevelOperationStartTimeColumnName] = lowLevelOperation.StartTime;
            row[LowLevelOperationEndTimeColumnName] = lowLevelOperation.EndTime;
            row[LowLevelOperationAdminColumnName] = lowLevelOperation.User;
            row[LowLevelOperationAdminMachineColumnName] = lowLevelOperation.AdminMachineIP;

            this.dataTable.Rows.Add(row);

            this.PopulateLowLevelOperationParameters(lowLevelOperation.Parameters);

            // Details is the one child collection that may be null; the callee then adds no rows.
            this.PopulateOperationDetails(lowLevelOperation.Details);
        }

        private void PopulateOperationDetails(IEnumerable<OperationDetail> operationDetails)
        {
            if (operationDetails != null)
            {
                foreach (OperationDetail operationDetail in operationDetails)
                {
                    this.PopulateOperationDetail(operationDetail);
                }
            }
        }

        /// <summary>
        /// Adds one row per detail, holding the target's id, name and type, the property touched
        /// and its value changes. Details have no children, so no further rows follow from here.
        /// </summary>
        private void PopulateOperationDetail(OperationDetail operationDetail)
        {
            DataRow row = this.dataTable.NewRow();

            row[OperationDetailTextColumnName] = operationDetail.Text;
            row[OperationDetailAddValueColumnName] = operationDetail.AddValue;
            row[OperationDetailRemoveValueColumnName] = operationDetail.RemoveValue;
            row[OperationDetailStartTimeColumnName] = operationDetail.StartTime;
            row[OperationDetailEndTimeColumnName] = operationDetail.EndTime;
            row[OperationDetailTargetUidColumnName] = operationDetail.TargetObjectUid;
            row[OperationDetailTargetNameColumnName] = operationDetail.TargetObjectName;
            row[OperationDetailTargetTypeColumnName] = operationDetail.TargetObjectType;
            row[OperationDetailPreviousValueColumnName] = operationDetail.PreviousValue;
            row[OperationDetailNewValueColumnName] = operationDetail.NewValue;
            row[OperationDetailPropertyNameColumnName] = operationDetail.PropertyName;

            this.dataTable.Rows.Add(row);
        }

        /// <summary>
        /// Adds one row per key/value pair with only the name and value columns set. The rows
        /// follow the dictionary's enumeration order.
        /// </summary>
        private void PopulateLowLevelOperationParameters(IDictionary<string, string> parameters)
        {
            foreach (KeyValuePair<string, string> kvp in parameters)
            {
                DataRow row = this.dataTable.NewRow();
                row[LowLevelOperationParameterNameColumnName] = kvp.Key;
                row[LowLevelOperationParameterValueColumnName] = kvp.Value;
                this.dataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Works like the low-level version but writes the high-level parameter columns, which
        /// keeps the two kinds of parameter row distinguishable.
        /// </summary>
        private void PopulateHighLevelOperationParameters(IDictionary<string, string> parameters)
        {
            foreach (KeyValuePair<string, string> kvp in parameters)
            {
                DataRow row = this.dataTable.NewRow();
                row[HighLevelOperationParameterNameColumnName] = kvp.Key;
                row[HighLevelOperationParameterValueColumnName] = kvp.Value;
                this.dataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// The order here is the column order of the table, and so of any export that walks
        /// Columns. It need not match the order in which the Populate methods assign cells.
        /// </summary>
        private void BuildSchema()
        {
            // Columns.Add(name) creates string columns, so booleans and times are converted to
            // text as they are assigned. The invariant Locale keeps that conversion independent of
            // the machine's culture.
            this.dataTable = new DataTable { Locale = CultureInfo.InvariantCulture };

            this.dataTable.Columns.Add(HighLevelOperationTextColumnName);
            this.dataTable.Columns.Add(HighLevelOperationStartTimeColumnName);
            this.dataTable.Columns.Add(HighLevelOperationEndTimeColumnName);
            this.dataTable.Columns.Add(HighLevelOperationAdminColumnName);
            this.dataTable.Columns.Add(HighLevelOperationAdminMachineColumnName);
            this.dataTable.Columns.Add(HighLevelOperationSuccessColumnName);
            this.dataTable.Columns.Add(HighLevelOperationParameterNameColumnName);
            this.dataTable.Columns.Add(HighLevelOperationParameterValueColumnName);

            this.dataTable.Columns.Add(LowLevelOperationTextColumnName);
            this.dataTable.Columns.Add(LowLevelOperationStartTimeColumnName);
            this.dataTable.Columns.Add(LowLevelOperationEndTimeColumnName);
            this.dataTable.Columns.Add(LowLevelOperationAdminColumnName);
            this.dataTable.Columns.Add(LowLevelOperationAdminMachineColumnName);
            this.dataTable.Columns.Add(LowLevelOperationSuccessColumnName);
            this.dataTable.Columns.Add(LowLevelOperationParameterNameColumnName);
            this.dataTable.Columns.Add(LowLevelOperationParameterValueColumnName);

            this.dataTable.Columns.Add(OperationDetailTextColumnName);
            this.dataTable.Columns.Add(OperationDetailSuccessColumnName);
            this.dataTable.Columns.Add(OperationDetailStartTimeColumnName);
            this.dataTable.Columns.Add(OperationDetailEndTimeColumnName);
            this.dataTable.Columns.Add(OperationDetailAddValueColumnName);
            this.dataTable.Columns.Add(OperationDetailRemoveValueColumnName);
            this.dataTable.Columns.Add(OperationDetailPreviousValueColumnName);
            this.dataTable.Columns.Add(OperationDetailNewValueColumnName);
            this.dataTable.Columns.Add(OperationDetailPropertyNameColumnName);
            this.dataTable.Columns.Add(OperationDetailTargetUidColumnName);
            this.dataTable.Columns.Add(OperationDetailTargetNameColumnName);
            this.dataTable.Columns.Add(OperationDetailTargetTypeColumnName);
        }
    }
}
