using System;
using System.Collections.Generic;
using KiKern;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Sicht der KI auf die Projektübersicht: Stammprojekt, Filter, markierte Variante, der
/// Schalter „nur Unterschiede“ und die nur lesbaren Zeilen zu Simulation, Status und
/// Komponentenvergleich. Gelesen und gesetzt wird über die Wege der Seite; fehlt ein Weg, liest
/// der Wert leer und das Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class UebersichtSeiteKiSicht
{
    public Func<int?>? StammLesen { get; init; }
    public Action<int?>? StammSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? StammEintraege { get; init; }
    public Func<bool>? FilterLesen { get; init; }
    public Action<bool>? FilterSetzen { get; init; }
    public Func<int?>? VarianteLesen { get; init; }
    public Action<int?>? VarianteSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? VarianteEintraege { get; init; }
    public Func<string>? SimulationLesen { get; init; }
    public Func<string>? StatusLesen { get; init; }
    public Func<bool>? NurUnterschiedeLesen { get; init; }
    public Action<bool>? NurUnterschiedeSetzen { get; init; }
    public Func<string>? KomponentenLesen { get; init; }

    public int? Stammprojekt { get => StammLesen?.Invoke(); set => StammSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> StammprojektWahl => StammEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();

    public bool NurStaemme { get => FilterLesen?.Invoke() ?? false; set => FilterSetzen?.Invoke(value); }

    public int? Variante { get => VarianteLesen?.Invoke(); set => VarianteSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> VarianteWahl => VarianteEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();

    public bool NurUnterschiede { get => NurUnterschiedeLesen?.Invoke() ?? false; set => NurUnterschiedeSetzen?.Invoke(value); }

    /// <summary>Der Simulationsstand der markierten Version.</summary>
    public string Simulationsstand => SimulationLesen?.Invoke() ?? "";

    public string Statuszeile => StatusLesen?.Invoke() ?? "";

    /// <summary>Der Komponentenvergleich als Text.</summary>
    public string Komponentenvergleich => KomponentenLesen?.Invoke() ?? "";
}
