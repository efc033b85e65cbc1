namespace CardReaderManageForm
{
    partial class PrintForm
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
            this.tsPrint = new System.Windows.Forms.ToolStrip();
            this.tsbtnPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPreview = new System.Windows.Forms.ToolStripButton();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.tsPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsPrint
            // 
            this.tsPrint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnPrint,
            this.tsbtnPreview});
            this.tsPrint.Location = new System.Drawing.Point(0, 0);
            this.tsPrint.Name = "tsPrint";
            this.tsPrint.Size = new System.Drawing.Size(784, 25);
            this.tsPrint.TabIndex = 0;
            // 
            // tsbtnPrint
            // 
            this.tsbtnPrint.Image = global::CardReaderManageForm.Properties.Resources.printer__3_;
            this.tsbtnPrint.Name = "tsbtnPrint";
            this.tsbtnPrint.Size = new System.Drawing.Size(52, 22);
            this.tsbtnPrint.Tag = "Print";
            this.tsbtnPrint.Text = "打印";
            this.tsbtnPrint.Click += new System.EventHandler(this.tsbtnPrint_Click);
            // 
            // tsbtnPreview
            // 
            this.tsbtnPreview.Name = "tsbtnPreview";
            this.tsbtnPreview.Size = new System.Drawing.Size(60, 22);
            this.tsbtnPreview.Tag = "PrintPreview";
            this.tsbtnPreview.Text = "打印预览";
            this.tsbtnPreview.Click += new System.EventHandler(this.tsbtnPreview_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(784, 500);
            this.Controls.Add(this.tsPrint);
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Print";
            this.Text = "打印";
            this.tsPrint.ResumeLayout(false);
            this.tsPrint.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tsPrint;
        private System.Windows.Forms.ToolStripButton tsbtnPrint;
        private System.Windows.Forms.ToolStripButton tsbtnPreview;
        private System.Drawing.Printing.PrintDocument printDocument1;
    }
}
