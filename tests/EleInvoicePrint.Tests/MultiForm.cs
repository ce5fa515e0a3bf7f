using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SQLiteUtil;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// The multi-buyer form on a fresh SysConf.db and settings file, opened as the program opens it
    /// (behind the licence gate: constructed directly), with the stand-in servers running.
    /// </summary>
    public class MultiForm : IDisposable
    {
        public ProcMultiBuyerInvoListFrm Form;

        /// <param name="seed">data the user already had: rows written into a new SysConf.db before the form opens</param>
        /// <param name="again">a later start: SysConf.db and the settings file of the previous start stay</param>
        public MultiForm(Action seed = null, bool again = false)
        {
            TestEnv.StartStandIn();
            Ui.TakeErrors();
            foreach (string file in again ? new string[0] : new[] { SQLiteHelper.SysConfDbFullName, ProcOneBuyerInvoListFrm.SoftCfgXmlFullName, ProcOneBuyerInvoListFrm.ErrLogFile })
            {
                if (File.Exists(file)) { File.Delete(file); }
            }
            if (seed != null)
            {
                EleInvoiceListHelper.CreateSysDbHelper.CreateDbProc();
                seed();
            }
            ProcOneBuyerInvoListFrm.fExistAuthMsg = false;
            Ui.Do(() => { Form = new ProcMultiBuyerInvoListFrm(); Form.Show(); }, "最新的税收分类编码版本号", "否");
        }

        public T C<T>(string name)
        {
            return Ui.Field<T>(Form, name);
        }

        /// <summary>
        /// Clicks a control as the user does and answers the dialogs it opens (text part, button, ...);
        /// returns the answered dialogs' texts joined.
        /// </summary>
        public string Click(string name, params string[] answers)
        {
            return string.Join("\n", Ui.Do(() => OneForm.UserClick(C<Control>(name)), answers));
        }

        /// <summary>
        /// Clicks an item of a context menu and answers the dialogs it opens.
        /// </summary>
        public string ClickMenu(string name, params string[] answers)
        {
            return string.Join("\n", Ui.Do(() => C<ToolStripItem>(name).PerformClick(), answers));
        }

        public void SetText(string box, string text)
        {
            Ui.Run(() => C<Control>(box).Text = text);
        }

        public DataGridView Grid(string name)
        {
            return C<DataGridView>(name);
        }

        /// <summary>
        /// Sets the invoice limit on the home page to a preset.
        /// </summary>
        public void SetLimit(string preset)
        {
            Ui.Run(() => OneForm.Pick(C<ComboBox>("FpXeMcCb"), preset));
        }

        /// <summary>
        /// Imports a multi-buyer Excel through the home page's button, answering the confirmation and
        /// the file dialog; returns the text of the message that ends the import.
        /// </summary>
        public string ImportList(string xlsPath, string endTextPart = "已导入", string endButton = "确定")
        {
            Ui.Pending pending = Ui.Begin(() => OneForm.UserClick(C<Button>("ImportExcelFileBtn")));
            Ui.Answer("请确认以下设定", "确定");
            Ui.ChooseFile(xlsPath);
            string text = Ui.Answer(endTextPart, endButton, 60000);
            Ui.Wait(pending);
            return text;
        }

        /// <summary>
        /// Clicks an invoice of the imported list (its row header), as the user selects it.
        /// </summary>
        public void SelectInvoice(int row)
        {
            Ui.Run(() =>
            {
                DataGridView list = Grid("BuyerListDgv");
                list.CurrentCell = list.Rows[row].Cells[0];
                OneForm.Raise(list, "OnRowHeaderMouseClick", new DataGridViewCellMouseEventArgs(-1, row, 5, 5, OneForm.LeftClick));
            });
        }

        public string Goods(int row, int col)
        {
            return Ui.Run(() => Convert.ToString(Grid("fpqd_PreviewDGV").Rows[row].Cells[col].Value));
        }

        public System.Drawing.Color GoodsColor(int row, int col)
        {
            return Ui.Run(() => Grid("fpqd_PreviewDGV").Rows[row].Cells[col].Style.BackColor);
        }

        /// <summary>
        /// Edits a cell of the selected invoice's goods as the user types into it.
        /// </summary>
        public void EditGoods(int row, int col, string text)
        {
            Ui.Run(() =>
            {
                DataGridView grid = Grid("fpqd_PreviewDGV");
                grid.CurrentCell = grid.Rows[row].Cells[col];
                grid.BeginEdit(true);
                grid.EditingControl.Text = text;
                grid.EndEdit();
            });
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
                foreach (Form other in new ArrayList(Application.OpenForms))
                {
                    if (other.Owner == Form) { other.Dispose(); }
                }
                Form.Dispose();
            });
        }

        /// <summary>
        /// The 14 columns of the default multi-buyer template.
        /// </summary>
        public static readonly string[] Header = { "单据号", "购方名称", "购方税号", "购方地址电话", "购方开户行及账号", "商品名称", "规格型号", "计量单位", "数量", "单价", "金额", "税率", "税收分类编码", "备注" };

        /// <summary>
        /// A goods line of the default template: document no., buyer name, goods name, quantity, price, amount, rate, code.
        /// </summary>
        public static object[] Line(string djh, string buyer, string goods, double cnt, double price, double amount, string code, string note = "")
        {
            return new object[] { djh, buyer, "", "", "", goods, "", "吨", cnt, price, amount, 0.13, code, note };
        }

        public static string Xlsx(params object[][] rows)
        {
            return OneForm.Xlsx(TestEnv.NewDir(), "multi.xlsx", Header, rows);
        }
    }
}
