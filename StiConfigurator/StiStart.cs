/*
 * Runs a Windows Forms app showing the services form, with an optional first argument replacing
 * the default report config path.
 */
namespace StiConfigurator {
	using Stimulsoft.Report;
	using Stimulsoft.Report.Design;

	public class StiStart {
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[System.STAThread]
		private static void Main(string[] args) {			
			if (args != null && args.Length > 0) {
				StiConfig.DefaultReportConfigPath = args[0];
			}

			new StiReport();
			StiServicesForm wnd = new StiServicesForm(null);
			wnd.ShowInTaskbar = true;			
			System.Windows.Forms.Application.Run(wnd);
		}
	}
}
