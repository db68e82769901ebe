using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    /// <summary>Administrator card/password check, the same dialog as the till's (admin_logged after it closes).</summary>
    public class AdminCard : DormeTro.AdminCard
    {
        public AdminCard(FbConnection vfdbcon, ObneTra.VFUtils vfu) : base(vfdbcon, vfu) { }
    }
}
