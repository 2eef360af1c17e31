using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace FenroTec
{
    /// <summary>
    /// Writes a save into the zip at cfg.Destination in one pass: the entries named in removeList
    /// go, the added files and folders are written under their entry names, and the other entries
    /// stay as they are. With EncriptAll every file entry is written encrypted with Password, the
    /// old ones too. On a failure the zip is left as it was and the exception is thrown on.
    /// </summary>
    internal class DoZip
    {
        /// <summary>
        /// Hands an entry of the archive being updated back to it as the data of a new entry.
        /// </summary>
        private class EntradaExistente : IStaticDataSource
        {
            private ZipFile zip;
            private ZipEntry entrada;

            internal EntradaExistente(ZipFile zip, ZipEntry entrada)
            {
                this.zip = zip;
                this.entrada = entrada;
            }

            /// <summary>
            /// The entry is read into memory, as the archive asks its source for a length.
            /// </summary>
            public Stream GetSource()
            {
                MemoryStream dados = new MemoryStream();
                using (Stream s = zip.GetInputStream(entrada))
                    s.CopyTo(dados);
                dados.Position = 0;
                return dados;
            }
        }

        /// <summary>
        /// removeList holds upper-cased entry names with '\'. update false starts a new archive.
        /// </summary>
        public DoZip(TaskConfig cfg, ArrayList removeList, bool update)
        {
            ZipFile zip = null;
            try
            {
                zip = update ? new ZipFile(cfg.Destination) : ZipFile.Create(cfg.Destination);
                if (cfg.EncriptAll)
                    zip.Password = cfg.Password;
                zip.BeginUpdate();
                // The entries read are those of the archive as it was; the update changes them
                // only on commit.
                foreach (ZipEntry ze in zip)
                {
                    if (removeList.Contains(Util.SemBarra(ze.Name.Replace("/", "\\")).ToUpper()))
                        zip.Delete(ze);
                    else if (cfg.EncriptAll && ze.IsFile)
                        zip.Add(new EntradaExistente(zip, ze), ze.Name);
                }
                foreach (string[] arquivo in cfg.arquivos)
                {
                    if (arquivo[0].EndsWith("\\"))
                        zip.AddDirectory(arquivo[1]);
                    else
                        zip.Add(arquivo[0], arquivo[1]);
                }
                zip.CommitUpdate();
            }
            catch (Exception e)
            {
                Util.TrataErro("1-dz:" + e.ToString());
                MessageBox.Show(Messages.Msg123 + cfg.Destination);
                throw;
            }
            finally
            {
                if (zip != null)
                    zip.Close();
            }
        }
    }
}
