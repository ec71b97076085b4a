using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 491: das Modell der PV-Anlage an <c>Tab_Energieanlagen</c> (erweitertes Modell 0/1, Wirkungsgrad des
/// Wechselrichters als Anteil, Systemverluste in %, Nennleistung AC [kW] und Wirkungsgrade bei 10, 50 und 100 % Last),
/// die Pumpenleistung der Solaranlage [W] (<c>Solar_Pumpenleistung</c>), ihr Pumpenstrom im Ergebnis
/// (<c>Tab_ErgebnisSolarthermie.Pumpenstrom_MWh</c>) und die Wechselrichter des Laufs
/// (<c>Tab_ErgebnisWechselrichter</c>: je Gerät Nennleistung AC und DC [kW], Energie DC und AC, Clipping [kWh]).
/// </summary>
public static class PvModellSchema
{
    public const int SCHRITT = 491;

    internal const string WECHSELRICHTER = "Tab_ErgebnisWechselrichter";

    private static readonly (string Tabelle, string Spalte, string Typ)[] SPALTEN =
    {
        ("Tab_Energieanlagen", "PV_Modell_Erweitert", "INTEGER"), ("Tab_Energieanlagen", "PV_WR_Wirkungsgrad", "REAL"),
        ("Tab_Energieanlagen", "PV_Systemverluste", "REAL"), ("Tab_Energieanlagen", "PV_WR_Nennleistung", "REAL"),
        ("Tab_Energieanlagen", "PV_WR_Eta10", "REAL"), ("Tab_Energieanlagen", "PV_WR_Eta50", "REAL"),
        ("Tab_Energieanlagen", "PV_WR_Eta100", "REAL"), ("Tab_Energieanlagen", "Solar_Pumpenleistung", "REAL"),
        ("Tab_ErgebnisSolarthermie", "Pumpenstrom_MWh", "REAL"),
    };

    public static bool Vollstaendig() => DataRepository.TabelleVorhanden(WECHSELRICHTER)
        && SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));

    /// <summary>Legt die fehlenden Spalten und die Tabelle der Wechselrichter an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (tabelle, spalte, typ) in SPALTEN)
        {
            if (!DataRepository.TabelleVorhanden(tabelle) || DataRepository.SpalteVorhanden(tabelle, spalte)) continue;
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + spalte + "\" " + typ);
            bericht?.Add(tabelle + "." + spalte + " angelegt");
        }
        if (DataRepository.TabelleVorhanden(WECHSELRICHTER)) return;
        DataRepository.ExecuteNonQuery("CREATE TABLE \"" + WECHSELRICHTER + "\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"ID_Ergebnis\" INTEGER, "
            + "\"ID_Anlage\" INTEGER, \"Anlage\" TEXT, \"Geraet\" TEXT, \"Nennleistung_AC\" REAL, \"Leistung_DC\" REAL, \"Energie_DC\" REAL, "
            + "\"Energie_AC\" REAL, \"Clipping\" REAL)");
        bericht?.Add(WECHSELRICHTER + " angelegt");
    }
}
