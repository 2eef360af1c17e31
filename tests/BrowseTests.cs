/*
 * Builds zips in new folders, starts an Explorer on one, and checks what the window shows or
 * writes, with the window work passed to Ui.Run as a delegate. Where the program is expected to
 * raise a dialog, the expected button and message are given in a using block around the action.
 * Afterwards the test asserts Done, so a dialog that never appears fails the test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FenroTec;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

/// <summary>Jobs 1, 2, 14 and 15: opening, browsing, shell hand-offs and the error log.</summary>
public class BrowseTests
{
    [Fact]
    public void OpensTheZipGivenWithUAndAnotherFromTheOpenButton()
    {
        string dir = Ui.NewDir();
        // Only readme.txt is at the top level, so the tree root should hold docs and img, and the
        // list at Root should hold only readme.txt.
        string zip = Ui.MakeZip(dir, null, "readme.txt", "docs/a.txt", "img/c.txt");
        string other = Path.Combine(dir, "other.zip");
        // The second zip is renamed so its file name, other.zip, can be checked in the title.
        File.Move(Ui.MakeZip(Ui.NewDir(), null, "solo.txt", "music/m.txt"), other);
        Ui.Run(() =>
        {
            Explorer ex = Ui.Start("/u", zip);
            // The title carries only the zip's file name, not its path.
            Assert.Equal("SirUnzip (test.zip)", ex.Text);
            TreeNode root = Ui.Tree(ex).Nodes[0];
            Assert.Equal("Root", root.Text);
            // The child order of the tree is not fixed, so the names are sorted before comparing.
            Assert.Equal(new[] { "docs", "img" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
            Assert.Equal(new[] { "readme.txt" }, Ui.Listed(ex));

            using (Ui.Robot r = Ui.Answer(Ui.PickFile(other)))
            {
                Ui.Click(ex, "btOpenZip");
                Assert.True(r.Done);
            }
            Assert.Equal("SirUnzip (other.zip)", ex.Text);
            // Opening the other zip rebuilds the tree from scratch; none of the first zip's
            // folders remain.
            Assert.Equal(new[] { "music" }, Ui.Tree(ex).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "solo.txt" }, Ui.Listed(ex));
            Ui.Close(ex);
        });
    }

    [Fact]
    public void ListsTheSelectedFolderAndSortsByTheClickedColumn()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "docs/zz.txt", "docs/a.txt", "docs/mmmmmm.txt", "docs/sub/b.txt", "top.txt");
        string dated = Path.Combine(Ui.NewDir(), "dated.zip");
        using (ZipFile zf = new ZipFile(zip))
        using (ZipOutputStream zos = new ZipOutputStream(File.Create(dated)))
        {
            // Name, date and size orders all differ, and so does the order of the dates' text.
            foreach (ZipEntry e in zf)
            {
                // zz.txt gets 2023-02-01, a.txt gets 2024-11-05 and every other entry gets
                // 2025-10-09, so ordering by date gives zz, a, mmmmmm.
                e.DateTime = e.Name == "docs/zz.txt" ? new DateTime(2023, 2, 1) : e.Name == "docs/a.txt" ? new DateTime(2024, 11, 5) : new DateTime(2025, 10, 9);
                zos.PutNextEntry(new ZipEntry(e.Name) { DateTime = e.DateTime });
                zf.GetInputStream(e).CopyTo(zos);
            }
        }
        Ui.Run(() =>
        {
            Explorer ex = Ui.Start("/u", dated);
            Ui.SelectFolder(ex, "docs");
            ListView list = Ui.List(ex);
            Assert.Equal(new[] { "a.txt", "mmmmmm.txt", "zz.txt" }, Ui.Listed(ex).OrderBy(n => n));
            Assert.Equal("3 files", Ui.Find<Label>(ex, "lblFileNumber").Text);
            ListViewItem a = list.Items.Cast<ListViewItem>().First(i => i.Text == "a.txt");
            // Column 3 is the size: a.txt holds the 10 characters of "docs/a.txt", against 11 for
            // zz.txt and 15 for mmmmmm.txt.
            Assert.Equal("10", a.SubItems[3].Text);
            // Column 5 is the folder part of the entry name.
            Assert.Equal("docs", a.SubItems[5].Text);
            Assert.Equal(new[] { "sub" }, Ui.Tree(ex).SelectedNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Collecting another folder's names leaves the shown list and its count as they were.
            Assert.Equal(new[] { "docs\\sub\\b.txt" }, ((ShellListViewb)list).GetFiles("docs\\sub").Cast<string>());
            Assert.Equal(new[] { "a.txt", "mmmmmm.txt", "zz.txt" }, Ui.Listed(ex).OrderBy(n => n));
            Assert.Equal("3 files", Ui.Find<Label>(ex, "lblFileNumber").Text);

            // OnColumnClick is protected, so it is called by reflection to act as a header click.
            MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            columnClick.Invoke(list, new object[] { new ColumnClickEventArgs(3) });
            Assert.Equal(new[] { "a.txt", "zz.txt", "mmmmmm.txt" }, Ui.Listed(ex));
            // A second click on the same column reverses the order: 15, 11, 10 bytes.
            columnClick.Invoke(list, new object[] { new ColumnClickEventArgs(3) });
            Assert.Equal(new[] { "mmmmmm.txt", "zz.txt", "a.txt" }, Ui.Listed(ex));
            // A different column starts ascending, here by date (2023, 2024, 2025) rather than by
            // name or size.
            columnClick.Invoke(list, new object[] { new ColumnClickEventArgs(2) });
            Assert.Equal(new[] { "zz.txt", "a.txt", "mmmmmm.txt" }, Ui.Listed(ex));
            Ui.Close(ex);
        });
    }

    [Fact]
    public void APathWithoutUIsHandedToTheShellWhichFailsHereWithTheProgramsMessage()
    {
        string dir = Ui.NewDir();
        Ui.Run(() =>
        {
            using (Ui.Robot r = Ui.Answer(Ui.Press("OK", "Error trying to open " + dir)))
            {
                // Without /u the path goes to the shell, and autorun is set, so Main would not run
                // the window.
                Explorer ex = new Explorer(new[] { dir });
                Assert.True(ex.autorun);
                Assert.True(r.Done);
            }
        });
    }

    [Fact]
    public void AHandledErrorIsAppendedToErrDatBesideTheExecutable()
    {
        string bad = Path.Combine(Ui.NewDir(), "bad.zip");
        // A file with a .zip name but non-zip content makes opening it fail with the "Bad zip
        // file" message.
        File.WriteAllText(bad, "not a zip");
        // err.dat is expected in the folder of the running executable; its length is taken first
        // so only the new text is checked.
        string log = Path.Combine(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]), "err.dat");
        long before = File.Exists(log) ? new FileInfo(log).Length : 0;
        Ui.Run(() =>
        {
            using (Ui.Robot r = Ui.Answer(Ui.Press("OK", "Bad zip file: " + bad)))
            {
                Explorer ex = Ui.Start("/u", bad);
                Assert.True(r.Done);
                Ui.Close(ex);
            }
        });
        // If the log is not longer than before, the whole file is searched from position 0.
        string added = File.ReadAllText(log).Substring((int)(new FileInfo(log).Length > before ? before : 0));
        Assert.Contains("4-zf:", added);
    }

    [Fact]
    public void EveryFormOpensWithItsResources()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "top.txt");
        Ui.Run(() =>
        {
            // Each form is shown and closed in turn, which checks that it can load its icon.
            foreach (Form f in new Form[] { new FenroTec.Message("text"), new Registro(), new GetPassword(), new FrmAllways("Replace x") })
            {
                f.Show();
                Application.DoEvents();
                Assert.True(f.Visible);
                Assert.NotNull(f.Icon);
                f.Close();
            }
            Explorer ex = Ui.Start("/u", zip);
            // The first key of the list's small image list is expected to be lock.jpg.
            Assert.Equal("lock.jpg", Ui.List(ex).SmallImageList.Images.Keys[0]);

            string[] folderImages = null;
            using (Ui.Robot r = Ui.Answer(
                Ui.Press("Cancel", "not registered", f => folderImages = Ui.Find<TreeView>(Application.OpenForms.OfType<FrmUnzip>().Single(), "TV1")
                    .ImageList.Images.Keys.Cast<string>().ToArray()),
                Ui.Press("OK", "Nothing was done!")))
            {
                // Only the constructor is called; the dialogs and the "Nothing was done!" message
                // come from it alone.
                new FrmUnzip(new System.Collections.ArrayList { "top.txt" }, zip, "", false, 7, 1);
                Assert.True(r.Done);
            }
            Assert.Equal(new[] { "pastaF.ico", "PastaSel.ico" }, folderImages);
            Ui.Close(ex);
        });
    }
}
