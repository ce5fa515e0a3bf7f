/*
 * Defines the tables of the system configuration SQLite database at
 * SQLiteHelper.SysConfDbFullName. CreateDbProc handles eight tables in a fixed sequence. For each
 * it fills a column-name-to-type dictionary, passes it to SQLiteHelper.CreateDataTable, and turns
 * a false result into an exception carrying a bracketed number, so the first failing table ends
 * the run and later tables are not attempted. The TmpInvoData columns come from
 * ProcMultiBuyerInvoListFrm.TmpInvoDatHeaderDic, so its contents at call time decide that table's
 * shape. The authInfo and dbVer tables also get one seed row each through SliteInsertNewVals.
 */
using EleInvoicePrint;
using System;
using System.Collections.Generic;
using SQLiteUtil;
using System.Windows.Forms;
using System.Data.SQLite;

namespace EleInvoiceListHelper
{
    class CreateSysDbHelper
    {
        private Version DbVer2_0 = new Version("2.0");
        private Version DbVer2_1 = new Version("2.1");
        private const string DB_VER = "2.1";

        public CreateSysDbHelper() 
        {

        }

        /// <summary>
        /// Static, so it reads only the DB_VER constant and not the instance Version fields. A
        /// caller sees either a normal return, meaning every table was reported built and both seed
        /// inserts succeeded, or an exception from the first step that failed.
        /// </summary>
        public static void CreateDbProc()
        {
            // Reused for every table and for the two seed inserts, so each check below sees only
            // the result of the step just before it.
            Boolean isBuild = false;
            // Keys are column names and values are the SQL type clause passed through to
            // CreateDataTable. Dictionary.Add throws ArgumentException on a repeated key, so each
            // column name may appear once per table.
            Dictionary<string, string> tableAttrList = new Dictionary<string,string>();

            tableAttrList.Add("id", "integer PRIMARY KEY autoincrement");
            tableAttrList.Add("gfjp", "varchar(120)");
            tableAttrList.Add("gfmc", "varchar(300)");
            tableAttrList.Add("gfsh", "varchar(100)");
            tableAttrList.Add("gfyhzh", "varchar(400)");
            tableAttrList.Add("gfdzdh", "varchar(400)");
            try
            {
                isBuild = SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "gfxx", tableAttrList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A false return is treated as a failure just like an exception, but with a message
            // that names the table's position in this sequence.
            if (!isBuild)
            {
                throw new Exception("系统初始化出错！\r\n数据库[1]无法正常初始化！");
            }

            // A new dictionary for each table keeps the previous table's columns from carrying
            // over.
            tableAttrList = new Dictionary<string, string>();
            // Unlike the other tables, lastUseXfxx has no autoincrement id column. It holds the
            // same seven seller fields as the first seven data columns of xfxx.
            tableAttrList.Add("xfmc", "varchar(300)");
            tableAttrList.Add("xfsh", "varchar(100)");
            tableAttrList.Add("xfdzdh", "varchar(400)");
            tableAttrList.Add("xfyhzh", "varchar(400)");
            tableAttrList.Add("kpr", "varchar(80)");
            tableAttrList.Add("skr", "varchar(80)");
            tableAttrList.Add("fhr", "varchar(80)");
            try
            {
                isBuild = SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "lastUseXfxx", tableAttrList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (!isBuild)
            {
                throw new Exception("系统初始化出错！\r\n数据库[2]无法正常初始化！");
            }

            tableAttrList = new Dictionary<string, string>();
            tableAttrList.Add("id", "integer PRIMARY KEY autoincrement");
            tableAttrList.Add("spmc", "varchar(300)");
            tableAttrList.Add("ggxh", "varchar(280)");
            tableAttrList.Add("ssbm", "varchar(50)");
            tableAttrList.Add("ssflmc", "varchar(280)");
            tableAttrList.Add("slv", "varchar(50)");
            tableAttrList.Add("sfxsyhzc", "varchar(10)");
            tableAttrList.Add("yhzclx", "varchar(50)");
            tableAttrList.Add("lslbs", "varchar(5)");
            try
            {
                isBuild = SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "spbm", tableAttrList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (!isBuild)
            {
                throw new Exception("系统初始化出错！\r\n数据库[3]无法正常初始化！");
            }

            tableAttrList = new Dictionary<string, string>();
            tableAttrList.Add("id", "integer PRIMARY KEY autoincrement");
            tableAttrList.Add("xfmc", "varchar(300)");
            tableAttrList.Add("xfsh", "varchar(100)");
            tableAttrList.Add("xfdzdh", "varchar(400)");
            tableAttrList.Add("xfyhzh", "varchar(400)");
            tableAttrList.Add("kpr", "varchar(80)");
            tableAttrList.Add("skr", "varchar(80)");
            tableAttrList.Add("fhr", "varchar(80)");
            tableAttrList.Add("fpxe", "varchar(50)");
            tableAttrList.Add("xfyhzh2", "varchar(400)");
            tableAttrList.Add("xfyhzh3", "varchar(400)");
            tableAttrList.Add("xfyhzh4", "varchar(400)");
            tableAttrList.Add("xfyhzh5", "varchar(400)");

            try
            {
                isBuild = SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "xfxx", tableAttrList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (!isBuild)
            {
                throw new Exception("系统初始化出错！\r\n数据库[4]无法正常初始化！");
            }

            tableAttrList = new Dictionary<string, string>();
            tableAttrList.Add("id", "integer PRIMARY KEY autoincrement");
            tableAttrList.Add("InvoImportFileName", "varchar(600)");
            tableAttrList.Add("ImportRetCode", "varchar(100)");
            tableAttrList.Add("ImportRetMsg", "varchar(300)");
            tableAttrList.Add("ImportDocNo", "varchar(100)");
            tableAttrList.Add("InvoDate", "varchar(20)");
            tableAttrList.Add("InvoType", "varchar(100)");
            tableAttrList.Add("InvoCode", "varchar(50)");
            tableAttrList.Add("InvoNo", "varchar(50)");
            tableAttrList.Add("InvoCheckCode", "varchar(80)");
            tableAttrList.Add("InvoNote", "varchar(80)");
            tableAttrList.Add("InvoQrCode", "varchar(3000)");

            try
            {
                isBuild = SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "ImportRes", tableAttrList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (!isBuild)
            {
                throw new Exception("系统初始化出错！\r\n数据库[6]无法正常初始化！");
            }

            // The id column is added first. If TmpInvoDatHeaderDic also contains the key "id", the
            // Add in the loop throws ArgumentException before the table is requested.
            tableAttrList = new Dictionary<string, string>();
            tableAttrList.Add("id", "integer PRIMARY KEY autoincrement");
            //加载表头
            foreach (KeyValuePair<string, string> kvp in ProcMultiBuyerInvoListFrm.TmpInvoDatHeaderDic)
            {
                // Each header entry is copied as its own column and type, in the dictionary's
                // enumeration order.
                tableAttrList.Add(kvp.Key, kvp.Value);
            }
            try
            {
                isBuild = SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "TmpInvoData", tableAttrList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (!isBuild)
            {
                throw new Exception("系统初始化出错！\r\n数据库[7]无法正常初始化！");
            }

            tableAttrList = new Dictionary<string, string>();
            tableAttrList.Add("MajorId", "varchar(10)");
            tableAttrList.Add("TrialEndDate", "varchar(50)");
            tableAttrList.Add("ChkDelDate", "varchar(50)");
            try
            {
                isBuild = SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "authInfo", tableAttrList);

                // Seeding happens only when CreateDataTable reports success. The insert's result
                // then replaces isBuild, so a failed insert also raises the [8] message.
                if (isBuild)
                {
                    SliteMultItems[] aus = new SliteMultItems[3];
                    for (int i = 0; i < aus.Length; i++)
                    {
                        aus[i] = new SliteMultItems();
                    }
                    aus[0].name = "MajorId";
                    aus[0].val = "BIIH";

                    aus[1].name = "TrialEndDate";
                    // The date is written with the current culture's default DateTime format. If
                    // the run happens on day D, TrialEndDate holds D plus 7 days at the same time
                    // of day.
                    aus[1].val = System.DateTime.Now.AddDays(7).ToString();

                    aus[2].name = "ChkDelDate";
                    // This is three days earlier than the moment of the run, in the same
                    // culture-dependent format as TrialEndDate.
                    aus[2].val = System.DateTime.Now.AddDays(-3).ToString();
                    
                    isBuild = SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "authInfo", aus);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (!isBuild)
            {
                throw new Exception("系统初始化出错！\r\n数据库[8]无法正常初始化！");
            }

            tableAttrList = new Dictionary<string, string>();
            tableAttrList.Add("curVer", "varchar(50)");
            tableAttrList.Add("date", "varchar(280)");
            try
            {
                isBuild = SQLiteHelper.CreateDataTable(SQLiteHelper.SysConfDbFullName, "dbVer", tableAttrList);

                // Records the schema version that this method lays down. A failed insert
                // overwrites isBuild and leads to the [9] message.
                if (isBuild)
                {
                    SliteMultItems[] aus = new SliteMultItems[2];
                    aus[0] = new SliteMultItems();
                    aus[0].name = "curVer";
                    aus[0].val = DB_VER;

                    aus[1] = new SliteMultItems();
                    aus[1].name = "date";
                    // Unlike the authInfo dates, this one uses a fixed yyyy-MM-dd pattern, so its
                    // text does not depend on the culture.
                    aus[1].val = System.DateTime.Now.ToString("yyyy-MM-dd");

                    isBuild = SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, "dbVer", aus);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (!isBuild)
            {
                throw new Exception("系统初始化出错！\r\n数据库[9]无法正常初始化！");
            }

        }
    }
}
