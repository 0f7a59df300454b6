using System;

namespace Lanrovel.Engineering.AddOns
{
    /// <summary>
    /// Tells which add-ons are installed, as the add-on registry read them.
    /// </summary>
    public static class AddOnManager
    {
        public static bool IsInstalled(Guid addOnId)
        {
            return AddOnRegistry.IsInstalled(addOnId);
        }
    }
}
