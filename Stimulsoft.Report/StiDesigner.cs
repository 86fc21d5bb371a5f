namespace Stimulsoft.Report.Design
{
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	using Stimulsoft.Report.Components;
	using Stimulsoft.Report.Export;

	/// <summary>
	/// The designer window for one report: the current page as it is drawn, a property grid that
	/// edits the report's pages and their text components, and the File and Export menus.
	/// </summary>
	public class StiDesigner : Form
	{
		private StiReport report;
		private MenuStrip menu = new MenuStrip();
		private ToolStripComboBox cbPage = new ToolStripComboBox();
		private Panel pagePanel = new Panel();
		private PropertyGrid propertyGrid = new PropertyGrid();

		public static bool ShowDesignerInTaskbar { get; set; }

		public StiDesigner(StiReport report)
		{
			this.report = report;
			Text = "Designer";
			Size = new Size(1000, 700);

			ToolStripMenuItem file = new ToolStripMenuItem("File");
			file.DropDownItems.Add("Save", null, (s, e) => Save(report.ReportFile));
			file.DropDownItems.Add("Save As...", null, (s, e) => Save(null));
			ToolStripMenuItem export = new ToolStripMenuItem("Export");
			foreach (var group in StiConfig.Services.Where(s => s.Enabled && s.ServiceType == typeof(StiExportService))
				.OrderBy(s => s.Position).GroupBy(s => s.GroupCategory))
			{
				if (export.DropDownItems.Count > 0) export.DropDownItems.Add(new ToolStripSeparator());
				foreach (StiExportService service in group)
				{
					StiExportService item = service;
					export.DropDownItems.Add(service.ExportNameInMenu, null, (s, e) =>
					{
						report.Render();
						item.Export(report, null);
					});
				}
			}
			cbPage.DropDownStyle = ComboBoxStyle.DropDownList;
			cbPage.SelectedIndexChanged += (s, e) =>
			{
				report.CurrentPrintPage = cbPage.SelectedIndex;
				ShowPage();
			};
			menu.Items.AddRange(new ToolStripItem[] { file, export, cbPage });

			pagePanel.Dock = DockStyle.Fill;
			pagePanel.AutoScroll = true;
			pagePanel.BackColor = SystemColors.AppWorkspace;
			pagePanel.Paint += PaintPage;
			propertyGrid.Dock = DockStyle.Right;
			propertyGrid.Width = 320;
			propertyGrid.SelectedObject = report;
			propertyGrid.PropertyValueChanged += (s, e) => UpdatePages();
			Controls.AddRange(new Control[] { pagePanel, propertyGrid, menu });
			MainMenuStrip = menu;
			UpdatePages();
		}

		/// <summary>
		/// Lists the pages after the grid has edited them, and redraws.
		/// </summary>
		private void UpdatePages()
		{
			cbPage.Items.Clear();
			foreach (StiPage page in report.Pages)
			{
				page.Report = report;
				cbPage.Items.Add("Page " + (cbPage.Items.Count + 1));
			}
			if (cbPage.Items.Count > 0) cbPage.SelectedIndex = Math.Max(0, Math.Min(report.CurrentPrintPage, cbPage.Items.Count - 1));
			ShowPage();
		}

		/// <summary>
		/// Sizes the scroll area to the current page, and redraws.
		/// </summary>
		private void ShowPage()
		{
			if (report.CurrentPrintPage < report.Pages.Count)
			{
				StiPage page = report.Pages[report.CurrentPrintPage];
				pagePanel.AutoScrollMinSize = new Size((int)(page.Unit.ConvertToHInches(page.Width) * report.Info.Zoom) + 20, (int)(page.Unit.ConvertToHInches(page.Height) * report.Info.Zoom) + 20);
			}
			pagePanel.Invalidate();
		}

		private void PaintPage(object sender, PaintEventArgs e)
		{
			if (report.CurrentPrintPage >= report.Pages.Count) return;
			StiPage page = report.Pages[report.CurrentPrintPage];
			e.Graphics.TranslateTransform(pagePanel.AutoScrollPosition.X + 10, pagePanel.AutoScrollPosition.Y + 10);
			page.Paint(e.Graphics);
		}

		/// <summary>
		/// Saves the template; without a name, asks for one.
		/// </summary>
		private void Save(string fileName)
		{
			if (fileName == null)
			{
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					dialog.Filter = "Report templates (*.xml)|*.xml";
					dialog.DefaultExt = "xml";
					if (dialog.ShowDialog(this) != DialogResult.OK) return;
					fileName = dialog.FileName;
				}
			}
			report.Save(fileName);
		}
	}
}
