/*
 * Setup dialog for RTF export that gathers the page range, code page, export mode and whether to
 * open the file afterwards. The constructor builds the controls, fills in the current culture's
 * ANSI code page and then swaps the design-time captions for localized ones. The caller reads the
 * public controls once ShowDialog returns OK.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Globalization;
using System.Security;
using Stimulsoft.Controls;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Components;
using Stimulsoft.Base;

#endregion

namespace Stimulsoft.Report.Export
{
    /// <summary>
    /// Setup dialog Rtf export.
    /// </summary>
    public class StiRtfExportSetupForm : Form 
	{
		#region Fields
        private StiButton btCancel;
        private StiButton btOk;
        /// <summary>
        /// Free text that is not checked here; the export service falls back to the ANSI code page
        /// when it is not a number.
        /// </summary>
        public StiTextBox tbCodePage;
        private Label lbCodePage;
        public StiPagesRangeControl PagesRangeControl;
        private StiGroupBox gbExportSettings;
        private StiGroupBox gbExportMode;
        /// <summary>
        /// This button starts checked, so Frame is the mode when the user changes nothing.
        /// </summary>
        public StiRadioButton rbFrame;
        public StiRadioButton rbWinWord;
        public StiCheckBox cbOpenAfterExport;
        public StiRadioButton rbTabbedText;		
        private StiGroupLine glButtons;
        private System.ComponentModel.Container components = null;
		#endregion

		#region Methods
		public StiRtfExportSetupForm()
		{
			InitializeComponent();
			// Set after InitializeComponent, which would otherwise overwrite it with an empty
			// string.
			this.tbCodePage.Text = CultureInfo.CurrentCulture.TextInfo.ANSICodePage.ToString();
			Localize();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null and this check
				// skips it.
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void Localize()
        {			
			this.lbCodePage.Text = StiLocalization.Export.CodePage;
			this.gbExportSettings.Text = StiLocalization.Export.Settings;
			this.gbExportMode.Text = StiLocalization.Export.ExportMode;
			this.rbFrame.Text = StiLocalization.Export.ExportModeFrame;
			this.rbWinWord.Text = StiLocalization.Export.ExportModeWinWord;
            this.rbTabbedText.Text = StiLocalization.Export.ExportModeTabbedText;
			this.cbOpenAfterExport.Text = StiLocalization.Export.OpenAfterExport;
			this.Text = StiLocalization.Export.title;
			this.btOk.Text = StiLocalization.Buttons.Ok;
			this.btCancel.Text = StiLocalization.Buttons.Cancel;
        }
		
		/// <summary>
		/// The buttons' DialogResult values close the dialog with OK or Cancel, and AcceptButton
		/// and CancelButton map these to the Enter and Esc keys.
		/// </summary>
		private void InitializeComponent()
		{
			this.btCancel = new StiButton();
			this.btOk = new StiButton();
			this.tbCodePage = new StiTextBox();
			this.lbCodePage = new Label();
			this.PagesRangeControl = new StiPagesRangeControl();
			this.gbExportSettings = new StiGroupBox();
			this.gbExportMode = new StiGroupBox();
			this.rbTabbedText = new StiRadioButton();
			this.rbFrame = new StiRadioButton();
			this.rbWinWord = new StiRadioButton();
			this.cbOpenAfterExport = new StiCheckBox();
			this.glButtons = new StiGroupLine();
			this.gbExportSettings.SuspendLayout();
			this.gbExportMode.SuspendLayout();
			this.glButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.btCancel.Location = new Point(240, 8);
			this.btCancel.Name = "btCancel";
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Cancel";
			// 
			// btOk
			// 
			this.btOk.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.btOk.DialogResult = DialogResult.OK;
			this.btOk.Location = new Point(160, 8);
			this.btOk.Name = "btOk";
			this.btOk.TabIndex = 1;
			this.btOk.Text = "Ok";
			// 
			// tbCodePage
			// 
			this.tbCodePage.Location = new Point(128, 16);
			this.tbCodePage.Name = "tbCodePage";
			this.tbCodePage.TabIndex = 0;
			this.tbCodePage.Text = "";
			// 
			// lbCodePage
			// 
			this.lbCodePage.Location = new Point(8, 16);
			this.lbCodePage.Name = "lbCodePage";
			this.lbCodePage.Size = new Size(120, 20);
			this.lbCodePage.TabIndex = 2;
			this.lbCodePage.Text = "Code page";
			this.lbCodePage.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// PagesRangeControl
			// 
			this.PagesRangeControl.CurrentPage = 0;
			this.PagesRangeControl.Location = new Point(4, 4);
			this.PagesRangeControl.Name = "PagesRangeControl";
			this.PagesRangeControl.Size = new Size(316, 136);
			this.PagesRangeControl.TabIndex = 0;
			// 
			// gbExportSettings
			// 
			this.gbExportSettings.AllowCollapse = true;
			this.gbExportSettings.Collapsed = true;
			this.gbExportSettings.Controls.AddRange(new Control[] {
                                                               this.gbExportMode,
                                                               this.tbCodePage,
                                                               this.lbCodePage});
			this.gbExportSettings.Location = new Point(4, 142);
			this.gbExportSettings.Name = "gbExportSettings";
			this.gbExportSettings.ResHeight = 144;
			this.gbExportSettings.Size = new Size(316, 20);
			this.gbExportSettings.TabIndex = 1;
			this.gbExportSettings.Text = "ExportSettings";
			// 
			// gbExportMode
			// 
			this.gbExportMode.Controls.AddRange(new Control[] {
                                                           this.rbTabbedText,
                                                           this.rbFrame,
                                                           this.rbWinWord});
			this.gbExportMode.Location = new Point(8, 40);
			this.gbExportMode.Name = "gbExportMode";
			this.gbExportMode.ResHeight = 0;
			this.gbExportMode.Size = new Size(300, 96);
			this.gbExportMode.TabIndex = 1;
			this.gbExportMode.Text = "ExportMode";
			// 
			// rbTabbedText
			// 
			this.rbTabbedText.Flat = true;
			this.rbTabbedText.Location = new Point(8, 64);
			this.rbTabbedText.Name = "rbTabbedText";
			this.rbTabbedText.Size = new Size(272, 24);
			this.rbTabbedText.TabIndex = 2;
			this.rbTabbedText.Text = "TabbedText";
			// 
			// rbFrame
			// 
			this.rbFrame.Checked = true;
			this.rbFrame.Flat = true;
			this.rbFrame.Location = new Point(8, 16);
			this.rbFrame.Name = "rbFrame";
			this.rbFrame.Size = new Size(272, 24);
			this.rbFrame.TabIndex = 0;
			this.rbFrame.TabStop = true;
			this.rbFrame.Text = "Frame";
			// 
			// rbWinWord
			// 
			this.rbWinWord.Flat = true;
			this.rbWinWord.Location = new Point(8, 40);
			this.rbWinWord.Name = "rbWinWord";
			this.rbWinWord.Size = new Size(272, 24);
			this.rbWinWord.TabIndex = 1;
			this.rbWinWord.Text = "Text";
			// 
			// cbOpenAfterExport
			// 
			this.cbOpenAfterExport.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.cbOpenAfterExport.Location = new Point(12, 168);
			this.cbOpenAfterExport.Name = "cbOpenAfterExport";
			this.cbOpenAfterExport.Size = new Size(288, 16);
			this.cbOpenAfterExport.TabIndex = 2;
			this.cbOpenAfterExport.Text = "OpenAfterExport";
			// 
			// glButtons
			// 
			this.glButtons.BackColor = SystemColors.Control;
			this.glButtons.Controls.AddRange(new Control[] {
                                                        this.btOk,
                                                        this.btCancel});
			this.glButtons.Dock = DockStyle.Bottom;
			this.glButtons.Location = new Point(0, 191);
			this.glButtons.Name = "glButtons";
			this.glButtons.Size = new Size(324, 40);
			this.glButtons.TabIndex = 3;
			// 
			// StiRtfExportSetupForm
			// 
			this.AcceptButton = this.btOk;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = this.btCancel;
			this.ClientSize = new Size(324, 231);
			this.Controls.AddRange(new Control[] {
                                              this.glButtons,
                                              this.gbExportSettings,
                                              this.PagesRangeControl,
                                              this.cbOpenAfterExport});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StiRtfExportSetupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "StiRtfExportSetupForm";
			this.gbExportSettings.ResumeLayout(false);
			this.gbExportMode.ResumeLayout(false);
			this.glButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
