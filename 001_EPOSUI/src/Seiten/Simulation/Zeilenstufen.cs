using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die CSS-Klassen der Zeilen einer Simulations-Tabelle, aufgeloest aus der
/// Stufe des Zeileninhalts und ihrer Betonung.
/// </summary>
public static class Zeilenstufen
{
    /// <summary>Die Klassen der ganzen Zeile, oder <c>null</c>, wenn keine gilt.</summary>
    public static string? Klasse(bool betont, Zeilenstufe stufe, bool beschriftung = false)
    {
        List<string> klassen = [];
        if (betont) klassen.Add("epos-simerg-abschluss");

        // The indent applies only when the label flag is set, so value cells of a derivation row
        // stay unindented.
        if (stufe == Zeilenstufe.Herleitung && beschriftung) klassen.Add("epos-simerg-eingerueckt");
        if (stufe == Zeilenstufe.Ergebnis) klassen.Add("epos-simerg-zwischensumme");

        return klassen.Count > 0 ? string.Join(' ', klassen) : null;
    }

    /// <summary>Die Klassen der Maßeinheit hinter dem Wert.</summary>
    public static string Einheitsklasse(bool betont, Zeilenstufe stufe)
    {
        // No label flag is passed here, so a unit never gets the indent. For example, betont with
        // Ergebnis gives "epos-simerg-einheit epos-simerg-abschluss epos-simerg-zwischensumme".
        string? klasse = Klasse(betont, stufe);

        return klasse is null ? "epos-simerg-einheit" : $"epos-simerg-einheit {klasse}";
    }
}
