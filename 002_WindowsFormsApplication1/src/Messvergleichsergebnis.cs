using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Formabweichung: der Abgleich der Jahresform, notiert je Tagtyp und als Ganzes.
/// </summary>
internal sealed record Formabgleich(IReadOnlyList<Tagesgangabweichung> JeTagtyp,
    double? Formmass, double Schwelle)
{
    /// <summary>
    /// A missing form measure never counts as within bounds; a measure equal to the threshold still
    /// does.
    /// </summary>
    internal bool ImRahmen => Formmass is { } m && m <= Schwelle;
}

/// <summary>
/// Der Monatsgang als Nebenbei‑Befund: die Monatsanteile der Messung gegen die der
/// gerechneten Reihe, mit der größten Abweichung und ihrem Monat.
/// </summary>
internal sealed record Monatsabgleich(IReadOnlyList<double> AnteileGemessen,
    IReadOnlyList<double> AnteileGerechnet, double GroessteAbweichung, int GroessterMonat);

/// <summary>
/// Was ein Vergleich der Messung gegen den Zapfsatz braucht.
/// </summary>
internal sealed record Messvergleichseingang
{
    public Messreihe Reihe { get; init; }
    public double SpreizungK { get; init; }
    public Bilanzreihe Gerechnet { get; init; }
    public IReadOnlyList<Tagtyp> Kalender { get; init; }
    public IReadOnlyList<double> SynthetischeStundenspitzenKw { get; init; } = new double[0];
    public int Einheiten { get; init; }
    public IReadOnlyCollection<int> MessFeiertage { get; init; }
    /// <summary>
    /// The band defaults are fractions, 0.95 below and 0.999 above.
    /// </summary>
    public double BandUnten { get; init; } = 0.95;
    public double BandOben { get; init; } = 0.999;
    /// <summary>
    /// At least ten units by default.
    /// </summary>
    public int MindestEinheiten { get; init; } = 10;
    public double Formschwelle { get; init; } = 0.01;

    /// <summary>
    /// Die Vorgaben für das Streuband.
    /// </summary>
    public double StreuungUnten { get; init; } = 0.85;
    public double StreuungOben { get; init; } = 0.95;
}

internal sealed class Messvergleichsergebnis
{
    /// <summary>
    /// The check counts as passed exactly when no stop reason has been set.
    /// </summary>
    internal bool Ok => Abbruch == null;

    /// <summary>
    /// Der Zapfsatz, der eine Prüfung am Messprofil untersagt; <c>null</c>, wenn sie
    /// durchlaufen ist.
    /// </summary>
    internal ZapfSatz? Abbruch { get; set; }

    internal Energieabgleich? Energie { get; set; }
    internal Bandabgleich? Band { get; set; }
    internal Spitzenstreuung? Streuung { get; set; }
    internal WurzelNAbgleich? WurzelN { get; set; }
    internal Formabgleich? Form { get; set; }
    internal Monatsabgleich? Monate { get; set; }

    /// <summary>
    /// Band und Form auf einen Blick: rot, wenn die Prüfung abgebrochen ist oder Band oder
    /// Form fehlen; sonst die schlechtere Ampel aus dem Band und der Form – grün, wenn die
    /// Form im Rahmen liegt, gelb ohne Formmaß, rot außerhalb des Rahmens.
    /// </summary>
    internal Vergleichsampel Gesamtampel
    {
        get
        {
            // A stopped check, or one missing the band or form result, is always red, whatever the
            // other results say.
            if (!Ok || Band is null || Form is null) return Vergleichsampel.Rot;
            // A missing form measure only lowers the light to yellow, while a measure above the
            // threshold turns it red.
            var formling = Form.Formmass is null ? Vergleichsampel.Gelb
                : Form.ImRahmen ? Vergleichsampel.Gruen : Vergleichsampel.Rot;
            // Takes the worse light by its numeric value, so the enum values must rise from green
            // through yellow to red; reordering them would flip which light wins.
            return (Vergleichsampel)System.Math.Max((int)Band.Ampel, (int)formling);
        }
    }

    internal List<ZapfSatz> Hinweise { get; } = new();
}
