namespace Stimulsoft.Report.Export	
{
	using System.Drawing;
	using System.Drawing.Imaging;

	using Stimulsoft.Base.Localization;

	/// <summary>
	/// Provides methods and properties for GIF image export of the pages of the report.
	/// </summary>
	public class StiGifExportService : StiImageExportService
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
				return 11;
			}
		}

		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypeGifFile;
			}
		}

		/// <summary>
		/// Returns a Gif image format.
		/// </summary>
		/// <returns></returns>
		public override ImageFormat GetImageFormat()
		{
			// Also names numbered files after the first page, whose extension is this format name
			// lower-cased: ".gif".
			return ImageFormat.Gif;
		}

		public override string GetFilter()
		{
			return StiLocalization.FileFilters.GifFiles;
		}
	}
}
