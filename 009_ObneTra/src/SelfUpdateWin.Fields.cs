namespace ObneTra
{
    // The control fields of SelfUpdateWin.Designer.cs, which is left out of the build because its
    // InitializeComponent/Dispose repeat the fuller ones of SelfUpdateWin.Layout.Designer.cs.
    partial class SelfUpdateWin
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progress_m;
        private System.Windows.Forms.Label lbl_progress;
        private System.Windows.Forms.Timer timer_load;
        private System.Windows.Forms.Label label1;
    }
}
