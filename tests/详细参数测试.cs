/*
 * UI-level xUnit tests that write a parameter text file into a temporary project, open the main
 * form and one of its parameter windows, and then check the values computed in that window's
 * dataGridView1. Each test creates the project, an optional dialog responder and the main form in
 * nested using blocks, and writes the file before opening the window so the window can read it.
 * The export tests reply to dialogs through 对话框应答. One of them reads the written workbook back
 * with NPOI.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace 隧道测量V3._0版
{
    public class 详细参数测试
    {
        // 起点，右转交点 JD1，左转交点 JD2，终点
        const string 平曲线 = "1000,1000,1000\r\nJD1,1500,1000,60,60,500\r\nJD2,2020,1300,50,50,600\r\n2600,1300\r\n";

        [Fact]
        public void 平曲线表由交点算出曲线要素()
        {
            using (临时项目 项目 = new 临时项目())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                项目.写("平曲线参数.txt", 平曲线);
                DataGridView 表 = 窗体操作.控件<DataGridView>(窗体操作.打开(主窗体, "平曲线参数"), "dataGridView1");
                Assert.Equal(3, 表.RowCount);
                Assert.Equal("HZY", 表.Columns[28].HeaderText);
                Assert.Equal("HZ(AZ)", 表.Columns[29].HeaderText);

                // 交点编号, 交点里程, T1, T2, L, J, R, ZH, HY, YH, HZ
                int[] 列 = { 1, 2, 3, 4, 5, 8, 14, 18, 22, 26 };
                // Worked example for JD1, whose bearing turns from 0° to atan2(300,520). ZH = 1500
                // − 163.965 = 1336.035, HY = ZH + 60, and HZ = ZH + L = 1657.674.
                double[] JD1 = { 1500, 163.965, 163.965, 321.639, 6.292, 500, 1336.035, 1396.035, 1597.674, 1657.674 };
                // The JD2 mileage is JD1's HZ mileage plus the HZ-to-JD2 distance minus JD1's T2:
                // 1657.674 + (√(520²+300²) − 163.965) = 2094.042. The radius is stored negative
                // because this is a left turn.
                double[] JD2 = { 2094.042, 185.712, 185.712, 363.967, 7.456, -600, 1908.330, 1958.330, 2222.297, 2272.297 };
                Assert.Equal("JD1", 表[0, 0].Value);
                Assert.Equal("JD2", 表[0, 1].Value);
                for (int i = 0; i < 列.Length; i++)
                {
                    Assert.Equal(JD1[i], Convert.ToDouble(表[列[i], 0].Value), 3);
                    Assert.Equal(JD2[i], Convert.ToDouble(表[列[i], 1].Value), 3);
                }
                // HZ 点在 JD1 之后的切线上，距 JD1 为 T2
                double 方位 = Math.Atan2(300, 520);
                // Columns 27 and 28 hold the HZ point's X and Y. They are taken T2 along the exit
                // tangent from JD1.
                Assert.Equal(1500 + 163.965 * Math.Cos(方位), Convert.ToDouble(表[27, 0].Value), 2);
                Assert.Equal(1000 + 163.965 * Math.Sin(方位), Convert.ToDouble(表[28, 0].Value), 2);
                // 第二个交点从第一个的 HZ 点起算
                for (int j = 10; j <= 13; j++) Assert.Equal(表[j + 16, 0].Value, 表[j, 1].Value);
            }
        }

        [Fact]
        public void 方位角跨过零度的转角仍取180度以内()
        {
            using (临时项目 项目 = new 临时项目())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                // JD1 处方位角从 0° 转到 296.565°，即左转 63.435°；JD2 再右转回 0°
                项目.写("平曲线参数.txt", "0,0,0\r\nJD1,1000,0,0,0,300\r\nJD2,1300,-600,0,0,300\r\n1700,-600\r\n");
                DataGridView 表 = 窗体操作.控件<DataGridView>(窗体操作.打开(主窗体, "平曲线参数"), "dataGridView1");
                // The deflection here is atan(2) (63.435°) and both transition lengths are zero,
                // so T = R·tan(α/2).
                double T = 300 * Math.Tan(Math.Atan(2) / 2);
                Assert.Equal(T, Convert.ToDouble(表[2, 0].Value), 3);
                // Column 8 is the signed radius, so a left turn gives −300.
                Assert.Equal(-300.0, Convert.ToDouble(表[8, 0].Value));
                // The exit tangent points along (1, −2)/√5, so the HZ point lies T along that
                // direction from (1000, 0).
                Assert.Equal(1000 + T / Math.Sqrt(5), Convert.ToDouble(表[27, 0].Value), 2);
                Assert.Equal(-2 * T / Math.Sqrt(5), Convert.ToDouble(表[28, 0].Value), 2);
                // JD2 从负的方位角起算，曲线止于终点所在的直线上
                Assert.Equal(-600, Convert.ToDouble(表[28, 1].Value), 2);
            }
        }

        [Theory]
        [InlineData(100, 50)]
        [InlineData(50, 0)]
        public void 不等长缓和曲线止于出口切线上距交点T2处(int Ls1, int Ls2)
        {
            using (临时项目 项目 = new 临时项目())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                // The route turns 45° at (1000, 0), so the exit tangent is (1, 1)/√2. The case Ls2
                // = 0 checks a curve with no exit transition.
                项目.写("平曲线参数.txt", "0,0,0\r\nJD1,1000,0," + Ls1 + "," + Ls2 + ",400\r\n1500,500\r\n");
                DataGridView 表 = 窗体操作.控件<DataGridView>(窗体操作.打开(主窗体, "平曲线参数"), "dataGridView1");
                double T2 = Convert.ToDouble(表[3, 0].Value);
                Assert.Equal(1000 + T2 / Math.Sqrt(2), Convert.ToDouble(表[27, 0].Value), 2);
                Assert.Equal(T2 / Math.Sqrt(2), Convert.ToDouble(表[28, 0].Value), 2);
            }
        }

        [Fact]
        public void 竖曲线表算出坡度切线长和线型()
        {
            using (临时项目 项目 = new 临时项目())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                // Worked example for the grades: 6/300 = 2%, −6/400 = −1.5% and 3/300 = 1%. The
                // tangent lengths are T = R·|Δi|/2, so 8000·0.035/2 = 140 and 10000·0.025/2 = 125.
                项目.写("竖曲线参数.txt", "1000,100,0\r\n1300,106,8000\r\n1700,100,10000\r\n2000,103,0\r\n");
                DataGridView 表 = 窗体操作.控件<DataGridView>(窗体操作.打开(主窗体, "竖曲线参数"), "dataGridView1");
                Assert.Equal(5, 表.RowCount);
                Assert.Equal("起点", 表[8, 0].Value);
                // The first curve row ends at 1300 + 140 = 1440, and the next row starts from that
                // value.
                Assert.Equal(new object[] { "1000", 1440.0, 2.0, -1.5, 140.0, "凸曲线" }, 计算列(表, 1));
                Assert.Equal(new object[] { 1440.0, 2000.0, -1.5, 1.0, 125.0, "凹曲线" }, 计算列(表, 2));
                Assert.Equal("终点", 表[8, 3].Value);
            }
        }

        /// <summary>
        /// Returns columns 3 through 8 of one row, in order, as boxed cell values.
        /// </summary>
        static object[] 计算列(DataGridView 表, int 行)
        {
            return Enumerable.Range(3, 6).Select(j => 表[j, 行].Value).ToArray();
        }

        [Fact]
        public void 保存Excel写出计算表()
        {
            // The responder answers Yes to prompts and supplies the save path set below.
            using (临时项目 项目 = new 临时项目())
            using (对话框应答 应答 = new 对话框应答 { 回答 = DialogResult.Yes })
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                项目.写("平曲线参数.txt", 平曲线);
                Form 窗体 = 窗体操作.打开(主窗体, "平曲线参数");
                DataGridView 表 = 窗体操作.控件<DataGridView>(窗体, "dataGridView1");
                应答.保存文件 = Path.Combine(项目.根目录, "直曲表.xls");
                // Mono 的 Marshal.ReleaseComObject 只认真正的 COM 对象，文件写出后抛出 ArgumentException
                Assert.Throws<ArgumentException>(() => 窗体操作.控件<Button>(窗体, "button1").PerformClick());

                ISheet 表单;
                using (FileStream 文件 = File.OpenRead(应答.保存文件))
                    表单 = new HSSFWorkbook(文件).GetSheetAt(0);
                Assert.Equal("计算表", 表单.SheetName);
                Assert.Equal("测试项目直曲表", 表单.GetRow(0).GetCell(0).StringCellValue);
                // The title is merged across A–AD, which is 30 columns, the same count the loop
                // below compares.
                Assert.Equal(new[] { "A1:AD1" }, 表单.MergedRegions.Select(r => r.FormatAsString()));
                for (int j = 0; j < 30; j++)
                {
                    Assert.Equal(表.Columns[j].HeaderText, 表单.GetRow(1).GetCell(j).StringCellValue);
                    Assert.Equal(表[j, 0].Value.ToString(), 表单.GetRow(2).GetCell(j).StringCellValue);
                    Assert.Equal(表[j, 1].Value.ToString(), 表单.GetRow(3).GetCell(j).StringCellValue);
                }
                // Row 0 is the title, row 1 the headers and rows 2–3 the two intersection rows, so
                // row 4 must not exist.
                Assert.Null(表单.GetRow(4));
            }
        }

        [Fact]
        public void 空表不能导出()
        {
            using (临时项目 项目 = new 临时项目())
            using (对话框应答 应答 = new 对话框应答())
            using (隧道测量 主窗体 = 窗体操作.打开主窗体())
            {
                // Only a start and an end point are given, with no intersection rows, so the table
                // has no rows to export.
                项目.写("平曲线参数.txt", "1000,0,0\r\n1000,300\r\n");
                窗体操作.控件<Button>(窗体操作.打开(主窗体, "平曲线参数"), "button1").PerformClick();
                // Every message the responder intercepted is recorded, and it must be exactly this
                // single one.
                Assert.Equal(new[] { "没有数据可供导出保存！" }, 应答.消息);
            }
        }
    }
}
