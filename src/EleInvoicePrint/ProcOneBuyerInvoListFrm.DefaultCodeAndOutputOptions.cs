/*
 * Event handlers for a product tax-code grid and for the software's invoice settings. Saving a
 * product row validates the row's edited cells and rejects a duplicate name and spec in the spbm
 * table. It then looks up the classification name in ssflbmTab, updates the row by id and reloads
 * GoodsInfoDatTab. The other handlers write settings to the XML config through UpdateXmlNodeVal,
 * copy buyer details from BuyerInfoDatTab into text boxes and switch gInvoOutMode after a
 * confirmation. The search box only resets QryProdTaxCodeDelay and starts timer7.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MessageBoxExHelper;
using SQLiteUtil;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        // “保存商品编码”按钮
        private void ProdTaxCodeModifyTsmi_btm_Click(object sender, EventArgs e)
        {
            // Both checks are needed because CurrentCell.RowIndex is read next, and an empty
            // selection means there is no row to save.
            if (ProdTaxCodeDgv.SelectedCells.Count == 0 || ProdTaxCodeDgv.CurrentCell == null)
            {
                MessageBoxEx.Show(this,"请选中需要修改的行！","提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }

            // The selection is narrowed to the current cell's whole row, so every SelectedRows[0]
            // below refers to exactly this one row.
            Int32 nRowSelIndex = ProdTaxCodeDgv.CurrentCell.RowIndex;
            ProdTaxCodeDgv.ClearSelection();
            ProdTaxCodeDgv.Rows[nRowSelIndex].Selected = true;

            bool fHasChange = false;
            // A cell with a Gold background counts as an unsaved edit; after a successful update
            // every cell in the row is reset to White, so saving the same row again without new
            // edits is rejected.
            for (int k = 0; k < ProdTaxCodeDgv.ColumnCount ; k++)
            {
                if (ProdTaxCodeDgv.SelectedRows[0].Cells[k].Style.BackColor == Color.Gold)
                {
                    fHasChange = true;
                    break;
                }
            }
            if (!fHasChange)
            {
                MessageBoxEx.Show(this,"修改失败！" + Environment.NewLine + "该商品行没有改动记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Column 1 holds the product name and column 3 the tax code, as the messages show;
            // both must be non-blank after trimming.
            if (ProdTaxCodeDgv.SelectedRows[0].Cells[1].Value.ToString().Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this,"修改失败！" + Environment.NewLine + "商品名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (ProdTaxCodeDgv.SelectedRows[0].Cells[3].Value.ToString().Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this,"修改失败！" + Environment.NewLine + "商品编码不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            decimal slvVal = 0M;
            string  edittingVal = ProdTaxCodeDgv.SelectedRows[0].Cells[5].Value.ToString().Trim();
            bool    isNumbericVal = isNumberic(edittingVal);

            // The rate must pass isNumberic and must either contain a decimal point or be exactly
            // "0". For example, "0.13" and "0" pass, while "13" and "" fail, so a whole-percent
            // value is refused.
            if( edittingVal.Equals(string.Empty) || 
                !((edittingVal.Contains(".") || edittingVal.Equals("0")) && 
                 isNumbericVal) )
            {
                MessageBoxEx.Show(this, "修改失败！" + Environment.NewLine + "商品税率未填写或填写格式不正确！" + Environment.NewLine + "请按照“0.13”此格式填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A rate that parses to zero, such as "0.00", needs a zero-rate type in column 8. A
            // non-zero rate clears column 8 so that a leftover type is not saved with it.
            if (decimal.TryParse(edittingVal, out slvVal))
            {
                string lslvsm = ProdTaxCodeDgv.SelectedRows[0].Cells[8].Value.ToString().Trim();
                if( slvVal == 0M && lslvsm == "" )
                {
                    MessageBoxEx.Show(this,"请选择零税率类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if( slvVal != 0M )
                {
                    ProdTaxCodeDgv.SelectedRows[0].Cells[8].Value = "";
                }
            }

            edittingVal = ProdTaxCodeDgv.SelectedRows[0].Cells[6].Value.ToString().Trim();
            // Column 7 (the preferential policy type) is required only when column 6 is exactly
            // "是"; any other value clears it.
            if( edittingVal == "是" )
            {
                edittingVal = ProdTaxCodeDgv.SelectedRows[0].Cells[7].Value.ToString().Trim();
                if( edittingVal == "" )
                {
                    MessageBoxEx.Show(this,"请选择优惠政策类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                ProdTaxCodeDgv.SelectedRows[0].Cells[7].Value = "";
            }

            // This duplicate check uses exact matching on name and spec, with no fuzzy query.
            // Single quotes are replaced with two backticks here and in the update below, so the
            // stored values and the query match.
            SQLiteUtil.SliteMultItems[] slitMultQry = new SQLiteUtil.SliteMultItems[2];
            for (int i = 0; i < slitMultQry.Length; i++) 
            {
                slitMultQry[i] = new SliteMultItems();
                slitMultQry[i].fFuzzyQuery = false;
            }
            slitMultQry[0].name = "spmc";
            slitMultQry[1].name = "ggxh";
            
            slitMultQry[0].val = ProdTaxCodeDgv.SelectedRows[0].Cells[1].Value.ToString().Trim().Replace("'", "``");
            slitMultQry[1].val = ProdTaxCodeDgv.SelectedRows[0].Cells[2].Value.ToString().Trim().Replace("'", "``");

            DataTable dt = SQLiteHelper.SliteMultCondGetTabRecAllItemValEmpty(SQLiteHelper.SysConfDbFullName, "spbm", slitMultQry);

            // A match is a conflict only when its first column differs from this row's column 0
            // value, so finding the row being edited is not an error.
            if (dt != null && dt.Rows.Count > 0 && ProdTaxCodeDgv.SelectedRows[0].Cells[0].Value.ToString().Trim() != dt.Rows[0][0].ToString().Trim())
            {
                MessageBoxEx.Show(this,"修改失败！" + Environment.NewLine + "系统中已存在相同名称和规格的商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string ssflmc_str = "";
            SQLiteUtil.SliteMultItems slitMultQry2 = new SQLiteUtil.SliteMultItems();
            slitMultQry2.name = "spbm";
            // The code is right-padded with '0' to 19 characters before the lookup, so "10101"
            // becomes "1010100000000000000". Codes of 19 or more characters are used unchanged.
            slitMultQry2.val = ProdTaxCodeDgv.SelectedRows[0].Cells[3].Value.ToString().Trim().PadRight(19, '0');

            //查询税收分类编码表格
            DataTable dt2 = SQLiteUtil.SQLiteHelper.SliteMultCondGetTabRecord(SQLiteUtil.SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab", new SQLiteUtil.SliteMultItems[] { slitMultQry2 });
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                // The third column of the first matching classification row becomes the ssflmc
                // value that is saved.
                ssflmc_str = dt2.Rows[0][2].ToString();
            }
            else
            {
                DialogResult dr = MessageBoxEx.Show(this,"商品税收分类编码填写不正确!" + Environment.NewLine + "是否将继续修改？", "修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    // The user may save a code that is not found; "***" is then stored as its
                    // classification name.
                    ssflmc_str = "***";
                }
            }
            //此处执行修改操作
            SQLiteUtil.SliteMultItems[] slitMultTab = new SQLiteUtil.SliteMultItems[8];
            for (int i = 0; i < slitMultTab.Length; i++) 
            {
                slitMultTab[i] = new SQLiteUtil.SliteMultItems();
            }
            slitMultTab[0].name = "spmc";slitMultTab[0].val  = ProdTaxCodeDgv.SelectedRows[0].Cells[1].Value.ToString().Trim().Replace("'", "``");
            slitMultTab[1].name = "ggxh";slitMultTab[1].val  = ProdTaxCodeDgv.SelectedRows[0].Cells[2].Value.ToString().Trim().Replace("'", "``");
            slitMultTab[2].name = "ssbm";slitMultTab[2].val  = ProdTaxCodeDgv.SelectedRows[0].Cells[3].Value.ToString().Trim();
            slitMultTab[3].name = "ssflmc";slitMultTab[3].val= ssflmc_str ;
            // Zero is written as "0" so that a rate typed as "0.00" is not stored with its scale.
            // Other rates keep decimal's own formatting, so "0.130" is stored as "0.130".
            slitMultTab[4].name = "slv";slitMultTab[4].val   = (slvVal == 0M ? "0" : slvVal.ToString());
            slitMultTab[5].name = "sfxsyhzc";slitMultTab[5].val = ProdTaxCodeDgv.SelectedRows[0].Cells[6].Value.ToString().Trim();
            slitMultTab[6].name = "yhzclx";slitMultTab[6].val = ProdTaxCodeDgv.SelectedRows[0].Cells[7].Value.ToString().Trim();
            slitMultTab[7].name = "lslbs";slitMultTab[7].val = ProdTaxCodeDgv.SelectedRows[0].Cells[8].Value.ToString().Trim();
            // The update is keyed on the id column, using the value from grid column 0.
            if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", "id", ProdTaxCodeDgv.SelectedRows[0].Cells[0].Value.ToString().Trim(), slitMultTab))
            {
                for (int i = 0; i < ProdTaxCodeDgv.Columns.Count; i++)
                {
                    ProdTaxCodeDgv.SelectedRows[0].Cells[i].Style.BackColor = Color.White;
                }
                // The cached goods table is reloaded; a failure here is swallowed and the success
                // message is still shown.
                try { GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm"); }
                catch { }
                MessageBoxEx.Show(this,"修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this,"修改失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        // 软件税率设置保存按钮
        private void slv_yhzc_btm_Click(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure; only this first one also
            // switches the tab to kp_setPage.
            if( SelSingleSlv_cb.Checked && SoftSelSlv_cb.Text.Trim().Length == 0 ) 
            {
                MessageBoxEx.Show(this, "软件已勾选单一税率，但未填选税率值！" + Environment.NewLine + "请选择合适的税率！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainTabCtrl.SelectedTab = kp_setPage;
                return;
            }

            if (SoftSelSlv_cb.Text.Trim() == "0%" && lsvbs_cb.Text.Trim() == "")
            {
                MessageBoxEx.Show(this, "软件当前税率选择的税率为“0%”，请选择“零税率类型”！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SfsyyhzcChkb.Checked && YyhzclxComb.Text == "")
            {
                MessageBoxEx.Show(this, "软件当前税率选择使用优惠政策，请选择“优惠政策类型”！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // When the zero-rate type is 免税 or 不征税 and a preferential type is set, the two should
            // match; a mismatch only asks for confirmation.
            if((lsvbs_cb.Text == "免税" || lsvbs_cb.Text == "不征税") && YyhzclxComb.Text != "")
            {
                if (lsvbs_cb.Text != YyhzclxComb.Text)
                {
                    DialogResult dr = MessageBoxEx.Show(this, "当前设定的零税率类型和优惠政策类型不一致！" + Environment.NewLine + "是否继续保存？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }


            // SelSingleSlv is stored as "Y"/"N", whereas Sfsyyhzc below is stored as
            // bool.ToString, which gives "True"/"False".
            string tmpItemVal = SelSingleSlv_cb.Checked ? "Y" : "N";

            // The && chain stops at the first write that fails. Writes that already succeeded stay
            // in the file, and control falls through to the failure message.
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelSingleSlv", tmpItemVal) && 
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SoftSelSlvVal", SoftSelSlv_cb.Text) && 
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "LsvBs", lsvbs_cb.Text) )
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "Sfsyyhzc", SfsyyhzcChkb.Checked.ToString()) && 
                    UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "Yyhzclx", YyhzclxComb.Text))
                {
                    MessageBoxEx.Show(this,"保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
 
            MessageBoxEx.Show(this,"保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        /// <summary>
        /// 模糊查询商品名称或者名称编码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultProdCode_tb_TextChanged(object sender, EventArgs e)
        {
            // Changes made while the form is being filled in are ignored, so loading the settings
            // does not start a query.
            if (fInitializing)
            {
                return;
            }

             // Each change only sets QryProdTaxCodeDelay back to 0 and enables and starts timer7;
             // the search itself does not run in this handler.
             QryProdTaxCodeDelay = 0;
             timer7.Enabled = true;
             timer7.Start();

        }
        /// <summary>
        /// 商品编码输入框输入的文字超过19个时提示
        /// </summary>
        /// <param name="sender">商品编码输入框</param>
        /// <param name="e"></param>
        private void DefaultProdCode_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress sees the text as it was before this key was added, and the handler only
            // warns. e.Handled is not set, so the key is still accepted.
            if (DefaultProdCode_tb.Text.Trim().Length > 19)
            {
                MessageBoxEx.Show(this,"商品税收分类编码不能超过19位！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        /// <summary>
        /// 使能商品编码输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelDefaultProdCode_cb_CheckedChanged(object sender, EventArgs e)
        {
            // The code box and its classification-name label are enabled and disabled together.
            if (SelDefaultProdCode_cb.Checked)
            {
                DefaultProdCode_tb.Enabled = true;
                Ssflmc_lb.Enabled = true;
            }
            else
            {
                DefaultProdCode_tb.Enabled = false;
                Ssflmc_lb.Enabled = false;
            }
        }
        /// <summary>
        /// 买方信息下拉选框选定事件，将会把选定的信息回显在文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gfmc_output_cb_DropDownClosed(object sender, EventArgs e)
        {
            // The current combo text is written to the console before the selection is checked.
            Console.WriteLine(gfmc_output_cb.Text);
            if (gfmc_output_cb.SelectedItem == null)
            {
                return;
            }
            string buyerName = gfmc_output_cb.SelectedItem.ToString().Trim();

            // A blank buyer name clears all four detail boxes instead of querying.
            if (buyerName.Length == 0)
            {
                gfjp_output_tb.Text   = "";
                gfsh_output_tb.Text   = "";
                gfyhzh_ouput_tb.Text  = "";
                gfdzdh_output_tb.Text = "";
                return;
            }
            DataRow[] rows = null;
            // Single quotes are doubled for the DataTable.Select filter syntax, so A'B becomes
            // 'A''B'. If Select throws, the exception is swallowed, rows stays null and the boxes
            // are cleared below.
            try {rows = BuyerInfoDatTab.Select("gfmc = '" + buyerName.Replace("'", "''") + "'");} catch { }
            
            if (rows != null && rows.Length > 0)
            {
                // The columns of the first match are read in the order 1, 3, 5, 4 into the
                // short-code, tax-ID, address/phone and bank-account boxes.
                gfjp_output_tb.Text  = rows[0][1].ToString();
                gfsh_output_tb.Text  = rows[0][3].ToString();
                gfdzdh_output_tb.Text = rows[0][5].ToString();
                gfyhzh_ouput_tb.Text = rows[0][4].ToString();
            }
            else
            {
                gfjp_output_tb.Text   = "";
                gfsh_output_tb.Text   = "";
                gfyhzh_ouput_tb.Text  = "";
                gfdzdh_output_tb.Text = "";
            }
        }
        /// <summary>
        /// 设置发票清单按照Excel文件行的排列顺序导出发票清单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelExcelSeqRb_MouseClick(object sender, MouseEventArgs e)
        {
            // The handler runs on a mouse click rather than on a checked change; clicking the mode
            // that is already active does nothing and shows no prompt.
            if (gInvoOutMode == EnumInvoOutMode.SEL_EXCEL_SEQ)
            {
                return;
            }
            DialogResult dr = MessageBoxEx.Show(this,"当前选择的是“" + SelExcelSeqRb.Text + "”" + Environment.NewLine + "软件将按照Excel中商品行的排序进行输出！" + Environment.NewLine + "确定选择此模式？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Cancel)
            {
                // On Cancel, the radio pair is set back to the limit-based mode, and gInvoOutMode
                // is left unchanged.
                SelExcelSeqRb.Checked = false;
                SelInvoLimtRb.Checked = true;
                return;
            }
            // The result of the config write is ignored; the in-memory mode changes even if the
            // write fails.
            UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoRowsOutMode", "ExcelOder");
            gInvoOutMode = EnumInvoOutMode.SEL_EXCEL_SEQ;

            // The export format group is enabled only when zzs_dzfp is unchecked.
            if (zzs_dzfp.Checked == false)
            {
                ExportInvoFormatSelGb.Enabled = true;
            }
        }

        
        /// <summary>
        /// 设置发票清单按照发票限额排序所有商品行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelInvoLimtRb_MouseClick(object sender, MouseEventArgs e)
        {
            if (gInvoOutMode == EnumInvoOutMode.SEL_INVO_LIMIT)
            {
                return;
            }
            // The prompt warns that this mode may reorder the product rows of the list.
            DialogResult dr = MessageBoxEx.Show(this,"当前选择的是“" + SelInvoLimtRb.Text + "”" + Environment.NewLine + "软件将按照发票限额自动调整商品行的顺序！" + Environment.NewLine + "当前模式可能会自动调整清单的商品行顺序！" + Environment.NewLine + "确定选择此模式？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Cancel)
            {
                SelInvoLimtRb.Checked = false;
                SelExcelSeqRb.Checked = true;
                return;
            }
            UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoRowsOutMode", "InvoLimit");
            gInvoOutMode = EnumInvoOutMode.SEL_INVO_LIMIT;
            // In limit mode the XML format is forced and the format choice is locked by disabling
            // its group.
            SelXmlFormatRb.Checked = true;
            ExportInvoFormatSelGb.Enabled = false;
        }
        /// <summary>
        /// 取消选中时确认，生成发票文件时将不再检查开票人员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkPersonInfo_cb_MouseClick(object sender, MouseEventArgs e)
        {
            // When a click unchecks the box, Checked is already false by the time this runs.
            // Cancel restores it, and re-checking it asks nothing.
            if (ChkPersonInfo_cb.Checked == false)
            {
                DialogResult dr = MessageBoxEx.Show(this,"若取消“生成发票文件时检查人员信息”功能，软件在生成发票文件时无法自动检测开票人员信息是否缺失！" + Environment.NewLine + Environment.NewLine + "确定取消？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Cancel)
                {
                    ChkPersonInfo_cb.Checked = true;
                    return;
                }
            }
        }

        private void ChgInvoFileSaveBtn_Click(object sender, EventArgs e)
        {
            // The text box changes only when SelectPath returns a non-empty path; an empty result
            // keeps the current value.
            string strPath = SelectPath("选择发票文件保存/导入文件路径");
            if (!string.IsNullOrEmpty(strPath))
            {
                InvoFileSavePath_tb.Text = strPath;
            }
        }

        private void InvoFileSavePathSet_btm_Click(object sender, EventArgs e)
        {
            // Three settings are saved in order: the checkbox as "True"/"False" and the two paths
            // trimmed. The first failed write skips the rest and shows the failure message.
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "CreateInvoFileByBuyerName", this.SelCreateNewInvoFile_cb.Checked.ToString()) && 
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileDefaultPath", this.InvoFileSavePath_tb.Text.Trim()) && 
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoImpResPath", this.ImpResPathTb.Text.Trim()))
            {
                MessageBoxEx.Show(this,"保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this,"保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
