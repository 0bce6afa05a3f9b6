namespace ElleLix.AdditionalClasses
{
    using System;
    using System.Data;
    using System.Drawing;
    using LogApp;

    /// <summary>
    /// Cuts the live-calls table down to the columns of the live-calls grid and adds the action
    /// image columns and the ID column.
    /// </summary>
    public class CSVWorking_CurrentCalls
    {
        public const string DTColumnName_CallID = "Call ID";
        public const string DTColumnName_StartTime = "Start Time";
        public const string DTColumnName_Caller = "Caller";
        public const string DTColumnName_CallerName = "Caller Name";
        public const string DTColumnName_Called = "Called";
        public const string DTColumnName_CalledName = "Called Name";
        public const string DTColumnName_Destination = "Destination";
        public const string DTColumnName_DestinationName = "Destination Name";
        public const string DTColumnName_State = "State";
        public const string DTColumnName_Duration = "Duration";
        public const string DTColumnName_Hangup = "Hangup";
        public const string DTColumnName_Transfer = "Transfer";
        public const string DTColumnName_AttendedTransfer = "AttendedTransfer";
        public const string DTColumnName_ConferenceCall = "ConferenceCall";
        public const string DTColumnName_ID = "ID";

        /// <summary>
        /// Returns the grid's columns in the grid's order. A column the CSV lacks is added empty;
        /// the four action columns hold the images the grid sets per row; ID is the call id passed
        /// to hang up and transfer.
        /// </summary>
        public static DataTable GetAndSet_ListCallsDataTable(DataTable dataTable)
        {
            DataTable dataTable_WRT_GUI = new DataTable();

            try
            {
                DataTable dataTable_WRT_CSV_Temp = dataTable.Copy();

                string[] arr = {     DTColumnName_CallID,             //Call ID
                                     DTColumnName_StartTime,          //Start Time
                                     DTColumnName_Caller,             //Caller
                                     DTColumnName_CallerName,         //Caller Name
                                     DTColumnName_Called,             //Called
                                     DTColumnName_CalledName,         //Called Name
                                     DTColumnName_Destination,        //Destination
                                     DTColumnName_DestinationName,    //Destination Name
                                     DTColumnName_State,              //State
                                     DTColumnName_Duration            //Duration
                                };

                foreach (string columnName in arr)
                {
                    dataTable_WRT_CSV_Temp = CSVWorking_RecentCalls.UpdateDatatable_AddColumn(dataTable_WRT_CSV_Temp, columnName);
                }

                DataTable dataTable_WRT_GUI_Temp = dataTable_WRT_CSV_Temp.DefaultView.ToTable(false, arr).Copy();

                dataTable_WRT_GUI_Temp.Columns.Add(DTColumnName_Hangup, typeof(Bitmap));
                dataTable_WRT_GUI_Temp.Columns.Add(DTColumnName_Transfer, typeof(Bitmap));
                dataTable_WRT_GUI_Temp.Columns.Add(DTColumnName_AttendedTransfer, typeof(Bitmap));
                dataTable_WRT_GUI_Temp.Columns.Add(DTColumnName_ConferenceCall, typeof(Bitmap));
                dataTable_WRT_GUI_Temp.Columns.Add(DTColumnName_ID, typeof(string));

                foreach (DataRow row in dataTable_WRT_GUI_Temp.Rows)
                {
                    row[DTColumnName_ID] = row[DTColumnName_CallID];
                }

                dataTable_WRT_GUI = dataTable_WRT_GUI_Temp;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ErrorLevel.ERROR);
            }

            // On any failure this is an empty table with no columns.
            return dataTable_WRT_GUI;
        }
    }
}
