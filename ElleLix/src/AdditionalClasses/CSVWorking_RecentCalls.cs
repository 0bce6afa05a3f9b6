/*
 * Converts a recent-calls DataTable loaded from CSV into the column set a grid shows, in either
 * the current layout or the legacy one. Both public converters copy the input and rename columns
 * on the copy through UpdateDatatable_ColumnName. The current-layout path also adds missing
 * columns through UpdateDatatable_AddColumn. Each converter then projects the copy onto a fixed,
 * ordered list of names. The helpers change and return the same table instance, so their calls are
 * chained by reassignment. Any exception is caught and logged, and a converter then returns an
 * empty table with no columns.
 */
namespace ElleLix.AdditionalClasses
{
    using System;
    using System.Data;
    using System.Linq;
    using LogApp;

    public class CSVWorking_RecentCalls
    {
        /// <summary>
        /// Header names of the legacy CSV layout; the two converters map these to and from the
        /// current-layout names declared below.
        /// </summary>
        private const string DTColumnName_Time = "Time";
        private const string DTColumnName_Ext = "Ext";
        private const string DTColumnName_From = "From";
        private const string DTColumnName_To = "To";
        private const string DTColumnName_Length = "Length";
        private const string DTColumnName_Column1 = "Column1";

        public const string DTColumnName_CallID = "Call ID";
        public const string DTColumnName_StartTime = "Start Time";
        private const string DTColumnName_Extension = "Extension";
        public const string DTColumnName_Caller = "Caller";
        public const string DTColumnName_Called = "Called";
        public const string DTColumnName_Duration = "Duration";
        public const string DTColumnName_Result = "Result";
        public const string DTColumnName_Recording = "Recording";
        private const string DTColumnName_Domain = "Domain";
        public const string DTColumnName_CallerName = "Caller Name";
        public const string DTColumnName_CalledName = "Called Name";
        public const string DTColumnName_Destination = "Destination";
        public const string DTColumnName_DestinationName = "Destination Name";
        private const string DTColumnName_Account = "Account";
        private const string DTColumnName_Direction = "Direction";
        private const string DTColumnName_Billable = "Billable";
        private const string DTColumnName_Band = "Band";
        private const string DTColumnName_Cost = "Cost";

        /// <summary>
        /// Builds the current-layout grid table. A table with exactly eight columns is treated as
        /// legacy and upgraded first; any other table must already carry current names. The result
        /// has the ten columns in arr, in that order.
        /// </summary>
        public static DataTable SetDatatableFor_RC_dgview_data_V3(DataTable dataTable)
        {
            DataTable dataTable_WRT_GUI = new DataTable();

            try
            {
                // The using block disposes the caller's table when it ends, so the caller gives up
                // that instance. All later work reads from the copy made next.
                using (DataTable dataTable_WRT_CSV = dataTable)
                {
                    DataTable dataTable_WRT_CSV_Temp = dataTable_WRT_CSV.Copy();

                    //Restructuring Old CSV for Compatibility
                    if (dataTable_WRT_CSV.Columns.Count == 8)
                    {
                        // Only the column count selects this branch. Five legacy names are
                        // renamed: Time to Start Time, From to Caller, To to Called, Length to
                        // Duration and Column1 to Recording. Ext has no mapping and is dropped by
                        // the projection.
                        Log4Net.WriteLog("Restructuring old RecentCalls CSV WRT New CSV Data Format.", LogApp.LogType.ErrorLevel.WARN);
                        dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                                 (dataTable_WRT_CSV_Temp, DTColumnName_Time, DTColumnName_StartTime);

                        dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                                (dataTable_WRT_CSV_Temp, DTColumnName_From, DTColumnName_Caller);

                        dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                                (dataTable_WRT_CSV_Temp, DTColumnName_To, DTColumnName_Called);

                        dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                                (dataTable_WRT_CSV_Temp, DTColumnName_Length, DTColumnName_Duration);

                        dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                                (dataTable_WRT_CSV_Temp, DTColumnName_Column1, DTColumnName_Recording);

                        // These four columns are added only if absent, so the projection finds
                        // every name it asks for; their cells are DBNull in existing rows.
                        dataTable_WRT_CSV_Temp = UpdateDatatable_AddColumn
                                                (dataTable_WRT_CSV_Temp, DTColumnName_Destination);
                        dataTable_WRT_CSV_Temp = UpdateDatatable_AddColumn
                                                (dataTable_WRT_CSV_Temp, DTColumnName_CallerName);
                        dataTable_WRT_CSV_Temp = UpdateDatatable_AddColumn
                                                (dataTable_WRT_CSV_Temp, DTColumnName_CalledName);
                        dataTable_WRT_CSV_Temp = UpdateDatatable_AddColumn
                                                (dataTable_WRT_CSV_Temp, DTColumnName_Account);
                    }

                    //Arrange Data Columns
                    DataTable dataTable_WRT_GUI_Temp = new DataTable();

                    // This order becomes the column order of the result. Result is never added, so
                    // a legacy table must already contain it. Any listed name missing from the
                    // copy makes ToTable throw, and the method then returns an empty table.
                    string[] arr = {     DTColumnName_StartTime,      //Start Time
                                         DTColumnName_Caller,         //Caller
                                         DTColumnName_CallerName,     //Caller Name
                                         DTColumnName_Called,         //Called
                                         DTColumnName_CalledName,     //Called Name
                                         DTColumnName_Destination,    //Destination
                                         DTColumnName_Result,         //Result
                                         DTColumnName_Duration,       //Duration
                                         DTColumnName_Account,        //Account

                                         DTColumnName_Recording       //Recording
                                    };

                    // ToTable(false, arr) keeps every row, duplicates included, and only the
                    // listed columns in the listed order.
                    DataTable dataTable_To_ReadFrom = dataTable_WRT_CSV_Temp.DefaultView.ToTable(false, arr).Copy();
                    dataTable_WRT_GUI_Temp = dataTable_To_ReadFrom;

                    dataTable_WRT_GUI = dataTable_WRT_GUI_Temp;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ErrorLevel.ERROR);
            }

            return dataTable_WRT_GUI;
        }

        /// <summary>
        /// Builds the legacy-layout grid table with the eight columns in arr. The renames run
        /// unconditionally because UpdateDatatable_ColumnName skips absent names. A legacy table
        /// passes through unchanged, and a current-layout table is mapped back.
        /// </summary>
        public static DataTable SetDatatableFor_RC_dgview_data(DataTable dataTable)
        {
            DataTable dataTable_WRT_GUI = new DataTable();

            try
            {
                using (DataTable dataTable_WRT_CSV = dataTable)
                {
                    DataTable dataTable_WRT_CSV_Temp = dataTable_WRT_CSV.Copy();

                    //Restructuring Old CSV for Compatibility
                    dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                             (dataTable_WRT_CSV_Temp, DTColumnName_StartTime, DTColumnName_Time);

                    // Ext is not in the projection list, so this column is dropped either way.
                    dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                            (dataTable_WRT_CSV_Temp, DTColumnName_Extension, DTColumnName_Ext);

                    dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                            (dataTable_WRT_CSV_Temp, DTColumnName_Caller, DTColumnName_From);

                    dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                            (dataTable_WRT_CSV_Temp, DTColumnName_Called, DTColumnName_To);

                    dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                            (dataTable_WRT_CSV_Temp, DTColumnName_Duration, DTColumnName_Length);

                    dataTable_WRT_CSV_Temp = UpdateDatatable_ColumnName
                                            (dataTable_WRT_CSV_Temp, DTColumnName_Recording, DTColumnName_Column1);

                    //Arrange Data Columns
                    DataTable dataTable_WRT_GUI_Temp = new DataTable();

                    // Caller Name, Called Name and Result have no legacy mapping, so the source
                    // must already hold them under these names; otherwise ToTable throws and an
                    // empty table is returned.
                    string[] arr = {DTColumnName_Time,           //Time
                                     DTColumnName_From,          //From
                                     DTColumnName_CallerName,    //Caller Name
                                     DTColumnName_To,            //To
                                     DTColumnName_CalledName,    //Called Name
                                     DTColumnName_Result,        //Result
                                     DTColumnName_Length,        //Length

                                     DTColumnName_Column1        //Column1
                                };

                    DataTable dataTable_To_ReadFrom = dataTable_WRT_CSV_Temp.DefaultView.ToTable(false, arr).Copy();
                    dataTable_WRT_GUI_Temp = dataTable_To_ReadFrom;

                    dataTable_WRT_GUI = dataTable_WRT_GUI_Temp;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ErrorLevel.ERROR);
            }

            return dataTable_WRT_GUI;
        }

        /// <summary>
        /// Renames in place and returns the same instance. An absent CurrentName does nothing. If
        /// NewName already names another column, the setter throws; the exception is logged and the
        /// table comes back unchanged.
        /// </summary>
        public static DataTable UpdateDatatable_ColumnName(DataTable dataTable, string CurrentName, string NewName)
        {
            try
            {
                if (dataTable.Columns.Contains(CurrentName))
                {
                    dataTable.Columns[CurrentName].ColumnName = NewName;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ErrorLevel.ERROR);
            }
            return dataTable;
        }

        /// <summary>
        /// Adds a column in place only when that name is absent, so repeated calls are harmless.
        /// Columns.Add with only a name creates a string-typed column.
        /// </summary>
        public static DataTable UpdateDatatable_AddColumn(DataTable dataTable, string NewName)
        {
            try
            {
                if (!dataTable.Columns.Contains(NewName))
                {
                    dataTable.Columns.Add(NewName);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ErrorLevel.ERROR);
            }
            return dataTable;
        }
    }
}
