/*
 * Drives the Explorer window through Ui. Each restore clicks a button while a Robot answers queued
 * dialogs in order: the "not registered" notice, the folder picker, then the dialogs each test
 * expects. MakeZip writes each entry's own name as its content, so reading a restored file shows
 * which entry landed there. Some tests use the three-argument command line, which restores inside
 * the constructor and sets autorun without the window being shown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FenroTec;
using Microsoft.Win32;
using Xunit;

/// <summary>Jobs 3 to 8, 12 and 13: restoring, its dialogs and outcomes, settings and the notice.</summary>
public class RestoreTests
{
    /// <summary>
    /// Press matches by substring, so any dialog whose text contains this counts as the notice.
    /// </summary>
    const string Notice = "not registered";

    /// <summary>
    /// The path parts are joined under dir, e.g. Read(dest, "docs", "a.txt") reads dest/docs/a.txt.
    /// </summary>
    static string Read(string dir, params string[] path)
    {
        return File.ReadAllText(Path.Combine(dir, Path.Combine(path)));
    }

    /// <summary>Restores from the window, confirming the notice and picking dest, then the steps.</summary>
    static void Restore(Explorer ex, string button, string dest, params Ui.Step[] then)
    {
        // The robot dequeues only the step at the head, so the order must be notice, then picker,
        // then the extras. A dialog that comes out of order stays unmatched until the 30-second
        // deadline closes it.
        Ui.Step[] steps = new Ui.Step[then.Length + 2];
        steps[0] = Ui.Press("OK", Notice);
        steps[1] = Ui.PickFolder(dest);
        then.CopyTo(steps, 2);
        using (Ui.Robot r = Ui.Answer(steps))
        {
            Ui.Click(ex, button);
            // Done is true only when every queued step has been consumed.
            Assert.True(r.Done);
        }
    }

    /// <summary>Starts on zip with Open unticked, as the settings left by another run may differ.</summary>
    static Explorer Start(string zip, bool minimizePath = false)
    {
        // With "/u" and only a zip, Ui.Start shows the window and pumps until the tree is filled
        // and the wait cursor is gone.
        Explorer ex = Ui.Start("/u", zip);
        Ui.Find<CheckBox>(ex, "chkOpen").Checked = false;
        Ui.Find<CheckBox>(ex, "chkMnimizePath").Checked = minimizePath;
        return ex;
    }

    static void InHome(Action<string> test)
    {
        // PickFolder reaches folders only through "Personal", so the destination must lie under
        // $HOME. The finally below removes it even when the test fails.
        string dest = Ui.NewHomeDir();
        try { test(dest); }
        finally { Directory.Delete(dest, true); }
    }

    [Fact]
    public void RestoresTheSelectedFilesUnderTheChosenFolderWithOrWithoutTheirPath()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "docs/a.txt", "docs/b.txt", "docs/sub/c.txt", "top.txt");
        InHome(dest => Ui.Run(() =>
        {
            Explorer ex = Start(zip);
            Ui.SelectFolder(ex, "docs");
            Ui.SelectFiles(ex, "a.txt");
            Restore(ex, "btRestoreFile", dest);
            // The content "docs/a.txt" shows the entry kept its path under dest.
            Assert.Equal("docs/a.txt", Read(dest, "docs", "a.txt"));
            Assert.False(File.Exists(Path.Combine(dest, "docs", "b.txt")));

            // With the path minimized, b.txt lands directly in dest, without the docs folder.
            Ui.Find<CheckBox>(ex, "chkMnimizePath").Checked = true;
            Ui.SelectFiles(ex, "b.txt");
            Restore(ex, "btRestoreFile", dest);
            Assert.Equal("docs/b.txt", Read(dest, "b.txt"));
            Ui.Close(ex);
        }));
    }

    [Fact]
    public void RestoresEveryFileBelowTheSelectedFolderAndUnderRootTheWholeArchive()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "docs/a.txt", "docs/sub/c.txt", "img/i.txt", "top.txt");
        InHome(dest => Ui.Run(() =>
        {
            Explorer ex = Start(zip);
            Ui.SelectFolder(ex, "docs");
            Restore(ex, "btRestoreFolder", dest);
            Assert.Equal("docs/sub/c.txt", Read(dest, "docs", "sub", "c.txt"));
            Assert.True(File.Exists(Path.Combine(dest, "docs", "a.txt")));
            // top.txt lies outside the selected folder, so it stays out.
            Assert.False(File.Exists(Path.Combine(dest, "top.txt")));

            // The whole archive goes into a fresh subfolder, so files restored earlier cause no
            // replace prompts.
            string all = Directory.CreateDirectory(Path.Combine(dest, "all")).FullName;
            // An empty path splits into no parts, so Root, Nodes[0], stays selected.
            Ui.SelectFolder(ex, "");
            Restore(ex, "btRestoreFolder", all);
            Assert.Equal("top.txt", Read(all, "top.txt"));
            Assert.Equal("img/i.txt", Read(all, "img", "i.txt"));
            Assert.Equal("docs/sub/c.txt", Read(all, "docs", "sub", "c.txt"));
            Ui.Close(ex);
        }));
    }

    [Fact]
    public void TheCommandLineRestoresTheWholeArchiveWithoutAWindow()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "top.txt", "docs/a.txt", "docs/sub/c.txt", "empty/");
        string dest = Ui.NewDir();
        Ui.Run(() =>
        {
            using (Ui.Robot r = Ui.Answer(Ui.Press("OK", Notice)))
            {
                // With /u, the zip and a destination, the constructor restores everything. The
                // notice is the only dialog it shows.
                Explorer ex = new Explorer(new[] { "/u", zip, dest });
                Assert.True(ex.autorun);
                Assert.True(r.Done);
            }
        });
        Assert.Equal("top.txt", Read(dest, "top.txt"));
        Assert.Equal("docs/sub/c.txt", Read(dest, "docs", "sub", "c.txt"));
        // The "empty/" folder entry still creates its directory.
        Assert.True(Directory.Exists(Path.Combine(dest, "empty")));
    }

    [Fact]
    public void AWrongPasswordOffersRetryAndTheAcceptedOneOpensTheNextEntryToo()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), "secret", "docs/a.txt", "docs/b.txt", "docs/c.txt");
        InHome(dest => Ui.Run(() =>
        {
            // The selected entries follow an encrypted one that is not restored.
            Explorer ex = Start(zip);
            Ui.SelectFolder(ex, "docs");
            Ui.SelectFiles(ex, "b.txt", "c.txt");
            // Only one correct password is queued. c.txt being restored as well shows the accepted
            // password carries on to the next entry without a second prompt.
            Restore(ex, "btRestoreFile", dest,
                Ui.Press("OK", "Password", Ui.Type("wrong")),
                Ui.Press("Retry", "Wrong password"),
                Ui.Press("OK", "Password", Ui.Type("secret")));
            Assert.Equal("docs/b.txt", Read(dest, "docs", "b.txt"));
            Assert.Equal("docs/c.txt", Read(dest, "docs", "c.txt"));
            Assert.False(File.Exists(Path.Combine(dest, "docs", "a.txt")));

            // Cancel in the prompt stops the restore.
            Directory.Delete(Path.Combine(dest, "docs"), true);
            Explorer again = Start(zip);
            Ui.SelectFolder(again, "docs");
            // The folder restore meets a.txt first. Cancel there leads to the problems question,
            // and Yes shows the error list naming a.txt.
            Restore(again, "btRestoreFolder", dest,
                Ui.Press("Cancel", "Password"),
                Ui.Press("Yes", "There were some problems"),
                Ui.Press("OK", "Error restoring: docs/a.txt"));
            // b.txt is absent, so the cancel ended the whole run and did more than skip one entry.
            Assert.False(File.Exists(Path.Combine(dest, "docs", "b.txt")));
            Ui.Close(again);
            Ui.Close(ex);
        }));
    }

    [Fact]
    public void ReplaceNoKeepsTheOldFileAndAlwaysReplacesTheRestWithoutAsking()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "docs/a.txt", "docs/b.txt", "docs/c.txt");
        InHome(dest => Ui.Run(() =>
        {
            Directory.CreateDirectory(Path.Combine(dest, "docs"));
            foreach (string name in new[] { "a.txt", "b.txt", "c.txt" })
                File.WriteAllText(Path.Combine(dest, "docs", name), "old");
            Explorer ex = Start(zip);
            Ui.SelectFolder(ex, "docs");
            // The prompts name the path with backslashes. No step is queued for c.txt, so its
            // replacement without a prompt follows from "Always".
            Restore(ex, "btRestoreFolder", dest,
                Ui.Press("No", "Replace " + dest + "\\docs\\a.txt"),
                Ui.Press("Always", "Replace " + dest + "\\docs\\b.txt"));
            Assert.Equal("old", Read(dest, "docs", "a.txt"));
            Assert.Equal("docs/b.txt", Read(dest, "docs", "b.txt"));
            Assert.Equal("docs/c.txt", Read(dest, "docs", "c.txt"));
            Ui.Close(ex);
        }));
    }

    [Fact]
    public void FailedEntriesAreListedAndARunThatRestoresNothingSaysSo()
    {
        // The file name part is 270 x's plus ".txt", 274 characters.
        string longName = "docs/" + new string('x', 270) + ".txt";
        // "../evil.txt" points outside the destination; the check below looks for it in dest's
        // parent.
        string zip = Ui.MakeZip(Ui.NewDir(), null, "docs/ok.txt", "../evil.txt", longName);
        string dest = Path.Combine(Ui.NewDir(), "out");
        string errors = null;
        Ui.Run(() =>
        {
            using (Ui.Robot r = Ui.Answer(
                Ui.Press("OK", Notice),
                Ui.Press("OK", "has a name too long to be restored here."),
                Ui.Press("Yes", "There were some problems"),
                Ui.Press("OK", "Error restoring", f => errors = Ui.TextOf(f))))
            {
                new Explorer(new[] { "/u", zip, dest });
                Assert.True(r.Done);
            }
        });
        Assert.Equal("docs/ok.txt", Read(dest, "docs", "ok.txt"));
        Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(dest), "evil.txt")));
        Assert.Contains("Error restoring: ../evil.txt", errors);
        Assert.Contains("Error restoring: " + longName, errors);
        // ok.txt restored fine, so it must not appear among the errors.
        Assert.DoesNotContain("ok.txt", errors);

        Ui.Run(() =>
        {
            Explorer ex = Start(zip);
            Ui.SelectFolder(ex, "docs");
            Ui.SelectFiles(ex, "ok.txt");
            // Cancelling the folder picker ends in "Nothing was done!" and restores nothing.
            using (Ui.Robot r = Ui.Answer(
                Ui.Press("OK", Notice),
                Ui.Press("Cancel", "Browse For Folder"),
                Ui.Press("OK", "Nothing was done!")))
            {
                Ui.Click(ex, "btRestoreFile");
                Assert.True(r.Done);
            }
            Ui.Close(ex);
        });
    }

    [Fact]
    public void MinimizePathAndOpenAreRememberedAndTheHintShowsOnce()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "top.txt");
        // Deleting the settings key brings back first-run defaults. false keeps a missing key from
        // throwing.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\FenroTec", false);
        Ui.Run(() =>
        {
            Explorer ex;
            // The right-button hint shows on the first start. On the second start, after settings
            // are saved, it does not, so hint.Done stays false.
            using (Ui.Robot hint = Ui.Answer(Ui.Press("OK", "You can use the right mouse button")))
            {
                ex = Ui.Start("/u", zip);
                Assert.True(hint.Done);
            }
            Assert.False(Ui.Find<CheckBox>(ex, "chkMnimizePath").Checked);
            Assert.True(Ui.Find<CheckBox>(ex, "chkOpen").Checked);
            Ui.Find<CheckBox>(ex, "chkMnimizePath").Checked = true;
            Ui.Find<CheckBox>(ex, "chkOpen").Checked = false;
            Ui.Close(ex);

            using (Ui.Robot hint = Ui.Answer(Ui.Press("OK", "You can use the right mouse button")))
            {
                ex = Ui.Start("/u", zip);
                Assert.False(hint.Done);
            }
            Assert.True(Ui.Find<CheckBox>(ex, "chkMnimizePath").Checked);
            Assert.False(Ui.Find<CheckBox>(ex, "chkOpen").Checked);
            Ui.Close(ex);
        });
    }

    [Fact]
    public void TheNoticeLeadsToRegistrationAndItsCancelRestoresNothing()
    {
        string zip = Ui.MakeZip(Ui.NewDir(), null, "top.txt");
        Ui.Run(() =>
        {
            Explorer ex = Start(zip);
            Ui.SelectFiles(ex, "top.txt");
            using (Ui.Robot r = Ui.Answer(
                Ui.Press("Register", Notice),
                Ui.Press("OK", "Registration Code", Ui.Type("Some One", "ABCD-EFGH")),
                Ui.Press("OK", "Invalid code..."),
                Ui.Press("Cancel", Notice),
                Ui.Press("OK", "Nothing was done!")))
            {
                Ui.Click(ex, "btRestoreFile");
                Assert.True(r.Done);
            }
            // After the invalid code the title is still "SirUnzip (test.zip)", the test archive's
            // name.
            Assert.Equal("SirUnzip (test.zip)", ex.Text);
            Ui.Close(ex);
        });
    }
}
