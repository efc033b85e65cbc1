namespace CardReaderManageForm
{
    partial class DeptForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeptForm));
            this.dgvDept = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbList = new System.Windows.Forms.ToolStripButton();
            this.tsbTree = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnPrint = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tstxtDept = new System.Windows.Forms.ToolStripTextBox();
            this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
            this.tvDept = new System.Windows.Forms.TreeView();
            this.DeptImeList = new System.Windows.Forms.ImageList(this.components);
            this.ckbDgv = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDept)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDept
            // 
            this.dgvDept.AllowUserToResizeRows = false;
            this.dgvDept.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDept.BackgroundColor = System.Drawing.Color.White;
            this.dgvDept.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDept.Location = new System.Drawing.Point(1, 75);
            this.dgvDept.Name = "dgvDept";
            this.dgvDept.RowHeadersVisible = false;
            this.dgvDept.RowTemplate.Height = 23;
            this.dgvDept.Size = new System.Drawing.Size(664, 298);
            this.dgvDept.TabIndex = 1;
            this.dgvDept.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDept_CellClick);
            this.dgvDept.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDept_CellMouseDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(664, 40);
            this.panel1.TabIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.toolStripSeparator1,
            this.tsbEdit,
            this.toolStripSeparator2,
            this.tsbDel,
            this.toolStripSeparator5,
            this.tsbList,
            this.tsbTree,
            this.toolStripSeparator3,
            this.tsbtnExport,
            this.toolStripSeparator4,
            this.tsbtnPrint});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(662, 39);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = global::CardReaderManageForm.Properties.Resources.file_add;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(68, 36);
            this.tsbAdd.Tag = "Insert";
            this.tsbAdd.Text = "添加";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = global::CardReaderManageForm.Properties.Resources.edit;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(68, 36);
            this.tsbEdit.Tag = "Update";
            this.tsbEdit.Text = "修改";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbDel
            // 
            this.tsbDel.Image = global::CardReaderManageForm.Properties.Resources.file_delete;
            this.tsbDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(68, 36);
            this.tsbDel.Tag = "Delete";
            this.tsbDel.Text = "删除";
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbList
            // 
            this.tsbList.Image = global::CardReaderManageForm.Properties.Resources.pro;
            this.tsbList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbList.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbList.Name = "tsbList";
            this.tsbList.Size = new System.Drawing.Size(92, 36);
            this.tsbList.Tag = "DeptList";
            this.tsbList.Text = "列表显示";
            this.tsbList.Visible = false;
            this.tsbList.Click += new System.EventHandler(this.tsbList_Click);
            // 
            // tsbTree
            // 
            this.tsbTree.Image = global::CardReaderManageForm.Properties.Resources.project1;
            this.tsbTree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTree.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.tsbTree.Name = "tsbTree";
            this.tsbTree.Size = new System.Drawing.Size(92, 36);
            this.tsbTree.Tag = "DeptTree";
            this.tsbTree.Text = "树型显示";
            this.tsbTree.Click += new System.EventHandler(this.tsbTree_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbtnExport
            // 
            this.tsbtnExport.Image = global::CardReaderManageForm.Properties.Resources.EXCEL97;
            this.tsbtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnExport.Name = "tsbtnExport";
            this.tsbtnExport.Size = new System.Drawing.Size(97, 36);
            this.tsbtnExport.Tag = "Export";
            this.tsbtnExport.Text = "导出Excel";
            this.tsbtnExport.Click += new System.EventHandler(this.tsbtnExport_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbtnPrint
            // 
            this.tsbtnPrint.Image = global::CardReaderManageForm.Properties.Resources.printer__3_;
            this.tsbtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPrint.Name = "tsbtnPrint";
            this.tsbtnPrint.Size = new System.Drawing.Size(68, 36);
            this.tsbtnPrint.Tag = "Print";
            this.tsbtnPrint.Text = "打印";
            this.tsbtnPrint.Click += new System.EventHandler(this.tsbtnPrint_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.toolStrip2);
            this.panel2.Location = new System.Drawing.Point(1, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(664, 32);
            this.panel2.TabIndex = 3;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tstxtDept,
            this.tsbtnClear});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(662, 30);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 25);
            this.toolStripLabel1.Tag = "DeptName";
            this.toolStripLabel1.Text = "部门名称";
            // 
            // tstxtDept
            // 
            this.tstxtDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstxtDept.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.tstxtDept.Name = "tstxtDept";
            this.tstxtDept.Size = new System.Drawing.Size(250, 29);
            this.tstxtDept.TextChanged += new System.EventHandler(this.tstxtDept_TextChanged);
            // 
            // tsbtnClear
            // 
            this.tsbtnClear.Checked = true;
            this.tsbtnClear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnClear.Image = global::CardReaderManageForm.Properties.Resources.cancel_16;
            this.tsbtnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClear.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.tsbtnClear.Name = "tsbtnClear";
            this.tsbtnClear.Size = new System.Drawing.Size(52, 25);
            this.tsbtnClear.Tag = "Clear";
            this.tsbtnClear.Text = "清除";
            this.tsbtnClear.Click += new System.EventHandler(this.tsbtnClear_Click);
            // 
            // tvDept
            // 
            this.tvDept.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvDept.ImageIndex = 0;
            this.tvDept.ImageList = this.DeptImeList;
            this.tvDept.Location = new System.Drawing.Point(1, 75);
            this.tvDept.Name = "tvDept";
            this.tvDept.SelectedImageIndex = 0;
            this.tvDept.Size = new System.Drawing.Size(664, 298);
            this.tvDept.TabIndex = 4;
            this.tvDept.Visible = false;
            // 
            // DeptImeList
            // 
            this.DeptImeList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DeptImeList.ImageStream")));
            this.DeptImeList.TransparentColor = System.Drawing.Color.Transparent;
            this.DeptImeList.Images.SetKeyName(0, "checkmark.png");
            this.DeptImeList.Images.SetKeyName(1, "home.png");
            this.DeptImeList.Images.SetKeyName(2, "group.png");
            // 
            // ckbDgv
            // 
            this.ckbDgv.AutoSize = true;
            this.ckbDgv.Location = new System.Drawing.Point(6, 79);
            this.ckbDgv.Name = "ckbDgv";
            this.ckbDgv.Size = new System.Drawing.Size(15, 14);
            this.ckbDgv.TabIndex = 5;
            this.ckbDgv.UseVisualStyleBackColor = true;
            this.ckbDgv.CheckedChanged += new System.EventHandler(this.ckbDgv_CheckedChanged);
            // 
            // DeptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(666, 375);
            this.ControlBox = false;
            this.Controls.Add(this.ckbDgv);
            this.Controls.Add(this.tvDept);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvDept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeptForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "DeptManage";
            this.Load += new System.EventHandler(this.DeptForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDept)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvDept;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbtnExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbtnPrint;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tstxtDept;
        private System.Windows.Forms.ToolStripButton tsbtnClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbList;
        private System.Windows.Forms.ToolStripButton tsbTree;
        private System.Windows.Forms.TreeView tvDept;
        private System.Windows.Forms.ImageList DeptImeList;
        private System.Windows.Forms.CheckBox ckbDgv;
    }
}
