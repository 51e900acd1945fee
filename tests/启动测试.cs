using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 隧道测量V3._0版
{
    public class 启动测试
    {
        [Fact]
        public void 主窗体列出项目并在窗体内打开各个窗体()
        {
            using (new 临时项目("测试项目"))
            using (隧道测量 主窗体 = new 隧道测量())
            {
                主窗体.Show();
                MenuStrip 菜单 = 主窗体.MainMenuStrip;
                ToolStripMenuItem 项目菜单 = (ToolStripMenuItem)菜单.Items[0];
                Assert.Equal(new[] { "测试项目" }, 项目菜单.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal("测试项目", 隧道测量.当前打开项目名称);
                Assert.Equal("测试项目", 项目.编辑名称);

                string[] 菜单项 = { "导线点参数", "平曲线参数", "竖曲线参数", "绘制断面" };
                Type[] 窗体类型 = { typeof(导线点参数), typeof(详细参数), typeof(详细参数), typeof(绘制断面) };
                for (int i = 0; i < 菜单项.Length; i++)
                {
                    菜单.Items[i + 1].PerformClick();
                    Application.DoEvents();
                    Form[] 子窗体 = 主窗体.Controls.OfType<Form>().ToArray();
                    Assert.Single(子窗体);
                    Assert.IsType(窗体类型[i], 子窗体[0]);
                    Assert.False(子窗体[0].TopLevel);
                    Assert.True(子窗体[0].Visible);
                    if (i == 1 || i == 2) Assert.Equal(菜单项[i], 编辑参数类型选择.编辑类型);
                }
            }
        }
    }

    /// <summary>在临时目录下建一个项目文件夹并把它设为当前目录，结束时恢复。</summary>
    class 临时项目 : IDisposable
    {
        private readonly string 原目录 = Directory.GetCurrentDirectory();
        public readonly string 根目录 = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly string 项目目录;

        public 临时项目(string 名称)
        {
            项目目录 = Path.Combine(根目录, "隧道测量参数文件", 名称);
            Directory.CreateDirectory(Path.Combine(项目目录, "断面检测"));
            写("导线点参数.txt", "D1,100,200,10\r\n");
            写("平曲线参数.txt", "1000,0,0\r\nJD1,500,0,50,50,500\r\n1000,300\r\n");
            写("竖曲线参数.txt", "1000,100,0\r\n1200,104,5000\r\n1500,101,0\r\n");
            写("隧道积木法参数.txt", "A\r\n");
            写("A.txt", "x,y,方位角,长度,半径\r\n0,-5,0,3,0\r\n");
            写("断面检测/K1.txt", "1,0,0,0,0,0,-5,0,0,0,1\r\n");
            Directory.SetCurrentDirectory(根目录);
            隧道测量.主窗体大小 = new System.Drawing.Size(802, 479);
        }

        public void 写(string 文件, string 内容)
        {
            File.WriteAllText(Path.Combine(项目目录, 文件), 内容);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(原目录);
            Directory.Delete(根目录, true);
        }
    }
}
