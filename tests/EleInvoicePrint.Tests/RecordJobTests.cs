/*
 * Tests the buyer, product tax-code and seller pages of OneForm against the SysConf SQLite
 * database. Each test builds a OneForm, sometimes with a seed delegate that inserts rows first. It
 * then drives the page's controls and reads the stored result back through Table, so the
 * assertions check what was written to the database. Tests that open file or folder choosers start
 * the click with Ui.Begin and finish with Ui.Wait, with the chooser and message steps placed
 * between them. Those steps follow each button's own order: buyer export picks the folder first,
 * while product export picks the format first.
 */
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
    /// The records kept in SysConf.db: buyers (J34-J41), product tax codes (J42-J50), sellers (J51-J57).
    /// </summary>
    public class RecordJobTests : TestBase
    {
        /// <summary>
        /// Reads every row of the named table from the SysConf database file, so assertions see
        /// committed data rather than grid contents.
        /// </summary>
        private static DataTable Table(string name)
        {
            return SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, name);
        }

        /// <summary>
        /// Buyers are numbered from 1, so a count of 2 gives GS1/购方公司1/TAX1 and GS2/购方公司2/TAX2.
        /// Every seeded name contains 公司, which the query in J35 relies on.
        /// </summary>
        private static void SeedBuyers(int count)
        {
            for (int i = 1; i <= count; i++)
            {
                OneForm.Insert("gfxx", "gfjp", "GS" + i, "gfmc", "购方公司" + i, "gfsh", "TAX" + i, "gfyhzh", "BANK" + i, "gfdzdh", "ADDR" + i);
            }
        }

        /// <summary>
        /// Every seeded product shares the same tax code, class 谷物 and rate 0.13, and only the name
        /// and spec carry the index. J46 relies on the 0.13 default, and J43 relies on the names
        /// 商品1 to 商品N.
        /// </summary>
        private static void SeedProducts(int count)
        {
            for (int i = 1; i <= count; i++)
            {
                OneForm.Insert("spbm", "spmc", "商品" + i, "ggxh", "型号" + i, "ssbm", "1010101010000000000", "ssflmc", "谷物", "slv", "0.13", "sfxsyhzc", "否", "yhzclx", "", "lslbs", "");
            }
        }

        /// <summary>
        /// Whatever Ui.Do returns is joined with newlines, so one Assert.Contains can search all of
        /// it. Callers that pass no answers ignore the result.
        /// </summary>
        private static string Click(OneForm one, string name, params string[] answers)
        {
            return string.Join("\n", Ui.Do(() => OneForm.UserClick(one.C<Control>(name)), answers));
        }

        private static DataGridView Grid(OneForm one, string name)
        {
            return one.C<DataGridView>(name);
        }

        private static void SetText(OneForm one, string box, string text)
        {
            Ui.Run(() => one.C<Control>(box).Text = text);
        }

        [Fact]
        public void J34_AddsBuyerAndRefusesSameNameAgain()
        {
            using (OneForm one = new OneForm())
            {
                // Only the name and tax number are typed; the initials stored below are not
                // entered by the test.
                SetText(one, "gfxxgl_gfmc_tb", "丙公司");
                SetText(one, "gfxxgl_gfsh_tb", "TAX3");
                Click(one, "button54", "添加成功", "确定");
                // The initials BGS are derived from the typed name 丙公司, one letter per character.
                Assert.Equal("BGS", Table("gfxx").Rows[0]["gfjp"]);
                // A successful add must also add the name to the buyer combo on the output side.
                Assert.Contains("丙公司", Ui.Run(() => one.C<ComboBox>("gfmc_output_cb").Items.Cast<object>().Select(o => o.ToString()).ToList()));
                // A second add with the same name is refused, and the count check shows no
                // duplicate row was written.
                Click(one, "button54", "购方名称已存在", "确定");
                Assert.Equal(1, Table("gfxx").Rows.Count);
            }
        }

        [Fact]
        public void J35_QueriesBuyersIntoGrid()
        {
            // Three buyers are stored, but 其他单位 lacks 公司, so the name filter below should match
            // only the two seeded by SeedBuyers.
            using (OneForm one = new OneForm(seed: () => { SeedBuyers(2); OneForm.Insert("gfxx", "gfjp", "QT", "gfmc", "其他单位", "gfsh", "T9"); }))
            {
                SetText(one, "gfxxgl_gfmc_tb", "公司");
                Assert.Contains("查询到2条数据", Click(one, "gfxxgl_cx_btm", "查询到", "确定"));
                Assert.Equal(2, Ui.Run(() => Grid(one, "CustomerDgv").RowCount));
                // Besides the row count, the gfmc column must carry its display header rather than
                // the raw column name.
                Assert.Equal("购方名称", Ui.Run(() => Grid(one, "CustomerDgv").Columns["gfmc"].HeaderText));
            }
        }

        [Fact]
        public void J36_EditsBuyerInGrid()
        {
            using (OneForm one = new OneForm(seed: () => SeedBuyers(1)))
            {
                Click(one, "gfxxgl_cx_btm", "查询到", "确定");
                // EndEdit alone commits the cell. No save button is pressed, so the table read
                // below shows whether a grid edit reaches the database directly.
                Ui.Run(() =>
                {
                    DataGridView grid = Grid(one, "CustomerDgv");
                    grid.CurrentCell = grid.Rows[0].Cells["gfsh"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "NEWTAX";
                    grid.EndEdit();
                });
                Assert.Equal("NEWTAX", Table("gfxx").Rows[0]["gfsh"]);
            }
        }

        [Fact]
        public void J37_DeletesSelectedBuyer()
        {
            using (OneForm one = new OneForm(seed: () => SeedBuyers(2)))
            {
                Click(one, "gfxxgl_cx_btm", "查询到", "确定");
                // ClearSelection runs first so that exactly one row is selected. The count then
                // drops from 2 to 1.
                Ui.Run(() => { Grid(one, "CustomerDgv").ClearSelection(); Grid(one, "CustomerDgv").Rows[0].Selected = true; });
                Click(one, "button1", "确定要删除选中行的数据吗", "是", "已成功删除1条记录", "确定");
                Assert.Equal(1, Table("gfxx").Rows.Count);
            }
        }

        [Fact]
        public void J37_DeleteBeforeQueryIsRefused()
        {
            using (OneForm one = new OneForm(seed: () => SeedBuyers(1)))
            {
                // No query has filled the grid yet, so the delete is refused and the single seeded
                // buyer stays.
                Click(one, "button1", "请查询后再删除", "确定");
                Assert.Equal(1, Table("gfxx").Rows.Count);
            }
        }

        [Fact]
        public void J38_ClearsBuyerForm()
        {
            using (OneForm one = new OneForm(seed: () => SeedBuyers(1)))
            {
                // Text is typed and a query is run first, so the clear must empty both the box and
                // the grid.
                SetText(one, "gfxxgl_gfsh_tb", "X");
                Click(one, "gfxxgl_cx_btm", "查询到", "确定");
                Click(one, "button53");
                Assert.Equal("", Ui.Run(() => one.C<TextBox>("gfxxgl_gfsh_tb").Text));
                // A null DataSource means the grid was unbound, not just emptied of rows.
                Assert.Null(Ui.Run(() => Grid(one, "CustomerDgv").DataSource));
            }
        }

        [Fact]
        public void J39_ImportsBuyersFromTxtSkippingDuplicates()
        {
            // The file is written in code page 936 so that the Chinese names match the encoding
            // the import reads.
            string txt = Path.Combine(TestEnv.NewDir(), "buyers.txt");
            // The first line is a header. Fields are separated by "~~": index, name, initials, tax
            // number, address, bank, then empty fields. Row 3 repeats 丁公司, so 2 are imported and 1
            // is skipped.
            File.WriteAllText(txt, "//客户编码\r\n" +
                "1~~丁公司~~DGS~~TAX4~~地址4~~银行4~~~~~~\r\n" +
                "2~~戊公司~~WGS~~TAX5~~地址5~~银行5~~~~~~\r\n" +
                "3~~丁公司~~DGS~~TAX4~~地址4~~银行4~~~~~~\r\n", Encoding.GetEncoding(936));
            using (OneForm one = new OneForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button52")));
                Ui.Answer("航天信息开票软件请选择TXT格式文件", "确定");
                Ui.ChooseFile(txt);
                Assert.Contains("成功导入2条数据！\r\n跳过重复数据1条", Ui.Answer("成功导入", "确定"));
                Ui.Wait(pending);
            }
            // Single fails if the duplicate check had let 戊公司 in twice. Address and bank must land
            // in gfdzdh and gfyhzh respectively.
            DataRow row = Table("gfxx").Select("gfmc='戊公司'").Single();
            Assert.Equal("银行5", row["gfyhzh"]);
            Assert.Equal("地址5", row["gfdzdh"]);
        }

        [Fact]
        public void J39_XmlRowWithoutAddressOrBankGetsNoneOfThePreviousRow()
        {
            string xml = Path.Combine(TestEnv.NewDir(), "buyers.xml");
            // The second Row omits DZ and YHZH, and the file is UTF-8 without a byte order mark.
            File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Data><KHXX>" +
                "<Row MC=\"丁公司\" JM=\"DGS\" NSRSBH=\"TAX4\" DZ=\"地址4\" YHZH=\"银行4\"/>" +
                "<Row MC=\"戊公司\" JM=\"WGS\" NSRSBH=\"TAX5\"/></KHXX></Data>", new UTF8Encoding(false));
            using (OneForm one = new OneForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button52")));
                Ui.Answer("航天信息开票软件请选择TXT格式文件", "确定");
                Ui.ChooseFile(xml);
                Assert.Contains("成功导入2条数据", Ui.Answer("成功导入", "确定"));
                Ui.Wait(pending);
            }
            // 戊公司 follows a row that did have an address and bank. Empty strings here show that
            // those values were not carried over to it.
            DataRow row = Table("gfxx").Select("gfmc='戊公司'").Single();
            Assert.Equal("", row["gfyhzh"]);
            Assert.Equal("", row["gfdzdh"]);
        }

        [Fact]
        public void J40_ExportsOnlyThreeBuyersWithoutLicence()
        {
            string dir = TestEnv.NewDir();
            // Five buyers are seeded, yet only three should reach the file, with a message that
            // the export is partial.
            using (OneForm one = new OneForm(seed: () => SeedBuyers(5)))
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button15")));
                Ui.ChooseFolder(dir);
                Ui.Answer("请选择导出的客户编码文件格式", "TXT格式");
                Assert.Contains("当前操作仅导出部分客户编码信息", Ui.Answer("导出成功", "确定"));
                Ui.Wait(pending);
            }
            string[] lines = File.ReadAllLines(Path.Combine(dir, "客户编码.txt"), Encoding.GetEncoding(936));
            // Counting lines that contain 购方公司 skips any header line in the exported file.
            Assert.Equal(3, lines.Count(l => l.Contains("购方公司")));
        }

        [Fact]
        public void J41_NameGivesInitials()
        {
            using (OneForm one = new OneForm())
            {
                SetText(one, "gfxxgl_gfmc_tb", "广州小麦公司");
                // Setting the name box alone fills the initials box. For example, 广州小麦公司 gives
                // GZXMGS, one capital per character.
                Assert.Equal("GZXMGS", Ui.Run(() => one.C<TextBox>("gfxxgl_gfjp_tb").Text));
            }
        }

        [Fact]
        public void J42_AddsProductWithClassFromTaxTable()
        {
            using (OneForm one = new OneForm())
            {
                Ui.Run(() =>
                {
                    OneForm.ShowPage(one.C<Control>("bmgl_spmc_tb"));
                    one.C<TextBox>("bmgl_spmc_tb").Text = "东北大米";
                    one.C<TextBox>("bmgl_spgg_tb").Text = "5kg";
                    one.C<TextBox>("bmgl_spbm_tb").Text = "1010101010";
                    // Choosing "9%" in the rate combo must be stored as the decimal string "0.09",
                    // as checked below.
                    one.C<ComboBox>("bmglSlvCb").SelectedItem = "9%";
                });
                Click(one, "AddProdTaxCodeBtn", "添加成功", "确定");
                DataRow row = Table("spbm").Rows[0];
                Assert.Equal("东北大米", row["spmc"]);
                // Only the 10-digit code 1010101010 was typed. The class name 谷物 is filled in from
                // the tax table lookup on that code.
                Assert.Equal("谷物", row["ssflmc"]);
                Assert.Equal("0.09", row["slv"]);
                // Name and spec both match the row just added, so the second add is refused.
                Click(one, "AddProdTaxCodeBtn", "该商品名称和规格型号已存在", "确定");
            }
        }

        [Fact]
        public void J42_ZeroRateProductKeepsItsZeroRateType()
        {
            using (OneForm one = new OneForm())
            {
                Ui.Run(() =>
                {
                    OneForm.ShowPage(one.C<Control>("bmgl_spmc_tb"));
                    one.C<TextBox>("bmgl_spmc_tb").Text = "出口小麦";
                    one.C<TextBox>("bmgl_spbm_tb").Text = "1010101020";
                    one.C<ComboBox>("bmglSlvCb").SelectedItem = "0%";
                    // With a 0% rate, the zero-rate type chosen in SpxxLsllxComb must be kept in
                    // the lslbs column.
                    one.C<ComboBox>("SpxxLsllxComb").SelectedItem = "普通零税率";
                });
                Click(one, "AddProdTaxCodeBtn", "添加成功", "确定");
                Assert.Equal("普通零税率", Table("spbm").Rows[0]["lslbs"]);
            }
        }

        [Fact]
        public void J43_QueriesProductsPageByPage()
        {
            using (OneForm one = new OneForm(seed: () => SeedProducts(35)))
            {
                Click(one, "QryProdTaxCodeBtn");
                // With 35 products, the first page shows 30 rows and the next page shows the
                // remaining 35 − 30 = 5.
                Assert.Equal(30, Ui.Run(() => Grid(one, "ProdTaxCodeDgv").RowCount));
                // The link's OnLinkClicked is raised directly with its first link, since no real
                // mouse click happens in the test.
                Ui.Run(() => OneForm.Raise(one.C<LinkLabel>("NextPageLk"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(one.C<LinkLabel>("NextPageLk").Links[0])));
                Assert.Equal(5, Ui.Run(() => Grid(one, "ProdTaxCodeDgv").RowCount));
                SetText(one, "bmgl_spmc_tb", "商品3");
                Click(one, "QryProdTaxCodeBtn");
                // The filter 商品3 matches 商品3 and 商品30 to 商品35, which is 1 + 6 = 7 rows.
                Assert.Equal(7, Ui.Run(() => Grid(one, "ProdTaxCodeDgv").RowCount));
            }
        }

        [Fact]
        public void J44_EditsProductRateInGrid()
        {
            using (OneForm one = new OneForm(seed: () => SeedProducts(1)))
            {
                Click(one, "QryProdTaxCodeBtn");
                Ui.Run(() =>
                {
                    DataGridView grid = Grid(one, "ProdTaxCodeDgv");
                    // The spec cell ggxh is edited, and the change must reach the spbm table
                    // without any save step.
                    grid.CurrentCell = grid.Rows[0].Cells["ggxh"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "新型号";
                    grid.EndEdit();
                });
                Assert.Equal("新型号", Table("spbm").Rows[0]["ggxh"]);
            }
        }

        [Fact]
        public void J45_DeletesSelectedProducts()
        {
            using (OneForm one = new OneForm(seed: () => SeedProducts(3)))
            {
                Click(one, "QryProdTaxCodeBtn");
                // Two of the three rows are selected, so the menu delete should report 2 and leave
                // 1 row.
                Ui.Run(() => { DataGridView grid = Grid(one, "ProdTaxCodeDgv"); grid.ClearSelection(); grid.Rows[0].Selected = true; grid.Rows[1].Selected = true; });
                Ui.Do(() => one.C<ContextMenuStrip>("ProdTaxCodeCms").Items["ProdTaxCodeDelTsmi"].PerformClick(), "确定要删除选中行的数据吗", "是", "成功删除2条", "确定");
                Assert.Equal(1, Table("spbm").Rows.Count);
            }
        }

        [Fact]
        public void J45_RowAlreadyGoneFromDatabaseIsPassedOver()
        {
            using (OneForm one = new OneForm(seed: () => SeedProducts(2)))
            {
                Click(one, "QryProdTaxCodeBtn");
                // 商品1 is removed from the database after the grid was filled, so the grid still
                // shows it. The delete below then reports only 1 removed and leaves the table
                // empty.
                SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName, "spbm", new SliteMultItems { name = "spmc", val = "商品1" });
                Ui.Run(() => { DataGridView grid = Grid(one, "ProdTaxCodeDgv"); grid.ClearSelection(); grid.Rows[0].Selected = true; grid.Rows[1].Selected = true; });
                Ui.Do(() => one.C<ContextMenuStrip>("ProdTaxCodeCms").Items["ProdTaxCodeDelTsmi"].PerformClick(), "确定要删除选中行的数据吗", "是", "成功删除1条", "确定");
                Assert.Empty(Table("spbm").Rows);
            }
        }

        [Fact]
        public void J46_UpdatesRateOfSelectedProducts()
        {
            using (OneForm one = new OneForm(seed: () => SeedProducts(2)))
            {
                Click(one, "QryProdTaxCodeBtn");
                Ui.Run(() =>
                {
                    DataGridView grid = Grid(one, "ProdTaxCodeDgv");
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    // Only one row is selected, and the rate combo is set to 9% before the menu
                    // item applies it.
                    one.C<ComboBox>("bmglSlvCb").SelectedItem = "9%";
                });
                Ui.Do(() => one.C<ContextMenuStrip>("ProdTaxCodeCms").Items["ChgSlvTsmi"].PerformClick(), "即将把选中的商品税率", "确定", "成功更新1条", "确定");
                // Sorting makes the check independent of which row was updated. Ordinally "0.09"
                // sorts before "0.13", so the array reads updated row then untouched row.
                Assert.Equal(new[] { "0.09", "0.13" }, Table("spbm").Rows.Cast<DataRow>().Select(r => r["slv"].ToString()).OrderBy(s => s).ToArray());
            }
        }

        [Fact]
        public void J47_DeletesAllProducts()
        {
            using (OneForm one = new OneForm(seed: () => SeedProducts(3)))
            {
                // No query is run first. The delete-all works on the whole table after the
                // confirmation is answered.
                Click(one, "DelAllProdCodeBtn", "即将删除数据库中全部商品税收分类编码数据", "是", "删除成功", "确定");
                Assert.Empty(Table("spbm").Rows);
            }
        }

        [Fact]
        public void J48_ClearsProductPage()
        {
            using (OneForm one = new OneForm(seed: () => SeedProducts(2)))
            {
                SetText(one, "bmgl_spmc_tb", "商品");
                Click(one, "QryProdTaxCodeBtn");
                Click(one, "ClearProdTaxCodeQryRes");
                // The grid is unbound and the filter box is emptied.
                Assert.Null(Ui.Run(() => Grid(one, "ProdTaxCodeDgv").DataSource));
                Assert.Equal("", Ui.Run(() => one.C<TextBox>("bmgl_spmc_tb").Text));
            }
        }

        [Fact]
        public void J49_ImportsProductCodesFromExcel()
        {
            // The sheet has a header row and two data rows. 面粉 has an empty spec, and both codes
            // have only 10 digits.
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "codes.xlsx", new[] { "商品名称", "商品规格", "税率", "税收分类编码" },
                new object[] { "东北大米", "5kg", "0.09", "1010101010" },
                new object[] { "面粉", "", "0.09", "1010101020" });
            using (OneForm one = new OneForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button57")));
                Ui.Answer("航天信息开票软件请选择TXT格式文件", "确定");
                Ui.ChooseFile(xls);
                // Here Wait comes before the result message. The click returns while the import
                // still runs, and the message is answered afterwards with a 60000 timeout.
                Ui.Wait(pending);
                Assert.Contains("成功导入2条数据", Ui.Answer("成功导入", "确定", 60000));
                // The table is read only after this wait for the import to end, so the check does
                // not race the import.
                Ui.Until(() => one.C<System.ComponentModel.BackgroundWorker>("InputUserProdCodeBgWorker") == null, "the import to end");
            }
            DataRow flour = Table("spbm").Select("spmc='面粉'").Single();
            // The class for 面粉 is resolved from its code 1010101020, just as for typed products.
            Assert.Equal("谷物", flour["ssflmc"]);
        }

        [Fact]
        public void J49_SheetWithoutCodeColumnIsRefused()
        {
            // Without a 税收分类编码 column, the sheet must be refused with a format message, and
            // nothing is stored.
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "codes.xlsx", new[] { "商品名称", "商品规格", "税率" },
                new object[] { "东北大米", "5kg", "0.09" });
            using (OneForm one = new OneForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button57")));
                Ui.Answer("航天信息开票软件请选择TXT格式文件", "确定");
                Ui.ChooseFile(xls);
                Ui.Wait(pending);
                Ui.Answer("所选的Excel文件格式不对", "确定");
                Ui.Until(() => one.C<System.ComponentModel.BackgroundWorker>("InputUserProdCodeBgWorker") == null, "the import to end");
            }
            Assert.Equal(0, Table("spbm").Rows.Count);
        }

        [Fact]
        public void J50_ExportsOnlyThreeProductsWithoutLicence()
        {
            string dir = TestEnv.NewDir();
            using (OneForm one = new OneForm(seed: () => SeedProducts(5)))
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button56")));
                // The product export asks for the format before the folder, unlike the buyer
                // export.
                Ui.Answer("请选择导出的商品编码文件格式", "XML格式");
                Ui.ChooseFolder(dir);
                Assert.Contains("仅导出部分", Ui.Answer("导出成功", "确定"));
                Ui.Wait(pending);
            }
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(Path.Combine(dir, "商品编码_FY.xml"));
            // Five products are seeded, but only three Row elements are expected, with exactly
            // these BM values in this order.
            Assert.Equal(new[] { "2050001", "2050002", "2050003" }, doc.SelectNodes("//SPXX/Row").Cast<System.Xml.XmlNode>().Select(n => n.Attributes["BM"].Value).ToArray());
        }

        [Fact]
        public void J50_TxtExportFlagsTaxFreeProductAndReportsUnwritableFile()
        {
            string dir = TestEnv.NewDir();
            // A single tax-free product with rate 0 and the 是 flag is seeded, so its export line
            // carries those values.
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("spbm", "spmc", "种子", "ggxh", "", "ssbm", "1010101010000000000", "ssflmc", "谷物", "slv", "0", "sfxsyhzc", "是", "yhzclx", "免税", "lslbs", "免税")))
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button56")));
                Ui.Answer("请选择导出的商品编码文件格式", "TXT格式");
                Ui.ChooseFolder(dir);
                Ui.Answer("导出成功", "确定");
                Ui.Wait(pending);
                // The stored flag, class and tax-free type must appear in that order, separated by
                // "~~".
                Assert.Contains("~~是~~谷物~~免税~~1~~", File.ReadAllText(Path.Combine(dir, "商品编码_FY.txt"), Encoding.GetEncoding(936)));

                // a folder stands where the file would go, so the file cannot be written
                string blocked = TestEnv.NewDir();
                // The folder takes the file's exact name, so opening it for writing fails and the
                // failure message is expected instead of success.
                Directory.CreateDirectory(Path.Combine(blocked, "商品编码_FY.txt"));
                // A new pending click is started and waited on, so the second export also finishes
                // before the form is disposed.
                pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("button56")));
                Ui.Answer("请选择导出的商品编码文件格式", "TXT格式");
                Ui.ChooseFolder(blocked);
                Ui.Answer("导出失败", "确定");
                Ui.Wait(pending);
            }
        }

        [Fact]
        public void J51_AddsSellerAndRefusesSameName()
        {
            using (OneForm one = new OneForm())
            {
                SetText(one, "xsfmcTb", "己公司");
                SetText(one, "xsfshTb", "TAX6");
                SetText(one, "xsfkprTb", "张三");
                // After the add, the form asks whether to use the new seller at once. Answering
                // yes should put it into the seller combo checked below.
                Click(one, "AddSellerInfoBtn", "是否马上使用", "是");
                Assert.Equal("己公司", Ui.Run(() => one.C<ComboBox>("xfmcOuputTb").Text));
                Assert.Equal("TAX6", Table("xfxx").Rows[0]["xfsh"]);
                // The same seller name is refused on the second add.
                Click(one, "AddSellerInfoBtn", "销售方名称已存在", "确定");
            }
        }

        [Fact]
        public void J52_QueriesSellers()
        {
            using (OneForm one = new OneForm(seed: () => { OneForm.Insert("xfxx", "xfmc", "庚公司", "xfsh", "T7"); OneForm.Insert("xfxx", "xfmc", "辛公司", "xfsh", "T8"); }))
            {
                SetText(one, "xsfmcTb", "庚");
                // Of the two sellers, only 庚公司 contains 庚, so the query reports one row and it is
                // the first grid row.
                Assert.Contains("查询到1条数据", Click(one, "QrySellerInfoBtn", "查询到", "确定"));
                Assert.Equal("庚公司", Ui.Run(() => Grid(one, "SellerInfoDgv").Rows[0].Cells["xfmc"].Value));
            }
        }

        [Fact]
        public void J53_EditsSellerInGrid()
        {
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("xfxx", "xfmc", "庚公司", "xfsh", "T7", "kpr", "甲")))
            {
                Click(one, "QrySellerInfoBtn", "查询到", "确定");
                Ui.Run(() =>
                {
                    DataGridView grid = Grid(one, "SellerInfoDgv");
                    // The kpr cell is edited in the grid, and EndEdit alone must write 乙 to the
                    // table.
                    grid.CurrentCell = grid.Rows[0].Cells["kpr"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "乙";
                    grid.EndEdit();
                });
                Assert.Equal("乙", Table("xfxx").Rows[0]["kpr"]);
            }
        }

        [Fact]
        public void J54_DeletesSelectedSeller()
        {
            using (OneForm one = new OneForm(seed: () => { OneForm.Insert("xfxx", "xfmc", "庚公司"); OneForm.Insert("xfxx", "xfmc", "辛公司"); }))
            {
                Click(one, "QrySellerInfoBtn", "查询到", "确定");
                // Row 1 is selected alone. Either seller may remain, which is why the expected
                // combo items below are built from the database.
                Ui.Run(() => { Grid(one, "SellerInfoDgv").ClearSelection(); Grid(one, "SellerInfoDgv").Rows[1].Selected = true; });
                Click(one, "DelSellerInfoBtn", "确定要删除选中行的数据吗", "是", "已成功删除", "确定");
                Assert.Equal(1, Table("xfxx").Rows.Count);
                // After the delete, the seller combo holds an empty first entry followed by the
                // one remaining seller.
                Assert.Equal(new[] { "", Table("xfxx").Rows[0]["xfmc"].ToString() }, Ui.Run(() => one.C<ComboBox>("xfmcOuputTb").Items.Cast<object>().Select(o => o.ToString()).ToArray()));
            }
        }

        [Fact]
        public void J54_MenuDeletePassesOverRowGoneFromDatabaseAndHeaderGetsNoMenu()
        {
            using (OneForm one = new OneForm(seed: () => { OneForm.Insert("xfxx", "xfmc", "庚公司"); OneForm.Insert("xfxx", "xfmc", "辛公司"); }))
            {
                Click(one, "QrySellerInfoBtn", "查询到", "确定");
                // Raising the menu-needed event for row −1, the header row, must not fail before
                // the rest of the test runs.
                Ui.Run(() => OneForm.Raise(Grid(one, "SellerInfoDgv"), "OnCellContextMenuStripNeeded", new DataGridViewCellContextMenuStripNeededEventArgs(0, -1)));
                // 庚公司 leaves the database while both rows stay in the grid, so the menu delete
                // below reports 1 record and leaves the table empty.
                SQLiteHelper.SliteMultCondDelTabRecord(SQLiteHelper.SysConfDbFullName, "xfxx", new SliteMultItems { name = "xfmc", val = "庚公司" });
                Ui.Run(() => { DataGridView grid = Grid(one, "SellerInfoDgv"); grid.ClearSelection(); grid.Rows[0].Selected = true; grid.Rows[1].Selected = true; });
                Ui.Do(() => one.C<ContextMenuStrip>("SellerMenuStrip").Items["SellerDelTsmi"].PerformClick(), "确定要删除选中行的数据吗", "是", "已成功删除1条记录", "确定");
                Assert.Empty(Table("xfxx").Rows);
            }
        }

        [Fact]
        public void J55_ClearsSellerForm()
        {
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("xfxx", "xfmc", "庚公司")))
            {
                // Text is typed and a query is run first, so the clear must empty both the box and
                // the grid.
                SetText(one, "xsfshTb", "X");
                Click(one, "QrySellerInfoBtn", "查询到", "确定");
                Click(one, "ClearSellerQryResBtn");
                Assert.Equal("", Ui.Run(() => one.C<TextBox>("xsfshTb").Text));
                Assert.Null(Ui.Run(() => Grid(one, "SellerInfoDgv").DataSource));
            }
        }

        [Fact]
        public void J56_ImportsSellersFromExcel()
        {
            // All seven seller columns are given. The check below reads the last one, 复核人, which
            // is stored as fhr.
            string xls = OneForm.Xlsx(TestEnv.NewDir(), "sellers.xlsx", new[] { "销售方名称", "销售方税号", "地址电话", "开户行及账号", "开票人", "收款人", "复核人" },
                new object[] { "壬公司", "T9", "地址9", "银行9", "甲", "乙", "丙" });
            using (OneForm one = new OneForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("ImportSellerInfoBtn")));
                Ui.Answer("所选的Excel格式购方文件需要满足以下要求", "确定");
                Ui.ChooseFile(xls);
                Assert.Contains("成功导入1条数据", Ui.Answer("成功导入", "确定"));
                Ui.Wait(pending);
            }
            Assert.Equal("丙", Table("xfxx").Rows[0]["fhr"]);
        }

        [Fact]
        public void J57_ExportsQueriedSellersToExcel()
        {
            string dir = TestEnv.NewDir();
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("xfxx", "xfmc", "庚公司", "xfsh", "T7")))
            {
                Click(one, "QrySellerInfoBtn", "查询到", "确定");
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("OutputSellerInfoBtn")));
                // The save path is chosen in the dialog, and the file is read back with ExcelHelp
                // after the click finishes.
                Ui.ChooseFile(Path.Combine(dir, "sellers.xls"));
                Ui.Answer("保存成功", "OK");
                Ui.Wait(pending);
            }
            DataTable exported = new ExcelHelper.ExcelHelp().ExcelToTable(Path.Combine(dir, "sellers.xls"));
            // Column 0 of the exported sheet holds the seller name.
            Assert.Equal("庚公司", exported.Rows[0][0]);
        }
    }
}
