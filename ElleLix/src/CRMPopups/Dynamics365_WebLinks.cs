namespace ElleLix.CRMPopups
{
    /// <summary>
    /// Browser link templates for MS Dynamics 365, read from MSDynamic365_ContactLink and
    /// MSDynamic365_LogCallLink. They carry [HOSTURL], [APPID] and [CONTACTID] or [PHONECALLID].
    /// </summary>
    public static class Dynamics365_WebLinks
    {
        public static string ContactLink = string.Empty;
        public static string LogCallLink = string.Empty;
    }
}
