/*
 * Form logic for importing lists into invoices, keeping buyer and product tax-code records in
 * SQLite, and writing invoice files. This part holds the form's runtime state and builds two
 * fuzzy-search dropdowns in code. It also supplies static helpers: log appending, registry and XML
 * config access, decimal truncation, LIKE-filter escaping and folder or file pickers. Load
 * prepares the database, fills the invoice-limit and column-number combo boxes, and starts the key
 * and login timers, which FormClosed stops. Option clicks write the XML config at once and warn
 * the user if the save fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EleInvoiceListHelper;
using Microsoft.Win32;
using SQLiteUtil;
using Utility;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        #region 运行时变量
        private ListBox BuyerInfoDispListBox;                   // 购方名称模糊查询下拉列表
        private ListView GoodsInfoDispLv;                       // 商品名称模糊查询下拉列表
        /// <summary>
        /// TipsPopDispHanlder is the only place that creates this window; it closes any live one
        /// first, and FormClosed closes it and sets the field back to null.
        /// </summary>
        private TipsPopupFrm TispPopupFrm = null;               // 电子发票导入结果实时提示窗体
        /// <summary>
        /// tabControl1_SelectedIndexChanged disposes this form but leaves the field set, so any
        /// later use has to check IsDisposed as well as null.
        /// </summary>
        private QryFormHelper.FormQueryProdTaxCode QueryProdTaxCodeForm = null;

        private BackgroundWorker CheckxcelListBgWorker;
        private BackgroundWorker InputExcelListBgWorker;
        private BackgroundWorker DelDgvRowBgWorker;
        private BackgroundWorker SplitProdPriceBgw;
        private BackgroundWorker InputUserProdCodeBgWorker;

        private DataTable BuyerInfoDatTab = null;
        private ProdListChkResStruct CurProdListChkRes = new ProdListChkResStruct();

        private int CurCellColIndex = 0;
        private int CurCellRowIndex = 0;
        private string CurCellInputData = "";
        private string CustomerInfoDgvCellValBak = "";
        private string SellerInfoDgvCellValBak = "";
        private string ProdTaxCodeDgvCellValBak = "";
        private DataGridViewRow DgvRowBak = new DataGridViewRow();
        private string[] DragFilePathArr = null;

        /// <summary>
        /// 发票限额名称 - 不含税金额（最后一项为自定义金额）
        /// </summary>
        internal static readonly Dictionary<string, string> FpxeDic = new Dictionary<string, string>
        {
            { "万元版", "9999.99" },
            { "十万元版", "99999.99" },
            { "百万元版", "999999.99" },
            { "千万元版", "9999999.99" },
        };
        internal const string FpxeCustomName = "自定义";

        private string InvoListPrevDjBak = "";
        private string InvoListPrevJeBak = "";
        private string InvoListPrevSlBak = "";
        private string InvoListPrevSlvBak = "";
        private string InvoListPrevTaxAmntBak = "";
        private List<int> InvoPrevDgvNoList = new List<int>();
        private List<string> LocalGetCodeFailGoodsNamesNoRepeat = new List<string>();

        /// <summary>
        /// Static, so the key type and key object are shared by every instance of this form.
        /// </summary>
        private static KEY_TYPE KeyType = KEY_TYPE.UNKOWN;
        private static SoftKey mSoftkey = new SoftKey();
        /// <summary>
        /// 加密锁授权模板的RSA私钥（不随源代码提供）
        /// </summary>
        private static string privatekey = "";

        private int NewAddRowsCntBySplit = 0;
        private QryProdClassCodeObjEnum QryProdClassCodeObj = QryProdClassCodeObjEnum.NULL;
        private int QryProdTaxCodeDelay = 0;
        private int SaveGoodsTaxCodeDly = 0;
        private int SaveInvoMaxAmntDly = 0;
        private decimal TailDif = 0;
        private int UserXlsMaxColNo = 0;

        private bool fFpqdPreviewDgvSlvSelCbChg = false;
        private bool fImportXlsProdTaxCodeErr = false;
        private bool fIncTaxImport = false;
        private bool fInvoFileExportOk = false;
        private bool fInvoListRowChg = false;
        private static bool fUsbKeyAuthInValid = false;
        private bool fUserCloseWindform = false;
        private bool fInitializing = true;
        private EnumInvoOutMode gInvoOutMode = EnumInvoOutMode.SEL_EXCEL_SEQ;

        private decimal gTotalImpIncTaxAmnt = 0;
        private decimal gTotalImpNoTaxAmnt = 0;
        private decimal gTotalImpTaxAmnt = 0;
        #endregion

        public ProcOneBuyerInvoListFrm()
        {
            // 运行时创建的模糊查询列表在InitializeComponent之前创建（设计器触发的事件会用到）
            BuyerInfoDispListBox = new ListBox { Name = "BuyerInfoDispListBox", Visible = false, IntegralHeight = false };
            // The list box is not yet parented; it is added to the form's own Controls only after
            // InitializeComponent, once gfmc_output_cb exists to copy its font.
            BuyerInfoDispListBox.MouseDoubleClick += BuyerInfoDispListBox_MouseDoubleClick;
            BuyerInfoDispListBox.KeyPress += BuyerInfoDispListBox_KeyPress;
            BuyerInfoDispListBox.Leave += BuyerInfoDispListBox_Leave;
            // 显示时放在购方名称输入框的正下方
            BuyerInfoDispListBox.VisibleChanged += (s, e) =>
            {
                if (!BuyerInfoDispListBox.Visible) { return; }
                // The combo's bottom-left corner is taken in its parent's coordinates, converted
                // to screen and then to this form's client coordinates, so the list lines up even
                // when the combo is nested in panels. This only works because the list box is a
                // direct child of the form.
                BuyerInfoDispListBox.Location = PointToClient(gfmc_output_cb.Parent.PointToScreen(new Point(gfmc_output_cb.Left, gfmc_output_cb.Bottom)));
                BuyerInfoDispListBox.Width = gfmc_output_cb.Width;
                // Brings it above any sibling controls it overlaps.
                BuyerInfoDispListBox.BringToFront();
            };
            // MultiSelect off allows only one pick, and HideSelection off keeps the chosen row
            // highlighted after focus moves elsewhere.
            GoodsInfoDispLv = new ListView { Name = "GoodsInfoDispLv", Visible = false, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            GoodsInfoDispLv.Columns.Add("商品名称");
            GoodsInfoDispLv.Columns.Add("规格型号");
            GoodsInfoDispLv.Columns.Add("税收分类编码");
            GoodsInfoDispLv.Columns.Add("税收分类简称");
            GoodsInfoDispLv.Leave += GoodsInfoDispLv_Leave;
            GoodsInfoDispLv.MouseDoubleClick += GoodsInfoDispLv_MouseDoubleClick;

            InitializeComponent();
            // These handlers are attached after InitializeComponent because the designer creates
            // FpxeValTb, bmglSlvCb and ProdCodeDgvCb there.
            FpxeValTb.KeyPress += ColNoCB_fpxeHs_KeyPress;
            bmglSlvCb.KeyPress += bmgl_slv_tb_KeyPress;
            ProdCodeDgvCb.Leave += ProdCodeDgvCb_Leave;

            BuyerInfoDispListBox.Font = gfmc_output_cb.Font;
            Controls.Add(BuyerInfoDispListBox);
            // The goods list lives inside InvoListDipPanel, unlike the buyer list, and is raised
            // above the panel's other children.
            InvoListDipPanel.Controls.Add(GoodsInfoDispLv);
            GoodsInfoDispLv.BringToFront();
        }

        #region 日志与注册表
        /// <summary>
        /// 向文本文件（日志）追加一行；出错时不抛出异常（在catch中调用）
        /// </summary>
        public static void AppendNewData2TxtFile(string fileFullName, string newLine)
        {
            try
            {
                // Adds CRLF and writes UTF-8, creating the file if needed. Any IO error goes only
                // to the console, so callers inside catch blocks never get a second exception from
                // logging.
                File.AppendAllText(fileFullName, newLine + "\r\n", Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Console.WriteLine("写入日志失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 读取注册表（HKEY_CURRENT_USER）中的值，不存在时返回空字符串
        /// </summary>
        public static string ReadReg(string subKey, string valueName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey))
            {
                // A missing subkey gives a null key and a missing value gives null, and both
                // return "". A DWORD comes back as its decimal text. Errors from OpenSubKey itself
                // are not caught.
                object val = key == null ? null : key.GetValue(valueName);
                return val == null ? "" : val.ToString();
            }
        }

        /// <summary>
        /// 写入注册表的值（不存在时创建），fLocalMachine为true时写入HKEY_LOCAL_MACHINE，否则写入HKEY_CURRENT_USER
        /// </summary>
        public static bool ModifyReg(string subKey, string valueName, string value, bool fLocalMachine)
        {
            try
            {
                // CreateSubKey opens the key or creates it, and a string value is stored as text.
                // On failure, such as lacking rights under LocalMachine, the error is logged with
                // a timestamp and false is returned.
                using (RegistryKey key = (fLocalMachine ? Registry.LocalMachine : Registry.CurrentUser).CreateSubKey(subKey))
                {
                    key.SetValue(valueName, value);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   注册表写入失败：" + ex.Message);
                return false;
            }
        }
        #endregion

        #region 配置文件（XML）读写
        /// <summary>
        /// 读取配置文件中的节点值；文件或节点不存在时返回空字符串
        /// </summary>
        internal static string GetXmlNodeVal(string path, string xmlName, string nodePath, string nodeName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // path and xmlName are joined without a separator, so path must end with one.
                // nodePath + nodeName forms the XPath, e.g. "config/" + "IsHsImport" gives
                // "config/IsHsImport".
                doc.Load(path + xmlName);
                XmlNode node = doc.SelectSingleNode(nodePath + nodeName);
                return node == null ? "" : node.InnerText;
            }
            catch (Exception)
            {
                // A load or XPath error returns the same "" as a missing node, so callers cannot
                // tell the two apart.
                return "";
            }
        }

        /// <summary>
        /// 修改配置文件中的节点值，节点不存在时在其上级节点下创建
        /// </summary>
        internal static bool UpdateXmlNodeVal(string path, string xmlName, string nodePath, string nodeName, string val)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path + xmlName);
                XmlNode node = doc.SelectSingleNode(nodePath + nodeName);
                if (node == null)
                {
                    // Trimming the trailing slash gives the parent path, e.g. "config/" becomes
                    // "config". Only one missing level is created. If the parent is also absent,
                    // false is returned without saving or logging.
                    XmlNode parent = doc.SelectSingleNode(nodePath.TrimEnd('/'));
                    if (parent == null) { return false; }
                    CreateNode(doc, parent, nodeName, val);
                }
                else
                {
                    node.InnerText = val;
                }
                // The whole document is rewritten on every update.
                doc.Save(path + xmlName);
                return true;
            }
            catch (Exception ex)
            {
                AppendNewData2TxtFile(ErrLogFile, DateTime.Now.ToString() + "   配置文件保存失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 在父节点下创建一个带文本的子节点
        /// </summary>
        internal static XmlNode CreateNode(XmlDocument xmlDoc, XmlNode parentNode, string name, string value)
        {
            // Created with no namespace.
            XmlNode node = xmlDoc.CreateElement(name);
            node.InnerText = value;
            parentNode.AppendChild(node);
            return node;
        }
        #endregion

        #region 通用方法
        /// <summary>
        /// 截取（不四舍五入）到n位小数
        /// </summary>
        internal static decimal CutDecimalWithN(decimal d, int n)
        {
            decimal scale = 1;
            // scale becomes 10^n; for n of zero or less it stays 1, so only the whole part is
            // kept.
            for (int i = 0; i < n; i++) { scale *= 10; }
            // Truncate cuts toward zero: 2.3456 with n=2 gives 234.56 → 234 → 2.34, and -2.3456
            // gives -2.34. A very large d*scale throws OverflowException.
            return decimal.Truncate(d * scale) / scale;
        }

        /// <summary>
        /// 转义DataTable.Select中LIKE条件的特殊字符
        /// </summary>
        internal static string DtSelStrReplace(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in str)
            {
                // The quote is doubled so the pattern stays inside its quoted literal, and [ ] * %
                // are wrapped in brackets so LIKE treats them as plain characters, e.g. 50%'s
                // becomes 50[%]''s. A null str throws.
                if (ch == '\'') { sb.Append("''"); }
                else if (ch == '[' || ch == ']' || ch == '*' || ch == '%') { sb.Append('[').Append(ch).Append(']'); }
                else { sb.Append(ch); }
            }
            return sb.ToString();
        }

        internal static bool isNumberic(string str)
        {
            return UtilityHeper.IsNumeric(str);
        }

        /// <summary>
        /// 选择文件夹；取消时返回空字符串
        /// </summary>
        private string SelectPath(string description)
        {
            return SelectPath(this, description);
        }

        internal static string SelectPath(IWin32Window owner, string description)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = description;
                // The dialog is disposed after use. Cancel gives "", which callers test with
                // Length == 0.
                return dlg.ShowDialog(owner) == DialogResult.OK ? dlg.SelectedPath : "";
            }
        }

        /// <summary>
        /// 选择文件；取消时返回空字符串
        /// </summary>
        private string SelectFile(string title, string filter)
        {
            return SelectFile(this, title, filter);
        }

        internal static string SelectFile(IWin32Window owner, string title, string filter)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = title;
                dlg.Filter = filter;
                // Same contract as SelectPath: "" on cancel, otherwise the full file name.
                return dlg.ShowDialog(owner) == DialogResult.OK ? dlg.FileName : "";
            }
        }

        /// <summary>
        /// 发票文件输出文件夹：设定的路径不存在时让用户选择；勾选“根据购方名称和开票日期创建文件夹”时在其下创建子文件夹
        /// </summary>
        private string SelInvoFileSavePath(string savePath)
        {
            // A blank or missing configured path makes the user pick one. Cancelling returns ""
            // and creates nothing. The picked path is not saved back anywhere.
            if (savePath.Length == 0 || !Directory.Exists(savePath))
            {
                savePath = SelectPath("选择发票文件保存路径");
                if (savePath.Length == 0) { return ""; }
            }
            if (SelCreateNewInvoFile_cb.Checked)
            {
                // A blank buyer name falls back to 发票文件. Characters not allowed in file names
                // become '_', so X:Y gives a folder X_Y_ followed by the eight-digit date.
                string buyerName = gfmc_output_cb.Text.Trim().Length > 0 ? gfmc_output_cb.Text.Trim() : "发票文件";
                foreach (char ch in Path.GetInvalidFileNameChars()) { buyerName = buyerName.Replace(ch, '_'); }
                savePath = Path.Combine(savePath, buyerName + "_" + DateTime.Now.ToString("yyyyMMdd"));
                // CreateDirectory does nothing if the folder exists, so exports for the same buyer
                // on the same day share one folder.
                Directory.CreateDirectory(savePath);
            }
            return savePath;
        }

        /// <summary>
        /// 关闭进度提示（后台导入共用）
        /// </summary>
        internal static void StopUserProdCodeOpeTis(ToolStripStatusLabel UserProdCodeOpTips)
        {
            UserProdCodeOpTips.Text = "";
            UserProdCodeOpTips.Visible = false;
        }
        #endregion

        #region 窗体事件
        private void ProcOneBuyerInvoListFrm_Load(object sender, EventArgs e)
        {
            // 数据库初始化或升级
            try
            {
                // Either branch failing only shows a message box. The rest of Load still runs, so
                // the combos are filled and the timers start even without a usable database.
                if (!File.Exists(SQLiteHelper.SysConfDbFullName))
                {
                    CreateSysDbHelper.CreateDbProc();
                }
                else
                {
                    CreatAuthDataTal(this);
                }
            }
            catch (Exception ex)
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Cleared first so a repeated Load does not duplicate entries.
            FpXeMcCb.Items.Clear();
            foreach (string xeName in FpxeDic.Keys) { FpXeMcCb.Items.Add(xeName); }
            FpXeMcCb.Items.Add(FpxeCustomName);

            foreach (ComboBox colNoCb in new[] { ColNoCB_spmc, ColNoCB_ggxh, ColNoCB_dw, ColNoCB_sl, ColNoCB_dj, ColNoCB_je, ColNoCB_slv, ColNoCB_ssflbm })
            {
                colNoCb.Items.Clear();
                // Every column-number combo gets the same header list, plus 空 as the last choice.
                colNoCb.Items.AddRange(UserDefExcelHeadCol);
                colNoCb.Items.Add("空");
            }

            if (Program.CurLoginUserEmail.Length > 0)
            {
                CurLoginUserEmailTssl.Text = Program.CurLoginUserEmail;
            }
            // ChkUsbKeyTimer ticks hand this form and the timer to ChkUsbKey.
            ChkUsbKeyTimer.Start();
            ChkUserLoginStateTimer.Start();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops both timers so no tick runs against the closed form, then closes the popup if
            // one exists.
            ChkUsbKeyTimer.Stop();
            ChkUserLoginStateTimer.Stop();
            if (TispPopupFrm != null)
            {
                TispPopupFrm.Close();
                TispPopupFrm = null;
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 切换页面时关闭上一页面的模糊查询列表和编码查询窗体
            BuyerInfoDispListBox.Visible = false;
            GoodsInfoDispLv.Visible = false;
            if (QueryProdTaxCodeForm != null && !QueryProdTaxCodeForm.IsDisposed)
            {
                QueryProdTaxCodeForm.Dispose();
            }
        }

        private void ChkUsbKeyTimer_Tick(object sender, EventArgs e)
        {
            ChkUsbKey(this, ChkUsbKeyTimer);
        }

        private void fpqd_PreviewDGV_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Sets the header to the 1-based row number, e.g. index 0 shows 1, each time a row's
            // state changes.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);//显示对应的行号
        }

        private void CustomerDgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Same row numbering as the preview grid.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void ProdTaxCodeDgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void bmbbh_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 停止输入一段时间后自动保存税收分类编码版本号
            SaveGoodsTaxCodeDly = 0;
            SaveSsflbmDlyTimer.Enabled = true;
            SaveSsflbmDlyTimer.Start();
        }

        private void hs_input_rb_MouseClick(object sender, MouseEventArgs e)
        {
            SaveImportTaxMode(true);
        }

        private void bhs_input_rb_MouseClick(object sender, MouseEventArgs e)
        {
            SaveImportTaxMode(false);
        }

        /// <summary>
        /// 保存Excel金额为含税或未税导入；切换后已导入的清单需重新导入
        /// </summary>
        private void SaveImportTaxMode(bool fIncTax)
        {
            if (fIncTaxImport != fIncTax)
            {
                // Runs only when the mode actually changes, and does so before fIncTaxImport is
                // updated, so the handler still sees the old mode. It gets null sender and args
                // and must not use them.
                ColNoCB_fpxeHs_TextChanged(null, null);
            }
            fIncTaxImport = fIncTax;
            // Saved as Y or N under config/IsHsImport. Clicking the already-selected option skips
            // the refresh but still rewrites the config.
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "IsHsImport", fIncTax ? "Y" : "N"))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SelDefaultExcelType_MouseClick(object sender, MouseEventArgs e)
        {
            // The exact strings written are dafault and user, so anything reading SelExcelType
            // must compare against these spellings.
            SaveExcelType("dafault");
        }

        private void SelUserExcelType_MouseClick(object sender, MouseEventArgs e)
        {
            SaveExcelType("user");
        }

        /// <summary>
        /// 保存Excel模板类型（默认/自定义），自定义时才可设定列号
        /// </summary>
        private void SaveExcelType(string excelType)
        {
            // The column-number group follows the checkbox state rather than the argument.
            UserXlsFormatSettingGb.Enabled = SelUserExcelType.Checked;
            if (!UpdateXmlNodeVal(AppPath, SoftCfgXmlName, "config/", "SelExcelType", excelType))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "选项设定自动保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ImpResPathTb_Enter(object sender, EventArgs e)
        {
            // 路径输入框只读，进入时打开路径选择
            label60.Focus();
            ChgImpResPathBtn_Click(sender, e);
        }

        private void EleInvoImpResDispCb_MouseClick(object sender, MouseEventArgs e)
        {
            // The manual view button is usable only while the result display option is checked.
            ViewEleInvoImpResAutoChkBtn.Enabled = EleInvoImpResDispCb.Checked;
        }

        private void ViewEleInvoImpResAutoChkBtn_Click(object sender, EventArgs e)
        {
            // The trimmed path must name an existing folder before any popup is opened.
            if (ImpResPathTb.Text.Trim().Length == 0 || !Directory.Exists(ImpResPathTb.Text.Trim()))
            {
                MessageBoxExHelper.MessageBoxEx.Show(this, "请先设定电子发票导入结果/回写文件路径！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            TipsPopDispHanlder(ImpResPathTb.Text.Trim());
        }

        /// <summary>
        /// 打开（或重新绑定）导入结果提示窗体：监测结果文件夹，新文件解析后显示并保存到ImportRes
        /// </summary>
        private void TipsPopDispHanlder(string resultDir)
        {
            // Keeps a single popup: any live one is closed and a new one is created for resultDir.
            if (TispPopupFrm != null && !TispPopupFrm.IsDisposed)
            {
                TispPopupFrm.Close();
            }
            TispPopupFrm = new TipsPopupFrm(resultDir);
            // As an owned form it stays above this form and closes with it.
            TispPopupFrm.Owner = this;
            TispPopupFrm.Show();
        }

        private void gfxxgl_cx_btm_Click(object sender, EventArgs e)
        {
            DataTable qryRes = null;
            // Cleared first so stale rows disappear when nothing matches.
            CustomerDgv.DataSource = null;
            SliteMultItems[] qryItems = new SliteMultItems[]
            {
                new SliteMultItems { name = "gfjp", val = gfxxgl_gfjp_tb.Text.Trim(), fFuzzyQuery = true },
                new SliteMultItems { name = "gfmc", val = gfxxgl_gfmc_tb.Text.Trim(), fFuzzyQuery = true },
                new SliteMultItems { name = "gfsh", val = gfxxgl_gfsh_tb.Text.Trim(), fFuzzyQuery = true },
            };
            // qryRes is assigned inside the callback and read right after, which relies on
            // ShowLoading returning only after the query finishes.
            Loading.LoadingHelper.ShowLoading("正在查询中...", this, (o) =>
            {
                qryRes = SQLiteHelper.SliteMultCondGetTabRecord(SQLiteHelper.SysConfDbFullName, "gfxx", qryItems);
            }, null);
            if (qryRes != null && qryRes.Rows.Count > 0)
            {
                CustomerDgv.DataSource = qryRes.DefaultView;
                UtilityHeper.SetDgvDispNoFlash(ref CustomerDgv);
                // These column names must exist in the gfxx result; a missing one makes the
                // indexer return null and the next line throw.
                CustomerDgv.Columns["id"].Visible = false;
                CustomerDgv.Columns["gfjp"].HeaderText = "名称简拼";
                CustomerDgv.Columns["gfmc"].HeaderText = "购方名称";
                CustomerDgv.Columns["gfsh"].HeaderText = "购方税号";
                CustomerDgv.Columns["gfyhzh"].HeaderText = "开户行及账号";
                CustomerDgv.Columns["gfdzdh"].HeaderText = "地址电话";
                CustomerDgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                MessageBoxExHelper.MessageBoxEx.Show(this, "查询到" + qryRes.Rows.Count.ToString() + "条数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MessageBoxExHelper.MessageBoxEx.Show(this, "未查询到匹配数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
