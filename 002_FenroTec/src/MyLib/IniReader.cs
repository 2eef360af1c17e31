using System;
using System.Collections.Generic;
using System.IO;

namespace MyLib
{
	/// <summary>Reads and writes the sections and keys of an INI file</summary>
	public class IniReader
	{
		private string arquivo;
		// Sections and keys are found without regard to case and written in the order they came.
		private List<string> seções = new List<string>();
		private Dictionary<string, List<string[]>> valores = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Opens an INI file; a missing file starts empty</summary>
		/// <param name="arquivo">Ini file</param>
		public IniReader(string arquivo)
		{
			this.arquivo = arquivo;
			if (!File.Exists(arquivo))
				return;
			List<string[]> seção = null;
			foreach (string linha in File.ReadAllLines(arquivo))
			{
				string l = linha.Trim();
				int igual = l.IndexOf('=');
				if (l.StartsWith("[") && l.EndsWith("]"))
					seção = Seção(l.Substring(1, l.Length - 2).Trim());
				else if (seção != null && igual > 0 && !l.StartsWith(";"))
					seção.Add(new string[] { l.Substring(0, igual).Trim(), l.Substring(igual + 1).Trim() });
			}
		}

		private List<string[]> Seção(string nome)
		{
			List<string[]> seção;
			if (!valores.TryGetValue(nome, out seção))
			{
				seção = new List<string[]>();
				valores[nome] = seção;
				seções.Add(nome);
			}
			return seção;
		}

		/// <summary>Value of a key, or def when the section or key is missing</summary>
		public string ReadString(string section, string key, string def)
		{
			List<string[]> seção;
			int i;
			if (valores.TryGetValue(section, out seção) && (i = Posição(seção, key)) >= 0)
				return seção[i][1];
			return def;
		}

		private static int Posição(List<string[]> seção, string key)
		{
			return seção.FindIndex(par => string.Equals(par[0], key, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Sets a key and saves the file</summary>
		public void Write(string section, string key, string value)
		{
			List<string[]> seção = Seção(section);
			string[] novo = new string[] { key, value };
			int i = Posição(seção, key);
			if (i >= 0)
				seção[i] = novo;
			else
				seção.Add(novo);
			Salva();
		}

		/// <summary>Removes a section with all its keys and saves the file</summary>
		public void DeleteSection(string section)
		{
			if (valores.Remove(section))
			{
				seções.RemoveAll(s => string.Equals(s, section, StringComparison.OrdinalIgnoreCase));
				Salva();
			}
		}

		private void Salva()
		{
			using (StreamWriter w = new StreamWriter(arquivo))
			{
				foreach (string nome in seções)
				{
					w.WriteLine("[" + nome + "]");
					foreach (string[] par in valores[nome])
						w.WriteLine(par[0] + "=" + par[1]);
				}
			}
		}
	}
}
