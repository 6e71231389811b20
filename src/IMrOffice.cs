/*
 * Declares a COM-visible interface for writing Word documents, with calls to open, close, write
 * paragraph text, and start, fill and end tables.
 */
using System;

using System.Runtime.InteropServices; // DLL support

using Word = DocumentFormat.OpenXml.Wordprocessing; // Namespace alias


namespace MrOfficeWriter   ///< 프로젝트
{
    #region 인터페이스

    /// <summary>
    /// COM clients bind to this fixed GUID, so changing it breaks existing registrations.
    /// </summary>
    [Guid("74588609-103E-45B1-A5BA-F14D6EF43804")]
    [ComVisibleAttribute(true)]
    public interface IMrOffice
    {
        /// <summary>
        /// Late-bound callers invoke members by these DispIds, so keep them unique and stable.
        /// </summary>
        [DispId(1)]
        bool WriteDocOpen(String filePath); //-> 파일경로
        [DispId(2)]
        bool WriteDocClose();
        [DispId(3)]
        bool WriteDocParagraphText(String text);
        [DispId(4)]
        bool WriteStartDocTable(int row, int colums, int width, UInt16[] Combi);
        [DispId(5)]
        bool WriteDocTableRow();
        [DispId(6)]
        bool WriteDocTableCell(int width);
        [DispId(7)]
        bool WriteEndDocTable();
    }
    #endregion 인터페이스
}
