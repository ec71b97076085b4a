using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Raumnutzungsprofil, wie die Raumnutzungsblätter es bearbeiten (gespiegelt aus
/// <c>WindowsFormsApplication1.Raumnutzungsprofil</c>): Nummer und Bezeichnung, die Kennwerte der
/// Nutzung und das Bild je Größe (Zeilenbild oder Stundenwerte). Ein leerer Wert ist nicht belegt.
/// </summary>
public sealed class RaumnutzungProfilDaten
{
    public long Id { get; set; }
    public long IdKategorie { get; set; }
    public string? Nummer { get; set; }
    public string Bezeichner { get; set; } = "";
    public string? Beschreibung { get; set; }

    /// <summary>Beginn und Ende der Nutzung und des Betriebs, volle Stunde 0 bis 24.</summary>
    public int? NutzungVon { get; set; }
    public int? NutzungBis { get; set; }
    public int? BetriebVon { get; set; }
    public int? BetriebBis { get; set; }
    /// <summary>Sieben Ziffern Montag bis Sonntag, 1 = genutzt (etwa 1111100).</summary>
    public string? NutzungstageWoche { get; set; }
    public bool? FeiertageWieSonntag { get; set; }

    public double? HeizSoll { get; set; }
    public double? HeizSollAusserhalb { get; set; }
    public bool? HeizAusAusserhalb { get; set; }
    public double? KuehlSoll { get; set; }
    public double? KuehlSollAusserhalb { get; set; }
    public bool? KuehlAusAusserhalb { get; set; }

    public double? Aussenluft { get; set; }
    public RaumnutzungLuftEinheit LuftEinheit { get; set; }
    public double? AussenluftAusserhalb { get; set; }
    public double? AussenluftPerson { get; set; }

    public double? PersonenFlaeche { get; set; }
    public double? PersonenWaerme { get; set; }
    public double? PersonenAnteil { get; set; }
    public double? PersonenAnteilAusserhalb { get; set; }
    public double? GeraeteLeistung { get; set; }
    public double? GeraeteAnteil { get; set; }
    public double? GeraeteAnteilAusserhalb { get; set; }
    public double? BeleuchtungLeistung { get; set; }
    public double? BeleuchtungAnteil { get; set; }

    /// <summary>Die Zeilen des Zeilenbilds je Größe.</summary>
    public List<RaumnutzungZeilenbildDaten> Zeilenbild { get; set; } = new();
    /// <summary>Die Stundenwerte je Größe und Tagesart.</summary>
    public List<RaumnutzungStundenDaten> Stunden { get; set; } = new();

    /// <summary>Das Profil gehört zur ausgelieferten Saat.</summary>
    public bool Ausgeliefert { get; set; }
    /// <summary>Woher die Werte eingelesen wurden (Normdatei), und wann.</summary>
    public string? WerteQuelle { get; set; }
    public string? WerteDatum { get; set; }

    /// <summary>Ob die Werte aus einer Quelle eingelesen sind.</summary>
    public bool Eingelesen => !string.IsNullOrWhiteSpace(WerteQuelle);

    /// <summary>Ob das Profil weder Kennwerte noch ein Bild trägt.</summary>
    public bool IstLeer => Zeilenbild.Count == 0 && Stunden.Count == 0
        && Kennwerte().All(w => w is null || w is string s && s.Length == 0);

    /// <summary>
    /// Die Kennwerte in der Reihenfolge von <c>Raumnutzungsprofil.Kennwerte</c> (ohne die
    /// Nutzungstage im Jahr); die Einheit der Außenluft als ihr Glied.
    /// </summary>
    public IReadOnlyList<object?> Kennwerte() => new object?[]
    {
        NutzungVon, NutzungBis, BetriebVon, BetriebBis, NutzungstageWoche,
        FeiertageWieSonntag, HeizSoll, HeizSollAusserhalb,
        HeizAusAusserhalb, KuehlSoll, KuehlSollAusserhalb,
        KuehlAusAusserhalb, Aussenluft, Aussenluft is null ? null : LuftEinheit, AussenluftAusserhalb,
        AussenluftPerson, PersonenFlaeche, PersonenWaerme, PersonenAnteil, PersonenAnteilAusserhalb,
        GeraeteLeistung, GeraeteAnteil, GeraeteAnteilAusserhalb,
        BeleuchtungLeistung, BeleuchtungAnteil,
    };

    /// <summary>Eine tiefe Kopie: die Zeilen und Stundenwerte werden mitkopiert.</summary>
    public RaumnutzungProfilDaten Kopie()
    {
        var k = (RaumnutzungProfilDaten)MemberwiseClone();
        k.Zeilenbild = Zeilenbild.Select(z => z with { }).ToList();
        k.Stunden = Stunden.Select(s => s with { Werte = (double[])s.Werte.Clone() }).ToList();
        return k;
    }

    /// <summary>Nummer und Bezeichner, etwa „1 Einzelbüro“; ohne Nummer der Bezeichner.</summary>
    public override string ToString() =>
        string.IsNullOrWhiteSpace(Nummer) ? Bezeichner ?? "" : string.Format(CultureInfo.CurrentCulture, "{0} {1}", Nummer.Trim(), Bezeichner);
}
