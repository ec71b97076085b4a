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
    public enum Uebertragungsteil
    {
        Struktur,
        Zeitfenster,
        Werte,
        Kalender,
        Ferien,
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
}
