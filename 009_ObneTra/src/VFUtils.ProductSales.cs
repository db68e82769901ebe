/*
 * Reads and writes shop data in a Firebird database through the shared connection vfdbcon: company
 * details, payment types, product fields, product groups, sales and receipt quantities, discounts
 * and payments. Almost every method follows the same pattern: build a command, run it, read at
 * most the first row, close the reader, then return a default value when there is no row, the
 * column is null, or an exception is caught and written to mylog. Barcode helpers look up,
 * generate and check the PRODIMG codes that GetBarcodeProdus reads back. Date-range queries put
 * DateTime values into the SQL as text, using the class's dblongdateformat or dbextradateformat
 * strings.
 */
using System;
using System.Linq;
using System.Text;
using System.Management;
using FirebirdSql.Data.FirebirdClient;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.IO.Ports;
using System.Data;
using System.Windows.Forms;
using Renci.SshNet;
using System.Drawing.Imaging;

namespace ObneTra
{
    public partial class VFUtils
    {

        /// <summary>
        /// Returns the CUI column of the MYFIRMA_DATA row with ID 0. Returns an empty string if
        /// that row is missing or the read fails.
        /// </summary>
        public string GetMyCui()
        {
            string _return = "";
            try
            {
                //luam datele firmei
                FbCommand myquery = vfdbcon.CreateCommand();
                // The row with ID 0 is the only one this query reads, so the company data is
                // expected to live there.
                myquery.CommandText = "SELECT CUI FROM MYFIRMA_DATA WHERE ID=0";
                FbDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetString(0);
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch(Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetIMycui"+ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the company email from the MYFIRMA_DATA row with ID 0. Only the first
        /// space-separated token is kept, so "aaa bbb" becomes "aaa".
        /// </summary>
        public string GetMyEmail()
        {
            string _return = "";
            try
            {
                //luam datele firmei
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT EMAIL FROM MYFIRMA_DATA WHERE ID=0";
                FbDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetString(0);
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
                // Trimming before the split matters: a leading space would make the first token
                // empty.
                _return = _return.Trim();
                // A value with no space passes through whole. An empty value stays empty, since
                // Split returns one empty element.
                _return = _return.Split(' ')[0]; // luam doar prima adresa daca sunt mai multe separate cu spatiu
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetIMyMail" + ex.ToString());
            }
            return _return;
        }
        //varianta veche care nu adauga in dafault
        public int GetTipPlataId(string name)
        {
            // Never inserts, so an unknown name gives -1.
            return GetTipPlataId(name, false);
        }

        /// <summary>
        /// Resolves a payment-type name to its TIP_PLATA id, matching DENUMIRE without regard to
        /// case. When addifnotexist is true and no match exists, a new row is inserted with id
        /// max(ID)+1 and that id is returned. Without the insert, or when an exception is caught,
        /// the result is -1.
        /// </summary>
        public int GetTipPlataId(string name, bool addifnotexist)
        {
            int _return = -1;

            //casu numeric fix 99 bf 98
            if(name== STARE_FACTURA_ACHITAT_CU_CHIT)
            {
                // These two state names short-circuit before any database access and return the
                // fixed ids 99 and 98, whatever TIP_PLATA contains.
                return 99;
            }
            if (name == STARE_FACTURA_ACHITAT_CU_BF)
            {
                return 98;
            }
            try
            {
                FbCommand xquery = vfdbcon.CreateCommand();
                xquery.CommandText = "SELECT ID FROM TIP_PLATA WHERE lower(DENUMIRE)=@name";
                // Both sides are lowercased, so "Card" and "CARD" resolve to the same row.
                xquery.Parameters.AddWithValue("@name", name.ToLower());
                IDataReader MyReader = xquery.ExecuteReader();
                if (MyReader.Read())
                {
                    _return = MyReader.GetInt32(0);
                }
                MyReader.Close();
                MyReader.Dispose();
                xquery.Dispose();

                //daca NU EXISTA
                if (_return == -1 & addifnotexist)
                {
                    //cautam sa vedem daca sunt mai multe decat default
                    xquery = vfdbcon.CreateCommand();
                    // Worked example: if the highest existing ID is 7, the new type gets ID 8. If
                    // the table is empty, max returns NULL, id stays 0 and the new ID is 1.
                    xquery.CommandText = "SELECT max(ID) FROM TIP_PLATA";
                    MyReader = xquery.ExecuteReader(CommandBehavior.SingleRow);
                    int id = 0;
                    if (MyReader.Read() && !MyReader.IsDBNull(0))
                    {
                        id = MyReader.GetInt32(0);
                    }
                    _return = id + 1;
                    MyReader.Close();
                    MyReader.Dispose();
                    xquery.Dispose();

                    //adaugam o noua varianta
                    xquery = vfdbcon.CreateCommand();
                    // The new row stores the name with its original casing, while the lookup above
                    // compares in lowercase.
                    xquery.CommandText = "INSERT INTO TIP_PLATA(ID,DENUMIRE) VALUES(" + _return + ",@name)";
                    xquery.Parameters.AddWithValue("@name", name);
                    xquery.ExecuteNonQuery();
                    xquery.Dispose();

                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetTipPlataId(" + name + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the GRUP_PRODUS of the product whose ID equals prodid, or 0 when the product is
        /// not found. A NULL value makes GetInt32 throw, which is caught, so 0 is returned as well.
        /// </summary>
        public int GetCatProdus(string prodid)
        {
            int _return = 0;
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT GRUP_PRODUS FROM PRODUSE WHERE ID=@prodid";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                FbDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetInt32(0);
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetCatProdus(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }
        /// <summary>
        /// Same pattern as GetCatProdus, but reads the DEPARTAMENT column; 0 means not found or
        /// unreadable.
        /// </summary>
        public int GetDepartamentProdus(string prodid)
        {
            int _return = 0;
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT DEPARTAMENT FROM PRODUSE WHERE ID=@prodid";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                FbDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetInt32(0);
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDepartamentProdus(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the product's PRET rounded to four decimals, with midpoint values rounded away
        /// from zero, e.g. 1.23455 gives 1.2346. Returns 0 when the product is missing or the read
        /// fails.
        /// </summary>
        public decimal GetPretProdus(string prodid)
        {
            decimal _return = 0.0M;
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT PRET FROM PRODUSE WHERE ID=@prodid";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                FbDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetDecimal(0);
                    _return = Math.Round(_return, 4, MidpointRounding.AwayFromZero);
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetPretProdus(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Same as GetPretProdus but for the VALOARE column, with the same four-decimal,
        /// away-from-zero rounding.
        /// </summary>
        public decimal GetValoareProdus(string prodid)
        {
            decimal _return = 0.0M;
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT VALOARE FROM PRODUSE WHERE ID=@prodid";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                FbDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetDecimal(0);
                    _return = Math.Round(_return, 4, MidpointRounding.AwayFromZero);
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetValoareProdus(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Looks up a meal ticket by its DENUMIRE and returns VALOARE_CU_TVA rounded to two
        /// decimals, e.g. 2.345 gives 2.35. Returns 0 if no ticket has that name.
        /// </summary>
        public decimal GetValoareTichet(string NumeTichet)
        {
            decimal _return = 0.0M;
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT VALOARE_CU_TVA FROM TICHETE_MASA WHERE DENUMIRE=@nume";
                myquery.Parameters.AddWithValue("@nume", NumeTichet);
                FbDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetDecimal(0);
                    _return = Math.Round(_return, 2, MidpointRounding.AwayFromZero);
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetValoareTichet(" + NumeTichet + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the PRODIMG column, which GetProductByBarcode and GenerateBarcodeForProduct
        /// treat as the product's barcode. Returns an empty string when the value is NULL or the
        /// product does not exist.
        /// </summary>
        public string GetBarcodeProdus(string prodid)
        {
            string _return = "";
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT PRODIMG FROM PRODUSE WHERE ID=@prodid";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetString(0);
                    }

                    // The reader and command are closed only inside the if, after a row was read.
                    Query.Close();
                    Query.Dispose();
                    myquery.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetBarcodeProdus(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }

       
        /// <summary>
        /// Returns the product's SKU, or an empty string for a NULL value, a missing product or an
        /// error.
        /// </summary>
        public string GetSkuProdus(string prodid)
        {
            string _return = "";
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT SKU FROM PRODUSE WHERE ID=@prodid";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetString(0);
                    }

                    Query.Close();
                    Query.Dispose();
                    myquery.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetSkuProdus(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Overwrites the SKU of the product whose ID equals prodid. If no product matches, the
        /// update changes nothing and raises no error; failures are only logged.
        /// </summary>
        public void SetSkuProdus(string prodid, string sku)
        {
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "UPDATE PRODUSE SET SKU=@sku WHERE ID=@prodid";
                myquery.Parameters.AddWithValue("@sku", sku);
                myquery.Parameters.AddWithValue("@prodid", prodid);
                myquery.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SetSkuProdus(" + prodid + "," + sku + ")" + ex.ToString());
            }
        }


        /// <summary>
        /// Maps a product group id to its NAME. Returns an empty string when there is no such group
        /// or the name is NULL.
        /// </summary>
        public string GetNumeGrupa(int id)
        {
            string _return = "";
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                // The id is an int, so only a number can enter the SQL text here.
                myquery.CommandText = "SELECT NAME FROM GRUPE_PRODUSE WHERE ID=" + id;
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetString(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetNumeGrupa(" + id + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Reverse of GetNumeGrupa: finds the group ID with this exact NAME. Returns 0 when there
        /// is no match. If several groups share the name, the first row returned wins.
        /// </summary>
        public int GetIdGrupa(string nume)
        {
            int _return = 0;
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT ID FROM GRUPE_PRODUSE WHERE NAME=@nume";
                myquery.Parameters.AddWithValue("@nume", nume);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetInt32(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetNumeGrupa(" + _return + ")" + ex.ToString());
            }
            return _return;
        }


        /// <summary>
        /// Returns a number between min and max, both included, because Random.Next excludes its
        /// upper bound and the code passes max+1. Example: (1, 6) can return 1 through 6.
        /// </summary>
        public int RandomNumber(int min, int max)
        {
            // The seed is the current millisecond, a value from 0 to 999. The one-millisecond
            // sleep moves the clock on, so calls made back to back usually get different seeds.
            System.Threading.Thread.Sleep(1);
            Random random = new Random(DateTime.Now.Millisecond);
            return random.Next(min, max+1);
        }

        /// <summary>
        /// Builds a string of size uppercase letters A to Z. NextDouble lies in [0,1), so 26*r+65
        /// is floored to a code from 65 ('A') to 90 ('Z'). A size of 0 or less returns an empty
        /// string.
        /// </summary>
        public string RandomString(int size)
        {
            // Seeding from the low 32 bits of the tick count means two calls within the same tick
            // produce the same string.
            Random random0 = new Random((int)DateTime.Now.Ticks);
            StringBuilder random4 = new StringBuilder();
            for (int index = 0; index < size; ++index)
            {
                char ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26.0 * random0.NextDouble() + 65.0)));
                random4.Append(ch);
            }
            return random4.ToString();
        }

        public decimal GetCantProduseVandutePrinCasa(string prodid, DateTime dela)
        {
            // Counts sales from dela up to now for all employees: -1 disables the employee filter
            // below.
            return GetCantProduseVandutePrinCasa(prodid, dela, DateTime.Now, -1);
        }

        /// <summary>
        /// Sums CANT over fiscal receipt lines (BON_FISCAL_PROD) for one product, where the parent
        /// receipt's DATA_ADD falls within [dela, pinala], both bounds included. Returns 0 when
        /// there are no matching lines, because SUM then yields NULL.
        /// </summary>
        public decimal GetCantProduseVandutePrinCasa(string prodid, DateTime dela, DateTime pinala, int angajat_id)
        {
            decimal _return = 0;
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                string query = "SELECT SUM(CP.CANT) FROM BON_FISCAL_PROD CP JOIN BON_FISCAL C ON CP.BON_ID=C.ID WHERE CP.PRODID=@prodid AND C.DATA_ADD >= '" + dela.ToString(dblongdateformat) + "' AND C.DATA_ADD <= '" + pinala.ToString(dblongdateformat) + "'";
                // Only positive ids add the employee filter, so 0 and -1 both mean all employees.
                if(angajat_id > 0)
                {
                    query += " AND C.ANGAJAT_ID=" + angajat_id;
                }
                myquery.CommandText = query;
                myquery.Parameters.AddWithValue("@prodid", prodid);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetDecimal(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetCantProduseVandutePrinCasa(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the total discount given on receipts in the date range, computed line by line as
        /// VALOARE_DISCOUNT times CANT. Example: a line with a discount of 1.50 on 4 units adds
        /// 6.00. No matching lines give 0.
        /// </summary>
        public decimal GetDiscountPePerioadaPrinCasa(DateTime dela, DateTime pinala)
        {
            decimal _return = 0;
            try
            {
                IDbCommand myquery = vfdbcon.CreateCommand();
                string query = "SELECT SUM(CP.VALOARE_DISCOUNT * CP.CANT) FROM BON_FISCAL_PROD CP JOIN BON_FISCAL C ON CP.BON_ID=C.ID WHERE " +                 
                " C.DATA_ADD >= '" + dela.ToString(dblongdateformat) + "' AND C.DATA_ADD <= '" + pinala.ToString(dblongdateformat) + "'";
                
                myquery.CommandText = query;
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetDecimal(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDiscountPePerioadaPrinCasa" + ex.ToString());
            }
            return _return;
        }


        public decimal GetCantProduseVandutePrinFactura(string prodid, DateTime dela)
        {
            // Counts invoiced quantity from the start of dela's day up to now.
            return GetCantProduseVandutePrinFactura(prodid, dela, DateTime.Now);
        }

        /// <summary>
        /// Sums VALOARE_CU_TVA of one client's receipts in the range, formatting dates with
        /// dbextradateformat rather than the dblongdateformat used by the quantity queries. When
        /// doar_nefiscal is true, only receipts with CEC greater than 0 are counted.
        /// </summary>
        public decimal GetProduseVandutePrinCasaPeClient(int client_id, DateTime dela, DateTime pinala, bool doar_nefiscal)
        {
            decimal _return = 0;
            try
            {
                IDbCommand myquery = vfdbcon.CreateCommand();
                string query = "SELECT SUM(VALOARE_CU_TVA) FROM BON_FISCAL WHERE CLIENT_ID=" + client_id  
                   + " AND DATA_ADD >= '" + dela.ToString(dbextradateformat) + "' AND DATA_ADD <= '" + pinala.ToString(dbextradateformat) + "'";
                if(doar_nefiscal)
                {
                    query += " AND CEC>0";
                }
                myquery.CommandText = query;
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetDecimal(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetProduseVandutePrinCasaPeClient(" + client_id + ")" + ex.ToString());
            }
            return _return;
        }
        /// <summary>
        /// Sums CANTITATEA over invoice lines (FACTURI_PROD) for one product, where the invoice was
        /// issued within [start of dela's day, pinala]. Invoices whose ACHITAT is 'ANULAT' are
        /// skipped, and so are those whose TIP_PLATA equals the class field tipplata_bf_index.
        /// </summary>
        public decimal GetCantProduseVandutePrinFactura(string prodid, DateTime dela, DateTime pinala)
        {
            decimal _return = 0;
            try
            {
                // Moves dela back to midnight, so a caller passing 14:30 still counts invoices
                // issued earlier the same day. The upper bound pinala is used as given.
                dela = new DateTime(dela.Year, dela.Month, dela.Day, 0, 0, 0);
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT SUM(FP.CANTITATEA) FROM FACTURI_PROD FP JOIN FACTURI F ON FP.FACT_ID=F.ID WHERE F.ACHITAT!='ANULAT' AND F.TIP_PLATA != "+ tipplata_bf_index + " AND FP.PROD_ID=@prodid AND F.DATA_EMITERII >= '" + dela.ToString(dblongdateformat) + "' AND F.DATA_EMITERII <= '" + pinala.ToString(dblongdateformat) + "'";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetDecimal(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetCantProduseVandutePrinFacturaSiAviz(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }
        /// <summary>
        /// Counts received quantity from the start of dela's day up to now.
        /// </summary>
        public decimal GetCantProduseReceptionate(string prodid, DateTime dela)
        {
            return GetCantProduseReceptionate(prodid, dela, DateTime.Now);

        }
        /// <summary>
        /// Sums CANTITATEA over goods-receipt lines (RECEPTIE_PROD) for one product, where the
        /// receipt's DATA_ADD falls between the start of dela's day and pinala. Returns 0 when
        /// nothing matches.
        /// </summary>
        public decimal GetCantProduseReceptionate(string prodid, DateTime dela, DateTime pinala)
        {
            decimal _return = 0;
            try
            {
                //ajustam delat pana la ora de la inceputul zilei
                dela = new DateTime(dela.Year, dela.Month, dela.Day, 0, 0, 0);

                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT SUM(CP.CANTITATEA) FROM RECEPTIE_PROD CP JOIN RECEPTIE C ON CP.REC_ID=C.ID WHERE CP.PROD_ID=@prodid AND C.DATA_ADD >= '" + dela.ToString(dblongdateformat) + "' AND C.DATA_ADD <= '" + pinala.ToString(dblongdateformat) + "'";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetDecimal(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetCantProduseReceptionate(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the earliest DATA_ADD in FISA_MAGAZIE for the product, using FIRST 1 with
        /// ascending order. When the product has no entries, the fixed default set on the next line
        /// is returned, so callers can tell that case apart from a real date.
        /// </summary>
        public DateTime GetDataPrimeiMiscariInFisa(string prodid)
        {
            DateTime _return = new DateTime(1970, 01, 01);
            try
            {
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT FIRST 1 DATA_ADD FROM FISA_MAGAZIE WHERE PRODID=@prodid ORDER BY DATA_ADD";
                myquery.Parameters.AddWithValue("@prodid", prodid);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetDateTime(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDataPrimeiMiscariInFisa(" + prodid + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the time of the latest Z record for register posNr. If there is none, or an
        /// error occurs, returns midnight of today.
        /// </summary>
        public DateTime GetLastZ_Pos(int posNr)
        {
            DateTime _return = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            try
            {
                // Only Z records older than one minute are considered. Worked example: at 10:00:30
                // the cut-off is 09:59:30, so a Z written at 10:00:05 is skipped and the one
                // before it is returned.
                DateTime tmp = DateTime.Now.AddMinutes(-1);
                IDbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT FIRST 1 DATA_Z FROM ZCASA WHERE POSNR=" + posNr + " AND DATA_Z<'"+tmp.ToString(dbextradateformat)+"' ORDER BY DATA_Z DESC";
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetDateTime(0);
                    }

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetLastZ_Pos(" + posNr + ")" + ex.ToString());
            }
            return _return;
        }

       
        /// <summary>
        /// Returns prod_code unchanged when it is at least 2 characters long and is either unused
        /// or already belongs to the product whose IDM equals id. Otherwise it builds a new code
        /// "A." plus (max IDM + 1). prod_code must not be null, because its Length is read before
        /// the try.
        /// </summary>
        public string CheckCodProdus(string prod_code,int id)
        {
            string _return = "";
            bool generate_new = false;
            //verificam daca cumva este cu cod prea scurt
            if (prod_code.Length < 2)
            {
                // A one-character or empty code is always replaced, whether it exists in the table
                // or not.
                generate_new = true;
            }

            try
            {
                int count = 0;
                //Fac verificare pt a vedea daca exista codul deja in baza de date
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT IDM FROM PRODUSE WHERE ID=@prod_code";
                myquery.Parameters.AddWithValue("@prod_code", prod_code);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    int idm = 0;
                    if (!Query.IsDBNull(0))
                    {
                        idm = Query.GetInt32(0);
                        // Same code on another product, so the caller's code cannot be kept.
                        if(idm!=id)//nu este produsul asta
                        {
                            //avem conflict deci dam unul nou
                            generate_new = true;
                        }
                    }
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();

                if(generate_new)
                {
                    //luam xmax
                    myquery = vfdbcon.CreateCommand();
                    // Worked example: if the largest IDM is 41, the candidate becomes "A.42".
                    myquery.CommandText = "SELECT max(IDM) FROM PRODUSE";
                    IDataReader Query2 = myquery.ExecuteReader();
                    if (Query2.Read())
                    {
                        // An empty PRODUCTS table makes max NULL, so this branch is skipped and an
                        // empty string is returned.
                        if (!Query2.IsDBNull(0))
                        {
                            int xmax = Query2.GetInt32(0);
                            xmax++;
                            _return = "A." + xmax;

                            FbCommand myquery3 = vfdbcon.CreateCommand();
                            // Counts products whose ID already starts with the candidate. If two
                            // do, the result becomes "A.42.2", which keeps it apart from those
                            // codes.
                            myquery3.CommandText = "SELECT count(IDM) FROM PRODUSE WHERE ID LIKE '" + _return + "%'";
                            IDataReader Query3 = myquery3.ExecuteReader();
                            if (Query3.Read())
                            {
                                if (!Query3.IsDBNull(0))
                                {
                                    count = Query3.GetInt32(0);


                                }
                            }
                            Query3.Close();
                            Query3.Dispose();
                            myquery3.Dispose();

                            if (count > 0)
                            {
                                _return = _return + "." + count;
                            }



                        }

                    }
                    Query2.Close();
                    Query2.Dispose();
                    myquery.Dispose();

                }
                else
                {
                    _return = prod_code;
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::CheckCodProdus(" + prod_code + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Drops leading '0' characters and keeps everything from the first non-zero character on,
        /// including later zeros. Example: "000120" gives "120". An all-zero input gives an empty
        /// string.
        /// </summary>
        private string RemoveZerosFromLeft(string code)
        {
            string _return = "";
            bool started = false;
            for (int i = 0; i < code.Length; i++)
            {
                // The started flag keeps every character after the first non-zero one, so inner
                // zeros survive.
                if (code.Substring(i, 1) != "0" | started)
                {
                    _return += code.Substring(i, 1);
                    started = true;
                }
            }
            return _return;

        }

        /// <summary>
        /// Flattens JSON text into a plain string. Backslashes become spaces, while quotes, the
        /// right single quote, braces and square brackets are removed. Commas and colons are kept.
        /// </summary>
        public string Json2String(string json)
        {
            return json.Replace("\\", " ").Replace("'","").Replace("\"","").Replace("’","").Replace("{","").Replace("}","").Replace("[","").Replace("]","");
        }

        /// <summary>
        /// Builds a barcode from the two-character internal prefix codintern followed by AddZeros
        /// of the product IDM at width 10. Returns thirteen zeros when prod_idm is not positive or
        /// generation fails.
        /// </summary>
        public string GenerateBarcodeForProduct(int prod_idm,int MaxDuplicates)
        {
            string _return = "0000000000000";
            if (prod_idm > 0)
            {
                try
                {
                    // codintern is a class field. If it does not hold exactly two characters, it
                    // is reset from SET_COD_INTERN before use, so the prefix length stays fixed.
                    if(codintern.Length!=2)
                    {
                        codintern = SET_COD_INTERN();
                    }
                    _return = codintern + AddZeros(prod_idm.ToString(), 10);

                    //verificare sa nu existe in baza
                    int count = 0;
                    FbCommand myquery = vfdbcon.CreateCommand();
                    myquery.CommandText = "SELECT count(IDM) FROM PRODUSE WHERE PRODIMG='" + _return + "'";
                    IDataReader Query = myquery.ExecuteReader();
                    if (Query.Read())
                    {
                        if (!Query.IsDBNull(0))
                        {
                            count = Query.GetInt32(0);
                        }
                    }
                    Query.Close();
                    Query.Dispose();
                    myquery.Dispose();

                    // When more than MaxDuplicates products already carry this PRODIMG, the
                    // duplicate count is placed after the prefix and the width given to AddZeros
                    // shrinks by its digit count. Example: a count of 3 gives codintern + "3" +
                    // AddZeros(idm, 9).
                    if (count > MaxDuplicates)
                    {                       
                        _return = codintern.ToString() + count.ToString() + AddZeros(prod_idm.ToString(), 10-count.ToString().Length);                       
                    }

                }
                catch (Exception ex)
                {
                    mylog.LogMessage("VFUTIL::GenerateBarcodeForProduct(" + prod_idm + ")" + ex.ToString());
                }
            }
            return _return;
        }

        /// <summary>
        /// Translates a barcode through the BARCODES table: when a row has BC1 equal to code and a
        /// non-empty BC2, BC2 is returned. Otherwise the input code comes back unchanged, including
        /// after an error.
        /// </summary>
        public string GetBarcodeEchivalent(string code)
        {
            string _return = code;
            try
            {
                //luam codeurile de bare alternative
                FbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT BC2 FROM BARCODES WHERE BC1=@code";
                myquery.Parameters.AddWithValue("@code", code);
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    string tmp = "";
                    if (!Query.IsDBNull(0))
                    {
                        tmp = Query.GetString(0);
                    }
                    if (tmp.Length > 0)
                    {
                        _return = tmp;
                    }
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetBarcodeEchivalent(" + code + ")" + ex.ToString());
            }

            return _return;
        }
        /// <summary>
        /// Finds the product ID whose PRODIMG matches a scanned code. The code is first normalised
        /// by its length, then matched by prefix and, with allowzeros, also without leading zeros.
        /// A final pass retries with a leading zero pattern. Returns an empty string when nothing
        /// matches; when several products match, the first row returned wins.
        /// </summary>
        public string GetProductByBarcode(string code,bool allowzeros)
        {
            string _return = "";
            try
            {
                //verificam dupa lungimea codului
                if(code.Length==8 && CutCod8)
                {
                    // With CutCod8 set, an 8-character code keeps only its first 7 characters, so
                    // the search below matches any PRODIMG that starts with them.
                    code=code.Substring(0, 7);
                }else if (code.Length == 13)
                {
                    //verificam daca-i cod cantar auto
                    if (code.Substring(0, 2) == codcantar)
                    {
                        // A 13-character code starting with the class field codcantar keeps its
                        // first 7 characters and gets six zeros appended; the zero-stripping
                        // variants are turned off for it. Example: prefix "2212345" gives
                        // "2212345000000".
                        code = code.Substring(0, 7) + "000000";
                        allowzeros = false;
                    }
                    // A 13-character code not starting with '0' loses its last character, taken as
                    // the checksum, leaving 12. This also applies to the padded code from the
                    // branch above, turning it into 7 characters plus five zeros.
                    if (code.Substring(0, 1) != "0")
                    {
                        //eliminam checksum
                        code = code.Substring(0, 12);
                    }
                }

                FbCommand myquery = vfdbcon.CreateCommand();
                string query = "SELECT ID FROM PRODUSE WHERE LOWER(PRODIMG) LIKE @code";
                // The comparison is a lowercase prefix match, so the normalised code only has to
                // begin a PRODIMG value.
                myquery.Parameters.AddWithValue("@code", code.ToLower() + "%");
                if(allowzeros)
                {
                    //il cream fara 0 uri inainte
                    string no_zeros_left_code = RemoveZerosFromLeft(code);
                    if (no_zeros_left_code != "")
                    {
                        // An exact match on the code without its leading zeros also counts, e.g.
                        // scanned "000120" finds PRODIMG "120". An all-zero code adds nothing,
                        // because its stripped form is empty.
                        query += " OR LOWER(PRODIMG)=@nozeros";
                        myquery.Parameters.AddWithValue("@nozeros", no_zeros_left_code.ToLower());
                    }
                    if (CutCod8)
                    {
                        // With CutCod8 set, a PRODIMG that ends with the zero-stripped code also
                        // matches.
                        query += " OR LOWER(PRODIMG) LIKE @nozeroslike";
                        myquery.Parameters.AddWithValue("@nozeroslike", "%" + no_zeros_left_code.ToLower());
                    }

                }

                //verificare coduri ala vechi sub 5 cifre
                if( code.Length<5)
                {
                    query = "SELECT ID FROM PRODUSE WHERE PRODIMG LIKE @code";
                    string pattern = "%";
                    for(int i=0; i<12-code.Length; i++)
                    {
                        pattern += "0";
                    }
                    pattern += code;
                    myquery.Parameters.Clear();
                    myquery.Parameters.AddWithValue("@code", pattern);
                }

                myquery.CommandText = query;
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        _return = Query.GetString(0);
                    }

                }
                Query.Close();
                Query.Dispose();

                // The same command object is reused for this fallback, so it is disposed only
                // after both passes. The fallback looks for a PRODIMG that starts with '0' and
                // ends with the code.
                if(_return=="" & allowzeros)
                {
                    string query2 = "SELECT ID FROM PRODUSE WHERE PRODIMG LIKE @code";
                    myquery.CommandText = query2;
                    myquery.Parameters.Clear();
                    myquery.Parameters.AddWithValue("@code", "0%" + code);
                    Query = myquery.ExecuteReader();
                    if (Query.Read())
                    {
                        if (!Query.IsDBNull(0))
                        {
                            _return = Query.GetString(0);
                        }

                    }
                    Query.Close();
                    Query.Dispose();
                }

                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetProductByBarcode(" + code + ")" + ex.ToString());
            }
            return _return;
        }

        /** https://en.wikipedia.org/wiki/International_Article_Number 
		 * Calculates the checksum of a 12 digit EAN code and returns it. Don't add the code incl its checksum digit.
		 * Multiply the value of each digit, on alternating basis by either 1 or 3
		 * Sum results to get total
		 * Checksum digit = (10 - total mod 10) mod 10
		 */
        public int CalculateChecksum(string code)
        {

            if (code == null || code.Length != 12)
            {
                // Unlike the lookup methods, this one throws instead of logging: a null value or
                // any length other than 12 raises ArgumentException.
                throw new ArgumentException("Code length should be 12, i.e. excluding the checksum digit");
            }

            int total = 0;

            for (var i = 0; i < 12; i++)
            {
                var digit = 0;
                // Each character is parsed on its own, so any non-digit makes the method throw
                // instead of being skipped.
                if (int.TryParse(code[i].ToString(), out digit))
                {
                    total += i % 2 == 0 ? digit : digit * 3;
                }
                else
                {
                    throw new ArgumentException("Invalid character encountered in specified code.");
                }
            }

            // The outer % 10 maps a total that is already a multiple of 10 to 0 instead of 10.
            return (10 - (total % 10)) % 10;

        }

     

        /// <summary>
        /// Returns true only when PE_FACTURA for this discount type is exactly "YES", with case
        /// counting. A missing row gives false. A NULL value makes GetString throw, which is caught
        /// and also gives false.
        /// </summary>
        public bool ApareDiscountPeFactura(int tip_discount)//discount vip
        {
            bool _return = false;
            try
            {
                IDbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT PE_FACTURA FROM TIP_DISCOUNT WHERE ID=" + tip_discount;
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (Query.GetString(0) == "YES")
                    {
                        _return = true;
                    }
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::ApareDiscountPeFactura(" + tip_discount + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the VALOARE of the first DISCOUNT row for the client, or 0 when the client has
        /// none. SetDiscount4Client keeps at most one row per client.
        /// </summary>
        public int GetDiscount4Client(int id_client)
        {
            int _return = 0;
            try
            {
                IDbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT VALOARE FROM DISCOUNT WHERE CLIENT=" + id_client;
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetInt32(0);

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetDiscount4Client(" + id_client + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the employee's MAXDISCOUNT. When the employee is not found or the value cannot
        /// be read, the default is 100, so callers get the widest limit instead of zero.
        /// </summary>
        public int GetAngajatMaxDiscount(int angajatId)
        {
            int _return = 100;
            try
            {
                IDbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT MAXDISCOUNT FROM ANGAJAT WHERE ID=" + angajatId;
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetInt32(0);
                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetAngajatMaxDiscount(" + angajatId + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Returns the earliest DATA_PLATII among this contract's CONTRACTE_ZI rows with STATUS
        /// 'W'. When there are none, or an error occurs, the fixed default set on the next line is
        /// returned.
        /// </summary>
        public DateTime GetNextPayment(int contract_id)
        {
            DateTime _return = new DateTime(2000,1,1);
            try
            {
                IDbCommand myquery = vfdbcon.CreateCommand();
                myquery.CommandText = "SELECT DATA_PLATII FROM CONTRACTE_ZI WHERE CONTRACT_ID=" + contract_id + " AND STATUS='W' ORDER BY DATA_PLATII";
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    _return = Query.GetDateTime(0);

                }
                Query.Close();
                Query.Dispose();
                myquery.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetNextPayment(" + contract_id + ")" + ex.ToString());
            }
            return _return;
        }

        /// <summary>
        /// Replaces a client's discount: deletes every DISCOUNT row for the client, then inserts a
        /// single new row. Afterwards the client has exactly one discount, as long as both
        /// statements succeed.
        /// </summary>
        public void SetDiscount4Client(int id_client, int val_disc)
        {
            try
            {
                int max_id = 0;
                IDbCommand myquery = vfdbcon.CreateCommand();
                //stergem macar disc precedent (de fiecare data doar ultimul valid)
                myquery.CommandText = "DELETE FROM DISCOUNT WHERE CLIENT=" + id_client;
                myquery.ExecuteNonQuery();

                //luam un nou id
                myquery.CommandText = "SELECT max(ID) FROM DISCOUNT";
                // The new ID is max(ID)+1, e.g. 15 when the highest is 14, or 1 for an empty
                // table. One command object is reused for the delete, the select and the insert by
                // changing its CommandText.
                IDataReader Query = myquery.ExecuteReader();
                if (Query.Read())
                {
                    if (!Query.IsDBNull(0))
                    {
                        max_id = Query.GetInt32(0);
                    }
                }
                Query.Close();
                Query.Dispose();
                int id = max_id + 1;
                //adaugam datele in baza de date
                myquery.CommandText = "INSERT INTO DISCOUNT(ID,VALOARE,CLIENT) VALUES (" + id + ","+val_disc+"," + id_client + ")";
                myquery.ExecuteNonQuery();
                myquery.Dispose();
            }
            catch(Exception ex)
            {
                mylog.LogMessage("VFUTIL::SetDiscount4Client("+id_client+")" + ex.ToString());
            }
        }
    }
}
