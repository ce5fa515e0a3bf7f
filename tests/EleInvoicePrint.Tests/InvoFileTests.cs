/*
 * Drives the single-buyer form through generating invoice files from an imported, checked goods
 * list, then inspects what ends up in the output folder. Each test opens a fresh OneForm, sets a
 * custom invoice limit, imports an .xlsx built by OneForm.Xlsx, fills the party fields with
 * FillInvoiceParties, clicks Conv2XmlBtn and answers the completion dialog. It then waits until
 * InputUserProdCodeBgWorker is null before the form is disposed. The output is read back: XML for
 * the default invoicing system, .xls pages for the cloud system, and no files at all when the list
 * still has errors.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// J15: generating the invoice file (生成开票文件) from a checked list.
    /// </summary>
    public class InvoFileTests : TestBase
    {
        /// <summary>
        /// Columns follow LiteHeader: name, spec, unit, quantity, price, amount, rate, code. Each
        /// amount is 113, or 100 net of the 13% rate, so two lines fit under a limit of 250 and
        /// three do not.
        /// </summary>
        private static readonly object[][] ThreeRows =
        {
            new object[] { "稻谷", "一级", "吨", 1.0, 113.0, 113.0, 0.13, "1010101010000000000" },
            new object[] { "小麦", "", "吨", 1.0, 113.0, 113.0, 0.13, "1010101020000000000" },
            new object[] { "玉米", "", "吨", 1.0, 113.0, 113.0, 0.13, "1010101030000000000" },
        };

        /// <summary>
        /// Runs on the UI thread through Ui.Run; the first J15 test finds these values in the XML
        /// (Gfmc, Bz, Skr) and the buyer saved in gfxx, and InvoFileSavePath_tb decides where the
        /// files are written.
        /// </summary>
        private static void FillInvoiceParties(OneForm one, string outDir)
        {
            Ui.Run(() =>
            {
                one.C<ComboBox>("gfmc_output_cb").Text = "测试购方有限公司";
                one.C<TextBox>("gfsh_output_tb").Text = "91440000000000000X";
                one.C<ComboBox>("xfmcOuputTb").Text = "测试销方有限公司";
                one.C<TextBox>("SellerTaxNoOutputTb").Text = "91110000000000000Y";
                one.C<TextBox>("kpr_output_tb").Text = "张三";
                one.C<TextBox>("skr_output_tb").Text = "李四";
                one.C<TextBox>("fhr_output_tb").Text = "王五";
                one.C<TextBox>("InvoNoteTb").Text = "合同号A1";
                one.C<CheckBox>("ChkPersonInfo_cb").Checked = true;
                one.C<CheckBox>("AutoSaveBuyerInfoCb").Checked = true;
                one.C<TextBox>("InvoFileSavePath_tb").Text = outDir;
            });
        }

        [Fact]
        public void J15_WritesXmlSplitIntoInvoicesByLimitAndSavesBuyer()
        {
            string outDir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                // Picks the 自定义 preset and types 250 into the limit box.
                one.SetLimitAmount("250");
                one.ImportList(OneForm.Xlsx(TestEnv.NewDir(), "list.xlsx", OneForm.LiteHeader, ThreeRows));
                FillInvoiceParties(one, outDir);
                // Ui.Do returns the texts of the dialogs it answered; [0] is the completion
                // message, which reports two invoices in one file.
                string done = Ui.Do(() => one.C<Button>("Conv2XmlBtn").PerformClick(), "发票文件已生成", "确定")[0];
                Assert.Contains("共2张发票，1份文件", done);
                // Keeps the form open until the worker that saves the goods codes is gone, so the
                // spbm count below sees the saved rows.
                Ui.Until(() => one.C<BackgroundWorker>("InputUserProdCodeBgWorker") == null, "the codes to be saved");
            }

            // Single requires exactly one XML file anywhere under the output folder.
            string xmlFile = Directory.GetFiles(outDir, "*.xml", SearchOption.AllDirectories).Single();
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            Assert.Equal("2", doc.SelectSingleNode("Kp/Fpxx/Zsl").InnerText);
            XmlNodeList invoices = doc.SelectNodes("Kp/Fpxx/Fpsj/Fp");
            // Line counts per invoice: 稻谷 and 小麦 on the first, 玉米 alone on the second.
            Assert.Equal(new[] { 2, 1 }, invoices.Cast<XmlNode>().Select(fp => fp.SelectNodes("Spxx/Sph").Count).ToArray());
            XmlNode first = invoices[0];
            Assert.Equal("测试购方有限公司", first.SelectSingleNode("Gfmc").InnerText);
            Assert.Equal("合同号A1", first.SelectSingleNode("Bz").InnerText);
            Assert.Equal("李四", first.SelectSingleNode("Skr").InnerText);
            Assert.Equal("1", first.SelectSingleNode("Hsbz").InnerText);
            Assert.Equal("稻谷", first.SelectSingleNode("Spxx/Sph/Spmc").InnerText);
            Assert.Equal("1010101010000000000", first.SelectSingleNode("Spxx/Sph/Spbm").InnerText);
            Assert.Equal("0.13", first.SelectSingleNode("Spxx/Sph/Slv").InnerText);
            Assert.Equal("玉米", invoices[1].SelectSingleNode("Spxx/Sph/Spmc").InnerText);

            DataTable buyers = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "gfxx");
            // One buyer row is saved, and spbm holds 3 rows, one for each goods code in the list.
            Assert.Equal("测试购方有限公司", buyers.Rows.Cast<DataRow>().Single()["gfmc"]);
            Assert.Equal(3, SQLiteUtil.SQLiteHelper.QryTabRecCnt(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm"));
        }

        [Fact]
        public void J15_SaveInvoicesModePacksRowsIntoFewerInvoices()
        {
            string outDir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                // Amounts are 226, 226, 113 and 113, which are 200, 200, 100 and 100 net of 13%.
                // The expected pairs each reach exactly 300 net, so the limit is met at equality;
                // taken in list order, the same rows would need three invoices.
                one.SetLimitAmount("300");
                one.ImportList(OneForm.Xlsx(TestEnv.NewDir(), "list.xlsx", OneForm.LiteHeader,
                    new object[] { "稻谷", "", "吨", 1.0, 226.0, 226.0, 0.13, "1010101010000000000" },
                    new object[] { "小麦", "", "吨", 1.0, 226.0, 226.0, 0.13, "1010101020000000000" },
                    new object[] { "玉米", "", "吨", 1.0, 113.0, 113.0, 0.13, "1010101030000000000" },
                    new object[] { "稻谷", "二级", "吨", 1.0, 113.0, 113.0, 0.13, "1010101010000000000" }));
                FillInvoiceParties(one, outDir);
                Ui.Do(() =>
                {
                    // The mode switch needs both Checked and a raised OnMouseClick; the switch
                    // opens a 节省发票模式 dialog, which is answered 确定.
                    RadioButton limitMode = one.C<RadioButton>("SelInvoLimtRb");
                    limitMode.Checked = true;
                    OneForm.Raise(limitMode, "OnMouseClick", OneForm.LeftClick);
                }, "节省发票模式", "确定");
                string done = Ui.Do(() => one.C<Button>("Conv2XmlBtn").PerformClick(), "发票文件已生成", "确定")[0];
                Assert.Contains("共2张发票", done);
                Ui.Until(() => one.C<BackgroundWorker>("InputUserProdCodeBgWorker") == null, "the codes to be saved");
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(Directory.GetFiles(outDir, "*.xml", SearchOption.AllDirectories).Single());
            // Each invoice becomes its goods names joined by '|', so the assert checks both the
            // pairing and the order.
            Assert.Equal(new[] { "稻谷|玉米", "小麦|稻谷" }, doc.SelectNodes("Kp/Fpxx/Fpsj/Fp").Cast<XmlNode>()
                .Select(fp => string.Join("|", fp.SelectNodes("Spxx/Sph/Spmc").Cast<XmlNode>().Select(n => n.InnerText))).ToArray());
        }

        [Fact]
        public void J15_WritesExcelFileForCloudInvoicingSystem()
        {
            string outDir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                one.SetLimitAmount("250");
                // The cloud system is picked before the import; with it the output is .xls files,
                // two of them here under the 250 limit.
                Ui.Run(() => OneForm.Pick(one.C<ComboBox>("InvoSysSelCb"), "百旺金穗云开票系统"));
                one.ImportList(OneForm.Xlsx(TestEnv.NewDir(), "list.xlsx", OneForm.LiteHeader, ThreeRows));
                FillInvoiceParties(one, outDir);
                string done = Ui.Do(() => one.C<Button>("Conv2XmlBtn").PerformClick(), "发票文件已生成", "确定")[0];
                Assert.Contains("共2份文件", done);
                Ui.Until(() => one.C<BackgroundWorker>("InputUserProdCodeBgWorker") == null, "the codes to be saved");
            }
            // The files are sorted by name so that files[0] is taken as the page holding the first
            // lines; column 1 holds the goods name.
            string[] files = Directory.GetFiles(outDir, "*.xls", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
            Assert.Equal(2, files.Length);
            DataTable firstPage = new ExcelHelper.ExcelHelp().ExcelToTable(files[0]);
            Assert.Equal(new[] { "稻谷", "小麦" }, firstPage.Rows.Cast<DataRow>().Select(r => r[1].ToString()).ToArray());
        }

        [Fact]
        public void J15_ExcelFileKeepsDiscountWithItsItemAndEndsAtTheLastRow()
        {
            string outDir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                one.SetLimitAmount("250");
                Ui.Run(() => OneForm.Pick(one.C<ComboBox>("InvoSysSelCb"), "百旺金穗云开票系统"));
                // The middle row is a discount line for 稻谷: amount -13 with no unit, quantity or
                // price, and Xlsx leaves the null cells empty. All three lines fit in one file.
                one.ImportList(OneForm.Xlsx(TestEnv.NewDir(), "list.xlsx", OneForm.LiteHeader, ThreeRows[0],
                    new object[] { "稻谷", "", "", null, null, -13.0, 0.13, "1010101010000000000" }, ThreeRows[1]));
                FillInvoiceParties(one, outDir);
                Assert.Contains("共1份文件", Ui.Do(() => one.C<Button>("Conv2XmlBtn").PerformClick(), "发票文件已生成", "确定")[0]);
                Ui.Until(() => one.C<BackgroundWorker>("InputUserProdCodeBgWorker") == null, "the codes to be saved");
            }
            DataTable page = new ExcelHelper.ExcelHelp().ExcelToTable(Directory.GetFiles(outDir, "*.xls", SearchOption.AllDirectories).Single());
            // Read with its first row as header, the page shows -13 in column 10 only on the
            // discount line and ends with 小麦, with no rows after it.
            Assert.Equal(new[] { "稻谷|-13", "小麦|" }, page.Rows.Cast<DataRow>().Select(r => r[1] + "|" + r[10]).ToArray());
        }

        [Fact]
        public void J15_RefusesListThatStillHasErrors()
        {
            string outDir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                one.SetLimitAmount("250");
                one.ImportList(OneForm.Xlsx(TestEnv.NewDir(), "list.xlsx", OneForm.LiteHeader,
                    new object[] { "稻谷", "", "吨", 1.0, 113.0, 113.0, 0.3, "1010101010000000000" }), "已导入并检查完成");
                FillInvoiceParties(one, outDir);
                // Conversion is refused with the bad-data message, and the empty output folder
                // then shows that no file was written.
                Ui.Do(() => one.C<Button>("Conv2XmlBtn").PerformClick(), "清单中存在不符合要求的数据", "确定");
            }
            Assert.Empty(Directory.GetFiles(outDir, "*", SearchOption.AllDirectories));
        }
    }
}
