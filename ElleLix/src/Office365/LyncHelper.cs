/*
 * Matches contacts from two sources against the Lync client and turns them into GenericContactUser
 * records. One path takes the Exchange contact list from Office365ContactHelper and starts an
 * asynchronous Lync search for each address. From the search callbacks it raises OnSearched for
 * contacts whose presence is known, so its results arrive through the event and not as a return
 * value. The static pending table links a search's start to its callback and keeps an address from
 * being searched again while its search is still open. The other path reads the contact manager's
 * groups synchronously and returns their contacts with phone numbers.
 */
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Group;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using M2 = Microsoft.Lync.Model;
namespace ElleLix.Office365
{
    /// <summary>
    /// Signature of OnSearched handlers; each call carries one contact whose Lync presence was
    /// found.
    /// </summary>
    public delegate void DelegateOnContactSearched(GenericContactUser contactUser);
    public class LyncHelper
    {
        /// <summary>
        /// Raised from inside the BeginSearch callbacks, not from getListOfSkypeUserDetail itself;
        /// when no handler is attached, the updated contact is reported nowhere.
        /// </summary>
        public static event DelegateOnContactSearched OnSearched = null;
        public static bool isContactLoaded = false;
        /// <summary>
        /// Holds addresses whose search is open, keyed by UserPrincipalName with the
        /// GenericContactUser as value. An entry is added just before BeginSearch and removed when
        /// its callback runs, whether the callback succeeds or throws.
        /// </summary>
        public static Hashtable tableskypecontactsPending = new Hashtable();
        /// <summary>
        /// Does nothing unless isOffice365Contact is true. It can return before any search
        /// finishes, so callers learn of matches only through OnSearched.
        /// </summary>
        public static void getListOfSkypeUserDetail(ContactManager contactMgr,  bool isOffice365Contact)
        {

            try
            {
                // Readonly contacts
                if (isOffice365Contact)
                {
                    // Null comes back when the Office 365 address or password is blank, and an
                    // empty or partial list when the Exchange lookup fails; null or empty starts
                    // no searches.
                    List<GenericContactUser> lstOffice365User = Office365ContactHelper.getListOfOffice365Contacts();
                    if (lstOffice365User != null && lstOffice365User.Count > 0)
                    {
                        // The culture-aware string.Compare sorts by name, so searches start in
                        // name order, though their callbacks may finish in any order. A null name
                        // sorts first but is then dropped by the blank check below.
                        lstOffice365User.Sort((x, y) =>
                        {
                            return string.Compare(x.DisplayName, y.DisplayName);
                        });
                        // getting userdetail from Skype 
                        foreach (GenericContactUser o365User in lstOffice365User)
                        {
                            // Both values are required: the address is the search text and the
                            // Hashtable key, and Hashtable rejects a null key.
                            if (!String.IsNullOrWhiteSpace(o365User.DisplayName) && !String.IsNullOrWhiteSpace(o365User.UserPrincipalName))
                            {
                                // An address that is already pending is skipped, so duplicates in
                                // the list, or a repeat call while earlier searches are open, do
                                // not start a second search for it.
                                if (!tableskypecontactsPending.Contains(o365User.UserPrincipalName))
                                {
                                    lock (tableskypecontactsPending)
                                    {
                                        tableskypecontactsPending.Add(o365User.UserPrincipalName, o365User);
                                    }
                                    // The lambda captures o365User, so the callback updates the
                                    // same object that sits in the sorted list. The address is
                                    // also passed as the async state, but the callback does not
                                    // read it.
                                    contactMgr.BeginSearch(o365User.UserPrincipalName, (ar) => {
                                      try
                                      {
                                       
                                        // EndSearch completes the asynchronous call and surfaces
                                        // any failure of the search, which the catch below logs.
                                        var  searchResult = contactMgr.EndSearch(ar);
                                        // The entry is cleared before the result is examined, so a
                                        // null or empty result still frees the address for a later
                                        // call.
                                        if(tableskypecontactsPending.Contains(o365User.UserPrincipalName))
                                        {
                                            lock (tableskypecontactsPending)
                                            {
                                                tableskypecontactsPending.Remove(o365User.UserPrincipalName);
                                            }
                                        }
                                        if (searchResult == null)
                                        {
                                            return;
                                        }
                                        if (searchResult.AllResults.Count == 0)
                                        {
                                            return;
                                        }

                                        // Only the first result is examined; further matches are
                                        // ignored, and a first result that is not a Contact leaves
                                        // the user unchanged.
                                        SearchResult sr = searchResult.AllResults[0];
                                        if (sr.Result is Contact)
                                        {
                                            Contact contact = sr.Result as Contact;
                                            // The Activity text is stored on the user even when
                                            // the test below then rejects it. A null Activity
                                            // throws here and lands in the catch.
                                            o365User.UserStatus = contact.GetContactInformation(ContactInformationType.Activity).ToString();
                                            // The test is case-insensitive: any activity
                                            // containing the phrase "presence unknown" counts as
                                            // no match. Only contacts with some known presence are
                                            // tagged Skype and reported.
                                            if (!o365User.UserStatus.ToLower().Contains("Presence unknown".ToLower()))
                                            {
                                                o365User.UserType = "Skype";
                                                if (OnSearched != null)
                                                {
                                                    OnSearched(o365User);
                                                }

                                            }
                                        }
                                      }
                                      catch (Exception ex)
                                      {
                                          // After a failure the pending entry is removed again, so
                                          // the address can be searched on a later call. Removing
                                          // an absent key from a Hashtable does nothing.
                                          lock (tableskypecontactsPending)
                                          {
                                              tableskypecontactsPending.Remove(o365User.UserPrincipalName);
                                          }
                                          LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                                      }
                                    }, o365User.UserPrincipalName); ;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures while the list is read or searches are started; searches
                // already started keep running and still report through their callbacks.
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        /// <summary>
        /// Builds the list synchronously from the contact manager's groups. A contact held in
        /// several groups is read once per group, so it can appear more than once in the result.
        /// </summary>
        public static List<GenericContactUser> getListOfContactsUser(ContactManager contactMgr)
        {
            List<GenericContactUser> lstContactUser = null;
            try
            {
                // The list is created before the loops, so a failure while walking the groups
                // still returns the contacts gathered so far instead of null.
                lstContactUser = new List<GenericContactUser>();
                foreach (M2.Group.Group group in contactMgr.Groups)
                {
                    foreach (Contact contact in group)
                    {
                        try
                        {
                            GenericContactUser contactUser = new GenericContactUser();
                            // All six values are fetched in one GetContactInformation call; each
                            // lookup below indexes that dictionary and casts or converts the
                            // stored object.
                            List<ContactInformationType> Types = new List<ContactInformationType>();
                            Types.Add(ContactInformationType.DisplayName);
                            Types.Add(ContactInformationType.Availability);
                            Types.Add(ContactInformationType.UserUri);
                            Types.Add(ContactInformationType.FirstName);
                            Types.Add(ContactInformationType.LastName);
                            Types.Add(ContactInformationType.ContactEndpoints);

                            IDictionary<ContactInformationType, object> ContactInformation = contact.GetContactInformation(Types);
                            // A null display name throws on ToString; the per-contact catch logs
                            // it and moves on to the next contact.
                            contactUser.DisplayName = ContactInformation[ContactInformationType.DisplayName].ToString();

                            // Contacts with a blank name are left out of the result without
                            // logging.
                            if (!String.IsNullOrWhiteSpace(contactUser.DisplayName))
                            {
                                // Availability is stored as the enum member's name, not its
                                // numeric value.
                                contactUser.UserStatus = ((ContactAvailability)ContactInformation[ContactInformationType.Availability]).ToString();
                                contactUser.UserPrincipalName = ContactInformation[ContactInformationType.UserUri].ToString();
                                contactUser.FirstName = ContactInformation[ContactInformationType.FirstName].ToString();
                                contactUser.LastName = ContactInformation[ContactInformationType.LastName].ToString();

                                var lstContactCategoryTypeObj = new List<object>();
                                // The query keeps only the four phone endpoint types, so e-mail
                                // and other endpoints never reach the chain below. Each kept
                                // endpoint is passed to setContactNumber with a label named after
                                // its type.
                                foreach (var objContactCategoryType in (from N in (List<object>)ContactInformation[ContactInformationType.ContactEndpoints]
                                                                        where ((ContactEndpoint)N).Type == ContactEndpointType.HomePhone ||
                                                                         ((ContactEndpoint)N).Type == ContactEndpointType.MobilePhone ||
                                                                         ((ContactEndpoint)N).Type == ContactEndpointType.OtherPhone || ((ContactEndpoint)N).Type == ContactEndpointType.WorkPhone
                                                                        select N).ToList())
                                {
                                    if (((ContactEndpoint)objContactCategoryType).Type == ContactEndpointType.WorkPhone)
                                    {
                                        contactUser.setContactNumber(((ContactEndpoint)objContactCategoryType).DisplayName.ToString(), "WorkPhone");
                                    }
                                    else if (((ContactEndpoint)objContactCategoryType).Type == ContactEndpointType.HomePhone)
                                    {
                                        contactUser.setContactNumber(((ContactEndpoint)objContactCategoryType).DisplayName.ToString(), "HomePhone");
                                    }
                                    else if (((ContactEndpoint)objContactCategoryType).Type == ContactEndpointType.MobilePhone)
                                    {
                                        contactUser.setContactNumber(((ContactEndpoint)objContactCategoryType).DisplayName.ToString(), "MobilePhone");
                                    }
                                    else if (((ContactEndpoint)objContactCategoryType).Type == ContactEndpointType.OtherPhone)
                                    {
                                        contactUser.setContactNumber(((ContactEndpoint)objContactCategoryType).DisplayName.ToString(), "OtherPhone");
                                    }

                                }

                                // Every contact read from the groups is tagged Skype, whatever its
                                // availability.
                                contactUser.UserType = "Skype";
                                lstContactUser.Add(contactUser);

                            }

                        }

                        catch (Exception ex)
                        {
                            // A single failing contact is logged and skipped without stopping the
                            // rest.
                            LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
            return lstContactUser;
        }

    }

}
