/*
 * Wizard step for optional resizing, where a checkbox enables the options panel and two radio
 * buttons choose scaling by percentage or by a maximum side length. SetEnable then enables only
 * the spin box that belongs to the chosen mode. ShowStep refills every control from the shared
 * settings each time the step appears. The BeforeStepChange handler copies all of them back and
 * saves whenever the step is left, in either direction, and never sets cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components.Steps;
using CommonLibrary.Helpers;

namespace UltimateRawPhotoConverter.Components
{
	public class ucPhotoResizeStep : ucStep
	{
		#region Constructors
		public ucPhotoResizeStep()
		{
			InitializeComponent();
			BeforeStepChange += ucResizeSettingsStep_BeforeStepChange;
			rbAbsoluteSize.CheckedChanged += rbSize_CheckedChanged;
			rbPercentage.CheckedChanged += rbSize_CheckedChanged;
			cbResize.CheckedChanged += cbResize_CheckedChanged;


			cbResize.Text = StringTranslator.Translate(cbResize.Text);
			rbAbsoluteSize.Text = StringTranslator.Translate(rbAbsoluteSize.Text);
			rbPercentage.Text = StringTranslator.Translate(rbPercentage.Text);
			lblBorder.Text = StringTranslator.Translate(lblBorder.Text);
			lblMaximumSide.Text = StringTranslator.Translate(lblMaximumSide.Text);
			lblPercentDescription.Text = StringTranslator.Translate(lblPercentDescription.Text);
			lblAbsoluteDescription.Text = StringTranslator.Translate(lblAbsoluteDescription.Text);
			lblBorderDescription.Text = StringTranslator.Translate(lblBorderDescription.Text);


			LoadValuesFromSettings();
		}
        #endregion

        #region Event Handlers
        private void cbResize_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the panel's Enabled state equal to the checkbox; the designer starts the panel
            // disabled to match the unchecked box.
            pnlResizeSettings.Enabled = cbResize.Checked;
        }

        #endregion

        public override void ShowStep()
        {
            Settings s = (Settings)BaseSettings<Settings>.GetSettings();
            LoadValuesFromSettings();
            // A stored value outside a box range throws ArgumentOutOfRangeException here; the
            // ranges are 1 to 5000 for the side, and the NumericUpDown default of 0 to 100 for
            // border and percentage.
            nudBorder.Value = s.Border;
            nudMaxSize.Value = s.MaxSize;
            nudPercentage.Value = s.Percentage;
            // If the stored flag equals the current check state, no CheckedChanged fires and the
            // panel keeps the state it already has.
            cbResize.Checked = s.UseReSize;
            base.ShowStep();
        }

		private void ucResizeSettingsStep_BeforeStepChange(ucStep step, bool next, ref bool cancel)
		{
			Settings s = (Settings) BaseSettings<Settings>.GetSettings();
			s.AbsoluteSize = rbAbsoluteSize.Checked;
			s.Border = (int) nudBorder.Value;
			s.MaxSize = (int) nudMaxSize.Value;
			s.Percentage = (int) nudPercentage.Value;
			s.UseReSize = cbResize.Checked;
			s.Save();
		}

		private void rbSize_CheckedChanged(object sender, EventArgs e)
		{
			SetEnable();
		}

		public void SetEnable()
		{
			nudMaxSize.Enabled = rbAbsoluteSize.Checked;
			nudPercentage.Enabled = !rbAbsoluteSize.Checked;
		}

		public void LoadValuesFromSettings()
		{
			// Both radios sit in the same panel, so checking one clears the other and raises
			// CheckedChanged; SetEnable is still called directly because checking a radio that is
			// already checked raises nothing.
			if (((Settings) BaseSettings<Settings>.GetSettings()).AbsoluteSize) rbAbsoluteSize.Checked = true;
			else rbPercentage.Checked = true;
			SetEnable();
		}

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
            this.cbResize = new System.Windows.Forms.CheckBox();
            this.pnlResizeSettings = new CommonLibrary.Components.ucBufferedPanel();
            this.rbPercentage = new System.Windows.Forms.RadioButton();
            this.lblBorder = new System.Windows.Forms.Label();
            this.nudPercentage = new System.Windows.Forms.NumericUpDown();
            this.nudBorder = new System.Windows.Forms.NumericUpDown();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.lblMaximumSide = new System.Windows.Forms.Label();
            this.rbAbsoluteSize = new System.Windows.Forms.RadioButton();
            this.nudMaxSize = new System.Windows.Forms.NumericUpDown();
            this.lblPercentDescription = new System.Windows.Forms.Label();
            this.lblAbsoluteDescription = new System.Windows.Forms.Label();
            this.lblBorderDescription = new System.Windows.Forms.Label();
            this.pnlResizeSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSize)).BeginInit();
            this.SuspendLayout();
            // 
            // cbResize
            // 
            this.cbResize.AutoSize = true;
            this.cbResize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbResize.Location = new System.Drawing.Point(50, 50);
            this.cbResize.Name = "cbResize";
            this.cbResize.Size = new System.Drawing.Size(100, 17);
            this.cbResize.TabIndex = 15;
            this.cbResize.Text = "Resize photo";
            this.cbResize.UseVisualStyleBackColor = true;
            // 
            // pnlResizeSettings
            // 
            this.pnlResizeSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlResizeSettings.Controls.Add(this.lblBorderDescription);
            this.pnlResizeSettings.Controls.Add(this.lblAbsoluteDescription);
            this.pnlResizeSettings.Controls.Add(this.lblPercentDescription);
            this.pnlResizeSettings.Controls.Add(this.rbPercentage);
            this.pnlResizeSettings.Controls.Add(this.lblBorder);
            this.pnlResizeSettings.Controls.Add(this.nudPercentage);
            this.pnlResizeSettings.Controls.Add(this.nudBorder);
            this.pnlResizeSettings.Controls.Add(this.lblPercentage);
            this.pnlResizeSettings.Controls.Add(this.lblMaximumSide);
            this.pnlResizeSettings.Controls.Add(this.rbAbsoluteSize);
            this.pnlResizeSettings.Controls.Add(this.nudMaxSize);
            this.pnlResizeSettings.Enabled = false;
            this.pnlResizeSettings.Location = new System.Drawing.Point(69, 78);
            this.pnlResizeSettings.Name = "pnlResizeSettings";
            this.pnlResizeSettings.Size = new System.Drawing.Size(621, 349);
            this.pnlResizeSettings.TabIndex = 14;
            // 
            // rbPercentage
            // 
            this.rbPercentage.AutoSize = true;
            this.rbPercentage.Location = new System.Drawing.Point(0, 0);
            this.rbPercentage.Name = "rbPercentage";
            this.rbPercentage.Size = new System.Drawing.Size(94, 17);
            this.rbPercentage.TabIndex = 2;
            this.rbPercentage.Text = "By percentage";
            this.rbPercentage.UseVisualStyleBackColor = true;
            // 
            // lblBorder
            // 
            this.lblBorder.AutoSize = true;
            this.lblBorder.Location = new System.Drawing.Point(100, 224);
            this.lblBorder.Name = "lblBorder";
            this.lblBorder.Size = new System.Drawing.Size(102, 13);
            this.lblBorder.TabIndex = 11;
            this.lblBorder.Text = "Border width [Pixels]";
            // 
            // nudPercentage
            // 
            this.nudPercentage.Location = new System.Drawing.Point(19, 41);
            this.nudPercentage.Name = "nudPercentage";
            this.nudPercentage.Size = new System.Drawing.Size(75, 20);
            this.nudPercentage.TabIndex = 1;
            this.nudPercentage.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // nudBorder
            // 
            this.nudBorder.Location = new System.Drawing.Point(19, 222);
            this.nudBorder.Name = "nudBorder";
            this.nudBorder.Size = new System.Drawing.Size(75, 20);
            this.nudBorder.TabIndex = 10;
            // 
            // lblPercentage
            // 
            this.lblPercentage.AutoSize = true;
            this.lblPercentage.Location = new System.Drawing.Point(100, 43);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Size = new System.Drawing.Size(15, 13);
            this.lblPercentage.TabIndex = 3;
            this.lblPercentage.Text = "%";
            // 
            // lblMaximumSide
            // 
            this.lblMaximumSide.AutoSize = true;
            this.lblMaximumSide.Location = new System.Drawing.Point(100, 147);
            this.lblMaximumSide.Name = "lblMaximumSide";
            this.lblMaximumSide.Size = new System.Drawing.Size(134, 13);
            this.lblMaximumSide.TabIndex = 7;
            this.lblMaximumSide.Text = "Maximum Side Size [Pixels]";
            // 
            // rbAbsoluteSize
            // 
            this.rbAbsoluteSize.AutoSize = true;
            this.rbAbsoluteSize.Checked = true;
            this.rbAbsoluteSize.Location = new System.Drawing.Point(0, 92);
            this.rbAbsoluteSize.Name = "rbAbsoluteSize";
            this.rbAbsoluteSize.Size = new System.Drawing.Size(101, 17);
            this.rbAbsoluteSize.TabIndex = 4;
            this.rbAbsoluteSize.TabStop = true;
            this.rbAbsoluteSize.Text = "By absolute size";
            this.rbAbsoluteSize.UseVisualStyleBackColor = true;
            // 
            // nudMaxSize
            // 
            this.nudMaxSize.Location = new System.Drawing.Point(19, 145);
            this.nudMaxSize.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nudMaxSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxSize.Name = "nudMaxSize";
            this.nudMaxSize.Size = new System.Drawing.Size(75, 20);
            this.nudMaxSize.TabIndex = 6;
            this.nudMaxSize.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
            // 
            // lblPercentDescription
            // 
            this.lblPercentDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblPercentDescription.AutoSize = true;
            this.lblPercentDescription.Location = new System.Drawing.Point(16, 20);
            this.lblPercentDescription.Name = "lblPercentDescription";
            this.lblPercentDescription.Size = new System.Drawing.Size(336, 13);
            this.lblPercentDescription.TabIndex = 12;
            this.lblPercentDescription.Text = "The photo will be resized to the specified percentage of the initial size.";
            // 
            // lblAbsoluteDescription
            // 
            this.lblAbsoluteDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblAbsoluteDescription.Location = new System.Drawing.Point(16, 112);
            this.lblAbsoluteDescription.Name = "lblAbsoluteDescription";
            this.lblAbsoluteDescription.Size = new System.Drawing.Size(516, 30);
            this.lblAbsoluteDescription.TabIndex = 13;
            this.lblAbsoluteDescription.Text = "If one side of the photo is larger than the specified size, the photo size will " +
                "be proportionally changed to the specified size.";
            // 
            // lblBorderDescription
            // 
            this.lblBorderDescription.AutoSize = true;
            this.lblBorderDescription.Location = new System.Drawing.Point(16, 206);
            this.lblBorderDescription.Name = "lblBorderDescription";
            this.lblBorderDescription.Size = new System.Drawing.Size(467, 13);
            this.lblBorderDescription.TabIndex = 14;
            this.lblBorderDescription.Text = "The thickness of the white frame around the photo, if the frame is not needed, th" +
                "en set value to 0.";
            // 
            // ucPhotoResizeStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbResize);
            this.Controls.Add(this.pnlResizeSettings);
            this.Name = "ucPhotoResizeStep";
            this.Size = new System.Drawing.Size(767, 486);
            this.pnlResizeSettings.ResumeLayout(false);
            this.pnlResizeSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private CheckBox cbResize;
        private CommonLibrary.Components.ucBufferedPanel pnlResizeSettings;
		private RadioButton rbPercentage;
		private Label lblBorder;
		private NumericUpDown nudPercentage;
		private NumericUpDown nudBorder;
		private Label lblPercentage;
		private Label lblMaximumSide;
		private RadioButton rbAbsoluteSize;
		private NumericUpDown nudMaxSize;
		private Label lblBorderDescription;
		private Label lblAbsoluteDescription;
		private Label lblPercentDescription;
        private System.ComponentModel.IContainer components = null;
	}
}
