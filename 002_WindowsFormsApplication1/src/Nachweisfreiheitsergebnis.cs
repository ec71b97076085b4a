/*
 * Collects the outcome of one full assessment: the verdict, the deciding rule check and its
 * reason, all checks, reservations, missing values and the assessed build-up.
 * PeriodenbilanzUngeeignet is true exactly when the verdict is KeinNachweisErforderlich.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Ergebnis einer vollständigen Beurteilung der Nachweisfreiheit.</summary>
public sealed class Nachweisfreiheitsergebnis
{
    public Nachweisurteil Urteil { get; init; }
    /// <summary>Die maßgebende Regelprüfung.</summary>
    public Regelpruefung? Massgebend { get; init; }
    public Pruefgrund Grund { get; init; }
    public IReadOnlyList<Regelpruefung> Pruefungen   { get; init; } = [];
    public IReadOnlyList<Vorbehalt4108> Vorbehalte   { get; init; } = [];
    public IReadOnlyList<Fehlwert>     Fehlwerte    { get; init; } = [];
    public Nachweisfreiheitsaufbau? Aufbau { get; init; }
    public bool PeriodenbilanzUngeeignet => Urteil == Nachweisurteil.KeinNachweisErforderlich;
}
