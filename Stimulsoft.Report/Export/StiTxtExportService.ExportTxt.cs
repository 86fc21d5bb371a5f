using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Export
{
	public partial class StiTxtExportService
	{
		// The bits of a border cell: its line goes on to the left, right, up or down.
		private const int LineLeft = 1;
		private const int LineRight = 2;
		private const int LineUp = 4;
		private const int LineDown = 8;

		// For each combination of bits from 1 to 15, the index of its character in GetBorderChar.
		private static readonly int[] borderCharIndex = { 0, 0, 0, 1, 5, 4, 9, 1, 3, 2, 8, 1, 7, 6, 10 };

		/// <summary>
		/// Writes each selected rendered page as text. At zoom 1 a character is a tenth of an inch
		/// wide and a line a sixth of an inch high.
		/// </summary>
		/// <param name="killSpaceGraphLines">Drops the lines that hold border lines but no text.</param>
		/// <param name="cutLongLines">Cuts a text at its component's right edge; else it runs on.</param>
		public void ExportTxt(StiReport report, Stream stream, Encoding encoding, bool drawBorder, StiTxtBorderType borderType,
			bool killSpaceLines, bool killSpaceGraphLines, bool putFeedPageCode, bool cutLongLines,
			float zoomX, float zoomY, StiPagesRange pageRange)
		{
			// A border cell holds its bits in a private-use character, so that LineFill can join
			// lines that meet.
			borderCodes = "";
			for (int code = 1; code < 16; code++) borderCodes += (char)(0xE000 + code);

			StringBuilder output = new StringBuilder();
			StiPagesCollection pages = pageRange.GetSelectedPages(report.RenderedPages);
			for (int pageIndex = 0; pageIndex < pages.Count; pageIndex++)
			{
				StiPage page = pages[pageIndex];
				if (putFeedPageCode && pageIndex > 0) output.Append('\f');

				List<stiScanTextObj> objs = new List<stiScanTextObj>();
				foreach (StiText text in page.Components)
				{
					stiScanTextObj obj = new stiScanTextObj();
					obj.X = (int)Math.Round(page.Unit.ConvertToHInches(text.Left) / 10 * zoomX);
					obj.Y = (int)Math.Round(page.Unit.ConvertToHInches(text.Top) * 6 / 100 * zoomY);
					// The far edges are rounded too, so that texts that meet share their border.
					obj.Width = (int)Math.Round(page.Unit.ConvertToHInches(text.Left + text.Width) / 10 * zoomX) - obj.X;
					obj.Height = (int)Math.Round(page.Unit.ConvertToHInches(text.Top + text.Height) * 6 / 100 * zoomY) - obj.Y;
					obj.BorderSides = drawBorder ? text.Border : StiBorderSides.None;
					obj.TextX = obj.X + ((obj.BorderSides & StiBorderSides.Left) != 0 ? 1 : 0);
					obj.TextY = obj.Y + ((obj.BorderSides & StiBorderSides.Top) != 0 ? 1 : 0);
					obj.Text = text.Text ?? "";
					objs.Add(obj);
				}

				// Texts first: a border line is drawn over spaces only.
				List<StringBuilder> lines = new List<StringBuilder>();
				foreach (stiScanTextObj obj in objs)
				{
					string[] textLines = obj.Text.Replace("\r", "").Split('\n');
					int rows = Math.Max(1, obj.Y + obj.Height - obj.TextY);
					for (int row = 0; row < textLines.Length && row < rows; row++)
					{
						string line = textLines[row];
						if (cutLongLines) line = line.Substring(0, Math.Max(0, Math.Min(line.Length, obj.X + obj.Width - obj.TextX)));
						StringBuilder sb = GetLine(lines, obj.TextY + row, obj.TextX + line.Length);
						for (int index = 0; index < line.Length; index++) sb[obj.TextX + index] = line[index];
					}
				}
				foreach (stiScanTextObj obj in objs)
				{
					int right = obj.X + obj.Width;
					int bottom = obj.Y + obj.Height;
					if ((obj.BorderSides & StiBorderSides.Top) != 0) HorizontalLine(lines, obj.Y, obj.X, right);
					if ((obj.BorderSides & StiBorderSides.Bottom) != 0) HorizontalLine(lines, bottom, obj.X, right);
					if ((obj.BorderSides & StiBorderSides.Left) != 0) VerticalLine(lines, obj.X, obj.Y, bottom);
					if ((obj.BorderSides & StiBorderSides.Right) != 0) VerticalLine(lines, right, obj.Y, bottom);
				}

				foreach (StringBuilder sb in lines)
				{
					string line = sb.ToString().TrimEnd(' ');
					bool hasText = false;
					bool hasBorder = false;
					StringBuilder outLine = new StringBuilder();
					foreach (char ch in line)
					{
						int code = borderCodes.IndexOf(ch) + 1;
						if (code > 0) outLine.Append(GetBorderChar(borderCharIndex[code - 1], borderType));
						else outLine.Append(ch);
						hasBorder |= code > 0;
						hasText |= code == 0 && ch != ' ';
					}
					if (killSpaceLines && !hasText && !hasBorder) continue;
					if (killSpaceGraphLines && hasBorder && !hasText) continue;
					output.Append(outLine).Append("\r\n");
				}
			}
			byte[] bytes = encoding.GetBytes(output.ToString());
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Returns line y, lengthened with spaces to at least width characters.
		/// </summary>
		private static StringBuilder GetLine(List<StringBuilder> lines, int y, int width)
		{
			while (lines.Count <= y) lines.Add(new StringBuilder());
			StringBuilder sb = lines[y];
			if (sb.Length < width) sb.Append(' ', width - sb.Length);
			return sb;
		}

		private void HorizontalLine(List<StringBuilder> lines, int y, int x1, int x2)
		{
			StringBuilder sb = GetLine(lines, y, x2 + 1);
			LineFill(sb, LineRight, x1, x2 - x1);
			LineFill(sb, LineLeft, x1 + 1, x2 - x1);
		}

		private void VerticalLine(List<StringBuilder> lines, int x, int y1, int y2)
		{
			for (int y = y1; y <= y2; y++)
			{
				StringBuilder sb = GetLine(lines, y, x + 1);
				if (y < y2) LineFill(sb, LineDown, x, 1);
				if (y > y1) LineFill(sb, LineUp, x, 1);
			}
		}
	}
}
