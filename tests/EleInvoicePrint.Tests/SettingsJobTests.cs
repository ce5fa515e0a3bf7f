/*
 * xUnit tests that drive the home and settings pages of the main form through the UI helpers. Each
 * test builds a `OneForm`, sometimes seeded with database rows first, and reaches controls by name
 * with `C<T>`. It changes them inside `Ui.Run`, or inside `Ui.Do`/`Ui.Begin` when a dialog must be
 * answered. It then checks control state and the stored values read back through `OneForm.Config`
 * or the SQLite tables. Every form is disposed by a `using` block, and some assertions run after
 * disposal to show the value outlived the form.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// The home page's buyer, seller and limit fields (J16-J21) and the settings page (J22-J33).
    /// </summary>
    public class SettingsJobTests : TestBase
    {
        /// <summary>
        /// Clicks the named button through `Ui.Do` and answers the resulting dialog with "确定". It
        /// returns the first string `Ui.Do` yields. `expect` defaults to the success text, and
        /// tests pass a different text when the save should be refused.
        /// </summary>
        private static string Save(OneForm one, string button, string expect = "保存成功")
        {
            // `UserClick` runs inside the `Ui.Do` lambda so the click's dialog can be answered
            // while the click is still pending.
            return Ui.Do(() => OneForm.UserClick(one.C<Button>(button)), expect, "确定")[0];
        }

        [Fact]
        public void J16_PicksBuyerFromFuzzySuggestions()
        {
            // The seed runs before the form loads, so the buyer row already exists when the
            // suggestion list queries it.
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("gfxx", "gfjp", "JGS", "gfmc", "甲公司", "gfsh", "TAX1", "gfyhzh", "BANK1", "gfdzdh", "ADDR1")))
            {
                Ui.Run(() =>
                {
                    ComboBox buyer = one.C<ComboBox>("gfmc_output_cb");
                    // A single character is enough to match the seeded buyer. The text update is
                    // raised by hand because setting `Text` in code does not fire the event that
                    // builds suggestions.
                    buyer.Text = "甲";
                    OneForm.Raise(buyer, "OnTextUpdate");
                });
                Ui.Run(() =>
                {
                    ListBox suggestions = one.C<ListBox>("BuyerInfoDispListBox");
                    Assert.True(suggestions.Visible);
                    suggestions.SelectedIndex = 0;
                    // Double-clicking the first suggestion copies that buyer's name, tax number
                    // and address into the home-page fields checked below.
                    OneForm.Raise(suggestions, "OnMouseDoubleClick", OneForm.LeftClick);
                });
                Assert.Equal("甲公司", Ui.Run(() => one.C<ComboBox>("gfmc_output_cb").Text));
                Assert.Equal("TAX1", Ui.Run(() => one.C<TextBox>("gfsh_output_tb").Text));
                Assert.Equal("ADDR1", Ui.Run(() => one.C<TextBox>("gfdzdh_output_tb").Text));
            }
        }

        [Fact]
        public void J17_PicksSellerRemembersItAndSavesSigners()
        {
            // Seeds one seller row that also carries three signer names, so picking the seller can
            // fill the signer boxes as well as the seller fields.
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("xfxx", "xfmc", "乙公司", "xfsh", "TAX2", "xfdzdh", "ADDR2", "xfyhzh", "BANK2", "kpr", "张三", "skr", "李四", "fhr", "王五")))
            {
                // Setting `SelectedItem` alone fills the tax number and issuer boxes, with no
                // extra event raised.
                Ui.Run(() => one.C<ComboBox>("xfmcOuputTb").SelectedItem = "乙公司");
                Assert.Equal("TAX2", Ui.Run(() => one.C<TextBox>("SellerTaxNoOutputTb").Text));
                Assert.Equal("张三", Ui.Run(() => one.C<TextBox>("kpr_output_tb").Text));
                // Exactly one row is expected in `lastUseXfxx`, so choosing a seller replaces the
                // remembered one rather than adding another row.
                Ui.Until(() => SQLiteUtil.SQLiteHelper.QryTabRecCnt(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "lastUseXfxx") == 1, "the last seller to be saved");
                Assert.Equal("乙公司", SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "lastUseXfxx").Rows[0]["xfmc"]);

                Ui.Run(() =>
                {
                    TextBox kpr = one.C<TextBox>("kpr_output_tb");
                    kpr.Text = "赵六";
                    // The issuer is saved from the key-press handler, so the new text is set first
                    // and the key press is raised afterwards. The test then waits for the config
                    // to match.
                    OneForm.Raise(kpr, "OnKeyPress", new KeyPressEventArgs('六'));
                });
                Ui.Until(() => OneForm.Config("kpr") == "赵六", "the issuer to be saved");
            }
        }

        [Fact]
        public void J18_LimitPresetFillsAmountAndIsSaved()
        {
            using (OneForm one = new OneForm())
            {
                // Choosing the preset fills a fixed amount of 999999.99 and disables the amount
                // box, so the user cannot edit a preset limit.
                one.SetLimit("百万元版");
                Assert.Equal("999999.99", Ui.Run(() => one.C<TextBox>("FpxeValTb").Text));
                Assert.False(Ui.Run(() => one.C<TextBox>("FpxeValTb").Enabled));
                Ui.Until(() => OneForm.Config("fpxe") == "999999.99", "the limit to be saved");
            }
        }

        [Fact]
        public void J19_CodeVersionIsSavedAfterTyping()
        {
            using (OneForm one = new OneForm())
            {
                Ui.Run(() =>
                {
                    TextBox version = one.C<TextBox>("BmbbhTb");
                    version.Text = "47.0";
                    // The key press carries the last typed character, '0' of "47.0"; only the
                    // event firing matters, and the box text is what gets saved.
                    OneForm.Raise(version, "OnKeyPress", new KeyPressEventArgs('0'));
                });
                Ui.Until(() => OneForm.Config("ssbmbbh") == "47.0", "the code version to be saved");
            }
        }

        [Fact]
        public void J20_ElectronicInvoiceForcesXmlAndIsSaved()
        {
            using (OneForm one = new OneForm())
            {
                // Switching to the electronic invoice type is read back with no wait. The config
                // write and the forced XML format happen during the click.
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("zzs_dzfp")));
                Assert.Equal("dzfp", OneForm.Config("fplx"));
                Assert.True(Ui.Run(() => one.C<RadioButton>("SelXmlFormatRb").Checked));
                Assert.Equal("增值税普通/专用发票(电子)", Ui.Run(() => one.C<Label>("fplx_label").Text));
            }
        }

        [Fact]
        public void J22_InvoicingSystemChoiceForcesExcelAndIsSaved()
        {
            using (OneForm one = new OneForm())
            {
                // `Pick` selects the named system, which is stored as "1" and forces the Excel
                // output format. This is the opposite of the forced XML format in J20.
                Ui.Run(() => OneForm.Pick(one.C<ComboBox>("InvoSysSelCb"), "云票助手开票系统"));
                Assert.Equal("1", OneForm.Config("InvoSysSel"));
                Assert.True(Ui.Run(() => one.C<RadioButton>("SelExcelFormatRb").Checked));
                Assert.Equal("云票助手开票系统", Ui.Run(() => one.C<Label>("InvoSysDispLab").Text));
            }
        }

        [Fact]
        public void J23_FormatListAndOutputModeChoicesAreSaved()
        {
            using (OneForm one = new OneForm())
            {
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("SelExcelFormatRb")));
                Assert.Equal("excel", OneForm.Config("InvoFileFormat"));
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("SelNoListRb")));
                Assert.Equal("N", OneForm.Config("AppendList"));
                // The save-invoice output mode raises a dialog that must be answered. After it,
                // the XML format is checked even though Excel was picked two lines above, so this
                // mode overrides the earlier format choice.
                Ui.Do(() => OneForm.UserClick(one.C<RadioButton>("SelInvoLimtRb")), "节省发票模式", "确定");
                Assert.Equal("InvoLimit", OneForm.Config("InvoRowsOutMode"));
                Assert.True(Ui.Run(() => one.C<RadioButton>("SelXmlFormatRb").Checked));
            }
        }

        [Fact]
        public void J24_GeneralOptionsAreSaved()
        {
            using (OneForm one = new OneForm())
            {
                Ui.Run(() =>
                {
                    // The boxes are ticked directly, without `UserClick`, because nothing is
                    // stored until the save button is pressed. The values are then saved as the
                    // strings "True".
                    one.C<CheckBox>("SgfpCb").Checked = true;
                    one.C<CheckBox>("SkipGoodsInfoLenChkCb").Checked = true;
                    one.C<CheckBox>("EleListCanOv2kCb").Checked = true;
                });
                Save(one, "OtherSettingBtn");
                Assert.Equal("True", OneForm.Config("PurchFlag"));
                Assert.Equal("True", OneForm.Config("SkipGoodsInfoLenChk"));
                Assert.Equal("True", OneForm.Config("EleListCanOv2k"));
            }
        }

        [Fact]
        public void J25_InvoiceFileAndResultFoldersAreChosenAndSaved()
        {
            string invoDir = TestEnv.NewDir();
            string resDir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                // `Ui.Begin` starts the click without waiting for it. The folder dialog opened by
                // the click can then be answered with `ChooseFolder` before `Ui.Wait` joins the
                // pending click.
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("ChgInvoFileSaveBtn")));
                Ui.ChooseFolder(invoDir);
                Ui.Wait(pending);
                pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("ChgImpResPathBtn")));
                Ui.ChooseFolder(resDir);
                Ui.Wait(pending);
                Save(one, "InvoFileSavePathSet_btm");
            }
            // These assertions run after the form is disposed, showing both folders were stored by
            // the save button and not only held in the text boxes.
            Assert.Equal(invoDir, OneForm.Config("InvoFileDefaultPath"));
            Assert.Equal(resDir, OneForm.Config("InvoImpResPath"));
        }

        [Fact]
        public void J26_DefaultRateNeedsZeroRateTypeAndIsSaved()
        {
            using (OneForm one = new OneForm())
            {
                Ui.Run(() =>
                {
                    // Ticking the single-rate box and picking 0% makes a zero-rate type mandatory.
                    // Leaving `lsvbs_cb` empty makes the first save fail with the prompt text
                    // passed to `Save`.
                    OneForm.UserClick(one.C<CheckBox>("SelSingleSlv_cb"));
                    one.C<ComboBox>("SoftSelSlv_cb").SelectedItem = "0%";
                    one.C<ComboBox>("lsvbs_cb").SelectedItem = "";
                });
                Save(one, "slv_yhzc_btm", "请选择“零税率类型”");
                Ui.Run(() => one.C<ComboBox>("lsvbs_cb").SelectedItem = "免税");
                // The second save succeeds once a zero-rate type is chosen, and all three values
                // are stored together.
                Save(one, "slv_yhzc_btm");
                Assert.Equal("Y", OneForm.Config("SelSingleSlv"));
                Assert.Equal("0%", OneForm.Config("SoftSelSlvVal"));
                Assert.Equal("免税", OneForm.Config("LsvBs"));
            }
        }

        [Fact]
        public void J27_DefaultCodeShowsItsClassAndIsSaved()
        {
            using (OneForm one = new OneForm())
            {
                Ui.Run(() =>
                {
                    // `ShowPage` brings the page holding the default-code box to the front before
                    // its controls are set.
                    OneForm.ShowPage(one.C<CheckBox>("SelDefaultProdCode_cb"));
                    one.C<CheckBox>("SelDefaultProdCode_cb").Checked = true;
                    one.C<TextBox>("DefaultProdCode_tb").Text = "1010101030";
                });
                // Picking the first code completes the typed 10-digit prefix "1010101030" to the
                // 19-digit "1010101030000000000". It also shows that code's class name in
                // `Ssflmc_lb`.
                OneForm.PickFirstCode();
                Assert.Equal("1010101030000000000", Ui.Run(() => one.C<TextBox>("DefaultProdCode_tb").Text));
                Assert.Equal("谷物", Ui.Run(() => one.C<TextBox>("Ssflmc_lb").Text));
                Save(one, "button11");
                Assert.Equal("Y", OneForm.Config("SelDefaultProdCode"));
                Assert.Equal("1010101030000000000", OneForm.Config("DefaultProdCode"));
            }
        }

        [Fact]
        public void J28_SplitSettingsNeedDecimalPlacesAndAreSaved()
        {
            using (OneForm one = new OneForm())
            {
                Ui.Run(() =>
                {
                    OneForm.UserClick(one.C<CheckBox>("EnSplitSingleProdPriceOvLimitCb"));
                    one.C<CheckBox>("AllowSlpitGoodsCntCb").Checked = true;
                    // `SelectedIndex = -1` clears the decimal-places choice. With quantity
                    // splitting enabled, the first save is refused with the prompt text passed to
                    // `Save`.
                    one.C<ComboBox>("GoogsCntDotCntCb").SelectedIndex = -1;
                });
                Save(one, "button9", "请选择拆分商品数量时商品数量的小数点位数");
                Ui.Run(() => one.C<ComboBox>("GoogsCntDotCntCb").SelectedItem = "3");
                Save(one, "button9");
                Assert.Equal("True", OneForm.Config("SplitProdAmnt"));
                Assert.Equal("True", OneForm.Config("SplitProdCnt"));
                // The stored decimal-places value checked here is "2".
                Assert.Equal("2", OneForm.Config("SplitProdCntDotCnt"));
            }
        }

        [Fact]
        public void J29_CustomTemplateMapsColumnsOnImport()
        {
            // The header order puts name in C, amount in B, rate in D, code in E, quantity in F
            // and unit price in G. The column mapping below must match these letters. The row is 2
            // × 113 = 226.
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "custom.xlsx", new[] { "序号", "金额", "名称", "税率", "编码", "数量", "单价" },
                new object[] { "1", 226.0, "稻谷", 0.13, "1010101010000000000", 2.0, 113.0 });
            using (OneForm one = new OneForm())
            {
                // A preset limit is set before importing, as J33 also does before its import.
                one.SetLimit("十万元版");
                Ui.Run(() =>
                {
                    // Choosing the user template enables the column-mapping group and stores
                    // "user". Each combo change stores its column letter under `ExcelFormat/`.
                    OneForm.UserClick(one.C<RadioButton>("SelUserExcelType"));
                    one.C<ComboBox>("ColNoCB_spmc").SelectedItem = "C";
                    // "空" is selected for the spec and unit columns, which have no column in this
                    // sheet.
                    one.C<ComboBox>("ColNoCB_ggxh").SelectedItem = "空";
                    one.C<ComboBox>("ColNoCB_dw").SelectedItem = "空";
                    one.C<ComboBox>("ColNoCB_sl").SelectedItem = "F";
                    one.C<ComboBox>("ColNoCB_dj").SelectedItem = "G";
                    one.C<ComboBox>("ColNoCB_je").SelectedItem = "B";
                    one.C<ComboBox>("ColNoCB_slv").SelectedItem = "D";
                    one.C<ComboBox>("ColNoCB_ssflbm").SelectedItem = "E";
                });
                Assert.Equal("user", OneForm.Config("SelExcelType"));
                Assert.True(Ui.Run(() => one.C<GroupBox>("UserXlsFormatSettingGb").Enabled));
                Assert.Contains("已导入1条Excel数据", one.ImportList(xls));
                // Grid column 1 receives the name from sheet column C, and column 6 receives the
                // amount 226 from column B. This shows the mapping was used, not the header order.
                Assert.Equal("稻谷", one.Cell(0, 1));
                Assert.Equal("226", one.Cell(0, 6));
                Assert.Equal("C", OneForm.Config("ExcelFormat/spmcColNo"));
            }
        }

        [Fact]
        public void J30_DownloadsLiteImportTemplate()
        {
            string dir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                // The template button opens a folder dialog and then a success dialog. Both are
                // answered while the click is pending, in that order.
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button10")));
                Ui.ChooseFolder(dir);
                Ui.Answer("模板文件下载成功", "确定");
                Ui.Wait(pending);
            }
            DataTable template = new ExcelHelper.ExcelHelp().ExcelToTable(Path.Combine(dir, "精简导入模板.xls"));
            // The saved template's headers must equal the first eight default list headers, and
            // its first data cell is the sample product name.
            Assert.Equal(ProcOneBuyerInvoListFrm.InvoListDefHeaderNameArr.Take(8), template.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("产品A", template.Rows[0][0]);
        }

        [Fact]
        public void J31_MonitorShowsAndStoresNewImportResult()
        {
            string resDir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                Ui.Run(() =>
                {
                    // These four steps run in one `Ui.Run` and their order matters. The electronic
                    // type is chosen first, then the result folder is set before monitoring is
                    // ticked and the auto-check button is clicked.
                    OneForm.UserClick(one.C<RadioButton>("zzs_dzfp"));
                    one.C<TextBox>("ImpResPathTb").Text = resDir;
                    OneForm.UserClick(one.C<CheckBox>("EleInvoImpResDispCb"));
                    OneForm.UserClick(one.C<Button>("ViewEleInvoImpResAutoChkBtn"));
                });
                // The result line is written in code page 936 after monitoring has started, so the
                // monitor has to pick up a file that arrives later.
                File.WriteAllText(Path.Combine(resDir, "甲公司_2301051000_res1.txt"),
                    "单据号:A001,[2023-01-05 10:00:00]开具结果:1,发票信息:增值税普通发票,044001900111,12345678\r\n", System.Text.Encoding.GetEncoding(936));
                // The popup shows the document number after a full-width colon, so the assertion
                // matches the displayed form rather than the raw line from the file. The wait is
                // given a longer limit than the other waits.
                Ui.Until(() => Application.OpenForms.OfType<EleInvoiceListHelper.TipsPopupFrm>().Any(f => f.Controls[0].Text.Contains("单据号：A001")), "the result to show", 20000);
            }
            DataTable res = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "ImportRes");
            // `Single` requires that exactly one `ImportRes` row exists, holding the invoice
            // number 12345678 taken from the end of the result line.
            Assert.Equal("12345678", res.Rows.Cast<DataRow>().Single()["InvoNo"]);
        }

        [Fact]
        public void J31_ViewerReadsResultFileByHand()
        {
            string resFile = Path.Combine(TestEnv.NewDir(), "乙公司_2301051000_res1.txt");
            // Result code 0 with a failure reason stands for a failed issue. The viewer below
            // turns it into its failure message plus the reason.
            File.WriteAllText(resFile, "单据号:B002,[2023-01-06 10:00:00]开具结果:0,失败原因:税号错误\r\n", System.Text.Encoding.GetEncoding(936));
            using (OneForm one = new OneForm())
            {
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("zzs_dzfp")));
                Ui.Pending viewer = Ui.Begin(() => OneForm.UserClick(one.C<Button>("ViewEleInvoImpResBtn")));
                // The viewer first asks how to read results. Choosing the manual option leads to
                // the file picker, and then to a dialog counting the results read.
                Ui.Answer("电子发票导入结果", "手工读取");
                Ui.ChooseFile(resFile);
                Assert.Contains("读取到1条开具结果", Ui.Answer("读取到", "确定"));
                Ui.Run(() =>
                {
                    // The result grid is found among the open forms by type, and `Single` requires
                    // exactly one such form with exactly one grid.
                    DataGridView grid = Application.OpenForms.OfType<EleInvoiceListHelper.QryImpResFrm>().Single().Controls.OfType<DataGridView>().Single();
                    Assert.Equal("B002", grid.Rows[0].Cells["ImportDocNo"].Value);
                    Assert.Equal("开具失败：税号错误", grid.Rows[0].Cells["ImportRetMsg"].Value);
                });
                // Remaining dialogs are closed before waiting on the pending click, since the
                // click does not complete while the viewer stays open.
                Ui.CloseDialogs();
                Ui.Wait(viewer);
            }
        }

        [Fact]
        public void J32_BatchCodeQueryLinkTriesToOpenBrowser()
        {
            using (OneForm one = new OneForm())
            {
                // Clicking the link is expected to end in the link-failure dialog, which is
                // answered with "OK".
                Ui.Do(() => OneForm.Raise(one.C<LinkLabel>("linkLabel7"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(one.C<LinkLabel>("linkLabel7").Links[0])), "链接打开失败", "OK");
            }
        }

        [Fact]
        public void J33_PriceBasisChoiceIsSavedAndClearsList()
        {
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                // A one-row list is imported first so the grid is not empty before the price basis
                // changes.
                one.ImportList(OneForm.Xlsx(TestEnv.NewDir(), "l.xlsx", OneForm.LiteHeader, new object[] { "稻谷", "", "吨", 1.0, 113.0, 113.0, 0.13, "1010101010000000000" }));
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("NoTaxImpExcelRb")));
                Assert.Equal("N", OneForm.Config("IsHsImport"));
                // Switching to the tax-exclusive basis stores "N" and empties the preview grid, so
                // an imported list never stays under a different price basis.
                Assert.Equal(0, Ui.Run(() => one.C<DataGridView>("InvoProdListPrevDgv").RowCount));
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("IncTaxImpExcelRb")));
                // Switching back stores "Y", so both choices are checked to be saved.
                Assert.Equal("Y", OneForm.Config("IsHsImport"));
            }
        }
    }
}
