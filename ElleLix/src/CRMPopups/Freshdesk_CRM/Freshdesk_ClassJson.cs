using System.Collections.Generic;

namespace ElleLix.CRMPopups.Freshdesk_CRM
{
    /// <summary>
    /// JSON shapes of the Freshdesk API v2 requests and replies. Member names are the JSON keys.
    /// </summary>
    public class Freshdesk_ClassJson
    {
        /// <summary>
        /// One contact of GET contacts (a JSON array) and of the create-contact reply.
        /// </summary>
        public class ContactData_Freshdesk
        {
            public long id { get; set; }
            public string name { get; set; }
            public string phone { get; set; }
            public string mobile { get; set; }
            public string email { get; set; }
        }

        public class NewContactData_Freshdesk
        {
            public string name { get; set; }
            public string phone { get; set; }
        }

        /// <summary>
        /// A ticket logging one call. priority, status and source take the codes of
        /// PRIORITY_Freshdesk, STATUS_Freshdesk and SOURCE_Freshdesk.
        /// </summary>
        public class TicketData_Freshdesk_PostRequest
        {
            public long requester_id { get; set; }
            public string subject { get; set; }
            public string description { get; set; }
            public int priority { get; set; }
            public int status { get; set; }
            public int source { get; set; }
        }

        public class TicketData_Freshdesk_Response
        {
            public long id { get; set; }
            public long requester_id { get; set; }
        }
    }
}
