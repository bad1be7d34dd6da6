/*
 * Reads every news type through the caller-supplied iBATIS mapper, returning each row as
 * MstNewsTypeModels.
 */
using System.Collections.Generic;
using System.Web;
using IBatisNet.DataMapper;
using ElnoFen.Models.Mst;

namespace ElnoFen.DAO.Mst
{
    /// <summary>
    /// MstNewsTypeDAO describes the operation of MstNewsType
    /// </summary>
    public class MstNewsTypeDAO : BaseDAO
    {
        public MstNewsTypeDAO(ISqlMapper _mapper)
        {
            mapper = _mapper;
        }
        public IList<MstNewsTypeModels> GetAll()
        {
            // The literal "A" is the statement's parameter object; what it selects is decided by
            // the mapped SQL.
            return mapper.QueryForList<MstNewsTypeModels>("Master.getAllNewsType", "A");
        }

    }
}
