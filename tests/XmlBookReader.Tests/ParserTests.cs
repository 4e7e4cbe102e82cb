/*
 * Unit tests for XmlBookParser and XmlBookHeader that parse small books and check the HTML body,
 * the heading tree and the file list. Each test instance makes its own temporary folder and
 * deletes it with everything in it. Book wraps a story in Root and Story elements and writes it to
 * that folder, and Parse reads one such book into a new parser. The expected strings show how
 * tags, anchors and tables come out.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace XmlBookReader.Tests
{
    public class ParserTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own random folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ParserTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        string Book(string name, string story)
        {
            string file = Path.Combine(dir, name);
            // The aid namespace is declared so that aid: attributes in a story parse as XML.
            File.WriteAllText(file, "<Root xmlns:aid=\"http://ns.adobe.com/AdobeInDesign/4.0/\"><Story>" + story + "</Story></Root>");
            return file;
        }

        XmlBookParser Parse(string story)
        {
            XmlBookParser parser = new XmlBookParser();
            parser.ParseSingleFile(Book("book.xml", story));
            return parser;
        }

        [Fact]
        public void SecondFileIsAppendedAndDeletingOneRebuildsTheRest()
        {
            XmlBookParser parser = new XmlBookParser();
            string first = Book("a.xml", "<h1>ПЕРША</h1>альфа<h2>ДРУГА</h2>");
            string second = Book("b.xml", "<h1>ТРЕТЯ</h1>бета");
            parser.ParseSingleFile(first);
            parser.AddFile(second);

            Assert.Equal(new[] { first, second }, parser.Files);
            Assert.Equal(new[] { 1, 2 }, parser.FileIds);
            Assert.Contains("альфа", parser.Body);
            // The second file's anchor uses its file id, top2, and heading numbers carry on across
            // files, so its heading is Header3. The heading text is lowered to Третя.
            Assert.EndsWith("<a name=\"top2\" /><a name=\"Header3\" /><h1>Третя</h1>бета", parser.Body);
            Assert.Equal(new[] { "Header1", "Header3" }, parser.MainHeader.SubHeaders.Select(h => h.HeaderId));

            parser.DeleteFile(0);
            Assert.Equal(new[] { second }, parser.Files);
            Assert.Equal(new[] { 2 }, parser.FileIds);
            // The body is rebuilt from the remaining file, so its heading becomes Header1 again
            // while its top anchor keeps file id 2.
            Assert.Equal("<a name=\"top2\" /><a name=\"Header1\" /><h1>Третя</h1>бета", parser.Body);
            Assert.Equal("ТРЕТЯ", parser.MainHeader.SubHeaders.Single().HeaderText);

            // With one file left, index 1 and index -1 are both out of range and change nothing.
            parser.DeleteFile(1);
            parser.DeleteFile(-1);
            Assert.Equal(new[] { second }, parser.Files);
            Assert.Equal("<a name=\"top2\" /><a name=\"Header1\" /><h1>Третя</h1>бета", parser.Body);
        }

        [Fact]
        public void HeadingsFormATreeByLevelWithAnchors()
        {
            XmlBookParser parser = Parse("<h1>ВСТУП</h1><h2>ПЕРШИЙ РОЗДІЛ</h2><h3>ПУНКТ𘚟</h3><h2>ДРУГИЙ</h2><h1>КІНЕЦЬ</h1>");
            XmlBookHeader intro = parser.MainHeader.SubHeaders[0];

            Assert.Equal(new[] { "ВСТУП", "КІНЕЦЬ" }, parser.MainHeader.SubHeaders.Select(h => h.HeaderText));
            Assert.Equal(new[] { "ПЕРШИЙ РОЗДІЛ", "ДРУГИЙ" }, intro.SubHeaders.Select(h => h.HeaderText));
            Assert.Equal("Header3", intro.SubHeaders[0].SubHeaders.Single().HeaderId);
            // ToString indents two spaces per level, so an h3 gets six. The character after ПУНКТ
            // is not kept in the heading.
            Assert.Equal("      Пункт", intro.SubHeaders[0].SubHeaders[0].ToString());
            Assert.Contains("<a name=\"Header2\" /><h2>Перший розділ</h2>", parser.Body);
            Assert.StartsWith("<a name=\"top1\" /><a name=\"Header1\" /><h1>Вступ</h1>", parser.Body);
        }

        [Fact]
        public void HeaderToLowerLowersCapitalWordsAndKeepsAbbreviations()
        {
            // Some all-capital words keep their case: СРСР and XVI stay here, but США becomes сша
            // in the third case, and the word after a full stop starts with a capital.
            Assert.Equal("Історія СРСР і XVI століття", XmlBookHeader.HeaderToLower("ІСТОРІЯ СРСР і XVI СТОЛІТТЯ"));
            Assert.Equal("Вступ. Основні поняття", XmlBookHeader.HeaderToLower("ВСТУП. ОСНОВНІ ПОНЯТТЯ"));
            Assert.Equal("ЄС і сша", XmlBookHeader.HeaderToLower("ЄС і США"));
            Assert.Equal("a", XmlBookHeader.HeaderToLower("a"));
        }

        [Fact]
        public void CalsTableSpansColumnsAndRows()
        {
            // D spans two rows, so the last row only needs G and H. A span from c1 to c3 gives
            // colspan 3, a span from c2 to c2 gives no colspan, and morerows 1 gives rowspan 2.
            string body = Parse("<table frame=\"all\"><tgroup cols=\"3\"><colspec colname=\"c1\"/><colspec colname=\"c2\"/><colspec colname=\"c3\"/><tbody>" +
                "<row><entry namest=\"c1\" nameend=\"c3\" align=\"center\">AB</entry></row>" +
                "<row><entry morerows=\"1\" valign=\"middle\">D</entry><entry>E</entry><entry>F</entry></row>" +
                "<row><entry>G</entry><entry namest=\"c2\" nameend=\"c2\">H</entry></row></tbody></tgroup></table>").Body;

            Assert.Contains("<table class=\"default\" width=\"60%\" border cellpadding=\"2\" cellspacing=\"-1\"><tr>", body);
            Assert.Matches("<tr><td align=\"center\"\\s+colspan=\"3\"\\s*>AB</td></tr>", body);
            Assert.Matches("<tr><td\\s+valign=\"middle\"\\s+rowspan=\"2\"\\s*>D</td><td\\s*>E</td><td\\s*>F</td></tr>", body);
            Assert.Matches("<tr><td\\s*>G</td><td\\s*>H</td></tr></table>", body);
        }

        [Fact]
        public void InDesignTableBreaksRowsByColumnCount()
        {
            // Cells fill rows of aid:tcols columns in turn, so Назва, two columns wide, fills the
            // first row and A and B fill the second. Every cell gets both colspan and rowspan.
            string body = Parse("<Table aid:tcols=\"2\">" +
                "<Cell aid:ccols=\"2\" aid:crows=\"1\" aid:ccolwidth=\"200\">Назва</Cell>" +
                "<Cell aid:ccols=\"1\" aid:crows=\"2\" aid:ccolwidth=\"100\">A</Cell>" +
                "<Cell aid:ccols=\"1\" aid:crows=\"1\" aid:ccolwidth=\"100\">B</Cell></Table>").Body;

            Assert.EndsWith("<table class=\"default\" width=\"60%\" border cellpadding=\"2\" cellspacing=\"-1\">" +
                "<tr><td colspan=\"2\" rowspan=\"1\">Назва</td></tr>" +
                "<tr><td colspan=\"1\" rowspan=\"2\">A</td><td colspan=\"1\" rowspan=\"1\">B</td></tr></table>", body);
        }

        [Fact]
        public void InlineMarksPicturesAndLineMarks()
        {
            string body = Parse("<para><wordbold>Б</wordbold>, <worditalic>к</worditalic>, x<superscript>2</superscript>, H<subscript>2</subscript>O &amp; Co𘚟<pict href=\"pic.png\"/></para>").Body;

            // para adds no tag of its own, &amp; stays encoded, the character after Co comes out
            // as a line break, and the picture path is joined to the book's folder with a
            // backslash.
            Assert.Equal("<a name=\"top1\" /><strong>Б</strong>, <em>к</em>, x<sup>2</sup>, H<sub>2</sub>O &amp; Co<br /><img src=\"" + dir + "\\pic.png\" />", body);
        }
    }
}
