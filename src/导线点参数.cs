/*
 * Loads a project's point list from a comma-separated text file into a five-column grid, lets the
 * user insert, delete and edit rows, and writes the rows back to the same file. The project folder
 * comes from the shared 项目.编辑名称, and the form's size follows the shared 隧道测量.主窗体大小, which both
 * Load and SizeChanged use to scale the column widths. Column 0 is a read-only, 1-based row number
 * that is rewritten on every row paint. Columns 1–4 hold the point data, and columns 2–4 are
 * validated as non-negative numbers. Any edit to columns 1–4 sets 改变, which makes Close offer to
 * save. Saving drops fully blank rows, refuses rows with a missing cell, then rewrites the file
 * and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 隧道测量V3._0版
{
    public partial class 导线点参数 : Form

    {

        /// <summary>
        /// Dirty flag, set by any edit to columns 1–4 and cleared after loading and after a
        /// successful save; button1_Click checks it before closing.
        /// </summary>
        public bool 改变 = false;

        ASZ ad = new ASZ();


        public 导线点参数()
        {
            InitializeComponent();

        }

        private void 导线点参数_Load(object sender, EventArgs e)
        {
            

            // The buttons are flat and borderless with coloured text; the shared mouse enter and
            // leave handlers add and remove a border as hover feedback.
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = Color.Red;
            this.button1.BackColor = Color.Transparent;
            this.button1.FlatAppearance.BorderSize = 0;

            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = Color.Green;
            this.button2.BackColor = Color.Transparent;
            this.button2.FlatAppearance.BorderSize = 0;


            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.ForeColor = Color.Black;
            this.button3.BackColor = Color.Transparent;
            this.button3.FlatAppearance.BorderSize = 0;

            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.ForeColor = Color.Black;
            this.button4.BackColor = Color.Transparent;
            this.button4.FlatAppearance.BorderSize = 0;

            label1.Text = "《"+ 项目.编辑名称+ "》" + "  导线点编辑"; 
            
            DG.AllowUserToResizeColumns = false;
            DG.AllowUserToResizeRows = false;


            DG.RowHeadersVisible = false;

            // Overrides the designer's grid position and size; the five starting widths below add
            // up to 782, which fits inside this 785-pixel width.
            DG.Location = new Point(6, 65);
            DG.Size = new Size(785, 315);

            if (DG.ColumnCount < 1) //如果还没有创建列，则创建列
            {
                DG.Columns.Add("序号", "序号");
                DG.Columns.Add("导线点编号", "导线点编号");
                DG.Columns.Add("X坐标", "X坐标");
                DG.Columns.Add("Y坐标", "Y坐标");
                DG.Columns.Add("H高程", "H高程");

                DG.Columns["序号"].ReadOnly = true;

            }
            DG.Columns[0].Width = 52;
            DG.Columns[1].Width = 125;
            DG.Columns[2].Width = 205;
            DG.Columns[3].Width = 205;
            DG.Columns[4].Width = 195;


            DG.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            // Sorting is off because row order is the order written to the file, and column 0
            // numbers rows by position.
            DG.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            DG.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            DG.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            DG.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            DG.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

            DG.RowTemplate.Height = 30;

            //行和列的样式为------->居中
            DG.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DG.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DG.GridColor = Color.OrangeRed;
            DG.EditMode = DataGridViewEditMode.EditOnEnter;

            // The path is relative to the working directory and the file must exist, since
            // File.ReadAllLines throws otherwise.
            string[] lines = File.ReadAllLines("隧道测量参数文件\\" + 项目.编辑名称 + "\\导线点参数.txt");

            int rows;
            rows = lines.Length;
            if (rows == 0)
            {
                // For an empty file, eleven blank rows are added for typing; their numbers come
                // from DG_RowPostPaint.
                DG.Rows.Add(11);
            }
            else
            {
                for (int i = 0; i < rows; i++)
                {
                    string value = lines[i];
                    // Each line needs at least four comma-separated fields; "D1,100.5,200.3,50.2"
                    // fills columns 1–4. A shorter line, including a blank one, makes arr[3]
                    // throw, and any fields past the fourth are dropped.
                    string[] arr = value.Split(',');

                    DG.Rows.Add(null, arr[0], arr[1], arr[2], arr[3]);
                }
            }

            // Cleared so that rows added while loading don't count as user edits.
            改变 = false;


            //记录这个窗体的内容
            ad.Initialize(this);


            // At the main window's reference size of 802×479 the designer layout is kept; any
            // other size rescales the form and its columns.
            if (隧道测量.主窗体大小!= new Size(802,479))
            {
                //宽按照起始宽度的倍数缩放
                float width = 隧道测量.主窗体大小.Width - 隧道测量.主窗体大小.Width / 802 * 2;
                //高按照起始高度的倍数缩放
                float height = 隧道测量.主窗体大小.Height - 隧道测量.主窗体大小.Height / 479 * 29;

                // Integer division makes the reductions step-wise: a 1604×958 main window gives
                // 1604−2·2 = 1600 by 958−2·29 = 900, while 802×479 gives the designer's 800×450.
                this.Size = new Size((int)width, (int)height);

                // Each column keeps its share of a 791-pixel reference width, so at width 1600
                // column 0 gets 1600·52/791 = 105. The widths are set here because
                // 导线点参数_SizeChanged skips them when the form is exactly at this target size.
                DG.Columns[0].Width = ((int)width * 52) / 791;
                DG.Columns[1].Width = ((int)width * 125) / 791;
                DG.Columns[2].Width = ((int)width * 205) / 791;
                DG.Columns[3].Width = ((int)width * 205) / 791;
                DG.Columns[4].Width = ((int)width * 195) / 791;
            }

        }



        private void button1_Click(object sender, EventArgs e)
        {
            if(改变)
            {
                // On Yes the save handler runs and closes the form itself on success; if its
                // checks fail, the form stays open. On No the edits are discarded.
                DialogResult result = MessageBox.Show("导线参数已修改，是否保存？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    button2.PerformClick();
                }
                else
                {
                    this.Close();
                }

            }
            else
            {
                this.Close();
            }

        }

        /// <summary>
        /// Inserts an empty row above the current cell's row, so inserting at the trailing new row
        /// puts the empty row just before it; column 0 gets its number on the next paint.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            DG.RowTemplate.Height = 30;

            int rowIndex = DG.CurrentCell.RowIndex;


            DG.Rows.Insert(rowIndex, new DataGridViewRow());//表中添加一个空行--index为开始的行数--0表起始
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // SelectedRows stays empty unless a column-0 cell was clicked, because DG_MouseClick
            // switches to full-row selection only there and the row headers are hidden.
            if (DG.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择需要删除的行！" + "\r\n" + "或者您选择的是最后的空行！");
                return;
            }
            else
            {
                // Removes the current cell's row rather than the selected rows; the trailing new
                // row can't be removed, so index RowCount−1 returns without doing anything.
                int rowIndex = DG.CurrentCell.RowIndex;

                int countrow = DG.RowCount;

                if (rowIndex == countrow - 1)
                {
                    return;
                }


                DG.Rows.RemoveAt(rowIndex);
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            // Clears the selection so that only the blank rows picked next are removed.
            foreach (DataGridViewRow row in DG.Rows)
            {
                row.Selected = false;
            }
            int rows = DG.RowCount;

            string fileNamePath = "隧道测量参数文件\\" + 项目.编辑名称 + "\\导线点参数.txt";

            //先选中空白行
            for (int i = 0; i < rows - 1; i++)
            {
                // The loop stops before the last row, which is the grid's new row. A row counts as
                // blank only if all four data cells are null, so cells holding empty strings are
                // not removed here.
                if (DG[1, i].Value == null && DG[2, i].Value == null && DG[3, i].Value == null && DG[4, i].Value == null)
                {
                    DG.Rows[i].Selected = true;
                }
            }

            //删掉选中的行
            foreach (DataGridViewRow row in DG.SelectedRows)
            {
                DG.Rows.Remove(row);
            }

            //再次计算数据数量，然后保存进原生文本：
            int rowss = DG.RowCount;

            // A row with some but not all of its data cells filled stops the save before the file
            // is touched; the message's number i+1 matches the 1-based column 0.
            for (int i = 0; i < rowss - 1; i++)
            {
                if(DG[1, i].Value == null || DG[2, i].Value == null || DG[3, i].Value == null || DG[4, i].Value == null )
                {
                    MessageBox.Show("第"+ (i+1)+"行导线参数不完整！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // The file is truncated only once every row is complete, and the rows are appended to
            // it one at a time below.
            StreamWriter writer = new StreamWriter(fileNamePath, false);
            writer.Write(string.Empty);//清空文件
            writer.Close();
            writer.Dispose();


            for (int i = 0; i < rowss - 1; i++)
            {
                // All four cells are non-null here because of the completeness check above.
                string name = DG[1, i].Value.ToString();
                string x = DG[2, i].Value.ToString();
                string y = DG[3, i].Value.ToString();
                string hight = DG[4, i].Value.ToString();

                var content = new[] { name + "," + x + "," + y + "," + hight };

                foreach (var item in content)
                {
                    // Skips rows whose four cells hold only empty strings; such rows pass the null
                    // check but would otherwise write a bare ",,," line.
                    if( name!="" || x != "" || y != "" || hight != "")
                    {
                        // Each row becomes one CRLF-terminated line in the same four-field form
                        // that 导线点参数_Load splits.
                        File.AppendAllText(fileNamePath, item + "\r\n", Encoding.UTF8);
                    }
                }
            }

            MessageBox.Show("保存成功");
            改变 = false;
            this.Close();
        }

        /// <summary>
        /// Shared by all four buttons together with button1_MouseEnter; it removes the hover border
        /// again.
        /// </summary>
        private void button1_MouseLeave(object sender, EventArgs e)
        {
            Button b = sender as Button;
            b.FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Shows a 1-pixel black border on hover; the transparent MouseOverBackColor keeps the flat
        /// button from tinting.
        /// </summary>
        private void button1_MouseEnter(object sender, EventArgs e)
        {
            Button b = sender as Button;
            b.FlatAppearance.BorderSize = 1;
            b.FlatAppearance.BorderColor = Color.Black;
            b.FlatAppearance.MouseOverBackColor = Color.Transparent;
        }


        /// <summary>
        /// Fills column 0 with 1-based positions and skips the trailing new row, so that row stays
        /// unnumbered; column 0 gets its values only here.
        /// </summary>
        private void DG_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            foreach (DataGridViewRow row in this.DG.Rows)
            {
                // Row numbers are checked on every row paint, so they follow inserts and
                // deletes. Only a missing or wrong number is written, since each write repaints.
                if (!row.IsNewRow && !Equals(row.Cells[0].Value, row.Index + 1))
                    row.Cells[0].Value = row.Index + 1;
            }
        }

        /// <summary>
        /// Clicking a column-0 cell switches to full-row selection and colours that row's selection
        /// orange-red, which lets button4_Click find a selected row; clicking any other cell
        /// switches back.
        /// </summary>
        private void DG_MouseClick(object sender, MouseEventArgs e)
        {
            if (DG.CurrentCell != null)
            {
                int colNum = DG.CurrentCell.ColumnIndex;
                int rowNum = DG.CurrentCell.RowIndex;
                if (colNum == 0)
                {
                    DG.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    DG.Rows[rowNum].DefaultCellStyle.SelectionBackColor = System.Drawing.Color.OrangeRed;
                }
                else
                {
                    DG.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                }

            }
        }

        private void DG_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is skipped because DG_RowPostPaint writes row numbers there, and those
            // writes would otherwise mark the grid as edited on every repaint.
            if (e.ColumnIndex != 0)
                改变 = true;
        }

        private void DG_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

        }

        private void DG_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {

        }

        private void DG_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //当点击新行时，直接返回。
            if (DG.Rows[e.RowIndex].IsNewRow) return;

            // Columns 2–4 must parse as a non-negative double: "12.5" passes, "abc" and "-3" are
            // rejected, and e.Cancel keeps the cell in edit mode until it is corrected. An empty
            // cell passes here and is caught by the completeness check in button2_Click.
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                if (e.FormattedValue != null && e.FormattedValue.ToString().Length > 0)
                {
                    double value;
                    if (!Double.TryParse(e.FormattedValue.ToString(), out value) || value < 0)
                    {
                        e.Cancel = true;
                        MessageBox.Show("请输入数字或小数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

            }
        }

        private void 导线点参数_SizeChanged(object sender, EventArgs e)
        {
            ad.ReSize(this);


            //宽按照起始宽度的倍数缩放
            float width =  隧道测量.主窗体大小.Width - 隧道测量.主窗体大小.Width / 802 * 2;
            //高按照起始高度的倍数缩放
            float height = 隧道测量.主窗体大小.Height - 隧道测量.主窗体大小.Height / 479 * 29;

            // Recomputes the same target size as 导线点参数_Load; at exactly that size the widths set
            // in Load are kept, otherwise each column is scaled from the form's current width.
            if (this.Size != new Size((int)width, (int)height))
            {
                // Builds the columns if this event arrives before Load has done so, so the width
                // assignments below have columns to index.
                if (DG.ColumnCount < 1) //如果还没有创建列，则创建列
                {
                    DG.Columns.Add("序号", "序号");
                    DG.Columns.Add("导线点编号", "导线点编号");
                    DG.Columns.Add("X坐标", "X坐标");
                    DG.Columns.Add("Y坐标", "Y坐标");
                    DG.Columns.Add("H高程", "H高程");

                    DG.Columns["序号"].ReadOnly = true;

                }


                DG.Columns[0].Width = (this.Size.Width * 52) / 791;
                DG.Columns[1].Width = (this.Size.Width * 125) / 791;
                DG.Columns[2].Width = (this.Size.Width * 205) / 791;
                DG.Columns[3].Width = (this.Size.Width * 205) / 791;
                DG.Columns[4].Width = (this.Size.Width * 195) / 791;
            }
        }
    }
}
