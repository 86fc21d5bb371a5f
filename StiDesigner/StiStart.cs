/*
 * Opens the report designer, first loading the report file named by the first command-line
 * argument when one is given.
 */
using System;
using Stimulsoft.Report;

namespace StiDesigner
{
	public class StiStart
	{
		[STAThread]
		static void Main(string[] args)
		{
			StiReport report = new StiReport();

			// Any load failure is swallowed, so the designer still opens with the report as it
			// stands.
			try
			{
				if ((args != null) && (args.Length > 0))
					report.Load(args[0]);
			}
			catch
			{
			}

            Stimulsoft.Report.Design.StiDesigner.ShowDesignerInTaskbar = true;
			report.Design();
		}
	}
}
