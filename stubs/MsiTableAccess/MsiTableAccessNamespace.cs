// Stand-in for the MsiTableAccess library (namespaces MsiTableAccess and
// MsiTableAccess.MsiTables). The package import strategies (part 130) import both namespaces but
// call none of their types (their MSI reading goes through
// Microsoft.Deployment.WindowsInstaller.Linq), so each holds only an internal marker.
namespace MsiTableAccess
{
    internal static class MsiTableAccessNamespace
    {
    }
}

namespace MsiTableAccess.MsiTables
{
    internal static class MsiTablesNamespace
    {
    }
}
