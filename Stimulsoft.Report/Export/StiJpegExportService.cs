namespace Stimulsoft.Report.Export
{
	using System.Drawing;
	using System.Drawing.Imaging;

	using Stimulsoft.Base.Localization;

	/// <summary>
	/// Provides methods and properties for JPEG image export of the pages of the report.
	/// </summary>
	public class StiJpegExportService : StiImageExportService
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
				return 12;
			}
		}

		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypeJpegFile;
			}
		}

		/// <summary>
		/// Returns a JPEG image format.
		/// </summary>
		/// <returns></returns>
		public override ImageFormat GetImageFormat()
		{
			// Also names numbered files after the first page, whose extension is this format name
			// lower-cased: ".jpeg", not ".jpg".
			return ImageFormat.Jpeg;
		}

		public override string GetFilter()
		{
			return StiLocalization.FileFilters.JpegFiles;
		}
	}
}
