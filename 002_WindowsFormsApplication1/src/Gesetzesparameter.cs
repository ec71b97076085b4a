using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /////////////////////////////////////////////////
    /// <summary>
    /// Eine eingetragene Gesetzesparameter-Zeile: die Datenbankschicht, das Bearbeitungsfenster
    /// und der Zugriffspfad lesen genau diese eine Form.
    /// </summary>
    public sealed class GesetzParameter
    {
        /// <summary>Direkter Aufrufer: Generation 1.</summary>
        public GesetzParameter(int id, string schluessel, string klasse, int jahrVon, double? wert,
            string einheit, string status, string quelle)
            : this(id, schluessel, klasse, jahrVon, wert, einheit, status, quelle, 1) { }


        /// <summary>
        /// Generation is taken as given without a check; the shorter constructor passes 1.
        /// </summary>
        public GesetzParameter(int id, string schluessel, string klasse, int jahrVon, double? wert,
            string einheit, string status, string quelle, int generation)
        {
            // Null texts become empty strings, so readers need no null checks. Wert alone stays
            // nullable, which keeps null apart from 0.
            Id = id; Schluessel = schluessel ?? ""; Klasse = klasse ?? ""; JahrVon = jahrVon;
            Wert = wert; Einheit = einheit ?? ""; Status = status ?? ""; Quelle = quelle ?? "";
            Generation = generation;
        }

        /// <summary>
        /// The setters are private, and in this class only the constructor sets the values.
        /// </summary>
        public int Id { get; private set; }
        public string Schluessel { get; private set; }
        public string Klasse { get; private set; }
        public int JahrVon { get; private set; }
        public double? Wert { get; private set; }
        public string Einheit { get; private set; }
        public string Status { get; private set; }
        public string Quelle { get; private set; }


        /// <summary>Die Generation der Zeile; die eingetragene Zeile beginnt bei 1.</summary>
        public int Generation { get; private set; }
    }




    /////////////////////////////////////////////////
    /// <summary>
    /// Eine Zeile des Bearbeitungsfensters als TEXT, je Zeile eine Parameterfassung.
    /// </summary>
    public sealed class GesetzZeile
    {
        /// <summary>
        /// The value is kept as unparsed text, so any input can be held, including text that is not
        /// a number.
        /// </summary>
        public GesetzZeile(int id, string schluessel, string klasse, int jahrVon, string wertText,
            string einheit, string status, string quelle)
        {
            Id = id; Schluessel = schluessel ?? ""; Klasse = klasse ?? ""; JahrVon = jahrVon;
            WertText = wertText ?? ""; Einheit = einheit ?? ""; Status = status ?? ""; Quelle = quelle ?? "";
        }

        public int Id { get; }
        public string Schluessel { get; }
        public string Klasse { get; }
        public int JahrVon { get; }
        public string WertText { get; }
        public string Einheit { get; }
        public string Status { get; }
        public string Quelle { get; }
    }




    /////////////////////////////////////////////////
    /// <summary>
    /// Das Bewertungsergebnis je Zeile: der Ausgang der Pruefung und ihre Meldung.
    /// </summary>
    public sealed class GesetzPruefBefund
    {
        public GesetzPruefBefund(GesetzPruefung ausgang, string meldung)
        {
            Ausgang = ausgang;
            Meldung = meldung ?? "";
        }

        public GesetzPruefung Ausgang { get; }
        public string Meldung { get; }
        /// <summary>
        /// True only for GesetzPruefung.Ok; every other outcome counts as not ok.
        /// </summary>
        public bool Ok => Ausgang == GesetzPruefung.Ok;
    }




    /////////////////////////////////////////////////
    /// <summary>
    /// Der Stand eines Schlüssels im Kerndatensatz: Schlüssel, Klasse, Jahr, Einheit und Quelle.
    /// </summary>
    public sealed class GesetzSchluesselStand
    {
        public GesetzSchluesselStand(string schluessel, string klasse, int jahrVon, string einheit, string quelle)
        {
            Schluessel = schluessel ?? "";
            Klasse = klasse ?? "";
            JahrVon = jahrVon;
            Einheit = einheit ?? "";
            Quelle = quelle ?? "";
        }

        public string Schluessel { get; }
        public string Klasse { get; }
        public int JahrVon { get; }
        public string Einheit { get; }
        public string Quelle { get; }
    }




    /////////////////////////////////////////////////
    /// <summary>
    /// Alles, worauf der Werte-Reiter OHNE DATENBANK arbeitet: der Stand je Schlüssel und die
    /// Bereichseinheiten. Einmal aufgebaut und danach nur gelesen.
    /// </summary>
    public sealed class GesetzVorschlagsdaten
    {
        private readonly Dictionary<string, GesetzSchluesselStand> _nachSchluessel;

        public GesetzVorschlagsdaten(IReadOnlyList<GesetzSchluesselStand> schluessel,
            IReadOnlyDictionary<string, string> bereichseinheit)
        {
            // Null arguments become empty collections, so Schluessel and Bereichseinheit are never
            // null.
            Schluessel = schluessel ?? Array.Empty<GesetzSchluesselStand>();
            Bereichseinheit = bereichseinheit ?? new Dictionary<string, string>();
            _nachSchluessel = new Dictionary<string, GesetzSchluesselStand>(StringComparer.Ordinal);
            // Null entries and empty keys are skipped. For a duplicate key the last entry wins in
            // the lookup, while Schluessel still lists every entry.
            foreach (GesetzSchluesselStand s in Schluessel)
                if (s != null && s.Schluessel.Length > 0)
                    _nachSchluessel[s.Schluessel] = s;
        }


        /// <summary>Der aktuelle Stand je Schlüssel.</summary>
        public IReadOnlyList<GesetzSchluesselStand> Schluessel { get; }

        /// <summary>Schlüssel → Einheit.</summary>
        public IReadOnlyDictionary<string, string> Bereichseinheit { get; }


        /// <summary>Der Stand EINES Schlüssels (null: unbekannt).</summary>
        public GesetzSchluesselStand Stand(string schluessel)
        {
            // The query is trimmed, and null or blank input gives null without a lookup. Matching
            // is ordinal, so case must agree.
            string key = (schluessel ?? "").Trim();
            return key.Length > 0 && _nachSchluessel.TryGetValue(key, out GesetzSchluesselStand s) ? s : null;
        }


        /// <summary>Kein Vorschlag möglich: kein Schlüsselkatalog, kein Stand.</summary>
        public static readonly GesetzVorschlagsdaten Leer = new GesetzVorschlagsdaten(
            Array.Empty<GesetzSchluesselStand>(), new Dictionary<string, string>());
    }




    /////////////////////////////////////////////////
    /// <summary>
    /// Ein Vorschlag für die Einheit-Spalte: der Einheiten-Text, seine Herkunft und der
    /// Schlüsselstand, aus dem er stammt.
    /// </summary>
    public sealed class GesetzEinheitVorschlag
    {
        /// <summary>
        /// A null einheit becomes empty, and stand may be null, as in Keiner.
        /// </summary>
        public GesetzEinheitVorschlag(string einheit, GesetzEinheitHerkunft herkunft,
            GesetzSchluesselStand stand)
        {
            Einheit = einheit ?? "";
            Herkunft = herkunft;
            Stand = stand;
        }

        /// <summary>Der eingetragene Einheiten-Text (leer bei Herkunft Keine).</summary>
        public string Einheit { get; }
        public GesetzEinheitHerkunft Herkunft { get; }

        /// <summary>Der Schlüsselstand (null bei Keinem).</summary>
        public GesetzSchluesselStand Stand { get; }

        /// <summary>Der leere Vorschlag.</summary>
        public static readonly GesetzEinheitVorschlag Keiner = new GesetzEinheitVorschlag("", GesetzEinheitHerkunft.Keine, null);
    }
}
