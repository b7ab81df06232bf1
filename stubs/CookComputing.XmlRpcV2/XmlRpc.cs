// Stand-in for XML-RPC.NET (namespace CookComputing.XmlRpc). The project only imports the namespace
// (src/oldusermanager.aspx.cs: `using CookComputing.XmlRpc;`) and calls none of its members, so this
// assembly holds the namespace and nothing else of the library.
namespace CookComputing.XmlRpc
{
    internal static class NamespaceHolder
    {
    }
}
