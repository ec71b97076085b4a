/*
 * Carries the results of working with measured series for the hot-water profile as plain data.
 * These cover a series description, its comparison with the computed time profile, the calibration
 * of a zone, a proposed calibrated copy of a usage type and the result of adopting that copy. The
 * classes hold no logic beyond their Ok flags: three of them derive Ok from an empty Abbruch,
 * while ZapfprofilVorschlagDaten keeps Ok as a value of its own. Every Hinweise list starts out
 * empty rather than null.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Messwertreihe zum Zapfprofil.</summary>
public sealed class TwwMessreiheDaten
{
    public string Bezeichnung { get; set; } = "";
    public string Groesse { get; set; } = "";
    public int AufloesungMin { get; set; }
    public string Beginn { get; set; } = "";
    /// <summary>Abgedeckte Tage.</summary>
    public double Tage { get; set; }
    public string Quelle { get; set; } = "";
    public string DatumImport { get; set; } = "";
    public int Nulllaeufe { get; set; }
}

/// <summary>Vergleich einer Messwertreihe mit dem gerechneten Zeitprofil.</summary>
public sealed class ZapfprofilMessvergleichDaten
{
    /// <summary>Bezeichnung der verglichenen Reihe.</summary>
    public string Reihe { get; init; } = "";
    /// <summary>Abbruchgrund; leer bei Erfolg.</summary>
    public string Abbruch { get; init; } = "";
    /// <summary>
    /// Ok is derived, not stored: with Abbruch left at its empty default, a newly built object
    /// already reports success, so a failure has to set a non-empty reason.
    /// </summary>
    public bool Ok => Abbruch.Length == 0;
    public bool Stochastisch { get; init; }
    public double? EnergieVerhaeltnis { get; init; }
    public double? EnergieAbweichung { get; init; }
    public double? Spitzenverhaeltnis { get; init; }
    public ZapfprofilSpitzenlage Lage { get; init; }
    public double PerzentilUnten { get; init; }
    public double PerzentilOben { get; init; }
    public double? BandUnten { get; init; }
    public double? BandOben { get; init; }
    public int BandEinheiten { get; init; }
    public int BandMindestEinheiten { get; init; }
    public int Dauerlinienwerte { get; init; }
    public double StreuungPerzentilUnten { get; init; }
    public double StreuungPerzentilOben { get; init; }
    public double? StreuungUnten { get; init; }
    public double? StreuungOben { get; init; }
    public double? Streubreite { get; init; }
    public int Realisierungen { get; init; }
    public int EnsembleZonen { get; init; }
    public double? Skalierungsmass { get; init; }
    public int? Einheiten { get; init; }
    public double? WurzelNVerhaeltnis { get; init; }
    public double? Formmass { get; init; }
    /// <summary>
    /// FormImRahmen is stored as given and is not computed here from Formmass and Formschwelle;
    /// whoever builds the object must keep the three consistent.
    /// </summary>
    public double Formschwelle { get; init; }
    public bool FormImRahmen { get; init; }
    public double? MonateGroessteAbweichung { get; init; }
    public int MonateGroessterMonat { get; init; }
    /// <summary>
    /// Formabgleich stays null unless set, so readers must check it before using TageGemessen or
    /// TageGerechnet.
    /// </summary>
    public ZapfprofilFormabgleichDaten? Formabgleich { get; init; }
    public List<ZapfprofilWarnDaten> Hinweise { get; init; } = new();
}

/// <summary>Formabgleich der Tagesgänge: gemessene und gerechnete Tage.</summary>
public sealed class ZapfprofilFormabgleichDaten
{
    public int TageGemessen { get; init; }
    public int TageGerechnet { get; init; }
    /// <summary>
    /// ImRahmen is likewise an input value; nothing here compares TageGemessen with TageGerechnet.
    /// </summary>
    public bool ImRahmen { get; init; }
}

/// <summary>Ergebnis der Kalibrierung einer Zone an einer Messwertreihe.</summary>
public sealed class ZapfprofilMesskalibrierungDaten
{
    public string Reihe { get; init; } = "";
    public string Abbruch { get; init; } = "";
    /// <summary>
    /// Ok follows the same rule as in the comparison result: it holds exactly when Abbruch is
    /// empty.
    /// </summary>
    public bool Ok => Abbruch.Length == 0;
    /// <summary>Kalibrierter Jahresmesswert.</summary>
    public double? Wert { get; init; }
    /// <summary>Einheit als Nummer von <see cref="ZapfprofilMesswerteinheit"/>.</summary>
    public int EinheitId { get; init; } = (int)ZapfprofilMesswerteinheit.KwhJeJahr;
    /// <summary>Bilanzgrenze als Nummer von <see cref="ZapfprofilBilanzgrenze"/>.</summary>
    public int? BilanzgrenzeId { get; init; }
    public string Quelle { get; init; } = "";
    public string Zeitraum { get; init; } = "";
    public List<ZapfprofilWarnDaten> Hinweise { get; init; } = new();
}

/// <summary>Vorschlag einer kalibrierten Nutzungsart aus einer Messwertreihe.</summary>
public sealed class ZapfprofilVorschlagDaten
{
    public string Reihe { get; init; } = "";
    /// <summary>
    /// Unlike the other result classes here, Ok is an independent init value and is not tied to any
    /// Abbruch text.
    /// </summary>
    public bool Ok { get; init; }
    /// <summary>Name der vorgeschlagenen Kopie der Nutzungsart.</summary>
    public string Kopie { get; init; } = "";
    public List<ZapfprofilWarnDaten> Hinweise { get; init; } = new();
}

/// <summary>Ergebnis der Übernahme eines Kalibriervorschlags.</summary>
public sealed class ZapfprofilVorschlagErgebnisDaten
{
    public string Abbruch { get; init; } = "";
    /// <summary>
    /// Ok depends only on Abbruch; IdNutzungsart keeps its default of 0 unless it is set.
    /// </summary>
    public bool Ok => Abbruch.Length == 0;
    public int IdNutzungsart { get; init; }
    public string Meldung { get; init; } = "";
    public List<ZapfprofilWarnDaten> Hinweise { get; init; } = new();
}
