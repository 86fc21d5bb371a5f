/*
 * Dialog that collects text export settings: page range, encoding, border drawing and style,
 * further check-box options, X and Y zoom, and whether to open the file afterwards. Its setting
 * controls are public fields, so StiTxtExportService.Export can read them once ShowDialog returns
 * OK. The constructor builds the controls, fills the encoding list and then applies localized
 * captions. It keeps that order because both later steps need the controls to exist. The settings
 * group starts collapsed, and the border-type group is switched on or off as the draw-border box
 * is toggled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Stimulsoft.Report;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Base.Localization;

namespace Stimulsoft.Report.Export
{
	/// <summary>
	/// Summary description for StiTxtExportSetupForm.
	/// </summary>
	public class StiTxtExportSetupForm : System.Windows.Forms.Form
	{
		private Stimulsoft.Controls.StiButton btCancel;
		private Stimulsoft.Controls.StiButton btOk;
		/// <summary>
		/// Public controls such as this one are read directly by StiTxtExportService.Export after
		/// the dialog closes.
		/// </summary>
		public Stimulsoft.Controls.StiCheckBox cbDrawBorder;
		private Stimulsoft.Controls.StiGroupBox gbBorderType;
		public Stimulsoft.Controls.StiRadioButton rbSimple;
		public Stimulsoft.Controls.StiCheckBox cbKillSpaceLines;
		public Stimulsoft.Controls.StiCheckBox cbPutFeedPageCode;
        private Stimulsoft.Controls.StiGroupBox gbZoom;
        public Stimulsoft.Controls.StiComboBox cbZoomY;
        private System.Windows.Forms.Label lbX;
        public Stimulsoft.Controls.StiComboBox cbZoomX;
        private System.Windows.Forms.Label lbY;
		
		public Stimulsoft.Controls.StiRadioButton rbUnicodeSingle;
		public Stimulsoft.Controls.StiRadioButton rbUnicodeDouble;
		private Stimulsoft.Controls.StiGroupBox gbSettings;
		public Stimulsoft.Report.StiPagesRangeControl PagesRangeControl;
		public Stimulsoft.Controls.StiCheckBox cbOpenAfterExport;
		private System.Windows.Forms.Label lbEncoding;
		public Stimulsoft.Controls.StiComboBox cbEncoding;
		private Stimulsoft.Controls.StiGroupLine glButtons;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public StiTxtExportSetupForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces any designer items with the names from StiEncodingHelper and then
			// preselects the name of the system default encoding.
			cbEncoding.Items.Clear();
			cbEncoding.Items.AddRange(StiEncodingHelper.GetEncodingNames());
			cbEncoding.SelectedItem = Encoding.Default.EncodingName;

			// Runs last, so the localized texts replace the designer captions set in
			// InitializeComponent.
			Localize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when called from Dispose, not from the
			// finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the captions of labels, check boxes, radio buttons, groups, buttons and the form
		/// title from StiLocalization.
		/// </summary>
		private void Localize()
		{
			this.lbEncoding.Text = StiLocalization.Export.Encoding;
			this.cbDrawBorder.Text = StiLocalization.Export.TxtDrawBorder;
			this.gbBorderType.Text = StiLocalization.Export.TxtBorderType;
			this.rbSimple.Text = StiLocalization.Export.TxtBorderTypeSimple;
			this.rbUnicodeSingle.Text = StiLocalization.Export.TxtBorderTypeSingle;
			this.rbUnicodeDouble.Text = StiLocalization.Export.TxtBorderTypeDouble;
			this.cbKillSpaceLines.Text = StiLocalization.Export.TxtKillSpaceLines;
			this.cbPutFeedPageCode.Text = StiLocalization.Export.TxtPutFeedPageCode;
            this.lbX.Text = StiLocalization.Export.X;
            this.lbY.Text = StiLocalization.Export.Y;
            this.gbSettings.Text = StiLocalization.Export.Settings;
            this.gbZoom.Text = StiLocalization.Export.Zoom;
			this.Text = StiLocalization.Export.title;

			this.cbOpenAfterExport.Text = StiLocalization.Export.OpenAfterExport;
			this.btOk.Text = StiLocalization.Buttons.Ok;
			this.btCancel.Text = StiLocalization.Buttons.Cancel;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbBorderType = new Stimulsoft.Controls.StiGroupBox();
			this.rbSimple = new Stimulsoft.Controls.StiRadioButton();
			this.rbUnicodeSingle = new Stimulsoft.Controls.StiRadioButton();
			this.rbUnicodeDouble = new Stimulsoft.Controls.StiRadioButton();
			this.btCancel = new Stimulsoft.Controls.StiButton();
			this.btOk = new Stimulsoft.Controls.StiButton();
			this.cbDrawBorder = new Stimulsoft.Controls.StiCheckBox();
			this.cbKillSpaceLines = new Stimulsoft.Controls.StiCheckBox();
			this.cbPutFeedPageCode = new Stimulsoft.Controls.StiCheckBox();
			this.gbZoom = new Stimulsoft.Controls.StiGroupBox();
			this.lbY = new System.Windows.Forms.Label();
			this.cbZoomY = new Stimulsoft.Controls.StiComboBox();
			this.lbX = new System.Windows.Forms.Label();
			this.cbZoomX = new Stimulsoft.Controls.StiComboBox();
			this.PagesRangeControl = new Stimulsoft.Report.StiPagesRangeControl();
			this.gbSettings = new Stimulsoft.Controls.StiGroupBox();
			this.lbEncoding = new System.Windows.Forms.Label();
			this.cbEncoding = new Stimulsoft.Controls.StiComboBox();
			this.cbOpenAfterExport = new Stimulsoft.Controls.StiCheckBox();
			this.glButtons = new Stimulsoft.Controls.StiGroupLine();
			this.gbBorderType.SuspendLayout();
			this.gbZoom.SuspendLayout();
			this.gbSettings.SuspendLayout();
			this.glButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbBorderType
			// 
			this.gbBorderType.Controls.AddRange(new System.Windows.Forms.Control[] {
																												  this.rbSimple,
																												  this.rbUnicodeSingle,
																												  this.rbUnicodeDouble});
			this.gbBorderType.Location = new System.Drawing.Point(8, 88);
			this.gbBorderType.ResHeight = 0;
			this.gbBorderType.Name = "gbBorderType";
			this.gbBorderType.Size = new System.Drawing.Size(144, 96);
			this.gbBorderType.TabIndex = 3;
			this.gbBorderType.Text = "Border type";
			// 
			// rbSimple
			// 
			this.rbSimple.Flat = true;
			this.rbSimple.Checked = true;
			this.rbSimple.Location = new System.Drawing.Point(8, 16);
			this.rbSimple.Name = "rbSimple";
			this.rbSimple.Size = new System.Drawing.Size(128, 24);
			this.rbSimple.TabIndex = 0;
			this.rbSimple.TabStop = true;
			this.rbSimple.Text = "Simple";
			// 
			// rbUnicodeSingle
			// 
			this.rbUnicodeSingle.Flat = true;
			this.rbUnicodeSingle.Location = new System.Drawing.Point(8, 40);
			this.rbUnicodeSingle.Name = "rbUnicodeSingle";
			this.rbUnicodeSingle.Size = new System.Drawing.Size(128, 24);
			this.rbUnicodeSingle.TabIndex = 1;
			this.rbUnicodeSingle.Text = "Single";
			// 
			// rbUnicodeDouble
			// 
			this.rbUnicodeDouble.Flat = true;
			this.rbUnicodeDouble.Location = new System.Drawing.Point(8, 64);
			this.rbUnicodeDouble.Name = "rbUnicodeDouble";
			this.rbUnicodeDouble.Size = new System.Drawing.Size(128, 24);
			this.rbUnicodeDouble.TabIndex = 2;
			this.rbUnicodeDouble.Text = "Double";
			// 
			// btCancel
			// 
			this.btCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(230, 8);
			this.btCancel.Name = "btCancel";
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Cancel";
			// 
			// btOk
			// 
			this.btOk.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.Location = new System.Drawing.Point(150, 8);
			this.btOk.Name = "btOk";
			this.btOk.TabIndex = 1;
			this.btOk.Text = "Ok";
			// 
			// cbDrawBorder
			// 
			this.cbDrawBorder.Checked = true;
			this.cbDrawBorder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbDrawBorder.Location = new System.Drawing.Point(8, 64);
			this.cbDrawBorder.Name = "cbDrawBorder";
			this.cbDrawBorder.Size = new System.Drawing.Size(288, 24);
			this.cbDrawBorder.TabIndex = 2;
			this.cbDrawBorder.Text = "Draw border";
			this.cbDrawBorder.CheckedChanged += new System.EventHandler(this.cbDrawBorder_CheckedChanged);
			// 
			// cbKillSpaceLines
			// 
			this.cbKillSpaceLines.Checked = true;
			this.cbKillSpaceLines.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbKillSpaceLines.Location = new System.Drawing.Point(8, 16);
			this.cbKillSpaceLines.Name = "cbKillSpaceLines";
			this.cbKillSpaceLines.Size = new System.Drawing.Size(288, 24);
			this.cbKillSpaceLines.TabIndex = 0;
			this.cbKillSpaceLines.Text = "Kill space lines";
			// 
			// cbPutFeedPageCode
			// 
			this.cbPutFeedPageCode.Checked = true;
			this.cbPutFeedPageCode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbPutFeedPageCode.Location = new System.Drawing.Point(8, 40);
			this.cbPutFeedPageCode.Name = "cbPutFeedPageCode";
			this.cbPutFeedPageCode.Size = new System.Drawing.Size(288, 24);
			this.cbPutFeedPageCode.TabIndex = 1;
			this.cbPutFeedPageCode.Text = "Put feed page code";
			// 
			// gbZoom
			// 
			this.gbZoom.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lbY,
																				 this.cbZoomY,
																				 this.lbX,
																				 this.cbZoomX});
			this.gbZoom.Location = new System.Drawing.Point(160, 88);
			this.gbZoom.ResHeight = 0;
			this.gbZoom.Name = "gbZoom";
			this.gbZoom.Size = new System.Drawing.Size(136, 96);
			this.gbZoom.TabIndex = 4;
			this.gbZoom.Text = "Zoom";
			// 
			// lbY
			// 
			this.lbY.Location = new System.Drawing.Point(8, 48);
			this.lbY.Name = "lbY";
			this.lbY.Size = new System.Drawing.Size(32, 20);
			this.lbY.TabIndex = 3;
			this.lbY.Text = "Y";
			this.lbY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbZoomY
			// 
			this.cbZoomY.BackColor = System.Drawing.SystemColors.Window;
			this.cbZoomY.Items.AddRange(new object[] {
														 "25%",
														 "50%",
														 "75%",
														 "100%",
														 "125%",
														 "150%",
														 "200%"});
			this.cbZoomY.Location = new System.Drawing.Point(48, 48);
			this.cbZoomY.Name = "cbZoomY";
			this.cbZoomY.Size = new System.Drawing.Size(64, 21);
			this.cbZoomY.TabIndex = 1;
			this.cbZoomY.Text = "100%";
			// 
			// lbX
			// 
			this.lbX.Location = new System.Drawing.Point(8, 24);
			this.lbX.Name = "lbX";
			this.lbX.Size = new System.Drawing.Size(32, 20);
			this.lbX.TabIndex = 2;
			this.lbX.Text = "X";
			this.lbX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbZoomX
			// 
			this.cbZoomX.BackColor = System.Drawing.SystemColors.Window;
			this.cbZoomX.Items.AddRange(new object[] {
														 "25%",
														 "50%",
														 "75%",
														 "100%",
														 "125%",
														 "150%",
														 "200%"});
			this.cbZoomX.Location = new System.Drawing.Point(48, 24);
			this.cbZoomX.Name = "cbZoomX";
			this.cbZoomX.Size = new System.Drawing.Size(64, 21);
			this.cbZoomX.TabIndex = 0;
			this.cbZoomX.Text = "100%";
			// 
			// PagesRangeControl
			// 
			this.PagesRangeControl.CurrentPage = 0;
			this.PagesRangeControl.Location = new System.Drawing.Point(4, 4);
			this.PagesRangeControl.Name = "PagesRangeControl";
			this.PagesRangeControl.Size = new System.Drawing.Size(304, 136);
			this.PagesRangeControl.TabIndex = 0;
			// 
			// gbSettings
			// 
			this.gbSettings.AllowCollapse = true;
			this.gbSettings.Collapsed = true;
			this.gbSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lbEncoding,
																					 this.cbEncoding,
																					 this.cbDrawBorder,
																					 this.gbBorderType,
																					 this.cbKillSpaceLines,
																					 this.cbPutFeedPageCode,
																					 this.gbZoom});
			this.gbSettings.Location = new System.Drawing.Point(4, 142);
			this.gbSettings.ResHeight = 224;
			this.gbSettings.Name = "gbSettings";
			this.gbSettings.Size = new System.Drawing.Size(304, 20);
			this.gbSettings.TabIndex = 1;
			this.gbSettings.Text = "ExportSettings";
			// 
			// lbEncoding
			// 
			this.lbEncoding.Location = new System.Drawing.Point(8, 192);
			this.lbEncoding.Name = "lbEncoding";
			this.lbEncoding.Size = new System.Drawing.Size(112, 20);
			this.lbEncoding.TabIndex = 6;
			this.lbEncoding.Text = "Encoding";
			this.lbEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbEncoding
			// 
			this.cbEncoding.BackColor = System.Drawing.SystemColors.Window;
			this.cbEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEncoding.Location = new System.Drawing.Point(128, 192);
			this.cbEncoding.Name = "cbEncoding";
			this.cbEncoding.Size = new System.Drawing.Size(168, 21);
			this.cbEncoding.TabIndex = 5;
			// 
			// cbOpenAfterExport
			// 
			this.cbOpenAfterExport.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.cbOpenAfterExport.Location = new System.Drawing.Point(12, 167);
			this.cbOpenAfterExport.Name = "cbOpenAfterExport";
			this.cbOpenAfterExport.Size = new System.Drawing.Size(292, 16);
			this.cbOpenAfterExport.TabIndex = 2;
			this.cbOpenAfterExport.Text = "OpenAfterExport";
			// 
			// glButtons
			// 
			this.glButtons.BackColor = System.Drawing.SystemColors.Control;
			this.glButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btCancel,
																					this.btOk});
			this.glButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.glButtons.Location = new System.Drawing.Point(0, 191);
			this.glButtons.Name = "glButtons";
			this.glButtons.Size = new System.Drawing.Size(312, 40);
			this.glButtons.TabIndex = 6;
			// 
			// StiTxtExportSetupForm
			// 
			this.AcceptButton = this.btOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(312, 231);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.glButtons,
																		  this.gbSettings,
																		  this.PagesRangeControl,
																		  this.cbOpenAfterExport});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StiTxtExportSetupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "StiTxtSLSetupForm";
			this.gbBorderType.ResumeLayout(false);
			this.gbZoom.ResumeLayout(false);
			this.gbSettings.ResumeLayout(false);
			this.glButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Flips Enabled instead of copying Checked. Because the box starts checked and the group
		/// starts enabled, each toggle keeps the two in step.
		/// </summary>
		private void cbDrawBorder_CheckedChanged(object sender, System.EventArgs e)
		{
			this.gbBorderType.Enabled = !this.gbBorderType.Enabled;
		}
	}
}
