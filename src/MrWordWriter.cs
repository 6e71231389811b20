/////////////////////////////////////////////////////////////////
///	MrOfficeWriter library
/////////////////////////////////////////////////////////////////
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Runtime.InteropServices;

namespace MrOfficeWriter
{
    /// <summary>
    /// Writes a .docx file through the Open XML SDK and is exposed to COM under the ProgId given
    /// here. Because ClassInterfaceType.None is set, COM callers reach the members only through
    /// IMrOffice, by the DispIds on the methods. A caller calls WriteDocOpen once, then any mix of
    /// WriteDocParagraphText calls and table sequences, then WriteDocClose. A table sequence is
    /// WriteStartDocTable, then WriteDocTableRow for each row, WriteDocTableCell for each grid
    /// position followed by its text, and finally WriteEndDocTable.
    /// </summary>
    [ComVisible(true), Guid("B6AF0210-7C05-4276-A143-DC997CD4EA40"), ProgId("MrOfficeWriter.WordWriter"), ClassInterface(ClassInterfaceType.None)]
    public class MrWordWriter : IMrOffice
	{
        /// <summary>
        /// The four Open XML fields are set together by a successful WriteDocOpen and cleared by
        /// WriteDocClose. While documentBody is non-null a document is open and can take paragraphs
        /// and tables.
        /// </summary>
        protected WordprocessingDocument wordprocessingDocument;
        protected MainDocumentPart mainDocumentPart;
        protected Document wordDocument;
        protected Body documentBody;
        /// <summary>
        /// WriteDocOpen assigns both paths the caller's file path, so the package is created
        /// directly at the target file.
        /// </summary>
        protected string docSavePath = "";
        protected string tmpdocSavePath = "";

        public MrWordWriter()
        {
            Initializer();
        }
        ~MrWordWriter()
        {

        }


        /// <summary>
        /// Sets tmpdocSavePath to a fixed file name in the system temp folder. WriteDocOpen
        /// replaces this value before any package is created.
        /// </summary>
        protected void Initializer()
        {
            docSavePath = "";
            tmpdocSavePath = System.IO.Path.GetTempPath();
            tmpdocSavePath += "__temp.docx";
        }
        /// <summary>
        /// 文書を作成して開く
        /// </summary>
        /// <param name="filePath">保存先のパス</param>
        /// <returns>実行結果</returns>
        [DispId(1)]
        public bool WriteDocOpen(string filePath)
        {
            docSavePath = filePath;

            // Both path fields now hold filePath, and WriteDocOpen creates the package at that
            // path.
            tmpdocSavePath = docSavePath;

            try
            {
                // Create a Wordprocessing document. 
                wordprocessingDocument = WordprocessingDocument.Create(tmpdocSavePath, WordprocessingDocumentType.Document);

                // Add a new main document part. 
                mainDocumentPart = wordprocessingDocument.AddMainDocumentPart();

                // Create Style Definitions part
                GenerateStyleDefinitionsPart1Content(mainDocumentPart.AddNewPart<StyleDefinitionsPart>("rId1"));

                // The Document and Body are built in memory and stay detached from the part until
                // WriteDocClose attaches them.
                wordDocument = new Document();
                documentBody = new Body();

                SectionProperties sectionProperties = new SectionProperties() { RsidR = "004817D1" };

                // Page size is in twentieths of a point (twips), 1440 to the inch: 10772 × 15808
                // twips is about 7.48 × 10.98 inches.
                PageSize pageSize = new PageSize() { Width = 10772U, Height = 15808U };

                // 567 twips on each side is about 1 cm (567 / 1440 × 2.54 ≈ 1.00). Header and
                // footer distances are zero.
                PageMargin pageMargin = new PageMargin()
                {
                    Top = 567,
                    Right = 567U,
                    Bottom = 567,
                    Left = 567U,
                    Header = 0U,
                    Footer = 0U,
                    Gutter = 0U
                };

                // Lines-type document grid with a pitch of 280 twips, which is 14 pt per line.
                DocGrid docGrid = new DocGrid() { Type = DocGridValues.Lines, LinePitch = 280 };

                sectionProperties.Append(pageSize);
                sectionProperties.Append(pageMargin);
                sectionProperties.Append(docGrid);
                // Appended before any content, so WriteDocClose can find it as the body's first
                // SectionProperties child and move it to the end.
                documentBody.Append(sectionProperties);
            }
            catch
            {
                // Reached on any exception from the steps above. The method then returns false
                // with documentBody null, and later writes that reach documentBody would throw
                // until a WriteDocOpen succeeds.
                if (wordprocessingDocument != null)
                {
                    wordprocessingDocument.Dispose();
                }
                wordprocessingDocument = null;
                wordDocument = null;
                documentBody = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文書を閉じて保存する
        /// </summary>
        /// <returns>実行結果</returns>
        [DispId(2)]
        public bool WriteDocClose()
        {
            // The body collects content while detached and is attached only here. The document
            // must be set on the part before Dispose saves and closes the package. A table not yet
            // ended with WriteEndDocTable is not in the body and is left out. A second call finds
            // everything null and does nothing. The section properties, appended first at open,
            // are moved to the end of the body, where the schema places them.
            if ((wordDocument != null) && (documentBody != null))
            {
                // A body built by a successful WriteDocOpen always holds the SectionProperties
                // appended there, so this lookup finds it.
                SectionProperties sectionProperties = documentBody.GetFirstChild<SectionProperties>();
                sectionProperties.Remove();
                documentBody.Append(sectionProperties);
                wordDocument.Append(documentBody);
            }

            if ((mainDocumentPart != null) && (wordDocument != null))
            {
                mainDocumentPart.Document = wordDocument;
            }

            if (wordprocessingDocument != null)
            {
                wordprocessingDocument.Dispose();
            }

            wordprocessingDocument = null;
            mainDocumentPart = null;
            wordDocument = null;
            documentBody = null;
            pageBreakCount = 0;

            return true;
        }
        /// <summary>
        /// Form feeds received since the last paragraph. WriteDocClose clears this, so unused
        /// breaks do not carry into the next document written by this instance.
        /// </summary>
        int pageBreakCount = 0;
        /// <summary>
        /// プレビュー文書に文字を書き込む
        /// </summary>
        /// <param name="text">書き込む文字列</param>
        /// <returns>実行結果</returns>
        [DispId(3)]
        public bool WriteDocParagraphText(string text)
        {
            // A null text throws here, because Length is read first. Only the exact one-character
            // string "\f" counts as a form feed. Text such as "\f\f" or "a\f" is written as
            // ordinary text. The check comes before cell routing, so a form feed sent inside a
            // cell applies to the next paragraph wherever that paragraph goes.
            if ((text.Length == 1) && (text[0] == '\f'))
            {
                pageBreakCount++;
                return true;
            }

            Paragraph paragraph1 = new Paragraph();

            Run run1 = new Run();

            RunProperties runProperties1 = new RunProperties();
            RunFonts runFonts1 = new RunFonts() { Hint = FontTypeHintValues.EastAsia };

            runProperties1.Append(runFonts1);

            run1.Append(runProperties1);

            // Each pending form feed becomes its own run holding a column-type Break. These runs
            // precede run1 because run1 is appended to the paragraph later. Example: with 2
            // pending, the paragraph gets two break runs, then run1 with RunProperties, one
            // LastRenderedPageBreak (added only when the counter is at 1), and the text. The
            // counter ends at 0.
            while (pageBreakCount > 0)
            {
                paragraph1.Append(new Run(new Break() { Type = BreakValues.Column }));
                if (pageBreakCount == 1)
                {
                    run1.Append(new LastRenderedPageBreak());
                }
                pageBreakCount--;
            }

            Text text1 = new Text();
            text1.Text = text;

            run1.Append(text1);

            paragraph1.Append(run1);

            // Text goes into the active cell if there is one, and otherwise straight into the
            // body. The table is appended to the body only by WriteEndDocTable. Any paragraph
            // written while a table is open but no cell is active therefore lands before that
            // table. This includes paragraphs written before the first WriteDocTableCell and
            // paragraphs written after a cell dropped as merged.
            if (writingCell != null)
            {
                writingCell.Append(paragraph1);
                isExistCellText = true;
            }
            else
            {
                documentBody.Append(paragraph1);
            }

            return true;

        }

        /// <summary>
        /// Row and column counts of the table being built, as passed to WriteStartDocTable.
        /// </summary>
        private int writingTableRow = 0;
        private int writingTableColums = 0;

        /// <summary>
        /// writingTable, writingRow and writingCell are each built detached and attached to their
        /// parent only when closed: the cell by CloseTableCell, the row by CloseTableRow, and the
        /// table by WriteEndDocTable.
        /// </summary>
        private Table writingTable = null;
        private TableRow writingRow = null;
        private TableCell writingCell = null;

        /// <summary>
        /// 1-based, row-major number of the most recently started cell, counted across the whole
        /// table and not reset per row. WriteEndDocTable resets it to 0. Cells dropped as merged
        /// still advance it, so it stays aligned with the Combi positions.
        /// </summary>
        private int writingCellCount = 0;
        /// <summary>
        /// Set once a paragraph has gone into the current cell. CloseTableCell uses it to decide
        /// whether an empty paragraph is needed.
        /// </summary>
        private bool isExistCellText = false;
        private int writingTableWidth = 0;
        /// <summary>
        /// The same merge data in two layouts: writingCellCombi is the caller's flat array, and
        /// writingRowCellCombi is a [row, column] copy. An entry of 0 means the cell is not merged.
        /// A non-zero entry is the 1-based number of the merge block's top-left cell, and every
        /// cell of the block carries that number.
        /// </summary>
        private ushort[,] writingRowCellCombi = null;
        private ushort[] writingCellCombi = null;

        /// <summary>
        /// プレビュー文書に表を書き込む開始処理
        /// </summary>
        /// <param name="row">表の行数</param>
        /// <param name="colums">表の列数</param>
        /// <param name="width">表の幅[twips単位]</param>
        /// <param name="Combi">セルの結合状態[北左優先、通し番号で左上0]</param>
        /// <returns>実行結果</returns>
        [DispId(4)]
        public bool WriteStartDocTable(int row, int colums, int width, ushort[] Combi)
        {
            // Starting a table while another is open first ends the open one, so the earlier table
            // is appended to the body.
            if (writingTable != null)
            {
                WriteEndDocTable();
            }

            writingTableWidth = width;

            // Combi is read row-major and must hold at least row × colums entries. A shorter array
            // throws IndexOutOfRangeException in this copy loop.
            if (Combi != null)
            {
                writingCellCombi = Combi;
                writingRowCellCombi = new ushort[row, colums];
                for (int r = 0; r < row; r++)
                {
                    for (int c = 0; c < colums; c++)
                    {
                        writingRowCellCombi[r, c] = Combi[(r * colums) + c];
                    }
                }
            }
            else
            {
                writingCellCombi = null;
                writingRowCellCombi = null;
            }

            writingTableRow = row;
            writingTableColums = colums;

            writingTable = new Table();
            TableProperties tblProperties = new TableProperties();
            // "a3" is the "Table Grid" style built in GenerateStyleDefinitionsPart1Content, which
            // gives single borders on all edges.
            TableStyle tableStyle = new TableStyle() { Val = "a3" };
            tblProperties.Append(tableStyle);

            TableWidth tableWidth = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
            tblProperties.Append(tableWidth);

            writingTable.Append(tblProperties);

            // Counts, for each row, the cells that are unmerged (0) or that start a block (their
            // entry equals their own number), and keeps the highest count. Example with 2 × 3 and
            // Combi {1,1,0, 0,0,0}: row 1 gives 2 (cell 2 is covered), row 2 gives 3, so the grid
            // gets 3 columns. If no row counts any cell, the fallback uses colums.
            int maxColumnCont = 0;
            if (writingRowCellCombi != null)
            {
                int currentRowCount = 0;
                for (int r = 0; r < writingTableRow; r++)
                {
                    currentRowCount = 0;
                    for (int c = 0; c < writingTableColums; c++)
                    {
                        int currentCell = (r * writingTableColums) + c + 1;
                        if ((writingRowCellCombi[r, c] == 0) || (currentCell == writingRowCellCombi[r, c]))
                        {
                            currentRowCount++;
                        }
                    }
                    if (maxColumnCont < currentRowCount)
                    {
                        maxColumnCont = currentRowCount;
                    }
                }
            }
            if (maxColumnCont <= 0)
            {
                maxColumnCont = colums;
            }
            TableGrid tableGrid = new TableGrid();

            for (int i = 0; i < maxColumnCont; i++)
            {
                // Every grid column gets width / colums with integer division, even when fewer
                // grid columns are emitted. Example: width 10000 with 3 columns gives "3333" each.
                GridColumn gridColumn = new GridColumn() { Width = (writingTableWidth / colums).ToString() };
                tableGrid.Append(gridColumn);
            }
            writingTable.Append(tableGrid);


            return true;
        }

        /// <summary>
        /// プレビュー文書に表の行を書き込む開始処理
        /// </summary>
        /// <returns>実行結果</returns>
        [DispId(5)]
        public bool WriteDocTableRow()
        {
            //1行前のデータが残っていたらクローズ処理を行う
            CloseTableRow();

            // The new row is not yet in the table; the next WriteDocTableRow or WriteEndDocTable
            // attaches it.
            writingRow = new TableRow();

            return true;
        }
        /// <summary>
        /// The open cell is closed first so it lands in this row before the row is attached. A row
        /// that received no cells is still appended.
        /// </summary>
        protected void CloseTableRow()
        {
            CloseTableCell();
            if ((writingRow != null) && (writingTable != null))
            {
                writingTable.Append(writingRow);
                writingRow = null;
            }
        }

        /// <summary>
        /// プレビュー文書に表のセルを書き込む開始処理
        /// </summary>
        /// <param name="width">セルの幅[twips単位]</param>
        /// <returns>実行結果</returns>
        [DispId(6)]
        public bool WriteDocTableCell(int width)
        {
            // Finishes the previous cell, which attaches it to the row, before this cell is
            // started.
            CloseTableCell();

            writingCellCount++;
            writingCell = new TableCell();

            // Cell width
            TableCellProperties tablecellProperty = new TableCellProperties();
            // A positive width is taken as twips (Dxa). Zero or a negative value gives an
            // automatic width.
            if (width > 0)
            {
                TableCellWidth tableCellWidth = new TableCellWidth() { Width = width.ToString(), Type = TableWidthUnitValues.Dxa };
                tablecellProperty.Append(tableCellWidth);
            }
            else
            {
                TableCellWidth tableCellWidth = new TableCellWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
                tablecellProperty.Append(tableCellWidth);
            }

            //結合設定
            bool isColumsMerge = false;
            // Merge handling runs only when Combi was given and this cell's entry is non-zero.
            // isColumsMerge starts as "covered by a span to its left, drop the cell". Each branch
            // below that keeps the cell clears it.
            if ((writingRowCellCombi != null) && (writingCellCombi != null) && (writingCellCombi[writingCellCount - 1] != 0))
            {
                isColumsMerge = true;
                int rowCount = 0;
                int columCount = 0;
                // Turns the running cell number into a 1-based row and column. Example with 3
                // columns: cell 5 gives row 2, column 2.
                calcRowColum(writingCellCount, ref rowCount, ref columCount);

                bool isCorMerge = false;

                // This cell is a block's top-left corner. Example with 3 columns and Combi {1,1,0,
                // 1,1,0}: cell 1 gets GridSpan 2 here and, further down, VerticalMerge Restart
                // because cell 4 shares its number. Cell 2 then matches the left-neighbour test
                // and is dropped.
                if ((ushort)writingCellCount == writingCellCombi[writingCellCount - 1])    //結合の始点から作図する
                {
                    int combiCellCount = countSideCombiCell(columCount);

                    if (combiCellCount > 1)
                    {
                        GridSpan gridSpan = new GridSpan() { Val = combiCellCount };
                        tablecellProperty.Append(gridSpan);
                        isColumsMerge = false;
                    }
                }
                else if ((columCount >= 2) && (writingCellCombi[writingCellCount - 1] == writingCellCombi[writingCellCount - 2]))    //列結合終了により作図する
                {
                    // The left neighbour in the same row has the same number, so a GridSpan
                    // already covers this cell. The vertical checks are skipped and the cell is
                    // dropped below.
                    isCorMerge = true;
                }

                //ほかの結合規則に反する場合は行う
                if (!isCorMerge)
                {
                    //上の行と結合しているところがある
                    if ((writingCellCount - writingTableColums >= 1) && (writingCellCombi[writingCellCount - 1] == writingCellCombi[writingCellCount - writingTableColums - 1]))
                    {
                        // The cell above shares the number, so this is a continuation of a
                        // vertical merge. The loop walks up one row at a time while the entries
                        // keep the block's number. If it reaches the block's top-left cell number,
                        // it repeats the span on this row, counted from this row's own entries. In
                        // the example above, cell 4 gets a continuing VerticalMerge and GridSpan
                        // 2, and cell 5 is dropped.
                        VerticalMerge verticalMerge = new VerticalMerge();
                        tablecellProperty.Append(verticalMerge);

                        // 上の行に向かって結合の始点を探す
                        for (int i = writingCellCount; i >= 0; i -= writingTableColums)
                        {
                            if (i == writingCellCombi[writingCellCount - writingTableColums - 1]) //結合の始点が見つかった
                            {
                                int combiCellCount = countSideCombiCell(columCount);

                                if (combiCellCount > 1)
                                {
                                    GridSpan gridSpan = new GridSpan() { Val = combiCellCount };
                                    tablecellProperty.Append(gridSpan);
                                }
                            }
                            else if ((i > 0) && (writingCellCombi[i - 1] != writingCellCombi[writingCellCount - writingTableColums - 1]))
                            {
                                break;
                            }
                        }
                        isColumsMerge = false;

                    }
                    else if ((rowCount + 1 <= writingTableRow) && (writingCellCombi[writingCellCount - 1] == writingCellCombi[writingCellCount + writingTableColums - 1]))
                    {
                        // The cell below shares the number and there is no matching cell above, so
                        // a vertical merge starts here. The rowCount + 1 <= writingTableRow test
                        // keeps the lookup one row down inside the array.
                        VerticalMerge verticalMerge = new VerticalMerge() { Val = MergedCellValues.Restart };
                        tablecellProperty.Append(verticalMerge);
                        isColumsMerge = false;
                    }
                }
            }

            writingCell.Append(tablecellProperty);

            // A dropped cell is never attached to the row. Text written next goes to the body,
            // because writingCell is null.
            if (isColumsMerge)
            {
                writingCell = null;
            }

            return true;
        }

        /// <summary>
        /// Counts how many consecutive cells, starting at the current one, share its merge number
        /// within the current row. The result is at least 1. The loop runs at most colums −
        /// existColumn times, so it never reads past the row's last entry. Example: entries {1,1,0}
        /// at column 1 give 2.
        /// </summary>
        private int countSideCombiCell(int existColumn)
        {
            int combiCellCount = 1;
            int loop = 1;
            for (int i = existColumn; i < writingTableColums; i++)
            {
                if (writingCellCombi[writingCellCount - 1] != writingCellCombi[(writingCellCount - 1) + loop])
                {
                    break;
                }
                combiCellCount++;
                loop++;
            }
            return combiCellCount;
        }

        /// <summary>
        /// Row is the ceiling of cellCount / colums, and column is cellCount reduced into
        /// 1..colums. Example with 4 columns: cell 8 gives row 2, column 4. A cellCount beyond row
        /// × colums returns false and leaves the ref values as they were.
        /// </summary>
        protected bool calcRowColum(int cellCount, ref int row, ref int column)
        {
            if (writingTableRow * writingTableColums < cellCount)
            {
                return false;
            }
            row = cellCount / writingTableColums;
            if ((cellCount % writingTableColums) > 0)
            {
                row = row + 1;
            }
            column = cellCount;
            while (column > writingTableColums)
            {
                column = column - writingTableColums;
            }
            return true;
        }
        /// <summary>
        /// Does nothing unless a table, a row and a cell are all open. It is called by each new
        /// cell, each new row and WriteEndDocTable.
        /// </summary>
        protected void CloseTableCell()
        {
            if (writingTable == null)
            {
                return;
            }
            if (writingRow == null)
            {
                return;
            }
            if (writingCell == null)
            {
                return;
            }
            if (isExistCellText == false)
            {
                // Every table cell must contain a paragraph. Because writingCell is still set at
                // this point, this empty paragraph goes into the cell.
                WriteDocParagraphText("");
            }
            writingRow.Append(writingCell);
            writingCell = null;
            isExistCellText = false;
        }

        /// <summary>
        /// プレビュー文書に表を書き込む終了処理
        /// </summary>
        /// <returns>実行結果</returns>
        [DispId(7)]
        public bool WriteEndDocTable()
        {
            // Attaches the last cell and row, then the table, to the body. Without an open table
            // it only resets the counters below and returns true.
            if (writingTable != null)
            {
                CloseTableCell();

                CloseTableRow();

                documentBody.Append(writingTable);
            }
            // Clearing writingCellCount restarts the cell numbering for the next table.
            // writingRowCellCombi and writingTableRow are set again by the next
            // WriteStartDocTable.
            writingTable = null;
            writingCellCombi = null;
            writingTableColums = 0;
            writingCellCount = 0;

            return true;
        }


        /// <summary>
        /// <para>styleDefinitionsPart1コンテンツを生成する</para>
        /// </summary>
        /// <param name="styleDefinitionsPart1">スタイル定義パーツ</param>
        private void GenerateStyleDefinitionsPart1Content(StyleDefinitionsPart styleDefinitionsPart1)
        {
            // Builds the style part: document defaults, table style "a1" and table style "a3",
            // with "a3" based on "a1".
            DocumentFormat.OpenXml.Wordprocessing.Styles styles1 = new DocumentFormat.OpenXml.Wordprocessing.Styles();

            DocumentFormat.OpenXml.Wordprocessing.DocDefaults docDefaults1 = new DocumentFormat.OpenXml.Wordprocessing.DocDefaults();

            DocumentFormat.OpenXml.Wordprocessing.RunPropertiesDefault runPropertiesDefault1 = new DocumentFormat.OpenXml.Wordprocessing.RunPropertiesDefault();

            DocumentFormat.OpenXml.Wordprocessing.RunPropertiesBaseStyle runPropertiesBaseStyle1 = new DocumentFormat.OpenXml.Wordprocessing.RunPropertiesBaseStyle();
            DocumentFormat.OpenXml.Wordprocessing.RunFonts runFonts1 = new DocumentFormat.OpenXml.Wordprocessing.RunFonts() { AsciiTheme = DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorHighAnsi, HighAnsiTheme = DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorHighAnsi, EastAsiaTheme = DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorEastAsia, ComplexScriptTheme = DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorBidi };
            // Kern's value is in half-points, so kerning starts at 1 pt. Font size "21" is
            // half-points, which is 10.5 pt. The complex-script size "22" is 11 pt.
            DocumentFormat.OpenXml.Wordprocessing.Kern kern1 = new DocumentFormat.OpenXml.Wordprocessing.Kern() { Val = 2U };
            DocumentFormat.OpenXml.Wordprocessing.FontSize fontSize1 = new DocumentFormat.OpenXml.Wordprocessing.FontSize() { Val = "21" };
            DocumentFormat.OpenXml.Wordprocessing.FontSizeComplexScript fontSizeComplexScript1 = new DocumentFormat.OpenXml.Wordprocessing.FontSizeComplexScript() { Val = "22" };
            DocumentFormat.OpenXml.Wordprocessing.Languages languages1 = new DocumentFormat.OpenXml.Wordprocessing.Languages() { Val = "en-US", EastAsia = "ja-JP", Bidi = "ar-SA" };

            runPropertiesBaseStyle1.Append(runFonts1);
            runPropertiesBaseStyle1.Append(kern1);
            runPropertiesBaseStyle1.Append(fontSize1);
            runPropertiesBaseStyle1.Append(fontSizeComplexScript1);
            runPropertiesBaseStyle1.Append(languages1);

            runPropertiesDefault1.Append(runPropertiesBaseStyle1);

            DocumentFormat.OpenXml.Wordprocessing.ParagraphPropertiesDefault paragraphPropertiesDefault1 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphPropertiesDefault();

            docDefaults1.Append(runPropertiesDefault1);
            docDefaults1.Append(paragraphPropertiesDefault1);

            DocumentFormat.OpenXml.Wordprocessing.Style style1 = new DocumentFormat.OpenXml.Wordprocessing.Style() { Type = DocumentFormat.OpenXml.Wordprocessing.StyleValues.Table, StyleId = "a1", Default = true };

            DocumentFormat.OpenXml.Wordprocessing.StyleTableProperties styleTableProperties1 = new DocumentFormat.OpenXml.Wordprocessing.StyleTableProperties();

            DocumentFormat.OpenXml.Wordprocessing.TableCellMarginDefault tableCellMarginDefault1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellMarginDefault();
            DocumentFormat.OpenXml.Wordprocessing.TopMargin topMargin1 = new DocumentFormat.OpenXml.Wordprocessing.TopMargin() { Width = "0", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };
            // Cell margins are 108 twips (5.4 pt) left and right and zero top and bottom. Style a3
            // repeats these values.
            DocumentFormat.OpenXml.Wordprocessing.TableCellLeftMargin tableCellLeftMargin1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellLeftMargin() { Width = 108, Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthValues.Dxa };
            DocumentFormat.OpenXml.Wordprocessing.BottomMargin bottomMargin1 = new DocumentFormat.OpenXml.Wordprocessing.BottomMargin() { Width = "0", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };
            DocumentFormat.OpenXml.Wordprocessing.TableCellRightMargin tableCellRightMargin1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellRightMargin() { Width = 108, Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthValues.Dxa };

            tableCellMarginDefault1.Append(topMargin1);
            tableCellMarginDefault1.Append(tableCellLeftMargin1);
            tableCellMarginDefault1.Append(bottomMargin1);
            tableCellMarginDefault1.Append(tableCellRightMargin1);
            DocumentFormat.OpenXml.Wordprocessing.TableIndentation tableIndentation1 = new DocumentFormat.OpenXml.Wordprocessing.TableIndentation() { Width = 0, Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };

            styleTableProperties1.Append(tableIndentation1);
            styleTableProperties1.Append(tableCellMarginDefault1);
            DocumentFormat.OpenXml.Wordprocessing.StyleName styleName1 = new DocumentFormat.OpenXml.Wordprocessing.StyleName() { Val = "Normal Table" };
            DocumentFormat.OpenXml.Wordprocessing.SemiHidden semiHidden1 = new DocumentFormat.OpenXml.Wordprocessing.SemiHidden();
            DocumentFormat.OpenXml.Wordprocessing.UnhideWhenUsed unhideWhenUsed1 = new DocumentFormat.OpenXml.Wordprocessing.UnhideWhenUsed();

            style1.Append(styleName1);
            style1.Append(semiHidden1);
            style1.Append(unhideWhenUsed1);
            style1.Append(styleTableProperties1);

            // Style "a3" is the one WriteStartDocTable sets on every table.
            DocumentFormat.OpenXml.Wordprocessing.Style style2 = new DocumentFormat.OpenXml.Wordprocessing.Style() { Type = DocumentFormat.OpenXml.Wordprocessing.StyleValues.Table, StyleId = "a3" };
            DocumentFormat.OpenXml.Wordprocessing.StyleName styleName2 = new DocumentFormat.OpenXml.Wordprocessing.StyleName() { Val = "Table Grid" };
            DocumentFormat.OpenXml.Wordprocessing.BasedOn basedOn1 = new DocumentFormat.OpenXml.Wordprocessing.BasedOn() { Val = "a1" };

            DocumentFormat.OpenXml.Wordprocessing.StyleTableProperties styleTableProperties2 = new DocumentFormat.OpenXml.Wordprocessing.StyleTableProperties();

            DocumentFormat.OpenXml.Wordprocessing.TableBorders tableBorders1 = new DocumentFormat.OpenXml.Wordprocessing.TableBorders();
            // Border Size is in eighths of a point, so 4 draws a 0.5 pt single line on each outer
            // and inner edge.
            DocumentFormat.OpenXml.Wordprocessing.TopBorder topBorder1 = new DocumentFormat.OpenXml.Wordprocessing.TopBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };
            DocumentFormat.OpenXml.Wordprocessing.LeftBorder leftBorder1 = new DocumentFormat.OpenXml.Wordprocessing.LeftBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };
            DocumentFormat.OpenXml.Wordprocessing.BottomBorder bottomBorder1 = new DocumentFormat.OpenXml.Wordprocessing.BottomBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };
            DocumentFormat.OpenXml.Wordprocessing.RightBorder rightBorder1 = new DocumentFormat.OpenXml.Wordprocessing.RightBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };
            DocumentFormat.OpenXml.Wordprocessing.InsideHorizontalBorder insideHorizontalBorder1 = new DocumentFormat.OpenXml.Wordprocessing.InsideHorizontalBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };
            DocumentFormat.OpenXml.Wordprocessing.InsideVerticalBorder insideVerticalBorder1 = new DocumentFormat.OpenXml.Wordprocessing.InsideVerticalBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Color = "auto", Size = 4U, Space = 0U };

            tableBorders1.Append(topBorder1);
            tableBorders1.Append(leftBorder1);
            tableBorders1.Append(bottomBorder1);
            tableBorders1.Append(rightBorder1);
            tableBorders1.Append(insideHorizontalBorder1);
            tableBorders1.Append(insideVerticalBorder1);

            DocumentFormat.OpenXml.Wordprocessing.TableCellMarginDefault tableCellMarginDefault2 = new DocumentFormat.OpenXml.Wordprocessing.TableCellMarginDefault();
            DocumentFormat.OpenXml.Wordprocessing.TopMargin topMargin2 = new DocumentFormat.OpenXml.Wordprocessing.TopMargin() { Width = "0", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };
            DocumentFormat.OpenXml.Wordprocessing.TableCellLeftMargin tableCellLeftMargin2 = new DocumentFormat.OpenXml.Wordprocessing.TableCellLeftMargin() { Width = 108, Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthValues.Dxa };
            DocumentFormat.OpenXml.Wordprocessing.BottomMargin bottomMargin2 = new DocumentFormat.OpenXml.Wordprocessing.BottomMargin() { Width = "0", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };
            DocumentFormat.OpenXml.Wordprocessing.TableCellRightMargin tableCellRightMargin2 = new DocumentFormat.OpenXml.Wordprocessing.TableCellRightMargin() { Width = 108, Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthValues.Dxa };

            tableCellMarginDefault2.Append(topMargin2);
            tableCellMarginDefault2.Append(tableCellLeftMargin2);
            tableCellMarginDefault2.Append(bottomMargin2);
            tableCellMarginDefault2.Append(tableCellRightMargin2);
            DocumentFormat.OpenXml.Wordprocessing.TableIndentation tableIndentation2 = new DocumentFormat.OpenXml.Wordprocessing.TableIndentation() { Width = 0, Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa };

            styleTableProperties2.Append(tableBorders1);
            styleTableProperties2.Append(tableCellMarginDefault2);
            styleTableProperties2.Append(tableIndentation2);

            style2.Append(styleName2);
            style2.Append(basedOn1);
            style2.Append(styleTableProperties2);

            styles1.Append(docDefaults1);
            styles1.Append(style1);
            styles1.Append(style2);

            // Sets the built tree as the part's root, which makes it the content the package saves
            // for this part.
            styleDefinitionsPart1.Styles = styles1;
        }
    }
}
