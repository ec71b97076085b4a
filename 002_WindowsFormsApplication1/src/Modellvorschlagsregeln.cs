/*
 * Builds the suggestion records (Pruefvorschlag) that a model check offers for components and
 * zones: a construction for a component, a class-based U-value for a component above the class
 * target, a missing top or bottom envelope surface of a zone, moving zone partition surfaces to
 * the opposite zone, and a room profile for a zone. All methods are static and read from the
 * Modellpruefstand passed in. Aufbau tries its sources in a fixed order: a construction already
 * used in the project, then the dialog-style catalog choice when a target U exists, then a catalog
 * pick inside a band around the target, then a type construction. Umhaengen finds partition pairs
 * that could be moved, Umzuhaengen picks the parts of one confirmed suggestion, and Umgehaengt
 * applies confirmed suggestions to a list of zone copies.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Vorschlagsregeln der Modellprüfung (ADR-0147): Aufbau, U-Wert, Hüllbauteil, Trennflächen und
    /// Raumprofil – mit der Begründung, die der Befund zeigt.
    /// </summary>
    internal static class Modellvorschlagsregeln
    {
        // Enger Bestätigungsschwellwert: ein gewählter Aufbau darf höchstens 25 Prozent vom Zielwert
        // abweichen (1.1.0, ADR-0149)
        internal const double KATALOG_U_BAND = 0.25;

        // Schwelle für die Einordnung nach der Neigung (Grad)
        internal const double DACH_FLACH_BIS_GRAD = 10.0;

        /// <summary>Zahl für die Ausgabe.</summary>
        private static string Zahl(double w)
        {
            // Rounds to three decimals and prints at most three, with no trailing zeros, in the
            // current culture: 0.24 prints as "0.24" and 1.0 as "1".
            return Math.Round(w, 3).ToString("0.###", CultureInfo.CurrentCulture);
        }

        /// <summary>Abstand zweier U-Werte; fehlt einer, sehr groß.</summary>
        private static double Abstand(double? u, double? ziel)
        {
            // The MaxValue result makes a missing value sort after every real distance in the
            // ascending ThenBy orderings that use this helper.
            return u.HasValue && ziel.HasValue ? Math.Abs(u.Value - ziel.Value) : double.MaxValue;
        }

        /// <summary>Gebäudeklasse als Kurzzeichen A bis E; sonst leer.</summary>
        internal static char? Klasse(string baualtersklasse)
        {
            // A null class is treated like an empty one, so the result is null and not an
            // exception.
            string w = (baualtersklasse ?? "").Trim();
            // Only the first character counts, and it must be a letter: "c 1969" gives 'C', while
            // "1969" or "" gives null. Any letter is accepted, not just A to E.
            return w.Length > 0 && char.IsLetter(w[0]) ? char.ToUpperInvariant(w[0]) : (char?)null;
        }

        /// <summary>Vorschlag, der einem Bauteil fehlt.</summary>
        internal static Pruefvorschlag Aufbau(Modellpruefstand s, BauteilModel b)
        {
            // Only a positive U-value on the component counts as a file value; zero or negative
            // behaves like no value.
            double? uDatei = b.U_Wert.HasValue && b.U_Wert.Value > 0 ? b.U_Wert.Value : (double?)null;
            // The boundary key from Modellpruefung.Rand; anchor candidates must have the same key
            // and the same Bauteilart as this component.
            string rand = Modellpruefung.Rand(b);

            // Zuerst Anker: ein im Raummodell schon verwendeter Aufbau des gleichen Bauteils und Randes
            var projekt = s.Zonen
                .SelectMany(z => z.Bauteile ?? new List<BauteilModel>())
                .Where(x => x.ID_Aufbau.HasValue && x.Bauteilart == b.Bauteilart && Modellpruefung.Rand(x) == rand
                         && s.Projektaufbauten.TryGetValue(x.ID_Aufbau.Value, out Aufbaukennung a)
                         && !a.Ungeeignet && !a.SchichtOhneStoffwert && !a.NurU)
                .GroupBy(x => x.ID_Aufbau.Value)
                .Select(g => (K: s.Projektaufbauten[g.Key], F: g.Sum(x => x.Flaeche)))
                .OrderByDescending(x => x.F)
                .ThenBy(x => Abstand(x.K.UAm(b), uDatei))
                .ThenBy(x => x.K.Id)
                .FirstOrDefault();
            // The anchor query orders constructions by their total area in the model, then by
            // U-distance to the file value, then by lowest Id. FirstOrDefault on an empty result
            // gives a default tuple whose K is null, so this test means "an anchor was found".
            if (projekt.K != null)
                return new Pruefvorschlag(Vorschlagsart.Aufbau, Vorschlagsherkunft.Projektaufbau,
                    Modellpruefung.Ressource("MP_VORSCHLAG_PROJEKTAUFBAU", projekt.K.Bezeichner), projekt.K.Id, null, null, null,
                    null, projekt.K.UAm(b), null, null, null, null, null, false, null);

            // Bezugswert für den Gebäudekatalog: eine vorhandene Datei-U-Wert-Angabe, sonst der Klassenwert
            // der Vorgabe [21] – bei neuen Bauteilen also immer der Klassenvorschlag
            double? klassenU = uDatei.HasValue ? null : KlassenU(s, b);
            // The target is the file U if present, otherwise the class U. It can still be null if
            // neither exists.
            double? ziel = uDatei.HasValue ? uDatei : klassenU;
            // The class note is appended to every catalog or type suggestion text below, but only
            // when the class value was actually used as the target.
            string zusatz = klassenU.HasValue
                ? Modellpruefung.Ressource("MP_VORSCHLAG_ZUSATZ_KLASSE",
                    Zahl(klassenU.Value), Vorgabekennung(s))
                : "";

            // Dann der Baukatalog – derselbe Abgleich wie im Aufbaudialog (Name-Typgruppe geht vor
            // Typ-Typgruppe), Gruppe, Klasse, dann U am Zielwert
            Typgruppentreffer gruppe = Aufbaugruppenabgleich.Abgleichen(b.Bezeichner);
            // Catalog class such as FLACHDACH or GESCHOSSDECKE; Katalogwahl prefers entries with
            // this exact class.
            string klasse = Aufbauklasse(b);

            // 1.1.21/1.1.22: mit einem Zielwert entscheidet zuerst die Aufbauwahl; sonst wählt die
            // bestehende Katalogwahl nach U, wie bei 0.12.0 verlangt
            if (ziel.HasValue)
            {
                // The dialog's own selection is tried only with a target. It returns null when no
                // catalog exists or the component's type or boundary cannot be mapped.
                var wahl = Wahltreffer(s, b, ziel.Value);
                // Both the matched construction and the selection result must be present;
                // otherwise control falls through to the banded catalog pick.
                if (wahl.HasValue && wahl.Value.Item1 != null && wahl.Value.Item2 != null)
                {
                    var treffer = wahl.Value;
                    // The text joins the catalog message, the selection's own reasoning after ";
                    // ", and the class note.
                    return new Pruefvorschlag(Vorschlagsart.Aufbau, Vorschlagsherkunft.Katalogaufbau,
                        Modellpruefung.Ressource("MP_VORSCHLAG_KATALOGAUFBAU", treffer.Item1.Bezeichner, Zahl(treffer.Item2.U))
                            + "; " + treffer.Item2.Begruendung + zusatz,
                        treffer.Item1.Id, null, null, null, null, treffer.Item2.U, null, null, null, null, klassenU, false, null);
                }
            }

            // Without a target this pick has no band filter and ranks all matching catalog
            // entries. With a target it only considers entries within KATALOG_U_BAND of it.
            var aus_katalog = Katalogwahl(s, b, ziel, gruppe, klasse);
            // The name suffix is added only when the chosen entry really belongs to the type group
            // that the component name matched.
            if (aus_katalog.Item1 != null)
                return new Pruefvorschlag(Vorschlagsart.Aufbau, Vorschlagsherkunft.Katalogaufbau,
                    Modellpruefung.Ressource("MP_VORSCHLAG_KATALOGAUFBAU",
                        aus_katalog.Item1.Bezeichner, Zahl(aus_katalog.Item2))
                        + (TrifftGruppe(aus_katalog.Item1, gruppe) ? NameZusatz(b, gruppe) : "") + zusatz,
                    aus_katalog.Item1.Id, null, null, null, null, aus_katalog.Item2, null, null, null, null, klassenU, false, null);

            // TypU is asked only when there is no target at all. It returns null for any component
            // that has a class target field.
            double? typU = ziel.HasValue ? null : TypU(s, b);

            // Nur Katalogaufbau: kein Rückfall auf den Typaufbau (1.1.2)
            if (!s.NurKatalogaufbau)
            {
                // The type construction is sized on the file or class target, and on the helper
                // TypU only when there is no target.
                double? wert = ziel ?? typU;
                if (wert != null)
                {
                    // Typaufbau returns null when the type or boundary cannot be mapped or gets no
                    // suggestion, so the null-conditional guards both that result and its Typ.
                    var ersatz = Typaufbau(s, b, wert.Value);
                    TypaufbauSaat typ = ersatz?.Typ;
                    if (typ != null)
                    {
                        // The message shows the requested U-value wert, not a value recalculated
                        // from the type construction.
                        string detail = Modellpruefung.Ressource("MP_VORSCHLAG_TYPAUFBAU", typ.Bezeichner, Zahl(wert.Value));
                        // A provenance text from Ersatzaufbau takes priority. Only without it does
                        // a timber name match add the name suffix.
                        string herkunft = Ersatzaufbau.Typherkunft(ersatz);
                        return new Pruefvorschlag(Vorschlagsart.Aufbau, Vorschlagsherkunft.Typaufbau,
                            detail + (herkunft != null ? "; " + herkunft
                                : Leicht(gruppe) ? NameZusatz(b, gruppe) : "") + zusatz,
                            null, typ.Code, null, null, null, wert.Value, null, null, null, null, klassenU ?? typU, false, null);
                    }
                }
            }

            // No project, catalog or type source produced anything, or NurKatalogaufbau blocked
            // the type fallback.
            return null;
        }

        /// <summary>Die Wahl des Aufbaudialogs: die Katalogaufbauten gehen als Kandidaten an die
        /// Aufbauwahl. Ohne Katalog, Bauteilart, Rand oder Wahl null.</summary>
        internal static (Aufbaukennung, Aufbauwahltreffer)? Wahltreffer(Modellpruefstand s, BauteilModel b, double ziel)
        {
            // An empty or missing catalog ends the choice before any mapping work.
            if (s.Katalogaufbauten == null || s.Katalogaufbauten.Count == 0) return null;
            var art = GebaeudeZonenabbildung.ArtAusZeile(b.Bauteilart);
            var rand = GebaeudeZonenabbildung.RandAusZeile(b.Bauteilart, b.Randbedingung);
            // Art and Rand are enums mapped from the component's text fields; an unmappable
            // component gets no dialog choice.
            if (art == null || rand == null) return null;
            // Without a stored tilt, the default tilt of the mapped type is used.
            double neigung = b.Neigung ?? BauteilEingang.VorgabeNeigung(art.Value);
            // Maps each catalog Id to its first occurrence. It removes duplicates and lets the
            // chosen candidate, and the U callback, be traced back to the Aufbaukennung.
            var jeId = new Dictionary<int, Aufbaukennung>();
            var kandidaten = new List<Aufbaukandidat>();
            foreach (var k in s.Katalogaufbauten)
            {
                // Entries without a model, U-only entries and entries with a layer lacking
                // material data are never candidates. Unsuitable entries still go in and carry
                // their Ungeeignet flag.
                if (k.Modell == null || k.NurU || k.SchichtOhneStoffwert) continue;
                if (jeId.ContainsKey(k.Id)) continue;
                var modell = k.Modell;
                jeId[k.Id] = k;
                // For replacement entries the type name falls back to the literal "Typaufbau" when
                // the model has none; other entries pass the model's type name as is, possibly
                // null.
                kandidaten.Add(new Aufbaukandidat(k.Id, k.Bezeichner, k.Bauteilart, modell.GruppeCode, k.Klasse, k.U,
                    modell.Schichten.Count, k.Ungeeignet, null, modell.Randbedingung, modell.Bauweise,
                    modell.KlasseVon, modell.KlasseBis, modell.BaualterHerkunft, modell.Herkunft,
                    k.Ersatz ? modell.Typaufbau ?? "Typaufbau" : modell.Typaufbau, false, modell));
            }
            // The selection gets the building class letter, the target, a timber hint from the
            // component name and the "always nearest" setting. The lambda lets it evaluate each
            // candidate's U for this specific component.
            var wahl = Aufbauwahl.Waehlen(kandidaten, art.Value, rand.Value, neigung, null, Klasse(s.Baualtersklasse), ziel,
                Holzbauhinweis.AusName(b.Bezeichner), EinstellungenCtrl.AufbauwahlImmerNaechsterLesen(),
                k => jeId[k.Id].UAm(b));
            // Wraps the result so a missing choice is null and a present one carries both the
            // catalog entry and the selection result.
            return wahl == null ? null : ((Aufbaukennung, Aufbauwahltreffer)?)(jeId[wahl.Kandidat.Id], wahl);
        }

        /// <summary>Bester Katalogaufbau im Band um den Zielwert mit seinem U-Wert; ohne Treffer leer.</summary>
        private static (Aufbaukennung, double) Katalogwahl(Modellpruefstand s, BauteilModel b,
            double? ziel, Typgruppentreffer name, string klasse)
        {
            // Same exclusions as the anchor search, plus the same component type. A missing U
            // becomes 0 through GetValueOrDefault and is then dropped by the positive filter.
            var treffer = s.Katalogaufbauten
                .Where(k => k.Bauteilart == b.Bauteilart && !k.Ungeeignet && !k.SchichtOhneStoffwert && !k.NurU)
                .Select(k => (K: k, U: k.UAm(b).GetValueOrDefault()))
                .Where(x => x.U > 0);

            // The band is relative. A target of 0.20 allows 0.15 to 0.25, and a target of 1.4
            // allows 1.05 to 1.75.
            var zielnah = ziel.HasValue
                ? treffer.Where(x => Math.Abs(x.U - ziel.Value) <= KATALOG_U_BAND * ziel.Value)
                : treffer;
            // Ranking order: name type group match first; then exact class, then unclassified,
            // then another class; then U-distance; then catalog order Folge. With no candidates
            // the default tuple has a null entry, which callers test.
            return zielnah
                .OrderBy(x => TrifftGruppe(x.K, name) ? 0 : 1)
                .ThenBy(x => klasse != null && x.K.Klasse == klasse ? 0 : x.K.Klasse == null ? 1 : 2)
                .ThenBy(x => Abstand(x.U, ziel)).ThenBy(x => x.K.Folge)
                .Select(x => (x.K, x.U)).FirstOrDefault();
        }

        /// <summary>Über dem Klassenwert liegende Bauteile einer beheizten Zone: Bauteil, Klassen-U-Wert.</summary>
        internal static IEnumerable<(BauteilModel, double)> UeberKlasse(Modellpruefstand s, ZoneModel z)
        {
            // Because this is an iterator, the heated check runs only when enumeration starts, and
            // an unheated zone yields nothing.
            if (!z.IstBeheizt) yield break;
            foreach (BauteilModel b in z.Bauteile ?? new List<BauteilModel>())
            {
                // Null means the component is not above its class value or has no class value.
                double? klasse = UeberKlasseOhneZone(s, b);
                if (klasse.HasValue) yield return (b, klasse.Value);
            }
        }

        /// <summary>Bauteile eines Bauteilarts, deren U-Wert über dem Klassenzielwert liegt – für die
        /// Gesamtsanierung als Bauteilart (1.1.15); die Zonenbindung entfällt.</summary>
        internal static List<BauteilModel> KlassenUZiel(Modellpruefstand s, string bauteilart, double uKlasse)
        {
            // Collects components above their class value across all zones. It keeps only those
            // whose class value equals uKlasse within 1e-9, so one call gathers exactly the group
            // of one refurbishment target.
            return s.Zonen.SelectMany(z => UeberKlasse(s, z))
                .Where(x => x.Item1.Bauteilart == bauteilart && Math.Abs(x.Item2 - uKlasse) < 1e-9)
                .Select(x => x.Item1).ToList();
        }

        /// <summary>Klassen-U-Wert, wenn das Bauteil über dem Klassenzielwert liegt; sonst null.</summary>
        internal static double? UeberKlasse(Modellpruefstand s, ZoneModel z, BauteilModel b)
        {
            // Same test as the iterator above, for a single component.
            return z.IstBeheizt ? UeberKlasseOhneZone(s, b) : null;
        }

        private static double? UeberKlasseOhneZone(Modellpruefstand s, BauteilModel b)
        {
            // Only opaque components not bordering another zone are compared with a class value.
            if (!Modellpruefung.Opak(b.Bauteilart) || Modellpruefung.Rand(b) == "ZONE") return null;
            // The component must carry a positive U whose origin UAusDatei accepts. Suggested,
            // default or project values are never flagged.
            if (!(b.U_Wert.HasValue && b.U_Wert.Value > 0 && UAusDatei(b))) return null;
            double? klasse = KlassenU(s, b);
            // The above-the-class comparison itself is left to Modellpruefung.UUeberKlasse; the
            // class U is returned only when that is true.
            return klasse.HasValue && Modellpruefung.UUeberKlasse(b.U_Wert.Value, klasse.Value) ? klasse : null;
        }

        /// <summary>U-Wert aus einer Datei: kein Vorschlags-, Vorgabe- oder Projektwert dahinter.</summary>
        internal static bool UAusDatei(BauteilModel b)
        {
            // An empty origin counts as a file value, as do the three listed import origins. Any
            // other text, such as VORGABE, does not.
            return string.IsNullOrEmpty(b.U_Herkunft) || b.U_Herkunft == "IFC" || b.U_Herkunft == "GBXML" || b.U_Herkunft == "SQPROJ";
        }

        /// <summary>Der Klassenvorschlag für ein Bauteil, das der Gebäudeklassenwert trifft: der sachliche
        /// Katalogaufbau nach derselben Wahl wie im Aufbaudialog (Bauteilart, Rand, Klasse, Name-Typgruppe,
        /// U am Klassenzielwert), sonst – falls der Katalog keinen Platz bietet – der Typaufbau mit Herkunft
        /// und Name; sonst nur der U-Wert [1] (10.16.0, ADR-0178).</summary>
        internal static Pruefvorschlag KlassenUVorschlag(Modellpruefstand s, BauteilModel b, double uKlasse)
        {
            // The class note is attached to the catalog and type variants. The pure class fallback
            // uses its own message that already names the value.
            string zusatz = Modellpruefung.Ressource("MP_VORSCHLAG_ZUSATZ_KLASSE",
                Zahl(uKlasse), Vorgabekennung(s));
            var gruppe = Aufbaugruppenabgleich.Abgleichen(b.Bezeichner);
            // The banded catalog pick is used with uKlasse as the target, so only entries within
            // 25 percent of the class value qualify.
            var aus_katalog = Katalogwahl(s, b, uKlasse, gruppe, Aufbauklasse(b));
            if (aus_katalog.Item1 != null)
                return new Pruefvorschlag(Vorschlagsart.KlassenU, Vorschlagsherkunft.Katalogaufbau,
                    Modellpruefung.Ressource("MP_VORSCHLAG_KATALOGAUFBAU",
                        aus_katalog.Item1.Bezeichner, Zahl(aus_katalog.Item2)) + zusatz,
                    aus_katalog.Item1.Id, null, null, b.Bauteilart, null, aus_katalog.Item2, null, null, null, null, uKlasse, false, null);
            // Type constructions are skipped when only catalog constructions are allowed, and then
            // control goes straight to the plain class value.
            if (!s.NurKatalogaufbau)
            {
                var ersatz = Typaufbau(s, b, uKlasse);
                TypaufbauSaat typ = ersatz?.Typ;
                if (typ != null)
                    return new Pruefvorschlag(Vorschlagsart.KlassenU, Vorschlagsherkunft.Typaufbau,
                        Modellpruefung.Ressource("MP_VORSCHLAG_TYPAUFBAU", typ.Bezeichner, Zahl(uKlasse)) + zusatz,
                        null, typ.Code, null, b.Bauteilart, null, uKlasse, null, null, null, null, uKlasse, false, null);
            }
            // Last tier: only the U-value, with no construction reference, so it is always
            // returned when the earlier tiers fail.
            return new Pruefvorschlag(Vorschlagsart.KlassenU, Vorschlagsherkunft.Klasse,
                Modellpruefung.Ressource("MP_VORSCHLAG_KLASSEN_U", Zahl(uKlasse), Vorgabekennung(s)),
                null, null, null, b.Bauteilart, null, uKlasse, null, null, null, null, uKlasse, false, null);
        }

        /// <summary>Die Bauteilart führt einen Aufbau: Opakbauteil oder Tür.</summary>
        internal static bool MitAufbau(string bauteilart)
        {
            // TUER is the only non-opaque type listed here.
            return Modellpruefung.Opak(bauteilart) || bauteilart == "TUER";
        }

        /// <summary>Hilfs-U-Wert als Vorschlag für ein Bauteil ohne Klassenzielfeld: der Typaufbau nach
        /// Bauteilart, Rand, Neigung und Baualter. Ohne Vorschlag null.</summary>
        internal static double? TypU(Modellpruefstand s, BauteilModel b)
        {
            // The helper value applies only to components without a class field; components with
            // one are served by KlassenU instead.
            if (KlassenZielfeld(b) != null) return null;
            var a = GebaeudeZonenabbildung.ArtAusZeile(b.Bauteilart);
            var r = GebaeudeZonenabbildung.RandAusZeile(b.Bauteilart, b.Randbedingung);
            // Components whose mapped type and boundary get no suggestion from Ersatzaufbau
            // receive no helper value.
            if (a == null || r == null || !Ersatzaufbau.ErhaeltVorschlag(a.Value, r.Value)) return null;
            double neigung = b.Neigung ?? BauteilEingang.VorgabeNeigung(a.Value);
            // The default type is chosen with the building class letter, a zero target and the
            // timber hint from the name; the extra out value is not needed here.
            var typ = Ersatzaufbau.Vorgabetyp(a.Value, r.Value, neigung, null, Klasse(s.Baualtersklasse), 0, Holzbauhinweis.AusName(b.Bezeichner), true, out _);
            double? u = typ != null ? Ersatzaufbau.U(TypaufbauSaattabelle.AlsModell(typ), neigung, r.Value) : null;
            // Rounded to three decimals; zero or negative results count as no value.
            return u.HasValue && u.Value > 0 ? Math.Round(u.Value, 3) : (double?)null;
        }

        private static bool TrifftGruppe(Aufbaukennung k, Typgruppentreffer name)
        {
            // Either a missing name match or a catalog entry without type groups gives false.
            return name != null && k.Typgruppen != null && k.Typgruppen.Contains(name.Gruppe);
        }

        /// <summary>Leichtbaugruppe: Holz; sonst falsch.</summary>
        private static bool Leicht(Typgruppentreffer name)
        {
            string w = name?.Gruppe;
            // Exactly "HOLZ" counts as lightweight; a null group gives false.
            return w == "HOLZ";
        }

        private static string NameZusatz(BauteilModel b, Typgruppentreffer name)
        {
            // Reads name.Gruppe without a null check. Both callers reach it only after
            // TrifftGruppe or Leicht returned true, and both need a non-null match.
            return Modellpruefung.Ressource("MP_VORSCHLAG_ZUSATZ_NAME", b.Bezeichner, Bauteilkatalog.GruppeText(true, name.Gruppe));
        }

        /// <summary>Aufbauklasse des Bauteils für den Abgleich des Baukatalogs; ohne Zuordnung null.</summary>
        internal static string Aufbauklasse(BauteilModel b)
        {
            string rand = Modellpruefung.Rand(b);
            // Tilt defaults come from GebaeudeZonenCtrl here, not from BauteilEingang as in the
            // other helpers.
            double neigung = b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart);
            switch (b.Bauteilart)
            {
                // An external wall against ground gets its own class; every other boundary gives
                // the plain wall class.
                case "AUSSENWAND": return rand == "ERDREICH" ? "AUSSENWAND_ERDREICH" : "AUSSENWAND";
                case "INNENWAND": return "INNENWAND";
                case "DACH": return neigung <= DACH_FLACH_BIS_GRAD ? "FLACHDACH" : "STEILDACH";
                case "BODENPLATTE": return "BODENPLATTE";
                case "DECKE":
                    // A ceiling to another zone is a floor between storeys. Otherwise tilt
                    // decides: 0 gives DECKE_OBEN, 180 gives DECKE_UNTEN, and exactly 90 gives
                    // DECKE_UNTEN.
                    return rand == "ZONE" ? "GESCHOSSDECKE" : neigung < 90 ? "DECKE_OBEN" : "DECKE_UNTEN";
                default: return null;
            }
        }

        /// <summary>U-Wert der Vorgabe nach Baualtersklasse und Energiestandard; sonst null – dann kein Vorschlag.</summary>
        internal static double? KlassenU(Modellpruefstand s, BauteilModel b)
        {
            // With neither a class letter nor an energy standard there is nothing to look up.
            if (Klasse(s.Baualtersklasse) == null && Standard(s) == null) return null;
            string feld = KlassenZielfeld(b);
            // A component without a class field gets no lookup; otherwise the value comes from
            // GebaeudeVorgaben for class, standard and field.
            double? u = feld == null ? null : GebaeudeVorgaben.Wert(Klasse(s.Baualtersklasse), Standard(s), feld);
            // The lifted comparison is false for null, so a missing or non-positive value gives
            // null.
            return u > 0 ? u : (double?)null;
        }

        private static string Standard(Modellpruefstand s)
        {
            // A blank standard becomes null; any other value is trimmed.
            return !string.IsNullOrWhiteSpace(s.Energiestandard) ? s.Energiestandard.Trim() : null;
        }

        internal static string Vorgabekennung(Modellpruefstand s)
        {
            // Uses the identifier of the matching default set; without one, the raw building age
            // class text is shown.
            return GebaeudeVorgaben.Fuer(Klasse(s.Baualtersklasse), Standard(s))?.Kennung ?? s.Baualtersklasse;
        }

        /// <summary>U-Wert-Feld der Klassenvorgabe [21] für die Bauteilart: Außenwand, Dach, Grundboden oder
        /// sonstige; ohne Zuordnung null (kein Vorschlag, keine Meldung).</summary>
        internal static string KlassenZielfeld(BauteilModel b)
        {
            var art = GebaeudeZonenabbildung.ArtAusZeile(b.Bauteilart);
            var rand = art == null ? null : GebaeudeZonenabbildung.RandAusZeile(b.Bauteilart, b.Randbedingung);
            // The boundary is mapped only when the type maps. Components that Ersatzaufbau.Erhaelt
            // rejects have no field and produce no message.
            if (art == null || rand == null || !Ersatzaufbau.Erhaelt(art.Value, rand.Value)) return null;
            double neigung = b.Neigung ?? BauteilEingang.VorgabeNeigung(art.Value);
            // Ground is tested first. Any component against soil, any floor slab, and a ceiling
            // tilted 90 degrees or more (facing down) all map to U_GRUND.
            if (rand == Bauteilrand.Erdreich || art == Bauteilart.Bodenplatte
                || (art == Bauteilart.Decke && neigung >= 90)) return "U_GRUND";
            // The remaining ceilings, tilted under 90 degrees, share the roof field with roofs.
            if (art == Bauteilart.Dach || art == Bauteilart.Decke) return "U_DACH";
            if (art == Bauteilart.Aussenwand) return "U_AUSSENWAND";
            // Every other accepted type, such as inner walls, uses the general field.
            return "U_SONSTIGE";
        }

        /// <summary>Typaufbau nach Bauteilart, Rand, Neigung und der Baualtersklasse; ohne Vorschlag null.</summary>
        internal static Ersatzergebnis Typaufbau(Modellpruefstand s, BauteilModel b, double u)
        {
            var art = GebaeudeZonenabbildung.ArtAusZeile(b.Bauteilart);
            var rand = GebaeudeZonenabbildung.RandAusZeile(b.Bauteilart, b.Randbedingung);
            // Same mapping and acceptance test as TypU, so both give up on the same components.
            if (art == null || rand == null || !Ersatzaufbau.ErhaeltVorschlag(art.Value, rand.Value)) return null;
            double neigung = b.Neigung ?? BauteilEingang.VorgabeNeigung(art.Value);
            // The type construction is chosen as the selection's fallback with u as the target,
            // the building class letter and the timber hint.
            return Aufbauwahl.Rueckfall(art.Value, rand.Value, neigung, null, Klasse(s.Baualtersklasse), u,
                Holzbauhinweis.AusName(b.Bezeichner), true);
        }

        /// <summary>Fehlendes Hüllbauteil (5.18.0, ADR-0171): fehlende Dach-, Boden- oder Deckenfläche
        /// einer Zone; der U-Wert stammt aus dem Projekt oder dem Typaufbau. Ohne Fläche oder ohne
        /// U-Wert kein Vorschlag.</summary>
        internal static Pruefvorschlag Huellbauteil(Modellpruefstand s, IList<ZoneModel> zonen, int index, bool oben, double flaeche)
        {
            // The negated comparison also rejects NaN, not just zero and negative areas.
            if (!(flaeche > 0)) return null;
            ZoneModel z = zonen[index];
            // Top surfaces are suggested at tilt 0 and bottom surfaces at tilt 180.
            double neigung = oben ? 0 : 180;

            // Träger- und Abschlusskopplungen ([9], 10.9.0-10.9.3)
            var gekoppelt = new HashSet<int>();
            // gekoppelt holds neighbours this zone's own partitions point to, ueberEinstellung the
            // neighbours lying in the requested direction, and indirektNachbarn the zones whose
            // partitions point at this zone.
            var ueberEinstellung = new HashSet<int>();
            var indirektNachbarn = new HashSet<int>();
            foreach (BauteilModel b in z.Bauteile ?? new List<BauteilModel>())
            {
                // Only partitions with a neighbour ID count as couplings; null entries are
                // skipped.
                if (b == null || b.Randbedingung != "ZONE" || !b.ID_Nachbarzone.HasValue) continue;
                gekoppelt.Add(b.ID_Nachbarzone.Value);
                // The zone's own part is read as is: tilt 0 gives true, meaning the neighbour lies
                // above.
                bool? richtung = Richtung(b, false);
                if (richtung == oben) ueberEinstellung.Add(b.ID_Nachbarzone.Value);
            }
            foreach (ZoneModel nachbar in zonen)
            {
                // The zone itself and null entries are skipped, so self-references never count.
                if (nachbar == null || nachbar.ID == z.ID) continue;
                foreach (BauteilModel b in nachbar.Bauteile ?? new List<BauteilModel>())
                {
                    if (b == null || b.Randbedingung != "ZONE" || b.ID_Nachbarzone != z.ID) continue;
                    indirektNachbarn.Add(nachbar.ID);
                    // The neighbour's part is mirrored because it is seen from the other side. Its
                    // floor at tilt 180 becomes 0, so the neighbour counts as lying above this
                    // zone.
                    bool? richtung = Richtung(b, true);
                    if (richtung == oben) ueberEinstellung.Add(nachbar.ID);
                }
            }
            int? idNachbar = null;
            int? idTraeger = null;
            string art, rand;
            // When neighbours lie in the requested direction, the surface becomes a partition
            // ceiling to the neighbour with the largest surplus. Roof and ground slab are not
            // considered then.
            if (ueberEinstellung.Count > 0)
            {
                const double RAND = 1e-6;
                (int id, double ueberhang) w = (0, 0.0);
                // IDs are visited in ascending order, and a later neighbour wins only when it is
                // larger by more than 1e-9, so ties keep the lowest ID.
                foreach (int id in ueberEinstellung.OrderBy(x => x))
                {
                    int nachbarIndex = Zonenkopplungsregeln.Index(zonen.ToList(), id);
                    if (nachbarIndex < 0) continue;
                    // Zonenkopplungsregeln.Bilanz supplies top and bottom totals. For a top
                    // request the surplus is Oben minus Unten of the neighbour, and the reverse
                    // for a bottom request.
                    var bilanz = Zonenkopplungsregeln.Bilanz(zonen, nachbarIndex);
                    double nachbarUeberhang = oben
                        ? bilanz.Oben - bilanz.Unten
                        : bilanz.Unten - bilanz.Oben;
                    if (nachbarUeberhang > w.ueberhang + 1e-9) w = (id, nachbarUeberhang);
                }
                // Neighbours exist in that direction but none has a surplus above 1e-6, so no
                // suggestion is made and no roof or slab is used instead.
                if (!(w.ueberhang > RAND)) return null;
                idNachbar = w.id;
                // The neighbour is marked as carrier when it points at this zone while this zone
                // has no partition pointing back.
                if (indirektNachbarn.Contains(w.id) && !gekoppelt.Contains(w.id)) idTraeger = w.id;
                // Without a neighbour in the direction, the top surface becomes a roof to outside
                // air and the bottom surface a floor slab on soil.
                art = "DECKE"; rand = "ZONE";
            }
            else if (oben) { art = "DACH"; rand = "AUSSENLUFT"; }
            else { art = "BODENPLATTE"; rand = "ERDREICH"; }

            (double? u, Vorschlagsherkunft quelle) = HuellU(s, art, rand, neigung);
            // No positive U-value from the project or the type construction means no suggestion.
            if (u == null || !(u.Value > 0)) return null;
            // For a partition the message names the neighbour zone; otherwise the boundary has its
            // own resource text keyed by the boundary name.
            string nachbarText = rand == "ZONE"
                ? Modellpruefung.Ressource("MP_RAND_ZONE",
                    System.Linq.Enumerable.FirstOrDefault(zonen, x => x != null && x.ID == idNachbar)?.Bezeichner)
                : Modellpruefung.Ressource("MP_RAND_" + rand);
            // The message resource depends on whether the U came from project components or from a
            // type construction. Area is rounded to one decimal before formatting.
            string text = Modellpruefung.Ressource(quelle == Vorschlagsherkunft.Projekt ? "MP_VORSCHLAG_HUELLBAUTEIL_PROJEKT" : "MP_VORSCHLAG_HUELLBAUTEIL_TYP",
                BauteilaufbauCtrl.BauteilartText(art), Zahl(Math.Round(flaeche, 1)), Zahl(neigung), nachbarText, Zahl(u.Value));
            // The carrier note is added only when a carrier zone was found above.
            if (idTraeger != null)
                text += Modellpruefung.Ressource("MP_VORSCHLAG_HUELLBAUTEIL_TRAEGER",
                    System.Linq.Enumerable.FirstOrDefault(zonen, x => x != null && x.ID == idTraeger)?.Bezeichner);
            // The type, boundary, tilt, area, neighbour ID and carrier ID travel in the suggestion
            // so AlsBauteil can rebuild the component.
            return new Pruefvorschlag(Vorschlagsart.Huellbauteil, quelle, text, null,
                null, null, art, null, u.Value, rand, neigung, flaeche, idNachbar, null, false, idTraeger);
        }

        /// <summary>Zone, deren Bauteilliste einen Träger-Hüllvorschlag aufnimmt (10.12.1).</summary>
        internal static int Traegerzone(Pruefvorschlag v, int idZone)
        {
            // Without a carrier, or with a null suggestion, the component stays in the given zone.
            return v?.IdTraegerzone ?? idZone;
        }

        /// <summary>Ergänztes Bauteil (10.10.0, ADR-0175).</summary>
        internal static bool Ergaenzt(BauteilModel b)
        {
            // Null-safe: a null component has a null Herkunft and counts as not added.
            return string.Equals(b?.Herkunft, "VORGABE", StringComparison.Ordinal)
                && string.IsNullOrEmpty(b?.Quellkennung);
        }

        /// <summary>Ausdrückliche Trennfläche von der aktuellen Zone zur neuen Zone.</summary>
        internal static bool TrennflaecheZu(BauteilModel b, int nach)
            => b is { Randbedingung: "ZONE" } && b.ID_Nachbarzone == nach;

        /// <summary>Umhängbare Trennflächenpaare (10.10.1, ADR-0175): Zonenpaare, bei denen die eine
        /// Seite nur ergänzte, die andere auch übernommene Trennflächen führt.</summary>
        internal static IReadOnlyList<Pruefvorschlag> Umhaengen(IList<ZoneModel> zonen)
        {
            // Null zone lists and null zones are ignored.
            var liste = (zonen ?? new List<ZoneModel>()).Where(z => z != null).ToList();
            var vorschlaege = new List<Pruefvorschlag>();
            // Each unordered pair is visited once, since b always starts after a.
            for (int a = 0; a < liste.Count; a++)
                for (int b = a + 1; b < liste.Count; b++)
                {
                    ZoneModel ort_a = liste[a];
                    ZoneModel ort_b = liste[b];
                    // Two list entries with the same ID are not treated as a pair.
                    if (ort_a.ID == ort_b.ID) continue;
                    var von_a = ort_a.Bauteile?.Where(x => TrennflaecheZu(x, ort_b.ID)).ToList() ?? new List<BauteilModel>();
                    var von_b = ort_b.Bauteile?.Where(x => TrennflaecheZu(x, ort_a.ID)).ToList() ?? new List<BauteilModel>();
                    // Both zones must have at least one explicit partition to the other.
                    if (von_a.Count == 0 || von_b.Count == 0) continue;
                    ZoneModel von;
                    ZoneModel nach;
                    List<BauteilModel> bauteile;
                    // The side with only added partitions is moved to the side that has at least
                    // one imported one. Example: A has two added surfaces to B, B has one imported
                    // surface to A, so A's two are suggested for moving to B. Pairs where both or
                    // neither side is all added are skipped.
                    if (von_a.All(Ergaenzt) && von_b.Any(x => !Ergaenzt(x)))
                    { von = ort_a; nach = ort_b; bauteile = von_a; }
                    else if (von_b.All(Ergaenzt) && von_a.Any(x => !Ergaenzt(x)))
                    { von = ort_b; nach = ort_a; bauteile = von_b; }
                    else continue;
                    // The sum covers all moved parts and is rounded only in the text.
                    double flaeche = bauteile.Sum(x => x.Flaeche);
                    string text = Modellpruefung.Ressource("MP_VORSCHLAG_TRENNFLAECHEN_UMHAENGEN",
                        bauteile.Count.ToString(CultureInfo.CurrentCulture), Zahl(Math.Round(flaeche, 1)),
                        (von.Bezeichner ?? "").Trim(), (nach.Bezeichner ?? "").Trim());
                    vorschlaege.Add(new Pruefvorschlag(Vorschlagsart.Trennflaechen, Vorschlagsherkunft.Berechnet, text,
                        null, null, null, null, von.ID, null, null, null, flaeche, nach.ID, null, false, null));
                }
            return vorschlaege;
        }

        /// <summary>Die ergänzten Trennflächen der Quellzone zur Nachbarzone eines bestätigten
        /// Trennflächenvorschlags (10.10.2); sonst leer.</summary>
        internal static List<BauteilModel> Umzuhaengen(IList<ZoneModel> zonen, Pruefvorschlag v)
        {
            // Anything other than a partition suggestion with both zone IDs gives an empty list.
            if (v?.Art != Vorschlagsart.Trennflaechen || v.IdQuelle == null || v.IdNachbarzone == null)
                return new List<BauteilModel>();
            int von = v.IdQuelle.Value, nach = v.IdNachbarzone.Value;
            ZoneModel quelle = (zonen ?? new List<ZoneModel>()).FirstOrDefault(x => x != null && x.ID == von);
            // Only added surfaces of the source zone facing the target zone are moved. Imported
            // ones stay.
            return (quelle?.Bauteile ?? new List<BauteilModel>()).Where(b => TrennflaecheZu(b, nach) && Ergaenzt(b)).ToList();
        }

        /// <summary>Kopie einer Trennfläche, auf die Gegenzone gezogen (10.10.2): Neigung gespiegelt,
        /// Azimut um 180 Grad gedreht.</summary>
        internal static BauteilModel Umgehaengt(BauteilModel b, int nach)
        {
            // The moved part is a Kopie; the zone and neighbour IDs are swapped on it.
            BauteilModel k = b.Kopie();
            int vorher = b.ID_Zone;
            k.ID_Zone = nach;
            k.ID_Nachbarzone = vorher;
            double neigung = b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart);
            // Mirrors the tilt: 0 becomes 180 and 90 stays 90. A missing tilt uses the type
            // default first.
            k.Neigung = 180 - neigung;
            // Turns the orientation around: 270 becomes 90 and 200 becomes 20. A null azimuth is
            // left as copied.
            if (b.Azimut != null) k.Azimut = (b.Azimut.Value + 180) % 360;
            return k;
        }

        /// <summary>Zonenliste mit bestätigten Trennflächenpaaren bewegt (je Vorschlag die da/dort-
        /// Kante, 10.10.2); Eingabe unverändert.</summary>
        internal static List<ZoneModel> Umgehaengt(IList<ZoneModel> zonen, IEnumerable<Pruefvorschlag> vorschlaege)
        {
            // Works on the Kopie of each non-null zone. Null zones drop out of the result.
            var kopien = (zonen ?? new List<ZoneModel>()).Where(z => z != null).Select(z => z.Kopie()).ToList();
            foreach (var v in vorschlaege ?? Enumerable.Empty<Pruefvorschlag>())
            {
                // Suggestions whose source or target zone is not in the list are skipped.
                ZoneModel dort = kopien.FirstOrDefault(z => z.ID == v.IdNachbarzone);
                ZoneModel da = kopien.FirstOrDefault(z => z.ID == v.IdQuelle);
                if (dort == null || da == null) continue;
                // Umzuhaengen runs on the copies and returns a materialized list, so removing from
                // the source list inside this loop does not disturb the enumeration.
                foreach (BauteilModel b in Umzuhaengen(kopien, v))
                {
                    da.Bauteile.Remove(b);
                    // The added part gets swapped zone IDs and mirrored tilt and orientation
                    // through the single-component overload.
                    dort.Bauteile.Add(Umgehaengt(b, dort.ID));
                }
            }
            return kopien;
        }

        private static bool? Richtung(BauteilModel b, bool gespiegelt)
        {
            double neigung = b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart);
            // Mirroring turns the part into the view from the neighbour zone.
            if (gespiegelt) neigung = 180 - neigung;
            double cos = Math.Cos(neigung * Math.PI / 180);
            // Cosine over 0.5 (tilt under 60) means upward, true; under -0.5 (tilt over 120) means
            // downward, false. Tilts from 60 to 120 count as walls and give null.
            return cos > 0.5 ? (bool?)true : cos < -0.5 ? (bool?)false : null;
        }

        /// <summary>U-Wert gleichartiger Bauteile (Art, Rand) des gesamten Raummodells mit der größten
        /// Fläche; sonst der Typaufbau nach der Baualtersklasse [21]. Ohne Wert null.</summary>
        internal static (double?, Vorschlagsherkunft) HuellU(Modellpruefstand s, string art, string rand, double neigung)
        {
            // Adds area per U-value; keys are rounded to six decimals so nearly equal values fall
            // together.
            var gefunden = new Dictionary<double, double>();
            foreach (BauteilModel b in s.Zonen.SelectMany(z => z.Bauteile ?? new List<BauteilModel>()))
            {
                if (b == null || b.Bauteilart != art || Modellpruefung.Rand(b) != rand || !(b.Flaeche > 0)) continue;
                // A positive U on the component wins; otherwise the positive U of its project
                // construction for this component is used, if it has one.
                double? u = b.U_Wert is double wert && wert > 0
                    ? wert
                    : b.ID_Aufbau is int id && s.Projektaufbauten.TryGetValue(id, out var k) && k.UAm(b) > 0
                        ? (double?)k.UAm(b) : null;
                if (u is double wert2) { double rounded = Math.Round(wert2, 6); gefunden[rounded] = (gefunden.TryGetValue(rounded, out double old) ? old : 0) + b.Flaeche; }
            }
            if (gefunden.Count > 0)
            {
                // The U with the largest area wins, and ties go to the smaller U: 0.30 on 40 m²
                // and 0.25 on 40 m² give 0.25.
                var projekt = gefunden.OrderByDescending(x => x.Value).ThenBy(x => x.Key).First();
                return ((double?)projekt.Key, Vorschlagsherkunft.Projekt);
            }
            var bauart = GebaeudeZonenabbildung.ArtAusZeile(art);
            // A type text that does not map gives no value, still labelled as type construction.
            if (bauart == null)
                return ((double?)null, Vorschlagsherkunft.Typaufbau);
            // Any boundary other than soil or outside air is treated as a zone partition.
            var randart = rand == "ERDREICH" ? Bauteilrand.Erdreich : rand == "AUSSENLUFT" ? Bauteilrand.Aussenluft : Bauteilrand.Zone;
            // Type default by class letter with a zero target and without the timber hint.
            var typ = Ersatzaufbau.Vorgabetyp(bauart.Value, randart, neigung, null, Klasse(s.Baualtersklasse), 0, false, true, out _);
            double? werttyp = typ != null ? Ersatzaufbau.U(TypaufbauSaattabelle.AlsModell(typ), neigung, randart) : null;
            // Rounded to three decimals; non-positive results give null.
            return (werttyp is double v && v > 0 ? (double?)Math.Round(v, 3) : (double?)null, Vorschlagsherkunft.Typaufbau);
        }

        /// <summary>Vorgeschlagenes Hüllbauteil als Bauteil (5.18.0, ADR-0171); mit Träger in dessen
        /// Zone und mit gespiegelter Neigung.</summary>
        internal static BauteilModel AlsBauteil(Pruefvorschlag v, int idZone)
        {
            // A carrier flips the placement: the part goes into the carrier zone, and the zone
            // passed in becomes its neighbour.
            bool traeger = v.IdTraegerzone.HasValue;
            var b = new BauteilModel
            {
                // Die Zone, deren Bauteilliste das Bauteil aufnimmt: der Träger ohne eigene Zone ([9])
                ID_Zone = traeger ? v.IdTraegerzone.Value : idZone,
                Bezeichner = Modellpruefung.Ressource("MP_BAUTEIL_ERGAENZT", BauteilaufbauCtrl.BauteilartText(v.Name)),
                Bauteilart = v.Name, Flaeche = v.Flaeche ?? 0, U_Wert = v.U, U_Herkunft = v.U != null ? "VORGABE" : null,
                // 10.9.3 (ADR-0179): beim Träger gilt die gespiegelte Neigung
                Neigung = traeger && v.Neigung is double climNeigung ? 180 - climNeigung : v.Neigung,
                Randbedingung = v.Randbedingung,
                ID_Nachbarzone = traeger ? idZone : v.IdNachbarzone, Herkunft = "VORGABE"
            };
            // U_Herkunft VORGABE keeps UAusDatei from treating this U as a file value, and
            // Herkunft VORGABE is one of the two conditions Ergaenzt tests.
            return b;
        }

        /// <summary>Raumprofil einer Zonenart (5.20.0, ADR-0173) getrennt nach der Vorbelegung (6.11.0,
        /// ADR-0184): erst die DIN-Nummer [27], sonst der Raumtyp/die Nutzungsklasse, dann gebäudeartabhängig:
        /// Nichtwohngebäude aus den Räumen, die Gebäudeart, sonst WOHNEN/SONSTIGE.</summary>
        internal static (Planprofil, Vorschlagsherkunft) ProfilNachRegel(Raumnutzungsvorbelegung v, Zonenquelle q,
            string gebaeudeart, string wohngebaeude, IReadOnlyList<AbbildRaum> raeume = null)
        {
            // A missing preset falls back to the default preset.
            v ??= Raumnutzungsvorbelegung.Vorgabe;
            // A DIN number from the source is tried exactly first, then as the nearest DIN
            // profile.
            if (q?.DinNummer is int din)
            {
                Planprofil profil = DinTreffer(v, din);
                if (profil != null) return (profil, Vorschlagsherkunft.DinNummer);
                Planprofil naechstes = v.NaechstesDinProfil(din);
                if (naechstes != null) return (naechstes, Vorschlagsherkunft.DinNaechstes);
            }
            // A gbXML room type that maps to a DIN number counts as a DIN match, but without the
            // nearest-profile step.
            if (GbxmlRaumtyptafel.DinNummer(q?.Raumtyp) is int raumtypDin)
            {
                Planprofil profil = DinTreffer(v, raumtypDin);
                if (profil != null) return (profil, Vorschlagsherkunft.DinNummer);
            }
            if (!string.IsNullOrWhiteSpace(q?.Raumtyp))
            {
                // The room type is then resolved by name; profiles not in the catalog are ignored.
                Planprofil profil = v.Aufloesen("HOTTCAD_RAUMTYP", q.Raumtyp);
                if (profil != null && !profil.NichtImKatalog) return (profil, Vorschlagsherkunft.Raumtyp);
            }
            if (!string.IsNullOrWhiteSpace(q?.Nutzungsklasse))
            {
                // The usage class comes after the room type, and both report the Raumtyp origin.
                Planprofil profil = v.AusKlasse(q.Nutzungsklasse);
                if (profil != null && !profil.NichtImKatalog) return (profil, Vorschlagsherkunft.Raumtyp);
            }
            // A building counts as residential when its text starts with "Wohn", ignoring case and
            // surrounding spaces.
            bool wohnen = (wohngebaeude ?? "").Trim().StartsWith("Wohn", StringComparison.OrdinalIgnoreCase);
            // Only non-residential buildings use the room majority. The pattern binds the nullable
            // tuple, and null means no usable majority.
            if (!wohnen && ProfilAusRaeumen(v, raeume) is var raum && raum != null)
                return (raum.Value.Item1, Vorschlagsherkunft.Raeume);
            Planprofil muster = Zonenvorbesetzung.AusGebaeudeart(v, gebaeudeart);
            if (muster != null) return (muster, Vorschlagsherkunft.Gebaeudeart);
            // Last resort: WOHNEN for residential buildings, otherwise SONSTIGE, looked up by
            // identifier.
            return (v.AusKennung(wohnen ? "WOHNEN" : "SONSTIGE"), Vorschlagsherkunft.EposMuster);
        }

        /// <summary>Vorprofil einer Zone aus ihren Räumen (6.12.0, ADR-0185): die mehrheitlich
        /// erschließbare Raumart mit ihrer Mehrheit, die Raumart nach dem Format der Datei. Ohne Räume, bei
        /// Wohnen, ohne Mehrheit oder ohne Katalogprofil null.</summary>
        internal static (Planprofil, int)? ProfilAusRaeumen(Raumnutzungsvorbelegung v, IReadOnlyList<AbbildRaum> raeume, string format = null)
        {
            if (raeume == null || raeume.Count == 0) return null;
            // Each room is assigned as non-residential. For open results, the candidate names
            // joined with "/" are looked up in the zone suggestion table, and a hit turns the
            // result into a preset suggestion.
            v ??= Raumnutzungsvorbelegung.Vorgabe;
            // Mehrdeutige Namenstreffer folgen dem Zonenvorschlag ihrer Katalogkandidaten
            List<Raumprofilbefund> befunde = raeume.Where(r => r != null)
                .Select(r => Raumprofilzuordnung.Zuordnen(r, Gebaeudeartbefund.Nichtwohnen, v, format, null))
                .Select(b => b.Stand == Raumprofilstand.Offen
                        && Raumprofilzuordnung.VORSCHLAG_ZONE_JE_KANDIDATENMENGE.TryGetValue(
                            string.Join("/", b.Kandidaten), out string zone)
                    ? new Raumprofilbefund
                    {
                        Raum = b.Raum,
                        Raumart = b.Raumart,
                        Namensstamm = b.Namensstamm,
                        Kandidaten = b.Kandidaten,
                        Vorschlag = zone,
                        Stand = Raumprofilstand.Vorschlag,
                        Begruendung = b.Begruendung,
                        Raumartquelle = b.Raumartquelle,
                        Voreinstellung = true
                    }
                    : b)
                .ToList();
            (string schluessel, int mehrheit, _) = Raumprofilzuordnung.Mehrheit(befunde);
            // The majority key and its count come from Raumprofilzuordnung.Mehrheit. No key, or a
            // residential key, gives null.
            if (schluessel == null || Raumprofilschluessel.IstWohnen(schluessel)) return null;
            Planprofil profil = Raumprofilschluessel.Profil(v, schluessel);
            // The count is returned only with a profile that is in the catalog.
            return profil != null && !profil.NichtImKatalog ? (profil, mehrheit) : ((Planprofil, int)?)null;
        }

        /// <summary>DIN-Treffer wirksam, wenn das Profil im Katalog steht (5.21.0, ADR-0174).</summary>
        internal static Planprofil DinTreffer(Raumnutzungsvorbelegung v, int nummer)
        {
            Planprofil profil = (v ?? Raumnutzungsvorbelegung.Vorgabe).DinTreffer(nummer);
            // A DIN match outside the catalog is reported as no match.
            return profil == null || profil.NichtImKatalog ? null : profil;
        }

        /// <summary>Vorschlag der Modellprüfung (ADR-0147): Raumprofil einer Nachweiszone aus
        /// Zonenquelle, Räumen und der Gebäudeart.</summary>
        internal static Pruefvorschlag Profil(Modellpruefstand s, ZoneModel z)
        {
            // A missing entry leaves the source or the room list null, which ProfilNachRegel
            // accepts.
            s.Quellen.TryGetValue(z.ID, out Zonenquelle q);
            s.Zonenraeume.TryGetValue(z.ID, out List<AbbildRaum> raeume);
            var (eingabe, herkunft) = ProfilNachRegel(s.Vorbelegung, q, s.Gebaeudeart, s.Wohngebaeude, raeume);
            if (eingabe == null) return null;
            // The majority count is recomputed only for room-based profiles, so the message can
            // show it.
            int? mehrheit = herkunft == Vorschlagsherkunft.Raeume ? ProfilAusRaeumen(s.Vorbelegung, raeume)?.Item2 : null;
            // The resource key is built from the origin enum name in capitals: the Raeume origin
            // reads MP_VORSCHLAG_PROFIL_RAEUME.
            return new Pruefvorschlag(Vorschlagsart.Profil, herkunft,
                Modellpruefung.Ressource("MP_VORSCHLAG_PROFIL_" + herkunft.ToString().ToUpperInvariant(),
                    eingabe.Name, q?.DinNummer, mehrheit),
                null, null, eingabe.Id, eingabe.Name, null, null, null, null, null, null, null, false, null);
        }
    }
}
