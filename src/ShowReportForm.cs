/*
 * Shows a report text read-only, underlining its first line as a heading, and lets the user copy
 * it as plain text or close the form. Button and title texts come from the language pack under the
 * form's name, and controls are re-laid out on every size change with a minimum size of 320 by
 * 300.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Munka {
	
	public class ShowReportForm : Form {
        private Button btnCopyToClipboard;
        private Button btnClose;
        private RichTextBox rtxtReport;
        private ManageLanguageItems mli;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Opens with an empty box; SetText can fill it later.
		/// </summary>
		public ShowReportForm(ManageLanguageItems mli) : this(mli, "") { }

		public ShowReportForm(ManageLanguageItems mli, string ReportText) : base() {
			InitializeComponent();
            this.mli = mli;
            LabelsByLanguage();
            SetText(ReportText);
            ResizeControls();
		}

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowReportForm));
            rtxtReport = new RichTextBox();
            btnClose = new Button();
            btnCopyToClipboard = new Button();
            this.SuspendLayout();
            // 
            // rtxtReport
            // 
            rtxtReport.BackColor = SystemColors.ControlLightLight;
            rtxtReport.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            rtxtReport.Location = new Point(12, 12);
            rtxtReport.Name = "rtxtReport";
            rtxtReport.ReadOnly = true;
            rtxtReport.Size = new Size(634, 237);
            rtxtReport.TabIndex = 0;
            rtxtReport.Text = "";
            // 
            // btnClose
            // 
            btnClose.Location = new Point(50, 265);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(110, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "Bezár";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(BtnCloseClick);
            // 
            // btnCopyToClipboard
            // 
            btnCopyToClipboard.Location = new Point(487, 265);
            btnCopyToClipboard.Name = "btnCopyToClipboard";
            btnCopyToClipboard.Size = new Size(110, 23);
            btnCopyToClipboard.TabIndex = 2;
            btnCopyToClipboard.Text = "Vágólapra másol";
            btnCopyToClipboard.UseVisualStyleBackColor = true;
            btnCopyToClipboard.Click += new EventHandler(BtnCopyToClipboardClick);
            // 
            // ShowReportForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(658, 309);
            this.Controls.Add(btnCopyToClipboard);
            this.Controls.Add(btnClose);
            this.Controls.Add(rtxtReport);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ShowReportForm";
            this.Text = "Riport megjelenítése";
            this.SizeChanged += new EventHandler(ShowReportFormSizeChanged);
            this.ResumeLayout(false);
        }

        public void SetText(string ReportText) {
            // Empty text is skipped because there would be no first line to underline.
            if (ReportText.Length > 0) {
                rtxtReport.Text = ReportText;
                rtxtReport.SelectionStart = 0;
                rtxtReport.SelectionLength = rtxtReport.Lines[0].Length;
                rtxtReport.SelectionFont = new Font(rtxtReport.SelectionFont, FontStyle.Underline);
                rtxtReport.SelectionLength = 0;
            }
        }
        private void BtnCloseClick(object sender, System.EventArgs e) {
            Close();
        }
        private void BtnCopyToClipboardClick(object sender, System.EventArgs e) {
            // Copies plain text only, so the underline is lost; true keeps the data on the
            // clipboard after the program exits.
            Clipboard.SetDataObject(rtxtReport.Text, true);
        }
        private void ShowReportFormSizeChanged(object sender, System.EventArgs e) {
            ResizeControls();
        }
        private void ResizeControls() {
            int w = this.Width;
            int h = this.Height;
            // Positions follow the outer size: at 674 by 309, both buttons sit at top 231, the
            // copy button at left 514, and the report is 642 by 203.
            if (w >= 320 && h >= 300) {
                btnClose.Top = h - 45 - 33;
                btnCopyToClipboard.Top = h - 45 - 33;
                btnCopyToClipboard.Left = w - (50 + btnCopyToClipboard.Width);
                rtxtReport.Height = h - 76 - 30;
                rtxtReport.Width = w - 32;
            }
            else {
                // A side that is too small is enlarged and layout reruns; the resize also raises
                // SizeChanged, which calls this method again.
                if (w < 320) {
                    this.Width = 320;
                    ResizeControls();
                }
                if (h < 300) {
                    this.Height = 300;
                    ResizeControls();
                }
            }
        }
        private void LabelsByLanguage() {
            this.Text = mli.GetValueByPath("LanguagePack", this.Name, "title");
            btnClose.Text = mli.GetValueByPath("LanguagePack", this.Name, "btnClose");
            btnCopyToClipboard.Text = mli.GetValueByPath("LanguagePack", this.Name, "btnCopyToClipboard");
        }
    }
}
