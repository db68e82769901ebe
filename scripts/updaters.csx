// Runs the programs' own database updaters once on the database of config/obnetra.conf, as their
// starts do (back office SelfUpdateWin, bar SelfUpdate, hotel SelfUpdate). Used by scripts/setup.sh.
using FirebirdSql.Data.FirebirdClient;
var conf = new System.Collections.Generic.Dictionary<string, string>();
foreach (var l in System.IO.File.ReadAllLines("config/obnetra.conf")) conf[l.Substring(0, 3)] = l.Substring(4);
var con = new FbConnection("DataSource=" + conf["FBS"] + ";Port=3050;User=" + conf["FBU"] + ";Password=" + conf["FBP"] + ";Dialect=1;Database=" + conf["FBD"]);
con.Open();
var vfu = new ObneTra.VFUtils(con);
new ObneTra.SelfUpdateWin(con, vfu).ShowDialog();
new Bar.SelfUpdate(con, vfu).DoUpdate();
new Hotel.SelfUpdate(con, new Hotel.HotelUtils(con)).DoUpdate();
con.Close();
Console.WriteLine("updaters: done");
