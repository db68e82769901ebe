using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// The estimate picker of the GSM service module. GSM estimates are DEVIZE rows too, so the
    /// list and the returned selected_deviz are those of SearchDevize.
    /// </summary>
    public class SearchDevizeGsm : SearchDevize
    {
        public SearchDevizeGsm(FbConnection vfdbcon, VFUtils vfu) : base(vfdbcon, vfu)
        {
            Text = "Cautare devize GSM";
        }
    }
}
