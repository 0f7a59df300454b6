using System;
using System.Windows.Forms;

namespace JalmeNia
{
    /// <summary>
    /// Tree node that refers to a PDB segment
    /// </summary>
    public class PDBTreeNode : TreeNode
    {
        public PDBSegment RelatedPDBSegment;

        public PDBTreeNode LinkedPDBTreeNode;
        /// <summary>
        ///  we have to extend the class to enable a manual cross reference mechanism
        /// </summary>
        /// <param name="relatedPDBSegment"></param>
        /// <param name="text"></param>
        public PDBTreeNode(PDBSegment relatedPDBSegment, string text)
            : base(text)
        {

            RelatedPDBSegment = relatedPDBSegment;

        }
        /// <summary>
        ///  additional mehod to cacade collapsing on children nodes
        /// </summary>
        public void CollapseAll()
        {
            Collapse();
            // Only expanded children are descended into, so nodes below an already collapsed child
            // keep their own expanded state.
            foreach (TreeNode tn in Nodes)
            {
                if (tn.IsExpanded)
                {
                    // Plain TreeNode children cannot cascade and only collapse themselves.
                    PDBTreeNode pDBTreeNode = tn as PDBTreeNode;
                    if (pDBTreeNode != null)
                        pDBTreeNode.CollapseAll();
                    else
                        tn.Collapse();
                }
            }
        }
        /// <summary>
        /// additional method to get a child node with a special text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public PDBTreeNode GetChildPDBTreeNode(string text)
        {
            PDBTreeNode pDBTreeNode = null;

            // Searches direct children only; deeper descendants are not visited.
            foreach (TreeNode tn in Nodes)
            {
                // Exact, case-sensitive match; a plain TreeNode with the same text is skipped, and
                // the first match wins.
                if (tn is PDBTreeNode && tn.Text.Equals(text))
                {
                    pDBTreeNode = tn as PDBTreeNode;
                    break;
                }
            }

            // Null when no child matches, including when text is null.
            return pDBTreeNode;
        }


    }
}
