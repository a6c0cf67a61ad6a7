/*
 * Builds a three-level checkbox tree for the camera wizard step: an "All" root, one folder per
 * camera in Program.cameras, and one "*.ext" leaf per extension. Checking any node pushes its
 * state down through CheckChild and up through CheckParrent. After each change, the wizard's Next
 * button is re-evaluated from the root's state. GetExtensions later turns the checked leaves into
 * a pipe-separated filter for the next step.
 */
namespace UltimateRawPhotoConverter.Components
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CommonLibrary.BaseClasses;
    using CommonLibrary.Components;
    using CommonLibrary.Components.Steps;
    using CommonLibrary.Properties;
    using _explorer;
    using _explorer.Tree;
    using _explorer.Tree.NodeControls;
    using UltimateRawPhotoConverter.Classes;

	public class ucCameraTypesStep : ucStep
	{
        /// <summary>
        /// Built by GenerateCameraTree and also handed to tvCamera.Model.
        /// </summary>
        TreeModel model;
        TreeViewAdv tvCamera;
        NodeCheckBox checkbox;
        NodeIcon icon;
        NodeTextBox textBox;
        IContainer components = null;

        public ucCameraTypesStep()
		{
			this.InitializeComponent();
            checkbox.CheckStateChanged += checkbox_CheckStateChanged;
            

            // The tree view only exists after InitializeComponent. Expanding and checking both
            // index Root.Children[0], so the model must be assigned first.
            tvCamera.Model = GenerateCameraTree();
            tvCamera.Root.Children[0].Expand();

            if (BaseSettings<Settings>.GetSettings().SelectAllCamerasByDefault) CheckAll();
		}

        public void CheckAll()
        {
            tvCamera.BeginUpdate();
            (tvCamera.Root.Children[0].Tag as Node).CheckState = CheckState.Checked;
            CheckChild(tvCamera.Root.Children[0].Tag as Node);
            tvCamera.EndUpdate();
        }

        public override void ShowStep()
        {
            WizardControlUpdate();
            base.ShowStep();
        }

        private void WizardControlUpdate()
        {
            ucWizard wc = GetWizard();
            bool enabled = false;
            if (tvCamera != null && tvCamera.Root != null && tvCamera.Root.Children.Count > 0)
            {
                // A parent only turns Unchecked when all its children are Unchecked, so any
                // checked extension leaves the root Checked or Indeterminate and keeps Next
                // enabled.
                Node node = tvCamera.Root.Children[0].Tag as Node; // Check All node
                if (node != null) enabled = node.CheckState != CheckState.Unchecked;
            }
            if (wc != null) wc.wizardControl.btnNext.Enabled = enabled;
        }

        /// <summary>
        /// Copies the node's own state to every descendant, depth first, recursing only into nodes
        /// that have children.
        /// </summary>
        private void CheckChild(Node node) 
        {
            foreach (Node n in node.Nodes)
            {
                n.CheckState = node.CheckState;
                if (n.Nodes.Count > 0)
                    CheckChild(n);
            }
        }

        /// <summary>
        /// The parent takes the state shared by all its children, or Indeterminate if any child
        /// differs, and the walk repeats up to the root. Example: a camera with three extensions,
        /// two Checked and one Unchecked, becomes Indeterminate, and so does "All".
        /// </summary>
        private void CheckParrent(Node node)
        {
            if (node.Parent == null) return;
            CheckState state = node.CheckState; 
            foreach (Node n in node.Parent.Nodes)
            {
                if (n.CheckState != state)
                    state = CheckState.Indeterminate;
            }
            node.Parent.CheckState = state;
            CheckParrent(node.Parent);
        }

        void checkbox_CheckStateChanged(object sender, TreePathEventArgs e)
        {
            tvCamera.BeginUpdate();

            // e.Path identifies the view node; its Tag holds the model Node whose CheckState the
            // checkbox is bound to.
            TreeNodeAdv nodeAdv = tvCamera.FindNode(e.Path);
            if (nodeAdv == null) return;
            Node node = nodeAdv.Tag as Node;
            if (node.CheckState == CheckState.Indeterminate) // Unable to move from Checked state to Indeterminate
                node.CheckState = CheckState.Unchecked;

            // States are spread down first and then up. WizardControlUpdate runs after both, so it
            // reads the root's final state.
            CheckChild(node);
            CheckParrent(node);

            WizardControlUpdate();

            tvCamera.EndUpdate();
        }

        #region Tree Tools

        TreeModel GenerateCameraTree()
        {
            model = new TreeModel();
            Node n = new Node();
            n.Text = "All";
            n.Image = Resources.blue_folder;
            model.Nodes.Add(n);
            foreach (Camera camera in Program.cameras.cameras)
            {
                Node parent = new Node();
                parent.Image = Resources.blue_folder;
                // Camera titles are shown with a leading capital. Each extension leaf shows
                // "*.ext" but keeps the bare extension in its Tag.
                parent.Text = StringFirstUppercs.ToFirstUpper(camera.Title);
                n.Nodes.Add(parent);
                foreach (String filter in camera.Extensions)
                {
                    Node nod = new Node();
                    nod.Text = "*." + filter;
                    nod.Tag = filter;
                    nod.Image = Resources.blue_document;
                    parent.Nodes.Add(nod);
                }
            }
            return model;
        }

        /// <summary>
        /// Walks only the camera and extension levels under the root. It joins checked leaves as
        /// "*." plus their Tag, so checked cr2 and nef give "*.cr2|*.nef". If nothing is checked,
        /// the result is "*.*".
        /// </summary>
        public string GetExtensions()
        {
            string extensions = "";
            if (tvCamera != null && tvCamera.Root != null && tvCamera.Root.Children.Count > 0)
            {
                foreach (TreeNodeAdv node in tvCamera.Root.Children[0].Children) // TreeNodeAdv - Parent abstract camera
                {
                    foreach (TreeNodeAdv sx in node.Children) // TreeNodeAdv - Camera extension
                    {
                        if ((sx.Tag as Node).CheckState == CheckState.Checked)
                        {
                            if (extensions.Length > 0) extensions += "|";
                            extensions += "*." + (sx.Tag as Node).Tag.ToString();
                        }
                    }
                }
            }
            return string.IsNullOrEmpty(extensions) ? "*.*" : extensions;
        }

        #endregion 

        #region Code Structure

        protected override void Dispose(bool disposing) 
        {
			if(disposing && (this.components != null)) 
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The checkbox is bound to Node.CheckState with ThreeState on so Indeterminate can be
		/// shown. The icon and text controls are bound to Image and Text, and all three are added
		/// to each row in that order.
		/// </summary>
		private void InitializeComponent()
        {
            this.tvCamera = new _explorer.Tree.TreeViewAdv();
            this.checkbox = new _explorer.Tree.NodeControls.NodeCheckBox();
            this.icon = new _explorer.Tree.NodeControls.NodeIcon();
            this.textBox = new _explorer.Tree.NodeControls.NodeTextBox();
            this.SuspendLayout();
            // 
            // tvCamera
            // 
            this.tvCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvCamera.BackColor = System.Drawing.SystemColors.Window;
            this.tvCamera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvCamera.DefaultToolTipProvider = null;
            this.tvCamera.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvCamera.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvCamera.Location = new System.Drawing.Point(13, 13);
            this.tvCamera.Model = null;
            this.tvCamera.Name = "tvCamera";
            this.tvCamera.NodeControls.Add(this.checkbox);
            this.tvCamera.NodeControls.Add(this.icon);
            this.tvCamera.NodeControls.Add(this.textBox);
            this.tvCamera.RowHeight = 20;
            this.tvCamera.SelectedNode = null;
            this.tvCamera.Size = new System.Drawing.Size(630, 437);
            this.tvCamera.TabIndex = 0;
            this.tvCamera.Text = "treeViewAdv1";
            // 
            // checkbox
            // 
            this.checkbox.DataPropertyName = "CheckState";
            this.checkbox.EditEnabled = true;
            this.checkbox.LeftMargin = 0;
            this.checkbox.ParentColumn = null;
            this.checkbox.ThreeState = true;
            // 
            // icon
            // 
            this.icon.DataPropertyName = "Image";
            this.icon.LeftMargin = 1;
            this.icon.ParentColumn = null;
            this.icon.ScaleMode = _explorer.Tree.ImageScaleMode.Clip;
            // 
            // textBox
            // 
            this.textBox.DataPropertyName = "Text";
            this.textBox.IncrementalSearchEnabled = true;
            this.textBox.LeftMargin = 3;
            this.textBox.ParentColumn = null;
            // 
            // ucCameraTypesStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvCamera);
            this.Name = "ucCameraTypesStep";
            this.Size = new System.Drawing.Size(656, 458);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
