using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Woher der Bedarfstag der Auslegung stammt (Wahlliste „Bedarfstag“ der Auslegung).</summary>
public enum ZapfprofilBedarfstagquelle { Vorgaberegel, Stundenprofil, A100Referenz, Din4708Profil, Ecodesign, Konstruktor }

/// <summary>Die Stufe der Trinkwassererwärmung: die Kaltwasserstufe oder eine Folgestufe (§4.4.3).</summary>
public enum ZapfprofilStufeDaten { Kaltwasser, Folgestufe }

/// <summary>Art des Wärmeerzeugers in der Auslegung; die Werte sind die Wahlnummern des Dialogs.</summary>
public enum ZapfprofilErzeugerart
{
    KeineAngabe = 0, Kessel = 1, Waermepumpe = 2, Bhkw = 3, Pelletkessel = 4, Hackschnitzelkessel = 5,
    Holzkessel = 6, Wandgeraet = 7,
}

/// <summary>Speicherart der Auslegung: Speicherladesystem oder gemischter Speicher.</summary>
public enum ZapfprofilSpeicherart { Ladespeicher = 1, Gemischt = 2 }

/// <summary>Werkstoff des Speichers (Vorgaben aus KKw).</summary>
public enum ZapfprofilWerkstoff { KeineAngabe = 0, Stahl = 1, Edelstahl = 2 }

/// <summary>Bauform des Speichers (Vorgaben aus KKw).</summary>
public enum ZapfprofilSpeicherbauform { KeineAngabe = 0, Stehend = 1, Liegend = 2 }

/// <summary>Nach welchem Verfahren der Mindestfüllstand bemessen wird; 0 ist die Vorgabe der Rechnung.</summary>
public enum ZapfprofilFuellstandbezug { Vorgabe = 0, Klassisch = 1, Profilbasiert = 2, Gleichzeitigkeit = 3, Din4708 = 4 }

/// <summary>Startdaten des Auslegungsdialogs, vom aufrufenden Formular gesetzt.</summary>
public sealed class ZapfprofilAuslegungStartDaten
{
    public ZapfprofilAuslegungEingabeDaten? Eingabe { get; init; }
    /// <summary>Ein gespeichertes Ergebnis; ohne eines wird beim Öffnen gerechnet.</summary>
    public ZapfprofilAuslegungDaten? Ergebnis { get; init; }
    /// <summary>Die Kontextzeile über den Gruppen.</summary>
    public string Kontext { get; init; } = "";
    public bool Verfuegbar { get; init; } = true;
    public string Sperrgrund { get; init; } = "";
    public ZapfprofilStufeDaten Stufe { get; init; }
    public List<ZapfprofilKatalogtagDaten> Bedarfstage { get; init; } = new();
    public List<ZapfprofilKatalogeintragDaten> Fuellstandbezuege { get; init; } = new();
    /// <summary>Die wählbaren Perzentile in Prozent und das vorgegebene.</summary>
    public List<int> Perzentile { get; init; } = new();
    public int PerzentilVorgabe { get; init; }
    public int RealisierungenMindestens { get; init; }
    public int RealisierungenHoechstens { get; init; }
    /// <summary>Vorgegebene Zahl der Realisierungen und Mindestzahl je Perzentil.</summary>
    public Dictionary<int, int> RealisierungenVorgabe { get; init; } = new();
    public Dictionary<int, int> Mindestzahl { get; init; } = new();
    public string RealisierungenVorgabeGrund { get; init; } = "";
    // Bedarfstagkonstruktor
    public IReadOnlyList<ZapfprofilRegelDaten> Regeln { get; init; } = Array.Empty<ZapfprofilRegelDaten>();
    public string RegelnGrund { get; init; } = "";
    public IReadOnlyList<ZapfprofilKatalogeintragDaten> Bezugsarten { get; init; } = Array.Empty<ZapfprofilKatalogeintragDaten>();
    public IReadOnlyList<ZapfprofilVorlageDaten> Vorlagen { get; init; } = Array.Empty<ZapfprofilVorlageDaten>();
    public IReadOnlyList<ZapfgruppeDaten> Vorlagenkategorien { get; init; } = Array.Empty<ZapfgruppeDaten>();
    public IReadOnlyList<ZapfgruppeDaten> Regelkategorien { get; init; } = Array.Empty<ZapfgruppeDaten>();
    public string NameVorschlag { get; init; } = "";
    public double? KaltwasserAuslegungC { get; init; }
}

/// <summary>Ein Bedarfstag des Katalogs in der Wahlliste der Auslegung.</summary>
public sealed class ZapfprofilKatalogtagDaten
{
    public int Id { get; init; }
    public string Bezeichner { get; init; } = "";
    public string Herkunft { get; init; } = "";
    public ZapfprofilBedarfstagquelle Quelle { get; init; }
    public bool Waehlbar { get; init; } = true;
    public string Sperrgrund { get; init; } = "";
}

/// <summary>Die Empfehlung einer Topologiegruppe: der Auslegungspunkt oder der Grund, warum keiner entsteht.</summary>
public sealed class ZapfprofilEmpfehlungDaten
{
    public bool Rechenbar { get; init; }
    public string Grund { get; init; } = "";
    public bool Speicher { get; init; }
    public double? VolumenL { get; init; }
    public double? LeistungKw { get; init; }
    public double? NenninhaltL { get; init; }
    /// <summary>Untergrenze und Zuschlag der Schnellauslegung.</summary>
    public double? UntergrenzeL { get; init; }
    public double? ZuschlagProzent { get; init; }
    public bool Schnellauslegung { get; init; }
    public bool VorlageV4 { get; init; }
    public bool EcodesignVorgabe { get; init; }
    /// <summary>Die Maßgaben der Vorlage V4 und der Vermerk der einfachen Auslegung.</summary>
    public string Vermerk { get; init; } = "";
    public string VermerkEinfach { get; init; } = "";
}

/// <summary>Die Karte Normvergleich: Vergleichsvolumen nach DIN 4708.</summary>
public sealed class ZapfprofilNormvergleichDaten : ZapfprofilKarteDaten
{
    public double? VolumenL { get; init; }
}

/// <summary>Herleitung des Vorgabetags nach DIN 4708-2 aus Personen und Wohneinheiten.</summary>
public sealed class ZapfprofilDin4708HerleitungDaten
{
    public double Personen { get; init; }
    /// <summary>Personen je Einheitswohnung.</summary>
    public double Pb { get; init; }
    public double Wohneinheiten { get; init; }
    public bool MitWohnungstabelle { get; init; }
    /// <summary>Bedarfskennzahl N.</summary>
    public double KennzahlN { get; init; }
}

/// <summary>Herleitung des Ecodesign-Tags: Zapfklasse und Haushalte.</summary>
public sealed class ZapfprofilEcodesignDaten
{
    public string Klasse { get; init; } = "";
    public int Haushalte { get; init; }
    /// <summary>Die Haushalte sind aus der Personenzahl geschätzt.</summary>
    public bool HaushalteAusPersonen { get; init; }
    public double Personen { get; init; }
    public double TagesbedarfJeHaushaltKwh { get; init; }
    /// <summary>Mehr Haushalte als die Grenze des Verfahrens: keine Herleitung.</summary>
    public bool UeberGrenze { get; init; }
    public double GrenzeHaushalte { get; init; }
}

/// <summary>Aktionsgruppe Vergleich (§4.11): die Volumina der Verfahren, nachrichtlich.</summary>
public sealed class ZapfprofilVergleichDaten
{
    public double LadeleistungKw { get; init; }
    public bool LadeManuell { get; init; }
    public string LadeRechenweg { get; init; } = "";
    /// <summary>Der Vorschlag des Auto-Verfahrens zur Ladeleistung und seine Einheit.</summary>
    public (double? Vorschlag, string Einheit)? Ladeleistung { get; init; }
    public double? Personen { get; init; }
    public double PersonenVorschlag { get; init; }
    public double? KennzahlN { get; init; }
    public double Nutzanteil { get; init; }
    /// <summary>Zuschlag als Anteil (0,25 = 25 %).</summary>
    public double Zuschlag { get; init; }
    public List<ZapfprofilVerfahrenDaten> Verfahren { get; init; } = new();
    public double? NenninhaltL { get; init; }
    public bool Mehrspeicher { get; init; }
    public double? BandMaxL { get; init; }
    public double? MinFuellstandKwh { get; init; }
    public double? KapazitaetKwh { get; init; }
    public double? ReserveAnteil { get; init; }
    /// <summary>Der wirksame Füllstandbezug (Name und Volumen) und die Wahl der Bezüge.</summary>
    public string FuellstandBezug { get; init; } = "";
    public double? FuellstandBezugL { get; init; }
    public ZapfprofilFuellstandbezug FuellstandVorgabeArt { get; init; }
    public List<ZapfprofilFuellstandwahlDaten> FuellstandWahl { get; init; } = new();
    public string Zeitpunkt { get; init; } = "";
    public bool ProfilbasiertVorhanden { get; init; }
    public Zeichenmodell? WochenModell { get; init; }
}

/// <summary>Eine Zeile der Verfahrenstabelle des Vergleichs.</summary>
public sealed class ZapfprofilVerfahrenDaten
{
    public string Verfahren { get; init; } = "";
    public double? VolumenL { get; init; }
    public string Kennwert { get; init; } = "";
    public string Rechenweg { get; init; } = "";
    public bool Groesster { get; init; }
    public bool Nachrichtlich { get; init; }
}

/// <summary>Ein Füllstandbezug zur Wahl, mit seinem Volumen oder dem Grund der Sperre.</summary>
public sealed class ZapfprofilFuellstandwahlDaten
{
    public ZapfprofilFuellstandbezug Art { get; init; }
    public double? VolumenL { get; init; }
    public bool Waehlbar { get; init; }
    public string Sperrgrund { get; init; } = "";
}
