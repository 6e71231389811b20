/*
 * Tests that drive MrWordWriter and MrExcelWriter through the IMrOffice call order (open,
 * paragraphs, table start, rows, cells, table end, close) into files in a temp folder. Each test
 * then reopens the output with the Open XML SDK and checks what was written. The Word checks cover
 * paragraphs, page breaks, page size, cell merges and grid widths. The Excel checks cover cell
 * references, merge ranges, style indexes and column widths. xUnit builds a new instance for each
 * test, so every test gets its own folder.
 */
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Wordprocessing;
using MrOfficeWriter;
using Xunit;
using Break = DocumentFormat.OpenXml.Wordprocessing.Break;
using Column = DocumentFormat.OpenXml.Spreadsheet.Column;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;

namespace MrOfficeWriter.Tests
{
    public class WriterTests : IDisposable
    {
        /// <summary>
        /// Each instance creates a fresh uniquely named subdirectory, so tests never share output
        /// files.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("mrofficewriter").FullName;

        /// <summary>
        /// Deletes the folder recursively, together with every file the test wrote.
        /// </summary>
        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// One value per grid position of the 3 x 3 table, read row by row. In the assertions
        /// below, the two 1s at positions 0 and 1 come out as a horizontal merge, the two 4s at
        /// positions 3 and 6 as a vertical merge, and the zeros stay single cells.
        /// </summary>
        private static readonly ushort[] Combi = { 1, 1, 0, 4, 0, 0, 4, 0, 0 };

        // Writes a line, a 3 x 3 table with Combi and a line after it; texts are per grid
        // position, null for none.
        private static void WriteTable(IMrOffice writer, string[][] texts)
        {
            writer.WriteDocParagraphText("Before");
            writer.WriteStartDocTable(3, 3, 9000, Combi);
            // A new row starts at positions 0, 3 and 6, before that row's first cell.
            for (int i = 0; i < 9; i++)
            {
                if (i % 3 == 0)
                {
                    writer.WriteDocTableRow();
                }
                // Every grid position gets a cell call, including positions that Combi merges into
                // another cell.
                writer.WriteDocTableCell(3000);
                // A null entry writes no paragraph into that cell.
                foreach (string text in texts[i] ?? new string[0])
                {
                    writer.WriteDocParagraphText(text);
                }
            }
            writer.WriteEndDocTable();
            writer.WriteDocParagraphText("After");
            // Closing finishes the file so the test can reopen it.
            writer.WriteDocClose();
        }

        [Fact]
        public void WordText()
        {
            string path = Path.Combine(folder, "text.docx");
            var writer = new MrWordWriter();
            Assert.True(writer.WriteDocOpen(path));
            writer.WriteDocParagraphText("first");
            // A lone "\f" yields no paragraph of its own; the asserts expect it to become a break
            // inside the following paragraph.
            writer.WriteDocParagraphText("\f");
            writer.WriteDocParagraphText("second");
            writer.WriteDocClose();

            using var doc = WordprocessingDocument.Open(path, false);
            Body body = doc.MainDocumentPart.Document.Body;
            Paragraph[] paragraphs = body.Elements<Paragraph>().ToArray();
            Assert.Equal(new[] { "first", "second" }, paragraphs.Select(p => p.InnerText));
            Assert.Empty(paragraphs[0].Descendants<Break>());
            Assert.NotEmpty(paragraphs[1].Descendants<Break>());
            // The section properties must be the body's last child, and their page size must hold
            // these exact values.
            PageSize size = Assert.IsType<SectionProperties>(body.LastChild).GetFirstChild<PageSize>();
            Assert.Equal(10772U, size.Width.Value);
            Assert.Equal(15808U, size.Height.Value);
        }

        [Fact]
        public void WordTableWithMergedCells()
        {
            string path = Path.Combine(folder, "table.docx");
            var writer = new MrWordWriter();
            Assert.True(writer.WriteDocOpen(path));
            WriteTable(writer, new[] {
                new[] { "a" }, null, new[] { "c" },
                new[] { "d" }, new[] { "e1", "e2" }, new[] { "f" },
                new[] { "g" }, new[] { "h" }, null });

            using var doc = WordprocessingDocument.Open(path, false);
            var blocks = doc.MainDocumentPart.Document.Body.ChildElements
                .Where(e => e is Paragraph || e is Table).ToArray();
            Assert.IsType<Paragraph>(blocks[0]);
            Table table = Assert.IsType<Table>(blocks[1]);
            Assert.IsType<Paragraph>(blocks[2]);
            Assert.Equal(3, blocks.Length);

            TableRow[] rows = table.Elements<TableRow>().ToArray();
            TableCell[] row1 = rows[0].Elements<TableCell>().ToArray();
            // Positions 0 and 1 become one cell spanning two grid columns, so the first row has
            // two cells.
            Assert.Equal(2, row1.Length);
            Assert.Equal(2, row1[0].TableCellProperties.GridSpan.Val.Value);
            Assert.Equal(MergedCellValues.Restart,
                rows[1].Elements<TableCell>().First().TableCellProperties.VerticalMerge.Val.Value);
            // The continuing cell of a vertical merge carries a VerticalMerge element with no Val.
            VerticalMerge continued = rows[2].Elements<TableCell>().First().TableCellProperties.VerticalMerge;
            Assert.NotNull(continued);
            Assert.Null(continued.Val);
            // The two texts "e1" and "e2" become two paragraphs in the same cell.
            Assert.Equal(2, rows[1].Elements<TableCell>().ElementAt(1).Elements<Paragraph>().Count());
            // The cell whose entry was null still holds exactly one paragraph, and it is empty.
            Paragraph last = Assert.Single(rows[2].Elements<TableCell>().Last().Elements<Paragraph>());
            Assert.Equal("", last.InnerText);
            // The grid column widths match the 3000 passed for each cell.
            Assert.Equal(new[] { "3000", "3000", "3000" },
                table.GetFirstChild<TableGrid>().Elements<GridColumn>().Select(c => c.Width.Value));
        }

        /// <summary>
        /// The same writer is reused for a second document. The break requested by the trailing
        /// "\f" of the first document must not show up in the second one.
        /// </summary>
        [Fact]
        public void WordTrailingPageBreakDoesNotCarryIntoNextDocument()
        {
            var writer = new MrWordWriter();
            Assert.True(writer.WriteDocOpen(Path.Combine(folder, "one.docx")));
            writer.WriteDocParagraphText("one");
            writer.WriteDocParagraphText("\f");
            writer.WriteDocClose();
            string path = Path.Combine(folder, "two.docx");
            Assert.True(writer.WriteDocOpen(path));
            writer.WriteDocParagraphText("two");
            writer.WriteDocClose();

            using var doc = WordprocessingDocument.Open(path, false);
            Assert.Empty(doc.MainDocumentPart.Document.Body.Descendants<Break>());
        }

        /// <summary>
        /// Each paragraph goes to the next row of column A on a single sheet named Sheet1.
        /// </summary>
        [Fact]
        public void ExcelText()
        {
            string path = Path.Combine(folder, "text.xlsx");
            var writer = new MrExcelWriter();
            Assert.True(writer.WriteDocOpen(path));
            writer.WriteDocParagraphText("first");
            writer.WriteDocParagraphText("second");
            writer.WriteDocClose();

            using var doc = SpreadsheetDocument.Open(path, false);
            Sheet sheet = Assert.Single(doc.WorkbookPart.Workbook.Sheets.Elements<Sheet>());
            Assert.Equal("Sheet1", sheet.Name.Value);
            var cells = ((WorksheetPart)doc.WorkbookPart.GetPartById(sheet.Id)).Worksheet.Descendants<Cell>();
            Assert.Equal(new[] { "A1:first", "A2:second" }, cells.Select(c => c.CellReference + ":" + c.CellValue.Text));
        }

        [Fact]
        public void ExcelTableWithMerges()
        {
            string path = Path.Combine(folder, "table.xlsx");
            var writer = new MrExcelWriter();
            Assert.True(writer.WriteDocOpen(path));
            // "Before" takes A1, so the table fills rows 2 to 4.
            WriteTable(writer, new[] {
                new[] { "Name" }, new[] { "b" }, new[] { "c" },
                new[] { "d" }, new[] { "りんごとみかんの箱", "boxes" }, new[] { "f" },
                new[] { "g" }, new[] { "h" }, new[] { "i" } });

            using var doc = SpreadsheetDocument.Open(path, false);
            Worksheet sheet = doc.WorkbookPart.WorksheetParts.Single().Worksheet;
            // Positions 0 and 1 give A2:B2, and positions 3 and 6 give A3:A4.
            Assert.Equal(new[] { "A2:B2", "A3:A4" },
                sheet.Descendants<MergeCell>().Select(m => m.Reference.Value));
            var cells = sheet.Descendants<Cell>().ToDictionary(c => c.CellReference.Value);
            // The paragraphs of one cell are joined by a newline into a single cell value.
            Assert.Equal("りんごとみかんの箱\nboxes", cells["B3"].CellValue.Text);
            foreach (string reference in new[] { "A2", "B2", "C2", "A3", "B3", "C3", "A4", "B4", "C4" })
            {
                // Every table cell has style 1, except B3, the cell holding two paragraphs, which
                // has style 11.
                Assert.Equal(reference == "B3" ? 11U : 1U, cells[reference].StyleIndex.Value);
            }
            Assert.Equal(new[] { 9D, 18D, 9D },
                sheet.Descendants<Column>().Take(3).Select(c => c.Width.Value));
            // The paragraph after the table lands in the row just below it.
            Assert.Equal("After", cells["A5"].CellValue.Text);
        }

        /// <summary>
        /// A path inside a folder that does not exist makes WriteDocOpen return false for both
        /// writers instead of throwing.
        /// </summary>
        [Fact]
        public void OpenInMissingFolderFails()
        {
            string path = Path.Combine(folder, "missing", "out");
            Assert.False(new MrWordWriter().WriteDocOpen(path + ".docx"));
            Assert.False(new MrExcelWriter().WriteDocOpen(path + ".xlsx"));
        }
    }
}
