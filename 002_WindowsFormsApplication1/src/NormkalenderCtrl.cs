/*
 * Builds a standard operating calendar for a project copy and finds or stores a matching calendar
 * record. Soll reads the required usage days and the project's day grid, takes the first known
 * holiday state of the building sources, and hands these to Bilden. Bilden starts from a calendar
 * without breaks and adds a winter and then a summer break until the counted working days fall to
 * the required number. Wahl walks the names from Namensfolge against all stored calendars,
 * preferring one already used in the project, then an identical one, then the first unused name.
 * Vorwahl saves a new calendar under that name, while Bezeichner only reports it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Erzeugung der Normkalender: ein Betriebskalender, dessen Nutzungstage durch
    /// Winterferien (ab 24.12., spaetestens bis 6.1.) und ggf. Sommerferien (ab dem
    /// ersten Montag ab 1.8.) auf die geforderte Zahl gekuerzt werden. Je Projekt wird
    /// ein passender vorhandener Kalender gewaehlt oder ein neuer angelegt.
    /// </summary>
    public static class NormkalenderCtrl
    {
        /// <summary>Keine Landesvorgabe (bundesweit).</summary>
        public const string LAND_VORGABE = null;

        /// <summary>Winterferien beginnen am 24.12. (Kalendertag 358) und enden
        /// spaetestens am 6.1.</summary>
        public const int WINTER_BEGINN = 358;
        /// <summary>
        /// This is a day of year, so the winter break runs past New Year into days 1 to 6 of the
        /// same grid year.
        /// </summary>
        public const int WINTER_ENDE_SPAETESTENS = 6;

        /// <summary>Sommerferien beginnen ab dem 1. August (Kalendertag 213); der
        /// Beginn wird auf einen Montag gelegt.</summary>
        public const int SOMMER_BEGINN = 213;

        /// <summary>
        /// Table whose ID_Betriebskalender column, when present, also marks calendars as used by a
        /// project.
        /// </summary>
        private const string TAB_KAELTE = "Z_Projekt_Kaeltebedarf";
        /// <summary>
        /// Upper ordinal for numbered names, so Namensfolge yields at most 100 names: the short
        /// name, the name with weekday, then #2 to #99.
        /// </summary>
        private const int NUMMER_HOECHSTENS = 99;

        /// <summary>Neutraler Ferienfaktor.</summary>
        public const double FERIENFAKTOR_NEUTRAL = 1.0;

        /// <summary>Der knappe Name des Normkalenders.</summary>
        public static string Name(int normtage, string bundesland = null) =>
            string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.KBP_KALENDER_NORM_NAME, normtage,
                Landzusatz(bundesland));

        /// <summary>Der Name mit dem Wochentag des 1. Januar.</summary>
        public static string NameMitWochentag(int normtage, string bundesland, Gemeinjahrkalender raster)
        {
            // Werktag treats 0 as Monday, while the .NET day-name array starts with Sunday, so the
            // +1 shifts the index; W0 = 0 gives index 1, Monday.
            var wt = CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames[(raster.W0 + 1) % 7];
            return string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.KBP_KALENDER_NORM_NAME_TAG,
                normtage, Landzusatz(bundesland), wt);
        }

        /// <summary>Das Bundesland, wenn bekannt; sonst der Zusatz fuer bundesweit.</summary>
        private static string Landzusatz(string bundesland) =>
            Landesfeiertage.Bekannt(bundesland) ? bundesland : WindowsFormsApplication1.MyResource.Resource.KBP_KALENDER_NORM_BUNDESWEIT;

        /// <summary>Die Namensfolge des Normkalenders: erst der knappe Name,
        /// dann der mit Wochentag, dann die mit hoeheren Ordnungszahlen.</summary>
        public static IEnumerable<string> Namensfolge(int normtage, string bundesland, Gemeinjahrkalender raster)
        {
            yield return Name(normtage, bundesland);
            var tag = NameMitWochentag(normtage, bundesland, raster);
            yield return tag;
            // Numbered names reuse the weekday name, so Wahl can still find a free name when
            // earlier names belong to differing calendars.
            for (var n = 2; n <= NUMMER_HOECHSTENS; n++)
                yield return $"{tag} #{n.ToString(CultureInfo.InvariantCulture)}";
        }

        /// <summary>Ist der Tag <paramref name="d"/> (0-basiert) ein Werktag (Montag bis Freitag)?</summary>
        private static bool Werktag(Gemeinjahrkalender raster, int d) => (raster.W0 + d) % 7 < 5;

        /// <summary>Zahl der Werktage, die nach den Tagesarten des Kalenders genutzt werden.</summary>
        public static int Nutzungstage(Betriebskalender k, Gemeinjahrkalender raster)
        {
            if (k == null) throw new ArgumentNullException(nameof(k));
            var arten = k.Tagesarten(raster);
            var n = 0;
            // The grid is a common year of 365 days; a day counts only if its day type is 0 and it
            // falls Monday to Friday.
            for (var i = 0; i < 365; i++)
                if (arten[i] == 0 && Werktag(raster, i)) n++;
            return n;
        }

        /// <summary>Bildet den Normkalender: die Ferien reichen so weit, bis die
        /// Nutzungstage der geforderten Zahl entsprechen.</summary>
        public static Betriebskalender Bilden(int normtage, string bundesland, Gemeinjahrkalender raster)
        {
            // An unknown state is stored as null, so the name and holidays are the nationwide
            // ones.
            var land = Landesfeiertage.Bekannt(bundesland) ? bundesland : null;
            var k = new Betriebskalender
            {
                Bezeichner = Name(normtage, land),
                Bundesland = land,
                Ferienfaktor = FERIENFAKTOR_NEUTRAL,
                FeiertagWieSonntag = true,
                FerienWieSonntag = true,
                FerienKuerzen = false
            };
            // Day types are read once, before any break is added.
            var arten = k.Tagesarten(raster);
            // Day numbers here are 1-based, hence tag - 1 into the 0-based grid.
            bool zaehlt(int tag) => arten[tag - 1] == 0 && Werktag(raster, tag - 1);
            // Surplus of usage days over the requirement; zero or less returns the calendar
            // without breaks.
            var fehlt = Nutzungstage(k, raster) - normtage;
            if (fehlt <= 0) return k;

            // Winterferien: 24.12. bis spaetestens 6.1.
            var kandidaten = new List<int>();
            // Candidates run 358 to 365 and then 1 to 6, so the winter break grows day by day
            // across New Year.
            for (var t = WINTER_BEGINN; t <= 365; t++) kandidaten.Add(t);
            for (var t = 1; t <= WINTER_ENDE_SPAETESTENS; t++) kandidaten.Add(t);
            var laengste = -1;
            foreach (var t in kandidaten)
            {
                if (fehlt == 0) break;
                // Weekends and non-working days extend nothing and are skipped, so laengste ends
                // on the last working day removed. Example: with 3 surplus days and 24 to 26
                // December all counting, laengste is 360 and the break is 358 to 360.
                if (!zaehlt(t)) continue;
                fehlt--;
                laengste = t;
            }
            // When laengste lies in January, the stored end is smaller than the start 358.
            if (laengste > 0) k.Ferien.Add(new Ferienzeitraum(WINTER_BEGINN, laengste));
            // If 6 January is reached with days still surplus, the rest goes into summer.
            if (fehlt == 0) return k;

            // Sommerferien: ab dem 1.8., auf Montag.
            var beginn = SOMMER_BEGINN;
            while ((raster.W0 + beginn - 1) % 7 != 0) beginn++;
            // The start has been moved to the first Monday on or after day 213; the break stops
            // before 24 December, so a large surplus may stay partly unremoved.
            var sommerend = -1;
            for (var t = beginn; t < WINTER_BEGINN && fehlt > 0; t++)
            {
                if (!zaehlt(t)) continue;
                fehlt--;
                sommerend = t;
            }
            if (sommerend > 0) k.Ferien.Add(new Ferienzeitraum(beginn, sommerend));
            return k;
        }

        /// <summary>Das erste bekannte Feiertagsland der Gebaeudequellen des Projekts,
        /// sonst <c>null</c> (bundesweit).</summary>
        public static string Feiertagsland(int idProjekt)
        {
            // Sources are taken in the order Quellen returns them; null if none names a known
            // state.
            return BetriebskalenderGebaeudeCtrl.Quellen(idProjekt)
                .Where(q => Landesfeiertage.Bekannt(q.Feiertagsland))
                .Select(q => q.Feiertagsland)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same as the three-argument overload, discarding the name.
        /// </summary>
        public static int? Vorwahl(int idProjekt, int idKopie) => Vorwahl(idProjekt, idKopie, out _);

        /// <summary>Id des Normkalenders fuer die Kopie; fehlt er, wird er unter dem
        /// ersten freien Namen der Namensfolge angelegt.</summary>
        public static int? Vorwahl(int idProjekt, int idKopie, out string name)
        {
            name = null;
            var soll = Soll(idProjekt, idKopie, out var raster, out var tage);
            if (soll == null) return null;
            var (id, kandidat) = Wahl(idProjekt, soll, Namensfolge(tage, soll.Bundesland, raster));
            if (id.HasValue)
            {
                // Falls back to the candidate name if the record cannot be read.
                name = BetriebskalenderCtrl.Lies(id.Value)?.Bezeichner ?? kandidat;
                return id;
            }
            // No free name and no matching calendar among all names, so nothing is created.
            if (kandidat == null) return null;
            soll.Bezeichner = kandidat;
            var neu = BetriebskalenderCtrl.Speichern(soll);
            // A non-positive id from Speichern is treated as failure.
            if (neu <= 0) return null;
            name = kandidat;
            return neu;
        }

        /// <summary>
        /// Same selection as Vorwahl, but returns only the name and never stores a calendar.
        /// </summary>
        public static string Bezeichner(int idProjekt, int idKopie)
        {
            var soll = Soll(idProjekt, idKopie, out var raster, out var tage);
            if (soll == null) return null;
            var (id, kandidat) = Wahl(idProjekt, soll, Namensfolge(tage, soll.Bundesland, raster));
            if (!id.HasValue) return kandidat;
            return BetriebskalenderCtrl.Lies(id.Value)?.Bezeichner ?? kandidat;
        }

        /// <summary>
        /// The computed calendar, unsaved and without name lookup; null under the conditions in
        /// Soll.
        /// </summary>
        public static Betriebskalender Vorgabe(int idProjekt, int idKopie) => Soll(idProjekt, idKopie, out _, out _);

        public static Betriebskalender Wirksam(int idProjekt, int idKopie, int? idKalender) =>
            Wirksam(idProjekt, idKopie, idKalender, null);

        public static Betriebskalender Wirksam(int idProjekt, int idKopie, int? idKalender, int? idGebaeudeFerien)
        {
            // Only a positive id whose record can be read is used; otherwise the computed standard
            // calendar is returned.
            if (idKalender is int id && id > 0)
            {
                var kalender = BetriebskalenderCtrl.Lies(id);
                if (kalender != null)
                    return BetriebskalenderCtrl.WirksamerKalender(kalender, idProjekt, idGebaeudeFerien, out _);
            }
            return Vorgabe(idProjekt, idKopie);
        }

        private static Betriebskalender Soll(int idProjekt, int idKopie, out Gemeinjahrkalender raster, out int tage)
        {
            raster = default;
            tage = 0;
            // Returns null for non-positive ids, a missing calendar table, or missing or
            // non-positive usage days, leaving raster default and tage 0.
            if (idProjekt <= 0 || idKopie <= 0 || !BetriebskalenderCtrl.TabelleVorhanden()) return null;
            var nutzung = KaeltebedarfStammCtrl.ProjektNutzungstage(idKopie);
            if (!(nutzung is int n) || n <= 0) return null;
            tage = n;
            raster = Konditionierungdatenweg.Raster(idProjekt);
            return Bilden(tage, Feiertagsland(idProjekt), raster);
        }

        /// <summary>Waehlt zu den Namen einen vorhandenen Kalender: zuerst einen im Projekt
        /// schon genutzten, sonst einen gleichen; sonst den ersten freien Namen.</summary>
        public static (int?, string) Wahl(int idProjekt, Betriebskalender soll, IEnumerable<string> namen)
        {
            if (soll == null || namen == null) return (null, null);
            // Names are trimmed, empties dropped and duplicates removed in order, so earlier names
            // win.
            var liste = namen.Select(n => (n ?? "").Trim()).Where(n => n.Length > 0).Distinct().ToList();
            var alle = BetriebskalenderCtrl.Liste();
            // Each name maps to the stored calendars with exactly that trimmed name,
            // case-sensitive, lowest ID first.
            var treffer = liste.ToDictionary(n => n,
                n => alle.Where(k => string.Equals((k.Bezeichner ?? "").Trim(), n, StringComparison.Ordinal))
                    .OrderBy(k => k.ID).ToList(),
                StringComparer.Ordinal);
            // The project's used calendars are collected only if some name is already taken.
            if (treffer.Values.Any(l => l.Count > 0))
            {
                var genutzt = GenutzteKalender(idProjekt);
                foreach (var n in liste)
                {
                    var k = treffer[n].FirstOrDefault(x => genutzt.Contains(x.ID));
                    if (k != null) return (k.ID, n);
                }
            }
            foreach (var n in liste)
            {
                // A name no stored calendar has is free and ends the search; a taken name is
                // reused only if its calendar equals soll, otherwise the next name is tried.
                if (treffer[n].Count == 0) return (null, n);
                var k = treffer[n].FirstOrDefault(x => Gleich(x, soll));
                if (k != null) return (k.ID, n);
            }
            // Every name is held by a calendar that differs from soll.
            return (null, null);
        }

        private static HashSet<int> GenutzteKalender(int idProjekt)
        {
            var ids = new HashSet<int>();
            foreach (var zuordnung in BedarfNetzKalenderSchema.ZUORDNUNGEN)
                foreach (var id in BetriebskalenderCtrl.KalenderDerZuordnungen(zuordnung, idProjekt).Values)
                    if (id.HasValue) ids.Add(id.Value);
            // The column is checked first so the query never runs against a table without it.
            if (DataRepository.SpalteVorhanden(TAB_KAELTE, "ID_Betriebskalender"))
            {
                var tab = DataRepository.GetDataTable(
                    $"SELECT ID_Betriebskalender FROM {TAB_KAELTE} WHERE ID_Projekt = ? AND ID_Betriebskalender IS NOT NULL",
                    new[] { new DbParam("?", idProjekt) });
                if (tab != null)
                    foreach (DataRow r in tab.Rows)
                        ids.Add(Convert.ToInt32(r[0], CultureInfo.InvariantCulture));
            }
            return ids;
        }

        /// <summary>
        /// Compares everything except Bezeichner and ID, treating null lists as empty and the break
        /// factors as equal within 1e-9; list comparison rests on the element types' equality.
        /// </summary>
        private static bool Gleich(Betriebskalender a, Betriebskalender b) =>
            string.Equals(a.Bundesland, b.Bundesland, StringComparison.Ordinal)
            && Math.Abs(a.Ferienfaktor - b.Ferienfaktor) < 1e-9
            && a.FeiertagWieSonntag == b.FeiertagWieSonntag
            && a.FerienWieSonntag == b.FerienWieSonntag
            && a.FerienKuerzen == b.FerienKuerzen
            && (a.Ferien ?? new List<Ferienzeitraum>()).SequenceEqual(b.Ferien ?? new List<Ferienzeitraum>())
            && (a.Ferienliste ?? new List<Betriebsferien>()).SequenceEqual(b.Ferienliste ?? new List<Betriebsferien>());
    }
}
