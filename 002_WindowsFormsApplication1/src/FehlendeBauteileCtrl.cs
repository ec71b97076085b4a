/*
 * Works out which envelope components a building is missing and proposes how to fill each gap. A
 * gap either has its area added to a matching component in the same zone, or becomes a new
 * component copied from the most similar one in the model, chosen by a point score. Gaps come from
 * the model check's findings or from building-body surfaces. They can be grouped by a key, and
 * gaps under one square metre are treated as splinters that go to a target component. Anlegen and
 * Anhaengen write the chosen prefills in a database operation and store undo actions in
 * _ruecknahme. Zuruecknehmen replays those actions in reverse and then clears the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Runtime.CompilerServices;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Most members are static and take the model state as an argument. Only Huellluecken(),
    /// Anlegen, Anhaengen and Zuruecknehmen use the instance, through IdGebaeude or the undo list.
    /// </summary>
    public sealed class FehlendeBauteileCtrl
    {
        /// <summary>
        /// Unter dieser Neigung gilt ein Bauteil als flach: es hat keinen Himmelsrichtungssektor
        /// und fällt in die Neigungsklasse "oben".
        /// </summary>
        public const double SEKTOR_NEIGUNG_MIN_GRAD = 10.0;
        /// <summary>
        /// Fallback sector abbreviations, indexed by the result of Sektor: 0 is north, and the
        /// index rises clockwise in 45° steps.
        /// </summary>
        private static readonly string[] SEKTOREN = { "N", "NO", "O", "SO", "S", "SW", "W", "NW" };
        /// <summary>
        /// Splits a name into a prefix that ends in a non-digit and a trailing number of one to
        /// three digits. For "AW 07" the groups are "AW " and "07". "AW1234" does not match,
        /// because the three digits before the end are preceded by a digit.
        /// </summary>
        private static readonly Regex NUMMERNMUSTER = new Regex("^(.*\\D)(\\d{1,3})$", RegexOptions.CultureInvariant);

        /// <summary>Der Punktwert, ab dem ein Vorbild als sicher gilt.</summary>
        public const int PUNKTE_SICHER = 7;
        /// <summary>
        /// The lower bound for the level Moeglich. Below this score a candidate is not used as a
        /// copy model.
        /// </summary>
        public const int PUNKTE_MOEGLICH = 3;
        /// <summary>
        /// Der Winkelabstand, bis zu dem zwei Lagen (Neigung, Azimut) als gleich gelten.
        /// </summary>
        public const double LAGE_TOLERANZ_GRAD = 5.0;
        /// <summary>
        /// Serves two purposes. It is the assumed tilt in Sektor when none is given, so that case
        /// counts as not flat. It is also the penalty that Lageabstand adds when the gap has an
        /// azimuth but the candidate has none.
        /// </summary>
        private const double AZIMUT_UNBEKANNT_GRAD = 90;
        /// <summary>
        /// Undo actions from the last successful Anlegen or Anhaengen. Each entry reverts one
        /// database change, and Zuruecknehmen runs them newest first. The list is null until
        /// something is written and again after an undo.
        /// </summary>
        private List<Action<DbVorgang>> _ruecknahme;
        /// <summary>
        /// Unter einem Quadratmeter gilt eine Lücke als Splitter.
        /// </summary>
        public const double SPLITTER_GRENZE_M2 = 1.0;

        /// <summary>
        /// Only the building ID is stored. The model state is re-read on each call that needs it,
        /// so results reflect the current database.
        /// </summary>
        public FehlendeBauteileCtrl(int idGebaeude)
        {
            IdGebaeude = idGebaeude;
        }

        public int IdGebaeude { get; }

        /// <summary>
        /// True only when the last write left at least one undo action. A null list and an empty
        /// list both give false.
        /// </summary>
        public bool KannZuruecknehmen => _ruecknahme is { Count: > 0 };

        /// <summary>
        /// The boundaries are checked from the top down, so each range is half-open. For example,
        /// 9.9° gives Oben, 10° gives Geneigt, 75° and 105° give Wand, and 105.1° gives Unten.
        /// </summary>
        public static Neigungsklasse NeigungsklasseVon(double neigungGrad)
        {
            // The flat threshold is shared with Sektor, so a component in class Oben never has a
            // sector.
            if (neigungGrad < SEKTOR_NEIGUNG_MIN_GRAD) return Neigungsklasse.Oben;
            if (neigungGrad < 75.0) return Neigungsklasse.Geneigt;
            if (neigungGrad <= 105.0) return Neigungsklasse.Wand;
            return Neigungsklasse.Unten;
        }

        /// <summary>
        /// Der 45°-Sektor eines Azimuts (0 = Nord). Flache Bauteile und solche ohne Azimut haben keinen.
        /// </summary>
        public static int? Sektor(double? azimutGrad, double? neigungGrad)
        {
            // Returns null when there is no azimuth or it is NaN, or when the tilt is below 10°. A
            // missing tilt defaults to 90°, so a component without tilt still gets a sector.
            if (azimutGrad is not double a || double.IsNaN(a)
                || neigungGrad.GetValueOrDefault(AZIMUT_UNBEKANNT_GRAD) < SEKTOR_NEIGUNG_MIN_GRAD)
                return null;
            // Normalises the azimuth into 0–360, shifts it by half a sector and divides by 45. For
            // example, 350° gives (350+22.5)/45 = 8.28, floored to 8 and taken mod 8 gives 0 (N).
            // An azimuth of -100° normalises to 260°, giving 282.5/45 = 6.28, which is 6 (W).
            return (int)Math.Floor(((a % 360 + 360) % 360 + 22.5) / 45) % 8;
        }

        public static string SektorText(int? sektor)
        {
            // No sector, as for flat components or those without an azimuth, yields null text.
            // Gruppenschluessel then leaves the sector part empty.
            if (sektor is not int s) return null;
            // The localised names are one resource string separated by semicolons. They are used
            // only if it splits into exactly eight parts; otherwise the built-in abbreviations
            // apply.
            string[] texte = (MyResource.Resource.AEHN_SEKTOREN ?? "").Split(';');
            return texte.Length == 8 ? texte[s] : SEKTOREN[s];
        }

        /// <summary>Die Wörter eines Namens bis vor das erste Wort, das eine Ziffer enthält.</summary>
        public static string Bezeichnungsstamm(string name)
        {
            // Null or blank names give an empty stem. Callers test for Length > 0 to mean "has a
            // stem".
            if (string.IsNullOrWhiteSpace(name)) return "";
            var woerter = new List<string>();
            // Splitting on a null separator array splits on any whitespace, and empty entries are
            // dropped, so repeated spaces do not create empty words.
            foreach (string wort in name.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                // Stops at the first word that contains any digit. "Außenwand Nord 2 OG" gives
                // "Außenwand Nord", and "AW1 Süd" gives an empty stem because its first word
                // already has a digit.
                if (wort.Any(char.IsDigit)) break;
                woerter.Add(wort);
            }
            return string.Join(" ", woerter);
        }

        /// <summary>
        /// Maps a score to a level. For example, 7 or more is Sicher, 3 to 6 is Moeglich, and 0 to
        /// 2 is Keine.
        /// </summary>
        public static Aehnlichkeitsstufe Stufe(int punkte)
            => punkte >= PUNKTE_SICHER ? Aehnlichkeitsstufe.Sicher
             : punkte >= PUNKTE_MOEGLICH ? Aehnlichkeitsstufe.Moeglich
             : Aehnlichkeitsstufe.Keine;

        /// <summary>
        /// Die fehlenden Hüllbauteile des Gebäudes, jede Lücke mit ihrem Vorschlag.
        /// </summary>
        public IReadOnlyList<Huellluecke> Huellluecken()
        {
            // When the building's state cannot be read, there are no gaps rather than an error.
            Modellpruefstand s = new ModellpruefungCtrl(IdGebaeude).Lesen();
            return s is null ? Array.Empty<Huellluecke>() : Huellluecken(s);
        }

        /// <summary>
        /// Jeder Befund mit einem Hüllbauteil-Vorschlag und einer Zone wird zu einer Lücke,
        /// vorbelegt aus dem Vorschlag.
        /// </summary>
        internal static IReadOnlyList<Huellluecke> Huellluecken(Modellpruefstand s)
        {
            // Each qualifying finding gives exactly one gap, in the order the check reports its
            // findings.
            List<Huellluecke> ergebnis = new List<Huellluecke>();
            // The model check runs again on the passed state, so the gaps match the state that
            // MitVorschlag will search.
            foreach (Modellbefund b in Modellpruefung.Pruefen(s).Befunde)
            {
                // Only findings whose proposal is a building-envelope component and that name a
                // zone become gaps. All other findings are skipped.
                if (b.Vorschlag?.Art != Vorschlagsart.Huellbauteil) continue;
                if (b.IdZone is not int zone) continue;
                // The finding's zone ID is expected to exist in s.Zonen. First has no fallback
                // here.
                ZoneModel z = s.Zonen.First(x => x.ID == zone);
                Pruefvorschlag v = b.Vorschlag;
                // The rule set turns the proposal into a draft component. Only its type, area,
                // boundary condition and U-value are taken over; tilt, neighbour zone and carrier
                // zone come from the proposal itself.
                BauteilModel vorbild = Modellvorschlagsregeln.AlsBauteil(v, zone);
                // Findings always enter with rank P1 and without azimut, name or surface links. A
                // missing azimuth later lets Anhaengbar accept any orientation.
                Bauteilvorbelegung b2 = new Bauteilvorbelegung(
                    IdZone: zone, Bauteilart: vorbild.Bauteilart, Flaeche: vorbild.Flaeche,
                    Neigung: v.Neigung, Azimut: null, Randbedingung: vorbild.Randbedingung,
                    IdNachbarzone: v.IdNachbarzone, U: vorbild.U_Wert, Bezeichner: null,
                    Quellkennung: null, Flaechenherkunft: null, IdTraegerzone: v.IdTraegerzone,
                    IdAnhaengen: null, IdVorbild: null, Geschoss: null, IdFlaechen: null,
                    Annahme: null, Quellkennungen: null, Flaechenname: null, Typname: null,
                    Rang: Lueckenrang.P1);
                // A finding that is not red is marked as a hint. MitVorschlag then fills in the
                // attach target or copy model before the gap is handed out.
                ergebnis.Add(new Huellluecke(zone, z.Bezeichner, b.Code, b.Text,
                    MitVorschlag(s, b2), Hinweis: b.Ampel != Pruefampel.Rot));
            }
            return ergebnis;
        }

        /// <summary>
        /// The building-body gap keeps its own rank and takes the U-value the file gave its surface
        /// (null without one); the attach target and copy model are left open for MitVorschlag.
        /// </summary>
        internal static Bauteilvorbelegung AusFlaeche(Flaechenluecke l, int idZone, string bezeichner)
            => new(
                IdZone: idZone, Bauteilart: l.Bauteilart, Flaeche: l.FlaecheM2,
                Neigung: l.NeigungGrad, Azimut: l.AzimutGrad, Randbedingung: l.Randbedingung,
                IdNachbarzone: l.IdNachbarzone == idZone ? null : l.IdNachbarzone,
                U: l.UWert,
                Bezeichner: bezeichner,
                Quellkennung: l.Gespeichert ? l.Quellkennung ?? l.Raumkennung : l.Raumkennung,
                Flaechenherkunft: "KOERPER",
                IdTraegerzone: null, IdAnhaengen: null, IdVorbild: null,
                Geschoss: l.Geschoss,
                IdFlaechen: l.IdFlaechen.Count > 0 ? l.IdFlaechen : null,
                Annahme: null, Quellkennungen: null,
                Flaechenname: l.Flaechenname, Typname: l.Typname, Rang: l.Rang, GWert: l.GWert);

        /// <summary>
        /// Die Bauteile einer Zone, an die ein vorbelegtes Bauteil angehängt werden *darf*:
        /// Art, Randbedingung und Nachbarzone müssen gleich sein, die Lage (Neigung, Azimut)
        /// innerhalb der Toleranz liegen.
        /// </summary>
        public static IReadOnlyList<BauteilModel> Anhaengbar(
            IEnumerable<BauteilModel> zone, Bauteilvorbelegung v)
            => (zone ?? Enumerable.Empty<BauteilModel>()).Where(b =>
                   b is not null
                   && string.Equals(b.Bauteilart, v.Bauteilart, StringComparison.Ordinal)
                   && string.Equals(b.Randbedingung ?? "", v.Randbedingung ?? "", StringComparison.Ordinal)
                   && b.ID_Nachbarzone == v.IdNachbarzone
                   && Nah(b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart),
                          v.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(v.Bauteilart))
                   && (b.Azimut is null || v.Azimut is null || Nah(b.Azimut.Value, v.Azimut.Value, 360)))
               .ToList();

        /// <summary>
        /// Used by Anhaengbar for both tilt and azimuth. With a period, the distance wraps, so 358°
        /// and 2° are 356 apart directly but min(356, 4) = 4, which is within 5°.
        /// </summary>
        private static bool Nah(double a, double b, double periode = 0)
        {
            double abstand = Math.Abs(a - b);
            // Without a period, as for tilt, the plain difference counts, so 0° and 180° are never
            // near.
            if (periode > 0) abstand = Math.Min(abstand, periode - abstand);
            // The small epsilon lets a difference of exactly 5° pass despite floating-point
            // rounding in the subtraction.
            return abstand <= LAGE_TOLERANZ_GRAD + 1e-9;
        }

        /// <summary>
        /// Die Vorbelegung aus Sicht der Trägerzone: das Bauteil wandert dorthin, die Neigung
        /// spiegelt sich, und die ursprüngliche Zone wird zur Nachbarzone.
        /// </summary>
        public static Bauteilvorbelegung Getragen(Bauteilvorbelegung v)
        {
            // Gaps without a carrier zone are returned unchanged, so callers can always call
            // Getragen.
            if (v.IdTraegerzone is not int idTraeger) return v;
            // A surface seen from the carrier zone faces the other way, so the tilt is mirrored:
            // 30° becomes 150° and 180° becomes 0°. The original zone becomes the neighbour, and
            // the carrier is cleared so a second call changes nothing.
            return v with
            {
                IdZone = idTraeger,
                Neigung   = v.Neigung is { } n ? 180.0 - n : null,
                IdNachbarzone = v.IdZone,
                IdTraegerzone = null
            };
        }

        /// <summary>
        /// Der Abstand zur Lage eines Bauteils: Neigungsdifferenz plus Azimutdifferenz. Hat die
        /// Lücke einen Azimut, das Bauteil aber keinen, zählt der Azimut mit 90°.
        /// </summary>
        internal static double Lageabstand(BauteilModel b, Bauteilvorbelegung v)
        {
            // Missing tilts are replaced by the default for the component type, as in Anhaengbar
            // and Bewertet, so candidates and gaps compare on the same basis.
            double neigung = Math.Abs((b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart))
                                    - (v.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(v.Bauteilart)));
            // Without a gap azimuth, only the tilt distance counts, whatever the candidate's
            // azimuth is.
            if (v.Azimut is not { } a) return neigung;
            // A gap with an azimuth and a candidate without one are penalised by 90°, ranking that
            // candidate behind any with a known azimuth up to 90° off.
            if (b.Azimut is not { } z) return neigung + AZIMUT_UNBEKANNT_GRAD;
            // The double modulo keeps the difference in 0–360 even for negative inputs; the next
            // line takes the shorter way round. For example, candidate 170° and gap 190° give (−20
            // mod 360) = 340, and min(340, 20) = 20.
            double rest = Math.Abs(((z - a) % 360 + 360) % 360);
            return neigung + Math.Min(rest, 360 - rest);
        }

        /// <summary>
        /// Das ähnlichste Bauteil im ganzen Modell: gleiche Art und gleiche <b>Randbedingung</b>,
        /// bevorzugt in derselben Zone, mit derselben Nachbarzone und nächster Lage.
        /// </summary>
        internal static BauteilModel Aehnlichstes(
            IEnumerable<ZoneModel> zonen, Bauteilvorbelegung getragen)
            => (zonen ?? Enumerable.Empty<ZoneModel>())
               .SelectMany(z => z?.Bauteile ?? new List<BauteilModel>())
               .Where(b => b is not null && b.Flaeche > 0
                           && string.Equals(b.Bauteilart, getragen.Bauteilart, StringComparison.Ordinal)
                           && string.Equals(Modellpruefung.Rand(b), Modellpruefung.Rand(new BauteilModel { Bauteilart = getragen.Bauteilart, Randbedingung = getragen.Randbedingung }), StringComparison.Ordinal))
               .OrderBy(b => b.ID_Zone != getragen.IdZone ? 1 : 0)
               .ThenBy(b => b.ID_Nachbarzone != getragen.IdNachbarzone ? 1 : 0)
               .ThenBy(b => Math.Round(Lageabstand(b, getragen), 6))
               .ThenBy(b => b.ID_Aufbau is null ? 1 : 0)
               .ThenBy(b => b.U_Wert is null or <= 0 ? 1 : 0)
               .ThenByDescending(b => b.Flaeche)
               .ThenBy(b => b.ID)
               .FirstOrDefault();

        /// <summary>
        /// Gaps are keyed as seen from their carrier zone, so a gap and its carried counterpart
        /// fall into the same group.
        /// </summary>
        public static Lueckengruppenschluessel Gruppenschluessel(Bauteilvorbelegung v)
        {
            Bauteilvorbelegung getragen = Getragen(v);
            // The tilt default for the type also drives the sector below. An unknown tilt
            // therefore never makes the gap flat unless the type default is below 10°.
            double neigung = getragen.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(getragen.Bauteilart);
            string rand = Modellpruefung.Rand(new BauteilModel { Bauteilart = getragen.Bauteilart, Randbedingung = getragen.Randbedingung });
            string stamm = Bezeichnungsstamm(getragen.Flaechenname);
            // The neighbour zone only matters when the boundary is "ZONE"; for outside air or
            // ground it is left out, so such gaps group regardless of it. The Geschoss is trimmed
            // and blanks become null, so "OG " and "OG" share a key.
            return new Lueckengruppenschluessel(
                getragen.Bauteilart,
                rand,
                rand == "ZONE" ? getragen.IdNachbarzone : null,
                NeigungsklasseVon(neigung),
                SektorText(Sektor(getragen.Azimut, neigung)),
                getragen.IdZone,
                string.IsNullOrWhiteSpace(getragen.Geschoss) ? null : getragen.Geschoss.Trim(),
                string.IsNullOrEmpty(stamm) ? null : stamm);
        }

        /// <summary>
        /// Alle Bauteile gleicher Art, Randbedingung und Neigungsklasse, bewertet nach ihren
        /// Ähnlichkeitsmerkmalen (Sektor, Geschoss, Zone, Namensstamm, Aufbau) und absteigend
        /// nach Punkten geordnet.
        /// </summary>
        internal static IEnumerable<(BauteilModel, int, IReadOnlyList<Aehnlichkeitsmerkmal>)> Bewertet(
            Modellpruefstand s, Bauteilvorbelegung getragen, bool vorlaeufig = false)
        {
            // A missing state or gap yields an empty sequence, so callers' FirstOrDefault returns
            // the default tuple with a null component and 0 points.
            if (s is null || getragen is null)
                return Enumerable.Empty<(BauteilModel, int, IReadOnlyList<Aehnlichkeitsmerkmal>)>();
            // The boundary is normalised through Modellpruefung.Rand on a throwaway model, so gap
            // and candidates are compared by the same rule.
            string rand = Modellpruefung.Rand(new BauteilModel { Bauteilart = getragen.Bauteilart, Randbedingung = getragen.Randbedingung });
            double neigung = getragen.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(getragen.Bauteilart);
            Neigungsklasse klasse = NeigungsklasseVon(neigung);
            int? sektor = Sektor(getragen.Azimut, neigung);
            string stammName = Bezeichnungsstamm(getragen.Flaechenname);
            // The stem preferably comes from the surface name. Only when that has no stem is the
            // gap's Bezeichner used, and ausName records which one was taken for the wording.
            bool ausName = stammName.Length > 0;
            // Both stems can be empty, for example when each name starts with a numbered word.
            // Then stem matching is skipped in favour of the type name.
            string stamm = ausName ? stammName : Bezeichnungsstamm(getragen.Bezeichner);
            string typ = string.IsNullOrWhiteSpace(getragen.Typname) ? null : getragen.Typname.Trim();
            string stammTyp = Bezeichnungsstamm(typ);
            // Lookup from zone ID to zone, used only to put the zone's name into the ZONE feature.
            Dictionary<int, ZoneModel> zonen = s.Zonen.Where(z => z is not null).ToDictionary(z => z.ID);

            // Candidates must match type, normalised boundary and tilt class; with boundary "ZONE"
            // they must also have the same neighbour. Components with no area are left out. IDs of
            // zero or below are left out too unless vorlaeufig is set, which allows not-yet-saved
            // components.
            return s.Zonen
                .SelectMany(z => z?.Bauteile ?? new List<BauteilModel>())
                .Where(b => b is not null && b.Flaeche > 0 && (vorlaeufig || b.ID > 0)
                            && string.Equals(b.Bauteilart, getragen.Bauteilart, StringComparison.Ordinal)
                            && string.Equals(Modellpruefung.Rand(b), rand, StringComparison.Ordinal)
                            && (rand != "ZONE" || b.ID_Nachbarzone == getragen.IdNachbarzone)
                            && NeigungsklasseVon(b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart)) == klasse)
                .Select(b =>
                {
                    // These three features cost nothing and only show in the explanation what all
                    // candidates already share. The score comes from the features added below.
                    var merkmale = new List<Aehnlichkeitsmerkmal>
                    {
                        new Aehnlichkeitsmerkmal("ART", BauteilaufbauCtrl.BauteilartText(b.Bauteilart), 0),
                        new Aehnlichkeitsmerkmal("RAND", RandText(rand), 0),
                        new Aehnlichkeitsmerkmal("NEIGUNG", KlassenText(klasse), 0)
                    };
                    // The candidate's sector uses its own tilt default, so a flat candidate has no
                    // sector and gets no sector points.
                    int? sektorBauteil = Sektor(b.Azimut, b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart));
                    // Sector points only when both sides have a sector. The same sector scores 3
                    // and a neighbouring one 1; anything further off scores nothing.
                    if (sektor is int soll && sektorBauteil is int ist)
                    {
                        // The shorter way round the eight sectors. For example, target 0 (N) and
                        // actual 7 (NW) give min(1, 7) = 1, which is a neighbour.
                        int abstand = Math.Min((soll - ist + 8) % 8, (ist - soll + 8) % 8);
                        if (abstand == 0)
                            merkmale.Add(new Aehnlichkeitsmerkmal("SEKTOR",
                                string.Format(MyResource.Resource.AEHN_SEKTOR, SektorText(soll)), 3));
                        else if (abstand == 1)
                            merkmale.Add(new Aehnlichkeitsmerkmal("SEKTOR",
                                string.Format(MyResource.Resource.AEHN_SEKTOR_NACHBAR, SektorText(soll)), 1));
                    }
                    // The floor is looked up per component ID in the state's map; a missing map or
                    // entry simply means no floor match.
                    string geschoss = s.GeschossJeBauteil is not null
                                      && s.GeschossJeBauteil.TryGetValue(b.ID, out string gefunden) ? gefunden : null;
                    // Floor names match ignoring case and outer spaces, worth 2 points. A gap
                    // without a floor never scores here.
                    if (!string.IsNullOrWhiteSpace(getragen.Geschoss)
                        && string.Equals(geschoss?.Trim(), getragen.Geschoss.Trim(), StringComparison.OrdinalIgnoreCase))
                        merkmale.Add(new Aehnlichkeitsmerkmal("GESCHOSS", getragen.Geschoss.Trim(), 2));
                    // The same zone as the carried gap is worth 2. The zone name is used only for
                    // display and may be empty.
                    if (b.ID_Zone == getragen.IdZone)
                        merkmale.Add(new Aehnlichkeitsmerkmal("ZONE",
                            zonen.TryGetValue(b.ID_Zone, out ZoneModel zone) ? zone.Bezeichner ?? "" : "", 2));
                    // The candidate's stem always comes from its Bezeichner, whichever source the
                    // gap's stem came from.
                    string stammBauteil = Bezeichnungsstamm(b.Bezeichner);
                    // At most one STAMM feature, worth 3. A stem match wins; otherwise the gap's
                    // type name is compared with the candidate's full name or its stem. The
                    // highest total is therefore 3+2+2+3+1 = 11; for example, the same sector, the
                    // same zone and a construction give 6 (Moeglich), and a stem match raises that
                    // to 9 (Sicher).
                    if (stamm.Length > 0 && string.Equals(stammBauteil, stamm, StringComparison.OrdinalIgnoreCase))
                        merkmale.Add(new Aehnlichkeitsmerkmal("STAMM",
                            string.Format(ausName ? MyResource.Resource.AEHN_STAMM_NAME : MyResource.Resource.AEHN_STAMM, stamm), 3));
                    else if (typ is not null
                             && (string.Equals(b.Bezeichner?.Trim(), typ, StringComparison.OrdinalIgnoreCase)
                                 || stammTyp.Length > 0 && string.Equals(stammBauteil, stammTyp, StringComparison.OrdinalIgnoreCase)))
                        merkmale.Add(new Aehnlichkeitsmerkmal("STAMM",
                            string.Format(MyResource.Resource.AEHN_STAMM_TYP, stammTyp.Length > 0 ? stammTyp : typ), 3));
                    // A candidate that already has a construction scores 1, so it beats an
                    // otherwise equal one without.
                    if (b.ID_Aufbau is not null)
                        merkmale.Add(new Aehnlichkeitsmerkmal("AUFBAU", MyResource.Resource.AEHN_AUFBAU, 1));
                    // The tuple carries the component, its total points and the feature list that
                    // explains them; Vorschlag builds its explanation text from that list.
                    return (b, merkmale.Sum(m => m.Punkte), (IReadOnlyList<Aehnlichkeitsmerkmal>)merkmale);
                })
                .OrderByDescending(t => t.Item2)
                .ThenBy(t => t.Item1.ID_Zone != getragen.IdZone ? 1 : 0)
                .ThenBy(t => t.Item1.ID_Nachbarzone != getragen.IdNachbarzone ? 1 : 0)
                .ThenBy(t => Math.Round(Lageabstand(t.Item1, getragen), 6))
                .ThenBy(t => t.Item1.ID_Aufbau is null ? 1 : 0)
                .ThenBy(t => t.Item1.U_Wert is null or <= 0 ? 1 : 0)
                .ThenByDescending(t => t.Item1.Flaeche)
                .ThenBy(t => t.Item1.ID)
                .ToList();
        }

        /// <summary>
        /// Die Lücke mit eingetragenem Vorschlag: zuerst ein anhängbares Bauteil ihrer Zone,
        /// sonst das am besten bewertete Vorbild ab <see cref="PUNKTE_MOEGLICH"/> Punkten. Bei
        /// Rang P2 hilft notfalls eine Innenwand mit Aufbau oder U-Wert.
        /// </summary>
        internal static Bauteilvorbelegung MitVorschlag(Modellpruefstand s, Bauteilvorbelegung v, bool vorlaeufig = false) {
            // With no gap or no state, the gap is returned unchanged.
            if (v == null || s == null) {
                return v;
            }

            // The search works on the carried view, but the result is built from the original v.
            // The gap therefore keeps its own zone and carrier, and Anlegen mirrors it again when
            // it creates the component.
            Bauteilvorbelegung i = Getragen(v);
            // Attaching only considers components of the carried gap's zone that pass Anhaengbar.
            // The nearest in position wins, then the larger area, then the lower ID. The rounding
            // to six places keeps tiny floating differences from overriding the area order.
            BauteilModel anhaengen = Anhaengbar(s.Zonen.FirstOrDefault((ZoneModel z) => z.ID == i.IdZone)?.Bauteile, i)
                .Where((BauteilModel b) => vorlaeufig || b.ID > 0)
                .OrderBy((BauteilModel b) => Math.Round(Lageabstand(b, i), 6))
                .ThenByDescending((BauteilModel b) => b.Flaeche)
                .ThenBy((BauteilModel b) => b.ID)
                .FirstOrDefault();
            // An attach target takes precedence over any copy model, and a model left from earlier
            // is cleared.
            if (anhaengen != null) {
                return v with {
                    IdAnhaengen = anhaengen.ID,
                    IdVorbild = null
                };
            }
            (BauteilModel, int, IReadOnlyList<Aehnlichkeitsmerkmal>) bewertet = Bewertet(s, i, vorlaeufig).FirstOrDefault();
            var vorbild = bewertet.Item1;
            var punkte = bewertet.Item2;
            // The best-scored candidate is taken as the copy model only with at least
            // PUNKTE_MOEGLICH points. A lower score leaves IdVorbild null.
            int? idVorbild = (vorbild != null && punkte >= PUNKTE_MOEGLICH) ? vorbild.ID : null;
            // Only rank P2 falls back to an interior wall of the same type. Rank P1 gaps from
            // Huellluecken stay without a model.
            if (idVorbild == null && v.Rang == Lueckenrang.P2) {
                idVorbild = InnenVorbild(s, i, vorlaeufig)?.ID;
            }
            // The attach target is cleared so a gap never carries both a target and a model.
            return v with {
                IdAnhaengen = null,
                IdVorbild = idVorbild
            };
        }

        /// <summary>
        /// Eine Innenwand gleicher Art zu einer Zone, die einen Aufbau oder einen U-Wert hat —
        /// bevorzugt mit Aufbau und in derselben Zone.
        /// </summary>
        internal static BauteilModel InnenVorbild(Modellpruefstand s, Bauteilvorbelegung getragen, bool vorlaeufig = false)
            => (s?.Zonen ?? new List<ZoneModel>())
               .SelectMany(z => z?.Bauteile ?? new List<BauteilModel>())
               .Where(b => b is not null && b.Flaeche > 0 && (vorlaeufig || b.ID > 0)
                           && string.Equals(b.Bauteilart, getragen.Bauteilart, StringComparison.Ordinal)
                           && Modellpruefung.Rand(b) == "ZONE"
                           && (b.ID_Aufbau is not null || b.U_Wert > 0))
               .OrderBy(b => b.ID_Aufbau is null ? 1 : 0)
               .ThenBy(b => b.ID_Zone != getragen.IdZone ? 1 : 0)
               .ThenByDescending(b => b.Flaeche)
               .ThenBy(b => b.ID)
               .FirstOrDefault();

        /// <summary>
        /// Der Vorschlag für ein fehlendes Bauteil mit Begründung: ein anhängbares Bauteil
        /// derselben Zone (Zuschlag), sonst das am besten bewertete Vorbild (Kopie).
        /// </summary>
        internal static Aehnlichkeitsvorschlag Vorschlag(Modellpruefstand s, Bauteilvorbelegung v, bool vorlaeufig = false)
        {
            // Returns null when there is no state or gap, matching the empty-input checks of the
            // other proposal methods.
            if (s is null || v is null) return null;
            var i = Getragen(v);

            // Anhängen ist nur zwischen Flächen zulässig, die tatsächlich denselben Raum begrenzen.
            var anhaengbar = Anhaengbar(s.Zonen.FirstOrDefault(z => z.ID == i.IdZone)?.Bauteile, i)
                .Where(b => vorlaeufig || b.ID > 0)
                .OrderBy(b => Math.Round(Lageabstand(b, i), 6))
                .ThenByDescending(b => b.Flaeche)
                .ThenBy(b => b.ID)
                .FirstOrDefault();

            (BauteilModel vorbild, int, IReadOnlyList<Aehnlichkeitsmerkmal>) gefunden = Bewertet(s, i, vorlaeufig).FirstOrDefault();
            // The top candidate is kept even when its score is low. IdVorbild below then still
            // names it, and MitAnnahme ignores that ID whenever Stufe is Keine.
            var b = gefunden.Item1;
            int punkte = gefunden.Item2;
            IReadOnlyList<Aehnlichkeitsmerkmal> merkmale = gefunden.Item3;
            // A missing candidate is Keine regardless of score. Otherwise the level follows Stufe,
            // where for example 5 points gives Moeglich.
            Aehnlichkeitsstufe stufe = b is null ? Aehnlichkeitsstufe.Keine : Stufe(punkte);

            // With no usable model, the explanation states how many points were reached, in
            // singular or plural form. Otherwise it names the model, its level, its points and the
            // non-empty feature texts.
            string begruendung = stufe == Aehnlichkeitsstufe.Keine
                ? string.Format(MyResource.Resource.AEHN_KEIN_VORBILD,
                    Mehrzahl.Text(punkte, MyResource.Resource.AEHN_PUNKT_EINS, MyResource.Resource.AEHN_PUNKT_MEHR))
                : string.Format(MyResource.Resource.AEHN_BEGRUENDUNG,
                    b.Bezeichner ?? "", StufenText(stufe), punkte,
                    string.Join(" · ", merkmale.Select(m => m.Text).Where(t => !string.IsNullOrWhiteSpace(t))));

            // Ohne Vorbild steht die Aufbaukette in der Merkmalzeile.
            string merkmalzeile = stufe == Aehnlichkeitsstufe.Keine
                ? MyResource.Resource.AEHN_AUFBAUKETTE
                : string.Join(" · ", merkmale.Select(m => m.Text)
                                             .Where(t => !string.IsNullOrWhiteSpace(t)));

            // An attach target comes first in both lines of text, while the copy explanation still
            // follows it as a fallback.
            if (anhaengbar is not null)
            {
                // The same prefix goes into both the explanation and the feature line.
                string prefix = string.Format(MyResource.Resource.AEHN_ZUSCHLAG, anhaengbar.Bezeichner ?? "");
                begruendung = prefix + " · " + begruendung;
                merkmalzeile = prefix + " · " + merkmalzeile;
            }

            // The plausibility check looks at the component the proposal would actually use: the
            // attach target if there is one, otherwise the model, but only when the model reaches
            // at least Moeglich.
            string unplausibel = Unplausibelgrund(s, i, anhaengbar ?? (stufe == Aehnlichkeitsstufe.Keine ? null : b));
            if (unplausibel is not null)
            {
                begruendung = unplausibel + " · " + begruendung;
                merkmalzeile = unplausibel + " · " + merkmalzeile;
            }

            // Annahme is Zuschlag exactly when an attach target exists. Merkmale falls back to an
            // empty list when no candidate was found, because the default tuple holds a null list.
            return new Aehnlichkeitsvorschlag(
                IdVorbild: b?.ID,
                Vorbild: b?.Bezeichner ?? "",
                Punkte: punkte,
                Stufe: stufe,
                Merkmale: merkmale ?? Array.Empty<Aehnlichkeitsmerkmal>(),
                Annahme: anhaengbar is not null ? Annahmeart.Zuschlag : Annahmeart.Kopie,
                IdZuschlag: anhaengbar?.ID,
                Begruendung: begruendung)
            { Unplausibel = unplausibel, Merkmalzeile = merkmalzeile };
        }

        /// <summary>
        /// Was am Vorschlag nachweisbar nicht passt — oder <c>null</c>. Zwei Fälle:
        /// - die Randbedingung der Lücke widerspricht ihrer Art (eine Innenwand an Außenluft
        /// oder Erdreich, ein Außenbauteil an einer Zone);
        /// - der Aufbau der Quelle gehört zu einer anderen Bauteilart als die Lücke.
        /// </summary>
        internal static string Unplausibelgrund(Modellpruefstand s, Bauteilvorbelegung getragen, BauteilModel quelle)
        {
            // A gap without a type is never reported as implausible.
            if (getragen is null || string.IsNullOrEmpty(getragen.Bauteilart)) return null;
            string art = getragen.Bauteilart;
            string rand = Modellpruefung.Rand(new BauteilModel {
                Bauteilart = art, Randbedingung = getragen.Randbedingung });
            // Only INNENWAND counts as interior, and only AUSSENWAND, DACH and VORHANGFASSADE
            // count as exterior. Other types pass the boundary check whatever their boundary is.
            bool innen = art == "INNENWAND";
            bool aussen = art is "AUSSENWAND" or "DACH" or "VORHANGFASSADE";
            // The pattern "is A or B" binds to rand alone, so this reads as an interior wall
            // against outside air or ground, or an exterior type against a zone.
            if (innen && rand is "AUSSENLUFT" or "ERDREICH" || aussen && rand is "ZONE")
                return string.Format(MyResource.Resource.AEHN_UNPLAUSIBEL_RAND,
                    BauteilaufbauCtrl.BauteilartText(art), RandText(rand));
            // The second test only runs when the source component has a construction and that
            // construction appears in the project's construction map.
            int? ida = quelle?.ID_Aufbau;
            // A construction registered without a type is not compared; one with a different type
            // than the gap is reported.
            if (ida is int idA && s?.Projektaufbauten is not null
                && s.Projektaufbauten.TryGetValue(idA, out Aufbaukennung kennung)
                && !string.IsNullOrEmpty(kennung.Bauteilart)
                && !string.Equals(kennung.Bauteilart, art, StringComparison.Ordinal))
                return string.Format(MyResource.Resource.AEHN_UNPLAUSIBEL_AUFBAU,
                    kennung.Bezeichner ?? "", BauteilaufbauCtrl.BauteilartText(kennung.Bauteilart),
                    BauteilaufbauCtrl.BauteilartText(art));
            // No contradiction found, so callers add nothing to the explanation.
            return null;
        }

        /// <summary>
        /// Unknown boundary codes are shown as they are, and null as an empty string.
        /// </summary>
        internal static string RandText(string rand) => rand switch
        {
            "AUSSENLUFT" => MyResource.Resource.BTDLG_RAND_AUSSENLUFT,
            "ERDREICH"   => MyResource.Resource.BTDLG_RAND_ERDREICH,
            "UNBEHEIZT"  => MyResource.Resource.BTDLG_RAND_UNBEHEIZT,
            "ZONE"       => MyResource.Resource.BTDLG_RAND_ZONE,
            _            => rand ?? ""
        };

        /// <summary>
        /// Every value other than the three named ones, not only Unten, is shown with the text for
        /// Unten.
        /// </summary>
        internal static string KlassenText(Neigungsklasse k) => k switch
        {
            Neigungsklasse.Oben     => MyResource.Resource.AEHN_NEIGUNG_OBEN,
            Neigungsklasse.Geneigt  => MyResource.Resource.AEHN_NEIGUNG_GENEIGT,
            Neigungsklasse.Wand     => MyResource.Resource.AEHN_NEIGUNG_WAND,
            _                       => MyResource.Resource.AEHN_NEIGUNG_UNTEN
        };

        /// <summary>
        /// Die Lücken, nach ihrem Gruppenschlüssel zusammengefasst, in der Reihenfolge, in der
        /// der jeweilige Schlüssel zuerst vorkommt. Der Vorschlag der Gruppe ist der der größten
        /// Fläche.
        /// </summary>
        /// <remarks>
        /// Ein Zuschlag bleibt nur, solange alle Glieder denselben Zuschlag tragen; sonst wird
        /// der Vorschlag der Gruppe zur Kopie.
        /// </remarks>
        public static IReadOnlyList<Lueckengruppe> Gruppen(
            IReadOnlyList<(Bauteilvorbelegung Luecke, Aehnlichkeitsvorschlag Vorschlag)> glieder)
        {
            // A null input gives an empty list.
            var ergebnis = new List<Lueckengruppe>();
            if (glieder is null) return ergebnis;

            // ordnung keeps each key in the order it first appears, because the dictionary alone
            // does not keep insertion order. Groups are then produced in that order.
            var ordnung = new List<string>();
            // Maps each key to the indexes of its members in glieder, so Stellen can refer back to
            // the caller's list.
            var nachSchluessel = new Dictionary<string, List<int>>(StringComparer.Ordinal);
            // Gaps that are null are skipped and belong to no group.
            for (int i = 0; i < glieder.Count; i++)
            {
                Bauteilvorbelegung v = glieder[i].Luecke;
                if (v is null) continue;
                // Only the string form of the key is compared; the full key is rebuilt from the
                // representative further down.
                string schluessel = Gruppenschluessel(v).Schluessel;
                // Creates the member list on the first occurrence of a key and records that key's
                // position.
                if (!nachSchluessel.TryGetValue(schluessel, out List<int> mitglieder))
                {
                    nachSchluessel[schluessel] = mitglieder = new List<int>();
                    ordnung.Add(schluessel);
                }
                mitglieder.Add(i);
            }

            // The group's area is rounded to six places to keep floating sums stable. For example,
            // members of 2.5 m² and 4 m² give a group of 6.5 m².
            foreach (string schluessel in ordnung)
            {
                List<int> gruppe = nachSchluessel[schluessel];
                // The representative is the member with the largest area, and ties go to the lower
                // index. For example, areas 4, 10 and 10 at indexes 0 to 2 pick index 1.
                int idx = gruppe.OrderByDescending(i => glieder[i].Luecke!.Flaeche).ThenBy(i => i).First();
                var ersterVorschlag = glieder[idx].Vorschlag;

                // The attach target is kept only if the representative has one and every member
                // proposes Zuschlag with that same target. A single different or missing proposal
                // breaks it.
                bool id_ausfuehren = ersterVorschlag?.IdZuschlag is int z
                    && gruppe.All(i => glieder[i].Vorschlag?.Annahme == Annahmeart.Zuschlag
                                       && glieder[i].Vorschlag!.IdZuschlag == z);
                // In that case an attach proposal is turned into a copy and its target is dropped.
                // Copy proposals and a null proposal stay as they are.
                if (ersterVorschlag is not null && !id_ausfuehren && ersterVorschlag.Annahme == Annahmeart.Zuschlag)
                    ersterVorschlag = ersterVorschlag with { Annahme = Annahmeart.Kopie, IdZuschlag = null };

                // The key is rebuilt from the representative, so its sector, floor and stem texts
                // come from the largest gap.
                ergebnis.Add(new Lueckengruppe(
                    Schluessel: Gruppenschluessel(glieder[idx].Luecke!),
                    Stellen: gruppe,
                    FlaecheM2: Math.Round(gruppe.Sum(i => glieder[i].Luecke!.Flaeche), 6),
                    Vorschlag: ersterVorschlag));
            }
            return ergebnis;
        }

        /// <summary>
        /// Die Vorbelegungen einer Gruppe: beim Zuschlag hängt jedes Glied an das Zielbauteil;
        /// sonst entsteht eine Kopie an der <b>größten</b> Lücke mit der Summe aller Flächen,
        /// allen zugehörigen Flächen-IDs und den Quellkennungen der übrigen Glieder.
        /// </summary>
        public static IReadOnlyList<Bauteilvorbelegung> Gruppenvorbelegungen(
            IReadOnlyList<Bauteilvorbelegung> glieder, Annahmeart annahme, int? idZuschlag, int? idVorbild)
        {
            // Null entries are dropped first, so an all-null or empty input returns an empty list.
            var liste = (glieder ?? Array.Empty<Bauteilvorbelegung>()).Where(v => v is not null).ToList();
            // Callers that index the result with [0] rely on there being at least one non-null
            // gap.
            if (liste.Count == 0) return liste;
            // Attaching needs a non-zero target. Each gap is then attached separately to that
            // target and keeps its own area, and any copy model is cleared.
            if (annahme == Annahmeart.Zuschlag && idZuschlag is int z && z != 0)
                return liste.Select(v => v with
                { Annahme = Annahmeart.Zuschlag, IdAnhaengen = z, IdVorbild = null }).ToList();
            // Otherwise one copy is made on the largest gap, the first in list order if areas are
            // equal. For example, areas 2.5 and 4 give a single entry of 6.5 based on the 4 m²
            // gap.
            Bauteilvorbelegung erste = liste.OrderByDescending(v => v.Flaeche).First();
            // Surface IDs of all members are merged without duplicates so the new component can
            // claim all of them.
            var flaechen = liste.SelectMany(v => v.IdFlaechen ?? Array.Empty<int>()).Distinct().ToList();
            // The Quellkennung values of the other members are collected by reference, skipping
            // the representative's own, so none of them is lost in the merge.
            var quellen = liste.Where(v => !ReferenceEquals(v, erste)).Select(v => v.Quellkennung)
                               .Where(q => !string.IsNullOrEmpty(q)).ToList();
            // The result always has exactly one entry here, and the group's summed area is rounded
            // to six places.
            return new[]
            {
                erste with
                {
                    Annahme = Annahmeart.Kopie,
                    IdAnhaengen = null,
                    IdVorbild = idVorbild,
                    Flaeche = Math.Round(liste.Sum(v => v.Flaeche), 6),
                    IdFlaechen = flaechen.Count > 0 ? flaechen : null,
                    Quellkennungen = quellen.Count > 0 ? quellen : null
                }
            };
        }

        /// <summary>Die Lücke mit der gewählten Annahme und dem Ziel aus dem Vorschlag.</summary>
        public static Bauteilvorbelegung MitAnnahme(Bauteilvorbelegung v, Annahmeart annahme, Aehnlichkeitsvorschlag vorschlag)
        {
            // A null gap gives null without calling Gruppenvorbelegungen.
            if (v is null) return null;
            // The proposal's target overrides the gap's own target. Its model is used only at
            // level Moeglich or above; otherwise the gap keeps its earlier IdVorbild. If Zuschlag
            // is chosen without any target, the copy branch runs.
            return Gruppenvorbelegungen(new[] { v }, annahme,
                vorschlag?.IdZuschlag ?? v.IdAnhaengen,
                vorschlag is not null && vorschlag.Stufe != Aehnlichkeitsstufe.Keine ? vorschlag.IdVorbild : v.IdVorbild)[0];
        }

        /// <summary>
        /// Any value other than Sicher and Moeglich uses the text for Keine.
        /// </summary>
        public static string StufenText(Aehnlichkeitsstufe s) =>
            s == Aehnlichkeitsstufe.Sicher ? MyResource.Resource.AEHN_STUFE_SICHER
            : s == Aehnlichkeitsstufe.Moeglich ? MyResource.Resource.AEHN_STUFE_MOEGLICH
            : MyResource.Resource.AEHN_STUFE_KEINE;

        public static bool IstSplitter(Bauteilvorbelegung v)
        {
            // Only positive areas below one square metre count. Zero and negative areas are not
            // splinters, and NaN fails both comparisons.
            return v != null && v.Flaeche > 0 && v.Flaeche < SPLITTER_GRENZE_M2;
        }

        /// <summary>
        /// Das Ziel eines Splitters: ein Bauteil derselben Zone mit gleicher Art und
        /// Randbedingung (bei einer Zone auch gleicher Nachbarzone), anhängbare zuerst, dann
        /// nach Lage und Größe.
        /// </summary>
        internal static Splittervorschlag Splitter(Modellpruefstand s, Bauteilvorbelegung v, int stelle = 0, bool vorlaeufig = false) {
            // A splinter needs a state and an area strictly between 0 and 1 m²; everything else
            // gives null.
            if (s == null || !IstSplitter(v)) {
                return null;
            }
            // The target is sought from the carrier zone's side, matching how the component will
            // be created.
            Bauteilvorbelegung getragen = Getragen(v);
            ZoneModel z = s.Zonen.FirstOrDefault((ZoneModel x) => x?.ID == getragen.IdZone);
            if (z?.Bauteile is null) {
                return null;
            }
            // The same boundary normalisation as in Bewertet, so the filter below agrees with the
            // grouping key.
            string rand = Modellpruefung.Rand(new BauteilModel { Bauteilart = getragen.Bauteilart, Randbedingung = getragen.Randbedingung });
            // Components that Anhaengbar accepts are marked as being in the same position, to be
            // ranked first and flagged in the result.
            HashSet<BauteilModel> lagegleich = new HashSet<BauteilModel>(Anhaengbar(z.Bauteile, getragen));
            // Type, boundary and, for "ZONE", the neighbour must match; tilt and azimuth may
            // differ. Position-matching components come first, then the smaller position distance,
            // the larger area and the lower ID.
            BauteilModel ziel = (from b in z.Bauteile
                                 where b is not null && b.Flaeche > 0 && (vorlaeufig || b.ID > 0) && string.Equals(b.Bauteilart, getragen.Bauteilart, StringComparison.Ordinal) && string.Equals(Modellpruefung.Rand(b), rand, StringComparison.Ordinal) && (rand != "ZONE" || b.ID_Nachbarzone == getragen.IdNachbarzone)
                                 orderby lagegleich.Contains(b) ? 0 : 1, Math.Round(Lageabstand(b, getragen), 6), b.Flaeche descending, b.ID
                                 select b).FirstOrDefault();
            // With no component of the same type and boundary in that zone, the splinter gets no
            // proposal.
            if (ziel == null) {
                return null;
            }
            // The area is shown in the current culture with two decimals; for example, 0.375 m²
            // appears as 0.38 with an English culture.
            string grund = String.Format(CultureInfo.CurrentCulture, MyResource.Resource.SPLITTER_GRUND, v.Flaeche.ToString("0.00", CultureInfo.CurrentCulture),
                ziel.Bezeichner ?? "",
                BauteilaufbauCtrl.BauteilartText(ziel.Bauteilart),
                RandText(rand));
            // stelle carries the caller's index so the proposal can be matched back to its gap.
            return new Splittervorschlag(stelle, ziel.ID, ziel.Bezeichner ?? "", v.Flaeche, lagegleich.Contains(ziel), grund);
        }

        /// <summary>
        /// Jede Splitter-Lücke zu ihrem Ziel, in derselben Reihenfolge wie <paramref name="luecken"/>.
        /// Lücken ohne Ziel erscheinen nicht.
        /// </summary>
        internal static IReadOnlyList<Splittervorschlag> Splitter(Modellpruefstand s, IReadOnlyList<Bauteilvorbelegung> luecken, bool vorlaeufig = false) {
            // The result holds only splinters that found a target, while each keeps its original
            // index in stelle.
            List<Splittervorschlag> list = new List<Splittervorschlag>();
            // A null list makes the comparison with a null count false, so the loop does not run
            // and an empty list is returned.
            for (int stelle = 0; stelle < luecken?.Count; stelle++) {
                Splittervorschlag splittervorschlag = Splitter(s, luecken[stelle], stelle, vorlaeufig);
                if (splittervorschlag is not null) {
                    list.Add(splittervorschlag);
                }
            }
            return list;
        }

        /// <summary>Die Lücke so, wie ihre Schaltfläche sie trägt: das Ziel fest eingetragen.</summary>
        public static Bauteilvorbelegung MitSplitter(Bauteilvorbelegung v, Splittervorschlag vorschlag)
        {
            return v is null || vorschlag is null
                ? v
                : Gruppenvorbelegungen(new[] { v }, Annahmeart.Zuschlag, vorschlag.IdZiel, null)[0];
        }

        /// <summary>
        /// Ein Name für ein neues Bauteil: endet der Name des Vorbilds auf eine Nummer, die nächste
        /// freie Nummer mit gleicher Stellenzahl; sonst "ergänzt" mit laufender Nummer.
        /// </summary>
        public static string Namensvorschlag(IEnumerable<BauteilModel> alle, string bauteilart, BauteilModel vorbild, ISet<string> vergeben = null)
        {
            // Names in use are compared ordinally after trimming; null names count as empty.
            var belegt = new HashSet<string>(
                (alle ?? Enumerable.Empty<BauteilModel>()).Where(b => b is not null).Select(b => (b.Bezeichner ?? "").Trim()),
                StringComparer.Ordinal);
            // vergeben lets a caller reserve names across several calls in one batch; each new
            // name is added to it before returning.
            if (vergeben is not null) belegt.UnionWith(vergeben);
            string name;
            // A model without a name, or one whose name does not end in one to three digits after
            // a non-digit, uses the generic name.
            Match treffer = vorbild?.Bezeichner is null ? Match.Empty : NUMMERNMUSTER.Match(vorbild.Bezeichner.Trim());
            if (treffer.Success)
            {
                // The prefix includes any trailing space or separator, so "AW 07" and "AW07" form
                // different series.
                string praefix = treffer.Groups[1].Value;
                // The number of digits sets the minimum padding only. After "AW 99" the next name
                // is "AW 100", because PadLeft does not cut.
                int stellen = treffer.Groups[2].Value.Length;
                // Only names of the form prefix plus digits count. NumberStyles.None rejects signs
                // and spaces, so "AW 1a" or "AW -3" are ignored.
                int hoechste = 0;
                foreach (string vorhanden in belegt)
                {
                    if (vorhanden.Length > praefix.Length && vorhanden.StartsWith(praefix, StringComparison.Ordinal)
                        && int.TryParse(vorhanden.Substring(praefix.Length), NumberStyles.None, CultureInfo.InvariantCulture, out int nummer))
                        hoechste = Math.Max(hoechste, nummer);
                }
                // Starts one above the highest number found. For example, with "AW 07" and "AW 12"
                // in use, the model "AW 07" leads to "AW 13".
                int naechste = hoechste + 1;
                name = praefix + naechste.ToString(CultureInfo.InvariantCulture).PadLeft(stellen, '0');
                // Skips forward if the padded candidate is still taken, since a name such as "AW
                // 013" does not parse under "AW 0"-style prefixes in the same way.
                while (belegt.Contains(name))
                {
                    naechste++;
                    name = praefix + naechste.ToString(CultureInfo.InvariantCulture).PadLeft(stellen, '0');
                }
            }
            else
            {
                // The generic base is the resource text for the type followed by a space, and the
                // counter starts at 1 and stops at the first free number.
                string basis = Modellpruefung.Ressource("MP_BAUTEIL_ERGAENZT", BauteilaufbauCtrl.BauteilartText(bauteilart)) + " ";
                int n = 1;
                while (belegt.Contains(basis + n.ToString(CultureInfo.InvariantCulture))) n++;
                name = basis + n.ToString(CultureInfo.InvariantCulture);
            }
            // Records the chosen name so a later call with the same set cannot return it again.
            vergeben?.Add(name);
            return name;
        }

        /// <summary>
        /// Returns null on success and otherwise a message. A null or empty list does nothing and
        /// returns null.
        /// </summary>
        public string Anlegen(IReadOnlyList<Bauteilvorbelegung> liste)
        {
            if (liste is null || liste.Count == 0) return null;
            // The state is read fresh, and its in-memory models are updated during the loop, so
            // later entries see earlier changes.
            var pruefung = new ModellpruefungCtrl(IdGebaeude);
            Modellpruefstand stand = pruefung.Lesen();
            // A missing building is reported with its ID.
            if (stand is null) return Modellpruefung.Ressource("MP_MSG_GEBAEUDE_FEHLT", IdGebaeude);

            // Undo actions are collected locally and stored in _ruecknahme only after Commit
            // succeeds.
            var rueck = new List<Action<DbVorgang>>();
            try
            {
                // All changes run in one database operation that is committed at the end. The
                // early returns inside leave it without reaching Commit.
                using var v = DataRepository.Vorgang();
                // The operation is also set as the current one for the duration, through the
                // disposable Vorgangsklammer.
                using var _ = Vorgangsklammer.Setzen(v);
                // Aufbauten, die dieser Vorgang bereits vergibt.
                var feste = new Dictionary<string, int>(StringComparer.Ordinal);
                // Entries are processed in list order. Each one either attaches its area to a
                // target or creates a new component.
                foreach (Bauteilvorbelegung b in liste)
                {
                    // A gap with an attach target only adds area to the existing component and
                    // never creates one.
                    if (b.IdAnhaengen is int idZiel)
                    {
                        // Zusammenlegung: die Fläche auf ein vorhandenes Bauteil anrechnen.
                        BauteilModel ziel = Bauteil(stand, idZiel);
                        // An unknown target ID stops the whole run with a message.
                        if (ziel is null) return Modellpruefung.Ressource("MP_MSG_UNBEKANNT");
                        double vorher = ziel.Flaeche;
                        // A gap with no area changes nothing, so it writes no update and records
                        // no undo.
                        if (b.Flaeche > 0)
                        {
                            // The in-memory area is updated as well, so a second gap attached to
                            // the same target adds to the new value. For example, a target of 10
                            // with gaps of 2 and 3 is written as 12, then 15. The undo actions set
                            // it back to 12 and then to 10.
                            ziel.Flaeche = Math.Round(vorher + b.Flaeche, 6);
                            v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"Flaeche\" = ? WHERE \"ID\" = ?",
                                new DbParam("@f", ziel.Flaeche), new DbParam("@b", idZiel));
                            rueck.Add(x => x.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"Flaeche\" = ? WHERE \"ID\" = ?",
                                new DbParam("@f", vorher), new DbParam("@b", idZiel)));
                            // The gap's surfaces are linked to the target in the same operation.
                            FlaechenVerknuepfen(v, b.IdFlaechen, idZiel, rueck);
                        }
                    }
                    else
                    {
                        // A gap with a carrier zone is created in that zone, and Bauteil(b, zone)
                        // mirrors its tilt and sets the original zone as neighbour.
                        ZoneModel zone = stand.Zonen.FirstOrDefault(z => z.ID == (b.IdTraegerzone ?? b.IdZone));
                        if (zone is null) return Modellpruefung.Ressource("MP_MSG_UNBEKANNT");
                        // A missing or unknown model ID gives null here, and the component is then
                        // created without copied values.
                        BauteilModel vorbild = Bauteil(stand, b.IdVorbild);
                        BauteilModel neu = Bauteil(b, zone);
                        // Bauteil(b, zone) has already given a blank name a generic text; it is
                        // replaced here by a numbered name that follows the model's numbering or
                        // the generic series.
                        if (string.IsNullOrWhiteSpace(b.Bezeichner))
                            neu.Bezeichner = Namensvorschlag(
                                stand.Zonen.SelectMany(z => z.Bauteile ?? new List<BauteilModel>()),
                                b.Bauteilart, vorbild);
                        // The model's construction, U-value, g-value and optical data replace
                        // those from the prefill.
                        if (vorbild is not null)
                            WieVorbild(neu, vorbild);
                        // The ID assigned by the insert is stored on the model before it is added
                        // to the zone. Later entries in the same run then see it in name numbering
                        // and in Rang.
                        int id = GebaeudeZonenCtrl.BauteilEinfuegen(v, neu);
                        neu.ID = id;
                        (zone.Bauteile ??= new List<BauteilModel>()).Add(neu);
                        // Undoing a creation deletes the row. Because undo runs newest first,
                        // surface links recorded after it are released before the delete.
                        rueck.Add(x => x.Ausfuehren("DELETE FROM \"Tab_Bauteil\" WHERE \"ID\" = ?", new DbParam("@b", id)));
                        FlaechenVerknuepfen(v, b.IdFlaechen, id, rueck);
                        // Ohne Vorbild bekommt das neue Bauteil seinen Aufbau direkt mit.
                        if (vorbild is null
                            && Modellvorschlagsregeln.Aufbau(stand, neu) is { } aufbau)
                            ModellpruefungCtrl.AufbauAnwenden(v, stand, neu, aufbau, rueck, feste, true);
                    }
                }
                // Only after Commit are the undo actions stored; an exception returns the error
                // text and keeps the previous undo list.
                v.Commit();
            }
            catch (Exception e)
            {
                // Any exception is turned into a message that includes its text, so callers only
                // ever receive a string.
                return Modellpruefung.Ressource("MP_MSG_FEHLER", e.Message);
            }
            // A successful run replaces any earlier undo list, so only the latest write can be
            // undone.
            _ruecknahme = rueck;
            return null;
        }

        /// <summary>
        /// Copies the seven physical properties shared with the model. Identity, area, position,
        /// name and zone of the new component stay as built from the gap.
        /// </summary>
        internal static void WieVorbild(BauteilModel neu, BauteilModel vorbild)
        {
            neu.ID_Aufbau = vorbild.ID_Aufbau;
            neu.U_Wert = vorbild.U_Wert;
            neu.U_Herkunft = vorbild.U_Herkunft;
            neu.g_Wert = vorbild.g_Wert;
            neu.Rahmenanteil = vorbild.Rahmenanteil;
            neu.Absorptionsgrad_Solar = vorbild.Absorptionsgrad_Solar;
            neu.Emissionsgrad = vorbild.Emissionsgrad;
        }

        /// <summary>
        /// Builds an unsaved component from a gap; the caller sets ID after inserting it.
        /// </summary>
        internal static BauteilModel Bauteil(Bauteilvorbelegung b, ZoneModel zone)
        {
            // Rang is one above the highest rank in the zone, or 1 in an empty zone. The U-value
            // is marked as a default only when the gap carries one.
            return new BauteilModel
            {
                ID_Zone = zone.ID,
                Rang = (zone.Bauteile ?? new List<BauteilModel>()).Select(x => x.Rang).DefaultIfEmpty(0).Max() + 1,
                Bezeichner = string.IsNullOrWhiteSpace(b.Bezeichner)
                    ? Modellpruefung.Ressource("MP_BAUTEIL_ERGAENZT", BauteilaufbauCtrl.BauteilartText(b.Bauteilart))
                    : b.Bezeichner,
                Bauteilart = b.Bauteilart,
                Flaeche = Math.Round(b.Flaeche, 6),
                U_Wert = b.U,
                U_Herkunft = b.U is not null ? "VORGABE" : null,
                g_Wert = b.GWert,
                // Bei einer Trägerzone wird die Neigung gespiegelt, wie in Getragen().
                Neigung = b.IdTraegerzone is not null ? b.Neigung is not null ? 180.0 - b.Neigung : null : b.Neigung,
                Azimut = b.Azimut,
                Randbedingung = b.Randbedingung,
                // Bei einer Trägerzone wird die ursprüngliche Zone zur Nachbarzone.
                ID_Nachbarzone = b.IdTraegerzone is not null ? b.IdZone : b.IdNachbarzone,
                Herkunft = "MANUELL",
                Quellkennung = b.Quellkennung,
                Flaechenherkunft = b.Flaechenherkunft
            };
        }

        /// <summary>Die Flächen, die noch keinem Bauteil gehören, dem Bauteil zuordnen; die
        /// Rücknahme gibt sie wieder frei.</summary>
        private static void FlaechenVerknuepfen(DbVorgang v, IReadOnlyList<int> flaechen, int idBauteil, List<Action<DbVorgang>> rueck)
        {
            // Nothing is linked when there are no surface IDs or when the surface table is not
            // available.
            if (flaechen is null || flaechen.Count == 0 || !GebaeudeImportCtrl.FlaechenVorhanden()) return;
            // Each surface is linked only if it has no owner yet, and an undo action is recorded
            // only when a row changed. Surfaces that already belong to a component stay with it
            // and are not released on undo.
            foreach (int idFl in flaechen.Distinct())
                if (v.Ausfuehren(
                        "UPDATE \"Tab_Bauteilflaeche\" SET \"ID_Bauteil\" = ? WHERE \"ID\" = ? AND \"ID_Bauteil\" IS NULL"
                        , new DbParam("@b", idBauteil), new DbParam("@f", idFl)) > 0)
                    rueck.Add(x => x.Ausfuehren(
                        "UPDATE \"Tab_Bauteilflaeche\" SET \"ID_Bauteil\" = NULL WHERE \"ID\" = ?",
                        new DbParam("@f", idFl)));
        }

        /// <summary>
        /// Das Bauteil zu einer ID, einerlei in welcher Zone es steht.
        /// </summary>
        internal static BauteilModel Bauteil(Modellpruefstand s, int? id) {
            // A null ID finds nothing.
            if (id is not int num) {
                return null;
            }
            // Searches every zone and returns the first component with that ID. A null state also
            // gives null.
            return s?.Zonen.SelectMany((ZoneModel z) => z.Bauteile ?? new List<BauteilModel>()).FirstOrDefault((BauteilModel b) => b?.ID == num);
        }

        /// <summary>
        /// Adds area to one component straight in the database, without re-reading the model state.
        /// </summary>
        public string Anhaengen(int idBauteil, double flaeche)
        {
            // Zero, negative and NaN areas return null with no change, since the negated
            // comparison is true for NaN as well.
            if (!(flaeche > 0)) return null; // nichts einzuhängen
            try
            {
                // The current area is read before the operation starts, and that value is restored
                // on undo.
                var r = DataRepository.ExecuteScalar(
                    "SELECT \"Flaeche\" FROM \"Tab_Bauteil\" WHERE \"ID\" = ?", new DbParam("@b", idBauteil));
                // A missing component or a NULL area is reported as unknown.
                if (r is null || r == DBNull.Value) return Modellpruefung.Ressource("MP_MSG_UNBEKANNT");

                // The database value is converted culture-independently before the area is added
                // and rounded to six places.
                double vorher = Convert.ToDouble(r, CultureInfo.InvariantCulture);
                using var v = DataRepository.Vorgang();
                v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"Flaeche\" = ? WHERE \"ID\" = ?"
                    , new DbParam("@f", Math.Round(vorher + flaeche, 6)), new DbParam("@b", idBauteil));
                v.Commit();
                // Replaces any earlier undo list with this single action, so an earlier Anlegen
                // can no longer be undone.
                _ruecknahme = new List<Action<DbVorgang>> { x => x.Ausfuehren(
                    "UPDATE \"Tab_Bauteil\" SET \"Flaeche\" = ? WHERE \"ID\" = ?",
                    new DbParam("@f", vorher), new DbParam("@b", idBauteil)) };
                return null;
            }
            catch (Exception x) { return Modellpruefung.Ressource("MP_MSG_FEHLER", x.Message); }
        }

        /// <summary>
        /// Returns null on success and otherwise a message.
        /// </summary>
        public string Zuruecknehmen()
        {
            // Without stored actions there is nothing to undo, and a message is returned.
            if (!KannZuruecknehmen) return Modellpruefung.Ressource("MP_MSG_KEINE_RUECKNAHME");
            try
            {
                // All undo actions run in one operation, which is also set as the current one, and
                // are committed together.
                using var v = DataRepository.Vorgang();
                using var _ = Vorgangsklammer.Setzen(v);
                // Newest first, so chained changes unwind in the right order. For example, area
                // updates 10→12→15 are reverted as 12, then 10, and surface links are released
                // before their component is deleted.
                for (int i = _ruecknahme.Count - 1; i >= 0; i--) _ruecknahme[i](v);
                v.Commit();
            }
            catch (Exception e) { return Modellpruefung.Ressource("MP_MSG_FEHLER", e.Message); }
            // The list is cleared only after a successful commit; after a failure it stays and
            // KannZuruecknehmen remains true.
            _ruecknahme = null;
            return null;
        }
    }
}
