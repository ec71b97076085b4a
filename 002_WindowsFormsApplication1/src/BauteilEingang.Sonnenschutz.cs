namespace WindowsFormsApplication1;

internal sealed partial class BauteilEingang
{
    /// <summary>Die Bezeichnung des Bauteils; <c>null</c> ohne.</summary>
    internal string? Bezeichnung { get; init; }

    /// <summary>Der Sonnenschutz eines Fensters; <c>null</c> ohne.</summary>
    internal FensterSonnenschutz? Sonnenschutz { get; init; }

    /// <summary>Der Verschattungsfaktor eines Fensters (0 … 1); <c>null</c> ohne Angabe (dann der des Gebäudes, sonst die Vorgabe des Gebäudemodells).</summary>
    internal double? Verschattungsfaktor { get; init; }
}
