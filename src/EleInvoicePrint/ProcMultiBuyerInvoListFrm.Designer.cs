namespace EleInvoicePrint
{
    public partial class ProcMultiBuyerInvoListFrm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.ConvPage = new System.Windows.Forms.TabPage();
            this.FootPanel = new System.Windows.Forms.Panel();
            this.SlvSelCb = new System.Windows.Forms.ComboBox();
            this.fpqd_PreviewDGV = new System.Windows.Forms.DataGridView();
            this.DispSelBuyerGoogsListTipPanel = new System.Windows.Forms.Panel();
            this.GfOrXfListContentTileLab = new System.Windows.Forms.Label();
            this.ChildFootPanel = new System.Windows.Forms.Panel();
            this.HomePageSettingGb = new System.Windows.Forms.GroupBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.TaxCodeAndInvoAmntLimtSetGb = new System.Windows.Forms.GroupBox();
            this.bmbbhSdffLinkLab = new System.Windows.Forms.LinkLabel();
            this.FpxeValTb = new System.Windows.Forms.TextBox();
            this.FpXeMcCb = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.BmbbhTb = new System.Windows.Forms.TextBox();
            this.IncTaxImpXlsSetGb = new System.Windows.Forms.GroupBox();
            this.NoHasTaxInputExcelRb = new System.Windows.Forms.RadioButton();
            this.HasTaxInputExcelRb = new System.Windows.Forms.RadioButton();
            this.PersonSetGb = new System.Windows.Forms.Panel();
            this.skr_output_tb = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.kpr_output_tb = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.fhr_output_tb = new System.Windows.Forms.TextBox();
            this.XsfOrGmfXxGb = new System.Windows.Forms.GroupBox();
            this.xfyhzhOutputCb = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.xfshOutputTb = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.xfmcOuputTb = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.XfdzdhOutputTb = new System.Windows.Forms.TextBox();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.InvoListDragTipLab = new System.Windows.Forms.Label();
            this.BuyerListDgv = new System.Windows.Forms.DataGridView();
            this.DispSelBuyerListTipPanel = new System.Windows.Forms.Panel();
            this.RedFontInvoLab = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.GfOrXfListTileLab = new System.Windows.Forms.Label();
            this.SgbzLab = new System.Windows.Forms.Label();
            this.SelInvoTypeDispPanel = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.fplx_label = new System.Windows.Forms.Label();
            this.TipsPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.NoticeTipsPb = new System.Windows.Forms.PictureBox();
            this.TipsLabel = new System.Windows.Forms.Label();
            this.SoftSetPage = new System.Windows.Forms.TabPage();
            this.panel20 = new System.Windows.Forms.Panel();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.SingleXmlFileCb = new System.Windows.Forms.CheckBox();
            this.EleListCanOv2kCb = new System.Windows.Forms.CheckBox();
            this.JumpOilCodeTaxTipCb = new System.Windows.Forms.CheckBox();
            this.MultXmlFileAddCustNameCb = new System.Windows.Forms.CheckBox();
            this.ProdAmntForce2DecPointCb = new System.Windows.Forms.CheckBox();
            this.ProdCntMultiPriceAndAmntMistakeCb = new System.Windows.Forms.ComboBox();
            this.label69 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.AutoSaveSellerInfoCb = new System.Windows.Forms.CheckBox();
            this.WithoutInvoListCb = new System.Windows.Forms.CheckBox();
            this.AllowGoodsPriceEmptyCb = new System.Windows.Forms.CheckBox();
            this.ChkPersonInfo_cb = new System.Windows.Forms.CheckBox();
            this.AllowGoodsCntEmptyCb = new System.Windows.Forms.CheckBox();
            this.SgfpSettingGb = new System.Windows.Forms.GroupBox();
            this.SgfpFhrrEqXsfmcCb = new System.Windows.Forms.CheckBox();
            this.SgfpSkrEqXsfmcCb = new System.Windows.Forms.CheckBox();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.ImpResPathTb = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.InvoFileSavePathTb = new System.Windows.Forms.TextBox();
            this.ImpResPathLab = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.SlvSetPanel = new System.Windows.Forms.Panel();
            this.SfsyyhzcChkb = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.SoftSelSlv_cb = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.YyhzclxComb = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.lsvbs_cb = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.SelSingleSlv_cb = new System.Windows.Forms.CheckBox();
            this.DefaultProdCodeGb = new System.Windows.Forms.GroupBox();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.AutoSetProdCodeByProdNameCb = new System.Windows.Forms.CheckBox();
            this.Ssflmc_lb = new System.Windows.Forms.TextBox();
            this.SelDefaultProdCode_cb = new System.Windows.Forms.CheckBox();
            this.DefaultProdCode_tb = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.SplitSingleProdPriceOvLimitGb = new System.Windows.Forms.GroupBox();
            this.AllowChgProdPriceCb = new System.Windows.Forms.CheckBox();
            this.GoogsCntDotCntCb = new System.Windows.Forms.ComboBox();
            this.AllowSlpitPordCnt2DecimalCb = new System.Windows.Forms.CheckBox();
            this.EnSplitSingleProdPriceOvLimitCb = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.InvoImpTempSelGb = new System.Windows.Forms.GroupBox();
            this.SelDefaultExcelType = new System.Windows.Forms.RadioButton();
            this.SelUserExcelTypeRb = new System.Windows.Forms.RadioButton();
            this.InvoListModeSelGb = new System.Windows.Forms.GroupBox();
            this.SelInvoLimtRb = new System.Windows.Forms.RadioButton();
            this.SelExcelSeqRb = new System.Windows.Forms.RadioButton();
            this.DzfplxRedOrBlueGb = new System.Windows.Forms.GroupBox();
            this.RedFontInvo_rb = new System.Windows.Forms.RadioButton();
            this.BlueFontInvo_rb = new System.Windows.Forms.RadioButton();
            this.DzfpHsbzGb = new System.Windows.Forms.GroupBox();
            this.ZsbzCb = new System.Windows.Forms.ComboBox();
            this.SgbzSelGb = new System.Windows.Forms.GroupBox();
            this.SgfpRb = new System.Windows.Forms.RadioButton();
            this.PtfpRb = new System.Windows.Forms.RadioButton();
            this.FplxSelGb = new System.Windows.Forms.GroupBox();
            this.SelEleInvoRb = new System.Windows.Forms.RadioButton();
            this.SelPaperInvoRb = new System.Windows.Forms.RadioButton();
            this.BuyerInfoPage = new System.Windows.Forms.TabPage();
            this.CustomerImpTipLab = new System.Windows.Forms.Label();
            this.CustomerDgv = new System.Windows.Forms.DataGridView();
            this.panel18 = new System.Windows.Forms.Panel();
            this.gfxxgl_gfdzdh_tb = new System.Windows.Forms.TextBox();
            this.label87 = new System.Windows.Forms.Label();
            this.gfxxgl_gfyhzh_tb = new System.Windows.Forms.TextBox();
            this.label88 = new System.Windows.Forms.Label();
            this.gfxxgl_gfsh_tb = new System.Windows.Forms.TextBox();
            this.label89 = new System.Windows.Forms.Label();
            this.gfxxgl_gfmc_tb = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.spbmPage = new System.Windows.Forms.TabPage();
            this.ProdTaxCodeImpTipsLab = new System.Windows.Forms.Label();
            this.ProdTaxCodeOpTipsLab = new System.Windows.Forms.Label();
            this.ProdCodeDgvCb = new System.Windows.Forms.ComboBox();
            this.ProdTaxCodeDgv = new System.Windows.Forms.DataGridView();
            this.QryInvoResDispDgvOpPanel = new System.Windows.Forms.Panel();
            this.NextPageLk = new System.Windows.Forms.LinkLabel();
            this.PrevPageLk = new System.Windows.Forms.LinkLabel();
            this.HomePageLk = new System.Windows.Forms.LinkLabel();
            this.NullLab2 = new System.Windows.Forms.Label();
            this.TotalInvoRecCntLab = new System.Windows.Forms.Label();
            this.NullLab1 = new System.Windows.Forms.Label();
            this.TotalInvoRecPagesLab = new System.Windows.Forms.Label();
            this.CurPageIndexCb = new System.Windows.Forms.ComboBox();
            this.label84 = new System.Windows.Forms.Label();
            this.DispRecCntPerPageCb = new System.Windows.Forms.ComboBox();
            this.label85 = new System.Windows.Forms.Label();
            this.GoodsTaxCodeHeaderPanel = new System.Windows.Forms.Panel();
            this.bmglSlvCb = new System.Windows.Forms.ComboBox();
            this.SpxxLsllxComb = new System.Windows.Forms.ComboBox();
            this.label80 = new System.Windows.Forms.Label();
            this.OverWriteRepeateProdCb = new System.Windows.Forms.CheckBox();
            this.BmglTaxClassNameTb = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.SpxxSfsyyhzcComb = new System.Windows.Forms.ComboBox();
            this.SpxxYhzclxCb = new System.Windows.Forms.ComboBox();
            this.bmgl_spgg_tb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.bmgl_spbm_tb = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.bmgl_spmc_tb = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.SellerInfoPage = new System.Windows.Forms.TabPage();
            this.SellerInfoDgv = new System.Windows.Forms.DataGridView();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label81 = new System.Windows.Forms.Label();
            this.XsfFpxeValTb = new System.Windows.Forms.TextBox();
            this.XsfFpXeMcCb = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.xsfdzdhTb = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.xsfyhzhTb = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.xsffhrTb = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.xsfskrTb = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.xsfkprTb = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.xsfshTb = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.xsfmcTb = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.qryInputResPage = new System.Windows.Forms.TabPage();
            this.InvoImpResDrogTipsLab = new System.Windows.Forms.Label();
            this.InvoImportQryTipsLab = new System.Windows.Forms.Label();
            this.qryInputRes_DGV = new System.Windows.Forms.DataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.EleInvoImpResDispCb = new System.Windows.Forms.CheckBox();
            this.InvoFileNameTb = new System.Windows.Forms.TextBox();
            this.InvoFileNameLab = new System.Windows.Forms.Label();
            this.qry_jsrq_tb = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.qry_ksrq_tb = new System.Windows.Forms.TextBox();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.qryInvoType_cb = new System.Windows.Forms.ComboBox();
            this.InvoInputStat_cb = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.qryInvoNo_tb = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.helpPage = new System.Windows.Forms.TabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel19 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.QqOnlineChatPb = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label31 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.wxgzh_pb = new System.Windows.Forms.PictureBox();
            this.WxPb = new System.Windows.Forms.PictureBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.MoreSettingPage = new System.Windows.Forms.TabPage();
            this.DbManagerGb = new System.Windows.Forms.GroupBox();
            this.label73 = new System.Windows.Forms.Label();
            this.UserDefXlsSeqNoCfgGb = new System.Windows.Forms.GroupBox();
            this.UserDefXlsSeqNoCfgNoteTb = new System.Windows.Forms.TextBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.ProdNameCb = new System.Windows.Forms.ComboBox();
            this.ProdClassCodeCb = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.ProdTypeCb = new System.Windows.Forms.ComboBox();
            this.label95 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.ProdTaxRateCb = new System.Windows.Forms.ComboBox();
            this.ProdPcsColCb = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.ProdCntCb = new System.Windows.Forms.ComboBox();
            this.label96 = new System.Windows.Forms.Label();
            this.ProdAmountCb = new System.Windows.Forms.ComboBox();
            this.label77 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.ProdPriceCb = new System.Windows.Forms.ComboBox();
            this.label78 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.BuyerNameColNoCb = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.BuyerTaxNoColNoCb = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.BuyerBankAcctColNoCb = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.BuyerAddrTelColNoCb = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.panel21 = new System.Windows.Forms.GroupBox();
            this.InvoOrderColNoCb = new System.Windows.Forms.ComboBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.InvoNoteColNoCb = new System.Windows.Forms.ComboBox();
            this.InvoFileOutWayGb = new System.Windows.Forms.GroupBox();
            this.FpLxXeTb = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.CurVerDisp_tssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.OpTipsLabTssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProcSetpTspb = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.UserProdCodeOpTips = new System.Windows.Forms.ToolStripStatusLabel();
            this.CurLoginUserEmailTssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.ImpTotalAmntTssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.GetProdCodeTimer = new System.Windows.Forms.Timer(this.components);
            this.CustomerCms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DelCustomerTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.ProdTaxCodeDgvQryTaxCodeTimer = new System.Windows.Forms.Timer(this.components);
            this.ProdTaxCodeCms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ProdTaxCodeDelTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.ChgSlvTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.SellerMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SellerDelTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.timer10 = new System.Windows.Forms.Timer(this.components);
            this.timer5 = new System.Windows.Forms.Timer(this.components);
            this.timer6 = new System.Windows.Forms.Timer(this.components);
            this.SoftSetPageQryTaxCodeTimer = new System.Windows.Forms.Timer(this.components);
            this.SoftSetPageQryTaxCodeByProdNameTimer = new System.Windows.Forms.Timer(this.components);
            this.TipsScrollTimer = new System.Windows.Forms.Timer(this.components);
            this.InvoImportResOpMunuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ViewInvoQrCodeTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.DelInvoResTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer11 = new System.Windows.Forms.Timer(this.components);
            this.timer12 = new System.Windows.Forms.Timer(this.components);
            this.SaveXlsFormatDlyTimer = new System.Windows.Forms.Timer(this.components);
            this.ChkUsbKeyTimer = new System.Windows.Forms.Timer(this.components);
            this.InvoListCellValChgDelayTimer = new System.Windows.Forms.Timer(this.components);
            this.BuyerListDgvCms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除选择ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GoodsListDgvCms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DelCurRowTsml = new System.Windows.Forms.ToolStripMenuItem();
            this.查找下一个问题行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ChkUserLoginStateTimer = new System.Windows.Forms.Timer(this.components);
            this.Conv2XmlBtn = new MyCtrls.ButtonAdvEx();
            this.ImportExcelFileBtn = new MyCtrls.ButtonAdvEx();
            this.OtherSetBtn = new MyCtrls.ButtonAdvEx();
            this.SgfpSettingBtn = new MyCtrls.ButtonAdvEx();
            this.InvoFileSavePathSet_btm = new MyCtrls.ButtonAdvEx();
            this.ChgImpResPathBtn = new MyCtrls.ButtonAdvEx();
            this.ChgInvoFileSaveBtn = new MyCtrls.ButtonAdvEx();
            this.slv_yhzc_btm = new MyCtrls.ButtonAdvEx();
            this.ProdCodeAndInvoLimtSetBtn = new MyCtrls.ButtonAdvEx();
            this.SplitProdAmntBtn = new MyCtrls.ButtonAdvEx();
            this.MoreSettingPageBtn = new MyCtrls.ButtonAdvEx();
            this.DownloadDefaultExcelBtn = new MyCtrls.ButtonAdvEx();
            this.gfxxgl_cx_btm = new MyCtrls.ButtonAdvEx();
            this.button15 = new MyCtrls.ButtonAdvEx();
            this.button52 = new MyCtrls.ButtonAdvEx();
            this.button1 = new MyCtrls.ButtonAdvEx();
            this.button53 = new MyCtrls.ButtonAdvEx();
            this.button54 = new MyCtrls.ButtonAdvEx();
            this.DelAllProdCodeBtn = new MyCtrls.ButtonAdvEx();
            this.ClearProdTaxCodeQryRes = new MyCtrls.ButtonAdvEx();
            this.AddProdTaxCodeBtn = new MyCtrls.ButtonAdvEx();
            this.QryProdTaxCodeBtn = new MyCtrls.ButtonAdvEx();
            this.button56 = new MyCtrls.ButtonAdvEx();
            this.ImportProdsCodeBtn = new MyCtrls.ButtonAdvEx();
            this.QrySellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.OutputSellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.ImportSellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.DelSellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.ClearSellerQryResBtn = new MyCtrls.ButtonAdvEx();
            this.AddSellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.ViewEleInvoImpResAutoChkBtn = new MyCtrls.ButtonAdvEx();
            this.ClearQryInputRes_btm = new MyCtrls.ButtonAdvEx();
            this.DelRecBtn = new MyCtrls.ButtonAdvEx();
            this.ExportInputRes_btm = new MyCtrls.ButtonAdvEx();
            this.rdInputResFile_btm = new MyCtrls.ButtonAdvEx();
            this.qryInputRes_btm = new MyCtrls.ButtonAdvEx();
            this.CheckUpdateBtn = new MyCtrls.ButtonAdvEx();
            this.SysCfgBakBtn = new MyCtrls.ButtonAdvEx();
            this.BakupDbBtn = new MyCtrls.ButtonAdvEx();
            this.SysCfgRestoreBtn = new MyCtrls.ButtonAdvEx();
            this.RecoveryDbBtn = new MyCtrls.ButtonAdvEx();
            this.SaveXlsSeqSettingBtn = new MyCtrls.ButtonAdvEx();
            this.FpLxXeSetBtn = new MyCtrls.ButtonAdvEx();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.ConvPage.SuspendLayout();
            this.FootPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpqd_PreviewDGV)).BeginInit();
            this.DispSelBuyerGoogsListTipPanel.SuspendLayout();
            this.ChildFootPanel.SuspendLayout();
            this.HomePageSettingGb.SuspendLayout();
            this.panel12.SuspendLayout();
            this.TaxCodeAndInvoAmntLimtSetGb.SuspendLayout();
            this.IncTaxImpXlsSetGb.SuspendLayout();
            this.PersonSetGb.SuspendLayout();
            this.XsfOrGmfXxGb.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerListDgv)).BeginInit();
            this.DispSelBuyerListTipPanel.SuspendLayout();
            this.SelInvoTypeDispPanel.SuspendLayout();
            this.TipsPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoticeTipsPb)).BeginInit();
            this.SoftSetPage.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.SgfpSettingGb.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.SlvSetPanel.SuspendLayout();
            this.panel8.SuspendLayout();
            this.DefaultProdCodeGb.SuspendLayout();
            this.SplitSingleProdPriceOvLimitGb.SuspendLayout();
            this.panel14.SuspendLayout();
            this.InvoImpTempSelGb.SuspendLayout();
            this.InvoListModeSelGb.SuspendLayout();
            this.DzfplxRedOrBlueGb.SuspendLayout();
            this.DzfpHsbzGb.SuspendLayout();
            this.SgbzSelGb.SuspendLayout();
            this.FplxSelGb.SuspendLayout();
            this.BuyerInfoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerDgv)).BeginInit();
            this.panel18.SuspendLayout();
            this.spbmPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProdTaxCodeDgv)).BeginInit();
            this.QryInvoResDispDgvOpPanel.SuspendLayout();
            this.GoodsTaxCodeHeaderPanel.SuspendLayout();
            this.SellerInfoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SellerInfoDgv)).BeginInit();
            this.panel7.SuspendLayout();
            this.qryInputResPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qryInputRes_DGV)).BeginInit();
            this.panel4.SuspendLayout();
            this.helpPage.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel19.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QqOnlineChatPb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxgzh_pb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WxPb)).BeginInit();
            this.MoreSettingPage.SuspendLayout();
            this.DbManagerGb.SuspendLayout();
            this.UserDefXlsSeqNoCfgGb.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.panel21.SuspendLayout();
            this.InvoFileOutWayGb.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.CustomerCms.SuspendLayout();
            this.ProdTaxCodeCms.SuspendLayout();
            this.SellerMenuStrip.SuspendLayout();
            this.InvoImportResOpMunuStrip.SuspendLayout();
            this.BuyerListDgvCms.SuspendLayout();
            this.GoodsListDgvCms.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1238, 845);
            this.panel1.TabIndex = 9;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.tabControl1);
            this.panel6.Controls.Add(this.statusStrip1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Margin = new System.Windows.Forms.Padding(2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1238, 845);
            this.panel6.TabIndex = 11;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.ConvPage);
            this.tabControl1.Controls.Add(this.SoftSetPage);
            this.tabControl1.Controls.Add(this.BuyerInfoPage);
            this.tabControl1.Controls.Add(this.spbmPage);
            this.tabControl1.Controls.Add(this.SellerInfoPage);
            this.tabControl1.Controls.Add(this.qryInputResPage);
            this.tabControl1.Controls.Add(this.helpPage);
            this.tabControl1.Controls.Add(this.MoreSettingPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.ItemSize = new System.Drawing.Size(54, 30);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1238, 819);
            this.tabControl1.TabIndex = 10;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // ConvPage
            // 
            this.ConvPage.BackColor = System.Drawing.Color.White;
            this.ConvPage.Controls.Add(this.FootPanel);
            this.ConvPage.Controls.Add(this.HeaderPanel);
            this.ConvPage.Controls.Add(this.TipsPanel);
            this.ConvPage.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ConvPage.Location = new System.Drawing.Point(4, 34);
            this.ConvPage.Name = "ConvPage";
            this.ConvPage.Padding = new System.Windows.Forms.Padding(3);
            this.ConvPage.Size = new System.Drawing.Size(1230, 781);
            this.ConvPage.TabIndex = 9;
            this.ConvPage.Text = "主 页 ";
            // 
            // FootPanel
            // 
            this.FootPanel.BackColor = System.Drawing.Color.White;
            this.FootPanel.Controls.Add(this.SlvSelCb);
            this.FootPanel.Controls.Add(this.fpqd_PreviewDGV);
            this.FootPanel.Controls.Add(this.DispSelBuyerGoogsListTipPanel);
            this.FootPanel.Controls.Add(this.ChildFootPanel);
            this.FootPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FootPanel.Location = new System.Drawing.Point(3, 357);
            this.FootPanel.Name = "FootPanel";
            this.FootPanel.Size = new System.Drawing.Size(1224, 394);
            this.FootPanel.TabIndex = 38;
            // 
            // SlvSelCb
            // 
            this.SlvSelCb.BackColor = System.Drawing.Color.White;
            this.SlvSelCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SlvSelCb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SlvSelCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SlvSelCb.FormattingEnabled = true;
            this.SlvSelCb.Items.AddRange(new object[] {
            "0",
            "0.01",
            "0.02",
            "0.03",
            "0.04",
            "0.05",
            "0.06",
            "0.07",
            "0.08",
            "0.09",
            "0.10",
            "0.11",
            "0.12",
            "0.13",
            "0.14",
            "0.15",
            "0.16",
            "0.17",
            "0.18",
            "0.19",
            "免税",
            "不征税",
            "普通零税率"});
            this.SlvSelCb.Location = new System.Drawing.Point(5, 39);
            this.SlvSelCb.Name = "SlvSelCb";
            this.SlvSelCb.Size = new System.Drawing.Size(116, 23);
            this.SlvSelCb.TabIndex = 37;
            this.SlvSelCb.Visible = false;
            this.SlvSelCb.SelectionChangeCommitted += new System.EventHandler(this.SlvSelCb_SelectionChangeCommitted);
            this.SlvSelCb.Leave += new System.EventHandler(this.SlvSelCb_Leave);
            // 
            // fpqd_PreviewDGV
            // 
            this.fpqd_PreviewDGV.AllowUserToAddRows = false;
            this.fpqd_PreviewDGV.AllowUserToDeleteRows = false;
            this.fpqd_PreviewDGV.AllowUserToResizeRows = false;
            this.fpqd_PreviewDGV.BackgroundColor = System.Drawing.Color.White;
            this.fpqd_PreviewDGV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.fpqd_PreviewDGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.fpqd_PreviewDGV.ColumnHeadersHeight = 28;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.fpqd_PreviewDGV.DefaultCellStyle = dataGridViewCellStyle2;
            this.fpqd_PreviewDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpqd_PreviewDGV.EnableHeadersVisualStyles = false;
            this.fpqd_PreviewDGV.GridColor = System.Drawing.Color.DimGray;
            this.fpqd_PreviewDGV.Location = new System.Drawing.Point(0, 39);
            this.fpqd_PreviewDGV.Margin = new System.Windows.Forms.Padding(2);
            this.fpqd_PreviewDGV.Name = "fpqd_PreviewDGV";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.fpqd_PreviewDGV.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.fpqd_PreviewDGV.RowTemplate.Height = 27;
            this.fpqd_PreviewDGV.Size = new System.Drawing.Size(1224, 199);
            this.fpqd_PreviewDGV.TabIndex = 0;
            this.fpqd_PreviewDGV.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.fpqd_PreviewDGV_CellBeginEdit);
            this.fpqd_PreviewDGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.fpqd_PreviewDGV_CellEndEdit);
            this.fpqd_PreviewDGV.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.fpqd_PreviewDGV_EditingControlShowing);
            this.fpqd_PreviewDGV.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.fpqd_PreviewDGV_RowContextMenuStripNeeded);
            this.fpqd_PreviewDGV.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.fpqd_PreviewDGV_RowStateChanged);
            this.fpqd_PreviewDGV.SelectionChanged += new System.EventHandler(this.fpqd_PreviewDGV_SelectionChanged);
            // 
            // DispSelBuyerGoogsListTipPanel
            // 
            this.DispSelBuyerGoogsListTipPanel.BackColor = System.Drawing.Color.White;
            this.DispSelBuyerGoogsListTipPanel.Controls.Add(this.GfOrXfListContentTileLab);
            this.DispSelBuyerGoogsListTipPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DispSelBuyerGoogsListTipPanel.Location = new System.Drawing.Point(0, 0);
            this.DispSelBuyerGoogsListTipPanel.Name = "DispSelBuyerGoogsListTipPanel";
            this.DispSelBuyerGoogsListTipPanel.Size = new System.Drawing.Size(1224, 39);
            this.DispSelBuyerGoogsListTipPanel.TabIndex = 15;
            // 
            // GfOrXfListContentTileLab
            // 
            this.GfOrXfListContentTileLab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom))));
            this.GfOrXfListContentTileLab.AutoSize = true;
            this.GfOrXfListContentTileLab.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.GfOrXfListContentTileLab.Location = new System.Drawing.Point(514, 6);
            this.GfOrXfListContentTileLab.Name = "GfOrXfListContentTileLab";
            this.GfOrXfListContentTileLab.Size = new System.Drawing.Size(197, 23);
            this.GfOrXfListContentTileLab.TabIndex = 14;
            this.GfOrXfListContentTileLab.Text = "已选发票的销货清单明细";
            // 
            // ChildFootPanel
            // 
            this.ChildFootPanel.BackColor = System.Drawing.Color.White;
            this.ChildFootPanel.Controls.Add(this.HomePageSettingGb);
            this.ChildFootPanel.Controls.Add(this.XsfOrGmfXxGb);
            this.ChildFootPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ChildFootPanel.Location = new System.Drawing.Point(0, 238);
            this.ChildFootPanel.Name = "ChildFootPanel";
            this.ChildFootPanel.Size = new System.Drawing.Size(1224, 156);
            this.ChildFootPanel.TabIndex = 36;
            // 
            // HomePageSettingGb
            // 
            this.HomePageSettingGb.Controls.Add(this.panel12);
            this.HomePageSettingGb.Controls.Add(this.PersonSetGb);
            this.HomePageSettingGb.Dock = System.Windows.Forms.DockStyle.Right;
            this.HomePageSettingGb.Location = new System.Drawing.Point(699, 0);
            this.HomePageSettingGb.Name = "HomePageSettingGb";
            this.HomePageSettingGb.Size = new System.Drawing.Size(525, 156);
            this.HomePageSettingGb.TabIndex = 36;
            this.HomePageSettingGb.TabStop = false;
            this.HomePageSettingGb.Text = "选项设定";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.TaxCodeAndInvoAmntLimtSetGb);
            this.panel12.Controls.Add(this.IncTaxImpXlsSetGb);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(3, 23);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(519, 89);
            this.panel12.TabIndex = 53;
            // 
            // TaxCodeAndInvoAmntLimtSetGb
            // 
            this.TaxCodeAndInvoAmntLimtSetGb.Controls.Add(this.bmbbhSdffLinkLab);
            this.TaxCodeAndInvoAmntLimtSetGb.Controls.Add(this.FpxeValTb);
            this.TaxCodeAndInvoAmntLimtSetGb.Controls.Add(this.FpXeMcCb);
            this.TaxCodeAndInvoAmntLimtSetGb.Controls.Add(this.label38);
            this.TaxCodeAndInvoAmntLimtSetGb.Controls.Add(this.label76);
            this.TaxCodeAndInvoAmntLimtSetGb.Controls.Add(this.label26);
            this.TaxCodeAndInvoAmntLimtSetGb.Controls.Add(this.BmbbhTb);
            this.TaxCodeAndInvoAmntLimtSetGb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TaxCodeAndInvoAmntLimtSetGb.Location = new System.Drawing.Point(155, 0);
            this.TaxCodeAndInvoAmntLimtSetGb.Name = "TaxCodeAndInvoAmntLimtSetGb";
            this.TaxCodeAndInvoAmntLimtSetGb.Size = new System.Drawing.Size(364, 89);
            this.TaxCodeAndInvoAmntLimtSetGb.TabIndex = 51;
            this.TaxCodeAndInvoAmntLimtSetGb.TabStop = false;
            this.TaxCodeAndInvoAmntLimtSetGb.Text = "税收编码版本号与发票限额";
            // 
            // bmbbhSdffLinkLab
            // 
            this.bmbbhSdffLinkLab.AutoSize = true;
            this.bmbbhSdffLinkLab.Location = new System.Drawing.Point(289, 29);
            this.bmbbhSdffLinkLab.Name = "bmbbhSdffLinkLab";
            this.bmbbhSdffLinkLab.Size = new System.Drawing.Size(69, 20);
            this.bmbbhSdffLinkLab.TabIndex = 1;
            this.bmbbhSdffLinkLab.TabStop = true;
            this.bmbbhSdffLinkLab.Text = "设定方法";
            this.bmbbhSdffLinkLab.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bmbbhSdff_LinkLab_LinkClicked);
            // 
            // FpxeValTb
            // 
            this.FpxeValTb.BackColor = System.Drawing.Color.White;
            this.FpxeValTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FpxeValTb.Location = new System.Drawing.Point(186, 55);
            this.FpxeValTb.Name = "FpxeValTb";
            this.FpxeValTb.Size = new System.Drawing.Size(98, 25);
            this.FpxeValTb.TabIndex = 4;
            this.FpxeValTb.TextChanged += new System.EventHandler(this.FpxeValTb_TextChanged);
            this.FpxeValTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FpxeValTb_KeyPress);
            // 
            // FpXeMcCb
            // 
            this.FpXeMcCb.BackColor = System.Drawing.Color.White;
            this.FpXeMcCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FpXeMcCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FpXeMcCb.FormattingEnabled = true;
            this.FpXeMcCb.Location = new System.Drawing.Point(85, 56);
            this.FpXeMcCb.Name = "FpXeMcCb";
            this.FpXeMcCb.Size = new System.Drawing.Size(95, 23);
            this.FpXeMcCb.TabIndex = 3;
            this.FpXeMcCb.SelectionChangeCommitted += new System.EventHandler(this.FpXeMcCb_SelectionChangeCommitted);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label38.ForeColor = System.Drawing.Color.Black;
            this.label38.Location = new System.Drawing.Point(5, 29);
            this.label38.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(148, 20);
            this.label38.TabIndex = 0;
            this.label38.Text = "税收分类编码版本号:";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label76.ForeColor = System.Drawing.Color.Red;
            this.label76.Location = new System.Drawing.Point(289, 57);
            this.label76.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(64, 20);
            this.label76.TabIndex = 49;
            this.label76.Text = "(不含税)";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label26.Location = new System.Drawing.Point(6, 57);
            this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(73, 20);
            this.label26.TabIndex = 3;
            this.label26.Text = "发票限额:";
            // 
            // BmbbhTb
            // 
            this.BmbbhTb.BackColor = System.Drawing.Color.White;
            this.BmbbhTb.Font = new System.Drawing.Font("宋体", 9F);
            this.BmbbhTb.Location = new System.Drawing.Point(159, 27);
            this.BmbbhTb.Margin = new System.Windows.Forms.Padding(2);
            this.BmbbhTb.Name = "BmbbhTb";
            this.BmbbhTb.Size = new System.Drawing.Size(125, 25);
            this.BmbbhTb.TabIndex = 2;
            this.BmbbhTb.TextChanged += new System.EventHandler(this.bmbbh_tb_TextChanged);
            // 
            // IncTaxImpXlsSetGb
            // 
            this.IncTaxImpXlsSetGb.Controls.Add(this.NoHasTaxInputExcelRb);
            this.IncTaxImpXlsSetGb.Controls.Add(this.HasTaxInputExcelRb);
            this.IncTaxImpXlsSetGb.Dock = System.Windows.Forms.DockStyle.Left;
            this.IncTaxImpXlsSetGb.Location = new System.Drawing.Point(0, 0);
            this.IncTaxImpXlsSetGb.Name = "IncTaxImpXlsSetGb";
            this.IncTaxImpXlsSetGb.Size = new System.Drawing.Size(155, 89);
            this.IncTaxImpXlsSetGb.TabIndex = 51;
            this.IncTaxImpXlsSetGb.TabStop = false;
            this.IncTaxImpXlsSetGb.Text = "Excel模板价格选项";
            // 
            // NoHasTaxInputExcelRb
            // 
            this.NoHasTaxInputExcelRb.AutoSize = true;
            this.NoHasTaxInputExcelRb.Location = new System.Drawing.Point(10, 54);
            this.NoHasTaxInputExcelRb.Name = "NoHasTaxInputExcelRb";
            this.NoHasTaxInputExcelRb.Size = new System.Drawing.Size(120, 24);
            this.NoHasTaxInputExcelRb.TabIndex = 1;
            this.NoHasTaxInputExcelRb.Text = "以未税价导入";
            this.NoHasTaxInputExcelRb.UseVisualStyleBackColor = true;
            this.NoHasTaxInputExcelRb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NoHasTaxInputExcelRb_MouseClick);
            // 
            // HasTaxInputExcelRb
            // 
            this.HasTaxInputExcelRb.AutoSize = true;
            this.HasTaxInputExcelRb.Checked = true;
            this.HasTaxInputExcelRb.Location = new System.Drawing.Point(10, 26);
            this.HasTaxInputExcelRb.Name = "HasTaxInputExcelRb";
            this.HasTaxInputExcelRb.Size = new System.Drawing.Size(120, 24);
            this.HasTaxInputExcelRb.TabIndex = 2;
            this.HasTaxInputExcelRb.TabStop = true;
            this.HasTaxInputExcelRb.Text = "以含税价导入";
            this.HasTaxInputExcelRb.UseVisualStyleBackColor = true;
            this.HasTaxInputExcelRb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HasTaxInputExcelRb_MouseClick);
            // 
            // PersonSetGb
            // 
            this.PersonSetGb.Controls.Add(this.skr_output_tb);
            this.PersonSetGb.Controls.Add(this.label44);
            this.PersonSetGb.Controls.Add(this.label8);
            this.PersonSetGb.Controls.Add(this.kpr_output_tb);
            this.PersonSetGb.Controls.Add(this.label7);
            this.PersonSetGb.Controls.Add(this.fhr_output_tb);
            this.PersonSetGb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PersonSetGb.Location = new System.Drawing.Point(3, 112);
            this.PersonSetGb.Name = "PersonSetGb";
            this.PersonSetGb.Size = new System.Drawing.Size(519, 41);
            this.PersonSetGb.TabIndex = 52;
            // 
            // skr_output_tb
            // 
            this.skr_output_tb.BackColor = System.Drawing.Color.White;
            this.skr_output_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skr_output_tb.Location = new System.Drawing.Point(79, 6);
            this.skr_output_tb.Margin = new System.Windows.Forms.Padding(2);
            this.skr_output_tb.Name = "skr_output_tb";
            this.skr_output_tb.ReadOnly = true;
            this.skr_output_tb.Size = new System.Drawing.Size(76, 25);
            this.skr_output_tb.TabIndex = 0;
            this.skr_output_tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skr_tb_KeyPress);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(334, 8);
            this.label44.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(58, 20);
            this.label44.TabIndex = 2;
            this.label44.Text = "开票人:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(177, 8);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 20);
            this.label8.TabIndex = 1;
            this.label8.Text = "复核人:";
            // 
            // kpr_output_tb
            // 
            this.kpr_output_tb.BackColor = System.Drawing.Color.White;
            this.kpr_output_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.kpr_output_tb.Location = new System.Drawing.Point(399, 6);
            this.kpr_output_tb.Margin = new System.Windows.Forms.Padding(2);
            this.kpr_output_tb.Name = "kpr_output_tb";
            this.kpr_output_tb.ReadOnly = true;
            this.kpr_output_tb.Size = new System.Drawing.Size(76, 25);
            this.kpr_output_tb.TabIndex = 24;
            this.kpr_output_tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.kpr_output_tb_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 8);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 20);
            this.label7.TabIndex = 26;
            this.label7.Text = "收款人:";
            // 
            // fhr_output_tb
            // 
            this.fhr_output_tb.BackColor = System.Drawing.Color.White;
            this.fhr_output_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fhr_output_tb.Location = new System.Drawing.Point(241, 6);
            this.fhr_output_tb.Margin = new System.Windows.Forms.Padding(2);
            this.fhr_output_tb.Name = "fhr_output_tb";
            this.fhr_output_tb.ReadOnly = true;
            this.fhr_output_tb.Size = new System.Drawing.Size(76, 25);
            this.fhr_output_tb.TabIndex = 24;
            this.fhr_output_tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fhr_tb_KeyPress);
            // 
            // XsfOrGmfXxGb
            // 
            this.XsfOrGmfXxGb.BackColor = System.Drawing.Color.White;
            this.XsfOrGmfXxGb.Controls.Add(this.xfyhzhOutputCb);
            this.XsfOrGmfXxGb.Controls.Add(this.label12);
            this.XsfOrGmfXxGb.Controls.Add(this.xfshOutputTb);
            this.XsfOrGmfXxGb.Controls.Add(this.label24);
            this.XsfOrGmfXxGb.Controls.Add(this.label42);
            this.XsfOrGmfXxGb.Controls.Add(this.xfmcOuputTb);
            this.XsfOrGmfXxGb.Controls.Add(this.label43);
            this.XsfOrGmfXxGb.Controls.Add(this.XfdzdhOutputTb);
            this.XsfOrGmfXxGb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.XsfOrGmfXxGb.Location = new System.Drawing.Point(0, 0);
            this.XsfOrGmfXxGb.Name = "XsfOrGmfXxGb";
            this.XsfOrGmfXxGb.Size = new System.Drawing.Size(1224, 156);
            this.XsfOrGmfXxGb.TabIndex = 35;
            this.XsfOrGmfXxGb.TabStop = false;
            this.XsfOrGmfXxGb.Text = "开票方信息";
            // 
            // xfyhzhOutputCb
            // 
            this.xfyhzhOutputCb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.xfyhzhOutputCb.FormattingEnabled = true;
            this.xfyhzhOutputCb.Location = new System.Drawing.Point(112, 119);
            this.xfyhzhOutputCb.Name = "xfyhzhOutputCb";
            this.xfyhzhOutputCb.Size = new System.Drawing.Size(580, 28);
            this.xfyhzhOutputCb.TabIndex = 3;
            this.xfyhzhOutputCb.SelectionChangeCommitted += new System.EventHandler(this.xfyhzhOutputCb_SelectionChangeCommitted);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label12.Location = new System.Drawing.Point(2, 30);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(103, 20);
            this.label12.TabIndex = 12;
            this.label12.Text = "开票单位名称:";
            // 
            // xfshOutputTb
            // 
            this.xfshOutputTb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.xfshOutputTb.BackColor = System.Drawing.Color.White;
            this.xfshOutputTb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xfshOutputTb.Location = new System.Drawing.Point(112, 58);
            this.xfshOutputTb.Margin = new System.Windows.Forms.Padding(2);
            this.xfshOutputTb.Name = "xfshOutputTb";
            this.xfshOutputTb.ReadOnly = true;
            this.xfshOutputTb.Size = new System.Drawing.Size(580, 27);
            this.xfshOutputTb.TabIndex = 1;
            this.xfshOutputTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xfsh_output_tb_KeyPress);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(2, 61);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(103, 20);
            this.label24.TabIndex = 32;
            this.label24.Text = "纳税人识别号:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(9, 92);
            this.label42.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(96, 20);
            this.label42.TabIndex = 30;
            this.label42.Text = "地 址、电 话:";
            // 
            // xfmcOuputTb
            // 
            this.xfmcOuputTb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.xfmcOuputTb.BackColor = System.Drawing.Color.White;
            this.xfmcOuputTb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xfmcOuputTb.FormattingEnabled = true;
            this.xfmcOuputTb.Location = new System.Drawing.Point(112, 26);
            this.xfmcOuputTb.Name = "xfmcOuputTb";
            this.xfmcOuputTb.Size = new System.Drawing.Size(580, 28);
            this.xfmcOuputTb.TabIndex = 0;
            this.xfmcOuputTb.SelectionChangeCommitted += new System.EventHandler(this.xfmcOuputTb_SelectionChangeCommitted);
            this.xfmcOuputTb.KeyUp += new System.Windows.Forms.KeyEventHandler(this.xfmcOuputTb_KeyUp);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(2, 123);
            this.label43.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(103, 20);
            this.label43.TabIndex = 29;
            this.label43.Text = "开户行及账号:";
            // 
            // XfdzdhOutputTb
            // 
            this.XfdzdhOutputTb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.XfdzdhOutputTb.BackColor = System.Drawing.Color.White;
            this.XfdzdhOutputTb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.XfdzdhOutputTb.Location = new System.Drawing.Point(112, 89);
            this.XfdzdhOutputTb.Margin = new System.Windows.Forms.Padding(2);
            this.XfdzdhOutputTb.Name = "XfdzdhOutputTb";
            this.XfdzdhOutputTb.ReadOnly = true;
            this.XfdzdhOutputTb.Size = new System.Drawing.Size(580, 27);
            this.XfdzdhOutputTb.TabIndex = 2;
            this.XfdzdhOutputTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xfdzdh_output_tb_KeyPress);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.HeaderPanel.Controls.Add(this.InvoListDragTipLab);
            this.HeaderPanel.Controls.Add(this.BuyerListDgv);
            this.HeaderPanel.Controls.Add(this.DispSelBuyerListTipPanel);
            this.HeaderPanel.Controls.Add(this.SelInvoTypeDispPanel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(3, 3);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(1224, 354);
            this.HeaderPanel.TabIndex = 15;
            // 
            // InvoListDragTipLab
            // 
            this.InvoListDragTipLab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.InvoListDragTipLab.AutoSize = true;
            this.InvoListDragTipLab.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.InvoListDragTipLab.ForeColor = System.Drawing.Color.SkyBlue;
            this.InvoListDragTipLab.Location = new System.Drawing.Point(476, 230);
            this.InvoListDragTipLab.Name = "InvoListDragTipLab";
            this.InvoListDragTipLab.Size = new System.Drawing.Size(332, 20);
            this.InvoListDragTipLab.TabIndex = 27;
            this.InvoListDragTipLab.Text = "将Excel模版文件（xls、xlsx）拖到这里自动导入";
            // 
            // BuyerListDgv
            // 
            this.BuyerListDgv.AllowUserToAddRows = false;
            this.BuyerListDgv.AllowUserToDeleteRows = false;
            this.BuyerListDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.BuyerListDgv.BackgroundColor = System.Drawing.Color.White;
            this.BuyerListDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.BuyerListDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.BuyerListDgv.ColumnHeadersHeight = 28;
            this.BuyerListDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.BuyerListDgv.DefaultCellStyle = dataGridViewCellStyle5;
            this.BuyerListDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BuyerListDgv.EnableHeadersVisualStyles = false;
            this.BuyerListDgv.GridColor = System.Drawing.Color.DimGray;
            this.BuyerListDgv.Location = new System.Drawing.Point(0, 83);
            this.BuyerListDgv.Margin = new System.Windows.Forms.Padding(2);
            this.BuyerListDgv.Name = "BuyerListDgv";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.BuyerListDgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.BuyerListDgv.RowTemplate.Height = 27;
            this.BuyerListDgv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.BuyerListDgv.Size = new System.Drawing.Size(1224, 271);
            this.BuyerListDgv.TabIndex = 1;
            this.BuyerListDgv.DataSourceChanged += new System.EventHandler(this.BuyerListDgv_DataSourceChanged);
            this.BuyerListDgv.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.gfxxYl_DGV_RowContextMenuStripNeeded);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }

        #endregion
    }
}
