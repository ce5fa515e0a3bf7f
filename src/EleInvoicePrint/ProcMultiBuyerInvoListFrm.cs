/*
 * Lays out the invoice-list header, tips bar, settings, customer-code and product-code tabs, and
 * binds their events to form handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using System.Data.OleDb;
using System.Data.SQLite;
using NPOI.SS.UserModel;
using System.Drawing.Printing;
using System.Management;

namespace EleInvoicePrint
{
    public partial class ProcMultiBuyerInvoListFrm : Form
    {
        /// <summary>
        /// Never creates controls, only configures them, so every field it touches must be
        /// instantiated before this runs.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcMultiBuyerInvoListFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();

            this.BuyerListDgv.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gfxxYl_DGV_RowHeaderMouseClick);
            this.BuyerListDgv.SelectionChanged += new System.EventHandler(this.gfxxYl_DGV_SelectionChanged);
            this.BuyerListDgv.DragDrop += new System.Windows.Forms.DragEventHandler(this.BuyerListDgv_DragDrop);
            this.BuyerListDgv.DragEnter += new System.Windows.Forms.DragEventHandler(this.BuyerListDgv_DragEnter);
            this.BuyerListDgv.DragLeave += new System.EventHandler(this.BuyerListDgv_DragLeave);
            this.DispSelBuyerListTipPanel.Controls.Add(this.Conv2XmlBtn);
            this.DispSelBuyerListTipPanel.Controls.Add(this.ImportExcelFileBtn);
            this.DispSelBuyerListTipPanel.Controls.Add(this.RedFontInvoLab);
            this.DispSelBuyerListTipPanel.Controls.Add(this.label41);
            this.DispSelBuyerListTipPanel.Controls.Add(this.GfOrXfListTileLab);
            this.DispSelBuyerListTipPanel.Controls.Add(this.SgbzLab);
            this.DispSelBuyerListTipPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DispSelBuyerListTipPanel.Location = new System.Drawing.Point(0, 43);
            this.DispSelBuyerListTipPanel.Name = "DispSelBuyerListTipPanel";
            this.DispSelBuyerListTipPanel.Size = new System.Drawing.Size(1224, 40);
            this.DispSelBuyerListTipPanel.TabIndex = 1;

            this.RedFontInvoLab.AutoSize = true;
            this.RedFontInvoLab.BackColor = System.Drawing.Color.Tomato;
            this.RedFontInvoLab.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.RedFontInvoLab.ForeColor = System.Drawing.Color.White;
            this.RedFontInvoLab.Location = new System.Drawing.Point(132, 11);
            this.RedFontInvoLab.Name = "RedFontInvoLab";
            this.RedFontInvoLab.Size = new System.Drawing.Size(69, 20);
            this.RedFontInvoLab.TabIndex = 1;
            this.RedFontInvoLab.Text = "红字发票";
            this.RedFontInvoLab.Visible = false;
            this.label41.AutoSize = true;
            this.label41.BackColor = System.Drawing.Color.RoyalBlue;
            this.label41.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label41.ForeColor = System.Drawing.Color.White;
            this.label41.Location = new System.Drawing.Point(4, 11);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(69, 20);
            this.label41.TabIndex = 0;
            this.label41.Text = "普通征收";

            this.GfOrXfListTileLab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.GfOrXfListTileLab.AutoSize = true;
            this.GfOrXfListTileLab.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.GfOrXfListTileLab.Location = new System.Drawing.Point(539, 10);
            this.GfOrXfListTileLab.Name = "GfOrXfListTileLab";
            this.GfOrXfListTileLab.Size = new System.Drawing.Size(146, 23);
            this.GfOrXfListTileLab.TabIndex = 2;
            this.GfOrXfListTileLab.Text = "已导入的发票列表";

            this.SgbzLab.AutoSize = true;
            this.SgbzLab.BackColor = System.Drawing.Color.LightSeaGreen;
            this.SgbzLab.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.SgbzLab.ForeColor = System.Drawing.Color.White;
            this.SgbzLab.Location = new System.Drawing.Point(79, 11);
            this.SgbzLab.Name = "SgbzLab";
            this.SgbzLab.Size = new System.Drawing.Size(47, 20);
            this.SgbzLab.TabIndex = 15;
            this.SgbzLab.Text = " 收购 ";
            this.SgbzLab.Visible = false;
            this.SelInvoTypeDispPanel.BackColor = System.Drawing.Color.White;
            this.SelInvoTypeDispPanel.Controls.Add(this.panel15);
            this.SelInvoTypeDispPanel.Controls.Add(this.fplx_label);
            this.SelInvoTypeDispPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SelInvoTypeDispPanel.Location = new System.Drawing.Point(0, 0);
            this.SelInvoTypeDispPanel.Name = "SelInvoTypeDispPanel";
            this.SelInvoTypeDispPanel.Size = new System.Drawing.Size(1224, 43);
            this.SelInvoTypeDispPanel.TabIndex = 0;
            this.panel15.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.panel15.BackColor = System.Drawing.Color.Sienna;
            this.panel15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel15.Location = new System.Drawing.Point(480, 35);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(264, 3);
            this.panel15.TabIndex = 16;
            this.fplx_label.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.fplx_label.AutoSize = true;
            this.fplx_label.Font = new System.Drawing.Font("微软雅黑", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fplx_label.ForeColor = System.Drawing.Color.Sienna;
            this.fplx_label.Location = new System.Drawing.Point(504, 3);
            this.fplx_label.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.fplx_label.Name = "fplx_label";
            this.fplx_label.Size = new System.Drawing.Size(216, 31);
            this.fplx_label.TabIndex = 0;
            this.fplx_label.Text = "电子普通/专用发票";
            this.TipsPanel.BackColor = System.Drawing.Color.White;
            this.TipsPanel.Controls.Add(this.panel2);
            this.TipsPanel.Controls.Add(this.TipsLabel);
            this.TipsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TipsPanel.Location = new System.Drawing.Point(3, 751);
            this.TipsPanel.Name = "TipsPanel";
            this.TipsPanel.Size = new System.Drawing.Size(1224, 27);
            this.TipsPanel.TabIndex = 19;
            this.panel2.Controls.Add(this.NoticeTipsPb);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(25, 27);
            this.panel2.TabIndex = 122;
            this.NoticeTipsPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.NoticeTipsPb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NoticeTipsPb.Image = ((System.Drawing.Image)(resources.GetObject("NoticeTipsPb.Image")));
            this.NoticeTipsPb.Location = new System.Drawing.Point(0, 0);
            this.NoticeTipsPb.Name = "NoticeTipsPb";
            this.NoticeTipsPb.Size = new System.Drawing.Size(25, 27);
            this.NoticeTipsPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.NoticeTipsPb.TabIndex = 122;
            this.NoticeTipsPb.TabStop = false;
            // 
            // TipsLabel
            // 
            this.TipsLabel.AutoSize = true;
            this.TipsLabel.Font = new System.Drawing.Font("微软雅黑", 8F);
            this.TipsLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.TipsLabel.Location = new System.Drawing.Point(28, 4);
            this.TipsLabel.Name = "TipsLabel";
            this.TipsLabel.Size = new System.Drawing.Size(1085, 20);
            this.TipsLabel.TabIndex = 121;
            this.TipsLabel.Text = "欢迎使用飞鱼开票清单助手，当前版为多购方版，主要用于批量自动开票！支持自动匹配客户编码、商品税收分类编码和税率等，更多操作请微信扫码关注公众号后后查阅！   ";

            this.SoftSetPage.BackColor = System.Drawing.Color.White;
            this.SoftSetPage.Controls.Add(this.panel20);
            this.SoftSetPage.Controls.Add(this.groupBox14);
            this.SoftSetPage.Controls.Add(this.SgfpSettingGb);
            this.SoftSetPage.Controls.Add(this.groupBox21);
            this.SoftSetPage.Controls.Add(this.groupBox12);
            this.SoftSetPage.Controls.Add(this.DefaultProdCodeGb);
            this.SoftSetPage.Controls.Add(this.SplitSingleProdPriceOvLimitGb);
            this.SoftSetPage.Controls.Add(this.panel14);
            this.SoftSetPage.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.SoftSetPage.Location = new System.Drawing.Point(4, 34);
            this.SoftSetPage.Name = "SoftSetPage";
            this.SoftSetPage.Size = new System.Drawing.Size(1230, 781);
            this.SoftSetPage.TabIndex = 10;
            this.SoftSetPage.Text = "软件设定 ";

            this.panel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel20.Location = new System.Drawing.Point(0, 663);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(1230, 118);
            this.panel20.TabIndex = 60;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.SingleXmlFileCb);
            this.groupBox14.Controls.Add(this.EleListCanOv2kCb);
            this.groupBox14.Controls.Add(this.JumpOilCodeTaxTipCb);
            this.groupBox14.Controls.Add(this.MultXmlFileAddCustNameCb);
            this.groupBox14.Controls.Add(this.ProdAmntForce2DecPointCb);
            this.groupBox14.Controls.Add(this.ProdCntMultiPriceAndAmntMistakeCb);
            this.groupBox14.Controls.Add(this.label69);
            this.groupBox14.Controls.Add(this.label59);
            this.groupBox14.Controls.Add(this.AutoSaveSellerInfoCb);
            this.groupBox14.Controls.Add(this.WithoutInvoListCb);
            this.groupBox14.Controls.Add(this.AllowGoodsPriceEmptyCb);
            this.groupBox14.Controls.Add(this.OtherSetBtn);
            this.groupBox14.Controls.Add(this.ChkPersonInfo_cb);
            this.groupBox14.Controls.Add(this.AllowGoodsCntEmptyCb);
            this.groupBox14.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox14.Location = new System.Drawing.Point(0, 514);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(1230, 149);
            this.groupBox14.TabIndex = 58;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "综合选项";
            // 
            // SingleXmlFileCb
            // 
            this.SingleXmlFileCb.AutoSize = true;
            this.SingleXmlFileCb.Location = new System.Drawing.Point(351, 86);
            this.SingleXmlFileCb.Name = "SingleXmlFileCb";
            this.SingleXmlFileCb.Size = new System.Drawing.Size(356, 24);
            this.SingleXmlFileCb.TabIndex = 49;
            this.SingleXmlFileCb.Text = "以单文件多单据方式生成发票文件(仅限纸质发票)";
            this.SingleXmlFileCb.UseVisualStyleBackColor = true;
            // 
            // EleListCanOv2kCb
            // 
            this.EleListCanOv2kCb.AutoSize = true;
            this.EleListCanOv2kCb.Checked = true;
            this.EleListCanOv2kCb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.EleListCanOv2kCb.Location = new System.Drawing.Point(351, 57);
            this.EleListCanOv2kCb.Name = "EleListCanOv2kCb";
            this.EleListCanOv2kCb.Size = new System.Drawing.Size(253, 24);
            this.EleListCanOv2kCb.TabIndex = 48;
            this.EleListCanOv2kCb.Text = "电子发票明细允许开具超过100行";
            this.EleListCanOv2kCb.UseVisualStyleBackColor = true;
            // 
            // JumpOilCodeTaxTipCb
            // 
            this.JumpOilCodeTaxTipCb.AutoSize = true;
            this.JumpOilCodeTaxTipCb.Location = new System.Drawing.Point(18, 86);
            this.JumpOilCodeTaxTipCb.Name = "JumpOilCodeTaxTipCb";
            this.JumpOilCodeTaxTipCb.Size = new System.Drawing.Size(196, 24);
            this.JumpOilCodeTaxTipCb.TabIndex = 47;
            this.JumpOilCodeTaxTipCb.Text = "可以使用石油类商品编码";
            this.JumpOilCodeTaxTipCb.UseVisualStyleBackColor = true;
            // 
            // MultXmlFileAddCustNameCb
            // 
            this.MultXmlFileAddCustNameCb.AutoSize = true;
            this.MultXmlFileAddCustNameCb.Location = new System.Drawing.Point(724, 86);
            this.MultXmlFileAddCustNameCb.Name = "MultXmlFileAddCustNameCb";
            this.MultXmlFileAddCustNameCb.Size = new System.Drawing.Size(286, 24);
            this.MultXmlFileAddCustNameCb.TabIndex = 47;
            this.MultXmlFileAddCustNameCb.Text = "多文件输出时发票文件名增加客户名称";
            this.MultXmlFileAddCustNameCb.UseVisualStyleBackColor = true;
            // 
            // ProdAmntForce2DecPointCb
            // 
            this.ProdAmntForce2DecPointCb.AutoSize = true;
            this.ProdAmntForce2DecPointCb.Location = new System.Drawing.Point(724, 57);
            this.ProdAmntForce2DecPointCb.Name = "ProdAmntForce2DecPointCb";
            this.ProdAmntForce2DecPointCb.Size = new System.Drawing.Size(250, 24);
            this.ProdAmntForce2DecPointCb.TabIndex = 47;
            this.ProdAmntForce2DecPointCb.Text = "商品金额小数点位数强制2位以内";
            this.ProdAmntForce2DecPointCb.UseVisualStyleBackColor = true;
            // 
            // ProdCntMultiPriceAndAmntMistakeCb
            // 
            this.ProdCntMultiPriceAndAmntMistakeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdCntMultiPriceAndAmntMistakeCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProdCntMultiPriceAndAmntMistakeCb.FormattingEnabled = true;
            this.ProdCntMultiPriceAndAmntMistakeCb.Items.AddRange(new object[] {
            "0.00",
            "0.01",
            "0.02",
            "0.03",
            "0.04",
            "0.05",
            "0.06"});
            this.ProdCntMultiPriceAndAmntMistakeCb.Location = new System.Drawing.Point(247, 115);
            this.ProdCntMultiPriceAndAmntMistakeCb.Name = "ProdCntMultiPriceAndAmntMistakeCb";
            this.ProdCntMultiPriceAndAmntMistakeCb.Size = new System.Drawing.Size(70, 23);
            this.ProdCntMultiPriceAndAmntMistakeCb.TabIndex = 46;
            this.ProdCntMultiPriceAndAmntMistakeCb.SelectionChangeCommitted += new System.EventHandler(this.ProdCntMultiPriceAndAmntMistakeCb_SelectionChangeCommitted);
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(322, 117);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(24, 20);
            this.label69.TabIndex = 44;
            this.label69.Text = "元";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(20, 115);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(224, 20);
            this.label59.TabIndex = 45;
            this.label59.Text = "数量 x 单价与金额误差检查范围:";
            // 
            // AutoSaveSellerInfoCb
            // 
            this.AutoSaveSellerInfoCb.AutoSize = true;
            this.AutoSaveSellerInfoCb.Location = new System.Drawing.Point(18, 57);
            this.AutoSaveSellerInfoCb.Name = "AutoSaveSellerInfoCb";
            this.AutoSaveSellerInfoCb.Size = new System.Drawing.Size(288, 24);
            this.AutoSaveSellerInfoCb.TabIndex = 0;
            this.AutoSaveSellerInfoCb.Text = "自动保存Excel中的客户信息(发票抬头)";
            this.AutoSaveSellerInfoCb.UseVisualStyleBackColor = true;
            // 
            // WithoutInvoListCb
            // 
            this.WithoutInvoListCb.AutoSize = true;
            this.WithoutInvoListCb.Location = new System.Drawing.Point(724, 28);
            this.WithoutInvoListCb.Name = "WithoutInvoListCb";
            this.WithoutInvoListCb.Size = new System.Drawing.Size(121, 24);
            this.WithoutInvoListCb.TabIndex = 0;
            this.WithoutInvoListCb.Text = "强制取消清单";
            this.WithoutInvoListCb.UseVisualStyleBackColor = true;
            this.WithoutInvoListCb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.WithoutInvoListCb_MouseClick);
            // 
            // AllowGoodsPriceEmptyCb
            // 
            this.AllowGoodsPriceEmptyCb.AutoSize = true;
            this.AllowGoodsPriceEmptyCb.Location = new System.Drawing.Point(534, 28);
            this.AllowGoodsPriceEmptyCb.Name = "AllowGoodsPriceEmptyCb";
            this.AllowGoodsPriceEmptyCb.Size = new System.Drawing.Size(136, 24);
            this.AllowGoodsPriceEmptyCb.TabIndex = 42;
            this.AllowGoodsPriceEmptyCb.Text = "允许单价为空值";
            this.AllowGoodsPriceEmptyCb.UseVisualStyleBackColor = true;
            // 
            // ChkPersonInfo_cb
            // 
            this.ChkPersonInfo_cb.AutoSize = true;
            this.ChkPersonInfo_cb.Location = new System.Drawing.Point(18, 28);
            this.ChkPersonInfo_cb.Name = "ChkPersonInfo_cb";
            this.ChkPersonInfo_cb.Size = new System.Drawing.Size(301, 24);
            this.ChkPersonInfo_cb.TabIndex = 0;
            this.ChkPersonInfo_cb.Text = "生成发票文件时检查销方信息和人员信息";
            this.ChkPersonInfo_cb.UseVisualStyleBackColor = true;
            // 
            // AllowGoodsCntEmptyCb
            // 
            this.AllowGoodsCntEmptyCb.AutoSize = true;
            this.AllowGoodsCntEmptyCb.Location = new System.Drawing.Point(351, 28);
            this.AllowGoodsCntEmptyCb.Name = "AllowGoodsCntEmptyCb";
            this.AllowGoodsCntEmptyCb.Size = new System.Drawing.Size(136, 24);
            this.AllowGoodsCntEmptyCb.TabIndex = 43;
            this.AllowGoodsCntEmptyCb.Text = "允许数量为空值";
            this.AllowGoodsCntEmptyCb.UseVisualStyleBackColor = true;
            // 
            // SgfpSettingGb
            // 
            this.SgfpSettingGb.Controls.Add(this.SgfpFhrrEqXsfmcCb);
            this.SgfpSettingGb.Controls.Add(this.SgfpSkrEqXsfmcCb);
            this.SgfpSettingGb.Controls.Add(this.SgfpSettingBtn);
            this.SgfpSettingGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.SgfpSettingGb.Enabled = false;
            this.SgfpSettingGb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SgfpSettingGb.Location = new System.Drawing.Point(0, 454);
            this.SgfpSettingGb.Name = "SgfpSettingGb";
            this.SgfpSettingGb.Size = new System.Drawing.Size(1230, 60);
            this.SgfpSettingGb.TabIndex = 30;
            this.SgfpSettingGb.TabStop = false;
            this.SgfpSettingGb.Text = "收购发票设定";
            // 
            // SgfpFhrrEqXsfmcCb
            // 
            this.SgfpFhrrEqXsfmcCb.AutoSize = true;
            this.SgfpFhrrEqXsfmcCb.Location = new System.Drawing.Point(258, 28);
            this.SgfpFhrrEqXsfmcCb.Name = "SgfpFhrrEqXsfmcCb";
            this.SgfpFhrrEqXsfmcCb.Size = new System.Drawing.Size(196, 24);
            this.SgfpFhrrEqXsfmcCb.TabIndex = 0;
            this.SgfpFhrrEqXsfmcCb.Text = "复核人同步为销售方名称";
            this.SgfpFhrrEqXsfmcCb.UseVisualStyleBackColor = true;
            // 
            // SgfpSkrEqXsfmcCb
            // 
            this.SgfpSkrEqXsfmcCb.AutoSize = true;
            this.SgfpSkrEqXsfmcCb.Location = new System.Drawing.Point(17, 28);
            this.SgfpSkrEqXsfmcCb.Name = "SgfpSkrEqXsfmcCb";
            this.SgfpSkrEqXsfmcCb.Size = new System.Drawing.Size(196, 24);
            this.SgfpSkrEqXsfmcCb.TabIndex = 0;
            this.SgfpSkrEqXsfmcCb.Text = "收款人同步为销售方名称";
            this.SgfpSkrEqXsfmcCb.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.ImpResPathTb);
            this.groupBox21.Controls.Add(this.label74);
            this.groupBox21.Controls.Add(this.InvoFileSavePathTb);
            this.groupBox21.Controls.Add(this.InvoFileSavePathSet_btm);
            this.groupBox21.Controls.Add(this.ImpResPathLab);
            this.groupBox21.Controls.Add(this.ChgImpResPathBtn);
            this.groupBox21.Controls.Add(this.ChgInvoFileSaveBtn);
            this.groupBox21.Controls.Add(this.label63);
            this.groupBox21.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox21.Location = new System.Drawing.Point(0, 344);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(1230, 110);
            this.groupBox21.TabIndex = 40;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "文件路径设定";
            // 
            // ImpResPathTb
            // 
            this.ImpResPathTb.BackColor = System.Drawing.Color.White;
            this.ImpResPathTb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ImpResPathTb.Location = new System.Drawing.Point(180, 51);
            this.ImpResPathTb.Name = "ImpResPathTb";
            this.ImpResPathTb.ReadOnly = true;
            this.ImpResPathTb.Size = new System.Drawing.Size(727, 27);
            this.ImpResPathTb.TabIndex = 1;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label74.Location = new System.Drawing.Point(13, 83);
            this.label74.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(324, 20);
            this.label74.TabIndex = 46;
            this.label74.Text = "请与开票软件中导入目录设置的路径保持一致！";
            // 
            // InvoFileSavePathTb
            // 
            this.InvoFileSavePathTb.BackColor = System.Drawing.Color.White;
            this.InvoFileSavePathTb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.InvoFileSavePathTb.Location = new System.Drawing.Point(180, 21);
            this.InvoFileSavePathTb.Name = "InvoFileSavePathTb";
            this.InvoFileSavePathTb.ReadOnly = true;
            this.InvoFileSavePathTb.Size = new System.Drawing.Size(727, 27);
            this.InvoFileSavePathTb.TabIndex = 1;
            // 
            // ImpResPathLab
            // 
            this.ImpResPathLab.AutoSize = true;
            this.ImpResPathLab.Location = new System.Drawing.Point(6, 54);
            this.ImpResPathLab.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ImpResPathLab.Name = "ImpResPathLab";
            this.ImpResPathLab.Size = new System.Drawing.Size(169, 20);
            this.ImpResPathLab.TabIndex = 46;
            this.ImpResPathLab.Text = "导入结果/回写文件路径:";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(42, 24);
            this.label63.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(133, 20);
            this.label63.TabIndex = 46;
            this.label63.Text = "导入文件保存路径:";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.SlvSetPanel);
            this.groupBox12.Controls.Add(this.panel8);
            this.groupBox12.Controls.Add(this.slv_yhzc_btm);
            this.groupBox12.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox12.Location = new System.Drawing.Point(0, 272);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(1230, 72);
            this.groupBox12.TabIndex = 41;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "税率与优惠政策";
            // 
            // SlvSetPanel
            // 
            this.SlvSetPanel.Controls.Add(this.SfsyyhzcChkb);
            this.SlvSetPanel.Controls.Add(this.label39);
            this.SlvSetPanel.Controls.Add(this.SoftSelSlv_cb);
            this.SlvSetPanel.Controls.Add(this.label57);
            this.SlvSetPanel.Controls.Add(this.YyhzclxComb);
            this.SlvSetPanel.Controls.Add(this.label58);
            this.SlvSetPanel.Controls.Add(this.lsvbs_cb);
            this.SlvSetPanel.Controls.Add(this.label40);
            this.SlvSetPanel.Location = new System.Drawing.Point(133, 26);
            this.SlvSetPanel.Name = "SlvSetPanel";
            this.SlvSetPanel.Size = new System.Drawing.Size(849, 40);
            this.SlvSetPanel.TabIndex = 1;
            // 
            // SfsyyhzcChkb
            // 
            this.SfsyyhzcChkb.AutoSize = true;
            this.SfsyyhzcChkb.Location = new System.Drawing.Point(452, 4);
            this.SfsyyhzcChkb.Name = "SfsyyhzcChkb";
            this.SfsyyhzcChkb.Size = new System.Drawing.Size(121, 24);
            this.SfsyyhzcChkb.TabIndex = 47;
            this.SfsyyhzcChkb.Text = "享受优惠政策";
            this.SfsyyhzcChkb.UseVisualStyleBackColor = true;
            this.SfsyyhzcChkb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SfsyyhzcChkb_MouseClick);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(12, 6);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(43, 20);
            this.label39.TabIndex = 2;
            this.label39.Text = "税率:";
            // 
            // SoftSelSlv_cb
            // 
            this.SoftSelSlv_cb.BackColor = System.Drawing.Color.White;
            this.SoftSelSlv_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SoftSelSlv_cb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SoftSelSlv_cb.FormattingEnabled = true;
            this.SoftSelSlv_cb.Items.AddRange(new object[] {
            "0%",
            "1%",
            "2%",
            "3%",
            "4%",
            "5%",
            "6%",
            "7%",
            "8%",
            "9%",
            "10%",
            "11%",
            "12%",
            "13%",
            "14%",
            "15%",
            "16%",
            "17%",
            "18%",
            "19%"});
            this.SoftSelSlv_cb.Location = new System.Drawing.Point(62, 5);
            this.SoftSelSlv_cb.Name = "SoftSelSlv_cb";
            this.SoftSelSlv_cb.Size = new System.Drawing.Size(70, 23);
            this.SoftSelSlv_cb.TabIndex = 1;
            this.SoftSelSlv_cb.SelectionChangeCommitted += new System.EventHandler(this.SoftSelSlv_cb_SelectionChangeCommitted);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(445, 10);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(0, 20);
            this.label57.TabIndex = 2;
            // 
            // YyhzclxComb
            // 
            this.YyhzclxComb.BackColor = System.Drawing.Color.White;
            this.YyhzclxComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YyhzclxComb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.YyhzclxComb.FormattingEnabled = true;
            this.YyhzclxComb.Items.AddRange(new object[] {
            "",
            "免税",
            "不征税"});
            this.YyhzclxComb.Location = new System.Drawing.Point(719, 5);
            this.YyhzclxComb.Name = "YyhzclxComb";
            this.YyhzclxComb.Size = new System.Drawing.Size(121, 23);
            this.YyhzclxComb.TabIndex = 53;
            this.YyhzclxComb.SelectedIndexChanged += new System.EventHandler(this.lsvbs_cb_SelectedIndexChanged_1);
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(611, 6);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(103, 20);
            this.label58.TabIndex = 2;
            this.label58.Text = "优惠政策类型:";
            // 
            // lsvbs_cb
            // 
            this.lsvbs_cb.BackColor = System.Drawing.Color.White;
            this.lsvbs_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lsvbs_cb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lsvbs_cb.FormattingEnabled = true;
            this.lsvbs_cb.Items.AddRange(new object[] {
            "",
            "正常税率",
            "免税",
            "不征税",
            "普通零税率"});
            this.lsvbs_cb.Location = new System.Drawing.Point(254, 5);
            this.lsvbs_cb.Name = "lsvbs_cb";
            this.lsvbs_cb.Size = new System.Drawing.Size(121, 23);
            this.lsvbs_cb.TabIndex = 53;
            this.lsvbs_cb.SelectedIndexChanged += new System.EventHandler(this.lsvbs_cb_SelectedIndexChanged_1);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(160, 6);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(88, 20);
            this.label40.TabIndex = 2;
            this.label40.Text = "零税率类型:";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.SelSingleSlv_cb);
            this.panel8.Location = new System.Drawing.Point(3, 26);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(120, 40);
            this.panel8.TabIndex = 0;
            // 
            // SelSingleSlv_cb
            // 
            this.SelSingleSlv_cb.AutoSize = true;
            this.SelSingleSlv_cb.Location = new System.Drawing.Point(14, 6);
            this.SelSingleSlv_cb.Name = "SelSingleSlv_cb";
            this.SelSingleSlv_cb.Size = new System.Drawing.Size(91, 24);
            this.SelSingleSlv_cb.TabIndex = 0;
            this.SelSingleSlv_cb.Text = "单一税率";
            this.SelSingleSlv_cb.UseVisualStyleBackColor = true;
            this.SelSingleSlv_cb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SelSingleSlv_cb_MouseClick);
            // 
            // DefaultProdCodeGb
            // 
            this.DefaultProdCodeGb.Controls.Add(this.linkLabel6);
            this.DefaultProdCodeGb.Controls.Add(this.AutoSetProdCodeByProdNameCb);
            this.DefaultProdCodeGb.Controls.Add(this.Ssflmc_lb);
            this.DefaultProdCodeGb.Controls.Add(this.SelDefaultProdCode_cb);
            this.DefaultProdCodeGb.Controls.Add(this.ProdCodeAndInvoLimtSetBtn);
            this.DefaultProdCodeGb.Controls.Add(this.DefaultProdCode_tb);
            this.DefaultProdCodeGb.Controls.Add(this.label37);
            this.DefaultProdCodeGb.Controls.Add(this.label60);
            this.DefaultProdCodeGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.DefaultProdCodeGb.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.DefaultProdCodeGb.Location = new System.Drawing.Point(0, 180);
            this.DefaultProdCodeGb.Name = "DefaultProdCodeGb";
            this.DefaultProdCodeGb.Size = new System.Drawing.Size(1230, 92);
            this.DefaultProdCodeGb.TabIndex = 31;
            this.DefaultProdCodeGb.TabStop = false;
            this.DefaultProdCodeGb.Text = "税收分类编码设定";
            // 
            // linkLabel6
            // 
            this.linkLabel6.AutoSize = true;
            this.linkLabel6.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel6.LinkColor = System.Drawing.Color.Blue;
            this.linkLabel6.Location = new System.Drawing.Point(543, 60);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(159, 20);
            this.linkLabel6.TabIndex = 0;
            this.linkLabel6.TabStop = true;
            this.linkLabel6.Text = "进入批量商品编码查询";
            this.linkLabel6.MouseLeave += new System.EventHandler(this.linkLabel6_MouseLeave);
            this.linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel6_LinkClicked);
            this.linkLabel6.MouseEnter += new System.EventHandler(this.linkLabel6_MouseEnter);
            // 
            // AutoSetProdCodeByProdNameCb
            // 
            this.AutoSetProdCodeByProdNameCb.AutoSize = true;
            this.AutoSetProdCodeByProdNameCb.Checked = true;
            this.AutoSetProdCodeByProdNameCb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutoSetProdCodeByProdNameCb.Location = new System.Drawing.Point(17, 58);
            this.AutoSetProdCodeByProdNameCb.Name = "AutoSetProdCodeByProdNameCb";
            this.AutoSetProdCodeByProdNameCb.Size = new System.Drawing.Size(451, 24);
            this.AutoSetProdCodeByProdNameCb.TabIndex = 47;
            this.AutoSetProdCodeByProdNameCb.Text = "使用商品名称和型号匹配失败编码失败时使用商品名称再次匹配";
            this.AutoSetProdCodeByProdNameCb.UseVisualStyleBackColor = true;
            // 
            // Ssflmc_lb
            // 
            this.Ssflmc_lb.BackColor = System.Drawing.Color.White;
            this.Ssflmc_lb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Ssflmc_lb.Location = new System.Drawing.Point(651, 27);
            this.Ssflmc_lb.Name = "Ssflmc_lb";
            this.Ssflmc_lb.Size = new System.Drawing.Size(336, 25);
            this.Ssflmc_lb.TabIndex = 0;
            this.Ssflmc_lb.TextChanged += new System.EventHandler(this.Ssflmc_lb_TextChanged);
            // 
            // SelDefaultProdCode_cb
            // 
            this.SelDefaultProdCode_cb.AutoSize = true;
            this.SelDefaultProdCode_cb.Location = new System.Drawing.Point(17, 27);
            this.SelDefaultProdCode_cb.Name = "SelDefaultProdCode_cb";
            this.SelDefaultProdCode_cb.Size = new System.Drawing.Size(151, 24);
            this.SelDefaultProdCode_cb.TabIndex = 38;
            this.SelDefaultProdCode_cb.Text = "使用默认税收编码";
            this.SelDefaultProdCode_cb.UseVisualStyleBackColor = true;
            this.SelDefaultProdCode_cb.CheckedChanged += new System.EventHandler(this.SelDefaultProdCode_cb_CheckedChanged);
            // 
            // DefaultProdCode_tb
            // 
            this.DefaultProdCode_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DefaultProdCode_tb.Location = new System.Drawing.Point(298, 27);
            this.DefaultProdCode_tb.Margin = new System.Windows.Forms.Padding(2);
            this.DefaultProdCode_tb.Name = "DefaultProdCode_tb";
            this.DefaultProdCode_tb.Size = new System.Drawing.Size(222, 25);
            this.DefaultProdCode_tb.TabIndex = 43;
            this.DefaultProdCode_tb.TextChanged += new System.EventHandler(this.DefaultProdCode_tb_TextChanged);
            this.DefaultProdCode_tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DefaultProdCode_tb_KeyPress);
            this.DefaultProdCode_tb.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DefaultProdCode_tb_KeyUp);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(190, 29);
            this.label37.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(103, 20);
            this.label37.TabIndex = 46;
            this.label37.Text = "默认税收编码:";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(543, 29);
            this.label60.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(103, 20);
            this.label60.TabIndex = 46;
            this.label60.Text = "税收分类简称:";
            // 
            // SplitSingleProdPriceOvLimitGb
            // 
            this.SplitSingleProdPriceOvLimitGb.BackColor = System.Drawing.Color.White;
            this.SplitSingleProdPriceOvLimitGb.Controls.Add(this.AllowChgProdPriceCb);
            this.SplitSingleProdPriceOvLimitGb.Controls.Add(this.GoogsCntDotCntCb);
            this.SplitSingleProdPriceOvLimitGb.Controls.Add(this.AllowSlpitPordCnt2DecimalCb);
            this.SplitSingleProdPriceOvLimitGb.Controls.Add(this.EnSplitSingleProdPriceOvLimitCb);
            this.SplitSingleProdPriceOvLimitGb.Controls.Add(this.SplitProdAmntBtn);
            this.SplitSingleProdPriceOvLimitGb.Controls.Add(this.label22);
            this.SplitSingleProdPriceOvLimitGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.SplitSingleProdPriceOvLimitGb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SplitSingleProdPriceOvLimitGb.Location = new System.Drawing.Point(0, 95);
            this.SplitSingleProdPriceOvLimitGb.Name = "SplitSingleProdPriceOvLimitGb";
            this.SplitSingleProdPriceOvLimitGb.Size = new System.Drawing.Size(1230, 85);
            this.SplitSingleProdPriceOvLimitGb.TabIndex = 30;
            this.SplitSingleProdPriceOvLimitGb.TabStop = false;
            this.SplitSingleProdPriceOvLimitGb.Text = "单行金额超限自动拆分功能";
            // 
            // AllowChgProdPriceCb
            // 
            this.AllowChgProdPriceCb.AutoSize = true;
            this.AllowChgProdPriceCb.Location = new System.Drawing.Point(332, 26);
            this.AllowChgProdPriceCb.Name = "AllowChgProdPriceCb";
            this.AllowChgProdPriceCb.Size = new System.Drawing.Size(346, 24);
            this.AllowChgProdPriceCb.TabIndex = 47;
            this.AllowChgProdPriceCb.Text = "允许软件自动修改拆分后的最后一行的商品单价";
            this.AllowChgProdPriceCb.UseVisualStyleBackColor = true;
            // 
            // GoogsCntDotCntCb
            // 
            this.GoogsCntDotCntCb.BackColor = System.Drawing.Color.White;
            this.GoogsCntDotCntCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GoogsCntDotCntCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.GoogsCntDotCntCb.FormattingEnabled = true;
            this.GoogsCntDotCntCb.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.GoogsCntDotCntCb.Location = new System.Drawing.Point(470, 55);
            this.GoogsCntDotCntCb.Name = "GoogsCntDotCntCb";
            this.GoogsCntDotCntCb.Size = new System.Drawing.Size(67, 23);
            this.GoogsCntDotCntCb.TabIndex = 43;
            // 
            // AllowSlpitPordCnt2DecimalCb
            // 
            this.AllowSlpitPordCnt2DecimalCb.AutoSize = true;
            this.AllowSlpitPordCnt2DecimalCb.Location = new System.Drawing.Point(17, 54);
            this.AllowSlpitPordCnt2DecimalCb.Name = "AllowSlpitPordCnt2DecimalCb";
            this.AllowSlpitPordCnt2DecimalCb.Size = new System.Drawing.Size(181, 24);
            this.AllowSlpitPordCnt2DecimalCb.TabIndex = 42;
            this.AllowSlpitPordCnt2DecimalCb.Text = "允许将数量拆分为小数";
            this.AllowSlpitPordCnt2DecimalCb.UseVisualStyleBackColor = true;
            this.AllowSlpitPordCnt2DecimalCb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AllowSlpitPordCnt2DecimalCb_MouseClick);
            // 
            // EnSplitSingleProdPriceOvLimitCb
            // 
            this.EnSplitSingleProdPriceOvLimitCb.AutoSize = true;
            this.EnSplitSingleProdPriceOvLimitCb.Location = new System.Drawing.Point(17, 26);
            this.EnSplitSingleProdPriceOvLimitCb.Name = "EnSplitSingleProdPriceOvLimitCb";
            this.EnSplitSingleProdPriceOvLimitCb.Size = new System.Drawing.Size(256, 24);
            this.EnSplitSingleProdPriceOvLimitCb.TabIndex = 42;
            this.EnSplitSingleProdPriceOvLimitCb.Text = "单行商品金额超发票限额自动拆分";
            this.EnSplitSingleProdPriceOvLimitCb.UseVisualStyleBackColor = true;
            this.EnSplitSingleProdPriceOvLimitCb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.EnSplitSingleProdPriceOvLimitCb_MouseClick);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(332, 56);
            this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(133, 20);
            this.label22.TabIndex = 46;
            this.label22.Text = "数量的小数点位数:";
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.InvoImpTempSelGb);
            this.panel14.Controls.Add(this.InvoListModeSelGb);
            this.panel14.Controls.Add(this.DzfplxRedOrBlueGb);
            this.panel14.Controls.Add(this.DzfpHsbzGb);
            this.panel14.Controls.Add(this.SgbzSelGb);
            this.panel14.Controls.Add(this.FplxSelGb);
            this.panel14.Controls.Add(this.MoreSettingPageBtn);
            this.panel14.Controls.Add(this.DownloadDefaultExcelBtn);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(1230, 95);
            this.panel14.TabIndex = 56;
            // 
            // InvoImpTempSelGb
            // 
            this.InvoImpTempSelGb.BackColor = System.Drawing.Color.White;
            this.InvoImpTempSelGb.Controls.Add(this.SelDefaultExcelType);
            this.InvoImpTempSelGb.Controls.Add(this.SelUserExcelTypeRb);
            this.InvoImpTempSelGb.Dock = System.Windows.Forms.DockStyle.Left;
            this.InvoImpTempSelGb.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.InvoImpTempSelGb.Location = new System.Drawing.Point(764, 0);
            this.InvoImpTempSelGb.Name = "InvoImpTempSelGb";
            this.InvoImpTempSelGb.Size = new System.Drawing.Size(229, 95);
            this.InvoImpTempSelGb.TabIndex = 58;
            this.InvoImpTempSelGb.TabStop = false;
            this.InvoImpTempSelGb.Text = "Excel清单模板格式选择";
            // 
            // SelDefaultExcelType
            // 
            this.SelDefaultExcelType.AutoSize = true;
            this.SelDefaultExcelType.BackColor = System.Drawing.Color.Transparent;
            this.SelDefaultExcelType.Checked = true;
            this.SelDefaultExcelType.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.SelDefaultExcelType.ForeColor = System.Drawing.Color.Blue;
            this.SelDefaultExcelType.Location = new System.Drawing.Point(13, 28);
            this.SelDefaultExcelType.Name = "SelDefaultExcelType";
            this.SelDefaultExcelType.Size = new System.Drawing.Size(187, 24);
            this.SelDefaultExcelType.TabIndex = 16;
            this.SelDefaultExcelType.TabStop = true;
            this.SelDefaultExcelType.Text = "使用默认Excel导入模板";
            this.SelDefaultExcelType.UseVisualStyleBackColor = false;
            this.SelDefaultExcelType.Click += new System.EventHandler(this.SelDefaultExcelType_Click);
            // 
            // SelUserExcelTypeRb
            // 
            this.SelUserExcelTypeRb.AutoSize = true;
            this.SelUserExcelTypeRb.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.SelUserExcelTypeRb.ForeColor = System.Drawing.Color.Blue;
            this.SelUserExcelTypeRb.Location = new System.Drawing.Point(13, 59);
            this.SelUserExcelTypeRb.Name = "SelUserExcelTypeRb";
            this.SelUserExcelTypeRb.Size = new System.Drawing.Size(202, 24);
            this.SelUserExcelTypeRb.TabIndex = 16;
            this.SelUserExcelTypeRb.Text = "使用自定义Excel导入格式";
            this.SelUserExcelTypeRb.UseVisualStyleBackColor = true;
            this.SelUserExcelTypeRb.CheckedChanged += new System.EventHandler(this.SelUserExcelTypeRb_CheckedChanged);
            this.SelUserExcelTypeRb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SelUserExcelTypeRb_MouseClick);
            // 
            // InvoListModeSelGb
            // 
            this.InvoListModeSelGb.BackColor = System.Drawing.Color.White;
            this.InvoListModeSelGb.Controls.Add(this.SelInvoLimtRb);
            this.InvoListModeSelGb.Controls.Add(this.SelExcelSeqRb);
            this.InvoListModeSelGb.Dock = System.Windows.Forms.DockStyle.Left;
            this.InvoListModeSelGb.Location = new System.Drawing.Point(603, 0);
            this.InvoListModeSelGb.Name = "InvoListModeSelGb";
            this.InvoListModeSelGb.Size = new System.Drawing.Size(161, 95);
            this.InvoListModeSelGb.TabIndex = 60;
            this.InvoListModeSelGb.TabStop = false;
            this.InvoListModeSelGb.Text = "清单输出模式";
            // 
            // SelInvoLimtRb
            // 
            this.SelInvoLimtRb.AutoSize = true;
            this.SelInvoLimtRb.Location = new System.Drawing.Point(11, 59);
            this.SelInvoLimtRb.Name = "SelInvoLimtRb";
            this.SelInvoLimtRb.Size = new System.Drawing.Size(120, 24);
            this.SelInvoLimtRb.TabIndex = 0;
            this.SelInvoLimtRb.Text = "节省发票模式";
            this.SelInvoLimtRb.UseVisualStyleBackColor = true;
            this.SelInvoLimtRb.Click += new System.EventHandler(this.SelInvoLimtRb_Click);
            // 
            // SelExcelSeqRb
            // 
            this.SelExcelSeqRb.AutoSize = true;
            this.SelExcelSeqRb.Checked = true;
            this.SelExcelSeqRb.Location = new System.Drawing.Point(11, 28);
            this.SelExcelSeqRb.Name = "SelExcelSeqRb";
            this.SelExcelSeqRb.Size = new System.Drawing.Size(120, 24);
            this.SelExcelSeqRb.TabIndex = 0;
            this.SelExcelSeqRb.TabStop = true;
            this.SelExcelSeqRb.Text = "顺序输出模式";
            this.SelExcelSeqRb.UseVisualStyleBackColor = true;
            this.SelExcelSeqRb.Click += new System.EventHandler(this.SelExcelSeqRb_Click);
            // 
            // DzfplxRedOrBlueGb
            // 
            this.DzfplxRedOrBlueGb.Controls.Add(this.RedFontInvo_rb);
            this.DzfplxRedOrBlueGb.Controls.Add(this.BlueFontInvo_rb);
            this.DzfplxRedOrBlueGb.Dock = System.Windows.Forms.DockStyle.Left;
            this.DzfplxRedOrBlueGb.Enabled = false;
            this.DzfplxRedOrBlueGb.Location = new System.Drawing.Point(454, 0);
            this.DzfplxRedOrBlueGb.Name = "DzfplxRedOrBlueGb";
            this.DzfplxRedOrBlueGb.Size = new System.Drawing.Size(149, 95);
            this.DzfplxRedOrBlueGb.TabIndex = 44;
            this.DzfplxRedOrBlueGb.TabStop = false;
            this.DzfplxRedOrBlueGb.Text = "电子发票红/蓝票";
            // 
            // RedFontInvo_rb
            // 
            this.RedFontInvo_rb.AutoSize = true;
            this.RedFontInvo_rb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RedFontInvo_rb.Location = new System.Drawing.Point(13, 59);
            this.RedFontInvo_rb.Name = "RedFontInvo_rb";
            this.RedFontInvo_rb.Size = new System.Drawing.Size(90, 24);
            this.RedFontInvo_rb.TabIndex = 0;
            this.RedFontInvo_rb.Text = "红字发票";
            this.RedFontInvo_rb.UseVisualStyleBackColor = true;
            this.RedFontInvo_rb.CheckedChanged += new System.EventHandler(this.RedFontInvo_rb_CheckedChanged);
            this.RedFontInvo_rb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RedFontInvo_rb_MouseClick);
            // 
            // BlueFontInvo_rb
            // 
            this.BlueFontInvo_rb.AutoSize = true;
            this.BlueFontInvo_rb.Checked = true;
            this.BlueFontInvo_rb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BlueFontInvo_rb.Location = new System.Drawing.Point(13, 28);
            this.BlueFontInvo_rb.Name = "BlueFontInvo_rb";
            this.BlueFontInvo_rb.Size = new System.Drawing.Size(90, 24);
            this.BlueFontInvo_rb.TabIndex = 0;
            this.BlueFontInvo_rb.TabStop = true;
            this.BlueFontInvo_rb.Text = "蓝字发票";
            this.BlueFontInvo_rb.UseVisualStyleBackColor = true;
            this.BlueFontInvo_rb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BlueFontInvo_rb_MouseClick);
            // 
            // DzfpHsbzGb
            // 
            this.DzfpHsbzGb.Controls.Add(this.ZsbzCb);
            this.DzfpHsbzGb.Dock = System.Windows.Forms.DockStyle.Left;
            this.DzfpHsbzGb.Location = new System.Drawing.Point(314, 0);
            this.DzfpHsbzGb.Name = "DzfpHsbzGb";
            this.DzfpHsbzGb.Size = new System.Drawing.Size(140, 95);
            this.DzfpHsbzGb.TabIndex = 42;
            this.DzfpHsbzGb.TabStop = false;
            this.DzfpHsbzGb.Text = "征税标志";
            // 
            // ZsbzCb
            // 
            this.ZsbzCb.BackColor = System.Drawing.Color.White;
            this.ZsbzCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ZsbzCb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZsbzCb.FormattingEnabled = true;
            this.ZsbzCb.Items.AddRange(new object[] {
            "普通征税",
            "减按征税",
            "差额征税"});
            this.ZsbzCb.Location = new System.Drawing.Point(9, 43);
            this.ZsbzCb.Name = "ZsbzCb";
            this.ZsbzCb.Size = new System.Drawing.Size(116, 28);
            this.ZsbzCb.TabIndex = 1;
            this.ZsbzCb.SelectedIndexChanged += new System.EventHandler(this.hsbz_output_cb_SelectedIndexChanged);
            // 
            // SgbzSelGb
            // 
            this.SgbzSelGb.Controls.Add(this.SgfpRb);
            this.SgbzSelGb.Controls.Add(this.PtfpRb);
            this.SgbzSelGb.Dock = System.Windows.Forms.DockStyle.Left;
            this.SgbzSelGb.Location = new System.Drawing.Point(183, 0);
            this.SgbzSelGb.Name = "SgbzSelGb";
            this.SgbzSelGb.Size = new System.Drawing.Size(131, 95);
            this.SgbzSelGb.TabIndex = 44;
            this.SgbzSelGb.TabStop = false;
            this.SgbzSelGb.Text = "收购标志";
            // 
            // SgfpRb
            // 
            this.SgfpRb.AutoSize = true;
            this.SgfpRb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SgfpRb.Location = new System.Drawing.Point(13, 59);
            this.SgfpRb.Name = "SgfpRb";
            this.SgfpRb.Size = new System.Drawing.Size(90, 24);
            this.SgfpRb.TabIndex = 0;
            this.SgfpRb.Text = "收购发票";
            this.SgfpRb.UseVisualStyleBackColor = true;
            this.SgfpRb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SgfpRb_MouseClick);
            // 
            // PtfpRb
            // 
            this.PtfpRb.AutoSize = true;
            this.PtfpRb.Checked = true;
            this.PtfpRb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PtfpRb.Location = new System.Drawing.Point(13, 28);
            this.PtfpRb.Name = "PtfpRb";
            this.PtfpRb.Size = new System.Drawing.Size(90, 24);
            this.PtfpRb.TabIndex = 0;
            this.PtfpRb.TabStop = true;
            this.PtfpRb.Text = "普通发票";
            this.PtfpRb.UseVisualStyleBackColor = true;
            this.PtfpRb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PtfpRb_MouseClick);
            // 
            // FplxSelGb
            // 
            this.FplxSelGb.Controls.Add(this.SelEleInvoRb);
            this.FplxSelGb.Controls.Add(this.SelPaperInvoRb);
            this.FplxSelGb.Dock = System.Windows.Forms.DockStyle.Left;
            this.FplxSelGb.Location = new System.Drawing.Point(0, 0);
            this.FplxSelGb.Name = "FplxSelGb";
            this.FplxSelGb.Size = new System.Drawing.Size(183, 95);
            this.FplxSelGb.TabIndex = 43;
            this.FplxSelGb.TabStop = false;
            this.FplxSelGb.Text = "发票类型";
            // 
            // SelEleInvoRb
            // 
            this.SelEleInvoRb.AutoSize = true;
            this.SelEleInvoRb.Location = new System.Drawing.Point(12, 59);
            this.SelEleInvoRb.Name = "SelEleInvoRb";
            this.SelEleInvoRb.Size = new System.Drawing.Size(156, 24);
            this.SelEleInvoRb.TabIndex = 0;
            this.SelEleInvoRb.Text = "电子普通/专用发票";
            this.SelEleInvoRb.UseVisualStyleBackColor = true;
            this.SelEleInvoRb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.zzs_dzfp_MouseClick);
            // 
            // SelPaperInvoRb
            // 
            this.SelPaperInvoRb.AutoSize = true;
            this.SelPaperInvoRb.Checked = true;
            this.SelPaperInvoRb.Location = new System.Drawing.Point(12, 28);
            this.SelPaperInvoRb.Name = "SelPaperInvoRb";
            this.SelPaperInvoRb.Size = new System.Drawing.Size(156, 24);
            this.SelPaperInvoRb.TabIndex = 0;
            this.SelPaperInvoRb.TabStop = true;
            this.SelPaperInvoRb.Text = "纸质普通/专用发票";
            this.SelPaperInvoRb.UseVisualStyleBackColor = true;
            this.SelPaperInvoRb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.zzs_zzfp_MouseClick);
            // 
            // BuyerInfoPage
            // 
            this.BuyerInfoPage.BackColor = System.Drawing.Color.White;
            this.BuyerInfoPage.Controls.Add(this.CustomerImpTipLab);
            this.BuyerInfoPage.Controls.Add(this.CustomerDgv);
            this.BuyerInfoPage.Controls.Add(this.panel18);
            this.BuyerInfoPage.Location = new System.Drawing.Point(4, 34);
            this.BuyerInfoPage.Name = "BuyerInfoPage";
            this.BuyerInfoPage.Padding = new System.Windows.Forms.Padding(3);
            this.BuyerInfoPage.Size = new System.Drawing.Size(1230, 781);
            this.BuyerInfoPage.TabIndex = 13;
            this.BuyerInfoPage.Text = "客户编码 ";
            // 
            // CustomerImpTipLab
            // 
            this.CustomerImpTipLab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CustomerImpTipLab.AutoSize = true;
            this.CustomerImpTipLab.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CustomerImpTipLab.ForeColor = System.Drawing.Color.SkyBlue;
            this.CustomerImpTipLab.Location = new System.Drawing.Point(429, 356);
            this.CustomerImpTipLab.Name = "CustomerImpTipLab";
            this.CustomerImpTipLab.Size = new System.Drawing.Size(401, 20);
            this.CustomerImpTipLab.TabIndex = 26;
            this.CustomerImpTipLab.Text = "将客户编码文件（txt、xml、xls、xlsx）拖到这里自动导入";
            // 
            // CustomerDgv
            // 
            this.CustomerDgv.AllowUserToAddRows = false;
            this.CustomerDgv.AllowUserToDeleteRows = false;
            this.CustomerDgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.CustomerDgv.BackgroundColor = System.Drawing.Color.White;
            this.CustomerDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CustomerDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.CustomerDgv.ColumnHeadersHeight = 30;
            this.CustomerDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.CustomerDgv.DefaultCellStyle = dataGridViewCellStyle4;
            this.CustomerDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomerDgv.EnableHeadersVisualStyles = false;
            this.CustomerDgv.Location = new System.Drawing.Point(3, 76);
            this.CustomerDgv.Margin = new System.Windows.Forms.Padding(2);
            this.CustomerDgv.Name = "CustomerDgv";
            this.CustomerDgv.RowTemplate.Height = 27;
            this.CustomerDgv.Size = new System.Drawing.Size(1224, 702);
            this.CustomerDgv.TabIndex = 19;
            this.CustomerDgv.DataSourceChanged += new System.EventHandler(this.CustomerDgv_DataSourceChanged);
            this.CustomerDgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.CustomerDgv_CellBeginEdit);
            this.CustomerDgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CustomerDgv_CellEndEdit);
            this.CustomerDgv.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.CustomerDgv_RowContextMenuStripNeeded);
            this.CustomerDgv.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.CustomerDgv_RowStateChanged);
            this.CustomerDgv.DragDrop += new System.Windows.Forms.DragEventHandler(this.CustomerDgv_DragDrop);
            this.CustomerDgv.DragEnter += new System.Windows.Forms.DragEventHandler(this.CustomerDgv_DragEnter);
            this.CustomerDgv.DragLeave += new System.EventHandler(this.CustomerDgv_DragLeave);
            this.panel18.BackColor = System.Drawing.Color.White;
            this.panel18.Controls.Add(this.gfxxgl_cx_btm);
            this.panel18.Controls.Add(this.gfxxgl_gfdzdh_tb);
            this.panel18.Controls.Add(this.label87);
            this.panel18.Controls.Add(this.gfxxgl_gfyhzh_tb);
            this.panel18.Controls.Add(this.label88);
            this.panel18.Controls.Add(this.gfxxgl_gfsh_tb);
            this.panel18.Controls.Add(this.label89);
            this.panel18.Controls.Add(this.gfxxgl_gfmc_tb);
            this.panel18.Controls.Add(this.label91);
            this.panel18.Controls.Add(this.button15);
            this.panel18.Controls.Add(this.button52);
            this.panel18.Controls.Add(this.button1);
            this.panel18.Controls.Add(this.button53);
            this.panel18.Controls.Add(this.button54);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel18.Location = new System.Drawing.Point(3, 3);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(1224, 73);
            this.panel18.TabIndex = 18;
            this.gfxxgl_gfdzdh_tb.BackColor = System.Drawing.Color.White;
            this.gfxxgl_gfdzdh_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfdzdh_tb.Location = new System.Drawing.Point(520, 36);
            this.gfxxgl_gfdzdh_tb.Margin = new System.Windows.Forms.Padding(2);
            this.gfxxgl_gfdzdh_tb.Name = "gfxxgl_gfdzdh_tb";
            this.gfxxgl_gfdzdh_tb.Size = new System.Drawing.Size(410, 25);
            this.gfxxgl_gfdzdh_tb.TabIndex = 4;
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label87.Location = new System.Drawing.Point(414, 38);
            this.label87.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(100, 20);
            this.label87.TabIndex = 25;
            this.label87.Text = "地 址、电  话:";
            // 
            // gfxxgl_gfyhzh_tb
            // 
            this.gfxxgl_gfyhzh_tb.BackColor = System.Drawing.Color.White;
            this.gfxxgl_gfyhzh_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfyhzh_tb.Location = new System.Drawing.Point(520, 9);
            this.gfxxgl_gfyhzh_tb.Margin = new System.Windows.Forms.Padding(2);
            this.gfxxgl_gfyhzh_tb.Name = "gfxxgl_gfyhzh_tb";
            this.gfxxgl_gfyhzh_tb.Size = new System.Drawing.Size(410, 25);
            this.gfxxgl_gfyhzh_tb.TabIndex = 3;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label88.Location = new System.Drawing.Point(411, 11);
            this.label88.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(103, 20);
            this.label88.TabIndex = 26;
            this.label88.Text = "开户行及账号:";
            // 
            // gfxxgl_gfsh_tb
            // 
            this.gfxxgl_gfsh_tb.BackColor = System.Drawing.Color.White;
            this.gfxxgl_gfsh_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfsh_tb.Location = new System.Drawing.Point(88, 36);
            this.gfxxgl_gfsh_tb.Margin = new System.Windows.Forms.Padding(2);
            this.gfxxgl_gfsh_tb.Name = "gfxxgl_gfsh_tb";
            this.gfxxgl_gfsh_tb.Size = new System.Drawing.Size(312, 25);
            this.gfxxgl_gfsh_tb.TabIndex = 2;
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label89.Location = new System.Drawing.Point(9, 38);
            this.label89.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(73, 20);
            this.label89.TabIndex = 27;
            this.label89.Text = "购方税号:";
            // 
            // gfxxgl_gfmc_tb
            // 
            this.gfxxgl_gfmc_tb.BackColor = System.Drawing.Color.White;
            this.gfxxgl_gfmc_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gfxxgl_gfmc_tb.Location = new System.Drawing.Point(88, 9);
            this.gfxxgl_gfmc_tb.Margin = new System.Windows.Forms.Padding(2);
            this.gfxxgl_gfmc_tb.Name = "gfxxgl_gfmc_tb";
            this.gfxxgl_gfmc_tb.Size = new System.Drawing.Size(312, 25);
            this.gfxxgl_gfmc_tb.TabIndex = 1;
            this.gfxxgl_gfmc_tb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gfxxgl_gfmc_tb_KeyDown);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label91.Location = new System.Drawing.Point(9, 11);
            this.label91.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(73, 20);
            this.label91.TabIndex = 28;
            this.label91.Text = "购方名称:";
            // 
            // spbmPage
            // 
            this.spbmPage.BackColor = System.Drawing.Color.White;
            this.spbmPage.Controls.Add(this.ProdTaxCodeImpTipsLab);
            this.spbmPage.Controls.Add(this.ProdTaxCodeOpTipsLab);
            this.spbmPage.Controls.Add(this.ProdCodeDgvCb);
            this.spbmPage.Controls.Add(this.ProdTaxCodeDgv);
            this.spbmPage.Controls.Add(this.QryInvoResDispDgvOpPanel);
            this.spbmPage.Controls.Add(this.GoodsTaxCodeHeaderPanel);
            this.spbmPage.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.spbmPage.Location = new System.Drawing.Point(4, 34);
            this.spbmPage.Name = "spbmPage";
            this.spbmPage.Size = new System.Drawing.Size(1230, 781);
            this.spbmPage.TabIndex = 11;
            this.spbmPage.Text = "商品编码 ";
            // 
            // ProdTaxCodeImpTipsLab
            // 
            this.ProdTaxCodeImpTipsLab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ProdTaxCodeImpTipsLab.AutoSize = true;
        }

    }
}
