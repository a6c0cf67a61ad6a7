/*
 * Settings page for two percentages, the pixels clipped to black and the pixels clipped to white,
 * each edited in a spin box whose every change redraws a before/after preview. SetPreview takes
 * the preview resource and leaves its left half as it is. It paints the right half from
 * BitmapStretchColorLevels.StretchColorLevel run with the current pair, with a white line between
 * the halves. Load copies the stored settings into the boxes, and through ValueChanged this also
 * refreshes the preview. Save writes the values back and persists the settings object before the
 * base class runs.
 */
using System;
using System.Text;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components.Settings;
using CommonLibrary.Helpers;
using System.Windows.Forms;
using UltimateRawPhotoConverter.Properties;
using CommonLibrary.Components.Steps;
using System.Drawing;
using UltimateRawPhotoConverter.Components;

namespace UltimateRawPhotoConverter.Components
{
    public class ucColorBalanceSettings : BaseSettingsControl, IBaseSettingsControl
    {
        #region Private Constants
        /// <summary>
        /// Reset values, equal to the designer's initial box values; when the boxes already hold
        /// them a reset changes nothing and fires no ValueChanged.
        /// </summary>
        private const double defmin = 0.5;
        private const double defmax = 1;
        #endregion


        #region Private Fields
        private NumericUpDown udMin;
        private NumericUpDown udMax;
        private CommonLibrary.Components.ucLabel lblMin;
        private CommonLibrary.Components.ucLabel lblMax;
        private CommonLibrary.Components.ucLinkLabel llResetToDefault;
        private PictureBox pbPreview;
        private Label lblDescription;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel1;
        private System.ComponentModel.IContainer components = null;
        #endregion


        #region Constructors
        public ucColorBalanceSettings()
        {
            InitializeComponent();
            FormTitle = StringTranslator.Translate("Pixels saturation");
            Title = FormTitle;
            Ico = Resources.magic_wand;
            Index = 999;

            llResetToDefault.Text = StringTranslator.Translate(llResetToDefault.Text);
            lblMin.Text = StringTranslator.Translate(lblMin.Text);
            lblMax.Text = StringTranslator.Translate(lblMax.Text);

            // Handlers are attached after InitializeComponent, so the designer's initial values
            // draw no preview; the explicit SetPreview call at the end of the constructor covers
            // that.
            llResetToDefault.Click +=llResetToDefault_Click;
            udMin.ValueChanged += udMin_ValueChanged;
            udMax.ValueChanged += udMax_ValueChanged;


            lblDescription.Text = StringTranslator.Translate("Wthe incident light at a pixel causes one of the color channels of the camera sensor to respond at its maximum value, can produce undesirable artifacts in digital color images.");
            lblDescription.Text += "\r\n\r\n";
            lblDescription.Text += StringTranslator.Translate("We present a algorithm that estimates what the saturated channel's value would have been in the absence of saturation.");


            SetPreview();
        }
        #endregion


        #region Private Methods
        private void SetPreview()
        {
            Bitmap bmp = Resources.preview;
            var gr = Graphics.FromImage(bmp);
            // The whole image is stretched, though only its right half is copied back below.
            Bitmap stretched = BitmapStretchColorLevels.StretchColorLevel(bmp, (double) udMin.Value, (double) udMax.Value);
            // Source and destination are the same right half, so pixels land where they came from;
            // for a 200 by 120 image both rectangles start at x 100 with width 100 and height 120.
            gr.DrawImage(stretched,
                       new Rectangle(bmp.Width/2, 0, bmp.Width/2, bmp.Height),
                       new Rectangle(bmp.Width/2, 0, bmp.Width/2, bmp.Height), GraphicsUnit.Pixel);

            gr.DrawLine(Pens.White, bmp.Width / 2, 0, bmp.Width / 2, bmp.Height);
            gr.Dispose();
            stretched.Dispose();
            // Each preview is a copy of its own, so the one shown before is released.
            Image old = pbPreview.Image;
            pbPreview.Image = bmp;
            if (old != null) old.Dispose();

        }
        #endregion


        #region Event Handlers
        private void llResetToDefault_Click(object sender, EventArgs e)
        {
            // Each assignment raises ValueChanged only if the value differs, so a reset rebuilds
            // the preview zero, one or two times.
            udMin.Value = (decimal) defmin;
            udMax.Value = (decimal) defmax;

        }

        private void udMin_ValueChanged(object sender, EventArgs e)
        {
            SetPreview();
        }

        private void udMax_ValueChanged(object sender, EventArgs e)
        {
            SetPreview();
        }
        #endregion


        #region Public Methods
        public override void Load()
        {
            // A stored value outside the box range of 0.01 to 100 (the designer minimum and the
            // NumericUpDown default maximum) makes the assignment throw
            // ArgumentOutOfRangeException.
            udMin.Value = (decimal) BaseSettings<Settings>.GetSettings().PixelsSaturatedToBlack;
            udMax.Value = (decimal) BaseSettings<Settings>.GetSettings().PixelsSaturatedToWhite;

            base.Load();
        }

        public override void Save()
        {
                // Both values are set on the shared settings object before the single Save call
                // persists them.
                BaseSettings<Settings>.GetSettings().PixelsSaturatedToBlack = (double)udMin.Value;
                BaseSettings<Settings>.GetSettings().PixelsSaturatedToWhite = (double)udMax.Value;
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
        /// <summary>
        /// In the decimal bit arrays the fourth element holds the scale, so both boxes step by 0.1
        /// and stop at 0.01, starting at 0.5 and 1.0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucColorBalanceSettings));
            this.udMin = new System.Windows.Forms.NumericUpDown();
            this.udMax = new System.Windows.Forms.NumericUpDown();
            this.lblMin = new CommonLibrary.Components.ucLabel();
            this.lblMax = new CommonLibrary.Components.ucLabel();
            this.llResetToDefault = new CommonLibrary.Components.ucLinkLabel();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.ucBufferedPanel1 = new CommonLibrary.Components.ucBufferedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.udMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.ucBufferedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // udMin
            // 
            this.udMin.DecimalPlaces = 2;
            this.udMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.udMin.Location = new System.Drawing.Point(123, 232);
            this.udMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.udMin.Name = "udMin";
            this.udMin.Size = new System.Drawing.Size(75, 20);
            this.udMin.TabIndex = 3;
            this.udMin.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // udMax
            // 
            this.udMax.DecimalPlaces = 2;
            this.udMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.udMax.Location = new System.Drawing.Point(123, 294);
            this.udMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.udMax.Name = "udMax";
            this.udMax.Size = new System.Drawing.Size(75, 20);
            this.udMax.TabIndex = 4;
            this.udMax.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(100, 210);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(338, 13);
            this.lblMin.TabIndex = 5;
            this.lblMin.Text = "Choose the percentage of pixels saturated to black (0.5 Recomended)";
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(100, 272);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(326, 13);
            this.lblMax.TabIndex = 6;
            this.lblMax.Text = "Choose the percentage of pixels saturated to white (1.0 recomeded)";
            // 
            // llResetToDefault
            // 
            this.llResetToDefault.AutoSize = true;
            this.llResetToDefault.Dock = System.Windows.Forms.DockStyle.Left;
            this.llResetToDefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.llResetToDefault.Location = new System.Drawing.Point(0, 0);
            this.llResetToDefault.Name = "llResetToDefault";
            this.llResetToDefault.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.llResetToDefault.Size = new System.Drawing.Size(102, 13);
            this.llResetToDefault.TabIndex = 7;
            this.llResetToDefault.Text = "Reset to default";
            this.llResetToDefault.Url = null;
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreview.Image = global::UltimateRawPhotoConverter.Properties.Resources.preview;
            this.pbPreview.Location = new System.Drawing.Point(103, 75);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(196, 125);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPreview.TabIndex = 8;
            this.pbPreview.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblDescription.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblDescription.Location = new System.Drawing.Point(311, 75);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(223, 125);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = resources.GetString("lblDescription.Text");
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ucBufferedPanel1.Controls.Add(this.llResetToDefault);
            this.ucBufferedPanel1.Location = new System.Drawing.Point(103, 334);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Size = new System.Drawing.Size(431, 26);
            this.ucBufferedPanel1.TabIndex = 11;
            // 
            // ucColorBalanceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucBufferedPanel1);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.pbPreview);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.udMax);
            this.Controls.Add(this.udMin);
            this.Name = "ucColorBalanceSettings";
            this.Size = new System.Drawing.Size(559, 376);
            this.Controls.SetChildIndex(this.udMin, 0);
            this.Controls.SetChildIndex(this.udMax, 0);
            this.Controls.SetChildIndex(this.lblMin, 0);
            this.Controls.SetChildIndex(this.lblMax, 0);
            this.Controls.SetChildIndex(this.pbPreview, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.ucBufferedPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.udMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ucBufferedPanel1.ResumeLayout(false);
            this.ucBufferedPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
