namespace WindowsFormsApplication1;

using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Catalogue of developer areas, in display order; Art decides whether the user can lock an area or
/// whether it only opens in developer mode.
/// </summary>
public static class Entwicklerbereiche
    {
        // WICHTIG: Die Schlüssel (innere Zeichenkette) sind die auf der
        // Festplatte gespeicherten Sperr-Schlüssel.  Sie dürfen nachträglich
        // NIE mehr umbenannt werden, sonst würde eine frühere Sperre stillschweigend
        // als „freigegeben“ gelesen.

        public const string PROJEKTDATEI_IMPORT  = "PROJEKTDATEI_IMPORT";
        public const string PROJEKTDATEI_IOS     = "PROJEKTDATEI_IOS";
        public const string PROJEKTDATEI_KI      = "PROJEKTDATEI_KI";
        public const string PROJEKTDATEI_PROFILE = "PROJEKTDATEI_PROFILE";
        public const string KATALOG_WIEDERHERSTELLEN = "KATALOG_WIEDERHERSTELLEN";
        public const string KI_WERKZEUGE         = "KI_WERKZEUGE";
        public const string EXPORT_IDS           = "EXPORT_IDS";
        public const string WEBVIEW_WERKZEUGE    = "WEBVIEW_WERKZEUGE";

        /// <summary>Alle bekannten Bereiche in Anzeigereihenfolge.</summary>
        public static readonly IReadOnlyList<Entwicklerbereich> Alle = new Entwicklerbereich[]
        {
            new Entwicklerbereich(PROJEKTDATEI_IMPORT,
                "Lädt Zonen, Nutzung, Ganglinien und Kalender aus der Projektdatei des CAD-Programms (.sqproj) zur IFC-Datei im Gebäudeimport dazu.", Bereichsart.Sperrbar, VorgabeGesperrt: true),
            new Entwicklerbereich(PROJEKTDATEI_IOS,
                "Macht die Dateiendung .sqproj in der iOS-Dateiwahl wählbar.",    Bereichsart.Sperrbar, VorgabeGesperrt: true),
            new Entwicklerbereich(PROJEKTDATEI_KI,
                "Gibt dem Hilfe-Assistenten die Feldkarten und Aktionen der Projektdatei frei.",     Bereichsart.Sperrbar, VorgabeGesperrt: true),
            new Entwicklerbereich(PROJEKTDATEI_PROFILE,
                "Übernimmt Nutzungsprofile aus der Projektdatei des CAD-Programms über „Aus Projektdatei…“ im Blatt Nutzungsprofile.", Bereichsart.Sperrbar, VorgabeGesperrt: false),
            new Entwicklerbereich(KATALOG_WIEDERHERSTELLEN,
                "Stellt einen behaltenen Katalogsatz über den Katalogabgleich auf den Auslieferungsstand zurück.", Bereichsart.NurEntwickler, VorgabeGesperrt: false),
            new Entwicklerbereich(KI_WERKZEUGE,
                "Zeigt die Prüf- und Fehlersuchwerkzeuge des KI-Assistenten: Werkzeuge, Protokoll, Modellwahl und Weg B.",        Bereichsart.NurEntwickler, VorgabeGesperrt: false),
            new Entwicklerbereich(EXPORT_IDS,
                "Öffnet die Exportzusage (IDS) des IFC-Exports als Prüfartefakt.",          Bereichsart.NurEntwickler, VorgabeGesperrt: false),
            new Entwicklerbereich(WEBVIEW_WERKZEUGE,
                "Öffnet die Entwicklerwerkzeuge der WebView2 für DOM, Stilblatt, Konsole und Netz der Razor-Oberfläche.",   Bereichsart.NurEntwickler, VorgabeGesperrt: false),
        };

        /// <summary>
        /// Die Bereiche, die der Anwender abschalten kann.  Die anderen sind an den
        /// Entwicklermodus gebunden und gelten dort ohne Schalter.
        /// </summary>
        public static IReadOnlyList<Entwicklerbereich> Sperrbare
        {
            // Builds a new list on every access, filtered from Alle and keeping its order.
            get { return Alle.Where(b => b.Art == Bereichsart.Sperrbar).ToList(); }
        }

        /// <summary>Sucht einen Bereich anhand seines Schlüssels (Groß-/Kleinschreibung genau).</summary>
        public static Entwicklerbereich Finde(string schluessel)
        {
            // Null or empty gives null, just like an unknown key.
            if (string.IsNullOrEmpty(schluessel)) { return null; }
            // Ordinal comparison, so a key differing only in case is not found.
            return Alle.FirstOrDefault(b => string.Equals(b.Schluessel, schluessel,
                System.StringComparison.Ordinal));
        }
    }

    /// <summary>
    /// Ermittelt und schaltet den Entwicklermodus.
    /// </summary>
    public static class Entwicklermodus
    {
        public const string SCHLUESSEL = "Entwicklermodus";
        public const string SCHLUESSEL_SPERRE = "EntwicklermodusGesperrt";

        /// <summary>
        /// Umgebungsvariable; sie schaltet den Entwicklermodus nur mit dem Wert `"1"` ein.
        /// </summary>
        public const string UMGEBUNGSVARIABLE = "EPOS_ENTWICKLER";
        public const string STARTARGUMENT = "--entwickler";

        /// <summary>
        /// Guards Ermitteln, Einschalten and Ausschalten so that Quelle and Stufe always change
        /// together.
        /// </summary>
        private static readonly object _sperre = new object();

        /// <summary>Aktuelle Stufe.  Vor dem Ermitteln immer Anwender.</summary>
        public static Freigabestufe Stufe { get; private set; } = Freigabestufe.Anwender;

        /// <summary>Herkunft des Entwicklermodus.</summary>
        public static Entwicklermodusquelle Quelle { get; private set; } = Entwicklermodusquelle.Keine;

        /// <summary>
        /// `true`, wenn für dieses Gerät eine Sperre gesetzt ist.  Sie wird aus der
        /// gerätegebundenen Ablage gelesen, nicht aus den Benutzereinstellungen.
        /// </summary>
        public static bool Gesperrt { get; private set; }

        /// <summary>Ist der Entwicklermodus aktiv?</summary>
        public static bool Aktiv { get { return Stufe == Freigabestufe.Entwickler; } }

        /// <summary>Anzeigetext der Herkunft für die Statusleiste.</summary>
        public static string QuelleText
        {
            get
            {
                // The device lock is reported before any source; while it holds, Quelle is Keine
                // anyway.
                if (Gesperrt) { return WindowsFormsApplication1.MyResource.Resource.ENTW_QUELLE_GESPERRT; }
                switch (Quelle)
                {
                    case Entwicklermodusquelle.Umgebung:      return WindowsFormsApplication1.MyResource.Resource.ENTW_QUELLE_UMGEBUNG;
                    case Entwicklermodusquelle.Startargument: return WindowsFormsApplication1.MyResource.Resource.ENTW_QUELLE_STARTARGUMENT;
                    case Entwicklermodusquelle.Einstellung:   return WindowsFormsApplication1.MyResource.Resource.ENTW_QUELLE_EINSTELLUNG;
                    default:                                  return WindowsFormsApplication1.MyResource.Resource.ENTW_QUELLE_KEINE;
                }
            }
        }

        /// <summary>Ermittelt Stufe und Herkunft.  Einmal beim Start aufrufen.</summary>
        public static void Ermitteln(System.Collections.Generic.IReadOnlyList<string> startargumente)
        {
            // Reads the real process environment.
            Ermitteln(startargumente, System.Environment.GetEnvironmentVariable);
        }

        /// <summary>
        /// Ermittelt Stufe und Herkunft.
        ///
        /// Die Umgebung wird als Funktion übergeben, damit sich die Ermittlung ohne
        /// echte Umgebungsvariablen prüfen lässt.
        /// </summary>
        public static void Ermitteln(
            System.Collections.Generic.IReadOnlyList<string> startargumente,
            System.Func<string, string> umgebung)
        {
            lock (_sperre)
            {
                // The device lock is read again on every call, so a lock set since the last call
                // takes effect here.
                Gesperrt = SperreGesetzt();
                // Eine gerätegebundene Sperre gewinnt vor Umgebungsvariable,
                // Startargument und Benutzereinstellung.
                if (Gesperrt) { Setzen(Entwicklermodusquelle.Keine); return; }

                // The first matching source wins and only it is recorded: with EPOS_ENTWICKLER=1
                // and --entwickler both present, Quelle is Umgebung and Ausschalten refuses.
                if (Ist(Lesen(umgebung))) { Setzen(Entwicklermodusquelle.Umgebung); return; }
                if (ArgumentGesetzt(startargumente)) { Setzen(Entwicklermodusquelle.Startargument); return; }
                if (EinstellungGesetzt()) { Setzen(Entwicklermodusquelle.Einstellung); return; }
                Setzen(Entwicklermodusquelle.Keine);
            }
        }

        /// <summary>
        /// Schaltet den Entwicklermodus über den Schalter in den Einstellungen ein.
        /// Bei gesetzter Sperre geschieht nichts; die Stufe wechselt nur, wenn noch
        /// keine andere Quelle gilt.
        /// </summary>
        public static bool Einschalten()
        {
            lock (_sperre)
            {
                if (Gesperrt) { return false; }
                // The setting is written even while another source is active, so it survives into
                // the next start.
                Dienste.Einstellungen.SchreibZahl(SCHLUESSEL, 1);
                // An Umgebung or Startargument source is not replaced, so Ausschalten keeps
                // refusing for those.
                if (Quelle == Entwicklermodusquelle.Keine) { Setzen(Entwicklermodusquelle.Einstellung); }
                return true;
            }
        }

        /// <summary>
        /// Schaltet den Entwicklermodus über den Schalter in den Einstellungen ab.
        /// Gesetzt über Umgebungsvariable oder Startargument bleibt er wirksam; der
        /// Schalter in den Einstellungen genügt dafür nicht.
        /// </summary>
        public static bool Ausschalten(out string grund)
        {
            lock (_sperre)
            {
                switch (Quelle)
                {
                    case Entwicklermodusquelle.Umgebung:      grund = WindowsFormsApplication1.MyResource.Resource.ENTW_AUS_UMGEBUNG;     return false;
                    case Entwicklermodusquelle.Startargument: grund = WindowsFormsApplication1.MyResource.Resource.ENTW_AUS_STARTARGUMENT; return false;
                    // Only the settings source can be switched off; on success grund is empty.
                    case Entwicklermodusquelle.Einstellung:   Dienste.Einstellungen.Loesche(SCHLUESSEL);
                                                              Setzen(Entwicklermodusquelle.Keine);
                                                              grund = ""; return true;
                    default:                                  grund = WindowsFormsApplication1.MyResource.Resource.ENTW_AUS_NICHT_AKTIV; return false;
                }
            }
        }

        /// <summary>
        /// Stufe follows Quelle alone: every source except Keine means Entwickler.
        /// </summary>
        private static void Setzen(Entwicklermodusquelle quelle)
        {
            bool anders = Quelle != quelle;
            Quelle = quelle;
            Stufe = quelle == Entwicklermodusquelle.Keine
                ? Freigabestufe.Anwender : Freigabestufe.Entwickler;
            if (anders) { Gewechselt?.Invoke(); }
        }

        /// <summary>
        /// Meldet, dass Stufe und Herkunft gewechselt haben (Einschalten, Ausschalten, Ermitteln);
        /// das Hauptfenster stellt daraufhin Menü und Entwicklermarke um, ohne Neustart.
        /// </summary>
        public static event System.Action Gewechselt;

        private static bool SperreGesetzt()
        {
            // Read from the machine-bound store; a failed read counts as unlocked.
            try { return Ist(Dienste.Einstellungen.LiesMaschine(SCHLUESSEL_SPERRE)); }
            catch { return false; }    // ohne lesbare Ablage gilt keine Sperre.
        }

        private static string Lesen(System.Func<string, string> umgebung)
        {
            // A missing function or one that throws counts as an unset variable.
            try { return umgebung == null ? null : umgebung(UMGEBUNGSVARIABLE); }
            catch { return null; }
        }

        private static bool ArgumentGesetzt(System.Collections.Generic.IReadOnlyList<string> startargumente)
        {
            if (startargumente == null) { return false; }
            foreach (string a in startargumente)
            {
                // Null entries are skipped; " --Entwickler " matches, "--entwickler=1" does not.
                if (a != null && string.Equals(a.Trim(), STARTARGUMENT,
                    System.StringComparison.OrdinalIgnoreCase)) { return true; }
            }
            return false;
        }

        private static bool EinstellungGesetzt()
        {
            // Only the stored number 1 counts; a missing value reads as 0.
            try { return Dienste.Einstellungen.LiesZahl(SCHLUESSEL, 0) == 1; }
            catch { return false; }    // ohne lesbare Einstellung gilt der Anwenderweg.
        }

        /// <summary>Genau `"1"`, auch mit umrahmenden Leerzeichen.  Nichts Weiteres.</summary>
        private static bool Ist(string wert)
        {
            // " 1 " counts; "01", "true" or "yes" do not.
            return wert != null && wert.Trim() == "1";
        }
    }

    /// <summary>
    /// Umrechnung zwischen dem Rohwert der Bauweise am Gebäude und den drei
    /// Bauartstufen: 0 leicht, 1 schwer, 2 sehr schwer.
    /// </summary>
    public static class Gebaeudebauweise
    {
        /// <summary>Leichte Bauart (index = 0).</summary>
        public const int LEICHT = 0;

        /// <summary>Schwere Bauart (index = 1).</summary>
        public const int SCHWER = 1;

        /// <summary>Sehr schwere Bauart (index = 2).</summary>
        public const int SEHR_SCHWER = 2;

        /// <summary>
        /// Ordnet einen Rohwert und eine Wohnfläche einer Bauart zu.  Bezogen auf die
        /// Wohnfläche liegen die Grenzen bei 30 und 75; ohne Wohnfläche gilt schwer.
        /// </summary>
        public static int BauartAusBauweise(double bauweise, double wohnflaeche)
        {
            // Only an area of exactly zero is caught here, which avoids dividing by it.
            if (wohnflaeche == 0.0) return SCHWER;
            // 2000 / 100 = 20 gives leicht, 5000 / 100 = 50 schwer, 9000 / 100 = 90 sehr schwer;
            // exactly 30 or 75 stay schwer.
            double proQm = bauweise / wohnflaeche;
            if (proQm < 30.0) return LEICHT;
            if (proQm > 75.0) return SEHR_SCHWER;
            return SCHWER;
        }

        /// <summary>
        /// Baut den Rohwert einer Bauart aus einer Wohnfläche.  Eine unbekannte Stufe
        /// ergibt 50.
        /// </summary>
        public static double BauweiseAusBauart(int index, double wohnflaeche)
        {
            // 20, 50 and 100 per m² lie inside the bands of BauartAusBauweise, so for a positive
            // area the stage converts back unchanged.
            if (index == LEICHT)      return wohnflaeche * 20.0;
            if (index == SCHWER)      return wohnflaeche * 50.0;
            if (index == SEHR_SCHWER) return wohnflaeche * 100.0;
            // This fallback is an absolute 50 and is not scaled by the area.
            return 50.0;
        }
    }
