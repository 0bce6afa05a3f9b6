/*
 * Holds Zendesk Sell API endpoints and page-link templates for the CRM popup.
 */
namespace ElleLix.CRMPopups.ZendeskSell_CRM
{
    public static class ZendeskSell_WebLinks
    {
        /// <summary>
        /// Repeats the paging query already built into the leads and contacts API links: first
        /// page, 100 records.
        /// </summary>
        public const string Filter = "?page=1&per_page=100";
        //Self
        public const string SelfLink_GetAPIData = "https://api.getbase.com/v2/users/self";
        //Leads
        public const string LeadsLink_GetAPIData = "https://api.getbase.com/v2/leads?page=1&per_page=100";
        /// <summary>
        /// [HOST] is a literal token, so the link is not usable until a host name replaces it.
        /// </summary>
        public const string LeadsLink_PageURL = "https://[HOST]/leads/";
        //Contacts
        public const string ContactsLink_GetAPIData = "https://api.getbase.com/v2/contacts?page=1&per_page=100";
        public const string ContactsLink_PageURL = "https://[HOST]/crm/contacts/";
        //Loading Links
        public const string ZendeskSell_HomeURL = "https://app.futuresimple.com/dashboards/main";
    }
}
