/*
 * Unit tests for the HlpMain converters, which take input text plus byte-order, width or sign
 * arguments and return success, with the result or a German error text in an out string. Ok and
 * Fail check the returned flag and show the out text as the assertion message. Errors come in
 * three kinds: too short, too long and wrong value.
 */
using System;
using Xunit;

namespace DataConvert.Tests
{
    /// <summary>
    /// The converters behind the Konvertieren button: length and value errors, byte order, signed
    /// output and the date and time layouts.
    /// </summary>
    public class HlpMainTests
    {
        /// <summary>
        /// One-argument converters match this delegate and pass as method groups; wider ones are
        /// wrapped in lambdas fixing the extra arguments.
        /// </summary>
        delegate bool Converter(string value, out string result);

        static string Ok(Converter convert, string value)
        {
            string result;
            Assert.True(convert(value, out result), result);
            return result;
        }

        static string Fail(Converter convert, string value)
        {
            string result;
            Assert.False(convert(value, out result), result);
            return result;
        }

        [Fact]
        public void HexToDec_ChecksLengthAndValue()
        {
            // Four hex digits, Motorola order, unsigned: length is checked before content, and
            // 0x1234 is 4660.
            Converter word = (string v, out string r) => HlpMain.StrHexToDecStr(v, false, 4, false, out r);
            Assert.Equal("FEHLER: Wert zu kurz", Fail(word, "123"));
            Assert.Equal("FEHLER: Wert zu lang", Fail(word, "12345"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(word, "12G4"));
            Assert.Equal("4660", Ok(word, "1234"));
        }

        [Fact]
        public void HexToDec_IntelSwapsWordDWordAndQWord()
        {
            string r;
            // Intel order reverses the bytes before reading: 1234 becomes 0x3412 = 13330, and
            // 0102030405060708 becomes 0x0807060504030201.
            Assert.True(HlpMain.StrHexToDecStr("1234", true, 4, false, out r));
            Assert.Equal("13330", r);
            Assert.True(HlpMain.StrHexToDecStr("12345678", true, 8, false, out r));
            Assert.Equal("2018915346", r);
            Assert.True(HlpMain.StrHexToDecStr("0102030405060708", true, 16, false, out r));
            Assert.Equal("578437695752307201", r);
        }

        [Fact]
        public void HexToDec_SignedReinterpretsAtEachWidth()
        {
            string r;
            // Signed output reads the value as two's complement of its width: FFFF is -1, and
            // FEFFFFFFFFFFFFFF in Intel order is 0xFFFFFFFFFFFFFFFE, -2.
            Assert.True(HlpMain.StrHexToDecStr("FFFF", false, 4, true, out r));
            Assert.Equal("-1", r);
            Assert.True(HlpMain.StrHexToDecStr("80000000", false, 8, true, out r));
            Assert.Equal("-2147483648", r);
            Assert.True(HlpMain.StrHexToDecStr("FEFFFFFFFFFFFFFF", true, 16, true, out r));
            Assert.Equal("-2", r);
        }

        [Fact]
        public void HexToBin_ExpandsEachByteAndRejectsOddOpenLength()
        {
            Converter any = (string v, out string r) => HlpMain.StrHexToBinStr(v, 0, out r);
            // Each byte becomes eight bits with leading zeros kept. Length 0 takes any even length
            // but rejects an odd one; a set length of 4 rejects two digits.
            Assert.Equal("1010010100000001", Ok(any, "A501"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(any, "A50"));
            string result;
            Assert.False(HlpMain.StrHexToBinStr("A5", 4, out result));
            Assert.Equal("FEHLER: Wert zu kurz", result);
        }

        [Fact]
        public void ToOctal_GivesZeroForZeroAndKeepsSignOfNegativeDecimal()
        {
            string r;
            Assert.True(HlpMain.StrHexToOctStr("00", false, 2, out r));
            Assert.Equal("0", r);
            // Zero gives "0" for each source, and a negative decimal keeps its sign: -8 is octal
            // -10.
            Assert.Equal("0", Ok(HlpMain.StrDecToOctStr, "0"));
            Assert.Equal("0", Ok(HlpMain.StrIPToOctStr, "0.0.0.0"));
            Assert.Equal("-10", Ok(HlpMain.StrDecToOctStr, "-8"));
            Assert.Equal("1777777777777777777777", Ok(HlpMain.StrDecToOctStr, "18446744073709551615"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrDecToOctStr, "1.5"));
            // In Intel order 0100 reads as 0x0001, so the octal result is 1.
            Assert.True(HlpMain.StrHexToOctStr("0100", true, 4, out r));
            Assert.Equal("1", r);
        }

        [Fact]
        public void DecToHex_PadsSwapsAndTakesNegativeAsTwosComplement()
        {
            string r;
            // Widths here are in bits: 256 does not fit 8 bits nor 70000 16; negatives become
            // two's complement, -1 at 16 bits is FFFF.
            Assert.False(HlpMain.StrDecToHexStr("256", false, 8, out r));
            Assert.Equal("FEHLER: Falscher Wert", r);
            Assert.True(HlpMain.StrDecToHexStr("-1", false, 16, out r));
            Assert.Equal("FFFF", r);
            // Intel order swaps the padded bytes. Width 0 pads to whole bytes, so 4095 = 0FFF
            // comes out as FF0F.
            Assert.True(HlpMain.StrDecToHexStr("1", true, 32, out r));
            Assert.Equal("01000000", r);
            Assert.True(HlpMain.StrDecToHexStr("-2", false, 64, out r));
            Assert.Equal("FFFFFFFFFFFFFFFE", r);
            Assert.True(HlpMain.StrDecToHexStr("4095", true, 0, out r));
            Assert.Equal("FF0F", r);
            Assert.False(HlpMain.StrDecToHexStr("70000", false, 16, out r));
        }

        [Fact]
        public void IPConverters_CheckAddressAndRange()
        {
            Assert.Equal("00000001", Ok(HlpMain.StrIPToHexStr, "0.0.0.1"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrIPToDecStr, "256.1.1.1"));
            Assert.Equal("255.255.255.255", Ok(HlpMain.StrDecToIPStr, "4294967295"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrDecToIPStr, "-1"));
            string r;
            // Intel order reverses all four bytes: C0A80101 is 192.168.1.1. Seven digits are too
            // short.
            Assert.True(HlpMain.StrHexToIPStr("0101A8C0", true, out r));
            Assert.Equal("192.168.1.1", r);
            Assert.False(HlpMain.StrHexToIPStr("0101A8C", false, out r));
            Assert.Equal("FEHLER: Wert zu kurz", r);
        }

        [Fact]
        public void IPRange_GivesFirstAndLastAddress()
        {
            // The first address is the one given; the last sets every host bit, so /0 ends at
            // 255.255.255.255. A non-numeric or missing prefix fails.
            Assert.Equal("10.0.0.0 - 10.255.255.255", Ok(HlpMain.StrIPBitMaskToIPRangeStr, "10.0.0.0/8"));
            Assert.Equal("10.0.0.0 - 255.255.255.255", Ok(HlpMain.StrIPBitMaskToIPRangeStr, "10.0.0.0/0"));
            Assert.Equal("10.0.0.7 - 10.0.0.7", Ok(HlpMain.StrIPBitMaskToIPRangeStr, "10.0.0.7/32"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrIPBitMaskToIPRangeStr, "10.0.0.0/x"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrIPBitMaskToIPRangeStr, "10.0.0.0"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrIPBitMaskToIPRangeStr, "10.0.0/8"));
        }

        [Fact]
        public void DOSTime_ReadsFieldsFromLowByteFirstWord()
        {
            // The word is stored low byte first: 0060 is 0x6000, hour 12 in the top five bits;
            // 2100 is 0x0021, minute 1 in bits 5 to 10 and 1 two-second step.
            Assert.Equal(new DateTime(1980, 1, 1, 12, 0, 0).ToLongTimeString(), Ok(HlpMain.StrHexDOSTimeToDateTimeStr, "0060"));
            Assert.Equal(new DateTime(1980, 1, 1, 0, 1, 2).ToLongTimeString(), Ok(HlpMain.StrHexDOSTimeToDateTimeStr, "2100"));
            // A seconds field of 30 would be 60 seconds.
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrHexDOSTimeToDateTimeStr, "1E00"));
            Assert.Equal("FEHLER: Wert zu lang", Fail(HlpMain.StrHexDOSTimeToDateTimeStr, "00600"));
        }

        [Fact]
        public void DOSDate_ReadsFieldsFromLowByteFirstWord()
        {
            // 9F29 is 0x299F: day 31 in the low five bits, month 12 in the next four, 20 years
            // after 1980 in the top seven. 0000 holds month 0.
            Assert.Equal(new DateTime(1980, 1, 1).ToShortDateString(), Ok(HlpMain.StrHexDOSDateToDateTimeStr, "2100"));
            Assert.Equal(new DateTime(2000, 12, 31).ToShortDateString(), Ok(HlpMain.StrHexDOSDateToDateTimeStr, "9F29"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrHexDOSDateToDateTimeStr, "0000"));
        }

        [Fact]
        public void DOSDateTime_SplitsTimeAndDateByOrder()
        {
            string expected = new DateTime(1980, 1, 1).ToShortDateString() + " " + new DateTime(1980, 1, 1, 12, 0, 0).ToLongTimeString();
            // Eight digits split into time and date words in the order the method name gives; one
            // invalid half fails the whole value.
            Assert.Equal(expected, Ok(HlpMain.StrHexDOSDateTimeToDateTimeStr, "00602100"));
            Assert.Equal(expected, Ok(HlpMain.StrHexDOSTimeDateToDateTimeStr, "21000060"));
            Assert.Equal("FEHLER: Wert zu kurz", Fail(HlpMain.StrHexDOSDateTimeToDateTimeStr, "0060210"));
            Assert.Equal("FEHLER: Wert zu lang", Fail(HlpMain.StrHexDOSTimeDateToDateTimeStr, "210000600"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrHexDOSDateTimeToDateTimeStr, "00600000"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrHexDOSTimeDateToDateTimeStr, "21001E00"));
        }

        [Fact]
        public void SeagateDateCode_ReadsFourAndFiveDigitCodes()
        {
            Assert.Equal(new DateTime(2000, 7, 1).ToShortDateString(), Ok(HlpMain.StrSeagateDateCodeToDateTimeStr, "0111"));
            Assert.Equal(new DateTime(1980, 7, 14).ToShortDateString(), Ok(HlpMain.StrSeagateDateCodeToDateTimeStr, "8123"));
            Assert.Equal(new DateTime(2009, 10, 13).ToShortDateString(), Ok(HlpMain.StrSeagateDateCodeToDateTimeStr, "10154"));
            Assert.Equal("FEHLER: Wert zu kurz", Fail(HlpMain.StrSeagateDateCodeToDateTimeStr, "011"));
            Assert.Equal("FEHLER: Wert zu lang", Fail(HlpMain.StrSeagateDateCodeToDateTimeStr, "011111"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrSeagateDateCodeToDateTimeStr, "01a1"));
        }

        [Fact]
        public void FileTime_CountsTicksFrom1601AndRejectsNegative()
        {
            string r;
            // 100-nanosecond ticks from 1601: 0054EA2A00000000 in Intel order is 0x2AEA5400 =
            // 720,000,000 ticks, 72 seconds. A set top bit is negative as a 64-bit value and is
            // rejected.
            Assert.True(HlpMain.StrHexFileTimeToDateTimeStr("0000000000000000", false, out r));
            Assert.Equal(new DateTime(1601, 1, 1).ToString(), r);
            Assert.True(HlpMain.StrHexFileTimeToDateTimeStr("0054EA2A00000000", true, out r));
            Assert.Equal(new DateTime(1601, 1, 1, 0, 1, 12).ToString(), r);
            Assert.False(HlpMain.StrHexFileTimeToDateTimeStr("8000000000000000", false, out r));
            Assert.Equal("FEHLER: Falscher Wert", r);
        }

        [Fact]
        public void TimeT_CountsSecondsFrom1970()
        {
            string r;
            // 80510100 in Intel order is 0x00015180 = 86400 seconds, one day after 1970-01-01.
            Assert.True(HlpMain.StrHexTimeTToDateTimeStr("80510100", true, out r));
            Assert.Equal(new DateTime(1970, 1, 2).ToString(), r);
            Assert.False(HlpMain.StrHexTimeTToDateTimeStr("0001518", false, out r));
            Assert.Equal("FEHLER: Wert zu kurz", r);
            // The decimal form takes the full unsigned 32-bit range and rejects negatives.
            Assert.Equal(new DateTime(2106, 2, 7, 6, 28, 15).ToString(), Ok(HlpMain.StrDecTimeTToDateTimeStr, "4294967295"));
            Assert.Equal("FEHLER: Falscher Wert", Fail(HlpMain.StrDecTimeTToDateTimeStr, "-1"));
        }
    }
}
