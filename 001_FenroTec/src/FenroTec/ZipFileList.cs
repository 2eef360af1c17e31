/*
 * Holds the entries of one zip archive as ZipData items, kept sorted by lower-cased name so that
 * lookups can binary-search with CompareSearchData. The constructor reads the archive. Add,
 * AddFolder and addEmptyFolder insert items taken from disk and re-sort the list. DelEntry and
 * DelFolder remove items and record their upper-cased names in deletedList. Folder queries find
 * the first name with the folder prefix through FindIndex, then scan forward while names keep that
 * prefix; containTheFolder separates files directly in the folder from deeper subfolders.
 * GetAddedFiles passes the items taken from disk to a TaskConfig.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace FenroTec
{
	/// <summary>
	/// Orders ZipData items by lower-cased name; the binary searches done through CompareSearchData
	/// depend on this order. A failed cast reports the error and returns 0, which treats the pair
	/// as equal.
	/// </summary>
	public class CompareData : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object x, object y)
        {
            try
            {
                ZipData sx = (ZipData)x;
                ZipData sy = (ZipData)y;
                return String.Compare(sx.name.ToLower(), sy.name.ToLower());
            }
            catch (Exception e)
            {
                Util.TrataErro("1-zf:" + e.ToString());
                return 0;
            }
        }
    }

	/// <summary>
	/// Serves BinarySearch with a string value. x is the list element and y is the searched string,
	/// and both are lower-cased to match the order CompareData sorts by.
	/// </summary>
	public class CompareSearchData : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object x, object y)
        {
            try
            {
                ZipData sx = (ZipData)x;
                string sy = (string)y;
                return String.Compare(sx.name.ToLower(), sy.ToLower());
            }
            catch (Exception e)
            {
                Util.TrataErro("2-zf:" + e.ToString());
                return 0;
            }
        }
    }

	//---------------------------------
	internal class ZipData
	{
		/// <summary>
		/// name is the entry path inside the archive, passed through Util.SemBarra. fullName is the
		/// source path on disk for items added from disk and empty for items read from the archive;
		/// GetAddedFiles uses it to tell the two apart.
		/// </summary>
		public string name,fullName;
		public DateTime date;
		public long size;
		public float compression;
		public bool isEncrypted;
		public bool IsDirectory;

		//------------------------
		public ZipData(string	name, string oldName,
						DateTime date,
						long size,
						float compression,
						bool isEncrypted, bool IsDirectory)
		{
			try
			{
				this.name = Util.SemBarra(name);
				fullName = oldName;
				this.date = date;
				this.size = size;
				this.compression = compression;
				this.isEncrypted = isEncrypted;
				this.IsDirectory = IsDirectory;
			}
			catch( Exception e)
			{
				Util.TrataErro("3-zf:" + e.ToString());
			}
		}
	}

	//---------------------------------
	public class ZipFileList : ArrayList
    {
        string zipFileName;
        /// <summary>
        /// Sum of the uncompressed sizes of the entries read by the constructor; later adds and
        /// deletes leave it unchanged.
        /// </summary>
        long totalSize;
        /// <summary>
        /// Upper-cased names of removed items in removal order; the same name can appear more than
        /// once.
        /// </summary>
        ArrayList deletedList = new ArrayList();

        public ZipFileList(string zip)
        {
            ZipFile zip1 = null;
            try
            {
                zipFileName = zip;
                zip1 = new ZipFile(zip);

                foreach (ZipEntry ze in zip1)
                {
                    float ratio = 0.0F;
                    // Zero-length entries keep ratio 0, which also avoids a division by zero.
                    if (ze.Size != 0)
                    {
                        // Encrypted entries have 12 bytes taken off the compressed size before the
                        // ratio is computed. Example: Size 1000 with an encrypted CompressedSize
                        // of 412 gives csz 400 and a ratio of 100 × (1 − 0.4) = 60. A result below
                        // zero, where the compressed data is larger than the input, is clamped to
                        // 0.
                        long csz = ze.CompressedSize;
                        if (ze.IsCrypted)
                            csz = csz - 12;
                        ratio = (100 * (1 - ((float)(csz) / (float)(ze.Size))));
                        if (ratio < 0.0F)
                            ratio = 0.0F;
                    }
                    totalSize += ze.Size;
                    // Archive names use '/'. They are converted to '\\' here to match the
                    // backslash paths that the folder queries split on.
                    Add(new ZipData(ze.Name.Replace("/", "\\"), "", ze.DateTime, ze.Size, ratio, ze.IsCrypted, ze.IsDirectory));
                }
                IComparer myComparer = new CompareData();
                // Entries arrive in archive order; one sort at the end sets the order that
                // BinarySearch depends on.
                Sort(myComparer);
            }
            catch (Exception e)
            {
                // On a read failure the error is reported and shown. The list keeps the entries
                // added before the failure, unsorted, and the finally block still closes the
                // archive.
                Util.TrataErro("4-zf:" + e.ToString());
                MessageBox.Show("Bad zip file: " + zip);
            }
            finally
            {
                if (zip1 != null)
                    zip1.Close();
            }
        }

        //------------------------
        public void Add(string fileName, string entryName)
        {
            try
            {
                // The archive file itself is never added as one of its own entries; the comparison
                // ignores case.
                if (fileName.ToUpper() != zipFileName.ToUpper())
                {
                    // Any item with the same entry name is removed first, so names stay unique.
                    // That removal is also recorded in deletedList.
                    DelEntry(entryName);
                    FileInfo fi = new FileInfo(fileName);
                    Add(new ZipData(entryName, fileName, fi.CreationTime, fi.Length, 0f, false, false));
                    IComparer myComparer = new CompareData();
                    // Re-sorting after every add keeps BinarySearch valid for the next lookup.
                    Sort(myComparer);
                }
            }
            catch (Exception e)
            {
                Util.TrataErro("5-zf:" + e.ToString());
            }
        }

        //------------------------
        public string getName(int i)
        {
            try
            {
                // Out-of-range indexes and null items give an empty name instead of throwing.
                if (i < 0 || i >= Count)
                    return "";
                ZipData zd = (ZipData)this[i];
                if (zd != null)
                    return zd.name;
            }
            catch (Exception e)
            {
                Util.TrataErro("6-zf:" + e.ToString());
            }
            return "";
        }

        //------------------------
        internal ArrayList GetDirectories(string dir)
        {
            try
            {
                ArrayList ret = new ArrayList();
                int i = FindIndex(dir);
                // Returns null rather than an empty list when FindIndex finds no position for dir.
                if (i < 0) return null;

                // Scans the run of names that start with dir. Each name that reaches into a deeper
                // folder contributes that folder's path, such as "a\b" from "a\b\c.txt" for dir
                // "a". ret.IndexOf drops repeats.
                while (i < Count && getName(i).ToLower().StartsWith(dir.ToLower()))
                {
                    ZipData zd = (ZipData)this[i];
                    int posEnd = containTheFolder(dir, zd);
                    if (posEnd >= 0)
                    {
                        string s = zd.name.Substring(0, posEnd);
                        if (ret.IndexOf(s) == -1)
                        {
                            ret.Add(s);
                        }
                    }
                    i++;
                }
                return ret;
            }
            catch (Exception e)
            {
                Util.TrataErro("7-zf:" + e.ToString());
                return null;
            }
        }

        //------------------------
        private static int containTheFolder(string dir, ZipData zd)
        {
            try
            {
                int pos = -1;
                // Returns the end of the first path segment below dir, or -1 when the item lies
                // directly in dir; posNext skips the separator after dir. Example: for dir "a" and
                // name "a\b\c.txt", the search from index 2 finds '\\' at 3, so the caller takes
                // "a\b". For "a\c.txt" it finds none.
                int posNext = dir.Length + 1;
                string n = Util.SemBarra(zd.name);
                if (n.Length >= dir.Length + 1)
                {
                    pos = n.IndexOf(@"\", posNext);
                }
                // A directory item with no further separator, such as "a\b" under "a", is itself a
                // subfolder, so its whole length is returned.
                if (pos == -1 && zd.IsDirectory && n.StartsWith(Util.ComBarraX(dir)))
                    return zd.name.Length;
                return pos;
            }
            catch (Exception e)
            {
                Util.TrataErro("8-zf:" + e.ToString());
                return -1;
            }
        }

        //------------------------
        private int FindIndex(string dir)
        {
            try
            {
                string name;
                // On a miss, BinarySearch returns the bitwise complement of the insertion point,
                // and -i - 1 turns it back into that point. Example: with names "a", "a\x.txt",
                // "c" and dir "b", the miss gives -3, so i is 2. "c" lacks the prefix, so i
                // becomes 3 and the caller's loop ends at once.
                int i = IndexOf(ref dir);
                if (i < 0) i = -i - 1;
                // An insertion point at the end returns -1, which callers treat as dir not found.
                if (i < 0 || i >= Count)
                    return -1;
                name = getName(i);
                if (!name.ToLower().StartsWith(dir.ToLower()))
                {
                    i++;
                }
                return i;
            }
            catch (Exception e)
            {
                Util.TrataErro("9-zf:" + e.ToString());
                return -1;
            }
        }

        //------------------------
        private int IndexOf(string dir)
        {
            return IndexOf(ref dir);
        }

        //------------------------
        private int IndexOf(ref string item)
        {
            // The ref parameter writes the normalized name back, so the later prefix check in
            // FindIndex uses the normalized dir.
            item = Util.SemBarra(item);
            IComparer myComparer = new CompareSearchData();
            int i = BinarySearch(item, myComparer);
            return i;
        }

        //------------------------
        internal ArrayList GetFiles(string dir)
        {
            try
            {
                ArrayList ret = new ArrayList();
                int i = FindIndex(dir);
                if (i < 0) return null;

                // Collects the ZipData of files directly in dir and leaves items with a deeper
                // folder segment out. An error on one item is reported and the scan goes on.
                while (i < Count && getName(i).ToLower().StartsWith(dir.ToLower()))
                {
                    try
                    {
                        ZipData zd = (ZipData)this[i];
                        if (!zd.IsDirectory)
                        {
                            int posEnd = containTheFolder(dir, zd);
                            if (posEnd == -1)
                            {
                                ret.Add(zd);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Util.TrataErro(e.ToString());
                    }
                    i++;
                }
                return ret;
            }
            catch (Exception e)
            {
                Util.TrataErro("10-zf:" + e.ToString());
                return null;
            }
        }

        //------------------------
        internal bool HasSubfolder(string dir)
        {
            try
            {
                int i = FindIndex(dir);
                if (i < 0) return false;
                while (i < Count && getName(i).ToLower().StartsWith(dir.ToLower()))
                {
                    ZipData zd = (ZipData)this[i];
                    int posEnd = containTheFolder(dir, zd);
                    // Stops at the first item that shows a folder below dir.
                    if (posEnd >= 0)
                    {
                        return true;
                    }
                    i++;
                }
                return false;
            }
            catch (Exception e)
            {
                Util.TrataErro("11-zf:" + e.ToString());
                return false;
            }
        }

        //------------------------
        internal bool DelEntry(string nome)
        {
            try
            {
                // Needs an exact match that ignores case. On a hit the stored item is removed and
                // the name as passed in, upper-cased, is recorded.
                int idx = IndexOf(nome);
                if (idx >= 0)
                {
                    RemoveAt(idx);
                    deletedList.Add(nome.ToUpper());
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Util.TrataErro("12-zf:" + e.ToString());
                return false;
            }
        }

        //------------------------
        internal void DelFolder(string dir)
        {
            try
            {
                // dir is normalized before FindIndex, so the prefix and separator checks below see
                // it in the same form as the stored names, which also went through Util.SemBarra.
                dir = Util.SemBarra(dir);
                int i = FindIndex(dir);
                if (i < 0) return;

                while (i < Count && getName(i).ToLower().StartsWith(dir.ToLower()))
                {
                    string n = getName(i);

                    // The separator check after dir keeps a sibling like "abc2" from matching a
                    // delete of "abc"; dir's own entry matches, and an empty dir matches everything.
                    bool b = dir == "" || n.ToLower().StartsWith(dir.ToLower()) &&
                        (n.Length == dir.Length || n[dir.Length] == '\\');

                    if (b)
                    {
                        try
                        {
                            deletedList.Add(n.ToUpper());
                            RemoveAt(i);
                            // RemoveAt shifts the next item into index i. The decrement cancels
                            // the i++ below, so that item is checked too.
                            i--;
                        }
                        catch
                        {
                        }
                    }
                    i++;
                }
            }
            catch (Exception e)
            {
                Util.TrataErro("13-zf:" + e.ToString());
            }
        }

        //------------------------
        internal ArrayList GetDeletedList()
        {
            // Returns the list the class keeps appending to, so later deletions still show in it.
            return deletedList;
        }

        //------------------------
        internal TaskConfig GetAddedFiles()
        {
            try
            {
                TaskConfig ret = new TaskConfig();
                for (int i = 0; i < Count; i++)
                {
                    try
                    {
                        ZipData zd = (ZipData)this[i];
                        // Only items added from disk carry a fullName, so archive entries are
                        // skipped. A directory item has Util.ComBarraX applied to fullName in
                        // place, which changes the stored item. A failing item is skipped
                        // silently.
                        if (zd.fullName != "")
                        {
                            if (zd.IsDirectory)
                            {
                                zd.fullName = Util.ComBarraX(zd.fullName);
                            }
                            ret.AddArquivo(zd.fullName, zd.name);
                        }
                    }
                    catch
                    {
                    }
                }
                return ret;
            }
            catch (Exception e)
            {
                Util.TrataErro("14-zf:" + e.ToString());
                return null;
            }
        }

        //------------------------
        internal void AddFolder(Form f, string dir, string baseDir)
        {
            try
            {
                if (Directory.Exists(dir))
                {
                    // The wait cursor is set only when dir exists, but the finally block clears it
                    // in every case.
                    f.UseWaitCursor = true;
                    // A path shorter than 4 characters, such as "C:\" with length 3, is used as
                    // its own base. Otherwise its parent becomes oldBaseDir, so entry names keep
                    // the folder's own name.
                    if (dir.Length < 4)
                    {
                        AddRecursive(dir, dir, baseDir);
                    }
                    else
                    {
                        AddRecursive(dir, Path.GetDirectoryName(dir), baseDir);
                    }
                }
            }
            catch (Exception e)
            {
                Util.TrataErro("14-zf:" + e.ToString());
            }
            finally
            {
                f.UseWaitCursor = false;
            }
        }

        //------------------------
        // The entry name of a path being added: with no baseDir, the path without its root; else
        // baseDir followed by the part of the path below oldBaseDir.
        private static string NomeEntrada(string path, string oldBaseDir, string baseDir)
        {
            string name;

            // Example with no baseDir: "C:\data\photos\x.jpg" has root "C:\" of length 3, which
            // gives "data\photos\x.jpg".
            if (baseDir == "")
                name = path.Substring(Path.GetPathRoot(path).Length);
            else
                name = Util.ComBarraX(baseDir) + path.Substring(Util.ComBarraX(oldBaseDir).Length);
            return name.Replace("/", "\\");
        }

        //------------------------
        private void addEmptyFolder(string dir, string oldBaseDir, string baseDir)
        {
            try
            {
                DirectoryInfo fi = new DirectoryInfo(dir);
                // An empty folder gets a directory item of size 0 with fullName set to its disk
                // path, so GetAddedFiles hands it over as well.
                Add(new ZipData(NomeEntrada(dir, oldBaseDir, baseDir), dir, fi.CreationTime, 0, 0f, false, true));
                IComparer myComparer = new CompareData();
                Sort(myComparer);
            }
            catch (Exception e)
            {
                Util.TrataErro(e.ToString());
            }
        }

        //------------------------
        private void AddRecursive(string dir, string oldBaseDir, string baseDir)
        {
            try
            {
                string[] files = Directory.GetFiles(dir);
                foreach (string f in files)
                {
                    // Files are added before subfolders are walked. The archive file itself is
                    // skipped, and an error on one file skips only that file.
                    if (f.ToUpper() != zipFileName.ToUpper())
                    {
                        try
                        {
                            FileInfo fi = new FileInfo(f);
                            Add(f, NomeEntrada(f, oldBaseDir, baseDir));
                        }
                        catch
                        {
                        }
                    }
                }
                string[] dirs = Directory.GetDirectories(dir);
                foreach (string d in dirs)
                {
                    AddRecursive(d, oldBaseDir, baseDir);
                }
                // Only a folder with neither files nor subfolders gets a directory item of its
                // own; other folders appear through their contents.
                if (files.Length == 0 && dirs.Length == 0)
                {
                    addEmptyFolder(dir, oldBaseDir, baseDir);
                }
                // DoEvents processes pending window messages after each folder, so the form keeps
                // responding during a long walk.
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception e)
            {
                Util.TrataErro("15-zf:" + e.ToString());
            }
        }

        //------------------------
        internal ArrayList GetFilesInDir(string dir)
        {
            long totalSize;
            // Discards the size total for callers that need only the names.
            return GetFilesInDir(dir, out totalSize);
        }

        //------------------------
        internal ArrayList GetFilesInDir(string dir, out long totalSize)
        {
            totalSize = 0;
            try
            {
                dir = Util.SemBarra(dir);
                ArrayList ret = new ArrayList();
                int i = FindIndex(dir);
                // totalSize stays 0 whenever null is returned.
                if (i < 0) return null;

                while (i < Count && getName(i).ToLower().StartsWith(dir.ToLower()))
                {
                    try
                    {
                        ZipData zd = (ZipData)this[i];
                        if (!zd.IsDirectory)
                        {
                            // Unlike GetFiles, this takes files at any depth. It checks only that
                            // a separator follows dir, not that no deeper one exists. Example: dir
                            // "a" takes "a\x.txt" and "a\b\y.txt" but not "ab\z.txt"; an empty dir
                            // takes every file.
                            bool b = dir == "" || zd.name.ToLower().StartsWith(dir.ToLower()) &&
                                zd.name.Length > dir.Length && zd.name[dir.Length] == '\\';
                            if (b)
                            {
                                ret.Add(zd.name);
                                totalSize += zd.size;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Util.TrataErro(e.ToString());
                    }
                    i++;
                }
                return ret;
            }
            catch (Exception e)
            {
                Util.TrataErro(e.ToString());
                return null;
            }
        }

        //------------------------
        internal string GetMDC()
        {
            try
            {
                string ret = "";
                bool primeiro = true;

                for (int i = 0; i < Count; i++)
                {
                    try
                    {
                        ZipData zd = (ZipData)this[i];
                        // Each directory item passes its own name, and each file passes its parent
                        // folder, to Util.GetMMC, which updates ret and primeiro by ref. As soon
                        // as ret is empty after an item, the method returns "".
                        if (zd.IsDirectory)
                        {
                            Util.GetMMC(ref ret, ref primeiro, zd.name);
                            if (ret == "")
                                return "";
                        }
                        else
                        {
                            string pathDest = Path.GetDirectoryName(zd.name);
                            Util.GetMMC(ref ret, ref primeiro, pathDest);
                            if (ret == "")
                                return "";
                        }
                    }
                    catch
                    {
                    }
                }
                if (ret != "")
                    ret = Util.ComBarraX(ret);
                return ret;
            }
            catch (Exception e)
            {
                Util.TrataErro("14-cf:" + e.ToString());
                return "";
            }
        }

        //------------------------
        internal long GetSize()
        {
            return totalSize;
        }

        //------------------------
        internal long GetSize(string name)
        {
            try
            {
                // A missing name, a null item and any error all return 0, the same as an empty
                // file.
                int idx = IndexOf(name);
                if (idx >= 0)
                {
                    ZipData zd = (ZipData)this[idx];
                    if (zd != null)
                        return zd.size;
                }
            }
            catch
            {
            }
            return 0;
        }
    }
}
