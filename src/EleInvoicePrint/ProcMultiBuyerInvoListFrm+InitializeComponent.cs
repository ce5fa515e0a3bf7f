using MyCtrls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EleInvoicePrint
{
    
    public partial class ProcMultiBuyerInvoListFrm : Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProcMultiBuyerInvoListFrm));
            this.AddProdTaxCodeBtn.ControlState = MyCtrls.ControlState.Normal;
            this.AddProdTaxCodeBtn.ForeColor = System.Drawing.Color.White;
            this.AddProdTaxCodeBtn.Location = new System.Drawing.Point(942, 37);
            this.AddProdTaxCodeBtn.Name = "AddProdTaxCodeBtn";
            this.AddProdTaxCodeBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.AddProdTaxCodeBtn.Size = new System.Drawing.Size(90, 33);
            this.AddProdTaxCodeBtn.TabIndex = 15;
            this.AddProdTaxCodeBtn.Text = "增加";
            this.AddProdTaxCodeBtn.UseVisualStyleBackColor = false;
            this.AddProdTaxCodeBtn.Click += new EventHandler(this.AddProdTaxCodeBtn_Click);
            // 
            // QryProdTaxCodeBtn
            // 
            this.QryProdTaxCodeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.QryProdTaxCodeBtn.BackColor = System.Drawing.Color.Transparent;
            this.QryProdTaxCodeBtn.BaseColor = System.Drawing.Color.Orange;
            this.QryProdTaxCodeBtn.ControlState = MyCtrls.ControlState.Normal;
            this.QryProdTaxCodeBtn.ForeColor = System.Drawing.Color.White;
            this.QryProdTaxCodeBtn.Location = new System.Drawing.Point(942, 2);
            this.QryProdTaxCodeBtn.Name = "QryProdTaxCodeBtn";
            this.QryProdTaxCodeBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.QryProdTaxCodeBtn.Size = new System.Drawing.Size(90, 33);
            this.QryProdTaxCodeBtn.TabIndex = 14;
            this.QryProdTaxCodeBtn.Text = "查询";
            this.QryProdTaxCodeBtn.UseVisualStyleBackColor = false;
            this.QryProdTaxCodeBtn.Click += new EventHandler(this.QryProdTaxCodeBtn_Click);
            // 
            // button56
            // 
            this.button56.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.button56.BackColor = System.Drawing.Color.Transparent;
            this.button56.ControlState = MyCtrls.ControlState.Normal;
            this.button56.ForeColor = System.Drawing.Color.White;
            this.button56.Location = new System.Drawing.Point(1130, 37);
            this.button56.Name = "button56";
            this.button56.RoundStyle = MyCtrls.RoundStyle.All;
            this.button56.Size = new System.Drawing.Size(90, 33);
            this.button56.TabIndex = 8;
            this.button56.Text = "导出";
            this.button56.UseVisualStyleBackColor = false;
            this.button56.Click += new EventHandler(this.button56_Click);
            // 
            // ImportProdsCodeBtn
            // 
            this.ImportProdsCodeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.ImportProdsCodeBtn.BackColor = System.Drawing.Color.Transparent;
            this.ImportProdsCodeBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ImportProdsCodeBtn.ForeColor = System.Drawing.Color.White;
            this.ImportProdsCodeBtn.Location = new System.Drawing.Point(1036, 37);
            this.ImportProdsCodeBtn.Name = "ImportProdsCodeBtn";
            this.ImportProdsCodeBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ImportProdsCodeBtn.Size = new System.Drawing.Size(90, 33);
            this.ImportProdsCodeBtn.TabIndex = 7;
            this.ImportProdsCodeBtn.Text = "导入";
            this.ImportProdsCodeBtn.UseVisualStyleBackColor = false;
            this.ImportProdsCodeBtn.Click += new EventHandler(this.ImportProdsCodeBtn_Click);
            // 
            // QrySellerInfoBtn
            // 
            this.QrySellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.QrySellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.QrySellerInfoBtn.BaseColor = System.Drawing.Color.Orange;
            this.QrySellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.QrySellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.QrySellerInfoBtn.Location = new System.Drawing.Point(977, 5);
            this.QrySellerInfoBtn.Name = "QrySellerInfoBtn";
            this.QrySellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.QrySellerInfoBtn.Size = new System.Drawing.Size(80, 32);
            this.QrySellerInfoBtn.TabIndex = 30;
            this.QrySellerInfoBtn.Text = "查询";
            this.QrySellerInfoBtn.UseVisualStyleBackColor = false;
            this.QrySellerInfoBtn.Click += new EventHandler(this.QrySellerInfoBtn_Click);
            // 
            // OutputSellerInfoBtn
            // 
            this.OutputSellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.OutputSellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.OutputSellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.OutputSellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.OutputSellerInfoBtn.Location = new System.Drawing.Point(1143, 39);
            this.OutputSellerInfoBtn.Name = "OutputSellerInfoBtn";
            this.OutputSellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.OutputSellerInfoBtn.Size = new System.Drawing.Size(80, 32);
            this.OutputSellerInfoBtn.TabIndex = 13;
            this.OutputSellerInfoBtn.Text = "导出";
            this.OutputSellerInfoBtn.UseVisualStyleBackColor = false;
            this.OutputSellerInfoBtn.Click += new EventHandler(this.OutputSellerInfoBtn_Click);
            // 
            // ImportSellerInfoBtn
            // 
            this.ImportSellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.ImportSellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.ImportSellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ImportSellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.ImportSellerInfoBtn.Location = new System.Drawing.Point(1143, 5);
            this.ImportSellerInfoBtn.Name = "ImportSellerInfoBtn";
            this.ImportSellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ImportSellerInfoBtn.Size = new System.Drawing.Size(80, 32);
            this.ImportSellerInfoBtn.TabIndex = 10;
            this.ImportSellerInfoBtn.Text = "导入";
            this.ImportSellerInfoBtn.UseVisualStyleBackColor = false;
            this.ImportSellerInfoBtn.Click += new EventHandler(this.ImportSellerInfoBtn_Click);
            // 
            // DelSellerInfoBtn
            // 
            this.DelSellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.DelSellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.DelSellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.DelSellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.DelSellerInfoBtn.Location = new System.Drawing.Point(1060, 39);
            this.DelSellerInfoBtn.Name = "DelSellerInfoBtn";
            this.DelSellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.DelSellerInfoBtn.Size = new System.Drawing.Size(80, 32);
            this.DelSellerInfoBtn.TabIndex = 12;
            this.DelSellerInfoBtn.Text = "删除";
            this.DelSellerInfoBtn.UseVisualStyleBackColor = false;
            this.DelSellerInfoBtn.Click += new EventHandler(this.DelSellerInfoBtn_Click);
            // 
            // ClearSellerQryResBtn
            // 
            this.ClearSellerQryResBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.ClearSellerQryResBtn.BackColor = System.Drawing.Color.Transparent;
            this.ClearSellerQryResBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ClearSellerQryResBtn.ForeColor = System.Drawing.Color.White;
            this.ClearSellerQryResBtn.Location = new System.Drawing.Point(977, 39);
            this.ClearSellerQryResBtn.Name = "ClearSellerQryResBtn";
            this.ClearSellerQryResBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ClearSellerQryResBtn.Size = new System.Drawing.Size(80, 32);
            this.ClearSellerQryResBtn.TabIndex = 9;
            this.ClearSellerQryResBtn.Text = "清空";
            this.ClearSellerQryResBtn.UseVisualStyleBackColor = false;
            this.ClearSellerQryResBtn.Click += new EventHandler(this.ClearSellerQryResBtn_Click);
            // 
            // AddSellerInfoBtn
            // 
            this.AddSellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.AddSellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.AddSellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.AddSellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.AddSellerInfoBtn.Location = new System.Drawing.Point(1060, 5);
            this.AddSellerInfoBtn.Name = "AddSellerInfoBtn";
            this.AddSellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.AddSellerInfoBtn.Size = new System.Drawing.Size(80, 32);
            this.AddSellerInfoBtn.TabIndex = 8;
            this.AddSellerInfoBtn.Text = "增加";
            this.AddSellerInfoBtn.UseVisualStyleBackColor = false;
            this.AddSellerInfoBtn.Click += new EventHandler(this.AddSellerInfoBtn_Click);
            // 
            // ViewEleInvoImpResAutoChkBtn
            // 
            this.ViewEleInvoImpResAutoChkBtn.BackColor = System.Drawing.Color.Transparent;
            this.ViewEleInvoImpResAutoChkBtn.BaseColor = System.Drawing.Color.LightCoral;
            this.ViewEleInvoImpResAutoChkBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ViewEleInvoImpResAutoChkBtn.Enabled = false;
            this.ViewEleInvoImpResAutoChkBtn.ForeColor = System.Drawing.Color.White;
            this.ViewEleInvoImpResAutoChkBtn.Location = new System.Drawing.Point(1035, 4);
            this.ViewEleInvoImpResAutoChkBtn.Name = "ViewEleInvoImpResAutoChkBtn";
            this.ViewEleInvoImpResAutoChkBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ViewEleInvoImpResAutoChkBtn.Size = new System.Drawing.Size(93, 32);
            this.ViewEleInvoImpResAutoChkBtn.TabIndex = 62;
            this.ViewEleInvoImpResAutoChkBtn.Text = "自动监测";
            this.ViewEleInvoImpResAutoChkBtn.UseVisualStyleBackColor = false;
            this.ViewEleInvoImpResAutoChkBtn.Click += new EventHandler(this.ViewEleInvoImpResAutoChkBtn_Click);
            // 
            // ClearQryInputRes_btm
            // 
            this.ClearQryInputRes_btm.BackColor = System.Drawing.Color.Transparent;
            this.ClearQryInputRes_btm.ControlState = MyCtrls.ControlState.Normal;
            this.ClearQryInputRes_btm.ForeColor = System.Drawing.Color.White;
            this.ClearQryInputRes_btm.Location = new System.Drawing.Point(939, 39);
            this.ClearQryInputRes_btm.Name = "ClearQryInputRes_btm";
            this.ClearQryInputRes_btm.RoundStyle = MyCtrls.RoundStyle.All;
            this.ClearQryInputRes_btm.Size = new System.Drawing.Size(93, 32);
            this.ClearQryInputRes_btm.TabIndex = 37;
            this.ClearQryInputRes_btm.Text = "清空页面";
            this.ClearQryInputRes_btm.UseVisualStyleBackColor = false;
            this.ClearQryInputRes_btm.Click += new EventHandler(this.ClearQryInputRes_btm_Click);
            // 
            // DelRecBtn
            // 
            this.DelRecBtn.BackColor = System.Drawing.Color.Transparent;
            this.DelRecBtn.ControlState = MyCtrls.ControlState.Normal;
            this.DelRecBtn.ForeColor = System.Drawing.Color.White;
            this.DelRecBtn.Location = new System.Drawing.Point(1131, 39);
            this.DelRecBtn.Name = "DelRecBtn";
            this.DelRecBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.DelRecBtn.Size = new System.Drawing.Size(93, 32);
            this.DelRecBtn.TabIndex = 37;
            this.DelRecBtn.Text = "删除选择";
            this.DelRecBtn.UseVisualStyleBackColor = false;
            this.DelRecBtn.Click += new EventHandler(this.DelRecBtn_Click);
            // 
            // ExportInputRes_btm
            // 
            this.ExportInputRes_btm.BackColor = System.Drawing.Color.Transparent;
            this.ExportInputRes_btm.ControlState = MyCtrls.ControlState.Normal;
            this.ExportInputRes_btm.ForeColor = System.Drawing.Color.White;
            this.ExportInputRes_btm.Location = new System.Drawing.Point(1131, 4);
            this.ExportInputRes_btm.Name = "ExportInputRes_btm";
            this.ExportInputRes_btm.RoundStyle = MyCtrls.RoundStyle.All;
            this.ExportInputRes_btm.Size = new System.Drawing.Size(93, 32);
            this.ExportInputRes_btm.TabIndex = 37;
            this.ExportInputRes_btm.Text = "数据导出";
            this.ExportInputRes_btm.UseVisualStyleBackColor = false;
            this.ExportInputRes_btm.Click += new EventHandler(this.ExportInputRes_btm_Click);
            // 
            // rdInputResFile_btm
            // 
            this.rdInputResFile_btm.BackColor = System.Drawing.Color.Transparent;
            this.rdInputResFile_btm.ControlState = MyCtrls.ControlState.Normal;
            this.rdInputResFile_btm.ForeColor = System.Drawing.Color.White;
            this.rdInputResFile_btm.Location = new System.Drawing.Point(1035, 39);
            this.rdInputResFile_btm.Name = "rdInputResFile_btm";
            this.rdInputResFile_btm.RoundStyle = MyCtrls.RoundStyle.All;
            this.rdInputResFile_btm.Size = new System.Drawing.Size(93, 32);
            this.rdInputResFile_btm.TabIndex = 36;
            this.rdInputResFile_btm.Text = "手工读取";
            this.rdInputResFile_btm.UseVisualStyleBackColor = false;
            this.rdInputResFile_btm.Click += new EventHandler(this.rdInputResFile_btm_Click);
            // 
            // qryInputRes_btm
            // 
            this.qryInputRes_btm.BackColor = System.Drawing.Color.Transparent;
            this.qryInputRes_btm.BaseColor = System.Drawing.Color.Orange;
            this.qryInputRes_btm.ControlState = MyCtrls.ControlState.Normal;
            this.qryInputRes_btm.ForeColor = System.Drawing.Color.White;
            this.qryInputRes_btm.Location = new System.Drawing.Point(939, 4);
            this.qryInputRes_btm.Name = "qryInputRes_btm";
            this.qryInputRes_btm.RoundStyle = MyCtrls.RoundStyle.All;
            this.qryInputRes_btm.Size = new System.Drawing.Size(93, 32);
            this.qryInputRes_btm.TabIndex = 31;
            this.qryInputRes_btm.Text = "查询历史";
            this.qryInputRes_btm.UseVisualStyleBackColor = false;
            this.qryInputRes_btm.Click += new EventHandler(this.qryInputRes_btm_Click);
            // 
            // CheckUpdateBtn
            // 
            this.CheckUpdateBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckUpdateBtn.BackColor = System.Drawing.Color.Transparent;
            this.CheckUpdateBtn.ControlState = MyCtrls.ControlState.Normal;
            this.CheckUpdateBtn.ForeColor = System.Drawing.Color.White;
            this.CheckUpdateBtn.Location = new System.Drawing.Point(1090, 729);
            this.CheckUpdateBtn.Name = "CheckUpdateBtn";
            this.CheckUpdateBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.CheckUpdateBtn.Size = new System.Drawing.Size(120, 37);
            this.CheckUpdateBtn.TabIndex = 64;
            this.CheckUpdateBtn.Text = "检查更新";
            this.CheckUpdateBtn.UseVisualStyleBackColor = false;
            this.CheckUpdateBtn.Click += new EventHandler(this.CheckUpdateBtn_Click);
            // 
            // SysCfgBakBtn
            // 
            this.SysCfgBakBtn.BackColor = System.Drawing.Color.Transparent;
            this.SysCfgBakBtn.ControlState = MyCtrls.ControlState.Normal;
            this.SysCfgBakBtn.ForeColor = System.Drawing.Color.White;
            this.SysCfgBakBtn.Location = new System.Drawing.Point(341, 40);
            this.SysCfgBakBtn.Name = "SysCfgBakBtn";
            this.SysCfgBakBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.SysCfgBakBtn.Size = new System.Drawing.Size(120, 37);
            this.SysCfgBakBtn.TabIndex = 62;
            this.SysCfgBakBtn.Text = "系统配置备份";
            this.SysCfgBakBtn.UseVisualStyleBackColor = false;
            this.SysCfgBakBtn.Click += new EventHandler(this.SysCfgBakBtn_Click);
            // 
            // BakupDbBtn
            // 
            this.BakupDbBtn.BackColor = System.Drawing.Color.Transparent;
            this.BakupDbBtn.ControlState = MyCtrls.ControlState.Normal;
            this.BakupDbBtn.ForeColor = System.Drawing.Color.White;
            this.BakupDbBtn.Location = new System.Drawing.Point(15, 40);
            this.BakupDbBtn.Name = "BakupDbBtn";
            this.BakupDbBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.BakupDbBtn.Size = new System.Drawing.Size(120, 37);
            this.BakupDbBtn.TabIndex = 62;
            this.BakupDbBtn.Text = "数据库备份";
            this.BakupDbBtn.UseVisualStyleBackColor = false;
            this.BakupDbBtn.Click += new EventHandler(this.BakupDbBtn_Click);
            // 
            // SysCfgRestoreBtn
            // 
            this.SysCfgRestoreBtn.BackColor = System.Drawing.Color.Transparent;
            this.SysCfgRestoreBtn.BaseColor = System.Drawing.Color.DarkOrange;
            this.SysCfgRestoreBtn.ControlState = MyCtrls.ControlState.Normal;
            this.SysCfgRestoreBtn.ForeColor = System.Drawing.Color.White;
            this.SysCfgRestoreBtn.Location = new System.Drawing.Point(478, 40);
            this.SysCfgRestoreBtn.Name = "SysCfgRestoreBtn";
            this.SysCfgRestoreBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.SysCfgRestoreBtn.Size = new System.Drawing.Size(120, 37);
            this.SysCfgRestoreBtn.TabIndex = 61;
            this.SysCfgRestoreBtn.Text = "系统配置还原";
            this.SysCfgRestoreBtn.UseVisualStyleBackColor = false;
            this.SysCfgRestoreBtn.Click += new EventHandler(this.SysCfgRestoreBtn_Click);
            // 
            // RecoveryDbBtn
            // 
            this.RecoveryDbBtn.BackColor = System.Drawing.Color.Transparent;
            this.RecoveryDbBtn.BaseColor = System.Drawing.Color.DarkOrange;
            this.RecoveryDbBtn.ControlState = MyCtrls.ControlState.Normal;
            this.RecoveryDbBtn.ForeColor = System.Drawing.Color.White;
            this.RecoveryDbBtn.Location = new System.Drawing.Point(152, 40);
            this.RecoveryDbBtn.Name = "RecoveryDbBtn";
            this.RecoveryDbBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.RecoveryDbBtn.Size = new System.Drawing.Size(120, 37);
            this.RecoveryDbBtn.TabIndex = 61;
            this.RecoveryDbBtn.Text = "数据库还原";
            this.RecoveryDbBtn.UseVisualStyleBackColor = false;
            this.RecoveryDbBtn.Click += new EventHandler(this.RecoveryDbBtn_Click);
            // 
            // SaveXlsSeqSettingBtn
            // 
            this.SaveXlsSeqSettingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.SaveXlsSeqSettingBtn.BackColor = System.Drawing.Color.Transparent;
            this.SaveXlsSeqSettingBtn.ControlState = MyCtrls.ControlState.Normal;
            this.SaveXlsSeqSettingBtn.ForeColor = System.Drawing.Color.White;
            this.SaveXlsSeqSettingBtn.Location = new System.Drawing.Point(1090, 311);
            this.SaveXlsSeqSettingBtn.Name = "SaveXlsSeqSettingBtn";
            this.SaveXlsSeqSettingBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.SaveXlsSeqSettingBtn.Size = new System.Drawing.Size(120, 37);
            this.SaveXlsSeqSettingBtn.TabIndex = 42;
            this.SaveXlsSeqSettingBtn.Text = "保存设置";
            this.SaveXlsSeqSettingBtn.UseVisualStyleBackColor = false;
            this.SaveXlsSeqSettingBtn.Click += new EventHandler(this.SaveXlsSeqSettingBtn_Click);
            // 
            // FpLxXeSetBtn
            // 
            this.FpLxXeSetBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.FpLxXeSetBtn.BackColor = System.Drawing.Color.Transparent;
            this.FpLxXeSetBtn.ControlState = MyCtrls.ControlState.Normal;
            this.FpLxXeSetBtn.ForeColor = System.Drawing.Color.White;
            this.FpLxXeSetBtn.Location = new System.Drawing.Point(1091, 22);
            this.FpLxXeSetBtn.Name = "FpLxXeSetBtn";
            this.FpLxXeSetBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.FpLxXeSetBtn.Size = new System.Drawing.Size(120, 37);
            this.FpLxXeSetBtn.TabIndex = 48;
            this.FpLxXeSetBtn.Text = "保存";
            this.FpLxXeSetBtn.UseVisualStyleBackColor = false;
            this.FpLxXeSetBtn.Click += new EventHandler(this.FpLxXeSetBtn_Click);
            // 
            // ProcMultiBuyerInvoListFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1238, 845);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ProcMultiBuyerInvoListFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "飞鱼开票助手(在线版)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new EventHandler(this.Form1_Load);
            this.Shown += new EventHandler(this.Form1_Shown);
            this.SizeChanged += new EventHandler(this.Form1_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ConvPage.ResumeLayout(false);
            this.FootPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpqd_PreviewDGV)).EndInit();
            this.DispSelBuyerGoogsListTipPanel.ResumeLayout(false);
            this.DispSelBuyerGoogsListTipPanel.PerformLayout();
            this.ChildFootPanel.ResumeLayout(false);
            this.HomePageSettingGb.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.TaxCodeAndInvoAmntLimtSetGb.ResumeLayout(false);
            this.TaxCodeAndInvoAmntLimtSetGb.PerformLayout();
            this.IncTaxImpXlsSetGb.ResumeLayout(false);
            this.IncTaxImpXlsSetGb.PerformLayout();
            this.PersonSetGb.ResumeLayout(false);
            this.PersonSetGb.PerformLayout();
            this.XsfOrGmfXxGb.ResumeLayout(false);
            this.XsfOrGmfXxGb.PerformLayout();
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerListDgv)).EndInit();
            this.DispSelBuyerListTipPanel.ResumeLayout(false);
            this.DispSelBuyerListTipPanel.PerformLayout();
            this.SelInvoTypeDispPanel.ResumeLayout(false);
            this.SelInvoTypeDispPanel.PerformLayout();
            this.TipsPanel.ResumeLayout(false);
            this.TipsPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NoticeTipsPb)).EndInit();
            this.SoftSetPage.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.SgfpSettingGb.ResumeLayout(false);
            this.SgfpSettingGb.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.SlvSetPanel.ResumeLayout(false);
            this.SlvSetPanel.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.DefaultProdCodeGb.ResumeLayout(false);
            this.DefaultProdCodeGb.PerformLayout();
            this.SplitSingleProdPriceOvLimitGb.ResumeLayout(false);
            this.SplitSingleProdPriceOvLimitGb.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.InvoImpTempSelGb.ResumeLayout(false);
            this.InvoImpTempSelGb.PerformLayout();
            this.InvoListModeSelGb.ResumeLayout(false);
            this.InvoListModeSelGb.PerformLayout();
            this.DzfplxRedOrBlueGb.ResumeLayout(false);
            this.DzfplxRedOrBlueGb.PerformLayout();
            this.DzfpHsbzGb.ResumeLayout(false);
            this.SgbzSelGb.ResumeLayout(false);
            this.SgbzSelGb.PerformLayout();
            this.FplxSelGb.ResumeLayout(false);
            this.FplxSelGb.PerformLayout();
            this.BuyerInfoPage.ResumeLayout(false);
            this.BuyerInfoPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerDgv)).EndInit();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.spbmPage.ResumeLayout(false);
            this.spbmPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProdTaxCodeDgv)).EndInit();
            this.QryInvoResDispDgvOpPanel.ResumeLayout(false);
            this.QryInvoResDispDgvOpPanel.PerformLayout();
            this.GoodsTaxCodeHeaderPanel.ResumeLayout(false);
            this.GoodsTaxCodeHeaderPanel.PerformLayout();
            this.SellerInfoPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SellerInfoDgv)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.qryInputResPage.ResumeLayout(false);
            this.qryInputResPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qryInputRes_DGV)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.helpPage.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QqOnlineChatPb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wxgzh_pb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WxPb)).EndInit();
            this.MoreSettingPage.ResumeLayout(false);
            this.DbManagerGb.ResumeLayout(false);
            this.DbManagerGb.PerformLayout();
            this.UserDefXlsSeqNoCfgGb.ResumeLayout(false);
            this.UserDefXlsSeqNoCfgGb.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.panel21.ResumeLayout(false);
            this.panel21.PerformLayout();
            this.InvoFileOutWayGb.ResumeLayout(false);
            this.InvoFileOutWayGb.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.CustomerCms.ResumeLayout(false);
            this.ProdTaxCodeCms.ResumeLayout(false);
            this.SellerMenuStrip.ResumeLayout(false);
            this.InvoImportResOpMunuStrip.ResumeLayout(false);
            this.BuyerListDgvCms.ResumeLayout(false);
            this.GoodsListDgvCms.ResumeLayout(false);
            this.ResumeLayout(false);

        }    
    }
}
