using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Auslegung aus dem Zapfprofildialog auf neuer Datenbank, wie das Programm sie öffnet
/// (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>): eine Zone mit 10 Personen zu 2 kWh je Tag,
/// gezapft zu je einem Viertel um 6, 7, 18 und 19 Uhr. Über den Tag mit 20/24 kW geladen, braucht der
/// Speicher 5 + 10/3 kWh, bei 60/10 °C 8333 Wh / (1,16 · 50) = 143,7 l, also 144 l.
/// Wer nur im Fenster 0–12 Uhr lädt (20/12 kW), hat um 12 Uhr 10 kWh für den Abend vorzuhalten: 173 l.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilAuslegungGabenTests
{
    [Fact]
    public void Auslegung_oeffnet_aus_dem_Zapfprofil_und_uebernimmt_den_Punkt_der_Summenlinie()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwTagesgang_STAMM\" (\"ID\", \"Bezeichner\") VALUES (1, 'Wohnen')");
        foreach (int typ in new[] { 0, 1, 2 })
            foreach (int stunde in new[] { 6, 7, 18, 19 })
                DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_TwwTagesgangAnteil_STAMM\" (\"ID_Tagesgang\", \"Tagtyp\", \"Stunde\", \"Anteil\") VALUES (1, {typ}, {stunde}, 0.25)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"ID_Tagesgang\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.Texte.KnopfAuslegung).Click();
        var auslegung = dialog.FindComponent<ZapfprofilAuslegungDialog>();
        var punkt = auslegung.Instance.AktuellesErgebnis!.Punktgruppe!.Empfehlung;
        Assert.Equal((144.0, 20.0 / 24), (punkt.VolumenL!.Value, punkt.LeistungKw!.Value));

        // Ein Ladefenster von 0 bis 12 Uhr verlangt die doppelte Leistung und einen größeren Speicher.
        var rechnen = (Func<ZapfprofilAuslegungEingabeDaten, ZapfprofilAuslegungDaten>)auslegung.Instance.Rechnen!;
        var fenster = rechnen(new ZapfprofilAuslegungEingabeDaten { LadefensterH = 12, LadefensterBeginnH = 0 }).Punktgruppe!.Empfehlung;
        Assert.Equal((173.0, 20.0 / 12), (fenster.VolumenL!.Value, fenster.LeistungKw!.Value));
        // Eine eigene Ladeleistung, die den Tag im Fenster nicht deckt, gibt keinen Punkt.
        Assert.Null(rechnen(new ZapfprofilAuslegungEingabeDaten { LadeAuto = false, LadeManuellKw = 0.5 }).Punktgruppe);

        // Die Kurzauslegung der Expertenstufe schlägt die Ladeleistung der Gebäudeangaben vor.
        var kurz = ((Func<ZapfprofilEingabeDaten, ZapfprofilAuslegungKurzDaten>)gaben[nameof(ZapfprofilDialog.Auslegungskurz)])(new ZapfprofilEingabeDaten
        {
            Zonen = dialog.Instance.Eingabe.Zonen, Gebaeude = new ZapfprofilGebaeudeDaten { LadefensterH = 12, LadefensterBeginnH = 0 },
        });
        Assert.Equal(20.0 / 12, kurz.Ladeleistung!.Vorschlag!.Value, 9);

        // OK und die Rückfrage zum Stundenprofil: der Punkt steht im Zapfprofil.
        auslegung.FindAll("button").First(b => b.TextContent == auslegung.Instance.OkText).Click();
        auslegung.FindAll("button").First(b => b.TextContent == auslegung.Instance.Texte.Ja).Click();
        Assert.Empty(dialog.FindComponents<ZapfprofilAuslegungDialog>());
        Assert.Equal(144.0, dialog.Instance.Eingabe.Auslegung!.PunktVolumenL);
        Assert.Contains("144 l", dialog.Markup);
    }

    /// <summary>
    /// Ein Bedarfstag aus Zapfregeln: „Dusche“ (10 l/min, 5 min, 40 °C) dreimal von 6 bis 7 und dreimal von 18
    /// bis 19 Uhr, je 150 l · 1,16 · 30 K = 5,22 kWh. Über den Tag geladen (10,44/24 kW) braucht er um 6 Uhr
    /// 2,61 kWh Vorrat und um 7 Uhr fehlen 2,175: 4,785 kWh / 58 Wh/l = 82,5, also 83 l.
    /// Auf neuer Datenbank tragen die ausgelieferten Parameter die Katalogversion der Regel und die Prüfung nach A100
    /// (Ladungsfaktor 0,9, Fühler 0,3, Verzögerung 10 min): ein Erzeuger mit 2 kW lädt ab 6:10 Uhr, der Zapfblock
    /// braucht 5,22 − 2 · 50/60 = 3,553 kWh / (58 · 0,9 · 0,7) = 97,2, also 98 l;
    /// mit 0,4 kW (9,6 kWh am Tag) deckt er den Tag nicht und die Auslegung lehnt ab.
    /// </summary>
    [Fact]
    public void Konstruierter_Bedarfstag_geht_in_die_Auslegung_und_A100_empfiehlt_oder_lehnt_nach_der_Erzeugerleistung_ab()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");
        TwwZapfregelCtrl.Anlegen(new ZapfregelEntwurf("Dusche", "DUSCHE", 10, 5, 40));

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.Texte.KnopfAuslegung).Click();
        var auslegung = dialog.FindComponent<ZapfprofilAuslegungDialog>();
        auslegung.FindAll("button").First(b => b.TextContent == auslegung.Instance.Texte.KnopfKonstruieren).Click();

        // Im Konstruktor: die erste Zeile 6–7 Uhr mit drei Duschen, eine zweite 18–19 Uhr.
        var konstruktor = auslegung.FindComponent<BedarfstagKonstruktor>();
        Assert.Equal("Dusche", konstruktor.Instance.Zeilen[0].Regel);
        konstruktor.FindAll("button").First(b => b.TextContent == auslegung.Instance.Texte.KonstruktorZeileNeu).Click();
        (konstruktor.Instance.Zeilen[0].EndeH, konstruktor.Instance.Zeilen[0].Anzahl) = (7, 3);
        (konstruktor.Instance.Zeilen[1].BeginnH, konstruktor.Instance.Zeilen[1].EndeH, konstruktor.Instance.Zeilen[1].Anzahl) = (18, 19, 3);
        konstruktor.FindAll("button").First(b => b.TextContent == auslegung.Instance.OkText).Click();

        auslegung.WaitForAssertion(() => Assert.Equal(83.0, auslegung.Instance.AktuellesErgebnis!.Punktgruppe!.Empfehlung.VolumenL));
        Assert.Equal(ZapfprofilBedarfstagquelle.Konstruktor, auslegung.Instance.Eingabe.Quelle);

        var rechnen = auslegung.Instance.Rechnen!;
        var a = auslegung.Instance.Eingabe.Kopie();
        a.ErzeugerKw = 2;
        var empfehlung = rechnen(a).Punktgruppe!.Empfehlung;
        Assert.Equal((98.0, 2.0), (empfehlung.VolumenL!.Value, empfehlung.LeistungKw!.Value));
        a.ErzeugerKw = 0.4;
        var abgelehnt = rechnen(a);
        Assert.Null(abgelehnt.Punktgruppe);
        Assert.Contains("LADELEISTUNG_ZU_KLEIN", abgelehnt.Gruppen[0].Empfehlung.Grund);
    }
    /// <summary>
    /// Ohne konstruierten Tag sind die Minuten des Auslegungstags die gleich geteilten Stunden: die Auslegung warnt,
    /// dass die Minutenspitze unterschätzt ist, und nennt die Zone ohne Bezugsmenge, die sie auslässt.
    /// </summary>
    [Fact]
    public void Die_Auslegung_warnt_vor_der_Minutenspitze_aus_geteilten_Stunden_und_nennt_die_Zone_ohne_Bezugsmenge()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2), (5, 'Anbau', 3, NULL, 2)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.Texte.KnopfAuslegung).Click();
        var auslegung = dialog.FindComponent<ZapfprofilAuslegungDialog>();
        Assert.Contains(auslegung.FindComponents<EPOS.UI.Bausteine.Warnbanner>(), w => w.Instance.Text == auslegung.Instance.Texte.BannerSpitzen);
        // Der Hinweis steht unter der Normkarte; die Zone ohne Bezugsmenge ist sein Argument (die Texte sind die Schlüssel).
        var gruppe = auslegung.Instance.AktuellesErgebnis!.Gruppen[0];
        Assert.Equal(new[] { "Haus" }, gruppe.Zonen);
        Assert.Equal(new[] { "Anbau" }, gruppe.ZonenAusserhalb);
        Assert.Contains(auslegung.FindAll("p.epos-leisezeile"), p => p.TextContent.StartsWith(auslegung.Instance.Texte.ZonenAusserhalb));
    }
    /// <summary>
    /// Ein Bedarfstag aus zwei freien Zeilen „Zwei Spitzen“: 6–9 und 18–21 Uhr je 3000 l zu 60 °C über 10 °C Kaltwasser,
    /// je 3000 · 1,16 · 50 / 1000 = 174 kWh. Über den Tag mit 348/24 = 14,5 kW geladen, braucht der Speicher um 6 Uhr
    /// 87 kWh Vorrat und um 9 Uhr fehlen 43,5: 130,5 kWh / 58 Wh/l = 2250 l; die Liste der Einstellungen
    /// „2000; 3500; 5000“ gibt 3500 l, in der Empfehlung wie in der Kachel der Nenninhaltsliste des Vergleichs.
    /// </summary>
    [Fact]
    public void Freie_Zeilen_des_Konstruktors_zaehlen_mit_ihrer_Zapftemperatur_und_die_Liste_rundet_auf_den_Nenninhalt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");
        string vorher = Dienste.Einstellungen.Lies("ZapfNenninhalte", "");
        try
        {
            Dienste.Einstellungen.Schreib("ZapfNenninhalte", "2000; 3500; 5000");
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
            dialog.FindAll("button").First(b => b.TextContent == dialog.Instance.Texte.KnopfAuslegung).Click();
            var auslegung = dialog.FindComponent<ZapfprofilAuslegungDialog>();
            auslegung.FindAll("button").First(b => b.TextContent == auslegung.Instance.Texte.KnopfKonstruieren).Click();
            var konstruktor = auslegung.FindComponent<BedarfstagKonstruktor>();
            konstruktor.FindAll("button").First(b => b.TextContent == auslegung.Instance.Texte.KonstruktorZeileNeu).Click();
            foreach (var (z, beginn) in konstruktor.Instance.Zeilen.Zip(new[] { 6.0, 18.0 }))
                (z.BeginnH, z.EndeH, z.Regel, z.Anzahl, z.VolumenL, z.ZapftemperaturC) = (beginn, beginn + 3, "", null, 3000, 60);
            konstruktor.FindAll("button").First(b => b.TextContent == auslegung.Instance.OkText).Click();

            auslegung.WaitForAssertion(() => Assert.Equal(130.5, auslegung.Instance.AktuellesErgebnis!.Punktgruppe!.Vergleich!.KapazitaetKwh!.Value, 9));
            var gruppe = auslegung.Instance.AktuellesErgebnis!.Gruppen[0];
            Assert.Equal(14.5, gruppe.Empfehlung.LeistungKw!.Value, 9);
            Assert.Equal((3500.0, 3500.0), (gruppe.Empfehlung.NenninhaltL!.Value, gruppe.Vergleich!.NenninhaltL!.Value));
            // Von Hand 2250 l, in Empfehlung und Vergleich, nicht 2251 aus der Gleitkommaspur.
            Assert.Equal((2250.0, 2250.0), (gruppe.Empfehlung.VolumenL!.Value, gruppe.Vergleich.Verfahren[0].VolumenL!.Value));
        }
        finally
        {
            Dienste.Einstellungen.Schreib("ZapfNenninhalte", vorher);
        }
    }
}
