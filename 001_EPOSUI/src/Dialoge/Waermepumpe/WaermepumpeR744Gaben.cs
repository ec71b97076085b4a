// WaermepumpeR744Gaben.cs

using System;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Gaben des R744-Abschnitts: die Vorgaben und die Rückrufe für Hinweis,
/// Vorschau, Anpassen, Typkennfeld, Verdampfervorgabe und Kreisprozess.
/// </summary>
public sealed record WaermepumpeR744Gaben(WaermepumpeR744Vorgaben Vorgaben)
{
    /// <summary>
    /// Receives the master data of the heat pump and returns the hint text; the property is not
    /// initialised here, so it stays null until the caller sets it.
    /// </summary>
    public Func<WaermepumpeStammDaten, string> Hinweis { get; init; }

    /// <summary>
    /// A null result means there is no preview to show.
    /// </summary>
    public Func<WaermepumpeStammDaten, WaermepumpeR744VorschauDaten?> Vorschau { get; init; }

    public Func<WaermepumpeStammDaten, WaermepumpeR744AnpassungDaten?> Anpassen { get; init; }

    public Func<int> TypkennfeldFehlend { get; init; }

    /// <summary>
    /// Returns whether the type map was loaded, together with its name.
    /// </summary>
    public Func<(bool Geladen, string Name)> TypkennfeldLaden { get; init; }

    public Func<string, double> VerdampferVorgabe { get; init; }

    public Func<string, bool> IstR744 { get; init; }

    public Func<string, bool, bool> KreisprozessWirksam { get; init; }
}
