/*
 * Drives the multi-buyer form's page of invoicing-software result files from start to finish.
 * Result files are written in GBK and fed in three ways: by the read button, by a drag-drop, and
 * by a watched folder. After each step the tests check both the grid and the ImportRes table. Each
 * test opens its own MultiForm and answers dialog texts in the order the form raises them. Clicks
 * that block on a modal dialog are wrapped in Ui.Begin and Ui.Wait. Helpers read the grid on the
 * UI thread and count ImportRes rows straight from the SQLite config database, so what is shown
 * can be compared with what is stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SQLiteUtil;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// The multi-buyer form's 发票开具查询 page: the invoicing software's result files, kept in ImportRes.
    /// </summary>
    public class MultiImpResJobTests : TestBase
    {
        /// <summary>
        /// Code page 936 is GBK. The result files are written in it so the Chinese field labels in
        /// each line are read back intact.
        /// </summary>
        private static readonly Encoding Gbk = Encoding.GetEncoding(936);

        /// <summary>
        /// Two result files: A001 issued on 2023-01-05, B002 failed on 2023-01-06.
        /// </summary>
        private static string[] TwoResultFiles(string dir)
        {
            string ok = Path.Combine(dir, "res_ok.txt");
            string fail = Path.Combine(dir, "res_fail.txt");
            // Each file is a single line holding a document number, a bracketed timestamp whose
            // date the date query filters on, and a result code. M40's 开具失败 query returns B002,
            // the row with code 0, while A001 has code 1.
            File.WriteAllText(ok, "单据号:A001,[2023-01-05 10:00:00]开具结果:1,发票信息:增值税普通发票,044001900111,12345678\r\n", Gbk);
            File.WriteAllText(fail, "单据号:B002,[2023-01-06 10:00:00]开具结果:0,失败原因:税号错误\r\n", Gbk);
            return new[] { ok, fail };
        }

        /// <summary>
        /// Counts every stored result row whatever the grid shows. This lets a delete, which
        /// removes rows, be told apart from a clear, which only changes the display.
        /// </summary>
        private static int ImportResCount()
        {
            return SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "ImportRes").Rows.Count;
        }

        /// <summary>
        /// Runs on the UI thread and reads every row's cell as text. A null cell value would throw
        /// here, so only columns that every row fills should be read this way.
        /// </summary>
        private static string[] GridColumn(MultiForm multi, string col)
        {
            return Ui.Run(() => multi.Grid("qryInputRes_DGV").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value.ToString()).ToArray());
        }

        private static void SelectResult(MultiForm multi, string docNo)
        {
            // Clears the selection first so that exactly one row is selected. First throws when no
            // row has the number, which fails the test at once rather than acting on the wrong
            // row.
            Ui.Run(() => { DataGridView grid = multi.Grid("qryInputRes_DGV"); grid.ClearSelection(); grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ImportDocNo"].Value.ToString() == docNo).Selected = true; });
        }

        [Fact]
        public void M40_ReadsResultFilesByHandAndByDropThenQueriesByResultAndDate()
        {
            string dir = TestEnv.NewDir();
            string[] files = TwoResultFiles(dir);
            // A file that lacks the result-line layout. The drop path must report it as not being
            // a result file.
            string notResult = Path.Combine(dir, "notes.txt");
            File.WriteAllText(notResult, "只是一段文字\r\n", Gbk);
            using (MultiForm multi = new MultiForm())
            {
                // The read button opens its file chooser modally. The click therefore runs under
                // Ui.Begin, the chooser and the summary dialog are answered from outside, and only
                // then does the test wait for the click to return.
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("rdInputResFile_btm")));
                Ui.ChooseFile(files[0]);
                Assert.Contains("读取到1条开具结果", Ui.Answer("开具结果", "确定"));
                Ui.Wait(pending);

                Ui.Do(() =>
                {
                    // The drop event is raised with no data object. The paths are instead placed
                    // in the form's private DragFilePathArr field by reflection, and the handler
                    // takes them from there.
                    typeof(ProcMultiBuyerInvoListFrm).GetField("DragFilePathArr", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(multi.Form, new[] { files[1], notResult });
                    OneForm.Raise(multi.Grid("qryInputRes_DGV"), "OnDragDrop", new DragEventArgs(null, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                }, "以下文件不是开票软件的开具结果文件", "确定");
                // A001 comes from the hand read and B002 from the drop, while notes.txt adds
                // nothing. The table count of two shows that nothing was stored twice.
                Assert.Equal(new[] { "A001", "B002" }, GridColumn(multi, "ImportDocNo"));
                Assert.Equal(2, ImportResCount());

                // The failed-result filter keeps only B002, whose result code is 0.
                Ui.Run(() => multi.C<ComboBox>("InvoInputStat_cb").SelectedItem = "开具失败");
                multi.Click("qryInputRes_btm");
                Assert.Equal(new[] { "B002" }, GridColumn(multi, "ImportDocNo"));

                Ui.Run(() =>
                {
                    // Index 0 removes the status filter. Each date box is filled the way a user
                    // would fill it: click the box to open its picker, set the picker value, then
                    // raise CloseUp so the date is written back in yyyy-MM-dd form.
                    multi.C<ComboBox>("InvoInputStat_cb").SelectedIndex = 0;
                    OneForm.Raise(multi.C<TextBox>("qry_ksrq_tb"), "OnMouseClick", OneForm.LeftClick);
                    multi.C<DateTimePicker>("dateTimePicker1").Value = new DateTime(2023, 1, 5);
                    OneForm.Raise(multi.C<DateTimePicker>("dateTimePicker1"), "OnCloseUp");
                    OneForm.Raise(multi.C<TextBox>("qry_jsrq_tb"), "OnMouseClick", OneForm.LeftClick);
                    multi.C<DateTimePicker>("dateTimePicker3").Value = new DateTime(2023, 1, 5);
                    OneForm.Raise(multi.C<DateTimePicker>("dateTimePicker3"), "OnCloseUp");
                });
                Assert.Equal("2023-01-05", Ui.Run(() => multi.C<TextBox>("qry_ksrq_tb").Text));
                // With start and end both on 2023-01-05, only A001 remains; B002, dated
                // 2023-01-06, falls outside the range.
                multi.Click("qryInputRes_btm");
                Assert.Equal(new[] { "A001" }, GridColumn(multi, "ImportDocNo"));
            }
        }

        [Fact]
        public void M41_ExportsDeletesClearsAndShowsQrCode()
        {
            using (MultiForm multi = new MultiForm(seed: () =>
            {
                // Only A001 is seeded with InvoQrCode. This way one row shows the code and another
                // row shows the no-QR message later on.
                OneForm.Insert("ImportRes", "ImportDocNo", "A001", "ImportRetCode", "1", "InvoDate", "2023-01-05", "InvoQrCode", "01,10,044001900111,12345678");
                OneForm.Insert("ImportRes", "ImportDocNo", "B002", "ImportRetCode", "0", "InvoDate", "2023-01-06");
                OneForm.Insert("ImportRes", "ImportDocNo", "C003", "ImportRetCode", "0", "InvoDate", "2023-01-07");
            }))
            {
                // The grid stays empty until it is queried, even though the rows are already
                // seeded.
                multi.Click("qryInputRes_btm");
                SelectResult(multi, "A001");
                // The QR dialog's text contains the invoice-code field from A001's stored
                // InvoQrCode.
                Assert.Contains("044001900111", multi.ClickMenu("ViewInvoQrCodeTsmi", "发票二维码", "确定"));

                string xls = Path.Combine(TestEnv.NewDir(), "res.xls");
                // The export button opens a save chooser modally, so the click runs on its own
                // while the chooser and the 保存成功 dialog are answered.
                Ui.Pending export = Ui.Begin(() => OneForm.UserClick(multi.C<Button>("ExportInputRes_btm")));
                Ui.ChooseFile(xls);
                Ui.Answer("保存成功", "OK");
                Ui.Wait(export);
                Assert.True(File.Exists(xls));

                SelectResult(multi, "B002");
                // The delete asks for confirmation first, then reports how many records it
                // removed. Only B002's table row goes.
                multi.ClickMenu("DelInvoResTsmi", "确定要删除选中行的开具结果吗", "是", "已成功删除1条记录", "确定");
                // After the delete, the remaining rows come back with C003 (2023-01-07) ahead of
                // A001 (2023-01-05), and the table count drops from 3 to 2.
                Assert.Equal(new[] { "C003", "A001" }, GridColumn(multi, "ImportDocNo"));
                Assert.Equal(2, ImportResCount());
                // Row 0 is now C003, which was seeded without a QR code, so the menu reports that
                // there is none.
                Ui.Run(() => multi.Grid("qryInputRes_DGV").Rows[0].Selected = true);
                Assert.Contains("没有发票二维码", multi.ClickMenu("ViewInvoQrCodeTsmi", "发票二维码", "确定"));

                // Clearing only unbinds the grid's DataSource. The table still holds both rows.
                multi.Click("ClearQryInputRes_btm");
                Assert.Null(Ui.Run(() => multi.Grid("qryInputRes_DGV").DataSource));
                Assert.Equal(2, ImportResCount());
            }
        }

        [Fact]
        public void M42_MonitorsTheResultFolderWhileShowingResults()
        {
            string resDir = TestEnv.NewDir();
            using (MultiForm multi = new MultiForm())
            {
                // With only the folder set, the monitor button stays disabled. It is enabled once
                // the show-results box is ticked by a user click.
                multi.SetText("ImpResPathTb", resDir);
                Assert.False(Ui.Run(() => multi.C<Button>("ViewEleInvoImpResAutoChkBtn").Enabled));
                Ui.Run(() => OneForm.UserClick(multi.C<CheckBox>("EleInvoImpResDispCb")));
                multi.Click("ViewEleInvoImpResAutoChkBtn");
                Assert.Equal("停止监测", Ui.Run(() => multi.C<Button>("ViewEleInvoImpResAutoChkBtn").Text));
                // The files are written only after monitoring has started, so they reach the grid
                // only through the watcher. Ui.Until polls for up to 20000 ms because pickup is
                // not immediate.
                TwoResultFiles(resDir);
                Ui.Until(() => multi.Grid("qryInputRes_DGV").RowCount == 2, "the new results to show", 20000);
                multi.Click("ViewEleInvoImpResAutoChkBtn");
                Assert.Equal("自动监测", Ui.Run(() => multi.C<Button>("ViewEleInvoImpResAutoChkBtn").Text));
                // Stopping returns the button text to 自动监测. The ticked box has been saved as
                // EleInvoImpResDisp in the config.
                Assert.Equal("True", OneForm.Config("EleInvoImpResDisp"));
            }
        }
    }
}
