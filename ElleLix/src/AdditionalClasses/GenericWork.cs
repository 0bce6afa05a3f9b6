namespace ElleLix.AdditionalClasses
{
    using System;
    using System.Reflection;
    using LogApp;

    /// <summary>
    /// Small shared helpers for the web requests and the user messages.
    /// </summary>
    public static class GenericWork
    {
        /// <summary>
        /// The User-Agent sent with the web requests: the product name and the assembly version,
        /// e.g. "Desktop/1.0.0.0".
        /// </summary>
        public static string Get_UserAgent_ForWebRequest()
        {
            string userAgent = "Desktop";
            try
            {
                userAgent = "Desktop/" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return userAgent;
        }

        /// <summary>
        /// Shows the message in the main form's alert window for the given number of seconds.
        /// </summary>
        public static void OnMsgShow(string message, int seconds, frmMain frm)
        {
            try
            {
                frm.OnUserMsg(message, seconds);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
    }
}
