using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Das, was die Erdreich-Auskunft hergibt: die Summe der bewerteten Anteile (BStrichM) und
/// ihr Koeffizient je Fläche (UgWM2K). Daten, kein Ergebnis — das Ergebnis entsteht im Fenster.</summary>
/// <param name="Vorgabe">Herkunft: <b>true</b> = aus der Auskunft belegt, <b>false</b>
/// = Benutzerwert.</param>
public sealed record ErdreichAuskunftDaten(double? BStrichM, double UgWM2K, bool Vorgabe);
