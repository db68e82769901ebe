using System.IO;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;

namespace Enterprise.Tests
{
    /// <summary>The database of the setup (config/obnetra.conf beside the programs), as the programs connect to it.</summary>
    public static class TestDb
    {
        public static FbConnection Open()
        {
            string dir = TestContext.CurrentContext.TestDirectory;
            Directory.SetCurrentDirectory(dir);
            string s = "", d = "", u = "", p = "";
            foreach (string l in File.ReadAllLines(Path.Combine(dir, "config/obnetra.conf")))
            {
                if (l.StartsWith("FBS=")) s = l.Substring(4);
                if (l.StartsWith("FBD=")) d = l.Substring(4);
                if (l.StartsWith("FBU=")) u = l.Substring(4);
                if (l.StartsWith("FBP=")) p = l.Substring(4);
            }
            var con = new FbConnection("DataSource=" + s + ";Port=3050;User=" + u + ";Password=" + p + ";Database=" + d);
            con.Open();
            return con;
        }

        public static object Scalar(FbConnection con, string sql, params object[] values)
        {
            using (var cmd = new FbCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
