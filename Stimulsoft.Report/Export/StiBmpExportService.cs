namespace Stimulsoft.Report.Export
{
	using System.Drawing;
	using System.Drawing.Imaging;

	using Stimulsoft.Base.Localization;

	/// <summary>
	/// Provides methods and properties for BMP image export of the pages of the report.
	/// </summary>
	public class StiBmpExportService : StiImageExportService
	{
		/// <summary>
		/// Every exporter except EMF, which uses "Meta", reports the "Image" category.
		/// </summary>
		public override string GroupCategory
		{
			get
			{
				return "Image";
			}
		}

		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypeBmpFile;
			}
		}
		public override int Position
		{
			get
			{
				// Image group positions run BMP 10, GIF 11, JPEG 12, PNG 13 and TIFF 14.
				return 10;
			}
		}

		/// <summary>
        /// Returns a Bmp image format.
		/// </summary>
		/// <returns></returns>
		public override ImageFormat GetImageFormat()
		{
			// Also names numbered files after the first page, whose extension is this format name
			// lower-cased: ".bmp".
			return ImageFormat.Bmp;
		}

		public override string GetFilter()
		{
			return StiLocalization.FileFilters.BmpFiles;
		}
	}
}
