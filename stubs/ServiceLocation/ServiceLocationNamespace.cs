// Stand-in for the Common Service Locator 1.x namespace Microsoft.Practices.ServiceLocation
// (the served CommonServiceLocator 2.x names it CommonServiceLocator). Part 188 imports the
// namespace but calls none of its types, so it holds only this internal marker.
namespace Microsoft.Practices.ServiceLocation
{
    internal static class ServiceLocationNamespace
    {
    }
}
