namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Ein Katalogsatz einer Kältemaschine, wie ihn der Kältemaschinenkatalog bearbeitet:
/// Kenndaten, Kennlinie, Teillastkurve, Freikühlungs-Datenblattpunkt und die optionalen
/// R744- und Sorptionswerte. Auswahlfelder stehen als Platz in ihrer Liste (<c>null</c> =
/// keine Wahl), Zahlenfelder sind leer (<c>null</c>), solange nichts eingetragen ist.
/// </summary>
public sealed class KaeltemaschineDaten
{
    /// <summary>Id des Katalogsatzes; 0 für einen neuen Satz.</summary>
    public int Id { get; set; }

    public string Bezeichner { get; set; } = "";
    public string Firma { get; set; } = "";
    public string Typ { get; set; } = "";
    public string Beschreibung { get; set; } = "";

    /// <summary>Der Satz ist ausgeliefert (gesperrt).</summary>
    public bool Auslieferung { get; set; }

    /// <summary>Nennkälteleistung [kW].</summary>
    public double? Nennkaelteleistung { get; set; }

    /// <summary>Nenn-EER.</summary>
    public double? NennEer { get; set; }

    /// <summary>Code des Kältemittels; leer ohne Kältemittel.</summary>
    public string Kaeltemittel { get; set; } = "";

    public int? RueckkuehlartIndex { get; set; }

    /// <summary>Der Platz der Luftrückkühlung in der Auswahl (<see cref="KaeltemaschineKatalogTexte.Rueckkuehlarten"/>).</summary>
    public const int RUECKKUEHLART_LUFT = 0;

    /// <summary>Der Satz ist luftgekühlt (Rückkühlart Luft gewählt).</summary>
    public bool IstLuftgekuehlt => RueckkuehlartIndex == RUECKKUEHLART_LUFT;

    /// <summary>Die Geräteart mit integrierter Freikühlung ist gewählt.</summary>
    public bool IstFreikuehlungGewaehlt => FreikuehlungVorschau.Gewaehlt(GeraeteartIndex);

    /// <summary>Mindestteillast [%].</summary>
    public double? Mindestteillast { get; set; }

    /// <summary>Hilfsstrom [kW].</summary>
    public double? Hilfsstrom { get; set; }

    /// <summary>Kleinste Kaltwassertemperatur [°C].</summary>
    public double? KaltwasserMin { get; set; }

    public int? GeraeteartIndex { get; set; }

    /// <summary>Treibhauspotenzial des Kältemittels.</summary>
    public double? Gwp { get; set; }

    /// <summary>Füllmenge [kg].</summary>
    public double? Fuellmenge { get; set; }

    public int? SaisonArtIndex { get; set; }
    public double? Saisonkennzahl { get; set; }

    /// <summary>Gerätekosten [€]; leer: aus der Kostenverwaltung.</summary>
    public double? Geraetekosten { get; set; }

    /// <summary>Die Kennlinienpunkte.</summary>
    public List<KaeltemaschinePunktDaten> Kennlinie { get; set; } = new();

    // Teillastkurve.
    public int? TeillastWegIndex { get; set; }
    public int? VerdichterregelungIndex { get; set; }
    public double? KurveA { get; set; }
    public double? KurveB { get; set; }
    public double? KurveC { get; set; }
    public double? KurveLastgradMin { get; set; }

    /// <summary>Taktverlustfaktor Cd.</summary>
    public double? Cd { get; set; }

    public int? RandwegIndex { get; set; }

    // Datenblattpunkt der integrierten Freikühlung.
    /// <summary>Freikühlleistung [kW].</summary>
    public double? FkLeistung { get; set; }

    /// <summary>Außentemperatur des Datenblattpunkts [°C].</summary>
    public double? FkAussen { get; set; }

    /// <summary>Rücklauf des Datenblattpunkts [°C].</summary>
    public double? FkRuecklauf { get; set; }

    /// <summary>Hilfsstrom der Freikühlung [kW].</summary>
    public double? FkHilfsstrom { get; set; }

    /// <summary>Die R744-Werte; <c>null</c> ohne.</summary>
    public KaeltemaschineR744Daten? R744 { get; set; }

    /// <summary>Beim Speichern werden die R744-Werte entfernt.</summary>
    public bool R744Entfernen { get; set; }

    /// <summary>Die Sorptionswerte; <c>null</c> bei einer Kompressionsmaschine.</summary>
    public KaeltemaschineSorptionDaten? Sorption { get; set; }

    /// <summary>Beim Speichern werden die Sorptionswerte entfernt.</summary>
    public bool SorptionEntfernen { get; set; }

    /// <summary>
    /// Tiefe Kopie: die Kennlinienpunkte, die R744- und die Sorptionswerte werden mitkopiert,
    /// so dass Änderungen an der Kopie das Original nicht erreichen.
    /// </summary>
    public KaeltemaschineDaten Kopie()
    {
        var kopie = (KaeltemaschineDaten)MemberwiseClone();
        kopie.Kennlinie = Kennlinie.Select(p => p.Kopie()).ToList();
        kopie.R744 = R744?.Kopie();
        kopie.Sorption = Sorption?.Kopie();
        return kopie;
    }

    /// <summary>
    /// Die Zahl der Angaben, in denen sich dieser Satz von <paramref name="b"/> unterscheidet;
    /// die Kennlinie zählt als eine Angabe, ebenso die R744- und die Sorptionswerte. 0: gleich.
    /// </summary>
    public int Abweichungen(KaeltemaschineDaten b)
    {
        int n = 0;
        void Text(string? x, string? y) { if (!string.Equals(x ?? "", y ?? "", StringComparison.Ordinal)) n++; }
        void Wert<T>(T x, T y) { if (!EqualityComparer<T>.Default.Equals(x, y)) n++; }

        Text(Bezeichner, b.Bezeichner);
        Text(Firma, b.Firma);
        Text(Typ, b.Typ);
        Text(Beschreibung, b.Beschreibung);
        Text(Kaeltemittel, b.Kaeltemittel);
        Wert(Nennkaelteleistung, b.Nennkaelteleistung);
        Wert(NennEer, b.NennEer);
        Wert(RueckkuehlartIndex, b.RueckkuehlartIndex);
        Wert(Mindestteillast, b.Mindestteillast);
        Wert(Hilfsstrom, b.Hilfsstrom);
        Wert(KaltwasserMin, b.KaltwasserMin);
        Wert(GeraeteartIndex, b.GeraeteartIndex);
        Wert(Gwp, b.Gwp);
        Wert(Fuellmenge, b.Fuellmenge);
        Wert(SaisonArtIndex, b.SaisonArtIndex);
        Wert(Saisonkennzahl, b.Saisonkennzahl);
        Wert(Geraetekosten, b.Geraetekosten);
        Wert(TeillastWegIndex, b.TeillastWegIndex);
        Wert(VerdichterregelungIndex, b.VerdichterregelungIndex);
        Wert(KurveA, b.KurveA);
        Wert(KurveB, b.KurveB);
        Wert(KurveC, b.KurveC);
        Wert(KurveLastgradMin, b.KurveLastgradMin);
        Wert(Cd, b.Cd);
        Wert(RandwegIndex, b.RandwegIndex);
        Wert(FkLeistung, b.FkLeistung);
        Wert(FkAussen, b.FkAussen);
        Wert(FkRuecklauf, b.FkRuecklauf);
        Wert(FkHilfsstrom, b.FkHilfsstrom);
        if (Kennlinie.Count != b.Kennlinie.Count
            || Kennlinie.Where((p, i) => !p.Gleich(b.Kennlinie[i])).Any())
            n++;
        if (R744Entfernen != b.R744Entfernen || !KaeltemaschineR744Daten.Gleich(R744, b.R744)) n++;
        if (SorptionEntfernen != b.SorptionEntfernen || !KaeltemaschineSorptionDaten.Gleich(Sorption, b.Sorption)) n++;
        return n;
    }
}

/// <summary>
/// Ein Kennlinienpunkt einer Kältemaschine: Rückkühl- und Kaltwassertemperatur [°C],
/// EER und Kälteleistung [kW].
/// </summary>
public sealed class KaeltemaschinePunktDaten
{
    public double? Rueckkuehltemperatur { get; set; }
    public double? Kaltwassertemperatur { get; set; }
    public double? Eer { get; set; }
    public double? Kaelteleistung { get; set; }

    /// <summary>Unabhängige Kopie des Punkts.</summary>
    public KaeltemaschinePunktDaten Kopie() => (KaeltemaschinePunktDaten)MemberwiseClone();

    /// <summary>Gleich in allen vier Werten.</summary>
    public bool Gleich(KaeltemaschinePunktDaten b) =>
        Rueckkuehltemperatur == b.Rueckkuehltemperatur && Kaltwassertemperatur == b.Kaltwassertemperatur
        && Eer == b.Eer && Kaelteleistung == b.Kaelteleistung;
}
