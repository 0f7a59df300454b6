namespace Lanrovel.GuiToolbox
{
    using System.Windows.Forms;

    /// <summary>
    /// The heading row of a page built of <see cref="ExpandablePanel"/>s, which stays when the page's views are exchanged.
    /// </summary>
    public class ExpandablePanelHeader : Label
    {
    }
}
