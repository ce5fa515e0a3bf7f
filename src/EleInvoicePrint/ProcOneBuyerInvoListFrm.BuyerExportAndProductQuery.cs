/*
 * Exports the buyer table gfxx to a customer-code file in TXT or XML for tax-control invoicing
 * software. It also queries, pages, deletes and imports rows of the product tax-code table spbm. A
 * product query runs QryRecProc twice: a count pass that sizes the paging, then a page pass that
 * binds one page to ProdTaxCodeDgv. The paging links, page combo and page-size combo all share
 * RecQryPara (total count, total pages, current page, rows per page). Each of them reloads a page
 * at offset current page × rows per page. Deletion and import each run through a BackgroundWorker
 * field that is created per run and guarded by IsBusy. Its completion handler disposes it and sets
 * it to null, so the next click starts a new one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Xml;
using System.Security.Cryptography;
using Newtonsoft.Json;
using MessageBoxExHelper;
using SQLiteUtil;
//下面两个引用 获取计算机软硬件信息
using System.Management;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Utility;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// 客户编码导出Xml格式
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            // The export logic is static so more than one form can use it; this form passes itself
            // as the owner of the folder dialog and message boxes.
            ExportBuyerCodeFile(this);
        }

        /// <summary>
        /// 客户编码导出（TXT或XML格式），两个主窗体共用
        /// </summary>
        internal static void ExportBuyerCodeFile(Form owner)
        {
            // The empty table is replaced by the read below. A failed read returns early, and a
            // null or zero-row result ends in the no-data warning at the bottom.
            System.Data.DataTable buyerInfoDt = new System.Data.DataTable();
            try
            {
                // Loads every row of gfxx from the system configuration database. The XML branch
                // reads columns by name (gfmc, gfsh, gfdzdh, gfyhzh, gfjp) and the TXT branch
                // reads them by position, so both depend on this table's layout.
                buyerInfoDt = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "gfxx");
            }
            catch (System.Exception ex)
            {
                MessageBoxEx.Show(owner, "查询异常！\r\n" + ex.Message.ToString(), "提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (buyerInfoDt != null && buyerInfoDt.Rows.Count > 0)
            {
                string strOut = string.Empty;                                             
                //选择导出路径
                string folderPath = SelectPath(owner, "选择导出路径");
                // An empty path means no folder was chosen, so nothing is written.
                if (folderPath.Equals(string.Empty)) return;
               
                // With the custom captions, Yes is the TXT button and No is the XML button. That
                // is why No leads to the XML branch and the final else writes TXT; Cancel aborts.
                DialogResult dResult = MessageBoxEx.Show(owner, "请选择导出的客户编码文件格式！\r\n说明：\r\n1、航天信息金税盘选择TXT格式；\r\n2、百旺税控盘和税务Ukey选择XML格式。","提示",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, new string[] { "TXT格式", "XML格式" });
                if (dResult == DialogResult.Cancel) return;
                else if (dResult == DialogResult.No)
                {
                    //Xml 格式 客户编码
                    try
                    {
                        System.Xml.XmlDocument xmlDoc = new XmlDocument();
                        // The declaration names GB18030, and XmlDocument.Save writes the file in
                        // the encoding its declaration names, so the Chinese text is saved in that
                        // code page.
                        System.Xml.XmlNode node = xmlDoc.CreateXmlDeclaration("1.0", "GB18030", "");
                        xmlDoc.AppendChild(node);//向根节‘xml’节点添加这个申明

                        // The root element Data with TYPE KEHUBIANMA holds a FENLEI category
                        // section and a KHXX customer section.
                        XmlNode dataXmlNode = xmlDoc.CreateElement("Data");
                        System.Xml.XmlAttribute xmlNodeAttr0 = null;
                        xmlNodeAttr0 = xmlDoc.CreateAttribute("TYPE");
                        xmlNodeAttr0.Value = "KEHUBIANMA";
                        dataXmlNode.Attributes.Append(xmlNodeAttr0);

                        xmlDoc.AppendChild(dataXmlNode);


                        // One category row is written with BM 205 and PID 0. Every customer row
                        // below carries PID and O_PID 205, which places it under this category.
                        XmlNode fenleiXmlNode = CreateNode(xmlDoc, dataXmlNode, "FENLEI", "");
                        XmlNode rowXmlNode = CreateNode(xmlDoc, fenleiXmlNode, "Row", "");
                        xmlNodeAttr0 = xmlDoc.CreateAttribute("PID");
                        xmlNodeAttr0.Value = "0";
                        rowXmlNode.Attributes.Append(xmlNodeAttr0);

                        xmlNodeAttr0 = xmlDoc.CreateAttribute("O_BM");
                        xmlNodeAttr0.Value = "205";
                        rowXmlNode.Attributes.Append(xmlNodeAttr0);

                        xmlNodeAttr0 = xmlDoc.CreateAttribute("O_PID");
                        xmlNodeAttr0.Value = "0";
                        rowXmlNode.Attributes.Append(xmlNodeAttr0);

                        xmlNodeAttr0 = xmlDoc.CreateAttribute("BM");
                        xmlNodeAttr0.Value = "205";
                        rowXmlNode.Attributes.Append(xmlNodeAttr0);

                        xmlNodeAttr0 = xmlDoc.CreateAttribute("MC");
                        xmlNodeAttr0.Value = "飞鱼软件导出";
                        rowXmlNode.Attributes.Append(xmlNodeAttr0);

                        // KHXX receives one Row per exported buyer.
                        XmlNode kexXmlNode = CreateNode(xmlDoc, dataXmlNode, "KHXX", "");

                        //游客 限制买家客户编码 机器输出数量
                        for (int i = 0; i < buyerInfoDt.Rows.Count; i++)
                        {
                            // When fExistAuthMsg is false, the loop stops once i reaches 3, so
                            // only the first three buyers (i = 0, 1, 2) are written; otherwise
                            // every row is written.
                            if (!fExistAuthMsg && i > 2)
                            {
                                break;
                            }
                            rowXmlNode = CreateNode(xmlDoc, kexXmlNode, "Row", "");

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("PID");
                            xmlNodeAttr0.Value = "205";
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("YHZH");
                            // Stored text has a double backtick where an apostrophe was, the same
                            // substitution QryRecProc applies to its filters. It is turned back
                            // into an apostrophe before writing. gfjp, written to JM, is copied
                            // without this replacement.
                            xmlNodeAttr0.Value = buyerInfoDt.Rows[i]["gfyhzh"].ToString().Replace("``", "'");
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("O_BM");
                            // The customer code is 205 followed by the 1-based row number padded
                            // to five digits. For example, i = 0 gives 20500001 and i = 11 gives
                            // 20500012; BM below repeats the same value.
                            xmlNodeAttr0.Value = "205" + (i + 1).ToString().PadLeft(5, '0');
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("O_PID");
                            xmlNodeAttr0.Value = "205";
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            // YJDZ, KZ2 and KZ1 are written as empty attributes rather than left
                            // out.
                            xmlNodeAttr0 = xmlDoc.CreateAttribute("YJDZ");
                            xmlNodeAttr0.Value = "";
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("KZ2");
                            xmlNodeAttr0.Value = "";
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("BM");
                            xmlNodeAttr0.Value = "205" + (i + 1).ToString().PadLeft(5, '0');
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("KZ1");
                            xmlNodeAttr0.Value = "";
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("MC");
                            xmlNodeAttr0.Value = buyerInfoDt.Rows[i]["gfmc"].ToString().Replace("``", "'"); 
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("DZ");
                            xmlNodeAttr0.Value = buyerInfoDt.Rows[i]["gfdzdh"].ToString().Replace("``", "'"); 
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("NSRSBH");
                            xmlNodeAttr0.Value = buyerInfoDt.Rows[i]["gfsh"].ToString().Replace("``", "'");
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);

                            xmlNodeAttr0 = xmlDoc.CreateAttribute("JM");
                            xmlNodeAttr0.Value = buyerInfoDt.Rows[i]["gfjp"].ToString();
                            rowXmlNode.Attributes.Append(xmlNodeAttr0);
                        }
                        // Save overwrites any existing 客户编码_FY.xml in the chosen folder.
                        xmlDoc.Save(folderPath + "\\客户编码_FY.xml");
                       
                        // Runs without fExistAuthMsg add a note that only part of the data was
                        // exported, matching the three-row limit above.
                        string s = fExistAuthMsg ? "" : "\r\n注意：\r\n当前操作仅导出部分客户编码信息；\r\n如需要导出全部的客户编码信息，请咨询软件服务人员！";
                        
                        MessageBoxEx.Show(owner, "导出成功！" + s , "提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception eeee)
                    {
                        // Any exception while building or saving the XML ends here with its
                        // message shown to the user.
                        MessageBoxEx.Show(owner, "导出出错！\r\n" + eeee.Message, "提示",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    //TXT 格式
                    try
                    {
                    // Passing false for append truncates an existing 客户编码.txt. This branch uses
                    // GB2312, while the XML branch declares GB18030. If the file cannot be opened,
                    // the constructor throws into the outer catch.
                    using (StreamWriter customerSWInfo = new StreamWriter(folderPath + "\\客户编码.txt", false, Encoding.GetEncoding("GB2312")))
                    {
                        // The header lines name the ~~ separator and the field order. All rows are
                        // gathered in strOut and written with one call after the loop.
                        strOut = "{客户编码}[分隔符]\"~~\"\r\n// 每行格式 :\r\n// 编码~~名称~~简码~~税号~~地址电话~~银行账号~~邮件地址~~备注~~身份证校验\r\n";
                        //游客 限制买家客户编码 机器输出数量
                        for (int i = 0; i < buyerInfoDt.Rows.Count; i++)
                        {
                            // The same three-row limit applies here as in the XML branch when
                            // fExistAuthMsg is false.
                            if (!fExistAuthMsg && i > 2)
                            {
                                break;
                            }
                            // Fields follow the header order with columns taken by position: code,
                            // column 2 as name, empty short code, column 3 as tax number, column 5
                            // as address and phone, column 4 as bank account, empty mail and
                            // remark, then False. Row i = 0 gives
                            // 90001~~c2~~~~c3~~c5~~c4~~~~~~False. The code is 9 plus the row
                            // number padded to four digits, a scheme separate from the XML codes.
                            strOut += "9" + (i + 1).ToString().PadLeft(4, '0') + "~~" + buyerInfoDt.Rows[i][2].ToString() + "~~~~" + buyerInfoDt.Rows[i][3].ToString() + "~~" + buyerInfoDt.Rows[i][5].ToString() + "~~" + buyerInfoDt.Rows[i][4].ToString() + "~~~~~~False\r\n";
                        }
                        try
                        {
                            // WriteLine adds one more line break after the last row's own CRLF, so
                            // the file ends with an empty line.
                            customerSWInfo.WriteLine(strOut);
                            string s = fExistAuthMsg ? "" : "\r\n注意：\r\n当前操作仅导出部分客户编码信息;\r\n如需要导出全部的客户编码信息，请咨询软件服务人员！";
                            MessageBoxEx.Show(owner, "导出成功！" + s, "提示",
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (System.Exception es)
                        {
                            MessageBoxEx.Show(owner, "导出失败\r\n" + es.Message, "错误提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            // The using block disposes the writer again after this Close;
                            // disposing an already closed StreamWriter has no further effect.
                            customerSWInfo.Close();
                        }
                    }
                    }
                    catch (System.Exception exOpen)
                    {
                        // Catches failures opening the file, such as a missing folder or denied
                        // access, which happen before the inner try.
                        MessageBoxEx.Show(owner, "导出失败\r\n" + exOpen.Message, "错误提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // Reached when the read returned null or no rows.
                MessageBoxEx.Show(owner, "导出失败\r\n系统中没有有效的客户编码数据！", "错误提示",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 进度条 界面开启进度提示
        /// </summary>
        /// <param name="tips">进度提示字符串</param>

        private void StartUserProdCodeOpTip(string tips)
        {
            // Shows a status text on UserProdCodeOpTips. StopUserProdCodeOpeTis clears and hides
            // it, and several early returns in delete and import call Stop so the tip does not
            // stay on screen.
            UserProdCodeOpTips.Text = tips;
            UserProdCodeOpTips.Visible = true;
        }
        /// <summary>
        /// 进度条 界面关闭进度提示
        /// </summary>
        private void StopUserProdCodeOpeTis()
        {
            UserProdCodeOpTips.Text = "";
            UserProdCodeOpTips.Visible = false;
        }
        /// <summary>
        /// 查询商品和服务税收分类编码和税编
        /// </summary>
        private void QryProdTaxCodeBtn_Click(object sender, EventArgs e)
        {
            // Unbinds the old result first so an empty query does not leave the previous page
            // visible.
            if (ProdTaxCodeDgv.DataSource != null)
            {
                ProdTaxCodeDgv.DataSource = null;
            }
            // All paging links start disabled because the view always opens on page 0; only Next
            // is re-enabled below, and only when there is more than one page.
            NextPageLk.Enabled = HomePageLk.Enabled = PrevPageLk.Enabled = false;

            RecQryPara.TotalRecPages = 0;
            RecQryPara.CurDispPage = 0;
            // Count pass: with fQryRecCnt true, QryRecProc returns the number of matching rows
            // without touching the grid.
            RecQryPara.TotalRecCnt = QryRecProc(true);
            // Pages are a ceiling division. For example, 101 matches at 50 per page give 101 / 50
            // = 2 plus 1 for the remainder, so 3 pages; 100 matches give exactly 2.
            if (RecQryPara.TotalRecCnt > 0)
            {
                //第一步： 将数据总页数 赋值给 page label
                RecQryPara.TotalRecPages = RecQryPara.TotalRecCnt / RecQryPara.DispRecCntPerPage +
                             (RecQryPara.TotalRecCnt % RecQryPara.DispRecCntPerPage == 0 ? 0 : 1);
                //第二部 如果查询的是前 default cnt nums 如果大于1 
                if (RecQryPara.TotalRecPages > 1)
                {
                    NextPageLk.Enabled = true;
                }

                //查询记录 第一页
                RecQryPara.CurDispPage = 0;
                // Page pass from offset 0; its return value is not used because the total is
                // already known.
                QryRecProc(false, 0, RecQryPara.DispRecCntPerPage);

                // 填充当前显示的 页码数
                CurPageIndexCb.Items.Clear();
                // The page combo lists 1-based page numbers, so its SelectedIndex equals the
                // 0-based RecQryPara.CurDispPage used by every paging handler.
                for (int PageIndex = 0; PageIndex < RecQryPara.TotalRecPages; PageIndex++)
                {
                    CurPageIndexCb.Items.Add(PageIndex + 1);
                }

                //设置当前每页显示调集
                if (RecQryPara.DispRecCntPerPage == 0)
                {
                    DispRecCntPerPageCb.SelectedIndex = 0;
                }
                else
                {
                    DispRecCntPerPageCb.Text = RecQryPara.DispRecCntPerPage.ToString();
                }
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
                // fires only on a user's choice, so no second load is triggered.
                CurPageIndexCb.SelectedIndex = RecQryPara.CurDispPage;

                TotalInvoRecPagesLab.Text = "页，共" + RecQryPara.TotalRecPages + "页";
                TotalInvoRecCntLab.Text = "共计" + RecQryPara.TotalRecCnt + "条记录";

                QryInvoResDispDgvOpPanel.Visible = true;
                ProdTaxCodeTipLab.Visible = false;
            }
            else 
            {
                // A count of zero or less hides the paging panel, shows the empty-result tip,
                // clears the grid's columns and rows and reports it in the status strip.
                QryInvoResDispDgvOpPanel.Visible = false;
                ProdTaxCodeTipLab.Visible = true;

                ProdTaxCodeDgv.DataSource = null;
                ProdTaxCodeDgv.ColumnCount = ProdTaxCodeDgv.RowCount = 0;
                QryInvoResDispDgvOpPanel.Visible = false;

                OpTipsLabTssl.Text = "未查到匹配数据";
                MessageBox.Show("未查询到匹配的记录！", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 连续查询count和 query
        /// </summary>
        /// <param name="fQryRecCnt"></param>
        /// <param name="startIndex"></param>
        /// <param name="QryCnt"></param>
        /// <returns></returns>
        private int QryRecProc(bool fQryRecCnt, int startIndex = 0, int QryCnt = 0)
        {
            //变量初始化
            decimal slv = 0;

            // The rate combo is read as a percentage with its last character dropped: a text of
            // 13% becomes 13, then 0.13. If parsing fails, slv stays 0; an empty combo yields an
            // empty condition value instead of 0.
            if (bmglSlvCb.Text != "")
            {
                decimal.TryParse(bmglSlvCb.Text.Substring(0, bmglSlvCb.Text.Length - 1), out slv);
                slv = slv / 100;
            }
            System.Data.DataTable resDbRecTab = new System.Data.DataTable();
            // Eight conditions on spbm, one per filter control. fFuzzyQuery marks spmc, ggxh,
            // sfxsyhzc, yhzclx and lslbs for partial matching, while ssbm, slv and ssflmc must
            // match exactly.
            SQLiteUtil.SliteMultItems[] qryConds = new SQLiteUtil.SliteMultItems[8];
            for (int i = 0; i < qryConds.Length; i++)
            {
                qryConds[i] = new SQLiteUtil.SliteMultItems();

            }
            qryConds[0].name = "spmc";
            // Apostrophes in free text become a double backtick, the form stored rows use, so a
            // filter containing an apostrophe can match them.
            qryConds[0].val = bmgl_spmc_tb.Text.Trim().Replace("'", "``");
            qryConds[0].fFuzzyQuery = true;

            qryConds[1].name = "ggxh";
            qryConds[1].val = bmgl_spgg_tb.Text.Trim().Replace("'", "``");
            qryConds[1].fFuzzyQuery = true;

            qryConds[2].name = "ssbm";
            qryConds[2].val = bmgl_spbm_tb.Text.Trim();
            qryConds[2].fFuzzyQuery = false;

            qryConds[3].name = "slv";
            qryConds[3].val = bmglSlvCb.Text == "" ? "" : slv.ToString();
            qryConds[3].fFuzzyQuery = false;

            qryConds[4].name = "ssflmc";
            qryConds[4].val = BmglTaxClassNameTb.Text.Trim();
            qryConds[4].fFuzzyQuery = false;

            qryConds[5].name = "sfxsyhzc";
            qryConds[5].val = SpxxSfsyyhzcComb.Text.Trim();
            qryConds[5].fFuzzyQuery = true;

            qryConds[6].name = "yhzclx";
            qryConds[6].val = SpxxYhzclxCb.Text.Trim();
            qryConds[6].fFuzzyQuery = true;

            qryConds[7].name = "lslbs";
            qryConds[7].val = SpxxLsllxComb.Text.Trim();
            qryConds[7].fFuzzyQuery = true;

            // Both passes build the same conditions, so the count and the pages describe the same
            // result set.
            if (fQryRecCnt)
            {
                return SQLiteUtil.SQLiteHelper.QryTabRecCnt(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", qryConds);
            }
            else
            {

                // startIndex is the row offset and QryCnt the page size; page index 2 at 50 per
                // page asks for 50 rows starting at offset 100.
                resDbRecTab = SQLiteUtil.SQLiteHelper.MultCondGetRecBtnTimeByPage(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", startIndex, QryCnt, qryConds);
                //呼叫公共函数 展示用户资源请求的结果
                if (resDbRecTab != null && resDbRecTab.Rows.Count > 0)
                {
                    //第一步 DataSource查询的记录
                    ProdTaxCodeDgv.DataSource = resDbRecTab.DefaultView;

                    //设置表格显示不闪烁
                    UtilityHeper.SetDgvDispNoFlash(ref ProdTaxCodeDgv);

                    //第二部设置defaut_rows_header
                    bool fConfOp = false;
                    // Checks for an ssflmc column by grid header or by the table column at the
                    // same index, which assumes the grid's generated columns line up with the
                    // table's. The same loop turns off click-sorting on every column.
                    for (int i = 0; i < ProdTaxCodeDgv.ColumnCount; i++)
                    {
                        if (ProdTaxCodeDgv.Columns[i].HeaderText.Contains("ssflmc") ||
                            resDbRecTab.Columns[i].ColumnName.Contains("ssflmc"))
                        {
                            fConfOp = true;
                        }
                        ProdTaxCodeDgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;//设置growColumn可否被排序
                    }
                    // Without that column, the result is treated as unusable: the grid is unbound
                    // and -1 returned. The lookups below index columns by name and would get null
                    // for missing ones.
                    if (!fConfOp)
                    {
                        ProdTaxCodeDgv.DataSource = null;
                        
                        MessageBoxEx.Show(this, "查询出错", "导入提示",
                                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return -1;
                    }

                    ProdTaxCodeDgv.RowHeadersWidth = 60;
                    // id stays in the grid but hidden, since deletion matches rows by id; the
                    // delete loop reads its key from cell 0 of each selected row.
                    ProdTaxCodeDgv.Columns["id"].Visible = false;
                    ProdTaxCodeDgv.Columns["spmc"].HeaderText = "商品名称";
                    ProdTaxCodeDgv.Columns["ggxh"].HeaderText = "规格型号";
                    ProdTaxCodeDgv.Columns["ssbm"].HeaderText = "税收编码";
                    ProdTaxCodeDgv.Columns["ssflmc"].HeaderText = "税收分类名称";
                    ProdTaxCodeDgv.Columns["slv"].HeaderText = "税率";                   
                    ProdTaxCodeDgv.Columns["sfxsyhzc"].HeaderText = "是否享受优惠政策";
                    ProdTaxCodeDgv.Columns["yhzclx"].HeaderText = "优惠政策类型";

                    //该列 在旧版本 导入(开票助手导出)读取缺失列 因此会产生异常 
                    if (ProdTaxCodeDgv.Columns.Contains("lslbs"))
                    {
                        ProdTaxCodeDgv.Columns["lslbs"].HeaderText = "零税率类型";
                    }

                    // Rows size to their visible cells and columns fill the grid width; the
                    // explicit resize then fits the columns to the content currently displayed.
                    ProdTaxCodeDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                    ProdTaxCodeDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    ProdTaxCodeDgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                    // Returns the number of rows on this page, not the total.
                    return resDbRecTab.Rows.Count;
                }
                else
                {
                    return 0;
                }
            }

        }

        #region 当前显示 客户关键字库 多少页 上一页 下一页 首页
        private void NextPageLk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HomePageLk.Enabled = true;
            PrevPageLk.Enabled = true;

            // Next is only enabled while pages remain, so the index stays inside the page combo's
            // range. The combo is moved first, then the page is loaded at offset CurDispPage ×
            // DispRecCntPerPage.
            RecQryPara.CurDispPage++;
            CurPageIndexCb.SelectedIndex = RecQryPara.CurDispPage;

            // For example, with 3 pages, reaching index 2 disables Next.
            if (RecQryPara.CurDispPage >= RecQryPara.TotalRecPages - 1)
            {
                NextPageLk.Enabled = false;
            }
            QryRecProc(false, RecQryPara.CurDispPage * RecQryPara.DispRecCntPerPage,
                RecQryPara.DispRecCntPerPage);
        }

        private void PrevPageLk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NextPageLk.Enabled = true;
            // Prev is only enabled above page 0, so this never goes below zero; landing on 0
            // disables Home and Prev again.
            RecQryPara.CurDispPage--;
            CurPageIndexCb.SelectedIndex = RecQryPara.CurDispPage;
            if (RecQryPara.CurDispPage == 0)
            {
                HomePageLk.Enabled = false;
                PrevPageLk.Enabled = false;
            }
            QryRecProc(false, RecQryPara.CurDispPage * RecQryPara.DispRecCntPerPage,
                RecQryPara.DispRecCntPerPage);
        }

        private void HomePageLk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HomePageLk.Enabled = false;
            PrevPageLk.Enabled = false;
            NextPageLk.Enabled = true;
            // Home is only enabled away from page 0, so a second page exists and Next can safely
            // be enabled.
            RecQryPara.CurDispPage = 0;
            CurPageIndexCb.SelectedIndex = RecQryPara.CurDispPage;
            QryRecProc(false, 0, RecQryPara.DispRecCntPerPage);
        }

        private void CurPageIndexCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Link state follows the chosen index: the last index disables Next, and any index
            // above 0 enables Home and Prev.
            if (CurPageIndexCb.SelectedIndex == RecQryPara.TotalRecPages - 1)
            {
                NextPageLk.Enabled = false;
            }
            else
            {
                NextPageLk.Enabled = true;
            }
            if (CurPageIndexCb.SelectedIndex > 0)
            {
                HomePageLk.Enabled = true;
                PrevPageLk.Enabled = true;
            }
            else
            {
                HomePageLk.Enabled = false;
                PrevPageLk.Enabled = false;
            }
            RecQryPara.CurDispPage = CurPageIndexCb.SelectedIndex;
            QryRecProc(false, RecQryPara.CurDispPage * RecQryPara.DispRecCntPerPage,
                RecQryPara.DispRecCntPerPage);
        }

        private void DispRecCntPerPageCb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The parse writes straight into RecQryPara.DispRecCntPerPage; text that is not a
            // number falls back to 50.
            if (!int.TryParse(DispRecCntPerPageCb.Text, out RecQryPara.DispRecCntPerPage))
            {
                RecQryPara.DispRecCntPerPage = 50; //Default display rec item counts
            }
            // Same ceiling division as the query button: 101 records at 20 per page give 5 + 1 = 6
            // pages.
            int newTotalRecPages = RecQryPara.TotalRecCnt / RecQryPara.DispRecCntPerPage +
             (RecQryPara.TotalRecCnt % RecQryPara.DispRecCntPerPage == 0 ? 0 : 1);

            // Only a change in page count rebuilds the page list and resets to page 0. The value
            // saved to the config file is the combo's SelectedIndex, not the page size itself.
            if (newTotalRecPages != RecQryPara.TotalRecPages)
            {
                //update 当前选择 每页 还是 50条 默认
                UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "DispRecCntPerPage", DispRecCntPerPageCb.SelectedIndex.ToString());
                
                //旧值赋新
                RecQryPara.TotalRecPages = newTotalRecPages;

                //控制 页标控制
                if (RecQryPara.TotalRecPages > 1)
                {
                    NextPageLk.Enabled = true;
                }
                else
                {
                    NextPageLk.Enabled = PrevPageLk.Enabled = HomePageLk.Enabled = false;
                }
                TotalInvoRecPagesLab.Text = "页，共" + RecQryPara.TotalRecPages + "页";
                // 填充当前显示的 页码数
                CurPageIndexCb.Items.Clear();
                for (int PageIndex = 0; PageIndex < RecQryPara.TotalRecPages; PageIndex++)
                {
                    CurPageIndexCb.Items.Add(PageIndex + 1);
                }
                CurPageIndexCb.SelectedIndex = 0;
                RecQryPara.CurDispPage = 0;
                PrevPageLk.Enabled = HomePageLk.Enabled = false;
            }
            // The first page is reloaded at the new size whether or not the page count changed.
            QryRecProc(false, 0, RecQryPara.DispRecCntPerPage);
        }
        #endregion
        private void ClearProdTaxCodeQryRes_Click(object sender, EventArgs e)
        {
            bmgl_spgg_tb.Clear();

            bmgl_spbm_tb.Clear();
            bmgl_spmc_tb.Clear();

            // The Text reset clears typed text as well as the selection, because QryRecProc reads
            // this combo by its text.
            bmglSlvCb.SelectedIndex = -1;
            bmglSlvCb.Text = "";
            BmglTaxClassNameTb.Clear();

            SpxxLsllxComb.SelectedIndex = -1;
            SpxxSfsyyhzcComb.SelectedIndex = -1;
            SpxxYhzclxCb.SelectedIndex = -1;

            if (ProdTaxCodeDgv.DataSource != null)
            {
                ProdTaxCodeDgv.DataSource = null;
            }


            // Hides both the empty-result tip and the paging panel, as before any query.
            ProdTaxCodeTipLab.Visible = false;
            QryInvoResDispDgvOpPanel.Visible = false;
        }
        /// <summary>
        /// 商品和服务税收分类编码 --客户或者服务商更正错误的税收分类编码商品关键字 
        /// 功能 删除查询结果中选中的记录
        /// </summary>
        private void DelQryedProdTaxCodeBtn_Click(object sender, EventArgs e)
        {
            // A query result and at least one selected row are required; each failed check returns
            // before any worker is created.
            if (ProdTaxCodeDgv.RowCount == 0)
            {
                MessageBoxEx.Show(this,"请查询后再删除！","提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
                StopUserProdCodeOpeTis();
                return;
            }
            if (ProdTaxCodeDgv.SelectedRows.Count == 0)
            {
                MessageBoxEx.Show(this,"请选中要删除的行！","提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
                StopUserProdCodeOpeTis();
                return;
            }
            if (MessageBoxEx.Show(this,"确定要删除选中行的数据吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }

            #region 开启进度提示
            //设置控制允许 其他线程改变属性值
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            #endregion
            // A click while a deletion is still running is ignored; the worker is otherwise
            // created per click and released in DelDgvRowPCompleted.
            if (DelDgvRowBgWorker != null && DelDgvRowBgWorker.IsBusy)
            {
                return;
            }
            // A newly created worker is never busy, so the check below always passes and the
            // handlers are attached to this instance only.
            DelDgvRowBgWorker = new System.ComponentModel.BackgroundWorker();
            if (!DelDgvRowBgWorker.IsBusy)
            {
                DelDgvRowBgWorker.WorkerSupportsCancellation = true;
                DelDgvRowBgWorker.WorkerReportsProgress = true;

                DelDgvRowBgWorker.DoWork += new DoWorkEventHandler(DelDgvRowDoWork);
                DelDgvRowBgWorker.ProgressChanged += new ProgressChangedEventHandler(DelDgvRowProgressChanged);
                DelDgvRowBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                   DelDgvRowPCompleted);
                DelDgvRowBgWorker.RunWorkerAsync();
            }
        }

        #region 异步删除 查询出的表中选中的记录
        /// <summary>
        /// 删除记录 异步线程结束
        /// </summary>
        public void DelDgvRowPCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Runs after DoWork returns. It hides and zeroes the progress bar, disposes the worker
            // and clears the field, so the click handler's busy check sees no worker.
            ProcSetpTspb.Visible = false;
            ProcSetpTspb.Value = 0;
            DelDgvRowBgWorker.CancelAsync();
            DelDgvRowBgWorker.Dispose();
            DelDgvRowBgWorker = null;
        }
        public void DelDgvRowProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws when set above Maximum, so reports beyond it are dropped.
            if (e.ProgressPercentage <= ProcSetpTspb.Maximum)
            {
                ProcSetpTspb.Value = e.ProgressPercentage;
            }
        }
        /// <summary>
        /// 删除 查询出的表中选中的记录 异步
        /// </summary>
        public void DelDgvRowDoWork(object sender, DoWorkEventArgs e)
        {
            // The whole body runs on the UI thread through Invoke because it reads and removes
            // grid rows; the worker thread only waits for it.
            this.Invoke((MethodInvoker)delegate
            {
            ProcSetpTspb.Minimum = 0;
            ProcSetpTspb.Value = 0;
            ProcSetpTspb.Visible = true;
            // Maximum is the number of selected rows, and progress rises by one per processed row,
            // so it reaches Maximum on the last row.
            ProcSetpTspb.Maximum = ProdTaxCodeDgv.SelectedRows.Count;
            SQLiteUtil.SliteMultItems[] delConds = new SQLiteUtil.SliteMultItems[1];
            for (int i = 0; i < delConds.Length; i++)
            {
                delConds[i] = new SQLiteUtil.SliteMultItems();
                delConds[i].fFuzzyQuery = false;
            }
            int delCnt = 0;
            int progressVal = 0;
            delConds[0].name = "id";
            // Each pass handles the first selected row and removes it from the grid after the
            // delete attempt. The selection shrinks by one per pass, and the loop ends when none
            // is left.
            while (ProdTaxCodeDgv.SelectedRows.Count > 0)
            {
                DelDgvRowBgWorker.ReportProgress(++progressVal, null);
                // The key is the value in cell 0 of that row, matched exactly against id in spbm.
                delConds[0].val = ProdTaxCodeDgv.SelectedRows[0].Cells[0].Value.ToString().Trim();
                if (SQLiteUtil.SQLiteHelper.SliteMultCondDelTabRecord(
                    SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", delConds))
                {
                    // delCnt counts only deletes the helper reports as successful; the grid row is
                    // removed either way.
                    delCnt += 1;
                }
                ProdTaxCodeDgv.Rows.RemoveAt(ProdTaxCodeDgv.SelectedRows[0].Index);
                ProdTaxCodeDgv.Refresh();
            }

            //关闭工作线程
            if (delCnt > 0)
            {
                // The count is reported and some filters cleared only when at least one delete
                // succeeded; otherwise no message appears. SpxxSfsyyhzcComb, SpxxYhzclxCb and the
                // rate combo's text are not cleared here, unlike in ClearProdTaxCodeQryRes_Click.
                DelDgvRowBgWorker.CancelAsync();
                MessageBoxEx.Show(this, "已成功删除" + delCnt.ToString() + "条记录", "提示",
                      MessageBoxButtons.OK, MessageBoxIcon.Information);
                //清空之前查询条件
                bmgl_spgg_tb.Clear();
                bmgl_spbm_tb.Clear();
                bmgl_spmc_tb.Clear();
                bmglSlvCb.SelectedIndex = -1;
                BmglTaxClassNameTb.Clear();
                SpxxLsllxComb.SelectedIndex = -1;
            }
            });
        }
        #endregion

        #region 20200609  edit UserRessourceQry Function to redefine page  as WHOLE FUNCTION
        private void button57_Click(object sender, EventArgs e)
        {

            // Tells which file format suits which invoicing software before the file dialog opens.
            MessageBoxEx.Show(this, "航天信息开票软件请选择TXT格式文件！\r\n百旺开票软件请选择XML格式文件！\r\nExcel格式导入时，请按照指定格式准备商品编码文件！", "导入提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            string prodCodeFile = string.Empty;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "请选择导入文件";
            // Only one TXT, XLS, XLSX or XML file can be picked; its path is passed on unchanged.
            openFileDialog1.Filter = "商品编码文件|*.txt;*.xls;*.xlsx;*.xml";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                prodCodeFile = openFileDialog1.FileName;
                openFileDialog1.Dispose();
            }
            else
            {
                //用户停止选择
                openFileDialog1.Dispose();
                // Cancelling clears the import tip and returns without starting a worker.
                StopUserProdCodeOpeTis();
                openFileDialog1.Dispose();
                return;
            }
            StartImpProdCodeFileBkw(prodCodeFile);
        }


        /// <summary>
        /// 开启 Bkw 导入 商品编码文件
        /// </summary>
        /// <param name="prodCodeFile"></param>

        private void StartImpProdCodeFileBkw(string prodCodeFile)
        {
            // A second import is refused while one is running.
            if (InputUserProdCodeBgWorker != null && InputUserProdCodeBgWorker.IsBusy)
            {
                MessageBoxEx.Show(this, "正在导入数据！\r\n请稍后再试！", "导入提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            // The worker is recreated for every import and released in InputUserProdCodeCompleted.
            // button57 stays disabled until then, so another run cannot be started from it.
            InputUserProdCodeBgWorker = new System.ComponentModel.BackgroundWorker();
            if (!InputUserProdCodeBgWorker.IsBusy)
            {
                button57.Enabled = false;
                InputUserProdCodeBgWorker.WorkerSupportsCancellation = true;
                InputUserProdCodeBgWorker.WorkerReportsProgress = true;

                InputUserProdCodeBgWorker.DoWork += new DoWorkEventHandler(InputUserProdCodeDoWork);
                InputUserProdCodeBgWorker.ProgressChanged += new ProgressChangedEventHandler(InputUserProdCodeProgressChanged);
                InputUserProdCodeBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                   InputUserProdCodeCompleted);
                // The file path is the RunWorkerAsync argument, which the DoWork handler receives
                // as DoWorkEventArgs.Argument.
                InputUserProdCodeBgWorker.RunWorkerAsync(prodCodeFile);
            }
        }
        /// <summary>
        /// 20200609  redefine Modify Bkg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void InputUserProdCodeCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Takes AsyncCompletedEventArgs, the base type of RunWorkerCompletedEventArgs, so it
            // fits the RunWorkerCompleted delegate. It restores the progress bar, the import
            // button and the tip label, then releases the worker.
            ProcSetpTspb.Visible = false;
            ProcSetpTspb.Value = 0;
            button57.Enabled = true;

            StopUserProdCodeOpeTis();
            
            InputUserProdCodeBgWorker.CancelAsync();
            InputUserProdCodeBgWorker.Dispose();
            InputUserProdCodeBgWorker = null;
            //加载物品编码数据库 物品编码表
            try
            {
                // Reloads the whole spbm table into GoodsInfoDatTab so imported codes are
                // available. If the read throws, the exception is swallowed and GoodsInfoDatTab
                // keeps its previous contents.
                GoodsInfoDatTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch
            { }
        }
        public void InputUserProdCodeProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Same guard as the delete progress handler: reports above the bar's Maximum are
            // ignored.
            if (e.ProgressPercentage <= ProcSetpTspb.Maximum)
            {
                ProcSetpTspb.Value = e.ProgressPercentage;
            }
        }
        #endregion
    }
}
