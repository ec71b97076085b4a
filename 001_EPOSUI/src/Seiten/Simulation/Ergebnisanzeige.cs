using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die Anzeige-Schalter der gerade gezeigten Ergebnisansicht. Jede Ansicht (ein Reiterblatt oder
/// eine eingebettete Ansicht) meldet sich beim Aufbau mit dem Weg zu ihren Schaltern an und beim
/// Abbau ab; es gelten die Schalter der zuletzt angemeldeten, die noch steht.
/// </summary>
public sealed class Ergebnisanzeige
{
    private readonly List<(object Ansicht, Func<IReadOnlyList<Anzeigeschalter>> Schalter)> _angemeldet = new();

    /// <summary>
    /// Meldet die Ansicht mit ihren Schaltern an; eine schon angemeldete rückt mit dem neuen Weg
    /// an die letzte Stelle.
    /// </summary>
    public void Melden(object ansicht, Func<IReadOnlyList<Anzeigeschalter>> schalter)
    {
        ArgumentNullException.ThrowIfNull(ansicht);
        ArgumentNullException.ThrowIfNull(schalter);
        _angemeldet.RemoveAll(a => ReferenceEquals(a.Ansicht, ansicht));
        _angemeldet.Add((ansicht, schalter));
    }

    /// <summary>Meldet die Ansicht ab; eine nicht angemeldete ändert nichts.</summary>
    public void Abmelden(object ansicht) =>
        _angemeldet.RemoveAll(a => ReferenceEquals(a.Ansicht, ansicht));

    /// <summary>Die Schalter der zuletzt angemeldeten Ansicht; leer, wenn keine angemeldet ist.</summary>
    public IReadOnlyList<Anzeigeschalter> Schalter =>
        _angemeldet.Count == 0 ? Array.Empty<Anzeigeschalter>() : _angemeldet[^1].Schalter() ?? Array.Empty<Anzeigeschalter>();
}
