using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Zustand einer Auslegungsrechnung.</summary>
public enum ZapfprofilAuslegungZustand { Offen, Gerechnet, Abgebrochen }

/// <summary>Ergebnis der Zapfprofil-Auslegung, gegliedert nach Topologiegruppen.</summary>
public sealed class ZapfprofilAuslegungDaten
{
    public ZapfprofilAuslegungZustand Zustand { get; init; }
    /// <summary>Stochastisch gerechnet (Ensemble der Realisierungen).</summary>
    public bool Stochastisch { get; init; }
    public List<ZapfprofilAuslegungsgruppeDaten> Gruppen { get; init; } = new();
    /// <summary>Grund, wo nicht gerechnet wurde, und die Statuszeile des Abbruchs.</summary>
    public string Grund { get; init; } = "";
    public string Status { get; init; } = "";
    /// <summary>Die Gruppe, deren Empfehlung der gewählte Auslegungspunkt ist.</summary>
    public ZapfprofilAuslegungsgruppeDaten? Punktgruppe { get; init; }
    public ZapfprofilErzeugerart? ErzeugerartVorschlag { get; init; }
    public string ErzeugerartHerkunft { get; init; } = "";
    /// <summary>Die Übertemperatur des Heizmittels, die ohne Nutzereingabe gilt [K].</summary>
    public double? UebertemperaturGesetztK { get; init; }
    public bool HerkunftSichtbar { get; init; }
    public List<ZapfprofilHerkunftZeile> Herkunft { get; init; } = new();
    public List<ZapfprofilMeldung> Meldungen { get; init; } = new();
}

/// <summary>Eine Topologiegruppe der Auslegung mit ihren Zonen.</summary>
public sealed class ZapfprofilAuslegungsgruppeDaten
{
    /// <summary>Namen der Zonen der Gruppe.</summary>
    public List<string> Zonen { get; init; } = new();
    public ZapfprofilPerzentilDaten? PerzentilErgebnis { get; init; }
    /// <summary>Name der Topologie (Speicher, Frischwasserstation …); mit Speicher die Summenlinie, sonst die Minutenspitze.</summary>
    public string Topologie { get; init; } = "";
    public bool Speicher { get; init; }
    public string Bedarfstag { get; init; } = "";
    public string BedarfstagWahl { get; init; } = "";
    /// <summary>Die Gruppe hat keinen Zeitsatz: der Bedarfstagkonstruktor ist fällig.</summary>
    public bool KonstruktorOeffnen { get; init; }
    public ZapfprofilDin4708HerleitungDaten? Din4708 { get; init; }
    public ZapfprofilEcodesignDaten? Ecodesign { get; init; }
    public bool SpitzenUnterschaetzt { get; init; }
    public double? SpeicherC { get; init; }
    public string SpeicherCHerkunft { get; init; } = "";
    public ZapfprofilKarteDaten Hauptwert { get; init; } = new();
    public Zeichenmodell? SummenlinieModell { get; init; }
    public Zeichenmodell? WertepaarModell { get; init; }
    public double? LadezeitH { get; init; }
    public double? ZeitkonstanteMin { get; init; }
    public ZapfprofilKarteDaten Perzentil { get; init; } = new();
    public ZapfprofilNormvergleichDaten Normvergleich { get; init; } = new();
    public double? KennzahlN { get; init; }
    public bool NormEinheitswohnung { get; init; }
    public bool NormEinheitswohnungTeil { get; init; }
    public bool HinweisWaermepumpe { get; init; }
    public List<string> ZonenAusserhalb { get; init; } = new();
    public ZapfprofilEmpfehlungDaten Empfehlung { get; init; } = new();
    public ZapfprofilVergleichDaten? Vergleich { get; init; }
    public List<ZapfprofilWarnDaten> Warnliste { get; init; } = new();
}

/// <summary>Perzentil der Lastspitzen aus dem Ensemble: Spitzen, Stundenband und Vertretertag.</summary>
public sealed class ZapfprofilPerzentilDaten
{
    /// <summary>Perzentil in Prozent, z. B. 95.</summary>
    public int Perzentil { get; init; }
    public int? Realisierungen { get; init; }
    public int Seed { get; init; }
    public double StundenspitzeKw { get; init; }
    public double MinutenspitzeKw { get; init; }
    public double? Gleichzeitigkeit { get; init; }
    /// <summary>Stundenwerte je Tagesstunde: Perzentil 5 und 95, Minimum und Maximum.</summary>
    public double[]? StundeP5 { get; init; }
    public double[]? StundeP95 { get; init; }
    public double[]? StundeMinimum { get; init; }
    public double[]? StundeMaximum { get; init; }
    /// <summary>Der gezogene Vertretertag und seine Nummer.</summary>
    public double[]? VertreterKw { get; init; }
    public int? VertreterNummer { get; init; }
    /// <summary>Der Perzentilwert: Volumen [l] oder Leistung [kW]; +∞ = entfällt, NaN = ohne Wert.</summary>
    public double Wert { get; init; }
    public bool Volumen { get; init; }
    public double LeistungKw { get; init; }
    /// <summary>Belastbar, wenn die Realisierungen die Mindestzahl erreichen.</summary>
    public bool Belastbar { get; init; } = true;
    public int? Mindestzahl { get; init; }
    public string Datum { get; init; } = "";
    public int? Tag { get; init; }
    /// <summary>Realisierungen ohne Nachweis (nicht finit).</summary>
    public int OhneNachweis { get; init; }
    public double? SpitzeJeEinheitKw { get; init; }
    public string SpitzeJeEinheitZone { get; init; } = "";
    public IReadOnlyList<(int Perzentil, double Wert)> Streuband { get; init; } = Array.Empty<(int, double)>();
    public double Minimum { get; init; }
    public double Maximum { get; init; }
    public int Einheiten { get; init; }
    public double? WurzelNKw { get; init; }
    /// <summary>Prognosekonsistenz: Speicher-Tagesspitze gegen den Dämpfungsfaktor.</summary>
    public bool KonsistenzGeprueft { get; init; }
    public bool KonsistenzAuffaellig { get; init; }
    public double KonsistenzSpitzeKw { get; init; }
    public double KonsistenzSchwelle { get; init; }
    public double KonsistenzLeistungKw { get; init; }
}
