namespace WindowsFormsApplication1
{
    /// <summary>Woher ein Wert einer Importzeile stammt.</summary>
    internal enum Importherkunft
    {
        /// <summary>Nicht gesetzt.</summary>
        Leer,
        /// <summary>Von Hand gesetzt.</summary>
        Manuell,
    }

    /// <summary>Gespeicherte Textwerte der Importherkunft (aus <see cref="DbWerte.HERKUENFTE"/>).</summary>
    internal static class ImportherkunftWerte
    {
        internal const string MANUELL = "MANUELL";

        /// <summary>Der gespeicherte Wert; Leer wird als NULL gespeichert.</summary>
        internal static string? Wert(Importherkunft h) => h == Importherkunft.Manuell ? MANUELL : null;
    }
}
