/*
 * Settings page that edits the number of conversion threads: Load copies the stored count into the
 * spin box, and Save writes it back as an int and persists the settings object.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components.Settings;
using CommonLibrary.Helpers;

namespace UltimateRawPhotoConverter.Components
{
	public class ucConverterThreadsSettings : BaseSettingsControl, IBaseSettingsControl
	{
		#region Constructors
		public ucConverterThreadsSettings()
		{
			InitializeComponent();
			FormTitle = StringTranslator.Translate("Conversion threads");
			Title = FormTitle;
			Ico = CommonLibrary.Properties.Resources.settings;
			Index = 1000;


            lblDescription.Text = StringTranslator.Translate(lblDescription.Text);

		}
        #endregion

        #region Public Methods
        public override void Load()
        {
            // The designer limits the box to 1 through 5, so a stored count outside that range
            // makes this assignment throw ArgumentOutOfRangeException.
            nuThreads.Value = BaseSettings<Settings>.GetSettings().ConverterThreads;
            base.Load();
        }

        public override void Save()
        {
            // The settings are persisted before base.Save runs.
            BaseSettings<Settings>.GetSettings().ConverterThreads = (int)nuThreads.Value;
            BaseSettings<Settings>.GetSettings().Save();
            base.Save();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucConverterThreadsSettings));
			this.lblDescription = new System.Windows.Forms.Label();
			this.nuThreads = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.nuThreads)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDescription.Location = new System.Drawing.Point(103, 85);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(269, 77);
			this.lblDescription.TabIndex = 3;
			this.lblDescription.Text = resources.GetString("lblDescription.Text");
			// 
			// nuThreads
			// 
			this.nuThreads.Location = new System.Drawing.Point(106, 165);
			this.nuThreads.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nuThreads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nuThreads.Name = "nuThreads";
			this.nuThreads.Size = new System.Drawing.Size(82, 20);
			this.nuThreads.TabIndex = 4;
			this.nuThreads.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// ucConverterThreadsSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.nuThreads);
			this.Controls.Add(this.lblDescription);
			this.Name = "ucConverterThreadsSettings";
			this.Size = new System.Drawing.Size(398, 329);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.nuThreads, 0);
			((System.ComponentModel.ISupportInitialize)(this.nuThreads)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private Label lblDescription;
		private NumericUpDown nuThreads;
        private System.ComponentModel.IContainer components = null;
	}
}
