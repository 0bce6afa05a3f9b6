// A plain stand-in for the Lync / Skype for Business client SDK (Microsoft.Lync.Model), used by ElleLix.
// A contact's information comes from the attributes of its element in lync.xml, named as ContactInformationType.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Lync.Model
{
    public enum ContactInformationType
    {
        Activity,
        Availability,
        ContactEndpoints,
        DisplayName,
        FirstName,
        LastName,
        UserUri
    }

    /// <summary>
    /// This enum lacks the real enum's None and BusyIdle, and its members take the default numbers
    /// 0 to 6 rather than the real presence values, so casts to and from integers differ.
    /// </summary>
    public enum ContactAvailability
    {
        Free,
        FreeIdle,
        Busy,
        DoNotDisturb,
        TemporarilyAway,
        Away,
        Offline
    }

    public enum ContactEndpointType
    {
        WorkPhone,
        MobilePhone,
        HomePhone,
        OtherPhone
    }

    public class ContactEndpoint
    {
        internal ContactEndpoint(XElement data)
        {
            Type = (ContactEndpointType)Enum.Parse(typeof(ContactEndpointType), (string)data.Attribute("Type"));
            DisplayName = (string)data.Attribute("DisplayName");
        }

        public ContactEndpointType Type { get; }

        public string DisplayName { get; }
    }

    public class ContactInformationChangedEventArgs : EventArgs
    {
        internal ContactInformationChangedEventArgs(IEnumerable<ContactInformationType> changedContactInformation)
        {
            ChangedContactInformation = changedContactInformation;
        }

        public IEnumerable<ContactInformationType> ChangedContactInformation { get; }
    }

    public class Contact
    {
        private readonly Dictionary<ContactInformationType, object> information = new Dictionary<ContactInformationType, object>();

        /// <summary>
        /// An attribute that is missing reads as null. Availability holds a ContactAvailability
        /// name; ContactEndpoints is the list of the element's Endpoint children.
        /// </summary>
        internal Contact(XElement data)
        {
            foreach (ContactInformationType type in Enum.GetValues(typeof(ContactInformationType)))
            {
                information[type] = (string)data.Attribute(type.ToString());
            }
            if (information[ContactInformationType.Availability] != null)
            {
                // An attribute value that names no ContactAvailability member makes Enum.Parse
                // throw ArgumentException here, whereas the real client reads presence from the
                // server.
                information[ContactInformationType.Availability] = Enum.Parse(typeof(ContactAvailability), (string)information[ContactInformationType.Availability]);
            }
            information[ContactInformationType.ContactEndpoints] = data.Elements("Endpoint").Select(e => (object)new ContactEndpoint(e)).ToList();
            Uri = (string)information[ContactInformationType.UserUri];
        }

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        public string Uri { get; }

        public object GetContactInformation(ContactInformationType contactInformationType)
        {
            return information[contactInformationType];
        }

        public IDictionary<ContactInformationType, object> GetContactInformation(IEnumerable<ContactInformationType> contactInformationTypes)
        {
            return contactInformationTypes.ToDictionary(type => type, type => information[type]);
        }

        internal void Change(ContactInformationType type, object value)
        {
            information[type] = value;
            ContactInformationChanged?.Invoke(this, new ContactInformationChangedEventArgs(new[] { type }));
        }
    }
}
