/*
 * Drives the XML export: the first handler presses OK in the settings dialog and the second
 * answers the save dialog. The suggested name and each Page element's Text values are then checked
 * in order.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Stimulsoft.Report.Export;
using Xunit;

namespace Tests
{
	public class XmlExportTests
	{
		[Fact]
		public void ExportWritesTheRenderedDocumentWithEachPagesTexts()
		{
			string file = Path.Combine(Ui.TempDir(), "report.xml");
			Ui.Drive(() => new StiXmlExportService().Export(Ui.Report(), null), Ui.Ok, Ui.SaveAs(file));

			Assert.Equal("Report.xml", Ui.Suggested);
			XElement[] pages = XDocument.Load(file).Root.Elements("Page").ToArray();
			Assert.Equal(new[] { "A", "B", "C" }, pages[0].Descendants("Text").Select(text => text.Value));
			Assert.Equal(new[] { "Page two" }, pages[1].Descendants("Text").Select(text => text.Value));
		}
	}
}
