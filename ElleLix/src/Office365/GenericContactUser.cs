using System;
using System.Collections.Generic;

namespace ElleLix.Office365
{
    /// <summary>
    /// One contact from any source (CRM, Office 365, Skype, Outlook, G Suite). Strings default to
    /// empty rather than null. Numbers keep the order they were added in, and one type may appear
    /// more than once.
    /// </summary>
    public class GenericContactUser
    {
        String contactID = "";

        public String ContactID
        {
            get { return contactID; }
            set { contactID = value; }
        }

        String displayName = "";

        public String DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        String firstName = "";

        public String FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        String lastName = "";

        public String LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        String contactURL = "";

        public String ContactURL
        {
            get { return contactURL; }
            set { contactURL = value; }
        }

        String userType = "";

        public String UserType
        {
            get { return userType; }
            set { userType = value; }
        }

        String userStatus = "";

        public String UserStatus
        {
            get { return userStatus; }
            set { userStatus = value; }
        }

        String userPrincipalName = "";

        public String UserPrincipalName
        {
            get { return userPrincipalName; }
            set { userPrincipalName = value; }
        }

        List<GenericContactNumber> userContactNumbers = new List<GenericContactNumber>();

        public IEnumerable<GenericContactNumber> UserContactNumbers
        {
            get { return userContactNumbers; }
        }

        public List<GenericContactNumber> getContactNumbers()
        {
            return userContactNumbers;
        }

        /// <summary>
        /// Appends the number with its type stored as given, so "" and repeated types are kept.
        /// </summary>
        public void setContactNumber(String number, String numberType)
        {
            GenericContactNumber contactNumber = new GenericContactNumber();
            contactNumber.DisplayNumber = number ?? "";
            contactNumber.NumberType = numberType ?? "";
            userContactNumbers.Add(contactNumber);
        }
    }
}
