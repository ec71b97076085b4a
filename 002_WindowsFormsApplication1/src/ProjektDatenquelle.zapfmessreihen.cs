/*
 * Supplies the tap-profile dialog with a project's measurement series. It registers delegates,
 * keyed by dialog member names, that check, import, list, delete, compare and calibrate series
 * stored per project and name in the measurement table. A stored row keeps the size as text, the
 * start in a fixed invariant pattern and the values as a semicolon-joined list, and MessreiheLaden
 * reverses exactly that encoding. Comparison and calibration reload a series by name, fold its
 * steps onto the 8760 hours of a year without 29 February and set them against the summed hourly
 * series of the zones. A calibration proposal is computed for display and, on acceptance, computed
 * again and written as a scaled copy of the zone's usage type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Bedarf;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Messreihen des Zapfprofils (<see cref="ZapfprofilDialog"/>): die Wartung der eingespielten
    /// Reihen des Projekts (<see cref="TwwMessreihenDialog"/>, <c>Tab_TwwMessreihe</c>, Schritt 387,
    /// Datei nach <see cref="TwwMessreihenleser"/>), der Vergleich einer Reihe mit der Stundenreihe der
    /// Zonen (<see cref="TwwZonenbedarf"/>), die Kalibrierung des Jahresmesswerts einer Zone und der
    /// Vorschlag einer an der Messung skalierten Nutzungsart.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Perzentile des Spitzenbands (Tagesspitzen der Messung).</summary>
        private const double BAND_UNTEN = 0.1, BAND_OBEN = 0.9;

        /// <summary>So viele volle Messtage braucht das Spitzenband.</summary>
        private const int BAND_MINDEST_TAGE = 7;

        /// <summary>Perzentile der Spitzenstreuung (ohne Ensemble nur genannt).</summary>
        private const double STREUUNG_UNTEN = 0.05, STREUUNG_OBEN = 0.95;

        /// <summary>Bis zu diesem Formmaß (halbe Summe der Anteilsabweichungen je Stunde) gilt der Tagesgang als getroffen.</summary>
        private const double FORMSCHWELLE = 0.1;

        /// <summary>So viele Tage braucht eine Reihe zur Kalibrierung.</summary>
        private const int KALIBRIERUNG_MINDEST_TAGE = 7;

        /// <summary>Ergänzt die Gaben des Zapfprofils um Messreihen, Vergleich, Kalibrierung und Vorschlag.</summary>
        private static Dictionary<string, object> ZapfprofilMessGaben(Dictionary<string, object> gaben, int idProjekt)
        {
            // Without the measurement table none of the entries below are added, so the dialog
            // gets no measurement functions.
            if (!DataRepository.TabelleVorhanden(TwwMessreiheSchema.TABELLE)) return gaben;
            // Each entry is keyed by the name of the dialog member it fills and cast to that
            // member's delegate type; every closure captures the project id.
            gaben[nameof(ZapfprofilDialog.MessreihenGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() => MessreihenGaben(idProjekt));
            gaben[nameof(ZapfprofilDialog.Messreihen)] = (Func<TwwMessreihenstandDaten>)(() => MessreihenStand(idProjekt));
            // The comparison runs synchronously and is wrapped with Task.FromResult; the token
            // reaches Messvergleich, which checks it once, after summing the zones.
            gaben[nameof(ZapfprofilDialog.Messvergleich)] = (Func<ZapfprofilEingabeDaten, string, CancellationToken, Task<ZapfprofilMessvergleichDaten>>)(
                (e, reihe, ct) => Task.FromResult(Messvergleich(idProjekt, e, reihe, ct)));
            // Calibration needs only the project and the series name; the input and the zone index
            // passed by the dialog are not used.
            gaben[nameof(ZapfprofilDialog.Messkalibrierung)] = (Func<ZapfprofilEingabeDaten, string, int, CancellationToken, Task<ZapfprofilMesskalibrierungDaten>>)(
                (e, reihe, index, _) => Task.FromResult(Messkalibrierung(idProjekt, reihe)));
            // Proposal and acceptance both receive the zone index, which selects the zone in the
            // input's zone list.
            gaben[nameof(ZapfprofilDialog.Kalibriervorschlag)] = (Func<ZapfprofilEingabeDaten, string, int, ZapfprofilVorschlagDaten>)(
                (e, reihe, index) => Kalibriervorschlag(idProjekt, e, reihe, index));
            gaben[nameof(ZapfprofilDialog.VorschlagUebernehmen)] = (Func<ZapfprofilEingabeDaten, string, int, ZapfprofilVorschlagErgebnisDaten>)(
                (e, reihe, index) => KalibriervorschlagUebernehmen(idProjekt, e, reihe, index));
            // The dictionary passed in is extended in place and returned.
            return gaben;
        }

        /// <summary>Die Gaben der Messreihen-Wartung eines Projekts.</summary>
        private static IReadOnlyDictionary<string, object> MessreihenGaben(int idProjekt) => new Dictionary<string, object>
        {
            [nameof(TwwMessreihenDialog.Stand)] = (Func<TwwMessreihenstandDaten>)(() => MessreihenStand(idProjekt)),
            [nameof(TwwMessreihenDialog.DateiWaehlen)] = (Func<string, Task<string?>>)(async filter => await Dienste.Datei.Oeffnen(R.ZPGM_TITEL, filter, Dienste.Einstellungen.Lies(nameof(Einstellungensatz.ZapfImportordner)))),
            [nameof(TwwMessreihenDialog.Pruefen)] = (Func<string, TwwMessreiheneingabeDaten, CancellationToken, Task<TwwMessreihenpruefungDaten>>)(
                (pfad, e, _) => Task.FromResult(MessreihePruefen(idProjekt, pfad, e))),
            [nameof(TwwMessreihenDialog.Einspielen)] = (Func<string, TwwMessreiheneingabeDaten, TwwMessreihenergebnisDaten>)((pfad, e) => MessreiheEinspielen(idProjekt, pfad, e)),
            [nameof(TwwMessreihenDialog.Loeschen)] = (Func<string, TwwMessreihenergebnisDaten>)(name => MessreiheLoeschen(idProjekt, name)),
            [nameof(TwwMessreihenDialog.Formatwege)] = GanglinienFormatwege.Kern(),
            [nameof(TwwMessreihenDialog.Messformat)] = (Func<TwwMessreiheneingabeDaten, GanglinienImportFormat>)Messformat,
        };

        // ---- Lesen und Ablegen ------------------------------------------

        /// <summary>Die Optionen des Lesers aus der Eingabe: Größe 1 Energie, 2 Volumen, 3 Leistung, sonst aus dem Kopf.</summary>
        private static Messreihenoptionen Messoptionen(TwwMessreiheneingabeDaten e) => new()
        {
            Bezeichnung = e.Bezeichnung ?? "",
            Quelle = e.Quelle ?? "",
            Groesse = e.GroesseId switch { 1 or 3 => ZapfMessgroesse.Energie, 2 => ZapfMessgroesse.Volumen, _ => null },
            LueckenanteilHoechstens = e.LueckenschwelleAnteil ?? new Messreihenoptionen().LueckenanteilHoechstens,
        };

        /// <summary>
        /// The first flag is whether time-stamp choice 0 was picked, the second whether size choice
        /// 3 was picked; Messoptionen reads choice 3 as energy.
        /// </summary>
        private static TwwMessreihenimportBericht MessreiheLesen(string pfad, TwwMessreiheneingabeDaten e) =>
            TwwMessreihenleser.Lesen(pfad, Messoptionen(e), e.ZeitstempelId == 0, e.GroesseId == 3);

        /// <summary>Das Format der Datei für Erkennung und Tagesbild: die Datei so gelesen, wie die Eingabe sagt.</summary>
        private static GanglinienImportFormat Messformat(TwwMessreiheneingabeDaten e) =>
            GanglinienImportFormat.TwwMessreihe(Messoptionen(e).Groesse, pfad =>
            {
                // Recognition reads the whole file with the current input, so the day picture
                // shows what an import would store.
                TwwMessreihenimportBericht b = MessreiheLesen(pfad, e);
                // A failed read becomes a rejected file picture carrying the reader's abort text
                // instead of an exception.
                return b.Ok ? GanglinienTagesbild.AusMessreihe(b.Reihe) : GanglinienDateibild.Abgelehnt(b.Abbruch.Klartext);
            });

        /// <summary>
        /// Any size other than volume is labelled as energy.
        /// </summary>
        private static string Groessentext(ZapfMessgroesse g) => g == ZapfMessgroesse.Volumen ? R.ZPGM_GROESSE_VOLUMEN : R.ZPGM_GROESSE_ENERGIE;

        /// <summary>
        /// The period runs from the start to the time of the last step, both as short dates in the
        /// current culture.
        /// </summary>
        private static string Zeitraumtext(Messreihe m) =>
            m.Beginn.ToString("d", CultureInfo.CurrentCulture) + " – " + m.Zeitpunkt(m.Schritte - 1).ToString("d", CultureInfo.CurrentCulture);

        /// <summary>Der Stand der Reihen des Projekts in der Folge ihrer Bezeichnung.</summary>
        private static TwwMessreihenstandDaten MessreihenStand(int idProjekt)
        {
            // The default gap limit comes from fresh reader options, so the dialog shows the same
            // limit Messoptionen applies when the input leaves it empty.
            var stand = new TwwMessreihenstandDaten { LueckenschwelleVorgabe = new Messreihenoptionen().LueckenanteilHoechstens };
            // Rows come ordered by name, which sets the order of the dialog's list.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"Bezeichnung\", \"Quelle\", \"DatumImport\" FROM \"" + TwwMessreiheSchema.TABELLE
                         + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"Bezeichnung\"", new DbParam("?", idProjekt)).Rows)
            {
                // Each series is loaded again by name for its size, resolution, length and zero
                // count; a row that cannot be loaded is skipped.
                Messreihe? m = MessreiheLaden(idProjekt, Text(r[0]));
                if (m == null) continue;
                // Nulllaeufe counts the steps whose value is exactly zero.
                stand.Reihen.Add(new TwwMessreiheDaten
                {
                    Bezeichnung = m.Bezeichnung, Groesse = Groessentext(m.Groesse), AufloesungMin = m.AufloesungMin,
                    Beginn = m.Beginn.ToString("g", CultureInfo.CurrentCulture), Tage = m.Tage, Quelle = Text(r[1]),
                    DatumImport = Text(r[2]), Nulllaeufe = m.MengeJeSchritt.Count(w => w == 0),
                });
            }
            return stand;
        }

        /// <summary>Eine Reihe des Projekts; null, wenn es sie nicht gibt.</summary>
        private static Messreihe? MessreiheLaden(int idProjekt, string bezeichnung)
        {
            // Project and name together identify one series; a null name is searched as empty
            // text.
            DataTable t = DataRepository.GetDataTable("SELECT \"Groesse\", \"AufloesungMin\", \"Beginn\", \"Werte\" FROM \"" + TwwMessreiheSchema.TABELLE
                + "\" WHERE \"ID_Projekt\" = ? AND \"Bezeichnung\" = ?", new DbParam("?", idProjekt), new DbParam("?", bezeichnung ?? ""));
            // No match gives null, which each caller turns into its own abort message.
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            // Decodes what MessreiheEinspielen writes: the size text VOLUMEN means volume and any
            // other text energy, the start uses the invariant pattern yyyy-MM-dd HH:mm, and the
            // values are invariant numbers split at semicolons with empty pieces dropped.
            return new Messreihe
            {
                Bezeichnung = bezeichnung!,
                Groesse = Text(r[0]) == "VOLUMEN" ? ZapfMessgroesse.Volumen : ZapfMessgroesse.Energie,
                AufloesungMin = Ganz(r[1]),
                Beginn = DateTime.ParseExact(Text(r[2]), "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
                MengeJeSchritt = Text(r[3]).Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(w => double.Parse(w, CultureInfo.InvariantCulture)).ToArray(),
            };
        }

        /// <summary>
        /// True when at least one row of the project has this name; used to announce that an import
        /// replaces a series.
        /// </summary>
        private static bool MessreiheVorhanden(int idProjekt, string bezeichnung) =>
            Convert.ToInt32(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + TwwMessreiheSchema.TABELLE
                + "\" WHERE \"ID_Projekt\" = ? AND \"Bezeichnung\" = ?", new DbParam("?", idProjekt), new DbParam("?", bezeichnung)), CultureInfo.InvariantCulture) > 0;

        /// <summary>Der Bericht vor dem Einspielen: Größe, Auflösung, Beginn, Tage, Nullläufe und Summe.</summary>
        private static TwwMessreihenpruefungDaten MessreihePruefen(int idProjekt, string pfad, TwwMessreiheneingabeDaten e)
        {
            // The file is read exactly as for the import, so the check reports what Einspielen
            // would store.
            TwwMessreihenimportBericht b = MessreiheLesen(pfad, e);
            // On a failed read only the abort text is returned, without figures.
            if (!b.Ok) return new TwwMessreihenpruefungDaten { Abgebrochen = true, Abbruch = b.Abbruch.Klartext };
            Messreihe m = b.Reihe;
            var ci = CultureInfo.CurrentCulture;
            var t = new TwwMessreihenTexte();
            // The summary line gives days and start date; the table adds size, resolution, zero
            // steps and the sum in the unit of the series' size.
            var p = new TwwMessreihenpruefungDaten
            {
                Zusammenfassung = string.Format(ci, R.IMPORT_PROBE_TAGE, m.Tage.ToString("N1", ci), m.Beginn.ToString("d", ci)),
                Bezeichnung = m.Bezeichnung,
                ErsetztVorhandene = MessreiheVorhanden(idProjekt, m.Bezeichnung),
                Angaben =
                {
                    (t.SpalteGroesse, Groessentext(m.Groesse)),
                    (t.SpalteAufloesung, m.AufloesungMin.ToString("N0", ci) + " min"),
                    (t.SpalteBeginn, m.Beginn.ToString("g", ci)),
                    (t.SpalteTage, m.Tage.ToString("N1", ci)),
                    (t.SpalteNulllaeufe, m.MengeJeSchritt.Count(w => w == 0).ToString("N0", ci)),
                    ("Σ", m.MengeJeSchritt.Sum().ToString("N1", ci) + " " + GanglinienTagesbild.Einheit(m.Groesse)),
                },
            };
            // The reader's notes are passed on as plain text.
            p.Hinweise.AddRange(b.Hinweise.Select(h => h.Klartext));
            return p;
        }

        /// <summary>Liest die Datei und legt die Reihe im Projekt ab; eine gleichnamige wird ersetzt.</summary>
        private static TwwMessreihenergebnisDaten MessreiheEinspielen(int idProjekt, string pfad, TwwMessreiheneingabeDaten e)
        {
            // The file is read anew on import, so the stored series follows the file and input as
            // they are at this moment.
            TwwMessreihenimportBericht b = MessreiheLesen(pfad, e);
            // A failed read returns the message together with the current state and writes
            // nothing.
            if (!b.Ok)
                return new TwwMessreihenergebnisDaten { Meldung = ZapfSatz.Neu("MESSREIHENIMPORT_FEHLGESCHLAGEN", b.Abbruch).Klartext, Stand = MessreihenStand(idProjekt) };
            Messreihe m = b.Reihe;
            // Whether a series is replaced must be decided before the delete below; afterwards the
            // check could no longer find it.
            bool ersetzt = MessreiheVorhanden(idProjekt, m.Bezeichnung);
            // Delete and insert run in one transaction and take effect together at Commit.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                // Removing the row with the same project and name first turns the insert into a
                // replacement; the name identifies a series within its project.
                v.Ausfuehren("DELETE FROM \"" + TwwMessreiheSchema.TABELLE + "\" WHERE \"ID_Projekt\" = ? AND \"Bezeichnung\" = ?",
                    new DbParam("?", idProjekt), new DbParam("?", m.Bezeichnung));
                // Size is stored as VOLUMEN or ENERGIE, the start in the invariant minute pattern
                // and the values in round-trip format, which is what MessreiheLaden parses. The
                // source is the trimmed input text or, when that is empty, the file name; the
                // import date is a current-culture short date kept for display only.
                v.Ausfuehren("INSERT INTO \"" + TwwMessreiheSchema.TABELLE + "\" (\"ID_Projekt\", \"Bezeichnung\", \"Groesse\", \"AufloesungMin\", \"Beginn\", "
                    + "\"Quelle\", \"DatumImport\", \"Werte\") VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", m.Bezeichnung), new DbParam("?", m.IstVolumen ? "VOLUMEN" : "ENERGIE"),
                    new DbParam("?", m.AufloesungMin), new DbParam("?", m.Beginn.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)),
                    new DbParam("?", (e.Quelle ?? "").Trim().Length > 0 ? e.Quelle!.Trim() : System.IO.Path.GetFileName(pfad)),
                    new DbParam("?", DateTime.Today.ToString("d", CultureInfo.CurrentCulture)),
                    new DbParam("?", string.Join(";", m.MengeJeSchritt.Select(w => w.ToString("R", CultureInfo.InvariantCulture)))));
                v.Commit();
            }
            // A note about the replacement is appended to the reader's notes.
            var hinweise = b.Hinweise.Select(h => h.Klartext).ToList();
            if (ersetzt) hinweise.Add(ZapfSatz.Neu("MESSREIHENIMPORT_ERSETZT", m.Bezeichnung).Klartext);
            // The result carries the refreshed state, so the dialog's list already contains the
            // new series.
            return new TwwMessreihenergebnisDaten
            {
                Ok = true, Bezeichnung = m.Bezeichnung, Hinweise = hinweise, Stand = MessreihenStand(idProjekt),
                Meldung = string.Format(CultureInfo.CurrentCulture, R.IMPORT_PROBE_TAGE, m.Tage.ToString("N1", CultureInfo.CurrentCulture),
                    m.Beginn.ToString("d", CultureInfo.CurrentCulture)),
            };
        }

        private static TwwMessreihenergebnisDaten MessreiheLoeschen(int idProjekt, string bezeichnung)
        {
            // A null name is deleted as empty text; the number of removed rows decides success.
            int weg = DataRepository.ExecuteNonQuery("DELETE FROM \"" + TwwMessreiheSchema.TABELLE + "\" WHERE \"ID_Projekt\" = ? AND \"Bezeichnung\" = ?",
                new DbParam("?", idProjekt), new DbParam("?", bezeichnung ?? ""));
            // When nothing was removed, the message is the same one a comparison gives when it
            // finds no series.
            return new TwwMessreihenergebnisDaten
            {
                Ok = weg > 0, Bezeichnung = bezeichnung ?? "", Stand = MessreihenStand(idProjekt),
                Meldung = weg > 0 ? bezeichnung ?? "" : ZapfSatz.Neu("MESSVERGLEICH_OHNE_MESSREIHE").Klartext,
            };
        }

        // ---- Vergleich ---------------------------------------------------

        /// <summary>Die Stunde des Jahres (ohne 29. Februar) eines Zeitpunkts, wie die Stundenreihe der Zonen zählt.</summary>
        private static int Jahresstunde(DateTime t)
        {
            // The year 2001 has no 29 February, so the day of the year counts like the 8760-hour
            // zone series; 1 March 10:00 gives day 60 and hour 59 · 24 + 10 = 1426. A 29 February
            // date would throw here, which is why Messstunden drops it first.
            int tag = new DateTime(2001, t.Month, t.Day).DayOfYear;
            return (tag - 1) * 24 + t.Hour;
        }

        /// <summary>Das Perzentil <paramref name="p"/> (0…1) einer sortierten Liste, linear zwischen den Nachbarn.</summary>
        private static double Perzentil(IReadOnlyList<double> sortiert, double p)
        {
            // With 10 sorted values and p = 0.1 the position is 0.9, so the result is the first
            // value plus 0.9 of the step to the second.
            double lage = p * (sortiert.Count - 1);
            int unten = (int)Math.Floor(lage);
            // At p = 1 the upper neighbour is clamped to the last index, giving the maximum. The
            // list must not be empty; Messvergleich calls this only with at least
            // BAND_MINDEST_TAGE values.
            int oben = Math.Min(unten + 1, sortiert.Count - 1);
            return sortiert[unten] + (lage - unten) * (sortiert[oben] - sortiert[unten]);
        }

        /// <summary>Die gemessenen Mengen je Stunde des Jahres; der 29. Februar fällt heraus.</summary>
        private static SortedDictionary<int, double> Messstunden(Messreihe m, out bool schalttag)
        {
            schalttag = false;
            var stunden = new SortedDictionary<int, double>();
            for (int i = 0; i < m.Schritte; i++)
            {
                DateTime t = m.Zeitpunkt(i);
                // 29 February has no hour in the zone series; its steps are dropped and the caller
                // learns of it through the out flag.
                if (t.Month == 2 && t.Day == 29) { schalttag = true; continue; }
                int h = Jahresstunde(t);
                // Steps falling into the same hour add up, so a 15-minute series becomes hourly
                // sums; steps at the same calendar hour in different years add up as well.
                stunden[h] = (stunden.TryGetValue(h, out double w) ? w : 0) + m.MengeJeSchritt[i];
            }
            return stunden;
        }

        /// <summary>
        /// Vergleicht die Reihe mit der Stundenreihe der Zonen der Eingabe in den gemessenen Stunden:
        /// Energie (gerechnet / gemessen), Spitze (größte Stunde gerechnet / gemessen), die mittlere
        /// gerechnete Tagesspitze im Band der gemessenen Tagesspitzen, der Tagesgang (Formmaß) und der
        /// Monat mit der größten Abweichung. Nur Energiereihen; Spitze, Band und Form nur mit
        /// höchstens stündlicher Auflösung.
        /// </summary>
        private static ZapfprofilMessvergleichDaten Messvergleich(int idProjekt, ZapfprofilEingabeDaten e, string reihe, CancellationToken ct)
        {
            // Aborts are returned as data carrying a message rather than thrown, so the dialog can
            // show them.
            Messreihe? m = MessreiheLaden(idProjekt, reihe);
            if (m == null) return new ZapfprofilMessvergleichDaten { Reihe = reihe, Abbruch = ZapfSatz.Neu("MESSVERGLEICH_OHNE_MESSREIHE").Klartext };
            // A volume series cannot be set against the kWh results of the zones.
            if (m.IstVolumen) return new ZapfprofilMessvergleichDaten { Reihe = reihe, Abbruch = ZapfSatz.Neu("MESSVERGLEICH_OHNE_EINHEITEN").Klartext };
            // Summed hourly demand of all zones over a year without leap day.
            var rechnung = new double[8760];
            int zonen = 0;
            foreach (ZapfprofilZoneDaten z in e.Zonen)
            {
                // A zone without a reference quantity, or for which TwwZonenbedarf returns no
                // series, does not count; the weekday of 1 January comes from the project's
                // raster.
                double[]? werte = z.Bezugsmenge is double menge ? TwwZonenbedarf.Zonenreihe(z.IdNutzungsart, menge, (int)z.Niveau, Konditionierungdatenweg.Raster(idProjekt).W0) : null;
                if (werte == null) continue;
                zonen++;
                for (int h = 0; h < rechnung.Length; h++) rechnung[h] += werte[h];
            }
            // With no contributing zone there is nothing to compare, so it stops with a message.
            if (zonen == 0) return new ZapfprofilMessvergleichDaten { Reihe = reihe, Abbruch = ZapfSatz.Neu("MESSVERGLEICH_RECHNUNG_OHNE_MENGE").Klartext };
            // The only cancellation point: after the zone sums and before the measured side is
            // evaluated.
            ct.ThrowIfCancellationRequested();

            SortedDictionary<int, double> gemessen = Messstunden(m, out bool schalttag);
            // The computed sum covers only the measured hours, so a series of a few weeks is
            // compared against the same weeks.
            double summeM = gemessen.Values.Sum(), summeR = gemessen.Keys.Sum(h => rechnung[h]);
            var hinweise = new List<ZapfprofilWarnDaten>();
            // The leap-day note names the start year of the series.
            if (schalttag) hinweise.Add(new ZapfprofilWarnDaten { Kennung = "SCHALTTAG", Stufe = ZapfprofilWarnstufe.Hinweis, Text = ZapfSatz.Neu("MESSVERGLEICH_SCHALTTAG", m.Beginn.Year).Klartext });

            // Monate: die größte Abweichung (gerechnet − gemessen) / gemessen.
            double? monatAbw = null;
            int monat = 0;
            // Hours are mapped back to months through the same non-leap year; hour 1426, for
            // example, falls on 1 March.
            foreach (var g in gemessen.GroupBy(s => new DateTime(2001, 1, 1).AddHours(s.Key).Month))
            {
                double mm = g.Sum(s => s.Value), mr = g.Sum(s => rechnung[s.Key]);
                // Months without a positive measured amount are skipped; the negated comparison
                // also skips NaN.
                if (!(mm > 0)) continue;
                double abw = (mr - mm) / mm;
                // The month with the largest absolute relative deviation wins, keeping its sign;
                // on a tie the earlier month stays. For example, 120 kWh computed against 100
                // measured gives +0.2.
                if (monatAbw == null || Math.Abs(abw) > Math.Abs(monatAbw.Value)) { monatAbw = abw; monat = g.Key; }
            }

            // Peak, band and shape need values at least hourly; a coarser series puts each whole
            // step into a single hour, so its hourly peaks would not be comparable.
            bool stuendlich = m.AufloesungMin <= 60;
            // A full day is a day of the year with all 24 hours measured; partial days are left
            // out of band and shape.
            var volleTage = gemessen.Keys.GroupBy(h => h / 24).Where(g => g.Count() == 24).Select(g => g.Key).ToList();
            double? spitze = null, bandU = null, bandO = null, form = null;
            var lage = ZapfprofilSpitzenlage.NichtBewertbar;
            if (stuendlich)
            {
                double maxM = gemessen.Values.Max(), maxR = gemessen.Keys.Max(h => rechnung[h]);
                // Largest computed hour over largest measured hour, both taken over the measured
                // hours; 12 kW against 10 kW gives 1.2.
                spitze = maxM > 0 ? maxR / maxM : null;
                if (volleTage.Count >= BAND_MINDEST_TAGE)
                {
                    // The measured daily peaks are sorted because Perzentil expects sorted input.
                    var spitzenM = volleTage.Select(d => Enumerable.Range(0, 24).Max(h => gemessen[d * 24 + h])).OrderBy(w => w).ToList();
                    // The computed side is the mean of the daily peaks over the same full days.
                    double mittelR = volleTage.Average(d => Enumerable.Range(0, 24).Max(h => rechnung[d * 24 + h]));
                    bandU = Perzentil(spitzenM, BAND_UNTEN);
                    bandO = Perzentil(spitzenM, BAND_OBEN);
                    // The mean computed peak lies below the lower percentile, above the upper one,
                    // or between the two percentiles of the measured daily peaks.
                    lage = mittelR < bandU ? ZapfprofilSpitzenlage.Unterhalb : mittelR > bandO ? ZapfprofilSpitzenlage.Oberhalb : ZapfprofilSpitzenlage.ImBand;
                }
                else
                {
                    // With fewer full days than the minimum, the position stays not assessable and
                    // a note says so.
                    hinweise.Add(new ZapfprofilWarnDaten { Kennung = "BAND", Stufe = ZapfprofilWarnstufe.Hinweis, Text = ZapfSatz.Neu("MESSVERGLEICH_BAND_NICHT_BEWERTBAR", BAND_MINDEST_TAGE).Klartext });
                }
                if (volleTage.Count > 0)
                {
                    // Tagesgang: Anteile je Tagesstunde über die vollen Tage, halbe Summe der Abweichungen.
                    double[] anteilM = Enumerable.Range(0, 24).Select(h => volleTage.Sum(d => gemessen[d * 24 + h])).ToArray();
                    double[] anteilR = Enumerable.Range(0, 24).Select(h => volleTage.Sum(d => rechnung[d * 24 + h])).ToArray();
                    double sm = anteilM.Sum(), sr = anteilR.Sum();
                    // Half the sum of the share differences runs from 0 for identical shapes to 1
                    // for disjoint ones. If all measured use falls in one hour and the computed
                    // use is spread evenly, the result is 0.5 · (23/24 + 23 · 1/24) ≈ 0.96.
                    if (sm > 0 && sr > 0) form = 0.5 * Enumerable.Range(0, 24).Sum(h => Math.Abs(anteilM[h] / sm - anteilR[h] / sr));
                }
            }
            else
            {
                // Without hourly values only the energy and month figures are returned.
                hinweise.Add(new ZapfprofilWarnDaten { Kennung = "STUNDEN", Stufe = ZapfprofilWarnstufe.Hinweis, Text = ZapfSatz.Neu("MESSVERGLEICH_OHNE_STUNDENWERTE").Klartext });
            }
            // The shape counts as matched only when it was computed and lies at or below
            // FORMSCHWELLE.
            bool imRahmen = form is double f && f <= FORMSCHWELLE;
            // The spread percentiles are reported, but Stochastisch is false and EnsembleZonen
            // holds the count of contributing zones; both day counts of the shape comparison use
            // the same full days.
            return new ZapfprofilMessvergleichDaten
            {
                Reihe = reihe,
                Stochastisch = false,
                EnergieVerhaeltnis = summeM > 0 ? summeR / summeM : null,
                EnergieAbweichung = summeM > 0 ? summeR / summeM - 1 : null,
                Spitzenverhaeltnis = spitze,
                Lage = lage,
                PerzentilUnten = BAND_UNTEN, PerzentilOben = BAND_OBEN,
                BandUnten = bandU, BandOben = bandO,
                BandEinheiten = volleTage.Count, BandMindestEinheiten = BAND_MINDEST_TAGE,
                Dauerlinienwerte = stuendlich ? gemessen.Count : 0,
                StreuungPerzentilUnten = STREUUNG_UNTEN, StreuungPerzentilOben = STREUUNG_OBEN,
                EnsembleZonen = zonen,
                Formmass = form, Formschwelle = FORMSCHWELLE, FormImRahmen = imRahmen,
                Formabgleich = form == null ? null : new ZapfprofilFormabgleichDaten { TageGemessen = volleTage.Count, TageGerechnet = volleTage.Count, ImRahmen = imRahmen },
                MonateGroessteAbweichung = monatAbw, MonateGroessterMonat = monat,
                Hinweise = hinweise,
            };
        }

        // ---- Kalibrierung und Vorschlag -----------------------------------

        /// <summary>Die Menge der Reihe auf ein Jahr hochgerechnet (Summe · 365 / Tage).</summary>
        private static double Jahresmenge(Messreihe m) => m.MengeJeSchritt.Sum() * 365d / m.Tage;

        /// <summary>
        /// Der Jahresmesswert einer Zone aus der Reihe: ihre Menge auf ein Jahr hochgerechnet, in kWh/a
        /// oder m³/a, mit Quelle und Zeitraum; eine Reihe unter <see cref="KALIBRIERUNG_MINDEST_TAGE"/> Tagen lehnt ab.
        /// </summary>
        private static ZapfprofilMesskalibrierungDaten Messkalibrierung(int idProjekt, string reihe)
        {
            // Calibration also accepts volume series and then reports cubic metres per year.
            Messreihe? m = MessreiheLaden(idProjekt, reihe);
            if (m == null) return new ZapfprofilMesskalibrierungDaten { Reihe = reihe, Abbruch = ZapfSatz.Neu("MESSKALIBRIERUNG_OHNE_MESSREIHE").Klartext };
            // Series shorter than KALIBRIERUNG_MINDEST_TAGE are rejected before any extrapolation.
            if (m.Tage < KALIBRIERUNG_MINDEST_TAGE)
                return new ZapfprofilMesskalibrierungDaten { Reihe = reihe, Abbruch = ZapfSatz.Neu("MESSKALIBRIERUNG_REIHE_ZU_KURZ", KALIBRIERUNG_MINDEST_TAGE).Klartext };
            // The stored source labels the value; an empty source falls back to the series name.
            object quelle = DataRepository.ExecuteScalar("SELECT \"Quelle\" FROM \"" + TwwMessreiheSchema.TABELLE + "\" WHERE \"ID_Projekt\" = ? AND \"Bezeichnung\" = ?",
                new DbParam("?", idProjekt), new DbParam("?", reihe));
            // Thirty days totalling 300 kWh give 300 · 365 / 30 = 3650 kWh/a.
            var k = new ZapfprofilMesskalibrierungDaten
            {
                Reihe = reihe,
                Wert = Jahresmenge(m),
                EinheitId = (int)(m.IstVolumen ? ZapfprofilMesswerteinheit.KubikmeterJeJahr : ZapfprofilMesswerteinheit.KwhJeJahr),
                Quelle = Text(quelle).Length > 0 ? Text(quelle) : reihe,
                Zeitraum = Zeitraumtext(m),
            };
            // Less than a year means the value is extrapolated, which the note states together
            // with the day count.
            if (m.Tage < 365)
                k.Hinweise.Add(new ZapfprofilWarnDaten { Kennung = "HOCHGERECHNET", Stufe = ZapfprofilWarnstufe.Hinweis,
                    Text = ZapfSatz.Neu("MESSKALIBRIERUNG_HOCHGERECHNET", m.Tage.ToString("N1", CultureInfo.CurrentCulture)).Klartext });
            return k;
        }

        /// <summary>
        /// Der Vorschlag einer Kopie der Nutzungsart der Zone, deren Bedarf je Einheit und Tag mit dem
        /// Verhältnis gemessene / gerechnete Jahresmenge der Zone skaliert ist (nur Energiereihen).
        /// </summary>
        private static ZapfprofilVorschlagDaten Kalibriervorschlag(int idProjekt, ZapfprofilEingabeDaten e, string reihe, int index) =>
            Kalibriervorschlag(idProjekt, e, reihe, index, out _);

        /// <summary>
        /// The out factor lets KalibriervorschlagUebernehmen use the exact ratio behind the
        /// proposal; it stays 1 on every rejection.
        /// </summary>
        private static ZapfprofilVorschlagDaten Kalibriervorschlag(int idProjekt, ZapfprofilEingabeDaten e, string reihe, int index, out double faktor)
        {
            faktor = 1;
            // Each rejection carries its reason and the zone index, so the dialog can place it at
            // the zone.
            ZapfprofilVorschlagDaten Ohne(ZapfSatz grund) => new()
            {
                Reihe = reihe, Hinweise = { new ZapfprofilWarnDaten { Kennung = grund.Schluessel, Text = grund.Klartext, Position = index } },
            };
            Messreihe? m = MessreiheLaden(idProjekt, reihe);
            if (m == null) return Ohne(ZapfSatz.Neu("MESSKALIBRIERUNG_OHNE_MESSREIHE"));
            if (m.IstVolumen) return Ohne(ZapfSatz.Neu("MESSVERGLEICH_OHNE_EINHEITEN"));
            if (m.Tage < KALIBRIERUNG_MINDEST_TAGE) return Ohne(ZapfSatz.Neu("MESSKALIBRIERUNG_REIHE_ZU_KURZ", KALIBRIERUNG_MINDEST_TAGE));
            // An index outside the zone list counts as no zone.
            ZapfprofilZoneDaten? z = index >= 0 && index < e.Zonen.Count ? e.Zonen[index] : null;
            // Computed annual energy of this zone alone, from the same zone series the comparison
            // uses; a missing quantity or series gives 0.
            double gerechnet = z?.Bezugsmenge is double menge ? TwwZonenbedarf.Zonenreihe(z.IdNutzungsart, menge, (int)z.Niveau, Konditionierungdatenweg.Raster(idProjekt).W0)?.Sum() ?? 0 : 0;
            // A zone without positive computed energy yields no factor and is rejected.
            if (z == null || !(gerechnet > 0)) return Ohne(ZapfSatz.Neu("MESSKALIBRIERUNG_OHNE_BEZUGSMENGE"));
            // The demand column is chosen by the zone's level; level 2, for example, reads
            // Bedarf_2.
            DataTable t = DataRepository.GetDataTable("SELECT \"Bezeichner\", \"Bedarf_" + ((int)z.Niveau).ToString(CultureInfo.InvariantCulture)
                + "\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = ?", new DbParam("?", z.IdNutzungsart));
            // 3650 kWh/a measured against 2920 kWh/a computed gives × 1.25.
            faktor = Jahresmenge(m) / gerechnet;
            double alt = Convert.ToDouble(t.Rows[0][1], CultureInfo.InvariantCulture);
            var ci = CultureInfo.CurrentCulture;
            return new ZapfprofilVorschlagDaten
            {
                Reihe = reihe, Ok = true, Kopie = Text(t.Rows[0][0]) + " (" + reihe + ")",
                Hinweise =
                {
                    new ZapfprofilWarnDaten
                    {
                        // The note shows the ratio and the daily demand per unit before and after,
                        // for example 2.000 → 2.500 kWh/d at × 1.25.
                        Kennung = "FAKTOR", Stufe = ZapfprofilWarnstufe.Hinweis, Position = index,
                        Text = Jahresmenge(m).ToString("N0", ci) + " / " + gerechnet.ToString("N0", ci) + " kWh/a = × " + faktor.ToString("N3", ci)
                            + " · " + alt.ToString("N3", ci) + " → " + (alt * Jahresmenge(m) / gerechnet).ToString("N3", ci) + " kWh/d",
                    },
                },
            };
        }

        /// <summary>
        /// Legt die vorgeschlagene Kopie der Nutzungsart an: alle Spalten wie das Original, Bezeichner der
        /// Vorschlag, eigene Konstruktion und nicht gesperrt, Bedarf (auch Min/Max) je Niveau mal Faktor.
        /// Der Dialog setzt die neue Nutzungsart in die Zone.
        /// </summary>
        private static ZapfprofilVorschlagErgebnisDaten KalibriervorschlagUebernehmen(int idProjekt, ZapfprofilEingabeDaten e, string reihe, int index)
        {
            // The proposal is computed again together with its factor, so the copy uses the
            // figures valid at this moment.
            ZapfprofilVorschlagDaten v = Kalibriervorschlag(idProjekt, e, reihe, index, out double faktor);
            // A rejected proposal returns its reasons joined into one abort text and writes
            // nothing.
            if (!v.Ok) return new ZapfprofilVorschlagErgebnisDaten { Abbruch = string.Join(" ", v.Hinweise.Select(h => h.Text)) };
            const string TABELLE = "Tab_TwwNutzungsart_STAMM";
            // Column names come from an empty result of the table, so the copy follows the table's
            // current columns; ID is left to the database.
            var spalten = DataRepository.GetDataTable("SELECT * FROM \"" + TABELLE + "\" LIMIT 0").Columns.Cast<DataColumn>()
                .Select(c => c.ColumnName).Where(c => c != "ID").ToList();
            var werte = new List<DbParam>();
            // Builds one SELECT expression per column: the new name as a parameter, a fixed
            // origin, an unlocked flag, each Bedarf_ column times the factor, and every other
            // column copied unchanged. Parameters are positional, so they are added in column
            // order; ToList runs this before the ID parameter is appended, which keeps the WHERE
            // parameter last.
            var ausdruecke = spalten.Select(c =>
            {
                if (c == "Bezeichner") { werte.Add(new DbParam("?", v.Kopie)); return "?"; }
                if (c == "Herkunftsart") return "'EIGENKONSTRUKTION'";
                if (c == "ReadOnly") return "0";
                // The prefix match scales every column whose name starts with Bedarf_.
                if (c.StartsWith("Bedarf_", StringComparison.Ordinal)) { werte.Add(new DbParam("?", faktor)); return "\"" + c + "\" * ?"; }
                return "\"" + c + "\"";
            }).ToList();
            // The source row is the zone's current usage type; the proposal has already checked
            // the index.
            werte.Add(new DbParam("?", e.Zonen[index].IdNutzungsart));
            int id;
            using (DbVorgang vg = DataRepository.Vorgang())
            {
                // INSERT … SELECT copies the source row in a single statement inside the
                // transaction.
                vg.Ausfuehren("INSERT INTO \"" + TABELLE + "\" (" + string.Join(", ", spalten.Select(c => "\"" + c + "\"")) + ") SELECT "
                    + string.Join(", ", ausdruecke) + " FROM \"" + TABELLE + "\" WHERE \"ID\" = ?", werte.ToArray());
                // The new id is taken as the largest ID, read within the same transaction before
                // Commit.
                id = Ganz(vg.Lese("SELECT MAX(\"ID\") FROM \"" + TABELLE + "\"").Rows[0][0]);
                vg.Commit();
            }
            // The dialog sets this id as the zone's usage type; the proposal's notes are passed
            // along.
            return new ZapfprofilVorschlagErgebnisDaten { IdNutzungsart = id, Meldung = v.Kopie, Hinweise = v.Hinweise };
        }
    }
}
