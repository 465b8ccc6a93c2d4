/*
 * Drives MainForm the way a user would, in the temp directory that TempDirectory sets up, finding
 * controls by their designer names and pressing buttons with PerformClick. A modal dialog blocks
 * PerformClick, so ClickAnswering runs a Forms timer that answers the modal form on top, and
 * TakeReport reads a report window through the clipboard. Each test checks an effect that outlasts
 * the form, either by reading the day file or by building a second MainForm.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace Munka.Tests
{
	/// <summary>
	/// The main window's jobs, through MainForm as Main creates it.
	/// </summary>
	[TestFixture, RequiresSTA]
	public class MainFormTests : TempDirectory
	{
		private MainForm mf;
		
		/// <summary>
		/// NUnit runs the base class's SetUp first, so the form starts inside the temp directory.
		/// </summary>
		[SetUp]
		public void OpenMainForm()
		{
			mf = new MainForm();
			mf.Show();
		}
		
		[TearDown]
		public void CloseForms()
		{
			// Going backwards matters because Close removes the form from OpenForms.
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
				Application.OpenForms[i].Close();
			mf.Dispose();
		}
		
		private T Find<T>(Form Owner, string Name) where T : Control
		{
			// The indexer searches direct children only, and it yields null when no control has
			// that name.
			return (T)Owner.Controls[Name];
		}
		
		/// <summary>
		/// Clicks Button; while a dialog that it opens waits, Answer gets the topmost form.
		/// </summary>
		private static void ClickAnswering(Button Button, Action<Form> Answer)
		{
			// A Forms timer ticks on the UI thread inside the dialog's modal loop, while
			// PerformClick is still waiting.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate {
				Form top = Application.OpenForms[Application.OpenForms.Count - 1];
				// Non-modal windows are skipped, and the timer keeps firing every 200 ms until
				// Answer closes the modal form.
				if (top.Modal) Answer(top);
			};
			timer.Start();
			Button.PerformClick();
			timer.Dispose();
		}
		
		private void LogWork(string Name, int Hour, int Minute, string Note)
		{
			Find<TextBox>(mf, "txtWorkName").Text = Name;
			Find<NumericUpDown>(mf, "nudHour").Value = Hour;
			Find<NumericUpDown>(mf, "nudMinute").Value = Minute;
			Find<TextBox>(mf, "txtDescription").Text = Note;
			Find<Button>(mf, "btnAddWork").PerformClick();
		}
		
		/// <summary>
		/// Copies the open report window's text with its button and closes it; null when none is open.
		/// </summary>
		private string TakeReport()
		{
			foreach (Form f in Application.OpenForms) {
				if (f is ShowReportForm) {
					// Clearing first keeps earlier clipboard text from being returned as the
					// report.
					Clipboard.Clear();
					Find<Button>(f, "btnCopyToClipboard").PerformClick();
					f.Close();
					return Clipboard.GetText();
				}
			}
			return null;
		}
		
		[Test]
		public void LogButtonSavesTheEntryAndTheNextStartShowsIt()
		{
			string title = null;
			// Clicking with an empty name must show the error box titled with the shipped
			// ErrorTitle.
			ClickAnswering(Find<Button>(mf, "btnAddWork"), delegate(Form f) { title = f.Text; f.Close(); });
			Assert.AreEqual("Hiba", title, "an empty work name shows an error");
			Assert.AreEqual(0, ((DataTable)Find<DataGridView>(mf, "dgvWorkList").DataSource).Rows.Count);
			
			NumericUpDnWithUpDnBtnEventHandlers hour = Find<NumericUpDnWithUpDnBtnEventHandlers>(mf, "nudHour");
			// Stepping sets the hour's flag, so the check at 515 proves that logging cleared it.
			hour.UpButton();
			LogWork("Coding", 7, 5, "parser");
			Assert.IsFalse(hour.IsValueChanged, "logging clears the stepped flag");
			string file = string.Format("Datas/Day.{0:yyyyMMdd}.xml", DateTime.Now);
			// The fields 7 and 5 are stored zero-padded as 07:05 under today's date.
			StringAssert.Contains(string.Format("<StartTime>{0:yyyy-MM-dd} 07:05</StartTime>", DateTime.Now), File.ReadAllText(file));
			Assert.AreEqual(1, Find<DataGridView>(mf, "dgvWorkList").Rows.Count);
			
			// The file now exists, so the constructor loads it back.
			MainForm next = new MainForm();
			DataGridView grid = Find<DataGridView>(next, "dgvWorkList");
			Assert.AreEqual("Coding", ((DataTable)grid.DataSource).Rows[0]["WorkName"]);
			next.Dispose();
		}
		
		[Test]
		public void ReportsForTodayAndForAChosenDay()
		{
			string error = null;
			// A fresh temp directory has no day file, so the report fails with an error.
			ClickAnswering(Find<Button>(mf, "btnTodayReport"), delegate(Form f) { error = f.Text; f.Close(); });
			Assert.AreEqual("Hiba", error, "a day without a file shows an error");
			Assert.IsNull(TakeReport());
			
			LogWork("Coding", DateTime.Now.Hour, DateTime.Now.Minute, "parser");
			Find<Button>(mf, "btnTodayReport").PerformClick();
			// The pattern lets the minute digit be 0 or 1, leaves the bracket's content open, and
			// needs the note indented under its task.
			StringAssert.IsMatch("\nCoding: 0:[01] \\(.*\\)\n   - parser\n", TakeReport());
			
			// The asserts that follow expect that closing the calendar with btnClose picks today.
			ClickAnswering(Find<Button>(mf, "btnDayReport"), delegate(Form f) { Find<Button>(f, "btnClose").PerformClick(); });
			string report = TakeReport();
			StringAssert.StartsWith(string.Format("Elvégzett munkák a(z) {0:yyyy.MM.dd} napon:", DateTime.Now), report);
			StringAssert.Contains("Coding: ", report);
		}
		
		[Test]
		public void LanguageChangeRelabelsTheMainWindow()
		{
			Assert.AreEqual("Rögzít", Find<Button>(mf, "btnAddWork").Text);
			ClickAnswering(Find<Button>(mf, "btnLanguage"), delegate(Form f) {
				ListBox languages = f.Controls["lstAvailablesLanguages"] as ListBox;
				if (languages != null && languages.SelectedIndex < 0) {
					languages.SelectedIndex = languages.Items.IndexOf("English");
					// BeginInvoke runs the click after this tick returns; later ticks find an
					// index set and close whatever modal form is on top.
					f.BeginInvoke(new MethodInvoker(Find<Button>(f, "btnSelect").PerformClick));
				}
				else f.Close();
			});
			Assert.AreEqual("Log", Find<Button>(mf, "btnAddWork").Text);
			// A fresh settings object reads the file, so the choice was saved, not only applied.
			Assert.AreEqual("English", new ManageSettingItems().Language);
		}
		
		[Test]
		public void SettingsAreAppliedSavedAndReadBack()
		{
			// Each assignment changes the value and so fires its handler, which saves.
			Find<CheckBox>(mf, "chkAlwaysOnTop").Checked = true;
			Find<CheckBox>(mf, "chkMinimalizeToTray").Checked = true;
			Assert.IsTrue(mf.TopMost);
			
			MainForm next = new MainForm();
			// The second form applies TopMost through the same handler when its constructor sets
			// the box.
			Assert.IsTrue(next.TopMost);
			Assert.IsTrue(Find<CheckBox>(next, "chkMinimalizeToTray").Checked);
			next.Dispose();
		}
	}
}
