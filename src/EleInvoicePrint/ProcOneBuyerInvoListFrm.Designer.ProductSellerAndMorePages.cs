#pragma warning disable 1591

namespace EleInvoicePrint
{
    partial class ProcOneBuyerInvoListFrm
    {
        /// <summary>
        ///  初始化窗体控件
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcOneBuyerInvoListFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.AddProdTaxCodeBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.AddProdTaxCodeBtn.Size = new System.Drawing.Size(90, 30);
            this.AddProdTaxCodeBtn.TabIndex = 11;
            this.AddProdTaxCodeBtn.Text = "添 加";
            this.AddProdTaxCodeBtn.UseVisualStyleBackColor = false;
            this.AddProdTaxCodeBtn.Click += new System.EventHandler(this.AddProdTaxCodeBtn_Click);
            // 
            // QryProdTaxCodeBtn
            // 
            this.QryProdTaxCodeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.QryProdTaxCodeBtn.BackColor = System.Drawing.Color.Transparent;
            this.QryProdTaxCodeBtn.BaseColor = System.Drawing.Color.DarkOrange;
            this.QryProdTaxCodeBtn.ControlState = MyCtrls.ControlState.Normal;
            this.QryProdTaxCodeBtn.ForeColor = System.Drawing.Color.White;
            this.QryProdTaxCodeBtn.Location = new System.Drawing.Point(902, 3);
            this.QryProdTaxCodeBtn.Name = "QryProdTaxCodeBtn";
            this.QryProdTaxCodeBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.QryProdTaxCodeBtn.Size = new System.Drawing.Size(90, 30);
            this.QryProdTaxCodeBtn.TabIndex = 9;
            this.QryProdTaxCodeBtn.Text = "查 询";
            this.QryProdTaxCodeBtn.UseVisualStyleBackColor = false;
            this.QryProdTaxCodeBtn.Click += new System.EventHandler(this.QryProdTaxCodeBtn_Click);
            // 
            // SpxxLsllxComb
            // 
            this.SpxxLsllxComb.BackColor = System.Drawing.Color.White;
            this.SpxxLsllxComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SpxxLsllxComb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SpxxLsllxComb.FormattingEnabled = true;
            this.SpxxLsllxComb.Location = new System.Drawing.Point(294, 66);
            this.SpxxLsllxComb.Name = "SpxxLsllxComb";
            this.SpxxLsllxComb.Size = new System.Drawing.Size(115, 23);
            this.SpxxLsllxComb.TabIndex = 5;
            this.SpxxLsllxComb.SelectionChangeCommitted += new System.EventHandler(this.SpxxLsllxComb_SelectionChangeCommitted);
            // 
            // button56
            // 
            this.button56.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button56.BackColor = System.Drawing.Color.Transparent;
            this.button56.ControlState = MyCtrls.ControlState.Normal;
            this.button56.ForeColor = System.Drawing.Color.White;
            this.button56.Location = new System.Drawing.Point(1090, 36);
            this.button56.Name = "button56";
            this.button56.RoundStyle = MyCtrls.RoundStyle.All;
            this.button56.Size = new System.Drawing.Size(90, 30);
            this.button56.TabIndex = 14;
            this.button56.Text = "导 出";
            this.button56.UseVisualStyleBackColor = false;
            this.button56.Click += new System.EventHandler(this.button56_Click);
            // 
            // button57
            // 
            this.button57.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button57.BackColor = System.Drawing.Color.Transparent;
            this.button57.ControlState = MyCtrls.ControlState.Normal;
            this.button57.ForeColor = System.Drawing.Color.White;
            this.button57.Location = new System.Drawing.Point(996, 36);
            this.button57.Name = "button57";
            this.button57.RoundStyle = MyCtrls.RoundStyle.All;
            this.button57.Size = new System.Drawing.Size(90, 30);
            this.button57.TabIndex = 12;
            this.button57.Text = "导 入";
            this.button57.UseVisualStyleBackColor = false;
            this.button57.Click += new System.EventHandler(this.button57_Click);
            // 
            // bmgl_spgg_tb
            // 
            this.bmgl_spgg_tb.BackColor = System.Drawing.Color.White;
            this.bmgl_spgg_tb.Font = new System.Drawing.Font("宋体", 9F);
            this.bmgl_spgg_tb.Location = new System.Drawing.Point(84, 35);
            this.bmgl_spgg_tb.Margin = new System.Windows.Forms.Padding(2);
            this.bmgl_spgg_tb.Name = "bmgl_spgg_tb";
            this.bmgl_spgg_tb.Size = new System.Drawing.Size(440, 25);
            this.bmgl_spgg_tb.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 37);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 20);
            this.label3.TabIndex = 12;
            this.label3.Text = "商品规格:";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(200, 67);
            this.label62.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(88, 20);
            this.label62.TabIndex = 12;
            this.label62.Text = "零税率类型:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(37, 67);
            this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(43, 20);
            this.label30.TabIndex = 12;
            this.label30.Text = "税率:";
            // 
            // BmglTaxClassNameTb
            // 
            this.BmglTaxClassNameTb.BackColor = System.Drawing.Color.White;
            this.BmglTaxClassNameTb.Font = new System.Drawing.Font("宋体", 9F);
            this.BmglTaxClassNameTb.Location = new System.Drawing.Point(655, 8);
            this.BmglTaxClassNameTb.Margin = new System.Windows.Forms.Padding(2);
            this.BmglTaxClassNameTb.Name = "BmglTaxClassNameTb";
            this.BmglTaxClassNameTb.Size = new System.Drawing.Size(215, 25);
            this.BmglTaxClassNameTb.TabIndex = 2;
            this.BmglTaxClassNameTb.TextChanged += new System.EventHandler(this.BmglTaxClassNameTb_TextChanged);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(545, 10);
            this.label46.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(103, 20);
            this.label46.TabIndex = 12;
            this.label46.Text = "税收分类简称:";
            // 
            // bmgl_spbm_tb
            // 
            this.bmgl_spbm_tb.BackColor = System.Drawing.Color.White;
            this.bmgl_spbm_tb.Font = new System.Drawing.Font("宋体", 9F);
            this.bmgl_spbm_tb.Location = new System.Drawing.Point(655, 37);
            this.bmgl_spbm_tb.Margin = new System.Windows.Forms.Padding(2);
            this.bmgl_spbm_tb.Name = "bmgl_spbm_tb";
            this.bmgl_spbm_tb.Size = new System.Drawing.Size(215, 25);
            this.bmgl_spbm_tb.TabIndex = 3;
            this.bmgl_spbm_tb.TextChanged += new System.EventHandler(this.bmgl_spbm_tb_TextChanged);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(575, 39);
            this.label82.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(73, 20);
            this.label82.TabIndex = 12;
            this.label82.Text = "税收编码:";
            // 
            // bmgl_spmc_tb
            // 
            this.bmgl_spmc_tb.BackColor = System.Drawing.Color.White;
            this.bmgl_spmc_tb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bmgl_spmc_tb.Location = new System.Drawing.Point(84, 6);
            this.bmgl_spmc_tb.Margin = new System.Windows.Forms.Padding(2);
            this.bmgl_spmc_tb.Name = "bmgl_spmc_tb";
            this.bmgl_spmc_tb.Size = new System.Drawing.Size(440, 25);
            this.bmgl_spmc_tb.TabIndex = 0;
            this.bmgl_spmc_tb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bmgl_spmc_tb_KeyDown);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(6, 8);
            this.label83.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(73, 20);
            this.label83.TabIndex = 12;
            this.label83.Text = "商品名称:";
            // 
            // xsfxx
            // 
            this.xsfxx.Controls.Add(this.label47);
            this.xsfxx.Controls.Add(this.SellerInfoDgv);
            this.xsfxx.Controls.Add(this.panel9);
            this.xsfxx.Location = new System.Drawing.Point(4, 34);
            this.xsfxx.Name = "xsfxx";
            this.xsfxx.Size = new System.Drawing.Size(1187, 808);
            this.xsfxx.TabIndex = 13;
            this.xsfxx.Text = "销售方信息 ";
            this.xsfxx.UseVisualStyleBackColor = true;
            // 
            // label47
            // 
            this.label47.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("微软雅黑 Light", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label47.ForeColor = System.Drawing.Color.DarkGray;
            this.label47.Location = new System.Drawing.Point(509, 348);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(234, 20);
            this.label47.TabIndex = 20;
            this.label47.Text = "查询后单击鼠标右键选择更多功能";
            // 
            // SellerInfoDgv
            // 
            this.SellerInfoDgv.AllowUserToAddRows = false;
            this.SellerInfoDgv.AllowUserToDeleteRows = false;
            this.SellerInfoDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.SellerInfoDgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.SellerInfoDgv.BackgroundColor = System.Drawing.Color.White;
            this.SellerInfoDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SellerInfoDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.SellerInfoDgv.ColumnHeadersHeight = 30;
            this.SellerInfoDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SellerInfoDgv.DefaultCellStyle = dataGridViewCellStyle2;
            this.SellerInfoDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SellerInfoDgv.EnableHeadersVisualStyles = false;
            this.SellerInfoDgv.Location = new System.Drawing.Point(0, 98);
            this.SellerInfoDgv.Margin = new System.Windows.Forms.Padding(2);
            this.SellerInfoDgv.Name = "SellerInfoDgv";
            this.SellerInfoDgv.RowTemplate.Height = 27;
            this.SellerInfoDgv.Size = new System.Drawing.Size(1187, 710);
            this.SellerInfoDgv.TabIndex = 0;
            this.SellerInfoDgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.SellerInfoDgv_CellBeginEdit);
            this.SellerInfoDgv.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.SellerInfoDgv_CellContextMenuStripNeeded);
            this.SellerInfoDgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.SellerInfoDgv_CellEndEdit);
            this.SellerInfoDgv.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.SellerInfoDgv_RowStateChanged);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.White;
            this.panel9.Controls.Add(this.QrySellerInfoBtn);
            this.panel9.Controls.Add(this.xsfdzdhTb);
            this.panel9.Controls.Add(this.label49);
            this.panel9.Controls.Add(this.xsfyhzhTb);
            this.panel9.Controls.Add(this.label50);
            this.panel9.Controls.Add(this.xsffhrTb);
            this.panel9.Controls.Add(this.label67);
            this.panel9.Controls.Add(this.xsfskrTb);
            this.panel9.Controls.Add(this.label66);
            this.panel9.Controls.Add(this.xsfkprTb);
            this.panel9.Controls.Add(this.label65);
            this.panel9.Controls.Add(this.xsfshTb);
            this.panel9.Controls.Add(this.label51);
            this.panel9.Controls.Add(this.xsfmcTb);
            this.panel9.Controls.Add(this.label64);
            this.panel9.Controls.Add(this.OutputSellerInfoBtn);
            this.panel9.Controls.Add(this.ImportSellerInfoBtn);
            this.panel9.Controls.Add(this.DelSellerInfoBtn);
            this.panel9.Controls.Add(this.ClearSellerQryResBtn);
            this.panel9.Controls.Add(this.AddSellerInfoBtn);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1187, 98);
            this.panel9.TabIndex = 18;
            // 
            // QrySellerInfoBtn
            // 
            this.QrySellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.QrySellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.QrySellerInfoBtn.BaseColor = System.Drawing.Color.DarkOrange;
            this.QrySellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.QrySellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.QrySellerInfoBtn.Location = new System.Drawing.Point(947, 7);
            this.QrySellerInfoBtn.Name = "QrySellerInfoBtn";
            this.QrySellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.QrySellerInfoBtn.Size = new System.Drawing.Size(75, 30);
            this.QrySellerInfoBtn.TabIndex = 7;
            this.QrySellerInfoBtn.Text = "查 询";
            this.QrySellerInfoBtn.UseVisualStyleBackColor = false;
            this.QrySellerInfoBtn.Click += new System.EventHandler(this.QrySellerInfoBtn_Click);
            // 
            // xsfdzdhTb
            // 
            this.xsfdzdhTb.BackColor = System.Drawing.Color.White;
            this.xsfdzdhTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsfdzdhTb.Location = new System.Drawing.Point(518, 9);
            this.xsfdzdhTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfdzdhTb.Name = "xsfdzdhTb";
            this.xsfdzdhTb.Size = new System.Drawing.Size(389, 25);
            this.xsfdzdhTb.TabIndex = 2;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(413, 11);
            this.label49.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(100, 20);
            this.label49.TabIndex = 25;
            this.label49.Text = "地 址、电  话:";
            // 
            // xsfyhzhTb
            // 
            this.xsfyhzhTb.BackColor = System.Drawing.Color.White;
            this.xsfyhzhTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsfyhzhTb.Location = new System.Drawing.Point(518, 36);
            this.xsfyhzhTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfyhzhTb.Name = "xsfyhzhTb";
            this.xsfyhzhTb.Size = new System.Drawing.Size(389, 25);
            this.xsfyhzhTb.TabIndex = 3;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(410, 38);
            this.label50.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(103, 20);
            this.label50.TabIndex = 26;
            this.label50.Text = "开户行及账号:";
            // 
            // xsffhrTb
            // 
            this.xsffhrTb.BackColor = System.Drawing.Color.White;
            this.xsffhrTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsffhrTb.Location = new System.Drawing.Point(570, 65);
            this.xsffhrTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsffhrTb.Name = "xsffhrTb";
            this.xsffhrTb.Size = new System.Drawing.Size(127, 25);
            this.xsffhrTb.TabIndex = 6;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(497, 67);
            this.label67.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(66, 20);
            this.label67.TabIndex = 27;
            this.label67.Text = "复 核 人:";
            // 
            // xsfskrTb
            // 
            this.xsfskrTb.BackColor = System.Drawing.Color.White;
            this.xsfskrTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsfskrTb.Location = new System.Drawing.Point(334, 65);
            this.xsfskrTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfskrTb.Name = "xsfskrTb";
            this.xsfskrTb.Size = new System.Drawing.Size(127, 25);
            this.xsfskrTb.TabIndex = 5;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(262, 67);
            this.label66.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(66, 20);
            this.label66.TabIndex = 27;
            this.label66.Text = "收 款 人:";
            // 
            // xsfkprTb
            // 
            this.xsfkprTb.BackColor = System.Drawing.Color.White;
            this.xsfkprTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsfkprTb.Location = new System.Drawing.Point(100, 65);
            this.xsfkprTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfkprTb.Name = "xsfkprTb";
            this.xsfkprTb.Size = new System.Drawing.Size(127, 25);
            this.xsfkprTb.TabIndex = 4;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(29, 67);
            this.label65.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(66, 20);
            this.label65.TabIndex = 27;
            this.label65.Text = "开 票 人:";
            // 
            // xsfshTb
            // 
            this.xsfshTb.BackColor = System.Drawing.Color.White;
            this.xsfshTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsfshTb.Location = new System.Drawing.Point(100, 36);
            this.xsfshTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfshTb.Name = "xsfshTb";
            this.xsfshTb.Size = new System.Drawing.Size(298, 25);
            this.xsfshTb.TabIndex = 1;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(7, 38);
            this.label51.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(88, 20);
            this.label51.TabIndex = 27;
            this.label51.Text = "销售方税号:";
            // 
            // xsfmcTb
            // 
            this.xsfmcTb.BackColor = System.Drawing.Color.White;
            this.xsfmcTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsfmcTb.Location = new System.Drawing.Point(100, 9);
            this.xsfmcTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfmcTb.Name = "xsfmcTb";
            this.xsfmcTb.Size = new System.Drawing.Size(298, 25);
            this.xsfmcTb.TabIndex = 0;
            this.xsfmcTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xsfmcTb_KeyDown);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(7, 11);
            this.label64.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(88, 20);
            this.label64.TabIndex = 28;
            this.label64.Text = "销售方名称:";
            // 
            // OutputSellerInfoBtn
            // 
            this.OutputSellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OutputSellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.OutputSellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.OutputSellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.OutputSellerInfoBtn.Location = new System.Drawing.Point(1103, 39);
            this.OutputSellerInfoBtn.Name = "OutputSellerInfoBtn";
            this.OutputSellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.OutputSellerInfoBtn.Size = new System.Drawing.Size(75, 30);
            this.OutputSellerInfoBtn.TabIndex = 12;
            this.OutputSellerInfoBtn.Text = "导 出";
            this.OutputSellerInfoBtn.UseVisualStyleBackColor = false;
            this.OutputSellerInfoBtn.Click += new System.EventHandler(this.OutputSellerInfoBtn_Click);
            // 
            // ImportSellerInfoBtn
            // 
            this.ImportSellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportSellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.ImportSellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ImportSellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.ImportSellerInfoBtn.Location = new System.Drawing.Point(1103, 7);
            this.ImportSellerInfoBtn.Name = "ImportSellerInfoBtn";
            this.ImportSellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ImportSellerInfoBtn.Size = new System.Drawing.Size(75, 30);
            this.ImportSellerInfoBtn.TabIndex = 11;
            this.ImportSellerInfoBtn.Text = "导 入";
            this.ImportSellerInfoBtn.UseVisualStyleBackColor = false;
            this.ImportSellerInfoBtn.Click += new System.EventHandler(this.ImportSellerInfoBtn_Click);
            // 
            // DelSellerInfoBtn
            // 
            this.DelSellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DelSellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.DelSellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.DelSellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.DelSellerInfoBtn.Location = new System.Drawing.Point(1025, 39);
            this.DelSellerInfoBtn.Name = "DelSellerInfoBtn";
            this.DelSellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.DelSellerInfoBtn.Size = new System.Drawing.Size(75, 30);
            this.DelSellerInfoBtn.TabIndex = 10;
            this.DelSellerInfoBtn.Text = "删 除";
            this.DelSellerInfoBtn.UseVisualStyleBackColor = false;
            this.DelSellerInfoBtn.Click += new System.EventHandler(this.DelSellerInfoBtn_Click);
            // 
            // ClearSellerQryResBtn
            // 
            this.ClearSellerQryResBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearSellerQryResBtn.BackColor = System.Drawing.Color.Transparent;
            this.ClearSellerQryResBtn.ControlState = MyCtrls.ControlState.Normal;
            this.ClearSellerQryResBtn.ForeColor = System.Drawing.Color.White;
            this.ClearSellerQryResBtn.Location = new System.Drawing.Point(947, 39);
            this.ClearSellerQryResBtn.Name = "ClearSellerQryResBtn";
            this.ClearSellerQryResBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.ClearSellerQryResBtn.Size = new System.Drawing.Size(75, 30);
            this.ClearSellerQryResBtn.TabIndex = 8;
            this.ClearSellerQryResBtn.Text = "清 空";
            this.ClearSellerQryResBtn.UseVisualStyleBackColor = false;
            this.ClearSellerQryResBtn.Click += new System.EventHandler(this.ClearSellerQryResBtn_Click);
            // 
            // AddSellerInfoBtn
            // 
            this.AddSellerInfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddSellerInfoBtn.BackColor = System.Drawing.Color.Transparent;
            this.AddSellerInfoBtn.ControlState = MyCtrls.ControlState.Normal;
            this.AddSellerInfoBtn.ForeColor = System.Drawing.Color.White;
            this.AddSellerInfoBtn.Location = new System.Drawing.Point(1025, 7);
            this.AddSellerInfoBtn.Name = "AddSellerInfoBtn";
            this.AddSellerInfoBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.AddSellerInfoBtn.Size = new System.Drawing.Size(75, 30);
            this.AddSellerInfoBtn.TabIndex = 9;
            this.AddSellerInfoBtn.Text = "增 加";
            this.AddSellerInfoBtn.UseVisualStyleBackColor = false;
            this.AddSellerInfoBtn.Click += new System.EventHandler(this.AddSellerInfoBtn_Click);
            // 
            // MoreSettingPage
            // 
            this.MoreSettingPage.BackColor = System.Drawing.Color.White;
            this.MoreSettingPage.Controls.Add(this.CheckUpdateBtn);
            this.MoreSettingPage.Controls.Add(this.DbManagerGb);
            this.MoreSettingPage.Controls.Add(this.AutoBatchQryCodeCfgGb);
            this.MoreSettingPage.Controls.Add(this.AutoSetProdCodeCfgGb);
            this.MoreSettingPage.Controls.Add(this.AutoSaveBuyerInfoSetGb);
            this.MoreSettingPage.Location = new System.Drawing.Point(4, 34);
            this.MoreSettingPage.Name = "MoreSettingPage";
            this.MoreSettingPage.Size = new System.Drawing.Size(1187, 808);
            this.MoreSettingPage.TabIndex = 14;
            this.MoreSettingPage.Text = "更多设定 ";
            // 
            // CheckUpdateBtn
            // 
            this.CheckUpdateBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckUpdateBtn.BackColor = System.Drawing.Color.Transparent;
            this.CheckUpdateBtn.BaseColor = System.Drawing.Color.DarkKhaki;
            this.CheckUpdateBtn.ControlState = MyCtrls.ControlState.Normal;
            this.CheckUpdateBtn.ForeColor = System.Drawing.Color.White;
            this.CheckUpdateBtn.Location = new System.Drawing.Point(1033, 754);
            this.CheckUpdateBtn.Name = "CheckUpdateBtn";
            this.CheckUpdateBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.CheckUpdateBtn.Size = new System.Drawing.Size(120, 37);
            this.CheckUpdateBtn.TabIndex = 67;
            this.CheckUpdateBtn.Text = "检查更新";
            this.CheckUpdateBtn.UseVisualStyleBackColor = false;
            this.CheckUpdateBtn.Click += new System.EventHandler(this.CheckUpdateBtn_Click);
            // 
            // DbManagerGb
            // 
            this.DbManagerGb.Controls.Add(this.RecoveryDbBtn);
            this.DbManagerGb.Controls.Add(this.label73);
            this.DbManagerGb.Controls.Add(this.BakupDbBtn);
            this.DbManagerGb.Controls.Add(this.SysCfgBakBtn);
            this.DbManagerGb.Controls.Add(this.SysCfgRestoreBtn);
            this.DbManagerGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.DbManagerGb.Location = new System.Drawing.Point(0, 330);
            this.DbManagerGb.Name = "DbManagerGb";
            this.DbManagerGb.Size = new System.Drawing.Size(1187, 127);
            this.DbManagerGb.TabIndex = 64;
            this.DbManagerGb.TabStop = false;
            this.DbManagerGb.Text = "数据库与系统配置操作";
            // 
            // RecoveryDbBtn
            // 
            this.RecoveryDbBtn.BackColor = System.Drawing.Color.Transparent;
            this.RecoveryDbBtn.BaseColor = System.Drawing.Color.Orange;
            this.RecoveryDbBtn.ControlState = MyCtrls.ControlState.Normal;
            this.RecoveryDbBtn.ForeColor = System.Drawing.Color.White;
            this.RecoveryDbBtn.Location = new System.Drawing.Point(144, 42);
            this.RecoveryDbBtn.Name = "RecoveryDbBtn";
            this.RecoveryDbBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.RecoveryDbBtn.Size = new System.Drawing.Size(120, 37);
            this.RecoveryDbBtn.TabIndex = 42;
            this.RecoveryDbBtn.Text = "数据库还原";
            this.RecoveryDbBtn.UseVisualStyleBackColor = false;
            this.RecoveryDbBtn.Click += new System.EventHandler(this.RecoveryDbBtn_Click);
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label73.Location = new System.Drawing.Point(7, 96);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(444, 20);
            this.label73.TabIndex = 63;
            this.label73.Text = "注：数据库与系统配置备份和还原操作方便更换电脑时一键还原！";
            // 
            // BakupDbBtn
            // 
            this.BakupDbBtn.BackColor = System.Drawing.Color.Transparent;
            this.BakupDbBtn.ControlState = MyCtrls.ControlState.Normal;
            this.BakupDbBtn.ForeColor = System.Drawing.Color.White;
            this.BakupDbBtn.Location = new System.Drawing.Point(20, 42);
            this.BakupDbBtn.Name = "BakupDbBtn";
            this.BakupDbBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.BakupDbBtn.Size = new System.Drawing.Size(120, 37);
            this.BakupDbBtn.TabIndex = 43;
            this.BakupDbBtn.Text = "数据库备份";
            this.BakupDbBtn.UseVisualStyleBackColor = false;
            this.BakupDbBtn.Click += new System.EventHandler(this.BakupDbBtn_Click);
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
            this.SysCfgBakBtn.Click += new System.EventHandler(this.SysCfgBakBtn_Click);
            // 
            // SysCfgRestoreBtn
            // 
            this.SysCfgRestoreBtn.BackColor = System.Drawing.Color.Transparent;
            this.SysCfgRestoreBtn.BaseColor = System.Drawing.Color.Orange;
            this.SysCfgRestoreBtn.ControlState = MyCtrls.ControlState.Normal;
            this.SysCfgRestoreBtn.ForeColor = System.Drawing.Color.White;
            this.SysCfgRestoreBtn.Location = new System.Drawing.Point(478, 40);
            this.SysCfgRestoreBtn.Name = "SysCfgRestoreBtn";
            this.SysCfgRestoreBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.SysCfgRestoreBtn.Size = new System.Drawing.Size(120, 37);
            this.SysCfgRestoreBtn.TabIndex = 61;
            this.SysCfgRestoreBtn.Text = "系统配置还原";
            this.SysCfgRestoreBtn.UseVisualStyleBackColor = false;
            this.SysCfgRestoreBtn.Click += new System.EventHandler(this.SysCfgRestoreBtn_Click);
            // 
            // AutoBatchQryCodeCfgGb
            // 
            this.AutoBatchQryCodeCfgGb.Controls.Add(this.BatchQryCodeAutoLoginCb);
            this.AutoBatchQryCodeCfgGb.Controls.Add(this.BatchQryCodeEnCb);
            this.AutoBatchQryCodeCfgGb.Controls.Add(this.BatchQryCodeCfgBtn);
            this.AutoBatchQryCodeCfgGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.AutoBatchQryCodeCfgGb.Location = new System.Drawing.Point(0, 225);
            this.AutoBatchQryCodeCfgGb.Name = "AutoBatchQryCodeCfgGb";
            this.AutoBatchQryCodeCfgGb.Size = new System.Drawing.Size(1187, 105);
            this.AutoBatchQryCodeCfgGb.TabIndex = 69;
            this.AutoBatchQryCodeCfgGb.TabStop = false;
            this.AutoBatchQryCodeCfgGb.Text = "批量智能编码设定";
            // 
            // BatchQryCodeAutoLoginCb
            // 
            this.BatchQryCodeAutoLoginCb.AutoSize = true;
            this.BatchQryCodeAutoLoginCb.Enabled = false;
            this.BatchQryCodeAutoLoginCb.Location = new System.Drawing.Point(14, 65);
            this.BatchQryCodeAutoLoginCb.Name = "BatchQryCodeAutoLoginCb";
            this.BatchQryCodeAutoLoginCb.Size = new System.Drawing.Size(286, 24);
            this.BatchQryCodeAutoLoginCb.TabIndex = 43;
            this.BatchQryCodeAutoLoginCb.Text = "软件打开时自动登录批量智能编码账号";
            this.BatchQryCodeAutoLoginCb.UseVisualStyleBackColor = true;
            this.BatchQryCodeAutoLoginCb.Click += new System.EventHandler(this.BatchQryCodeAutoLoginCb_Click);
            // 
            // BatchQryCodeEnCb
            // 
            this.BatchQryCodeEnCb.AutoSize = true;
            this.BatchQryCodeEnCb.Location = new System.Drawing.Point(14, 34);
            this.BatchQryCodeEnCb.Name = "BatchQryCodeEnCb";
            this.BatchQryCodeEnCb.Size = new System.Drawing.Size(181, 24);
            this.BatchQryCodeEnCb.TabIndex = 43;
            this.BatchQryCodeEnCb.Text = "开启批量智能编码功能";
            this.BatchQryCodeEnCb.UseVisualStyleBackColor = true;
            this.BatchQryCodeEnCb.Click += new System.EventHandler(this.BatchQryCodeEnCb_Click);
            // 
            // BatchQryCodeCfgBtn
            // 
            this.BatchQryCodeCfgBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BatchQryCodeCfgBtn.BackColor = System.Drawing.Color.Transparent;
            this.BatchQryCodeCfgBtn.ControlState = MyCtrls.ControlState.Normal;
            this.BatchQryCodeCfgBtn.Enabled = false;
            this.BatchQryCodeCfgBtn.ForeColor = System.Drawing.Color.White;
            this.BatchQryCodeCfgBtn.Location = new System.Drawing.Point(1059, 52);
            this.BatchQryCodeCfgBtn.Name = "BatchQryCodeCfgBtn";
            this.BatchQryCodeCfgBtn.RoundStyle = MyCtrls.RoundStyle.All;
            this.BatchQryCodeCfgBtn.Size = new System.Drawing.Size(120, 37);
            this.BatchQryCodeCfgBtn.TabIndex = 68;
            this.BatchQryCodeCfgBtn.Text = "账号设置";
            this.BatchQryCodeCfgBtn.UseVisualStyleBackColor = false;
            this.BatchQryCodeCfgBtn.Click += new System.EventHandler(this.BatchQryCodeCfgBtn_Click);
            // 
            // AutoSetProdCodeCfgGb
            // 
            this.AutoSetProdCodeCfgGb.BackColor = System.Drawing.Color.White;
            this.AutoSetProdCodeCfgGb.Controls.Add(this.GetCodeByGoodsTaxCodeTabCb);
            this.AutoSetProdCodeCfgGb.Controls.Add(this.AutoUpdateGoodsTaxCodeCb);
            this.AutoSetProdCodeCfgGb.Controls.Add(this.AutoSaveGoodsTaxCodeCb);
            this.AutoSetProdCodeCfgGb.Controls.Add(this.AutoSetProdCodeByProdNameCb);
            this.AutoSetProdCodeCfgGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.AutoSetProdCodeCfgGb.Location = new System.Drawing.Point(0, 70);
            this.AutoSetProdCodeCfgGb.Name = "AutoSetProdCodeCfgGb";
            this.AutoSetProdCodeCfgGb.Size = new System.Drawing.Size(1187, 155);
            this.AutoSetProdCodeCfgGb.TabIndex = 65;
            this.AutoSetProdCodeCfgGb.TabStop = false;
            this.AutoSetProdCodeCfgGb.Text = "自动匹配编码设定";
            // 
            // GetCodeByGoodsTaxCodeTabCb
            // 
            this.GetCodeByGoodsTaxCodeTabCb.AutoSize = true;
            this.GetCodeByGoodsTaxCodeTabCb.Location = new System.Drawing.Point(17, 64);
            this.GetCodeByGoodsTaxCodeTabCb.Name = "GetCodeByGoodsTaxCodeTabCb";
            this.GetCodeByGoodsTaxCodeTabCb.Size = new System.Drawing.Size(481, 24);
            this.GetCodeByGoodsTaxCodeTabCb.TabIndex = 43;
            this.GetCodeByGoodsTaxCodeTabCb.Text = "使用自定义商品编码库匹配失败时尝试使用税收分类编码表再次匹配";
            this.GetCodeByGoodsTaxCodeTabCb.UseVisualStyleBackColor = true;
            this.GetCodeByGoodsTaxCodeTabCb.Click += new System.EventHandler(this.GetCodeByGoodsTaxCodeTabCb_Click);
            // 
            // AutoUpdateGoodsTaxCodeCb
            // 
            this.AutoUpdateGoodsTaxCodeCb.AutoSize = true;
            this.AutoUpdateGoodsTaxCodeCb.Enabled = false;
            this.AutoUpdateGoodsTaxCodeCb.Location = new System.Drawing.Point(17, 120);
            this.AutoUpdateGoodsTaxCodeCb.Name = "AutoUpdateGoodsTaxCodeCb";
            this.AutoUpdateGoodsTaxCodeCb.Size = new System.Drawing.Size(391, 24);
            this.AutoUpdateGoodsTaxCodeCb.TabIndex = 43;
            this.AutoUpdateGoodsTaxCodeCb.Text = "自动保存商品编码时更新编码库中已经存在的商品编码";
            this.AutoUpdateGoodsTaxCodeCb.UseVisualStyleBackColor = true;
            this.AutoUpdateGoodsTaxCodeCb.Click += new System.EventHandler(this.AutoUpdateGoodsTaxCodeCb_Click);
            // 
            // AutoSaveGoodsTaxCodeCb
            // 
            this.AutoSaveGoodsTaxCodeCb.AutoSize = true;
            this.AutoSaveGoodsTaxCodeCb.Location = new System.Drawing.Point(17, 92);
            this.AutoSaveGoodsTaxCodeCb.Name = "AutoSaveGoodsTaxCodeCb";
            this.AutoSaveGoodsTaxCodeCb.Size = new System.Drawing.Size(286, 24);
            this.AutoSaveGoodsTaxCodeCb.TabIndex = 43;
            this.AutoSaveGoodsTaxCodeCb.Text = "生成发票文件时自动保存商品编码信息";
            this.AutoSaveGoodsTaxCodeCb.UseVisualStyleBackColor = true;
            this.AutoSaveGoodsTaxCodeCb.Click += new System.EventHandler(this.AutoSaveGoodsTaxCodeCb_Click);
            // 
            // AutoSetProdCodeByProdNameCb
            // 
            this.AutoSetProdCodeByProdNameCb.AutoSize = true;
            this.AutoSetProdCodeByProdNameCb.Location = new System.Drawing.Point(17, 36);
            this.AutoSetProdCodeByProdNameCb.Name = "AutoSetProdCodeByProdNameCb";
            this.AutoSetProdCodeByProdNameCb.Size = new System.Drawing.Size(451, 24);
            this.AutoSetProdCodeByProdNameCb.TabIndex = 43;
            this.AutoSetProdCodeByProdNameCb.Text = "使用商品名称和型号匹配失败编码失败时使用商品名称再次匹配";
            this.AutoSetProdCodeByProdNameCb.UseVisualStyleBackColor = true;
            this.AutoSetProdCodeByProdNameCb.Click += new System.EventHandler(this.AutoSetProdCodeByProdNameCb_Click);
            // 
            // AutoSaveBuyerInfoSetGb
            // 
            this.AutoSaveBuyerInfoSetGb.BackColor = System.Drawing.Color.White;
            this.AutoSaveBuyerInfoSetGb.Controls.Add(this.AutoSaveBuyerInfoCb);
            this.AutoSaveBuyerInfoSetGb.Dock = System.Windows.Forms.DockStyle.Top;
            this.AutoSaveBuyerInfoSetGb.Location = new System.Drawing.Point(0, 0);
            this.AutoSaveBuyerInfoSetGb.Name = "AutoSaveBuyerInfoSetGb";
            this.AutoSaveBuyerInfoSetGb.Size = new System.Drawing.Size(1187, 70);
            this.AutoSaveBuyerInfoSetGb.TabIndex = 66;
            this.AutoSaveBuyerInfoSetGb.TabStop = false;
            this.AutoSaveBuyerInfoSetGb.Text = "客户编码自动保存设定";
            // 
            // AutoSaveBuyerInfoCb
            // 
            this.AutoSaveBuyerInfoCb.AutoSize = true;
            this.AutoSaveBuyerInfoCb.Location = new System.Drawing.Point(17, 32);
            this.AutoSaveBuyerInfoCb.Name = "AutoSaveBuyerInfoCb";
            this.AutoSaveBuyerInfoCb.Size = new System.Drawing.Size(346, 24);
            this.AutoSaveBuyerInfoCb.TabIndex = 43;
            this.AutoSaveBuyerInfoCb.Text = "生成发票文件时自动保存首页填写的购买方信息\r\n";
            this.AutoSaveBuyerInfoCb.UseVisualStyleBackColor = true;
            this.AutoSaveBuyerInfoCb.Click += new System.EventHandler(this.AutoSaveBuyerInfoCb_Click);
            // 
            // helpPage
            // 
            this.helpPage.BackColor = System.Drawing.Color.White;
            this.helpPage.Controls.Add(this.panel10);
            this.helpPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.helpPage.Location = new System.Drawing.Point(4, 34);
            this.helpPage.Margin = new System.Windows.Forms.Padding(2);
            this.helpPage.Name = "helpPage";
            this.helpPage.Size = new System.Drawing.Size(1187, 808);
            this.helpPage.TabIndex = 7;
            this.helpPage.Text = "关 于 ";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.Controls.Add(this.panel16);
            this.panel10.Controls.Add(this.panel4);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Margin = new System.Windows.Forms.Padding(2);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1187, 808);
            this.panel10.TabIndex = 0;
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.groupBox3);
            this.panel16.Controls.Add(this.groupBox2);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel16.Location = new System.Drawing.Point(0, 413);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(1187, 395);
            this.panel16.TabIndex = 113;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pictureBox1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(535, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(652, 395);
            this.groupBox3.TabIndex = 114;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "操作流程示意图";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Padding = new System.Windows.Forms.Padding(5, 10, 5, 20);
            this.pictureBox1.Size = new System.Drawing.Size(646, 369);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 113;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.QQ2Pb);
            this.groupBox2.Controls.Add(this.label54);
            this.groupBox2.Controls.Add(this.wxgzh_pb);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.label75);
            this.groupBox2.Controls.Add(this.linkLabel2);
            this.groupBox2.Controls.Add(this.label68);
            this.groupBox2.Controls.Add(this.pictureBox3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(535, 395);
            this.groupBox2.TabIndex = 109;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "联系我们";
            // 
            // QQ2Pb
            // 
            this.QQ2Pb.BackColor = System.Drawing.Color.Transparent;
            this.QQ2Pb.Image = ((System.Drawing.Image)(EleInvoiceListHelper.Properties.Resources.QQ_chat));
            this.QQ2Pb.Location = new System.Drawing.Point(95, 42);
            this.QQ2Pb.Name = "QQ2Pb";
            this.QQ2Pb.Size = new System.Drawing.Size(72, 23);
            this.QQ2Pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.QQ2Pb.TabIndex = 110;
            this.QQ2Pb.TabStop = false;
            this.QQ2Pb.Click += new System.EventHandler(this.QQ2Pb_Click);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label54.ForeColor = System.Drawing.Color.DimGray;
            this.label54.Location = new System.Drawing.Point(214, 239);
            this.label54.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(174, 40);
            this.label54.TabIndex = 109;
            this.label54.Text = "扫码关注飞鱼软件公众号\r\n  查阅软件操作说明文档";
            // 
            // wxgzh_pb
            // 
            this.wxgzh_pb.Image = ((System.Drawing.Image)(resources.GetObject("wxgzh_pb.Image")));
            this.wxgzh_pb.Location = new System.Drawing.Point(245, 124);
            this.wxgzh_pb.Margin = new System.Windows.Forms.Padding(0);
            this.wxgzh_pb.Name = "wxgzh_pb";
            this.wxgzh_pb.Size = new System.Drawing.Size(108, 108);
            this.wxgzh_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.wxgzh_pb.TabIndex = 108;
            this.wxgzh_pb.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(21, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(133, 20);
            this.label6.TabIndex = 14;
            this.label6.Text = "最新版本软件下载:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(21, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 20);
            this.label10.TabIndex = 15;
            this.label10.Text = "QQ服务:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("微软雅黑", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label27.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label27.Location = new System.Drawing.Point(111, 332);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(144, 19);
            this.label27.TabIndex = 107;
            this.label27.Text = "化繁为简、快捷高效";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Font = new System.Drawing.Font("微软雅黑", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label75.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.label75.Location = new System.Drawing.Point(142, 305);
            this.label75.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(69, 19);
            this.label75.TabIndex = 107;
            this.label75.Text = "pelralio";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel2.Location = new System.Drawing.Point(161, 83);
            this.linkLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(156, 20);
            this.linkLabel2.TabIndex = 13;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "www.invoice-tool.example/new";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            this.linkLabel2.MouseEnter += new System.EventHandler(this.linkLabel_MouseEnter);
            this.linkLabel2.MouseLeave += new System.EventHandler(this.linkLabel_MouseLeave);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label68.ForeColor = System.Drawing.Color.DimGray;
            this.label68.Location = new System.Drawing.Point(25, 239);
            this.label68.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(99, 40);
            this.label68.TabIndex = 106;
            this.label68.Text = "  微信扫一扫\r\n联系服务人员";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(23, 128);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(100, 100);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 3;
            this.pictureBox3.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.groupBox5);
            this.panel4.Controls.Add(this.groupBox6);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1187, 413);
            this.panel4.TabIndex = 114;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.flowLayoutPanel1);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(535, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(652, 413);
            this.groupBox5.TabIndex = 109;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "飞鱼软件系列";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.richTextBox4);
            this.flowLayoutPanel1.Controls.Add(this.panel15);
            this.flowLayoutPanel1.Controls.Add(this.richTextBox3);
            this.flowLayoutPanel1.Controls.Add(this.panel7);
            this.flowLayoutPanel1.Controls.Add(this.richTextBox2);
            this.flowLayoutPanel1.Controls.Add(this.panel5);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 23);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(646, 387);
            this.flowLayoutPanel1.TabIndex = 111;
            // 
            // richTextBox4
            // 
            this.richTextBox4.BackColor = System.Drawing.Color.White;
            this.richTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTextBox4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.richTextBox4.Location = new System.Drawing.Point(0, 292);
            this.richTextBox4.Name = "richTextBox4";
            this.richTextBox4.ReadOnly = true;
            this.richTextBox4.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox4.Size = new System.Drawing.Size(646, 90);
            this.richTextBox4.TabIndex = 112;
            this.richTextBox4.Text = "是一款专门处理ETC电子发票的工具，批量提取PDF格式ETC电子发票内容，导出Excel报表，方便认证勾选平台进行批量勾选；支持批量ETC电子发票打印；支持批量更改ETC电子发票文件名" +
    "称（可根据车牌号、发票号码等）。";
            // 
            // panel15
            // 
            this.panel15.AutoSize = true;
            this.panel15.Controls.Add(this.linkLabel3);
            this.panel15.Controls.Add(this.label13);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Location = new System.Drawing.Point(0, 272);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(646, 20);
            this.panel15.TabIndex = 112;
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel3.Location = new System.Drawing.Point(141, 0);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(159, 20);
            this.linkLabel3.TabIndex = 108;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "点击进入网站了解详情";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label13.ForeColor = System.Drawing.Color.IndianRed;
            this.label13.Location = new System.Drawing.Point(0, 0);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(141, 20);
            this.label13.TabIndex = 107;
            this.label13.Text = "ETC电子发票助手：";
            // 
            // richTextBox3
            // 
            this.richTextBox3.BackColor = System.Drawing.Color.White;
            this.richTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTextBox3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.richTextBox3.Location = new System.Drawing.Point(0, 180);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.ReadOnly = true;
            this.richTextBox3.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox3.Size = new System.Drawing.Size(646, 92);
            this.richTextBox3.TabIndex = 111;
            this.richTextBox3.Text = "是一款发票管理系统软件，该系统集成防止电子发票重复报销、防伪在线查验、报销数据分析等多种功能，支持增值税发票和区块链电子发票等多种发票；支持扫码枪扫码快速录入、读" +
    "取PDF方式录入、手工录入、真伪查验录入等多种方式；支持发票在线真伪查验等功能。";
            // 
            // panel7
            // 
            this.panel7.AutoSize = true;
            this.panel7.Controls.Add(this.linkLabel4);
            this.panel7.Controls.Add(this.label18);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 160);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(646, 20);
            this.panel7.TabIndex = 111;
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel4.Location = new System.Drawing.Point(169, 0);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(159, 20);
            this.linkLabel4.TabIndex = 108;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "点击进入网站了解详情";
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Dock = System.Windows.Forms.DockStyle.Left;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label18.ForeColor = System.Drawing.Color.IndianRed;
            this.label18.Location = new System.Drawing.Point(0, 0);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(169, 20);
            this.label18.TabIndex = 107;
            this.label18.Text = "电子发票台账(专业版)：";
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = System.Drawing.Color.White;
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTextBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.richTextBox2.Location = new System.Drawing.Point(0, 20);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox2.Size = new System.Drawing.Size(646, 140);
            this.richTextBox2.TabIndex = 111;
            this.richTextBox2.Text = "飞鱼开票助手分为：基础版、进阶版、多合一版本（即本软件）和批量开票版本。\n① 基础版单次只处理一个购方的开票清单，不支持电子发票，软件功能相对单一；\n② 批量开票版本单次可以处" +
    "理多个购方的多份发票，支持普票专票和电子发票；\n③ 进阶版除不支持电子发票功能外其他功能同多合一版本；\n④ 多合一版本支持增值税普票、专票、电子发票，支持多种分票模式，功能最" +
    "完善。";
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.Controls.Add(this.linkLabel1);
            this.panel5.Controls.Add(this.label17);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(646, 20);
            this.panel5.TabIndex = 113;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel1.Location = new System.Drawing.Point(114, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(159, 20);
            this.linkLabel1.TabIndex = 108;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "点击进入网站了解详情";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Dock = System.Windows.Forms.DockStyle.Left;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label17.ForeColor = System.Drawing.Color.IndianRed;
            this.label17.Location = new System.Drawing.Point(0, 0);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(114, 20);
            this.label17.TabIndex = 107;
            this.label17.Text = "zenravik：";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.richTextBox1);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox6.Location = new System.Drawing.Point(0, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(535, 413);
            this.groupBox6.TabIndex = 113;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "软件说明";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.richTextBox1.Location = new System.Drawing.Point(3, 23);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(529, 387);
            this.richTextBox1.TabIndex = 112;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.White;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CurVerDisp_tssl,
            this.toolStripStatusLabel2,
            this.OpTipsLabTssl,
            this.ProcSetpTspb,
            this.toolStripStatusLabel3,
            this.UserProdCodeOpTips,
            this.CurLoginUserEmailTssl});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 846);
        }

    }
}
