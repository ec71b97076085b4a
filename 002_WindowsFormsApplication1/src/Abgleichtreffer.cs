namespace WindowsFormsApplication1;

/// <summary>
/// Ein Treffer des Baustoffabgleichs einer Materialzeile: der Stammbaustoff, sein Name und die
/// Stufe, auf der der Name getroffen wurde.
/// </summary>
internal sealed record Abgleichtreffer(int IdBaustoff, string Name, Abgleichstufe Stufe)
{
    /// <summary>Name und Stufe, z. B. "Kalksandstein (Genau)".</summary>
    public override string ToString() => Name + " (" + Stufe + ")";
}
