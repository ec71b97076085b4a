using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Strom;
using Microsoft.Extensions.DependencyInjection;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Stromspeicherauslegung aus der Projektquelle: die Seite wird wie in der Wurzel aus
/// genau ihren Gaben gebaut, zeigt die Speicher des Projekts, und ihre Schreibwege kommen in der
/// Datenbank an; dazu die Regeln der Einheiten, der Übernahme und der Flottenrechnung.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherAuslegungGabenTests
{
    /// <summary>Projekt 5 mit einem Stromspeicher (Katalogsatz und Kopie mit Wirkungsgrad, Kapazitätskosten als Satzposition), Projekt 6 mit einem fremden; der Stromträger von 5 mit Preisen.</summary>
    private static void Projektanlegen()
    {
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Energie\", \"Leistung\", \"Wirkungsgrad_RT\", \"Standby_Verbrauch\", \"ReadOnly\") "
            + "VALUES (1, 'Akku 100', 'Hersteller A', 100, 50, 0.81, 20, 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\", \"Energie\", \"Leistung\", \"Wirkungsgrad_RT\", \"Standby_Verbrauch\") "
            + "VALUES (1, 5, 1, 'Akku 100', 100, 50, 0.81, 20), (2, 6, NULL, 'Fremder Akku', 10, 5, NULL, NULL)");
        // Die Kosten der Anlage als Satzposition (die Kostenspalten des Speichers entfallen mit Schritt 229).
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"ID_Anlage\", \"Bemessung\", \"Einheitpreis\") "
            + "VALUES (5, 1, 5, 10, 'EUR_PRO_KWH_KAPAZITAET', 400)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") "
            + "VALUES (10, 5, 4, 'Batterie Halle', 1, 1), (11, 6, 4, 'Fremder Speicher', 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\", \"price_work\", \"price_power\") VALUES (3, 'Netzstrom', 'ELECTRICITY', 0.3, 120)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (5, 3)");
    }

    private static StromspeicherAuslegungDienste Dienste(ProjektDatenquelle quelle) =>
        (StromspeicherAuslegungDienste)quelle.StromspeicherAuslegungGaben(5)!["Dienste"]!;

    private static double Skalar(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    [Fact]
    public async Task Auslegung_zeigt_die_Speicher_des_Projekts_und_schreibt_Anlage_und_Einstellung()
    {
        using var db = new TestDatenbank();
        Projektanlegen();
        var quelle = new ProjektDatenquelle();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        Assert.Null(quelle.StromspeicherAuslegungGaben(0));
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<StromspeicherAuslegungSeite>(ctx, quelle.StromspeicherAuslegungGaben(5));
        // The plant of the project is offered as missing from the fleet; taking it up shows it as a unit.
        seite.Find(".pellabex-flotte-nachzug button").Click();
        Assert.Contains("Batterie Halle", seite.Markup);
        Assert.DoesNotContain("Fremder Speicher", seite.Markup);
        Assert.Equal("Schule Süd", seite.Instance.ProjektText);
        // Without a stored setting the inputs start with the power price of the project's carrier.
        Assert.Equal(120, seite.Instance.Eingaben.LeistungspreisEurProKwA);

        // The sizing goes into the storage of the one plant.
        var dienste = seite.Instance.Dienste!;
        Assert.True(dienste.AuslegungUebernehmen!(300, 150).Erfolg);
        Assert.Equal((300.0, 150.0), (Skalar("SELECT \"Energie\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = 1"), Skalar("SELECT \"Leistung\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = 1")));

        // The setting is stored per project and comes back as the defaults; a named profile beside it.
        var eingaben = new SpeicherOptimierungEingaben { LeistungspreisEurProKwA = 95, Auslegung = new SpeicherAuslegungKonfiguration { Flotte = new FlottenStudieKonfiguration() } };
        eingaben.Auslegung.Flotte.Einheiten.Add(new FlottenEinheit { Id = "E1", Name = "Akku", KapazitaetKWh = 80 });
        Assert.Equal("", await dienste.EinstellungenSpeichern!(eingaben));
        eingaben.LeistungspreisEurProKwA = 96;
        Assert.Equal("", await dienste.EinstellungenSpeichern!(eingaben));
        var vorgaben = await dienste.ProfilSpeichern!(eingaben, "Variante B");
        Assert.Equal(2, Skalar("SELECT COUNT(*) FROM \"Tab_StromspeicherAuslegung\" WHERE \"ID_Projekt\" = 5"));
        Assert.Equal((96.0, 80.0), (vorgaben.Eingaben.LeistungspreisEurProKwA, vorgaben.Eingaben.Auslegung!.Flotte!.Einheiten[0].KapazitaetKWh));
        Assert.Equal("Variante B", Assert.Single(vorgaben.Auslegungsprofile).Name);
    }

    [Fact]
    public void Einheiten_aus_Anlage_und_Katalog_und_ihre_Uebernahme()
    {
        using var db = new TestDatenbank();
        Projektanlegen();
        var dienste = Dienste(new ProjektDatenquelle());

        // The round-trip efficiency splits into charge and discharge, standby W becomes kW, and
        // a cost above zero makes the costs the unit's own.
        var anlage = dienste.EinheitAusProjektanlage!("10");
        Assert.Equal(("10", 100.0, 50.0, 0.9, 0.9, 0.02, true), (anlage.AnlageId, anlage.KapazitaetKWh, anlage.EntladeleistungKw,
            Math.Round(anlage.Ladewirkungsgrad, 6), Math.Round(anlage.Entladewirkungsgrad, 6), anlage.HilfsverbrauchKw, anlage.EigeneKosten));
        var katalog = dienste.EinheitAusKatalog!(1);
        Assert.Null(katalog.AnlageId);
        Assert.False(katalog.EigeneKosten);
        Assert.True(Assert.Single(dienste.Katalogzeilen!()).Geschuetzt);

        // A unit from a plant changes it, another creates storage and plant; no capacity is a note.
        anlage.Id = "A"; anlage.KapazitaetKWh = 120;
        var neu = new FlottenEinheit { Id = "N", Name = "Neuer Akku", KapazitaetKWh = 40, LadeleistungKw = 30, EntladeleistungKw = 20 };
        var leer = new FlottenEinheit { Id = "L", Name = "Leer" };
        var ergebnis = dienste.EinheitenUebernehmen!(new[] { anlage, neu, leer }, new[] { 2, 3, 1 });
        Assert.True(ergebnis.Erfolg);
        Assert.Equal((1, 1, "Leer"), (ergebnis.Angelegt, ergebnis.Geaendert, Assert.Single(ergebnis.Hinweise)));
        Assert.Equal((120.0, 2.0), (Skalar("SELECT \"Energie\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = 1"), Skalar("SELECT \"Anzahl\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = 10")));
        int id = ergebnis.Anlagen.Single(a => a.EinheitId == "N").AnlageId;
        Assert.Equal((4.0, 3.0, 30.0), (Skalar($"SELECT \"ID_Type\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = {id}"), Skalar($"SELECT \"Anzahl\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = {id}"),
            Skalar($"SELECT s.\"Leistung\" FROM \"Tab_Stromspeicher\" s JOIN \"Tab_Energieanlagen\" a ON a.\"ID_SP\" = s.\"ID\" WHERE a.\"ID\" = {id}")));

        // A plant of another project stops the whole takeover; two plants leave the sizing open.
        var fremd = new FlottenEinheit { Id = "F", AnlageId = "11", KapazitaetKWh = 5 };
        Assert.False(dienste.EinheitenUebernehmen!(new[] { neu, fremd }, new[] { 1, 1 }).Erfolg);
        Assert.Equal(2, Skalar("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = 5"));
        var zwei = dienste.AuslegungUebernehmen!(50, 10);
        Assert.Equal((false, Resource.OPT_MSG_MEHRERE_ANLAGEN), (zwei.Erfolg, zwei.Text));
        Assert.False(dienste.AuslegungUebernehmen!(0, 10).Erfolg);
    }

    [Fact]
    public void Modelljahr_zuordnen_gibt_der_Projektlast_das_Jahr_der_PV_Datei()
    {
        using var db = new TestDatenbank();
        Projektanlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 5, 'Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (1, 0, 10), (1, 1, 40), (1, 2, 10)");
        var start = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero);
        var a = new SpeicherAuslegungKonfiguration { PvQuelle = SpeicherAuslegungQuelle.Datei, Flotte = new FlottenStudieKonfiguration(),
            PvDatei = new SpeicherZeitreihe { ZeitstempelUtc = new[] { start, start.AddHours(1), start.AddHours(2) }, Werte = new[] { 0.0, 5, 0 } } };
        a.Flotte.Einheiten.Add(new FlottenEinheit { Id = "E1", KapazitaetKWh = 100, LadeleistungKw = 50, EntladeleistungKw = 50 });
        var eingaben = new SpeicherOptimierungEingaben { Auslegung = a };

        // Ohne den Schalter rechnet die Last des Projekts im Modelljahr 1, mit ihm im Jahr der PV-Datei.
        Assert.Equal(1, ProjektDatenquelle.FlotteRechnen(5, eingaben, null, default).Studie!.Jahreskonten[0].Jahr);
        a.EposModelljahrZuordnen = true;
        var mit = ProjektDatenquelle.FlotteRechnen(5, eingaben, null, default);
        Assert.True(mit.Erfolg, mit.Meldung);
        Assert.Equal(2024, mit.Studie!.Jahreskonten[0].Jahr);
    }

    [Fact]
    public void Flottenrechnung_ueber_dem_Strombedarf_des_Projekts()
    {
        using var db = new TestDatenbank();
        Projektanlegen();
        var eingaben = new SpeicherOptimierungEingaben { LeistungspreisEurProKwA = 100, Auslegung = new SpeicherAuslegungKonfiguration { Flotte = new FlottenStudieKonfiguration() } };

        // Without a load series of the project there is nothing to compute.
        var ohne = ProjektDatenquelle.FlotteRechnen(5, eingaben, null, default);
        Assert.Equal((false, Resource.FLOTTE_MSG_PROJEKT_UNVOLLSTAENDIG), (ohne.Erfolg, ohne.Meldung));

        // The load is the sum of the project's series per hour; the price that of its carrier.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 5, 'Halle'), (2, 5, 'Büro'), (3, 6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES "
            + "(1, 0, 10), (1, 1, 40), (1, 2, 10), (2, 0, 5), (2, 1, 20), (2, 2, 5), (3, 1, 1000)");
        var jahr = Assert.Single(ProjektDatenquelle.Projektjahre(5, eingaben.Auslegung));
        Assert.Equal(new[] { 15.0, 60.0, 15.0 }, jahr.LastKw);
        Assert.Equal(0.3, jahr.BezugspreisEuroProKWh[1]);
        Assert.Equal(Resource.FLOTTE_MSG_KEINE_EINHEITEN, ProjektDatenquelle.FlotteRechnen(5, eingaben, null, default).Meldung);

        eingaben.Auslegung.Flotte!.Einheiten.Add(new FlottenEinheit { Id = "E1", KapazitaetKWh = 100, LadeleistungKw = 50, EntladeleistungKw = 50, SocStart = 0.9 });
        eingaben.Auslegung.Flotte.Optionen.Betriebsziel = FlottenBetriebsziel.Peakshaving;
        eingaben.Auslegung.Flotte.Optionen.WirtschaftlicherPeakZielwertKw = 30;
        var mit = ProjektDatenquelle.FlotteRechnen(5, eingaben, null, default);
        Assert.True(mit.Erfolg, mit.Meldung);
        Assert.Equal((60.0, 100.0), (mit.Studie!.Referenz.Rechnung.PeakKw, mit.Konfiguration.Tarif.LeistungspreisEuroProKw));
        Assert.True(mit.Studie.Variante.Rechnung.PeakKw < 60);

        // A cancelled size search reports as cancelled.
        eingaben.Auslegung.FlottenGroessenOptimieren = true;
        using var abbruch = new CancellationTokenSource();
        abbruch.Cancel();
        Assert.True(ProjektDatenquelle.FlotteRechnen(5, eingaben, null, abbruch.Token).Abgebrochen);
    }
}
