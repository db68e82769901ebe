using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// The estimate picker of the IT service module. IT estimates are DEVIZE rows too, so the
    /// list and the returned selected_deviz are those of SearchDevize.
    /// </summary>
    public class SearchDevizeIt : SearchDevize
    {
        public SearchDevizeIt(FbConnection vfdbcon, VFUtils vfu) : base(vfdbcon, vfu)
        {
            Text = "Cautare devize IT";
        }
    }
}
