/*
 * Handles the settings controls of the multi-buyer invoice form and writes each choice to the XML
 * config through UpdateXmlNodeVal or SaveCfgVal. Text boxes that drive a lookup or an auto-save do
 * not act on every keystroke: their TextChanged handlers reset a shared counter and start a timer,
 * and the timer acts once the counter passes its limit. Both tax-code lookup timers share
 * QryProdTaxCodeDelay and the single QueryProdTaxCodeForm popup, which each one creates, positions
 * under its own input and disposes when that input is empty or nothing matches. Options that
 * change how imported rows are read call ClearImpInvoList, so the user must import again. Handlers
 * check fInitializing so that filling controls while settings load does not save values or clear
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MessageBoxExHelper;
using SQLiteUtil;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    /// <summary>
    /// 软件设定页、更多设定页，以及首页的税收编码版本号、发票限额和选项设定
    /// </summary>
    public partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// </summary>
        private void timer6_Tick(object sender, EventArgs e)
        {
            // Counts ticks since the last edit of Ssflmc_lb; TextChanged resets the counter to 0,
            // so the lookup runs only on the eleventh tick after typing pauses.
            if (++QryProdTaxCodeDelay > 10)
            {
                // Stops the timer and resets the counter before anything else, so each pause in
                // typing triggers at most one lookup.
                timer6.Stop();
                QryProdTaxCodeDelay = 0;
                if (Ssflmc_lb.Text.Trim().Length == 0)
                {
                    // An empty name means there is nothing to search, so any open popup is
                    // disposed instead of being left showing stale results.
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    return;
                }
                // Builds a new popup only when none exists or the last one was disposed; otherwise
                // the existing popup is reused and its results are replaced.
                if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                {
                    QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                    // Making the form the owner keeps the popup in front of it, and ShowInTaskbar
                    // false keeps it from showing as a separate window.
                    QueryProdTaxCodeForm.Owner = this;
                    QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                    // Converts the input's top-left corner to screen coordinates and adds its
                    // height, so the popup opens just below the name input.
                    Point locpt = Ssflmc_lb.PointToScreen(new Point(0, 0));
                    QueryProdTaxCodeForm.Location = new Point(locpt.X, locpt.Y + Ssflmc_lb.Height);
                    QueryProdTaxCodeForm.ShowInTaskbar = false;
                    // The FormClosed handler is attached only when a popup is created, so each
                    // instance gets exactly one subscription.
                    QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                }
                // Searches by tax class name; a true result means at least one match to show.
                if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassName(Ssflmc_lb.Text.Trim()))
                {
                    QueryProdTaxCodeForm.Show();
                    // Gives focus back to the name input so the user can keep typing while the
                    // popup is visible.
                    Ssflmc_lb.Focus();
                }
                else
                {
                    // With no match the popup is closed and disposed, so the next lookup goes
                    // through the creation branch again.
                    QueryProdTaxCodeForm.Close();
                    QueryProdTaxCodeForm.Dispose();
                }
            }
        }

        //默认税收商品类别模糊查询倒计时
        private void SoftSetPageQryTaxCodeTimer_Tick(object sender, EventArgs e)
        {
            // Same debounce as timer6, but it fires on the ninth tick and is driven by
            // DefaultProdCode_tb; it shares QryProdTaxCodeDelay with timer6.
            if (++QryProdTaxCodeDelay > 8)
            {
                SoftSetPageQryTaxCodeTimer.Stop();
                QryProdTaxCodeDelay = 0;
                if (DefaultProdCode_tb.Text.Trim().Length == 0)
                {
                    if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
                    {
                        QueryProdTaxCodeForm.Dispose();
                    }
                    return;
                }
                // Shares the QueryProdTaxCodeForm field with timer6, so whichever input searched
                // last owns the popup and its position.
                if (QueryProdTaxCodeForm == null || QueryProdTaxCodeForm.IsDisposed)
                {
                    QueryProdTaxCodeForm = new QryFormHelper.FormQueryProdTaxCode();
                    QueryProdTaxCodeForm.Owner = this;
                    QueryProdTaxCodeForm.StartPosition = FormStartPosition.Manual;
                    Point locpt = DefaultProdCode_tb.PointToScreen(new Point(0, 0));
                    QueryProdTaxCodeForm.Location = new Point(locpt.X, locpt.Y + DefaultProdCode_tb.Height);
                    QueryProdTaxCodeForm.ShowInTaskbar = false;
                    QueryProdTaxCodeForm.FormClosed += new FormClosedEventHandler(QueryProdTaxCodeForm_FormClosed);
                }
                // Searches by tax class code rather than by name, matching what is typed into
                // DefaultProdCode_tb.
                if (QueryProdTaxCodeForm.QryProdTaxCodeByTaxClassCode(DefaultProdCode_tb.Text.Trim()))
                {
                    QueryProdTaxCodeForm.Show();
                    DefaultProdCode_tb.Focus();
                }
                else
                {
                    QueryProdTaxCodeForm.Close();
                    QueryProdTaxCodeForm.Dispose();
                }
            }
        }

        private void EnSplitSingleProdPriceOvLimitCb_MouseClick(object sender, MouseEventArgs e)
        {
            // MouseClick is raised after the check box has toggled, so Checked already holds the
            // new state.
            if(EnSplitSingleProdPriceOvLimitCb.Checked==true)
            {
                this.AllowSlpitPordCnt2DecimalCb.Enabled = true;
                string xmlcontent;
                // Restores the dependent options from the saved config rather than from the
                // controls, so unsaved changes to them are dropped.
                xmlcontent= GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCnt");
                if (xmlcontent=="True")
                {
                    this.AllowSlpitPordCnt2DecimalCb.Checked = true;
                    int DotCot = 1;
                    this.GoogsCntDotCntCb.Enabled = true;
                    // If the saved value is missing, DotCot stays 1; if it is present but not a
                    // number, TryParse sets it to 0 and index 0 is selected.
                    xmlcontent =  GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCntDotCnt");
                    if (xmlcontent.Trim().Length > 0)
                        int.TryParse(xmlcontent, out DotCot);
                    this.GoogsCntDotCntCb.SelectedIndex = DotCot;
                }
                else
                    this.AllowSlpitPordCnt2DecimalCb.Checked = false;
            }
            else
            {
                // Turning off price splitting disables both dependent controls but keeps their
                // checked state and selection.
                this.AllowSlpitPordCnt2DecimalCb.Enabled = false;
                this.GoogsCntDotCntCb.Enabled = false;
            }
        }

        // 选择自动填充最后一个单位时，设置下拉列表可用
        private void AllowSlpitPordCnt2DecimalCb_MouseClick(object sender, MouseEventArgs e)
        {
            if (AllowSlpitPordCnt2DecimalCb.Checked)
            {
                GoogsCntDotCntCb.Enabled = true;
                int FillStyle = 1; //默认0保留4为小数,1保留6位，2保留8位

                GoogsCntDotCntCb.Enabled = true;
                // A stored "2" selects index 2; an empty value keeps the default 1.
                string valret = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCntDotCnt");
                if (valret.Trim().Length > 0)
                {
                    int.TryParse(valret, out FillStyle);
                }
                GoogsCntDotCntCb.SelectedIndex = FillStyle;
            }
            else
            {
                // Index -1 clears the selection, and the save button then writes "-1" as
                // SplitProdCntDotCnt.
                GoogsCntDotCntCb.SelectedIndex = -1;
                GoogsCntDotCntCb.Enabled = false;
            }
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // Decimal splitting needs a selected precision; Text is empty when SelectedIndex is
            // -1.
            if (AllowSlpitPordCnt2DecimalCb.Checked && GoogsCntDotCntCb.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(this, "请选择拆分商品数量时商品数量的小数点位数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The other three keys are written only after SplitProdAmnt is stored, and the success
            // message depends only on that first write.
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdAmnt", EnSplitSingleProdPriceOvLimitCb.Checked.ToString()))
            {
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCnt", AllowSlpitPordCnt2DecimalCb.Checked.ToString());
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCntDotCnt", GoogsCntDotCntCb.SelectedIndex.ToString());
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AllowChgProdPrice", AllowChgProdPriceCb.Checked.ToString());
                MessageBoxEx.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Validation runs only when a default code is in use; with the box unchecked, whatever
            // is in DefaultProdCode_tb is still saved as is.
            if (SelDefaultProdCode_cb.Checked)
            {
                if (DefaultProdCode_tb.Text.Trim().Length == 0)
                {
                    MessageBoxEx.Show(this, "软件已勾选默认税收分类编码，但未填写默认的税收分类编码！\r\n请填写正确的税收分类编码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Ssflmc_lb showing "***" is treated as a sign that the entered code is not valid,
                // so the user must confirm before saving.
                if (Ssflmc_lb.Text.Trim() == "***")
                {
                    DialogResult dr = MessageBoxEx.Show(this, "检测到填写默认的税收分类编码错误！\r\n是否继续保存？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // Only Yes continues; No and Cancel both abort the save.
                    if (dr == DialogResult.No || dr == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            //保存默认的商品税收分类编码
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelDefaultProdCode", SelDefaultProdCode_cb.Checked ? "Y" : "N")
                && UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "DefaultProdCode", DefaultProdCode_tb.Text.Trim()))
            {
                MessageBoxEx.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 软件税率设置保存按钮
        private void slv_yhzc_btm_Click(object sender, EventArgs e)
        {
            // Checks run in order and each failure returns before anything is written, so a
            // partial save happens only if a later XML write fails.
            if( SelSingleSlv_cb.Checked && SoftSelSlv_cb.Text.Trim().Length == 0 ) 
            {
                MessageBoxEx.Show(this, "软件已勾选单一税率，但未填选税率值！" + Environment.NewLine + "请选择合适的税率！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Switches to the software settings tab so the empty tax rate box is in view.
                tabControl1.SelectedTab = SoftSetPage;
                return;
            }

            // A 0% rate needs a zero-rate type; the type box is enabled only for 0% by
            // SoftSelSlv_cb_SelectionChangeCommitted.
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
            // The mismatch check applies only when the zero-rate type is 免税 or 不征税 and a policy
            // type is chosen; for example 免税 with policy 不征税 asks for confirmation, while matching
            // values save without a prompt.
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


            string tmpItemVal = SelSingleSlv_cb.Checked ? "Y" : "N";

            // Rate settings are written first; the preferential-policy keys are written only if
            // all three succeed, and any failed write falls through to the failure message.
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelSingleSlv", tmpItemVal) && 
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SoftSelSlvVal", SoftSelSlv_cb.Text) && 
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "LsvBs", lsvbs_cb.Text) )
            {
                if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "Sfsyyhzc", SfsyyhzcChkb.Checked.ToString()) && 
                    UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "Yyhzclx", YyhzclxComb.Text))
                {
                    MessageBoxEx.Show(this,"保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns here so the failure message below is reached only when some write
                    // fails.
                    return;
                }
            }
 
            MessageBoxEx.Show(this,"保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        /// <summary>
        /// 模糊查询商品名称或者名称编码
        /// </summary>
        private void DefaultProdCode_tb_TextChanged(object sender, EventArgs e)
        {
            // Skips the lookup while settings are being loaded into the box.
            if (fInitializing)
            {
                return;
            }

             // Each keystroke restarts the count, so SoftSetPageQryTaxCodeTimer_Tick runs the
             // query only after typing pauses.
             QryProdTaxCodeDelay = 0;
             SoftSetPageQryTaxCodeTimer.Enabled = true;
             SoftSetPageQryTaxCodeTimer.Start();

        }

        /// <summary>
        /// 商品编码输入框输入的文字超过19个时提示
        /// </summary>
        /// <param name="sender">商品编码输入框</param>
        private void DefaultProdCode_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Checks the text before the pressed key is added, so the warning shows when a key is
            // pressed while the box already holds more than 19 characters; e.Handled is not set,
            // so the key is still accepted.
            if (DefaultProdCode_tb.Text.Trim().Length > 19)
            {
                MessageBoxEx.Show(this,"商品税收分类编码不能超过19位！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

       private void DefaultProdCode_tb_KeyUp(object sender, KeyEventArgs e)
       {

       }

        /// <summary>
        /// 使能商品编码输入框
        /// </summary>
        private void SelDefaultProdCode_cb_CheckedChanged(object sender, EventArgs e)
        {
            // The code box and the name input are enabled together, so neither lookup can be
            // started while default codes are off.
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

        private void Ssflmc_lb_TextChanged(object sender, EventArgs e)
        {
            // Same load guard as DefaultProdCode_tb_TextChanged, but this input drives timer6 and
            // the lookup by name.
            if (fInitializing)
                return;
            QryProdTaxCodeDelay = 0;
            this.timer6.Enabled = true;
            this.timer6.Start();
            return;
        }

        /// <summary>
        /// </summary>
        private void SfsyyhzcChkb_MouseClick(object sender, MouseEventArgs e)
        {
            // Unchecking clears the policy type, so saving then writes an empty Yyhzclx; checking
            // only enables the box.
            if (SfsyyhzcChkb.Checked == false)
            {
                YyhzclxComb.Text = "";
            }
            YyhzclxComb.Enabled = SfsyyhzcChkb.Checked;
        }

        private void ChgInvoFileSaveBtn_Click(object sender, EventArgs e)
        {
            string strPath = SelectPath("选择发票文件保存/导入文件路径");
            // A null or empty result from SelectPath leaves the current path unchanged.
            if (!string.IsNullOrEmpty(strPath))
            {
                InvoFileSavePathTb.Text = strPath;
            }
        }

        private void InvoFileSavePathSet_btm_Click(object sender, EventArgs e)
        {
            // The import result path is written only if the default invoice path is stored first.
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileDefaultPath", this.InvoFileSavePathTb.Text.Trim()) && 
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoImpResPath", this.ImpResPathTb.Text.Trim()))
            {
                MessageBoxEx.Show(this,"保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this,"保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ProdCntMultiPriceAndAmntMistakeCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Updates TailDif as soon as a choice is committed; if the text is not a decimal,
            // TryParse sets it to 0.
            Decimal.TryParse(ProdCntMultiPriceAndAmntMistakeCb.Text, out TailDif);
        }


        #region 软件设定页
        /// <summary>
        /// Excel清单模板：使用默认模板
        /// </summary>
        private void SelDefaultExcelType_Click(object sender, EventArgs e)
        {
            // Stores SelExcelType immediately, without a save button.
            SaveCfgVal("SelExcelType", "dafault");
        }

        /// <summary>
        /// Excel清单模板：使用自定义格式（在“更多设定”页选择各项所在的列）
        /// </summary>
        private void SelUserExcelTypeRb_MouseClick(object sender, MouseEventArgs e)
        {
            SaveCfgVal("SelExcelType", "user");
        }

        private void SelUserExcelTypeRb_CheckedChanged(object sender, EventArgs e)
        {
            // The user-defined column settings can be edited only while the custom template option
            // is checked.
            UserDefXlsSeqNoCfgGb.Enabled = SelUserExcelTypeRb.Checked;
        }

        /// <summary>
        /// Excel价格为含税价或未税价；切换后已导入的发票列表需重新导入
        /// </summary>
        private void HasTaxInputExcelRb_MouseClick(object sender, MouseEventArgs e)
        {
            SaveImportTaxMode(true);
        }

        private void NoHasTaxInputExcelRb_MouseClick(object sender, MouseEventArgs e)
        {
            SaveImportTaxMode(false);
        }

        private void SaveImportTaxMode(bool fIncTax)
        {
            // The imported list is cleared only when the tax-inclusive mode really changes, so
            // clicking the already-selected radio keeps it.
            if (fIncTaxImport != fIncTax)
            {
                ClearImpInvoList();
            }
            // The field is updated after the comparison, so the check above sees the old mode.
            fIncTaxImport = fIncTax;
            SaveCfgVal("IsHsImport", fIncTax ? "Y" : "N");
        }

        /// <summary>
        /// 发票类型：电子发票
        /// </summary>
        private void zzs_dzfp_MouseClick(object sender, EventArgs e)
        {
            // Both invoice type radios share this handler; the saved value always comes from
            // SelEleInvoRb, so either click writes "dzfp" or "zzfp" correctly.
            ApplyInvoType();
            SaveCfgVal("fplx", SelEleInvoRb.Checked ? "dzfp" : "zzfp");
        }

        /// <summary>
        /// 发票类型：纸质发票
        /// </summary>
        private void zzs_zzfp_MouseClick(object sender, EventArgs e)
        {
            zzs_dzfp_MouseClick(sender, e);
        }

        /// <summary>
        /// 收购标志：收购发票（首页显示“收购”）
        /// </summary>
        private void SgfpRb_MouseClick(object sender, MouseEventArgs e)
        {
            // One assignment sets the home page label's visibility and the purchase settings
            // group's enabled state from the same flag.
            SgbzLab.Visible = SgfpSettingGb.Enabled = SgfpRb.Checked;
            SaveCfgVal("PurchFlag", SgfpRb.Checked.ToString());
        }

        private void PtfpRb_MouseClick(object sender, MouseEventArgs e)
        {
            // Shares the purchase handler; it reads SgfpRb.Checked, so clicking the ordinary radio
            // saves False and hides the label.
            SgfpRb_MouseClick(sender, e);
        }

        /// <summary>
        /// 收购发票设定：复核人、收款人同步为销售方名称
        /// </summary>
        private void SgfpSettingBtn_Click(object sender, EventArgs e)
        {
            // The reviewer and payee flags are saved together; the payee flag is written only if
            // the reviewer flag is stored first.
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SgfpFhrEqXfmc", SgfpFhrrEqXsfmcCb.Checked.ToString()) &&
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SgfpSkrEqXfmc", SgfpSkrEqXsfmcCb.Checked.ToString()))
            {
                MessageBoxEx.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 征税标志：普通征税、减按征税、差额征税，首页显示所选的征税标志
        /// </summary>
        private void hsbz_output_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 and -1 (no selection) both show "普通征收"; any other index shows the combo
            // text.
            label41.Text = ZsbzCb.SelectedIndex <= 0 ? "普通征收" : ZsbzCb.Text;
            // While loading, the label is still updated but the index is not saved back.
            if (!fInitializing)
            {
                SaveCfgVal("Zsbz", ZsbzCb.SelectedIndex.ToString());
            }
        }

        /// <summary>
        /// 电子发票红字/蓝字：红字发票时首页显示“红字发票”
        /// </summary>
        private void RedFontInvo_rb_CheckedChanged(object sender, EventArgs e)
        {
            // Runs for both user clicks and programmatic changes, so the label follows the radio
            // even when the choice is undone in the click handler.
            RedFontInvoLab.Visible = RedFontInvo_rb.Checked;
        }

        private void RedFontInvo_rb_MouseClick(object sender, MouseEventArgs e)
        {
            // Cancelling the prompt checks the blue radio, so RedInvo is saved as False and the
            // label is hidden through CheckedChanged.
            if (RedFontInvo_rb.Checked && MessageBoxEx.Show(this, "红字发票的商品行将以负数数量和金额生成发票文件！\r\n确定选择红字发票？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                BlueFontInvo_rb.Checked = true;
            }
            SaveCfgVal("RedInvo", RedFontInvo_rb.Checked.ToString());
        }

        private void BlueFontInvo_rb_MouseClick(object sender, MouseEventArgs e)
        {
            SaveCfgVal("RedInvo", RedFontInvo_rb.Checked.ToString());
        }

        /// <summary>
        /// 清单输出模式：按Excel中商品行的顺序输出
        /// </summary>
        private void SelExcelSeqRb_Click(object sender, EventArgs e)
        {
            // Clicking the mode that is already selected does nothing, so no prompt appears and
            // nothing is written.
            if (gInvoOutMode == EnumInvoOutMode.SEL_EXCEL_SEQ)
            {
                return;
            }
            if (MessageBoxEx.Show(this, "当前选择的是“" + SelExcelSeqRb.Text + "”" + Environment.NewLine + "软件将按照Excel中商品行的排序进行输出！" + Environment.NewLine + "确定选择此模式？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                // On cancel the other radio is checked again and gInvoOutMode keeps its old value,
                // so UI and mode stay in step.
                SelInvoLimtRb.Checked = true;
                return;
            }
            // The result of this write is not checked; the in-memory mode changes even if the
            // config is not updated.
            UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoRowsOutMode", "ExcelOder");
            gInvoOutMode = EnumInvoOutMode.SEL_EXCEL_SEQ;
        }

        /// <summary>
        /// 清单输出模式：按发票限额调整商品行的顺序，节省发票
        /// </summary>
        private void SelInvoLimtRb_Click(object sender, EventArgs e)
        {
            // Mirror of SelExcelSeqRb_Click: same early return, cancel restores the Excel order
            // radio, and otherwise InvoLimit is stored.
            if (gInvoOutMode == EnumInvoOutMode.SEL_INVO_LIMIT)
            {
                return;
            }
            if (MessageBoxEx.Show(this, "当前选择的是“" + SelInvoLimtRb.Text + "”" + Environment.NewLine + "软件将按照发票限额自动调整商品行的顺序！" + Environment.NewLine + "当前模式可能会自动调整清单的商品行顺序！" + Environment.NewLine + "确定选择此模式？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                SelExcelSeqRb.Checked = true;
                return;
            }
            UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoRowsOutMode", "InvoLimit");
            gInvoOutMode = EnumInvoOutMode.SEL_INVO_LIMIT;
        }

        /// <summary>
        /// 强制取消清单：每张发票最多8行，不附销货清单
        /// </summary>
        private void WithoutInvoListCb_MouseClick(object sender, MouseEventArgs e)
        {
            // The flag is inverted: a checked box stores "N" for AppendList.
            SaveCfgVal("AppendList", WithoutInvoListCb.Checked ? "N" : "Y");
        }

        /// <summary>
        /// 单一税率、零税率类型或优惠政策改变后，已导入的发票列表需重新导入
        /// </summary>
        private void SoftSelSlv_cb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Any committed rate choice clears the imported list, even when the same rate is
            // chosen again.
            ClearImpInvoList();
            if (SoftSelSlv_cb.Text.Trim() == "0%")
            {
                lsvbs_cb.Enabled = true;
            }
            else
            {
                // Leaving 0% clears and locks the zero-rate type, so the 0% check in
                // slv_yhzc_btm_Click cannot be failed by a leftover value.
                lsvbs_cb.Text = "";
                lsvbs_cb.Enabled = false;
            }
        }

        private void lsvbs_cb_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Skips clearing while loading, since setting the value during load also raises this
            // event.
            if (!fInitializing)
            {
                ClearImpInvoList();
            }
        }

        private void SelSingleSlv_cb_MouseClick(object sender, MouseEventArgs e)
        {
            // One click enables or disables both the rate combo and the rate panel, then clears
            // the imported list.
            SoftSelSlv_cb.Enabled = SlvSetPanel.Enabled = SelSingleSlv_cb.Checked;
            ClearImpInvoList();
        }

        /// <summary>
        /// 修改导入结果/回写文件路径（自动监测中时改为监测新的路径）
        /// </summary>
        private void ChgImpResPathBtn_Click(object sender, EventArgs e)
        {
            string path = SelectPath("选择导入结果/回写文件路径");
            // Nothing happens on cancel or when the same folder is chosen again.
            if (!string.IsNullOrEmpty(path) && ImpResPathTb.Text != path)
            {
                ImpResPathTb.Text = path;
                // The listener is restarted only if it is running, so the new path takes effect
                // without starting monitoring that was off.
                if (FileListener != null)
                {
                    StopImpResFileListener();
                    StartImpResFileListener();
                }
            }
        }

        /// <summary>
        /// 综合选项保存
        /// </summary>
        private void OtherSettingBtn_Click(object sender, EventArgs e)
        {
            // Builds all options first and writes them one by one; the write stops at the first
            // failure, so keys already written keep their new values.
            Dictionary<string, string> otherCfg = new Dictionary<string, string>
            {
                { "ChkPersonInfo", ChkPersonInfo_cb.Checked.ToString() },
                { "ExpMultiXmlFile", (!SingleXmlFileCb.Checked).ToString() },
                { "AllowProdCntNull", AllowGoodsCntEmptyCb.Checked.ToString() },
                { "AllowProdPriceNull", AllowGoodsPriceEmptyCb.Checked.ToString() },
                { "CntMultiPriceAndAmntDiff", ProdCntMultiPriceAndAmntMistakeCb.Text },
                { "ProdAmntForce2DecPoint", ProdAmntForce2DecPointCb.Checked.ToString() },
                { "JumpOilCodeTaxTip", JumpOilCodeTaxTipCb.Checked.ToString() },
                { "EleListCanOv2k", EleListCanOv2kCb.Checked.ToString() },
                { "InvoFileAddCustName", MultXmlFileAddCustNameCb.Checked.ToString() },
                { "AutoSaveBuyerInfo", AutoSaveSellerInfoCb.Checked.ToString() },
                { "FindPcByProdName", AutoSetProdCodeByProdNameCb.Checked.ToString() },
                { "AppendList", WithoutInvoListCb.Checked ? "N" : "Y" },
            };
            foreach (KeyValuePair<string, string> cfg in otherCfg)
            {
                if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", cfg.Key, cfg.Value))
                {
                    MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            MessageBoxEx.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 首页：税收编码版本号与发票限额
        private void bmbbhSdff_LinkLab_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed address through OpenUrl and passes the message to show if it cannot be
            // opened.
            OpenUrl(@"https://mp.weixin.qq.com/s/d_g9y8Sa7ZrSrTqJRjiwCQ", "链接打开失败！");
        }

        /// <summary>
        /// 税收分类编码版本号：停止输入后自动保存
        /// </summary>
        private void bmbbh_tb_TextChanged(object sender, EventArgs e)
        {
            if (fInitializing)
            {
                return;
            }
            // Restarts the count on each edit, so the version number is saved only after typing
            // stops.
            SaveGoodsTaxCodeDly = 0;
            timer4.Start();
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
            // Saves on the sixteenth tick after the last edit; the counter is reset and the timer
            // stopped before writing, so each pause writes once.
            if (++SaveGoodsTaxCodeDly > 15)
            {
                SaveGoodsTaxCodeDly = 0;
                timer4.Stop();
                if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ssbmbbh", BmbbhTb.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "税收分类编码版本号自动保存出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 发票限额名称：预设限额填写其金额并锁定，“自定义”时可输入
        /// </summary>
        private void FpXeMcCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string xeVal;
            // A preset name found in FpxeDic fills its amount and locks the box; any other item,
            // such as the custom entry, unlocks and clears it for typing.
            if (FpXeMcCb.SelectedItem != null && FpxeDic.TryGetValue(FpXeMcCb.SelectedItem.ToString(), out xeVal))
            {
                FpxeValTb.Text = xeVal;
                FpxeValTb.Enabled = false;
            }
            else
            {
                FpxeValTb.Enabled = true;
                FpxeValTb.Text = "";
                FpxeValTb.Focus();
            }
        }

        /// <summary>
        /// 发票限额只能输入数字和小数点
        /// </summary>
        private void FpxeValTb_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox xeTb = (TextBox)sender;
            decimal val;
            // Allows only digits, backspace (character 8) and '.', and blocks every other key.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            else if (e.KeyChar == '.')
            {
                // A '.' is blocked in an empty box; otherwise the current text plus ".0" must
                // parse, so "12" gives "12.0" and the dot is allowed, while "12.5" gives "12.5.0"
                // and a second dot is blocked.
                e.Handled = xeTb.Text.Length == 0 || !decimal.TryParse(xeTb.Text + ".0", out val);
            }
        }

        /// <summary>
        /// 发票限额改变：停止输入后自动保存（生成开票文件时按当前的发票限额拆分发票）
        /// </summary>
        private void FpxeValTb_TextChanged(object sender, EventArgs e)
        {
            if (fInitializing)
            {
                return;
            }
            // Copies the home page amount into the more-settings box so both show the same limit,
            // then restarts the auto-save count.
            FpLxXeTb.Text = FpxeValTb.Text;
            SaveInvoMaxAmntDly = 0;
            timer10.Start();
        }

        private void timer10_Tick(object sender, EventArgs e)
        {
            // Same sixteen-tick debounce as timer4, writing fpxe from FpxeValTb.
            if (++SaveInvoMaxAmntDly > 15)
            {
                SaveInvoMaxAmntDly = 0;
                timer10.Stop();
                if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fpxe", FpxeValTb.Text.Trim()))
                {
                    MessageBoxEx.Show(this, "发票限额自动保存出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 更多设定页的发票限额：保存后首页的发票限额同时改变
        /// </summary>
        private void FpLxXeSetBtn_Click(object sender, EventArgs e)
        {
            decimal xe;
            // Rejects text that is not a number and any amount of zero or below, for example "0"
            // or "-5".
            if (!decimal.TryParse(FpLxXeTb.Text.Trim(), out xe) || xe <= 0)
            {
                MessageBoxEx.Show(this, "请填写正确的发票限额（单张发票可以开具的最大不含税金额）！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting FpxeValTb.Text raises its TextChanged, which restarts timer10; the timer is
            // stopped right after, because the value is saved at once below.
            FpxeValTb.Text = FpLxXeTb.Text.Trim();
            SelFpXeMc(FpXeMcCb, FpxeValTb);
            timer10.Stop();
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fpxe", FpxeValTb.Text.Trim()))
            {
                MessageBoxEx.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 更多设定页
        private void BakupDbBtn_Click(object sender, EventArgs e)
        {
            // Backup, restore, config backup and update checks are done by shared helpers that get
            // this form as their owner window.
            BakupDb(this);
        }

        private void RecoveryDbBtn_Click(object sender, EventArgs e)
        {
            RecoveryDb(this);
        }

        private void SysCfgBakBtn_Click(object sender, EventArgs e)
        {
            SysCfgBak(this);
        }

        private void SysCfgRestoreBtn_Click(object sender, EventArgs e)
        {
            SysCfgRestore(this);
        }

        private void CheckUpdateBtn_Click(object sender, EventArgs e)
        {
            CheckUpdate();
        }
        #endregion
    }
}
