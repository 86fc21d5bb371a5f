#region Using directives

using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Components;

#endregion

namespace Stimulsoft.Report.Export
{
	/// <summary>
	/// Provides methods and properties for RTF export of the rendered pages of the report.
	/// </summary>
	public class StiRtfExportService : StiExportService
	{
		#region Properties
		public override Type ServiceType
		{
			get
			{
				return typeof(StiExportService);
			}
		}

		public override string GroupCategory
		{
			get
			{
				return "Document";
			}
		}

		public override int Position
		{
			get
			{
				return 1;
			}
		}

		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypeRtfFile;
			}
		}

		public override bool MultiplePages
		{
			get
			{
				return false;
			}
		}
		#endregion

		#region Methods
		public override string GetFilter()
		{
			return StiLocalization.FileFilters.RtfFiles;
		}

		/// <summary>
		/// Shows the setup dialog, then asks for a file where no name is given.
		/// </summary>
		public override void Export(StiReport report, string fileName)
		{
			using (StiRtfExportSetupForm form = new StiRtfExportSetupForm())
			{
				form.PagesRangeControl.CurrentPage = report.CurrentPrintPage;
				if (form.ShowDialog() != DialogResult.OK) return;
				if (fileName == null || fileName.Length == 0) fileName = GetFileName(report);
				if (fileName == null) return;

				// Text that is no number gives the dialog's default.
				int codePage;
				if (!int.TryParse(form.tbCodePage.Text, out codePage)) codePage = CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
				StiRtfExportMode mode = StiRtfExportMode.Frame;
				if (form.rbWinWord.Checked) mode = StiRtfExportMode.WinWord;
				else if (form.rbTabbedText.Checked) mode = StiRtfExportMode.TabbedText;

				using (FileStream stream = new FileStream(fileName, FileMode.Create))
				{
					ExportRtf(report, stream, mode, codePage, form.PagesRangeControl.GetPagesRange());
				}
				if (form.cbOpenAfterExport.Checked) Process.Start(fileName);
			}
		}

		/// <summary>
		/// Writes the selected rendered pages as one RTF document. Frame places each text in a frame
		/// at its place with its borders; WinWord writes the texts as paragraphs in reading order;
		/// TabbedText joins the texts that share a line with tabs.
		/// </summary>
		public void ExportRtf(StiReport report, Stream stream, StiRtfExportMode mode, int codePage, StiPagesRange pageRange)
		{
			Encoding encoding = Encoding.GetEncoding(codePage);
			StringBuilder rtf = new StringBuilder();
			rtf.Append(@"{\rtf1\ansi\ansicpg").Append(codePage).Append(@"\deff0{\fonttbl{\f0 Arial;}}");
			StiPagesCollection pages = pageRange.GetSelectedPages(report.RenderedPages);
			for (int index = 0; index < pages.Count; index++)
			{
				StiPage page = pages[index];
				if (index == 0)
				{
					rtf.AppendFormat(@"\paperw{0}\paperh{1}\margl{2}\margr{3}\margt{4}\margb{5}",
						Twips(page, page.Width), Twips(page, page.Height), Twips(page, page.Margins.Left),
						Twips(page, page.Margins.Right), Twips(page, page.Margins.Top), Twips(page, page.Margins.Bottom));
				}
				else rtf.Append(mode == StiRtfExportMode.Frame ? @"\pard\page\par" : @"\page");

				var lines = page.Components.OrderBy(t => t.Top).ThenBy(t => t.Left).GroupBy(t => t.Top);
				foreach (var line in lines)
				{
					if (mode == StiRtfExportMode.TabbedText)
					{
						rtf.Append(@"\pard ").Append(string.Join(@"\tab ", line.Select(t => Escape(t.Text, encoding)))).Append(@"\par");
						continue;
					}
					foreach (StiText text in line)
					{
						rtf.Append(@"\pard");
						if (mode == StiRtfExportMode.Frame)
						{
							rtf.AppendFormat(@"\phmrg\pvmrg\posx{0}\posy{1}\absw{2}\absh-{3}",
								Twips(page, text.Left), Twips(page, text.Top), Twips(page, text.Width), Twips(page, text.Height));
							if ((text.Border & StiBorderSides.Top) != 0) rtf.Append(@"\brdrt\brdrs\brdrw10");
							if ((text.Border & StiBorderSides.Left) != 0) rtf.Append(@"\brdrl\brdrs\brdrw10");
							if ((text.Border & StiBorderSides.Bottom) != 0) rtf.Append(@"\brdrb\brdrs\brdrw10");
							if ((text.Border & StiBorderSides.Right) != 0) rtf.Append(@"\brdrr\brdrs\brdrw10");
						}
						rtf.Append(' ').Append(Escape(text.Text, encoding)).Append(@"\par");
					}
				}
			}
			rtf.Append('}');
			byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
			stream.Write(bytes, 0, bytes.Length);
		}

		private static int Twips(StiPage page, double value)
		{
			return (int)Math.Round(page.Unit.ConvertToHInches(value) * 14.4);
		}

		/// <summary>
		/// Escapes RTF's own characters; a character outside ASCII is written in the code page
		/// where it has one byte there, else as \u.
		/// </summary>
		private static string Escape(string text, Encoding encoding)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char ch in (text ?? "").Replace("\r", ""))
			{
				if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
				else if (ch == '\n') sb.Append(@"\line ");
				else if (ch < 128) sb.Append(ch);
				else
				{
					byte[] bytes = encoding.GetBytes(ch.ToString());
					if (bytes.Length == 1 && encoding.GetString(bytes) == ch.ToString()) sb.AppendFormat(@"\'{0:x2}", bytes[0]);
					else sb.AppendFormat(@"\u{0}?", (short)ch);
				}
			}
			return sb.ToString();
		}
		#endregion
	}
}
