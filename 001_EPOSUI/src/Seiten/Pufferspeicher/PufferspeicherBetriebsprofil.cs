/*
 * Declares data shapes only, with no logic: an immutable record for one curve point and a mutable
 * container whose list and text properties start empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Pufferspeicher;
public sealed record PufferLeistungspunktDaten(
    double LeistungKw,
    double Anteil,
    double VolumenL,
    double? LaufzeitH,
    bool ImLaufzeitband);

public sealed class PufferNachbarstufenDaten
{
    /// <summary>
    /// Stufen and Kurve default to empty arrays, so readers can enumerate them without a null check
    /// unless a caller assigns null.
    /// </summary>
    public IReadOnlyList<PufferNachbarstufeDaten> Stufen { get; set; } = Array.Empty<PufferNachbarstufeDaten>();
    public double DauerMs { get; set; }
    public bool Automatisch { get; set; }
    public IReadOnlyList<PufferLeistungspunktDaten> Kurve { get; set; } = Array.Empty<PufferLeistungspunktDaten>();
    public string KurveHinweis { get; set; } = "";
    public string Herkunft { get; set; } = "";
    public string Simulationszone { get; set; } = "";
}
