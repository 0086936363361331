/*
 * Builds a temporary language file with comment lines, a repeated key, a key with a trailing
 * space, escapes and a line without '=', then checks how Lang reads it. Lang is static, so the
 * path, the loaded texts and the current language carry over from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DataConvert.Tests
{
    /// <summary>
    /// Language files: comments, duplicate keys, escapes, a missing file and GetStr parameters.
    /// </summary>
    public class LangTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder gives each test instance its own files, so runs never share or
        /// overwrite a Test.lng.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "DataConvert.LangTests." + Guid.NewGuid().ToString("N"));

        public LangTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "Test.lng"), new[]
            {
                "# comment=1",
                "// comment=2",
                "' comment=3",
                "  Key.A=first",
                "Key.A=second",
                "Key.B =spaced",
                "Key.C=  a\\sb\\tc\\wd=e",
                "no separator",
            });
            // Lang keeps this path after the test ends, until the next constructor sets a new one.
            Lang.LanguagePath = folder + Path.DirectorySeparatorChar;
        }

        public void Dispose()
        {
            // Loading the default language restores the built-in texts, so a later test does not
            // see the strings from Test.
            Lang.LoadLanguage(Lang.DefaultLanguageName);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LoadLanguage_SkipsCommentsKeepsFirstKeyAndUnescapes()
        {
            Assert.True(Lang.LoadLanguage("Test"));

            Assert.Equal("Test", Lang.CurrentLanguage);
            Assert.Equal("first", Lang.GetStr("Key.A", "x"));
            // The leading spaces before Key.A are dropped but the space before '=' in "Key.B =" is
            // kept, so only "Key.B " matches and "Key.B" gets the default.
            Assert.Equal("spaced", Lang.GetStr("Key.B ", "x"));
            Assert.Equal("x", Lang.GetStr("Key.B", "x"));
            // The value is taken after the first '=' and its leading spaces are dropped. Then \s
            // becomes a space, \t a tab and \w CR LF, and the second '=' stays in the text.
            Assert.Equal("a b\tc\r\nd=e", Lang.GetStr("Key.C", "x"));
            Assert.Equal("x", Lang.GetStr("# comment", "x"));
            // Escapes also apply to the caller's default when the key is missing, so "def\s\n"
            // comes back as "def " followed by a newline.
            Assert.Equal("def \n", Lang.GetStr("Missing", "def\\s\\n"));
        }

        [Fact]
        public void LoadLanguage_MissingFileFallsBackToBuiltInTexts()
        {
            Lang.LoadLanguage("Test");

            Assert.False(Lang.LoadLanguage("Nope"));

            Assert.Equal(Lang.DefaultLanguageName, Lang.CurrentLanguage);
            // After the failed load, Key.A from Test is gone, so the caller's default is returned.
            Assert.Equal("Standard", Lang.GetStr("Key.A", "Standard"));
        }

        [Fact]
        public void GetStr_ReplacesParametersAndBraceEscapes()
        {
            // The one argument "a\0b" is split at the NUL, which fills {0} with "a" and {1} with
            // "b". The sequences {{} and {}} give literal braces, and {2}, which has no value,
            // stays as written.
            Assert.Equal("a-b {x} {2}", Lang.GetStr("Missing", "{0}-{1} {{}x{}} {2}", "a\0b"));
        }

        [Fact]
        public void UpdateLanguageListComboBox_ListsFilesByNameAndSelectsCurrent()
        {
            ComboBox box = new ComboBox();
            Lang.LoadLanguage("Test");

            Lang.UpdateLanguageListComboBox(box);

            // The list is the default name followed by each file name without ".lng". After the
            // failed load of Nope, the selection falls back to index 0.
            Assert.Equal(new object[] { Lang.DefaultLanguageName, "Test" }, box.Items.Cast<object>());
            Assert.Equal("Test", box.SelectedItem);

            Lang.LoadLanguage("Nope");
            Lang.UpdateLanguageListComboBox(box);
            Assert.Equal(0, box.SelectedIndex);
        }
    }
}
