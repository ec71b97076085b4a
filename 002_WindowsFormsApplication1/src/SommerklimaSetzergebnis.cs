namespace WindowsFormsApplication1
{
    /// <summary>Das Ergebnis, wenn die Sommerklimaregion eines Katalog- oder Projektsatzes gesetzt wird.</summary>
    public enum SommerklimaSetzergebnis
    {
        /// <summary>Region und Herkunft sind geschrieben.</summary>
        Gesetzt,

        /// <summary>Region oder Herkunft ist kein gültiger Code.</summary>
        Ungueltig,

        /// <summary>Die Tabelle hat die Spalten nicht.</summary>
        OhneSpalte,

        /// <summary>Kein Satz mit dieser ID.</summary>
        NichtGefunden,

        /// <summary>Der Katalogsatz ist schreibgeschützt.</summary>
        Gesperrt,
    }
}
