/*
 * Wraps caller-supplied read and write delegates as plain properties, so the AI side can read and
 * set the fields of the "Save as" copy dialog. A getter whose delegate is missing yields null for
 * the source project, an empty list of choices, or an empty string for the text fields. A setter
 * whose delegate is missing does nothing.
 */
using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Projekt;

/// <summary>Die Sicht der KI auf „Speichern unter“: Quellprojekt, neuer Name und die Kopffelder.</summary>
public sealed class ProjektKopieKiSicht
{
    public Func<int?>? QuelleLesen { get; init; }
    public Action<int?>? QuelleSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? QuelleEintraege { get; init; }
    public Func<string>? NameLesen { get; init; }
    public Action<string?>? NameSetzen { get; init; }
    public Func<string>? BeschreibungLesen { get; init; }
    public Action<string?>? BeschreibungSetzen { get; init; }
    public Func<string>? KundeLesen { get; init; }
    public Action<string?>? KundeSetzen { get; init; }
    public Func<string>? BearbeiterLesen { get; init; }
    public Action<string?>? BearbeiterSetzen { get; init; }

    /// <summary>
    /// Unlike the text properties below, a missing reader yields null here rather than a default
    /// value.
    /// </summary>
    public int? Quellprojekt { get => QuelleLesen?.Invoke(); set => QuelleSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> QuellprojektWahl => QuelleEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    /// <summary>
    /// The text setters pass null on to the writer unchanged; only the getters replace a missing
    /// reader with an empty string.
    /// </summary>
    public string NeuerName { get => NameLesen?.Invoke() ?? ""; set => NameSetzen?.Invoke(value); }
    public string Beschreibung { get => BeschreibungLesen?.Invoke() ?? ""; set => BeschreibungSetzen?.Invoke(value); }
    public string Kunde { get => KundeLesen?.Invoke() ?? ""; set => KundeSetzen?.Invoke(value); }
    public string Bearbeiter { get => BearbeiterLesen?.Invoke() ?? ""; set => BearbeiterSetzen?.Invoke(value); }
}
