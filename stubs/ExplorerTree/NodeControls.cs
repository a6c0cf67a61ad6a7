// Stand-in for the tree-view control library (_explorer.Tree.NodeControls), which no package
// registry serves: only the members the program calls, written from its callers. Each control
// shows the model node's property named by DataPropertyName.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _explorer.Tree.NodeControls
{
    public abstract class NodeControl
    {
        public string DataPropertyName { get; set; }
        public int LeftMargin { get; set; }
        public TreeColumn ParentColumn { get; set; }

        protected object GetValue(Node node)
        {
            return node.GetType().GetProperty(DataPropertyName).GetValue(node, null);
        }

        protected void SetValue(Node node, object value)
        {
            node.GetType().GetProperty(DataPropertyName).SetValue(node, value, null);
        }

        /// <summary>
        /// Draws the node's value at bounds (only measures when g is null) and returns its width.
        /// </summary>
        internal abstract int Draw(Graphics g, Node node, Rectangle bounds, Font font, Color color);

        internal virtual void Click(Node node, TreePath path)
        {
        }
    }

    public class NodeCheckBox : NodeControl
    {
        private const int Size = 13;

        public bool EditEnabled { get; set; }
        public bool ThreeState { get; set; }

        public event EventHandler<TreePathEventArgs> CheckStateChanged;

        internal override int Draw(Graphics g, Node node, Rectangle bounds, Font font, Color color)
        {
            if (g != null)
            {
                Rectangle box = new Rectangle(bounds.X, bounds.Y + (bounds.Height - Size) / 2, Size, Size);
                CheckState state = (CheckState)GetValue(node);
                if (state == CheckState.Indeterminate) ControlPaint.DrawMixedCheckBox(g, box, ButtonState.Checked);
                else ControlPaint.DrawCheckBox(g, box, state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
            }
            return Size;
        }

        /// <summary>
        /// Unchecked becomes Checked; Checked becomes Indeterminate with ThreeState, else
        /// Unchecked; Indeterminate becomes Unchecked. Then CheckStateChanged is raised.
        /// </summary>
        internal override void Click(Node node, TreePath path)
        {
            if (!EditEnabled) return;
            CheckState state = (CheckState)GetValue(node);
            if (state == CheckState.Unchecked) state = CheckState.Checked;
            else if (state == CheckState.Checked && ThreeState) state = CheckState.Indeterminate;
            else state = CheckState.Unchecked;
            SetValue(node, state);
            if (CheckStateChanged != null) CheckStateChanged(this, new TreePathEventArgs(path));
        }
    }

    public class NodeIcon : NodeControl
    {
        private const int Size = 16;

        /// <summary>Only Clip: images larger than a 16-pixel square are cut off.</summary>
        public ImageScaleMode ScaleMode { get; set; }

        internal override int Draw(Graphics g, Node node, Rectangle bounds, Font font, Color color)
        {
            Image image = GetValue(node) as Image;
            if (g != null && image != null)
            {
                Rectangle source = new Rectangle(0, 0, Math.Min(Size, image.Width), Math.Min(Size, image.Height));
                g.DrawImage(image, new Rectangle(bounds.X, bounds.Y + (bounds.Height - source.Height) / 2, source.Width, source.Height), source, GraphicsUnit.Pixel);
            }
            return Size;
        }
    }

    public class NodeTextBox : NodeControl
    {
        public bool IncrementalSearchEnabled { get; set; }

        internal override int Draw(Graphics g, Node node, Rectangle bounds, Font font, Color color)
        {
            string text = Convert.ToString(GetValue(node));
            Size size = TextRenderer.MeasureText(text, font);
            if (g != null)
                TextRenderer.DrawText(g, text, font, new Point(bounds.X, bounds.Y + (bounds.Height - size.Height) / 2), color);
            return size.Width;
        }
    }
}
