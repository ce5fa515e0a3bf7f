namespace EleInvoicePrint
{
    partial class ProcMultiBuyerInvoListFrm
    {
        /// <summary>
        /// 设计器支持所需的方法（第4部分）：首页、软件设定、客户编码和商品编码页的按钮，更多设定页，
        /// 状态栏、定时器、右键菜单和关于页。
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcMultiBuyerInvoListFrm));
            // 
            // ImportExcelFileBtn
            // 
            this.ImportExcelFileBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportExcelFileBtn.BackColor = System.Drawing.Color.Transparent;
            this.ImportExcelFileBtn.BaseColor = System.Drawing.Color.LimeGreen;
            this.ImportExcelFileBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ImportExcelFileBtn.ForeColor = System.Drawing.Color.White;
            this.ImportExcelFileBtn.Location = new System.Drawing.Point(972, 2);
            this.ImportExcelFileBtn.Name = "ImportExcelFileBtn";
            this.ImportExcelFileBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ImportExcelFileBtn.Size = new System.Drawing.Size(120, 36);
            this.ImportExcelFileBtn.TabIndex = 3;
            this.ImportExcelFileBtn.Text = "导入Excel模板";
            this.ImportExcelFileBtn.UseVisualStyleBackColor = false;
            this.ImportExcelFileBtn.Click += new System.EventHandler(this.button13_Click);
            // 
            // Conv2XmlBtn
            // 
            this.Conv2XmlBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Conv2XmlBtn.BackColor = System.Drawing.Color.Transparent;
            this.Conv2XmlBtn.BaseColor = System.Drawing.Color.Orange;
            this.Conv2XmlBtn.ControlState = MyCtrls.ControlState.Normal;
            this.Conv2XmlBtn.ForeColor = System.Drawing.Color.White;
            this.Conv2XmlBtn.Location = new System.Drawing.Point(1098, 2);
            this.Conv2XmlBtn.Name = "Conv2XmlBtn";
            this.Conv2XmlBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.Conv2XmlBtn.Size = new System.Drawing.Size(120, 36);
            this.Conv2XmlBtn.TabIndex = 4;
            this.Conv2XmlBtn.Text = "生成开票文件";
            this.Conv2XmlBtn.UseVisualStyleBackColor = false;
            this.Conv2XmlBtn.Click += new System.EventHandler(this.button14_Click);
            // 
            // SplitProdAmntBtn
            // 
            this.SplitProdAmntBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SplitProdAmntBtn.BackColor = System.Drawing.Color.Transparent;
            this.SplitProdAmntBtn.ControlState = MyCtrls.ControlState.Normal;
            this.SplitProdAmntBtn.ForeColor = System.Drawing.Color.White;
            this.SplitProdAmntBtn.Location = new System.Drawing.Point(1098, 30);
            this.SplitProdAmntBtn.Name = "SplitProdAmntBtn";
            this.SplitProdAmntBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.SplitProdAmntBtn.Size = new System.Drawing.Size(120, 37);
            this.SplitProdAmntBtn.TabIndex = 6;
            this.SplitProdAmntBtn.Text = "保 存";
            this.SplitProdAmntBtn.UseVisualStyleBackColor = false;
            this.SplitProdAmntBtn.Click += new System.EventHandler(this.button9_Click);
            // 
            // ProdCodeAndInvoLimtSetBtn
            // 
            this.ProdCodeAndInvoLimtSetBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ProdCodeAndInvoLimtSetBtn.BackColor = System.Drawing.Color.Transparent;
            this.ProdCodeAndInvoLimtSetBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ProdCodeAndInvoLimtSetBtn.ForeColor = System.Drawing.Color.White;
            this.ProdCodeAndInvoLimtSetBtn.Location = new System.Drawing.Point(1098, 30);
            this.ProdCodeAndInvoLimtSetBtn.Name = "ProdCodeAndInvoLimtSetBtn";
            this.ProdCodeAndInvoLimtSetBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ProdCodeAndInvoLimtSetBtn.Size = new System.Drawing.Size(120, 37);
            this.ProdCodeAndInvoLimtSetBtn.TabIndex = 8;
            this.ProdCodeAndInvoLimtSetBtn.Text = "保 存";
            this.ProdCodeAndInvoLimtSetBtn.UseVisualStyleBackColor = false;
            this.ProdCodeAndInvoLimtSetBtn.Click += new System.EventHandler(this.button11_Click);
            // 
            // slv_yhzc_btm
            // 
            this.slv_yhzc_btm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.slv_yhzc_btm.BackColor = System.Drawing.Color.Transparent;
            this.slv_yhzc_btm.ControlState = MyCtrls.ControlState.Normal;
            this.slv_yhzc_btm.ForeColor = System.Drawing.Color.White;
            this.slv_yhzc_btm.Location = new System.Drawing.Point(1098, 26);
            this.slv_yhzc_btm.Name = "slv_yhzc_btm";
            this.slv_yhzc_btm.RoundStyle = MyCtrls.RoundStyle.All;
            this.slv_yhzc_btm.Size = new System.Drawing.Size(120, 37);
            this.slv_yhzc_btm.TabIndex = 3;
            this.slv_yhzc_btm.Text = "保 存";
            this.slv_yhzc_btm.UseVisualStyleBackColor = false;
            this.slv_yhzc_btm.Click += new System.EventHandler(this.slv_yhzc_btm_Click);
            // 
            // ChgInvoFileSaveBtn
            // 
            this.ChgInvoFileSaveBtn.BackColor = System.Drawing.Color.Transparent;
            this.ChgInvoFileSaveBtn.BaseColor = System.Drawing.Color.LightCoral;
            this.ChgInvoFileSaveBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ChgInvoFileSaveBtn.ForeColor = System.Drawing.Color.White;
            this.ChgInvoFileSaveBtn.Location = new System.Drawing.Point(913, 21);
            this.ChgInvoFileSaveBtn.Name = "ChgInvoFileSaveBtn";
            this.ChgInvoFileSaveBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ChgInvoFileSaveBtn.Size = new System.Drawing.Size(80, 28);
            this.ChgInvoFileSaveBtn.TabIndex = 2;
            this.ChgInvoFileSaveBtn.Text = "更 改";
            this.ChgInvoFileSaveBtn.UseVisualStyleBackColor = false;
            this.ChgInvoFileSaveBtn.Click += new System.EventHandler(this.ChgInvoFileSaveBtn_Click);
            // 
            // ChgImpResPathBtn
            // 
            this.ChgImpResPathBtn.BackColor = System.Drawing.Color.Transparent;
            this.ChgImpResPathBtn.BaseColor = System.Drawing.Color.LightCoral;
            this.ChgImpResPathBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ChgImpResPathBtn.ForeColor = System.Drawing.Color.White;
            this.ChgImpResPathBtn.Location = new System.Drawing.Point(913, 51);
            this.ChgImpResPathBtn.Name = "ChgImpResPathBtn";
            this.ChgImpResPathBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ChgImpResPathBtn.Size = new System.Drawing.Size(80, 28);
            this.ChgImpResPathBtn.TabIndex = 5;
            this.ChgImpResPathBtn.Text = "更 改";
            this.ChgImpResPathBtn.UseVisualStyleBackColor = false;
            this.ChgImpResPathBtn.Click += new System.EventHandler(this.ChgImpResPathBtn_Click);
            // 
            // InvoFileSavePathSet_btm
            // 
            this.InvoFileSavePathSet_btm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InvoFileSavePathSet_btm.BackColor = System.Drawing.Color.Transparent;
            this.InvoFileSavePathSet_btm.ControlState = MyCtrls.ControlState.Normal;
            this.InvoFileSavePathSet_btm.ForeColor = System.Drawing.Color.White;
            this.InvoFileSavePathSet_btm.Location = new System.Drawing.Point(1098, 36);
            this.InvoFileSavePathSet_btm.Name = "InvoFileSavePathSet_btm";
            this.InvoFileSavePathSet_btm.RoundStyle = MyCtrls.RoundStyle.All;
            this.InvoFileSavePathSet_btm.Size = new System.Drawing.Size(120, 37);
            this.InvoFileSavePathSet_btm.TabIndex = 7;
            this.InvoFileSavePathSet_btm.Text = "保 存";
            this.InvoFileSavePathSet_btm.UseVisualStyleBackColor = false;
            this.InvoFileSavePathSet_btm.Click += new System.EventHandler(this.InvoFileSavePathSet_btm_Click);
            // 
            // SgfpSettingBtn
            // 
            this.SgfpSettingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SgfpSettingBtn.BackColor = System.Drawing.Color.Transparent;
            this.SgfpSettingBtn.ControlState = MyCtrls.ControlState.Normal;
            this.SgfpSettingBtn.ForeColor = System.Drawing.Color.White;
            this.SgfpSettingBtn.Location = new System.Drawing.Point(1098, 17);
            this.SgfpSettingBtn.Name = "SgfpSettingBtn";
            this.SgfpSettingBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.SgfpSettingBtn.Size = new System.Drawing.Size(120, 37);
            this.SgfpSettingBtn.TabIndex = 3;
            this.SgfpSettingBtn.Text = "保 存";
            this.SgfpSettingBtn.UseVisualStyleBackColor = false;
            this.SgfpSettingBtn.Click += new System.EventHandler(this.SgfpSettingBtn_Click);
            // 
            // OtherSetBtn
            // 
            this.OtherSetBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OtherSetBtn.BackColor = System.Drawing.Color.Transparent;
            this.OtherSetBtn.ControlState = MyCtrls.ControlState.Normal;
            this.OtherSetBtn.ForeColor = System.Drawing.Color.White;
            this.OtherSetBtn.Location = new System.Drawing.Point(1098, 56);
            this.OtherSetBtn.Name = "OtherSetBtn";
            this.OtherSetBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.OtherSetBtn.Size = new System.Drawing.Size(120, 37);
            this.OtherSetBtn.TabIndex = 14;
            this.OtherSetBtn.Text = "保 存";
            this.OtherSetBtn.UseVisualStyleBackColor = false;
            this.OtherSetBtn.Click += new System.EventHandler(this.OtherSettingBtn_Click);
            // 
            // MoreSettingPageBtn
            // 
            this.MoreSettingPageBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MoreSettingPageBtn.BackColor = System.Drawing.Color.Transparent;
            this.MoreSettingPageBtn.BaseColor = System.Drawing.Color.DarkOrange;
            this.MoreSettingPageBtn.ControlState = MyCtrls.ControlState.Normal;
            this.MoreSettingPageBtn.ForeColor = System.Drawing.Color.White;
            this.MoreSettingPageBtn.Location = new System.Drawing.Point(1098, 10);
            this.MoreSettingPageBtn.Name = "MoreSettingPageBtn";
            this.MoreSettingPageBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.MoreSettingPageBtn.Size = new System.Drawing.Size(120, 37);
            this.MoreSettingPageBtn.TabIndex = 7;
            this.MoreSettingPageBtn.Text = "更多设定";
            this.MoreSettingPageBtn.UseVisualStyleBackColor = false;
            this.MoreSettingPageBtn.Click += new System.EventHandler(this.MoreSettingPageBtn_Click);
            // 
            // DownloadDefaultExcelBtn
            // 
            this.DownloadDefaultExcelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DownloadDefaultExcelBtn.BackColor = System.Drawing.Color.Transparent;
            this.DownloadDefaultExcelBtn.ControlState = MyCtrls.ControlState.Normal;
            this.DownloadDefaultExcelBtn.ForeColor = System.Drawing.Color.White;
            this.DownloadDefaultExcelBtn.Location = new System.Drawing.Point(1098, 52);
            this.DownloadDefaultExcelBtn.Name = "DownloadDefaultExcelBtn";
            this.DownloadDefaultExcelBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.DownloadDefaultExcelBtn.Size = new System.Drawing.Size(120, 37);
            this.DownloadDefaultExcelBtn.TabIndex = 8;
            this.DownloadDefaultExcelBtn.Text = "下载默认模板";
            this.DownloadDefaultExcelBtn.UseVisualStyleBackColor = false;
            this.DownloadDefaultExcelBtn.Click += new System.EventHandler(this.DownloadDefaultExcelBtn_Click);
            // 
            // gfxxgl_cx_btm
            // 
            this.gfxxgl_cx_btm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gfxxgl_cx_btm.BackColor = System.Drawing.Color.Transparent;
            this.gfxxgl_cx_btm.BaseColor = System.Drawing.Color.DarkOrange;
            this.gfxxgl_cx_btm.ControlState = MyCtrls.ControlState.Normal;
            this.gfxxgl_cx_btm.ForeColor = System.Drawing.Color.White;
            this.gfxxgl_cx_btm.Location = new System.Drawing.Point(1001, 7);
            this.gfxxgl_cx_btm.Name = "gfxxgl_cx_btm";
            this.gfxxgl_cx_btm.RoundStyle = MyCtrls.RoundStyle.All;
            this.gfxxgl_cx_btm.Size = new System.Drawing.Size(70, 30);
            this.gfxxgl_cx_btm.TabIndex = 5;
            this.gfxxgl_cx_btm.Text = "查 询";
            this.gfxxgl_cx_btm.UseVisualStyleBackColor = false;
            this.gfxxgl_cx_btm.Click += new System.EventHandler(this.gfxxgl_cx_btm_Click);
            // 
            // button54
            // 
            this.button54.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button54.BackColor = System.Drawing.Color.Transparent;
            this.button54.ControlState = MyCtrls.ControlState.Normal;
            this.button54.ForeColor = System.Drawing.Color.White;
            this.button54.Location = new System.Drawing.Point(1075, 7);
            this.button54.Name = "button54";
            this.button54.RoundStyle = MyCtrls.RoundStyle.All;
            this.button54.Size = new System.Drawing.Size(70, 30);
            this.button54.TabIndex = 7;
            this.button54.Text = "增 加";
            this.button54.UseVisualStyleBackColor = false;
            this.button54.Click += new System.EventHandler(this.button54_Click);
            // 
            // button52
            // 
            this.button52.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button52.BackColor = System.Drawing.Color.Transparent;
            this.button52.ControlState = MyCtrls.ControlState.Normal;
            this.button52.ForeColor = System.Drawing.Color.White;
            this.button52.Location = new System.Drawing.Point(1149, 7);
            this.button52.Name = "button52";
            this.button52.RoundStyle = MyCtrls.RoundStyle.All;
            this.button52.Size = new System.Drawing.Size(70, 30);
            this.button52.TabIndex = 9;
            this.button52.Text = "导 入";
            this.button52.UseVisualStyleBackColor = false;
            this.button52.Click += new System.EventHandler(this.button52_Click);
            // 
            // button53
            // 
            this.button53.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button53.BackColor = System.Drawing.Color.Transparent;
            this.button53.ControlState = MyCtrls.ControlState.Normal;
            this.button53.ForeColor = System.Drawing.Color.White;
            this.button53.Location = new System.Drawing.Point(1001, 40);
            this.button53.Name = "button53";
            this.button53.RoundStyle = MyCtrls.RoundStyle.All;
            this.button53.Size = new System.Drawing.Size(70, 30);
            this.button53.TabIndex = 6;
            this.button53.Text = "清 空";
            this.button53.UseVisualStyleBackColor = false;
            this.button53.Click += new System.EventHandler(this.button53_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.ControlState = MyCtrls.ControlState.Normal;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(1075, 40);
            this.button1.Name = "button1";
            this.button1.RoundStyle = MyCtrls.RoundStyle.All;
            this.button1.Size = new System.Drawing.Size(70, 30);
            this.button1.TabIndex = 8;
            this.button1.Text = "删 除";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button15
            // 
            this.button15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button15.BackColor = System.Drawing.Color.Transparent;
            this.button15.ControlState = MyCtrls.ControlState.Normal;
            this.button15.ForeColor = System.Drawing.Color.White;
            this.button15.Location = new System.Drawing.Point(1149, 40);
            this.button15.Name = "button15";
            this.button15.RoundStyle = MyCtrls.RoundStyle.All;
            this.button15.Size = new System.Drawing.Size(70, 30);
            this.button15.TabIndex = 10;
            this.button15.Text = "导 出";
            this.button15.UseVisualStyleBackColor = false;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // ClearProdTaxCodeQryRes
            // 
            this.ClearProdTaxCodeQryRes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearProdTaxCodeQryRes.BackColor = System.Drawing.Color.Transparent;
            this.ClearProdTaxCodeQryRes.ControlState = MyCtrls.ControlState.Normal;
            this.ClearProdTaxCodeQryRes.ForeColor = System.Drawing.Color.White;
            this.ClearProdTaxCodeQryRes.Location = new System.Drawing.Point(1036, 2);
            this.ClearProdTaxCodeQryRes.Name = "ClearProdTaxCodeQryRes";
            this.ClearProdTaxCodeQryRes.RoundStyle = MyCtrls.RoundStyle.All;
            this.ClearProdTaxCodeQryRes.Size = new System.Drawing.Size(90, 33);
            this.ClearProdTaxCodeQryRes.TabIndex = 20;
            this.ClearProdTaxCodeQryRes.Text = "清空页面";
            this.ClearProdTaxCodeQryRes.UseVisualStyleBackColor = false;
            this.ClearProdTaxCodeQryRes.Click += new System.EventHandler(this.ClearProdTaxCodeQryRes_Click);
            // 
            // DelAllProdCodeBtn
            // 
            this.DelAllProdCodeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DelAllProdCodeBtn.BackColor = System.Drawing.Color.Transparent;
            this.DelAllProdCodeBtn.BaseColor = System.Drawing.Color.DarkOrange;
            this.DelAllProdCodeBtn.ControlState = MyCtrls.ControlState.Normal;
            this.DelAllProdCodeBtn.ForeColor = System.Drawing.Color.White;
            this.DelAllProdCodeBtn.Location = new System.Drawing.Point(1130, 2);
            this.DelAllProdCodeBtn.Name = "DelAllProdCodeBtn";
            this.DelAllProdCodeBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.DelAllProdCodeBtn.Size = new System.Drawing.Size(90, 33);
            this.DelAllProdCodeBtn.TabIndex = 21;
            this.DelAllProdCodeBtn.Text = "删除全部";
            this.DelAllProdCodeBtn.UseVisualStyleBackColor = false;
            this.DelAllProdCodeBtn.Click += new System.EventHandler(this.DelAllProdCodeBtn_Click);
            this.MoreSettingPage.Controls.Add(this.CheckUpdateBtn);
            this.MoreSettingPage.Controls.Add(this.DbManagerGb);
            this.MoreSettingPage.Controls.Add(this.InvoFileOutWayGb);
            this.MoreSettingPage.Controls.Add(this.UserDefXlsSeqNoCfgGb);
            // 
            // MoreSettingPage
            // 
            this.MoreSettingPage.Location = new System.Drawing.Point(4, 34);
            this.MoreSettingPage.Name = "MoreSettingPage";
            this.MoreSettingPage.Size = new System.Drawing.Size(1230, 781);
            this.MoreSettingPage.TabIndex = 7;
            this.MoreSettingPage.Text = "更多设定 ";
            this.MoreSettingPage.UseVisualStyleBackColor = true;
            this.DbManagerGb.Controls.Add(this.RecoveryDbBtn);
            this.DbManagerGb.Controls.Add(this.label73);
            this.DbManagerGb.Controls.Add(this.BakupDbBtn);
            this.DbManagerGb.Controls.Add(this.SysCfgBakBtn);
            this.DbManagerGb.Controls.Add(this.SysCfgRestoreBtn);
            // 
            // DbManagerGb
            // 
            this.DbManagerGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.DbManagerGb.Location = new System.Drawing.Point(0, 435);
            this.DbManagerGb.Name = "DbManagerGb";
            this.DbManagerGb.Size = new System.Drawing.Size(1230, 127);
            this.DbManagerGb.TabIndex = 2;
            this.DbManagerGb.TabStop = false;
            this.DbManagerGb.Text = "数据库与系统配置操作";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label73.Location = new System.Drawing.Point(7, 96);
            this.label73.Name = "label73";
            this.label73.TabIndex = 63;
            this.label73.Text = "注：数据库与系统配置备份和还原操作方便更换电脑时一键还原！";
            this.InvoFileOutWayGb.Controls.Add(this.FpLxXeSetBtn);
            this.InvoFileOutWayGb.Controls.Add(this.label45);
            this.InvoFileOutWayGb.Controls.Add(this.FpLxXeTb);
            this.InvoFileOutWayGb.Controls.Add(this.label46);
            // 
            // InvoFileOutWayGb
            // 
            this.InvoFileOutWayGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.InvoFileOutWayGb.Location = new System.Drawing.Point(0, 360);
            this.InvoFileOutWayGb.Name = "InvoFileOutWayGb";
            this.InvoFileOutWayGb.Size = new System.Drawing.Size(1230, 75);
            this.InvoFileOutWayGb.TabIndex = 1;
            this.InvoFileOutWayGb.TabStop = false;
            this.InvoFileOutWayGb.Text = "发票限额设定";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(17, 31);
            this.label46.Name = "label46";
            this.label46.TabIndex = 45;
            this.label46.Text = "发票限额:";
            // 
            // FpLxXeTb
            // 
            this.FpLxXeTb.Location = new System.Drawing.Point(95, 28);
            this.FpLxXeTb.Name = "FpLxXeTb";
            this.FpLxXeTb.Size = new System.Drawing.Size(150, 27);
            this.FpLxXeTb.TabIndex = 46;
            this.FpLxXeTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FpxeValTb_KeyPress);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.ForeColor = System.Drawing.Color.Crimson;
            this.label45.Location = new System.Drawing.Point(250, 31);
            this.label45.Name = "label45";
            this.label45.TabIndex = 47;
            this.label45.Text = "(不含税，与首页的发票限额相同)";
            this.UserDefXlsSeqNoCfgGb.Controls.Add(this.SaveXlsSeqSettingBtn);
            this.UserDefXlsSeqNoCfgGb.Controls.Add(this.groupBox16);
            this.UserDefXlsSeqNoCfgGb.Controls.Add(this.panel21);
            this.UserDefXlsSeqNoCfgGb.Controls.Add(this.groupBox15);
            this.UserDefXlsSeqNoCfgGb.Controls.Add(this.UserDefXlsSeqNoCfgNoteTb);
            // 
            // UserDefXlsSeqNoCfgGb
            // 
            this.UserDefXlsSeqNoCfgGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.UserDefXlsSeqNoCfgGb.Location = new System.Drawing.Point(0, 0);
            this.UserDefXlsSeqNoCfgGb.Name = "UserDefXlsSeqNoCfgGb";
            this.UserDefXlsSeqNoCfgGb.Size = new System.Drawing.Size(1230, 360);
            this.UserDefXlsSeqNoCfgGb.TabIndex = 0;
            this.UserDefXlsSeqNoCfgGb.TabStop = false;
            this.UserDefXlsSeqNoCfgGb.Text = "自定义Excel导入格式设定";
            // 
            // UserDefXlsSeqNoCfgNoteTb
            // 
            this.UserDefXlsSeqNoCfgNoteTb.BackColor = System.Drawing.Color.White;
            this.UserDefXlsSeqNoCfgNoteTb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UserDefXlsSeqNoCfgNoteTb.ForeColor = System.Drawing.Color.DimGray;
            this.UserDefXlsSeqNoCfgNoteTb.Location = new System.Drawing.Point(17, 26);
            this.UserDefXlsSeqNoCfgNoteTb.Multiline = true;
            this.UserDefXlsSeqNoCfgNoteTb.Name = "UserDefXlsSeqNoCfgNoteTb";
            this.UserDefXlsSeqNoCfgNoteTb.ReadOnly = true;
            this.UserDefXlsSeqNoCfgNoteTb.Size = new System.Drawing.Size(1050, 48);
            this.UserDefXlsSeqNoCfgNoteTb.TabIndex = 0;
            this.UserDefXlsSeqNoCfgNoteTb.Text = "说明：请选择每项内容在Excel中所在的列（A、B、C…），“空”表示Excel中没有该列；单据号、购方名称、商品名称和金额必须选择，各项不能选择同一列。\r\n同一单据号的商品行生成一张发票（超过发票限额时自动拆分）。";
            this.groupBox15.Controls.Add(this.BuyerNameColNoCb);
            this.groupBox15.Controls.Add(this.label61);
            this.groupBox15.Controls.Add(this.BuyerTaxNoColNoCb);
            this.groupBox15.Controls.Add(this.label70);
            this.groupBox15.Controls.Add(this.BuyerAddrTelColNoCb);
            this.groupBox15.Controls.Add(this.label71);
            this.groupBox15.Controls.Add(this.BuyerBankAcctColNoCb);
            this.groupBox15.Controls.Add(this.label56);
            // 
            // groupBox15
            // 
            this.groupBox15.Location = new System.Drawing.Point(17, 80);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(1050, 72);
            this.groupBox15.TabIndex = 1;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "购方信息列";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(15, 33);
            this.label61.Name = "label61";
            this.label61.TabIndex = 0;
            this.label61.Text = "购方名称:";
            // 
            // BuyerNameColNoCb
            // 
            this.BuyerNameColNoCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BuyerNameColNoCb.FormattingEnabled = true;
            this.BuyerNameColNoCb.Location = new System.Drawing.Point(150, 30);
            this.BuyerNameColNoCb.Name = "BuyerNameColNoCb";
            this.BuyerNameColNoCb.Size = new System.Drawing.Size(90, 28);
            this.BuyerNameColNoCb.TabIndex = 1;
            this.BuyerNameColNoCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(275, 33);
            this.label70.Name = "label70";
            this.label70.TabIndex = 2;
            this.label70.Text = "购方税号:";
            // 
            // BuyerTaxNoColNoCb
            // 
            this.BuyerTaxNoColNoCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BuyerTaxNoColNoCb.FormattingEnabled = true;
            this.BuyerTaxNoColNoCb.Location = new System.Drawing.Point(410, 30);
            this.BuyerTaxNoColNoCb.Name = "BuyerTaxNoColNoCb";
            this.BuyerTaxNoColNoCb.Size = new System.Drawing.Size(90, 28);
            this.BuyerTaxNoColNoCb.TabIndex = 3;
            this.BuyerTaxNoColNoCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(535, 33);
            this.label71.Name = "label71";
            this.label71.TabIndex = 4;
            this.label71.Text = "购方地址电话:";
            // 
            // BuyerAddrTelColNoCb
            // 
            this.BuyerAddrTelColNoCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BuyerAddrTelColNoCb.FormattingEnabled = true;
            this.BuyerAddrTelColNoCb.Location = new System.Drawing.Point(670, 30);
            this.BuyerAddrTelColNoCb.Name = "BuyerAddrTelColNoCb";
            this.BuyerAddrTelColNoCb.Size = new System.Drawing.Size(90, 28);
            this.BuyerAddrTelColNoCb.TabIndex = 5;
            this.BuyerAddrTelColNoCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(795, 33);
            this.label56.Name = "label56";
            this.label56.TabIndex = 6;
            this.label56.Text = "购方开户行及账号:";
            // 
            // BuyerBankAcctColNoCb
            // 
            this.BuyerBankAcctColNoCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BuyerBankAcctColNoCb.FormattingEnabled = true;
            this.BuyerBankAcctColNoCb.Location = new System.Drawing.Point(930, 30);
            this.BuyerBankAcctColNoCb.Name = "BuyerBankAcctColNoCb";
            this.BuyerBankAcctColNoCb.Size = new System.Drawing.Size(90, 28);
            this.BuyerBankAcctColNoCb.TabIndex = 7;
            this.BuyerBankAcctColNoCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            this.panel21.Controls.Add(this.InvoOrderColNoCb);
            this.panel21.Controls.Add(this.label55);
            this.panel21.Controls.Add(this.InvoNoteColNoCb);
            this.panel21.Controls.Add(this.label72);
            // 
            // panel21
            // 
            this.panel21.Location = new System.Drawing.Point(17, 156);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(1050, 72);
            this.panel21.TabIndex = 2;
            this.panel21.TabStop = false;
            this.panel21.Text = "发票信息列";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(15, 33);
            this.label55.Name = "label55";
            this.label55.TabIndex = 0;
            this.label55.Text = "单据号:";
            // 
            // InvoOrderColNoCb
            // 
            this.InvoOrderColNoCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InvoOrderColNoCb.FormattingEnabled = true;
            this.InvoOrderColNoCb.Location = new System.Drawing.Point(150, 30);
            this.InvoOrderColNoCb.Name = "InvoOrderColNoCb";
            this.InvoOrderColNoCb.Size = new System.Drawing.Size(90, 28);
            this.InvoOrderColNoCb.TabIndex = 1;
            this.InvoOrderColNoCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(275, 33);
            this.label72.Name = "label72";
            this.label72.TabIndex = 2;
            this.label72.Text = "备注:";
            // 
            // InvoNoteColNoCb
            // 
            this.InvoNoteColNoCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InvoNoteColNoCb.FormattingEnabled = true;
            this.InvoNoteColNoCb.Location = new System.Drawing.Point(410, 30);
            this.InvoNoteColNoCb.Name = "InvoNoteColNoCb";
            this.InvoNoteColNoCb.Size = new System.Drawing.Size(90, 28);
            this.InvoNoteColNoCb.TabIndex = 3;
            this.InvoNoteColNoCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            this.groupBox16.Controls.Add(this.ProdNameCb);
            this.groupBox16.Controls.Add(this.label54);
            this.groupBox16.Controls.Add(this.ProdTypeCb);
            this.groupBox16.Controls.Add(this.label95);
            this.groupBox16.Controls.Add(this.ProdPcsColCb);
            this.groupBox16.Controls.Add(this.label52);
            this.groupBox16.Controls.Add(this.ProdCntCb);
            this.groupBox16.Controls.Add(this.label53);
            this.groupBox16.Controls.Add(this.ProdPriceCb);
            this.groupBox16.Controls.Add(this.label96);
            this.groupBox16.Controls.Add(this.ProdAmountCb);
            this.groupBox16.Controls.Add(this.label77);
            this.groupBox16.Controls.Add(this.ProdTaxRateCb);
            this.groupBox16.Controls.Add(this.label94);
            this.groupBox16.Controls.Add(this.ProdClassCodeCb);
            this.groupBox16.Controls.Add(this.label78);
            // 
            // groupBox16
            // 
            this.groupBox16.Location = new System.Drawing.Point(17, 232);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(1050, 112);
            this.groupBox16.TabIndex = 3;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "商品信息列";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(15, 33);
            this.label54.Name = "label54";
            this.label54.TabIndex = 0;
            this.label54.Text = "商品名称:";
            // 
            // ProdNameCb
            // 
            this.ProdNameCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdNameCb.FormattingEnabled = true;
            this.ProdNameCb.Location = new System.Drawing.Point(150, 30);
            this.ProdNameCb.Name = "ProdNameCb";
            this.ProdNameCb.Size = new System.Drawing.Size(90, 28);
            this.ProdNameCb.TabIndex = 1;
            this.ProdNameCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(275, 33);
            this.label95.Name = "label95";
            this.label95.TabIndex = 2;
            this.label95.Text = "规格型号:";
            // 
            // ProdTypeCb
            // 
            this.ProdTypeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdTypeCb.FormattingEnabled = true;
            this.ProdTypeCb.Location = new System.Drawing.Point(410, 30);
            this.ProdTypeCb.Name = "ProdTypeCb";
            this.ProdTypeCb.Size = new System.Drawing.Size(90, 28);
            this.ProdTypeCb.TabIndex = 3;
            this.ProdTypeCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(535, 33);
            this.label52.Name = "label52";
            this.label52.TabIndex = 4;
            this.label52.Text = "计量单位:";
            // 
            // ProdPcsColCb
            // 
            this.ProdPcsColCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdPcsColCb.FormattingEnabled = true;
            this.ProdPcsColCb.Location = new System.Drawing.Point(670, 30);
            this.ProdPcsColCb.Name = "ProdPcsColCb";
            this.ProdPcsColCb.Size = new System.Drawing.Size(90, 28);
            this.ProdPcsColCb.TabIndex = 5;
            this.ProdPcsColCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(795, 33);
            this.label53.Name = "label53";
            this.label53.TabIndex = 6;
            this.label53.Text = "数量:";
            // 
            // ProdCntCb
            // 
            this.ProdCntCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdCntCb.FormattingEnabled = true;
            this.ProdCntCb.Location = new System.Drawing.Point(930, 30);
            this.ProdCntCb.Name = "ProdCntCb";
            this.ProdCntCb.Size = new System.Drawing.Size(90, 28);
            this.ProdCntCb.TabIndex = 7;
            this.ProdCntCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(15, 71);
            this.label96.Name = "label96";
            this.label96.TabIndex = 8;
            this.label96.Text = "单价:";
            // 
            // ProdPriceCb
            // 
            this.ProdPriceCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdPriceCb.FormattingEnabled = true;
            this.ProdPriceCb.Location = new System.Drawing.Point(150, 68);
            this.ProdPriceCb.Name = "ProdPriceCb";
            this.ProdPriceCb.Size = new System.Drawing.Size(90, 28);
            this.ProdPriceCb.TabIndex = 9;
            this.ProdPriceCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(275, 71);
            this.label77.Name = "label77";
            this.label77.TabIndex = 10;
            this.label77.Text = "金额:";
            // 
            // ProdAmountCb
            // 
            this.ProdAmountCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdAmountCb.FormattingEnabled = true;
            this.ProdAmountCb.Location = new System.Drawing.Point(410, 68);
            this.ProdAmountCb.Name = "ProdAmountCb";
            this.ProdAmountCb.Size = new System.Drawing.Size(90, 28);
            this.ProdAmountCb.TabIndex = 11;
            this.ProdAmountCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(535, 71);
            this.label94.Name = "label94";
            this.label94.TabIndex = 12;
            this.label94.Text = "税率:";
            // 
            // ProdTaxRateCb
            // 
            this.ProdTaxRateCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdTaxRateCb.FormattingEnabled = true;
            this.ProdTaxRateCb.Location = new System.Drawing.Point(670, 68);
            this.ProdTaxRateCb.Name = "ProdTaxRateCb";
            this.ProdTaxRateCb.Size = new System.Drawing.Size(90, 28);
            this.ProdTaxRateCb.TabIndex = 13;
            this.ProdTaxRateCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(795, 71);
            this.label78.Name = "label78";
            this.label78.TabIndex = 14;
            this.label78.Text = "税收分类编码:";
            // 
            // ProdClassCodeCb
            // 
            this.ProdClassCodeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdClassCodeCb.FormattingEnabled = true;
            this.ProdClassCodeCb.Location = new System.Drawing.Point(930, 68);
            this.ProdClassCodeCb.Name = "ProdClassCodeCb";
            this.ProdClassCodeCb.Size = new System.Drawing.Size(90, 28);
            this.ProdClassCodeCb.TabIndex = 15;
            this.ProdClassCodeCb.SelectionChangeCommitted += new System.EventHandler(this.UserDefXlsColNoCb_SelectionChangeCommitted);
            this.panel6.Controls.Add(this.statusStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.White;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CurVerDisp_tssl,
            this.toolStripStatusLabel6,
            this.OpTipsLabTssl,
            this.ProcSetpTspb,
            this.toolStripStatusLabel3,
            this.UserProdCodeOpTips,
            this.toolStripStatusLabel4,
            this.ImpTotalAmntTssl,
            this.CurLoginUserEmailTssl});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 819);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 12, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1238, 26);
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
            this.CurVerDisp_tssl.Text = "当前版本:";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(13, 21);
            this.toolStripStatusLabel6.Text = "|";
            // 
            // OpTipsLabTssl
            // 
            this.OpTipsLabTssl.BackColor = System.Drawing.Color.Transparent;
            this.OpTipsLabTssl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OpTipsLabTssl.Name = "OpTipsLabTssl";
            this.OpTipsLabTssl.Size = new System.Drawing.Size(0, 21);
            // 
            // ProcSetpTspb
            // 
            this.ProcSetpTspb.Name = "ProcSetpTspb";
            this.ProcSetpTspb.Size = new System.Drawing.Size(300, 20);
            this.ProcSetpTspb.Visible = false;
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
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(600, 21);
            this.toolStripStatusLabel4.Spring = true;
            // 
            // ImpTotalAmntTssl
            // 
            this.ImpTotalAmntTssl.ForeColor = System.Drawing.Color.RoyalBlue;
            this.ImpTotalAmntTssl.Name = "ImpTotalAmntTssl";
            this.ImpTotalAmntTssl.Size = new System.Drawing.Size(0, 21);
            // 
            // CurLoginUserEmailTssl
            // 
            this.CurLoginUserEmailTssl.Name = "CurLoginUserEmailTssl";
            this.CurLoginUserEmailTssl.Size = new System.Drawing.Size(54, 21);
            this.CurLoginUserEmailTssl.Text = "未登录";
            // 
            // timer1
            // 
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer4
            // 
            this.timer4.Interval = 100;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // timer10
            // 
            this.timer10.Interval = 100;
            this.timer10.Tick += new System.EventHandler(this.timer10_Tick);
            // 
            // timer5
            // 
            this.timer5.Tick += new System.EventHandler(this.timer5_Tick);
            // 
            // timer6
            // 
            this.timer6.Tick += new System.EventHandler(this.timer6_Tick);
            // 
            // timer11
            // 
            this.timer11.Tick += new System.EventHandler(this.timer11_Tick);
            // 
            // timer12
            // 
            this.timer12.Tick += new System.EventHandler(this.timer12_Tick);
            // 
            // SoftSetPageQryTaxCodeTimer
            // 
            this.SoftSetPageQryTaxCodeTimer.Tick += new System.EventHandler(this.SoftSetPageQryTaxCodeTimer_Tick);
            // 
            // ProdTaxCodeDgvQryTaxCodeTimer
            // 
            this.ProdTaxCodeDgvQryTaxCodeTimer.Tick += new System.EventHandler(this.ProdTaxCodeDgvQryTaxCodeTimer_Tick);
            // 
            // TipsScrollTimer
            // 
            this.TipsScrollTimer.Enabled = true;
            this.TipsScrollTimer.Interval = 30;
            this.TipsScrollTimer.Tick += new System.EventHandler(this.TipsScrollTimer_Tick);
            // 
            // SaveXlsFormatDlyTimer
            // 
            this.SaveXlsFormatDlyTimer.Interval = 1500;
            this.SaveXlsFormatDlyTimer.Tick += new System.EventHandler(this.SaveXlsFormatDlyTimer_Tick);
            // 
            // ChkUsbKeyTimer
            // 
            this.ChkUsbKeyTimer.Tick += new System.EventHandler(this.ChkUsbKeyTimer_Tick);
            // 
            // InvoListCellValChgDelayTimer
            // 
            this.InvoListCellValChgDelayTimer.Interval = 100;
            this.InvoListCellValChgDelayTimer.Tick += new System.EventHandler(this.InvoListCellValChgDelayTimer_Tick);
            // 
            // ChkUserLoginStateTimer
            // 
            this.ChkUserLoginStateTimer.Interval = 50000;
            this.ChkUserLoginStateTimer.Tick += new System.EventHandler(this.ChkUserLoginStateTimer_Tick);
            // 
            // CustomerCms
            // 
            this.CustomerCms.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.CustomerCms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DelCustomerTsmi});
            this.CustomerCms.Name = "CustomerCms";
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
            // InvoImportResOpMunuStrip
            // 
            this.InvoImportResOpMunuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.InvoImportResOpMunuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewInvoQrCodeTsmi,
            this.DelInvoResTsmi});
            this.InvoImportResOpMunuStrip.Name = "InvoImportResOpMunuStrip";
            this.InvoImportResOpMunuStrip.Size = new System.Drawing.Size(169, 52);
            // 
            // ViewInvoQrCodeTsmi
            // 
            this.ViewInvoQrCodeTsmi.Name = "ViewInvoQrCodeTsmi";
            this.ViewInvoQrCodeTsmi.Size = new System.Drawing.Size(168, 24);
            this.ViewInvoQrCodeTsmi.Text = "查看发票二维码";
            this.ViewInvoQrCodeTsmi.Click += new System.EventHandler(this.ViewInvoQrCodeTsmi_Click);
            // 
            // DelInvoResTsmi
            // 
            this.DelInvoResTsmi.Name = "DelInvoResTsmi";
            this.DelInvoResTsmi.Size = new System.Drawing.Size(168, 24);
            this.DelInvoResTsmi.Text = "删除选择";
            this.DelInvoResTsmi.Click += new System.EventHandler(this.DelRecBtn_Click);
            // 
            // BuyerListDgvCms
            // 
            this.BuyerListDgvCms.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.BuyerListDgvCms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除选择ToolStripMenuItem});
            this.BuyerListDgvCms.Name = "BuyerListDgvCms";
            this.BuyerListDgvCms.Size = new System.Drawing.Size(139, 28);
            // 
            // 删除选择ToolStripMenuItem
            // 
            this.删除选择ToolStripMenuItem.Name = "删除选择ToolStripMenuItem";
            this.删除选择ToolStripMenuItem.Size = new System.Drawing.Size(138, 24);
            this.删除选择ToolStripMenuItem.Text = "删除选择";
            this.删除选择ToolStripMenuItem.Click += new System.EventHandler(this.删除选择ToolStripMenuItem_Click);
            // 
            // GoodsListDgvCms
            // 
            this.GoodsListDgvCms.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.GoodsListDgvCms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DelCurRowTsml,
            this.查找下一个问题行ToolStripMenuItem});
            this.GoodsListDgvCms.Name = "GoodsListDgvCms";
            this.GoodsListDgvCms.Size = new System.Drawing.Size(199, 52);
            // 
            // DelCurRowTsml
            // 
            this.DelCurRowTsml.Name = "DelCurRowTsml";
            this.DelCurRowTsml.Size = new System.Drawing.Size(198, 24);
            this.DelCurRowTsml.Text = "删除当前行";
            this.DelCurRowTsml.Click += new System.EventHandler(this.DelCurRowTsml_Click);
            // 
            // 查找下一个问题行ToolStripMenuItem
            // 
            this.查找下一个问题行ToolStripMenuItem.Name = "查找下一个问题行ToolStripMenuItem";
            this.查找下一个问题行ToolStripMenuItem.Size = new System.Drawing.Size(198, 24);
            this.查找下一个问题行ToolStripMenuItem.Text = "查找下一个问题行";
            this.查找下一个问题行ToolStripMenuItem.Click += new System.EventHandler(this.查找下一个问题行ToolStripMenuItem_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 15000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTextBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(1228, 352);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label17.ForeColor = System.Drawing.Color.IndianRed;
            this.label17.Location = new System.Drawing.Point(13, 28);
            this.label17.Name = "label17";
            this.label17.TabIndex = 20;
            this.label17.Text = "zenravik：";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(130, 28);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabIndex = 21;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "点击进入网站了解详情";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.linkLabel1.MouseEnter += new System.EventHandler(this.linkLabel6_MouseEnter);
            this.linkLabel1.MouseLeave += new System.EventHandler(this.linkLabel6_MouseLeave);
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(190, 176);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.TabIndex = 22;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "点击进入网站了解详情";
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            this.linkLabel4.MouseEnter += new System.EventHandler(this.linkLabel6_MouseEnter);
            this.linkLabel4.MouseLeave += new System.EventHandler(this.linkLabel6_MouseLeave);
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(160, 302);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabIndex = 23;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "点击进入网站了解详情";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            this.linkLabel3.MouseEnter += new System.EventHandler(this.linkLabel6_MouseEnter);
            this.linkLabel3.MouseLeave += new System.EventHandler(this.linkLabel6_MouseLeave);
            this.groupBox2.Controls.Add(this.QqOnlineChatPb);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.linkLabel2);
            this.groupBox2.Controls.Add(this.WxPb);
            this.groupBox2.Controls.Add(this.label68);
            this.groupBox2.Controls.Add(this.wxgzh_pb);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.label75);
            this.groupBox2.Controls.Add(this.label27);
            // 
            // groupBox2
            // 
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(405, 427);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "联系我们";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(21, 43);
            this.label10.Name = "label10";
            this.label10.TabIndex = 1;
            this.label10.Text = "QQ服务:";
            // 
            // QqOnlineChatPb
            // 
            this.QqOnlineChatPb.BackColor = System.Drawing.Color.Transparent;
            this.QqOnlineChatPb.Image = ((System.Drawing.Image)(EleInvoiceListHelper.Properties.Resources.QQ_chat));
            this.QqOnlineChatPb.Location = new System.Drawing.Point(95, 42);
            this.QqOnlineChatPb.Name = "QqOnlineChatPb";
            this.QqOnlineChatPb.Size = new System.Drawing.Size(72, 23);
            this.QqOnlineChatPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.QqOnlineChatPb.TabIndex = 2;
            this.QqOnlineChatPb.TabStop = false;
            this.QqOnlineChatPb.Click += new System.EventHandler(this.QQ2Pb_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(21, 83);
            this.label6.Name = "label6";
            this.label6.TabIndex = 3;
            this.label6.Text = "最新版本软件下载:";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(161, 83);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabIndex = 4;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "www.invoice-tool.example/new";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            this.linkLabel2.MouseEnter += new System.EventHandler(this.linkLabel6_MouseEnter);
            this.linkLabel2.MouseLeave += new System.EventHandler(this.linkLabel6_MouseLeave);
            // 
            // WxPb
            // 
            this.WxPb.Image = ((System.Drawing.Image)(resources.GetObject("WxPb.Image")));
            this.WxPb.Location = new System.Drawing.Point(30, 124);
            this.WxPb.Margin = new System.Windows.Forms.Padding(0);
            this.WxPb.Name = "WxPb";
            this.WxPb.Size = new System.Drawing.Size(108, 108);
            this.WxPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.WxPb.TabIndex = 5;
            this.WxPb.TabStop = false;
            // 
            // wxgzh_pb
            // 
            this.wxgzh_pb.Image = ((System.Drawing.Image)(resources.GetObject("wxgzh_pb.Image")));
            this.wxgzh_pb.Location = new System.Drawing.Point(230, 124);
            this.wxgzh_pb.Margin = new System.Windows.Forms.Padding(0);
            this.wxgzh_pb.Name = "wxgzh_pb";
            this.wxgzh_pb.Size = new System.Drawing.Size(108, 108);
            this.wxgzh_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.wxgzh_pb.TabIndex = 7;
            this.wxgzh_pb.TabStop = false;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label68.ForeColor = System.Drawing.Color.DimGray;
            this.label68.Location = new System.Drawing.Point(25, 239);
            this.label68.Name = "label68";
            this.label68.TabIndex = 6;
            this.label68.Text = "  微信扫一扫\r\n联系服务人员";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label31.ForeColor = System.Drawing.Color.DimGray;
            this.label31.Location = new System.Drawing.Point(214, 239);
            this.label31.Name = "label31";
            this.label31.TabIndex = 8;
            this.label31.Text = "   扫码关注公众号\r\n查阅软件操作说明文档";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label75.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label75.Location = new System.Drawing.Point(142, 305);
            this.label75.Name = "label75";
            this.label75.TabIndex = 9;
            this.label75.Text = "pelralio";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label27.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label27.Location = new System.Drawing.Point(111, 332);
            this.label27.Name = "label27";
            this.label27.TabIndex = 10;
            this.label27.Text = "化繁为简、快捷高效";
        }
    }
}
