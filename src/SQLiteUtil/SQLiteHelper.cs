/*
 * Wraps a password-protected SQLite file in static helpers that build SQL text from table names,
 * column names and values, run it, and return a row count, a scalar, a flag or a DataTable. Table
 * and column names pass through SqlName into double quotes, and values pass through SqlVal into
 * single-quoted literals, so every condition is concatenated text rather than a bound parameter.
 * Most helpers funnel into ExcuteNonSQL, GetCntByExecuteNonQry, GetDataTable or IsTableExist.
 * These four share one static connection: each sets its connection string, opens it, runs one
 * command, then closes it and clears all pools in finally. SQLiteInsertDataBulkWay and
 * JudgeFieldExist open connections of their own, and backup and restore copy the database file
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data.Common;
using System.Data;
using System.IO;

namespace SQLiteUtil
{
    /// <summary>
    /// All members are static and there is no instance state. The path fields below are computed
    /// from the working directory at type initialization, so a later change of
    /// Environment.CurrentDirectory does not move them.
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// This password is placed in every connection string the class builds, so the live
        /// databases and any backup handed to DbRecovery must all open with this same value.
        /// </summary>
        private const string SQLiteDbPsw = "<DB_PASSWORD>";

        /// <summary>
        /// 备份路径
        /// </summary>
        private static string DbPath = Environment.CurrentDirectory;
        /// <summary>
        /// DbBackup uses this folder when no bakPath is passed, and creates it if it is missing. It
        /// sits under the working directory as captured at type initialization.
        /// </summary>
        private static string DbMunualBakupPathStr = Environment.CurrentDirectory + "\\" + "Backup\\Manul";
        /// <summary>
        /// A second backup folder under the working directory, which callers can read and replace
        /// through DbAutoBakupPath.
        /// </summary>
        private static string DbAutoBakupPathStr = Environment.CurrentDirectory + "\\" + "Backup\\Auto";
        public static string DbAutoBakupPath { get { return DbAutoBakupPathStr; } set { DbAutoBakupPathStr = value; } }
       
        private static string SysConfDbNameStr = "SysConf.db";
        /// <summary>
        /// The full path is built once from DbPath with a backslash separator, so it follows the
        /// working directory at type initialization, not the executable's folder.
        /// </summary>
        private static string SysConfDbFullNameStr = DbPath + "\\" + SysConfDbNameStr;
        public static string SysConfDbName { get { return SysConfDbNameStr; } set { } }
        public static string SysConfDbFullName { get { return SysConfDbFullNameStr; } set { } }

        private static string TaxCodeTabDbName = "TaxCodeTab.db";
        /// <summary>
        /// Unlike the other paths, this one is rooted at the application base directory, and no
        /// separator is added between the directory and the file name.
        /// </summary>
        private static string TaxCodeTabDbFullNameStr = AppDomain.CurrentDomain.BaseDirectory + TaxCodeTabDbName;
        public static string TaxCodeTabDbFullName { get { return TaxCodeTabDbFullNameStr; } set{ } }
       
        /// <summary>
        /// Each connecting method rebuilds this builder before use, so it only ever holds the data
        /// source and password of the most recent call.
        /// </summary>
        private static SQLiteConnectionStringBuilder DbConnStrBuilder;
        
        /// <summary>
        /// ExcuteNonSQL, GetCntByExecuteNonQry, GetDataTable and IsTableExist all use this
        /// connection. Calls must not overlap, because ConnectionString can only be changed while
        /// the connection is closed, and each of them closes it in finally.
        /// </summary>
        private static SQLiteConnection conn = new SQLiteConnection();

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string SqlVal(string val)
        {
            // Doubling each single quote keeps the value inside its surrounding '...' literal; for
            // example it's becomes it''s. Null passes through as null, which string concatenation
            // then treats as empty text.
            return val == null ? null : val.Replace("'", "''");
        }

        /// <summary>
        /// 以双引号引用SQL标识符（表名、字段名）
        /// </summary>
        private static string SqlName(string name)
        {
            // Wraps the identifier in double quotes and doubles any embedded double quote, so
            // my"col becomes "my""col", and names with spaces or keywords are accepted as
            // identifiers. Null stays null.
            return name == null ? null : "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 数据库操作通用方法，封装了增加，修改，删除
        /// </summary>
        /// <param name="sql">增删改sql语句</param>
        /// <returns></returns>
        private static bool ExcuteNonSQL(string sql, string DbFileFullName)
        {
            // Returns true only when the statement reports at least one changed row. An UPDATE or
            // DELETE that matches nothing, or any statement that changes no rows, therefore
            // returns false without an exception.
            try
            {
                DbConnStrBuilder = new SQLiteConnectionStringBuilder();
                DbConnStrBuilder.DataSource = DbFileFullName;
                //带口令
                DbConnStrBuilder.Password = SQLiteDbPsw;
                // Assigning the connection string is only allowed while the shared connection is
                // closed. That holds because every method using it closes it in finally.
                conn.ConnectionString = DbConnStrBuilder.ToString();
                //打开连接
                conn.Open();
                //创建执行sql对象
                DbCommand command = new SQLiteCommand(conn);
                //增删改sql语句
                command.CommandText = sql;
                //执行增删改操作
                if (command.ExecuteNonQuery() > 0) { return true; }
                else { return false; }
            }
            catch (Exception ex)
            {
                // The whole exception is printed to the console and then rethrown, so callers see
                // a failure as an exception, never as a false result.
                Console.WriteLine(ex);
                throw ex;
            }
            finally
            {
                //关闭连接
                conn.Close();
                //清空池
                SQLiteConnection.ClearAllPools();
            }
        }

        /// <summary>
        /// Despite its name, this returns the first column of the first row converted to int, which
        /// suits SELECT COUNT(*) and similar single-value queries. When no row comes back,
        /// ExecuteScalar gives null and Convert.ToInt32 turns that into 0.
        /// </summary>
        public static int GetCntByExecuteNonQry(string sql, string DbFileFullName)
        {
            #region
            try
            {
                DbConnStrBuilder = new SQLiteConnectionStringBuilder();
                DbConnStrBuilder.DataSource = DbFileFullName;
                //带口令
                DbConnStrBuilder.Password = SQLiteDbPsw;
                conn.ConnectionString = DbConnStrBuilder.ToString();

                //打开连接
                conn.Open();
                //创建执行sql对象
                DbCommand query = new SQLiteCommand(conn);
                //查询sql语句
                query.CommandText = sql;
                return Convert.ToInt32(query.ExecuteScalar());
            }
            catch (Exception ex)
            {
                // Only the message is printed here, whereas ExcuteNonSQL prints the whole
                // exception. In both cases the exception still reaches the caller, after the
                // finally block has closed the connection.
                Console.WriteLine(ex.Message);
                throw ex;
            }
            finally
            {
                //关闭连接
                conn.Close();
                //清空池
                SQLiteConnection.ClearAllPools();
            }
            #endregion
        }

        /// <summary>
        /// 检查数据库连接状态是否正常
        /// </summary>
        /// <returns></returns>
        public static bool SQLiteCheckConnState(string DbFileFullName, string tabName = "")
        {
            #region
            // Reports whether the file opens with the shared password and holds at least one
            // table, or the named table when tabName is not blank. Any exception is caught and
            // gives false; that includes a null tabName, whose Trim call throws inside the try.
            try
            {
                string sql = "SELECT COUNT(1) FROM sqlite_master where type = 'table'";
                if (tabName.Trim() != "")
                {
                    // The table name is compared as a string literal against sqlite_master.name,
                    // not used as an identifier, so it goes through SqlVal rather than SqlName.
                    sql += " and name='" + SqlVal(tabName) + "'";
                }
                // GetDataTable rethrows its errors, and the catch below converts them into false,
                // so a wrong password or an unreadable file reads as "not connected".
                DataTable dtResult = GetDataTable(sql, DbFileFullName);
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    string count = dtResult.Rows[0][0].ToString();
                    int iCount = 0;
                    // If the value is not numeric, TryParse leaves iCount at 0, which falls
                    // through to the false branch.
                    int.TryParse(count, out iCount);
                    if (iCount > 0) { return true; }
                    else { return false; }
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                Console.WriteLine("数据库连接失败：" + ex.Message);
                return false;
            }
            #endregion
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string sqlStr, string DbFileFullName)
        {
            #region
            //获得查询数据集
            DataTable DT = new DataTable();
            // The DataTable is created before the try, so a query that matches no rows returns an
            // empty table rather than null. On error the exception is rethrown instead.
            try
            {
                DbConnStrBuilder = new SQLiteConnectionStringBuilder();
                DbConnStrBuilder.DataSource = DbFileFullName;
                //带口令
                DbConnStrBuilder.Password = SQLiteDbPsw;
                // The data adapter fills DT while the shared connection is open, and the finally
                // block closes it before the table is returned.
                conn.ConnectionString = DbConnStrBuilder.ToString();

                //打开连接
                conn.Open();
                //创建适配器
                SQLiteDataAdapter query = new SQLiteDataAdapter(sqlStr, conn);
                //填充数据集
                query.Fill(DT);
            }
            catch (Exception ex)
            {
                // The failure is printed and rethrown. The finally block still closes the
                // connection and clears the pools before the exception leaves the method.
                Console.WriteLine("查询出错！\r\n原因：" + ex.Message);
                throw ex;
            }
            finally
            {
                //关闭连接
                conn.Close();
                //清空池
                SQLiteConnection.ClearAllPools();
            }
            //返回数据集
            return DT;
            #endregion
        }
        
        /// <summary>
        /// 统计对应表记录数量
        /// </summary>
        /// <param name="DbFileFullName"></param>
        /// <param name="TabName"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static int QryTabRecCnt(string DbFileFullName, string TabName, params SliteMultItems[] items)
        {
            //数据库查询条件编辑
            bool IsMyFirstTime = false;
            // Conditions are joined with AND. Items are skipped when they are null or have a null
            // name, a null value or an empty value, so a filter whose values are all empty counts
            // the whole table.
            string Qrycond = "";
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem == null || sliteitem.name == null || sliteitem.val == null || sliteitem.val.Equals(string.Empty)) { continue; }
                
                // This flag records whether a condition has been written yet, which decides
                // whether the next one needs an AND prefix.
                if (IsMyFirstTime == false)
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        // A fuzzy item becomes a contains match: name col with val abc yields
                        // "col" LIKE '%abc%'. SqlVal handles quotes only, so % and _ inside the
                        // value still act as LIKE wildcards.
                        Qrycond = SqlName(sliteitem.name) + " LIKE '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                    IsMyFirstTime = true;
                }
                else
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = Qrycond + " AND " + SqlName(sliteitem.name) + " LIKE '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = Qrycond + " AND " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                }
            }
            //获取数据库记录
            if (Qrycond.Equals(string.Empty))
            {
                Qrycond = "SELECT COUNT(*) FROM " + SqlName(TabName);
            }
            else
            {
                // With TabName Orders and items Status=paid and fuzzy Name=li, the statement
                // becomes SELECT COUNT(*) FROM "Orders" WHERE "Status"='paid' AND "Name" LIKE
                // '%li%'.
                Qrycond = "SELECT COUNT(*) FROM " + SqlName(TabName) + " WHERE " + Qrycond;
            }
            // The single COUNT(*) value comes back through ExecuteScalar and is converted to int.
            return GetCntByExecuteNonQry(Qrycond, DbFileFullName);
        }

        /// <summary>
        /// 判断数据库某个表某一列是否存在对应值
        /// </summary>
        /// <returns>返回true，说明数据库已存在；否则，数据库不存在</returns>
        public static bool SliteMatchItemValue(string DbFileFullName, string TabName, string ItemName, string val)
        {
            #region
            // All columns of the matching rows are selected only to test whether any row exists.
            // The test is an exact = comparison against a quoted literal; no LIKE is used.
            string SqlCond = "select * from " + SqlName(TabName) + " where " + SqlName(ItemName) + " = '" + SqlVal(val) + "'";
            DataTable sqledt;
            try
            {
                sqledt = SQLiteHelper.GetDataTable(SqlCond, DbFileFullName);
            }
            catch (Exception ex)
            {
                // Rethrowing keeps a query error separate from a false result, which means only
                // that no row matched.
                throw ex;
            }

            if (sqledt != null && sqledt.Rows != null && sqledt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            #endregion
        }

        /// <summary>
        /// SQL语句多条件查询
        /// </summary>
        /// <param name="DbFileFullName">对应数据的全路径</param>
        /// <param name="TabName">对应数据库文件</param>
        /// <param name="items">要查询的数据</param>
        /// <returns>返回true说明数据库已存在，否则，数据库不存在</returns>
        public static bool SliteJudgeItemsExist(string DbFileFullName, string TabName, params SliteMultItems[] items)
        {
            // Unlike the count and query helpers, this one skips items with an empty name rather
            // than an empty value. An item with val "" therefore becomes a condition that the
            // column equals the empty string.
            String SqlCond = string.Empty;
            bool IsMyFirstTime = false;
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem == null || sliteitem.name == null || sliteitem.val == null || sliteitem.name.Equals(string.Empty)) { continue; }
                if (IsMyFirstTime == false)
                {
                    // The SELECT head is written together with the first usable item. If no item
                    // is usable, SqlCond stays empty and is passed to GetDataTable as it is.
                    SqlCond = "select * FROM " + SqlName(TabName) + " where " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    IsMyFirstTime = true;
                }
                else
                {
                    SqlCond = SqlCond + " and " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                }
            }

            DataTable sqledt;
            try
            {
                sqledt = SQLiteHelper.GetDataTable(SqlCond, DbFileFullName);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (sqledt != null && sqledt.Rows != null && sqledt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// SQL语句多条件更新
        /// </summary>
        /// <param name="DbFileFullName">对应数据的全路径</param>
        /// <param name="TabName">对应数据库文件</param>
        /// <param name="majorItemName">更新那一项的名称</param>
        /// <param name="majorItemVal">更新那一项的值</param>
        /// <param name="items">要更新的数据</param>
        /// <returns>更新成功返回true,否则,返回false</returns>
        public static bool SliteUpdateValue(string DbFileFullName, string TabName, string majorItemName, string majorItemVal, params SliteMultItems[] items)
        {
            // Items build the SET list, joined by commas, and are skipped on the same rules as
            // SliteJudgeItemsExist. Empty values are therefore written as empty strings rather
            // than ignored.
            String SqlCond = string.Empty;
            bool IsMyFirstTime = false;
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem == null || sliteitem.name == null || sliteitem.val == null || sliteitem.name.Equals(string.Empty)) { continue; }
                if (IsMyFirstTime == false)
                {
                    SqlCond = "UPDATE " + SqlName(TabName) + " SET " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    IsMyFirstTime = true;
                }
                else
                {
                    SqlCond = SqlCond + " , " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                }

            }
            // With no usable item, no statement runs and false is returned. Otherwise the result
            // is ExcuteNonSQL's, so an update whose key matches no row also returns false.
            if (!SqlCond.Equals(string.Empty))
            {
                // Items a=1 and b=x give UPDATE "T" SET "a"='1' , "b"='x'. A key of id and 7 then
                // appends where "id" = '7', so only rows with that key value change.
                SqlCond = SqlCond + " where " + SqlName(majorItemName) + " = '" + SqlVal(majorItemVal) + "'";
                return ExcuteNonSQL(SqlCond, DbFileFullName);
            }
            return false;
        }

        /// <summary>
        /// 多条件的sql语句多条件更新
        /// </summary>
        /// <param name="DbFileFullName">对应数据的全路径</param>
        /// <param name="TabName">对应数据库文件</param>
        /// <param name="conds">更新条件</param>
        /// <param name="items">要更新的数据</param>
        /// <returns>更新成功返回true,否则,返回false</returns>
        public static bool SliteUpdateValue(string DbFileFullName, string TabName, SliteMultConds[] conds, params SliteMultItems[] items)
        {
            // The SET list is built exactly as in the single-key overload. Here the WHERE clause
            // comes from conds instead, with the terms joined by and.
            String SqlCond = string.Empty;
            bool IsMyFirstTime = false;
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem == null || sliteitem.name == null || sliteitem.val == null || sliteitem.name.Equals(string.Empty)) { continue; }
                if (IsMyFirstTime == false)
                {
                    SqlCond = "UPDATE " + SqlName(TabName) + " SET " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    IsMyFirstTime = true;
                }
                else
                {
                    SqlCond = SqlCond + " , " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                }

            }
            if (!SqlCond.Equals(string.Empty))
            {
                #region
                string SqlStrCond = ""; 
                // Each cond becomes name = 'val' with no filtering, unlike items, so a cond with
                // an empty val matches columns that hold the empty string.
                for(int i=0;i<conds.Length;i++)
                {
                    // conds id=3 and type=a give "id" = '3' and "type" = 'a', which narrows the
                    // update to rows meeting both terms.
                    if (i == 0) { SqlStrCond = SqlName(conds[i].name) + " = '" + SqlVal(conds[i].val) + "'"; }
                    else { SqlStrCond += " and " + SqlName(conds[i].name) + " = '" + SqlVal(conds[i].val) + "'"; }
                }
                SqlCond = SqlCond + " where " + SqlStrCond;
                return ExcuteNonSQL(SqlCond, DbFileFullName);
                #endregion
            }
            return false;
        }
        
        /// <summary>
        /// 向数据库中插入一条记录
        /// </summary>
        /// <returns>插入成功返回true，插入失败返回false</returns>
        public static bool SliteInsertNewVals(string DbFileFullName, string TabName, params SliteMultItems[] items)
        {
            #region
            // columns and InseVals are built in step, so the nth column name lines up with the nth
            // value. Items with a null name or value are skipped, but empty values are inserted as
            // empty strings.
            string columns=null;
            string InseVals=null;
            bool IsMyFirstTime = false;
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem == null || sliteitem.name == null || sliteitem.val == null) { continue; }
                if (IsMyFirstTime == false)
                {
                    IsMyFirstTime = true;
                    columns = SqlName(sliteitem.name);
                    // Every value, numeric or not, is written as a quoted text literal, and
                    // SQLite's column type affinity then decides how it is stored.
                    InseVals = "'" + SqlVal(sliteitem.val) + "'";
                }
                else
                {
                    columns = columns + "," + SqlName(sliteitem.name);
                    InseVals = InseVals + ",'" + SqlVal(sliteitem.val) + "'";
                }
            }
            // Items a=1 and b=x on table T give INSERT INTO "T" ("a","b") VALUES ('1','x'). The
            // result is true when that row is added.
            return ExcuteNonSQL("INSERT INTO " + SqlName(TabName) + " (" + columns + ") VALUES (" + InseVals + ")", DbFileFullName);
            #endregion
        }

        /// <summary>
        /// 精确查找Slite数据库表记录
        /// </summary>
        /// <param name="TabName"></param>
        /// <param name="ItemName"></param>
        /// <param name="val"></param>
        /// <returns>对对应表格值完全匹配的那一项记录</returns>
        public static string AccurateGetTabOneRecord(string DbFileFullName, string TabName, string ItemName, string cond, string val)
        {
            // Reads the single column ItemName from rows where column cond equals val exactly, and
            // returns the first row's value as text.
            string strcond = "select " + SqlName(ItemName) + " from " + SqlName(TabName) + " where " + SqlName(cond) + " = '" + SqlVal(val) + "'";
            DataTable dtCond = null;
            try
            {
                dtCond = GetDataTable(strcond, DbFileFullName);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // No match returns string.Empty. A NULL field also comes back as empty text, because
            // DBNull.ToString() is empty.
            if (dtCond != null && dtCond.Rows != null && dtCond.Rows.Count > 0)
            {
                return dtCond.Rows[0][0].ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// SQL语句多条件查询数据库某个时间段的记录
        /// </summary>
        /// <param name="TabName"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable SliteMultCondGetTabRecordBetweenTime(string DbFileFullName, string TabName, string DbTime, string StartTime, string EndTime, params SliteMultItems[] items)
        {
            //数据库查询条件编辑
            bool IsMyFirstTime = false;
            // Builds the same AND-joined filter as SliteMultCondGetTabRecord, except that here
            // only items whose value is empty are skipped.
            string Qrycond = "";
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem.val.Equals(string.Empty)) { continue; }
                if (IsMyFirstTime == false)
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = SqlName(sliteitem.name) + " like '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                    IsMyFirstTime = true;
                }
                else
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = Qrycond + " and " + SqlName(sliteitem.name) + " like '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = Qrycond + " and " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                }
            }
            //获取数据库记录
            string qrySql = string.Empty;
            if (!Qrycond.Equals(string.Empty))
            {
                #region
                // The range applies only when DbTime, StartTime and EndTime are all non-empty. The
                // dates are padded to whole days, so StartTime D1 and EndTime D2 become BETWEEN
                // 'D1 00:00:00' AND 'D2 23:59:59', compared as text against the stored values.
                if (!DbTime.Equals(string.Empty) && !StartTime.Equals(string.Empty) && !EndTime.Equals(string.Empty))
                {
                    qrySql = "SELECT * FROM " + SqlName(TabName) + " where " + Qrycond + " AND " + SqlName(DbTime) + " BETWEEN '" + SqlVal(StartTime) + " 00:00:00' AND '" + SqlVal(EndTime) + " 23:59:59' ORDER BY " + SqlName(DbTime) + " DESC";
                }
                else
                {
                    // Without a full range, the rows are still ordered by DbTime descending, so
                    // the highest stored text value comes first.
                    qrySql = "SELECT * FROM " + SqlName(TabName) + " where " + Qrycond + " ORDER BY " + SqlName(DbTime) + " DESC";
                }
                #endregion
            }
            else
            {
                #region
                if (!DbTime.Equals(string.Empty) && !StartTime.Equals(string.Empty) && !EndTime.Equals(string.Empty))
                {
                    qrySql = "SELECT * FROM " + SqlName(TabName) + " WHERE " + SqlName(DbTime) + " BETWEEN '" + SqlVal(StartTime) + " 00:00:00' AND '" + SqlVal(EndTime) + " 23:59:59' ORDER BY " + SqlName(DbTime) + " DESC";
                }
                else
                {
                    qrySql = "select * from " + SqlName(TabName) + " ORDER BY " + SqlName(DbTime) + " DESC";
                }
                #endregion
            }
            return GetDataTable(qrySql, DbFileFullName);
        }

        /// <summary>
        /// SQL语句多条件查询数据库记录
        /// </summary>
        /// <param name="TabName"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable SliteMultCondGetTabRecord(string DbFileFullName, string TabName, params SliteMultItems[] items)
        {
            //数据库查询条件编辑
            bool IsMyFirstTime = false;
            // Uses the same skip rules as QryTabRecCnt: null items and null or empty values are
            // left out. When none remain, the whole table is returned.
            string Qrycond = "";
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem == null || sliteitem.name == null || sliteitem.val == null || sliteitem.val.Equals(string.Empty)) { continue; }
                if (IsMyFirstTime == false)
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = SqlName(sliteitem.name) + " like '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                    IsMyFirstTime = true;
                }
                else
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = Qrycond + " and " + SqlName(sliteitem.name) + " like '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = Qrycond + " and " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                }
            }
            //获取数据库记录
            if (!Qrycond.Equals(string.Empty)) { Qrycond = "select * from " + SqlName(TabName) + " where " + Qrycond; }
            else { Qrycond = "select * from " + SqlName(TabName); }
            // Returns whatever GetDataTable fills: an empty table when nothing matches, or an
            // exception for an unknown table or column name.
            return GetDataTable(Qrycond, DbFileFullName);
        }

        /// <summary>
        /// SQL语句多条件查询数据库记录,返回所有记录,便于对空值处理
        /// </summary>
        /// <param name="TabName"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable SliteMultCondGetTabRecAllItemValEmpty(string DbFileFullName, string TabName, params SliteMultItems[] items)
        {
            //数据库查询条件编辑
            bool IsMyFirstTime = false;
            // Differs from SliteMultCondGetTabRecord only in keeping items with an empty value. A
            // non-fuzzy one requires the column to equal '', and a fuzzy one becomes LIKE '%%',
            // which matches every non-NULL value.
            string Qrycond = "";
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem == null || sliteitem.name == null || sliteitem.val == null) { continue; }
                if (IsMyFirstTime == false)
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = SqlName(sliteitem.name) + " like '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                    IsMyFirstTime = true;
                }
                else
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = Qrycond + " and " + SqlName(sliteitem.name) + " like '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = Qrycond + " and " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                }
            }
            //获取数据库记录
            if (!Qrycond.Equals(string.Empty)) { Qrycond = "select * from " + SqlName(TabName) + " where " + Qrycond; }
            else { Qrycond = "select * from " + SqlName(TabName); }
            return GetDataTable(Qrycond, DbFileFullName);
        }

        /// <summary>
        /// 获取数据库的所有记录
        /// </summary>
        /// <returns></returns>
        public static DataTable SliteGetTabAllRecord(string DbFileFullName, string TabName)
        {
            //获取数据库记录
            return GetDataTable("select * from " + SqlName(TabName), DbFileFullName);
        }

        /// <summary>
        /// SQL语句多条件删除数据库记录
        /// </summary>
        /// <param name="TabName"></param>
        /// <param name="items"></param>
        public static bool SliteMultCondDelTabRecord(string DbFileFullName, string TabName, params SliteMultItems[] items)
        {
            //数据库查询条件编辑
            bool IsMyFirstTime = false;
            // Items with empty values are skipped as in the query helpers. If none remains,
            // nothing is deleted and false is returned, so an all-empty filter never clears the
            // table.
            string Qrycond = "";
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem == null || sliteitem.name == null || sliteitem.val == null || sliteitem.val.Equals(string.Empty)) { continue; }
                if (IsMyFirstTime == false)
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = SqlName(sliteitem.name) + " like '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = SqlName(sliteitem.name) + " = '" + SqlVal(sliteitem.val) + "'";
                    }
                    IsMyFirstTime = true;
                }
                else
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = Qrycond + " and " + SqlName(sliteitem.name) + " like '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = Qrycond + " and " + SqlName(sliteitem.name) + " = '" + SqlVal(sliteitem.val) + "'";
                    }
                }
            }
            //执行删除
            if (!Qrycond.Equals(string.Empty)) 
            { 
                // A fuzzy item widens the delete: name LIKE '%x%' removes every row whose column
                // contains x. The result is true when at least one row was removed.
                Qrycond = "DELETE FROM " + SqlName(TabName) + " WHERE " + Qrycond;
                return ExcuteNonSQL(Qrycond, DbFileFullName);
            }
            return false;
        }

        /// <summary>
        /// 删除数据库的所有记录
        /// </summary>
        public static bool SliteMultDelTabAllRec(string DbFileFullName, string TabName)
        {
            // An already empty table returns false, because ExcuteNonSQL reports true only when
            // rows change.
            return ExcuteNonSQL("DELETE FROM " + SqlName(TabName), DbFileFullName);
        }
        
        /// <summary>
        /// 删除数据库的所有记录,并重置自增序列ID
        /// </summary>
        public static bool SliteMultDelTabAllRecResetId(string DbFileFullName, string TabName)
        {
            // sqlite_sequence holds the last AUTOINCREMENT value for each table, so setting seq to
            // 0 makes the next inserted row start from id 1.
            string sql = "DELETE FROM " + SqlName(TabName);
            // The sequence is reset below whether or not any rows were deleted.
            ExcuteNonSQL(sql,DbFileFullName);
            // The name is matched as a string literal here, so it goes through SqlVal, not
            // SqlName. A table without AUTOINCREMENT has no row in sqlite_sequence, so the update
            // changes nothing and returns false.
            sql = "UPDATE sqlite_sequence SET seq=0 where name='" + SqlVal(TabName) + "'";
            // The sequence reset's row count is the return value.
            return ExcuteNonSQL(sql,DbFileFullName);
        }
        
        /// <summary>
        /// 删除数据库的所有记录
        /// </summary>
        public static void SliteDelTabAllRec(string DbFileFullName, string TabName)
        {
            // Runs the same statement as SliteMultDelTabAllRec but drops its row-count result, so
            // only an exception signals failure.
            string sql = "DELETE FROM " + SqlName(TabName);
            try
            {
                ExcuteNonSQL(sql, DbFileFullName);
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        
        /// <summary>
        /// 数据导入数据库方法(不推荐使用)
        /// </summary>
        /// <param name="TabName">要导入的数据库名称</param>
        /// <param name="dt">要导入数据库的数据</param>
        public static void InsertDataBulkWay(string DbFileFullName, string TabName, DataTable dt)
        {
            // Rows are written into the SQLite file by column name through the SQLite insert path.
            //将数据表DT的数据批量插入到数据库目标表tb
            SQLiteInsertDataBulkWay(DbFileFullName, TabName, dt);
        }

        /// <summary>
        /// 数据导入数据块(推荐使用)
        /// </summary>
        /// <param name="TabName"></param>
        /// <param name="dt"></param>
        public static void SQLiteInsertDataBulkWay(string DbFileFullName, string TabName, DataTable dt)
        {
            // Opens a connection of its own rather than the shared one, so the transaction and
            // every insert in the loop run on one connection that stays open throughout.
            DbConnStrBuilder = new SQLiteConnectionStringBuilder();
            DbConnStrBuilder.DataSource = DbFileFullName;
            //带口令
            DbConnStrBuilder.Password = SQLiteDbPsw;


            // The connection is opened before the try, so a failure to open reaches the caller
            // directly, with nothing yet to close.
            SQLiteConnection m_dbConnection = new SQLiteConnection() { ConnectionString = DbConnStrBuilder.ToString() };
            //打开连接
            m_dbConnection.Open();
            try
            {
            // All rows go into one transaction, so they are committed together; if an insert
            // throws, nothing is committed and this connection is closed in finally.
            DbTransaction Tran = m_dbConnection.BeginTransaction();
            //创建执行sql对象
            SQLiteCommand query = new SQLiteCommand(m_dbConnection);
            // These strings are rebuilt for each row: the i==0 branch resets them, so no text
            // carries over from one row to the next.
            string TabColumns = "";
            string InsertCntVal = "";
            // Every DataTable column is inserted into a target column of the same name, so TabName
            // must have all of them. An empty DataTable commits an empty transaction.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if(i==0)
                    {
                        TabColumns = SqlName(dt.Columns[i].ColumnName);
                        // Each cell is converted with ToString and quoted. DBNull becomes ''
                        // rather than NULL, and numbers and dates are written in the text form of
                        // the current culture.
                        InsertCntVal = "'" + SqlVal(dt.Rows[j][i].ToString()) + "'";
                    }
                    else
                    {
                        TabColumns += "," + SqlName(dt.Columns[i].ColumnName);
                        InsertCntVal += ",'" + SqlVal(dt.Rows[j][i].ToString()) + "'";
                    }
                }
                // One INSERT is issued per row; columns a and b with row values 1 and x give
                // INSERT INTO "T" ("a","b") VALUES ('1','x').
                string strInsertSqlCmd = "INSERT INTO " + SqlName(TabName) + " (" + TabColumns + ") VALUES (" + InsertCntVal + ")";
                query.CommandText = strInsertSqlCmd;
                query.ExecuteNonQuery();
            }
            // The commit is reached only after every row has been inserted, so the whole DataTable
            // lands at once.
            Tran.Commit();
            }
            finally
            {
            //关闭连接
            m_dbConnection.Close();
            }
        }

        /// <summary>
        /// 判断数据库表是否存在
        /// </summary>
        /// <param name="tb"></param>
        public static bool IsTableExist(string DbFileFullName, string tb)
        {
            #region
            // Looks in sqlite_master for a table with exactly this name. The type='table' filter
            // excludes views and indexes that share the name.
            string sql_sel = "select count(*) from sqlite_master where type='table' and name = '" + SqlVal(tb) + "'";
            int isExist = -1;
            try
            {
                DbConnStrBuilder = new SQLiteConnectionStringBuilder();
                DbConnStrBuilder.DataSource = DbFileFullName;
                //带口令
                DbConnStrBuilder.Password = SQLiteDbPsw;
                conn.ConnectionString = DbConnStrBuilder.ToString();

                //打开连接
                conn.Open();
                //创建执行sql对象
                DbCommand query = new SQLiteCommand(conn);
                //查询sql语句
                query.CommandText = sql_sel;
                //如果不存在则返回0，否则返回1
                isExist = Convert.ToInt32(query.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //关闭连接
                conn.Close();
                //清空池
                SQLiteConnection.ClearAllPools();
            }

            // Only a count of 0 means the table is absent. The starting value of -1 is never
            // tested here, because any failure before the assignment is rethrown.
            if (isExist == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
            #endregion
        }

        /// <summary>
        /// 快速建立一个带有多个字段的数据库
        /// </summary>
        /// <param name="dt">数据库名称</param>
        /// <param name="dic">字段名称</param>
        /// <returns></returns>
        public static bool CreateDataTable(string DbFileFullName, string dt, Dictionary<string, string> dic)
        {
            #region
            // dic maps each column name to its type text. For example, id mapped to INTEGER
            // PRIMARY KEY and name mapped to TEXT give CREATE TABLE "T"("id" INTEGER PRIMARY
            // KEY,"name" TEXT), with the type text inserted as is.
            bool result = false;
            // An existing table makes the method throw, so it never returns false. True comes back
            // only after the CREATE has run without error.
            if (IsTableExist(DbFileFullName, dt))
            {
                result = true;
                throw new Exception("数据库表已经存在！");
            }
            string strKey = "";
            // The keys are copied to a list so the loop can index them and reuse list[i] to look
            // up each type.
            List<string> list = new List<string>(dic.Keys);
            for (int i = 0; i < dic.Count(); i++)
            {
                if (i == 0)
                {
                    strKey = SqlName(list[i]) + " " + dic[list[i]].ToString();
                }
                else
                {
                    strKey += "," + SqlName(list[i]) + " " + dic[list[i]];
                }

            }
            //创建建库语句
            string sql = "CREATE TABLE " + SqlName(dt) + "(" + strKey + ")";
            try
            {
                // ExcuteNonSQL's boolean is ignored because CREATE TABLE changes no rows. Only an
                // exception counts as a failure.
                ExcuteNonSQL(sql, DbFileFullName);
            }
            catch (Exception ex)
            {
                result = false;

                Console.WriteLine("数据库表“" + dt + "”创建失败！\r\n" + ex.Message);

                throw ex;
            }
            result = true;
            return result;
            #endregion
        }

        /// <summary>
        /// 获取数据库的多条件重复记录
        /// </summary>
        /// <returns></returns>
        public static DataTable SliteGetTabDistinctRecord(string DbFileFullName, string TabName, String KeyWord, String OrderKey, String[] QryItmes)
        {
            // Each extra column name from QryItmes is added with a leading comma, so it appends
            // after OrderKey and KeyWord. Null or blank entries are skipped.
            string qrySql = string.Empty;
            foreach (String item in QryItmes)
            {
                if (item == null || item.Trim().Equals(string.Empty)) { continue; }
                qrySql = qrySql + ", " + SqlName(item);
            }
            // OrderKey id, KeyWord name and QryItmes holding a give SELECT DISTINCT "id","name" ,
            // "a" FROM "T". DISTINCT applies to the whole selected tuple, so rows that differ in
            // any listed column stay separate.
            qrySql = "SELECT DISTINCT " + SqlName(OrderKey) + "," + SqlName(KeyWord) + " " + qrySql + " FROM " + SqlName(TabName);
            return GetDataTable(qrySql, DbFileFullName);
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        public static bool DbBackup(string DbFileName, string BakFileSuffix = "", string bakPath = "")
        {
            #region
            // The source is always DbFileName under DbPath, the working directory at type
            // initialization, so callers pass only a file name, not a full path.
            string currDbFullName = DbPath + "\\" + DbFileName;
            if (BakFileSuffix.Trim() == "") { BakFileSuffix = ".bak"; }
            if (bakPath.Trim() == "") { bakPath = DbMunualBakupPathStr; }//手动备份文件夹
            // The copy's name gets a second-resolution timestamp and the suffix. With the
            // defaults, SysConf.db becomes SysConf.db_<yyyyMMddHHmmss>.bak in the manual backup
            // folder.
            string currBakFullName = bakPath + "\\" + DbFileName + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + BakFileSuffix;

            try
            {
                if (!Directory.Exists(bakPath))//判断备份文件夹是否存在
                {
                    Directory.CreateDirectory(bakPath);
                }
                // File.Copy without overwrite throws if a file with the target name already
                // exists, such as a second backup of the same file within one second. That
                // exception is rethrown.
                File.Copy(currDbFullName, currBakFullName);
                if (File.Exists(currBakFullName)) { return true; }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion
        }

        /// <summary>
        /// 恢复数据库
        /// </summary>
        /// <param name="SelDbBakFullName">要恢复的数据库路径</param>
        public static bool DbRecovery(string DbFileFullName, string TabName, string SelDbBakFullName)
        {
            #region
            try
            {
                // The backup is first opened with the shared password and must contain TabName, or
                // any table when TabName is empty. Otherwise nothing is copied and false is
                // returned.
                if (!SQLiteHelper.SQLiteCheckConnState(SelDbBakFullName, TabName)) { return false; }
                File.Copy(SelDbBakFullName, DbFileFullName, true);  // true表示可以覆盖同名文件
                ////下面的if判断，只是为了查看最后修改文件的时间是否已经恢复了
                if (File.GetLastWriteTime(SelDbBakFullName).ToString("yyyyMMddHHmmss") == File.GetLastWriteTime(DbFileFullName).ToString("yyyyMMddHHmmss")) { return true; }
                else { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion
        }

        /// <summary>
        /// 判断数据库表的字段是否存在
        /// </summary>
        /// <param name="FieldName">字段名称</param>
        /// <returns></returns>
        public static bool JudgeFieldExist(string DbFileFullName, String DatTabName, String FieldName)
        {
            #region
            //获取数据库表的字段信息以及判断字段是否存在
            String FindSql = "PRAGMA table_info(" + SqlName(DatTabName) + ")";
            bool FindField = false;
            DbConnStrBuilder = new SQLiteConnectionStringBuilder();
            DbConnStrBuilder.DataSource = DbFileFullName;
            //带口令
            DbConnStrBuilder.Password = SQLiteDbPsw;
            SQLiteConnection SOrderDbConn = new SQLiteConnection();
            SOrderDbConn.ConnectionString = DbConnStrBuilder.ToString();
            // Open and ExecuteReader sit outside the try, so their errors reach the caller. Only
            // errors raised while reading are swallowed, and they leave the result found so far.
            SOrderDbConn.Open();
            SQLiteCommand SOrderSql_cmd = new SQLiteCommand(FindSql, SOrderDbConn);
            SQLiteDataReader SOrderReader = SOrderSql_cmd.ExecuteReader();
            try
            {
                while (SOrderReader.Read())
                {
                    string str = SOrderReader["name"].ToString();
                    // Whole column names are compared, ignoring case as SQLite does, so "id" does
                    // not match "userid".
                    FindField = string.Equals(str, FieldName, StringComparison.OrdinalIgnoreCase); /*返回值为true或者false；
                                                     true说明对应字段已经存在；
                                                     false，说明字段不存在
                                                    */
                    if (FindField) { break; }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The reader is closed before its connection, so the statement is released first.
                SOrderReader.Close();
                SOrderDbConn.Close();
            }
            return FindField;
            #endregion
        }

        /// <summary>
        /// 对已有的数据库表新增字段
        /// </summary>
        /// <returns></returns>
        public static bool AddNewFields2DbTab(string DbFileFullName, String DatTabName, Dictionary<string, string> dic)
        {
            #region
            // dic maps each new column name to a length placed inside varchar(...); for example,
            // memo mapped to 50 adds a varchar(50) column. Only names not already present are
            // added, so a second run with the same dic adds nothing.
            bool result = false;
            if (!IsTableExist(DbFileFullName, DatTabName))
            {
                result = false;
                // Before throwing, the missing table name and a timestamp are passed to
                // AppendNewData2TxtFile on EleInvoicePrint.ProcOneBuyerInvoListFrm, together with
                // its ErrLogFile.
                EleInvoicePrint.ProcOneBuyerInvoListFrm.AppendNewData2TxtFile(EleInvoicePrint.ProcOneBuyerInvoListFrm.ErrLogFile, System.DateTime.Now.ToString() + "   数据库表“" + DatTabName + "”不存在！");
                throw new Exception("数据库表不存在！");
            }
            else
            {
                List<string> list = new List<string>(dic.Keys);
                for (int i = 0; i < dic.Count(); i++)
                {

                    try
                    {
                        // JudgeFieldExist compares names ignoring case, so a key that differs from
                        // an existing column only in case counts as present and is not added.
                        result = JudgeFieldExist(DbFileFullName, DatTabName, list[i]);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    //true说明字段已经存在；false说明字段不存在，需要新增字段
                    if (!result)
                    {
                        //新增字段
                        string TempSql = "ALTER TABLE " + '\u0027' + SqlVal(DatTabName) + '\u0027' + " ADD " + '\u0027' + SqlVal(list[i]) + '\u0027' + " varchar(" + dic[list[i]] + ") ";
                        // The ALTER built just before this places the table and column names in
                        // single quotes after SqlVal. ExcuteNonSQL's false result for a schema
                        // change is ignored; only an exception stops the loop.
                        try
                        {
                            ExcuteNonSQL(TempSql, DbFileFullName);
                        }
                        catch (Exception ex)
                        {
                            result = false;
                            // A failed ALTER is logged through the same helper and rethrown with
                            // the table name. Columns added earlier in this loop stay in place.
                            EleInvoicePrint.ProcOneBuyerInvoListFrm.AppendNewData2TxtFile(EleInvoicePrint.ProcOneBuyerInvoListFrm.ErrLogFile, System.DateTime.Now.ToString() + "   数据库表“" + DatTabName + "”新增字段失败：" + ex.Message);
                            throw new Exception("数据库表“" + DatTabName + "”新增字段失败：" + ex.Message);
                        }
                    }
                }
                // Reaching this point means every key either already existed or was added without
                // an exception.
                return true;
            }
            #endregion
        }

        /// <summary>
        /// SQL语句多条件分页查询数据库记录(模糊)
        /// </summary>
        /// <param name="TabName"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static DataTable MultCondGetRecBtnTimeByPage(string DbFileFullName, string TabName, int StartIndex, int RecCnt, params SliteMultItems[] items)
        {
            //数据库查询条件编辑
            bool IsMyFirstTime = false;
            // Builds the AND filter as SliteMultCondGetTabRecord does, but skips only items with
            // empty values, then returns one page of the result.
            string Qrycond = "";
            foreach (SliteMultItems sliteitem in items)
            {
                if (sliteitem.val.Equals(string.Empty)) { continue; }

                if (IsMyFirstTime == false)
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = SqlName(sliteitem.name) + " LIKE '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                    IsMyFirstTime = true;
                }
                else
                {
                    if (sliteitem.fFuzzyQuery == true)
                    {
                        Qrycond = Qrycond + " AND " + SqlName(sliteitem.name) + " LIKE '%" + SqlVal(sliteitem.val) + "%'";
                    }
                    else
                    {
                        Qrycond = Qrycond + " AND " + SqlName(sliteitem.name) + "='" + SqlVal(sliteitem.val) + "'";
                    }
                }
            }
            //获取数据库记录
            string qrySql = string.Empty;
            if (!Qrycond.Equals(string.Empty))
            {
                qrySql = "SELECT * FROM " + SqlName(TabName) + " WHERE " + Qrycond;
            }
            else
            {
                qrySql = "SELECT * FROM " + SqlName(TabName);
            }
            // Pages are taken from a descending sort on id, so the table needs an id column.
            // StartIndex is a zero-based offset: StartIndex 20 with RecCnt 10 gives rows 21 to 30.
            // In SQLite, a negative RecCnt removes the limit.
            qrySql += " ORDER BY id DESC LIMIT " + RecCnt + " OFFSET " + StartIndex;
            return GetDataTable(qrySql, DbFileFullName);
        }

        /// <summary>
        /// 获取数据库单条记录值的总和
        /// </summary>
        /// <returns></returns>
        public static decimal SliteGetOneRecdValTolal(string DbFileFullName, string TabName, string ItemName, string cond, string val)
        {
            // Sums ItemName over the rows where cond equals val. With no match, SUM gives NULL,
            // whose text is empty, so TryParse fails and 0 is returned.
            string strcond = "SELECT SUM(" + SqlName(ItemName) + ") FROM " + SqlName(TabName) + " WHERE " + SqlName(cond) + " = '" + SqlVal(val) + "'";
            DataTable dtSum = GetDataTable(strcond, DbFileFullName);
            if (dtSum != null && dtSum.Rows.Count > 0)
            {
                decimal tmpTotal = 0.0M;
                // The sum is rounded to two places with halves going away from zero, so 10.005
                // becomes 10.01 and -10.005 becomes -10.01.
                if (decimal.TryParse(dtSum.Rows[0][0].ToString(), out tmpTotal)) { return decimal.Round(tmpTotal, 2, MidpointRounding.AwayFromZero); }
                else { return 0.0M; }
            }
            else
            {
                return 0.0M;
            }
        }

        /// <summary>
        /// 获取数据库记录值的总和
        /// </summary>
        /// <returns></returns>
        public static decimal SliteGetAllRecdValTolal(string DbFileFullName, string TabName, string ItemName)
        {
            // Uses the same parse and rounding as SliteGetOneRecdValTolal, over every row of the
            // table, so an empty table yields 0.
            string strcond = "SELECT SUM(" + SqlName(ItemName) + ") FROM " + SqlName(TabName);
            DataTable dtSum = GetDataTable(strcond, DbFileFullName);
            if (dtSum != null && dtSum.Rows.Count > 0)
            {
                decimal tmpTotal = 0.0M;
                if (decimal.TryParse(dtSum.Rows[0][0].ToString(), out tmpTotal)) { return decimal.Round(tmpTotal, 2, MidpointRounding.AwayFromZero); }
                else { return 0.0M; }
            }
            else
            {
                return 0.0M;
            }
        }

        /// <summary>
        /// 记录数为0的数据库表，重置id种子
        /// </summary>
        public static void ResetNullDtId(string DbFileFullName, string TabName)
        {
            // The sequence is reset only when the table has no rows, so ids restart at 1 only when
            // no existing row could share them. The update's result is ignored, so a table with no
            // sqlite_sequence row passes without error.
            int RecCnt = GetCntByExecuteNonQry("SELECT COUNT(*) FROM " + SqlName(TabName), DbFileFullName);
            if (RecCnt == 0)
            {
                string sql = "UPDATE sqlite_sequence SET seq=0 where name='" + SqlVal(TabName) + "'";
                ExcuteNonSQL(sql, DbFileFullName);
            }
        }

        /// <summary>
        /// 获取数据表的前N条记录
        /// </summary>
        public static DataTable GetTopCntRec(string DbFileFullName, string TabName, int RecCnt)
        {
            // "Top" here means the highest ids, taken from a descending sort on id. A RecCnt of 0
            // gives an empty table.
            return GetDataTable("SELECT * FROM " + SqlName(TabName) + " ORDER BY id DESC LIMIT " + RecCnt, DbFileFullName);
        }

        /// <summary>
        /// 从Db删除数据表
        /// </summary>
        public static bool DropDtFromDb(string DbFileFullName, string TabName)
        {
            // IF EXISTS turns dropping a missing table into a no-op instead of an error, so the
            // method returns true in that case too.
            string sql = "DROP TABLE IF EXISTS " + SqlName(TabName);
            // DROP changes no rows, so its row count is ignored; only an exception means failure.
            SQLiteHelper.ExcuteNonSQL(sql, DbFileFullName);
            bool IsSuccDrop = true;
            return IsSuccDrop;
        }
    }
}

namespace SQLiteUtil
{
    /// <summary>
    /// 数据库字段名与值（查询、插入、更新用），值为空时该项被忽略
    /// </summary>
    public class SliteMultItems
    {
        /// <summary>
        /// Column name, quoted as an identifier by SqlName wherever it is used.
        /// </summary>
        public string name;
        /// <summary>
        /// Value, written as a quoted text literal. Most query helpers and the delete helper skip
        /// an empty value, while SliteMultCondGetTabRecAllItemValEmpty, the insert, the updates and
        /// SliteJudgeItemsExist keep it as ''.
        /// </summary>
        public string val;
        /// <summary>
        /// When true, the count, query and delete helpers use LIKE '%val%' instead of =. The
        /// insert, the updates and SliteJudgeItemsExist ignore this flag.
        /// </summary>
        public bool fFuzzyQuery;
    }

    /// <summary>
    /// 数据库更新条件（字段名 = 值）
    /// </summary>
    public class SliteMultConds
    {
        /// <summary>
        /// Column name for one WHERE term of SliteUpdateValue; the terms are joined with and.
        /// </summary>
        public string name;
        /// <summary>
        /// Compared with = as a quoted literal. An empty value is not skipped, so it matches
        /// columns equal to ''.
        /// </summary>
        public string val;
    }
}
