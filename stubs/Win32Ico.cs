// Stand-in for the Windows shell's icon lookup (shell32 SHGetFileInfo) and user32's DestroyIcon,
// which this machine lacks. It answers every name with a new handle to a blank placeholder icon,
// an icon index that tells a file (1) from a folder (0), and no attributes; DestroyIcon frees
// such a handle, which under Mono's GDI+ is a bitmap.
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

		private static Bitmap vazio = new Bitmap(16, 16);

		[StructLayout(LayoutKind.Sequential)]
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public SFGAO dwAttributes;
		}

		public static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags)
		{
			psfi.hIcon = vazio.GetHicon();
			psfi.iIcon = (dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0 ? 0 : 1;
			psfi.dwAttributes = 0;
			return new IntPtr(1);
		}

		[DllImport("gdiplus.dll")]
		private static extern int GdipDisposeImage(IntPtr image);

		public static bool DestroyIcon(IntPtr hIcon)
		{
			return GdipDisposeImage(hIcon) == 0;
		}
	}
}
