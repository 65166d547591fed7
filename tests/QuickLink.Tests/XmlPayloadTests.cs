/*
 * Two xUnit tests write an object onto an empty root element with
 * XmlHelper.ConvertPayloadToXmlNode. They then parse the document's OuterXml into an XElement and
 * fill a fresh object with XmlHelper.InitializeObjectFromElement. The first test checks both the
 * XML shape and every value read back. The second checks only that a Product value survives the
 * round trip.
 */
using System.Xml;
using System.Xml.Linq;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Xunit;

namespace QuickLink.Tests
{
    /// <summary>
    /// A payload marked with [XmlPayload] goes through the project's own XmlHelper to XML and back.
    /// </summary>
    public class XmlPayloadTests
    {
        public class SamplePayload
        {
            [XmlPayload(Root = true, AttributeName = "Name")]
            public string Name { get; set; }

            [XmlPayload(ElementName = "Backup", AttributeName = "Count")]
            public int Count { get; set; }

            /// <summary>
            /// The test writes 0 here, which is the int default, so it expects no Optional element
            /// in the output.
            /// </summary>
            [XmlPayload(IgnoreIfDefault = true, ElementName = "Optional")]
            public int Optional { get; set; }

            [XmlPayload(CData = true, ElementName = "Notes")]
            public string Notes { get; set; }
        }

        [Fact]
        public void PayloadWrittenByXmlHelperReadsBackTheSameValues()
        {
            // Notes holds angle brackets and an ampersand, so reading back the same string shows
            // the CDATA text is kept unchanged.
            var written = new SamplePayload { Name = "Hub One", Count = 42, Optional = 0, Notes = "<b>Tom & Jerry</b>" };
            var document = new XmlDocument();
            XmlElement root = document.CreateElement("payload");
            // Appending the root puts it in document.OuterXml, which the later XElement.Parse
            // reads.
            document.AppendChild(root);

            XmlHelper.ConvertPayloadToXmlNode(root, written);

            // Attribute on the root, attribute on a named element, nothing for a default value,
            // and the text as a CDATA section.
            Assert.Equal("Hub One", root.GetAttribute("Name"));
            Assert.Equal("42", ((XmlElement)root.SelectSingleNode("Backup")).GetAttribute("Count"));
            Assert.Null(root.SelectSingleNode("Optional"));
            Assert.IsType<XmlCDataSection>(root.SelectSingleNode("Notes").FirstChild);

            // Optional starts at 7, so the later check for 0 passes only if reading resets it even
            // though no Optional element exists.
            var read = new SamplePayload { Optional = 7 };
            XmlHelper.InitializeObjectFromElement(XElement.Parse(document.OuterXml), read);

            Assert.Equal(written.Name, read.Name);
            Assert.Equal(written.Count, read.Count);
            Assert.Equal(0, read.Optional);
            Assert.Equal(written.Notes, read.Notes);
        }

        [Fact]
        public void BackupProgressKeepsItsProductBesideTheProductsName()
        {
            var document = new XmlDocument();
            XmlElement root = document.CreateElement("payload");
            document.AppendChild(root);
            // Only Product is set, and the test checks just that value after the round trip, not
            // the XML shape.
            XmlHelper.ConvertPayloadToXmlNode(root, new SendProgressResponsePayload { Product = Product.ABMC });

            var read = new SendProgressResponsePayload();
            XmlHelper.InitializeObjectFromElement(XElement.Parse(document.OuterXml), read);
            Assert.Equal(Product.ABMC, read.Product);
        }
    }
}
