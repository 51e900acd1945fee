/*
 * Lets the user pick a design tunnel section and a measured section for the open project and draws
 * them into a new AutoCAD drawing through COM late binding. On load, the left list is filled from
 * the project's section list file and the right list from the files in its 断面检测 folder. The first
 * button draws only the design outline. The second redraws the same design outline, then joins the
 * measured points with lines and labels them, so both shapes land in one drawing. Each click reads
 * the AutoCAD version from the current user's registry, attaches to a running AutoCAD or starts
 * one, and adds a fresh document.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace 隧道测量V3._0版
{
    public partial class 绘制断面 : Form
    {
        /// <summary>
        /// Version year derived from the registry on each button click, e.g. "2008" when the key
        /// part is "6001". It is empty when the key part matches none of the listed values.
        /// </summary>
        private string CADVer;
        /// <summary>
        /// COM type built from CADAppProID. It is used only when no running AutoCAD can be attached
        /// and a new instance must be created.
        /// </summary>
        private Type CADType;
        /// <summary>
        /// The AutoCAD application object, either the attached running instance or a newly created
        /// one. It is replaced on each click.
        /// </summary>
        private Object CADApp;
        /// <summary>
        /// ProgID chosen from CADVer: 2004–2006 map to .16, 2007–2009 to .17 and 2010–2012 to .18.
        /// When CADVer matches none of these, the value from any earlier click is kept.
        /// </summary>
        private string CADAppProID;

        /// <summary>
        /// Set up with this form in Load and handed the form again on every SizeChanged.
        /// </summary>
        ASZ ad = new ASZ();

        public 绘制断面()
        {
            InitializeComponent();
        }   

        private void 绘制断面_Load(object sender, EventArgs e)
        {
            // Each non-blank line of 隧道积木法参数.txt becomes a design section name. The button
            // handlers later open <name>.txt in the same project folder, so a listed item must
            // match a file name exactly.
            StreamReader sr = new StreamReader("隧道测量参数文件\\" + 隧道测量.当前打开项目名称 + "\\隧道积木法参数.txt");
            string data = sr.ReadToEnd();
            sr.Close();

            // Line breaks become ';', so items separated by newlines or by semicolons split the
            // same way. A lone '\n' ending is not converted and stays inside an item.
            data = data.Replace("\r\n", ";");
            string[] arr = data.Split(';');

            for (int i = 0; i < arr.Length; i++)
            {
                // Blank or whitespace-only entries, such as the empty one after a trailing line
                // break, are dropped. Kept entries are not trimmed.
                if (arr[i].Trim() != "")
                {
                    listBox1.Items.Add(arr[i]);
                }
            }

            // Every file in the project's 断面检测 folder is offered as a measured section. button2
            // reopens the chosen name with a .txt extension.
            string[] files = Directory.GetFiles(Path.Combine("隧道测量参数文件", 隧道测量.当前打开项目名称, "断面检测"));
            foreach (string t in files)
            {
                string fullname = t;
                string wjm = Path.GetFileName(fullname);
                // The list shows measured file names without their extension. A name without an
                // extension, or empty once it is removed, is skipped.
                string wjmqz = wjm.LastIndexOf('.') < 0 ? "" : wjm.Substring(0, wjm.LastIndexOf('.'));
                if (wjmqz != "")
                {
                    listBox2.Items.Add(wjmqz);
                }
            }
            // Runs after both lists are filled and before the resize below, so a SizeChanged
            // raised by that resize finds ad already set up.
            ad.Initialize(this);              
            // This form is resized only when the stored main window size differs from 802×479.
            if (隧道测量.主窗体大小 != new Size(802, 479))
            {
                // Width and Height are ints, so /802 and /479 are integer divisions. A 1604×958
                // main window gives 1604 − 2·2 = 1600 by 958 − 2·29 = 900, and any width from 802
                // to 1603 loses just 2.
                double w = 隧道测量.主窗体大小.Width - 隧道测量.主窗体大小.Width / 802 * 2;
                double h = 隧道测量.主窗体大小.Height - 隧道测量.主窗体大小.Height / 479 * 29;
                this.Size = new Size((int)w, (int)h);
            }
        }

        /// <summary>
        /// Draws the selected design section into a new AutoCAD document: it reads the section
        /// file, attaches to or starts AutoCAD, draws each segment, then labels the section with
        /// its name.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1)
            {
                MessageBox.Show("未选择断面", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string strSelect = listBox1.SelectedItems[0].ToString();//选择的项目名字
            string strxmms = "隧道测量参数文件\\" + 隧道测量.当前打开项目名称 + "\\";
            string[] arr = System.IO.File.ReadAllLines(strxmms + strSelect + ".txt");
            int m = arr.Length;
            if (m < 2)
            {
                MessageBox.Show("断面参数有误");
                return;
            }

            //-------------------------------------------------------------------------------------------
            //获取cad版本，并存储cad版本
            Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.CurrentUser;
            // The current user's AutoCAD key: its CurVer names a release subkey, whose own CurVer
            // is split on '-' and ':' to pick the version year.
            Microsoft.Win32.RegistryKey aa = reg.OpenSubKey(@"Software\Autodesk\AutoCAD");
            object curVer = aa == null ? null : aa.GetValue("CurVer");
            string bb = curVer == null ? null : curVer.ToString();
            // A missing key and a missing CurVer value both end here, before any AutoCAD call.
            if (bb == null)
            {
                MessageBox.Show("在电脑上没有找打CAD软件！");
                return;
            }
            Microsoft.Win32.RegistryKey cc = aa.OpenSubKey(bb);
            string dd = cc.GetValue("CurVer").ToString();
            // Only the second part is compared, e.g. "7001" yields "2009". Nine values are mapped.
            String[] vv = dd.Split('-', ':');
            String ccversion = "";
            if (vv[1] == "201") ccversion = "2004";
            if (vv[1] == "301") ccversion = "2005";
            if (vv[1] == "4001") ccversion = "2006";
            if (vv[1] == "5001") ccversion = "2007";
            if (vv[1] == "6001") ccversion = "2008";
            if (vv[1] == "7001") ccversion = "2009";
            if (vv[1] == "8001") ccversion = "2010";
            if (vv[1] == "9001") ccversion = "2011";
            if (vv[1] == "A001") ccversion = "2012";
            // Shows the detected year in the red label between the two lists; the year part is
            // empty when no mapping matched.
            label3.Text = "AUTOCAD:" + ccversion;
            CADVer = ccversion;
            if (CADVer == "2004" || CADVer == "2005" || CADVer == "2006")
                CADAppProID = "AutoCAD.Application.16";
            if (CADVer == "2007" || CADVer == "2008" || CADVer == "2009")
                CADAppProID = "AutoCAD.Application.17";
            if (CADVer == "2010" || CADVer == "2011" || CADVer == "2012")
                CADAppProID = "AutoCAD.Application.18";
            //-------------------------------------------------------------------------------------


            CADType = Type.GetTypeFromProgID(CADAppProID);
            object ds = "";
            object dscon = "";

            //连接AutoCAD 程序
            try
            {
                // Attaching to a running AutoCAD is tried first. A new document is added to it,
                // and its model space receives every entity drawn below.
                CADApp = Marshal.GetActiveObject(@"AutoCAD.Application");
                object doc = CADApp.GetType().InvokeMember(
                    "Documents",
                    BindingFlags.GetProperty,
                    null,
                    CADApp,
                    null
                    );
                ds = doc.GetType().InvokeMember(
                    "Add",
                    BindingFlags.InvokeMethod,
                    null,
                    doc,
                    new object[] { Type.Missing }
                    );
                dscon = ds.GetType().InvokeMember(
                   "ModelSpace",
                   BindingFlags.GetProperty,
                   null,
                   ds,
                   null
                   );
            }
            catch
            {
                // Any failure in the try block, including no running instance, lands here. A new
                // AutoCAD of the detected ProgID is created, made visible, and given a new
                // document the same way.
                CADApp = System.Activator.CreateInstance(CADType);
                CADType.InvokeMember(
                    "Visible",
                    BindingFlags.SetProperty,
                    null,
                    CADApp,
                    new object[] { true }
                    );
                object doc = CADApp.GetType().InvokeMember(
                    "Documents",
                    BindingFlags.GetProperty,
                    null,
                    CADApp,
                    null
                    );
                ds = doc.GetType().InvokeMember(
                    "Add",
                    BindingFlags.InvokeMethod,
                    null,
                    doc,
                    new object[] { Type.Missing }
                    );
                dscon = ds.GetType().InvokeMember(
                   "ModelSpace",
                   BindingFlags.GetProperty,
                   null,
                   ds,
                   null
                   );
            }

            // Starts at 1 because the first line of the section file is not segment data. Each
            // later line is x, y, azimuth text, length, radius, read by position.
            for (int i = 1; i <= m - 1; i++)
            {
                string[] arrdata = arr[i].Split(',');

                double x1 = Convert.ToDouble(arrdata[0]);
                double y1 = Convert.ToDouble(arrdata[1]);
                double 长度 = Convert.ToDouble(arrdata[3]);
                double r = Convert.ToDouble(arrdata[4]);

                方法 xhl = new 方法();
                // Column 2 is turned into degrees by 度分秒补全转换成度; every trigonometric call below
                // converts it to radians.
                double fwjshu = xhl.度分秒补全转换成度(arrdata[2]);
                
                double x2, y2;
                if (r == 0)
                {
                    // When r is 0 the segment is straight: 长度 runs along fwjshu, its
                    // azimuth, measured from the x axis toward y.
                    x2 = x1 + Math.Cos(fwjshu * Math.PI / 180) * 长度;
                    y2 = y1 + Math.Sin(fwjshu * Math.PI / 180) * 长度;
                }
                else
                {
                    //方位角修正后距离
                    double d = 长度 * 90 / Math.PI / r * Math.PI / 180;
                    // d is 长度 / (2r) in radians: an arc of 长度 turns through an angle 2d on
                    // radius r. The end point lies along the chord of length 2r·sin(d), turned d
                    // from the start azimuth. For example, r = 5 and 长度 = 5 give d = 0.5, a chord
                    // of about 4.794, and a chord direction of azimuth + 0.5 rad.
                    x2 = x1 + 2 * r * Math.Sin(d) * Math.Cos(fwjshu * Math.PI / 180 + d);//修正后x坐标
                    y2 = y1 + 2 * r * Math.Sin(d) * Math.Sin(fwjshu * Math.PI / 180 + d);//修正后y坐标
                }



                // Points are handed to AutoCAD as {y, x, 0}, so survey y becomes drawing X and
                // survey x becomes drawing Y. An azimuth measured from x toward y therefore
                // appears clockwise from the drawing's Y axis.
                if (r == 0)//直线右
                {
                    double[] p1 = new double[3] { y1, x1, 0 };
                    double[] p2 = new double[3] { y2, x2, 0 };

                    object sl = dscon.GetType().InvokeMember(
                        "AddLine",
                        BindingFlags.InvokeMethod,
                        null,
                        dscon,
                        new object[] { p1, p2 }
                        );
                }
                else//圆弧右
                {
                    // The centre is r from the start point, at the start azimuth plus 90°, the
                    // side toward which the chord above turns for positive r.
                    double x11 = x1 + Math.Cos(fwjshu * Math.PI / 180 + Math.PI / 2) * r;
                    double y11 = y1 + Math.Sin(fwjshu * Math.PI / 180 + Math.PI / 2) * r;

                    double[] center = new double[3] { y11, x11, 0 };

                    // The offsets are paired as (y, x) to match the swapped drawing frame, so
                    // Atan2 gives angles counterclockwise from the drawing's X axis.
                    double cda = y1 - y11;
                    double cdb = x1 - x11;
                    double cdc = y2 - y11;
                    double cdd = x2 - x11;

                    double buj = Math.Atan2(cdb, cda);
                    // Negative Atan2 results are shifted by 2π into the 0 to 2π range.
                    if (buj < 0) buj += 6.283185307;
                    double buk = Math.Atan2(cdd, cdc);
                    if (buk < 0) buk += 6.283185307;

                    // AutoCAD draws an arc counterclockwise from its start angle to its end angle.
                    // For positive r the path runs clockwise from the start point to the end point
                    // in the drawing frame, so buk is passed first and buj last to cover that same
                    // piece.
                    object ht = dscon.GetType().InvokeMember(
                       "AddArc",
                       BindingFlags.InvokeMethod,
                       null,
                       dscon,
                       new object[] { center, r, buk, buj }
                       );

                }

            }

            //根据设计断面的文字位置信息集中下面的文字

            Graphics g = this.CreateGraphics();
            // The label is measured with a 6-point font in the form's graphics units and scaled by
            // 1/10 into drawing units. w is half the width, so the text is centred on the anchor.
            Font font = new Font("仿宋",6);
            SizeF sizef = g.MeasureString(strSelect,font);
            font.Dispose();
            g.Dispose();
            double h = sizef.Height / 10f;
            double w = sizef.Width / 10f / 2f;

            // The label is anchored at the start point of the first segment line, moved left by
            // half its width and down by its height, and drawn 0.6 units tall.
            string[] arrqmxysj = arr[1].Split(',');//取第二行
            double x = Convert.ToDouble(arrqmxysj[0]);
            double y = Convert.ToDouble(arrqmxysj[1]);
            double[] p = new double[3] { y - w, x - h, 0 };

            object wz = dscon.GetType().InvokeMember(
                    "AddText",
                    BindingFlags.InvokeMethod,
                    null,
                    dscon,
                    new object[] { strSelect, p, 0.6 }
                    );
        }

        /// <summary>
        /// Draws the selected design section as button1 does, then the selected measured section
        /// into the same new document so the two outlines overlay. Both lists must have a
        /// selection.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1)
            {
                MessageBox.Show("未选择设计断面", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (listBox2.SelectedIndex == -1)
            {
                MessageBox.Show("未选择实测断面", "注意", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string strSelect = listBox1.SelectedItems[0].ToString();//选择的项目名字
            string strxmms = "隧道测量参数文件\\" + 隧道测量.当前打开项目名称 + "\\";
            string[] arr = System.IO.File.ReadAllLines(strxmms + strSelect + ".txt");
            int m = arr.Length;
            if (m < 2)
            {
                MessageBox.Show("设计断面参数有误");
                return;
            }

            //-------------------------------------------------------------------------------------------
            //获取cad版本，并存储cad版本
            Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey aa = reg.OpenSubKey(@"Software\Autodesk\AutoCAD");
            object curVer = aa == null ? null : aa.GetValue("CurVer");
            string bb = curVer == null ? null : curVer.ToString();
            if (bb == null)
            {
                MessageBox.Show("在电脑上没有找打CAD软件！");
                return;
            }
            Microsoft.Win32.RegistryKey cc = aa.OpenSubKey(bb);
            string dd = cc.GetValue("CurVer").ToString();
            String[] vv = dd.Split('-', ':');
            String ccversion = "";
            if (vv[1] == "201") ccversion = "2004";
            if (vv[1] == "301") ccversion = "2005";
            if (vv[1] == "4001") ccversion = "2006";
            if (vv[1] == "5001") ccversion = "2007";
            if (vv[1] == "6001") ccversion = "2008";
            if (vv[1] == "7001") ccversion = "2009";
            if (vv[1] == "8001") ccversion = "2010";
            if (vv[1] == "9001") ccversion = "2011";
            if (vv[1] == "A001") ccversion = "2012";
            label3.Text = "AUTOCAD:" + ccversion;
            CADVer = ccversion;
            if (CADVer == "2004" || CADVer == "2005" || CADVer == "2006")
                CADAppProID = "AutoCAD.Application.16";
            if (CADVer == "2007" || CADVer == "2008" || CADVer == "2009")
                CADAppProID = "AutoCAD.Application.17";
            if (CADVer == "2010" || CADVer == "2011" || CADVer == "2012")
                CADAppProID = "AutoCAD.Application.18";
            //-------------------------------------------------------------------------------------


            CADType = Type.GetTypeFromProgID(CADAppProID);
            object ds = "";
            object dscon = "";

            //连接AutoCAD 程序
            try
            {
                CADApp = Marshal.GetActiveObject(@"AutoCAD.Application");
                object doc = CADApp.GetType().InvokeMember(
                    "Documents",
                    BindingFlags.GetProperty,
                    null,
                    CADApp,
                    null
                    );
                ds = doc.GetType().InvokeMember(
                    "Add",
                    BindingFlags.InvokeMethod,
                    null,
                    doc,
                    new object[] { Type.Missing }
                    );
                dscon = ds.GetType().InvokeMember(
                   "ModelSpace",
                   BindingFlags.GetProperty,
                   null,
                   ds,
                   null
                   );
            }
            catch
            {
                CADApp = System.Activator.CreateInstance(CADType);
                CADType.InvokeMember(
                    "Visible",
                    BindingFlags.SetProperty,
                    null,
                    CADApp,
                    new object[] { true }
                    );
                object doc = CADApp.GetType().InvokeMember(
                    "Documents",
                    BindingFlags.GetProperty,
                    null,
                    CADApp,
                    null
                    );
                ds = doc.GetType().InvokeMember(
                    "Add",
                    BindingFlags.InvokeMethod,
                    null,
                    doc,
                    new object[] { Type.Missing }
                    );
                dscon = ds.GetType().InvokeMember(
                   "ModelSpace",
                   BindingFlags.GetProperty,
                   null,
                   ds,
                   null
                   );
            }

            // Same segment geometry as in button1: a straight line when r is 0, otherwise an arc
            // about a centre offset by r.
            for (int i = 1; i <= m - 1; i++)
            {
                string[] arrdata = arr[i].Split(',');

                double x1 = Convert.ToDouble(arrdata[0]);
                double y1 = Convert.ToDouble(arrdata[1]);
                double 长度 = Convert.ToDouble(arrdata[3]);
                double r = Convert.ToDouble(arrdata[4]);

                方法 xhl = new 方法();
                double fwjshu = xhl.度分秒补全转换成度(arrdata[2]);
                
                double x2, y2;
                if (r == 0)
                {
                    x2 = x1 + Math.Cos(fwjshu * Math.PI / 180) * 长度;
                    y2 = y1 + Math.Sin(fwjshu * Math.PI / 180) * 长度;
                }
                else
                {
                    //方位角修正后距离
                    double d = 长度 * 90 / Math.PI / r * Math.PI / 180;
                    x2 = x1 + 2 * r * Math.Sin(d) * Math.Cos(fwjshu * Math.PI / 180 + d);//修正后x坐标
                    y2 = y1 + 2 * r * Math.Sin(d) * Math.Sin(fwjshu * Math.PI / 180 + d);//修正后y坐标
                }



                if (r == 0)//直线右
                {
                    double[] p1 = new double[3] { y1, x1, 0 };
                    double[] p2 = new double[3] { y2, x2, 0 };

                    object sl = dscon.GetType().InvokeMember(
                        "AddLine",
                        BindingFlags.InvokeMethod,
                        null,
                        dscon,
                        new object[] { p1, p2 }
                        );
                }
                else//圆弧右
                {
                    double x11 = x1 + Math.Cos(fwjshu * Math.PI / 180 + Math.PI / 2) * r;
                    double y11 = y1 + Math.Sin(fwjshu * Math.PI / 180 + Math.PI / 2) * r;

                    double[] center = new double[3] { y11, x11, 0 };

                    double cda = y1 - y11;
                    double cdb = x1 - x11;
                    double cdc = y2 - y11;
                    double cdd = x2 - x11;

                    double buj = Math.Atan2(cdb, cda);
                    if (buj < 0) buj += 6.283185307;
                    double buk = Math.Atan2(cdd, cdc);
                    if (buk < 0) buk += 6.283185307;

                    object ht = dscon.GetType().InvokeMember(
                       "AddArc",
                       BindingFlags.InvokeMethod,
                       null,
                       dscon,
                       new object[] { center, r, buk, buj }
                       );

                }

            }

            //==================================================================================

            //检测的断面所有数据

            string strSelect2 = listBox2.SelectedItems[0].ToString();//选择的项目名字
            string strxmms2 = "隧道测量参数文件\\" + 隧道测量.当前打开项目名称 + "\\断面检测\\";
            // The measured file is read from the 断面检测 folder with a .txt extension. Unlike the
            // design file, every line, including the first, is a point.
            string[] arr2 = System.IO.File.ReadAllLines(strxmms2 + strSelect2 + ".txt");
            int n = arr2.Length;
            // An empty file stops here. A single line passes but draws nothing, since the loop
            // needs two points.
            if (n == 0)
            {
                MessageBox.Show("检测断面参数有误");
                return;
            }

            // Each pass joins point i to point i+1, so n points give n−1 separate lines, and the
            // outline is not closed back to the first point.
            for (int i = 0; i <= n - 2; i++)
            {
                string[] arrdata = arr2[i].Split(',');
                string[] arrdata2 = arr2[i + 1].Split(',');

                // Columns 10 and 6 of each measured line give the point's x and y, so this outline
                // is drawn on top of the design section.
                double x1 = Convert.ToDouble(arrdata[10]);
                double y1 = Convert.ToDouble(arrdata[6]);
                double x2 = Convert.ToDouble(arrdata2[10]);
                double y2 = Convert.ToDouble(arrdata2[6]);

                double[] p1 = new double[3] { y1, x1, 0 };
                double[] p2 = new double[3] { y2, x2, 0 };

                object sl = dscon.GetType().InvokeMember(
                    "AddLine",
                    BindingFlags.InvokeMethod,
                    null,
                    dscon,
                    new object[] { p1, p2 }
                    );
            }


            //根据设计断面的文字位置信息集中下面的文字

            Graphics g = this.CreateGraphics();
            // Same sizing as button1's label, measured with a different font, applied to the
            // measured file's name.
            Font font = new Font("微软雅黑", 6);
            SizeF sizef = g.MeasureString(strSelect2, font);
            font.Dispose();
            g.Dispose();
            double h = sizef.Height / 10f;
            double w = sizef.Width / 10f / 2f;

            // The measured label is anchored on the design section's first data point, not on a
            // measured point, with the same offsets as in button1.
            string[] arrqmxysj = arr[1].Split(',');//取第二行
            double x = Convert.ToDouble(arrqmxysj[0]);
            double y = Convert.ToDouble(arrqmxysj[1]);
            double[] p = new double[3] { y - w, x - h, 0 };

            object wz = dscon.GetType().InvokeMember(
                    "AddText",
                    BindingFlags.InvokeMethod,
                    null,
                    dscon,
                    new object[] { strSelect2, p, 0.6 }
                    );
        }
        /// <summary>
        /// Each size change, including one caused by the resize in Load, hands the form to
        /// ad.ReSize.
        /// </summary>
        private void 绘制断面_SizeChanged(object sender, EventArgs e)
        {
            ad.ReSize(this);
        }
    }
}
