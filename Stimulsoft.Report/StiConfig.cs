namespace Stimulsoft.Report
{
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;

	using Stimulsoft.Report.Export;

	/// <summary>
	/// The report services and the config file that switches them on or off.
	/// </summary>
	public static class StiConfig
	{
		/// <summary>
		/// One file in the programs' folder, shared by the configurator and the designer.
		/// </summary>
		public static string DefaultReportConfigPath = Path.Combine(Path.GetDirectoryName(typeof(StiConfig).Assembly.Location), "Report.config");

		public static List<StiExportService> Services = new List<StiExportService>
		{
			new StiBmpExportService(), new StiGifExportService(), new StiJpegExportService(), new StiPngExportService(),
			new StiTiffExportService(), new StiEmfExportService(), new StiXmlExportService(), new StiTxtExportService(), new StiRtfExportService()
		};

		/// <summary>
		/// Sets each service's Enabled from the config file; a missing or unreadable file leaves
		/// the services as they are.
		/// </summary>
		public static void Load()
		{
			Dictionary<string, bool> enabled;
			try
			{
				enabled = XDocument.Load(DefaultReportConfigPath).Root.Elements("Service")
					.ToDictionary(e => (string)e.Attribute("Type"), e => (bool)e.Attribute("Enabled"));
			}
			catch
			{
				return;
			}
			foreach (StiExportService service in Services)
			{
				if (enabled.ContainsKey(service.GetType().FullName)) service.Enabled = enabled[service.GetType().FullName];
			}
		}

		public static void Save()
		{
			new XElement("Config", Services.Select(s => new XElement("Service",
				new XAttribute("Type", s.GetType().FullName), new XAttribute("Enabled", s.Enabled)))).Save(DefaultReportConfigPath);
		}
	}
}
