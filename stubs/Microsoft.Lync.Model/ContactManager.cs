// A plain stand-in for the Lync / Skype for Business client SDK (Microsoft.Lync.Model), used by ElleLix.
// Groups are the Group elements of lync.xml; a search looks through every Contact element in the file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Microsoft.Lync.Model
{
    public class SearchResult
    {
        internal SearchResult(object result)
        {
            Result = result;
        }

        public object Result { get; }
    }

    public class SearchResults
    {
        internal SearchResults(IList<SearchResult> allResults)
        {
            AllResults = allResults;
        }

        public IList<SearchResult> AllResults { get; }
    }

    public class ContactManager
    {
        private readonly List<Contact> directory;

        internal ContactManager(XElement data)
        {
            Groups = data.Elements("Group").Select(g => new Group.Group(g)).ToList();
            directory = data.Descendants("Contact").Select(c => new Contact(c)).ToList();
        }

        public IEnumerable<Group.Group> Groups { get; }

        /// <summary>
        /// Finds the contacts whose UserUri contains the search key, ignoring case, and calls back
        /// before returning.
        /// </summary>
        public IAsyncResult BeginSearch(string searchKey, AsyncCallback callback, object state)
        {
            List<SearchResult> found = directory.Where(c => c.Uri != null && c.Uri.IndexOf(searchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                                                .Select(c => new SearchResult(c)).ToList();
            TaskCompletionSource<SearchResults> completion = new TaskCompletionSource<SearchResults>(state);
            completion.SetResult(new SearchResults(found));
            callback?.Invoke(completion.Task);
            return completion.Task;
        }

        public SearchResults EndSearch(IAsyncResult asyncResult)
        {
            return ((Task<SearchResults>)asyncResult).Result;
        }
    }
}
