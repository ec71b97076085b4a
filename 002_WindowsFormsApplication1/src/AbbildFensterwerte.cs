/*
 * Immutable window value set. HatAufbauwerte reports whether any of Ug, Uf or PsiGlasrand is
 * given, and it ignores GWert and Rahmenanteil.
 */
namespace WindowsFormsApplication1;

internal sealed record AbbildFensterwerte(
    string Kennung,
    string Name,
    double? Ug,
    double? Uf,
    double? PsiGlasrand,
    double? GWert,
    double? Rahmenanteil)
{
    public bool HatAufbauwerte => Ug is not null || Uf is not null || PsiGlasrand is not null;

    public bool MitGlasrandlaenge { get; init; }
}
