/*
 * Looks up a company by its fiscal code through the ANAF VAT web service and fills public string
 * fields with its name, trade register number, VAT status and address. GEtCustomerData posts the
 * code with the current date, saves the raw reply under the log folder, and strips quotes,
 * backslashes and newlines with ClearJson. It then splits the reply on commas and scans each
 * fragment for keywords, parsing address parts only while a flag set at "adresa" is on. Callers
 * read the fields after the call, and a later call on the same instance only overwrites the fields
 * its reply matches.
 */
using System;
using System.IO;
using System.Net;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using RestSharp;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Holds the parsed result of one or more lookups in public fields; nothing here resets them
    /// between calls.
    /// </summary>
    public class AnafUtils
    {
        /// <summary>
        /// Receives any exception text from GEtCustomerData.
        /// </summary>
        private vflog mylog;
        /// <summary>
        /// Supplies the API server, date and file-name formats, root path, county lookup and
        /// non-ASCII stripping.
        /// </summary>
        private VFUtils vfu;
        /// <summary>
        /// Set to true only when the reply shows "true" after the scpTVA key; no code here sets it
        /// back to false.
        /// </summary>
        public bool scpTVA = false;

        public string cui = "";
        public string cif = "";
        public string regcom = "";
        public string data = "";
        public string denumire = "";
        public string strada = "";
        public string nr = "";
        public string localitate = "";
        public string bloc = "";
        public string sc = "";
        public string ap = "";
        public string fax = "";
        public string tel = "";
        public string codpostal = "";
        public string data_inceput_ScpTVA = "";
        public string data_sfarsit_ScpTVA = "";
        public string data_anul_imp_ScpTVA = "";
        public string mesaj_ScpTVA = "";
        public string dataInceputTvaInc = "";
        public string dataSfarsitTvaInc = "";
        public string dataActualizareTvaInc = "";
        public string dataPublicareTvaInc = "";
        public string tipActTvaInc = "";
        public string statusTvaIncasare = "";
        public string dataInactivare = "";
        public string dataReactivare = "";
        public string dataPublicare = "";
        public string dataRadiere = "";
        public string statusInactivi = "";
        public string dataInceputSplitTVA = "";
        public string dataAnulareSplitTVA = "";
        public string statusSplitTVA = "";
        public string iban = "";
        /// <summary>
        /// -1 means no county was matched; GEtCustomerData falls back to the Bucuresti lookup in
        /// that case.
        /// </summary>
        public int judId = -1;


        /// <summary>
        /// The helper passed in is kept for every later lookup, and a new log is created for each
        /// instance.
        /// </summary>
        public AnafUtils(VFUtils vfu)
        {
            this.vfu = vfu;
            this.mylog = new vflog();
        }


        /// <summary>
        /// Face cerere catre static.anaf.ro si obtine datele clientului in functie de CUI
        /// </summary>
        public void GEtCustomerData(string cuiclient)
        {
            // One timestamp is used for both the request date and the log file name, so the two
            // match.
            DateTime dt = DateTime.Now;
            try
            {
                this.cui = cuiclient;
                var client = new RestClient(this.vfu.anafApiServer);
                var request = new RestRequest("PlatitorTvaRest/api/v6/ws/tva", Method.POST);
                request.RequestFormat = DataFormat.Json;
                // Builds a one-element array with the code unquoted as a number; single quotes
                // become double quotes on the next line, e.g. "123" gives [{"cui": 123,"data":
                // "..."} ].
                string jsonbody = "[{'cui': " + cuiclient + ",'data': '" + dt.ToString(this.vfu.anafdateformat) + "'} ]";
                jsonbody = jsonbody.Replace("'", "\"");
                request.AddParameter("application/json", jsonbody, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);
                // Any status other than OK leaves every field unchanged, with nothing logged.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string content = response.Content;
                    if (!Directory.Exists(this.vfu.root_path + "/log"))
                        Directory.CreateDirectory(this.vfu.root_path + "/log");
                    if (!Directory.Exists(this.vfu.root_path + "/log/tva"))
                        Directory.CreateDirectory(this.vfu.root_path + "/log/tva");
                    string filepath = this.vfu.root_path + "/log/tva/cui_" + cuiclient + "-" + dt.ToString(this.vfu.filenameformat) + ".log";
                    // AppendText would add to an existing file, so an old file with the same name
                    // is deleted first and the log holds only this reply.
                    if (File.Exists(filepath))
                        File.Delete(filepath);
                    StreamWriter sw1 = File.AppendText(filepath);
                    sw1.Write(content);
                    sw1.Close();
                    sw1.Dispose();
                    // Cleaning happens after saving, so the log keeps the raw reply.
                    content = this.ClearJson(content);

                    // A value that contains commas, such as the address, is split across several
                    // fragments, so address parts are picked from each fragment while readaddr is
                    // set.
                    string[] respData = content.Split(',');
                    bool readaddr = false;
                    for (int i = 0; i < respData.Length; i++)
                    {
                        string tmp = respData[i];
                        if (tmp.ToLower().IndexOf("denumire") > -1)
                        {
                            // The offset 9 skips the 8 letters of the key plus the colon left by
                            // ClearJson, e.g. "denumire:ACME SRL" gives "ACME SRL".
                            this.denumire = respData[i].Substring(tmp.IndexOf("denumire") + 9);
                            this.denumire = this.vfu.RemoveNonAsciCharacters(denumire);
                        }
                        if (tmp.ToLower().IndexOf("nrregcom") > -1)
                        {
                            // Reaching this key also ends the address section.
                            this.regcom = respData[i].Substring(tmp.IndexOf("nrregcom") + 10);
                            readaddr = false;
                        }
                        if (tmp.IndexOf("fax") > -1)
                        {
                            this.fax = respData[i].Substring(tmp.IndexOf("nrregcom") + 5);
                        }
                        if (tmp.IndexOf("telefon") > -1)
                        {
                            this.tel = respData[i].Substring(tmp.IndexOf("telefon") + 8);
                        }
                        if (tmp.IndexOf("codpostal:") > -1)
                        {
                            this.codpostal = respData[i].Substring(tmp.IndexOf("codpostal") + 10);
                        }
                        // The flag is tested later in the same pass, so the fragment holding
                        // "adresa" is itself parsed for address parts.
                        if (tmp.IndexOf("adresa") > -1)
                        {
                            readaddr = true;
                        }
                        if (tmp.IndexOf("scpTVA") > -1)
                        {
                            // Only "true" found after the key counts; a match also builds the VAT
                            // code, e.g. cui "123" gives "RO123".
                            if (tmp.Substring(tmp.IndexOf("scpTVA") + 6).IndexOf("true") > 0)
                            {
                                this.scpTVA = true;
                                this.cif = "RO" + this.cui;
                            }
                        }
                        if (tmp.IndexOf("stare_inregistrare") > -1)
                        {
                            readaddr = false;
                        }
                        // One fragment can match several keywords, and later checks overwrite
                        // earlier ones, e.g. "bld." or "calea" replaces a street taken from
                        // "str.".
                        if(readaddr)
                        {
                            if (tmp.ToLower().IndexOf("jud.") > -1)
                            {
                                // The 4 skipped characters are "jud."; the trimmed remainder is
                                // passed to the county lookup.
                                string jud = respData[i].Substring(respData[i].ToLower().IndexOf("jud.") + 4).Trim();
                                judId = vfu.GetJudetIdByName(jud);
                            }
                            if (tmp.ToLower().IndexOf("sector") > -1)
                            {
                                // Skips "sector" plus one character and rebuilds the name, e.g.
                                // "sector 3" becomes "Sector 3", then looks it up with the second
                                // argument true as for Bucuresti.
                                string judet = "Sector " + respData[i].Substring(respData[i].ToLower().IndexOf("sector") + 7).Trim();
                                judId = vfu.GetJudetIdByName(judet,true);
                            }
                            // Reset for each fragment, it stops a "sat" match from replacing a
                            // town already taken from "mun." or "municipiul" in the same fragment.
                            bool foundloc = false;
                            if (tmp.ToLower().IndexOf("mun.") > -1)
                            {
                                this.localitate = respData[i].Substring(respData[i].ToLower().IndexOf("mun.") + 4).Trim();
                                foundloc = true;
                            }
                            if (tmp.ToLower().IndexOf("municipiul") > -1)
                            {
                                this.localitate = respData[i].Substring(tmp.ToLower().IndexOf("municipiul") + 11).Trim();
                                foundloc = true;
                            }
                            // Matches "sat" anywhere in the lowercased fragment and skips 4
                            // characters after it.
                            if (tmp.ToLower().IndexOf("sat") > -1 && !foundloc)
                            {
                                this.localitate = respData[i].Substring(tmp.ToLower().IndexOf("sat") + 4).Trim();
                            }
                            if (tmp.ToLower().IndexOf("str.") > -1)
                            {
                                this.strada = respData[i].Substring(tmp.ToLower().IndexOf("str.") + 4).Trim();
                            }
                            if (tmp.ToLower().IndexOf("bld.") > -1)
                            {
                                this.strada = "bld. " + respData[i].Substring(tmp.ToLower().IndexOf("bld.") + 4).Trim();
                            }
                            if (tmp.ToLower().IndexOf("calea") > -1)
                            {
                                this.strada = "calea " + respData[i].Substring(tmp.ToLower().IndexOf("calea") + 5).Trim();
                            }
                            if (tmp.ToLower().IndexOf("nr") > -1)
                            {
                                this.nr = respData[i].Substring(tmp.ToLower().IndexOf("nr.") + 3).Trim();
                            }
                            if (tmp.ToLower().IndexOf("bl.") > -1)
                            {
                                this.bloc = respData[i].Substring(tmp.ToLower().IndexOf("bl.") + 3).Trim();
                            }
                            if (tmp.ToLower().IndexOf("ap.") > -1)
                            {
                                this.ap = respData[i].Substring(tmp.ToLower().IndexOf("ap.") + 3).Trim();
                            }
                            if (tmp.ToLower().IndexOf("sc.") > -1)
                            {
                                this.sc = respData[i].Substring(tmp.ToLower().IndexOf("sc.") + 3).Trim();
                            }
                        }
                    }
                    // When no county or sector was found in the address, the Bucuresti lookup is
                    // used.
                    if(judId == -1)
                    {
                        judId = vfu.GetJudetIdByName("Bucuresti", true);
                    }
                    // Non-ASCII characters are stripped only after parsing, so keyword offsets
                    // above are taken on the original text.
                    this.localitate = vfu.RemoveNonAsciCharacters(this.localitate);
                    this.strada = vfu.RemoveNonAsciCharacters(this.strada);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with this prefix, and fields set before the failure keep
                // their values.
                this.mylog.LogMessage("anafutil: getcust: " + ex.ToString());
            }
        }

        /// <summary>
        /// Curata request-ul de la static.anaf.ro de elementele ce perturba parcurgerea dupa separator ',';
        /// </summary>
        private string ClearJson(string orig)
        {
            // Backslashes become spaces, while quotes, apostrophes and newlines are removed;
            // braces and colons stay, so "denumire":"X" becomes denumire:X.
            return orig.Replace("\\", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("\n", "");
        }
    }
}
