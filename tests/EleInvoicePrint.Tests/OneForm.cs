using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SQLiteUtil;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// The single-buyer form on a fresh SysConf.db and settings file, opened as the program opens it
    /// (behind the licence gate: constructed directly), with the stand-in servers running.
    /// </summary>
    public class OneForm : IDisposable
    {
        public ProcOneBuyerInvoListFrm Form;

        /// <param name="seed">data the user already had: rows written into a new SysConf.db before the form opens</param>
        /// <param name="again">a later start: SysConf.db and the settings file of the previous start stay</param>
        public OneForm(string versionAnswer = "否", Action seed = null, bool again = false)
        {
            TestEnv.StartStandIn();
            Ui.TakeErrors();
            foreach (string file in again ? new string[0] : new[] { SQLiteHelper.SysConfDbFullName, ProcOneBuyerInvoListFrm.SoftCfgXmlFullName, ProcOneBuyerInvoListFrm.NoticeFilePath, ProcOneBuyerInvoListFrm.ErrLogFile })
            {
                if (File.Exists(file)) { File.Delete(file); }
            }
            if (seed != null)
            {
                EleInvoiceListHelper.CreateSysDbHelper.CreateDbProc();
                seed();
            }
            ProcOneBuyerInvoListFrm.fBatchQyCodeLoginState = false;
            ProcOneBuyerInvoListFrm.BatchQyCodeUserName = "";
            ProcOneBuyerInvoListFrm.BatchQyCodePsw = "";
            ProcOneBuyerInvoListFrm.fExistAuthMsg = false;
            if (versionAnswer == null)
            {
                Ui.Do(() => { Form = new ProcOneBuyerInvoListFrm(); Form.Show(); });
            }
            else
            {
                Ui.Do(() => { Form = new ProcOneBuyerInvoListFrm(); Form.Show(); }, "最新的税收分类编码版本号", versionAnswer);
            }
        }

        public T C<T>(string name)
        {
            return Ui.Field<T>(Form, name);
        }

        /// <summary>
        /// Raises a control's event as the user's action would (OnClick, OnMouseClick, ...).
        /// </summary>
        public static void Raise(Control control, string onEvent, EventArgs args = null)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { args == null ? typeof(EventArgs) : args.GetType() }, null)
                .Invoke(control, new object[] { args ?? EventArgs.Empty });
        }

        /// <summary>
        /// Clicks a button, check box or radio button as the user's mouse would (Click, then MouseClick).
        /// </summary>
        public static void UserClick(Control control)
        {
            ShowPage(control);
            if (control is Button) { ((Button)control).PerformClick(); return; }
            Raise(control, "OnClick");
            Raise(control, "OnMouseClick", LeftClick);
        }

        /// <summary>
        /// Opens the tab page that holds a control, as the user does before using it.
        /// </summary>
        public static void ShowPage(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                TabPage page = c as TabPage;
                if (page != null && page.Parent is TabControl) { ((TabControl)page.Parent).SelectedTab = page; }
            }
        }

        /// <summary>
        /// A node of the settings file, "" when absent.
        /// </summary>
        public static string Config(string node)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(ProcOneBuyerInvoListFrm.SoftCfgXmlFullName);
            System.Xml.XmlNode found = doc.SelectSingleNode("config/" + node);
            return found == null ? "" : found.InnerText;
        }

        public static void Insert(string table, params string[] nameValues)
        {
            SliteMultItems[] items = new SliteMultItems[nameValues.Length / 2];
            for (int i = 0; i < items.Length; i++) { items[i] = new SliteMultItems { name = nameValues[2 * i], val = nameValues[2 * i + 1] }; }
            SQLiteHelper.SliteInsertNewVals(SQLiteHelper.SysConfDbFullName, table, items);
        }

        public static MouseEventArgs LeftClick
        {
            get { return new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0); }
        }

        /// <summary>
        /// Picks an item in a combo box as the user would, raising SelectionChangeCommitted.
        /// </summary>
        public static void Pick(ComboBox combo, string item)
        {
            combo.SelectedItem = item;
            Raise(combo, "OnSelectionChangeCommitted");
        }

        /// <summary>
        /// Sets the invoice limit on the home page to a preset.
        /// </summary>
        public void SetLimit(string preset)
        {
            Ui.Run(() => Pick(C<ComboBox>("FpXeMcCb"), preset));
        }

        public void SetLimitAmount(string amount)
        {
            Ui.Run(() =>
            {
                Pick(C<ComboBox>("FpXeMcCb"), "自定义");
                C<TextBox>("FpxeValTb").Text = amount;
            });
        }

        /// <summary>
        /// Imports an Excel list through the home page's button, answering the confirmation and the file dialog.
        /// Returns the text of the message that ends the import.
        /// </summary>
        public string ImportList(string xlsPath, string endTextPart = "已导入", string endButton = "确定")
        {
            Ui.Pending pending = Ui.Begin(() => UserClick(C<Button>("ImportExcelFileBtn")));
            Ui.Answer("请确认以下设定", "确定");
            Ui.ChooseFile(xlsPath);
            Ui.Wait(pending);
            return Ui.Answer(endTextPart, endButton, 60000);
        }

        /// <summary>
        /// Fills in the smart-coding login dialog and clicks 登录.
        /// </summary>
        public static void SmartCodingLogin(string user, string psw)
        {
            Ui.Until(() => Application.OpenForms.OfType<EleInvoiceListHelper.AutoGetTaxCodeForm>().Any(f => f.Visible), "the smart-coding login");
            Ui.Run(() =>
            {
                Form login = Application.OpenForms.OfType<EleInvoiceListHelper.AutoGetTaxCodeForm>().First();
                login.Controls.Find("userNameTb", false)[0].Text = user;
                login.Controls.Find("pswTb", false)[0].Text = psw;
            });
            Ui.Answer("批量智能编码账号登录", "登 录");
        }

        /// <summary>
        /// Waits for the tax-code look-up pop-up and double-clicks its first row; returns how many rows it offered.
        /// </summary>
        public static int PickFirstCode()
        {
            Ui.Until(() => Application.OpenForms.OfType<QryFormHelper.FormQueryProdTaxCode>().Any(f => f.Visible), "the code lookup");
            return Ui.Run(() =>
            {
                DataGridView found = (DataGridView)Application.OpenForms.OfType<QryFormHelper.FormQueryProdTaxCode>().First().Controls[0];
                int rows = found.RowCount;
                Raise(found, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
                return rows;
            });
        }

        public string Cell(int row, int col)
        {
            return Ui.Run(() => Convert.ToString(C<DataGridView>("InvoProdListPrevDgv").Rows[row].Cells[col].Value));
        }

        public System.Drawing.Color CellColor(int row, int col)
        {
            return Ui.Run(() => C<DataGridView>("InvoProdListPrevDgv").Rows[row].Cells[col].Style.BackColor);
        }

        public void Dispose()
        {
            for (int i = 0; i < 5 && Ui.OpenDialogTexts().Count > 0; i++)
            {
                Ui.CloseDialogs();
                System.Threading.Thread.Sleep(300);
            }
            Ui.Run(() =>
            {
                foreach (Form other in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (other.Owner == Form) { other.Dispose(); }
                }
                Form.Dispose();
            });
        }

        /// <summary>
        /// Writes an .xlsx goods list: the 8 columns of the lite template and the given rows.
        /// </summary>
        public static string Xlsx(string dir, string name, string[] header, params object[][] rows)
        {
            XSSFWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("清单");
            IRow headRow = sheet.CreateRow(0);
            for (int c = 0; c < header.Length; c++) { headRow.CreateCell(c).SetCellValue(header[c]); }
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (rows[r][c] is double) { row.CreateCell(c).SetCellValue((double)rows[r][c]); }
                    else if (rows[r][c] != null) { row.CreateCell(c).SetCellValue(rows[r][c].ToString()); }
                }
            }
            string path = Path.Combine(dir, name);
            using (FileStream fs = File.Create(path)) { book.Write(fs); }
            return path;
        }

        public static readonly string[] LiteHeader = { "项目名称", "规格型号", "计量单位", "数量", "单价", "金额", "税率", "税收分类编码" };
    }
}
