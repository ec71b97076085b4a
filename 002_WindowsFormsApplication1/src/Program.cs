using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Start des Programms.  Die Oberfläche lief früher in einem Fenster mit eingebetteter
    /// WebView; an dessen Stelle tritt hier der eigene Server von ASP.NET Core, der die
    /// Razor-Oberfläche interaktiv auf dem Server ausführt und nur auf 127.0.0.1 lauscht.
    /// </summary>
    public static class Program
    {
        /// <summary>Einstellung (appsettings.json, Umgebung oder Startargument `--Port`) für den Port.</summary>
        public const string EINSTELLUNG_PORT = "Port";

        /// <summary>Die Kultur des ganzen Programms: die Oberfläche ist deutsch, Zahlen und Daten gelten deutsch („2,3“).</summary>
        public static readonly System.Globalization.CultureInfo KULTUR = System.Globalization.CultureInfo.GetCultureInfo("de-DE");

        public static void Main(string[] args)
        {
            // Gleich welche Kultur die Maschine hat: jeder Faden des Programms rechnet und zeigt in KULTUR.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = KULTUR;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = KULTUR;
            System.Globalization.CultureInfo.CurrentCulture = KULTUR;
            System.Globalization.CultureInfo.CurrentUICulture = KULTUR;
            Entwicklermodus.Ermitteln(args);
            Sprache.Nummer = Dienste.Einstellungen.LiesZahl(Wirtsrahmen.EINSTELLUNG_SPRACHE, 0);
            EinstellungenCtrl.DiagrammfarbenAnwenden();
            ProjektDatenquelle.FarbwahlAnmelden();
            SchemaMigration.Oeffnen();
            Dienste.Projekt = new ProjektKontextCtrl();
            var seitendialoge = new EPOS.UI.Dienste.Seitendialogdienst();
            Dienste.Datei = seitendialoge;
            Dienste.Dialog = seitendialoge;
            var bauer = WebApplication.CreateBuilder(args);
            int port = bauer.Configuration.GetValue(EINSTELLUNG_PORT, 5080);
            bauer.WebHost.UseUrls("http://127.0.0.1:" + port);
            bauer.WebHost.UseStaticWebAssets();
            bauer.Services.AddRazorComponents().AddInteractiveServerComponents();
            bauer.Services.AddSingleton<EPOS.UI.Dienste.IProjektQuelle, ProjektDatenquelle>();
            bauer.Services.AddScoped<EPOS.UI.Dienste.IHilfeDienst, EPOS.UI.Dienste.WikiHilfe>();
            bauer.Services.AddScoped<EPOS.UI.Dienste.IZwischenablage, EPOS.UI.Dienste.Browserzwischenablage>();
            bauer.Services.AddSingleton(_ => ProjektDatenquelle.BauteileditorWirt());

            var programm = bauer.Build();
            programm.UseAntiforgery();
            programm.MapStaticAssets();
            programm.MapRazorComponents<Wirtsseite>().AddInteractiveServerRenderMode();
            programm.Run();
        }
    }
}
