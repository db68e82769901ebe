namespace Bar
{
    partial class TrashDetail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.listBox_history = new System.Windows.Forms.ListBox();
            this.tabControl_arhiva_masa = new System.Windows.Forms.TabControl();
            this.tab_comenzi = new System.Windows.Forms.TabPage();
            this.tab_produse = new System.Windows.Forms.TabPage();
            this.dataGridView_comandate = new System.Windows.Forms.DataGridView();
            this.List_IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.List_NumeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.List_CantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_close = new System.Windows.Forms.Button();
            this.btn_golire_trash = new System.Windows.Forms.Button();
            this.btn_golire_cos_punestoc = new System.Windows.Forms.Button();
            this.button_printretur = new System.Windows.Forms.Button();
            this.tabControl_arhiva_masa.SuspendLayout();
            this.tab_comenzi.SuspendLayout();
            this.tab_produse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_comandate)).BeginInit();
            this.SuspendLayout();
            // 
            // listBox_history
            // 
            this.listBox_history.BackColor = System.Drawing.Color.White;
            this.listBox_history.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_history.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox_history.ForeColor = System.Drawing.Color.Black;
            this.listBox_history.FormattingEnabled = true;
            this.listBox_history.ItemHeight = 15;
            this.listBox_history.Location = new System.Drawing.Point(3, 3);
            this.listBox_history.Name = "listBox_history";
            this.listBox_history.Size = new System.Drawing.Size(555, 356);
            this.listBox_history.TabIndex = 193;
            // 
            // tabControl_arhiva_masa
            // 
            this.tabControl_arhiva_masa.Controls.Add(this.tab_comenzi);
            this.tabControl_arhiva_masa.Controls.Add(this.tab_produse);
            this.tabControl_arhiva_masa.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControl_arhiva_masa.Location = new System.Drawing.Point(0, 0);
            this.tabControl_arhiva_masa.Name = "tabControl_arhiva_masa";
            this.tabControl_arhiva_masa.SelectedIndex = 0;
            this.tabControl_arhiva_masa.Size = new System.Drawing.Size(569, 388);
            this.tabControl_arhiva_masa.TabIndex = 215;
            // 
            // tab_comenzi
            // 
            this.tab_comenzi.BackColor = System.Drawing.Color.White;
            this.tab_comenzi.Controls.Add(this.listBox_history);
            this.tab_comenzi.Location = new System.Drawing.Point(4, 22);
            this.tab_comenzi.Name = "tab_comenzi";
            this.tab_comenzi.Padding = new System.Windows.Forms.Padding(3);
            this.tab_comenzi.Size = new System.Drawing.Size(561, 362);
            this.tab_comenzi.TabIndex = 0;
            this.tab_comenzi.Text = "Comenzi";
            this.tab_comenzi.UseVisualStyleBackColor = true;
            // 
            // tab_produse
            // 
            this.tab_produse.BackColor = System.Drawing.Color.White;
            this.tab_produse.Controls.Add(this.dataGridView_comandate);
            this.tab_produse.Location = new System.Drawing.Point(4, 22);
            this.tab_produse.Name = "tab_produse";
            this.tab_produse.Padding = new System.Windows.Forms.Padding(3);
            this.tab_produse.Size = new System.Drawing.Size(561, 362);
            this.tab_produse.TabIndex = 1;
            this.tab_produse.Text = "Produse";
            this.tab_produse.UseVisualStyleBackColor = true;
            // 
            // dataGridView_comandate
            // 
            this.dataGridView_comandate.AllowUserToAddRows = false;
            this.dataGridView_comandate.AllowUserToDeleteRows = false;
            this.dataGridView_comandate.AllowUserToOrderColumns = true;
            this.dataGridView_comandate.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(45)))), ((int)(((byte)(113)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(45)))), ((int)(((byte)(113)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Yellow;
            this.dataGridView_comandate.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_comandate.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(39)))), ((int)(((byte)(99)))));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_comandate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_comandate.ColumnHeadersHeight = 22;
            this.dataGridView_comandate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_comandate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.List_IdColumn,
            this.List_NumeColumn,
            this.List_CantColumn});
            this.dataGridView_comandate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_comandate.EnableHeadersVisualStyles = false;
            this.dataGridView_comandate.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(146)))), ((int)(((byte)(188)))));
            this.dataGridView_comandate.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_comandate.MultiSelect = false;
            this.dataGridView_comandate.Name = "dataGridView_comandate";
            this.dataGridView_comandate.ReadOnly = true;
            this.dataGridView_comandate.RowHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(39)))), ((int)(((byte)(99)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(39)))), ((int)(((byte)(99)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_comandate.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_comandate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_comandate.Size = new System.Drawing.Size(555, 356);
            this.dataGridView_comandate.TabIndex = 196;
            // 
            // List_IdColumn
            // 
            this.List_IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "-1";
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.List_IdColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.List_IdColumn.Frozen = true;
            this.List_IdColumn.HeaderText = "Cod Produs";
            this.List_IdColumn.Name = "List_IdColumn";
            this.List_IdColumn.ReadOnly = true;
            this.List_IdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.List_IdColumn.Visible = false;
            this.List_IdColumn.Width = 70;
            // 
            // List_NumeColumn
            // 
            this.List_NumeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.NullValue = " ";
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.List_NumeColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.List_NumeColumn.HeaderText = "Denumire ";
            this.List_NumeColumn.MinimumWidth = 50;
            this.List_NumeColumn.Name = "List_NumeColumn";
            this.List_NumeColumn.ReadOnly = true;
            this.List_NumeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // List_CantColumn
            // 
            this.List_CantColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0.00";
            this.List_CantColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.List_CantColumn.HeaderText = "Cant";
            this.List_CantColumn.Name = "List_CantColumn";
            this.List_CantColumn.ReadOnly = true;
            this.List_CantColumn.Width = 40;
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.BackColor = System.Drawing.Color.Transparent;
            this.btn_close.BackgroundImage = global::Bar.Properties.Resources.ico_off;
            this.btn_close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_close.Location = new System.Drawing.Point(634, 22);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(40, 40);
            this.btn_close.TabIndex = 216;
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click_1);
            // 
            // btn_golire_trash
            // 
            this.btn_golire_trash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_golire_trash.BackColor = System.Drawing.Color.White;
            this.btn_golire_trash.BackgroundImage = global::Bar.Properties.Resources.trash_full;
            this.btn_golire_trash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_golire_trash.Enabled = false;
            this.btn_golire_trash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_golire_trash.ForeColor = System.Drawing.Color.Red;
            this.btn_golire_trash.Location = new System.Drawing.Point(575, 68);
            this.btn_golire_trash.Name = "btn_golire_trash";
            this.btn_golire_trash.Size = new System.Drawing.Size(104, 58);
            this.btn_golire_trash.TabIndex = 217;
            this.btn_golire_trash.Text = "CU RETUR STOC";
            this.btn_golire_trash.UseVisualStyleBackColor = false;
            this.btn_golire_trash.Click += new System.EventHandler(this.btn_golire_trash_Click);
            // 
            // btn_golire_cos_punestoc
            // 
            this.btn_golire_cos_punestoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_golire_cos_punestoc.BackColor = System.Drawing.Color.White;
            this.btn_golire_cos_punestoc.BackgroundImage = global::Bar.Properties.Resources.trash_full;
            this.btn_golire_cos_punestoc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_golire_cos_punestoc.Enabled = false;
            this.btn_golire_cos_punestoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_golire_cos_punestoc.ForeColor = System.Drawing.Color.Red;
            this.btn_golire_cos_punestoc.Location = new System.Drawing.Point(575, 132);
            this.btn_golire_cos_punestoc.Name = "btn_golire_cos_punestoc";
            this.btn_golire_cos_punestoc.Size = new System.Drawing.Size(104, 58);
            this.btn_golire_cos_punestoc.TabIndex = 218;
            this.btn_golire_cos_punestoc.Text = "FARA RETUR STOC";
            this.btn_golire_cos_punestoc.UseVisualStyleBackColor = false;
            this.btn_golire_cos_punestoc.Click += new System.EventHandler(this.btn_golire_cos_punestoc_Click);
            // 
            // button_printretur
            // 
            this.button_printretur.Location = new System.Drawing.Point(575, 196);
            this.button_printretur.Name = "button_printretur";
            this.button_printretur.Size = new System.Drawing.Size(104, 23);
            this.button_printretur.TabIndex = 219;
            this.button_printretur.Text = "Tiparire";
            this.button_printretur.UseVisualStyleBackColor = true;
            this.button_printretur.Click += new System.EventHandler(this.button_printretur_Click);
            // 
            // TrashDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(686, 388);
            this.Controls.Add(this.button_printretur);
            this.Controls.Add(this.btn_golire_cos_punestoc);
            this.Controls.Add(this.btn_golire_trash);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.tabControl_arhiva_masa);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "TrashDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lista produse returnate";
            this.tabControl_arhiva_masa.ResumeLayout(false);
            this.tab_comenzi.ResumeLayout(false);
            this.tab_produse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_comandate)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListBox listBox_history;
        private System.Windows.Forms.TabControl tabControl_arhiva_masa;
        private System.Windows.Forms.TabPage tab_comenzi;
        private System.Windows.Forms.TabPage tab_produse;
        private System.Windows.Forms.DataGridView dataGridView_comandate;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Button btn_golire_trash;
        private System.Windows.Forms.DataGridViewTextBoxColumn List_IdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn List_NumeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn List_CantColumn;
        private System.Windows.Forms.Button btn_golire_cos_punestoc;
        private System.Windows.Forms.Button button_printretur;
    }
}
