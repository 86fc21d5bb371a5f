using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using Xunit;

namespace Tests
{
	public class ConfiguratorTests
	{
		/// <summary>
		/// Which services are on in a fresh load of the library, after it creates a report.
		/// </summary>
		private static bool[] EnabledInFreshLoad(string config)
		{
			AppDomain domain = AppDomain.CreateDomain("fresh", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				domain.SetData("config", config);
				domain.DoCallBack(CreateReport);
				return (bool[])domain.GetData("enabled");
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		private static void CreateReport()
		{
			StiConfig.DefaultReportConfigPath = (string)AppDomain.CurrentDomain.GetData("config");
			new StiReport();
			AppDomain.CurrentDomain.SetData("enabled", StiConfig.Services.Select(service => service.Enabled).ToArray());
		}

		[Fact]
		public void ServiceSwitchedOffInTheWindowIsOffForANewReport()
		{
			string config = Path.Combine(Ui.TempDir(), "Report.config");
			string defaultPath = StiConfig.DefaultReportConfigPath;
			int gif = StiConfig.Services.FindIndex(service => service is StiGifExportService);
			try
			{
				Ui.Drive(() => Ui.RunMain(typeof(StiConfigurator.StiStart), config), form =>
				{
					CheckedListBox list = Ui.Find<CheckedListBox>(form, "lbServices");
					Assert.Equal("Image: GIF image", list.Items[gif]);
					list.SetItemChecked(gif, false);
					Ui.Ok(form);
				});
			}
			finally
			{
				StiConfig.DefaultReportConfigPath = defaultPath;
				StiConfig.Services.ForEach(service => service.Enabled = true);
			}

			Assert.Equal(StiConfig.Services.Select((service, index) => index != gif), EnabledInFreshLoad(config));
		}

		[Fact]
		public void MissingOrUnreadableConfigLeavesEveryServiceOn()
		{
			string dir = Ui.TempDir();
			File.WriteAllText(Path.Combine(dir, "text.config"), "on");
			File.WriteAllText(Path.Combine(dir, "half.config"), "<Config><Service Type='Stimulsoft.Report.Export.StiGifExportService' Enabled='false'/>"
				+ "<Service Type='Stimulsoft.Report.Export.StiPngExportService' Enabled='maybe'/></Config>");

			foreach (string name in new[] { "missing.config", "text.config", "half.config" })
			{
				Assert.All(EnabledInFreshLoad(Path.Combine(dir, name)), Assert.True);
			}
		}
	}
}
