/*
 * Static helpers for a Windows Forms file tool: path string handling, mapping folder paths onto a
 * TreeView, directory statistics, shell-based moves and deletes, registry reads, zip file
 * association and zip inspection, and error reporting. Most helpers catch their own exceptions and
 * pass them to TrataErro. TrataErro keeps the first message in Erro, appends every message to
 * err.dat beside the executable, and throws when Verbose is set, so the failure escapes the
 * helper's catch. MainError reports a fatal error, logs it together with the remembered first
 * error, clears Erro and opens the support page. DirToNo walks a path down from the tree's first
 * node through AchaNoFilho, creating missing nodes, and FindTreePath rebuilds the path from a
 * node.
 */
using System;
using System.Drawing;
using MyLib;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Drawing.Drawing2D;

namespace FenroTec
{
    class Util
    {
        public static string ZIP = ".zip";
        /// <summary>
        /// Holds only the first error recorded since MainError last cleared it; later errors go to
        /// the log file but leave this value unchanged.
        /// </summary>
        public static string Erro = "";
        /// <summary>
        /// When true, TrataErro throws after logging, so errors surface to callers instead of being
        /// absorbed by the helper.
        /// </summary>
        public static bool Verbose = false;
        /// <summary>
        /// Used as the association's proper name in ZipExtAssociation.
        /// </summary>
        public static string PROPERNAME = "FenroTec File";

        public static string SemBarra(string Dir)
        {
            try
            {
                // Removes one trailing backslash only, so "C:\Data\" becomes "C:\Data" and "C:\"
                // becomes "C:". A null argument throws here and ends up as a logged error with ""
                // returned.
                if (Dir.EndsWith("\\")) return Dir.Substring(0, Dir.Length - 1);

                return Dir;
            }
            catch (Exception ex)
            {
                TrataErro("1-UT:"+ex.ToString());
                return "";
            }
        }

        public static string ComBarraX(string dir)
        {
            try
            {
                // Null and "" both give "" rather than a lone backslash, so a segment-by-segment
                // join such as FindTreePath adds nothing for empty text.
                if (dir != null && dir != "")
                {
                    if (dir.EndsWith("\\")) return dir;
                    return dir + "\\";
                }
                return "";
            }
            catch (Exception ex)
            {
                TrataErro("2-UT:" + ex.ToString());
                return "";
            }
        }

        public static string GetExtSemPonto(string nome)
        {
            try
            {
                // Lower-cased with the dot stripped: "Foo.ZIP" gives "zip", and a name with no
                // extension gives "".
                string ext = Path.GetExtension(nome).ToLower();
                if (ext != "") ext = ext.Substring(1);
                return ext;
            }
            catch (Exception ex)
            {
                TrataErro("3-UT:"+ex.ToString());
                return "";
            }
        }

        public static bool FolderVazio(string Dir)
        {
            try
            {
                // Files are checked first, so a folder that holds any file returns false without
                // listing its subfolders.
                string[] strFiles = Directory.GetFiles(Dir);
                if (strFiles.Length > 0) return false;
                string[] strFolders = Directory.GetDirectories(Dir);
                return (strFolders.Length == 0);
            }
            catch
            {
                // Any failure, such as a missing or unreadable folder, is reported as "not empty"
                // rather than logged.
                return false;
            }
        }

        private static TreeNode _DirToNo(string dir, TreeView tv, TreeNode nó)
        {
            try
            {
                // Recursion bottoms out here: Path.GetDirectoryName returns null for a root such
                // as "C:\", so every path hangs under the tree's first node. For example,
                // "C:\Data" recurses to "C:\" and then to null.
                if (dir == null || dir == "") return tv.Nodes[0];  
                
                string subDir = Path.GetFileName(dir);
                // Path.GetFileName("C:\") is "", so a drive root keeps its full text "C:\" as its
                // node label, which FindTreePath later reads back.
                if(subDir=="") subDir = dir;
                string dirParent = Path.GetDirectoryName(dir);
                TreeNode nóPai = _DirToNo(dirParent, tv, nó);
                // A failure higher up the path yields null, and that null propagates back to
                // DirToNo.
                if (nóPai == null) return null;

                TreeNode nóFilho = AchaNoFilho(subDir, nóPai);

                // Each ancestor along the path is expanded, so the returned node is visible in the
                // tree.
                nóPai.Expand();

                // Missing levels are created as the recursion unwinds, so the whole path exists
                // afterwards. Matching is case-insensitive, so "c:\data" reuses an existing
                // "C:\Data" node.
                if (nóFilho == null)
                {
                    TreeNode nóNovo = new TreeNode();
                    nóNovo.Text = subDir;
                    nóPai.Nodes.Add(nóNovo);
                    return nóNovo;
                }
                return nóFilho;
            }
            catch (Exception ex)
            {
                TrataErro("4-UT:"+ex.ToString());
                return null;
            }
        }

        public static TreeNode DirToNo(string Dir, TreeView TV)
        {
            try
            {
                // An empty tree has no root to hang nodes from, so null is returned.
                if (TV.Nodes.Count > 0)
                    return _DirToNo(Dir, TV, TV.Nodes[0]);
                return null;
            }
            catch (Exception ex)
            {
                TrataErro("5-UT:"+ ex.ToString());
                return null;
            }
        }

        public static TreeNode AchaNoFilho(string nome, TreeNode nó)
        {
            try
            {
                // Scans direct children only and returns the first whose text matches
                // case-insensitively under the current culture; null if none does.
                foreach (TreeNode nóFilho in nó.Nodes)
                    if (nome.Equals(nóFilho.Text, StringComparison.CurrentCultureIgnoreCase))
                        return nóFilho;
                return null;
            }
            catch (Exception ex)
            {
                TrataErro("6-UT:"+ex.ToString());
                return null;
            }
        }

        public static bool isSubDir(string dir1, string dir2)
        {
            try
            {
                // True when dir1 equals dir2 or lies inside it, ignoring case. For dir1
                // "C:\Data\Sub" and dir2 "C:\Data", the prefix matches and the next character is a
                // backslash, so true. For dir2 "C:\Dat", the next character is 'a', so false.
                if (dir1.Length < dir2.Length) return false;
                if (dir1.ToLower() == dir2.ToLower()) return true;
                string tmp = dir1.Substring(0, dir2.Length);
                if (tmp.ToLower() == dir2.ToLower())
                {
                    // Both strings have equal length only when the comparison just above has
                    // already decided, so here dir1 is longer and one more character is always
                    // available.
                    tmp = dir1.Substring(0, dir2.Length + 1);
                    return tmp.EndsWith("\\");
                }
                return false;
            }
            catch (Exception ex)
            {
                TrataErro("7-UT:"+ex.ToString());
                return false;
            }
        }

        public static int AchaSubdir(MyStringList sl, string dir)
        {
            try
            {
                // Returns the index of the first list entry that contains dir, or equals it,
                // according to isSubDir; -1 when none does. dir is passed as the possible child.
                for (int i = 0; i < sl.Count; i++)
                    if (isSubDir(dir, sl[i].ToString()))
                        return i;
                return -1;
            }
            catch (Exception ex)
            {
                TrataErro("8-UT:"+ex.ToString());
                return -1;
            }
        }

        public static byte[] StringToVByte(string s)
        {
            try
            {
                // Each UTF-16 char is cast straight to a byte, keeping its low 8 bits: one byte
                // per char, with no encoding applied.
                char[] c = s.ToCharArray();
                byte[] v = new byte[c.Length];
                for (int i = 0; i < c.Length; i++)
                    v[i] = (byte)c[i];
                return v;
            }
            catch (Exception ex)
            {
                TrataErro("10-UT:"+ex.ToString());
                return null;
            }
        }

        public static void Log(string NomeArqLog, string msg)
        {
            try
            {
                // Only appends to a log file that already exists; a missing file is reported in a
                // message box instead of being created.
                if (File.Exists(NomeArqLog))
                {
                    using (StreamWriter w = File.AppendText(NomeArqLog))
                    {
                        w.WriteLine(msg);
                        w.Flush();
                    }
                }
                else
                    MessageBox.Show(Messages.Msg227 + NomeArqLog);
                // Lets the form process pending messages, so the UI keeps repainting during long
                // loops that log.
                Application.DoEvents();

            }
            catch (Exception ex)
            {
                TrataErro("11-UT:"+ ex.ToString());
            }
        }

        public static string FindTreePath(TreeNode No)
        {
            try
            {
                // Climbs parent links until the node labelled Messages.Msg22, which acts as the
                // tree's root, or past the top. Segments are joined with backslashes, so root →
                // "C:\" → "Data" gives "C:\Data\", always with a trailing backslash.
                if (No == null || No.Text == Messages.Msg22) return "";
                return FindTreePath(No.Parent) + ComBarraX(No.Text);
            }
            catch (Exception ex)
            {
                TrataErro("13-UT:"+ex.ToString());
                return "";
            }
        }

        public static string Plural(int n)
        {
            try
            {
                // Only counts above one take "s"; both 0 and 1 return "".
                if (n > 1) return "s";
                return "";
            }
            catch (Exception e)
            {
                TrataErro("14-UT:"+e.ToString());
                return "";
            }
        }

        public static int ContaArquivos(string dir)
        {
            try
            {
                // Recursive total of files in dir and every subfolder.
                int total = 0;
                string[] dirs = Directory.GetDirectories(dir);
                foreach (string s in dirs)
                    total += ContaArquivos(s);
                string[] arqs = Directory.GetFiles(dir);
                return total + arqs.Length;
            }
            catch 
            {
                // A failure anywhere in a subtree, such as an access error, makes that whole
                // subtree count 0, including the files directly inside it.
                return 0;
            }

        }

        public static void AnalisaDir(string dir, out long tamanho, out int nroArq, out int nSubDir)
        {
            // The outputs are zeroed before any work, so a failure part-way leaves the totals
            // gathered up to that point.
            tamanho = 0;
            nroArq = 0;
            nSubDir = 0;
            try
            {
                string[] dirs = Directory.GetDirectories(dir);
                long t; int n,ns;
                foreach (string s in dirs)
                {
                    AnalisaDir(s, out t, out n, out ns);
                    tamanho += t;
                    nroArq += n;
                    // Each child adds itself plus its own descendants: for a folder holding A,
                    // which holds B, A's call reports ns = 1, so nSubDir becomes 2.
                    nSubDir += ns + 1;
                }
                string[] arqs = Directory.GetFiles(dir);
                nroArq += arqs.Length;
                // Sizes are read one by one, and a file whose length can't be read is skipped
                // without affecting the rest.
                foreach (string a in arqs)
                    try
                    {
                        tamanho += new FileInfo(a).Length;
                    }
                    catch { }
            }
            catch (Exception ex)
            {
                TrataErro("15-UT:"+ex.ToString());
            }
        }

        public static string ParentDir(string dir)
        {
            try
            {
                // Paths of three characters or fewer, such as "C:\", are treated as roots and give
                // "". "C:\Data" gives "C:\".
                return (dir.Length > 3) ? Path.GetDirectoryName(dir) : "";
            }
            catch (Exception ex)
            {
                TrataErro("16-UT:"+ex.ToString());
                return "";
            }
        }

        public static void Gradiente(PaintEventArgs e, int Width, int Height, bool invertido)
        {
            try
            {
                // Fills the given area with a horizontal gradient from Blue on the left to
                // CadetBlue on the right; invertido swaps the two ends.
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                Color color1,color2;
                if (!invertido)
                {
                    color1 = Color.Blue;
                    color2 = Color.CadetBlue;
                }
                else
                {
                    color2 = Color.Blue;
                    color1 = Color.CadetBlue;
                }
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Horizontal))
                    e.Graphics.FillRectangle(brush, rect);
            }
            catch (Exception ex)
            {
                TrataErro("18-UT:"+ex.ToString());
            }
        }


        public static string RemoveFileExt(object nomeObj)
        {
            try
            {
                string nome = nomeObj.ToString();
                int pont = nome.LastIndexOf(".");
                // A last dot before index 4 is ignored and the name comes back whole: "abc.txt"
                // stays as it is, while "report.txt" becomes "report".
                if (pont < 4) return nome;
                return nome.Substring(0, pont);
            }
            catch (Exception ex)
            {
                TrataErro("19-UT:"+ex.ToString());
                return "";
            }
        }

        public static bool Move(IntPtr janela, string sFrom, string sTo)
        {
            try
            {
                // Passes no flags (0), so the shell uses its default prompts and progress UI for
                // the move.
                return Move(janela, sFrom, sTo, 0);
            }
            catch (Exception ex)
            {
                TrataErro("20-UT:"+ex.ToString());
                return false;
            }
        }

        public static bool Move(IntPtr janela, string sFrom, string sTo, ShellLib.ShellFileOperation.ShellFileOperationFlags flags)
        {
            try
            {
                ShellLib.ShellFileOperation FileOp = new ShellLib.ShellFileOperation();
                FileOp.OwnerWindow = janela;
                FileOp.Operation = ShellLib.ShellFileOperation.FileOperations.FO_MOVE;

                FileOp.SourceFiles = new string[] { sFrom };
                FileOp.DestFiles = new string[] { sTo };
                FileOp.OperationFlags = flags;
                FileOp.ProgressTitle = Messages.Msg233 + sFrom + Messages.Msg12 + sTo;
                // The move is done by the shell operation wrapper; its result is returned as
                // given.
                bool OpRetVal = FileOp.DoOperation();
                return OpRetVal;
            }
            catch (Exception ex)
            {
                TrataErro("21-UT:"+ex.ToString());
                return false;
            }
        }

        public static bool ApagaArquivo(IntPtr janela, string nome)
        {
            try
            {
                // Deletes only existing files, silently through Delete; a missing file gives
                // false. Failures show a message instead of going to TrataErro.
                if (File.Exists(nome))
                    return Delete(janela, nome, true);

            }
            catch {
                MessageBox.Show(Messages.Msg228 + nome);
            }
            return false;
        }

        internal static bool Delete(IntPtr janela, string sFrom, bool silent)
        {
            try
            {
                ShellLib.ShellFileOperation FileOp = new ShellLib.ShellFileOperation();
                FileOp.OwnerWindow = janela;
                FileOp.Operation = ShellLib.ShellFileOperation.FileOperations.FO_DELETE;
                // The path gets two explicit null terminators, the double-null-terminated list
                // form the Windows shell file operation expects.
                FileOp.SourceFiles = new string[] { sFrom + '\0' + '\0' };
                FileOp.DestFiles = new string[] { };
                // FOF_ALLOWUNDO sends the item to the Recycle Bin where possible; silent adds
                // FOF_NOCONFIRMATION to skip the confirmation prompt.
                FileOp.OperationFlags = ShellLib.ShellFileOperation.ShellFileOperationFlags.FOF_ALLOWUNDO;
                if (silent)
                    FileOp.OperationFlags |= ShellLib.ShellFileOperation.ShellFileOperationFlags.FOF_NOCONFIRMATION;
                FileOp.ProgressTitle = Messages.Msg164 + sFrom;
                bool OpRetVal = FileOp.DoOperation();
                return OpRetVal;
            }
            catch (Exception ex)
            {
                TrataErro("22-UT:" + ex.ToString());
                return false;
            }
        }


        public static string SemDisco(string dir)
        {
            try
            {
                // Drops the first two characters, the drive letter and colon: "C:\Data" becomes
                // "\Data", and strings of two or fewer characters give "".
                if (dir.Length > 2)
                    return dir.Substring(2);
                return "";
            }
            catch (Exception ex)
            {
                TrataErro("23-UT:" + ex.ToString());
                return "";
            }
        }

        public static bool ArquivoEmUso(string to)
        {
            try
            {
                if (File.Exists(to))
                {
                    try
                    {
                        // Opening for read/write with FileShare.None fails with IOException while
                        // any other handle holds the file, which is read as "in use". A missing
                        // file gives false.
                        using (File.Open(to, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        {
                        }
                    }
                    catch (IOException)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Other failures, such as denied access, are logged and reported as not in use.
                TrataErro("24-UT:" + ex.ToString());
                return false;
            }
        }


        public static bool ÉNomeLongo(string nome)
        {
            try
            {
                // A name longer than 259 characters, or whose last backslash is beyond index 247,
                // counts as long.
                int n = nome.LastIndexOf("\\");
                return (nome.Length > 259 || n > 247);
            }
            catch (Exception ex)
            {
                TrataErro("25-UT:"+ex.ToString());
                return false;
            }
        }

        public static void TrataErro(string erro)
        {

            try
            {
                // Only the first error is kept, so MainError can later report the original cause
                // rather than a follow-on error.
                if (Erro == "")
                    Erro = erro;
                WriteError(erro);
            }
            catch { }
            // Thrown outside the try, so with Verbose set it leaves the caller's catch block and
            // propagates further up.
            if (Verbose) throw new Exception(Messages.Msg236);
        }

        internal static void MainError(string error,Exception ex)
        {
            try
            {
                string msg = ": Please contact support, check for updates or try again...";
                MessageBox.Show("Error " + error + msg);
                // Logs the current error together with the first one remembered, then clears Erro
                // so the next failure sequence starts fresh.
                TrataErro("Main Error " + Erro + ", "+ ex.ToString());
                Erro = "";
                // Opens the support page last; GoToSite rethrows its failures, which the empty
                // catch here absorbs.
                GoToSite("/Support.php");
            }
            catch { }
        }

        private static void WriteError(string erro)
        {
            try
            {
                // The error file lives beside the executable, located through the first
                // command-line argument.
                string NomeArqErro = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]) + "\\err.dat";
                bool append = true;
                if (File.Exists(NomeArqErro))
                {
                    FileInfo f = new FileInfo(NomeArqErro);
                    // Se o log estiver maior que 0.1Mb, o programa limpa-o...
                    if (f.Length > 100000) append = false; 
                }

                // append = false overwrites the file. Failures are swallowed, so logging never
                // raises back into TrataErro.
                StreamWriter sw = new StreamWriter(NomeArqErro, append);
                sw.WriteLine(System.DateTime.Now.ToString() + ": " + erro);
                sw.Close();
            }
            catch
            {
            }
        }

        internal static void GoToSite(string page)
        {
            try
            {
                string site = @"http://www.support.example/FenroTec" + page;
                // se php colocar parametro v
                if (page.EndsWith("php"))
                    site += @"?version=" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Process.Start(site);

            }
            catch (Exception x)
            {
                TrataErro("39-ma: " + x);
                // Rethrows after logging, so callers must handle a failed browser launch
                // themselves.
                throw;
            }
        }




        internal static string FindRemovível()
        {
            try
            {
                DriveInfo[] tdisk = DriveInfo.GetDrives();
                // Returns the root name, such as "E:\", of the first ready removable drive in
                // enumeration order, or null when there is none.
                foreach (DriveInfo d in tdisk)
                {
                    if (d.DriveType == DriveType.Removable && d.IsReady)
                    {
                        return(d.Name);
                    }
                }
                return (null);
            }
            catch (Exception x)
            {
                TrataErro("Can't find removable " + x);
                return (null);
            }
        }

        internal static bool DiskExist(string disk)
        {
            try
            {
                DriveInfo[] tdisk = DriveInfo.GetDrives();
                foreach (DriveInfo d in tdisk)
                {
                    // disk is a bare letter: "e" matches the drive named "E:\", compared
                    // case-insensitively.
                    if (d.Name.ToLower() == disk.ToLower() + @":\")
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        internal static void GetMMC(ref string mmc, ref bool first, string item)
        {
            try
            {
                // The caller keeps first set to true before the first item; that item seeds mmc,
                // and each later item trims mmc to the shared leading segments.
                if (first)
                {
                    mmc = item;
                    first = false;
                    return;
                }
                string[] s0 = item.Split('\\');
                string[] s1 = mmc.Split('\\');
                int sz = Math.Min(s0.Length, s1.Length);
                string comp = "";
                // Compares backslash-separated segments case-insensitively and stops at the first
                // mismatch. For mmc "C:\A\B\x.txt" and item "C:\a\D", the result is "C:\a",
                // spelled as in the item.
                for (int i = 0; i < sz; i++)
                {
                    if (s0[i].ToUpper() != s1[i].ToUpper()) break;
                    if (comp != "")
                        comp = comp + @"\" + s0[i];
                    else
                        comp = s0[i];
                }
                mmc = comp;
            }
            catch (Exception ex)
            {
                TrataErro("15-cf:" + ex.ToString());
            }
        }

        internal static string LeKeyDefault(Microsoft.Win32.RegistryKey regKey, string p, string def)
        {
            try
            {
                object o = regKey.GetValue(p);
                if (o == null) return def;
                // A value that isn't a string fails this cast, and the catch returns def.
                return (string)o;

            }
            catch (Exception)
            {
                return def;
            }
        }

        internal static int LeKey(Microsoft.Win32.RegistryKey regKey, string chave, int def)
        {
            try
            {
                object o = regKey.GetValue(chave);
                if (o == null) return def;
                try
                {
                    // Convert.ToInt16 limits values to the Int16 range; larger or non-numeric
                    // values fall back to def.
                    return Convert.ToInt16(o);

                }
                catch
                {
                    return def;
                }
            }
            catch (Exception ex)
            {
                TrataErro("4-ma: " + ex.ToString());
                // Reached only when the read itself fails, for example with a null key; it returns
                // -1 rather than def.
                return -1;
            }

        }

        internal static void ZipExtAssociation()
        {
            try
            {
                FileAssociation fa = new FileAssociation();
                fa.Extension = "zip";
                fa.ContentType = "application/myprogram";
                fa.FullName = "Zip File";
                fa.ProperName = PROPERNAME;
                string path = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
                path = ComBarraX(path)+"PeldevioUnzip.exe";

                // The unzipper is expected in the same folder as this executable. "%1" receives
                // the clicked file's path; both are quoted, so paths with spaces stay whole.
                fa.AddCommand("open", "\"" + path + "\" \"%1\"");
                try
                {
                    // path is the unzipper's full file path, so the icon is expected in that same
                    // folder.
                    string p = Path.GetDirectoryName(path);
                    fa.IconPath = p + @"\FenroTecFile.ico";

                }
                finally
                {
                    // Create runs in finally, so the association is still registered if the icon
                    // path step throws.
                    fa.Create();
                }

            }
            catch (Exception ex)
            {
                TrataErro("35-ma:" + ex.ToString());
            }
        }

        internal static bool GetZipData(string name, out long TamanhoTotal, out long TotalArquivos)
        {
            TamanhoTotal = 0; TotalArquivos = 0;
            try
            {
                ICSharpCode.SharpZipLib.Zip.ZipFile zip= null;
                try
                {
                    using (FileStream fs = new FileStream(name, FileMode.Open, FileAccess.Read))
                    {
                        // TamanhoTotal is the archive file's size in bytes, not the uncompressed
                        // size of its contents.
                        TamanhoTotal = fs.Length;
                        zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(fs);
                        // TotalArquivos takes ZipFile.Size, the number of entries in the archive.
                        TotalArquivos = zip.Size;
                    }
                }
                finally
                {
                    // The archive is closed even if reading it fails; any exception then reaches
                    // the outer catch, which returns false.
                    if (zip != null) zip.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                TrataErro("57-bk:" + ex.ToString());
                return false;
            }
        }

        // em tempo de criação de arquivo, se o nome possuir caracteres inválidos, ele é retirado
        public static string GetValidPath(string name)
        {
            // Trims the name and drops one trailing double quote. It then returns the name only if
            // it has no characters from Path.GetInvalidPathChars; otherwise it returns "" and
            // nothing is removed.
            try
            {

            name = name.Trim();
            if (name.EndsWith("\"")) name = name.Substring(0, name.Length - 1);
            if(name.IndexOfAny(Path.GetInvalidPathChars())< 0) 
                return name;
            return "";

            }
            catch (Exception ex)
            {
                TrataErro(ex.ToString());
                return "";
            }
        }
    }
}
