namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Gerätefeld samt Kinderlisten, die seinem Löschen im Wege stehen.
    /// Die Kinder gibt der Aufrufer mit.
    /// </summary>
    public sealed class GeraeteSperre
    {
        /// <summary>Geprüfte Gerätespalte.</summary>
        public readonly string Spalte;

        /// <summary>Gerätetabelle, in deren Zeile die Spalte steht.</summary>
        public readonly string Tabelle;

        /// <summary>Gewerk des Geräts, für Meldung und Hilfestelle.</summary>
        public readonly string Gewerk;

        /// <summary>Kinderlisten des Geräts.</summary>
        public readonly string[][] Kinder;

        /// <summary>Baut eine Gerätesperre; nicht belegte Kinderlisten bleiben leer.</summary>
        public GeraeteSperre(string spalte, string tabelle, string gewerk,
            string[][] kinder)
        {
            Spalte = spalte;
            Tabelle = tabelle;
            Gewerk = gewerk;
            // A null argument becomes an empty array, so Kinder is never null. The inner lists are
            // not checked, and the caller's array is stored as is, not copied.
            Kinder = kinder ?? new string[0][];
        }
    }
}
