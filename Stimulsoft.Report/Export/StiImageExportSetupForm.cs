/*
 * Holds the StiImageFormat choice and a fixed-size dialog that collects image export settings: the
 * page range, zoom, cut edges, colour type and whether to open the file afterwards. The
 * constructor builds the controls and then replaces their captions with localized text. The image
 * export service sets PagesRangeControl.CurrentPage, shows the dialog, and after OK reads the
 * public fields directly. The private controls are only labels, groups and buttons.
 */
namespace Stimulsoft.Report.Export
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.ComponentModel.Design.Serialization;
	using System.Collections.Generic;

	using Stimulsoft.Controls;
	using Stimulsoft.Report.Components;
	using Stimulsoft.Base.Localization;

	#region Enum StiImageFormat
	/// <summary>
	/// Describes image types.
	/// </summary>
	public enum StiImageFormat
	{
		/// <summary>
		/// Color format.
		/// </summary>
		Color,
		/// <summary>
		/// Grayscale format.
		/// </summary>
		Grayscale,
		/// <summary>
		/// Monochrome format.
		/// </summary>
		Monochrome
	}
	#endregion

	/// <summary>
	/// Form of the image export settings.
	/// </summary>
	public class StiImageExportSetupForm : Form
	{
		#region StiButton
		private Stimulsoft.Controls.StiButton btCancel;
		private Stimulsoft.Controls.StiButton btOk;
		#endregion

		#region StiCheckBox
		public Stimulsoft.Controls.StiCheckBox cbCutEdges;
		#endregion

		#region StiRadioButton
		/// <summary>
		/// Color is checked at start, and the export service keeps Color unless Grayscale or
		/// Monochrome is checked.
		/// </summary>
		public Stimulsoft.Controls.StiRadioButton rbMonochrome;
		public Stimulsoft.Controls.StiRadioButton rbGrayscale;
		public Stimulsoft.Controls.StiRadioButton rbColor;
		#endregion

		#region Labels
		private Label lbZoom;
		#endregion

		#region StiComboBox
		/// <summary>
		/// The export service strips one trailing '%' from this text and divides by 100, so "150%"
		/// gives 1.5; text that fails to parse gives 1.0.
		/// </summary>
		public Stimulsoft.Controls.StiComboBox cbZoom;
		#endregion

		#region StiGroupBox
		private Stimulsoft.Controls.StiGroupBox gbType;
		#endregion

		#region StiPagesRangeControl
		public Stimulsoft.Report.StiPagesRangeControl PagesRangeControl;
		#endregion
		
		#region StiGroupBox
		private Stimulsoft.Controls.StiGroupBox gbExportSettings;
		#endregion

		#region StiCheckBox
		public Stimulsoft.Controls.StiCheckBox cbOpenAfterExport;
		#endregion

		#region StiGroupLine
		private Stimulsoft.Controls.StiGroupLine glButtons;
		#endregion

		private System.ComponentModel.Container components = null;
		
		public StiImageExportSetupForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent, since it writes captions onto the controls created
			// there.
			this.Localize();
		}

		#region Local Methods
		/// <summary>
		/// Makes the localization of this form.
		/// </summary>
		private void Localize()
		{
			this.Text = StiLocalization.Export.title;
			this.lbZoom.Text = StiLocalization.Export.Zoom;
			this.cbCutEdges.Text = StiLocalization.Export.ImageCutEdges;
			this.gbType.Text = StiLocalization.Export.ImageType;
			this.rbColor.Text = StiLocalization.Export.Color;
			this.rbGrayscale.Text = StiLocalization.Export.ImageGrayscale;
			this.rbMonochrome.Text = StiLocalization.Export.ImageMonochrome;
			this.gbExportSettings.Text = StiLocalization.Export.Settings;
			this.cbOpenAfterExport.Text = StiLocalization.Export.OpenAfterExport;
			this.btOk.Text = StiLocalization.Buttons.Ok;
			this.btCancel.Text = StiLocalization.Buttons.Cancel;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Methods.Designer generated code
		/// <summary>
		/// OK and Cancel carry DialogResult values, so either button ends ShowDialog with that
		/// result. Enter and Esc map to them through AcceptButton and CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			this.btCancel = new Stimulsoft.Controls.StiButton();
			this.btOk = new Stimulsoft.Controls.StiButton();
			this.cbCutEdges = new Stimulsoft.Controls.StiCheckBox();
			this.rbMonochrome = new Stimulsoft.Controls.StiRadioButton();
			this.rbGrayscale = new Stimulsoft.Controls.StiRadioButton();
			this.rbColor = new Stimulsoft.Controls.StiRadioButton();
			this.lbZoom = new System.Windows.Forms.Label();
			this.gbType = new Stimulsoft.Controls.StiGroupBox();
			this.cbZoom = new Stimulsoft.Controls.StiComboBox();
			this.PagesRangeControl = new Stimulsoft.Report.StiPagesRangeControl();
			this.gbExportSettings = new Stimulsoft.Controls.StiGroupBox();
			this.cbOpenAfterExport = new Stimulsoft.Controls.StiCheckBox();
			this.glButtons = new Stimulsoft.Controls.StiGroupLine();
			this.gbType.SuspendLayout();
			this.gbExportSettings.SuspendLayout();
			this.glButtons.SuspendLayout();
			this.SuspendLayout();
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(240, 8);
			this.btCancel.Name = "btCancel";
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Cancel";
			this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.Location = new System.Drawing.Point(160, 8);
			this.btOk.Name = "btOk";
			this.btOk.TabIndex = 1;
			this.btOk.Text = "Ok";
			this.cbCutEdges.Location = new System.Drawing.Point(128, 40);
			this.cbCutEdges.Name = "cbCutEdges";
			this.cbCutEdges.Size = new System.Drawing.Size(168, 16);
			this.cbCutEdges.TabIndex = 1;
			this.cbCutEdges.Text = "Cut edges";
			this.rbMonochrome.Flat = true;
			this.rbMonochrome.Location = new System.Drawing.Point(8, 64);
			this.rbMonochrome.Name = "rbMonochrome";
			this.rbMonochrome.Size = new System.Drawing.Size(272, 24);
			this.rbMonochrome.TabIndex = 2;
			this.rbMonochrome.Text = "Monochrome";
			this.rbGrayscale.Flat = true;
			this.rbGrayscale.Location = new System.Drawing.Point(8, 40);
			this.rbGrayscale.Name = "rbGrayscale";
			this.rbGrayscale.Size = new System.Drawing.Size(272, 24);
			this.rbGrayscale.TabIndex = 1;
			this.rbGrayscale.Text = "Grayscale";
			this.rbColor.Checked = true;
			this.rbColor.Flat = true;
			this.rbColor.Location = new System.Drawing.Point(8, 16);
			this.rbColor.Name = "rbColor";
			this.rbColor.Size = new System.Drawing.Size(272, 24);
			this.rbColor.TabIndex = 0;
			this.rbColor.TabStop = true;
			this.rbColor.Text = "Color";
			this.lbZoom.Location = new System.Drawing.Point(8, 16);
			this.lbZoom.Name = "lbZoom";
			this.lbZoom.Size = new System.Drawing.Size(120, 20);
			this.lbZoom.TabIndex = 3;
			this.lbZoom.Text = "Zoom";
			this.lbZoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.gbType.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.rbColor,
																				 this.rbGrayscale,
																				 this.rbMonochrome});
			this.gbType.Location = new System.Drawing.Point(8, 56);
			this.gbType.Name = "gbType";
			this.gbType.ResHeight = 0;
			this.gbType.Size = new System.Drawing.Size(300, 96);
			this.gbType.TabIndex = 2;
			this.gbType.Text = "Type";
			this.cbZoom.BackColor = System.Drawing.SystemColors.Window;
			this.cbZoom.Items.AddRange(new object[] {
														"25%",
														"50%",
														"75%",
														"100%",
														"125%",
														"150%"});
			this.cbZoom.Location = new System.Drawing.Point(128, 16);
			this.cbZoom.Name = "cbZoom";
			this.cbZoom.Size = new System.Drawing.Size(88, 21);
			this.cbZoom.TabIndex = 0;
			this.cbZoom.Text = "100%";
			this.PagesRangeControl.CurrentPage = 0;
			this.PagesRangeControl.Location = new System.Drawing.Point(4, 4);
			this.PagesRangeControl.Name = "PagesRangeControl";
			this.PagesRangeControl.Size = new System.Drawing.Size(316, 136);
			this.PagesRangeControl.TabIndex = 0;
			this.gbExportSettings.AllowCollapse = true;
			this.gbExportSettings.Collapsed = true;
			this.gbExportSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.lbZoom,
																							this.cbZoom,
																							this.cbCutEdges,
																							this.gbType});
			this.gbExportSettings.Location = new System.Drawing.Point(4, 142);
			this.gbExportSettings.Name = "gbExportSettings";
			this.gbExportSettings.ResHeight = 160;
			this.gbExportSettings.Size = new System.Drawing.Size(316, 20);
			this.gbExportSettings.TabIndex = 1;
			this.gbExportSettings.Text = "ExportSettings";
			this.cbOpenAfterExport.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbOpenAfterExport.Location = new System.Drawing.Point(12, 168);
			this.cbOpenAfterExport.Name = "cbOpenAfterExport";
			this.cbOpenAfterExport.Size = new System.Drawing.Size(292, 16);
			this.cbOpenAfterExport.TabIndex = 2;
			this.cbOpenAfterExport.Text = "OpenAfterExport";
			this.glButtons.BackColor = System.Drawing.SystemColors.Control;
			this.glButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btCancel,
																					this.btOk});
			this.glButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.glButtons.Location = new System.Drawing.Point(0, 191);
			this.glButtons.Name = "glButtons";
			this.glButtons.Size = new System.Drawing.Size(324, 40);
			this.glButtons.TabIndex = 3;
			this.AcceptButton = this.btOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(324, 231);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.glButtons,
																		  this.gbExportSettings,
																		  this.PagesRangeControl,
																		  this.cbOpenAfterExport});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StiImageExportSetupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "StiImageExportSetupForm";
			this.gbType.ResumeLayout(false);
			this.gbExportSettings.ResumeLayout(false);
			this.glButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
