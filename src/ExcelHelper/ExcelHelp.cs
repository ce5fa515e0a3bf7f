/*
 * Builds and styles one in-memory .xls workbook, reads .xls or .xlsx files into DataTables of
 * text, and exports DataGridView contents to .xls files that the user picks in a save dialog. The
 * workbook and its single sheet sit in static fields. Each new ExcelHelp therefore resets the
 * sheet that every instance shares. The cell helpers then fill and format that sheet,
 * ExportToExcel writes it out, and Dispose closes it. The grid exporters build their own local
 * workbook instead, and before writing they call CheckFiles, a kernel32 open attempt that detects
 * a target file another program holds. Both readers take column names from row 0 and turn each
 * later row that has data into a DataRow of strings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;

//引入NPOI类库
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.Runtime.InteropServices;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace ExcelHelper
{
    public class ExcelHelp
    {
        /// <summary>
        /// _lopen and CloseHandle are used only by CheckFiles, which opens a file just to learn
        /// whether the open succeeds and then releases the handle at once.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "_lopen")]
        public static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern bool CloseHandle(IntPtr hObject);
        /// <summary>
        /// _lopen returns this value when the open fails. CheckFiles compares only the low 32 bits
        /// of the returned handle with it.
        /// </summary>
        public readonly IntPtr HFILE_ERROR = new IntPtr(-1);
        /// <summary>
        /// OF_READWRITE asks for read and write access and OF_SHARE_DENY_NONE sets no sharing
        /// restriction. Combined, the open fails when another process holds the file in a way that
        /// blocks read/write access.
        /// </summary>
        public const int OF_READWRITE = 2;
        public const int OF_SHARE_DENY_NONE = 0x40;
        ////定义一个NPOI的HSSFWorkbook对象
        public static HSSFWorkbook obook;
        /// <summary>
        /// These fields are static, so every ExcelHelp instance edits the same workbook and sheet.
        /// The readers and the DataGridView exporters are the only methods that ignore them.
        /// </summary>
        public static ISheet osheet;
        /// <summary>
        /// Every construction replaces the shared workbook with a fresh one that holds a single
        /// empty sheet named "sheet1". Anything written through an earlier instance is discarded.
        /// </summary>
        public ExcelHelp()
        {
            //创建文件、Sheet
            obook = new HSSFWorkbook();
            osheet = obook.CreateSheet("sheet1");
        }

        /// <summary>
        /// 合并单元格
        /// </summary>
        /// <param name="r1">起始行</param>
        /// <param name="c1">结束行</param>
        /// <param name="r2">起始列</param>
        /// <param name="c2">结束列</param>
        public void Merge(int r1, int c1, int r2, int c2)
        {
            // CellRangeAddress takes first row, last row, first column and last column. The
            // arguments therefore mean r1 = first row, c1 = last row, r2 = first column and c2 =
            // last column, so Merge(0, 0, 0, 3) merges A1:D1.
            osheet.AddMergedRegion(new CellRangeAddress(r1, c1, r2, c2));
        }
        /// <summary>
        /// 将数据写入某个单元格
        /// </summary>
        /// <param name="o">数据</param>
        /// <param name="r">行索引</param>
        /// <param name="c">列索引</param>
        public void SetValue2(int r, int c, object o)
        {
            // A null value is ignored entirely, and no row, cell or style is created.
            if (o != null)
            {
                // Every call with a value adds a new default style to the workbook: no borders,
                // default font. Only cells this call creates receive it, and cells that already
                // exist keep their current style.
                ICellStyle style2 = obook.CreateCellStyle();
                //判断该行是否已经存在
                if (r <= osheet.LastRowNum)
                {
                    // Rows at or below LastRowNum can still be missing, because a sheet stores
                    // only rows that were created. GetRow may therefore return null, and the row
                    // is then created with the same 14-point height used for new rows further
                    // down.
                    IRow row = osheet.GetRow(r);//取得指定的行
                    if (row == null)
                    {
                        row = osheet.CreateRow(r);
                        row.HeightInPoints = 14;//行高
                    }

                    //判断该列是否存在
                    if (c < row.LastCellNum)
                    {
                        // LastCellNum is one past the highest cell index, so c < LastCellNum
                        // places c inside the row's span. Only the value of the cell found there
                        // is replaced, and its style stays.
                        row.GetCell(c).SetCellValue(o.ToString());//将数据插入单元格
                    }
                    //如果该列不存在，则需要先创建，再将数据插入单元格
                    else
                    {
                        //如果该单元格是第一个单元格
                        if (row.LastCellNum == -1)
                        {
                            // An empty row reports LastCellNum -1, so i runs from -1 to c-1 and
                            // cells 0 through c are created. For c = 2 that means cells 0, 1 and
                            // 2.
                            for (int i = row.LastCellNum; i < c; i++)
                            {
                                row.CreateCell(i + 1);
                                row.GetCell(i + 1).CellStyle = style2;
                            }
                        }
                        else
                        {
                            // In a row that already has cells, cells from LastCellNum through c
                            // are created. With LastCellNum 3 and c 5 the loop creates cells 3, 4
                            // and 5 and leaves cells 0 to 2 untouched.
                            for (int i = row.LastCellNum; i <= c; i++)
                            {
                                row.CreateCell(i);
                                row.GetCell(i).CellStyle = style2;
                            }
                        }
                        // The value is always stored as text through ToString, so numbers and
                        // dates written here become string cells.
                        row.GetCell(c).SetCellValue(o.ToString());
                    }
                }
                //如果该行不存在，则需要先创建该行,再创建该列
                else
                {
                    // When r lies past the last row, every row from LastRowNum+1 through r is
                    // created at 14 points. With LastRowNum 1 and r 4, rows 2, 3 and 4 appear.
                    for (int i = osheet.LastRowNum; i < r; i++)
                    {
                        IRow row2 = osheet.CreateRow(i + 1);
                        row2.HeightInPoints = 14;//行高
                    }
                    // Row r was just created, so its LastCellNum is -1 and the loop below creates
                    // cells 0 through c before the value goes into cell c.
                    IRow row3 = osheet.GetRow(r);
                    for (int i = row3.LastCellNum; i < c; i++)
                    {
                        row3.CreateCell(i + 1);
                        row3.GetCell(i + 1).CellStyle = style2;
                    }
                    row3.GetCell(c).SetCellValue(o.ToString());
                }
                style2 = null;

            }
        }
        /// <summary>
        /// 将数据写入某个单元格
        /// </summary>
        /// <param name="o">数据</param>
        /// <param name="r">行索引</param>
        /// <param name="c">列索引</param>
        public void SetValue(int r, int c, object o, ICellStyle style)
        {
            // The row and cell creation matches SetValue2, except that new cells get the caller's
            // style. A null value leaves the sheet and the style unchanged.
            if (o != null)
            {
                // The caller's style object is changed in place to thin borders on all four sides.
                // Any other cell that already uses that style shows the borders as well.
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                style.BorderTop = BorderStyle.Thin;
                //判断该行是否已经存在
                if (r <= osheet.LastRowNum)
                {
                    IRow row = osheet.GetRow(r);//取得指定的行
                    if (row == null)
                    {
                        row = osheet.CreateRow(r);
                        row.HeightInPoints = 14;//行高
                    }

                    //判断该列是否存在
                    if (c < row.LastCellNum)
                    {
                        // An existing cell keeps the style it already had. The passed style,
                        // borders included, reaches only the cells this call creates.
                        row.GetCell(c).SetCellValue(o.ToString());//将数据插入单元格
                    }
                    //如果该列不存在，则需要先创建，再将数据插入单元格
                    else
                    {
                        //如果该单元格是第一个单元格
                        if (row.LastCellNum == -1)
                        {
                            for (int i = row.LastCellNum; i < c; i++)
                            {
                                row.CreateCell(i + 1);
                                row.GetCell(i + 1).CellStyle = style;
                            }
                        }
                        else
                        {
                            for (int i = row.LastCellNum; i <= c; i++)
                            {
                                row.CreateCell(i);
                                row.GetCell(i).CellStyle = style;
                            }
                        }
                        row.GetCell(c).SetCellValue(o.ToString());
                        
                    }
                }
                //如果该行不存在，则需要先创建该行,再创建该列
                else
                {
                    for (int i = osheet.LastRowNum; i < r; i++)
                    {
                        IRow row2 = osheet.CreateRow(i + 1);
                        row2.HeightInPoints = 14;//行高
                    }
                    IRow row3 = osheet.GetRow(r);
                    for (int i = row3.LastCellNum; i < c; i++)
                    {
                        row3.CreateCell(i + 1);
                        row3.GetCell(i + 1).CellStyle = style;
                    }
                    // Every value is written as ToString text, so numbers end up as string cells.
                    row3.GetCell(c).SetCellValue(o.ToString());
                }
                style = null;

            }
        }
        /// <summary>
        /// 设置指定行高
        /// </summary>
        /// <param name="r">行</param>
        /// <param name="height">行高</param>
        public void SetRowHeight(int r, int height)
        {
            // Only rows that already exist are resized. An index past LastRowNum or a missing row
            // is silently ignored, and height is used directly as points.
            if (r <= osheet.LastRowNum)
            {
                IRow row = osheet.GetRow(r);
                if (row != null)
                {
                    row.HeightInPoints = height;
                }
            }
        }
        /// <summary>
        /// 设置列宽
        /// </summary>
        /// <param name="c">列</param>
        /// <param name="width">列宽</param>
        public void SetCollumWdith(int c, int width)
        {
            // SetColumnWidth works in units of 1/256 of a character width, so width is a character
            // count; a width of 10 is stored as 2560.
            osheet.SetColumnWidth(c, 256 * width);
        }
        /// <summary>
        /// 设置单元格对齐格式
        /// </summary>
        /// <param name="r">行</param>
        /// <param name="c">列</param>
        /// <param name="align">对齐方式</param>
        public void SetCellAlignment(int r, int c, char align)
        {
            if (r <= osheet.LastRowNum)
            {
                IRow row = osheet.GetRow(r);
                if (row != null && c <= row.LastCellNum)
                {
                    ICell cell = row.GetCell(c);
                    // A new style is cloned from the cell's current one, so the change reaches
                    // only this cell and not the others sharing the original style. Each call adds
                    // one more style to the workbook.
                    ICellStyle style = obook.CreateCellStyle();
                    style.CloneStyleFrom(cell.CellStyle);
                    // Only 'C', 'L' and 'R' change the alignment. Any other letter leaves the
                    // cloned alignment as it was.
                    if (align == 'C')
                        style.Alignment = HorizontalAlignment.Center;
                    else if (align == 'L')
                        style.Alignment = HorizontalAlignment.Left;
                    else if (align == 'R')
                        style.Alignment = HorizontalAlignment.Right;
                    cell.CellStyle = style;
                }
            }
        }
        /// <summary>
        /// 设置字体格式
        /// </summary>
        /// <param name="r">行</param>
        /// <param name="c">列</param>
        public void SetCellFont(int r, int c, int size, char f, char color)
        {
            if (r <= osheet.LastRowNum)
            {
                IRow row = osheet.GetRow(r);
                if (row != null && c <= row.LastCellNum)
                {
                    ICell cell = row.GetCell(c);
                    ICellStyle style = obook.CreateCellStyle();
                    style.CloneStyleFrom(cell.CellStyle);
                    // A new default font is created rather than copied from the cell, so earlier
                    // font settings on this cell are replaced. f = 'B' makes it bold, 'I' makes it
                    // italic, and any other letter gives neither.
                    IFont font = obook.CreateFont();
                    // A size of 0 or less keeps the default height. Convert.ToInt16 throws an
                    // OverflowException for sizes above 32767.
                    if (size > 0) font.FontHeightInPoints = System.Convert.ToInt16(size);
                    //是否粗体
                    if (f == 'B')
                        font.IsBold = true;
                    else if (f == 'I')//斜体
                        font.IsItalic = true;

                    //设置字体颜色
                    switch (color)
                    {
                        // Color letters R, B, G, Y, P, O and W map to HSSF palette indexes, and
                        // any other letter keeps the font's default color. Here 'B' means blue,
                        // while in f it means bold.
                        case 'R': font.Color = HSSFColor.Red.Index; break;
                        case 'B': font.Color = HSSFColor.Blue.Index; break;
                        case 'G': font.Color = HSSFColor.Green.Index; break;
                        case 'Y': font.Color = HSSFColor.Yellow.Index; break;
                        case 'P': font.Color = HSSFColor.Pink.Index; break;
                        case 'O': font.Color = HSSFColor.Orange.Index; break;
                        case 'W': font.Color = HSSFColor.White.Index; break;
                    }
                    // The font applies to the cloned style, and assigning that style to the cell
                    // makes the change visible without touching the cell's original style.
                    style.SetFont(font);
                    cell.CellStyle = style;
                }
            }
        }
       /// <summary>
       /// 设置指定列为隐藏
       /// </summary>
       /// <param name="index"></param>
        public void SetCollumHideen(int index)
        {
            // The column is only hidden on the shared sheet; its cells and width stay as they are.
            osheet.SetColumnHidden(index,true);
        }
        /// <summary>
        /// 导出到Excel文件
        /// </summary>
        /// <param name="path">导出的路径</param>
        /// <returns></returns>
        public bool ExportToExcel(String path)
        {
            try
            {
                // FileMode.Create overwrites an existing file or creates a new one, and the whole
                // shared workbook is written in .xls format.
                using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
                {


                    obook.Write(file);
                }
                return true;
            }
            catch (Exception e)
            {
                // Any failure, such as a bad path or a locked file, is shown to the user in a
                // message box and turned into a false result instead of an exception.
                MessageBox.Show("Excel导出失败!\r\n" + e.Message, "错误提示");
                return false;
            }
        }
        /// <summary>
        /// 获取单元格类型
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private static object GetValueType(ICell cell)
        {
            // A missing or blank cell gives null. Boolean, numeric and string cells give a bool, a
            // double or a string, and an error cell gives its error code.
            if (cell == null)
                return null;
            switch (cell.CellType)
            {
                case CellType.Blank: //BLANK:  
                    return null;
                case CellType.Boolean: //BOOLEAN:  
                    return cell.BooleanCellValue;
                case CellType.Numeric: //NUMERIC:  
                    return cell.NumericCellValue;
                case CellType.String: //STRING:  
                    return cell.StringCellValue;
                case CellType.Error: //ERROR:  
                    return cell.ErrorCellValue;
                case CellType.Formula: //FORMULA:  
                    return cell.NumericCellValue;
                default:
                    return "=" + cell.CellFormula;
            }
        }
        /// <summary>
        /// 将Excel转为DataTable
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public DataTable ExcelToTable(string strFileName)
        {
            DataTable dt = new DataTable();
            IWorkbook workbook;
            // The extension alone chooses the parser. After ToLower, ".xlsx" loads XSSF and ".xls"
            // loads HSSF, and any other extension leads to a null return without any parsing.
            string fileExt = Path.GetExtension(strFileName).ToLower();
            // FileShare.ReadWrite lets a workbook still open in another program usually be read.
            // The workbook is fully parsed inside the using block, so the file is closed before
            // any rows are examined.
            using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                //根据文件扩展名创建对应的对象
                if (fileExt == ".xlsx")
                {
                    workbook = new XSSFWorkbook(fs);
                }
                else if (fileExt == ".xls")
                {
                    workbook = new HSSFWorkbook(fs);
                }
                else
                { workbook = null; }
            }
            if (workbook == null)
            {
                // A null result means the extension was neither .xls nor .xlsx. Otherwise the
                // active sheet is read, or the first sheet when the stored index is negative.
                return null;
            }

            //获取当前活动一页索引
            int sheetAct = workbook.ActiveSheetIndex < 0 ? 0 : workbook.ActiveSheetIndex;

            //获取该页数据
            var sheet = workbook.GetSheetAt(sheetAct);

            //获取迭代
            var rowEnumerator = sheet.GetRowEnumerator();
            //获取指定行
            var headerRow = sheet.GetRow(0);
            //获取最后一列
            int celLCount = headerRow.LastCellNum;
            //循环遍历第一行数据作为列名    //第一行列名
            for (int i = 0; i < celLCount; i++)
            {
                // Row 0 supplies the column names. celLCount is its LastCellNum, one past the last
                // header cell, so a header in A1:C1 gives three columns, and no later row is read
                // beyond that width.
                ICell cell = headerRow.GetCell(i);
                if (cell != null)
                {
                    // Header text is trimmed. Two identical header texts make
                    // DataColumnCollection.Add throw a DuplicateNameException.
                    dt.Columns.Add(cell.ToString().Trim());
                }
                else
                {
                    // An empty name makes DataTable assign a default such as "Column1", so a
                    // missing header cell still yields a column and later indexes stay aligned.
                    dt.Columns.Add("");
                }
            }
            //循环读取数据  //行
            for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
            {
                // Data rows start after FirstRowNum. Missing rows and rows without cells are
                // skipped.
                IRow rows = sheet.GetRow(i);//行  
                DataRow dr = dt.NewRow();
                bool hasValue = false;//判断没行是否为空
                if (rows != null && rows.Cells.Count != 0)
                {
                    // Reading starts at the row's first stored cell and stops at the header width,
                    // so dr[x] matches the header position and cells beyond the last header column
                    // are dropped.
                    for (int x = rows.FirstCellNum; x < celLCount; x++)
                    {
                        if (rows.GetCell(x) != null)
                        {
                            ICell cell = rows.GetCell(x);
                            if (cell.CellType == CellType.Formula)
                            {
                                // The formula cell is switched to string type so its cached result
                                // reads as text. This changes only the loaded workbook, never the
                                // file.
                                cell.SetCellType(CellType.String);
                                dr[x] = cell.StringCellValue.Trim();
                                hasValue = true;
                            }
                            else if (cell.CellType == CellType.Numeric)
                            {
                                // Numeric cells with a date format become yyyy-MM-dd text. Other
                                // numbers use double.ToString in the current culture, so 1.5 may
                                // come out as "1,5".
                                if (DateUtil.IsCellDateFormatted(cell))
                                {
                                    dr[x] = cell.DateCellValue.Value.ToString("yyyy-MM-dd").Trim();
                                }
                                else
                                {
                                  dr[x] = cell.NumericCellValue.ToString().Trim();
                                }
                                // Formula and numeric cells always mark the row as holding data.
                                // Other cells count only when their trimmed text is not empty.
                                hasValue = true;
                            }
                            else
                            {
                                dr[x] = cell.ToString().Trim();
                                if (dr[x] !=null && dr[x].ToString() != String.Empty)
                                {
                                    hasValue = true;
                                }
                            }
                        }
                    }
                    if (hasValue)
                    {
                        // Rows without data are dropped, so table row positions do not match sheet
                        // row numbers.
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 释放内存
        /// </summary>
        public void Dispose()
        {

            // Closes the static workbook that every instance shares, then forces a full garbage
            // collection. ExcelHelp does not implement IDisposable, so this has to be called
            // explicitly.
            obook.Close();
            GC.Collect();
        }

        /// <summary>
        /// DataGridView数据导出Excel
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="dgv">DataGridView对象</param>
        public void DataGridViewExportExcel(string fileName, DataGridView dgv, string fontname, Int16 fontsize)
        {
            // An empty grid is reported to the user, and no workbook is built or saved.
            if (dgv.RowCount == 0)
            {
                MessageBox.Show("没有数据可以导出，请确认！", "导出提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //创建Excel工作薄
            HSSFWorkbook book = new HSSFWorkbook();
            //创建Excel工作表
            HSSFSheet sheet = (HSSFSheet)book.CreateSheet("Weight");
            //定义表格内数据的样式
            HSSFCellStyle dataStyle = (HSSFCellStyle)book.CreateCellStyle();
            // One style and one font are shared by every header and data cell, so the whole sheet
            // uses the given font name and size, left aligned.
            HSSFFont font = (HSSFFont)book.CreateFont();
            ////设置单元格字体
            font.FontName = fontname;
            font.FontHeightInPoints = fontsize;
            dataStyle.SetFont(font);

            dataStyle.Alignment = HorizontalAlignment.Left;

            // 创建列头
            HSSFRow rowHeader = (HSSFRow)sheet.CreateRow(0);

            //单元格赋值
            for (int j = 0; j < dgv.Columns.Count; j++)
            {

                // Header row 0 takes each grid column's HeaderText in grid order, hidden columns
                // included.
                string strcolumnname = dgv.Columns[j].HeaderText;

                rowHeader.CreateCell(j).SetCellValue(strcolumnname);
                rowHeader.GetCell(j).CellStyle = dataStyle;
            }

            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Grid row i becomes sheet row i+1, below the header. When the grid's new-row
                // placeholder is shown, it is part of Rows and comes out as a row of empty cells.
                HSSFRow rowData = (HSSFRow)sheet.CreateRow(i + 1);

                for (int j = 0; j < dgv.Columns.Count; j++)
                {
                    object cellValue = dgv.Rows[i].Cells[j].Value;
                    // The runtime type name of the value picks how it is written. A null value is
                    // treated like DBNull and written as an empty string.
                    string dgvType = cellValue == null ? "System.DBNull" : cellValue.GetType().ToString();
                    string dataValue = cellValue == null ? "" : cellValue.ToString();
                    switch (dgvType)
                    {
                        case "System.String"://字符串类型
                            rowData.CreateCell(j).SetCellValue(dataValue);
                            break;
                        // DateTime values are written as their ToString text in the current
                        // culture, not as Excel date numbers.
                        case "System.DateTime":	//日期类型
                            rowData.CreateCell(j).SetCellValue(dataValue);
                            break;
                        case "System.Boolean"://布尔型
                            // A Boolean passes through its text: "True" and "False" parse back, so
                            // the cell holds a real bool.
                            bool blValue = false;
                            bool.TryParse(dataValue, out blValue);
                            rowData.CreateCell(j).SetCellValue(blValue);
                            break;
                        case "System.Int16"://整型
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Byte":
                            // Int16, Int32, Int64 and Byte all go through long. The long then
                            // becomes a double, the only numeric form a cell stores.
                            long intValue = 0;
                            long.TryParse(dataValue, out intValue);
                            rowData.CreateCell(j).SetCellValue(intValue);
                            break;
                        case "System.Decimal"://浮点型
                        case "System.Double":
                            // Decimal and Double are parsed back from their text in the current
                            // culture. If parsing fails, the cell gets 0.
                            double doubValue = 0;
                            double.TryParse(dataValue, out doubValue);

                            rowData.CreateCell(j).SetCellValue(doubValue);
                            break;
                        case "System.DBNull"://空值处理
                            rowData.CreateCell(j).SetCellValue("");
                            break;
                        // Any other type, such as Single or Guid, is written as an empty cell.
                        default:
                            rowData.CreateCell(j).SetCellValue("");
                            break;
                    }
                    rowData.GetCell(j).CellStyle = dataStyle;
                    // The width is set again for every cell, so a column ends up sized by its last
                    // grid row: that text's length plus 10, capped at 255. For "abc" that is
                    // (3+10)*256 = 3328.
                    sheet.SetColumnWidth(j, Math.Min(dataValue.Length + 10, 255) * 256);
                }
            }

            string fName = "";
            // The dialog suggests fileName and offers only .xls. The path the user confirms is the
            // one written.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.DefaultExt = "xls";
            dialog.Filter = "Excel文件|*.xls";
            dialog.FileName = fileName;
            MemoryStream ms = new MemoryStream();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                fName = dialog.FileName;
                //在导出Excel时，如果该文件以已经打开，会提示一个框，选择保存路径的时候
                //加一个判断，如果改文件已经被打开，则提示一个信息
                if (!CheckFiles(fName))
                {
                    // A false from CheckFiles means the chosen file exists and could not be opened
                    // for read/write, so nothing is written and the method returns.
                    System.Windows.Forms.MessageBox.Show("文件被站用，请关闭文件 " + fName);
                    book = null;
                    //不返回会导致文件产生空白
                    ms.Close();
                    ms.Dispose();

                    return;
                }
                book.Write(ms);
                // FileMode.Create replaces any existing file at the chosen path with the .xls
                // output.
                FileStream fs = new FileStream(fName, FileMode.Create);
                book.Write(fs);
                fs.Close();

                book = null;
                //不返回会导致文件产生空白
                ms.Close();
                ms.Dispose();
                // The success message names the suggested fileName rather than the path picked in
                // the dialog.
                MessageBox.Show(fileName + " 保存成功", "提示", System.Windows.Forms.MessageBoxButtons.OK);
            }
            else
            {
                //没有保存文件时，文件句柄占用解除
                book = null;
                //不返回会导致文件产生空白
                ms.Close();
                ms.Dispose();
            }

        }

        /// <summary>
        /// DataGridView数据导出Excel
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="SheetName">标签页名</param>
        /// <param name="dgv">DataGridView对象名</param>
        /// <param name="StartIndex">DataGridView开始列</param>
        /// <param name="EndIndex">DataGridView结束列</param>
        /// <param name="fontname">字体名称</param>
        /// <param name="fontsize">字体大小</param>
        public void DataGridViewExportExcel(string fileName, string SheetName, DataGridView dgv, int StartIndex, int EndIndex, string fontname, Int16 fontsize)
        {
            // EndIndex is exclusive: grid columns StartIndex through EndIndex-1 are exported.
            // StartIndex 2 and EndIndex 5 send grid columns 2, 3 and 4 to sheet columns 0, 1 and
            // 2, and EndIndex equal to StartIndex gives a sheet without columns.
            if (EndIndex == 0 || EndIndex < StartIndex)
            {
                MessageBox.Show("没有数据可以导出，请确认！", "导出提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            //创建Excel工作簿
            HSSFWorkbook book = new HSSFWorkbook();
            //创建Excel工作表
            HSSFSheet sheet = (HSSFSheet)book.CreateSheet(SheetName);//设置标签页名称
            // With gridlines hidden, the thin borders on dataStyle are what outline the cells.
            sheet.DisplayGridlines = false;//去掉工作表数据的背景线
            // CreateFreezePane(0, 1) freezes no columns and the top row, so the header stays
            // visible while scrolling.
            sheet.CreateFreezePane(0, 1);//设置冻结列
            HSSFCellStyle dataStyle = (HSSFCellStyle)book.CreateCellStyle();
            HSSFFont font = (HSSFFont)book.CreateFont();
            ////设置单元格字体
            font.FontName = fontname;
            font.FontHeightInPoints = fontsize;
            dataStyle.SetFont(font);
            dataStyle.Alignment = HorizontalAlignment.Left;
            // Wrapping and the four thin borders apply to the header and every data cell through
            // this single shared style.
            dataStyle.WrapText = true;//自动换行
            dataStyle.BorderBottom = BorderStyle.Thin;//下边框
            dataStyle.BorderLeft = BorderStyle.Thin;//左边框
            dataStyle.BorderRight = BorderStyle.Thin;//右边框
            dataStyle.BorderTop = BorderStyle.Thin;//上边框
            HSSFRow rowHeader = (HSSFRow)sheet.CreateRow(0);// 创建列头
            for (int j = 0; j < EndIndex - StartIndex; j++)
            {
                //添加标题
                rowHeader.CreateCell(j).SetCellValue(dgv.Columns[j + StartIndex].HeaderText);
                rowHeader.GetCell(j).CellStyle = dataStyle;
            }
              for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Every grid row is exported, whatever the column range. Grid row i goes to sheet
                // row i+1.
                HSSFRow rowData = (HSSFRow)sheet.CreateRow(i + 1);//向新建的excel中扣除新的行
                //从第一列开始写入数据
                for (int j = 0; j < EndIndex - StartIndex; j++)
                {
                    //rowdata表示创建的列表，celll创建列后赋值数据
                    object cellValue = dgv.Rows[i].Cells[j + StartIndex].Value;
                    // The type dispatch is the same as in the other overload: null and unlisted
                    // types become empty text, and dates become text.
                    string dgvType = cellValue == null ? "System.DBNull" : cellValue.GetType().ToString();
                    string dataValue = cellValue == null ? "" : cellValue.ToString();
                    switch (dgvType)
                    {
                        case "System.String"://字符串类型
                            rowData.CreateCell(j).SetCellValue(dataValue);//列赋值
                            break;
                        case "System.DateTime":	//日期类型
                            rowData.CreateCell(j).SetCellValue(dataValue);
                            break;
                        case "System.Boolean"://布尔型
                            bool blValue = false;
                            bool.TryParse(dataValue, out blValue);
                            rowData.CreateCell(j).SetCellValue(blValue);
                            break;
                        case "System.Int16"://整型
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Byte":
                            long intValue = 0;
                            long.TryParse(dataValue, out intValue);
                            rowData.CreateCell(j).SetCellValue(intValue);
                            break;
                        case "System.Decimal"://浮点型
                        case "System.Double":
                            double doubValue = 0;
                            double.TryParse(dataValue, out doubValue);

                            rowData.CreateCell(j).SetCellValue(doubValue);
                            break;
                        case "System.DBNull"://空值处理
                            rowData.CreateCell(j).SetCellValue("");
                            break;
                        default:
                            rowData.CreateCell(j).SetCellValue("");
                            break;
                    }
                    rowData.GetCell(j).CellStyle = dataStyle;
                   
                }
            }
            //你前边赋值先设置好列宽，赋值后只看设置列宽开始的行自动调整了一行，看下边适合所有行自动调整列宽
            for (int i = 0; i <= EndIndex; i++)
            {
                // Sheet columns 0 through EndIndex are auto-sized. That range covers every written
                // column, since at most EndIndex-StartIndex columns are used.
                sheet.AutoSizeColumn(i);

            }

            //下边这个循环会自动调整为所有行合适的列宽
            for (int i = 0; i <= EndIndex; i++)
            {
                // coli starts from the auto-sized width in characters and grows to the longest
                // cell text, measured in Encoding.Default bytes, so a double-byte character counts
                // twice under a double-byte code page. A width of 2560 gives 10; a 14-byte cell
                // raises it to 14, which is stored back as 3584.
                int coli = (int)(sheet.GetColumnWidth(i) / 256);
                for (int j = 1; j <= sheet.LastRowNum; j++)
                {
                    IRow rowi;
                    if (sheet.GetRow(j) == null)
                    {
                        // A missing row is created empty so the scan over rows 1 to LastRowNum can
                        // continue.
                        rowi = sheet.CreateRow(j);

                    }
                    else { rowi = sheet.GetRow(j); }
                    if (rowi.GetCell(i) != null)
                    {
                        ICell cell = rowi.GetCell(i);
                        int colj = System.Text.Encoding.Default.GetBytes(cell.ToString()).Length;
                        if (coli < colj)
                        {
                            coli = colj;
                        }
                    }
                }
                sheet.SetColumnWidth(i, coli * 256);//设置合适的列宽        

            }

            
            string fName = "";
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.DefaultExt = "xls";
            dialog.Filter = "Excel文件|*.xls";
            dialog.FileName = fileName;
            MemoryStream ms = new MemoryStream();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                fName = dialog.FileName;
                //在导出Excel时，如果该文件以已经打开，会提示一个框，选择保存路径的时候
                //加一个判断，如果改文件已经被打开，则提示一个信息
                if (!CheckFiles(fName))
                {
                    // When the chosen file is held by another program, the user is told and
                    // nothing is written.
                    System.Windows.Forms.MessageBox.Show("文件被站用，请关闭文件 " + fName);
                    book = null;
                    //不返回会导致文件产生空白
                        ms.Close();
                        ms.Dispose();
                    
                    return;
                }
                book.Write(ms);
                // Any existing file at the chosen path is replaced with the .xls output.
                FileStream fs = new FileStream(fName, FileMode.Create);
                book.Write(fs);
                fs.Close();

                    book = null;
                    //不返回会导致文件产生空白
                        ms.Close();
                        ms.Dispose();
                MessageBox.Show(fileName + " 保存成功", "提示", System.Windows.Forms.MessageBoxButtons.OK);
            }
            else
            {
                //没有保存文件时，文件句柄占用解除
                    book = null;
                    //不返回会导致文件产生空白
                        ms.Close();
                        ms.Dispose();   
            }
           
        }
        /// <summary>
        ///检测文件是否被占用
        /// </summary>
        /// <param name="FileNames"></param>
        /// <returns></returns>
        public bool CheckFiles(string FileNames)
        {
            //判断文件是否存在，存在返回true，不存在返回false
            if (!File.Exists(FileNames))
            {
                // A file that does not exist cannot be held by another program, so the answer is
                // true and the caller may create it.
                return true;
            }
            ////获取文件句柄
            IntPtr vHandle = _lopen(FileNames, OF_READWRITE | OF_SHARE_DENY_NONE);

            //如果获取失败则返回false
            if (unchecked((int)vHandle.ToInt64()) == HFILE_ERROR.ToInt32())//HFILE_ERROR
            {
                // Only the low 32 bits of the handle are compared, which matches -1 whatever the
                // pointer size. Failure to open means the file is in use, reported as false.
                return false;
            }
            //关闭指向文件的句柄
            CloseHandle(vHandle);
            // The handle is closed at once, so the check itself leaves no hold on the file.
            return true;
        }

        /// <summary>
        /// 设置单元格边框
        /// </summary>
        /// <param name="cell"></param>
        public void SetCellBorders(ICell cell)
        {
            // The cell's previous style is replaced by a new one that has only thin borders, so
            // any earlier alignment, font or fill on that cell is lost.
            ICellStyle style = obook.CreateCellStyle();
            style.BorderBottom = BorderStyle.Thin;
            style.BorderLeft = BorderStyle.Thin;
            style.BorderRight = BorderStyle.Thin;
            style.BorderTop = BorderStyle.Thin;
            cell.CellStyle = style;
        }
        /// <summary>
        /// 设置单元格填充底纹颜色
        /// </summary>
        /// <param name="r">行</param>
        /// <param name="c">列</param>
        public void SetCellBackgroundColer(int r, int c)
        {
            // One new solid blue fill style is created per call. Cell c and any cells created to
            // reach it all get that style.
            ICellStyle style2 = obook.CreateCellStyle();
            style2.FillForegroundColor = HSSFColor.Blue.Index;
            style2.FillPattern = FillPattern.SolidForeground;

            IRow row = osheet.GetRow(r);
            if (row == null)
                row = osheet.CreateRow(r);
            // An empty row reports LastCellNum -1, so Max(...,0) starts at 0. Cells from the row's
            // current end up to c-1 are created and filled, then cell c, existing or new, is
            // filled; LastCellNum 2 and c 5 colors cells 2 through 5.
            for (int i = Math.Max((int)row.LastCellNum, 0); i < c; i++)
            {
                row.CreateCell(i);
                row.GetCell(i).CellStyle = style2;
            }
            (row.GetCell(c) ?? row.CreateCell(c)).CellStyle = style2;
        }

        //方法4

        /// <summary>
        /// 将xls数据转换为DataTable
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public DataTable Xls2Dt(string strFileName)
        {
            // Reads like ExcelToTable, except that every column index from 0 is read. A row is
            // also kept only when some cell has non-empty trimmed text.
            DataTable dt = new DataTable();

            IWorkbook workbook;
            // The extension chooses XSSF for ".xlsx" and HSSF for ".xls". Any other extension
            // returns null.
            string fileExt = Path.GetExtension(strFileName).ToLower();
            using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                //xls数据读入workbook变量，  
                if (fileExt == ".xlsx") { workbook = new XSSFWorkbook(fs); }
                else if (fileExt == ".xls") { workbook = new HSSFWorkbook(fs); }
                else { workbook = null; }
            }
            if (workbook == null)
            { return null; }
            // A negative active index falls back to the first sheet.
            int sheetIndex = workbook.ActiveSheetIndex < 0 ? 0 : workbook.ActiveSheetIndex;
            //创建sheet变量
            ISheet sheet = workbook.GetSheetAt(sheetIndex);
            //获取sheet的首行，
            var rowEnumerator = sheet.GetRowEnumerator();
            // Row 0 is the header. Its LastCellNum, one past the last header cell, sets the column
            // count.
            IRow headerRow = sheet.GetRow(0);
            //一行最后一个方格的编号 即总的列数
            int celLCount = headerRow.LastCellNum;

            //将OpenPriceOrderTable添加列标题  条件是总的列数大于0 并且第一行数据列标题不是空
            for (int j = 0; j < celLCount; j++)
            {
                ICell cell = headerRow.GetCell(j);
                // A missing or whitespace-only header adds "", which DataTable names Column1,
                // Column2 and so on.
                if (cell != null && cell.ToString().Trim() != "") //如果当前列不是空 并且 转为字符串后的值不是空
                { dt.Columns.Add(cell.ToString().Trim()); }
                else dt.Columns.Add("");
            }

            //向OpenPriceOrderTable添加数据行
            for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);//行  
                DataRow dr = dt.NewRow();
                bool hasvalue = false;
                if (row != null && row.Cells.Count != 0)
                {
                    // Columns are read from index 0 up to the header width regardless of
                    // FirstCellNum, so leading empty cells simply stay empty.
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        if (row.GetCell(j) != null)
                        {
                            ICell cell = row.GetCell(j);
                            if (cell.CellType == CellType.Formula) //calculating the formula and obtaining the results
                            {
                                // The formula's cached result is read as text and, unlike the
                                // other branches, is not trimmed here.
                                cell.SetCellType(CellType.String);
                                dr[j] = cell.StringCellValue;
                            }
                            else if (cell.CellType == CellType.Numeric)  //column is one of numeric or datetime type
                            {
                                //先判断是否为日期类型  
                                if (DateUtil.IsCellDateFormatted(cell))
                                {
                                    dr[j] = cell.DateCellValue.Value.ToString("yyyy-MM-dd").Trim();//日期类型
                                }
                                else
                                {
                                    dr[j] = cell.NumericCellValue.ToString().Trim();//其他数字类型
                                }
                            }
                            else
                            {
                                dr[j] = cell.ToString().Trim();
                            }
                            // Any cell type counts as data only when its trimmed text is not
                            // empty. In ExcelToTable, by contrast, formula and numeric cells
                            // always count.
                            if (hasvalue == false && dr[j].ToString().Trim() != "") hasvalue = true;
                        }
                    }
                    // Rows with no non-empty cell are dropped, so table rows need not line up with
                    // sheet rows.
                    if (hasvalue) dt.Rows.Add(dr);
                }
            }
            return dt;
        }

    }
}
