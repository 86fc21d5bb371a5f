/*
 * Small fixed dialog shown before an XML export, with one checkbox and OK and Cancel buttons. The
 * caller reads the checkbox after ShowDialog returns.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Controls;
using Stimulsoft.Base;
using Stimulsoft.Base.Localization;

namespace Stimulsoft.Report.Export
{
	/// <summary>
	/// Summary description for StiXmlExportSetupForm.
	/// </summary>
	public class StiXmlExportSetupForm : System.Windows.Forms.Form
	{
		#region StiFields
		private StiButton btCancel;
        private StiButton btOk;
		private StiGroupLine glButtons;

		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Public so the export service can read Checked once the dialog closes.
        /// </summary>
        public StiCheckBox cbOpenAfterExport;
		#endregion
		#region Methods
		public StiXmlExportSetupForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because the controls are null until created and the
			// designer texts would otherwise overwrite the localized ones.
			Localize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		
		/// <summary>
		/// Replaces the placeholder texts set in InitializeComponent, including its mismatched form
		/// title.
		/// </summary>
		private void Localize()
		{
            this.cbOpenAfterExport.Text = StiLocalization.Export.OpenAfterExport;
			this.Text = StiLocalization.Export.title;
		    this.btOk.Text = StiLocalization.Buttons.Ok;
			this.btCancel.Text = StiLocalization.Buttons.Cancel;
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btCancel = new Stimulsoft.Controls.StiButton();
            this.btOk = new Stimulsoft.Controls.StiButton();
            this.cbOpenAfterExport = new Stimulsoft.Controls.StiCheckBox();
            this.glButtons = new Stimulsoft.Controls.StiGroupLine();
            this.glButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(232, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Cancel";
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(152, 8);
            this.btOk.Name = "btOk";
            this.btOk.TabIndex = 2;
            this.btOk.Text = "Ok";
            // 
            // cbOpenAfterExport
            // 
            this.cbOpenAfterExport.Image = null;
            this.cbOpenAfterExport.Location = new System.Drawing.Point(12, 12);
            this.cbOpenAfterExport.Name = "cbOpenAfterExport";
            this.cbOpenAfterExport.Size = new System.Drawing.Size(272, 16);
            this.cbOpenAfterExport.TabIndex = 8;
            this.cbOpenAfterExport.Text = "OpenAfterExport";
            // 
            // glButtons
            // 
            this.glButtons.BackColor = System.Drawing.SystemColors.Control;
            this.glButtons.Controls.Add(this.btOk);
            this.glButtons.Controls.Add(this.btCancel);
            this.glButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.glButtons.Location = new System.Drawing.Point(0, 40);
            this.glButtons.Name = "glButtons";
            this.glButtons.Size = new System.Drawing.Size(312, 40);
            this.glButtons.TabIndex = 4;
            // 
            // StiXmlExportSetupForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(312, 80);
            this.Controls.Add(this.glButtons);
            this.Controls.Add(this.cbOpenAfterExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StiXmlExportSetupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StiHtmlExportSetupForm";
            this.glButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
