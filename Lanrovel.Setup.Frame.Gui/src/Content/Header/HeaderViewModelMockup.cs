/*
 * Design-time header with null dependencies, fixed texts and the internal-test state switched on.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.Header
{
    internal class HeaderViewModelMockup : HeaderViewModel
    {
        public HeaderViewModelMockup() : base(null, null, null)
        {
        }

        public override string ProductName => "The magic product-name which is too long";

        public override string ProductVersionLong => "1.15.6.77665";

        public override string ProductVersionShort => "1.15";

        public override bool ShowInternalTestState => true;
    }
}
