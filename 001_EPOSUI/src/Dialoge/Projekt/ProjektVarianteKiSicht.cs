/*
 * Exposes the "Save as variant" fields to the AI through caller-supplied delegates. A missing
 * reader reads as false, null, an empty list or an empty string, and a write without a writer is
 * ignored.
 */
using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Projekt;

/// <summary>Die Sicht der KI auf „Als Variante speichern“: Übernahme aus einem Projekt, das Quellprojekt, der Bezeichner und der daraus folgende Zielname.</summary>
public sealed class ProjektVarianteKiSicht
{
    public Func<bool>? HakenLesen { get; init; }
    public Action<bool>? HakenSetzen { get; init; }
    public Func<int?>? QuelleLesen { get; init; }
    public Action<int?>? QuelleSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? QuelleEintraege { get; init; }
    public Func<string>? BezeichnerLesen { get; init; }
    public Action<string>? BezeichnerSetzen { get; init; }
    public Func<string>? ZielnameLesen { get; init; }

    public bool AusQuelle { get => HakenLesen?.Invoke() ?? false; set => HakenSetzen?.Invoke(value); }
    public int? Quellprojekt { get => QuelleLesen?.Invoke(); set => QuelleSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> QuellprojektWahl => QuelleEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    /// <summary>
    /// A null assigned here is passed to the writer as an empty string.
    /// </summary>
    public string Bezeichner { get => BezeichnerLesen?.Invoke() ?? ""; set => BezeichnerSetzen?.Invoke(value ?? ""); }
    /// <summary>
    /// There is no writer delegate, so the target name can only be read through this view.
    /// </summary>
    public string Zielname => ZielnameLesen?.Invoke() ?? "";
}
