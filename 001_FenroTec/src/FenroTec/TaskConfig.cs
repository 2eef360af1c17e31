using System.Collections;

namespace FenroTec
{
    /// <summary>
    /// What a save writes into the zip at Destination.
    /// </summary>
    internal class TaskConfig
    {
        internal string Destination = "";
        internal bool MinimizePath;
        internal string Password = "";
        internal bool EncriptAll;
        /// <summary>
        /// Pairs of source path and entry name; a source ending in a separator is a folder.
        /// </summary>
        internal ArrayList arquivos = new ArrayList();

        internal void AddArquivo(string arquivo, string nome)
        {
            arquivos.Add(new string[] { arquivo, nome });
        }
    }
}
