// A plain stand-in for the Google Calendar API v3 client (Google.Apis.Calendar.v3.Data), used by ElleLix.
// The data the calendar requests return; with Google out of reach they are never filled.
using System.Collections.Generic;

namespace Google.Apis.Calendar.v3.Data
{
    public class CalendarList
    {
        public IList<CalendarListEntry> Items { get; set; }
    }

    public class CalendarListEntry
    {
        public string Id { get; set; }

        public bool? Primary { get; set; }
    }

    public class Events
    {
        public IList<Event> Items { get; set; }
    }

    public class Event
    {
        public EventDateTime Start { get; set; }

        public EventDateTime End { get; set; }

        public string Summary { get; set; }

        public string Location { get; set; }
    }

    public class EventDateTime
    {
        public System.DateTime? DateTime { get; set; }

        public string Date { get; set; }
    }
}
