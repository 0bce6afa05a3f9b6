/*
 * Holds the display names of the supported CRM integrations as constants.
 */
namespace ElleLix.SettingsData
{
    public static class IntegrationCRMs
    {
        public const string MSOffice365 = "MS Office 365";
        public const string GSuite = "Google G-Suite";
        public const string MSDynamics365 = "MS Dynamics 365";
        public const string HubSpot = "HubSpot";
        public const string Workbooks = "Workbooks";
        public const string Freshdesk = "Freshdesk";
        public const string Pipedrive = "Pipedrive";

        /// <summary>
        /// Lists all seven names, in an order that differs from the constant declarations above.
        /// </summary>
        public static string[] allCRMs = new string[] { MSOffice365, MSDynamics365, GSuite, Workbooks, HubSpot, Freshdesk, Pipedrive };
    }
}
