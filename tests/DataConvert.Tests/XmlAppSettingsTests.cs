/*
 * Tests XmlAppSettings against a temporary file that belongs to one test. The tests cover loading
 * a missing, empty or root-only file, dotted paths that nest under gAppSettings, and typed reads
 * that fall back to a default. They also cover bool words, string lists, and writes that fail
 * without a root or a folder. Dispose deletes the file, which is harmless if it was never written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace DataConvert.Tests
{
    /// <summary>
    /// The XML settings file behind DataConvert.ini.
    /// </summary>
    public class XmlAppSettingsTests : IDisposable
    {
        readonly string file = Path.Combine(Path.GetTempPath(), "DataConvert.XmlTests." + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void MissingFile_StartsEmptyDocumentThatTakesWrites()
        {
            XmlAppSettings xml = new XmlAppSettings(file);

            Assert.Equal("def", xml.GetValueString("Main.Language", "def"));
            // The one-argument read returns null for a missing value, not an empty string.
            Assert.Null(xml.GetValueString("Main.Language"));
            Assert.True(xml.SetValue("Main.Language", "English"));
            Assert.True(xml.SaveToFile(file));
            // A second instance reads the saved file, which shows the value reached disk and was
            // not only held in memory.
            Assert.Equal("English", new XmlAppSettings(file).GetValueString("Main.Language", "def"));
        }

        [Fact]
        public void EmptyRoot_CountsAsFailedLoad()
        {
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><gAppSettings />");
            // A root with no children and a completely empty file are both reported as failed
            // loads.
            Assert.False(new XmlAppSettings().LoadFromFile(file));
            File.WriteAllText(file, "");
            Assert.False(new XmlAppSettings().LoadFromFile(file));
        }

        [Fact]
        public void NodesBeforeRoot_DoNotHideTheRoot()
        {
            // The comment and the DOCTYPE come before gAppSettings, and reads and writes must
            // still reach that root element.
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><!-- note --><!DOCTYPE gAppSettings><gAppSettings><Main><Language>English</Language></Main></gAppSettings>");
            XmlAppSettings xml = new XmlAppSettings(file);

            Assert.Equal("English", xml.GetValueString("Main.Language", "def"));
            Assert.True(xml.SetValue("Main.ShowTopMost", true));
        }

        [Fact]
        public void Clear_LeavesNoRootForWrites()
        {
            XmlAppSettings xml = new XmlAppSettings(file);
            xml.SetValue("Main.Language", "English");

            xml.Clear();

            // Clear also drops the root, so writes fail and reads give the default, as on an
            // instance created without a root.
            Assert.False(xml.SetValue("Main.Language", "Deutsch"));
            Assert.Equal("def", xml.GetValueString("Main.Language", "def"));
        }

        [Fact]
        public void NumberReads_FallBackToDefaultOnBadText()
        {
            XmlAppSettings xml = new XmlAppSettings(file);
            xml.SetValue("A.Int", "abc");
            xml.SetValue("A.Negative", -5);
            xml.SetValue("A.Long", 5000000000L);
            xml.SetValue("A.Empty", "");

            Assert.Equal(7, xml.GetValueInt("A.Int", 7));
            Assert.Equal(-5, xml.GetValueInt("A.Negative", 7));
            // The value -5 is kept as text, so the unsigned reads reject it and return 7.
            // 5000000000 is beyond the int range, so GetValueInt gives 7 while GetValueLong reads
            // it.
            Assert.Equal(7U, xml.GetValueUInt("A.Negative", 7));
            Assert.Equal(7UL, xml.GetValueULong("A.Negative", 7));
            Assert.Equal(5000000000L, xml.GetValueLong("A.Long", 7));
            Assert.Equal(7, xml.GetValueInt("A.Long", 7));
            // A stored empty string is returned as it is, not replaced by the default.
            Assert.Equal("", xml.GetValueString("A.Empty", "def"));
            Assert.Equal(7L, xml.GetValueLong("A.Missing", 7));
        }

        [Fact]
        public void BoolReads_AcceptWordsAndCustomTrueValue()
        {
            XmlAppSettings xml = new XmlAppSettings(file);
            // Surrounding spaces and letter case are ignored, so " TRUE " and "Y" both read as
            // true.
            foreach (string word in new[] { "1", " TRUE ", "yes", "Y" })
            {
                xml.SetValue("B.Value", word);
                Assert.True(xml.GetValueBool("B.Value", false), word);
            }
            xml.SetValue("B.Value", "no");
            Assert.False(xml.GetValueBool("B.Value", true));
            Assert.True(xml.GetValueBool("B.Missing", true));

            // After this call, bools are written as the given words, and "an" reads back as true.
            xml.SetTrueFalseValues("an", "aus");
            xml.SetValue("B.Custom", true);
            Assert.Equal("an", xml.GetValueString("B.Custom"));
            Assert.True(xml.GetValueBool("B.Custom", false));
            xml.SetValue("B.Custom", false);
            Assert.Equal("aus", xml.GetValueString("B.Custom"));
        }

        [Fact]
        public void ListOfStrings_RoundTripsAndSkipsEmptyEntries()
        {
            XmlAppSettings xml = new XmlAppSettings(file);
            xml.SetValue("L.Items", new List<string> { "a", "", "b c" });

            // The empty entry is dropped, so three items come back as two. A missing path gives an
            // empty list, not null.
            Assert.Equal(new[] { "a", "b c" }, xml.GetValueListOfStrings("L.Items"));
            Assert.Empty(xml.GetValueListOfStrings("L.Missing"));
        }

        [Fact]
        public void DottedPaths_NestElementsUnderRoot()
        {
            XmlAppSettings xml = new XmlAppSettings(file);
            xml.SetValue("A.B.C", 42U);
            xml.SetValue("A.B.D", 43UL);

            Assert.Equal("C", xml.GetNodeByPath("A.B.C").Name);
            Assert.Equal("gAppSettings", xml.GetNodeByPath("A").ParentNode.Name);
            // A.B.C and A.B.D share the A and B elements, so B ends up with two children.
            Assert.Equal(2, xml.GetNodeByPath("A.B").ChildNodes.Count);
            Assert.Null(xml.GetNodeByPath("A.X.C"));
            // A blank path finds no node, and CreatePath with an empty path returns null.
            Assert.Null(xml.GetNodeByPath(" "));
            Assert.Null(xml.CreatePath(""));
        }

        [Fact]
        public void WritesFail_WithoutRootOrFolder()
        {
            XmlAppSettings xml = new XmlAppSettings();
            Assert.False(xml.SetValue("Main.Language", "English"));
            Assert.Equal("def", xml.GetValueString("Main.Language", "def"));

            // A parameterless instance has no root until CreateRootNode. Saving into a folder that
            // does not exist returns false.
            xml.CreateRootNode("gAppSettings");
            Assert.True(xml.SetValue("Main.Language", "English"));
            Assert.False(xml.SaveToFile(Path.Combine(file + ".missing", "DataConvert.ini")));
        }
    }
}
