/*
 * Value-equal record holding one Tag's month, day and weekday with Art, Quelle, Rang and key;
 * Regel and Wirksam are init-only, and Wirksam is true unless an initializer sets it.
 */
namespace WindowsFormsApplication1;

public sealed record Rastertag(
    int Tag,
    int Monat,
    int TagImMonat,
    int Wochentag,
    Rastertagart Art,
    string Quelle,
    int? Rang,
    Zuordnungsschluessel Schluessel
)
{
    public Kalenderregel Regel { get; init; }
    public bool Wirksam { get; init; } = true;
}
