namespace 隧道测量V3._0版
{
    partial class 隧道测量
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.项目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导线点参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.平曲线参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.竖曲线参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.绘制断面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.项目ToolStripMenuItem,
            this.导线点参数ToolStripMenuItem,
            this.平曲线参数ToolStripMenuItem,
            this.竖曲线参数ToolStripMenuItem,
            this.绘制断面ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(802, 25);
            this.menuStrip1.TabIndex = 0;
            // 
            // 项目ToolStripMenuItem
            // 
            this.项目ToolStripMenuItem.Name = "项目ToolStripMenuItem";
            this.项目ToolStripMenuItem.Text = "项目";
            // 
            // 导线点参数ToolStripMenuItem
            // 
            this.导线点参数ToolStripMenuItem.Name = "导线点参数ToolStripMenuItem";
            this.导线点参数ToolStripMenuItem.Text = "导线点参数";
            this.导线点参数ToolStripMenuItem.Click += new System.EventHandler(this.导线点参数ToolStripMenuItem_Click);
            // 
            // 平曲线参数ToolStripMenuItem
            // 
            this.平曲线参数ToolStripMenuItem.Name = "平曲线参数ToolStripMenuItem";
            this.平曲线参数ToolStripMenuItem.Text = "平曲线参数";
            this.平曲线参数ToolStripMenuItem.Click += new System.EventHandler(this.平曲线参数ToolStripMenuItem_Click);
            // 
            // 竖曲线参数ToolStripMenuItem
            // 
            this.竖曲线参数ToolStripMenuItem.Name = "竖曲线参数ToolStripMenuItem";
            this.竖曲线参数ToolStripMenuItem.Text = "竖曲线参数";
            this.竖曲线参数ToolStripMenuItem.Click += new System.EventHandler(this.竖曲线参数ToolStripMenuItem_Click);
            // 
            // 绘制断面ToolStripMenuItem
            // 
            this.绘制断面ToolStripMenuItem.Name = "绘制断面ToolStripMenuItem";
            this.绘制断面ToolStripMenuItem.Text = "绘制断面";
            this.绘制断面ToolStripMenuItem.Click += new System.EventHandler(this.绘制断面ToolStripMenuItem_Click);
            // 
            // 隧道测量
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "隧道测量";
            this.Size = new System.Drawing.Size(802, 479);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "隧道测量";
            this.Load += new System.EventHandler(this.隧道测量_Load);
            this.SizeChanged += new System.EventHandler(this.隧道测量_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 项目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导线点参数ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 平曲线参数ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 竖曲线参数ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 绘制断面ToolStripMenuItem;
    }
}
