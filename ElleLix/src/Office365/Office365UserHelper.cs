/*
 * Lists the users of an Office 365 tenant by running MSOnline PowerShell commands in-process and
 * maps each returned object to a GenericContactUser. ExcutePowershellCommands opens a runspace
 * with the MSOnline module and signs in with the address and password held by frmMain. It then
 * runs Connect-MsolService followed by Get-MsolUser in the same runspace and returns the objects
 * of the last command that completed. GetListOfOfficeUsers turns those objects into records tagged
 * Office365 User, and returns null when there is no output or when an exception reaches it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Threading;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Group;

namespace ElleLix.Office365
{
    public class Office365UserHelper
    {
        public static bool isContactLoaded = false;
        public Office365UserHelper()
        {

        }
        /// <summary>
        /// Returns null for missing credentials, empty output or any exception outside the
        /// per-object handling; otherwise it adds one record for each object that maps without
        /// error.
        /// </summary>
        public static List<GenericContactUser> GetListOfOfficeUsers()
        {

            try
            {

                Collection<PSObject> PSOutput = ExcutePowershellCommands();
                try
                {
                    if (PSOutput != null && PSOutput.Count > 0)
                    {

                        List<GenericContactUser> Office365Users = new List<GenericContactUser> { };

                        foreach (PSObject psObj in PSOutput)
                        {

                            try
                            {

                                GenericContactUser contactUser = new GenericContactUser();

                                // Each property is checked for presence and for a null value
                                // before it is read. The DisplayName read uses the Lync enum
                                // member's name, which is the same text as the property checked.
                                if (psObj.Properties["DisplayName"] != null && psObj.Properties["DisplayName"].Value != null)
                                {

                                    contactUser.DisplayName = psObj.Properties[Microsoft.Lync.Model.ContactInformationType.DisplayName.ToString()].Value.ToString();
                                }
                                if (psObj.Properties["UserPrincipalName"] != null && psObj.Properties["UserPrincipalName"].Value != null)
                                {

                                    contactUser.UserPrincipalName = psObj.Properties["UserPrincipalName"].Value.ToString();
                                }
                                if (psObj.Properties["MobilePhone"] != null && psObj.Properties["MobilePhone"].Value != null)
                                {
                                    contactUser.setContactNumber(psObj.Properties["MobilePhone"].Value.ToString(), "MobilePhone");
                                }
                                if (psObj.Properties["PhoneNumber"] != null && psObj.Properties["PhoneNumber"].Value != null)
                                {
                                    contactUser.setContactNumber(psObj.Properties["PhoneNumber"].Value.ToString(), "PhoneNumber");
                                }
                                // The Office property is stored through setContactNumber with the
                                // label Office, alongside the phone numbers.
                                if (psObj.Properties["Office"] != null && psObj.Properties["Office"].Value != null)
                                {
                                    contactUser.setContactNumber(psObj.Properties["Office"].Value.ToString(), "Office");
                                }
                                contactUser.UserType = "Office365 User";
                                Office365Users.Add(contactUser);
                            }
                            catch (Exception ex)
                            {
                                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                            }

                        }

                        return Office365Users;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {

                }
                finally
                {

                    PSOutput = null;
                }
            }
            catch (Exception Ex)
            {

                // Exceptions rethrown by ExcutePowershellCommands end up here and are logged.
                LogApp.Log4Net.WriteLog(Ex.ToString(), LogApp.LogType.Error);
            }
            // Reached after the empty inner catch swallows an exception or the outer catch logs
            // one.
            return null;
        }
        /// <summary>
        /// Returns null when the credentials are blank or when either command writes to its error
        /// stream; exceptions outside the per-command try are rethrown to the caller.
        /// </summary>
        public static Collection<PSObject> ExcutePowershellCommands()
        {
            try
            {
                if (String.IsNullOrWhiteSpace(frmMain.UserOffice365Address) || String.IsNullOrWhiteSpace(frmMain.UserOffice365Password))
                {
                    return null;
                }

                Collection<PSObject> PSOutput = null;
                InitialSessionState iss = InitialSessionState.CreateDefault();

                // The Msol commands below resolve only if the MSOnline module can be loaded on
                // this machine.
                iss.ImportPSModule(new[] { "MSOnline" });


                // PSCredential takes the password as a SecureString, so the password is copied in
                // one character at a time.
                SecureString passwordSecure = new SecureString();
                foreach (char c in frmMain.UserOffice365Password)
                {
                    passwordSecure.AppendChar(c);
                }
                PSCredential credential = new PSCredential(frmMain.UserOffice365Address, passwordSecure);

                Command conncess = new Command("Connect-MsolService");
                conncess.Parameters.Add(new CommandParameter("Credential", credential));
                Command cmd = new Command("Get-MsolUser");

                // Both commands run in this one runspace, so Get-MsolUser uses the session that
                // Connect-MsolService set up.
                using (Runspace runspace = RunspaceFactory.CreateRunspace(iss))
                {

                    // The runspace opens in the background and the loop polls its state every 100
                    // ms. It stops on Opened and also on Closing, Closed or Broken, and the
                    // commands below run in every case.
                    runspace.OpenAsync();
                    while (true)
                    {

                        if (runspace.RunspaceStateInfo.State == RunspaceState.Opened)
                        {
                            break;
                        }
                        if (runspace.RunspaceStateInfo.State == RunspaceState.Closing || runspace.RunspaceStateInfo.State == RunspaceState.Closed || runspace.RunspaceStateInfo.State == RunspaceState.Broken)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }


                    // Order matters: the connect command must run before Get-MsolUser. Each
                    // command gets a new pipeline, because a pipeline can be invoked only once.
                    foreach (Command cc in new[] { conncess, cmd })
                    {
                        using (Pipeline pipeline = runspace.CreatePipeline())
                        {

                            try
                            {

                                pipeline.Commands.Add(cc);

                                Collection<PSObject> result = pipeline.Invoke();
                                // Errors that a command writes without throwing are read from the
                                // error stream after Invoke. Any such error from either command
                                // closes the runspace and returns null.
                                Collection<object> output = pipeline.Error.ReadToEnd();
                                if (output.Count > 0 && cc == conncess)
                                {
                                    runspace.Close();
                                    return null;
                                }
                                if (output.Count > 0 && cc == cmd)
                                {
                                    runspace.Close();
                                    return null;
                                }
                                // Each successful command overwrites PSOutput, so it normally ends
                                // with Get-MsolUser's objects. If that command throws, the empty
                                // catch leaves the connect command's output in place.
                                PSOutput = result;
                            }
                            catch (System.Exception ex)
                            {


                            }
                            finally
                            {
                                // Stop is called after Invoke has already returned, just before
                                // the pipeline is disposed.
                                pipeline.Stop();

                            }
                        }

                    }
                    runspace.Close();
                    runspace.Dispose();
                }
                return PSOutput;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Copies the new state from the event arguments and does nothing further; its signature
        /// matches the runspace StateChanged event.
        /// </summary>
        public static void StateChanged(object sender, RunspaceStateEventArgs e)
        {


            RunspaceStateInfo stateInfo = e.RunspaceStateInfo;

        }
    }
}
