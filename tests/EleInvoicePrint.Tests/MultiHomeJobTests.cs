/*
 * Tests the multi-buyer form's home page: importing a multi-buyer sheet by button or by drop, the
 * per-invoice check results, the goods preview grid, deleting lines and invoices, custom column
 * mappings, the template download, recalculation, and saving the limit and code version. Invoices
 * appear in BuyerListDgv, one row each, and the selected invoice's lines appear in
 * fpqd_PreviewDGV. An edit in the preview triggers a new check of that invoice, which the tests
 * await with Ui.Until. ListCell reads a list cell from the test thread, and ListText is the same
 * read for conditions that already run on the UI thread.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// The multi-buyer form's home page: importing a multi-buyer Excel into a list of invoices,
    /// checking, editing and splitting them.
    /// </summary>
    public class MultiHomeJobTests : TestBase
    {
        private const string Rice = "1010101010000000000";
        private const string Wheat = "1010101020000000000";

        /// <summary>
        /// Three invoices for two buyers: A1 (甲公司, two lines), B1 (乙公司, a line over the 万元版 limit),
        /// A2 (甲公司, a line with a faulty tax code).
        /// </summary>
        private static string ThreeInvoices()
        {
            // A1 totals 2×113 + 1×56.5 = 282.50. B1's single 22600 line exceeds the 万元版 limit, and
            // A2's code "99x" is faulty.
            return MultiForm.Xlsx(
                MultiForm.Line("A1", "甲公司", "稻谷", 2, 113, 226, Rice, "首单"),
                MultiForm.Line("A1", "甲公司", "小麦", 1, 56.5, 56.5, Wheat),
                MultiForm.Line("B1", "乙公司", "稻谷", 100, 226, 22600, Rice),
                MultiForm.Line("A2", "甲公司", "小麦", 1, 11.3, 11.3, "99x"));
        }

        private static string ListCell(MultiForm multi, int row, string col)
        {
            return Ui.Run(() => ListText(multi, row, col));
        }

        /// <summary>
        /// A cell of the invoice list, read on the UI thread (in a condition of Ui.Until).
        /// </summary>
        private static string ListText(MultiForm multi, int row, string col)
        {
            // The cell's Value must not be null, or ToString throws.
            return multi.Grid("BuyerListDgv").Rows[row].Cells[col].Value.ToString();
        }

        [Fact]
        public void M20_ImportsInvoicesChecksFindsFaultsEditsAndSplits()
        {
            // The seeded 甲公司 row supplies the tax number, address and bank, so the list shows TAXJ
            // for A1.
            using (MultiForm multi = new MultiForm(seed: () => OneForm.Insert("gfxx", "gfjp", "JGS", "gfmc", "甲公司", "gfsh", "TAXJ", "gfdzdh", "地址J", "gfyhzh", "银行J")))
            {
                multi.SetLimit("万元版");
                Ui.Pending import = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("ImportExcelFileBtn")));
                // The dialogs come in this order: settings confirmation, file picker, over-limit
                // warning, then the result legend, which is allowed up to 60000 ms.
                Ui.Answer("请确认以下设定", "确定");
                Ui.ChooseFile(ThreeInvoices());
                Ui.Answer("超过单张发票可开具的最大金额", "确定");
                string legend = Ui.Answer("已导入并检查完成", "确定", 60000);
                Ui.Wait(import);
                // The legend counts 3 invoices, of which one has problems and is marked red.
                Assert.Contains("共3张发票，其中1张", legend);
                Assert.Contains("标识红色", legend);

                Assert.Equal(3, Ui.Run(() => multi.Grid("BuyerListDgv").RowCount));
                Assert.Equal("A1", ListCell(multi, 0, "单据号"));
                Assert.Equal("TAXJ", ListCell(multi, 0, "购方税号"));
                Assert.Equal("首单", ListCell(multi, 0, "备注"));
                // 282.50 is A1's two lines, 226 + 56.5.
                Assert.Equal("282.50", ListCell(multi, 0, "价税合计"));
                Assert.Equal("正常", ListCell(multi, 1, "检查结果"));
                // Row 2 is A2, with the "99x" code.
                Assert.Equal("有问题", ListCell(multi, 2, "检查结果"));
                // the over-limit line was split, and the invoice needs more than one invoice
                Assert.True(int.Parse(ListCell(multi, 1, "商品行数")) > 1);
                Assert.True(int.Parse(ListCell(multi, 1, "发票张数")) > 1);

                // Selecting A1 loads its two lines into the preview, where column 1 is the goods
                // name.
                multi.SelectInvoice(0);
                Assert.Equal(2, Ui.Run(() => multi.Grid("fpqd_PreviewDGV").RowCount));
                Assert.Equal("小麦", multi.Goods(1, 1));

                // 查找下一个问题行 goes to A2's faulty code
                multi.ClickMenu("查找下一个问题行ToolStripMenuItem");
                // The menu moves the list to row 2 and shows the faulty code cell, column 8, in
                // red.
                Assert.Equal(2, Ui.Run(() => multi.Grid("BuyerListDgv").CurrentRow.Index));
                Assert.Equal(Color.Red, multi.GoodsColor(0, 8));

                multi.EditGoods(0, 8, Wheat);
                Ui.Until(() => multi.Grid("BuyerListDgv").Rows[2].Cells["检查结果"].Value.ToString() == "正常", "the edited invoice to be checked again");
                // Selecting another invoice and then A2 again reloads the preview, so the stored
                // code and its white colour are read fresh.
                multi.SelectInvoice(0);
                multi.SelectInvoice(2);
                Assert.Equal(Wheat, multi.Goods(0, 8));
                Assert.Equal(Color.White, multi.GoodsColor(0, 8));
            }
        }

        [Fact]
        public void M21_RefusesSheetWithoutTheTemplateColumns()
        {
            // The single-buyer sheet has 8 columns and no 单据号 or 购方名称 column, so the import is
            // refused and the list gets no DataSource.
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "lite.xlsx", OneForm.LiteHeader, new object[] { "稻谷", "", "吨", 1.0, 1.0, 1.0, 0.13, Rice });
            using (MultiForm multi = new MultiForm())
            {
                multi.SetLimit("十万元版");
                string text = multi.ImportList(xls, "不符合要求");
                Assert.Contains("当前选择的Excel共有8列", text);
                Assert.Contains("单据号、购方名称", text);
                Assert.Null(Ui.Run(() => multi.Grid("BuyerListDgv").DataSource));
            }
        }
            [Fact]
        public void M22_CustomMappingIsRefusedWhenIncompleteThenSavedLoadedAndUsed()
        {
            // The sheet's columns are shuffled, from A (客户) through H (单号).
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "custom.xlsx", new[] { "客户", "金额", "名称", "税率", "编码", "数量", "单价", "单号" },
                new object[] { "丙公司", 226.0, "稻谷", 0.13, Rice, 2.0, 113.0, "C9" });
            string[] fields = { "InvoOrderColNoCb", "BuyerNameColNoCb", "BuyerTaxNoColNoCb", "BuyerAddrTelColNoCb", "BuyerBankAcctColNoCb", "ProdNameCb", "ProdTypeCb",
                "ProdPcsColCb", "ProdCntCb", "ProdPriceCb", "ProdAmountCb", "ProdTaxRateCb", "ProdClassCodeCb", "InvoNoteColNoCb" };
            // cols runs parallel to fields, and "空" means no column. For example, the document
            // number maps to H, the buyer name to A and the amount to B.
            string[] cols = { "H", "A", "空", "空", "空", "C", "空", "空", "F", "G", "B", "D", "E", "空" };
            using (MultiForm multi = new MultiForm())
            {
                Ui.Run(() =>
                {
                    OneForm.UserClick(multi.C<RadioButton>("SelUserExcelTypeRb"));
                    for (int i = 0; i < fields.Length; i++) { multi.C<ComboBox>(fields[i]).SelectedItem = cols[i]; }
                    // Clearing the document number column afterwards makes the first save fail on
                    // the required field.
                    multi.C<ComboBox>("InvoOrderColNoCb").SelectedItem = "空";
                });
                Assert.Contains("“单据号”必须选择所在的列", multi.Click("SaveXlsSeqSettingBtn", "必须选择", "确定"));
                Ui.Run(() => multi.C<ComboBox>("InvoOrderColNoCb").SelectedItem = "A");
                // Choosing A for the document number duplicates the buyer name column, so this
                // save fails too.
                Assert.Contains("存在重复的列“A”", multi.Click("SaveXlsSeqSettingBtn", "重复", "确定"));
                Ui.Run(() => multi.C<ComboBox>("InvoOrderColNoCb").SelectedItem = "H");
                multi.Click("SaveXlsSeqSettingBtn", "保存成功", "确定");
                // The mapping is saved as user type, with each column stored under
                // MultiExcelFormat.
                Assert.Equal("user", OneForm.Config("SelExcelType"));
                Assert.Equal("H", OneForm.Config("MultiExcelFormat/djhColNo"));
            }
            using (MultiForm again = new MultiForm(again: true))
            {
                // The reopened form reloads the saved mapping, so the sheet's column B amount 226
                // lands in column 6.
                Assert.Equal("C", Ui.Run(() => again.C<ComboBox>("ProdNameCb").Text));
                again.SetLimit("十万元版");
                Assert.Contains("已导入1条Excel数据", again.ImportList(xls));
                Assert.Equal("C9", ListCell(again, 0, "单据号"));
                Assert.Equal("丙公司", ListCell(again, 0, "购方名称"));
                Assert.Equal("226", again.Goods(0, 6));
            }
        }

        [Fact]
        public void M23_DroppedSheetSavesNewCustomersThenInvoicesAndLinesAreDeleted()
        {
            string xls = MultiForm.Xlsx(
                MultiForm.Line("A1", "甲公司", "稻谷", 1, 11.3, 11.3, Rice),
                MultiForm.Line("A1", "甲公司", "小麦", 1, 11.3, 11.3, Wheat),
                MultiForm.Line("B1", "乙公司", "稻谷", 1, 11.3, 11.3, Rice));
            using (MultiForm multi = new MultiForm())
            {
                multi.SetLimit("十万元版");
                // With this box on, the dropped sheet's new buyers are written to the gfxx table.
                Ui.Run(() => multi.C<CheckBox>("AutoSaveSellerInfoCb").Checked = true);
                Ui.Do(() =>
                {
                    // A drop is simulated by setting the private DragFilePathArr field. The raised
                    // event carries no data, so the path comes from that field.
                    typeof(ProcMultiBuyerInvoListFrm).GetField("DragFilePathArr", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(multi.Form, new[] { xls });
                    OneForm.Raise(multi.Grid("BuyerListDgv"), "OnDragDrop", new DragEventArgs(null, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                }, "请确认以下设定", "确定", "已导入3条Excel数据", "确定");
                // Both buyers are saved, and sorting makes the comparison independent of insert
                // order.
                Assert.Equal(new[] { "乙公司", "甲公司" }, SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx").Rows.Cast<System.Data.DataRow>().Select(r => r["gfmc"].ToString()).OrderBy(n => n));
                // The status total is 3×11.30 = 33.90, taken after the full-width colon with 元
                // removed.
                Assert.Equal("33.90", Ui.Run(() => multi.C<StatusStrip>("statusStrip1").Items["ImpTotalAmntTssl"].Text).Split('：')[1].Replace("元", ""));

                multi.SelectInvoice(0);
                // The current cell on row 1 makes the menu delete the second line.
                Ui.Run(() => multi.Grid("fpqd_PreviewDGV").CurrentCell = multi.Grid("fpqd_PreviewDGV").Rows[1].Cells[1]);
                multi.ClickMenu("DelCurRowTsml", "确定删除第2行商品吗", "是");
                // A1 keeps one line, so its total drops to 11.30.
                Assert.Equal("1", ListCell(multi, 0, "商品行数"));
                Assert.Equal("11.30", ListCell(multi, 0, "价税合计"));

                // Only B1's row is selected, so exactly one invoice is deleted.
                Ui.Run(() => { multi.Grid("BuyerListDgv").ClearSelection(); multi.Grid("BuyerListDgv").Rows[1].Selected = true; });
                multi.ClickMenu("删除选择ToolStripMenuItem", "确定要删除选中的1张发票吗", "是");
                Assert.Equal(1, Ui.Run(() => multi.Grid("BuyerListDgv").RowCount));
                Assert.Equal("A1", ListCell(multi, 0, "单据号"));
            }
        }

        [Fact]
        public void M24_DownloadsTheDefaultTemplate()
        {
            string dir = TestEnv.NewDir();
            using (MultiForm multi = new MultiForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("DownloadDefaultExcelBtn")));
                Ui.ChooseFolder(dir);
                Ui.Answer("模板文件下载成功", "确定");
                Ui.Wait(pending);
            }
            // The template is written under the fixed name 多购方导入模板.xls, and its columns must equal
            // MultiForm.Header.
            System.Data.DataTable template = new ExcelHelper.ExcelHelp().ExcelToTable(System.IO.Path.Combine(dir, "多购方导入模板.xls"));
            Assert.Equal(MultiForm.Header, template.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
        }

        [Fact]
        public void M25_EditingQuantityAndPickingRateRecalculateAmountAndTax()
        {
            using (MultiForm multi = new MultiForm())
            {
                multi.SetLimit("十万元版");
                multi.ImportList(MultiForm.Xlsx(MultiForm.Line("A1", "甲公司", "稻谷", 2, 113, 226, Rice)));
                // Quantity 3 × price 113 gives amount 339. At rate 0.13 the tax is 339/1.13×0.13 =
                // 39.00.
                multi.EditGoods(0, 4, "3");
                Assert.Equal("339", multi.Goods(0, 6));
                Ui.Until(() => ListText(multi, 0, "价税合计") == "339.00", "the invoice to be checked again");
                Assert.Equal("39.00", ListCell(multi, 0, "税额"));

                // the tax-rate picker over the rate cell
                Ui.Run(() =>
                {
                    DataGridView grid = multi.Grid("fpqd_PreviewDGV");
                    grid.CurrentCell = grid.Rows[0].Cells[7];
                    grid.BeginEdit(true);
                    ComboBox picker = multi.C<ComboBox>("SlvSelCb");
                    Assert.True(picker.Visible);
                    OneForm.Pick(picker, "0.09");
                    grid.EndEdit();
                    OneForm.Raise(picker, "OnLeave");
                });
                Assert.Equal("0.09", multi.Goods(0, 7));
                // At 0.09 the tax is 339 − 339/1.09 ≈ 27.99.
                Ui.Until(() => ListText(multi, 0, "税额") == "27.99", "the new rate's tax");
            }
        }
            [Fact]
        public void M26_CodeVersionAndLimitAreSavedAfterTyping()
        {
            using (MultiForm multi = new MultiForm())
            {
                Ui.Run(() =>
                {
                    // Choosing 自定义 allows a typed limit. Both typed values are saved to config,
                    // and FpLxXeTb mirrors the limit.
                    OneForm.Pick(multi.C<ComboBox>("FpXeMcCb"), "自定义");
                    multi.C<TextBox>("FpxeValTb").Text = "50000";
                    multi.C<TextBox>("BmbbhTb").Text = "47.0";
                });
                Ui.Until(() => OneForm.Config("fpxe") == "50000" && OneForm.Config("ssbmbbh") == "47.0", "the limit and the code version to be saved");
                Assert.Equal("50000", Ui.Run(() => multi.C<TextBox>("FpLxXeTb").Text));
            }
        }
    }
}
