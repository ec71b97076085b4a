using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Der Ausgang des Erneuerns einer Projektganglinie aus dem Katalog und seine Meldung.</summary>
public sealed record PvGanglinieErneuerung(bool Erfolgreich, string Meldung);

/// <summary>
/// Die KI-Sicht des Dialogs der PV-Ganglinien (Maske Form_PvGanglinie): die gewählte
/// Katalogganglinie zum Lesen und Wählen; dazu zum Lesen die Ganglinie des Projekts, Quelle,
/// Auflösung, Jahressumme und Nennleistung der Wahl, ob sie im Projekt steht, ihre Abweichung vom
/// Katalog, der Stand des Imports und ob der Dialog als Katalogverwaltung läuft. Ohne Weg liest
/// ein Feld leer und Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class PvGanglinieKiSicht
{
    public Func<string>? KatalogLesen { get; init; }
    public Action<string>? KatalogSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KatalogEintraege { get; init; }
    public Func<string>? ProjektganglinieLesen { get; init; }
    public Func<string>? QuelleLesen { get; init; }
    public Func<string>? AufloesungLesen { get; init; }
    public Func<string>? JahressummeLesen { get; init; }
    public Func<string>? NennleistungLesen { get; init; }
    public Func<bool>? ImProjektLesen { get; init; }
    public Func<string>? KatalogAbweichungLesen { get; init; }
    public Func<string>? ImportzustandLesen { get; init; }
    public Func<bool>? KatalogbetriebLesen { get; init; }

    /// <summary>Die gewählte Ganglinie des Katalogs.</summary>
    public string Katalog
    {
        get => KatalogLesen?.Invoke() ?? "";
        set => KatalogSetzen?.Invoke(value ?? "");
    }

    public IReadOnlyList<KiWahleintrag> KatalogWahl => KatalogEintraege?.Invoke() ?? [];

    public string Projektganglinie => ProjektganglinieLesen?.Invoke() ?? "";
    public string Quelle => QuelleLesen?.Invoke() ?? "";
    public string Aufloesung => AufloesungLesen?.Invoke() ?? "";
    public string Jahressumme => JahressummeLesen?.Invoke() ?? "";
    public string Nennleistung => NennleistungLesen?.Invoke() ?? "";
    public bool ImProjekt => ImProjektLesen?.Invoke() ?? false;
    public string KatalogAbweichung => KatalogAbweichungLesen?.Invoke() ?? "";
    public string Importzustand => ImportzustandLesen?.Invoke() ?? "";
    public bool Katalogbetrieb => KatalogbetriebLesen?.Invoke() ?? false;
}
