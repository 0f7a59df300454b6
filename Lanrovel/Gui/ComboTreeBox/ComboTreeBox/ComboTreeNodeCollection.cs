/*
 * Holds an ordered list of ComboTreeNode objects and attaches each new node to the owner given at
 * construction by setting the node's Parent.
 */
namespace Lanrovel.Gui.ComboTreeBox.ComboTreeBox
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// The child nodes of a <see cref="ComboTreeNode"/>, or the top-level nodes of a <see cref="ComboTreeBox"/>.
    /// </summary>
    public class ComboTreeNodeCollection : IEnumerable<ComboTreeNode>
    {
        private readonly List<ComboTreeNode> nodes = new List<ComboTreeNode>();
        private readonly ComboTreeNode owner;

        internal ComboTreeNodeCollection(ComboTreeNode owner)
        {
            this.owner = owner;
        }

        public int Count => nodes.Count;

        public ComboTreeNode this[int index] => nodes[index];

        public ComboTreeNode Add(string text)
        {
            // The text doubles as the name, so Add("Motor") gives a node whose name and text are
            // both Motor.
            return Add(text, text);
        }

        /// <summary>
        /// Names are not checked for uniqueness: adding the same name twice gives two nodes, and
        /// each node's index is its position in the list.
        /// </summary>
        public ComboTreeNode Add(string name, string text)
        {
            var node = new ComboTreeNode(name, text) { Parent = owner };
            nodes.Add(node);
            return node;
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public IEnumerator<ComboTreeNode> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
