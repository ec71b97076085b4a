/*
 * Renders the application root with bUnit and a fake project source. It checks which view the root
 * shows at start and on request, and how the assistant returns to the view it was opened from. It
 * also checks that a view whose inputs are missing is refused with a notice above the project
 * list, and when the licence banner appears and at which level. Each case registers its services
 * anew through Wurzel before rendering.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Hilfe;
using EPOS.UI.Dialoge.Klimadaten;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Wurzel: welche Ansicht sie zeigt, der Rückweg und die Regel der Lizenzmeldung.</summary>
[Collection("Datenbank")]
public class AppWurzelTests
{
    /// <summary>Eine Quelle mit Klimadaten und Assistent, ohne Projekte.</summary>
    private sealed class Quelle : IProjektQuelle
    {
        /// <summary>
        /// Tests set this to false to withdraw the climate data inputs.
        /// </summary>
        public bool MitKlima { get; set; } = true;
        public IReadOnlyList<ProjektZeile> Projekte() => Array.Empty<ProjektZeile>();
        public IReadOnlyList<(int Id, string Name)> Energietraeger() => Array.Empty<(int, string)>();
        public string? EnergietraegerUebernehmen(int idProjekt, EnergietraegerVarianteErgebnis ergebnis) => null;
        public BhkwDialogDaten? BhkwDaten(int idProjekt) => null;
        public IReadOnlyDictionary<string, object?>? KiAssistentGaben(int idProjekt) => new Dictionary<string, object?>();
        /// <summary>
        /// A null result makes the climate view unavailable. Otherwise, three delegates under fixed
        /// keys each return an empty result.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? KlimadatenGaben() => !MitKlima ? null : new Dictionary<string, object?>
        {
            ["Regionen"] = new Func<Task<IReadOnlyList<Katalogfilterzeile>>>(() => Task.FromResult<IReadOnlyList<Katalogfilterzeile>>(new List<Katalogfilterzeile>())),
            ["Importieren"] = new Func<KlimaImportAuftrag, IProgress<ImportFortschritt>, Task<KlimaImportErgebnis>>((a, f) => Task.FromResult(new KlimaImportErgebnis())),
            ["RegionErmitteln"] = new Func<KlimaImportAuftrag, Task<KlimaVorschauErgebnis>>(a => Task.FromResult(new KlimaVorschauErgebnis())),
        };
    }

    private static IRenderedComponent<AppWurzel> Wurzel(BunitContext ctx, Quelle quelle, string start, LizenzLage? lage = null)
    {
        // Loose mode returns default values for JavaScript calls that were not set up, instead of
        // failing.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddSingleton<IProjektQuelle>(quelle);
        // The start view and licence situation are passed as component parameters.
        return ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, start).Add(w => w.Lizenzlage, lage));
    }

    [Fact]
    public void Ansicht_mit_Gaben_ohne_Gaben_die_Liste_mit_Hinweis_und_der_Rueckweg_vom_Assistenten()
    {
        using var ctx = new BunitContext();
        var quelle = new Quelle();
        var wurzel = Wurzel(ctx, quelle, "KLIMADATEN");
        // The climate start view renders its dialog.
        Assert.Single(wurzel.FindComponents<KlimadatenDialog>());

        // The assistant remembers where it came from; closing it leads back there.
        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("KI_ASSISTENT"));
        wurzel.WaitForAssertion(() => Assert.Single(wurzel.FindComponents<KiChatDialog>()));
        Assert.Empty(wurzel.FindComponents<KlimadatenDialog>());
        // Invoking the Geschlossen callback stands for the user closing the assistant.
        wurzel.InvokeAsync(() => wurzel.FindComponent<KiChatDialog>().Instance.Geschlossen.InvokeAsync());
        wurzel.WaitForAssertion(() => Assert.Single(wurzel.FindComponents<KlimadatenDialog>()));

        // Without a way back the assistant ends on the start view; a view without gaben is refused
        // with its notice above the project list.
        quelle.MitKlima = false;
        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("PROJEKTLISTE"));
        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("KI_ASSISTENT"));
        wurzel.WaitForAssertion(() => Assert.Single(wurzel.FindComponents<KiChatDialog>()));
        wurzel.InvokeAsync(() => wurzel.FindComponent<KiChatDialog>().Instance.Geschlossen.InvokeAsync());
        wurzel.WaitForAssertion(() => Assert.Empty(wurzel.FindComponents<KiChatDialog>()));
        // After the assistant closes, the project list is shown.
        Assert.Single(wurzel.FindComponents<Projektliste>());
        wurzel.InvokeAsync(() => wurzel.Instance.OeffneMaske("KLIMADATEN"));
        Assert.Empty(wurzel.FindComponents<KlimadatenDialog>());
        // The refusal notice appears in the markup, and the project list stays.
        Assert.Contains("Die Klimadaten stehen auf diesem Gerät noch nicht zur Verfügung.", wurzel.Markup);
        Assert.Single(wurzel.FindComponents<Projektliste>());
        // An unknown mask is rejected with false.
        Assert.False(wurzel.Instance.OeffneMaske("UNBEKANNT"));
    }

    [Fact]
    public void Lizenzmeldung_nur_mit_Warnung_hohe_Dringlichkeit_warnt_Lesemodus_bleibt_stehen()
    {
        using (var ctx = new BunitContext())
        {
            // When the first flag is false, no banner is shown, even with high urgency.
            var wurzel = Wurzel(ctx, new Quelle(), "PROJEKTLISTE", new LizenzLage(false, "Läuft ab", LizenzDringlichkeit.Hohe, false));
            Assert.Empty(wurzel.FindComponents<Lizenzbanner>());
        }
        using (var ctx = new BunitContext())
        {
            var banner = Wurzel(ctx, new Quelle(), "PROJEKTLISTE", new LizenzLage(true, "Läuft ab", LizenzDringlichkeit.Hohe, false))
                .FindComponent<Lizenzbanner>().Instance;
            // High urgency shows the text at warning level, with an expiry callback.
            Assert.Equal(("Läuft ab", WarnStufe.Warnung), (banner.Text, banner.Stufe));
            Assert.NotNull(banner.Verfaellt);
        }
        using (var ctx = new BunitContext())
        {
            var banner = Wurzel(ctx, new Quelle(), "PROJEKTLISTE", new LizenzLage(true, "Nur lesen", LizenzDringlichkeit.Normale, true))
                .FindComponent<Lizenzbanner>().Instance;
            // Normal urgency in read-only mode shows a notice with no expiry callback, so the
            // banner stays.
            Assert.Equal(WarnStufe.Hinweis, banner.Stufe);
            Assert.Null(banner.Verfaellt);
        }
    }
}
