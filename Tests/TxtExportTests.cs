/*
 * Exports to text with ExportTxt in UTF-8, at a zoom of 1 both ways, over all pages, and splits
 * the result into CRLF lines. The tests check borders, blank lines, page feeds and cut text; one
 * test goes through the dialog instead.
 */
using System.IO;
using System.Text;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Controls;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Export;
using Xunit;

namespace Tests
{
	public class TxtExportTests
	{
		/// <summary>
		/// The last element is "" when the output ends with a line break.
		/// </summary>
		private static string[] Export(StiReport report, StiTxtBorderType borderType, bool killSpaceLines, bool seventh, bool putFeedPageCode, bool ninth)
		{
			MemoryStream stream = new MemoryStream();
			new StiTxtExportService().ExportTxt(report, stream, Encoding.UTF8, true, borderType, killSpaceLines, seventh, putFeedPageCode, ninth, 1, 1, new StiPagesRange());
			return Encoding.UTF8.GetString(stream.ToArray()).Split(new[] { "\r\n" }, System.StringSplitOptions.None);
		}

		[Fact]
		public void ExportWritesTheBorderTypeAndZoomChosenInTheDialog()
		{
			string file = Path.Combine(Ui.TempDir(), "report.txt");
			Ui.Drive(() => new StiTxtExportService().Export(Ui.Report(), null), form =>
			{
				Ui.Find<StiRadioButton>(form, "rbUnicodeDouble").Checked = true;
				// At 100% a 100-wide text takes ten columns with its left border, as the theory
				// below shows; at 200% it takes twenty, so A's cell holds nineteen characters.
				Ui.Find<StiComboBox>(form, "cbZoomX").Text = "200%";
				Ui.Ok(form);
			}, Ui.SaveAs(file));

			Assert.Equal(string.Join("\r\n",
				"╔═══════════════════╦═══════════════════╗",
				"║A                  ║B                  ║",
				"║                   ║                   ║",
				"╠═══════════════════╩═══════════════════╣",
				"║C                                      ║",
				"║                                       ║",
				"╚═══════════════════════════════════════╝",
				"\fPage two", ""), File.ReadAllText(file));
		}

		[Theory]
		[InlineData(StiTxtBorderType.Simple, "+---------+---------+", "|A        |B        |", "+---------+---------+", "+---------+---------+")]
		[InlineData(StiTxtBorderType.UnicodeSingle, "┌─────────┬─────────┐", "│A        │B        │", "├─────────┼─────────┤", "└─────────┴─────────┘")]
		[InlineData(StiTxtBorderType.UnicodeDouble, "╔═════════╦═════════╗", "║A        ║B        ║", "╠═════════╬═════════╣", "╚═════════╩═════════╝")]
		public void BordersThatMeetJoin(StiTxtBorderType borderType, string top, string text, string middle, string bottom)
		{
			StiReport report = Ui.Report();
			// Shrinking C and adding D below B makes four cells meet in the middle, so the middle
			// line needs a four-way joint.
			report.RenderedPages[0].Components[2].Width = 100;
			report.RenderedPages[0].Components.Add(new StiText { Left = 100, Top = 50, Width = 100, Height = 50, Border = StiBorderSides.All, Text = "D" });

			string[] lines = Export(report, borderType, true, false, false, true);

			Assert.Equal(new[] { top, text, middle, bottom }, new[] { lines[0], lines[1], lines[3], lines[6] });
		}

		[Fact]
		public void KillSpaceLinesDropsTheLinesOfSpaces()
		{
			StiReport report = new StiReport();
			report.Pages[0].ReportUnit = Stimulsoft.Report.Units.StiReportUnitType.HundredthsOfInch;
			report.Pages[0].Components.Add(new StiText { Top = 100, Width = 100, Height = 50, Text = "X" });
			report.Render();

			Assert.Equal(new[] { "", "", "", "", "", "", "X", "" }, Export(report, StiTxtBorderType.Simple, false, false, false, true));
			// Without the flag, six blank lines stand above X; with it, they go.
			Assert.Equal(new[] { "X", "" }, Export(report, StiTxtBorderType.Simple, true, false, false, true));
		}

		[Fact]
		public void FeedCodeGoesBetweenPages()
		{
			Assert.Equal("\fPage two", Export(Ui.Report(), StiTxtBorderType.Simple, true, false, true, true)[7]);
			Assert.Equal("Page two", Export(Ui.Report(), StiTxtBorderType.Simple, true, false, false, true)[7]);
		}

		[Fact]
		public void SeventhFlagDropsBorderLinesAndNinthCutsTextAtTheRightEdge()
		{
			StiReport report = Ui.Report();
			report.RenderedPages[1].Components[0].Width = 50;

			// With seventh set, only the text lines remain. With ninth set, the 50-wide text is
			// cut to "Page"; without ninth it stays whole.
			Assert.Equal(new[] { "|A        |B        |", "|C                  |", "Page", "" }, Export(report, StiTxtBorderType.Simple, true, true, false, true));
			Assert.Equal("Page two", Export(report, StiTxtBorderType.Simple, true, true, false, false)[2]);
		}
	}
}
