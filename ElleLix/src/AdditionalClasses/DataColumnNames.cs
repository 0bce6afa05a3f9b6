/*
 * Holds the string keys that name grid columns for current and recent calls, plus an enum of
 * load-progress stages. The strings are matched as they stand, so changing a value, spelling
 * included, changes which column it names.
 */
namespace ElleLix.AdditionalClasses
{
    public static class CurrentCalls_DataColumnNames
    {
        public const string colCallID = "colCallID";
        public const string colStartTime = "colStartTime";
        public const string colCaller = "colCaller";
        public const string colCallerName = "colCallerName";
        public const string colCalled = "colCalled";
        public const string colCalledName = "colCalledName";
        public const string colDestination = "colDestination";
        public const string colDestinationName = "colDestinationName";
        public const string colState = "colState";
        public const string colDuration = "colDuration";
        public const string colAccount = "colAccount";
        /// <summary>
        /// From here down the action columns use bare names without the col prefix that the data
        /// columns above carry.
        /// </summary>
        public const string colHangup = "Hangup";
        public const string colTransfer = "Transfer";
        public const string colAttendedTransfer = "AttendedTransfer";
        public const string colConferenceCall = "ConferenceCall";
        public const string colID = "ID";
    }

    public static class RecentCalls_DataColumnNames
    {
        public const string colRecording = "colRecording";
        /// <summary>
        /// colStartTime, colCaller and colCalled hold the same strings as their
        /// CurrentCalls_DataColumnNames counterparts.
        /// </summary>
        public const string colStartTime = "colStartTime";
        public const string colPlayIamge = "colPlayIamge";
        public const string colStopIamge = "colStopIamge";
        public const string colDownloadImage = "colDownloadImage";
        public const string colDialIamge = "colDialIamge";
        public const string colCaller = "colCaller";
        public const string colCalled = "colCalled";
    }

    /// <summary>
    /// Values rise from 0 to 4 through web loading and then GUI update, so numeric comparison
    /// follows that order; None is -1, below every stage.
    /// </summary>
    public enum DataLoadingState
    {
        None = -1,
        Load_FromWeb = 0,
        Loading_FromWeb = 1,
        Loaded_FromWeb = 2,
        Update_ForGUI = 3,
        Updated_ToGUI = 4
    }
}
