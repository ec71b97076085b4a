using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;
using EPOS.UI.Standards;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Zulässigkeitszeile des Kältemittels in den Anlagenfeldern einer Wärmepumpe (Assistent,
/// Seite 7): das Urteil über die Anlage der Projektkopie, ohne Inbetriebnahmejahr dessen Fehlen, ohne
/// Kältemittel dessen Fehlen.
/// </summary>
[Collection("Datenbank")]
public class WaermepumpeZulaessigkeitGabenTests
{
    [Fact]
    public void Anlagenzeile_nennt_die_Zulaessigkeit_ihres_Kaeltemittels()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Nennleistung\", \"Kaeltemittel\") VALUES (4, 7, 'Sole 12', 12, 'R290'), (5, 7, 'Alt 10', 10, NULL)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Halle', 4), (7, 1, 'WP Alt', 5)");
        var seite = ((Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!)(7);
        var zeilen = (List<WaermepumpeAnlageDaten>)seite["Zeilen"];
        var halle = zeilen.Single(z => z.IdWp == 4);
        Assert.Equal(Resource.KM_ZUL_OHNE_JAHR, halle.ZulaessigkeitRechnen!(halle.Kaeltemittel));

        Sql("UPDATE \"Tab_Projekt\" SET \"Inbetriebnahmejahr\" = 2026 WHERE \"ID\" = 7");
        string zeile = halle.ZulaessigkeitRechnen(halle.Kaeltemittel)!;
        Assert.DoesNotContain(zeile, new[] { Resource.KM_ZUL_OHNE_JAHR, Resource.KM_ZUL_OHNE_KAELTEMITTEL, Resource.KM_ZUL_NICHT_GEPRUEFT });
        // Eine Wärmepumpe ohne Kältemittel sagt es, statt ungeprüft zu bleiben.
        var alt = zeilen.Single(z => z.IdWp == 5);
        Assert.Equal(Resource.KM_ZUL_OHNE_KAELTEMITTEL, alt.ZulaessigkeitRechnen!(alt.Kaeltemittel));
    }

    /// <summary>
    /// Die Konfiguration der Anlage bietet den Kältemittelkatalog mit dem Kältemittel der Projektkopie gewählt; die
    /// Zulässigkeitszeile nennt das gewählte, und eine andere Wahl schreibt das Speichern in die Kopie.
    /// </summary>
    [Fact]
    public void Die_Konfiguration_der_Anlage_bietet_die_Kaeltemittel_mit_dem_der_Kopie_gewaehlt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"Inbetriebnahmejahr\", \"ID_Klimaregion\") VALUES (7, 'Haus Ost', 2027, 3)");
        Sql("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (3, 7, 3, 'Potsdam')");
        Sql("INSERT INTO \"Tab_WP\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Typ\", \"Bauart\", \"Nennleistung\", \"Kaeltemittel\") VALUES (4, 7, 'WP Gamma', 'Luft-Wasser', 'Monoblock', 10, 'R290')");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_WP\") VALUES (7, 1, 'WP Gamma', 4)");
        var gaben = new ProjektDatenquelle().AssistentGaben(1, 7)!;
        var z = ((List<WaermepumpeAnlageDaten>)((Func<int, IReadOnlyDictionary<string, object>>)gaben["SeiteGaben"]!)(7)["Zeilen"]).Single();
        Assert.Equal("R290", z.Kaeltemittel);
        Assert.Contains(z.Kaeltemittelliste, e => e.Code == "R410A");
        Assert.Equal(string.Format(Resource.KM_ZUL_ZULAESSIG, "R290", "2027"), z.ZulaessigkeitRechnen!(z.Kaeltemittel));

        // Die Zeile urteilt über die Wahl der Maske, nicht über den gespeicherten Stand.
        WaermepumpeKonfiguration.SchnellwahlAnwenden(z, null);
        Assert.Equal(Resource.KM_ZUL_OHNE_KAELTEMITTEL, z.ZulaessigkeitRechnen(z.Kaeltemittel));
        WaermepumpeKonfiguration.SchnellwahlAnwenden(z, "R410A");
        Assert.Null(((Func<(string, string)?>)gaben["Speichern"]!)());
        Assert.Equal("R410A", DataRepository.ExecuteScalar("SELECT \"Kaeltemittel\" FROM \"Tab_WP\" WHERE \"ID\" = 4"));
    }

    [Fact]
    public void Das_Kaeltemittel_des_Katalogsatzes_wird_gewaehlt_gespeichert_und_in_der_Anlagenzeile_genannt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var stamm = new ProjektDatenquelle().WaermepumpeStammGaben()!;
        var speichern = (Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)stamm[nameof(WaermepumpeStammDialog.Speichern)]!;
        var satz = (Func<int, WaermepumpeStammDaten>)stamm[nameof(WaermepumpeStammDialog.Satz)]!;
        var wp = new WaermepumpeStammDaten { Name = "LW 8", Typ = "Luft-Wasser", Nennleistung = 8 };
        Assert.True(speichern(wp, true).Ok);

        // Das Blatt bietet den Kältemittelkatalog und die Bauart an; die Wahl geht mit dem Satz und kommt zurück.
        WaermepumpeStammDaten blatt = satz(wp.Id);
        blatt.Kaeltemittel = blatt.Kaeltemittelliste.Single(e => e.Code == "R290").Code;
        blatt.Bauart = WaermepumpeStammFelder.BAUARTEN[0];
        Assert.True(speichern(blatt, false).Ok);
        Assert.Equal(("R290", "Monoblock"), (satz(wp.Id).Kaeltemittel, satz(wp.Id).Bauart));

        // Der Projektkopf des Assistenten trägt das Inbetriebnahmejahr und zeigt es wieder.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        var neu = new ProjektDatenquelle().AssistentGaben(0, 0)!;
        var kopf = (ProjektKopfDaten)((Func<int, IReadOnlyDictionary<string, object>>)neu["SeiteGaben"]!)(1)["Daten"];
        (kopf.Name, kopf.IdKlimaregion, kopf.Inbetriebnahmejahr) = ("Schule Nord", 3, 2027);
        Assert.Null(((Func<(string, string)?>)neu["Speichern"]!)());
        int projekt = new ProjektDatenquelle().Projekte().Single().Id;
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, projekt)!["SeiteGaben"]!;
        Assert.Equal(2027, ((ProjektKopfDaten)seiteGaben(1)["Daten"]).Inbetriebnahmejahr);

        // Die Zeile der Anlage nennt das Kältemittel.
        ((Action<int, bool>)seiteGaben(0)["Geschaltet"])(7, true);
        var z = ((Func<string, WaermepumpeAnlageDaten?>)seiteGaben(7)["Anlegen"])("LW 8")!;
        ((Action<WaermepumpeAnlageDaten>)seiteGaben(7)["Uebernehmen"])(z);
        int anlage = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" = ?", new DbParam("?", z.IdWp)));
        KaeltemittelErzeugerpruefung p = KaeltemittelProjektpruefung.PruefenAnlage(projekt, anlage);
        Assert.Equal(("R290", KaeltemittelErgebnisklasse.Zulaessig), (p.Code, p.Ergebnis.Klasse));
        Assert.Equal(string.Format(Resource.KM_ZUL_ZULAESSIG, "R290", "2027"), z.ZulaessigkeitRechnen!(z.Kaeltemittel));
    }

    /// <summary>
    /// „Neu“ im leeren Wärmepumpenkatalog (Stammdaten aus dem Menü) bietet die Kältemittel des Katalogs an.
    /// Bisher nahm das neue Blatt nur die Liste eines vorher geladenen Satzes; ohne ihn blieb nur „kein Kältemittel“.
    /// </summary>
    [Fact]
    public void Neu_im_leeren_Katalog_bietet_die_Kaeltemittel_an()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        Assert.Equal(0, Convert.ToInt32(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WP_STAMM\"")));
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var blatt = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermepumpeStammDialog>(ctx, new ProjektDatenquelle().WaermepumpeStammGaben());
        blatt.FindAll("button.epos-knopf").Single(k => k.TextContent == blatt.Instance.BtnNeuText).Click();
        var wahl = blatt.FindComponents<Auswahlfeld>().Single(f => f.Instance.Bezeichnung == Resource.WPS_LBL_KAELTEMITTEL);
        Assert.Contains(wahl.Instance.Eintraege, e => e.Item2.Contains("R290"));
    }
}
