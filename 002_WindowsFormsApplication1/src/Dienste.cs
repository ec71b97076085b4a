using System;
using System.IO;
using System.Threading.Tasks;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Dienste des Programms für Kern und Oberfläche: Einstellungen, Pfade, Meldungen,
    /// Dateiwahl, das offene Projekt und die Navigation zwischen den Masken.
    /// </summary>
    public static class Dienste
    {
        private static IEinstellungen _einstellungen;
        private static Pfaddienst _pfade;

        /// <summary>Die Einstellungen; ohne eigene Zuweisung die Einstellungsdatei im Arbeitsordner.</summary>
        public static IEinstellungen Einstellungen
        {
            get { return _einstellungen ??= new Einstellungsdatei(Path.Combine(Directory.GetCurrentDirectory(), Einstellungsdatei.DATEINAME)); }
            set { _einstellungen = value; _pfade = null; }
        }

        /// <summary>Die Ordner des Programms, gelesen aus den Einstellungen.</summary>
        public static Pfaddienst Pfade => _pfade ??= new Pfaddienst(Einstellungen);

        /// <summary>Meldungen an den Anwender.</summary>
        public static IDialogdienst Dialog { get; set; } = new Protokolldialog();

        /// <summary>Die Wahl einer Datei.</summary>
        public static IDateidienst Datei { get; set; } = new OhneDateiwahl();

        /// <summary>Das geöffnete Projekt; <c>null</c>, solange die Oberfläche keines führt.</summary>
        public static IProjektKontext Projekt { get; set; }

        /// <summary>Das Öffnen einer Maske über das Navigationsziel der Oberfläche.</summary>
        public static class Navigation
        {
            /// <summary>
            /// Öffnet die Maske im registrierten Ziel; ohne Oberfläche oder wenn sie die Maske
            /// nicht führt, <c>false</c>.
            /// </summary>
            public static bool OeffneMaske(string maske, params object[] argumente)
            {
                var ziel = EPOS.UI.Dienste.Navigationsziel.Aktuell;
                return ziel != null && ziel.OeffneMaske(maske, argumente ?? Array.Empty<object>());
            }
        }
    }

    /// <summary>Eine Ablage von Einstellungen nach Schlüssel.</summary>
    public interface IEinstellungen
    {
        /// <summary>Der Text unter dem Schlüssel; fehlt er, die Vorgabe.</summary>
        string Lies(string schluessel, string vorgabe = null);

        /// <summary>Setzt den Text unter dem Schlüssel.</summary>
        void Schreib(string schluessel, string wert);

        /// <summary>Die ganze Zahl unter dem Schlüssel; fehlt er oder ist er keine Zahl, die Vorgabe.</summary>
        int LiesZahl(string schluessel, int vorgabe);

        /// <summary>Setzt die ganze Zahl unter dem Schlüssel.</summary>
        void SchreibZahl(string schluessel, int wert);

        /// <summary>Entfernt den Schlüssel.</summary>
        void Loesche(string schluessel);

        /// <summary>Der Text unter dem Schlüssel aus der gerätegebundenen Ablage; fehlt er, <c>null</c>.</summary>
        string LiesMaschine(string schluessel);
    }

    /// <summary>Das geöffnete Projekt.</summary>
    public interface IProjektKontext
    {
        /// <summary>Ist ein Projekt geöffnet?</summary>
        bool Vorhanden { get; }

        int Id { get; }

        string Name { get; }

        /// <summary>Meldet, dass ein anderes Projekt geöffnet wurde.</summary>
        event Action Gewechselt;
    }

    /// <summary>Meldungen an den Anwender.</summary>
    public interface IDialogdienst
    {
        void Meldung(string text, string titel);

        void Warnung(string text, string titel);

        /// <summary>Schaltet die Arbeitsanzeige ein oder aus.</summary>
        void Warten(bool an);
    }

    /// <summary>Die Wahl einer Datei durch den Anwender.</summary>
    public interface IDateidienst
    {
        /// <summary>Der Pfad der gewählten Datei; <c>null</c>, wenn keine gewählt wurde.</summary>
        string DateiOeffnen(string titel, string filter, string startordner);

        /// <summary>Der Pfad einer bestehenden Datei, die der Anwender zum Öffnen wählt; <c>null</c> bei Abbruch.</summary>
        Task<string> Oeffnen(string titel, string filter);

        /// <summary>Der Pfad, unter dem der Anwender speichern will; <c>null</c> bei Abbruch.</summary>
        Task<string> Speichern(string titel, string filter, string vorschlag);

        /// <summary>Ein bestehender Ordner, den der Anwender wählt; <c>null</c> bei Abbruch.</summary>
        Task<string> OrdnerWaehlen(string titel);

        /// <summary>
        /// Eine bestehende Datei oder ein Ordner, dessen Dateien der Anwender zusammen öffnen will;
        /// <c>null</c> bei Abbruch. Ohne eigene Wahl die einer Datei.
        /// </summary>
        Task<string> DateiOderOrdner(string titel, string filter) => Oeffnen(titel, filter);

        /// <summary>Wie <see cref="Oeffnen(string, string)"/>; die Wahl beginnt im <paramref name="startordner"/> (leer: wie ohne).</summary>
        Task<string> Oeffnen(string titel, string filter, string startordner) => Oeffnen(titel, filter);

        /// <summary>Wie <see cref="Speichern(string, string, string)"/>; die Wahl beginnt im <paramref name="startordner"/>.</summary>
        Task<string> Speichern(string titel, string filter, string vorschlag, string startordner) => Speichern(titel, filter, vorschlag);

        /// <summary>Wie <see cref="OrdnerWaehlen(string)"/>; die Wahl beginnt im <paramref name="startordner"/>.</summary>
        Task<string> OrdnerWaehlen(string titel, string startordner) => OrdnerWaehlen(titel);

        /// <summary>Wie <see cref="DateiOderOrdner(string, string)"/>; die Wahl beginnt im <paramref name="startordner"/>.</summary>
        Task<string> DateiOderOrdner(string titel, string filter, string startordner) => DateiOderOrdner(titel, filter);
    }

    /// <summary>
    /// Die Ordner des Programms.  Jeder lässt sich in der Einstellungsdatei unter seinem
    /// Namen setzen; relative Angaben gelten vom Ordner der Einstellungsdatei aus.
    /// </summary>
    public sealed class Pfaddienst
    {
        private readonly IEinstellungen _einstellungen;

        internal Pfaddienst(IEinstellungen einstellungen)
        {
            _einstellungen = einstellungen;
        }

        /// <summary>Die mitgelieferten Daten des Programms; ohne Einstellung der Programmordner.</summary>
        public string Produktdaten => Ordner("Produktdaten", AppContext.BaseDirectory);

        /// <summary>Die Ablage des Anwenders; ohne Einstellung der Ordner der Einstellungsdatei.</summary>
        public string BenutzerLokal => Ordner("BenutzerLokal", Basis);

        /// <summary>Die mitgelieferte Vorlagendatenbank; ohne Einstellung leer (keine).</summary>
        public string Auslieferungsvorlage => Ordner("Auslieferungsvorlage", "");

        /// <summary>Verbindet einen Ordner mit den folgenden Teilen zu einem Pfad.</summary>
        public string Verbinde(string basis, string[] teile)
        {
            string pfad = basis ?? "";
            foreach (string teil in teile ?? Array.Empty<string>())
                pfad = Path.Combine(pfad, teil ?? "");
            return pfad;
        }

        private string Basis => (_einstellungen as Einstellungsdatei)?.Ordner ?? Directory.GetCurrentDirectory();

        private string Ordner(string schluessel, string vorgabe)
        {
            string wert = _einstellungen.Lies(schluessel, null);
            if (string.IsNullOrWhiteSpace(wert)) return vorgabe;
            return Path.GetFullPath(Path.Combine(Basis, wert));
        }
    }

    /// <summary>
    /// Stellvertreter für die Meldungsfenster des früheren Fensterprogramms: der Server hat kein
    /// eigenes Fenster, darum gehen Meldungen in die Konsolenausgabe des Programms.
    /// </summary>
    internal sealed class Protokolldialog : IDialogdienst
    {
        public void Meldung(string text, string titel) => Console.WriteLine(Zeile("Meldung", text, titel));

        public void Warnung(string text, string titel) => Console.Error.WriteLine(Zeile("Warnung", text, titel));

        public void Warten(bool an) { }

        private static string Zeile(string art, string text, string titel) =>
            string.IsNullOrEmpty(titel) ? art + ": " + text : art + " (" + titel + "): " + text;
    }

    /// <summary>
    /// Stellvertreter für den Dateiöffnen-Dialog des früheren Fensterprogramms: ohne Fenster
    /// wählt der Anwender hier keine Datei.
    /// </summary>
    internal sealed class OhneDateiwahl : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => null;

        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult<string>(null);

        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult<string>(null);

        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult<string>(null);
    }
}
