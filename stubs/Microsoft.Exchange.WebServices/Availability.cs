// A plain stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data), used by ElleLix.
// The free/busy request and its results; with no server the results are never filled.
using System;
using System.Collections.Generic;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum MeetingAttendeeType
    {
        Required
    }

    public class AttendeeInfo
    {
        public string SmtpAddress { get; set; }

        public MeetingAttendeeType AttendeeType { get; set; }
    }

    public class TimeWindow
    {
        /// <summary>
        /// Start and end are dropped here; the real TimeWindow keeps them as StartTime and EndTime.
        /// </summary>
        public TimeWindow(DateTime startTime, DateTime endTime)
        {
        }
    }

    public enum AvailabilityData
    {
        FreeBusy
    }

    public enum FreeBusyViewType
    {
        DetailedMerged
    }

    public class AvailabilityOptions
    {
        public int MeetingDuration { get; set; }

        public FreeBusyViewType RequestedFreeBusyView { get; set; }
    }

    public enum ServiceResult
    {
        Success
    }

    public enum LegacyFreeBusyStatus
    {
        Free
    }

    public class CalendarEvent
    {
        public LegacyFreeBusyStatus FreeBusyStatus { get; }

        public DateTime StartTime { get; }

        public DateTime EndTime { get; }
    }

    public class AttendeeAvailability
    {
        public ServiceResult Result { get; }

        public IEnumerable<CalendarEvent> CalendarEvents { get; } = new List<CalendarEvent>();
    }

    public class GetUserAvailabilityResults
    {
        public IEnumerable<AttendeeAvailability> AttendeesAvailability { get; } = new List<AttendeeAvailability>();
    }
}
