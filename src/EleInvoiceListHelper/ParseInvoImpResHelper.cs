/*
 * Turns an invoicing result file into a block of labeled text lines, one field per
 * "\r\n"-terminated line. ProcSingleResFile first waits briefly for the file to be released. It
 * then reads the file with a detected encoding and either hands XML content to ParseXlsImpResData
 * or scans plain text line by line. GetStrByCond is the delimiter-based substring extractor both
 * paths rely on. Each file's block ends with a name line built from the file name and a separator
 * row, and all members are static with no shared fields.
 */
using Newtonsoft.Json;
using NPOI.SS.Formula.Functions;
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml;

using Utility;


namespace EleInvoiceListHelper
{
    class ParseInvoImpResHelper
    {

        /// <summary>
        /// 处理单个文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string ProcSingleResFile(FileInfo file)
        {
            // 等待文件释放
            int retryCount = 20;    // 总需等待1秒
            // Polls at most 21 times at 50 ms intervals: retryCount counts down from 20, and the
            // break fires after the 21st sleep, when it reaches 0. After that the code continues
            // even if the file is still reported as occupied.
            while (UtilityHeper.IsFileOccupied(file.FullName)) // 返回true表明正在占用
            {
                Console.WriteLine("文件被占用");
                Thread.Sleep(50);
                if (retryCount-- == 0)
                    break;
            }

            string txtStr = "";

            // The extension check is case-insensitive via ToUpper. A file that is neither .txt nor
            // .xml falls through both branches and yields an empty string.
            if (file.Extension.ToUpper() == ".TXT")
            {
                // 编码分析，避免不同编码带来的困扰
                try
                {
                    //这里打开文件可以自动判断文件的编码类型
                    StreamReader sr1 = new StreamReader(file.FullName, FileEncoding.EncodingType.GetType(file.FullName));
                    sr1.Dispose();
                }
                catch (Exception ex)
                {
                    // A failure of this first open is only written to the console. The second open
                    // below has no try, so its exception propagates to the caller.
                    Console.WriteLine(ex.Message);
                }

                string readStr = "";
                using (StreamReader sr2 = new StreamReader(file.FullName, FileEncoding.EncodingType.GetType(file.FullName)))
                {
                    sr2.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); // 确保当前读取起始位置开始，确保能读取正常结果

                    // 如果是xml字符串
                    string txtAllStr = sr2.ReadToEnd();
                    // Text counts as XML when it contains both "xml" and "encoding=" anywhere, as
                    // an XML declaration would. Anything else is treated as line-based result
                    // records.
                    if (txtAllStr.Contains("xml") && txtAllStr.Contains("encoding="))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // With a null XmlResolver, XmlDocument does not resolve external resources
                        // such as DTDs while loading.
                        xmlDoc.XmlResolver = null;
                        // Runs before LoadXml so the parser sees the replaced text. LoadXml throws
                        // XmlException if the result is still not well-formed, and nothing in this
                        // method catches it.
                        txtAllStr = UtilityHeper.ReplaceHexadecimalSymbols(txtAllStr); // 替换十六进制的字符
                        xmlDoc.LoadXml(txtAllStr);

                        // The XML parser's output replaces txtStr wholesale, including its own
                        // file-name line and separator.
                        txtStr = ParseXlsImpResData(file, xmlDoc);
                    }
                    // 如果是常规的逐行读取
                    else
                    {
                        // ReadToEnd above has consumed the stream, so it is rewound before
                        // ReadLine walks it again from the first line.
                        sr2.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); // 确保当前读取起始位置开始，确保能读取正常结果

                        while ((readStr = sr2.ReadLine()) != null)
                        {
                            // 单据号的分隔符可能是半角或全角
                            string billNum = GetStrByCond(readStr, "单据号:", ",", false);
                            // The bill number is tried with three delimiter pairs in order:
                            // half-width colon to comma, full-width colon to comma, and full-width
                            // colon to "开具结果". A line where all three give blank text produces no
                            // output at all; for example, "单据号:B1,开具结果:1" yields "B1" on the first
                            // try.
                            if (billNum.Trim() == "")
                            {
                                billNum = GetStrByCond(readStr, "单据号：", ",", false);
                                if (billNum.Trim() == "")
                                {
                                    billNum = GetStrByCond(readStr, "单据号：", "开具结果", false);
                                    if (billNum.Trim() == "")
                                        continue;
                                }
                            }
                            // The output label always uses the full-width colon, whichever
                            // delimiter matched.
                            txtStr += ("单据号：" + billNum + "\r\n");

                            DateTime openTime;
                            // The text inside the first [ ] pair is treated as a timestamp. If it
                            // does not parse as a DateTime, no date line is written for this
                            // record.
                            if (DateTime.TryParse(GetStrByCond(readStr, "[", "]", false), out openTime))
                                txtStr += ("开票日期：" + openTime.ToString("yyyy-MM-dd") + "\r\n");

                            // The half-width form ends at a half-width comma, and the full-width
                            // fallback ends at a full-width comma. Mixed punctuation such as
                            // "开具结果：1," therefore yields blank text, and the record gets the
                            // unparsable-format message.
                            string openResult = GetStrByCond(readStr, "开具结果:", ",", false);
                            if (openResult.Trim() == "")
                                openResult = GetStrByCond(readStr, "开具结果：", "，", false);

                            // "1" means success and "0" failure. Any other value, including blank,
                            // reaches the final else and its unparsable-format message.
                            if (openResult.Trim().Equals("1"))
                            {
                                txtStr += ("开具结果：开具成功\r\n");

                                // 解析发票信息
                                string opeRes = "";

                                // The invoice info is everything after the marker to the end of
                                // the line. The half-width colon is tried first, and startIndex
                                // stays -1 only when neither marker exists.
                                int startIndex = readStr.IndexOf("发票信息:");
                                if (startIndex < 0)
                                {
                                    startIndex = readStr.IndexOf("发票信息：");
                                    if (startIndex >= 0)
                                    {
                                        opeRes = readStr.Substring(startIndex + "发票信息：".Length);
                                    }
                                }
                                else
                                {
                                    opeRes = readStr.Substring(startIndex + "发票信息:".Length);
                                }

                                if (startIndex >= 0)
                                {
                                    // Full-width commas take priority: if one appears anywhere in
                                    // the info text, half-width commas are not treated as
                                    // separators.
                                    string[] openResInfo = new string[3];
                                    // 中文逗号分隔
                                    if (opeRes.Contains("，"))
                                        openResInfo = opeRes.Split('，');
                                    // 英文逗号分隔
                                    else
                                    {
                                        openResInfo = opeRes.Split(',');
                                    }

                                    // With fewer than three parts, type and code are run together
                                    // in the first part. Example: "增值税电子普通发票0123,4567" gives the
                                    // type span from 增 to 票 inclusive, "增值税电子普通发票", the code
                                    // "0123" after it, and the number "4567".
                                    if (openResInfo.Length < 3)
                                    {
                                        var type = GetStrByCond(openResInfo[0], "增", "票", true);

                                        // 类型
                                        txtStr += ("发票类型：" + type + "\r\n");

                                        // 代码
                                        var fpdm = openResInfo[0];
                                        // When no 增…票 span exists, type is "", IndexOf("") returns
                                        // 0, and the whole first part becomes the code.
                                        var num = fpdm.IndexOf(type);
                                        string invoice = openResInfo[0].Substring(num + type.Length, openResInfo[0].Length - num - type.Length);

                                        if (!string.IsNullOrEmpty(invoice))
                                        {
                                            txtStr += ("发票代码：" + invoice + "\r\n");
                                        }

                                        // 号码
                                        if (openResInfo.Length > 1 && !string.IsNullOrEmpty(openResInfo[1]))
                                        {
                                            txtStr += ("发票号码：" + openResInfo[1] + "\r\n");
                                        }
                                    }
                                    else
                                    {
                                        // 类型
                                        txtStr += ("发票类型：" + openResInfo[0] + "\r\n");

                                        // 代码
                                        if (openResInfo.Length >= 2 && !string.IsNullOrEmpty(openResInfo[1]))
                                        {
                                            // With three or more parts the fields are positional:
                                            // type, code, number. Parts beyond the third are
                                            // ignored.
                                            txtStr += ("发票代码：" + openResInfo[1] + "\r\n");
                                        }

                                        // 号码
                                        if (openResInfo.Length >= 3 && !string.IsNullOrEmpty(openResInfo[2]))
                                        {
                                            txtStr += ("发票号码：" + openResInfo[2] + "\r\n");
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached when a success line carries neither form of the 发票信息
                                    // marker.
                                    txtStr += "读取回写文件异常，当前版本软件暂无法解析该格式\r\n";
                                }
                            }
                            else if (openResult.Trim().Equals("0"))
                            {
                                DateTime lastModifyTime = file.LastWriteTime;
                                if (lastModifyTime.Year.ToString() == "1900")
                                {
                                    txtStr += ("开票日期：" + lastModifyTime.ToString("yyyy-MM-dd") + "\r\n");
                                }

                                txtStr += ("开具结果：开具失败\r\n");

                                // 失败原因的分隔符可能是半角或全角
                                int reasonIndex = readStr.IndexOf("失败原因:");
                                // The reason is the remainder of the line after the marker. The
                                // half-width form is tried first; the full-width form is used only
                                // when that gives blank text.
                                string failReason = reasonIndex >= 0 ? readStr.Substring(reasonIndex + "失败原因:".Length) : "";
                                if (failReason.Trim() == "")
                                {
                                    failReason = readStr.Substring(readStr.IndexOf("失败原因：") + "失败原因：".Length);
                                }
                                txtStr += "失败原因：" + failReason + "\r\n";
                            }
                            else
                            {
                                txtStr += "读取回写文件异常，当前版本软件暂无法解析该格式\r\n";
                            }
                        }

                        // The name is expected to carry a nine-character suffix, which is dropped
                        // and replaced by .xml. For example, "INV001_back.txt" gives "INV001.xml";
                        // a name shorter than nine characters makes Substring throw.
                        string name = file.Name.Substring(0, file.Name.Length - 9);
                        txtStr += "发票文件名：" + name + ".xml\r\n";
                        // A single separator closes the whole file's block, after all of its
                        // records.
                        txtStr += "=============================================\r\n";

                        sr2.Dispose();
                    }
                }
            }
            else if (file.Extension.ToUpper() == ".XML")
            {
                // 标准版和在线版的格式相同
                using (StreamReader sr2 = new StreamReader(file.FullName, FileEncoding.EncodingType.GetType(file.FullName)))
                {
                    sr2.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); // 确保当前读取起始位置开始，确保能读取正常结果

                    // 如果是xml字符串
                    string txtAllStr = sr2.ReadToEnd();
                    // XML files take the same clean-and-load path as XML-looking text files, so
                    // both reach ParseXlsImpResData the same way.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    txtAllStr = UtilityHeper.ReplaceHexadecimalSymbols(txtAllStr); // 替换十六进制的字符
                    xmlDoc.LoadXml(txtAllStr);

                    txtStr = ParseXlsImpResData(file, xmlDoc);
                }
            }
            // Stays empty when the extension is unsupported.
            return txtStr;
        }


        /// <summary>
        /// 解析开票后的综合xml文件
        /// </summary>
        /// <param name="file"></param>
        /// <param name="xmlDoc"></param>
        public static string ParseXlsImpResData(FileInfo file, XmlDocument xmlDoc)
        {
            // 用来生成该记录的文本
            string txtData = "";

            // 单据号
            string billnum = "";

            // 标记是否已解析出开票日期
            bool issueDate = false;

            // 标志，用来判断开具是否成功
            bool issueSucTag = false;
            // Success is decided once for the whole document from the first RESPONSE_COMMON_FPKJ
            // element: either a non-empty FP_DM, or else a RETURNCODE of exactly "0000". Every
            // record below is then formatted in success or failure mode according to this single
            // flag.
            XmlNode node = xmlDoc.SelectSingleNode("business/RESPONSE_COMMON_FPKJ/FP_DM");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                issueSucTag = true;
            }
            else
            {
                node = xmlDoc.SelectSingleNode("business/RESPONSE_COMMON_FPKJ/RETURNCODE");
                if (node != null && node.InnerText == "0000")
                {
                    issueSucTag = true;
                }
            }

            // 解析每条记录
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("business/RESPONSE_COMMON_FPKJ");
            foreach (XmlNode nodebc in xmlNodeList)
            {
                XmlNode bcNode = nodebc.SelectSingleNode("RETURNCODE");
                // Records with a missing or empty RETURNCODE are skipped in both modes.
                if (bcNode == null || string.IsNullOrEmpty(bcNode.InnerText)) // 跳过空的内容（属于无效标记）
                {
                    continue;
                }

                if (issueSucTag)
                {
                    node = nodebc.SelectSingleNode("RETURNCODE");
                    // In success mode, records whose RETURNCODE is not "0000" are dropped, so only
                    // successful invoices are listed. The check above guarantees the node is
                    // non-null here.
                    if (node != null && String.Equals(node.InnerText, "0000") == false)
                    {
                        continue;
                    }
                }

                // Reset per record, so a record without FPQQLSH writes no bill line.
                billnum = "";

                // FPQQLSH对应单据号
                node = nodebc.SelectSingleNode("FPQQLSH");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    billnum = node.InnerText;
                    txtData += ("单据号：" + billnum + "\r\n");
                }

                if (issueSucTag == true)
                {
                    txtData += ("开具结果：开具成功\r\n");

                    string datetime = "";

                    // A 14- or 8-character KPRQ starting with "20" is read positionally: year,
                    // month and day come from its first eight characters. Anything else goes
                    // through DateTime.TryParse, and when every attempt fails, datetime stays
                    // empty.
                    node = nodebc.SelectSingleNode("KPRQ"); //KPRQ:开票日期
                    if (node != null && !string.IsNullOrEmpty(node.InnerText))
                    {
                        // 14位日期时间字符串
                        if (node.InnerText.Trim().Length == 14 && node.InnerText.StartsWith("20"))
                        {
                            issueDate = true;
                            datetime = node.InnerText.Substring(0, 4) + "-" + node.InnerText.Substring(4, 2) + "-" + node.InnerText.Substring(6, 2);
                        }
                        // 8位日期字符串
                        else if (node.InnerText.Trim().Length == 8 && node.InnerText.StartsWith("20"))
                        {
                            issueDate = true;
                            datetime = node.InnerText.Substring(0, 4) + "-" + node.InnerText.Substring(4, 2) + "-" + node.InnerText.Substring(6, 2);
                        }
                        else
                        {
                            DateTime KP_Date;
                            if (DateTime.TryParse(node.InnerText, out KP_Date))
                            {
                                issueDate = true;
                                datetime = KP_Date.ToString("yyyy-MM-dd");
                            }
                        }
                    }

                    node = nodebc.SelectSingleNode("RETURNMSG"); // RETURNMSG:结果信息
                    // The date line is written only inside this RETURNMSG block. A record with a
                    // missing or empty RETURNMSG therefore gets no date, even when KPRQ was
                    // parsed.
                    if (node != null && !string.IsNullOrEmpty(node.InnerText))
                    {
                        // The "退出批量开具" record is skipped only when the document holds more than
                        // one record; as the sole record it is still output.
                        if (node.InnerText.Trim() == "退出批量开具" && xmlNodeList.Count > 1)
                            continue;

                        if (node.InnerText.Contains("增值税电子普通发票"))
                        {
                            txtData += "发票类型：增值税电子普通发票\r\n";
                        }

                        if (issueDate == false)
                        {
                            DateTime KP_Date;//中括号内的内容不是日期格式时不输出日期
                            // Without a KPRQ date, the text in the first [ ] of RETURNMSG is tried
                            // instead. Bracket text that is not a date writes no date line.
                            if (DateTime.TryParse(GetStrByCond(node.InnerText, "[", "]", false), out KP_Date))
                            {
                                txtData += ("开票日期：" + KP_Date.ToString("yyyy-MM-dd") + "\r\n");
                            }
                        }
                        else
                        {
                            txtData += "开票日期：" + datetime + "\r\n";
                        }
                    }

                    // FP_DM, FP_HM and JYM are written whenever the element exists, even with
                    // empty text. Only BZ substitutes "空" for empty text.
                    node = nodebc.SelectSingleNode("FP_DM");
                    if (node != null)
                    {
                        txtData += ("发票代码：" + node.InnerText + "\r\n");
                    }

                    node = nodebc.SelectSingleNode("FP_HM");
                    if (node != null)
                    {
                        txtData += ("发票号码：" + node.InnerText + "\r\n");
                    }

                    node = nodebc.SelectSingleNode("JYM");
                    if (node != null)
                    {
                        txtData += ("发票校验码：" + node.InnerText + "\r\n");
                    }

                    node = nodebc.SelectSingleNode("BZ");
                    if (node != null)
                    {
                        string bzStr = node.InnerText;
                        bzStr = string.IsNullOrEmpty(bzStr) ? "空" : bzStr;
                        txtData += ("发票备注：" + bzStr + "\r\n");
                    }
                }
                else
                {
                    node = nodebc.SelectSingleNode("RETURNMSG");
                    if (node != null && !string.IsNullOrEmpty(node.InnerText))
                    {
                        if (node.InnerText.Trim() == "退出批量开具" && xmlNodeList.Count > 1)
                            continue;
                        // In failure mode the message text itself becomes the result line.
                        txtData += ("开具结果：" + node.InnerText + "\r\n");

                        if (node.InnerText.Contains("增值税电子普通发票"))
                        {
                            txtData += "发票类型：增值税电子普通发票\r\n";
                        }
                    }
                    else
                    {
                        txtData += ("开具结果：开具失败\r\n");
                    }

                    // 使用文件的修改日期作为开票日期
                    DateTime lastModifyTime = file.LastWriteTime;
                    // The file's last write time stands in for the issue date, and is omitted when
                    // its year is 1900.
                    if (lastModifyTime.Year.ToString() != "1900")
                    {
                        txtData += ("开票日期：" + lastModifyTime.ToString("yyyy-MM-dd") + "\r\n");
                    }
                }
            }

            // A document judged unsuccessful always ends with the unparsable-format message, after
            // any records it listed.
            if (issueSucTag == false)
            {
                txtData += "读取回写文件异常，当前版本软件暂无法解析该格式\r\n";
            }

            // Same nine-character suffix rule as the plain-text path.
            string name = file.Name.Substring(0, file.Name.Length - 9);
            txtData += "发票文件名：" + name + ".xml\r\n";
            txtData += "=============================================\r\n";

            return txtData;
        }

        /// <summary>
        /// 获取字符串A开头，以字符串B结尾的字符串C
        /// </summary>
        /// <param name="TxtStr"></param>
        /// <param name="StartStr"></param>
        /// <param name="EndStr"></param>
        /// <param name="fIncStartAndEndStr"></param>
        /// <returns></returns>
        public static string GetStrByCond(string TxtStr, string StartStr, string EndStr, bool fIncStartAndEndStr = false)
        {
            // If the start marker contains the end marker, the result is always "". For example,
            // start "[[" with end "[" returns "".
            if (StartStr.IndexOf(EndStr, 0) != -1)
                return "";

            //查找字符串中出现指定的字符串的位置
            int P1 = TxtStr.IndexOf(StartStr, 0);
            // The end search begins one character past the start marker's first index. When P1 is
            // -1 it searches from 0, but the check below discards that result.
            int P2 = TxtStr.IndexOf(EndStr, P1 + 1);

            if (P1 == -1 || P2 == -1)
                return "";

            //包含标识字符串与否
            if (fIncStartAndEndStr)
            {
                // The inclusive form keeps only the first character of EndStr, which covers
                // single-character end markers. For "x[abc]y" with "[" and "]", P1=1 and P2=5,
                // giving Substring(1, 5) = "[abc]".
                return TxtStr.Substring(P1, (P2 - P1) + 1);
            }
            else
            {
                // Same input gives Substring(1+1, 5-1-1) = "abc".
                return TxtStr.Substring(P1 + StartStr.Length, P2 - P1 - StartStr.Length);
            }
        }
    }
}
