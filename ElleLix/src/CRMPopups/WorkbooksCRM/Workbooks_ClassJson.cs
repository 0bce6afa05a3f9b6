using System.Collections.Generic;
using Newtonsoft.Json;

namespace ElleLix.CRMPopups.WorkbooksCRM
{
    /// <summary>
    /// JSON shapes of the Workbooks people API replies.
    /// </summary>
    public class Workbooks_ClassJson
    {
        public class PersonData_Workbooks
        {
            public long id { get; set; }
            public string name { get; set; }
            public string person_first_name { get; set; }
            public string person_last_name { get; set; }

            [JsonProperty("main_location[telephone]")]
            public string main_location_telephone { get; set; }

            [JsonProperty("main_location[mobile]")]
            public string main_location_mobile { get; set; }
        }

        /// <summary>
        /// total is the number of records on the server, data holds one page of them.
        /// </summary>
        public class PeopleData_Workbooks_Response
        {
            public bool success { get; set; }
            public int total { get; set; }
            public List<PersonData_Workbooks> data { get; set; }
        }
    }
}
