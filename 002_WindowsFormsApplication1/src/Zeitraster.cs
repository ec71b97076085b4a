namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Zeitraster, in dem die Werte einer CSV-Ausgabe von Ganglinien stehen.
    /// <see cref="Vorgabe"/> (der Standardwert) überläßt dem Speicherweg die Wahl.
    /// </summary>
    public enum Zeitraster
    {
        /// <summary>Kein Raster vorgegeben: der Speicherweg bestimmt es selbst.</summary>
        Vorgabe = 0,
        /// <summary>Stundenwerte.</summary>
        Stunde,
        /// <summary>Tageswerte.</summary>
        Tag,
        /// <summary>Monatswerte.</summary>
        Monat,
        /// <summary>Jahreswerte.</summary>
        Jahr,
    }
}
