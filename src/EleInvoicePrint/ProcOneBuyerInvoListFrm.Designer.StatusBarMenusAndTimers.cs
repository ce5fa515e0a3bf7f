using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;


using System.Security.Cryptography;
using System.Data.SQLite;
using System.Web;



namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {

        /// <summary>
        /// 初始化第5部分 控件设置
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcOneBuyerInvoListFrm));
            // 
            // statusStrip1
            // 
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 12, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1195, 26);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // CurVerDisp_tssl
            // 
            this.CurVerDisp_tssl.BackColor = System.Drawing.Color.Transparent;
            this.CurVerDisp_tssl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CurVerDisp_tssl.Name = "CurVerDisp_tssl";
            this.CurVerDisp_tssl.Size = new System.Drawing.Size(121, 21);
            this.CurVerDisp_tssl.Text = "当前版本:3.1.7.0";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(156, 21);
            this.toolStripStatusLabel2.Text = "联系QQ:100000001  ";
            // 
            // OpTipsLabTssl
            // 
            this.OpTipsLabTssl.BackColor = System.Drawing.Color.Transparent;
            this.OpTipsLabTssl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OpTipsLabTssl.Name = "OpTipsLabTssl";
            this.OpTipsLabTssl.Size = new System.Drawing.Size(99, 21);
            this.OpTipsLabTssl.Text = "查询到的数量";
            // 
            // ProcSetpTspb
            // 
            this.ProcSetpTspb.Name = "ProcSetpTspb";
            this.ProcSetpTspb.Size = new System.Drawing.Size(300, 20);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 21);
            // 
            // UserProdCodeOpTips
            // 
            this.UserProdCodeOpTips.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserProdCodeOpTips.ForeColor = System.Drawing.Color.Red;
            this.UserProdCodeOpTips.Name = "UserProdCodeOpTips";
            this.UserProdCodeOpTips.Size = new System.Drawing.Size(0, 21);
            // 
            // CurLoginUserEmailTssl
            // 
            this.CurLoginUserEmailTssl.Name = "CurLoginUserEmailTssl";
            this.CurLoginUserEmailTssl.Size = new System.Drawing.Size(54, 21);
            this.CurLoginUserEmailTssl.Text = "未登录";
            // 
            // timer2
            // 
            this.timer2.Interval = 1500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ChkUsbKeyTimer
            // 
            this.ChkUsbKeyTimer.Tick += new System.EventHandler(this.ChkUsbKeyTimer_Tick);
            // 
            // CustomerCms
            // 
            this.CustomerCms.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.CustomerCms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DelCustomerTsmi});
            this.CustomerCms.Name = "contextMenuStrip1";
            this.CustomerCms.Size = new System.Drawing.Size(139, 28);
            // 
            // DelCustomerTsmi
            // 
            this.DelCustomerTsmi.Name = "DelCustomerTsmi";
            this.DelCustomerTsmi.Size = new System.Drawing.Size(138, 24);
            this.DelCustomerTsmi.Text = "删除选择";
            this.DelCustomerTsmi.Click += new System.EventHandler(this.DelCustomerTsmi_Click);
            // 
            // ProdTaxCodeCms
            // 
            this.ProdTaxCodeCms.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ProdTaxCodeCms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProdTaxCodeDelTsmi,
            this.ChgSlvTsmi});
            this.ProdTaxCodeCms.Name = "ProdTaxCodeCms";
            this.ProdTaxCodeCms.Size = new System.Drawing.Size(169, 52);
            // 
            // ProdTaxCodeDelTsmi
            // 
            this.ProdTaxCodeDelTsmi.Name = "ProdTaxCodeDelTsmi";
            this.ProdTaxCodeDelTsmi.Size = new System.Drawing.Size(168, 24);
            this.ProdTaxCodeDelTsmi.Text = "删除选择";
            this.ProdTaxCodeDelTsmi.Click += new System.EventHandler(this.ProdTaxCodeDelTsmi_Click);
            // 
            // ChgSlvTsmi
            // 
            this.ChgSlvTsmi.Name = "ChgSlvTsmi";
            this.ChgSlvTsmi.Size = new System.Drawing.Size(168, 24);
            this.ChgSlvTsmi.Text = "批量更新税率";
            this.ChgSlvTsmi.Click += new System.EventHandler(this.ChgSlvTsmi_Click);
            // 
            // SellerMenuStrip
            // 
            this.SellerMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.SellerMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SellerDelTsmi});
            this.SellerMenuStrip.Name = "SellerMenuStrip";
            this.SellerMenuStrip.Size = new System.Drawing.Size(109, 28);
            // 
            // SellerDelTsmi
            // 
            this.SellerDelTsmi.Name = "SellerDelTsmi";
            this.SellerDelTsmi.Size = new System.Drawing.Size(108, 24);
            this.SellerDelTsmi.Text = "删除";
            this.SellerDelTsmi.Click += new System.EventHandler(this.SellerDelTsmi_Click);
            // 
            // timer3
            // 
            this.timer3.Interval = 800;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // timer5
            // 
            this.timer5.Tick += new System.EventHandler(this.timer5_Tick);
            // 
            // timer6
            // 
            this.timer6.Tick += new System.EventHandler(this.timer6_Tick);
            // 
            // timer7
            // 
            this.timer7.Tick += new System.EventHandler(this.timer7_Tick);
            // 
            // ProdTaxCodeDgvQryTaxCodeTimer
            // 
            this.ProdTaxCodeDgvQryTaxCodeTimer.Tick += new System.EventHandler(this.ProdTaxCodeDgvQryTaxCodeTimer_Tick);
            // 
            // timer11
            // 
            this.timer11.Tick += new System.EventHandler(this.timer11_Tick);
            // 
            // timer12
            // 
            this.timer12.Tick += new System.EventHandler(this.timer12_Tick);
            // 
            // InvoDatPreviewCMS
            // 
            this.InvoDatPreviewCMS.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.InvoDatPreviewCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.查找石油类商品编码ToolStripMenuItem,
            this.查找下一个问题行ToolStripMenuItem,
            this.清空当前清单ToolStripMenuItem,
            this.ExportInvolist2XlsTsmi,
            this.ManulSaveTaxCodeTsmi,
            this.CopPrevRowTsmi,
            this.复制没有编码的商品名称ToolStripMenuItem});
            this.InvoDatPreviewCMS.Name = "InvoDatPreviewCMS";
            this.InvoDatPreviewCMS.Size = new System.Drawing.Size(259, 172);
            // 
            // 查找石油类商品编码ToolStripMenuItem
            // 
            this.查找石油类商品编码ToolStripMenuItem.Name = "查找石油类商品编码ToolStripMenuItem";
            this.查找石油类商品编码ToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
            this.查找石油类商品编码ToolStripMenuItem.Text = "查找不可用的商品编码";
            this.查找石油类商品编码ToolStripMenuItem.Click += new System.EventHandler(this.查找石油类商品编码ToolStripMenuItem_Click);
            // 
            // 查找下一个问题行ToolStripMenuItem
            // 
            this.查找下一个问题行ToolStripMenuItem.Name = "查找下一个问题行ToolStripMenuItem";
            this.查找下一个问题行ToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
            this.查找下一个问题行ToolStripMenuItem.Text = "查找下一个问题行";
            this.查找下一个问题行ToolStripMenuItem.Click += new System.EventHandler(this.查找下一个问题行ToolStripMenuItem_Click);
            // 
            // 清空当前清单ToolStripMenuItem
            // 
            this.清空当前清单ToolStripMenuItem.Name = "清空当前清单ToolStripMenuItem";
            this.清空当前清单ToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
            this.清空当前清单ToolStripMenuItem.Text = "清空当前清单";
            this.清空当前清单ToolStripMenuItem.Click += new System.EventHandler(this.清空当前清单ToolStripMenuItem_Click);
            // 
            // ExportInvolist2XlsTsmi
            // 
            this.ExportInvolist2XlsTsmi.Name = "ExportInvolist2XlsTsmi";
            this.ExportInvolist2XlsTsmi.Size = new System.Drawing.Size(258, 24);
            this.ExportInvolist2XlsTsmi.Text = "导出清单";
            this.ExportInvolist2XlsTsmi.Click += new System.EventHandler(this.ExportInvolist2XlsTsmi_Click);
            // 
            // ManulSaveTaxCodeTsmi
            // 
            this.ManulSaveTaxCodeTsmi.Name = "ManulSaveTaxCodeTsmi";
            this.ManulSaveTaxCodeTsmi.Size = new System.Drawing.Size(258, 24);
            this.ManulSaveTaxCodeTsmi.Text = "保存商品编码";
            this.ManulSaveTaxCodeTsmi.Click += new System.EventHandler(this.ManulSaveTaxCodeTsmi_Click);
            // 
            // CopPrevRowTsmi
            // 
            this.CopPrevRowTsmi.Name = "CopPrevRowTsmi";
            this.CopPrevRowTsmi.Size = new System.Drawing.Size(258, 24);
            this.CopPrevRowTsmi.Text = "复制本行商品";
            this.CopPrevRowTsmi.Click += new System.EventHandler(this.CopPrevRowTsmi_Click);
            // 
            // 复制没有编码的商品名称ToolStripMenuItem
            // 
            this.复制没有编码的商品名称ToolStripMenuItem.Name = "复制没有编码的商品名称ToolStripMenuItem";
            this.复制没有编码的商品名称ToolStripMenuItem.Size = new System.Drawing.Size(258, 24);
            this.复制没有编码的商品名称ToolStripMenuItem.Text = "批量复制无编码的商品名称";
            this.复制没有编码的商品名称ToolStripMenuItem.Click += new System.EventHandler(this.复制没有编码的商品名称ToolStripMenuItem_Click);
            // 
            // TipsScrollTimer
            // 
            this.TipsScrollTimer.Enabled = true;
            this.TipsScrollTimer.Interval = 30;
            this.TipsScrollTimer.Tick += new System.EventHandler(this.TipsScrollTimer_Tick);
            // 
            // SaveSsflbmDlyTimer
            // 
            this.SaveSsflbmDlyTimer.Tick += new System.EventHandler(this.SaveSsflbmDlyTimer_Tick);
            // 
            // SaveInvoMaxAmntDlyTimer
            // 
            this.SaveInvoMaxAmntDlyTimer.Tick += new System.EventHandler(this.SaveInvoMaxAmntDlyTimer_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // ChkUserLoginStateTimer
            // 
            this.ChkUserLoginStateTimer.Interval = 50000;
            this.ChkUserLoginStateTimer.Tick += new System.EventHandler(this.ChkUserLoginStateTimer_Tick);
            // 
            // ProcOneBuyerInvoListFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1195, 872);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ProcOneBuyerInvoListFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "飞鱼开票助手(在线版)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.ProcOneBuyerInvoListFrm_Load);
            this.Shown += new System.EventHandler(this.ProcOneBuyerInvoListFrm_Shown);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.Move += new System.EventHandler(this.Form1_Move);
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.MainTabCtrl.ResumeLayout(false);
            this.ConvPage.ResumeLayout(false);
            this.InvoListDipPanel.ResumeLayout(false);
            this.InvoListDipPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InvoProdListPrevDgv)).EndInit();
            this.TotalAmntDispPanel.ResumeLayout(false);
            this.TotalAmntDispPanel.PerformLayout();
            this.InvoFootInfoPanel.ResumeLayout(false);
            this.InvoOperDispPaenl.ResumeLayout(false);
            this.InvoOperDispPaenl.PerformLayout();
            this.TipsPanel.ResumeLayout(false);
            this.TipsPanel.PerformLayout();
            this.panel28.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NoticeTipsPb)).EndInit();
            this.SellerAllInfoDispGb.ResumeLayout(false);
            this.SellerAllInfoDispGb.PerformLayout();
            this.InvoNoteDispGb.ResumeLayout(false);
            this.InvoNoteDispGb.PerformLayout();
            this.SellerInvoGb.ResumeLayout(false);
            this.SellerInvoGb.PerformLayout();
            this.InvoHeaderPanel.ResumeLayout(false);
            this.InvoHeaderPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.FplxGb.ResumeLayout(false);
            this.FplxGb.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.kp_setPage.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.EleInvoImpResViewGb.ResumeLayout(false);
            this.groupBox24.ResumeLayout(false);
            this.ExportInvoFormatSelGb.ResumeLayout(false);
            this.ExportInvoFormatSelGb.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.InvoListModeSelGb.ResumeLayout(false);
            this.InvoListModeSelGb.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.slv_yhzc_Panel.ResumeLayout(false);
            this.slv_yhzc_Panel.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.UserXlsFormatSettingGb.ResumeLayout(false);
            this.UserXlsFormatSettingGb.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.buyerMgmtPage.ResumeLayout(false);
            this.buyerMgmtPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerDgv)).EndInit();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.spbmPage.ResumeLayout(false);
            this.spbmPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProdTaxCodeDgv)).EndInit();
            this.panel2.ResumeLayout(false);
            this.QryInvoResDispDgvOpPanel.ResumeLayout(false);
            this.QryInvoResDispDgvOpPanel.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.xsfxx.ResumeLayout(false);
            this.xsfxx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SellerInfoDgv)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.MoreSettingPage.ResumeLayout(false);
            this.DbManagerGb.ResumeLayout(false);
            this.DbManagerGb.PerformLayout();
            this.AutoBatchQryCodeCfgGb.ResumeLayout(false);
            this.AutoBatchQryCodeCfgGb.PerformLayout();
            this.AutoSetProdCodeCfgGb.ResumeLayout(false);
            this.AutoSetProdCodeCfgGb.PerformLayout();
            this.AutoSaveBuyerInfoSetGb.ResumeLayout(false);
            this.AutoSaveBuyerInfoSetGb.PerformLayout();
            this.helpPage.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QQ2Pb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxgzh_pb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.CustomerCms.ResumeLayout(false);
            this.ProdTaxCodeCms.ResumeLayout(false);
            this.SellerMenuStrip.ResumeLayout(false);
            this.InvoDatPreviewCMS.ResumeLayout(false);
            this.ResumeLayout(false);

        }



    }



}
