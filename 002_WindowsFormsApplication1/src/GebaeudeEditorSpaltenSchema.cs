using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 365: die Felder des Gebäudeeditors, die keine Spalte hatten, unter den Namen, die
/// der lesende Code benutzt (<see cref="ProjektGebaeudeModel"/>, <see cref="ZoneModel"/>). Am Gebäude
/// (<c>Tab_Gebaeude</c>, <c>Tab_Gebaeude_STAMM</c>) die Sollwerte von Nacht, Wochenende und Ferien, die
/// Regelung, die Sommerlüftung, Keller und Erdreich, Bauart, Fläche je Nutzer, die
/// Modellwerte und die Ferienzeiträume (Jahrestage); der Katalog dazu die Anlagenwerte, die bisher nur
/// die Projektkopie trug, die Projektkopie Beschreibung und Gebäudeart des Katalogs. An den Zonen
/// (<c>Tab_Zone</c>, <c>Tab_Zone_STAMM</c>) Sollwerte, Luftwechsel, Lasten und Kühlung. Der Nachtsollwert
/// stand bisher in <c>Raumsolltemperatur_Nacht</c>; der Schritt übernimmt ihn, Beschreibung und
/// Gebäudeart einer Projektkopie kommen aus ihrem Katalogsatz.
/// </summary>
public static class GebaeudeEditorSpaltenSchema
{
    public const int SCHRITT = 365;

    /// <summary>Die neuen Spalten beider Gebäudetabellen mit ihrem Typ.</summary>
    private static readonly (string Name, string Typ)[] GEBAEUDE =
    {
        ("Raumsolltemperatur_Nachtabsenkung", "REAL"), ("Raumsolltemperatur_Wochenende", "REAL"), ("Raumsolltemperatur_Ferien", "REAL"),
        ("Maximaleraumtemperatur", "REAL"), ("Heizung_Strahlungsanteil", "REAL"), ("Innere_Lasten_Konvektiv", "REAL"),
        ("Regelgroesse", "TEXT"), ("Aufheizzeit_Manuell_H", "REAL"), ("Sommerlueftung", "INTEGER"),
        ("Kellertemperatur", "REAL"), ("Erdreich_U_Wirksam", "REAL"), ("Grundflaeche_Randbedingung", "TEXT"),
        ("Bauart", "INTEGER"), ("Flaeche_Nutzer", "REAL"), ("Fensterflaeche_Ost_West", "REAL"),
        ("Rahmenanteil", "REAL"), ("Verschattungsfaktor", "REAL"), ("Masseanteil_Aussen", "REAL"), ("Innenflaechenfaktor", "REAL"),
        ("Aussenbauteile_Strahlung", "INTEGER"), ("Interne_Waermegewinne", "REAL"),
        ("Ferienbeginn_1", "REAL"), ("Ferienende_1", "REAL"), ("Ferienbeginn_2", "REAL"), ("Ferienende_2", "REAL"),
        ("Ferienbeginn_3", "REAL"), ("Ferienende_3", "REAL"), ("Ferienbeginn_4", "REAL"), ("Ferienende_4", "REAL"),
    };

    /// <summary>Die Spalten, die nur der Projektkopie fehlten.</summary>
    private static readonly (string Name, string Typ)[] PROJEKT = { ("Beschreibung", "TEXT"), ("Gebaeudeart", "TEXT") };

    /// <summary>Die Spalten der Projektkopie, die dem Katalog fehlten (Anlage, Kühlung, Luftwechsel).</summary>
    private static readonly (string Name, string Typ)[] KATALOG =
    {
        ("Heizkreis_Aktiv", "INTEGER"), ("Uebergabe_Art", "TEXT"), ("Uebergabe_Exponent", "REAL"), ("Uebergabe_Leistung_Nenn", "REAL"),
        ("Auslegung_Vorlauf", "REAL"), ("Auslegung_Ruecklauf", "REAL"), ("Auslegung_Raumtemperatur", "REAL"), ("Auslegung_Aussentemperatur", "REAL"),
        ("Heizkurve_Aktiv", "INTEGER"), ("Heizkurve_Niveau", "REAL"), ("Heizkurve_Steilheit", "REAL"), ("Heizkurve_Raumeinfluss", "REAL"),
        ("Regler_Proportionalband", "REAL"), ("Heizleistung_Max", "REAL"), ("Kuehlung_Aktiv", "INTEGER"), ("Kuehl_Sollwert", "REAL"),
        ("Kuehlleistung_Max", "REAL"), ("Kuehluebergabe_Aktiv", "INTEGER"), ("Kuehl_Uebergabe_Art", "TEXT"), ("Kuehl_Uebergabe_Exponent", "REAL"),
        ("Kuehl_Uebergabe_Leistung_Nenn", "REAL"), ("Kuehl_Auslegung_Vorlauf", "REAL"), ("Kuehl_Auslegung_Ruecklauf", "REAL"),
        ("Kuehl_Auslegung_Raumtemperatur", "REAL"), ("Kuehl_Vorlaufgrenze", "REAL"), ("Kuehlkurve_Aktiv", "INTEGER"),
        ("Kuehlkurve_Fusspunkt", "REAL"), ("Kuehlkurve_Raumeinfluss", "REAL"), ("Kuehlkurve_Auslegung_Weg", "REAL"),
        ("Kuehlkurve_Auslegung_Aussen", "REAL"), ("Luftwechselrate", "REAL"), ("Luftwechsel_Infiltration", "REAL"), ("Luftwechsel_Nutzer", "REAL"),
    };

    /// <summary>Die neuen Spalten beider Zonentabellen (die Namen von <see cref="ZoneModel"/>).</summary>
    private static readonly (string Name, string Typ)[] ZONE =
    {
        ("Raumsolltemperatur_Tag", "REAL"), ("Raumsolltemperatur_Nachtabsenkung", "REAL"), ("Raumsolltemperatur_Wochenende", "REAL"),
        ("Raumsolltemperatur_Ferien", "REAL"), ("Maximaleraumtemperatur", "REAL"), ("Luftwechsel_Infiltration", "REAL"),
        ("Luftwechsel_Nutzer", "REAL"), ("Interne_Waermegewinne", "REAL"), ("Heizleistung_Max", "REAL"), ("Heizung_Strahlungsanteil", "REAL"),
        ("Kuehlung_Aktiv", "INTEGER"), ("Kuehl_Sollwert", "REAL"), ("Kuehl_Sollwert_Nacht", "REAL"), ("Kuehlleistung_Max", "REAL"),
    };

    /// <summary>Je Tabelle die Spalten des Schritts.</summary>
    private static IEnumerable<(string Tabelle, (string Name, string Typ)[] Spalten)> Tabellen() => new[]
    {
        ("Tab_Gebaeude", GEBAEUDE.Concat(PROJEKT).ToArray()),
        ("Tab_Gebaeude_STAMM", GEBAEUDE.Concat(KATALOG).ToArray()),
        ("Tab_Zone", ZONE),
        ("Tab_Zone_STAMM", ZONE),
    };

    public static bool Vollstaendig() => Tabellen().All(t => !DataRepository.TabelleVorhanden(t.Tabelle)
        || t.Spalten.All(s => DataRepository.SpalteVorhanden(t.Tabelle, s.Name)));

    /// <summary>
    /// Legt die fehlenden Spalten an; ein neuer Nachtsollwert übernimmt den alten aus
    /// <c>Raumsolltemperatur_Nacht</c>, neue Beschreibung und Gebäudeart der Projektkopien die ihres Katalogsatzes.
    /// </summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (tabelle, spalten) in Tabellen())
        {
            if (!DataRepository.TabelleVorhanden(tabelle)) continue;
            foreach (var (name, typ) in spalten.Where(s => !DataRepository.SpalteVorhanden(tabelle, s.Name)))
            {
                DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
                bericht?.Add(tabelle + "." + name + " angelegt");
                if (name == "Raumsolltemperatur_Nachtabsenkung" && DataRepository.SpalteVorhanden(tabelle, "Raumsolltemperatur_Nacht"))
                    DataRepository.ExecuteNonQuery("UPDATE \"" + tabelle + "\" SET \"Raumsolltemperatur_Nachtabsenkung\" = \"Raumsolltemperatur_Nacht\"");
                if (tabelle == "Tab_Gebaeude" && PROJEKT.Any(p => p.Name == name) && DataRepository.SpalteVorhanden("Tab_Gebaeude_STAMM", name))
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"" + name + "\" = (SELECT s.\"" + name
                        + "\" FROM \"Tab_Gebaeude_STAMM\" s WHERE s.\"ID\" = \"Tab_Gebaeude\".\"ID_Stamm\") WHERE \"ID_Stamm\" IS NOT NULL");
            }
        }
    }
}
