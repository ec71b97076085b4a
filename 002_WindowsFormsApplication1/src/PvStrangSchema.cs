using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 362: die Stränge einer PV-Anlage und ihre Auslegung. <c>Z_AnlageStrang</c> führt je
/// Strang die Felder von <see cref="AnlageStrangModel"/> (Bezeichner, Rang, Gerätenummer, MPPT, Module in
/// Reihe, Stränge parallel, Neigung, Azimut); die Wechselrichter (Katalog und Projektkopie) die Grenzen,
/// an denen <see cref="StrangAuslegung"/> prüft (<see cref="WechselrichterModel"/>); das Modul die
/// Temperaturbeiwerte <c>beta_OC</c> und <c>alpha_SC</c> (<see cref="PhotovoltaikModel"/>);
/// <c>Tab_Einstellungen</c> die Auslegungstemperaturen des Projekts (Modul kalt und heiß, °C) und ob die
/// Simulation die Wärmekennlinie einer Wärmepumpe extrapolieren darf (<c>WP_Extrapolation</c>, 1 ja). Dazu der Kopf
/// der PV-Ganglinien eines Projekts, <c>Tab_PvGanglinie</c> (wie <c>Tab_Solarganglinie</c>; die Werte stehen in
/// <c>Tab_PvGanglinieDaten</c>).
/// </summary>
public static class PvStrangSchema
{
    public const int SCHRITT = 362;

    /// <summary>Die Grenzen eines Wechselrichters, wie der Modulkatalog sie als Felder kennt.</summary>
    private static readonly (string Name, string Typ)[] WECHSELRICHTER =
    {
        ("P_DC_Max", "REAL"), ("U_DC_Max", "REAL"), ("U_MPP_Min", "REAL"), ("U_MPP_Max", "REAL"),
        ("I_DC_Max", "REAL"), ("I_SC_Max", "REAL"), ("Anzahl_MPPT", "INTEGER"), ("Straenge_je_MPPT", "INTEGER"),
    };

    /// <summary>Die Spalten je Tabelle.</summary>
    public static readonly (string Tabelle, (string Name, string Typ)[] Spalten)[] SPALTEN =
    {
        ("Z_AnlageStrang", new[]
        {
            ("Bezeichner", "TEXT"), ("Rang", "INTEGER"), ("Geraetenummer", "INTEGER"), ("Mppt", "INTEGER"),
            ("Module_Reihe", "INTEGER"), ("Straenge_Parallel", "INTEGER"), ("Neigung", "INTEGER"), ("Azimut", "INTEGER"),
        }),
        ("Tab_Wechselrichter_STAMM", WECHSELRICHTER),
        ("Tab_Wechselrichter", WECHSELRICHTER),
        ("Tab_PV_STAMM", new[] { ("beta_OC", "REAL"), ("alpha_SC", "REAL") }),
        ("Tab_PV", new[] { ("beta_OC", "REAL"), ("alpha_SC", "REAL") }),
        ("Tab_Einstellungen", new[] { ("PV_Auslegung_Kalt", "REAL"), ("PV_Auslegung_Heiss", "REAL"), ("WP_Extrapolation", "INTEGER") }),
    };

    /// <summary>Der Kopf der PV-Ganglinien eines Projekts.</summary>
    private const string PV_GANGLINIE = "CREATE TABLE IF NOT EXISTS \"Tab_PvGanglinie\" (\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, "
        + "\"ID_Projekt\" INTEGER, \"Bezeichner\" TEXT, \"Zeitinterval\" INTEGER)";

    public static bool Vollstaendig() => DataRepository.TabelleVorhanden("Tab_PvGanglinie") && SPALTEN.All(t => !DataRepository.TabelleVorhanden(t.Tabelle)
        || t.Spalten.All(s => DataRepository.SpalteVorhanden(t.Tabelle, s.Name)));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden("Tab_PvGanglinie"))
        {
            DataRepository.ExecuteNonQuery(PV_GANGLINIE);
            bericht?.Add("Tab_PvGanglinie angelegt");
        }
        foreach (var (tabelle, spalten) in SPALTEN)
        {
            if (!DataRepository.TabelleVorhanden(tabelle)) continue;
            foreach (var (name, typ) in spalten.Where(s => !DataRepository.SpalteVorhanden(tabelle, s.Name)))
            {
                DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
                bericht?.Add(tabelle + "." + name + " angelegt");
            }
        }
    }
}
