namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Das Bedarfsergebnis eines Gebäudes, wie die Gebäudesimulation es zeigt: Heizwärme und Last,
/// Monatswerte, Kälte, Komfort und Regelung, die Bilanz der Posten, die Hülle, das Klima und die
/// Werte je Zone. Der Aufrufer füllt es aus dem Rechenlauf; abgeleitet werden nur die Kennzahlen,
/// die aus den übrigen Werten folgen.
/// </summary>
public sealed record GebaeudeBedarfDaten
{
    /// <summary>Der Name des Gebäudes.</summary>
    public string Name { get; init; } = "";
    /// <summary>Der Rechenweg in Worten; leer ohne Angabe.</summary>
    public string Modelltext { get; init; } = "";
    /// <summary>Gerechnet nach VDI 6007 (sonst Tagesbilanz).</summary>
    public bool IstVdi6007 { get; init; }
    /// <summary>Derselbe Fall nach dem anderen Rechenweg; null ohne Vergleich.</summary>
    public GebaeudeBedarfDaten? Vergleich { get; init; }
    public double? NutzflaecheM2 { get; init; }

    public double HeizwaermeMwh { get; init; }
    /// <summary>Die Heizwärme je Monat in MWh, Januar zuerst.</summary>
    public IReadOnlyList<double> MonatswerteMwh { get; init; } = [];
    public double MaxLastKw { get; init; }
    /// <summary>Die Jahresstunde der Höchstlast; null ohne Angabe.</summary>
    public int? MaxLastStundeH { get; init; }
    public double? MaxLastAussenC { get; init; }
    public double? AuslegungsheizlastKw { get; init; }
    public double? SpitzeTagesmittelKw { get; init; }
    public double? SpitzeQuantil95Kw { get; init; }
    public int? BetriebsstundenHeizungH { get; init; }
    public double? WarmwasserProjektMwh { get; init; }
    public double? RestbedarfProjektMwh { get; init; }

    /// <summary>Heizwärme je m² Nutzfläche in kWh/(m²·a); null ohne positive Nutzfläche.</summary>
    public double? SpezifischerHeizwaermeKwhM2 => NutzflaecheM2 is { } f && f > 0 ? HeizwaermeMwh * 1000 / f : null;

    /// <summary>Vollbenutzungsstunden der Heizung: Heizwärme durch Höchstlast; null ohne Last.</summary>
    public double? VollbenutzungsstundenH => MaxLastKw > 0 ? HeizwaermeMwh * 1000 / MaxLastKw : null;

    public double? MittlereRaumtemperaturC { get; init; }
    /// <summary>Die mittlere Raumtemperatur je Monat in °C.</summary>
    public IReadOnlyList<double> RaumtemperaturMonatC { get; init; } = [];
    public int? SommerlueftungsstundenH { get; init; }
    public int? NachtauskuehlstundenH { get; init; }

    // Heizkreis
    public bool IstGekoppelt { get; init; }
    public double? VorlaufMittelC { get; init; }
    public double? RuecklaufMittelC { get; init; }
    public int? UebergabeBegrenztStundenH { get; init; }
    /// <summary>Die Herkunft der Heizkreiswerte als Quellenzeile.</summary>
    public string Heizkreiszeile { get; init; } = "";
    public GebaeudeBedarfAufheizDaten? Aufheizung { get; init; }

    // Kälte
    /// <summary>Das Gebäude hat einen Kälteabschnitt.</summary>
    public bool KaelteAbschnitt { get; init; }
    public double? KuehlenergieMwh { get; init; }
    public IReadOnlyList<double> KuehlMonatswerteMwh { get; init; } = [];
    public double? KaeltelastMaxKw { get; init; }
    public int? KuehlstundenH { get; init; }
    public int? UeberhitzungsstundenH { get; init; }
    public int? StundenHeizenUndKuehlenH { get; init; }
    public double? GleichzeitigHeizenKwh { get; init; }
    public double? GleichzeitigKuehlenKwh { get; init; }
    /// <summary>Die Zeilen der Kälteherleitung.</summary>
    public IReadOnlyList<string> KaelteHerleitung { get; init; } = [];
    public bool IstKuehlgekoppelt { get; init; }
    public double? KuehlVorlaufMittelC { get; init; }
    public double? KuehlRuecklaufMittelC { get; init; }
    public int? KuehlUebergabeBegrenztStundenH { get; init; }
    public string Kuehlkreiszeile { get; init; } = "";
    public string KuehlBegrenztzeile { get; init; } = "";

    /// <summary>Vollbenutzungsstunden der Kälte: Kühlenergie durch Kältelast; null, wo eines fehlt.</summary>
    public double? VollbenutzungsstundenKaelteH =>
        KuehlenergieMwh is { } e && KaeltelastMaxKw is { } kw && kw > 0 ? e * 1000 / kw : null;

    // Sommer
    public double? UebertemperaturKh { get; init; }
    public double? UebertemperaturGrenzwertKh { get; init; }
    public int? UebertemperaturStunden0H { get; init; }
    public int? UebertemperaturStunden2H { get; init; }
    public int? UebertemperaturStunden4H { get; init; }
    public double? UntertemperaturKh { get; init; }

    // Komfort und Regelung
    public bool KomfortErhoben { get; init; }
    /// <summary>Behaglichkeitsanteil in %, wie ihn die Eingabedatei nennt.</summary>
    public double? KomfortProzent { get; init; }
    /// <summary>Rechnet den Behaglichkeitsanteil in % für ein Band (unten, oben in K); null, wo die Daten das nicht können.</summary>
    public Func<double, double, double?>? KomfortMitBand { get; init; }
    public int? KomfortUnterschreitungsstundenH { get; init; }
    public double? KomfortKelvinstundenKh { get; init; }
    public int? KomfortLaengsteStreckeH { get; init; }
    public int? KomfortUeberschreitungsstundenH { get; init; }
    public double? KomfortKelvinstundenKuehlungKh { get; init; }
    public string Bedarfsbegriff { get; init; } = "";
    public int? FahrplanBegrenztStundenH { get; init; }
    /// <summary>Der Satz zur Rückstufung des Rechenwegs; leer ohne.</summary>
    public string Rueckstufe { get; init; } = "";
    public bool Ak3Erhoben { get; init; }
    public double? Ak3DurchlaeufeMittel { get; init; }
    public int? Ak3DurchlaeufeMax { get; init; }
    public int? Ak3Fallwechsel { get; init; }
    public int? Ak3SchrankeStundenH { get; init; }
    public int? Ak3SpeicherLeerStundenH { get; init; }
    public int? Ak3RestbedarfStundenH { get; init; }
    public bool Ak3KaelteErhoben { get; init; }
    public int? Ak3KaelteschrankeStundenH { get; init; }
    public int? Ak3UmschaltStundenH { get; init; }
    public int? Ak3KaelterestStundenH { get; init; }
    public double? Ak3KaelterestMwh { get; init; }
    public bool ZonensperreErhoben { get; init; }
    public int? ZonensperreTage { get; init; }
    public double? ZonensperreHeizenGesperrtMwh { get; init; }
    public double? ZonensperreKuehlenGesperrtMwh { get; init; }
    public bool KuehlkurveErhoben { get; init; }
    public double? KuehlkurveVorlaufMittelC { get; init; }
    public double? KuehlkurveAbsenkungKh { get; init; }
    public int? KuehlkurveVorlaufgrenzeStundenH { get; init; }

    // Bilanz, Hülle, Klima
    /// <summary>Die Posten der Gebäudebilanz.</summary>
    public IReadOnlyList<GebaeudeBilanzposten> Bilanz { get; init; } = [];
    /// <summary>Die Solargewinne je Orientierung.</summary>
    public IReadOnlyList<GebaeudeBilanzposten> SolarJeOrientierung { get; init; } = [];
    public bool BilanzFlaecheDa { get; init; }
    public bool BilanzKuehltagDa { get; init; }
    public bool BilanzUebertemperaturDa { get; init; }
    /// <summary>Die Hüllflächen nach Art.</summary>
    public IReadOnlyList<GebaeudeHuellposten> Huelle { get; init; } = [];
    public GebaeudeKlimakennwerte? Klima { get; init; }

    /// <summary>
    /// Die Posten, die wirken: ohne die mit einem Jahreswert von genau 0. Ein Posten ohne Wert
    /// bleibt, denn von ihm ist nicht bekannt, dass er nichts beiträgt.
    /// </summary>
    public IReadOnlyList<GebaeudeBilanzposten> BilanzWirksam => Bilanz.Where(p => p.Kwh is not 0.0).ToList();

    /// <summary>Die Hüllflächen, die es gibt: ohne die mit einer Fläche von genau 0; eine ohne Angabe bleibt.</summary>
    public IReadOnlyList<GebaeudeHuellposten> HuelleWirksam => Huelle.Where(h => h.FlaecheM2 is not 0.0).ToList();

    /// <summary>Die Werte je Zone, in der Reihenfolge des Gebäudes.</summary>
    public IReadOnlyList<GebaeudeBedarfZoneDaten> Zonen { get; init; } = [];
}

/// <summary>Das Bedarfsergebnis einer Zone in der Gebäudesimulation.</summary>
public sealed record GebaeudeBedarfZoneDaten
{
    public string Name { get; init; } = "";
    public bool IstBeheizt { get; init; }
    public double? NutzflaecheM2 { get; init; }
    public double? HeizwaermeMwh { get; init; }
    public double? MaxLastKw { get; init; }
    public int? MaxLastStundeH { get; init; }
    public double? MittlereRaumtemperaturC { get; init; }
    public int? NachtauskuehlstundenH { get; init; }
    public bool IstGekoppelt { get; init; }
    public double? VorlaufMittelC { get; init; }
    public double? RuecklaufMittelC { get; init; }
    public int? UebergabeBegrenztH { get; init; }
    public double? KaeltebedarfMwh { get; init; }
    public double? KaeltespitzeKw { get; init; }
    public int? KuehlstundenH { get; init; }
    public int? UeberhitzungsstundenH { get; init; }
    public double? UebertemperaturKh { get; init; }
    public double? UebertemperaturGrenzwertKh { get; init; }
    public int? UebertemperaturStunden0H { get; init; }
    public int? UebertemperaturStunden2H { get; init; }
    public int? UebertemperaturStunden4H { get; init; }
    public double? UntertemperaturKh { get; init; }
    /// <summary>Die Posten der Zonenbilanz; leer, wo die Zone keine eigene hat.</summary>
    public IReadOnlyList<GebaeudeBilanzposten> Bilanz { get; init; } = [];
    public IReadOnlyList<GebaeudeBilanzposten> SolarJeOrientierung { get; init; } = [];
    public bool BilanzFlaecheDa { get; init; }
    public bool BilanzKuehltagDa { get; init; }
    public bool BilanzUebertemperaturDa { get; init; }
}
