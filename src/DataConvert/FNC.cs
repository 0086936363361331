/*
 * Static helpers for number-to-text conversion, IPv4 address and CIDR-range arithmetic, and small
 * string edits. The IP functions build on one another. Range functions split the text at the slash
 * and pass the address through IsIPAddress and IPStrToLong. These pack it into an unsigned 32-bit
 * value held in a long, so -1 can signal failure, and IPUIntToStr turns a packed value back into
 * dotted text. The string helpers clamp out-of-range arguments instead of throwing, and the range
 * parsers use StrLeft and StrMid. The only shared state is the read-only letter table for digit
 * values 10 to 15.
 */
using System;

using System.Windows.Forms;
using System.Net;

namespace DataConvert
{
	public static class Fnc
	{
        /// <summary>
        /// Converts to a digit string in any base from 2 to 16. Digits are filled from the end of a
        /// 64-slot array and unused slots stay 0, so trimming leading zeros leaves just the number.
        /// For example, 255 in base 16 gives digits 15,15, which become "FF".
        /// </summary>
        public static string DecToOctStr(ulong iDec, ulong iBase)
        {
            string sRet = "";
            // 64 slots hold the longest possible result, a full ulong written in base 2.
            ulong[] iRet = new ulong[64];
            ulong iCnt = 64;
            ulong iTemp;

            // Each pass takes the lowest remaining digit and stores it one slot further left, so
            // the digits end up most significant first. An input of 0 skips the loop entirely.
            while (iDec > 0)
            {
                iTemp = iDec % iBase;
                iRet[--iCnt] = iTemp;					// Store the value in our output array
                iDec /= iBase;
            }

            for (int i = 0; i < iRet.Length; i++)//erstmal als Array
            {
                if (iRet[i] >= 10)
                {
                    // Digit values 10 to 15 map to A to F through cHexa; for example, 13 % 10 = 3
                    // picks 'D'.
                    sRet = sRet + cHexa[iRet[i] % 10];
                }
                else
                {
                    sRet = sRet + iRet[i];
                }
            }
            // For input 0, trimming all 64 zeros leaves an empty string, which PadLeft(1, '0')
            // turns back into "0".
            sRet = sRet.TrimStart('0').PadLeft(1, '0');
            return sRet;
        }

        /// <summary>
        /// Same digit conversion for signed input: the magnitude is converted, and a minus sign is
        /// added only when the input was negative and the base is 8. For any other base, a negative
        /// input returns the digits of its absolute value.
        /// </summary>
        public static string DecToOctStr(long iDec, long iBase)
        {
            string sRet = "";
            long[] iRet = new long[64];
            long iCnt = 64;
            long iTemp;

            bool bNegativ = iDec < 0;
            iDec = Math.Abs(iDec);
            while (iDec > 0)
            {
                iTemp = iDec % iBase;
                iRet[--iCnt] = iTemp;					// Store the value in our output array
                iDec /= iBase;
            }

            for (int i = 0; i < iRet.Length; i++)//erstmal als Array
            {
                if (iRet[i] >= 10)
                {
                    sRet = sRet + cHexa[iRet[i] % 10];
                }
                else
                {
                    sRet = sRet + iRet[i];
                }
            }
            sRet = sRet.TrimStart('0').PadLeft(1, '0');
            if (bNegativ && iBase == 8)
            {
                sRet = "-" + sRet;
            }
            return sRet;
        }

        /// <summary>
        /// Reads up to eight characters as bits, most significant first, and any character other
        /// than '0' counts as 1. Strings longer than eight return 0. Shorter ones are left-padded,
        /// so "101" becomes "00000101" and yields 4 + 1 = 5.
        /// </summary>
        public static byte BinStrToByte(string sBinStr)
        {
            if (sBinStr.Length > 8)
            {
                return 0;
            }

            sBinStr = sBinStr.PadLeft(8, '0');
            byte lRet = 0;
            for (int i = 0; i < 8; i++)
            {
                if (sBinStr[i] != '0')
                {
                    // Position i carries the weight 2 to the power 7 - i.
                    switch (i)
                    {
                        case 0:
                            lRet += 128;
                            break;
                        case 1:
                            lRet += 64;
                            break;
                        case 2:
                            lRet += 32;
                            break;
                        case 3:
                            lRet += 16;
                            break;
                        case 4:
                            lRet += 8;
                            break;
                        case 5:
                            lRet += 4;
                            break;
                        case 6:
                            lRet += 2;
                            break;
                        case 7:
                            lRet++;
                            break;
                    }
                }
            }
            return (lRet);
        }

        /// <summary>
        /// Letters for digit values 10 to 15, indexed by value % 10 in both DecToOctStr overloads.
        /// </summary>
        static private char[] cHexa = { 'A', 'B', 'C', 'D', 'E', 'F' };

        /// <summary>
        /// Accepts exactly four dot-separated parts of one to three characters, each parsing to 0
        /// to 255. Splitting with a limit of 5 makes any extra part appear as a fifth element, so
        /// "1.2.3.4.5" fails the count.
        /// </summary>
        public static bool IsIPAddress(string sHostIP)
        {
            string[] sParts = sHostIP.Split(new char[] { '.' }, 5);
            if (sParts.Length != 4)
            {
                return false;
            }

            int j;
            for (int i = 0; i < 4; i++)
            {
                if (sParts[i].Length < 1 || sParts[i].Length > 3)
                {
                    return false;
                }

                try
                {
                    // Text that ToInt16 cannot parse, such as letters, throws and is reported as
                    // false. A part like "-1" parses and is then rejected by the range check.
                    j = System.Convert.ToInt16(sParts[i]);
                }
                catch
                {
                    return false;
                }

                if (j < 0 || j > 255)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Packs a valid dotted address into its 32-bit value, returning -1 for invalid text so
        /// callers can test for a negative result.
        /// </summary>
        public static long IPStrToLong(string sIP)
        {
            if (!IsIPAddress(sIP))
            {
                return -1;
            }

            try
            {
                IPAddress ipAddress = IPAddress.Parse(sIP);
                byte[] iBytes = ipAddress.GetAddressBytes();
                long iRet = (uint)(iBytes[0] << 24);
                iRet += (uint)(iBytes[1] << 16);
                iRet += (uint)(iBytes[2] << 8);
                iRet += (uint)(iBytes[3]);
                return iRet;
            }
            catch
            {
                return -1;
            }
        }

        public static string IPUIntToStr(uint iIP)
        {
            uint iPart1 = iIP >> 24;
            iIP -= iPart1 << 24;

            uint iPart2 = iIP >> 16;
            iIP -= iPart2 << 16;

            uint iPart3 = iIP >> 8;
            iIP -= iPart3 << 8;

            uint iPart4 = iIP;

            return (iPart1.ToString() + "." + iPart2.ToString() + "." + iPart3.ToString() + "." + iPart4.ToString());
        }

        public static long IPRangeFirstIPLong(string sIPRange)
        {
            int i = sIPRange.IndexOf('/');
            if (i == -1)
            {
                return -1;
            }

            return Fnc.IPStrToLong(StrLeft(sIPRange, i));
        }

        /// <summary>
        /// Returns the text before the slash as written, without validating it, or an empty string
        /// when there is no slash.
        /// </summary>
        public static string IPRangeFirstIPStr(string sIPRange)
        {
            int i = sIPRange.IndexOf('/');
            if (i == -1)
            {
                return "";
            }

            return (StrLeft(sIPRange, i));
        }

        /// <summary>
        /// Computes the last address of a CIDR range by setting every host bit of the written
        /// address.
        /// </summary>
        public static long IPRangeLastIPLong(string sIPRange)
        {
            int i = sIPRange.IndexOf('/');
            if (i == -1)
            {
                return -1; //kein / gefunden
            }
            long iStart = IPStrToLong(StrLeft(sIPRange, i));
            if (iStart < 0) //falsiche IP
            {
                return -1;
            }

            uint iBitMaskCnt = 0;
            try
            {
                // StrMid takes everything after the slash. A missing, non-numeric or negative
                // prefix makes ToUInt32 throw, and the range is rejected.
                iBitMaskCnt = System.Convert.ToUInt32(StrMid(sIPRange, i + 1));
            }
            catch
            {
                return -1; //keine Zahl
            }
            // Prefixes of 32 and above return the address itself. A shift by 32 would not clear
            // the mask, because C# masks a uint shift count to its low five bits, turning >> 32
            // into >> 0.
            if (iBitMaskCnt > 31)
            {
                return iStart; //HostMask 255.255.255.255
            }

            if (iBitMaskCnt < 1)
            {
                return uint.MaxValue;
            }

            return (uint)iStart | (uint.MaxValue >> (int)iBitMaskCnt);
        }

        public static string IPRangeLastIPStr(string sIPRange)
        {
            long iLast = Fnc.IPRangeLastIPLong(sIPRange);
            // Any failure from IPRangeLastIPLong becomes an empty string; a non-negative result
            // always fits the uint cast.
            return iLast < 0 ? "" : Fnc.IPUIntToStr((uint)iLast);
        }

        //=====Teile bestehender Strings (enthalten in der VB.NET Strings Library =

        public static string StrLeft(string sString, int iLength)
        {
            // A null string or negative length gives an empty string, and a length past the end is
            // clamped, so StrLeft("abc", 5) returns "abc".
            if (sString == null)
            {
                return "";
            }

            if (iLength < 0)			//Error check
            {
                return "";
            }

            if (iLength > (sString.Length))			//Error check
            {
                iLength = sString.Length;
            }
            return sString.Substring(0, iLength);
        }

        public static string StrMid(string sString, int iStart, int iLength)
        {
            if (sString == null)
            {
                return "";
            }

            // A start past the end or a negative length gives an empty string, and a length
            // running past the end is shortened, so StrMid("abc", 1, 10) returns "bc".
            if (iStart > sString.Length || iLength < 0)	//Error. Not found
            {
                return "";
            }
            if (iStart + iLength > sString.Length)
            {
                iLength = sString.Length - iStart;
            }
            return sString.Substring(iStart, iLength);
        }

        public static string StrMid(string sString, int iStart)
        {
            if (sString == null)
            {
                return "";
            }

            // A start equal to the length passes this check and yields an empty string, so a range
            // ending in a slash reaches ToUInt32 as empty text.
            if (iStart > sString.Length)	//Error. Not found
            {
                return "";
            }
            return sString.Substring(iStart, sString.Length - iStart);
        }

        public static string StrRight(string sString, int iLength)
        {
            if (sString == null)
            {
                return "";
            }

            if (iLength < 0)			//Error check
            {
                return "";
            }

            if (iLength > (sString.Length))			//Error check
            {
                iLength = sString.Length;
            }
            // After clamping, an overlong length makes the substring start at 0, returning the
            // whole string.
            return sString.Substring(sString.Length - iLength);
        }




        /// <summary>
        /// Reverses the order of two-character groups, reading pairs from the end, so "A1B2C3"
        /// becomes "C3B2A1".
        /// </summary>
        public static string SwitchHexBytes(string sHex)
        {
            System.Text.StringBuilder sRet = new System.Text.StringBuilder(sHex.Length);
            for (int i = sHex.Length - 2; i > -1; i -= 2)
            {
                sRet.Append(sHex[i]);
                sRet.Append(sHex[i + 1]);
            }

            return sRet.ToString();
        }

        /// <summary>
        /// Removes everything from the last dot on, the dot included, before appending sNewExt, so
        /// the new extension needs its own dot: ("a.txt", ".bak") gives "a.bak". A name with no dot
        /// is returned unchanged.
        /// </summary>
        public static string ChangeExtension(string sFileName, string sNewExt)
        {
            int i = sFileName.LastIndexOf('.');
            if (i < 0)
            {
                return sFileName;
            }

            return sFileName.Remove(i) + sNewExt;
        }

        /// <summary>
        /// Strips menu accelerator ampersands but keeps a doubled one as a single literal
        /// ampersand.
        /// </summary>
        public static string MenuStrToStr(string sString)
        {
            if (sString == null)
            {
                return null;
            }

            // Doubled ampersands are parked as \x01 so the single-ampersand removal cannot touch
            // them; "Save && &Exit" becomes "Save & Exit".
            sString = sString.Replace("&&", "\x01");
            sString = sString.Replace("&", "");
            return sString.Replace("\x01", "&");
        }
    }
}
