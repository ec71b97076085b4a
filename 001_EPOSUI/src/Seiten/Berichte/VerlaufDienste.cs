using System;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Seiten.Simulation;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Verlaufsrechnung des Kapitalwerts auf der Wirtschaftlichkeitsseite: zeichnen aus dem
/// vorhandenen Stand, über einen Zeitraum neu berechnen und nach Excel ausgeben.
/// </summary>
public sealed class VerlaufDienste
{
    /// <summary>Der Zeitraum in Jahren, mit dem die Seite beim ersten Zeichnen beginnt.</summary>
    public int JahreVorgabe { get; init; }

    /// <summary>Zeichnet den Verlauf zur Wahl aus dem vorhandenen Stand; <c>null</c> ohne Stand.</summary>
    public Func<VerlaufWahl, VerlaufAnsicht?>? Zeichnen { get; init; }

    /// <summary>Berechnet den Verlauf über die Jahre zur Wahl; abbrechbar.</summary>
    public Func<int, VerlaufWahl, CancellationToken, Task<VerlaufAnsicht>>? Berechnen { get; init; }

    /// <summary>Gibt den Verlauf zur Wahl als Excel-Mappe aus.</summary>
    public Func<VerlaufWahl, Task<Rueckmeldung>>? NachExcel { get; init; }
}
