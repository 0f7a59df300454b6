namespace Lanrovel.Gui.ComboTreeBox.ComboTreeBox
{
    /// <summary>
    /// A node of a <see cref="ComboTreeBox"/>: its text, its own value and its child nodes.
    /// </summary>
    public class ComboTreeNode
    {
        public ComboTreeNode(string name, string text)
        {
            Name = name;
            Text = text;
            Nodes = new ComboTreeNodeCollection(this);
        }

        public string Name { get; }

        public string Text { get; set; }

        public object Tag { get; set; }

        public ComboTreeNode Parent { get; internal set; }

        public ComboTreeNodeCollection Nodes { get; }

        /// <summary>
        /// The texts from the root down to this node, joined by the separator.
        /// </summary>
        public string GetPath(string separator)
        {
            return Parent == null ? Text : Parent.GetPath(separator) + separator + Text;
        }
    }
}
