using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 490: der PV-Anteil am Strom der Wärmeerzeuger, wie ihn der Lauf schreibt
/// (<c>Tab_ErgebnisWaermepumpeModul.Heizstrom_PV_MWh</c> und <c>Heizstab_PV_MWh</c>, im Kühlbetrieb der Wärmepumpe
/// ihr Kältestrom <c>Stromverbrauch_Kuehlung</c> und sein Anteil <c>Kaeltestrom_PV_MWh</c>,
/// <c>Tab_ErgebnisHeizkesselModul.Strom_PV_MWh</c> beim Elektrokessel), in MWh; NULL in Ergebnissen davor.
/// </summary>
public static class ErgebnisPvAnteilSchema
{
    public const int SCHRITT = 490;

    internal static readonly (string Tabelle, string Spalte)[] SPALTEN =
    {
        ("Tab_ErgebnisWaermepumpeModul", "Heizstrom_PV_MWh"),
        ("Tab_ErgebnisWaermepumpeModul", "Heizstab_PV_MWh"),
        ("Tab_ErgebnisWaermepumpeModul", "Stromverbrauch_Kuehlung"),
        ("Tab_ErgebnisWaermepumpeModul", "Kaeltestrom_PV_MWh"),
        ("Tab_ErgebnisHeizkesselModul", "Strom_PV_MWh"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (tabelle, spalte) in SPALTEN.Where(s => DataRepository.TabelleVorhanden(s.Tabelle) && !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + spalte + "\" REAL");
            bericht?.Add(tabelle + "." + spalte + " angelegt");
        }
    }
}
