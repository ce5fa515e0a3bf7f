/*
 * Builds invoice import files from the product list shown in the grid, after the list has been
 * checked. The export button first checks the list state, the last check results, the invoice
 * limit and the required party fields. It then picks one of three exporters by invoicing system
 * and format. Each exporter reports success only by setting fInvoFileExportOk, and that flag
 * decides whether buyer info and goods tax codes are saved afterwards. For the XML exporter,
 * SplitInvoRows groups rows into invoices, keeping each product row with a discount row that
 * follows it, and AppendSphNodes writes each invoice's lines through delegates so other callers
 * can reuse the static helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MessageBoxExHelper;
using SQLiteUtil;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// “生成开票文件”：检查清单和开票信息后，按开票系统和文件格式生成发票文件
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            // Reset first, so that an early return or a failing exporter leaves the flag false and
            // the optional saving at the end is skipped.
            fInvoFileExportOk = false;
            if (InvoProdListPrevDgv.RowCount == 0)
            {
                MessageBoxEx.Show(this, "请先将Excel清单导入助手软件后再进行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A running import, a pending recheck or an edited row all mean CurProdListChkRes may
            // no longer describe what the grid now holds.
            if (fImportingXls || fNeedCheckAgin || fInvoListRowChg)
            {
                MessageBoxEx.Show(this, "清单已修改或尚未检查完毕！\r\n请先执行“" + RetryChkListBtn.Text + "”操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Any one of these flags from the last check blocks the export; the offending rows are
            // marked by colour in the grid.
            ProdListChkResStruct chkRes = CurProdListChkRes;
            if (chkRes.fCurRowProdNameErr || chkRes.fCurRowProdTypeErr || chkRes.fCurRowPriceErr || chkRes.fCurRowCntErr ||
                chkRes.fCurRowAmntErr || chkRes.fCurRowTaxRateErr || chkRes.fCurRowProdTaxCodeErr || chkRes.fGetProdCodeFail ||
                chkRes.fCurRowAmntOvInvoLimit || chkRes.fProdCodeIsUpperLevelClass || chkRes.fProdCodeIsOilTaxCode ||
                chkRes.fProdAmntDotCntMore2Bit || chkRes.fSplitAmntLastRowAmntExsitDiff)
            {
                MessageBoxEx.Show(this, "清单中存在不符合要求的数据（已用颜色标识）！\r\n请修改后执行“" + RetryChkListBtn.Text + "”操作，再生成发票文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            decimal invoLimit;
            // The limit must parse as a positive decimal. Here it is passed only to the XML
            // exporter, where it caps the no-tax amount of each invoice.
            if (!decimal.TryParse(FpxeValTb.Text.Trim(), out invoLimit) || invoLimit <= 0)
            {
                MessageBoxEx.Show(this, "请先设置发票限额（单张发票可以开具的最大不含税金额）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (gfmc_output_cb.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(this, "请填写购买方名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                gfmc_output_cb.Focus();
                return;
            }
            // Seller name, tax number and the three signer fields are required only while
            // ChkPersonInfo_cb is checked.
            if (ChkPersonInfo_cb.Checked && (xfmcOuputTb.Text.Trim().Length == 0 || SellerTaxNoOutputTb.Text.Trim().Length == 0 ||
                kpr_output_tb.Text.Trim().Length == 0 || skr_output_tb.Text.Trim().Length == 0 || fhr_output_tb.Text.Trim().Length == 0))
            {
                MessageBoxEx.Show(this, "请填写销售方名称、纳税人识别号以及开票人、收款人、复核人！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Index 2 goes to one Excel exporter. Index 1, or the Excel format radio with any
            // other system, goes to the other. Everything else writes XML.
            if (InvoSysSelCb.SelectedIndex == 2)
            {
                ExportBwCloudExcelInvoData();
            }
            else if (InvoSysSelCb.SelectedIndex == 1 || SelExcelFormatRb.Checked)
            {
                ExportBwCloudHelperExcelInvoDataNew();
            }
            else
            {
                ExportInvoXmlFile(invoLimit);
            }
            // A cancelled folder choice or a write error leaves the flag false, so nothing is
            // saved to the local tables.
            if (!fInvoFileExportOk)
            {
                return;
            }
            if (AutoSaveBuyerInfoCb.Checked)
            {
                SaveCurBuyerInfo();
            }
            if (AutoSaveGoodsTaxCodeCb.Checked)
            {
                // The checkbox value decides whether codes already stored are updated as well as
                // new ones added.
                AutoSaveGoodsTaxCode(AutoUpdateGoodsTaxCodeCb.Checked);
            }
        }

        /// <summary>
        /// Reads a grid cell by column name when col is a string and by index otherwise; any other
        /// type makes the int cast throw. A null value gives an empty string, and other values are
        /// trimmed.
        /// </summary>
        private string CellText(int row, object col)
        {
            object val = col is string ? InvoProdListPrevDgv.Rows[row].Cells[(string)col].Value : InvoProdListPrevDgv.Rows[row].Cells[(int)col].Value;
            return val == null ? "" : val.ToString().Trim();
        }

        /// <summary>
        /// 清单行的不含税金额（含税导入时按税率换算）
        /// </summary>
        private decimal RowNoTaxAmnt(int row)
        {
            return RowNoTaxAmnt(CellText(row, 6), CellText(row, 7), IncTaxImpExcelRb.Checked);
        }

        /// <summary>
        /// Text that does not parse becomes 0. With fIncTax the amount includes tax, so it is
        /// divided by 1 + rate and rounded to two places away from zero. For example, 113 at rate
        /// 0.13 gives 100.00, and 100 at 0.06 gives 94.34 (from 94.3396…). The rate is expected as
        /// a fraction, not a percentage.
        /// </summary>
        internal static decimal RowNoTaxAmnt(string amntText, string taxRateText, bool fIncTax)
        {
            decimal amnt, taxRate;
            decimal.TryParse(amntText, out amnt);
            decimal.TryParse(taxRateText, out taxRate);
            return fIncTax ? decimal.Round(amnt / (decimal.One + taxRate), 2, MidpointRounding.AwayFromZero) : amnt;
        }

        private List<List<int>> SplitInvoRows(decimal invoLimit, int maxRows)
        {
            // Column 6 is the amount. A row whose amount text contains '-' is treated as a
            // discount row tied to the row before it. Packing mode depends on gInvoOutMode.
            return SplitInvoRows(InvoProdListPrevDgv.RowCount, RowNoTaxAmnt, row => CellText(row, 6).Contains("-"), invoLimit, maxRows, gInvoOutMode == EnumInvoOutMode.SEL_INVO_LIMIT);
        }

        /// <summary>
        /// 按发票限额和单张发票的最大行数把清单行分成多张发票（商品行和其后的折扣行不拆开），两个主窗体共用
        /// </summary>
        internal static List<List<int>> SplitInvoRows(int rowCnt, Func<int, decimal> rowNoTaxAmnt, Func<int, bool> fDiscountRow, decimal invoLimit, int maxRows, bool fSaveInvoMode)
        {
            // Step one builds units: each row alone, or a row plus the next row when that one is a
            // discount row. The index is advanced inside the loop so the paired row is not taken
            // again. A discount row that does not directly follow a unit's first row, such as one
            // at index 0, starts a unit of its own.
            List<List<int>> units = new List<List<int>>();
            for (int row = 0; row < rowCnt; row++)
            {
                List<int> unit = new List<int> { row };
                if (row + 1 < rowCnt && fDiscountRow(row + 1))
                {
                    unit.Add(++row);
                }
                units.Add(unit);
            }
            // OrderByDescending is a stable sort, so units with equal amounts keep their grid
            // order.
            if (fSaveInvoMode)
            {
                // 节省发票模式：金额大的先放，放入第一张放得下的发票
                units = units.OrderByDescending(u => u.Sum(r => rowNoTaxAmnt(r))).ToList();
            }
            List<List<int>> invoices = new List<List<int>>();
            List<decimal> invoAmnts = new List<decimal>();
            foreach (List<int> unit in units)
            {
                decimal unitAmnt = unit.Sum(r => rowNoTaxAmnt(r));
                int target = -1;
                // In save mode every invoice from the first is tried, and the unit goes into the
                // first that fits. Otherwise only the last invoice is tried, so units fill
                // invoices in grid order. With no invoices yet the loop does not run. Example with
                // limit 100 and units of 60, 50 and 40 in order mode: 60 opens invoice 1, 50 would
                // make 110 and opens invoice 2, and 40 joins invoice 2 for 90. In save mode the 40
                // instead joins invoice 1, making 100.
                for (int k = (fSaveInvoMode ? 0 : invoices.Count - 1); k >= 0 && k < invoices.Count; k++)
                {
                    if (invoAmnts[k] + unitAmnt <= invoLimit && invoices[k].Count + unit.Count <= maxRows)
                    {
                        target = k;
                        break;
                    }
                }
                // A unit that alone exceeds the limit or the row cap still gets its own new
                // invoice, so no row is ever dropped.
                if (target < 0)
                {
                    invoices.Add(new List<int>());
                    invoAmnts.Add(0);
                    target = invoices.Count - 1;
                }
                invoices[target].AddRange(unit);
                invoAmnts[target] += unitAmnt;
            }
            foreach (List<int> invoRows in invoices)
            {
                // Save mode can place units out of grid order, so each invoice's rows are sorted
                // back into grid order. A discount row still follows its product row because their
                // indexes are consecutive.
                invoRows.Sort();
            }
            return invoices;
        }

        /// <summary>
        /// 生成金税盘/税控盘/Ukey开票系统的发票导入XML文件
        /// </summary>
        private void ExportInvoXmlFile(decimal invoLimit)
        {
            // An empty path means no folder was chosen; the method returns without setting
            // fInvoFileExportOk.
            string dirPath = SelInvoFileSavePath(InvoFileSavePath_tb.Text.Trim());
            if (dirPath.Length == 0)
            {
                return;
            }
            // The row cap per invoice is 8 when SelNoListRb is checked. Otherwise it is 100 for
            // zzs_dzfp unless EleListCanOv2kCb is checked, and 2000 in all other cases.
            int maxRows = SelNoListRb.Checked ? 8 : (zzs_dzfp.Checked && !EleListCanOv2kCb.Checked ? 100 : 2000);
            List<List<int>> invoices = SplitInvoRows(invoLimit, maxRows);
            // Each invoice gets its own file only when MultiXmlFileCb and zzs_zzfp are both
            // checked.
            bool fMultiFile = MultiXmlFileCb.Checked && zzs_zzfp.Checked;
            string buyerName = gfmc_output_cb.Text.Trim();
            string fileBaseName = (InvoFileAddCustNameCb.Checked ? buyerName + "_" : "") + "发票文件_" + DateTime.Now.ToString("yyMMddHHmmss");
            // Characters not allowed in file names, which can come from the buyer name, are
            // replaced with '_'.
            foreach (char ch in Path.GetInvalidFileNameChars()) { fileBaseName = fileBaseName.Replace(ch, '_'); }
            // Each Djh is this timestamp plus the invoice's 1-based position padded to three
            // digits, so the fifth invoice ends in 005. It is built from k, so numbering runs on
            // across files.
            string djhPrefix = DateTime.Now.ToString("yyMMddHHmmss");

            int fileCnt = 0;
            try
            {
                // In single-file mode the step equals the invoice count, so the loop runs once
                // over all invoices. In multi-file mode it runs once per invoice.
                for (int first = 0; first < invoices.Count; first += (fMultiFile ? 1 : invoices.Count))
                {
                    int last = fMultiFile ? first + 1 : invoices.Count;
                    XmlDocument xmlDoc = new XmlDocument();
                    // XmlDocument.Save to a path writes in the encoding named by this declaration.
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "GBK", null));
                    XmlNode kpNode = xmlDoc.AppendChild(xmlDoc.CreateElement("Kp"));
                    CreateNode(xmlDoc, kpNode, "Version", "2.0");
                    XmlNode fpxxNode = CreateNode(xmlDoc, kpNode, "Fpxx", "");
                    // Zsl is the number of Fp nodes in this file: 1 in multi-file mode, otherwise
                    // the total.
                    CreateNode(xmlDoc, fpxxNode, "Zsl", (last - first).ToString());
                    XmlNode fpsjNode = CreateNode(xmlDoc, fpxxNode, "Fpsj", "");
                    for (int k = first; k < last; k++)
                    {
                        AppendInvoXmlNode(xmlDoc, fpsjNode, djhPrefix + (k + 1).ToString().PadLeft(3, '0'), invoices[k]);
                    }
                    // In multi-file mode the name carries the 1-based invoice number padded to
                    // three digits.
                    string fileName = fMultiFile ? fileBaseName + "_第" + (first + 1).ToString().PadLeft(3, '0') + "张.xml" : fileBaseName + ".xml";
                    xmlDoc.Save(Path.Combine(dirPath, fileName));
                    fileCnt++;
                }
            }
            catch (Exception ex)
            {
                // Files saved before the exception stay on disk, while the flag stays false.
                MessageBoxEx.Show(this, "发票文件生成失败！\r\n" + ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            fInvoFileExportOk = true;
            // The first count is invoices and the second is files; they are equal in multi-file
            // mode.
            MessageBoxEx.Show(this, "发票文件已生成！\r\n共" + invoices.Count + "张发票，" + fileCnt + "份文件\r\n本软件仅提供数据格式转换功能，导入开票软件后请注意核对发票所有内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void AppendInvoXmlNode(XmlDocument xmlDoc, XmlNode fpsjNode, string djh, List<int> rows)
        {
            XmlNode fpNode = CreateNode(xmlDoc, fpsjNode, "Fp", "");
            CreateNode(xmlDoc, fpNode, "Djh", djh);
            // Every invoice in a run takes the same header values from the form; only Djh and the
            // lines differ.
            CreateNode(xmlDoc, fpNode, "Fplx", zzs_dzfp.Checked ? "dzfp" : "zzfp");
            CreateNode(xmlDoc, fpNode, "Gfmc", gfmc_output_cb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Gfsh", gfsh_output_tb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Gfyhzh", gfyhzh_ouput_tb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Gfdzdh", gfdzdh_output_tb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Xfyhzh", SellerBakAcctOutputTb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Xfdzdh", SellerAddrTelOutputTb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Bz", InvoNoteTb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Kpr", kpr_output_tb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Fhr", fhr_output_tb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Skr", skr_output_tb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Spbmbbh", BmbbhTb.Text.Trim());
            // Hsbz tells the importing system whether the list amounts include tax, the same
            // choice RowNoTaxAmnt uses.
            CreateNode(xmlDoc, fpNode, "Hsbz", IncTaxImpExcelRb.Checked ? "1" : "0");
            CreateNode(xmlDoc, fpNode, "Sgbz", SgfpCb.Checked ? "1" : "0");
            XmlNode spxxNode = CreateNode(xmlDoc, fpNode, "Spxx", "");
            // With the detailed Excel type the preferential values come from numbered columns 9 to
            // 13. Otherwise three of them are read by column name, and the first and last entries
            // stay empty.
            bool fDetailCols = SelDefaultExcelType.Checked && !fLiteModeExcelFile;
            // The final false marks a blue invoice, so quantities and amounts keep their sign.
            AppendSphNodes(xmlDoc, spxxNode, rows, CellText, row =>
            {
                if (!fDetailCols)
                {
                    return new[] { "", CellText(row, "sfxsyhzc"), CellText(row, "lslbs"), CellText(row, "yhzclx"), "" };
                }
                string lslbz = CellText(row, 11);
                // A zero-rate label found in lsvbs_cb is written as its item index; text not in
                // the list is written unchanged.
                int lslIndex = lsvbs_cb.Items.IndexOf(lslbz);
                if (lslbz.Length > 0 && lslIndex >= 0) { lslbz = lslIndex.ToString(); }
                // Column 10 counts as using the preferential policy when it is 是 or 1; any other
                // value gives 0.
                return new[] { CellText(row, 9), CellText(row, 10) == "是" || CellText(row, 10) == "1" ? "1" : "0", lslbz, CellText(row, 12), CellText(row, 13) };
            }, false);
        }

        /// <summary>
        /// 写入一张发票的商品行（Sph节点），两个主窗体共用。cellText按清单的列（序号或列名）取值；
        /// yhzcInfo返回企业商品编码、是否享受优惠政策、零税率标识、优惠政策说明和扣除额；红字发票的数量和金额为负数
        /// </summary>
        internal static void AppendSphNodes(XmlDocument xmlDoc, XmlNode spxxNode, List<int> rows, Func<int, object, string> cellText, Func<int, string[]> yhzcInfo, bool fRedInvo)
        {
            // Xh numbers lines from 1 within this invoice, not by grid row. Columns used: 1 name,
            // 2 spec, 3 unit, 4 quantity, 5 price, 6 amount, 7 rate, 8 tax code.
            for (int i = 0; i < rows.Count; i++)
            {
                int row = rows[i];
                decimal taxRate;
                // Rate text that does not parse is written as 0.
                decimal.TryParse(cellText(row, 7), out taxRate);
                string[] yhzc = yhzcInfo(row);
                XmlNode sphNode = CreateNode(xmlDoc, spxxNode, "Sph", "");
                CreateNode(xmlDoc, sphNode, "Xh", (i + 1).ToString());
                CreateNode(xmlDoc, sphNode, "Spmc", cellText(row, 1));
                CreateNode(xmlDoc, sphNode, "Ggxh", cellText(row, 2));
                CreateNode(xmlDoc, sphNode, "Jldw", cellText(row, 3));
                // The tax code is right-padded with '0' to 19 characters; a longer code is left as
                // it is.
                CreateNode(xmlDoc, sphNode, "Spbm", cellText(row, 8).PadRight(19, '0'));
                CreateNode(xmlDoc, sphNode, "Qyspbm", yhzc[0]);
                CreateNode(xmlDoc, sphNode, "Syyhzcbz", yhzc[1]);
                CreateNode(xmlDoc, sphNode, "Lslbz", yhzc[2]);
                CreateNode(xmlDoc, sphNode, "Yhzcsm", yhzc[3]);
                CreateNode(xmlDoc, sphNode, "Dj", cellText(row, 5));
                // For a red invoice only quantity and amount are negated; the price keeps its
                // sign.
                CreateNode(xmlDoc, sphNode, "Sl", fRedInvo ? Negate(cellText(row, 4)) : cellText(row, 4));
                CreateNode(xmlDoc, sphNode, "Je", fRedInvo ? Negate(cellText(row, 6)) : cellText(row, 6));
                CreateNode(xmlDoc, sphNode, "Slv", taxRate.ToString());
                CreateNode(xmlDoc, sphNode, "Kce", yhzc[4]);
            }
        }

        /// <summary>
        /// 红字发票的数量、金额取负数（空值不变）
        /// </summary>
        private static string Negate(string num)
        {
            decimal val;
            // Text that does not parse, including an empty string, is returned unchanged. Example:
            // "5" becomes "-5", and "-3.50" becomes "3.50" because decimal keeps the scale.
            return decimal.TryParse(num, out val) ? (-val).ToString() : num;
        }

        /// <summary>
        /// 生成发票文件后自动保存首页的购方信息（购方名称已存在时不保存）
        /// </summary>
        private void SaveCurBuyerInfo()
        {
            string gfmc = gfmc_output_cb.Text.Trim();
            try
            {
                // The check is on gfmc alone, so a buyer whose name is already stored is never
                // updated here, even if the tax number or bank fields differ.
                if (SQLiteHelper.SliteMatchItemValue(SQLiteHelper.SysConfDbFullName, "gfxx", "gfmc", gfmc))
                {
                    return;
                }
                // gfjp is the spell code of the name. It forms the autocomplete entry "gfjp|gfmc"
                // added below.
                string gfjp = Utility.UtilityHeper.GetSpellCode(gfmc);
                SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "gfxx",
                    new SliteMultItems { name = "gfjp", val = gfjp },
                    new SliteMultItems { name = "gfmc", val = gfmc },
                    new SliteMultItems { name = "gfsh", val = gfsh_output_tb.Text.Trim() },
                    new SliteMultItems { name = "gfyhzh", val = gfyhzh_ouput_tb.Text.Trim() },
                    new SliteMultItems { name = "gfdzdh", val = gfdzdh_output_tb.Text.Trim() });
                // The combo box, the autocomplete source and the cached BuyerInfoDatTab are
                // refreshed so the new buyer can be picked at once.
                gfmc_output_cb.Items.Add(gfmc);
                gfjp_output_tb.AutoCompleteCustomSource.Add(gfjp + "|" + gfmc);
                BuyerInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "gfxx");
            }
            catch (Exception ex)
            {
                // A failure is only logged to ErrLogFile. The invoice file is already written, so
                // the export still counts as done.
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   购方信息自动保存失败：" + ex.Message);
            }
        }
    }
}
