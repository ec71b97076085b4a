/*
 * Positional record pairing a column name with its Ursprung and Projekt strings.
 */
namespace WindowsFormsApplication1;

public sealed record GebaeudeAbweichung(string Spalte, string Ursprung, string Projekt);
