/*
 * Mutable storey data. Anzeigename falls back to Kennung when Name is null, empty or whitespace.
 */
namespace WindowsFormsApplication1;

internal sealed class AbbildGeschoss
{
    public string Kennung { get; set; } = "";
    public string Name { get; set; }

    /// <summary>
    /// For example, Name "  " with Kennung "G1" yields "G1".
    /// </summary>
    public string? Anzeigename => !string.IsNullOrWhiteSpace(Name)
                        ? Name 
                        : Kennung;

    /// <summary>
    /// Höhenlage der Geschossfläche [m].
    /// </summary>
    public double? LageM { get; set; }

    public double? GrundflaecheM2 { get; set; }
}
