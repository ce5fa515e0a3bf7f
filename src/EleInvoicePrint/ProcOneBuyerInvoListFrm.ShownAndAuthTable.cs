/*
 * Sets up the invoice-list form when it is first shown, and keeps the seller fields in step with
 * the seller name box. The Shown handler fills the buyer and seller pick lists from the SQLite
 * system configuration database and restores the last-used seller details. It then either writes a
 * new GBK XML settings file with defaults or reads each stored setting back into the controls and
 * fields. Only after that does it clear fInitializing, activate the form and, when configured with
 * stored credentials, log in to the batch code service. A static helper creates and seeds the
 * authInfo table when it is absent, and the seller combo handler fills the seller fields from the
 * matching xfxx row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using MessageBoxExHelper;
using General.Utility;
using SQLiteUtil;
namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the whole start-up sequence in a fixed order: database-backed lists first, then the
        /// XML settings, then the optional login. fInitializing is set false only after every
        /// control has its restored value.
        /// </summary>
        private void ProcOneBuyerInvoListFrm_Shown(object sender, EventArgs e)
        {
            //1.初始化软件界面
            getNoticeFromServ();

            try
            {
                // Each list is cleared and given a blank first item, so index 0 is always an empty
                // choice ahead of the database names.
                gfmc_output_cb.Items.Clear();
                gfmc_output_cb.Items.Add("");
                gfmc_output_cb.AutoCompleteCustomSource.Clear();

                gfjp_output_tb.AutoCompleteCustomSource.Clear();

                
                // BuyerInfoDatTab is kept in a field for use beyond this method. A null result
                // means the read failed, and the buyer lists then keep only the blank entry.
                BuyerInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx");
                if (BuyerInfoDatTab != null)
                {
                    for (int i = 0; i < BuyerInfoDatTab.Rows.Count; i++)
                    {

                        // Column 2 of gfxx feeds the name combo. Column 1 is joined to it with a
                        // bar for the autocomplete, so a row with "abc" and "Name" suggests
                        // "abc|Name".
                        gfmc_output_cb.Items.Add(BuyerInfoDatTab.Rows[i][2].ToString());//gfmc
                        gfjp_output_tb.AutoCompleteCustomSource.Add(BuyerInfoDatTab.Rows[i][1].ToString() + "|" + BuyerInfoDatTab.Rows[i][2].ToString());
                    }
                    // Suggest mode with a custom source is only switched on when the buyer table
                    // was read.
                    gfjp_output_tb.AutoCompleteMode = AutoCompleteMode.Suggest;
                    gfjp_output_tb.AutoCompleteSource = AutoCompleteSource.CustomSource;

                }
                gfmc_output_cb.Refresh();

                xfmcOuputTb.Items.Clear();
                xfmcOuputTb.Items.Add("");

                // Column 1 of xfxx, the seller name, goes both into the drop-down items and into
                // the autocomplete source.
                DataTable dtSellerInfoTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName,"xfxx");
                if (dtSellerInfoTab != null)
                {

                    for (int i = 0; i < dtSellerInfoTab.Rows.Count; i++)
                    {

                        xfmcOuputTb.Items.Add(dtSellerInfoTab.Rows[i][1].ToString());
                        xfmcOuputTb.AutoCompleteCustomSource.Add(dtSellerInfoTab.Rows[i][1].ToString());
                    }
                }
                xfmcOuputTb.Refresh();
                xfmcOuputTb.AutoCompleteMode = AutoCompleteMode.Suggest;
                xfmcOuputTb.AutoCompleteSource = AutoCompleteSource.CustomSource;

                // Only the first row of lastUseXfxx is used. Columns 0 to 6 hold, in order, seller
                // name, tax number, address and phone, bank account, kpr, skr and fhr. This
                // differs from the xfxx layout read in the selection handler below.
                DataTable dtSellerInfoTab1OverWrite = SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "lastUseXfxx");
                if (dtSellerInfoTab1OverWrite != null && dtSellerInfoTab1OverWrite.Rows.Count > 0)
                {
                    xfmcOuputTb.Text = dtSellerInfoTab1OverWrite.Rows[0][0].ToString();
                    SellerTaxNoOutputTb.Text = dtSellerInfoTab1OverWrite.Rows[0][1].ToString();
                    SellerAddrTelOutputTb.Text = dtSellerInfoTab1OverWrite.Rows[0][2].ToString();
                    SellerBakAcctOutputTb.Text = dtSellerInfoTab1OverWrite.Rows[0][3].ToString();
                    kpr_output_tb.Text = dtSellerInfoTab1OverWrite.Rows[0][4].ToString();
                    skr_output_tb.Text = dtSellerInfoTab1OverWrite.Rows[0][5].ToString();
                    fhr_output_tb.Text = dtSellerInfoTab1OverWrite.Rows[0][6].ToString();
                }

                // GoodsInfoDatTab is loaded last inside the try, so an earlier failure leaves it
                // unloaded while the method still goes on to the settings file.
                GoodsInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName,"spbm");
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    // Any database failure above only shows a warning. The settings section below
                    // still runs.
                    MessageBoxEx.Show(this, "初始化出错！" + "\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // When the settings file is missing, the branch builds it with defaults and sets the
            // matching control states. Otherwise the else branch restores every control from the
            // file.
            if (!File.Exists(SoftCfgXmlFullName))
            {
                XmlDocument cfgXmlDoc = new XmlDocument();
                // The declaration names GBK, so XmlDocument.Save writes the file in that encoding.
                XmlNode nodexml = cfgXmlDoc.CreateXmlDeclaration("1.0", "GBK", "");
                cfgXmlDoc.AppendChild(nodexml);

                XmlNode root_xml = cfgXmlDoc.CreateElement("config");
                cfgXmlDoc.AppendChild(root_xml);

                // The ExcelFormat group holds empty column numbers. The else branch reads them
                // back into the ColNoCB_* boxes.
                XmlNode excel_config_node = CreateNode(cfgXmlDoc, root_xml, "ExcelFormat", "");
                CreateNode(cfgXmlDoc, excel_config_node, "spmcColNo", "");
                CreateNode(cfgXmlDoc, excel_config_node, "spggxhColNo", "");
                CreateNode(cfgXmlDoc, excel_config_node, "jldwColNo", "");
                CreateNode(cfgXmlDoc, excel_config_node, "slColNo", "");
                CreateNode(cfgXmlDoc, excel_config_node, "djColNo", "");
                CreateNode(cfgXmlDoc, excel_config_node, "jeColNo", "");
                CreateNode(cfgXmlDoc, excel_config_node, "slvColNo", "");
                CreateNode(cfgXmlDoc, excel_config_node, "seColNo", "");
                CreateNode(cfgXmlDoc, excel_config_node, "slbmColNo", "");

                // The read branch treats exactly this spelling, or an empty value, as the default
                // Excel type, so the two strings must stay identical.
                CreateNode(cfgXmlDoc, root_xml, "SelExcelType", "dafault");
                // "Y" here matches the read branch, where only a trimmed "Y" turns on
                // tax-inclusive import.
                CreateNode(cfgXmlDoc, root_xml, "IsHsImport", "Y");
                IncTaxImpExcelRb.Checked = true;
                fIncTaxImport = true;

                CreateNode(cfgXmlDoc, root_xml, "fpxe", "");
                FpxeValTb.Text = "";
                FpxeValTb.Enabled = false;

                CreateNode(cfgXmlDoc, root_xml, "ssbmbbh", "");
                BmbbhTb.Text = "";

                // The read branch only looks for "InvoLimit"; any other value, this one included,
                // means rows follow the Excel order.
                CreateNode(cfgXmlDoc, root_xml, "InvoRowsOutMode", "ExcelOder");
                SelExcelSeqRb.Checked = true;
                gInvoOutMode = EnumInvoOutMode.SEL_EXCEL_SEQ;

                CreateNode(cfgXmlDoc, root_xml, "ExpMultiXmlFile", "false");

                // System index 0 is the only choice that leaves both the list-mode and
                // export-format groups enabled, the same as the read branch.
                CreateNode(cfgXmlDoc, root_xml, "InvoSysSel", "0");
                InvoSysSelCb.SelectedIndex = 0;
                InvoSysDispLab.Text = InvoSysSelCb.Text;
                InvoListModeSelGb.Enabled = true;
                ExportInvoFormatSelGb.Enabled = true;
                if (zzs_dzfp.Checked)
                {
                    SelXmlFormatRb.Checked = true;
                }

                CreateNode(cfgXmlDoc, root_xml, "InvoFileFormat", "xml");
                SelXmlFormatRb.Checked = true;

                CreateNode(cfgXmlDoc, root_xml, "SoftSelSlvVal", "");
                SoftSelSlv_cb.Enabled = false;
                CreateNode(cfgXmlDoc, root_xml, "SelSingleSlv", "N");
                CreateNode(cfgXmlDoc, root_xml, "LsvBs", "正常税率");
                lsvbs_cb.Text = "正常税率";
                CreateNode(cfgXmlDoc, root_xml, "YhzcSm", "");
                lsvbs_cb.Text = "";
                CreateNode(cfgXmlDoc, root_xml, "SfsyYhzc", "否");
                lsvbs_cb.Text = "";

                SoftSelSlv_cb.Enabled = true;
                lsvbs_cb.Enabled = false;
                CreateNode(cfgXmlDoc, root_xml, "SelDefaultProdCode", "N");
                SelDefaultProdCode_cb.Checked = false;
                DefaultProdCode_tb.Enabled = false;
                CreateNode(cfgXmlDoc, root_xml, "DefaultProdCode", "");
                // Left empty here. On the next start, any value other than "N" selects SelListRb.
                CreateNode(cfgXmlDoc, root_xml, "AppendList", "");//Y-列表后追加 N-列表后不追加
                CreateNode(cfgXmlDoc, root_xml, "xfmc", "");
                CreateNode(cfgXmlDoc, root_xml, "xfsh", "");
                CreateNode(cfgXmlDoc, root_xml, "xfdzdh", "");
                CreateNode(cfgXmlDoc, root_xml, "xfyhzh", "");
                CreateNode(cfgXmlDoc, root_xml, "skr", "");
                CreateNode(cfgXmlDoc, root_xml, "fhr", "");
                CreateNode(cfgXmlDoc, root_xml, "kpr", "");

                CreateNode(cfgXmlDoc, root_xml, "ChkPersonInfo", "True");
                CreateNode(cfgXmlDoc, root_xml, "SplitProdAmnt", "False");
                EnSplitSingleProdPriceOvLimitCb.Checked = false;
                GoogsCntDotCntCb.Enabled = false;

                // The read branch switches to electronic invoices only for "dzfp", so "zzfp" or
                // anything else restores the paper-invoice radio.
                CreateNode(cfgXmlDoc, root_xml, "fplx", "zzfp");
                zzs_zzfp.Checked = true;
                fplx_label.Text = "增值税普通/专用发票";
                EleInvoImpResViewGb.Visible = false;

                CreateNode(cfgXmlDoc, root_xml, "CreateInvoFileByBuyerName", "True");
                SelCreateNewInvoFile_cb.Checked = true;
                // The desktop folder becomes the default output path, shown in the textbox and
                // stored in the file.
                InvoFileSavePath_tb.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                CreateNode(cfgXmlDoc, root_xml, "InvoFileDefaultPath",InvoFileSavePath_tb.Text);
                CreateNode(cfgXmlDoc, root_xml, "AllowProdCntNull", "false");
                CreateNode(cfgXmlDoc, root_xml, "AllowProdPriceNull", "false");
                // A tolerance of "0.00". On reading, an empty value falls back to the same text
                // before it is parsed into TailDif.
                CreateNode(cfgXmlDoc, root_xml, "CntMultiPriceAndAmntDiff", "0.00");
                ProdCntMultiPriceAndAmntMistakeCb.Text = "0.00";
                CreateNode(cfgXmlDoc, root_xml, "ProdAmntForce2DecPoint", "false");
                CreateNode(cfgXmlDoc, root_xml, "FindPcByProdName", "true");
                AutoSetProdCodeByProdNameCb.Checked = true;

                CreateNode(cfgXmlDoc, root_xml, "AutoSaveGtc", "true");
                AutoSaveGoodsTaxCodeCb.Checked = true;

                // The file is saved here, and the lines after it only set control states; none of
                // them is written to the file.
                cfgXmlDoc.Save(SoftCfgXmlFullName);
                SelDefaultExcelType.Checked = true;
                UserXlsFormatSettingGb.Enabled = false;
                // The same four tax-rate types are loaded in both branches, with a blank first
                // item.
                SpxxLsllxComb.Items.Clear();
                SpxxLsllxComb.Items.Add("");
                SpxxLsllxComb.Items.Add("免税");
                SpxxLsllxComb.Items.Add("不征税");
                SpxxLsllxComb.Items.Add("普通零税率");

                ViewEleInvoImpResAutoChkBtn.Enabled = false;

                DispRecCntPerPageCb.SelectedIndex = 0;
                // int.Parse runs outside the try block, so an item text that is not a whole number
                // ends the handler with an exception.
                RecQryPara.DispRecCntPerPage = int.Parse(DispRecCntPerPageCb.Text);
            }
            else
            {
                // From here each setting comes from one GetXmlNodeVal call, given a parent path
                // and a node name. Empty or missing values fall to the default side of each
                // comparison.
                string sTrueXmlNodeVal = "";

                ColNoCB_spmc.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "spmcColNo");
                ColNoCB_ggxh.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "spggxhColNo");
                ColNoCB_dw.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "jldwColNo");
                ColNoCB_sl.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slColNo");
                ColNoCB_dj.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "djColNo");
                ColNoCB_je.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "jeColNo");
                ColNoCB_slv.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slvColNo");
                ColNoCB_ssflbm.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/ExcelFormat/", "slbmColNo");

                // sInvoSysSel is reused for several unrelated settings below; each use first
                // reassigns it.
                string sInvoSysSel = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelExcelType");
                if (sInvoSysSel.Trim().Equals("dafault") || sInvoSysSel.Trim().Equals(string.Empty))
                {
                    SelDefaultExcelType.Checked = true;
                    UserXlsFormatSettingGb.Enabled = false;
                }
                else
                {
                    SelUserExcelType.Checked = true;
                    UserXlsFormatSettingGb.Enabled = true;
                }

                sInvoSysSel = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoSysSel");
                sInvoSysSel = sInvoSysSel.Trim();
                int nInvoSysSel = 0;
                // A missing or non-numeric value leaves nInvoSysSel at 0, which selects the first
                // system. A value beyond the item count makes the SelectedIndex assignment throw,
                // outside any try.
                int.TryParse(sInvoSysSel, out nInvoSysSel);
                InvoSysSelCb.SelectedIndex = nInvoSysSel;
                InvoSysDispLab.Text = InvoSysSelCb.Text;
                // With system 0, the output mode and file format are restored from the file. With
                // any other system, Excel order and Excel format are forced and both groups are
                // locked.
                if (InvoSysSelCb.SelectedIndex == 0)
                {
                    InvoListModeSelGb.Enabled = true;
                    // fplx is only restored further down, so this check sees the
                    // electronic-invoice radio as it was before restoring.
                    if (zzs_dzfp.Checked)
                    {
                        SelXmlFormatRb.Checked = true;
                    }

                    sInvoSysSel = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoRowsOutMode");
                    // InvoLimit mode forces XML output and disables the format choice. Any other
                    // stored value selects Excel order and lets InvoFileFormat pick the format.
                    if (sInvoSysSel != null && sInvoSysSel.Trim().Equals("InvoLimit"))
                    {
                        SelInvoLimtRb.Checked = true;
                        gInvoOutMode = EnumInvoOutMode.SEL_INVO_LIMIT;
                        ExportInvoFormatSelGb.Enabled = false;
                        SelXmlFormatRb.Checked = true;
                    }
                    else
                    {
                        SelExcelSeqRb.Checked = true;
                        gInvoOutMode = EnumInvoOutMode.SEL_EXCEL_SEQ;

                        ExportInvoFormatSelGb.Enabled = true;
                        sInvoSysSel = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileFormat");
                        // The comparison is lower-cased, so "Excel" or "EXCEL" also picks Excel;
                        // every other value, including empty, picks XML.
                        if (sInvoSysSel.ToLower().Equals("excel"))
                        {
                            SelExcelFormatRb.Checked = true;
                        }
                        else
                        {
                            SelXmlFormatRb.Checked = true;
                        }
                    }
                }
                else
                {
                    SelExcelSeqRb.Checked = true;
                    InvoListModeSelGb.Enabled = false;

                    ExportInvoFormatSelGb.Enabled = false;
                    SelExcelFormatRb.Checked = true;
                }

                // Electronic invoices always force XML, overriding the format chosen above. For
                // example, system 0 with InvoFileFormat "excel" and fplx "dzfp" ends with XML
                // checked and the format group disabled.
                sInvoSysSel = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fplx");
                if (sInvoSysSel.Trim().Equals("dzfp"))
                {
                    if (InvoSysSelCb.SelectedIndex == 0)
                    {
                        ExportInvoFormatSelGb.Enabled = false;
                    }
                    SelXmlFormatRb.Checked = true;
                    zzs_dzfp.Checked = true;
                    EleInvoImpResViewGb.Visible = true;
                }
                else
                {
                    zzs_zzfp.Checked = true;
                    EleInvoImpResViewGb.Visible = false;
                }

                // The label follows the radio just restored, so the two stay consistent.
                if (zzs_zzfp.Checked)
                {
                    fplx_label.Text = "增值税普通/专用发票";
                }
                else
                {
                    fplx_label.Text = "增值税普通/专用发票(电子)";
                }

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "IsHsImport");
                if (sTrueXmlNodeVal.Trim().Equals("Y"))
                {
                    fIncTaxImport = true;
                    IncTaxImpExcelRb.Checked = true;
                }
                else
                {
                    fIncTaxImport = false;
                    NoTaxImpExcelRb.Checked = true;
                }

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AppendList");
                if (sTrueXmlNodeVal.Trim().Equals("N"))
                {
                    SelNoListRb.Checked = true;
                }
                else
                {
                    SelListRb.Checked = true;
                }

                // A non-empty fpxe is looked up by value in FpxeDic. A match selects its key in
                // FpXeMcCb and locks the amount box. No match, or an empty value, selects the last
                // item of FpXeMcCb instead.
                FpxeValTb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fpxe");
                if (FpxeValTb.Text.Trim().Length > 0)
                {
                    bool fIsOption = true;
                    foreach (KeyValuePair<string, string> kvp in FpxeDic)
                    {
                        if (kvp.Value.Equals(FpxeValTb.Text.Trim()))
                        {
                            FpXeMcCb.SelectedItem = kvp.Key;
                            FpxeValTb.Enabled = false;
                            fIsOption = false;
                            break;
                        }
                    }

                    if (fIsOption)
                    {
                        FpXeMcCb.SelectedIndex = FpXeMcCb.Items.Count - 1;
                    }
                }
                else
                {
                    FpXeMcCb.SelectedIndex = FpXeMcCb.Items.Count - 1;
                }

                BmbbhTb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ssbmbbh");

                bool fIsSelSingleSlv = false;
                // Only an exact "Y", without trimming, turns on the single-rate option.
                fIsSelSingleSlv = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelSingleSlv") == "Y" ? true : false);
                SelSingleSlv_cb.Checked = fIsSelSingleSlv;
                if (SelSingleSlv_cb.Checked)
                {
                    slv_yhzc_Panel.Enabled = true;
                    SoftSelSlv_cb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SoftSelSlvVal");
                    // The rate-type box is editable only when the chosen rate text is exactly "0%"
                    // after trimming.
                    if (SoftSelSlv_cb.Text.Trim() == "0%")
                    {
                        lsvbs_cb.Enabled = true;
                    }
                    else
                    {
                        lsvbs_cb.Enabled = false;
                    }
                }
                else
                {
                    slv_yhzc_Panel.Enabled = false;
                }
                lsvbs_cb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "LsvBs");

                // The preferential-policy type is only restored when the policy checkbox ends up
                // checked; otherwise the combo keeps its current text and is disabled.
                SfsyyhzcChkb.Checked = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "Sfsyyhzc").ToLower() == "true" ? true : false;
                YyhzclxComb.Enabled = SfsyyhzcChkb.Checked;
                if (YyhzclxComb.Enabled)
                {
                    YyhzclxComb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "Yyhzclx");
                }

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelDefaultProdCode");
                if (sTrueXmlNodeVal.Trim().Equals("Y"))
                {
                    SelDefaultProdCode_cb.Checked = true;
                }
                else
                {
                    SelDefaultProdCode_cb.Checked = false;
                    DefaultProdCode_tb.Enabled = false;
                    Ssflmc_lb.Enabled = false;
                }
                DefaultProdCode_tb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "DefaultProdCode");
                // The stored code is right-padded with '0' to 19 characters before the exact
                // lookup. For example, "101" becomes "101" followed by sixteen zeros, and an empty
                // code becomes nineteen zeros. The lookup runs even when the default-code option
                // is off.
                Ssflmc_lb.Text = SQLiteUtil.SQLiteHelper.AccurateGetTabOneRecord(SQLiteUtil.SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab", "ssfljc", "spbm", DefaultProdCode_tb.Text.Trim().PadRight(19, '0'));

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ChkPersonInfo");
                if (sTrueXmlNodeVal.Trim().ToLower() == "true")
                {
                    ChkPersonInfo_cb.Checked = true;
                }
                else
                {
                    ChkPersonInfo_cb.Checked = false;
                }

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ExpMultiXmlFile");
                if (sTrueXmlNodeVal.Trim().ToLower() == "true")
                {
                    MultiXmlFileCb.Checked = true;
                }
                else
                {
                    MultiXmlFileCb.Checked = false;
                }

                AllowChgProdPriceCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AllowChgProdPrice").Trim().ToLower() == "true" ? true : false);

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdAmnt");
                // Unlike most flags here, this one and SplitProdCnt need an exact, case-sensitive
                // "True" with no trimming.
                if (sTrueXmlNodeVal == "True")
                {
                    EnSplitSingleProdPriceOvLimitCb.Checked = true;
                    AllowSlpitGoodsCntCb.Enabled = true;

                    sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCnt");
                    if (sTrueXmlNodeVal == "True")
                    {
                        AllowSlpitGoodsCntCb.Checked = true;
                        // The decimal-places index defaults to 1 for an empty value. A non-empty
                        // value that fails to parse yields 0, because TryParse sets its out
                        // argument to 0 on failure.
                        int nDotCnt = 1;
                        GoogsCntDotCntCb.Enabled = true;
                        sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCntDotCnt");
                        if (sTrueXmlNodeVal.Trim().Length > 0)
                        {
                            int.TryParse(sTrueXmlNodeVal, out nDotCnt);
                        }
                        GoogsCntDotCntCb.SelectedIndex = nDotCnt;
                    }
                    else
                    {
                        AllowSlpitGoodsCntCb.Checked = false;
                        GoogsCntDotCntCb.Enabled = false;
                    }
                }
                else
                {
                    EnSplitSingleProdPriceOvLimitCb.Checked = false;
                    AllowSlpitGoodsCntCb.Checked = false;
                    GoogsCntDotCntCb.Enabled = false;
                }

                SpxxLsllxComb.Items.Clear();
                SpxxLsllxComb.Items.Add("");
                SpxxLsllxComb.Items.Add("免税");
                SpxxLsllxComb.Items.Add("不征税");
                SpxxLsllxComb.Items.Add("普通零税率");

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "CreateInvoFileByBuyerName");
                // Again an exact "True" is required; "true" leaves the option unchecked.
                if (sTrueXmlNodeVal.Equals("True"))
                {
                    SelCreateNewInvoFile_cb.Checked = true;
                }
                else
                {
                    SelCreateNewInvoFile_cb.Checked = false;
                }

                InvoFileSavePath_tb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileDefaultPath");
                ImpResPathTb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoImpResPath");//电子发票导入结果路径

                AllowProdCntNullCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AllowProdCntNull").Trim().ToLower() == "true" ? true : false);
                AllowProdPriceNullCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AllowProdPriceNull").Trim().ToLower() == "true" ? true : false);

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "CntMultiPriceAndAmntDiff");
                // An empty stored tolerance becomes "0.00" before it is shown.
                ProdCntMultiPriceAndAmntMistakeCb.Text = sTrueXmlNodeVal == "" ? "0.00" : sTrueXmlNodeVal;

                ProdAmntForce2DecPointCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ProdAmntForce2DecPoint").Trim().ToLower() == "true" ? true : false);
                // If the stored text is not one of the combo items, item 1 is selected, replacing
                // the text. TailDif is then parsed from whatever text remains, so it always
                // matches what the user sees.
                if (ProdCntMultiPriceAndAmntMistakeCb.SelectedIndex < 0)
                {
                    ProdCntMultiPriceAndAmntMistakeCb.SelectedIndex = 1;
                }
                decimal.TryParse(ProdCntMultiPriceAndAmntMistakeCb.Text, out TailDif);

                // The chained assignment gives the purchase-invoice checkbox and its label the
                // same state.
                SgfpCb.Checked = SgbzLab.Visible = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "PurchFlag").Trim().ToLower() == "true" ? true : false;

                SkipGoodsInfoLenChkCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SkipGoodsInfoLenChk").Trim().ToLower() == "true" ? true : false);
                JumpOilCodeTaxTipCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "JumpOilCodeTaxTip").Trim().ToLower() == "true" ? true : false);
                EleListCanOv2kCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "EleListCanOv2k").Trim().ToLower() == "true" ? true : false);

                // This flag defaults to on: only an explicit "false" clears it, so a missing node
                // leaves it checked.
                AutoSetProdCodeByProdNameCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "FindPcByProdName").Trim().ToLower() == "false" ? false : true);
                AutoSaveBuyerInfoCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AutoSaveBuyerInfo").Trim().ToLower() == "true" ? true : false);
                AutoSaveGoodsTaxCodeCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AutoSaveGtc").Trim().ToLower() == "true" ? true : false);
                // Auto-update can only be changed while auto-save of goods tax codes is on.
                AutoUpdateGoodsTaxCodeCb.Enabled = AutoSaveGoodsTaxCodeCb.Checked;

                GetCodeByGoodsTaxCodeTabCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "GetCodeByGtct").Trim().ToLower() == "true" ? true : false);

                AutoUpdateGoodsTaxCodeCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AutoUpGtc").Trim().ToLower() == "true" ? true : false);

                InvoFileAddCustNameCb.Checked = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileAddCustName").Trim().ToLower() == "true" ? true : false);

                bool fEleInvoImpResDisp = (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "EleInvoImpResDisp").Trim().ToLower() == "true" ? true : false);
                // Result display is only checked when the flag is set and the stored result path
                // is non-empty and exists as a directory.
                EleInvoImpResDispCb.Checked = (fEleInvoImpResDisp && !string.IsNullOrEmpty(ImpResPathTb.Text) && Directory.Exists(ImpResPathTb.Text));

                ViewEleInvoImpResAutoChkBtn.Enabled = EleInvoImpResDispCb.Checked;

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcEn");
                BatchQryCodeEnCb.Checked = (sTrueXmlNodeVal.Trim().ToLower() == "true" ? true : false);
                // The login controls are enabled when the feature is on. When it is off they keep
                // their existing state.
                if (BatchQryCodeEnCb.Checked)
                {
                    BatchQryCodeAutoLoginCb.Enabled = true;
                    BatchQryCodeCfgBtn.Enabled = true;
                }
                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcAutoLogin");
                BatchQryCodeAutoLoginCb.Checked = (sTrueXmlNodeVal.Trim().ToLower() == "true" ? true : false);

                EncryptHelper eh = new EncryptHelper();
                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcUn").Trim();
                try
                {
                    // If decryption throws, the raw trimmed value from the file is kept as the
                    // user name.
                    sTrueXmlNodeVal = eh.AESDecrypt(sTrueXmlNodeVal);
                }
                catch { }
                BatchQyCodeUserName = (sTrueXmlNodeVal == "" ? "" : sTrueXmlNodeVal);

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "BqcPsw").Trim();
                try
                {
                    // The password follows the same rule: a failed decryption keeps the stored
                    // text unchanged.
                    sTrueXmlNodeVal = eh.AESDecrypt(sTrueXmlNodeVal);
                }
                catch { }
                BatchQyCodePsw = (sTrueXmlNodeVal == "" ? "" : sTrueXmlNodeVal);

                sTrueXmlNodeVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "DispRecCntPerPage");
                int nTrueXmlNodeVal = 0;
                int.TryParse(sTrueXmlNodeVal, out nTrueXmlNodeVal);
                // The stored number is used as an item index, not as a count. Index 0 applies when
                // the value is missing, and int.Parse then reads the count from that item's text.
                DispRecCntPerPageCb.SelectedIndex = nTrueXmlNodeVal;
                RecQryPara.DispRecCntPerPage = int.Parse(DispRecCntPerPageCb.Text);
            }

            // Cleared only after every control has its restored value.
            fInitializing = false;

            Activate();
            getGoodsTaxCodeTabVerServ();
            // Auto-login needs the feature enabled, auto-login checked, and both credentials
            // non-empty after decryption.
            if (BatchQryCodeEnCb.Checked && BatchQryCodeAutoLoginCb.Checked && BatchQyCodeUserName != "" && BatchQyCodePsw != "")
            {
                // fExistAuthMsg decides whether the login is told to skip the version check ("Y")
                // or not ("N").
                string fDcVerNotChk = fExistAuthMsg ? "Y" : "N";
                ushort RemainingQryCnt = 0;
                bool fBatchLogin = false;

                try
                {
                    fBatchLogin = EleInvoiceListHelper.AutoGetTaxCodeForm.BatchQryCodeLogin(BatchQyCodeUserName, BatchQyCodePsw, fDcVerNotChk, keyid, out RemainingQryCnt);
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(this, "登录智能编码账号出错！\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After a login exception, the config dialog handler runs first. fBatchLogin
                    // is still false, so the else branch below then clears the stored user name
                    // and password.
                    BatchQryCodeCfgBtn_Click(null, null);
                }

                if (fBatchLogin)
                {
                    fBatchQyCodeLoginState = true;
                    // The remaining query count is kept only for a successful login.
                    RemainBatchQyCodeCnt = RemainingQryCnt;
                }
                else
                {
                    fBatchQyCodeLoginState = false;
                    BatchQyCodeUserName = "";
                    BatchQyCodePsw = "";
                }
            }
        }

        /// <summary>
        /// Returns true at once when authInfo already exists, without touching it. Otherwise it
        /// creates the table with three text columns and inserts one set of starting values. It
        /// returns false if creation or insertion fails.
        /// </summary>
        internal static bool CreatAuthDataTal(Form owner)
        {
            bool fRet = false;

            Dictionary<string, string> newSoftParaTabItems = new Dictionary<string, string>();
            if (SQLiteHelper.IsTableExist(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "authInfo"))
            {
                return true;
            }

            newSoftParaTabItems = new Dictionary<string, string>();
            newSoftParaTabItems.Add("MajorId", "varchar(10)");
            newSoftParaTabItems.Add("TrialEndDate", "varchar(50)");
            newSoftParaTabItems.Add("ChkDelDate", "varchar(50)");

            try
            {
                fRet = SQLiteHelper.CreateDataTable(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "authInfo", newSoftParaTabItems);
                if (fRet )
                {
                    // One item per column, with names that must match the keys given to
                    // CreateDataTable above.
                    SliteMultItems[] tmpDat1Items = new SliteMultItems[3];
                    for (int i = 0; i < tmpDat1Items.Length; i++)
                    {
                        tmpDat1Items[i] = new SliteMultItems();
                    }
                    tmpDat1Items[0].name = "MajorId";
                    tmpDat1Items[0].val = "BIIH";
                    tmpDat1Items[1].name = "TrialEndDate";
                    // The trial end is seven days after the current time, and the check date three
                    // days before it, both stored as DateTime.ToString() text in the current
                    // culture's format.
                    tmpDat1Items[1].val = DateTime.Now.AddDays(7).ToString();
                    tmpDat1Items[2].name = "ChkDelDate";
                    tmpDat1Items[2].val = DateTime.Now.AddDays(-3).ToString();
                    fRet = SQLiteHelper.SliteInsertNewVals(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "authInfo", tmpDat1Items);  
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(owner, "系统初始化出错！\r\n" + ex.Message, "初始化提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Application.Exit does not stop this method, so execution still reaches the
                // return with the current fRet.
                Application.Exit();
            }
            return fRet;
        }

        //发票抬头名称下拉选项改变时，更新纳税人识别号、地址电话、开户行及账号的信息
        private void xfmcOuputTb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stopping and restarting timer3 makes its interval count again from this selection
            // change.
            timer3.Stop();
            timer3.Enabled = false;
            timer3.Enabled = true;
            timer3.Start();

            // An empty or blank name clears all six seller fields and skips the database lookup.
            if (xfmcOuputTb.Text.Trim().Length == 0)
            {
                SellerTaxNoOutputTb.Text = "";
                SellerAddrTelOutputTb.Text = "";
                SellerBakAcctOutputTb.Text = "";
                skr_output_tb.Text = "";
                fhr_output_tb.Text = "";
                kpr_output_tb.Text = "";
                return;
            }

            SliteMultItems[] tmpDat1 = new SliteMultItems[1];
            tmpDat1[0] = new SliteMultItems();
            tmpDat1[0].name = "xfmc";
            tmpDat1[0].val = xfmcOuputTb.Text.Trim();
            // An exact match on the trimmed name. Only the first matching xfxx row is used.
            tmpDat1[0].fFuzzyQuery = false;
            DataTable dtSellerInfo = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "xfxx", tmpDat1);
            if (dtSellerInfo != null && dtSellerInfo.Rows.Count > 0 && dtSellerInfo.Columns.Count >= 6)
            {
                // In xfxx, columns 2 to 4 hold tax number, address and phone, and bank account.
                // Column 5 holds kpr, 6 skr and 7 fhr, which is a different order from
                // lastUseXfxx.
                SellerTaxNoOutputTb.Text = dtSellerInfo.Rows[0][2].ToString();
                SellerAddrTelOutputTb.Text = dtSellerInfo.Rows[0][3].ToString();
                SellerBakAcctOutputTb.Text = dtSellerInfo.Rows[0][4].ToString();
                skr_output_tb.Text = dtSellerInfo.Rows[0][6].ToString();
                fhr_output_tb.Text = dtSellerInfo.Rows[0][7].ToString();
                kpr_output_tb.Text = dtSellerInfo.Rows[0][5].ToString();
            }
            else
            {
                // An unknown name, or a failed read, clears the fields so no details from an
                // earlier seller remain.
                SellerTaxNoOutputTb.Text = "";
                SellerAddrTelOutputTb.Text = "";
                SellerBakAcctOutputTb.Text = "";
                skr_output_tb.Text = "";
                fhr_output_tb.Text = "";
                kpr_output_tb.Text = "";
            }
        }
    }
}
