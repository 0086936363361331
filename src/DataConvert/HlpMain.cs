/*
 * Holds the program's process-wide settings and a set of string converters for hexadecimal,
 * decimal, binary, octal, IP, time_t, FILETIME, MS-DOS and Seagate date values. Initialize
 * resolves the program and ini paths, reads the language and top-most flag through XmlAppSettings,
 * then loads the chosen language; SaveSettings writes the same two values back. Each converter
 * returns true with the converted text in sResult, or false with a message starting with FEHLER in
 * sResult, so a caller can show sResult either way. Several hex converters reuse StrHexToDecStr or
 * StrHexToBinStr for length checks, parsing and byte swapping, and the combined DOS converters
 * build on the single date and time converters.
 */
using System;
using System.IO;
using System.Reflection;

namespace DataConvert
{
    /// <summary>
    /// Static only: all configuration lives in the static fields of the nested Settings struct, so
    /// there is exactly one configuration per process and it needs no instance.
    /// </summary>
    public static class HlpMain
    {
        // Enthält alle Einstellungen
        public struct Settings
        {
            public static string AppPath;            // Pfad zur exe-Datei
            public static string ExeFile;            // exe-Dateiname
            public static string IniFile;            // Pfad zur ini-Datei
            /// <summary>
            /// Name handed to Lang.LoadLanguage and persisted under Main.Language; it stays null
            /// until LoadSettings has run.
            /// </summary>
            public static string Language;
            public static bool ShowTopMost;          // Applikationsfenster immer im Vordergrund anzeigen?
        }

        //===========================================================================
        // Initialisiert alle Werte
        //===========================================================================
        public static void Initialize()
        {
            // -----------------------------------------------------------------------
            // Pfad zur exe-Datei und besonderen Files ermitteln
            // -----------------------------------------------------------------------
            FileInfo exe = new FileInfo(Assembly.GetExecutingAssembly().Location);
            // The current directory is used only when it contains DataConvert.exe; otherwise the
            // folder of the running assembly is used. Either way AppPath ends with a backslash, so
            // folder and file names can be appended directly, as done for the Language folder
            // below.
            if (File.Exists(Directory.GetCurrentDirectory() + "\\DataConvert.exe"))
                Settings.AppPath = Directory.GetCurrentDirectory() + "\\";
            else Settings.AppPath = exe.DirectoryName + "\\";
            // ExeFile and IniFile always follow the assembly location, even when AppPath came from
            // the current directory, so the ini file is looked up beside the running executable.
            Settings.ExeFile = exe.FullName;
            Settings.IniFile = Fnc.ChangeExtension(exe.FullName, ".ini");

            // -----------------------------------------------------------------------
            // Applikationseinstellungen laden
            // -----------------------------------------------------------------------
            LoadSettings();

            // -----------------------------------------------------------------------
            // Language-Pfad ermitteln und gewählte Sprache laden
            // -----------------------------------------------------------------------
            Lang.LanguagePath = Settings.AppPath + "Language\\";
            // Must come after LoadSettings, because Settings.Language is only filled there and
            // would otherwise still be null.
            Lang.LoadLanguage(Settings.Language);
        }

        //===========================================================================
        // Einstellungen laden
        //===========================================================================
        public static void LoadSettings()
        {
            // The file-name constructor falls back to a fresh document with a root element when
            // the file is missing, unreadable or malformed, so both reads below then return their
            // defaults.
            XmlAppSettings XML = new XmlAppSettings(Settings.IniFile);
            if (XML == null) return;
            // A missing element gives Lang.DefaultLanguageName; an element that is present but
            // empty gives an empty string, which is then passed on to Lang.LoadLanguage unchanged.
            Settings.Language = XML.GetValueString("Main.Language", Lang.DefaultLanguageName);
            // Trimmed, case-insensitive 1, true, yes or y reads as true; any other text, including
            // 0 or an empty element, reads as false. Only a missing element yields the default
            // false.
            Settings.ShowTopMost = XML.GetValueBool("Main.ShowTopMost", false);
        }

        /// <summary>
        /// Builds a brand-new document instead of editing the one that was read, so after saving
        /// the file holds only these two values and any other elements in it are dropped.
        /// </summary>
        public static void SaveSettings()
        {
            // -----------------------------------------------------------------------
            // XML-Version
            // -----------------------------------------------------------------------
            XmlAppSettings XML = new XmlAppSettings();
            // Uses the same root name the loading constructor creates as its fallback; the default
            // constructor has already added the XML declaration, which has to precede the root
            // element.
            XML.CreateRootNode("gAppSettings");
            XML.SetValue("Main.Language", Settings.Language);
            // Written as the instance's true/false strings, 1 or 0 by default, which GetValueBool
            // reads back as the same boolean.
            XML.SetValue("Main.ShowTopMost", Settings.ShowTopMost);
            XML.SaveToFile(Settings.IniFile);
        }

        //===========================================================================
        // Wandelt einen Hex-Wert in einen Dezimal-Wert um.
        // Die Anzahl Hex-Stellen wird über iLength bestimmt:
        //   4 = WORD
        //   8 = DWORD
        //  16 = QWORD
        //   0 = beliebige Anzahl
        // Mit bIntel kann bestimmt werden, ob die Bytes zuerst getauscht werden sollen.
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexToDecStr(string sValue, bool bIntel, int iLength, bool bSigned, out string sResult)
        {
            sResult = "";

            // With iLength 0 any number of digits is accepted; otherwise the digit count must
            // match exactly, so 00FF passes for 4 while FF is reported as too short and 0FFFF as
            // too long.
            if (iLength > 0)
            {
                if (sValue.Length < iLength)
                {
                    sResult = "FEHLER: Wert zu kurz";
                    return false;
                }
                if (sValue.Length > iLength)
                {
                    sResult = "FEHLER: Wert zu lang";
                    return false;
                }
            }

            ulong iTmp = 0;
            try
            {
                // Parses as unsigned base 16; invalid characters, more than 16 significant digits
                // or an empty string throw and end in the error below. Convert also accepts a 0x
                // prefix, whose two characters count toward the length check.
                iTmp = Convert.ToUInt64(sValue, 16);
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }

            if (bIntel)
            {
                // Swapping only happens for the exact widths 4, 8 and 16; with iLength 0 the value
                // stays as parsed even when bIntel is set.
                switch (iLength)
                {
                    case (4):
                        // Exchanges the two bytes: 1234 parses to 0x1234 and becomes 0x3412, which
                        // is 13330.
                        iTmp = (ushort)(((iTmp & 0x00FF) << 8) + ((iTmp & 0xFF00) >> 8));
                        break;
                    case (8):
                        // Reverses four bytes: each mask isolates one byte and the shift mirrors
                        // it, so 12345678 becomes 0x78563412.
                        iTmp = (uint)(((iTmp & 0x000000FF) << 24) + ((iTmp & 0x0000FF00) << 8) + ((iTmp & 0x00FF0000) >> 8) + ((iTmp & 0xFF000000) >> 24));
                        break;
                    case (16):
                        // Reverses all eight bytes; the lowest byte moves up 56 bits, the highest
                        // down 56, and the middle bytes move by 40, 24 or 8 bits to their mirrored
                        // positions.
                        iTmp = (((iTmp & 0x00000000000000FF) << 56) + ((iTmp & 0x000000000000FF00) << 40) + ((iTmp & 0x0000000000FF0000) << 24) + ((iTmp & 0x00000000FF000000) << 8) + ((iTmp & 0x000000FF00000000) >> 8) + ((iTmp & 0x0000FF0000000000) >> 24) + ((iTmp & 0x00FF000000000000) >> 40) + ((iTmp & 0xFF00000000000000) >> 56));
                        break;
                }
            }

            if (bSigned)
            {
                // In the default unchecked context the casts reinterpret the low 16, 32 or 64 bits
                // as two's complement, so FFFF with iLength 4 gives -1, and FFFE with bIntel
                // becomes 0xFEFF, which is -257.
                switch (iLength)
                {
                    case (4):
                        sResult = ((System.Int16)iTmp).ToString();
                        return true;
                    case (8):
                        sResult = ((System.Int32)iTmp).ToString();
                        return true;
                    case (16):
                        sResult = ((System.Int64)iTmp).ToString();
                        return true;
                    default:
                        // With iLength 0 the width is unknown, so the value is shown unsigned even
                        // when bSigned is set.
                        sResult = iTmp.ToString();
                        return true;
                }
            }

            sResult = iTmp.ToString();
            return true;
        }

        //===========================================================================
        // Wandelt einen Hex-Wert in einen binären Wert um.
        // Die Anzahl Hex-Stellen wird über iLength bestimmt:
        //   4 = WORD
        //   8 = DWORD
        //  16 = QWORD
        //   0 = beliebige Anzahl
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexToBinStr(string sValue, int iLength, out string sResult)
        {
            sResult = "";

            // -----------------------------------------------------------------------
            // Eingabelänge prüfen
            // -----------------------------------------------------------------------
            if (iLength > 0)
            {
                if (sValue.Length < iLength)
                {
                    sResult = "FEHLER: Wert zu kurz";
                    return false;
                }
                if (sValue.Length > iLength)
                {
                    sResult = "FEHLER: Wert zu lang";
                    return false;
                }
                // Only checked when a length is given; since the length already equals iLength at
                // this point, an odd iLength always ends here.
                if (sValue.Length % 2 != 0)
                {
                    sResult = "FEHLER: Falsche Länge";
                    return false;
                }
            }

            string sTmp = "";
            byte data;
            // Walks the input two characters at a time; with iLength 0 an odd-length input makes
            // the last Substring throw, and the catch turns that into the value error.
            for (int i = 0; i < sValue.Length; i += 2)
            {
                try
                {
                    data = Convert.ToByte(sValue.Substring(i, 2), 16);
                }
                catch
                {
                    sResult = "FEHLER: Falscher Wert";
                    return false;
                }
                // Each byte becomes exactly 8 bits with leading zeros kept, so A5 gives 10100101
                // and 0F gives 00001111; the output is four times as long as the input.
                sTmp = sTmp + Convert.ToString(data, 2).PadLeft(8, '0');
            }

            // With iLength 0 an empty input skips the loop and succeeds with an empty result.
            sResult = sTmp;
            return true;
        }

        //===========================================================================
        // Wandelt einen Hex-Wert in einen Oktal-Wert um.
        // Die Anzahl Hex-Stellen wird über iLength bestimmt:
        //   4 = WORD
        //   8 = DWORD
        //  16 = QWORD
        //   0 = beliebige Anzahl
        // Mit bIntel kann bestimmt werden, ob die Bytes zuerst getauscht werden sollen.
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexToOctStr(string sValue, bool bIntel, int iLength, out string sResult)
        {
            sResult = "";

            // -----------------------------------------------------------------------
            // Eingabelänge prüfen
            // -----------------------------------------------------------------------
            if (iLength > 0)
            {
                if (sValue.Length < iLength)
                {
                    sResult = "FEHLER: Wert zu kurz";
                    return false;
                }
                if (sValue.Length > iLength)
                {
                    sResult = "FEHLER: Wert zu lang";
                    return false;
                }
            }

            ulong iTmp = 0;
            try
            {
                // Same parsing and optional byte swapping as StrHexToDecStr, but there is no
                // signed mode: the unsigned value goes straight to Fnc.DecToOctStr.
                iTmp = Convert.ToUInt64(sValue, 16);
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }

            if (bIntel)
            {
                switch (iLength)
                {
                    case (4):
                        iTmp = (ushort)(((iTmp & 0x00FF) << 8) + ((iTmp & 0xFF00) >> 8));
                        break;
                    case (8):
                        iTmp = (uint)(((iTmp & 0x000000FF) << 24) + ((iTmp & 0x0000FF00) << 8) + ((iTmp & 0x00FF0000) >> 8) + ((iTmp & 0xFF000000) >> 24));
                        break;
                    case (16):
                        iTmp = (((iTmp & 0x00000000000000FF) << 56) + ((iTmp & 0x000000000000FF00) << 40) + ((iTmp & 0x0000000000FF0000) << 24) + ((iTmp & 0x00000000FF000000) << 8) + ((iTmp & 0x000000FF00000000) >> 8) + ((iTmp & 0x0000FF0000000000) >> 24) + ((iTmp & 0x00FF000000000000) >> 40) + ((iTmp & 0xFF00000000000000) >> 56));
                        break;
                }
            }

            sResult = Fnc.DecToOctStr(iTmp, 8);
            return true;
        }

        //===========================================================================
        // Wandelt einen Dezimal-Wert in einen Oktal-Wert um
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrDecToOctStr(string sValue, out string sResult)
        {
            ulong iTmp;

            // -----------------------------------------------------------------------
            // Test positiver Ganzzahl
            // -----------------------------------------------------------------------
            try
            {
                // Unsigned parsing covers 0 up to 18446744073709551615; negative input throws here
                // and is retried below as a signed value. An exception from the Fnc call inside
                // this block also leads to the signed attempt.
                iTmp = Convert.ToUInt64(sValue);
                sResult = Fnc.DecToOctStr(iTmp, 8);
                return true;
            }
            catch
            {
                // -------------------------------------------------------------------
                // Test negativer Ganzzahl
                // -------------------------------------------------------------------
                try
                {
                    // Covers negatives down to -9223372036854775808 and uses the long overload of
                    // Fnc.DecToOctStr; non-numeric text or values outside both ranges fail both
                    // attempts.
                    Int64 lTmp = Convert.ToInt64(sValue);
                    sResult = Fnc.DecToOctStr(lTmp, 8);
                    return true;
                }
                catch
                {
                    sResult = "FEHLER: Falscher Wert";
                    return false;
                }
            }
        }

        //===========================================================================
        // Wandelt einen Hex-Wert in die Zeit als time_t in einen Datum/Zeit-String um.
        // bIntel gibt die Anordnung des Wertes an.
        // Ergebnis wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexTimeTToDateTimeStr(string sValue, bool bIntel, out string sResult)
        {
            // Demands exactly 8 hex digits and, with bIntel, reverses their 4 bytes; on failure
            // StrHexToDecStr has already put its error text into sResult.
            if (StrHexToDecStr(sValue, bIntel, 8, false, out sResult) == false) return false;

            uint uiValue = 0;
            try
            {
                uiValue = uint.Parse(sResult);
                // The decimal text always fits a uint, and adding at most 4294967295 seconds stays
                // inside DateTime's range. The base has no time zone, so no local conversion takes
                // place: 00000E10, which is 3600, shows one hour past midnight of the base day.
                DateTime Result = new DateTime(1970, 1, 1).AddSeconds(uiValue);
                // Formatted with the current culture's default date and time pattern.
                sResult = Result.ToString();
                return true;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }

        //===========================================================================
        // Wandelt einen Dezimal-Wert in die Zeit als time_t in einen Datum/Zeit-String um.
        // Ergebnis wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrDecTimeTToDateTimeStr(string sValue, out string sResult)
        {
            uint uiValue = 0;
            try
            {
                // Unlike the hex variant this parses decimal text directly, so negative values or
                // values above 4294967295 land in the error branch.
                uiValue = uint.Parse(sValue);
                DateTime Result = new DateTime(1970, 1, 1).AddSeconds(uiValue);
                sResult = Result.ToString();
                return true;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }

        //===========================================================================
        // Wandelt einen Hex-Wert in einen Datum/Zeit-String um.
        // bIntel gibt die Anordnung des Wertes an.
        // Ergebnis wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexFileTimeToDateTimeStr(string sValue, bool bIntel, out string sResult)
        {
            // Demands exactly 16 hex digits; with bIntel all 8 bytes are reversed first.
            if (StrHexToDecStr(sValue, bIntel, 16, false, out sResult) == false) return false;

            ulong ulValue = 0;
            try
            {
                ulValue = ulong.Parse(sResult);
                // FILETIME counts 100-nanosecond intervals since 1601 UTC, so all zeros gives that
                // start. Values with the top bit set turn negative in the long cast and, like
                // values beyond DateTime.MaxValue, make FromFileTimeUtc throw, which reaches the
                // error branch.
                DateTime Result = DateTime.FromFileTimeUtc((long)ulValue);
                // The value is UTC and is printed without converting it to local time.
                sResult = Result.ToString();
                return true;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }

        //===========================================================================
        // Wandelt einen Hex-Wert als MS-DOS Datei-Zeit in einen Time-String um.
        // Ergebnis wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexDOSTimeToDateTimeStr(string sValue, out string sResult)
        {
            // In binären Code umwandeln
            if (StrHexToBinStr(sValue, 4, out sResult) == false) return false;
            // Regroups the 16 bits so the second input byte comes first, as for a little-endian
            // stored word. Taking StrRight and StrLeft as the last and first 8 characters, input
            // CA53 gives 01010011 followed by 11001010.
            sResult = Fnc.StrRight(sResult, 8) + Fnc.StrLeft(sResult, 8);

            try
            {
                // Fields of 5, 6 and 5 bits hold hour, minute and seconds divided by two; the
                // example reads 01010 = 10, 011110 = 30 and 01010 = 10, so the result is 10:30:20.
                // Seconds are therefore always even.
                int iHour = Fnc.BinStrToByte(Fnc.StrMid(sResult, 0, 5));
                int iMinute = Fnc.BinStrToByte(Fnc.StrMid(sResult, 5, 6));
                int iSecond = Fnc.BinStrToByte(Fnc.StrMid(sResult, 11, 5)) * 2;

                // The date only serves as a carrier for the time; hours above 23, minutes above 59
                // or second values of 60 and 62 make the constructor throw and produce the error
                // text.
                DateTime Result = new DateTime(1980, 1, 1, iHour, iMinute, iSecond, DateTimeKind.Utc);
                // ToLongTimeString uses the current culture's long time pattern; the date part is
                // not shown.
                sResult = Result.ToLongTimeString();
                return true;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }

        //===========================================================================
        // Wandelt einen Hex-Wert als MS-DOS Datei-Datum in einen Datum-String um.
        // Ergebnis wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexDOSDateToDateTimeStr(string sValue, out string sResult)
        {
            // In binären Code umwandeln
            if (StrHexToBinStr(sValue, 4, out sResult) == false) return false;
            // Same byte regrouping as in the DOS time converter, so a little-endian stored date
            // word is read in the right order.
            sResult = Fnc.StrRight(sResult, 8) + Fnc.StrLeft(sResult, 8);

            try
            {
                // The fields are a 7-bit year offset from 1980, a 4-bit month and a 5-bit day.
                // Input 6F58 regroups to 0101100001101111, giving year 1980 + 44, month 3 and day
                // 15.
                int iYear = Fnc.BinStrToByte(Fnc.StrMid(sResult, 0, 7));
                int iMonth = Fnc.BinStrToByte(Fnc.StrMid(sResult, 7, 4));
                int iDay = Fnc.BinStrToByte(Fnc.StrMid(sResult, 11, 5));

                // Month 0, day 0, a month above 12 or a day past the month's end make the
                // constructor throw and yield the error text; the reachable years run from 1980 to
                // 2107.
                DateTime Result = new DateTime(1980 + iYear, iMonth, iDay);
                // Uses the current culture's short date pattern.
                sResult = Result.ToShortDateString();

                return true;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }

        //===========================================================================
        // Wandelt einen Hex-Wert als MS-DOS Datei-Zeit und -Datum in einen Datum-Zeit-String um.
        // Ergebnis wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexDOSDateTimeToDateTimeStr(string sValue, out string sResult)
        {
            // -----------------------------------------------------------------------
            // Eingabelänge prüfen
            // -----------------------------------------------------------------------
            if (sValue.Length < 8)
            {
                sResult = "FEHLER: Wert zu kurz";
                return false;
            }
            if (sValue.Length > 8)
            {
                sResult = "FEHLER: Wert zu lang";
                return false;
            }

            string sDOSDate = "";
            // The date is in the last four digits and the time in the first four. The output is
            // date then time.
            if (StrHexDOSDateToDateTimeStr(Fnc.StrRight(sValue, 4), out sDOSDate) == false)
            {
                // The inner error text is passed on unchanged; the date half is checked first, so
                // its error is the one reported when both halves are invalid.
                sResult = sDOSDate;
                return false;
            }

            string sDOSTime = "";
            if (StrHexDOSTimeToDateTimeStr(Fnc.StrLeft(sValue, 4), out sDOSTime) == false)
            {
                sResult = sDOSTime;
                return false;
            }

            // Joined with a single space, date first.
            sResult = sDOSDate + " " + sDOSTime;
            return true;
        }

        //===========================================================================
        // Wandelt einen Hex-Wert als MS-DOS Datei-Zeit und -Datum in einen Zeit-Datum-String um.
        // Ergebnis wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexDOSTimeDateToDateTimeStr(string sValue, out string sResult)
        {
            // -----------------------------------------------------------------------
            // Eingabelänge prüfen
            // -----------------------------------------------------------------------
            if (sValue.Length < 8)
            {
                sResult = "FEHLER: Wert zu kurz";
                return false;
            }
            if (sValue.Length > 8)
            {
                sResult = "FEHLER: Wert zu lang";
                return false;
            }

            string sDOSDate = "";
            // Halves are taken the other way round than in StrHexDOSDateTimeToDateTimeStr: date
            // from the first four digits, time from the last four, yet the output still lists the
            // date before the time.
            if (StrHexDOSDateToDateTimeStr(Fnc.StrLeft(sValue, 4), out sDOSDate) == false)
            {
                sResult = sDOSDate;
                return false;
            }

            string sDOSTime = "";
            if (StrHexDOSTimeToDateTimeStr(Fnc.StrRight(sValue, 4), out sDOSTime) == false)
            {
                sResult = sDOSTime;
                return false;
            }

            sResult = sDOSDate + " " + sDOSTime;
            return true;
        }

        //===========================================================================
        // Wandelt einen Hex-Wert im Datum-Code der Firma Seagate in einen Datum-String um.
        // Ergebnis wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrSeagateDateCodeToDateTimeStr(string sValue, out string sResult)
        {
            try
            {
                // Four characters carry a one-digit week, five characters a two-digit week. The
                // digits are parsed as decimal, not hex, so letters throw and end in the error
                // branch.
                if (sValue.Length == 4)
                {
                    // The two-digit year is stored one higher: 12 gives 11. Results below 80 count
                    // as 20xx, others as 19xx, so 00 maps to 1999 via -1, 80 to 2079 and 81 to
                    // 1980.
                    int iYear = Convert.ToInt32(Fnc.StrLeft(sValue, 2)) - 1;
                    int iWeek = Convert.ToInt32(Fnc.StrMid(sValue, 2, 1));
                    // Day digit 1 adds no extra days, digit 4 adds three.
                    int iDay = Convert.ToInt32(Fnc.StrRight(sValue, 1)) - 1;

                    if (iYear < 80) iYear = 2000 + iYear;
                    else iYear = 1900 + iYear;
                    DateTime dtTmp = new DateTime(iYear, 07, 01);                                             // 01.07 eines Jahres
                    DayOfWeek dowTmp = dtTmp.DayOfWeek;                                                       // Wochentag von diesem 01.07
                    // Adds 6 minus the weekday number, which lands on the first Saturday on or
                    // after 1 July: a Friday (5) moves one day, a Saturday (6) stays. Week 3 then
                    // adds 14 days and day digit 4 adds 3 more.
                    dtTmp = dtTmp.AddDays(7 - (int)dowTmp - 1);                                               // 1. Tag der 1. Woche
                    dtTmp = dtTmp.AddDays((iWeek * 7) - 7);                                                   // Addiere Anzahl Wochen
                    dtTmp = dtTmp.AddDays(iDay);                                                              // Addiere Tage
                    sResult = dtTmp.ToShortDateString();
                    return true;
                }

                if (sValue.Length == 5)
                {
                    int iYear = Convert.ToInt32(Fnc.StrLeft(sValue, 2)) - 1;
                    int iWeek = Convert.ToInt32(Fnc.StrMid(sValue, 2, 2));
                    int iDay = Convert.ToInt32(Fnc.StrRight(sValue, 1)) - 1;

                    if (iYear < 80) iYear = 2000 + iYear;
                    else iYear = 1900 + iYear;
                    DateTime dtTmp = new DateTime(iYear, 07, 01);                                             // 01.07 eines Jahres
                    // Same computation as the four-character branch, with DayOfWeek read inline.
                    dtTmp = dtTmp.AddDays(7 - (int)dtTmp.DayOfWeek - 1);                                      // 1. Tag der 1. Woche
                    dtTmp = dtTmp.AddDays((iWeek * 7) - 7);                                                   // Addiere Anzahl Wochen
                    dtTmp = dtTmp.AddDays(iDay);                                                              // Addiere Tage
                    sResult = dtTmp.ToShortDateString();
                    return true;
                }

                // Only lengths 4 and 5 convert; shorter input is reported as too short and
                // anything longer as too long. A null input throws inside the try and gives the
                // value error instead.
                if (sValue.Length < 4)
                {
                    sResult = "FEHLER: Wert zu kurz";
                    return false;
                }

                sResult = "FEHLER: Wert zu lang";
                return false;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }

        //===========================================================================
        // Wandelt einen IP-Wert in einen Dezimal-Wert um
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrIPToDecStr(string sValue, out string sResult)
        {
            long lTmp = Fnc.IPStrToLong(sValue);
            // Fnc.IPStrToLong signals an unusable address with a negative result; any value from 0
            // upward is printed as decimal.
            if (lTmp < 0)
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }

            sResult = lTmp.ToString();
            return true;
        }

        //===========================================================================
        // Wandelt einen IP-Wert in einen Hex-Wert um
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrIPToHexStr(string sValue, out string sResult)
        {
            long lTmp = Fnc.IPStrToLong(sValue);
            if (lTmp < 0)
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }

            // Upper-case hex padded to at least 8 digits, so 255 becomes 000000FF.
            sResult = lTmp.ToString("X").PadLeft(8, '0');
            return true;
        }

        //===========================================================================
        // Wandelt einen IP-Wert in einen Oktal-Wert um
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrIPToOctStr(string sValue, out string sResult)
        {
            long lTmp = Fnc.IPStrToLong(sValue);
            if (lTmp < 0)
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }

            sResult = Fnc.DecToOctStr(lTmp, 8);
            return true;
        }

        //===========================================================================
        // Wandelt einen Dezimal-Wert in einen IP-Wert um
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrDecToIPStr(string sValue, out string sResult)
        {
            // -----------------------------------------------------------------------
            // Test positiver Ganzzahl
            // -----------------------------------------------------------------------
            try
            {
                // Convert.ToUInt32 accepts only 0 to 4294967295, so negatives and larger numbers
                // end in the error branch.
                uint uiTmp = Convert.ToUInt32(sValue);
                sResult = Fnc.IPUIntToStr(uiTmp);
                return true;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }

        //===========================================================================
        // Wandelt eine IP-Bitmaske in einen IP-Bereich
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrIPBitMaskToIPRangeStr(string sValue, out string sResult)
        {
            string sFirstIP = Fnc.IPRangeFirstIPStr(sValue);
            string sLastIP = Fnc.IPRangeLastIPStr(sValue);

            // Both ends must be non-empty and pass Fnc.IsIPAddress, otherwise the whole mask is
            // rejected; on success the result is the first and last address joined by a spaced
            // dash.
            if (sFirstIP == "" || sLastIP == "" || Fnc.IsIPAddress(sFirstIP) == false || Fnc.IsIPAddress(sLastIP) == false)
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }

            sResult = sFirstIP + " - " + sLastIP;
            return true;
        }

        //===========================================================================
        // Wandelt einen Hex-Wert in einen IP-Wert um
        // Mit bIntel kann bestimmt werden, ob die Bytes zuerst getauscht werden sollen.
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrHexToIPStr(string sValue, bool bIntel, out string sResult)
        {
            string sTmp = "";
            // Demands exactly 8 hex digits; with bIntel the 4 bytes are reversed before the value
            // becomes an address, and an error from the hex step is passed on as is.
            if (StrHexToDecStr(sValue, bIntel, 8, false, out sTmp) == false)
            {
                sResult = sTmp;
                return false;
            }

            try
            {
                // The decimal text comes from a 32-bit value, so it always fits a uint.
                uint lngTmp = Convert.ToUInt32(sTmp);
                sResult = Fnc.IPUIntToStr(lngTmp);
                return true;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }

        //===========================================================================
        // Wandelt einen Dezimal-Wert in einen Hex-Wert um. Die Reihenfolge des
        // Ergebnisses kann über bIntel angepasst werden.
        // Ergebniss wird in sResult übergeben (Rückgabewert = true bei Erfolg).
        //===========================================================================
        public static bool StrDecToHexStr(string sValue, bool bIntel, int iLength, out string sResult)
        {
            // Here iLength counts bits (8, 16, 32 or 64), not hex digits as in the other
            // converters; any other value falls through to the variable-width branch at the end.
            if (iLength == 8)
            {
                try
                {
                    // Only 0 to 255 is accepted, so negatives fail; bIntel is not used because a
                    // single byte has nothing to swap.
                    byte btTmp = Convert.ToByte(sValue);
                    sResult = btTmp.ToString("X").PadLeft(2, '0');
                    return true;
                }
                catch
                {
                    sResult = "FEHLER: Falscher Wert";
                    return false;
                }
            }

            if (iLength == 16)
            {
                try {
                    // Unsigned is tried first; if that throws, the signed type is tried, and if
                    // that also throws the outer catch reports the error. 65535 gives FFFF, -2
                    // gives FFFE through two's complement formatting, and 65536 fails both.
                    try
                    {
                        ushort byTmp = Convert.ToUInt16(sValue);
                        sResult = byTmp.ToString("X").PadLeft(4, '0');
                    }
                    catch
                    {
                        short byTmp = Convert.ToInt16(sValue);
                        sResult = byTmp.ToString("X").PadLeft(4, '0');
                    }
                    if (bIntel) sResult = Fnc.SwitchHexBytes(sResult);
                    return true;
                }
                catch
                {
                    sResult = "FEHLER: Falscher Wert";
                    return false;
                }
            }

            if (iLength == 32)
            {
                try
                {
                    // Same two-step parse for 32 bits: -1 gives FFFFFFFF and 4294967296 fails both
                    // attempts.
                    try
                    {
                        uint lngTmp = Convert.ToUInt32(sValue);
                        sResult = lngTmp.ToString("X").PadLeft(8, '0');
                    }
                    catch
                    {
                        int lngTmp = Convert.ToInt32(sValue);
                        sResult = lngTmp.ToString("X").PadLeft(8, '0');
                    }
                    if (bIntel) sResult = Fnc.SwitchHexBytes(sResult);
                    return true;
                }
                catch
                {
                    sResult = "FEHLER: Falscher Wert";
                    return false;
                }
            }

            if (iLength == 64)
            {
                try
                {
                    // For 64 bits the unsigned range reaches 18446744073709551615, and negatives
                    // show as 16 hex digits, -1 as FFFFFFFFFFFFFFFF.
                    try
                    {
                        ulong lngTmp = Convert.ToUInt64(sValue);
                        sResult = lngTmp.ToString("X").PadLeft(16, '0');
                    }
                    catch
                    {
                        Int64 lngTmp = Convert.ToInt64(sValue);
                        sResult = lngTmp.ToString("X").PadLeft(16, '0');
                    }
                    if (bIntel) sResult = Fnc.SwitchHexBytes(sResult);
                    return true;
                }
                catch
                {
                    sResult = "FEHLER: Falscher Wert";
                    return false;
                }
            }

            try
            {
                try
                {
                    ulong lngTmp = Convert.ToUInt64(sValue);
                    sResult = lngTmp.ToString("X");
                }
                catch
                {
                    Int64 lngTmp = Convert.ToInt64(sValue);
                    sResult = lngTmp.ToString("X");
                }
                // No fixed width here, so the digits are padded only to an even count, keeping
                // whole bytes for the swap: 4095 gives FFF, padded to 0FFF.
                sResult = sResult.PadLeft((sResult.Length + (sResult.Length % 2)), '0');
                if (bIntel) sResult = Fnc.SwitchHexBytes(sResult);
                return true;
            }
            catch
            {
                sResult = "FEHLER: Falscher Wert";
                return false;
            }
        }
    }
}
