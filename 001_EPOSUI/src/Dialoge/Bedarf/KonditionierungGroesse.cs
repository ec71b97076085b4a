namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Größen der Konditionierung einer Zone, für die ein Kalender Werte trägt. Die ersten fünf
/// entsprechen <c>WindowsFormsApplication1.Konditionierungsgroesse</c>; die übrigen nennen
/// Größen einzelner Blätter (Feuchte, Außenluft, Räume mit eigenen Fahrplänen, Zeitraum).
/// </summary>
public enum KonditionierungGroesse
{
    /// <summary>Heizsollwert.</summary>
    Heizen,
    /// <summary>Kühlsollwert.</summary>
    Kuehlen,
    /// <summary>Luftwechsel der Lüftung.</summary>
    Lueftung,
    /// <summary>Anwesenheit der Personen.</summary>
    Personen,
    /// <summary>Betrieb der Geräte.</summary>
    Geraete,
    Feuchte,
    Taupunkt,
    Luftbefeuchter,
    Befeuchter,
    Grenze,
    AussenluftVolumen,
    AussenluftEnthalpie,
    Kueche,
    Toilette,
    HaupttreppeKueche,
    /// <summary>Ein Wert über zwei Jahre statt über einen Tag.</summary>
    ZweiJahre
}

/// <summary>Wo ein Kalender wirkt: die Größe und die Zone (ohne Zone: die Vorlage bzw. das Profil).</summary>
public sealed record KonditionierungOrt(KonditionierungGroesse Groesse, long? Zone = null);

/// <summary>Die Art eines Kalendertags im Raster.</summary>
public enum KalenderTagart
{
    Grundwoche,
    Wochenende,
    Zeitraum,
    Einzeltag,
    Ferien,
    Feiertag
}

/// <summary>Wie eine Periode des Kalenders ihren Wert angibt.</summary>
public enum KonditionierungAngabe
{
    /// <summary>Ein fester Wert.</summary>
    Wert,
    /// <summary>Wie ein Wochentag der Grundwoche.</summary>
    WieWochentag,
    /// <summary>Aus (kein Betrieb).</summary>
    Aus,
    /// <summary>Eine eigene Woche.</summary>
    Woche
}

/// <summary>Die Arten der Perioden eines Kalenders.</summary>
public enum KonditionierungPeriodenart
{
    Zeitraum,
    Ferien,
    Feiertag,
    Betriebspause
}

/// <summary>Eine Feiertagsregel zur Wahl: ihre Kennung und der angezeigte Name.</summary>
public sealed record KonditionierungFeiertag(string Regel, string Name);

/// <summary>
/// Eine Periode des Kalenders: ein Zeitraum (Von–Bis als Tag im Gemeinjahr) oder ein Feiertag
/// nach Regel, mit ihrer Angabe und ihrem Rang in der Abfolge.
/// </summary>
public sealed class KonditionierungPeriode
{
    public string Name { get; set; } = "";
    public KonditionierungPeriodenart Art { get; set; }
    /// <summary>Erster Tag (1–365); null bei einem Feiertag.</summary>
    public int? Von { get; set; }
    /// <summary>Letzter Tag (1–365); null bei einem Feiertag.</summary>
    public int? Bis { get; set; }
    /// <summary>Die Kennung der Feiertagsregel; null bei einem Zeitraum.</summary>
    public string? Feiertagsregel { get; set; }
    public KonditionierungAngabe Angabe { get; set; }
    public double? Wert { get; set; }
    /// <summary>1 = Montag … 7 = Sonntag.</summary>
    public int? WieWochentag { get; set; }
    /// <summary>Der Rang in der Abfolge; ein höherer Rang wirkt über einem niedrigeren.</summary>
    public int Rang { get; set; }
    /// <summary>Die Periode steht in einem eigenen Band und lässt sich im Rang verschieben.</summary>
    public bool Eigenband { get; set; }
    /// <summary>Die Periode gehört zum Bereich der Kalendermatrix.</summary>
    public bool Matrixbereich { get; set; }

    /// <summary>Die eigene Woche bei der Angabe <see cref="KonditionierungAngabe.Woche"/> (7 × 24, Montag zuerst; NaN = aus).</summary>
    public double[]? Woche { get; set; }
    /// <summary>Die benannte Woche des Kalenders, deren Werte die Periode nimmt; null ohne.</summary>
    public long? IdWoche { get; set; }

    public KonditionierungPeriode Kopie()
    {
        var p = (KonditionierungPeriode)MemberwiseClone();
        p.Woche = Woche?.ToArray();
        return p;
    }
}

/// <summary>Welche Teile eines Kalenders übertragen werden.</summary>
[System.Flags]
public enum KalenderUebertragungsteil
{
    Keine = 0,
    Struktur = 1,
    Zeitfenster = 2,
    Werte = 4,
    Ferien = 8,
    /// <summary>Der Kalender ohne die Ferien.</summary>
    Kalender = Struktur | Zeitfenster | Werte
}

/// <summary>Wie ein Kalender auf das Ziel übertragen wird.</summary>
public enum KalenderUebertragungsweg
{
    GleicheGroesse,
    HeizenZuKuehlen,
    KuehlenZuHeizen,
    GeraetePersonen,
    Zeitstruktur,
    /// <summary>Nur die Struktur des Kalenders, ohne Werte und Zeitstruktur.</summary>
    NurStruktur
}

/// <summary>Was die Übertragung an einem Ziel bewirkt.</summary>
public enum KalenderUebertragungsbefund
{
    Neu,
    Replaziert,
    Ersetzt,
    Ergaenzt,
    Unveraendert,
    Gesperrt
}

/// <summary>Warum ein Ziel der Übertragung gesperrt ist.</summary>
public enum KalenderSperrgrund
{
    Keiner,
    ZielIstQuelle,
    ZoneFehlt,
    UnbeheizteZone,
    OhneKuehlbetrieb,
    WerteFehlen,
    AusgeliefertesProfil,
    Rueckfrage,
    Abgelehnt
}
