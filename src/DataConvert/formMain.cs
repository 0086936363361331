/*
 * Builds and runs the main window of a converter that turns typed text into dates, times, IP
 * addresses, or numbers in other bases and byte orders. At load, helper state and settings come up
 * first, and then UpdateLanguage fills every caption and the source-format list. Choosing a source
 * in cmbConvertFrom fills cmbConvertTo with the targets allowed for it, and btnConvert_Click picks
 * a HlpMain conversion by comparing both selected texts with Lang.GetStr results. Formats are
 * known only by their translated display text, so the key and fallback pairs in those three
 * methods must stay identical. The language choice and the stay-on-top flag live in
 * HlpMain.Settings, which are saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DataConvert
{
    /// <summary>
    /// Holds the designer-built controls and their event handlers. No conversion arithmetic is done
    /// here: every result comes from a HlpMain method that fills an out string and returns a bool
    /// success flag.
    /// </summary>
    public class formMain : Form
    {
        /// <summary>
        /// Container for components that need disposal. ttMain is created with it and is released
        /// through Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblInput;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Label lblOutput;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.GroupBox grpConvert;
        /// <summary>
        /// Target-format list. Its entries are rebuilt from scratch on every source change, so its
        /// selection goes back to the first entry each time.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbConvertTo;
        /// <summary>
        /// Source-format list, filled only by UpdateLanguage in a fixed order. The order matters
        /// because a language switch restores the selection by index, not by text.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbConvertFrom;
        private System.Windows.Forms.Label lblConvertTo;
        private System.Windows.Forms.Label lblConvertFrom;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuExtras;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpWebsite;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpEMail;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpDonate;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuLanguage;
        /// <summary>
        /// Placeholder entry in the language submenu with the text EMPTY. Its click handler is the
        /// same method that formMain_Load hands to Lang.UpdateLanguageListMenu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuLanguageItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        /// <summary>
        /// Its checked state is toggled by hand in mnuExtrasTopMost_Click because the item does not
        /// set CheckOnClick.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasStayOnTop;
        private System.Windows.Forms.Button btnPasteInput;
        private System.Windows.Forms.Button btnCopyOutput;
        private System.Windows.Forms.ToolStripMenuItem mnuEditPasteInput;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopyOutput;
        /// <summary>
        /// Supplies hover text for the two icon-only paste and copy buttons. The texts are set in
        /// UpdateLanguage so they follow the current language.
        /// </summary>
        private System.Windows.Forms.ToolTip ttMain;

        /// <summary>
        /// Standard disposal: the owned components, here the tooltip, are disposed only on an
        /// explicit dispose, and the base class then releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Layout is suspended while controls are created and
        /// positioned, then resumed once. The German texts set here are only defaults that
        /// UpdateLanguage overwrites at load. Both combo boxes use DropDownList, so only list
        /// entries can be selected, which the text-based dispatch relies on. The paste and copy
        /// buttons reuse the menu items' click handlers. Only cmbConvertFrom has a
        /// SelectedIndexChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
            this.lblInput = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.lblOutput = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.grpConvert = new System.Windows.Forms.GroupBox();
            this.cmbConvertTo = new System.Windows.Forms.ComboBox();
            this.cmbConvertFrom = new System.Windows.Forms.ComboBox();
            this.lblConvertTo = new System.Windows.Forms.Label();
            this.lblConvertFrom = new System.Windows.Forms.Label();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPasteInput = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopyOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLanguageItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExtrasStayOnTop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpWebsite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpEMail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDonate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCopyOutput = new System.Windows.Forms.Button();
            this.btnPasteInput = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnConvert = new System.Windows.Forms.Button();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.grpConvert.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Location = new System.Drawing.Point(9, 105);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(71, 13);
            this.lblInput.TabIndex = 0;
            this.lblInput.Text = "Eingabewert:";
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(117, 102);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(402, 21);
            this.txtInput.TabIndex = 1;
            this.txtInput.Leave += new System.EventHandler(this.txtInput_Leave);
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Location = new System.Drawing.Point(9, 132);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(75, 13);
            this.lblOutput.TabIndex = 0;
            this.lblOutput.Text = "Ausgabewert:";
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtOutput.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutput.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtOutput.Location = new System.Drawing.Point(117, 129);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.Size = new System.Drawing.Size(402, 21);
            this.txtOutput.TabIndex = 2;
            // 
            // grpConvert
            // 
            this.grpConvert.Controls.Add(this.cmbConvertTo);
            this.grpConvert.Controls.Add(this.cmbConvertFrom);
            this.grpConvert.Controls.Add(this.lblConvertTo);
            this.grpConvert.Controls.Add(this.lblConvertFrom);
            this.grpConvert.Location = new System.Drawing.Point(9, 30);
            this.grpConvert.Name = "grpConvert";
            this.grpConvert.Size = new System.Drawing.Size(543, 63);
            this.grpConvert.TabIndex = 0;
            this.grpConvert.TabStop = false;
            this.grpConvert.Text = "Konvertierung";
            // 
            // cmbConvertTo
            // 
            this.cmbConvertTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConvertTo.FormattingEnabled = true;
            this.cmbConvertTo.Location = new System.Drawing.Point(276, 33);
            this.cmbConvertTo.Name = "cmbConvertTo";
            this.cmbConvertTo.Size = new System.Drawing.Size(258, 21);
            this.cmbConvertTo.TabIndex = 1;
            // 
            // cmbConvertFrom
            // 
            this.cmbConvertFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConvertFrom.FormattingEnabled = true;
            this.cmbConvertFrom.Location = new System.Drawing.Point(9, 33);
            this.cmbConvertFrom.Name = "cmbConvertFrom";
            this.cmbConvertFrom.Size = new System.Drawing.Size(258, 21);
            this.cmbConvertFrom.TabIndex = 0;
            this.cmbConvertFrom.SelectedIndexChanged += new System.EventHandler(this.cmbConvertFrom_SelectedIndexChanged);
            // 
            // lblConvertTo
            // 
            this.lblConvertTo.AutoSize = true;
            this.lblConvertTo.Location = new System.Drawing.Point(276, 18);
            this.lblConvertTo.Name = "lblConvertTo";
            this.lblConvertTo.Size = new System.Drawing.Size(85, 13);
            this.lblConvertTo.TabIndex = 0;
            this.lblConvertTo.Text = "Ausgabeformat:";
            // 
            // lblConvertFrom
            // 
            this.lblConvertFrom.AutoSize = true;
            this.lblConvertFrom.Location = new System.Drawing.Point(9, 18);
            this.lblConvertFrom.Name = "lblConvertFrom";
            this.lblConvertFrom.Size = new System.Drawing.Size(81, 13);
            this.lblConvertFrom.TabIndex = 0;
            this.lblConvertFrom.Text = "Eingabeformat:";
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuExtras,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(562, 24);
            this.mnuMain.TabIndex = 6;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(44, 20);
            this.mnuFile.Text = "&Datei";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Image = global::DataConvert.Properties.Resources.Exit;
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4;
            this.mnuFileExit.Size = new System.Drawing.Size(167, 22);
            this.mnuFileExit.Text = "B&eenden";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditPasteInput,
            this.mnuEditCopyOutput});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(71, 20);
            this.mnuEdit.Text = "&Bearbeiten";
            // 
            // mnuEditPasteInput
            // 
            this.mnuEditPasteInput.Image = global::DataConvert.Properties.Resources.Paste;
            this.mnuEditPasteInput.Name = "mnuEditPasteInput";
            this.mnuEditPasteInput.Size = new System.Drawing.Size(193, 22);
            this.mnuEditPasteInput.Text = "Eingabewert einfügen";
            this.mnuEditPasteInput.Click += new System.EventHandler(this.mnuEditPasteInput_Click);
            // 
            // mnuEditCopyOutput
            // 
            this.mnuEditCopyOutput.Image = global::DataConvert.Properties.Resources.Copy;
            this.mnuEditCopyOutput.Name = "mnuEditCopyOutput";
            this.mnuEditCopyOutput.Size = new System.Drawing.Size(193, 22);
            this.mnuEditCopyOutput.Text = "Ausgabewert kopieren";
            this.mnuEditCopyOutput.Click += new System.EventHandler(this.mnuEditCopyOutput_Click);
            // 
            // mnuExtras
            // 
            this.mnuExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLanguage,
            this.toolStripMenuItem2,
            this.mnuExtrasStayOnTop});
            this.mnuExtras.Name = "mnuExtras";
            this.mnuExtras.Size = new System.Drawing.Size(50, 20);
            this.mnuExtras.Text = "E&xtras";
            // 
            // mnuLanguage
            // 
            this.mnuLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLanguageItem});
            this.mnuLanguage.Image = global::DataConvert.Properties.Resources.Languages;
            this.mnuLanguage.Name = "mnuLanguage";
            this.mnuLanguage.Size = new System.Drawing.Size(182, 22);
            this.mnuLanguage.Text = "Sprache";
            // 
            // mnuLanguageItem
            // 
            this.mnuLanguageItem.Name = "mnuLanguageItem";
            this.mnuLanguageItem.Size = new System.Drawing.Size(117, 22);
            this.mnuLanguageItem.Text = "EMPTY";
            this.mnuLanguageItem.Click += new System.EventHandler(this.mnuLanguageItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuExtrasStayOnTop
            // 
            this.mnuExtrasStayOnTop.Name = "mnuExtrasStayOnTop";
            this.mnuExtrasStayOnTop.Size = new System.Drawing.Size(182, 22);
            this.mnuExtrasStayOnTop.Text = "Fenster oben halten";
            this.mnuExtrasStayOnTop.Click += new System.EventHandler(this.mnuExtrasTopMost_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpWebsite,
            this.mnuHelpEMail,
            this.mnuHelpDonate,
            this.toolStripMenuItem1,
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(40, 20);
            this.mnuHelp.Text = "&Hilfe";
            // 
            // mnuHelpWebsite
            // 
            this.mnuHelpWebsite.Image = global::DataConvert.Properties.Resources.Home;
            this.mnuHelpWebsite.Name = "mnuHelpWebsite";
            this.mnuHelpWebsite.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpWebsite.Text = "&Produktseite besuchen";
            this.mnuHelpWebsite.Click += new System.EventHandler(this.mnuHelpWebsite_Click);
            // 
            // mnuHelpEMail
            // 
            this.mnuHelpEMail.Image = global::DataConvert.Properties.Resources.EMail;
            this.mnuHelpEMail.Name = "mnuHelpEMail";
            this.mnuHelpEMail.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpEMail.Text = "E-Mail an den Autor senden";
            this.mnuHelpEMail.Click += new System.EventHandler(this.mnuHelpEMail_Click);
            // 
            // mnuHelpDonate
            // 
            this.mnuHelpDonate.Image = global::DataConvert.Properties.Resources.Support;
            this.mnuHelpDonate.Name = "mnuHelpDonate";
            this.mnuHelpDonate.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpDonate.Text = "Unterstützen";
            this.mnuHelpDonate.Click += new System.EventHandler(this.mnuHelpDonate_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(214, 6);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Image = global::DataConvert.Properties.Resources.About;
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(217, 22);
            this.mnuHelpAbout.Text = "&Info";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // btnCopyOutput
            // 
            this.btnCopyOutput.Image = global::DataConvert.Properties.Resources.Copy;
            this.btnCopyOutput.Location = new System.Drawing.Point(522, 126);
            this.btnCopyOutput.Name = "btnCopyOutput";
            this.btnCopyOutput.Size = new System.Drawing.Size(30, 27);
            this.btnCopyOutput.TabIndex = 6;
            this.btnCopyOutput.UseVisualStyleBackColor = true;
            this.btnCopyOutput.Click += new System.EventHandler(this.mnuEditCopyOutput_Click);
            // 
            // btnPasteInput
            // 
            this.btnPasteInput.Image = global::DataConvert.Properties.Resources.Paste;
            this.btnPasteInput.Location = new System.Drawing.Point(522, 99);
            this.btnPasteInput.Name = "btnPasteInput";
            this.btnPasteInput.Size = new System.Drawing.Size(30, 27);
            this.btnPasteInput.TabIndex = 5;
            this.btnPasteInput.UseVisualStyleBackColor = true;
            this.btnPasteInput.Click += new System.EventHandler(this.mnuEditPasteInput_Click);
            // 
            // btnExit
            // 
            this.btnExit.Image = global::DataConvert.Properties.Resources.Exit;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExit.Location = new System.Drawing.Point(414, 165);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(138, 27);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Beenden";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.Image = global::DataConvert.Properties.Resources.Convert;
            this.btnConvert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConvert.Location = new System.Drawing.Point(117, 165);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(138, 27);
            this.btnConvert.TabIndex = 3;
            this.btnConvert.Text = "Konvertieren";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 202);
            this.Controls.Add(this.btnCopyOutput);
            this.Controls.Add(this.btnPasteInput);
            this.Controls.Add(this.grpConvert);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.lblOutput);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.mnuMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Name = "formMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Converter";
            this.Load += new System.EventHandler(this.formMain_Load);
            this.Shown += new System.EventHandler(this.formMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMain_FormClosing);
            this.grpConvert.ResumeLayout(false);
            this.grpConvert.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only builds the controls. Captions stay at the designer defaults and cmbConvertFrom
        /// stays empty until formMain_Load runs UpdateLanguage.
        /// </summary>
        public formMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reapplies the current language to the font, every caption, the tooltips and the source
        /// list. It is called once at load and again after each language switch, so it must
        /// tolerate being run repeatedly: that is why the list is cleared before refilling and the
        /// selection is saved and restored.
        /// </summary>
        private void UpdateLanguage()
        {
            // The size comes from the language file as text. A value that Convert.ToInt32 rejects
            // falls back to 8; for example "9" gives 9, while "8.5" throws a FormatException and
            // gives 8.
            int lng_Size;

            try
            { lng_Size = Convert.ToInt32(Lang.GetStr("General.Font.Size", "8")); }
            catch
            { lng_Size = 8; }

            // The font name also comes from the language data, with Tahoma as the second argument.
            this.Font = new Font(Lang.GetStr("General.Font.Name", "Tahoma"), lng_Size);
            // The menu strip gets the same font assigned directly so that the menus and the
            // controls match.
            this.mnuMain.Font = this.Font;

            // Unless the translated word is exactly "Language", " / Language" is appended, so the
            // menu can still be found in an unknown language; for example "Sprache" becomes
            // "Sprache / Language".
            string tmp = Lang.GetStr("Main.mnuLanguage", "Sprache");
            if (tmp != "Language")
            { tmp += " / Language"; }
            this.mnuLanguage.Text = tmp;
            this.mnuFile.Text = Lang.GetStr("Main.mnuFile", "&Datei");
            this.mnuFileExit.Text = Lang.GetStr("Main.mnuFileExit", "B&eenden");
            this.mnuEdit.Text = Lang.GetStr("Main.mnuEdit", "&Bearbeiten");
            this.mnuEditPasteInput.Text = Lang.GetStr("Main.mnuEditPasteInput", "Eingabewert &einfügen");
            this.mnuEditCopyOutput.Text = Lang.GetStr("Main.mnuEditCopyOutput", "Ausgabewert &kopieren");
            this.mnuExtras.Text = Lang.GetStr("Main.mnuExtras", "E&xtras");
            this.mnuExtrasStayOnTop.Text = Lang.GetStr("Main.mnuExtrasStayOnTop", "Fenster &oben halten");
            this.mnuHelp.Text = Lang.GetStr("Main.mnuHelp", "&Hilfe");
            this.mnuHelpWebsite.Text = Lang.GetStr("Main.mnuHelpWebsite", "&Produktseite im Web besuchen");
            this.mnuHelpEMail.Text = Lang.GetStr("Main.mnuHelpEMail", "E-&Mail an den Autor senden");
            this.mnuHelpDonate.Text = Lang.GetStr("Main.mnuHelpDonate", "Data Converter &unterstützen");
            this.mnuHelpAbout.Text = Lang.GetStr("Main.mnuHelpAbout", "&Info über Data Converter");
            this.grpConvert.Text = Lang.GetStr("Main.grpConvert", "Konvertierung");
            this.lblConvertFrom.Text = Lang.GetStr("Main.lblConvertFrom", "Eingabeformat:");
            this.lblConvertTo.Text = Lang.GetStr("Main.lblConvertTo", "Ausgabeformat:");
            this.lblInput.Text = Lang.GetStr("Main.lblInput", "Eingabewert:");
            this.lblOutput.Text = Lang.GetStr("Main.lblOutput", "Ausgabewert:");
            this.btnConvert.Text = Lang.GetStr("Main.btnConvert", "Konvertieren");
            this.btnExit.Text = Lang.GetStr("Main.btnExit", "Beenden");
            // The tooltips reuse the menu keys and fallbacks of the matching Edit menu entries.
            // The menu text is passed through Fnc.MenuStrToStr before it is used as hover text.
            this.ttMain.SetToolTip(this.btnPasteInput, Fnc.MenuStrToStr(Lang.GetStr("Main.mnuEditPasteInput", "Eingabewert &einfügen")));
            this.ttMain.SetToolTip(this.btnCopyOutput, Fnc.MenuStrToStr(Lang.GetStr("Main.mnuEditCopyOutput", "Ausgabewert &kopieren")));

            // Saved before clearing because Clear drops the selection. On the first call the list
            // is still empty, so this is -1.
            int indexFromItem = cmbConvertFrom.SelectedIndex;

            // Rebuilt on every call so the entries carry the newly loaded translations. The keys
            // and fallbacks here must match those used in cmbConvertFrom_SelectedIndexChanged and
            // btnConvert_Click, or a source will not be recognised there.
            this.cmbConvertFrom.Items.Clear();
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.SeagateDateCode", "Seagate Date Code"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.Win2kXPInstDate", "Windows 2000/XP InstallDate"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.Win9xFirstInstDateTime", "Windows 9x FirstInstallDateTime"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.WinNT4InstDate", "Windows NT 4 InstallDate"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.WinNTShutdownTime", "Windows NT ShutdownTime"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.DosDateHexWord", "DOS Datum [Hexadezimal Word]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.DosTimeHexWord", "DOS Zeit [Hexadezimal Word]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.DosDateTimeHexDWord", "DOS Datum & Zeit [Hexadezimal DWord]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.DosTimeDateHexDWord", "DOS Zeit & Datum [Hexadezimal DWord]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.FileTimeHexQWordM", "FileTime [Hexadezimal QWord (Motorola)]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.FileTimeHexQWordI", "FileTime [Hexadezimal QWord (Intel)]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.IPAddress", "IP-Adresse"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.IPRangeCIDR", "IP-Adressbereich [CIDR]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.TimeTDec", "time_t [Dezimal]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.TimeTHexDWordM", "time_t [Hexadezimal DWord (Motorola)]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.TimeTHexDWordI", "time_t [Hexadezimal DWord (Intel)]"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.Hexadecimal", "Hexadezimal"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.HexByte", "Hexadezimal Byte"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.HexWordM", "Hexadezimal Word (Motorola)"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.HexWordI", "Hexadezimal Word (Intel)"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.HexDWordM", "Hexadezimal DWord (Motorola)"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.HexDWordI", "Hexadezimal DWord (Intel)"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.HexQWordM", "Hexadezimal QWord (Motorola)"));
            this.cmbConvertFrom.Items.Add(Lang.GetStr("Main.ConvertFormat.HexQWordI", "Hexadezimal QWord (Intel)"));

            // Restores the earlier position, or index 0 on the first run. Setting SelectedIndex
            // after the rebuild raises SelectedIndexChanged, which refills cmbConvertTo with
            // target names in the new language, so the target choice resets to its first entry.
            if (indexFromItem > -1)
            { cmbConvertFrom.SelectedIndex = indexFromItem; }
            else if (cmbConvertFrom.Items.Count > 0)
            { cmbConvertFrom.SelectedIndex = 0; }
        }

        /// <summary>
        /// Order matters here. HlpMain.Initialize runs before anything reads HlpMain.Settings, and
        /// the language submenu is built before UpdateLanguage sets captions and fills the lists.
        /// The saved stay-on-top flag is applied both to the window and to the menu check so the
        /// two start in agreement.
        /// </summary>
        private void formMain_Load(object sender, EventArgs e)
        {
            HlpMain.Initialize();
            Lang.UpdateLanguageListMenu(this.mnuLanguage, this.mnuLanguageItem_Click);
            UpdateLanguage();
            this.TopMost = HlpMain.Settings.ShowTopMost;
            this.mnuExtrasStayOnTop.Checked = HlpMain.Settings.ShowTopMost;
        }

        /// <summary>
        /// Focus is set once the window is visible, so the user can type straight into the input
        /// box.
        /// </summary>
        private void formMain_Shown(object sender, EventArgs e)
        {
            this.txtInput.Focus();
        }

        /// <summary>
        /// Runs for every way of closing (the Exit button, the menu item, Alt+F4, the window's
        /// close box), so language and stay-on-top changes made during the session are persisted.
        /// </summary>
        private void formMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            HlpMain.SaveSettings();
        }

        /// <summary>
        /// Fills cmbConvertTo with the targets that btnConvert_Click can handle for the chosen
        /// source. Every one of the source entries filled by UpdateLanguage has a branch here with
        /// at least one target, so the target list is never left empty after a source is chosen.
        /// </summary>
        private void cmbConvertFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Matching is by displayed text, not by index, so each comparison below must use the
            // same key and fallback as the entry added in UpdateLanguage.
            string txtFrom = this.cmbConvertFrom.SelectedItem.ToString();

            this.cmbConvertTo.Items.Clear();

            // The first branch whose translated text equals the selection wins. If a translation
            // made two source entries identical, only the earlier branch could ever be reached.
            if (txtFrom == Lang.GetStr("Main.ConvertFormat.SeagateDateCode", "Seagate Date Code"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Date", "Datum"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.Win2kXPInstDate", "Windows 2000/XP InstallDate"))
            {
                // This source offers both a readable date and time and the plain decimal value of
                // the hex input.
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.Win9xFirstInstDateTime", "Windows 9x FirstInstallDateTime"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.WinNT4InstDate", "Windows NT 4 InstallDate"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.WinNTShutdownTime", "Windows NT ShutdownTime"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.DosDateHexWord", "DOS Datum [Hexadezimal Word]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Date", "Datum"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.DosTimeHexWord", "DOS Zeit [Hexadezimal Word]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Time", "Zeit"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.DosDateTimeHexDWord", "DOS Datum & Zeit [Hexadezimal DWord]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.DosTimeDateHexDWord", "DOS Zeit & Datum [Hexadezimal DWord]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.FileTimeHexQWordM", "FileTime [Hexadezimal QWord (Motorola)]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.FileTimeHexQWordI", "FileTime [Hexadezimal QWord (Intel)]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.IPAddress", "IP-Adresse"))
            {
                // An IP address can be shown as a decimal, hexadecimal or octal number.
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Hexadecimal", "Hexadezimal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.IPRangeCIDR", "IP-Adressbereich [CIDR]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.IPRangeAddrs", "IP-Adressbereich [IP-Adressen]"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.TimeTDec", "time_t [Dezimal]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.TimeTHexDWordM", "time_t [Hexadezimal DWord (Motorola)]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.TimeTHexDWordI", "time_t [Hexadezimal DWord (Intel)]"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
            {
                // Decimal input has the most targets: an IP address, hex in sized and unsized
                // forms for both byte orders, and octal.
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.IPAddress", "IP-Adresse"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexByte", "Hexadezimal Byte"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexWordM", "Hexadezimal Word (Motorola)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexWordI", "Hexadezimal Word (Intel)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexDWordM", "Hexadezimal DWord (Motorola)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexDWordI", "Hexadezimal DWord (Intel)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexQWordM", "Hexadezimal QWord (Motorola)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexQWordI", "Hexadezimal QWord (Intel)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexadecimalM", "Hexadezimal (Motorola)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.HexadecimalI", "Hexadezimal (Intel)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.Hexadecimal", "Hexadezimal"))
            {
                // Unsized hex input can only be turned into binary.
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Binary", "Binär"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexByte", "Hexadezimal Byte"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Binary", "Binär"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexWordM", "Hexadezimal Word (Motorola)") || txtFrom == Lang.GetStr("Main.ConvertFormat.HexWordI", "Hexadezimal Word (Intel)"))
            {
                // Both byte orders of a Word offer the same four targets; the Motorola and Intel
                // difference is applied only in btnConvert_Click.
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Binary", "Binär"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexDWordM", "Hexadezimal DWord (Motorola)") || txtFrom == Lang.GetStr("Main.ConvertFormat.HexDWordI", "Hexadezimal DWord (Intel)"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"));
                // Among the hex sources, only the DWord forms offer an IP address target.
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.IPAddress", "IP-Adresse"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Binary", "Binär"));
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexQWordM", "Hexadezimal QWord (Motorola)") || txtFrom == Lang.GetStr("Main.ConvertFormat.HexQWordI", "Hexadezimal QWord (Intel)"))
            {
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"));
                this.cmbConvertTo.Items.Add(Lang.GetStr("Main.ConvertFormat.Binary", "Binär"));
            }

            // The first target is selected so that btnConvert_Click always finds a selected item
            // once a source has been chosen.
            if (cmbConvertTo.Items.Count > 0)
            { cmbConvertTo.SelectedIndex = 0; }
        }

        /// <summary>
        /// Maps the selected source and target pair to one HlpMain call on the raw input text. For
        /// each pair offered by cmbConvertFrom_SelectedIndexChanged there is a matching branch
        /// here. A target added there without a branch here would silently yield empty output.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // These defaults stay in place when no branch matches, which clears the output box and
            // leaves the focus where it is.
            bool ret_state = false;
            string ret_value = "";
            // Both combo boxes are read by display text and compared with Lang.GetStr results, so
            // this must run with the same language that filled the lists.
            string txtFrom = this.cmbConvertFrom.SelectedItem.ToString();
            string txtTo = this.cmbConvertTo.SelectedItem.ToString();

            // The branches are tested in a different order from the selection handler. That is
            // harmless as long as no two format names translate to the same text.
            if (txtFrom == Lang.GetStr("Main.ConvertFormat.SeagateDateCode", "Seagate Date Code"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Date", "Datum"))
                { ret_state = HlpMain.StrSeagateDateCodeToDateTimeStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.Win9xFirstInstDateTime", "Windows 9x FirstInstallDateTime"))
            {
                // The Windows 9x value is decoded by the same helper as the DOS date and time
                // DWord source.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexDOSDateTimeToDateTimeStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.WinNTShutdownTime", "Windows NT ShutdownTime"))
            {
                // Windows NT ShutdownTime uses exactly the same calls as FileTime in Intel order:
                // the byte-order flag is true with 16 for the decimal form.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 16, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexFileTimeToDateTimeStr(this.txtInput.Text, true, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.Win2kXPInstDate", "Windows 2000/XP InstallDate"))
            {
                // Windows 2000/XP InstallDate is handled as a Motorola-order time_t (flag false
                // with 8), matching the time_t Motorola source further down.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 8, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexTimeTToDateTimeStr(this.txtInput.Text, false, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.WinNT4InstDate", "Windows NT 4 InstallDate"))
            {
                // Windows NT 4 InstallDate uses the Intel-order time_t calls (flag true with 8).
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 8, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexTimeTToDateTimeStr(this.txtInput.Text, true, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.DosDateHexWord", "DOS Datum [Hexadezimal Word]"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Date", "Datum"))
                { ret_state = HlpMain.StrHexDOSDateToDateTimeStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.DosTimeHexWord", "DOS Zeit [Hexadezimal Word]"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Time", "Zeit"))
                { ret_state = HlpMain.StrHexDOSTimeToDateTimeStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.DosDateTimeHexDWord", "DOS Datum & Zeit [Hexadezimal DWord]"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexDOSDateTimeToDateTimeStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.DosTimeDateHexDWord", "DOS Zeit & Datum [Hexadezimal DWord]"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexDOSTimeDateToDateTimeStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.FileTimeHexQWordM", "FileTime [Hexadezimal QWord (Motorola)]"))
            {
                // Across all hex sources, the bool passed to the helpers is false for the Motorola
                // entries and true for the Intel entries.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 16, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexFileTimeToDateTimeStr(this.txtInput.Text, false, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.FileTimeHexQWordI", "FileTime [Hexadezimal QWord (Intel)]"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 16, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexFileTimeToDateTimeStr(this.txtInput.Text, true, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.IPAddress", "IP-Adresse"))
            {
                // The IP conversions take no width or byte-order argument; each target base has
                // its own helper.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrIPToDecStr(this.txtInput.Text, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Hexadecimal", "Hexadezimal"))
                { ret_state = HlpMain.StrIPToHexStr(this.txtInput.Text, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrIPToOctStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.IPRangeCIDR", "IP-Adressbereich [CIDR]"))
            {
                // The CIDR text goes to a single helper that writes the resulting address range
                // into ret_value.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.IPRangeAddrs", "IP-Adressbereich [IP-Adressen]"))
                { ret_state = HlpMain.StrIPBitMaskToIPRangeStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.TimeTHexDWordM", "time_t [Hexadezimal DWord (Motorola)]"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 8, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexTimeTToDateTimeStr(this.txtInput.Text, false, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.TimeTHexDWordI", "time_t [Hexadezimal DWord (Intel)]"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 8, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrHexTimeTToDateTimeStr(this.txtInput.Text, true, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.TimeTDec", "time_t [Dezimal]"))
            {
                // Decimal time_t input has its own helper, with no width or byte-order argument.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.DateTime", "Datum & Zeit"))
                { ret_state = HlpMain.StrDecTimeTToDateTimeStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.IPAddress", "IP-Adresse"))
                { ret_state = HlpMain.StrDecToIPStr(this.txtInput.Text, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexByte", "Hexadezimal Byte"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, false, 8, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexWordM", "Hexadezimal Word (Motorola)"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, false, 16, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexWordI", "Hexadezimal Word (Intel)"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, true, 16, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexDWordM", "Hexadezimal DWord (Motorola)"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, false, 32, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexDWordI", "Hexadezimal DWord (Intel)"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, true, 32, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexQWordM", "Hexadezimal QWord (Motorola)"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, false, 64, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexQWordI", "Hexadezimal QWord (Intel)"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, true, 64, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexadecimalM", "Hexadezimal (Motorola)"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, false, 0, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.HexadecimalI", "Hexadezimal (Intel)"))
                { ret_state = HlpMain.StrDecToHexStr(this.txtInput.Text, true, 0, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrDecToOctStr(this.txtInput.Text, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.Hexadecimal", "Hexadezimal"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Binary", "Binär"))
                { ret_state = HlpMain.StrHexToBinStr(this.txtInput.Text, 0, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexByte", "Hexadezimal Byte"))
            {
                // For hex sources, the number passed is 2, 4, 8 or 16 for Byte, Word, DWord and
                // QWord. The same values are used for decimal, signed decimal, octal and binary
                // targets of each size.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 2, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrHexToOctStr(this.txtInput.Text, false, 2, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Binary", "Binär"))
                { ret_state = HlpMain.StrHexToBinStr(this.txtInput.Text, 2, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexWordM", "Hexadezimal Word (Motorola)"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 4, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 4, true, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrHexToOctStr(this.txtInput.Text, false, 4, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Binary", "Binär"))
                { ret_state = HlpMain.StrHexToBinStr(this.txtInput.Text, 4, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexWordI", "Hexadezimal Word (Intel)"))
            {
                // The only difference from the Motorola Word block is the true flag. The binary
                // call takes no byte-order argument, so both orders produce the same binary call.
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 4, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 4, true, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrHexToOctStr(this.txtInput.Text, true, 4, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Binary", "Binär"))
                { ret_state = HlpMain.StrHexToBinStr(this.txtInput.Text, 4, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexDWordM", "Hexadezimal DWord (Motorola)"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 8, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 8, true, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.IPAddress", "IP-Adresse"))
                { ret_state = HlpMain.StrHexToIPStr(this.txtInput.Text, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrHexToOctStr(this.txtInput.Text, false, 8, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Binary", "Binär"))
                { ret_state = HlpMain.StrHexToBinStr(this.txtInput.Text, 8, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexDWordI", "Hexadezimal DWord (Intel)"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 8, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 8, true, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.IPAddress", "IP-Adresse"))
                { ret_state = HlpMain.StrHexToIPStr(this.txtInput.Text, true, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrHexToOctStr(this.txtInput.Text, true, 8, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Binary", "Binär"))
                { ret_state = HlpMain.StrHexToBinStr(this.txtInput.Text, 8, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexQWordM", "Hexadezimal QWord (Motorola)"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 16, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, false, 16, true, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrHexToOctStr(this.txtInput.Text, false, 16, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Binary", "Binär"))
                { ret_state = HlpMain.StrHexToBinStr(this.txtInput.Text, 16, out ret_value); }
            }
            else if (txtFrom == Lang.GetStr("Main.ConvertFormat.HexQWordI", "Hexadezimal QWord (Intel)"))
            {
                if (txtTo == Lang.GetStr("Main.ConvertFormat.Decimal", "Dezimal"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 16, false, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.DecimalSign", "Dezimal (mit Vorzeichen)"))
                { ret_state = HlpMain.StrHexToDecStr(this.txtInput.Text, true, 16, true, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Octal", "Oktal"))
                { ret_state = HlpMain.StrHexToOctStr(this.txtInput.Text, true, 16, out ret_value); }
                else if (txtTo == Lang.GetStr("Main.ConvertFormat.Binary", "Binär"))
                { ret_state = HlpMain.StrHexToBinStr(this.txtInput.Text, 16, out ret_value); }
            }

            // The output is always replaced, so a failed or unmatched conversion leaves whatever
            // text the helper wrote, or an empty box.
            this.txtOutput.Text = ret_value;
            // Focus moves only on success. Leaving the input box then triggers txtInput_Leave,
            // which strips spaces and tabs from the input after the conversion.
            if (ret_state)
            { this.txtOutput.Focus(); }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Close is used instead of ending the application directly so that
            // formMain_FormClosing runs and the settings get saved.
            this.Close();
        }

        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the input box runs the conversion directly. The text is converted as typed,
            // because the space and tab stripping in txtInput_Leave happens only when focus leaves
            // the box.
            if (e.KeyChar == '\r')
            { this.btnConvert_Click(sender, e); }
        }

        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            // Same effect as the Exit button. The menu item also carries the Alt+F4 shortcut.
            this.Close();
        }

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            // Shown modally, owned by the active form. A form shown with ShowDialog is not
            // disposed when it closes, so it is disposed explicitly afterwards.
            formInfo frm_Info = new formInfo();
            frm_Info.ShowDialog(Form.ActiveForm);
            frm_Info.Dispose();
        }

        private void mnuLanguageItem_Click(object sender, EventArgs e)
        {
            // Acts like a radio group by clearing every check before checking the clicked item.
            // The cast in the loop requires that the language submenu contains only
            // ToolStripMenuItem entries; a separator there would throw.
            foreach (ToolStripMenuItem mnuItem in this.mnuLanguage.DropDownItems)
            {
                if (mnuItem.Checked)
                { mnuItem.Checked = false; }
            }
            ((ToolStripMenuItem)sender).Checked = true;

            // The item's ToString, its display text, is passed as the language name.
            // Lang.CurrentLanguage is then stored in the settings, and every caption and list is
            // refreshed.
            Lang.LoadLanguage(sender.ToString());
            HlpMain.Settings.Language = Lang.CurrentLanguage;
            UpdateLanguage();
        }

        private void mnuHelpWebsite_Click(object sender, EventArgs e)
        {
            // Launches the product page through the shell, which needs UseShellExecute for a web
            // address. Any failure, such as no registered browser, is swallowed so the menu never
            // crashes the window.
            try
            {
                System.Diagnostics.Process sProcess = new System.Diagnostics.Process();
                sProcess.StartInfo.FileName = "http://www.converter-tools.example/dldatac.php";
                sProcess.StartInfo.UseShellExecute = true;
                sProcess.Start();
            }
            catch
            { }
        }

        private void mnuHelpEMail_Click(object sender, EventArgs e)
        {
            try
            {
                // The version data is read from this assembly's file so the mail subject names the
                // running product and version.
                System.Diagnostics.FileVersionInfo assFileVerInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

                System.Diagnostics.Process sProcess = new System.Diagnostics.Process();

                string mailSubject = string.Format("{0} {1}", assFileVerInfo.ProductName, assFileVerInfo.ProductVersion);
                // UrlEncode turns spaces into '+', which mail clients do not read as spaces in a
                // mailto subject, so they are replaced with %20; for example "A B" becomes "A+B"
                // and then "A%20B".
                mailSubject = System.Web.HttpUtility.UrlEncode(mailSubject).Replace("+", "%20");

                sProcess.StartInfo.FileName = "mailto:info@converter-tools.example?subject=" + mailSubject;
                sProcess.StartInfo.UseShellExecute = true;
                // Starting a mailto target through the shell opens the default mail client.
                // Failures are swallowed, as with the website entry.
                sProcess.Start();
            }
            catch
            { }
        }

        private void mnuHelpDonate_Click(object sender, EventArgs e)
        {
            try
            {
                // Same shell launch and error swallowing as the website entry, with a different
                // page.
                System.Diagnostics.Process sProcess = new System.Diagnostics.Process();
                sProcess.StartInfo.FileName = "http://www.converter-tools.example/tecdonate.php";
                sProcess.StartInfo.UseShellExecute = true;
                sProcess.Start();
            }
            catch
            { }
        }

        private void mnuExtrasTopMost_Click(object sender, EventArgs e)
        {
            // Toggled by hand. The window's TopMost and the stored setting are then taken from the
            // new check state, so all three stay in step and the value is saved when the form
            // closes.
            this.mnuExtrasStayOnTop.Checked = !this.mnuExtrasStayOnTop.Checked;
            this.TopMost = this.mnuExtrasStayOnTop.Checked;
            HlpMain.Settings.ShowTopMost = this.mnuExtrasStayOnTop.Checked;
        }

        private void mnuEditPasteInput_Click(object sender, EventArgs e)
        {
            // Replaces the whole input with the clipboard text; the paste button uses this handler
            // too. If the clipboard holds no text, the input ends up empty.
            this.txtInput.Text = Clipboard.GetText();
        }

        private void mnuEditCopyOutput_Click(object sender, EventArgs e)
        {
            // The clipboard is cleared first so that copying an empty output does not leave older
            // content behind. Clipboard.SetText rejects an empty string, which is why the copy is
            // skipped in that case. The copy button uses this handler too.
            Clipboard.Clear();
            if (!string.IsNullOrEmpty(this.txtOutput.Text))
            { Clipboard.SetText(this.txtOutput.Text); }
        }

        private void txtInput_Leave(object sender, EventArgs e)
        {
            // Removes only spaces and tabs, so grouped input such as "12 34\tAB" becomes "1234AB".
            // Other whitespace is kept, and the text is written back so the user sees what will be
            // converted.
            string txtValue = this.txtInput.Text;

            txtValue = txtValue.Replace(" ", "");
            txtValue = txtValue.Replace("\t", "");

            this.txtInput.Text = txtValue;
        }
    }
}
