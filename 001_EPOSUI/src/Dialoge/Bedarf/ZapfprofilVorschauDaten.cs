namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Zustand einer Vorschau- oder Jahresreihenrechnung.</summary>
public enum ZapfprofilVorschauZustand { Offen, Gerechnet, Abgebrochen }

/// <summary>Rechenweg des Jahresbedarfs einer Zone.</summary>
public enum ZapfprofilZonenrechenweg { Katalog, Manuell, Messwert, Abgelehnt }

/// <summary>Lage der gemessenen Spitze zum Band der Rechnung.</summary>
public enum ZapfprofilSpitzenlage { NichtBewertbar, Unterhalb, ImBand, Oberhalb }

/// <summary>Gewicht einer Warnung.</summary>
public enum ZapfprofilWarnstufe { Hinweis, Warnung }

/// <summary>Die Profilvorschau: Zonenwerte, Ansichten je Zone, Meldungen und Warnungen.</summary>
public sealed class ZapfprofilVorschauDaten
{
    public ZapfprofilVorschauZustand Zustand { get; init; }
    /// <summary>Grund einer nicht gerechneten Vorschau.</summary>
    public string Grund { get; init; } = "";
    public string Status { get; init; } = "";
    public bool Stochastisch { get; init; }
    public int? Seed { get; init; }
    public int? Realisierungen { get; init; }
    public List<ZapfprofilZonenwertDaten> Zonen { get; init; } = new();
    /// <summary>Ansicht 0 für das Gebäude, dann je Zone eine.</summary>
    public List<ZapfprofilAnsichtDaten> Ansichten { get; init; } = new();
    public ZapfprofilAnsichtDaten? Summe { get; init; }
    public ZapfprofilSchaetzhilfeDaten? Zirkulation { get; init; }
    public List<ZapfprofilMeldung> Meldungen { get; init; } = new();
    public List<ZapfprofilWarnDaten> Warnliste { get; init; } = new();
    public IReadOnlyList<ZapfprofilHerkunftZeile> Herkunft { get; init; } = Array.Empty<ZapfprofilHerkunftZeile>();
}

/// <summary>Jahreswert einer Zone in der Vorschau.</summary>
public sealed class ZapfprofilZonenwertDaten
{
    /// <summary>Position der Zone in der Eingabe.</summary>
    public int Position { get; init; }
    public double JahresbedarfZapfungKwh { get; init; }
    public bool Abgelehnt { get; init; }
    public double? Anteil { get; init; }
    public ZapfprofilZonenrechenweg? Rechenweg { get; init; }
    /// <summary>Aus der Wohnungstabelle wirksame Bezugsmenge.</summary>
    public double? BezugsmengeWirksam { get; init; }
}

/// <summary>Eine Ansicht der Vorschau (Gebäude oder Zone): Kennzahlen und Tagesgänge.</summary>
public sealed class ZapfprofilAnsichtDaten
{
    public string Titel { get; init; } = "";
    /// <summary>Zone der Ansicht; 0 für das Gebäude.</summary>
    public int IdZone { get; init; }
    public bool Abgelehnt { get; init; }
    public ZapfprofilKennzahlenDaten Kennzahlen { get; init; } = new();
    public ZapfprofilSchaetzhilfeDaten? Tagesbedarf { get; init; }
    public List<ZapfprofilKonsistenzDaten> Konsistenzen { get; init; } = new();
    /// <summary>Tagtyp je Tag des Jahres.</summary>
    public int[]? Tagtypen { get; init; }
    /// <summary>Tage je Tagtyp im Jahr: Werktage, Samstage, Sonn-/Feiertage, Ferientage.</summary>
    public int[]? TageJeTagtypJahr { get; init; }
    /// <summary>Zapfmenge je Tagtyp im Jahr [kWh], in der Reihenfolge von <see cref="TageJeTagtypJahr"/>.</summary>
    public double[]? ZapfungJeTagtypKwh { get; init; }
    public int TagesgangMonat { get; init; }
    public double[]? WerktagKw { get; init; }
    public double[]? SamstagKw { get; init; }
    public double[]? SonnFeiertagKw { get; init; }
    public double[]? ZirkulationTagKw { get; init; }
    public WindowsFormsApplication1.ZapfprofilBildtexte? Bildtexte { get; init; }
    /// <summary>Vorgezeichneter Tagesgang ohne Lastspitzenband.</summary>
    public WindowsFormsApplication1.Zeichnung.Zeichenmodell? TagesgangModell { get; init; }
    public ZapfprofilDauerlinieDaten? Dauerlinie { get; init; }
}

/// <summary>Kennzahlen einer Ansicht.</summary>
public sealed class ZapfprofilKennzahlenDaten
{
    public double JahresbedarfZapfungKwh { get; init; }
    public double JahresverlustZirkulationKwh { get; init; }
    public double JahresbedarfGesamtKwh { get; init; }
    public double Zirkulationsanteil { get; init; }
    public double TagesmittelZapfungKwh { get; init; }
    public double? ZapfungLiterJeTag { get; init; }
    public double? SpezifischKwhJeEinheitJahr { get; init; }
    public string SpezifischEinheit { get; init; } = "";
    public double? VolllaststundenH { get; init; }
    public double? GroessterStundenwertKw { get; init; }
    public string VermerkGroessterStundenwert { get; init; } = "";
    public int? StundenUeberSchwelle { get; init; }
    public double? SchwelleKw { get; init; }
}

/// <summary>Abgleich der stochastischen Jahresreihe mit der deterministischen Rechnung.</summary>
public sealed class ZapfprofilKonsistenzDaten
{
    public int Realisierungen { get; init; }
    public double MittelKwh { get; init; }
    public double DeterministischKwh { get; init; }
    public double StandardabweichungKwh { get; init; }
    public double ToleranzKwh { get; init; }
    /// <summary>Relative Abweichung des Mittels von der deterministischen Rechnung.</summary>
    public double? Abweichung { get; init; }
    public bool Erfuellt { get; init; }
}

/// <summary>Schätzhilfe eines Ansatzes (Tagesbedarf, Zirkulation, Ladeleistung): Vorschlag und angesetzter Wert.</summary>
public sealed class ZapfprofilSchaetzhilfeDaten
{
    public double? Vorschlag { get; init; }
    public double Angesetzt { get; init; }
    public string Einheit { get; init; } = "";
    public bool Auto { get; init; }
    public double? Manuell { get; init; }
    public bool Kalibriert { get; init; }
    public string Rechenweg { get; init; } = "";
}

/// <summary>Die Dauerlinie einer Ansicht mit ihren Perzentilmarken.</summary>
public sealed class ZapfprofilDauerlinieDaten
{
    public List<ZapfprofilDauerlinienmarke> Marken { get; init; } = new();
}

/// <summary>Eine Marke der Dauerlinie: Perzentil, Leistung und Rang der Stunde.</summary>
public sealed record ZapfprofilDauerlinienmarke(string Perzentil, double LeistungKw, int Rang);

/// <summary>Eine Warnung der Vorschau, des Messvergleichs oder der Kalibrierung.</summary>
public sealed class ZapfprofilWarnDaten
{
    public string Kennung { get; init; } = "";
    /// <summary>Überschrift in der Warnliste der Auslegung.</summary>
    public string Titel { get; init; } = "";
    public string Text { get; init; } = "";
    public ZapfprofilWarnstufe Stufe { get; init; } = ZapfprofilWarnstufe.Warnung;
    /// <summary>Position der betroffenen Zone; null für das Gebäude.</summary>
    public int? Position { get; init; }
    public bool AbExperte { get; init; }
}

/// <summary>Eine Zeile der Herkunftsaufstellung.</summary>
public sealed class ZapfprofilHerkunftZeile
{
    public string Zone { get; init; } = "";
    public string Groesse { get; init; } = "";
    public string Wert { get; init; } = "";
    public string Quelle { get; init; } = "";
    public string Stand { get; init; } = "";
    public string Vermerk { get; init; } = "";
}
