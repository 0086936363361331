/*
 * End-to-end tests that drive formMain as a user would, addressing controls and menu items by
 * their designer names. Actions go through PerformClick, focus changes, the clipboard and a
 * reflected key press; checks read back texts, selections, focus, TopMost and the settings file.
 * Settings tests depend on order: closing a window writes the XML file that ReadSetting reads, and
 * the next window started is expected to show the stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DataConvert.Tests
{
    /// <summary>
    /// One test for each thing a user does, each through formMain as Program.Main starts it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Start_OpensWindowWithMenusImagesIconAndFilledLists()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                ComboBox from = Ui.Get<ComboBox>(form, "cmbConvertFrom");
                ComboBox to = Ui.Get<ComboBox>(form, "cmbConvertTo");

                Assert.Equal("Data Converter", form.Text);
                Assert.Equal(new[] { "&Datei", "&Bearbeiten", "E&xtras", "&Hilfe" },
                    Ui.Get<MenuStrip>(form, "mnuMain").Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.NotNull(Ui.Menu(form, "mnuFileExit").Image);
                Assert.NotNull(Ui.Get<Button>(form, "btnConvert").Image);
                // The placeholder icon is blank, unlike the default window icon.
                Assert.Equal(0, form.Icon.ToBitmap().GetPixel(8, 8).A);
                // The source list holds 25 entries with the first selected, and for that source
                // the target starts at Datum.
                Assert.Equal(25, from.Items.Count);
                Assert.Equal(0, from.SelectedIndex);
                Assert.Equal("Datum", to.SelectedItem);
            });
        }

        public static IEnumerable<object[]> Conversions()
        {
            // Each row is source entry, target entry, input and expected output, one kind of
            // conversion each; the date row uses DateTime.ToString so it follows the machine's
            // culture.
            yield return new object[] { "IP-Adresse", "Dezimal", "192.168.1.1", "3232235777" };
            yield return new object[] { "time_t [Dezimal]", "Datum & Zeit", "86400", new DateTime(1970, 1, 2).ToString() };
            yield return new object[] { "Dezimal", "Hexadezimal Word (Intel)", "4660", "3412" };
            yield return new object[] { "IP-Adressbereich [CIDR]", "IP-Adressbereich [IP-Adressen]", "192.168.1.10/24", "192.168.1.10 - 192.168.1.255" };
            // Reading low byte first, 0100000000000000 comes out as 1.
            yield return new object[] { "Windows NT ShutdownTime", "Dezimal", "0100000000000000", "1" };
        }

        [Theory]
        [MemberData(nameof(Conversions))]
        public void Convert_ShowsResultForEachFamily(string from, string to, string input, string expected)
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                Assert.Equal(expected, Ui.Convert(form, from, to, input));
                // After a successful conversion focus is expected on the output box.
                Assert.Same(Ui.Get<TextBox>(form, "txtOutput"), form.ActiveControl);
            });
        }

        [Fact]
        public void BadInput_ShowsErrorTextAndKeepsFocusInInput()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                TextBox input = Ui.Get<TextBox>(form, "txtInput");
                input.Focus();

                // On an error the error text is expected as the result while focus stays in the
                // input box focused above.
                Assert.Equal("FEHLER: Wert zu kurz", Ui.Convert(form, "Hexadezimal Word (Motorola)", "Dezimal", "123"));
                Assert.Same(input, form.ActiveControl);
            });
        }

        [Fact]
        public void LeavingInput_RemovesSpacesAndTabs()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                TextBox input = Ui.Get<TextBox>(form, "txtInput");
                input.Focus();
                // A space and a tab are both present; moving focus to the output box is what
                // triggers their removal.
                input.Text = "12 34\t56";

                Ui.Get<TextBox>(form, "txtOutput").Focus();

                Assert.Equal("123456", input.Text);
            });
        }

        [Fact]
        public void EnterInInput_Converts()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                TextBox input = Ui.Get<TextBox>(form, "txtInput");
                Ui.Get<ComboBox>(form, "cmbConvertFrom").SelectedItem = "IP-Adresse";
                input.Text = "10.0.0.1";

                // Under Xvfb without a window manager no key reaches the window, so the key press
                // is raised on the box the way its window procedure raises it.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(input, new object[] { new KeyPressEventArgs('\r') });

                Assert.Equal("167772161", Ui.Get<TextBox>(form, "txtOutput").Text);
            });
        }

        [Fact]
        public void PasteInput_ByMenuAndButton()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                TextBox input = Ui.Get<TextBox>(form, "txtInput");

                // Different clipboard text before each paste shows the button pasted anew rather
                // than the menu's result remaining.
                Clipboard.SetText("10.0.0.1");
                Ui.Menu(form, "mnuEditPasteInput").PerformClick();
                Assert.Equal("10.0.0.1", input.Text);

                Clipboard.SetText("10.0.0.2");
                Ui.Get<Button>(form, "btnPasteInput").PerformClick();
                Assert.Equal("10.0.0.2", input.Text);
            });
        }

        [Fact]
        public void CopyOutput_ByMenuAndButton()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                Ui.Convert(form, "IP-Adresse", "Hexadezimal", "10.0.0.1");

                Clipboard.SetText("old");
                Ui.Menu(form, "mnuEditCopyOutput").PerformClick();
                Assert.Equal("0A000001", Clipboard.GetText());

                Clipboard.SetText("old");
                Ui.Get<Button>(form, "btnCopyOutput").PerformClick();
                Assert.Equal("0A000001", Clipboard.GetText());
            });
        }

        [Fact]
        public void CopyOutput_OfEmptyOutputClearsClipboard()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                // With no conversion the output is empty, and copying it is expected to empty the
                // clipboard rather than leave the old text.
                Clipboard.SetText("old");

                Ui.Menu(form, "mnuEditCopyOutput").PerformClick();

                Assert.Equal("", Clipboard.GetText());
            });
        }

        [Fact]
        public void Language_SwitchesEveryTextKeepsSourceAndIsRemembered()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                ToolStripMenuItem language = Ui.Menu(form, "mnuLanguage");
                ComboBox from = Ui.Get<ComboBox>(form, "cmbConvertFrom");
                // Index 1 in the language submenu is English, index 0 the built-in German.
                Assert.Equal(new[] { "Deutsch (intern)", "English" },
                    language.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                from.SelectedItem = "Dezimal";

                language.DropDownItems[1].PerformClick();

                Assert.Equal("Convert", Ui.Get<Button>(form, "btnConvert").Text);
                Assert.Equal("&File", Ui.Menu(form, "mnuFile").Text);
                Assert.Equal("Language", language.Text);
                // The selected source stays the same entry, now in English, and the target shows
                // IP Address.
                Assert.Equal("Decimal", from.SelectedItem);
                Assert.Equal("IP Address", Ui.Get<ComboBox>(form, "cmbConvertTo").SelectedItem);
                Assert.Equal("10.0.0.1", Ui.Convert(form, "Decimal", "IP Address", "167772161"));
                // Closing stores the chosen language; the second start shows English texts and the
                // check mark without a click.
                form.Close();
                Assert.Equal("English", ReadSetting("Main.Language"));

                form = Ui.Start();
                language = Ui.Menu(form, "mnuLanguage");
                Assert.Equal("Convert", Ui.Get<Button>(form, "btnConvert").Text);
                Assert.True(((ToolStripMenuItem)language.DropDownItems[1]).Checked);

                // Switching back restores the German texts, including the combined menu title.
                language.DropDownItems[0].PerformClick();
                Assert.Equal("Konvertieren", Ui.Get<Button>(form, "btnConvert").Text);
                Assert.Equal("Sprache / Language", language.Text);
            });
        }

        [Fact]
        public void StayOnTop_TogglesCheckMarkAndTopMost()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                ToolStripMenuItem stayOnTop = Ui.Menu(form, "mnuExtrasStayOnTop");

                // Each click toggles both the check mark and the window's TopMost.
                stayOnTop.PerformClick();
                Assert.True(stayOnTop.Checked);
                Assert.True(form.TopMost);

                stayOnTop.PerformClick();
                Assert.False(stayOnTop.Checked);
                Assert.False(form.TopMost);
            });
        }

        [Fact]
        public void Settings_WrittenOnCloseAndReadOnNextStart()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                // Only TopMost is changed, yet the language is still written with its German
                // default and ShowTopMost as 1.
                Ui.Menu(form, "mnuExtrasStayOnTop").PerformClick();
                form.Close();

                Assert.Equal("Deutsch (intern)", ReadSetting("Main.Language"));
                Assert.Equal("1", ReadSetting("Main.ShowTopMost"));

                form = Ui.Start();
                Assert.True(form.TopMost);
                Assert.True(Ui.Menu(form, "mnuExtrasStayOnTop").Checked);
            });
        }

        [Fact]
        public void Info_OpensModallyAndClosesWithOK()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                Form info = null;
                string product = null, version = null;
                // The menu click is expected not to return while the dialog is open, so the dialog
                // is handled from a timer started beforehand, ticking every 100 ms.
                Timer timer = new Timer { Interval = 100 };
                // Runs inside the dialog's modal loop: reads the open dialog, then clicks OK.
                timer.Tick += (s, e) =>
                {
                    info = Application.OpenForms.OfType<formInfo>().FirstOrDefault();
                    // Until the dialog is open the tick returns and the timer fires again.
                    if (info == null) return;
                    timer.Stop();
                    product = Ui.Get<Label>(info, "lblProduct").Text;
                    version = Ui.Get<Label>(info, "lblVersion").Text;
                    Ui.Get<Button>(info, "btnOK").PerformClick();
                };
                timer.Start();

                Ui.Menu(form, "mnuHelpAbout").PerformClick();

                // These run after the menu click returns, when the tick has read the labels and OK
                // has closed and disposed the dialog.
                Assert.Equal("Data Converter", product);
                Assert.Equal("Version 1.0.0", version);
                Assert.True(info.IsDisposed);
            });
        }

        [Fact]
        public void Exit_ByMenuAndButtonClosesWindow()
        {
            Ui.Run(() =>
            {
                formMain form = Ui.Start();
                // Each exit disposes the window, so a new one is started for the button.
                Ui.Menu(form, "mnuFileExit").PerformClick();
                Assert.True(form.IsDisposed);

                form = Ui.Start();
                Ui.Get<Button>(form, "btnExit").PerformClick();
                Assert.True(form.IsDisposed);
            });
        }

        /// <summary>
        /// Turns a dotted key into an XPath under the gAppSettings root: Main.Language reads
        /// /gAppSettings/Main/Language. A missing node gives null, and InnerText then throws,
        /// failing the test.
        /// </summary>
        static string ReadSetting(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Ui.IniFile);
            return doc.SelectSingleNode("/gAppSettings/" + path.Replace('.', '/')).InnerText;
        }
    }
}
