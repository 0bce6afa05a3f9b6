// A plain stand-in for Outlook's interop assembly (Microsoft.Office.Interop.Outlook), used by ElleLix.
// The default Contacts folder holds the ContactItem elements of the file outlook.xml beside the program;
// without that file the folder is empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts
    }

    public class Application
    {
        public NameSpace Session { get; } = new NameSpace();
    }

    public class NameSpace
    {
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return new MAPIFolder();
        }
    }

    public class MAPIFolder
    {
        public Items Items { get; } = new Items();
    }

    public class Items : IEnumerable
    {
        private readonly List<ContactItem> contacts = new List<ContactItem>();

        internal Items()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "outlook.xml");
            if (File.Exists(path))
            {
                contacts = XElement.Load(path).Elements("ContactItem").Select(c => new ContactItem(c)).ToList();
            }
        }

        /// <summary>
        /// Takes a filter of [Property]='value' terms joined by "or" and returns the first contact
        /// for which any term holds, or null.
        /// </summary>
        public object Find(string Filter)
        {
            List<Match> terms = Regex.Matches(Filter, @"\[(\w+)\]\s*=\s*'([^']*)'").Cast<Match>().ToList();
            return contacts.FirstOrDefault(c => terms.Any(t => c.Property(t.Groups[1].Value) == t.Groups[2].Value));
        }

        public IEnumerator GetEnumerator()
        {
            return contacts.GetEnumerator();
        }
    }

    /// <summary>
    /// Each property is the attribute of the same name on the contact's element; a missing one is null.
    /// </summary>
    public class ContactItem
    {
        private readonly XElement data;

        internal ContactItem(XElement data)
        {
            this.data = data;
        }

        public string EntryID => Property("EntryID");

        public string FirstName => Property("FirstName");

        public string LastName => Property("LastName");

        public string FullName => Property("FullName");

        public string MobileTelephoneNumber => Property("MobileTelephoneNumber");

        public string BusinessTelephoneNumber => Property("BusinessTelephoneNumber");

        public string Business2TelephoneNumber => Property("Business2TelephoneNumber");

        public string HomeTelephoneNumber => Property("HomeTelephoneNumber");

        public string Home2TelephoneNumber => Property("Home2TelephoneNumber");

        /// <summary>
        /// Outlook would open the contact's window; there is no Outlook here, so nothing is shown.
        /// </summary>
        public void Display(object Modal)
        {
        }

        internal string Property(string name)
        {
            return (string)data.Attribute(name);
        }
    }
}
