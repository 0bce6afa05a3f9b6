/*
 * Display names for CRMs offered in contact search, as constants. "MS Dynamics 365" contains
 * spaces, so it differs from the CRM enum member name MSDynamics365.
 */
namespace ElleLix.SettingsData
{
    internal struct SearchContactCRMs
    {
        public const string Outlook = "Outlook";
        public const string HubSpot = "HubSpot";
        public const string MSDynamics365 = "MS Dynamics 365";
        public const string Workbooks = "Workbooks";
        public const string Freshdesk = "Freshdesk";
        public const string Pipedrive = "Pipedrive";
    }
}
