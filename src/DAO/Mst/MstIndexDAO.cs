/*
 * Resolves index master data from the "Master" statements. GetIndexCode maps a display name and
 * type to a single code, and GetIndexMasterList builds a code-to-name map for a type. Both ask
 * only for active ("A") entries, so inactive indexes behave as if absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IBatisNet.DataMapper;
using ElnoFen.Models;
using ElnoFen.Models.Mst;

namespace ElnoFen.DAO.Mst
{
    public class MstIndexDAO : BaseDAO
    {
        public MstIndexDAO(ISqlMapper _mapper)
        {
            this.mapper = _mapper;
        }

        public String GetIndexCode(String indexName, String indexTypeCode)
        {
            // Add input parameters
            Dictionary<String, Object> inputParam = new Dictionary<String, Object>();
            inputParam.Add("indexName", indexName);
            inputParam.Add("indexTypeCode", indexTypeCode);
            inputParam.Add("indexStatus", "A");

            Hashtable data = this.mapper.QueryForObject<Hashtable>("Master.getIndexMaster", inputParam);
            // Null means no active match. ExcelIndexReaderUtils treats this as an unknown index
            // name and stops the import.
            if (data == null)
                return null;
            return data["index_code"].ToString();
        }

        public Dictionary<String, String> GetIndexMasterList(String indexTypeCode)
        {
            Dictionary<String, String> result = new Dictionary<String, String>();
            // Add input parameters
            Dictionary<String, Object> inputParam = new Dictionary<String, Object>();
            inputParam.Add("indexTypeCode", indexTypeCode);
            inputParam.Add("indexStatus", "A");

            IList<Hashtable> data = this.mapper.QueryForList<Hashtable>("Master.getIndexMasterList", inputParam);
            if (data == null)
                return null;
            foreach (Hashtable h in data)
            {
                // Dictionary.Add throws if the query returns the same index_code twice.
                result.Add(h["index_code"].ToString(), h["index_name"].ToString());
            }


            return result;

        }
    }
}
