/*
 * Tests the multi-buyer form's Conv2XmlBtn, which writes every listed invoice to XML under
 * Kp/Fpxx/Fpsj/Fp. Each test seeds the seller with SeedSeller and imports lines through
 * ImportThree, which also picks the seller and sets an empty output folder. The test then clicks
 * and parses each output file with Invoices, which asserts that Zsl equals the number of Fp
 * elements. The tests cover one combined file, one file per document number, the purchase,
 * differential-tax and red flags, and refusal of a faulty list or a missing seller.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// 生成开票文件 on the multi-buyer form: the invoice file(s) for every listed invoice.
    /// </summary>
    public class MultiFileJobTests : TestBase
    {
        private const string Rice = "1010101010000000000";

        private static void SeedSeller()
        {
            // One xfxx row with two bank accounts, xfyhzh and xfyhzh2, so the account combo box
            // offers two choices. The kpr, skr and fhr names come back out in the written files.
            OneForm.Insert("xfxx", "xfmc", "开票公司", "xfsh", "XFSH1", "xfdzdh", "XF地址", "xfyhzh", "XF银行1", "kpr", "张三", "skr", "李四", "fhr", "王五", "xfyhzh2", "XF银行2");
        }

        /// <summary>
        /// Imports three invoices for two buyers (B1 over the 十万元版 limit as a whole), picks the seller
        /// and points the invoice-file path at a new folder, which it returns.
        /// </summary>
        private static string ImportThree(MultiForm multi)
        {
            // B1's two 56500 lines total 113000, which exceeds the 十万元版 limit as a whole, so B1
            // becomes B1-1 and B1-2. Four lines with three document numbers therefore give four
            // invoices.
            multi.SetLimit("十万元版");
            multi.ImportList(MultiForm.Xlsx(
                MultiForm.Line("A1", "甲公司", "稻谷", 2, 113, 226, Rice, "首单"),
                MultiForm.Line("B1", "乙公司", "稻谷", 500, 113, 56500, Rice),
                MultiForm.Line("B1", "乙公司", "小麦", 500, 113, 56500, "1010101020000000000"),
                MultiForm.Line("A2", "甲公司", "玉米", 1, 11.3, 11.3, "1010101030000000000")));
            Ui.Run(() => OneForm.Pick(multi.C<ComboBox>("xfmcOuputTb"), "开票公司"));
            string dir = TestEnv.NewDir();
            // The new folder is empty, so Directory.GetFiles sees only this click's output.
            multi.SetText("InvoFileSavePathTb", dir);
            return dir;
        }

        private static XmlNodeList Invoices(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNodeList fps = doc.SelectNodes("Kp/Fpxx/Fpsj/Fp");
            // Every file parsed through this helper also checks that its declared invoice count
            // Zsl matches the number of Fp nodes.
            Assert.Equal(fps.Count.ToString(), doc.SelectSingleNode("Kp/Fpxx/Zsl").InnerText);
            return fps;
        }

        [Fact]
        public void M30_WritesOneFileThenOneFilePerInvoiceWithCustomerNames()
        {
            using (MultiForm multi = new MultiForm(seed: SeedSeller))
            {
                string dir = ImportThree(multi);
                // The first seller account is preselected, and both accounts are listed.
                Assert.Equal("XF银行1", Ui.Run(() => multi.C<ComboBox>("xfyhzhOutputCb").Text));
                Assert.Equal(2, Ui.Run(() => multi.C<ComboBox>("xfyhzhOutputCb").Items.Count));
                Ui.Run(() => multi.C<CheckBox>("SingleXmlFileCb").Checked = true);
                Assert.Contains("共4张发票，1份文件", multi.Click("Conv2XmlBtn", "发票文件已生成", "确定"));
                XmlNodeList fps = Invoices(Directory.GetFiles(dir).Single());
                // Invoices keep the sheet's order, and the parts of the split B1 are suffixed -1
                // and -2.
                Assert.Equal(new[] { "A1", "B1-1", "B1-2", "A2" }, fps.Cast<XmlNode>().Select(fp => fp["Djh"].InnerText));
                Assert.Equal("首单", fps[0]["Bz"].InnerText);
                Assert.Equal("乙公司", fps[1]["Gfmc"].InnerText);
                Assert.Equal("XF地址", fps[0]["Xfdzdh"].InnerText);
                // fps[2] is B1-2, whose only line is the 56500 wheat line.
                Assert.Equal("56500", fps[2]["Spxx"]["Sph"]["Je"].InnerText);
                Assert.Equal("张三", fps[3]["Kpr"].InnerText);

                string dir2 = TestEnv.NewDir();
                multi.SetText("InvoFileSavePathTb", dir2);
                Ui.Run(() => { multi.C<CheckBox>("SingleXmlFileCb").Checked = false; multi.C<CheckBox>("MultXmlFileAddCustNameCb").Checked = true; });
                // Per-file mode writes one file per document number, so 4 invoices give 3 files
                // and B1's two parts share one file. With customer names on, each file name starts
                // with the buyer's name.
                Assert.Contains("共4张发票，3份文件", multi.Click("Conv2XmlBtn", "发票文件已生成", "确定"));
                string[] files = Directory.GetFiles(dir2).Select(Path.GetFileName).OrderBy(f => f).ToArray();
                Assert.Equal(2, files.Count(f => f.StartsWith("甲公司_发票文件_")));
                // The single 乙公司 file holds both parts of B1.
                Assert.Equal(2, Invoices(Path.Combine(dir2, files.Single(f => f.StartsWith("乙公司_")))).Count);
            }
        }

        [Fact]
        public void M31_PurchaseDifferentialAndRedFlagsGoIntoTheFile()
        {
            using (MultiForm multi = new MultiForm(seed: SeedSeller))
            {
                string dir = ImportThree(multi);
                // The choices are a purchase invoice whose Fhr equals the seller name, the third
                // entry of ZsbzCb, and the electronic invoice type.
                Ui.Run(() =>
                {
                    OneForm.UserClick(multi.C<RadioButton>("SgfpRb"));
                    multi.C<CheckBox>("SgfpFhrrEqXsfmcCb").Checked = true;
                    multi.C<ComboBox>("ZsbzCb").SelectedIndex = 2;
                    OneForm.UserClick(multi.C<RadioButton>("SelEleInvoRb"));
                });
                Ui.Do(() => OneForm.UserClick(multi.C<RadioButton>("RedFontInvo_rb")), "红字发票", "确定");
                // ShowPage is called on the flag labels first, before their Visible state is read.
                Assert.True(Ui.Run(() => { OneForm.ShowPage(multi.C<Label>("SgbzLab")); return multi.C<Label>("SgbzLab").Visible && multi.C<Label>("RedFontInvoLab").Visible; }));
                Assert.Equal("差额征税", Ui.Run(() => multi.C<Label>("label41").Text));
                multi.Click("Conv2XmlBtn", "发票文件已生成", "确定");
                // The A1 file is found by its name containing the document number.
                XmlNode fp = Invoices(Directory.GetFiles(dir).First(f => f.Contains("A1")))[0];
                Assert.Equal("1", fp["Sgbz"].InnerText);
                // The checkbox puts the seller name into Fhr, while Skr keeps the seeded 李四.
                Assert.Equal("开票公司", fp["Fhr"].InnerText);
                Assert.Equal("李四", fp["Skr"].InnerText);
                Assert.Equal("2", fp["Zsbz"].InnerText);
                Assert.Equal("dzfp", fp["Fplx"].InnerText);
                // A red invoice negates the line, so quantity 2 becomes -2 and amount 226 becomes
                // -226.
                Assert.Equal("-2", fp["Spxx"]["Sph"]["Sl"].InnerText);
                Assert.Equal("-226", fp["Spxx"]["Sph"]["Je"].InnerText);
                // The three choices are also saved to config as PurchFlag, Zsbz and RedInvo.
                Assert.Equal("True", OneForm.Config("PurchFlag"));
                Assert.Equal("2", OneForm.Config("Zsbz"));
                Assert.Equal("True", OneForm.Config("RedInvo"));
            }
        }

        [Fact]
        public void M32_RefusesListWithFaultAndMissingSeller()
        {
            using (MultiForm multi = new MultiForm())
            {
                multi.SetLimit("十万元版");
                // The code "abc" marks A1 as faulty, so the import ends with the 已导入并检查完成 box
                // instead of the usual one.
                multi.ImportList(MultiForm.Xlsx(MultiForm.Line("A1", "甲公司", "稻谷", 1, 11.3, 11.3, "abc")), "已导入并检查完成");
                string dir = TestEnv.NewDir();
                multi.SetText("InvoFileSavePathTb", dir);
                Assert.Contains("单据号为“A1”的发票中存在不符合要求的数据", multi.Click("Conv2XmlBtn", "不符合要求", "确定"));
                // Writing a valid code into column 8 triggers a new check, and Ui.Until waits
                // until the row reads 正常.
                multi.EditGoods(0, 8, Rice);
                Ui.Until(() => multi.Grid("BuyerListDgv").Rows[0].Cells["检查结果"].Value.ToString() == "正常", "the invoice to be checked again");
                // With no seller picked, the second click is refused as well, so the folder stays
                // empty.
                multi.Click("Conv2XmlBtn", "请选择开票单位名称", "确定");
                Assert.Empty(Directory.GetFiles(dir));
            }
        }
    }
}
