/*
 * Runs the work-time window. The constructor loads the settings, the language pack, the messages
 * and any file already saved for today, then binds the grid to md's table. A one-second timer
 * keeps the hour and minute fields on the clock until the user steps them. Logging builds a record
 * from those fields, adds it through md and rewrites the day file, then hands the fields back to
 * the clock. The report buttons pass md's text to a report window, and the language and checkbox
 * handlers write through msi, which the next MainForm reads back.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Munka
{
	/// <summary>
	/// A főablak: a munkák rögzítése, a riportok, a nyelv és a beállítások innen érhetők el.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblWorkName;
		private System.Windows.Forms.TextBox txtWorkName;
		private System.Windows.Forms.Label lblStartTime;
		/// <summary>
		/// Its IsValueChanged flag tells Timer1Tick to stop overwriting the field; the flag is set
		/// by stepping and cleared by BtnAddWorkClick.
		/// </summary>
		private Munka.NumericUpDnWithUpDnBtnEventHandlers nudHour;
		private Munka.NumericUpDnWithUpDnBtnEventHandlers nudMinute;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Button btnAddWork;
		private System.Windows.Forms.DataGridView dgvWorkList;
		private System.Windows.Forms.Button btnTodayReport;
		private System.Windows.Forms.Button btnDayReport;
		private System.Windows.Forms.Button btnLanguage;
		private System.Windows.Forms.CheckBox chkAlwaysOnTop;
		private System.Windows.Forms.CheckBox chkMinimalizeToTray;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.Timer timer1;
		private ManageSettingItems msi;
		/// <summary>
		/// Each LabelsByLanguage call replaces it, and the dialogs receive the instance that is
		/// current when they open.
		/// </summary>
		private ManageLanguageItems mli;
		private ManageErrorMessage mem;
		/// <summary>
		/// Holds today's table, which the grid is bound to, so rows added through AddRecord appear
		/// in the grid.
		/// </summary>
		private ManageData md;
		
		/// <summary>
		/// Cleans up all used resources by the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {	components.Dispose();}
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// notifyIcon1 and timer1 are created with this container, so disposing it in Dispose
		/// releases them too.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Gives the controls Hungarian default texts, which LabelsByLanguage then overwrites; the
		/// hour field tops out at 23, the minute field at 59, and the timer starts enabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.lblWorkName = new System.Windows.Forms.Label();
			this.txtWorkName = new System.Windows.Forms.TextBox();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.nudHour = new Munka.NumericUpDnWithUpDnBtnEventHandlers();
			this.nudMinute = new Munka.NumericUpDnWithUpDnBtnEventHandlers();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.btnAddWork = new System.Windows.Forms.Button();
			this.dgvWorkList = new System.Windows.Forms.DataGridView();
			this.btnTodayReport = new System.Windows.Forms.Button();
			this.btnDayReport = new System.Windows.Forms.Button();
			this.btnLanguage = new System.Windows.Forms.Button();
			this.chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
			this.chkMinimalizeToTray = new System.Windows.Forms.CheckBox();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblWorkName
			// 
			this.lblWorkName.Location = new System.Drawing.Point(12, 15);
			this.lblWorkName.Name = "lblWorkName";
			this.lblWorkName.Size = new System.Drawing.Size(120, 23);
			this.lblWorkName.TabIndex = 0;
			this.lblWorkName.Text = "Munka neve:";
			// 
			// txtWorkName
			// 
			this.txtWorkName.Location = new System.Drawing.Point(138, 12);
			this.txtWorkName.Name = "txtWorkName";
			this.txtWorkName.Size = new System.Drawing.Size(250, 20);
			this.txtWorkName.TabIndex = 1;
			// 
			// lblStartTime
			// 
			this.lblStartTime.Location = new System.Drawing.Point(12, 41);
			this.lblStartTime.Name = "lblStartTime";
			this.lblStartTime.Size = new System.Drawing.Size(120, 23);
			this.lblStartTime.TabIndex = 2;
			this.lblStartTime.Text = "Kezdés (óra:perc):";
			// 
			// nudHour
			// 
			this.nudHour.Location = new System.Drawing.Point(138, 38);
			this.nudHour.Maximum = new decimal(new int[] {23, 0, 0, 0});
			this.nudHour.Name = "nudHour";
			this.nudHour.Size = new System.Drawing.Size(45, 20);
			this.nudHour.TabIndex = 3;
			// 
			// nudMinute
			// 
			this.nudMinute.Location = new System.Drawing.Point(189, 38);
			this.nudMinute.Maximum = new decimal(new int[] {59, 0, 0, 0});
			this.nudMinute.Name = "nudMinute";
			this.nudMinute.Size = new System.Drawing.Size(45, 20);
			this.nudMinute.TabIndex = 4;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 67);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(120, 23);
			this.lblDescription.TabIndex = 5;
			this.lblDescription.Text = "Megjegyzés:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(138, 64);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(370, 20);
			this.txtDescription.TabIndex = 6;
			// 
			// btnAddWork
			// 
			this.btnAddWork.Location = new System.Drawing.Point(398, 10);
			this.btnAddWork.Name = "btnAddWork";
			this.btnAddWork.Size = new System.Drawing.Size(110, 23);
			this.btnAddWork.TabIndex = 7;
			this.btnAddWork.Text = "Rögzít";
			this.btnAddWork.UseVisualStyleBackColor = true;
			this.btnAddWork.Click += new System.EventHandler(this.BtnAddWorkClick);
			// 
			// dgvWorkList
			// 
			this.dgvWorkList.AllowUserToAddRows = false;
			this.dgvWorkList.AllowUserToDeleteRows = false;
			this.dgvWorkList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvWorkList.Location = new System.Drawing.Point(12, 96);
			this.dgvWorkList.Name = "dgvWorkList";
			this.dgvWorkList.ReadOnly = true;
			this.dgvWorkList.Size = new System.Drawing.Size(496, 220);
			this.dgvWorkList.TabIndex = 8;
			// 
			// btnTodayReport
			// 
			this.btnTodayReport.Location = new System.Drawing.Point(12, 326);
			this.btnTodayReport.Name = "btnTodayReport";
			this.btnTodayReport.Size = new System.Drawing.Size(110, 23);
			this.btnTodayReport.TabIndex = 9;
			this.btnTodayReport.Text = "Mai riport";
			this.btnTodayReport.UseVisualStyleBackColor = true;
			this.btnTodayReport.Click += new System.EventHandler(this.BtnTodayReportClick);
			// 
			// btnDayReport
			// 
			this.btnDayReport.Location = new System.Drawing.Point(128, 326);
			this.btnDayReport.Name = "btnDayReport";
			this.btnDayReport.Size = new System.Drawing.Size(110, 23);
			this.btnDayReport.TabIndex = 10;
			this.btnDayReport.Text = "Napi riport";
			this.btnDayReport.UseVisualStyleBackColor = true;
			this.btnDayReport.Click += new System.EventHandler(this.BtnDayReportClick);
			// 
			// btnLanguage
			// 
			this.btnLanguage.Location = new System.Drawing.Point(398, 326);
			this.btnLanguage.Name = "btnLanguage";
			this.btnLanguage.Size = new System.Drawing.Size(110, 23);
			this.btnLanguage.TabIndex = 11;
			this.btnLanguage.Text = "Nyelv";
			this.btnLanguage.UseVisualStyleBackColor = true;
			this.btnLanguage.Click += new System.EventHandler(this.BtnLanguageClick);
			// 
			// chkAlwaysOnTop
			// 
			this.chkAlwaysOnTop.Location = new System.Drawing.Point(12, 358);
			this.chkAlwaysOnTop.Name = "chkAlwaysOnTop";
			this.chkAlwaysOnTop.Size = new System.Drawing.Size(180, 24);
			this.chkAlwaysOnTop.TabIndex = 12;
			this.chkAlwaysOnTop.Text = "Mindig felül";
			this.chkAlwaysOnTop.UseVisualStyleBackColor = true;
			this.chkAlwaysOnTop.CheckedChanged += new System.EventHandler(this.ChkAlwaysOnTopCheckedChanged);
			// 
			// chkMinimalizeToTray
			// 
			this.chkMinimalizeToTray.Location = new System.Drawing.Point(198, 358);
			this.chkMinimalizeToTray.Name = "chkMinimalizeToTray";
			this.chkMinimalizeToTray.Size = new System.Drawing.Size(180, 24);
			this.chkMinimalizeToTray.TabIndex = 13;
			this.chkMinimalizeToTray.Text = "Kicsinyítés a tálcára";
			this.chkMinimalizeToTray.UseVisualStyleBackColor = true;
			this.chkMinimalizeToTray.CheckedChanged += new System.EventHandler(this.ChkMinimalizeToTrayCheckedChanged);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.notifyIcon1.Click += new System.EventHandler(this.NotifyIcon1Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(520, 392);
			this.Controls.Add(this.lblWorkName);
			this.Controls.Add(this.txtWorkName);
			this.Controls.Add(this.lblStartTime);
			this.Controls.Add(this.nudHour);
			this.Controls.Add(this.nudMinute);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.btnAddWork);
			this.Controls.Add(this.dgvWorkList);
			this.Controls.Add(this.btnTodayReport);
			this.Controls.Add(this.btnDayReport);
			this.Controls.Add(this.btnLanguage);
			this.Controls.Add(this.chkAlwaysOnTop);
			this.Controls.Add(this.chkMinimalizeToTray);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "Munkaidő";
			this.Resize += new System.EventHandler(this.MainFormResize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// konstruktor
		/// 
		/// Betölti a beállításokat, a nyelvi csomagot, az üzeneteket és a mai nap már rögzített munkáit.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			// This must come before LabelsByLanguage, which reads msi.Language.
			msi = new ManageSettingItems();
			LabelsByLanguage();
			mem = new ManageErrorMessage("ProgramMessages.xml");
			md = new ManageData();
			// Today's file, such as Datas/Day.20260305.xml on 5 March 2026, is loaded only if it
			// exists; otherwise the table stays empty.
			if (File.Exists(string.Format("Datas/Day.{0:yyyyMMdd}.xml", DateTime.Now)))
				md.LoadWorkList();
			dgvWorkList.DataSource = md.GetDatas();
			// The handlers apply and save these settings.
			chkAlwaysOnTop.Checked = msi.AlwaysOnTop;
			// CheckedChanged fires only when the value differs from the designer's false, so a
			// stored false neither runs a handler nor saves.
			chkMinimalizeToTray.Checked = msi.MinimalizeToTray;
			// Fills the time fields at once instead of after the first second.
			Timer1Tick(this, EventArgs.Empty);
		}
		
		/// <summary>
		/// Loads the pack that msi.Language names, then relabels the form from it.
		/// </summary>
		private void LabelsByLanguage()
		{
			mli = new ManageLanguageItems(string.Format("Languages/{0}.xml", LanguageSelectionForm.LoadLanguage(msi.Language)));
			// Every key sits under the form's Name, "MainForm"; the tray text copies the title so
			// it follows the language.
			this.Text = mli.GetValueByPath("LanguagePack",this.Name,"title");
			notifyIcon1.Text = this.Text;
			lblWorkName.Text = mli.GetValueByPath("LanguagePack",this.Name,"lblWorkName");
			lblStartTime.Text = mli.GetValueByPath("LanguagePack",this.Name,"lblStartTime");
			lblDescription.Text = mli.GetValueByPath("LanguagePack",this.Name,"lblDescription");
			btnAddWork.Text = mli.GetValueByPath("LanguagePack",this.Name,"btnAddWork");
			btnTodayReport.Text = mli.GetValueByPath("LanguagePack",this.Name,"btnTodayReport");
			btnDayReport.Text = mli.GetValueByPath("LanguagePack",this.Name,"btnDayReport");
			btnLanguage.Text = mli.GetValueByPath("LanguagePack",this.Name,"btnLanguage");
			chkAlwaysOnTop.Text = mli.GetValueByPath("LanguagePack",this.Name,"chkAlwaysOnTop");
			chkMinimalizeToTray.Text = mli.GetValueByPath("LanguagePack",this.Name,"chkMinimalizeToTray");
		}
		
		/// <summary>
		/// A mezők a pontos időt mutatják, amíg a felhasználó nem lépteti őket.
		/// </summary>
		void Timer1Tick(object sender, EventArgs e)
		{
			// At 14:07 the fields read 14 and 7; if the user steps only the minute to 10, the hour
			// keeps following the clock.
			if (!nudHour.IsValueChanged) nudHour.Value = DateTime.Now.Hour;
			if (!nudMinute.IsValueChanged) nudMinute.Value = DateTime.Now.Minute;
		}
		
		/// <summary>
		/// "Rögzít" gomb: az aktuális munka rekordját hozzáadja a napi listához, és elmenti a napi fájlba.
		/// </summary>
		void BtnAddWorkClick(object sender, EventArgs e)
		{
			// Only an exactly empty name is refused.
			if (txtWorkName.Text == "") {
				ShowError(mem.GetMessages(ManageErrorMessage.MissingWorkName));
				return;
			}
			DataRecord dr = new DataRecord();
			dr.WorkName = txtWorkName.Text;
			// DateTime.Parse reads this form back in any culture.
			dr.StartTime = string.Format("{0:yyyy-MM-dd} {1:00}:{2:00}", DateTime.Now, nudHour.Value, nudMinute.Value);
			dr.Description = txtDescription.Text;
			// On 5 March 2026, fields 7 and 5 give the StartTime "2026-03-05 07:05".
			md.AddRecord(dr.WorkName, dr.StartTime, dr.Description);
			// The whole list is written again on each click.
			md.SaveWorkList();
			// With both flags cleared, the next tick puts the fields back on the clock.
			nudHour.IsValueChanged = false;
			nudMinute.IsValueChanged = false;
		}
		
		void BtnTodayReportClick(object sender, EventArgs e)
		{
			// ShowReport ignores the date when Today is true.
			ShowReport(true, DateTime.Now);
		}
		
		/// <summary>
		/// Only a day chosen with the calendar's close button gives a report.
		/// </summary>
		void BtnDayReportClick(object sender, EventArgs e)
		{
			CalendarForm cf = new CalendarForm(mli);
			cf.ShowDialog(this);
			if (cf.SelectedDate != default(DateTime))
				ShowReport(false, cf.SelectedDate);
		}
		
		/// <summary>
		/// A missing day file and a day without records get the same message.
		/// </summary>
		private void ShowReport(bool Today, DateTime Date)
		{
			try {
				string Report = Today ? md.GenerateReport() : md.GenerateReport(Date);
				// The window opens without blocking, with this form as its owner.
				new ShowReportForm(mli, Report).Show(this);
			}
			catch (FileNotFoundException) {
				ShowError(mli.GetValueByPath("LanguagePack",this.Name,"NoDataForDay"));
			}
			catch (InvalidDataException) {
				ShowError(mli.GetValueByPath("LanguagePack",this.Name,"NoDataForDay"));
			}
		}
		
		/// <summary>
		/// The selection form changes only its own pack, so the main window loads it again.
		/// </summary>
		void BtnLanguageClick(object sender, EventArgs e)
		{
			new LanguageSelectionForm(mli, msi).ShowDialog(this);
			// ShowDialog has returned by now, so the pack is rebuilt from whatever msi.Language
			// the dialog left.
			LabelsByLanguage();
		}
		
		void ChkAlwaysOnTopCheckedChanged(object sender, EventArgs e)
		{
			// msi is updated before it is applied and saved, so the window and the file agree.
			msi.AlwaysOnTop = chkAlwaysOnTop.Checked;
			this.TopMost = msi.AlwaysOnTop;
			msi.SaveToFile();
		}
		
		void ChkMinimalizeToTrayCheckedChanged(object sender, EventArgs e)
		{
			msi.MinimalizeToTray = chkMinimalizeToTray.Checked;
			msi.SaveToFile();
		}
		
		void MainFormResize(object sender, EventArgs e)
		{
			// Only minimizing hides the window, and only when the setting is on; the tray icon is
			// the way back.
			if (this.WindowState == FormWindowState.Minimized && msi.MinimalizeToTray) {
				notifyIcon1.Visible = true;
				this.Hide();
			}
		}
		
		void NotifyIcon1Click(object sender, EventArgs e)
		{
			notifyIcon1.Visible = false;
			// Show comes before restoring the state, because a hidden form stays minimized
			// otherwise.
			this.Show();
			this.WindowState = FormWindowState.Normal;
		}
		
		/// <summary>
		/// Bármely eseménykezelő váratlan hibája: üzenet, és a program fut tovább.
		/// </summary>
		internal void MainFormThreadException(object sender, ThreadExceptionEventArgs e)
		{
			// Program.Main registers this for Application.ThreadException; the exception's own
			// text is not shown.
			ShowError(mem.GetMessages(ManageErrorMessage.UnexceptedError));
		}
		
		private void ShowError(string Text)
		{
			MessageBox.Show(Text, mem.GetMessages(ManageErrorMessage.ErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
