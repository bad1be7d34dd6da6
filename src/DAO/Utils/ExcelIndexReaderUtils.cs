/*
 * Turns a worksheet into one IdxIndexModels per value cell. Cell A1 holds the index type code. Row
 * 1 from column 2 holds times in the type's typeTimeFormat, up to a blank cell or ExcelEndChar.
 * Column A from row 2 holds index names, where a blank name continues the previous index under the
 * next sequence number. Any problem returns null with errorMsg naming the row, column and value.
 */
using System;
using System.Collections.Generic;
using OfficeOpenXml;
using ElnoFen.DAO.Mst;
using ElnoFen.Models.Idx;
using ElnoFen.Models.Mst;
using ElnoFen.Utils;
using IBatisNet.DataMapper;

namespace ElnoFen.DAO.Utils
{
    public class ExcelIndexReaderUtils
    {
        public IList<IdxIndexModels> GetIndexFromExcel(ExcelWorksheet ws, ISqlMapper mapper, out String errorMsg)
        {
            IList<IdxIndexModels> indexList = new List<IdxIndexModels>();
            errorMsg = "";
            String indexTypeCode = ws.Cell(1, 1).Value;
            MstIndexTypeDAO indexTypeDAO = new MstIndexTypeDAO(mapper);
            MstIndexTypeModels indexType = indexTypeDAO.GetIndexType(indexTypeCode);
            if (indexType == null)
            {
                errorMsg = String.Format(Resource.MsgErrIndexTypeNotExist, indexTypeCode);
                return null;
            }
            String format = indexType.typeTimeFormat;

            IList<DateTime> timeList = new List<DateTime>();
            // The time header ends at the first missing or blank cell or the end marker. Each time
            // must parse exactly in the type's format.
            for (int i = 2; ws.Cell(1, i) != null && !StringUtils.IsEmpty(ws.Cell(1, i).Value) && !ws.Cell(1, i).Value.Equals(Resource.ExcelEndChar); i++)
            {
                try
                {
                    timeList.Add(DateTime.ParseExact(ws.Cell(1, i).Value, format, null));
                }
                catch (Exception e)
                {
                    errorMsg = String.Format(Resource.MsgErrDateFormatUploadExcelFile, "1", i, ws.Cell(1, i).Value);
                    return null;
                }
            }

            MstIndexDAO indexDAO = new MstIndexDAO(mapper);
            int indexSeq = 0;
            int rowIndex = 2;
            String indexCode = "";
            List<IdxIndexModels> indexTmpList = new List<IdxIndexModels>();
            // Rows are read up to the sheet's last used row or the end marker in column A,
            // whichever comes first.
            while (rowIndex <= ws.Dimension.End.Row && !ws.Cell(rowIndex, 1).Value.Equals(Resource.ExcelEndChar))
            {
                IdxIndexModels index = new IdxIndexModels();
                // Names "Gold", blank, blank give seqNo 0, 1 and 2, all with Gold's code. A blank
                // row before any name gets an empty code.
                if (ws.Cell(rowIndex, 1) == null || StringUtils.IsEmpty(ws.Cell(rowIndex, 1).Value)) // Empty index name
                {
                    index.indexCode = indexCode;
                    indexSeq++;
                    index.seqNo = indexSeq;
                }
                else // Display index name
                {
                    // The trimmed name is looked up with an empty type code.
                    String code = indexDAO.GetIndexCode(ws.Cell(rowIndex, 1).Value.Trim(), "");
                    if (code == null)
                    {
                        errorMsg = String.Format(Resource.MsgErrNotExistIndexNameUploadExcelFile, rowIndex, 1, ws.Cell(rowIndex, 1).Value);
                        return null;
                    }
                    indexCode = code;
                    index.indexCode = indexCode;
                    index.seqNo = 0;
                    indexSeq = 0;
                }
                indexTmpList.Add(index);
                ++rowIndex;
            }

            // Entry i of the temporary list is sheet row i+2, and time j is column j+2. For
            // example, 3 rows and 4 times yield 12 models.
            for (int i = 0; i < indexTmpList.Count; i++)
            {
                IdxIndexModels tmpIndex = indexTmpList[i];
                for (int j = 0; j < timeList.Count; j++)
                {
                    IdxIndexModels index = new IdxIndexModels();
                    index.indexTypeCode = indexTypeCode.Trim();
                    index.indexCode = tmpIndex.indexCode.Trim();
                    index.seqNo = tmpIndex.seqNo;
                    index.indexTime = timeList[j];
                    try
                    {
                        // Any value cell that does not parse as a double, an empty one included,
                        // aborts the whole sheet.
                        index.indexField = Double.Parse(ws.Cell(i + 2, j + 2).Value);
                    }
                    catch (Exception e)
                    {
                        errorMsg = String.Format(Resource.MsgErrNumberFormatUploadExcelFile, i + 2, j + 2, ws.Cell(i + 2, j + 2).Value);
                        return null;
                    }
                    indexList.Add(index);
                }
            }
            return indexList;
        }



    }
}
