using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Spaltenprofil einer Katalogliste: Schlüssel (zugleich Schlüssel des Filterstands im
    /// <see cref="Katalogfilterregister"/>), Anlagenart und die Spalten. Die eingebauten Profile
    /// tragen Kopftexte aus den Ressourcen <c>KFLT_SP_&lt;Spaltenschlüssel&gt;</c>; die übergebene
    /// Funktion übersetzt diese Schlüssel (ohne sie bleibt der Schlüssel stehen).
    /// <para>Profile der Anlagenkataloge haben den Schlüssel <c>ANLAGE_</c> + Anlagenart und
    /// teilen so den Filterstand mit <see cref="Katalogfilterregister.Stand(Anlagenart)"/>.</para>
    /// </summary>
    public sealed class Katalogfilterprofil
    {
        /// <summary>Präfix der Profile der Anlagenkataloge.</summary>
        public const string PRAEFIX_ANLAGE = "ANLAGE_";

        /// <summary>Schlüssel der Spalte, die die Verwendung im Projekt kennzeichnet.</summary>
        public const string SPALTE_VERWENDET = "VERWENDET";

        private Katalogfilterprofil(string schluessel, Anlagenart art, IEnumerable<Katalogspalte> spalten)
        {
            Schluessel = schluessel ?? "";
            Art = art;
            Spalten = (spalten ?? Enumerable.Empty<Katalogspalte>()).Where(s => s != null).ToList().AsReadOnly();
        }

        /// <summary>Schlüssel des Profils.</summary>
        public string Schluessel { get; }

        /// <summary>Anlagenart eines Anlagenkatalogs; bei anderen Katalogen ohne Bedeutung.</summary>
        public Anlagenart Art { get; }

        /// <summary>Die Spalten in Anzeigereihenfolge.</summary>
        public IReadOnlyList<Katalogspalte> Spalten { get; }

        /// <summary>Ein Profil aus gegebenen Spalten.</summary>
        public static Katalogfilterprofil AusSpalten(string schluessel, IEnumerable<Katalogspalte> spalten)
        {
            return new Katalogfilterprofil(schluessel, default, spalten);
        }

        /// <summary>
        /// Dieses Profil mit der Spalte <see cref="SPALTE_VERWENDET"/> am Ende (gefüllt von
        /// <see cref="Katalogverwendung"/>). Trägt das Profil sie schon, bleibt es, wie es ist.
        /// </summary>
        public Katalogfilterprofil MitVerwendungsspalte(Func<string, string> text = null)
        {
            if (Spalten.Any(s => s.Schluessel == SPALTE_VERWENDET)) return this;
            var t = text ?? (s => s);
            var spalte = new Katalogspalte(SPALTE_VERWENDET, t("KFLT_SP_" + SPALTE_VERWENDET), "",
                                           Katalogspaltenart.Text, true, true, Katalogspaltenrang.BeiPlatz);
            return new Katalogfilterprofil(Schluessel, Art, Spalten.Append(spalte));
        }

        /// <summary>Das eingebaute Profil des Anlagenkatalogs.</summary>
        public static Katalogfilterprofil Finde(Anlagenart art, Func<string, string> text = null)
        {
            var s = new Spaltenbau(text);
            var spalten = new List<Katalogspalte> { s.Name(), s.Text("HERSTELLER", Katalogspaltenrang.Sekundaer),
                                                    s.Text("TYP", Katalogspaltenrang.Tertiaer) };
            switch (art)
            {
                case Anlagenart.Heizkessel:
                    spalten.Add(s.Text("BRENNSTOFF"));
                    spalten.Add(s.Zahl("NENNLEISTUNG", "kW"));
                    break;
                case Anlagenart.Bhkw:
                    spalten.Add(s.Text("BRENNSTOFF"));
                    spalten.Add(s.Zahl("LEISTUNG_EL", "kW"));
                    spalten.Add(s.Zahl("LEISTUNG_TH", "kW"));
                    break;
                case Anlagenart.Waermepumpe:
                    spalten.Add(s.Text("QUELLE"));
                    spalten.Add(s.Zahl("HEIZLEISTUNG", "kW"));
                    spalten.Add(s.Zahl("KUEHLLEISTUNG", "kW", Katalogspaltenrang.BeiPlatz));
                    break;
                case Anlagenart.Solarkollektoren:
                    spalten.Add(s.Zahl("FLAECHE", "m²"));
                    break;
                case Anlagenart.Photovoltaik:
                    spalten.Add(s.Zahl("NENNLEISTUNG", "Wp"));
                    break;
                case Anlagenart.Stromspeicher:
                    spalten.Add(s.Zahl("KAPAZITAET", "kWh"));
                    spalten.Add(s.Zahl("LEISTUNG", "kW"));
                    break;
                case Anlagenart.Pufferspeicher:
                    spalten.Add(s.Zahl("VOLUMEN", "l"));
                    break;
                case Anlagenart.Wechselrichter:
                    spalten.Add(s.Zahl("NENNLEISTUNG", "kW"));
                    break;
                case Anlagenart.Kaeltemaschine:
                    spalten.Add(s.Text("RUECKKUEHLART"));
                    spalten.Add(s.Zahl("NENNKAELTELEISTUNG", "kW"));
                    spalten.Add(s.Zahl("EER", ""));
                    spalten.Add(s.Text("HERKUNFT", Katalogspaltenrang.BeiPlatz, standardAus: true));
                    break;
                case Anlagenart.Rueckkuehlwerk:
                    spalten.Add(s.Text("BAUART"));
                    spalten.Add(s.Zahl("NENNLEISTUNG", "kW"));
                    break;
            }
            return new Katalogfilterprofil(PRAEFIX_ANLAGE + art, art, spalten);
        }

        /// <summary>Das Profil des Anlagenkatalogs mit der Spalte der Verwendung im Projekt.</summary>
        public static Katalogfilterprofil MitVerwendung(Anlagenart art, Func<string, string> text = null)
        {
            return Finde(art, text).MitVerwendungsspalte(text);
        }

        /// <summary>Das Profil des Rückkühlwerk-Katalogs.</summary>
        public static Katalogfilterprofil FuerRueckkuehlwerk(Func<string, string> text = null)
        {
            return Finde(Anlagenart.Rueckkuehlwerk, text);
        }

        /// <summary>Das Profil des Gebäudekatalogs.</summary>
        public static Katalogfilterprofil FuerGebaeude(Func<string, string> text = null)
        {
            var s = new Spaltenbau(text);
            return AusSpalten("GEBAEUDE", new[]
            {
                s.Name(), s.Text("GEBAEUDEART"), s.Text("VERWENDUNG"), s.Text("BAUALTERSKLASSE"),
                s.Zahl("FLAECHE", "m²"),
                s.Zahl("KONDKALENDER", "", Katalogspaltenrang.BeiPlatz, standardAus: true),
            });
        }

        /// <summary>Das Profil des Gebäudetyp-Katalogs.</summary>
        public static Katalogfilterprofil FuerGebaeudetyp(Func<string, string> text = null)
        {
            return AusSpalten("GEBAEUDETYP", new[] { new Spaltenbau(text).Name() });
        }

        /// <summary>Das Profil des Baustoffkatalogs.</summary>
        public static Katalogfilterprofil FuerBaustoff(Func<string, string> text = null)
        {
            var s = new Spaltenbau(text);
            return AusSpalten("BAUSTOFF", new[]
            {
                s.Name(), s.Text("HERSTELLER", Katalogspaltenrang.Sekundaer), s.Text("GRUPPE", Katalogspaltenrang.Tertiaer),
                s.Zahl("LAMBDA", "W/(m·K)"), s.Zahl("RHO", "kg/m³"), s.Zahl("CP", "J/(kg·K)"),
            });
        }

        /// <summary>Das Profil des Bauteilaufbau-Katalogs.</summary>
        public static Katalogfilterprofil FuerBauteilaufbau(Func<string, string> text = null)
        {
            var s = new Spaltenbau(text);
            return AusSpalten("BAUTEILAUFBAU", new[]
            {
                s.Name(), s.Text("BAUTEILART"), s.Zahl("UWERT", "W/(m²·K)"), s.Text("EIGNUNG", Katalogspaltenrang.BeiPlatz),
            });
        }

        /// <summary>Baut die Spalten der eingebauten Profile mit übersetzten Kopftexten.</summary>
        private sealed class Spaltenbau
        {
            private readonly Func<string, string> _text;

            public Spaltenbau(Func<string, string> text) => _text = text ?? (s => s);

            private string Kopf(string schluessel) => _text("KFLT_SP_" + schluessel) ?? schluessel;

            public Katalogspalte Name() =>
                new Katalogspalte("BEZEICHNER", Kopf("BEZEICHNER"), "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Immer);

            public Katalogspalte Text(string schluessel, Katalogspaltenrang rang = Katalogspaltenrang.Normal, bool standardAus = false) =>
                new Katalogspalte(schluessel, Kopf(schluessel), "", Katalogspaltenart.Text, true, true, rang, standardAus);

            public Katalogspalte Zahl(string schluessel, string einheit, Katalogspaltenrang rang = Katalogspaltenrang.Primaer, bool standardAus = false) =>
                new Katalogspalte(schluessel, Kopf(schluessel), "", Katalogspaltenart.Zahl, true, true, rang, standardAus, einheit);
        }
    }
}
