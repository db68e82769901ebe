/*
 * A modal WinForms dialog that searches the DISTRIBUITORI table in a Firebird database and returns
 * the record the user picks through public fields. LoadValues builds one filter that it uses for a
 * count query and for a paged SELECT ordered by SCORE. It either refills the grid or appends the
 * next page, and the grid's scroll handler asks for the next page as the user nears the end.
 * Typing, Enter, the insurer checkbox and the new-client dialog all restart at page one.
 * Double-clicking a row stores its id and card, raises its score and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public partial class SearchDalnoraCustomers : Form
    {
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Every command is created on this connection; nothing in this form opens or closes it.
        /// </summary>
        private FbConnection vfdbcon;

        /// <summary>
        /// Read by the caller after the dialog closes; -1 means nothing was chosen, and Inchide
        /// sets it back to -1.
        /// </summary>
        public int selected_client = -1;
        public string selectedclientcard = "";
        public string PhoneNumber = "";
        /// <summary>
        /// When true, both the count query and the list query add ASIGURARE=1; the checkbox handler
        /// keeps it equal to the checkbox.
        /// </summary>
        private bool caut_asigurare;
        /// <summary>
        /// Applied in Load only when both coordinates are above zero, so the default (0,0) leaves
        /// CenterParent positioning in effect.
        /// </summary>
        private Point Location2set = new Point(0, 0);

        #region AddNewHotelClient
        /// <summary>
        /// Read by Load and passed to DalnoraCustomers, so it must be set before the form is shown.
        /// </summary>
        public bool ShowhotelFields = false;
        #endregion
        #region NewClient added as source to invoice
        public bool NewClientGenerated = false;
        #endregion
        #region PagingData
        /// <summary>
        /// Paging state: rows per page, the page being requested, total pages and matches from the
        /// last count, and the highest page appended to the grid so far.
        /// </summary>
        private int entryOnPage = 100;
        private int pageNr = 1;
        private int tlPages = 1;
        private int total_found = 100;
        private int pageLoaded = 0;
        #endregion


        public SearchDalnoraCustomers(FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            caut_asigurare = false;
            mylog = new vflog();
            // The insurer filter is offered only when vfu.ThisVersionCan_Deviz is true.
            check_asigurari.Visible = vfu.ThisVersionCan_Deviz;

            if (ShowhotelFields)
            {
                //Punem pe invizibil cateva controale
                btn_client_nou.Visible = false;
                check_asigurari.Visible = false;
            }

            //Apply table style
            vfu.SetTableStyle(dataGridView_list, "Tbl_Gri");

            // Loads page one before the form is shown; the Load timer then reloads it once more.
            LoadValues();
        }
        /// <summary>
        /// Takes effect only if called before the form is shown, because Load reads it.
        /// </summary>
        public void SetLocation(Point loc)
        {
            Location2set = loc;
        }
        /// <summary>
        /// This constructor does not call LoadValues. Setting Checked to true raises
        /// CheckedChanged, which loads; otherwise the Load timer does the first load.
        /// </summary>
        public SearchDalnoraCustomers(FbConnection vfdbcon, VFUtils vfu,bool caut_asigurare)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.caut_asigurare = caut_asigurare;
            mylog = new vflog();
            check_asigurari.Checked = caut_asigurare;
        }

        private void btn_inchide_Click(object sender, EventArgs e)
        {
            selected_client = -1;
            selectedclientcard = "";
            Close();
        }

        private void LoadValues()
        {
            LoadValues(true);
        }
        /// <summary>
        /// With clearTable true it empties the grid and restarts at page one; with false it appends
        /// page pageNr after the rows already shown.
        /// </summary>
        private void LoadValues(bool clearTable)
        {
            string aux = box_search.Text;
            // Quotes are stripped and the text lowercased, so it matches the lower(...) columns in
            // the LIKE clauses.
            aux = aux.Replace("'", "");
            aux = aux.ToLower();

            if (clearTable)
            {
                pageNr = 1;
                pageLoaded = 0;
            }

            try
            {
                //Clear table
                if (clearTable) dataGridView_list.Rows.Clear();

                FbCommand fbCommand = vfdbcon.CreateCommand();

                #region setorders_and_limits
                string byquery = "SELECT " +
                    "ID" +
                    ",NUMEFIRMA" +
                    ",LOCALITATE" +
                    ",CUI" +
                    ",CARDID " +
                    "FROM DISTRIBUITORI ";

                // Rows with ID of zero or below never appear in either the count or the list.
                string filters = " WHERE ID>0";
                if (caut_asigurare)
                {
                    filters = filters + " AND ASIGURARE=1";
                }
                // Any non-empty text filters on name, CUI and card id, and the same text is
                // wrapped in % on both sides as a parameter.
                if (aux.Length > 0)
                {
                    filters = filters + " AND (lower(NUMEFIRMA) LIKE @search " +
                                "OR lower(CUI) LIKE @search  " +
                                "OR lower(CARDID) LIKE @search) ";
                }

                //Get the count of total records
                #region GetTotalRecordsCount
                FbCommand fbCommandCount = vfdbcon.CreateCommand();
                // The count uses exactly the same filters, so the page total matches what the list
                // query can return.
                fbCommandCount.CommandText = "SELECT count(ID) FROM DISTRIBUITORI " + filters;
                if (aux.Length > 0)
                {
                    fbCommandCount.Parameters.AddWithValue("@search", "%" + aux + "%");
                }
                FbDataReader fbDataReaderCnt = fbCommandCount.ExecuteReader();
                if (fbDataReaderCnt.Read())
                {
                    // If the count is null or no row comes back, total_found keeps its previous
                    // value.
                    if (!fbDataReaderCnt.IsDBNull(0))
                    {
                        total_found = fbDataReaderCnt.GetInt32(0);
                    }
                }
                fbDataReaderCnt.Close();
                fbDataReaderCnt.Dispose();
                fbCommandCount.Dispose();
                #endregion

                //#2018.05.22 맨위에 자주사용하는 항목부터 자동 리스트되도록 하기
                string sqlorder = " ORDER BY SCORE DESC, NUMEFIRMA";

                if (pageNr < 1) pageNr = 1;//Validate page number
                // For example, 250 matches give 250 / 100 = 2.5, rounded up to 3 pages; zero
                // matches give 0 pages.
                tlPages = (int)Math.Ceiling((decimal)total_found / (decimal)entryOnPage);//Calculate total pages
                // With no matches pageNr drops to 0 here, but the SELECT below is skipped because
                // total_found is 0.
                if (pageNr > tlPages) pageNr = tlPages;//Validate again after change
                if (pageNr > pageLoaded) pageLoaded = pageNr;

                // ROWS m TO n counts from 1 and includes both ends, so page 3 asks for rows 201 to
                // 300.
                int fromRN = (pageNr - 1) * entryOnPage + 1;
                int toRN = fromRN + entryOnPage - 1;
                string limit = " ROWS " + fromRN + " TO " + toRN;

                #endregion

                byquery = byquery + filters + sqlorder + limit;

                fbCommand.CommandText = byquery;
                if (aux.Length > 0)
                {
                    fbCommand.Parameters.AddWithValue("@search", "%" + aux + "%");
                }

                int rindex = 0;
                if (total_found > 0)
                {
                    FbDataReader fbDataReader = fbCommand.ExecuteReader();
                    // Starting at the current row count makes appended rows follow the existing
                    // ones; after a clear it is 0.
                    rindex = dataGridView_list.RowCount;
                    while (fbDataReader.Read())
                    {
                        string denumirefirma = "";
                        string locFirma = "";
                        string cuiFirma = "";
                        string cardFirma = "";
                        int idfirma = -1;

                        // A null column becomes an empty string, or -1 for the id.
                        if (!fbDataReader.IsDBNull(0))
                        {
                            idfirma = fbDataReader.GetInt32(0);
                        }
                        if (!fbDataReader.IsDBNull(1))
                        {
                            denumirefirma = fbDataReader.GetString(1);
                        }
                        if (!fbDataReader.IsDBNull(2))
                        {
                            locFirma = fbDataReader.GetString(2);
                        }
                        if (!fbDataReader.IsDBNull(3))
                        {
                            cuiFirma = fbDataReader.GetString(3);
                        }
                        if (!fbDataReader.IsDBNull(4))
                        {
                            cardFirma = fbDataReader.GetString(4);
                        }

                        //New row for selected item
                        dataGridView_list.Rows.Add();
                        // IdColumn and CardColumn are hidden, but ReturnSelectedId reads the
                        // result back from them.
                        dataGridView_list.Rows[rindex].Cells["IdColumn"].Value = idfirma;
                        dataGridView_list.Rows[rindex].Cells["FirmaColumn"].Value = denumirefirma;
                        dataGridView_list.Rows[rindex].Cells["LocColumn"].Value = locFirma;
                        dataGridView_list.Rows[rindex].Cells["CuiColumn"].Value = cuiFirma;
                        dataGridView_list.Rows[rindex].Cells["CardColumn"].Value = cardFirma;
                        rindex++;
                    }
                    fbDataReader.Close();
                    fbDataReader.Dispose();
                }
                fbCommand.Dispose();

            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed; the grid keeps the rows added before the
                // error.
                mylog.LogMessage("SearchDalnoraCustomers:Load(): " + ex.ToString());

            }
        }

        private void dataGridView_list_DoubleClick(object sender, EventArgs e)
        {
            ReturnSelectedId();
        }
        /// <summary>
        /// Takes the id and card of the single selected row, raises that record's score and closes.
        /// With no selection, selected_client keeps its current value.
        /// </summary>
        private void ReturnSelectedId()
        {
            if (dataGridView_list.SelectedRows.Count > 0)
            {
                if (dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value != null)
                {
                    selected_client = Int32.Parse(dataGridView_list.SelectedRows[0].Cells["IdColumn"].Value.ToString());
                    vfu.DistribuitorScore_Up(selected_client);
                }
                if (dataGridView_list.SelectedRows[0].Cells["CardColumn"].Value != null)
                {
                    selectedclientcard = dataGridView_list.SelectedRows[0].Cells["CardColumn"].Value.ToString();
                }
            }
            if(selected_client>0)
            {
                vfu.DistribuitorScore_Up(selected_client);
            }
            Close();
        }

        private void SearchDalnoraCustomers_Load(object sender, EventArgs e)
        {
            // Only a position set through SetLocation with both coordinates positive overrides the
            // centred start.
            if(Location2set.X>0 && Location2set.Y>0)
            {
                this.Location = Location2set;
            }
            // Hotel mode hides the insurer filter. Client nou stays: it opens DalnoraCustomers
            // with the hotel fields (btn_client_nou_Click).
            if (ShowhotelFields)
            {
                check_asigurari.Visible = false;
            }
            box_search.Focus();
            // The timer interval is not set in the designer, so the WinForms default of 100 ms
            // applies before the reload.
            timerLoad.Start();
        }

        /// <summary>
        /// Opens the new-client form modally with the current insurer and hotel flags, then reloads
        /// from page one so a record added there can appear.
        /// </summary>
        private void btn_client_nou_Click(object sender, EventArgs e)
        {
            try
            {
                DalnoraCustomers FormAdaugaClient = new DalnoraCustomers(vfdbcon, vfu);
                FormAdaugaClient.SetFilterText("...");
                FormAdaugaClient.SetAsigurare(caut_asigurare);
                FormAdaugaClient.ShowhotelFields = ShowhotelFields;
                FormAdaugaClient.TopMost = true;
                FormAdaugaClient.ShowDialog();
                // ShowDialog does not dispose the form on close, so it is disposed here.
                FormAdaugaClient.Dispose();
                LoadValues();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("btn_client_nou_Click:Load(): " + ex.ToString());
            }
        }

        private void check_asigurari_CheckedChanged(object sender, EventArgs e)
        {
            caut_asigurare = check_asigurari.Checked;
            // Changing the filter changes the result set, so the list reloads from page one.
            LoadValues();
        }

        private void box_search_KeyDown(object sender, KeyEventArgs e)
        {
            // In Enter mode only the Return key starts a search.
            if (vfu.EnterNeedForSearch)
            {
                if (e.KeyCode == Keys.Return)
                {
                    LoadValues();
                }
            }
            // KeyDown fires before the pressed key reaches Text, so the search without Enter
            // runs from TextChanged on the updated text.
        }

        private void box_search_TextChanged(object sender, EventArgs e)
        {
            if (!vfu.EnterNeedForSearch)
            {
                // Without Enter mode, a search runs only once the text is longer than two
                // characters. Shorter text, including a cleared box, leaves the current list in
                // place.
                if (box_search.Text.Length > 2)
                {
                    LoadValues();
                }
            }
        }

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stopped first so the timer acts only once, after the form has appeared.
            timerLoad.Stop();
            LoadValues();
            box_search.Focus();
        }

        private void dataGridView_list_Scroll(object sender, ScrollEventArgs e)
        {
            this.SuspendLayout();
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                int firstindex = dataGridView_list.FirstDisplayedCell.RowIndex;
                int howMany = dataGridView_list.DisplayedRowCount(true);
                int lastindex = firstindex + howMany - 1;
                // Used only for the page label; for example, a first visible row of 250 gives
                // ceil(2.5) = page 3.
                pageNr = (int)Math.Ceiling((decimal)firstindex / (decimal)entryOnPage);
                lbl_pages.Text = "Pg. " + pageNr + "/" + tlPages.ToString();
                {
                    // The next page is loaded when any scroll leaves the last visible row on or
                    // past the last loaded row. For example, rows 85 to 99 with page 1 loaded
                    // end at 99 = 100 * 1 - 1.
                    if (lastindex >= (entryOnPage * pageLoaded) - 1)
                    {
                        // The next page is clamped to the total, and LoadValues(false) runs only
                        // when that page has not been appended yet, so scrolling at the last page
                        // queries nothing.
                        pageNr = pageLoaded + 1;
                        if (pageNr > tlPages) pageNr = tlPages;//Not allowed over the total page
                        if (pageNr > pageLoaded) LoadValues(false);
                    }
                }
            }
            this.ResumeLayout();

        }
    }
}
