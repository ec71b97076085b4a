using System.IO;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Pufferspeicher;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Auslegungsseiten aus der Projektquelle: die Seite wird wie in der Wurzel aus genau
/// ihren Gaben gebaut und zeigt die Daten des Projekts aus der Datenbank.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleAuslegungGabenTests
{
    [Fact]
    public void Pufferauslegung_zeigt_die_Puffer_des_Projekts_und_oeffnet_sie_mit_ihren_Daten()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Nutzung_Heizung\", \"Verwendung\") VALUES "
            + "(1, 5, 'Puffer Heizung', 800, 55, 1, NULL), (2, 5, 'Kältespeicher', 500, NULL, NULL, 'Kaelte'), (3, 6, 'Fremder Puffer', 300, NULL, 1, NULL)");
        var quelle = new ProjektDatenquelle();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();

        Assert.Null(quelle.PufferAuslegungGaben(0));
        var seite = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferAuslegungAnsicht>(ctx, quelle.PufferAuslegungGaben(5));
        Assert.True(seite.Instance.ZeigtUebersicht);
        Assert.Contains("Puffer Heizung", seite.Markup);
        Assert.DoesNotContain("Fremder Puffer", seite.Markup);
        Assert.Equal(new[] { false, true }, seite.Instance.Uebersicht!.Zeilen.OrderBy(z => z.IdPuffer).Select(z => z.Kaelte));

        // Opening a tank reads its row into the start data; without an id only the project.
        var oeffnen = seite.Instance.UebersichtDienste!.Oeffnen;
        var daten = oeffnen(1).Daten;
        Assert.Equal(("Puffer Heizung", 55.0, true, "Schule Süd"), (daten.PufferBezeichner, daten.VorlaufC, daten.Eingabe.KlasseHeizung, daten.Projektname));
        Assert.Null(oeffnen(null).Daten.IdPuffer);
        Assert.Null(oeffnen(3).Daten.IdPuffer);
    }
    [Fact]
    public async Task Pufferauslegung_rechnet_die_Solarzone_gegen_den_Katalog_und_uebernimmt_in_die_Puffertabelle()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        string parameter = Path.Combine(Dienste.Pfade.Produktdaten, PufferAuslegungParameter.DATEI);
        string? ausgeliefert = File.Exists(parameter) ? File.ReadAllText(parameter) : null;
        File.WriteAllText(parameter, "Deckung.Praxisgrenze_l = 900\nDeckung.Ziel = 0.9\nTakt.Startziel_je_Tag = 3\n");
        try
        {
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd')");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", \"Schwelle_Ein\", \"Schwelle_Aus\", \"Nutzung_Heizung\") VALUES "
                + "(7, 5, 'Solarpuffer', 300, 60, 40, 20, 80, 1), (8, 5, 'Großer Solarpuffer', 300, 60, 40, 20, 80, 1), (9, 5, 'Heizpuffer', 300, 60, 40, 20, 80, 1)");
            // Collectors of 2.5 m²: four load tank 7 (10 m² → K10 500 l), eight load tank 8 (20 m² → 1000 l).
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Kollektortyp\", \"Aperturflaeche\") VALUES (30, 5, 'Flach', 2.5)");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Anzahl\", \"ID_Solar\") VALUES (20, 5, 2, 4, 30), (21, 5, 2, 8, 30)");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"ID_Puffer\") VALUES (20, 7), (21, 8)");
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher_STAMM\" (\"ID\", \"Bezeichner\", \"Speichertyp\", \"Gesamtvolumen\") VALUES "
                + "(1, 'PS 400', 'Pufferspeicher', 400), (2, 'PS 600 Solar', 'Solarspeicher', 600), (3, 'TWS 550', 'Trinkwasserspeicher', 550), (4, 'PS 800', 'Pufferspeicher', 800)");
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher_STAMM\" SET \"Bereitschaftsverluste\" = 3.0 WHERE \"ID\" = 4");
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Bereitschaftsverluste\" = 2.4 WHERE \"ID\" = 7");
            var quelle = new ProjektDatenquelle();
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var ansicht = ProjektDatenquelleKatalogGabenTests.Zeigen<PufferAuslegungAnsicht>(ctx, quelle.PufferAuslegungGaben(5));
            await ansicht.InvokeAsync(() => ansicht.FindComponent<PufferUebersicht>().Instance.Oeffnen.InvokeAsync(7));
            var seite = ansicht.FindComponent<PufferAuslegungSeite>();
            await ansicht.InvokeAsync(seite.Instance.NeuRechnen);

            // The smallest admitted catalogue tank at or above the sum: the solar tank (solar loading), not the
            // drinking-water tank; capacity V·c·ΔT, usable share s_aus − s_ein, loss at the class C limit.
            var e = seite.Instance.Ergebnis;
            Assert.Equal((PufferErgebnisZustand.Gerechnet, 500.0, 600.0, "PS 600 Solar", "K10", false, false),
                (e.Zustand, e.SummeL, e.EmpfehlungL, e.Katalogvorschlag, e.Bemessend, e.UeberListenende, e.AnPraxisgrenze));
            Assert.Equal(new[] { 2, 4 }, e.Katalogkandidaten.Select(k => k.Id));
            Assert.Equal((13.92, 0.6), (Math.Round(e.Kennzahlen.KapazitaetKwh, 2), Math.Round(e.Kennzahlen.Nutzanteil, 2)));
            Assert.Equal(Math.Round((16.66 + 8.33 * Math.Pow(600, 0.4)) * 24 / 1000, 4), Math.Round(e.Kennzahlen.VerlustKwhJeTag!.Value, 4));

            // Over the list end the sum stands, marked, and here at the practical limit; without a computable zone an error.
            var dienste = seite.Instance.Dienste;
            var gross = quelle.PufferAuslegungGaben(5)!["UebersichtDienste"] is PufferUebersichtDienste u ? u.Oeffnen(8) : null;
            var eg = gross!.Dienste.Rechnen!(gross.Daten.Eingabe);
            Assert.Equal((1000.0, true, true, ""), (eg.EmpfehlungL, eg.UeberListenende, eg.AnPraxisgrenze, eg.Katalogvorschlag));
            var heiz = ((PufferUebersichtDienste)quelle.PufferAuslegungGaben(5)!["UebersichtDienste"]!).Oeffnen(9);
            Assert.Equal(PufferErgebnisZustand.Fehler, heiz.Dienste.Rechnen!(heiz.Daten.Eingabe).Zustand);
            Assert.False(heiz.Dienste.Uebernehmen!(heiz.Daten.Eingabe, new PufferUebernahmeDaten(false, "")).Erfolg);

            // Taking over writes the recommendation into the open tank; a new tank takes the chosen catalogue set and its
            // name; a new tank without name or set is refused.
            var eingabe = seite.Instance.Arbeitsstand;
            Assert.True(dienste.Uebernehmen!(eingabe, new PufferUebernahmeDaten(false, "")).Erfolg);
            Assert.Equal(600.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = 7")));
            // The chosen catalogue tank taken into the open tank brings its own loss (3,0 kWh/d), not the old 2,4 kWh/d.
            Assert.True(dienste.Uebernehmen(eingabe, new PufferUebernahmeDaten(false, "", IdStamm: 4)).Erfolg);
            Assert.Equal(3.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Bereitschaftsverluste\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = 7")));
            var neu = dienste.Uebernehmen(eingabe, new PufferUebernahmeDaten(true, "", IdStamm: 4));
            var zeile = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", neu.IdPuffer)).Rows[0];
            Assert.Equal((true, "PS 800", 800.0, "Pufferspeicher", 5L, 4L), (neu.Erfolg, (string)zeile["Bezeichner"], Convert.ToDouble(zeile["Gesamtvolumen"]),
                (string)zeile["Speichertyp"], Convert.ToInt64(zeile["ID_Projekt"]), Convert.ToInt64(zeile["ID_Stamm"])));
            Assert.False(dienste.Uebernehmen(eingabe, new PufferUebernahmeDaten(true, "")).Erfolg);
            // Saving after a new tank targets it; the stored link keeps the catalogue size.
            Assert.Null(dienste.Speichern!(eingabe));
            Assert.Equal((4, 800.0), (Convert.ToInt32(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Pufferspeicher\"")),
                Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", neu.IdPuffer)))));
        }
        finally
        {
            if (ausgeliefert != null) File.WriteAllText(parameter, ausgeliefert);
            else File.Delete(parameter);
        }
    }
}
