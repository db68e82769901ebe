namespace MellaLix
{
    partial class ContractGenerator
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbl_title = new System.Windows.Forms.Label();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.btn_save_contract = new System.Windows.Forms.Button();
            this.lbl_docNr = new System.Windows.Forms.Label();
            this.dataGridView_list = new System.Windows.Forms.DataGridView();
            this.ElementColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriereColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValoareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_title
            // 
            this.lbl_title.AutoSize = true;
            this.lbl_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title.ForeColor = System.Drawing.Color.Black;
            this.lbl_title.Location = new System.Drawing.Point(10, 9);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(65, 16);
            this.lbl_title.TabIndex = 0;
            this.lbl_title.Text = "Contract";
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // btn_save_contract
            // 
            this.btn_save_contract.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.btn_save_contract.BackgroundImage = global::MellaLix.Properties.Resources.ico_save_32_w;
            this.btn_save_contract.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_save_contract.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_save_contract.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.btn_save_contract.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_save_contract.Location = new System.Drawing.Point(496, 252);
            this.btn_save_contract.Name = "btn_save_contract";
            this.btn_save_contract.Size = new System.Drawing.Size(32, 32);
            this.btn_save_contract.TabIndex = 11;
            this.btn_save_contract.UseVisualStyleBackColor = false;
            this.btn_save_contract.Click += new System.EventHandler(this.btn_save_contract_Click);
            // 
            // lbl_docNr
            // 
            this.lbl_docNr.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_docNr.ForeColor = System.Drawing.Color.FromArgb(245, 128, 0);
            this.lbl_docNr.Location = new System.Drawing.Point(431, 7);
            this.lbl_docNr.Name = "lbl_docNr";
            this.lbl_docNr.Size = new System.Drawing.Size(100, 23);
            this.lbl_docNr.TabIndex = 12;
            this.lbl_docNr.Text = "0001";
            this.lbl_docNr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataGridView_list
            // 
            this.dataGridView_list.AllowUserToResizeRows = false;
            this.dataGridView_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_list.BackgroundColor = System.Drawing.Color.FromArgb(9, 79, 139);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(17, 66, 108);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(209, 219, 227);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_list.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ElementColumn,
            this.DescriereColumn,
            this.ValoareColumn});
            this.dataGridView_list.EnableHeadersVisualStyles = false;
            this.dataGridView_list.GridColor = System.Drawing.Color.FromArgb(95, 146, 188);
            this.dataGridView_list.Location = new System.Drawing.Point(12, 28);
            this.dataGridView_list.MultiSelect = false;
            this.dataGridView_list.Name = "dataGridView_list";
            this.dataGridView_list.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(21, 70, 111);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(207, 217, 255);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(21, 91, 150);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView_list.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_list.RowTemplate.Height = 25;
            this.dataGridView_list.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView_list.Size = new System.Drawing.Size(516, 218);
            this.dataGridView_list.TabIndex = 13;
            // 
            // ElementColumn
            // 
            this.ElementColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.NullValue = " ";
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ElementColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.ElementColumn.HeaderText = "Element";
            this.ElementColumn.Name = "ElementColumn";
            this.ElementColumn.ReadOnly = true;
            this.ElementColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ElementColumn.Visible = false;
            this.ElementColumn.Width = 200;
            // 
            // DescriereColumn
            // 
            this.DescriereColumn.HeaderText = "Descriere cuvant";
            this.DescriereColumn.Name = "DescriereColumn";
            this.DescriereColumn.ReadOnly = true;
            this.DescriereColumn.Width = 200;
            // 
            // ValoareColumn
            // 
            this.ValoareColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ValoareColumn.HeaderText = "Valoare";
            this.ValoareColumn.Name = "ValoareColumn";
            // 
            // ContractGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(540, 296);
            this.Controls.Add(this.dataGridView_list);
            this.Controls.Add(this.lbl_docNr);
            this.Controls.Add(this.btn_save_contract);
            this.Controls.Add(this.lbl_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ContractGenerator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ContractGenerator";
            this.Load += new System.EventHandler(this.ContractGenerator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Timer timerLoad;
        private System.Windows.Forms.Button btn_save_contract;
        private System.Windows.Forms.Label lbl_docNr;
        private System.Windows.Forms.DataGridView dataGridView_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn ElementColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DescriereColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValoareColumn;
    }
}
