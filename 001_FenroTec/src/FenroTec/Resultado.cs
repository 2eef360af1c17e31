namespace FenroTec
{
    /// <summary>
    /// Counters of a restore: entries that failed and files found in use.
    /// </summary>
    public struct Resultado
    {
        public int Falhas;
        public int EmUso;
    }
}
