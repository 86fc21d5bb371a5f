namespace Stimulsoft.Report.Export	
{
	using System.Drawing;
	using System.Drawing.Imaging;

	using Stimulsoft.Base.Localization;

	/// <summary>
	/// Provides methods and properties for TIFF image export of the pages of the report.
	/// </summary>
	public class StiTiffExportService : StiImageExportService
	{
		public override string GroupCategory
		{
			get
			{
				return "Image";
			}
		}

		public override int Position
		{
			get
			{
				return 14;
			}
		}

		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypeTiffFile;
			}
		}

		/// <summary>
		/// Returns a TIFF image format.
		/// </summary>
		/// <returns></returns>
		public override ImageFormat GetImageFormat()
		{
			// Also names numbered files after the first page, whose extension is this format name
			// lower-cased: ".tiff", not ".tif".
			return ImageFormat.Tiff;
		}

		public override string GetFilter()
		{
			return StiLocalization.FileFilters.TiffFiles;
		}
	}
}
