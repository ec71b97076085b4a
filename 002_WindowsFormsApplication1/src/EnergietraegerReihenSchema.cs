using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 369: was der Energieträgerdialog zu einem Träger führt, außer den Preisen. Die
/// Umrechnungsregeln seiner Einheitenkette (<c>energy_umrechnung</c>), das Kostenprofil eines
/// Stromträgers (<c>energy_kostenprofil</c>: zwölf Monatsniveaus und 168 Wochenabweichungen in
/// ct/kWh), seine Spotpreisreihen (<c>energy_spotpreis</c>: 8760 Stundenpreise je Jahr) und die
/// saisonalen Leistungspreise (<c>energy_leistungspreisreihe</c>: zwölf Monatssätze je Jahr); dazu
/// im Emissionskatalog GWP und Quelle einer Art und Quelle, CO₂e-Kennung und Vorlage eines Werts; dazu die
/// Wiederholperiode einer Kostenposition (Projekt und Vorlage; 1 = jährlich) und das Modell der
/// PV-Einspeisevergütung eines Projekts (<c>Tab_ProjektPvVerguetung</c>, als JSON).
/// </summary>
public static class EnergietraegerReihenSchema
{
    public const int SCHRITT = 369;

    /// <summary>Die neuen Tabellen mit ihrem Rumpf.</summary>
    public static readonly (string Name, string Rumpf)[] TABELLEN =
    {
        ("energy_umrechnung", "\"id\" INTEGER PRIMARY KEY AUTOINCREMENT, \"carrier_id\" INTEGER, \"name\" TEXT, \"von\" TEXT, \"nach\" TEXT, \"faktor\" REAL, \"aktiv\" INTEGER"),
        ("energy_kostenprofil", "\"id\" INTEGER PRIMARY KEY AUTOINCREMENT, \"carrier_id\" INTEGER, \"bezeichner\" TEXT, \"monatswerte\" TEXT, \"wochenwerte\" TEXT"),
        ("energy_spotpreis", "\"id\" INTEGER PRIMARY KEY AUTOINCREMENT, \"carrier_id\" INTEGER, \"ID_Projekt\" INTEGER, \"jahr\" INTEGER, \"bezeichner\" TEXT, \"werte\" TEXT"),
        ("energy_leistungspreisreihe", "\"id\" INTEGER PRIMARY KEY AUTOINCREMENT, \"carrier_id\" INTEGER, \"ID_Projekt\" INTEGER, \"jahr\" INTEGER, \"werte\" TEXT"),
        ("Tab_ProjektPvVerguetung", "\"ID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"ID_Projekt\" INTEGER, \"Modell\" TEXT"),
    };

    /// <summary>Die neuen Spalten des Emissionskatalogs.</summary>
    public static readonly (string Tabelle, string Name, string Typ)[] SPALTEN =
    {
        ("emissionsart", "gwp", "REAL"), ("emissionsart", "gwp_quelle", "TEXT"),
        ("emissionswert", "quelle_text", "TEXT"), ("emissionswert", "ist_co2e", "INTEGER"), ("emissionswert", "ist_vorlage", "INTEGER"),
        ("Tab_ProjektWerte", "Wiederholperiode", "INTEGER"), ("Tab_KostenVorlagePosition", "Wiederholperiode", "INTEGER"),
    };

    public static bool Vollstaendig() => TABELLEN.All(t => DataRepository.TabelleVorhanden(t.Name))
        && SPALTEN.All(s => !DataRepository.TabelleVorhanden(s.Tabelle) || DataRepository.SpalteVorhanden(s.Tabelle, s.Name));

    /// <summary>Legt die fehlenden Tabellen und Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (name, rumpf) in TABELLEN.Where(t => !DataRepository.TabelleVorhanden(t.Name)))
        {
            DataRepository.ExecuteNonQuery("CREATE TABLE \"" + name + "\" (" + rumpf + ")");
            bericht?.Add(name + " angelegt");
        }
        foreach (var (tabelle, name, typ) in SPALTEN.Where(s => DataRepository.TabelleVorhanden(s.Tabelle) && !DataRepository.SpalteVorhanden(s.Tabelle, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(tabelle + "." + name + " angelegt");
        }
    }
}
