/*
 * Shows a fixed-size dialog with a one-day month calendar and a close button. Clicking the button
 * stores the calendar's SelectionStart and closes the form, after which SelectedDate returns that
 * stored date. The constructor builds the controls, keeps the language helper and then overwrites
 * the title and button text with values looked up under the form's Name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Munka
{
	/// <summary>
	/// Description of CalendarForm.
	/// </summary>
	public class CalendarForm : System.Windows.Forms.Form
	{
		private DateTime SelectedDateTime;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		private ManageLanguageItems mli;
		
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
		
		private System.ComponentModel.IContainer components = null;
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarForm));
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.Location = new System.Drawing.Point(30, 20);
			this.monthCalendar1.MaxSelectionCount = 1;
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(75, 185);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Bezár";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// CalendarForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(228, 226);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.monthCalendar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "CalendarForm";
			this.Text = "Naptár";
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// konstruktor
		/// </summary>
		public CalendarForm(ManageLanguageItems mli)
		{
			// Initialize all the controls on the CalendarForm
			InitializeComponent();
			this.mli = mli;
			// Must run after mli is assigned and after InitializeComponent has set Name, since the
			// lookups use both.
			LabelsByLanguage();
		}
		
		/// <summary>
		/// "Bezár" gombot lenyomva a CalendarForm bezáródik,és a kiválasztott dátumot eltároljuk
		/// </summary>
		void BtnCloseClick(object sender, EventArgs e)
		{
			SelectedDateTime = monthCalendar1.SelectionStart;
			this.Close();
		}
		
		/// <summary>
		/// SelectedDate
		/// 
		/// Hozzáférés a monthCalendar1 által kiválasztott dátumhoz
		/// </summary>
		public DateTime SelectedDate {
			// Closing the form any way other than the button skips BtnCloseClick, so this stays
			// default(DateTime).
			get { return SelectedDateTime;}
		}
		
		
		private void LabelsByLanguage()
		{
			this.Text = mli.GetValueByPath("LanguagePack",this.Name,"title");
			btnClose.Text = mli.GetValueByPath("LanguagePack",this.Name,"btnClose");
		}
	}
}
