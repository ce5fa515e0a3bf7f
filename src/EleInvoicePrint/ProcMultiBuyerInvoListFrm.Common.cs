/*
 * Builds and drives the multi-buyer invoice form: it holds the column schema of the SQLite
 * TmpInvoData table that Excel imports fill, the form's runtime state, and its start-up and
 * shut-down sequence. The constructor creates a floating fuzzy-search ListView before
 * InitializeComponent and maps each schema field to the combo box that picks its Excel column.
 * Form1_Load creates or upgrades the database and fills the combo boxes. Form1_Shown then loads
 * the last seller and the buyer and goods tables, writes a default XML config if none exists, and
 * pushes every setting into the controls. Closing stops the timers, the file listener and the
 * popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using EleInvoiceListHelper;
using MessageBoxExHelper;
using SQLiteUtil;
using Utility;
using static EleInvoicePrint.ProcOneBuyerInvoListFrm;

namespace EleInvoicePrint
{
    public partial class ProcMultiBuyerInvoListFrm : Form
    {
        /// <summary>
        /// 多购方Excel导入的临时发票数据表（TmpInvoData）字段：字段名 - 字段类型
        /// </summary>
        public static Dictionary<string, string> TmpInvoDatHeaderDic = new Dictionary<string, string>
        {
            { "djh", "varchar(100)" },      //单据号
            { "gfmc", "varchar(300)" },     //购方名称
            { "gfsh", "varchar(100)" },     //购方税号
            { "gfdzdh", "varchar(400)" },   //购方地址电话
            { "gfyhzh", "varchar(400)" },   //购方开户行及账号
            { "spmc", "varchar(300)" },     //商品名称
            { "ggxh", "varchar(280)" },     //规格型号
            { "jldw", "varchar(50)" },      //计量单位
            { "sl", "varchar(50)" },        //数量
            { "dj", "varchar(50)" },        //单价
            { "je", "varchar(50)" },        //金额
            { "slv", "varchar(50)" },       //税率
            { "ssbm", "varchar(50)" },      //税收分类编码
            { "bz", "varchar(400)" },       //备注
        };

        #region 运行时变量
        /// <summary>
        /// Created in the constructor before InitializeComponent and parented to FootPanel
        /// afterwards; resizing the form or switching tabs hides it.
        /// </summary>
        private ListView GoodsInfoDispLv;                       // 商品名称模糊查询下拉列表
        /// <summary>
        /// Only torn down here: Form1_FormClosed closes it and sets it back to null.
        /// </summary>
        private TipsPopupFrm TispPopupFrm = null;               // 电子发票导入结果实时提示窗体
        /// <summary>
        /// Checked for null before every use; resizing hides and closes it, and a tab switch
        /// disposes it unless it is already disposed.
        /// </summary>
        private QryFormHelper.FormQueryProdTaxCode QueryProdTaxCodeForm = null;

        private BackgroundWorker InputUserProdCodeBgWorker;

        /// <summary>
        /// Filled in Form1_Shown from the gfxx table; stays null if that read throws, so later
        /// users must allow for null.
        /// </summary>
        private DataTable BuyerInfoDatTab = null;
        /// <summary>
        /// Filled in Form1_Shown from the spbm table, with the same null rule as BuyerInfoDatTab.
        /// </summary>
        private DataTable GoodsInfoDatTab = null;

        private int CurCellColIndex = 0;
        private int CurCellRowIndex = 0;
        private string CurCellInputData = "";
        private string CustomerInfoDgvCellValBak = "";
        private string SellerInfoDgvCellValBak = "";
        private string ProdTaxCodeDgvCellValBak = "";
        private DataGridViewRow DgvRowBak = new DataGridViewRow();
        private string[] DragFilePathArr = null;

        private string InvoListPrevDjBak = "";
        private string InvoListPrevJeBak = "";
        private string InvoListPrevSlBak = "";
        private string InvoListPrevSlvBak = "";
        private string InvoListPrevTaxAmntBak = "";
        private List<int> InvoPrevDgvNoList = new List<int>();
        private List<string> LocalGetCodeFailGoodsNamesNoRepeat = new List<string>();

        /// <summary>
        /// 自定义Excel导入格式：TmpInvoDatHeaderDic的字段名 - 选择该字段所在列的下拉框
        /// </summary>
        private Dictionary<string, ComboBox> UserXlsColNoCbDic;

        private int NewAddRowsCntBySplit = 0;
        private QryProdClassCodeObjEnum QryProdClassCodeObj = QryProdClassCodeObjEnum.NULL;
        private int QryProdTaxCodeDelay = 0;
        private int SaveGoodsTaxCodeDly = 0;
        private int SaveInvoMaxAmntDly = 0;
        /// <summary>
        /// Parsed from the allowed-difference combo box at the end of LoadSoftCfg; decimal.TryParse
        /// leaves it 0 when the text is not a number.
        /// </summary>
        private decimal TailDif = 0;

        private bool fFpqdPreviewDgvSlvSelCbChg = false;
        private bool fImportXlsProdTaxCodeErr = false;
        /// <summary>
        /// True only when the IsHsImport setting is exactly "Y" after trimming; the default config
        /// writes "Y".
        /// </summary>
        private bool fIncTaxImport = false;
        /// <summary>
        /// Set only after the user confirms the close prompt in Form1_FormClosing.
        /// </summary>
        private bool fUserCloseWindform = false;
        /// <summary>
        /// Stays true from construction until Form1_Shown has finished LoadSoftCfg, so it covers
        /// the whole time the controls are being set from the config.
        /// </summary>
        private bool fInitializing = true;
        /// <summary>
        /// Switched to SEL_INVO_LIMIT in LoadSoftCfg only when InvoRowsOutMode reads exactly
        /// "InvoLimit"; every other value, the default "ExcelOder" included, keeps Excel order.
        /// </summary>
        private EnumInvoOutMode gInvoOutMode = EnumInvoOutMode.SEL_EXCEL_SEQ;

        private decimal gTotalImpIncTaxAmnt = 0;
        private decimal gTotalImpNoTaxAmnt = 0;
        private decimal gTotalImpTaxAmnt = 0;
        #endregion

        public ProcMultiBuyerInvoListFrm()
        {
            // 运行时创建的模糊查询列表在InitializeComponent之前创建（设计器触发的事件会用到）
            GoodsInfoDispLv = new ListView { Name = "GoodsInfoDispLv", Visible = false, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            // Column order matters to readers of the list items: name, spec/model, tax
            // classification code, then its short name.
            GoodsInfoDispLv.Columns.Add("商品名称");
            GoodsInfoDispLv.Columns.Add("规格型号");
            GoodsInfoDispLv.Columns.Add("税收分类编码");
            GoodsInfoDispLv.Columns.Add("税收分类简称");
            // Handlers are attached here, before InitializeComponent, so the list is fully wired
            // before any designer-triggered event can show it.
            GoodsInfoDispLv.Leave += GoodsInfoDispLv_Leave;
            GoodsInfoDispLv.MouseDoubleClick += GoodsInfoDispLv_MouseDoubleClick;

            InitializeComponent();
            // Keys match TmpInvoDatHeaderDic one for one; LoadSoftCfg reads each combo's text from
            // the config node named key + "ColNo" (for example "djhColNo"), the same names
            // CreateDefaultSoftCfg writes.
            UserXlsColNoCbDic = new Dictionary<string, ComboBox>
            {
                { "djh", InvoOrderColNoCb }, { "gfmc", BuyerNameColNoCb }, { "gfsh", BuyerTaxNoColNoCb }, { "gfdzdh", BuyerAddrTelColNoCb },
                { "gfyhzh", BuyerBankAcctColNoCb }, { "spmc", ProdNameCb }, { "ggxh", ProdTypeCb }, { "jldw", ProdPcsColCb },
                { "sl", ProdCntCb }, { "dj", ProdPriceCb }, { "je", ProdAmountCb }, { "slv", ProdTaxRateCb },
                { "ssbm", ProdClassCodeCb }, { "bz", InvoNoteColNoCb },
            };
            // 软件设定页的“进入批量商品编码查询”
            linkLabel6.Links[0].LinkData = "https://bmjc.jss.com.cn/Contents/smartCode/web/index.html#/batch";
            // FootPanel exists only after InitializeComponent, so the list is parented here;
            // BringToFront keeps it drawn above the grid it pops over.
            FootPanel.Controls.Add(GoodsInfoDispLv);
            GoodsInfoDispLv.BringToFront();
        }

        #region 通用方法
        /// <summary>
        /// Thin wrapper that passes this form as the dialog owner to the shared static helper.
        /// </summary>
        private string SelectPath(string description)
        {
            return ProcOneBuyerInvoListFrm.SelectPath(this, description);
        }

        /// <summary>
        /// Same owner-passing wrapper for the file picker.
        /// </summary>
        private string SelectFile(string title, string filter)
        {
            return ProcOneBuyerInvoListFrm.SelectFile(this, title, filter);
        }

        /// <summary>
        /// Counterpart of StopUserProdCodeOpeTis; it sets the text before making the label visible.
        /// </summary>
        private void StartUserProdCodeOpTip(string tips)
        {
            UserProdCodeOpTips.Text = tips;
            UserProdCodeOpTips.Visible = true;
        }

        /// <summary>
        /// Delegates to the shared static helper, which is given the same label.
        /// </summary>
        private void StopUserProdCodeOpeTis()
        {
            ProcOneBuyerInvoListFrm.StopUserProdCodeOpeTis(UserProdCodeOpTips);
        }

        /// <summary>
        /// 保存一项设定；失败时提示
        /// </summary>
        private void SaveCfgVal(string nodeName, string val)
        {
            // Writes the value under the "config/" root of the settings XML in AppPath. A false
            // return only shows a warning: nothing is retried and the control keeps the value the
            // user chose, so the UI and the file can disagree.
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", nodeName, val))
            {
                MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 读取“true/false”类的设定
        /// </summary>
        private static bool CfgIsTrue(string nodeName)
        {
            // The comparison is trimmed and case-insensitive, so "True", "true" and " TRUE " all
            // pass; any other text, "Y" included, gives false.
            return GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", nodeName).Trim().ToLower() == "true";
        }
        #endregion

        #region 窗体事件
        private void Form1_Load(object sender, EventArgs e)
        {
            // 数据库初始化或升级
            try
            {
                // A missing database file is built from scratch; otherwise auth data is ensured
                // and TmpInvoData is created only when absent, so existing import rows survive a
                // restart.
                if (!File.Exists(SQLiteHelper.SysConfDbFullName))
                {
                    CreateSysDbHelper.CreateDbProc();
                }
                else
                {
                    CreatAuthDataTal(this);
                    if (!SQLiteHelper.IsTableExist(SQLiteHelper.SysConfDbFullName, "TmpInvoData"))
                    {
                        // The table gets an autoincrement integer id as primary key, then one
                        // column per TmpInvoDatHeaderDic entry with that entry's SQL type.
                        Dictionary<string, string> tmpInvoDataCols = new Dictionary<string, string> { { "id", "integer PRIMARY KEY autoincrement" } };
                        foreach (KeyValuePair<string, string> kvp in TmpInvoDatHeaderDic) { tmpInvoDataCols.Add(kvp.Key, kvp.Value); }
                        SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "TmpInvoData", tmpInvoDataCols);
                    }
                }
            }
            catch (Exception ex)
            {
                // Database errors are reported but do not stop loading; the combo boxes and timers
                // below are still set up.
                MessageBoxEx.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Both limit-name combos get the preset names from FpxeDic with the custom name added
            // last; SelFpXeMc depends on the custom entry being the final item.
            foreach (ComboBox xeMcCb in new[] { FpXeMcCb, XsfFpXeMcCb })
            {
                xeMcCb.Items.Clear();
                foreach (string xeName in FpxeDic.Keys) { xeMcCb.Items.Add(xeName); }
                xeMcCb.Items.Add(FpxeCustomName);
            }
            // Every column-mapping combo gets the same list: the column labels from
            // UserDefExcelHeadCol followed by an extra "空" entry.
            foreach (ComboBox colNoCb in UserXlsColNoCbDic.Values)
            {
                colNoCb.Items.Clear();
                colNoCb.Items.AddRange(UserDefExcelHeadCol);
                colNoCb.Items.Add("空");
            }

            CurVerDisp_tssl.Text = "当前版本:" + SoftVer;
            // The status bar email is filled only when a login email is present.
            if (Program.CurLoginUserEmail.Length > 0)
            {
                CurLoginUserEmailTssl.Text = Program.CurLoginUserEmail;
            }
            // Both timers run for the life of the form and are stopped in Form1_FormClosed.
            ChkUsbKeyTimer.Start();
            ChkUserLoginStateTimer.Start();
        }

        /// <summary>
        /// 首次显示：加载开票方列表和上次使用的开票方，没有设定文件时写入默认设定，再把设定加载到各控件
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            getNoticeFromServ();
            try
            {
                // Seller names are loaded before FillSellerInfo is called for the saved seller
                // name.
                LoadSellerNames();
                DataTable lastSeller = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "lastUseXfxx");
                if (lastSeller != null && lastSeller.Rows.Count > 0)
                {
                    // Columns 0 to 6 of the saved seller row map, in order, to name, tax number,
                    // address/phone, bank account, issuer, payee and reviewer. The assignments
                    // after FillSellerInfo overwrite whatever it put in those boxes, so the saved
                    // row wins.
                    xfmcOuputTb.Text = lastSeller.Rows[0][0].ToString();
                    FillSellerInfo(lastSeller.Rows[0][0].ToString());
                    xfshOutputTb.Text = lastSeller.Rows[0][1].ToString();
                    XfdzdhOutputTb.Text = lastSeller.Rows[0][2].ToString();
                    xfyhzhOutputCb.Text = lastSeller.Rows[0][3].ToString();
                    kpr_output_tb.Text = lastSeller.Rows[0][4].ToString();
                    skr_output_tb.Text = lastSeller.Rows[0][5].ToString();
                    fhr_output_tb.Text = lastSeller.Rows[0][6].ToString();
                }
                // If any step above throws, these tables stay null and the error is shown as an
                // initialization warning.
                BuyerInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "gfxx");
                GoodsInfoDatTab = SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "spbm");
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "初始化出错！" + "\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // A default config is written first so that LoadSoftCfg always has a file to read.
            if (!File.Exists(SoftCfgXmlFullName))
            {
                CreateDefaultSoftCfg();
            }
            LoadSoftCfg();
            // Cleared only after every control has been set from the config.
            fInitializing = false;

            Activate();
            // Runs after LoadSoftCfg, so BmbbhTb already holds the saved ssbmbbh value.
            ChkGoodsTaxCodeTabVer(this, BmbbhTb);
        }

        /// <summary>
        /// 写入默认的设定文件（与单购方版相同的设定项，另加多购方版的设定项）
        /// </summary>
        private void CreateDefaultSoftCfg()
        {
            // The declaration marks the file as GBK-encoded.
            XmlDocument cfgXmlDoc = new XmlDocument();
            cfgXmlDoc.AppendChild(cfgXmlDoc.CreateXmlDeclaration("1.0", "GBK", ""));
            XmlNode root_xml = cfgXmlDoc.AppendChild(cfgXmlDoc.CreateElement("config"));
            // Nine empty column-number nodes for the single-buyer Excel format, kept so both
            // editions share one config file.
            XmlNode excel_config_node = CreateNode(cfgXmlDoc, root_xml, "ExcelFormat", "");
            foreach (string colNode in new[] { "spmcColNo", "spggxhColNo", "jldwColNo", "slColNo", "djColNo", "jeColNo", "slvColNo", "seColNo", "slbmColNo" })
            {
                CreateNode(cfgXmlDoc, excel_config_node, colNode, "");
            }
            // Each row is a node name and its default text; every node becomes a direct child of
            // config.
            string[,] defaults =
            {
                { "SelExcelType", "dafault" }, { "IsHsImport", "Y" }, { "fpxe", "" }, { "ssbmbbh", "" }, { "InvoRowsOutMode", "ExcelOder" },
                { "ExpMultiXmlFile", "false" }, { "InvoSysSel", "0" }, { "InvoFileFormat", "xml" }, { "SoftSelSlvVal", "" }, { "SelSingleSlv", "N" },
                { "LsvBs", "正常税率" }, { "Sfsyyhzc", "False" }, { "Yyhzclx", "" }, { "SelDefaultProdCode", "N" }, { "DefaultProdCode", "" }, { "AppendList", "" },
                { "xfmc", "" }, { "xfsh", "" }, { "xfdzdh", "" }, { "xfyhzh", "" }, { "skr", "" }, { "fhr", "" }, { "kpr", "" },
                { "ChkPersonInfo", "True" }, { "SplitProdAmnt", "False" }, { "fplx", "zzfp" }, { "CreateInvoFileByBuyerName", "True" },
                { "InvoFileDefaultPath", Environment.GetFolderPath(Environment.SpecialFolder.Desktop) },
                { "AllowProdCntNull", "false" }, { "AllowProdPriceNull", "false" }, { "CntMultiPriceAndAmntDiff", "0.00" },
                { "ProdAmntForce2DecPoint", "false" }, { "FindPcByProdName", "true" }, { "AutoSaveGtc", "true" },
                { "PurchFlag", "false" }, { "SgfpFhrEqXfmc", "false" }, { "SgfpSkrEqXfmc", "false" }, { "Zsbz", "0" }, { "RedInvo", "false" },
            };
            // GetLength(0) is the row count of the two-column table, so each pair produces exactly
            // one node.
            for (int i = 0; i < defaults.GetLength(0); i++)
            {
                CreateNode(cfgXmlDoc, root_xml, defaults[i, 0], defaults[i, 1]);
            }
            // One empty node per TmpInvoDatHeaderDic field, named key + "ColNo", under
            // MultiExcelFormat; LoadSoftCfg reads them back by the same names.
            XmlNode multiXlsNode = CreateNode(cfgXmlDoc, root_xml, "MultiExcelFormat", "");
            foreach (string key in TmpInvoDatHeaderDic.Keys)
            {
                CreateNode(cfgXmlDoc, multiXlsNode, key + "ColNo", "");
            }
            // Saving overwrites any file already at SoftCfgXmlFullName.
            cfgXmlDoc.Save(SoftCfgXmlFullName);
        }

        /// <summary>
        /// 把设定文件中的各项设定加载到界面（缺少的设定项按默认值处理）
        /// </summary>
        private void LoadSoftCfg()
        {
            string sVal;
            foreach (KeyValuePair<string, ComboBox> kvp in UserXlsColNoCbDic)
            {
                // On a freshly written config every node is empty, so every combo starts blank.
                kvp.Value.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/MultiExcelFormat/", kvp.Key + "ColNo");
            }
            // The default import type is chosen when the value is "dafault" or empty; any other
            // value selects the user-defined type and enables the column mapping group.
            sVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelExcelType").Trim();
            SelDefaultExcelType.Checked = sVal.Equals("dafault") || sVal.Equals(string.Empty);
            SelUserExcelTypeRb.Checked = !SelDefaultExcelType.Checked;
            UserDefXlsSeqNoCfgGb.Enabled = SelUserExcelTypeRb.Checked;

            if (GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoRowsOutMode").Trim().Equals("InvoLimit"))
            {
                SelInvoLimtRb.Checked = true;
                gInvoOutMode = EnumInvoOutMode.SEL_INVO_LIMIT;
            }
            else
            {
                SelExcelSeqRb.Checked = true;
                gInvoOutMode = EnumInvoOutMode.SEL_EXCEL_SEQ;
            }

            // Only "dzfp" selects electronic invoices; the default "zzfp" and any other value
            // select paper.
            SelEleInvoRb.Checked = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fplx").Trim().Equals("dzfp");
            SelPaperInvoRb.Checked = !SelEleInvoRb.Checked;
            // Called after both radio buttons are set, so the title and the dependent controls
            // follow the loaded type.
            ApplyInvoType();

            fIncTaxImport = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "IsHsImport").Trim().Equals("Y");
            HasTaxInputExcelRb.Checked = fIncTaxImport;
            NoHasTaxInputExcelRb.Checked = !fIncTaxImport;

            // Checked only when AppendList is exactly "N"; the default empty value leaves it
            // unchecked.
            WithoutInvoListCb.Checked = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "AppendList").Trim().Equals("N");

            // The limit value is loaded first so that SelFpXeMc can match it to a preset name; the
            // copy below then shows the same value elsewhere.
            FpxeValTb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "fpxe");
            SelFpXeMc(FpXeMcCb, FpxeValTb);
            FpLxXeTb.Text = FpxeValTb.Text;

            BmbbhTb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "ssbmbbh");

            // Only an exact "Y" enables single-rate mode, and the rate combo and its panel follow
            // that state.
            SelSingleSlv_cb.Checked = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelSingleSlv") == "Y";
            SoftSelSlv_cb.Enabled = SlvSetPanel.Enabled = SelSingleSlv_cb.Checked;
            if (SelSingleSlv_cb.Checked)
            {
                SoftSelSlv_cb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SoftSelSlvVal");
                // The zero-rate flag combo is enabled only when the single rate reads exactly
                // "0%".
                lsvbs_cb.Enabled = SoftSelSlv_cb.Text.Trim() == "0%";
            }
            lsvbs_cb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "LsvBs");
            SfsyyhzcChkb.Checked = CfgIsTrue("Sfsyyhzc");
            YyhzclxComb.Enabled = SfsyyhzcChkb.Checked;
            if (YyhzclxComb.Enabled)
            {
                YyhzclxComb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "Yyhzclx");
            }

            SelDefaultProdCode_cb.Checked = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelDefaultProdCode").Trim().Equals("Y");
            DefaultProdCode_tb.Enabled = Ssflmc_lb.Enabled = SelDefaultProdCode_cb.Checked;
            DefaultProdCode_tb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "DefaultProdCode");
            // The code is right-padded with '0' to 19 characters before lookup, e.g. "123" becomes
            // "123" followed by sixteen zeros, and the short name found for that spbm is shown in
            // the label.
            Ssflmc_lb.Text = SQLiteHelper.AccurateGetTabOneRecord(SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab", "ssfljc", "spbm", DefaultProdCode_tb.Text.Trim().PadRight(19, '0'));

            ChkPersonInfo_cb.Checked = CfgIsTrue("ChkPersonInfo");
            // 单购方版的“XML自动拆分为多个文件”与本页的“以单文件多单据方式生成发票文件”含义相反
            SingleXmlFileCb.Checked = !CfgIsTrue("ExpMultiXmlFile");
            AllowChgProdPriceCb.Checked = CfgIsTrue("AllowChgProdPrice");

            // This check is exact and case-sensitive ("True"), unlike CfgIsTrue.
            EnSplitSingleProdPriceOvLimitCb.Checked = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdAmnt") == "True";
            AllowSlpitPordCnt2DecimalCb.Enabled = EnSplitSingleProdPriceOvLimitCb.Checked;
            // Splitting quantities can be on only when amount splitting is on, even if
            // SplitProdCnt is "True".
            AllowSlpitPordCnt2DecimalCb.Checked = EnSplitSingleProdPriceOvLimitCb.Checked && GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCnt") == "True";
            GoogsCntDotCntCb.Enabled = AllowSlpitPordCnt2DecimalCb.Checked;
            if (AllowSlpitPordCnt2DecimalCb.Checked)
            {
                // Defaults to index 1 when the setting is empty; a non-numeric value makes
                // TryParse set it to 0.
                int nDotCnt = 1;
                sVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SplitProdCntDotCnt");
                if (sVal.Trim().Length > 0)
                {
                    int.TryParse(sVal, out nDotCnt);
                }
                GoogsCntDotCntCb.SelectedIndex = nDotCnt;
            }

            InvoFileSavePathTb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoFileDefaultPath");
            ImpResPathTb.Text = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "InvoImpResPath");
            AllowGoodsCntEmptyCb.Checked = CfgIsTrue("AllowProdCntNull");
            AllowGoodsPriceEmptyCb.Checked = CfgIsTrue("AllowProdPriceNull");
            // An empty value becomes "0.00". If the text is not one of the combo's items, index 1
            // is selected, and TailDif is parsed from whatever text results.
            sVal = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "CntMultiPriceAndAmntDiff");
            ProdCntMultiPriceAndAmntMistakeCb.Text = sVal == "" ? "0.00" : sVal;
            if (ProdCntMultiPriceAndAmntMistakeCb.SelectedIndex < 0)
            {
                ProdCntMultiPriceAndAmntMistakeCb.SelectedIndex = 1;
            }
            decimal.TryParse(ProdCntMultiPriceAndAmntMistakeCb.Text, out TailDif);
            ProdAmntForce2DecPointCb.Checked = CfgIsTrue("ProdAmntForce2DecPoint");

            SgfpRb.Checked = SgbzLab.Visible = CfgIsTrue("PurchFlag");
            PtfpRb.Checked = !SgfpRb.Checked;
            SgfpSettingGb.Enabled = SgfpRb.Checked;
            SgfpFhrrEqXsfmcCb.Checked = CfgIsTrue("SgfpFhrEqXfmc");
            SgfpSkrEqXsfmcCb.Checked = CfgIsTrue("SgfpSkrEqXfmc");
            int nZsbz = 0;
            // Out-of-range or unparsable values fall back to the first item.
            int.TryParse(GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "Zsbz"), out nZsbz);
            ZsbzCb.SelectedIndex = nZsbz >= 0 && nZsbz < ZsbzCb.Items.Count ? nZsbz : 0;
            RedFontInvo_rb.Checked = RedFontInvoLab.Visible = CfgIsTrue("RedInvo");
            BlueFontInvo_rb.Checked = !RedFontInvo_rb.Checked;

            JumpOilCodeTaxTipCb.Checked = CfgIsTrue("JumpOilCodeTaxTip");
            EleListCanOv2kCb.Checked = CfgIsTrue("EleListCanOv2k");
            // Defaults to on: only an explicit "false" in any letter case turns it off.
            AutoSetProdCodeByProdNameCb.Checked = GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "FindPcByProdName").Trim().ToLower() != "false";
            AutoSaveSellerInfoCb.Checked = CfgIsTrue("AutoSaveBuyerInfo");
            MultXmlFileAddCustNameCb.Checked = CfgIsTrue("InvoFileAddCustName");
            // Stays unchecked unless a result path is set and that directory exists, and the view
            // button follows it.
            EleInvoImpResDispCb.Checked = CfgIsTrue("EleInvoImpResDisp") && !string.IsNullOrEmpty(ImpResPathTb.Text) && Directory.Exists(ImpResPathTb.Text);
            ViewEleInvoImpResAutoChkBtn.Enabled = EleInvoImpResDispCb.Checked;

            int nRecCnt = 0;
            // Clamped to a valid index like Zsbz; the selected item's text is then parsed as the
            // page size, so every item must be an integer.
            int.TryParse(GetXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "DispRecCntPerPage"), out nRecCnt);
            DispRecCntPerPageCb.SelectedIndex = nRecCnt >= 0 && nRecCnt < DispRecCntPerPageCb.Items.Count ? nRecCnt : 0;
            RecQryPara.DispRecCntPerPage = int.Parse(DispRecCntPerPageCb.Text);
        }

        /// <summary>
        /// 发票限额与限额名称联动：限额为预设值时选中该名称并锁定输入框，否则选“自定义”
        /// </summary>
        private static void SelFpXeMc(ComboBox xeMcCb, TextBox xeValTb)
        {
            // Starts unlocked on the last item (the custom name) and switches to a preset only on
            // an exact match. For example, text equal to a FpxeDic value selects that key and
            // disables the box; empty text never matches and stays custom.
            xeValTb.Enabled = true;
            xeMcCb.SelectedIndex = xeMcCb.Items.Count - 1;
            foreach (KeyValuePair<string, string> kvp in FpxeDic)
            {
                if (xeValTb.Text.Trim().Length > 0 && kvp.Value.Equals(xeValTb.Text.Trim()))
                {
                    xeMcCb.SelectedItem = kvp.Key;
                    xeValTb.Enabled = false;
                    break;
                }
            }
        }

        /// <summary>
        /// 发票类型（电子/纸质）改变后：首页标题、红字/蓝字（仅电子发票）和以单文件多单据方式生成（仅纸质发票）
        /// </summary>
        private void ApplyInvoType()
        {
            // Red/blue choice applies only to electronic invoices and the single-file option only
            // to paper, so each group is enabled by its radio button.
            fplx_label.Text = SelEleInvoRb.Checked ? "电子普通/专用发票" : "纸质普通/专用发票";
            DzfplxRedOrBlueGb.Enabled = SelEleInvoRb.Checked;
            SingleXmlFileCb.Enabled = SelPaperInvoRb.Checked;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel keeps the form open; OK lets the close go on and marks it as user-initiated.
            if (MessageBoxEx.Show(this, "确定关闭软件？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                e.Cancel = true;
            else
                fUserCloseWindform = true;
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            ChkUsbKeyTimer.Stop();
            ChkUserLoginStateTimer.Stop();
            // The listener is stopped before being nulled so that it does not keep running after
            // the form is gone.
            if (FileListener != null)
            {
                FileListener.Stop();
                FileListener = null;
            }
            if (TispPopupFrm != null)
            {
                TispPopupFrm.Close();
                TispPopupFrm = null;
            }
        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            // Floating editors and popups are placed relative to grid cells, so they are hidden
            // rather than left misplaced after a resize.
            toolTip1.Hide(this);
            GoodsInfoDispLv.Visible = false;
            SlvSelCb.Visible = false;
            ProdCodeDgvCb.Visible = false;
            if (QueryProdTaxCodeForm != null && QueryProdTaxCodeForm.Visible == true)
            {
                QueryProdTaxCodeForm.Visible = false;
                QueryProdTaxCodeForm.Close();
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 切换页面时关闭上一页面的模糊查询列表和编码查询窗体
            GoodsInfoDispLv.Visible = false;
            // The query form is disposed here instead of hidden, so a fresh one must be created
            // for the next use.
            if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
            {
                QueryProdTaxCodeForm.Dispose();
            }
        }

        private void MoreSettingPageBtn_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = MoreSettingPage;
        }

        private void fpqd_PreviewDGV_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Row headers show 1-based numbers and are refreshed on every row state change; the
            // handlers below do the same for the other grids.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);//显示对应的行号
        }

        private void CustomerDgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void ProdTaxCodeDgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void SellerInfoDgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void qryInputRes_DGV_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }
        #endregion

        #region 公告、授权与加密锁
        private void getNoticeFromServ()
        {
            ShowNoticeFromServ(TipsLabel, null);
        }

        private void TipsScrollTimer_Tick(object sender, EventArgs e)
        {
            // The notice scrolls 1 pixel left per tick and jumps back to one third of the form
            // width once its right edge passes the threshold.
            TipsLabel.Left -= 1; //每次向左移动1像素
            if (TipsLabel.Right < NoticeTipsPb.Location.X + this.Width * 2 / 3)
            {
                TipsLabel.Left = (this.Width / 3);
            }
            // Post-increment compares the old value, so the icon toggles on every 22nd tick
            // (counter values 0 to 21).
            if (NoticeTipsFlashDly++ > 20)
            {
                NoticeTipsFlashDly = 0;
                NoticeTipsPb.Visible = !NoticeTipsPb.Visible;
            }
        }

        private void linkLabel6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 调用浏览器打开URL
            linkLabel6.Links[linkLabel6.Links.IndexOf(e.Link)].Visited = true;
            string targetUrl = e.Link.LinkData as string;
            if (String.IsNullOrEmpty(targetUrl))
            {
                MessageBox.Show("参数出错！");
                return;
            }
            OpenUrl(targetUrl, "链接打开失败！");
        }

        private void linkLabel6_MouseEnter(object sender, EventArgs e)
        {
            ((LinkLabel)sender).LinkColor = Color.DeepPink;
        }

        private void linkLabel6_MouseLeave(object sender, EventArgs e)
        {
            ((LinkLabel)sender).LinkColor = Color.Blue;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://www.invoice-helper.example/new", "网站打开失败！");
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://www.invoice-helper.example/new", "网站打开失败！");
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://www.invoice-helper.example/new", "网站打开失败！");
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://www.invoice-helper.example/new", "网站打开失败！");
        }

        private void QQ2Pb_Click(object sender, EventArgs e)
        {
            OpenUrl("http://wpa.qq.com/msgrd?v=3&uin=10000002&site=qq&menu=yes", "QQ启动失败，请手工添加QQ！");
        }

        /// <summary>
        /// Failures are caught and the message includes the URL so the user can open it by hand.
        /// </summary>
        private static void OpenUrl(string url, string errTips)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(errTips + "\r\n" + ex.Message + "\r\n请在浏览器中打开" + url, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ChkUserLoginStateTimer_Tick(object sender, EventArgs e)
        {
            // Each tick hands the status label to the shared login-state check.
            ChkUserLoginState(CurLoginUserEmailTssl);
        }

        private void ChkUsbKeyTimer_Tick(object sender, EventArgs e)
        {
            // Each tick passes the form and the timer itself to the shared USB key check.
            ChkUsbKey(this, ChkUsbKeyTimer);
        }
        #endregion
    }
}
