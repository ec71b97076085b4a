namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die eingelesene Datei eines Gebäudeimports, wie sie als Quellsatz
    /// (Tab_Importquelle) festgehalten wird: Format, Dateiname, Prüfsumme und Größe.
    /// </summary>
    internal sealed record GebaeudeQuelle(string Format, string Dateiname, string Hash, long Groesse)
    {
        /// <summary>
        /// Der Dateiname ohne Verzeichnis; Windows- und Unix-Trenner gelten beide,
        /// weil gespeicherte Pfade von beiden Systemen stammen können.
        /// </summary>
        internal static string NurName(string pfad)
        {
            var p = pfad ?? "";
            var i = p.LastIndexOfAny(new[] { '\\', '/' });
            return i < 0 ? p : p[(i + 1)..];
        }
    }
}
