using System;
using System.Drawing;
using System.Windows.Forms;

namespace EleInvoicePrint
{
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        private void InitializeComponentPart2()
        {
            SellerBakAcctOutputTb.Size = new System.Drawing.Size(603, 25);
            SellerBakAcctOutputTb.TabIndex = 3;
            SellerBakAcctOutputTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(xfyhzh_output_tb_KeyPress);
            // 
            // SellerAddrLab
            // 
            SellerAddrLab.AutoSize = true;
            SellerAddrLab.Location = new System.Drawing.Point(16, 70);
            SellerAddrLab.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            SellerAddrLab.Name = "SellerAddrLab";
            SellerAddrLab.Size = new System.Drawing.Size(96, 20);
            SellerAddrLab.TabIndex = 30;
            SellerAddrLab.Text = "地 址、电 话:";
            // 
            // SellerBankLab
            // 
            SellerBankLab.AutoSize = true;
            SellerBankLab.Location = new System.Drawing.Point(9, 97);
            SellerBankLab.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            SellerBankLab.Name = "SellerBankLab";
            SellerBankLab.Size = new System.Drawing.Size(103, 20);
            SellerBankLab.TabIndex = 29;
            SellerBankLab.Text = "开户行及账号:";
            // 
            // SellerAddrTelOutputTb
            // 
            SellerAddrTelOutputTb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            SellerAddrTelOutputTb.BackColor = Color.White;
            SellerAddrTelOutputTb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            SellerAddrTelOutputTb.Location = new System.Drawing.Point(119, 68);
            SellerAddrTelOutputTb.Margin = new System.Windows.Forms.Padding(2);
            SellerAddrTelOutputTb.Name = "SellerAddrTelOutputTb";
            SellerAddrTelOutputTb.ReadOnly = true;
            SellerAddrTelOutputTb.Size = new System.Drawing.Size(603, 25);
            SellerAddrTelOutputTb.TabIndex = 2;
            SellerAddrTelOutputTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(xfdzdh_output_tb_KeyPress);
            // 
            // xfmcOuputTb
            // 
            this.xfmcOuputTb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xfmcOuputTb.BackColor = System.Drawing.Color.White;
            this.xfmcOuputTb.Font = new System.Drawing.Font("宋体", 9F);
            this.xfmcOuputTb.FormattingEnabled = true;
            this.xfmcOuputTb.Location = new System.Drawing.Point(119, 16);
            this.xfmcOuputTb.Name = "xfmcOuputTb";
            this.xfmcOuputTb.Size = new System.Drawing.Size(603, 23);
            this.xfmcOuputTb.TabIndex = 0;
            this.xfmcOuputTb.SelectedIndexChanged += new System.EventHandler(this.xfmcOuputTb_SelectedIndexChanged);
            this.xfmcOuputTb.TextUpdate += new System.EventHandler(this.xfmcOuputTb_TextUpdate);
            this.xfmcOuputTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xfmcOuputTb_KeyDown);
            // 
            // SellerTaxNoOutputTb
            // 
            SellerTaxNoOutputTb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            SellerTaxNoOutputTb.BackColor = Color.White;
            SellerTaxNoOutputTb.Font = new Font("宋体", 9F);
            SellerTaxNoOutputTb.Location = new System.Drawing.Point(119, 41);
            SellerTaxNoOutputTb.Margin = new System.Windows.Forms.Padding(2);
            SellerTaxNoOutputTb.Name = "SellerTaxNoOutputTb";
            SellerTaxNoOutputTb.ReadOnly = true;
            SellerTaxNoOutputTb.Size = new System.Drawing.Size(603, 25);
            SellerTaxNoOutputTb.TabIndex = 1;
            SellerTaxNoOutputTb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(xfsh_output_tb_KeyPress);
            // 
            // InvoHeaderPanel
            // 
            InvoHeaderPanel.BackColor = System.Drawing.Color.White;
            InvoHeaderPanel.Controls.Add(SgbzLab);
            InvoHeaderPanel.Controls.Add(InvoSysDispLab);
            InvoHeaderPanel.Controls.Add(fplx_label);
            InvoHeaderPanel.Controls.Add(groupBox1);
            InvoHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            InvoHeaderPanel.Location = new System.Drawing.Point(3, 3);
            InvoHeaderPanel.Name = "InvoHeaderPanel";
            InvoHeaderPanel.Size = new System.Drawing.Size(1181, 175);
            InvoHeaderPanel.TabIndex = 0;
            // 
            // SgbzLab
            // 
            SgbzLab.AutoSize = true;
            SgbzLab.BackColor = System.Drawing.Color.LightSeaGreen;
            SgbzLab.Font = new System.Drawing.Font("微软雅黑", 9F);
            SgbzLab.ForeColor = System.Drawing.Color.White;
            SgbzLab.Location = new System.Drawing.Point(1049, 9);
            SgbzLab.Name = "SgbzLab";
            SgbzLab.Size = new Size(47, 20);
            SgbzLab.TabIndex = 2;
            SgbzLab.Text = " 收购 ";
            SgbzLab.Visible = false;
            // 
            // InvoSysDispLab
            // 
            InvoSysDispLab.AutoSize = true;
            InvoSysDispLab.BackColor = Color.DeepSkyBlue;
            InvoSysDispLab.Font = new Font("微软雅黑", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            InvoSysDispLab.ForeColor = Color.White;
            InvoSysDispLab.Location = new System.Drawing.Point(1, 9);
            InvoSysDispLab.Name = "InvoSysDispLab";
            InvoSysDispLab.Size = new Size(51, 20);
            InvoSysDispLab.TabIndex = 0;
            InvoSysDispLab.Text = "未选定";
            // 
            // fplx_label
            // 
            fplx_label.Anchor = ((AnchorStyles)((AnchorStyles.Top)));
            fplx_label.AutoSize = true;
            fplx_label.Font = new Font("微软雅黑", 13.2F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(134)));
            fplx_label.ForeColor = Color.Brown;
            fplx_label.Location = new System.Drawing.Point(450, 2);
            fplx_label.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            fplx_label.Name = "fplx_label";
            fplx_label.Size = new Size(278, 30);
            fplx_label.TabIndex = 1;
            fplx_label.Text = "增值税普通/专用发票(电子)";
            fplx_label.DoubleClick += new System.EventHandler(fplx_label_DoubleClick);
            // 
            // groupBox1
            // 
            groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox1.Controls.Add(FplxGb);
            groupBox1.Controls.Add(StopChkListBtn);
            groupBox1.Controls.Add(DeleInvoListRowBtn);
            groupBox1.Controls.Add(AddInvoListRowBtn);
            groupBox1.Controls.Add(Conv2XmlBtn);
            groupBox1.Controls.Add(groupBox20);
            groupBox1.Controls.Add(RetryChkListBtn);
            groupBox1.Controls.Add(ImportExcelFileBtn);
            groupBox1.Controls.Add(groupBox14);
            groupBox1.Controls.Add(label35);
            groupBox1.Font = new Font("微软雅黑", 9F);
            groupBox1.Location = new System.Drawing.Point(0, 27);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1181, 148);
            groupBox1.TabIndex = 14;
            groupBox1.TabStop = false;
            // 
            // FplxGb
            // 
            FplxGb.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            FplxGb.BackColor = Color.White;
            FplxGb.Controls.Add(zzs_dzfp);
            FplxGb.Controls.Add(zzs_zzfp);
            FplxGb.Location = new System.Drawing.Point(767, 14);
            FplxGb.Name = "FplxGb";
            FplxGb.Size = new Size(120, 88);
            FplxGb.TabIndex = 41;
            FplxGb.TabStop = false;
            FplxGb.Text = "发票类型";
            // 
            // zzs_dzfp
            // 
            zzs_dzfp.AutoSize = true;
            zzs_dzfp.Checked = true;
            zzs_dzfp.Location = new System.Drawing.Point(9, 56);
            zzs_dzfp.Name = "zzs_dzfp";
            zzs_dzfp.Size = new Size(90, 24);
            zzs_dzfp.TabIndex = 1;
            zzs_dzfp.TabStop = true;
            zzs_dzfp.Text = "电子发票";
            zzs_dzfp.UseVisualStyleBackColor = true;
            zzs_dzfp.MouseClick += new MouseEventHandler(zzs_dzfp_MouseClick);
            // 
            // zzs_zzfp
            // 
            zzs_zzfp.AutoSize = true;
            zzs_zzfp.Location = new System.Drawing.Point(9, 26);
            zzs_zzfp.Name = "zzs_zzfp";
            zzs_zzfp.Size = new Size(90, 24);
            zzs_zzfp.TabIndex = 0;
            zzs_zzfp.Text = "纸质发票";
            zzs_zzfp.UseVisualStyleBackColor = true;
            zzs_zzfp.MouseClick += new MouseEventHandler(zzs_zzfp_MouseClick);
            // 
            // StopChkListBtn
            // 
            StopChkListBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            StopChkListBtn.BackColor = Color.Transparent;
            StopChkListBtn.BaseColor = Color.LightCoral;
            StopChkListBtn.ControlState = MyCtrls.ControlState.Normal;
            StopChkListBtn.ForeColor = Color.White;
            StopChkListBtn.Location = new System.Drawing.Point(955, 111);
            StopChkListBtn.Name = "StopChkListBtn";
            StopChkListBtn.RoundStyle = MyCtrls.RoundStyle.All;
            StopChkListBtn.Size = new Size(90, 30);
            StopChkListBtn.TabIndex = 5;
            StopChkListBtn.Text = "停止检查";
            StopChkListBtn.UseVisualStyleBackColor = false;
            StopChkListBtn.Click += new System.EventHandler(StopChkListBtn_Click);
            // 
            // DeleInvoListRowBtn
            // 
            DeleInvoListRowBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            DeleInvoListRowBtn.BackColor = Color.Transparent;
            DeleInvoListRowBtn.ControlState = MyCtrls.ControlState.Normal;
            DeleInvoListRowBtn.ForeColor = Color.White;
            DeleInvoListRowBtn.Location = new System.Drawing.Point(861, 111);
            DeleInvoListRowBtn.Name = "DeleInvoListRowBtn";
            DeleInvoListRowBtn.RoundStyle = MyCtrls.RoundStyle.All;
            DeleInvoListRowBtn.Size = new Size(90, 30);
            DeleInvoListRowBtn.TabIndex = 4;
            DeleInvoListRowBtn.Text = "减 行";
            DeleInvoListRowBtn.UseVisualStyleBackColor = false;
            DeleInvoListRowBtn.Click += new System.EventHandler(DeleInvoListRowBtn_Click);
            // 
            // AddInvoListRowBtn
            // 
            AddInvoListRowBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            AddInvoListRowBtn.BackColor = Color.Transparent;
            AddInvoListRowBtn.ControlState = MyCtrls.ControlState.Normal;
            AddInvoListRowBtn.ForeColor = Color.White;
            AddInvoListRowBtn.Location = new System.Drawing.Point(767, 111);
            AddInvoListRowBtn.Name = "AddInvoListRowBtn";
            AddInvoListRowBtn.RoundStyle = MyCtrls.RoundStyle.All;
            AddInvoListRowBtn.Size = new Size(90, 30);
            AddInvoListRowBtn.TabIndex = 3;
            AddInvoListRowBtn.Text = "增 行";
            AddInvoListRowBtn.UseVisualStyleBackColor = false;
            AddInvoListRowBtn.Click += new System.EventHandler(AddInvoListRowBtn_Click);
            // 
            // Conv2XmlBtn
            // 
            Conv2XmlBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            Conv2XmlBtn.BackColor = Color.Transparent;
            Conv2XmlBtn.BaseColor = Color.Orange;
            Conv2XmlBtn.ControlState = MyCtrls.ControlState.Normal;
            Conv2XmlBtn.Font = new Font("微软雅黑", 9F);
            Conv2XmlBtn.ForeColor = Color.White;
            Conv2XmlBtn.Location = new System.Drawing.Point(1053, 103);
            Conv2XmlBtn.Name = "Conv2XmlBtn";
            Conv2XmlBtn.RoundStyle = MyCtrls.RoundStyle.All;
            Conv2XmlBtn.Size = new Size(120, 39);
            Conv2XmlBtn.TabIndex = 2;
            Conv2XmlBtn.Text = "生成开票文件";
            Conv2XmlBtn.UseVisualStyleBackColor = false;
            Conv2XmlBtn.Click += new System.EventHandler(button14_Click);
            // 
            // groupBox20
            // 
            groupBox20.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            groupBox20.Controls.Add(NoTaxImpExcelRb);
            groupBox20.Controls.Add(IncTaxImpExcelRb);
            groupBox20.Location = new System.Drawing.Point(894, 14);
            groupBox20.Name = "groupBox20";
            groupBox20.Size = new Size(148, 88);
            groupBox20.TabIndex = 36;
            groupBox20.TabStop = false;
            groupBox20.Text = "Excel模板金额";
            // 
            // NoTaxImpExcelRb
            // 
            NoTaxImpExcelRb.AutoSize = true;
            NoTaxImpExcelRb.ForeColor = System.Drawing.SystemColors.ControlText;
            NoTaxImpExcelRb.Location = new System.Drawing.Point(9, 56);
            NoTaxImpExcelRb.Name = "NoTaxImpExcelRb";
            NoTaxImpExcelRb.Size = new Size(127, 24);
            NoTaxImpExcelRb.TabIndex = 1;
            NoTaxImpExcelRb.Text = "未税导入Excel";
            NoTaxImpExcelRb.UseVisualStyleBackColor = true;
            NoTaxImpExcelRb.MouseClick += new System.Windows.Forms.MouseEventHandler(bhs_input_rb_MouseClick);
            // 
            // IncTaxImpExcelRb
            // 
            IncTaxImpExcelRb.AutoSize = true;
            IncTaxImpExcelRb.Checked = true;
            IncTaxImpExcelRb.Location = new System.Drawing.Point(9, 26);
            IncTaxImpExcelRb.Name = "IncTaxImpExcelRb";
            IncTaxImpExcelRb.Size = new Size(127, 24);
            IncTaxImpExcelRb.TabIndex = 0;
            IncTaxImpExcelRb.TabStop = true;
            IncTaxImpExcelRb.Text = "含税导入Excel";
            IncTaxImpExcelRb.UseVisualStyleBackColor = true;
            IncTaxImpExcelRb.MouseClick += new System.Windows.Forms.MouseEventHandler(hs_input_rb_MouseClick);
            // 
            // RetryChkListBtn
            // 
            RetryChkListBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            RetryChkListBtn.BackColor = Color.Transparent;
            RetryChkListBtn.BaseColor = Color.DarkTurquoise;
            RetryChkListBtn.ControlState = MyCtrls.ControlState.Normal;
            RetryChkListBtn.ForeColor = Color.White;
            RetryChkListBtn.Location = new System.Drawing.Point(1053, 59);
            RetryChkListBtn.Name = "RetryChkListBtn";
            RetryChkListBtn.RoundStyle = MyCtrls.RoundStyle.All;
            RetryChkListBtn.Size = new Size(120, 39);
            RetryChkListBtn.TabIndex = 1;
            RetryChkListBtn.Text = "重新检查清单";
            RetryChkListBtn.UseVisualStyleBackColor = false;
            RetryChkListBtn.Click += new System.EventHandler(RetryChkListBtn_Click);
            // 
            // ImportExcelFileBtn
            // 
            ImportExcelFileBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            ImportExcelFileBtn.BackColor = Color.Transparent;
            ImportExcelFileBtn.BaseColor = Color.LimeGreen;
            ImportExcelFileBtn.ControlState = MyCtrls.ControlState.Normal;
            ImportExcelFileBtn.Font = new Font("微软雅黑", 9F);
            ImportExcelFileBtn.ForeColor = Color.White;
            ImportExcelFileBtn.Location = new System.Drawing.Point(1053, 15);
            ImportExcelFileBtn.Name = "ImportExcelFileBtn";
            ImportExcelFileBtn.RoundStyle = MyCtrls.RoundStyle.All;
            ImportExcelFileBtn.Size = new Size(120, 39);
            ImportExcelFileBtn.TabIndex = 0;
            ImportExcelFileBtn.Text = "导入Excel模板";
            ImportExcelFileBtn.UseVisualStyleBackColor = false;
            ImportExcelFileBtn.Click += new System.EventHandler(button13_Click);
            // 
            // groupBox14
            // 
            groupBox14.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            groupBox14.Controls.Add(label7);
            groupBox14.Controls.Add(label8);
            groupBox14.Controls.Add(gfsh_output_tb);
            groupBox14.Controls.Add(gfjp_output_tb);
            groupBox14.Controls.Add(label31);
            groupBox14.Controls.Add(gfmc_output_cb);
            groupBox14.Controls.Add(gfyhzh_ouput_tb);
            groupBox14.Controls.Add(label26);
            groupBox14.Controls.Add(label25);
            groupBox14.Controls.Add(gfdzdh_output_tb);
            groupBox14.Location = new System.Drawing.Point(36, 0);
            groupBox14.Name = "groupBox14";
            groupBox14.Size = new System.Drawing.Size(724, 148);
            groupBox14.TabIndex = 34;
            groupBox14.TabStop = false;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("微软雅黑", 9F);
            label7.Location = new System.Drawing.Point(36, 15);
            label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(73, 20);
            label7.TabIndex = 12;
            label7.Text = "名称简拼:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("微软雅黑", 9F);
            label8.Location = new System.Drawing.Point(21, 41);
            label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(88, 20);
            label8.TabIndex = 12;
            label8.Text = "购买方名称:";
            label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gfsh_output_tb
            // 
            gfsh_output_tb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gfsh_output_tb.BackColor = Color.White;
            gfsh_output_tb.Font = new System.Drawing.Font("宋体", 9F);
            gfsh_output_tb.Location = new System.Drawing.Point(119, 65);
            gfsh_output_tb.Margin = new System.Windows.Forms.Padding(2);
            gfsh_output_tb.Name = "gfsh_output_tb";
            gfsh_output_tb.Size = new System.Drawing.Size(596, 25);
            gfsh_output_tb.TabIndex = 2;
            // 
            // gfjp_output_tb
            // 
            gfjp_output_tb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gfjp_output_tb.BackColor = Color.White;
            gfjp_output_tb.Font = new System.Drawing.Font("宋体", 9F);
            gfjp_output_tb.Location = new System.Drawing.Point(119, 13);
            gfjp_output_tb.Margin = new System.Windows.Forms.Padding(2);
            gfjp_output_tb.Name = "gfjp_output_tb";
            gfjp_output_tb.Size = new System.Drawing.Size(596, 25);
            gfjp_output_tb.TabIndex = 0;
            gfjp_output_tb.KeyDown += new System.Windows.Forms.KeyEventHandler(gfjp_output_tb_KeyDown);
            gfjp_output_tb.KeyUp += new System.Windows.Forms.KeyEventHandler(gfjp_output_tb_KeyUp);
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(6, 67);
            label31.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(103, 20);
            label31.TabIndex = 32;
            label31.Text = "纳税人识别号:";
            // 
            // gfmc_output_cb
            // 
            gfmc_output_cb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gfmc_output_cb.BackColor = Color.White;
            gfmc_output_cb.Font = new System.Drawing.Font("宋体", 9F);
            gfmc_output_cb.FormattingEnabled = true;
            gfmc_output_cb.Location = new System.Drawing.Point(119, 40);
            gfmc_output_cb.Name = "gfmc_output_cb";
            gfmc_output_cb.Size = new Size(596, 23);
            gfmc_output_cb.TabIndex = 1;
            gfmc_output_cb.TextUpdate += new System.EventHandler(gfmc_output_cb_TextUpdate);
            gfmc_output_cb.DropDownClosed += new System.EventHandler(gfmc_output_cb_DropDownClosed);
            gfmc_output_cb.Enter += new System.EventHandler(gfmc_output_cb_Enter);
            gfmc_output_cb.KeyDown += new System.Windows.Forms.KeyEventHandler(gfmc_output_cb_KeyDown);
            gfmc_output_cb.Leave += new System.EventHandler(gfmc_output_cb_Leave);
            // 
            // gfyhzh_ouput_tb
            // 
            gfyhzh_ouput_tb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gfyhzh_ouput_tb.BackColor = Color.White;
            gfyhzh_ouput_tb.Font = new System.Drawing.Font("宋体", 9F);
            gfyhzh_ouput_tb.Location = new System.Drawing.Point(119, 119);
            gfyhzh_ouput_tb.Margin = new System.Windows.Forms.Padding(2);
            gfyhzh_ouput_tb.Name = "gfyhzh_ouput_tb";
            gfyhzh_ouput_tb.Size = new System.Drawing.Size(596, 25);
            gfyhzh_ouput_tb.TabIndex = 4;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new System.Drawing.Point(13, 94);
            label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(96, 20);
            label26.TabIndex = 30;
            label26.Text = "地 址、电 话:";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(6, 121);
            label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(103, 20);
            label25.TabIndex = 29;
            label25.Text = "开户行及账号:";
            // 
            // gfdzdh_output_tb
            // 
            gfdzdh_output_tb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            gfdzdh_output_tb.BackColor = Color.White;
            gfdzdh_output_tb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            gfdzdh_output_tb.Location = new System.Drawing.Point(119, 92);
            gfdzdh_output_tb.Margin = new System.Windows.Forms.Padding(2);
            gfdzdh_output_tb.Name = "gfdzdh_output_tb";
            gfdzdh_output_tb.Size = new Size(596, 25);
            gfdzdh_output_tb.TabIndex = 3;
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(6, 26);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(24, 100);
            label35.TabIndex = 33;
            label35.Text = "购\r\n\r\n买\r\n\r\n方";
            // 
            // kp_setPage
            // 
            kp_setPage.BackColor = System.Drawing.Color.White;
            kp_setPage.Controls.Add(panel14);
            kp_setPage.Controls.Add(panel13);
            kp_setPage.Controls.Add(panel12);
            kp_setPage.Controls.Add(groupBox22);
            kp_setPage.Controls.Add(groupBox21);
            kp_setPage.Controls.Add(groupBox12);
            kp_setPage.Controls.Add(groupBox4);
            kp_setPage.Controls.Add(groupBox17);
            kp_setPage.Controls.Add(panel11);
            kp_setPage.Location = new System.Drawing.Point(4, 34);
            kp_setPage.Name = "kp_setPage";
            kp_setPage.Size = new System.Drawing.Size(1187, 808);
            kp_setPage.TabIndex = 12;
            kp_setPage.Text = "软件设定 ";
            // 
            // panel14
            // 
            panel14.Controls.Add(linkLabel7);
            panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            panel14.Location = new System.Drawing.Point(0, 701);
            panel14.Name = "panel14";
            panel14.Size = new System.Drawing.Size(1187, 107);
            panel14.TabIndex = 47;
            // 
            // linkLabel7
            // 
            linkLabel7.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            linkLabel7.AutoSize = true;
            linkLabel7.BackColor = Color.Transparent;
            linkLabel7.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLabel7.Location = new System.Drawing.Point(976, 61);
            linkLabel7.Name = "linkLabel7";
            linkLabel7.Size = new System.Drawing.Size(189, 20);
            linkLabel7.TabIndex = 133;
            linkLabel7.TabStop = true;
            linkLabel7.Text = "批量查询商品税收分类编码";
            linkLabel7.VisitedLinkColor = System.Drawing.Color.Blue;
            linkLabel7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabel7_LinkClicked);
            linkLabel7.MouseEnter += new System.EventHandler(linkLabel_MouseEnter);
            linkLabel7.MouseLeave += new System.EventHandler(linkLabel_MouseLeave);
            // 
            // panel13
            // 
            panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            panel13.Location = new System.Drawing.Point(0, 701);
            panel13.Name = "panel13";
            panel13.Size = new System.Drawing.Size(1187, 107);
            panel13.TabIndex = 46;
            // 
            // panel12
            // 
            panel12.Controls.Add(EleInvoImpResViewGb);
            panel12.Controls.Add(groupBox24);
            panel12.Controls.Add(ExportInvoFormatSelGb);
            panel12.Controls.Add(groupBox7);
            panel12.Controls.Add(InvoListModeSelGb);
            panel12.Dock = System.Windows.Forms.DockStyle.Top;
            panel12.Location = new System.Drawing.Point(0, 611);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(1187, 90);
            panel12.TabIndex = 45;
            // 
            // EleInvoImpResViewGb
            // 
            EleInvoImpResViewGb.Controls.Add(ViewEleInvoImpResBtn);
            EleInvoImpResViewGb.Controls.Add(ViewEleInvoImpResAutoChkBtn);
            EleInvoImpResViewGb.Dock = System.Windows.Forms.DockStyle.Left;
            EleInvoImpResViewGb.Location = new System.Drawing.Point(759, 0);
            EleInvoImpResViewGb.Name = "EleInvoImpResViewGb";
            EleInvoImpResViewGb.Size = new System.Drawing.Size(289, 90);
            EleInvoImpResViewGb.TabIndex = 42;
            EleInvoImpResViewGb.TabStop = false;
            EleInvoImpResViewGb.Text = "税控盘/Ukey电子发票导入结果查看";
            // 
            // ViewEleInvoImpResBtn
            // 
            ViewEleInvoImpResBtn.ControlState = MyCtrls.ControlState.Normal;
            ViewEleInvoImpResBtn.ForeColor = System.Drawing.Color.White;
            ViewEleInvoImpResBtn.Location = new System.Drawing.Point(17, 38);
            ViewEleInvoImpResBtn.Name = "ViewEleInvoImpResBtn";
            ViewEleInvoImpResBtn.RoundStyle = MyCtrls.RoundStyle.All;
            ViewEleInvoImpResBtn.Size = new System.Drawing.Size(105, 37);
            ViewEleInvoImpResBtn.TabIndex = 0;
            ViewEleInvoImpResBtn.Text = "手动查看";
            ViewEleInvoImpResBtn.UseVisualStyleBackColor = true;
            ViewEleInvoImpResBtn.Click += new System.EventHandler(ViewEleInvoImpResBtn_Click);
            // 
            // ViewEleInvoImpResAutoChkBtn
            // 
            ViewEleInvoImpResAutoChkBtn.BackColor = Color.Transparent;
            ViewEleInvoImpResAutoChkBtn.BaseColor = Color.LightCoral;
            ViewEleInvoImpResAutoChkBtn.ControlState = MyCtrls.ControlState.Normal;
            ViewEleInvoImpResAutoChkBtn.Enabled = false;
            ViewEleInvoImpResAutoChkBtn.ForeColor = Color.White;
            ViewEleInvoImpResAutoChkBtn.Location = new System.Drawing.Point(144, 38);
            ViewEleInvoImpResAutoChkBtn.Name = "ViewEleInvoImpResAutoChkBtn";
            ViewEleInvoImpResAutoChkBtn.RoundStyle = MyCtrls.RoundStyle.All;
            ViewEleInvoImpResAutoChkBtn.Size = new System.Drawing.Size(105, 37);
            ViewEleInvoImpResAutoChkBtn.TabIndex = 48;
            ViewEleInvoImpResAutoChkBtn.Text = "自动监测";
            ViewEleInvoImpResAutoChkBtn.UseVisualStyleBackColor = false;
            ViewEleInvoImpResAutoChkBtn.Click += new System.EventHandler(ViewEleInvoImpResAutoChkBtn_Click);
            // 
            // groupBox24
            // 
            groupBox24.Controls.Add(InvoSysSelCb);
            groupBox24.Dock = System.Windows.Forms.DockStyle.Left;
            groupBox24.Location = new System.Drawing.Point(472, 0);
            groupBox24.Name = "groupBox24";
            groupBox24.Size = new System.Drawing.Size(287, 90);
            groupBox24.TabIndex = 41;
            groupBox24.TabStop = false;
            groupBox24.Text = "开票系统选择";
            // 
            // InvoSysSelCb
            // 
            InvoSysSelCb.DropDownStyle = ComboBoxStyle.DropDownList;
            InvoSysSelCb.FormattingEnabled = true;
            InvoSysSelCb.Items.AddRange(new object[] {
            "金税盘/税控盘/Ukey开票系统",
            "云票助手开票系统",
            "百旺金穗云开票系统"});
            InvoSysSelCb.Location = new System.Drawing.Point(17, 43);
            InvoSysSelCb.Name = "InvoSysSelCb";
            InvoSysSelCb.Size = new System.Drawing.Size(247, 28);
            InvoSysSelCb.TabIndex = 2;
            InvoSysSelCb.SelectionChangeCommitted += new System.EventHandler(InvoSysSelCb_SelectionChangeCommitted);
            // 
            // ExportInvoFormatSelGb
            // 
            ExportInvoFormatSelGb.BackColor = Color.White;
            ExportInvoFormatSelGb.Controls.Add(SelExcelFormatRb);
            ExportInvoFormatSelGb.Controls.Add(SelXmlFormatRb);
            ExportInvoFormatSelGb.Dock = System.Windows.Forms.DockStyle.Left;
            ExportInvoFormatSelGb.Location = new System.Drawing.Point(286, 0);
            ExportInvoFormatSelGb.Name = "ExportInvoFormatSelGb";
            ExportInvoFormatSelGb.Size = new Size(186, 90);
            ExportInvoFormatSelGb.TabIndex = 40;
            ExportInvoFormatSelGb.TabStop = false;
            ExportInvoFormatSelGb.Text = "文件格式";
            // 
            // SelExcelFormatRb
            // 
            SelExcelFormatRb.AutoSize = true;
            SelExcelFormatRb.ForeColor = System.Drawing.SystemColors.ControlText;
            SelExcelFormatRb.Location = new System.Drawing.Point(10, 58);
            SelExcelFormatRb.Name = "SelExcelFormatRb";
            SelExcelFormatRb.Size = new Size(127, 24);
            SelExcelFormatRb.TabIndex = 1;
            SelExcelFormatRb.Text = "Excel清单格式";
            SelExcelFormatRb.UseVisualStyleBackColor = true;
            SelExcelFormatRb.MouseClick += new System.Windows.Forms.MouseEventHandler(SelExcelFormatRb_MouseClick);
            // 
            // SelXmlFormatRb
            // 
            SelXmlFormatRb.AutoSize = true;
            SelXmlFormatRb.Checked = true;
            SelXmlFormatRb.Location = new System.Drawing.Point(10, 29);
            SelXmlFormatRb.Name = "SelXmlFormatRb";
            SelXmlFormatRb.Size = new Size(153, 24);
            SelXmlFormatRb.TabIndex = 0;
            SelXmlFormatRb.TabStop = true;
            SelXmlFormatRb.Text = "XML发票数据格式";
            SelXmlFormatRb.UseVisualStyleBackColor = true;
            SelXmlFormatRb.MouseClick += new System.Windows.Forms.MouseEventHandler(SelXmlFormatRb_MouseClick);
            // 
            // groupBox7
            // 
            groupBox7.BackColor = Color.White;
            groupBox7.Controls.Add(SelNoListRb);
            groupBox7.Controls.Add(SelListRb);
            groupBox7.Dock = System.Windows.Forms.DockStyle.Left;
            groupBox7.Location = new System.Drawing.Point(161, 0);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(125, 90);
            groupBox7.TabIndex = 40;
            groupBox7.TabStop = false;
            groupBox7.Text = "清单选项";
            // 
            // SelNoListRb
            // 
            SelNoListRb.AutoSize = true;
            SelNoListRb.ForeColor = System.Drawing.SystemColors.ControlText;
            SelNoListRb.Location = new System.Drawing.Point(10, 58);
            SelNoListRb.Name = "SelNoListRb";
            SelNoListRb.Size = new Size(90, 24);
            SelNoListRb.TabIndex = 1;
            SelNoListRb.Text = "取消清单";
            SelNoListRb.UseVisualStyleBackColor = true;
            SelNoListRb.MouseClick += new System.Windows.Forms.MouseEventHandler(SelNoList_RB_MouseClick);
            // 
            // SelListRb
            // 
            SelListRb.AutoSize = true;
            SelListRb.Checked = true;
            SelListRb.Location = new System.Drawing.Point(10, 29);
            SelListRb.Name = "SelListRb";
            SelListRb.Size = new Size(90, 24);
            SelListRb.TabIndex = 0;
            SelListRb.TabStop = true;
            SelListRb.Text = "自动清单";
            SelListRb.UseVisualStyleBackColor = true;
            SelListRb.MouseClick += new System.Windows.Forms.MouseEventHandler(SelList_RB_MouseClick);
            // 
            // InvoListModeSelGb
            // 
            InvoListModeSelGb.BackColor = Color.White;
            InvoListModeSelGb.Controls.Add(SelInvoLimtRb);
            InvoListModeSelGb.Controls.Add(SelExcelSeqRb);
            InvoListModeSelGb.Dock = System.Windows.Forms.DockStyle.Left;
            InvoListModeSelGb.Location = new System.Drawing.Point(0, 0);
            InvoListModeSelGb.Name = "InvoListModeSelGb";
            InvoListModeSelGb.Size = new Size(161, 90);
            InvoListModeSelGb.TabIndex = 38;
            InvoListModeSelGb.TabStop = false;
            InvoListModeSelGb.Text = "清单输出模式";
            // 
            // SelInvoLimtRb
            // 
            SelInvoLimtRb.AutoSize = true;
            SelInvoLimtRb.Location = new System.Drawing.Point(11, 58);
            SelInvoLimtRb.Name = "SelInvoLimtRb";
            SelInvoLimtRb.Size = new Size(120, 24);
            SelInvoLimtRb.TabIndex = 0;
            SelInvoLimtRb.Text = "节省发票模式";
            SelInvoLimtRb.UseVisualStyleBackColor = true;
            SelInvoLimtRb.MouseClick += new System.Windows.Forms.MouseEventHandler(SelInvoLimtRb_MouseClick);
            // 
            // SelExcelSeqRb
            // 
            SelExcelSeqRb.AutoSize = true;
            SelExcelSeqRb.Checked = true;
            SelExcelSeqRb.Location = new System.Drawing.Point(11, 29);
            SelExcelSeqRb.Name = "SelExcelSeqRb";
            SelExcelSeqRb.Size = new Size(120, 24);
            SelExcelSeqRb.TabIndex = 0;
            SelExcelSeqRb.TabStop = true;
            SelExcelSeqRb.Text = "顺序输出模式";
            SelExcelSeqRb.UseVisualStyleBackColor = true;
            SelExcelSeqRb.MouseClick += new System.Windows.Forms.MouseEventHandler(SelExcelSeqRb_MouseClick);
            // 
            // groupBox22
            // 
            groupBox22.Controls.Add(InvoFileAddCustNameCb);
            groupBox22.Controls.Add(JumpOilCodeTaxTipCb);
            groupBox22.Controls.Add(ProdCntMultiPriceAndAmntMistakeCb);
            groupBox22.Controls.Add(label69);
            groupBox22.Controls.Add(label59);
            groupBox22.Controls.Add(AllowProdPriceNullCb);
            groupBox22.Controls.Add(AllowProdCntNullCb);
            groupBox22.Controls.Add(EleInvoImpResDispCb);
            groupBox22.Controls.Add(EleListCanOv2kCb);
            groupBox22.Controls.Add(SkipGoodsInfoLenChkCb);
            groupBox22.Controls.Add(SgfpCb);
            groupBox22.Controls.Add(ProdAmntForce2DecPointCb);
            groupBox22.Controls.Add(MultiXmlFileCb);
            groupBox22.Controls.Add(ChkPersonInfo_cb);
            groupBox22.Controls.Add(OtherSettingBtn);
            groupBox22.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox22.Location = new System.Drawing.Point(0, 457);
            groupBox22.Name = "groupBox22";
            groupBox22.Size = new System.Drawing.Size(1187, 154);
            groupBox22.TabIndex = 43;
            groupBox22.TabStop = false;
            groupBox22.Text = "综合选项";
            // 
            // InvoFileAddCustNameCb
            // 
            InvoFileAddCustNameCb.AutoSize = true;
            InvoFileAddCustNameCb.Location = new System.Drawing.Point(725, 58);
            InvoFileAddCustNameCb.Name = "InvoFileAddCustNameCb";
            InvoFileAddCustNameCb.Size = new System.Drawing.Size(196, 24);
            InvoFileAddCustNameCb.TabIndex = 48;
            InvoFileAddCustNameCb.Text = "发票文件名增加客户名称";
            InvoFileAddCustNameCb.UseVisualStyleBackColor = true;
            // 
            // JumpOilCodeTaxTipCb
            // 
            JumpOilCodeTaxTipCb.AutoSize = true;
            JumpOilCodeTaxTipCb.Location = new System.Drawing.Point(725, 89);
            JumpOilCodeTaxTipCb.Name = "JumpOilCodeTaxTipCb";
            JumpOilCodeTaxTipCb.Size = new System.Drawing.Size(196, 24);
            JumpOilCodeTaxTipCb.TabIndex = 48;
            JumpOilCodeTaxTipCb.Text = "可以使用石油类商品编码";
            JumpOilCodeTaxTipCb.UseVisualStyleBackColor = true;
            // 
            // ProdCntMultiPriceAndAmntMistakeCb
            // 
            ProdCntMultiPriceAndAmntMistakeCb.DropDownStyle = ComboBoxStyle.DropDownList;
            ProdCntMultiPriceAndAmntMistakeCb.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            ProdCntMultiPriceAndAmntMistakeCb.FormattingEnabled = true;
            ProdCntMultiPriceAndAmntMistakeCb.Items.AddRange(new object[] {
            "0.00",
            "0.01",
            "0.02",
            "0.03",
            "0.04",
            "0.05",
            "0.06"});
            ProdCntMultiPriceAndAmntMistakeCb.Location = new System.Drawing.Point(901, 121);
            ProdCntMultiPriceAndAmntMistakeCb.Name = "ProdCntMultiPriceAndAmntMistakeCb";
            ProdCntMultiPriceAndAmntMistakeCb.Size = new System.Drawing.Size(70, 23);
            ProdCntMultiPriceAndAmntMistakeCb.TabIndex = 1;
            ProdCntMultiPriceAndAmntMistakeCb.SelectionChangeCommitted += new System.EventHandler(ProdCntMultiPriceAndAmntMistakeCb_SelectionChangeCommitted);
            // 
            // label69
            // 
            label69.AutoSize = true;
            label69.Location = new System.Drawing.Point(976, 122);
            label69.Name = "label69";
            label69.Size = new System.Drawing.Size(24, 20);
            label69.TabIndex = 0;
            label69.Text = "元";
            // 
            // label59
            // 
            label59.AutoSize = true;
            label59.Location = new System.Drawing.Point(673, 122);
            label59.Name = "label59";
            label59.Size = new System.Drawing.Size(224, 20);
            label59.TabIndex = 0;
            label59.Text = "数量 x 单价与金额误差检查范围:";
            // 
            // AllowProdPriceNullCb
            // 
            AllowProdPriceNullCb.AutoSize = true;
            AllowProdPriceNullCb.Location = new System.Drawing.Point(385, 29);
            AllowProdPriceNullCb.Name = "AllowProdPriceNullCb";
            AllowProdPriceNullCb.Size = new System.Drawing.Size(217, 24);
            AllowProdPriceNullCb.TabIndex = 43;
            AllowProdPriceNullCb.Text = "允许商品/服务的单价为空值";
            AllowProdPriceNullCb.UseVisualStyleBackColor = true;
            // 
            // AllowProdCntNullCb
            // 
            AllowProdCntNullCb.AutoSize = true;
            AllowProdCntNullCb.Location = new System.Drawing.Point(10, 29);
            AllowProdCntNullCb.Name = "AllowProdCntNullCb";
            AllowProdCntNullCb.Size = new System.Drawing.Size(217, 24);
            AllowProdCntNullCb.TabIndex = 43;
            AllowProdCntNullCb.Text = "允许商品/服务的数量为空值";
            AllowProdCntNullCb.UseVisualStyleBackColor = true;
            // 
            // EleInvoImpResDispCb
            // 
            EleInvoImpResDispCb.AutoSize = true;
            EleInvoImpResDispCb.Location = new System.Drawing.Point(10, 118);
            EleInvoImpResDispCb.Name = "EleInvoImpResDispCb";
            EleInvoImpResDispCb.Size = new System.Drawing.Size(358, 24);
            EleInvoImpResDispCb.TabIndex = 43;
            EleInvoImpResDispCb.Text = "实时显示百旺税控盘/税务Ukey电子发票导入结果";
            EleInvoImpResDispCb.UseVisualStyleBackColor = true;
            EleInvoImpResDispCb.MouseClick += new System.Windows.Forms.MouseEventHandler(EleInvoImpResDispCb_MouseClick);
            // 
            // EleListCanOv2kCb
            // 
            EleListCanOv2kCb.AutoSize = true;
            EleListCanOv2kCb.Location = new System.Drawing.Point(10, 89);
            EleListCanOv2kCb.Name = "EleListCanOv2kCb";
            EleListCanOv2kCb.Size = new System.Drawing.Size(253, 24);
            EleListCanOv2kCb.TabIndex = 43;
            EleListCanOv2kCb.Text = "电子发票明细允许开具超过100行";
            EleListCanOv2kCb.UseVisualStyleBackColor = true;
            EleListCanOv2kCb.MouseClick += new System.Windows.Forms.MouseEventHandler(SgfpCb_MouseClick);
            // 
            // SkipGoodsInfoLenChkCb
            // 
            SkipGoodsInfoLenChkCb.AutoSize = true;
            SkipGoodsInfoLenChkCb.Location = new System.Drawing.Point(385, 89);
            SkipGoodsInfoLenChkCb.Name = "SkipGoodsInfoLenChkCb";
            SkipGoodsInfoLenChkCb.Size = new System.Drawing.Size(211, 24);
            SkipGoodsInfoLenChkCb.TabIndex = 43;
            SkipGoodsInfoLenChkCb.Text = "不检查商品名称和规格长度";
            SkipGoodsInfoLenChkCb.UseVisualStyleBackColor = true;
            SkipGoodsInfoLenChkCb.MouseClick += new System.Windows.Forms.MouseEventHandler(SgfpCb_MouseClick);
            // 
            // SgfpCb
            // 
            SgfpCb.AutoSize = true;
            SgfpCb.Location = new System.Drawing.Point(385, 118);
            SgfpCb.Name = "SgfpCb";
            SgfpCb.Size = new System.Drawing.Size(91, 24);
            SgfpCb.TabIndex = 43;
            SgfpCb.Text = "收购发票";
            SgfpCb.UseVisualStyleBackColor = true;
            SgfpCb.MouseClick += new System.Windows.Forms.MouseEventHandler(SgfpCb_MouseClick);
            // 
            // ProdAmntForce2DecPointCb
            // 
            ProdAmntForce2DecPointCb.AutoSize = true;
            ProdAmntForce2DecPointCb.Checked = true;
            ProdAmntForce2DecPointCb.CheckState = CheckState.Checked;
            ProdAmntForce2DecPointCb.Location = new System.Drawing.Point(725, 29);
            ProdAmntForce2DecPointCb.Name = "ProdAmntForce2DecPointCb";
            ProdAmntForce2DecPointCb.Size = new Size(250, 24);
            ProdAmntForce2DecPointCb.TabIndex = 43;
            ProdAmntForce2DecPointCb.Text = "商品金额小数点位数强制2位以内";
            ProdAmntForce2DecPointCb.UseVisualStyleBackColor = true;
            // 
            // MultiXmlFileCb
            // 
            MultiXmlFileCb.AutoSize = true;
            MultiXmlFileCb.Location = new System.Drawing.Point(385, 58);
            MultiXmlFileCb.Name = "MultiXmlFileCb";
            MultiXmlFileCb.Size = new Size(314, 24);
            MultiXmlFileCb.TabIndex = 43;
            MultiXmlFileCb.Text = "XML格式自动分票时多文件输出(纸票专用)";
            MultiXmlFileCb.UseVisualStyleBackColor = true;
            // 
            // ChkPersonInfo_cb
            // 
            ChkPersonInfo_cb.AutoSize = true;
            ChkPersonInfo_cb.Location = new System.Drawing.Point(10, 59);
            ChkPersonInfo_cb.Name = "ChkPersonInfo_cb";
            ChkPersonInfo_cb.Size = new Size(301, 24);
            ChkPersonInfo_cb.TabIndex = 0;
            ChkPersonInfo_cb.Text = "生成发票文件时检查销方信息和人员信息";
            ChkPersonInfo_cb.UseVisualStyleBackColor = true;
            ChkPersonInfo_cb.MouseClick += new System.Windows.Forms.MouseEventHandler(ChkPersonInfo_cb_MouseClick);
            // 
            // OtherSettingBtn
            // 
            OtherSettingBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            OtherSettingBtn.BackColor = Color.Transparent;
            OtherSettingBtn.ControlState = MyCtrls.ControlState.Normal;
            OtherSettingBtn.ForeColor = Color.White;
            OtherSettingBtn.Location = new System.Drawing.Point(1055, 105);
            OtherSettingBtn.Name = "OtherSettingBtn";
            OtherSettingBtn.RoundStyle = MyCtrls.RoundStyle.All;
            OtherSettingBtn.Size = new Size(120, 37);
            OtherSettingBtn.TabIndex = 41;
            OtherSettingBtn.Text = "保 存";
            OtherSettingBtn.UseVisualStyleBackColor = false;
            OtherSettingBtn.Click += new System.EventHandler(OtherSettingBtn_Click);
            // 
            // groupBox21
            // 
            groupBox21.BackColor = Color.White;
            groupBox21.Controls.Add(label74);
            groupBox21.Controls.Add(ImpResPathTb);
            groupBox21.Controls.Add(ImpResPathLab);
            groupBox21.Controls.Add(ChgImpResPathBtn);
            groupBox21.Controls.Add(InvoFileSavePath_tb);
            groupBox21.Controls.Add(SelCreateNewInvoFile_cb);
            groupBox21.Controls.Add(InvoFileSavePathSet_btm);
            groupBox21.Controls.Add(ChgInvoFileSaveBtn);
            groupBox21.Controls.Add(label63);
            groupBox21.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox21.Location = new System.Drawing.Point(0, 312);
            groupBox21.Name = "groupBox21";
            groupBox21.Size = new System.Drawing.Size(1187, 145);
            groupBox21.TabIndex = 39;
            groupBox21.TabStop = false;
            groupBox21.Text = "发票文件输出设定";
            // 
            // label74
            // 
            label74.AutoSize = true;
            label74.Dock = System.Windows.Forms.DockStyle.Bottom;
            label74.Font = new Font("微软雅黑", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            label74.ForeColor = System.Drawing.Color.DodgerBlue;
            label74.Location = new System.Drawing.Point(3, 122);
            label74.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label74.Name = "label74";
            label74.Size = new System.Drawing.Size(1000, 20);
            label74.TabIndex = 50;
            label74.Text = "注：如批量导入或税控盘和税务Ukey导入电子发票时请与开票软件中导入目录设置的路径保持一致，手工导入时”导入结果/回写文件路径“为选填项，可不填。";
            // 
            // ImpResPathTb
            // 
            ImpResPathTb.BackColor = System.Drawing.Color.White;
            ImpResPathTb.Font = new System.Drawing.Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            ImpResPathTb.Location = new System.Drawing.Point(215, 88);
            ImpResPathTb.Name = "ImpResPathTb";
            ImpResPathTb.ReadOnly = true;
            ImpResPathTb.Size = new System.Drawing.Size(682, 27);
            ImpResPathTb.TabIndex = 47;
            ImpResPathTb.Enter += new System.EventHandler(ImpResPathTb_Enter);
            // 
            // ImpResPathLab
            // 
            ImpResPathLab.AutoSize = true;
            ImpResPathLab.Location = new System.Drawing.Point(39, 91);
            ImpResPathLab.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            ImpResPathLab.Name = "ImpResPathLab";
            ImpResPathLab.Size = new System.Drawing.Size(169, 20);
            ImpResPathLab.TabIndex = 49;
            ImpResPathLab.Text = "导入结果/回写文件路径:";
            // 
            // ChgImpResPathBtn
            // 
            ChgImpResPathBtn.BackColor = Color.Transparent;
            ChgImpResPathBtn.BaseColor = Color.LightCoral;
            ChgImpResPathBtn.ControlState = MyCtrls.ControlState.Normal;
            ChgImpResPathBtn.ForeColor = Color.White;
            ChgImpResPathBtn.Location = new System.Drawing.Point(906, 87);
            ChgImpResPathBtn.Name = "ChgImpResPathBtn";
            ChgImpResPathBtn.RoundStyle = MyCtrls.RoundStyle.All;
            ChgImpResPathBtn.Size = new System.Drawing.Size(80, 28);
            ChgImpResPathBtn.TabIndex = 48;
            ChgImpResPathBtn.Text = "更改";
            ChgImpResPathBtn.UseVisualStyleBackColor = false;
            ChgImpResPathBtn.Click += new System.EventHandler(ChgImpResPathBtn_Click);
            // 
            // InvoFileSavePath_tb
            // 
            InvoFileSavePath_tb.BackColor = Color.White;
            InvoFileSavePath_tb.Location = new System.Drawing.Point(215, 59);
            InvoFileSavePath_tb.Name = "InvoFileSavePath_tb";
            InvoFileSavePath_tb.ReadOnly = true;
            InvoFileSavePath_tb.Size = new System.Drawing.Size(682, 27);
            InvoFileSavePath_tb.TabIndex = 1;
            // 
            // SelCreateNewInvoFile_cb
            // 
            SelCreateNewInvoFile_cb.AutoSize = true;
            SelCreateNewInvoFile_cb.Location = new System.Drawing.Point(10, 29);
            SelCreateNewInvoFile_cb.Name = "SelCreateNewInvoFile_cb";
            SelCreateNewInvoFile_cb.Size = new Size(271, 24);
            SelCreateNewInvoFile_cb.TabIndex = 0;
            SelCreateNewInvoFile_cb.Text = "根据购方名称和开票日期创建文件夹";
            SelCreateNewInvoFile_cb.UseVisualStyleBackColor = true;
            // 
            // InvoFileSavePathSet_btm
            // 
            InvoFileSavePathSet_btm.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            InvoFileSavePathSet_btm.BackColor = Color.Transparent;
            InvoFileSavePathSet_btm.ControlState = MyCtrls.ControlState.Normal;
            InvoFileSavePathSet_btm.ForeColor = Color.White;
            InvoFileSavePathSet_btm.Location = new System.Drawing.Point(1055, 76);
            InvoFileSavePathSet_btm.Name = "InvoFileSavePathSet_btm";
            InvoFileSavePathSet_btm.RoundStyle = MyCtrls.RoundStyle.All;
            InvoFileSavePathSet_btm.Size = new Size(120, 37);
            InvoFileSavePathSet_btm.TabIndex = 41;
            InvoFileSavePathSet_btm.Text = "保 存";
            InvoFileSavePathSet_btm.UseVisualStyleBackColor = false;
            InvoFileSavePathSet_btm.Click += new System.EventHandler(InvoFileSavePathSet_btm_Click);
            // 
            // ChgInvoFileSaveBtn
            // 
            ChgInvoFileSaveBtn.BackColor = Color.Transparent;
            ChgInvoFileSaveBtn.BaseColor = Color.LightCoral;
            ChgInvoFileSaveBtn.ControlState = MyCtrls.ControlState.Normal;
            ChgInvoFileSaveBtn.ForeColor = Color.White;
            ChgInvoFileSaveBtn.Location = new System.Drawing.Point(906, 57);
            ChgInvoFileSaveBtn.Name = "ChgInvoFileSaveBtn";
            ChgInvoFileSaveBtn.RoundStyle = MyCtrls.RoundStyle.All;
            ChgInvoFileSaveBtn.Size = new System.Drawing.Size(80, 28);
            ChgInvoFileSaveBtn.TabIndex = 41;
            ChgInvoFileSaveBtn.Text = "更 改";
            ChgInvoFileSaveBtn.UseVisualStyleBackColor = false;
            ChgInvoFileSaveBtn.Click += new System.EventHandler(ChgInvoFileSaveBtn_Click);
            // 
            // label63
            // 
            label63.AutoSize = true;
            label63.Location = new System.Drawing.Point(9, 62);
            label63.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label63.Name = "label63";
            label63.Size = new System.Drawing.Size(199, 20);
            label63.TabIndex = 46;
            label63.Text = "发票文件保存/导入文件路径:";
            // 
            // groupBox12
            // 
            groupBox12.BackColor = System.Drawing.Color.White;
            groupBox12.Controls.Add(slv_yhzc_Panel);
            groupBox12.Controls.Add(panel8);
            groupBox12.Controls.Add(slv_yhzc_btm);
            groupBox12.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox12.Location = new System.Drawing.Point(0, 240);
            groupBox12.Name = "groupBox12";
            groupBox12.Size = new System.Drawing.Size(1187, 72);
            groupBox12.TabIndex = 37;
            groupBox12.TabStop = false;
            groupBox12.Text = "税率与优惠政策";
            // 
            // slv_yhzc_Panel
            // 
            slv_yhzc_Panel.Controls.Add(SfsyyhzcChkb);
            slv_yhzc_Panel.Controls.Add(YyhzclxComb);
            slv_yhzc_Panel.Controls.Add(label58);
            slv_yhzc_Panel.Controls.Add(label55);
            slv_yhzc_Panel.Controls.Add(SoftSelSlv_cb);
            slv_yhzc_Panel.Controls.Add(label56);
            slv_yhzc_Panel.Controls.Add(lsvbs_cb);
            slv_yhzc_Panel.Dock = System.Windows.Forms.DockStyle.Left;
            slv_yhzc_Panel.Location = new System.Drawing.Point(169, 23);
            slv_yhzc_Panel.Name = "slv_yhzc_Panel";
            slv_yhzc_Panel.Size = new System.Drawing.Size(800, 46);
            slv_yhzc_Panel.TabIndex = 1;
            // 
            // SfsyyhzcChkb
            // 
            SfsyyhzcChkb.AutoSize = true;
            SfsyyhzcChkb.Location = new System.Drawing.Point(424, 13);
            SfsyyhzcChkb.Name = "SfsyyhzcChkb";
            SfsyyhzcChkb.Size = new System.Drawing.Size(121, 24);
            SfsyyhzcChkb.TabIndex = 55;
            SfsyyhzcChkb.Text = "享受优惠政策";
            SfsyyhzcChkb.UseVisualStyleBackColor = true;
            SfsyyhzcChkb.CheckedChanged += new System.EventHandler(SfsyyhzcChkb_CheckedChanged);
            SfsyyhzcChkb.MouseClick += new System.Windows.Forms.MouseEventHandler(SfsyyhzcChkb_MouseClick);
            // 
            // YyhzclxComb
            // 
            YyhzclxComb.BackColor = System.Drawing.Color.White;
            YyhzclxComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            YyhzclxComb.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            YyhzclxComb.FormattingEnabled = true;
            YyhzclxComb.Items.AddRange(new object[] {
            "",
            "免税",
            "不征税"});
            YyhzclxComb.Location = new System.Drawing.Point(667, 14);
            YyhzclxComb.Name = "YyhzclxComb";
            YyhzclxComb.Size = new System.Drawing.Size(121, 23);
            YyhzclxComb.TabIndex = 56;
            YyhzclxComb.SelectionChangeCommitted += new System.EventHandler(YyhzclxComb_SelectionChangeCommitted);
            // 
            // label58
            // 
            label58.AutoSize = true;
            label58.Location = new System.Drawing.Point(559, 15);
            label58.Name = "label58";
            label58.Size = new System.Drawing.Size(103, 20);
            label58.TabIndex = 54;
            label58.Text = "优惠政策类型:";
            // 
            // label55
            // 
            label55.AutoSize = true;
            label55.Location = new System.Drawing.Point(13, 15);
            label55.Name = "label55";
            label55.Size = new System.Drawing.Size(43, 20);
            label55.TabIndex = 2;
            label55.Text = "税率:";
            // 
            // SoftSelSlv_cb
            // 
            SoftSelSlv_cb.BackColor = System.Drawing.Color.White;
            SoftSelSlv_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            SoftSelSlv_cb.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            SoftSelSlv_cb.FormattingEnabled = true;
            SoftSelSlv_cb.Items.AddRange(new object[] {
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
            "13%"});
            SoftSelSlv_cb.Location = new System.Drawing.Point(64, 14);
            SoftSelSlv_cb.Name = "SoftSelSlv_cb";
            SoftSelSlv_cb.Size = new System.Drawing.Size(69, 23);
            SoftSelSlv_cb.TabIndex = 1;
            SoftSelSlv_cb.SelectionChangeCommitted += new System.EventHandler(SoftSelSlv_cb_SelectionChangeCommitted);
            // 
            // label56
            // 
            label56.AutoSize = true;
            label56.Location = new System.Drawing.Point(163, 15);
            label56.Name = "label56";
            label56.Size = new System.Drawing.Size(88, 20);
            label56.TabIndex = 2;
            label56.Text = "零税率类型:";
            // 
            // lsvbs_cb
            // 
            lsvbs_cb.BackColor = System.Drawing.Color.White;
            lsvbs_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            lsvbs_cb.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lsvbs_cb.FormattingEnabled = true;
            lsvbs_cb.Items.AddRange(new object[] {
            "",
            "免税",
            "不征税",
            "普通零税率",
            "正常税率"});
            lsvbs_cb.Location = new System.Drawing.Point(257, 14);
            lsvbs_cb.Name = "lsvbs_cb";
            lsvbs_cb.Size = new System.Drawing.Size(130, 23);
            lsvbs_cb.TabIndex = 1;
            lsvbs_cb.SelectionChangeCommitted += new System.EventHandler(lsvbs_cb_SelectionChangeCommitted);
            // 
            // panel8
            // 
            panel8.Controls.Add(SelSingleSlv_cb);
            panel8.Dock = System.Windows.Forms.DockStyle.Left;
            panel8.Location = new System.Drawing.Point(3, 23);
            panel8.Name = "panel8";
            panel8.Size = new System.Drawing.Size(166, 46);
            panel8.TabIndex = 0;
            // 
            // SelSingleSlv_cb
            // 
            SelSingleSlv_cb.AutoSize = true;
            SelSingleSlv_cb.Location = new System.Drawing.Point(7, 13);
            SelSingleSlv_cb.Name = "SelSingleSlv_cb";
            SelSingleSlv_cb.Size = new System.Drawing.Size(121, 24);
            SelSingleSlv_cb.TabIndex = 0;
            SelSingleSlv_cb.Text = "使用默认税率";
            SelSingleSlv_cb.UseVisualStyleBackColor = true;
            SelSingleSlv_cb.MouseClick += new System.Windows.Forms.MouseEventHandler(SelSingleSlv_cb_MouseClick);
            // 
            // slv_yhzc_btm
            // 
            slv_yhzc_btm.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            slv_yhzc_btm.BackColor = Color.Transparent;
            slv_yhzc_btm.ControlState = MyCtrls.ControlState.Normal;
            slv_yhzc_btm.ForeColor = Color.White;
            slv_yhzc_btm.Location = new System.Drawing.Point(1055, 28);
            slv_yhzc_btm.Name = "slv_yhzc_btm";
            slv_yhzc_btm.RoundStyle = MyCtrls.RoundStyle.All;
            slv_yhzc_btm.Size = new System.Drawing.Size(120, 37);
            slv_yhzc_btm.TabIndex = 41;
            slv_yhzc_btm.Text = "保 存";
            slv_yhzc_btm.UseVisualStyleBackColor = false;
            slv_yhzc_btm.Click += new System.EventHandler(slv_yhzc_btm_Click);
            // 
            // groupBox4
            // 
            groupBox4.BackColor = System.Drawing.Color.White;
            groupBox4.Controls.Add(Ssflmc_lb);
            groupBox4.Controls.Add(SelDefaultProdCode_cb);
            groupBox4.Controls.Add(button11);
            groupBox4.Controls.Add(DefaultProdCode_tb);
            groupBox4.Controls.Add(label61);
            groupBox4.Controls.Add(label60);
            groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox4.Font = new System.Drawing.Font("微软雅黑", 9F);
            groupBox4.Location = new System.Drawing.Point(0, 175);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(1187, 65);
            groupBox4.TabIndex = 27;
            groupBox4.TabStop = false;
            groupBox4.Text = "税收分类编码设定";
            // 
            // Ssflmc_lb
            // 
            Ssflmc_lb.BackColor = System.Drawing.Color.White;
            Ssflmc_lb.Enabled = false;
            Ssflmc_lb.Font = new System.Drawing.Font("宋体", 9F);
            Ssflmc_lb.Location = new System.Drawing.Point(615, 33);
            Ssflmc_lb.Margin = new System.Windows.Forms.Padding(2);
            Ssflmc_lb.Name = "Ssflmc_lb";
            Ssflmc_lb.Size = new System.Drawing.Size(342, 25);
            Ssflmc_lb.TabIndex = 47;
            Ssflmc_lb.TextChanged += new System.EventHandler(Ssflmc_lb_TextChanged);
            // 
            // SelDefaultProdCode_cb
            // 
            SelDefaultProdCode_cb.AutoSize = true;
            SelDefaultProdCode_cb.Location = new System.Drawing.Point(10, 33);
        }
    }
}
