/*
 * Exports the stored product-code table from the "spbm" table of the system config database,
 * either as a GB2312 TXT file or as a GB2312 XML file, and adds new product rows to that table. It
 * also writes a sample Excel import template and saves several settings as Y/N or True/False
 * values in the software config XML through UpdateXmlNodeVal. Product names and models are stored
 * with each apostrophe replaced by two backquotes when added, and the export turns them back into
 * apostrophes. The static fExistAuthMsg flag is shared by every caller of ExportProdCodeFile.
 * While it is false, both export formats stop after the first three rows.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SQLiteUtil;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using MessageBoxExHelper;
using NPOI.XSSF.UserModel;
using System.Xml;
using System.Diagnostics;
using ExcelHelper;
using Utility;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// Shared by every form that calls ExportProdCodeFile. While false, each export loop breaks
        /// once i reaches 3, so at most rows 0, 1 and 2 are written, and the success message adds a
        /// note that the export is partial.
        /// </summary>
        public static bool fExistAuthMsg = false;

        /// <summary>
        /// In-memory copy of the whole "spbm" table. AddProdTaxCodeBtn_Click reloads it after a
        /// successful insert, and if that reload throws, the previous copy is kept.
        /// </summary>
        DataTable GoodsInfoDatTab = null;

        private void button56_Click(object sender, EventArgs e)
        {
            // Delegates to the shared static exporter, passing this form as the owner of its
            // dialogs and the text box whose text fills the last TXT field.
            ExportProdCodeFile(this, BmbbhTb);
        }

        /// <summary>
        /// 商品编码导出（TXT或XML格式），两个主窗体共用
        /// </summary>
        internal static void ExportProdCodeFile(Form owner, TextBox BmbbhTb)
        {
            DataTable tab = new DataTable();
            DialogResult dialogResult;
            try
            {
                // The table is read before the format prompt, so a database error ends the export
                // without asking anything. An empty table is only reported after the user has
                // picked a format.
                tab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch (Exception err)
            {
                MessageBoxEx.Show(owner, "导出异常！\r\n" + err.Message.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The Yes button is labelled TXT and the No button XML. The code further down branches
            // on DialogResult.No for XML and treats every other non-Cancel result as TXT.
            dialogResult = MessageBoxEx.Show(owner, "请选择导出的商品编码文件格式！\r\n说明：\r\n1、航天信息金税盘选择TXT格式；\r\n2、百旺税控盘和税务Ukey选择XML格式。", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, new string[] { "TXT格式", "XML格式" });
            if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            if (tab != null && tab.Rows.Count > 0)
            {

                // SelectPath returning an empty string is treated as the user cancelling the
                // folder dialog, and nothing is written.
                string filePath = SelectPath(owner, "选择导出路径");
                if (filePath.Equals(string.Empty))
                {
                    return;
                }
                if (dialogResult == System.Windows.Forms.DialogResult.No)
                {
                    try
                    {
                        System.Xml.XmlDocument m_xmldoc = new System.Xml.XmlDocument();
                        //创建第一行声明 
                        System.Xml.XmlNode xmldecl;
                        // The GB2312 declaration also sets the encoding XmlDocument.Save uses for
                        // the file, so the Chinese names are written in GB2312, the same as the
                        // TXT branch.
                        xmldecl = m_xmldoc.CreateXmlDeclaration("1.0", "GB2312", "");
                        m_xmldoc.AppendChild(xmldecl);

                        System.Xml.XmlNode xmlNode1, xmlNode2;
                        XmlAttribute xmlElement;
                        xmlNode1 = m_xmldoc.CreateElement("Data");

                        xmlElement = m_xmldoc.CreateAttribute("TYPE");
                        xmlElement.Value = "SPBIANMA";
                        xmlNode1.Attributes.Append(xmlElement);

                        m_xmldoc.AppendChild(xmlNode1);
                        // Builds a fixed category under Data: a FENLEI node holding one Row with
                        // BM 205 and PID 0. Every product Row below points to it through PID and
                        // OLD_PID "205".
                        xmlNode2 = CreateNode(m_xmldoc, xmlNode1, "FENLEI", "");
                        xmlNode1 = CreateNode(m_xmldoc, xmlNode2, "Row", "");
                        xmlElement = m_xmldoc.CreateAttribute("BM");
                        xmlElement.Value = "205";
                        xmlNode1.Attributes.Append(xmlElement);
                        xmlElement = m_xmldoc.CreateAttribute("OLD_BM");
                        xmlElement.Value = "205";
                        xmlNode1.Attributes.Append(xmlElement);
                        xmlElement = m_xmldoc.CreateAttribute("PID");
                        xmlElement.Value = "0";
                        xmlNode1.Attributes.Append(xmlElement);
                        xmlElement = m_xmldoc.CreateAttribute("MC");
                        xmlElement.Value = "飞鱼软件导出";
                        xmlNode1.Attributes.Append(xmlElement);
                        xmlElement = m_xmldoc.CreateAttribute("OLD_PID");
                        xmlElement.Value = "0";
                        xmlNode1.Attributes.Append(xmlElement);

                        // The product rows hang under a separate SPXX node on the Data root
                        // element, not under FENLEI. xmlNode1 is reused here as that SPXX parent.
                        xmlNode1 = CreateNode(m_xmldoc, m_xmldoc.DocumentElement, "SPXX", "");
                        string lslbs = "";
                        for (int i = 0; i < tab.Rows.Count; i++)
                        {
                            if (fExistAuthMsg == false)
                            {
                                if (i > 2)
                                {
                                    break;
                                }
                            }

                            #region 生成XML意外商品信息

                            // Reset for each row, so a row that is not "是", or whose policy type
                            // is neither "免税" nor "不征税", gets an empty SLLX. "免税" maps to "1" and
                            // "不征税" to "2".
                            lslbs = "";
                            if (tab.Rows[i]["sfxsyhzc"].ToString().Trim().Equals("是"))
                            {
                                if (tab.Rows[i]["yhzclx"].ToString().Trim().Equals("免税"))
                                {
                                    lslbs = "1";
                                }
                                else if (tab.Rows[i]["yhzclx"].ToString().Trim().Equals("不征税"))
                                {
                                    lslbs = "2";
                                }
                            }

                            xmlNode2 = CreateNode(m_xmldoc, xmlNode1, "Row", "");
                            xmlElement = m_xmldoc.CreateAttribute("BM");
                            // Codes are generated from the row position, not read from the table.
                            // For example, i = 0 gives "2050001" and i = 41 gives "2050042". BM
                            // and OLD_BM get the same value, so reordering the table renumbers the
                            // products.
                            xmlElement.Value = "205" + (i + 1).ToString().PadLeft(4, '0');
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("PID");
                            xmlElement.Value = "205";
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("MC");
                            xmlElement.Value = tab.Rows[i]["spmc"].ToString().Replace("``", "\'");
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("JM");
                            // The abbreviation is built from the name with the backquote pairs
                            // removed rather than turned back into apostrophes.
                            xmlElement.Value = Utility.UtilityHeper.GetSpellCode(tab.Rows[i]["spmc"].ToString().Replace("``", ""));
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("SPSM");
                            xmlElement.Value = "";
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("GGXH");
                            xmlElement.Value = tab.Rows[i]["ggxh"].ToString().Replace("``", "\'");
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("JLDW");
                            xmlElement.Value = "";
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("OLD_BM");
                            xmlElement.Value = "205" + (i + 1).ToString().PadLeft(4, '0');
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("OLD_PID");
                            xmlElement.Value = "205";
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("SL");
                            xmlElement.Value = tab.Rows[i]["slv"].ToString();
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("HSBZ");
                            xmlElement.Value = "0";
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("SPFLBM");
                            // The tax classification code is right-padded with zeros to 19
                            // characters. For example, "10903100299" becomes
                            // "1090310029900000000", and SPFLBM adds "01" to it. A code already 19
                            // or more characters long is left as is.
                            xmlElement.Value = tab.Rows[i]["ssbm"].ToString().PadRight(19, '0') + "01";
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("SPFLBMPID");
                            xmlElement.Value = tab.Rows[i]["ssbm"].ToString().PadRight(19, '0');
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("SCBM");
                            xmlElement.Value = tab.Rows[i]["ssbm"].ToString().PadRight(19, '0');
                            xmlNode2.Attributes.Append(xmlElement);

                            xmlElement = m_xmldoc.CreateAttribute("SLLX");
                            xmlElement.Value = lslbs;
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("SYYHBZ");
                            // SYYHBZ is "1" only when sfxsyhzc, trimmed, is exactly "是". YHZC
                            // carries the stored policy type untrimmed.
                            xmlElement.Value = tab.Rows[i]["sfxsyhzc"].ToString().Trim().Equals("是") ? "1" : "0";
                            xmlNode2.Attributes.Append(xmlElement);
                            xmlElement = m_xmldoc.CreateAttribute("YHZC");
                            xmlElement.Value = tab.Rows[i]["yhzclx"].ToString();
                            xmlNode2.Attributes.Append(xmlElement);

                            #endregion
                        }
                        // Overwrites any existing file with the same name in the chosen folder.
                        // The folder and file name are joined with a backslash.
                        m_xmldoc.Save(filePath + "\\商品编码_FY.xml");

                        string lsTip = fExistAuthMsg ? "" : "\r\n注意：\r\n当前操作仅导出部分商品编码信息；\r\n如需要导出全部的商品编码信息，请咨询软件服务人员！";
                        MessageBoxEx.Show(owner, "导出成功！" + lsTip, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception err)
                    {
                        MessageBoxEx.Show(owner, "导出出错！\r\n" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {

                    string lsProdStr = string.Empty;
                    try
                    {
                        #region 商品编码文件头

                        // The header declares "~~" as the separator and lists seventeen field
                        // names. Each product line written below also has exactly seventeen
                        // "~~"-separated fields.
                        lsProdStr = "{商品编码}[分隔符]\"~~\"\r\n// 每行格式:\r\n// 编码~~名称~~简码~~商品税目~~税率~~规格型号~~计量单位~~单价~~含税价标志~~隐藏标志~~中外合作油气田~~税收分类编码~~是否享受优惠政策~~税收分类编码名称~~优惠政策类型~~零税率标识~~编码版本号\r\n";

                        #endregion

                        string lsYhzc = "";
                        for (int i = 0; i < tab.Rows.Count; i++)
                        {
                            if (fExistAuthMsg == false)
                            {
                                if (i > 2)
                                {
                                    break;
                                }
                            }

                            #region 生成每一行商品信息
                            // Same rule as the XML branch's SLLX value: "1" for "免税", "2" for
                            // "不征税", and empty otherwise or when sfxsyhzc is not "是".
                            lsYhzc = "";
                            if (tab.Rows[i]["sfxsyhzc"].ToString().Trim().Equals("是"))
                            {
                                if (tab.Rows[i]["yhzclx"].ToString().Trim().Equals("免税"))
                                {
                                    lsYhzc = "1";
                                }
                                else if (tab.Rows[i]["yhzclx"].ToString().Trim().Equals("不征税"))
                                {
                                    lsYhzc = "2";
                                }
                            }


                            // The first field is the 1-based row number padded to five digits, for
                            // example "00001". The empty fields come from adjacent "~~" pairs, and
                            // constant values fill the flag columns. The last field is the current
                            // text of the passed-in BmbbhTb box, read once per row.
                            lsProdStr += (i + 1).ToString().PadLeft(5, '0') + "~~" +
                                        tab.Rows[i]["spmc"].ToString().Replace("``", "\'") + "~~~~~~" +
                                        tab.Rows[i]["slv"].ToString() + "~~" +
                                        tab.Rows[i]["ggxh"].ToString().Replace("``", "\'") + "~~~~0~~False~~0000000000~~False~~" +
                                        tab.Rows[i]["ssbm"].ToString() + "~~" +
                                        tab.Rows[i]["sfxsyhzc"].ToString() + "~~" +
                                        tab.Rows[i]["ssflmc"].ToString() +
                                        "~~" + tab.Rows[i]["yhzclx"].ToString() +
                                        "~~" + lsYhzc + "~~" + BmbbhTb.Text + "\r\n";

                            #endregion
                        }

                        // The whole file is built in memory first and written in one call, in GB2312;
                        // it replaces any earlier file, because append is false. The writer is closed
                        // before the message, so a failure while flushing is reported too.
                        using (StreamWriter sw = new StreamWriter(filePath + "\\商品编码_FY.txt", false, Encoding.GetEncoding("GB2312")))
                        {
                            // WriteLine adds one more line break after the string, which already
                            // ends in "\r\n", so the file ends with an empty line.
                            sw.WriteLine(lsProdStr);
                        }
                        string lsTip = fExistAuthMsg ? "" : "\r\n注意：\r\n当前操作仅导出部分商品编码信息；\r\n如需要导出全部的商品编码信息，请咨询软件服务人员！";
                        MessageBoxEx.Show(owner, "导出成功！" + lsTip, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception err)
                    {
                        MessageBoxEx.Show(owner, "导出失败\r\n" + err.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Returns after the TXT branch. The XML branch falls through to the end of the
                    // method, which has the same effect.
                    return;
                }
            }
            else
            {
                // Reached when the table loaded but has no rows, after the user already chose a
                // format.
                MessageBoxEx.Show(owner, "导出失败！\r\n系统中没有有效的商品编码数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }





        private void AddProdTaxCodeBtn_Click(object sender, EventArgs e)
        {
            // The checks run in this order, and each one that fails focuses the offending control
            // and stops: name, tax rate, zero-rate type, policy type, then a confirmation for an
            // empty code.
            if (bmgl_spmc_tb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "商品名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bmgl_spmc_tb.Focus();
                return;
            }
            decimal lslv = new decimal(0);
            if (bmglSlvCb.Text.Trim().Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "请选择正确的税率！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bmglSlvCb.Focus();
                return;
            }

            // A "0%" rate requires a zero-rate type. For any other rate, the type box text is
            // still saved as is.
            if (bmglSlvCb.Text.Trim().Equals("0%") && this.SpxxLsllxComb.Text == "")
            {
                MessageBoxEx.Show(this, "请选择合适的零税率类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SpxxLsllxComb.Focus();
                return;
            }

            // Strips the last character, assumed to be "%", and converts the percent to a
            // fraction. For example, "13%" gives 13 and then 0.13. If parsing fails, lslv stays 0.
            decimal.TryParse(bmglSlvCb.Text.Substring(0, bmglSlvCb.Text.Length - 1), out lslv);
            lslv = lslv / 100;
            //"是享受优惠政策"，但没有选择优惠政策类型的情况
            if (SpxxSfsyyhzcComb.Text.Equals("是") && SpxxYhzclxCb.Text.Equals(string.Empty))
            {
                MessageBoxEx.Show(this, "请指定“优惠政策类型”！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SpxxYhzclxCb.Focus();
                return;
            }

            if (bmgl_spbm_tb.Text.Trim().Equals(string.Empty) &&
                MessageBoxEx.Show(this, "软件检测到“商品编码”为空！\r\n是否继续添加？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                bmgl_spbm_tb.Focus();
                return;
            }

            // Holds the eight column/value pairs for the insert, filled in further down. The array
            // order has to match the args indexes used there.
            SliteMultItems[] args = new SliteMultItems[8];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = new SliteMultItems();
            }

            SliteMultItems[] whereConditionVal = new SliteMultItems[2];
            whereConditionVal[0] = new SliteMultItems();
            whereConditionVal[0].name = "spmc";
            // Apostrophes are stored as two backquotes. The duplicate check uses the same
            // replacement, so it compares against stored values in the same form.
            whereConditionVal[0].val = bmgl_spmc_tb.Text.Trim().Replace("'", "``");
            // Exact matching on both name and model. The same name with a different model is
            // allowed, but the same pair is refused.
            whereConditionVal[0].fFuzzyQuery = false;
            whereConditionVal[1] = new SliteMultItems();
            whereConditionVal[1].name = "ggxh";
            whereConditionVal[1].val = bmgl_spgg_tb.Text.Trim().Replace("'", "``");
            whereConditionVal[1].fFuzzyQuery = false;

            DataTable tab = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.SysConfDbFullName, "spbm", whereConditionVal);
            if (tab != null && tab.Rows.Count > 0)
            {
                MessageBoxEx.Show(this, "添加失败！\r\n该商品名称和规格型号已存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tab.Dispose();
                return;
            }

            string ssflmc = "";
            SliteMultItems searchConditionVal = new SliteMultItems();
            searchConditionVal.name = "spbm";
            // The tax code is padded to 19 digits only for this lookup. The unpadded text is what
            // gets saved in ssbm.
            searchConditionVal.val = bmgl_spbm_tb.Text.Trim().PadRight(19, '0');

            DataTable spsmtab = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab", new SliteMultItems[] { searchConditionVal });
            if (spsmtab != null && spsmtab.Rows.Count > 0)
            {
                // Takes the third column of the first matching classification row as the
                // classification name.
                ssflmc = spsmtab.Rows[0][2].ToString();
            }
            else
            {
                // "***" marks a code not found in the classification table. button11_Click treats
                // the same marker in Ssflmc_lb as an invalid default code.
                ssflmc = "***";
            }

            args[0].name = "spmc";
            args[0].val = bmgl_spmc_tb.Text.Trim().Replace("'", "``");
            args[1].name = "ggxh";
            args[1].val = bmgl_spgg_tb.Text.Trim().Replace("'", "``");
            args[2].name = "ssbm";
            args[2].val = bmgl_spbm_tb.Text.Trim();
            args[3].name = "ssflmc";
            args[3].val = ssflmc;
            args[4].name = "slv";
            // Saved as a fraction string, for example "0.13". The exporters copy this slv text
            // directly into the SL attribute and the TXT rate field.
            args[4].val = lslv.ToString();
            args[5].name = "sfxsyhzc";
            args[5].val = SpxxSfsyyhzcComb.Text.Trim();
            args[6].name = "yhzclx";
            args[6].val = SpxxYhzclxCb.Text.Trim();
            args[7].name = "lslbs";
            args[7].val = SpxxLsllxComb.Text;


            if (SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "spbm", args))
            {
                try
                {
                    //更新全局表格
                    GoodsInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "spbm");
                }
                catch
                {
                }
                // The success message appears even if the reload above failed, because the insert
                // itself has already succeeded.
                MessageBoxEx.Show(this, "添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBoxEx.Show(this, "添加失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {
        }

        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the program's web address in the default handler. An exception from
            // Process.Start is not caught here, unlike linkLabel2.
            Process.Start("http://www.invoice-helper.example/new");
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.invoice-helper.example/new");
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.invoice-helper.example/new");
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.invoice-helper.example/new");
        }


        private void button10_Click(object sender, EventArgs e)
        {
            bool fNormalTemp = true;
            // This overload of SelectPath is called without an owner. An empty result means the
            // user cancelled.
            string filePath = SelectPath("选择保存路径");
            if (filePath.Equals(string.Empty))
            {
                return;
            }

            ExcelHelper.ExcelHelp eh;
            ICellStyle cellStyle;

            try
            {
                eh = new ExcelHelper.ExcelHelp();
                // The cell style is created from the workbook exposed statically by ExcelHelp, so
                // it belongs to the workbook that eh writes. Failure at either step ends the
                // handler before anything is written.
                cellStyle = ExcelHelper.ExcelHelp.obook.CreateCellStyle();
            }
            catch (Exception err)
            {
                MessageBoxEx.Show(this, err.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            for (int i = 0; i < InvoListDefHeaderNameArr.Length; i++)
            {
                // With fNormalTemp true, only the first eight header names are written, so the
                // template has columns 0 to 7.
                if (fNormalTemp && i >= 8)
                {
                    break;
                }
                eh.SetValue(0, i, InvoListDefHeaderNameArr[i], cellStyle);
                eh.SetCollumWdith(i, 14);
            }

            // Sample rows use amount = quantity × unit price. For example, row 1 is 10 × 10 = 100
            // and row 2 is 5 × 9.5 = 47.5.
            eh.SetValue(1, 0, "产品A", cellStyle);
            eh.SetValue(1, 1, "左型*100", cellStyle);
            eh.SetValue(1, 2, "件", cellStyle);
            eh.SetValue(1, 3, "10", cellStyle);
            eh.SetValue(1, 4, "10", cellStyle);
            eh.SetValue(1, 5, "100", cellStyle);
            eh.SetValue(1, 6, "0.13", cellStyle);
            eh.SetValue(1, 7, "10903100299", cellStyle);
            if (!fNormalTemp)
            {
                eh.SetValue(1, 8, "", cellStyle);
                eh.SetValue(1, 9, "", cellStyle);
                eh.SetValue(1, 10, "", cellStyle);
                eh.SetValue(1, 11, "", cellStyle);
                eh.SetValue(1, 12, "", cellStyle);
            }

            eh.SetValue(2, 0, "产品B", cellStyle);
            eh.SetValue(2, 1, "右型*100", cellStyle);
            eh.SetValue(2, 2, "件", cellStyle);
            eh.SetValue(2, 3, "5", cellStyle);
            eh.SetValue(2, 4, "9.5", cellStyle);
            eh.SetValue(2, 5, "47.5", cellStyle);
            eh.SetValue(2, 6, "0.13", cellStyle);
            eh.SetValue(2, 7, "10903100299", cellStyle);
            if (!fNormalTemp)
            {
                eh.SetValue(2, 8, "", cellStyle);
                eh.SetValue(2, 9, "", cellStyle);
                eh.SetValue(2, 10, "", cellStyle);
                eh.SetValue(2, 11, "", cellStyle);
                eh.SetValue(2, 12, "", cellStyle);
            }

            eh.SetValue(3, 0, "产品C（折扣商品）", cellStyle);
            eh.SetValue(3, 1, "100MM", cellStyle);
            eh.SetValue(3, 2, "件", cellStyle);
            eh.SetValue(3, 3, "10", cellStyle);
            eh.SetValue(3, 4, "10", cellStyle);
            eh.SetValue(3, 5, "100", cellStyle);
            eh.SetValue(3, 6, "0.13", cellStyle);
            eh.SetValue(3, 7, "10903100299", cellStyle);
            if (!fNormalTemp)
            {
                eh.SetValue(3, 8, "", cellStyle);
                eh.SetValue(3, 9, "", cellStyle);
                eh.SetValue(3, 10, "", cellStyle);
                eh.SetValue(3, 11, "", cellStyle);
                eh.SetValue(3, 12, "", cellStyle);
            }

            // The second line of the discount pair leaves model, unit, quantity and price empty
            // and puts the discount as a negative amount, -20. This matches note 3 written below.
            eh.SetValue(4, 0, "产品C（折扣商品）", cellStyle);
            eh.SetValue(4, 1, "", cellStyle);
            eh.SetValue(4, 2, "", cellStyle);
            eh.SetValue(4, 3, "", cellStyle);
            eh.SetValue(4, 4, "", cellStyle);
            eh.SetValue(4, 5, "-20", cellStyle);
            eh.SetValue(4, 6, "0.13", cellStyle);
            eh.SetValue(4, 7, "10903100299", cellStyle);
            if (!fNormalTemp)
            {
                eh.SetValue(4, 8, "", cellStyle);
                eh.SetValue(4, 9, "", cellStyle);
                eh.SetValue(4, 10, "", cellStyle);
                eh.SetValue(4, 11, "", cellStyle);
                eh.SetValue(4, 12, "", cellStyle);
            }

            // Rows 5 and 6 are left empty, and the notes start at row 7, so the sample data and
            // the notes are visually separate.
            eh.SetValue(7, 0, "说明：", cellStyle);
            eh.SetValue(8, 0, "1、本模板中未加入Excel公式，实际使用过程中推荐大家使用公式，提供效率！", cellStyle);
            eh.SetValue(9, 0, "2、本模板中的价格默认为含税价格；如果价格改为不含税，注意勾选助手软件“以未税价格导入Excel清单”选项！", cellStyle);
            eh.SetValue(10, 0, "3、第3行和第4行为折扣商品信息的填写方法，如果清单中某商品带折扣信息，需要将该商品分2行填写（商品名称、型号、单位、数量和单价必须相同），第一行价格填写折扣前的价格，第二行填写折扣价格（填写负数）", cellStyle);
            eh.SetValue(11, 0, "4、金额列请务必保证数值的小数点位数不超过2位，推荐使用Round函数 “金额=Round(单价*数量,2)”，如有疑问请咨询软件服务人员！", cellStyle);
            eh.SetValue(12, 0, "5、制作Excel清单时，请删除这几行行说明文字！！！", cellStyle);

            // The sixth note is added only when the status label is visible and its text contains
            // that digit sequence.
            if (toolStripStatusLabel2.Text.Contains("123456789") && toolStripStatusLabel2.Visible)
            {
                eh.SetValue(13, 0, "6、软件操作教程请在软件关于界面关于微信公众号后查看文档和视频教程！", cellStyle);
            }


            try
            {
                string lsFileName = "导入模板.xls";

                if (!fNormalTemp)
                {
                    // The file name prefix follows the template type. With fNormalTemp true, the
                    // file is "精简导入模板.xls" in the chosen folder.
                    lsFileName = "详细" + lsFileName;
                }
                else
                {
                    lsFileName = "精简" + lsFileName;
                }
                // If ExportToExcel returns false without throwing, no message is shown.
                if (eh.ExportToExcel(filePath + "\\" + lsFileName))
                {
                    MessageBoxEx.Show(this, "模板文件下载成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception err)
            {
                MessageBoxEx.Show(this, "模板文件下载失败\r\n" + err.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Dispose runs after both success and a caught failure. An exception thrown by Dispose
            // itself is not caught.
            eh.Dispose();
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string lsUrl = "http://www.invoice-helper.example/new";
            try
            {
                // If the address cannot be opened, the warning shows it so the user can open it in
                // a browser by hand.
                Process.Start(lsUrl);
            }
            catch (Exception error)
            {
                MessageBox.Show("网站打开失败！\r\n" + error.Message + "\r\n请在浏览器中打开" + lsUrl, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ColNoCB_fpxeHs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (code 8) and '.' are accepted. Every other key is swallowed
            // by setting Handled.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            // A '.' is refused when the box is empty. Otherwise it is allowed if the text with the
            // dot added still parses as a float. For example, "12" plus "." gives "12." and is
            // allowed, while "1.5" plus "." gives "1.5." and is refused because "1.5" itself
            // parses. If neither parses, the dot is let through.
            if (e.KeyChar == '.')
            {
                if (FpxeValTb.Text.Length <= 0)
                {
                    e.Handled = true;
                }
                else
                {
                    float val, val1;
                    bool s = false;
                    s = float.TryParse(FpxeValTb.Text, out val1);
                    if (float.TryParse(FpxeValTb.Text + e.KeyChar.ToString(), out val))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        if (s)
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
            }
        }

        private void SelList_RB_MouseClick(object sender, MouseEventArgs e)
        {
            // MouseClick fires only for mouse clicks, so changing the radio button with the
            // keyboard does not write the setting. SelList_RB stores "Y" and SelNoList_RB stores
            // "N" for the same AppendList key.
            if (SelListRb.Checked)
            {
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AppendList", "Y");
            }
            else
            {
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AppendList", "N");
            }
        }

        private void SelNoList_RB_MouseClick(object sender, MouseEventArgs e)
        {
            if (SelNoListRb.Checked)
            {
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AppendList", "N");
            }
            else
            {
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AppendList", "Y");
            }
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // The code checks only run when the default-code box is checked. When it is unchecked,
            // the code text is saved without any check.
            if (SelDefaultProdCode_cb.Checked)
            {
                if (DefaultProdCode_tb.Text.Trim().Length == 0)
                {
                    MessageBoxEx.Show(this, "软件已勾选默认税收分类编码，但未填写默认的税收分类编码！\r\n请填写正确的税收分类编码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Ssflmc_lb.Text.Trim() == "***")
                {
                    // Both No and Cancel stop the save. Only Yes keeps a code whose classification
                    // name shows "***".
                    DialogResult dr = MessageBoxEx.Show(this, "检测到填写默认的税收分类编码错误！\r\n是否继续保存？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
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

        private void button9_Click(object sender, EventArgs e)
        {
            // A decimal-places choice is required only when quantity splitting is enabled.
            if (AllowSlpitGoodsCntCb.Checked && GoogsCntDotCntCb.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(this, "请选择拆分商品数量时商品数量的小数点位数", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only this first write decides success or failure. The results of the next three
            // writes are ignored, so the success message can appear even if one of them failed.
            // These keys are stored as "True"/"False", not "Y"/"N".
            if (UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdAmnt", EnSplitSingleProdPriceOvLimitCb.Checked.ToString()))
            {
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCnt", AllowSlpitGoodsCntCb.Checked.ToString());
                // Stores the selected position, not the text. With nothing selected, this is "-1".
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCntDotCnt", GoogsCntDotCntCb.SelectedIndex.ToString());
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AllowChgProdPrice", AllowChgProdPriceCb.Checked.ToString());
                MessageBoxEx.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBoxEx.Show(this, "保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SelSingleSlv_cb_MouseClick(object sender, MouseEventArgs e)
        {
            if (SelSingleSlv_cb.Checked)
            {
                SoftSelSlv_cb.Enabled = true;
                slv_yhzc_Panel.Enabled = true;
            }
            else
            {
                SoftSelSlv_cb.Enabled = false;
                slv_yhzc_Panel.Enabled = false;
            }
            // The DataSource is cleared before the row and column counts are set to 0, because a
            // DataGridView does not allow RowCount to be set while it is data-bound. This empties
            // the preview after the single-rate setting changes.
            InvoProdListPrevDgv.DataSource = null;
            InvoProdListPrevDgv.RowCount = 0;
            InvoProdListPrevDgv.ColumnCount = 0; ;
        }
    }
}
