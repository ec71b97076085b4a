using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Hauptfenster, wie die Wirtsseite es trägt, mit den Gaben des Wirts: das Menü nach der
    /// Stufe des Entwicklermodus, die Entwicklermarke mit der Herkunft als Tipp, die Fassung des
    /// Programms, die Lizenzlage, der Weg für die Menüziele ohne eigene Maske (Dokumentation,
    /// Ordner und Werkzeuge der Entwicklung, Entwicklermodus aus, Sprache) und der Seitenzustand. Wechselt der
    /// Entwicklermodus, stellt das Hauptfenster Menü und Marke ohne Neustart um.
    /// </summary>
    /// <remarks>
    /// Die Wirtsseite rendert statisch; Rückrufe lassen sich über die Grenze zur interaktiven
    /// Oberfläche nicht reichen, darum setzt dieser interaktive Rahmen die Gaben.
    /// </remarks>
    public sealed class Wirtsrahmen : ComponentBase, IDisposable
    {
        /// <summary>Die Einstellung der Sprache (<see cref="Sprache.Nummer"/>: 0 deutsch, 1 englisch).</summary>
        public const string EINSTELLUNG_SPRACHE = "Sprache";

        [Inject] private IHilfeDienst Hilfe { get; set; } = default!;

        /// <summary>Der gemeinsame Stand der Seiten dieser Verbindung: das offene Projekt und die Änderungsmeldungen.</summary>
        private readonly SeitenZustand _zustand = new();

        /// <summary>Der Rückruf des Hauptfensters, mit dem es Menü und Marke neu setzt.</summary>
        private Action<IReadOnlyList<Menuepunkt>, string, string>? _freigabe;

        /// <summary>Das Menü der aktuellen Stufe (Anwender; Entwickler mit dem Entwicklermodus).</summary>
        public static IReadOnlyList<Menuepunkt> Eintraege() => Menuetabelle.Sichtbar(Entwicklermodus.Stufe);

        /// <summary>Die Entwicklermarke im Kopf; leer außerhalb des Entwicklermodus.</summary>
        public static string Marke() => Entwicklermodus.Aktiv ? Resource.ENTW_MARKE : "";

        /// <summary>Der Tipp der Marke: woher der Entwicklermodus kommt.</summary>
        public static string MarkeTip() => Entwicklermodus.Aktiv ? Entwicklermodus.QuelleText : "";

        protected override void OnInitialized()
        {
            Entwicklermodus.Gewechselt += FreigabeMelden;
        }

        public void Dispose()
        {
            Entwicklermodus.Gewechselt -= FreigabeMelden;
        }

        private void FreigabeMelden() => _freigabe?.Invoke(Eintraege(), Marke(), MarkeTip());

        protected override void BuildRenderTree(RenderTreeBuilder baum)
        {
            baum.OpenComponent<Hauptfenster>(0);
            baum.AddComponentParameter(1, nameof(Hauptfenster.Eintraege), Eintraege());
            baum.AddComponentParameter(2, nameof(Hauptfenster.FreigabeAnmelden),
                (Action<Action<IReadOnlyList<Menuepunkt>, string, string>>)(rueckruf => _freigabe = rueckruf));
            baum.AddComponentParameter(3, nameof(Hauptfenster.EntwicklerMarke), Marke());
            baum.AddComponentParameter(4, nameof(Hauptfenster.EntwicklerMarkeTip), MarkeTip());
            baum.AddComponentParameter(5, nameof(Hauptfenster.VersionText), Programmfassung.Ermitteln());
            baum.AddComponentParameter(6, nameof(Hauptfenster.Lizenzlage), Lizenzpruefung.Lage());
            baum.AddComponentParameter(7, nameof(Hauptfenster.Weg), (Func<string, string, Task<bool>>)Weg);
            baum.AddComponentParameter(8, nameof(Hauptfenster.Zustand), _zustand);
            baum.CloseComponent();
        }

        /// <summary>
        /// Die Menüziele, die keine Maske öffnen; <c>false</c> für alle anderen, die die Wurzel
        /// öffnet. Der Browser kann keinen Ordner und keine Werkzeuge der WebView öffnen: der Pfad
        /// und der Hinweis auf die Entwicklerwerkzeuge des Browsers kommen als Meldung.
        /// </summary>
        public Task<bool> Weg(string ziel, string argument)
        {
            switch (ziel)
            {
                case "DOKUMENTATION":
                    Hilfe.Oeffnen(WikiHilfe.STARTSEITE);
                    return Task.FromResult(true);
                case "ENTWICKLER_PROTOKOLLORDNER":
                    Dienste.Dialog.Meldung(Diagnosedaten.ProtokollordnerPfad(), Resource.MENU_ENTW_PROTOKOLLORDNER);
                    return Task.FromResult(true);
                case "ENTWICKLER_DATENBANKORDNER":
                    Dienste.Dialog.Meldung(Path.GetDirectoryName(DataRepository.GetDBPath()) ?? "", Resource.MENU_ENTW_DATENBANKORDNER);
                    return Task.FromResult(true);
                case "ENTWICKLER_WEBWERKZEUGE":
                    Dienste.Dialog.Meldung(Resource.ENTW_WEBWERKZEUGE_NICHT, Resource.MENU_ENTW_WEBWERKZEUGE);
                    return Task.FromResult(true);
                case "ENTWICKLERMODUS_AUS":
                    // Gelingt es, meldet Entwicklermodus.Gewechselt den Wechsel an das Hauptfenster.
                    if (!Entwicklermodus.Ausschalten(out string grund))
                    {
                        Dienste.Dialog.Warnung(grund, Resource.MENU_ENTW_AUS);
                    }
                    return Task.FromResult(true);
                case "SPRACHE":
                    Sprache.Nummer = argument == "en" ? 1 : 0;
                    Dienste.Einstellungen.SchreibZahl(EINSTELLUNG_SPRACHE, Sprache.Nummer);
                    return Task.FromResult(true);
                default:
                    return Task.FromResult(false);
            }
        }
    }
}
