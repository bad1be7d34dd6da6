/*
 * Base for data access classes; each subclass assigns the mapper itself, as SysUserDAO does in its
 * constructor.
 */
using IBatisNet.DataMapper;

namespace ElnoFen.DAO
{
    public class BaseDAO
    {
        protected ISqlMapper mapper;
    }
}
