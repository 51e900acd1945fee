/*
 * Helpers shared by the tests. 临时项目 builds a default project under a fresh temp folder and makes
 * it the current directory. 对话框应答 answers modal dialogs from a timer, and 窗体操作 opens the main
 * window, clicks menu items and finds controls. Parallel runs are off because these helpers change
 * or read process-wide state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 隧道测量V3._0版
{
    /// <summary>在临时目录下建一个项目文件夹并把它设为当前目录，结束时恢复。</summary>
    class 临时项目 : IDisposable
    {
        private readonly string 原目录 = Directory.GetCurrentDirectory();
        public readonly string 根目录 = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly string 项目目录;

        public 临时项目(string 名称 = "测试项目")
        {
            项目目录 = Path.Combine(根目录, "隧道测量参数文件", 名称);
            // This also creates 隧道测量参数文件 and the project folder that the main window lists at
            // load.
            Directory.CreateDirectory(Path.Combine(项目目录, "断面检测"));
            写("导线点参数.txt", "D1,100,200,10\r\n");
            写("平曲线参数.txt", "1000,0,0\r\nJD1,500,0,50,50,500\r\n1000,300\r\n");
            写("竖曲线参数.txt", "1000,100,0\r\n1200,104,5000\r\n1500,101,0\r\n");
            写("隧道积木法参数.txt", "A\r\n");
            写("A.txt", "x,y,方位角,长度,半径\r\n0,-5,0,3,0\r\n");
            // Switching only after the files exist lets the main window's relative path find this
            // project.
            Directory.SetCurrentDirectory(根目录);
            隧道测量.当前打开项目名称 = 名称;
            隧道测量.主窗体大小 = new System.Drawing.Size(802, 479);
        }

        public void 写(string 文件, string 内容)
        {
            File.WriteAllText(Path.Combine(项目目录, 文件), 内容);
        }

        public string 读(string 文件)
        {
            return File.ReadAllText(Path.Combine(项目目录, 文件));
        }

        public void Dispose()
        {
            // The folder is left first, since on Windows the current directory can't be deleted.
            Directory.SetCurrentDirectory(原目录);
            Directory.Delete(根目录, true);
        }
    }

    /// <summary>
    /// 应答程序弹出的模态对话框：消息框记下文字并以“回答”关闭；保存对话框填入“保存文件”并按保存。
    /// </summary>
    class 对话框应答 : IDisposable
    {
        public readonly List<string> 消息 = new List<string>();
        public DialogResult 回答 = DialogResult.OK;
        public string 保存文件;
        /// <summary>
        /// A WinForms Timer ticks on the UI thread, also inside a modal dialog's own message loop,
        /// so dialogs that block the test still get answered.
        /// </summary>
        private readonly Timer 计时器 = new Timer { Interval = 50 };
        private readonly HashSet<Form> 已应答 = new HashSet<Form>();

        public 对话框应答()
        {
            计时器.Tick += delegate
            {
                foreach (Form 对话框 in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // Add fails for a dialog already handled, so each dialog is answered once even
                    // though it may stay open over several ticks.
                    if (!已应答.Add(对话框)) continue;
                    // A form with a private msgbox_text field counts as a message box; any other
                    // modal form is treated as a save dialog.
                    FieldInfo 文字 = 对话框.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (文字 != null)
                    {
                        消息.Add((string)文字.GetValue(对话框));
                        对话框.DialogResult = 回答;
                    }
                    else
                    {
                        // 按保存后还会弹出消息框，所以放到计时器之外去按
                        对话框.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*.")).Text = 保存文件;
                        Button 保存 = 对话框.Controls.OfType<Button>().First(b => b.Text == "Save");
                        对话框.BeginInvoke((Action)保存.PerformClick);
                    }
                }
            };
            计时器.Start();
        }

        public void Dispose()
        {
            计时器.Dispose();
        }
    }

    static class 窗体操作
    {
        public static 隧道测量 打开主窗体()
        {
            隧道测量 主窗体 = new 隧道测量();
            主窗体.Show();
            return 主窗体;
        }

        /// <summary>点主窗体的菜单项，返回显示在主窗体中的窗体。</summary>
        public static Form 打开(隧道测量 主窗体, string 菜单项)
        {
            主窗体.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == 菜单项).PerformClick();
            Application.DoEvents();
            // Single throws unless exactly one child form is embedded, so it also checks that the
            // previous form was removed.
            return 主窗体.Controls.OfType<Form>().Single();
        }

        public static T 控件<T>(Control 窗体, string 名称) where T : Control
        {
            return (T)窗体.Controls.Find(名称, true)[0];
        }
    }
}
