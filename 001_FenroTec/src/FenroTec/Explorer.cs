/*
 * Lets the user browse an archive's entries in a tree of folders and a list of files, stage
 * additions and deletions, and extract selected files or folders. The static zipFileList holds the
 * loaded entries and the staged edits. Each edit enables Save and sets dataChange. SaveZipFile
 * hands the staged edits to DoZip, then reloads the list from disk and rebuilds both views at the
 * root. When command-line arguments are fully handled, the constructor does that work and returns
 * before any control is created, setting autorun; otherwise Restore_Shown loads the archive and
 * DoShow fills the views.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace FenroTec
{
    public partial class Explorer : Form
    {
        private const int LIMITE_REPRESENTANTES = 7;
        public const string ZIP = "zip";
        /// <summary>
        /// Shared by every instance and replaced whenever an archive is loaded or reloaded after a
        /// save; staged additions and deletions live here until SaveZipFile writes them.
        /// </summary>
        internal static ZipFileList zipFileList;
        /// <summary>
        /// True after a content edit and false after a save; chkEncriptar_Click uses it to decide
        /// whether Save stays enabled once a password is withdrawn, because setting a password
        /// alone also enables Save.
        /// </summary>
        private bool dataChange = false;
        public bool autorun = false;
        internal static bool showVersions = false;
        /// <summary>
        /// Indices into sLV1's columns in the order the designer adds them (Name 0, lock icon 1,
        /// Changed 2, Size 3, Ratio 4, Path 5, Full Path 6), so COL_DATA, COL_TAM and COL_TAXA
        /// point at Changed, Size and Ratio.
        /// </summary>
        public static int COL_DATA = 2;
        public static int COL_TAM = 3;
        public static int COL_TAXA = 4;
        public static DateTime DATA_NULL = new DateTime(0);
        /// <summary>
        /// Stays empty unless the arguments or a file dialog supply a path; Restore_Shown treats a
        /// path that does not exist as "ask the user".
        /// </summary>
        private string zipFile = "";
        /// <summary>
        /// An empty string means no encryption; SaveZipFile sets EncriptAll only when this is
        /// non-empty.
        /// </summary>
        private string password = "";
        public Explorer(string[] args)
        {
            try
            {
                Config.LeDados(this, qualAplic.unzip);
                // When the arguments were fully handled, InitializeComponent is skipped, so every
                // control field stays null; autorun records that no window work remains.
                if (AutoExecute(args))
                {
                    autorun = true;
                    return;
                }
                InitializeComponent();
                if (!Config.registro.Registrado())
                {
                    Text = "PeldevioUnzip (Unregistered)";
                }
                DoubleBuffered = true;
                // Links the tree to the list and gives the list the label and the two file buttons
                // it updates; the zipFile passed here is the path known at construction, which is
                // empty unless the arguments set one.
                sTV1.ListView = sLV1;
                sTV1.Habilitado = true;
                sTV1.zipFile = zipFile;
                sLV1.lblFileNumber = lblFileNumber;
                sLV1.zipFile = zipFile;
                sLV1.btDelete = btDeleteFile;
                sLV1.btRestore = btRestoreFile;
                // Restores the checkbox choices saved by Restore_FormClosing.
                chkMnimizePath.Checked = Config.minimizePathUnZip;
                chkOpen.Checked = Config.openFolder;
            }
            catch (Exception e)
            {
                Util.TrataErro(e.ToString());
            }
        }
        /// <summary>
        /// Returns true only when nothing is left for the window to do. With no arguments it
        /// returns false. A first argument not starting with "/u" is treated as a path split on
        /// spaces and handed to the shell. With "/u" and three arguments naming an existing
        /// archive, the whole archive is extracted to the third argument. With "/u" and two
        /// arguments, zipFile is set but false is returned, so the window opens that archive.
        /// </summary>
        private bool AutoExecute(string[] args)
        {
            try
            {
                if (args.Length == 0)//show regular explorer
                {
                    return false;
                }
                if (!args[0].StartsWith("/u"))//send from shell option explore
                {
                    zipFile = "";
                    int i;
                    for (i = 0; i < args.Length; i++)
                    {
                        // Rejoins a path the shell split on spaces; for example args {"C:\My",
                        // "Files.zip"} becomes "C:\My Files.zip " before Util.GetValidPath.
                        zipFile += args[i] + " ";
                    }

                    zipFile = Util.GetValidPath(zipFile);
                    if (zipFile != "")
                    {
                        // Path.GetFullPath throws on an empty string, so it only runs when a path
                        // survived validation.
                        zipFile = Path.GetFullPath(zipFile);
                    }

                    // Returns true even when the launch fails, because Explore reports failures
                    // itself and never rethrows.
                    Explore(zipFile);
                    return true;
                }
                if (args.Length != 3 && args.Length != 2)
                {
                    return false;
                }
                zipFile = Util.GetValidPath(args[1]);//from shell extension
                if (zipFile != "" && File.Exists(zipFile) && args.Length == 3)//restore full
                {
                    // The list must exist before GoRestoreFolder, which reads the whole archive's
                    // size and entry count from it when dir is empty.
                    zipFileList = new ZipFileList(zipFile);
                    // Calls the four-argument overload directly because no controls exist here;
                    // dir "" selects the whole archive and the third argument is the destination.
                    GoRestoreFolder("", false, "", Util.GetValidPath(args[2]));
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Util.TrataErro("1-RT:" + e.ToString());
                return false;
            }
        }
        /// <summary>
        /// Asks the Windows shell to open the path with its "explore" verb; any failure to start is
        /// shown in a message box and swallowed.
        /// </summary>
        private void Explore(string zipFile)
        {
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.Verb = "explore";
                p.StartInfo.FileName = zipFile;
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                p.Start();
            }
            catch
            {
                MessageBox.Show("Error trying to open " + zipFile);
            }
        }
        /// <summary>
        /// Runs when the window first appears. A missing or empty zipFile prompts for an archive,
        /// and cancelling the dialog closes the form before anything is loaded.
        /// </summary>
        private void Restore_Shown(object sender, EventArgs e)
        {
            try
            {
                if (!File.Exists(zipFile))
                {
                    openFileDialog1.Filter = "Zip File|*.zip";
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        zipFile = openFileDialog1.FileName;
                    }
                    else
                    {
                        Close();
                        return;
                    }
                }
                Text = "SirUnzip (" + Path.GetFileName(zipFile) + ")";
                zipFileList = new ZipFileList(zipFile);
                DoShow();
            }
            catch (Exception ex)
            {
                Util.TrataErro("79-RT:" + ex.ToString());
            }
        }
        private void DoShow()
        {
            this.UseWaitCursor = true;
            try
            {
                if (!File.Exists(zipFile))
                {
                    MessageBox.Show(Messages.Msg128 + zipFile);
                    return;
                }
                // Points the list at the archive root before SetViewMode rebuilds both views.
                sLV1.Folder = "\\";
                SetViewMode();
                // Relies on SetViewMode having filled the tree through UpdateTree.
                sTV1.SelectedNode = sTV1.Nodes[0];
                // Lets pending paint and selection messages run so the views are drawn before the
                // hint box appears.
                Application.DoEvents();
                if (Config.hintUseRightButton)
                {
                    MessageBox.Show("You can use the right mouse button");
                    // Clearing the flag keeps the hint to a single showing while it stays false.
                    Config.hintUseRightButton = false;
                }
            }
            catch (Exception e)
            {
                Util.TrataErro("2-RT:" + e.ToString());
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }
        private void Restore_Paint(object sender, PaintEventArgs e)
        {
            Util.Gradiente(e, this.Width, this.Height, true);
        }
        private void btRestoreFile_Click(object sender, EventArgs e)
        {
            // Passes false, so this button never opens the destination folder; the list's context
            // menu follows chkOpen and a double-click always opens it.
            RestoreFile(false);
        }
        /// <summary>
        /// Returns true when nothing is pending or after a save, false when the user declines or
        /// the save fails.
        /// Restores read the archive file on disk, so unsaved edits would be missing from them.
        /// Callers abort on false.
        /// </summary>
        private bool SaveToUpdate(bool updateList)
        {
            try
            {
                if (btSave.Enabled)
                {
                    if (MessageBox.Show("Save zip file?", Messages.Msg1, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SaveZipFile();
                        // A failed save leaves Save enabled and the changes pending; nothing is restored.
                        if (btSave.Enabled)
                        {
                            return false;
                        }
                        zipFileList = new ZipFileList(zipFile);
                        UpdateTree();
                        sTV1.SelectedNode = sTV1.Nodes[0];
                        // RestoreFolder passes true and RestoreFile passes false.
                        if (updateList)
                        {
                            sLV1.Atualiza(sTV1.SelectedNode);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Util.TrataErro("81-RT:" + e.ToString());
                return false;
            }
        }
        private void atualizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                sLV1.Atualiza(sTV1.SelectedNode);
            }
            catch (Exception ex)
            {
                Util.TrataErro("10-RT:" + ex.ToString());
            }
        }
        private void excluirToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DeleteFL();
        }
        /// <summary>
        /// Shared by the list's Delete key, its context-menu Delete and the minus button; the
        /// selected entries are removed through the list control, and the archive on disk is
        /// unchanged until Save.
        /// </summary>
        private void DeleteFL()
        {
            try
            {
                sLV1.ExcluirSelecionados();
                sLV1.Atualiza(sTV1.SelectedNode);
                btSave.Enabled = true;
                dataChange = true;
            }
            catch (Exception e)
            {
                Util.TrataErro("13-RT:" + e.ToString());
            }
        }
        private void atualizaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateTree();
        }
        /// <summary>
        /// The selected node's path is captured before sTV1.Atualiza rebuilds the nodes, because
        /// the old node objects are gone afterwards; the root is renamed "Root" and expanded, then
        /// ExpandPath reopens the folders leading to the previous selection.
        /// </summary>
        private void UpdateTree()
        {
            try
            {
                TreeNode nó;
                nó = sTV1.SelectedNode;
                string dir = "";
                if (nó != null)
                {
                    dir = Util.SemBarra(Util.FindTreePath(nó));
                }
                sTV1.Atualiza();
                if (sTV1.Nodes[0] != null)
                {
                    sTV1.Nodes[0].Text = "Root";
                    sTV1.Nodes[0].Expand();
                }
                if (dir != "")
                {
                    ExpandPath(dir, sTV1, sTV1.Nodes[0]);
                }
            }
            catch (Exception er)
            {
                Util.TrataErro("16-RT:" + er.ToString());
            }
        }
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Deletes the folder selected in the tree; F1 opens the help page.
                DeleteFolder();
            }
            if (e.KeyCode == Keys.F1)
            {
                Util.GoToSite("/Product.php#Explore");
            }
        }
        /// <summary>
        /// Walks from the deepest folder name up to the root by recursion, then expands each parent
        /// on the way back down. For "Root\docs\img" it recurses on "Root\docs" and then "Root",
        /// which matches the root's text and returns it; it then finds child "docs", expands Root,
        /// finds "img" and expands docs. Returns the last node found, or null when any step is
        /// missing.
        /// </summary>
        private TreeNode ExpandPath(string dir, TreeView tv, TreeNode nó)
        {
            try
            {
                if (dir == tv.Nodes[0].Text)
                {
                    return tv.Nodes[0];
                }
                string le, dirant;
                le = Path.GetFileName(dir);
                // Path.GetFileName returns "" when dir ends with a separator, so the whole string
                // is used as the child name.
                if (le == "")
                {
                    le = dir;
                }
                dirant = Path.GetDirectoryName(dir);

                TreeNode oNó;
                oNó = ExpandPath(dirant, tv, nó);
                if (oNó == null)
                {
                    return null;
                }
                TreeNode tn;
                tn = Util.AchaNoFilho(le, oNó);
                oNó.Expand();
                return tn;
                
            }
            catch (Exception e)
            {
                Util.TrataErro("19-RT:" + e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Stops both views, offers to save pending edits and stores the checkbox choices; the
        /// close is never cancelled, since the prompt only offers Yes or No.
        /// </summary>
        private void Restore_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                sLV1.Pare();
                sTV1.Pare();
                SaveOrNot();
                Config.minimizePathUnZip = chkMnimizePath.Checked;
                Config.openFolder = chkOpen.Checked;
                Config.Save(this, qualAplic.unzip);
            }
            catch (Exception er)
            {
                Util.TrataErro("20-RT:" + er.ToString());
            }
        }
        private void chkFull_Click(object sender, EventArgs e)
        {
            try
            {
                SetViewMode();
            }
            catch (Exception er)
            {
                Util.TrataErro("71-RT:" + er.ToString());
            }
        }
        /// <summary>
        /// Captures the selected folder before sTV1.Clear, because after clearing there is no
        /// selection for UpdateTree to capture; the tree is then rebuilt and expanded back to that
        /// folder.
        /// </summary>
        private void SetViewMode()
        {
            try
            {
                TreeNode nó = sTV1.SelectedNode;
                string dir = "";
                if (nó != null)
                {
                    dir = Util.SemBarra(Util.FindTreePath(nó));
                }

                sLV1.Atualiza(sTV1.SelectedNode);
                sTV1.Clear();
                UpdateTree();
                if (dir != "")
                {
                    ExpandPath(dir, sTV1, sTV1.Nodes[0]);
                }
            }
            catch (Exception e)
            {
                Util.TrataErro("18-RT:" + e.ToString());
            }
        }
        private void treeView1_MouseMove(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Restore and Delete need a selected item, while Add stays enabled so files can be added
        /// to an empty folder.
        /// </summary>
        private void contextLV_Opening(object sender, CancelEventArgs e)
        {
            int s = sLV1.SelectedItems.Count;
            bool b = sLV1.SelectedItems.Count > 0;
            descompactarToolStripMenuItem1.Enabled = b;
            excluirToolStripMenuItem1.Enabled = b;
        }
        private void shellListView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Skips the delete when the list control has already handled the key.
            if (e.KeyCode == Keys.Delete && !e.Handled)
            {
                DeleteFL();
            }
            if (e.KeyCode == Keys.F1)
            {
                Util.GoToSite("/Product.php#Explore");
            }
        }
        private void addFile_Click(object sender, EventArgs e)
        {
            // The selected tree folder is the destination; without one nothing is added.
            TreeNode nó = sTV1.SelectedNode;
            if (nó == null)
            {
                MessageBox.Show("Select a destination folder");
                return;
            }
            string dir;
            dir = dir = FolderData.GetDir(nó);
            AddFile(dir);
        }
        private void AddFile(string dir)
        {
            try
            {
                // The dialog is shared with the zip-only prompts, so its filter is cleared to
                // allow any file.
                openFileDialog1.Filter = "";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // A case-insensitive match refuses adding the open archive into itself.
                    if (openFileDialog1.FileName.ToLower() == zipFile.ToLower())
                    {
                        MessageBox.Show("Can't add this file");
                        return;
                    }
                    string de;
                    // The entry name is the destination folder through Util.ComBarraX followed by
                    // the file's bare name, so the source file's own directories are not kept.
                    de = Util.ComBarraX(dir) + Path.GetFileName(openFileDialog1.FileName);
                    zipFileList.Add(openFileDialog1.FileName, de);
                    btSave.Enabled = true;
                    dataChange = true;
                    UpdateTree();
                    sLV1.Atualiza(sTV1.SelectedNode);
                }
            }
            catch (Exception e)
            {
                Util.TrataErro("73-RT:" + e.ToString());
            }
        }
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteFolder();
        }
        /// <summary>
        /// Stages removal of everything under the selected tree folder; reached from the tree's
        /// Delete key, its context menu and the minus folder button.
        /// </summary>
        private void DeleteFolder()
        {
            try
            {
                TreeNode nó = sTV1.SelectedNode;
                if (nó == null)
                {
                    MessageBox.Show("Please select a folder");
                    return;
                }
                string dir = FolderData.GetDir(nó);
                zipFileList.DelFolder(dir);
                UpdateTree();
                sLV1.Atualiza(sTV1.SelectedNode);
                btSave.Enabled = true;
                dataChange = true;
            }
            catch (Exception e)
            {
                Util.TrataErro("74-RT:" + e.ToString());
            }
        }
        private void btSave_Click(object sender, EventArgs e)
        {
            SaveZipFile();
        }
        /// <summary>
        /// Sends the staged additions and the deletion list to DoZip for the same archive path.
        /// MinimizePath is false so stored paths are kept, and a non-empty password encrypts every
        /// entry. If anything throws, the catch leaves Save enabled, and SaveToUpdate reads that as
        /// failure.
        /// </summary>
        private void SaveZipFile()
        {
            try
            {
                TaskConfig cfg = zipFileList.GetAddedFiles();
                ArrayList removeL = zipFileList.GetDeletedList();
                cfg.Destination = zipFile;
                cfg.MinimizePath = false;
                cfg.Password = password;
                cfg.EncriptAll = (password != "");
                bool b = this.Visible;
                try
                {
                    this.Visible = false;
                    // The DoZip object is not kept; everything the save does comes from
                    // constructing it while the window is hidden.
                    new DoZip(cfg, removeL, true);
                }
                finally
                {
                    // Restores visibility even when the zip step throws.
                    this.Visible = b;
                }
                btSave.Enabled = false;
                dataChange = false;
                // Reloads from the rewritten file so the list no longer holds staged entries, then
                // rebuilds the views at the root.
                zipFileList = new ZipFileList(zipFile);
                UpdateTree();
                sTV1.SelectedNode = sTV1.Nodes[0];
                sLV1.Atualiza(sTV1.SelectedNode);
            }
            catch (Exception e)
            {
                Util.TrataErro("75-RT:" + e.ToString());
            }
        }
        private void btRemove_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteFolder();
            }
            catch (Exception er)
            {
                Util.TrataErro("77-RT:" + er.ToString());
            }
        }
        private void btAddFolder_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode nó = sTV1.SelectedNode;
                if (nó == null)
                {
                    MessageBox.Show("Select a destination folder");
                    return;
                }
                string dir;
                dir = dir = FolderData.GetDir(nó);
                AddFolder(dir);
            }
            catch (Exception er)
            {
                Util.TrataErro("76-RT:" + er.ToString());
            }
        }
        /// <summary>
        /// The folder chosen on disk is added under dir inside the archive, with this form passed
        /// to zipFileList.AddFolder.
        /// </summary>
        private void AddFolder(string dir)
        {
            try
            {
                if (dirBrowser.ShowDialog() == DialogResult.OK)
                {
                    zipFileList.AddFolder(this, dirBrowser.SelectedPath, dir);
                    btSave.Enabled = true;
                    dataChange = true;
                    UpdateTree();
                    sLV1.Atualiza(sTV1.SelectedNode);
                }
            }
            catch (Exception er)
            {
                Util.TrataErro("78-RT:" + er.ToString());
            }
        }
        private void btDeleteFile_Click(object sender, EventArgs e)
        {
            DeleteFL();
        }
        private void btOpenZip_Click(object sender, EventArgs e)
        {
            try
            {
                // Offers to save the current archive first; cancelling the dialog leaves the
                // current archive loaded.
                SaveOrNot();
                openFileDialog1.Filter = "Zip File|*.zip";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    zipFile = openFileDialog1.FileName;
                    Text = "SirUnzip (" + Path.GetFileName(zipFile) + ")";
                    zipFileList = new ZipFileList(zipFile);
                    UpdateTree();
                    sTV1.SelectedNode = sTV1.Nodes[0];
                    sLV1.Atualiza(sTV1.SelectedNode);
                    // The list now shows the new archive with nothing selected, so the file
                    // buttons are turned off.
                    btRestoreFile.Enabled = false;
                    btDeleteFile.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Util.TrataErro("80-RT:" + ex.ToString());
            }
        }
        private void btExit_Click(object sender, EventArgs e)
        {
            SaveOrNot();
        }
        /// <summary>
        /// Yes/No only: callers cannot abort, and declining leaves the staged edits in zipFileList
        /// and Save enabled.
        /// </summary>
        private void SaveOrNot()
        {
            if (btSave.Enabled)
            {
                if (MessageBox.Show("Save zip file?", Messages.Msg1, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveZipFile();
                }
            }
        }
        private void shellListView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Both file buttons follow whether any list item is selected.
                btDeleteFile.Enabled = sLV1.SelectedIndices.Count > 0;
                btRestoreFile.Enabled = btDeleteFile.Enabled;
            }
            catch (Exception er) { Util.TrataErro(er.ToString()); }
        }
        /// <summary>
        /// By the time Click is raised the checkbox already shows its new state. Checking asks for
        /// a password; cancelling unchecks the box, and the second block then clears the password
        /// and sets Save back to dataChange. Unchecking leaves Save enabled only when content edits
        /// are still pending.
        /// </summary>
        private void chkEncriptar_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkEncriptar.Checked)
                {
                    GetPassword gP = new GetPassword();
                    if (gP.ShowDialog() == DialogResult.OK)
                    {
                        password = gP.getPassword();
                        btSave.Enabled = true;
                    }
                    else
                    {
                        chkEncriptar.Checked = false;
                    }
                }
                if (chkEncriptar.Checked == false)
                {
                    btSave.Enabled = dataChange;
                    password = "";
                }
            }
            catch (Exception er)
            {
                Util.TrataErro(er.ToString());
            }
        }
        private void descompactarToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RestoreFile(chkOpen.Checked);
        }
        private void descompactarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestoreFolder();
        }
        private void btOpen_Click(object sender, EventArgs e)
        {
            RestoreFolder();
        }
        /// <summary>
        /// Pending edits must be saved first, because the extraction reads the archive on disk.
        /// When Minimize Path is checked, the selected tree folder goes to restoreSLV1 as mdc;
        /// otherwise mdc stays empty.
        /// </summary>
        private void RestoreFile(bool open)
        {
            try
            {
                if (btSave.Enabled)
                {
                    if (!SaveToUpdate(false))
                    {
                        return;
                    }
                }
                string mdc = "";
                if (chkMnimizePath.Checked)
                {
                    TreeNode nó = sTV1.SelectedNode;
                    if (nó != null)
                    {
                        mdc = FolderData.GetDir(nó);
                    }
                }
                restoreSLV1(open, mdc);
            }
            catch (Exception e)
            {
                Util.TrataErro("12-RT:" + e.ToString());
            }
        }
        /// <summary>
        /// Builds entry names from the hidden Full Path column (index 6, width 0) and the item
        /// text. For example, path "docs\img" and name "a.png" become Util.ComBarraX("docs\img") +
        /// "a.png", and a root entry with an empty path is just "a.png". It sums the entry sizes
        /// for FrmUnzip and hides the window while FrmUnzip runs. Exceptions reach RestoreFile's
        /// catch.
        /// </summary>
        private void restoreSLV1(bool open, string mdc)
        {
            bool b = this.Visible;
            try
            {
                ArrayList files = new ArrayList();
                long size = 0;
                foreach (ListViewItem lvi in sLV1.SelectedItems)
                {
                    string m = lvi.SubItems[6].Text;
                    if (m != "")
                    {
                        m = Util.ComBarraX(m);
                    }
                    string name = m + lvi.Text;
                    files.Add(name);
                    size += zipFileList.GetSize(name);
                }
                this.Visible = false;
                new FrmUnzip(files, zipFile, mdc, open, size, files.Count);
            }
            finally
            {
                this.Visible = b;
            }
        }
        public void RestoreFolder()
        {
            try
            {
                TreeNode nó = sTV1.SelectedNode;
                if (nó == null)
                {
                    MessageBox.Show("Select a folder");
                    return;
                }
                // Read before SaveToUpdate, which reselects the root node; this keeps the folder
                // the user chose.
                string dir = FolderData.GetDir(nó);
                if (btSave.Enabled)
                {
                    if (!SaveToUpdate(true))
                    {
                        return;
                    }
                }
                string mdc = "";
                if (chkMnimizePath.Checked)
                {
                    mdc = dir;
                }
                GoRestoreFolder(dir, mdc);
            }
            catch (Exception e)
            {
                Util.TrataErro("3-RT:" + e.ToString());
            }
        }
        /// <summary>
        /// Hides the window during extraction, follows chkOpen, and passes an empty destination;
        /// visibility is restored in finally.
        /// </summary>
        private void GoRestoreFolder(string dir, string mdc)
        {
            bool b = this.Visible;
            try
            {
                this.Visible = false;
                GoRestoreFolder(dir, chkOpen.Checked, mdc, "");
            }
            finally
            {
                this.Visible = b;
            }
        }
        /// <summary>
        /// An empty dir means the whole archive: files stays null, and the size and count come from
        /// the whole list. Otherwise only the folder's files are passed, with the size returned
        /// through the out parameter. The destination is empty from the window and the third
        /// argument from the command line.
        /// </summary>
        private void GoRestoreFolder(string dir, bool abre, string mdc, string destination)
        {
            long size = 0;
            try
            {
                ArrayList files = null;
                long nfi = 0;
                if (dir == "")
                {
                    size = zipFileList.GetSize();
                    nfi = zipFileList.Count;
                }
                else
                {
                    files = zipFileList.GetFilesInDir(dir, out size);
                    nfi = files.Count;
                }
                new FrmUnzip(files, zipFile, mdc, abre, destination, size, nfi);
            }
            catch (Exception er)
            {
                Util.TrataErro(er.ToString());
            }
        }
        private void sLV1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click always opens the destination folder, whatever chkOpen says.
            RestoreFile(true);
        }
    }
}
