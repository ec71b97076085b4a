using EPOS.UI.Dialoge.Simulation;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die aus der Anwendung in die Verwaltung hinzugefügten Bausteine.
/// </summary>
public sealed record PufferEigenschaftenGaben
{
    /// <summary>Die gegen den laufenden Kontext gelesenen Vorgaben.</summary>
    public required PufferSpProjektDienste Dienste { get; init; }

    /// <summary>Die Wortwahl der Eigenschaftenseite. Vorbelegt mit der Standardwortwahl.</summary>
    public PufferEigenschaftenTexte Texte { get; init; } = new();

    /// <summary>Die kleinste Belegung des Prioritätsbereichs (vorbelegt 1).</summary>
    public int PrioMin { get; init; } = 1;

    /// <summary>Die größte Belegung des Prioritätsbereichs (vorbelegt 9).</summary>
    public int PrioMax { get; init; } = 9;

    /// <summary>Vorgabe für <c>puf_einvor</c> beim Neuanlegen.</summary>
    public double SchwelleEinVorgabe { get; init; } = 10d;

    /// <summary>Vorgabe für <c>puf_ausvor</c> beim Neuanlegen.</summary>
    public double SchwelleAusVorgabe { get; init; } = 95d;

    /// <summary>Die gemeinsame Reserveschwelle (voreingetragen, noch editierbar).</summary>
    public double SchwelleReserveVorgabe { get; init; } = 10d;

    /// <summary>
    /// Nutzungs-Ids, die im Zweifel als Verwendung eingetragen werden (Pufferdomäne).
    /// </summary>
    public IReadOnlyList<int> VorbelegteNutzung { get; init; } = new int[1];

    /// <summary>
    /// Die Nutzungs-Ids, die zur aufrufenden Verwendung passen (Pufferdomäne).
    /// </summary>
    public IReadOnlyList<int> PasstZurVerwendung { get; init; } = [];

    /// <summary>
    /// Legt einen neuen Puffer mit den gegebenen Eingaben an und liefert ihn zurück.
    /// </summary>
    public Func<PspEingaben, ErzeugerZeile> Anlegen { get; init; }

    /// <summary>
    /// Merkt einen neuen Puffer mit den gegebenen Eingaben vor.
    /// </summary>
    public Action<ErzeugerZeile, PspEingaben> Vormerken { get; init; }
}
