using System;
using System.Collections;

namespace MyLib
{
	/// <summary>MyStringList is a ArrayList with useful methods</summary>
	public class MyStringList:ArrayList
	{
		/// <summary>Strings accessor</summary>
		public new string this[int i] 
		{
			get
			{
				// An element whose ToString gives null, or a null element, fails here. An index
				// outside 0..Count-1 gives IndexOutOfRangeException.
				if (i>=0 && i<this.Count)
					return base[i].ToString();
				throw new System.IndexOutOfRangeException();
			}
		
			set
			{
				if (i>=0 && i<this.Count)
					base[i]=value;
				else
					throw new System.IndexOutOfRangeException();
			}
		}
		
		/// <summary>Index to an value</summary>
		/// <param name="valor">Value</param> 
		/// <returns>Value position (0 based)</returns>
		public int IndexOf(string valor)
		{
			// The match ignores case through ToLower with the current culture. A null value
			// throws.
			valor=valor.ToLower();
			for (int i=0;i<this.Count;i++)
				if (valor==this[i].ToLower())
					return i;
			return -1;
		}

		/// <summary>Index to an value</summary>
		/// <param name="valor">Value</param> 
		/// <returns>Value position (0 based) -1 not in the string list</returns>
		/// <remarks>Use if the string list is sorted</remarks>
		public int BinarySearch(string valor)
		{
			int i;
			if (this.BinarySearch(valor,out i))
				return i;
			else
				return -1;
		}

		/// <summary>Search string</summary>
		/// <param name="valor">string value to search</param>
		/// <param name="atual">Real position or nearest if not found</param>
		/// <returns>True success false failure</returns>
		/// <remarks>Use it if the string list is sorted ascending</remarks>
		public bool BinarySearch(string valor, out int atual)
		{
			atual=-1;

			if (this.Count<=0)
				return false; // Nada para pesquisar

			int max=this.Count; // Valor máximo
			int min=0; // Valor mínimo
			int antigo=int.MaxValue; // Apara erros de arredondamento do bissecção use int.MaxValue
			valor=valor.ToLower();
			int cond;
			do
			{
				antigo=atual;
				// The list must be ascending under this same lowercase CompareTo. The loop stops
				// on a match or when the midpoint repeats.
				atual=(max+min)/2; // Posição atual do bissecção					
				cond=this[atual].ToLower().CompareTo(valor); // Mais uma iteração
				if (cond>0)
					max=atual; // Bissecção abaixo 
				else
					if (cond<0)
						min=atual; // Bissecção acima
			}
			while (cond!=0 && antigo!=atual);

			if (cond==0)
				return true; // Encontrou

			// Stopping on a greater element steps back one, so atual points at the element below.
			// For ["a","c"], "b" ends at 0 ("a"). A value below every element also ends at 0.
			if (cond>0 && atual>0) // Nem achou e cond<0. Não está na lista mas fica na posição menor ou igual
				atual--;

			return false;
		}

		/// <summary>Read an series of Ini file values</summary>
		/// <param name="ini">Ini file</param>
		/// <param name="seção">Section to read</param>
		public void LeIni(IniReader ini, string seção)
		{
			int i=1;
			this.Clear();
			string s;
			do
			{
				// Keys run "1", "2", ... and reading stops at the first missing, empty or blank
				// value. Values after such a gap are never loaded.
				s=ini.ReadString(seção,i.ToString(),"");
				s=s.Trim();
				if (s!="")
				{
					this.Add(s);
					i++;
				}
			}
			while (s!=""); 
		}

		/// <summary>Save an series of Ini file values</summary>
		/// <param name="ini">Ini file</param>
		/// <param name="seção">Section to save</param>
		public void SalvaIni(IniReader ini, string seção)
		{
			// Clearing the section first drops higher-numbered keys left by a longer earlier list,
			// which LeIni would otherwise read back.
			ini.DeleteSection(seção);
			for (int i=1;i<=Count;i++)
				ini.Write(seção, i.ToString(), this[i-1]);
		}
	}
}
