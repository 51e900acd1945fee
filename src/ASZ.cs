/*
 * Records a form's size and its direct child controls' bounds, then rescales those controls by the
 * current-to-recorded width and height ratios.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace 隧道测量V3._0版
{
    /// <summary>
    /// 窗体自适应：Initialize 记录窗体大小和每个控件的位置大小，ReSize 按窗体现在的大小与记录的大小之比缩放控件。
    /// 未 Initialize 前 ReSize 不做任何事。
    /// </summary>
    class ASZ
    {
        private Size 初始窗体大小;
        private Dictionary<Control, Rectangle> 初始控件位置 = new Dictionary<Control, Rectangle>();

        public void Initialize(Form 窗体)
        {
            初始窗体大小 = 窗体.Size;
            初始控件位置.Clear();
            // Nested controls are not recorded, so ReSize leaves them alone.
            foreach (Control c in 窗体.Controls)
            {
                初始控件位置[c] = c.Bounds;
            }
        }

        public void ReSize(Form 窗体)
        {
            if (初始窗体大小.Width == 0 || 初始窗体大小.Height == 0) return;
            float 宽比 = (float)窗体.Width / 初始窗体大小.Width;
            float 高比 = (float)窗体.Height / 初始窗体大小.Height;
            foreach (KeyValuePair<Control, Rectangle> 控件 in 初始控件位置)
            {
                Rectangle r = 控件.Value;
                // Scaling always starts from the recorded bounds, so repeated resizes don't
                // compound; the int cast truncates, e.g. X 101 at ratio 1.5 gives 151.
                控件.Key.Bounds = new Rectangle((int)(r.X * 宽比), (int)(r.Y * 高比), (int)(r.Width * 宽比), (int)(r.Height * 高比));
            }
        }
    }
}
