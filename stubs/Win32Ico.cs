// Stand-in for the Windows shell's icon lookup (shell32 SHGetFileInfo), which this machine lacks.
// It answers every name with one blank placeholder icon, an icon index that tells a file (1)
// from a folder (0), and no attributes.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace MyLib
{
	[Flags]
	public enum SHGFI : uint
	{
		SHGFI_LARGEICON = 0x0,
		SHGFI_OPENICON = 0x2,
		SHGFI_USEFILEATTRIBUTES = 0x10,
		SHGFI_ICON = 0x100,
		SHGFI_ATTRIBUTES = 0x800,
		SHGFI_SELECTED = 0x10000
	}

	[Flags]
	public enum SFGAO : uint
	{
		SFGAO_HASSUBFOLDER = 0x80000000
	}

	internal class Win32Ico
	{
		const uint FILE_ATTRIBUTE_DIRECTORY = 16;

		private static IntPtr hIconVazio = IntPtr.Zero;

		[StructLayout(LayoutKind.Sequential)]
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public SFGAO dwAttributes;
		}

		public static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags)
		{
			if (hIconVazio == IntPtr.Zero)
			{
				using (Bitmap vazio = new Bitmap(16, 16))
					hIconVazio = vazio.GetHicon();
			}
			psfi.hIcon = hIconVazio;
			psfi.iIcon = (dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0 ? 0 : 1;
			psfi.dwAttributes = 0;
			return new IntPtr(1);
		}
	}
}
