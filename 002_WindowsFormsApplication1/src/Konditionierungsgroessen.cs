using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Angaben je <see cref="Konditionierungsgroesse"/>: die Reihenfolge aller Größen, ihr
/// gespeichertes Kennwort, ob sie einen Nennwert führt, und die Spanne ihrer Werte.
/// </summary>
public static class Konditionierungsgroessen
{
    /// <summary>Alle Größen in der Reihenfolge der Aufzählung.</summary>
    public static readonly IReadOnlyList<Konditionierungsgroesse> Alle =
        (Konditionierungsgroesse[])Enum.GetValues(typeof(Konditionierungsgroesse));

    /// <summary>
    /// Das gespeicherte Kennwort einer Größe (etwa <c>HEIZSOLL</c>, <c>LUEFTUNG</c>): der Name
    /// des Glieds in Großbuchstaben.
    /// </summary>
    public static string Kennwort(Konditionierungsgroesse g) => g.ToString().ToUpperInvariant();

    /// <summary>
    /// Die Größe zu einem Kennwort; nur die Schreibweise von <see cref="Kennwort"/> gilt.
    /// </summary>
    public static bool AusKennwort(string kennwort, out Konditionierungsgroesse g)
    {
        foreach (Konditionierungsgroesse k in Alle)
        {
            if (string.Equals(Kennwort(k), kennwort, StringComparison.Ordinal))
            {
                g = k;
                return true;
            }
        }
        g = default;
        return false;
    }

    /// <summary>
    /// Ob die Größe einen Nennwert führt, zu dem ihr Kalender Anteile bzw. Vielfache angibt
    /// (Lüftung, Personen, Geräte); die Sollwerte tragen ihre Temperaturen selbst.
    /// </summary>
    public static bool HatNennwert(Konditionierungsgroesse g) =>
        g is Konditionierungsgroesse.Lueftung or Konditionierungsgroesse.Personen or Konditionierungsgroesse.Geraete;

    /// <summary>Untergrenze der Werte: Heizsoll 5 °C, Kühlsoll nach <see cref="Gebaeudemodellvorgaben"/>, sonst 0.</summary>
    public static double Min(Konditionierungsgroesse g) => g switch
    {
        Konditionierungsgroesse.Heizsoll => 5.0,
        Konditionierungsgroesse.Kuehlsoll => Gebaeudemodellvorgaben.KUEHLSOLLWERT_MIN,
        _ => 0.0,
    };

    /// <summary>
    /// Obergrenze der Werte: Heizsoll 30 °C, Kühlsoll nach <see cref="Gebaeudemodellvorgaben"/>,
    /// Lüftung 100 1/h, Anteile der Personen und Geräte 1.
    /// </summary>
    public static double Max(Konditionierungsgroesse g) => g switch
    {
        Konditionierungsgroesse.Heizsoll => 30.0,
        Konditionierungsgroesse.Kuehlsoll => Gebaeudemodellvorgaben.KUEHLSOLLWERT_MAX,
        Konditionierungsgroesse.Lueftung => 100.0,
        _ => 1.0,
    };

    /// <summary>Ob ein endlicher Wert in der Spanne der Größe liegt (Grenzen eingeschlossen).</summary>
    public static bool ImBereich(Konditionierungsgroesse g, double wert) =>
        double.IsFinite(wert) && wert >= Min(g) && wert <= Max(g);

    /// <summary>Die Spanne als Text für Meldungen, etwa „5 bis 30 °C“.</summary>
    public static string Bereichstext(Konditionierungsgroesse g)
    {
        string einheit = g switch
        {
            Konditionierungsgroesse.Heizsoll or Konditionierungsgroesse.Kuehlsoll => " °C",
            Konditionierungsgroesse.Lueftung => " 1/h",
            _ => "",
        };
        return string.Format(CultureInfo.CurrentCulture, "{0} bis {1}{2}", Min(g), Max(g), einheit);
    }
}
