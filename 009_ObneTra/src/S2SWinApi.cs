/*
 * Holds a Firebird connection, the shared VFUtils object and its own vflog instance.
 */
using FirebirdSql.Data.FirebirdClient;
namespace ObneTra
{
    public class S2SWinApi
    {
        vflog mylog;
        VFUtils vfu;
        FbConnection vfdbcon;

        public S2SWinApi(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        
    }
}
