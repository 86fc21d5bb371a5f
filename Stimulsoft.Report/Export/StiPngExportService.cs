namespace Stimulsoft.Report.Export	
{
	using System.Drawing;
	using System.Drawing.Imaging;

	using Stimulsoft.Base.Localization;

	/// <summary>
	/// Provides methods and properties for PNG image export of the pages of the report.
	/// </summary>
	public class StiPngExportService : StiImageExportService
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
				return 13;
			}
		}

		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypePngFile;
			}
		}

		/// <summary>
		/// Returns a PNG image format.
		/// </summary>
		/// <returns></returns>
		public override ImageFormat GetImageFormat()
		{
			// Also names numbered files after the first page, whose extension is this format name
			// lower-cased: ".png".
			return ImageFormat.Png;
		}

		public override string GetFilter()
		{
			return StiLocalization.FileFilters.PngFiles;
		}
	}
}
