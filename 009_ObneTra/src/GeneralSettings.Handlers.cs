/*
 * Event handlers for a settings form. Most of them fill one control from a file or folder dialog,
 * a toggle or a product lookup. The billiard handlers load table-type rates from vfu into 42 text
 * boxes when a table type or the billiard tab is picked. On save they write those boxes back into
 * BILIARD_TARIFE. Saving opens tarife_transaction, which getnexttid joins so its max-ID query sees
 * rows already inserted in the same save, and the field is cleared after commit or rollback. Some
 * checkboxes ask for confirmation through a modal alert, but only once all_loaded is set.
 */
namespace ObneTra
{
    using FirebirdSql.Data.FirebirdClient;
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public partial class GeneralSettings : Form
    {
            /// <summary>
            /// Set only while btn_save_pret_Click is running its delete and inserts, and null
            /// otherwise. getnexttid attaches its query to it, and the save's catch block uses the
            /// null check to decide whether there is anything to roll back.
            /// </summary>
            private IDbTransaction tarife_transaction;

            /// <summary>
            /// Lets the user pick the scanner executable and shows its path in box_scanner.
            /// </summary>
            private void btn_browse_scan_Click(object sender, EventArgs e)
            {
                // The dialog result is not checked, so the box takes whatever FileName the dialog
                // holds after it closes, including when the user cancels.
                this.openFileDialog_exe.ShowDialog();
                this.box_scanner.Text = this.openFileDialog_exe.FileName;
            }

            /// <summary>
            /// Picking another table type reloads all rate boxes for that type.
            /// </summary>
            private void combo_masatip_SelectedIndexChanged(object sender, EventArgs e)
            {
                this.LoadTarifeBiliard();
            }

            /// <summary>
            /// Fills the three hour boxes and the 42 price boxes for the table type in
            /// combo_masatip. Each price call passes the table type, a day code from 1 to 7 (the
            /// luni through dum box groups), a member flag and a period from 1 to 3. Flag true
            /// fills the boxes ending in "m".
            /// </summary>
            private void LoadTarifeBiliard()
            {
                try
                {
                    // The selected item is parsed as the integer table-type key. A missing
                    // selection or non-numeric text throws here, before any box changes.
                    int key = int.Parse(this.combo_masatip.SelectedItem.ToString());
                    // Hours are read per period number (1, 2, 3) for the table type. They are the
                    // boundaries that btn_save_pret_Click writes back as the DELA/PINALA pairs of
                    // each period.
                    this.box_ora1.Text = this.vfu.GetTarifBiliardOra(key, 1).ToString();
                    this.box_ora2.Text = this.vfu.GetTarifBiliardOra(key, 2).ToString();
                    this.box_ora3.Text = this.vfu.GetTarifBiliardOra(key, 3).ToString();
                    // Calls run in the same order as the boxes. If one throws partway, boxes
                    // filled before it show the new type's values and the rest keep whatever they
                    // showed before.
                    this.box_luni_1.Text = this.vfu.GetTarifBiliardPePerioada(key, 1, false, 1).ToString();
                    this.box_luni_1m.Text = this.vfu.GetTarifBiliardPePerioada(key, 1, true, 1).ToString();
                    this.box_luni_2.Text = this.vfu.GetTarifBiliardPePerioada(key, 1, false, 2).ToString();
                    this.box_luni_2m.Text = this.vfu.GetTarifBiliardPePerioada(key, 1, true, 2).ToString();
                    this.box_luni_3.Text = this.vfu.GetTarifBiliardPePerioada(key, 1, false, 3).ToString();
                    this.box_luni_3m.Text = this.vfu.GetTarifBiliardPePerioada(key, 1, true, 3).ToString();
                    this.box_marti_1.Text = this.vfu.GetTarifBiliardPePerioada(key, 2, false, 1).ToString();
                    this.box_marti_1m.Text = this.vfu.GetTarifBiliardPePerioada(key, 2, true, 1).ToString();
                    this.box_marti_2.Text = this.vfu.GetTarifBiliardPePerioada(key, 2, false, 2).ToString();
                    this.box_marti_2m.Text = this.vfu.GetTarifBiliardPePerioada(key, 2, true, 2).ToString();
                    this.box_marti_3.Text = this.vfu.GetTarifBiliardPePerioada(key, 2, false, 3).ToString();
                    this.box_marti_3m.Text = this.vfu.GetTarifBiliardPePerioada(key, 2, true, 3).ToString();
                    this.box_mie_1.Text = this.vfu.GetTarifBiliardPePerioada(key, 3, false, 1).ToString();
                    this.box_mie_1m.Text = this.vfu.GetTarifBiliardPePerioada(key, 3, true, 1).ToString();
                    this.box_mie_2.Text = this.vfu.GetTarifBiliardPePerioada(key, 3, false, 2).ToString();
                    this.box_mie_2m.Text = this.vfu.GetTarifBiliardPePerioada(key, 3, true, 2).ToString();
                    this.box_mie_3.Text = this.vfu.GetTarifBiliardPePerioada(key, 3, false, 3).ToString();
                    this.box_mie_3m.Text = this.vfu.GetTarifBiliardPePerioada(key, 3, true, 3).ToString();
                    this.box_joi_1.Text = this.vfu.GetTarifBiliardPePerioada(key, 4, false, 1).ToString();
                    this.box_joi_1m.Text = this.vfu.GetTarifBiliardPePerioada(key, 4, true, 1).ToString();
                    this.box_joi_2.Text = this.vfu.GetTarifBiliardPePerioada(key, 4, false, 2).ToString();
                    this.box_joi_2m.Text = this.vfu.GetTarifBiliardPePerioada(key, 4, true, 2).ToString();
                    this.box_joi_3.Text = this.vfu.GetTarifBiliardPePerioada(key, 4, false, 3).ToString();
                    this.box_joi_3m.Text = this.vfu.GetTarifBiliardPePerioada(key, 4, true, 3).ToString();
                    this.box_vineri_1.Text = this.vfu.GetTarifBiliardPePerioada(key, 5, false, 1).ToString();
                    this.box_vineri_1m.Text = this.vfu.GetTarifBiliardPePerioada(key, 5, true, 1).ToString();
                    this.box_vineri_2.Text = this.vfu.GetTarifBiliardPePerioada(key, 5, false, 2).ToString();
                    this.box_vineri_2m.Text = this.vfu.GetTarifBiliardPePerioada(key, 5, true, 2).ToString();
                    this.box_vineri_3.Text = this.vfu.GetTarifBiliardPePerioada(key, 5, false, 3).ToString();
                    this.box_vineri_3m.Text = this.vfu.GetTarifBiliardPePerioada(key, 5, true, 3).ToString();
                    this.box_samb_1.Text = this.vfu.GetTarifBiliardPePerioada(key, 6, false, 1).ToString();
                    this.box_samb_1m.Text = this.vfu.GetTarifBiliardPePerioada(key, 6, true, 1).ToString();
                    this.box_samb_2.Text = this.vfu.GetTarifBiliardPePerioada(key, 6, false, 2).ToString();
                    this.box_samb_2m.Text = this.vfu.GetTarifBiliardPePerioada(key, 6, true, 2).ToString();
                    this.box_samb_3.Text = this.vfu.GetTarifBiliardPePerioada(key, 6, false, 3).ToString();
                    this.box_samb_3m.Text = this.vfu.GetTarifBiliardPePerioada(key, 6, true, 3).ToString();
                    this.box_dum_1.Text = this.vfu.GetTarifBiliardPePerioada(key, 7, false, 1).ToString();
                    this.box_dum_1m.Text = this.vfu.GetTarifBiliardPePerioada(key, 7, true, 1).ToString();
                    this.box_dum_2.Text = this.vfu.GetTarifBiliardPePerioada(key, 7, false, 2).ToString();
                    this.box_dum_2m.Text = this.vfu.GetTarifBiliardPePerioada(key, 7, true, 2).ToString();
                    this.box_dum_3.Text = this.vfu.GetTarifBiliardPePerioada(key, 7, false, 3).ToString();
                    this.box_dum_3m.Text = this.vfu.GetTarifBiliardPePerioada(key, 7, true, 3).ToString();
                }
                catch (Exception exception)
                {
                    // Load failures are only logged, so the user sees no message and the boxes may
                    // mix values from two table types.
                    this.mylog.LogMessage("GeneralSettings::SLoadTarifeBiliard::" + exception.ToString());
                }
            }

            /// <summary>
            /// Rates are reloaded each time the billiard tab is opened, so the boxes show what is
            /// in the database rather than unsaved edits from an earlier visit.
            /// </summary>
            private void tabControl_settings_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (this.tabControl_settings.SelectedTab == this.tabPage_biliard)
                {
                    this.LoadTarifeBiliard();
                }
            }

            /// <summary>
            /// Returns one more than the largest ID in BILIARD_TARIFE, or 1 when the table is empty
            /// and max(ID) comes back NULL. Example: a highest ID of 40 gives 41, and the next call
            /// during the same save gives 42, because the row with 41 is already inserted.
            /// </summary>
            private int getnexttid()
            {
                IDbCommand command = this.vfdbcon.CreateCommand();
                command.CommandText = "SELECT max(ID) FROM BILIARD_TARIFE";
                // The query must run inside the save's open transaction. There it sees the delete
                // and the inserts already made in this save. Calling this method when
                // tarife_transaction is null runs the query without that transaction.
                command.Transaction = this.tarife_transaction;
                IDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
                int maxId = 0;
                // An aggregate without GROUP BY returns one row even on an empty table. IsDBNull
                // guards that case so maxId stays 0.
                if (reader.Read() && !reader.IsDBNull(0))
                {
                    maxId = reader.GetInt32(0);
                }
                int nextId = maxId + 1;
                reader.Close();
                reader.Dispose();
                command.Dispose();
                return nextId;
            }

            /// <summary>
            /// Saves every rate box for the selected table type as one transaction: delete the
            /// type's old rows, then insert 42 new rows (7 days x 3 periods x member flag 0/1). It
            /// commits only if every insert succeeds. Each row gets its ID from getnexttid at the
            /// moment its SQL text is built.
            /// </summary>
            private void btn_save_pret_Click(object sender, EventArgs e)
            {
                try
                {
                    // The table type and the three hour boxes are parsed as integers here. A
                    // failure at this point lands in the catch with tarife_transaction still null,
                    // so nothing is rolled back.
                    int tipMasa = int.Parse(this.combo_masatip.SelectedItem.ToString());
                    int ora1 = int.Parse(this.box_ora1.Text);
                    int ora2 = int.Parse(this.box_ora2.Text);
                    int ora3 = int.Parse(this.box_ora3.Text);
                    IDbCommand command = this.vfdbcon.CreateCommand();
                    // From here on, the command and getnexttid both run on this transaction, so
                    // the delete and all inserts succeed or are undone together.
                    this.tarife_transaction = this.vfdbcon.BeginTransaction();
                    command.Transaction = this.tarife_transaction;
                    // The old rates of this table type are removed before any insert, so each save
                    // rewrites the full set of 42 rows (7 days x 3 periods x member/non-member).
                    // The three hour boxes are parsed above, before this delete, so bad hours
                    // abort with the old rates intact. A price box that fails to parse aborts
                    // after the delete, and the transaction is rolled back so the old rates remain.
                    command.CommandText = "DELETE FROM BILIARD_TARIFE WHERE TIP_MASA=" + tipMasa;
                    command.ExecuteNonQuery();
                    // Period 1 runs from ora1 to ora2. Example: hours 10, 18 and 22 store DELA 10
                    // and PINALA 18, first with MEMBRU 0 and the box_luni_1 price, then with
                    // MEMBRU 1 and the box_luni_1m price.
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",1," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_luni_1.Text) + ",0,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",1," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_luni_1m.Text) + ",1,1)";
                    command.ExecuteNonQuery();
                    // Period 2 runs from ora2 to ora3. With hours 10, 18 and 22 that is 18 to 22.
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",1," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_luni_2.Text) + ",0,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",1," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_luni_2m.Text) + ",1,2)";
                    command.ExecuteNonQuery();
                    // Period 3 runs from ora3 back to ora1, so the three periods cover the whole
                    // day. With hours 10, 18 and 22 it stores DELA 22 and PINALA 10.
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",1," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_luni_3.Text) + ",0,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",1," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_luni_3m.Text) + ",1,3)";
                    command.ExecuteNonQuery();
                    // The same six-row pattern repeats for day codes 2 through 7, each reading its
                    // own group of price boxes.
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",2," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_marti_1.Text) + ",0,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",2," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_marti_1m.Text) + ",1,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",2," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_marti_2.Text) + ",0,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",2," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_marti_2m.Text) + ",1,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",2," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_marti_3.Text) + ",0,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",2," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_marti_3m.Text) + ",1,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",3," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_mie_1.Text) + ",0,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",3," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_mie_1m.Text) + ",1,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",3," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_mie_2.Text) + ",0,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",3," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_mie_2m.Text) + ",1,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",3," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_mie_3.Text) + ",0,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",3," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_mie_3m.Text) + ",1,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",4," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_joi_1.Text) + ",0,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",4," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_joi_1m.Text) + ",1,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",4," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_joi_2.Text) + ",0,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",4," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_joi_2m.Text) + ",1,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",4," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_joi_3.Text) + ",0,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",4," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_joi_3m.Text) + ",1,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",5," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_vineri_1.Text) + ",0,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",5," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_vineri_1m.Text) + ",1,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",5," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_vineri_2.Text) + ",0,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",5," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_vineri_2m.Text) + ",1,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",5," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_vineri_3.Text) + ",0,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",5," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_vineri_3m.Text) + ",1,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",6," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_samb_1.Text) + ",0,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",6," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_samb_1m.Text) + ",1,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",6," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_samb_2.Text) + ",0,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",6," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_samb_2m.Text) + ",1,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",6," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_samb_3.Text) + ",0,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",6," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_samb_3m.Text) + ",1,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",7," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_dum_1.Text) + ",0,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",7," + ora1 + "," + ora2 + "," + decimal.Parse(this.box_dum_1m.Text) + ",1,1)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",7," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_dum_2.Text) + ",0,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",7," + ora2 + "," + ora3 + "," + decimal.Parse(this.box_dum_2m.Text) + ",1,2)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",7," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_dum_3.Text) + ",0,3)";
                    command.ExecuteNonQuery();
                    command.CommandText = "INSERT INTO BILIARD_TARIFE(ID,TIP_MASA,ZIUA,DELA,PINALA,PRET,MEMBRU,PER) VALUES (" + this.getnexttid() + "," + tipMasa + ",7," + ora3 + "," + ora1 + "," + decimal.Parse(this.box_dum_3m.Text) + ",1,3)";
                    command.ExecuteNonQuery();
                    // Commit happens only after all 42 inserts. Disposing and nulling the field
                    // afterwards tells the catch block that no transaction is left to roll back.
                    this.tarife_transaction.Commit();
                    this.tarife_transaction.Dispose();
                    this.tarife_transaction = null;
                    command.Dispose();
                    // This confirmation only appears after a successful commit.
                    MessageBox.Show("Tarife salvate cu succes!", "Tarife salvate", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception exception)
                {
                    // A non-null field means the failure came after BeginTransaction, either from
                    // a price parse or from a database call, so the delete and any inserts made so
                    // far are rolled back.
                    if (this.tarife_transaction != null)
                    {
                        try
                        {
                            this.tarife_transaction.Rollback();
                        }
                        catch (Exception rollbackException)
                        {
                            // A failed rollback is logged but does not stop cleanup. The field is
                            // still disposed and cleared, so the next save starts a fresh
                            // transaction.
                            this.mylog.LogMessage("GeneralSettings::SaveTarifeBiliard::" + rollbackException.ToString());
                        }
                        this.tarife_transaction.Dispose();
                        this.tarife_transaction = null;
                    }
                    // Every failure shows this same data-entry message, including database errors.
                    // The exception detail only goes to the log.
                    this.mylog.ShowError("ATENTIE! Verificati corectitudinea datelor! Sunt permise doar valori intregi 0-24 la cimpul perioada, si valori numerice(0..9 si punct) la tarife!");
                    this.mylog.LogMessage("GeneralSettings::SaveTarifeBiliard::" + exception.ToString());
                }
            }

            /// <summary>
            /// Opens the product search modally and copies the chosen product ID into the table 1
            /// product box once the dialog closes. The dialog is disposed only after its
            /// selected_prod_id has been read.
            /// </summary>
            private void btn_caut1_Click(object sender, EventArgs e)
            {
                SearchDalnoraProduct product = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
                product.ShowDialog();
                this.box_codpr_masa1.Text = product.selected_prod_id;
                product.Dispose();
            }

            /// <summary>
            /// Same lookup as for table 1, writing into the table 2 product box.
            /// </summary>
            private void btn_caut2_Click(object sender, EventArgs e)
            {
                SearchDalnoraProduct product = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
                product.ShowDialog();
                this.box_codpr_masa2.Text = product.selected_prod_id;
                product.Dispose();
            }

            /// <summary>
            /// Same lookup, writing into the table 3 product box.
            /// </summary>
            private void btn_caut3_Click(object sender, EventArgs e)
            {
                SearchDalnoraProduct product = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
                product.ShowDialog();
                this.box_codpr_masa3.Text = product.selected_prod_id;
                product.Dispose();
            }

            private void check_stoc_parent_gest_CheckedChanged(object sender, EventArgs e)
            {
                // The management combo is usable only while the parent-stock option is off.
                this.combo_gest.Enabled = !this.check_stoc_parent_gest.Checked;
            }

            /// <summary>
            /// Picks the PDF executable path using the same file dialog as the scanner browse
            /// button.
            /// </summary>
            private void button_cauta_pdf_Click(object sender, EventArgs e)
            {
                this.openFileDialog_exe.ShowDialog();
                this.box_pdfexe.Text = this.openFileDialog_exe.FileName;
                this.openFileDialog_exe.Dispose();
            }

            private void check_protocol_CheckedChanged(object sender, EventArgs e)
            {
                // The all_loaded check keeps the confirmation from appearing when the checkbox is
                // set while the form loads its saved settings.
                if (this.check_protocol.Checked && this.all_loaded)
                {
                    AlertNonFiscal alert = new AlertNonFiscal();
                    alert.ShowDialog();
                    // Any answer other than 1 reverts the box. Setting Checked to false fires this
                    // handler again, but the first condition is then false, so no second prompt
                    // appears.
                    if (alert.answer != 1)
                    {
                        this.check_protocol.Checked = false;
                    }
                }
            }

            /// <summary>
            /// Picks the streets text file. As with the other browse buttons, the dialog result is
            /// not checked.
            /// </summary>
            private void btn_cauta_stradafile_Click(object sender, EventArgs e)
            {
                this.openFileDialog_txt.ShowDialog();
                this.box_ffstrazi.Text = this.openFileDialog_txt.FileName;
            }

            private void pictureBox_logo_Click(object sender, EventArgs e)
            {
                // The path named here is the same one button_schimbalogo_Click copies the chosen
                // image to.
                MessageBox.Show("Pentru afisarea unei LOGO pe imprimanta termica trebue creat fisierul /bg/logo.jpg", "Afisare logo");
            }

            /// <summary>
            /// Shows the chosen image as the logo preview and copies it to bg/logo.jpg under
            /// vfu.root_path, overwriting any existing file. Load or copy errors are shown to the
            /// user along with the exception text.
            /// </summary>
            private void button_schimbalogo_Click(object sender, EventArgs e)
            {
                try
                {
                    this.openFileDialog_jpg.ShowDialog();
                    // An empty FileName means no file was chosen, so both the preview and the copy
                    // are skipped.
                    if (this.openFileDialog_jpg.FileName != "")
                    {
                        this.pictureBox_logo.BackgroundImage = Image.FromFile(this.openFileDialog_jpg.FileName);
                        File.Copy(this.openFileDialog_jpg.FileName, this.vfu.root_path + @"/bg/logo.jpg", true);
                    }
                }
                catch (Exception exception)
                {
                    this.mylog.ShowError("Eroare copiere imagine fundal! " + exception.ToString());
                }
            }

            /// <summary>
            /// Product lookup for the first meal product box, following the same pattern as the
            /// table product buttons.
            /// </summary>
            private void btn_prmicdejun_Click(object sender, EventArgs e)
            {
                SearchDalnoraProduct product = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
                product.ShowDialog();
                this.box_micdejun.Text = product.selected_prod_id;
                product.Dispose();
            }

            /// <summary>
            /// Product lookup for box_pranz.
            /// </summary>
            private void btn_prpranz_Click(object sender, EventArgs e)
            {
                SearchDalnoraProduct product = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
                product.ShowDialog();
                this.box_pranz.Text = product.selected_prod_id;
                product.Dispose();
            }

            /// <summary>
            /// Product lookup for box_cina.
            /// </summary>
            private void btn_pr_cina_Click(object sender, EventArgs e)
            {
                SearchDalnoraProduct product = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
                product.ShowDialog();
                this.box_cina.Text = product.selected_prod_id;
                product.Dispose();
            }

            private void label24_Click(object sender, EventArgs e)
            {
            }

            private void combo_gest_SelectedIndexChanged(object sender, EventArgs e)
            {
            }

            private void num_codintern_ValueChanged(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Product lookup for the tip product code box.
            /// </summary>
            private void btn_bacsis_Click(object sender, EventArgs e)
            {
                SearchDalnoraProduct product = new SearchDalnoraProduct(this.vfdbcon, this.vfu, false);
                product.ShowDialog();
                this.box_codbacsis.Text = product.selected_prod_id;
                product.Dispose();
            }

            private void tabPage_general_Click(object sender, EventArgs e)
            {
            }

            private void combo_productie_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Index 3 of the production combo cannot be combined with automatic ingredient
                // deduction. Picking it while that option is checked is refused.
                if (this.combo_productie.SelectedIndex == 3)
                {
                    if (this.check_scade_ingredient_automat.Checked)
                    {
                        MessageBox.Show("Atentie! Nu puteti alege scadere automata a materiei prime si productie manuala!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Resetting to index 0 fires this handler again, but index 0 passes the
                        // check without any action, so there is no loop.
                        this.combo_productie.SelectedIndex = 0;
                    }
                }
            }

            private void cmb_biliard_cutia_SelectedIndexChanged(object sender, EventArgs e)
            {
                // All three connection boxes are disabled first, so that only index 3 of the
                // box-type combo leaves them editable, whichever index was selected before.
                this.box_wr_ip.Enabled = false;
                this.box_wr_user.Enabled = false;
                this.box_wr_pass.Enabled = false;
                if (this.cmb_biliard_cutia.SelectedIndex == 3)
                {
                    this.box_wr_ip.Enabled = true;
                    this.box_wr_user.Enabled = true;
                    this.box_wr_pass.Enabled = true;
                }
            }

            private void pb_h1_Click(object sender, EventArgs e)
            {
                // Opens a help page in the system's default handler for web addresses, as do the
                // other picture-box help handlers below.
                System.Diagnostics.Process.Start("https://www.pos-help.example/suport/tipuri-de-discount-pe-bonul-fiscal/");
            }

            private void pb_h2_Click(object sender, EventArgs e)
            {
                System.Diagnostics.Process.Start("https://www.pos-help.example/suport/metode-de-adaugare-z-in-raportul-de-gestiune/");
            }

            private void box_smslivrare_KeyDown(object sender, KeyEventArgs e)
            {
                // On KeyDown the text does not yet include the key being pressed. The count is
                // therefore one step behind until TextChanged below updates it. Above 160
                // characters the label goes negative, for example 165 characters shows -5.
                this.lbl_smschar.Text = (160 - this.box_smslivrare.Text.Length).ToString();
            }

            private void box_smslivrare_TextChanged(object sender, EventArgs e)
            {
                // Recomputes the remaining count from the final text. This also covers pasted or
                // programmatic changes that raise no KeyDown.
                this.lbl_smschar.Text = (160 - this.box_smslivrare.Text.Length).ToString();
            }

            private void check_np_scade_stoc_CheckedChanged(object sender, EventArgs e)
            {
            }

            private void check_virament_bf_CheckedChanged(object sender, EventArgs e)
            {
                // Mirror of check_protocol_CheckedChanged, but here unchecking asks for
                // confirmation. A refusal re-checks the box, and that second change event skips
                // the prompt because the box is then checked.
                if (!this.check_virament_bf.Checked && this.all_loaded)
                {
                    AlertNonFiscal alert = new AlertNonFiscal();
                    alert.ShowDialog();
                    if (alert.answer != 1)
                    {
                        this.check_virament_bf.Checked = true;
                    }
                }
            }

            private void check_pdfwin_CheckedChanged(object sender, EventArgs e)
            {
                // The two PDF options exclude each other. Clearing the other box fires its
                // handler, but that handler only acts when its box is checked, so the two handlers
                // do not trigger each other back and forth.
                if (this.check_pdfwin.Checked)
                {
                    this.check_pdf_direct.Checked = false;
                }
            }

            private void check_pdf_direct_CheckedChanged(object sender, EventArgs e)
            {
                if (this.check_pdf_direct.Checked)
                {
                    this.check_pdfwin.Checked = false;
                }
            }

            private void btn_backupdir_Click(object sender, EventArgs e)
            {
                // The browser is rooted at the desktop. SelectedPath is copied to the box whether
                // or not the user confirmed.
                this.folderBrowserDialog_bfex.RootFolder = Environment.SpecialFolder.Desktop;
                this.folderBrowserDialog_bfex.ShowDialog();
                this.box_backupdir.Text = this.folderBrowserDialog_bfex.SelectedPath;
            }

            private void check_tva_delivery_Click(object sender, EventArgs e)
            {
                // A CheckBox toggles its state before raising Click, so this warning appears only
                // when the click leaves the box checked.
                if (this.check_tva_delivery.Checked)
                {
                    MessageBox.Show("ATENTIE! Pentru toate articolele cu 5% tva, daca e ales livrare la domiciliu, se va aplica tva de 9%! \n Aceasta schimbare se face EXCLUSIV PE BONUL FISCAL, in rapoarte de vanzari produsul vandut va aparea conform declaratiei, adica 5% tva.\n Daca doriti raportarea defalcata pe cote, este necesara dublarea articolelor!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            private void pb_map_Click(object sender, EventArgs e)
            {
                System.Diagnostics.Process.Start("https://www.pos-help.example/suport/cum-sa-generezi-un-api-key-pentru-harti/");
            }

            private void pb_dvr_Click(object sender, EventArgs e)
            {
                System.Diagnostics.Process.Start("https://www.pos-help.example/suport/conectare-dvd-la-pos/");
            }

            private void btn_ipdwl_Click(object sender, EventArgs e)
            {
                // Fills the POS IP box with a local address of this machine. Any DNS failure is
                // only logged and leaves the box as it was.
                try
                {
                    string iP4Address = "";
                    Dns.GetHostName();
                    // Every address registered for the host name is checked, including IPv6
                    // entries.
                    IPAddress[] hostAddresses = Dns.GetHostAddresses(Dns.GetHostName());
                    for (int i = 0; i < hostAddresses.Length; i++)
                    {
                        if (hostAddresses[i].ToString().Contains("192.") || hostAddresses[i].ToString().Contains("10."))
                        {
                            iP4Address = hostAddresses[i].ToString();
                        }
                    }
                    // If no address matched, the empty starting value clears the box.
                    this.box_posIp.Text = iP4Address;
                }
                catch (Exception exception)
                {
                    this.mylog.LogMessage("GeneralSett:GetIpData:" + exception.ToString());
                }
            }

            private void pbHelpBonus_Click(object sender, EventArgs e)
            {
                // Opens the help page for the bonus-points setting.
                System.Diagnostics.Process.Start("https://www.pos-help.example/suport/acumulare-de-puncte-bonus-fidelizare-clienti/");
            }

            private void pb_h_eti_Click(object sender, EventArgs e)
            {
                // Opens the help page for the product label setting.
                System.Diagnostics.Process.Start("https://www.pos-help.example/suport/eticheta-produs-cu-compozitie-si-data-de-ambalare/");
            }
        }
}
