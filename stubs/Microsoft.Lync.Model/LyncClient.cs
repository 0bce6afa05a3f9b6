// A plain stand-in for the Lync / Skype for Business client SDK (Microsoft.Lync.Model), used by ElleLix.
// The running, signed-in client is the file lync.xml beside the program; without that file no client runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Microsoft.Lync.Model
{
    public enum ClientState
    {
        Invalid,
        SignedOut,
        SignedIn
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        public ClientState NewState { get; }
    }

    public class Client
    {
        public event EventHandler<ClientStateChangedEventArgs> StateChanged;

        public ClientState State { get; protected set; }

        public ContactManager ContactManager { get; protected set; }

        public Self Self { get; protected set; }
    }

    public class LyncClient : Client
    {
        private static LyncClient client;

        private LyncClient(XElement data)
        {
            State = ClientState.SignedIn;
            Self = new Self(new Contact(data.Element("Self")));
            ContactManager = new ContactManager(data);
        }

        /// <summary>
        /// Throws when lync.xml is missing, as the real SDK throws when no client is running.
        /// </summary>
        public static LyncClient GetClient(bool sideBySideClient)
        {
            if (client == null)
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lync.xml");
                if (!File.Exists(path))
                {
                    throw new InvalidOperationException("No Lync client is running (" + path + " not found).");
                }
                client = new LyncClient(XElement.Load(path));
            }
            return client;
        }
    }

    public enum PublishableContactInformationType
    {
        Availability
    }

    public class Self
    {
        internal Self(Contact contact)
        {
            Contact = contact;
        }

        public Contact Contact { get; }

        /// <summary>
        /// Appends the availability to lync_published.txt beside the program, sets it on the self
        /// contact and raises its ContactInformationChanged, then completes at once.
        /// </summary>
        public IAsyncResult BeginPublishContactInformation(IDictionary<PublishableContactInformationType, object> contactInformation, AsyncCallback callback, object state)
        {
            object availability = contactInformation[PublishableContactInformationType.Availability];
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lync_published.txt"), availability + Environment.NewLine);
            Contact.Change(ContactInformationType.Availability, availability);

            TaskCompletionSource<object> completion = new TaskCompletionSource<object>(state);
            completion.SetResult(null);
            callback?.Invoke(completion.Task);
            return completion.Task;
        }
    }
}
