// Stand-in for the tree-view control library (_explorer.Tree), which no package registry serves:
// only the members the program calls, written from its callers. The control draws one row per
// visible node: expand glyph, then its node controls (check box, icon, text) in order.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using _explorer.Tree.NodeControls;

namespace _explorer.Tree
{
    /// <summary>
    /// A node of the view; Tag is the model Node it shows.
    /// </summary>
    public class TreeNodeAdv
    {
        private readonly TreeViewAdv tree;

        internal TreeNodeAdv(TreeViewAdv tree, TreeNodeAdv parent, object tag)
        {
            this.tree = tree;
            Parent = parent;
            Tag = tag;
            Children = new List<TreeNodeAdv>();
            Level = parent == null ? -1 : parent.Level + 1;
        }

        public object Tag { get; private set; }
        public List<TreeNodeAdv> Children { get; private set; }
        public bool IsExpanded { get; private set; }
        internal TreeNodeAdv Parent { get; private set; }
        internal int Level { get; private set; }

        public void Expand()
        {
            IsExpanded = true;
            tree.UpdateRows();
        }

        public void Collapse()
        {
            IsExpanded = false;
            tree.UpdateRows();
        }
    }

    public class TreeViewAdv : UserControl
    {
        private const int GlyphWidth = 16;
        private TreeModel model;
        private int updating;
        private List<TreeNodeAdv> rows = new List<TreeNodeAdv>();

        public TreeViewAdv()
        {
            NodeControls = new Collection<NodeControl>();
            RowHeight = 16;
            AutoScroll = true;
            DoubleBuffered = true;
            Root = new TreeNodeAdv(this, null, null);
        }

        public Collection<NodeControl> NodeControls { get; private set; }
        public int RowHeight { get; set; }
        public TreeNodeAdv Root { get; private set; }
        /// <summary>
        /// Setting SelectedNode in this stub only stores the node, with no highlight drawn and no
        /// selection event raised, unlike the library, whose setter selects the row and raises
        /// SelectionChanged.
        /// </summary>
        public TreeNodeAdv SelectedNode { get; set; }
        public IToolTipProvider DefaultToolTipProvider { get; set; }
        public Color DragDropMarkColor { get; set; }
        public Color LineColor { get; set; }

        /// <summary>
        /// Setting a model builds the view's nodes for all its nodes, collapsed.
        /// </summary>
        public TreeModel Model
        {
            get { return model; }
            set
            {
                model = value;
                Root = new TreeNodeAdv(this, null, null);
                // The view nodes are built once here, so model nodes added or removed later are
                // not shown until Model is set again, whereas the library's tree follows the
                // model's change events.
                if (model != null) AddChildren(Root, model.Root);
                UpdateRows();
            }
        }

        private void AddChildren(TreeNodeAdv parent, Node node)
        {
            foreach (Node child in node.Nodes)
            {
                TreeNodeAdv item = new TreeNodeAdv(this, parent, child);
                parent.Children.Add(item);
                AddChildren(item, child);
            }
        }

        public void BeginUpdate()
        {
            updating++;
        }

        public void EndUpdate()
        {
            if (updating > 0) updating--;
            if (updating == 0) Invalidate();
        }

        /// <summary>
        /// The view node showing the last model node of the path, or null.
        /// </summary>
        public TreeNodeAdv FindNode(TreePath path)
        {
            TreeNodeAdv node = Root;
            foreach (object tag in path.FullPath)
            {
                node = node.Children.Find(n => n.Tag == tag);
                if (node == null) return null;
            }
            return node;
        }

        internal void UpdateRows()
        {
            rows.Clear();
            AddRows(Root);
            AutoScrollMinSize = new Size(0, rows.Count * RowHeight);
            if (updating == 0) Invalidate();
        }

        private void AddRows(TreeNodeAdv node)
        {
            foreach (TreeNodeAdv child in node.Children)
            {
                rows.Add(child);
                if (child.IsExpanded) AddRows(child);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < rows.Count; i++)
            {
                TreeNodeAdv row = rows[i];
                int y = i * RowHeight + AutoScrollPosition.Y;
                int x = row.Level * GlyphWidth + AutoScrollPosition.X;
                if (row.Children.Count > 0)
                {
                    Rectangle box = new Rectangle(x + 4, y + (RowHeight - 9) / 2, 8, 8);
                    using (Pen pen = new Pen(LineColor))
                    {
                        e.Graphics.DrawRectangle(pen, box);
                        e.Graphics.DrawLine(pen, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                        if (!row.IsExpanded) e.Graphics.DrawLine(pen, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                    }
                }
                x += GlyphWidth;
                foreach (NodeControl control in NodeControls)
                {
                    x += control.LeftMargin;
                    x += control.Draw(e.Graphics, (Node)row.Tag, new Rectangle(x, y, Width, RowHeight), Font, ForeColor);
                }
            }
        }

        /// <summary>
        /// A click on the glyph opens or closes the node; a click on a node control is handed to it.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = (e.Y - AutoScrollPosition.Y) / RowHeight;
            if (index < 0 || index >= rows.Count) return;
            TreeNodeAdv row = rows[index];
            SelectedNode = row;
            int x = row.Level * GlyphWidth + AutoScrollPosition.X;
            if (e.X >= x && e.X < x + GlyphWidth)
            {
                if (row.IsExpanded) row.Collapse(); else row.Expand();
                return;
            }
            x += GlyphWidth;
            foreach (NodeControl control in NodeControls)
            {
                x += control.LeftMargin;
                int width = control.Draw(null, (Node)row.Tag, Rectangle.Empty, Font, ForeColor);
                if (e.X >= x && e.X < x + width)
                {
                    control.Click((Node)row.Tag, PathOf(row));
                    break;
                }
                x += width;
            }
            Invalidate();
        }

        private TreePath PathOf(TreeNodeAdv node)
        {
            List<object> path = new List<object>();
            for (; node != Root; node = node.Parent)
                path.Insert(0, node.Tag);
            return new TreePath(path.ToArray());
        }
    }
}
