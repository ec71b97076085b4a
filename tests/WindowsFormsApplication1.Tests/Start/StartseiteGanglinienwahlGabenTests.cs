/*
 * Renders the application root on a fresh migrated database where project 7 owns one PV series and
 * one solar-thermal series, and drives the profile-or-series radio choice on the start page tiles.
 * The open project is installed in the shared static Dienste.Projekt slot. The previous value is
 * put back in finally, so later tests in the Datenbank collection are unaffected. Value 0 keeps
 * the start page with no dialog. Value 1 opens the matching series dialog, whose rows must be
 * exactly that project's one series.
 */
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Solarthermie;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using EPOS.UI.Seiten.Start;
using EPOS.UI.Standards;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wahl „Profil oder Ganglinie“ an der Solarthermie- und der Photovoltaik-Kachel der Startseite
/// (Wurzel mit der Projektquelle des Programms auf neuer Datenbank): „Ganglinie“ öffnet den Dialog
/// der Ganglinien mit denen des offenen Projekts, „Profil“ bleibt auf der Startseite.
/// </summary>
[Collection("Datenbank")]
public class StartseiteGanglinienwahlGabenTests
{
    [Fact]
    public void Ganglinie_oeffnet_die_Ganglinien_des_Projekts_Profil_bleibt_auf_der_Startseite()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Halle')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PvGanglinie\" (\"ID_Projekt\", \"Bezeichner\", \"Zeitinterval\") VALUES (7, 'Dach Süd', 60)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solarganglinie\" (\"ID_Projekt\", \"Bezeichner\", \"Zeitinterval\") VALUES (7, 'Kollektor West', 60)");
        // Dienste.Projekt is static and shared across tests, so the old value is kept here and
        // restored in the finally block.
        var vorher = Dienste.Projekt;
        var kontext = new ProjektKontextCtrl();
        // Uebernehmen must succeed before the context is installed; it fails the test early if
        // project 7 is not usable.
        Assert.True(kontext.Uebernehmen(7, "Halle"));
        Dienste.Projekt = kontext;
        try
        {
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            // The root takes its data from the program's own project source, so the dialogs below
            // read the series inserted above.
            ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
            var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "STARTSEITE").Add(w => w.Zustand, new SeitenZustand()));
            // Finds the radio input with the given value inside the fieldset labelled by the tile
            // key and raises a change to checked.
            void Waehlen(string kachel, string wert) => wurzel.Find($"fieldset[aria-label={kachel}] input[value=\"{wert}\"]").Change(true);

            // Opening the generator mask from the start page brings up the tiles with their choice
            // fieldsets; the wait covers a render that finishes after the call.
            wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("STARTSEITE", "ERZEUGER"));
            wurzel.WaitForAssertion(() => wurzel.Find("fieldset[aria-label=START_K_PV_T]"));
            // Profile choice on the solar tile: the start page stays and no solar series dialog is
            // created.
            Waehlen("START_K_SOLAR_T", "0");
            Assert.NotNull(wurzel.FindComponent<Startseite>());
            Assert.Empty(wurzel.FindComponents<SolarganglinieDialog>());

            Waehlen("START_K_PV_T", "1");
            wurzel.WaitForAssertion(() => wurzel.FindComponent<PvGanglinieDialog>());
            // Exactly one row, the PV series of project 7, proves the dialog was filled from the
            // open project.
            Assert.Equal("Dach Süd", Assert.Single(wurzel.FindComponent<PvGanglinieDialog>().Instance.Zeilen).Bezeichner);

            // The PV dialog has replaced the start page, so the mask is opened again before
            // choosing on the solar tile.
            wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("STARTSEITE", "ERZEUGER"));
            wurzel.WaitForAssertion(() => wurzel.Find("fieldset[aria-label=START_K_SOLAR_T]"));
            Waehlen("START_K_SOLAR_T", "1");
            wurzel.WaitForAssertion(() => wurzel.FindComponent<SolarganglinieDialog>());
            Assert.Equal("Kollektor West", Assert.Single(wurzel.FindComponent<SolarganglinieDialog>().Instance.Zeilen).Bezeichner);
        }
        finally
        {
            // Restored even when an assertion above throws.
            Dienste.Projekt = vorher;
        }
    }
}
