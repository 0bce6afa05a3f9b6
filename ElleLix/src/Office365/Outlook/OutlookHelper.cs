using System;
using System.Collections.Generic;

namespace ElleLix.Office365.Outlook
{
    /// <summary>
    /// Reads the contacts of the local Outlook's default Contacts folder.
    /// </summary>
    public static class OutlookHelper
    {
        /// <summary>
        /// Set by the directory loader once a non-empty list has been shown, and cleared on logout
        /// or a settings save so the next pass reads Outlook again.
        /// </summary>
        public static bool isContactLoaded = false;

        /// <summary>
        /// Returns one entry per contact that has at least one number, with the same five phone
        /// fields that the popup search looks in. Returns an empty list if Outlook cannot be
        /// reached.
        /// </summary>
        public static List<GenericContactUser> getListOfLocalOutlookContacts()
        {
            List<GenericContactUser> lstContactUser = new List<GenericContactUser>();
            try
            {
                Microsoft.Office.Interop.Outlook.Application oApp = new Microsoft.Office.Interop.Outlook.Application();
                Microsoft.Office.Interop.Outlook.MAPIFolder folderContacts = oApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);

                foreach (object item in folderContacts.Items)
                {
                    try
                    {
                        Microsoft.Office.Interop.Outlook.ContactItem contact = item as Microsoft.Office.Interop.Outlook.ContactItem;
                        if (contact == null)
                        {
                            continue;
                        }

                        GenericContactUser contactUser = new GenericContactUser();
                        contactUser.ContactID = contact.EntryID ?? "";
                        contactUser.FirstName = contact.FirstName ?? "";
                        contactUser.LastName = contact.LastName ?? "";
                        contactUser.DisplayName = contact.FullName ?? "";
                        if (String.IsNullOrWhiteSpace(contactUser.DisplayName))
                        {
                            contactUser.DisplayName = (contactUser.FirstName + " " + contactUser.LastName).Trim();
                        }

                        SetContactNumber(contactUser, contact.MobileTelephoneNumber, "MobilePhone");
                        SetContactNumber(contactUser, contact.BusinessTelephoneNumber, "BusinessPhone");
                        SetContactNumber(contactUser, contact.Business2TelephoneNumber, "Business2Phone");
                        SetContactNumber(contactUser, contact.HomeTelephoneNumber, "HomePhone");
                        SetContactNumber(contactUser, contact.Home2TelephoneNumber, "Home2Phone");

                        contactUser.UserType = "Outlook";
                        if (contactUser.getContactNumbers().Count > 0)
                        {
                            lstContactUser.Add(contactUser);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
            return lstContactUser;
        }

        private static void SetContactNumber(GenericContactUser user, string number, string numberType)
        {
            if (!String.IsNullOrWhiteSpace(number))
            {
                user.setContactNumber(number.Trim(), numberType);
            }
        }
    }
}
