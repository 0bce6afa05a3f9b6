/*
 * Plain classes that Newtonsoft.Json maps to and from the CRM's request and reply bodies. The
 * nested classes are grouped by call: reading the current user, listing persons with paging data,
 * creating a person, and logging a call with an optional recording upload. None of them holds
 * logic.
 */
using System.Collections.Generic;

namespace ElleLix.CRMPopups.Pipedrive_CRM
{
    /// <summary>
    /// JSON shapes of the Pipedrive requests and replies. Member names are the JSON keys.
    /// </summary>
    public class Pipedrive_ClassJson
    {
        #region GetMe
        /// <summary>
        /// The signed-in user's reply; id is the numeric user id the CRM returns.
        /// </summary>
        public class MeData_Pipedrive
        {
            public int id { get; set; }
            public string company_domain { get; set; }
            public string email { get; set; }
        }

        public class MeData_Pipedrive_Response
        {
            public MeData_Pipedrive data { get; set; }
        }
        #endregion

        #region Persons
        /// <summary>
        /// Paging data from a person list: more_items_in_collection says whether more pages remain,
        /// and next_start gives the offset where the next page begins.
        /// </summary>
        public class Pagination_Pipedrive
        {
            public int next_start { get; set; }
            public int limit { get; set; }
            public bool more_items_in_collection { get; set; }
        }

        public class AdditionalData_Pipedrive
        {
            public Pagination_Pipedrive pagination { get; set; }
        }

        public class Phone_Pipedrive
        {
            public string value { get; set; }
            public string label { get; set; }
        }

        public class PersonData_Pipedrive
        {
            public int id { get; set; }
            public string name { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            /// <summary>
            /// Initialized so that a reply without a phone key leaves an empty list rather than
            /// null.
            /// </summary>
            public List<Phone_Pipedrive> phone { get; set; } = new List<Phone_Pipedrive>();
        }

        public class PersonsData_Pipedrive_Response
        {
            public List<PersonData_Pipedrive> data { get; set; }
            public AdditionalData_Pipedrive additional_data { get; set; }
        }
        #endregion

        #region Create Person
        public class NewContactData_Pipedrive
        {
            public string name { get; set; }
            /// <summary>
            /// A single number string, unlike the phone list in a person reply.
            /// </summary>
            public string phone { get; set; }
            public int visible_to { get; set; }
        }

        public class NewPersonsData_Pipedrive_Response
        {
            public bool success { get; set; }
            public PersonData_Pipedrive data { get; set; }
        }
        #endregion

        #region Call Logs
        /// <summary>
        /// Outcome values are sent as the lower-case words the call-log API expects.
        /// </summary>
        public static class Outcome_Pipedrive
        {
            /// <summary>
            /// The only outcome defined here.
            /// </summary>
            public const string connected = "connected";
        }

        public class LogCallData_Pipedrive_PostRequest
        {
            public int user_id { get; set; }
            public string subject { get; set; }
            public string duration { get; set; }
            public string outcome { get; set; }
            public string from_phone_number { get; set; }
            public string to_phone_number { get; set; }
            public string start_time { get; set; }
            public string end_time { get; set; }
            /// <summary>
            /// A string here, while PersonData_Pipedrive.id is an int, so callers convert between
            /// the two.
            /// </summary>
            public string person_id { get; set; }
            public string note { get; set; }
        }

        public class LogCallData_Pipedrive
        {
            /// <summary>
            /// The id of the logged call comes back as a string.
            /// </summary>
            public string id { get; set; }
            public string person_id { get; set; }
        }

        public class LogCallData_Pipedrive_Response
        {
            public bool success { get; set; }
            public LogCallData_Pipedrive data { get; set; }
        }

        public class LogCallData_Pipedrive_AudioRecordingResponse
        {
            /// <summary>
            /// Only the success flag of the recording upload reply is read.
            /// </summary>
            public bool success { get; set; }
        }
        #endregion
    }
}
