using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Lademodi, wie sie der Ladeassistent anbietet; Reihenfolge und Zahlwerte sind die des
/// Kerns (<see cref="WindowsFormsApplication1.Lademodus"/>).
/// </summary>
public enum Lademodus
{
    /// <summary>Planlauf mit PV-Überschuss; fehlt der Überschuss, lädt das Netz bis zum Ziel.</summary>
    Pv,
    /// <summary>Wie <see cref="Pv"/>, aber aus dem Überschuss auch unter der Mindestladeleistung.</summary>
    MinPv,
    /// <summary>Nur aus dem Überschuss.</summary>
    NurPv,
    /// <summary>Sofort mit voller Leistung.</summary>
    Sofort,
}

/// <summary>
/// Ein Leistungsgrenzfenster im Wochenraster des Ladeassistenten: Tage Montag = 1 bis Sonntag = 7,
/// die Stunden von <see cref="StundeVon"/> bis vor <see cref="StundeBis"/> und die Grenze in kW.
/// </summary>
public sealed class GrenzfensterZeile
{
    /// <summary>Erster Tag, Mo = 1 … So = 7.</summary>
    public int TagVon { get; set; } = 1;

    /// <summary>Letzter Tag, Mo = 1 … So = 7.</summary>
    public int TagBis { get; set; } = 1;

    /// <summary>Anfangsstunde, 0 … 23.</summary>
    public int StundeVon { get; set; }

    /// <summary>Endstunde (ausschließlich), 1 … 24.</summary>
    public int StundeBis { get; set; }

    /// <summary>Die Leistungsgrenze der Gruppe in kW.</summary>
    public double GrenzeKw { get; set; }

    /// <summary>
    /// Ob das Fenster im Raster liegt: Tage in der Woche und aufsteigend, Stunden innerhalb eines
    /// Tages mit Ende nach dem Anfang, Grenze endlich und nicht negativ (wie
    /// <see cref="Leistungsgrenzfenster.Gueltig"/>, dessen Tage bei Montag = 0 beginnen).
    /// </summary>
    public bool ImRaster => new Leistungsgrenzfenster(TagVon - 1, TagBis - 1, StundeVon, StundeBis, GrenzeKw).Gueltig;

    /// <summary>Eine unabhängige Kopie; alle Felder sind Werte.</summary>
    public GrenzfensterZeile Kopie() => (GrenzfensterZeile)MemberwiseClone();
}

/// <summary>
/// Der Satz eines Ladeprofils, den der Ladeassistent bearbeitet: Fahrzeuge und Batterie, Laden,
/// Standzeiten, Leistungsgrenzen, Kalender und Monatsgewichte. Ein neuer Satz trägt die Vorgaben
/// des Kerns (<see cref="LadeFestwerte"/>).
/// </summary>
public sealed class LadeprofilSatz
{
    /// <summary>Der Stromverbraucher, zu dem das Profil gehört; 0 ohne.</summary>
    public int IdStromverbraucher { get; set; }

    /// <summary>Der Satz steht im Katalog statt im Projekt.</summary>
    public bool Katalog { get; set; }

    /// <summary>Ein ausgelieferter Katalogsatz; seine Bezeichnung bleibt fest.</summary>
    public bool Ausgeliefert { get; set; }

    public string Bezeichnung { get; set; } = "";
    public string Beschreibung { get; set; } = "";

    /// <summary>Die Zahl der gleichen Fahrzeuge.</summary>
    public int Anzahl { get; set; } = LadeFestwerte.ANZAHL_MIN;

    public double KapazitaetKwh { get; set; } = LadeFestwerte.KAPAZITAET_VORGABE_KWH;
    public double LeistungMaxKw { get; set; } = LadeFestwerte.LEISTUNG_MAX_VORGABE_KW;
    public double LeistungMinKw { get; set; } = LadeFestwerte.LEISTUNG_MIN_VORGABE_KW;
    public double Wirkungsgrad { get; set; } = LadeFestwerte.WIRKUNGSGRAD_VORGABE;
    public double VerbrauchKwhJe100Km { get; set; } = LadeFestwerte.VERBRAUCH_VORGABE_KWH_JE_100KM;

    /// <summary>Die Leistungsgrenze der Gruppe in kW; null ohne.</summary>
    public double? LeistungsgrenzeKw { get; set; }

    public double ReserveProzent { get; set; } = LadeFestwerte.RESERVE_VORGABE_PROZENT;

    /// <summary>Bis zu diesem Ladestand wird sofort geladen; 0 ohne Sofortladung.</summary>
    public double SofortProzent { get; set; }

    public double ZielProzent { get; set; } = LadeFestwerte.ZIEL_VORGABE_PROZENT;
    public double HoechstProzent { get; set; } = LadeFestwerte.HOECHST_VORGABE_PROZENT;
    public Lademodus Modus { get; set; } = Lademodus.Pv;
    public double PrognoseAbschlagProzent { get; set; } = LadeFestwerte.PROGNOSEABSCHLAG_VORGABE_PROZENT;
    public double SicherheitszeitH { get; set; } = LadeFestwerte.SICHERHEITSZEIT_VORGABE_H;
    public bool QuellePv { get; set; }
    public bool QuelleBhkw { get; set; }
    public bool SpeicherErlaubt { get; set; }

    /// <summary>Der Rang des Profils unter den Ladegruppen.</summary>
    public int Rang { get; set; } = LadeFestwerte.RANG_MIN;

    public List<StandzeitZeile> Standzeiten { get; set; } = new();
    public List<GrenzfensterZeile> Leistungsgrenzen { get; set; } = new();

    /// <summary>Die zwölf Monatsgewichte, Januar zuerst.</summary>
    public double[] Monatswerte { get; set; } = Enumerable.Repeat(1d, 12).ToArray();

    /// <summary>Der Betriebskalender; null ohne.</summary>
    public int? KalenderId { get; set; }
    public string KalenderName { get; set; } = "";
    public bool FeiertagWieSonntag { get; set; }
    public bool FerienWieSonntag { get; set; }

    /// <summary>Eine tiefe Kopie: Listen und Monatswerte werden mitkopiert.</summary>
    public LadeprofilSatz Kopie()
    {
        var k = (LadeprofilSatz)MemberwiseClone();
        k.Standzeiten = Standzeiten?.Select(s => s.Kopie()).ToList() ?? new();
        k.Leistungsgrenzen = Leistungsgrenzen?.Select(g => g.Kopie()).ToList() ?? new();
        k.Monatswerte = Monatswerte?.ToArray();
        return k;
    }
}
