/*
 * Fills missing humidity, counter-radiation and cloud-cover hours of stored climate regions from a
 * re-fetched source whose hourly temperatures match the stored series. Laufen walks each region id
 * once, reads its 8760-hour master series, tries the orders from Auftraege, compares temperatures
 * with Vergleichen and, on the first exact match, makes a backup before the first write and hands
 * over to Schreiben. Schreiben replaces the raw hours and fills gaps in the master series and in
 * matching project copies inside one transaction. Each processed region yields a
 * KlimaNachladeZeile whose outcome Abschluss turns into a report line, collected in
 * KlimaNachladeErgebnis.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// One result row per region id, filled step by step in Laufen and Schreiben and finally turned
    /// into Meldung by Abschluss.
    /// </summary>
    public sealed class KlimaNachladeZeile
    {
        public int IdRegion;
        public string Region = "";
        public string Quelle = "";
        public KlimaNachladeAusgang Ausgang;
        /// <summary>
        /// Keys are FUELLSPALTEN entries, values the number of master-series hours filled in that
        /// column; only columns with at least one filled hour appear.
        /// </summary>
        public Dictionary<string, int> Gefuellt = new Dictionary<string, int>(StringComparer.Ordinal);
        public int Rohstunden;
        public int Projektkopien;
        /// <summary>
        /// Project copies with the region's name whose temperatures did not match the source
        /// exactly and were therefore left untouched.
        /// </summary>
        public int KopienUebergangen;
        public int Abweichungen;
        /// <summary>
        /// Largest deviation in Kelvin; positive infinity when a stored hour has no temperature.
        /// </summary>
        public double GroessteAbweichungK;
        /// <summary>
        /// One-based hour of the largest deviation, 0 when the series lengths differed.
        /// </summary>
        public int StundeGroesste;
        /// <summary>
        /// True when the series matches the source shifted by one hour in either direction.
        /// </summary>
        public bool Verschoben;
        public string Meldung = "";
    }

    public sealed class KlimaNachladeErgebnis
    {
        /// <summary>
        /// Set only after the schema check passes, so false means no region was attempted.
        /// </summary>
        public bool Ausgefuehrt;
        public List<KlimaNachladeZeile> Zeilen = new List<KlimaNachladeZeile>();
        /// <summary>
        /// Path returned by the backup delegate; stays empty until a region is about to be written.
        /// </summary>
        public string Sicherung = "";
        public string Meldung = "";

        /// <summary>
        /// Counts regions that ended as written, even when none of their gaps were filled.
        /// </summary>
        public int Geschrieben => Zeilen.Count(z => z.Ausgang == KlimaNachladeAusgang.Geschrieben);

        /// <summary>
        /// Report order: general message, backup path, then one line per region in processing
        /// order.
        /// </summary>
        public IReadOnlyList<string> Bericht()
        {
            var liste = new List<string>();
            if (Meldung.Length > 0) liste.Add(Meldung);
            if (Sicherung.Length > 0) liste.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KLIMA_NACHLADEN_SICHERUNG, Sicherung));
            liste.AddRange(Zeilen.Select(z => z.Meldung));
            return liste;
        }
    }

    /// <summary>
    /// Füllt die Lücken der Region-Reihen (Luftfeuchte, Gegenstrahlung, Bedeckungsgrad) aus der Quelle,
    /// deren Temperaturen mit der gespeicherten Reihe übereinstimmen.
    /// </summary>
    public static class KlimaNachladen
    {
        /// <summary>Toleranz in Kelvin.</summary>
        public const double TOLERANZ_K = 0.05;

        /// <summary>
        /// Bounding box in degrees that InDeutschland uses to decide whether TRY data is tried for
        /// a region of unknown source.
        /// </summary>
        public const double DE_BREITE_MIN = 47.2;
        public const double DE_BREITE_MAX = 55.1;
        public const double DE_LAENGE_MIN = 5.8;
        public const double DE_LAENGE_MAX = 15.1;

        /// <summary>Zweck der Datenbanksicherung.</summary>
        public const string SICHERUNG_ZWECK = "Klimanachladen";

        /// <summary>
        /// All statements use positional ? placeholders, so the DbParam order in each call must
        /// follow the placeholder order, whatever names the parameters carry.
        /// </summary>
        private const string SQL_REGION = "SELECT * FROM Tab_Klimaregion_STAMM WHERE ID_Klimaregion = ?";
        private const string SQL_REIHE_STAMM = "SELECT ID, Temperatur, Luftfeuchte, Gegenstrahlung, Bedeckungsgrad FROM Tab_Solar_STAMM WHERE ID_Klimaregion = ? ORDER BY ID";
        private const string SQL_REIHE_PROJEKT = "SELECT ID, Temperatur, Luftfeuchte, Gegenstrahlung, Bedeckungsgrad FROM Tab_Solar WHERE ID_Klimaregion = ? ORDER BY ID";
        private const string SQL_KOPIEN = "SELECT ID FROM Tab_Klimaregion WHERE Bezeichner = ? ORDER BY ID";
        /// <summary>
        /// COALESCE keeps every value already stored, so passing all three new values only fills
        /// columns that were null.
        /// </summary>
        private const string SQL_FUELLEN_STAMM = "UPDATE Tab_Solar_STAMM SET Luftfeuchte = COALESCE(Luftfeuchte, ?), Gegenstrahlung = COALESCE(Gegenstrahlung, ?), Bedeckungsgrad = COALESCE(Bedeckungsgrad, ?) WHERE ID = ?";
        private const string SQL_FUELLEN_PROJEKT = "UPDATE Tab_Solar SET Luftfeuchte = COALESCE(Luftfeuchte, ?), Gegenstrahlung = COALESCE(Gegenstrahlung, ?), Bedeckungsgrad = COALESCE(Bedeckungsgrad, ?) WHERE ID = ?";
        private const string SQL_ROH_LOESCHEN = "DELETE FROM Tab_Klimastunde_STAMM WHERE ID_Klimaregion = ?";
        /// <summary>
        /// Provenance is likewise only filled where empty; an existing source, scenario or
        /// reference year stays as it is.
        /// </summary>
        private const string SQL_HERKUNFT_STAMM = "UPDATE Tab_Klimaregion_STAMM SET Quelle = COALESCE(Quelle, ?), Szenario = COALESCE(Szenario, ?), Bezugsjahr = COALESCE(Bezugsjahr, ?) WHERE ID_Klimaregion = ?";
        private const string SQL_HERKUNFT_PROJEKT = "UPDATE Tab_Klimaregion SET Quelle = COALESCE(Quelle, ?), Szenario = COALESCE(Szenario, ?), Bezugsjahr = COALESCE(Bezugsjahr, ?) WHERE ID = ?";

        /// <summary>
        /// Column order shared by ReiheLesen, Quellwerte, Fuellen and the parameter order of the
        /// fill statements; changing one requires changing all.
        /// </summary>
        public static readonly IReadOnlyList<string> FUELLSPALTEN = new[] { "Luftfeuchte", "Gegenstrahlung", "Bedeckungsgrad" };

        /// <summary>
        /// Processes regions one after another; each id produces one row unless the backup fails,
        /// in which case the current row is dropped and the run stops with earlier rows kept.
        /// sicherung defaults to SicherungAnlegen.
        /// </summary>
        public static async Task<KlimaNachladeErgebnis> Laufen(IReadOnlyList<int> regionen, IPvgisAbruf pvgis, INetzbereich bereich, Func<string> sicherung = null, CancellationToken abbruch = default)
        {
            var erg = new KlimaNachladeErgebnis();
            if (regionen == null || regionen.Count == 0) return erg;
            if (!KlimaRohwerteSchema.SchemaVollstaendig())
            {
                erg.Meldung = MyResource.Resource.KLIMA_NACHLADEN_SCHEMA;
                return erg;
            }

            erg.Ausgefuehrt = true;
            if (sicherung == null) sicherung = SicherungAnlegen;
            // Checked once per run: project copies get provenance only when their table has a
            // Quelle column.
            bool kopienMitHerkunft = DataRepository.SpalteVorhanden("Tab_Klimaregion", "Quelle");

            // Distinct keeps a repeated id from being processed and reported twice.
            foreach (int id in regionen.Distinct())
            {
                var zeile = new KlimaNachladeZeile { IdRegion = id };
                erg.Zeilen.Add(zeile);

                // Cancellation is checked per region; every remaining region still gets a row
                // marked as aborted.
                if (abbruch.IsCancellationRequested)
                {
                    Abschluss(zeile, KlimaNachladeAusgang.Abgebrochen, MyResource.Resource.KLIMA_MSG_ABGEBROCHEN);
                    continue;
                }

                DataTable tabelle = DataRepository.GetDataTable(SQL_REGION, new[] { new DbParam("@id", id) });
                if (tabelle == null || tabelle.Rows.Count == 0)
                {
                    zeile.Region = id.ToString(CultureInfo.InvariantCulture);
                    Abschluss(zeile, KlimaNachladeAusgang.Unbekannt, "");
                    continue;
                }

                DataRow r = tabelle.Rows[0];
                zeile.Region = Text(r, "Name");
                // Regions fed from a local EPW file have no way to be re-fetched, so they are
                // reported and skipped.
                if (OhneAbrufweg(Text(r, "Quelle")))
                {
                    zeile.Quelle = Text(r, "Quelle").ToUpperInvariant();
                    Abschluss(zeile, KlimaNachladeAusgang.Dateiquelle, "");
                    continue;
                }

                Reihe stamm = ReiheLesen(SQL_REIHE_STAMM, id);
                // A full series has exactly 8760 hourly rows (365 × 24); the actual count is
                // passed on as the reason for the message.
                if (stamm.Anzahl != 8760)
                {
                    Abschluss(zeile, KlimaNachladeAusgang.OhneReihe, stamm.Anzahl.ToString(CultureInfo.CurrentCulture));
                    continue;
                }

                KlimaImportAblauf.Lesesatz satz = null;
                string fehler = "";
                Vergleich vergleich = null;
                // Orders are tried in Auftraege order; a failing or not-found order only records
                // its reason in fehler and moves on, so fehler holds the last failure.
                foreach (KlimaImportAuftrag auftrag in Auftraege(r))
                {
                    KlimaImportAblauf.Lesesatz gelesen;
                    try
                    {
                        gelesen = await KlimaImportAblauf.DatensatzLesen(auftrag, auftrag.Longitude, auftrag.Latitude, pvgis, bereich, null, abbruch).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        fehler = ex.Message;
                        continue;
                    }

                    // A non-default outcome from the read counts as a failure, with its message
                    // kept as reason.
                    if (gelesen.Ausgang != default)
                    {
                        fehler = gelesen.Meldung;
                        continue;
                    }
                    if (!gelesen.Gefunden)
                    {
                        fehler = gelesen.Grund;
                        continue;
                    }

                    Vergleich aktuell = Vergleichen(stamm.Temperatur, gelesen.Stunden);
                    // Set for every compared order, so on failure the row names the last source
                    // that returned data.
                    zeile.Quelle = KlimaImportAblauf.Quellenschluessel(auftrag.Quelle);
                    // An exact match wins at once; otherwise the comparison with the fewest
                    // deviations is kept for the report, the earlier one winning ties.
                    if (aktuell.Abweichungen == 0)
                    {
                        satz = gelesen;
                        vergleich = aktuell;
                        break;
                    }
                    if (vergleich == null || aktuell.Abweichungen < vergleich.Abweichungen) vergleich = aktuell;
                }

                // Without an exact match, report the best comparison if any order returned data,
                // else the last fetch error.
                if (satz == null)
                {
                    if (vergleich != null)
                    {
                        zeile.Abweichungen = vergleich.Abweichungen;
                        zeile.GroessteAbweichungK = vergleich.Groesste;
                        zeile.StundeGroesste = vergleich.Stunde;
                        zeile.Verschoben = vergleich.Verschoben;
                        Abschluss(zeile, KlimaNachladeAusgang.Abweichung, "");
                    }
                    else
                    {
                        Abschluss(zeile, KlimaNachladeAusgang.Quellfehler, fehler);
                    }
                    continue;
                }

                // The backup is made just before the first write; if the delegate returns null or
                // empty, Sicherung stays empty and the next region to be written calls it again.
                if (erg.Sicherung.Length == 0)
                {
                    try
                    {
                        erg.Sicherung = sicherung() ?? "";
                    }
                    catch (Exception ex)
                    {
                        erg.Meldung = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KLIMA_NACHLADEN_SICHERUNG_FEHLER, ex.Message);
                        // The row is dropped because the region was neither written nor judged,
                        // and returning here means no region is written after a failed backup.
                        erg.Zeilen.Remove(zeile);
                        return erg;
                    }
                }

                Schreiben(zeile, id, stamm, satz, kopienMitHerkunft);
            }
            return erg;
        }

        /// <summary>
        /// Creates a DB-Backup folder next to the database file, then returns Datenbanksicherung's
        /// result as the backup path.
        /// </summary>
        public static string SicherungAnlegen()
        {
            string pfad = DataRepository.GetDBPath();
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(pfad)) ?? "", "DB-Backup"));
            return Datenbanksicherung.KopieNebenDatenbank(pfad, SICHERUNG_ZWECK);
        }

        /// <summary>
        /// Die Abrufaufträge für die Quelle einer Region, in der Reihenfolge, in der sie versucht werden.
        /// </summary>
        internal static IReadOnlyList<KlimaImportAuftrag> Auftraege(DataRow r)
        {
            // Missing coordinates become 0, which lies outside the German box, so a region of
            // unknown source without coordinates is tried with PVGIS only.
            double lat = Zahl(r, "Latitude") ?? 0;
            double lon = Zahl(r, "Longitude") ?? 0;
            string quelle = Text(r, "Quelle").ToUpperInvariant();
            string szenario = Text(r, "Szenario").ToUpperInvariant();
            // The reference year is rounded, e.g. 2014.6 becomes 2015; TRY orders use 2015 when it
            // is missing.
            int? jahr = Zahl(r, "Bezugsjahr") is double j ? (int)Math.Round(j) : (int?)null;

            KlimaImportAuftrag Try() => new KlimaImportAuftrag
            {
                Art = KlimaImportArt.AusKoordinaten,
                Bezeichnung = Text(r, "Name"),
                Longitude = lon,
                Latitude = lat,
                Quelle = KlimaQuelle.TryRegional,
                Szenario = SzenarioAus(szenario),
                TryJahr = jahr ?? 2015
            };
            KlimaImportAuftrag Pvgis() => new KlimaImportAuftrag
            {
                Art = KlimaImportArt.AusKoordinaten,
                Bezeichnung = Text(r, "Name"),
                Longitude = lon,
                Latitude = lat,
                Quelle = KlimaQuelle.PvgisTmy
            };

            // Known source keys are compared after upper-casing, so the stored case does not
            // matter.
            if (quelle == "TRY_REGIONAL" || quelle == "TRY_DATEI") return new[] { Try() };
            if (quelle == "PVGIS") return new[] { Pvgis() };
            // EPW file sources yield no order; Laufen skips them earlier, so only a direct caller
            // sees the empty list.
            if (OhneAbrufweg(quelle)) return Array.Empty<KlimaImportAuftrag>();

            // Unbekannte Quelle: außerhalb Deutschlands nur PVGIS, in Deutschland zuerst TRY, dann PVGIS.
            if (!InDeutschland(lat, lon)) return new[] { Pvgis() };
            // Example: lat 50.1, lon 8.7 lies in the box and tries TRY then PVGIS; lat 48.2, lon
            // 16.4 exceeds DE_LAENGE_MAX and gets PVGIS only.
            return new[] { Try(), Pvgis() };
        }

        /// <summary>
        /// Trims and ignores case; null counts as empty and is not a file source.
        /// </summary>
        internal static bool OhneAbrufweg(string quelle)
            => string.Equals((quelle ?? "").Trim(), "EPW_DATEI", StringComparison.OrdinalIgnoreCase);

        // Umschließendes Rechteck um Deutschland.
        internal static bool InDeutschland(double lat, double lon)
            => lat >= DE_BREITE_MIN && lat <= DE_BREITE_MAX && lon >= DE_LAENGE_MIN && lon <= DE_LAENGE_MAX;

        /// <summary>
        /// Any key other than the two named scenarios, including an empty one, maps to the average
        /// year.
        /// </summary>
        internal static TrySzenario SzenarioAus(string schluessel)
        {
            switch (schluessel)
            {
                case "SOMMERWARM": return TrySzenario.Sommerwarm;
                case "WINTERKALT": return TrySzenario.Winterkalt;
                default: return TrySzenario.MittleresJahr;
            }
        }

        /// <summary>
        /// Counts hours whose stored temperature differs from the source by more than TOLERANZ_K;
        /// e.g. stored 10.00 against 10.04 passes, against 10.06 deviates. Differing lengths count
        /// every stored hour as deviating and leave Groesste and Stunde at 0; a missing stored
        /// temperature counts as infinitely far.
        /// </summary>
        internal static Vergleich Vergleichen(IReadOnlyList<double?> region, IReadOnlyList<TmyHourlyData> quelle)
        {
            var ergebnis = new Vergleich();
            int anzahl = region.Count;
            if (quelle == null || quelle.Count != anzahl)
            {
                ergebnis.Abweichungen = anzahl;
                return ergebnis;
            }

            for (int i = 0; i < anzahl; i++)
            {
                double abstand = region[i].HasValue ? Math.Abs(region[i].Value - quelle[i].Temperature) : double.PositiveInfinity;
                if (abstand > TOLERANZ_K)
                {
                    ergebnis.Abweichungen++;
                    if (abstand > ergebnis.Groesste)
                    {
                        ergebnis.Groesste = abstand;
                        ergebnis.Stunde = i + 1;
                    }
                }
            }

            // Only on a mismatch, test whether the whole series matches the source shifted one
            // hour forward or back.
            if (ergebnis.Abweichungen > 0)
                ergebnis.Verschoben = Versatzfrei(region, quelle, 1) || Versatzfrei(region, quelle, -1);
            return ergebnis;
        }

        /// <summary>
        /// True only if every hour matches quelle at index i + versatz, wrapping around the ends;
        /// any missing stored temperature fails. Called only when both lengths are equal.
        /// </summary>
        private static bool Versatzfrei(IReadOnlyList<double?> region, IReadOnlyList<TmyHourlyData> quelle, int versatz)
        {
            int anzahl = region.Count;
            for (int i = 0; i < anzahl; i++)
            {
                double? wert = region[i];
                // The double modulo keeps the index non-negative: with 8760 hours, i = 0 and
                // versatz -1 give ((-1 % 8760) + 8760) % 8760 = 8759, and i = 8759 with versatz 1
                // gives 0.
                if (!wert.HasValue || Math.Abs(wert.Value - quelle[((i + versatz) % anzahl + anzahl) % anzahl].Temperature) > TOLERANZ_K)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads ids, temperatures and fill values in id order; a null table yields an empty series
        /// with Anzahl 0.
        /// </summary>
        private static Reihe ReiheLesen(string sql, long idRegion)
        {
            var reihe = new Reihe();
            DataTable tabelle = DataRepository.GetDataTable(sql, new[] { new DbParam("@id", idRegion) });
            if (tabelle == null) return reihe;

            foreach (DataRow z in tabelle.Rows)
            {
                reihe.Ids.Add(Convert.ToInt64(z["ID"], CultureInfo.InvariantCulture));
                reihe.Temperatur.Add(Zahl(z, "Temperatur"));
                // One array per hour holding the current FUELLSPALTEN values, null where the
                // column is empty.
                reihe.Fuellwerte.Add(FUELLSPALTEN.Select(s => Zahl(z, s)).ToArray());
            }
            return reihe;
        }

        /// <summary>
        /// Same order as FUELLSPALTEN, so index s refers to the same column in both arrays.
        /// </summary>
        private static double?[] Quellwerte(TmyHourlyData h)
            => new[] { Endlich(h.Humidity), Endlich(h.Gegenstrahlung), Endlich(h.Bedeckungsgrad) };

        /// <summary>
        /// NaN and infinities become null, so they neither count as fill values nor get written.
        /// </summary>
        private static double? Endlich(double? w)
            => w.HasValue && double.IsFinite(w.Value) ? w : null;

        private static void Schreiben(KlimaNachladeZeile zeile, int id, Reihe stamm, KlimaImportAblauf.Lesesatz satz, bool kopienMitHerkunft)
        {
            // Only the key "PVGIS" selects PVGIS; every other key builds the raw series as TRY.
            KlimaRohreihe roh = KlimaImportAblauf.RohreiheBilden(zeile.Quelle == "PVGIS" ? KlimaQuelle.PvgisTmy : KlimaQuelle.TryRegional, satz);

            var kopien = new List<(long Id, Reihe Reihe)>();
            // Project copies are found by a Bezeichner equal to the master region's Name.
            DataTable tabelle = DataRepository.GetDataTable(SQL_KOPIEN, new[] { new DbParam("@name", (object)zeile.Region) });
            if (tabelle != null)
            {
                foreach (DataRow zeileKopie in tabelle.Rows)
                {
                    long idKopie = Convert.ToInt64(zeileKopie["ID"], CultureInfo.InvariantCulture);
                    Reihe reihe = ReiheLesen(SQL_REIHE_PROJEKT, idKopie);
                    // Empty copies are skipped without being counted; Vergleichen would report
                    // zero deviations for them against any source.
                    if (reihe.Anzahl == 0) continue;
                    // Zero deviations also guarantees the copy has as many hours as the source,
                    // which Fuellen relies on when indexing satz.Stunden.
                    if (Vergleichen(reihe.Temperatur, satz.Stunden).Abweichungen == 0)
                        kopien.Add((idKopie, reihe));
                    else
                        zeile.KopienUebergangen++;
                }
            }

            // Raw hours, master fill, provenance and copies are committed together or not at all.
            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // Deleting first means a rerun replaces the region's raw hours instead of
                    // keeping the earlier set beside them.
                    vorgang.Ausfuehren(SQL_ROH_LOESCHEN, new[] { new DbParam("@id", id) });
                    zeile.Rohstunden = KlimaRohwerteSchema.RohwerteSchreiben(vorgang, id, roh);

                    // Fuellen indexes satz.Stunden by master row position; the master has 8760
                    // rows and matched with zero deviations, so both lengths agree.
                    int[] gefuellt = Fuellen(vorgang, SQL_FUELLEN_STAMM, stamm, satz.Stunden);
                    for (int i = 0; i < FUELLSPALTEN.Count; i++)
                    {
                        // Columns with no filled hour are left out so the message falls back to
                        // the no-gap text.
                        if (gefuellt[i] > 0) zeile.Gefuellt[FUELLSPALTEN[i]] = gefuellt[i];
                    }

                    // Provenance uses the source key plus scenario and year from the fetched data;
                    // a blank scenario or missing year becomes DBNull.
                    object quelle = zeile.Quelle;
                    object szenario = Leer(satz.Szenario);
                    object jahr = satz.Bezugsjahr.HasValue ? (object)satz.Bezugsjahr.Value : null;
                    vorgang.Ausfuehren(SQL_HERKUNFT_STAMM, new[] { Wert("@q", quelle), Wert("@sz", szenario), Wert("@j", jahr), new DbParam("@id", id) });

                    foreach (var kopie in kopien)
                    {
                        // Fill counts for copies are not reported, only the number of updated
                        // copies.
                        Fuellen(vorgang, SQL_FUELLEN_PROJEKT, kopie.Reihe, satz.Stunden);
                        if (kopienMitHerkunft)
                            vorgang.Ausfuehren(SQL_HERKUNFT_PROJEKT, new[] { Wert("@q", quelle), Wert("@sz", szenario), Wert("@j", jahr), new DbParam("@id", kopie.Id) });
                        zeile.Projektkopien++;
                    }

                    vorgang.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback errors are swallowed so the original failure is the one reported;
                    // counters are reset because nothing of this region was kept.
                    try { vorgang.Rollback(); } catch { }
                    zeile.Rohstunden = 0;
                    zeile.Gefuellt.Clear();
                    zeile.Projektkopien = 0;
                    Abschluss(zeile, KlimaNachladeAusgang.Schreibfehler, ex.Message);
                    return;
                }
            }
            Abschluss(zeile, KlimaNachladeAusgang.Geschrieben, "");
        }

        /// <summary>
        /// Sends an UPDATE only for hours where at least one empty column gains a finite source
        /// value, counting per column. Example: stored (null, 300, null), source (80, 310, NaN):
        /// only Luftfeuchte counts, the row is updated, and COALESCE keeps 300.
        /// </summary>
        private static int[] Fuellen(DbVorgang vorgang, string sql, Reihe reihe, IReadOnlyList<TmyHourlyData> quelle)
        {
            int[] anzahl = new int[FUELLSPALTEN.Count];
            for (int i = 0; i < reihe.Anzahl; i++)
            {
                double?[] vorhanden = reihe.Fuellwerte[i];
                double?[] neu = Quellwerte(quelle[i]);
                bool luecke = false;
                for (int s = 0; s < anzahl.Length; s++)
                {
                    if (!vorhanden[s].HasValue && neu[s].HasValue)
                    {
                        anzahl[s]++;
                        luecke = true;
                    }
                }
                if (luecke)
                {
                    // All three values are passed even for columns that already hold data; the
                    // COALESCE in the statement keeps those.
                    vorgang.Ausfuehren(sql, new[]
                    {
                        new DbParam("?", DbParamTyp.Double) { Wert = neu[0] },
                        new DbParam("?", DbParamTyp.Double) { Wert = neu[1] },
                        new DbParam("?", DbParamTyp.Double) { Wert = neu[2] },
                        new DbParam("?", DbParamTyp.Integer) { Wert = reihe.Ids[i] }
                    });
                }
            }
            return anzahl;
        }

        /// <summary>
        /// Sets the outcome and builds the localized report line; grund carries the reason, or the
        /// row count for OhneReihe.
        /// </summary>
        private static void Abschluss(KlimaNachladeZeile z, KlimaNachladeAusgang ausgang, string grund)
        {
            z.Ausgang = ausgang;
            CultureInfo k = CultureInfo.CurrentCulture;
            switch (ausgang)
            {
                case KlimaNachladeAusgang.Geschrieben:
                    // Lists each filled column with its hour count, joined by commas.
                    string gefuellt = z.Gefuellt.Count == 0
                        ? MyResource.Resource.KLIMA_NACHLADEN_KEINE_LUECKE
                        : string.Join(", ", z.Gefuellt.Select(p => Spaltenname(p.Key) + " " + p.Value.ToString(k)));
                    z.Meldung = string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_OK,
                        z.Region, Quellenname(z.Quelle), z.Rohstunden.ToString(k), gefuellt, z.Projektkopien.ToString(k));
                    if (z.KopienUebergangen > 0)
                        z.Meldung = z.Meldung + " " + string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_KOPIE_ABWEICHUNG, z.KopienUebergangen.ToString(k));
                    break;
                case KlimaNachladeAusgang.Abweichung:
                    z.Meldung = string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_ABWEICHUNG,
                        z.Region, Quellenname(z.Quelle), z.Abweichungen.ToString(k), 8760.ToString(k),
                        TOLERANZ_K.ToString("0.00", k), z.GroessteAbweichungK.ToString("0.0#", k), z.StundeGroesste.ToString(k));
                    if (z.Verschoben)
                        z.Meldung = z.Meldung + " " + MyResource.Resource.KLIMA_NACHLADEN_VERSCHOBEN;
                    break;
                case KlimaNachladeAusgang.OhneReihe:
                    z.Meldung = string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_KEINE_REIHE, z.Region, grund, 8760.ToString(k));
                    break;
                case KlimaNachladeAusgang.Unbekannt:
                    z.Meldung = string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_UNBEKANNT, z.Region);
                    break;
                case KlimaNachladeAusgang.Dateiquelle:
                    z.Meldung = string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_EPW_DATEI, z.Region);
                    break;
                case KlimaNachladeAusgang.Schreibfehler:
                    z.Meldung = string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_SCHREIBFEHLER, z.Region, grund);
                    break;
                // Cancellation reuses the source-error text, with the cancel message as reason.
                case KlimaNachladeAusgang.Abgebrochen:
                    z.Meldung = string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_QUELLFEHLER, z.Region, grund);
                    break;
                // Reached by Quellfehler among others; an empty reason falls back to the cancel
                // message.
                default:
                    z.Meldung = string.Format(k, MyResource.Resource.KLIMA_NACHLADEN_QUELLFEHLER, z.Region,
                        grund.Length > 0 ? grund : MyResource.Resource.KLIMA_MSG_ABGEBROCHEN);
                    break;
            }
        }

        /// <summary>
        /// Any key other than "PVGIS" is named as TRY.
        /// </summary>
        private static string Quellenname(string schluessel)
            => schluessel == "PVGIS" ? MyResource.Resource.KLIMA_NACHLADEN_Q_PVGIS : MyResource.Resource.KLIMA_NACHLADEN_Q_TRY;

        /// <summary>
        /// Any column other than the first two is named as cloud cover.
        /// </summary>
        private static string Spaltenname(string spalte)
        {
            if (spalte == "Luftfeuchte") return MyResource.Resource.KEXP_G_LUFTFEUCHTE;
            if (spalte == "Gegenstrahlung") return MyResource.Resource.KEXP_G_GEGENSTRAHLUNG;
            return MyResource.Resource.KEXP_G_BEDECKUNG;
        }

        /// <summary>
        /// Blank strings become null, so COALESCE leaves the existing value.
        /// </summary>
        private static object Leer(string s)
            => string.IsNullOrWhiteSpace(s) ? null : s;

        /// <summary>
        /// Null becomes DBNull.Value for the database parameter.
        /// </summary>
        private static DbParam Wert(string name, object w)
            => new DbParam(name, w ?? DBNull.Value);

        /// <summary>
        /// A missing column or DBNull yields an empty string; other values are trimmed.
        /// </summary>
        private static string Text(DataRow r, string spalte)
        {
            if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return "";
            return Convert.ToString(r[spalte], CultureInfo.InvariantCulture)?.Trim() ?? "";
        }

        /// <summary>
        /// A missing column or DBNull yields null; conversion uses the invariant culture and throws
        /// on non-numeric content.
        /// </summary>
        private static double? Zahl(DataRow r, string spalte)
        {
            if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return null;
            return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Result of comparing one series with a source; Stunde is one-based.
        /// </summary>
        internal sealed class Vergleich
        {
            public int Abweichungen;
            public double Groesste;
            public int Stunde;
            public bool Verschoben;
        }

        /// <summary>
        /// Positional series: index i in Ids, Temperatur and Fuellwerte refers to the same database
        /// row.
        /// </summary>
        internal sealed class Reihe
        {
            public int Anzahl => Ids.Count;
            public List<long> Ids = new List<long>();
            public List<double?> Temperatur = new List<double?>();
            public List<double?[]> Fuellwerte = new List<double?[]>();
        }
    }
}
