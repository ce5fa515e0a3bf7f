/*
 * Loads an Excel product list into the invoice preview grid on a background worker, checks it, and
 * can fill in missing tax classification codes from a remote batch service. InputExcelDoWork reads
 * the workbook through ExcelHelp into a DataTable. In user-defined mode it first projects the
 * chosen columns into an eight-column layout. It accepts only 8 or 13 columns and binds the table
 * to InvoProdListPrevDgv with one added leading column and four hidden trailing ones. It then runs
 * CheckListMsgValid. When code lookups fail, a UI-thread dialog may start BatchQryCodeFromServ,
 * which writes codes into grid rows listed in InvoPrevDgvNoList. The methods share
 * CurProdListChkRes, fGetProdCodeFail, fLiteModeExcelFile and the remaining-quota counter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EleInvoiceListHelper;
using ExcelHelper;
using Loading;
using MessageBoxExHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static EleInvoicePrint.EleInvoiceConfigHelper;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// DoWork handler: e.Argument must carry the Excel path, since ToString is called on it
        /// directly.
        /// </summary>
        public void InputExcelDoWork(object sender, DoWorkEventArgs e)
        {
            string excelPath = e.Argument.ToString();

            int InvoDgvRows = 0; //导入发票单条数量
            // The import totals are reset at the start of every run so figures from an earlier
            // file don't carry into this one.
            gTotalImpNoTaxAmnt = 0;
            gTotalImpIncTaxAmnt = 0;
            gTotalImpTaxAmnt = 0;

            ExcelHelp ExlHlp;
            try
            {
                // If the helper can't be created, the error is shown on the UI thread through
                // Invoke and the status text is cleared before giving up.
                ExlHlp = new ExcelHelp();
            }
            catch (Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    MessageBoxEx.Show(this, ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OpTipsLabTssl.Text = "";
                }));
                return;
            }
            DataTable dt = new DataTable();
            try
            {
                // Any read failure aborts the import with an "import failed" status; nothing has
                // been bound to the grid yet at this point.
                dt = ExlHlp.ExcelToTable(excelPath);
            }
            catch (Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    MessageBoxEx.Show(this, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OpTipsLabTssl.Text = "导入失败！";
                }));
                return;
            }
            if (dt == null)
            {
                MessageBoxEx.Show(this, "未导入有效数据！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OpTipsLabTssl.Text = "未导入有效数据！";
                return;
            }
            this.InvoProdListPrevDgv.Visible = false;
            this.InvoProdListPrevDgv.ScrollBars = ScrollBars.None;
            // User-defined layout: each column combo box holds an Excel column index, and a
            // selected index equal to UserDefExcelHeadCol.Length is the "do not import" entry.
            if (this.SelUserExcelType.Checked)
            {
                // The sheet needs more than UserXlsMaxColNo columns; for example, a value of 9
                // requires at least 10. The message names the configured and actual last columns
                // by their UserDefExcelHeadCol labels.
                if (dt.Columns.Count < this.UserXlsMaxColNo + 1)
                {
                    MessageBoxEx.Show(this, "请确认选择的Excel清单文件是否正确或软件中的列号设定是否正确\r\n软件设定的列号最大为“ " + UserDefExcelHeadCol[this.UserXlsMaxColNo] + "”，实际导入的Excle文件只有“" + UserDefExcelHeadCol[dt.Columns.Count - 1] + "”列", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dt.Dispose();
                    ExlHlp.Dispose();
                    this.OpTipsLabTssl.Text = "";
                    return;
                }
                try
                {
                    // Slots 0 to 7 receive the source column for each output column in order; the
                    // remaining slots stay 0 and only matter to the Contains checks below.
                    int[] TmpDgvColArr = new int[100];
                    TmpDgvColArr[0] = ColNoCB_spmc.SelectedIndex;
                    TmpDgvColArr[1] = ColNoCB_ggxh.SelectedIndex;
                    // For a "do not import" choice, a blank column is appended and its index is
                    // used instead. The Contains check rejects the file if an already mapped slot
                    // points at that new index, because two fields would then share one column.
                    if (TmpDgvColArr[1] == UserDefExcelHeadCol.Length) //如果选择了“不导入”的列;在当前列之后新增空列
                    {
                        dt.Columns.Add("规格_tmp");
                        if (TmpDgvColArr.Contains(dt.Columns.Count - 1))
                        {
                            MessageBoxEx.Show(this, "导入失败！\r\n所选的Excel文件表头不符合自定格式！\r\n请确认！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        TmpDgvColArr[1] = dt.Columns.Count - 1;
                    }
                    TmpDgvColArr[2] = ColNoCB_dw.SelectedIndex;
                    if (TmpDgvColArr[2] == UserDefExcelHeadCol.Length)
                    {
                        dt.Columns.Add("单位_tmp");
                        if (TmpDgvColArr.Contains(dt.Columns.Count - 1))
                        {
                            MessageBoxEx.Show(this, "导入失败！\r\n所选的Excel文件表头不符合自定格式！\r\n请确认！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        TmpDgvColArr[2] = dt.Columns.Count - 1;
                    }
                    TmpDgvColArr[3] = ColNoCB_sl.SelectedIndex;
                    if (TmpDgvColArr[3] == UserDefExcelHeadCol.Length)
                    {
                        dt.Columns.Add("数量_tmp");
                        if (TmpDgvColArr.Contains(dt.Columns.Count - 1))
                        {
                            MessageBoxEx.Show(this, "导入失败！\r\n所选的Excel文件表头不符合自定格式！\r\n请确认！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        TmpDgvColArr[3] = dt.Columns.Count - 1;
                    }
                    TmpDgvColArr[4] = ColNoCB_dj.SelectedIndex;
                    if (TmpDgvColArr[4] == UserDefExcelHeadCol.Length)
                    {
                        dt.Columns.Add("单价_tmp");
                        if (TmpDgvColArr.Contains(dt.Columns.Count - 1))
                        {
                            MessageBoxEx.Show(this, "导入失败！\r\n所选的Excel文件表头不符合自定格式！\r\n请确认！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        TmpDgvColArr[4] = dt.Columns.Count - 1;
                    }
                    // Slot 5 has no blank-column fallback, so its selection must name an existing
                    // column, or the lookup in ToTable below throws into the catch.
                    TmpDgvColArr[5] = ColNoCB_je.SelectedIndex;
                    TmpDgvColArr[6] = ColNoCB_slv.SelectedIndex;
                    if (TmpDgvColArr[6] == UserDefExcelHeadCol.Length)
                    {
                        dt.Columns.Add("税率_tmp");
                        if (TmpDgvColArr.Contains(dt.Columns.Count - 1))
                        {
                            MessageBoxEx.Show(this, "导入失败！\r\n所选的Excel文件表头不符合自定格式！\r\n请确认！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        TmpDgvColArr[6] = dt.Columns.Count - 1;
                    }
                    TmpDgvColArr[7] = ColNoCB_ssflbm.SelectedIndex;
                    if (TmpDgvColArr[7] == UserDefExcelHeadCol.Length)
                    {
                        dt.Columns.Add("税收分类编码_tmp");
                        if (TmpDgvColArr.Contains(dt.Columns.Count - 1))
                        {
                            MessageBoxEx.Show(this, "导入失败！\r\n所选的Excel文件表头不符合自定格式！\r\n请确认！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        TmpDgvColArr[7] = dt.Columns.Count - 1;
                    }
                    fImportingXls = true;
                    DataTable dtShortageCol = new DataTable();
                    // ToTable keeps only the eight mapped columns, in slot order, so the result
                    // always has 8 columns and passes the width check below as a lite file.
                    dt = dt.DefaultView.ToTable(false, new string[]
                    {
                    dt.Columns[TmpDgvColArr[0]].ColumnName,
                    dt.Columns[TmpDgvColArr[1]].ColumnName,
                    dt.Columns[TmpDgvColArr[2]].ColumnName,
                    dt.Columns[TmpDgvColArr[3]].ColumnName,
                    dt.Columns[TmpDgvColArr[4]].ColumnName,
                    dt.Columns[TmpDgvColArr[5]].ColumnName,
                    dt.Columns[TmpDgvColArr[6]].ColumnName,
                    dt.Columns[TmpDgvColArr[7]].ColumnName
                    });
                }
                catch (Exception ex)
                {
                    // Reached for any mapping failure, for example a combo box with no selection,
                    // whose index of -1 makes the column lookup throw.
                    MessageBoxEx.Show(this, "所选的Excel不符合要求！\r\n请确认所选的Excel文件是否符合软件设定的自定义格式！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Only two widths are accepted: 8 columns for the lite template and 13 for the
            // detailed one. Any other count builds a message listing the expected headers and
            // stops.
            if (dt.Columns.Count != 8 && dt.Columns.Count != 13)
            {
                int hdrDispCnt = 0;
                string InvoHeaderFormat = "如果选择精简版Excel模板文件必须有8列，表头顺序为：\r\n";
                foreach (string hdrstr in InvoListDefHeaderNameArr)
                {
                    // Because the counter is pre-incremented, the ninth name triggers the break,
                    // so exactly the first eight header names are joined with "、".
                    if (++hdrDispCnt > 8)
                    {
                        break;
                    }
                    if (hdrDispCnt == 1)
                    {
                        InvoHeaderFormat = InvoHeaderFormat + hdrstr;
                    }
                    else
                    {
                        InvoHeaderFormat = InvoHeaderFormat + "、" + hdrstr;
                    }
                }
                hdrDispCnt = 0;
                InvoHeaderFormat = InvoHeaderFormat + "\r\n如果选择详细版Excel模板文件必须有13列，表头顺序为：\r\n";
                // The second loop joins every name in InvoListDefHeaderNameArr for the detailed
                // template, again with "、" between names.
                foreach (string hdrstr in InvoListDefHeaderNameArr)
                {
                    hdrDispCnt++;
                    if (hdrDispCnt == 1)
                    {
                        InvoHeaderFormat = InvoHeaderFormat + hdrstr;
                    }
                    else
                    {
                        InvoHeaderFormat = InvoHeaderFormat + "、" + hdrstr;
                    }
                }
                InvoHeaderFormat = InvoHeaderFormat + "\r\n";
                MessageBoxEx.Show(this, "选择的Excel文件不符合要求！\r\n当前选择的Excel共有" + dt.Columns.Count + "列!\r\n" + InvoHeaderFormat + "如需下载Excel导入模版文件，请进入软件设定界面进行下载！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dt.Dispose();
                ExlHlp.Dispose();
                this.OpTipsLabTssl.Text = "Excel导入失败";
                return;
            }
            // fLiteModeExcelFile records which template was loaded, for use by later steps.
            if (dt.Columns.Count == 8)
            {
                fLiteModeExcelFile = true;
            }
            else
            {
                fLiteModeExcelFile = false;
            }
            InvoDgvRows = dt.Rows.Count;
            // Binding generates one grid column per table column. Inserting the short-name column
            // at index 0 then shifts every Excel column one place right. That is why the product
            // name is read from cell 1 and, in a lite file, the eighth Excel column (index 7) is
            // read from cell 8.
            this.InvoProdListPrevDgv.DataSource = dt;
            DataGridViewTextBoxColumn dtgvc;
            dtgvc = new DataGridViewTextBoxColumn();
            dtgvc.Name = "spssfl";
            dtgvc.DataPropertyName = "spssfl";
            dtgvc.HeaderText = "税收分类简称";
            InvoProdListPrevDgv.Columns.Insert(0, dtgvc);

            // The count is taken after the insert, so the four hidden columns are appended at the
            // end. For a lite file that is 8 + 1 = 9, placing them at indices 9, 10, 11 and 12.
            int CurExcelLiteColCnt = InvoProdListPrevDgv.ColumnCount;
            dtgvc = new DataGridViewTextBoxColumn();
            dtgvc.Name = "sfxsyhzc";
            dtgvc.DataPropertyName = "sfxsyhzc";
            dtgvc.HeaderText = "使用优惠政策";
            dtgvc.Visible = false;
            InvoProdListPrevDgv.Columns.Insert(CurExcelLiteColCnt, dtgvc);

            CurExcelLiteColCnt++;
            dtgvc = new DataGridViewTextBoxColumn();
            dtgvc.Name = "yhzclx";
            dtgvc.DataPropertyName = "yhzclx";
            dtgvc.HeaderText = "优惠政策类型";
            dtgvc.Visible = false;
            InvoProdListPrevDgv.Columns.Insert(CurExcelLiteColCnt, dtgvc);

            CurExcelLiteColCnt++;
            dtgvc = new DataGridViewTextBoxColumn();
            dtgvc.Name = "lslbs";
            dtgvc.DataPropertyName = "lslbs";
            dtgvc.HeaderText = "零税率标志";
            dtgvc.Visible = false;
            InvoProdListPrevDgv.Columns.Insert(CurExcelLiteColCnt, dtgvc);

            CurExcelLiteColCnt++;
            dtgvc = new DataGridViewTextBoxColumn();
            dtgvc.Name = "se";
            dtgvc.DataPropertyName = "se";
            dtgvc.HeaderText = "税额";
            dtgvc.Visible = false;
            InvoProdListPrevDgv.Columns.Insert(CurExcelLiteColCnt, dtgvc);


            // An empty sheet skips validation and code lookup entirely and goes straight to
            // disposing the helper.
            if (InvoDgvRows > 0)
            {
                // The progress bar runs from 0 to the row count and is reset to 0 before checking
                // starts.
                this.ProcSetpTspb.Maximum = InvoDgvRows;//最大值为DataGridView行数
                this.ProcSetpTspb.Minimum = 0;
                this.ProcSetpTspb.Value = 0;
                this.ProcSetpTspb.Visible = true;
                //开始执行导入进度条
                CurProdListChkRes = new ProdListChkResStruct();
                // The check gets the worker and the event args by ref, and its result replaces the
                // empty struct created on the line above.
                CurProdListChkRes = CheckListMsgValid(this.InputExcelListBgWorker, ref e, false);
                //查询选择项中不存在软件商品编码库的商品，然后进行批量获取编码
                if (CurProdListChkRes.fGetProdCodeFail)
                {
                    // Invoke runs this block on the UI thread and blocks the worker until it
                    // returns, so dialogs and grid edits happen before the worker continues.
                    this.Invoke(new Action(() =>
                    {
                        // With batch lookup disabled, the explanation is shown and the failure
                        // flag from the check stays as it was.
                        if (BatchQryCodeEnCb.Checked == false)
                        {
                            MessageBoxEx.Show(this, "Excel清单中部分商品的税收分类编码未填写且软件匹配失败！\r\n匹配赋码失败的主要原因：\r\n1、该商品编码信息未导入或添加到开票助手软件中！\r\n2、Excel中填写的商品名称和规格与开票助手软件中的商品名称和规格不一致！\r\n3、如需使用自动批量智能赋码功能，请咨询软件服务人员！\r\n请确认以上原因！\r\n如果多次尝试赋码仍然失败，建议手工填写商品编码！", "编码匹配提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
                            return;
                        }
                        if (MessageBoxEx.Show(this, "Excel清单中部分商品的税收分类编码未填写且软件使用本地编码匹配失败！\r\n是否使用自动批量智能赋码功能？\r\n说明：自动批量智能赋码功能为增值功能，非本软件标准功能，具体请咨询软件服务人员！", "编码匹配提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The login dialog is shown only when no login exists yet. The state
                            // is read again after the modal dialog closes, so the batch run
                            // proceeds only if login succeeded during the dialog.
                            if (fBatchQyCodeLoginState == false)
                            {
                                EleInvoiceListHelper.AutoGetTaxCodeForm AgTaxFrm = new EleInvoiceListHelper.AutoGetTaxCodeForm();
                                AgTaxFrm.FormClosed += AutoGetTaxCodeForm_FormClosed;
                                AgTaxFrm.ShowDialog();
                            }
                            if (fBatchQyCodeLoginState)
                            {
                                int seccGetCodeCnt = 0;
                                try
                                {
                                    // If the call throws out of ShowLoading, seccGetCodeCnt keeps
                                    // its initial 0 and the count comparison below treats the run
                                    // as failed.
                                    LoadingHelper.ShowLoading("正在智能编码\r\n请稍等。。。", o =>
                                    {
                                        seccGetCodeCnt = BatchQryCodeFromServ(ref CurProdListChkRes.fProdCodeIsOilTaxCode);
                                    }, null);
                                }
                                catch (Exception ex)
                                {
                                    MessageBoxEx.Show(this, "自动批量智能赋码失败！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                // Success requires a code for every pending row. For example, with
                                // 5 rows in InvoPrevDgvNoList and 4 codes returned, the failure
                                // flag is set again.
                                if (seccGetCodeCnt == InvoPrevDgvNoList.Count)
                                {
                                    CurProdListChkRes.fGetProdCodeFail = false;
                                    CurProdListChkRes.fCurRowProdTaxCodeErr = false;
                                    fGetProdCodeFail = false;
                                    LoadingHelper.ShowLoading("智能编码成功，正在检查编码！\r\n请稍等。。。", o =>
                                    {
                                        // Every row is rescanned. A white code cell whose value
                                        // starts with "10701" is turned SeaGreen and sets
                                        // fGetProdCodeFail back to true, so a fully coded list can
                                        // still report failure.
                                        for (int InvoRow = 0; InvoRow < this.InvoProdListPrevDgv.RowCount; InvoRow++)
                                        {
                                            if (InvoProdListPrevDgv.Rows[InvoRow].Cells[8].Style.BackColor == Color.White)
                                            {
                                                if ((InvoProdListPrevDgv.Rows[InvoRow].Cells[8].Value == null ? "" : InvoProdListPrevDgv.Rows[InvoRow].Cells[8].Value.ToString().Trim()).StartsWith("10701")) //含油税金编码设置为绿色提醒
                                                {
                                                    InvoProdListPrevDgv.Rows[InvoRow].Cells[8].Style.BackColor = Color.SeaGreen;
                                                    fGetProdCodeFail = true;
                                                }
                                            }
                                        }
                                    }, null);
                                    return;
                                }
                                else
                                {
                                    // Partial success, a declined prompt or a missing login all
                                    // leave CurProdListChkRes.fGetProdCodeFail set to true.
                                    CurProdListChkRes.fGetProdCodeFail = true;
                                    return;
                                }
                            }
                            else
                            {
                                CurProdListChkRes.fGetProdCodeFail = true;
                                return;
                            }
                        }
                        else
                        {
                            CurProdListChkRes.fGetProdCodeFail = true;
                            return;
                        }
                    }));
                }
            }
            // Disposal on the normal path; each early return above handles the helper on its own.
            ExlHlp.Dispose();
        }
        //批量智能获取编码，返回获取成功数
        private int BatchQryCodeFromServ(ref bool ExistOilTaxCode)
        {
            // The loop consumes this list from the front, 100 names per request, until it is
            // empty. For example, 250 names are sent as requests of 100, 100 and 50.
            List<string> LocalGetCodeFailNames = LocalGetCodeFailGoodsNamesNoRepeat;
            int SucGetCodeCnt = 0;
            GetCodeFromServHelper.GetCodeFromServ GetCodeFromServClass = new GetCodeFromServHelper.GetCodeFromServ();
            while (LocalGetCodeFailNames.Count > 0)
            {
                //每次赋码100个
                List<string> QryGetCode100IpLis = LocalGetCodeFailNames.Take(100).ToList();
                try
                {
                    JObject jObjectRes = null; //obj接收数据
                    // GetGoodsCode sends the chunk with the stored batch credentials, returns
                    // whether the query succeeded, and passes the JSON reply out through
                    // jObjectRes.
                    bool TaxCodeQuerySuc = GetCodeFromServClass.GetGoodsCode(QryGetCode100IpLis, BatchQyCodeUserName, BatchQyCodePsw, out jObjectRes);
                    if (jObjectRes != null)
                    {
                        // A retcode of "5" stops the whole run and returns 0. That discards the
                        // count from earlier chunks even though their codes were already written
                        // into the grid.
                        if (jObjectRes["retcode"].ToString().Trim() == "5")
                        {
                            MessageBoxEx.Show(this, "智能编码失败！\r\n" + jObjectRes["retmsg"].ToString(), "智能编码提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return 0;
                        }
                        if (TaxCodeQuerySuc == true)
                        {
                            Dictionary<string, string> ApiCodeDic = new Dictionary<string, string>();

                            ushort TmpRemainCnt;
                            // addmsg holds the remaining quota; if it doesn't parse as a ushort,
                            // the previous RemainBatchQyCodeCnt is kept.
                            if (ushort.TryParse(jObjectRes["addmsg"].ToString(), out TmpRemainCnt))
                            {
                                RemainBatchQyCodeCnt = TmpRemainCnt;
                            }
                            int GetCodeIndex = 0;
                            String LastGetCodeRes = "";
                            // Reply entries are paired with request names by position, so the
                            // reply order must match the request order. Extra entries or a
                            // repeated name make Add or the indexer throw, which the catch below
                            // logs.
                            foreach (var GetGoodsCodeBatch in jObjectRes["retmsg"])
                            {
                                LastGetCodeRes = GetGoodsCodeBatch["u_code"].ToString() + "≡" + GetGoodsCodeBatch["u_short_name"].ToString();
                                ApiCodeDic.Add(QryGetCode100IpLis[GetCodeIndex], LastGetCodeRes);
                                GetCodeIndex++;
                            }
                            //查询清单
                            string[] RandChk01And99 = new string[2];
                            // Each pending row is matched by its trimmed name in cell 1. Only the
                            // first matching key is used, because every branch below ends with
                            // break.
                            for (int k = 0; k < InvoPrevDgvNoList.Count; k++)
                            {
                                foreach (var SplKey in ApiCodeDic)
                                {
                                    string ItemMactKey = SplKey.Key;
                                    if ((InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[1].Value.ToString().Trim()) == ItemMactKey)
                                    {

                                        // Code and short name were joined with "≡" above. A value
                                        // with fewer than two parts stops this row without marking
                                        // it either way.
                                        RandChk01And99 = SplKey.Value.Split('≡');
                                        if (RandChk01And99.Length < 2)
                                        {
                                            break;
                                        }
                                        // Both parts must be non-blank. The code goes into cell 8
                                        // and the short name into cell 0, and the row is counted.
                                        // Otherwise the row is labelled as a failed lookup and its
                                        // code cell turns red.
                                        if (string.IsNullOrEmpty(RandChk01And99[0].Trim()) == false && string.IsNullOrEmpty(RandChk01And99[1].Trim()) == false)
                                        {
                                            //填写编码
                                            InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[8].Value = RandChk01And99[0];
                                            InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[0].Value = RandChk01And99[1];
                                            if ((InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[8].Value == null ? "" : InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[8].Value.ToString().Trim()).StartsWith("10701")) //含油税金编码设置为绿色提醒
                                            {
                                                ExistOilTaxCode = true;
                                                InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[8].Style.BackColor = Color.SeaGreen;
                                            }
                                            else
                                            {
                                                InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[8].Style.BackColor = Color.White;
                                            }
                                            SucGetCodeCnt++;
                                            break;
                                        }
                                        else
                                        {
                                            InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[0].Value = "获取编码失败";
                                            InvoProdListPrevDgv.Rows[InvoPrevDgvNoList[k]].Cells[8].Style.BackColor = Color.Red;
                                            break;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failing chunk is logged and the loop moves on. Messages containing
                    // server-side error markers are logged with a generic service-error text
                    // instead of the raw exception message.
                    if (e.Message.Contains("Uncaught NnuoException") || e.Message.Contains("curl出错") || e.Message.Contains("thrown in") || (e.Message.Contains("<br />") && e.Message.Contains("</b>")))
                    {
                        ErrLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  获取编码失败，原因：服务异常 ，请稍后重试!");
                    }
                    else
                    {
                        ErrLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  获取编码失败，原因：" + e.Message);
                    }
                }

                // The chunk is removed even when its request failed, so it is never retried. At
                // least one name leaves the list on each pass, which guarantees the loop ends.
                LocalGetCodeFailNames.RemoveRange(0, QryGetCode100IpLis.Count);
            }
            // The result counts filled grid rows rather than names, so it can exceed the number of
            // names sent when several rows share a name.
            return SucGetCodeCnt;

        }
    }
}
