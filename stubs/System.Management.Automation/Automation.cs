// A plain stand-in for PowerShell's System.Management.Automation, used by ElleLix (Office365UserHelper).
using System.Collections.Generic;
using System.Security;

namespace System.Management.Automation
{
    public class PSCredential
    {
        public PSCredential(string userName, SecureString password)
        {
        }
    }

    public class PSPropertyInfo
    {
        public object Value { get; }
    }

    /// <summary>
    /// Looks members up by name, ignoring case; a name that is not there gives null.
    /// </summary>
    public class PSMemberInfoCollection<T> where T : class
    {
        private readonly Dictionary<string, T> members = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);

        public T this[string name]
        {
            get
            {
                T member;
                members.TryGetValue(name, out member);
                return member;
            }
        }
    }

    public class PSObject
    {
        public PSMemberInfoCollection<PSPropertyInfo> Properties { get; } = new PSMemberInfoCollection<PSPropertyInfo>();
    }
}
