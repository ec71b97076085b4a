namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Ableitung der Staffel-Klasse eines Gebäudebestandteils: Bauteilart-Wurzel, Randbedingung,
    /// Bauweise, Hauptschicht, Aufbauklasse und Bauteil-Name.
    ///
    /// Die Ableitung ist rein funktional über Texte und typisierte Eingaben.
    /// </summary>
    public static class BauteilkatalogStaffel
    {
        /// <summary>Schichten dünner als dies sind keine Hauptschicht (dazu gekehrte Berappung, Anstriche).</summary>
        public const double HAUPTSCHICHT_MIN_M = 0.08;

        /// <summary>Ab dieser Wärmeleitfähigkeit (W/(m·K)) gilt eine Schicht nicht als Dämmung.</summary>
        public const double DAEMMUNG_LAMBDA_MAX = 0.07;

        /// <summary>Eine massive Hauptschicht mit dieser Dichte oder mehr (kg/m³) gilt als massiv gebaut.</summary>
        public const double MASSIV_RHO_MIN = 600;

        /// <summary>Reicht die Speichermasse des Schichtpakets (ρ·Dicke) an diesen Wert (kg/m²),
        /// gilt das Paket als massiv gebaut.</summary>
        public const double MASSIV_FLAECHENMASSE_MIN = 150;

        /// <summary>Mindestdicke einer Vorsatzschale, die die Ortsangabe „Kernlage" auslöst.</summary>
        public const double SCHALE_MIN_M = 0.05;

        // === Bauteil-Name ====================================================================

        /// <summary>Höchstlänge des ganzen Bauteil-Namens.</summary>
        public const int NAME_MAX = 80;

        private static readonly string[] MASSIVE_GRUPPEN = { "BETON", "MAUERWERK", "ESTRICHE" };

        /// <summary>Kleinschreibung und Umlautauflösung — für den Vergleich von Textquellen und Schichtnamen.</summary>
        public static string Falten(string s)
        {
            return (s ?? "").ToLowerInvariant()
                .Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("ß", "ss");
        }

        private static bool Hat(string t, params string[] woerter)
        {
            // Ordinal substring search: a pattern also matches inside longer words, e.g. "sohle"
            // inside any compound containing it.
            return woerter.Any(w => t.Contains(w, StringComparison.Ordinal));
        }

        // === Randbedingung ===================================================================

        /// <summary>
        /// Wurzel der IFC-Bauteilart und die aus dem Quelltext ablesbare Randbedingung. Erdreich gilt für
        /// Wände und Bodenplatten (Sohlplatten). Unvollständig = null Randbedingung, aber immer eine
        /// Bauteilart: eine Decke ist eine Decke, auch wenn offen bleibt ob Geschoss- oder Dachdecke.
        /// </summary>
        public static (string bauteilart, string randbedingung, string klasse) ArtUndRand(
            string bauteilart, string text)
        {
            // Folding both sides lets the patterns be written lowercase and without umlauts; they
            // must stay in that form to match.
            var t = Falten(text);
            bool unbeheizt = Hat(t, "unbeheizt", "nicht beheizt", "unheated");
            bool erdreich = Hat(t, "erdreich", "erdberuehrt", "erdanliegend", "gegen erde", "ground");

            switch (bauteilart)
            {
                case "AUSSENWAND":
                case "INNENWAND":
                {
                    // A cellar wall counts as ground-touching even when it came in as an inner
                    // wall; a bare ground hint only moves outer walls.
                    if (Hat(t, "kellerwand", "kelleraussenwand", "kellerausenwand")
                        || (erdreich && bauteilart == "AUSSENWAND"))
                        return ("AUSSENWAND", "ERDREICH", "AUSSENWAND_ERDREICH");
                    // Unheated is checked before the inner-wall test, so an outer wall with this
                    // hint is reclassified as an inner wall against an unheated zone.
                    if (unbeheizt)
                        return ("INNENWAND", "UNBEHEIZT", "INNENWAND");
                    // Wandart innen entscheidet ohne Text.
                    if (bauteilart == "INNENWAND" || Hat(t, "innenwand", "trennwand", "zwischenwand",
                        "wohnungstrennwand"))
                        return ("INNENWAND", "ZONE", "INNENWAND");
                    // Außenwand-Herkunft ohne weiteren Hinweis: gegen Außenluft - der Regelfall.
                    return ("AUSSENWAND", "AUSSENLUFT", "AUSSENWAND");
                }
                case "DECKE":
                case "BODENPLATTE":
                {
                    // Erdreich zuerst - auch vor dem „Außenluft"-Muster „nach unten gegen außen".
                    if (Hat(t, "bodenplatte", "sohle") || erdreich || bauteilart == "BODENPLATTE")
                        return ("BODENPLATTE", "ERDREICH", "BODENPLATTE");
                    // Top-floor patterns come before the cellar patterns and before the general
                    // unheated flag, so a top ceiling to an unheated attic stays DECKE_OBEN.
                    if (Hat(t, "oberste geschossdecke", "dachboden", "dachraum", "spitzboden", "zum dach"))
                        return ("DECKE", "UNBEHEIZT", "DECKE_OBEN");
                    if (Hat(t, "kellerdecke", "zum keller", "ueber keller", "gegen keller") || unbeheizt)
                        return ("DECKE", "UNBEHEIZT", "DECKE_UNTEN");
                    if (Hat(t, "aussenluft", "auskragend", "durchfahrt", "ueber luft", "nach unten gegen aussen"))
                        return ("DECKE", "AUSSENLUFT", "DECKE_UNTEN");
                    if (Hat(t, "geschossdecke", "zwischendecke", "trenndecke", "wohnungstrenndecke"))
                        return ("DECKE", "ZONE", "GESCHOSSDECKE");
                    return ("DECKE", null, null);
                }
                case "DACH":
                {
                    // Flat-roof words are tested first because the generic "geneigt" of the
                    // pitched-roof list is also contained in "flach geneigt".
                    if (Hat(t, "flachdach", "flach geneigt", "umkehrdach", "warmdach", "gruendach"))
                        return ("DACH", "AUSSENLUFT", "FLACHDACH");
                    if (Hat(t, "steildach", "sparren", "satteldach", "geneigt", "pultdach", "walmdach", "mansard"))
                        return ("DACH", "AUSSENLUFT", "STEILDACH");
                    return ("DACH", "AUSSENLUFT", null);
                }
                case "TUER":
                case "FENSTER":
                {
                    var gl = Bauteilkatalog.GliederungAusBauteilart(bauteilart, null);
                    return (bauteilart, "AUSSENLUFT", gl.Klasse);
                }
                default:
                {
                    var gl = Bauteilkatalog.GliederungAusBauteilart(bauteilart, null);
                    return (bauteilart, null, gl.Klasse);
                }
            }
        }

        // === Hauptschicht und Bauweise ========================================================

        /// <summary>Liegt die Schicht eindeutig im Dämmstoff-Bereich der Normtafel?</summary>
        private static bool IstDaemmung(StaffelSchicht s)
        {
            if (s.Luft)
                return false;
            if (s.Gruppe == "DAEMMSTOFFE")
                return true;
            return s.Lambda.HasValue && s.Lambda.Value > 0
                && s.Lambda.Value < DAEMMUNG_LAMBDA_MAX;
        }

        /// <summary>
        /// Hauptschicht: die dickste Schicht, die weder Luft noch Dämmung ist und mindestens
        /// <see cref="HAUPTSCHICHT_MIN_M"/> dick ist - sie bestimmt Bauweise und Gruppe. -1, wenn keine.
        /// </summary>
        public static int Hauptschicht(IReadOnlyList<StaffelSchicht> schichten)
        {
            int haupt = -1;
            for (int i = 0; i < schichten.Count; i++)
            {
                var s = schichten[i];
                if (s.Luft || IstDaemmung(s))
                    continue;
                if (s.Dicke < HAUPTSCHICHT_MIN_M)
                    continue;
                // The 1e-9 margin keeps the first of two equally thick layers, so rounding noise
                // cannot switch the main layer to a later one.
                if (haupt < 0 || s.Dicke > schichten[haupt].Dicke + 1e-9)
                    haupt = i;
            }
            return haupt;
        }

        /// <summary>
        /// Bauweise MASSIV oder LEICHT: die Art der Hauptschicht entscheidet. Ohne Hauptschicht, oder wenn
        /// deren Art nicht entscheidet, gilt die Speichermasse des ganzen Pakets (∑ ρ·Dicke); fehlt dafür
        /// eine Dichte, ist die Bauweise unentscheidbar und bleibt leer.
        /// </summary>
        public static string Bauweise(IReadOnlyList<StaffelSchicht> schichten, int abschnitte)
        {
            if (schichten == null || schichten.Count == 0)
                return null;
            // With more than one section, any wood layer inside a section decides LEICHT before
            // the thickest layer is even looked at, so a thicker board cannot turn a stud wall
            // massive.
            if (abschnitte > 1 && schichten.Any(s => s.InAbschnitt && s.Gruppe == "HOLZ"))
                return "LEICHT"; // Holz im Ständerbereich, auch wenn die Plattentafel dicker ist.
            int haupt = Hauptschicht(schichten);
            if (haupt >= 0)
            {
                var s = schichten[haupt];
                if (MASSIVE_GRUPPEN.Contains(s.Gruppe))
                    return "MASSIV";
                if (s.Gruppe == "HOLZ")
                    return "LEICHT";
                if (s.Rho.HasValue)
                    return s.Rho.Value >= MASSIV_RHO_MIN ? "MASSIV" : "LEICHT";
            }
            // Speichermasse des ganzen Pakets, wenn Dichten vorliegen — ohne Hauptschicht,
            // oder mit einer, deren Art und Dichte nicht entscheiden.
            var masseSchichten = schichten.Where(x => !x.Luft).ToList();
            // A single layer without density makes the sum meaningless, so the result stays empty
            // instead of underestimating the mass.
            if (masseSchichten.Count == 0 || masseSchichten.Any(x => !x.Rho.HasValue))
                return null;
            // Example: 0.175 m at 900 kg/m³ gives 157.5 kg/m², which reaches 150 and counts as
            // MASSIV; thickness is in metres, so the sum is in kg/m².
            if (masseSchichten.Sum(x => x.Rho.Value * x.Dicke) >= MASSIV_FLAECHENMASSE_MIN)
                return "MASSIV";
            return "LEICHT";
        }

        /// <summary>
        /// U-Wert aus λ und d der Schichten unter Anbau der Übergangswiderstände — nur wenn alle Schichten
        /// homogen sind; bei Abschnitten oder fehlendem λ bzw. fehlender Dicke ist kein U-Wert ermittelbar.
        /// </summary>
        public static double? UAusSchichten(IReadOnlyList<StaffelSchicht> schichten, int abschnitte,
            double? rsi, double? rse)
        {
            if (schichten == null || schichten.Count == 0 || abschnitte > 1)
                return null;
            // Without transfer resistances from the caller, 0.13 inside and 0.04 outside are
            // assumed. Example: a single layer of 0.24 m with λ 0.8 gives R = 0.17 + 0.3 = 0.47,
            // so U ≈ 2.13.
            double r = (rsi ?? 0.13) + (rse ?? 0.04);
            foreach (var s in schichten)
            {
                // The negated comparisons also catch a missing λ, since null > 0 is false; one
                // unusable layer makes the whole U unknown rather than too optimistic.
                if (!(s.Lambda > 0) || !(s.Dicke > 0))
                    return null;
                r += s.Dicke / s.Lambda.Value;
            }
            return r > 0 ? (double?)(1.0 / r) : null;
        }

        // === Ableitung der gesamten Staffel ===================================================

        /// <summary>
        /// Leitet Bauteilart-Wurzel, Randbedingung, Gliederung, Bauweise, U, Baualterklasse und den
        /// Bauteil-Namen ab. Haustechnik erhält nur Bauteilart und Gliederung.
        /// </summary>
        public static StaffelErgebnis Ableiten(StaffelEingang e)
        {
            var z = new StaffelErgebnis();

            string art, rand, klasse;
            // Haustechnik wird nicht nach Text und Randbedingung eingeordnet.
            (art, rand, klasse) = e.Haustechnik
                ? (e.Bauteilart, null, null)
                : ArtUndRand(e.Bauteilart, e.Name + " " + e.Beschreibung);

            // Decke ohne Spezifikum: Geschossdecke, ZONE / GESCHOSSDECKE ist sichtbares Ergebnis
            if (!e.Haustechnik && art == "DECKE" && rand == null && klasse == null)
            {
                rand = "ZONE";
                klasse = "GESCHOSSDECKE";
                z.GeschossdeckeAusVorgabe = true;
            }

            z.Bauteilart = art;
            z.Randbedingung = rand;
            var gliederung = Bauteilkatalog.GliederungAusBauteilart(art, null);
            z.Gruppe = gliederung.Gruppe;
            z.Klasse = klasse ?? gliederung.Klasse;

            // Building services get only type and grouping; construction, U, age class and name
            // stay unset.
            if (e.Haustechnik)
                return z;

            z.Bauweise = Bauweise(e.Schichten, e.Abschnitte);
            // Ein Quell-U gewinnt über den Schichtrechnungswert.
            z.U = (e.UQuelle ?? 0) > 0 ? e.UQuelle : UAusSchichten(e.Schichten, e.Abschnitte, e.Rsi, e.Rse);
            z.G = e.G;
            z.MitSchichten = e.Schichten.Count > 0;

            z.Baualter = Baualterableitung.Ableiten(e.Infotext, e.Knotentexte,
                art, rand, z.Klasse, z.Bauweise, z.U);

            // The closure keeps the layer list, so the name can later be rebuilt with more decimal
            // places for uniqueness.
            z.MitStellen = stellen => Name(z, e.Schichten, stellen);
            z.Name = z.MitStellen(2);

            return z;
        }

        // === Bauteil-Name =====================================================================

        private static string Cm(double m)
        {
            return (m * 100).ToString("0.#", CultureInfo.CurrentCulture);
        }

        /// <summary>Text der Baualterklasse; null, wenn keine oder die volle Spanne vorliegt.</summary>
        public static string KlassenText(Baualterspanne? b)
        {
            if (!b.HasValue)
                return null;
            var spanne = b.Value;
            const string klassen = "ABCDEFGHIJKLM";
            char erste = klassen[0];
            char letzte = klassen[klassen.Length - 1];
            // The full span A to M carries no information, so no age text is given.
            if (spanne.Von == erste && spanne.Bis == letzte)
                return null;
            if (spanne.Von == spanne.Bis)
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_NAME_KLASSE, spanne.Von);
            if (spanne.Von == erste)
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_NAME_KLASSE_BIS, spanne.Bis);
            if (spanne.Bis == letzte)
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_NAME_KLASSE_AB, spanne.Von);
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_NAME_KLASSE_SPANNE,
                spanne.Von, spanne.Bis);
        }

        /// <summary>
        /// Bauteil-Name aus Kopf, Hauptschicht, Dämmung, Baualterklasse, U und g; wird er zu lang,
        /// fallen erst Dämmung, dann Hauptschicht weg, zuletzt wird gekürzt.
        /// </summary>
        public static string Name(StaffelErgebnis z, IReadOnlyList<StaffelSchicht> schichten, int stellen)
        {
            string kopf = Bauteilkatalog.KlasseText(false, z.Klasse);
            if (string.IsNullOrEmpty(kopf))
                kopf = z.Bauteilart == "DACH" ? MyResource.Resource.BKIZ_NAME_ART_DACH
                    : z.Bauteilart == "DECKE" ? MyResource.Resource.BKIZ_NAME_ART_DECKE
                    : Bauteilkatalog.GruppeText(false, z.Gruppe);
            if (string.IsNullOrEmpty(kopf))
                return null;

            // A window with neither U nor g gets its own head text in place of the class text.
            if (z.Bauteilart == "FENSTER" && !(z.U > 0) && !(z.G > 0))
                kopf = MyResource.Resource.BKIZ_NAME_FENSTER_OHNE;
            // For ceilings the class text already says which unheated side is meant, so the marker
            // is only added for other parts.
            if (z.Randbedingung == "UNBEHEIZT" && z.Klasse != "DECKE_UNTEN" && z.Klasse != "DECKE_OBEN")
                kopf = kopf + " " + MyResource.Resource.BKIZ_NAME_UNBEHEIZT;
            if (!string.IsNullOrEmpty(z.Bauweise))
                kopf = kopf + " " + TypaufbaustaffelSchema.BauweiseText(z.Bauweise);

            string schicht = null;
            string daemmung = null;
            if (schichten != null && schichten.Count > 0)
            {
                int haupt = Hauptschicht(schichten);
                if (haupt >= 0)
                {
                    var s = schichten[haupt];
                    string art = !string.IsNullOrEmpty(s.Klasse) ? Bauteilkatalog.KlasseText(true, s.Klasse)
                        : !string.IsNullOrEmpty(s.Gruppe) ? Bauteilkatalog.GruppeText(true, s.Gruppe)
                        : null;
                    if (!string.IsNullOrEmpty(art))
                        schicht = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_NAME_SCHICHT,
                            art, Cm(s.Dicke));
                }

                // Dickste Dämmschicht.
                int daemm = -1;
                for (int i = 0; i < schichten.Count; i++)
                {
                    if (IstDaemmung(schichten[i]) && schichten[i].Dicke > 0
                        && (daemm < 0 || schichten[i].Dicke > schichten[daemm].Dicke + 1e-9))
                        daemm = i;
                }
                if (daemm >= 0)
                {
                    string vorlage = MyResource.Resource.BKIZ_NAME_DAEMMUNG;
                    // Layers are taken in list order: insulation before the main layer reads as
                    // inside, after it as outside, unless a massive leaf of at least 5 cm follows,
                    // which makes it core insulation.
                    if (haupt >= 0 && daemm < haupt)
                        vorlage = MyResource.Resource.BKIZ_NAME_DAEMMUNG_INNEN;
                    else if (haupt >= 0 && daemm > haupt)
                        vorlage = schichten.Skip(daemm + 1).Any(x => !x.Luft && !IstDaemmung(x)
                                && x.Dicke >= SCHALE_MIN_M && MASSIVE_GRUPPEN.Contains(x.Gruppe))
                            ? MyResource.Resource.BKIZ_NAME_DAEMMUNG_KERN
                            : MyResource.Resource.BKIZ_NAME_DAEMMUNG_AUSSEN;
                    daemmung = string.Format(CultureInfo.CurrentCulture, vorlage, Cm(schichten[daemm].Dicke));
                }
            }

            string klasse = KlassenText(z.Baualter);
            string u = z.U > 0
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_NAME_U,
                    z.U.Value.ToString("F" + stellen.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture))
                : null;
            string g = z.G > 0 && (z.Bauteilart == "FENSTER" || z.Bauteilart == "TUER")
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_NAME_G,
                    z.G.Value.ToString("F2", CultureInfo.CurrentCulture))
                : null;

            string Zusammen(string mitSchicht, string mitDaemmung)
            {
                return string.Join(", ", new[] { kopf, mitSchicht, mitDaemmung, klasse, u, g }
                    .Where(x => !string.IsNullOrEmpty(x)));
            }

            // Shortening drops insulation first, then the main layer; only if head, age class, U
            // and g alone still exceed 80 characters is the text cut.
            string name = Zusammen(schicht, daemmung);
            if (name.Length > NAME_MAX)
                name = Zusammen(schicht, null);
            if (name.Length > NAME_MAX)
                name = Zusammen(null, null);
            if (name.Length > NAME_MAX)
                return name.Substring(0, NAME_MAX).TrimEnd();
            return name;
        }

        /// <summary>
        /// Macht gleiche Namen je Bauteilart eindeutig: erst über eine weitere U-Stelle, sonst über eine
        /// laufende Nummer. Gibt die Zahl der geänderten Sätze zurück.
        /// </summary>
        public static int Eindeutig(IList<(string, StaffelErgebnis)> saetze)
        {
            var geaendert = new HashSet<string>(StringComparer.Ordinal);
            var benannt = saetze.Where(x => x.Item2?.Name != null).ToList();

            var gleiche = benannt.GroupBy(x => (x.Item2.Bauteilart, x.Item2.Name))
                .Where(gr => gr.Count() > 1).ToList();
            foreach (var gruppe in gleiche)
            {
                // First try: one more U decimal place. Parts without U keep their name and are
                // left to the numbering below.
                var namen = gruppe.Select(x => x.Item2.U > 0 && x.Item2.MitStellen != null
                    ? x.Item2.MitStellen(3)
                    : x.Item2.Name).ToList();
                // The longer names are only taken when they actually separate at least two
                // entries; otherwise the group is left for numbering.
                if (namen.Distinct(StringComparer.Ordinal).Count() >= 2)
                {
                    int i = 0;
                    foreach (var satz in gruppe)
                    {
                        string neu = namen[i++];
                        if (neu != satz.Item2.Name)
                        {
                            satz.Item2.Name = neu;
                            // A null key is counted as the empty string, so several entries
                            // without key count as one change.
                            geaendert.Add(satz.Item1 ?? "");
                        }
                    }
                }
            }

            // Grouping again runs on the names just changed, so only what is still equal gets a
            // running number.
            var nochGleiche = benannt.GroupBy(x => (x.Item2.Bauteilart, x.Item2.Name))
                .Where(gr => gr.Count() > 1).ToList();
            foreach (var gruppe in nochGleiche)
            {
                int nummer = 1;
                // Sorting by key makes the numbering repeatable; the first entry keeps its name,
                // the rest get " (2)", " (3)" and so on.
                foreach (var satz in gruppe.OrderBy(x => x.Item1, StringComparer.Ordinal))
                {
                    if (nummer > 1)
                    {
                        string zusatz = " (" + nummer.ToString(CultureInfo.InvariantCulture) + ")";
                        string name = satz.Item2.Name;
                        // The name is cut before the suffix is added so the result stays within 80
                        // characters.
                        if (name.Length + zusatz.Length > NAME_MAX)
                            name = name.Substring(0, NAME_MAX - zusatz.Length).TrimEnd();
                        satz.Item2.Name = name + zusatz;
                        geaendert.Add(satz.Item1 ?? "");
                    }
                    nummer++;
                }
            }
            return geaendert.Count;
        }

        /// <summary>
        /// Schlüssel für gleichwertige Bauteile ohne Schichten; null für Haustechnik, Sonstiges,
        /// Bauteile mit Schichten und solche ohne U (bzw. ohne g bei Fenstern und Türen).
        /// </summary>
        public static string Gleichschluessel(StaffelErgebnis z, bool haustechnik)
        {
            string W(double? wert)
            {
                if (!wert.HasValue)
                    return "-";
                // The round-trip format keeps every digit, so only exactly equal values share a
                // key.
                return wert.Value.ToString("R", CultureInfo.InvariantCulture);
            }

            if (z == null || haustechnik || z.MitSchichten || z.Bauteilart == "SONSTIGES")
                return null;
            bool oeffnung = z.Bauteilart == "FENSTER" || z.Bauteilart == "TUER";
            // A part needs a positive U, or for openings a positive g, to be comparable at all.
            if (!(z.U > 0) && !(oeffnung && z.G > 0))
                return null;

            return string.Join("|", new[]
            {
                z.Bauteilart,
                z.Randbedingung ?? "-",
                z.Klasse ?? "-",
                z.Baualter?.Von.ToString() ?? "-",
                z.Baualter?.Bis.ToString() ?? "-",
                W(z.U),
                oeffnung ? W(z.G) : "",
            });
        }

        /// <summary>Zählklasse der Baualterableitung: 0 sicher, 1 unsicher, 2 aus dem U-Band, 3 keine.</summary>
        public static int Zaehlklasse(Baualterspanne? b)
        {
            if (!b.HasValue)
                return 3;
            var spanne = b.Value;
            // A value derived from the U band is counted apart, whatever its certainty flag.
            if (spanne.Herkunft == "U_BAND")
                return 2;
            return spanne.Sicher ? 0 : 1;
        }
    }
}
