/*
 * Keeps the presence table's calendar and Lync status columns, and the directory's contact list,
 * up to date from several sources. Calendar lists are cut down to appointments that have not ended
 * and sorted by start time. Each presence row then gets "alarm" plus a detail string when one of
 * its appointments covers the current time, and "N/A" otherwise; the agent's own row also shows or
 * hides pb_CalendarAlarm. A timer pair shows that icon between the start and end of
 * currentO365CalendarAppointment. Background loops, stopped by changing ThreadID_ContactThread or
 * ThreadID_sfbStatusThread, gather contacts into dt_Contacts and refresh sfbStatus. Changes to
 * dt_Contacts and the directory merge run under DTLocker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Lync.Model;

using ElleLix.Office365;
using ElleLix.Office365.Calendar;
using ElleLix.Office365.Outlook;
using ElleLix.AdditionalClasses;
using ElleLix.CRMPopups;
using ElleLix.CRMPopups.GSuite;
using ElleLix.CRMPopups.Office365_GraphAPI;
using ElleLix.CRMPopups.WorkbooksCRM;
using ElleLix.CRMPopups.Freshdesk_CRM;
using ElleLix.CRMPopups.Hubspot_CRM;
using ElleLix.CRMPopups.Pipedrive_CRM;

using LogApp;

namespace ElleLix
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The list is either the agent's own appointments (isUserCalendar true) or appointments of
        /// other people, matched to rows by organizer name. IsGSuiteSender says which calendar
        /// source sent it. The skip rules below keep one source from overwriting a row the other
        /// source owns. A null or empty list does no matching and goes to
        /// setOffice365_ClearCalendar instead.
        /// </summary>
        public void setOffice365Calendar(List<ElleLix.Office365.Calendar.CalendarAppointment> calendarList, bool isUserCalendar, bool IsGSuiteSender)
        {
            try
            {
                // This null check only guards the log line; the emptiness test that follows
                // decides what happens.
                if(calendarList != null)
                {
                    Log4Net.WriteLog("Getting Calendar:" + calendarList.Count + " isUserCalendar:" + isUserCalendar.ToString(), LogType.Developer_Log);
                }
                if (calendarList != null && calendarList.Count > 0)
                {
                    // The shared field is rebuilt on every call, so appointments from an earlier
                    // call never survive into this one.
                    list_CalendarAppointment.Clear();
                    foreach (var item in calendarList)
                    {
                        Log4Net.WriteLog("Getting Calendar Subject:" + item.Subject + " EndTime:" + item.EndTime + " OrganizerName:" + item.OrganizerName, LogType.Developer_Log);
                        // The strict comparison keeps only appointments that have not ended yet.
                        // One ending at 10:00 is dropped at exactly 10:00, but future appointments
                        // are kept even if they have not started.
                        if (DateTime.Now < item.EndTime)
                        {
                            list_CalendarAppointment.Add(item);
                        }
                    }
                    if (list_CalendarAppointment != null)
                    {
                        // DateTime.Compare is negative when x starts first, so the list ends up in
                        // ascending start order. For example, 9:30, 9:00 and 11:00 become 9:00,
                        // 9:30 and 11:00.
                        list_CalendarAppointment.Sort(delegate (ElleLix.Office365.Calendar.CalendarAppointment x, ElleLix.Office365.Calendar.CalendarAppointment y)
                        {
                            return DateTime.Compare(x.StartTime, y.StartTime);
                        });
                    }

                    if (dataTablePresence != null)
                    {
                        Log4Net.WriteLog("FillPresense:" + dataTablePresence.Rows.Count, LogType.Developer_Log);
                        if (dataTablePresence.Rows.Count > 0)
                        {
                            foreach (DataRow row in dataTablePresence.Rows)
                            {
                                // Rows GSuiteHandler reports as showing a GSuite calendar are
                                // updated only by GSuite sends. Other rows already marked "alarm"
                                // are left alone by GSuite sends, so neither source erases the
                                // other's current appointment.
                                if (GSuiteHandler.IsGSuiteCalenderVisible(row))
                                {
                                    if (!IsGSuiteSender)
                                    {
                                        continue;
                                    }
                                }
                                else if(row["o365Calendar"].ToString() == "alarm")
                                {
                                    if(IsGSuiteSender){
                                        continue;
                                    }
                                }
                                string username = row["Name"].ToString();

                                // The extension is read on the UI thread through Invoke for every
                                // row, because this method may run off the UI thread.
                                string currentAgentExt = Get_LBL_AgentExtension();
                                
                                List<CalendarAppointment> matchedCalendarList = null;
                                Log4Net.WriteLog("Getting Calendar Number:" + row["Number"].ToString() + " ext:" + currentAgentExt + " isUserCalendar:" + isUserCalendar.ToString(), LogType.Developer_Log);
                                // This condition means a user calendar updates only the agent's
                                // own row, and a shared list goes on to every row. The agent's own
                                // row is then skipped just below.
                                if (!(row["Number"].ToString() != currentAgentExt && isUserCalendar))
                                {
                                    if (row["Number"].ToString() == currentAgentExt && isUserCalendar)
                                    {
                                        // The agent's own row takes the whole filtered list, with
                                        // no organizer check, because the list is already the
                                        // agent's calendar.
                                        matchedCalendarList = list_CalendarAppointment;
                                    }
                                    else
                                    {
                                        // A shared list must not touch the agent's row. Otherwise
                                        // another person's meeting would set the agent's alarm
                                        // icon.
                                        if (row["Number"].ToString() == currentAgentExt && !isUserCalendar)
                                        {
                                            continue;
                                        }
                                        else if (!isUserCalendar)
                                        {
                                            // Organizer and row name must be equal after
                                            // lower-casing. "ann lee" matches "Ann Lee", but "Lee,
                                            // Ann" or extra spaces do not. If OrganizerName is
                                            // null, ToLower throws, and the outer catch ends the
                                            // whole update.
                                            matchedCalendarList = list_CalendarAppointment.Where(x => x.OrganizerName.ToLower().Equals(username.ToLower())).ToList();
                                        }
                                    }

                                    if (matchedCalendarList == null)
                                    {
                                        if (row["Number"].ToString() == currentAgentExt)
                                        {
                                            // Invoke runs the change on the control's UI thread
                                            // and waits for it to finish. A direct set from a
                                            // worker thread would throw a cross-thread exception.
                                            pb_CalendarAlarm.Invoke(new MethodInvoker(delegate
                                            {
                                                pb_CalendarAlarm.Visible = false;
                                            }));
                                        }
                                        // "N/A" is the value the table uses for a row that has no
                                        // current appointment.
                                        row["o365Calendar"] = "N/A";
                                    }
                                    else if (matchedCalendarList.Count <= 0)
                                    {
                                        if (row["Number"].ToString() == currentAgentExt)
                                        {
                                            pb_CalendarAlarm.Invoke(new MethodInvoker(delegate
                                            {
                                                pb_CalendarAlarm.Visible = false;
                                            }));
                                        }
                                        row["o365Calendar"] = "N/A";
                                    }
                                    else
                                    {
                                        // This can still return null when every matched
                                        // appointment is in the future. That case is handled in
                                        // the else branch as "N/A".
                                        CalendarAppointment matchedCalendarAppointment = setCalendarAppointmentObject(matchedCalendarList);

                                        if (matchedCalendarAppointment != null)
                                        {
                                            if (row["Number"].ToString() == currentAgentExt)
                                            {
                                                pb_CalendarAlarm.Invoke(new MethodInvoker(delegate
                                                {
                                                    pb_CalendarAlarm.Visible = true;
                                                }));

                                            }
                                            // With no location the prefix is just ", ". Subject
                                            // "Standup" with location "Room 2" gives
                                            // "Standup,Location: Room 2,Start Time: …,End Time:
                                            // …", and with no location it gives "Standup, ,Start
                                            // Time: …".
                                            string LocationPrefix = string.IsNullOrWhiteSpace(matchedCalendarAppointment.Location) ? ", " : ",Location: " + matchedCalendarAppointment.Location.Trim();
                                            string o365CalDetail = matchedCalendarAppointment.Subject.Trim() + LocationPrefix + ",Start Time: " + matchedCalendarAppointment.StartTime + ",End Time: " + matchedCalendarAppointment.EndTime;
                                            if (matchedCalendarAppointment.IsGSuiteCalender)
                                            {
                                                o365CalDetail += ",GSuit Calendar";
                                            }
                                            Log4Net.WriteLog("Getting Calendar Loc:" + LocationPrefix, LogType.Developer_Log);
                                            // "alarm" is also the value the GSuite skip rule at
                                            // the top of the loop checks on later calls.
                                            row["o365Calendar"] = "alarm";
                                            row["o365CalendarDetail"] = o365CalDetail;
                                        }
                                        else
                                        {
                                            // The label is read again here and trimmed a second
                                            // time before comparing. The result is the same as
                                            // currentAgentExt.
                                            string currentAgentExt_trim = Get_LBL_AgentExtension();
                                            if (row["Number"].ToString() == currentAgentExt_trim.Trim())
                                            {
                                                pb_CalendarAlarm.Invoke(new MethodInvoker(delegate
                                                {
                                                    pb_CalendarAlarm.Visible = false;
                                                }));
                                            }
                                            row["o365Calendar"] = "N/A";
                                        }
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        Log4Net.WriteLog("FillPresense:NULL", LogType.Developer_Log);
                    }
                }
                else
                {
                    // With no appointments left to match, rows this call is responsible for are
                    // reset rather than left with stale alarms.
                    setOffice365_ClearCalendar(isUserCalendar,IsGSuiteSender);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// Invoke runs the delegate on the UI thread and returns only once it has finished, so ext
        /// is filled in by the time it is returned. On any exception the result is an empty string,
        /// which matches only a row whose Number is empty.
        /// </summary>
        public string Get_LBL_AgentExtension()
        {
            try
            {
                string ext = string.Empty;
                lbl_AgentExtension.Invoke(new MethodInvoker(delegate
                {
                    ext = lbl_AgentExtension.Text.ToString().Trim();
                }));
                return ext;
            }
            catch(Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
                return "";
            }
        }

        /// <summary>
        /// This uses the same GSuite skip rules as setOffice365_ClearCalendar's caller. A user
        /// calendar resets only the agent's own row and hides the icon, while a shared list resets
        /// every other row. If dataTablePresence is null, the Rows access throws and the exception
        /// is logged.
        /// </summary>
        public void setOffice365_ClearCalendar(bool isUserCalendar, bool IsGSuiteSender)
        {
            try
            {
                Log4Net.WriteLog("FillPresense:" + dataTablePresence.Rows.Count, LogType.Developer_Log);
                foreach (DataRow row in dataTablePresence.Rows)
                {
                    if (GSuiteHandler.IsGSuiteCalenderVisible(row))
                    {
                        if (!IsGSuiteSender)
                        {
                            continue;
                        }
                    }
                    else if(row["o365Calendar"].ToString() == "alarm")
                    {
                        if(IsGSuiteSender)
                        {
                            continue;
                        }
                    }
                    string ext = string.Empty;
                    // The label text is read on the UI thread for each row, just as
                    // Get_LBL_AgentExtension does.
                    lbl_AgentExtension.Invoke(new MethodInvoker(delegate
                    {
                        ext = lbl_AgentExtension.Text.ToString().Trim();
                    }));
                    // Rows that match neither branch, such as the agent's row during a shared
                    // clear, keep their current value.
                    if (row["Number"].ToString() != ext && !isUserCalendar)
                    {
                        row["o365Calendar"] = "N/A";
                    }
                    else if(row["Number"].ToString() == ext && isUserCalendar)
                    {
                        row["o365Calendar"] = "N/A";
                        pb_CalendarAlarm.Invoke(new MethodInvoker(delegate
                        {
                            pb_CalendarAlarm.Visible = false;
                        }));
                    }
                }
            }
            catch(Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// This returns the appointment whose half-open range [StartTime, EndTime) contains now,
        /// choosing the earliest start. For example, with A 9:00–11:00 and B 9:30–10:00 at 9:45, A
        /// is returned. Because of &lt;=, equal starts go to the later item in the list. It returns
        /// null when nothing covers now. The guard checks the shared field, not the parameter.
        /// </summary>
        private CalendarAppointment setCalendarAppointmentObject(List<CalendarAppointment> list)
        {
            try
            {
                if (list_CalendarAppointment != null)
                {
                    ElleLix.Office365.Calendar.CalendarAppointment o365CalendarAppointment = null;

                    foreach (var item in list)
                    {
                        // Each item has its own try block, so one bad entry is logged and the scan
                        // carries on with the rest.
                        try
                        {
                            Log4Net.WriteLog("Getting Calendar StartTime:" + item.StartTime + " EndTime:" + item.EndTime, LogType.Developer_Log);
                            if (DateTime.Now >= item.StartTime && DateTime.Now < item.EndTime)
                            {
                                if (o365CalendarAppointment != null)
                                {
                                    Log4Net.WriteLog("Getting Calendar StartTime:" + item.StartTime + " o365CalendarAppointment:" + o365CalendarAppointment.StartTime, LogType.Developer_Log);
                                    if (item.StartTime <= o365CalendarAppointment.StartTime)
                                    {
                                        o365CalendarAppointment = item;
                                    }
                                }
                                else
                                {
                                    o365CalendarAppointment = item;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
                        }
                    }
                    if (o365CalendarAppointment != null)
                    {
                        return o365CalendarAppointment;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
            return null;
        }

        /// <summary>
        /// Timer control is always done on the UI thread; off-thread calls re-invoke this same
        /// method there. A future start hides the icon and arms the timer for the start. For
        /// example, a start 90 seconds away gives Interval 90000. An appointment already started is
        /// handed to endCalendarAppointmentTimer.
        /// </summary>
        private void startCalendarAppointmentTimer()
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new startCalendarTimerDelegate(startCalendarAppointmentTimer));
                }
                else
                {
                    if (DateTime.Now < currentO365CalendarAppointment.StartTime)
                    {
                        try
                        {
                            // The timer is stopped before its interval changes, and any exception
                            // from Stop is ignored so re-arming still happens.
                            timerCalendarAppointment.Stop();
                        }
                        catch { }
                        
                        pb_CalendarAlarm.Visible = false;
                        timerCalendarAppointment.Interval = (int)currentO365CalendarAppointment.StartTime.Subtract(DateTime.Now).TotalMilliseconds;
                        timerCalendarAppointment.Enabled = true;
                        timerCalendarAppointment.Start();
                    }
                    else
                    {
                        endCalendarAppointmentTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// The timer is disabled first. It is armed again only if now lies strictly between start
        /// and end, with the icon shown and the interval set to the time left until EndTime.
        /// Otherwise the timer stays off.
        /// </summary>
        private void endCalendarAppointmentTimer()
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new startCalendarTimerDelegate(endCalendarAppointmentTimer));
                }
                else
                {
                    timerCalendarAppointment.Enabled = false;

                    if (DateTime.Now > currentO365CalendarAppointment.StartTime && DateTime.Now < currentO365CalendarAppointment.EndTime)
                    {
                        pb_CalendarAlarm.Visible = true;

                        try
                        {
                            timerCalendarAppointment.Stop();
                        }
                        catch { }

                        // For example, an end 25 minutes away gives 1,500,000 ms, so the next Tick
                        // arrives when the appointment ends.
                        timerCalendarAppointment.Interval = (int)currentO365CalendarAppointment.EndTime.Subtract(DateTime.Now).TotalMilliseconds;
                        timerCalendarAppointment.Enabled = true;
                        timerCalendarAppointment.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// A Tick during the appointment shows the icon and re-arms the timer for the end. A Tick
        /// at or after EndTime hides the icon and leaves the timer as it was;
        /// endCalendarAppointmentTimer already disabled it when arming for the end.
        /// </summary>
        private void timerCalendarAppointment_Tick(object sender, EventArgs e)
        {
            try
            {
                if (DateTime.Now >= currentO365CalendarAppointment.StartTime && DateTime.Now < currentO365CalendarAppointment.EndTime)
                {
                    pb_CalendarAlarm.Visible = true;
                    endCalendarAppointmentTimer();
                }
                else if (DateTime.Now >= currentO365CalendarAppointment.EndTime)
                {
                    pb_CalendarAlarm.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// This returns true while any enabled contact source still has contacts not yet shown.
        /// loadContacts keeps polling while it is true. Every branch only sets true, so the else-if
        /// order does not change the result. An exception gives false, which ends the polling loop.
        /// </summary>
        private static bool Get_isContacts()
        {
            bool isContacts = false;
            try
            {
                if (Office365Controller.isOffice365Enabled)
                {
                    // This check is separate from the chain below, so Lync or Outlook contacts not
                    // yet loaded keep polling going even after Office365Controller reports
                    // Updated_ToGUI.
                    if (!LyncHelper.isContactLoaded || !OutlookHelper.isContactLoaded)
                    {
                        isContacts = true;
                    }
                }
                if (Office365Controller.isOffice365Enabled && Office365Controller.ContactsState != DataLoadingState.Updated_ToGUI)
                {
                    isContacts = true;
                }
                else if (GSuiteHandler.isGSuiteEnabled && GSuiteHandler.isContactLoaded_OnGUI == false)
                {
                    isContacts = true;
                }
                else if (MicrosoftDynamics365_CRMClass.isMSDynamic365_Enabled && MicrosoftDynamics365_CRMClass.ContactsState != DataLoadingState.Updated_ToGUI)
                {
                    isContacts = true;
                }
                else if (WorkbookData_GetAndLoad.isWorkbooks_Enabled && WorkbookData_GetAndLoad.isContactsLoaded == false)
                {
                    isContacts = true;
                }
                else if (FreshdeskController.isFreshdesk_Enabled && FreshdeskController.ContactsState == DataLoadingState.None)
                {
                    isContacts = true;
                }
                else if (HubSpotController.isHubSpot_Enabled && HubSpotController.ContactsState == DataLoadingState.None)
                {
                    isContacts = true;
                }
                else if (Pipedrive_Controller.isPipedrive_Enabled && Pipedrive_Controller.ContactsState == DataLoadingState.None)
                {
                    isContacts = true;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
                isContacts = false;
            }
            return isContacts;
        }

        /// <summary>
        /// This is the thread entry point. obj must be a boxed long, or the cast throws and the
        /// thread logs the error and ends. The loop runs while contacts are pending and this
        /// thread's id still equals ThreadID_ContactThread. Giving that field a new id makes an
        /// older loop exit at its next check.
        /// </summary>
        private void loadContacts(object obj)
        {
            try
            {
                long ThreadID = (long)obj;

                if (dt_Contacts == null)
                {
                    setContactsDataTable();
                }

                // The Office365ContactInterval setting is in minutes. A missing or non-numeric
                // value throws, is caught by the outer handler, and stops any loading.
                int intervalTime = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Office365ContactInterval"].Trim());
                System.Threading.Thread.Sleep(500);
                bool isContacts = Get_isContacts();

                while (isContacts && ThreadID == ThreadID_ContactThread)
                {
                    try
                    {
                        getContacts();
                        // An interval below 1 means a single pass with no polling.
                        if (intervalTime < 1)
                            break;

                        // The check is repeated before the sleep, so the loop exits only after one
                        // more full sleep. For example, an interval of "5" gives 300,000 ms
                        // between passes.
                        isContacts = Get_isContacts();
                        System.Threading.Thread.Sleep(intervalTime * 60 * 1000);
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// Each source's helper returns only contacts not yet loaded and sets its own loaded flag.
        /// A later pass therefore adds only what earlier passes missed. Those flags are what keep
        /// setOffice365Contacts from adding the same rows twice, because it appends to dt_Contacts.
        /// </summary>
        private void getContacts()
        {
            try
            {
                Log4Net.WriteLog("Directory Tab is Reloading. Getting Contacts.", LogType.Developer_Log);

                List<GenericContactUser> allContacts = new List<GenericContactUser>();
                if (Office365Controller.isOffice365Enabled)
                {
                    List<GenericContactUser> o365Contacts = getOffice365Contacts();
                    if (o365Contacts != null && o365Contacts.Count > 0)
                    {
                        allContacts.AddRange(o365Contacts);
                    }
                }

                if(GSuiteHandler.isGSuiteEnabled)
                {
                    List<GenericContactUser> gSuiteContacts = getGSuiteContacts();
                    if (gSuiteContacts != null && gSuiteContacts.Count > 0)
                    {
                        allContacts.AddRange(gSuiteContacts);
                    }
                }
                if(WorkbookData_GetAndLoad.isWorkbooks_Enabled)
                {
                    List<GenericContactUser> workbook_Contacts = getWorkbooksContacts();
                    if (workbook_Contacts != null && workbook_Contacts.Count > 0)
                    {
                        allContacts.AddRange(workbook_Contacts);
                    }
                }

                if (allContacts != null)
                {
                    // setOffice365Contacts is called even when the list is empty, so the directory
                    // is merged and refreshed on every pass.
                    setOffice365Contacts(allContacts);
                }

                Log4Net.WriteLog("Directory Tab Reloading Completed. Contacts Loaded on GUI.", LogType.Developer_Log);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// Lync contacts are read only from a signed-in client with a contact manager, and Outlook
        /// contacts only when isOutlookContact is set. Each loaded flag is set only after a
        /// non-empty result, so an empty read is tried again on the next pass.
        /// </summary>
        private List<GenericContactUser> getOffice365Contacts()
        {
            List<GenericContactUser> userList = new List<GenericContactUser>();
            try
            {
                if (Office365Controller.isOffice365Enabled)
                {
                    if (isSFBContact)
                    {
                        if (!LyncHelper.isContactLoaded && sfb_Client != null && sfb_Client.State != ClientState.Invalid && sfb_Client.State == ClientState.SignedIn && sfb_ContactMgr != null)
                        {
                            List<ElleLix.Office365.GenericContactUser> users = LyncHelper.getListOfContactsUser(sfb_ContactMgr);
                            if (users != null && users.Count > 0)
                            {
                                userList.AddRange(users);
                                LyncHelper.isContactLoaded = true;
                            }
                        }
                    }

                    if (isOutlookContact)
                    {
                        if (!OutlookHelper.isContactLoaded)
                        {
                            List<ElleLix.Office365.GenericContactUser> users = OutlookHelper.getListOfLocalOutlookContacts();
                            if (users != null && users.Count > 0)
                            {
                                userList.AddRange(users);
                                OutlookHelper.isContactLoaded = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
            return userList;
        }

        private List<GenericContactUser> getMSDynamicContacts()
        {
            return new List<GenericContactUser>();
        }

        /// <summary>
        /// If the web load has not finished, the GSuite read timer is started and whatever
        /// GSuite_Contacts_List holds now is used. Copying into a new list keeps this batch
        /// separate from later changes to the handler's list. An empty list leaves
        /// isContactLoaded_OnGUI false, so Get_isContacts keeps the loop polling until contacts
        /// arrive.
        /// </summary>
        private List<GenericContactUser> getGSuiteContacts()
        {
            List<GenericContactUser> userList = new List<GenericContactUser>();
            try
            {
                if (GSuiteHandler.isGSuiteEnabled)
                {
                    if(GSuiteHandler.isContactLoaded_FromWeb == false)
                    {
                        gSuiteHandler.ReadGSuiteData_StartTimer();
                    }

                    if (GSuiteHandler.isGSuiteContactsAllowed && GSuiteHandler.isContactLoaded_OnGUI == false)
                    {
                        List<GenericContactUser> users = new List<GenericContactUser>(GSuiteHandler.GSuite_Contacts_List);
                        if (users != null && users.Count > 0)
                        {
                            userList.AddRange(users);
                            GSuiteHandler.isContactLoaded_OnGUI = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
            return userList;
        }

        private List<GenericContactUser> getWorkbooksContacts()
        {
            List<GenericContactUser> userList = new List<GenericContactUser>();
            try
            {
                if (WorkbookData_GetAndLoad.isWorkbooks_Enabled)
                {
                    // A new loader is made on each pass, bound to this form.
                    WorkbookData_GetAndLoad workbookData_GetAndLoad = new WorkbookData_GetAndLoad(this);
                    List<GenericContactUser> users = workbookData_GetAndLoad.GetWorkbookData();
                    // The workbook data is fetched even when contacts are not allowed. In that
                    // case only the result is discarded. GetWorkbookData sets the loaded flag, so
                    // later passes get an empty list and append nothing again.
                    if (WorkbookData_GetAndLoad.isWorkbooks_ContactsAllowed && users != null && users.Count > 0)
                    {
                        userList.AddRange(users);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
            return userList;
        }

        /// <summary>
        /// CRM integrations call this to add their contacts under the IntegrationCRM label to
        /// ContactsMerger's merged set. The directory view is then rebuilt from that set,
        /// dt_DirectoryTable and dt_Contacts. DTLocker is the same lock setOffice365Contacts uses,
        /// so the two never change or read dt_Contacts at the same time.
        /// </summary>
        public void MergeContatsToDir(List<GenericContactUser> userList, string IntegrationCRM)
        {
            try
            {
                lock (DTLocker)
                {
                    Log4Net.WriteLog("Merging Contacts To Dir. CRM: [ " + IntegrationCRM + " ] ", LogType.Developer_Log);
                    ContactsMerger.Add_MergedContacts(ContactsMerger.GetContactsForMerger(userList), IntegrationCRM);

                    DataTable dt = ContactsMerger.mergeContactsData(ContactsMerger.MergedContactsToDir, dt_DirectoryTable, dt_Contacts);
                    updateDirectoryForm(dt);
                }

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// This replaces any existing dt_Contacts with an empty three-column table. loadContacts
        /// calls it only when the table is still null.
        /// </summary>
        public void setContactsDataTable()
        {
            try
            {
                dt_Contacts = new DataTable();
                dt_Contacts.Columns.Add("DirectoryName", typeof(string));
                dt_Contacts.Columns.Add("Number", typeof(string));
                dt_Contacts.Columns.Add("NumberType", typeof(string));
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        /// <summary>
        /// This sorts the batch by DisplayName using culture-aware string comparison and appends
        /// one dt_Contacts row per non-blank number. The batch is sorted, but rows from earlier
        /// passes stay ahead of it. The type text drops every "Phone" in NumberType and puts
        /// UserType in front. For example, UserType "U" with "MobilePhone" gives "U : Mobile", and
        /// plain "Phone" gives just "U".
        /// </summary>
        public void setOffice365Contacts(List<GenericContactUser> userList)
        {
            try
            {
                userList.Sort(delegate (GenericContactUser x, GenericContactUser y)
                {
                    return string.Compare(x.DisplayName, y.DisplayName);
                });
                lock (DTLocker)
                {
                foreach (var u in userList)
                {
                    if (u.getContactNumbers() != null && u.getContactNumbers().Count > 0)
                    {
                        // Null numbers are filtered out here, and blank or whitespace ones are
                        // skipped just below, so the directory never gets an empty Number cell.
                        foreach (var num in u.getContactNumbers().Where(x => x.DisplayNumber != null).ToList())
                        {
                            if (!string.IsNullOrWhiteSpace(num.DisplayNumber))
                            {
                                DataRow dr = dt_Contacts.NewRow();
                                dr["DirectoryName"] = u.DisplayName;
                                dr["Number"] = num.DisplayNumber;
                                string numType = num.NumberType.Replace("Phone", "").Trim();
                                if (string.IsNullOrWhiteSpace(numType))
                                {
                                    numType = u.UserType;
                                }
                                else
                                {
                                    numType = u.UserType + " : " + numType;
                                }
                                dr["NumberType"] = numType;
                                dt_Contacts.Rows.Add(dr);
                            }
                        }
                    }
                }
                // The merge and form update happen inside the lock, so the directory view is built
                // from a dt_Contacts that no other thread is changing.
                DataTable dt = ContactsMerger.mergeContactsData(ContactsMerger.MergedContactsToDir, dt_DirectoryTable, dt_Contacts);
                updateDirectoryForm(dt);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        public DataTable mergeDirectoryAndOffice365Contacts()
        {
            return null;
        }

        #region  sfb

        public string SelfSipAddress { get; private set; }

        /// <summary>
        /// This is the Lync polling thread's entry point. The objSfb lock allows only one loop at a
        /// time, so a newly started thread waits until the old one sees its id replaced after the
        /// old one's sleep. Each pass sleeps SFBInterval seconds, restarts the client when it is
        /// missing or invalid, and refreshes statuses once the client is signed in. For example,
        /// "10" means a pass every 10 seconds.
        /// </summary>
        public void LoadSFB(object obj)
        {
            try
            {
                long ThreadID = (long)obj;
                lock (objSfb)
                {
                    int intervalTime = int.Parse(System.Configuration.ConfigurationManager.AppSettings["SFBInterval"].Trim());
                    if (intervalTime > 0)
                    {
                        isrunning = true;
                    }
                    while (ThreadID == ThreadID_sfbStatusThread)
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(intervalTime * 1000);
                            if (sfb_Client == null || sfb_Client.State == ClientState.Invalid)
                            {
                                StartSFB();
                            }
                            if (sfb_Client != null && sfb_Client.State != ClientState.Invalid && sfb_Client.State == ClientState.SignedIn && sfb_ContactMgr != null)
                            {
                                Bind_SFBOnlineUsers();
                            }
                        }
                        catch (Exception ex)
                        {
                            Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        public void OnContactSearched(GenericContactUser ulist)
        {
            try
            {
                // Single quotes are doubled so a name like O'Neil stays a valid DataTable filter
                // literal. The match is an exact equality on Name.
                var filteredUserRow = dataTablePresence.Select("Name ='" + (ulist.DisplayName ?? string.Empty).Replace("'", "''") + "'");
                if (filteredUserRow != null && filteredUserRow.Length != 0)
                {
                    foreach (System.Data.DataRow row in filteredUserRow)
                    {
                        // Rows matched by name are updated from the searched contact, but the
                        // agent's own row always takes the signed-in client's own availability
                        // instead.
                        string sfb_Ext = row["Number"].ToString().Trim();
                        string Name = row["Name"].ToString().Trim();
                        if (!lbl_AgentExtension.Text.Trim().Equals(sfb_Ext))
                        {
                            if (ulist != null)
                            {
                                // "Available" or Free maps to online, Offline to offline, and Busy
                                // to busy. Every other availability, including the Away kinds and
                                // FreeIdle, is shown as away.
                                if (ulist.UserStatus == "Available" || ulist.UserStatus == ContactAvailability.Free.ToString())
                                {
                                    row["sfbStatus"] = "sfb_uOnline";
                                }
                                else if (ulist.UserStatus == ContactAvailability.Offline.ToString())
                                {
                                    row["sfbStatus"] = "sfb_uOffline";
                                }
                                else if (ulist.UserStatus == ContactAvailability.Busy.ToString())
                                {
                                    row["sfbStatus"] = "sfb_uBusy";
                                }
                                else if (ulist.UserStatus.Equals(ContactAvailability.TemporarilyAway.ToString()))
                                {
                                    row["sfbStatus"] = "sfb_uAway";
                                }
                                else if (ulist.UserStatus.Equals(ContactAvailability.Away.ToString()))
                                {
                                    row["sfbStatus"] = "sfb_uAway";
                                }
                                else if (ulist.UserStatus.Equals(ContactAvailability.FreeIdle.ToString()))
                                {
                                    row["sfbStatus"] = "sfb_uAway";
                                }
                                else
                                {
                                    row["sfbStatus"] = "sfb_uAway";
                                }
                            }
                            else
                            {
                                row["sfbStatus"] = "";
                            }
                        }
                        else
                        {
                            // The agent's status is read live from the client's own contact and
                            // handed to setSfb_CurrentAgentStatus together with the row.
                            ContactAvailability sfbObj = (ContactAvailability)sfb_Client.Self.Contact.GetContactInformation(ContactInformationType.Availability);
                            string currentAgentStatues = sfbObj.ToString().Trim();
                            setSfb_CurrentAgentStatus(currentAgentStatues, row);
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every presence row is rebuilt from the client's current contact list, using the same
        /// status mapping as OnContactSearched. A row whose name matches no contact gets an empty
        /// sfbStatus, so it shows no status instead of keeping an old one.
        /// </summary>
        private void Bind_SFBOnlineUsers()
        {
            try
            {
                LyncHelper.getListOfSkypeUserDetail(sfb_ContactMgr, isOffice365Contact);
                List<GenericContactUser> userList = LyncHelper.getListOfContactsUser(sfb_ContactMgr);
                foreach (System.Data.DataRow row in dataTablePresence.Rows)
                {
                    string sfb_Ext = row["Number"].ToString().Trim();
                    string Name = row["Name"].ToString().Trim();
                    if (!lbl_AgentExtension.Text.Trim().Equals(sfb_Ext))
                    {
                        GenericContactUser ulist = null;
                        try
                        {
                            // This takes the first contact whose DisplayName contains the row
                            // name, case-sensitive. "Ann" matches "Annabel Smith" if that comes
                            // first. When nothing matches, First throws, the empty catch absorbs
                            // it, and ulist stays null.
                            ulist = userList.First(u => u.DisplayName.Contains(Name));//we have to make sure this name in list.
                        }
                        catch (Exception)
                        {
                        }

                        if (ulist != null)
                        {
                            if (ulist.UserStatus == "Available" || ulist.UserStatus == ContactAvailability.Free.ToString())
                            {
                                row["sfbStatus"] = "sfb_uOnline";
                            }
                            else if (ulist.UserStatus == ContactAvailability.Offline.ToString())
                            {
                                row["sfbStatus"] = "sfb_uOffline";
                            }
                            else if (ulist.UserStatus == ContactAvailability.Busy.ToString())
                            {
                                row["sfbStatus"] = "sfb_uBusy";
                            }
                            else if (ulist.UserStatus.Equals(ContactAvailability.TemporarilyAway.ToString()))
                            {
                                row["sfbStatus"] = "sfb_uAway";
                            }
                            else if (ulist.UserStatus.Equals(ContactAvailability.Away.ToString()))
                            {
                                row["sfbStatus"] = "sfb_uAway";
                            }
                            else if (ulist.UserStatus.Equals(ContactAvailability.FreeIdle.ToString()))
                            {
                                row["sfbStatus"] = "sfb_uAway";
                            }
                            else
                            {
                                row["sfbStatus"] = "sfb_uAway";
                            }
                        }
                        else
                        {
                            row["sfbStatus"] = "";
                        }
                    }
                    else
                    {
                        // The agent's own row skips the contact list and uses the signed-in
                        // client's own availability.
                        ContactAvailability sfbObj = (ContactAvailability)sfb_Client.Self.Contact.GetContactInformation(ContactInformationType.Availability);
                        string currentAgentStatues = sfbObj.ToString().Trim();
                        setSfb_CurrentAgentStatus(currentAgentStatues, row);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error_Log);
            }
        }

        #endregion sfb
    }
}
