using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElleLix.Office365;

namespace ElleLix.AdditionalClasses
{
    /// <summary>
    /// Keeps the contacts each integration has pushed to the directory, one table per integration
    /// name, and joins them with the phone system's directory for display.
    /// </summary>
    public static class ContactsMerger
    {
        /// <summary>
        /// Integration name (e.g. "HubSpot") to its rows. A new push from the same integration
        /// replaces its earlier rows.
        /// </summary>
        public static Dictionary<string, DataTable> MergedContactsToDir = new Dictionary<string, DataTable>();

        private static readonly object MergeLocker = new object();

        /// <summary>
        /// Builds directory rows (DirectoryName, Number, NumberType) from the contacts, one row per
        /// non-blank number. NumberType is the contact's UserType followed by the number type
        /// without "Phone", e.g. "HubSpot : Mobile", or the UserType alone.
        /// </summary>
        public static DataTable GetContactsForMerger(List<GenericContactUser> users)
        {
            DataTable table = NewDirectoryTable();
            try
            {
                if (users != null)
                {
                    foreach (GenericContactUser u in users)
                    {
                        foreach (GenericContactNumber num in u.getContactNumbers().Where(x => !string.IsNullOrWhiteSpace(x.DisplayNumber)).ToList())
                        {
                            DataRow dr = table.NewRow();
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
                            table.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
            return table;
        }

        public static void Add_MergedContacts(DataTable contacts, string IntegrationCRM)
        {
            try
            {
                lock (MergeLocker)
                {
                    MergedContactsToDir[IntegrationCRM] = contacts;
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Removes the rows of one integration, or of all of them when isAll is true.
        /// </summary>
        public static void Remove_MergedContacts(string IntegrationCRM, bool isAll = false)
        {
            try
            {
                lock (MergeLocker)
                {
                    if (isAll)
                    {
                        MergedContactsToDir.Clear();
                    }
                    else if (MergedContactsToDir.ContainsKey(IntegrationCRM))
                    {
                        MergedContactsToDir.Remove(IntegrationCRM);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Returns a new table: a copy of the directory (which may be null before it has loaded),
        /// then the loaded contacts, then each integration's rows. The inputs are not changed, so
        /// the caller may drop columns from the result.
        /// </summary>
        public static DataTable mergeContactsData(Dictionary<string, DataTable> mergedContacts, DataTable directoryTable, DataTable contactsTable)
        {
            DataTable result = null;
            try
            {
                if (directoryTable != null)
                {
                    result = directoryTable.Copy();
                    foreach (string col in new string[] { "DirectoryName", "Number", "NumberType" })
                    {
                        if (!result.Columns.Contains(col))
                        {
                            result.Columns.Add(col, typeof(string));
                        }
                    }
                }
                else
                {
                    result = NewDirectoryTable();
                }

                AddRows(result, contactsTable);

                if (mergedContacts != null)
                {
                    lock (MergeLocker)
                    {
                        foreach (DataTable crmTable in mergedContacts.Values)
                        {
                            AddRows(result, crmTable);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
            return result;
        }

        private static void AddRows(DataTable result, DataTable source)
        {
            if (source == null)
            {
                return;
            }
            foreach (DataRow row in source.Select())
            {
                DataRow dr = result.NewRow();
                dr["DirectoryName"] = row["DirectoryName"];
                dr["Number"] = row["Number"];
                dr["NumberType"] = row["NumberType"];
                result.Rows.Add(dr);
            }
        }

        private static DataTable NewDirectoryTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("DirectoryName", typeof(string));
            table.Columns.Add("Number", typeof(string));
            table.Columns.Add("NumberType", typeof(string));
            return table;
        }
    }
}
