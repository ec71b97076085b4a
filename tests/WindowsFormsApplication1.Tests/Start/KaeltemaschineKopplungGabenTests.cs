using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Kopplung der Kältemaschinen-Anlage aus der Projektquelle (Teil kaeltemaschinenkopplung): eine R744-Maschine aus
/// dem Katalog im Projekt, die Wärmerückgewinnung mit Vorschau und Prüfung in der Maske, Speichern
/// der Kopplung mit ihren Zielen und das Abweisen unvollständiger Ziele.
/// </summary>
[Collection("Datenbank")]
public class KaeltemaschineKopplungGabenTests
{
    private static double Skalar(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    [Fact]
    public void R744_Anlage_zeigt_die_Vorschau_ueber_der_Senke_und_speichert_Kopplung_und_Ziele()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Markthalle')");
        var stamm = KaeltemaschineStammCtrl.Speichern(new KaeltemaschineModel
        {
            Bezeichner = "CO2 60", Nennkaelteleistung_kW = 60, Nenn_EER = 3.0, Rueckkuehlart = "LUFT", Kaeltemittel = "R744",
            R744 = new KaeltemaschineR744Model { Kreisprozess_Weg = "R744" },
        });
        Assert.True(stamm.Ok, stamm.Meldung);
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        int id = ((Func<int, string, int>)gaben["Anlegen"]!)(stamm.Id, "Kälte Halle");
        var anlagen = (Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)gaben["Anlagen"]!;
        KopplungGaben kg = ((Func<KopplungGaben>)gaben["Kopplung"]!)();
        KaeltemaschineAnlageDaten d = anlagen().Single();
        Assert.True(d.KreisprozessR744);
        Assert.Null(kg.WrgPruefen!(d));

        // Without a heat target there is no sink and so no table, only the message.
        KopplungWrgVorschau ohne = kg.WrgVorschau!(d);
        Assert.Equal((0, Resource.KMK_WRG_VORSCHAU_OHNE_SENKE), (ohne.Zeilen.Count, ohne.Meldung));

        // With the heating circuit and 45 °C at the condenser the sink runs 45/40 °C.
        d.KopplungAktiv = true;
        KopplungszielWahl.WaermeSetzen(d, KopplungszielWahl.HEIZKREIS_HEIZUNG);
        KopplungszielWahl.KaelteSetzen(d, KopplungszielWahl.RAUMKUEHLUNG);
        d.KopplungKondVorlaufMax = 45;
        d.KopplungGrenzleistungszahl = 2.5;
        KopplungWrgVorschau mit = kg.WrgVorschau!(d);
        R744WrgVorschau kern = KaeltemaschineWrgDialogrechnung.Vorschau(KaeltemaschineCtrl.Laden(d.GeraetId!.Value), null, 40, 45, 2.5, null, null, null);
        Assert.Equal(new double[] { 10, 20, 30 }, mit.Zeilen.Select(z => z.LufteintrittC));
        Assert.Equal(kern.Zeilen.Select(z => z.WaermeJeKwhKaelte), mit.Zeilen.Select(z => z.WaermeJeKwhKaelte));
        Assert.Contains(mit.Zeilen, z => z.WaermeJeKwhKaelte > 0);

        // Saving writes the coupling columns and the two target rows; they come back with the plant.
        var speichern = (Func<KaeltemaschineAnlageDaten, string>)gaben["Speichern"]!;
        Assert.Null(speichern(d));
        Assert.Equal((1.0, 45.0, 2.5, 2.0), (Skalar("SELECT \"Kopplung_Aktiv\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + id),
            Skalar("SELECT \"Kopplung_Kond_Vorlauf_Max\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + id),
            Skalar("SELECT \"Kopplung_Grenzleistungszahl\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + id),
            Skalar("SELECT COUNT(*) FROM \"Z_AnlageSenke\" WHERE \"ID_Anlage\" = " + id)));
        KaeltemaschineAnlageDaten gelesen = anlagen().Single();
        Assert.Equal(("Heizkreis", "Heizung", "Raumkuehlung"), (gelesen.KopplungWaermeziel, gelesen.KopplungWaermeBedarfsart, gelesen.KopplungKaelteziel));
        Assert.True(gelesen.GleicheKopplung(d));

        // The mask shows the saved coupling with the preview table in its set area.
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var maske = ProjektDatenquelleKatalogGabenTests.Zeigen<KaeltemaschineAnlageDialog>(ctx, gaben);
        maske.Find("tr.epos-zeile--gewaehlt button.epos-zeilenstift").Click();
        Assert.Equal(3, maske.FindAll("[data-feld=\"kopplung-wrg\"] tr.epos-kopplung-wrg-zeile").Count);

        // A heat target without a cold target is refused before anything is written.
        gelesen.KopplungKaelteziel = "";
        gelesen.KopplungKondVorlaufMax = 50;
        Assert.Equal(Resource.KWN_MSG_ZIELE_UNVOLLSTAENDIG, speichern(gelesen));
        Assert.Equal((45.0, 2.0), (Skalar("SELECT \"Kopplung_Kond_Vorlauf_Max\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + id),
            Skalar("SELECT COUNT(*) FROM \"Z_AnlageSenke\" WHERE \"ID_Anlage\" = " + id)));
    }

    [Fact]
    public void Vergleich_des_Katalogs_liest_die_Spalten_des_Satzes_nach_seinem_Geraeteprofil()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var stamm = KaeltemaschineStammCtrl.Speichern(new KaeltemaschineModel
        {
            Bezeichner = "KWS 80", Firma = "Nord", Nennkaelteleistung_kW = 80, Nenn_EER = 3.2, Rueckkuehlart = "WASSER",
        });
        var uebersicht = (Func<int, IReadOnlyList<Parameterwert>>)new ProjektDatenquelle().KaeltemaschineKatalogGaben()!["UebersichtZuId"]!;
        var werte = uebersicht(stamm.Id).ToDictionary(w => w.Eintrag.Spalte, w => w.Wert);
        Assert.Equal(("Nord", 80.ToString(System.Globalization.CultureInfo.CurrentCulture), "WASSER"),
            (werte["Firma"], werte["Nennkaelteleistung_kW"], werte["Rueckkuehlart"]));
        Assert.False(werte.ContainsKey("ID"));
        Assert.Empty(uebersicht(999));
    }
}
