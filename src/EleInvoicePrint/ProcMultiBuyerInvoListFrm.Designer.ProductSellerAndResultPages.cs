/*
 * Sets layout, styling and event handlers for the product tax code, seller, issuance query and
 * about page controls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Drawing;


namespace EleInvoicePrint
{
    public partial class ProcMultiBuyerInvoListFrm : Form
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcMultiBuyerInvoListFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle127 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle128 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle129 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle130 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle131 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle132 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle133 = new System.Windows.Forms.DataGridViewCellStyle();

            this.ProdTaxCodeImpTipsLab.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProdTaxCodeImpTipsLab.ForeColor = System.Drawing.Color.SkyBlue;
            this.ProdTaxCodeImpTipsLab.Location = new System.Drawing.Point(417, 399);
            this.ProdTaxCodeImpTipsLab.Name = "ProdTaxCodeImpTipsLab";
            this.ProdTaxCodeImpTipsLab.Size = new System.Drawing.Size(401, 20);
            this.ProdTaxCodeImpTipsLab.TabIndex = 27;
            this.ProdTaxCodeImpTipsLab.Text = "将客户编码文件（txt、xml、xls、xlsx）拖到这里自动导入";

            this.ProdTaxCodeOpTipsLab.AutoSize = true;
            this.ProdTaxCodeOpTipsLab.Font = new System.Drawing.Font("微软雅黑 Light", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProdTaxCodeOpTipsLab.ForeColor = System.Drawing.Color.DarkGray;
            this.ProdTaxCodeOpTipsLab.Location = new System.Drawing.Point(517, 365);
            this.ProdTaxCodeOpTipsLab.Name = "ProdTaxCodeOpTipsLab";
            this.ProdTaxCodeOpTipsLab.Size = new System.Drawing.Size(234, 20);
            this.ProdTaxCodeOpTipsLab.TabIndex = 26;
            this.ProdTaxCodeOpTipsLab.Text = "查询后单击鼠标右键选择更多功能";

            this.ProdCodeDgvCb.BackColor = System.Drawing.Color.White;
            this.ProdCodeDgvCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProdCodeDgvCb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ProdCodeDgvCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProdCodeDgvCb.FormattingEnabled = true;
            this.ProdCodeDgvCb.Items.AddRange(new object[] { "", "Y", "N" });
            this.ProdCodeDgvCb.Location = new System.Drawing.Point(8, 117);
            this.ProdCodeDgvCb.Name = "ProdCodeDgvCb";
            this.ProdCodeDgvCb.Size = new System.Drawing.Size(116, 23);
            this.ProdCodeDgvCb.TabIndex = 25;
            this.ProdCodeDgvCb.Visible = false;
            this.ProdCodeDgvCb.DropDownClosed += new System.EventHandler(this.ProdCodeDgvCb_SelectionChangeCommitted);
            this.ProdCodeDgvCb.Leave += new System.EventHandler(this.ProdCodeDgvCb_Leave);

            this.ProdTaxCodeDgv.AllowUserToAddRows = false;
            this.ProdTaxCodeDgv.AllowUserToDeleteRows = false;
            this.ProdTaxCodeDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.ProdTaxCodeDgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.ProdTaxCodeDgv.BackgroundColor = System.Drawing.Color.White;
            this.ProdTaxCodeDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle127.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle127.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle127.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle127.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle127.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle127.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle127.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ProdTaxCodeDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle127;
            this.ProdTaxCodeDgv.ColumnHeadersHeight = 30;
            this.ProdTaxCodeDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle128.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle128.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle128.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle128.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle128.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle128.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle128.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ProdTaxCodeDgv.DefaultCellStyle = dataGridViewCellStyle128;
            this.ProdTaxCodeDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProdTaxCodeDgv.EnableHeadersVisualStyles = false;
            this.ProdTaxCodeDgv.Location = new System.Drawing.Point(0, 100);
            this.ProdTaxCodeDgv.Margin = new System.Windows.Forms.Padding(2);
            this.ProdTaxCodeDgv.Name = "ProdTaxCodeDgv";
            this.ProdTaxCodeDgv.RowTemplate.Height = 27;
            this.ProdTaxCodeDgv.Size = new System.Drawing.Size(1230, 656);
            this.ProdTaxCodeDgv.TabIndex = 21;
            this.ProdTaxCodeDgv.DataSourceChanged += new System.EventHandler(this.ProdTaxCodeDgv_DataSourceChanged);
            this.ProdTaxCodeDgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ProdTaxCodeDgv_CellBeginEdit);
            this.ProdTaxCodeDgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProdTaxCodeDgv_CellEndEdit);
            this.ProdTaxCodeDgv.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ProdTaxCodeDgv_CellFormatting);
            this.ProdTaxCodeDgv.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.ProdTaxCodeDgv_EditingControlShowing);
            this.ProdTaxCodeDgv.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.ProdTaxCodeDgv_RowContextMenuStripNeeded);
            this.ProdTaxCodeDgv.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.ProdTaxCodeDgv_RowStateChanged);
            this.ProdTaxCodeDgv.SelectionChanged += new System.EventHandler(this.ProdTaxCodeDgv_SelectionChanged);
            this.ProdTaxCodeDgv.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProdTaxCodeDgv_DragDrop);
            this.ProdTaxCodeDgv.DragEnter += new System.Windows.Forms.DragEventHandler(this.ProdTaxCodeDgv_DragEnter);
            this.ProdTaxCodeDgv.DragLeave += new System.EventHandler(this.ProdTaxCodeDgv_DragLeave);

            this.QryInvoResDispDgvOpPanel.BackColor = System.Drawing.Color.WhiteSmoke;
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
            this.QryInvoResDispDgvOpPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.QryInvoResDispDgvOpPanel.Location = new System.Drawing.Point(0, 756);
            this.QryInvoResDispDgvOpPanel.Name = "QryInvoResDispDgvOpPanel";
            this.QryInvoResDispDgvOpPanel.Size = new System.Drawing.Size(1230, 25);
            this.QryInvoResDispDgvOpPanel.TabIndex = 24;
            this.QryInvoResDispDgvOpPanel.Visible = false;

            this.NextPageLk.AutoSize = true;
            this.NextPageLk.Dock = System.Windows.Forms.DockStyle.Left;
            this.NextPageLk.Location = new System.Drawing.Point(571, 0);
            this.NextPageLk.Name = "NextPageLk";
            this.NextPageLk.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.NextPageLk.Size = new System.Drawing.Size(54, 24);
            this.NextPageLk.TabIndex = 16;
            this.NextPageLk.TabStop = true;
            this.NextPageLk.Text = "下一页";
            this.NextPageLk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.NextPageLk_LinkClicked);

            this.PrevPageLk.AutoSize = true;
            this.PrevPageLk.Dock = System.Windows.Forms.DockStyle.Left;
            this.PrevPageLk.Location = new System.Drawing.Point(517, 0);
            this.PrevPageLk.Name = "PrevPageLk";
            this.PrevPageLk.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.PrevPageLk.Size = new System.Drawing.Size(54, 24);
            this.PrevPageLk.TabIndex = 16;
            this.PrevPageLk.TabStop = true;
            this.PrevPageLk.Text = "上一页";
            this.PrevPageLk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PrevPageLk_LinkClicked);

            this.HomePageLk.AutoSize = true;
            this.HomePageLk.Dock = System.Windows.Forms.DockStyle.Left;
            this.HomePageLk.LinkColor = System.Drawing.Color.Blue;
            this.HomePageLk.Location = new System.Drawing.Point(478, 0);
            this.HomePageLk.Name = "HomePageLk";
            this.HomePageLk.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.HomePageLk.Size = new System.Drawing.Size(39, 24);
            this.HomePageLk.TabIndex = 16;
            this.HomePageLk.TabStop = true;
            this.HomePageLk.Text = "首页";
            this.HomePageLk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HomePageLk_LinkClicked);

            this.NullLab2.AutoSize = true;
            this.NullLab2.Dock = System.Windows.Forms.DockStyle.Left;
            this.NullLab2.Location = new System.Drawing.Point(453, 0);
            this.NullLab2.Name = "NullLab2";
            this.NullLab2.Size = new System.Drawing.Size(25, 20);
            this.NullLab2.TabIndex = 22;
            this.NullLab2.Text = "    ";

            this.TotalInvoRecCntLab.AutoSize = true;
            this.TotalInvoRecCntLab.Dock = System.Windows.Forms.DockStyle.Left;
            this.TotalInvoRecCntLab.Location = new System.Drawing.Point(362, 0);
            this.TotalInvoRecCntLab.Name = "TotalInvoRecCntLab";
            this.TotalInvoRecCntLab.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.TotalInvoRecCntLab.Size = new System.Drawing.Size(91, 24);
            this.TotalInvoRecCntLab.TabIndex = 19;
            this.TotalInvoRecCntLab.Text = "共计*条记录";

            this.NullLab1.AutoSize = true;
            this.NullLab1.Dock = System.Windows.Forms.DockStyle.Left;
            this.NullLab1.Location = new System.Drawing.Point(337, 0);
            this.NullLab1.Name = "NullLab1";
            this.NullLab1.Size = new System.Drawing.Size(25, 20);
            this.NullLab1.TabIndex = 21;
            this.NullLab1.Text = "    ";

            this.TotalInvoRecPagesLab.AutoSize = true;
            this.TotalInvoRecPagesLab.Dock = System.Windows.Forms.DockStyle.Left;
            this.TotalInvoRecPagesLab.Location = new System.Drawing.Point(261, 0);
            this.TotalInvoRecPagesLab.Name = "TotalInvoRecPagesLab";
            this.TotalInvoRecPagesLab.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.TotalInvoRecPagesLab.Size = new System.Drawing.Size(76, 24);
            this.TotalInvoRecPagesLab.TabIndex = 19;
            this.TotalInvoRecPagesLab.Text = "页，共*页";

            this.CurPageIndexCb.BackColor = System.Drawing.Color.White;
            this.CurPageIndexCb.Dock = System.Windows.Forms.DockStyle.Left;
            this.CurPageIndexCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CurPageIndexCb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CurPageIndexCb.Font = new System.Drawing.Font("宋体", 8F);
            this.CurPageIndexCb.FormattingEnabled = true;
            this.CurPageIndexCb.Location = new System.Drawing.Point(189, 0);
            this.CurPageIndexCb.Name = "CurPageIndexCb";
            this.CurPageIndexCb.Size = new System.Drawing.Size(72, 21);
            this.CurPageIndexCb.TabIndex = 20;
            this.CurPageIndexCb.SelectionChangeCommitted += new System.EventHandler(this.CurPageIndexCb_SelectionChangeCommitted);

            this.label84.AutoSize = true;
            this.label84.Dock = System.Windows.Forms.DockStyle.Left;
            this.label84.Location = new System.Drawing.Point(145, 0);
            this.label84.Name = "label84";
            this.label84.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.label84.Size = new System.Drawing.Size(44, 24);
            this.label84.TabIndex = 19;
            this.label84.Text = "     第";

            this.DispRecCntPerPageCb.Dock = System.Windows.Forms.DockStyle.Left;
            this.DispRecCntPerPageCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DispRecCntPerPageCb.Font = new System.Drawing.Font("宋体", 8F);
            this.DispRecCntPerPageCb.FormattingEnabled = true;
            this.DispRecCntPerPageCb.Items.AddRange(new object[] { "30", "50", "70", "100", "150", "200", "300", "500", "1000", "3000", "5000" });
            this.DispRecCntPerPageCb.Location = new System.Drawing.Point(73, 0);
            this.DispRecCntPerPageCb.Name = "DispRecCntPerPageCb";
            this.DispRecCntPerPageCb.Size = new System.Drawing.Size(72, 21);
            this.DispRecCntPerPageCb.TabIndex = 20;
            this.DispRecCntPerPageCb.SelectionChangeCommitted += new System.EventHandler(this.DispRecCntPerPageCb_SelectionChangeCommitted);

            this.label85.AutoSize = true;
            this.label85.Dock = System.Windows.Forms.DockStyle.Left;
            this.label85.Location = new System.Drawing.Point(0, 0);
            this.label85.Name = "label85";
            this.label85.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.label85.Size = new System.Drawing.Size(73, 24);
            this.label85.TabIndex = 19;
            this.label85.Text = "每页条数:";

            //商品编码Header
            this.GoodsTaxCodeHeaderPanel.BackColor = System.Drawing.Color.White;
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.bmglSlvCb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.SpxxLsllxComb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.label80);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.OverWriteRepeateProdCb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.BmglTaxClassNameTb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.label47);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.DelAllProdCodeBtn);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.ClearProdTaxCodeQryRes);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.AddProdTaxCodeBtn);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.QryProdTaxCodeBtn);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.SpxxSfsyyhzcComb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.SpxxYhzclxCb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.button56);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.ImportProdsCodeBtn);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.bmgl_spgg_tb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.label3);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.label79);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.label62);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.label30);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.bmgl_spbm_tb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.label82);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.bmgl_spmc_tb);
            this.GoodsTaxCodeHeaderPanel.Controls.Add(this.label83);
            this.GoodsTaxCodeHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.GoodsTaxCodeHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.GoodsTaxCodeHeaderPanel.Name = "GoodsTaxCodeHeaderPanel";
            this.GoodsTaxCodeHeaderPanel.Size = new System.Drawing.Size(1230, 100);
            this.GoodsTaxCodeHeaderPanel.TabIndex = 20;
            // 
            // bmglSlvCb
            // 
            this.bmglSlvCb.BackColor = System.Drawing.Color.White;
            this.bmglSlvCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmglSlvCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bmglSlvCb.FormattingEnabled = true;
            this.bmglSlvCb.Items.AddRange(new object[] {
            "",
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
            this.bmglSlvCb.Location = new System.Drawing.Point(86, 70);
            this.bmglSlvCb.Name = "bmglSlvCb";
            this.bmglSlvCb.Size = new System.Drawing.Size(80, 23);
            this.bmglSlvCb.TabIndex = 56;
            // 
            // SpxxLsllxComb
            // 
            this.SpxxLsllxComb.BackColor = System.Drawing.Color.White;
            this.SpxxLsllxComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SpxxLsllxComb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SpxxLsllxComb.FormattingEnabled = true;
            this.SpxxLsllxComb.Items.AddRange(new object[] {
            "",
            "正常税率",
            "免税",
            "不征税",
            "普通零税率"});
            this.SpxxLsllxComb.Location = new System.Drawing.Point(279, 70);
            this.SpxxLsllxComb.Name = "SpxxLsllxComb";
            this.SpxxLsllxComb.Size = new System.Drawing.Size(121, 23);
            this.SpxxLsllxComb.TabIndex = 55;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(185, 71);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(88, 20);
            this.label80.TabIndex = 54;
            this.label80.Text = "零税率类型:";
            // 
            // OverWriteRepeateProdCb
            // 
            this.OverWriteRepeateProdCb.AutoSize = true;
            this.OverWriteRepeateProdCb.Location = new System.Drawing.Point(873, 74);
            this.OverWriteRepeateProdCb.Name = "OverWriteRepeateProdCb";
            this.OverWriteRepeateProdCb.Size = new System.Drawing.Size(256, 24);
            this.OverWriteRepeateProdCb.TabIndex = 21;
            this.OverWriteRepeateProdCb.Text = "导入时自动覆盖已存在的商品信息";
            this.OverWriteRepeateProdCb.UseVisualStyleBackColor = true;
            // 
            // BmglTaxClassNameTb
            // 
            this.BmglTaxClassNameTb.BackColor = System.Drawing.Color.White;
            this.BmglTaxClassNameTb.Font = new System.Drawing.Font("宋体", 9F);
            this.BmglTaxClassNameTb.Location = new System.Drawing.Point(630, 9);
            this.BmglTaxClassNameTb.Margin = new System.Windows.Forms.Padding(2);
            this.BmglTaxClassNameTb.Name = "BmglTaxClassNameTb";
            this.BmglTaxClassNameTb.Size = new System.Drawing.Size(289, 25);
            this.BmglTaxClassNameTb.TabIndex = 19;
            this.BmglTaxClassNameTb.TextChanged += new System.EventHandler(this.BmglTaxClassNameTb_TextChanged);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(521, 11);
            this.label47.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(103, 20);
            this.label47.TabIndex = 20;
            this.label47.Text = "税收分类简称:";
            // 
            // SpxxSfsyyhzcComb
            this.SpxxSfsyyhzcComb.BackColor = System.Drawing.Color.White;
            this.SpxxSfsyyhzcComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SpxxSfsyyhzcComb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SpxxSfsyyhzcComb.FormattingEnabled = true;
            this.SpxxSfsyyhzcComb.Items.AddRange(new object[] { "", "是", "否" });
            this.SpxxSfsyyhzcComb.Location = new System.Drawing.Point(526, 70);
            this.SpxxSfsyyhzcComb.Name = "SpxxSfsyyhzcComb";
            this.SpxxSfsyyhzcComb.Size = new System.Drawing.Size(63, 23);
            this.SpxxSfsyyhzcComb.TabIndex = 13;
            this.SpxxSfsyyhzcComb.SelectionChangeCommitted += new System.EventHandler(this.SpxxSfsyyhzcComb_SelectionChangeCommitted);
            // 
            // SpxxYhzclxCb
            // 
            this.SpxxYhzclxCb.BackColor = System.Drawing.Color.White;
            this.SpxxYhzclxCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SpxxYhzclxCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SpxxYhzclxCb.FormattingEnabled = true;
            this.SpxxYhzclxCb.Items.AddRange(new object[] { "", "免税", "不征税" });
            this.SpxxYhzclxCb.Location = new System.Drawing.Point(720, 70);
            this.SpxxYhzclxCb.Name = "SpxxYhzclxCb";
            this.SpxxYhzclxCb.Size = new System.Drawing.Size(123, 23);
            this.SpxxYhzclxCb.TabIndex = 13;
            // 
            // bmgl_spgg_tb
            // 
            this.bmgl_spgg_tb.BackColor = System.Drawing.Color.White;
            this.bmgl_spgg_tb.Font = new System.Drawing.Font("宋体", 9f);
            this.bmgl_spgg_tb.Location = new System.Drawing.Point(86, 37);
            this.bmgl_spgg_tb.Margin = new System.Windows.Forms.Padding(2);
            this.bmgl_spgg_tb.Name = "bmgl_spgg_tb";
            this.bmgl_spgg_tb.Size = new System.Drawing.Size(411, 25);
            this.bmgl_spgg_tb.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 39);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 20);
            this.label3.TabIndex = 12;
            this.label3.Text = "商品规格:";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(417, 71);
            this.label79.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(103, 20);
            this.label79.TabIndex = 12;
            this.label79.Text = "享受优惠政策:";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(612, 71);
            this.label62.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(103, 20);
            this.label62.TabIndex = 12;
            this.label62.Text = "优惠政策类型:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(34, 71);
            this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(43, 20);
            this.label30.TabIndex = 12;
            this.label30.Text = "税率:";
            // 
            // bmgl_spbm_tb
            // 
            this.bmgl_spbm_tb.BackColor = System.Drawing.Color.White;
            this.bmgl_spbm_tb.Font = new System.Drawing.Font("宋体", 9f);
            this.bmgl_spbm_tb.Location = new System.Drawing.Point(630, 37);
            this.bmgl_spbm_tb.Margin = new System.Windows.Forms.Padding(2);
            this.bmgl_spbm_tb.Name = "bmgl_spbm_tb";
            this.bmgl_spbm_tb.Size = new System.Drawing.Size(289, 25);
            this.bmgl_spbm_tb.TabIndex = 2;
            this.bmgl_spbm_tb.TextChanged += new System.EventHandler(this.bmgl_spbm_tb_TextChanged);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(551, 39);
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
            this.bmgl_spmc_tb.Location = new System.Drawing.Point(86, 9);
            this.bmgl_spmc_tb.Margin = new System.Windows.Forms.Padding(2);
            this.bmgl_spmc_tb.Name = "bmgl_spmc_tb";
            this.bmgl_spmc_tb.Size = new System.Drawing.Size(411, 25);
            this.bmgl_spmc_tb.TabIndex = 0;
            this.bmgl_spmc_tb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bmgl_spmc_tb_KeyDown);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(8, 11);
            this.label83.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(73, 20);
            this.label83.TabIndex = 12;
            this.label83.Text = "商品名称:";

            //开票方信息
            this.SellerInfoPage.BackColor = System.Drawing.Color.White;
            this.SellerInfoPage.Controls.Add(this.SellerInfoDgv);
            this.SellerInfoPage.Controls.Add(this.panel7);
            this.SellerInfoPage.Location = new System.Drawing.Point(4, 34);
            this.SellerInfoPage.Name = "SellerInfoPage";
            this.SellerInfoPage.Size = new System.Drawing.Size(1230, 781);
            this.SellerInfoPage.TabIndex = 14;
            this.SellerInfoPage.Text = "开票方信息 ";

            this.SellerInfoDgv.AllowUserToAddRows = false;
            this.SellerInfoDgv.AllowUserToDeleteRows = false;
            this.SellerInfoDgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.SellerInfoDgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.SellerInfoDgv.BackgroundColor = System.Drawing.Color.White;
            this.SellerInfoDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle129.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle129.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle129.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle129.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle129.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle129.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle129.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SellerInfoDgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle129;
            this.SellerInfoDgv.ColumnHeadersHeight = 30;
            this.SellerInfoDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle130.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle130.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle130.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle130.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle130.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle130.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle130.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SellerInfoDgv.DefaultCellStyle = dataGridViewCellStyle130;
            this.SellerInfoDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SellerInfoDgv.EnableHeadersVisualStyles = false;
            this.SellerInfoDgv.Location = new System.Drawing.Point(0, 101);
            this.SellerInfoDgv.Margin = new System.Windows.Forms.Padding(2);
            this.SellerInfoDgv.Name = "SellerInfoDgv";
            this.SellerInfoDgv.RowTemplate.Height = 27;
            this.SellerInfoDgv.Size = new System.Drawing.Size(1230, 680);
            this.SellerInfoDgv.TabIndex = 21;
            this.SellerInfoDgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.SellerInfoDgv_CellBeginEdit);
            this.SellerInfoDgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.SellerInfoDgv_CellEndEdit);
            this.SellerInfoDgv.RowContextMenuStripNeeded += new System.Windows.Forms.DataGridViewRowContextMenuStripNeededEventHandler(this.SellerInfoDgv_RowContextMenuStripNeeded);
            this.SellerInfoDgv.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.SellerInfoDgv_RowStateChanged);

            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Controls.Add(this.label81);
            this.panel7.Controls.Add(this.XsfFpxeValTb);
            this.panel7.Controls.Add(this.XsfFpXeMcCb);
            this.panel7.Controls.Add(this.label9);
            this.panel7.Controls.Add(this.QrySellerInfoBtn);
            this.panel7.Controls.Add(this.xsfdzdhTb);
            this.panel7.Controls.Add(this.label49);
            this.panel7.Controls.Add(this.xsfyhzhTb);
            this.panel7.Controls.Add(this.label50);
            this.panel7.Controls.Add(this.xsffhrTb);
            this.panel7.Controls.Add(this.label67);
            this.panel7.Controls.Add(this.xsfskrTb);
            this.panel7.Controls.Add(this.label66);
            this.panel7.Controls.Add(this.xsfkprTb);
            this.panel7.Controls.Add(this.label65);
            this.panel7.Controls.Add(this.xsfshTb);
            this.panel7.Controls.Add(this.label51);
            this.panel7.Controls.Add(this.xsfmcTb);
            this.panel7.Controls.Add(this.label64);
            this.panel7.Controls.Add(this.OutputSellerInfoBtn);
            this.panel7.Controls.Add(this.ImportSellerInfoBtn);
            this.panel7.Controls.Add(this.DelSellerInfoBtn);
            this.panel7.Controls.Add(this.ClearSellerQryResBtn);
            this.panel7.Controls.Add(this.AddSellerInfoBtn);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1230, 101);
            this.panel7.TabIndex = 20;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label81.ForeColor = System.Drawing.Color.Crimson;
            this.label81.Location = new System.Drawing.Point(867, 69);
            this.label81.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(64, 20);
            this.label81.TabIndex = 54;
            this.label81.Text = "(不含税)";
            // 
            // XsfFpxeValTb
            // 
            this.XsfFpxeValTb.BackColor = System.Drawing.Color.White;
            this.XsfFpxeValTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.XsfFpxeValTb.Location = new System.Drawing.Point(751, 67);
            this.XsfFpxeValTb.Name = "XsfFpxeValTb";
            this.XsfFpxeValTb.Size = new System.Drawing.Size(113, 25);
            this.XsfFpxeValTb.TabIndex = 51;
            // 
            // XsfFpXeMcCb
            // 
            this.XsfFpXeMcCb.BackColor = System.Drawing.Color.White;
            this.XsfFpXeMcCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.XsfFpXeMcCb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.XsfFpXeMcCb.FormattingEnabled = true;
            this.XsfFpXeMcCb.Location = new System.Drawing.Point(640, 68);
            this.XsfFpXeMcCb.Name = "XsfFpXeMcCb";
            this.XsfFpXeMcCb.Size = new System.Drawing.Size(105, 23);
            this.XsfFpXeMcCb.TabIndex = 53;
            this.XsfFpXeMcCb.SelectionChangeCommitted += new System.EventHandler(this.XsfFpXeMcCb_SelectionChangeCommitted);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(562, 69);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(73, 20);
            this.label9.TabIndex = 52;
            this.label9.Text = "发票限额:";
            // 
            // xsfdzdhTb
            // 
            this.xsfdzdhTb.BackColor = System.Drawing.Color.White;
            this.xsfdzdhTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsfdzdhTb.Location = new System.Drawing.Point(489, 9);
            this.xsfdzdhTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfdzdhTb.Name = "xsfdzdhTb";
            this.xsfdzdhTb.Size = new System.Drawing.Size(439, 25);
            this.xsfdzdhTb.TabIndex = 4;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(385, 11);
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
            this.xsfyhzhTb.Location = new System.Drawing.Point(489, 36);
            this.xsfyhzhTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfyhzhTb.Name = "xsfyhzhTb";
            this.xsfyhzhTb.Size = new System.Drawing.Size(439, 25);
            this.xsfyhzhTb.TabIndex = 3;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(382, 38);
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
            this.xsffhrTb.Location = new System.Drawing.Point(456, 67);
            this.xsffhrTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsffhrTb.Name = "xsffhrTb";
            this.xsffhrTb.Size = new System.Drawing.Size(95, 25);
            this.xsffhrTb.TabIndex = 2;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(384, 69);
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
            this.xsfskrTb.Location = new System.Drawing.Point(273, 67);
            this.xsfskrTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfskrTb.Name = "xsfskrTb";
            this.xsfskrTb.Size = new System.Drawing.Size(93, 25);
            this.xsfskrTb.TabIndex = 2;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(202, 69);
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
            this.xsfkprTb.Location = new System.Drawing.Point(98, 67);
            this.xsfkprTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfkprTb.Name = "xsfkprTb";
            this.xsfkprTb.Size = new System.Drawing.Size(93, 25);
            this.xsfkprTb.TabIndex = 2;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(27, 69);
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
            this.xsfshTb.Location = new System.Drawing.Point(98, 36);
            this.xsfshTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfshTb.Name = "xsfshTb";
            this.xsfshTb.Size = new System.Drawing.Size(278, 25);
            this.xsfshTb.TabIndex = 2;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(5, 38);
            this.label51.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(88, 20);
            this.label51.TabIndex = 27;
            this.label51.Text = "开票方税号:";
            // 
            // xsfmcTb
            // 
            this.xsfmcTb.BackColor = System.Drawing.Color.White;
            this.xsfmcTb.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xsfmcTb.Location = new System.Drawing.Point(98, 9);
            this.xsfmcTb.Margin = new System.Windows.Forms.Padding(2);
            this.xsfmcTb.Name = "xsfmcTb";
            this.xsfmcTb.Size = new System.Drawing.Size(278, 25);
            this.xsfmcTb.TabIndex = 1;
            this.xsfmcTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xsfmcTb_KeyDown);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(5, 11);
            this.label64.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(88, 20);
            this.label64.TabIndex = 28;
            this.label64.Text = "开票方名称:";
            // 

            this.qryInputResPage.BackColor = System.Drawing.Color.White;
            this.qryInputResPage.Controls.Add(this.InvoImpResDrogTipsLab);
            this.qryInputResPage.Controls.Add(this.InvoImportQryTipsLab);
            this.qryInputResPage.Controls.Add(this.qryInputRes_DGV);
            this.qryInputResPage.Controls.Add(this.panel4);
            this.qryInputResPage.Location = new System.Drawing.Point(4, 34);
            this.qryInputResPage.Name = "qryInputResPage";
            this.qryInputResPage.Size = new System.Drawing.Size(1230, 781);
            this.qryInputResPage.TabIndex = 12;
            this.qryInputResPage.Text = "发票开具查询 ";

            this.InvoImpResDrogTipsLab.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.InvoImpResDrogTipsLab.AutoSize = true;
            this.InvoImpResDrogTipsLab.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.InvoImpResDrogTipsLab.ForeColor = System.Drawing.Color.SkyBlue;
            this.InvoImpResDrogTipsLab.Location = new System.Drawing.Point(385, 367);
            this.InvoImpResDrogTipsLab.Name = "InvoImpResDrogTipsLab";
            this.InvoImpResDrogTipsLab.Size = new System.Drawing.Size(460, 20);
            this.InvoImpResDrogTipsLab.TabIndex = 61;
            this.InvoImpResDrogTipsLab.Text = "将开票软件开具结果文件或回写文件（txt、xml）拖到这里自动读取";

            this.InvoImportQryTipsLab.AutoSize = true;
            this.InvoImportQryTipsLab.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.InvoImportQryTipsLab.ForeColor = System.Drawing.Color.DarkGray;
            this.InvoImportQryTipsLab.Location = new System.Drawing.Point(506, 329);
            this.InvoImportQryTipsLab.Name = "InvoImportQryTipsLab";
            this.InvoImportQryTipsLab.Size = new System.Drawing.Size(219, 20);
            this.InvoImportQryTipsLab.TabIndex = 60;
            this.InvoImportQryTipsLab.Text = "查询后鼠标右击查看更多操作！";

            this.qryInputRes_DGV.AllowUserToAddRows = false;
            this.qryInputRes_DGV.AllowUserToDeleteRows = false;
            this.qryInputRes_DGV.BackgroundColor = System.Drawing.Color.White;
            this.qryInputRes_DGV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle131.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle131.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle131.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle131.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle131.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle131.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle131.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.qryInputRes_DGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle131;
            this.qryInputRes_DGV.ColumnHeadersHeight = 30;
            this.qryInputRes_DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle132.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle132.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle132.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle132.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle132.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle132.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle132.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.qryInputRes_DGV.DefaultCellStyle = dataGridViewCellStyle132;
            this.qryInputRes_DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qryInputRes_DGV.EnableHeadersVisualStyles = false;
            this.qryInputRes_DGV.Location = new System.Drawing.Point(0, 75);
            this.qryInputRes_DGV.Margin = new System.Windows.Forms.Padding(2);
            this.qryInputRes_DGV.Name = "qryInputRes_DGV";
            dataGridViewCellStyle133.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle133.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle133.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle133.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle133.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle133.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle133.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.qryInputRes_DGV.RowHeadersDefaultCellStyle = dataGridViewCellStyle133;
            this.qryInputRes_DGV.RowTemplate.Height = 27;
            this.qryInputRes_DGV.Size = new System.Drawing.Size(1230, 706);
            this.qryInputRes_DGV.TabIndex = 15;
            this.qryInputRes_DGV.DataSourceChanged += new System.EventHandler(this.qryInputRes_DGV_DataSourceChanged);
            this.qryInputRes_DGV.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.qryInputRes_DGV_CellContextMenuStripNeeded);
            this.qryInputRes_DGV.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.qryInputRes_DGV_RowStateChanged);
            this.qryInputRes_DGV.DragDrop += new System.Windows.Forms.DragEventHandler(this.qryInputRes_DGV_DragDrop);
            this.qryInputRes_DGV.DragEnter += new System.Windows.Forms.DragEventHandler(this.qryInputRes_DGV_DragEnter);
            this.qryInputRes_DGV.DragLeave += new System.EventHandler(this.qryInputRes_DGV_DragLeave);

            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.EleInvoImpResDispCb);
            this.panel4.Controls.Add(this.ViewEleInvoImpResAutoChkBtn);
            this.panel4.Controls.Add(this.InvoFileNameTb);
            this.panel4.Controls.Add(this.InvoFileNameLab);
            this.panel4.Controls.Add(this.qry_jsrq_tb);
            this.panel4.Controls.Add(this.label36);
            this.panel4.Controls.Add(this.qry_ksrq_tb);
            this.panel4.Controls.Add(this.dateTimePicker3);
            this.panel4.Controls.Add(this.dateTimePicker1);
            this.panel4.Controls.Add(this.ClearQryInputRes_btm);
            this.panel4.Controls.Add(this.DelRecBtn);
            this.panel4.Controls.Add(this.ExportInputRes_btm);
            this.panel4.Controls.Add(this.rdInputResFile_btm);
            this.panel4.Controls.Add(this.qryInvoType_cb);
            this.panel4.Controls.Add(this.InvoInputStat_cb);
            this.panel4.Controls.Add(this.label35);
            this.panel4.Controls.Add(this.label34);
            this.panel4.Controls.Add(this.label32);
            this.panel4.Controls.Add(this.qryInvoNo_tb);
            this.panel4.Controls.Add(this.label33);
            this.panel4.Controls.Add(this.qryInputRes_btm);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1230, 75);
            this.panel4.TabIndex = 0;

            this.EleInvoImpResDispCb.AutoSize = true;
            this.EleInvoImpResDispCb.Location = new System.Drawing.Point(655, 10);
            this.EleInvoImpResDispCb.Name = "EleInvoImpResDispCb";
            this.EleInvoImpResDispCb.Size = new System.Drawing.Size(241, 24);
            this.EleInvoImpResDispCb.TabIndex = 63;
            this.EleInvoImpResDispCb.Text = "实时显示开票软件批量导入结果";
            this.EleInvoImpResDispCb.UseVisualStyleBackColor = true;
            this.EleInvoImpResDispCb.Click += new System.EventHandler(this.EleInvoImpResDispCb_Click);
            // 
            // InvoFileNameTb
            // 
            this.InvoFileNameTb.BackColor = System.Drawing.Color.White;
            this.InvoFileNameTb.Location = new System.Drawing.Point(471, 40);
            this.InvoFileNameTb.Margin = new System.Windows.Forms.Padding(2);
            this.InvoFileNameTb.Name = "InvoFileNameTb";
            this.InvoFileNameTb.Size = new System.Drawing.Size(425, 27);
            this.InvoFileNameTb.TabIndex = 60;
            // 
            // InvoFileNameLab
            // 
            this.InvoFileNameLab.AutoSize = true;
            this.InvoFileNameLab.Location = new System.Drawing.Point(362, 43);
            this.InvoFileNameLab.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.InvoFileNameLab.Name = "InvoFileNameLab";
            this.InvoFileNameLab.Size = new System.Drawing.Size(103, 20);
            this.InvoFileNameLab.TabIndex = 61;
            this.InvoFileNameLab.Text = "发票文件名称:";
            // 
            // qry_jsrq_tb
            // 
            this.qry_jsrq_tb.BackColor = System.Drawing.Color.White;
            this.qry_jsrq_tb.Location = new System.Drawing.Point(238, 40);
            this.qry_jsrq_tb.Margin = new System.Windows.Forms.Padding(2);
            this.qry_jsrq_tb.Name = "qry_jsrq_tb";
            this.qry_jsrq_tb.Size = new System.Drawing.Size(101, 27);
            this.qry_jsrq_tb.TabIndex = 56;
            this.qry_jsrq_tb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.qry_jsrq_tb_MouseClick);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(204, 45);
            this.label36.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(24, 20);
            this.label36.TabIndex = 55;
            this.label36.Text = "至";
            // 
            // qry_ksrq_tb
            // 
            this.qry_ksrq_tb.BackColor = System.Drawing.Color.White;
            this.qry_ksrq_tb.Location = new System.Drawing.Point(87, 40);
            this.qry_ksrq_tb.Margin = new System.Windows.Forms.Padding(2);
            this.qry_ksrq_tb.Name = "qry_ksrq_tb";
            this.qry_ksrq_tb.Size = new System.Drawing.Size(101, 27);
            this.qry_ksrq_tb.TabIndex = 54;
            this.qry_ksrq_tb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.qry_ksrq_tb_MouseClick);
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker3.Location = new System.Drawing.Point(238, 40);
            this.dateTimePicker3.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.Size = new System.Drawing.Size(114, 27);
            this.dateTimePicker3.TabIndex = 58;
            this.dateTimePicker3.Value = new System.DateTime(2019, 6, 1, 15, 47, 52, 0);
            this.dateTimePicker3.Visible = false;
            this.dateTimePicker3.CloseUp += new System.EventHandler(this.dateTimePicker3_CloseUp);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(87, 40);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(113, 27);
            this.dateTimePicker1.TabIndex = 57;
            this.dateTimePicker1.Value = new System.DateTime(2019, 6, 1, 15, 47, 52, 0);
            this.dateTimePicker1.Visible = false;
            this.dateTimePicker1.CloseUp += new System.EventHandler(this.dateTimePicker1_CloseUp);
            // 
            // qryInvoType_cb
            // 
            this.qryInvoType_cb.BackColor = System.Drawing.Color.White;
            this.qryInvoType_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.qryInvoType_cb.FormattingEnabled = true;
            this.qryInvoType_cb.Items.AddRange(new object[] { "", "增值税专用发票", "增值税普通发票", "增值税电子普通发票" });
            this.qryInvoType_cb.Location = new System.Drawing.Point(276, 8);
            this.qryInvoType_cb.Name = "qryInvoType_cb";
            this.qryInvoType_cb.Size = new System.Drawing.Size(169, 28);
            this.qryInvoType_cb.TabIndex = 34;
            // 
            // InvoInputStat_cb
            // 
            this.InvoInputStat_cb.BackColor = System.Drawing.Color.White;
            this.InvoInputStat_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InvoInputStat_cb.FormattingEnabled = true;
            this.InvoInputStat_cb.Items.AddRange(new object[] { "", "开具成功", "开具失败" });
            this.InvoInputStat_cb.Location = new System.Drawing.Point(538, 8);
            this.InvoInputStat_cb.Name = "InvoInputStat_cb";
            this.InvoInputStat_cb.Size = new System.Drawing.Size(101, 28);
            this.InvoInputStat_cb.TabIndex = 34;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(198, 12);
            this.label35.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(73, 20);
            this.label35.TabIndex = 32;
            this.label35.Text = "发票类型:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(7, 45);
            this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(73, 20);
            this.label34.TabIndex = 32;
            this.label34.Text = "开具日期:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(457, 12);
            this.label32.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(73, 20);
            this.label32.TabIndex = 32;
            this.label32.Text = "开具结果:";
            // 
            // qryInvoNo_tb
            // 
            this.qryInvoNo_tb.BackColor = System.Drawing.Color.White;
            this.qryInvoNo_tb.Location = new System.Drawing.Point(87, 9);
            this.qryInvoNo_tb.Margin = new System.Windows.Forms.Padding(2);
            this.qryInvoNo_tb.Name = "qryInvoNo_tb";
            this.qryInvoNo_tb.Size = new System.Drawing.Size(101, 27);
            this.qryInvoNo_tb.TabIndex = 30;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(7, 12);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(73, 20);
            this.label33.TabIndex = 33;
            this.label33.Text = "发票号码:";
            // 
            // helpPage
            // 
            this.helpPage.BackColor = System.Drawing.Color.White;
            this.helpPage.Controls.Add(this.panel10);
            this.helpPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.helpPage.Location = new System.Drawing.Point(4, 34);
            this.helpPage.Margin = new System.Windows.Forms.Padding(2);
            this.helpPage.Name = "helpPage";
            this.helpPage.Size = new System.Drawing.Size(1230, 781);
            this.helpPage.TabIndex = 7;
            this.helpPage.Text = "关 于 ";

            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.panel19);
            this.panel10.Controls.Add(this.richTextBox1);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Margin = new System.Windows.Forms.Padding(2);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1230, 781);
            this.panel10.TabIndex = 0;

            this.panel19.Controls.Add(this.groupBox5);
            this.panel19.Controls.Add(this.groupBox2);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel19.Location = new System.Drawing.Point(0, 352);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(1228, 427);
            this.panel19.TabIndex = 113;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label23);
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.linkLabel3);
            this.groupBox5.Controls.Add(this.linkLabel4);
            this.groupBox5.Controls.Add(this.linkLabel1);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(405, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(823, 427);
            this.groupBox5.TabIndex = 109;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "飞鱼软件系列";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 2F);
            this.label23.ForeColor = System.Drawing.Color.Magenta;
            this.label23.Location = new System.Drawing.Point(16, 163);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(631, 5);
            this.label23.TabIndex = 109;
            this.label23.Text = resources.GetString("label23.Text");
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("微软雅黑", 2F);
            this.label25.ForeColor = System.Drawing.Color.Magenta;
            this.label25.Location = new System.Drawing.Point(11, 287);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(631, 5);
            this.label25.TabIndex = 109;
            this.label25.Text = resources.GetString("label25.Text");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label13.ForeColor = System.Drawing.Color.IndianRed;
            this.label13.Location = new System.Drawing.Point(13, 302);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(141, 20);
            this.label13.TabIndex = 107;
            this.label13.Text = "ETC电子发票助手：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label18.ForeColor = System.Drawing.Color.IndianRed;
            this.label18.Location = new System.Drawing.Point(13, 176);
            this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(169, 20);
            this.label18.TabIndex = 107;
            this.label18.Text = "电子发票台账(专业版)：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label21.ForeColor = System.Drawing.Color.DimGray;
            this.label21.Location = new System.Drawing.Point(13, 329);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(768, 60);
            this.label21.TabIndex = 107;
            this.label21.Text = "是一款专门处理ETC电子发票的工具，非常适用于物流运输企业，每月几千张ETC发票，通过本软件轻松批量处理。\r\n支持批量提取PDF格式ETC电子发票内容，汇总成Excel报表；支持批量ETC电子发票打印；支持批量更改ETC电子\r\n发票文件名称（可设定根据车牌号、发票号码等）。";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label20.ForeColor = System.Drawing.Color.DimGray;
            this.label20.Location = new System.Drawing.Point(13, 204);
            this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(729, 80);
            this.label20.TabIndex = 107;
            this.label20.Text = "是一款发票管理的专业工具，本工具集成防止电子发票重复报销、在线真伪查验、报销数据分析等多种功能，\r\n支持增值税电子普通发票、区块链电子发票、增值税普通发票、增值税专用发票、地方通用发票等多种发票；\r\n微信扫码录入、扫码枪扫码快速录入、PDF/OFD批量读取录入，一键查验发票真伪，一键导出进项发票销货\r\n清单等多种功能。";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label19.ForeColor = System.Drawing.Color.DimGray;
            this.label19.Location = new System.Drawing.Point(13, 56);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(763, 100);
            this.label19.TabIndex = 107;
            this.label19.Text = resources.GetString("label19.Text");
            // 
        }
    }
}
