/*
 * Checks that embedded forms take their size from 隧道测量.主窗体大小 and scale their controls with it. It
 * also checks that an empty 导线点参数 file still opens with blank rows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 隧道测量V3._0版
{
    public class 布局测试
    {
        [Fact]
        public void 窗体和控件随主窗体大小缩放()
        {
            using (new 临时项目())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                foreach (string 菜单项 in new[] { "导线点参数", "平曲线参数", "绘制断面" })
                {
                    // Each form is opened once at the design size to record reference bounds, then
                    // opened again at twice that size.
                    隧道测量.主窗体大小 = new Size(802, 479);
                    Form 窗体 = 窗体操作.打开(主窗体, 菜单项);
                    Size 原大小 = 窗体.Size;
                    Dictionary<string, Rectangle> 原位置 = 窗体.Controls.Cast<Control>().ToDictionary(c => c.Name, c => c.Bounds);

                    隧道测量.主窗体大小 = new Size(1604, 958);
                    窗体 = 窗体操作.打开(主窗体, 菜单项);
                    Assert.Equal(new Size(1600, 900), 窗体.Size);
                    // The ratios use the recorded child size, and the expected values truncate
                    // with an int cast as ASZ.ReSize does, so the rounding must match exactly.
                    float 宽比 = 1600f / 原大小.Width, 高比 = 900f / 原大小.Height;
                    foreach (Control 控件 in 窗体.Controls)
                    {
                        Rectangle r = 原位置[控件.Name];
                        Assert.Equal(new Point((int)(r.X * 宽比), (int)(r.Y * 高比)), 控件.Location);
                        // AutoSize 的标签大小随文字，不随窗体；列表框的高度取整到行高
                        if (!控件.AutoSize) Assert.Equal((int)(r.Width * 宽比), 控件.Width);
                        if (!控件.AutoSize && !(控件 is ListBox)) Assert.Equal((int)(r.Height * 高比), 控件.Height);
                    }
                }
            }
        }

        [Fact]
        public void 空的导线点文件打开为11个空行()
        {
            using (临时项目 项目 = new 临时项目())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                项目.写("导线点参数.txt", "");
                隧道测量.主窗体大小 = new Size(1604, 958);
                DataGridView DG = 窗体操作.控件<DataGridView>(窗体操作.打开(主窗体, "导线点参数"), "DG");
                // Expects 12 rows, one more than the eleven blank rows named by the test, even at
                // the enlarged window size.
                Assert.Equal(12, DG.RowCount);
                Assert.Null(DG[1, 10].Value);
            }
        }
    }
}
