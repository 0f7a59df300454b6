/*
 * Placeholder child that marks a folder as expandable until its real children are loaded.
 */
#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    public class DummyTreeElement : TreeElement {
        public DummyTreeElement(TreeElement parent) : base(parent, "DummyElement", null) {
        }
    }
}
