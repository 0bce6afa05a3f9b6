// A plain stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data), used by ElleLix.
// There is no Exchange server here: every call that would reach the server throws, as the real one does
// when it cannot connect.
using System;
using System.Collections.Generic;
using System.Net;

namespace Microsoft.Exchange.WebServices.Data
{
    public class ExchangeService
    {
        private readonly Uri url;

        /// <summary>
        /// Internal and given the server address, unlike the real public constructors, which leave
        /// the address to the Url property.
        /// </summary>
        internal ExchangeService(Uri url)
        {
            this.url = url;
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            throw CannotConnect();
        }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, ItemView view)
        {
            throw CannotConnect();
        }

        public GetUserAvailabilityResults GetUserAvailability(IEnumerable<AttendeeInfo> attendees, TimeWindow timeWindow, AvailabilityData requestedData, AvailabilityOptions options)
        {
            throw CannotConnect();
        }

        internal WebException CannotConnect()
        {
            return new WebException("The Exchange server at " + url + " cannot be reached.", WebExceptionStatus.ConnectFailure);
        }
    }

    public enum WellKnownFolderName
    {
        Contacts,
        Root
    }

    public class FolderId
    {
        public FolderId(WellKnownFolderName folderName)
        {
        }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
        }
    }

    public class ItemView
    {
        /// <summary>
        /// The page size is dropped here; the real ItemView and FolderView keep it as PageSize.
        /// </summary>
        public ItemView(int pageSize)
        {
        }

        public int Offset { get; set; }
    }

    public class Folder
    {
        public FolderId Id { get; }

        public string DisplayName { get; }

        public int TotalCount { get; }
    }

    public class ContactsFolder : Folder
    {
        public static ContactsFolder Bind(ExchangeService service, WellKnownFolderName name)
        {
            throw service.CannotConnect();
        }
    }
}
