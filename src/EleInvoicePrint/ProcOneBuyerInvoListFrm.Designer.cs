namespace EleInvoicePrint
{
    partial class ProcOneBuyerInvoListFrm
    {
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.DataGridView InvoProdListPrevDgv;
        private System.Windows.Forms.RadioButton SelNoListRb;
        private System.Windows.Forms.RadioButton SelListRb;
        private System.Windows.Forms.Panel slv_yhzc_Panel;
        private System.Windows.Forms.ComboBox SoftSelSlv_cb;
        private System.Windows.Forms.CheckBox SelSingleSlv_cb;
        private System.Windows.Forms.TextBox Ssflmc_lb;
        private System.Windows.Forms.CheckBox SelDefaultProdCode_cb;
        private System.Windows.Forms.TextBox DefaultProdCode_tb;
        private System.Windows.Forms.CheckBox AllowChgProdPriceCb;
        private System.Windows.Forms.ComboBox GoogsCntDotCntCb;
        private System.Windows.Forms.CheckBox AllowSlpitGoodsCntCb;
        private System.Windows.Forms.CheckBox EnSplitSingleProdPriceOvLimitCb;
        private System.Windows.Forms.ComboBox SpxxLsllxComb;
        private System.Windows.Forms.TextBox bmgl_spgg_tb;
        private System.Windows.Forms.TextBox bmgl_spbm_tb;
        private System.Windows.Forms.TextBox bmgl_spmc_tb;
        private System.Windows.Forms.ComboBox SpxxYhzclxCb;
        private System.Windows.Forms.ComboBox bmglSlvCb;
        private System.Windows.Forms.ComboBox SpxxSfsyyhzcComb;
        private System.Windows.Forms.TextBox BmbbhTb;
        private System.Windows.Forms.TextBox FpxeValTb;
    }
}
