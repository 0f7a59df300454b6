// Stand-in for the Common Service Locator 1.x namespace Microsoft.Practices.ServiceLocation, which
// no package registry serves under that name (the served CommonServiceLocator 2.0.5 moved it to the
// namespace CommonServiceLocator). Its only user, LoadIdentificationAddIn, imports the
// namespace and calls nothing in it; this one contract keeps the namespace in the build.
using System;

namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator : IServiceProvider
    {
    }
}
