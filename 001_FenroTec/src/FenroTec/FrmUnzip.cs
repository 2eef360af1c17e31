/*
 * Restores entries of a zip archive into a destination folder, either every entry or only those
 * named in a list, and does the whole job from inside the constructor through Start. Start builds
 * the folder tree and calls Go, which picks the destination, opens the archive and hands the
 * stream to Descompacta; that walks the entries and sends each chosen one through RestauraEntrada,
 * RestauraEntrada1 and Unziper to disk. Encrypted entries get their password from
 * ReadAndGetPassword, which may reopen the archive through AbreEm and so swap the stream and entry
 * passed by ref. The designer controls exist only after VisualInitialize, which runs when a folder
 * must be chosen, when the work passes one second, or when failures must be reported. A shared
 * fCancelar flag, set by the button, by closing and by cancelled prompts, stops the loops between
 * entries and between buffer reads.
 */
namespace FenroTec
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ICSharpCode.SharpZipLib.Zip;

    public partial class FrmUnzip : Form
    {

        private const int MB = 1048576;

        /// <summary>
        /// Cancel flag set by the button, by closing the form and by cancelling the long-name or
        /// password prompts; checked before each entry and after each buffer read.
        /// </summary>
        private bool fCancelar;

        /// <summary>
        /// True when the list held exactly one entry when Descompacta began; only then is justOne
        /// recorded, so a single requested file can be opened at the end.
        /// </summary>
        private bool isJustOne;

        /// <summary>
        /// Progress counters and timers, created fresh in Go and read by the feedback methods.
        /// </summary>
        private FeedbackData strFeedback;
        /// <summary>
        /// Falhas counts failed entries; a nonzero count at the end offers the error details and
        /// keeps the result from being opened.
        /// </summary>
        internal Resultado resultados;
        private ReportErros errorReport;
        /// <summary>
        /// Tree built in code and placed where TV1 sits, so folders can be added before the
        /// designer controls exist.
        /// </summary>
        internal TreeView treeView;
        /// <summary>
        /// Whether InitializeComponent has run; until then pBar, the labels and fBrowserDialog1 are
        /// null and must not be touched.
        /// </summary>
        internal bool initialized;

        /// <summary>
        /// Entry names with backslash separators; null restores every entry. Each restored name is
        /// removed, and the loop stops when the list empties.
        /// </summary>
        private ArrayList fileList;

        /// <summary>
        /// Folder names already added to the tree, so each is added once.
        /// </summary>
        private ArrayList treeFolders;

        private string zipFile;

        /// <summary>
        /// Leading path cut from each entry name, together with the one character after it, before
        /// the name is joined to the destination.
        /// </summary>
        private string mdc;

        /// <summary>
        /// When true and nothing failed, the restored file or the destination folder is opened
        /// afterwards.
        /// </summary>
        private bool Abre;

        /// <summary>
        /// Empty means the user is asked for a folder in Go.
        /// </summary>
        private string destination;

        private long totalSize;

        private long totalFiles;

        /// <summary>
        /// Answers to the overwrite prompt, kept for the rest of the run.
        /// </summary>
        private bool replaceAllways;

        private bool replaceNever;

        /// <summary>
        /// Set once any entry is restored; with no failures and this still false, Start reports
        /// that nothing was done.
        /// </summary>
        private bool somethingDone;

        /// <summary>
        /// Last password typed; tried first for each later encrypted entry.
        /// </summary>
        private string defaultPassword ="";
        /// <summary>
        /// Full restored path of the only requested entry, opened by OpenResult.
        /// </summary>
        private String justOne = "";

        /// <summary>
        /// Start runs the whole restore and ends with Close, so the work is finished before the
        /// constructor returns.
        /// </summary>
        public FrmUnzip(ArrayList fileList, string zipFile, string mdc, bool abre, long totalSize, long totalFiles)
        {
            this.fileList = fileList;
            this.zipFile = zipFile;
            this.mdc = mdc;
            this.Abre = abre;
            this.destination = "";
            this.totalSize = totalSize;
            this.totalFiles = totalFiles;
            this.defaultPassword = "";
            this.Start();
        }

        /// <summary>
        /// With a destination given no folder is asked for, so the window stays hidden unless the
        /// work runs past one second or fails.
        /// </summary>
        public FrmUnzip(ArrayList fileList, string zipFile, string mdc, bool abre, string destination, long totalSize, long totalFiles)
        {
            try
            {
                this.fileList = fileList;
                this.zipFile = zipFile;
                this.mdc = mdc;
                this.Abre = abre;
                this.destination = destination;
                this.totalSize = totalSize;
                this.totalFiles = totalFiles;
                this.defaultPassword = "";
                this.Start();
            }
            catch (Exception ex)
            {
                Util.MainError("2-ds", ex);
            }
        }

        private void Start()
        {
            try
            {
                try
                {
                    // Reset so feedBack and the failure path below know the designer controls are
                    // not built yet.
                    initialized = false;
                    Cursor.Current = Cursors.WaitCursor;
                    treeView = new TreeView();
                    treeFolders = new ArrayList();
                    treeView.Nodes.Clear();
                    // Root node; MostraTree expands it as folders are added beneath it.
                    TreeNode areaRestaurada = new TreeNode(Messages.Msg22);
                    treeView.Nodes.Add(areaRestaurada);
                    // The folder dialog used by Go is a designer component, so the form must be
                    // built before Go asks for a destination.
                    if (this.destination == "")
                    {
                        VisualInitialize();
                        this.pBar.Value = 0;
                    }
                    Go();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                // Runs after the cursor is restored. A run that never showed the window builds it
                // now, with the bar full, so the failure prompt appears over it.
                if (resultados.Falhas != 0)
                {
                    if (!initialized)
                    {
                        VisualInitialize();
                        this.pBar.Value = 100;
                    }
                    Show();
                    Application.DoEvents();
                    if (MessageBox.Show("There were some problems, do you want to see the details?", Messages.Msg1, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        errorReport.ShowDialog();
                    }
                }
                else if (!somethingDone)
                {
                    MessageBox.Show("Nothing was done!");
                }
                // Closing also sets fCancelar through FormClosing, which does no harm once the
                // work is done.
                Close();
            }
            catch (Exception ex)
            {
                Util.TrataErro("9-ds:" + ex.ToString());
            }
        }

        private void VisualInitialize()
        {
            try
            {
                // Callers check initialized first; a second call would create and add the designer
                // controls again.
                this.InitializeComponent();
                this.initialized = true;
                // TV1 only lends its layout values; the code-built treeView, which may already
                // hold nodes, takes its place.
                this.TV1.Visible = false;
                treeView.Anchor = this.TV1.Anchor;
                treeView.ImageList = this.TV1.ImageList;
                treeView.ImageIndex = this.TV1.ImageIndex;
                treeView.Location = this.TV1.Location;
                treeView.SelectedImageIndex = this.TV1.SelectedImageIndex;
                treeView.Size = this.TV1.Size; ;
                treeView.TabIndex = this.TV1.TabIndex;
                this.Controls.Add(treeView);
                // Show plus DoEvents paint the form at once, since the restore runs on the UI
                // thread without returning to the message loop.
                Show();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Util.TrataErro(ex.ToString());
            }
        }

        private void Go()
        {
            try
            {
                // Counters and answers are reset here so each run starts from zero.
                this.strFeedback = new FeedbackData(totalFiles, totalSize);
                this.fCancelar = false;
                this.resultados.Falhas = 0;
                resultados.EmUso = 0;
                this.replaceAllways = false;
                this.replaceNever = false;
                this.somethingDone = false;
                this.errorReport = new ReportErros();
                // On an unregistered copy the restore goes on only when the dialog returns OK.
                if (!Config.registro.Registrado())
                {
                    Unregistered unreg = new Unregistered();
                    if (unreg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                // Returning on cancel leaves Falhas at 0 and somethingDone false, so Start reports
                // that nothing was done.
                if (destination == "")
                {
                    if (this.fBrowserDialog1.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                    this.destination = fBrowserDialog1.SelectedPath;
                }
                if (File.Exists(this.zipFile))
                {
                    // The ZipInputStream wraps the file stream, and the using block closes it on
                    // return.
                    using (ZipInputStream zis = new ZipInputStream(File.OpenRead(this.zipFile)))
                    {
                        Descompacta(zis);
                    }
                }
                else
                {
                    MessageBox.Show("File not found " + this.zipFile);
                }
            }
            catch (Exception ex)
            {
                Util.MainError("3-ds", ex);
            }
        }

        public void Descompacta(ZipInputStream zis)
        {
            try
            {
                // The first entry is read before the loop; the for increment reads each following
                // one.
                ZipEntry zisEntry = zis.GetNextEntry();
                try
                {
                    // Taken before any name is removed from the list, so it reflects the original
                    // request.
                    isJustOne = (fileList != null && fileList.Count == 1);
                    for (; zisEntry != null; zisEntry = zis.GetNextEntry())
                    {
                        if (fCancelar)
                        {
                            break;
                        }
                        // Stays -1 when there is no list; then every entry is restored.
                        int indexUnziped = -1;
                        if (fileList != null)
                        {
                            // Zip names use '/' while the list uses '\'; e.g. "docs/a.txt" is
                            // looked up as "docs\a.txt".
                            indexUnziped = fileList.IndexOf(zisEntry.Name.Replace("/", "\\"));
                        }
                        if (fileList != null && indexUnziped == -1)
                        {
                            // An encrypted entry cannot be read through without its password, so
                            // the archive is reopened at the next listed entry; with none left the
                            // restore is done.
                            if (zisEntry.IsCrypted && !AbreEm(ref zis, zisEntry.Name, true))
                            {
                                break;
                            }
                            continue;
                        }
                        this.strFeedback.CurrentFileName = zisEntry.Name;
                        this.strFeedback.CurrentFileSize = zisEntry.Size;
                       

                        // By ref, so a password retry can swap in a reopened stream and a fresh
                        // entry for the rest of the loop.
                        if (!RestauraEntrada(ref zis, ref zisEntry))
                        {
                            ref Resultado resultado = ref resultados;
                            resultado.Falhas = resultado.Falhas + 1;

                            errorReport.Add("Error restoring: " + zisEntry.Name);
                        }
                        else
                        {
                            this.somethingDone = true;
                        }
                        // The folder is shown in the tree even when the entry failed.
                        MostraTree(zisEntry.Name, zisEntry.IsFile);
                        this.strFeedback.IncCurrentTotalFiles();
                        this.strFeedback.IncCurrentTotalSize(zisEntry.Size);
                        // Only reached with no list, where there is nothing to remove.
                        if (indexUnziped == -1)
                        {
                            continue;
                        }
                        // Removing each restored name lets the loop stop once the last listed
                        // entry is done, without reading the rest of the archive.
                        this.fileList.RemoveAt(indexUnziped);
                        if (this.fileList.Count == 0)
                        {
                            break;
                        }
                    }

                }
                catch (Exception ex)
                {
                    Util.TrataErro(ex.ToString());
                }
                // A retry may have reopened the archive into zis; the caller closes only the first.
                zis.Close();
                // Opening the result is skipped after a cancel or any failure.
                if (!fCancelar && Abre && resultados.Falhas == 0)
                {
                    OpenResult();
                }
            }
            catch (Exception ex2)
            {
                Util.TrataErro("5-ds:" + ex2.ToString());
            }
        }

        private void MostraTree(string nome, bool file)
        {
            try
            {
                string dir;
                // For a file the tree shows its folder; for a directory entry, the name itself.
                if (file)
                {
                    dir = Path.GetDirectoryName(nome);
                }
                else
                {
                    dir = nome;
                }
                // An empty folder means a file at the archive root, which needs no node.
                if (dir == "")
                {
                    return;
                }
                // treeFolders keeps each folder from being looked up and added twice.
                if (treeFolders.IndexOf(dir) == -1)
                {
                    treeFolders.Add(dir);
                    TreeNode tn = Util.DirToNo(dir, treeView);
                    if (tn != null)
                    {
                        tn.ImageIndex = 0;
                        tn.SelectedImageIndex = tn.ImageIndex;
                        // ExpandAll runs while the root is collapsed; after that each new folder
                        // only expands its parent so it stays visible.
                        if (!treeView.Nodes[0].IsExpanded)
                        {
                            treeView.Nodes[0].ExpandAll();
                        }
                        if (tn.Parent != null)
                        {
                            tn.Parent.Expand();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.TrataErro(ex.ToString());
            }
        }

        private bool RestauraEntrada(ref ZipInputStream zis, ref ZipEntry zisEntry)
        {
            try
            {
                string nomeOriginal = zisEntry.Name.Replace("/", "\\");
                // Example: mdc "Docs" and entry "Docs/a/b.txt" give "Docs\a\b.txt", and cutting 5
                // characters leaves "a\b.txt". The characters are cut without comparing them to
                // mdc; a name too short throws, which is swallowed and leaves the name whole.
                if (this.mdc != "")
                {
                    try
                    {
                        nomeOriginal = nomeOriginal.Substring(this.mdc.Length + 1);
                    }
                    catch
                    {
                    }
                }
                string nomeRestaurado = Util.ComBarraX(this.destination) + nomeOriginal;
                // A name whose full path leaves the destination, such as one climbing out with
                // "..", is refused and counted as a failure.
                if (!DentroDoDestino(nomeRestaurado, this.destination))
                {
                    return false;
                }
                // Only the first restored path is kept.
                if (justOne == "" && fileList != null && isJustOne)
                {
                    justOne = nomeRestaurado;
                }
 
               
                // OK skips this entry and Cancel stops the whole restore; either way the entry
                // counts as a failure.
                if (Util.ÉNomeLongo(nomeRestaurado))
                {
                    if (MessageBox.Show(Path.GetFileName(nomeRestaurado) + " has a name too long to be restored here.", "Attention", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        this.fCancelar = true;
                    }
                    return false;
                }
                string d = "";
                try
                {
                    // The parent folder is made first so File.Create has somewhere to write;
                    // failing here adds a report line and fails the entry.
                    d = Path.GetDirectoryName(nomeRestaurado);
                    Directory.CreateDirectory(d);
                }
                catch (Exception ex)
                {
                    Util.TrataErro(ex.ToString() + ": Can't create directory " + d);
                    errorReport.Add("Can't create directory " + d);
                    return false;
                }
                bool success;
                if (zisEntry.IsFile)
                {
                    success = RestauraEntrada1(ref zis, ref zisEntry, nomeRestaurado);
                }
                else
                {
                    try
                    {
                        Directory.CreateDirectory(nomeRestaurado);
                        success = true;
                    }
                    catch (Exception ex2)
                    {
                        success = false;
                        Util.TrataErro(ex2.ToString());
                        errorReport.Add("Can't create directory " + nomeRestaurado);
                    }
                }
                // A cancel during Unziper still returns success, so the partly written file is
                // deleted here.
                if (this.fCancelar)
                {
                    File.Delete(nomeRestaurado);
                }
                return success;
            }
            catch (Exception ex3)
            {
                Util.TrataErro("9-ds:" + ex3.ToString());
                return false;
            }
        }

        private static bool DentroDoDestino(string caminho, string pasta)
        {
            // Both paths go through GetFullPath so "." and ".." are resolved before comparing; an
            // empty folder means the current directory. Example: folder "C:\Out" gives root
            // "C:\Out\", and "C:\Out\a\..\..\x.txt" resolves to "C:\x.txt", which does not start
            // with it, so the result is false.
            string raiz = Path.GetFullPath(pasta.Length == 0 ? "." : pasta);
            // The trailing separator keeps "C:\Output\x" from matching the root "C:\Out".
            if (!raiz.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                raiz += Path.DirectorySeparatorChar;
            }
            string completo = Path.GetFullPath(caminho);
            // The second test accepts a path that is the destination folder itself; both
            // comparisons ignore case.
            return completo.StartsWith(raiz, StringComparison.OrdinalIgnoreCase)
                || string.Equals(completo + Path.DirectorySeparatorChar, raiz, StringComparison.OrdinalIgnoreCase);
        }

        private bool RestauraEntrada1(ref ZipInputStream zis, ref ZipEntry zisEntry, string nomeRestaurado)
        {
            try
            {
                // The prompt appears only when the file exists and "replace always" was not
                // chosen.
                if (!replaceAllways && File.Exists(nomeRestaurado))
                {
                    if (this.replaceNever)
                    {
                        return true;
                    }
                    // No skips this file and every later existing one, Cancel skips only this one,
                    // Ignore replaces this and all later ones, and any other answer replaces just
                    // this file. Skipped files return true, so they count as restored.
                    FrmAllways them = new FrmAllways("Replace " + nomeRestaurado);
                    DialogResult toThem = them.ShowDialog();
                    if (toThem == DialogResult.No)
                    {
                        this.replaceNever = true;
                        return true;
                    }
                    if (toThem == DialogResult.Cancel)
                    {
                        return true;
                    }
                    if (toThem == DialogResult.Ignore)
                    {
                        this.replaceAllways = true;
                    }
                }
                // File.Create truncates an existing file; a zero-length entry leaves an empty file
                // without reading the stream.
                using (FileStream fs = File.Create(nomeRestaurado))
                {
                    if (zisEntry.Size == 0L)
                    {
                        fs.Flush();
                        return true;
                    }
                    bool success = true;
                    try
                    {
                        success = Unziper(ref zis, ref zisEntry, fs);
                    }
                    catch
                    {
                        success = false;
                    }
                    return success;
                }
            }
            catch
            {
                // Reached when the file cannot be checked, prompted for or created.
                ref Resultado resultado = ref this.resultados;
                resultado.Falhas++;
                return false;
            }
        }

        private void OpenResult()
        {
            try
            {
                // A single requested file is started with the shell "open" verb; otherwise the
                // destination folder is shown with the "explore" verb.
                if (justOne != "" && this.Abre)
                {
                    try
                    {
                        System.Diagnostics.Process process1 = new System.Diagnostics.Process();
                        process1.StartInfo.Verb = "open";
                        if (!File.Exists(justOne))
                        {
                            this.destination = Util.ComBarraX(justOne);
                        }
                        process1.StartInfo.FileName = justOne;
                        process1.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        process1.Start();
                    }
                    catch
                    {
                        MessageBox.Show("Error trying to open " + justOne);
                        errorReport.Add("Error trying to open " + justOne);
                    }
                }
                else
                {
                    try
                    {
                        System.Diagnostics.Process process2 = new System.Diagnostics.Process();
                        process2.StartInfo.Verb = "explore";
                        if (!File.Exists(this.destination))
                        {
                            this.destination = Util.ComBarraX(this.destination);
                        }
                        process2.StartInfo.FileName = this.destination;
                        process2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        process2.Start();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error trying to open " + this.destination);
                        errorReport.Add("Error trying to open " + this.destination);
                        Util.TrataErro(ex.ToString());
                    }
                }
            }
            catch
            {
            }
        }

        private void Descompactador_Paint(object sender, PaintEventArgs e)
        {
            Util.Gradiente(e, this.Width, this.Height, true);
        }

        private void Descompactador_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing mid-restore sets the cancel flag, which the loops see at their next check
            // because DoEvents lets the close through.
            this.fCancelar = true;
        }

        private bool Unziper(ref ZipInputStream zis, ref ZipEntry zisEntry, FileStream streamWriter)
        {
            try
            {
                long curFilePosition = 0L;
                // 128 KiB read buffer, reused for every read of this entry.
                byte[] data = new byte[131072];
                int size;
                // Only the first read of an encrypted entry goes through the password path; it may
                // replace zis and zisEntry, and later reads use whichever stream it left.
                if (zisEntry.IsCrypted == true)
                {
                    if (!ReadAndGetPassword(ref zis, ref zisEntry, ref data, out size))
                    {
                        return false;
                    }
                }
                else
                {
                    // Cleared so a password from an earlier encrypted entry is not applied to this
                    // one.
                    zis.Password = "";
                    size = zis.Read(data, 0, data.Length);
                }
                while (size > 0)
                {
                    streamWriter.Write(data, 0, size);
                    curFilePosition += size;
                    feedBack(curFilePosition);
                    size = zis.Read(data, 0, data.Length);
                    // A cancel returns true after a partial write; RestauraEntrada then deletes
                    // the file.
                    if (fCancelar == true)
                    {
                        return true;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The library's message is matched only to add a clearer report line; every error
                // fails the entry.
                if (string.Equals(ex.Message, "Crc mismatch", StringComparison.OrdinalIgnoreCase))
                {
                    errorReport.Add("Bad file: Crc mismatch");
                }
                Util.TrataErro("8-ds:" + ex.ToString());
                return false;
            }
        }

        private bool AskPassword(ZipInputStream zis)
        {
            try
            {
                GetPassword gpass = new GetPassword();
                gpass.SetSimple();
                if (gpass.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the prompt stops the whole restore, not just this entry.
                    fCancelar = true;
                    return false;
                }
                // Kept so later encrypted entries try it before asking again.
                defaultPassword = gpass.getPassword();
                zis.Password = gpass.getPassword();
                return true;
            }
            catch (Exception ex)
            {
                Util.TrataErro("10-ds:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reopens zis at the header of the entry nome, or with seguinte at the first listed entry
        /// stored after it, so the entries before that one are not read. False when there is none.
        /// </summary>
        private bool AbreEm(ref ZipInputStream zis, string nome, bool seguinte)
        {
            // Offset is where an entry's local header starts; a ZipInputStream begun there reads
            // that entry first.
            long posição;
            using (ZipFile zf = new ZipFile(this.zipFile))
            {
                long início = zf.GetEntry(nome).Offset;
                // With seguinte the search starts at -1, meaning none found; without it the
                // entry's own header is used.
                posição = seguinte ? -1 : início;
                foreach (ZipEntry ze in zf)
                {
                    // Keeps the smallest offset beyond início among listed entries; e.g. listed
                    // headers at 800 and 2000 after an entry at 100 give 800.
                    if (seguinte && ze.Offset > início && (posição < 0 || ze.Offset < posição) && fileList.Contains(ze.Name.Replace("/", "\\")))
                    {
                        posição = ze.Offset;
                    }
                }
            }
            // The old stream and its file are closed before zis is replaced; the new stream takes
            // the FileStream opened below.
            zis.Close();
            // No later listed entry, so the caller ends its loop.
            if (posição < 0)
            {
                return false;
            }
            FileStream arquivo = File.OpenRead(this.zipFile);
            arquivo.Position = posição;
            // The caller's next GetNextEntry returns the entry at this header; in Descompacta that
            // is the for increment.
            zis = new ZipInputStream(arquivo);
            return true;
        }

        private bool ReadAndGetPassword(ref ZipInputStream zis, ref ZipEntry zisEntry, ref byte[] data, out int size)
        {
            size = -1;

            bool hasRead = default(bool);

            try
            {
                DialogResult rt;
                hasRead = false;
                // A remembered password is tried silently first; hasRead marks that the current
                // attempt did not come from the prompt.
                if (this.defaultPassword != "")
                {
                    zis.Password = this.defaultPassword;
                    hasRead = true;
                }
                else
                {
                    if (!AskPassword(zis))
                    {
                        data = null;
                        return false;
                    }

                }
                try
                {
                    // A wrong password shows up as an exception on the first read.
                    size = zis.Read(data, 0, data.Length);
                    return true;
                }
                catch
                {
                }

                // Repeats until a read succeeds or the user cancels.
                while (true)
                {
                    // A failed remembered password goes straight to a new prompt without the
                    // "Wrong password" box.
                    if (!hasRead)
                    {
                        rt = MessageBox.Show("Wrong password", Messages.Msg1, MessageBoxButtons.RetryCancel);
                        if (rt == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                    string name = zisEntry.Name;


                    // The failed read leaves the stream unusable, so the archive is reopened at
                    // this entry's own header and the header read again; the caller sees the new
                    // entry through ref.
                    if (!AbreEm(ref zis, name, false))
                    {
                        return false;
                    }
                    zisEntry = zis.GetNextEntry();
                    if (zisEntry == null)
                    {
                        return false;
                    }
                    // Cancelling here also sets fCancelar and ends the restore.
                    if (!AskPassword(zis))
                    {
                        return false;
                    }
                    // The password to try now is one the user typed.
                    hasRead = false;
                    try
                    {
                        size = zis.Read(data, 0, data.Length);
                        return true;
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                Util.TrataErro(ex.ToString());
                data = null;
                return false;
            }
        }

        private void feedBack(long curFilePosition)
        {
            try
            {
                // The window appears only after the restore has run more than one second, so quick
                // runs never show it; before then nothing is drawn because the labels do not
                // exist.
                if (this.initialized == false)
                {
                    if (this.strFeedback.GetTimeInicio(false).TotalMilliseconds > 1000.0)
                    {
                        this.VisualInitialize();
                    }
                    else
                    {
                        return;
                    }
                }
                // Labels refresh at most every 100 ms; DoEvents then lets the cancel button and
                // closing be handled.
                if (this.strFeedback.GetUltimoFeedback().TotalMilliseconds > 100.0)
                {
                    this.strFeedback.ResetUltimoFeedback();
                    this.mostraTrabalhoArquivo(curFilePosition);
                    this.mostraNúmeros(curFilePosition);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Util.TrataErro(ex.ToString());
            }
        }

        private void mostraTrabalhoArquivo(long ArquivoAtualPosição)
        {
            try
            {
                string right = "";
                double PorcentagemAtual = 0.0;
                // Percent of the current entry; e.g. 262144 of 1048576 bytes gives "25%: b.txt". A
                // zero-size entry or 0% shows just the name.
                if (strFeedback.CurrentFileSize != 0L)
                {
                    if (strFeedback.CurrentFileSize != 0L)
                    {
                        PorcentagemAtual = System.Math.Round((100.0 * ArquivoAtualPosição) / strFeedback.CurrentFileSize, 0);
                    }
                    right = Convert.ToString(PorcentagemAtual) + "%: ";
                }
                if (PorcentagemAtual != 0.0)
                {
                    this.LabelArquivo.Text = right + Path.GetFileName(this.strFeedback.CurrentFileName);
                }
                else
                {
                    this.LabelArquivo.Text = Path.GetFileName(this.strFeedback.CurrentFileName);
                }
                // Folder part of the entry name, shown on its own line.
                this.LabelFolder.Text = Path.GetDirectoryName(this.strFeedback.CurrentFileName);
            }
            catch (Exception ex)
            {
                Util.TrataErro("38-bk:" + ex.ToString());
            }
        }

        private void mostraNúmeros(long curFilePosition)
        {
            try
            {
                double PorcentagemAtual;
                PorcentagemAtual = strFeedback.GetPorcentagem(curFilePosition);
                // Truncated to two decimals: 37.456 becomes 3745 and then 37.45.
                this.Text = "Restoring (" + ((int)(100.0 * PorcentagemAtual) / 100.0).ToString() + "%)";
                // The bar keeps its default 0 to 100 range; a value outside it throws and is
                // caught below.
                pBar.Value = (int)PorcentagemAtual;
                // Done bytes are the finished entries' total plus the position in the current one;
                // e.g. 5242880 plus 1048576 shows 6.00 MB against the total.
                string total = ((double)strFeedback.GetTotalSize() / 1048576.0).ToString("F2") + " MB";
                // bytes atuais
                double curBytes = ((double)curFilePosition + (double)strFeedback.GetCurrentTotalSize()) / 1048576.0;
                this.LabelBytes.Text = curBytes.ToString("F2") + " of " + total;
                this.LabelTotalFiles.Text = Convert.ToString(strFeedback.GetCurrentTotalFiles(), null) + " of " + Convert.ToString(strFeedback.GetTotalFiles());
                TimeSpan remainingTime;
                // No estimate at 0%, when nothing has been measured yet.
                if (PorcentagemAtual != 0.0)
                {
                    remainingTime = strFeedback.GetRemainingTime(curFilePosition);
                    this.LabelTempo.Text = Convert.ToString(strFeedback.GetTimeInicio(true)) + Messages.Msg111 + Convert.ToString(remainingTime);
                }
            }
            catch (Exception ex)
            {
                Util.TrataErro("37-bk:" + ex.ToString());
            }
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            // Read by the restore loops at their next check; DoEvents in feedBack is what lets
            // this click run during a restore.
            fCancelar = true;
        }
    }
}
