namespace Stimulsoft.Report.Export
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Diagnostics;

	using Stimulsoft.Report.Components;
	using Stimulsoft.Report.Units;
	using Stimulsoft.Base.Localization;
	
	/// <summary>
	/// Provides methods and properties for image export of the pages of the report.
	/// </summary>
	public abstract class StiImageExportService : StiExportService
	{
		#region properties

		/// <summary>
		/// Reports the base export service type rather than this class, so every image exporter is
		/// identified as a StiExportService.
		/// </summary>
		public override Type ServiceType
		{
			get
			{
				return typeof(StiExportService);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// When overridden in a derived class, returns a used format of image.
		/// </summary>
		/// <returns></returns>
		abstract public ImageFormat GetImageFormat();

		/// <summary>
		/// Export report to image.
		/// </summary>
		/// <param name="report">Report that need convert.</param>
		/// <param name="fileName">Full pathname of the file to converted report.</param>
		public override void Export(StiReport report, string fileName)
		{
			using (StiImageExportSetupForm form = new StiImageExportSetupForm())
			{
				// Gives the page range control the report's current print page, so a current-page
				// choice refers to it.
				form.PagesRangeControl.CurrentPage = report.CurrentPrintPage;
				if (form.ShowDialog() == DialogResult.OK)
				{
					// A null or empty name is asked for through GetFileName; a null result from it
					// ends the export without writing anything.
					if (fileName == null || fileName.Length == 0)
						fileName = GetFileName(report);
					
					if (fileName != null)
					{
						FileStream stream = new FileStream(fileName, FileMode.Create);

						StiImageFormat imageFormat = StiImageFormat.Color;
						// Monochrome is tested last, so it takes precedence over Grayscale; Color
						// needs no test because it is the default.
						if (form.rbGrayscale.Checked) imageFormat = StiImageFormat.Grayscale;
						if (form.rbMonochrome.Checked) imageFormat = StiImageFormat.Monochrome;
						
						// The zoom box is editable. A trailing percent sign is stripped, and empty
						// or unparsable text falls back to 100. The result is a factor, so "125%"
						// gives 1.25.
						double zoom = 100;
						try
						{
							string st = form.cbZoom.Text;
							if (st[st.Length - 1] == '%')st = st.Substring(0, st.Length - 1);
							zoom = double.Parse(st);
						}
						catch
						{
							zoom = 100;
						}
						zoom /= 100;

						// The stream is handed over open; with several pages, ExportImage writes
						// the later pages to separate numbered files.
						try
						{
							this.ExportImage(report, stream, zoom, form.cbCutEdges.Checked, imageFormat, form.PagesRangeControl.GetPagesRange());
						}
						finally
						{
							stream.Close();
						}
						// Opens the first file with the shell's default handler for its extension.
						if (form.cbOpenAfterExport.Checked) Process.Start(fileName);
					}
				}
			}
		}

		public override bool MultiplePages
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Converts report to image.
		/// </summary>
		/// <param name="report">Report that need convert.</param>
		/// <param name="fileName">Name of the file for export.</param>
		/// <param name="imageFormat">Type of image used at the report convertation.</param>
		public void ExportImage(StiReport report, string fileName, StiImageFormat imageFormat)
		{
			// Convenience overload with zoom factor 1 and edges kept.
			using (FileStream stream = new FileStream(fileName, FileMode.Create))
			{
				ExportImage(report, stream, imageFormat);
				stream.Flush();
			}
		}

		/// <summary>
		/// Converts report to image.
		/// </summary>
		/// <param name="report">Report that need convert.</param>
		/// <param name="stream">Stream, which used at the report convertation.</param>
		/// <param name="imageFormat">Type of image used at the report convertation.</param>
		public virtual void ExportImage(StiReport report, Stream stream, StiImageFormat imageFormat)
		{
			ExportImage(report, stream, imageFormat, new StiPagesRange());
		}

		/// <summary>
		/// Converts report to image.
		/// </summary>
		/// <param name="report">Report that need convert.</param>
		/// <param name="stream">Stream, which used at the report convertation.</param>
		/// <param name="imageFormat">Type of image used at the report convertation.</param>
		/// <param name="pageRange">Range of pages that must will be converted.</param>
		public virtual void ExportImage(StiReport report, Stream stream, StiImageFormat imageFormat, StiPagesRange pageRange)
		{
			// Zoom factor 1 and no edge trimming.
			ExportImage(report, stream, 1, false, imageFormat, pageRange);
		}

		/// <summary>
		/// Converts report to image.
		/// </summary>
		/// <param name="report">Report that need convert.</param>
		/// <param name="stream">Stream, which used at the report convertation.</param>
		/// <param name="imageZoom">Zoom of the image.</param>
		/// <param name="cutEdges">If flag is true, clear the margins.</param>
		/// <param name="imageFormat">Type of image used at the report convertation.</param>
		/// <param name="pageRange">Range of pages that must will be converted.</param>
		public virtual void ExportImage(StiReport report, Stream stream, double imageZoom, bool cutEdges, StiImageFormat imageFormat, StiPagesRange pageRange)
		{
			StiPagesCollection pages = pageRange.GetSelectedPages(report.RenderedPages);

			// With several pages written to a file, a base name comes from the first file's path.
			// The extension is removed only when the last dot follows the last directory
			// separator, then three more characters are dropped. Example: "C:\out\report001.png"
			// gives "C:\out\report".
			string sFile = "";
			if (stream is FileStream && pages.Count > 1)
			{
				sFile = ((FileStream)stream).Name;
				int indx = sFile.LastIndexOf('.');
				if (indx >= 0 && indx > sFile.LastIndexOf(Path.DirectorySeparatorChar)) sFile = sFile.Substring(0, indx);
				sFile = sFile.Substring(0, sFile.Length - 3);
			}

			// Counts files opened so far; the first page goes into the caller's stream, which the
			// caller closes.
			int pageCount = 1;
			try
			{
				foreach (StiPage page in pages)
				{
					ImageFormat imFormat = GetImageFormat();
					// EMF pages are recorded straight into the stream as a metafile, so they are not
					// saved again.
					Image image = this.Draw(report, page, imageZoom, cutEdges, imageFormat, stream, imFormat == ImageFormat.Emf);
					try
					{
						if (imFormat != ImageFormat.Emf)image.Save(stream, imFormat);
						// After each page the next numbered file is opened. A file opened here is
						// closed before the next one opens, and the last one is closed after its page
						// is written.
						if (stream is FileStream && pages.Count > 1 && pageCount <= pages.Count)
						{
							if (pageCount < pages.Count)
							{
								if (pageCount > 1)
								{
									stream.Flush();
									stream.Close();
								}
								// The suffix is zero-padded to three digits, and the extension is the
								// lower-cased format name, e.g. page 2 of PNG goes to "report002.png".
								string ps = string.Format("{0:D3}", ++pageCount);
								stream = new FileStream(sFile + ps + "." + this.GetImageFormat().ToString().ToLower(), FileMode.Create);
							}
							else
							{
								stream.Flush();
								stream.Close();
								break;
							}
						}
					}
					finally
					{
						// Disposed after each page whether or not saving succeeded.
						if (image != null)image.Dispose();
					}
				}
			}
			catch
			{
				// A numbered file opened here is closed before the error goes on.
				if (pageCount > 1) stream.Close();
				throw;
			}
		}

		/// <summary>
		/// Draws the page to image.
		/// </summary>
		/// <param name="report">Report to drawing.</param>
		/// <param name="page">Page to drawing.</param>
		/// <param name="imageZoom">Zoom of the image.</param>
		/// <param name="cutEdges">If flag is true, clear the margins.</param>
		/// <param name="imageFormat">Format of the converted image.</param>
		/// <param name="stream">Stream to draw image.</param>
		/// <param name="emf">Flag, which indicates, that need drawing in metafile.</param>
		/// <returns>Drawing image.</returns>
		private unsafe System.Drawing.Image Draw(StiReport report, StiPage page, double imageZoom, bool cutEdges, StiImageFormat imageFormat, Stream stream, bool emf)
		{
			// The report zoom is switched to the export zoom for painting and set back once Paint
			// returns.
			double zoom = page.Report.Info.Zoom;
			page.Report.Info.Zoom = imageZoom;

			StiUnit unit = page.Unit;

			// The truncated result is the bitmap size in pixels; a converted width of 850 at zoom
			// 1.5 gives 1275.
			int width = (int)(unit.ConvertToHInches(page.DisplayRectangle.Width) * imageZoom);
			int height = (int)(unit.ConvertToHInches(page.DisplayRectangle.Height) * imageZoom);

			double left = page.Margins.Left;
			double right = page.Margins.Right;
			double top = page.Margins.Top;
			double bottom = page.Margins.Bottom;

			// Trimming keeps 20% of each margin. A 10-unit width with 1-unit side margins becomes
			// 10 - 0.8 - 0.8 = 8.4 units before conversion.
			if (cutEdges)
			{
				width = (int)(unit.ConvertToHInches(page.DisplayRectangle.Width - left + left * 0.2 - right + right * 0.2) * imageZoom);
				height = (int)(unit.ConvertToHInches(page.DisplayRectangle.Height - top + top * 0.2 - bottom + bottom * 0.2) * imageZoom);
			}

			Image image = null;
			// A 1x1 bitmap only supplies a reference device context for the metafile, which
			// records into the stream; width and height are not used here.
			if (emf)
			{
				using (var bitmap = new Bitmap(1, 1))
				{
					using (var graph = Graphics.FromImage(bitmap))
					{
						IntPtr hdc = graph.GetHdc();
						image = new Metafile(stream, hdc);
						graph.ReleaseHdc(hdc);
					}
				}
			}
			else
				image = new Bitmap(width, height);

			using (var graphics = Graphics.FromImage(image))
			{
				// Shifts drawing up and left by 80% of the top and left margins, so the trimmed
				// page starts at the origin; it must precede Paint.
				if (cutEdges)graphics.TranslateTransform((float)(unit.ConvertToHInches(-left + left * 0.2) * imageZoom), (float)(unit.ConvertToHInches(-top + top * 0.2) * imageZoom));
				page.Paint(graphics);
			}
			page.Report.Info.Zoom = zoom;
			
			
			if (imageFormat != StiImageFormat.Color && !emf)
			{
                // Locked as 32 bits per pixel, so each pixel is one UInt32 and Stride / 4 is the
                // row length in pixels.
                BitmapData bitmapData = ((Bitmap)image).LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
				UInt32* pBitmap = (UInt32*)bitmapData.Scan0;

				// Each pixel becomes the mean of its three colour bytes. For Monochrome a mean of
				// 128 or more is white, anything lower is black: bytes 200, 100, 60 give 120, which
				// is black.
				for (int row = 0; row < image.Height; row++)
				{
					for (int column = 0; column < image.Width; column++)
					{
						int indx = bitmapData.Stride * row / 4;
						UInt32 pixel = pBitmap[indx + column];

						UInt32 red = (pixel >> 16) & 0xFF;
						UInt32 green = (pixel >> 8) & 0xFF;
						UInt32 blue = pixel & 0xFF;
						UInt32 gray = (blue + green + red) / 3;

						if (imageFormat == StiImageFormat.Monochrome)
						{
							if (gray >= 128)
								gray = 0xFF;
							else
								gray = 0;
						}

						pBitmap[indx + column] = 0xFF000000 | ((gray << 16) + (gray << 8) + gray);
					}
				}
				((Bitmap)image).UnlockBits(bitmapData);
			}

			return image;
		}
		#endregion
	}
}
