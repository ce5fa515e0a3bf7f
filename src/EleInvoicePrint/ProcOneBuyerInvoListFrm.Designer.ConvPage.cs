using System.Windows.Forms;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        #region 组件初始化
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcOneBuyerInvoListFrm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.MainTabCtrl = new System.Windows.Forms.TabControl();
            this.ConvPage = new System.Windows.Forms.TabPage();
            this.InvoListDipPanel = new System.Windows.Forms.Panel();
            this.InvoListDragTipLab = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.SlvSelCb = new System.Windows.Forms.ComboBox();
            this.InvoProdListPrevDgv = new System.Windows.Forms.DataGridView();
            this.TotalAmntDispPanel = new System.Windows.Forms.Panel();
            this.bmbbhSdff_LinkLab = new System.Windows.Forms.LinkLabel();
            this.BmbbhTb = new System.Windows.Forms.TextBox();
            this.InHsHj_tb = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.InSeHj_tb = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.InBhsHj_tb = new System.Windows.Forms.TextBox();
            this.InvoFootInfoPanel = new System.Windows.Forms.Panel();
            this.InvoOperDispPaenl = new System.Windows.Forms.Panel();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.FpXeMcCb = new System.Windows.Forms.ComboBox();
            this.skr_output_tb = new System.Windows.Forms.TextBox();
            this.FpxeValTb = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.kpr_output_tb = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.fhr_output_tb = new System.Windows.Forms.TextBox();
            this.TipsPanel = new System.Windows.Forms.Panel();
            this.panel28 = new System.Windows.Forms.Panel();
            this.NoticeTipsPb = new System.Windows.Forms.PictureBox();
            this.TipsLabel = new System.Windows.Forms.Label();
            this.SellerAllInfoDispGb = new System.Windows.Forms.GroupBox();
            this.InvoNoteTb = new System.Windows.Forms.TextBox();
            this.SellerDipTipsLab = new System.Windows.Forms.Label();
            this.InvoNoteDispGb = new System.Windows.Forms.GroupBox();
            this.InvoNoteDispLab = new System.Windows.Forms.Label();
            this.SellerInvoGb = new System.Windows.Forms.GroupBox();
            this.SellerNameLab = new System.Windows.Forms.Label();
            this.SellerTaxNoLab = new System.Windows.Forms.Label();
            this.SellerBakAcctOutputTb = new System.Windows.Forms.TextBox();
            this.SellerAddrLab = new System.Windows.Forms.Label();
            this.SellerBankLab = new System.Windows.Forms.Label();
            this.SellerAddrTelOutputTb = new System.Windows.Forms.TextBox();
            this.xfmcOuputTb = new System.Windows.Forms.ComboBox();
            this.SellerTaxNoOutputTb = new System.Windows.Forms.TextBox();
            this.InvoHeaderPanel = new System.Windows.Forms.Panel();
            this.SgbzLab = new System.Windows.Forms.Label();
            this.InvoSysDispLab = new System.Windows.Forms.Label();
            this.fplx_label = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.FplxGb = new System.Windows.Forms.GroupBox();
            this.zzs_dzfp = new System.Windows.Forms.RadioButton();
            this.zzs_zzfp = new System.Windows.Forms.RadioButton();
            this.StopChkListBtn = new MyCtrls.ButtonAdvEx();
            this.DeleInvoListRowBtn = new MyCtrls.ButtonAdvEx();
            this.AddInvoListRowBtn = new MyCtrls.ButtonAdvEx();
            this.Conv2XmlBtn = new MyCtrls.ButtonAdvEx();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.NoTaxImpExcelRb = new System.Windows.Forms.RadioButton();
            this.IncTaxImpExcelRb = new System.Windows.Forms.RadioButton();
            this.RetryChkListBtn = new MyCtrls.ButtonAdvEx();
            this.ImportExcelFileBtn = new MyCtrls.ButtonAdvEx();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gfsh_output_tb = new System.Windows.Forms.TextBox();
            this.gfjp_output_tb = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.gfmc_output_cb = new System.Windows.Forms.ComboBox();
            this.gfyhzh_ouput_tb = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.gfdzdh_output_tb = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.kp_setPage = new System.Windows.Forms.TabPage();
            this.panel14 = new System.Windows.Forms.Panel();
            this.linkLabel7 = new System.Windows.Forms.LinkLabel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.EleInvoImpResViewGb = new System.Windows.Forms.GroupBox();
            this.ViewEleInvoImpResBtn = new MyCtrls.ButtonAdvEx();
            this.ViewEleInvoImpResAutoChkBtn = new MyCtrls.ButtonAdvEx();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.InvoSysSelCb = new System.Windows.Forms.ComboBox();
            this.ExportInvoFormatSelGb = new System.Windows.Forms.GroupBox();
            this.SelExcelFormatRb = new System.Windows.Forms.RadioButton();
            this.SelXmlFormatRb = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.SelNoListRb = new System.Windows.Forms.RadioButton();
            this.SelListRb = new System.Windows.Forms.RadioButton();
            this.InvoListModeSelGb = new System.Windows.Forms.GroupBox();
            this.SelInvoLimtRb = new System.Windows.Forms.RadioButton();
            this.SelExcelSeqRb = new System.Windows.Forms.RadioButton();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.InvoFileAddCustNameCb = new System.Windows.Forms.CheckBox();
            this.JumpOilCodeTaxTipCb = new System.Windows.Forms.CheckBox();
            this.ProdCntMultiPriceAndAmntMistakeCb = new System.Windows.Forms.ComboBox();
            this.label69 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.AllowProdPriceNullCb = new System.Windows.Forms.CheckBox();
            this.AllowProdCntNullCb = new System.Windows.Forms.CheckBox();
            this.EleInvoImpResDispCb = new System.Windows.Forms.CheckBox();
            this.EleListCanOv2kCb = new System.Windows.Forms.CheckBox();
            this.SkipGoodsInfoLenChkCb = new System.Windows.Forms.CheckBox();
            this.SgfpCb = new System.Windows.Forms.CheckBox();
            this.ProdAmntForce2DecPointCb = new System.Windows.Forms.CheckBox();
            this.MultiXmlFileCb = new System.Windows.Forms.CheckBox();
            this.ChkPersonInfo_cb = new System.Windows.Forms.CheckBox();
            this.OtherSettingBtn = new MyCtrls.ButtonAdvEx();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.label74 = new System.Windows.Forms.Label();
            this.ImpResPathTb = new System.Windows.Forms.TextBox();
            this.ImpResPathLab = new System.Windows.Forms.Label();
            this.ChgImpResPathBtn = new MyCtrls.ButtonAdvEx();
            this.InvoFileSavePath_tb = new System.Windows.Forms.TextBox();
            this.SelCreateNewInvoFile_cb = new System.Windows.Forms.CheckBox();
            this.InvoFileSavePathSet_btm = new MyCtrls.ButtonAdvEx();
            this.ChgInvoFileSaveBtn = new MyCtrls.ButtonAdvEx();
            this.label63 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.slv_yhzc_Panel = new System.Windows.Forms.Panel();
            this.SfsyyhzcChkb = new System.Windows.Forms.CheckBox();
            this.YyhzclxComb = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.SoftSelSlv_cb = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.lsvbs_cb = new System.Windows.Forms.ComboBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.SelSingleSlv_cb = new System.Windows.Forms.CheckBox();
            this.slv_yhzc_btm = new MyCtrls.ButtonAdvEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Ssflmc_lb = new System.Windows.Forms.TextBox();
            this.SelDefaultProdCode_cb = new System.Windows.Forms.CheckBox();
            this.button11 = new MyCtrls.ButtonAdvEx();
            this.DefaultProdCode_tb = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.AllowChgProdPriceCb = new System.Windows.Forms.CheckBox();
            this.GoogsCntDotCntCb = new System.Windows.Forms.ComboBox();
            this.AllowSlpitGoodsCntCb = new System.Windows.Forms.CheckBox();
            this.EnSplitSingleProdPriceOvLimitCb = new System.Windows.Forms.CheckBox();
            this.button9 = new MyCtrls.ButtonAdvEx();
            this.label36 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.UserXlsFormatSettingGb = new System.Windows.Forms.GroupBox();
            this.ColNoCB_ssflbm = new System.Windows.Forms.ComboBox();
            this.ColNoCB_slv = new System.Windows.Forms.ComboBox();
            this.label95 = new System.Windows.Forms.Label();
            this.ColNoCB_je = new System.Windows.Forms.ComboBox();
            this.ColNoCB_dj = new System.Windows.Forms.ComboBox();
            this.ColNoCB_sl = new System.Windows.Forms.ComboBox();
            this.ColNoCB_dw = new System.Windows.Forms.ComboBox();
            this.ColNoCB_ggxh = new System.Windows.Forms.ComboBox();
            this.ColNoCB_spmc = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.button10 = new MyCtrls.ButtonAdvEx();
            this.SelDefaultExcelType = new System.Windows.Forms.RadioButton();
            this.SelUserExcelType = new System.Windows.Forms.RadioButton();
            this.buyerMgmtPage = new System.Windows.Forms.TabPage();
            this.CustomerImpDragTipLab = new System.Windows.Forms.Label();
            this.CustomerDgv = new System.Windows.Forms.DataGridView();
            this.panel18 = new System.Windows.Forms.Panel();
            this.gfxxgl_cx_btm = new MyCtrls.ButtonAdvEx();
            this.gfxxgl_gfdzdh_tb = new System.Windows.Forms.TextBox();
            this.label87 = new System.Windows.Forms.Label();
            this.gfxxgl_gfyhzh_tb = new System.Windows.Forms.TextBox();
            this.label88 = new System.Windows.Forms.Label();
            this.gfxxgl_gfsh_tb = new System.Windows.Forms.TextBox();
            this.label89 = new System.Windows.Forms.Label();
            this.gfxxgl_gfmc_tb = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.gfxxgl_gfjp_tb = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.button15 = new MyCtrls.ButtonAdvEx();
            this.button52 = new MyCtrls.ButtonAdvEx();
            this.button1 = new MyCtrls.ButtonAdvEx();
            this.button53 = new MyCtrls.ButtonAdvEx();
            this.button54 = new MyCtrls.ButtonAdvEx();
            this.spbmPage = new System.Windows.Forms.TabPage();
            this.ProdTaxCodeDragTipLab = new System.Windows.Forms.Label();
            this.ProdTaxCodeTipLab = new System.Windows.Forms.Label();
            this.ProdCodeDgvCb = new System.Windows.Forms.ComboBox();
            this.ProdTaxCodeDgv = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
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
            this.panel17 = new System.Windows.Forms.Panel();
            this.bmglSlvCb = new System.Windows.Forms.ComboBox();
            this.SpxxSfsyyhzcComb = new System.Windows.Forms.ComboBox();
            this.SpxxYhzclxCb = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.OverWriteRepeateProdCb = new System.Windows.Forms.CheckBox();
            this.DelAllProdCodeBtn = new MyCtrls.ButtonAdvEx();
            this.ClearProdTaxCodeQryRes = new MyCtrls.ButtonAdvEx();
            this.AddProdTaxCodeBtn = new MyCtrls.ButtonAdvEx();
            this.QryProdTaxCodeBtn = new MyCtrls.ButtonAdvEx();
            this.SpxxLsllxComb = new System.Windows.Forms.ComboBox();
            this.button56 = new MyCtrls.ButtonAdvEx();
            this.button57 = new MyCtrls.ButtonAdvEx();
            this.bmgl_spgg_tb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.BmglTaxClassNameTb = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.bmgl_spbm_tb = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.bmgl_spmc_tb = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.xsfxx = new System.Windows.Forms.TabPage();
            this.label47 = new System.Windows.Forms.Label();
            this.SellerInfoDgv = new System.Windows.Forms.DataGridView();
            this.panel9 = new System.Windows.Forms.Panel();
            this.QrySellerInfoBtn = new MyCtrls.ButtonAdvEx();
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
            this.OutputSellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.ImportSellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.DelSellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.ClearSellerQryResBtn = new MyCtrls.ButtonAdvEx();
            this.AddSellerInfoBtn = new MyCtrls.ButtonAdvEx();
            this.MoreSettingPage = new System.Windows.Forms.TabPage();
            this.CheckUpdateBtn = new MyCtrls.ButtonAdvEx();
            this.DbManagerGb = new System.Windows.Forms.GroupBox();
            this.RecoveryDbBtn = new MyCtrls.ButtonAdvEx();
            this.label73 = new System.Windows.Forms.Label();
            this.BakupDbBtn = new MyCtrls.ButtonAdvEx();
            this.SysCfgBakBtn = new MyCtrls.ButtonAdvEx();
            this.SysCfgRestoreBtn = new MyCtrls.ButtonAdvEx();
            this.AutoBatchQryCodeCfgGb = new System.Windows.Forms.GroupBox();
            this.BatchQryCodeAutoLoginCb = new System.Windows.Forms.CheckBox();
            this.BatchQryCodeEnCb = new System.Windows.Forms.CheckBox();
            this.BatchQryCodeCfgBtn = new MyCtrls.ButtonAdvEx();
            this.AutoSetProdCodeCfgGb = new System.Windows.Forms.GroupBox();
            this.GetCodeByGoodsTaxCodeTabCb = new System.Windows.Forms.CheckBox();
            this.AutoUpdateGoodsTaxCodeCb = new System.Windows.Forms.CheckBox();
            this.AutoSaveGoodsTaxCodeCb = new System.Windows.Forms.CheckBox();
            this.AutoSetProdCodeByProdNameCb = new System.Windows.Forms.CheckBox();
            this.AutoSaveBuyerInfoSetGb = new System.Windows.Forms.GroupBox();
            this.AutoSaveBuyerInfoCb = new System.Windows.Forms.CheckBox();
            this.helpPage = new System.Windows.Forms.TabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.QQ2Pb = new System.Windows.Forms.PictureBox();
            this.label54 = new System.Windows.Forms.Label();
            this.wxgzh_pb = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label68 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.Panel();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.label18 = new System.Windows.Forms.Label();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.CurVerDisp_tssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.OpTipsLabTssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProcSetpTspb = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.UserProdCodeOpTips = new System.Windows.Forms.ToolStripStatusLabel();
            this.CurLoginUserEmailTssl = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.ChkUsbKeyTimer = new System.Windows.Forms.Timer(this.components);
            this.CustomerCms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DelCustomerTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.ProdTaxCodeCms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ProdTaxCodeDelTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.ChgSlvTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.SellerMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SellerDelTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer5 = new System.Windows.Forms.Timer(this.components);
            this.timer6 = new System.Windows.Forms.Timer(this.components);
            this.timer7 = new System.Windows.Forms.Timer(this.components);
            this.ProdTaxCodeDgvQryTaxCodeTimer = new System.Windows.Forms.Timer(this.components);
            this.timer11 = new System.Windows.Forms.Timer(this.components);
            this.timer12 = new System.Windows.Forms.Timer(this.components);
            this.InvoDatPreviewCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.查找石油类商品编码ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查找下一个问题行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空当前清单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportInvolist2XlsTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.ManulSaveTaxCodeTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.CopPrevRowTsmi = new System.Windows.Forms.ToolStripMenuItem();
            this.复制没有编码的商品名称ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TipsScrollTimer = new System.Windows.Forms.Timer(this.components);
            this.SaveSsflbmDlyTimer = new System.Windows.Forms.Timer(this.components);
            this.SaveInvoMaxAmntDlyTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ChkUserLoginStateTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.MainTabCtrl.SuspendLayout();
            this.ConvPage.SuspendLayout();
            this.InvoListDipPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.InvoProdListPrevDgv)).BeginInit();
            this.TotalAmntDispPanel.SuspendLayout();
            this.InvoFootInfoPanel.SuspendLayout();
            this.InvoOperDispPaenl.SuspendLayout();
            this.TipsPanel.SuspendLayout();
            this.panel28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.NoticeTipsPb)).BeginInit();
            this.SellerAllInfoDispGb.SuspendLayout();
            this.InvoNoteDispGb.SuspendLayout();
            this.SellerInvoGb.SuspendLayout();
            this.InvoHeaderPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.FplxGb.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.kp_setPage.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel12.SuspendLayout();
            this.EleInvoImpResViewGb.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.ExportInvoFormatSelGb.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.InvoListModeSelGb.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.slv_yhzc_Panel.SuspendLayout();
            this.panel8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.panel11.SuspendLayout();
            this.UserXlsFormatSettingGb.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.buyerMgmtPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.CustomerDgv)).BeginInit();
            this.panel18.SuspendLayout();
            this.spbmPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.ProdTaxCodeDgv)).BeginInit();
            this.panel2.SuspendLayout();
            this.QryInvoResDispDgvOpPanel.SuspendLayout();
            this.panel17.SuspendLayout();
            this.xsfxx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.SellerInfoDgv)).BeginInit();
            this.panel9.SuspendLayout();
            this.MoreSettingPage.SuspendLayout();
            this.DbManagerGb.SuspendLayout();
            this.AutoBatchQryCodeCfgGb.SuspendLayout();
            this.AutoSetProdCodeCfgGb.SuspendLayout();
            this.AutoSaveBuyerInfoSetGb.SuspendLayout();
            this.helpPage.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel16.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.QQ2Pb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.wxgzh_pb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox3)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.CustomerCms.SuspendLayout();
            this.ProdTaxCodeCms.SuspendLayout();
            this.SellerMenuStrip.SuspendLayout();
            this.InvoDatPreviewCMS.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1195, 872);
            this.panel1.TabIndex = 9;
            //
            // panel6
            //
            this.panel6.Controls.Add(this.MainTabCtrl);
            this.panel6.Controls.Add(this.statusStrip1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Margin = new System.Windows.Forms.Padding(2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1195, 872);
            this.panel6.TabIndex = 11;
            //
            // MainTabCtrl
            //
            this.MainTabCtrl.Controls.Add(this.ConvPage);
            this.MainTabCtrl.Controls.Add(this.kp_setPage);
            this.MainTabCtrl.Controls.Add(this.buyerMgmtPage);
            this.MainTabCtrl.Controls.Add(this.spbmPage);
            this.MainTabCtrl.Controls.Add(this.xsfxx);
            this.MainTabCtrl.Controls.Add(this.MoreSettingPage);
            this.MainTabCtrl.Controls.Add(this.helpPage);
            this.MainTabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTabCtrl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.MainTabCtrl.ItemSize = new System.Drawing.Size(54, 30);
            this.MainTabCtrl.Location = new System.Drawing.Point(0, 0);
            this.MainTabCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.MainTabCtrl.Name = "MainTabCtrl";
            this.MainTabCtrl.SelectedIndex = 0;
            this.MainTabCtrl.Size = new System.Drawing.Size(1195, 846);
            this.MainTabCtrl.TabIndex = 10;
            this.MainTabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.MainTabCtrl.Selecting += new TabControlCancelEventHandler(this.tabControl1_Selecting);
            //
            // ConvPage
            //
            this.ConvPage.BackColor = System.Drawing.Color.White;
            this.ConvPage.Controls.Add(this.InvoListDipPanel);
            this.ConvPage.Controls.Add(this.InvoFootInfoPanel);
            this.ConvPage.Controls.Add(this.InvoHeaderPanel);
            this.ConvPage.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ConvPage.Location = new System.Drawing.Point(4, 34);
            this.ConvPage.Name = "ConvPage";
            this.ConvPage.Padding = new System.Windows.Forms.Padding(3);
            this.ConvPage.Size = new System.Drawing.Size(1187, 808);
            this.ConvPage.TabIndex = 9;
            this.ConvPage.Text = "主 页 ";
            //
            // InvoListDipPanel
            //
            this.InvoListDipPanel.Controls.Add(this.InvoListDragTipLab);
            this.InvoListDipPanel.Controls.Add(this.label71);
            this.InvoListDipPanel.Controls.Add(this.SlvSelCb);
            this.InvoListDipPanel.Controls.Add(this.InvoProdListPrevDgv);
            this.InvoListDipPanel.Controls.Add(this.TotalAmntDispPanel);
            this.InvoListDipPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InvoListDipPanel.Location = new System.Drawing.Point(3, 178);
            this.InvoListDipPanel.Name = "InvoListDipPanel";
            this.InvoListDipPanel.Size = new System.Drawing.Size(1181, 427);
            this.InvoListDipPanel.TabIndex = 32;
            //
            // InvoListDragTipLab
            //
            this.InvoListDragTipLab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.InvoListDragTipLab.AutoSize = true;
            this.InvoListDragTipLab.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.InvoListDragTipLab.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.InvoListDragTipLab.Location = new System.Drawing.Point(424, 203);
            this.InvoListDragTipLab.Name = "InvoListDragTipLab";
            this.InvoListDragTipLab.Size = new System.Drawing.Size(332, 20);
            this.InvoListDragTipLab.TabIndex = 22;
            this.InvoListDragTipLab.Text = "将Excel模版文件（xls、xlsx）拖到这里自动导入";
            //
            // label71
            //
            this.label71.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("微软雅黑 Light", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.label71.ForeColor = System.Drawing.Color.DarkGray;
            this.label71.Location = new System.Drawing.Point(442, 175);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(297, 20);
            this.label71.TabIndex = 22;
            this.label71.Text = "导入Excel模版后单击鼠标右键选择更多功能";
            //
            // SlvSelCb
            //
            this.SlvSelCb.BackColor = System.Drawing.Color.White;
            this.SlvSelCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SlvSelCb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SlvSelCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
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
            "免税",
            "不征税",
            "普通零税率"});
            this.SlvSelCb.Location = new System.Drawing.Point(10, 15);
            this.SlvSelCb.Name = "SlvSelCb";
            this.SlvSelCb.Size = new System.Drawing.Size(116, 23);
            this.SlvSelCb.TabIndex = 21;
            this.SlvSelCb.Visible = false;
            this.SlvSelCb.SelectionChangeCommitted += new System.EventHandler(this.SlvSelCb_SelectionChangeCommitted);
            this.SlvSelCb.DropDownClosed += new System.EventHandler(this.SlvSelCb_DropDownClosed);
            //
            // InvoProdListPrevDgv
            //
            this.InvoProdListPrevDgv.AllowUserToAddRows = false;
            this.InvoProdListPrevDgv.AllowUserToDeleteRows = false;
            this.InvoProdListPrevDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.InvoProdListPrevDgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.InvoProdListPrevDgv.BackgroundColor = System.Drawing.Color.White;
            this.InvoProdListPrevDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.InvoProdListPrevDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.InvoProdListPrevDgv.ColumnHeadersHeight = 30;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.InvoProdListPrevDgv.DefaultCellStyle = dataGridViewCellStyle2;
            this.InvoProdListPrevDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InvoProdListPrevDgv.EnableHeadersVisualStyles = false;
            this.InvoProdListPrevDgv.GridColor = System.Drawing.Color.DarkGray;
            this.InvoProdListPrevDgv.Location = new System.Drawing.Point(0, 0);
            this.InvoProdListPrevDgv.Margin = new System.Windows.Forms.Padding(2);
            this.InvoProdListPrevDgv.Name = "InvoProdListPrevDgv";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.InvoProdListPrevDgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.InvoProdListPrevDgv.RowTemplate.Height = 27;
            this.InvoProdListPrevDgv.Size = new System.Drawing.Size(1181, 389);
            this.InvoProdListPrevDgv.TabIndex = 0;
            this.InvoProdListPrevDgv.DataSourceChanged += new System.EventHandler(this.fpqd_PreviewDGV_DataSourceChanged);
            this.InvoProdListPrevDgv.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.fpqd_PreviewDGV_CellBeginEdit);
            this.InvoProdListPrevDgv.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.fpqd_PreviewDGV_CellContextMenuStripNeeded);
            this.InvoProdListPrevDgv.CellEndEdit += new DataGridViewCellEventHandler(this.fpqd_PreviewDGV_CellEndEdit);
            this.InvoProdListPrevDgv.CellLeave += new DataGridViewCellEventHandler(this.fpqd_PreviewDGV_CellLeave);
            this.InvoProdListPrevDgv.CellMouseDown += new DataGridViewCellMouseEventHandler(this.fpqd_PreviewDGV_CellMouseDown);
            this.InvoProdListPrevDgv.CellMouseEnter += new DataGridViewCellEventHandler(this.fpqd_PreviewDGV_CellMouseEnter);
            this.InvoProdListPrevDgv.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.fpqd_PreviewDGV_EditingControlShowing);
            this.InvoProdListPrevDgv.RowContextMenuStripNeeded += new DataGridViewRowContextMenuStripNeededEventHandler(this.fpqd_PreviewDGV_RowContextMenuStripNeeded);
            this.InvoProdListPrevDgv.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.fpqd_PreviewDGV_RowStateChanged);
            this.InvoProdListPrevDgv.SelectionChanged += new System.EventHandler(this.fpqd_PreviewDGV_SelectionChanged);
            this.InvoProdListPrevDgv.DragDrop += new System.Windows.Forms.DragEventHandler(this.InvoProdListPrevDgv_DragDrop);
            this.InvoProdListPrevDgv.DragEnter += new System.Windows.Forms.DragEventHandler(this.InvoProdListPrevDgv_DragEnter);
            this.InvoProdListPrevDgv.DragLeave += new System.EventHandler(this.InvoProdListPrevDgv_DragLeave);
            //
            // TotalAmntDispPanel
            //
            this.TotalAmntDispPanel.BackColor = System.Drawing.Color.White;
            this.TotalAmntDispPanel.Controls.Add(this.bmbbhSdff_LinkLab);
            this.TotalAmntDispPanel.Controls.Add(this.BmbbhTb);
            this.TotalAmntDispPanel.Controls.Add(this.InHsHj_tb);
            this.TotalAmntDispPanel.Controls.Add(this.label79);
            this.TotalAmntDispPanel.Controls.Add(this.InSeHj_tb);
            this.TotalAmntDispPanel.Controls.Add(this.label32);
            this.TotalAmntDispPanel.Controls.Add(this.label34);
            this.TotalAmntDispPanel.Controls.Add(this.label33);
            this.TotalAmntDispPanel.Controls.Add(this.InBhsHj_tb);
            this.TotalAmntDispPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TotalAmntDispPanel.Location = new System.Drawing.Point(0, 389);
            this.TotalAmntDispPanel.Name = "TotalAmntDispPanel";
            this.TotalAmntDispPanel.Size = new System.Drawing.Size(1181, 38);
            this.TotalAmntDispPanel.TabIndex = 17;
            //
            // bmbbhSdff_LinkLab
            //
            this.bmbbhSdff_LinkLab.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bmbbhSdff_LinkLab.AutoSize = true;
            this.bmbbhSdff_LinkLab.Font = new System.Drawing.Font("微软雅黑", 7.8F);
            this.bmbbhSdff_LinkLab.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.bmbbhSdff_LinkLab.Location = new System.Drawing.Point(1080, 7);
            this.bmbbhSdff_LinkLab.Name = "bmbbhSdff_LinkLab";
            this.bmbbhSdff_LinkLab.Size = new System.Drawing.Size(93, 20);
            this.bmbbhSdff_LinkLab.TabIndex = 0;
            this.bmbbhSdff_LinkLab.TabStop = true;
            this.bmbbhSdff_LinkLab.Text = "查看设定方法";
            this.bmbbhSdff_LinkLab.VisitedLinkColor = System.Drawing.Color.Blue;
            this.bmbbhSdff_LinkLab.LinkClicked += new LinkLabelLinkClickedEventHandler(this.bmbbhSdff_LinkLab_LinkClicked);
            this.bmbbhSdff_LinkLab.MouseEnter += new System.EventHandler(this.linkLabel_MouseEnter);
            this.bmbbhSdff_LinkLab.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
            //
            // BmbbhTb
            //
            this.BmbbhTb.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BmbbhTb.BackColor = System.Drawing.Color.White;
            this.BmbbhTb.Font = new System.Drawing.Font("宋体", 9F);
            this.BmbbhTb.Location = new System.Drawing.Point(985, 5);
            this.BmbbhTb.Margin = new System.Windows.Forms.Padding(2);
            this.BmbbhTb.Name = "BmbbhTb";
            this.BmbbhTb.Size = new System.Drawing.Size(90, 25);
            this.BmbbhTb.TabIndex = 125;
            this.BmbbhTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.bmbbh_tb_KeyPress);
            this.BmbbhTb.Leave += new System.EventHandler(this.BmbbhTb_Leave);
            //
            // InHsHj_tb
            //
            this.InHsHj_tb.BackColor = System.Drawing.Color.White;
            this.InHsHj_tb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.InHsHj_tb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.InHsHj_tb.Location = new System.Drawing.Point(640, 8);
            this.InHsHj_tb.Margin = new System.Windows.Forms.Padding(2);
            this.InHsHj_tb.Name = "InHsHj_tb";
            this.InHsHj_tb.ReadOnly = true;
            this.InHsHj_tb.Size = new System.Drawing.Size(144, 20);
            this.InHsHj_tb.TabIndex = 27;
            this.InHsHj_tb.Text = "***";
            //
            // label79
            //
            this.label79.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.label79.ForeColor = System.Drawing.Color.OrangeRed;
            this.label79.Location = new System.Drawing.Point(862, 7);
            this.label79.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(118, 20);
            this.label79.TabIndex = 126;
            this.label79.Text = "税收编码版本号:";
            //
            // InSeHj_tb
            //
            this.InSeHj_tb.BackColor = System.Drawing.Color.White;
            this.InSeHj_tb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.InSeHj_tb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.InSeHj_tb.Location = new System.Drawing.Point(393, 7);
            this.InSeHj_tb.Margin = new System.Windows.Forms.Padding(2);
            this.InSeHj_tb.Name = "InSeHj_tb";
            this.InSeHj_tb.ReadOnly = true;
            this.InSeHj_tb.Size = new System.Drawing.Size(144, 20);
            this.InSeHj_tb.TabIndex = 27;
            this.InSeHj_tb.Text = "***";
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(560, 7);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(73, 20);
            this.label32.TabIndex = 30;
            this.label32.Text = "价税合计:";
            //
            // label34
            //
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(314, 7);
            this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(73, 20);
            this.label34.TabIndex = 30;
            this.label34.Text = "税额合计:";
            //
            // label33
            //
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(29, 7);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(118, 20);
            this.label33.TabIndex = 30;
            this.label33.Text = "不含税金额合计:";
            //
            // InBhsHj_tb
            //
            this.InBhsHj_tb.BackColor = System.Drawing.Color.White;
            this.InBhsHj_tb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.InBhsHj_tb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.InBhsHj_tb.Location = new System.Drawing.Point(152, 7);
            this.InBhsHj_tb.Margin = new System.Windows.Forms.Padding(2);
            this.InBhsHj_tb.Name = "InBhsHj_tb";
            this.InBhsHj_tb.ReadOnly = true;
            this.InBhsHj_tb.Size = new System.Drawing.Size(144, 20);
            this.InBhsHj_tb.TabIndex = 27;
            this.InBhsHj_tb.Text = "***";
            //
            // InvoFootInfoPanel
            //
            this.InvoFootInfoPanel.Controls.Add(this.InvoOperDispPaenl);
            this.InvoFootInfoPanel.Controls.Add(this.SellerAllInfoDispGb);
            this.InvoFootInfoPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.InvoFootInfoPanel.Location = new System.Drawing.Point(3, 605);
            this.InvoFootInfoPanel.Name = "InvoFootInfoPanel";
            this.InvoFootInfoPanel.Size = new System.Drawing.Size(1181, 200);
            this.InvoFootInfoPanel.TabIndex = 31;
            //
            // InvoOperDispPaenl
            //
            this.InvoOperDispPaenl.BackColor = System.Drawing.Color.White;
            this.InvoOperDispPaenl.Controls.Add(this.linkLabel6);
            this.InvoOperDispPaenl.Controls.Add(this.FpXeMcCb);
            this.InvoOperDispPaenl.Controls.Add(this.skr_output_tb);
            this.InvoOperDispPaenl.Controls.Add(this.FpxeValTb);
            this.InvoOperDispPaenl.Controls.Add(this.label80);
            this.InvoOperDispPaenl.Controls.Add(this.label43);
            this.InvoOperDispPaenl.Controls.Add(this.kpr_output_tb);
            this.InvoOperDispPaenl.Controls.Add(this.label52);
            this.InvoOperDispPaenl.Controls.Add(this.label44);
            this.InvoOperDispPaenl.Controls.Add(this.label45);
            this.InvoOperDispPaenl.Controls.Add(this.fhr_output_tb);
            this.InvoOperDispPaenl.Controls.Add(this.TipsPanel);
            this.InvoOperDispPaenl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InvoOperDispPaenl.Location = new System.Drawing.Point(0, 127);
            this.InvoOperDispPaenl.Name = "InvoOperDispPaenl";
            this.InvoOperDispPaenl.Size = new System.Drawing.Size(1181, 73);
            this.InvoOperDispPaenl.TabIndex = 17;
            //
            // linkLabel6
            //
            this.linkLabel6.AutoSize = true;
            this.linkLabel6.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel6.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel6.Location = new System.Drawing.Point(493, 12);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(224, 20);
            this.linkLabel6.TabIndex = 4;
            this.linkLabel6.TabStop = true;
            this.linkLabel6.Text = "访问网站|使用教程|360误报处理";
            this.linkLabel6.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabel6.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel6_LinkClicked);
            this.linkLabel6.MouseEnter += new System.EventHandler(this.linkLabel_MouseEnter);
            this.linkLabel6.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
            //
            // FpXeMcCb
            //
            this.FpXeMcCb.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FpXeMcCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FpXeMcCb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.FpXeMcCb.FormattingEnabled = true;
            this.FpXeMcCb.Location = new System.Drawing.Point(883, 8);
            this.FpXeMcCb.Name = "FpXeMcCb";
            this.FpXeMcCb.Size = new System.Drawing.Size(112, 28);
            this.FpXeMcCb.TabIndex = 0;
            this.FpXeMcCb.SelectionChangeCommitted += new System.EventHandler(this.FpXeMcCb_SelectionChangeCommitted);
            //
            // skr_output_tb
            //
            this.skr_output_tb.BackColor = System.Drawing.Color.White;
            this.skr_output_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.skr_output_tb.Location = new System.Drawing.Point(69, 10);
            this.skr_output_tb.Margin = new System.Windows.Forms.Padding(2);
            this.skr_output_tb.Name = "skr_output_tb";
            this.skr_output_tb.Size = new System.Drawing.Size(85, 25);
            this.skr_output_tb.TabIndex = 2;
            this.skr_output_tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.skr_output_tb_KeyPress);
            //
            // FpxeValTb
            //
            this.FpxeValTb.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FpxeValTb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.FpxeValTb.Location = new System.Drawing.Point(1000, 9);
            this.FpxeValTb.Name = "FpxeValTb";
            this.FpxeValTb.Size = new System.Drawing.Size(117, 27);
            this.FpxeValTb.TabIndex = 1;
            this.FpxeValTb.TextChanged += new System.EventHandler(this.ColNoCB_fpxeHs_TextChanged);
            this.FpxeValTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FpxeValTb_KeyPress);
            this.FpxeValTb.Leave += new System.EventHandler(this.FpxeValTb_Leave);
            //
            // label80
            //
            this.label80.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.label80.ForeColor = System.Drawing.Color.OrangeRed;
            this.label80.Location = new System.Drawing.Point(805, 12);
            this.label80.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(73, 20);
            this.label80.TabIndex = 129;
            this.label80.Text = "发票限额:";
            //
            // label43
            //
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(6, 12);
            this.label43.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(58, 20);
            this.label43.TabIndex = 30;
            this.label43.Text = "收款人:";
            //
            // kpr_output_tb
            //
            this.kpr_output_tb.BackColor = System.Drawing.Color.White;
            this.kpr_output_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.kpr_output_tb.Location = new System.Drawing.Point(382, 10);
            this.kpr_output_tb.Margin = new System.Windows.Forms.Padding(2);
            this.kpr_output_tb.Name = "kpr_output_tb";
            this.kpr_output_tb.Size = new System.Drawing.Size(85, 25);
            this.kpr_output_tb.TabIndex = 27;
            this.kpr_output_tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.kpr_output_tb_KeyPress);
            //
            // label52
            //
            this.label52.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("微软雅黑", 7.1F);
            this.label52.ForeColor = System.Drawing.Color.OrangeRed;
            this.label52.Location = new System.Drawing.Point(1122, 14);
            this.label52.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(52, 17);
            this.label52.TabIndex = 130;
            this.label52.Text = "(不含税)";
            //
            // label44
            //
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(169, 12);
            this.label44.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(43, 20);
            this.label44.TabIndex = 30;
            this.label44.Text = "复核:";
            //
            // label45
            //
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(319, 12);
            this.label45.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(58, 20);
            this.label45.TabIndex = 3;
            this.label45.Text = "开票人:";
            //
            // fhr_output_tb
            //
            this.fhr_output_tb.BackColor = System.Drawing.Color.White;
            this.fhr_output_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.fhr_output_tb.Location = new System.Drawing.Point(217, 10);
            this.fhr_output_tb.Margin = new System.Windows.Forms.Padding(2);
            this.fhr_output_tb.Name = "fhr_output_tb";
            this.fhr_output_tb.Size = new System.Drawing.Size(85, 25);
            this.fhr_output_tb.TabIndex = 27;
            this.fhr_output_tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fhr_output_tb_KeyPress);
            //
            // TipsPanel
            //
            this.TipsPanel.Controls.Add(this.panel28);
            this.TipsPanel.Controls.Add(this.TipsLabel);
            this.TipsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TipsPanel.Location = new System.Drawing.Point(0, 46);
            this.TipsPanel.Name = "TipsPanel";
            this.TipsPanel.Size = new System.Drawing.Size(1181, 27);
            this.TipsPanel.TabIndex = 124;
            //
            // panel28
            //
            this.panel28.Controls.Add(this.NoticeTipsPb);
            this.panel28.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel28.Location = new System.Drawing.Point(0, 0);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(32, 27);
            this.panel28.TabIndex = 121;
            //
            // NoticeTipsPb
            //
            this.NoticeTipsPb.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NoticeTipsPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.NoticeTipsPb.Image = ((System.Drawing.Image) (resources.GetObject("NoticeTipsPb.Image")));
            this.NoticeTipsPb.Location = new System.Drawing.Point(6, 2);
            this.NoticeTipsPb.Name = "NoticeTipsPb";
            this.NoticeTipsPb.Size = new System.Drawing.Size(22, 22);
            this.NoticeTipsPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.NoticeTipsPb.TabIndex = 120;
            this.NoticeTipsPb.TabStop = false;
            //
            // TipsLabel
            //
            this.TipsLabel.AutoSize = true;
            this.TipsLabel.Font = new System.Drawing.Font("微软雅黑", 8F);
            this.TipsLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.TipsLabel.Location = new System.Drawing.Point(34, 4);
            this.TipsLabel.Name = "TipsLabel";
            this.TipsLabel.Size = new System.Drawing.Size(617, 20);
            this.TipsLabel.TabIndex = 119;
            this.TipsLabel.Text = "欢迎使用飞鱼开票助手，当前软件类型为多合一版！  微信扫码关注公众号，查阅软件操作说明！   ";
            this.TipsLabel.MouseEnter += new System.EventHandler(this.TipsLabel_MouseEnter);
            this.TipsLabel.MouseLeave += new System.EventHandler(this.TipsLabel_MouseLeave);
            //
            // SellerAllInfoDispGb
            //
            this.SellerAllInfoDispGb.BackColor = System.Drawing.Color.White;
            this.SellerAllInfoDispGb.Controls.Add(this.InvoNoteTb);
            this.SellerAllInfoDispGb.Controls.Add(this.SellerDipTipsLab);
            this.SellerAllInfoDispGb.Controls.Add(this.InvoNoteDispGb);
            this.SellerAllInfoDispGb.Controls.Add(this.SellerInvoGb);
            this.SellerAllInfoDispGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.SellerAllInfoDispGb.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.SellerAllInfoDispGb.Location = new System.Drawing.Point(0, 0);
            this.SellerAllInfoDispGb.Name = "SellerAllInfoDispGb";
            this.SellerAllInfoDispGb.Size = new System.Drawing.Size(1181, 127);
            this.SellerAllInfoDispGb.TabIndex = 14;
            this.SellerAllInfoDispGb.TabStop = false;
            //
            // InvoNoteTb
            //
            this.InvoNoteTb.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InvoNoteTb.BackColor = System.Drawing.Color.White;
            this.InvoNoteTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.InvoNoteTb.Location = new System.Drawing.Point(803, 11);
            this.InvoNoteTb.Margin = new System.Windows.Forms.Padding(2);
            this.InvoNoteTb.Multiline = true;
            this.InvoNoteTb.Name = "InvoNoteTb";
            this.InvoNoteTb.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.InvoNoteTb.Size = new System.Drawing.Size(376, 115);
            this.InvoNoteTb.TabIndex = 0;
            //
            // SellerDipTipsLab
            //
            this.SellerDipTipsLab.AutoSize = true;
            this.SellerDipTipsLab.BackColor = System.Drawing.Color.White;
            this.SellerDipTipsLab.Location = new System.Drawing.Point(6, 19);
            this.SellerDipTipsLab.Name = "SellerDipTipsLab";
            this.SellerDipTipsLab.Size = new System.Drawing.Size(24, 100);
            this.SellerDipTipsLab.TabIndex = 37;
            this.SellerDipTipsLab.Text = "销\r\n\r\n售\r\n\r\n方";
            //
            // InvoNoteDispGb
            //
            this.InvoNoteDispGb.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InvoNoteDispGb.BackColor = System.Drawing.Color.White;
            this.InvoNoteDispGb.Controls.Add(this.InvoNoteDispLab);
            this.InvoNoteDispGb.Location = new System.Drawing.Point(768, 0);
            this.InvoNoteDispGb.Name = "InvoNoteDispGb";
            this.InvoNoteDispGb.Size = new System.Drawing.Size(35, 127);
            this.InvoNoteDispGb.TabIndex = 36;
            this.InvoNoteDispGb.TabStop = false;
            //
            // InvoNoteDispLab
            //
            this.InvoNoteDispLab.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InvoNoteDispLab.AutoSize = true;
            this.InvoNoteDispLab.BackColor = System.Drawing.Color.White;
            this.InvoNoteDispLab.Location = new System.Drawing.Point(5, 29);
            this.InvoNoteDispLab.Name = "InvoNoteDispLab";
            this.InvoNoteDispLab.Size = new System.Drawing.Size(24, 80);
            this.InvoNoteDispLab.TabIndex = 33;
            this.InvoNoteDispLab.Text = "备\r\n\r\n\r\n注";
            //
            // SellerInvoGb
            //
            this.SellerInvoGb.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SellerInvoGb.BackColor = System.Drawing.Color.White;
            this.SellerInvoGb.Controls.Add(this.SellerNameLab);
            this.SellerInvoGb.Controls.Add(this.SellerTaxNoLab);
            this.SellerInvoGb.Controls.Add(this.SellerBakAcctOutputTb);
            this.SellerInvoGb.Controls.Add(this.SellerAddrLab);
            this.SellerInvoGb.Controls.Add(this.SellerBankLab);
            this.SellerInvoGb.Controls.Add(this.SellerAddrTelOutputTb);
            this.SellerInvoGb.Controls.Add(this.xfmcOuputTb);
            this.SellerInvoGb.Controls.Add(this.SellerTaxNoOutputTb);
            this.SellerInvoGb.Location = new System.Drawing.Point(38, 0);
            this.SellerInvoGb.Name = "SellerInvoGb";
            this.SellerInvoGb.Size = new System.Drawing.Size(731, 127);
            this.SellerInvoGb.TabIndex = 34;
            this.SellerInvoGb.TabStop = false;
            //
            // SellerNameLab
            //
            this.SellerNameLab.AutoSize = true;
            this.SellerNameLab.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.SellerNameLab.Location = new System.Drawing.Point(24, 17);
            this.SellerNameLab.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.SellerNameLab.Name = "SellerNameLab";
            this.SellerNameLab.Size = new System.Drawing.Size(88, 20);
            this.SellerNameLab.TabIndex = 12;
            this.SellerNameLab.Text = "销售方名称:";
            //
            // SellerTaxNoLab
            //
            this.SellerTaxNoLab.AutoSize = true;
            this.SellerTaxNoLab.Location = new System.Drawing.Point(9, 43);
            this.SellerTaxNoLab.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.SellerTaxNoLab.Name = "SellerTaxNoLab";
            this.SellerTaxNoLab.Size = new System.Drawing.Size(103, 20);
            this.SellerTaxNoLab.TabIndex = 32;
            this.SellerTaxNoLab.Text = "纳税人识别号:";
            //
            // SellerBakAcctOutputTb
            //
            this.SellerBakAcctOutputTb.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SellerBakAcctOutputTb.BackColor = System.Drawing.Color.White;
            this.SellerBakAcctOutputTb.Font = new System.Drawing.Font("宋体", 9F);
            this.SellerBakAcctOutputTb.Location = new System.Drawing.Point(119, 95);
            this.SellerBakAcctOutputTb.Margin = new System.Windows.Forms.Padding(2);
            this.SellerBakAcctOutputTb.Name = "SellerBakAcctOutputTb";
            this.SellerBakAcctOutputTb.ReadOnly = true;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
        #endregion
    }
}
