/*
 * Main window: at load it adds a menu item for each folder under 隧道测量参数文件 and opens the first one.
 * Choosing a project stores its name in 当前打开项目名称, 项目.编辑名称 and the title bar. Each menu command
 * closes the form shown before and embeds a new one under the menu strip. 主窗体大小 follows the window
 * size at load and on every resize.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace 隧道测量V3._0版
{
    public partial class 隧道测量 : Form
    {
        //当前打开的项目，方法类按它读取项目文件夹
        public static string 当前打开项目名称;
        //主窗体大小，各窗体按它缩放；802×479 是各窗体设计时的大小
        public static Size 主窗体大小 = new Size(802, 479);

        //当前显示在主窗体中的窗体
        private Form 当前窗体;

        public 隧道测量()
        {
            InitializeComponent();
        }

        private void 隧道测量_Load(object sender, EventArgs e)
        {
            主窗体大小 = this.Size;
            // The relative path resolves against the current directory; if that folder is missing,
            // GetDirectories throws and loading fails.
            string[] 项目文件夹 = Directory.GetDirectories("隧道测量参数文件");
            // GetDirectories promises no order, so sorting fixes which project is opened first.
            Array.Sort(项目文件夹);
            foreach (string 文件夹 in 项目文件夹)
            {
                项目ToolStripMenuItem.DropDownItems.Add(Path.GetFileName(文件夹), null, 项目选择_Click);
            }
            if (项目ToolStripMenuItem.DropDownItems.Count > 0)
            {
                项目ToolStripMenuItem.DropDownItems[0].PerformClick();
            }
        }

        private void 隧道测量_SizeChanged(object sender, EventArgs e)
        {
            主窗体大小 = this.Size;
        }

        private void 项目选择_Click(object sender, EventArgs e)
        {
            当前打开项目名称 = ((ToolStripItem)sender).Text;
            项目.编辑名称 = 当前打开项目名称;
            this.Text = "隧道测量  《" + 当前打开项目名称 + "》";
        }

        //关闭之前显示的窗体，把新窗体显示在菜单下面
        private void 显示窗体(Form 窗体)
        {
            if (当前窗体 != null) 当前窗体.Close();
            当前窗体 = 窗体;
            // A top-level form can't be added to Controls, so TopLevel is cleared first.
            窗体.TopLevel = false;
            窗体.Location = new Point(0, menuStrip1.Height);
            this.Controls.Add(窗体);
            窗体.Show();
        }

        private void 导线点参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            显示窗体(new 导线点参数());
        }

        private void 平曲线参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            编辑参数类型选择.编辑类型 = 平曲线参数ToolStripMenuItem.Text;
            显示窗体(new 详细参数());
        }

        private void 竖曲线参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            编辑参数类型选择.编辑类型 = 竖曲线参数ToolStripMenuItem.Text;
            显示窗体(new 详细参数());
        }

        private void 绘制断面ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            显示窗体(new 绘制断面());
        }
    }
}
