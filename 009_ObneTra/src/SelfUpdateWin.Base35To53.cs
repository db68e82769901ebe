/*
 * Brings a Firebird database forward through numbered steps 35 to 53. Each step is a private
 * method of this form that runs SQL on the shared connection vfdbcon and writes progress to mylog.
 * A step guards against running twice in one of two ways. Either a probe query fails when a column
 * or table is missing and its catch block makes the change, or a marker file under vfu.root_path
 * is checked first and written only after the step's SQL has succeeded. Each step catches and logs
 * its own exceptions rather than throwing them, and steps 36 and 43 also read files under
 * vfu.root_path to fill in data.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;

namespace ObneTra
{
  public partial class SelfUpdateWin : Form
  {
    /// <summary>
    /// Adds SERIA to INCASARI and splits each existing CHITANTA value into a series part and a
    /// number part, using the series listed in SERII_FACT.
    /// </summary>
    private void Update_Base_35()
    {
      // The outer try logs any failure of the migration itself; the inner try is only the probe
      // that decides whether the migration runs.
      try
      {
        // The probe reads one SERIA value. If the column is missing the command throws and the
        // catch adds it; if the probe succeeds the whole step is skipped. Any other probe failure,
        // such as a lost connection, also lands in that catch.
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT FIRST 1 SERIA FROM INCASARI";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          // Once this column exists the probe passes on later calls, so the split below runs only
          // in the call that added it; rows not reached before an exception are not revisited.
          string CommandText = "ALTER TABLE INCASARI ADD SERIA VARCHAR(20) DEFAULT '' NOT NULL";
          IDbCommand command = this.vfdbcon.CreateCommand();
          command.CommandText = CommandText;
          command.ExecuteNonQuery();
          command.Dispose();
          this.mylog.LogMessage("UPDATE Base 35  - " + CommandText);
          command = this.vfdbcon.CreateCommand();
          // Only series of type 'C' are taken, and each one is used as a prefix to find the
          // INCASARI rows numbered under it.
          command.CommandText = "SELECT SERIE FROM SERII_FACT WHERE TIP='C'";
          IDataReader dataReader1 = command.ExecuteReader();
          while (dataReader1.Read())
          {
            // A NULL SERIE falls back to the literal placeholder as prefix, which then matches
            // only CHITANTA values starting with that text.
            string sercur = "xxx";
            if (!dataReader1.IsDBNull(0))
              sercur = dataReader1.GetString(0);
            FbCommand dbCommand1 = this.vfdbcon.CreateCommand();
            dbCommand1.CommandText = "SELECT ID,CHITANTA FROM INCASARI WHERE CHITANTA LIKE @pattern";
            // The trailing % makes the LIKE a prefix match. When one series is a prefix of
            // another, e.g. "A" and "AB" with CHITANTA "AB7", whichever series SERII_FACT returns
            // first strips the value, giving "B7" under "A" or "7" under "AB".
            dbCommand1.Parameters.AddWithValue("@pattern", sercur + "%");
            IDataReader dataReader2 = dbCommand1.ExecuteReader();
            while (dataReader2.Read())
            {
              int docid = 0;
              string docnr = "";
              if (!dataReader2.IsDBNull(0))
                docid = dataReader2.GetInt32(0);
              if (!dataReader2.IsDBNull(1))
                docnr = dataReader2.GetString(1);
              // Keeps what follows the prefix: series "CH" and CHITANTA "CH0045" give newnr
              // "0045", stored back with SERIA "CH".
              string newnr = docnr.Substring(sercur.Length, docnr.Length - sercur.Length);
              FbCommand dbCommand2 = this.vfdbcon.CreateCommand();
              // ID comes from the integer column read above and is concatenated; the two text
              // values go through parameters.
              dbCommand2.CommandText = "UPDATE INCASARI SET CHITANTA=@chitanta, SERIA=@seria WHERE ID=" + docid;
              dbCommand2.Parameters.AddWithValue("@chitanta", newnr);
              dbCommand2.Parameters.AddWithValue("@seria", sercur);
              dbCommand2.ExecuteNonQuery();
              dbCommand2.Dispose();
              this.mylog.LogMessage("UPDATE CHIT. " + docnr + " >> SER.:" + sercur + " Nr.:" + newnr);
            }
            dataReader2.Close();
            dataReader2.Dispose();
          }
          dataReader1.Close();
          dataReader1.Dispose();
          command.Dispose();
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_35" + ex.ToString());
      }
    }

    /// <summary>
    /// Adds DEST_MARFA to AVIZE and fills it for each row that has a matching text file under the
    /// AvizeDM folder.
    /// </summary>
    private void Update_Base_36()
    {
      try
      {
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT DEST_MARFA FROM AVIZE";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          // As in step 35, the file scan below runs only in the call that added the column,
          // because the probe passes afterwards.
          string CommandText = "ALTER TABLE AVIZE ADD DEST_MARFA VARCHAR(200) DEFAULT '' NOT NULL";
          IDbCommand command = this.vfdbcon.CreateCommand();
          command.CommandText = CommandText;
          command.ExecuteNonQuery();
          this.mylog.LogMessage("UPDATE Base 36  - " + CommandText);
          // Every AVIZE row is scanned; rows with no file keep the empty default.
          command.CommandText = "SELECT ID,NR,SERIA FROM AVIZE";
          IDataReader dataReader1 = command.ExecuteReader();
          while (dataReader1.Read())
          {
            int docid = 0;
            string docseria = "";
            string docnr = "";
            if (!dataReader1.IsDBNull(0))
              docid = dataReader1.GetInt32(0);
            if (!dataReader1.IsDBNull(1))
              docnr = dataReader1.GetString(1);
            if (!dataReader1.IsDBNull(2))
              docseria = dataReader1.GetString(2);
            // Series and number are joined with no separator: SERIA "AB" and NR "12" give
            // root_path/AvizeDM/AB12.dmf. A NULL part contributes nothing to the name.
            string path = this.vfu.root_path + "/AvizeDM/" + docseria + docnr + ".dmf";
            if (File.Exists(path))
            {
              string destmarfa = "";
              StreamReader streamReader = File.OpenText(path);
              string fileline;
              // Lines are joined with no separator, so a file holding "Line1" and "Line2" yields
              // "Line1Line2".
              while ((fileline = streamReader.ReadLine()) != null)
                destmarfa += fileline;
              streamReader.Close();
              // Single quotes are removed because the text is placed inside a quoted SQL literal
              // in the next statement, where a quote would end the literal early.
              destmarfa = destmarfa.Replace("'", "");
              command = this.vfdbcon.CreateCommand();
              command.CommandText = "UPDATE AVIZE SET DEST_MARFA='" + destmarfa + "' WHERE ID=" + docid;
              command.ExecuteNonQuery();
              command.Dispose();
              this.mylog.LogMessage("SET DEST MARFII  - AVIZ: " + docseria + docnr);
            }
          }
          dataReader1.Close();
          dataReader1.Dispose();
          command.Dispose();
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_36" + ex.ToString());
      }
    }

    /// <summary>
    /// Deletes UNITATI_MASURA rows marked STATUS='DEL' once per root_path, tracked by a marker file
    /// rather than by the schema.
    /// </summary>
    private void Update_Base_37()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1037_x.log";
        // The marker file is the only record that this step ran; removing it makes the next call
        // run the DELETE again.
        if (File.Exists(path))
          return;
        string CommandText = "DELETE FROM UNITATI_MASURA WHERE STATUS='DEL'";
        FbCommand fbCommand = this.vfdbcon.CreateCommand();
        fbCommand.CommandText = CommandText;
        fbCommand.ExecuteNonQuery();
        fbCommand.Dispose();
        // The marker is written only after the DELETE succeeded, since an exception skips straight
        // to the catch. AppendText creates the file when it is absent, and its first line is the
        // current time in vfu.fullclientdateformat.
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - 37" + CommandText);
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base37" + ex.ToString());
      }
    }

    /// <summary>
    /// Same marker pattern as step 37, removing TVA rows marked deleted and any row with a negative
    /// ID.
    /// </summary>
    private void Update_Base_38()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1038_x.log";
        if (File.Exists(path))
          return;
        // The OR removes a row when either test holds, so ID -1 with STATUS 'OK' is deleted as
        // well.
        string CommandText = "DELETE FROM TVA WHERE STATUS='DEL' OR ID<0";
        FbCommand fbCommand = this.vfdbcon.CreateCommand();
        fbCommand.CommandText = CommandText;
        fbCommand.ExecuteNonQuery();
        fbCommand.Dispose();
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - 38" + CommandText);
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base38" + ex.ToString());
      }
    }

    /// <summary>
    /// Same marker pattern as step 37, purging PRODUSE rows with STATUS='DEL'.
    /// </summary>
    private void Update_Base_39()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1039_x.log";
        if (File.Exists(path))
          return;
        string CommandText = "DELETE FROM PRODUSE WHERE STATUS='DEL'";
        FbCommand fbCommand = this.vfdbcon.CreateCommand();
        fbCommand.CommandText = CommandText;
        fbCommand.ExecuteNonQuery();
        fbCommand.Dispose();
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - 39" + CommandText);
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base39" + ex.ToString());
      }
    }

    /// <summary>
    /// Adds IDM to PRODUSE and numbers the existing products 0, 1, 2 and so on, in the order the
    /// unordered SELECT returns them.
    /// </summary>
    private void Update_Base_40()
    {
      try
      {
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT FIRST 1 IDM FROM PRODUSE";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          // The default lets the server add the NOT NULL column to a table with rows; the loop
          // below gives each row its own value.
          string CommandText = "ALTER TABLE PRODUSE ADD IDM INTEGER DEFAULT 0 NOT NULL";
          IDbCommand command = this.vfdbcon.CreateCommand();
          command.CommandText = CommandText;
          command.ExecuteNonQuery();
          command.Dispose();
          this.mylog.LogMessage("UPDATE Base 40  - " + CommandText);
          // idm starts at 0 and grows by one per row, so three products get 0, 1 and 2. An empty
          // table ends the step with only the column added.
          int idm = 0;
          command = this.vfdbcon.CreateCommand();
          command.CommandText = "SELECT ID FROM PRODUSE";
          IDataReader dataReader1 = command.ExecuteReader();
          while (dataReader1.Read())
          {
            string prodid = "";
            if (!dataReader1.IsDBNull(0))
              prodid = dataReader1.GetString(0);
            // A fresh command is made for each row while the reader from the SELECT stays open.
            // The ID column is read as a string and bound as @id.
            command = this.vfdbcon.CreateCommand();
            // The number is written as a quoted literal, so the server converts the text to the
            // INTEGER column, e.g. '5' becomes 5.
            command.CommandText = "UPDATE PRODUSE SET IDM = '" + idm + "' WHERE ID=@id";
            ((FbCommand) command).Parameters.AddWithValue("@id", prodid);
            command.ExecuteNonQuery();
            command.Dispose();
            ++idm;
          }
          dataReader1.Close();
          dataReader1.Dispose();
          command.Dispose();
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_40" + ex.ToString());
      }
    }

    /// <summary>
    /// Same marker pattern as step 37, purging GRUP_PRODUSE rows with STATUS='DEL'.
    /// </summary>
    private void Update_Base_41()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1041_x.log";
        if (File.Exists(path))
          return;
        string CommandText = "DELETE FROM GRUP_PRODUSE WHERE STATUS='DEL'";
        FbCommand fbCommand = this.vfdbcon.CreateCommand();
        fbCommand.CommandText = CommandText;
        fbCommand.ExecuteNonQuery();
        fbCommand.Dispose();
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - 41" + CommandText);
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base41" + ex.ToString());
      }
    }

    /// <summary>
    /// Copies supplier rows from FURNIZORI into DISTRIBUITORI and then empties FURNIZORI, once per
    /// marker file.
    /// </summary>
    private void Update_Base_42()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1042_x.log";
        if (File.Exists(path))
          return;
        string CommandText = "SELECT NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA FROM FURNIZORI";
        IDbCommand command = this.vfdbcon.CreateCommand();
        command.CommandText = CommandText;
        IDataReader dataReader = command.ExecuteReader();
        // Columns are read with GetString and GetInt32 without null checks. A NULL in any of them
        // ends the step in the outer catch before FURNIZORI is emptied or the marker is written,
        // so the next call starts the scan over.
        while (dataReader.Read())
        {
          string numefirma = dataReader.GetString(0);
          string strada = dataReader.GetString(1);
          string numar = dataReader.GetString(2);
          string bloc = dataReader.GetString(3);
          string scara = dataReader.GetString(4);
          string apartament = dataReader.GetString(5);
          string localitate = dataReader.GetString(6);
          int judet = dataReader.GetInt32(7);
          string codpostal = dataReader.GetString(8);
          string cui = dataReader.GetString(9);
          string regcom = dataReader.GetString(10);
          string cif = dataReader.GetString(11);
          string tel = dataReader.GetString(12);
          string fax = dataReader.GetString(13);
          string email = dataReader.GetString(14);
          string web = dataReader.GetString(15);
          string iban = dataReader.GetString(16);
          string banca = dataReader.GetString(17);
          // A row for which vfu.DistribuitorExist returns true for its CUI is not inserted, but it
          // is still removed with the rest of FURNIZORI below.
          if (!this.vfu.DistribuitorExist(cui))
          {
            FbCommand dbCommand = this.vfdbcon.CreateCommand();
            // The new ID is the current maximum plus one. An empty table gives NULL, treated as 0,
            // so the first ID is 1; with a maximum of 7 the next is 8. The maximum is read again
            // for each inserted row, so each insert sees the one before it.
            dbCommand.CommandText = "SELECT max(ID) FROM DISTRIBUITORI";
            IDataReader dataReader1 = dbCommand.ExecuteReader(CommandBehavior.SingleRow);
            int maxid = 0;
            if (dataReader1.Read() && !dataReader1.IsDBNull(0))
              maxid = dataReader1.GetInt32(0);
            int ID = maxid + 1;
            dataReader1.Close();
            dbCommand = this.vfdbcon.CreateCommand();
            // ID and judet are numbers and are concatenated. DISCOUNT_SEPARAT, CODCLIENT_AVIZ and
            // CODCLIENT_PE_FACTURA are set to 'NU', and PARENT and DISCOUNT to 0, for each
            // imported row.
            dbCommand.CommandText = "INSERT INTO DISTRIBUITORI(ID, NUMEFIRMA, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, CUI, REGCOM, CIF, TEL, FAX, EMAIL, WEB, IBAN, BANCA,DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT,DISCOUNT) VALUES (" + ID + ",@numefirma,@strada,@numar,@bloc,@scara,@apartament,@localitate," + judet + ",@codpostal,@cui,@regcom,@cif,@tel,@fax,@email,@web,@iban,@banca,'NU','NU','NU',0,0)";
            dbCommand.Parameters.AddWithValue("@numefirma", numefirma);
            dbCommand.Parameters.AddWithValue("@strada", strada);
            dbCommand.Parameters.AddWithValue("@numar", numar);
            dbCommand.Parameters.AddWithValue("@bloc", bloc);
            dbCommand.Parameters.AddWithValue("@scara", scara);
            dbCommand.Parameters.AddWithValue("@apartament", apartament);
            dbCommand.Parameters.AddWithValue("@localitate", localitate);
            dbCommand.Parameters.AddWithValue("@codpostal", codpostal);
            dbCommand.Parameters.AddWithValue("@cui", cui);
            dbCommand.Parameters.AddWithValue("@regcom", regcom);
            dbCommand.Parameters.AddWithValue("@cif", cif);
            dbCommand.Parameters.AddWithValue("@tel", tel);
            dbCommand.Parameters.AddWithValue("@fax", fax);
            dbCommand.Parameters.AddWithValue("@email", email);
            dbCommand.Parameters.AddWithValue("@web", web);
            dbCommand.Parameters.AddWithValue("@iban", iban);
            dbCommand.Parameters.AddWithValue("@banca", banca);
            dbCommand.ExecuteNonQuery();
            dbCommand.Dispose();
            this.mylog.LogMessage("UPDATE Base - 42 :: IMPORT FURNIZOR:" + numefirma);
          }
        }
        dataReader.Close();
        dataReader.Dispose();
        command.Dispose();
        // This runs only after the whole scan finished without an exception, and it removes every
        // FURNIZORI row, skipped ones included.
        command = this.vfdbcon.CreateCommand();
        command.CommandText = "DELETE FROM FURNIZORI";
        command.ExecuteNonQuery();
        command.Dispose();
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - 42 DONE");
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base42" + ex.ToString());
      }
    }

    /// <summary>
    /// Creates VALUTE with a primary key on ID, loads it from config/exchanges.conf when that file
    /// exists, and then writes a fixed row for ID 1.
    /// </summary>
    private void Update_Base_43()
    {
      try
      {
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT FIRST 1 ID FROM VALUTE";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          // Text columns use the WIN1251 character set, and STATUS defaults to 'OK'.
          string CommandText1 = "CREATE TABLE VALUTE (ID INTEGER NOT NULL,DENUMIRE VARCHAR(100) CHARACTER SET WIN1251 COLLATE WIN1251,PRESCURTARE VARCHAR(10) CHARACTER SET WIN1251 COLLATE WIN1251,STATUS VARCHAR(20) CHARACTER SET WIN1251 DEFAULT 'OK' COLLATE WIN1251);";
          FbCommand dbCommand = this.vfdbcon.CreateCommand();
          dbCommand.CommandText = CommandText1;
          dbCommand.ExecuteNonQuery();
          dbCommand.Dispose();
          dbCommand = this.vfdbcon.CreateCommand();
          // The key is added in a second statement, after the table exists.
          dbCommand.CommandText = "ALTER TABLE VALUTE ADD PRIMARY KEY (ID);";
          dbCommand.ExecuteNonQuery();
          dbCommand.Dispose();
          this.mylog.LogMessage("UPDATE Base 43  - " + CommandText1);
          if (File.Exists(this.vfu.root_path + "/config/exchanges.conf"))
          {
            StreamReader streamReader = File.OpenText(this.vfu.root_path + "/config/exchanges.conf");
            string confline;
            while ((confline = streamReader.ReadLine()) != null)
            {
              // Only lines longer than five characters that begin with "Val" are used; the length
              // test also keeps Substring(3, 2) in range.
              if (confline.Length > 5 && confline.Substring(0, 3) == "Val")
              {
                // Characters 3 and 4 are the ID and everything from index 6 on is the name, with
                // index 5 skipped. For example, "Val07 Dolar" gives idtext "07", id 7 and denumire
                // "Dolar".
                string idtext = confline.Substring(3, 2);
                string denumire = confline.Substring(6);
                // This per-line try logs and skips a bad line, such as non-digits after "Val",
                // without ending the load.
                try
                {
                  int id = int.Parse(idtext);
                  dbCommand = this.vfdbcon.CreateCommand();
                  // Deleting first keeps the insert clear of the primary key when an ID repeats,
                  // so a later line with the same ID replaces an earlier one.
                  dbCommand.CommandText = "DELETE FROM VALUTE WHERE ID='" + id + "'";
                  dbCommand.ExecuteNonQuery();
                  dbCommand.Dispose();
                  dbCommand = this.vfdbcon.CreateCommand();
                  dbCommand.CommandText = "INSERT INTO VALUTE(ID,DENUMIRE,PRESCURTARE) VALUES(" + id + ",@denumire,@prescurtare)";
                  dbCommand.Parameters.AddWithValue("@denumire", denumire);
                  // The whole name is also stored in PRESCURTARE, which is VARCHAR(10), so a
                  // longer name makes Firebird reject the insert and the per-line catch logs it.
                  dbCommand.Parameters.AddWithValue("@prescurtare", denumire);
                  dbCommand.ExecuteNonQuery();
                  dbCommand.Dispose();
                  this.mylog.LogMessage("UPDATE Base 43  - LOAD EXCHANGE :: " + denumire);
                }
                catch (Exception)
                {
                  this.mylog.LogMessage("UPDATE Base 43 ERROR *** - LOAD OLD EXCHANGE VALUES ");
                }
              }
            }
          }
          // ID 1 is replaced by the fixed row after the file load, so a config line with ID 1 does
          // not survive.
          dbCommand = this.vfdbcon.CreateCommand();
          dbCommand.CommandText = "DELETE FROM VALUTE WHERE ID=1";
          dbCommand.ExecuteNonQuery();
          dbCommand.Dispose();
          dbCommand = this.vfdbcon.CreateCommand();
          dbCommand.CommandText = "INSERT INTO VALUTE(ID,DENUMIRE,PRESCURTARE) VALUES(1,'Romanian LEI','Lei')";
          dbCommand.ExecuteNonQuery();
          dbCommand.Dispose();
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_40" + ex.ToString());
      }
    }

    /// <summary>
    /// Widens FACTURI.ACHITAT to VARCHAR(40) and rewrites its old YES and NO values as status
    /// names, once per marker file.
    /// </summary>
    private void Update_Base_44()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1044_x.log";
        if (File.Exists(path))
          return;
        string CommandText1 = "ALTER TABLE FACTURI ALTER COLUMN ACHITAT TYPE VARCHAR(40)";
        FbCommand fbCommand1 = this.vfdbcon.CreateCommand();
        fbCommand1.CommandText = CommandText1;
        fbCommand1.ExecuteNonQuery();
        fbCommand1.Dispose();
        // The widening must come first because the new values are 26 and 23 characters long.
        // Values other than 'YES' and 'NO' are left as they are.
        FbCommand fbCommand2 = this.vfdbcon.CreateCommand();
        fbCommand2.CommandText = "UPDATE FACTURI SET ACHITAT='STARE_FACTURA_ACHITAT_CHIT' WHERE ACHITAT='YES'";
        fbCommand2.ExecuteNonQuery();
        fbCommand2.Dispose();
        FbCommand fbCommand3 = this.vfdbcon.CreateCommand();
        fbCommand3.CommandText = "UPDATE FACTURI SET ACHITAT='STARE_FACTURA_NEACHITAT' WHERE ACHITAT='NO'";
        fbCommand3.ExecuteNonQuery();
        fbCommand3.Dispose();
        // The marker is written only after all three statements succeeded; an earlier failure
        // leaves no marker, so the whole step runs again on the next call.
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - " + CommandText1);
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base44" + ex.ToString());
      }
    }

    /// <summary>
    /// Adds CASA_GRUP to TVA, with 1 as both its default and the value written into the existing
    /// rows.
    /// </summary>
    private void Update_Base_45()
    {
      try
      {
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT FIRST 1 CASA_GRUP FROM TVA";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          string CommandText1 = "ALTER TABLE TVA ADD CASA_GRUP INTEGER DEFAULT 1 NOT NULL";
          FbCommand fbCommand1 = this.vfdbcon.CreateCommand();
          fbCommand1.CommandText = CommandText1;
          fbCommand1.ExecuteNonQuery();
          fbCommand1.Dispose();
          this.mylog.LogMessage("UPDATE Base 45  - " + CommandText1);
          // Sets every row, not only those just given the default, so each TVA row holds 1 after
          // the step.
          string CommandText2 = "UPDATE TVA SET CASA_GRUP = 1";
          FbCommand fbCommand2 = this.vfdbcon.CreateCommand();
          fbCommand2.CommandText = CommandText2;
          fbCommand2.ExecuteNonQuery();
          fbCommand2.Dispose();
          this.mylog.LogMessage("UPDATE Base 45  - " + CommandText2);
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_45" + ex.ToString());
      }
    }

    /// <summary>
    /// Same as step 45, for GRUP_PRODUSE.
    /// </summary>
    private void Update_Base_46()
    {
      try
      {
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT FIRST 1 CASA_GRUP FROM GRUP_PRODUSE";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          string CommandText1 = "ALTER TABLE GRUP_PRODUSE ADD CASA_GRUP INTEGER DEFAULT 1 NOT NULL";
          FbCommand fbCommand1 = this.vfdbcon.CreateCommand();
          fbCommand1.CommandText = CommandText1;
          fbCommand1.ExecuteNonQuery();
          fbCommand1.Dispose();
          this.mylog.LogMessage("UPDATE Base 46  - " + CommandText1);
          string CommandText2 = "UPDATE GRUP_PRODUSE SET CASA_GRUP = 1";
          FbCommand fbCommand2 = this.vfdbcon.CreateCommand();
          fbCommand2.CommandText = CommandText2;
          fbCommand2.ExecuteNonQuery();
          fbCommand2.Dispose();
          this.mylog.LogMessage("UPDATE Base 46  - " + CommandText2);
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_46" + ex.ToString());
      }
    }

    /// <summary>
    /// Adds a BRUT column to PROFORME_PROD when the probe finds it missing. NUMERIC(12, 2) holds up
    /// to ten digits before the point, e.g. 9999999999.99, and existing rows take the 0.0 default.
    /// </summary>
    private void Update_Base_47()
    {
      try
      {
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT FIRST 1 BRUT FROM PROFORME_PROD";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          string CommandText1 = "ALTER TABLE PROFORME_PROD ADD BRUT NUMERIC(12, 2) DEFAULT 0.0 NOT NULL;";
          FbCommand fbCommand1 = this.vfdbcon.CreateCommand();
          fbCommand1.CommandText = CommandText1;
          fbCommand1.ExecuteNonQuery();
          fbCommand1.Dispose();
          this.mylog.LogMessage("UPDATE Base 47  - " + CommandText1);
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_47" + ex.ToString());
      }
    }

    /// <summary>
    /// Same as step 47, for AVIZE_PROD.
    /// </summary>
    private void Update_Base_48()
    {
      try
      {
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT FIRST 1 BRUT FROM AVIZE_PROD";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          string CommandText1 = "ALTER TABLE AVIZE_PROD ADD BRUT NUMERIC(12, 2) DEFAULT 0.0 NOT NULL;";
          FbCommand fbCommand1 = this.vfdbcon.CreateCommand();
          fbCommand1.CommandText = CommandText1;
          fbCommand1.ExecuteNonQuery();
          fbCommand1.Dispose();
          this.mylog.LogMessage("UPDATE Base 48  - " + CommandText1);
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_48" + ex.ToString());
      }
    }

    /// <summary>
    /// Same as step 47, for FACTURI_PROD.
    /// </summary>
    private void Update_Base_49()
    {
      try
      {
        try
        {
          FbCommand fbCommand = this.vfdbcon.CreateCommand();
          fbCommand.CommandText = "SELECT FIRST 1 BRUT FROM FACTURI_PROD";
          IDataReader dataReader = fbCommand.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand.Dispose();
        }
        catch (Exception)
        {
          string CommandText1 = "ALTER TABLE FACTURI_PROD ADD BRUT NUMERIC(12, 2) DEFAULT 0.0 NOT NULL;";
          FbCommand fbCommand1 = this.vfdbcon.CreateCommand();
          fbCommand1.CommandText = CommandText1;
          fbCommand1.ExecuteNonQuery();
          fbCommand1.Dispose();
          this.mylog.LogMessage("UPDATE Base 49  - " + CommandText1);
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_49" + ex.ToString());
      }
    }

    /// <summary>
    /// Issues the same ACHITAT widening as step 44 under its own marker file, so it runs once
    /// whether or not step 44 has run; it rewrites no values.
    /// </summary>
    private void Update_Base_50()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1050_x.log";
        if (File.Exists(path))
          return;
        string CommandText = "ALTER TABLE FACTURI ALTER COLUMN ACHITAT TYPE VARCHAR(40)";
        FbCommand fbCommand = this.vfdbcon.CreateCommand();
        fbCommand.CommandText = CommandText;
        fbCommand.ExecuteNonQuery();
        fbCommand.Dispose();
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - 50" + CommandText);
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base50" + ex.ToString());
      }
    }

    /// <summary>
    /// Same marker pattern as step 50, widening AVIZE.ACHITAT to VARCHAR(40).
    /// </summary>
    private void Update_Base_51()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1051_x.log";
        if (File.Exists(path))
          return;
        string CommandText = "ALTER TABLE AVIZE ALTER COLUMN ACHITAT TYPE VARCHAR(40)";
        FbCommand fbCommand = this.vfdbcon.CreateCommand();
        fbCommand.CommandText = CommandText;
        fbCommand.ExecuteNonQuery();
        fbCommand.Dispose();
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - 51" + CommandText);
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base51" + ex.ToString());
      }
    }

    /// <summary>
    /// Same marker pattern as step 50, widening PROFORME.ACHITAT to VARCHAR(40).
    /// </summary>
    private void Update_Base_52()
    {
      try
      {
        string path = this.vfu.root_path + "/update_q_1052_x.log";
        if (File.Exists(path))
          return;
        string CommandText = "ALTER TABLE PROFORME ALTER COLUMN ACHITAT TYPE VARCHAR(40)";
        FbCommand fbCommand = this.vfdbcon.CreateCommand();
        fbCommand.CommandText = CommandText;
        fbCommand.ExecuteNonQuery();
        fbCommand.Dispose();
        StreamWriter streamWriter = File.AppendText(path);
        streamWriter.WriteLine(DateTime.Now.ToString(this.vfu.fullclientdateformat));
        streamWriter.WriteLine("DO NOT DELETE THIS FILE!");
        streamWriter.Close();
        streamWriter.Dispose();
        this.mylog.LogMessage("UPDATE Base - 52" + CommandText);
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Base52" + ex.ToString());
      }
    }

    /// <summary>
    /// Creates BON_FISCAL when the probe on the table fails, then adds its primary key on ID in a
    /// second statement.
    /// </summary>
    private void Update_Base_53()
    {
      try
      {
        try
        {
          FbCommand fbCommand1 = this.vfdbcon.CreateCommand();
          fbCommand1.CommandText = "SELECT FIRST 1 ID FROM BON_FISCAL";
          IDataReader dataReader = fbCommand1.ExecuteReader();
          dataReader.Close();
          dataReader.Dispose();
          fbCommand1.Dispose();
        }
        catch (Exception)
        {
          // DATA_ADD is the only column that allows NULL. The three amount columns are NUMERIC(15,
          // 2) defaulting to 0, and NR and ANGAJAT_ID default to '' and 0.
          string CommandText1 = "CREATE TABLE BON_FISCAL (ID INTEGER NOT NULL,NR VARCHAR(100) DEFAULT '' NOT NULL, ANGAJAT_ID INTEGER DEFAULT 0 NOT NULL, DATA_ADD TIMESTAMP,VALOARE_FARA_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL,VALOARE_CU_TVA NUMERIC(15, 2) DEFAULT 0 NOT NULL);";
          FbCommand fbCommand2 = this.vfdbcon.CreateCommand();
          fbCommand2.CommandText = CommandText1;
          fbCommand2.ExecuteNonQuery();
          fbCommand2.Dispose();
          FbCommand fbCommand3 = this.vfdbcon.CreateCommand();
          fbCommand3.CommandText = "ALTER TABLE BON_FISCAL ADD PRIMARY KEY (ID);";
          fbCommand3.ExecuteNonQuery();
          fbCommand3.Dispose();
          this.mylog.LogMessage("UPDATE Base 53  - " + CommandText1);
        }
      }
      catch (Exception ex)
      {
        this.mylog.LogMessage("SelfUpdate::Update_53" + ex.ToString());
      }
    }
  }
}
