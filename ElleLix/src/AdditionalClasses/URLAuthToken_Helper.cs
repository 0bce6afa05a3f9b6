/*
 * Reads the token stored for the entry named Desktop Access in an XML config file.
 * Set_DesktopAccess_Token calls Get_Token, logs whether a token was found and returns either a
 * non-blank token or an empty string.
 */
namespace ElleLix.AdditionalClasses
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using LogApp;

    public class URLAuthToken_Helper
    {
        /// <summary>
        /// Setting Desktop Access (ElleLix Desktop) 
        /// Token for our Built Tasks
        /// </summary>
        /// <param name="xmlFilePath"></param>
        public static string Set_DesktopAccess_Token(string xmlFilePath)
        {
            string token = string.Empty;

            try
            {
                //Here Setting Outbound Authentication Token from (appconfig.xml) to Query String Global Variable
                token = Get_Token(xmlFilePath);

                // Both outcomes are logged at WARN level; only the message differs.
                if (string.IsNullOrWhiteSpace(token))
                {
                    Log4Net.WriteLog("No Desktop Access Token found in appconfig.xml user->Tokens->Token->Name. ", LogType.ErrorLevel.WARN);
                }
                else
                {
                    Log4Net.WriteLog("Desktop Access Token found in appconfig.xml user->Tokens->Token->Token. ", LogType.ErrorLevel.WARN);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ErrorLevel.ERROR);
            }
            return token;
        }

        /// <summary>
        /// Reads the Desktop Access token from the given XML file
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <returns></returns>
        private static string Get_Token(string xmlFilePath)
        {
            string xmlToken = string.Empty;

            try
            {
                XElement xmlDoc = XElement.Load(xmlFilePath);
                // The loaded element is the root, so the path is root, user, Tokens, Token. If no
                // Token has Name exactly "Desktop Access", SingleOrDefault yields null and the
                // next Element call throws. More than one match makes SingleOrDefault throw.
                // Either way the catch leaves an empty string.
                string token = (string)xmlDoc.Element("user")
                                             .Element("Tokens").Elements("Token")
                                              .Where(x => (string)x.Element("Name") == "Desktop Access")
                                              .SingleOrDefault().Element("Token");

                // The string cast gives the element's text, or null when it is absent; a
                // whitespace-only token counts as missing.
                if (!string.IsNullOrWhiteSpace(token))
                {
                    xmlToken = token;
                }

            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ErrorLevel.ERROR);
            }
            return xmlToken;
        }

    }
}
