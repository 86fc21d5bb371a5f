/*
 * Runs the designer's Main on a template that Ui.Report saves, drives its window through Ui.Drive,
 * and checks the export menu, what the page panel draws and the template that the File menu saves.
 * The second test feeds a template whose page width is no number and expects a single blank page.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using Xunit;

namespace Tests
{
	public class DesignerTests
	{
		/// <summary>
		/// Draws the form's only Panel into a bitmap of the panel's size and reads one pixel in
		/// panel coordinates; Single throws unless exactly one Panel sits directly on the form.
		/// </summary>
		private static Color PixelOfPage(Form form, int x, int y)
		{
			Panel panel = form.Controls.OfType<Panel>().Single();
			using (Bitmap bitmap = new Bitmap(panel.Width, panel.Height))
			{
				panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
				return bitmap.GetPixel(x, y);
			}
		}

		[Fact]
		public void DesignerShowsTheTemplateBuildsItsExportMenuAndSavesTheTemplate()
		{
			string dir = Ui.TempDir();
			Ui.Report().Save(Path.Combine(dir, "template.xml"));
			// StiConfig.Services is reached statically, so GIF is turned off for this run only and
			// turned back on in finally; with it off, the export menu lists no GIF item.
			StiExportService gif = StiConfig.Services.OfType<StiGifExportService>().Single();
			gif.Enabled = false;
			try
			{
				Ui.Drive(() => Ui.RunMain(typeof(global::StiDesigner.StiStart), Path.Combine(dir, "template.xml")), form =>
				{
					Assert.True(form.ShowInTaskbar);
					MenuStrip menu = form.Controls.OfType<MenuStrip>().Single();
					Assert.Equal(new[] { "RTF file...", "XML file...", "Text file...", "BMP image...", "JPEG image...", "PNG image...", "TIFF image...", "Metafile..." },
						((ToolStripMenuItem)menu.Items[1]).DropDownItems.OfType<ToolStripMenuItem>().Select(item => item.Text));

					// The left border of the first text: 50 of margin and 10 of the panel's edge.
					Assert.True(PixelOfPage(form, 60, 85).GetBrightness() < 0.5);
					((ToolStripComboBox)menu.Items[2]).SelectedIndex = 1;
					// Index 1 shows page two, whose text has no border, so the same pixel is now
					// light.
					Assert.True(PixelOfPage(form, 60, 85).GetBrightness() > 0.5);

					((ToolStripMenuItem)menu.Items[0]).DropDownItems[1].PerformClick();
					form.Close();
				}, Ui.SaveAs(Path.Combine(dir, "saved.xml")));
			}
			finally
			{
				gif.Enabled = true;
			}

			StiReport report = new StiReport();
			report.Load(Path.Combine(dir, "saved.xml"));
			Assert.Equal(2, report.Pages.Count);
			Assert.Equal(new[] { "A", "B", "C" }, report.Pages[0].Components.Select(text => text.Text));
			Assert.Equal(Stimulsoft.Base.Drawing.StiBorderSides.All, report.Pages[0].Components[2].Border);
			Assert.Equal(50, report.Pages[1].Margins.Top);
			Assert.Equal("Page two", report.Pages[1].Components[0].Text);
		}

		[Fact]
		public void BadTemplateLeavesOneBlankPage()
		{
			string file = Path.Combine(Ui.TempDir(), "bad.xml");
			File.WriteAllText(file, "<Report><Page Width='wide'/></Report>");
			Ui.Drive(() => Ui.RunMain(typeof(global::StiDesigner.StiStart), file), form =>
			{
				Assert.Single(((ToolStripComboBox)form.Controls.OfType<MenuStrip>().Single().Items[2]).Items);
				Assert.True(PixelOfPage(form, 60, 85).GetBrightness() > 0.5);
				form.Close();
			});
		}
	}
}
