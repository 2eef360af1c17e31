// Stand-in for the Windows shell's file operation (shell32 SHFileOperation), which this machine
// lacks: it moves or deletes files and folders with System.IO. No undo, progress or prompts.
using System;
using System.IO;

namespace ShellLib
{
	public class ShellFileOperation
	{
		public enum FileOperations : uint
		{
			FO_MOVE = 0x0001,
			FO_DELETE = 0x0003
		}

		[Flags]
		public enum ShellFileOperationFlags : ushort
		{
			FOF_NOCONFIRMATION = 0x0010,
			FOF_ALLOWUNDO = 0x0040
		}

		public IntPtr OwnerWindow;
		public FileOperations Operation;
		public string[] SourceFiles = new string[] { };
		public string[] DestFiles = new string[] { };
		public ShellFileOperationFlags OperationFlags;
		public string ProgressTitle = "";

		public bool DoOperation()
		{
			try
			{
				for (int i = 0; i < SourceFiles.Length; i++)
				{
					// The shell reads its list as names ending in a double null.
					string de = SourceFiles[i].TrimEnd('\0');
					if (Operation == FileOperations.FO_DELETE)
					{
						if (Directory.Exists(de))
							Directory.Delete(de, true);
						else
							File.Delete(de);
						continue;
					}
					string para = DestFiles[Math.Min(i, DestFiles.Length - 1)].TrimEnd('\0');
					// Like the shell, a destination that is an existing folder receives the source.
					if (Directory.Exists(para))
						para = Path.Combine(para, Path.GetFileName(de));
					if (Directory.Exists(de))
						Directory.Move(de, para);
					else
						File.Move(de, para);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
