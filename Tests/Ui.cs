using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Units;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Drives the windows that a call opens, as a user would, and makes the reports the tests use.
	/// </summary>
	public static class Ui
	{
		/// <summary>
		/// Runs action; each handler in turn gets the next window that opens.
		/// </summary>
		public static void Drive(Action action, params Action<Form>[] handlers)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
			HashSet<Form> seen = new HashSet<Form>();
			Exception error = null;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
				if (form == null || queue.Count == 0) return;
				seen.Add(form);
				Action<Form> handler = queue.Dequeue();
				// Posted, so that a window that the handler opens gets the next handler.
				form.BeginInvoke((Action)(() =>
				{
					try
					{
						handler(form);
					}
					catch (Exception ex)
					{
						error = ex;
						form.Close();
					}
				}));
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			if (error != null) throw new Exception("In a window: " + error.Message, error);
			Assert.Empty(queue);
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		public static void Ok(Form form)
		{
			((Button)form.AcceptButton).PerformClick();
		}

		/// <summary>
		/// The name that the last save dialog suggested.
		/// </summary>
		public static string Suggested;

		/// <summary>
		/// Answers the save dialog with path.
		/// </summary>
		public static Action<Form> SaveAs(string path)
		{
			return form =>
			{
				ComboBox box = form.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
				Suggested = box.Text;
				box.Text = path;
				Ok(form);
			};
		}

		public static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Two rendered pages in hundredths of an inch with 50 margins: a table of three bordered
		/// texts, then one text.
		/// </summary>
		public static StiReport Report()
		{
			StiReport report = new StiReport();
			StiPage page = report.Pages[0];
			page.ReportUnit = StiReportUnitType.HundredthsOfInch;
			page.Width = 850;
			page.Height = 1100;
			page.Margins = new StiMargins { Left = 50, Right = 50, Top = 50, Bottom = 50 };
			page.Components.Add(new StiText { Left = 0, Top = 0, Width = 100, Height = 50, Border = StiBorderSides.All, Text = "A" });
			page.Components.Add(new StiText { Left = 100, Top = 0, Width = 100, Height = 50, Border = StiBorderSides.All, Text = "B" });
			page.Components.Add(new StiText { Left = 0, Top = 50, Width = 200, Height = 50, Border = StiBorderSides.All, Text = "C" });
			StiPage second = new StiPage { Report = report, ReportUnit = StiReportUnitType.HundredthsOfInch, Width = 850, Height = 1100, Margins = page.Margins };
			second.Components.Add(new StiText { Width = 300, Height = 50, Text = "Page two" });
			report.Pages.Add(second);
			report.Render();
			return report;
		}

		public static object RunMain(Type program, params string[] args)
		{
			return program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, new object[] { args });
		}
	}
}
