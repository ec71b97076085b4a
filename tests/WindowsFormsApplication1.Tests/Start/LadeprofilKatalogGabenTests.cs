using Bunit;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Ladeprofil im Stromverbraucherkatalog des Menüs auf einer neuen Datenbank: „Anlegen“ öffnet den
/// Ladeprofildialog im Katalog, Speichern legt Kopf, Profil und Standzeiten an (Tage wie gespeichert ab
/// Montag = 1, auch der Sonntag), der Satz erscheint mit „Bearbeiten“ und öffnet mit seinen Werten;
/// die Vorschau rechnet beide Ankünfte (von Hand: 1 Fahrzeug × 50 km × 18 kWh/100 km = 9 kWh je
/// Ankunft, je Woche 18 kWh). „Duplizieren“ legt eine eigene Kopie mit dem Ladeprofil des Satzes an.
/// </summary>
[Collection("Datenbank")]
public class LadeprofilKatalogGabenTests
{
    [Fact]
    public void Anlegen_im_Katalog_speichert_das_Profil_mit_Sonntag_und_Bearbeiten_oeffnet_es_wieder()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfAdminDialog>(ctx, new ProjektDatenquelle().MenueansichtGaben("Form_Stromverbraucher_Admin"));

        dialog.FindAll("button").Single(b => b.TextContent.Trim() == Resource.LAD_KNOPF_ANLEGEN).Click();
        var lade = dialog.FindComponent<LadeprofilDialog>().Instance;
        LadeprofilSatz satz = lade.Satz.Kopie();
        Assert.True(satz.Katalog);
        satz.Bezeichnung = "Flotte Hof";
        satz.SofortProzent = 20;
        satz.QuellePv = true;
        satz.Standzeiten.Add(new StandzeitZeile { AnkunftTag = 1, AnkunftMinute = 1080, AbfahrtTag = 2, AbfahrtMinute = 420, FahrstreckeKm = 50 });
        satz.Standzeiten.Add(new StandzeitZeile { AnkunftTag = 7, AnkunftMinute = 600, AbfahrtTag = 7, AbfahrtMinute = 900, FahrstreckeKm = 50 });
        Assert.DoesNotContain(lade.Pruefen(satz), b => b.Art == Ladebefundart.Fehler);
        LadeVorschau vorschau = lade.Vorschau(satz);
        Assert.Equal(2, vorschau.AnkuenfteJeWoche);
        Assert.Equal(18, vorschau.FahrenergieJeWocheKwh, 6);

        Ladespeicherdaten gespeichert = lade.Speichern(satz);
        Assert.True(gespeichert.Ok);
        Assert.Equal(7L, DataRepository.ExecuteScalar("SELECT MAX(\"Ankunft_Tag\") FROM \"Tab_Ladestandzeit_STAMM\""));

        // Der Katalog kennt den Satz als Ladeprofil; Bearbeiten öffnet ihn mit seinen Werten.
        Assert.True(dialog.Instance.IstLadeprofil!("Flotte Hof"));
        var gaben = dialog.Instance.LadeprofilGaben!("Flotte Hof")!;
        LadeprofilSatz wieder = ((Func<int, LadeprofilSatz>)gaben["Oeffnen"])((int)gaben["IdStromverbraucher"]);
        Assert.Equal("Flotte Hof", wieder.Bezeichnung);
        Assert.Equal(20, wieder.SofortProzent);
        Assert.Equal(new[] { 1, 7 }, wieder.Standzeiten.Select(z => z.AnkunftTag));
        Assert.Equal(gespeichert.IdStromverbraucher, wieder.IdStromverbraucher);
    }

    [Fact]
    public void Duplizieren_legt_den_Stromverbraucher_unter_neuem_Namen_mit_seinem_Ladeprofil_an()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Eine der ausgelieferten Ladevorlagen (Schritt 385) mit ihren Standzeiten.
        var (quelle, name, modell) = LadeprofilCtrl.Katalogvorlagen().First(v => v.Modell.Standzeiten.Count > 0);
        var gaben = new ProjektDatenquelle().MenueansichtGaben("Form_Stromverbraucher_Admin")!;

        var ergebnis = ((Func<int, string, KatalogSpeicherErgebnis>)gaben["Duplizieren"]!)(quelle, name + " (Kopie)");

        Assert.True(ergebnis.Ok, ergebnis.Meldung);
        int kopie = LadeprofilCtrl.KatalogId(name + " (Kopie)");
        Assert.NotEqual(quelle, kopie);
        Assert.False(LadeprofilCtrl.IstAusgeliefert(kopie));
        Assert.True(((Func<string, bool>)gaben["IstLadeprofil"]!)(name + " (Kopie)"));
        LadeprofilModel geladen = LadeprofilCtrl.Laden(kopie, true)!;
        Assert.Equal(modell.Kapazitaet_kWh, geladen.Kapazitaet_kWh);
        Assert.Equal(modell.Standzeiten.Select(z => (z.Ankunft_Tag, z.Fahrstrecke_km)), geladen.Standzeiten.Select(z => (z.Ankunft_Tag, z.Fahrstrecke_km)));
    }
}

/// <summary>
/// Das Schloss des Stromverbraucherkatalogs: es setzt das Auslieferungskennzeichen des gewählten Satzes,
/// und die Rückfrage nennt den Verbrauchertyp, der im Typkatalog gesperrt bleibt.
/// </summary>
[Collection("Datenbank")]
public class BedarfskatalogSchlossGabenTests
{
    [Fact]
    public void Schloss_sperrt_den_Satz_und_nennt_den_gesperrten_Typ()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbrauchertyp_STAMM\" (\"Bezeichner\", \"ReadOnly\") VALUES ('Bürobetrieb', 1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher_STAMM\" (\"Bezeichner\", \"Typ\", \"ReadOnly\") VALUES ('Pumpe', 'Bürobetrieb', 0)");
        var gaben = new ProjektDatenquelle().MenueansichtGaben("Form_Stromverbraucher_Admin")!;
        Assert.True(((Func<string, bool>)gaben["TypGesperrt"]!)("Bürobetrieb"));
        var zeile = ((Func<IReadOnlyList<Katalogfilterzeile>>)gaben["Katalogzeilen"]!)().Single(z => z.Bezeichner == "Pumpe");
        Assert.True(((EPOS.UI.Bausteine.Schlossweg)gaben["Schloss"]!).Schreiben(new[] { zeile }, true).Geschrieben);
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Stromverbraucher_STAMM\" WHERE \"Bezeichner\" = 'Pumpe'"));
    }
}
