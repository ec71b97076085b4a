/*
 * Decides whether a layered building component, given as a list of layers ordered from the room
 * side outward, is exempt from a moisture-protection calculation under the rules of DIN 4108-3
 * section 5.3. Pruefen picks the candidate rules for the component kind and runs every one against
 * a single shared Kontext. It merges their outcomes into one verdict, and the deciding rule is the
 * first applying rule in list order. Each rule method first stores its own identity in
 * Kontext.Regel and then reads layer groups, classes and values through Kontext. A missing value
 * throws FehltAusnahme, which Pruefen records as a missing-values outcome for that rule; Ja, Nein
 * and Offen build the normal per-rule outcomes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    ///     DIN 4108-3:2024-03 Abschnitt 5.3 Nachweisfreiheit. Reine Entscheidungslogik ohne IFC-Abhängigkeit.
    ///     Prüft die Bedingungen der einzelnen Regeln 5.3.2 bis 5.3.5 der Reihe nach; maßgebend ist die erste
    ///     zutreffende.
    /// </summary>
    public static class Nachweisfreiheit4108
    {
        // ───────────────────────────── Bausteindefinitionen (Anhang A) ─────────────────────────────

        public const double SD_DIFFUSIONSDICHT_M = 1500.0;       // diffusionsdicht
        /// <summary>
        /// Upper limit for the share of thermal resistance that lies on the room side of a chosen
        /// layer, compared against AnteilRInnen as a fraction, so 0.20 means 20 %. The Bild 6/7
        /// check also uses it as the limit for the summed outer SdMax.
        /// </summary>
        public const double ANTEIL_R_INNEN_MAX = 0.20;           // ≤ 20 % des Gesamt-Wärmedurchgangswiderstandes
        /// <summary>
        /// Group name that Kontext.Gruppe returns for a layer flagged as an air layer but given no
        /// group name, so such layers still match group comparisons.
        /// </summary>
        public const string GRUPPE_LUFT = "LUFT";                 // BCCG_Luftschicht

        /// <summary>
        /// Slack used by Le and Ge so that rounded sums still meet a limit that lies exactly on the
        /// boundary; for example 0.1 + 0.2 sums to 0.30000000000000004 and still counts as ≤ 0.3.
        /// </summary>
        const double EPS = 1e-9;

        /// <summary>
        /// Group names compared with Kontext.Gruppe. Layers are classified only by these strings
        /// and by their Klasse strings.
        /// </summary>
        const string MAUERWERK = "MAUERWERK", BETON = "BETON", PUTZE = "PUTZE", DAEMM = "DAEMMSTOFFE", HOLZ = "HOLZ",
                     PLATTEN = "PLATTEN", ABDICHTUNGEN = "ABDICHTUNGEN", ESTRICHE = "ESTRICHE", METALLE = "METALLE",
                     BODENBELAEGE = "BODENBELAEGE";

        /// <summary>
        /// Builds the citation stored in every rule outcome. Rule values that do not appear in the
        /// switch fall back to the section heading "5.3".
        /// </summary>
        public static string Fundstelle(Regel4108 r)
        {
            string f = r switch
            {
                Regel4108.WandMassiv => "5.3.2.1",
                Regel4108.WandInnendaemmung => "5.3.2.2",
                Regel4108.HolzbauVorgehaengt => "5.3.2.3 a)",
                Regel4108.HolzbauWdvs => "5.3.2.3 b), c)",
                Regel4108.HolzbauAnhangA => "5.3.2.3 d), e)",
                Regel4108.Fachwerk => "5.3.2.4",
                Regel4108.Kellerwand => "5.3.3.1",
                Regel4108.BodenplattePerimeter => "5.3.3.2",
                Regel4108.BodenplatteInnen => "5.3.3.3",
                Regel4108.DachTabelle3 => "5.3.4.2.2, Bild 4/5, Tabelle 3",
                Regel4108.DachBild6 => "5.3.4.2.3, Bild 6",
                Regel4108.DachBild7 => "5.3.4.2.4, Bild 7",
                Regel4108.DachBild8 => "5.3.4.2.5, Bild 8",
                Regel4108.DachBild9 => "5.3.4.2.6, Bild 9",
                Regel4108.DachBild10 => "5.3.4.2.7, Bild 10",
                Regel4108.DachBild11 => "5.3.4.2.8, Bild 11, Tabelle 4",
                Regel4108.DachBild12 => "5.3.4.2.9, Bild 12",
                Regel4108.DachBild13 => "5.3.4.2.10, Bild 13",
                Regel4108.DachBild14 => "5.3.4.2.11, Bild 14, Tabelle 4",
                Regel4108.DachPorenbeton => "5.3.4.2.12",
                Regel4108.Umkehrdach => "5.3.4.2.13",
                Regel4108.BelueftetFlach => "5.3.4.3.2, Bild 15",
                Regel4108.BelueftetGeneigt => "5.3.4.3.3, Bild 16",
                Regel4108.ObersteDecke => "5.3.5.2, Bild 17",
                _ => "5.3",
            };
            return "DIN 4108-3:2024-03, " + f;
        }

        // ───────────────────────────── Öffentliche Prüfung ─────────────────────────────

        /// <summary>Prüft eine <see cref="Nachweisfreiheitsaufbau"/>; die Eingabe wird nicht verändert.</summary>
        public static Nachweisfreiheitsergebnis Pruefen(Nachweisfreiheitsaufbau a)
        {
            if (a == null) throw new ArgumentNullException(nameof(a));
            // One Kontext serves all rules of this check. Each rule overwrites its Regel property
            // before reading any value, so a FehltAusnahme names the rule that was running when
            // the value was found missing.
            Kontext k = new Kontext(a);

            // Candidate rules in the order of the standard. Their position decides which applying
            // rule becomes Massgebend.
            var regeln = new List<Func<Kontext, Regelpruefung>>();
            switch (a.Art)
            {
                case Feuchtebauteilart.Aussenwand:
                    regeln.AddRange(new Func<Kontext, Regelpruefung>[]
                        { WandMassiv, WandInnendaemmung, HolzbauVorgehaengt, HolzbauWdvs, HolzbauAnhangA, Fachwerk });
                    break;
                case Feuchtebauteilart.Erdreichwand:
                    regeln.Add(Kellerwand);
                    break;
                case Feuchtebauteilart.Bodenplatte:
                    regeln.AddRange(new Func<Kontext, Regelpruefung>[] { BodenplattePerimeter, BodenplatteInnen });
                    break;
                case Feuchtebauteilart.Dach:
                    regeln.AddRange(new Func<Kontext, Regelpruefung>[]
                    {
                        DachTabelle3, DachBild6, DachBild7, DachBild8, DachBild9, DachBild10, DachBild11,
                        DachBild12, DachBild13, DachBild14, DachPorenbeton, Umkehrdach, BelueftetFlach, BelueftetGeneigt,
                    });
                    break;
                case Feuchtebauteilart.ObersteGeschossdecke:
                    regeln.Add(ObersteDecke);
                    break;
            }
            // Reached only when Art is none of the five handled kinds. The result then carries no
            // rule outcomes and no missing values.
            if (regeln.Count == 0)
            {
                return new Nachweisfreiheitsergebnis { Urteil = Nachweisurteil.NachweisErforderlich,
                    Grund = Pruefgrund.KeineRegelFuerBauteilart, Aufbau = a };
            }

            var pruefungen = new List<Regelpruefung>();
            // Every rule runs even after one has applied, so Pruefungen documents all outcomes. A
            // missing value ends only the current rule, and the loop goes on with the next.
            foreach (var f in regeln)
            {
                try { pruefungen.Add(f(k)); }
                catch (FehltAusnahme e)
                {
                    // The outcome takes its rule from the exception rather than from k.Regel, and
                    // its layer number from the missing value. Measured value and limit stay null,
                    // and it has no reservations.
                    pruefungen.Add(new Regelpruefung(e.Regel, Fundstelle(e.Regel), Regelstand.FehlendeWerte,
                        Pruefgrund.FehlendeWerte, null, null, e.Wert.Schicht, e.Wert, new Vorbehalt4108[] { }));
                }
            }
            // Because pruefungen follows the order of regeln, the earliest applying rule decides,
            // even when a later rule would also apply.
            var massgebend = pruefungen.FirstOrDefault(p => p.Stand == Regelstand.Greift);
            // Missing values are gathered from every rule that threw. The list is also passed on
            // when a rule applies, so the caller sees which values were lacking for the other
            // rules.
            var fehlwerte = pruefungen.Where(p => p.Fehlwert != null).Select(p => p.Fehlwert).Distinct().ToList();
            if (massgebend != null)
            {
                return new Nachweisfreiheitsergebnis
                {
                    Urteil = Nachweisurteil.KeinNachweisErforderlich,
                    Massgebend = massgebend,
                    Pruefungen = pruefungen,
                    Vorbehalte = new Vorbehalt4108[] { Vorbehalt4108.Regelnachweis }.Concat(massgebend.Vorbehalte)
                        .Distinct().ToList(),
                    Fehlwerte = fehlwerte,
                    Grund = Pruefgrund.Erfuellt,
                    Aufbau = a,
                };
            }
            var offen = pruefungen.FirstOrDefault(p => p.Stand == Regelstand.NichtEntscheidbar);
            // Without an applying rule the verdict is NichtEntscheidbar if any value was missing
            // or any rule could not decide; a proof is required only when every rule clearly
            // failed. The reason follows that priority: missing values, then the first undecidable
            // rule's reason, otherwise Schichtfolge. For example, outcomes GreiftNicht and
            // NichtEntscheidbar(Fugenanteil) with no missing values give NichtEntscheidbar with
            // reason Fugenanteil.
            return new Nachweisfreiheitsergebnis
            {
                Urteil = fehlwerte.Count > 0 || offen != null ? Nachweisurteil.NichtEntscheidbar : Nachweisurteil.NachweisErforderlich,
                Pruefungen = pruefungen,
                Fehlwerte = fehlwerte,
                Grund = fehlwerte.Count > 0 ? Pruefgrund.FehlendeWerte : offen != null ? offen.Grund : Pruefgrund.Schichtfolge,
                Aufbau = a,
            };
        }

        // ───────────────────────────── Ergebniserzeugung ─────────────────────────────

        static Regelpruefung Ja(Kontext k, params Vorbehalt4108[] v) =>
            new Regelpruefung(k.Regel, Fundstelle(k.Regel), Regelstand.Greift, Pruefgrund.Erfuellt,
                null, null, null, null, v.Distinct().ToList());

        /// <summary>
        /// Outcome for a rule that does not apply. The optional wert and grenze report the compared
        /// value and its limit, and schicht reports the layer number from Nr that caused the
        /// rejection; it carries no reservations.
        /// </summary>
        static Regelpruefung Nein(Kontext k, Pruefgrund g, double? wert = null, double? grenze = null,
            int? schicht = null) =>
            new Regelpruefung(k.Regel, Fundstelle(k.Regel), Regelstand.GreiftNicht, g, wert, grenze, schicht,
                null, new Vorbehalt4108[] { });

        /// <summary>
        /// Outcome for a rule whose conditions cannot be judged from the layer data. Pruefen turns
        /// it into a NichtEntscheidbar verdict when no other rule applies.
        /// </summary>
        static Regelpruefung Offen(Kontext k, Pruefgrund g) =>
            new Regelpruefung(k.Regel, Fundstelle(k.Regel), Regelstand.NichtEntscheidbar, g, null, null, null,
                null, new Vorbehalt4108[] { });

        /// <summary>
        /// Turns a layer index into that layer's own Nummer for reporting. The -1 returned by a
        /// failed search becomes null, so callers can pass search results without checking them.
        /// </summary>
        static int? Nr(Kontext k, int i) => (i >= 0 && i < k.N) ? (int?)k.L[i].Nummer : null;

        /// <summary>
        /// Lets a value at most 1e-9 above the limit still pass.
        /// </summary>
        static bool Le(double wert, double grenze) => wert <= grenze + EPS;
        /// <summary>
        /// Lets a value at most 1e-9 below the limit still pass.
        /// </summary>
        static bool Ge(double wert, double grenze) => wert >= grenze - EPS;

        // ───────────────────────────── Holzbauart ─────────────────────────────

        static bool Holzbau(Kontext k)
        {
            // Timber construction needs at least one layer of group HOLZ or with HOLZ as a
            // secondary group.
            if (!k.Bereich(0, k.N).Any(i => k.Holz(i) || k.L[i].HatNebengruppe(HOLZ)))
            {
                return false;
            }
            // No masonry or concrete layer may lie on the room side of the outermost insulation
            // layer. Without any insulation the whole stack is searched. Example: with five layers
            // and the last insulation at index 3, only indices 0 to 2 are checked, so masonry at
            // index 4 is allowed.
            int lastDaemm = k.Letzte(k.Daemm);
            return !k.Bereich(0, lastDaemm < 0 ? k.N : lastDaemm).Any(k.Massiv);
        }

        // ═════════════════════ 5.3.2.1: Wandbauteil ohne Innendämmung ═════════════════════
        static Regelpruefung WandMassiv(Kontext k)
        {
            // Must be set before any layer query, because Nein, Ja, Offen and a thrown
            // FehltAusnahme all read the rule from the context.
            k.Regel = Regel4108.WandMassiv;
            // m0 and m1 are the innermost and outermost massive layers. AussenseiteMassiv handles
            // everything between and outside them.
            int m0 = k.Erste(k.Massiv), m1 = k.Letzte(k.Massiv);
            if (m0 < 0) return Nein(k, Pruefgrund.KeineMassivschicht);
            if (k.Bereich(0, m0).Any(k.Daemm)) return Nein(k, Pruefgrund.Innendaemmung, schicht: Nr(k, k.Erste(k.Daemm)));
            // With the massive layer at index 0 there is no room-side lining at all, and this is
            // reported like a lining that is not plaster.
            if (m0 == 0) return Nein(k, Pruefgrund.InnenbekleidungKeinPutz);
            // Every layer on the room side of the massive layer must be plaster. The first layer
            // that is not plaster is reported.
            int putz = k.Bereich(0, m0).FirstOrDefault(i => !k.Putz(i), -1);
            if (putz >= 0) return Nein(k, Pruefgrund.InnenbekleidungKeinPutz, schicht: Nr(k, putz));
            var v = new List<Vorbehalt4108>();
            // AussenseiteMassiv appends its reservations to v and returns null when the outside is
            // acceptable, so Ja is reached only in that case.
            return AussenseiteMassiv(k, m0, m1, v) ?? Ja(k, v.ToArray());
        }

        /// <summary>Außenseite der Massivschicht: gemeinsamer Teil von 5.3.2.1 und 5.3.2.2.</summary>
        static Regelpruefung? AussenseiteMassiv(Kontext k, int m0, int m1, List<Vorbehalt4108> v)
        {
            // Set when insulation, air or plaster lies between the innermost and outermost massive
            // layers, which forms two leaves. A single massive layer never sets it.
            bool zweischalig = false;
            // Covers indices m0+1 to m1-1. Massive layers pass, insulation, air and plaster mark
            // two leaves, and any other layer rejects with its number.
            foreach (int i in k.Bereich(m0 + 1, m1))
            {
                if (k.Massiv(i)) continue;
                if (k.Daemm(i) || k.Luft(i) || k.Putz(i))
                {
                    zweischalig = true;
                    continue;
                }
                return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, i));
            }
            // Layers outside the outermost massive layer, still in order from inside to outside.
            var außen = k.Bereich(m1 + 1, k.N).ToList();
            // A bare outer massive layer is accepted only with ventilated cladding or as the outer
            // leaf of a two-leaf wall. The ventilated case is checked first, so it wins when both
            // hold.
            if (außen.Count == 0)
            {
                if (k.A.Hinterlueftet) { v.Add(Vorbehalt4108.Hinterlueftung); return null; }
                if (zweischalig) { v.Add(Vorbehalt4108.Zweischalig); return null; }
                return Nein(k, Pruefgrund.KeineAussenschichten);
            }
            // Outer layers made only of insulation are accepted only when the stack is flagged as
            // ventilated.
            if (außen.All(k.Daemm) && k.A.Hinterlueftet)
            {
                v.Add(Vorbehalt4108.Hinterlueftung);
                v.Add(Vorbehalt4108.DaemmungZugelassen);
                return null;
            }
            // The outermost layer must be plaster with nothing but insulation between it and the
            // massive layer. Example: [massive, insulation, plaster] gives außen = [insulation,
            // plaster], which passes.
            if (k.Putz(außen[^1]) && außen.Take(außen.Count - 1).All(k.Daemm))
            {
                v.Add(Vorbehalt4108.WasserabweisenderPutz);
                // DaemmungZugelassen is added when insulation lies under the plaster, or when a
                // single outer plaster layer has the class DAEMMPUTZ.
                if (außen.Count > 1 || k.Klasse(außen[0]) == "DAEMMPUTZ") v.Add(Vorbehalt4108.DaemmungZugelassen);
                if (zweischalig) v.Add(Vorbehalt4108.Zweischalig);
                return null;
            }
            // A ceramic floor covering among the outer layers cannot be judged from the data, so
            // the result is undecidable with reason Fugenanteil.
            if (außen.Any(i => k.Ist(i, BODENBELAEGE) && k.Klasse(i) == "KERAMIK"))
            {
                return Offen(k, Pruefgrund.Fugenanteil);
            }
            // Reaching this point means some outer layer is not insulation, or all outer layers are
            // insulation without a ventilated cladding, in which case no layer is reported.
            return Nein(k, Pruefgrund.AussenschichtenUnzulaessig, schicht: Nr(k, außen.FirstOrDefault(i => !k.Daemm(i), -1)));
        }

        // ═════════════════════ 5.3.2.2: Innendämmung ═════════════════════
        static Regelpruefung WandInnendaemmung(Kontext k)
        {
            k.Regel = Regel4108.WandInnendaemmung;
            int m0 = k.Erste(k.Massiv), m1 = k.Letzte(k.Massiv);
            if (m0 < 0) return Nein(k, Pruefgrund.KeineMassivschicht);
            // dIn is the outermost insulation layer on the room side of the massive layer. It
            // bounds the s_d sum further down.
            int dIn = k.Bereich(0, m0).LastOrDefault(k.Daemm, -1);
            if (dIn < 0) return Nein(k, Pruefgrund.KeineInnendaemmung);
            // On the room side only insulation, plaster, boards, membranes and air are allowed,
            // and the first other layer rejects.
            int innen = k.Bereich(0, m0).FirstOrDefault(i => !k.Daemm(i) && !k.Putz(i) && !k.Platte(i) && !k.Bahn(i) && !k.Luft(i), -1);
            if (innen >= 0) return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, innen));
            // OhneSchlagregen is placed first, so every applying outcome of this rule keeps it,
            // and AussenseiteMassiv appends to the same list.
            var v = new List<Vorbehalt4108> { Vorbehalt4108.OhneSchlagregen };
            var r = AussenseiteMassiv(k, m0, m1, v);
            if (r != null) return r;
            // Sums R over all insulation on the room side of the massive layer. There are three
            // bands: at most 0.5 applies at once, above 1.0 rejects, and between them the room
            // side needs an s_d of at least 0.5.
            double rHalb = k.Bereich(0, m0).Where(k.Daemm).Sum(k.R);
            if (Le(rHalb, 0.5)) return Ja(k, v.ToArray());
            if (!Le(rHalb, 1.0)) return Nein(k, Pruefgrund.RZuGross, rHalb, 1.0, Nr(k, dIn));
            // Sums SdMin from the room surface through dIn inclusive. Example: rHalb 0.8 with
            // SdMin values 0.02, 0.1 and 0.4 gives 0.52 ≥ 0.5, so the rule applies with
            // RaumluftUnterbunden.
            double sd = k.SdMinSumme(0, dIn + 1);
            if (!Ge(sd, 0.5)) return Nein(k, Pruefgrund.SdInnenZuKlein, sd, 0.5);
            v.Add(Vorbehalt4108.RaumluftUnterbunden);
            return Ja(k, v.ToArray());
        }

        // ═════════════════════ 5.3.2.3 a): Holzbau mit hinterlüfteter Bekleidung ═════════════════════
        static Regelpruefung HolzbauVorgehaengt(Kontext k)
        {
            k.Regel = Regel4108.HolzbauVorgehaengt;
            if (!Holzbau(k)) return Nein(k, Pruefgrund.KeineHolzbauart);
            // The Hinterlueftet flag of the whole stack stands for the ventilated cladding;
            // without it this rule cannot apply.
            if (!k.A.Hinterlueftet) return Nein(k, Pruefgrund.AussenschichtFehlt);
            // The first insulation layer is the border: the layers before it form the room-side
            // s_d, which must reach at least 2.0.
            int dIn = k.Erste(k.Daemm);
            if (dIn < 0) return Nein(k, Pruefgrund.KeineDaemmschicht);
            // The range ends before dIn, so the insulation layer itself is excluded, unlike the
            // s_d sum in WandInnendaemmung.
            double sd = k.SdMinSumme(0, dIn);
            if (!Ge(sd, 2.0)) return Nein(k, Pruefgrund.SdInnenZuKlein, sd, 2.0);
            var v = new List<Vorbehalt4108> { Vorbehalt4108.SchlagregenschutzHolzbau };
            // d3 holds when the outermost layer is an insulation layer of wood fibre or natural
            // fibre lying outside the first insulation. In that case the outer s_d limit is
            // skipped, and natural fibre adds NaturfaserNachweis.
            int dOut = k.N - 1;
            bool d3 = dOut > dIn && k.Daemm(dOut) &&
                      (k.Klasse(dOut) == "HOLZFASER" || k.Klasse(dOut) == "NATURFASER");
            if (d3)
            {
                if (k.Klasse(dOut) == "NATURFASER") v.Add(Vorbehalt4108.NaturfaserNachweis);
                return Ja(k, v.ToArray());
            }
            // Otherwise every layer outside the first insulation, further insulation included,
            // counts with its SdMax toward the 0.3 limit.
            double sdAussen = k.SdMaxSumme(dIn + 1, k.N);
            if (!Le(sdAussen, 0.3)) return Nein(k, Pruefgrund.SdAussenZuGross, sdAussen, 0.3);
            return Ja(k, v.ToArray());
        }

        // ═════════════════════ 5.3.2.3 b), c): Holzbau mit WDVS ═════════════════════
        static Regelpruefung HolzbauWdvs(Kontext k)
        {
            k.Regel = Regel4108.HolzbauWdvs;
            if (!Holzbau(k)) return Nein(k, Pruefgrund.KeineHolzbauart);
            int dIn = k.Erste(k.Daemm);
            if (dIn < 0) return Nein(k, Pruefgrund.KeineDaemmschicht);
            int dOut = k.N - 1;
            // The outermost layer must be plaster and must lie outside the first insulation.
            if (dOut <= dIn || !k.Putz(dOut)) return Nein(k, Pruefgrund.KeineAussenschichten);
            // Three scans run one after another from dIn+1. iBeklei skips insulation that also
            // carries wood, iPlatte skips boards, and i skips the insulation under the plaster;
            // each scan stops at the plaster index dOut.
            int iBeklei = dIn + 1;
            while (iBeklei < dOut && k.Daemm(iBeklei) && k.L[iBeklei].HatNebengruppe(HOLZ)) iBeklei++;
            int iPlatte = iBeklei;
            while (iPlatte < dOut && k.Platte(iPlatte)) iPlatte++;
            int i = iPlatte;
            while (i < dOut && k.Daemm(i)) i++;
            // The scan must reach the plaster, with at least one insulation layer after the
            // boards. Example: [board, insulation+wood, OSB, mineral wool, plaster] gives dIn 1,
            // iBeklei 2, iPlatte 3 and i 4 = dOut, so it passes.
            if (i != dOut || iPlatte == dOut) return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, i < dOut ? i : iPlatte));
            // Indices iPlatte to dOut-1 are exactly the insulation under the plaster, and each
            // must be mineral wool or wood fibre.
            foreach (int j in k.Bereich(iPlatte, dOut))
            {
                var c = k.Klasse(j);
                if (c != "MINERALWOLLE" && c != "HOLZFASER")
                    return Nein(k, Pruefgrund.DaemmstoffUnzulaessig, schicht: Nr(k, j));
            }
            double sd = k.SdMinSumme(0, dIn);
            if (!Ge(sd, 2.0)) return Nein(k, Pruefgrund.SdInnenZuKlein, sd, 2.0);
            // Boards are checked only when present, and then as a group by summed SdMax.
            if (iPlatte > iBeklei)
            {
                double sdPl = k.SdMaxSumme(iBeklei, iPlatte);
                if (!Le(sdPl, 0.3)) return Nein(k, Pruefgrund.SdSchichtZuGross, sdPl, 0.3, Nr(k, iBeklei));
            }
            // The plaster layer alone must have an SdMax of at most 0.7.
            double sdPu = k.SdMax(dOut);
            if (!Le(sdPu, 0.7)) return Nein(k, Pruefgrund.SdSchichtZuGross, sdPu, 0.7, Nr(k, dOut));
            return Ja(k, Vorbehalt4108.SchlagregenschutzHolzbau, Vorbehalt4108.WasserabweisenderPutz,
                Vorbehalt4108.DaemmungZugelassen);
        }

        // ═════════════════════ 5.3.2.3 d), e): Anhang A nach DIN 68800 ═════════════════════
        static Regelpruefung HolzbauAnhangA(Kontext k)
        {
            k.Regel = Regel4108.HolzbauAnhangA;
            // Uses the same wood test as Holzbau but not its check for massive layers on the room
            // side of the insulation.
            if (!k.Bereich(0, k.N).Any(i => k.Holz(i) || k.L[i].HatNebengruppe(HOLZ)))
            {
                return Nein(k, Pruefgrund.KeineHolzbauart);
            }
            int dIn = k.Erste(k.Daemm);
            // Each of the three alternatives needs an insulation layer. Meeting any one makes the
            // outcome undecidable rather than applying, so this rule never applies by itself.
            bool polystyrolAussen = dIn >= 0 && k.Bereich(dIn + 1, k.N).Any(i => k.Daemm(i) && k.Klasse(i) == "POLYSTYROL");
            bool massivAussen = dIn >= 0 && k.Bereich(dIn + 1, k.N).Any(k.Massiv);
            bool vollholzInnen = dIn >= 0 && k.Bereich(0, dIn).Any(i => k.Holz(i) && !k.L[i].HatNebengruppe(DAEMM) && k.Klasse(i) == "VOLLHOLZ");
            if (!(polystyrolAussen || massivAussen || vollholzInnen)) return Nein(k, Pruefgrund.Schichtfolge);
            return Offen(k, Pruefgrund.Din68800AnhangA);
        }

        // ═════════════════════ 5.3.2.4: Holzfachwerkkonstruktion ═════════════════════
        static Regelpruefung Fachwerk(Kontext k)
        {
            k.Regel = Regel4108.Fachwerk;
            // Even a timber stack leads only to an undecidable outcome, so this rule can never be
            // the deciding one.
            if (!Holzbau(k)) return Nein(k, Pruefgrund.KeineHolzbauart);
            // ohne Kennzeichnung als Fachwerk nicht entscheidbar
            return Offen(k, Pruefgrund.FachwerkNichtGekennzeichnet);
        }

        // ═════════════════════ 5.3.3.1: Kellerwand ═════════════════════
        static Regelpruefung Kellerwand(Kontext k)
        {
            k.Regel = Regel4108.Kellerwand;
            int m0 = k.Erste(k.Massiv), m1 = k.Letzte(k.Massiv);
            if (m0 < 0) return Nein(k, Pruefgrund.KeineMassivschicht);
            var v = new List<Vorbehalt4108> { Vorbehalt4108.Abdichtung };
            // Insulation anywhere outside the outermost massive layer counts as perimeter
            // insulation, and the rule applies at once with Abdichtung.
            if (k.Bereich(m1 + 1, k.N).Any(k.Daemm)) return Ja(k, v.ToArray());
            // m0 == m1 means there is exactly one massive layer, and it must be masonry. Whether
            // it is thermally insulating masonry cannot be read from the data, so the outcome is
            // undecidable.
            if (k.Bereich(0, k.N).Where(k.Massiv).All(i => k.Ist(i, MAUERWERK)) && m0 == m1)
            {
                return Offen(k, Pruefgrund.WaermedaemmendesMauerwerk);
            }
            return Nein(k, Pruefgrund.KeinePerimeterdaemmung);
        }

        // ═════════════════════ 5.3.3.2: Bodenplatte außenseitig ═════════════════════
        static Regelpruefung BodenplattePerimeter(Kontext k)
        {
            k.Regel = Regel4108.BodenplattePerimeter;
            int m1 = k.Letzte(k.Massiv);
            if (m1 < 0) return Nein(k, Pruefgrund.KeineMassivschicht);
            if (!k.Bereich(m1 + 1, k.N).Any(k.Daemm)) return Nein(k, Pruefgrund.KeinePerimeterdaemmung);
            // The outermost sealing layer, where Abdichtung excludes vapour retarders.
            int dAbd = k.Letzte(k.Abdichtung);
            if (dAbd < 0) return Nein(k, Pruefgrund.KeineAbdichtung);
            // Share of R on the room side of that sealing, with the sealing itself excluded.
            // Example: inner layers summing to 0.4 out of a total of 2.5 give 0.16 ≤ 0.20, so the
            // rule applies.
            double anteil = k.AnteilRInnen(dAbd);
            if (!Le(anteil, ANTEIL_R_INNEN_MAX)) return Nein(k, Pruefgrund.RAnteilZuGross, anteil, ANTEIL_R_INNEN_MAX, Nr(k, dAbd));
            return Ja(k, Vorbehalt4108.Abdichtung);
        }

        // ═════════════════════ 5.3.3.3: Bodenplatte raumseitig ═════════════════════
        static Regelpruefung BodenplatteInnen(Kontext k)
        {
            k.Regel = Regel4108.BodenplatteInnen;
            // Takes the first screed from the room side. The first massive layer beyond it is the
            // slab, and only insulation, membranes and air may lie between them.
            int est = k.Erste(i => k.Ist(i, ESTRICHE));
            if (est < 0) return Nein(k, Pruefgrund.KeinEstrich);
            int d1 = k.Bereich(est + 1, k.N).FirstOrDefault(k.Massiv, -1);
            if (d1 < 0) return Nein(k, Pruefgrund.KeineMassivschicht);
            var zwischen = k.Bereich(est + 1, d1).Where(k.Daemm).ToList();
            if (zwischen.Count == 0) return Nein(k, Pruefgrund.KeineDaemmschicht);
            foreach (int i in k.Bereich(est + 1, d1))
            {
                if (k.Daemm(i) || k.Bahn(i) || k.Luft(i)) continue;
                return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, i));
            }
            foreach (int i in zwischen)
            {
                var c = k.Klasse(i);
                // Natural fibre and the catch-all class make the outcome undecidable, and any
                // class outside the four listed rejects. The loop ends at the first insulation
                // layer that falls into either case.
                if (c == "NATURFASER" || c == "DAEMMSTOFF_SONSTIGE") return Offen(k, Pruefgrund.KlasseNichtEindeutig);
                if (c != "MINERALWOLLE" && c != "POLYSTYROL" && c != "POLYURETHAN" && c != "SCHAUMGLAS")
                    return Nein(k, Pruefgrund.DaemmstoffUnzulaessig, schicht: Nr(k, i));
            }
            var v = new List<Vorbehalt4108> { Vorbehalt4108.Abdichtung };
            // Sums SdMin of all layers on the room side of the first insulation without throwing.
            // If any value is missing, sd becomes null, so a missing s_d never blocks this rule.
            double? sd = k.Bereich(0, zwischen[0]).All(i => k.L[i].SdMin_M.HasValue)
                ? k.Bereich(0, zwischen[0]).Sum(i => k.L[i].SdMin_M!.Value) : (double?)null;
            // An s_d below 20, or an unknown one, only adds the recommendation EmpfehlungSdInnen;
            // the rule still applies.
            if (sd == null || sd < 20 - EPS) v.Add(Vorbehalt4108.EmpfehlungSdInnen);
            return Ja(k, v.ToArray());
        }

        // ═════════════════════ 5.3.4.2 Nicht belüftete Dächer ═════════════════════

        static readonly Vorbehalt4108[] DACH_NICHT_BELUEFTET = { Vorbehalt4108.Regensicherheit, Vorbehalt4108.Holzfeuchte };

        /// <summary>Gemeinsamer Teil der Fälle ohne belüftete Dämmebene.</summary>
        static Regelpruefung? NichtBelueftet(Kontext k, out int dIn, out int dOut)
        {
            // Both out parameters are assigned before any check, so they are always set, including
            // on early returns.
            dIn = k.Erste(k.Daemm);
            dOut = k.Letzte(k.Daemm);
            if (dIn < 0) return Nein(k, Pruefgrund.KeineDaemmschicht);
            if (k.DaemmebeneBelueftet(dOut)) return Nein(k, Pruefgrund.DaemmebeneBelueftet);
            return null;
        }

        static Vorbehalt4108[] DachVorbehalte(Kontext k, params Vorbehalt4108[] mehr)
        {
            // Regensicherheit and Holzfeuchte plus any extras; a ventilated stack also gets
            // Belueftungsquerschnitte. Duplicates are removed later in Ja.
            var v = DACH_NICHT_BELUEFTET.Concat(mehr).ToList();
            if (k.A.Hinterlueftet) v.Add(Vorbehalt4108.Belueftungsquerschnitte);
            return v.ToArray();
        }

        /// <summary>Anteil des Wärmedurchgangswiderstandes raumseitig der diffusionsbegrenzenden Schicht höchstens 20 %.</summary>
        static Regelpruefung? ZwanzigProzent(Kontext k, int bis)
        {
            // Picks the layer with the largest SdMin on the room side of bis as the
            // diffusion-limiting layer.
            int order = k.Diffusionsbegrenzend(bis);
            // Example: SdMin 0.05 and 2.0 with R 0.1 and 0.05 and a total R of 4.0 give order 1,
            // so the share is 0.1 / 4.0 = 0.025.
            double anteil = k.AnteilRInnen(order);
            if (!Le(anteil, ANTEIL_R_INNEN_MAX))
                return Nein(k, Pruefgrund.RAnteilZuGross, anteil, ANTEIL_R_INNEN_MAX, Nr(k, order));
            return null;
        }

        // §─────────────────────────────── Bild 4 / Bild 5: Tabelle 3 ────────────────────────────
        static Regelpruefung DachTabelle3(Kontext k)
        {
            k.Regel = Regel4108.DachTabelle3;
            var n0 = NichtBelueftet(k, out int dIn, out int _);
            if (n0 != null) return n0;
            // The counter-batten plane is represented by the stack's Hinterlueftet flag.
            if (!k.A.Hinterlueftet) return Nein(k, Pruefgrund.KeineKonterlattenebene);
            foreach (int i in k.Bereich(dIn + 1, k.N))
            {
                // Outside the first insulation, insulation without wood must be mineral wool or
                // wood fibre. Insulation that carries wood, as between rafters, is exempt.
                if (k.Daemm(i) && !k.L[i].HatNebengruppe(HOLZ) && k.Klasse(i) != "MINERALWOLLE" && k.Klasse(i) != "HOLZFASER")
                    return Nein(k, Pruefgrund.DaemmstoffUnzulaessig, schicht: Nr(k, i));
            }
            // The outside is summed by SdMax and the inside by SdMin, so an uncertain s_d range
            // counts against the construction on both sides.
            double sdAussen = k.SdMaxSumme(dIn + 1, k.N);
            double sdInnen = k.SdMinSumme(0, dIn);
            double erf;
            // Table 3 maps the outer s_d to the required inner s_d: up to 0.1 needs 1.0, up to 0.3
            // needs 2.0, and up to 2.0 needs 6 × sdAussen. Example: sdAussen 0.5 needs 3.0, so
            // sdInnen 2.5 rejects. Above 2.0 there is no table row and the rule rejects.
            if (Le(sdAussen, 0.1)) erf = 1.0;
            else if (Le(sdAussen, 0.3)) erf = 2.0;
            else if (Le(sdAussen, 2.0)) erf = 6.0 * sdAussen;
            else return Nein(k, Pruefgrund.SdAussenAusserhalbTabelle, sdAussen, 2.0);
            if (!Ge(sdInnen, erf)) return Nein(k, Pruefgrund.SdInnenZuKlein, sdInnen, erf);
            // Then applies the 20 % share check at the strongest diffusion-limiting layer on the
            // room side of the first insulation.
            var z = ZwanzigProzent(k, dIn);
            if (z != null) return z;
            return Ja(k, DachVorbehalte(k));
        }

        /// <summary>Ordnet die Schichten eines Sparrendachs zu: Sparrenebene, Gefachdämmung, Gefachluft,
        /// Zwischenlagen und Aufsparrendämmung.</summary>
        static Regelpruefung? SparrendachRollen(Kontext k, bool mitAufsparren, out Sparrendach d)
        {
            // Assigned so the out parameter is set on every early return. Callers read d only when
            // null is returned.
            d = null!;
            // The unventilated and counter-batten checks come first, so all rules built on rafters
            // share these rejections.
            var n0 = NichtBelueftet(k, out int _, out int _);
            if (n0 != null) return n0;
            if (!k.A.Hinterlueftet) return Nein(k, Pruefgrund.KeineKonterlattenebene);
            // The rafter plane is the first consecutive run of layers that have wood as a
            // secondary group.
            var (s0, s1) = k.Sparren();
            if (s0 < 0) return Nein(k, Pruefgrund.KeineSparrenebene);
            // Cavity insulation and cavity air are the insulation and air layers inside that run,
            // S1 included.
            var gefachdaemmung = k.Bereich(s0, s1 + 1).Where(k.Daemm).ToList();
            if (gefachdaemmung.Count == 0) return Nein(k, Pruefgrund.KeineDaemmschicht);
            var gefachluft = k.Bereich(s0, s1 + 1).Where(k.Luft).ToList();
            // a0 to a1 is the first consecutive block of insulation outside the rafters, or -1 for
            // both when there is none.
            int a0 = k.Bereich(s1 + 1, k.N).FirstOrDefault(k.Daemm, -1);
            int a1 = a0;
            while (a1 >= 0 && a1 + 1 < k.N && k.Daemm(a1 + 1)) a1++;
            // Bild 12 passes false here, which allows a roof without on-rafter insulation.
            if (mitAufsparren && a0 < 0) return Nein(k, Pruefgrund.KeineAufsparrendaemmung);
            // Holds every layer between the rafters and the on-rafter insulation, and stays empty
            // when there is no on-rafter insulation.
            var zwischen = a0 < 0 ? new List<int>() : k.Bereich(s1 + 1, a0).ToList();
            d = new Sparrendach(s0, s1, a0, a1, zwischen, gefachdaemmung, gefachluft);
            return null;
        }

        /// <summary>Wärmedurchgangswiderstand der Gefachdämmung samt raumseitiger Bekleidung.</summary>
        static double RGefachMitBekleidung(Kontext k, Sparrendach d) =>
            d.Gefachdaemmung.Sum(k.R) + k.RSumme(0, d.S0);

        // §─────────────────────── gemeinsamer Teil Bild 6 / Bild 7 ────────────────────
        static Regelpruefung DachBild6oder7(Kontext k, bool bild7)
        {
            Regelpruefung? nein = SparrendachRollen(k, true, out var d);
            if (nein != null) return nein;
            // Bild 7 requires an air gap in the cavity, and Bild 6 forbids one.
            if (bild7 && d.Gefachluft.Count == 0) return Nein(k, Pruefgrund.KeineGefachluft);
            if (!bild7 && d.Gefachluft.Count > 0) return Nein(k, Pruefgrund.GefachluftNichtErlaubt, schicht: Nr(k, d.Gefachluft[0]));
            // The on-rafter insulation must be entirely mineral wool or wood fibre, with a summed
            // R of at least 1.6.
            foreach (int i in k.Bereich(d.A0, d.A1 + 1))
            {
                var c = k.Klasse(i);
                if (c != "MINERALWOLLE" && c != "HOLZFASER")
                    return Nein(k, Pruefgrund.DaemmstoffUnzulaessig, schicht: Nr(k, i));
            }
            double rFach = k.RSumme(d.A0, d.A1 + 1);
            if (!Ge(rFach, 1.6)) return Nein(k, Pruefgrund.RZuKlein, rFach, 1.6, Nr(k, d.A0));

            // Zwischenlagen: nur Bahnen und Holz, die Bahnen zusammen mit s_d ≤ 0,1 m
            var bahnen = d.Zwischen.Where(k.Bahn).ToList();
            // At least one membrane must lie between the rafters and the on-rafter insulation.
            // Wood may accompany it, and the membranes' summed SdMax must be at most 0.1.
            if (bahnen.Count == 0) return Nein(k, Pruefgrund.KeineDampfbremsschicht);
            foreach (int i in d.Zwischen)
            {
                if (k.Bahn(i) || k.Holz(i)) continue;
                return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, i));
            }
            double sdBb = bahnen.Sum(k.SdMax);
            if (!Le(sdBb, 0.1)) return Nein(k, Pruefgrund.SdSchichtZuGross, sdBb, 0.1, Nr(k, bahnen[0]));

            double rAussen = k.SdMaxSumme(d.A1 + 1, k.N);
            if (!Le(rAussen, ANTEIL_R_INNEN_MAX)) return Nein(k, Pruefgrund.SdAussenZuGross, rAussen, ANTEIL_R_INNEN_MAX);
            if (bild7)
            {
                // Bild 7 limits the total thickness of the cavity air layers to 0.08.
                double dicke = d.Gefachluft.Sum(k.Dicke);
                if (!Le(dicke, 0.08)) return Nein(k, Pruefgrund.DickeZuGross, dicke, 0.08, Nr(k, d.Gefachluft[0]));
            }
            // Cavity R includes the room-side lining. Bild 6 allows R up to 5.2 and needs an inner
            // s_d of at least 2.0; Bild 7 allows R up to 3.0 and needs at least 0.1.
            double rGefach = RGefachMitBekleidung(k, d);
            double erf = bild7 ? 3.0 : 5.2;
            if (!Le(rGefach, erf)) return Nein(k, Pruefgrund.RZuGross, rGefach, erf, Nr(k, d.Gefachdaemmung[0]));
            double sdIn = k.SdMinSumme(0, d.S0);
            double erfSd = bild7 ? 0.1 : 2.0;
            if (!Ge(sdIn, erfSd)) return Nein(k, Pruefgrund.SdInnenZuKlein, sdIn, erfSd);
            return Ja(k, DachVorbehalte(k, Vorbehalt4108.Farbton));
        }

        /// <summary>
        /// Each wrapper sets its own rule before calling the shared body, so outcomes and missing
        /// values name Bild 6 or Bild 7 correctly.
        /// </summary>
        static Regelpruefung DachBild6(Kontext k) { k.Regel = Regel4108.DachBild6; return DachBild6oder7(k, false); }
        static Regelpruefung DachBild7(Kontext k) { k.Regel = Regel4108.DachBild7; return DachBild6oder7(k, true); }

        /// <summary>Gemeinsam Bild 8 bis Bild 10: Aufsparrendämmung aus Polyurethan-Hartschaum.</summary>
        static Regelpruefung? Hartschaumoberseite(Kontext k, Sparrendach d)
        {
            // All on-rafter insulation must be polyurethane with a total thickness of at least
            // 0.08.
            foreach (int i in k.Bereich(d.A0, d.A1 + 1))
            {
                if (k.Klasse(i) != "POLYURETHAN")
                    return Nein(k, Pruefgrund.DaemmstoffUnzulaessig, schicht: Nr(k, i));
            }
            double dicke = k.Bereich(d.A0, d.A1 + 1).Sum(k.Dicke);
            if (!Ge(dicke, 0.08)) return Nein(k, Pruefgrund.DickeZuKlein, dicke, 0.08, Nr(k, d.A0));
            // If every on-rafter layer is diffusion-tight (SdMin ≥ 1500), the outer s_d may reach
            // 25; otherwise it may reach only 0.5.
            bool innen = k.Bereich(d.A0, d.A1 + 1).All(i => Ge(k.SdMin(i), SD_DIFFUSIONSDICHT_M));
            double sdAussen = k.SdMaxSumme(d.A1 + 1, k.N);
            double erfA = innen ? 25.0 : 0.5;
            if (!Le(sdAussen, erfA)) return Nein(k, Pruefgrund.SdAussenZuGross, sdAussen, erfA);
            return null;
        }

        /// <summary>Gemeinsam Bild 8 bis Bild 10: Grenzwert des Wärmedurchgangswiderstandes der Gefachdämmung je Dämmstoff.</summary>
        static Regelpruefung? Gefachgrenze(Kontext k, Sparrendach d, double rMineralwolle, double rHolzfaser)
        {
            // The cavity must hold a single insulation class. Mixed or unlisted classes reject at
            // the first cavity layer. Example: mineral wool in Bild 8 allows a cavity R of up to
            // 5.7.
            var klasse = d.Gefachdaemmung.Select(k.Klasse).Distinct().ToList();
            double? grenze = klasse.Count == 1 ? klasse[0] switch
            {
                "MINERALWOLLE" => rMineralwolle,
                "HOLZFASER" => rHolzfaser,
                _ => null,
            } : null;
            if (grenze == null) return Nein(k, Pruefgrund.DaemmstoffUnzulaessig, schicht: Nr(k, d.Gefachdaemmung[0]));
            double rFach = RGefachMitBekleidung(k, d);
            if (!Le(rFach, grenze.Value)) return Nein(k, Pruefgrund.RZuGross, rFach, grenze, Nr(k, d.Gefachdaemmung[0]));
            return null;
        }

        /// <summary>
        /// Leaves out Farbton when the cavity R with lining is at most 20 % of the total R.
        /// Example: 1.0 of 6.0 is about 0.17, so no Farbton.
        /// </summary>
        static Vorbehalt4108[] FarbtonWennNoetig(Kontext k, Sparrendach d) =>
            Le(RGefachMitBekleidung(k, d) / k.RGesamt, ANTEIL_R_INNEN_MAX)
                ? DachVorbehalte(k) : DachVorbehalte(k, Vorbehalt4108.Farbton);

        static Regelpruefung DachBild8(Kontext k)
        {
            k.Regel = Regel4108.DachBild8;
            Regelpruefung? nein = SparrendachRollen(k, true, out var d);
            if (nein != null) return nein;
            // Bild 8 allows only wood between the rafters and the on-rafter insulation, and
            // nothing at all is also accepted there.
            int fremd = d.Zwischen.FirstOrDefault(i => !k.Holz(i), -1);
            if (fremd >= 0) return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, fremd));
            var h = Hartschaumoberseite(k, d); if (h != null) return h;
            var g = Gefachgrenze(k, d, 5.7, 5.2); if (g != null) return g;
            // Layers on the room side of the rafters are bounded from both sides: SdMin sum at
            // least 2.0, SdMax sum at most 10.0.
            double sdI = k.SdMinSumme(0, d.S0), sdA = k.SdMaxSumme(0, d.S0);
            if (!Ge(sdI, 2.0)) return Nein(k, Pruefgrund.SdInnenZuKlein, sdI, 2.0);
            if (!Le(sdA, 10.0)) return Nein(k, Pruefgrund.SdInnenZuGross, sdA, 10.0);
            return Ja(k, FarbtonWennNoetig(k, d));
        }

        static Regelpruefung DachBild9oder10(Kontext k, bool bild10)
        {
            Regelpruefung? nein = SparrendachRollen(k, true, out var d);
            if (nein != null) return nein;
            // Wood in Zwischen separates Bild 10, which requires battens, from Bild 9, which
            // forbids them.
            bool mitHolz = d.Zwischen.Any(k.Holz);
            if (bild10 && !mitHolz) return Nein(k, Pruefgrund.KeineHolzleisten);
            if (!bild10 && mitHolz) return Nein(k, Pruefgrund.HolzleistenNichtErlaubt, schicht: Nr(k, d.Zwischen.First(k.Holz)));
            var bahnen = d.Zwischen.Where(k.Bahn).ToList();
            if (bahnen.Count == 0) return Nein(k, Pruefgrund.KeineDampfbremsschicht);
            int fremd = d.Zwischen.FirstOrDefault(i => !k.Bahn(i) && !k.Holz(i), -1);
            if (fremd >= 0) return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, fremd));
            // The membranes must reach a summed SdMin of at least 2.0, unlike the upper limit used
            // for Bild 6/7.
            double sdBb = bahnen.Sum(k.SdMin);
            if (!Ge(sdBb, 2.0)) return Nein(k, Pruefgrund.SdSchichtZuKlein, sdBb, 2.0, Nr(k, bahnen[0]));
            var h = Hartschaumoberseite(k, d); if (h != null) return h;
            // Mineral wool is limited to 5.2 in Bild 9 and 4.0 in Bild 10; wood fibre is limited
            // to 4.0 in both.
            var g = Gefachgrenze(k, d, bild10 ? 4.0 : 5.2, 4.0); if (g != null) return g;
            double sdI = k.SdMinSumme(0, d.S0), sdA = k.SdMaxSumme(0, d.S0);
            if (!Ge(sdI, 0.1)) return Nein(k, Pruefgrund.SdInnenZuKlein, sdI, 0.1);
            if (!Le(sdA, 10.0)) return Nein(k, Pruefgrund.SdInnenZuGross, sdA, 10.0);
            // Only Bild 10 adds the 20 % share check over the layers on the room side of the
            // rafters.
            if (bild10) { var z = ZwanzigProzent(k, d.S0); if (z != null) return z; }
            return Ja(k, FarbtonWennNoetig(k, d));
        }

        static Regelpruefung DachBild9(Kontext k) { k.Regel = Regel4108.DachBild9; return DachBild9oder10(k, false); }
        static Regelpruefung DachBild10(Kontext k) { k.Regel = Regel4108.DachBild10; return DachBild9oder10(k, true); }

        // §────────────────────── Bild 11 ──────────────────────
        static Regelpruefung DachBild11(Kontext k)
        {
            k.Regel = Regel4108.DachBild11;
            var n0 = NichtBelueftet(k, out int _, out int _);
            if (n0 != null) return n0;
            if (!k.A.Hinterlueftet) return Nein(k, Pruefgrund.KeineKonterlattenebene);
            // Any rafter plane makes the outcome undecidable because of variable s_d; without a
            // rafter plane the rule rejects.
            if (k.Sparren().S0 >= 0) return Offen(k, Pruefgrund.VariablerSdWert);
            return Nein(k, Pruefgrund.KeineSparrenebene);
        }

        // §───────────── Bild 12 ─────────────
        static Regelpruefung DachBild12(Kontext k)
        {
            k.Regel = Regel4108.DachBild12;
            Regelpruefung? nein = SparrendachRollen(k, false, out var d);
            if (nein != null) return nein;
            // Bild 12 forbids on-rafter insulation.
            if (d.A0 >= 0) return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, d.A0));
            // p is the outermost insulation on the room side of the rafters, and it must be
            // diffusion-tight polyurethane.
            int p = k.Bereich(0, d.S0).LastOrDefault(k.Daemm, -1);
            if (p < 0 || k.Klasse(p) != "POLYURETHAN" || !Ge(k.SdMin(p), SD_DIFFUSIONSDICHT_M))
                return Nein(k, Pruefgrund.DampfbremsschichtFehlt);
            double sdAussen = k.SdMaxSumme(d.S1 + 1, k.N);
            if (!Le(sdAussen, 0.5)) return Nein(k, Pruefgrund.SdAussenZuGross, sdAussen, 0.5);
            // Measures the 20 % share at p itself rather than at the strongest diffusion layer
            // used in ZwanzigProzent.
            double anteil = k.AnteilRInnen(p);
            if (!Le(anteil, ANTEIL_R_INNEN_MAX)) return Nein(k, Pruefgrund.RAnteilZuGross, anteil, ANTEIL_R_INNEN_MAX, Nr(k, p));
            return Ja(k, DachVorbehalte(k));
        }

        // §─────────────────── Bild 13 ──────────────────
        static Regelpruefung DachBild13(Kontext k)
        {
            k.Regel = Regel4108.DachBild13;
            var n0 = NichtBelueftet(k, out int dIn, out int dOut);
            if (n0 != null) return n0;
            // Outside the last insulation there must be a sealing, and no wood, massive or
            // insulation layer.
            var aussen = k.Bereich(dOut + 1, k.N).ToList();
            if (!aussen.Any(k.Abdichtung)) return Nein(k, Pruefgrund.KeineAbdichtung);
            int holz = aussen.FirstOrDefault(i => k.Holz(i) || k.Massiv(i) || k.Daemm(i), -1);
            if (holz >= 0) return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, holz));
            // Any wood inside the insulation zone, dIn to dOut, rejects.
            int bk = k.Bereich(dIn, dOut + 1).FirstOrDefault(i => k.Holz(i) || k.L[i].HatNebengruppe(HOLZ), -1);
            if (bk >= 0) return Nein(k, Pruefgrund.HolzunterdeckungAusgespart, schicht: Nr(k, bk));
            // A supporting layer on the room side of the insulation is required: massive, wood or
            // metal.
            if (!k.Bereich(0, dIn).Any(i => k.Massiv(i) || k.Holz(i) || k.Ist(i, METALLE)))
            {
                return Nein(k, Pruefgrund.Schichtfolge);
            }
            var v = new List<Vorbehalt4108>(DachVorbehalte(k));
            double sdI = k.SdMinSumme(0, dIn);
            // An inner s_d below 100 is still accepted when every layer from dIn to dOut is marked
            // vapour-tight or has an SdMin of at least 1500. That case adds VollflaechigVerklebt.
            if (!Ge(sdI, 100.0))
            {
                if (!k.Bereich(dIn, dOut + 1).All(i => k.L[i].Dampfdicht || Ge(k.SdMin(i), SD_DIFFUSIONSDICHT_M)))
                    return Nein(k, Pruefgrund.SdInnenZuKlein, sdI, 100.0);
                v.Add(Vorbehalt4108.VollflaechigVerklebt);
            }
            var z = ZwanzigProzent(k, dIn);
            if (z != null) return z;
            return Ja(k, v.ToArray());
        }

        // §─────── Bild 14 ───────
        static Regelpruefung DachBild14(Kontext k)
        {
            k.Regel = Regel4108.DachBild14;
            var n0 = NichtBelueftet(k, out int dIn, out int dOut);
            if (n0 != null) return n0;
            // Needs a sealing outside and wood within the insulation zone. Even then the outcome
            // is only undecidable, because it depends on building height.
            if (!k.Bereich(dOut + 1, k.N).Any(k.Abdichtung) || !k.Bereich(dIn, dOut + 1).Any(i => k.L[i].HatNebengruppe(HOLZ)))
            {
                return Nein(k, Pruefgrund.Schichtfolge);
            }
            return Offen(k, Pruefgrund.Gebaeudehoehe);
        }

        // §─────────────────────── 5.3.4.2.12: Porenbeton ───────────────────────
        static Regelpruefung DachPorenbeton(Kontext k)
        {
            k.Regel = Regel4108.DachPorenbeton;
            // First and last aerated-concrete masonry layers. The stack may contain no insulation
            // at all.
            int d0 = k.Erste(i => k.Ist(i, MAUERWERK) && k.Klasse(i) == "PORENBETON");
            if (d0 < 0) return Nein(k, Pruefgrund.DaemmstoffUnzulaessig);
            int porenbetonBis = k.Letzte(i => k.Ist(i, MAUERWERK) && k.Klasse(i) == "PORENBETON");
            int gedaemmtVon = k.Erste(k.Daemm);
            if (gedaemmtVon >= 0) return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, gedaemmtVon));
            // Only plaster may lie on the room side, and an inner membrane is rejected with its
            // own reason.
            int i2 = k.Bereich(0, d0).FirstOrDefault(i => !k.Putz(i), -1);
            if (i2 >= 0) return Nein(k, k.Bahn(i2) ? Pruefgrund.DampfbremseInnenLuftdicht : Pruefgrund.Schichtfolge,
                schicht: Nr(k, i2));
            // A sealing must lie outside the last aerated-concrete layer.
            if (!k.Bereich(porenbetonBis + 1, k.N).Any(k.Abdichtung)) return Nein(k, Pruefgrund.KeineAbdichtung);
            return Ja(k, Vorbehalt4108.Porenbeton, Vorbehalt4108.Regensicherheit);
        }

        // §─────────────────────── 5.3.4.2.13: Umkehrdach ───────────────────────
        static Regelpruefung Umkehrdach(Kontext k)
        {
            k.Regel = Regel4108.Umkehrdach;
            // Outermost sealing: insulation above it forms the inverted roof, and insulation below
            // it rejects.
            int dAbd = k.Letzte(k.Abdichtung);
            if (dAbd < 0) return Nein(k, Pruefgrund.KeineAbdichtung);
            var darüber = k.Bereich(dAbd + 1, k.N).Where(k.Daemm).ToList();
            if (darüber.Count == 0) return Nein(k, Pruefgrund.KeineDaemmschicht);
            int darunter = k.Bereich(0, dAbd).FirstOrDefault(k.Daemm, -1);
            if (darunter >= 0) return Nein(k, Pruefgrund.Schichtfolge, schicht: Nr(k, darunter));
            foreach (int i in darüber)
                if (k.Klasse(i) != "POLYSTYROL")
                    return Nein(k, Pruefgrund.DaemmstoffUnzulaessig, schicht: Nr(k, i));
            // Mass per area below the sealing is the sum of Rho × Dicke, with air layers counting
            // zero. Example: 0.1 × 2400 = 240 < 250, so the R below the sealing must reach 0.15.
            double flaeche = k.Bereich(0, dAbd).Sum(i => k.Luft(i) ? 0.0 : k.Rho(i) * k.Dicke(i));
            if (flaeche < 250.0)
            {
                double r = k.RSumme(0, dAbd);
                if (!Ge(r, 0.15)) return Nein(k, Pruefgrund.RZuKlein, r, 0.15, Nr(k, dAbd));
            }
            return Ja(k, Vorbehalt4108.Umkehrdach, Vorbehalt4108.Regensicherheit);
        }

        // ───────────── 5.3.4.3 Bild 15 und 16: belüftetes Dach ─────────────
        static Regelpruefung Belueftet(Kontext k, bool flach)
        {
            int dIn = k.Erste(k.Daemm), dOut = k.Letzte(k.Daemm);
            if (dIn < 0) return Nein(k, Pruefgrund.KeineDaemmschicht);
            if (!k.DaemmebeneBelueftet(dOut)) return Nein(k, Pruefgrund.DaemmebeneNichtBelueftet);
            // Flat roofs need a slope below 5 and pitched roofs at least 5; a mismatch rejects.
            // Example: a slope of 3 passes only BelueftetFlach.
            if (flach ? !(k.A.NeigungGrad < 5.0) : k.A.NeigungGrad < 5.0)
                return Nein(k, Pruefgrund.NeigungUnpassend, k.A.NeigungGrad, 5.0);
            // Flat roofs need an inner s_d of at least 100 plus the 20 % check and Luftraumlaenge;
            // pitched roofs need only 2.0.
            double erfSd = flach ? 100.0 : 2.0;
            double sdI = k.SdMinSumme(0, dIn);
            if (!Ge(sdI, erfSd)) return Nein(k, Pruefgrund.SdInnenZuKlein, sdI, erfSd);
            if (flach) { var z = ZwanzigProzent(k, dIn); if (z != null) return z; }
            var v = new List<Vorbehalt4108> { Vorbehalt4108.Regensicherheit, Vorbehalt4108.Belueftungsquerschnitte };
            if (flach) v.Add(Vorbehalt4108.Luftraumlaenge);
            double erfDicke = flach ? 0.05 : 0.02;
            // A known ventilation gap must reach 0.05 for flat or 0.02 for pitched roofs. An
            // unknown gap adds Belueftungshoehe instead of failing.
            if (k.A.Belueftungsdicke_M is double dk)
            {
                if (!Ge(dk, erfDicke)) return Nein(k, Pruefgrund.DickeZuKlein, dk, erfDicke);
            }
            else v.Add(Vorbehalt4108.Belueftungshoehe);
            return Ja(k, v.ToArray());
        }

        static Regelpruefung BelueftetFlach(Kontext k) { k.Regel = Regel4108.BelueftetFlach; return Belueftet(k, true); }
        static Regelpruefung BelueftetGeneigt(Kontext k) { k.Regel = Regel4108.BelueftetGeneigt; return Belueftet(k, false); }

        // ───────────── 5.3.5 Oberste Geschossdecke, Bild 17 ─────────────
        static Regelpruefung ObersteDecke(Kontext k)
        {
            k.Regel = Regel4108.ObersteDecke;
            int dIn = k.Erste(k.Daemm), dOut = k.Letzte(k.Daemm);
            if (dIn < 0) return Nein(k, Pruefgrund.KeineDaemmschicht);
            // If every insulation layer is diffusion-tight, the outer limit is 25 instead of 2.0.
            bool innenDicht = k.Bereich(dIn, dOut + 1).Where(k.Daemm).All(i => Ge(k.SdMin(i), SD_DIFFUSIONSDICHT_M));
            double sdAussen = k.SdMaxSumme(dOut + 1, k.N);
            double erfA = innenDicht ? 25.0 : 2.0;
            if (!Le(sdAussen, erfA)) return Nein(k, Pruefgrund.SdAussenZuGross, sdAussen, erfA);
            double sdI = k.SdMinSumme(0, dIn);
            if (!Ge(sdI, 10.0)) return Nein(k, Pruefgrund.SdInnenZuKlein, sdI, 10.0);
            var z = ZwanzigProzent(k, dIn);
            if (z != null) return z;
            return Ja(k, Vorbehalt4108.DachraumBelueftet);
        }

        // § ─── Ausnahme für fehlende Kennwerte ───
        sealed class FehltAusnahme : Exception
        {
            /// <summary>
            /// The rule is fixed when the exception is built from Kontext.Regel, so it names the
            /// rule that was running at that time.
            /// </summary>
            public FehltAusnahme(Regel4108 regel, Fehlwert wert) { Regel = regel; Wert = wert; }
            public Regel4108 Regel { get; }
            public Fehlwert Wert { get; }
        }

        /// <summary>
        /// Prüfkontext: die Schichten von innen nach außen, der Zugriff auf ihre Kennwerte und die Hilfsabfragen
        /// der Regeln. Ein fehlender Kennwert bricht die laufende Regel mit <see cref="FehltAusnahme"/> ab.
        /// </summary>
        sealed class Kontext
        {
            /// <summary>
            /// Null Schichten become an empty list, so N is 0 and every search returns -1.
            /// </summary>
            public Kontext(Nachweisfreiheitsaufbau a) { A = a; L = a.Schichten ?? Array.Empty<Nachweisfreiheitsschicht>(); }
            public Nachweisfreiheitsaufbau A { get; }
            public IReadOnlyList<Nachweisfreiheitsschicht> L { get; }
            public int N => L.Count;
            public Regel4108 Regel { get; set; }

            /// <summary>
            /// Builds the exception for layer i with the current rule, and the accessors below
            /// throw it.
            /// </summary>
            FehltAusnahme Fehlt(Fehlwertart art, int i) => new FehltAusnahme(Regel, new Fehlwert(art, L[i].Nummer));

            /// <summary>Der Name einer Gruppe oder für eine als Luftschicht gekennzeichnete Schicht ohne Namen "LUFT".</summary>
            public string Gruppe(int i) => L[i].Gruppe ?? (L[i].Luftschicht ? GRUPPE_LUFT : throw Fehlt(Fehlwertart.Klasse, i));
            /// <summary>
            /// Each accessor throws on a missing value, which ends only the running rule.
            /// </summary>
            public string Klasse(int i) => L[i].Klasse ?? throw Fehlt(Fehlwertart.Klasse, i);
            public double R(int i) => L[i].R_M2KW ?? throw Fehlt(Fehlwertart.R, i);
            public double Dicke(int i) => L[i].Dicke_M ?? throw Fehlt(Fehlwertart.Dicke, i);

            /// <summary>
            /// The kind tells a missing s_d with known thickness apart from a missing s_d with the
            /// thickness also missing.
            /// </summary>
            public double SdMin(int i) => L[i].SdMin_M
                ?? throw Fehlt(L[i].Dicke_M != null ? Fehlwertart.Sd : Fehlwertart.SdOhneDicke, i);

            public double SdMax(int i) => L[i].SdMax_M
                ?? throw Fehlt(L[i].Dicke_M != null ? Fehlwertart.Sd : Fehlwertart.SdOhneDicke, i);

            public double Rho(int i) => L[i].Rho ?? throw Fehlt(Fehlwertart.Rohdichte, i);

            /// <summary>Die Schicht gehört zur angegebenen Gruppe.</summary>
            public bool Ist(int i, string gruppe) => Gruppe(i) == gruppe;

            /// <summary>Die Schicht ist als Luftschicht gekennzeichnet oder gehört zur Gruppe "LUFT".</summary>
            public bool Luft(int i) => L[i].Luftschicht || Gruppe(i) == GRUPPE_LUFT;

            /// <summary>
            /// Massive means the masonry or concrete group.
            /// </summary>
            public bool Massiv(int i) => Ist(i, MAUERWERK) || Ist(i, BETON);
            public bool Daemm(int i) => Ist(i, DAEMM);
            public bool Putz(int i) => Ist(i, PUTZE);
            public bool Holz(int i) => Ist(i, HOLZ);
            public bool Bahn(int i) => Ist(i, ABDICHTUNGEN);
            /// <summary>Abdichtung ist eine Schicht aus der Gruppe "ABDICHTUNGEN", sofern nicht "DAMPFBREMSE".</summary>
            public bool Abdichtung(int i) => Bahn(i) && Klasse(i) != "DAMPFBREMSE";
            /// <summary>
            /// Boards include the PLATTEN group and wood layers with the class HOLZWERKSTOFF.
            /// </summary>
            public bool Platte(int i) => Ist(i, PLATTEN) || (Ist(i, HOLZ) && Klasse(i) == "HOLZWERKSTOFF");

            /// <summary>
            /// Half-open range clamped to 0..N; an empty or reversed range yields nothing. Example:
            /// with N 5, Bereich(2, 99) yields 2, 3 and 4, and Bereich(-1 + 1, N) after a failed
            /// search covers all layers.
            /// </summary>
            public IEnumerable<int> Bereich(int von, int bis)
            {
                for (int i = Math.Max(0, von); i < Math.Min(N, bis); i++) yield return i;
            }

            /// <summary>
            /// The sums are enumerated lazily and throw at the first layer with a missing value.
            /// </summary>
            public double RSumme(int von, int bis) => Bereich(von, bis).Sum(R);
            public double SdMinSumme(int von, int bis) => Bereich(von, bis).Sum(SdMin);
            public double SdMaxSumme(int von, int bis) => Bereich(von, bis).Sum(SdMax);
            public double RGesamt => RSumme(0, N);

            /// <summary>
            /// Returns -1 when no layer matches.
            /// </summary>
            public int Erste(Func<int, bool> p)
            {
                for (int i = 0; i < N; i++) if (p(i)) return i;
                return -1;
            }

            public int Letzte(Func<int, bool> p)
            {
                for (int i = N - 1; i >= 0; i--) if (p(i)) return i;
                return -1;
            }

            public int Diffusionsbegrenzend(int bis)
            {
                int o = -1;
                // Among layers before bis, keeps the one with the highest SdMin; because of >=,
                // the outer layer wins a tie. It returns -1 when bis is 0 or below.
                foreach (int i in Bereich(0, bis)) if (o < 0 || SdMin(i) >= SdMin(o)) o = i;
                return o;
            }

            /// <summary>
            /// Share of R before index k over the total R, and 0 for k ≤ 0. Example: R 0.2, 0.3 and
            /// 1.5 with k 2 gives 0.5 / 2.0 = 0.25.
            /// </summary>
            public double AnteilRInnen(int k) => k > 0 ? RSumme(0, k) / RGesamt : 0;

            /// <summary>
            /// Stops at the first layer without wood, so a second wood run further out is not part
            /// of the rafters.
            /// </summary>
            public (int S0, int S1) Sparren()
            {
                int s0 = Erste(i => L[i].HatNebengruppe(HOLZ));
                if (s0 < 0) return (-1, -1);
                int s1 = s0;
                while (s1 + 1 < N && L[s1 + 1].HatNebengruppe(HOLZ)) s1++;
                return (s0, s1);
            }

            /// <summary>Die Dämmebene ist belüftet, wenn der Aufbau hinterlüftet ist, außen nur Luftschichten folgen
            /// und die äußere Dämmschicht in der Sparrenebene liegt oder ohne Sparrenebene die einzige Dämmschicht ist.</summary>
            public bool DaemmebeneBelueftet(int dOut) =>
                A.Hinterlueftet && Bereich(dOut + 1, N).All(Luft)
                && (L[dOut].HatNebengruppe(HOLZ)
                    || (Sparren().S0 < 0 && Bereich(0, N).Count(Daemm) == 1));
        }

        /// <summary>
        /// Indices into Kontext.L; A0 and A1 are -1 when there is no on-rafter insulation.
        /// </summary>
        sealed record Sparrendach(int S0, int S1, int A0, int A1,
            List<int> Zwischen, List<int> Gefachdaemmung, List<int> Gefachluft);
    }
}
