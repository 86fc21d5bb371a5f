#region Using directives

using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;
using Stimulsoft.Base.Localization;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;


#endregion

namespace Stimulsoft.Report.Export 
{
	#region StiRtfExportMode
    /// <summary>
    /// Specifies RTF export modes.
    /// </summary>
    public enum StiRtfExportMode
	{
        /// <summary>
        /// Export to RTF with embedding images.
        /// </summary>
		Frame = 1,
        /// <summary>
        /// Export to RTF for editing in Microsoft Word as RTF text.
        /// </summary>
		WinWord = 2,
        /// <summary>
        /// Export to RTF like tabbed text.
        /// </summary>
        TabbedText = 3,
	}
	#endregion
}
