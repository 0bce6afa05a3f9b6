// A plain stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data), used by ElleLix.
// The results of folder and item searches; with no server they are never filled.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Exchange.WebServices.Data
{
    public class FindFoldersResults
    {
        public Collection<Folder> Folders { get; } = new Collection<Folder>();
    }

    public class FindItemsResults<TItem> : IEnumerable<TItem> where TItem : Item
    {
        public Collection<TItem> Items { get; } = new Collection<TItem>();

        public bool MoreAvailable { get; }

        public IEnumerator<TItem> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Item
    {
    }

    public class Contact : Item
    {
        public string DisplayName { get; }

        public EmailAddressDictionary EmailAddresses { get; } = new EmailAddressDictionary();

        public PhoneNumberDictionary PhoneNumbers { get; } = new PhoneNumberDictionary();
    }

    public enum EmailAddressKey
    {
        EmailAddress1
    }

    public class EmailAddress
    {
        public string Address { get; }
    }

    public class EmailAddressDictionary
    {
        /// <summary>
        /// Nothing ever adds to this, so Contains is always false and the indexer throws
        /// KeyNotFoundException; the real dictionary holds the addresses loaded with the contact.
        /// </summary>
        private readonly Dictionary<EmailAddressKey, EmailAddress> entries = new Dictionary<EmailAddressKey, EmailAddress>();

        public bool Contains(EmailAddressKey key)
        {
            return entries.ContainsKey(key);
        }

        public EmailAddress this[EmailAddressKey key] => entries[key];
    }

    public enum PhoneNumberKey
    {
        BusinessPhone,
        BusinessPhone2,
        CompanyMainPhone,
        HomePhone,
        HomePhone2,
        MobilePhone,
        OtherTelephone
    }

    public class PhoneNumberDictionary
    {
        /// <summary>
        /// Likewise always empty here, unlike the real one, which holds the contact's numbers.
        /// </summary>
        private readonly Dictionary<PhoneNumberKey, string> entries = new Dictionary<PhoneNumberKey, string>();

        public bool Contains(PhoneNumberKey key)
        {
            return entries.ContainsKey(key);
        }

        public string this[PhoneNumberKey key] => entries[key];
    }
}
