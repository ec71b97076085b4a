/*
 * Export outcome: success flag, cancellation flag and text. Abgebrochen is one shared instance.
 */
namespace EPOS.UI.Dialoge.Export;

public sealed record KlimaExportErgebnis(bool Erfolg, bool Abbruch, string? Text)
{
    public static KlimaExportErgebnis Abgebrochen { get; } = new(false, true, "");
}
