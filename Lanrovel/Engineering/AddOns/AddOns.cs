using System;

namespace Lanrovel.Engineering.AddOns
{
    /// <summary>
    /// The ids of the add-ons, as registered under the tool's Customers key.
    /// </summary>
    public static class AddOns
    {
        public static readonly Guid Automotive = new Guid("5b0d3c8e-1f7a-4c52-9e61-0a4d2b7c9f13");
    }
}
