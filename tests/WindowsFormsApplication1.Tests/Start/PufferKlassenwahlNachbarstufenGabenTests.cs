using System;
using System.Linq;
using EPOS.UI.Seiten.Pufferspeicher;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Klassenwahl und die Nachbarstufen der Pufferauslegung aus den Gaben der Projektquelle: die
/// übersteuerte Klasse wählt Zone und Kriterien der Rechnung, der Kältespeicher lehnt jede Wahl ab;
/// die Nachbarstufen nennen die zugelassenen Katalogbehälter um die Empfehlung mit Starts (K2),
/// Deckung (K9e über die Heizreihe) und Verlust, dazu die Leistungskennlinie.
/// </summary>
[Collection("Datenbank")]
public class PufferKlassenwahlNachbarstufenGabenTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    [Fact]
    public void Die_gewaehlte_Klasse_rechnet_ihre_Zone_und_der_Kaeltespeicher_lehnt_die_Wahl_ab()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Kita')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\", \"Schwelle_Aus\", "
            + "\"Nutzung_Heizung\", \"Verwendung\") VALUES (2, 5, 'Heizpuffer', 500, 55, 45, 10, 90, 1, NULL), (3, 5, 'Kaltpuffer', 800, 6, 12, 10, 90, 0, 'Kaelte')");
        var u = (PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!;
        var ablauf = u.Oeffnen(2);
        Assert.Equal("H", ablauf.Daten.Klasse);
        static PufferAuslegungEingabeDaten Eingabe(PufferAuslegungStartDaten d)
        {
            var ein = d.Eingabe.Kopie();
            ein.AuslegungsheizlastKw = 20;
            ein.Sperrprofil = PufferSperrprofilWert.ZweiMalZwei;
            return ein;
        }
        Assert.Equal("Heizung", ablauf.Dienste.Rechnen!(Eingabe(ablauf.Daten)).Zonen.Single().Zone);

        // Übersteuert auf Prozess: die Rechnung nimmt die Prozesszone; die abgeleitete Klasse bleibt genannt.
        var prozess = ablauf.Dienste.KlasseSetzen!("PROZESS")!;
        Assert.Equal(("P", "PROZESS", "Prozesswärmespeicher", "Heizungspuffer"),
            (prozess.Klasse, prozess.KlasseGewaehlt, prozess.KlasseAnzeige, prozess.KlasseAbgeleitet));
        Assert.True(prozess.Eingabe.KlasseProzess);
        Assert.Equal("Prozess", ablauf.Dienste.Rechnen!(Eingabe(prozess)).Zonen.Single().Zone);

        // Zurück zur abgeleiteten Klasse; ein unbekannter Wert wird abgelehnt.
        var zurueck = ablauf.Dienste.KlasseSetzen!(null)!;
        Assert.Equal(("H", (string?)null, false), (zurueck.Klasse, (string?)zurueck.KlasseGewaehlt, zurueck.Eingabe.KlasseProzess));
        Assert.Equal("Heizung", ablauf.Dienste.Rechnen!(Eingabe(zurueck)).Zonen.Single().Zone);
        Assert.Null(ablauf.Dienste.KlasseSetzen!("SONSTIGES"));

        // Die Verwendung Kälte lässt sich nicht übersteuern.
        Assert.Null(u.Oeffnen(3).Dienste.KlasseSetzen!("HEIZUNG"));
    }

    [Fact]
    public void Nachbarstufen_bewerten_die_Katalogbehaelter_um_die_Empfehlung()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (5, 'Kita', 1)");
        Sql("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") VALUES (1, -5)");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\", \"Schwelle_Aus\", "
            + "\"Nutzung_Heizung\") VALUES (2, 5, 'Heizpuffer', 1000, 55, 45, 10, 90, 1)");
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (7, 5, 'LW 40', 40)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_WP\", \"Bezeichner\") VALUES (20, 5, 1, 1, 7, 'WP LW 40')");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (20, 'PufferHeizung', 2, 1)");
        // Heizreihe: 50 kW am ersten, 45 kW am zweiten Tag.
        Sql("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\", \"Faktor\") VALUES (5, 40, 1)");
        Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 48) INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
            + "SELECT 40, i, CASE WHEN i <= 24 THEN 50 ELSE 45 END FROM n");
        // Der Trinkwasserspeicher passt nicht zur Klasse H.
        Sql("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES "
            + "('P 500', 'Pufferspeicher', 500), ('P 800', 'Pufferspeicher', 800), ('P 1000', 'Pufferspeicher', 1000), ('T 600', 'Trinkwasserspeicher', 600)");
        var ablauf = ((PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!).Oeffnen(2);
        var ein = ablauf.Daten.Eingabe.Kopie();
        foreach (string k in new[] { "K2", "K3", "K4", "K9" }) ein.Kriterien[k] = false;
        ein.MindestlaufzeitMin = 10;
        // K1: 40 kW · 10 min = 6,67 kWh · 107,76 l/kWh = 718 l; empfohlen der Behälter mit 800 l.
        Assert.Equal(800, ablauf.Dienste.Rechnen!(ein).EmpfehlungL);

        var na = ablauf.Dienste.Nachbarstufen!(ein);
        double l = 1000 / (1.16 * 10 * 0.8);
        Assert.Equal(new[] { (-1, 500.0, -300.0), (0, 800.0, 0.0), (1, 1000.0, 200.0) }, na.Stufen.Select(s => (s.Abstand, s.VolumenL, s.MehrvolumenL)));
        foreach (var s in na.Stufen)
        {
            double q = s.VolumenL / l;
            // K2: 40 kW · 24 h / (4 · Q), zwei Heiztage; K9e: je Tag die Wärme über 40 kW (240 und 120 kWh) bis Q gedeckt.
            Assert.Equal(40 * 24 / (4 * q), s.StartsJeTag!.Value, 6);
            Assert.Equal((int)Math.Round(2 * 40 * 24 / (4 * q)), s.StartsHeizperiode);
            Assert.Equal(1 - (240 - q + 120 - q) / (24 * 50 + 24 * 45.0), s.Deckungsgrad!.Value, 6);
            Assert.Equal((16.66 + 8.33 * Math.Pow(s.VolumenL, 0.4)) * 8.76, s.VerlustKwhJeJahr, 6);
        }
        Assert.Equal("Heizung", na.Simulationszone);
        Assert.True(na.Herkunft.Length > 0);

        // Kennlinie: bei 100 % der 40 kW das K1-Volumen mit seiner Ladezeit.
        Assert.Equal(PufferAuslegung.KURVE_ANTEILE, na.Kurve.Select(p => p.Anteil));
        var voll = na.Kurve.Single(p => p.Anteil == 1.0);
        Assert.Equal((40.0, Math.Ceiling(40 * 10 / 60.0 * l)), (voll.LeistungKw, voll.VolumenL));
        Assert.Equal(voll.VolumenL / (l * 40), voll.LaufzeitH!.Value, 6);
        Assert.True(voll.ImLaufzeitband);
    }

    /// <summary>
    /// Der Heizpuffer der WP 40 kW, in den 10 m² Kollektorfläche laden: die Rechnung schlägt als Nachrangschwelle den
    /// Nicht-Solar-Anteil vor (höchstens die Abschaltschwelle 90 %), die Übernahme schreibt sie; der Verlust kommt vom
    /// vorgeschlagenen Katalogbehälter (2,4 kWh/24 h = 100 W, im Jahr 100 · 8760 / 1000 = 876 kWh); ohne Wärmebedarf
    /// gilt das Nutzungsprofil der Vorgabe; als Prozesspuffer zeigt sie die Kennlinie über der Laderleistung.
    /// </summary>
    [Fact]
    public void Die_Auslegung_schlaegt_die_Nachrangschwelle_vor_die_Uebernahme_speichert_sie_mit_Jahresverlust_und_Prozesskennlinie()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Kita')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\", \"Schwelle_Aus\", "
            + "\"Nutzung_Heizung\") VALUES (2, 5, 'Heizpuffer', 1000, 55, 45, 10, 90, 1)");
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (7, 5, 'LW 40', 40)");
        Sql("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Aperturflaeche\") VALUES (8, 5, 10)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_WP\", \"ID_Solar\", \"Bezeichner\") VALUES "
            + "(20, 5, 1, 1, 7, NULL, 'WP LW 40'), (21, 5, 2, 1, NULL, 8, 'Solar')");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (20, 'PufferHeizung', 2, 1), (21, 'PufferHeizung', 2, 1)");
        Sql("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\", \"Bereitschaftsverluste\") VALUES ('P 3000', 'Pufferspeicher', 3000, 2.4)");
        var ablauf = ((PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(5)!["UebersichtDienste"]!).Oeffnen(2);
        Assert.True(ablauf.Daten.NutzungsprofilVorgabe);
        Assert.NotEqual("", ablauf.Daten.Nutzungsprofil);
        PufferAuslegungEingabeDaten Eingabe(PufferAuslegungStartDaten d)
        {
            var ein = d.Eingabe.Kopie();
            foreach (string k in new[] { "K2", "K3", "K4", "K9" }) ein.Kriterien[k] = false;
            ein.MindestlaufzeitMin = 10;
            return ein;
        }

        var e = ablauf.Dienste.Rechnen!(Eingabe(ablauf.Daten));
        double solar = e.Zonen.Single(z => z.Zone == "Solar").VolumenL;
        double nachrang = Math.Min(90, Math.Round(100 * (1 - solar / e.SummeL)));
        Assert.Equal(nachrang, e.Kennzahlen.NachrangschwelleVorschlagProzent);
        Assert.True(e.Kennzahlen.VerlustAusKatalog);
        Assert.Equal(876, e.Kennzahlen.VerlustKwhJeJahr!.Value, 9);
        Assert.True(ablauf.Dienste.Uebernehmen!(Eingabe(ablauf.Daten), new PufferUebernahmeDaten(false, "", Nachrangschwelle: true)).Erfolg);
        Assert.Equal(nachrang, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Schwelle_Aus_Nachrang\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = 2")));

        var prozess = ablauf.Dienste.Rechnen!(Eingabe(ablauf.Dienste.KlasseSetzen!("PROZESS")!));
        Assert.Equal(PufferAuslegung.KURVE_ANTEILE.Select(a => 40 * a), prozess.Kennzahlen.ProzessKurve.Select(k => k.LeistungKw));
        Assert.True(prozess.Kennzahlen.ProzessKurve.All(k => k.VolumenL > 0));
    }
}
