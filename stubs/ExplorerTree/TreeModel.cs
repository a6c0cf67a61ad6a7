// Stand-in for the tree-view control library (_explorer.Tree), which no package registry serves:
// only the members the program calls, written from its callers. The model: nodes with a text, an
// image, a tag and a check state.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace _explorer.Tree
{
    public class Node
    {
        public Node()
        {
            Nodes = new NodeCollection(this);
        }

        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public CheckState CheckState { get; set; }
        public Node Parent { get; internal set; }
        public Collection<Node> Nodes { get; private set; }

        private class NodeCollection : Collection<Node>
        {
            private readonly Node owner;

            public NodeCollection(Node owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, Node item)
            {
                item.Parent = owner;
                base.InsertItem(index, item);
            }
        }
    }

    /// <summary>
    /// The nodes of a tree under an invisible root node.
    /// </summary>
    public class TreeModel
    {
        public TreeModel()
        {
            Root = new Node();
        }

        public Node Root { get; private set; }

        public Collection<Node> Nodes
        {
            get { return Root.Nodes; }
        }
    }

    /// <summary>
    /// The model nodes from the top of the tree down to one node.
    /// </summary>
    public class TreePath
    {
        public TreePath(object[] fullPath)
        {
            FullPath = fullPath;
        }

        public object[] FullPath { get; private set; }
    }

    public class TreePathEventArgs : System.EventArgs
    {
        public TreePathEventArgs(TreePath path)
        {
            Path = path;
        }

        public TreePath Path { get; private set; }
    }

    public enum ImageScaleMode
    {
        Clip
    }

    public class TreeColumn
    {
    }

    public interface IToolTipProvider
    {
    }
}
