/*
 * Pushes Microsoft Teams presence into the main form's presence grid and into the agent's own
 * status picture. Each method that touches the form first checks InvokeRequired and re-invokes
 * itself on the UI thread, so background threads can call it directly. Set_TeamsStatus_All_Rows
 * walks the shared frmMain.dataTablePresence rows and matches each row to a user by display name.
 * It writes a status key into the TeamsStatus column and hands the agent's own row to
 * SetTeams_CurrentAgentStatus, which also swaps the status image. Show_colTeamsStatus only toggles
 * whether that column is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LogApp;
using ElleLix.Office365;
using System.Windows.Forms;

namespace ElleLix.CRMPopups.Office365_GraphAPI
{
    public class MainGuiHandlerFor_TeamsPresence
    {
        /// <summary>
        /// This is the form that every method writes to. It must come through the constructor
        /// before any other call, because each invoke check dereferences it.
        /// </summary>
        private frmMain mainfrm;


        public MainGuiHandlerFor_TeamsPresence(frmMain frm)
        {
            try
            {
                mainfrm = frm;

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }
        }


        /// <summary>
        /// delegate
        /// </summary>
        private delegate void dShowCol(bool _IsShow);
        /// <summary>
        /// Shows or hides the Teams status column. RebuildColumns then makes the list apply the new
        /// IsVisible value.
        /// </summary>
        public void Show_colTeamsStatus(bool IsShow)
        {
            try
            {


                // Invoke blocks until the UI thread has run this same method with the same
                // argument, and that run takes the else branch.
                if (this.mainfrm.InvokeRequired)
                    mainfrm.Invoke(new dShowCol(Show_colTeamsStatus), new object[] { IsShow });
                else
                {


                    mainfrm.userControlPresenceList1.colTeamsStatus.IsVisible = IsShow;
                    mainfrm.userControlPresenceList1.dlv_data.RebuildColumns();
                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }
        }





        #region Set Rows with Teams Status




        /// <summary>
        /// delegate Grid Row TeamsStatus
        /// </summary>
        private delegate void dSet_TeamsStatus_Rows(List<GenericContactUser> _userList);
        /// <summary>
        /// Set Teams Status
        /// </summary>
        public void Set_TeamsStatus_All_Rows(List<GenericContactUser> userList)
        {
            try
            {
                if (this.mainfrm.InvokeRequired)
                    mainfrm.Invoke(new dSet_TeamsStatus_Rows(Set_TeamsStatus_All_Rows), new object[] { userList });
                else

                {

                    Log4Net.WriteLog("Setting Users Presence on GUI.", LogType.CreateContact);


                    // This is the dataTablePresence column that receives MSTeams_Online,
                    // MSTeams_Offline, MSTeams_Busy, MSTeams_Away or an empty string.
                    var _Status = "TeamsStatus";




                    // An exception in any row reaches the outer catch, so the rows after a failing
                    // one keep their previous status.
                    foreach (DataRow existingRandomExtRow in frmMain.dataTablePresence.Rows)
                    {

                        // Number identifies the agent's own row, and Name is the key used to find
                        // the Teams user.
                        var _Ext = existingRandomExtRow["Number"].ToString().Trim();
                        var _name = existingRandomExtRow["Name"].ToString().Trim();


                        GenericContactUser _teamUser = null;

                        try
                        {
                            // Matches the first user whose DisplayName equals the row name. A row
                            // with an empty name matches no user. First throws when nothing matches,
                            // and that exception is swallowed to leave _teamUser null.
                            _teamUser = userList.First(u => _name.Length > 0 && u.DisplayName != null && u.DisplayName.Trim() == _name);


                        }
                        catch (Exception)
                        {

                        }



                        // Every row except the agent's own extension, compared as trimmed text
                        // with lbl_AgentExtension, gets only the grid value. Such a row with no
                        // matching user is cleared to an empty string.
                        if (!mainfrm.lbl_AgentExtension.Text.Trim().Equals(_Ext))
                        {


                            if (_teamUser != null)
                            {
                                // UserStatus is compared case-sensitively with the
                                // Availability_MSTeams names. For example, BeRightBack becomes
                                // MSTeams_Away and BusyIdle becomes MSTeams_Busy. Any other value,
                                // including DoNotDisturb, also becomes MSTeams_Away.
                                if (_teamUser.UserStatus == Availability_MSTeams.Available.ToString() || _teamUser.UserStatus == Availability_MSTeams.AvailableIdle.ToString())
                                {
                                    existingRandomExtRow[_Status] = @"MSTeams_Online";
                                }
                                else if (_teamUser.UserStatus == Availability_MSTeams.Offline.ToString())
                                {
                                    existingRandomExtRow[_Status] = @"MSTeams_Offline";
                                }
                                else if (_teamUser.UserStatus == Availability_MSTeams.Busy.ToString() || _teamUser.UserStatus == Availability_MSTeams.BusyIdle.ToString())
                                {
                                    existingRandomExtRow[_Status] = @"MSTeams_Busy";
                                }
                                else if (_teamUser.UserStatus == Availability_MSTeams.Away.ToString() || _teamUser.UserStatus == Availability_MSTeams.BeRightBack.ToString())
                                {
                                    existingRandomExtRow[_Status] = @"MSTeams_Away";
                                }
                                else
                                {
                                    existingRandomExtRow[_Status] = @"MSTeams_Away";
                                }
                            }
                            else
                            {
                                existingRandomExtRow[_Status] = @"";

                            }

                        }
                        else
                        {
                            // The agent's own row is left unchanged when no Teams user matches its
                            // name.
                            if (_teamUser != null)
                            {
                                SetTeams_CurrentAgentStatus(_teamUser.UserStatus, existingRandomExtRow);
                            }
                        }


                    }



                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }

        }

        /// <summary>
        /// delegate SetTeams_CurrentAgentStatus
        /// </summary>
        private delegate void dSetTeams_CurrentAgentStatus(string _status, DataRow _currentExtRow);
        /// <summary>
        /// SetTeams_CurrentAgentStatus
        /// </summary>
        private void SetTeams_CurrentAgentStatus(string status, DataRow currentExtRow)
        {
            try
            {

                // Set_TeamsStatus_All_Rows calls this while already on the UI thread, so the
                // invoke branch serves only other threads. It uses the same mapping as the grid
                // and also sets the pb_sfbStatus image. DoNotDisturb still writes MSTeams_Away
                // into the row but gets its own image.
                if (this.mainfrm.InvokeRequired)
                    mainfrm.Invoke(new dSetTeams_CurrentAgentStatus(SetTeams_CurrentAgentStatus), new object[] { status, currentExtRow });
                else

                {


                    var _Status = "TeamsStatus";



                    if (status == Availability_MSTeams.Available.ToString()|| status == Availability_MSTeams.AvailableIdle.ToString())
                    {
                        currentExtRow[_Status] = @"MSTeams_Online";
                        mainfrm.pb_sfbStatus.Image = ElleLix.Properties.Resources.sfb_online;
                    }
                    else if (status == Availability_MSTeams.Offline.ToString())
                    {
                        currentExtRow[_Status] = @"MSTeams_Offline";
                        mainfrm.pb_sfbStatus.Image = ElleLix.Properties.Resources.sfb_offline;
                    }
                    else if (status == Availability_MSTeams.Busy.ToString() || status == Availability_MSTeams.BusyIdle.ToString())
                    {
                        currentExtRow[_Status] = @"MSTeams_Busy";
                        mainfrm.pb_sfbStatus.Image = ElleLix.Properties.Resources.sfb_busy;
                    }
                    else if (status == Availability_MSTeams.Away.ToString() || status == Availability_MSTeams.BeRightBack.ToString())
                    {
                        currentExtRow[_Status] = @"MSTeams_Away";
                        mainfrm.pb_sfbStatus.Image = ElleLix.Properties.Resources.sfb_away;
                    }
                    else if (status == Availability_MSTeams.DoNotDisturb.ToString())
                    {
                        currentExtRow[_Status] = @"MSTeams_Away";
                        mainfrm.pb_sfbStatus.Image = ElleLix.Properties.Resources.sfb_DoNotDisturb;
                    }
                    else
                    {
                        currentExtRow[_Status] = @"MSTeams_Away";
                        mainfrm.pb_sfbStatus.Image = ElleLix.Properties.Resources.sfb_away;
                    }
                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }
        }



        #endregion

    }
}
