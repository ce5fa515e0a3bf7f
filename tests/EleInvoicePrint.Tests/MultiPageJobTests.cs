/*
 * Drives the pages the multi-buyer form shares with the single-buyer form through MultiForm,
 * clicking controls and answering the dialogs they open, then checks the outcome in SysConf.db
 * through Table and in the settings file through OneForm.Config. Each test opens its MultiForm in
 * a using block, so Dispose closes leftover dialogs and the forms it owns before the next test
 * starts. A MultiForm deletes the database and settings file unless built with again: true, which
 * is how M16 reads back what an earlier start saved. Clicks that open file or folder dialogs go
 * through Ui.Begin, then the dialogs are answered in the exact order the form opens them, then
 * Ui.Wait.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SQLiteUtil;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// The pages the multi-buyer form shares with the single-buyer form: start-up and layout, customers,
    /// product codes, sellers (with their own limit and bank accounts), settings, more settings.
    /// </summary>
    public class MultiPageJobTests : TestBase
    {
        /// <summary>
        /// Reads the table through SQLiteHelper from the SysConf.db file the form writes to, so
        /// assertions check stored rows rather than what a grid shows; it runs off the UI thread,
        /// outside Ui.Run.
        /// </summary>
        private static DataTable Table(string name)
        {
            return SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, name);
        }

        /// <summary>
        /// Follows a user's edit: select the cell, BeginEdit so EditingControl exists (it is null
        /// before), type, then EndEdit so the grid commits the value and the form's end-of-edit
        /// handling writes it to the database. It touches controls, so callers wrap it in Ui.Run.
        /// </summary>
        private static void EditCell(DataGridView grid, int row, string col, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[col];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void M01_OpensLaidOutWithDefaultsNoticeAndLoginState()
        {
            using (MultiForm multi = new MultiForm())
            {
                TabControl tabs = multi.C<TabControl>("tabControl1");
                // Tab texts are trimmed before comparing, so padded captions such as "主 页" match
                // by their inner spacing only.
                Assert.Equal(new[] { "主 页", "软件设定", "客户编码", "商品编码", "开票方信息", "发票开具查询", "关 于", "更多设定" },
                    Ui.Run(() => tabs.TabPages.Cast<TabPage>().Select(p => p.Text.Trim()).ToArray()));
                // every control that designer part 4 places is on its page, with its text and a size
                foreach (string[] placed in new[]
                {
                    new[] { "ImportExcelFileBtn", "ConvPage", "导入Excel模板" }, new[] { "Conv2XmlBtn", "ConvPage", "生成开票文件" },
                    new[] { "OtherSetBtn", "SoftSetPage", "保 存" }, new[] { "gfxxgl_cx_btm", "BuyerInfoPage", "查 询" },
                    new[] { "DelAllProdCodeBtn", "spbmPage", "删除全部" }, new[] { "SaveXlsSeqSettingBtn", "MoreSettingPage", "保存设置" },
                    new[] { "BakupDbBtn", "MoreSettingPage", "数据库备份" }, new[] { "FpLxXeSetBtn", "MoreSettingPage", "保存" },
                    new[] { "InvoNoteColNoCb", "MoreSettingPage", "" }, new[] { "linkLabel2", "helpPage", "www.invoice-tool.example/new" },
                })
                {
                    // ShowPage comes first because WinForms reports Visible as false for a control
                    // whose tab page is not selected, even when the control itself is set visible.
                    Control control = multi.C<Control>(placed[0]);
                    Assert.True(Ui.Run(() =>
                    {
                        OneForm.ShowPage(control);
                        TabPage page = multi.C<TabPage>(placed[1]);
                        return control.Visible && control.Width > 0 && page.Contains(control) && control.Text == placed[2];
                    }), placed[0]);
                }
                // With the settings file deleted at start-up, fplx holds the default "zzfp" after
                // the form opens.
                Assert.Equal("zzfp", OneForm.Config("fplx"));
                Assert.StartsWith("当前版本:", Ui.Run(() => multi.C<StatusStrip>("statusStrip1").Items["CurVerDisp_tssl"].Text));
                Assert.StartsWith("公告：税收分类编码表已更新", Ui.Run(() => multi.C<Label>("TipsLabel").Text));

                // ChkUserLoginStateTimer_Tick is private, so it is called by reflection with a
                // null sender instead of waiting for the timer to fire.
                Ui.Run(() => typeof(ProcMultiBuyerInvoListFrm).GetMethod("ChkUserLoginStateTimer_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(multi.Form, new object[] { null, EventArgs.Empty }));
                // The expected label is the not-logged-in, authorisation-failed text.
                Assert.Equal("未登录（授权验证未通过）", Ui.Run(() => multi.C<ToolStripStatusLabel>("CurLoginUserEmailTssl").Text));
            }
        }

        [Fact]
        public void M10_AddsQueriesEditsAndDeletesCustomers()
        {
            // One customer in 北京 is seeded so the later address query and delete have a row that
            // must stay untouched.
            using (MultiForm multi = new MultiForm(seed: () => OneForm.Insert("gfxx", "gfjp", "QT", "gfmc", "其他单位", "gfsh", "T9", "gfdzdh", "北京")))
            {
                multi.SetText("gfxxgl_gfmc_tb", "丙公司");
                multi.SetText("gfxxgl_gfsh_tb", "TAX3");
                multi.SetText("gfxxgl_gfdzdh_tb", "上海");
                // The form derives gfjp from the name: 丙公司 gives "BGS", the initials of its
                // syllables.
                multi.Click("button54", "添加成功", "确定");
                Assert.Equal("BGS", Table("gfxx").Select("gfmc='丙公司'").Single()["gfjp"]);
                // Adding the same name again is refused, and the table keeps a single 丙公司 row.
                multi.Click("button54", "购方名称已存在", "确定");

                multi.Click("button53");
                // The address is typed again after button53 so the query filters on 上海; only 丙公司
                // matches, as the seeded customer is in 北京, giving the one-row message.
                multi.SetText("gfxxgl_gfdzdh_tb", "上海");
                Assert.Contains("查询到1条数据", multi.Click("gfxxgl_cx_btm", "查询到", "确定"));
                // Editing a grid cell writes through to the database with no separate save.
                Ui.Run(() => EditCell(multi.Grid("CustomerDgv"), 0, "gfsh", "NEWTAX"));
                Assert.Equal("NEWTAX", Table("gfxx").Select("gfmc='丙公司'").Single()["gfsh"]);

                Ui.Run(() => multi.Grid("CustomerDgv").Rows[0].Selected = true);
                // Answers, in order, the confirmation with 是 and then the result message;
                // afterwards only the seeded 其他单位 remains.
                multi.ClickMenu("DelCustomerTsmi", "确定要删除选中行的数据吗", "是", "已成功删除1条记录", "确定");
                Assert.Equal(new[] { "其他单位" }, Table("gfxx").Rows.Cast<DataRow>().Select(r => r["gfmc"].ToString()));
            }
        }

        [Fact]
        public void M11_ImportsAndExportsCustomers()
        {
            string txt = Path.Combine(TestEnv.NewDir(), "buyers.txt");
            // Four customers in a text file in code page 936: a leading // line, then fields split
            // by "~~", with the name as the second field.
            File.WriteAllText(txt, "//客户编码\r\n1~~丁公司~~DGS~~TAX4~~地址4~~银行4~~~~~~\r\n2~~戊公司~~WGS~~TAX5~~地址5~~银行5~~~~~~\r\n" +
                "3~~己公司~~JGS~~TAX6~~地址6~~银行6~~~~~~\r\n4~~庚公司~~GGS~~TAX7~~地址7~~银行7~~~~~~\r\n", Encoding.GetEncoding(936));
            string dir = TestEnv.NewDir();
            using (MultiForm multi = new MultiForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("button52")));
                // The instruction box comes before the file dialog, so it is answered first.
                Ui.Answer("航天信息开票软件请选择TXT格式文件", "确定");
                Ui.ChooseFile(txt);
                Assert.Contains("成功导入4条数据", Ui.Answer("成功导入", "确定"));
                Ui.Wait(pending);

                // For export the folder is chosen before the format question, the reverse of the
                // product-code export in M13.
                pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("button15")));
                Ui.ChooseFolder(dir);
                Ui.Answer("请选择导出的客户编码文件格式", "TXT格式");
                Assert.Contains("当前操作仅导出部分客户编码信息", Ui.Answer("导出成功", "确定"));
                Ui.Wait(pending);
            }
            string[] lines = File.ReadAllLines(Path.Combine(dir, "客户编码.txt"), Encoding.GetEncoding(936));
            // Of the four imported customers, three lines with "公司" are written, matching the
            // partial-export notice asserted above.
            Assert.Equal(3, lines.Count(l => l.Contains("公司")));
        }

        [Fact]
        public void M12_AddsQueriesPagesEditsAndDeletesProducts()
        {
            using (MultiForm multi = new MultiForm(seed: () =>
            {
                // 35 products are seeded so that, with the one added below, the list spans two
                // pages.
                for (int i = 1; i <= 35; i++)
                {
                    OneForm.Insert("spbm", "spmc", "商品" + i, "ggxh", "型号" + i, "ssbm", "1010101010000000000", "ssflmc", "谷物", "slv", "0.13", "sfxsyhzc", "否", "yhzclx", "", "lslbs", "");
                }
            }))
            {
                Ui.Run(() =>
                {
                    OneForm.ShowPage(multi.C<Control>("bmgl_spmc_tb"));
                    multi.C<TextBox>("bmgl_spmc_tb").Text = "东北大米";
                    multi.C<TextBox>("bmgl_spbm_tb").Text = "1010101010";
                    multi.C<ComboBox>("bmglSlvCb").SelectedItem = "9%";
                });
                // The 10-digit code 1010101010 is enough for the form to fill the classification
                // name 谷物 from its code table.
                multi.Click("AddProdTaxCodeBtn", "添加成功", "确定");
                Assert.Equal("谷物", Table("spbm").Select("spmc='东北大米'").Single()["ssflmc"]);

                multi.Click("ClearProdTaxCodeQryRes");
                multi.Click("QryProdTaxCodeBtn");
                // 36 products in all: the first page shows 30, and the next page the remaining 6.
                Assert.Equal(30, Ui.Run(() => multi.Grid("ProdTaxCodeDgv").RowCount));
                // The link's protected OnLinkClicked is raised with its first link, as a user's
                // click on the link text would.
                Ui.Run(() => OneForm.Raise(multi.C<LinkLabel>("NextPageLk"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(multi.C<LinkLabel>("NextPageLk").Links[0])));
                Assert.Equal(6, Ui.Run(() => multi.Grid("ProdTaxCodeDgv").RowCount));

                // The id is read before editing so the database row can be found again after the
                // grid changes.
                string id = Ui.Run(() => multi.Grid("ProdTaxCodeDgv").Rows[0].Cells["id"].Value.ToString());
                Ui.Run(() => EditCell(multi.Grid("ProdTaxCodeDgv"), 0, "ggxh", "新型号"));
                Assert.Equal("新型号", Table("spbm").Select("id=" + id).Single()["ggxh"]);

                // the second selected row is already gone from the database: it is passed over
                string gone = Ui.Run(() => multi.Grid("ProdTaxCodeDgv").Rows[1].Cells["id"].Value.ToString());
                // The row is deleted directly in the database behind the form, so the grid still
                // lists it.
                SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName, "spbm", new SliteMultItems { name = "id", val = gone });
                Ui.Run(() => { DataGridView grid = multi.Grid("ProdTaxCodeDgv"); grid.ClearSelection(); grid.Rows[0].Selected = true; grid.Rows[1].Selected = true; });
                // Two rows are selected, but only the one still stored is deleted; 36 minus the
                // row removed behind the form minus this one leaves 34.
                multi.ClickMenu("ProdTaxCodeDelTsmi", "确定要删除选中行的数据吗", "是", "成功删除1条", "确定");
                Assert.Equal(34, Table("spbm").Rows.Count);
                // Deleting all asks for confirmation first and empties spbm.
                multi.Click("DelAllProdCodeBtn", "即将删除数据库中全部商品税收分类编码数据", "是", "删除成功", "确定");
                Assert.Empty(Table("spbm").Rows);
            }
        }

        [Fact]
        public void M13_ImportsAndExportsProductCodes()
        {
            // Four product rows; 糯米 reuses the code of 东北大米.
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "codes.xlsx", new[] { "商品名称", "商品规格", "税率", "税收分类编码" },
                new object[] { "东北大米", "5kg", "0.09", "1010101010" }, new object[] { "面粉", "", "0.09", "1010101020" },
                new object[] { "玉米面", "", "0.09", "1010101030" }, new object[] { "糯米", "", "0.09", "1010101010" });
            string dir = TestEnv.NewDir();
            using (MultiForm multi = new MultiForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("ImportProdsCodeBtn")));
                Ui.Answer("航天信息开票软件请选择TXT格式文件", "确定");
                Ui.ChooseFile(xls);
                // Unlike the customer import, the click returns before the success message, so
                // Wait comes first and the message is awaited for up to 60 seconds.
                Ui.Wait(pending);
                Assert.Contains("成功导入4条数据", Ui.Answer("成功导入", "确定", 60000));
                // Polls until the form's InputUserProdCodeBgWorker field reads null, taken as the
                // end of the import, before reading the database.
                Ui.Until(() => multi.C<System.ComponentModel.BackgroundWorker>("InputUserProdCodeBgWorker") == null, "the import to end");
                Assert.Equal("谷物", Table("spbm").Select("spmc='面粉'").Single()["ssflmc"]);

                pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("button56")));
                // Here the format question precedes the folder dialog.
                Ui.Answer("请选择导出的商品编码文件格式", "XML格式");
                Ui.ChooseFolder(dir);
                Assert.Contains("仅导出部分", Ui.Answer("导出成功", "确定"));
                Ui.Wait(pending);
            }
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(Path.Combine(dir, "商品编码_FY.xml"));
            // Three Row nodes are written for four imported products, as the partial-export notice
            // says.
            Assert.Equal(3, doc.SelectNodes("//SPXX/Row").Count);
        }

        [Fact]
        public void M14_SellerWithOwnLimitAndBankAccountsIsUsedOnHomePage()
        {
            using (MultiForm multi = new MultiForm())
            {
                // The home page starts at 十万元版 so the later switch to 万元版 can only come from the
                // chosen seller's own limit.
                multi.SetLimit("十万元版");
                multi.SetText("xsfmcTb", "己公司");
                multi.SetText("xsfshTb", "TAX6");
                multi.SetText("xsfyhzhTb", "银行A");
                multi.SetText("xsfkprTb", "张三");
                Ui.Run(() => OneForm.Pick(multi.C<ComboBox>("XsfFpXeMcCb"), "万元版"));
                // Picking the 万元版 preset fills the seller's limit box with 9999.99.
                Assert.Equal("9999.99", Ui.Run(() => multi.C<TextBox>("XsfFpxeValTb").Text));
                // Answering 否 stores the seller without putting it into use on the home page.
                multi.Click("AddSellerInfoBtn", "是否马上使用", "否");
                Assert.Equal("9999.99", Table("xfxx").Rows[0]["fpxe"]);

                multi.SetText("xsfmcTb", "己");
                Assert.Contains("查询到1条数据", multi.Click("QrySellerInfoBtn", "查询到", "确定"));
                Ui.Run(() => EditCell(multi.Grid("SellerInfoDgv"), 0, "xfyhzh2", "银行B"));
                Assert.Equal("银行B", Table("xfxx").Rows[0]["xfyhzh2"]);

                // Picking the seller on the home page fills its tax number, both bank accounts and
                // its limit, and moves the home preset to 万元版.
                Ui.Run(() => OneForm.Pick(multi.C<ComboBox>("xfmcOuputTb"), "己公司"));
                Assert.Equal("TAX6", Ui.Run(() => multi.C<TextBox>("xfshOutputTb").Text));
                Assert.Equal(new[] { "银行A", "银行B" }, Ui.Run(() => multi.C<ComboBox>("xfyhzhOutputCb").Items.Cast<object>().Select(o => o.ToString()).ToArray()));
                Assert.Equal("9999.99", Ui.Run(() => multi.C<TextBox>("FpxeValTb").Text));
                Assert.Equal("万元版", Ui.Run(() => multi.C<ComboBox>("FpXeMcCb").Text));
                // Polls rather than checking once, as the lastUseXfxx row may appear after the
                // pick returns.
                Ui.Until(() => Table("lastUseXfxx").Rows.Count == 1, "the seller to be remembered");

                Ui.Run(() => multi.Grid("SellerInfoDgv").Rows[0].Selected = true);
                // Deleting the seller also drops it from the home combo box and blanks the home
                // seller fields, including the drawer.
                multi.ClickMenu("SellerDelTsmi", "确定要删除选中行的数据吗", "是", "已成功删除1条记录", "确定");
                Assert.Empty(Table("xfxx").Rows);
                Assert.DoesNotContain("己公司", Ui.Run(() => multi.C<ComboBox>("xfmcOuputTb").Items.Cast<object>().Select(o => o.ToString()).ToArray()));
                Assert.Equal(new[] { "", "", "", "" }, Ui.Run(() => new[] { multi.C<ComboBox>("xfmcOuputTb").Text, multi.C<TextBox>("xfshOutputTb").Text, multi.C<ComboBox>("xfyhzhOutputCb").Text, multi.C<TextBox>("kpr_output_tb").Text }));
            }
        }

        [Fact]
        public void M15_ImportsAndExportsSellers()
        {
            // Nine columns, with the limit and a second bank account, so both reach xfxx on
            // import.
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "sellers.xlsx", new[] { "开票方名称", "开票方税号", "地址电话", "开户行及账号", "开票人", "收款人", "复核人", "发票限额", "开户行及账号2" },
                new object[] { "壬公司", "T9", "地址9", "银行9", "甲", "乙", "丙", "99999.99", "银行10" });
            string dir = TestEnv.NewDir();
            using (MultiForm multi = new MultiForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("ImportSellerInfoBtn")));
                Ui.Answer("所选的Excel格式开票方文件需要满足以下要求", "确定");
                Ui.ChooseFile(xls);
                Assert.Contains("成功导入1条数据", Ui.Answer("成功导入", "确定"));
                Ui.Wait(pending);
                Assert.Contains("壬公司", Ui.Run(() => multi.C<ComboBox>("xfmcOuputTb").Items.Cast<object>().Select(o => o.ToString()).ToArray()));

                // A query first fills the grid that the export writes out.
                multi.Click("QrySellerInfoBtn", "查询到", "确定");
                pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("OutputSellerInfoBtn")));
                // The save dialog is answered through ChooseFile, and the result box has an "OK"
                // button rather than 确定.
                Ui.ChooseFile(Path.Combine(dir, "sellers.xls"));
                Ui.Answer("保存成功", "OK");
                Ui.Wait(pending);
            }
            // Checked after the form is disposed; the rows stay in SysConf.db.
            DataRow seller = Table("xfxx").Rows[0];
            Assert.Equal("99999.99", seller["fpxe"]);
            Assert.Equal("银行10", seller["xfyhzh2"]);
            // The exported file is read back with ExcelHelper; the first cell holds the seller
            // name.
            DataTable exported = new ExcelHelper.ExcelHelp().ExcelToTable(Path.Combine(dir, "sellers.xls"));
            Assert.Equal("壬公司", exported.Rows[0][0]);
        }

        [Fact]
        public void M16_SettingsAreSavedAndLoadedAtNextStart()
        {
            using (MultiForm multi = new MultiForm())
            {
                Ui.Run(() =>
                {
                    OneForm.ShowPage(multi.C<Control>("OtherSetBtn"));
                    multi.C<CheckBox>("AutoSaveSellerInfoCb").Checked = true;
                    multi.C<CheckBox>("WithoutInvoListCb").Checked = true;
                    multi.C<CheckBox>("SingleXmlFileCb").Checked = false;
                    multi.C<CheckBox>("AllowGoodsCntEmptyCb").Checked = true;
                    multi.C<CheckBox>("EnSplitSingleProdPriceOvLimitCb").Checked = true;
                    multi.C<CheckBox>("SelDefaultProdCode_cb").Checked = true;
                    multi.C<TextBox>("DefaultProdCode_tb").Text = "1010101020";
                    OneForm.UserClick(multi.C<RadioButton>("NoHasTaxInputExcelRb"));
                    OneForm.UserClick(multi.C<RadioButton>("SelEleInvoRb"));
                    OneForm.UserClick(multi.C<RadioButton>("SelUserExcelTypeRb"));
                });
                // Each page group has its own save button, and each is clicked so every option
                // written above is stored.
                multi.Click("OtherSetBtn", "保存成功", "确定");
                multi.Click("SplitProdAmntBtn", "保存成功", "确定");
                multi.Click("ProdCodeAndInvoLimtSetBtn", "保存成功", "确定");
                // Selecting this radio button opens a notice by itself.
                multi.Click("SelInvoLimtRb", "节省发票模式", "确定");
                string path = TestEnv.NewDir();
                multi.SetText("InvoFileSavePathTb", path);
                multi.Click("InvoFileSavePathSet_btm", "保存成功", "确定");
            }
            // again: true keeps the database and settings file, so this form loads what the first
            // one saved.
            using (MultiForm again = new MultiForm(again: true))
            {
                Assert.True(Ui.Run(() => again.C<CheckBox>("AutoSaveSellerInfoCb").Checked && again.C<CheckBox>("WithoutInvoListCb").Checked
                    && !again.C<CheckBox>("SingleXmlFileCb").Checked && again.C<CheckBox>("AllowGoodsCntEmptyCb").Checked
                    && again.C<CheckBox>("EnSplitSingleProdPriceOvLimitCb").Checked && again.C<RadioButton>("NoHasTaxInputExcelRb").Checked
                    && again.C<RadioButton>("SelEleInvoRb").Checked && again.C<RadioButton>("SelUserExcelTypeRb").Checked
                    && again.C<RadioButton>("SelInvoLimtRb").Checked && again.C<GroupBox>("UserDefXlsSeqNoCfgGb").Enabled));
                Assert.Equal("1010101020", Ui.Run(() => again.C<TextBox>("DefaultProdCode_tb").Text));
                // The class name is looked up from the saved code 1010101020 when the form loads.
                Assert.Equal("谷物", Ui.Run(() => again.C<TextBox>("Ssflmc_lb").Text));
                Assert.Equal("电子普通/专用发票", Ui.Run(() => again.C<Label>("fplx_label").Text));
                // The shown path is compared with the stored InvoFileDefaultPath value rather than
                // with the typed string.
                Assert.Equal(OneForm.Config("InvoFileDefaultPath"), Ui.Run(() => again.C<TextBox>("InvoFileSavePathTb").Text));
            }
        }

        [Fact]
        public void M17_BacksUpDatabaseAndSettingsAndRestoresSettings()
        {
            string dir = TestEnv.NewDir();
            using (MultiForm multi = new MultiForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("BakupDbBtn")));
                Ui.ChooseFolder(dir);
                Ui.Answer("备份成功", "确定");
                Ui.Wait(pending);
                pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("SysCfgBakBtn")));
                Ui.ChooseFolder(dir);
                Ui.Answer("备份成功", "确定");
                Ui.Wait(pending);
                // The database backup leaves exactly one file named SysConf.db_*.rec in the
                // folder.
                Assert.Single(Directory.GetFiles(dir, "SysConf.db_*.rec"));

                // This radio click writes the settings file at once, so fplx becomes "dzfp" before
                // the restore.
                Ui.Run(() => OneForm.UserClick(multi.C<RadioButton>("SelEleInvoRb")));
                Assert.Equal("dzfp", OneForm.Config("fplx"));
                Program.mutex = new System.Threading.Mutex();
                pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("SysCfgRestoreBtn")));
                Ui.ChooseFile(Path.Combine(dir, "SoftCfg.conf.bak"));
                Ui.Answer("还原成功", "确定");
                // the restart that follows can't start a second test runner
                Assert.True(pending.Done.WaitOne(30000));
                // The restored backup was taken before the switch, so fplx is back to "zzfp".
                Assert.Equal("zzfp", OneForm.Config("fplx"));
            }
        }
            [Fact]
        public void M18_DefaultCodeIsLookedUpAndRatePolicyNeedsZeroRateType()
        {
            using (MultiForm multi = new MultiForm())
            {
                Ui.Run(() =>
                {
                    OneForm.ShowPage(multi.C<CheckBox>("SelDefaultProdCode_cb"));
                    multi.C<CheckBox>("SelDefaultProdCode_cb").Checked = true;
                    multi.C<TextBox>("DefaultProdCode_tb").Text = "1010101030";
                });
                // The lookup chooses the first matching code, expanding 1010101030 to the 19-digit
                // 1010101030000000000.
                OneForm.PickFirstCode();
                Assert.Equal("1010101030000000000", Ui.Run(() => multi.C<TextBox>("DefaultProdCode_tb").Text));
                multi.Click("ProdCodeAndInvoLimtSetBtn", "保存成功", "确定");
                Assert.Equal("1010101030000000000", OneForm.Config("DefaultProdCode"));

                Ui.Run(() =>
                {
                    OneForm.UserClick(multi.C<CheckBox>("SelSingleSlv_cb"));
                    multi.C<ComboBox>("SoftSelSlv_cb").SelectedItem = "0%";
                    multi.C<ComboBox>("lsvbs_cb").SelectedItem = "";
                });
                // A 0% rate with no zero-rate type chosen is refused, and nothing is saved.
                multi.Click("slv_yhzc_btm", "请选择“零税率类型”", "确定");
                Ui.Run(() => multi.C<ComboBox>("lsvbs_cb").SelectedItem = "免税");
                // With 免税 chosen the same click saves both values.
                multi.Click("slv_yhzc_btm", "保存成功", "确定");
                Assert.Equal("0%", OneForm.Config("SoftSelSlvVal"));
                Assert.Equal("免税", OneForm.Config("LsvBs"));
            }
        }

        [Fact]
        public void M19_ProductCodeTypedInGridIsLookedUpAndSaved()
        {
            using (MultiForm multi = new MultiForm(seed: () => OneForm.Insert("spbm", "spmc", "玉米", "ggxh", "", "ssbm", "101", "ssflmc", "***", "slv", "0.09", "sfxsyhzc", "否", "yhzclx", "", "lslbs", "")))
            {
                multi.Click("QryProdTaxCodeBtn");
                Ui.Run(() =>
                {
                    DataGridView grid = multi.Grid("ProdTaxCodeDgv");
                    // The edit is left open: PickFirstCode answers the lookup the typed code
                    // opens, and choosing it ends the edit.
                    grid.CurrentCell = grid.Rows[0].Cells["ssbm"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "1010101030";
                });
                OneForm.PickFirstCode();
                DataRow row = Table("spbm").Rows[0];
                // Both the full 19-digit code and its class name replace the seeded values in the
                // stored row.
                Assert.Equal("1010101030000000000", row["ssbm"]);
                Assert.Equal("谷物", row["ssflmc"]);
            }
        }
    }
}
