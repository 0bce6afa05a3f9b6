// A plain stand-in for the Google Calendar API v3 client (Google.Apis.Calendar.v3), used by ElleLix.
// Google's services cannot be reached here: Execute throws, as the real one does when the connection fails.
using System;
using System.Net.Http;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Services;

namespace Google.Apis.Calendar.v3
{
    public class CalendarService
    {
        /// <summary>
        /// The initializer is ignored here, while the real service takes its credentials and
        /// application name from it.
        /// </summary>
        public CalendarService(BaseClientService.Initializer initializer)
        {
        }

        public CalendarListResource CalendarList { get; } = new CalendarListResource();

        public EventsResource Events { get; } = new EventsResource();

        public static class Scope
        {
            public const string CalendarReadonly = "https://www.googleapis.com/auth/calendar.readonly";
        }

        internal static HttpRequestException CannotConnect()
        {
            return new HttpRequestException("The Google Calendar service cannot be reached.");
        }
    }

    public class CalendarListResource
    {
        public ListRequest List()
        {
            return new ListRequest();
        }

        public class ListRequest
        {
            public CalendarList Execute()
            {
                throw CalendarService.CannotConnect();
            }
        }
    }

    public class EventsResource
    {
        /// <summary>
        /// The calendarId is ignored here; in the real client it names the calendar whose events
        /// are listed.
        /// </summary>
        public ListRequest List(string calendarId)
        {
            return new ListRequest();
        }

        public class ListRequest
        {
            public enum OrderByEnum
            {
                StartTime
            }

            public DateTime? TimeMin { get; set; }

            public DateTime? TimeMax { get; set; }

            public bool? ShowDeleted { get; set; }

            public bool? SingleEvents { get; set; }

            public int? MaxResults { get; set; }

            public OrderByEnum? OrderBy { get; set; }

            public Events Execute()
            {
                throw CalendarService.CannotConnect();
            }
        }
    }
}
