using System;
using System.Threading;

namespace ElnoFen.DAO.Utils
{
    public class UtilsDAO
    {
        private static int sequence;

        // A code unique to this site: the prefix, the time, and a running number.
        public static string GenerateCode(string prefix)
        {
            return prefix + DateTime.Now.ToString("yyMMddHHmmss") + (Interlocked.Increment(ref sequence) % 1000).ToString("000");
        }
    }
}
