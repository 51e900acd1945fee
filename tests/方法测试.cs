/*
 * Exercises 方法 against small project files: forward and inverse station-offset coordinates on a
 * straight, circular and spiral alignment, and deviations of points from arc-and-line sections. It
 * also covers spiral end values, angle and chainage text, and the command text for each
 * total-station brand. 线元项目 writes the shared alignment files.
 */
using System;
using Xunit;

namespace 隧道测量V3._0版
{
    public class 方法测试
    {
        // 线元：直线 1000-1100 沿 X 轴；右转圆曲线 R500；缓和曲线 R500→∞
        const string 线元表 = "1000,1100,0,0,0,0,0\r\n1100,1200,100,0,0,500,500\r\n1200,1300,199.335,9.967,11.2733,500,0\r\n";
        // 断面：左墙、两段四分之一圆拱（圆心 3,0，半径 5）、右墙
        const string 断面 = "x,y,方位角,长度,半径\r\n0,-5,0,3,0\r\n3,-5,0,7.853982,5\r\n8,0,90,7.853982,5\r\n3,5,180,3,0\r\n";

        readonly 方法 f = new 方法();

        static 临时项目 线元项目(string 计算方法 = "积木法")
        {
            临时项目 项目 = new 临时项目();
            项目.写("其他参数.txt", 计算方法 + "\r\n");
            项目.写("平曲线参数.txt", 线元表);
            项目.写("交点转线元参数.txt", "1000,1100,0,0,90,0,0\r\n");
            return 项目;
        }

        [Fact]
        public void 坐标计算直线圆曲线和缓和曲线()
        {
            using (线元项目())
            {
                // The straight starts at 0,0 heading along X, so station 1050 with 10 m right at
                // 90° is X 50, Y 10.
                Assert.Equal(new[] { "K1+050.000", "右 10米", "90度00分00秒", "50", "10" }, 前五项(f.坐标计算("", 1050, 10, 90)));
                // The R500 right curve starts at (100,0). Over 50 m it turns 0.1 rad, and 5 m left
                // lies on radius 505 about (100,500): X = 100 + 505·sin 0.1 = 150.416 and Y = 500
                // − 505·cos 0.1 = −2.477.
                Assert.Equal(new[] { "K1+150.000", "左 5米", "90度00分00秒", "150.416", "-2.477" }, 前五项(f.坐标计算("", 1150, -5, 90)));
                Assert.Equal(new[] { "K1+250.000", "中线", "90度00分00秒", "247.871", "21.93" }, 前五项(f.坐标计算("", 1250, 0, 90)));
                Assert.Empty(f.坐标计算("", 1400, 0, 90));
            }
        }

        [Fact]
        public void 坐标计算在两个线元的分界处只换算一次夹角()
        {
            using (线元项目())
            {
                // 45.3 means 45°30′, i.e. 45.5° from the heading at (100,0): X = 100 + 10·cos
                // 45.5° = 107.009 and Y = 10·sin 45.5° = 7.133. Converting the angle twice would
                // miss these values.
                Assert.Equal(new[] { "K1+100.000", "右 10米", "45度30分00秒", "107.009", "7.133" }, 前五项(f.坐标计算("", 1100, 10, 45.3)));
            }
        }

        static string[] 前五项(string[] 结果)
        {
            return 结果.Length == 0 ? 结果 : new[] { 结果[0], 结果[1], 结果[2], 结果[3], 结果[4] };
        }

        [Fact]
        public void 坐标反算得回里程和两侧偏距()
        {
            using (线元项目())
            {
                foreach (double 偏距 in new[] { -5.0, 5.0 })
                {
                    string[] 点 = f.坐标计算("", 1150, 偏距, 90);
                    string[] 结果 = f.坐标反算(Convert.ToDouble(点[3]), Convert.ToDouble(点[4]));
                    Assert.StartsWith("K1+15", 结果[2]);
                    Assert.StartsWith(偏距 < 0 ? "左 " : "右 ", 结果[3]);
                    Assert.Equal(1150, Convert.ToDouble(结果[4]), 2);
                    Assert.Equal(偏距, Convert.ToDouble(结果[5]), 2);
                }
            }
        }

        [Fact]
        public void 坐标反算在方位角转过正北的线元上()
        {
            using (临时项目 项目 = new 临时项目())
            {
                项目.写("其他参数.txt", "积木法\r\n");
                // From azimuth 359°, 50 m on R500 turns 0.1 rad ≈ 5.7°, so the heading passes
                // 360°.
                项目.写("平曲线参数.txt", "0,100,0,0,359,500,500\r\n");
                string[] 点 = f.坐标计算("", 50, 3, 90);
                string[] 结果 = f.坐标反算(Convert.ToDouble(点[3]), Convert.ToDouble(点[4]));
                Assert.Equal(50, Convert.ToDouble(结果[4]), 2);
                Assert.Equal(3, Convert.ToDouble(结果[5]), 2);
            }
        }

        [Fact]
        public void 交点法读交点转线元参数()
        {
            using (线元项目("交点法"))
            {
                string[] 点 = f.坐标计算("", 1050, 0, 90);
                Assert.Equal(new[] { "0", "50" }, new[] { 点[3], 点[4] });
                Assert.Equal("K1+050.000", f.坐标反算(0, 50)[2]);
            }
        }

        [Fact]
        public void 测点相对设计断面的径向水平和竖直偏差()
        {
            using (临时项目 项目 = new 临时项目())
            {
                项目.写("S.txt", 断面);
                // 拱外一点 (6, 4.5)，拱内一点 (6, 3)
                string[] 外 = f.隧道径向(6, 4.5, "S"), 内 = f.隧道径向(6, 3, "S");
                // 断面点坐标取到毫米，偏差因此有一毫米内的出入
                Assert.Equal(Math.Sqrt(9 + 4.5 * 4.5) - 5, Convert.ToDouble(外[1]), 2);
                Assert.Equal(5 - Math.Sqrt(18), Convert.ToDouble(内[1]), 2);
                Assert.Equal(new[] { "3", "3" }, new[] { 外[3], 内[3] });
                // [0] is the arc length from the arc's start (8,0): 5·atan2(4.5, 3) ≈ 4.914 for
                // the outer point and 5·π/4 ≈ 3.927 for the inner one.
                Assert.Equal(Math.Atan2(4.5, 3) * 5, Convert.ToDouble(外[0]), 2);
                Assert.Equal(Math.PI / 4 * 5, Convert.ToDouble(内[0]), 2);
                Assert.True(Convert.ToDouble(外[2]) * Convert.ToDouble(内[2]) < 0);

                // 水平方程 keeps x: at x 6 the arc is at y = √(25 − 9) = 4, which is 0.5 and 1 away
                // from the two points. 竖直方程 keeps y: at y 4.5 the arc is at x = 3 + √4.75 ≈ 5.179,
                // 0.821 away, and at y 3 it is at x 7.
                Assert.Equal(new[] { "0.5", "6", "4" }, f.水平方程(6, 4.5, "S"));
                Assert.Equal(new[] { "1", "6", "4" }, f.水平方程(6, 3, "S"));
                Assert.Equal("0.821", f.竖直方程(6, 4.5, "S")[0]);
                Assert.Equal(new[] { "1", "7", "3" }, f.竖直方程(6, 3, "S"));
            }
        }

        [Fact]
        public void 两端在圆心同一侧以外的圆弧也能求出交点()
        {
            using (临时项目 项目 = new 临时项目())
            {
                // 左右两个半圆组成的圆形断面，圆心 0,0，半径 5：两段的两端都在 y = 0
                项目.写("圆.txt", "x,y,方位角,长度,半径\r\n5,0,90,15.707963,5\r\n-5,0,270,15.707963,5\r\n");
                Assert.Equal(new[] { "0.5", "3", "4" }, f.水平方程(3, 4.5, "圆"));
                // 一段半圆拱加底板：拱的两端都在 x = 0
                项目.写("拱.txt", "x,y,方位角,长度,半径\r\n0,-5,0,15.707963,5\r\n0,5,270,10,0\r\n");
                Assert.Equal(new[] { "0.5", "4", "3" }, f.竖直方程(4.5, 3, "拱"));
            }
        }

        [Fact]
        public void 线元终点坐标和方位角()
        {
            // The values fit a 100 m spiral from straight to R500, starting at 0,0 along X. The
            // deflection is L/(2R) = 0.1 rad = 5°43′46.5″, written 5.43465; X ≈ L − L³/(40R²) =
            // 99.9 and Y ≈ L²/(6R) − L⁴/(336R³) ≈ 3.331.
            Assert.Equal(new[] { "99.9", "3.331", "5.43465" }, f.线元坐标计算(0, 100, 0, 0, 0, 0, 500));
        }

        [Fact]
        public void 角度和里程的换算()
        {
            // Input is in degrees.minutes-seconds form: 12.3 pads to 12°30′, and 12.304512 is
            // 12°30′45.12″.
            Assert.Equal(12.5, f.度分秒补全转换成度("12.3"), 10);
            Assert.Equal(12 + 30 / 60.0 + 45.12 / 3600, f.度分秒补全转换成度("12.304512"), 10);
            Assert.Equal(-12.5125, f.度分秒补全转换成度("-12.3045"), 10);
            Assert.Equal("12度30分45秒", f.小数转度分秒(12.5125));
            Assert.Equal("12.3045", f.度转小数度分秒(12.5125));
            // 四舍五入得到的 60 秒进到分，60 分进到度
            Assert.Equal("45度00分00秒", f.小数转度分秒(44.99999999));
            Assert.Equal("45.0000", f.度转小数度分秒(44.99999999));
            Assert.Equal("-45.0000", f.度转小数度分秒(-44.99999999));
            Assert.Equal("K0+123.400", f.小数转里程("123.4"));
            Assert.Equal("K1+234.500", f.小数转里程("1234.5"));
        }

        [Theory]
        [InlineData("徕卡", "GET/M/WI82/WI81/WI83\r\n")]
        [InlineData("南方", "Z62094\u0003\r\nCO67\u0003\r\n")]
        [InlineData("南方302C", "Z34093\u0003\r\n")]
        [InlineData("苏一光", "Z62094\u0003\r\nCO67\u0003\r\n")]
        [InlineData("索佳", "Ed\r\n")]
        [InlineData("宾得", "d\r\n")]
        [InlineData("尼康", "$MSR\r\n")]
        [InlineData("拓普康", "Z64088\u0003\r\n")]
        [InlineData("未知", "")]
        public void 各品牌全站仪的测量指令(string 品牌, string 指令)
        {
            Assert.Equal(指令, f.指令(品牌));
        }
    }
}
