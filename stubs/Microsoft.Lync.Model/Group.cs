// A plain stand-in for the Lync / Skype for Business client SDK (Microsoft.Lync.Model), used by ElleLix.
// A contact group is one Group element of lync.xml with its Contact children.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Lync.Model.Group
{
    public class Group : IEnumerable<Contact>
    {
        private readonly List<Contact> contacts;

        internal Group(XElement data)
        {
            contacts = data.Elements("Contact").Select(c => new Contact(c)).ToList();
        }

        public IEnumerator<Contact> GetEnumerator()
        {
            return contacts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
