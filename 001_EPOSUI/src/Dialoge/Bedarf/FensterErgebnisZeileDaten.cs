/*
 * Two records carry nullable window and sun-protection values, with the last two shading flags
 * optional.
 */
namespace EPOS.UI.Dialoge.Bedarf;

public sealed record FensterSatz(double? GWert, double? Rahmenanteil);

public sealed record SonnenschutzSatz(double? FcDirekt, double? FcDiffus, string? Steuerung,
                                       double? Schwelle, bool? HeiztagOffen = null, bool? Automatik = null)
{
    public bool AusKatalog { get; init; }

    /// <summary>
    /// Shared instance with all values null and AusKatalog false.
    /// </summary>
    public static readonly SonnenschutzSatz Ohne =
        new(null, null, null, null, null, null);
}
