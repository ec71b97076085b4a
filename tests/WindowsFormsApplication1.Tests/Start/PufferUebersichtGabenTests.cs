using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Pufferspeicher;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Übersicht und die Startdaten der Pufferauslegung aus den Gaben der Projektquelle: die Übersicht
/// nennt je Puffer Klasse, Empfehlung, bemessendes Kriterium und Status aus seiner Auslegung (mit der
/// übernommenen Eingabe); die Startdaten tragen Übergabearten, Zirkulationswege, die Herkunft der Werte
/// und die Angaben des Zapfprofils, mit denen die Solarzone das Vorwärmvolumen rechnet.
/// </summary>
[Collection("Datenbank")]
public class PufferUebersichtGabenTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    private static PufferUebersichtDienste Dienste(int idProjekt) =>
        (PufferUebersichtDienste)new ProjektDatenquelle().PufferAuslegungGaben(idProjekt)!["UebersichtDienste"]!;

    [Fact]
    public void Uebersicht_nennt_Klasse_Empfehlung_bemessendes_Kriterium_und_den_uebernommenen_Puffer_ausgelegt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Kita')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\", \"Schwelle_Aus\", "
            + "\"Nutzung_Heizung\") VALUES (2, 5, 'Puffer A', 1000, 55, 45, 10, 90, 1), (3, 5, 'Puffer B', 800, 55, 45, 10, 90, 1)");
        // Puffer A lädt eine Wärmepumpe mit 40 kW, Puffer B eine Solaranlage mit 4 · 2,5 m².
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\") VALUES (7, 5, 'LW 40', 40)");
        Sql("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"Aperturflaeche\") VALUES (30, 2.5)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_WP\", \"ID_Solar\", \"Bezeichner\") "
            + "VALUES (20, 5, 1, 1, 7, NULL, 'WP'), (21, 5, 2, 4, NULL, 30, 'Solar')");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (20, 'PufferHeizung', 2, 1), (21, 'PufferHeizung', 3, 1)");

        // A mit 15 min Mindestlaufzeit übernommen: K1 = 40 kW · 0,25 h = 10 kWh über 1,16 · 10 K · 0,8 je Liter, auf ganze Liter.
        var a = Dienste(5).Oeffnen(2);
        a.Daten.Eingabe.MindestlaufzeitMin = 15;
        Assert.True(a.Dienste.Uebernehmen!(a.Daten.Eingabe, new PufferUebernahmeDaten(false, "")).Erfolg);

        var zeilen = Dienste(5).Neu!().Zeilen;
        var za = zeilen.Single(z => z.IdPuffer == 2);
        var zb = zeilen.Single(z => z.IdPuffer == 3);
        double k1 = 10000 / (1.16 * 10 * 0.8);
        Assert.Equal(("H", "AUSGELEGT", "K1"), (za.Klasse, za.Status, za.Bemessend.Split(' ')[0]));
        Assert.Equal((Math.Ceiling(k1), Math.Ceiling(k1)), (za.EmpfehlungL, za.VolumenL));
        Assert.Equal(new[] { "K1" }, za.Kriterien.Where(k => k.Massgeblich).Select(k => k.Name));
        Assert.NotEmpty(za.KlasseName);
        // B nicht übernommen: mit den Startdaten rechnet die Solarzone K10 = 10 m² · 50 l/m².
        Assert.Equal(("H+S", "NICHT_AUSGELEGT", "K10", 500.0), (zb.Klasse, zb.Status, zb.Bemessend.Split(' ')[0], zb.EmpfehlungL));
        Assert.Equal(new[] { "Solar · K10" }, zb.Kriterien.Where(k => k.Massgeblich).Select(k => k.Name));
    }

    [Fact]
    public void Startdaten_tragen_Auswahllisten_und_die_Herkunft_aus_Puffer_Gebaeude_und_uebernommener_Auslegung()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Kita')");
        Sql("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\", \"Uebergabe_Art\") VALUES (8, 5, 'Haus', 'FLAECHE')");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Nutzung_Heizung\") "
            + "VALUES (2, 5, 'Puffer', 1000, 55, 45, 1)");

        var start = Dienste(5).Oeffnen(2).Daten;
        Assert.Equal(Waermeuebergabevorgaben.Arten, start.Uebergabearten.Select(u => u.Wert));
        Assert.Equal(new[] { "OHNE", "ANTEIL", "TAG", "ZAPFPROFIL" }, start.Zirkulationswege.Select(w => w.Wert));
        // Übergabeart aus dem Gebäude, Temperaturen und Klasse aus dem Puffer, Schwellen ohne eigene aus der Parameterdatei.
        Assert.Equal("FLAECHE", start.Eingabe.Uebergabeart);
        Assert.Equal(new[] { "GEBAEUDE", "PUFFER", "PUFFER", "PARAMETER" },
            new[] { "Uebergabeart", "VorlaufC", "Klassen", "SchwelleEin" }.Select(f => start.HerkunftVon(f)!.Quelle));

        // Nach der Übernahme öffnet der Puffer mit der übernommenen Eingabe.
        start.Eingabe.Vorlage = "KESSEL";
        start.Eingabe.AuslegungsheizlastKw = 20;
        start.Eingabe.MindestlaufzeitMin = 10;
        start.Eingabe.MindestleistungKw = 20;
        var a = Dienste(5).Oeffnen(2);
        Assert.True(a.Dienste.Uebernehmen!(start.Eingabe, new PufferUebernahmeDaten(false, "")).Erfolg);
        var wieder = Dienste(5).Oeffnen(2).Daten;
        Assert.Equal(("KESSEL", (double?)20, "FLAECHE"), (wieder.Eingabe.Vorlage, wieder.Eingabe.AuslegungsheizlastKw, wieder.Eingabe.Uebergabeart));
        Assert.Equal(new[] { "GESPEICHERT", "GESPEICHERT", "VORGABE" },
            new[] { "Vorlage", "AuslegungsheizlastKw", "HeizgrenzeC" }.Select(f => wieder.HerkunftVon(f)?.Quelle ?? "VORGABE"));
    }

    [Fact]
    public void Zapfprofil_gibt_Personen_und_Tagesbedarf_und_die_Solarzone_rechnet_damit_das_Vorwaermvolumen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnheim')");
        int art = ProjektDatenquelle.NutzungsartSpeichern(0, new TwwNutzungsartEntwurfDaten
        {
            Bezeichner = "Wohnen", Bezugsart = (int)ZapfBezugsart.Personen, Bedarf = new double?[] { 1.0, 2.0, 3.0 },
            Monatsfaktoren = Enumerable.Repeat<double?>(1.0, 12).ToArray(),
        }).Id;
        Sql("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Zimmer', " + art + ", 4, 2)");
        // Übergeben hat die Speichertemperatur 55 °C geschrieben; Kaltwasser ohne Angabe 10 °C.
        Sql("INSERT INTO \"Tab_TwwProjekt\" (\"ID_Projekt\", \"Speicher_C\") VALUES (5, 55)");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Nutzung_Brauchwasser\") "
            + "VALUES (2, 5, 'Trinkwasser', 500, 60, 45, 1)");
        Sql("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"Aperturflaeche\") VALUES (30, 2.5)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_Solar\") VALUES (21, 5, 2, 4, 30)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"ID_Puffer\") VALUES (21, 2)");

        // 4 Personen · 2 kWh je Tag (Niveau mittel): D_max 8 kWh, Tagesbedarf 8 kWh / (1,16 Wh/(l·K) · 45 K).
        var ablauf = Dienste(5).Oeffnen(2);
        var d = ablauf.Daten;
        Assert.Equal((true, "SPEICHER", (double?)4, "UEBERGEBEN"), (d.ZapfVorhanden, d.ZapfTopologie, d.ZapfPersonen, d.HerkunftVon("Zapfprofil")!.Quelle));
        Assert.Equal(8.0, d.ZapfDmaxKwh!.Value, 6);
        Assert.Equal(8000 / (1.16 * 45), d.ZapfTagesbedarfL!.Value, 6);

        // Die Solarzone des Trinkwasserspeichers: SV = 80 l je Person.
        var solar = ablauf.Dienste.Rechnen!(d.Eingabe).Zonen.Single(z => z.Zone == "Solar");
        Assert.Equal(320.0, solar.Kriterien.Single(k => k.Kennung == "SV").VolumenL);
    }
}
