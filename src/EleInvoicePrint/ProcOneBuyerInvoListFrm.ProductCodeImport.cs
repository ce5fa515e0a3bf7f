/*
 * Imports a product-code file into the spbm table of the system config database, running on a
 * BackgroundWorker thread. The file extension picks one of three parsers: delimited text, one of
 * two XML layouts, or an Excel sheet. Each parser turns its records into name, spec, tax code,
 * rate and preference fields, checks the tax code against ssflbmTab, and then either queues a new
 * row or updates an existing one. A record counts as existing when its name and spec were met
 * earlier in the file or already sit in spbm. Queued rows go in one bulk insert, and a summary
 * message reports the counts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Xml;
using ExcelHelper;


namespace EleInvoicePrint
{
    /// <summary>
    /// 为了兼容支持购方序号堆叠的B模式数据相关处理功能编写的后加窗体
    /// </summary>
    public partial class ProcOneBuyerInvoListFrm : Form
    {
        /// <summary>
        /// 导入文件线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void InputUserProdCodeDoWork(object sender, DoWorkEventArgs e)
        {
            // Hands this form's controls to the shared static importer; the file path travels in
            // e.Argument.
            InputUserProdCodeFile(this, OverWriteRepeateProdCb, ProcSetpTspb, UserProdCodeOpTips, InputUserProdCodeBgWorker, e);
        }

        /// <summary>
        /// 导入商品编码文件（TXT/XML/Excel）到spbm表，在后台线程中运行，两个主窗体共用
        /// </summary>
        internal static void InputUserProdCodeFile(Form owner, CheckBox OverWriteRepeateProdCb, ToolStripProgressBar ProcSetpTspb, ToolStripStatusLabel UserProdCodeOpTips, BackgroundWorker InputUserProdCodeBgWorker, DoWorkEventArgs e)
        {
            // The argument passed to the worker is the path of the file to import. The extension
            // alone picks the parser, and anything other than .txt or .xml is read as Excel.
            string loadFile = e.Argument.ToString();//加载文件名
            int correctNum = 0;//记录已存在并已更新的商品条数
            int incorrectNum = 0;//记录已存在且未导入的商品条数
            // failCount counts only records whose tax code is missing from ssflbmTab; records
            // skipped for other reasons are counted nowhere.
            int failCount = 0;//记录导入失败的总条数
            // totalcount is set only after a bulk insert returns without throwing, to the number
            // of queued new rows.
            int totalcount = 0;//记录总共成功导入的条数
            // Counts update failures in a row and resets on each success. The text path aborts on
            // the 6th consecutive failure (> 5), the XML and Excel paths on the 4th (> 3). When it
            // aborts, rows already queued for the bulk insert are not written.
            int prodOperCorrectNum = 0;//记录连续更新失败的次数
            // Decided once before parsing, it then applies to every duplicate in the file.
            bool tyCvsCode = false;//是否覆盖更新已存在的商品
            // Reset for each accepted record, and set when its name and spec were already met in
            // this file or exist in spbm.
            bool flag = false;//商品已存在时标记

            // Overwriting happens only if the box is checked and the user confirms. Otherwise
            // existing items are counted in incorrectNum and left as they are.
            if (OverWriteRepeateProdCb.Checked)
            {
                //覆盖更新，最新导入的保持不变
                if (MessageBoxExHelper.MessageBoxEx.Show(owner, "如果导入的商品信息在软件中已存在，软件将其编码自动更新为本次导入的商品编码！\r\n确定执行更新？", "导入提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    tyCvsCode = true;
                }
            }

            //前期准备工作
            SQLiteUtil.SliteMultItems[] items = new SQLiteUtil.SliteMultItems[7];
            // One set of seven update fields and two conditions is reused for every row. Each
            // update overwrites all seven names and values, so nothing carries over from the
            // previous row.
            for (int i = 0; i < items.Length; i++) { items[i] = new SQLiteUtil.SliteMultItems(); }
            SQLiteUtil.SliteMultItems[] items2 = new SQLiteUtil.SliteMultItems[7];
            for (int i = 0; i < items2.Length; i++) { items2[i] = new SQLiteUtil.SliteMultItems(); }

            // conds forms the match part of each update: conds[0] compares spmc and conds[1] ggxh.
            // Only their values change per record.
            SQLiteUtil.SliteMultConds[] conds = new SQLiteUtil.SliteMultConds[2];
            for (int i = 0; i < conds.Length; i++) { conds[i] = new SQLiteUtil.SliteMultConds(); }
            // Existing items are matched on name plus spec. Both must be equal for a row to count
            // as already present.
            conds[0].name = "spmc";
            conds[1].name = "ggxh";

            //获取税收分类编码
            DataTable taxCodeTab = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.TaxCodeTabDbFullName, "ssflbmTab");
            //获取商品编码
            DataTable dataTableSpbm = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");
            //新加入的编码匹配，如果软件中没有存储编码记录的情况下，也要确保导入时的名称和规格的唯一性
            DataTable dt_TempGoodsList = new DataTable();
            // Holds the name/spec pairs met so far in this file. spbm is read once before parsing,
            // so rows queued in this run are not in that snapshot; this list is what catches a
            // pair repeated within the file.
            dt_TempGoodsList.TableName = "GoodNames";
            DataColumn dc_Table = new DataColumn();
            dc_Table.ColumnName = "spmc"; dt_TempGoodsList.Columns.Add(dc_Table);
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "ggxh"; dt_TempGoodsList.Columns.Add(dc_Table);

            //新加入不存在的编码的匹配
            DataTable dt_TempGoodsCodeList = new DataTable();
            // Holds the new rows for the bulk insert, with column names matching spbm. The Excel
            // path fills the first four columns by position, so their order matters.
            dt_TempGoodsCodeList.TableName = "spbm";
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "spmc"; dt_TempGoodsCodeList.Columns.Add(dc_Table);
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "ggxh"; dt_TempGoodsCodeList.Columns.Add(dc_Table);
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "ssbm"; dt_TempGoodsCodeList.Columns.Add(dc_Table);
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "ssflmc"; dt_TempGoodsCodeList.Columns.Add(dc_Table);
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "slv"; dt_TempGoodsCodeList.Columns.Add(dc_Table);
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "sfxsyhzc"; dt_TempGoodsCodeList.Columns.Add(dc_Table);
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "yhzclx"; dt_TempGoodsCodeList.Columns.Add(dc_Table);
            dc_Table = new DataColumn();
            dc_Table.ColumnName = "lslbs"; dt_TempGoodsCodeList.Columns.Add(dc_Table);

            // index is the row count of dt_TempGoodsCodeList, indexs the number of text lines read
            // (for progress), and indexss the row count of dt_TempGoodsList.
            int index = 0;
            int indexs = 0;
            int indexss = 0;
            DataTable dataTableSpbms = SQLiteUtil.SQLiteHelper.SliteGetTabAllRecord(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm");

            // The extension is compared after trimming and lower-casing, so .TXT and .Xml are
            // accepted as well.
            if (System.IO.Path.GetExtension(loadFile).Trim().ToLower() == ".txt")
            {
                items2[0].name = "spmc";
                items2[1].name = "ggxh";
                items2[2].name = "ssbm";
                items2[3].name = "ssflmc";
                items2[4].name = "slv";
                items2[5].name = "sfxsyhzc";
                items2[6].name = "yhzclx";
                // The encoding comes from FileEncoding.EncodingType.GetType. The file is opened
                // twice, once to count lines and once to parse, and both times with the same
                // detected encoding.
                using (StreamReader reader = new StreamReader(loadFile, FileEncoding.EncodingType.GetType(loadFile)))
                {
                    try
                    {
                        // Reads the whole file once only to size the progress bar. Split('\n')
                        // gives one more element than there are lines when the file ends with a
                        // newline, so the bar may stop one short of Maximum.
                        ProcSetpTspb.Maximum = reader.ReadToEnd().Split('\n').Length;//这里是文件的行数，实际上是会比行数多1的
                        ProcSetpTspb.Minimum = 0;
                        ProcSetpTspb.Value = 0;
                        ProcSetpTspb.Visible = true;
                    }
                    catch
                    {
                        // If counting fails the message is shown, but Maximum keeps its earlier
                        // value, so parsing below can still run.
                        MessageBoxExHelper.MessageBoxEx.Show(owner, "导入出错！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    finally
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                }

                // Split always returns at least one element, so after a successful count this
                // holds even for an empty file.
                if (ProcSetpTspb.Maximum > 0)
                {
                    using (StreamReader Myreader = new StreamReader(loadFile, FileEncoding.EncodingType.GetType(loadFile)))
                    {
                        try
                        {
                            string strInput = string.Empty;
                            string splitStr = ",";

                            // ReadLine ends a line at \r\n, \n or \r, so a trailing \r never
                            // reaches the last field.
                            while ((strInput = Myreader.ReadLine()) != null)
                            {
                                // Progress is reported for every physical line, comment and
                                // skipped lines included, so it tracks Maximum above.
                                InputUserProdCodeBgWorker.ReportProgress(++indexs, null);
                                // A line containing "//" is never imported. It only chooses the
                                // delimiter for the lines after it: "~~" wins if present,
                                // otherwise ",". Without such a line the default is ",".
                                if (strInput.Contains("//"))//注释了
                                {
                                    if (strInput.Contains("~~"))
                                    {
                                        splitStr = "~~";
                                    }
                                    else if (strInput.Contains(","))
                                    {
                                        splitStr = ",";
                                    }
                                    continue;
                                }
                                // StringSplitOptions.None keeps empty fields, so field positions
                                // stay fixed when a value is blank. Example: "a,,b" gives three
                                // fields.
                                string[] vals = strInput.Split(new string[] { splitStr }, StringSplitOptions.None);
                                // A data line needs at least 17 fields and a non-blank name.
                                // Fields used: 1 name, 4 rate, 5 spec, 11 tax code, 12
                                // preferential flag, 14 preferential type, 15 zero-rate kind.
                                // Shorter lines are skipped without being counted anywhere.
                                if (vals.Length >= 17 && vals[1].Trim().Length != 0)
                                {
                                    flag = false;
                                    // A single quote would end the literal inside the
                                    // DataTable.Select filter, so it is replaced by two backticks.
                                    // The replaced text is also what gets stored and matched
                                    // against existing rows.
                                    string spmcStr = vals[1].Trim().Replace("'", "``");
                                    string ggxhStr = vals[5].Trim().Replace("'", "``");

                                    //检查是否有重名重规格
                                    if (dt_TempGoodsList != null && dt_TempGoodsList.Select("spmc='" + spmcStr + "' and ggxh='" + ggxhStr + "'").Length != 0)
                                    {
                                        // A pair already met earlier in this file counts as
                                        // existing without consulting spbm.
                                        flag = true;
                                    }
                                    else
                                    {
                                        // A new pair is recorded before the tax code is checked,
                                        // then looked up in the spbm snapshot.
                                        dt_TempGoodsList.Rows.Add();
                                        // indexss always equals dt_TempGoodsList.Rows.Count - 1
                                        // after Rows.Add, so the new row is addressed by it. The
                                        // same pairing holds for index and dt_TempGoodsCodeList.
                                        dt_TempGoodsList.Rows[indexss][0] = spmcStr;
                                        dt_TempGoodsList.Rows[indexss][1] = ggxhStr;
                                        indexss++;
                                        if (dataTableSpbm.Select("spmc='" + spmcStr + "' and ggxh='" + ggxhStr + "'").Length != 0)
                                        {
                                            flag = true;
                                        }
                                    }

                                    //获取分类名称
                                    string typeName = "***";
                                    // The code is padded with '0' to 19 characters to match the
                                    // key form of the tax-code table, but the trimmed form is what
                                    // gets stored. For example, "1010101" is looked up as
                                    // "1010101000000000000", and ssbm keeps "1010101". If the code
                                    // is not found, the row is counted in failCount and skipped.
                                    // Its name and spec are already in dt_TempGoodsList by then,
                                    // so a later row with the same name and spec is treated as
                                    // existing.
                                    DataRow[] drs = taxCodeTab.Select("spbm='" + vals[11].Trim().PadRight(19, '0') + "'");
                                    // Only the first matching row of the tax-code table is used.
                                    if (drs.Length != 0)
                                    {
                                        typeName = drs[0][2].ToString();//汉字的分类名称
                                    }
                                    else
                                    {
                                        failCount++;
                                        continue;
                                    }

                                    //存在了，进行操作吧
                                    if (flag)
                                    {
                                        // For a duplicate with overwrite, every field except the
                                        // name is rewritten. The match uses the same name and
                                        // spec, so ggxh is set to the value it already has.
                                        if (tyCvsCode)
                                        {
                                            items[0].name = "ggxh";
                                            items[0].val = ggxhStr;
                                            items[1].name = "ssbm";
                                            items[1].val = vals[11].Trim().TrimEnd('0');
                                            items[2].name = "ssflmc";
                                            items[2].val = typeName;
                                            items[3].name = "slv";
                                            // In this path the rate is stored as text exactly as
                                            // given, with no format check.
                                            items[3].val = vals[4].Trim();
                                            items[4].name = "sfxsyhzc";
                                            items[4].val = vals[12].Trim();
                                            items[5].name = "yhzclx";
                                            items[5].val = vals[14].Trim();
                                            items[6].name = "lslbs";
                                            // The update path stores field 15 as it stands. The
                                            // insert path below stores the label mapped from 1, 2
                                            // or 3, or an empty string for anything else.
                                            items[6].val = vals[15].Trim();
                                            // items and conds are shared arrays, so every entry is
                                            // assigned again just before each update call.
                                            conds[0].val = spmcStr;
                                            conds[1].val = ggxhStr;

                                            // A true return counts as updated and resets the
                                            // failure streak. A false return only adds to the
                                            // streak; the record goes into no other counter.
                                            if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", conds, items))
                                            {
                                                correctNum++;
                                                prodOperCorrectNum = 0;
                                            }
                                            else if (++prodOperCorrectNum > 5)
                                            {
                                                //保存次数过多，无法保存，可能是保存出错
                                                MessageBoxExHelper.MessageBoxEx.Show(owner, "导入出错！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                                // This return skips the summary, the final
                                                // StopUserProdCodeOpeTis and CancelAsync; the
                                                // finally block still closes the reader.
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            incorrectNum++;
                                        }
                                    }
                                    else
                                    {
                                        //未存在，直接保存
                                        dt_TempGoodsCodeList.Rows.Add();
                                        // Name and spec get the same quote replacement as spmcStr
                                        // and ggxhStr, so the inserted text matches what later
                                        // lookups compare.
                                        dt_TempGoodsCodeList.Rows[index]["spmc"] = vals[1].Trim().Replace("'", "``");
                                        dt_TempGoodsCodeList.Rows[index]["ggxh"] = vals[5].Trim().Replace("'", "``");
                                        dt_TempGoodsCodeList.Rows[index]["ssbm"] = vals[11].Trim().TrimEnd('0');

                                        dt_TempGoodsCodeList.Rows[index]["ssflmc"] = typeName;
                                        dt_TempGoodsCodeList.Rows[index]["slv"] = vals[4].Trim();
                                        dt_TempGoodsCodeList.Rows[index]["sfxsyhzc"] = vals[12].Trim();
                                        dt_TempGoodsCodeList.Rows[index]["yhzclx"] = vals[14].Trim();
                                        if (vals[15].Trim() == "1")
                                        {
                                            dt_TempGoodsCodeList.Rows[index]["lslbs"] = "免税";
                                        }
                                        else if (vals[15].Trim() == "2")
                                        {
                                            dt_TempGoodsCodeList.Rows[index]["lslbs"] = "不征税";
                                        }
                                        else if (vals[15].Trim() == "3")
                                        {
                                            dt_TempGoodsCodeList.Rows[index]["lslbs"] = "普通零税率";
                                        }
                                        else
                                        {
                                            dt_TempGoodsCodeList.Rows[index]["lslbs"] = "";
                                        }
                                        index++;
                                    }
                                }
                            }
                            // New items are collected first and written in one bulk insert after
                            // the whole file has been read. Updates of existing items, by
                            // contrast, are written one at a time as they are met.
                            if (index > 0)
                            {
                                //SQLite方式写入
                                SQLiteUtil.SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", dt_TempGoodsCodeList);
                                // The bulk table only ever holds new rows, so its count equals
                                // index.
                                totalcount = dt_TempGoodsCodeList.Rows.Count;
                            }
                        }
                        catch (Exception ex)
                        {
                            // This catch covers both parsing and the bulk insert. If the insert
                            // throws, totalcount stays 0, so only updates can reach the success
                            // count.
                            StopUserProdCodeOpeTis(UserProdCodeOpTips);
                            System.Console.WriteLine(ex.Message);
                            MessageBoxExHelper.MessageBoxEx.Show(owner, "导入出错！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        finally
                        {
                            Myreader.Close();
                            Myreader.Dispose();
                        }
                        // Runs after the reader is disposed, whether or not parsing failed.
                        StopUserProdCodeOpeTis(UserProdCodeOpTips);
                    }
                }
            }
            else if (System.IO.Path.GetExtension(loadFile).Trim().ToLower() == ".xml")
            {
                string spNameStr = string.Empty;
                string spGgxhStr = string.Empty;
                string spCodeStr = string.Empty;
                string spslStr = string.Empty;
                string spsyhzcbzStr = string.Empty;
                string spyhzclxStr = string.Empty;
                string spslbzStr = string.Empty;
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTDs or entities the file refers to are not fetched while it
                // loads.
                xmlDoc.XmlResolver = null;
                try
                {
                    xmlDoc.Load(loadFile);
                }
                catch (Exception ex)
                {
                    string str2 = "";
                    //加载失败，尝试获取内容并去掉非法字符再试一次
                    using (StreamReader sr = new StreamReader(loadFile, FileEncoding.EncodingType.GetType(loadFile)))
                    {
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        str2 = sr.ReadToEnd();
                        //替换非法字符
                        str2 = Utility.UtilityHeper.ReplaceHexadecimalSymbols(str2);
                    }
                    // When the cleaned text is empty there is nothing to parse again, so the first
                    // load error is shown.
                    if (string.IsNullOrEmpty(str2))
                    {
                        MessageBoxExHelper.MessageBoxEx.Show(owner, "导入出错！\r\n无法加载商品编码文件！\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The progress bar is hidden on these early returns, but
                        // StopUserProdCodeOpeTis and CancelAsync are not called.
                        ProcSetpTspb.Visible = false;
                        return;
                    }
                    try
                    {
                        // XmlResolver is still null, so this second parse does not fetch external
                        // resources either.
                        xmlDoc.LoadXml(str2);
                    }
                    catch (Exception ex2)
                    {
                        MessageBoxExHelper.MessageBoxEx.Show(owner, "导入出错！\r\n无法加载商品编码文件！\r\n" + ex2.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ProcSetpTspb.Visible = false;
                        return;
                    }
                }
                //尝试加密XML内容格式
                XmlNodeList xnl = xmlDoc.SelectNodes("Data/SPXX/Row");
                if (xnl != null && xnl.Count > 0)
                {
                    // The bar's maximum is the number of Row elements.
                    ProcSetpTspb.Maximum = xnl.Count;
                    ProcSetpTspb.Minimum = 0;
                    ProcSetpTspb.Value = 0;
                    ProcSetpTspb.Visible = true;
                    for (int i = 0; i < xnl.Count; i++)
                    {
                        InputUserProdCodeBgWorker.ReportProgress(i);
                        XmlNode xn = xnl.Item(i);
                        string NodeName = string.Empty;
                        // All fields are cleared for each Row, so an attribute missing from a
                        // record yields an empty value rather than the previous record's.
                        spNameStr = spGgxhStr = spCodeStr = spslStr = spsyhzcbzStr = spyhzclxStr = spslbzStr = string.Empty;

                        // Attributes are read in document order, so the last one of a given name
                        // wins. Names are compared case-sensitively after trimming, and unknown
                        // names are ignored.
                        for (int j = 0; j < xn.Attributes.Count; j++)
                        {
                            NodeName = xn.Attributes.Item(j).Name.Trim();
                            if (NodeName.Equals("MC"))
                            {
                                spNameStr = xn.Attributes.Item(j).Value.Trim().Replace("'", "``");
                            }
                            else if (NodeName.Equals("GGXH"))
                            {
                                spGgxhStr = xn.Attributes.Item(j).Value.Trim().Replace("'", "``");
                            }
                            else if (NodeName.Equals("SPFLBM"))
                            {
                                spCodeStr = xn.Attributes.Item(j).Value.Trim();
                                // SPFLBM is cut to 19 characters and then stripped of trailing
                                // zeros. This gives the stored form, which is padded back to 19
                                // for the lookup.
                                if (spCodeStr.Length > 19)
                                {
                                    spCodeStr = spCodeStr.Substring(0, 19);
                                }
                                spCodeStr = spCodeStr.TrimEnd('0');
                            }
                            else if (NodeName.Equals("SL"))
                            {
                                // SL is kept untrimmed.
                                spslStr = xn.Attributes.Item(j).Value;
                            }
                            else if (NodeName.Equals("SYYHBZ"))
                            {
                                spsyhzcbzStr = xn.Attributes.Item(j).Value;
                                // Only "1" after trimming gives 是; any other value, blank
                                // included, gives 否. A record with no SYYHBZ attribute keeps an
                                // empty flag.
                                if (spsyhzcbzStr.Trim().Equals("1"))
                                {
                                    spsyhzcbzStr = "是";
                                    // Forcing the rate to "0" only lasts if SL comes before SYYHBZ
                                    // in the attribute order. A later SL attribute overwrites it.
                                    spslStr = "0";
                                }
                                else
                                {
                                    spsyhzcbzStr = "否";
                                }
                            }
                            else if (NodeName.Equals("YHZC"))
                            {
                                spyhzclxStr = xn.Attributes.Item(j).Value;
                            }
                            else if (NodeName.Equals("SLLX"))
                            {
                                // SLLX is compared untrimmed. 1, 2 and 3 give 免税, 不征税 and 普通零税率;
                                // anything else gives an empty label.
                                if (xn.Attributes.Item(j).Value == "1")
                                {
                                    spslbzStr = "免税";
                                }
                                else if (xn.Attributes.Item(j).Value == "2")
                                {
                                    spslbzStr = "不征税";
                                }
                                else if (xn.Attributes.Item(j).Value == "3")
                                {
                                    spslbzStr = "普通零税率";
                                }
                                else
                                {
                                    spslbzStr = "";
                                }
                            }
                        }
                        // Rows with an empty name, an empty code, or a code starting with "0000"
                        // are skipped here. They are not added to failCount.
                        if (!spNameStr.Trim().Equals(string.Empty) && !spCodeStr.Trim().Equals(string.Empty) && !spCodeStr.StartsWith("0000"))
                        {
                            flag = false;
                            //检查是否重名重规格
                            if (dt_TempGoodsList.Select("spmc='" + spNameStr + "' and ggxh='" + spGgxhStr + "'").Length != 0)
                            {
                                flag = true;
                            }
                            else
                            {
                                // Same two-stage duplicate check as in the text path. The name and
                                // spec already have quotes replaced, so the filter literal cannot
                                // end early.
                                dt_TempGoodsList.Rows.Add();
                                dt_TempGoodsList.Rows[indexss][0] = spNameStr;
                                dt_TempGoodsList.Rows[indexss][1] = spGgxhStr;
                                indexss++;
                                if (dataTableSpbm.Select("spmc='" + spNameStr + "' and ggxh='" + spGgxhStr + "'").Length != 0)
                                {
                                    flag = true;
                                }
                            }
                            // A lookup miss leaves the record, so every record stored by this
                            // layout carries a class name from the table, never "***".
                            string typeName = "***";
                            // The stored code has no trailing zeros, so it is padded back to 19
                            // characters for the lookup. A miss counts in failCount.
                            DataRow[] drs = taxCodeTab.Select("spbm='" + spCodeStr.Trim().PadRight(19, '0') + "'");
                            if (drs.Length != 0)
                            {
                                typeName = drs[0][2].ToString();//汉字的分类名称
                            }
                            else
                            {
                                failCount++;
                                continue;
                            }
                            //检查编码是否存在，存在了，进行操作吧
                            if (flag)
                            {
                                // In this layout both the update and the insert store the stripped
                                // code and the mapped zero-rate label, so the two branches write
                                // the same form.
                                if (tyCvsCode)
                                {
                                    items[0].name = "ggxh";
                                    items[0].val = spGgxhStr;
                                    items[1].name = "ssbm";
                                    items[1].val = spCodeStr;
                                    items[2].name = "ssflmc";
                                    items[2].val = typeName;
                                    items[3].name = "slv";
                                    items[3].val = spslStr;
                                    items[4].name = "sfxsyhzc";
                                    items[4].val = spsyhzcbzStr;
                                    items[5].name = "yhzclx";
                                    items[5].val = spyhzclxStr;
                                    items[6].name = "lslbs";
                                    items[6].val = spslbzStr;
                                    conds[0].val = spNameStr;
                                    conds[1].val = spGgxhStr;

                                    if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", conds, items))
                                    {
                                        correctNum++;
                                        prodOperCorrectNum = 0;
                                    }
                                    else if (++prodOperCorrectNum > 3)
                                    {
                                        //保存次数过多，无法保存，可能是保存出错
                                        MessageBoxExHelper.MessageBoxEx.Show(owner, "导入出错！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        // The progress bar and the tips label are left as they
                                        // were when this return is taken.
                                        return;
                                    }
                                }
                                else
                                {
                                    incorrectNum++;
                                }
                            }
                            else
                            {
                                //未存在，直接保存
                                dt_TempGoodsCodeList.Rows.Add();
                                // The same stripped code, rate text and labels as the update
                                // branch are queued.
                                dt_TempGoodsCodeList.Rows[index]["spmc"] = spNameStr;
                                dt_TempGoodsCodeList.Rows[index]["ggxh"] = spGgxhStr;
                                dt_TempGoodsCodeList.Rows[index]["ssbm"] = spCodeStr;
                                dt_TempGoodsCodeList.Rows[index]["ssflmc"] = typeName;
                                dt_TempGoodsCodeList.Rows[index]["slv"] = spslStr;
                                dt_TempGoodsCodeList.Rows[index]["sfxsyhzc"] = spsyhzcbzStr;
                                dt_TempGoodsCodeList.Rows[index]["yhzclx"] = spyhzclxStr;
                                dt_TempGoodsCodeList.Rows[index]["lslbs"] = spslbzStr;
                                index++;
                            }
                        }
                    }
                    // The bulk insert runs only if at least one new record was queued.
                    if (index > 0)
                    {
                        try
                        {
                            SQLiteUtil.SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", dt_TempGoodsCodeList);
                            totalcount = dt_TempGoodsCodeList.Rows.Count;
                        }
                        catch (Exception ex)
                        {
                            // After showing the error the method carries on to the summary, where
                            // only updates can count as success.
                            StopUserProdCodeOpeTis(UserProdCodeOpTips);
                            MessageBoxExHelper.MessageBoxEx.Show(owner, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    StopUserProdCodeOpeTis(UserProdCodeOpTips);
                }
                else
                {
                    //尝试非加密XML格式
                    XmlNodeList xnlist = xmlDoc.SelectNodes("business/body/BMXX");
                    // In the second layout each BMXX element holds its fields as child elements
                    // rather than attributes.
                    if (xnlist != null && xnlist.Count > 0)
                    {
                        ProcSetpTspb.Maximum = xnlist.Count;
                        ProcSetpTspb.Minimum = 0;
                        ProcSetpTspb.Value = 0;
                        ProcSetpTspb.Visible = true;
                        for (int i = 0; i < xnlist.Count; i++)
                        {
                            InputUserProdCodeBgWorker.ReportProgress(i);
                            XmlNode xn = xnlist.Item(i);
                            XmlNode singleNode = xn.SelectSingleNode("SPMC");
                            spNameStr = singleNode.InnerText.Replace("'", "``");
                            singleNode = xn.SelectSingleNode("GGXH");
                            spGgxhStr = singleNode.InnerText.Replace("'", "``");
                            singleNode = xn.SelectSingleNode("SPBM");
                            // SPBM is cut to 19 characters when it is longer. Every child read
                            // here must exist, or InnerText throws on a null node.
                            spCodeStr = (singleNode.InnerText.Length > 19 ? singleNode.InnerText.Substring(0, 19) : singleNode.InnerText).TrimEnd('0');
                            singleNode = xn.SelectSingleNode("ZZSSL");
                            spslStr = singleNode.InnerText;
                            singleNode = xn.SelectSingleNode("SYYHBZ");
                            spsyhzcbzStr = singleNode.InnerText;
                            // SYYHBZ of 1 gives 是 and anything else 否. Unlike the attribute
                            // layout, the rate stays as ZZSSL gives it.
                            if (spsyhzcbzStr.Trim().Equals("1"))
                            {
                                spsyhzcbzStr = "是";
                            }
                            else
                            {
                                spsyhzcbzStr = "否";
                            }
                            singleNode = xn.SelectSingleNode("ZZSTSGL");
                            spyhzclxStr = singleNode.InnerText;
                            singleNode = xn.SelectSingleNode("SLBZ");
                            // SLBZ values 1, 2 and 3 map to the three zero-rate labels; other
                            // values give an empty label.
                            if (singleNode.InnerText == "1")
                            {
                                spslbzStr = "免税";
                            }
                            else if (singleNode.InnerText == "2")
                            {
                                spslbzStr = "不征税";
                            }
                            else if (singleNode.InnerText == "3")
                            {
                                spslbzStr = "普通零税率";
                            }
                            else
                            {
                                spslbzStr = "";
                            }
                            // Codes starting with 0000 are not filtered out in this layout; only
                            // an empty name or code skips the record.
                            if (!spNameStr.Trim().Equals(string.Empty) && !spCodeStr.Trim().Equals(string.Empty))
                            {
                                flag = false;

                                //检查是否有重名重规格
                                if (dt_TempGoodsList.Select("spmc='" + spNameStr + "' and ggxh='" + spGgxhStr + "'").Length != 0)
                                {
                                    flag = true;
                                }
                                else
                                {
                                    dt_TempGoodsList.Rows.Add();
                                    dt_TempGoodsList.Rows[indexss][0] = spNameStr;
                                    dt_TempGoodsList.Rows[indexss][1] = spGgxhStr;
                                    indexss++;
                                    if (dataTableSpbm.Select("spmc='" + spNameStr + "' and ggxh='" + spGgxhStr + "'").Length != 0)
                                    {
                                        flag = true;
                                    }
                                }

                                // In this layout the class name comes from SPBMJC. The table is
                                // searched only when SPBMJC is blank. A code missing from the
                                // table keeps "***" and is still imported, and failCount is never
                                // raised here.
                                singleNode = xn.SelectSingleNode("SPBMJC");
                                string typeName = singleNode.InnerText;
                                if (typeName.Trim().Length == 0)
                                {
                                    //备用的临时变量
                                    typeName = "***";
                                    // A linear scan over the tax-code table. string.Equals(object)
                                    // is true only when the cell holds a string with the same
                                    // text, so a cell of another type never matches.
                                    for (int j = 0; j < taxCodeTab.Rows.Count; j++)
                                    {
                                        // Compares against column 0 of the tax-code table and
                                        // column 2 holds the name. The other paths filter on the
                                        // column named spbm, which is expected to be the same key.
                                        if (spCodeStr.PadRight(19, '0').Equals(taxCodeTab.Rows[j][0]))
                                        {
                                            typeName = taxCodeTab.Rows[j][2].ToString();//汉字的分类名称
                                            break;
                                        }
                                    }
                                }
                                //存在了，进行操作吧
                                if (flag)
                                {
                                    if (tyCvsCode)
                                    {
                                        items[0].name = "ggxh";
                                        items[0].val = spGgxhStr;
                                        items[1].name = "ssbm";
                                        items[1].val = spCodeStr;
                                        items[2].name = "ssflmc";
                                        // The class name written is SPBMJC when given, otherwise
                                        // the name from the table, or "***" when the code was not
                                        // found.
                                        items[2].val = typeName;
                                        items[3].name = "slv";
                                        items[3].val = spslStr;
                                        items[4].name = "sfxsyhzc";
                                        items[4].val = spsyhzcbzStr;
                                        items[5].name = "yhzclx";
                                        items[5].val = spyhzclxStr;
                                        items[6].name = "lslbs";
                                        items[6].val = spslbzStr;
                                        conds[0].val = spNameStr;
                                        conds[1].val = spGgxhStr;

                                        if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", conds, items))
                                        {
                                            correctNum++;
                                            prodOperCorrectNum = 0;
                                        }
                                        else if (++prodOperCorrectNum > 3)
                                        {
                                            //保存次数过多，无法保存，可能是保存出错
                                            MessageBoxExHelper.MessageBoxEx.Show(owner, "导入出错", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        incorrectNum++;
                                    }
                                }
                                else
                                {
                                    //未存在，直接保存
                                    dt_TempGoodsCodeList.Rows.Add();
                                    dt_TempGoodsCodeList.Rows[index]["spmc"] = spNameStr;
                                    dt_TempGoodsCodeList.Rows[index]["ggxh"] = spGgxhStr;
                                    dt_TempGoodsCodeList.Rows[index]["ssbm"] = spCodeStr;
                                    dt_TempGoodsCodeList.Rows[index]["ssflmc"] = typeName;
                                    dt_TempGoodsCodeList.Rows[index]["slv"] = spslStr;
                                    dt_TempGoodsCodeList.Rows[index]["sfxsyhzc"] = spsyhzcbzStr;
                                    dt_TempGoodsCodeList.Rows[index]["yhzclx"] = spyhzclxStr;
                                    dt_TempGoodsCodeList.Rows[index]["lslbs"] = spslbzStr;
                                    index++;
                                }
                            }
                        }
                        if (index > 0)
                        {
                            try
                            {
                                //SQLite方式写入
                                SQLiteUtil.SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", dt_TempGoodsCodeList);
                                // totalcount is assigned only if the insert returns normally.
                                totalcount = dt_TempGoodsCodeList.Rows.Count;
                            }
                            catch (Exception ex)
                            {
                                ProcSetpTspb.Minimum = 0;
                                ProcSetpTspb.Value = 0;
                                ProcSetpTspb.Visible = false;
                                StopUserProdCodeOpeTis(UserProdCodeOpTips);
                                MessageBoxExHelper.MessageBoxEx.Show(owner, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                    }
                    else
                    {
                        // When neither XML layout matches, the user gets this message, and
                        // execution still falls through to the summary. With all counters at 0,
                        // the summary then adds the no-valid-data message.
                        ProcSetpTspb.Minimum = 0;
                        ProcSetpTspb.Value = 0;
                        ProcSetpTspb.Visible = false;
                        MessageBoxExHelper.MessageBoxEx.Show(owner, "软件无法识别选择的XML格式文件内容格式！\r\n请尝试以其他方式导入！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        StopUserProdCodeOpeTis(UserProdCodeOpTips);
                        InputUserProdCodeBgWorker.CancelAsync();
                    }
                    StopUserProdCodeOpeTis(UserProdCodeOpTips);
                }
            }
            else
            {
                //尝试以Excel方式导入
                ExcelHelp ExcelHelp;
                try
                {
                    // If creating the Excel helper fails, its message is shown as it stands and
                    // the import stops before the file is read.
                    ExcelHelp = new ExcelHelp();
                }
                catch (System.Exception ex)
                {
                    MessageBoxExHelper.MessageBoxEx.Show(owner, ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    StopUserProdCodeOpeTis(UserProdCodeOpTips);
                    InputUserProdCodeBgWorker.CancelAsync();
                    return;
                }

                DataTable dtexcel = new DataTable();
                try
                {
                    // The first row of the sheet is taken as the header even when its cells are
                    // merged. The header search below relies on this.
                    dtexcel = ExcelHelp.ExcelToTable(loadFile);//这里调用后，加载的Excel格式如果不符导入会弹提示框，感觉这样不太好
                }
                catch (System.Exception ex)//如果是加载问题会跳转到这里来，但是无法加载的错误弹了两次框
                {
                    // This text comes from the NPOI exception raised when a file in the newer
                    // Office format carries an extension for the older format. The user is told to
                    // re-save the file rather than shown the raw error.
                    if (ex.Message.ToLower().Contains("the supplied data appears to be in the office 2007+ xml"))
                    {
                        //该部分错误并非程序问题，但可通过程序写补丁来修复这种问题
                        MessageBoxExHelper.MessageBoxEx.Show(owner, "Excel文件格式与扩展名不匹配！\r\n请将该Excel文件打开后另存为Excel2003或Excel2007版本再尝试导入！\r\n", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBoxExHelper.MessageBoxEx.Show(owner, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    StopUserProdCodeOpeTis(UserProdCodeOpTips);
                    // Returns before the progress bar is set up, so it stays hidden.
                    InputUserProdCodeBgWorker.CancelAsync();
                    return;
                }
                // At least two columns and one data row are needed before the headers are
                // examined.
                if (dtexcel == null || dtexcel.Rows.Count <= 0 || dtexcel.Columns.Count < 2)
                {
                    MessageBoxExHelper.MessageBoxEx.Show(owner, "导入失败！\r\n请确认Excel中是否存在有效商品编码数据！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    StopUserProdCodeOpeTis(UserProdCodeOpTips);
                    return;
                }

                // Holds the current row's rate after normalisation. The stored rate and preference
                // fields are all chosen from it.
                string rateStrss = "";
                int dDt_nameIndex = -1;
                int dDt_ggxhIndex = -1;
                int dDt_taxRateIndex = -1;
                int dDt_taxCodeIndex = -1;
                // When no spec column exists, the spec is an empty string for every row, for both
                // matching and storing.
                bool checkGgxhCol = false;
                bool rightExcelFormat = false;
                // The exact four-column template fixes the indexes directly. Any other header set
                // is searched by name below. Only the name header must match exactly, while the
                // others just need to contain the label.
                if (dtexcel.Columns.Count == 4 && dtexcel.Columns[0].ColumnName.Trim().Equals("商品名称") && dtexcel.Columns[1].ColumnName.Trim().Equals("商品规格") && dtexcel.Columns[2].ColumnName.Trim().Equals("税率") && dtexcel.Columns[3].ColumnName.Trim().Equals("税收分类编码"))
                {
                    //按照商品编码模板的正常格式进行导入
                    rightExcelFormat = true;
                    // The exact template always has a spec column.
                    checkGgxhCol = true;
                    dDt_nameIndex = 0;
                    dDt_ggxhIndex = 1;
                    dDt_taxRateIndex = 2;
                    dDt_taxCodeIndex = 3;
                }
                //进一步检查列名与ExcelHelper.ExcelToTable的取值方式有关，表头不管有没有合并单元格，都会取第一行作为表头
                if (!rightExcelFormat)
                {
                    // The last matching column wins for each role. Because of the else-if order, a
                    // header containing both 商品规格 and 税率 counts only as the spec column.
                    for (int i = 0; i < dtexcel.Columns.Count; i++)
                    {
                        if (dtexcel.Columns[i].ColumnName.Trim().Equals("商品名称"))
                        {
                            dDt_nameIndex = i;
                        }
                        else if (dtexcel.Columns[i].ColumnName.Contains("商品规格"))
                        {
                            dDt_ggxhIndex = i;
                            checkGgxhCol = true;
                        }
                        else if (dtexcel.Columns[i].ColumnName.Contains("税率"))
                        {
                            dDt_taxRateIndex = i;
                        }
                        else if (dtexcel.Columns[i].ColumnName.Contains("税收分类编码") || dtexcel.Columns[i].ColumnName.Contains("商品编码") || dtexcel.Columns[i].ColumnName.Contains("税收编码"))
                        {
                            dDt_taxCodeIndex = i;
                        }
                    }
                }
                //检查Excel内容格式，有的用户的格式填写有问题
                if (dDt_nameIndex < 0 || dDt_taxRateIndex < 0 || dDt_taxCodeIndex < 0 || dDt_nameIndex == dDt_ggxhIndex || dDt_nameIndex == dDt_taxRateIndex || dDt_nameIndex == dDt_taxCodeIndex || dDt_ggxhIndex == dDt_taxRateIndex || dDt_ggxhIndex == dDt_taxCodeIndex || dDt_taxRateIndex == dDt_taxCodeIndex)
                {
                    //Excel格式文件不对
                    string eleInfo = "\r\n如有需要可向软件服务人员索取Excel格式的商品编码导入模板！";
                    if (owner.Text.Contains("蓝鲸"))
                    {
                        eleInfo = "\r\n如有需要请进入蓝鲸软件微信公众号发送“商品编码导入模板”关键字获取商品编码导入模板！";
                    }
                    // The spec column is optional. With index -1 it cannot equal any of the
                    // others, which must all be found and all differ.
                    MessageBoxExHelper.MessageBoxEx.Show(owner, "所选的Excel文件格式不对！\r\nExcel按以下表头顺序可正确导入！\r\n第1列为“商品名称”\r\n第2列为“商品规格”\r\n第3列为“税率”\r\n第4列为“税收分类编码”" + eleInfo, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    StopUserProdCodeOpeTis(UserProdCodeOpTips);
                    InputUserProdCodeBgWorker.CancelAsync();
                    return;
                }
                // The maximum is the number of data rows; the header row is not among them.
                ProcSetpTspb.Maximum = dtexcel.Rows.Count;
                ProcSetpTspb.Minimum = 0;
                ProcSetpTspb.Value = 0;
                ProcSetpTspb.Visible = true;
                for (int i = 0; i < dtexcel.Rows.Count; i++)
                {
                    flag = false;
                    InputUserProdCodeBgWorker.ReportProgress(i);
                    rateStrss = dtexcel.Rows[i][dDt_taxRateIndex].ToString().Trim();
                    //处理一下税率字符串
                    if (rateStrss.Contains("%"))
                    {
                        // The last character is assumed to be the '%'. Example: "13%" becomes
                        // "13", then 0.13, then "0.13". Text that does not parse becomes 0, giving
                        // "0.00".
                        rateStrss = rateStrss.Substring(0, rateStrss.Length - 1);
                        decimal temRate = new decimal();
                        decimal.TryParse(rateStrss, out temRate);
                        temRate = temRate / 100;
                        rateStrss = temRate.ToString("f2");
                    }
                    //税率判定，格式不对需要改正
                    bool isNumUnit = Utility.UtilityHeper.IsNumeric(rateStrss);
                    // The only rates accepted are "0", a number containing '.', or the three
                    // zero-rate labels. Plain "13" is rejected. A bad rate stops the whole import
                    // at that row, before anything queued has been inserted.
                    if ((!isNumUnit && (rateStrss != "免税" && rateStrss != "不征税" && rateStrss != "普通零税率")) || (isNumUnit && (rateStrss != "0" && !rateStrss.Contains("."))))
                    {
                        MessageBoxExHelper.MessageBoxEx.Show(owner, "第" + (i + 1).ToString() + " 行商品税率未填写或填写格式不正确！\r\n请按照“0.13”或“13%”或“免税”或“不征税“格式填写！\r\n且单元格格式必须为文本格式！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // This return skips the bulk insert and the final tips reset. Updates to
                        // duplicates in earlier rows have already been made and stay in place.
                        return;
                    }

                    // The name and spec are used as read. Quotes are doubled only inside the
                    // Select filters, the escaping DataTable expressions expect, so in this path a
                    // name with a quote is stored unchanged.
                    string name = dtexcel.Rows[i][dDt_nameIndex].ToString().Trim();
                    string ggxh = checkGgxhCol ? dtexcel.Rows[i][dDt_ggxhIndex].ToString().Trim() : "";

                    //检查是否有重名重规格
                    if (dt_TempGoodsList.Select("spmc='" + name.Replace("'", "''") + "' and ggxh='" + ggxh.Replace("'", "''") + "'").Length != 0)
                    {
                        flag = true;
                    }
                    else
                    {
                        dt_TempGoodsList.Rows.Add();
                        // The in-file list keeps the unescaped text, matching how later rows are
                        // looked up with doubled quotes.
                        dt_TempGoodsList.Rows[indexss][0] = name;
                        dt_TempGoodsList.Rows[indexss][1] = ggxh;
                        indexss++;
                        if (dataTableSpbm.Select("spmc='" + name.Replace("'", "''") + "' and ggxh='" + ggxh.Replace("'", "''") + "'").Length != 0)
                        {
                            flag = true;
                        }
                    }

                    // Trailing zeros are stripped before padding, so "1010101000000000000" and
                    // "1010101" find the same table row and are stored the same way.
                    string code = dtexcel.Rows[i][dDt_taxCodeIndex].ToString().Trim().TrimEnd('0');
                    string typeName = "***";
                    DataRow[] drs = taxCodeTab.Select("spbm='" + code.Trim().PadRight(19, '0') + "'");
                    if (drs.Length != 0)
                    {
                        typeName = drs[0][2].ToString();//汉字的分类名称
                    }
                    else
                    {
                        failCount++;
                        continue;
                    }

                    //存在了，进行操作吧
                    if (flag)
                    {
                        if (tyCvsCode)
                        {
                            // The spec read again from the sheet equals ggxh, so the update leaves
                            // the spec as it was matched.
                            items[0].name = "ggxh";
                            items[0].val = (checkGgxhCol) ? (dtexcel.Rows[i][dDt_ggxhIndex].ToString().Trim()) : "";
                            items[1].name = "ssbm";
                            items[1].val = code;
                            items[2].name = "ssflmc";
                            items[2].val = typeName;
                            // The two exempt labels store rate 0, mark the preferential policy as
                            // used, and use the label as both the policy type and the zero-rate
                            // kind. Ordinary zero rate stores rate 0 with the policy flag set to
                            // "否".
                            if (rateStrss == "免税" || rateStrss == "不征税")
                            {
                                items[3].name = "slv";
                                items[3].val = "0";
                                items[4].name = "sfxsyhzc";
                                items[4].val = "是";
                                items[5].name = "yhzclx";
                                items[5].val = rateStrss;
                                items[6].name = "lslbs";
                                items[6].val = rateStrss;
                            }
                            else if (rateStrss == "普通零税率")
                            {
                                items[3].name = "slv";
                                items[3].val = "0";
                                items[4].name = "sfxsyhzc";
                                items[4].val = "否";
                                items[5].name = "yhzclx";
                                items[5].val = "";
                                items[6].name = "lslbs";
                                items[6].val = rateStrss;
                            }
                            else
                            {
                                items[3].name = "slv";
                                items[3].val = rateStrss;
                                items[4].name = "sfxsyhzc";
                                // For numeric rates an update clears sfxsyhzc to an empty string,
                                // while an insert of a new item writes "否".
                                items[4].val = "";
                                items[5].name = "yhzclx";
                                items[5].val = "";
                                items[6].name = "lslbs";
                                items[6].val = "";
                            }
                            // The conditions use the same unescaped text that the duplicate check
                            // used.
                            conds[0].val = name;
                            conds[1].val = ggxh;

                            if (SQLiteUtil.SQLiteHelper.SliteUpdateValue(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", conds, items))
                            {
                                correctNum++;
                                prodOperCorrectNum = 0;
                            }
                            else if (++prodOperCorrectNum > 3)
                            {
                                //保存次数过多，无法保存，可能是保存出错
                                ProcSetpTspb.Minimum = 0;
                                ProcSetpTspb.Value = 0;
                                ProcSetpTspb.Visible = false;
                                // Of the update aborts, only this one hides the progress bar
                                // before returning; the text and XML aborts leave it shown.
                                MessageBoxExHelper.MessageBoxEx.Show(owner, "导入出错", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return;
                            }
                        }
                        else
                        {
                            incorrectNum++;
                        }
                    }
                    else
                    {
                        //未存在，直接保存
                        dt_TempGoodsCodeList.Rows.Add();
                        // The first four columns are filled by position: 0 spmc, 1 ggxh, 2 ssbm, 3
                        // ssflmc, following the order in which the columns were added.
                        dt_TempGoodsCodeList.Rows[index][0] = dtexcel.Rows[i][dDt_nameIndex].ToString().Trim();
                        dt_TempGoodsCodeList.Rows[index][1] = (checkGgxhCol) ? (dtexcel.Rows[i][dDt_ggxhIndex].ToString().Trim()) : "";
                        dt_TempGoodsCodeList.Rows[index][2] = code;
                        dt_TempGoodsCodeList.Rows[index][3] = typeName;
                        if (rateStrss == "免税" || rateStrss == "不征税")
                        {
                            dt_TempGoodsCodeList.Rows[index]["slv"] = "0";
                            dt_TempGoodsCodeList.Rows[index]["sfxsyhzc"] = "是";
                            dt_TempGoodsCodeList.Rows[index]["yhzclx"] = rateStrss;
                            dt_TempGoodsCodeList.Rows[index]["lslbs"] = rateStrss;
                        }
                        else if (rateStrss == "普通零税率")
                        {
                            dt_TempGoodsCodeList.Rows[index]["slv"] = "0";
                            dt_TempGoodsCodeList.Rows[index]["sfxsyhzc"] = "否";
                            dt_TempGoodsCodeList.Rows[index]["yhzclx"] = "";
                            dt_TempGoodsCodeList.Rows[index]["lslbs"] = rateStrss;
                        }
                        else
                        {
                            // The numeric rate is stored as normalised text, so both "0.13" and
                            // "13%" end up as "0.13".
                            dt_TempGoodsCodeList.Rows[index]["slv"] = rateStrss;
                            dt_TempGoodsCodeList.Rows[index]["sfxsyhzc"] = "否";
                            dt_TempGoodsCodeList.Rows[index]["yhzclx"] = "";
                            dt_TempGoodsCodeList.Rows[index]["lslbs"] = "";
                        }
                        index++;
                    }
                }
                if (index > 0)
                {
                    try
                    {
                        SQLiteUtil.SQLiteHelper.SQLiteInsertDataBulkWay(SQLiteUtil.SQLiteHelper.SysConfDbFullName, "spbm", dt_TempGoodsCodeList);
                        totalcount = dt_TempGoodsCodeList.Rows.Count;
                    }
                    catch (Exception ex)
                    {
                        // Unlike the XML paths, the tips label is not reset here; the common call
                        // below resets it.
                        MessageBoxExHelper.MessageBoxEx.Show(owner, "导入失败\r\n" + ex.Message, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }

            // Every path that did not return early reaches this point, including the unrecognised
            // XML case.
            StopUserProdCodeOpeTis(UserProdCodeOpTips);

            // Success means rows bulk-inserted plus rows updated. failCount and incorrectNum are
            // only added to the message.
            if (totalcount + correctNum > 0)
            {
                string memMsg1 = "";
                if (correctNum > 0)
                {
                    // Each part of the summary starts on its own line after the success count:
                    // updated records, then records with bad codes, then duplicates left as they
                    // were.
                    memMsg1 = "\r\n文件中" + correctNum + "条重复数据，软件已自动将其更新！";
                }
                if (failCount > 0)
                {
                    if (!string.IsNullOrEmpty(memMsg1))
                    {
                        memMsg1 = memMsg1 + "\r\n";
                    }
                    memMsg1 = memMsg1 + "文件中有" + failCount + "条商品没有编码或编码错误，未导入！";
                }
                if (incorrectNum > 0)
                {
                    memMsg1 = memMsg1 + "\r\n文件中有" + incorrectNum + "条数据与系统中数据重复，未导入！";
                }
                // Example: 5 rows inserted and 2 updated give a success count of 7, followed by
                // the update line.
                MessageBoxExHelper.MessageBoxEx.Show(owner, "成功导入" + (totalcount + correctNum) + "条数据！" + memMsg1, "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // A non-zero value here means the most recent update failed and nothing succeeded
                // overall, so it is reported as an error rather than as duplicates.
                if (prodOperCorrectNum > 0)
                {
                    MessageBoxExHelper.MessageBoxEx.Show(owner, "数据导入出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    InputUserProdCodeBgWorker.CancelAsync();
                    return;
                }
                else if (incorrectNum > 0)
                {
                    // Reached when every valid record was a duplicate and overwrite was not
                    // chosen: nothing is written and only the duplicate count is shown.
                    MessageBoxExHelper.MessageBoxEx.Show(owner, "文件中有" + incorrectNum + "条数据与系统中数据重复，未导入！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Also reached when every record was skipped or failed the tax-code lookup,
                    // since failCount alone never counts as success.
                    MessageBoxExHelper.MessageBoxEx.Show(owner, "所选文件中没有有效的商品编码数据！\r\n请确认所选文件是否未商品编码文件！", "导入提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            StopUserProdCodeOpeTis(UserProdCodeOpTips);
            InputUserProdCodeBgWorker.CancelAsync();
        }
    }
}
