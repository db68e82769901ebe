namespace ObneTra
{
    partial class SelfUpdateWin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.progress_m.Location = new System.Drawing.Point(35, 42);
            this.progress_m.Name = "progress_m";
            this.progress_m.Size = new System.Drawing.Size(137, 40);
            this.progress_m.TabIndex = 0;
            this.progress_m.Value = 10;
            // 
            // lbl_progress
            // 
            this.lbl_progress.AutoSize = true;
            this.lbl_progress.Location = new System.Drawing.Point(96, 82);
            this.lbl_progress.Name = "lbl_progress";
            this.lbl_progress.Size = new System.Drawing.Size(69, 13);
            this.lbl_progress.TabIndex = 1;
            this.lbl_progress.Text = "progress_info";
            // 
            // timer_load
            // 
            this.timer_load.Interval = 1000;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(61, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Actualizare baza";
            // 
            // SelfUpdateWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(209, 103);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_progress);
            this.Controls.Add(this.progress_m);
            this.Name = "SelfUpdateWin";
            this.Text = "SelfUpdateWin";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progress_m;
        private System.Windows.Forms.Label lbl_progress;
        private System.Windows.Forms.Timer timer_load;
        private System.Windows.Forms.Label label1;
    }
}
