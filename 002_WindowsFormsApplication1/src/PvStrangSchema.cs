using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 362: die Stränge einer PV-Anlage und ihre Auslegung. <c>Z_AnlageStrang</c> führt je
/// Strang die Felder von <see cref="AnlageStrangModel"/> (Bezeichner, Rang, Gerätenummer, MPPT, Module in
/// Reihe, Stränge parallel, Neigung, Azimut); die Wechselrichter (Katalog und Projektkopie) die Grenzen,
/// an denen <see cref="StrangAuslegung"/> prüft (<see cref="WechselrichterModel"/>); das Modul die
/// Temperaturbeiwerte <c>beta_OC</c> und <c>alpha_SC</c> (<see cref="PhotovoltaikModel"/>);
/// <c>Tab_Einstellungen</c> die Auslegungstemperaturen des Projekts (Modul kalt und heiß, °C).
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
        ("Tab_Einstellungen", new[] { ("PV_Auslegung_Kalt", "REAL"), ("PV_Auslegung_Heiss", "REAL") }),
    };

    public static bool Vollstaendig() => SPALTEN.All(t => !DataRepository.TabelleVorhanden(t.Tabelle)
        || t.Spalten.All(s => DataRepository.SpalteVorhanden(t.Tabelle, s.Name)));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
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
