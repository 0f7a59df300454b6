namespace Lanrovel.AddIn.IoTGateway
{
    /// <summary>
    /// A node of the configuration tree that knows what it stands for. Written for the build: missing
    /// from the part.
    /// </summary>
    public class TreeNode : System.Windows.Forms.TreeNode
    {
        public NodeType AppliedNodeType { get; set; }

        public new TreeNode Parent => base.Parent as TreeNode;
    }
}
