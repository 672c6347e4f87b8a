using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Neptune_Option_Board_CPS;
using Xunit;

namespace Tests.Cps
{
    /// <summary>
    /// Runs a test on its own UI thread with a fresh Form1, answers the modal dialogs the
    /// handlers open (message boxes, file dialogs) from a queue, and reaches Form1's private
    /// members by reflection.
    /// </summary>
    public class Harness : IDisposable
    {
        public Form1 Form;
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Unexpected = new List<string>();
        private readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private System.Windows.Forms.Timer timer;
        public readonly string Dir;

        public static void Run(Action<Harness> test)
        {
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                try
                {
                    using (Harness h = new Harness())
                    {
                        test(h);
                        Assert.Empty(h.Unexpected);
                    }
                }
                catch (Exception ex) { failure = ex; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(60000), "test timed out");
            if (failure != null)
                throw new Exception(failure.Message + "\n" + failure.StackTrace, failure);
        }

        private Harness()
        {
            Dir = Path.Combine(Path.GetTempPath(), "cpstest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Form1.Cp = new Codeplug();
            Form1.FreqFile = new FrequencyFile();
            Form1.selectedSiteIndex = 0;
            Form = new Form1();
            Form.Show();
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += OnTick;
            timer.Start();
        }

        /// <summary>
        /// Each tick looks for a modal form other than the main window and hands it to the next
        /// queued answer; with no answer queued it is cancelled and counted as unexpected.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                if (f == Form || handled.Contains(f) || !f.Visible || !f.Modal)
                    continue;
                handled.Add(f);
                string text = TextOf(f);
                Messages.Add(text);
                if (answers.Count == 0 || !answers.Dequeue()(f))
                {
                    Unexpected.Add(text);
                    f.DialogResult = DialogResult.Cancel;
                }
                return;
            }
        }

        /// <summary>The message of a message box (Mono keeps it in a field), else the caption.</summary>
        private static string TextOf(Form f)
        {
            foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (fi.FieldType == typeof(string) && fi.Name.Contains("text") && fi.GetValue(f) != null)
                    return (string)fi.GetValue(f);
            return f.Text;
        }

        /// <summary>Answers the next message box.</summary>
        public void Answer(DialogResult result)
        {
            answers.Enqueue(f => { f.DialogResult = result; return true; });
        }

        /// <summary>Types a path into the next file dialog and presses Open/Save.</summary>
        public void PickFile(string path)
        {
            answers.Enqueue(f =>
            {
                ComboBox name = null;
                Button ok = null;
                Find(f, ref name, ref ok);
                if (name == null || ok == null)
                    return false;
                name.Text = path;
                ok.PerformClick();
                return true;
            });
        }

        private static void Find(Control c, ref ComboBox name, ref Button ok)
        {
            foreach (Control child in c.Controls)
            {
                if (child is ComboBox && ((ComboBox)child).DropDownStyle == ComboBoxStyle.DropDown)
                    name = (ComboBox)child;
                else if (child is Button && (child.Text.Contains("Open") || child.Text.Contains("Save")))
                    ok = (Button)child;
                Find(child, ref name, ref ok);
            }
        }

        public object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return m.Invoke(Form, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : args);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
        }

        /// <summary>
        /// Pumps the window's messages until a Device job, which runs on a thread of its own, has
        /// ended and enabled the Device menu again.
        /// </summary>
        public void WaitForDevice()
        {
            ToolStripMenuItem device = Get<ToolStripMenuItem>("deviceToolStripMenuItem");
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!device.Enabled && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(device.Enabled, "the Device job did not end");
        }

        /// <summary>Runs File > Open on a file.</summary>
        public void Open(string path)
        {
            PickFile(path);
            Call("openToolStripMenuItem_Click");
        }

        /// <summary>Selects a node of the codeplug (or frequency) tree by name, as a click on it does.</summary>
        public TreeNode Select(string nodeName, string treeName = "treeViewCodeplug")
        {
            return Select(Get<TreeView>(treeName).Nodes.Find(nodeName, true)[0], treeName);
        }

        public TreeNode Select(TreeNode node, string treeName = "treeViewCodeplug")
        {
            TreeView tree = Get<TreeView>(treeName);
            // Expanding a node selects it (AfterExpand), so the parents are opened first, as a
            // user does before clicking the node.
            node.EnsureVisible();
            tree.SelectedNode = node;
            Call(treeName + "_MouseClick", tree, EventArgs.Empty);
            return node;
        }

        public void Dispose()
        {
            timer.Stop();
            UndoEngine undo = Get<UndoEngine>("undoEngine");
            undo.bAnyChangeCpMade = false;
            undo.bAnyChangeFrMade = false;
            Form.Dispose();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
