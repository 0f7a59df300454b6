// Stand-in for the OLE standard types library (namespace StdType) that the TrView 2.0 interop
// (part 111) imports. Its aliases OLE_COLOR, OLE_HANDLE, OLE_XPOS_PIXELS and OLE_YPOS_PIXELS
// appear there only as ComAliasName strings on uint and int parameters, so the namespace holds
// only this internal marker.
namespace StdType
{
    internal static class StdTypeNamespace
    {
    }
}
