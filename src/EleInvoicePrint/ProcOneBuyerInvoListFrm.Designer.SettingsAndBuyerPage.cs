/*
 * Sets layout, captions, grid styles and event handlers for the import-settings, customer-code and
 * product-code page controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// Assigns properties only, so every referenced control must already be constructed.
        /// </summary>
        private void InitializeComponentPart3()
        {
            DataGridViewCellStyle customerHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle customerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle prodHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle prodCellStyle = new DataGridViewCellStyle();
            // 
            // SelDefaultProdCode_cb
            // 
            this.SelDefaultProdCode_cb.Name = "SelDefaultProdCode_cb";
            this.SelDefaultProdCode_cb.Size = new Size(151, 24);
            this.SelDefaultProdCode_cb.TabIndex = 38;
            this.SelDefaultProdCode_cb.Text = "使用默认税收编码";
            this.SelDefaultProdCode_cb.UseVisualStyleBackColor = true;
            this.SelDefaultProdCode_cb.CheckedChanged += new EventHandler(this.SelDefaultProdCode_cb_CheckedChanged);
            // 
            // button11
            // 
            this.button11.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button11.BackColor = Color.Transparent;
            this.button11.ControlState = MyCtrls.ControlState.Normal;
            this.button11.ForeColor = Color.White;
            this.button11.Location = new Point(1055, 21);
            this.button11.Name = "button11";
            this.button11.RoundStyle = MyCtrls.RoundStyle.All;
            this.button11.Size = new Size(120, 37);
            this.button11.TabIndex = 41;
            this.button11.Text = "保 存";
            this.button11.UseVisualStyleBackColor = false;
            this.button11.Click += new EventHandler(this.button11_Click);
            // 
            // DefaultProdCode_tb
            // 
            this.DefaultProdCode_tb.BackColor = Color.White;
            this.DefaultProdCode_tb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.DefaultProdCode_tb.Location = new Point(283, 33);
            this.DefaultProdCode_tb.Margin = new Padding(2);
            this.DefaultProdCode_tb.Name = "DefaultProdCode_tb";
            this.DefaultProdCode_tb.Size = new Size(201, 25);
            this.DefaultProdCode_tb.TabIndex = 43;
            this.DefaultProdCode_tb.TextChanged += new EventHandler(this.DefaultProdCode_tb_TextChanged);
            this.DefaultProdCode_tb.KeyPress += new KeyPressEventHandler(this.DefaultProdCode_tb_KeyPress);
            this.DefaultProdCode_tb.KeyUp += new KeyEventHandler(this.DefaultProdCode_tb_KeyUp);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new Point(174, 35);
            this.label61.Margin = new Padding(2, 0, 2, 0);
            this.label61.Name = "label61";
            this.label61.Size = new Size(103, 20);
            this.label61.TabIndex = 46;
            this.label61.Text = "默认税收编码:";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new Point(507, 35);
            this.label60.Margin = new Padding(2, 0, 2, 0);
            this.label60.Name = "label60";
            this.label60.Size = new Size(103, 20);
            this.label60.TabIndex = 46;
            this.label60.Text = "税收分类简称:";
            // 
            // groupBox17
            // 
            this.groupBox17.BackColor = Color.White;
            this.groupBox17.Controls.Add(this.AllowChgProdPriceCb);
            this.groupBox17.Controls.Add(this.GoogsCntDotCntCb);
            this.groupBox17.Controls.Add(this.AllowSlpitGoodsCntCb);
            this.groupBox17.Controls.Add(this.EnSplitSingleProdPriceOvLimitCb);
            this.groupBox17.Controls.Add(this.button9);
            this.groupBox17.Controls.Add(this.label36);
            this.groupBox17.Dock = DockStyle.Top;
            this.groupBox17.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.groupBox17.Location = new Point(0, 85);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new Size(1187, 90);
            this.groupBox17.TabIndex = 29;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "单行商品金额超限自动拆分功能";
            // 
            // AllowChgProdPriceCb
            // 
            this.AllowChgProdPriceCb.AutoSize = true;
            this.AllowChgProdPriceCb.Location = new Point(332, 30);
            this.AllowChgProdPriceCb.Name = "AllowChgProdPriceCb";
            this.AllowChgProdPriceCb.Size = new Size(346, 24);
            this.AllowChgProdPriceCb.TabIndex = 47;
            this.AllowChgProdPriceCb.Text = "允许软件自动修改拆分后的最后一行的商品单价";
            this.AllowChgProdPriceCb.UseVisualStyleBackColor = true;
            // 
            // GoogsCntDotCntCb
            // 
            this.GoogsCntDotCntCb.BackColor = Color.White;
            this.GoogsCntDotCntCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.GoogsCntDotCntCb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.GoogsCntDotCntCb.FormattingEnabled = true;
            this.GoogsCntDotCntCb.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6" });
            this.GoogsCntDotCntCb.Location = new Point(470, 60);
            this.GoogsCntDotCntCb.Name = "GoogsCntDotCntCb";
            this.GoogsCntDotCntCb.Size = new Size(67, 23);
            this.GoogsCntDotCntCb.TabIndex = 43;
            // 
            // AllowSlpitGoodsCntCb
            // 
            this.AllowSlpitGoodsCntCb.AutoSize = true;
            this.AllowSlpitGoodsCntCb.Enabled = false;
            this.AllowSlpitGoodsCntCb.Location = new Point(10, 59);
            this.AllowSlpitGoodsCntCb.Name = "AllowSlpitGoodsCntCb";
            this.AllowSlpitGoodsCntCb.Size = new Size(181, 24);
            this.AllowSlpitGoodsCntCb.TabIndex = 42;
            this.AllowSlpitGoodsCntCb.Text = "允许将数量拆分为小数";
            this.AllowSlpitGoodsCntCb.UseVisualStyleBackColor = true;
            this.AllowSlpitGoodsCntCb.MouseClick += new MouseEventHandler(this.AllowSlpitGoodsCntCb_MouseClick);
            // 
            // EnSplitSingleProdPriceOvLimitCb
            // 
            this.EnSplitSingleProdPriceOvLimitCb.AutoSize = true;
            this.EnSplitSingleProdPriceOvLimitCb.Location = new Point(10, 30);
            this.EnSplitSingleProdPriceOvLimitCb.Name = "EnSplitSingleProdPriceOvLimitCb";
            this.EnSplitSingleProdPriceOvLimitCb.Size = new Size(256, 24);
            this.EnSplitSingleProdPriceOvLimitCb.TabIndex = 42;
            this.EnSplitSingleProdPriceOvLimitCb.Text = "单行商品金额超发票限额自动拆分";
            this.EnSplitSingleProdPriceOvLimitCb.UseVisualStyleBackColor = true;
            this.EnSplitSingleProdPriceOvLimitCb.MouseClick += new MouseEventHandler(this.EnSplitSingleProdPriceOvLimitCb_MouseClick);
            // 
            // button9
            // 
            this.button9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button9.BackColor = Color.Transparent;
            this.button9.ControlState = MyCtrls.ControlState.Normal;
            this.button9.ForeColor = Color.White;
            this.button9.Location = new Point(1055, 44);
            this.button9.Name = "button9";
            this.button9.RoundStyle = MyCtrls.RoundStyle.All;
            this.button9.Size = new Size(120, 37);
            this.button9.TabIndex = 41;
            this.button9.Text = "保 存";
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new EventHandler(this.button9_Click);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new Point(332, 61);
            this.label36.Margin = new Padding(2, 0, 2, 0);
            this.label36.Name = "label36";
            this.label36.Size = new Size(133, 20);
            this.label36.TabIndex = 46;
            this.label36.Text = "数量的小数点位数:";
            // 
            // panel11
            // 
            this.panel11.BackColor = Color.Transparent;
            this.panel11.Controls.Add(this.UserXlsFormatSettingGb);
            this.panel11.Controls.Add(this.groupBox8);
            this.panel11.Dock = DockStyle.Top;
            this.panel11.Location = new Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(1187, 85);
            this.panel11.TabIndex = 44;
            // 
            // UserXlsFormatSettingGb
            // 
            this.UserXlsFormatSettingGb.BackColor = Color.White;
            this.UserXlsFormatSettingGb.Controls.Add(this.ColNoCB_ssflbm);
            this.UserXlsFormatSettingGb.Controls.Add(this.ColNoCB_slv);
            this.UserXlsFormatSettingGb.Controls.Add(this.label95);
            this.UserXlsFormatSettingGb.Controls.Add(this.ColNoCB_je);
            this.UserXlsFormatSettingGb.Controls.Add(this.ColNoCB_dj);
            this.UserXlsFormatSettingGb.Controls.Add(this.ColNoCB_sl);
            this.UserXlsFormatSettingGb.Controls.Add(this.ColNoCB_dw);
            this.UserXlsFormatSettingGb.Controls.Add(this.ColNoCB_ggxh);
            this.UserXlsFormatSettingGb.Controls.Add(this.ColNoCB_spmc);
            this.UserXlsFormatSettingGb.Controls.Add(this.label12);
            this.UserXlsFormatSettingGb.Controls.Add(this.label96);
            this.UserXlsFormatSettingGb.Controls.Add(this.label94);
            this.UserXlsFormatSettingGb.Controls.Add(this.label77);
            this.UserXlsFormatSettingGb.Controls.Add(this.label78);
            this.UserXlsFormatSettingGb.Controls.Add(this.label14);
            this.UserXlsFormatSettingGb.Controls.Add(this.label9);
            this.UserXlsFormatSettingGb.Dock = DockStyle.Fill;
            this.UserXlsFormatSettingGb.Font = new Font("微软雅黑", 9F);
            this.UserXlsFormatSettingGb.Location = new Point(0, 0);
            this.UserXlsFormatSettingGb.Name = "UserXlsFormatSettingGb";
            this.UserXlsFormatSettingGb.Size = new Size(794, 85);
            this.UserXlsFormatSettingGb.TabIndex = 22;
            this.UserXlsFormatSettingGb.TabStop = false;
            this.UserXlsFormatSettingGb.Text = "自定义导入模板设定";
            // 
            // ColNoCB_ssflbm
            // 
            this.ColNoCB_ssflbm.BackColor = Color.White;
            this.ColNoCB_ssflbm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColNoCB_ssflbm.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColNoCB_ssflbm.ForeColor = Color.MediumBlue;
            this.ColNoCB_ssflbm.FormattingEnabled = true;
            this.ColNoCB_ssflbm.Location = new Point(620, 53);
            this.ColNoCB_ssflbm.Name = "ColNoCB_ssflbm";
            this.ColNoCB_ssflbm.Size = new Size(66, 23);
            this.ColNoCB_ssflbm.TabIndex = 7;
            // 
            // ColNoCB_slv
            // 
            this.ColNoCB_slv.BackColor = Color.White;
            this.ColNoCB_slv.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColNoCB_slv.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColNoCB_slv.ForeColor = Color.MediumBlue;
            this.ColNoCB_slv.FormattingEnabled = true;
            this.ColNoCB_slv.Location = new Point(620, 27);
            this.ColNoCB_slv.Name = "ColNoCB_slv";
            this.ColNoCB_slv.Size = new Size(66, 23);
            this.ColNoCB_slv.TabIndex = 5;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Font = new Font("微软雅黑", 9F);
            this.label95.Location = new Point(542, 56);
            this.label95.Margin = new Padding(2, 0, 2, 0);
            this.label95.Name = "label95";
            this.label95.Size = new Size(73, 20);
            this.label95.TabIndex = 12;
            this.label95.Text = "编码列号:";
            // 
            // ColNoCB_je
            // 
            this.ColNoCB_je.BackColor = Color.White;
            this.ColNoCB_je.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColNoCB_je.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColNoCB_je.ForeColor = Color.MediumBlue;
            this.ColNoCB_je.FormattingEnabled = true;
            this.ColNoCB_je.Location = new Point(449, 53);
            this.ColNoCB_je.Name = "ColNoCB_je";
            this.ColNoCB_je.Size = new Size(66, 23);
            this.ColNoCB_je.TabIndex = 4;
            // 
            // ColNoCB_dj
            // 
            this.ColNoCB_dj.BackColor = Color.White;
            this.ColNoCB_dj.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColNoCB_dj.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColNoCB_dj.ForeColor = Color.MediumBlue;
            this.ColNoCB_dj.FormattingEnabled = true;
            this.ColNoCB_dj.Location = new Point(449, 27);
            this.ColNoCB_dj.Name = "ColNoCB_dj";
            this.ColNoCB_dj.Size = new Size(66, 23);
            this.ColNoCB_dj.TabIndex = 3;
            // 
            // ColNoCB_sl
            // 
            this.ColNoCB_sl.BackColor = Color.White;
            this.ColNoCB_sl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColNoCB_sl.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColNoCB_sl.ForeColor = Color.MediumBlue;
            this.ColNoCB_sl.FormattingEnabled = true;
            this.ColNoCB_sl.Location = new Point(279, 53);
            this.ColNoCB_sl.Name = "ColNoCB_sl";
            this.ColNoCB_sl.Size = new Size(66, 23);
            this.ColNoCB_sl.TabIndex = 2;
            // 
            // ColNoCB_dw
            // 
            this.ColNoCB_dw.BackColor = Color.White;
            this.ColNoCB_dw.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColNoCB_dw.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColNoCB_dw.ForeColor = Color.MediumBlue;
            this.ColNoCB_dw.FormattingEnabled = true;
            this.ColNoCB_dw.Location = new Point(279, 27);
            this.ColNoCB_dw.Name = "ColNoCB_dw";
            this.ColNoCB_dw.Size = new Size(66, 23);
            this.ColNoCB_dw.TabIndex = 1;
            // 
            // ColNoCB_ggxh
            // 
            this.ColNoCB_ggxh.BackColor = Color.White;
            this.ColNoCB_ggxh.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColNoCB_ggxh.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColNoCB_ggxh.ForeColor = Color.MediumBlue;
            this.ColNoCB_ggxh.FormattingEnabled = true;
            this.ColNoCB_ggxh.Location = new Point(111, 53);
            this.ColNoCB_ggxh.Name = "ColNoCB_ggxh";
            this.ColNoCB_ggxh.Size = new Size(66, 23);
            this.ColNoCB_ggxh.TabIndex = 0;
            // 
            // ColNoCB_spmc
            // 
            this.ColNoCB_spmc.BackColor = Color.White;
            this.ColNoCB_spmc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColNoCB_spmc.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColNoCB_spmc.ForeColor = Color.MediumBlue;
            this.ColNoCB_spmc.FormattingEnabled = true;
            this.ColNoCB_spmc.Location = new Point(111, 27);
            this.ColNoCB_spmc.Name = "ColNoCB_spmc";
            this.ColNoCB_spmc.Size = new Size(66, 23);
            this.ColNoCB_spmc.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("微软雅黑", 9F);
            this.label12.Location = new Point(2, 54);
            this.label12.Margin = new Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(103, 20);
            this.label12.TabIndex = 12;
            this.label12.Text = "规格型号列号:";
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Font = new Font("微软雅黑", 9F);
            this.label96.Location = new Point(542, 29);
            this.label96.Margin = new Padding(2, 0, 2, 0);
            this.label96.Name = "label96";
            this.label96.Size = new Size(73, 20);
            this.label96.TabIndex = 12;
            this.label96.Text = "税率列号:";
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Font = new Font("微软雅黑", 9F);
            this.label94.Location = new Point(371, 54);
            this.label94.Margin = new Padding(2, 0, 2, 0);
            this.label94.Name = "label94";
            this.label94.Size = new Size(73, 20);
            this.label94.TabIndex = 12;
            this.label94.Text = "金额列号:";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Font = new Font("微软雅黑", 9F);
            this.label77.Location = new Point(200, 54);
            this.label77.Margin = new Padding(2, 0, 2, 0);
            this.label77.Name = "label77";
            this.label77.Size = new Size(73, 20);
            this.label77.TabIndex = 12;
            this.label77.Text = "数量列号:";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Font = new Font("微软雅黑", 9F);
            this.label78.Location = new Point(371, 28);
            this.label78.Margin = new Padding(2, 0, 2, 0);
            this.label78.Name = "label78";
            this.label78.Size = new Size(73, 20);
            this.label78.TabIndex = 12;
            this.label78.Text = "单价列号:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("微软雅黑", 9F);
            this.label14.Location = new Point(200, 28);
            this.label14.Margin = new Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(73, 20);
            this.label14.TabIndex = 12;
            this.label14.Text = "单位列号:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("微软雅黑", 9F);
            this.label9.Location = new Point(2, 28);
            this.label9.Margin = new Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(103, 20);
            this.label9.TabIndex = 12;
            this.label9.Text = "商品名称列号:";
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = Color.White;
            this.groupBox8.Controls.Add(this.button10);
            this.groupBox8.Controls.Add(this.SelDefaultExcelType);
            this.groupBox8.Controls.Add(this.SelUserExcelType);
            this.groupBox8.Dock = DockStyle.Right;
            this.groupBox8.Font = new Font("微软雅黑", 9F);
            this.groupBox8.Location = new Point(794, 0);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(393, 85);
            this.groupBox8.TabIndex = 23;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Excel模板格式";
            // 
            // button10
            // 
            this.button10.Anchor = AnchorStyles.None;
            this.button10.BackColor = Color.Transparent;
            this.button10.ControlState = MyCtrls.ControlState.Normal;
            this.button10.Font = new Font("微软雅黑", 9F);
            this.button10.ForeColor = Color.White;
            this.button10.Location = new Point(261, 40);
            this.button10.Name = "button10";
            this.button10.Radius = 10;
            this.button10.RoundStyle = MyCtrls.RoundStyle.All;
            this.button10.Size = new Size(120, 37);
            this.button10.TabIndex = 28;
            this.button10.Text = "下载导入模板";
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new EventHandler(this.button10_Click);
            // 
            // SelDefaultExcelType
            // 
            this.SelDefaultExcelType.AutoSize = true;
            this.SelDefaultExcelType.BackColor = Color.Transparent;
            this.SelDefaultExcelType.Font = new Font("微软雅黑", 9F);
            this.SelDefaultExcelType.ForeColor = Color.Blue;
            this.SelDefaultExcelType.Location = new Point(18, 27);
            this.SelDefaultExcelType.Name = "SelDefaultExcelType";
            this.SelDefaultExcelType.Size = new Size(150, 24);
            this.SelDefaultExcelType.TabIndex = 16;
            this.SelDefaultExcelType.TabStop = true;
            this.SelDefaultExcelType.Text = "使用默认导入模板";
            this.SelDefaultExcelType.UseVisualStyleBackColor = false;
            this.SelDefaultExcelType.MouseClick += new MouseEventHandler(this.SelDefaultExcelType_MouseClick);
            // 
            // SelUserExcelType
            // 
            this.SelUserExcelType.AutoSize = true;
            this.SelUserExcelType.Font = new Font("微软雅黑", 9F);
            this.SelUserExcelType.ForeColor = Color.Blue;
            this.SelUserExcelType.Location = new Point(18, 58);
            this.SelUserExcelType.Name = "SelUserExcelType";
            this.SelUserExcelType.Size = new Size(165, 24);
            this.SelUserExcelType.TabIndex = 16;
            this.SelUserExcelType.TabStop = true;
            this.SelUserExcelType.Text = "使用自定义导入模板";
            this.SelUserExcelType.UseVisualStyleBackColor = true;
            this.SelUserExcelType.MouseClick += new MouseEventHandler(this.SelUserExcelType_MouseClick);
            // 
            // buyerMgmtPage
            // 
            this.buyerMgmtPage.BackColor = Color.White;
            this.buyerMgmtPage.Controls.Add(this.CustomerImpDragTipLab);
            this.buyerMgmtPage.Controls.Add(this.CustomerDgv);
            this.buyerMgmtPage.Controls.Add(this.panel18);
            this.buyerMgmtPage.Font = new Font("微软雅黑", 9F);
            this.buyerMgmtPage.Location = new Point(4, 34);
            this.buyerMgmtPage.Name = "buyerMgmtPage";
            this.buyerMgmtPage.Size = new Size(1187, 808);
            this.buyerMgmtPage.TabIndex = 10;
            this.buyerMgmtPage.Text = "客户编码 ";
            // 
            // CustomerImpDragTipLab
            // 
            this.CustomerImpDragTipLab.Anchor = AnchorStyles.None;
            this.CustomerImpDragTipLab.AutoSize = true;
            this.CustomerImpDragTipLab.Font = new Font("微软雅黑", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(134)));
            this.CustomerImpDragTipLab.ForeColor = Color.DeepSkyBlue;
            this.CustomerImpDragTipLab.Location = new Point(380, 360);
            this.CustomerImpDragTipLab.Name = "CustomerImpDragTipLab";
            this.CustomerImpDragTipLab.Size = new Size(401, 20);
            this.CustomerImpDragTipLab.TabIndex = 25;
            this.CustomerImpDragTipLab.Text = "将客户编码文件（txt、xml、xls、xlsx）拖到这里自动导入";
            // 
            // CustomerDgv
            // 
            this.CustomerDgv.AllowUserToAddRows = false;
            this.CustomerDgv.AllowUserToDeleteRows = false;
            this.CustomerDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.CustomerDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.CustomerDgv.BackgroundColor = Color.White;
            this.CustomerDgv.BorderStyle = BorderStyle.Fixed3D;
            customerHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            customerHeaderStyle.BackColor = Color.LemonChiffon;
            customerHeaderStyle.Font = new Font("微软雅黑", 9F);
            customerHeaderStyle.ForeColor = SystemColors.WindowText;
            customerHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            customerHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            customerHeaderStyle.WrapMode = DataGridViewTriState.False;
            this.CustomerDgv.ColumnHeadersDefaultCellStyle = customerHeaderStyle;
            this.CustomerDgv.ColumnHeadersHeight = 30;
            this.CustomerDgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            customerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            customerCellStyle.BackColor = SystemColors.Window;
            customerCellStyle.Font = new Font("微软雅黑", 9F);
            customerCellStyle.ForeColor = SystemColors.ControlText;
            customerCellStyle.SelectionBackColor = Color.SkyBlue;
            customerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            customerCellStyle.WrapMode = DataGridViewTriState.False;
            this.CustomerDgv.DefaultCellStyle = customerCellStyle;
            this.CustomerDgv.Dock = DockStyle.Fill;
            this.CustomerDgv.EnableHeadersVisualStyles = false;
            this.CustomerDgv.Location = new Point(0, 98);
            this.CustomerDgv.Margin = new Padding(2);
            this.CustomerDgv.Name = "CustomerDgv";
            this.CustomerDgv.RowTemplate.Height = 27;
            this.CustomerDgv.Size = new Size(1187, 710);
            this.CustomerDgv.TabIndex = 0;
            this.CustomerDgv.DataSourceChanged += new EventHandler(this.CustomerDgv_DataSourceChanged);
            this.CustomerDgv.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.CustomerDgv_CellBeginEdit);
            this.CustomerDgv.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.CustomerDgv_CellContextMenuStripNeeded);
            this.CustomerDgv.CellEndEdit += new DataGridViewCellEventHandler(this.CustomerDgv_CellEndEdit);
            this.CustomerDgv.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.CustomerDgv_RowStateChanged);
            this.CustomerDgv.DragDrop += new DragEventHandler(this.CustomerDgv_DragDrop);
            this.CustomerDgv.DragEnter += new DragEventHandler(this.CustomerDgv_DragEnter);
            this.CustomerDgv.DragLeave += new EventHandler(this.CustomerDgv_DragLeave);
            // 
            // panel18
            // 
            this.panel18.BackColor = Color.White;
            this.panel18.Controls.Add(this.gfxxgl_cx_btm);
            this.panel18.Controls.Add(this.gfxxgl_gfdzdh_tb);
            this.panel18.Controls.Add(this.label87);
            this.panel18.Controls.Add(this.gfxxgl_gfyhzh_tb);
            this.panel18.Controls.Add(this.label88);
            this.panel18.Controls.Add(this.gfxxgl_gfsh_tb);
            this.panel18.Controls.Add(this.label89);
            this.panel18.Controls.Add(this.gfxxgl_gfmc_tb);
            this.panel18.Controls.Add(this.label91);
            this.panel18.Controls.Add(this.gfxxgl_gfjp_tb);
            this.panel18.Controls.Add(this.label93);
            this.panel18.Controls.Add(this.button15);
            this.panel18.Controls.Add(this.button52);
            this.panel18.Controls.Add(this.button1);
            this.panel18.Controls.Add(this.button53);
            this.panel18.Controls.Add(this.button54);
            this.panel18.Dock = DockStyle.Top;
            this.panel18.Location = new Point(0, 0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new Size(1187, 98);
            this.panel18.TabIndex = 16;
            // 
            // gfxxgl_cx_btm
            // 
            this.gfxxgl_cx_btm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.gfxxgl_cx_btm.BackColor = Color.Transparent;
            this.gfxxgl_cx_btm.BaseColor = Color.DarkOrange;
            this.gfxxgl_cx_btm.ControlState = MyCtrls.ControlState.Normal;
            this.gfxxgl_cx_btm.ForeColor = Color.White;
            this.gfxxgl_cx_btm.Location = new Point(964, 7);
            this.gfxxgl_cx_btm.Name = "gfxxgl_cx_btm";
            this.gfxxgl_cx_btm.RoundStyle = MyCtrls.RoundStyle.All;
            this.gfxxgl_cx_btm.Size = new Size(70, 30);
            this.gfxxgl_cx_btm.TabIndex = 5;
            this.gfxxgl_cx_btm.Text = "查 询";
            this.gfxxgl_cx_btm.UseVisualStyleBackColor = false;
            this.gfxxgl_cx_btm.Click += new EventHandler(this.gfxxgl_cx_btm_Click);
            // 
            // gfxxgl_gfdzdh_tb
            // 
            this.gfxxgl_gfdzdh_tb.BackColor = Color.White;
            this.gfxxgl_gfdzdh_tb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfdzdh_tb.Location = new Point(515, 9);
            this.gfxxgl_gfdzdh_tb.Margin = new Padding(2);
            this.gfxxgl_gfdzdh_tb.Name = "gfxxgl_gfdzdh_tb";
            this.gfxxgl_gfdzdh_tb.Size = new Size(405, 25);
            this.gfxxgl_gfdzdh_tb.TabIndex = 3;
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new Point(407, 11);
            this.label87.Margin = new Padding(2, 0, 2, 0);
            this.label87.Name = "label87";
            this.label87.Size = new Size(100, 20);
            this.label87.TabIndex = 25;
            this.label87.Text = "地 址、电  话:";
            // 
            // gfxxgl_gfyhzh_tb
            // 
            this.gfxxgl_gfyhzh_tb.BackColor = Color.White;
            this.gfxxgl_gfyhzh_tb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfyhzh_tb.Location = new Point(515, 37);
            this.gfxxgl_gfyhzh_tb.Margin = new Padding(2);
            this.gfxxgl_gfyhzh_tb.Name = "gfxxgl_gfyhzh_tb";
            this.gfxxgl_gfyhzh_tb.Size = new Size(405, 25);
            this.gfxxgl_gfyhzh_tb.TabIndex = 4;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new Point(407, 39);
            this.label88.Margin = new Padding(2, 0, 2, 0);
            this.label88.Name = "label88";
            this.label88.Size = new Size(103, 20);
            this.label88.TabIndex = 26;
            this.label88.Text = "开户行及账号:";
            // 
            // gfxxgl_gfsh_tb
            // 
            this.gfxxgl_gfsh_tb.BackColor = Color.White;
            this.gfxxgl_gfsh_tb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfsh_tb.Location = new Point(86, 64);
            this.gfxxgl_gfsh_tb.Margin = new Padding(2);
            this.gfxxgl_gfsh_tb.Name = "gfxxgl_gfsh_tb";
            this.gfxxgl_gfsh_tb.Size = new Size(311, 25);
            this.gfxxgl_gfsh_tb.TabIndex = 2;
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new Point(7, 68);
            this.label89.Margin = new Padding(2, 0, 2, 0);
            this.label89.Name = "label89";
            this.label89.Size = new Size(73, 20);
            this.label89.TabIndex = 27;
            this.label89.Text = "购方税号:";
            // 
            // gfxxgl_gfmc_tb
            // 
            this.gfxxgl_gfmc_tb.BackColor = Color.White;
            this.gfxxgl_gfmc_tb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfmc_tb.Location = new Point(86, 37);
            this.gfxxgl_gfmc_tb.Margin = new Padding(2);
            this.gfxxgl_gfmc_tb.Name = "gfxxgl_gfmc_tb";
            this.gfxxgl_gfmc_tb.Size = new Size(311, 25);
            this.gfxxgl_gfmc_tb.TabIndex = 1;
            this.gfxxgl_gfmc_tb.TextChanged += new EventHandler(this.gfxxgl_gfmc_tb_TextChanged);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new Point(7, 38);
            this.label91.Margin = new Padding(2, 0, 2, 0);
            this.label91.Name = "label91";
            this.label91.Size = new Size(73, 20);
            this.label91.TabIndex = 28;
            this.label91.Text = "购方名称:";
            // 
            // gfxxgl_gfjp_tb
            // 
            this.gfxxgl_gfjp_tb.BackColor = Color.White;
            this.gfxxgl_gfjp_tb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfjp_tb.Location = new Point(86, 9);
            this.gfxxgl_gfjp_tb.Margin = new Padding(2);
            this.gfxxgl_gfjp_tb.Name = "gfxxgl_gfjp_tb";
            this.gfxxgl_gfjp_tb.Size = new Size(311, 25);
            this.gfxxgl_gfjp_tb.TabIndex = 0;
            this.gfxxgl_gfjp_tb.KeyDown += new KeyEventHandler(this.gfxxgl_gfjp_tb_KeyDown);
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new Point(7, 12);
            this.label93.Margin = new Padding(2, 0, 2, 0);
            this.label93.Name = "label93";
            this.label93.Size = new Size(73, 20);
            this.label93.TabIndex = 29;
            this.label93.Text = "名称简拼:";
            // 
            // button15
            // 
            this.button15.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button15.BackColor = Color.Transparent;
            this.button15.ControlState = MyCtrls.ControlState.Normal;
            this.button15.ForeColor = Color.White;
            this.button15.Location = new Point(1112, 40);
            this.button15.Name = "button15";
            this.button15.RoundStyle = MyCtrls.RoundStyle.All;
            this.button15.Size = new Size(70, 30);
            this.button15.TabIndex = 10;
            this.button15.Text = "导 出";
            this.button15.UseVisualStyleBackColor = false;
            this.button15.Click += new EventHandler(this.button15_Click);
            // 
            // button52
            // 
            this.button52.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button52.BackColor = Color.Transparent;
            this.button52.ControlState = MyCtrls.ControlState.Normal;
            this.button52.ForeColor = Color.White;
            this.button52.Location = new Point(1112, 7);
            this.button52.Name = "button52";
            this.button52.RoundStyle = MyCtrls.RoundStyle.All;
            this.button52.Size = new Size(70, 30);
            this.button52.TabIndex = 9;
            this.button52.Text = "导 入";
            this.button52.UseVisualStyleBackColor = false;
            this.button52.Click += new EventHandler(this.button52_Click);
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.BackColor = Color.Transparent;
            this.button1.ControlState = MyCtrls.ControlState.Normal;
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(1038, 40);
            this.button1.Name = "button1";
            this.button1.RoundStyle = MyCtrls.RoundStyle.All;
            this.button1.Size = new Size(70, 30);
            this.button1.TabIndex = 8;
            this.button1.Text = "删 除";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button53
            // 
            this.button53.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button53.BackColor = Color.Transparent;
            this.button53.ControlState = MyCtrls.ControlState.Normal;
            this.button53.ForeColor = Color.White;
            this.button53.Location = new Point(964, 40);
            this.button53.Name = "button53";
            this.button53.RoundStyle = MyCtrls.RoundStyle.All;
            this.button53.Size = new Size(70, 30);
            this.button53.TabIndex = 6;
            this.button53.Text = "清 空";
            this.button53.UseVisualStyleBackColor = false;
            this.button53.Click += new EventHandler(this.button53_Click);
            // 
            // button54
            // 
            this.button54.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button54.BackColor = Color.Transparent;
            this.button54.ControlState = MyCtrls.ControlState.Normal;
            this.button54.ForeColor = Color.White;
            this.button54.Location = new Point(1038, 7);
            this.button54.Name = "button54";
            this.button54.RoundStyle = MyCtrls.RoundStyle.All;
            this.button54.Size = new Size(70, 30);
            this.button54.TabIndex = 7;
            this.button54.Text = "增 加";
            this.button54.UseVisualStyleBackColor = false;
            this.button54.Click += new EventHandler(this.button54_Click);
            // 
            // spbmPage
            // 
            this.spbmPage.BackColor = Color.White;
            this.spbmPage.Controls.Add(this.ProdTaxCodeDragTipLab);
            this.spbmPage.Controls.Add(this.ProdTaxCodeTipLab);
            this.spbmPage.Controls.Add(this.ProdCodeDgvCb);
            this.spbmPage.Controls.Add(this.ProdTaxCodeDgv);
            this.spbmPage.Controls.Add(this.panel2);
            this.spbmPage.Controls.Add(this.panel17);
            this.spbmPage.Font = new Font("微软雅黑", 9F);
            this.spbmPage.Location = new Point(4, 34);
            this.spbmPage.Name = "spbmPage";
            this.spbmPage.Size = new Size(1187, 808);
            this.spbmPage.TabIndex = 11;
            this.spbmPage.Text = "商品编码 ";
            // 
            // ProdTaxCodeDragTipLab
            // 
            this.ProdTaxCodeDragTipLab.Anchor = AnchorStyles.None;
            this.ProdTaxCodeDragTipLab.AutoSize = true;
            this.ProdTaxCodeDragTipLab.Font = new Font("微软雅黑", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(134)));
            this.ProdTaxCodeDragTipLab.ForeColor = Color.DeepSkyBlue;
            this.ProdTaxCodeDragTipLab.Location = new Point(399, 400);
            this.ProdTaxCodeDragTipLab.Name = "ProdTaxCodeDragTipLab";
            this.ProdTaxCodeDragTipLab.Size = new Size(401, 20);
            this.ProdTaxCodeDragTipLab.TabIndex = 27;
            this.ProdTaxCodeDragTipLab.Text = "将商品编码文件（txt、xml、xls、xlsx）拖到这里自动导入";
            // 
            // ProdTaxCodeTipLab
            // 
            this.ProdTaxCodeTipLab.Anchor = AnchorStyles.None;
            this.ProdTaxCodeTipLab.AutoSize = true;
            this.ProdTaxCodeTipLab.Font = new Font("微软雅黑 Light", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(134)));
            this.ProdTaxCodeTipLab.ForeColor = Color.DarkGray;
            this.ProdTaxCodeTipLab.Location = new Point(482, 367);
            this.ProdTaxCodeTipLab.Name = "ProdTaxCodeTipLab";
            this.ProdTaxCodeTipLab.Size = new Size(234, 20);
            this.ProdTaxCodeTipLab.TabIndex = 26;
            this.ProdTaxCodeTipLab.Text = "查询后单击鼠标右键选择更多功能";
            // 
            // ProdCodeDgvCb
            // 
            this.ProdCodeDgvCb.BackColor = Color.White;
            this.ProdCodeDgvCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ProdCodeDgvCb.FlatStyle = FlatStyle.Flat;
            this.ProdCodeDgvCb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ProdCodeDgvCb.FormattingEnabled = true;
            this.ProdCodeDgvCb.Items.AddRange(new object[] { "", "Y", "N" });
            this.ProdCodeDgvCb.Location = new Point(14, 123);
            this.ProdCodeDgvCb.Name = "ProdCodeDgvCb";
            this.ProdCodeDgvCb.Size = new Size(116, 23);
            this.ProdCodeDgvCb.TabIndex = 25;
            this.ProdCodeDgvCb.Visible = false;
            this.ProdCodeDgvCb.SelectionChangeCommitted += new EventHandler(this.ProdCodeDgvCb_SelectionChangeCommitted);
            this.ProdCodeDgvCb.DropDownClosed += new EventHandler(this.ProdCodeDgvCb_DropDownClosed);
            // 
            // ProdTaxCodeDgv
            // 
            this.ProdTaxCodeDgv.AllowUserToAddRows = false;
            this.ProdTaxCodeDgv.AllowUserToDeleteRows = false;
            this.ProdTaxCodeDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.ProdTaxCodeDgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.ProdTaxCodeDgv.BackgroundColor = Color.White;
            this.ProdTaxCodeDgv.BorderStyle = BorderStyle.Fixed3D;
            prodHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            prodHeaderStyle.BackColor = Color.LemonChiffon;
            prodHeaderStyle.Font = new Font("微软雅黑", 9F);
            prodHeaderStyle.ForeColor = SystemColors.WindowText;
            prodHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            prodHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            prodHeaderStyle.WrapMode = DataGridViewTriState.False;
            this.ProdTaxCodeDgv.ColumnHeadersDefaultCellStyle = prodHeaderStyle;
            this.ProdTaxCodeDgv.ColumnHeadersHeight = 30;
            this.ProdTaxCodeDgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            prodCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            prodCellStyle.BackColor = SystemColors.Window;
            prodCellStyle.Font = new Font("微软雅黑", 9F);
            prodCellStyle.ForeColor = SystemColors.ControlText;
            prodCellStyle.SelectionBackColor = Color.SkyBlue;
            prodCellStyle.SelectionForeColor = SystemColors.HighlightText;
            prodCellStyle.WrapMode = DataGridViewTriState.False;
            this.ProdTaxCodeDgv.DefaultCellStyle = prodCellStyle;
            this.ProdTaxCodeDgv.Dock = DockStyle.Fill;
            this.ProdTaxCodeDgv.EnableHeadersVisualStyles = false;
            this.ProdTaxCodeDgv.Location = new Point(0, 100);
            this.ProdTaxCodeDgv.Margin = new Padding(2);
            this.ProdTaxCodeDgv.Name = "ProdTaxCodeDgv";
            this.ProdTaxCodeDgv.RowTemplate.Height = 27;
            this.ProdTaxCodeDgv.Size = new Size(1187, 675);
            this.ProdTaxCodeDgv.TabIndex = 0;
            this.ProdTaxCodeDgv.DataSourceChanged += new EventHandler(this.ProdTaxCodeDgv_DataSourceChanged);
            this.ProdTaxCodeDgv.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.ProdTaxCodeDgv_CellBeginEdit);
            this.ProdTaxCodeDgv.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.ProdTaxCodeDgv_CellContextMenuStripNeeded);
            this.ProdTaxCodeDgv.CellEndEdit += new DataGridViewCellEventHandler(this.ProdTaxCodeDgv_CellEndEdit);
            this.ProdTaxCodeDgv.CellFormatting += new DataGridViewCellFormattingEventHandler(this.ProdTaxCodeDgv_CellFormatting);
            this.ProdTaxCodeDgv.CellMouseEnter += new DataGridViewCellEventHandler(this.ProdTaxCodeDgv_CellMouseEnter);
            this.ProdTaxCodeDgv.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.ProdTaxCodeDgv_EditingControlShowing);
            this.ProdTaxCodeDgv.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.ProdTaxCodeDgv_RowStateChanged);
            this.ProdTaxCodeDgv.SelectionChanged += new EventHandler(this.ProdTaxCodeDgv_SelectionChanged);
            this.ProdTaxCodeDgv.DragDrop += new DragEventHandler(this.ProdTaxCodeDgv_DragDrop);
            this.ProdTaxCodeDgv.DragEnter += new DragEventHandler(this.ProdTaxCodeDgv_DragEnter);
            this.ProdTaxCodeDgv.DragLeave += new EventHandler(this.ProdTaxCodeDgv_DragLeave);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.QryInvoResDispDgvOpPanel);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 775);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1187, 33);
            this.panel2.TabIndex = 22;
            // 
            // QryInvoResDispDgvOpPanel
            // 
            this.QryInvoResDispDgvOpPanel.BackColor = Color.White;
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.NextPageLk);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.PrevPageLk);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.HomePageLk);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.NullLab2);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.TotalInvoRecCntLab);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.NullLab1);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.TotalInvoRecPagesLab);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.CurPageIndexCb);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.label84);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.DispRecCntPerPageCb);
            this.QryInvoResDispDgvOpPanel.Controls.Add(this.label85);
            this.QryInvoResDispDgvOpPanel.Dock = DockStyle.Bottom;
            this.QryInvoResDispDgvOpPanel.Location = new Point(0, 8);
            this.QryInvoResDispDgvOpPanel.Name = "QryInvoResDispDgvOpPanel";
            this.QryInvoResDispDgvOpPanel.Size = new Size(1187, 25);
            this.QryInvoResDispDgvOpPanel.TabIndex = 25;
            this.QryInvoResDispDgvOpPanel.Visible = false;
            // 
            // NextPageLk
            // 
            this.NextPageLk.AutoSize = true;
            this.NextPageLk.Dock = DockStyle.Left;
            this.NextPageLk.Location = new Point(574, 0);
            this.NextPageLk.Name = "NextPageLk";
            this.NextPageLk.Padding = new Padding(0, 2, 0, 2);
            this.NextPageLk.Size = new Size(54, 24);
            this.NextPageLk.TabIndex = 16;
            this.NextPageLk.TabStop = true;
            this.NextPageLk.Text = "下一页";
            this.NextPageLk.LinkClicked += new LinkLabelLinkClickedEventHandler(this.NextPageLk_LinkClicked);
            // 
            // PrevPageLk
            // 
            this.PrevPageLk.AutoSize = true;
            this.PrevPageLk.Dock = DockStyle.Left;
            this.PrevPageLk.Location = new Point(520, 0);
            this.PrevPageLk.Name = "PrevPageLk";
            this.PrevPageLk.Padding = new Padding(0, 2, 0, 2);
            this.PrevPageLk.Size = new Size(54, 24);
            this.PrevPageLk.TabIndex = 16;
            this.PrevPageLk.TabStop = true;
            this.PrevPageLk.Text = "上一页";
            this.PrevPageLk.LinkClicked += new LinkLabelLinkClickedEventHandler(this.PrevPageLk_LinkClicked);
            // 
            // HomePageLk
            // 
            this.HomePageLk.AutoSize = true;
            this.HomePageLk.Dock = DockStyle.Left;
            this.HomePageLk.LinkColor = Color.Blue;
            this.HomePageLk.Location = new Point(481, 0);
            this.HomePageLk.Name = "HomePageLk";
            this.HomePageLk.Padding = new Padding(0, 2, 0, 2);
            this.HomePageLk.Size = new Size(39, 24);
            this.HomePageLk.TabIndex = 16;
            this.HomePageLk.TabStop = true;
            this.HomePageLk.Text = "首页";
            this.HomePageLk.LinkClicked += new LinkLabelLinkClickedEventHandler(this.HomePageLk_LinkClicked);
            // 
            // NullLab2
            // 
            this.NullLab2.AutoSize = true;
            this.NullLab2.Dock = DockStyle.Left;
            this.NullLab2.Location = new Point(456, 0);
            this.NullLab2.Name = "NullLab2";
            this.NullLab2.Size = new Size(25, 20);
            this.NullLab2.TabIndex = 22;
            this.NullLab2.Text = "    ";
            // 
            // TotalInvoRecCntLab
            // 
            this.TotalInvoRecCntLab.AutoSize = true;
            this.TotalInvoRecCntLab.Dock = DockStyle.Left;
            this.TotalInvoRecCntLab.Location = new Point(365, 0);
            this.TotalInvoRecCntLab.Name = "TotalInvoRecCntLab";
            this.TotalInvoRecCntLab.Padding = new Padding(0, 2, 0, 2);
            this.TotalInvoRecCntLab.Size = new Size(91, 24);
            this.TotalInvoRecCntLab.TabIndex = 19;
            this.TotalInvoRecCntLab.Text = "共计*条记录";
            // 
            // NullLab1
            // 
            this.NullLab1.AutoSize = true;
            this.NullLab1.Dock = DockStyle.Left;
            this.NullLab1.Location = new Point(340, 0);
            this.NullLab1.Name = "NullLab1";
            this.NullLab1.Size = new Size(25, 20);
            this.NullLab1.TabIndex = 21;
            this.NullLab1.Text = "    ";
            // 
            // TotalInvoRecPagesLab
            // 
            this.TotalInvoRecPagesLab.AutoSize = true;
            this.TotalInvoRecPagesLab.Dock = DockStyle.Left;
            this.TotalInvoRecPagesLab.Location = new Point(264, 0);
            this.TotalInvoRecPagesLab.Name = "TotalInvoRecPagesLab";
            this.TotalInvoRecPagesLab.Padding = new Padding(0, 2, 0, 2);
            this.TotalInvoRecPagesLab.Size = new Size(76, 24);
            this.TotalInvoRecPagesLab.TabIndex = 19;
            this.TotalInvoRecPagesLab.Text = "页，共*页";
            // 
            // CurPageIndexCb
            // 
            this.CurPageIndexCb.BackColor = Color.White;
            this.CurPageIndexCb.Dock = DockStyle.Left;
            this.CurPageIndexCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CurPageIndexCb.FlatStyle = FlatStyle.System;
            this.CurPageIndexCb.Font = new Font("宋体", 8F);
            this.CurPageIndexCb.FormattingEnabled = true;
            this.CurPageIndexCb.Location = new Point(192, 0);
            this.CurPageIndexCb.Name = "CurPageIndexCb";
            this.CurPageIndexCb.Size = new Size(72, 21);
            this.CurPageIndexCb.TabIndex = 20;
            this.CurPageIndexCb.SelectionChangeCommitted += new EventHandler(this.CurPageIndexCb_SelectionChangeCommitted);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Dock = DockStyle.Left;
            this.label84.Location = new Point(148, 0);
            this.label84.Name = "label84";
            this.label84.Padding = new Padding(0, 2, 0, 2);
            this.label84.Size = new Size(44, 24);
            this.label84.TabIndex = 19;
            this.label84.Text = "     第";
            // 
            // DispRecCntPerPageCb
            // 
            this.DispRecCntPerPageCb.Dock = DockStyle.Left;
            this.DispRecCntPerPageCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DispRecCntPerPageCb.Font = new Font("宋体", 8F);
            this.DispRecCntPerPageCb.FormattingEnabled = true;
            this.DispRecCntPerPageCb.Items.AddRange(new object[] { "30", "50", "70", "100", "150", "200", "300", "500", "1000", "3000", "5000", "10000" });
            this.DispRecCntPerPageCb.Location = new Point(73, 0);
            this.DispRecCntPerPageCb.Name = "DispRecCntPerPageCb";
            this.DispRecCntPerPageCb.Size = new Size(75, 21);
            this.DispRecCntPerPageCb.TabIndex = 20;
            this.DispRecCntPerPageCb.SelectionChangeCommitted += new EventHandler(this.DispRecCntPerPageCb_SelectionChangeCommitted);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Dock = DockStyle.Left;
            this.label85.Location = new Point(0, 0);
            this.label85.Name = "label85";
            this.label85.Padding = new Padding(0, 2, 0, 2);
            this.label85.Size = new Size(73, 24);
            this.label85.TabIndex = 19;
            this.label85.Text = "每页条数:";
            // 
            // panel17
            // 
            this.panel17.BackColor = Color.White;
            this.panel17.Controls.Add(this.bmglSlvCb);
            this.panel17.Controls.Add(this.SpxxSfsyyhzcComb);
            this.panel17.Controls.Add(this.SpxxYhzclxCb);
            this.panel17.Controls.Add(this.label57);
            this.panel17.Controls.Add(this.label70);
            this.panel17.Controls.Add(this.OverWriteRepeateProdCb);
            this.panel17.Controls.Add(this.DelAllProdCodeBtn);
            this.panel17.Controls.Add(this.ClearProdTaxCodeQryRes);
            this.panel17.Controls.Add(this.AddProdTaxCodeBtn);
            this.panel17.Controls.Add(this.QryProdTaxCodeBtn);
            this.panel17.Controls.Add(this.SpxxLsllxComb);
            this.panel17.Controls.Add(this.button56);
            this.panel17.Controls.Add(this.button57);
            this.panel17.Controls.Add(this.bmgl_spgg_tb);
            this.panel17.Controls.Add(this.label3);
            this.panel17.Controls.Add(this.label62);
            this.panel17.Controls.Add(this.label30);
            this.panel17.Controls.Add(this.BmglTaxClassNameTb);
            this.panel17.Controls.Add(this.label46);
            this.panel17.Controls.Add(this.bmgl_spbm_tb);
            this.panel17.Controls.Add(this.label82);
            this.panel17.Controls.Add(this.bmgl_spmc_tb);
            this.panel17.Controls.Add(this.label83);
            this.panel17.Dock = DockStyle.Top;
            this.panel17.Location = new Point(0, 0);
            this.panel17.Name = "panel17";
            this.panel17.Size = new Size(1187, 100);
            this.panel17.TabIndex = 18;
            // 
            // bmglSlvCb
            // 
            this.bmglSlvCb.BackColor = Color.White;
            this.bmglSlvCb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bmglSlvCb.FormattingEnabled = true;
            this.bmglSlvCb.Items.AddRange(new object[] { "", "0%", "1%", "2%", "3%", "4%", "5%", "6%", "7%", "8%", "9%", "10%", "11%", "12%", "13%" });
            this.bmglSlvCb.Location = new Point(85, 66);
            this.bmglSlvCb.Name = "bmglSlvCb";
            this.bmglSlvCb.Size = new Size(90, 23);
            this.bmglSlvCb.TabIndex = 4;
            this.bmglSlvCb.SelectionChangeCommitted += new EventHandler(this.bmglSlvCb_SelectionChangeCommitted);
            // 
            // SpxxSfsyyhzcComb
            // 
            this.SpxxSfsyyhzcComb.BackColor = Color.White;
            this.SpxxSfsyyhzcComb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SpxxSfsyyhzcComb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.SpxxSfsyyhzcComb.FormattingEnabled = true;
            this.SpxxSfsyyhzcComb.Items.AddRange(new object[] { "", "是", "否" });
            this.SpxxSfsyyhzcComb.Location = new Point(538, 66);
            this.SpxxSfsyyhzcComb.Name = "SpxxSfsyyhzcComb";
            this.SpxxSfsyyhzcComb.Size = new Size(71, 23);
            this.SpxxSfsyyhzcComb.TabIndex = 6;
            // 
            // SpxxYhzclxCb
            // 
            this.SpxxYhzclxCb.BackColor = Color.White;
            this.SpxxYhzclxCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SpxxYhzclxCb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.SpxxYhzclxCb.FormattingEnabled = true;
            this.SpxxYhzclxCb.Items.AddRange(new object[] { "", "免税", "不征税" });
            this.SpxxYhzclxCb.Location = new Point(732, 66);
            this.SpxxYhzclxCb.Name = "SpxxYhzclxCb";
            this.SpxxYhzclxCb.Size = new Size(138, 23);
            this.SpxxYhzclxCb.TabIndex = 7;
            this.SpxxYhzclxCb.SelectionChangeCommitted += new EventHandler(this.SpxxYhzclxCb_SelectionChangeCommitted);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new Point(430, 67);
            this.label57.Margin = new Padding(2, 0, 2, 0);
            this.label57.Name = "label57";
            this.label57.Size = new Size(103, 20);
            this.label57.TabIndex = 20;
            this.label57.Text = "享受优惠政策:";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new Point(624, 67);
            this.label70.Margin = new Padding(2, 0, 2, 0);
            this.label70.Name = "label70";
            this.label70.Size = new Size(103, 20);
            this.label70.TabIndex = 21;
            this.label70.Text = "优惠政策类型:";
            // 
            // OverWriteRepeateProdCb
            // 
            this.OverWriteRepeateProdCb.AutoSize = true;
            this.OverWriteRepeateProdCb.Location = new Point(891, 71);
            this.OverWriteRepeateProdCb.Name = "OverWriteRepeateProdCb";
            this.OverWriteRepeateProdCb.Size = new Size(256, 24);
            this.OverWriteRepeateProdCb.TabIndex = 8;
            this.OverWriteRepeateProdCb.Text = "导入时自动更新已存在的商品信息";
            this.OverWriteRepeateProdCb.UseVisualStyleBackColor = true;
            // 
            // DelAllProdCodeBtn
            // 
            this.DelAllProdCodeBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.DelAllProdCodeBtn.BackColor = Color.Transparent;
            this.DelAllProdCodeBtn.ControlState = MyCtrls.ControlState.Normal;
            this.DelAllProdCodeBtn.ForeColor = Color.White;
            this.DelAllProdCodeBtn.Location = new Point(1090, 3);
            this.DelAllProdCodeBtn.Name = "DelAllProdCodeBtn";
            this.DelAllProdCodeBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.DelAllProdCodeBtn.Size = new Size(90, 30);
            this.DelAllProdCodeBtn.TabIndex = 13;
            this.DelAllProdCodeBtn.Text = "删除全部";
            this.DelAllProdCodeBtn.UseVisualStyleBackColor = false;
            this.DelAllProdCodeBtn.Click += new EventHandler(this.DelAllProdCodeBtn_Click);
            // 
            // ClearProdTaxCodeQryRes
            // 
            this.ClearProdTaxCodeQryRes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ClearProdTaxCodeQryRes.BackColor = Color.Transparent;
            this.ClearProdTaxCodeQryRes.ControlState = MyCtrls.ControlState.Normal;
            this.ClearProdTaxCodeQryRes.ForeColor = Color.White;
            this.ClearProdTaxCodeQryRes.Location = new Point(902, 36);
            this.ClearProdTaxCodeQryRes.Name = "ClearProdTaxCodeQryRes";
            this.ClearProdTaxCodeQryRes.RoundStyle = MyCtrls.RoundStyle.All;
            this.ClearProdTaxCodeQryRes.Size = new Size(90, 30);
            this.ClearProdTaxCodeQryRes.TabIndex = 10;
            this.ClearProdTaxCodeQryRes.Text = "清空页面";
            this.ClearProdTaxCodeQryRes.UseVisualStyleBackColor = false;
            this.ClearProdTaxCodeQryRes.Click += new EventHandler(this.ClearProdTaxCodeQryRes_Click);
            // 
            // AddProdTaxCodeBtn
            // 
            this.AddProdTaxCodeBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.AddProdTaxCodeBtn.BackColor = Color.Transparent;
            this.AddProdTaxCodeBtn.ControlState = MyCtrls.ControlState.Normal;
            this.AddProdTaxCodeBtn.ForeColor = Color.White;
            this.AddProdTaxCodeBtn.Location = new Point(996, 3);
            this.AddProdTaxCodeBtn.Name = "AddProdTaxCodeBtn";
        }
    }
}
