/*
 * Drives the 导线点参数 form inside the main window over a temporary project while 对话框应答 records
 * message box texts. It covers loading, inserting and deleting rows, refusing and then completing
 * a save, number checks on a coordinate cell, and the save prompt on close.
 */
using System.Windows.Forms;
using Xunit;

namespace 隧道测量V3._0版
{
    public class 导线点参数测试
    {
        [Fact]
        public void 载入插入删除后保存并拒绝不完整的行()
        {
            using (临时项目 项目 = new 临时项目())
            using (对话框应答 应答 = new 对话框应答())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                项目.写("导线点参数.txt", "D1,100,200,10\r\nD2,150,250,12\r\n");
                Form 窗体 = 窗体操作.打开(主窗体, "导线点参数");
                DataGridView DG = 窗体操作.控件<DataGridView>(窗体, "DG");
                DG.Refresh();
                // The two file lines are expected to give one row more than that, with 1-based int
                // row numbers in column 0.
                Assert.Equal(3, DG.RowCount);
                Assert.Equal(new object[] { 1, "D1", "100", "200", "10" }, 行(DG, 0));
                Assert.Equal(2, DG[0, 1].Value);

                // button3 inserts a blank row at the current row, pushing D2 to index 2.
                DG.CurrentCell = DG[1, 1];
                窗体操作.控件<Button>(窗体, "button3").PerformClick();
                Assert.Equal(4, DG.RowCount);
                Assert.Null(DG[1, 1].Value);
                Assert.Equal("D2", DG[1, 2].Value);

                DG.CurrentCell = DG[1, 0];
                DG.Rows[0].Selected = true;
                窗体操作.控件<Button>(窗体, "button4").PerformClick();
                Assert.Equal(3, DG.RowCount);
                Assert.Equal("D2", DG[1, 1].Value);

                DG.Rows.Add(null, "D3", "5", null, "7");
                窗体操作.控件<Button>(窗体, "button2").PerformClick();
                Assert.Equal(new[] { "第2行导线参数不完整！" }, 应答.消息);
                Assert.False(窗体.IsDisposed);
                Assert.Equal("D1,100,200,10\r\nD2,150,250,12\r\n", 项目.读("导线点参数.txt"));

                DG[3, 1].Value = "6";
                窗体操作.控件<Button>(窗体, "button2").PerformClick();
                Assert.Equal("保存成功", 应答.消息[1]);
                Assert.True(窗体.IsDisposed);
                // Only filled rows reach the file, each as one comma-separated CRLF line.
                Assert.Equal("D2,150,250,12\r\nD3,5,6,7\r\n", 项目.读("导线点参数.txt"));
            }
        }

        [Fact]
        public void XYH只接受非负数()
        {
            using (new 临时项目())
            using (对话框应答 应答 = new 对话框应答())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                Form 窗体 = 窗体操作.打开(主窗体, "导线点参数");
                DataGridView DG = 窗体操作.控件<DataGridView>(窗体, "DG");
                foreach (string 输入 in new[] { "abc", "-1", "12.5" })
                {
                    DG.CurrentCell = DG[2, 0];
                    DG.BeginEdit(true);
                    // Moving the current cell ends the edit and triggers the check: abc and -1 are
                    // each refused with a message, and 12.5 is kept.
                    DG.EditingControl.Text = 输入;
                    DG.CurrentCell = DG[1, 0];
                }
                Assert.Equal(new[] { "请输入数字或小数", "请输入数字或小数" }, 应答.消息);
                Assert.Equal("12.5", DG[2, 0].Value);
            }
        }

        [Fact]
        public void 修改后关闭询问是否保存()
        {
            using (临时项目 项目 = new 临时项目())
            using (对话框应答 应答 = new 对话框应答 { 回答 = DialogResult.No })
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                Form 窗体 = 窗体操作.打开(主窗体, "导线点参数");
                // The edit alone marks the grid as changed; answering No closes the form and
                // leaves the default line from 临时项目 in the file.
                窗体操作.控件<DataGridView>(窗体, "DG")[4, 0].Value = "11";
                窗体操作.控件<Button>(窗体, "button1").PerformClick();
                Assert.Equal(new[] { "导线参数已修改，是否保存？" }, 应答.消息);
                Assert.True(窗体.IsDisposed);
                Assert.Equal("D1,100,200,10\r\n", 项目.读("导线点参数.txt"));
            }
        }

        static object[] 行(DataGridView DG, int 行号)
        {
            object[] 值 = new object[DG.ColumnCount];
            for (int i = 0; i < 值.Length; i++) 值[i] = DG[i, 行号].Value;
            return 值;
        }
    }
}
