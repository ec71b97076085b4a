/*
 * Builds one sun-protection record per room from device references and logs warnings and info
 * messages about the result. Bilden groups devices by room in a fixed reference order and filters
 * their reduction factors through Faktor. It keeps the values of the largest group of value-equal
 * factors and resolves a profile for each room through Profil. It checks that profile's threshold
 * against the other profiles of the same group. Records are stored in a.SonnenschutzJeRaum, and
 * the closing summary messages run over every value in that dictionary, including entries placed
 * there earlier.
 */
using SpeicherEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1 {
    /// <summary>
    /// Sonnenschutzgeräte → je Raum genau ein Datensatz. Die Geräte eines Raums werden nach
    /// <em>wertverschiedenen</em> Abwertungen (direkt/diffus) gruppiert; die häufigste Gruppe
    /// liefert Gerät und Werte. Mehr als eine Gruppe gilt als mehrdeutig. Steuerung,
    /// Einstrahlungsschwelle, Sonnenstand und Lichtschwelle gehen mit; Auffälligkeiten
    /// (verworfene Abwertungen, Räume ohne Fenster, nicht übernommene Steuerungen,
    /// abweichende Profilschwellen) werden als Prüfmeldungen protokolliert.
    /// </summary>
    internal sealed class SqprojSonnenschutz {
        // Steuerungscodes, die als Strahlungssteuerung übernommen werden.
        internal static readonly int[] CODES_STRAHLUNG = { 1, 3 };

        // Toleranz für die Wertgleichheit von Abwertungen und Schwellen.
        const double RAND = 1e-6;

        /// <summary>
        /// This is the room key as written in the references, not the display name, and it matches
        /// the key used in SonnenschutzJeRaum.
        /// </summary>
        internal string Raum { get; init; } = "";
        /// <summary>Abwertung der Direktstrahlung</summary>
        internal double FcDirekt { get; init; }
        /// <summary>Abwertung der Diffusstrahlung</summary>
        internal double? FcDiffus { get; init; }
        /// <summary>Übernommene Steuerung (STRAHLUNG) oder null.</summary>
        internal string Steuerung { get; init; }
        /// <summary>Einstrahlungsschwelle in W/m²</summary>
        internal double? SchwelleWm2 { get; init; }
        /// <summary>Sonnenstand in Grad</summary>
        internal double? WinkelGrad { get; init; }
        /// <summary>Lichtschwelle in Lux</summary>
        internal double? LichtschwelleLux { get; init; }
        /// <summary>
        /// Counts only distinct devices whose direct factor passed Faktor, not every referenced
        /// device.
        /// </summary>
        internal int Geraete { get; init; }
        /// <summary>
        /// True when the room's usable devices fall into more than one factor group.
        /// </summary>
        internal bool Mehrdeutig { get; init; }

        internal static void Bilden(SqprojAbbild a,
            IReadOnlyDictionary<string, SqprojSonnenschutzgeraet> geraete,
            IEnumerable<SqprojSonnenschutzbezug> bezuege,
            IReadOnlyDictionary<string, List<SqprojSonnenschutzprofil>> profileJeGruppe) {
            // Without a snapshot or devices, nothing is written and no message is logged.
            if (a == null || geraete == null || geraete.Count == 0) return;
            // The dictionary ignores case, so room keys that differ only in case share one list,
            // while nurGeraete keeps the first-seen order of rooms for records and messages.
            var proRaum = new Dictionary<string, List<SqprojSonnenschutzgeraet>>(StringComparer.OrdinalIgnoreCase);
            var nurGeraete = new List<string>();
            // Sorting by Sort, Id and then ordinal Uuid fixes the reference order, and that order
            // later breaks ties between groups and picks the device whose values are kept.
            foreach (var b in (bezuege ?? Enumerable.Empty<SqprojSonnenschutzbezug>()).OrderBy(z => z.Sort).ThenBy(z => z.Id).ThenBy(z => z.Uuid ?? "", StringComparer.Ordinal)) {
                // References without a room, or with a room that a.Raum does not resolve, are
                // skipped; a missing device key is looked up as an empty string.
                if (b.Raum == null || a.Raum(b.Raum) == null) continue;
                if (!geraete.TryGetValue(b.Geraet ?? "", out var g)) continue;
                if (!proRaum.TryGetValue(b.Raum, out var liste)) { proRaum[b.Raum] = liste = new List<SqprojSonnenschutzgeraet>(); nurGeraete.Add(b.Raum); }
                // A device referenced twice for the same room is counted once.
                if (!liste.Contains(g)) liste.Add(g);
            }
            if (proRaum.Count == 0) return;
            var mitFenster = RaeumeMitFenster(a);
            // Counts rejected factors over all rooms, direct and diffuse separately, so one device
            // can add two.
            int verworfen = 0;
            var mehrdeutig = new List<string>();
            var ohneFenster = new List<string>();
            // The sorted set collects distinct non-radiation control codes for the message, while
            // steuerungZaehl counts rooms.
            var frei = new SortedSet<int>();
            int steuerungZaehl = 0;
            // Threshold conflicts are keyed by profile group, and schwellekonfliktOrdnung keeps
            // the order in which groups were first found.
            var schwellekonflikte = new Dictionary<
                string,
                (string Traeger, double Projektwert, double Min, double Max, List<string> Raeume)>(StringComparer.OrdinalIgnoreCase);
            var schwellekonfliktOrdnung = new List<string>();
            foreach (var raum in nurGeraete) {
                var liste = new List<(SqprojSonnenschutzgeraet Geraet, double Tag, double? Diffus)>();
                foreach (var g in proRaum[raum]) {
                    // A device is dropped only when its direct factor is unusable; an unusable
                    // diffuse factor is kept as null but still counted as rejected.
                    var fcTag = Faktor(g.FcDirekt, ref verworfen);
                    var fcDiffus = Faktor(g.FcDiffus, ref verworfen);
                    if (fcTag != null) liste.Add((g, fcTag.Value, fcDiffus));
                }
                if (liste.Count == 0) continue;
                // Factors are divided by RAND and rounded, so 0.5 and 0.5000004 both give key
                // 500000. A missing diffuse factor maps to -1, which valid factors in 0..1 never
                // reach. For example, devices A(0.5, 0.3), B(0.7, none) and C(0.5, 0.3) form the
                // groups {A, C} and {B}, and the larger group sorts first.
                var gruppen = liste.Select((x, i) => (x.Geraet, x.Tag, x.Diffus, Reihung: i))
                    .GroupBy(x => (Tag: Math.Round(x.Tag / RAND), Diffus: x.Diffus == null ? -1 : Math.Round(x.Diffus.Value / RAND)))
                    .OrderByDescending(p => p.Count()).ThenBy(p => p.Min(x => x.Reihung)).ToList();
                // Mehr als eine Abwertungsgruppe im Raum ist mehrdeutig.
                var nameR = a.Raum(raum)?.Name ?? raum;
                if (gruppen.Count > 1) mehrdeutig.Add(nameR);
                // Membership is checked case-insensitively against the room keys collected from
                // window surfaces.
                if (!mitFenster.Contains(raum)) ohneFenster.Add(nameR);
                // Values come from the earliest device of the winning group and are not averaged,
                // so in the example they come from A.
                var (steuerGerät, tag, diffus, _) = gruppen.First().OrderBy(x => x.Reihung).First();
                var profil = Profil(a, raum, profileJeGruppe, out var gruppe, out var traeger);
                int? code = (int?)SqprojBauteilcodes.Gesetzt(steuerGerät.Steuerung);
                int? codeProfil = (int?)SqprojBauteilcodes.Gesetzt(profil?.Steuerung);
                // A control code on the device takes precedence over the profile's code.
                int? steuerung = code ?? codeProfil;
                bool strahlung = steuerung != null && CODES_STRAHLUNG.Contains(steuerung.Value);
                // Codes other than 1 and 3 are only reported and are not carried into the record.
                if (steuerung != null && !strahlung) { frei.Add(steuerung.Value); steuerungZaehl++; }
                // A threshold is taken only for radiation control and only when the profile value
                // is positive; the device itself supplies no threshold.
                double? schwelle = strahlung ? SqprojBauteilcodes.Gesetzt(profil?.SchwelleWm2) is > 0 and var s ? s : (double?)null : null;
                if (schwelle != null && gruppe != null) {
                    // The other profiles are compared by reference, and only their positive
                    // thresholds count.
                    var andere = profileJeGruppe[gruppe].Where(p => p != profil).Select(GueltigeSchwelle).Where(x => x != null).Select(x => x.Value).ToList();
                    // Example: a chosen threshold of 200 with others at 200 and 150 is a conflict,
                    // recorded with Min 150 and Max 200.
                    if (andere.Any(x => Math.Abs(x - schwelle.Value) > RAND)) {
                        if (!schwellekonflikte.TryGetValue(gruppe, out var info)) {
                            // The first room of a group fixes the carrier and the project value.
                            // Later rooms only add names, which works because the stored tuple
                            // shares the same List instance.
                            schwellekonflikte[gruppe] = info = (traeger, schwelle.Value, andere.Min(), andere.Max(), new List<string>());
                            schwellekonfliktOrdnung.Add(gruppe);
                        }
                        info.Raeume.Add(nameR);
                    }
                }
                // An existing entry for the room is replaced. The angle comes from the device and
                // the light threshold from the profile, each kept only when positive.
                a.SonnenschutzJeRaum[raum] = new SqprojSonnenschutz {
                    Raum = raum, FcDirekt = tag, FcDiffus = diffus,
                    Steuerung = strahlung ? "STRAHLUNG" : null,
                    SchwelleWm2 = schwelle,
                    WinkelGrad = SqprojBauteilcodes.Gesetzt(steuerGerät.WinkelGrad) is > 0 and var wi1 ? wi1 : null,
                    LichtschwelleLux = SqprojBauteilcodes.Gesetzt(profil?.LichtschwelleLux) is > 0 and var lx ? lx : null,
                    Geraete = liste.Count,
                    Mehrdeutig = gruppen.Count > 1
                };
            }
            var prt = a.Meldungen;
            if (mehrdeutig.Count > 0) prt.Add(new PruefMeldung(PruefStufe.Warnung, "IMP_SQ_PROT_SONNENSCHUTZ_MEHRDEUTIG", SqprojProtokoll.Z(mehrdeutig.Count), SqprojProtokoll.Namen(mehrdeutig)));
            if (verworfen > 0) prt.Add(new PruefMeldung(PruefStufe.Warnung, "IMP_SQ_PROT_SONNENSCHUTZ_VERWORFEN", SqprojProtokoll.Z(verworfen)));
            if (ohneFenster.Count > 0) prt.Add(new PruefMeldung(PruefStufe.Info, "IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FENSTER", SqprojProtokoll.Z(ohneFenster.Count), SqprojProtokoll.Namen(ohneFenster)));
            if (steuerungZaehl > 0) prt.Add(new PruefMeldung(PruefStufe.Info, "IMP_SQ_PROT_SONNENSCHUTZ_STEUERUNG", SqprojProtokoll.Z(steuerungZaehl), string.Join(", ", frei.Select(SqprojProtokoll.Z))));
            foreach (var g in schwellekonfliktOrdnung) {
                var info = schwellekonflikte[g];
                // The building group has no carrier name, so its conflicts are labelled with the
                // affected room names instead.
                prt.Add(new PruefMeldung(PruefStufe.Info, "IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLEN_MEHRERE", info.Traeger ?? SqprojProtokoll.Namen(info.Raeume), SqprojProtokoll.Z(info.Projektwert), SqprojProtokoll.Z(info.Min), SqprojProtokoll.Z(info.Max)));
            }
            // Über alle aufgelösten Schwellen je Raum.
            var schwellen = a.SonnenschutzJeRaum.Values.Where(s => s.SchwelleWm2 != null).Select(s => s.SchwelleWm2.Value).ToList();
            // Counts radiation-controlled entries that ended up without a threshold.
            int ohneSchwelle = a.SonnenschutzJeRaum.Values.Count(s => s.Steuerung != null && s.SchwelleWm2 == null);
            if (schwellen.Count + ohneSchwelle > 0)
                prt.Add(new PruefMeldung(PruefStufe.Info, "IMP_SQ_PROT_SONNENSCHUTZ_SCHWELLE", SqprojProtokoll.Z(schwellen.Count), schwellen.Count > 0 ? SqprojProtokoll.Z(schwellen.Min()) : "—", schwellen.Count > 0 ? SqprojProtokoll.Z(schwellen.Max()) : "—", SqprojProtokoll.Z(ohneSchwelle), SqprojProtokoll.Z(200d)));
            // Sonnenstand und Lichtschwelle je Raum.
            var winkel = a.SonnenschutzJeRaum.Values.Where(s => s.WinkelGrad != null).Select(s => s.WinkelGrad.Value).ToList();
            // Counts entries that do have a light threshold.
            int ohneFeld = a.SonnenschutzJeRaum.Values.Count(s => s.LichtschwelleLux != null);
            if (winkel.Count + ohneFeld > 0)
                prt.Add(new PruefMeldung(PruefStufe.Info, "IMP_SQ_PROT_SONNENSCHUTZ_OHNE_FELD", SqprojProtokoll.Z(winkel.Count), winkel.Count > 0 ? SqprojProtokoll.Z(winkel.Min()) : "—", winkel.Count > 0 ? SqprojProtokoll.Z(winkel.Max()) : "—", SqprojProtokoll.Z(ohneFeld)));
        }

        /// <summary>
        /// Null and NaN return null without counting. Any other value that Gesetzt does not turn
        /// into a number in 0..1 is counted as rejected; 1.2, for example, adds one.
        /// </summary>
        static double? Faktor(double? roh, ref int verworfen) {
            if (roh == null || double.IsNaN(roh.Value)) return null;
            var w = SqprojBauteilcodes.Gesetzt(roh);
            if (w is >= 0 and <= 1) return w.Value;
            verworfen++;
            return null;
        }

        static SqprojSonnenschutzprofil Profil(
            SqprojAbbild a,
            string raum,
            IReadOnlyDictionary<string, List<SqprojSonnenschutzprofil>> jeGruppe,
            out string gruppe,
            out string traeger) {
            // Both out values stay null when no profile is found.
            gruppe = null;
            traeger = null;
            if (jeGruppe == null || jeGruppe.Count == 0) return null;
            // Candidates are tried in order: zones containing the room, then units containing it,
            // then the building group with no carrier name. Candidates without a group Uuid are
            // dropped.
            var uebergeordnet = a.Zonen.Concat(a.Einheiten).Where(z => z.Raeume.Contains(raum, StringComparer.OrdinalIgnoreCase)).Select(z => (z.Gruppe?.Uuid, z.Name)).Append((a.Gebaeudegruppe?.Uuid, (string)null)).Where(g => g.Item1 != null);
            // The first candidate with a non-empty profile list wins. Within that list, the first
            // profile with a positive threshold is used, or the first profile otherwise.
            foreach (var kandidat in uebergeordnet) { var (g, t) = kandidat; if (jeGruppe.TryGetValue(g, out var profile) && profile.Count > 0) { gruppe = g; traeger = t; return profile.FirstOrDefault(p => GueltigeSchwelle(p) != null) ?? profile[0]; } }
            return null;
        }

        // Eine Profilschwelle gilt nur, wenn sie positiv ist.
        static double? GueltigeSchwelle(SqprojSonnenschutzprofil p) {
            // A null profile gives null.
            return SqprojBauteilcodes.Gesetzt(p?.SchwelleWm2) is > 0 and var s ? s : (double?)null;
        }

        // Räume mit Bezug zu einer Fensterfläche (Elementtyp 3) oder zu deren Elternfläche.
        static HashSet<string> RaeumeMitFenster(SqprojAbbild a) {
            var dict = new Dictionary<string, SqprojHuellflaeche>(StringComparer.OrdinalIgnoreCase);
            // When two surfaces share a Uuid, the first one is kept as the parent lookup.
            foreach (var h in a.Huellflaechen) dict.TryAdd(h.Uuid, h);
            var raeume = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // A missing element type counts as 0.
            foreach (var h in a.Huellflaechen.Where(h => (h.Elementtyp ?? 0) == 3)) {
                foreach (var b in h.Bezuege) raeume.Add(b.RaumUuid);
                // Rooms tied to the window's parent surface also count as rooms with a window.
                if (h.Eltern != null && dict.TryGetValue(h.Eltern, out var eltern)) foreach (var b in eltern.Bezuege) raeume.Add(b.RaumUuid);
            }
            return raeume;
        }
    }
}
