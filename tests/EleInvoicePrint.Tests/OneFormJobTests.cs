/*
 * Tests that drive the single-buyer form's home page through OneForm, one fresh form per test
 * inside a using block so its dialogs and owned forms are closed afterwards. Most tests set an
 * invoice limit, import an .xlsx written by List, answer the message boxes the form raises by
 * matching part of their text, and then read grid cells, cell back colours and total text boxes
 * back on the UI thread. Steps that open a modal dialog go through Ui.Do or Ui.Begin so that the
 * test thread can still answer it, while plain reads and writes use Ui.Run. Setting a limit comes
 * first because an import without one is refused.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// The home page's jobs (J01-J14): importing, checking and editing the goods list.
    /// </summary>
    public class OneFormJobTests : TestBase
    {
        /// <summary>
        /// Self-consistent rows: 2 × 113 = 226 and 1 × 56.5 = 56.5. At a 0.13 rate these are 200
        /// and 50 without tax, so the two rows together give the 282.50 and 250.00 totals that J01
        /// checks.
        /// </summary>
        private static readonly object[] RiceRow = { "稻谷", "一级", "吨", 2.0, 113.0, 226.0, 0.13, "1010101010000000000" };
        private static readonly object[] WheatRow = { "小麦", "", "吨", 1.0, 56.5, 56.5, 0.13, "1010101020000000000" };

        /// <summary>
        /// Each call writes to a new directory, so lists from different tests never overwrite one
        /// another.
        /// </summary>
        private static string List(params object[][] rows)
        {
            return OneForm.Xlsx(TestEnv.NewDir(), "list.xlsx", OneForm.LiteHeader, rows);
        }

        private static DataGridView Grid(OneForm one)
        {
            return one.C<DataGridView>("InvoProdListPrevDgv");
        }

        /// <summary>
        /// Types text into a list cell as a user would and ends the edit; runs on the UI thread.
        /// </summary>
        private static void TypeIntoCell(OneForm one, int row, int col, string text)
        {
            // Must run on the UI thread. BeginEdit(true) selects the cell's text, so setting
            // EditingControl.Text replaces it. EndEdit commits the value, and the form's
            // end-of-edit handling then runs as it would after a user's edit.
            DataGridView grid = Grid(one);
            grid.CurrentCell = grid.Rows[row].Cells[col];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void J01_ImportsExcelListAndShowsItChecked()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                string summary = one.ImportList(List(RiceRow, WheatRow));
                Assert.Contains("已导入2条Excel数据", summary);
                // The grid's columns sit one to the right of the sheet's, because grid column 0
                // holds a category ("谷物" for this code). So column 1 is the name, 4 the quantity,
                // 6 the amount, 7 the rate and 8 the code.
                Assert.Equal("282.50", Ui.Run(() => one.C<TextBox>("InHsHj_tb").Text));
                Assert.Equal("250.00", Ui.Run(() => one.C<TextBox>("InBhsHj_tb").Text));
                Assert.Equal("谷物", one.Cell(0, 0));
                Assert.Equal(Color.White, one.CellColor(0, 8));
            }
        }

        [Fact]
        public void J01_RefusesImportWithoutInvoiceLimit()
        {
            using (OneForm one = new OneForm())
            {
                // A click with no limit set must stop at the limit prompt. Answering it leaves the
                // grid empty.
                string text = Ui.Do(() => one.C<Button>("ImportExcelFileBtn").PerformClick(), "请先设置发票限额", "确定")[0];
                Assert.Contains("单张发票可以开具的最大不含税金额", text);
                Assert.Equal(0, Ui.Run(() => Grid(one).RowCount));
            }
        }

        [Fact]
        public void J01_RefusesSheetWithWrongColumnCount()
        {
            // Five columns instead of the eight in LiteHeader. The message that ends the import
            // names this count.
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "five.xlsx", new[] { "项目名称", "规格型号", "计量单位", "数量", "单价" }, new object[] { "稻谷", "", "吨", 1.0, 1.0 });
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                string text = one.ImportList(xls, "不符合要求");
                Assert.Contains("当前选择的Excel共有5列", text);
            }
        }

        [Fact]
        public void J02_RecheckFindsEditedErrorAndClearsIt()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow, WheatRow));
                // A quantity that is not a number makes price × quantity differ from the amount.
                // The recheck reports this and marks the cell red.
                Ui.Run(() => Grid(one).Rows[1].Cells[4].Value = "abc");
                string legend = Ui.Do(() => one.C<Button>("RetryChkListBtn").PerformClick(), "单价乘以数量不等于商品金额", "确定", "清单检查提示", "确定")[1];
                Assert.Contains("标识红色", legend);
                Assert.Equal(Color.Red, one.CellColor(1, 4));

                // Quantity 1 × price 56.5 again equals the amount 56.5, so the recheck finds
                // nothing and the cell returns to white.
                Ui.Run(() => Grid(one).Rows[1].Cells[4].Value = "1");
                string ok = Ui.Do(() => one.C<Button>("RetryChkListBtn").PerformClick(), "清单检查提示", "确定")[0];
                Assert.Contains("检查完毕，未检测到错误数据", ok);
                Assert.Equal(Color.White, one.CellColor(1, 4));
            }
        }

        [Fact]
        public void J02_CheckRulesColourRateOilParentAndDecimalFaults()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                // Cleared before the list with the three-decimal amount 1.005 is imported. That
                // amount is the row expected to show orange.
                Ui.Run(() => one.C<CheckBox>("ProdAmntForce2DecPointCb").Checked = false);
                // One fault per row: row 0 has an invalid rate 0.3 (red, rate column), row 1 a
                // petrol code (sea green), row 2 a parent code with more trailing zeros (fuchsia),
                // and row 3 an amount with three decimals (dark orange). Row 4 is valid and stays
                // white.
                string legend = one.ImportList(List(
                    new object[] { "稻谷", "", "吨", 1.0, 100.0, 100.0, 0.3, "1010101010000000000" },
                    new object[] { "汽油", "", "升", 1.0, 7.0, 7.0, 0.13, "1070101010000000000" },
                    new object[] { "粮食", "", "吨", 1.0, 10.0, 10.0, 0.13, "1010101000000000000" },
                    new object[] { "小麦", "", "吨", 1.0, 1.005, "1.005", 0.13, "1010101020000000000" },
                    new object[] { "玉米", "", "吨", 1.0, 9.0, 9.0, 0.13, "1010101030000000000" }), "已导入并检查完成");
                Assert.Contains("标识红色", legend);
                Assert.Contains("标识绿色", legend);
                Assert.Contains("标识紫色", legend);
                Assert.Contains("标识橘黄色", legend);
                Assert.Equal(Color.Red, one.CellColor(0, 7));
                Assert.Equal(Color.SeaGreen, one.CellColor(1, 8));
                Assert.Equal(Color.Fuchsia, one.CellColor(2, 8));
                Assert.Equal(Color.DarkOrange, one.CellColor(3, 6));
                Assert.Equal(Color.White, one.CellColor(4, 8));
            }
        }

        [Fact]
        public void J02_DiscountRowMustFollowSameGoods()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                // Row 2 is a rice discount right after a rice line and is accepted. Row 3 is a
                // wheat discount after that rice discount and is marked red. The import stops on
                // the negative-amount notice for sheet row 3, which is answered with the default
                // button.
                one.ImportList(List(
                    new object[] { "稻谷", "", "吨", 1.0, 100.0, 100.0, 0.13, "1010101010000000000" },
                    new object[] { "稻谷", "", "", null, null, -10.0, 0.13, "1010101010000000000" },
                    new object[] { "小麦", "", "", null, null, -5.0, 0.13, "1010101020000000000" }), "第3行的金额为负数");
                string legend = Ui.Answer("已导入并检查完成", "确定");
                Assert.Contains("标识红色", legend);
                Assert.Equal(Color.White, one.CellColor(1, 6));
                Assert.Equal(Color.Red, one.CellColor(2, 6));
            }
        }

        [Fact]
        public void J02_NameOver100GbkBytesIsCutOnRequest()
        {
            // Each 稻 takes two bytes in GBK, so fifty of them is exactly 100 bytes. Adding 谷 gives
            // the 102 bytes reported for the second row, and 自动截取 cuts that name back to the first
            // fifty characters.
            string fifty = new string('稻', 50);
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(
                    new object[] { fifty, "", "吨", 1.0, 1.0, 1.0, 0.13, "1010101010000000000" },
                    new object[] { fifty + "谷", "", "吨", 1.0, 1.0, 1.0, 0.13, "1010101010000000000" }), "第2行的商品名称长度【102个字节】超过100个字节", "自动截取");
                Ui.Answer("已导入", "确定");
                Assert.Equal(fifty, one.Cell(0, 1));
                Assert.Equal(fifty, one.Cell(1, 1));
            }
        }

        /// <summary>
        /// Imports a row whose code the local tables can't give, agrees to smart coding and logs in.
        /// </summary>
        private static void ImportNeedingSmartCoding(OneForm one, string user)
        {
            // The empty code in the row built below, plus smart coding being enabled, makes the
            // form ask whether to use batch smart coding. The import is started here with
            // PerformClick instead of ImportList, because that question and the login come before
            // the message that ends the import.
            Ui.Run(() => one.C<CheckBox>("BatchQryCodeEnCb").Checked = true);
            one.SetLimit("十万元版");
            Ui.Pending pending = Ui.Begin(() => one.C<Button>("ImportExcelFileBtn").PerformClick());
            Ui.Answer("请确认以下设定", "确定");
            Ui.ChooseFile(List(new object[] { "东北稻谷", "", "吨", 1.0, 113.0, 113.0, 0.13, "" }));
            Ui.Wait(pending);
            Ui.Answer("是否使用自动批量智能赋码功能", "是");
            OneForm.SmartCodingLogin(user, "pw1");
        }

        [Fact]
        public void J03_SmartCodingFillsCodesWhenQuotaGranted()
        {
            // A new random user for each test, so quotas granted by other tests cannot carry over.
            string user = "user" + Guid.NewGuid().ToString("N").Substring(0, 6);
            TestEnv.StartStandIn();
            TestEnv.PostStandIn("/standin/grant", "user=" + user + "&psw=pw1&quota=10");
            using (OneForm one = new OneForm())
            {
                ImportNeedingSmartCoding(one, user);
                Assert.Contains("剩余智能编码次数：10", Ui.Answer("登录成功", "确定"));
                Ui.Answer("已导入", "确定", 60000);
                Assert.Equal("1010101010000000000", one.Cell(0, 8));
                Assert.Equal("谷物", one.Cell(0, 0));
                // One row coded uses one unit of quota: 10 − 1 = 9.
                Assert.Equal(9, ProcOneBuyerInvoListFrm.RemainBatchQyCodeCnt);
            }
        }

        [Fact]
        public void J03_SmartCodingRefusedWithoutQuota()
        {
            string user = "user" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // No grant is posted for this user, so login reports a quota of 0, coding fails and
            // the code cell stays empty.
            using (OneForm one = new OneForm())
            {
                ImportNeedingSmartCoding(one, user);
                Assert.Contains("剩余智能编码次数：0", Ui.Answer("登录成功", "确定"));
                Assert.Contains("剩余智能编码次数不足", Ui.Answer("智能编码失败", "确定"));
                Ui.Answer("已导入并检查完成", "确定", 60000);
                Assert.Equal("", one.Cell(0, 8));
            }
        }

        [Fact]
        public void J04_StopEndsCheckOfLongList()
        {
            // 600 identical valid rows, so the check runs long enough for the stop button to act
            // while it is in progress.
            object[][] rows = Enumerable.Range(0, 600).Select(i => new object[] { "稻谷", "", "吨", 1.0, 1.0, 1.0, 0.13, "1010101010000000000" }).ToArray();
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                Ui.Pending pending = Ui.Begin(() => one.C<Button>("ImportExcelFileBtn").PerformClick());
                Ui.Answer("请确认以下设定", "确定");
                Ui.ChooseFile(List(rows));
                Ui.Wait(pending);
                // Waits for the progress bar to move so that the stop lands during the check and
                // not before it starts.
                Ui.Until(() => one.C<ToolStripProgressBar>("ProcSetpTspb").Value > 0, "the check to start");
                Ui.Run(() => one.C<Button>("StopChkListBtn").PerformClick());
                Assert.Contains("用户已终止清单检查", Ui.Answer("检查操作未完成", "确定", 60000));
            }
        }

        [Fact]
        public void J05_SplitsRowOverLimitWhenUserAgrees()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("万元版");
                Ui.Pending pending = Ui.Begin(() => one.C<Button>("ImportExcelFileBtn").PerformClick());
                Ui.Answer("请确认以下设定", "确定");
                // 33900 with tax is 30000 without tax at 0.13. At most 9999.99 per invoice, that
                // needs at least four rows. The split must also keep the total at 33900.
                Ui.ChooseFile(List(new object[] { "稻谷", "", "吨", 6.0, 5650.0, 33900.0, 0.13, "1010101010000000000" }));
                Ui.Wait(pending);
                Assert.Contains("第1行的商品金额超过单张发票可开具的最大金额", Ui.Answer("是否自动执行拆分", "确定"));
                Ui.Answer("已导入", "确定", 60000);
                int rows = Ui.Run(() => Grid(one).RowCount);
                Assert.True(rows >= 4, "rows after the split: " + rows);
                decimal total = 0;
                for (int r = 0; r < rows; r++)
                {
                    decimal amount = decimal.Parse(one.Cell(r, 6));
                    Assert.True(amount / 1.13m <= 9999.99m, "row " + r + " is still over the limit: " + amount);
                    total += amount;
                }
                Assert.Equal(33900m, total);
            }
        }

        [Fact]
        public void J05_RemainderEqualToTheLimitKeepsItsTax()
        {
            using (OneForm one = new OneForm())
            {
                // A custom limit of 100 without tax. The row's 226 is 200 without tax, which
                // splits into two rows of 113 (100 without tax each). Each part equals the limit,
                // and each keeps its tax of 13, giving the 26 total.
                one.SetLimitAmount("100");
                one.ImportList(List(new object[] { "稻谷", "", "吨", 2.0, 113.0, 226.0, 0.13, "1010101010000000000" }), "是否自动执行拆分");
                Ui.Answer("已导入", "确定", 60000);
                Assert.Equal(new[] { "113", "113" }, new[] { one.Cell(0, 6), one.Cell(1, 6) });
                Assert.Equal(26m, decimal.Parse(Ui.Run(() => one.C<TextBox>("InSeHj_tb").Text)));
            }
        }

        [Fact]
        public void J06_EditingAmountWithoutTaxOverTheLimitOffersSplit()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimitAmount("100");
                // Imported amounts count as without tax here. Typing quantity 3 at price 50 gives
                // 150, which is over the 100 limit. Cancelling the split leaves the amount cell
                // yellow.
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("NoTaxImpExcelRb")));
                one.ImportList(List(new object[] { "稻谷", "", "吨", 1.0, 50.0, 50.0, 0.13, "1010101010000000000" }));
                Ui.Do(() => TypeIntoCell(one, 0, 4, "3"), "第1行的商品金额超过单张发票可开具的最大金额", "取消");
                Assert.Equal(Color.Yellow, one.CellColor(0, 6));
            }
        }

        [Fact]
        public void J06_EditedRowWithoutQuantityOrPriceStaysAnError()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                // Amount 100 with no quantity or price fails the price × quantity check on import.
                // Editing the name afterwards rechecks the row, and the quantity cell must still
                // be red.
                one.ImportList(List(new object[] { "稻谷", "", "吨", "", "", 100.0, 0.13, "1010101010000000000" }), "单价乘以数量不等于商品金额");
                Ui.Answer("已导入", "确定", 60000);
                Ui.Run(() => TypeIntoCell(one, 0, 1, "稻米"));
                Assert.Equal(Color.Red, one.CellColor(0, 4));
            }
        }

        [Fact]
        public void J06_EditingQuantityRecalculatesAmountAndTotals()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow, WheatRow));
                // Quantity 3 × 113 = 339. The total with tax becomes 339 + 56.5 = 395.50.
                Ui.Run(() => TypeIntoCell(one, 0, 4, "3"));
                Assert.Equal("339", one.Cell(0, 6));
                Assert.Equal(395.50m, decimal.Parse(Ui.Run(() => one.C<TextBox>("InHsHj_tb").Text)));
            }
        }

        [Fact]
        public void J06_CodeLookupPopupWritesChosenCode()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow));
                // The edit is left open with a partial code. The look-up pop-up it brings up is
                // answered by PickFirstCode, which writes the full nineteen-digit code; the
                // category in column 0 is unchanged.
                Ui.Run(() =>
                {
                    DataGridView grid = Grid(one);
                    grid.CurrentCell = grid.Rows[0].Cells[8];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "1010101020";
                });
                Assert.Equal(1, OneForm.PickFirstCode());
                Assert.Equal("1010101020000000000", one.Cell(0, 8));
                Assert.Equal("谷物", one.Cell(0, 0));
            }
        }

        [Fact]
        public void J07_AddsAndDeletesListRows()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow, WheatRow));
                // The new empty row is inserted after the selected row 0, so it takes index 1 and
                // pushes the wheat row to index 2.
                Ui.Run(() => { Grid(one).ClearSelection(); Grid(one).Rows[0].Selected = true; one.C<Button>("AddInvoListRowBtn").PerformClick(); });
                Assert.Equal(3, Ui.Run(() => Grid(one).RowCount));
                Assert.Equal("", one.Cell(1, 1));

                Ui.Run(() => { Grid(one).ClearSelection(); Grid(one).Rows[2].Selected = true; });
                // Deletes the wheat row, now at index 2, leaving rice only, so the total with tax
                // is back to 226.
                Ui.Do(() => one.C<Button>("DeleInvoListRowBtn").PerformClick());
                Assert.Equal(2, Ui.Run(() => Grid(one).RowCount));
                Assert.Equal("稻谷", one.Cell(0, 1));
                Assert.Equal(226m, decimal.Parse(Ui.Run(() => one.C<TextBox>("InHsHj_tb").Text)));
            }
        }

        [Fact]
        public void J07_DeleteWithoutSelectionIsRefused()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow));
                Ui.Run(() => Grid(one).ClearSelection());
                Ui.Do(() => one.C<Button>("DeleInvoListRowBtn").PerformClick(), "先选择需要删除的行", "确定");
                Assert.Equal(1, Ui.Run(() => Grid(one).RowCount));
            }
        }

        [Fact]
        public void J08_DuplicatesSelectedRow()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow, WheatRow));
                // The copy is appended at the end as index 2, so that row's name must be the
                // copied 小麦.
                Ui.Run(() => { Grid(one).ClearSelection(); Grid(one).Rows[1].Selected = true; Grid(one).CurrentCell = Grid(one).Rows[1].Cells[1]; });
                Ui.Do(() => one.C<ContextMenuStrip>("InvoDatPreviewCMS").Items["CopPrevRowTsmi"].PerformClick());
                Assert.Equal(3, Ui.Run(() => Grid(one).RowCount));
                Assert.Equal("小麦", one.Cell(2, 1));
            }
        }

        [Fact]
        public void J09_ClearsList()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow));
                Ui.Do(() => one.C<ContextMenuStrip>("InvoDatPreviewCMS").Items["清空当前清单ToolStripMenuItem"].PerformClick());
                Assert.Equal(0, Ui.Run(() => Grid(one).RowCount));
            }
        }

        [Fact]
        public void J10_FindsNextProblemRow()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                // Quantity "x" makes row 1 the only problem row. Searching from row 0 must
                // therefore move the current cell to row 1.
                one.ImportList(List(RiceRow, new object[] { "小麦", "", "吨", "x", 56.5, 56.5, 0.13, "1010101020000000000" }), "单价乘以数量不等于商品金额");
                Ui.Answer("已导入并检查完成", "确定");
                Ui.Run(() => Grid(one).CurrentCell = Grid(one).Rows[0].Cells[1]);
                Ui.Do(() => one.C<ContextMenuStrip>("InvoDatPreviewCMS").Items["查找下一个问题行ToolStripMenuItem"].PerformClick());
                Assert.Equal(1, Ui.Run(() => Grid(one).CurrentCell.RowIndex));
            }
        }

        [Fact]
        public void J11_FindsUnusableCodes()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow));
                // A petrol code written straight into the cell. The menu search must report it and
                // colour the cell sea green.
                Ui.Run(() => Grid(one).Rows[0].Cells[8].Value = "1070101010");
                string text = Ui.Do(() => one.C<ContextMenuStrip>("InvoDatPreviewCMS").Items["查找石油类商品编码ToolStripMenuItem"].PerformClick(), "", "确定")[0];
                Assert.Contains("石油", text);
                Assert.Equal(Color.SeaGreen, one.CellColor(0, 8));
            }
        }

        [Fact]
        public void J12_CopiesNamesWithoutCodeToClipboard()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                // The row without a code first raises a code-matching notice, then the import's
                // closing message.
                one.ImportList(List(RiceRow, new object[] { "东北稻谷", "", "吨", 1.0, 1.0, 1.0, 0.13, "" }), "编码匹配提示");
                Ui.Answer("已导入并检查完成", "确定");
                Ui.Do(() => one.C<ContextMenuStrip>("InvoDatPreviewCMS").Items["复制没有编码的商品名称ToolStripMenuItem"].PerformClick(), "", "确定");
                Assert.Equal("东北稻谷", Ui.Run(() => Clipboard.GetText()).Trim());
            }
        }

        [Fact]
        public void J13_ExportsListToExcel()
        {
            string dir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow, WheatRow));
                // Begin is needed because the save dialog blocks the click until a file is chosen.
                Ui.Pending pending = Ui.Begin(() => one.C<ContextMenuStrip>("InvoDatPreviewCMS").Items["ExportInvolist2XlsTsmi"].PerformClick());
                Ui.ChooseFile(Path.Combine(dir, "export.xls"));
                Ui.Answer("保存成功", "OK");
                Ui.Wait(pending);
            }
            // Read after the form is disposed. The export holds the two data rows, with the name
            // in column 1.
            System.Data.DataTable dt = new ExcelHelper.ExcelHelp().ExcelToTable(Path.Combine(dir, "export.xls"));
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("小麦", dt.Rows[1][1]);
        }

        [Fact]
        public void J14_SavesListCodesIntoProductTable()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                one.ImportList(List(RiceRow, WheatRow));
                Ui.Do(() => one.C<ContextMenuStrip>("InvoDatPreviewCMS").Items["ManulSaveTaxCodeTsmi"].PerformClick(), "是否更新", "是", "已执行保存操作", "确定");
                // Waits until the form's save worker field is empty, so the table is read only
                // after the save has finished.
                Ui.Until(() => one.C<System.ComponentModel.BackgroundWorker>("InputUserProdCodeBgWorker") == null, "the save");
            }
            System.Data.DataTable spbm = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            Assert.Equal(2, spbm.Rows.Count);
            // The spbm table stores names in spmc and codes in ssbm, one row for each saved item.
            Assert.Equal("1010101020000000000", spbm.Select("spmc='小麦'")[0]["ssbm"]);
        }
    }
}
