using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Baualterspanne eines Bauteils, ein geschlossener Bereich der Buchstaben A(älter)
    /// bis M(jünger).
    /// </summary>
    /// <param name="herkunft">QUELLE, TEILKATALOG oder U_BAND.</param>
    public readonly struct Baualterspanne(char von, char bis, string herkunft)
    {
        public char Von { get; } = von;
        public char Bis { get; } = bis;
        public string Herkunft { get; } = herkunft;
        /// <summary>
        /// Sicher ist eine Spanne aus genau einer Klasse, die nicht aus einem U-Wert-Band stammt.
        /// </summary>
        public bool Sicher => Von == Bis && Herkunft != "U_BAND";
    }
    /// <summary>
    /// Leitet die Baualterspanne eines Bauteils aus Jahreszahlen in Texten oder aus den
    /// U-Wert-Bändern der Bauteilart ab.
    /// </summary>
    public static class Baualterableitung
    {
        /// <summary>
        /// Alle vierstelligen Zahlen zwischen 1500 und 2100 mit dem Wort davor. Genau vier
        /// Ziffern und keine Dezimalzahlen, damit Abmessungen und Bandbreiten keine Jahre sind.
        /// </summary>
        public static List<(int wert, string vor)> Jahre(string? text)
        {
            var jahre = new List<(int, string)>();
            if (string.IsNullOrEmpty(text)) { return jahre; }
            var i = 0;
            while (i < text.Length)
            {
                if (!char.IsDigit(text[i])) { i++; continue; }
                var beginn = i;
                while (i < text.Length && char.IsDigit(text[i])) { i++; }
                // The whole digit run has been consumed, so a five-digit number such as 12345
                // yields nothing rather than its first four digits.
                if (i - beginn != 4) { continue; }
                // A digit and a separator before the run mark a decimal fraction, e.g. "0,1995" is
                // skipped.
                if (beginn > 0 && (text[beginn - 1] == '.' || text[beginn - 1] == ',')
                    && beginn > 1 && char.IsDigit(text[beginn - 2])) { continue; }
                // A separator followed by a digit marks a decimal, e.g. "1995,5" is skipped.
                if (i < text.Length && (text[i] == '.' || text[i] == ',')
                    && i + 1 < text.Length && char.IsDigit(text[i + 1])) { continue; }
                var wert = int.Parse(text.AsSpan(beginn, 4), NumberStyles.None, CultureInfo.InvariantCulture);
                if (wert < 1500 || wert > 2100) { continue; }
                if (MitEinheit(text, i)) { continue; }
                // A letter or '/', '=' or ':' directly before the digits marks a code or an
                // assignment, e.g. "U=1995".
                if (beginn > 0 && (char.IsLetter(text[beginn - 1])
                    || text[beginn - 1] is '/' or '=' or ':')) { continue; }
                var davor = WortDavor(text, beginn);
                // Bei DIN-, EN- und Normnummern ist die Zahl kein Jahr.
                if (NUMMERNWOERTER.Contains(davor)) { continue; }
                jahre.Add((wert, davor));
            }
            return jahre;
        }
        /// <summary>
        /// Eine Zahl, der eine Einheit folgt, ist eine Abmessung, kein Jahr.
        /// </summary>
        private static bool MitEinheit(string text, int nach)
        {
            var j = nach;
            while (j < text.Length && text[j] == ' ') { j++; }
            if (j >= text.Length) { return false; }
            // These signs count as units even without letters, as the letter scan below cannot
            // read them.
            if (text[j] is '%' or '/' or '°') { return true; }
            var ende = j;
            // The whole letter run must equal a unit, so "1990 m" is a dimension but "1990 mit" is
            // not.
            while (ende < text.Length && char.IsLetter(text[ende])) { ende++; }
            return ende != j && EINHEITEN.Contains(text[j..ende].ToLowerInvariant(), StringComparer.Ordinal);
        }
        /// <summary>Der Buchstabenblock unmittelbar vor der Ziffernfolge.</summary>
        private static string WortDavor(string text, int anfang)
        {
            var ende = anfang - 1;
            while (ende >= 0 && !char.IsLetter(text[ende]))
            {
                // A digit between the word and the year yields no word, so in "1950-1970" only
                // 1950 gets a preceding word.
                if (char.IsDigit(text[ende])) { return ""; }
                ende--;
            }
            if (ende < 0) { return ""; }
            var beginn = ende;
            while (beginn >= 0 && char.IsLetter(text[beginn])) { beginn--; }
            var wort = text[(beginn + 1)..(ende + 1)].ToLowerInvariant();
            // "up to" is the only two-word entry, so it is joined here to match BIS_WOERTER.
            if (wort == "to")
            {
                var zwischen = beginn;
                while (zwischen >= 0 && text[zwischen] == ' ') { zwischen--; }
                var enddeZwischen = zwischen;
                while (zwischen >= 0 && char.IsLetter(text[zwischen])) { zwischen--; }
                if (enddeZwischen > zwischen && text[(zwischen + 1)..(enddeZwischen + 1)]
                    .ToLowerInvariant() == "up") { return "up to"; }
            }
            return wort;
        }
        /// <summary>
        /// Wörter vor einer einzelnen Jahreszahl: "bis"/"vor" begrenzen die Spanne nach oben,
        /// "ab"/"nach" nach unten.
        /// </summary>
        public static readonly IReadOnlyList<string> BIS_WOERTER = ["bis", "until", "up to"];
        public static readonly IReadOnlyList<string> VOR_WOERTER = ["vor", "before"];
        public static readonly IReadOnlyList<string> AB_WOERTER = ["ab", "seit", "from", "since"];
        public static readonly IReadOnlyList<string> NACH_WOERTER = ["nach", "after"];
        /// <summary>Einheiten, hinter denen eine vierstellige Zahl eine Abmessung und kein Jahr ist.</summary>
        public static readonly IReadOnlyList<string> EINHEITEN = ["kg", "mm", "cm", "dm", "m", "w", "kw", "n", "kn", "l", "pa", "kpa", "mpa", "bar", "j", "kj", "%", "/", "°", "x", "h", "s", "t"];
        /// <summary>Vor vierstelligen Zahlen, die keine Jahre sind: Norm- und Artikelnummern.</summary>
        public static readonly IReadOnlyList<string> NUMMERNWOERTER = ["din", "en", "iso", "vdi", "nr", "no", "typ", "type", "modell", "model"];
        /// <summary>
        /// Mehrere verschiedene Jahreszahlen ergeben die Spanne vom ältesten bis zum jüngsten
        /// Jahr. Eine einzelne Zahl wird über das Wort davor gedeutet; mit nurSpannen muss
        /// dort eines der Wörter stehen.
        /// </summary>
        public static (char von, char bis)? AusText(string? text, bool nurSpannen = false)
        {
            var jahre = Jahre(text);
            if (jahre.Count == 0) { return null; }
            // Only the word before the first occurrence is checked, e.g. "1960 to 1960" with no
            // range word gives null.
            if (nurSpannen && jahre.Select(j => j.wert).Distinct().Count() == 1
                && !BIS_WOERTER.Concat(VOR_WOERTER).Concat(AB_WOERTER).Concat(NACH_WOERTER)
                    .Contains(jahre[0].vor))
                { return null; }
            // Several distinct years give oldest to youngest and ignore their words. Every year is
            // already within 1500 to 2100.
            if (jahre.Select(j => j.wert).Distinct().Count() > 1)
            {
                return Baujahrregel.Klasse(jahre.Min(j => j.wert)) is { } von && Baujahrregel.Klasse(jahre.Max(j => j.wert)) is { } bis ? (von, bis) : null;
            }
            var (wert, vor) = jahre[0];
            const string alle = "ABCDEFGHIJKLM";
            var ältest = alle[0];
            var jüngst = alle[^1];
            if (BIS_WOERTER.Contains(vor)) { return Klasse(wert) is { } bisKlasse ? (ältest, bisKlasse) : null; }
            // "vor 1978" excludes 1978 itself, so the upper class comes from 1977.
            if (VOR_WOERTER.Contains(vor)) { return Klasse(wert - 1) is { } vorKlasse ? (ältest, vorKlasse) : null; }
            if (AB_WOERTER.Contains(vor)) { return Klasse(wert) is { } abKlasse ? (abKlasse, jüngst) : null; }
            if (NACH_WOERTER.Contains(vor)) { return Klasse(wert + 1) is { } nachKlasse ? (nachKlasse, jüngst) : null; }
            // Without a range word a single year is a span of exactly one class.
            return Klasse(wert) is { } klasse ? (klasse, klasse) : null;
        }
        /// <summary>
        /// The clamp keeps the shifted years of "vor 1500" and "nach 2100" inside 1500 to 2100.
        /// </summary>
        private static char? Klasse(int jahr) => Baujahrregel.Klasse(Math.Clamp(jahr, 1500, 2100));
        /// <summary>Die U-Wert-Bänder, die für Bauteilart, Randbedingung, Aufbauklasse und Bauweise gelten.</summary>
        public static IReadOnlyList<Baualterband> Baender(string bauteilart, string randbedingung, string aufbauklasse, string bauweise)
        {
            IEnumerable<Baualterband> baender;
            var erdberuehrt = randbedingung == "ERDREICH" || bauteilart == "BODENPLATTE";
            // Windows and doors come before the ground-contact check, so ERDREICH never moves them
            // onto slab bands.
            if (bauteilart == "FENSTER")
            {
                baender = Baualterbaender.Alle.Where(b => b.Bauteilart == "FENSTER" && b.Groesse == "UW");
            }
            else if (bauteilart == "TUER")
            {
                baender = Baualterbaender.Alle.Where(b => b.Bauteilart == "TUER");
            }
            else if (erdberuehrt && bauteilart != "INNENWAND" && bauteilart != "SONSTIGES")
            {
                baender = Baualterbaender.Alle.Where(b => b.Bauteilart == "BODENPLATTE");
            }
            else if (bauteilart == "DACH" || bauteilart == "AUSSENWAND")
            {
                baender = Baualterbaender.Alle.Where(b => b.Bauteilart == bauteilart);
            }
            else if (bauteilart == "DECKE")
            {
                if (aufbauklasse == "GESCHOSSDECKE" || randbedingung == "ZONE") { return []; }
                var oben = aufbauklasse == "DECKE_OBEN";
                var unten = aufbauklasse == "DECKE_UNTEN";
                // DECKE_OBEN keeps only OGD_ bands and DECKE_UNTEN only KD_ bands. Any other class
                // keeps all DECKE bands.
                baender = Baualterbaender.Alle.Where(b => b.Bauteilart == "DECKE"
                    && (oben ? b.Kennung.StartsWith("OGD_", StringComparison.Ordinal)
                        : !unten || b.Kennung.StartsWith("KD_", StringComparison.Ordinal)));
            }
            else
            {
                return [];
            }
            if (!string.IsNullOrEmpty(bauweise))
            {
                // A band without Bauweise applies to every construction type. An empty bauweise
                // keeps all bands.
                baender = baender.Where(b => b.Bauweise == null || b.Bauweise == bauweise);
            }
            return baender.ToList();
        }
        /// <summary>Die Spanne aller passenden Bänder, in die der U-Wert fällt.</summary>
        public static (char von, char bis)? AusBand(string bauteilart, string randbedingung, string aufbauklasse, string bauweise, double? u)
        {
            // This rejects null, zero, negative values and NaN alike.
            if (!(u > 0)) { return null; }
            char? von = null, bis = null;
            foreach (var band in Baender(bauteilart, randbedingung, aufbauklasse, bauweise))
            {
                if (AusserhalbOhneAngabe(band, u.Value)) { continue; }
                if (Baualterbaender.Spanne(band, u.Value) is not (var eins, var zwei)) { continue; }
                // The result is the union of all matching bands: the smallest lower and the
                // largest upper letter.
                von = von is null || eins < von ? eins : von;
                bis = bis is null || zwei > bis ? zwei : bis;
            }
            return von != null && bis != null ? (von.Value, bis.Value) : null;
        }
        /// <summary>
        /// Ein U-Wert jenseits des letzten belegten Werts eines Bandes, hinter dem keine
        /// Angaben mehr folgen, lässt sich dem Band nicht zuordnen.
        /// </summary>
        private static bool AusserhalbOhneAngabe(Baualterband band, double u)
        {
            var belegt = band.Werte.Select((w, i) => (w, i)).Where(x => x.w.HasValue).ToList();
            // A band without any value can never match.
            if (belegt.Count == 0) { return true; }
            var hintenLeer = belegt[^1].i < band.Werte.Count - 1;
            var vornLeer = belegt[0].i > 0;
            // Trailing empty entries make a u below the smallest value unassignable. Leading empty
            // entries do the same for a u above the largest.
            if (hintenLeer && u < belegt.Min(x => x.w.Value)) { return true; }
            return vornLeer && u > belegt.Max(x => x.w.Value);
        }
        /// <summary>
        /// Reihenfolge: Infotext, dann Knotentexte, zuletzt das U-Wert-Band.
        /// </summary>
        public static Baualterspanne? Ableiten(string infotext,
            IEnumerable<string>? knotentexte, string bauteilart, string randbedingung, string aufbauklasse, string bauweise, double? u)
        {
            // The info text takes any single year, even without a range word, and wins over
            // everything else.
            if (AusText(infotext) is (var gvon, var gbis))
            {
                return new Baualterspanne(gvon, gbis, "QUELLE");
            }
            if (knotentexte != null)
            {
                char? von = null, bis = null;
                foreach (var text in knotentexte)
                {
                    // Node texts count only with a range word or several years. Their spans are
                    // joined into one.
                    if (AusText(text, nurSpannen: true) is not (var eins, var zwei)) { continue; }
                    von = von is null || eins < von ? eins : von;
                    bis = bis is null || zwei > bis ? zwei : bis;
                }
                if (von != null && bis != null) { return new Baualterspanne(von.Value, bis.Value, "TEILKATALOG"); }
            }
            // "U_BAND" must match the string Sicher compares with, or band spans would count as
            // certain.
            if (AusBand(bauteilart, randbedingung, aufbauklasse, bauweise, u) is (var von2, var bis2))
            {
                return new Baualterspanne(von2, bis2, "U_BAND");
            }
            return null;
        }
    }
}
