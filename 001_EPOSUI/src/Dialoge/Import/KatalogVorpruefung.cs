using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Die Vorprüfung der zu schreibenden Katalogsätze gegen den Bestand: je Satz eine Prüfung und die
/// im Bestand vergebenen Namen.
/// </summary>
public sealed record KatalogVorpruefung(IReadOnlyList<ImportPruefung> Pruefungen, IReadOnlyCollection<string> VergebeneNamen)
{
    /// <summary>Ob eine der Prüfungen einen Konflikt trägt; dann fragt der Dialog nach.</summary>
    public bool Konfliktbehaftet => Pruefungen.Any(ImportKonfliktModell.IstKonflikt);

    /// <summary>Ohne Konflikt: je Prüfung die Entscheidung „Anlegen“.</summary>
    public List<KonfliktEntscheidung> AllesImportieren
        => Pruefungen.Select(p => new KonfliktEntscheidung { Pruefung = p, Aktion = KonfliktAktion.Anlegen }).ToList();
}
