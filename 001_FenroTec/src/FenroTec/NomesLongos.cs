/*
 * Collects names one at a time through Add, and CriaLista writes them one per line to a hidden
 * file in the user's temp folder and returns its full path. An empty list or any error yields ""
 * instead of a path, and errors go to Util.TrataErro.
 */
using System;
using System.IO;
using MyLib;

namespace FenroTec
{
	/// <summary>
	/// Summary description for NomesLongos.
	/// </summary>
	public class NomesLongos
	{
		public NomesLongos(string destino, string dirBase)
		{
			try
			{
				raiz = destino;
				this.dirBase = dirBase;
			}
			catch(Exception e)
			{
				Util.TrataErro("1-LN:"+e.ToString());
			}
		}

		public NomesLongos(string destino, Resultado resultados1)
		{
			try
			{
				this.listaNomesLongos = new MyStringList();
				resultados = resultados1;
			}
			catch(Exception e)
			{
				Util.TrataErro("2-LN:"+e.ToString());
			}
		}
		
		const string NOME_LISTA = "LongNamesList.txt";

		private string	raiz;
		private MyStringList listaNomesLongos;
		private Resultado resultados;
		private string dirBase;

		public void	Add(string nome)
		{
			listaNomesLongos.Add(nome);
		}

		public string CriaLista()
		{
			try
			{
				// Returning before the file is touched means an empty list leaves any earlier list
				// file in place.
				if(listaNomesLongos.Count == 0)
					return "";
				string nomeTmp = Path.GetTempPath() +  NOME_LISTA;
				// The list an earlier call left hidden is made writable again before it is overwritten.
				if(File.Exists(nomeTmp))
					File.SetAttributes(nomeTmp, FileAttributes.Normal);
				using(StreamWriter os = new StreamWriter(nomeTmp))
				{
					foreach(string nome in listaNomesLongos)
					{
						os.WriteLine(nome);
					}
				}
				// The hidden flag is set only after the writer is closed, on top of the file's
				// existing attributes.
				File.SetAttributes(nomeTmp, File.GetAttributes(nomeTmp) | FileAttributes.Hidden);
				return nomeTmp;
			}
			catch(Exception e)
			{
				// An error returns "", the same as an empty list, so the caller cannot tell the
				// two apart.
				Util.TrataErro("10-LN:"+e.ToString());
				return "";
			}
		}
	}
}
