using System;

namespace ElleLix.Office365.Calendar
{
    /// <summary>
    /// One calendar event shown against a person in the presence list. OrganizerName is matched
    /// with the presence row's name.
    /// </summary>
    public class CalendarAppointment
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public String Subject { get; set; } = "";
        public String Location { get; set; } = "";
        public String OrganizerName { get; set; } = "";
        public bool IsGSuiteCalender { get; set; } = false;
        public bool IsPrimaryAccount { get; set; } = false;
    }
}
