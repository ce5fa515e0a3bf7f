using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using EleInvoiceListHelper;
using ExcelHelper;
using NPOI.XSSF.UserModel;
using SQLiteUtil;
using Xunit;

namespace EleInvoicePrint.Tests
{
    public class HelperJobsTests : TestBase
    {
        /// <summary>
        /// Builds one column condition or value; fuzzy sets fFuzzyQuery, which lets a condition
        /// match part of a value instead of the whole.
        /// </summary>
        private static SliteMultItems Item(string name, string val, bool fuzzy = false)
        {
            return new SliteMultItems { name = name, val = val, fFuzzyQuery = fuzzy };
        }

        /// <summary>
        /// Deletes the shared SysConf.db at its fixed path and returns that path, so each test
        /// starts with no file and no rows.
        /// </summary>
        private static string NewSysConfDb()
        {
            string db = SQLiteHelper.SysConfDbFullName;
            if (File.Exists(db)) { File.Delete(db); }
            return db;
        }

        [Fact]
        public void SQLiteHelper_StoresQueriesBacksUpAndRestoresEncryptedDb()
        {
            string db = NewSysConfDb();
            SQLiteHelper.CreateDataTable(db, "gfxx", new Dictionary<string, string> { { "id", "integer PRIMARY KEY autoincrement" }, { "gfmc", "varchar(300)" }, { "gfsh", "varchar(100)" } });
            Assert.True(SQLiteHelper.SliteInsertNewVals(db, "gfxx", Item("gfmc", "甲公司"), Item("gfsh", "A1")));
            Assert.True(SQLiteHelper.SliteInsertNewVals(db, "gfxx", Item("gfmc", "乙公司"), Item("gfsh", "B2")));
            Assert.True(SQLiteHelper.SliteInsertNewVals(db, "gfxx", Item("gfmc", "丙商行"), Item("gfsh", "C3")));

            // A plain SQLite file begins with the ASCII header "SQLite format 3", so not finding
            // it in the first 15 bytes shows the helper stored the data encrypted.
            Assert.NotEqual("SQLite format 3", Encoding.ASCII.GetString(File.ReadAllBytes(db), 0, 15));
            Assert.Single(SQLiteHelper.SliteMultCondGetTabRecord(db, "gfxx", Item("gfmc", "甲公司")).Rows);
            // The fuzzy "公司" matches 甲公司 and 乙公司 but not 丙商行, giving 2 of the 3 rows.
            Assert.Equal(2, SQLiteHelper.QryTabRecCnt(db, "gfxx", Item("gfmc", "公司", true)));
            // Page 1 with page size 2 and an empty gfmc condition; the expected order 乙公司 then 甲公司
            // is not the insertion order, and the test pins it.
            DataTable page = SQLiteHelper.MultCondGetRecBtnTimeByPage(db, "gfxx", 1, 2, Item("gfmc", ""));
            Assert.Equal(new[] { "乙公司", "甲公司" }, new[] { page.Rows[0]["gfmc"].ToString(), page.Rows[1]["gfmc"].ToString() });

            // Judging by the next assert, this sets gfsh to A9 on the row whose gfmc is 甲公司.
            Assert.True(SQLiteHelper.SliteUpdateValue(db, "gfxx", "gfmc", "甲公司", Item("gfsh", "A9")));
            Assert.Equal("A9", SQLiteHelper.SliteMultCondGetTabRecord(db, "gfxx", Item("gfmc", "甲公司")).Rows[0]["gfsh"]);

            string bakDir = TestEnv.NewDir();
            // DbBackup takes the database's short name, not its full path, plus the extension and
            // target folder; the file it writes matches SysConf.db_*.rec.
            Assert.True(SQLiteHelper.DbBackup(SQLiteHelper.SysConfDbName, ".rec", bakDir));
            string bakFile = Directory.GetFiles(bakDir, "SysConf.db_*.rec")[0];

            Assert.True(SQLiteHelper.SliteMultCondDelTabRecord(db, "gfxx", Item("gfmc", "乙公司")));
            Assert.Equal(2, SQLiteHelper.QryTabRecCnt(db, "gfxx"));
            // The count going from 2 back to 3 shows that restoring gfxx from the backup brings
            // back the deleted row.
            Assert.True(SQLiteHelper.DbRecovery(db, "gfxx", bakFile));
            Assert.Equal(3, SQLiteHelper.QryTabRecCnt(db, "gfxx"));
        }

        [Fact]
        public void SQLiteHelper_RefusesToRestoreFromFileThatIsNotBackup()
        {
            string db = NewSysConfDb();
            SQLiteHelper.CreateDataTable(db, "gfxx", new Dictionary<string, string> { { "gfmc", "varchar(300)" } });
            SQLiteHelper.SliteInsertNewVals(db, "gfxx", Item("gfmc", "甲公司"));
            string notBackup = Path.Combine(TestEnv.NewDir(), "notes.rec");
            // A .rec file that is plain text; recovery must return false and leave the one
            // existing row in place.
            File.WriteAllText(notBackup, "not a database");

            Assert.False(SQLiteHelper.DbRecovery(db, "gfxx", notBackup));
            Assert.Equal(1, SQLiteHelper.QryTabRecCnt(db, "gfxx"));
        }

        [Fact]
        public void CreateSysDbHelper_CreatesEightTablesWithTrialAndVersionRows()
        {
            string db = NewSysConfDb();
            // CreateDbProc takes no path; it builds the tables in SysConf.db at
            // SQLiteHelper.SysConfDbFullName.
            CreateSysDbHelper.CreateDbProc();

            foreach (string tab in new[] { "gfxx", "lastUseXfxx", "spbm", "xfxx", "ImportRes", "TmpInvoData", "authInfo", "dbVer" })
            {
                Assert.True(SQLiteHelper.IsTableExist(db, tab), tab);
            }
            DataRow auth = SQLiteHelper.SliteGetTabAllRecord(db, "authInfo").Rows[0];
            Assert.Equal("BIIH", auth["MajorId"]);
            // The trial ends seven days after creation; only the dates are compared, not the
            // times.
            Assert.Equal(DateTime.Now.AddDays(7).Date, DateTime.Parse(auth["TrialEndDate"].ToString()).Date);
            Assert.Equal("2.1", SQLiteHelper.SliteGetTabAllRecord(db, "dbVer").Rows[0]["curVer"]);
            // A second call on the existing database throws, and Assert.Throws requires the exact
            // type Exception, not a subclass.
            Assert.Throws<Exception>(() => CreateSysDbHelper.CreateDbProc());
        }

        [Fact]
        public void ExcelHelp_WritesXlsAndReadsXlsAndXlsxSheets()
        {
            string dir = TestEnv.NewDir();
            string xls = Path.Combine(dir, "list.xls");
            ExcelHelp eh = new ExcelHelp();
            // obook is reached through the class, not through the instance eh, so the style comes
            // from a workbook held statically by ExcelHelp.
            NPOI.SS.UserModel.ICellStyle style = ExcelHelp.obook.CreateCellStyle();
            eh.SetValue(0, 0, "项目名称", style);
            eh.SetValue(0, 1, "金额", style);
            eh.SetValue(1, 0, "产品A", style);
            eh.SetValue(1, 1, "100", style);
            Assert.True(eh.ExportToExcel(xls));

            // The first sheet row becomes the column names, so 产品A is data row 0, not row 1.
            DataTable fromXls = new ExcelHelp().ExcelToTable(xls);
            Assert.Equal("金额", fromXls.Columns[1].ColumnName);
            Assert.Equal("产品A", fromXls.Rows[0][0]);

            string xlsx = Path.Combine(dir, "list.xlsx");
            XSSFWorkbook book = new XSSFWorkbook();
            book.CreateSheet("other").CreateRow(0).CreateCell(0).SetCellValue("无关");
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("list");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("数量");
            sheet.CreateRow(1).CreateCell(0).SetCellValue(2.5);
            sheet.CreateRow(2);
            // Index 1 is the "list" sheet; the asserts below show ExcelToTable reads the active
            // sheet rather than the first one, drops the empty row 2, and returns the number 2.5
            // as the string "2.5".
            book.SetActiveSheet(1);
            using (FileStream fs = File.Create(xlsx)) { book.Write(fs); }

            DataTable fromXlsx = new ExcelHelp().ExcelToTable(xlsx);
            Assert.Equal("数量", fromXlsx.Columns[0].ColumnName);
            Assert.Single(fromXlsx.Rows);
            Assert.Equal("2.5", fromXlsx.Rows[0][0]);
            File.WriteAllText(Path.Combine(dir, "list.csv"), "数量\r\n2.5\r\n");
            // A .csv is not read as a workbook: the result is null, not an exception.
            Assert.Null(new ExcelHelp().ExcelToTable(Path.Combine(dir, "list.csv")));
        }

        [Fact]
        public void FileListenerServer_ReportsFileCreatedInWatchedFolder()
        {
            string dir = TestEnv.NewDir();
            string created = null;
            ManualResetEvent seen = new ManualResetEvent(false);
            // Only the created-file handler is given and the other three handlers are null; the
            // event comes in on another thread, so the test waits on the ManualResetEvent for up
            // to 10 seconds.
            FileListenerServer listener = new FileListenerServer(dir, (s, e) => { created = e.Name; seen.Set(); }, null, null, null);
            listener.Start();
            File.WriteAllText(Path.Combine(dir, "result.txt"), "x");

            Assert.True(seen.WaitOne(10000));
            Assert.Equal("result.txt", created);
            listener.Stop();
        }

        [Fact]
        public void ParseInvoImpResHelper_TurnsGbkTxtAndUtf8XmlResultsIntoText()
        {
            string dir = TestEnv.NewDir();
            // Result files are named prefix_number_res1; the parsed text names the invoice file by
            // dropping "_res1" and using .xml, as the asserts at the end of both cases show.
            string txt = Path.Combine(dir, "甲公司_2301051000_res1.txt");
            // The .txt result is written in GBK (code page 936); code 1 becomes 开具成功 and code 0
            // becomes 开具失败, the date comes from the bracketed timestamp, and labels come back with
            // full-width colons.
            File.WriteAllText(txt, "单据号:A001,[2023-01-05 10:00:00]开具结果:1,发票信息:增值税普通发票,044001900111,12345678\r\n" +
                "单据号:A002,[2023-01-05 10:01:00]开具结果:0,失败原因:税号错误\r\n", Encoding.GetEncoding(936));
            string txtRes = ParseInvoImpResHelper.ProcSingleResFile(new FileInfo(txt));
            Assert.Contains("单据号：A001\r\n开票日期：2023-01-05\r\n开具结果：开具成功\r\n发票类型：增值税普通发票\r\n发票代码：044001900111\r\n发票号码：12345678", txtRes);
            Assert.Contains("单据号：A002\r\n开票日期：2023-01-05\r\n开具结果：开具失败\r\n失败原因：税号错误", txtRes);
            Assert.Contains("发票文件名：甲公司_2301051000.xml", txtRes);

            string xml = Path.Combine(dir, "乙公司_2301051000_res1.xml");
            // The XML result is UTF-8 without a BOM; KPRQ 20230105103000 becomes 2023-01-05 and an
            // empty BZ shows as 空, and the whole text is compared, so each record ends with the
            // line of '=' signs.
            File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"utf-8\"?><business><RESPONSE_COMMON_FPKJ><FPQQLSH>B001</FPQQLSH>" +
                "<KPRQ>20230105103000</KPRQ><RETURNCODE>0000</RETURNCODE><RETURNMSG>开具成功\u0001</RETURNMSG><FP_DM>044001900222</FP_DM>" +
                "<FP_HM>87654321</FP_HM><JYM>11223</JYM><BZ></BZ></RESPONSE_COMMON_FPKJ></business>", new UTF8Encoding(false));
            string xmlRes = ParseInvoImpResHelper.ProcSingleResFile(new FileInfo(xml));
            Assert.Equal("单据号：B001\r\n开具结果：开具成功\r\n开票日期：2023-01-05\r\n发票代码：044001900222\r\n发票号码：87654321\r\n" +
                "发票校验码：11223\r\n发票备注：空\r\n发票文件名：乙公司_2301051000.xml\r\n=============================================\r\n", xmlRes);
        }

        [Fact]
        public void CommWithServ_LicenceCheckAndUpdateAreRefusedByLicenceServer()
        {
            TestEnv.StartStandIn();
            bool fHasDel;
            Assert.False(Utility.CommWithServ.ChkAuthInfo("1.6.2.0", "KEY1", "USB1", "127.0.0.1", out fHasDel));
            Assert.False(fHasDel);
            Assert.False(Utility.CommWithServ.UpdateServAuthInfo("1.6.2.0", "KEY1", "USB1", "127.0.0.1"));
        }
    }
}
