namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bauart einer Sorptionskälteanlage. Die Reihenfolge ist die der Schlüssel in
    /// <see cref="SorptionskaelteSchema.BAUARTEN"/> (LIBR_EINSTUFIG, LIBR_ZWEISTUFIG, NH3_WASSER,
    /// ADSORPTION_SILIKAGEL, ADSORPTION_ZEOLITH).
    /// </summary>
    public enum SorptionsBauart
    {
        /// <summary>Absorption Lithiumbromid/Wasser, einstufig.</summary>
        LibrEinstufig,
        /// <summary>Absorption Lithiumbromid/Wasser, zweistufig.</summary>
        LibrZweistufig,
        /// <summary>Absorption Ammoniak/Wasser.</summary>
        Nh3Wasser,
        /// <summary>Adsorption mit Silikagel.</summary>
        AdsorptionSilikagel,
        /// <summary>Adsorption mit Zeolith.</summary>
        AdsorptionZeolith
    }

    /// <summary>
    /// Antriebsmedium einer Sorptionskälteanlage; die Stellen entsprechen den Schlüsseln in
    /// <see cref="SorptionskaelteSchema.ANTRIEBSMEDIEN"/>.
    /// </summary>
    public enum SorptionsAntriebsmedium
    {
        Heizwasser,
        Dampf,
        Abgas,
        Direkt,
        /// <summary>Wärme ohne eigenen Rechenweg: das Heizwasser.</summary>
        Sonst = Heizwasser
    }

    /// <summary>
    /// Herkunft der Kennlinie; die Stellen entsprechen den Schlüsseln in
    /// <see cref="SorptionskaelteSchema.HERKUENFTE"/>.
    /// </summary>
    public enum SorptionsKennlinienherkunft
    {
        Typkennfeld,
        Datenblatt,
        Tabelle,
        Kurven,
        /// <summary>Typkennfeld nach Tabelle 45, Bild 12–14.</summary>
        Tabelle_45_Bild_12_14 = Typkennfeld,
        /// <summary>An Datenblattpunkte angepasste Maschine.</summary>
        AngepassteMaschine = Datenblatt
    }

    /// <summary>Führung einer Stunde: nach dem Kältebedarf oder nach der angebotenen Antriebswärme.</summary>
    public enum SorptionsFuehrung
    {
        Kaeltegefuehrt,
        Waermegefuehrt
    }

    /// <summary>Warum eine Stunde keine oder weniger Kälte liefert.</summary>
    public enum SorptionsGrund
    {
        /// <summary>Die Maschine besteht ihre Prüfung nicht.</summary>
        Abgelehnt,
        KeinBedarf,
        /// <summary>Kein zulässiger Zeitanteil.</summary>
        Gesperrt,
        /// <summary>Antrieb unter der Einsatzgrenze.</summary>
        EinsatzgrenzeAntrieb,
        /// <summary>Kühlwasser über der Einsatzgrenze.</summary>
        Kuehlwasser,
        /// <summary>Kaltwasser unter der Einsatzgrenze.</summary>
        Kaltwasser,
        /// <summary>Die Kennlinie gibt bei diesem Antrieb keine Kälte.</summary>
        Mindestantrieb,
        /// <summary>Die angebotene Wärme reicht für keinen Takt.</summary>
        AntriebZuKlein
    }
}
