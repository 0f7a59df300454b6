using System;

namespace Lanrovel.Engineering.AddOns
{
    /// <summary>
    /// The ids of the add-ons, as registered under the tool's Customers key.
    /// </summary>
    public static class AddOns
    {
        public static readonly Guid Automotive = new Guid("5b0d3c8e-1f7a-4c52-9e61-0a4d2b7c9f13");

        public static readonly Guid LanrovelDevelopment = new Guid("a3e6f0d2-7c41-4b8e-8d25-61f0c9b4e7a8");

        public static readonly Guid LoadIdentification = new Guid("6c2e9a41-3b7d-4f08-a5c9-d81e4f27b063");
    }
}
