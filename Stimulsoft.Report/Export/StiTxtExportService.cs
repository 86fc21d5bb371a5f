/*
 * Exports a report to plain text, either through a setup dialog or through overloads called
 * directly from code. Export shows StiTxtExportSetupForm and reads its controls into an encoding,
 * a border style, zoom factors and a page range. It then writes to a newly created file and can
 * open that file afterwards. Each shorter ExportTxt overload fills in defaults and passes down to
 * the next fuller one. GetBorderChar and LineFill write border lines as characters into a text
 * buffer.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Export;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Base.Localization;

namespace Stimulsoft.Report.Export
{
	/// <summary>
	/// Defines a text border type.
	/// </summary>
	public enum StiTxtBorderType
	{
		Simple = 1,
		UnicodeSingle = 2,
		UnicodeDouble = 3
	}

	public partial class StiTxtExportService : StiExportService
	{
		#region Properties
		public override System.Type ServiceType {
			get {
				return typeof(StiExportService);
			}
		}
		public override string GroupCategory {
			get {
				return "File";
			}
		}
		public override int Position
		{
			get
			{
				return 6;
			}
		}
		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypeTxtFile;
			}
		}
		#endregion

		#region Methods
		public override string GetFilter()
		{
			return StiLocalization.FileFilters.TxtFiles;
		}
		
		public override void Export(StiReport report, string fileName)
		{
			// The form stays alive until the block exits, so its controls can still be read after
			// ShowDialog returns.
			using (StiTxtExportSetupForm form = new StiTxtExportSetupForm())
			{
				form.PagesRangeControl.CurrentPage = report.CurrentPrintPage;
				// Any result other than OK, such as Cancel, skips the export and writes no file.
				if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// A null or empty name asks GetFileName for one; if that still returns null,
					// nothing is written.
					if ((fileName == null) || (fileName.Length == 0))
					{
						fileName = GetFileName(report);
					}

					if (fileName != null)
					{
						// FileMode.Create overwrites any existing file of that name.
						FileStream stream = new FileStream(fileName, FileMode.Create);
						Encoding encoding = StiEncodingHelper.GetEncodingFromName(form.cbEncoding.SelectedItem as string);

                        // Simple is used when neither Unicode radio button is checked.
                        StiTxtBorderType borderType = StiTxtBorderType.Simple;
						if (form.rbUnicodeSingle.Checked)borderType = StiTxtBorderType.UnicodeSingle;
						else if (form.rbUnicodeDouble.Checked)borderType = StiTxtBorderType.UnicodeDouble;

                        float zoomX = 1f;
						float zoomY = 1f;
                        // Each zoom text drops its last character, expected to be the percent
                        // sign, and is divided by 100, so "125%" gives 1.25. A parse failure, or
                        // empty text making Substring throw, is swallowed. A value already parsed
                        // is kept, so a bad Y after a good X keeps X and leaves Y at 1.
                        try
                        {
                            zoomX = float.Parse(form.cbZoomX.Text.Substring(0, form.cbZoomX.Text.Length - 1)) / 100;
                            zoomY = float.Parse(form.cbZoomY.Text.Substring(0, form.cbZoomY.Text.Length - 1)) / 100;
                        }
                        catch
                        {
                        }

                        ExportTxt(report, stream, 
                            encoding,
                            form.cbDrawBorder.Checked,
                            borderType,
							form.cbKillSpaceLines.Checked,							
							false,
							form.cbPutFeedPageCode.Checked,
							true,zoomX, zoomY,
                            form.PagesRangeControl.GetPagesRange());
						// The stream is flushed and closed before the file can be opened below.
						stream.Flush();
						stream.Close();

						if (form.cbOpenAfterExport.Checked)
						{
                            System.Diagnostics.Process.Start(fileName);
						}
					}
				}
			}
		}

		public override bool MultiplePages
		{
			get
			{
				return false;
			}
		}

		private struct stiScanTextObj
		{			
			public int X;
			public int Y;
			public int Width;
			public int Height;
			public StiBorderSides BorderSides;

			public int TextX;
            public int TextY;
			public string Text;
		}

        private string borderCodes = "";

		/// <summary>
		/// Picks the character at position code from the table for the style, and any other type
		/// falls back to the simple table. A code outside the table throws
		/// IndexOutOfRangeException.
		/// </summary>
		private char GetBorderChar(int code,StiTxtBorderType type)
		{
			switch (type)
			{
				case StiTxtBorderType.UnicodeSingle:				   
					return "─│┌┐└┘├┤┬┴┼    "[code];

				case StiTxtBorderType.UnicodeDouble:
					return "═║╔╗╚╝╠╣╦╩╬    "[code];

				default:
					return "-|+++++++++    "[code];                    
			}            
		}
        
        /// <summary>
        /// Fills count cells from startPosition with borderCodes[code - 1], so code is 1-based. A
        /// space becomes the border character, and a character already in borderCodes is merged
        /// with it by bitwise OR. Any other character, such as text, is kept.
        /// </summary>
        private void LineFill(StringBuilder sb,int code,int startPosition,int count)
        {
            char ch = borderCodes[code - 1];

            for (int index = 0; index < count; index++)
            {
                if (borderCodes.IndexOf(sb[startPosition + index]) == -1)
                {
                    if (sb[startPosition + index] == ' ')
                        sb[startPosition + index] = ch;
                }
                else
                    sb[startPosition + index] |= ch;
            }
        }
        
		/// <summary>
		/// Creates or overwrites the file and exports into it with the defaults of the stream
		/// overload.
		/// </summary>
		public void ExportTxt(StiReport report, string fileName)
		{
			FileStream stream = new FileStream(fileName, FileMode.Create);
			ExportTxt(report, stream);
			stream.Flush();
			stream.Close();
		}

		public void ExportTxt(StiReport report, Stream stream)
		{
			// Defaults to UTF-8 and a new StiPagesRange.
			ExportTxt(report, stream, Encoding.UTF8, new StiPagesRange());
		}

		public void ExportTxt(StiReport report, Stream stream, Encoding encoding, StiPagesRange pageRange)
		{
			// Uses fixed settings, including a Unicode single-line border and a zoom of 1 on both
			// axes.
			ExportTxt(report, stream, encoding, true, StiTxtBorderType.UnicodeSingle, true, true, true, true, 1, 1, pageRange);
        }
		#endregion
	}
}
