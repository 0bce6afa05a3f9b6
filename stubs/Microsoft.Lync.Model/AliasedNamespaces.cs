// A plain stand-in for the Lync / Skype for Business client SDK (Microsoft.Lync.Model), used by 003_ElleLix.
// LyncHelper.cs names these two namespaces in using aliases (M and M1) but uses no type from them;
// a namespace exists only while it holds a type, so each holds one that nothing calls.
namespace Microsoft.Lync.Model.Conversation
{
    internal static class AliasTarget
    {
    }
}

namespace Microsoft.Lync.Model.Extensibility
{
    internal static class AliasTarget
    {
    }
}
