namespace Stimulsoft.Report
{
	using System.ComponentModel;
	using System.IO;
	using System.Xml.Serialization;

	using Stimulsoft.Report.Components;
	using Stimulsoft.Report.Design;

	/// <summary>
	/// A report: its template pages and the pages rendered from them. Templates and rendered
	/// documents share one XML format, the list of pages under a Report element.
	/// </summary>
	public class StiReport
	{
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(StiPagesCollection), new XmlRootAttribute("Report"));

		/// <summary>
		/// The first report created loads the config file.
		/// </summary>
		static StiReport()
		{
			StiConfig.Load();
		}

		/// <summary>
		/// Creates a report with one blank page.
		/// </summary>
		public StiReport()
		{
			Pages = new StiPagesCollection();
			Pages.Add(new StiPage { Report = this });
			RenderedPages = new StiPagesCollection();
			Info = new StiReportInfo();
		}

		public StiPagesCollection Pages { get; private set; }

		[Browsable(false)]
		public StiPagesCollection RenderedPages { get; private set; }

		/// <summary>
		/// The index of the page the user is on.
		/// </summary>
		public int CurrentPrintPage { get; set; }

		[Browsable(false)]
		public StiReportInfo Info { get; private set; }

		/// <summary>
		/// The template file last loaded or saved; null for a new report.
		/// </summary>
		[Browsable(false)]
		public string ReportFile { get; private set; }

		public void Load(string path)
		{
			using (Stream stream = File.OpenRead(path)) Pages = Read(stream);
			ReportFile = path;
		}

		public void Save(string path)
		{
			using (Stream stream = File.Create(path)) serializer.Serialize(stream, Pages);
			ReportFile = path;
		}

		/// <summary>
		/// The report has no data sources, so each rendered page is a copy of its template page.
		/// </summary>
		public void Render()
		{
			MemoryStream stream = new MemoryStream();
			serializer.Serialize(stream, Pages);
			stream.Position = 0;
			RenderedPages = Read(stream);
		}

		/// <summary>
		/// Writes the rendered pages; the stream is left open.
		/// </summary>
		public void SaveDocument(Stream stream)
		{
			serializer.Serialize(stream, RenderedPages);
		}

		/// <summary>
		/// Shows the designer for this report and returns when it closes.
		/// </summary>
		public void Design()
		{
			using (StiDesigner designer = new StiDesigner(this))
			{
				designer.ShowInTaskbar = StiDesigner.ShowDesignerInTaskbar;
				designer.ShowDialog();
			}
		}

		private StiPagesCollection Read(Stream stream)
		{
			StiPagesCollection pages = (StiPagesCollection)serializer.Deserialize(stream);
			foreach (StiPage page in pages) page.Report = this;
			return pages;
		}
	}

	public class StiReportInfo
	{
		public StiReportInfo()
		{
			Zoom = 1;
		}

		public double Zoom { get; set; }
	}
}
