/*
 * Checks the lists on the 绘制断面 form: design section names from 隧道积木法参数.txt and measured sections
 * from the .txt files in 断面检测. It also checks the messages the two draw buttons give without a
 * selection and without CAD.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 隧道测量V3._0版
{
    public class 绘制断面测试
    {
        [Fact]
        public void 列出设计断面和实测断面并在没有CAD时提示()
        {
            using (临时项目 项目 = new 临时项目())
            using (对话框应答 应答 = new 对话框应答())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                // Names are expected to be split on line breaks and semicolons with blank ones
                // dropped, giving A, B and C; the file without .txt is not listed.
                项目.写("隧道积木法参数.txt", "A\r\nB;C\r\n; \r\n");
                项目.写("断面检测/K1.txt", "1,0,0,0,0,0,-5,0,0,0,1\r\n");
                项目.写("断面检测/K2.txt", "1,0,0,0,0,0,-5,0,0,0,1\r\n");
                项目.写("断面检测/说明", "");
                Form 窗体 = 窗体操作.打开(主窗体, "绘制断面");
                ListBox 设计断面 = 窗体操作.控件<ListBox>(窗体, "listBox1");
                ListBox 实测断面 = 窗体操作.控件<ListBox>(窗体, "listBox2");
                Assert.Equal(new[] { "A", "B", "C" }, 设计断面.Items.Cast<string>());
                Assert.Equal(new[] { "K1", "K2" }, 实测断面.Items.Cast<string>().OrderBy(s => s));

                Button 绘制设计断面 = 窗体操作.控件<Button>(窗体, "button1");
                Button 绘制实测断面 = 窗体操作.控件<Button>(窗体, "button2");
                绘制设计断面.PerformClick();
                设计断面.SelectedIndex = 0;
                绘制实测断面.PerformClick();
                绘制设计断面.PerformClick();
                Assert.Equal(new[] { "未选择断面", "未选择实测断面", "在电脑上没有找打CAD软件！" }, 应答.消息);
            }
        }
    }
}
