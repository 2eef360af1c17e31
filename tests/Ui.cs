using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FenroTec;
using ICSharpCode.SharpZipLib.Zip;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as a user does: starts its window the way Main does, and answers each modal
/// dialog in turn from a robot that finds it open and presses its button.
/// </summary>
static class Ui
{
    public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

    static Ui()
    {
        // Mono keeps HKEY_CURRENT_USER under $HOME (MONO_REGISTRY_PATH moves only the machine
        // keys), so the settings of these runs go to a fresh folder instead.
        FieldInfo store = typeof(Microsoft.Win32.Registry).Assembly.GetType("Microsoft.Win32.KeyHandler")
            ?.GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static);
        store?.SetValue(null, NewDir());
    }

    public static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "peldevio-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>A folder under $HOME, which Mono's folder dialog reaches through "Personal".</summary>
    public static string NewHomeDir()
    {
        string dir = Path.Combine(Home, "peldevio-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Writes a zip whose entries hold their own names; names ending in / are folders. The
    /// package's defaults give each entry Zip64 extra fields.
    /// </summary>
    public static string MakeZip(string dir, string password, params string[] names)
    {
        string zip = Path.Combine(dir, "test.zip");
        using (ZipOutputStream zos = new ZipOutputStream(File.Create(zip)))
        {
            zos.Password = password;
            foreach (string name in names)
            {
                zos.PutNextEntry(new ZipEntry(name));
                if (!name.EndsWith("/"))
                {
                    byte[] data = System.Text.Encoding.ASCII.GetBytes(name);
                    zos.Write(data, 0, data.Length);
                }
            }
        }
        return zip;
    }

    public static string[] Entries(string zip)
    {
        using (ZipFile zf = new ZipFile(zip))
            return zf.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n).ToArray();
    }

    /// <summary>Runs a test on its own STA thread, the program's UI thread.</summary>
    public static void Run(Action body)
    {
        Exception error = null;
        Thread t = new Thread(() =>
        {
            try { body(); }
            catch (Exception e) { error = e; }
            finally
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).Reverse().ToList())
                    f.Dispose();
            }
        });
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        t.Join();
        if (error != null)
            throw new Exception("UI test failed", error);
    }

    public static void Pump(Func<bool> done, int ms = 20000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!done())
        {
            if (DateTime.Now > end)
                throw new TimeoutException("the window never got there");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>Starts the program as Main does and waits until the archive is listed.</summary>
    public static Explorer Start(params string[] args)
    {
        Explorer ex = new Explorer(args);
        if (ex.autorun)
            return ex;
        using (Answer(Press("OK", "right mouse button")))
        {
            ex.Show();
            Pump(() => Tree(ex).Nodes.Count > 0 && !ex.UseWaitCursor);
        }
        return ex;
    }

    /// <summary>Closes the window, answering No if it offers to save.</summary>
    public static void Close(Form f)
    {
        using (Answer(Press("No", "Save zip file?")))
            f.Close();
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    public static TreeView Tree(Explorer ex) { return Find<TreeView>(ex, "sTV1"); }
    public static ListView List(Explorer ex) { return Find<ListView>(ex, "sLV1"); }

    /// <summary>Presses a button; a dialog that no robot answers is closed after a while.</summary>
    public static void Click(Control parent, string button)
    {
        using (Answer())
            Find<Button>(parent, button).PerformClick();
    }

    /// <summary>Selects a folder of the tree by its path under Root, e.g. "docs\sub".</summary>
    public static void SelectFolder(Explorer ex, string path)
    {
        TreeNode node = Tree(ex).Nodes[0];
        foreach (string part in path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
        {
            node.Expand();
            node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
        }
        Tree(ex).SelectedNode = node;
        Application.DoEvents();
    }

    public static string[] Listed(Explorer ex)
    {
        return List(ex).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    }

    public static void SelectFiles(Explorer ex, params string[] names)
    {
        foreach (ListViewItem item in List(ex).Items)
            item.Selected = names.Contains(item.Text);
    }

    /// <summary>All the text a dialog shows: a message box's message, or its controls' texts.</summary>
    public static string TextOf(Control c)
    {
        FieldInfo msg = c.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        if (msg != null)
            return (string)msg.GetValue(c);
        return c.Text + "\n" + string.Join("\n", c.Controls.Cast<Control>().Select(TextOf));
    }

    /// <summary>A step that presses a button of the open dialog that shows text.</summary>
    public static Step Press(string button, string text, Action<Form> before = null)
    {
        return new Step(f => TextOf(f).Contains(text), f =>
        {
            before?.Invoke(f);
            AllControls(f).OfType<Button>().First(b => b.Text == button && b.Visible).PerformClick();
        });
    }

    static IEnumerable<Control> AllControls(Control c)
    {
        return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));
    }

    /// <summary>Types into the text box of the open dialog that shows text.</summary>
    public static Action<Form> Type(params string[] values)
    {
        return f =>
        {
            TextBox[] boxes = AllControls(f).OfType<TextBox>().Where(t => t.Visible).OrderBy(t => t.TabIndex).ToArray();
            for (int i = 0; i < values.Length; i++)
                boxes[i].Text = values[i];
        };
    }

    /// <summary>A step that picks a folder under $HOME in Mono's folder dialog.</summary>
    public static Step PickFolder(string path)
    {
        return new Step(f => f.Text == "Browse For Folder", f =>
        {
            TreeView tv = AllControls(f).OfType<TreeView>().First();
            TreeNode node = tv.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
            foreach (string part in path.Substring(Home.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
            }
            tv.SelectedNode = node;
            AllControls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
        });
    }

    /// <summary>A step that types a file name into Mono's open dialog and opens it.</summary>
    public static Step PickFile(string file)
    {
        return new Step(f => f.Text == "Open", f =>
        {
            AllControls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = file;
            AllControls(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
        });
    }

    public class Step
    {
        public readonly Func<Form, bool> Matches;
        public readonly Action<Form> Act;

        public Step(Func<Form, bool> matches, Action<Form> act)
        {
            Matches = matches;
            Act = act;
        }
    }

    public static Robot Answer(params Step[] steps)
    {
        return new Robot(steps);
    }

    /// <summary>
    /// Takes the steps in order, looking at the open dialogs ten times a second from within
    /// whatever message loop runs: the calls are posted, since Mono fires no WinForms timer again
    /// while its tick opens a dialog. A step is dequeued before it acts, so a dialog that its
    /// button opens is answered by the next step. A dialog still open after 30 seconds is closed,
    /// so that a test fails instead of hanging.
    /// </summary>
    public class Robot : IDisposable
    {
        private readonly Queue<Step> steps;
        private readonly Control marshal = new Control();
        private readonly System.Threading.Timer timer;
        private readonly DateTime deadline = DateTime.Now.AddSeconds(30);

        public Robot(Step[] steps)
        {
            this.steps = new Queue<Step>(steps);
            marshal.CreateControl();
            timer = new System.Threading.Timer(_ => { try { marshal.BeginInvoke((Action)Tick); } catch (Exception) { } }, null, 100, 100);
        }

        public bool Done { get { return steps.Count == 0; } }

        private void Tick()
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => !x.InvokeRequired && x.Visible && x.Modal);
            if (f == null)
                return;
            if (steps.Count > 0 && steps.Peek().Matches(f))
                steps.Dequeue().Act(f);
            else if (DateTime.Now > deadline)
                f.Close();
        }

        public void Dispose()
        {
            timer.Dispose();
            marshal.Dispose();
        }
    }
}
