using System;
using System.Collections.Generic;
using KiKern;

namespace WindowsFormsApplication1
{
    // Ein Feld hinter der Oberfläche: was es ist und wie seine Werte gelesen und gesetzt werden. Der Lesezugriff ist
    // Pflicht, der Schreibzugriff nicht.
    public sealed class KiFeldzugang
    {
        public KiFeldzugang(KiDialogFeld feld, Func<object> lesen, Action<object> setzen = null,
                            Type werttyp = null, Func<IReadOnlyList<KiWahleintrag>> eintraege = null)
        {
            if (feld == null) throw new ArgumentNullException("feld");
            if (lesen == null) throw new ArgumentNullException("lesen");
            Feld = feld;
            Lesen = lesen;
            Setzen = setzen;
            Werttyp = werttyp;
            Eintraege = eintraege;
        }

        public KiDialogFeld Feld { get; }
        public Func<object> Lesen { get; }
        public Action<object> Setzen { get; }

        // Der erwartete Werttyp, wenn das Feld getippt ist.
        public Type Werttyp { get; }

        // Die Werte, zwischen denen es zu wählen gibt.
        public Func<IReadOnlyList<KiWahleintrag>> Eintraege { get; }
        public bool IstWahl { get { return Feld.IstWahl; } }

        // Die Auswahlliste lesen, ohne dass eine Ausnahme des Lieferanten nach oben dringt; dann ist die Liste leer.
        public IReadOnlyList<KiWahleintrag> Wahleintraege()
        {
            if (Eintraege == null) return Array.Empty<KiWahleintrag>();
            // A supplier that returns null is treated like one that throws: the caller gets an
            // empty list.
            try { return Eintraege() ?? Array.Empty<KiWahleintrag>(); }
            catch (Exception) { return Array.Empty<KiWahleintrag>(); }
        }

        public bool Setzbar { get { return Setzen != null; } }
        public string Name { get { return Feld.Name; } }

        public bool Begleitend { get; set; }

        public Func<string> Rueckmeldung { get; set; }
    }

    // Der Zugriff auf ein Feld je Zeile einer Liste. Sie hält die Zeilen selbst nicht; jeder Abruf eines Zugangs
    // liest sie neu.
    public sealed class KiFeldsammlung
    {
        public KiFeldsammlung(KiDialogFeld feld, Func<IReadOnlyList<object>> zeilen, Func<object, object> lesen,
                              Action<object, object> setzen = null, Func<object, string> beschriftung = null,
                              Func<object, bool> schreibbar = null, Type werttyp = null,
                              Func<IReadOnlyList<KiWahleintrag>> eintraege = null)
        {
            if (feld == null) throw new ArgumentNullException("feld");
            if (zeilen == null) throw new ArgumentNullException("zeilen");
            if (lesen == null) throw new ArgumentNullException("lesen");
            Feld = feld;
            Zeilen = zeilen;
            Lesen = lesen;
            Setzen = setzen;
            Beschriftung = beschriftung;
            Schreibbar = schreibbar;
            Werttyp = werttyp;
            Eintraege = eintraege;
        }

        public KiDialogFeld Feld { get; }
        public Func<IReadOnlyList<object>> Zeilen { get; }
        public Func<object, object> Lesen { get; }

        // Leer, wo die Zeile nichts setzen lässt.
        public Action<object, object> Setzen { get; }

        public Func<object, string> Beschriftung { get; }

        // Null heisst: jede Zeile ist schreibbar.
        public Func<object, bool> Schreibbar { get; }
        public Type Werttyp { get; }
        public Func<IReadOnlyList<KiWahleintrag>> Eintraege { get; }

        // Die Zugänge der Zeilen, in der Reihenfolge der Liste. Die Stelle, nicht das Zeilenobjekt, ist der
        // Schlüssel; die Liste wird bei jedem Abruf neu gelesen.
        public IReadOnlyList<KiFeldzugang> Zugaenge()
        {
            IReadOnlyList<object> zeilen;
            // If the row supplier fails, no accesses are returned at all. A null list counts as
            // empty.
            try { zeilen = Zeilen() ?? Array.Empty<object>(); }
            catch (Exception) { return Array.Empty<KiFeldzugang>(); }

            var liste = new List<KiFeldzugang>(zeilen.Count);
            for (int i = 0; i < zeilen.Count; i++)
            {
                // Each closure needs its own copy of the position. Capturing i itself would leave
                // every closure with the final value of i.
                var stelle = i;
                // Null rows are skipped, but the position still counts, so rows [a, null, b] give
                // fields numbered 1 and 3.
                if (zeilen[i] == null) continue;
                // A row is writable only if Setzen exists and the row predicate is missing or
                // returns true. A predicate that throws makes the row read-only.
                var schreibbar = Setzen != null && (Schreibbar == null || Sicher(zeilen[i]));
                // Field numbering starts at 1, while stelle starts at 0.
                var feld = Feld.FuerZeile(i + 1, Kennzeichen(zeilen[i]));
                liste.Add(new KiFeldzugang(
                    feld,
                    () => { var z = Zeile(stelle); return z == null ? null : Lesen(z); },
                    schreibbar ? (Action<object>)(w => { var z = Zeile(stelle); if (z != null) Setzen(z, w); }) : null,
                    Werttyp, Eintraege));
            }
            return liste;
        }

        private object Zeile(int stelle)
        {
            try
            {
                var z = Zeilen();
                // A position outside the current list, or a null list, gives null rather than an
                // exception.
                return z != null && stelle >= 0 && stelle < z.Count ? z[stelle] : null;
            }
            catch (Exception) { return null; }
        }

        private string Kennzeichen(object zeile)
        {
            if (Beschriftung == null) return "";
            try { return Beschriftung(zeile) ?? ""; } catch (Exception) { return ""; }
        }

        private bool Sicher(object zeile)
        {
            try { return Schreibbar(zeile); } catch (Exception) { return false; }
        }
    }

    // Der Wert eines Feldes, so wie die Oberfläche ihn zeigt: der gelesene Rohwert und seine Textform.
    public sealed class KiFeldwert
    {
        public KiFeldwert(KiDialogFeld feld, object rohwert, string text, bool setzbar,
                          string schluessel = null, IReadOnlyList<KiWahleintrag> eintraege = null)
        {
            if (feld == null) throw new ArgumentNullException("feld");
            Feld = feld;
            Rohwert = rohwert;
            // Null texts, keys and lists become empty ones, so IstLeer and ToString need no null
            // checks.
            Text = text ?? "";
            Setzbar = setzbar;
            Schluessel = schluessel ?? "";
            Eintraege = eintraege ?? Array.Empty<KiWahleintrag>();
        }

        public KiDialogFeld Feld { get; }
        public string Name { get { return Feld.Name; } }
        public string Anzeigename { get { return Feld.Anzeigename; } }
        public KiParameterTyp Typ { get { return Feld.Typ; } }
        public string Einheit { get { return Feld.Einheit; } }
        public bool LeerErlaubt { get { return Feld.LeerErlaubt; } }
        public object Rohwert { get; }
        public string Text { get; }
        public bool Setzbar { get; }

        // Der Schlüssel der Wahl, sonst leer.
        public string Schluessel { get; }

        // Die Werte, zwischen denen das Feld gewählt wird; leer bei einem getippten Feld und bei einer Wahl ohne
        // Inhalt.
        public IReadOnlyList<KiWahleintrag> Eintraege { get; }
        public bool IstWahl { get { return Feld.IstWahl; } }

        /// <summary>
        /// Emptiness follows the text, not the raw value. A raw value whose text form is empty
        /// counts as empty.
        /// </summary>
        public bool IstLeer { get { return Text.Length == 0; } }

        public override string ToString()
        {
            return Name + " = " + Text;
        }
    }

    // Das Ergebnis einer Suche nach einem Feld: eindeutig, mehrdeutig oder keines. Die Kandidaten tragen die Namen,
    // die der Abrufer anbieten kann.
    public sealed class KiFeldtreffer
    {
        public KiFeldtreffer(KiFeldzugang zugang, IReadOnlyList<string> kandidaten)
        {
            Zugang = zugang;
            Kandidaten = kandidaten ?? Array.Empty<string>();
        }

        // Gesetzt, wenn der Abruf eindeutig aufgelöst ist; sonst ohne.
        public KiFeldzugang Zugang { get; }

        // Die anbietbaren Namen: genau einer bei einem Treffer, mehrere bei einer Mehrdeutigkeit, keiner sonst.
        public IReadOnlyList<string> Kandidaten { get; }

        public bool Eindeutig { get { return Zugang != null; } }
        /// <summary>
        /// An unresolved result with no candidates, like Keiner, is neither unique nor ambiguous.
        /// </summary>
        public bool Mehrdeutig { get { return Zugang == null && Kandidaten.Count > 0; } }

        public static readonly KiFeldtreffer Keiner = new KiFeldtreffer(null, Array.Empty<string>());
    }

    // Die Rückgabe einer Maske: ihr Name, ihr Anzeigename, ihr Text und die Zahl der belegten Felder.
    public sealed class KiDialogdaten
    {
        // Die Zahl der Felder, die die Maske belegt hat.
        public int Feldzahl { get; set; }

        /// <summary>
        /// Both are required: a positive field count together with an empty text still counts as
        /// unfilled.
        /// </summary>
        public bool Belegt { get { return Feldzahl > 0 && Text.Length > 0; } }

        public override string ToString()
        {
            // The count uses the invariant culture, so the output is the same whatever the user's
            // locale.
            return Maskenname + " (" + Feldzahl.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
        }

        public string Maskenname { get; set; } = "";
        public string Anzeigename { get; set; } = "";
        public string Text { get; set; } = "";
    }
}
