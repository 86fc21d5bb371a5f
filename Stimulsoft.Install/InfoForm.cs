using System.Drawing;
using System.Windows.Forms;

namespace Stimulsoft.Install
{
	/// <summary>
	/// The progress window of the toolbox registration.
	/// </summary>
	public class InfoForm : Form
	{
		public Label labelInfo = new Label();
		public Label labelComp = new Label();
		public ProgressBar progressBar = new ProgressBar();

		public InfoForm()
		{
			Text = "Setup Wizard";
			// Rows sit at y 12, 36 and 64, each 376 wide, leaving a 12-pixel margin on both sides
			// of the 400-wide client area.
			ClientSize = new Size(400, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			labelInfo.SetBounds(12, 12, 376, 20);
			labelComp.SetBounds(12, 36, 376, 20);
			progressBar.SetBounds(12, 64, 376, 20);
			Controls.AddRange(new Control[] { labelInfo, labelComp, progressBar });
		}
	}
}
