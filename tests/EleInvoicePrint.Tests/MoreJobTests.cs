/*
 * Drives the single-buyer form end to end through the OneForm and Ui helpers, covering backup and
 * restore, optional features, the notice and links, closing, and the timer jobs. Results are
 * checked in the SysConf database, in the saved config and in static fields of
 * ProcOneBuyerInvoListFrm. Ui.Begin starts a click that opens modal dialogs without blocking. The
 * test thread then answers each dialog, file picker or folder picker in the order it appears, and
 * Ui.Wait joins the click. Tests that check persisted state reopen the form with again: true, so
 * the second start reads what the first one saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SQLiteUtil;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// More settings (J59-J65), the about page and the form's own events (J66-J68), and the
    /// background and server jobs (J69-J73).
    /// </summary>
    public class MoreJobTests : TestBase
    {
        [Fact]
        public void J59_J60_BacksUpDatabaseAndRestoresIt()
        {
            // A fresh folder means Single() below finds exactly the one SysConf.db_*.rec file this
            // backup wrote; no match, or more than one, would throw.
            string dir = TestEnv.NewDir();
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("gfxx", "gfjp", "JGS", "gfmc", "甲公司")))
            {
                // The click opens a folder picker and then a success box, and both must be
                // answered before Ui.Wait can return.
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("BakupDbBtn")));
                Ui.ChooseFolder(dir);
                Ui.Answer("备份成功", "确定");
                Ui.Wait(pending);
                string backup = Directory.GetFiles(dir, "SysConf.db_*.rec").Single();

                // Emptying gfxx after the backup means the final assertion passes only if the
                // restore really brought the seeded row back.
                SQLiteHelper.SliteDelTabAllRec(SQLiteHelper.SysConfDbFullName, "gfxx");
                // Program.mutex is set to a new, unowned Mutex before the restore click.
                Program.mutex = new System.Threading.Mutex();
                pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("RecoveryDbBtn")));
                // The irreversibility confirmation comes before the file picker, so the answers
                // must follow that order.
                Ui.Answer("恢复数据库操作为不可逆操作", "是");
                Ui.ChooseFile(backup);
                Ui.Answer("操作成功,软件即将自动重启", "确定");
                // the restart that follows can't start a second test runner
                Assert.True(pending.Done.WaitOne(30000));
                // The NotSupportedException may arrive wrapped in another exception, so the inner
                // one is checked when present.
                Assert.IsType<NotSupportedException>(pending.Error.InnerException ?? pending.Error);
            }
            // This read happens after the form is disposed and proves that the restored database
            // file holds the 甲公司 row again.
            Assert.Equal("甲公司", SQLiteHelper.SliteGetTabAllRecord(SQLiteHelper.SysConfDbFullName, "gfxx").Rows[0]["gfmc"]);
        }

        [Fact]
        public void J60_RestoreRefusesFileThatIsNotBackup()
        {
            // The file has the .rec extension, but its content is plain text rather than a
            // database.
            string notBackup = Path.Combine(TestEnv.NewDir(), "notes.rec");
            File.WriteAllText(notBackup, "not a database");
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("gfxx", "gfmc", "甲公司")))
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("RecoveryDbBtn")));
                Ui.Answer("恢复数据库操作为不可逆操作", "是");
                Ui.ChooseFile(notBackup);
                Ui.Answer("操作失败", "确定");
                Ui.Wait(pending);
            }
            // One row is still there, so a refused restore leaves the seeded database as it was.
            Assert.Equal(1, SQLiteHelper.QryTabRecCnt(SQLiteHelper.SysConfDbFullName, "gfxx"));
        }

        [Fact]
        public void J61_J62_BacksUpSettingsAndRestoresThem()
        {
            string dir = TestEnv.NewDir();
            using (OneForm one = new OneForm())
            {
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("SysCfgBakBtn")));
                Ui.ChooseFolder(dir);
                Ui.Answer("备份成功", "确定");
                Ui.Wait(pending);
                // The settings backup always has the fixed name SoftCfg.conf.bak inside the chosen
                // folder.
                string backup = Path.Combine(dir, "SoftCfg.conf.bak");
                // A new form's invoice type fplx is zzfp, so the backup must record that value.
                Assert.Equal("zzfp", System.Xml.Linq.XDocument.Load(backup).Root.Element("fplx").Value);

                // Choosing the electronic invoice type changes fplx to dzfp, which gives the
                // restore something to undo.
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("zzs_dzfp")));
                Assert.Equal("dzfp", OneForm.Config("fplx"));
                Program.mutex = new System.Threading.Mutex();
                pending = Ui.Begin(() => OneForm.UserClick(one.C<Button>("SysCfgRestoreBtn")));
                Ui.ChooseFile(backup);
                Ui.Answer("还原成功", "确定");
                // The restore ends in a restart, as the database restore does, so Done is awaited
                // with a 30-second limit and the error is not inspected.
                Assert.True(pending.Done.WaitOne(30000));
                Assert.Equal("zzfp", OneForm.Config("fplx"));
            }
        }

        [Fact]
        public void J63_J69_SmartCodingAccountIsSavedEncryptedAndLogsInAtNextStart()
        {
            // A random six-character suffix keeps the account name unique for each run.
            string user = "acct" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The quota of 7 granted here is expected later in RemainBatchQyCodeCnt after the
            // automatic login.
            TestEnv.PostStandIn("/standin/grant", "user=" + user + "&psw=secret&quota=7");
            using (OneForm one = new OneForm())
            {
                // Ticking the box first shows a value-added notice and then a login prompt, which
                // SmartCodingLogin fills before the success box is answered.
                Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(one.C<CheckBox>("BatchQryCodeEnCb")));
                Ui.Answer("批量智能编码功能为增值功能", "确定");
                OneForm.SmartCodingLogin(user, "secret");
                Ui.Answer("登录成功", "确定");
                Ui.Wait(pending);
                Ui.Run(() => OneForm.UserClick(one.C<CheckBox>("BatchQryCodeAutoLoginCb")));
            }
            Assert.Equal("True", OneForm.Config("BqcEn"));
            Assert.Equal("True", OneForm.Config("BqcAutoLogin"));
            // The stored name differs from the plain name but decrypts back to it with AESDecrypt.
            // The password is checked only to be stored differently from what was typed.
            Assert.NotEqual(user, OneForm.Config("BqcUn"));
            Assert.Equal(user, new General.Utility.EncryptHelper().AESDecrypt(OneForm.Config("BqcUn")));
            Assert.NotEqual("secret", OneForm.Config("BqcPsw"));

            // The static flag is cleared first, so Ui.Until below can only succeed through a login
            // made by the second start.
            ProcOneBuyerInvoListFrm.fBatchQyCodeLoginState = false;
            using (OneForm again = new OneForm(again: true))
            {
                Ui.Until(() => ProcOneBuyerInvoListFrm.fBatchQyCodeLoginState, "the automatic login");
                Assert.Equal(user, ProcOneBuyerInvoListFrm.BatchQyCodeUserName);
                Assert.Equal(7, ProcOneBuyerInvoListFrm.RemainBatchQyCodeCnt);
            }
        }

        [Fact]
        public void J64_NationalTableFallbackFindsCodeByName()
        {
            using (OneForm one = new OneForm())
            {
                // With GetCodeByGtct on, the imported 小麦 line has an empty code cell, so the form
                // must find the code from the goods name.
                Ui.Run(() => OneForm.UserClick(one.C<CheckBox>("GetCodeByGoodsTaxCodeTabCb")));
                Assert.Equal("True", OneForm.Config("GetCodeByGtct"));
                one.SetLimit("十万元版");
                one.ImportList(OneForm.Xlsx(TestEnv.NewDir(), "l.xlsx", OneForm.LiteHeader, new object[] { "小麦", "", "吨", 1.0, 113.0, 113.0, 0.13, "" }));
                // Column 8 of the first list row holds the tax class code that was looked up.
                Assert.Equal("101010102", one.Cell(0, 8));
            }
        }

        [Fact]
        public void J65_AutoSaveBuyerOptionIsSaved()
        {
            using (OneForm one = new OneForm())
            {
                // Ticking the option saves it to config at once, while the form is still open.
                Ui.Run(() => OneForm.UserClick(one.C<CheckBox>("AutoSaveBuyerInfoCb")));
                Assert.Equal("True", OneForm.Config("AutoSaveBuyerInfo"));
            }
        }

        [Fact]
        public void J66_J67_NoticeScrollsAndSetsSupportLinks()
        {
            using (OneForm one = new OneForm())
            {
                // The notice label's text is read on the UI thread, and the notice is also written
                // to NoticeFilePath.
                Assert.StartsWith("公告：税收分类编码表已更新", Ui.Run(() => one.C<Label>("TipsLabel").Text));
                Assert.True(File.Exists(ProcOneBuyerInvoListFrm.NoticeFilePath));
                LinkLabel links = one.C<LinkLabel>("linkLabel6");
                // The three LinkData values must appear in exactly this order.
                Assert.Equal(new object[] { "http://www.invoice-helper.example/new", "http://www.invoice-helper.example/help", "http://www.invoice-helper.example/fp360" },
                    Ui.Run(() => links.Links.Cast<LinkLabel.Link>().Select(l => l.LinkData).ToArray()));
                // no browser on this machine: the link handler reports it instead of "参数出错"
                Ui.Do(() => OneForm.Raise(links, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(links.Links[1])), "链接打开失败", "OK");
            }
        }

        [Fact]
        public void J68_AsksBeforeClosing()
        {
            using (OneForm one = new OneForm())
            {
                // Answering 取消 cancels the close, so the form is still visible afterwards.
                Ui.Do(() => one.Form.Close(), "确定关闭软件", "取消");
                Assert.True(Ui.Run(() => one.Form.Visible));
                Ui.Do(() => one.Form.Close(), "确定关闭软件", "确定");
                // After 确定 the form counts as closed if it is either disposed or hidden.
                Assert.True(Ui.Run(() => one.Form.IsDisposed || !one.Form.Visible));
                // The private field fUserCloseWindform records that the user confirmed the close.
                Assert.True(Ui.Field<bool>(one.Form, "fUserCloseWindform"));
            }
        }

        [Fact]
        public void J69_FirstStartWritesDefaultsAndNextStartAppliesSettings()
        {
            using (OneForm one = new OneForm(seed: () => OneForm.Insert("gfxx", "gfjp", "JGS", "gfmc", "甲公司")))
            {
                // On a first start the defaults zzfp and ExcelOder are written to config, and the
                // seeded buyer fills gfmc_output_cb.
                Assert.Equal("zzfp", OneForm.Config("fplx"));
                Assert.Equal("ExcelOder", OneForm.Config("InvoRowsOutMode"));
                Assert.Contains("甲公司", Ui.Run(() => one.C<ComboBox>("gfmc_output_cb").Items.Cast<object>().Select(o => o.ToString()).ToList()));
                Ui.Run(() => OneForm.UserClick(one.C<RadioButton>("zzs_dzfp")));
                one.SetLimit("千万元版");
                // The limit value 9999999.99 for 千万元版 reaches config, and Ui.Until polls until it
                // has been saved.
                Ui.Until(() => OneForm.Config("fpxe") == "9999999.99", "the limit to be saved");
            }
            using (OneForm again = new OneForm(again: true))
            {
                // The second start must read all three settings back into the radio button, the
                // combo box and the text box.
                Assert.True(Ui.Run(() => again.C<RadioButton>("zzs_dzfp").Checked));
                Assert.Equal("千万元版", Ui.Run(() => again.C<ComboBox>("FpXeMcCb").Text));
                Assert.Equal("9999999.99", Ui.Run(() => again.C<TextBox>("FpxeValTb").Text));
            }
        }

        [Fact]
        public void J70_WithoutUsbKeyTheLicenceStaysAbsent()
        {
            using (OneForm one = new OneForm())
            {
                Assert.True(Ui.Run(() => one.C<Timer>("ChkUsbKeyTimer").Enabled));
                // The private tick handler is invoked by reflection on the UI thread, with a null
                // sender, instead of waiting for the timer to fire.
                Ui.Run(() => typeof(ProcOneBuyerInvoListFrm).GetMethod("ChkUsbKeyTimer_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(one.Form, new object[] { null, EventArgs.Empty }));
                // Without a key, no dialog opens, fExistAuthMsg stays false and keyid stays an
                // empty string.
                Assert.Empty(Ui.OpenDialogTexts());
                Assert.False(ProcOneBuyerInvoListFrm.fExistAuthMsg);
                Assert.Equal("", ProcOneBuyerInvoListFrm.keyid);
            }
        }

        [Fact]
        public void J71_J73_SessionCheckRecordsRefusalInStatusAndLog()
        {
            using (OneForm one = new OneForm())
            {
                // A single run of the session check is refused here, and it writes the reason to
                // the status label and to Program.ErrMsgChkLoginStat.
                Ui.Run(() => typeof(ProcOneBuyerInvoListFrm).GetMethod("ChkUserLoginStateTimer_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(one.Form, new object[] { null, EventArgs.Empty }));
                Assert.Equal("未登录（授权验证未通过）", Ui.Run(() => one.C<ToolStripStatusLabel>("CurLoginUserEmailTssl").Text));
                Assert.Equal("授权验证未通过", Program.ErrMsgChkLoginStat);
            }
            // The error log is read after the form is disposed and must contain the same refusal
            // text.
            Assert.Contains("授权验证未通过", File.ReadAllText(ProcOneBuyerInvoListFrm.ErrLogFile));
        }

        [Fact]
        public void J72_TaxCodeTableVersionFromServerIsTakenOn()
        {
            // The form is opened with the argument "是". Afterwards both the BmbbhTb box and the
            // saved ssbmbbh hold 48.0, the version taken from the server.
            using (OneForm one = new OneForm("是"))
            {
                Assert.Equal("48.0", Ui.Run(() => one.C<TextBox>("BmbbhTb").Text));
                Assert.Equal("48.0", OneForm.Config("ssbmbbh"));
            }
        }
    }
}
