using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace EleInvoicePrint.Tests
{
    public class OneFormJobTests : TestBase
    {
        [Fact]
        public void J01_ImportsExcelListAndShowsItChecked()
        {
            string dir = TestEnv.NewDir();
            string xls = OneForm.Xlsx(dir, "list.xlsx", OneForm.LiteHeader,
                new object[] { "稻谷", "一级", "吨", 2.0, 113.0, 226.0, 0.13, "1010101010000000000" },
                new object[] { "小麦", "", "吨", 1.0, 56.5, 56.5, 0.13, "1010101020000000000" });
            using (OneForm one = new OneForm())
            {
                one.SetLimit("十万元版");
                string summary = one.ImportList(xls);
                Assert.Contains("已导入2条Excel数据", summary);
                Assert.Equal("282.50", Ui.Run(() => one.C<TextBox>("InHsHj_tb").Text));
                Assert.Equal("谷物", one.Cell(0, 0));
                Assert.Equal(Color.White, one.CellColor(0, 8));
            }
        }
    }
}
