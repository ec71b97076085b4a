/*
 * Value-equal record tying a Beginn–Ende span to its Art, Quelle, optional Rang and Schluessel.
 */
namespace WindowsFormsApplication1;

public sealed record Bandabschnitt(
    int Beginn,
    int Ende,
    Rastertagart Art,
    string Quelle,
    int? Rang,
    Zuordnungsschluessel Schluessel
);
