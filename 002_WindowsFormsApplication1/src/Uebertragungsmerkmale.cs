namespace WindowsFormsApplication1
{
    /// <summary>Wie ein Kalender von einer Zone auf eine andere übertragen wird.</summary>
    public enum Uebertragungsweg
    {
        /// <summary>Gleiche Größe, Werte wie sie sind.</summary>
        GleicheGroesse,
        /// <summary>Nur die Zeitstruktur, ohne Werte.</summary>
        NurStruktur,
        Zeitstruktur,
        HeizenZuKuehlen,
        KuehlenZuHeizen,
        GeraetePersonen,
    }

    /// <summary>Ein Teil eines Kalenders, der übertragen wird.</summary>
    [System.Flags]
    public enum Uebertragungsteil
    {
        Struktur = 1,
        Zeitfenster = 2,
        Werte = 4,
        /// <summary>Der Kalender ohne die Ferien.</summary>
        Kalender = Struktur | Zeitfenster | Werte,
        Ferien = 8,
    }

    /// <summary>Was eine Übertragung am Ziel bewirkt hat.</summary>
    public enum Uebertragungsbefund
    {
        Neu,
        Ergaenzt,
        Ueberschrieben,
        Unveraendert,
        OhneAenderung,
        Gesperrt,
    }

    /// <summary>Warum eine Übertragung gesperrt ist.</summary>
    public enum Sperrgrund
    {
        Keiner,
        ZoneFehlt,
        ZielIstQuelle,
        ZoneUnbeheizt,
        OhneKuehlbetrieb,
        WerteFehlen,
        Rueckfrage,
        Abgelehnt,
        AusgeliefertesProfil,
    }

    /// <summary>Woher die Zeitstruktur eines übertragenen Kalenders kommt.</summary>
    public enum Zeitstrukturquelle
    {
        WieHeizung,
        WieKuehlung,
        WieAnwesenheit,
    }

    /// <summary>Was eine Übertragung in ein Raumnutzungsprofil mit dem Profil macht.</summary>
    public enum Profilwahl
    {
        /// <summary>Das Profil selbst wird geändert (nicht bei einem ausgelieferten Profil).</summary>
        Ueberschreiben,
        /// <summary>Eine Kopie mit eigener Nummer wird geändert; das Original bleibt.</summary>
        Neu,
    }
}
