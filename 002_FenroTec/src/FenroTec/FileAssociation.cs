using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace FenroTec
{
    /// <summary>
    /// Registers a file extension under HKEY_CLASSES_ROOT: the extension points to ProperName
    /// with its content type, and ProperName holds FullName, the icon and one shell command per
    /// verb.
    /// </summary>
    class FileAssociation
    {
        public string Extension = "";
        public string ContentType = "";
        public string FullName = "";
        public string ProperName = "";
        public string IconPath = "";
        private List<string[]> comandos = new List<string[]>();

        public void AddCommand(string verb, string command)
        {
            comandos.Add(new string[] { verb, command });
        }

        public void Create()
        {
            using (RegistryKey ext = Registry.ClassesRoot.CreateSubKey("." + Extension))
            {
                ext.SetValue("", ProperName);
                ext.SetValue("Content Type", ContentType);
            }
            using (RegistryKey tipo = Registry.ClassesRoot.CreateSubKey(ProperName))
            {
                tipo.SetValue("", FullName);
                using (RegistryKey icone = tipo.CreateSubKey("DefaultIcon"))
                    icone.SetValue("", IconPath);
                foreach (string[] comando in comandos)
                    using (RegistryKey cmd = tipo.CreateSubKey(@"shell\" + comando[0] + @"\command"))
                        cmd.SetValue("", comando[1]);
            }
        }
    }
}
