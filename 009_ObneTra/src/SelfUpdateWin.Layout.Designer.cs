using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;


namespace ObneTra
{
    partial class SelfUpdateWin
    {
        private void SelfUpdateWin_Load(object sender, EventArgs e)
        {
        }

        private void SelfUpdateWin_Activated(object sender, EventArgs e)
        {
            this.timer_load.Start();
        }

        private void timer_load_Tick(object sender, EventArgs e)
        {
            this.timer_load.Stop();
            DoUpdate();
        }

        private void Update_Base_287()
        {
            try
            {
                string fm_logpath = vfu.root_path + "/update_fmag.log";
                if (!File.Exists(fm_logpath))
                {
                    string[] updatesql= {
"CREATE INDEX IDX_FM_DATA ON FISA_MAGAZIE(DATA_ADD);",
"CREATE INDEX IDX_FM_PRODID ON FISA_MAGAZIE(PRODID);",
"CREATE INDEX IDX_FM_DIRECTION ON FISA_MAGAZIE(DIRECTION);",
"CREATE INDEX IDX_FM_STOCVECHI ON FISA_MAGAZIE(STOC_VECHI);",
"CREATE INDEX IDX_FM_STOCNOU ON FISA_MAGAZIE(STOC_NOU);",
"CREATE INDEX IDX_FM_GEST ON FISA_MAGAZIE(GEST_ID);",
"CREATE INDEX IDX_FM_DATADOC ON FISA_MAGAZIE(DATA_DOC);"
};
                    for(int i=0;i< updatesql.Length;i++)
                    {
                        try
                        {
                            FbCommand myc = this.vfdbcon.CreateCommand();
                            myc.CommandText = updatesql[i];
                            myc.ExecuteNonQuery();
                            myc.Dispose();
                            mylog.LogMessage("UPDATE Base FM  - " + updatesql[i]);
                        }
                        catch (Exception exsql)
                        {
                            mylog.LogMessage("SelfUpdate::FM(ALREADY DONE)" + exsql.ToString());
                        }
                    }

                    StreamWriter logfilex = File.AppendText(fm_logpath);
                    logfilex.WriteLine(System.DateTime.Now.ToString(vfu.fullclientdateformat));
                    logfilex.WriteLine("DO NOT DELETE THIS FILE!");
                    logfilex.Close();
                    logfilex.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::FM " + ex.ToString());
            }
        }

        private void Update_Base_288()
        {
            try
            {
                try
                {
                    FbCommand cmdtest = this.vfdbcon.CreateCommand();
                    cmdtest.CommandText = "SELECT FIRST 1 BRUT_19, BRUT_9, BRUT_5 FROM MODIFICARI_PRET_PV";
                    IDataReader drtest = cmdtest.ExecuteReader();
                    drtest.Close();
                    drtest.Dispose();
                    cmdtest.Dispose();
                }
                catch (Exception)
                {
                    FbCommand mycfiels = this.vfdbcon.CreateCommand();
                    string sqlmod = "ALTER TABLE MODIFICARI_PRET_PV ADD BRUT_19 NUMERIC(15, 3)";
                    mycfiels.CommandText = sqlmod;
                    try { mycfiels.ExecuteNonQuery(); }
                    catch (Exception ex19) { mylog.LogMessage("SelfUpdate::base 288(ALREADY DONE)" + ex19.ToString()); }
                    mylog.LogMessage("UPDATE base288 " + sqlmod);
                    sqlmod = "ALTER TABLE MODIFICARI_PRET_PV ADD BRUT_9 NUMERIC(15, 3)";
                    mycfiels.CommandText = sqlmod;
                    try { mycfiels.ExecuteNonQuery(); }
                    catch (Exception ex9) { mylog.LogMessage("SelfUpdate::base 288(ALREADY DONE)" + ex9.ToString()); }
                    mylog.LogMessage("UPDATE base288 " + sqlmod);
                    sqlmod = "ALTER TABLE MODIFICARI_PRET_PV ADD BRUT_5 NUMERIC(15, 3)";
                    mycfiels.CommandText = sqlmod;
                    try { mycfiels.ExecuteNonQuery(); }
                    catch (Exception ex5) { mylog.LogMessage("SelfUpdate::base 288(ALREADY DONE)" + ex5.ToString()); }
                    mylog.LogMessage("UPDATE base288 " + sqlmod);
                    mycfiels.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 288 " + ex.ToString());
            }
        }

        
        private void Update_Base_289()
        {
            try
            {
                try
                {
                    FbCommand cmdtest = this.vfdbcon.CreateCommand();
                    cmdtest.CommandText = "SELECT FIRST 1 MAXDISCOUNT FROM ANGAJAT";
                    IDataReader drtest = cmdtest.ExecuteReader();
                    drtest.Close();
                    drtest.Dispose();
                    cmdtest.Dispose();
                }
                catch (Exception)
                {
                    string sqlmod = "ALTER TABLE ANGAJAT ADD MAXDISCOUNT INTEGER DEFAULT 100 NOT NULL";
                    FbCommand mycfiels = this.vfdbcon.CreateCommand();
                    mycfiels.CommandText = sqlmod;
                    mycfiels.ExecuteNonQuery();
                    mycfiels.Dispose();
                    this.mylog.LogMessage("UPDATE Base 289  - " + sqlmod);
                }
            }
            catch (Exception ex)
            {
                this.mylog.LogMessage("SelfUpdate::Update_289" + ex.ToString());
            }
        }

        private void Update_Base_290()
        {
            try
            {
                try
                {
                    FbCommand cmdtest = this.vfdbcon.CreateCommand();
                    cmdtest.CommandText = "SELECT FIRST 1 ID FROM CRM_CUSTFIELD";
                    IDataReader drtest = cmdtest.ExecuteReader();
                    drtest.Close();
                    drtest.Dispose();
                    cmdtest.Dispose();
                }
                catch (Exception)
                {
                    string sqlmod = "CREATE TABLE CRM_CUSTFIELD (ID INTEGER NOT NULL ,FIELD_TYPE VARCHAR(100) DEFAULT '' NOT NULL, FIELD_NAME VARCHAR(200) DEFAULT '' NOT NULL);";

                    FbCommand mycfiels = this.vfdbcon.CreateCommand();
                    mycfiels.CommandText = sqlmod;
                    mycfiels.ExecuteNonQuery();
                    mycfiels.Dispose();

                    FbCommand mycfields1 = this.vfdbcon.CreateCommand();
                    mycfields1.CommandText = "ALTER TABLE CRM_CUSTFIELD ADD PRIMARY KEY (ID);";
                    mycfields1.ExecuteNonQuery();
                    mycfields1.Dispose();


                    sqlmod = "CREATE INDEX IDX_CRMCFIELDS1 ON CRM_CUSTFIELD(ID)";

                    FbCommand mycfiels2 = this.vfdbcon.CreateCommand();
                    mycfiels2.CommandText = sqlmod;
                    mycfiels2.ExecuteNonQuery();
                    mycfiels2.Dispose();

                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 290 " + ex.ToString());
            }
        }


        private void Update_Base_291()
        {
            try
            {
                try
                {
                    FbCommand cmdtest = this.vfdbcon.CreateCommand();
                    cmdtest.CommandText = "SELECT FIRST 1 ID FROM DISTRIBUITOR_CUSTFIELDS";
                    IDataReader drtest = cmdtest.ExecuteReader();
                    drtest.Close();
                    drtest.Dispose();
                    cmdtest.CommandText = "SELECT 1 FROM RDB$TRIGGERS WHERE RDB$TRIGGER_NAME = 'DISTR_CFIELDS_ID'";
                    drtest = cmdtest.ExecuteReader();
                    bool trgfound = drtest.Read();
                    drtest.Close();
                    drtest.Dispose();
                    cmdtest.Dispose();
                    if (!trgfound)
                    {
                        throw new Exception("DISTR_CFIELDS_ID not found");
                    }
                }
                catch (Exception)
                {
                    string sqlmod = "CREATE TABLE DISTRIBUITOR_CUSTFIELDS (ID INTEGER NOT NULL,CUST_ID INTEGER DEFAULT 0 NOT NULL,FIELD_TYPE INTEGER DEFAULT 0 NOT NULL, FIELD_VALUE VARCHAR(300) DEFAULT '' NOT NULL);";

                    try
                    {
                        FbCommand mycfiels = this.vfdbcon.CreateCommand();
                        mycfiels.CommandText = sqlmod;
                        mycfiels.ExecuteNonQuery();
                        mycfiels.Dispose();
                    }
                    catch (Exception tble)
                    {
                        mylog.LogMessage("SelfUpdate::CUSTFIELDS0(ALREADY DONE)" + tble.ToString());
                    }

                    try
                    {
                        FbCommand mycfields1 = this.vfdbcon.CreateCommand();
                        mycfields1.CommandText = "ALTER TABLE DISTRIBUITOR_CUSTFIELDS ADD PRIMARY KEY (ID);";
                        mycfields1.ExecuteNonQuery();
                        mycfields1.Dispose();
                    }
                    catch (Exception pke)
                    {
                        mylog.LogMessage("SelfUpdate::CUSTFIELDSPK(ALREADY DONE)" + pke.ToString());
                    }


                    sqlmod = "CREATE INDEX IDX_DISTRCFIELDS1 ON DISTRIBUITOR_CUSTFIELDS(FIELD_TYPE)";

                    try
                    {
                        FbCommand mycfiels2 = this.vfdbcon.CreateCommand();
                        mycfiels2.CommandText = sqlmod;
                        mycfiels2.ExecuteNonQuery();
                        mycfiels2.Dispose();
                    }
                    catch (Exception idxe)
                    {
                        mylog.LogMessage("SelfUpdate::CUSTFIELDSIDX(ALREADY DONE)" + idxe.ToString());
                    }

                    try
                    {

                        sqlmod = "CREATE GENERATOR gen_distcfield_id";
                        FbCommand mycfieldsgen = this.vfdbcon.CreateCommand();
                        mycfieldsgen.CommandText = sqlmod;
                        mycfieldsgen.ExecuteNonQuery();
                        mycfieldsgen.Dispose();
                    }
                    catch (Exception gene)
                    {
                        mylog.LogMessage("SelfUpdate::CUSTFIELDS1(ALREADY DONE)" + gene.ToString());
                    }

                    FbCommand mycfieldsgenmax = this.vfdbcon.CreateCommand();
                    mycfieldsgenmax.CommandText = "SELECT max(ID) FROM DISTRIBUITOR_CUSTFIELDS";
                    IDataReader drgenmax = mycfieldsgenmax.ExecuteReader(CommandBehavior.SingleRow);
                    int maxgen = 0;
                    if (drgenmax.Read())
                    {
                        if (!drgenmax.IsDBNull(0))
                        {
                            maxgen = drgenmax.GetInt32(0);
                        }
                    }
                    drgenmax.Close();
                    drgenmax.Dispose();
                    mycfieldsgenmax.Dispose();
                    maxgen++;
                    sqlmod = "SET GENERATOR gen_distcfield_id TO " + maxgen;
                    FbCommand mycfieldsgenset = this.vfdbcon.CreateCommand();
                    mycfieldsgenset.CommandText = sqlmod;
                    mycfieldsgenset.ExecuteNonQuery();
                    mycfieldsgenset.Dispose();

                    try
                    {
                        sqlmod = "CREATE TRIGGER DISTR_CFIELDS_ID FOR DISTRIBUITOR_CUSTFIELDS ACTIVE BEFORE INSERT POSITION 0 AS BEGIN if (NEW.ID is NULL) then NEW.ID = next value for gen_distcfield_id; END";
                        FbCommand mycfieldsgenset1 = this.vfdbcon.CreateCommand();
                        mycfieldsgenset1.CommandText = sqlmod;
                        mycfieldsgenset1.ExecuteNonQuery();
                        mycfieldsgenset1.Dispose();

                    }
                    catch (Exception gene1)
                    {
                        mylog.LogMessage("SelfUpdate::CUSTFIELDS2(ALREADY DONE)" + gene1.ToString());
                    }
                }



            }
            catch (Exception ex)
            {
                mylog.LogMessage("SelfUpdate::base 291 " + ex.ToString());
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progress_m = new System.Windows.Forms.ProgressBar();
            this.lbl_progress = new System.Windows.Forms.Label();
            this.timer_load = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progress_m
            // 
            this.progress_m.BackColor = System.Drawing.Color.White;
            this.progress_m.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(146)))), ((int)(((byte)(46)))));
            this.progress_m.Location = new System.Drawing.Point(1, 21);
            this.progress_m.Name = "progress_m";
            this.progress_m.Size = new System.Drawing.Size(382, 17);
            this.progress_m.TabIndex = 0;
            // 
            // lbl_progress
            // 
            this.lbl_progress.AutoSize = true;
            this.lbl_progress.BackColor = System.Drawing.Color.White;
            this.lbl_progress.Location = new System.Drawing.Point(4, 23);
            this.lbl_progress.Name = "lbl_progress";
            this.lbl_progress.Size = new System.Drawing.Size(60, 13);
            this.lbl_progress.TabIndex = 1;
            this.lbl_progress.Text = "Verificare...";
            // 
            // timer_load
            // 
            this.timer_load.Tick += new System.EventHandler(timer_load_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Asteptati va rog...";
            // 
            // SelfUpdateWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(55)))), ((int)(((byte)(74)))));
            this.ClientSize = new System.Drawing.Size(384, 39);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_progress);
            this.Controls.Add(this.progress_m);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SelfUpdateWin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SelfUpdateWin";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.LightPink;
            this.Activated += new System.EventHandler(this.SelfUpdateWin_Activated);
            this.Load += new System.EventHandler(this.SelfUpdateWin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
