/*
 * Forwards each field of the buffer heat source mask through an optional reader and writer
 * delegate pair supplied by the dialog, holding no values of its own. Missing readers yield null,
 * false or 0, missing choice sources an empty list, and missing writers make setters do nothing.
 */
namespace EPOS.UI.Dialoge.Simulation;

using KiKern;

/// <summary>
/// Die Sicht des KI-Klappfensters auf die Maske Wärmequelle Pufferspeicher
/// (<c>Form_QuellePufferspeicher</c>); jedes Feld über die Wege des Dialogs. Ein fehlender Weg
/// liest leer und setzt nichts.
/// </summary>
public sealed class QuellePufferspeicherKiSicht
{
    /// <summary>
    /// Nullable numbers pass null through unchanged in both directions, so the dialog decides what
    /// an empty field means.
    /// </summary>
    public Func<double?>? QuelltemperaturLesen { get; init; }
    public Action<double?>? QuelltemperaturSetzen { get; init; }
    public Func<double?>? SpreizungLesen { get; init; }
    public Action<double?>? SpreizungSetzen { get; init; }
    public Func<double?>? RegenerationLesen { get; init; }
    public Action<double?>? RegenerationSetzen { get; init; }
    public Func<bool>? UnbegrenztLesen { get; init; }
    public Action<bool>? UnbegrenztSetzen { get; init; }
    public Func<bool>? TemperaturFestLesen { get; init; }
    public Action<bool>? TemperaturFestSetzen { get; init; }
    public Func<int?>? VorlaufLesen { get; init; }
    public Action<int?>? VorlaufSetzen { get; init; }
    public Func<int?>? RuecklaufLesen { get; init; }
    public Action<int?>? RuecklaufSetzen { get; init; }
    public Func<double?>? AnschlusshoeheLesen { get; init; }
    public Action<double?>? AnschlusshoeheSetzen { get; init; }
    /// <summary>
    /// The reader returns a plain int, so a missing reader reads 0, the same as no buffer chosen; a
    /// set value is not checked against PufferWahl here.
    /// </summary>
    public Func<int>? PufferLesen { get; init; }
    public Action<int>? PufferSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? PufferEintraege { get; init; }

    public double? Quelltemperatur { get => QuelltemperaturLesen?.Invoke(); set => QuelltemperaturSetzen?.Invoke(value); }
    public double? Spreizung { get => SpreizungLesen?.Invoke(); set => SpreizungSetzen?.Invoke(value); }
    public double? Regeneration { get => RegenerationLesen?.Invoke(); set => RegenerationSetzen?.Invoke(value); }
    /// <summary>
    /// Both switches read false without a reader.
    /// </summary>
    public bool Unbegrenzt { get => UnbegrenztLesen?.Invoke() ?? false; set => UnbegrenztSetzen?.Invoke(value); }
    public bool TemperaturFest { get => TemperaturFestLesen?.Invoke() ?? false; set => TemperaturFestSetzen?.Invoke(value); }
    public int? Vorlauf { get => VorlaufLesen?.Invoke(); set => VorlaufSetzen?.Invoke(value); }
    public int? Ruecklauf { get => RuecklaufLesen?.Invoke(); set => RuecklaufSetzen?.Invoke(value); }
    public double? Anschlusshoehe { get => AnschlusshoeheLesen?.Invoke(); set => AnschlusshoeheSetzen?.Invoke(value); }

    /// <summary>
    /// Returns a fresh empty collection when no source is set.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> PufferWahl => PufferEintraege?.Invoke() ?? [];

    /// <summary>Die Id des gewählten Puffers aus <see cref="PufferWahl"/>; 0 = keiner.</summary>
    public int Puffer { get => PufferLesen?.Invoke() ?? 0; set => PufferSetzen?.Invoke(value); }
}
