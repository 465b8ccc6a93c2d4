/*
 * Lets the user choose the interface language from a fixed list. The chosen display name is stored
 * in the shared settings object and saved, then mapped to a two-letter ID that names the language
 * file under Languages, and the form relabels itself from the newly loaded pack. All visible texts
 * come from the language items under /LanguagePack/<form name>/<key>, so the texts set in
 * InitializeComponent are overwritten at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Munka {
    public class LanguageSelectionForm : Form {
        private Button btnSelect;
        private Button btnClose;
        private ListBox lstAvailablesLanguages;
        private Label label1;

        private ManageSettingItems msi;
        private ManageLanguageItems mli;
        private System.ComponentModel.IContainer components = null;

        public LanguageSelectionForm(ManageLanguageItems mli, ManageSettingItems msi) {
            // InitializeComponent must run first: it creates the controls and sets this.Name,
            // which LabelsByLanguage uses as the middle part of each lookup path.
            InitializeComponent();
            this.mli = mli;
            this.msi = msi;
            LabelsByLanguage();
            lstAvailablesLanguages.Items.Clear();
            LoadLanguages();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageSelectionForm));
            lstAvailablesLanguages = new ListBox();
            btnSelect = new Button();
            btnClose = new Button();
            label1 = new Label();
            this.SuspendLayout();
            // 
            // lstAvailablesLanguages
            // 
            lstAvailablesLanguages.FormattingEnabled = true;
            lstAvailablesLanguages.Location = new Point(12, 46);
            lstAvailablesLanguages.Name = "lstAvailablesLanguages";
            lstAvailablesLanguages.Size = new Size(152, 264);
            lstAvailablesLanguages.TabIndex = 0;
            // 
            // btnSelect
            // 
            btnSelect.Location = new Point(184, 12);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(75, 23);
            btnSelect.TabIndex = 1;
            btnSelect.Text = "Kiválaszt";
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += new EventHandler(BtnSelectClick);
            // 
            // btnClose
            // 
            btnClose.Location = new Point(184, 55);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 2;
            btnClose.Text = "Bezár";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(BtnCloseClick);
            // 
            // label1
            // 
            label1.Location = new Point(13, 13);
            label1.Name = "label1";
            label1.Size = new Size(151, 23);
            label1.TabIndex = 3;
            label1.Text = "Kiválasztható nyelvek:";
            // 
            // LanguageSelectionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(274, 339);
            this.Controls.Add(label1);
            this.Controls.Add(btnClose);
            this.Controls.Add(btnSelect);
            this.Controls.Add(lstAvailablesLanguages);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LanguageSelectionForm";
            this.Text = "Nyelv választás";
            this.SizeChanged += new EventHandler(LanguageSelectionFormSizeChanged);
            this.ResumeLayout(false);
        }

        private void BtnSelectClick(object sender, System.EventArgs e) {
            if (lstAvailablesLanguages.SelectedIndex > -1) {
                string lang = lstAvailablesLanguages.Items[lstAvailablesLanguages.SelectedIndex].ToString();
                msi.Language = lang;
                msi.SaveToFile();
                string LangID = LoadLanguage(lang);
                // Only this form's field is replaced; the ManageLanguageItems the caller passed in
                // keeps its old language. For "Magyar" the path is Languages/HU.xml, relative to
                // the current directory.
                mli = new ManageLanguageItems(string.Format("Languages/{0}.xml", LangID));
                LabelsByLanguage();
                
                // The success message is read from the new pack, so it already appears in the
                // chosen language.
                MessageBox.Show(mli.GetValueByPath("LanguagePack", this.Name, "SuccesfullSelectLang"));
            }
            else {
                MessageBox.Show(
                    mli.GetValueByPath("LanguagePack", this.Name, "DontSelectLang"),
                    mli.GetValueByPath("LanguagePack", "Errors", "ErrorTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error
                );
            }
        }
        private void BtnCloseClick(object sender, System.EventArgs e) {
            Close();
        }
        private void LanguageSelectionFormSizeChanged(object sender, System.EventArgs e) {
        }
        private void LoadLanguages() {
            // These names must match the cases in LoadLanguage; a name without a case would load
            // the English file.
            lstAvailablesLanguages.Items.Add("Magyar");
            lstAvailablesLanguages.Items.Add("English");
        }
        private void LabelsByLanguage() {
            this.Text = mli.GetValueByPath("LanguagePack", this.Name, "title");
            label1.Text = mli.GetValueByPath("LanguagePack", this.Name, "label1");
            btnSelect.Text = mli.GetValueByPath("LanguagePack", this.Name, "btnSelect");
            btnClose.Text = mli.GetValueByPath("LanguagePack", this.Name, "btnClose");
        }
        /// <summary>
        /// Maps a display name to the file ID; any name other than "Magyar" or "English", including
        /// null, falls back to "EN".
        /// </summary>
        public static string LoadLanguage(string Language) {
            string LanguageID = "";
            switch (Language) {
                case "Magyar":
                    LanguageID = "HU";
                    break;
                case "English":
                    LanguageID = "EN";
                    break;
                default:
                    LanguageID = "EN";
                    break;
            }                      
            return LanguageID;
        }
    }
}
