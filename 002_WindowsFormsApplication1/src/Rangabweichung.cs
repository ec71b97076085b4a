/*
 * Value-equal records, one pairing two Zuordnungsschluessel with Oben and Unten values, one naming
 * a Beginn–Ende row.
 */
namespace WindowsFormsApplication1;

public sealed record Rangabweichung(
    Zuordnungsschluessel Erste,
    Zuordnungsschluessel Zweite,
    Konditionierungsgroesse Oben,
    Konditionierungsgroesse Unten
);

public sealed record Ferienzeile(string Name, int Beginn, int Ende);
