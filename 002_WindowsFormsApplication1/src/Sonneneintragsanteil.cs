namespace WindowsFormsApplication1
{
    /// <summary>Die anteiligen Sonneneintragskennwerte S1 bis S6 nach DIN 4108-2.</summary>
    public enum Sonneneintragsanteil
    {
        /// <summary>Nachtlüftung und Bauart.</summary>
        S1,
        /// <summary>Grundflächenbezogener Fensterflächenanteil.</summary>
        S2,
        /// <summary>Sonnenschutzverglasung.</summary>
        S3,
        /// <summary>Fensterneigung.</summary>
        S4,
        /// <summary>Orientierung.</summary>
        S5,
        /// <summary>Passive Kühlung (nur Hinweis).</summary>
        S6,
    }

    /// <summary>Worauf sich der Flächenanteil einer Anteilszeile bezieht.</summary>
    public enum Sonneneintragsbezug
    {
        Grundflaeche,
        Fensterflaeche,
    }

    /// <summary>
    /// Das Urteil des Sonneneintragsnachweises: S_vorh gegen S_zul. Eingehalten und Ueberschritten
    /// sind die Namen der Berichte für Ausreichend und Unzureichend.
    /// </summary>
    public enum Sonneneintragsurteil
    {
        NichtBestimmbar,
        Ausreichend,
        Unzureichend,
        Eingehalten = Ausreichend,
        Ueberschritten = Unzureichend,
    }

    /// <summary>
    /// Warum der Nachweis (oder sein Verzicht) nicht bestimmt werden konnte. Die Namen der Oberfläche
    /// stehen als gleichwertige Namen neben denen der Rechnung.
    /// </summary>
    public enum Sonneneintragsgrund
    {
        Keiner,
        OhneGrundflaeche,
        OhneSommerklimaregion,
        OhneBauweise,
        AnteileNichtHinterlegt,
        VerzichtNichtHinterlegt,
        /// <summary>Die Sommerklimaregion ist keine gültige Region.</summary>
        NichtAnwendbar,
        /// <summary>Die Bauart des Gebäudes ist nicht bestimmt.</summary>
        GebaeudeBauartUnbekannt,
        Grundflaeche = OhneGrundflaeche,
        KlimaregionUnbestimmt = OhneSommerklimaregion,
        BauweiseUnplausibel = OhneBauweise,
        GeometrieAnteileFehltenNoetig = AnteileNichtHinterlegt,
        GeometrieAnteileFehltenNichtVonBelang = VerzichtNichtHinterlegt,
    }

    /// <summary>Der Verzicht auf den Nachweis bei geringer Sonnenexposition.</summary>
    public enum Sonneneintragsverzicht
    {
        /// <summary>Kein Verzicht: der Nachweis ist zu führen.</summary>
        Keiner,
        /// <summary>Der Verzicht greift.</summary>
        Verzicht,
        NichtBestimmbar,
        Erfuellt = Verzicht,
        NichtErfuellt = Keiner,
    }
}
