/*
 * Builds the control that shows one custom tab: a new LayoutControl is drawn with the given
 * elements for the device and returned as an ILayoutControl.
 */
namespace Lanrovel.Implementations.CustomTabs.Components
{
    using Engineering;
    using Model.CustomTabs;
    using Model.Device;
    using Services.CustomTabs;

    // Facilitates UIC tabs control generation.
    [Component]
    public class UILayoutManager : IUILayoutManager
    {
        public ILayoutControl CreateControl(ReadOnlyCollection<CustomTabUIElement> uiElements, IDevice device)
        {
            LayoutControl customUiCTabControl = new LayoutControl();
            // The control is drawn before it is returned, so callers receive it already populated.
            customUiCTabControl.Draw(uiElements, device, 30, 1);
            return customUiCTabControl;
        }
    }
}
