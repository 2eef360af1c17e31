/*
 * Edits an opened zip through Explorer, adding, deleting and encrypting entries, and checks that
 * the file is untouched until btSave and holds the expected entries after it. A failed save must
 * leave both the file and the pending changes in place. Press raises protected Control events by
 * reflection, and With wraps an action that expects exactly one dialog step.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FenroTec;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

/// <summary>Jobs 9 to 11: adding, deleting and encrypting, pending until saved.</summary>
public class EditTests
{
    /// <summary>
    /// Calls a protected On… method by name, for example OnKeyDown with a KeyEventArgs, as if the
    /// event had fired. A name that is not found makes GetMethod return null, and Invoke then
    /// throws.
    /// </summary>
    static void Press(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    /// <summary>
    /// Asserts Done only after the action returns, so the expected step must have been used during
    /// it.
    /// </summary>
    static void With(Ui.Step step, Action action)
    {
        using (Ui.Robot r = Ui.Answer(step))
        {
            action();
            Assert.True(r.Done);
        }
    }

    [Fact]
    public void AddedFilesAndFoldersStayPendingUntilSavedUnderTheirEntryNames()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "docs/a.txt", "top.txt");
        string file = Path.Combine(Ui.NewDir(), "new.txt");
        File.WriteAllText(file, "new");
        // This folder is deleted in the finally block whatever the outcome.
        string home = Ui.NewHomeDir();
        try
        {
            string src = Path.Combine(home, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            // The empty folder e is expected to become a directory entry, such as docs/src/e/.
            Directory.CreateDirectory(Path.Combine(src, "e"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "A");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "B");
            Ui.Run(() =>
            {
                Explorer ex = Ui.Start("/u", zip);
                Ui.SelectFolder(ex, "docs");
                // A file added while docs is selected is expected as docs/new.txt.
                With(Ui.PickFile(file), () => Ui.Click(ex, "btAddFile"));
                // The tree is rebuilt after an add, with no folder selected.
                Ui.SelectFolder(ex, "docs");
                // With docs selected, only the folder's own name is kept, giving docs/src/....
                With(Ui.PickFolder(src), () => Ui.Click(ex, "btAddFolder"));
                // The empty path selects Root.
                Ui.SelectFolder(ex, "");
                With(Ui.PickFolder(src), () => Ui.Click(ex, "btAddFolder"));
                Assert.True(Ui.Find<Button>(ex, "btSave").Enabled);
                // Nothing is written yet, though btSave is enabled.
                Assert.Equal(new[] { "docs/a.txt", "top.txt" }, Ui.Entries(zip));

                Ui.Click(ex, "btSave");
                Assert.False(Ui.Find<Button>(ex, "btSave").Enabled);
                // At Root a folder keeps its full path without the root.
                string full = src.Substring(Path.GetPathRoot(src).Length) + "/";
                Assert.Equal(new[] { "docs/a.txt", "docs/new.txt", "docs/src/a.txt", "docs/src/e/", "docs/src/sub/b.txt",
                    full + "a.txt", full + "e/", full + "sub/b.txt", "top.txt" }.OrderBy(n => n), Ui.Entries(zip));
                // After saving, the tree includes the nested folders from the new entries.
                Ui.SelectFolder(ex, "docs\\src\\sub");
                Assert.Equal(new[] { "b.txt" }, Ui.Listed(ex));
                Ui.Close(ex);
            });
        }
        finally
        {
            Directory.Delete(home, true);
        }
    }

    [Fact]
    public void DeletedFilesAndFoldersAreGoneAfterSavingAndDelAsksFirst()
    {
        // img/ and img/sub/ are explicit directory entries, which the folder delete must also
        // remove.
        string zip = Ui.MakeZip(Ui.NewDir(), null, "docs/a.txt", "docs/b.txt", "docs/c.txt", "img/", "img/c.txt", "img/sub/", "img/sub/d.txt", "top.txt");
        Ui.Run(() =>
        {
            Explorer ex = Ui.Start("/u", zip);
            Ui.SelectFolder(ex, "docs");
            Ui.SelectFiles(ex, "a.txt");
            // The delete button removes the file without asking; only the Del key asks first.
            Ui.Click(ex, "btDeleteFile");
            Assert.Equal(new[] { "b.txt", "c.txt" }, Ui.Listed(ex).OrderBy(n => n));

            Ui.SelectFiles(ex, "b.txt");
            // Answering No keeps b.txt in the list.
            With(Ui.Press("No", "Delete 1 items?"), () => Press(Ui.List(ex), "OnKeyDown", new KeyEventArgs(Keys.Delete)));
            Assert.Equal(new[] { "b.txt", "c.txt" }, Ui.Listed(ex).OrderBy(n => n));
            // The file is selected again before the second Del.
            Ui.SelectFiles(ex, "b.txt");
            With(Ui.Press("Yes", "Delete 1 items?"), () => Press(Ui.List(ex), "OnKeyDown", new KeyEventArgs(Keys.Delete)));
            Assert.Equal(new[] { "c.txt" }, Ui.Listed(ex));

            Ui.SelectFolder(ex, "img");
            // Deleting img removes it and everything under it, both files and directory entries.
            Ui.Click(ex, "btDeleteFolder");
            // The deletions stay pending until btSave.
            Assert.Equal(new[] { "docs/a.txt", "docs/b.txt", "docs/c.txt", "img/", "img/c.txt", "img/sub/", "img/sub/d.txt", "top.txt" }, Ui.Entries(zip));
            Ui.Click(ex, "btSave");
            Assert.Equal(new[] { "docs/c.txt", "top.txt" }, Ui.Entries(zip));
            // After saving, img is gone from the tree.
            Assert.Equal(new[] { "docs" }, Ui.Tree(ex).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Ui.Close(ex);
        });
    }

    [Fact]
    public void EncryptSavesEveryEntryWithThePasswordTypedTwiceAndItRestoresWithIt()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "docs/a.txt", "top.txt");
        string dest = Ui.NewHomeDir();
        try
        {
            Ui.Run(() =>
            {
                Explorer ex = Ui.Start("/u", zip);
                // With both boxes cleared, the restore is expected to write docs/a.txt under its
                // folder in the destination.
                Ui.Find<CheckBox>(ex, "chkOpen").Checked = false;
                Ui.Find<CheckBox>(ex, "chkMnimizePath").Checked = false;
                using (Ui.Robot r = Ui.Answer(
                    Ui.Press("OK", "Password", Ui.Type("pw", "px")),
                    Ui.Press("OK", "The passwords are not the same"),
                    Ui.Press("OK", "Password", Ui.Type("pw", "pw"))))
                {
                    // The mismatched pair pw/px brings the error, then a second prompt with a
                    // matching pair; Done proves all three steps happened.
                    Press(Ui.Find<CheckBox>(ex, "chkEncriptar"), "OnClick", EventArgs.Empty);
                    Assert.True(r.Done);
                }
                Ui.Click(ex, "btSave");
                // Every entry is expected to be encrypted, including those already in the zip
                // before the save.
                using (ZipFile zf = new ZipFile(zip))
                    Assert.All(zf.Cast<ZipEntry>(), e => Assert.True(e.IsCrypted, e.Name));

                // The restore expects the unregistered notice, a destination folder, and the
                // password typed once.
                using (Ui.Robot r = Ui.Answer(
                    Ui.Press("OK", "not registered"),
                    Ui.PickFolder(dest),
                    Ui.Press("OK", "Password", Ui.Type("pw"))))
                {
                    Ui.Click(ex, "btRestoreFolder");
                    Assert.True(r.Done);
                }
                // Each restored file is expected to contain its own entry name.
                Assert.Equal("docs/a.txt", File.ReadAllText(Path.Combine(dest, "docs", "a.txt")));
                Assert.Equal("top.txt", File.ReadAllText(Path.Combine(dest, "top.txt")));
                Ui.Close(ex);
            });
        }
        finally
        {
            Directory.Delete(dest, true);
        }
    }

    [Fact]
    public void AFailedSaveLeavesTheZipAsItWasAndTheChangesPending()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "top.txt");
        string file = Path.Combine(Ui.NewDir(), "gone.txt");
        File.WriteAllText(file, "soon gone");
        Ui.Run(() =>
        {
            Explorer ex = Ui.Start("/u", zip);
            With(Ui.PickFile(file), () => Ui.Click(ex, "btAddFile"));
            // The source is deleted after being queued, so the save fails while reading it.
            File.Delete(file);
            With(Ui.Press("OK", "There was errors saving to " + zip), () => Ui.Click(ex, "btSave"));
            // The zip is expected to keep only top.txt, and btSave stays enabled, so the add is
            // still pending.
            Assert.Equal(new[] { "top.txt" }, Ui.Entries(zip));
            Assert.True(Ui.Find<Button>(ex, "btSave").Enabled);

            // A restore that saves first stops when the save fails, and the changes stay.
            Ui.SelectFolder(ex, "");
            // The restore asks to save first; Yes leads to the same failure, and the restore stops
            // there.
            using (Ui.Robot r = Ui.Answer(Ui.Press("Yes", "Save zip file?"), Ui.Press("OK", "There was errors saving to " + zip)))
            {
                Ui.Click(ex, "btRestoreFolder");
                Assert.True(r.Done);
            }
            Ui.SelectFolder(ex, "");
            // gone.txt is still listed as a pending addition beside top.txt.
            Assert.Equal(new[] { "gone.txt", "top.txt" }, Ui.Listed(ex).OrderBy(n => n));
            // Closing with changes pending asks to save; No closes without writing.
            With(Ui.Press("No", "Save zip file?"), () => ex.Close());
        });
    }
}
