/*
 * Holds three user settings and the registration in static fields, and copies them to and from the
 * current user's registry key for one application. LeDados reads each value with a fallback: 0 for
 * MinimizePath, 1 for the other two flags, and for the name and code whatever registro already
 * holds. Save writes the flags back as 1 or 0 and the name and code as strings. Both methods open
 * the key with CreateSubKey, so a missing key is created rather than failing. Any exception is
 * handed to Util.TrataErro with a tag instead of being thrown.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace FenroTec
{
    /// <summary>
    /// The applications whose settings are kept, each under its own registry key.
    /// </summary>
    public enum qualAplic
    {
        unzip
    }

    /// <summary>
    /// Settings and registration, kept under HKEY_CURRENT_USER\Software\FenroTec\ and the
    /// application's name.
    /// </summary>
    internal static class Config
    {
        /// <summary>
        /// These initial values apply until LeDados runs, and they stay if reading fails before a
        /// field is set.
        /// </summary>
        internal static bool minimizePathUnZip = false;
        internal static bool openFolder = true;
        internal static bool hintUseRightButton = true;
        internal static Registro registro = new Registro();

        private static string Chave(qualAplic aplic)
        {
            return @"Software\FenroTec\" + aplic.ToString();
        }

        internal static void LeDados(Form f, qualAplic aplic)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Chave(aplic)))
                {
                    minimizePathUnZip = Util.LeKey(key, "MinimizePath", 0) != 0;
                    openFolder = Util.LeKey(key, "OpenFolder", 1) != 0;
                    hintUseRightButton = Util.LeKey(key, "HintUseRightButton", 1) != 0;
                    // Passing the current name as the default leaves registro unchanged when the
                    // value is absent.
                    registro.setNome(Util.LeKeyDefault(key, "Name", registro.getNome()));
                    registro.setCode(Util.LeKeyDefault(key, "Code", registro.getCode()));
                }
            }
            catch (Exception e)
            {
                // Fields read before the failure keep their new values; the rest keep the old
                // ones.
                Util.TrataErro("1-cf:" + e.ToString());
            }
        }

        internal static void Save(Form f, qualAplic aplic)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Chave(aplic)))
                {
                    // The flags are stored as 1 or 0 because LeDados treats any nonzero value as
                    // true.
                    key.SetValue("MinimizePath", minimizePathUnZip ? 1 : 0);
                    key.SetValue("OpenFolder", openFolder ? 1 : 0);
                    key.SetValue("HintUseRightButton", hintUseRightButton ? 1 : 0);
                    key.SetValue("Name", registro.getNome());
                    key.SetValue("Code", registro.getCode());
                }
            }
            catch (Exception e)
            {
                Util.TrataErro("2-cf:" + e.ToString());
            }
        }
    }
}
