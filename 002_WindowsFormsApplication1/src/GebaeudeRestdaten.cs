/*
 * Converts zone and ground settings between the project models and the snapshot objects
 * `AbbildZonenrest` and `AbbildErdreich`, and stores them as key-value text and reads them back.
 * `AusZone` and `AusGebaeude` build the snapshots, and `Setzen` mirrors a room's zone snapshot
 * back into a `ZoneModel`. `Luftstroeme` turns the partner names of the air flows into rows of
 * zone IDs. The `Werte` overloads produce key-value pairs and `MitBlock` appends them under a
 * marker line. On the way back, `OhneBlock` splits the text into pairs, and `ZoneLesen` and
 * `ErdreichLesen` validate them, reporting each rejected key. Weeks must be read before the
 * periods that point at them, so period lines are held back and their week numbers remapped
 * through `Umnummeriert`.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    #region GebaeudeRestdaten

    /// <summary>
    /// Hält die Zonen- und Erdreichvorgaben, die keine eigene Spalte haben, als
    /// Schlüssel-Wert-Zeilen unter einem <see cref="BLOCK"/> im Text fest und liest
    /// sie verlustfrei zurück.
    /// </summary>
    internal static class GebaeudeRestdaten
    {
        /// <summary>
        /// Marker line of the block. `OhneBlock` looks for the first line whose trimmed text equals
        /// exactly this string and treats every line after it as a key-value line.
        /// </summary>
        internal const string BLOCK        = "EPOS:";
        internal const string ZONE         = "Zone";
        internal const string VORHEIZZEIT  = "Vorheizzeit_H";
        internal const string WAERMERUECKGEWINNUNG = "Waermerueckgewinnung";
        internal const string HEIZLEISTUNG_MAX = "Heizleistung_Max";
        internal const string KUEHLLEISTUNG_MAX = "Kuehlleistung_Max";
        internal const string UEBERGABE_ART = "Uebergabe_Art";
        internal const string UEBERGABE_EXPONENT = "Uebergabe_Exponent";
        internal const string UEBERGABE_LEISTUNG = "Uebergabe_Leistung_Nenn";
        internal const string AUSLEGUNG_VORLAUF = "Auslegung_Vorlauf";
        internal const string AUSLEGUNG_RUECKLAUF = "Auslegung_Ruecklauf";
        internal const string AUSLEGUNG_RAUM = "Auslegung_Raumtemperatur";
        internal const string PROPORTIONALBAND = "Regler_Proportionalband";
        internal const string KUEHL_UEBERGABE_ART = "Kuehl_Uebergabe_Art";
        internal const string KUEHL_UEBERGABE_EXPONENT = "Kuehl_Uebergabe_Exponent";
        internal const string KUEHL_UEBERGABE_LEISTUNG = "Kuehl_Uebergabe_Leistung_Nenn";
        /// <summary>
        /// The keys from here down to `FEIERTAGSWOCHE` are prefixes. `LUFTSTROM`, `WOCHE`,
        /// `PERIODENWOCHE` and `FEIERTAGSWOCHE` are followed by a 1-based running number, and
        /// `ZEILE` by `Größe_Zeile`. `IstZonenschluessel` matches them with `StartsWith`.
        /// </summary>
        internal const string LUFTSTROM     = "Luftstrom_";
        internal const string ZEILE         = "Zeile_";
        internal const string WOCHE         = "Woche_";
        internal const string PERIODENWOCHE = "Periodenwoche_";
        internal const string FEIERTAGSWOCHE = "Feiertagswoche_";
        internal const string MAXIMALERAUMTEMPERATUR = "Maximaleraumtemperatur";
        /// <summary>
        /// The ground keys are a separate set from the zone keys. `GEBAEUDE_MAXIMALERAUMTEMPERATUR`
        /// differs from `MAXIMALERAUMTEMPERATUR`, so both sets can share one block, and each reader
        /// picks only its own keys.
        /// </summary>
        internal const string ERDREICH_UMFANG = "Erdreich_Umfang";
        internal const string ERDREICH_U_WIRKSAM = "Erdreich_U_Wirksam";
        internal const string KELLERTEMPERATUR = "Kellertemperatur";
        internal const string GEBAEUDE_MAXIMALERAUMTEMPERATUR = "Gebaeude_Maximaleraumtemperatur";

        /// <summary>
        /// Inclusive upper bound for the preheat hours accepted by `ZoneLesen`, which allows 0
        /// through 47.
        /// </summary>
        private const int VORHEIZZEIT_MAX = 47;

        /// <summary>
        /// Token for a switched-off slot: in week values it stands for NaN, and in row text it
        /// stands for the `Aus` flag.
        /// </summary>
        private const string AUS = "aus";
        /// <summary>
        /// Separates the fields inside a single value, for example partner and volume flow.
        /// </summary>
        private const char TRENNER = ';';
        /// <summary>
        /// Escape character, used both inside escaped values and as the marker right before the `=`
        /// of a key whose value is escaped.
        /// </summary>
        internal const char MASKE = '\\';

        // ----------------------------- Zone ← Raum -----------------------------

        /// <summary>
        /// Der Zonenrest aus Zonenmodell, Luftströmen und Konditionierungsstand;
        /// <c>null</c>, wenn er nichts trägt.
        /// </summary>
        internal static AbbildZonenrest AusZone(ZoneModel z, string kennung,
            IEnumerable<(string Partnerzone, double Volumenstrom)> luftstroeme,
            Konditionierungsstand stand)
        {
            // Art strings that are whitespace-only become null and the others are trimmed. For the
            // maximum room temperature, null is turned into NaN for the test, so null, NaN and
            // infinity all end up as null.
            var rest = new AbbildZonenrest
            {
                Zone                    = kennung,
                VorheizzeitH            = z.Vorheizzeit_H,
                Waermerueckgewinnung    = z.Waermerueckgewinnung,
                HeizleistungMax         = z.Heizleistung_Max,
                KuehlleistungMax        = z.Kuehlleistung_Max,
                UebergabeArt            = z.Uebergabe_Art is { } art && !string.IsNullOrWhiteSpace(art) ? art.Trim() : null,
                UebergabeExponent       = z.Uebergabe_Exponent,
                UebergabeLeistungNenn   = z.Uebergabe_Leistung_Nenn,
                AuslegungVorlauf        = z.Auslegung_Vorlauf,
                AuslegungRuecklauf      = z.Auslegung_Ruecklauf,
                AuslegungRaumtemperatur = z.Auslegung_Raumtemperatur,
                ReglerProportionalband  = z.Regler_Proportionalband,
                KuehlUebergabeArt       = z.Kuehl_Uebergabe_Art is { } kuehlArt && !string.IsNullOrWhiteSpace(kuehlArt)
                    ? kuehlArt.Trim() : null,
                KuehlUebergabeExponent  = z.Kuehl_Uebergabe_Exponent,
                KuehlUebergabeLeistungNenn = z.Kuehl_Uebergabe_Leistung_Nenn,
                // Nicht endliche Werte gelten als "kein Wert".
                Maximaleraumtemperatur  = double.IsFinite(z.Maximaleraumtemperatur ?? double.NaN)
                                        ? z.Maximaleraumtemperatur : null,
            };
            // A null sequence counts as empty. Entries with a null or empty partner name are
            // dropped.
            foreach (var (partner, vdot) in luftstroeme ?? Array.Empty<(string, double)>())
            {
                if (!string.IsNullOrEmpty(partner))
                    rest.Luftstroeme.Add(new AbbildLuftstrom(partner, vdot));
            }
            if (stand is not null)
            {
                // The row settings are taken as the stand reports them, without reordering.
                rest.Zeilenbild.AddRange(stand.Vorgabezeilen());
                // Weeks are sorted ordinally by the key word of their quantity, then by name,
                // which makes the order, and with it the written `Woche_N` numbers, repeatable.
                // The value array is cloned so that later changes to the stand do not reach the
                // snapshot, and the id is set to 0.
                foreach (var w in stand.Wochen.OrderBy(w => Konditionierungsgroessen.Kennwort(w.Groesse), StringComparer.Ordinal)
                                               .ThenBy(w => w.Name, StringComparer.Ordinal))
                    rest.Wochen.Add(new BenannteWoche(0, w.Groesse, w.Name, (double[])w.Werte.Clone()));
                // Only periods whose entry points at a week id are kept. The week is looked up by
                // id and the same quantity, and the period stores the week's name rather than the
                // id; `Werte` later turns that name into a position.
                foreach (var g in Konditionierungsgroessen.Alle)
                {
                    IEnumerable<Kalenderregel> perioden = stand.Kalender(g)?.Perioden;
                    foreach (var periode in perioden ?? Array.Empty<Kalenderregel>())
                    {
                        if (periode.Angabe?.IdWoche is not { } imStand)
                            continue;
                        var woche = stand.Wochen.FirstOrDefault(x => x.Id == imStand && x.Groesse == g);
                        if (woche is not null)
                            rest.Periodenwochen.Add(new AbbildPeriodenwoche(g, periode.Beginn, periode.Ende,
                                                                            periode.Bezeichner, woche.Name, periode.Feiertagsregel));
                    }
                }
            }
            // The snapshot is returned only if `Traegt` reports content; otherwise null.
            return rest.Traegt ? rest : null;
        }

        /// <summary>
        /// Das Erdreich aus dem Projektkopf: Umfang, wirksamer U-Wert, Kellertemperatur
        /// und Maximalraumtemperatur; <c>null</c>, wenn nichts davon da ist.
        /// </summary>
        internal static AbbildErdreich AusGebaeude(ProjektGebaeudeModel g)
        {
            // Without a project header there is no ground snapshot.
            if (g is null)
                return null;
            // The perimeter is kept only when it is positive, and the maximum room temperature
            // only when it is positive and finite. The U-value and basement temperature are copied
            // as they are, and `Werte` drops them later if they are not finite.
            var rest = new AbbildErdreich
            {
                UmfangM           = g.Abmessung_Anschluß_Außenwand_Kellerdecke > 0 ? g.Abmessung_Anschluß_Außenwand_Kellerdecke : null,
                UWirksam          = g.Erdreich_U_Wirksam,
                KellertemperaturC = g.Kellertemperatur,
                MaximaleraumtemperaturC = g.Maximaleraumtemperatur is double max && max > 0 && double.IsFinite(max)
                                        ? max : null,
            };
            // Null when the snapshot carries nothing.
            return rest.Traegt ? rest : null;
        }

        /// <summary>Spiegel: die Werte des Zonenrests der Räume wandern zurück in die Zone.</summary>
        internal static void Setzen(ZoneModel m, IEnumerable<AbbildRaum> raeume)
        {
            // If no room carries a zone snapshot, or the model is null, the zone is left
            // untouched. Otherwise every field below is overwritten, nulls included, so a value
            // missing from the snapshot clears the zone's value. Air flows, rows and weeks are not
            // written here.
            var rest = Rest(raeume);
            if (m is null || rest is null)
                return;
            m.Vorheizzeit_H  = rest.VorheizzeitH;
            m.Waermerueckgewinnung = rest.Waermerueckgewinnung;
            m.Heizleistung_Max = rest.HeizleistungMax;
            m.Kuehlleistung_Max = rest.KuehlleistungMax;
            m.Uebergabe_Art = rest.UebergabeArt;
            m.Uebergabe_Exponent = rest.UebergabeExponent;
            m.Uebergabe_Leistung_Nenn = rest.UebergabeLeistungNenn;
            m.Auslegung_Vorlauf = rest.AuslegungVorlauf;
            m.Auslegung_Ruecklauf = rest.AuslegungRuecklauf;
            m.Auslegung_Raumtemperatur = rest.AuslegungRaumtemperatur;
            m.Regler_Proportionalband = rest.ReglerProportionalband;
            m.Kuehl_Uebergabe_Art = rest.KuehlUebergabeArt;
            m.Kuehl_Uebergabe_Exponent = rest.KuehlUebergabeExponent;
            m.Kuehl_Uebergabe_Leistung_Nenn = rest.KuehlUebergabeLeistungNenn;
            m.Maximaleraumtemperatur = rest.Maximaleraumtemperatur;
        }

        /// <summary>Die Zone nimmt den ersten Zonenrest, den einer ihrer Räume trägt.</summary>
        internal static AbbildZonenrest Rest(IEnumerable<AbbildRaum> raeume)
            => raeume?.Select(x => x?.Rest).FirstOrDefault(x => x is not null);

        /// <summary>
        /// Der Zonenrest ohne Zeilenbild, Wochen und Periodenwochen; trägt er nichts
        /// davon, kommt er unverändert zurück.
        /// </summary>
        internal static AbbildZonenrest OhneKonditionierung(AbbildZonenrest r)
        {
            // The same instance comes back when there is nothing to strip. Otherwise a copy is
            // built with the zone name and all scalar values.
            if (r is null || (!r.TraegtKonditionierung && r.Periodenwochen.Count == 0))
                return r;
            var o = new AbbildZonenrest
            {
                Zone = r.Zone,
                VorheizzeitH = r.VorheizzeitH,
                Waermerueckgewinnung = r.Waermerueckgewinnung,
                HeizleistungMax = r.HeizleistungMax,
                KuehlleistungMax = r.KuehlleistungMax,
                UebergabeArt = r.UebergabeArt,
                UebergabeExponent = r.UebergabeExponent,
                UebergabeLeistungNenn = r.UebergabeLeistungNenn,
                AuslegungVorlauf = r.AuslegungVorlauf,
                AuslegungRuecklauf = r.AuslegungRuecklauf,
                AuslegungRaumtemperatur = r.AuslegungRaumtemperatur,
                ReglerProportionalband = r.ReglerProportionalband,
                KuehlUebergabeArt = r.KuehlUebergabeArt,
                KuehlUebergabeExponent = r.KuehlUebergabeExponent,
                KuehlUebergabeLeistungNenn = r.KuehlUebergabeLeistungNenn,
                Maximaleraumtemperatur   = r.Maximaleraumtemperatur,
            };
            // The air flows are kept; only rows, weeks and periods are left out of the copy.
            o.Luftstroeme.AddRange(r.Luftstroeme);
            return o;
        }

        /// <summary>
        /// Die Luftströme der Zonen als Zeilen mit Zonen-IDs statt Kennungen; jedes
        /// Zonenpaar nur einmal. Unbekannte, eigene oder schon gesehene Partner werden
        /// übergangen und gemeldet.
        /// </summary>
        internal static List<ZonenluftstromModel> Luftstroeme(IReadOnlyList<int> ids,
            IReadOnlyList<AbbildZonenrest> reste, List<PruefMeldung> meldungen)
        {
            // `ids` and `reste` are parallel by index, and only the first `min(ids.Count,
            // reste.Count)` entries are used.
            var zeilen = new List<ZonenluftstromModel>();
            if (ids is null || reste is null)
                return zeilen;
            // Maps each zone name to its ID with ordinal comparison. If a name occurs twice, the
            // first ID wins because of `TryAdd`.
            var wo = new Dictionary<string, int>(StringComparer.Ordinal);
            for (int i = 0; i < ids.Count && i < reste.Count; i++)
                if (reste[i]?.Zone is { } kenn)
                    wo.TryAdd(kenn, ids[i]);
            // Pairs are stored smaller ID first, so A→B and B→A count as the same pair. For
            // example, zone 3 lists partner 7 with 0.2 and zone 7 lists partner 3 with 0.5: one
            // row (3, 7, 0.2) results, and the second entry is reported.
            var gesehen = new HashSet<(int A, int B)>();
            for (int i = 0; i < ids.Count && i < reste.Count; i++)
                foreach (var lf in reste[i]?.Luftstroeme ?? new List<AbbildLuftstrom>())
                {
                    int eigen = ids[i];
                    if (!wo.TryGetValue(lf.Partnerzone, out int andere) || andere == eigen
                        || !gesehen.Add(eigen < andere ? (eigen, andere) : (andere, eigen)))
                    {
                        // The partner is unknown, is the zone itself, or forms a pair already
                        // seen. This is reported as a hint with the zone name and the partner
                        // name, and no row is written.
                        meldungen?.Add(new PruefMeldung(PruefStufe.Hinweis, "IMP_BAUTEIL_PROT_LUFTSTROM_PARTNER", reste[i].Zone ?? "", lf.Partnerzone));
                        continue;
                    }
                    // The row is written from the listing zone's side: `ID_ZoneA` is the listing
                    // zone, not necessarily the smaller ID.
                    zeilen.Add(new ZonenluftstromModel { ID_ZoneA = eigen, ID_ZoneB = andere, Volumenstrom = lf.Volumenstrom });
                }
            return zeilen;
        }

        // ------------------- Rundlauf: Attribute / Blockzeilen -------------------

        /// <summary>
        /// Der Zonenrest als Schlüssel-Wert-Zeilen. Leere Werte gehen nicht mit:
        /// fehlt der Schlüssel, fehlt der Wert.
        /// </summary>
        internal static List<(string, string)> Werte(AbbildZonenrest r)
        {
            // The result keeps the order of the calls below, and the position of each `Woche_`
            // line sets its number.
            var l = new List<(string, string)>();
            // `T` skips null or empty text, and `Z` skips null and non-finite numbers. A key is
            // therefore missing exactly when its value is missing.
            void T(string s, string w) { if (!string.IsNullOrEmpty(w)) l.Add((s, w)); }
            void Z(string s, double? w) { if (w is not null && double.IsFinite(w.Value)) l.Add((s, Zahl(w.Value))); }
            // A snapshot that carries nothing yields no pairs, not even its zone name.
            if (r is null || !r.Traegt)
                return l;
            T(ZONE, r.Zone);
            // Written with the invariant culture; `ZoneLesen` reads it back as an integer from 0
            // to `VORHEIZZEIT_MAX`.
            if (r.VorheizzeitH is { } s)
                T(VORHEIZZEIT, s.ToString(CultureInfo.InvariantCulture));
            Z(WAERMERUECKGEWINNUNG, r.Waermerueckgewinnung);
            Z(HEIZLEISTUNG_MAX, r.HeizleistungMax);
            Z(KUEHLLEISTUNG_MAX, r.KuehlleistungMax);
            T(UEBERGABE_ART, r.UebergabeArt);
            Z(UEBERGABE_EXPONENT, r.UebergabeExponent);
            Z(UEBERGABE_LEISTUNG, r.UebergabeLeistungNenn);
            Z(AUSLEGUNG_VORLAUF, r.AuslegungVorlauf);
            Z(AUSLEGUNG_RUECKLAUF, r.AuslegungRuecklauf);
            Z(AUSLEGUNG_RAUM, r.AuslegungRaumtemperatur);
            Z(PROPORTIONALBAND, r.ReglerProportionalband);
            T(KUEHL_UEBERGABE_ART, r.KuehlUebergabeArt);
            Z(KUEHL_UEBERGABE_EXPONENT, r.KuehlUebergabeExponent);
            Z(KUEHL_UEBERGABE_LEISTUNG, r.KuehlUebergabeLeistungNenn);
            Z(MAXIMALERAUMTEMPERATUR, r.Maximaleraumtemperatur);
            // Written as `Luftstrom_1`, `Luftstrom_2`, and so on, each with the value
            // `Partner;Volumenstrom`, for example `Nord;0.25`. The reader splits at the last
            // separator.
            for (int i = 0; i < r.Luftstroeme.Count; i++)
                T(LUFTSTROM + Nummer(i), r.Luftstroeme[i].Partnerzone + TRENNER + Zahl(r.Luftstroeme[i].Volumenstrom));
            // Key `Zeile_<Größe>_<Zeile>`. `Zeilentext` never returns an empty string, so every
            // row is written.
            foreach (var z in r.Zeilenbild)
                T(ZEILE + z.Groesse + "_" + z.Zeile, Zeilentext(z));
            // Value `Kennwort;v1 v2 … ;Name`. The week values are separated by spaces and
            // non-finite values are written as `aus`. The name comes last, so the reader's
            // three-way split keeps any separator inside the name.
            for (int i = 0; i < r.Wochen.Count; i++)
            {
                var w = r.Wochen[i];
                T(WOCHE + Nummer(i), Konditionierungsgroessen.Kennwort(w.Groesse) + TRENNER
                    + string.Join(" ", w.Werte.Select(x => double.IsFinite(x) ? Zahl(x) : AUS)) + TRENNER + w.Name);
            }
            // Separate counters, so periods and holiday weeks are each numbered from 1
            // independently.
            int nachFormat = 0, feiertage = 0;
            foreach (var p in r.Periodenwochen)
            {
                // The period refers to its week by 1-based position in `r.Wochen`, found by
                // quantity and name. A period whose week is not in the list is dropped without a
                // line.
                int nr = r.Wochen.FindIndex(x => x.Groesse == p.Groesse && x.Name == p.Woche);
                if (nr < 0)
                    continue;
                // Holiday line `Kennwort;Regel;Nr;Bezeichner`. Date period line
                // `Kennwort;Beginn;Ende;Nr;Bezeichner`, for example `…;1;90;2;Winter`. The label
                // is last so that it may contain the separator.
                if (p.IstFeiertag)
                    T(FEIERTAGSWOCHE + Nummer(feiertage++),
                        Konditionierungsgroessen.Kennwort(p.Groesse) + TRENNER + p.Feiertagsregel + TRENNER + Nummer(nr) + TRENNER + p.Bezeichner);
                else
                    T(PERIODENWOCHE + Nummer(nachFormat++),
                        Konditionierungsgroessen.Kennwort(p.Groesse) + TRENNER + p.Beginn.ToString(CultureInfo.InvariantCulture)
                        + TRENNER + p.Ende.ToString(CultureInfo.InvariantCulture) + TRENNER + Nummer(nr) + TRENNER + p.Bezeichner);
            }
            return l;
        }

        /// <summary>
        /// Das Erdreich als Schlüssel-Wert-Zeilen: nur was endlich da steht.
        /// </summary>
        internal static List<(string, string)> Werte(AbbildErdreich e)
        {
            // Writes only values that are present and finite; positivity is not checked here.
            var l = new List<(string, string)>();
            if (e is null)
                return l;
            if (e.UmfangM is { } u && double.IsFinite(u))
                l.Add((ERDREICH_UMFANG, Zahl(u)));
            if (e.UWirksam is { } uw && double.IsFinite(uw))
                l.Add((ERDREICH_U_WIRKSAM, Zahl(uw)));
            if (e.KellertemperaturC is { } kt && double.IsFinite(kt))
                l.Add((KELLERTEMPERATUR, Zahl(kt)));
            if (e.MaximaleraumtemperaturC is { } mr && double.IsFinite(mr))
                l.Add((GEBAEUDE_MAXIMALERAUMTEMPERATUR, Zahl(mr)));
            return l;
        }

        /// <summary>
        /// A null key is not a zone key. Exact names are compared first, then the five prefixes.
        /// </summary>
        internal static bool IstZonenschluessel(string s)
            => s is not null
               && (s is ZONE or VORHEIZZEIT or WAERMERUECKGEWINNUNG or HEIZLEISTUNG_MAX
                or KUEHLLEISTUNG_MAX or UEBERGABE_ART or UEBERGABE_EXPONENT or UEBERGABE_LEISTUNG
                or AUSLEGUNG_VORLAUF or AUSLEGUNG_RUECKLAUF or AUSLEGUNG_RAUM or PROPORTIONALBAND
                or KUEHL_UEBERGABE_ART or KUEHL_UEBERGABE_EXPONENT or KUEHL_UEBERGABE_LEISTUNG
                or MAXIMALERAUMTEMPERATUR
                || s.StartsWith(PERIODENWOCHE, StringComparison.Ordinal)
                || s.StartsWith(FEIERTAGSWOCHE, StringComparison.Ordinal)
                || s.StartsWith(LUFTSTROM, StringComparison.Ordinal)
                || s.StartsWith(ZEILE, StringComparison.Ordinal)
                || s.StartsWith(WOCHE, StringComparison.Ordinal));

        /// <summary>
        /// Matches only the four exact ground keys; null matches none.
        /// </summary>
        internal static bool IstErdreichschluessel(string s)
            => s is ERDREICH_UMFANG or ERDREICH_U_WIRKSAM or KELLERTEMPERATUR or GEBAEUDE_MAXIMALERAUMTEMPERATUR;

        /// <summary>
        /// Liest den Zonenrest aus Schlüssel-Wert-Zeilen zurück. Werte, die sich nicht
        /// lesen lassen, fallen durch; ihr Schlüssel landet in <paramref name="uebersprungen"/>.
        /// </summary>
        internal static AbbildZonenrest ZoneLesen(IEnumerable<(string, string)> werte, List<string> uebersprungen)
        {
            // Zone lines are applied in input order. For scalar keys a later line overwrites an
            // earlier one.
            var r = new AbbildZonenrest();
            // Decremented before each week line, so the read weeks get ids −1, −2, … in the order
            // they appear.
            int wochen = 0;
            // Written week number minus 1 → index in r.Wochen, or -1 for a week line not taken.
            var wochenstellen = new List<int>();
            // Period and holiday lines are collected here and only parsed after all week lines.
            var perioden = new List<(string, string)>();
            // A null input counts as empty. Keys that are not zone keys, such as ground keys in
            // the same block, are passed over without being reported.
            foreach (var (s, wertRoh) in werte ?? Array.Empty<(string, string)>())
            {
                if (!IstZonenschluessel(s))
                    continue;
                // The value is trimmed, and a null value stays null.
                var w = wertRoh?.Trim();
                // Zone and period lines leave `ok` true here; periods are checked and reported
                // further down.
                bool ok = true;
                switch (s)
                {
                    case ZONE:
                        // An empty zone name becomes null.
                        r.Zone = string.IsNullOrEmpty(w) ? null : w;
                        break;
                    case VORHEIZZEIT:
                        // Only a whole number from 0 to 47 is accepted, so `2.5` or `48` is
                        // rejected.
                        ok = int.TryParse(w, NumberStyles.Integer, CultureInfo.InvariantCulture, out var h)
                             && h >= 0 && h <= VORHEIZZEIT_MAX;
                        if (ok)
                            r.VorheizzeitH = h;
                        break;
                    case WAERMERUECKGEWINNUNG:
                        // Heat recovery must lie between 0 and 1 inclusive.
                        ok = Lesen(w, 0, out var wrg) && wrg <= 1;
                        if (ok)
                            r.Waermerueckgewinnung = wrg;
                        break;
                    case HEIZLEISTUNG_MAX:
                        // `Lesen` leaves null on failure and the field is assigned anyway. An
                        // unreadable line therefore clears the field as well as being reported;
                        // this also applies to the cases below that assign unconditionally.
                        ok = Lesen(w, 0, out var h1);
                        r.HeizleistungMax = h1;
                        break;
                    case KUEHLLEISTUNG_MAX:
                        ok = Lesen(w, 0, out var k1);
                        r.KuehlleistungMax = k1;
                        break;
                    case UEBERGABE_ART:
                        // Only these four names are accepted, with ordinal and case-sensitive
                        // comparison.
                        ok = w == "IDEAL" || w == "RADIATOR" || w == "FLAECHE" || w == "KONVEKTOR";
                        if (ok)
                            r.UebergabeArt = w;
                        break;
                    case UEBERGABE_EXPONENT:
                        ok = Lesen(w, 0, out var ue);
                        r.UebergabeExponent = ue;
                        break;
                    case UEBERGABE_LEISTUNG:
                        ok = Lesen(w, 0, out var un);
                        r.UebergabeLeistungNenn = un;
                        break;
                    case AUSLEGUNG_VORLAUF:
                        // No lower bound, so negative temperatures are accepted.
                        ok = Lesen(w, null, out var av);
                        r.AuslegungVorlauf = av;
                        break;
                    case AUSLEGUNG_RUECKLAUF:
                        ok = Lesen(w, null, out var ar);
                        r.AuslegungRuecklauf = ar;
                        break;
                    case AUSLEGUNG_RAUM:
                        ok = Lesen(w, null, out var at);
                        r.AuslegungRaumtemperatur = at;
                        break;
                    case PROPORTIONALBAND:
                        ok = Lesen(w, 0, out var rp);
                        r.ReglerProportionalband = rp;
                        break;
                    case KUEHL_UEBERGABE_ART:
                        // Accepted only if the name is contained in
                        // `Waermeuebergabevorgaben.KuehlArten`.
                        ok = Waermeuebergabevorgaben.KuehlArten.Contains(w);
                        if (ok)
                            r.KuehlUebergabeArt = w;
                        break;
                    case KUEHL_UEBERGABE_EXPONENT:
                        ok = Lesen(w, 0, out var ke);
                        r.KuehlUebergabeExponent = ke;
                        break;
                    case KUEHL_UEBERGABE_LEISTUNG:
                        ok = Lesen(w, 0, out var kn);
                        r.KuehlUebergabeLeistungNenn = kn;
                        break;
                    case MAXIMALERAUMTEMPERATUR:
                        ok = Lesen(w, null, out var mr);
                        r.Maximaleraumtemperatur = mr;
                        break;
                    default:
                        // Prefix dispatch: periods and holiday weeks first, then air flows, then
                        // rows. By `IstZonenschluessel`, the only key left for the last branch is
                        // a `Woche_` key.
                        if (s.StartsWith(PERIODENWOCHE, StringComparison.Ordinal)
                            || s.StartsWith(FEIERTAGSWOCHE, StringComparison.Ordinal))
                            perioden.Add((s, w));
                        else if (s.StartsWith(LUFTSTROM, StringComparison.Ordinal))
                            ok = LuftstromLesen(w, r);
                        else if (s.StartsWith(ZEILE, StringComparison.Ordinal))
                            ok = ZeileLesen(s[ZEILE.Length..], w, r);
                        else
                        {
                            // The number written after `Woche_` is not read; the week's place
                            // comes from its order of appearance.
                            ok = WocheLesen(w, r, --wochen);
                            // Entry k is the week line seen k-th. For example, with three week
                            // lines of which the second is rejected, the list becomes [0, −1, 1].
                            wochenstellen.Add(ok ? r.Wochen.Count - 1 : -1);
                        }
                        break;
                }
                // A rejected line records its key, and the rest of the snapshot stays as it is.
                if (!ok)
                    uebersprungen?.Add(s);
            }
            // Perioden zuletzt: sie verweisen auf Wochen, und der Wochensatz steht erst
            // nach der letzten Wochenzeile fest.
            foreach (var (s, w) in perioden)
            {
                // Holiday lines carry the week number in field 2 of 4, and date period lines in
                // field 3 of 5.
                bool feiertag = s.StartsWith(FEIERTAGSWOCHE, StringComparison.Ordinal);
                // With the list [0, −1, 1], a written week number 3 becomes 2, and number 2
                // becomes 0, which the readers then reject.
                var t = Umnummeriert(w, feiertag ? 2 : 3, feiertag ? 4 : 5, wochenstellen);
                if (!(feiertag ? FeiertagswocheLesen(t, r) : PeriodenwocheLesen(t, r)))
                    uebersprungen?.Add(s);
            }
            // A snapshot carrying only a zone name is still returned; with nothing at all, the
            // result is null.
            return r.Traegt || r.Zone is not null ? r : null;
        }

        /// <summary>Liest das Erdreich aus Schlüssel-Wert-Zeilen zurück.</summary>
        internal static AbbildErdreich ErdreichLesen(IEnumerable<(string, string)> werte, List<string> uebersprungen)
        {
            // Unknown keys are passed over, and later lines overwrite earlier ones.
            var e = new AbbildErdreich();
            foreach (var (s, wertRoh) in werte ?? Array.Empty<(string, string)>())
            {
                if (!IstErdreichschluessel(s))
                    continue;
                var w = wertRoh?.Trim();
                bool ok;
                switch (s)
                {
                    case ERDREICH_UMFANG:
                        // Perimeter, U-value and the building's maximum room temperature must each
                        // be strictly positive. A failed line leaves any earlier value in place.
                        ok = Lesen(w, 0, out var u) && u > 0;
                        if (ok)
                            e.UmfangM = u;
                        break;
                    case ERDREICH_U_WIRKSAM:
                        ok = Lesen(w, 0, out var uw) && uw > 0;
                        if (ok)
                            e.UWirksam = uw;
                        break;
                    case GEBAEUDE_MAXIMALERAUMTEMPERATUR:
                        ok = Lesen(w, null, out var mr) && mr > 0;
                        if (ok)
                            e.MaximaleraumtemperaturC = mr;
                        break;
                    default:
                        // Only the basement temperature reaches this branch. Any finite value is
                        // taken, and a failed line sets the field to null.
                        ok = Lesen(w, null, out var kt);
                        e.KellertemperaturC = kt;
                        break;
                }
                if (!ok)
                    uebersprungen?.Add(s);
            }
            // Null unless at least one value was read.
            return e.Traegt ? e : null;
        }

        // ------------------------------ Schreiben ------------------------------

        /// <summary>
        /// Hängt die Werte als <see cref="BLOCK"/> hinter den Text, je Wert eine Zeile
        /// <c>Schlüssel=Wert</c>. Ein Wert mit Umbrüchen wird maskiert geschrieben und
        /// sein Schlüssel mit <see cref="MASKE"/> vor dem Gleichheitszeichen markiert.
        /// </summary>
        internal static string MitBlock(string text, IReadOnlyCollection<(string, string)> werte)
        {
            // Without values the text stays unchanged and no marker is written.
            if (werte is null || werte.Count == 0)
                return text;
            var sb = new StringBuilder();
            // Trailing whitespace of the text is removed before the newline. A text that is only
            // whitespace is dropped, so the block starts the result.
            if (!string.IsNullOrWhiteSpace(text))
                sb.Append(text.TrimEnd()).Append('\n');
            // The marker stands alone on its line, which is how `OhneBlock` recognises it.
            sb.Append(BLOCK);
            foreach (var (s, w) in werte)
            {
                // The key goes through `Einzeilig`, so breaking characters in a key cannot split
                // the block.
                sb.Append('\n').Append(Einzeilig(s));
                // A value with any breaking character is escaped and its key gets `\` before the
                // `=`. For example, the value `A` + newline + `B` under key `Zone` is written as
                // `Zone\=A\nB`.
                if (w is not null && w.Any(Bricht))
                    sb.Append('\\').Append('=').Append(Maskiert(w));
                else
                    sb.Append('=').Append(w);
            }
            return sb.ToString();
        }

        /// <summary>Steuerzeichen sowie Zeilen- und Absatztrenner brechen den zeilenweisen Block.</summary>
        private static bool Bricht(char c) => char.IsControl(c) || c is '\u2028' or '\u2029';

        /// <summary>
        /// Der Wert auf einer Zeile: <see cref="MASKE"/>, Zeilenumbruch und Tabulator als
        /// Kürzel, andere brechende Zeichen als <c>\uXXXX</c>.
        /// </summary>
        internal static string Maskiert(string text)
        {
            // Null or empty text comes back unchanged.
            if (string.IsNullOrEmpty(text))
                return text;
            // After `GbxmlSchreiber.Klartext`, both CRLF and a lone CR become LF, so every line
            // break is written as `\n`.
            var klar = GbxmlSchreiber.Klartext(text).Replace("\r\n", "\n").Replace('\r', '\n');
            var sb = new StringBuilder(klar.Length + 8);
            foreach (char c in klar)
            {
                // A literal escape character is doubled so that `Entmaskiert` can tell it apart
                // from an escape, for example `a\b` becomes `a\\b`.
                if (c == MASKE)
                    sb.Append(MASKE).Append(MASKE);
                else if (c == '\n')
                    sb.Append(MASKE).Append('n');
                else if (c == '\t')
                    sb.Append(MASKE).Append('t');
                else if (Bricht(c))
                    sb.Append(MASKE).Append('u').Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Die Umkehrung von <see cref="Maskiert(string)"/>; Unbekanntes bleibt stehen.</summary>
        internal static string Entmaskiert(string text)
        {
            // Text without an escape character is returned as it is.
            if (string.IsNullOrEmpty(text) || text.IndexOf(MASKE) < 0)
                return text;
            var sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // A trailing lone escape character is copied through unchanged.
                if (c != MASKE || i + 1 >= text.Length)
                {
                    sb.Append(c);
                    continue;
                }
                // Looks at the character after the escape character to choose the replacement.
                char n = text[i + 1];
                if (n == MASKE)
                {
                    sb.Append(MASKE);
                    i++;
                }
                else if (n == 'n')
                {
                    sb.Append('\n');
                    i++;
                }
                else if (n == 't')
                {
                    sb.Append('\t');
                    i++;
                }
                else if (n == 'u' && i + 5 < text.Length
                         && int.TryParse(text.AsSpan(i + 2, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var code))
                {
                    // The hex branch needs four characters after the `u` (indices i+2 to i+5).
                    // Anything unknown, such as `\x`, keeps the backslash, and the next character
                    // is handled on the next turn.
                    sb.Append((char)code);
                    i += 5;
                }
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Ersetzt brechende Zeichen durch Leerzeichen.</summary>
        internal static string Einzeilig(string text)
        {
            // Each breaking character is replaced by one space, so the length stays the same.
            if (string.IsNullOrEmpty(text) || !text.Any(Bricht))
                return text;
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
                sb.Append(Bricht(c) ? ' ' : c);
            return sb.ToString();
        }

        /// <summary>
        /// Trennt den <see cref="BLOCK"/> vom Text: die Zeilen danach werden zu Werten,
        /// Zeilen ohne Gleichheitszeichen setzen den vorigen Wert fort. Zurück kommt der
        /// Text davor, <c>null</c> wenn er leer ist.
        /// </summary>
        internal static string OhneBlock(string text, out List<(string, string)> werte)
        {
            // `werte` is always a fresh list, even when no block is found.
            werte = new List<(string, string)>();
            // Null or empty text is returned as it is.
            if (string.IsNullOrEmpty(text))
                return text;
            // Only CRLF is normalised here, so a lone CR stays inside a line.
            var zeilen = text.Replace("\r\n", "\n").Split('\n');
            // Only the first marker line counts. A later marker line has no `=` and is treated as
            // a continuation.
            int start = Array.FindIndex(zeilen, z => z.Trim() == BLOCK);
            // Without a marker the original text is returned unchanged, with no values.
            if (start < 0)
                return text;
            for (int i = start + 1; i < zeilen.Length; i++)
            {
                // A line without `=`, or with `=` at the very start, carries no key.
                int gl = zeilen[i].IndexOf('=');
                if (gl <= 0)
                {
                    // Such a line continues the previous value with one space; for example,
                    // `Zone=Nord` followed by `Flügel` gives `Nord Flügel`. Blank lines, and lines
                    // before the first pair, are dropped.
                    if (werte.Count > 0 && zeilen[i].Trim().Length > 0)
                    {
                        var (s, w) = werte[^1];
                        werte[^1] = (s, w.TrimEnd() + " " + zeilen[i].Trim());
                    }
                    continue;
                }
                // The key is cut at the first `=` and trimmed, while the value is kept untrimmed
                // because the readers trim it themselves.
                var schluessel = zeilen[i][..gl].Trim();
                var wert = zeilen[i][(gl + 1)..];
                // A key made only of the escape character is kept as it is. A longer key ending in
                // it loses the marker, and its value is unescaped.
                if (schluessel.Length > 1 && schluessel[^1] == MASKE)
                {
                    schluessel = schluessel[..^1].TrimEnd();
                    wert = Entmaskiert(wert);
                }
                werte.Add((schluessel, wert));
            }
            // The text before the marker is rejoined with LF and trimmed at the end, and an empty
            // remainder becomes null.
            var davor = string.Join("\n", zeilen.Take(start)).TrimEnd();
            return davor.Length != 0 ? davor : null;
        }

        // ------------------------------ Hilfen ------------------------------

        private static string Nummer(int i) => (i + 1).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Setzt die geschriebene Wochennummer im Feld <paramref name="feld"/> auf die Stelle
        /// der gelesenen Woche; eine nicht übernommene Woche wird zu 0.
        /// </summary>
        private static string Umnummeriert(string text, int feld, int anzahl, List<int> stellen)
        {
            // The split is limited to `anzahl` parts, so separators inside the final label field
            // survive.
            var teile = text?.Split(TRENNER, anzahl);
            // A malformed line or an out-of-range number is passed on unchanged, and the period or
            // holiday reader then decides on it.
            if (teile is null || teile.Length != anzahl
                || !int.TryParse(teile[feld], NumberStyles.Integer, CultureInfo.InvariantCulture, out var nr)
                || nr < 1 || nr > stellen.Count)
                return text;
            // The new number is the 1-based position in `r.Wochen`, or 0 for a rejected week line,
            // which the readers refuse because it is below 1.
            teile[feld] = (stellen[nr - 1] + 1).ToString(CultureInfo.InvariantCulture);
            return string.Join(TRENNER.ToString(), teile);
        }
        /// <summary>
        /// The round-trip format with the invariant culture lets `Lesen` get back the same double,
        /// for example 0.1 becomes `0.1`.
        /// </summary>
        private static string Zahl(double d) => d.ToString("R", CultureInfo.InvariantCulture);

        /// <summary>
        /// A null `mindestens` means no lower bound, and otherwise the bound is inclusive. Text
        /// that parses as NaN or infinity is refused, and `wert` is null whenever false is
        /// returned.
        /// </summary>
        private static bool Lesen(string w, double? mindestens, out double? wert)
        {
            wert = null;
            if (!double.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var z) || !double.IsFinite(z))
                return false;
            if (mindestens is { } m && z < m)
                return false;
            wert = z;
            return true;
        }

        /// <summary>
        /// Eine Vorgabezeile als Wert: <c>aus</c> oder <c>wert=</c>, dazu <c>von=</c>,
        /// <c>bis=</c>, <c>bedingt=</c> und <c>heizsoll=</c>; ohne Angaben <c>-</c>.
        /// </summary>
        private static string Zeilentext(Vorgabezeile z)
        {
            // Parts are joined with the separator in this order. For example, a row that is
            // switched off with `Von` 22 and `Bis` 6 gives `aus;von=22;bis=6`.
            var stuecke = new List<string>();
            // When `Aus` is set, `Wert` is not written.
            if (z.Aus)
                stuecke.Add(AUS);
            else if (z.Wert is { } w)
                stuecke.Add("wert=" + Zahl(w));
            if (z.Von is { } von)
                stuecke.Add("von=" + von.ToString(CultureInfo.InvariantCulture));
            if (z.Bis is { } bis)
                stuecke.Add("bis=" + bis.ToString(CultureInfo.InvariantCulture));
            if (z.BedingtK is { } k)
                stuecke.Add("bedingt=" + Zahl(k));
            if (z.HeizsollwertBedingung.HasValue)
                stuecke.Add("heizsoll=" + (z.HeizsollwertBedingung.Value ? "1" : "0"));
            // `-` stands for a row with no settings, so the value is never empty and `T` still
            // writes it.
            return stuecke.Count > 0 ? string.Join(TRENNER.ToString(), stuecke) : "-";
        }

        /// <summary>
        /// Eine Zeilenzelle zurück zu ihrer Vorgabe: <paramref name="ort"/> ist
        /// <c>Größe_Zeile</c>, der Text die Angaben aus <see cref="Zeilentext"/>.
        /// </summary>
        private static bool ZeileLesen(string ort, string text, AbbildZonenrest r)
        {
            // The location is split at the first underscore; for example, `LUEFTUNG_NACHT` gives
            // quantity `LUEFTUNG` and row `NACHT`.
            int sep = ort.IndexOf('_');
            // Empty text is refused. The text `-` passes and yields a row without any settings.
            if (sep <= 0 || string.IsNullOrEmpty(text))
                return false;
            var groesse = ort[..sep];
            var zeile = ort[(sep + 1)..];
            // The quantity must be a known key word and the row must have a valid index in
            // `Konditionierungsstand`.
            if (!Konditionierungsgroessen.AusKennwort(groesse, out _) || Konditionierungsstand.Zeilenindex(zeile) < 0)
                return false;
            var v = new Vorgabezeile { Groesse = groesse, Zeile = zeile };
            // Parts are trimmed, and empty parts and `-` are ignored.
            foreach (var teil in text.Split(TRENNER).Select(t => t.Trim()).Where(t => t.Length > 0 && t != "-"))
            {
                if (teil == AUS)
                {
                    v.Aus = true;
                    continue;
                }
                // A part without a key, or with the `=` at its start, makes the whole line fail.
                int gl = teil.IndexOf('=');
                if (gl <= 0)
                    return false;
                var schluessel = teil[..gl];
                var wert = teil[(gl + 1)..];
                // Unknown keys fail the line. A key given twice keeps its last value.
                switch (schluessel)
                {
                    case "wert":
                        if (!Lesen(wert, null, out var w))
                            return false;
                        v.Wert = w;
                        break;
                    case "bedingt":
                        if (!Lesen(wert, null, out var k))
                            return false;
                        v.BedingtK = k;
                        break;
                    case "heizsoll":
                        if (wert == "1")
                            v.HeizsollwertBedingung = true;
                        else if (wert == "0")
                            v.HeizsollwertBedingung = false;
                        else
                            return false;
                        break;
                    case "von":
                    case "bis":
                        // `von` and `bis` must be whole numbers.
                        if (!int.TryParse(wert, NumberStyles.Integer, CultureInfo.InvariantCulture, out var h))
                            return false;
                        if (schluessel == "von") v.Von = h; else v.Bis = h;
                        break;
                    default:
                        return false;
                }
            }
            // Von und Bis nur gemeinsam; NACHT in Stunden, SAISON in Tagen, andere Zeilen tragen keine Spanne.
            if ((v.Von is null) != (v.Bis is null))
                return false;
            // NACHT allows 0 to 23 and SAISON 1 to 365. For any other row the bounds are 1 and 0,
            // so every span fails; for example, NACHT 22 to 6 passes and SAISON 0 fails.
            if (v.Von is { } ivon)
            {
                int lo = v.Zeile == "NACHT" ? 0 : v.Zeile == "SAISON" ? 1 : 1,
                    hi = v.Zeile == "NACHT" ? 23 : v.Zeile == "SAISON" ? 365 : 0;
                if (ivon < lo || ivon > hi || v.Bis < lo || v.Bis > hi)
                    return false;
            }
            // bedingt= und heizsoll= gehören nur zur Zeile LUEFTUNG_NACHT.
            if ((v.BedingtK is not null || v.HeizsollwertBedingung is not null)
                && !(v.Groesse == "LUEFTUNG" && v.Zeile == "NACHT"))
                return false;
            // A second line for the same quantity and row is refused, and the first one stays.
            if (r.Zeilenbild.Any(x => x.Groesse == v.Groesse && x.Zeile == v.Zeile))
                return false;
            r.Zeilenbild.Add(v);
            return true;
        }

        private static bool LuftstromLesen(string text, AbbildZonenrest r)
        {
            // Split at the last separator, so a partner name may contain it. A missing separator,
            // or one at position 0, is refused.
            int sep = text?.LastIndexOf(TRENNER) ?? -1;
            if (sep <= 0)
                return false;
            var partner = text![..sep].Trim();
            // The volume flow must be finite and strictly positive.
            if (partner.Length == 0 || !Lesen(text[(sep + 1)..], 0, out var vdot) || vdot <= 0)
                return false;
            r.Luftstroeme.Add(new AbbildLuftstrom(partner, vdot.Value));
            return true;
        }

        /// <summary>
        /// <c>Periodenwoche_NN</c> zurück: Größe, Beginn- und Endtag (1–365), Nummer der
        /// Woche derselben Größe und Bezeichner.
        /// </summary>
        private static bool PeriodenwocheLesen(string text, AbbildZonenrest r)
        {
            // Exactly five fields are required, the last one being the label, which may contain
            // the separator.
            var teile = text?.Split(TRENNER, 5);
            if (teile is null || teile.Length != 5 || !Konditionierungsgroessen.AusKennwort(teile[0].Trim(), out var groesse))
                return false;
            if (!int.TryParse(teile[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var von)
                || !int.TryParse(teile[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out var bis))
                return false;
            // Start and end day must each lie between 1 and 365; their order is not compared.
            if (von < 1 || von > 365 || bis < 1 || bis > 365)
                return false;
            // The week number, already remapped, must point at a read week of the same quantity.
            if (!int.TryParse(teile[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out var nr)
                || nr < 1 || nr > r.Wochen.Count || r.Wochen[nr - 1].Groesse != groesse)
                return false;
            var name = teile[4].Trim();
            if (name.Length == 0)
                return false;
            // The period stores the week's name and has no holiday rule.
            r.Periodenwochen.Add(new AbbildPeriodenwoche(groesse, von, bis, name, r.Wochen[nr - 1].Name, null));
            return true;
        }

        /// <summary>
        /// <c>Feiertagswoche_NN</c> zurück: Größe, bekannte Feiertagsregel, Nummer der
        /// Woche derselben Größe und Bezeichner; die Periode trägt kein Datum.
        /// </summary>
        private static bool FeiertagswocheLesen(string text, AbbildZonenrest r)
        {
            // Exactly four fields are required: quantity, rule, week number and label.
            var teile = text?.Split(TRENNER, 4);
            if (teile is null || teile.Length != 4 || !Konditionierungsgroessen.AusKennwort(teile[0].Trim(), out var groesse))
                return false;
            var regel = teile[1].Trim();
            // Only rules that `Feiertage.Bekannt` accepts are taken.
            if (!Feiertage.Bekannt(regel))
                return false;
            if (!int.TryParse(teile[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out var nr)
                || nr < 1 || nr > r.Wochen.Count || r.Wochen[nr - 1].Groesse != groesse)
                return false;
            var name = teile[3].Trim();
            if (name.Length == 0)
                return false;
            // Start and end are stored as 0 because the rule carries the date.
            r.Periodenwochen.Add(new AbbildPeriodenwoche(groesse, 0, 0, name, r.Wochen[nr - 1].Name, regel));
            return true;
        }

        private static bool WocheLesen(string text, AbbildZonenrest r, long id)
        {
            // Three fields are required; the name is the last one, so it may contain the
            // separator.
            var teile = text?.Split(TRENNER, 3);
            if (teile is null || teile.Length != 3 || !Konditionierungsgroessen.AusKennwort(teile[0].Trim(), out var groesse))
                return false;
            var name = teile[2].Trim();
            var werte = teile[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Exactly 168 space-separated values are required, and a week with an empty name is
            // refused.
            if (name.Length == 0 || werte.Length != 168)
                return false;
            var wert = new double[werte.Length];
            for (int i = 0; i < werte.Length; i++)
            {
                // `aus` becomes NaN, the reverse of what `Werte` writes for non-finite values.
                if (werte[i] == AUS)
                {
                    wert[i] = double.NaN;
                    continue;
                }
                if (!Lesen(werte[i], null, out var z))
                    return false;
                wert[i] = z.Value;
            }
            // A second week with the same quantity and name is refused, and the first one is kept.
            if (r.Wochen.Any(w => w.Groesse == groesse && w.Name == name))
                return false;
            r.Wochen.Add(new BenannteWoche(id, groesse, name, wert));
            return true;
        }
    }

    #endregion
}
