/*
 * Builds and shows a table of computed alignment data for the project named in 项目.编辑名称, and can
 * save that table to an .xls workbook through Excel interop. The static 编辑参数类型选择.编辑类型 selects one
 * of two layouts. One layout derives curve points from the intersections listed in 平曲线参数.txt. The
 * other loads the grade-change points from 竖曲线参数.txt and adds grades, tangent lengths and curve
 * types. Load builds the columns, fills the grid, styles it, and then records the layout in the
 * ASZ instance, which SizeChanged later uses to rescale. The export reads back whatever the grid
 * currently holds, so edited or computed cell values are what get saved, not the text files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;// 引用Excel

namespace 隧道测量V3._0版
{
    public partial class 详细参数 : Form
    {
        /// <summary>
        /// One instance is shared by two handlers: Load calls Initialize once after the final
        /// columns and styles are set, and SizeChanged calls ReSize on every size change.
        /// </summary>
        ASZ ad = new ASZ();//自适应类初始化
        public 详细参数()
        {
            InitializeComponent();
        }
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Only the exact strings "平曲线参数" and "竖曲线参数" build a table. Any other value leaves the
        /// grid without columns, and only the shared styling and sizing at the end run. Both
        /// branches read their file through a path relative to the process's current directory, so
        /// a missing folder or file throws out of Load from ReadAllLines.
        /// </summary>
        private void 详细参数_Load(object sender, EventArgs e)
        {
            if (编辑参数类型选择.编辑类型 == "平曲线参数")
            {
                // These location and size values replace the Designer's, and they are in place
                // before ad.Initialize records the layout further down.
                this.dataGridView1.Location = new System.Drawing.Point(6, 80);
                this.dataGridView1.Size = new System.Drawing.Size(785, 290);
                this.label1.Text = "《" + 项目.编辑名称 + "》  " + "平曲线交点详细参数";
                // Columns are added only while the grid has none, because SizeChanged can add the
                // same set. With this check on both sides, the set is added only once.
                if (this.dataGridView1.ColumnCount < 1)
                {
                    this.dataGridView1.Columns.Add("交点编号", "交点编号");
                    this.dataGridView1.Columns.Add("交点里程", "交点里程");
                    this.dataGridView1.Columns.Add("T1", "T1");
                    this.dataGridView1.Columns.Add("T2", "T2");
                    this.dataGridView1.Columns.Add("L", "L");
                    this.dataGridView1.Columns.Add("J", "J");
                    this.dataGridView1.Columns.Add("Ls1", "Ls1");
                    this.dataGridView1.Columns.Add("Ls2", "Ls2");
                    this.dataGridView1.Columns.Add("R", "R");
                    this.dataGridView1.Columns.Add("α", "α");
                    this.dataGridView1.Columns.Add("QD", "QD");
                    this.dataGridView1.Columns.Add("QDX", "QDX");
                    this.dataGridView1.Columns.Add("QDY", "QDY");
                    this.dataGridView1.Columns.Add("QD(AZ)", "QD(AZ)");
                    this.dataGridView1.Columns.Add("ZH", "ZH");
                    this.dataGridView1.Columns.Add("ZHX", "ZHX");
                    this.dataGridView1.Columns.Add("ZHY", "ZHY");
                    this.dataGridView1.Columns.Add("ZH(AZ)", "ZH(AZ)");
                    this.dataGridView1.Columns.Add("HY", "HY");
                    this.dataGridView1.Columns.Add("HYX", "HYX");
                    this.dataGridView1.Columns.Add("HYY", "HYY");
                    this.dataGridView1.Columns.Add("HY(AZ)", "HY(AZ)");
                    this.dataGridView1.Columns.Add("YH", "YH");
                    this.dataGridView1.Columns.Add("YHX", "YHX");
                    this.dataGridView1.Columns.Add("YHY", "YHY");
                    this.dataGridView1.Columns.Add("YH(AZ)", "YH(AZ)");
                    this.dataGridView1.Columns.Add("HZ", "HZ");
                    this.dataGridView1.Columns.Add("HZX", "HZX");
                    this.dataGridView1.Columns.Add("HZY", "HZY");
                    this.dataGridView1.Columns.Add("HZ(AZ)", "HZ(AZ)");
                }
                // Each line is one point of the route. The first line holds the start chainage,
                // then X and Y. Interior lines hold an id, X, Y, Ls1, Ls2 and R in fields 0 to 5.
                // The last line holds only X and Y, in fields 0 and 1.
                string[] lines = System.IO.File.ReadAllLines("隧道测量参数文件\\" + 项目.编辑名称 + "\\平曲线参数.txt");
                // With two lines or fewer there is no interior intersection, so no row is computed
                // and only the empty-row removal below runs.
                if (lines.Length > 2)
                {
                    // i visits every interior line as the current intersection, with lines i-1 and
                    // i+1 as its neighbours, and writes grid row i-1. Example: a five-line file
                    // gives i = 1, 2, 3, which fill rows 0 to 2.
                    for (int i = 1; i <= lines.Length - 2; i++)
                    {
                        string[] s1 = lines[i - 1].Split(',');
                        string[] s2 = lines[i].Split(',');
                        string[] s3 = lines[i + 1].Split(',');
                        //读取参数计算
                        double X1 = Convert.ToDouble(s1[1]); double Y1 = Convert.ToDouble(s1[2]);
                        double X2 = Convert.ToDouble(s2[1]); double Y2 = Convert.ToDouble(s2[2]);
                        double Ls1 = Convert.ToDouble(s2[3]); double Ls2 = Convert.ToDouble(s2[4]);
                        double R = Convert.ToDouble(s2[5]);
                        double X3, Y3;
                        // Only the final line keeps X and Y in fields 0 and 1. Every other
                        // neighbour has its id or chainage in field 0, so its coordinates start at
                        // field 1.
                        if (i + 1 == lines.Length - 1)
                        {
                            X3 = Convert.ToDouble(s3[0]); Y3 = Convert.ToDouble(s3[1]);
                        }
                        else { X3 = Convert.ToDouble(s3[1]); Y3 = Convert.ToDouble(s3[2]); }
                        // Atan2(dY, dX) measures each leg's direction from the X axis toward the Y
                        // axis. Its -180 to 180 result is folded into 0 to 360.
                        double α1 = Math.Atan2(Y2 - Y1, X2 - X1) * 180 / Math.PI;
                        if (α1 < 0d) { α1 += 360; }
                        double α2 = Math.Atan2(Y3 - Y2, X3 - X2) * 180 / Math.PI;
                        if (α2 < 0d) { α2 += 360; }
                        // This is the deflection angle; its sign gives the turn direction. Values
                        // beyond ±180 are wrapped. Example: α1 = 350 and α2 = 10 give 20. α1 = 10
                        // and α2 = 350 give -20.
                        double αβ = α2 - α1;
                        if (αβ < -180d) { αβ += 360; }
                        if (αβ > 180d) { αβ -= 360; }
                        // P1 and P2 are the shifts from the entry and exit spirals, from the
                        // series Ls²/24R − Ls⁴/2688R³. Example: Ls = 100 and R = 500 give 0.8333 −
                        // 0.0003 ≈ 0.8330. P is their difference and is 0 when both spirals are
                        // equal.
                        double P1 = (Math.Pow(Ls1, 2) / (24 * R) - Math.Pow(Ls1, 4) / ((8 * 336) * Math.Pow(R, 3)));
                        double P2 = (Math.Pow(Ls2, 2) / (24 * R) - Math.Pow(Ls2, 4) / ((8 * 336) * Math.Pow(R, 3)));
                        double P = P1 - P2;
                        // m1 and m2 are the spiral tangent offsets, Ls/2 − Ls³/240R². Example: Ls
                        // = 100 and R = 500 give 50 − 1,000,000/60,000,000 ≈ 49.983.
                        double m1 = Ls1 / 2 - Math.Pow(Ls1, 3) / (240 * Math.Pow(R, 2));
                        double m2 = Ls2 / 2 - Math.Pow(Ls2, 3) / (240 * Math.Pow(R, 2));
                        double T1, T2;
                        // T1 takes the P/sin correction with the minus sign and T2 with the plus
                        // sign. With a deflection of 0, sin is 0 and the correction divides by zero.
                        T1 = (P1 + R) * Math.Tan(Math.Abs(αβ) * Math.PI / 180 / 2) + m1 - P / Math.Sin(Math.Abs(αβ) * Math.PI / 180);
                        T2 = (P2 + R) * Math.Tan(Math.Abs(αβ) * Math.PI / 180 / 2) + m2 + P / Math.Sin(Math.Abs(αβ) * Math.PI / 180);
                        // L is the arc length over the deflection plus half
                        // of each spiral. Example: R = 500, |αβ| = 30 and Ls1 = Ls2 = 100 give
                        // 261.80 + 100 = 361.80.
                        double L = Math.PI / 180 * R * Math.Abs(αβ) + (Ls1 + Ls2) / 2;
                        // Each pass appends 500 blank rows, so rows i-1 and i-2 exist by the time
                        // they are indexed. The rows that stay blank are removed after the loop.
                        dataGridView1.Rows.Add(500);
                        方法 f = new 方法();
                        // R is given the turn's sign only after T1, T2 and L are computed, because
                        // those use it as a magnitude. The signed value is what the R column shows
                        // and what every 线元坐标计算 call below receives.
                        if (αβ < 0d) { R = R * (-1); }
                        if (i == 1)
                        {
                            this.dataGridView1[0, 0].Value = s2[0];
                            // XA is the start chainage from field 0 of the first line, rounded to
                            // 3 decimals. It becomes the QD cell of row 0.
                            double XA = Math.Round(Convert.ToDouble(s1[0]), 3);  //QD交点里程
                            this.dataGridView1[2, 0].Value = Math.Round(T1, 3);   //T1
                            this.dataGridView1[3, 0].Value = Math.Round(T2, 3);   //T2
                            this.dataGridView1[4, 0].Value = Math.Round(L, 3);    //L
                            this.dataGridView1[5, 0].Value = Math.Round(T1 + T2 - L, 3);   //J
                            this.dataGridView1[6, 0].Value = Ls1;  //Ls1
                            this.dataGridView1[7, 0].Value = Ls2;  //Ls2
                            this.dataGridView1[8, 0].Value = R;  //R
                            this.dataGridView1[9, 0].Value = f.度转小数度分秒(αβ);
                            //α  
                            double s = Math.Sqrt((X1 - X2) * (X1 - X2) + (Y1 - Y2) * (Y1 - Y2));
                            this.dataGridView1[10, 0].Value = XA;
                            this.dataGridView1[11, 0].Value = Convert.ToDouble(s1[1]);
                            this.dataGridView1[12, 0].Value = Convert.ToDouble(s1[2]);
                            // The incoming azimuth α1 goes through 度转小数度分秒 and is parsed back to a
                            // double. The same number fills QD(AZ) and is the starting azimuth of
                            // the straight to ZH.
                            double a1 = Convert.ToDouble(f.度转小数度分秒(α1));
                            this.dataGridView1[13, 0].Value = a1;
                            this.dataGridView1[14, 0].Value = Math.Round(XA + s - T1, 3);
                            //ZH点
                            string[] b1 = f.线元坐标计算(XA, XA + s - T1, Convert.ToDouble(s1[1]), Convert.ToDouble(s1[2]), a1, 0, 0);
                            this.dataGridView1[15, 0].Value = b1[0];
                            this.dataGridView1[16, 0].Value = b1[1];
                            this.dataGridView1[17, 0].Value = b1[2];
                            // HY lies Ls1 beyond ZH. Continuing the example with Ls1 = 100, HY =
                            // 900.
                            this.dataGridView1[18, 0].Value = Math.Round(XA + s - T1 + Ls1, 3);
                            this.dataGridView1[1, 0].Value = Math.Round(Convert.ToDouble(dataGridView1[14, 0].Value) + T1, 3);
                            // With no entry spiral, HY coincides with ZH, so the ZH coordinates
                            // are copied instead of computing a zero-length element.
                            if (Ls1 == 0)
                            {
                                this.dataGridView1[19, 0].Value = b1[0];
                                this.dataGridView1[20, 0].Value = b1[1];
                                this.dataGridView1[21, 0].Value = b1[2];
                            }
                            else
                            {
                                // The entry spiral starts at the ZH point and azimuth just
                                // written, and is passed radius 0 at its start and the signed R at
                                // its end.
                                string[] b2 = f.线元坐标计算(Convert.ToDouble(dataGridView1[14, 0].Value), Convert.ToDouble(dataGridView1[14, 0].Value) + Ls1, Convert.ToDouble(b1[0]), Convert.ToDouble(b1[1]), Convert.ToDouble(b1[2]), 0, R);
                                this.dataGridView1[19, 0].Value = b2[0];
                                this.dataGridView1[20, 0].Value = b2[1];
                                this.dataGridView1[21, 0].Value = b2[2];

                            }                  //HY点
                            // YH is HY plus the circular arc only, L − (Ls1 + Ls2). With L =
                            // 361.80 and Ls1 = Ls2 = 100, YH = 900 + 161.80 = 1061.80.
                            this.dataGridView1[22, 0].Value = Math.Round(Convert.ToDouble(dataGridView1[18, 0].Value) + L - (Ls1 + Ls2), 3);
                            // The arc is passed R for both radius arguments and starts from the HY
                            // cells, so it depends on the branch above having filled them.
                            string[] c1 = f.线元坐标计算(Convert.ToDouble(dataGridView1[18, 0].Value), Convert.ToDouble(dataGridView1[22, 0].Value), Convert.ToDouble(dataGridView1[19, 0].Value), Convert.ToDouble(dataGridView1[20, 0].Value), Convert.ToDouble(dataGridView1[21, 0].Value), R, R);
                            this.dataGridView1[23, 0].Value = c1[0];
                            this.dataGridView1[24, 0].Value = c1[1];
                            this.dataGridView1[25, 0].Value = c1[2];
                            // HZ is YH + Ls2, 1161.80 in the example. Its chainage, coordinates
                            // and azimuth become the next row's QD.
                            this.dataGridView1[26, 0].Value = Math.Round(Convert.ToDouble(dataGridView1[22, 0].Value) + Ls2, 3);
                            // With no exit spiral, HZ copies the YH coordinates, just as HY copies
                            // ZH above.
                            if (Ls2 == 0)
                            {
                                this.dataGridView1[27, 0].Value = c1[0];
                                this.dataGridView1[28, 0].Value = c1[1];
                                this.dataGridView1[29, 0].Value = c1[2];
                            }
                            else
                            {
                                // The exit spiral is passed the signed R at its start and radius 0
                                // at its end, starting from the YH point.
                                string[] c2 = f.线元坐标计算(Convert.ToDouble(dataGridView1[22, 0].Value), Convert.ToDouble(dataGridView1[22, 0].Value) + Ls2, Convert.ToDouble(dataGridView1[23, 0].Value), Convert.ToDouble(dataGridView1[24, 0].Value), Convert.ToDouble(dataGridView1[25, 0].Value), R, 0);
                                this.dataGridView1[27, 0].Value = c2[0];
                                this.dataGridView1[28, 0].Value = c2[1];
                                this.dataGridView1[29, 0].Value = c2[2];

                            }
                        }
                        else
                        {
                            this.dataGridView1[0, i - 1].Value = s2[0];
                            this.dataGridView1[2, i - 1].Value = Math.Round(T1, 3);   //T1
                            this.dataGridView1[3, i - 1].Value = Math.Round(T2, 3);   //T2
                            this.dataGridView1[4, i - 1].Value = Math.Round(L, 3);    //L
                            this.dataGridView1[5, i - 1].Value = Math.Round(T1 + T2 - L, 3);   //J
                            this.dataGridView1[6, i - 1].Value = Ls1;  //Ls1
                            this.dataGridView1[7, i - 1].Value = Ls2;  //Ls2
                            this.dataGridView1[8, i - 1].Value = R;  //R
                            this.dataGridView1[9, i - 1].Value = f.度转小数度分秒(αβ);
                            // S is measured from the previous row's HZ coordinates (columns 27 and
                            // 28) to this intersection, not from the previous intersection,
                            // because chainage continues from that HZ point.
                            double S = Math.Round(Math.Sqrt((Convert.ToDouble(dataGridView1[27, i - 2].Value) - X2) * (Convert.ToDouble(dataGridView1[27, i - 2].Value) - X2) + (Convert.ToDouble(dataGridView1[28, i - 2].Value) - Y2) * (Convert.ToDouble(dataGridView1[28, i - 2].Value) - Y2)), 3);    //S
                            // This row's QD copies the chainage, X, Y and azimuth of the HZ point
                            // in the row above, so each element chain starts where the previous
                            // curve ended.
                            this.dataGridView1[10, i - 1].Value = this.dataGridView1[26, i - 2].Value;
                            this.dataGridView1[11, i - 1].Value = this.dataGridView1[27, i - 2].Value;
                            this.dataGridView1[12, i - 1].Value = this.dataGridView1[28, i - 2].Value;
                            this.dataGridView1[13, i - 1].Value = this.dataGridView1[29, i - 2].Value;
                            // ZH = QD + S − T1, the same rule as row 0 but measured from the
                            // previous HZ. Example: QD = 1161.80, S = 600 and T1 = 150 give
                            // 1611.80.
                            this.dataGridView1[14, i - 1].Value = Math.Round(Convert.ToDouble(dataGridView1[10, i - 1].Value) + S - T1, 3);
                            //ZH点
                            string[] b1 = f.线元坐标计算(Convert.ToDouble(dataGridView1[10, i - 1].Value), Convert.ToDouble(dataGridView1[14, i - 1].Value), Convert.ToDouble(dataGridView1[11, i - 1].Value), Convert.ToDouble(dataGridView1[12, i - 1].Value), Convert.ToDouble(dataGridView1[13, i - 1].Value), 0, 0);
                            this.dataGridView1[15, i - 1].Value = b1[0];
                            this.dataGridView1[16, i - 1].Value = b1[1];
                            this.dataGridView1[17, i - 1].Value = b1[2];
                            this.dataGridView1[18, i - 1].Value = Math.Round(Convert.ToDouble(dataGridView1[14, i - 1].Value) + Ls1, 3);
                            this.dataGridView1[1, i - 1].Value = Math.Round(Convert.ToDouble(dataGridView1[14, i - 1].Value) + T1, 3);
                            if (Ls1 == 0)
                            {
                                this.dataGridView1[19, i - 1].Value = b1[0];
                                this.dataGridView1[20, i - 1].Value = b1[1];
                                this.dataGridView1[21, i - 1].Value = b1[2];
                            }
                            else
                            {
                                string[] b2 = f.线元坐标计算(Convert.ToDouble(dataGridView1[14, i - 1].Value), Convert.ToDouble(dataGridView1[14, i - 1].Value) + Ls1, Convert.ToDouble(b1[0]), Convert.ToDouble(b1[1]), Convert.ToDouble(b1[2]), 0, R);
                                this.dataGridView1[19, i - 1].Value = b2[0];
                                this.dataGridView1[20, i - 1].Value = b2[1];
                                this.dataGridView1[21, i - 1].Value = b2[2];
                            }
                            //HY点
                            this.dataGridView1[22, i - 1].Value = Math.Round(Convert.ToDouble(dataGridView1[18, i - 1].Value) + L - (Ls1 + Ls2), 3);
                            string[] c1 = f.线元坐标计算(Convert.ToDouble(dataGridView1[18, i - 1].Value), Convert.ToDouble(dataGridView1[22, i - 1].Value), Convert.ToDouble(dataGridView1[19, i - 1].Value), Convert.ToDouble(dataGridView1[20, i - 1].Value), Convert.ToDouble(dataGridView1[21, i - 1].Value), R, R);
                            this.dataGridView1[23, i - 1].Value = c1[0];
                            this.dataGridView1[24, i - 1].Value = c1[1];
                            this.dataGridView1[25, i - 1].Value = c1[2];
                            this.dataGridView1[26, i - 1].Value = Math.Round(Convert.ToDouble(dataGridView1[22, i - 1].Value) + Ls2, 3);
                            if (Ls2 == 0)
                            {
                                this.dataGridView1[27, i - 1].Value = c1[0];
                                this.dataGridView1[28, i - 1].Value = c1[1];
                                this.dataGridView1[29, i - 1].Value = c1[2];
                            }
                            else
                            {
                                string[] c2 = f.线元坐标计算(Convert.ToDouble(dataGridView1[22, i - 1].Value), Convert.ToDouble(dataGridView1[22, i - 1].Value) + Ls2, Convert.ToDouble(dataGridView1[23, i - 1].Value), Convert.ToDouble(dataGridView1[24, i - 1].Value), Convert.ToDouble(dataGridView1[25, i - 1].Value), R, 0);
                                this.dataGridView1[27, i - 1].Value = c2[0];
                                this.dataGridView1[28, i - 1].Value = c2[1];
                                this.dataGridView1[29, i - 1].Value = c2[2];
                            }
                        }
                    }
                }
                //去空行
                int r = this.dataGridView1.RowCount;
                for (int i = 0; i < r - 1; i++)
                {
                    if (dataGridView1[1, i].Value == null && dataGridView1[2, i].Value == null && dataGridView1[3, i].Value == null && dataGridView1[4, i].Value == null && dataGridView1[5, i].Value == null && dataGridView1[6, i].Value == null && dataGridView1[7, i].Value == null && dataGridView1[8, i].Value == null && dataGridView1[9, i].Value == null && dataGridView1[10, i].Value == null && dataGridView1[11, i].Value == null && dataGridView1[12, i].Value == null && dataGridView1[13, i].Value == null && dataGridView1[14, i].Value == null && dataGridView1[15, i].Value == null && dataGridView1[16, i].Value == null && dataGridView1[17, i].Value == null && dataGridView1[18, i].Value == null && dataGridView1[19, i].Value == null && dataGridView1[20, i].Value == null && dataGridView1[21, i].Value == null && dataGridView1[22, i].Value == null && dataGridView1[23, i].Value == null && dataGridView1[24, i].Value == null && dataGridView1[25, i].Value == null && dataGridView1[26, i].Value == null && dataGridView1[27, i].Value == null && dataGridView1[28, i].Value == null && dataGridView1[29, i].Value == null && dataGridView1[0, i].Value == null)
                    {
                        // MultiSelect has to be on before selecting; with it off, selecting a row
                        // would clear the rows already marked.
                        this.dataGridView1.MultiSelect = true;
                        this.dataGridView1.Rows[i].Selected = true;
                    }
                }
                // Rows are removed only after the scan finishes, so the indices the scan uses do
                // not shift under it.
                foreach (DataGridViewRow row in this.dataGridView1.SelectedRows)
                {
                    this.dataGridView1.Rows.Remove(row);
                }
            }
            if (编辑参数类型选择.编辑类型 == "竖曲线参数")
            {
                this.dataGridView1.Location = new System.Drawing.Point(6, 80);
                this.dataGridView1.Size = new System.Drawing.Size(785, 290);
                this.label1.Text = "《" + 项目.编辑名称 + "》  " + "竖曲线交点详细参数";

                // The same guard as the horizontal branch, against SizeChanged having added these
                // nine columns already.
                if (this.dataGridView1.ColumnCount < 1)
                {
                    this.dataGridView1.Columns.Add("变坡点里程", "变坡点里程");
                    this.dataGridView1.Columns.Add("变坡点高程", "变坡点高程");
                    this.dataGridView1.Columns.Add("半径", "半径");
                    this.dataGridView1.Columns.Add("开始里程", "开始里程");
                    this.dataGridView1.Columns.Add("结束里程", "结束里程");
                    this.dataGridView1.Columns.Add("来坡(%)", "来坡(%)");
                    this.dataGridView1.Columns.Add("去坡(%)", "去坡(%)");
                    this.dataGridView1.Columns.Add("切线长", "切线长");
                    this.dataGridView1.Columns.Add("线型", "线型");
                }
                // Each line is split on commas and added as a row by position. Its first three
                // fields fill 变坡点里程, 变坡点高程 and 半径, and the remaining columns are computed below.
                string[] lines = System.IO.File.ReadAllLines("隧道测量参数文件\\" + 项目.编辑名称 + "\\竖曲线参数.txt");
                int Count = lines.Length;
                for (int i = 0; i < Count; i++)
                {
                    string[] StringS = lines[i].Split(',');
                    dataGridView1.Rows.Add(StringS);
                }

                // Row 0's start chainage is its own grade-change chainage.
                dataGridView1[3, 0].Value = dataGridView1[0, 0].Value;
                // RowCount includes the new-row placeholder, so more than 3 means at least three
                // data rows. The loop visits rows 1 to RowCount − 3, which is every data row
                // except the first and last.
                if (dataGridView1.RowCount > 3)
                {
                    for (int i = 1; i < dataGridView1.RowCount - 2; i++)
                    {
                        if (i == 1)
                        {
                            // Row 1's curve starts at the first point's chainage, and row 0 is
                            // labelled 起点. Later rows start where the previous row's curve ended,
                            // in column 4.
                            dataGridView1[3, 1].Value = dataGridView1[0, 0].Value;
                            dataGridView1[8, 0].Value = "起点";
                        }
                        else dataGridView1[3, i].Value = dataGridView1[4, i - 1].Value;
                        dataGridView1[4, i].Value = dataGridView1[4, i - 1].Value;
                        double J1 = Convert.ToDouble(dataGridView1[3, i - 1].Value), H1 = Convert.ToDouble(dataGridView1[1, i - 1].Value), J2 = Convert.ToDouble(dataGridView1[0, i].Value), H2 = Convert.ToDouble(dataGridView1[1, i].Value), R = Convert.ToDouble(dataGridView1[2, i].Value), J3 = Convert.ToDouble(dataGridView1[0, i + 1].Value), H3 = Convert.ToDouble(dataGridView1[1, i + 1].Value);
                        // Grades are in percent and rounded to 3 decimals. I1 runs from the
                        // previous point to this one, and I2 from this one to the next. Example:
                        // elevations 100, 102 and 101 at chainages 0, 200 and 300 give I1 = 1 and
                        // I2 = −1. Two points at the same chainage give an infinite or NaN grade
                        // instead of an exception.
                        double I1 = Math.Round((H2 - Convert.ToDouble(dataGridView1[1, i - 1].Value)) / (J2 - Convert.ToDouble(dataGridView1[0, i - 1].Value)) * 100, 3);
                        double I2 = Math.Round((H3 - H2) / (J3 - J2) * 100, 3);
                        // The tangent length is |R/2 × (I1 − I2)|, with the grades taken as
                        // fractions. With R = 10000 and the grades above, T = 5000 × 0.02 = 100.
                        double T = Math.Round(Math.Abs(R / 2 * (I1 / 100 - I2 / 100)), 3);
                        double J;
                        // The last interior row ends at the final point's chainage and labels the
                        // final row 终点. Every other row ends at J2 + T, which is 200 + 100 = 300
                        // in the example.
                        if (i == dataGridView1.RowCount - 3)
                        { J = Convert.ToDouble(dataGridView1[0, i + 1].Value); dataGridView1[8, i + 1].Value = "终点"; }
                        else
                            J = J2 + T;
                        dataGridView1[4, i].Value = J;
                        dataGridView1[5, i].Value = I1;
                        dataGridView1[6, i].Value = I2;
                        dataGridView1[7, i].Value = T;
                        // The type follows the grade change: I1 < I2 gives 凹曲线, I1 > I2 gives 凸曲线,
                        // and equal grades give 无. In the example, 1 > −1 gives 凸曲线.
                        if (I1 < I2) dataGridView1[8, i].Value = "凹曲线";
                        if (I1 == I2) dataGridView1[8, i].Value = "无";
                        if (I1 > I2) dataGridView1[8, i].Value = "凸曲线";

                    }
                }
            }
            //表格无排序功能
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            //表格宽度自定义
            for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
                this.dataGridView1.Columns[i].Width = 95;
            // This styling runs for both table types and applies to whatever columns were built
            // above.
            dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑", 10);
            //行头字体及对齐方式
            dataGridView1.RowsDefaultCellStyle.Font = new Font("微软雅黑", 10);
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.RowHeadersVisible = false;

            dataGridView1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.GridColor = Color.OrangeRed;
            // Cells enter edit mode as soon as they get focus. The export reads cell values, so
            // edits made here are what gets saved to Excel.
            dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            // Both buttons start flat with a zero-width border, which the mouse enter and leave
            // handlers toggle on hover.
            button1.FlatStyle = FlatStyle.Flat;
            button1.ForeColor = Color.Green;
            button1.BackColor = Color.Transparent;
            button1.FlatAppearance.BorderSize = 0;
            button2.FlatStyle = FlatStyle.Flat;
            button2.ForeColor = Color.Red;
            button2.BackColor = Color.Transparent;
            button2.FlatAppearance.BorderSize = 0;
            // Initialize runs after every column, font and button style is set, and before
            // this.Size is assigned below. That assignment raises SizeChanged, which calls ReSize
            // on this same instance.
            ad.Initialize(this);//记录窗体和其控件的初始位置和大小

            // Unless 隧道测量.主窗体大小 is 802 × 479, the form is resized from it. W/802 and H/479 are
            // integer divisions, so F1 = W − 2·⌊W/802⌋ and F2 = H − 29·⌊H/479⌋. Example: 1604 ×
            // 958 gives 1600 × 900.
            if (隧道测量.主窗体大小 != new Size(802, 479))
            {
                float F1 = 隧道测量.主窗体大小.Width - 隧道测量.主窗体大小.Width / 802 * 2;
                float F2 = 隧道测量.主窗体大小.Height - 隧道测量.主窗体大小.Height / 479 * 29;
                this.Size = new Size((int)F1, (int)F2);
                for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
                {
                    // (int)F1 * 95 / 785 uses integer arithmetic. F1 = 1600 gives 152000 / 785 =
                    // 193 pixels per column.
                    dataGridView1.Columns[i].Width = (int)F1 * 95 / 785;
                }
            }
        }

        /// <summary>
        /// The Designer wires button2's enter and leave events to these handlers too, so sender
        /// decides which button changes. The cast assumes a Button sender.
        /// </summary>
        private void button1_MouseEnter(object sender, EventArgs e)//鼠标进入成为活动窗口
        {
            Button p = sender as Button;
            p.FlatAppearance.BorderSize = 1;
            p.FlatAppearance.BorderColor = Color.OrangeRed;
        }

        /// <summary>
        /// Returns the border to the zero width set in Load.
        /// </summary>
        private void button1_MouseLeave(object sender, EventArgs e)//鼠标离开去掉活动窗口边框
        {
            Button p = sender as Button;
            p.FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Both branches export in the same way. They differ only in the file-name suffix and the
        /// merged title range, A1:AD1 for the 30 horizontal columns and A1:I1 for the 9 vertical
        /// ones.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // With the grid as its parent, label2's location is measured from the grid's corner,
            // and the label is drawn as a child over the grid's cells.
            label2.Parent = this.dataGridView1;
            if (编辑参数类型选择.编辑类型 == "平曲线参数")
            {
                int rowscount = dataGridView1.RowCount;//取得DataGridView当前的行数

                int colscount = dataGridView1.Columns.Count;//取得DataGridView当前的列数

                // RowCount counts the new-row placeholder, so a count of 1 means there are no data
                // rows to export.
                if (rowscount == 1)
                {

                    MessageBox.Show("没有数据可供导出保存！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                saveFileDialog.InitialDirectory = "C:\\Users\\Administrator\\desktop";
                saveFileDialog.FileName = 项目.编辑名称 + "直曲表";
                saveFileDialog.Filter = "Execl 2003(*.xls)|*.xls";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.CreatePrompt = true;
                saveFileDialog.Title = "导出文件保存路径";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    try
                    {
                        // Any existing file at the chosen path is deleted first. File.Delete does
                        // nothing when the file is absent and throws when the file is held open,
                        // and that case shows a message and stops the export.
                        System.IO.File.Delete(fileName);
                    }
                    catch { MessageBox.Show("需要替换的文件已经打开，请关闭后再保存！或重命名保存！"); return; }
                    if (fileName.Length > 0)
                    {
                        label2.Visible = true;
                        Missing miss = Missing.Value;
                        // This starts a hidden Excel instance through COM interop, which needs
                        // Excel installed on the machine.
                        Excel.ApplicationClass excel = new Excel.ApplicationClass();

                        excel.Application.Workbooks.Add(true);//加在创建应用之后，避免打开EXCEL文件时再打开空白文件。

                        excel.Visible = false;
                        if (excel == null)
                        {
                            MessageBox.Show("EXCEL无法启动,或者您电脑没有安装EXCEL", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        Excel.Workbooks workbooks = excel.Workbooks;
                        // The cells below are written to this second workbook's active sheet, and
                        // that workbook is the one saved.
                        Excel.Workbook workbook = workbooks.Add(miss);
                        Excel.Worksheet worksheet = (Excel.Worksheet)workbook.ActiveSheet;
                        worksheet.Name = "计算表";
                        // Row 1 is a merged title across columns A to AD. Headers go to row 2 and
                        // data starts at row 3.
                        Excel.Range rang1 = worksheet.get_Range("A1", "AD1");
                        rang1.Merge(false);
                        rang1.Value2 = 项目.编辑名称 + "直曲表";

                        worksheet.Rows.EntireColumn.ColumnWidth = 16;
                        worksheet.Rows.Font.Size = 15;
                        worksheet.Rows.Font.Name = "微软雅黑";
                        worksheet.Rows.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                        rang1.EntireColumn.AutoFit();

                        // The bordered block spans rows 2 to rowscount + 1: one header row plus
                        // rowscount − 1 data rows, because the placeholder row is not exported.
                        // Example: rowscount = 5 borders rows 2 to 6.
                        Excel.Range range = worksheet.get_Range(worksheet.Cells[2, 1], worksheet.Cells[rowscount + 1, colscount]);
                        range.Borders.LineStyle = 1;
                        range.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThick, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Color.Black.ToArgb());
                        for (int i = 0; i < dataGridView1.ColumnCount; i++)
                        {
                            excel.Cells[2, i + 1] = dataGridView1.Columns[i].HeaderText;
                        }

                        //判断DataGridView中的值是否为空，空的话则生成EXCEL时为空
                        for (int i = 0; i < dataGridView1.RowCount - 1; i++)
                        {
                            for (int j = 0; j < dataGridView1.ColumnCount; j++)
                            {
                                // Null cells are written as empty strings, and every other cell as
                                // its ToString text.
                                if (dataGridView1[j, i].Value == null)
                                {
                                    excel.Cells[i + 3, j + 1] = "";
                                }
                                else
                                {
                                    excel.Cells[i + 3, j + 1] = dataGridView1[j, i].Value.ToString();

                                }
                            }
                        }


                        // The workbook is saved at the chosen path and then closed without a
                        // second save, and Excel is quit. Each COM wrapper is then released and a
                        // collection is forced so that no runtime reference keeps the Excel
                        // process alive.
                        worksheet.SaveAs(fileName, miss, miss, miss, miss, miss,
                             Excel.XlSaveAsAccessMode.xlNoChange, miss, miss, miss);

                        workbook.Close(false, miss, miss);

                        workbooks.Close();
                        excel.Quit();

                        System.Runtime.InteropServices.Marshal.ReleaseComObject(worksheet);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(workbooks);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);

                        System.GC.Collect();

                        MessageBox.Show("数据已经成功导出到：" + saveFileDialog.FileName, "导出完成", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        label2.Visible = false;
                        // The saved file opens in whatever program is registered for .xls.
                        System.Diagnostics.Process.Start(saveFileDialog.FileName);//打开对应路径的文件
                    }
                }
            }
            // The same export steps apply to the vertical table. Only the file-name suffix and the
            // title range differ.
            if (编辑参数类型选择.编辑类型 == "竖曲线参数")
            {
                int rowscount = dataGridView1.RowCount;//取得DataGridView当前的行数

                int colscount = dataGridView1.Columns.Count;//取得DataGridView当前的列数

                if (rowscount == 1)
                {

                    MessageBox.Show("没有数据可供导出保存！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                saveFileDialog.InitialDirectory = "C:\\Users\\Administrator\\desktop";
                saveFileDialog.FileName = 项目.编辑名称 + "竖曲表";
                saveFileDialog.Filter = "Execl 2003(*.xls)|*.xls";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.CreatePrompt = true;
                saveFileDialog.Title = "导出文件保存路径";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    try
                    {
                        System.IO.File.Delete(fileName);
                    }
                    catch { MessageBox.Show("需要替换的文件已经打开，请关闭后再保存！或重命名保存！"); return; }
                    if (fileName.Length > 0)
                    {
                        label2.Visible = true;
                        Missing miss = Missing.Value;
                        Excel.ApplicationClass excel = new Excel.ApplicationClass();

                        excel.Application.Workbooks.Add(true);//加在创建应用之后，避免打开EXCEL文件时再打开空白文件。

                        excel.Visible = false;
                        if (excel == null)
                        {
                            MessageBox.Show("EXCEL无法启动,或者您电脑没有安装EXCEL", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        Excel.Workbooks workbooks = excel.Workbooks;
                        Excel.Workbook workbook = workbooks.Add(miss);
                        Excel.Worksheet worksheet = (Excel.Worksheet)workbook.ActiveSheet;
                        worksheet.Name = "计算表";
                        // Nine columns, so the title is merged across A to I.
                        Excel.Range rang1 = worksheet.get_Range("A1", "I1");
                        rang1.Merge(false);
                        rang1.Value2 = 项目.编辑名称 + "竖曲表";

                        worksheet.Rows.EntireColumn.ColumnWidth = 16;
                        worksheet.Rows.Font.Size = 15;
                        worksheet.Rows.Font.Name = "微软雅黑";
                        worksheet.Rows.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                        rang1.EntireColumn.AutoFit();

                        Excel.Range range = worksheet.get_Range(worksheet.Cells[2, 1], worksheet.Cells[rowscount + 1, colscount]);
                        range.Borders.LineStyle = 1;
                        range.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThick, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Color.Black.ToArgb());
                        for (int i = 0; i < dataGridView1.ColumnCount; i++)
                        {
                            excel.Cells[2, i + 1] = dataGridView1.Columns[i].HeaderText;
                        }

                        //判断DataGridView中的值是否为空，空的话则生成EXCEL时为空
                        for (int i = 0; i < dataGridView1.RowCount - 1; i++)
                        {
                            for (int j = 0; j < dataGridView1.ColumnCount; j++)
                            {
                                if (dataGridView1[j, i].Value == null)
                                {
                                    excel.Cells[i + 3, j + 1] = "";
                                }
                                else
                                {
                                    excel.Cells[i + 3, j + 1] = dataGridView1[j, i].Value.ToString();

                                }
                            }
                        }


                        worksheet.SaveAs(fileName, miss, miss, miss, miss, miss,
                             Excel.XlSaveAsAccessMode.xlNoChange, miss, miss, miss);

                        workbook.Close(false, miss, miss);

                        workbooks.Close();
                        excel.Quit();

                        System.Runtime.InteropServices.Marshal.ReleaseComObject(worksheet);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(workbooks);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);

                        System.GC.Collect();

                        MessageBox.Show("数据已经成功导出到：" + saveFileDialog.FileName, "导出完成", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        label2.Visible = false;
                        System.Diagnostics.Process.Start(saveFileDialog.FileName);//打开对应路径的文件
                    }
                }
            }

        }
        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every size change first rescales the controls through ad, then computes the same target
        /// size as Load. Example: 802 × 479 gives 800 × 450, the form's designed size. Column
        /// widths are reset only when the form's size differs from that target. When Load sets the
        /// form exactly to the target, this handler skips the widths, and Load sets them itself.
        /// </summary>
        private void 详细参数_SizeChanged(object sender, EventArgs e)
        {
            ad.ReSize(this);//随着窗体改变控件大小
            float F1 = 隧道测量.主窗体大小.Width - 隧道测量.主窗体大小.Width / 802 * 2;
            float F2 = 隧道测量.主窗体大小.Height - 隧道测量.主窗体大小.Height / 479 * 29;
            if (this.Size != new Size((int)F1, (int)F2))
            {
                if (编辑参数类型选择.编辑类型 == "平曲线参数")
                {
                    // If this runs while the grid has no columns, it adds the same set that Load
                    // would. Because both check ColumnCount, the set is added only once.
                    if (this.dataGridView1.ColumnCount < 1)
                    {
                        this.dataGridView1.Columns.Add("交点编号", "交点编号");
                        this.dataGridView1.Columns.Add("交点里程", "交点里程");
                        this.dataGridView1.Columns.Add("T1", "T1");
                        this.dataGridView1.Columns.Add("T2", "T2");
                        this.dataGridView1.Columns.Add("L", "L");
                        this.dataGridView1.Columns.Add("J", "J");
                        this.dataGridView1.Columns.Add("Ls1", "Ls1");
                        this.dataGridView1.Columns.Add("Ls2", "Ls2");
                        this.dataGridView1.Columns.Add("R", "R");
                        this.dataGridView1.Columns.Add("α", "α");
                        this.dataGridView1.Columns.Add("QD", "QD");
                        this.dataGridView1.Columns.Add("QDX", "QDX");
                        this.dataGridView1.Columns.Add("QDY", "QDY");
                        this.dataGridView1.Columns.Add("QD(AZ)", "QD(AZ)");
                        this.dataGridView1.Columns.Add("ZH", "ZH");
                        this.dataGridView1.Columns.Add("ZHX", "ZHX");
                        this.dataGridView1.Columns.Add("ZHY", "ZHY");
                        this.dataGridView1.Columns.Add("ZH(AZ)", "ZH(AZ)");
                        this.dataGridView1.Columns.Add("HY", "HY");
                        this.dataGridView1.Columns.Add("HYX", "HYX");
                        this.dataGridView1.Columns.Add("HYY", "HYY");
                        this.dataGridView1.Columns.Add("HY(AZ)", "HY(AZ)");
                        this.dataGridView1.Columns.Add("YH", "YH");
                        this.dataGridView1.Columns.Add("YHX", "YHX");
                        this.dataGridView1.Columns.Add("YHY", "YHY");
                        this.dataGridView1.Columns.Add("YH(AZ)", "YH(AZ)");
                        this.dataGridView1.Columns.Add("HZ", "HZ");
                        this.dataGridView1.Columns.Add("HZX", "HZX");
                        this.dataGridView1.Columns.Add("HZY", "HZY");
                        this.dataGridView1.Columns.Add("HZ(AZ)", "HZ(AZ)");
                    }
                    //表格宽度自定义
                    for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
                        this.dataGridView1.Columns[i].Width = (int)F1 * 95 / 785;
                }
                if (编辑参数类型选择.编辑类型 == "竖曲线参数")
                {
                    // The same guard and column set as the vertical branch of Load.
                    if (this.dataGridView1.ColumnCount < 1)
                    {
                        this.dataGridView1.Columns.Add("变坡点里程", "变坡点里程");
                        this.dataGridView1.Columns.Add("变坡点高程", "变坡点高程");
                        this.dataGridView1.Columns.Add("半径", "半径");
                        this.dataGridView1.Columns.Add("开始里程", "开始里程");
                        this.dataGridView1.Columns.Add("结束里程", "结束里程");
                        this.dataGridView1.Columns.Add("来坡(%)", "来坡(%)");
                        this.dataGridView1.Columns.Add("去坡(%)", "去坡(%)");
                        this.dataGridView1.Columns.Add("切线长", "切线长");
                        this.dataGridView1.Columns.Add("线型", "线型");
                    }
                    //表格宽度自定义
                    for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
                        this.dataGridView1.Columns[i].Width = (int)F1 * 95 / 785;
                }
            }
        }


    }
}
