namespace Stimulsoft.Report.Export
{
	using System.Drawing.Imaging;

	using Stimulsoft.Base.Localization;

	/// <summary>
	/// Provides methods and properties for EMF image export of the pages of the report.
	/// </summary>
	public class StiEmfExportService : StiImageExportService
	{
		public override string GroupCategory
		{
			get
			{
				// EMF alone reports the "Meta" category instead of "Image".
				return "Meta";
			}
		}

		public override int Position
		{
			get
			{
				return 20;
			}
		}

		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypeMetafile;
			}
		}

		/// <summary>
		/// Returns a EMF image format.
		/// </summary>
		/// <returns></returns>
		public override ImageFormat GetImageFormat()
		{
			// Emf makes the base class record each page into the output stream as a metafile;
			// numbered files get ".emf".
			return ImageFormat.Emf;
		}

		public override string GetFilter()
		{
			return StiLocalization.FileFilters.EmfFiles;
		}
	}
}
