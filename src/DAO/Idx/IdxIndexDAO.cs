/*
 * Imports index values from uploaded Excel workbooks and reads them back as tables or chart
 * series, all through iBATIS statements in the "Idx" map. ReadIndexFile stores the upload, hands
 * its first worksheet to ExcelIndexReaderUtils, and passes each parsed value to SaveIndex, which
 * updates a matching row or inserts a new one. GetIndexList first asks GetTimeList for the
 * formatted times, then queries rows whose value columns line up with those times by position.
 * Time format and precision come from the index type through MstIndexTypeDAO, with Resource
 * defaults when no type is found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using IBatisNet.DataMapper;
using ElnoFen.DAO.Mst;
using ElnoFen.DAO.Utils;
using ElnoFen.Models.Chart;
using ElnoFen.Models.Idx;
using ElnoFen.Models.Mst;
using ElnoFen.Models.Sys;
using ElnoFen.Utils;
using log4net;
using OfficeOpenXml;

namespace ElnoFen.DAO.Idx
{
    /// <summary>
    /// Index DAO impl class.
    /// </summary>
    public class IdxIndexDAO : BaseDAO
    {
        /// <summary>
        /// Logger.    
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(IdxIndexDAO).Name);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_mapper"></param>
        public IdxIndexDAO(ISqlMapper _mapper)
        {
            // The mapper is kept in the BaseDAO field, and every statement in this class runs
            // through it.
            this.mapper = _mapper;
        } //End of Constructor

        /// <summary>
        /// Read Excel file.
        /// </summary>
        /// <param name="indexFileUpload">file param.</param>
        /// <param name="userSession"></param>
        /// <param name="uploadFolder"></param>
        public void ReadIndexFile(IndexFileUploadModels indexFileUpload, SysUserModels userSession, String uploadFolder)
        {
            try
            {
                if (indexFileUpload.indexFile != null)
                {
                    ExcelIndexReaderUtils excelReader = new ExcelIndexReaderUtils();
                    // A millisecond timestamp is put in front of the client's base name, so
                    // repeated uploads of the same file don't overwrite each other. The extension
                    // is always forced to .xlsx so that ExcelPackage can open the file.
                    String path = Path.Combine(uploadFolder, DateTime.Now.ToString("yyMMddHHmmssfff") + Path.GetFileNameWithoutExtension(indexFileUpload.indexFile.FileName) + ".xlsx");
                    indexFileUpload.indexFile.SaveAs(path);
                    // An empty client file name ends the import with the empty-file message before
                    // any parsing is done.
                    if (StringUtils.IsEmpty(indexFileUpload.indexFile.FileName))
                    {
                        indexFileUpload.errorMessage = Resource.MsgErrEmptyFile;
                        return;
                    }
                    FileInfo excelFile = new FileInfo(path);
                    using (ExcelPackage package = new ExcelPackage(excelFile))
                    {
                        // In this library's 1-based collection, index 1 is the first worksheet.
                        ExcelWorksheet worksheet = package.Workbook.Worksheets[1];
                        String errorMsg = String.Empty;

                        // On any parse problem the reader returns null and sets errorMsg. In that
                        // case nothing is saved and the reader's message becomes the upload error.
                        IList<IdxIndexModels> indexList = excelReader.GetIndexFromExcel(worksheet, mapper, out errorMsg);
                        if (!StringUtils.IsEmpty(errorMsg))
                        {
                            indexFileUpload.errorMessage = errorMsg;
                        }
                        if (indexList != null)
                        {
                            // The first save that fails stops the loop. Later values are not
                            // attempted, and the generic failure message replaces any earlier one.
                            for (int i = 0; i < indexList.Count; i++)
                            {
                                IdxIndexModels index = indexList[i];
                                try
                                {
                                    this.SaveIndex(index, userSession);
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.StackTrace);
                                    indexFileUpload.errorMessage = Resource.MsgFailed;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Success is reported only when neither the reader nor a save set an error. This
                // also happens when no file was attached at all.
                if (StringUtils.IsEmpty(indexFileUpload.errorMessage))
                {
                    indexFileUpload.infoMessage = Resource.MsgSuccess;
                }
            }
            catch (Exception e)
            {
                // Any failure outside the per-value saves, such as writing the file, opening the
                // package or reading the sheet, replaces the message with the generic upload
                // error.
                Console.WriteLine(e.StackTrace);
                indexFileUpload.errorMessage = Resource.MsgErrUploadExcelFile;
            }
        }//End of ReadIndexFile

        /// <summary>
        /// Save Index.
        /// </summary>
        /// <param name="index">IdxIndexModels.</param>
        /// <param name="userSession"></param>
        private void SaveIndex(IdxIndexModels index, SysUserModels userSession)
        {
            IDictionary<String, Object> param = new Dictionary<String, Object>();
            String format = Resource.DateFormat;
            String displayTimeFormat = Resource.DateFormat;
            int precision = Int32.Parse(Resource.Precision);
            MstIndexTypeDAO mstIndexTypeDAO = new MstIndexTypeDAO(mapper);
            // The index type decides the time format used to match an existing row. An unknown
            // type skips matching entirely.
            MstIndexTypeModels indexTypeIn = mstIndexTypeDAO.GetIndexType(index.indexTypeCode);
            if (indexTypeIn != null)
            {
                displayTimeFormat = indexTypeIn.displayTimeFormat;
                format = indexTypeIn.typeTimeFormat;
                precision = indexTypeIn.precisionField;

                // A stored row is matched by code, type, seqNo and the time formatted with the
                // type's typeTimeFormat. displayTimeFormat must be an integer string, because
                // Int32.Parse throws otherwise.
                param.Add("indexCode", index.indexCode);
                param.Add("indexTypeCode", index.indexTypeCode);
                param.Add("seqNo", index.seqNo);
                param.Add("indexTime", index.indexTime.ToString(format));
                param.Add("displayTimeFormat", Int32.Parse(displayTimeFormat));
                Hashtable indexHashTable = (Hashtable)mapper.QueryForObject("Idx.selectIndex", param);
                // The uploader is recorded as both creator and updater. Status "A" is the same
                // active flag that MstIndexDAO filters on.
                index.updatedBy = userSession.userCode;
                index.createdBy = userSession.userCode;
                index.indexStatus = "A";

                // No match means the whole model is inserted. Otherwise only the value and
                // updatedBy are written, keyed by the match parameters already in param.
                if (indexHashTable == null)
                {
                    mapper.Insert("Idx.insertIndex", index);
                }
                else
                {
                    param.Add("indexField", index.indexField);
                    param.Add("updatedBy", index.updatedBy);
                    mapper.Update("Idx.updateIndex", param);
                }
            }
            else
            {
                // When the type is unknown, the value is inserted without checking for an existing
                // row.
                mapper.Insert("Idx.insertIndex", index);
            }
        }//End of SaveIndex

        /// <summary>
        /// Get Index List
        /// </summary>
        /// <param name="indexTypeCode"></param>
        /// <param name="indexCode"></param>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public IDictionary<String, Object> GetIndexList(String indexTypeCode, string indexCode, DateTime fromTime, DateTime toTime, string limit)
        {
            IDictionary<String, Object> param = new Dictionary<String, Object>();
            // Resource.DateFormat is also parsed as an int at the timeFormat step, so the default
            // must be numeric as well.
            String displayTimeFormat = Resource.DateFormat;
            int precision = Int32.Parse(Resource.Precision);
            // With an empty type code the query gets no type filter and the Resource defaults are
            // kept.
            if (!StringUtils.IsEmpty(indexTypeCode))
            {
                param.Add("indexTypeCode", indexTypeCode);
                MstIndexTypeDAO mstIndexTypeDAO = new MstIndexTypeDAO(mapper);
                MstIndexTypeModels indexTypeIn = mstIndexTypeDAO.GetIndexType(indexTypeCode);
                if (indexTypeIn != null)
                {
                    displayTimeFormat = indexTypeIn.displayTimeFormat;
                    precision = indexTypeIn.precisionField;
                }
            }
            if (!StringUtils.IsEmpty(indexCode))
            {
                param.Add("indexCode", indexCode);
            }
            // Both bounds are always passed here, sentinels included, unlike GetTimeList, which
            // drops them.
            param.Add("fromTime", fromTime);
            param.Add("toTime", toTime);
            if (!StringUtils.IsEmpty(limit))
            {
                param.Add("limit", limit);
            }

            // The times must be fetched first: they are sent to Idx.getIndex as an array, and each
            // result column is mapped back to them by position.
            IList<string> timeList = GetTimeList(indexTypeCode, indexCode, fromTime, toTime, limit, displayTimeFormat);
            log.Debug("Application loaded successfully.");

            param.Add("timeFormat", Int32.Parse(displayTimeFormat));
            param.Add("precision", precision);
            param.Add("timeList", timeList.ToArray());
            IList<ArrayList> indexList = mapper.QueryForList<ArrayList>("Idx.getIndex", param);

            IList<IDictionary<string, string>> resultList = new List<IDictionary<string, string>>();
            foreach (ArrayList list in indexList)
            {
                IDictionary<string, string> row = new Dictionary<string, string>();
                for (int i = 0; i < list.Count; i++)
                {
                    String index = list[i].ToString();
                    // Column 0 holds the index name, and column i belongs to timeList[i-1].
                    // Example: times ["T1","T2"] and row ["Gold",1.5,1.7] give
                    // {IndexName:"Gold","T1":"1.5","T2":"1.7"}.
                    if (i == 0)
                    {
                        row.Add(Resource.IndexName, index);
                    }
                    else
                    {
                        // If two columns map to the same time label, the first value is kept.
                        if (!row.ContainsKey(timeList[i - 1]))
                        {
                            row.Add(timeList[i - 1], index);
                        }
                    }
                }
                resultList.Add(row);
            }

            IDictionary<String, Object> result = new Dictionary<String, Object>();
            // The name heading is prepended only after the loop, because the loop relies on
            // timeList[0] being the first time. Afterwards the header order matches each body
            // row's keys.
            timeList.Insert(0, Resource.IndexName);
            result.Add("header", timeList);
            result.Add("body", resultList);
            return result;
        }//End of GetIndexList

        /// <summary>
        /// Get Time List.
        /// </summary>
        /// <param name="indexTypeCode"></param>
        /// <param name="indexCode"></param>
        /// <param name="fromTime"></param>
        /// <param name="toTime"></param>
        /// <param name="limit"></param>
        /// <param name="timeFormat"></param>
        /// <returns></returns>
        private IList<string> GetTimeList(string indexTypeCode, string indexCode, DateTime fromTime, DateTime toTime, string limit, string timeFormat)
        {
            IDictionary<String, Object> param = new Dictionary<String, Object>();
            // The caller's format is sent as an int, so it must be a numeric string.
            param.Add("timeFormat", Int32.Parse(timeFormat));
            if (!StringUtils.IsEmpty(indexTypeCode))
            {
                param.Add("indexTypeCode", indexTypeCode);
            }
            if (!StringUtils.IsEmpty(indexCode))
            {
                param.Add("indexCode", indexCode);
            }
            // The MinValue and MaxValue sentinels stand for open bounds and are left out of the
            // query.
            if (fromTime != DateTime.MinValue)
            {
                param.Add("fromTime", fromTime);
            }
            if (toTime != DateTime.MaxValue)
            {
                param.Add("toTime", toTime);
            }
            if (!StringUtils.IsEmpty(limit))
            {
                param.Add("limit", limit);
            }
            IList<Hashtable> timeHashtableList = mapper.QueryForList<Hashtable>("Idx.getTime", param);

            IList<String> timeList = new List<String>();
            foreach (Hashtable timeTable in timeHashtableList)
            {
                // Each row must carry "formated_time". The query's row order becomes the column
                // order in GetIndexList.
                timeList.Add(timeTable["formated_time"].ToString());
            }
            return timeList;
        }//End of GetTimeList

        /// <summary>
        /// Get Index List Chart
        /// </summary>
        /// <param name="indexCode"></param>
        /// <returns></returns>
        public IList<IndexChartModels> GetIndexListChart(String indexCode)
        {
            IList<IndexChartModels> indexList = null;

            // The chart query is keyed only by index code, so the type code is looked up from it
            // to find the format and precision.
            String indexTypeCode = (String) mapper.QueryForObject("Idx.getIndexTypeCode", indexCode);

            IDictionary<String, Object> param = new Dictionary<String, Object>();
            String displayTimeFormat = Resource.DateFormat;
            int precision = Int32.Parse(Resource.Precision);
            if (!StringUtils.IsEmpty(indexTypeCode))
            {
                param.Add("indexTypeCode", indexTypeCode);
                MstIndexTypeDAO mstIndexTypeDAO = new MstIndexTypeDAO(mapper);
                MstIndexTypeModels indexTypeIn = mstIndexTypeDAO.GetIndexType(indexTypeCode);
                if (indexTypeIn != null)
                {
                    displayTimeFormat = indexTypeIn.displayTimeFormat;
                    precision = indexTypeIn.precisionField;
                }
            }
            // Clearing param drops the type code. Only the display format and precision from the
            // lookup carry over.
            param.Clear();

            param.Add("indexCode", indexCode);
            // seqNo 0 selects the row that carried the index name on import, as
            // ExcelIndexReaderUtils numbers continuation rows from 1.
            param.Add("seqNo", 0);
            param.Add("timeFormat", Int32.Parse(displayTimeFormat));
            param.Add("precision", precision);
            indexList = mapper.QueryForList<IndexChartModels>("Idx.getIndexByCode", param);

            return indexList;
        }//End of GetIndexListChart

        /// <summary>
        /// Delete all index.
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllIndex()
        {
            IDictionary<String, Object> param = new Dictionary<String, Object>();
            // An empty parameter map gives the statement no filter. The method always returns
            // true, and failures surface as exceptions.
            mapper.Delete("Idx.deleteIndex", param);
            return true;
        }
    }
}
