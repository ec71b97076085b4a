using System;
using System.Collections.Generic;
using EPOS.UI.Dialoge.Import;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Ausrichtung eines Gebäudesatzes, wie sie der Gebäudedialog zeigt und ändert: der Winkel der
/// Planoberseite, ihre Herkunft und ob (und wie viele Bauteile) sich drehen lassen.
/// </summary>
public sealed class GebaeudeAusrichtungDaten
{
    /// <summary>Der Winkel der Planoberseite gegen Nord in Grad.</summary>
    public double PlanoberseiteGrad { get; init; }
    /// <summary>Ob sich die Ausrichtung ändern lässt; sonst nennt <see cref="Hinweis"/> den Grund.</summary>
    public bool Aenderbar { get; init; }
    /// <summary>Wie viele Bauteile eine Drehung mitdreht.</summary>
    public int Bauteile { get; init; }
    public string Titel { get; init; } = "";
    public string Beschriftung { get; init; } = "";
    /// <summary>Die Herkunft des Winkels (Kennung) und ihr Anzeigetext.</summary>
    public string Herkunft { get; init; } = "";
    public string HerkunftText { get; init; } = "";
    public string Hinweis { get; init; } = "";
    /// <summary>Die Einträge der Nord-Schnellwahl.</summary>
    public IReadOnlyList<GebaeudeNordSchnellwahl> Schnellwahl { get; init; } = Array.Empty<GebaeudeNordSchnellwahl>();
}
