/*
 * Unit tests for the static Fnc helpers, run without any form or settings. They pin the failure
 * values the converters rely on: -1 from the IP-to-number helpers, an empty string from the string
 * helpers and 0 from BinStrToByte.
 */
using Xunit;

namespace DataConvert.Tests
{
    /// <summary>
    /// Number, IP and string helpers that the converters rest on.
    /// </summary>
    public class FncTests
    {
        [Theory]
        [InlineData("255.255.255.255", true)]
        [InlineData("1.2.3", false)]
        [InlineData("1.2.3.4.5", false)]
        [InlineData("1..3.4", false)]
        [InlineData("1.2.3.1234", false)]
        [InlineData("1.2.3.256", false)]
        [InlineData("1.2.3.a", false)]
        public void IsIPAddress_ChecksFourPartsOfZeroTo255(string address, bool expected)
        {
            // Valid only with exactly four dot-separated parts, each non-empty, numeric and no
            // higher than 255.
            Assert.Equal(expected, Fnc.IsIPAddress(address));
        }

        [Fact]
        public void IPStrToLong_KeepsHighAddressesPositiveAndRoundTrips()
        {
            // The result is a long, so the top address stays 4294967295 instead of wrapping
            // negative, leaving -1 free to mark bad input.
            Assert.Equal(4294967295L, Fnc.IPStrToLong("255.255.255.255"));
            Assert.Equal(-1L, Fnc.IPStrToLong("1.2.3"));
            Assert.Equal("192.168.1.1", Fnc.IPUIntToStr((uint)Fnc.IPStrToLong("192.168.1.1")));
        }

        [Fact]
        public void IPRangeLastIPLong_HandlesPrefixLimitsAndBadPrefixes()
        {
            long start = Fnc.IPStrToLong("10.1.2.3");
            // Prefix 40 is treated like 32, giving the start address alone; prefix 0 runs to the
            // top of the address space.
            Assert.Equal(start, Fnc.IPRangeLastIPLong("10.1.2.3/32"));
            Assert.Equal(start, Fnc.IPRangeLastIPLong("10.1.2.3/40"));
            Assert.Equal(uint.MaxValue, Fnc.IPRangeLastIPLong("10.1.2.3/0"));
            Assert.Equal(Fnc.IPStrToLong("10.1.2.255"), Fnc.IPRangeLastIPLong("10.1.2.3/24"));
            // A negative or empty prefix or a missing slash gives -1, and the string form gives
            // "".
            Assert.Equal(-1L, Fnc.IPRangeLastIPLong("10.1.2.3/-1"));
            Assert.Equal(-1L, Fnc.IPRangeLastIPLong("10.1.2.3/"));
            Assert.Equal(-1L, Fnc.IPRangeLastIPLong("10.1.2.3"));
            Assert.Equal(-1L, Fnc.IPRangeFirstIPLong("10.1.2/8"));
            Assert.Equal("", Fnc.IPRangeFirstIPStr("10.1.2.3"));
        }

        [Fact]
        public void DecToOctStr_ConvertsToAnyBaseAndSignsOnlyOctal()
        {
            Assert.Equal("FF", Fnc.DecToOctStr(255UL, 16UL));
            Assert.Equal("101", Fnc.DecToOctStr(5UL, 2UL));
            Assert.Equal("0", Fnc.DecToOctStr(0UL, 8UL));
            Assert.Equal("0", Fnc.DecToOctStr(0L, 8L));
            // Only base 8 gets a minus sign; -255 in base 16 is written as its magnitude.
            Assert.Equal("-10", Fnc.DecToOctStr(-8L, 8L));
            Assert.Equal("FF", Fnc.DecToOctStr(-255L, 16L));
        }

        [Fact]
        public void BinStrToByte_PadsLeftRejectsOverLongAndCountsAnyNonZero()
        {
            // Short input counts as padded on the left with zeros; more than eight digits give 0.
            Assert.Equal(5, Fnc.BinStrToByte("101"));
            Assert.Equal(255, Fnc.BinStrToByte("11111111"));
            Assert.Equal(0, Fnc.BinStrToByte("111111111"));
            // Any character but '0' is a set bit: "x0000001" is binary 10000001, 128 + 1 = 129.
            Assert.Equal(129, Fnc.BinStrToByte("x0000001"));
        }

        [Fact]
        public void StringParts_ClampAtTheEdges()
        {
            Assert.Equal("", Fnc.StrLeft(null, 2));
            Assert.Equal("", Fnc.StrLeft("abc", -1));
            Assert.Equal("abc", Fnc.StrLeft("abc", 5));
            // StrMid starts at a zero-based index; a start past the end or a negative length gives
            // "".
            Assert.Equal("", Fnc.StrMid("abc", 4, 1));
            Assert.Equal("", Fnc.StrMid("abc", 1, -1));
            Assert.Equal("bc", Fnc.StrMid("abc", 1, 10));
            Assert.Equal("", Fnc.StrMid("abc", 4));
            Assert.Equal("c", Fnc.StrMid("abc", 2));
            Assert.Equal("", Fnc.StrRight("abc", -1));
            Assert.Equal("abc", Fnc.StrRight("abc", 5));
            Assert.Equal("bc", Fnc.StrRight("abc", 2));
        }

        [Fact]
        public void SwitchHexBytes_ReversesBytesAndDropsOddFirstDigit()
        {
            Assert.Equal("C3B2A1", Fnc.SwitchHexBytes("A1B2C3"));
            // Pairs are reversed from the end, so with an odd count the lone leading digit is
            // lost.
            Assert.Equal("BC", Fnc.SwitchHexBytes("ABC"));
        }

        [Fact]
        public void ChangeExtension_ReplacesFromLastDot()
        {
            Assert.Equal("a.b.ini", Fnc.ChangeExtension("a.b.exe", ".ini"));
            Assert.Equal("noext", Fnc.ChangeExtension("noext", ".ini"));
        }

        [Fact]
        public void MenuStrToStr_DropsMnemonicsAndKeepsDoubledAmpersand()
        {
            // A doubled ampersand stays as one literal ampersand; a single one before a letter is
            // removed.
            Assert.Equal("Save & Exit", Fnc.MenuStrToStr("Save && &Exit"));
            Assert.Null(Fnc.MenuStrToStr(null));
        }
    }
}
