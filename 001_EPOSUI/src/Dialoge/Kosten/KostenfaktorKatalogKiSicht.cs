using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Die Sicht der KI-Schnittstelle auf den Kostenfaktor-Katalog (Maske Form_KostenAdmin): der
/// gewählte Kostenfaktor und der Name eines neuen Faktors zum Lesen und Setzen.
/// </summary>
public sealed class KostenfaktorKatalogKiSicht
{
    public Func<int?>? FaktorLesen { get; init; }
    public Action<int?>? FaktorSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? FaktorEintraege { get; init; }
    public Func<string>? NameLesen { get; init; }
    public Action<string>? NameSetzen { get; init; }

    /// <summary>Id des gewählten Kostenfaktors.</summary>
    public int? Kostenfaktor { get => FaktorLesen?.Invoke(); set => FaktorSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> KostenfaktorWahl => FaktorEintraege?.Invoke() ?? [];
    /// <summary>Name eines neu anzulegenden Kostenfaktors.</summary>
    public string NeuerName { get => NameLesen?.Invoke() ?? ""; set => NameSetzen?.Invoke(value ?? ""); }
}
