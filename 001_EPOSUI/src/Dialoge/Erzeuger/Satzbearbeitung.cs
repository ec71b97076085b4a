using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Ein zu bearbeitender Satz.
/// </summary>
/// <param name="Gesperrt">Der Satz ist gesperrt: bei Katalogsätzen liegt er hinten.</param>
public sealed record Bearbeitungssatz(int Id, string Name, bool Gesperrt);

/// <summary>
/// Bundles the read and write callbacks of one record-editing dialog; without Speichern the dialog
/// has no way to write back.
/// </summary>
public sealed class Satzbearbeitungswege
{
    /// <summary>
    /// Lesen aller Werte eines Satzes.
    /// </summary>
    public required Func<int, IReadOnlyList<BrowserFeldwert>> Lesen { get; init; }

    /// <summary>
    /// Schreiben der geänderten Sätze — mehrere Sätze laufen in einem einzigen Durchgang zurück.
    /// </summary>
    public Func<IReadOnlyList<(int Id, IReadOnlyList<BrowserFeldwert> Felder)>, KatalogSpeicherErgebnis>? Speichern { get; init; }
}

/// <summary>
/// Das Abfertigen der Mehrfachauswahl in der Satzbearbeitung.
/// </summary>
public static class Satzbearbeitungsregel
{
    /// <summary>
    /// Bei Katalogsätzen laufen allein die <i>nicht gesperrten</i> Sätze nach <c>vorn</c>, die gesperrten nach
    /// <c>hinten</c>. Sind <b>alle ausgewählten</b> Sätze gesperrt, bleiben sie alle vorn und <c>Gesperrt</c> ist gesetzt.
    /// </summary>
    public static (IReadOnlyList<Bearbeitungssatz> Vorn, IReadOnlyList<Bearbeitungssatz> Hinten, bool Gesperrt)
        Teilen(Satzmarke art, IReadOnlyList<Bearbeitungssatz> saetze)
    {
        // Non-catalogue records are never split: everything stays in front, nothing behind, and
        // the flag is false.
        ArgumentNullException.ThrowIfNull(saetze);
        if (art != Satzmarke.Katalogsatz) return (saetze, Array.Empty<Bearbeitungssatz>(), false);

        // Locked catalogue records go behind, keeping their selection order.
        var hinten = saetze.Where(s => s.Gesperrt).ToList();
        // The Count > 0 check keeps an empty selection from counting as all locked; it falls
        // through to two empty lists and false.
        if (hinten.Count == saetze.Count && saetze.Count > 0)
            return (saetze, Array.Empty<Bearbeitungssatz>(), true);
        // Mixed selection: unlocked records in front, locked behind, flag false.
        return (saetze.Where(s => !s.Gesperrt).ToList(), hinten, false);
    }

    /// <summary>
    /// Die Überschrift des Dialogs.<para/>
    /// Mit genau einem Satz mit dessen <c>Name</c>; mit mehreren wird die Anzahl genannt.
    /// </summary>
    public static string Titel(Satzmarke art, IReadOnlyList<Bearbeitungssatz> saetze)
    {
        // The title counts only the front records, so with three selected and one locked a
        // catalogue title shows two.
        var (vorn, _, _) = Teilen(art, saetze);
        var kk = art == Satzmarke.Katalogsatz;
        // With zero front records the single-record format gets an empty name instead of throwing.
        return vorn.Count > 1
            ? string.Format(WindowsFormsApplication1.MyResource.Resource.Culture,
                kk ? WindowsFormsApplication1.MyResource.Resource.SATZBEARB_TITEL_KATALOG_N : WindowsFormsApplication1.MyResource.Resource.SATZBEARB_TITEL_PROJEKT_N, vorn.Count)
            : string.Format(WindowsFormsApplication1.MyResource.Resource.Culture,
                kk ? WindowsFormsApplication1.MyResource.Resource.SATZBEARB_TITEL_KATALOG : WindowsFormsApplication1.MyResource.Resource.SATZBEARB_TITEL_PROJEKT,
                vorn.Count == 1 ? vorn[0].Name : "");
    }
}
