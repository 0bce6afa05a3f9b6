/*
 * Declares Teams presence terms: string keys for five status images, enums for activity and
 * availability, and a four-state connection enum.
 */
namespace ElleLix.CRMPopups.Office365_GraphAPI
{
    /// <summary>
    /// Each constant's value is the same text as its own name.
    /// </summary>
    public static class StatusImages_MSTeams
    {
        /// <summary>
        /// MSTeams_Away Image
        /// </summary>
        public const string MSTeams_Away = "MSTeams_Away";

        /// <summary>
        /// MSTeams_Busy Image
        /// </summary>
        public const string MSTeams_Busy = "MSTeams_Busy";

        /// <summary>
        /// MSTeams_DoNotDisturb Image
        /// </summary>
        public const string MSTeams_DoNotDisturb = "MSTeams_DoNotDisturb";

        /// <summary>
        /// MSTeams_Offline Image
        /// </summary>
        public const string MSTeams_Offline = "MSTeams_Offline";

        /// <summary>
        /// MSTeams_Online Image
        /// </summary>
        public const string MSTeams_Online = "MSTeams_Online";

    }

    /// <summary>
    /// Names follow the activity values of Microsoft Graph presence; the numbers are assigned in
    /// alphabetical order of name.
    /// </summary>
    public enum Activity_MSTeams
    {
        Available = 0,
        Away = 1,
        BeRightBack = 2,
        Busy = 3,
        DoNotDisturb = 4,
        InACall = 5,
        InAConferenceCall = 6,
        Inactive = 7,
        InAMeeting = 8,
        Offline = 9,
        OffWork = 10,
        OutOfOffice = 11,
        PresenceUnknown = 12,
        Presenting = 13,
        UrgentInterruptionsOnly = 14
    }

    /// <summary>
    /// Names follow the availability values of Microsoft Graph presence, numbered alphabetically
    /// from 0.
    /// </summary>
    public enum Availability_MSTeams
    {
        Available = 0,
        AvailableIdle = 1,
        Away = 2,
        BeRightBack = 3,
        Busy = 4,
        BusyIdle = 5,
        DoNotDisturb = 6,
        Offline = 7,
        PresenceUnknown = 8
    }

    public enum ConnectionState_Office365
    {
        Connecting = 0,
        Connected = 1,
        Disconnected = 2,
        Failed = 3
    }

}
