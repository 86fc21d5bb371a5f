/*
 * Exports the two-page report to RTF, either through the dialog, choosing code page and mode, or
 * straight through ExportRtf at code page 1252. It then checks the RTF text that each mode writes.
 */
using System.Globalization;
using System.IO;
using System.Text;
using Stimulsoft.Controls;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using Xunit;

namespace Tests
{
	public class RtfExportTests
	{
		private static string ExportThroughDialog(StiReport report, string codePage, string mode)
		{
			string file = Path.Combine(Ui.TempDir(), "report.rtf");
			Ui.Drive(() => new StiRtfExportService().Export(report, null), form =>
			{
				Ui.Find<StiTextBox>(form, "tbCodePage").Text = codePage;
				Ui.Find<StiRadioButton>(form, mode).Checked = true;
				Ui.Ok(form);
			}, Ui.SaveAs(file));
			return File.ReadAllText(file);
		}

		private static string Export(StiReport report, StiRtfExportMode mode)
		{
			MemoryStream stream = new MemoryStream();
			new StiRtfExportService().ExportRtf(report, stream, mode, 1252, new StiPagesRange());
			// ASCII is enough, as the expected RTF writes every other character as an escape.
			return Encoding.ASCII.GetString(stream.ToArray());
		}

		[Fact]
		public void ExportWritesTheModeAndCodePageChosenInTheDialog()
		{
			StiReport report = Ui.Report();
			report.RenderedPages[0].Components[2].Text = "Привет é";

			string rtf = ExportThroughDialog(report, "1251", "rbTabbedText");

			Assert.StartsWith(@"{\rtf1\ansi\ansicpg1251", rtf);
			Assert.Contains(@"\pard A\tab B\par\pard \'cf\'f0\'e8\'e2\'e5\'f2 \u233?\par\page\pard Page two\par}", rtf);
		}

		[Fact]
		public void CodePageThatIsNoNumberGivesTheCulturesAnsiCodePage()
		{
			string rtf = ExportThroughDialog(Ui.Report(), "west", "rbWinWord");

			Assert.StartsWith(@"{\rtf1\ansi\ansicpg" + CultureInfo.CurrentCulture.TextInfo.ANSICodePage + @"\", rtf);
		}

		[Fact]
		public void EachModePlacesTheTexts()
		{
			StiReport report = Ui.Report();
			report.RenderedPages[0].Components.Reverse();

			// Frame mode places texts in twips: C's top of 50 hundredths is half an inch, so 720;
			// its width of 200 is 2880; and its height of 50 is written as -720, an exact height.
			Assert.Contains(@"\pard\phmrg\pvmrg\posx0\posy720\absw2880\absh-720\brdrt\brdrs\brdrw10\brdrl\brdrs\brdrw10\brdrb\brdrs\brdrw10\brdrr\brdrs\brdrw10 C\par\pard\page\par\pard\phmrg\pvmrg\posx0\posy0\absw4320\absh-720 Page two\par}", Export(report, StiRtfExportMode.Frame));
			Assert.Contains(@"\pard A\par\pard B\par\pard C\par\page\pard Page two\par", Export(report, StiRtfExportMode.WinWord));
			Assert.Contains(@"\pard A\tab B\par\pard C\par\page", Export(report, StiRtfExportMode.TabbedText));
		}
	}
}
