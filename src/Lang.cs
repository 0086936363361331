/*
 * Loads translated UI text from key=value files with a .lng extension in LanguagePath, and serves
 * strings by id with a caller-supplied default as fallback. The table and CurrentLanguage are
 * static and shared. LoadLanguage fills them, GetStr reads them, and the two list builders mark or
 * select the entry matching CurrentLanguage, so the lists reflect a load only if built after it.
 * An empty table, before any load or after a failed one, makes every lookup return its default.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;

class Lang
{
    public const string DefaultLanguageName = "Deutsch (intern)";
    /// <summary>
    /// Maps string ids to text already passed through FormatLangStr; cleared at the start of each
    /// load.
    /// </summary>
    private static Hashtable htLanguage = new Hashtable();
    /// <summary>
    /// LoadLanguage appends the file name directly, so a non-empty path needs its trailing
    /// directory separator.
    /// </summary>
    public static string LanguagePath = "";
    public static string CurrentLanguage = "";

    public static void UpdateLanguageListMenu(ToolStripMenuItem mnuItem, EventHandler onClick)
    {
	    string sLanguageFileName;
    

        mnuItem.DropDownItems.Clear();

        // The built-in default always comes first, followed by one entry per .lng file with its
        // four-character extension stripped; every entry uses the same click handler.
        ToolStripMenuItem mnuDefaultLang = (ToolStripMenuItem)mnuItem.DropDownItems.Add(DefaultLanguageName, null, onClick);
        mnuDefaultLang.Checked = CurrentLanguage == DefaultLanguageName;
        //all the .lng Files
        try
        {
            // A missing or unreadable folder is swallowed, leaving just the default entry.
            foreach (string sFile in Directory.GetFiles(LanguagePath, "*.lng"))
            {
                sLanguageFileName = sFile.Substring(0, sFile.Length - 4);
                sLanguageFileName = Path.GetFileName(sLanguageFileName);
                ToolStripMenuItem mnuLang = (ToolStripMenuItem)mnuItem.DropDownItems.Add(sLanguageFileName, null, onClick);
                mnuLang.Checked = sLanguageFileName == CurrentLanguage;
            }
        }
        catch { }
    }

    public static void UpdateLanguageListComboBox(ComboBox cmbComboBox)
    {
        string sLanguageFileName;
    

        cmbComboBox.Items.Clear();
        cmbComboBox.Items.Add(DefaultLanguageName);

        //all the .lng Files
        try
        {
            foreach (string sFile in Directory.GetFiles(LanguagePath, "*.lng"))
            {
                sLanguageFileName = sFile.Substring(0, sFile.Length - 4);
                sLanguageFileName = Path.GetFileName(sLanguageFileName);
                cmbComboBox.Items.Add(sLanguageFileName);
            }

        }
        catch {  }

        // IndexOf gives -1 when CurrentLanguage is not listed, and the default in slot 0 is
        // selected instead.
        int iSel = cmbComboBox.Items.IndexOf(CurrentLanguage);
        if (iSel < 0 || iSel >= cmbComboBox.Items.Count)
        {
            iSel = 0;
        }

        cmbComboBox.SelectedIndex = iSel;
    } 

    public static bool LoadLanguage(string sLanguageName)
    {
        // CurrentLanguage is reset first so any failure below leaves it naming the default,
        // matching the cleared table.
        CurrentLanguage = DefaultLanguageName;

        string sLanguageFilename = LanguagePath + sLanguageName + ".lng";
        htLanguage.Clear();
        if (!File.Exists(sLanguageFilename))
        {
            return false;
        }

        try
        {
            string sLine;
            string sKey;
            string sValue;
            int iPos;

            using (StreamReader iFile = new StreamReader(sLanguageFilename))
            while (!iFile.EndOfStream)
            {
                sLine = iFile.ReadLine().TrimStart();
                // Blank lines and lines starting with #, // or ' are comments; lines without '='
                // are skipped too.
                if (sLine != "" && !sLine.StartsWith("#") && !sLine.StartsWith("//") && !sLine.StartsWith("'"))
                {
                    iPos = sLine.IndexOf('=');
                    if (iPos >= 0)
                    {
                        // Only the value is trimmed, so in "Title = Hello" the key keeps its
                        // trailing space as "Title ".
                        sKey = sLine.Substring(0, iPos);
                        sValue = sLine.Substring(iPos + 1).TrimStart();
                        sValue = FormatLangStr(sValue);
                        try
                        {
                            // A duplicate key makes Add throw, and the exception is ignored, so
                            // the first occurrence wins.
                            htLanguage.Add(sKey, sValue);
                        }
                        catch { }
                    }
                }
            }
        }
        catch
        {
            // A read error discards any partial table so lookups fall back to their defaults.
            htLanguage.Clear();
            return false;
        }
        CurrentLanguage = sLanguageName;
        return true;
    }

    public static string GetStr(string sId, string sDefault)
    {
        if (htLanguage.Count < 1)
        {
            return FormatLangStr(sDefault);
        }

        // Stored values were formatted during loading, so only the default needs FormatLangStr
        // here.
        string sRet = (string)htLanguage[sId];
        if (sRet == null)
        {
            sRet = FormatLangStr(sDefault);
        }
        return sRet;
    }

    /// <summary>
    /// Replaces {0}, {1} and so on with the parts of sParams, which are separated by null
    /// characters. {{} and {}} stand for literal braces and are parked as \x01 and \x02 so
    /// substitution cannot consume them. With text "{0} of {1}" and the parts "3" and "7", the
    /// result is "3 of 7".
    /// </summary>
    public static string GetStr(string sId, string sDefault, string sParams)
    {
        string sRet = GetStr(sId, sDefault);

        sRet = sRet.Replace("{{}", "\x01");
        sRet = sRet.Replace("{}}", "\x02");

        string[] sPar = sParams.Split(new char[] { '\0' });
        if (sPar.Length > 0)
        {
            for (int i = 0; i < sPar.Length; i++)
            { 
                sRet = sRet.Replace("{" + i.ToString() + "}", sPar[i]);
            }
        }
        
        sRet = sRet.Replace("\x01", "{");
        sRet = sRet.Replace("\x02", "}");
        return sRet;
    }

    /// <summary>
    /// Expands the escapes allowed in language files: \s for a space, \r, \n and \t, and \w for a
    /// carriage return plus line feed.
    /// </summary>
    private static string FormatLangStr(string sString)
    {
        sString = sString.Replace("\\s", " ");
        sString = sString.Replace("\\r", "\r");
        sString = sString.Replace("\\n", "\n");
        sString = sString.Replace("\\t", "\t"); 
        sString = sString.Replace("\\w", "\r\n");
        return sString;
    }
}
