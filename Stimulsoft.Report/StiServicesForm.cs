namespace Stimulsoft.Report.Design
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using Stimulsoft.Base.Localization;
	using Stimulsoft.Controls;
	using Stimulsoft.Report.Export;

	/// <summary>
	/// The services window: switches each report service on or off and saves the config file.
	/// </summary>
	public class StiServicesForm : Form
	{
		private List<StiExportService> services;
		private CheckedListBox lbServices = new CheckedListBox();
		private StiButton btOk = new StiButton();
		private StiButton btCancel = new StiButton();
		private StiGroupLine glButtons = new StiGroupLine();

		/// <param name="services">The services to show; null for StiConfig.Services.</param>
		public StiServicesForm(List<StiExportService> services)
		{
			this.services = services ?? StiConfig.Services;
			Text = "Services";
			ClientSize = new Size(360, 320);
			StartPosition = FormStartPosition.CenterScreen;

			lbServices.Name = "lbServices";
			lbServices.Dock = DockStyle.Fill;
			lbServices.CheckOnClick = true;
			foreach (StiExportService service in this.services)
			{
				lbServices.Items.Add(service.GroupCategory + ": " + service.ExportNameInMenu.TrimEnd('.'), service.Enabled);
			}

			btOk.Text = StiLocalization.Buttons.Ok;
			btOk.Location = new Point(196, 8);
			btOk.Click += (s, e) =>
			{
				for (int index = 0; index < this.services.Count; index++) this.services[index].Enabled = lbServices.GetItemChecked(index);
				StiConfig.Save();
				Close();
			};
			btCancel.Text = StiLocalization.Buttons.Cancel;
			btCancel.Location = new Point(276, 8);
			btCancel.Click += (s, e) => Close();
			glButtons.Dock = DockStyle.Bottom;
			glButtons.Height = 40;
			glButtons.Controls.AddRange(new Control[] { btOk, btCancel });
			Controls.AddRange(new Control[] { lbServices, glButtons });
			AcceptButton = btOk;
			CancelButton = btCancel;
		}
	}
}
