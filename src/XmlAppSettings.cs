/*
 * Stores settings in an XmlDocument as a replacement for INI files, addressing values by dotted
 * paths such as Main.Language that map to nested elements below the root. Reads walk existing
 * children only and return the caller's default when any segment is missing; writes create missing
 * elements on the way. Booleans are written as the configurable true/false strings, and string
 * lists are joined with the U+0010 character. The file-name constructor loads a file or falls back
 * to a fresh declaration and root, and SaveToFile writes the whole document at once.
 */
using System.Collections.Generic;
using System.Xml;

//===============================================================================
// Class XmlAppSettings (XML-basierte INI-Datei)
//-------------------------------------------------------------------------------
// Implementierung für XML-basierten Ersatz für Windows-INI-Dateien
//===============================================================================
internal class XmlAppSettings
{
    /// <summary>
    /// Points at the element that all dotted paths start from. It stays null until a load succeeds
    /// or CreateRootNode runs, and again after Clear; until then every read returns its default
    /// and every write returns false.
    /// </summary>
    private XmlNode privRootNode;
    /// <summary>
    /// The single document all nodes belong to; elements are always created through it, because
    /// only nodes of the same document can be appended.
    /// </summary>
    private XmlDocument privXML = new XmlDocument();
    /// <summary>
    /// Written by SetValue(bool) and accepted by GetValueBool as one extra true token; the false
    /// string is never consulted on reading, where any unrecognised text already counts as false.
    /// </summary>
    public string privTrueValue = "1";
    public string privFalseValue = "0";

    //===========================================================================
    // Default-Konstruktor
    //===========================================================================
    public XmlAppSettings()
    {
        // Adds only the declaration, not a root, so writes fail until CreateRootNode is called;
        // SaveSettings does exactly that right after construction.
        CreateXmlDeclaration("utf-8");
    }

    //===========================================================================
    // Konstruktor mit Datei-Angabe
    //===========================================================================
    public XmlAppSettings(string sFileName)
    {
        // When the loaded file had a root without children, the document is not empty, so
        // appending a declaration can throw; the empty catch then leaves the loaded root in
        // privRootNode, which still serves reads and writes.
        if (!LoadFromFile(sFileName))
        {
            try
            {
                CreateXmlDeclaration("utf-8");
                CreateRootNode("gAppSettings");
            }
            catch { }
        }
    }

    //===========================================================================
    // Laden von einer Datei
    //===========================================================================
    public bool LoadFromFile(string sFileName)
    {
        try
        {
            // Load replaces any content already in the document; a missing file, denied access or
            // malformed XML throws and leads to the false below with privRootNode left unchanged.
            privXML.Load(sFileName);
            // The root element is taken whatever declaration, comment or doctype stands before it.
            // A root without any child counts as a failed load.
            privRootNode = privXML.DocumentElement;
            // privRootNode stays set even when false is returned here.
            if (!privRootNode.HasChildNodes) return false;
            return true;
        }
        catch
        {
            return false;
        }
    }

    //===========================================================================
    // Speichern in eine Datei
    //===========================================================================
    public bool SaveToFile(string sFileName)
    {
        try
        {
            // Writes the entire document; any exception during saving is turned into a false
            // result rather than propagated.
            privXML.Save(sFileName);
            return true;
        }
        catch
        {
            return false;
        }
    }

    //===========================================================================
    // Festlegen von true/false-Werten
    //===========================================================================
    public void SetTrueFalseValues(string sTrueValue, string sFalseValue)
    {
        // Affects only later reads and writes; values already stored keep the strings they were
        // written with.
        privTrueValue = sTrueValue;
        privFalseValue = sFalseValue;
    }

    //===========================================================================
    // XML-Declaration erzeugen
    //===========================================================================
    public void CreateXmlDeclaration(string sEncoding)
    {
        XmlDeclaration xmlDeclaration = privXML.CreateXmlDeclaration("1.0", sEncoding, null);
        // A declaration has to be the document's first node, so this belongs before
        // CreateRootNode; appending it after an element is rejected by XmlDocument.
        privXML.AppendChild(xmlDeclaration);
    }

    //===========================================================================
    // RootNode erzeugen
    //===========================================================================
    public void CreateRootNode(string sRootNodeName)
    {
        XmlElement xmlRootNode = privXML.CreateElement(sRootNodeName);
        // A document may have only one element at top level, so calling this a second time, or
        // after a successful load, throws.
        privRootNode = privXML.AppendChild(xmlRootNode);
    }

    //===========================================================================
    // Löschen des kompletten XML-Trees
    //===========================================================================
    public void Clear()
    {
        // Also removes the declaration, so both CreateXmlDeclaration and CreateRootNode are needed
        // again before anything can be written.
        privXML.RemoveAll();
        privRootNode = null;
    }

    //===========================================================================
    // Position erzeugen (ersetzt WritePrivateProfileString - ini-Version)
    //===========================================================================
    private XmlNode CreateChildNodeByName(XmlNode Node, string sNodeName)
    {
        if (Node == null) return null;

        if (Node.HasChildNodes)
        {
            for (int i = 0; i < Node.ChildNodes.Count; i++)
            {
                // Names are compared with ordinal, case-sensitive equality, and the first matching
                // child wins when duplicates exist.
                if (sNodeName == Node.ChildNodes[i].Name)
                {
                    return Node.ChildNodes[i];
                }
            }
        }

        // Knoten wurde nicht gefunden und muss daher neu angelegt werden
        XmlElement xmlNode = privXML.CreateElement(sNodeName);
        return Node.AppendChild(xmlNode);
    }

    //===========================================================================
    // Pfad erzeugen (ersetzt WritePrivateProfileString - ini-Version)
    //===========================================================================
    public XmlNode CreatePath(string sPath)
    {
        XmlNode Node = privRootNode, Tmp = null;
        if (privRootNode == null) return null;
        if (sPath.Trim() == "") return null;

        // Each dot starts a level: Main.Language becomes root, then Main, then Language, creating
        // whichever are missing, and the last element is returned.
        string[] Path = sPath.Split('.');
        for (int i = 0; i < Path.Length; i++)
        {
            Tmp = CreateChildNodeByName(Node, Path[i]);
            if (Tmp == null) return null;
            Node = Tmp;
        }

        return Tmp;
    }

    //===========================================================================
    // Position zurückliefern (ersetzt GetPrivateProfileString - ini-Version)
    //===========================================================================
    private XmlNode GetChildNodeByName(XmlNode Node, string sNodeName)
    {
        // Mirrors CreateChildNodeByName but never creates anything, so reads leave the document
        // unchanged.
        if (Node == null) return null;
        if (!Node.HasChildNodes) return null;
        for (int i = 0; i < Node.ChildNodes.Count; i++)
        {
            if (sNodeName == Node.ChildNodes[i].Name)
            {
                return Node.ChildNodes[i];
            }
        }

        return null;
    }

    //===========================================================================
    // Pfad zurückliefern (ersetzt GetPrivateProfileString - ini-Version)
    //===========================================================================
    public XmlNode GetNodeByPath(string sPath)
    {
        XmlNode Node = privRootNode, Tmp = null;
        if (privRootNode == null) return null;
        if (sPath.Trim() == "") return null;

        string[] Path = sPath.Split('.');
        for (int i = 0; i < Path.Length; i++)
        {
            Tmp = GetChildNodeByName(Node, Path[i]);
            // Stops at the first segment that does not exist, which makes every Get method fall
            // back to its default.
            if (Tmp == null) return null;
            Node = Tmp;
        }

        return Tmp;
    }

    //===========================================================================
    // Wert String zurückliefern (ersetzt Read...Value - ini-Version)
    //===========================================================================
    public string GetValueString(string sPath, string sDefaultValue)
    {
        XmlNode Node = GetNodeByPath(sPath);
        // A present but empty element returns an empty string, not the default. InnerText joins
        // all descendant text, so a path that ends at a parent returns its children's texts
        // concatenated.
        if (Node != null) return Node.InnerText;
        return sDefaultValue;
    }

    //===========================================================================
    // Wert String zurückliefern (ohne Defaultwert)
    //===========================================================================
    public string GetValueString(string sPath)
    {
        // With null as default, a missing path returns null.
        return GetValueString(sPath, null);
    }

    //===========================================================================
    // Wert int zurückliefern (ersetzt Read...Value - ini-Version)
    //===========================================================================
    public int GetValueInt(string sPath, int iDefaultValue)
    {
        XmlNode Node = GetNodeByPath(sPath);
        if (Node != null)
        {
            try
            {
                // Empty text, non-numeric text or a value outside the int range throws and yields
                // the default, e.g. 2147483648.
                return System.Convert.ToInt32(Node.InnerText);
            }
            catch
            {
                return iDefaultValue;
            }
        }
        return iDefaultValue;
    }

    //===========================================================================
    // Wert long zurückliefern (ersetzt Read...Value - ini-Version)
    //===========================================================================
    public long GetValueLong(string sPath, long iDefaultValue)
    {
        XmlNode Node = GetNodeByPath(sPath);
        if (Node != null)
        {
            try
            {
                // Same rule for long: empty, non-numeric or out-of-range text yields the default.
                return System.Convert.ToInt64(Node.InnerText);
            }
            catch
            {
                return iDefaultValue;
            }
        }
        return iDefaultValue;
    }

    //===========================================================================
    // Wert unsigned int zurückliefern (ersetzt Read...Value - ini-Version)
    //===========================================================================
    public uint GetValueUInt(string sPath, uint iDefaultValue)
    {
        XmlNode Node = GetNodeByPath(sPath);
        if (Node != null)
        {
            try
            {
                // Negative text such as -1 overflows the unsigned type and yields the default.
                return System.Convert.ToUInt32(Node.InnerText);
            }
            catch
            {
                return iDefaultValue;
            }
        }
        return iDefaultValue;
    }

    //===========================================================================
    // Wert unsigned long zurückliefern (ersetzt Read...Value - ini-Version)
    //===========================================================================
    public ulong GetValueULong(string sPath, ulong iDefaultValue)
    {
        XmlNode Node = GetNodeByPath(sPath);
        if (Node != null)
        {
            try
            {
                // Accepts 0 up to 18446744073709551615; anything else yields the default.
                return System.Convert.ToUInt64(Node.InnerText);
            }
            catch
            {
                return iDefaultValue;
            }
        }
        return iDefaultValue;
    }

    //===========================================================================
    // Wert bool zurückliefern (ersetzt Read...Value - ini-Version)
    //===========================================================================
    public bool GetValueBool(string sPath, bool bDefaultValue)
    {
        XmlNode Node = GetNodeByPath(sPath);
        if (Node != null)
        {
            try
            {
                string sNode = Node.InnerText.Trim().ToLower();
                // Trimmed and lower-cased first, so " Yes " is true; 0, no or empty text is false,
                // not the default. A null privTrueValue throws and the catch then returns the
                // default.
                return (sNode == "1" || sNode == "true" || sNode == "yes" || sNode == "y" || sNode == privTrueValue.ToLower());
            }
            catch { }
            return bDefaultValue;
        }
        return bDefaultValue;
    }

    public List<string> GetValueListOfStrings(string sPath)
    {
        XmlNode Node = GetNodeByPath(sPath);
        List<string> lsString = new List<string>();

        if (Node != null)
        {
            string[] sSeparator = { "\u0010" };
            // Empty entries are dropped, so the trailing separator written by SetValue adds no
            // extra item and empty strings in a saved list are lost: a, empty, b reads back as a
            // and b. A missing path gives an empty list, never null.
            string[] sValue = Node.InnerText.Split(sSeparator, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in sValue)
            {
                lsString.Add(s);
            }
            return lsString;
        }
        return lsString;
    }

    //===========================================================================
    // Wert String schreiben (ersetzt WritePrivateProfileString - ini-Version)
    //===========================================================================
    public bool SetValue(string sPath, string sValue)
    {
        XmlNode Node = CreatePath(sPath);
        if (Node != null)
        {
            // Setting InnerText replaces all children of the element with one text node, so
            // writing to a parent path removes its sub-elements.
            Node.InnerText = sValue;
            return true;
        }
        // False only when CreatePath returns null, that is with no root or a blank path.
        return false;
    }

    //===========================================================================
    // Wert int schreiben (ersetzt WritePrivateProfileString - ini-Version)
    //===========================================================================
    public bool SetValue(string sPath, int iValue)
    {
        XmlNode Node = CreatePath(sPath);
        if (Node != null)
        {
            Node.InnerText = iValue.ToString();
            return true;
        }
        return false;
    }

    //===========================================================================
    // Wert long schreiben (ersetzt WritePrivateProfileString - ini-Version)
    //===========================================================================
    public bool SetValue(string sPath, long iValue)
    {
        XmlNode Node = CreatePath(sPath);
        if (Node != null)
        {
            Node.InnerText = iValue.ToString();
            return true;
        }
        return false;
    }

    //===========================================================================
    // Wert unsigned int schreiben (ersetzt WritePrivateProfileString - ini-Version)
    //===========================================================================
    public bool SetValue(string sPath, uint iValue)
    {
        XmlNode Node = CreatePath(sPath);
        if (Node != null)
        {
            Node.InnerText = iValue.ToString();
            return true;
        }
        return false;
    }

    //===========================================================================
    // Wert unsigned long schreiben (ersetzt WritePrivateProfileString - ini-Version)
    //===========================================================================
    public bool SetValue(string sPath, ulong iValue)
    {
        XmlNode Node = CreatePath(sPath);
        if (Node != null)
        {
            Node.InnerText = iValue.ToString();
            return true;
        }
        return false;
    }

    //===========================================================================
    // Wert bool schreiben (ersetzt WritePrivateProfileString - ini-Version)
    //===========================================================================
    public bool SetValue(string sPath, bool bValue)
    {
        XmlNode Node = CreatePath(sPath);
        if (Node != null)
        {
            // Uses the true/false strings current at the time of the call.
            if (bValue) Node.InnerText = privTrueValue;
            else Node.InnerText = privFalseValue;
            return true;
        }
        return false;
    }

    public bool SetValue(string sPath, List<string> lsValue)
    {
        XmlNode Node = CreatePath(sPath);
        if (Node != null)
        {
            string sValue = "";
            foreach (string s in lsValue)
            {
                // Every item is followed by the separator, so a and b are stored as a, U+0010, b,
                // U+0010, and an empty list stores an empty string that reads back as an empty
                // list.
                sValue += s + "\u0010";
            }

            Node.InnerText = sValue;
            return true;
        }
        return false;
    }
}
