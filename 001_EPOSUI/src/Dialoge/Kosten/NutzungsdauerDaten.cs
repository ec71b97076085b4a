/*
 * Defines the data the useful-life dialog works with. NutzungsdauerZeileAnzeige is one editable
 * row, with Kopie to take a snapshot and WeichtAb to compare a row against such a snapshot. The
 * two records carry the input for a new row and the dialog's end result. NutzungsdauerKiSicht
 * exposes the search text, the new-row inputs and the rows to the KI through delegates, and
 * NutzungsdauerTexte bundles every replaceable display text with its default.
 */
using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>Eine Zeile der Nutzungsdauern: Technik und Positionsart mit ihren vier Sätzen.</summary>
public sealed class NutzungsdauerZeileAnzeige
{
    public int Id { get; set; }
    /// <summary>Die Technik; leer für technikübergreifende Zeilen.</summary>
    public string Technik { get; set; } = "";
    public string Positionsart { get; set; } = "";
    /// <summary>Der Standardsatz der Technik.</summary>
    public bool IstStandard { get; set; }
    /// <summary>Ausgeliefert: die Zeile kann nicht gelöscht werden.</summary>
    public bool Auslieferung { get; set; }
    /// <summary>Die Nutzungsdauer in Jahren.</summary>
    public double? Nutzungsdauer { get; set; }
    /// <summary>Die steuerliche Abschreibungsdauer in Jahren.</summary>
    public double? AfaSteuerlich { get; set; }
    /// <summary>Der jährliche Instandsetzungsaufwand in Prozent der Investition.</summary>
    public double? InstandsetzungProzent { get; set; }
    /// <summary>Der jährliche Wartungsaufwand in Prozent der Investition.</summary>
    public double? WartungProzent { get; set; }
    /// <summary>
    /// Quelle is the only text WeichtAb compares, and it compares ordinally, so "vdi" and "VDI"
    /// count as different. The four rates are compared as nullable doubles, where null against 12
    /// is a change and null against null is not. Id, Technik, Positionsart, IstStandard and
    /// Auslieferung are not compared. Kopie uses MemberwiseClone, which gives an independent row
    /// because every member is a value type or an immutable string.
    /// </summary>
    public string Quelle { get; set; } = "";

    /// <summary>Eine unabhängige Abschrift der Zeile.</summary>
    public NutzungsdauerZeileAnzeige Kopie() => (NutzungsdauerZeileAnzeige)MemberwiseClone();

    /// <summary>Ob ein bearbeitbarer Wert von <paramref name="stand"/> abweicht; ohne Stand gilt die Zeile als geändert.</summary>
    public bool WeichtAb(NutzungsdauerZeileAnzeige? stand) =>
        stand is null
        || Nutzungsdauer != stand.Nutzungsdauer
        || AfaSteuerlich != stand.AfaSteuerlich
        || InstandsetzungProzent != stand.InstandsetzungProzent
        || WartungProzent != stand.WartungProzent
        || !string.Equals(Quelle, stand.Quelle, StringComparison.Ordinal);
}

/// <summary>Die Eingaben einer neuen Position der Nutzungsdauern.</summary>
public sealed record NutzungsdauerNeuEingabe(int? IdTechnik, string Positionsart, double? Nutzungsdauer, double? AfaSteuerlich, double? InstandsetzungProzent, double? WartungProzent);

/// <summary>Das Ende des Nutzungsdauerdialogs: ob etwas geschrieben wurde.</summary>
public sealed record NutzungsdauerErgebnis(bool Geschrieben);

/// <summary>Die Sicht der KI auf den Nutzungsdauerdialog: Suche, die Anlageleiste und die Zeilen.</summary>
public sealed class NutzungsdauerKiSicht
{
    /// <summary>
    /// Each property of this view pairs a read delegate with an optional write delegate. An unset
    /// reader gives an empty, null or empty-list value, and an unset writer drops the write.
    /// </summary>
    public Func<string>? SucheLesen { get; init; }
    public Action<string>? SucheSetzen { get; init; }
    public Func<int?>? TechnikLesen { get; init; }
    public Action<int?>? TechnikSetzen { get; init; }
    /// <summary>
    /// Supplies the choices that NeueTechnikWahl returns for the new row's technique id.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>>? TechnikEintraege { get; init; }
    public Func<string>? ArtLesen { get; init; }
    public Action<string>? ArtSetzen { get; init; }
    public Func<double?>? WertLesen { get; init; }
    public Action<double?>? WertSetzen { get; init; }
    public Func<double?>? AfaLesen { get; init; }
    public Action<double?>? AfaSetzen { get; init; }
    public Func<double?>? InstandsetzungLesen { get; init; }
    public Action<double?>? InstandsetzungSetzen { get; init; }
    public Func<double?>? WartungLesen { get; init; }
    public Action<double?>? WartungSetzen { get; init; }
    /// <summary>
    /// The rows come only through a reader; the view offers no setter for them.
    /// </summary>
    public Func<IReadOnlyList<NutzungsdauerZeileAnzeige>>? ZeilenLesen { get; init; }

    /// <summary>
    /// The text setters replace null with an empty string before passing it on.
    /// </summary>
    public string Suche { get => SucheLesen?.Invoke() ?? ""; set => SucheSetzen?.Invoke(value ?? ""); }
    public int? NeueTechnik { get => TechnikLesen?.Invoke(); set => TechnikSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> NeueTechnikWahl => TechnikEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public string NeuePositionsart { get => ArtLesen?.Invoke() ?? ""; set => ArtSetzen?.Invoke(value ?? ""); }
    public double? NeueNutzungsdauer { get => WertLesen?.Invoke(); set => WertSetzen?.Invoke(value); }
    public double? NeueAfa { get => AfaLesen?.Invoke(); set => AfaSetzen?.Invoke(value); }
    public double? NeueInstandsetzung { get => InstandsetzungLesen?.Invoke(); set => InstandsetzungSetzen?.Invoke(value); }
    public double? NeueWartung { get => WartungLesen?.Invoke(); set => WartungSetzen?.Invoke(value); }
    /// <summary>
    /// The list is returned as the reader gives it, without being copied.
    /// </summary>
    public IReadOnlyList<NutzungsdauerZeileAnzeige> Zeilen => ZeilenLesen?.Invoke() ?? Array.Empty<NutzungsdauerZeileAnzeige>();
}

/// <summary>Die Texte des Nutzungsdauerdialogs; der Aufrufer kann jeden ersetzen.</summary>
public sealed class NutzungsdauerTexte
{
    /// <summary>
    /// Defaults for every text; a caller can replace single properties on an instance.
    /// </summary>
    public string Titel { get; set; } = "Nutzungsdauern";
    public string Kontext { get; set; } = "Nutzungsdauer, Abschreibung, Instandsetzung und Wartung je Technik und Positionsart";
    public string Suche { get; set; } = "Suche";
    public string SuchePlatzhalter { get; set; } = "Technik, Positionsart oder Quelle";
    public string Wiederherstellen { get; set; } = "Vorlagenstand wiederherstellen";
    public string LeerHinweis { get; set; } = "Leere Felder übernehmen den Standardsatz der Technik.";
    public string SaetzeHinweis { get; set; } = "Instandsetzung und Wartung in Prozent der Investition je Jahr.";
    public string SpalteTechnik { get; set; } = "Technik";
    public string SpaltePositionsart { get; set; } = "Positionsart";
    public string SpalteNutzungsdauer { get; set; } = "Nutzungsdauer [a]";
    public string SpalteAfa { get; set; } = "AfA steuerlich [a]";
    public string SpalteInstandsetzung { get; set; } = "Instandsetzung [%]";
    public string SpalteWartung { get; set; } = "Wartung [%]";
    public string SpalteQuelle { get; set; } = "Quelle";
    /// <summary>
    /// The actions column has an empty header by default.
    /// </summary>
    public string SpalteAktionen { get; set; } = "";
    public string Technikuebergreifend { get; set; } = "Technikübergreifend";
    public string TipStandard { get; set; } = "Standardsatz der Technik";
    public string KennzeichenStandard { get; set; } = "Standard";
    public string TipAuslieferung { get; set; } = "Ausgelieferte Sätze können nicht gelöscht werden.";
    public string Loeschen { get; set; } = "Löschen";
    public string LeereListe { get; set; } = "Keine Einträge.";
    public string Neu { get; set; } = "Anlegen";
    public string MeldungArtLeer { get; set; } = "Bitte eine Positionsart angeben.";
    /// <summary>Mit dem Platzhalter {0} für die Positionsart.</summary>
    public string FrageLoeschen { get; set; } = "Den Eintrag „{0}“ löschen?";
    public string FrageWiederherstellen { get; set; } = "Den ausgelieferten Stand wiederherstellen? Eigene Änderungen gehen verloren.";
    public string Ok { get; set; } = "OK";
    public string Abbrechen { get; set; } = "Abbrechen";
    public string Speichern { get; set; } = "Speichern";
}
