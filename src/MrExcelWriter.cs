/*
 * Writes a one-sheet .xlsx workbook with the Open XML SDK for COM callers, who must call
 * WriteDocOpen first and WriteDocClose last. Between them, text outside a table becomes one-cell
 * rows. Tables are built from WriteStartDocTable, WriteDocTableRow and WriteDocTableCell calls,
 * and their text is buffered in cellText until the next cell, row or table-end call flushes it
 * into writingRow. The shared counters currentRowNo and currentColumnNo place every cell. Merge
 * ranges come from a row-major group array given at table start, and column widths come from the
 * widest Shift_JIS text per column. WriteDocClose attaches everything to the worksheet and saves.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;


namespace MrOfficeWriter
{
    /// <summary>
    /// Registered for COM with a fixed class GUID and a ProgId, so scripts can create it by name.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the methods
    /// through IMrOffice, and the DispId attributes fix their dispatch numbers for late binding.
    /// </summary>
    [Guid("6F545806-F168-4DFD-8B53-7199C8A0CBA7"), ComVisible(true), ClassInterface(ClassInterfaceType.None), ProgId("MrOfficeWriter.ExcelWriter")]
    public class MrExcelWriter : IMrOffice
    {
        //“Sheet”で始まったときに大体、自分の名前の短さを入ったときに等号制約で
        //済むようにかくために、セルの横幅の最小数として入れてます。
        private const int minimumLength = 9;

        //ドキュメントのパス
        protected string docSavePath = "";
        //一時保存のパス
        protected string tmpdocSavePath = "";

        /// <summary>
        /// Package opened by WriteDocOpen. It is null before opening and after WriteDocClose or a
        /// failed open, and every part below hangs off it.
        /// </summary>
        protected SpreadsheetDocument spreadSheetDocument;
        /// <summary>
        /// Workbook part of that package; CreateSheet asks it for the relationship id of
        /// worksheetPart.
        /// </summary>
        protected WorkbookPart workbookpart;
        /// <summary>
        /// Sheets list of the workbook, where CreateSheet appends one Sheet entry per call.
        /// </summary>
        protected Sheets sheets;

        //シート番号
        protected int currentSheetNo = 1;
        //行数
        protected int currentRowNo = 1;
        //列数
        protected char currentColumnNo = 'A'; 

        /// <summary>
        /// The single worksheet that all output goes to, added under relationship id "rId1".
        /// </summary>
        protected WorksheetPart worksheetPart;
        /// <summary>
        /// Rows collected while writing. It stays detached from the worksheet until WriteDocClose
        /// appends it, so that it follows the column list in element order.
        /// </summary>
        protected SheetData sheetData;
        
        /// <summary>
        /// True between WriteStartDocTable and WriteEndDocTable; it makes WriteDocParagraphText
        /// buffer text into the current cell instead of writing a row of its own.
        /// </summary>
        private bool isTableWriting = false;
        /// <summary>
        /// 1-based, row-major number of the cell most recently opened in the current table, used to
        /// index the merge group array; WriteEndDocTable resets it to 0.
        /// </summary>
        private int writingCellCount = 0;
        /// <summary>
        /// Table size as passed to WriteStartDocTable; calcRowColum and the merge scan in
        /// WriteDocTableCell use it to turn a cell number into a table row and column.
        /// </summary>
        private int writingTableRow = 0;
        private int writingTableColums = 0;

        //結合規制を入れている２次元の配列を保持する
        private ushort[,] writingRowCellCombi;
        //結合規制を入れている１次元の配列を保持する
        private ushort[] writingCellCombi;
        //セルの横幅の長さリストを保持するため
        private System.Collections.ArrayList mostLargCellWidths = new System.Collections.ArrayList();
        //ROWの要素
        private Row writingRow;
        //結合セルの要素
        private MergeCells currentTableMergeCells = new MergeCells();
        

        //行
        private bool isTableRowWriting = false;
        //列
        private bool isTableCellWriting = false;
        //セルの中の文字列
        private string cellText = "";
        //セルのスタイル番号
        private UInt32 cellStyleIndex = 1;

        //Microsoft Excelのplugin作るための、Login関数
        public MrExcelWriter()
        {
            // Initializer also registers the code-page encodings that width measuring in
            // WriteDocParagraphText relies on.
            Initializer();
        }

        //Microsoft Excelのplugin作るための、*Login関数
        ~MrExcelWriter()
        {
        }

        //初期化関数
        protected void Initializer()
        {
            //filePath初期化
            docSavePath = "";
            //tempファイルとして保存する場所は、テンポラリフォルダら辺にする
            tmpdocSavePath = System.IO.Path.GetTempPath();
            // Fallback path in the system temp folder; WriteDocOpen replaces it with the caller's
            // path.
            tmpdocSavePath += "__temp.xlsx";
            // On .NET Core and later only a few encodings are built in, so without this provider
            // Encoding.GetEncoding("Shift_JIS") in WriteDocParagraphText would throw.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }


        //1つ目の発動用主な関数、WriteDocOpen
        //入力で何も入ってなかったら、新規作成ということで、
        //次の、WriteDocClose の中に入れられるかもしれない（※）ので、typと同じく保持しておく。

        //COMから呼び出してる時は、[DispId(...)]属性を入れること！

        [DispId(1)]
        public bool WriteDocOpen(string filePath)
        {
            // The package is created directly at the caller's path, because the temp path from
            // Initializer is overwritten on the next line.
            docSavePath = filePath;
            tmpdocSavePath = docSavePath;

            try
            {
                spreadSheetDocument = SpreadsheetDocument.Create(tmpdocSavePath, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook);

                workbookpart = spreadSheetDocument.AddWorkbookPart();
                workbookpart.Workbook = new Workbook();

                sheets = workbookpart.Workbook.AppendChild<Sheets>(new Sheets());

                worksheetPart = workbookpart.AddNewPart<WorksheetPart>("rId1");
                worksheetPart.Worksheet = new Worksheet();
                // CreateSheet needs both sheets and worksheetPart to be set, so it can only run
                // here after both exist. It registers the part as Sheet1 with SheetId 1 and
                // advances currentSheetNo to 2.
                CreateSheet();

                // SheetData is kept apart from the Worksheet until WriteDocClose, because
                // sheetFormatPr and cols must come before it in the worksheet and their contents
                // are only known at the end.
                sheetData = new SheetData();

                //Style用のWorkbookPart
                WorkbookStylesPart workbookStylesPart1 = workbookpart.AddNewPart<WorkbookStylesPart>("rId5");
                // The styles part supplies the twelve cell formats that the StyleIndex values 1
                // and 11 set in CloseTableCell refer to.
                GenerateWorkbookStylesPart1Content(workbookStylesPart1);
            }
            catch
            {
                // On any failure the half-built package is disposed and the field cleared, so the
                // next WriteDocOpen starts from null; false reports the failure to the COM caller.
                if( spreadSheetDocument != null )
                {
                    spreadSheetDocument.Dispose();
                }
                spreadSheetDocument = null;
                return false;
            }
            return true;
        }

        //クローズ用自動記録関数
        [DispId(2)]
        public bool WriteDocClose()
        {
            //シートのサイズを決める
            SheetFormatProperties sheetFormatProperties = new SheetFormatProperties() { DefaultRowHeight = 13.5D, DyDescent = 0.15D };
            // Builds the worksheet in the element order SpreadsheetML requires (sheetFormatPr,
            // cols, sheetData, mergeCells) and then saves by disposing. Rows of an open table stay
            // in writingRow and reach sheetData only through CloseTableRow, so WriteEndDocTable
            // has to be called before this for a table's last row to appear.
            worksheetPart.Worksheet.Append(sheetFormatProperties);

            // The cols element is written only when some table text was measured, since the schema
            // does not allow an empty cols element.
            if( mostLargCellWidths.Count>0 )
            {
                int index = 1;
                Columns writeColumns = new Columns();
                foreach (int value in mostLargCellWidths)
                {
                    // Each list entry becomes one column whose Min and Max are both its 1-based
                    // position, so entry 0 sizes column A and entry 2 sizes column C.
                    Column c = new Column()
                    {
                        Min = (UInt32)index,    //写し始めるセルの位置を示す
                        Max = (UInt32)index,    //最後のセルの位置を示す
                        Width = (int)mostLargCellWidths[index-1],    //このセルに格納される文字の数
                        CustomWidth = true
                    };
                    writeColumns.Append(c);
                    ++index;
                }
                worksheetPart.Worksheet.Append(writeColumns);
            }

            //Worksheetのbody
            if (sheetData != null && worksheetPart.Worksheet != null)
            {
                worksheetPart.Worksheet.Append(sheetData);
            }

            //結合セル
            if (currentTableMergeCells != null && currentTableMergeCells.Count != null && currentTableMergeCells.Count > 0)
            {
                // Merge cells follow sheetData as the schema orders them. A fresh MergeCells is
                // made because the appended one now has a parent and cannot be appended again.
                worksheetPart.Worksheet.Append(currentTableMergeCells);
                currentTableMergeCells = new MergeCells();
            }

            if (spreadSheetDocument != null)
            {
                // Disposing the package writes all parts to the file at docSavePath and closes it.
                spreadSheetDocument.Dispose();
            }
            // Per-document state is reset so the same instance can open another workbook with
            // WriteDocOpen, starting again at Sheet1, row 1, column A.
            workbookpart = null;
            sheets = null;
            currentSheetNo = 1;
            worksheetPart = null;
            sheetData = null;
            currentRowNo = 1;
            currentColumnNo = 'A';
            spreadSheetDocument = null;
            mostLargCellWidths.Clear();

            return true;
        }

        //ドキュメント保存用Sheet設定用関数
        //Sheetをappendするだけの関数にしている
        //関数は最後まで入るとtrue
        protected bool CreateSheet()
        {
            // Links worksheetPart into the workbook as a Sheet entry named from currentSheetNo,
            // for example Sheet1 with SheetId 1. It then increments the counter so a later call
            // would give Sheet2, and returns false without any change if sheets or worksheetPart
            // is missing.
            if (sheets == null || worksheetPart == null)
            {
                return false;
            }
            Sheet sheet = new Sheet() { Id = workbookpart.GetIdOfPart(worksheetPart), SheetId = (UInt32)currentSheetNo, Name = "Sheet" + currentSheetNo.ToString() };
            sheets.Append(sheet);
            currentSheetNo++;
            return true;
        }

        /// <summary>
        /// Outside a table, each call writes a new row with one string cell at the current column
        /// and row, then advances the row, so two calls on a fresh document fill A1 and A2. Inside
        /// a table the text is only buffered and measured, and the cell itself is built later by
        /// CloseTableCell.
        /// </summary>
        [DispId(3)]
        public bool WriteDocParagraphText(string text)
        {
            //私が思う、一番かしこいやり方。
            //テーブルの中では、Wordと同じく、エクセルでも表の欄が１の一行を書き終わったら、
            if (!isTableWriting)
            {
                //OpenXmlのメモ
                //一応、RowにリストされているセルはCellにはリストされない。
                //ただし、CellはすべてRowにリストされるべきものっぽいかな。

                //Rowのオブジェクトを生成
                Row row = new Row();
                //セルのオブジェクトを生成
                Cell cell = new Cell()
                {
                    DataType = CellValues.String,
                    CellReference = currentColumnNo.ToString() + currentRowNo.ToString(),
                    CellValue = new CellValue(text)
                };

                //セルをRowに入れる
                row.Append(cell);
                //ここdocCloseで適用
                sheetData.Append(row);
                // Paragraph rows and closed table rows share currentRowNo, so a paragraph after a
                // table lands on the row just below it.
                currentRowNo++;
            }
            else
            {
                //SpeadSheets Write Detail
                //Write1 : Table(row, col)...WriteStartDocTable
                //Write2 : 改ページRow...WriteDocTableRow
                //Write3 : 改ページCol...WriteDocTableCell
                //Write4 : 文字挿入

                //Write4(WRITE)部分

                //テーブルの文字列を挿入するため用のもの
                if (!String.IsNullOrEmpty(cellText) && cellText[cellText.Length - 1] != '\n')
                    cellText += '\n';
                // Successive texts in one cell are joined by a single line feed, which is not
                // doubled when the buffer already ends with one; for example, "ab" then "cd" gives
                // "ab\ncd". CloseTableCell later turns such an inner line feed into the wrapping
                // style 11.
                cellText += text;

                // The Shift_JIS byte count serves as a display width: Japanese full-width
                // characters take two bytes and ASCII characters one, so "abc" counts 3 and three
                // kanji count 6. Only the new text is measured, not the joined buffer.
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                //エンコード
                int length = enc.GetByteCount(text);

                //セルの幅に入る最大値を調べるための部分
                // 1 - 最小限書ける文字数未満にしない。
                if (length < minimumLength)
                    length = minimumLength;

                //2 - 入れなければならない文字数よりcellの横幅が小さい場合は上書きをする
                int columnIndex = currentColumnNo - 'A';
                // The list holds one width per column starting at A, indexed by currentColumnNo -
                // 'A'; an existing entry only ever grows.
                if (columnIndex < mostLargCellWidths.Count)
                {
                    if ( (int)mostLargCellWidths[columnIndex] < length)
                    {
                        mostLargCellWidths[columnIndex] = length;
                    }
                }
                else
                {
                    // Columns before this one that have no entry are padded with minimumLength so
                    // the index lines up. For example, with 1 entry and column D (index 3),
                    // entries 1 and 2 get 9 and entry 3 gets the measured length.
                    for (int i = mostLargCellWidths.Count; i != columnIndex; ++i)
                        mostLargCellWidths.Add(minimumLength);
                    mostLargCellWidths.Add( length );
                }
            }
            return true;
        }

        //テーブル書き込み開始用関数
        [DispId(4)]
        public bool WriteStartDocTable(int row, int colums, int width, UInt16[] Combi)
        {
            //tableのカウントが残ったままで、次の挿入の準備をしなければならない場合は、
            //tableのカウントを終わらせる関数のほうに入って、ページの中を開けておく。
            if (isTableWriting == true)
            {
                // A table still open is closed first, flushing its pending cell and row, so the
                // new table starts on a fresh row at column A.
                WriteEndDocTable();
            }

                 
            // Combi is read row-major, one entry per cell, and needs at least row × colums
            // entries. Cells sharing a nonzero number form one merge group, and the first cell
            // must hold its own 1-based cell number for WriteDocTableCell to merge it. With null,
            // no cells are merged.
            if (Combi != null)
            {
                writingCellCombi = Combi;
                writingRowCellCombi = new UInt16[row, colums];
                for (int i = 0; i < row; i++)
                {
                    for (int j = 0; j < colums; j++)
                    {
                        // Entry i*colums+j becomes row i, column j (0-based); with 3 columns,
                        // Combi[4] lands in [1,1].
                        writingRowCellCombi[i, j] = Combi[i * colums + j];
                    }
                }
            }
            else
            {
                writingCellCombi = null;
                writingRowCellCombi = null;
            }
            //内部に保持されている変数の書き換え
            writingTableRow = row;
            writingTableColums = colums;
            // From here on WriteDocParagraphText only buffers text. WriteDocTableRow must come
            // before the first WriteDocTableCell, since CloseTableCell appends to writingRow.
            isTableWriting = true;
            return true;
        }

        //Rowの終わりの通知(WordのWriteDocTableRowに相当)
        [DispId(5)]
        public bool WriteDocTableRow()
        {
            // Each call ends the previous row, and through it the previous cell, then starts a new
            // empty row. The first call of a table has nothing to close because isTableRowWriting
            // is still false.
            CloseTableRow();
            //Rowの新規作成
            writingRow = new Row();
            
            isTableRowWriting = true;

            return true;
        }

        //改行用クローズタグ設置用関数
        protected void CloseTableRow()
        {
            //テーブルの中にセルが残れないようにここは必ず初期化しておくこと
            CloseTableCell();

            // The pending cell is flushed into writingRow first, because the cell has to be in the
            // row before the row is appended to sheetData.
            if (isTableRowWriting == false)
            {
                return;
            }

            //改行させる
            //改行幅を移行させる
            currentColumnNo = 'A';
            // The next row starts again at column A, which the merge end reference in
            // WriteDocTableCell also assumes.
            currentRowNo++;
            isTableRowWriting = false;
            if (writingRow != null)
            {
                //彼らは1つの列を表しているものなので、dcoCloseで書かれる
                sheetData.Append(writingRow);
                writingRow = null;
            }

        }

        //Normalでのcellカウント(WordのWriteDocTableCellに相当)
        [DispId(6)]
        public bool WriteDocTableCell(int width)
        {
            //クローズタグ入れるなど１つのテーブルをクローズさせなければならない可能がある
            //このことは、最後の挿入があったことになってCloseTableCellしなかったら、
            //CloseTableCellをintterruptしてもいいと思うのでは???
            CloseTableCell();

            //改め、writingしていくなかで一番大きい値が行数を指示している結果は
            //文字がはいった場合は一番大きいvalueを持っていないと
            //横列が5桁で6ＷＯＲＤなどの、５より長いワードを入るとして、
            //5よりちいさいから規制されてしまい結果が出力されないなどのことになるから注意すること
            // One entry per column, so only a column not yet in the list adds one.
            if (mostLargCellWidths.Count <= currentColumnNo - 'A')
                mostLargCellWidths.Add(minimumLength);

            //この書く落ちて。Writeしたセルの数を一度挿入すると大きくなっていく
            writingCellCount++;
            //tableで実際に書き込みを始めていくことを表す
            isTableCellWriting = true;

            //もし、入力されているのが、結合いら間のものなら、ここを実行する
            if( writingRowCellCombi != null && writingCellCombi != null && writingCellCombi[ writingCellCount - 1 ] != 0 )
            {
                //POINTSの高さはROW! WIDTHがCOL!なので注意！

                //ExcelのWRITE

                //CombiのノードのIntの番号でアライメントが取れる仕組みの
                //SETのリストをwritingCellCombiに格納するとします。
                //そこから、縦で結合する時は、217の文字列で結合するものとして、
                //問題ないようにかくとして、横列に持っている情報はこっちにしかないので、
                //つまり、WriteDocTableCell(int width)内で挿入していくのかが珍しくない

                //これより，　writingRowColumnCombi[writingTableRow][writingTableColums]に連続しているところを
                //一つのxmlタグで作ることが理想的である．

                //アルゴリズム＆メモo
                    //今入っているセルの位置を出力可能な部分に変換する関数を作る。
                    //そこから結合される最後の配列の位置を出力可能な位置に変換し、結合させる。

                //一次元配列に直した値より何巻め、何列めと算出する関数の生成
                int writingCellCountRow = 0;
                // A merge is written only from the first cell of its group, the one whose Combi
                // value equals its own cell number. Later cells carry that same number, which
                // differs from their own, so they add nothing. The forward scan keeps the last
                // later cell with the same value as the bottom-right corner.
                int writingCellCountColumn = 0;
                // Rows and columns here are 1-based within the table; the start cell's row is used
                // only to measure how many rows down the end cell lies.
                calcRowColum( writingCellCount, ref writingCellCountRow, ref writingCellCountColumn);

                //該当するセルが規制より多かったらライトしない
                if( (ushort)writingCellCount == writingCellCombi[writingCellCount - 1] )
                {
                    //xmlタグで書けるかどうかを出力
                    int nextWritingCellCount = 0;

                    //縦で同じものがあれば、書く
                    for( int i=writingCellCount; i<writingTableRow*writingTableColums; ++i )
                    {
                        // Every later cell is scanned, not only adjacent ones, and the last match
                        // wins; Combi 1,0,1,0 in a 2×2 table gives 3 for cell 1.
                        if( writingCellCombi[writingCellCount-1] == writingCellCombi[i] )
                            nextWritingCellCount = i + 1;
                    }

                    //結合のセルが入っていれば
                    if (nextWritingCellCount > 0)
                    {
                        //今入っているセルの位置を出力可能な部分に変換する関数を作る。
                        //そこから結合される最後の配列の位置を出力可能な位置に変換し、結合させる。
                        int nextWritingCellCountRow = 0;
                        int nextWritingCellCountColumn = 0;
                        calcRowColum(nextWritingCellCount, ref nextWritingCellCountRow, ref nextWritingCellCountColumn);

                        // The end column letter is counted from A, and the end row is the current
                        // sheet row plus the table-row distance. In the 2×2 example, cell 1 is at
                        // row 1, column 1 and cell 3 at row 2, column 1, so with currentRowNo 5
                        // the range is A5:A6; Combi 1,1,0,0 would give A5:B5.
                        string combiEndReference = (char)('A' + (nextWritingCellCountColumn - 1)) + (currentRowNo + (nextWritingCellCountRow - writingCellCountRow)).ToString();

                        //DrawingsMLの段落列を作る
                        //一回一回Writeでappendするたびにタグが新しくできて
                        //段落をながく入れられないこと対策で、適宜挿入を起こす
                        currentTableMergeCells.Append(
                            new MergeCell()
                            {
                                Reference = currentColumnNo.ToString() + currentRowNo.ToString() + ":" + combiEndReference
                            }
                        );
                        //MergeCelのカウント入れる
                        if (currentTableMergeCells.Count == null)
                            currentTableMergeCells.Count = new DocumentFormat.OpenXml.UInt32Value(1U);
                        else
                            currentTableMergeCells.Count = (uint)currentTableMergeCells.Count + 1;
                    }
                }
            }

            // The cell stays open and keeps collecting text until the next cell, row or table-end
            // call closes it.
            return true;
        }

        //横列中、結合セルの記載数を調べる関数
        private int countSideCombiCell(int existColumn)
        {
            // Counts the cells from the current one rightward that share its Combi value, starting
            // at 1 for the current cell and stopping at the first differing entry. The loop runs
            // at most writingTableColums - existColumn times, so with 4 columns, existColumn 1 and
            // values 5,5,5,0 from the current cell, it returns 3.
            int countedCombi = 1;
            int countColumn = 1;
            for (int i=existColumn; i<writingTableColums; ++i )
            {
                //ここの横列の書き換えは、結合開始番号が横列の結合開始番号と違ったら、
                //引用符を外す
                if (writingCellCombi[writingCellCount - 1] != writingCellCombi[writingCellCount - 1 + countColumn])
                    break;

                //結合のセルが入っていれば
                countedCombi++;
                countColumn++;
            }

            return countedCombi;
        }

        //1次元配列に直した値より、何巻め、何列めと算出する関数
        protected bool calcRowColum( int cellCount, ref int row, ref int column )
        {
            // Turns a 1-based row-major cell number into a 1-based table row and column; with 3
            // columns, cell 5 gives row 2 (5/3 is 1, and the remainder 2 adds one) and column 2. A
            // number past row × colums returns false and leaves both outputs unchanged.
            if (writingTableRow*writingTableColums < cellCount)
                return false;
            
            row = cellCount / writingTableColums;
            if (cellCount % writingTableColums > 0)
                row = row + 1;
            column = cellCount;
            // Subtracting only while column is greater than the column count keeps the result in
            // 1..colums, so cell 6 of 3 columns gives 3 where a plain modulo would give 0.
            while (column>writingTableColums)
            {
                column = column - writingTableColums;
            }
            return true;
        }

        //改列の終わりを記載する関数
        protected void CloseTableCell()
        {
            //なぜ書いた？セルの中に格納する文字が存在したらWriteを行うようにしているとみて問題ないかな。
            if (isTableCellWriting == false)
            {
                // Does nothing unless WriteDocTableCell opened a cell. Otherwise it turns the
                // buffered text into a string cell at the current column and row, appends it to
                // writingRow, resets the buffer and the style, and moves one column right.
                return;
            }

            // Only the first line feed is checked, and style 11 (all borders, wrapped) is chosen
            // only when it is neither the first nor the last character. So "ab\ncd" gives 11,
            // while "ab\n" and "\nab" keep style 1.
            int next = cellText.IndexOf('\n', 0);
            if (next > 0)
            {
                if (cellText.Length-1 > next)
                {
                    //今にもページが開いている時に行うこと
                    cellStyleIndex = 11;
                }
            }
            //セルの新規作成
            Cell cell = new Cell()
            {
                DataType = CellValues.String,                                      //列の文字列格納タイプ(文字列のタイプのことよ？)
                CellReference = currentColumnNo.ToString() + currentRowNo.ToString(),//現在の行番号
                CellValue = new CellValue(cellText),                             //セルの文字列

                //シートに直接書き込む文字の装飾(文字のスタイルのことよ？)
                //下記関数内で作成しているCellFormatの格納順の番号
                //(0 )(罫線なし)
                //(1 )(四辺細線)
                //(2 )(上・左細線)
                //(3 )(上のみ細線)
                //(4 )(上・右細線)
                //(5 )(左のみ細線)
                //(6 )(罫線なし)
                //(7 )(右のみ細線)
                //(8 )(下・左細線)
                //(9 )(下のみ細線)
                //(10)(下・右細線)
                //(11)(四辺細線、折り返しあり)
                StyleIndex = cellStyleIndex
            };

            //列をRowの中に格納
            writingRow.Append(cell);

            // The style returns to 1 (four thin borders), so each cell is judged on its own text.
            cellText = "";
            cellStyleIndex = 1;

            //一個右に移動
            currentColumnNo++;

            // Clearing the flag means a second close without a new WriteDocTableCell adds no
            // duplicate cell.
            isTableCellWriting = false;

        }

        //closeタグ全体閉じるための関数(全体のページを閉じて、次のページ開くために必要な部分を閉じる)
        [DispId(7)]
        public bool WriteEndDocTable()
        {
            // The cell is closed before the row, because the open cell must be in writingRow
            // before the row goes to sheetData. Clearing the merge arrays and the counter makes
            // the next table number its cells from 1; the row and column counters stay where
            // CloseTableRow left them.
            CloseTableCell();
            CloseTableRow();
            writingRowCellCombi = null;
            writingCellCombi = null;
            writingCellCount = 0;
            isTableWriting = false;

            return true;
        }




        //外部構造(型など、式)のファイル更新関数 (堅苦しいのが嫌で下から上にもってきた)
        private void GenerateWorkbookStylesPart1Content(WorkbookStylesPart workbookStylesPart1)
        {
            // Builds the stylesheet that StyleIndex values refer to: one font, one fill, ten
            // borders and twelve cell formats, every format vertically centred. Each Count matches
            // the number of children appended, so adding a border or format means raising its
            // Count too.
            Stylesheet stylesheet1 = new Stylesheet();

            Fonts fonts1 = new Fonts() { Count = 1U, KnownFonts = true };

            Font font1 = new Font();
            FontSize fontSize1 = new FontSize() { Val = 11D };
            Color color1 = new Color() { Theme = 1U };
            // Every cell format uses FontId 0, so this 11-point font with charset 128 (Shift_JIS)
            // is the font of every cell.
            FontName fontName1 = new FontName() { Val = "ＭＳ Ｐゴシック" };
            FontFamilyNumbering fontFamilyNumbering1 = new FontFamilyNumbering() { Val = 2 };
            FontCharSet fontCharSet1 = new FontCharSet() { Val = 128 };
            FontScheme fontScheme1 = new FontScheme() { Val = FontSchemeValues.Minor };

            font1.Append(fontSize1);
            font1.Append(color1);
            font1.Append(fontName1);
            font1.Append(fontFamilyNumbering1);
            font1.Append(fontCharSet1);
            font1.Append(fontScheme1);

            fonts1.Append(font1);

            Fills fills1 = new Fills() { Count = 1U };

            Fill fill1 = new Fill();
            PatternFill patternFill1 = new PatternFill() { PatternType = PatternValues.None };

            fill1.Append(patternFill1);

            fills1.Append(fill1);

            // The append order further down, not the variable names, decides each border's
            // BorderId.
            Borders borders1 = new Borders() { Count = 10U };

            Border border1 = new Border();
            LeftBorder leftBorder1 = new LeftBorder();
            RightBorder rightBorder1 = new RightBorder();
            TopBorder topBorder1 = new TopBorder();
            BottomBorder bottomBorder1 = new BottomBorder();
            DiagonalBorder diagonalBorder1 = new DiagonalBorder();

            border1.Append(leftBorder1);
            border1.Append(rightBorder1);
            border1.Append(topBorder1);
            border1.Append(bottomBorder1);
            border1.Append(diagonalBorder1);

            Border border2 = new Border();

            LeftBorder leftBorder2 = new LeftBorder() { Style = BorderStyleValues.Thin };
            Color color2 = new Color() { Auto = true };

            leftBorder2.Append(color2);

            RightBorder rightBorder2 = new RightBorder() { Style = BorderStyleValues.Thin };
            Color color3 = new Color() { Auto = true };

            rightBorder2.Append(color3);

            TopBorder topBorder2 = new TopBorder() { Style = BorderStyleValues.Thin };
            Color color4 = new Color() { Auto = true };

            topBorder2.Append(color4);

            BottomBorder bottomBorder2 = new BottomBorder() { Style = BorderStyleValues.Thin };
            Color color5 = new Color() { Auto = true };

            bottomBorder2.Append(color5);

            border2.Append(leftBorder2);
            border2.Append(rightBorder2);
            border2.Append(topBorder2);
            border2.Append(bottomBorder2);
            border2.Append(new DiagonalBorder());

            Border border3 = new Border();

            TopBorder topBorder3 = new TopBorder() { Style = BorderStyleValues.Thin };
            Color color6 = new Color() { Auto = true };

            topBorder3.Append(color6);

            LeftBorder leftBorder3 = new LeftBorder() { Style = BorderStyleValues.Thin };
            Color color7 = new Color() { Auto = true };

            leftBorder3.Append(color7);

            border3.Append(leftBorder3);
            border3.Append(new RightBorder());
            border3.Append(topBorder3);
            border3.Append(new BottomBorder());
            border3.Append(new DiagonalBorder());

            Border border7 = new Border();

            TopBorder topBorder5 = new TopBorder() { Style = BorderStyleValues.Thin };
            Color color14 = new Color() { Auto = true };

            topBorder5.Append(color14);

            border7.Append(new LeftBorder());
            border7.Append(new RightBorder());
            border7.Append(topBorder5);
            border7.Append(new BottomBorder());
            border7.Append(new DiagonalBorder());

            Border border4 = new Border();

            TopBorder topBorder4 = new TopBorder() { Style = BorderStyleValues.Thin };
            Color color8 = new Color() { Auto = true };

            topBorder4.Append(color8);

            RightBorder rightBorder4 = new RightBorder() { Style = BorderStyleValues.Thin };
            Color color9 = new Color() { Auto = true };

            rightBorder4.Append(color9);

            border4.Append(new LeftBorder());
            border4.Append(rightBorder4);
            border4.Append(topBorder4);
            border4.Append(new BottomBorder());
            border4.Append(new DiagonalBorder());

            Border border8 = new Border();

            LeftBorder leftBorder5 = new LeftBorder() { Style = BorderStyleValues.Thin };
            Color color15 = new Color() { Auto = true };

            leftBorder5.Append(color15);

            border8.Append(leftBorder5);
            border8.Append(new RightBorder());
            border8.Append(new TopBorder());
            border8.Append(new BottomBorder());
            border8.Append(new DiagonalBorder());

            Border border9 = new Border();

            RightBorder rightBorder6 = new RightBorder() { Style = BorderStyleValues.Thin };
            Color color16 = new Color() { Auto = true };

            rightBorder6.Append(color16);

            border9.Append(new LeftBorder());
            border9.Append(rightBorder6);
            border9.Append(new TopBorder());
            border9.Append(new BottomBorder());
            border9.Append(new DiagonalBorder());

            Border border5 = new Border();

            BottomBorder bottomBorder3 = new BottomBorder() { Style = BorderStyleValues.Thin };
            Color color10 = new Color() { Auto = true };

            bottomBorder3.Append(color10);

            LeftBorder leftBorder4 = new LeftBorder() { Style = BorderStyleValues.Thin };
            Color color11 = new Color() { Auto = true };

            leftBorder4.Append(color11);

            border5.Append(leftBorder4);
            border5.Append(new RightBorder());
            border5.Append(new TopBorder());
            border5.Append(bottomBorder3);
            border5.Append(new DiagonalBorder());

            Border border10 = new Border();

            BottomBorder bottomBorder5 = new BottomBorder() { Style = BorderStyleValues.Thin };
            Color color17 = new Color() { Auto = true };

            bottomBorder5.Append(color17);

            border10.Append(new LeftBorder());
            border10.Append(new RightBorder());
            border10.Append(new TopBorder());
            border10.Append(bottomBorder5);
            border10.Append(new DiagonalBorder());

            Border border6 = new Border();
            BottomBorder bottomBorder4 = new BottomBorder() { Style = BorderStyleValues.Thin };
            Color color12 = new Color() { Auto = true };

            bottomBorder4.Append(color12);

            RightBorder rightBorder5 = new RightBorder() { Style = BorderStyleValues.Thin };
            Color color13 = new Color() { Auto = true };

            rightBorder5.Append(color13);

            border6.Append(new LeftBorder());
            border6.Append(rightBorder5);
            border6.Append(new TopBorder());
            border6.Append(bottomBorder4);
            border6.Append(new DiagonalBorder());

            // The append order sets BorderId: 0 none, 1 all sides, 2 top and left, 3 top, 4 top
            // and right, 5 left, 6 right, 7 bottom and left, 8 bottom, 9 bottom and right.
            borders1.Append(border1);
            borders1.Append(border2);
            borders1.Append(border3);
            borders1.Append(border7);
            borders1.Append(border4);
            borders1.Append(border8);
            borders1.Append(border9);
            borders1.Append(border5);
            borders1.Append(border10);
            borders1.Append(border6);

            CellStyleFormats cellStyleFormats1 = new CellStyleFormats() { Count = 1U };
            CellFormat cellFormat1 = new CellFormat() { NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U };
            Alignment alignment1 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat1.Append(alignment1);

            cellStyleFormats1.Append(cellFormat1);

            // The append order of these formats is the StyleIndex used by cells. Indexes 0 to 5
            // use the BorderId of the same number, index 6 uses BorderId 0, indexes 7 to 10 use
            // BorderIds 6 to 9, and index 11 repeats BorderId 1 with wrapping.
            CellFormats cellFormats1 = new CellFormats() { Count = 12U };

            CellFormat cellFormat2 = new CellFormat() { BorderId = 0U, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment2 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat2.Append(alignment2);

            CellFormat cellFormat3 = new CellFormat() { BorderId = 1U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment3 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat3.Append(alignment3);

            CellFormat cellFormat4 = new CellFormat() { BorderId = 2U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment4 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat4.Append(alignment4);

            CellFormat cellFormat5 = new CellFormat() { BorderId = 3U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment5 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat5.Append(alignment5);

            CellFormat cellFormat6 = new CellFormat() { BorderId = 4U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment6 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat6.Append(alignment6);

            CellFormat cellFormat7 = new CellFormat() { BorderId = 5U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment7 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat7.Append(alignment7);

            CellFormat cellFormat8 = new CellFormat() { BorderId = 0U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment8 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat8.Append(alignment8);

            CellFormat cellFormat9 = new CellFormat() { BorderId = 6U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment9 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat9.Append(alignment9);

            CellFormat cellFormat10 = new CellFormat() { BorderId = 7U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment10 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat10.Append(alignment10);

            CellFormat cellFormat11 = new CellFormat() { BorderId = 8U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment11 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat11.Append(alignment11);

            CellFormat cellFormat12 = new CellFormat() { BorderId = 9U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };
            Alignment alignment12 = new Alignment() { Vertical = VerticalAlignmentValues.Center };

            cellFormat12.Append(alignment12);

            // Same all-sides border as format 1 plus WrapText, so text joined with line feeds in
            // one cell shows on several lines; CloseTableCell selects it as index 11.
            CellFormat cellFormat13 = new CellFormat() { BorderId = 1U, ApplyBorder = true, NumberFormatId = 0U, FontId = 0U, FillId = 0U, FormatId = 0U };

            Alignment alignment13 = new Alignment();
            alignment13.Vertical = VerticalAlignmentValues.Center;
            alignment13.WrapText = true;
            cellFormat13.Append(alignment13);

            cellFormats1.Append(cellFormat2);
            cellFormats1.Append(cellFormat3);
            cellFormats1.Append(cellFormat4);
            cellFormats1.Append(cellFormat5);
            cellFormats1.Append(cellFormat6);
            cellFormats1.Append(cellFormat7);
            cellFormats1.Append(cellFormat8);
            cellFormats1.Append(cellFormat9);
            cellFormats1.Append(cellFormat10);
            cellFormats1.Append(cellFormat11);
            cellFormats1.Append(cellFormat12);
            cellFormats1.Append(cellFormat13);

            CellStyles cellStyles1 = new CellStyles() { Count = 1U };
            // The only cell style is the built-in Normal style (BuiltinId 0) under its Japanese
            // display name, pointing at style format 0.
            CellStyle cellStyle1 = new CellStyle() { Name = "標準", FormatId = 0U, BuiltinId = 0U };

            cellStyles1.Append(cellStyle1);
            TableStyles tableStyles1 = new TableStyles() { Count = 0U, DefaultTableStyle = "TableStyleMedium2", DefaultPivotStyle = "PivotStyleLight16" };

            // Children are appended in the order the stylesheet schema requires: fonts, fills,
            // borders, cellStyleXfs, cellXfs, cellStyles.
            stylesheet1.Append(fonts1);
            stylesheet1.Append(fills1);
            stylesheet1.Append(borders1);
            stylesheet1.Append(cellStyleFormats1);
            stylesheet1.Append(cellFormats1);
            stylesheet1.Append(cellStyles1);
            // Assigning the Stylesheet attaches it to the styles part, and it is written out with
            // the package when WriteDocClose disposes it.
            workbookStylesPart1.Stylesheet = stylesheet1;
        }
        
    }
}
