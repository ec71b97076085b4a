using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Hilfe;
using EPOS.UI.Dialoge.Lizenz;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Hauptfenster, wie die Wirtsseite es über den <see cref="Wirtsrahmen"/> einhängt, auf neuer
/// Datenbank: das Menü nach der Stufe und sein Wechsel ohne Neustart, die Ansichten der Menüziele aus
/// Hilfe und Entwicklung mit den Gaben der Projektquelle, die Ziele ohne Maske (Meldung, Wiki,
/// Sprache) und die Tastenkürzel.
/// </summary>
[Collection("Datenbank")]
public class WirtsrahmenMenueTests
{
    /// <summary>Hält die Meldungen fest, statt sie anzuzeigen.</summary>
    private sealed class Meldungen : IDialogdienst
    {
        public List<(string Art, string Text, string Titel)> Liste { get; } = new();
        public void Meldung(string text, string titel) => Liste.Add(("Meldung", text, titel));
        public void Warnung(string text, string titel) => Liste.Add(("Warnung", text, titel));
        public void Warten(bool an) { }
    }

    /// <summary>
    /// Neue Datenbank, eigene Einstellungsdatei und Meldungen, der Entwicklermodus aus
    /// <paramref name="argumente"/> und der Einstellung; am Ende alles zurück.
    /// </summary>
    private static void MitWirt(string[] argumente, bool entwicklerEinstellung, Action<BunitContext, IRenderedComponent<Wirtsrahmen>, Meldungen, TestDatenbank> pruefung)
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var (einstellungen, dialog, sprache) = (Dienste.Einstellungen, Dienste.Dialog, Sprache.Nummer);
        var meldungen = new Meldungen();
        try
        {
            Dienste.Einstellungen = new Einstellungsdatei(Path.Combine(db.Ordner, "einstellungen.json"));
            Dienste.Dialog = meldungen;
            if (entwicklerEinstellung) Dienste.Einstellungen.SchreibZahl(Entwicklermodus.SCHLUESSEL, 1);
            Entwicklermodus.Ermitteln(argumente, _ => null);
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddScoped<IHilfeDienst, WikiHilfe>();
            ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
            var wirt = ctx.Render<Wirtsrahmen>();
            pruefung(ctx, wirt, meldungen, db);
        }
        finally
        {
            Dienste.Einstellungen = einstellungen;
            Dienste.Dialog = dialog;
            Sprache.Nummer = sprache;
            Entwicklermodus.Ermitteln(Array.Empty<string>(), _ => null);
        }
    }

    private static void Waehle(IRenderedComponent<Wirtsrahmen> wirt, params string[] namen)
    {
        foreach (var name in namen)
        {
            wirt.WaitForElement("#menue-" + name).Click();
        }
    }

    [Fact]
    public void Menue_nach_Stufe_Marke_Fassung_Lizenzlage_und_Wechsel_des_Entwicklermodus_ohne_Neustart()
    {
        MitWirt(Array.Empty<string>(), entwicklerEinstellung: true, (ctx, wirt, meldungen, db) =>
        {
            // Über die Einstellung im Entwicklermodus: Administration und Entwicklung, die Marke mit der Herkunft.
            Assert.NotNull(wirt.Find("#menue-MENU_ADMINISTRATION"));
            Assert.NotNull(wirt.Find("#menue-MENU_ENTWICKLUNG"));
            Assert.Equal(Entwicklermodus.QuelleText, wirt.Find(".epos-hauptfenster-entwickler").GetAttribute("title"));
            Assert.Equal(Programmfassung.Ermitteln(), wirt.Find(".epos-hauptfenster-version").TextContent);
            Assert.Contains(Lizenzpruefung.Gaben().Statustext, wirt.Find(".epos-lizenzbanner").TextContent);

            // „Entwicklermodus aus“ nimmt Entwicklung und Marke ohne Neustart weg, die Administration bleibt.
            Waehle(wirt, "MENU_ENTWICKLUNG", "MENU_ENTW_AUS");
            wirt.WaitForAssertion(() => Assert.Empty(wirt.FindAll("#menue-MENU_ENTWICKLUNG")));
            Assert.Empty(wirt.FindAll(".epos-hauptfenster-entwickler"));
            Assert.NotNull(wirt.Find("#menue-MENU_ADMINISTRATION"));
            Assert.Equal(0, Dienste.Einstellungen.LiesZahl(Entwicklermodus.SCHLUESSEL, 0));

            // Die Geste des Über-Dialogs schaltet ihn über die Einstellung wieder ein: Menü und Marke kehren zurück.
            Waehle(wirt, "MENU_HELP", "MENU_VERSION");
            var ueber = wirt.WaitForComponent<UeberDialog>();
            ueber.InvokeAsync(() => ueber.Instance.GesteAusgeloest!());
            wirt.WaitForAssertion(() => Assert.NotNull(wirt.Find("#menue-MENU_ENTWICKLUNG")));
            Assert.NotNull(wirt.Find(".epos-hauptfenster-entwickler"));
            Assert.Equal(1, Dienste.Einstellungen.LiesZahl(Entwicklermodus.SCHLUESSEL, 0));

            // Mit dem Startargument bleibt das Menü; dann verweigert „aus“ und nennt den Grund.
            Entwicklermodus.Ermitteln(new[] { Entwicklermodus.STARTARGUMENT }, _ => null);
            wirt.WaitForAssertion(() => Assert.NotNull(wirt.Find("#menue-MENU_ENTWICKLUNG")));
            Waehle(wirt, "MENU_ENTWICKLUNG", "MENU_ENTW_AUS");
            wirt.WaitForAssertion(() => Assert.Contains(meldungen.Liste, m => m.Art == "Warnung" && m.Text == MyResource.Resource.ENTW_AUS_STARTARGUMENT));
            Assert.NotNull(wirt.Find("#menue-MENU_ENTWICKLUNG"));
        });
    }

    [Fact]
    public void Ansichten_der_Menueziele_zeigen_ihre_Gaben_und_die_Lizenz_lehnt_Aktivierung_und_Test_ab()
    {
        MitWirt(new[] { Entwicklermodus.STARTARGUMENT }, entwicklerEinstellung: false, (ctx, wirt, meldungen, db) =>
        {
            // Version: der Über-Dialog mit dem Diagnosetext des Programms.
            Waehle(wirt, "MENU_HELP", "MENU_VERSION");
            var ueber = wirt.WaitForComponent<UeberDialog>().Instance;
            Assert.Contains(DataRepository.GetDBPath(), ueber.Daten!.Diagnosetext);
            Assert.Equal(new Hauptfenster().Produktname, ueber.Daten.Produktname);

            // Lizenzverwaltung: das Statusblatt des Lizenzdialogs; Aktivierung und Testlizenz lehnt der Server ab.
            Waehle(wirt, "MENU_HELP", "MENU_LIZENZ_VERWALTUNG");
            var verwaltung = wirt.WaitForComponent<LizenzVerwaltungDialog>().Instance;
            Assert.False(verwaltung.Lage.HatToken);
            Assert.Equal((false, MyResource.Resource.LIZN_SERVER_NICHT_ERREICHBAR), verwaltung.Aktivierenweg!("ABC-123", "a@b.de").Result);
            Assert.False(verwaltung.Trialweg!("a@b.de").Result.ok);
            Assert.False(verwaltung.Auffrischen!().Result.HatToken);

            // Diagnose: eine Textanzeige; Schließen führt zur Startansicht zurück.
            Waehle(wirt, "MENU_ENTWICKLUNG", "MENU_ENTW_DIAGNOSE");
            wirt.WaitForAssertion(() => Assert.Contains(DataRepository.GetDBPath(), wirt.FindComponent<TextAnzeige>().Instance.Inhalt));
            wirt.Find(".epos-textanzeige-fuss button").Click();
            wirt.WaitForAssertion(() => Assert.Empty(wirt.FindComponents<TextAnzeige>()));

            // Auslieferungssperren: die sperrbaren Bereiche; Speichern schreibt die Sperrdatei.
            string vorher = Auslieferungssperren.Testpfad;
            try
            {
                Auslieferungssperren.Testpfad = Path.Combine(db.Ordner, Auslieferungssperren.DATEINAME);
                Waehle(wirt, "MENU_ENTWICKLUNG", "MENU_ENTW_AUSLIEFERUNG");
                var sperren = wirt.WaitForComponent<AuslieferungssperrenDialog>().Instance;
                Assert.Equal(Entwicklerbereiche.Sperrbare.Select(b => b.Schluessel), sperren.Daten!.Zeilen.Select(z => z.Schluessel));
                Assert.True(sperren.Daten.Speicherbar);
                Assert.Equal("", sperren.Speichern!(new[] { Entwicklerbereiche.PROJEKTDATEI_IOS }));
                Assert.Equal(new[] { Entwicklerbereiche.PROJEKTDATEI_IOS }, Auslieferungssperren.GesperrteSchluessel());
            }
            finally { Auslieferungssperren.Testpfad = vorher; }
        });
    }

    [Fact]
    public void Ziele_ohne_Maske_melden_den_Ordner_oeffnen_das_Wiki_setzen_die_Sprache_und_Tastenkuerzel_waehlen()
    {
        MitWirt(new[] { Entwicklermodus.STARTARGUMENT }, entwicklerEinstellung: false, (ctx, wirt, meldungen, db) =>
        {
            Dienste.Einstellungen.Schreib(WikiHilfe.EINSTELLUNG, "https://wiki.beispiel.test/");

            // Der Datenbankordner kommt als Meldung; der Browser öffnet keinen Ordner.
            Waehle(wirt, "MENU_ENTWICKLUNG", "MENU_ENTW_DATENBANKORDNER");
            Assert.Contains(meldungen.Liste, m => m.Art == "Meldung" && m.Text == db.Ordner);

            // Dokumentation öffnet das Wiki der Einstellung, die Info-Schaltfläche die Seite ihres Dialogs.
            Waehle(wirt, "MENU_HELP", "MENU_DOKUMENTATION");
            wirt.Find(".epos-hauptfenster-rechts .epos-infoknopf").Click();
            var adressen = ctx.JSInterop.Invocations["open"].Select(a => a.Arguments[0]).ToList();
            Assert.Equal(new object?[] { "https://wiki.beispiel.test/", "https://wiki.beispiel.test/wiki/Programm_Dokumentation/Hauptfenster" }, adressen);

            // Englisch setzt die Sprache und schreibt sie in die Einstellungen.
            Waehle(wirt, "MENU_SPRACHE", "MENU_ENGLISCH");
            Assert.True(Sprache.Englisch);
            Assert.Equal(1, Dienste.Einstellungen.LiesZahl(Wirtsrahmen.EINSTELLUNG_SPRACHE, 0));

            // Strg+O wählt „Projekt öffnen“ (die Projektliste), F1 die Dokumentation.
            wirt.Find(".epos-hauptfenster").KeyDown(new Microsoft.AspNetCore.Components.Web.KeyboardEventArgs { Key = "o", CtrlKey = true });
            wirt.WaitForAssertion(() => Assert.Single(wirt.FindComponents<Projektliste>()));
            wirt.Find(".epos-hauptfenster").KeyDown(new Microsoft.AspNetCore.Components.Web.KeyboardEventArgs { Key = "F1" });
            Assert.Equal(3, ctx.JSInterop.Invocations["open"].Count);
        });
    }
}
