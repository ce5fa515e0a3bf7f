using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SQLiteUtil;

namespace QryFormHelper
{
    /// <summary>
    /// 税收分类编码查询弹出窗体：按分类名称或编码查询TaxCodeTab.db，双击（或回车）选中后关闭，
    /// 选中的编码信息保存在SpbmInfo中供所有者窗体读取
    /// </summary>
    public class FormQueryProdTaxCode : Form
    {
        public class ProdTaxCodeInfo
        {
            public string spbm = "";                    // 税收分类编码（19位）
            public string spbmfl = "";                  // 税收分类简称
            public bool fIsOilProdTaxCode = false;      // 石油类编码（10701开头）
            public bool fIsMajorPtodTaxCode = false;    // 非末级（大类）编码
        }

        public static ProdTaxCodeInfo SpbmInfo = new ProdTaxCodeInfo();

        private readonly DataGridView resDgv;
        private DataTable taxCodeTab;

        public FormQueryProdTaxCode()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(460, 220);
            KeyPreview = true;
            resDgv = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            resDgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { SelectRow(e.RowIndex); } };
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && resDgv.CurrentRow != null) { SelectRow(resDgv.CurrentRow.Index); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) { Close(); }
            };
            Controls.Add(resDgv);
        }

        /// <summary>
        /// 按税收分类名称模糊查询；无匹配时返回false
        /// </summary>
        public bool QryProdTaxCodeByTaxClassName(string name)
        {
            SliteMultItems item = new SliteMultItems { name = "ssflmc", val = name.Trim(), fFuzzyQuery = true };
            return ShowResult(SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab", item).AsEnumerable());
        }

        /// <summary>
        /// 按税收分类编码前缀查询；无匹配时返回false
        /// </summary>
        public bool QryProdTaxCodeByTaxClassCode(string code)
        {
            code = code.Trim();
            if (!Utility.UtilityHeper.IsInt(code)) { return ShowResult(Enumerable.Empty<DataRow>()); }
            return ShowResult(TaxCodeTab().AsEnumerable().Where(r => r["spbm"].ToString().StartsWith(code)));
        }

        private DataTable TaxCodeTab()
        {
            if (taxCodeTab == null)
            {
                taxCodeTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab");
            }
            return taxCodeTab;
        }

        private bool ShowResult(System.Collections.Generic.IEnumerable<DataRow> rows)
        {
            SpbmInfo = new ProdTaxCodeInfo();
            DataTable res = new DataTable();
            res.Columns.Add("税收分类编码");
            res.Columns.Add("货物和劳务名称");
            res.Columns.Add("税收分类简称");
            foreach (DataRow row in rows)
            {
                res.Rows.Add(row["spbm"], row["ssflmc"], row["ssfljc"]);
            }
            resDgv.DataSource = res;
            return res.Rows.Count > 0;
        }

        private void SelectRow(int rowIndex)
        {
            DataGridViewRow row = resDgv.Rows[rowIndex];
            string code = row.Cells[0].Value.ToString().Trim();
            SpbmInfo = new ProdTaxCodeInfo
            {
                spbm = code,
                spbmfl = row.Cells[2].Value.ToString().Trim(),
                fIsOilProdTaxCode = code.StartsWith("10701"),
                fIsMajorPtodTaxCode = HasChildCode(code)
            };
            Close();
        }

        /// <summary>
        /// 去掉末尾的“0”后加上01或99（或001、099）能查到编码的，为非末级（大类）编码
        /// </summary>
        private bool HasChildCode(string code)
        {
            string preCode = code.TrimEnd('0');
            foreach (string tail in new[] { "01", "99", "001", "099" })
            {
                string child = (preCode + tail).PadRight(19, '0');
                if (TaxCodeTab().AsEnumerable().Any(r => r["spbm"].ToString() == child)) { return true; }
            }
            return false;
        }
    }
}
