namespace Stimulsoft.Report.Export
{
	using System;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// The base of the export services.
	/// </summary>
	public abstract class StiExportService
	{
		protected StiExportService()
		{
			Enabled = true;
		}

		/// <summary>
		/// Switched in the services window; a disabled service is left out of the Export menu.
		/// </summary>
		public bool Enabled { get; set; }

		public abstract Type ServiceType { get; }

		public abstract string GroupCategory { get; }

		public abstract int Position { get; }

		public abstract string ExportNameInMenu { get; }

		/// <summary>
		/// True where later pages go to numbered files.
		/// </summary>
		public abstract bool MultiplePages { get; }

		public abstract string GetFilter();

		public abstract void Export(StiReport report, string fileName);

		/// <summary>
		/// Asks for the file to export to; null when cancelled.
		/// </summary>
		public string GetFileName(StiReport report)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				string filter = GetFilter();
				dialog.Filter = filter;
				dialog.DefaultExt = filter.Substring(filter.LastIndexOf('.') + 1);
				string name = report.ReportFile == null ? "Report" : Path.GetFileNameWithoutExtension(report.ReportFile);
				dialog.FileName = name + (MultiplePages ? "001" : "") + "." + dialog.DefaultExt;
				return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
			}
		}
	}
}
