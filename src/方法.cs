/*
 * Converts between plane coordinates and chainage/offset along a horizontal alignment, and between
 * decimal degrees and D.MMSS angles, for tunnel surveying. Alignment and cross-section elements
 * are read on every call from comma-separated text files under 隧道测量参数文件\<project>\, with the
 * project taken from 隧道测量.当前打开项目名称. Forward methods place a point at a given distance along an
 * element by Simpson integration of the tangent azimuth. Inverse methods repeat that placement,
 * stepping the distance until the measured point lies on the element's normal. Results come back
 * as string arrays, formatted with the conversion helpers at the end.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace 隧道测量V3._0版
{
    /// <summary>
    /// Holds no fields; the methods share only the project name they read and the angle and
    /// chainage helpers they call, so one instance can serve every call.
    /// </summary>
    class 方法
    {
        #region 径向坐标计算
        /// <summary>
        /// Finds, for each element in the cross-section file for 断面名称, the point whose normal
        /// passes through (X坐标, Y坐标), and keeps the one with the smallest perpendicular distance.
        /// Rows are x, y, start azimuth (D.MMSS), length and radius. Returns { distance along
        /// element, |offset|, negated offset, file line index, foot X, foot Y }, or an empty array
        /// when no row converges.
        /// </summary>
        public string[] 隧道径向(double X坐标, double Y坐标, string 断面名称)
        {
            string[] 返回数据坐标值 = new string[]{};
            // Sentinel for the smallest |offset| seen so far; only feet closer than 100000 can be
            // recorded.
            double 超限判断 = 100000;
            string[] 断面参数 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + 断面名称 + @".txt");
            double L = 0;    //坐标偏移
            double Q2 = 90;       //坐标偏转

            string[] 行数记录总长 = 断面参数[1].Split(',');
            double m = 0;//定义里程

            for (int i = 1; i < (断面参数.Length); i++)
            {
                string[]  LC = 断面参数[i].Split(',');
                double 线元长度 = System.Convert.ToDouble(LC[3]);
                // The search on each row starts at the element's middle distance.
                m = 线元长度 / 2;
                // Iterates while the trial distance stays on the element; leaving either end
                // abandons this row without a result.
                while (m >= 0 && m <= 线元长度)
                {
                    double BF = 度分秒补全转换成度(LC[2]);
                    double  Jd0km最小距离 = 0.0001;
                    double Jdnkm当前定位最大距离 =System.Convert.ToDouble(LC[3]);
                    double q0 =System.Convert.ToDouble(LC[0]);
                    double Y0 = System.Convert.ToDouble(LC[1]);
                    double R1 = 0;
                    double R2 = 0;
                    // The radius is turned into curvature 1/R; a radius field of "0" means a
                    // straight element with curvature 0.
                    if (LC[4] != "0") R1 = 1 / System.Convert.ToDouble(LC[4]);
                    else if (LC[4] == "0") R1 =System.Convert.ToDouble(LC[4]);

                    R2 = R1;
                    // Both curvatures are equal here, so dR is always 0 and every element is a
                    // constant-curvature arc or line.
                    double dR = (R2 - R1) / (Jdnkm当前定位最大距离 - Jd0km最小距离);

                    double DL = m;
                    // BF_k is the azimuth in degrees at k/10 of DL: the turned angle in radians is
                    // s·(2·R1 + s·dR)/2, and 90/π converts it to degrees. Example: R 500, DL 100,
                    // dR 0 gives BF_x = BF + 100·0.004·90/π ≈ BF + 11.459°, which is 0.2 rad.
                    double BF_1 = BF + ((DL / 10) * (2 * R1 + (DL / 10) * dR)) * 90 / Math.PI;
                    double BF_2 = BF + ((DL / 10) * 2 * (2 * R1 + (DL / 10) * 2 * dR)) * 90 / Math.PI;
                    double BF_3 = BF + ((DL / 10) * 3 * (2 * R1 + (DL / 10) * 3 * dR)) * 90 / Math.PI;
                    double BF_4 = BF + ((DL / 10) * 4 * (2 * R1 + (DL / 10) * 4 * dR)) * 90 / Math.PI;
                    double BF_5 = BF + ((DL / 10) * 5 * (2 * R1 + (DL / 10) * 5 * dR)) * 90 / Math.PI;
                    double BF_6 = BF + ((DL / 10) * 6 * (2 * R1 + (DL / 10) * 6 * dR)) * 90 / Math.PI;
                    double BF_7 = BF + ((DL / 10) * 7 * (2 * R1 + (DL / 10) * 7 * dR)) * 90 / Math.PI;
                    double BF_8 = BF + ((DL / 10) * 8 * (2 * R1 + (DL / 10) * 8 * dR)) * 90 / Math.PI;
                    double BF_9 = BF + ((DL / 10) * 9 * (2 * R1 + (DL / 10) * 9 * dR)) * 90 / Math.PI;
                    double BF_x = BF + (DL * (2 * R1 + DL * dR)) * 90 / Math.PI;
                    // Wraps the end azimuth once; a value still above 360 (input above 720)
                    // reaches the else branch below and ends this row.
                    if (BF_x > 360) BF_x = BF_x - 360;


                    // Simpson's rule over ten equal steps: weights 1,4,2,4,…,4,1 times h/3 with h
                    // = DL/10 give the factor DL/30, integrating cos (for x) and sin (for y) of
                    // the azimuth from the element start.
                    double x = q0 + (DL) * (Math.Cos(BF * Math.PI / 180) + 4 * (Math.Cos(BF_1 * Math.PI / 180) + Math.Cos(BF_3 * Math.PI / 180) + Math.Cos(BF_5 * Math.PI / 180) + Math.Cos(BF_7 * Math.PI / 180) + Math.Cos(BF_9 * Math.PI / 180)) + 2 * (Math.Cos(BF_2 * Math.PI / 180) + Math.Cos(BF_4 * Math.PI / 180) + Math.Cos(BF_6 * Math.PI / 180) + Math.Cos(BF_8 * Math.PI / 180)) + Math.Cos(BF_x * Math.PI / 180)) / 30;
                    double y = Y0 + (DL) * (Math.Sin(BF * Math.PI / 180) + 4 * (Math.Sin(BF_1 * Math.PI / 180) + Math.Sin(BF_3 * Math.PI / 180) + Math.Sin(BF_5 * Math.PI / 180) + Math.Sin(BF_7 * Math.PI / 180) + Math.Sin(BF_9 * Math.PI / 180)) + 2 * (Math.Sin(BF_2 * Math.PI / 180) + Math.Sin(BF_4 * Math.PI / 180) + Math.Sin(BF_6 * Math.PI / 180) + Math.Sin(BF_8 * Math.PI / 180)) + Math.Sin(BF_x * Math.PI / 180)) / 30;

                    // L is 0, so this only rounds the centreline point to millimetres; a nonzero L
                    // would shift it sideways at azimuth BF_x + Q2.
                    double x1 = Math.Round(x + L * Math.Cos(BF_x * Math.PI / 180 + Q2 * Math.PI / 180), 3);
                    double y1 = Math.Round(y + L * Math.Sin(BF_x * Math.PI / 180 + Q2 * Math.PI / 180), 3);
                    if(BF_x<=360)
                    {
                        double A = 0;
                        double B = 0;
                        string X1 = System.Convert.ToString(x1);
                        string Y1 = System.Convert.ToString(y1);
                        double cx = X坐标 - x1;    //超限的坐标
                        double cy = Y坐标 - y1;
                        // Direction from the trial point to the measured point; scaling both
                        // arguments by π/180 leaves the Atan2 angle unchanged.
                        double ch = Math.Atan2(cy * Math.PI / 180, cx * Math.PI / 180);
                        double sj = Math.Sqrt(cx * cx + cy * cy);      //超限的距离
                        // Component of that vector along the tangent: positive when the measured
                        // point lies ahead of the trial point, negative when it lies behind.
                        double xz = sj * Math.Cos(BF_x * Math.PI / 180 - ch);
                        // Within 1 mm of the normal, the trial distance is accepted.
                        if (Math.Abs(xz) <= 0.001)
                        {
                            A = Math.Round(m, 3);                       //显示超限里程
                            // Signed perpendicular offset: the component of the vector across the
                            // tangent.
                            B = Math.Round(sj * Math.Sin(ch - BF_x * Math.PI / 180), 3);//显示超限距离
                            // Only a foot nearer than every earlier row's foot replaces the
                            // result; an equal offset keeps the earlier row.
                            if (Math.Abs(B) <超限判断)
                            {
                                超限判断 = Math.Abs(B);
                                // The offset is stored both as |B| and as −B, together with the
                                // file line index i of the element.
                                string[] r = new string[] { A.ToString(), 超限判断.ToString(), (B * -1).ToString(), i.ToString(), X1, Y1 };
                                返回数据坐标值 = r;
                            }
                            break;
                        }
                        else
                        {
                            // Moves a quarter of the along-tangent error to damp the step; e.g. xz
                            // = 8 moves m by 2, and the next pass measures the remaining error.
                            m = m + xz / 4;
                        }
                    }
                    else break;
                }
            }
            return 返回数据坐标值;
        }
        /// <summary>
        /// Intersects the vertical line x = X坐标 with the circular arcs of the cross-section file
        /// and reports how far Y坐标 lies from the nearest intersection. Returns { offset text, X坐标,
        /// intersection Y }, built from running values over every row whose X range holds the
        /// point, or an empty array when no row does. If no intersection passes the arc test, the
        /// offset text stays empty and Y stays 10000.
        /// </summary>
        public string[] 水平方程(double X坐标, double Y坐标, string 断面名称)
        {
            string 偏移量 = "";           //根据径向坐标里程反算X,Y坐标
            double 超限判断 = 10000;     //装入算出的距测量坐标最小差值
            double 定位坐标Y = 10000;
            string[] 返回值 = new string[] { };
            string[] 断面参数 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + 断面名称 + @".txt");
            // Each row is paired with the next one, whose start point is this element's end.
            for (int i = 1; i < 断面参数.Length; i++)
            {
                string[] LC;
                string[] LC1;
                LC = 断面参数[i].Split(',');
                if (i == (断面参数.Length) - 1)
                {
                    LC1 = 断面参数[1].Split(',');
                }
                else
                {
                    LC1 = 断面参数[i + 1].Split(',');
                }
                double q0 = System.Convert.ToDouble(LC[0]);
                double Y0 = System.Convert.ToDouble(LC[1]);
                double 弧长 = System.Convert.ToDouble(LC[3]);
                double BF = 度分秒补全转换成度(LC[2]);
                double R1 = System.Convert.ToDouble(LC[4]);
                // A zero radius becomes 10 000 000, making a straight element a very flat arc so
                // the circle formulas still apply.
                if (R1 == 0) R1 = 10000000;
                // Half the arc's central angle in radians: 90/π·(弧长/R1) degrees times π/180 equals
                // 弧长/(2·R1). Example: 弧长 3.1416 and R1 2 give about 0.785 rad, half of a 90° arc.
                double JC = (float)(90 * 弧长 / Math.PI / R1 * Math.PI / 180);
                double X0 = System.Convert.ToDouble(LC1[0]);
                double Y1 = System.Convert.ToDouble(LC1[1]);
                // Centre of the arc, R1 from the start point at azimuth BF + 90; a negative radius
                // in the file puts it on the BF − 90 side.
                double bx = q0 + Math.Cos((BF + 90) * Math.PI / 180) * R1;
                double by = Y0 + Math.Sin((BF + 90) * Math.PI / 180) * R1;
                // Arc midpoint: the start turned about the centre by JC, half the arc's angle.
                double mx = bx + (q0 - bx) * Math.Cos(JC) - (Y0 - by) * Math.Sin(JC);
                double my = by + (q0 - bx) * Math.Sin(JC) + (Y0 - by) * Math.Cos(JC);
                double Xmin = 0;
                double Xmax = 0;
                // Orders the element's start and end X; when they are equal, both blocks run and
                // give the same bounds.
                if (q0 <= Math.Round(X0, 3)) 
                {
                     Xmin = q0;
                     Xmax = Math.Round(X0, 3); 
                }
                if (q0 >= Math.Round(X0, 3)) 
                { 
                    Xmax = q0;
                    Xmin = Math.Round(X0, 3);
                }
                if (Math.Round(X坐标, 3) >= Xmin && Math.Round(X坐标, 3) <= Xmax)
                {
                    // Half chord of the circle on the line x = X坐标. If that line misses the
                    // circle, the square root is NaN, every later comparison is false, and the row
                    // changes no running value.
                    double 半弦长 = Math.Sqrt(R1 * R1 - (X坐标 - bx) * (X坐标 - bx));
                    double 交点Y = 0;
                    double 测点Y = Math.Round(Y坐标, 3);
                    double 圆心Y = Math.Round(Math.Round(by, 4), 3);
                    // The branch of the circle above or below the centre is chosen by the side of
                    // the centre on which the measured point lies.
                    if (测点Y > 圆心Y)
                    {
                        交点Y = by + 半弦长;
                    }
                    if (测点Y <= 圆心Y)
                    {
                        交点Y = by - 半弦长;
                    }
                    // Gap in Y between the measured point and the chosen intersection.
                    double Jdn差值 = Math.Abs(Y坐标 - 交点Y);
                    // Rejects intersections farther from the arc midpoint than the arc's ends, which
                    // lie on the circle but not on the arc.
                    if (Math.Round(Math.Sqrt((X坐标 - mx) * (X坐标 - mx) + (交点Y - my) * (交点Y - my)), 3) <= Math.Round(Math.Sqrt((q0 - mx) * (q0 - mx) + (Y0 - my) * (Y0 - my)), 3))
                    {
                        // Keeps the smallest gap across rows, rounded to millimetres.
                        if (Jdn差值 < 超限判断)
                        {
                            超限判断 = Math.Round(Jdn差值, 3);
                            定位坐标Y = 交点Y;
                        }
                        // Reached only when an intersection passes the arc test while no gap below
                        // 10000 has been found.
                        if (超限判断 >= 10000)
                        {
                            偏移量 = "超出范围";
                            定位坐标Y = Y坐标;
                        }
                        else 偏移量 = 超限判断.ToString();
                    }
                    // Written for every row whose X range holds the point, so the last such row
                    // returns the running values.
                    string[] r = new string[] { 偏移量, X坐标.ToString(), 定位坐标Y.ToString() };
                    返回值 = r;
                }
            }
            return 返回值;
        }
        /// <summary>
        /// Mirror of 水平方程 with the axes swapped: intersects the horizontal line y = Y坐标 with each
        /// arc and returns { offset text, intersection X, Y坐标 }.
        /// </summary>
        public string[] 竖直方程(double X坐标, double Y坐标, string 断面名称)
        {
            string 偏移量 = "";           //根据径向坐标里程反算X,Y坐标
            double 超限判断 = 10000;     //装入算出的距测量坐标最小差值
            double 定位坐标X = 10000;
            string[] 返回值 = new string[] { };
            string[] 断面参数 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + 断面名称 + @".txt");
            for (int i = 1; i < 断面参数.Length; i++)
            {
                string[] LC;
                string[] LC1;
                LC = 断面参数[i].Split(',');
                if (i == (断面参数.Length) - 1)
                {
                    LC1 = 断面参数[1].Split(',');
                }
                else
                {
                    LC1 = 断面参数[i + 1].Split(',');
                }
                double q0 = System.Convert.ToDouble(LC[0]);
                double Y0 = System.Convert.ToDouble(LC[1]);
                double 弧长 = System.Convert.ToDouble(LC[3]);
                double BF = 度分秒补全转换成度(LC[2]);
                double R1 = System.Convert.ToDouble(LC[4]);
                if (R1 == 0) R1 = 10000000;
                double JC = (float)(90 * 弧长 / Math.PI / R1 * Math.PI / 180);
                double X0 = System.Convert.ToDouble(LC1[0]);
                double Y1 = System.Convert.ToDouble(LC1[1]);
                double bx = q0 + Math.Cos((BF + 90) * Math.PI / 180) * R1;
                double by = Y0 + Math.Sin((BF + 90) * Math.PI / 180) * R1;
                double mx = bx + (q0 - bx) * Math.Cos(JC) - (Y0 - by) * Math.Sin(JC);
                double my = by + (q0 - bx) * Math.Sin(JC) + (Y0 - by) * Math.Cos(JC);
                double Ymin = 0;
                double Ymax = 0;
                // Y bounds come from this element's start and the next row's start, as the X
                // bounds do in 水平方程.
                if (Y0 <= Math.Round(Y1, 3))
                {
                    Ymin = Y0;
                    Ymax = Math.Round(Y1, 3);
                }
                if (Y0 >= Math.Round(Y1, 3))
                {
                    Ymax = Y0;
                    Ymin = Math.Round(Y1, 3);
                }
                if (Math.Round(Y坐标, 3) >= Ymin && Math.Round(Y坐标, 3) <= Ymax)
                {
                    double 半弦长 = Math.Sqrt(R1 * R1 - (Y坐标 - by) * (Y坐标 - by));
                    double 交点X = 0;
                    // The intersection right or left of the centre is chosen by the side of bx on
                    // which the rounded measured X lies.
                    if(Math.Round(X坐标, 3) > bx)
                    {
                        交点X = bx + 半弦长;
                    }
                    if (Math.Round(X坐标, 3) <= bx)
                    {
                        交点X = bx - 半弦长;
                    }
                    double Jdn差值 = Math.Abs(X坐标 - 交点X);
                    // Only intersections no farther from the arc midpoint than its ends lie on the
                    // arc.
                    if (Math.Round(Math.Sqrt((交点X - mx) * (交点X - mx) + (Y坐标 - my) * (Y坐标 - my)), 3) <= Math.Round(Math.Sqrt((q0 - mx) * (q0 - mx) + (Y0 - my) * (Y0 - my)), 3))
                    {
                        if (Jdn差值 < 超限判断)
                        {
                            超限判断 = Math.Round(Jdn差值, 3);
                            定位坐标X = 交点X;
                        }
                        if (超限判断 >= 10000)
                        {
                            偏移量 = "超出范围";
                            定位坐标X = X坐标;
                        }
                        else 偏移量 = 超限判断.ToString();
                    }
                    string[] r = new string[] { 偏移量, 定位坐标X.ToString(), Y坐标.ToString() };
                    返回值 = r;
                }
            }
            return 返回值;
        }
        #endregion

        #region 度分秒补全转换成度
        /// <summary>
        /// Reads an angle written as D.MMSS, where two minute digits follow the point and the
        /// remaining digits are seconds with a point after their first two, and returns decimal
        /// degrees. Example: "123.4512" pads to "123.45120", giving 123° 45′ 12.0″ = 123.753333°.
        /// </summary>
        public double 度分秒补全转换成度(string D)   //度分秒的转换        
        {
            // Parsing and reprinting normalise the text, so trailing zeros are dropped before
            // padding.
            double R1 = Convert.ToDouble(D);
            string n = R1.ToString();
            string q1 = "";
            int i = n.IndexOf(".");
            int n1 = n.Length;
            int m = n1 - (i + 1);
            // Pads the fraction to at least five digits so the minute and second slices below
            // always exist; an integer such as "90" becomes "90.00000".
            if (i == (-1))
                q1 = n + ".00000";
            else if (m == 1)
                q1 = n + "0000";
            else if (m == 2)
                q1 = n + "000";
            else if (m == 3)
                q1 = n + "00";
            else if (m == 4)
                q1 = n + "0";
            else if (m >= 5)
                q1 = n;
            int g = q1.IndexOf('.');         //度分秒的位置
            string dd = q1.Substring(0, g);
            string mm = q1.Substring(g + 1, 2);
            // Extra digits stay in the seconds: "10.1234567" gives 12′ and 34.567″.
            string ss = q1.Substring(g + 3).Insert(2, ".");
            double dd1 = Convert.ToDouble(dd);
            double mm1 = Convert.ToDouble(mm);
            double ss1 = Convert.ToDouble(ss);
            // A negative angle carries its sign on the degrees only; the minutes and seconds take it too.
            if (R1 < 0) { mm1 = -mm1; ss1 = -ss1; }
            // Example: "-12.3" gives dd −12 and mm −30, so −12.5°.
            double dd2 = dd1 + (mm1 + ss1 / 60.0) / 60.0;
            return dd2;          //输出测量的度分秒
        }
        #endregion

        #region 根据横断面的X,Y坐标值计算点的里程（反算）
        /// <summary>
        /// Inverse calculation for the alignment: finds the chainage whose normal passes through
        /// (X坐标, Y坐标) and the signed offset from the centreline. Returns { X, Y, K-format chainage,
        /// side text, chainage, offset }, or an empty array when the search leaves every element
        /// without converging.
        /// </summary>
        public string[] 坐标反算(double X坐标, double Y坐标)
        {
            string[] 反算结果值 = new string[] { };
            string[] 其他参数 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + @"其他参数.txt");
            // The first line of 其他参数.txt selects which element table is read; any other value
            // leaves the table empty, and indexing row 0 then throws.
            string 计算方法 = 其他参数[0];
            string[] 平曲线参数表 = new string[] { };
            if (计算方法 == "积木法")
            {
                平曲线参数表 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + @"平曲线参数.txt");
            }
            if (计算方法 == "交点法")
            {
                平曲线参数表 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + @"交点转线元参数.txt");
            }
            double L = 0;    //坐标偏移
            double Q2 = 90;
            // Table rows are start chainage, end chainage, start X, start Y, start azimuth
            // (D.MMSS), start radius and end radius; a radius of 0 means straight.
            string lc0 = 平曲线参数表[0];                            //坐标偏转
            string[] lc0_x1 = lc0.Split(',');
            double Path_ch = System.Convert.ToDouble(lc0_x1[0]);
            int lc1 = 平曲线参数表.Length - 1;
            string S = 平曲线参数表[lc1];
            string[] lc1_z = S.Split(',');
            double Clm = System.Convert.ToDouble(lc1_z[1]);     //字符转化为浮点双精度
            // The search starts at the first row's start chainage. 里程 carries from row to row
            // without being reset, so rows are scanned in file order and a step back into an
            // earlier row is never revisited.
            double 里程 = Path_ch;
            for (int i = 0; i < (平曲线参数表.Length); i++)
            {
                string lc = 平曲线参数表[i];
                string[] LC = lc.Split(',');
                double h1 = System.Convert.ToDouble(LC[1]);
                double ls = System.Convert.ToDouble(LC[0]);
                // Works on row i while the trial chainage lies within its [start, end]; stepping
                // past the end hands the same chainage on to the following rows.
                while (里程 >= ls && 里程 <= h1)
                {
                    string BF = LC[4];
                     double BF1 = 度分秒补全转换成度(BF);
                    double S1 = System.Convert.ToDouble(LC[0]);
                    double E1 =System.Convert.ToDouble(LC[1]);
                   double D1 = System.Convert.ToDouble(LC[2]);
                      double N1 = System.Convert.ToDouble(LC[3]);
               
                    double R1 = 0;
                    double R2 = 0;
                    if (LC[5] != "0") R1 = 1 / System.Convert.ToDouble(LC[5]);
                    else if (LC[5] == "0") R1 = System.Convert.ToDouble(LC[5]);
                    if (LC[6] != "0") R2 = 1 / System.Convert.ToDouble(LC[6]);
                    else if (LC[6] == "0") R2 = System.Convert.ToDouble(LC[6]);
                    // Curvature changes linearly from 1/R1 to 1/R2 across the element, so
                    // transition curves are handled as well as arcs and lines.
                    double dR = (R2 - R1) / (E1 - S1);
                    // Distance from the element start to the trial chainage.
                    double DL = 里程 - System.Convert.ToDouble(LC[0]);
                    double BF_1 = BF1 + ((DL / 10) * (2 * R1 + (DL / 10) * dR)) * 90 / Math.PI;
                    double BF_2 = BF1 + ((DL / 10) * 2 * (2 * R1 + (DL / 10) * 2 * dR)) * 90 / Math.PI;
                    double BF_3 = BF1 + ((DL / 10) * 3 * (2 * R1 + (DL / 10) * 3 * dR)) * 90 / Math.PI;
                    double BF_4 = BF1 + ((DL / 10) * 4 * (2 * R1 + (DL / 10) * 4 * dR)) * 90 / Math.PI;
                    double BF_5 = BF1 + ((DL / 10) * 5 * (2 * R1 + (DL / 10) * 5 * dR)) * 90 / Math.PI;
                    double BF_6 = BF1 + ((DL / 10) * 6 * (2 * R1 + (DL / 10) * 6 * dR)) * 90 / Math.PI;
                    double BF_7 = BF1 + ((DL / 10) * 7 * (2 * R1 + (DL / 10) * 7 * dR)) * 90 / Math.PI;
                    double BF_8 = BF1 + ((DL / 10) * 8 * (2 * R1 + (DL / 10) * 8 * dR)) * 90 / Math.PI;
                    double BF_9 = BF1 + ((DL / 10) * 9 * (2 * R1 + (DL / 10) * 9 * dR)) * 90 / Math.PI;
                    double BF_x = BF1 + (DL * (2 * R1 + DL * dR)) * 90 / Math.PI;
                    // An azimuth that turns past north is wrapped once, as in 隧道径向.
                    if (BF_x > 360) BF_x = BF_x - 360;
                    double x = D1 + (DL) * (Math.Cos(BF1 * Math.PI / 180) + 4 * (Math.Cos(BF_1 * Math.PI / 180) + Math.Cos(BF_3 * Math.PI / 180) + Math.Cos(BF_5 * Math.PI / 180) + Math.Cos(BF_7 * Math.PI / 180) + Math.Cos(BF_9 * Math.PI / 180)) + 2 * (Math.Cos(BF_2 * Math.PI / 180) + Math.Cos(BF_4 * Math.PI / 180) + Math.Cos(BF_6 * Math.PI / 180) + Math.Cos(BF_8 * Math.PI / 180)) + Math.Cos(BF_x * Math.PI / 180)) / 30;
                    double y = N1 + (DL) * (Math.Sin(BF1 * Math.PI / 180) + 4 * (Math.Sin(BF_1 * Math.PI / 180) + Math.Sin(BF_3 * Math.PI / 180) + Math.Sin(BF_5 * Math.PI / 180) + Math.Sin(BF_7 * Math.PI / 180) + Math.Sin(BF_9 * Math.PI / 180)) + 2 * (Math.Sin(BF_2 * Math.PI / 180) + Math.Sin(BF_4 * Math.PI / 180) + Math.Sin(BF_6 * Math.PI / 180) + Math.Sin(BF_8 * Math.PI / 180)) + Math.Sin(BF_x * Math.PI / 180)) / 30;

                    // L is 0, so x1/y1 lie on the centreline.
                    double x1 = Math.Round(x + L * Math.Cos(BF_x * Math.PI / 180 + Q2 * Math.PI / 180), 3);
                    double y1 = Math.Round(y + L * Math.Sin(BF_x * Math.PI / 180 + Q2 * Math.PI / 180), 3);
                    if (BF_x <= 360)
                    {
                        string LC_D = "0";
                        double LDM = 0;
                        double LDX = 0;
                        string X1 = System.Convert.ToString(x1);
                        string Y1 = System.Convert.ToString(y1);
                        double cx = X坐标 - x1;    //超限的坐标
                        double cy = Y坐标 - y1;
                        double ch = Math.Atan2(cy * Math.PI / 180, cx * Math.PI / 180);
                        double sj = Math.Sqrt(cx * cx + cy * cy);      //超限的距离
                        // Along-tangent distance from the trial point to the measured point.
                        double xz = sj * Math.Cos(BF_x * Math.PI / 180 - ch);
                        // Accepted within 0.5 mm, a tighter tolerance than 隧道径向 uses.
                        if (Math.Abs(xz) <= 0.0005)
                        {
                            LDM = Math.Round(里程, 3);                       //显示超限里程
                            string lddm = this.小数转里程(LDM.ToString());
                            LDX = Math.Round(sj * Math.Sin(ch - BF_x * Math.PI / 180), 3);//显示超限距离
                            // The side text drops the minus sign: an offset of −2.345 gives "左
                            // 2.345", 2.345 gives "右 2.345", and 0 gives "中线".
                            if (LDX < 0) LC_D = "左 " + LDX.ToString().Substring(1);
                            if (LDX > 0) LC_D = "右 " + LDX.ToString();
                            if (LDX == 0) LC_D = "中线";
                            string[] r = new string[] { X坐标.ToString(), Y坐标.ToString(), lddm, LC_D, LDM.ToString(), LDX.ToString() };
                            反算结果值 = r;
                            // Leaves only the while loop. The for loop continues, but with 里程
                            // unchanged, only a row whose range also holds it can run again and
                            // overwrite the result.
                            break;
                        }
                        else
                        {
                            // Takes the full along-tangent error as the step, plus 0.1 mm that
                            // nudges the chainage forward.
                            里程 = 里程 + xz + 0.0001;
                        }
                    }
                    else break;

                }
            }
            return 反算结果值;
            }
        #endregion

        #region 根据里程值计算X,Y坐标（正算）
        /// <summary>
        /// Forward calculation: for chainage A, offset B and offset angle JJ (D.MMSS, measured from
        /// the tangent azimuth), returns { K-format chainage, side text, JJ as 度分秒 text, X, Y,
        /// tangent azimuth text } from the row containing A, or an empty array when no row does.
        /// 项目名称 is not read; the files come from 隧道测量.当前打开项目名称.
        /// </summary>
        public string[] 坐标计算(string 项目名称, double A, double B, double JJ)
        {
            
            string[] 终点坐标 = new string[] { };

            string[] 其他参数 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + @"其他参数.txt");
            string 计算方法 = 其他参数[0];
            string[] 平曲线参数表 = new string[] { };
            if (计算方法 == "积木法")
            {
                平曲线参数表 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + @"平曲线参数.txt");
            }
            if (计算方法 == "交点法")
            {
                平曲线参数表 = System.IO.File.ReadAllLines(@"隧道测量参数文件\" + 隧道测量.当前打开项目名称 + @"\" + @"交点转线元参数.txt");
            }
            // JJ arrives as a D.MMSS number, e.g. 90 for a right angle or 45.3 for 45°30′.
            JJ = 度分秒补全转换成度(JJ.ToString());
            for (int i = 0; i < (平曲线参数表.Length ); i++)
            {
                string LC = 平曲线参数表[i];
                string[] LC1 = LC.Split(',');
           
                    double h1 = System.Convert.ToDouble(LC1[1]);
                    double ls = System.Convert.ToDouble(LC1[0]);
                    // A chainage on a boundary shared by two rows matches both, and the later
                    // row's result is kept.
                    if (A >= ls && A <= h1)
                    {
                        string BF = LC1[4];
                        double BF1 = 度分秒补全转换成度(BF);
                        double S1 = System.Convert.ToDouble(LC1[0]);
                        double E1 =System.Convert.ToDouble(LC1[1]);
                        double D1 = System.Convert.ToDouble(LC1[2]);
                        double N1 = System.Convert.ToDouble(LC1[3]);
                        double R1 = 0;
                        double R2 = 0;
                        if (LC1[5] != "0") R1 = 1 / System.Convert.ToDouble(LC1[5]);
                        else if (LC1[5] == "0") R1 = System.Convert.ToDouble(LC1[5]);
                        if (LC1[6] != "0") R2 = 1 / System.Convert.ToDouble(LC1[6]);
                        else if (LC1[6] == "0") R2 = System.Convert.ToDouble(LC1[6]);
                        double dR = (R2 - R1) / (E1 - S1);
                        double DL = A - S1;
                        double BF_1 = BF1 + ((DL / 10) * (2 * R1 + (DL / 10) * dR)) * 90 / Math.PI;
                        double BF_2 = BF1 + ((DL / 10) * 2 * (2 * R1 + (DL / 10) * 2 * dR)) * 90 / Math.PI;
                        double BF_3 = BF1 + ((DL / 10) * 3 * (2 * R1 + (DL / 10) * 3 * dR)) * 90 / Math.PI;
                        double BF_4 = BF1 + ((DL / 10) * 4 * (2 * R1 + (DL / 10) * 4 * dR)) * 90 / Math.PI;
                        double BF_5 = BF1 + ((DL / 10) * 5 * (2 * R1 + (DL / 10) * 5 * dR)) * 90 / Math.PI;
                        double BF_6 = BF1 + ((DL / 10) * 6 * (2 * R1 + (DL / 10) * 6 * dR)) * 90 / Math.PI;
                        double BF_7 = BF1 + ((DL / 10) * 7 * (2 * R1 + (DL / 10) * 7 * dR)) * 90 / Math.PI;
                        double BF_8 = BF1 + ((DL / 10) * 8 * (2 * R1 + (DL / 10) * 8 * dR)) * 90 / Math.PI;
                        double BF_9 = BF1 + ((DL / 10) * 9 * (2 * R1 + (DL / 10) * 9 * dR)) * 90 / Math.PI;
                        double BF_x = BF1 + (DL * (2 * R1 + DL * dR)) * 90 / Math.PI;
                        double x = D1 + (DL) * (Math.Cos(BF1 * Math.PI / 180) + 4 * (Math.Cos(BF_1 * Math.PI / 180) + Math.Cos(BF_3 * Math.PI / 180) + Math.Cos(BF_5 * Math.PI / 180) + Math.Cos(BF_7 * Math.PI / 180) + Math.Cos(BF_9 * Math.PI / 180)) + 2 * (Math.Cos(BF_2 * Math.PI / 180) + Math.Cos(BF_4 * Math.PI / 180) + Math.Cos(BF_6 * Math.PI / 180) + Math.Cos(BF_8 * Math.PI / 180)) + Math.Cos(BF_x * Math.PI / 180)) / 30;
                        double y = N1 + (DL) * (Math.Sin(BF1 * Math.PI / 180) + 4 * (Math.Sin(BF_1 * Math.PI / 180) + Math.Sin(BF_3 * Math.PI / 180) + Math.Sin(BF_5 * Math.PI / 180) + Math.Sin(BF_7 * Math.PI / 180) + Math.Sin(BF_9 * Math.PI / 180)) + 2 * (Math.Sin(BF_2 * Math.PI / 180) + Math.Sin(BF_4 * Math.PI / 180) + Math.Sin(BF_6 * Math.PI / 180) + Math.Sin(BF_8 * Math.PI / 180)) + Math.Sin(BF_x * Math.PI / 180)) / 30;

                        // Moves B from the centreline point at azimuth BF_x + JJ; with JJ 90, a
                        // positive B lands on the side labelled 右.
                        double x1 = Math.Round(x + B * Math.Cos(BF_x * Math.PI / 180 + JJ * Math.PI / 180), 3);
                        double y1 = Math.Round(y + B * Math.Sin(BF_x * Math.PI / 180 + JJ * Math.PI / 180), 3);
                        string bfj = 小数转度分秒(BF_x);  //方位角
                        string A1 = 小数转里程(Math.Round(A, 3).ToString());
                        string B1 = "";
                        // The side text uses |B| followed by 米; e.g. B = −3.5 gives "左 3.5米".
                        if (B > 0) B1 = "右 " + B + "米";
                        if (B == 0) B1 = "中线";
                        if (B < 0) B1 = "左 " + B.ToString().Substring(1) + "米";
                        string X1 = System.Convert.ToString(x1);
                        string Y1 = System.Convert.ToString(y1);
                        string L1 = 小数转度分秒(JJ);
                        string[] r = new string[] { A1, B1, L1, X1, Y1, bfj };
                        终点坐标 = r;
                    }
                

            }
            return 终点坐标;
            }
        #endregion

        #region 根据线元里程坐标计算线形坐标
        /// <summary>
        /// Computes the end point and end azimuth of one element from its start data. DL is the
        /// full element length, so the Simpson step yields the end coordinates. Returns { X, Y,
        /// azimuth as D.MMSS text }, with X and Y rounded to millimetres.
        /// </summary>
        public string[] 线元坐标计算(double 起点里程, double 终点里程, double 起点X, double 起点Y, double 起点方位角, double 起点R, double 终点R)
        {
            // 起点方位角 is a D.MMSS number, reparsed through its string form.
            double BF = 度分秒补全转换成度(起点方位角.ToString());
            double S0 = 起点里程;
            double S1 = 终点里程;
            double x0 = 起点X;
            double y0 = 起点Y;
            double R1 = 0;
            double R2 = 0;
            // A zero radius means curvature 0 (straight); any other radius becomes curvature 1/R.
            if (起点R != 0) R1 = 1 / 起点R;
            else if (起点R == 0) R1 = 起点R;
            if (终点R != 0) R2 = 1 / 终点R;
            else if (终点R == 0) R2 = 终点R;
            double dR = (R2 - R1) / (S1 - S0);  //曲率变化率
            double DL = 终点里程 - S0;
            double BF_1 = BF + ((DL / 10) * (2 * R1 + (DL / 10) * dR)) * 90 / Math.PI;
            double BF_2 = BF + ((DL / 10) * 2 * (2 * R1 + (DL / 10) * 2 * dR)) * 90 / Math.PI;
            double BF_3 = BF + ((DL / 10) * 3 * (2 * R1 + (DL / 10) * 3 * dR)) * 90 / Math.PI;
            double BF_4 = BF + ((DL / 10) * 4 * (2 * R1 + (DL / 10) * 4 * dR)) * 90 / Math.PI;
            double BF_5 = BF + ((DL / 10) * 5 * (2 * R1 + (DL / 10) * 5 * dR)) * 90 / Math.PI;
            double BF_6 = BF + ((DL / 10) * 6 * (2 * R1 + (DL / 10) * 6 * dR)) * 90 / Math.PI;
            double BF_7 = BF + ((DL / 10) * 7 * (2 * R1 + (DL / 10) * 7 * dR)) * 90 / Math.PI;
            double BF_8 = BF + ((DL / 10) * 8 * (2 * R1 + (DL / 10) * 8 * dR)) * 90 / Math.PI;
            double BF_9 = BF + ((DL / 10) * 9 * (2 * R1 + (DL / 10) * 9 * dR)) * 90 / Math.PI;
            double BF_x = BF + (DL * (2 * R1 + DL * dR)) * 90 / Math.PI;
            double x = x0 + (DL) * (Math.Cos(BF * Math.PI / 180) + 4 * (Math.Cos(BF_1 * Math.PI / 180) + Math.Cos(BF_3 * Math.PI / 180) + Math.Cos(BF_5 * Math.PI / 180) + Math.Cos(BF_7 * Math.PI / 180) + Math.Cos(BF_9 * Math.PI / 180)) + 2 * (Math.Cos(BF_2 * Math.PI / 180) + Math.Cos(BF_4 * Math.PI / 180) + Math.Cos(BF_6 * Math.PI / 180) + Math.Cos(BF_8 * Math.PI / 180)) + Math.Cos(BF_x * Math.PI / 180)) / 30;
            double y = y0 + (DL) * (Math.Sin(BF * Math.PI / 180) + 4 * (Math.Sin(BF_1 * Math.PI / 180) + Math.Sin(BF_3 * Math.PI / 180) + Math.Sin(BF_5 * Math.PI / 180) + Math.Sin(BF_7 * Math.PI / 180) + Math.Sin(BF_9 * Math.PI / 180)) + 2 * (Math.Sin(BF_2 * Math.PI / 180) + Math.Sin(BF_4 * Math.PI / 180) + Math.Sin(BF_6 * Math.PI / 180) + Math.Sin(BF_8 * Math.PI / 180)) + Math.Sin(BF_x * Math.PI / 180)) / 30;
            double X1 = Math.Round(x, 3);
            double Y1 = Math.Round(y, 3);
            // The D.MMSS output reads back through 度分秒补全转换成度, so a returned azimuth can serve as
            // the next element's start.
            string BF_Y = 度转小数度分秒(BF_x);  //方位角
            string X1Y1 = System.Convert.ToString(X1);
            string Y1Y1 = System.Convert.ToString(Y1);
            string[] r = new string[] { X1Y1, Y1Y1, BF_Y };
           return r;
        }
        #endregion
       
        #region 10进制里程转换为里程格式
        /// <summary>
        /// Formats a decimal chainage as K&lt;km&gt;+&lt;metres&gt;: pads to three decimals and
        /// splits three digits before the point. Examples: "1234.5" becomes "K1+234.500", and
        /// "56.78" becomes "K0+56.780".
        /// </summary>
        public string 小数转里程(string A)
            {
                string 输出里程 = "";         //坐标反算使用的小数里程转换为里程形式
               int m = A.IndexOf(".");
                // A whole number gets ".000", after which no further padding applies.
                if (m == -1)
                {
                    A = A + ".000";
               }
                int i = A.IndexOf(".");
                int j = A.Length;
                // j is measured after the point check, so one or two decimals are filled to three
                // and more than three are kept.
                if (j - (i + 1) == 1)
                {
                    A = A + "00";
                }
                if (j - (i + 1) == 2)
                {
                    A = A + "0";
                }
                // With three or fewer integer digits, the kilometre part is 0 and the metres are
                // not zero-padded.
                if (i <= 3)
                {
                    输出里程 = "K0+" + A;
                }
                if (i > 3)
                {
                    输出里程 = "K" + A.Substring(0, i - 3) + "+" + A.Substring(i - 3);
                }
               return 输出里程;
            }
        #endregion

        #region 方位角转换
        /// <summary>
        /// Turns decimal degrees into 度分秒 text with seconds to 0.1: 123.7533333 gives n 123, f 45,
        /// f1 12.0 and "123度45分12秒".
        /// </summary>
        public string 小数转度分秒(double n10)
        {
            string d = "";
            string e = "";
            int n = (int)n10;
            // Whole minutes come from truncation; the remaining fraction becomes seconds below.
            int f = (int)((n10 - n) * 60);
            if (f.ToString().Length == 1)
            {
                d = "0" + f.ToString();
            }
            else
            {
                d = f.ToString();
            }
            // The float cast and rounding can give 60 seconds; they are carried into the minutes,
            // and 60 minutes into the degrees.
            double f1 = Math.Round((float)(((n10 - n) * 60 - f) * 60), 1);
            if (f1 == 60) { f1 = 0; f++; if (f == 60) { f = 0; n++; } d = f.ToString("00"); }
            // Seconds are zero-padded to two integer digits: 5 gives "05" and 5.3 gives "05.3",
            // while 12 and 12.3 are used as printed.
            e = "0" + f1.ToString();
            if ((f1.ToString().IndexOf(".") == -1) && (f1.ToString().Length == 2))
            {
                e = f1.ToString();
            }
            if (f1.ToString().Length == 4)
            {
                e = f1.ToString();
            }
            string n9 = n + "度" + d + "分" + e + "秒";
            return (n9);
        }
        #endregion
       
        #region 方位角反算方位角度
        /// <summary>
        /// Same split as 小数转度分秒, but returns D.MMSS text for 度分秒补全转换成度: 123.7533333 gives
        /// "123.4512", and 5.3 seconds become the digits "053".
        /// </summary>
        public string 度转小数度分秒(double n10)
        {
            string d = "";
            string e = "";
            int n = (int)n10;
            // Minutes and seconds are taken as absolute values, so the sign sits only on the
            // degrees; e.g. −12.5 gives "-12.3000", the form 度分秒补全转换成度 expects.
            int f = Math.Abs((int)((n10 - n) * 60));
            if (f.ToString().Length == 1)
            {
                d = "0" + f.ToString();
            }
            else
            {
               d = f.ToString();
            }
            double f1 = Math.Round((float)((Math.Abs((n10 - n) * 60) - f) * 60), 1);
            // Rounded seconds of 60 are carried into the minutes, and 60 minutes into the degrees.
            if (f1 == 60) { f1 = 0; f++; if (f == 60) { f = 0; n += Math.Sign(n10); } d = f.ToString("00"); }
            e = "0" + f1.ToString();
            if ((f1.ToString().IndexOf(".") == -1) && (f1.ToString().Length == 2))
            {
                e = f1.ToString();
            }
            if (f1.ToString().Length == 4)
            {
                e = f1.ToString();
            }
            // The point is removed from the seconds so that all their digits follow the minutes
            // directly.
            string n9 = n + "." + d + e.Replace(".", "");
            return (n9);
        }
    #endregion

        #region 连接的发送指令
        /// <summary>
        /// Returns the command string for the named instrument brand; names share a string when
        /// they use the same command. Every string ends with CR LF, some commands are followed by
        /// the control character U+0003, and an unknown name gives an empty string.
        /// </summary>
        public string 指令(string A)
        {
            string B = "";

            if (A == "徕卡" || A == "中纬" || A == "三鼎") B = "GET/M/WI82/WI81/WI83" + "\r\n";
            // Two commands are sent in one string, each closed by U+0003 and CR LF.
            if (A == "南方" || A == "南方312B") B = "Z62094" + "\u0003" + "\r\n" + "CO67" + "\u0003" + "\r\n";
            if (A == "南方302C") B = "Z34093" + "\u0003" + "\r\n";
            if (A == "苏一光") B = "Z62094" + "\u0003" + "\r\n" + "CO67" + "\u0003" + "\r\n";
            if (A == "索佳" || A == "科力达") B = "Ed" + "\r\n";
            if (A == "宾得") B = "d" + "\r\n";
            if (A == "尼康" || A == "瑞得") B = "$MSR" + "\r\n";
            if (A == "拓普康" || A == "拓普康102R") B = "Z64088" + "\u0003" + "\r\n";
            return B;

        }
        #endregion
    }
}
