using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Grenzwert-Datensätze der Klasse FGAS und ihre Zuordnung zu Eingang, Laden, Prüfung und
    /// Bericht (Projekte/Anlage-Projektpruefung.md). Parameter vom Bediener gesetzt;
    /// der Schlüssel kodiert Geräteklasse, Band, Kriterium.</summary>
    public static class Kaeltemittelregeln
    {
        /// <summary>Wärmepumpen-Bauarten im DB-Bestand.</summary>
        public const string WP_BAUART_MONOBLOCK = "Monoblock";
        /// <summary>
        /// These spellings must match the values stored in Tab_WP.Bauart; the comparison ignores
        /// case but not other spelling differences.
        /// </summary>
        public const string WP_BAUART_KOMPAKT = "Kompakt";
        public const string WP_BAUART_SPLIT = "Split";

        /// <summary>Liest die FGAS-Zeilen des Katalogs als Regelsätze. Ist <paramref name="verworfen"/>
        /// übergeben, wird die Liste um die nicht zerlegbaren Schlüssel erweitert, damit der Aufrufer
        /// §3.4 auswerten kann.</summary>
        public static IReadOnlyList<KaeltemittelRegel> Lesen(GesetzKatalog katalog, List<string>? verworfen = null)
        {
            if (katalog == null) return Array.Empty<KaeltemittelRegel>();
            // Lesen itself only passes the FGAS rows on; rejected keys are collected only when the
            // caller supplies a list.
            return Zerlegen(katalog.AlleDerKlasse("FGAS"), verworfen);
        }

        /// <summary>Zerlegt rohe Parameterzeilen in Regelsätze. Je Zeile mit nicht zerlegbarem
        /// Schlüssel wird ein eigener Sammelzettel-Posten hinzugefügt (§3.4).</summary>
        public static IReadOnlyList<KaeltemittelRegel> Zerlegen(IEnumerable<GesetzParameter> zeilen, List<string>? verworfen = null)
        {
            var regeln = new List<KaeltemittelRegel>();
            if (zeilen == null) return regeln;
            foreach (GesetzParameter zeile in zeilen)
            {
                // Zerlegen filters again by class, so it can also be fed mixed parameter rows; the
                // class match ignores case.
                if (zeile == null || !string.Equals(zeile.Klasse, "FGAS", StringComparison.OrdinalIgnoreCase)) continue;
                // A malformed key is never turned into a rule; it is only reported, and silently
                // dropped when no list is given.
                if (!SchluesselZerlegen(zeile.Schluessel, out string klasse, out string band, out string kriterium, out string grund))
                    verworfen?.Add(zeile.Schluessel + ": " + grund);
                else
                    regeln.Add(new KaeltemittelRegel(zeile.Schluessel, klasse, band, kriterium, zeile.JahrVon, zeile.Wert, zeile.Status, zeile.Quelle));
            }
            return regeln;
        }

        /// <summary>Zerlegt einen Schlüssel der Form FGAS_IV_&lt;Geräteklasse&gt;_&lt;Band&gt;_&lt;Kriterium&gt;.
        /// Kriterium, Band und Geräteklasse müssen in den Vorräten von <see cref="DbWerte"/> stehen;
        /// bei <c>false</c> nennt <paramref name="grund"/> den Fehler.</summary>
        public static bool SchluesselZerlegen(string? schluessel, out string geraeteklasse, out string band, out string kriterium, out string grund)
        {
            const string praefix = "FGAS_IV_";
            geraeteklasse = band = kriterium = null!;
            string rest = schluessel ?? "";
            if (!rest.StartsWith(praefix, StringComparison.Ordinal))
            {
                grund = "Präfix FGAS_IV_ fehlt";
                return false;
            }
            rest = rest.Substring(praefix.Length);
            // Splitting from the right lets the device class itself contain underscores:
            // "FGAS_IV_SPLIT_LUFTWASSER_B_K" gives class "SPLIT_LUFTWASSER", band "B", criterion
            // "K".
            int trennerKriterium = rest.LastIndexOf('_');
            // A separator at position 0 would leave an empty front part, so it counts as missing
            // just like no separator.
            if (trennerKriterium <= 0)
            {
                grund = "Kriterium fehlt";
                return false;
            }
            string teilKriterium = rest.Substring(trennerKriterium + 1);
            rest = rest.Substring(0, trennerKriterium);
            int trennerBand = rest.LastIndexOf('_');
            if (trennerBand <= 0)
            {
                grund = "Band oder Geräteklasse fehlt";
                return false;
            }
            string teilBand = rest.Substring(trennerBand + 1);
            string teilKlasse = rest.Substring(0, trennerBand);
            // Criterion, band and class are checked in that order, so the reason names the first
            // part that is not in its DbWerte list; the check is case-sensitive.
            if (!Enthaelt(DbWerte.FGAS_KRITERIEN, teilKriterium))
            {
                grund = "unbekanntes Kriterium " + teilKriterium;
                return false;
            }
            if (!Enthaelt(DbWerte.FGAS_BAENDER, teilBand))
            {
                grund = "unbekanntes Band " + teilBand;
                return false;
            }
            if (!Enthaelt(DbWerte.FGAS_KLASSEN, teilKlasse))
            {
                grund = "unbekannte Geräteklasse " + teilKlasse;
                return false;
            }
            geraeteklasse = teilKlasse;
            band = teilBand;
            kriterium = teilKriterium;
            // On success grund is null; it holds text only when the method returns false.
            grund = null!;
            return true;
        }

        /// <summary><para>DB-Gerätearten der Kältemaschinen auf die F-Gase-Geräteklasse (2024/573
        /// Anhang II Abschnitt A).</para><para>
        /// Einordnung je Gerätetyp:
        /// * Kaltwassersätze (Luft, Wasser, Freikühlung) → KUEHLER.
        /// * Absorptionskaltwassersätze → ABSORPTION.
        ///
        /// Alle übrigen Gerätearten bleiben ohne Klasse.
        /// </para></summary>
        public static string? GeraeteklasseKaeltemaschine(string? geraeteart)
        {
            string art = (geraeteart ?? "").Trim();
            // Comparison ignores case after trimming, so "kws_luft " still maps to KUEHLER.
            if (Gleich(art, "KWS_LUFT") || Gleich(art, "KWS_WASSER") || Gleich(art, "KWS_FREIKUEHLUNG")) return "KUEHLER";
            if (Gleich(art, "ABSORPTION")) return "ABSORPTION";
            // An unknown or empty device type gives null, which puts the unit outside the F-gas
            // scope (not checked) rather than marking it allowed.
            return null;
        }

        /// <summary>Wärmepumpen-Klasse aus der Typ/Bauart-Belegung der DB
        /// (Anlage-Projektpruefung.md §2: Tab_WP.Typ Werte „Luft-Wasser"/"Sole-Wasser";
        /// <see cref="WP_BAUART_MONOBLOCK"/>, <see cref="WP_BAUART_KOMPAKT"/> und <see cref="WP_BAUART_SPLIT"/>): Luft-Wasser + Monoblock/Kompakt →
        /// MONOBLOCK; Luft-Wasser + Split → SPLIT_LUFTWASSER.
        /// Sole-Wasser und jede andere Belegung: keine Klasse.</summary>
        public static string? GeraeteklasseWaermepumpe(string? bauart, string? typ)
        {
            // Only air-to-water units get a class; brine-to-water and any other type yield null
            // regardless of the construction type.
            if (!Gleich((typ ?? "").Trim(), "Luft-Wasser")) return null;
            string b = (bauart ?? "").Trim();
            if (Gleich(b, WP_BAUART_MONOBLOCK) || Gleich(b, WP_BAUART_KOMPAKT)) return "MONOBLOCK";
            if (Gleich(b, WP_BAUART_SPLIT)) return "SPLIT_LUFTWASSER";
            return null;
        }

        /// <summary>Projektion des bekannten Kältemittels (lokales oder Norm-Katalog, einheitlich
        /// über <see cref="KaeltemittelCtrl"/>) auf die prüfbaren Merkmale. Gruppe und F-Gas-Markierung
        /// kommen aus der Datenbank -> Entscheidung §3.3 Schicht 1.</summary>
        public static KaeltemittelStoff Stoff(KaeltemittelCtrl.Kaeltemittelsatz satz)
            => satz == null ? null! : new KaeltemittelStoff(satz.Code, satz.Gruppe, satz.GWP, satz.F_Gas);

        /// <summary>
        /// Case is ignored here for the device mappings, while Enthaelt for key parts compares
        /// exactly.
        /// </summary>
        private static bool Gleich(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        private static bool Enthaelt(IReadOnlyList<string> vorrat, string wert)
        {
            foreach (string punkt in vorrat)
                if (string.Equals(punkt, wert, StringComparison.Ordinal)) return true;
            return false;
        }
    }
}
