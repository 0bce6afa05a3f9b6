/*
 * Json.NET fills these data classes from Microsoft Graph replies for users, personal contacts,
 * presence, calendars and calendar events. Each list reply wraps its items in Value. The nested
 * types mirror Graph's nested objects, and EmailAddress is shared by calendar owners, organizers
 * and attendees.
 */
using Newtonsoft.Json;

namespace ElleLix.CRMPopups.Office365_GraphAPI.GraphResponces
{
    /// <summary>
    /// Microsoft Graph JSON replies. Graph writes camelCase keys, which Json.NET matches to these
    /// PascalCase members without regard to case. NextLink is the next page of a list, if any.
    /// </summary>
    public class Responce_Users
    {
        public Value_Users[] Value { get; set; }

        [JsonProperty("@odata.nextLink")]
        public string NextLink { get; set; }
    }

    public class Value_Users
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string Surname { get; set; }
        public string MobilePhone { get; set; }
        /// <summary>
        /// When the key is missing from the reply, this empty array remains, so callers can
        /// enumerate it without a null check.
        /// </summary>
        public string[] BusinessPhones { get; set; } = new string[0];
    }

    public class Responce_Contacts
    {
        public Value_Contacts[] Value { get; set; }

        [JsonProperty("@odata.nextLink")]
        public string NextLink { get; set; }
    }

    public class Value_Contacts
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string Surname { get; set; }
        public string MobilePhone { get; set; }
        /// <summary>
        /// Unlike Value_Users.BusinessPhones, these arrays have no default and stay null when the
        /// key is absent.
        /// </summary>
        public string[] HomePhones { get; set; }
        public string[] BusinessPhones { get; set; }
    }

    public class Responce_Presence
    {
        public Value_Presence[] Value { get; set; }
    }

    public class Value_Presence
    {
        public string Id { get; set; }
        /// <summary>
        /// Kept as Graph's text value rather than mapped to an enum.
        /// </summary>
        public string Availability { get; set; }
    }

    public class Responce_MyCalenders
    {
        public Value_MyCalenders[] Value { get; set; }
    }

    public class Value_MyCalenders
    {
        public string Name { get; set; }
        /// <summary>
        /// Reuses EmailAddress for the calendar owner's name and address.
        /// </summary>
        public EmailAddress Owner { get; set; }
    }

    public class Responce_CalenderEvents
    {
        public Value_CalenderEvents[] Value { get; set; }
    }

    public class Value_CalenderEvents
    {
        public string Subject { get; set; }
        public DateTimeTimeZone Start { get; set; }
        public DateTimeTimeZone End { get; set; }
        public Location Location { get; set; }
        public Organizer Organizer { get; set; }
        /// <summary>
        /// Defaults to an empty array, like BusinessPhones, for events whose reply omits attendees.
        /// </summary>
        public Attendee[] Attendees { get; set; } = new Attendee[0];
        /// <summary>
        /// Matched case-insensitively to Graph's "iCalUId" key.
        /// </summary>
        public string ICalUId { get; set; }
    }

    /// <summary>
    /// DateTime is a local time in TimeZone without an offset, e.g. "2024-05-01T09:30:00.0000000".
    /// The requests ask for UTC.
    /// </summary>
    public class DateTimeTimeZone
    {
        public string DateTime { get; set; }
        public string TimeZone { get; set; }
    }

    public class Location
    {
        public string DisplayName { get; set; }
    }

    public class Organizer
    {
        public EmailAddress EmailAddress { get; set; }
    }

    public class Attendee
    {
        public EmailAddress EmailAddress { get; set; }
    }

    public class EmailAddress
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }
}
