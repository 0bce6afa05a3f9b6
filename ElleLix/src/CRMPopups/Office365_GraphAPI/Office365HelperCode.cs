using ElleLix.CRMPopups.Office365_GraphAPI.GraphResponces;
using ElleLix.Office365;
using LogApp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace ElleLix.CRMPopups.Office365_GraphAPI
{
    public static class Office365HelperCode
    {
        /// <summary>
        /// Joins the users' ids with commas, in list order, for one presence request.
        /// </summary>
        public static string GetAllUsersID(List<GenericContactUser> users)
        {
            string ids = string.Empty;
            try
            {
                List<string> idList = new List<string>();
                foreach (GenericContactUser user in users)
                {
                    if (!string.IsNullOrWhiteSpace(user.ContactID))
                    {
                        idList.Add(user.ContactID);
                    }
                }
                ids = string.Join(",", idList);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return ids;
        }

        /// <summary>
        /// Returns each calendar owner's address once, in the order the calendars came.
        /// </summary>
        public static ArrayList Get_All_Calender_OwnerAddress(Responce_MyCalenders calenders)
        {
            ArrayList owners = new ArrayList();
            try
            {
                if (calenders != null && calenders.Value != null)
                {
                    foreach (Value_MyCalenders calender in calenders.Value)
                    {
                        if (calender.Owner != null && !string.IsNullOrWhiteSpace(calender.Owner.Address) && !owners.Contains(calender.Owner.Address))
                        {
                            owners.Add(calender.Owner.Address);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return owners;
        }

        /// <summary>
        /// Reads a Graph date-time given in UTC and returns it as local time, which is what the
        /// calendar code compares with DateTime.Now. Returns DateTime.MinValue if it cannot be read.
        /// </summary>
        public static DateTime Get_DateTime_From_DateTimeOffset(string dateTime)
        {
            DateTime result = DateTime.MinValue;
            try
            {
                DateTimeOffset offset = DateTimeOffset.Parse(dateTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                result = offset.LocalDateTime;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return result;
        }
    }
}
