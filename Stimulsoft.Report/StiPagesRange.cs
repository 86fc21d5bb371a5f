namespace Stimulsoft.Report
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using Stimulsoft.Base.Localization;
	using Stimulsoft.Controls;
	using Stimulsoft.Report.Components;

	public class StiPagesCollection : List<StiPage>
	{
	}

	public enum StiRangeType
	{
		All,
		CurrentPage,
		Pages
	}

	/// <summary>
	/// Chooses pages: all of them, the current one, or numbers such as "1,3-4". Numbers outside
	/// the report are left out.
	/// </summary>
	public class StiPagesRange
	{
		private StiRangeType rangeType;
		private string pageRanges;
		private int currentPage;

		public StiPagesRange() : this(StiRangeType.All, "", 0)
		{
		}

		/// <param name="currentPage">The index of the current page, from 0.</param>
		public StiPagesRange(StiRangeType rangeType, string pageRanges, int currentPage)
		{
			this.rangeType = rangeType;
			this.pageRanges = pageRanges;
			this.currentPage = currentPage;
		}

		public StiPagesCollection GetSelectedPages(StiPagesCollection pages)
		{
			StiPagesCollection selected = new StiPagesCollection();
			for (int index = 0; index < pages.Count; index++)
			{
				if (IsSelected(index + 1)) selected.Add(pages[index]);
			}
			return selected;
		}

		private bool IsSelected(int number)
		{
			if (rangeType == StiRangeType.All) return true;
			if (rangeType == StiRangeType.CurrentPage) return number == currentPage + 1;

			foreach (string part in pageRanges.Split(','))
			{
				string[] bounds = part.Split('-');
				int first, last;
				if (!int.TryParse(bounds[0], out first)) continue;
				if (bounds.Length < 2 || !int.TryParse(bounds[1], out last)) last = first;
				if (number >= first && number <= last) return true;
			}
			return false;
		}
	}

	/// <summary>
	/// The page range part of the export dialogs.
	/// </summary>
	public class StiPagesRangeControl : UserControl
	{
		private StiGroupBox gbRange = new StiGroupBox();
		private StiRadioButton rbAll = new StiRadioButton();
		private StiRadioButton rbCurrentPage = new StiRadioButton();
		private StiRadioButton rbPages = new StiRadioButton();
		private StiTextBox tbPages = new StiTextBox();
		private Label lbHint = new Label();

		public StiPagesRangeControl()
		{
			gbRange.Text = StiLocalization.Export.RangePage;
			gbRange.Dock = DockStyle.Fill;
			rbAll.Name = "rbAll";
			rbAll.Text = StiLocalization.Export.RangeAll;
			rbAll.Checked = true;
			rbAll.SetBounds(8, 16, 280, 24);
			rbCurrentPage.Name = "rbCurrentPage";
			rbCurrentPage.Text = StiLocalization.Export.RangeCurrentPage;
			rbCurrentPage.SetBounds(8, 40, 280, 24);
			rbPages.Name = "rbPages";
			rbPages.Text = StiLocalization.Export.RangePages;
			rbPages.SetBounds(8, 64, 112, 24);
			tbPages.Name = "tbPages";
			tbPages.SetBounds(128, 64, 168, 20);
			lbHint.Text = StiLocalization.Export.RangeHint;
			lbHint.SetBounds(8, 92, 288, 36);
			gbRange.Controls.AddRange(new Control[] { rbAll, rbCurrentPage, rbPages, tbPages, lbHint });
			Controls.Add(gbRange);
		}

		/// <summary>
		/// The index of the page the user is on, from 0.
		/// </summary>
		public int CurrentPage { get; set; }

		public StiPagesRange GetPagesRange()
		{
			if (rbCurrentPage.Checked) return new StiPagesRange(StiRangeType.CurrentPage, "", CurrentPage);
			if (rbPages.Checked) return new StiPagesRange(StiRangeType.Pages, tbPages.Text, CurrentPage);
			return new StiPagesRange();
		}
	}
}
