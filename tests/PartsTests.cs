/*
 * Checks the non-UI pieces against the files that TempDirectory copies in: the language keys, the
 * messages, the settings fallback, the equality of entries, the wrapping up-down control, and
 * ManageData's report totals and errors. WriteDay writes day files from ManageData's own table, so
 * the report tests need no form.
 */
using System;
using System.IO;
using System.Xml;
using NUnit.Framework;

namespace Munka.Tests
{
	[TestFixture]
	public class PartsTests : TempDirectory
	{
		[Test]
		public void LanguagePacksAnswerEveryKeyTheFormsRead()
		{
			// Each key is "form/control", and it is split into the last two parts of the lookup
			// path.
			string[] keys = {
				"MainForm/title", "MainForm/lblWorkName", "MainForm/lblStartTime", "MainForm/lblDescription",
				"MainForm/btnAddWork", "MainForm/btnTodayReport", "MainForm/btnDayReport", "MainForm/btnLanguage",
				"MainForm/chkAlwaysOnTop", "MainForm/chkMinimalizeToTray", "MainForm/NoDataForDay",
				"CalendarForm/title", "CalendarForm/btnClose",
				"LanguageSelectionForm/title", "LanguageSelectionForm/label1", "LanguageSelectionForm/btnSelect",
				"LanguageSelectionForm/btnClose", "LanguageSelectionForm/SuccesfullSelectLang", "LanguageSelectionForm/DontSelectLang",
				"ShowReportForm/title", "ShowReportForm/btnClose", "ShowReportForm/btnCopyToClipboard",
				"Errors/ErrorTitle"};
			ManageLanguageItems hu = new ManageLanguageItems("Languages/HU.xml");
			ManageLanguageItems en = new ManageLanguageItems("Languages/EN.xml");
			foreach (string key in keys) {
				string[] parts = key.Split('/');
				Assert.IsNotEmpty(hu.GetValueByPath("LanguagePack", parts[0], parts[1]), "HU " + key);
				Assert.IsNotEmpty(en.GetValueByPath("LanguagePack", parts[0], parts[1]), "EN " + key);
			}
			Assert.AreEqual("Bezár", hu.GetValueByPath("LanguagePack", "CalendarForm", "btnClose"));
			// An unknown key gives an empty string rather than an exception.
			Assert.AreEqual("", hu.GetValueByPath("LanguagePack", "CalendarForm", "NoSuchKey"));
		}
		
		[Test]
		public void ProgramMessagesLoadInIndexOrder()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load("ProgramMessages.xml");
			ManageErrorMessage mem = new ManageErrorMessage("ProgramMessages.xml");
			// Each index constant must return the text of the element with the same name.
			Assert.AreEqual(doc.DocumentElement["ErrorTitle"].InnerText, mem.GetMessages(ManageErrorMessage.ErrorTitle));
			Assert.AreEqual(doc.DocumentElement["MissingWorkName"].InnerText, mem.GetMessages(ManageErrorMessage.MissingWorkName));
			Assert.AreEqual(doc.DocumentElement["UnexceptedError"].InnerText, mem.GetMessages(ManageErrorMessage.UnexceptedError));
			// The constructor already throws when the file is missing.
			Assert.Throws<FileNotFoundException>(delegate { new ManageErrorMessage("NoSuchMessages.xml"); });
		}
		
		[Test]
		public void SettingsFromShippedFileOrDefaultsWhenMissing()
		{
			ManageSettingItems shipped = new ManageSettingItems();
			Assert.AreEqual("Magyar", shipped.Language);
			Assert.IsFalse(shipped.AlwaysOnTop);
			ManageSettingItems missing = new ManageSettingItems("NoSuch.config");
			// Without a file the language is null and both flags are false.
			Assert.IsNull(missing.Language);
			Assert.IsFalse(missing.MinimalizeToTray);
		}
		
		private static void WriteDay(DateTime Date, params string[] Rows)
		{
			ManageData md = new ManageData();
			// Rows come in triples of name, start and note.
			for (int i = 0; i < Rows.Length; i += 3)
				md.AddRecord(Rows[i], Rows[i + 1], Rows[i + 2]);
			// For 5 March 2026 the file is Datas/Day.20260305.xml, the name that
			// GenerateReport(day) reads.
			md.GetDatas().WriteXml(string.Format("Datas/Day.{0:yyyyMMdd}.xml", Date));
		}
		
		[Test]
		public void GenerateReportSumsRepeatedTasksAndListsTheirNotes()
		{
			DateTime day = new DateTime(2026, 3, 5);
			WriteDay(day,
			         "Coding", "2026-03-05 08:00", "parser",
			         "Meeting", "2026-03-05 09:30", "",
			         "Coding", "2026-03-05 10:00", "tests",
			         "Lunch", "2026-03-05 11:15", "");
			string report = new ManageData().GenerateReport(day);
			StringAssert.StartsWith("Elvégzett munkák a(z) 2026.03.05 napon:\n", report);
			// Coding runs 08:00–09:30 (1:30) and 10:00–11:15 (1:15), which makes 2:45, and Meeting
			// runs 09:30–10:00, which makes 0:30.
			StringAssert.Contains("Coding: 2:45 (", report);
			// Coding's notes come in entry order, and the Meeting line follows them directly.
			StringAssert.Contains("   - parser\n   - tests\nMeeting: 0:30 (", report);
			StringAssert.Contains("Lunch: ", report);
		}
		
		[Test]
		public void GenerateReportThrowsForMissingOrEmptyDay()
		{
			DateTime day = new DateTime(2026, 3, 6);
			Assert.Throws<FileNotFoundException>(delegate { new ManageData().GenerateReport(day); });
			// A table with no rows gives a file that exists but has no records.
			WriteDay(day);
			Assert.Throws<InvalidDataException>(delegate { new ManageData().GenerateReport(day); });
		}
		
		[Test]
		public void WorkEntriesAndWorkTimesCompareByTheirFields()
		{
			DateTime start = new DateTime(2026, 3, 5, 8, 0, 0);
			WorkEntry coding = new WorkEntry(start, start.AddHours(1), 3600, "Coding", "parser");
			// Entries with the same fields compare equal.
			Assert.AreEqual(new WorkEntry(start, start.AddHours(1), 3600, "Coding", "parser"), coding);
			Assert.AreNotEqual(new WorkEntry(start, start.AddHours(1), 3600, "Meeting", ""), coding);
			Assert.IsTrue(new WorkTime("Coding", 60) == new WorkTime("Coding", 60));
			Assert.IsTrue(new WorkTime("Coding", 60) != new WorkTime("Meeting", 60));
		}
		
		[Test]
		public void NumericUpDownWrapsAtBothEndsAndRaisesItsEvents()
		{
			NumericUpDnWithUpDnBtnEventHandlers nud = new NumericUpDnWithUpDnBtnEventHandlers();
			nud.Maximum = 59;
			int ups = 0, downs = 0;
			nud.UpButtonClicked += delegate { ups++; };
			nud.DownButtonClicked += delegate { downs++; };
			Assert.IsFalse(nud.IsValueChanged);
			// Stepping down from 0 wraps to the maximum, 59, and sets the flag.
			nud.DownButton();
			Assert.AreEqual(59, nud.Value);
			Assert.IsTrue(nud.IsValueChanged);
			// Stepping up from 59 wraps back to 0.
			nud.UpButton();
			Assert.AreEqual(0, nud.Value);
			nud.UpButton();
			Assert.AreEqual(1, nud.Value);
			// Each step raises its event once: two ups and one down.
			Assert.AreEqual(2, ups);
			Assert.AreEqual(1, downs);
		}
	}
}
