/*
 * Imports a multi-buyer Excel sheet in which each row is one goods line and rows sharing a
 * document number form one invoice. The import maps the sheet's columns to the TmpInvoDatHeaderDic
 * fields, stores the rows in the TmpInvoData table and reads them back. It then groups them by
 * document number into MultiInvoInfo objects, fills missing buyer details from the customer table
 * and checks each invoice in turn. The check reuses the single-buyer list validation, which works
 * on whatever fpqd_PreviewDGV shows, so each invoice is bound to that grid first. Its colours and
 * totals are then copied into the invoice so they can be restored when the user switches between
 * invoices in BuyerListDgv. Row i of the invoice list always stands for ImpInvoList[i].
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExcelHelper;
using MessageBoxExHelper;
using NPOI.SS.UserModel;
using SQLiteUtil;
using Utility;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    /// <summary>
    /// 首页：导入多购方Excel（一行一个商品行，单据号相同的商品行为一张发票），已导入的发票列表，
    /// 选中发票的销货清单，逐张检查、查找问题行和删除
    /// </summary>
    public partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// 导入的一张发票（Excel中单据号相同的商品行）
        /// </summary>
        private class MultiInvoInfo
        {
            /// <summary>
            /// Buyer fields taken from the first goods row that has a value for each one; Gfsh,
            /// Gfdzdh and Gfyhzh may be filled from the customer table.
            /// </summary>
            public string Djh, Gfmc, Gfsh, Gfdzdh, Gfyhzh, Bz;
            /// <summary>
            /// 商品行，列与单购方版的清单相同：税收分类简称、8列商品信息、是否享受优惠政策、优惠政策类型、零税率标识、税额
            /// </summary>
            public DataTable GoodsTab;
            /// <summary>
            /// 最近一次检查后各单元格的底色和各行的文字颜色（切换发票后恢复）
            /// </summary>
            public Color[][] CellColors;
            /// <summary>
            /// Goods-line text colour per row, saved along with CellColors by ChkInvo and reapplied
            /// by BindInvoGoods.
            /// </summary>
            public Color[] RowForeColors;
            /// <summary>
            /// Error flags from the last check; InvoHasErr and the merged import summary read them.
            /// </summary>
            public ProdListChkResStruct ChkRes;
            /// <summary>
            /// Totals copied from the shared gTotalImp* fields right after this invoice's check,
            /// since the next check overwrites those fields.
            /// </summary>
            public decimal NoTaxAmnt, TaxAmnt, IncTaxAmnt;
        }

        /// <summary>
        /// 默认Excel模板的表头（与TmpInvoDatHeaderDic的字段一一对应）
        /// </summary>
        private static readonly string[] MultiXlsHeaderNames =
            { "单据号", "购方名称", "购方税号", "购方地址电话", "购方开户行及账号", "商品名称", "规格型号", "计量单位", "数量", "单价", "金额", "税率", "税收分类编码", "备注" };

        /// <summary>
        /// 自定义格式中必须选择所在列的字段
        /// </summary>
        private static readonly string[] MultiXlsRequiredFields = { "djh", "gfmc", "spmc", "je" };

        /// <summary>
        /// Imported invoices in sheet order; indexes into this list are used as row indexes of
        /// BuyerListDgv.
        /// </summary>
        private List<MultiInvoInfo> ImpInvoList = new List<MultiInvoInfo>();
        /// <summary>
        /// The invoice whose goods the preview grid shows; null after clearing or deleting.
        /// </summary>
        private MultiInvoInfo SelInvo = null;
        /// <summary>
        /// While true, the invoice-list selection handler ignores events, so that rebinding or
        /// moving the current cell does not reselect an invoice.
        /// </summary>
        private bool fBindingInvoList = false;

        #region 导入Excel
        private void button13_Click(object sender, EventArgs e)
        {
            // Settings are checked and confirmed before the file dialog opens, so a rejected
            // setting never reaches the import.
            if (!ImpXlsFileInitProc())
            {
                return;
            }
            string XlsFilePath = SelectFile("选择Excel格式清单", "Excel清单文件|*.xls;*.xlsx;");
            if (XlsFilePath.Length == 0)
            {
                OpTipsLabTssl.Text = "";
                return;
            }
            ImpMultiBuyerXlsFile(XlsFilePath);
        }

        private void BuyerListDgv_DragEnter(object sender, DragEventArgs e)
        {
            DragFilesEnter(e);
        }

        private void BuyerListDgv_DragLeave(object sender, EventArgs e)
        {
            DragFilePathArr = null;
        }

        private void BuyerListDgv_DragDrop(object sender, DragEventArgs e)
        {
            // Only a single dropped file with an xls or xlsx extension is accepted; the settings
            // confirmation runs only after the file passes.
            string filePath = DragSingleFile("(.xls)|(.xlsx)", "所选的文件格式错误！\r\n请选择Excel格式（xls、xlsx）的清单文件！");
            if (filePath != null && ImpXlsFileInitProc())
            {
                ImpMultiBuyerXlsFile(filePath);
            }
        }

        private void BuyerListDgv_DataSourceChanged(object sender, EventArgs e)
        {
            InvoListDragTipLab.Visible = BuyerListDgv.DataSource == null;
        }

        /// <summary>
        /// 导入前检查设定并确认
        /// </summary>
        private bool ImpXlsFileInitProc()
        {
            // Each failed setting switches to the page where it is set and stops the import; the
            // default-code warning alone may be overridden.
            OpTipsLabTssl.Text = "";
            if (SelDefaultProdCode_cb.Checked)
            {
                if (DefaultProdCode_tb.Text.Trim().Length == 0)
                {
                    MessageBoxEx.Show(this, "软件已勾选默认税收分类编码，但未填写默认的税收分类编码！\r\n请填写正确的税收分类编码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tabControl1.SelectedTab = SoftSetPage;
                    return false;
                }
                if (Ssflmc_lb.Text.Trim() == "***")
                {
                    DialogResult MsgBoxRes = MessageBoxEx.Show(this, "检测到“软件设定”页面填写的默认的税收分类编码错误！\r\n是否继续？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (MsgBoxRes != DialogResult.Yes)
                    {
                        tabControl1.SelectedTab = SoftSetPage;
                        return false;
                    }
                }
            }
            if (SelSingleSlv_cb.Checked && SoftSelSlv_cb.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(this, "软件已勾选单一税率，但未填选税率值！\r\n请选择合适的税率！\r\n请进入软件设定界面修改设定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tabControl1.SelectedTab = SoftSetPage;
                return false;
            }
            if (SfsyyhzcChkb.Checked && YyhzclxComb.Text == "")
            {
                MessageBoxEx.Show(this, "软件当前税率选择使用优惠政策，请选择“优惠政策类型”！\r\n请进入软件设定界面修改设定！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tabControl1.SelectedTab = SoftSetPage;
                return false;
            }
            // A 0% single rate also needs a zero-rate type.
            if (SelSingleSlv_cb.Checked && SoftSelSlv_cb.Text.Trim() == "0%" && lsvbs_cb.Text.Trim() == "")
            {
                MessageBoxEx.Show(this, "软件设定的税率为“0%”，请选择“零税率类型”！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tabControl1.SelectedTab = SoftSetPage;
                return false;
            }
            if (FpxeValTb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "请先设置发票限额（单张发票可以开具的最大不含税金额）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (SelUserExcelTypeRb.Checked)
            {
                string colNoErr = ChkUserXlsColNo();
                if (colNoErr.Length > 0)
                {
                    MessageBoxEx.Show(this, colNoErr, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tabControl1.SelectedTab = MoreSettingPage;
                    return false;
                }
            }
            // The confirmation repeats the input mode, the rate source and the template in use,
            // and the import goes on only on OK.
            string CaptionNotaxHint = NoHasTaxInputExcelRb.Checked ? "以【不含税价格】方式导入Excel清单;" : "以【含税价格】方式导入Excel清单;";
            string CaptionTaxHint = "以Excel清单中的税率为准；";
            if (SelSingleSlv_cb.Checked && SoftSelSlv_cb.Text.Trim().Length > 0)
            {
                // For a 0% rate with a zero-rate type chosen other than the normal rate, the type
                // is shown in place of "0%".
                CaptionTaxHint = "若Excel未填税率则以软件设定的默认税率【" + (SoftSelSlv_cb.Text.Trim() == "0%" && lsvbs_cb.Text.Trim() != "" && lsvbs_cb.Text.Trim() != "正常税率" ? lsvbs_cb.Text : SoftSelSlv_cb.Text) + "】为准；";
            }
            string CaptionExcelType = "使用【" + (SelUserExcelTypeRb.Checked ? SelUserExcelTypeRb.Text : SelDefaultExcelType.Text) + "】格式导入";
            return MessageBoxEx.Show(this, "请确认以下设定：\r\n" + CaptionExcelType + "\r\n" + CaptionNotaxHint + "\r\n" + CaptionTaxHint + "\r\n是否继续？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>
        /// 导入多购方Excel：按模板取出各字段，暂存到TmpInvoData表，按单据号分成发票，匹配客户信息后逐张检查
        /// </summary>
        private void ImpMultiBuyerXlsFile(string xlsFilePath)
        {
            ChkUserLoginState(CurLoginUserEmailTssl);
            OpTipsLabTssl.Text = "正在导入Excel数据！";
            DataTable dt;
            ExcelHelp ExlHlp = null;
            try
            {
                ExlHlp = new ExcelHelp();
                dt = ExlHlp.ExcelToTable(xlsFilePath);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OpTipsLabTssl.Text = "导入失败！";
                return;
            }
            finally
            {
                if (ExlHlp != null)
                {
                    ExlHlp.Dispose();
                }
            }
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBoxEx.Show(this, "未导入有效数据！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OpTipsLabTssl.Text = "未导入有效数据！";
                return;
            }
            // 各字段在Excel中的列号（-1表示Excel中没有该列）
            List<string> fields = TmpInvoDatHeaderDic.Keys.ToList();
            int[] colNos = new int[fields.Count];
            if (SelUserExcelTypeRb.Checked)
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    ComboBox colNoCb = UserXlsColNoCbDic[fields[i]];
                    // Combo indexes at or past the length of UserDefExcelHeadCol mean the field
                    // has no column; an empty selection (-1) also stays -1.
                    colNos[i] = colNoCb.SelectedIndex < UserDefExcelHeadCol.Length ? colNoCb.SelectedIndex : -1;
                }
                // If the largest chosen column lies beyond the sheet's columns the import stops.
                // For example, a setting of the tenth column on a 6-column sheet names both
                // letters in the message.
                if (colNos.Max() >= dt.Columns.Count)
                {
                    // Math.Min keeps the index of the sheet's last column inside
                    // UserDefExcelHeadCol even when the sheet has more columns than the letter
                    // list.
                    MessageBoxEx.Show(this, "请确认选择的Excel清单文件是否正确或软件中的列号设定是否正确\r\n软件设定的列号最大为“" + UserDefExcelHeadCol[colNos.Max()] + "”，实际导入的Excel文件只有“" + UserDefExcelHeadCol[Math.Min(dt.Columns.Count, UserDefExcelHeadCol.Length) - 1] + "”列", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OpTipsLabTssl.Text = "Excel导入失败";
                    return;
                }
            }
            else
            {
                // The default template needs exactly as many columns as MultiXlsHeaderNames, in
                // that order, so field i reads column i.
                if (dt.Columns.Count != MultiXlsHeaderNames.Length)
                {
                    MessageBoxEx.Show(this, "选择的Excel文件不符合要求！\r\n当前选择的Excel共有" + dt.Columns.Count + "列!\r\n默认Excel模板文件必须有" + MultiXlsHeaderNames.Length + "列，表头顺序为：\r\n" +
                        string.Join("、", MultiXlsHeaderNames) + "\r\n如需下载Excel导入模版文件，请进入软件设定界面进行下载！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    OpTipsLabTssl.Text = "Excel导入失败";
                    return;
                }
                for (int i = 0; i < colNos.Length; i++)
                {
                    colNos[i] = i;
                }
            }

            // 暂存到TmpInvoData表
            DataTable tmpInvoDat = new DataTable("TmpInvoData");
            foreach (string field in fields)
            {
                tmpInvoDat.Columns.Add(field);
            }
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                // Each sheet row becomes one trimmed value per field, with an empty string for
                // unmapped fields, in the same order as fields.
                string[] vals = colNos.Select(c => c < 0 ? "" : dt.Rows[r][c].ToString().Trim()).ToArray();
                // Rows that are blank in every mapped field are skipped silently.
                if (vals.All(v => v.Length == 0))
                {
                    continue;
                }
                // The first value is treated as the document number, matching MultiXlsHeaderNames.
                // A non-blank row without it stops the whole import.
                if (vals[0].Length == 0)
                {
                    // r + 2 turns the zero-based data index into the sheet's row number with the
                    // header as row 1; the first data row is reported as row 2.
                    MessageBoxEx.Show(this, "Excel清单第" + (r + 2) + "行的单据号未填写！\r\n单据号相同的商品行生成一张发票，请填写单据号后重新导入！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    OpTipsLabTssl.Text = "Excel导入失败";
                    return;
                }
                tmpInvoDat.Rows.Add(vals);
            }
            try
            {
                // The temporary table is emptied and its ids reset before the bulk insert, then
                // read back so later steps work on the stored rows.
                SQLiteHelper.SliteMultDelTabAllRecResetId(SQLiteHelper.SysConfDbFullName, "TmpInvoData");
                SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteHelper.SysConfDbFullName, "TmpInvoData", tmpInvoDat);
                tmpInvoDat = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "TmpInvoData");
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OpTipsLabTssl.Text = "导入失败！";
                return;
            }

            // Earlier imported invoices are discarded only now, after the sheet has passed all
            // checks and been stored.
            ClearImpInvoList();
            ReloadBuyerInfoDatTab();
            int newCustomerCnt = 0;
            // GroupBy keeps the order in which each document number first appears, and rows with
            // the same number need not be adjacent.
            foreach (IGrouping<string, DataRow> invoRows in tmpInvoDat.Rows.Cast<DataRow>().GroupBy(row => row["djh"].ToString()))
            {
                MultiInvoInfo invo = NewImpInvo(invoRows.ToList());
                ImpInvoList.Add(invo);
                // New customers are saved while grouping; the customer table is reloaded
                // afterwards so it includes them.
                if (AutoSaveSellerInfoCb.Checked && SaveNewCustomer(invo))
                {
                    newCustomerCnt++;
                }
            }
            if (newCustomerCnt > 0)
            {
                ReloadBuyerInfoDatTab();
            }

            // 列出发票后逐张选中并检查，检查中的提示针对列表中选中的发票
            BindImpInvoList();
            // Each invoice is selected before it is checked so that any prompt during the check
            // matches the highlighted list row. The flags of all invoices are ORed together for
            // the summary message.
            ProdListChkResStruct allChkRes = new ProdListChkResStruct();
            foreach (MultiInvoInfo invo in ImpInvoList)
            {
                SelectInvo(invo);
                ChkInvo(invo);
                UpdateInvoListRow(invo);
                allChkRes = MergeChkRes(allChkRes, invo.ChkRes);
            }
            // ChkInvo shows the progress bar for each invoice and leaves it visible, so it is
            // hidden once after the loop.
            ProcSetpTspb.Visible = false;
            SelectInvo(ImpInvoList[0]);

            int goodsRowCnt = ImpInvoList.Sum(invo => invo.GoodsTab.Rows.Count);
            OpTipsLabTssl.Text = "已导入" + goodsRowCnt + "条Excel数据！";
            OpTipsLabTssl.ForeColor = SystemColors.ControlText;
            string errDesc = ChkResErrDesc(allChkRes);
            if (errDesc.Length > 0)
            {
                // Only the flags merged from all invoices are described here; the count of
                // invoices with problems also includes rows flagged only by colour.
                MessageBoxEx.Show(this, "Excel表格已导入并检查完成！\r\n共" + ImpInvoList.Count + "张发票，其中" + ImpInvoList.Count(InvoHasErr) + "张发票的部分单元格中的数据格式不符合要求！\r\n" + errDesc +
                    "\r\n鼠标右击清单选择“查找下一个问题行”可以快速查找问题行！\r\n请确认！", "清单导入提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBoxEx.Show(this, "已导入" + goodsRowCnt + "条Excel数据，共" + ImpInvoList.Count + "张发票\r\n含税金额为：" + ImpInvoList.Sum(invo => invo.IncTaxAmnt).ToString("f2") + "元\r\n未税金额为：" +
                    ImpInvoList.Sum(invo => invo.NoTaxAmnt).ToString("f2") + "元\r\n税额为：" + ImpInvoList.Sum(invo => invo.TaxAmnt).ToString("f2") +
                    "元\r\n请注意与Excel中的清单进行核对！\r\n如果使用自动匹配编码功能，注意核对编码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 由同一单据号的暂存行生成一张发票：购方信息取自第一个填写了该项的行，Excel未填写的购方税号、地址电话、开户行及账号按购方名称从客户编码中匹配
        /// </summary>
        private MultiInvoInfo NewImpInvo(List<DataRow> rows)
        {
            // Returns the first non-empty trimmed value of a field across the invoice's rows, or
            // an empty string if every row leaves it blank.
            Func<string, string> firstVal = field => rows.Select(row => row[field].ToString().Trim()).FirstOrDefault(v => v.Length > 0) ?? "";
            MultiInvoInfo invo = new MultiInvoInfo
            {
                Djh = firstVal("djh"), Gfmc = firstVal("gfmc"), Gfsh = firstVal("gfsh"), Gfdzdh = firstVal("gfdzdh"), Gfyhzh = firstVal("gfyhzh"), Bz = firstVal("bz"),
            };
            DataRow customer = null;
            if (BuyerInfoDatTab != null && invo.Gfmc.Length > 0)
            {
                // Single quotes are doubled for the DataTable.Select expression; a name such as
                // A'B becomes 'A''B'. The first customer with that exact name is used.
                customer = BuyerInfoDatTab.Select("gfmc = '" + invo.Gfmc.Replace("'", "''") + "'").FirstOrDefault();
            }
            if (customer != null)
            {
                // Values from the sheet take priority; the customer record only fills fields the
                // sheet left empty.
                invo.Gfsh = invo.Gfsh.Length > 0 ? invo.Gfsh : customer["gfsh"].ToString();
                invo.Gfdzdh = invo.Gfdzdh.Length > 0 ? invo.Gfdzdh : customer["gfdzdh"].ToString();
                invo.Gfyhzh = invo.Gfyhzh.Length > 0 ? invo.Gfyhzh : customer["gfyhzh"].ToString();
            }
            // Goods columns: index 0 is the tax category short name, 1 to 8 are the goods fields,
            // and 9 to 12 are the hidden preference, preference type, zero-rate flag and tax
            // amount columns.
            invo.GoodsTab = new DataTable();
            invo.GoodsTab.Columns.Add("spssfl");
            for (int c = 0; c < 8; c++)
            {
                invo.GoodsTab.Columns.Add(InvoListDefHeaderNameArr[c]);
            }
            foreach (string hiddenCol in new[] { "sfxsyhzc", "yhzclx", "lslbs", "se" })
            {
                invo.GoodsTab.Columns.Add(hiddenCol);
            }
            foreach (DataRow row in rows)
            {
                // The eight sheet values fill columns 1 to 8 in header order; the category and
                // hidden columns start empty for the check to fill.
                invo.GoodsTab.Rows.Add("", row["spmc"], row["ggxh"], row["jldw"], row["sl"], row["dj"], row["je"], row["slv"], row["ssbm"], "", "", "", "");
            }
            return invo;
        }

        /// <summary>
        /// 自动保存Excel中的客户信息：购方名称不在客户编码中时添加
        /// </summary>
        private bool SaveNewCustomer(MultiInvoInfo invo)
        {
            // No record is added when the buyer name is empty or already in gfxx; the result is
            // true only if an insert happened.
            if (invo.Gfmc.Length == 0 || SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "gfxx", "gfmc", invo.Gfmc))
            {
                return false;
            }
            return SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "gfxx",
                new SliteMultItems { name = "gfjp", val = UtilityHeper.GetSpellCode(invo.Gfmc) },
                new SliteMultItems { name = "gfmc", val = invo.Gfmc },
                new SliteMultItems { name = "gfsh", val = invo.Gfsh },
                new SliteMultItems { name = "gfyhzh", val = invo.Gfyhzh },
                new SliteMultItems { name = "gfdzdh", val = invo.Gfdzdh });
        }
        #endregion

        #region 检查
        /// <summary>
        /// 在销货清单中显示一张发票的商品行，并恢复其最近一次检查的颜色
        /// </summary>
        private void BindInvoGoods(MultiInvoInfo invo)
        {
            SlvSelCb.Visible = false;
            GoodsInfoDispLv.Visible = false;
            fpqd_PreviewDGV.DataSource = invo.GoodsTab;
            fpqd_PreviewDGV.Columns[0].HeaderText = "税收分类简称";
            // Columns 5 and 6 hold unit price and amount; their headers show whether the sheet
            // values include tax.
            fpqd_PreviewDGV.Columns[5].HeaderText = InvoListDefHeaderNameArr[4] + (NoHasTaxInputExcelRb.Checked ? "(不含税)" : "(含税)");
            fpqd_PreviewDGV.Columns[6].HeaderText = InvoListDefHeaderNameArr[5] + (NoHasTaxInputExcelRb.Checked ? "(不含税)" : "(含税)");
            foreach (DataGridViewColumn col in fpqd_PreviewDGV.Columns)
            {
                // Sorting is disabled so that grid row indexes always match GoodsTab row indexes,
                // which the saved colours and row deletion rely on.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Only columns 0 to 8 are shown; the four hidden columns remain in GoodsTab.
                col.Visible = col.Index <= 8;
            }
            fpqd_PreviewDGV.RowHeadersWidth = 60;
            fpqd_PreviewDGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Saved colours are reapplied only if the invoice has been checked, and only for rows
            // and columns that still exist, since rows may have been deleted since the check.
            for (int r = 0; invo.CellColors != null && r < fpqd_PreviewDGV.RowCount && r < invo.CellColors.Length; r++)
            {
                fpqd_PreviewDGV.Rows[r].DefaultCellStyle.ForeColor = invo.RowForeColors[r];
                for (int c = 0; c < invo.CellColors[r].Length; c++)
                {
                    fpqd_PreviewDGV.Rows[r].Cells[c].Style.BackColor = invo.CellColors[r][c];
                }
            }
            fpqd_PreviewDGV.ClearSelection();
        }

        /// <summary>
        /// 按单购方版的规则检查一张发票的商品行，记录检查结果、颜色和金额
        /// </summary>
        private void ChkInvo(MultiInvoInfo invo)
        {
            // SelInvo is set before the check so that handlers fired while it runs refer to this
            // invoice.
            SelInvo = invo;
            BindInvoGoods(invo);
            // The maximum is kept at least 1, so an invoice with no goods rows still gives a valid
            // progress range.
            ProcSetpTspb.Maximum = Math.Max(invo.GoodsTab.Rows.Count, 1);
            ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = true;
            // CheckListMsgValid works on the grid bound just above and sets its colours and the
            // gTotalImp* totals; both are copied into the invoice below.
            invo.ChkRes = CheckListMsgValid();
            OpTipsLabTssl.Text = "";
            invo.NoTaxAmnt = gTotalImpNoTaxAmnt;
            invo.TaxAmnt = gTotalImpTaxAmnt;
            invo.IncTaxAmnt = gTotalImpIncTaxAmnt;
            // Colours are read back from every grid cell so that switching invoices can reproduce
            // the check result without running it again.
            invo.CellColors = new Color[fpqd_PreviewDGV.RowCount][];
            invo.RowForeColors = new Color[fpqd_PreviewDGV.RowCount];
            for (int r = 0; r < fpqd_PreviewDGV.RowCount; r++)
            {
                invo.RowForeColors[r] = fpqd_PreviewDGV.Rows[r].DefaultCellStyle.ForeColor;
                invo.CellColors[r] = new Color[fpqd_PreviewDGV.ColumnCount];
                for (int c = 0; c < fpqd_PreviewDGV.ColumnCount; c++)
                {
                    invo.CellColors[r][c] = fpqd_PreviewDGV.Rows[r].Cells[c].Style.BackColor;
                }
            }
        }

        /// <summary>
        /// 修改销货清单后重新检查选中的发票，并更新发票列表
        /// </summary>
        private void ChkSelInvo()
        {
            // A recheck runs only when the preview grid still shows the selected invoice's table,
            // for example not after the list has been cleared.
            if (SelInvo == null || fpqd_PreviewDGV.DataSource != SelInvo.GoodsTab)
            {
                return;
            }
            ChkInvo(SelInvo);
            ProcSetpTspb.Visible = false;
            UpdateInvoListRow(SelInvo);
        }

        /// <summary>
        /// 销货清单的单元格修改结束后重新检查选中的发票
        /// </summary>
        private void InvoListCellValChgDelayTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so that one recheck runs per delay period, however many
            // cells changed before it fired.
            InvoListCellValChgDelayTimer.Stop();
            ChkSelInvo();
        }

        /// <summary>
        /// 单元格是否标识了问题（税收分类简称为“***”，或商品信息、税率、编码单元格的底色不是白色）
        /// </summary>
        private static bool IsProblemRow(MultiInvoInfo invo, int row)
        {
            // Column 0 holding either marker text counts as a problem even when no colour is set.
            string spssfl = invo.GoodsTab.Rows[row][0].ToString();
            if (spssfl == "***" || spssfl == "获取编码失败")
            {
                return true;
            }
            // Only goods columns 1 to 8 are examined. An empty Color means no style was set and
            // does not count; white does not count either.
            for (int c = 1; invo.CellColors != null && row < invo.CellColors.Length && c <= 8; c++)
            {
                Color back = invo.CellColors[row][c];
                if (!back.IsEmpty && back.ToArgb() != Color.White.ToArgb())
                {
                    return true;
                }
            }
            return false;
        }

        private static bool InvoHasErr(MultiInvoInfo invo)
        {
            // An invoice has an error if any check flag is described or any goods row is flagged
            // by text or colour.
            return ChkResErrDesc(invo.ChkRes).Length > 0 || Enumerable.Range(0, invo.GoodsTab.Rows.Count).Any(row => IsProblemRow(invo, row));
        }

        /// <summary>
        /// 检查结果中各种颜色标识的说明（没有问题时为空）
        /// </summary>
        private static string ChkResErrDesc(ProdListChkResStruct chkRes)
        {
            List<string> errDesc = new List<string>();
            // Any of these flags shows up as red cells, so they share one line of explanation.
            if (chkRes.fCurRowProdNameErr || chkRes.fCurRowProdTypeErr || chkRes.fCurRowCntErr || chkRes.fCurRowPriceErr || chkRes.fCurRowAmntErr ||
                chkRes.fCurRowTaxRateErr || chkRes.fGetProdCodeFail || chkRes.fCurRowProdTaxCodeErr || chkRes.fSplitAmntLastRowAmntExsitDiff)
            {
                errDesc.Add("标识红色表示该单元格的数据格式错误或不符合要求");
            }
            if (chkRes.fCurRowAmntOvInvoLimit) { errDesc.Add("标识黄色表示该行商品金额超过软件设定的发票限额"); }
            if (chkRes.fProdAmntDotCntMore2Bit) { errDesc.Add("标识橘黄色表示该行商品金额的小数点位数多余2位"); }
            if (chkRes.fProdCodeIsOilTaxCode) { errDesc.Add("标识绿色表示该行商品编码为石油类"); }
            if (chkRes.fProdCodeIsUpperLevelClass) { errDesc.Add("标识紫色表示该行商品编码为为大类编码"); }
            return string.Join("\r\n", errDesc);
        }

        private static ProdListChkResStruct MergeChkRes(ProdListChkResStruct a, ProdListChkResStruct b)
        {
            // Every public field of ProdListChkResStruct must be a bool, because each one is cast
            // and ORed from b into a.
            foreach (System.Reflection.FieldInfo flag in typeof(ProdListChkResStruct).GetFields())
            {
                if ((bool)flag.GetValue(b))
                {
                    // SetValue on the struct variable itself would change only a temporary copy,
                    // so a is boxed, set through the box and unboxed again.
                    object boxed = a;
                    flag.SetValue(boxed, true);
                    a = (ProdListChkResStruct)boxed;
                }
            }
            return a;
        }

        /// <summary>
        /// 查找下一个问题行：从当前发票的当前行之后开始，依次查找各张发票
        /// </summary>
        private void 查找下一个问题行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ImpInvoList.Count == 0)
            {
                return;
            }
            // The search starts on the row after the current cell of the selected invoice, or at
            // the first invoice when none is selected.
            int startInvo = SelInvo == null ? 0 : ImpInvoList.IndexOf(SelInvo);
            int startRow = (SelInvo != null && fpqd_PreviewDGV.CurrentCell != null) ? fpqd_PreviewDGV.CurrentCell.RowIndex + 1 : 0;
            // The search runs Count + 1 times so that it wraps back to the starting invoice from
            // row 0. For example, with 3 invoices starting at invoice 1 row 5, it visits invoice 1
            // from row 5, then invoices 2 and 0, then invoice 1 again from row 0.
            for (int k = 0; k <= ImpInvoList.Count; k++)
            {
                MultiInvoInfo invo = ImpInvoList[(startInvo + k) % ImpInvoList.Count];
                for (int row = (k == 0 ? startRow : 0); row < invo.GoodsTab.Rows.Count; row++)
                {
                    if (IsProblemRow(invo, row))
                    {
                        SelectInvo(invo);
                        // Column 1 is used as the current cell because column 0 is the category
                        // column.
                        fpqd_PreviewDGV.CurrentCell = fpqd_PreviewDGV.Rows[row].Cells[1];
                        fpqd_PreviewDGV.Rows[row].Selected = true;
                        fpqd_PreviewDGV.FirstDisplayedScrollingRowIndex = row;
                        return;
                    }
                }
            }
            MessageBoxEx.Show(this, "未检查到问题行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 发票列表
        /// <summary>
        /// 显示已导入的发票列表并选中第一张发票
        /// </summary>
        private void BindImpInvoList()
        {
            DataTable invoListTab = new DataTable();
            foreach (string col in new[] { "单据号", "购方名称", "购方税号", "购方地址电话", "购方开户行及账号", "备注", "商品行数", "不含税金额", "税额", "价税合计", "发票张数", "检查结果" })
            {
                invoListTab.Columns.Add(col);
            }
            foreach (MultiInvoInfo invo in ImpInvoList)
            {
                // Each invoice gets a placeholder row holding only its document number;
                // UpdateInvoListRow fills the row at the same index right after.
                invoListTab.Rows.Add(invo.Djh);
            }
            // The flag is held while the data source and column settings change, so the selection
            // events they raise do not select an invoice.
            fBindingInvoList = true;
            BuyerListDgv.DataSource = invoListTab;
            foreach (DataGridViewColumn col in BuyerListDgv.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            fBindingInvoList = false;
            foreach (MultiInvoInfo invo in ImpInvoList)
            {
                UpdateInvoListRow(invo);
            }
            BuyerListDgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            UpdateImpTotalAmnt();
            if (ImpInvoList.Count > 0)
            {
                SelectInvo(ImpInvoList[0]);
            }
        }

        /// <summary>
        /// 更新发票列表中一张发票的信息（金额、按发票限额拆分后的张数、检查结果）
        /// </summary>
        private void UpdateInvoListRow(MultiInvoInfo invo)
        {
            int index = ImpInvoList.IndexOf(invo);
            DataTable invoListTab = BuyerListDgv.DataSource as DataTable;
            if (index < 0 || invoListTab == null)
            {
                return;
            }
            bool fHasErr = InvoHasErr(invo);
            // The whole row is replaced. The invoice count is the number of pieces SplitImpInvo
            // returns for this invoice under the invoice limit.
            invoListTab.Rows[index].ItemArray = new object[]
            {
                invo.Djh, invo.Gfmc, invo.Gfsh, invo.Gfdzdh, invo.Gfyhzh, invo.Bz, invo.GoodsTab.Rows.Count,
                invo.NoTaxAmnt.ToString("f2"), invo.TaxAmnt.ToString("f2"), invo.IncTaxAmnt.ToString("f2"), SplitImpInvo(invo).Count, fHasErr ? "有问题" : "正常",
            };
            // Invoices with problems appear in red in the list.
            BuyerListDgv.Rows[index].DefaultCellStyle.ForeColor = fHasErr ? Color.Red : SystemColors.ControlText;
            UpdateImpTotalAmnt();
        }

        private void UpdateImpTotalAmnt()
        {
            ImpTotalAmntTssl.Text = ImpInvoList.Count == 0 ? "" : "共" + ImpInvoList.Count + "张发票，价税合计：" + ImpInvoList.Sum(invo => invo.IncTaxAmnt).ToString("f2") + "元";
        }

        /// <summary>
        /// 选中发票列表中的一张发票，在下方显示其销货清单
        /// </summary>
        private void SelectInvo(MultiInvoInfo invo)
        {
            // The goods are bound whether or not the list row changes. The list's current cell
            // moves only when it is on another row, with the flag set so the selection handler
            // does not run the selection twice.
            int index = ImpInvoList.IndexOf(invo);
            SelInvo = invo;
            BindInvoGoods(invo);
            if (index >= 0 && index < BuyerListDgv.RowCount && (BuyerListDgv.CurrentRow == null || BuyerListDgv.CurrentRow.Index != index))
            {
                fBindingInvoList = true;
                BuyerListDgv.CurrentCell = BuyerListDgv.Rows[index].Cells[0];
                fBindingInvoList = false;
            }
        }

        private void gfxxYl_DGV_SelectionChanged(object sender, EventArgs e)
        {
            // Ignores selection changes during rebinding and rows beyond the imported invoices.
            if (fBindingInvoList || BuyerListDgv.CurrentRow == null || BuyerListDgv.CurrentRow.Index >= ImpInvoList.Count)
            {
                return;
            }
            MultiInvoInfo invo = ImpInvoList[BuyerListDgv.CurrentRow.Index];
            // The invoice is rebound only when it differs from SelInvo or when the preview grid
            // shows another table, such as after a delete.
            if (invo != SelInvo || fpqd_PreviewDGV.DataSource != invo.GoodsTab)
            {
                SelectInvo(invo);
            }
        }

        private void gfxxYl_DGV_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < ImpInvoList.Count)
            {
                SelectInvo(ImpInvoList[e.RowIndex]);
            }
        }

        private void gfxxYl_DGV_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            e.ContextMenuStrip = RowMenuStrip(BuyerListDgv, e.RowIndex, BuyerListDgvCms);
        }

        /// <summary>
        /// 删除发票列表中选中的发票
        /// </summary>
        private void 删除选择ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without selected rows the current row is used, so a single right-clicked invoice can
            // be deleted.
            List<int> selIndexes = BuyerListDgv.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).ToList();
            if (selIndexes.Count == 0 && BuyerListDgv.CurrentRow != null)
            {
                selIndexes.Add(BuyerListDgv.CurrentRow.Index);
            }
            if (selIndexes.Count == 0 || MessageBoxEx.Show(this, "确定要删除选中的" + selIndexes.Count + "张发票吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            // Indexes with no imported invoice are dropped; the rest are turned into invoice
            // objects before any removal changes the indexes.
            List<MultiInvoInfo> delInvos = selIndexes.Where(i => i < ImpInvoList.Count).Select(i => ImpInvoList[i]).ToList();
            RemoveImpInvos(delInvos);
        }

        private void RemoveImpInvos(List<MultiInvoInfo> delInvos)
        {
            // Contains compares references, so only the exact invoice objects collected are
            // removed.
            ImpInvoList.RemoveAll(delInvos.Contains);
            // The preview is cleared and SelInvo reset before rebinding, which then selects the
            // first remaining invoice.
            fpqd_PreviewDGV.DataSource = null;
            SelInvo = null;
            if (ImpInvoList.Count == 0)
            {
                ClearImpInvoList();
            }
            else
            {
                BindImpInvoList();
            }
        }

        /// <summary>
        /// 清空已导入的发票列表（设定改变后需重新导入）
        /// </summary>
        private void ClearImpInvoList()
        {
            ImpInvoList.Clear();
            SelInvo = null;
            fBindingInvoList = true;
            BuyerListDgv.DataSource = null;
            fBindingInvoList = false;
            fpqd_PreviewDGV.DataSource = null;
            UpdateImpTotalAmnt();
        }

        /// <summary>
        /// 删除销货清单的当前行后重新检查（发票没有商品行时从列表中删除）
        /// </summary>
        private void DelCurRowTsml_Click(object sender, EventArgs e)
        {
            if (SelInvo == null || fpqd_PreviewDGV.CurrentRow == null)
            {
                return;
            }
            int row = fpqd_PreviewDGV.CurrentRow.Index;
            if (MessageBoxEx.Show(this, "确定删除第" + (row + 1) + "行商品吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            // Grid and table row indexes match because sorting is disabled, so the current grid
            // row index removes the same GoodsTab row.
            SelInvo.GoodsTab.Rows.RemoveAt(row);
            if (SelInvo.GoodsTab.Rows.Count == 0)
            {
                // An invoice with no goods lines left is removed from the list instead of being
                // rechecked.
                RemoveImpInvos(new List<MultiInvoInfo> { SelInvo });
                return;
            }
            ChkSelInvo();
        }
        #endregion

        #region Excel模板与自定义格式
        /// <summary>
        /// 下载默认的多购方Excel导入模板（只有表头）
        /// </summary>
        private void DownloadDefaultExcelBtn_Click(object sender, EventArgs e)
        {
            string filePath = SelectPath("选择保存路径");
            if (filePath.Length == 0)
            {
                return;
            }
            try
            {
                ExcelHelp eh = new ExcelHelp();
                // The cell style is created on the shared ExcelHelp.obook workbook used by the new
                // helper; the template holds only the header row.
                ICellStyle cellStyle = ExcelHelp.obook.CreateCellStyle();
                for (int i = 0; i < MultiXlsHeaderNames.Length; i++)
                {
                    eh.SetValue(0, i, MultiXlsHeaderNames[i], cellStyle);
                    eh.SetCollumWdith(i, 14);
                }
                bool fSaved = eh.ExportToExcel(System.IO.Path.Combine(filePath, "多购方导入模板.xls"));
                eh.Dispose();
                // No message is shown when ExportToExcel returns false; exceptions are reported
                // below.
                if (fSaved)
                {
                    MessageBoxEx.Show(this, "模板文件下载成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception err)
            {
                MessageBoxEx.Show(this, "模板文件下载失败\r\n" + err.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 检查自定义Excel导入格式：各项都要选择，必填项不能为“空”，不能有两项选择同一列；返回错误说明（没有错误时为空）
        /// </summary>
        private string ChkUserXlsColNo()
        {
            // Fields are checked in key order and the first error is returned. The field's
            // position i also selects its display name, so TmpInvoDatHeaderDic and
            // MultiXlsHeaderNames must share one order.
            List<string> usedCols = new List<string>();
            for (int i = 0; i < TmpInvoDatHeaderDic.Count; i++)
            {
                string field = TmpInvoDatHeaderDic.Keys.ElementAt(i);
                string colNo = UserXlsColNoCbDic[field].Text.Trim();
                if (colNo.Length == 0)
                {
                    return "自定义Excel导入格式中“" + MultiXlsHeaderNames[i] + "”未设置所在的列，请确认！";
                }
                // The "空" entry means the field has no column; it is allowed only for fields
                // outside MultiXlsRequiredFields and takes no place in the duplicate check.
                if (colNo == "空")
                {
                    if (MultiXlsRequiredFields.Contains(field))
                    {
                        return "自定义Excel导入格式中“" + MultiXlsHeaderNames[i] + "”必须选择所在的列！";
                    }
                    continue;
                }
                // Two fields on the same column are rejected; for example, if both the buyer name
                // and goods name are set to C, the second one reports C as duplicated.
                if (usedCols.Contains(colNo))
                {
                    return "自定义Excel导入格式中存在重复的列“" + colNo + "”，请修改！";
                }
                usedCols.Add(colNo);
            }
            return "";
        }

        /// <summary>
        /// 保存自定义Excel导入格式的各列
        /// </summary>
        private bool SaveUserXlsColNo()
        {
            // The parent node is added first, because UpdateXmlNodeVal writes under
            // config/MultiExcelFormat/.
            AddCfgNodeIfMissing("MultiExcelFormat");
            foreach (KeyValuePair<string, ComboBox> kvp in UserXlsColNoCbDic)
            {
                // Saving stops at the first value that fails, so earlier fields may already be
                // written.
                if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/MultiExcelFormat/", kvp.Key + "ColNo", kvp.Value.Text.Trim()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 设定文件（单购方版创建的）没有某项设定时添加该节点
        /// </summary>
        private static void AddCfgNodeIfMissing(string nodeName)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(SoftCfgXmlFullName);
            if (doc.SelectSingleNode("config/" + nodeName) == null)
            {
                // Only the empty node is created; the per-field values are written afterwards by
                // SaveUserXlsColNo.
                CreateNode(doc, doc.SelectSingleNode("config"), nodeName, "");
                doc.Save(SoftCfgXmlFullName);
            }
        }

        private void SaveXlsSeqSettingBtn_Click(object sender, EventArgs e)
        {
            // The pending auto-save is cancelled so it does not save a second time after this
            // explicit save.
            SaveXlsFormatDlyTimer.Stop();
            string colNoErr = ChkUserXlsColNo();
            if (colNoErr.Length > 0)
            {
                MessageBoxEx.Show(this, colNoErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (SaveUserXlsColNo())
            {
                MessageBoxEx.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "自定义Excel模板顺序保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 选择列后延时自动保存（设定完整且没有重复时）
        /// </summary>
        private void UserDefXlsColNoCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Restarting the timer on every change delays the save until the user stops changing
            // columns.
            SaveXlsFormatDlyTimer.Stop();
            SaveXlsFormatDlyTimer.Start();
        }

        private void SaveXlsFormatDlyTimer_Tick(object sender, EventArgs e)
        {
            SaveXlsFormatDlyTimer.Stop();
            // The auto-save is silent and is skipped while the format is incomplete or has
            // duplicates; the explicit save button shows the reason.
            if (ChkUserXlsColNo().Length == 0)
            {
                SaveUserXlsColNo();
            }
        }
        #endregion
    }
}
