/*
 * Holds one conditioned zone's id, name, usable area, heating flag and state without allowing
 * changes, so MitStand returns a copy with a new state.
 */
namespace WindowsFormsApplication1;

/// <summary>Konditionierte Zone aus dem Raumdatenspeicher.</summary>
public sealed class Konditionierungszone(
    long id,
    string name,
    double? nutzflaeche,
    bool istBeheizt,
    Konditionierungsstand stand)
{
    public long Id { get; } = id;
    public string Name { get; } = name ?? "";
    public double? Nutzflaeche { get; } = nutzflaeche;
    public bool IstBeheizt { get; } = istBeheizt;
    /// <summary>
    /// A null state is replaced by an empty one owned by the zone, so Stand is never null.
    /// </summary>
    public Konditionierungsstand Stand { get; } = stand ?? Konditionierungsstand.Leer(Kalendereigentuemer.Zone, null);

    public Konditionierungszone MitStand(Konditionierungsstand stand) =>
        new(Id, Name, Nutzflaeche, IstBeheizt, stand);
}
