/*
 * Drives the image export services through their settings and save dialogs and checks the files
 * they write. It also calls ExportImage directly for each service type and checks which pages
 * StiPagesRange picks. One file is written per chosen page, numbered on from the given name, as in
 * page001.png then page002.png.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Stimulsoft.Controls;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using Xunit;

namespace Tests
{
	public class ImageExportTests
	{
		/// <summary>
		/// Checks the size and that every pixel is opaque and gray. Monochrome pixels must be only
		/// black or white. At least one pixel must be darker than 128, so a blank page fails.
		/// </summary>
		private static void AssertPixels(string file, int width, int height, StiImageFormat format)
		{
			using (Bitmap image = new Bitmap(file))
			{
				Assert.Equal(new Size(width, height), image.Size);
				bool dark = false;
				for (int x = 0; x < image.Width; x++)
				{
					for (int y = 0; y < image.Height; y++)
					{
						Color pixel = image.GetPixel(x, y);
						Assert.Equal(255, pixel.A);
						Assert.True(pixel.R == pixel.G && pixel.G == pixel.B);
						if (format == StiImageFormat.Monochrome) Assert.True(pixel.R == 0 || pixel.R == 255);
						dark |= pixel.R < 128;
					}
				}
				Assert.True(dark);
			}
		}

		[Fact]
		public void ExportShowsTheDialogsAndWritesNumberedGrayscaleFiles()
		{
			string dir = Ui.TempDir();
			int grownBy = 0;
			Ui.Drive(() => new StiPngExportService().Export(Ui.Report(), null), form =>
			{
				StiGroupBox settings = Ui.Find<StiGroupBox>(form, "gbExportSettings");
				int height = form.Height;
				// OnMouseDown is protected, so it is called by reflection with a left click at
				// (20, 5) in the settings group box; the form is then expected to have grown by
				// 140.
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(settings, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 5, 0) });
				grownBy = form.Height - height;
				Ui.Find<StiRadioButton>(form, "rbGrayscale").Checked = true;
				Ui.Find<StiComboBox>(form, "cbZoom").Text = "50%";
				Ui.Find<StiCheckBox>(form, "cbCutEdges").Checked = true;
				Ui.Ok(form);
			}, Ui.SaveAs(Path.Combine(dir, "page001.png")));

			Assert.Equal(140, grownBy);
			Assert.EndsWith("001.png", Ui.Suggested);
			// Cut edges keep a fifth of each 50 margin: (850 - 80) x (1100 - 80) at half size.
			AssertPixels(Path.Combine(dir, "page001.png"), 385, 510, StiImageFormat.Grayscale);
			AssertPixels(Path.Combine(dir, "page002.png"), 385, 510, StiImageFormat.Grayscale);
		}

		[Fact]
		public void ZoomThatIsNoNumberGivesFullSizeOfTheChosenPage()
		{
			string file = Path.Combine(Ui.TempDir(), "page001.bmp");
			Ui.Drive(() => new StiBmpExportService().Export(Ui.Report(), file), form =>
			{
				Ui.Find<RadioButton>(form, "rbPages").Checked = true;
				// Page 7 is past the report's two pages and is left out, so only page 2 is
				// written, as the single-file check at the end shows.
				Ui.Find<TextBox>(form, "tbPages").Text = "2,7";
				Ui.Find<StiRadioButton>(form, "rbMonochrome").Checked = true;
				// "large" is no number, so the page comes out at its full 850 by 1100.
				Ui.Find<StiComboBox>(form, "cbZoom").Text = "large";
				Ui.Ok(form);
			});

			AssertPixels(file, 850, 1100, StiImageFormat.Monochrome);
			Assert.Single(Directory.GetFiles(Path.GetDirectoryName(file)));
		}

		[Theory]
		[InlineData(typeof(StiBmpExportService))]
		[InlineData(typeof(StiGifExportService))]
		[InlineData(typeof(StiJpegExportService))]
		[InlineData(typeof(StiPngExportService))]
		[InlineData(typeof(StiTiffExportService))]
		[InlineData(typeof(StiEmfExportService))]
		[InlineData(typeof(StiEmfExportService), StiImageFormat.Monochrome)]
		public void ExportImageWritesEachPageInItsFormat(System.Type serviceType, StiImageFormat imageFormat = StiImageFormat.Color)
		{
			StiImageExportService service = (StiImageExportService)System.Activator.CreateInstance(serviceType);
			string dir = Ui.TempDir();
			service.ExportImage(Ui.Report(), Path.Combine(dir, "report001.x"), imageFormat);

			// The ".x" of the given name gives way to the service's format name in lower case, as
			// in report002.png for PNG.
			string second = Path.Combine(dir, "report002." + service.GetImageFormat().ToString().ToLower());
			Assert.True(File.Exists(second));
			// libgdiplus records no metafile, so an EMF file stays empty here.
			if (service.GetImageFormat() == ImageFormat.Emf) return;
			using (Image image = Image.FromFile(second))
			{
				Assert.Equal(service.GetImageFormat().Guid, image.RawFormat.Guid);
				Assert.Equal(new Size(850, 1100), image.Size);
			}
		}

		[Fact]
		public void PagesRangeChoosesAllTheCurrentOrNumberedPages()
		{
			StiPagesCollection pages = new StiReport().Pages;
			// A new report already has one page, so the collection holds four, which is why
			// pages[3] exists.
			pages.AddRange(new[] { new Stimulsoft.Report.Components.StiPage(), new Stimulsoft.Report.Components.StiPage(), new Stimulsoft.Report.Components.StiPage() });

			Assert.Equal(pages, new StiPagesRange().GetSelectedPages(pages));
			Assert.Equal(new[] { pages[2] }, new StiPagesRange(StiRangeType.CurrentPage, "", 2).GetSelectedPages(pages));
			// "1, 3-4,9,x" counts from 1, giving pages[0], pages[2] and pages[3]; 9 is past the
			// last page and x is no number, so both are dropped.
			Assert.Equal(new[] { pages[0], pages[2], pages[3] }, new StiPagesRange(StiRangeType.Pages, "1, 3-4,9,x", 0).GetSelectedPages(pages));
		}
	}
}
