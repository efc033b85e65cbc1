namespace CardReaderManageForm
{
    partial class LoadSetForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pgbLoad = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // pgbLoad
            // 
            this.pgbLoad.Location = new System.Drawing.Point(12, 12);
            this.pgbLoad.Name = "pgbLoad";
            this.pgbLoad.Size = new System.Drawing.Size(300, 20);
            this.pgbLoad.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // LoadSetForm
            // 
            this.ClientSize = new System.Drawing.Size(324, 44);
            this.ControlBox = false;
            this.Controls.Add(this.pgbLoad);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LoadSetForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar pgbLoad;
    }
}
