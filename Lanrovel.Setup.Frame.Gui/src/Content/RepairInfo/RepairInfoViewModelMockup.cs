/*
 * Design-time repair model with no dependencies that returns a fixed product string instead.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.RepairInfo
{
    internal class RepairInfoViewModelMockup : RepairInfoViewModel
    {
        public RepairInfoViewModelMockup()
            : base(null, null)
        {
        }

        public override string Product => "Product 2.4.5.666.7.8";
    }
}
