/*
 * Exports a report as its saved document to a file chosen by the caller or the user, and supplies
 * the labels and filter that place this export in the File group of menus. The public Export first
 * shows StiXmlExportSetupForm. If the user confirms, it writes the report through the private
 * stream overload and can then open the file.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using Stimulsoft.Report;
using Stimulsoft.Base;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report.Export;

#endregion

namespace Stimulsoft.Report.Export
{
	/// <summary>
	/// Summary description for StiXmlExportService.
	/// </summary>
	public class StiXmlExportService : StiExportService
	{
		#region Methods.Export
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
				return "File";
			}
		}

		public override int Position
		{
			get
			{
				return 3;
			}
		}

		public override string ExportNameInMenu
		{
			get
			{
				return StiLocalization.Export.ExportTypeXmlFile;
			}
		}

		public override void Export(StiReport report, string fileName)
		{
            using (var form = new StiXmlExportSetupForm())
            {
                // Cancelling or closing the dialog returns at once, so no file is asked for or
                // created.
                if (form.ShowDialog() == DialogResult.OK)
                {

                    // A null or empty name falls back to GetFileName, and a null result from that
                    // skips the export.
                    if ((fileName == null) || (fileName.Length == 0))
                    {
                        fileName = GetFileName(report);
                    }

                    if (fileName != null)
                    {
                        // FileMode.Create overwrites any existing file of that name.
                        using (var stream = new FileStream(fileName, FileMode.Create))
                        {
                            Export(report, stream);
                            stream.Flush();
                        }

                        // This runs after the stream is closed, so the opened file is complete.
                        // The form is still undisposed inside its using block.
                        if (form.cbOpenAfterExport.Checked) Process.Start(fileName);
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

		public override string GetFilter()
		{
			return StiLocalization.FileFilters.XmlFiles;
		}

		/// <summary>
		/// The written content comes wholly from SaveDocument, and no setting from the dialog
		/// changes it.
		/// </summary>
		private void Export(StiReport report, Stream stream)
		{
			report.SaveDocument(stream);
		}
		#endregion
	}
}
