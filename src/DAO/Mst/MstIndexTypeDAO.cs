/*
 * Loads one index type row by code through the "Master.getIndexType" statement and copies its
 * columns into an MstIndexTypeModels.
 */
using ElnoFen.Models.Mst;
using IBatisNet.DataMapper;
using ElnoFen.Utils;
using System.Collections;

namespace ElnoFen.DAO.Mst
{
    public class MstIndexTypeDAO : BaseDAO
    {
        public MstIndexTypeDAO(ISqlMapper _mapper)
        {
            this.mapper = _mapper;
        }

        public MstIndexTypeModels GetIndexType(string indexTypeCode)
        {
            MstIndexTypeModels indexType = new MstIndexTypeModels();
            Hashtable dataHash;
            dataHash = this.mapper.QueryForObject<Hashtable>("Master.getIndexType", indexTypeCode);
            
            // When no row is found, the method returns null instead of an empty model.
            if (dataHash == null)
                return null;
            indexType.indexTypeCode = indexTypeCode;
            indexType.indexTypeName =  dataHash["index_type_name"].ToString();
            indexType.typeTimeFormat = dataHash["type_time_format"].ToString();
            indexType.displayTimeFormat = dataHash["display_time_format"].ToString();
            // Every column must be present: a missing one makes ToString throw, and a non-integer
            // precision_field makes int.Parse throw.
            indexType.precisionField =  int.Parse(dataHash["precision_field"].ToString());
            
            return indexType;
        }
    }
}
