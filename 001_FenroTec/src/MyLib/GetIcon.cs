/*
 * Asks the Windows shell for file and folder icons and caches them in an ImageList, returning the
 * image's index there, or -1 when no icon is obtained.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MyLib
{
	/// <summary>
	/// Summary description for GetIcon.
	/// </summary>
	internal class GetIcon
	{
		public GetIcon()
		{
		}

		const uint
		FILE_ATTRIBUTE_NORMAL     = 128,
		FILE_ATTRIBUTE_DIRECTORY  = 16;

		const uint SFGAO_HASSUBFOLDER			= 0x80000000; // quando isFolder

		public static int ExtIcon(string ext, ImageList iL)
		{
			// The key is the lower-cased extension, so "TXT" and "txt" share one entry.
			int i=iL.Images.IndexOfKey(ext.ToLower());
			if(i != -1)
				return i;
			
			// A made-up name is enough because GetHIcon tells the shell not to read the disk.
			Icon ic = Get("x."+ext, true);
			if(ic != null)
			{
				iL.Images.Add(ext.ToLower(), ic);
				// New images are appended, so the index is Count-1.
				return iL.Images.Count-1;
			}
			return -1;
		}

		public static int GetFile(string nome, ImageList iL, out SFGAO atributos)
		{
			return GetFileFolder(nome, iL, true, out atributos, SHGFI.SHGFI_LARGEICON);
		}
		
		public static int GetFolder(string nome, ImageList iL, out SFGAO atributos, SHGFI flagsAdicionais)
		{
			return GetFileFolder(nome, iL, false, out atributos, flagsAdicionais);
		}
		
		public static int	GetFileFolder(string nome, ImageList iL, bool isFile, out SFGAO atributos, SHGFI flagsAdicionais)
		{
			Win32Ico.SHFILEINFO shFile = GetHIcon(nome, isFile, true, flagsAdicionais);
			atributos = shFile.dwAttributes;
			
			string key = "";
			// The key is the shell's own icon index as text, so every file sharing an icon shares
			// one entry. A negative index leaves the key "".
			if((int)shFile.iIcon >= 0)
			{
				key = shFile.iIcon.ToString();
				int i=iL.Images.IndexOfKey(key);
				if(i >= 0)
				{
					// On a cache hit the fetched handle is still destroyed.
					Win32Ico.DestroyIcon(shFile.hIcon);
					return i;
				}
			}
			
			try
			{
				Icon icConverted = Icon.FromHandle(shFile.hIcon) ;
				iL.Images.Add(key, icConverted);
				return iL.Images.Count-1;
			}
			catch
			{
				return -1;
			}
			finally
			{
				// The image list keeps its own copy; the shell's handle is ours to destroy.
				Win32Ico.DestroyIcon(shFile.hIcon);
			}
		}
		
		public static Icon Get(string fName, bool isFile)
		{
			Win32Ico.SHFILEINFO shFile = GetHIcon(fName, isFile, false, SHGFI.SHGFI_LARGEICON);
			try
			{
				// The clone owns its own copy, so the shell's handle can be destroyed.
				return (Icon)Icon.FromHandle(shFile.hIcon).Clone();
			}
			catch
			{
				return null;
			}
			finally
			{
				Win32Ico.DestroyIcon(shFile.hIcon);
			}
		}
				
		private static Win32Ico.SHFILEINFO GetHIcon(string fName, bool isFile, bool getAtributos, SHGFI flagsAdicionais)
		{
			Win32Ico.SHFILEINFO shFile = new Win32Ico.SHFILEINFO();
			// With USEFILEATTRIBUTES the shell uses fileAttr instead of the real file, so the name
			// need not exist.
			SHGFI flags = flagsAdicionais | SHGFI.SHGFI_USEFILEATTRIBUTES | SHGFI.SHGFI_ICON;;
			if(getAtributos)
				flags |= SHGFI.SHGFI_ATTRIBUTES;
			
			uint fileAttr;
			if(isFile)
				fileAttr = FILE_ATTRIBUTE_NORMAL;
			else
				fileAttr = FILE_ATTRIBUTE_DIRECTORY;
			
			Win32Ico.SHGetFileInfo(fName, fileAttr, ref shFile,  (uint)Marshal.SizeOf(shFile), flags);
			return shFile;
		}
	}
}
