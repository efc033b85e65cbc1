namespace AccessControllerUpdateForm
{
    partial class UpdateVersionForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblNow = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.pgbNow = new System.Windows.Forms.ProgressBar();
            this.pgbSum = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tmPgb = new System.Windows.Forms.Timer(this.components);
            this.pnlFinish = new System.Windows.Forms.Panel();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.pnlFinish.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNow
            // 
            this.lblNow.AutoSize = true;
            this.lblNow.Location = new System.Drawing.Point(27, 22);
            this.lblNow.Name = "lblNow";
            this.lblNow.Size = new System.Drawing.Size(59, 12);
            this.lblNow.TabIndex = 0;
            this.lblNow.Tag = "NowProgress";
            this.lblNow.Text = "当前进度:";
            // 
            // lblSum
            // 
            this.lblSum.AutoSize = true;
            this.lblSum.Location = new System.Drawing.Point(27, 75);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(47, 12);
            this.lblSum.TabIndex = 1;
            this.lblSum.Tag = "OverallProgress";
            this.lblSum.Text = "总进度:";
            // 
            // pgbNow
            // 
            this.pgbNow.Location = new System.Drawing.Point(27, 38);
            this.pgbNow.MarqueeAnimationSpeed = 10;
            this.pgbNow.Maximum = 3;
            this.pgbNow.Name = "pgbNow";
            this.pgbNow.Size = new System.Drawing.Size(417, 23);
            this.pgbNow.Step = 1;
            this.pgbNow.TabIndex = 2;
            // 
            // pgbSum
            // 
            this.pgbSum.Location = new System.Drawing.Point(27, 90);
            this.pgbSum.Maximum = 3;
            this.pgbSum.Name = "pgbSum";
            this.pgbSum.Size = new System.Drawing.Size(417, 23);
            this.pgbSum.Step = 1;
            this.pgbSum.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblMessage);
            this.groupBox1.Controls.Add(this.lblNow);
            this.groupBox1.Controls.Add(this.pgbSum);
            this.groupBox1.Controls.Add(this.lblSum);
            this.groupBox1.Controls.Add(this.pgbNow);
            this.groupBox1.Location = new System.Drawing.Point(6, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(478, 136);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(89, 22);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 4;
            // 
            // tmPgb
            // 
            this.tmPgb.Interval = 1;
            this.tmPgb.Tick += new System.EventHandler(this.tmPgb_Tick);
            // 
            // pnlFinish
            // 
            this.pnlFinish.Controls.Add(this.btnNo);
            this.pnlFinish.Controls.Add(this.btnYes);
            this.pnlFinish.Controls.Add(this.label1);
            this.pnlFinish.Location = new System.Drawing.Point(3, 1);
            this.pnlFinish.Name = "pnlFinish";
            this.pnlFinish.Size = new System.Drawing.Size(483, 138);
            this.pnlFinish.TabIndex = 5;
            this.pnlFinish.Visible = false;
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(313, 92);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 2;
            this.btnNo.Tag = "No";
            this.btnNo.Text = "否";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(101, 92);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 1;
            this.btnYes.Tag = "Yes";
            this.btnYes.Text = "是";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("等线", 10F);
            this.label1.Location = new System.Drawing.Point(101, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(269, 14);
            this.label1.TabIndex = 0;
            this.label1.Tag = "UpdateFinsh";
            this.label1.Text = "系统更新完成是否启动”控制器管理系统“？";
            // 
            // UpdateVersionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 139);
            this.Controls.Add(this.pnlFinish);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "UpdateVersionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SystemUpdate";
            this.Text = "系统升级";
            this.Load += new System.EventHandler(this.UpdateVersionForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlFinish.ResumeLayout(false);
            this.pnlFinish.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblNow;
        private System.Windows.Forms.Label lblSum;
        private System.Windows.Forms.ProgressBar pgbNow;
        private System.Windows.Forms.ProgressBar pgbSum;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Timer tmPgb;
        private System.Windows.Forms.Panel pnlFinish;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label label1;
    }
}
