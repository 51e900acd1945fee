/*
 * Starts the main window over a temporary project and checks that the project menu lists only that
 * folder and has opened it. It then clicks each command and checks that its form appears as a
 * visible child rather than a top-level window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 隧道测量V3._0版
{
    public class 启动测试
    {
        [Fact]
        public void 主窗体列出项目并在窗体内打开各个窗体()
        {
            using (new 临时项目("测试项目"))
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                ToolStripMenuItem 项目菜单 = (ToolStripMenuItem)主窗体.MainMenuStrip.Items[0];
                Assert.Equal(new[] { "测试项目" }, 项目菜单.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal("测试项目", 隧道测量.当前打开项目名称);
                Assert.Equal("测试项目", 项目.编辑名称);

                string[] 菜单项 = { "导线点参数", "平曲线参数", "竖曲线参数", "绘制断面" };
                // Both curve menus open 详细参数 and differ only in 编辑类型.
                Type[] 窗体类型 = { typeof(导线点参数), typeof(详细参数), typeof(详细参数), typeof(绘制断面) };
                for (int i = 0; i < 菜单项.Length; i++)
                {
                    Form 窗体 = 窗体操作.打开(主窗体, 菜单项[i]);
                    Assert.IsType(窗体类型[i], 窗体);
                    Assert.False(窗体.TopLevel);
                    Assert.True(窗体.Visible);
                    if (窗体 is 详细参数) Assert.Equal(菜单项[i], 编辑参数类型选择.编辑类型);
                }
            }
        }
    }
}
