using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Sicht der KI auf die Kostenseite: die gewählte Anlage mit der Liste der wählbaren und die
/// nur lesbaren Projekt- und Statuszeilen.
/// </summary>
public sealed class KostenSeiteKiSicht
{
    public Func<int?>? AnlageLesen { get; init; }
    public Action<int?>? AnlageSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? AnlagenEintraege { get; init; }
    public Func<string>? ProjektzeileLesen { get; init; }
    public Func<string>? StatuszeileLesen { get; init; }

    /// <summary>Die gewählte Anlage; <c>null</c>, solange keine gewählt ist.</summary>
    public int? Anlage { get => AnlageLesen?.Invoke(); set => AnlageSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> AnlageWahl => AnlagenEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();

    public string Projektzeile => ProjektzeileLesen?.Invoke() ?? "";
    public string Statuszeile => StatuszeileLesen?.Invoke() ?? "";
}
