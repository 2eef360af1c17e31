using System;
using System.Windows.Forms;
using System.IO;
using MyLib;

namespace FenroTec
{
	/// <summary>
	/// Useful to translate strings
	/// </summary>
	public static class Messages
	{

		#region Escreva GetMenuItens GetControls GetStatusBar GetHints
		
		/// <summary>
		/// Write string in file
		/// </summary>
		/// <param name="file">File</param>
		/// <param name="s">String</param>
		internal static void Escreva(StreamWriter file,string s)
		{
			// Each string is one line, so a text containing line breaks spans several lines of the
			// file.
			file.WriteLine(s);
		}
		
		/// <summary>
		/// Save menu itens
		/// </summary>
         /// <param name="file">File</param>
		/// <param name="p">Context menu strip</param>
		internal static void GetMenuItens(StreamWriter file,ContextMenuStrip p)
		{
			foreach (var item in p.Items)
			{
				// Only menu items are written. Separators and other item kinds are skipped, and
				// DropDownItems are not descended into.
				if (item is ToolStripMenuItem)
				   Escreva(file,((ToolStripMenuItem)item).Text);
			}
		}

		/// <summary>
		/// Save controls text itens
		/// </summary>
		/// <param name="file">File</param>
         /// <param name="cf">Control</param>
		internal static void GetControls(StreamWriter file,Control cf)
		{
			// A control's own text comes before its children's, so the file follows the order of
			// the control tree.
			if (cf.Text!="")
				Escreva(file,cf.Text);
			foreach (Control item in cf.Controls)
			{			
				// For lists, each item is written but not the control's own Text.
				if (item is ComboBox || item is ListBox)
				{
					if (item is ComboBox)
					{
						ComboBox comboBox=(ComboBox)item;
						for (int i=0;i<comboBox.Items.Count;i++)
							Escreva(file,comboBox.Items[i].ToString());
					}else
					{
						ListBox listBox=(ListBox)item;
						for (int i=0;i<listBox.Items.Count;i++)
							Escreva(file,listBox.Items[i].ToString());
					}
				} else if (item is GroupBox)
				{
					// Only group boxes are descended into. Their caption is written by the
					// recursive call, and children of other containers are not visited.
					GetControls(file,item);
				} else if (!(item is TextBox))
				{
					// TextBox contents are never written. Every other control gives its Text when
					// it is not empty.
					string s=item.Text;
					if (s!="")
						Escreva(file,s);
				}
			}
		}

		/// <summary>
		/// Save hints
		/// </summary>
		/// <param name="file">File</param>
         /// <param name="toolStripItemCollection">Hints</param>
		internal static void GetHints(StreamWriter file, ToolStripItemCollection toolStripItemCollection)
		{
			// One line is written per non-separator item, including a blank line when its tooltip
			// is empty.
			foreach (ToolStripItem item in toolStripItemCollection)
				if (!(item is ToolStripSeparator))
					Escreva(file,item.ToolTipText);
		}
		#endregion

		#region Messages

		/// <summary>Attention</summary>
		public static string Msg1="Attention";

		/// <summary>Error</summary>
		public static string Msg2="Error";

		/// <summary>Warning: </summary>
		public static string Msg3="Warning: ";

		/// <summary>Error reading </summary>
		public static string Msg4="Error reading ";

		/// <summary>There is no files or folders selected</summary>
		public static string Msg5="There is no folders or files selected!";

		/// <summary> to </summary>
		public static string Msg12=" to ";

		/// <summary>Operation Zip</summary>
		public static string Msg22="Zip";

		/// <summary>It wasn't possible to create the folder </summary>
		public static string Msg31="It wasn't possible to create the folder ";

		/// <summary>Error trying to delete </summary>
		public static string Msg37="Error trying to delete ";

		/// <summary>Updating: </summary>
		public static string Msg41="Updating: ";
		/// <summary>Testing: </summary>
		public static string Msg43="Testing: ";

		/// <summary>Analyzing...</summary>
		public static string Msg76="Analyzing...";
		
		/// <summary>Analyzing</summary>
		public static string Msg91="Analyzing ";

		/// <summary>Storing...</summary>
		public static string Msg77="Storing...";
		
		/// <summary>Error compressing </summary>
		public static string Msg95="Error compressing ";

		/// <summary>Error reading info from </summary>
		public static string Msg97="Error reading info from ";

		/// <summary>: No file found inside.</summary>
		public static string Msg102=": No file found inside.";

		/// <summary>Error testing file </summary>
		public static string Msg103="Error testing file ";

		/// <summary>. Remaining: </summary>
		public static string Msg111=". Remaining: ";

		/// <summary>Done.</summary>
		public static string Msg115="Done.";

		/// <summary>Added: </summary>
		public static string Msg116="Added: ";
		
		/// <summary> Updated = </summary>
		public static string Msg117=" Updated = ";
		
		/// <summary> Removed = </summary>
		public static string Msg118=" Removed = ";

		/// <summary>Tested = </summary>
		public static string Msg119="Tested = ";
		
		/// <summary>Fails = </summary>
		public static string Msg120="Fails = ";
		
		/// <summary>No fails.</summary>
		public static string Msg121="No fails.";

		/// <summary>There was errors saving to </summary>
		public static string Msg123="There was errors saving to ";

		/// <summary>The destination path is empty</summary>
		public static string Msg150="The destination path is empty";

		/// <summary>Deleting </summary>
		public static string Msg164="Deleting ";

		/// <summary>Error deleting </summary>
		public static string Msg228="Error deleting ";

		/// <summary>File not found: </summary>
		public static string Msg227="File not found: ";

		/// <summary> items?</summary>
		public static string Msg100=" items?";

		///<summary>Delete</summary>
		public static string Msg134="Delete ";

		/// <summary>Folder not found: </summary>
		public static string Msg128="Folder not found: ";

		/// <summary>It was not possible to move </summary>
		public static string Msg140="It was not possible to move ";
		
		///<summary> to Recycle Bin</summary>
		public static string Msg141=" to Recycle Bin";
		
		/// <summary>Moving </summary>
		public static string Msg233="Moving ";

		/// <summary>Testing mode</summary>
		public static string Msg236="Testing mode";

		/// <summary> to Recycle Bin?</summary>
		public static string Msg166=" to Recycle Bin?";

		/// <summary>Error restoring </summary>
		public static string Msg193="Error restoring ";
		#endregion
	}
}
