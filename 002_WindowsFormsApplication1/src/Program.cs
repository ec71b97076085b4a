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

        public static void Main(string[] args)
        {
            Entwicklermodus.Ermitteln(args);
            SchemaMigration.Oeffnen();
            Dienste.Projekt = new ProjektKontextCtrl();
            var bauer = WebApplication.CreateBuilder(args);
            int port = bauer.Configuration.GetValue(EINSTELLUNG_PORT, 5080);
            bauer.WebHost.UseUrls("http://127.0.0.1:" + port);
            bauer.WebHost.UseStaticWebAssets();
            bauer.Services.AddRazorComponents().AddInteractiveServerComponents();
            bauer.Services.AddSingleton<EPOS.UI.Dienste.IProjektQuelle, ProjektDatenquelle>();
            bauer.Services.AddSingleton<EPOS.UI.Dienste.IHilfeDienst, EPOS.UI.Dienste.KeineHilfe>();

            var programm = bauer.Build();
            programm.UseAntiforgery();
            programm.MapStaticAssets();
            programm.MapRazorComponents<Wirtsseite>().AddInteractiveServerRenderMode();
            programm.Run();
        }
    }
}
