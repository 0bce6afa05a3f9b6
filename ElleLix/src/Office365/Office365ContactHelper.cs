/*
 * Reads contacts from an Exchange mailbox over EWS and converts them to GenericContactUser
 * records. The main path connects once with the credentials held by frmMain and keeps the
 * ExchangeService in a static field. It then finds a folder named AllContacts, reads all its items
 * page by page through FindAllItems, and maps each Contact's name, first e-mail address and phone
 * numbers. A second method repeats the same mapping on the cached service, then queries the next
 * day's free/busy data for those addresses and writes it to the console. Both return the contacts
 * gathered so far when a later step fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Lync.Model.Group;
namespace ElleLix.Office365
{
    public class Office365ContactHelper
    {
        public static bool isContactLoaded = false;
        /// <summary>
        /// Shared by every method here. It is set on the first successful connect and reused
        /// afterwards, so later changes to the address, password or EWS URL in frmMain are not
        /// picked up while it stays set.
        /// </summary>
        public static ExchangeService service;
        /// <summary>
        /// Returns null only when the address or password is blank; every other outcome returns a
        /// list, which is empty or partial when a step fails.
        /// </summary>
        public static List<GenericContactUser> getListOfOffice365Contacts()
        {
            List<GenericContactUser> Office365ContactDetail = new List<GenericContactUser> { };
            try
            {
                if (String.IsNullOrWhiteSpace(frmMain.UserOffice365Address) || String.IsNullOrWhiteSpace(frmMain.UserOffice365Password))
                {
                    return null;
                }

                // If ConnectToService throws, the field stays null and the next call tries to
                // connect again.
                if (service == null)
                {
                    LogApp.Log4Net.WriteLog("Office365 Contact[Connecting to Service with UserAddress: " + frmMain.UserOffice365Address + "]", LogApp.LogType.Info);
                    Exchange101.UserDataFromConsole userAuth;
                    userAuth = Exchange101.UserDataFromConsole.GetUserData(frmMain.UserOffice365Address, frmMain.UserOffice365Password);
                    // With autodiscovery turned off, the configured EWS address is trimmed and
                    // placed in the autodiscover URL of the user data before connecting.
                    if (frmMain.isAutoDiscoverEWSUrl == false)
                    {
                        userAuth.AutodiscoverUrl = new Uri(frmMain.EWSUrl.Trim());
                    }
                    service = Exchange101.Service.ConnectToService(userAuth, null);
                }

                int NumItems = ContactsFolder.Bind(service, WellKnownFolderName.Contacts).TotalCount;

                ItemView view = new ItemView(1000);
                // Picks the folder whose name is exactly AllContacts (a case-sensitive match)
                // among up to 500 folders returned under the mailbox root. With no such folder,
                // the next line throws on null and the list comes back empty. Two folders with
                // that name make SingleOrDefault throw.
                var contactFolder = service.FindFolders(new FolderId(WellKnownFolderName.Root), new FolderView(500)).Folders.SingleOrDefault(x => x.DisplayName == "AllContacts");
                // The page size equals the folder's TotalCount; FindAllItems reads on if the server
                // caps a call below it. A count of zero gives an empty view.
                ItemView view1 = new ItemView(contactFolder.TotalCount);

                List<Item> findResults1 = FindAllItems(contactFolder.Id, view1);

                foreach (Item item in findResults1)
                {
                    // Each item has its own try with an empty catch, so a contact that fails to
                    // map is dropped from the result without being logged.
                    try
                    {
                        if (item is Contact)
                        {
                            Contact contact = item as Contact;
                            GenericContactUser contactUser = new GenericContactUser();
                            contactUser.DisplayName = contact.DisplayName;

                            // Only the first e-mail slot is read. A contact with only a second or
                            // third address gets no UserPrincipalName here, and LyncHelper then
                            // skips it when searching.
                            if (contact.EmailAddresses.Contains(EmailAddressKey.EmailAddress1))
                            {
                                contactUser.UserPrincipalName = (contact.EmailAddresses[EmailAddressKey.EmailAddress1]).Address;
                            }

                            PhoneNumberDictionary phones = contact.PhoneNumbers;
                           
                            // Each phone key is checked for presence and for null before it is
                            // read; numbers are passed on in this fixed order with the label given
                            // beside each.
                            if (phones.Contains(PhoneNumberKey.MobilePhone) && phones[PhoneNumberKey.MobilePhone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.MobilePhone].ToString(), "MobilePhone");
                            }
                            if (phones.Contains(PhoneNumberKey.OtherTelephone) && phones[PhoneNumberKey.OtherTelephone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.OtherTelephone].ToString(), "OtherTelephone");
                            }
                            if (phones.Contains(PhoneNumberKey.CompanyMainPhone) && phones[PhoneNumberKey.CompanyMainPhone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.CompanyMainPhone].ToString(), "CompanyMainPhone");
                            }
                            if (phones.Contains(PhoneNumberKey.HomePhone) && phones[PhoneNumberKey.HomePhone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.HomePhone].ToString(), "HomePhone");
                            }
                            if (phones.Contains(PhoneNumberKey.HomePhone2) && phones[PhoneNumberKey.HomePhone2] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.HomePhone2].ToString(), "HomePhone2");
                            }
                            if (phones.Contains(PhoneNumberKey.BusinessPhone) && phones[PhoneNumberKey.BusinessPhone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.BusinessPhone].ToString(), "BusinessPhone");
                            }
                            if (phones.Contains(PhoneNumberKey.BusinessPhone2) && phones[PhoneNumberKey.BusinessPhone2] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.BusinessPhone2].ToString(), "MobilePhone");
                            }
                            // This fixed tag separates these records from those tagged Skype by
                            // LyncHelper and Office365 User by Office365UserHelper.
                            contactUser.UserType = "Office365 Contact";
                            Office365ContactDetail.Add(contactUser);
                        }
                    }
                    catch (Exception ex) { }
                }
            }
            catch (Exception ex)
            {
                // Failures while connecting, binding or looking up the folder are logged, and the
                // contacts mapped so far are returned.
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
            return Office365ContactDetail;
        }

      
        /// <summary>
        /// Unlike the method above, it neither checks credentials nor connects, so it works only
        /// after service has been set. While service is null, the Bind call throws and an empty
        /// list is returned.
        /// </summary>
        public static List<GenericContactUser> getListOfOffice365Contacts_Test()
        {
            List<GenericContactUser> Office365ContactDetail = new List<GenericContactUser> { };
            try
            {

                int NumItems = ContactsFolder.Bind(service, WellKnownFolderName.Contacts).TotalCount;

                ItemView view = new ItemView(1000);
                FindFoldersResults fileFolderFindResults = service.FindFolders(new FolderId(WellKnownFolderName.Root), new FolderView(500));
                // Collects one required attendee for each contact that has a first e-mail address,
                // as input to the availability query after the loop.
                List<AttendeeInfo> attendees = new List<AttendeeInfo>();



                var contactFolder = fileFolderFindResults.Folders.SingleOrDefault(x => x.DisplayName == "AllContacts");
                ItemView view1 = new ItemView(contactFolder.TotalCount);

                List<Item> findResults1 = FindAllItems(contactFolder.Id, view1);

                foreach (Item item in findResults1)
                {
                    try
                    {
                        if (item is Contact)
                        {
                            Contact contact = item as Contact;
                            GenericContactUser contactUser = new GenericContactUser();
                            contactUser.DisplayName = contact.DisplayName;

                            if (contact.EmailAddresses.Contains(EmailAddressKey.EmailAddress1))
                            {
                                contactUser.UserPrincipalName = (contact.EmailAddresses[EmailAddressKey.EmailAddress1]).Address;
                                attendees.Add(new AttendeeInfo()
                                {
                                    SmtpAddress = contactUser.UserPrincipalName,
                                    AttendeeType = MeetingAttendeeType.Required
                                });
                            }

                            PhoneNumberDictionary phones = contact.PhoneNumbers;

                            if (phones.Contains(PhoneNumberKey.MobilePhone) && phones[PhoneNumberKey.MobilePhone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.MobilePhone].ToString(), "MobilePhone");
                            }
                            if (phones.Contains(PhoneNumberKey.OtherTelephone) && phones[PhoneNumberKey.OtherTelephone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.OtherTelephone].ToString(), "OtherTelephone");
                            }
                            if (phones.Contains(PhoneNumberKey.CompanyMainPhone) && phones[PhoneNumberKey.CompanyMainPhone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.CompanyMainPhone].ToString(), "CompanyMainPhone");
                            }
                            if (phones.Contains(PhoneNumberKey.HomePhone) && phones[PhoneNumberKey.HomePhone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.HomePhone].ToString(), "HomePhone");
                            }
                            if (phones.Contains(PhoneNumberKey.HomePhone2) && phones[PhoneNumberKey.HomePhone2] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.HomePhone2].ToString(), "HomePhone2");
                            }
                            if (phones.Contains(PhoneNumberKey.BusinessPhone) && phones[PhoneNumberKey.BusinessPhone] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.BusinessPhone].ToString(), "BusinessPhone");
                            }
                            if (phones.Contains(PhoneNumberKey.BusinessPhone2) && phones[PhoneNumberKey.BusinessPhone2] != null)
                            {
                                contactUser.setContactNumber(phones[PhoneNumberKey.BusinessPhone2].ToString(), "MobilePhone");
                            }
                            contactUser.UserType = "Office365 Contact";
                            Office365ContactDetail.Add(contactUser);
                        }
                    }
                    catch (Exception ex) { }
                }


                // Requests free/busy data for the window from now to the same time tomorrow, with
                // a 30-minute meeting duration and the DetailedMerged view.
                var options = new AvailabilityOptions();
                options.MeetingDuration = 30;
                options.RequestedFreeBusyView = FreeBusyViewType.DetailedMerged;
                var results = service.GetUserAvailability(attendees, new TimeWindow(DateTime.Now, DateTime.Now.AddDays(1)), AvailabilityData.FreeBusy, options);
                // The header reads the first two attendees by index, so fewer than two attendees
                // end the method in the catch. The contact list already filled is still returned.
                Console.WriteLine("Availability for {0} and {1}", attendees[0].SmtpAddress, attendees[1].SmtpAddress);
                Console.WriteLine();
                // Writes each attendee's result and then every calendar event's status, start and
                // end time to the console; none of this reaches the returned list.
                foreach (var attendee in results.AttendeesAvailability)
                {
                    Console.WriteLine(attendee.Result);
                    Console.WriteLine();
                    foreach (var calendarEvent in attendee.CalendarEvents)
                    {
                        Console.WriteLine("Free/busy status: " + calendarEvent.FreeBusyStatus);
                        Console.WriteLine("Start time: " + calendarEvent.StartTime);
                        Console.WriteLine("End time: " + calendarEvent.EndTime);
                        Console.WriteLine();
                    }
                }

            }
            catch (Exception ex)
            {
                // Logs failures of the folder read or of the availability query; the contacts
                // mapped before the failure are still returned.
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
            return Office365ContactDetail;
        }

        /// <summary>
        /// Reads every page of the folder's items: the server may cap each FindItems call below the
        /// view's page size, so the view's offset moves on until no more are available.
        /// </summary>
        private static List<Item> FindAllItems(FolderId folderId, ItemView view)
        {
            List<Item> items = new List<Item>();
            FindItemsResults<Item> page;
            do
            {
                // Example: a folder of 2,500 items, requested with a page size of 2,500 from a
                // server that caps each call at 1,000, is read at offsets 0, 1000 and 2000. These
                // calls return 1000, 1000 and 500 items, and the last page reports no more.
                page = service.FindItems(folderId, view);
                items.AddRange(page.Items);
                // Advancing by the count actually returned, not by the page size, keeps a capped
                // page from skipping items. The caller's view is changed too and ends past the
                // last item. The loop also stops on an empty page, so it cannot spin if the server
                // reports more items but returns none.
                view.Offset += page.Items.Count;
            } while (page.MoreAvailable && page.Items.Count > 0);
            return items;
        }
    }
}
