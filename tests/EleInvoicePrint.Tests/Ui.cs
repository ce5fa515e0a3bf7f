using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EleInvoicePrint.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would, on one UI thread with its own message loop:
    /// actions run there, and dialogs are answered by finding them and clicking their buttons.
    /// </summary>
    public static class Ui
    {
        private static Control marshal;

        /// <summary>
        /// Exceptions that escaped the form's event handlers (the program shows them in a box).
        /// </summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static string TakeErrors()
        {
            lock (Errors)
            {
                string text = string.Join("\n", Errors.Select(e => e.ToString()));
                Errors.Clear();
                return text;
            }
        }

        public class Pending
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public Exception Error;
        }

        private static bool stopping;

        private static void Start()
        {
            if (marshal != null) { return; }
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                IntPtr handle = marshal.Handle;
                Application.ThreadException += (s, e) => { lock (Errors) { Errors.Add(e.Exception); } };
                ready.Set();
                // a form's code may end this thread's message loop (ExitThread); the loop goes on
                while (!stopping) { Application.Run(); }
            });
            // the runner unloads this domain at the end: the loop must end first, or the unload waits on it
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                stopping = true;
                marshal.BeginInvoke(new Action(Application.ExitThread));
                thread.Join(5000);
            };
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(ready.WaitOne(60000), "the UI thread did not start");
        }

        public static T Run<T>(Func<T> func)
        {
            Start();
            T result = default(T);
            Pending call = Begin(() => { result = func(); });
            if (!call.Done.WaitOne(120000))
            {
                // the UI thread is held, and every later test would wait on it: the run ends here
                Environment.FailFast("the UI thread did not take a call in 2 minutes");
            }
            if (call.Error != null) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(call.Error).Throw(); }
            return result;
        }

        public static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        /// <summary>
        /// Starts an action that may open modal dialogs; Wait() ends it.
        /// </summary>
        public static Pending Begin(Action action)
        {
            Start();
            Pending pending = new Pending();
            marshal.BeginInvoke(new Action(() =>
            {
                try { action(); }
                catch (Exception ex) { pending.Error = ex; }
                finally { pending.Done.Set(); }
            }));
            return pending;
        }

        public static void Wait(Pending pending, int timeoutMs = 60000)
        {
            Assert.True(pending.Done.WaitOne(timeoutMs), "the action did not end: " + string.Join(" | ", OpenDialogTexts()));
            if (pending.Error != null) { throw new Exception("the action failed", pending.Error); }
        }

        /// <summary>
        /// Runs an action and answers the dialogs it opens, in order: each answer is (text part, button).
        /// Returns the texts of the answered dialogs.
        /// </summary>
        public static List<string> Do(Action action, params string[] answers)
        {
            Pending pending = Begin(action);
            List<string> texts = new List<string>();
            for (int i = 0; i < answers.Length; i += 2)
            {
                texts.Add(Answer(answers[i], answers[i + 1]));
            }
            Wait(pending);
            return texts;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static string DialogText(Form form)
        {
            List<string> texts = new List<string> { form.Text };
            Collect(form, texts);
            // Mono's own MessageBox draws its text instead of using a label.
            for (Type t = form.GetType(); t != typeof(Form); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)))
                {
                    texts.Add((string)f.GetValue(form));
                }
            }
            return string.Join("\n", texts.Where(s => !string.IsNullOrEmpty(s)));
        }

        private static void Collect(Control parent, List<string> texts)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Label || c is TextBox) { texts.Add(c.Text); }
                Collect(c, texts);
            }
        }

        private static IEnumerable<Form> Dialogs()
        {
            return new ArrayList(Application.OpenForms).Cast<Form>().Where(f => f.Visible && f.Modal);
        }

        public static List<string> OpenDialogTexts()
        {
            return Run(() => Dialogs().Select(d => d.GetType().Name + ": " + DialogText(d) + " [" + string.Join(",", AllControls(d).OfType<Button>().Select(b => b.Text)) + "]").ToList());
        }

        private static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && c.Text == text && c.Enabled) { return (Button)c; }
                Button inner = FindButton(c, text);
                if (inner != null) { return inner; }
            }
            return null;
        }

        /// <summary>
        /// Waits for a modal dialog whose text holds textPart and clicks its button; returns its text.
        /// </summary>
        public static string Answer(string textPart, string buttonText, int timeoutMs = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                Form answered = null;
                List<Form> before = null;
                string found = Run(() =>
                {
                    before = Dialogs().ToList();
                    foreach (Form dlg in before)
                    {
                        string text = DialogText(dlg);
                        Button button = FindButton(dlg, buttonText);
                        if (text.Contains(textPart) && button != null)
                        {
                            answered = dlg;
                            marshal.BeginInvoke(new Action(button.PerformClick));
                            return text;
                        }
                    }
                    return null;
                });
                if (found != null)
                {
                    // the code after the dialog runs before the UI thread takes the next call,
                    // unless the click opened a dialog of its own
                    Until(() => answered.IsDisposed || !answered.Visible || Dialogs().Any(d => !before.Contains(d)), "the dialog to close");
                    return found;
                }
                Thread.Sleep(100);
            }
            throw new Exception("no dialog with \"" + textPart + "\" and button \"" + buttonText + "\"; open: " + string.Join(" | ", OpenDialogTexts()) + TakeErrors());
        }

        /// <summary>
        /// Answers an open-file dialog by typing the file's path and clicking Open.
        /// </summary>
        public static void ChooseFile(string path)
        {
            WaitFor(dlg =>
            {
                ComboBox nameBox = AllControls(dlg).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
                Button open = dlg.AcceptButton as Button;
                if (nameBox == null || open == null || AllControls(dlg).OfType<TreeView>().Any()) { return false; }
                nameBox.Text = path;
                marshal.BeginInvoke(new Action(open.PerformClick));
                return true;
            }, "open-file dialog");
        }

        /// <summary>
        /// Answers a folder dialog by opening the folder's nodes in its tree and clicking OK.
        /// </summary>
        public static void ChooseFolder(string path)
        {
            WaitFor(dlg =>
            {
                TreeView tree = AllControls(dlg).OfType<TreeView>().FirstOrDefault();
                if (tree == null || tree.Nodes.Count == 0) { return false; }
                TreeNode node = tree.Nodes[0];
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(n => (n.Tag as string) == "MyComputer://");
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(n => (n.Tag as string) == "/");
                string current = "";
                foreach (string part in path.Trim('/').Split('/'))
                {
                    current += "/" + part;
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().First(n => (n.Tag as string) == current);
                }
                tree.SelectedNode = node;
                marshal.BeginInvoke(new Action(FindButton(dlg, "OK").PerformClick));
                return true;
            }, "folder dialog");
        }

        private static void WaitFor(Func<Form, bool> answer, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end)
            {
                Form answered = Run(() => Dialogs().FirstOrDefault(answer));
                if (answered != null)
                {
                    Until(() => answered.IsDisposed || !answered.Visible, "the dialog to close");
                    return;
                }
                Thread.Sleep(100);
            }
            throw new Exception("no " + what + "; open: " + string.Join(" | ", OpenDialogTexts()));
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in AllControls(c)) { yield return inner; }
            }
        }

        /// <summary>
        /// Closes what a failed test left open, so that the next test starts clean.
        /// </summary>
        public static void CloseDialogs()
        {
            Run(() =>
            {
                foreach (Form dlg in Dialogs().ToList())
                {
                    dlg.DialogResult = DialogResult.Cancel;
                }
            });
        }

        /// <summary>
        /// Waits until a condition, checked on the UI thread, holds.
        /// </summary>
        public static void Until(Func<bool> condition, string what, int timeoutMs = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!Run(condition))
            {
                if (DateTime.Now > end) { throw new Exception("timed out waiting for " + what + "; open: " + string.Join(" | ", OpenDialogTexts()) + TakeErrors()); }
                Thread.Sleep(100);
            }
        }
    }
}
