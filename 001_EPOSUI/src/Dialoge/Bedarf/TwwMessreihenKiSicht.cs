namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht der Messreihen des Brauchwassers (<c>Form_Brauchwasser_Messreihen</c>): Anzahl und
/// Namen der Reihen, die gewählte Reihe mit Größe, Auflösung, Beginn, Tagen, Nullläufen, Quelle und
/// Importdatum, der Grund einer leeren Liste, der Prüfbericht und die Vorschau, alle nur zum Lesen.
/// Ohne Weg liest ein Feld leer bzw. 0.
/// </summary>
public sealed class TwwMessreihenKiSicht
{
    public Func<int>? AnzahlLesen { get; init; }
    public Func<string>? ReihenLesen { get; init; }
    public Func<string>? GewaehltLesen { get; init; }
    public Func<string>? GroesseLesen { get; init; }
    public Func<int>? AufloesungLesen { get; init; }
    public Func<string>? BeginnLesen { get; init; }
    public Func<double>? TageLesen { get; init; }
    public Func<int>? NulllaeufeLesen { get; init; }
    public Func<string>? QuelleLesen { get; init; }
    public Func<string>? ImportdatumLesen { get; init; }
    public Func<string>? GrundLesen { get; init; }
    public Func<string>? BerichtLesen { get; init; }
    public Func<string>? VorschauLesen { get; init; }

    public int Anzahl => AnzahlLesen?.Invoke() ?? 0;
    public string Reihen => ReihenLesen?.Invoke() ?? "";
    public string Gewaehlt => GewaehltLesen?.Invoke() ?? "";
    public string Groesse => GroesseLesen?.Invoke() ?? "";
    public int AufloesungMin => AufloesungLesen?.Invoke() ?? 0;
    public string Beginn => BeginnLesen?.Invoke() ?? "";
    public double Tage => TageLesen?.Invoke() ?? 0;
    public int Nulllaeufe => NulllaeufeLesen?.Invoke() ?? 0;
    public string Quelle => QuelleLesen?.Invoke() ?? "";
    public string Importdatum => ImportdatumLesen?.Invoke() ?? "";
    public string Grund => GrundLesen?.Invoke() ?? "";
    public string Pruefbericht => BerichtLesen?.Invoke() ?? "";
    public string Vorschau => VorschauLesen?.Invoke() ?? "";
}
