/*
 * Converts the imported multi-buyer invoice list into XML invoice files for the invoicing
 * software. The button handler validates the list, the seller and staff fields, the invoice limit
 * and the save folder, then calls ExportMultiInvoXmlFile. That method splits each imported
 * invoice's goods rows into parts with SplitImpInvo and writes one Fp node per part through
 * AppendMultiInvoXmlNode. It saves one document per imported invoice, or a single document after
 * the last invoice in single-file paper mode. After a successful export, goods tax codes may be
 * written back to the SQLite spbm table and GoodsInfoDatTab is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MessageBoxExHelper;
using SQLiteUtil;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    /// <summary>
    /// 生成开票文件：已导入的每张发票（按发票限额拆分后）写入开票软件导入的XML发票文件
    /// </summary>
    public partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// 单张发票最多的商品行数：强制取消清单时8行，电子发票（未允许超过100行时）100行
        /// </summary>
        private int InvoMaxRows
        {
            // WithoutInvoListCb takes priority over the invoice type, so even an electronic
            // invoice is limited to 8 rows when it is checked; paper invoices, and electronic ones
            // with EleListCanOv2kCb checked, allow 2000.
            get { return WithoutInvoListCb.Checked ? 8 : (SelEleInvoRb.Checked && !EleListCanOv2kCb.Checked ? 100 : 2000); }
        }

        /// <summary>
        /// col is either a column name (string) or a column index (int); any other type fails at
        /// the int cast. The cell text is trimmed before it is returned.
        /// </summary>
        private static string GoodsText(MultiInvoInfo invo, int row, object col)
        {
            DataRow goods = invo.GoodsTab.Rows[row];
            return (col is string ? goods[(string)col] : goods[(int)col]).ToString().Trim();
        }

        /// <summary>
        /// 按发票限额和单张发票的最大行数拆分一张导入的发票，返回每张发票的商品行
        /// </summary>
        private List<List<int>> SplitImpInvo(MultiInvoInfo invo)
        {
            decimal invoLimit;
            // An unparsable, zero or negative limit becomes decimal.MaxValue, so the amount never
            // forces a split and only the row count does.
            if (!decimal.TryParse(FpxeValTb.Text.Trim(), out invoLimit) || invoLimit <= 0)
            {
                invoLimit = decimal.MaxValue;
            }
            // The amount per row comes from RowNoTaxAmnt over columns 6 and 7 and the
            // tax-inclusive choice. The second delegate flags rows whose column 6 text has a minus
            // sign. The final flag is true only in SEL_INVO_LIMIT output mode.
            return SplitInvoRows(invo.GoodsTab.Rows.Count, row => RowNoTaxAmnt(GoodsText(invo, row, 6), GoodsText(invo, row, 7), HasTaxInputExcelRb.Checked),
                row => GoodsText(invo, row, 6).Contains("-"), invoLimit, InvoMaxRows, gInvoOutMode == EnumInvoOutMode.SEL_INVO_LIMIT);
        }

        /// <summary>
        /// “生成开票文件”：检查发票列表和开票信息后生成发票文件
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            // The checks run in this order, and the first one that fails shows a warning and
            // returns, so no file is written until all of them pass.
            if (ImpInvoList.Count == 0)
            {
                MessageBoxEx.Show(this, "请先将Excel清单导入助手软件后再进行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // While a grid cell is still being edited, its typed value may not yet be in the goods
            // table the export reads.
            if (fpqd_PreviewDGV.IsCurrentCellInEditMode)
            {
                MessageBoxEx.Show(this, "清单正在修改！\r\n请完成修改后再生成发票文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MultiInvoInfo errInvo = ImpInvoList.FirstOrDefault(InvoHasErr);
            if (errInvo != null)
            {
                // The first invoice flagged by InvoHasErr is selected so the user lands on its
                // colour-marked rows.
                SelectInvo(errInvo);
                MessageBoxEx.Show(this, "单据号为“" + errInvo.Djh + "”的发票中存在不符合要求的数据（已用颜色标识）！\r\n请修改后再生成发票文件！\r\n鼠标右击清单选择“查找下一个问题行”可以快速查找问题行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            decimal invoLimit;
            // This is the same limit that SplitImpInvo parses; the export itself requires a
            // positive value.
            if (!decimal.TryParse(FpxeValTb.Text.Trim(), out invoLimit) || invoLimit <= 0)
            {
                MessageBoxEx.Show(this, "请先设置发票限额（单张发票可以开具的最大不含税金额）。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (xfmcOuputTb.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(this, "请选择开票单位名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                xfmcOuputTb.Focus();
                return;
            }
            // The tax number and the three staff names are required only when ChkPersonInfo_cb is
            // checked.
            if (ChkPersonInfo_cb.Checked && (xfshOutputTb.Text.Trim().Length == 0 || kpr_output_tb.Text.Trim().Length == 0 ||
                skr_output_tb.Text.Trim().Length == 0 || fhr_output_tb.Text.Trim().Length == 0))
            {
                MessageBoxEx.Show(this, "请填写开票方名称、纳税人识别号以及开票人、收款人、复核人！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MultiInvoInfo noBuyerInvo = ImpInvoList.FirstOrDefault(invo => invo.Gfmc.Length == 0);
            if (noBuyerInvo != null)
            {
                MessageBoxEx.Show(this, "单据号为“" + noBuyerInvo.Djh + "”的发票没有购方名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string dirPath = InvoFileSavePathTb.Text.Trim();
            // If the configured folder is empty or missing, the user is asked for one; an empty
            // result means the choice was cancelled.
            if (dirPath.Length == 0 || !Directory.Exists(dirPath))
            {
                dirPath = SelectPath("选择发票文件保存路径");
                if (dirPath.Length == 0)
                {
                    return;
                }
            }
            List<string> fileNames;
            int invoCnt;
            try
            {
                // Files saved before an exception stay on disk; the user only sees the error
                // message.
                fileNames = ExportMultiInvoXmlFile(dirPath, out invoCnt);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "发票文件生成失败！\r\n" + ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            MessageBoxEx.Show(this, "发票文件已生成！\r\n共" + invoCnt + "张发票，" + fileNames.Count + "份文件：\r\n" + string.Join("\r\n", fileNames) +
                "\r\n本软件仅提供数据格式转换功能，导入开票软件后请注意核对发票所有内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Auto-save runs unless the AutoSaveGtc setting reads "false" in any letter case.
            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AutoSaveGtc").Trim().ToLower() != "false")
            {
                AutoSaveGoodsTaxCode(CfgIsTrue("AutoUpGtc"));
            }
        }

        /// <summary>
        /// 写入发票文件：勾选“以单文件多单据方式生成发票文件”（仅纸质发票）时所有发票写入一个文件，否则每张导入的发票一个文件；
        /// 返回生成的文件名，invoCnt为拆分后的发票张数
        /// </summary>
        private List<string> ExportMultiInvoXmlFile(string dirPath, out int invoCnt)
        {
            // One timestamp is shared by every file in this run.
            string stamp = DateTime.Now.ToString("yyMMddHHmmss");
            // Single-file mode applies only to paper invoices, even if SingleXmlFileCb is checked.
            bool fSingleFile = SingleXmlFileCb.Checked && SelPaperInvoRb.Checked;
            List<string> fileNames = new List<string>();
            XmlDocument xmlDoc = null;
            XmlNode fpsjNode = null;
            invoCnt = 0;
            for (int k = 0; k < ImpInvoList.Count; k++)
            {
                // xmlDoc is null at the start and after each save, so each output file gets a
                // fresh Kp/Version/Fpxx/Zsl/Fpsj skeleton; in single-file mode this happens only
                // once.
                if (xmlDoc == null)
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "GBK", null));
                    XmlNode kpNode = xmlDoc.AppendChild(xmlDoc.CreateElement("Kp"));
                    CreateNode(xmlDoc, kpNode, "Version", "2.0");
                    XmlNode fpxxNode = CreateNode(xmlDoc, kpNode, "Fpxx", "");
                    CreateNode(xmlDoc, fpxxNode, "Zsl", "0");
                    fpsjNode = CreateNode(xmlDoc, fpxxNode, "Fpsj", "");
                }
                MultiInvoInfo invo = ImpInvoList[k];
                List<List<int>> parts = SplitImpInvo(invo);
                for (int p = 0; p < parts.Count; p++)
                {
                    // When there are several parts, each gets a numbered suffix: Djh "A01" split
                    // into three becomes "A01-1", "A01-2", "A01-3"; a single part keeps "A01".
                    AppendMultiInvoXmlNode(xmlDoc, fpsjNode, invo, parts.Count > 1 ? invo.Djh + "-" + (p + 1) : invo.Djh, parts[p]);
                }
                invoCnt += parts.Count;
                // In single-file mode, saving is deferred until the last imported invoice has been
                // appended.
                if (fSingleFile && k < ImpInvoList.Count - 1)
                {
                    continue;
                }
                // Zsl is set to the number of Fp nodes at save time. For example, two imported
                // invoices split into 2 and 1 parts give Zsl 3 in a single file.
                xmlDoc.SelectSingleNode("Kp/Fpxx/Zsl").InnerText = fpsjNode.SelectNodes("Fp").Count.ToString();
                string fileName = fSingleFile ? "发票文件_" + stamp + ".xml" : (MultXmlFileAddCustNameCb.Checked ? invo.Gfmc + "_" : "") + "发票文件_" + invo.Djh + "_" + stamp + ".xml";
                // Characters that are invalid in file names, such as a slash in a buyer name,
                // become underscores.
                foreach (char ch in Path.GetInvalidFileNameChars()) { fileName = fileName.Replace(ch, '_'); }
                // XmlDocument.Save writes the file using the GBK encoding named in the
                // declaration.
                xmlDoc.Save(Path.Combine(dirPath, fileName));
                fileNames.Add(fileName);
                xmlDoc = null;
            }
            return fileNames;
        }

        /// <summary>
        /// 写入一张发票：购方和备注取自Excel，开票方、人员、编码版本号和各标志取自首页和软件设定
        /// </summary>
        private void AppendMultiInvoXmlNode(XmlDocument xmlDoc, XmlNode fpsjNode, MultiInvoInfo invo, string djh, List<int> rows)
        {
            // The seller name is read once so it can stand in for the reviewer and payee below.
            string xfmc = xfmcOuputTb.Text.Trim();
            XmlNode fpNode = CreateNode(xmlDoc, fpsjNode, "Fp", "");
            CreateNode(xmlDoc, fpNode, "Djh", djh);
            CreateNode(xmlDoc, fpNode, "Fplx", SelEleInvoRb.Checked ? "dzfp" : "zzfp");
            CreateNode(xmlDoc, fpNode, "Gfmc", invo.Gfmc);
            CreateNode(xmlDoc, fpNode, "Gfsh", invo.Gfsh);
            CreateNode(xmlDoc, fpNode, "Gfyhzh", invo.Gfyhzh);
            CreateNode(xmlDoc, fpNode, "Gfdzdh", invo.Gfdzdh);
            CreateNode(xmlDoc, fpNode, "Xfyhzh", xfyhzhOutputCb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Xfdzdh", XfdzdhOutputTb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Bz", invo.Bz);
            CreateNode(xmlDoc, fpNode, "Kpr", kpr_output_tb.Text.Trim());
            // For SgfpRb invoices with the matching option checked, the reviewer (and, on the next
            // line, the payee) is the seller name instead of the typed person.
            CreateNode(xmlDoc, fpNode, "Fhr", SgfpRb.Checked && SgfpFhrrEqXsfmcCb.Checked ? xfmc : fhr_output_tb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Skr", SgfpRb.Checked && SgfpSkrEqXsfmcCb.Checked ? xfmc : skr_output_tb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Spbmbbh", BmbbhTb.Text.Trim());
            CreateNode(xmlDoc, fpNode, "Hsbz", HasTaxInputExcelRb.Checked ? "1" : "0");
            CreateNode(xmlDoc, fpNode, "Sgbz", SgfpRb.Checked ? "1" : "0");
            // 征税标志：0普通征税，1减按征税，2差额征税
            CreateNode(xmlDoc, fpNode, "Zsbz", Math.Max(ZsbzCb.SelectedIndex, 0).ToString());
            XmlNode spxxNode = CreateNode(xmlDoc, fpNode, "Spxx", "");
            // Each row supplies a five-item array with sfxsyhzc, lslbs and yhzclx in the middle
            // and empty strings at both ends. The last argument is true only for red-letter
            // electronic invoices.
            AppendSphNodes(xmlDoc, spxxNode, rows, (row, col) => GoodsText(invo, row, col),
                row => new[] { "", GoodsText(invo, row, "sfxsyhzc"), GoodsText(invo, row, "lslbs"), GoodsText(invo, row, "yhzclx"), "" },
                SelEleInvoRb.Checked && RedFontInvo_rb.Checked);
        }

        /// <summary>
        /// 生成发票文件后自动保存商品的税收分类编码：商品名称和规格型号不在商品编码中时添加，fUpdate时更新已有商品的编码和税率
        /// </summary>
        private void AutoSaveGoodsTaxCode(bool fUpdate)
        {
            // Failures are only logged to ErrLogFile; rows inserted or updated before the failure
            // stay saved.
            try
            {
                foreach (MultiInvoInfo invo in ImpInvoList)
                {
                    for (int row = 0; row < invo.GoodsTab.Rows.Count; row++)
                    {
                        // Single quotes in the name and model become two backticks, and the same
                        // replaced text is used both for storing and for matching.
                        string spmc = GoodsText(invo, row, 1).Replace("'", "``");
                        string ggxh = GoodsText(invo, row, 2).Replace("'", "``");
                        string ssbm = GoodsText(invo, row, 8);
                        decimal slv;
                        // Rows with no name, no tax code, or a minus sign in column 6 are skipped.
                        if (spmc.Length == 0 || ssbm.Length == 0 || GoodsText(invo, row, 6).Contains("-"))
                        {
                            continue;
                        }
                        // An unparsable tax rate leaves slv at 0, which is stored as "0".
                        decimal.TryParse(GoodsText(invo, row, 7), out slv);
                        // The preferential-policy flag "1" is stored as 是 and anything else as 否.
                        SliteMultItems[] goods =
                        {
                            new SliteMultItems { name = "spmc", val = spmc },
                            new SliteMultItems { name = "ggxh", val = ggxh },
                            new SliteMultItems { name = "ssbm", val = ssbm },
                            new SliteMultItems { name = "ssflmc", val = GoodsText(invo, row, 0) },
                            new SliteMultItems { name = "slv", val = slv.ToString() },
                            new SliteMultItems { name = "sfxsyhzc", val = GoodsText(invo, row, "sfxsyhzc") == "1" ? "是" : "否" },
                            new SliteMultItems { name = "yhzclx", val = GoodsText(invo, row, "yhzclx") },
                            new SliteMultItems { name = "lslbs", val = GoodsText(invo, row, "lslbs") },
                        };
                        SliteMultConds[] conds = { new SliteMultConds { name = "spmc", val = spmc }, new SliteMultConds { name = "ggxh", val = ggxh } };
                        // A product counts as existing when both its name (goods[0]) and its model
                        // (goods[1]) match.
                        if (!SQLiteHelper.SliteJudgeItemsExist(SQLiteHelper.SysConfDbFullName, "spbm", goods[0], goods[1]))
                        {
                            SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "spbm", goods);
                        }
                        else if (fUpdate)
                        {
                            // An update matches on name and model and rewrites only the fields
                            // from ssbm onward, skipping the first two items.
                            SQLiteHelper.SliteUpdateValue(SQLiteHelper.SysConfDbFullName, "spbm", conds, goods.Skip(2).ToArray());
                        }
                    }
                }
                // The table is re-read after the changes so GoodsInfoDatTab includes the new and
                // updated rows.
                GoodsInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch (Exception ex)
            {
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   商品编码自动保存失败：" + ex.Message);
            }
        }
    }
}
