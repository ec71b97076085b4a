/*
 * Reads and writes the per-installation storage settings rows. It turns them into operating
 * options for the fleet engine and builds the storage tab of the results page from the hourly
 * series of a stored run. SpeicherGabenEinsetzen wires the page's callbacks to the writers, the
 * comparison and the CSV exports; these closures share one captured comparison result, so setting
 * the active installation also updates the table already on screen. Loading the tab picks the
 * variant through SpeicherVarianten and GewaehlteVariante, then recomputes a one-year reference
 * without storage and the variant through LaufJahr, VariantenStudie and
 * FlottenWirtschaftlichkeit.Rechnen. The comparison repeats that study once per installation, and
 * the project fleet is read from its newest stored JSON configuration and studied over the same
 * year.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using EPOS.UI.Seiten.Simulation;
using SpeicherEngine;
using R = WindowsFormsApplication1.MyResource.Resource;
using Vergleichszeile = EPOS.UI.Seiten.Simulation.Vergleichszeile;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Stromspeicher-Reiter der Ergebnisseite: die Einstellungen je Stromspeicheranlage
    /// (<see cref="StromspeicherVarianteModel"/> in <c>Tab_StromspeicherVariante</c>, Schritt 364) als
    /// Parameterblock mit ihrem Schreibweg, Kopf, Kennwerte, Kennzahlen und Ampel des Laufs, der
    /// Vergleich der Stromspeicheranlagen des Projekts mit seiner CSV, das Setzen der aktiven Anlage
    /// und die Projektflotte der Stromspeicherauslegung. Die Wirtschaftlichkeit rechnet die
    /// Flottenstudie des Kerns (<see cref="FlottenWirtschaftlichkeit"/>) über die Stundenreihen des
    /// letzten Laufs (Strombedarf, PV, BHKW) zum Arbeitspreis des Stromträgers.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Werte der Auswahlfelder einer Variante (Wert der Datenbank, Anzeigetext).</summary>
        private static readonly Steuerwahl[] BETRIEBSARTEN =
        {
            new("Grünstrom", R.SP_BETRIEBSART_ANZEIGE_GRUENSTROM) { Nummer = 0 },
            new("Graustrom", R.SP_BETRIEBSART_ANZEIGE_GRAUSTROM) { Nummer = 1 },
        };

        /// <summary>
        /// Each entry holds the stored value first and the display text second. The stored string
        /// is what SpeicherfeldSchreiben matches ordinally and what VariantenOptionen and the
        /// result header switch on, so changing a stored value changes which branch those methods
        /// take.
        /// </summary>
        private static readonly Steuerwahl[] BERECHNUNGSARTEN =
        {
            new("Dauernutzung", R.SP_BERECHNUNG_ANZEIGE_DAUERNUTZUNG) { Nummer = 0 },
            new("Peak-Shaving", R.SP_BERECHNUNG_ANZEIGE_PEAKSHAVING) { Nummer = 1 },
            new("Arbitrage", R.SP_BERECHNUNG_ANZEIGE_ARBITRAGE) { Nummer = 2 },
        };

        /// <summary>
        /// Only "Ganglinie" is tested by name (in Preisreihen and Bezugspreise). Every other source
        /// value, "Fixpreis" included, leads to the flat carrier price.
        /// </summary>
        private static readonly Steuerwahl[] PREISQUELLEN =
        {
            new("Fixpreis", "Fixpreis") { Nummer = 0 },
            new("Ganglinie", "Ganglinie") { Nummer = 1 },
        };

        /// <summary>Die Felder des Parameterblocks: Spalte der Variante, Art (Z Zahl, S Schalter, W Wahl); Leistung und Kapazität schreiben den Speicher.</summary>
        private static readonly Dictionary<string, (string Spalte, char Art)> SPEICHERFELD = new()
        {
            ["SOC_MIN"] = ("SoC_Min_Prozent", 'Z'), ["SOC_MAX"] = ("SoC_Max_Prozent", 'Z'), ["LADESCHWELLE"] = ("Ladeschwellwert", 'Z'),
            ["PEAKZIEL"] = ("PeakZiel_kW", 'Z'), ["KAPITALZINS"] = ("Kapitalzins", 'Z'), ["NUTZUNGSDAUER"] = ("Nutzungsdauer", 'Z'),
            ["LEISTUNGSPREIS"] = ("Leistungspreis", 'Z'), ["NETZLADEAUFSCHLAG"] = ("A_Netzlade", 'Z'), ["PREISREIHE"] = ("ID_Preisreihe", 'Z'),
            ["PEAKZIEL_ADAPTIV"] = ("PeakZiel_Adaptiv", 'S'), ["KOMPATIBILITAET"] = ("Kompatibilitaetsmodus", 'S'), ["LADEN_PV"] = ("PV_Zulaessig", 'S'),
            ["LADEN_BHKW"] = ("BHKW_Ueberschuss_Zulaessig", 'S'), ["NETZENTLADUNG"] = ("Netzentladung", 'S'), ["AUFSCHLAG"] = ("Aufschlag_Anwenden", 'S'),
            ["BETRIEBSART"] = ("Betriebsart", 'W'), ["BERECHNUNGSART"] = ("Berechnungsart", 'W'), ["PREISQUELLE"] = ("Preisquelle", 'W'),
            ["KAPAZITAET"] = ("Energie", 'G'), ["LEISTUNG"] = ("Leistung", 'G'),
        };

        /// <summary>Setzt die Speicherwege der Ergebnisseite: Parameterfelder, Preisreihen, Vergleich, aktive Anlage und die CSV-Ausgaben.</summary>
        private static void SpeicherGabenEinsetzen(SimulationErgebnisDienste gaben, int idProjekt)
        {
            // This variable is shared by all the lambdas set below for this page. The comparison
            // callback stores its result here, and the active-installation and CSV callbacks read
            // it; it stays null until a comparison has finished.
            VergleichDaten letzter = null;
            gaben.SpeicherfeldSchreiben = (feld, wert) => SpeicherfeldSchreiben(idProjekt, feld, wert);
            gaben.SpeicherPreisreihen = quelle => Preisreihen(idProjekt, quelle, 0);
            // The comparison runs on the thread pool and the assignment to letzter happens inside
            // the task. A CSV export started before the task completes therefore still sees the
            // previous result or null.
            gaben.VergleichRechnen = melden => Task.Run(() => letzter = SpeicherVergleichRechnen(idProjekt, melden));
            gaben.VarianteAktivSetzen = anlage =>
            {
                // The database write comes first; the in-memory rows below are touched only when
                // it reports success.
                Rueckmeldung r = VarianteAktivSetzen(idProjekt, anlage);
                // Der offene Vergleich (die Seite hält dieselben Daten) und seine CSV zeigen die neue aktive Anlage.
                if (r.Erfolg && letzter != null)
                {
                    // Marks the row whose installation id equals the argument as active and clears
                    // the flag on every other row.
                    foreach (Vergleichszeile z in letzter.Zeilen) z.Aktiv = z.IdEnergieanlage == anlage;
                    letzter.HinweisKeineAktive = false;
                }
                return r;
            };
            // With no comparison yet, VergleichCsvSpeichern receives null and answers with the
            // empty-status message without opening a dialog.
            gaben.VergleichCsv = () => VergleichCsvSpeichern(letzter);
            gaben.OptimierungCsv = async csv =>
            {
                // An empty or null path means the dialog was cancelled, which is answered with the
                // silent response rather than an error.
                string pfad = await Dienste.Datei.Speichern(R.SIMERG_GRP_FLOTTE, CSV_FILTER, "Flotte.csv");
                if (string.IsNullOrEmpty(pfad)) return Rueckmeldung.Still;
                // A null CSV text is written as an empty file.
                return Schreiben(pfad, csv ?? "") ? new Rueckmeldung(true, pfad) : new Rueckmeldung(false, R.VAR_VGL_MSG_FEHLER);
            };
        }

        // ------------------------------------------------------------------ Varianten

        /// <summary>Die Variante einer Anlage; ohne Zeile (oder ohne Tabelle) die Vorgaben des Modells, eine leere Spalte ihre Vorgabe.</summary>
        internal static StromspeicherVarianteModel VarianteLesen(int idAnlage)
        {
            // Starts from the model's presets with only the installation id set, so each early
            // return below still yields a usable variant whose ID keeps its preset value.
            var v = new StromspeicherVarianteModel { ID_Energieanlage = idAnlage };
            if (!DataRepository.TabelleVorhanden(StromspeicherVarianteSchema.TABELLE)) return v;
            // One installation may have several rows; the lowest ID wins, the same rule
            // VarianteLeistungspreis uses.
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_StromspeicherVariante\" WHERE \"ID_Energieanlage\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idAnlage));
            if (t.Rows.Count == 0) return v;
            DataRow r = t.Rows[0];
            // Local readers: a database null keeps the given default for switches, Wert falls back
            // when Zahl yields null, and Wahl treats an empty text like a missing one. Each
            // default passed below is the model's own preset.
            bool Schalter(string s, bool vorgabe) => r[s] is DBNull ? vorgabe : Ganz(r[s]) != 0;
            double Wert(string s, double vorgabe) => Zahl(r[s]) ?? vorgabe;
            string Wahl(string s, string vorgabe) => Text(r[s]).Length > 0 ? Text(r[s]) : vorgabe;
            v.ID = Ganz(r["ID"]);
            v.Aktiv = Schalter("Aktiv", false);
            v.Betriebsart = Wahl("Betriebsart", v.Betriebsart);
            v.Berechnungsart = Wahl("Berechnungsart", v.Berechnungsart);
            v.Preisquelle = Wahl("Preisquelle", v.Preisquelle);
            v.PV_Zulaessig = Schalter("PV_Zulaessig", v.PV_Zulaessig);
            v.BHKW_Ueberschuss_Zulaessig = Schalter("BHKW_Ueberschuss_Zulaessig", v.BHKW_Ueberschuss_Zulaessig);
            v.BHKW_Stromgefuehrt = Schalter("BHKW_Stromgefuehrt", v.BHKW_Stromgefuehrt);
            v.Netzentladung = Schalter("Netzentladung", v.Netzentladung);
            v.Aufschlag_Anwenden = Schalter("Aufschlag_Anwenden", v.Aufschlag_Anwenden);
            v.PeakZiel_Adaptiv = Schalter("PeakZiel_Adaptiv", v.PeakZiel_Adaptiv);
            v.Kompatibilitaetsmodus = Schalter("Kompatibilitaetsmodus", v.Kompatibilitaetsmodus);
            v.SoC_Min_Prozent = Wert("SoC_Min_Prozent", v.SoC_Min_Prozent);
            v.SoC_Max_Prozent = Wert("SoC_Max_Prozent", v.SoC_Max_Prozent);
            v.Kapitalzins = Wert("Kapitalzins", v.Kapitalzins);
            v.Nutzungsdauer = Wert("Nutzungsdauer", v.Nutzungsdauer);
            v.A_Netzlade = Wert("A_Netzlade", v.A_Netzlade);
            v.Ladeschwellwert = Wert("Ladeschwellwert", v.Ladeschwellwert);
            // These two have no fallback. The price series id comes straight from Ganz, and the
            // peak target stays nullable so an unset target can be told apart from zero.
            v.ID_Preisreihe = Ganz(r["ID_Preisreihe"]);
            v.PeakZiel_kW = Zahl(r["PeakZiel_kW"]);
            return v;
        }

        /// <summary>Der Leistungspreis der Variante (€/kW·a); ohne eigenen Wert der des Stromträgers.</summary>
        private static double VarianteLeistungspreis(int idProjekt, int idAnlage)
        {
            object w = DataRepository.TabelleVorhanden(StromspeicherVarianteSchema.TABELLE)
                ? DataRepository.ExecuteScalar("SELECT \"Leistungspreis\" FROM \"Tab_StromspeicherVariante\" WHERE \"ID_Energieanlage\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idAnlage))
                : null;
            // Resolution order: the variant's own value, else the first price source of the
            // project, else 0. Example: with no variant value and sources of 120 and 90 €/kW·a in
            // that order, the result is 120.
            return Zahl(w) ?? (Leistungspreisquellen(idProjekt).FirstOrDefault()?.WertEurProKwA ?? 0);
        }

        /// <summary>Die Stromspeicheranlagen des Projekts mit ihrer Variante; die gewählte ist die aktive, ohne aktive die erste.</summary>
        private static List<(Speicheranlage Anlage, StromspeicherVarianteModel Variante)> SpeicherVarianten(int idProjekt) =>
            Speicheranlagen(idProjekt).Select(a => (a, VarianteLesen(int.Parse(a.Kandidat.AnlageId, CultureInfo.InvariantCulture)))).ToList();

        /// <summary>
        /// Picks the first variant flagged active whose installation has a unit. If none qualifies,
        /// the first list entry is used, and an empty list gives null. Example: A inactive and B
        /// active with a unit gives B; A inactive and B active without a unit gives A.
        /// </summary>
        private static (Speicheranlage Anlage, StromspeicherVarianteModel Variante)? GewaehlteVariante(List<(Speicheranlage Anlage, StromspeicherVarianteModel Variante)> liste) =>
            liste.Count == 0 ? null : liste.FirstOrDefault(x => x.Variante.Aktiv) is { Anlage.Einheit: not null } aktiv ? aktiv : liste[0];

        /// <summary>Legt die Zeile der Variante an, wenn sie fehlt, und schreibt eine Spalte.</summary>
        private static void VariantenspalteSchreiben(DbVorgang v, int idAnlage, string spalte, object wert)
        {
            // Creates a row with Aktiv = 0 when the installation has none, so the UPDATE below has
            // a row to change. Both statements run in the caller's transaction.
            if (Ganz(v.Skalar("SELECT COUNT(*) FROM \"Tab_StromspeicherVariante\" WHERE \"ID_Energieanlage\" = ?", new DbParam("?", idAnlage))) == 0)
                v.Ausfuehren("INSERT INTO \"Tab_StromspeicherVariante\" (\"ID_Energieanlage\", \"Aktiv\") VALUES (?, 0)", new DbParam("?", idAnlage));
            // The column name is concatenated into the SQL, while the value goes through a
            // parameter. Callers pass names from SPEICHERFELD or fixed literals.
            v.Ausfuehren("UPDATE \"Tab_StromspeicherVariante\" SET \"" + spalte + "\" = ? WHERE \"ID_Energieanlage\" = ?",
                new DbParam("?", wert), new DbParam("?", idAnlage));
        }

        /// <summary>
        /// Schreibt ein Feld des Parameterblocks in die gewählte Variante (Leistung und Kapazität in
        /// den Speicher ihrer Anlage): Zahlen mit Punkt, Schalter 0/1, eine Wahl nach ihrem Wert.
        /// Negative Zahlen, ein Ladestandsband außerhalb 0…100 % oder nicht steigend und eine
        /// Gerätegröße nicht über 0 werden abgewiesen.
        /// </summary>
        internal static Rueckmeldung SpeicherfeldSchreiben(int idProjekt, string feld, string wert)
        {
            // Unknown or null field names, and a database without the variant table, are rejected
            // before anything is read.
            if (!SPEICHERFELD.TryGetValue(feld ?? "", out var ziel) || !DataRepository.TabelleVorhanden(StromspeicherVarianteSchema.TABELLE))
                return new Rueckmeldung(false, R.SP_PARAM_MSG_FEHLER);
            var liste = SpeicherVarianten(idProjekt);
            // Writes target the variant that GewaehlteVariante picks, the same one the parameter
            // block shows.
            if (GewaehlteVariante(liste) is not { } gewaehlt) return new Rueckmeldung(false, R.SP_PARAM_MSG_KEINE_VARIANTE);
            int anlage = int.Parse(gewaehlt.Anlage.Kandidat.AnlageId, CultureInfo.InvariantCulture);
            object neu;
            // The field kind decides the parsing: 'S' is a switch and 'W' a choice, while both 'Z'
            // numbers and 'G' device sizes fall to the default branch.
            switch (ziel.Art)
            {
                case 'S':
                    // Only "1" or "true" (in any letter case) count as on; any other text, null
                    // included, stores 0.
                    neu = wert == "1" || string.Equals(wert, "true", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
                    break;
                case 'W':
                    // The choice list is selected by field name, with PREISQUELLE as the remaining
                    // case. The value must match a stored value exactly; display texts are not
                    // accepted.
                    var wahl = (feld == "BETRIEBSART" ? BETRIEBSARTEN : feld == "BERECHNUNGSART" ? BERECHNUNGSARTEN : PREISQUELLEN)
                        .FirstOrDefault(w => string.Equals(w.Wert, wert, StringComparison.Ordinal));
                    if (wahl == null) return new Rueckmeldung(false, R.SP_PARAM_MSG_FEHLER);
                    neu = wahl.Wert;
                    break;
                default:
                    // Invariant culture requires a decimal point ("2.5", not "2,5"). IsFinite
                    // rejects "NaN" and "Infinity", which TryParse accepts.
                    if (!double.TryParse(wert, NumberStyles.Float, CultureInfo.InvariantCulture, out double zahl) || !double.IsFinite(zahl))
                        return new Rueckmeldung(false, R.SP_PARAM_MSG_FEHLER);
                    if (zahl < 0) return new Rueckmeldung(false, R.SP_PARAM_MSG_NEGATIV);
                    // Device sizes must be strictly positive, so 0 is rejected here although it
                    // passed the negativity check.
                    if (ziel.Art == 'G' && !(zahl > 0)) return new Rueckmeldung(false, R.SP_PARAM_MSG_GERAET_POSITIV);
                    var v = gewaehlt.Variante;
                    // The band is checked with the new value for the edited bound and the stored
                    // value for the other. Example: with 10–90 % stored, SOC_MAX = 5 gives min 10
                    // and max 5 and is rejected; SOC_MIN = 95 is rejected too, since 95 is not
                    // below 90.
                    double min = feld == "SOC_MIN" ? zahl : v.SoC_Min_Prozent, max = feld == "SOC_MAX" ? zahl : v.SoC_Max_Prozent;
                    if ((feld == "SOC_MIN" || feld == "SOC_MAX") && !(min >= 0 && max <= 100 && min < max))
                        return new Rueckmeldung(false, R.SP_PARAM_MSG_SOC_BAND);
                    // The price series id is truncated to an integer, so "3.7" stores 3. All other
                    // numbers are stored as doubles.
                    neu = feld == "PREISREIHE" ? (int)zahl : zahl;
                    break;
            }
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                // Power and capacity go to the storage row linked from the installation,
                // restricted to this project; every other field goes to the variant row.
                if (ziel.Art == 'G')
                    v.Ausfuehren("UPDATE \"Tab_Stromspeicher\" SET \"" + ziel.Spalte + "\" = ? WHERE \"ID\" = (SELECT \"ID_SP\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?)",
                        new DbParam("?", neu), new DbParam("?", anlage), new DbParam("?", idProjekt));
                else VariantenspalteSchreiben(v, anlage, ziel.Spalte, neu);
                // Commit comes last, after every statement of the transaction has run.
                v.Commit();
                return new Rueckmeldung(true, R.SP_PARAM_MSG_GESPEICHERT);
            }
            catch (Exception ausnahme)
            {
                // A failure is returned as a failed response with the exception message appended
                // to the error text.
                return new Rueckmeldung(false, R.SP_PARAM_MSG_FEHLER + " " + ausnahme.Message);
            }
        }

        /// <summary>
        /// „Übernehmen“ der Lastspitzenkappung: schreibt in die gewählte Variante Berechnungsart „Peak-Shaving“, die
        /// Zielschwelle als Peakziel, Ladestandsband, Kompatibilitätsmodus, Leistungspreis, Zins und Nutzungsdauer, in den
        /// Speicher ihrer Anlage Leistung und Kapazität und die Kostensätze über 0 (€/kWh Kapazität, €/kW, Festbetrag) als
        /// Investitionsposten der Anlage, wo die Stromspeichersätze stehen (<see cref="KatalogkostensatzCtrl.Stromspeicher"/>).
        /// Liefert den Fehlertext oder null.
        /// </summary>
        internal static string PeakShavingUebernehmen(int idProjekt, PeakShavingVorbelegung e, double? zielKw)
        {
            // Requires the variant table and a selected variant. The same band rule as in
            // SpeicherfeldSchreiben is checked before any write.
            if (!DataRepository.TabelleVorhanden(StromspeicherVarianteSchema.TABELLE) || GewaehlteVariante(SpeicherVarianten(idProjekt)) is not { } g)
                return R.SP_PARAM_MSG_KEINE_VARIANTE;
            if (!(e.SoCMinProzent >= 0 && e.SoCMaxProzent <= 100 && e.SoCMinProzent < e.SoCMaxProzent)) return R.SP_PARAM_MSG_SOC_BAND;
            int anlage = int.Parse(g.Anlage.Kandidat.AnlageId, CultureInfo.InvariantCulture);
            // The variant columns and the device size are written in one transaction; the cost
            // items after it are written outside it.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                // A null target is written as a database null, which clears any stored peak
                // target. The other values are written as given.
                foreach (var (spalte, wert) in new (string, object)[] { ("Berechnungsart", "Peak-Shaving"), ("PeakZiel_kW", zielKw), ("SoC_Min_Prozent", e.SoCMinProzent),
                    ("SoC_Max_Prozent", e.SoCMaxProzent), ("Kompatibilitaetsmodus", e.Kompatibilitaetsmodus ? 1 : 0), ("Leistungspreis", e.LeistungspreisEurProKwA),
                    ("Kapitalzins", e.KapitalzinsProzent), ("Nutzungsdauer", e.NutzungsdauerA) })
                    VariantenspalteSchreiben(v, anlage, spalte, wert ?? DBNull.Value);
                // Power and capacity land in the storage row linked from the installation.
                v.Ausfuehren("UPDATE \"Tab_Stromspeicher\" SET \"Leistung\" = ?, \"Energie\" = ? WHERE \"ID\" = (SELECT \"ID_SP\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?)",
                    new DbParam("?", e.PKw), new DbParam("?", e.KapazitaetKwh), new DbParam("?", anlage));
                v.Commit();
            }
            // Each positive rate becomes an investment item: the capacity rate, the power rate and
            // the fixed amount, each with its own Bemessung key.
            foreach (var (bemessung, wert) in new[] { ("EUR_PRO_KWH_KAPAZITAET", e.CCapEurProKwh), ("EUR_PRO_KW_LEISTUNG", e.CPowEurProKw), ("BETRAG", e.IFixEur) })
            {
                // Zero, negative and NaN rates are skipped, which leaves any existing item of that
                // kind unchanged.
                if (!(wert > 0)) continue;
                // Ein Posten gleicher Bemessung an der Anlage nimmt den Wert, sonst ein neuer.
                int posten = Ganz(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_ProjektWerte\" WHERE \"ID_Anlage\" = ? AND \"KomponentenID\" = 5 AND \"KategorieID\" = 1 AND \"Bemessung\" = ? ORDER BY \"ID\" LIMIT 1",
                    new DbParam("?", anlage), new DbParam("?", bemessung)));
                if (posten <= 0) posten = KostenProjektPositionenCtrl.Neu(idProjekt, 5, 1, KatalogkostensatzCtrl.NameDesSatzes(KatalogkostensatzCtrl.SatzVon(1, bemessung)), "KAPITALGEBUNDEN", bemessung, anlage);
                bool absolut = bemessung == "BETRAG";
                // A fixed amount is stored as the item's amount with no unit price. The per-kWh
                // and per-kW rates store amount 0 and the rate as unit price. Example:
                // CCapEurProKwh 400 gives amount 0 and unit price 400.
                KostenPositionCtrl.SetzeBetragMitZusatz(posten, absolut ? wert : 0, new KostenPositionCtrl.Zusatz
                    { Kostenart = "KAPITALGEBUNDEN", Bemessung = bemessung, Einheitpreis = absolut ? null : wert, IstErloes = false });
            }
            // Null means success; callers receive a message text only when the data is refused.
            return null;
        }

        /// <summary>
        /// Die Preisreihen zur Preisquelle: mit „Ganglinie“ die Stromganglinien des Projekts
        /// (Werte in ct/kWh je Stunde), mit dem Festpreis keine; die gemerkte Reihe, wenn es sie gibt.
        /// </summary>
        internal static SpeicherPreisreihenDaten Preisreihen(int idProjekt, string quelle, int gemerkt)
        {
            // Ordinal match on the stored value. Any other source yields an empty list and
            // Moeglich false.
            bool ganglinie = string.Equals(quelle, "Ganglinie", StringComparison.Ordinal);
            var reihen = !ganglinie || !DataRepository.TabelleVorhanden("Tab_Stromganglinie") ? new List<(int, string)>()
                : DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Stromganglinie\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt))
                    .Rows.Cast<DataRow>().Select(r => (Ganz(r[0]), string.Format(CultureInfo.CurrentCulture, R.PREIS_PARAM_REIHE_EINTRAG, Text(r[1]), Ganz(r[0])))).ToList();
            return new SpeicherPreisreihenDaten
            {
                Moeglich = ganglinie,
                Label = R.PREIS_PARAM_LABEL_REIHE,
                Reihen = reihen,
                Id = reihen.Any(r => r.Item1 == gemerkt) ? gemerkt : 0,
            };
        }

        /// <summary>Die Felder des Parameterblocks aus der gewählten Variante; ohne Anlage der Status „keine Variante“.</summary>
        private static SpeicherParameterDaten SpeicherParameterLaden(int idProjekt, List<(Speicheranlage Anlage, StromspeicherVarianteModel Variante)> liste)
        {
            // Even without any storage installation the block receives the three choice lists, so
            // its drop-downs are filled.
            if (GewaehlteVariante(liste) is not { } g)
                return new SpeicherParameterDaten { Variantenstatus = R.SP_PARAM_STATUS_KEINE_VARIANTE, Betriebsarten = BETRIEBSARTEN, Berechnungsarten = BERECHNUNGSARTEN, Preisquellen = PREISQUELLEN };
            var v = g.Variante;
            var k = CultureInfo.CurrentCulture;
            int anlage = int.Parse(g.Anlage.Kandidat.AnlageId, k);
            double kapazitaet = g.Anlage.Einheit.KapazitaetKWh;
            // Shows a SoC percentage as kWh of the unit's capacity, or empty when the capacity is
            // not positive. Example: 200 kWh and 10 % give "20.0".
            string Soc(double p) => kapazitaet > 0 ? string.Format(k, R.SP_PARAM_SOC_KWH, (kapazitaet * p / 100.0).ToString("N1", k)) : "";
            var reihen = Preisreihen(idProjekt, v.Preisquelle, v.ID_Preisreihe);
            int traeger = KostenEmissionRechner.StromTraegerId(idProjekt);
            // Null when the project has no electricity carrier; the info text then shows a dash
            // and the warning flag is set. A price in €/kWh is shown ×100 as ct/kWh, so 0.30
            // appears as 30.00.
            double? arbeitspreis = traeger > 0 ? KostenEmissionRechner.ArbeitspreisJeKwh(idProjekt, traeger) : null;
            // Compatibility mode is flagged editable only for Dauernutzung and the peak target
            // only for Peak-Shaving. The demand charge shown is resolved through
            // VarianteLeistungspreis.
            return new SpeicherParameterDaten
            {
                VarianteVorhanden = true,
                Variantenstatus = string.Format(k, R.SP_PARAM_STATUS_VARIANTE, g.Anlage.Kandidat.Name)
                    + (v.Aktiv ? " " + R.SP_MARKER_AKTIVE_VARIANTE : ""),
                SoCMinProzent = v.SoC_Min_Prozent,
                SoCMaxProzent = v.SoC_Max_Prozent,
                SoCMinKwh = Soc(v.SoC_Min_Prozent),
                SoCMaxKwh = Soc(v.SoC_Max_Prozent),
                Ladeschwellwert = v.Ladeschwellwert,
                LadeleistungKw = g.Anlage.Einheit.LadeleistungKw,
                KapazitaetKwh = kapazitaet,
                GeraetegroesseAenderbar = true,
                Betriebsart = v.Betriebsart,
                Betriebsarten = BETRIEBSARTEN,
                Berechnungsart = v.Berechnungsart,
                Berechnungsarten = BERECHNUNGSARTEN,
                Kompatibilitaet = v.Kompatibilitaetsmodus,
                KompatibilitaetMoeglich = v.Berechnungsart == "Dauernutzung",
                PeakZiel = v.PeakZiel_kW ?? 0,
                PeakZielAdaptiv = v.PeakZiel_Adaptiv,
                PeakZielMoeglich = v.Berechnungsart == "Peak-Shaving",
                LadenAusPv = v.PV_Zulaessig,
                LadenAusBhkw = v.BHKW_Ueberschuss_Zulaessig,
                Netzentladung = v.Netzentladung,
                BhkwStromgefuehrt = v.BHKW_Stromgefuehrt,
                Preisquelle = v.Preisquelle,
                Preisquellen = PREISQUELLEN,
                Preisreihen = reihen.Reihen,
                PreisreiheLabel = reihen.Label,
                PreisreiheId = reihen.Id,
                PreisreiheMoeglich = reihen.Moeglich,
                Kapitalzins = v.Kapitalzins,
                Nutzungsdauer = v.Nutzungsdauer,
                Leistungspreis = VarianteLeistungspreis(idProjekt, anlage),
                Netzladeaufschlag = v.A_Netzlade,
                Aufschlag = v.Aufschlag_Anwenden,
                Preisinfo = string.Format(k, R.PREIS_PARAM_INFO, arbeitspreis is double p ? (p * 100.0).ToString("N2", k) : "–"),
                PreisinfoWarnung = arbeitspreis == null,
            };
        }

        /// <summary>
        /// Setzt die Anlage als aktive Variante des Projekts: sie allein rechnet die Simulation,
        /// die übrigen Stromspeicheranlagen des Projekts werden inaktiv.
        /// </summary>
        internal static Rueckmeldung VarianteAktivSetzen(int idProjekt, int idAnlage)
        {
            // Collects the installation ids of the project; the requested id must be among them.
            var anlagen = Speicheranlagen(idProjekt).Select(a => int.Parse(a.Kandidat.AnlageId, CultureInfo.InvariantCulture)).ToList();
            if (!anlagen.Contains(idAnlage)) return new Rueckmeldung(false, R.VAR_MSG_ANLAGE_FEHLT);
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                // Every storage installation of the project gets its Aktiv column written, 1 for
                // the chosen one and 0 for the rest, in one transaction. Variant rows are created
                // where missing.
                foreach (int a in anlagen) VariantenspalteSchreiben(v, a, "Aktiv", a == idAnlage ? 1 : 0);
                v.Commit();
                // Success is reported silently; a failure returns the message with the exception
                // text appended.
                return Rueckmeldung.Still;
            }
            catch (Exception ausnahme)
            {
                return new Rueckmeldung(false, R.VAR_MSG_AKTIV_FEHLER + " " + ausnahme.Message);
            }
        }

        // ------------------------------------------------------------------ Studie über dem Lauf

        /// <summary>
        /// Das Projektjahr der Studie aus den Stundenreihen des Ergebnisses: Strombedarf, PV und
        /// BHKW in kW je Stunde; der Bezugspreis je Stunde ist mit der Preisquelle „Ganglinie“ die
        /// gewählte Reihe (ct/kWh), sonst der Arbeitspreis des Stromträgers, mit Aufschlag um den
        /// Netzladeaufschlag erhöht. <c>null</c> ohne Strombedarf im Ergebnis.
        /// </summary>
        private static FlottenProjektjahr LaufJahr(int idProjekt, IReadOnlyList<SimulationControl.Ergebnisreihe> reihen, StromspeicherVarianteModel v)
        {
            // A missing series becomes 8760 zeros, one hourly year, so PV or CHP may be absent
            // without failing the study.
            double[] Reihe(string name) => reihen.FirstOrDefault(r => r.Reihe == name)?.Werte ?? new double[8760];
            double[] last = reihen.FirstOrDefault(r => r.Reihe == SimulationControl.REIHE_STROMBEDARF)?.Werte;
            // The demand series is required; without it there is no year to study.
            if (last == null) return null;
            // Builds one project year with one-hour steps; the purchase price array has the same
            // length as the demand series.
            return new FlottenProjektjahr { Jahr = 1, IntervallStunden = 1, LastKw = last, PvKw = Reihe(SimulationControl.REIHE_PV), BhkwKw = Reihe(SimulationControl.REIHE_BHKW), BezugspreisEuroProKWh = Bezugspreise(idProjekt, v, last.Length) };
        }

        /// <summary>
        /// Der Bezugspreis je Stunde [€/kWh] zur Variante: mit der Preisquelle „Ganglinie“ die gewählte Reihe
        /// (ct/kWh), sonst der Arbeitspreis des Stromträgers, mit Aufschlag um den Netzladeaufschlag erhöht.
        /// </summary>
        internal static double[] Bezugspreise(int idProjekt, StromspeicherVarianteModel v, int stunden)
        {
            // The flat price is the carrier's energy price, or 0 when there is no carrier or no
            // price.
            int traeger = KostenEmissionRechner.StromTraegerId(idProjekt);
            double fix = traeger > 0 ? KostenEmissionRechner.ArbeitspreisJeKwh(idProjekt, traeger) ?? 0 : 0;
            // The surcharge is stored in ct/kWh and converted to €/kWh, and applies only with the
            // surcharge switch on. Example: a flat 0.30 €/kWh with a 2 ct surcharge gives 0.32 for
            // every hour.
            double aufschlag = v != null && v.Aufschlag_Anwenden ? v.A_Netzlade / 100.0 : 0;
            double[] preis = Enumerable.Repeat(fix + aufschlag, stunden).ToArray();
            // A null variant, as passed from ProjektflotteLaden, keeps the flat price with no
            // surcharge. The series is used only with source "Ganglinie", a positive series id and
            // its data table present.
            if (v != null && v.Preisquelle == "Ganglinie" && v.ID_Preisreihe > 0 && DataRepository.TabelleVorhanden("Tab_StromganglinieDaten"))
            {
                // Values are read in hour order; a missing value counts as 0.
                var werte = DataRepository.GetDataTable("SELECT \"Wert\" FROM \"Tab_StromganglinieDaten\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\", \"ID\"",
                    new DbParam("?", v.ID_Preisreihe)).Rows.Cast<DataRow>().Select(r => Zahl(r[0]) ?? 0).ToList();
                // Series values in ct/kWh replace the flat price hour by hour. Hours beyond the
                // series keep the flat price, and extra series values are ignored. Example: 25 ct
                // with a 2 ct surcharge gives 0.27 €/kWh.
                for (int h = 0; h < preis.Length && h < werte.Count; h++) preis[h] = werte[h] / 100.0 + aufschlag;
            }
            return preis;
        }

        /// <summary>
        /// Die Studie einer Variante: ihre Einheit mit Ladestandsband, die Betriebsführung der
        /// Variante (<see cref="VariantenOptionen"/>), die
        /// Einspeisegrenze des Laufs; Zins und Nutzungsdauer der Variante, der Leistungspreis im Tarif.
        /// </summary>
        private static FlottenStudienErgebnis VariantenStudie(int idProjekt, IEnumerable<FlottenEinheit> einheiten, StromspeicherVarianteModel v, FlottenProjektjahr jahr, double leistungspreis)
        {
            // Each unit is copied with the variant's SoC band, and the demand charge is the only
            // tariff part set here. Interest is converted from percent (5 becomes 0.05), and the
            // service life is rounded with a minimum of one year (0.4 becomes 1).
            var k = new FlottenStudieKonfiguration
            {
                Einheiten = einheiten.Select(e => VariantenEinheit(e, v)).ToList(),
                Tarif = new FlottenTarif { LeistungspreisEuroProKw = leistungspreis },
                Wirtschaftlichkeit = new FlottenWirtschaftlichkeitEingang
                {
                    Kalkulationszins = v.Kapitalzins / 100.0,
                    ProjektjahreBeiWiederholung = Math.Max(1, (int)Math.Round(v.Nutzungsdauer)),
                },
            };
            // Operating target, peak target, grid charging and export come from the variant,
            // through the same method the simulation run uses.
            VariantenOptionen(k.Optionen, v);
            // The producer order follows the positions of "BHKW" and "PV" in the electricity
            // coverage order; whichever comes first there is served first in the study.
            bool bhkwZuerst = Deckungsfolge.STROM.ToList().IndexOf("BHKW") < Deckungsfolge.STROM.ToList().IndexOf("PV");
            k.Optionen.ErzeugerPrioritaet = bhkwZuerst ? FlottenErzeugerPrioritaet.BhkwVorPv : FlottenErzeugerPrioritaet.PvVorBhkw;
            // Die Einspeisegrenze des Laufs gilt für Referenz und Variante.
            k.Optionen.NetzeinspeisungGrenzeKw = SimulationControl.EinspeisegrenzeKw(SimulationControl.LaufparameterLesen(idProjekt).Einspeisung,
                SimulationControl.PvAnlagenLesen(idProjekt, null));
            // The study covers the single year passed in and returns both the reference without
            // storage and the variant result.
            return FlottenWirtschaftlichkeit.Rechnen(k, new[] { jahr });
        }

        /// <summary>
        /// Die Betriebsführung der Variante für Studie und Lauf: Betriebsziel nach der Berechnungsart (Dauernutzung
        /// Überschuss laden/Defizit entladen, Peak-Shaving entlädt nur den Bezug über dem Peakziel, Arbitrage mit dem Ladeschwellwert [ct/kWh]
        /// als Ladepreis), Netzladung mit Graustrom, Batterieeinspeisung mit Netzentladung.
        /// </summary>
        internal static void VariantenOptionen(FlottenSimulationOptionen o, StromspeicherVarianteModel v)
        {
            // Any calculation mode other than Peak-Shaving and Arbitrage, an empty text included,
            // maps to the PV-greedy target.
            o.Betriebsziel = v.Berechnungsart switch
            {
                "Peak-Shaving" => FlottenBetriebsziel.Lastspitzenkappung,
                "Arbitrage" => FlottenBetriebsziel.Arbitrage,
                _ => FlottenBetriebsziel.PvGreedy,
            };
            // A peak target is passed only for Peak-Shaving with a positive value; a null or zero
            // target leaves the option null.
            o.WirtschaftlicherPeakZielwertKw = v.Berechnungsart == "Peak-Shaving" && v.PeakZiel_kW > 0 ? v.PeakZiel_kW : null;
            o.PeakZielAdaptiv = v.PeakZiel_Adaptiv;
            // Grid charging is allowed only in "Graustrom" mode; "Grünstrom" and any other value
            // forbid it.
            o.NetzladungErlaubt = v.Betriebsart == "Graustrom";
            o.BatterieexportErlaubt = v.Netzentladung;
            // The arbitrage threshold is stored in ct/kWh and passed as €/kWh, so 8 becomes 0.08.
            // A zero threshold or another mode passes null.
            o.ArbitrageLadepreisSchwelle = v.Berechnungsart == "Arbitrage" && v.Ladeschwellwert > 0 ? v.Ladeschwellwert / 100.0 : null;
        }

        /// <summary>Die Variante, deren Betriebsführung der Lauf nimmt: die aktive, ohne aktive die erste (wie der Parameterblock); <c>null</c> ohne Stromspeicher.</summary>
        internal static StromspeicherVarianteModel LaufVariante(int idProjekt) => GewaehlteVariante(SpeicherVarianten(idProjekt))?.Variante;

        /// <summary>Die Einheit mit dem Ladestandsband der Variante (Prozent als Anteil), Start in der Mitte des Bands.</summary>
        private static FlottenEinheit VariantenEinheit(FlottenEinheit e, StromspeicherVarianteModel v)
        {
            // The JSON round trip yields a separate object, so the band set below does not change
            // the unit held in the caller's installation list.
            string json = JsonSerializer.Serialize(e);
            var kopie = JsonSerializer.Deserialize<FlottenEinheit>(json);
            // An invalid band, or a null variant, keeps the copy's own SoC settings.
            if (v != null && v.SoC_Min_Prozent >= 0 && v.SoC_Max_Prozent <= 100 && v.SoC_Min_Prozent < v.SoC_Max_Prozent)
            {
                kopie.SocMin = v.SoC_Min_Prozent / 100.0;
                kopie.SocMax = v.SoC_Max_Prozent / 100.0;
                // The start charge is the middle of the band: 10–90 % gives SocMin 0.1, SocMax 0.9
                // and SocStart 0.5.
                kopie.SocStart = (kopie.SocMin + kopie.SocMax) / 2.0;
            }
            return kopie;
        }

        /// <summary>Statische Amortisation in Jahren: Investition durch Jahresüberschuss; <c>null</c> ohne Überschuss.</summary>
        internal static double? AmortisationStatisch(double investition, double ueberschuss) =>
            ueberschuss > 0 ? investition / ueberschuss : null;

        /// <summary>Dynamische Amortisation: das erste Jahr, in dem die abgezinsten Überschüsse die Investition decken; <c>null</c> ohne Überschuss oder innerhalb der Konten nie.</summary>
        internal static int? AmortisationDynamisch(double investition, IReadOnlyList<FlottenJahreskonto> konten, double zins)
        {
            // Keeps a running sum of discounted yearly net cash flows, with year y discounted by
            // (1+zins)^y.
            double summe = 0;
            for (int y = 1; y <= konten.Count; y++)
            {
                summe += konten[y - 1].NettoCashflowEuro / Math.Pow(1 + zins, y);
                // Example: an investment of 1000 with two years of 600 at 5 % gives 571.4 after
                // year 1 and 1115.6 after year 2, so 2 is returned. If the sum never reaches the
                // investment, the result is null.
                if (summe > 0 && summe >= investition) return y;
            }
            return null;
        }

        // ------------------------------------------------------------------ Ergebnis des Reiters

        /// <summary>
        /// Füllt den Stromspeicher-Reiter und die Autarkie aus dem Ergebnis <paramref name="idErgebnis"/>:
        /// die Parameter der gewählten Variante, Kopf, Kennwerte, Kennzahlen mit dem Vergleich ohne
        /// Speicher, Ampel (hochgerechnete gegen zugesicherte Zyklen), Erzeugungshinweis, die
        /// Projektflotte und die Vorlagenfelder der Autarkie.
        /// </summary>
        private static void SpeicherErgebnisLaden(SimulationErgebnisDaten d, int idErgebnis)
        {
            int idProjekt = d.IdProjekt;
            // The same variant list feeds the parameter block and the choice of the run's variant
            // below.
            var liste = SpeicherVarianten(idProjekt);
            d.Parameter.Speicher = SpeicherParameterLaden(idProjekt, liste);
            // The autarky template fields are filled whether or not a run exists.
            AutarkieFelderLaden(d.Autarkie);
            // Creates the storage result holder on first use and keeps an existing one with its
            // values.
            var s = d.Speicher ??= new SpeicherErgebnisDaten();
            s.MehrereVarianten = liste.Count > 1;
            var k = CultureInfo.CurrentCulture;
            var reihen = SimulationControl.ReihenLesen(idErgebnis);
            // Runs before the run check, so fleet data and its peak target are set even when the
            // tab shows only the no-run header.
            ProjektflotteLaden(s, idProjekt, idErgebnis, reihen);
            // Without a run only the header is set; the figures below are not filled.
            if (!s.LaufVorhanden)
            {
                s.Kopf = R.SP_ERG_KEIN_LAUF;
                return;
            }
            // Die Anlagen des Laufs (Tab_ErgebnisStromspeicher) mit ihrer Variante; die erste gibt Betrieb und Wirtschaft vor.
            var gerechnet = DataRepository.GetDataTable("SELECT \"ID_Anlage\" FROM \"Tab_ErgebnisStromspeicher\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("?", idErgebnis))
                .Rows.Cast<DataRow>().Select(r => Ganz(r[0])).ToList();
            // Keeps the project installations that the stored run lists, in project order; the ids
            // from Tab_ErgebnisStromspeicher serve only as a filter.
            var imLauf = liste.Where(x => gerechnet.Contains(int.Parse(x.Anlage.Kandidat.AnlageId, CultureInfo.InvariantCulture))).ToList();
            // The variant that drives the labels and the study is the first installation in the
            // run, else the selected variant, else a fresh model with presets.
            var v = imLauf.Count > 0 ? imLauf[0].Variante : GewaehlteVariante(liste)?.Variante ?? new StromspeicherVarianteModel();
            // Stored values are mapped to their display text; an unknown value is shown as stored.
            string betrieb = BETRIEBSARTEN.FirstOrDefault(w => w.Wert == v.Betriebsart)?.Text ?? v.Betriebsart;
            string berechnung = BERECHNUNGSARTEN.FirstOrDefault(w => w.Wert == v.Berechnungsart)?.Text ?? v.Berechnungsart;
            // The header names are the run's installations joined by commas, else a fleet marker
            // when a fleet is active, else empty.
            string namen = imLauf.Count > 0 ? string.Join(", ", imLauf.Select(x => x.Anlage.Kandidat.Name)) : s.AktiveFlotte != null ? R.SIM_SP_STAND_FLOTTE : "";
            s.Kopf = string.Format(k, R.SP_ERG_KOPF_VARIANTE, namen, betrieb, berechnung);
            // The variant's stored peak target is used only when none is set yet, so a fleet peak
            // target set by ProjektflotteLaden takes precedence.
            if (v.Berechnungsart == "Peak-Shaving" && v.PeakZiel_kW > 0 && s.PeakZielKw == null)
                (s.PeakZielKw, s.PeakZielHerkunft) = (v.PeakZiel_kW, FlottenPeakZielHerkunft.Gespeichert);

            // Missing series become 8760 zeros here as in LaufJahr.
            double[] Reihe(string name) => reihen.FirstOrDefault(r => r.Reihe == name)?.Werte ?? new double[8760];
            double[] pv = Reihe(SimulationControl.REIHE_PV), bhkw = Reihe(SimulationControl.REIHE_BHKW);
            double[] pvDirekt = Reihe(SimulationControl.REIHE_PV_DIREKT), bhkwDirekt = Reihe(SimulationControl.REIHE_BHKW_DIREKT);
            double[] ladung = Reihe(SimulationControl.REIHE_LADUNG), einspeisung = Reihe(SimulationControl.REIHE_EINSPEISUNG);
            // Sums of hourly kW values are kWh, and dividing by 1000 gives MWh. Example: 100 kW
            // over 8760 h is 876 MWh.
            double bedarfOhne = Reihe(SimulationControl.REIHE_STROMBEDARF).Sum() / 1000.0, netz = Reihe(SimulationControl.REIHE_NETZBEZUG).Sum() / 1000.0;
            // Der Lauf zählt die Bereitschaft der Speicher zum Bedarf, den die Bilanz deckt; ohne Speicher entfällt sie.
            double bedarf = bedarfOhne + (DataRepository.SpalteVorhanden("Tab_ErgebnisStromspeicher", ErgebnisreihenSchema.SPALTE_SPEICHER_EIGENVERBRAUCH)
                ? Zahl(DataRepository.ExecuteScalar("SELECT SUM(\"" + ErgebnisreihenSchema.SPALTE_SPEICHER_EIGENVERBRAUCH + "\") FROM \"Tab_ErgebnisStromspeicher\" WHERE \"ID_Ergebnis\" = ?",
                    new DbParam("?", idErgebnis))) ?? 0 : 0);
            // Direct use combines the direct PV and direct CHP series.
            double pvMwh = pv.Sum() / 1000.0, bhkwMwh = bhkw.Sum() / 1000.0, direkt = (pvDirekt.Sum() + bhkwDirekt.Sum()) / 1000.0;
            double einsp = einspeisung.Sum() / 1000.0;
            // Die Ladung je Stunde nach Quelle: zuerst der Überschuss der PV, dann der des BHKW, der Rest aus dem Netz.
            double ladePv = 0, ladeBhkw = 0;
            for (int h = 0; h < ladung.Length; h++)
            {
                // In each hour, charging is taken first from PV surplus (PV minus direct use),
                // then from CHP surplus, and the remainder counts as grid charging. Example:
                // charge 5 with PV 8 of which 6 is direct gives 2 from PV; CHP 4 with 1 direct
                // gives 3 from CHP; nothing comes from the grid.
                double ausPv = Math.Min(ladung[h], Math.Max(0, pv[h] - pvDirekt[h]));
                ladePv += ausPv;
                ladeBhkw += Math.Min(ladung[h] - ausPv, Math.Max(0, bhkw[h] - bhkwDirekt[h]));
            }
            ladePv /= 1000.0;
            ladeBhkw /= 1000.0;
            // The hint is shown only when the run had no PV or CHP generation.
            s.Erzeugungshinweis = pvMwh + bhkwMwh > 0 ? "" : R.SP_ERG_OHNE_ERZEUGUNG;
            // Der Bereitschaftsverbrauch steckt in der Last der Kennzahlen; das Bild trägt keine eigene Standby-Reihe.
            s.MitStandby = false;

            // Die Studie über dem Jahr des Laufs: Referenz ohne Speicher, Variante mit den Einheiten des Laufs.
            FlottenStudienErgebnis studie = null;
            // The year is built with the run's variant so that its price settings apply. No demand
            // series, or no installation in the run, means no study.
            FlottenProjektjahr jahr = LaufJahr(idProjekt, reihen, v);
            var einheiten = imLauf.Select(x => x.Anlage.Einheit).ToList();
            if (jahr != null && einheiten.Count > 0)
                studie = VariantenStudie(idProjekt, einheiten, v, jahr, VarianteLeistungspreis(idProjekt, int.Parse(imLauf[0].Anlage.Kandidat.AnlageId, CultureInfo.InvariantCulture)));
            // Without a study, grid purchase without storage is approximated as demand minus
            // direct use, and export as the export with storage plus the charged energy.
            double netzOhne = studie != null ? studie.Referenz.NetzbezugKw.Sum() / 1000.0 : bedarfOhne - direkt;
            double einspOhne = studie != null ? studie.Referenz.NetzeinspeisungKw.Sum() / 1000.0 : einsp + (s.LadungMwh);
            // Abgeregelter PV-Strom ist weder eingespeist noch genutzt (wie im Autarkiereiter).
            double abregelung = d.Photovoltaik?.AbregelungMwh ?? 0;
            // Curtailment without storage comes from the reference when a study exists; otherwise
            // the run's own value is reused.
            double abregelungOhne = studie != null ? studie.Referenz.PvAbregelungKw.Sum() / 1000.0 : abregelung;
            // Power is the summed discharge power of the run's units; capacity comes from the
            // result holder, 0 when unset.
            double kapazitaet = s.KapazitaetKwh ?? 0, leistung = einheiten.Sum(e => e.EntladeleistungKw);
            string Z(double w, string f = "N2") => w.ToString(f, k);
            // Returns a percentage with one decimal, or empty when the whole is not positive.
            // Example: 30 of 120 gives "25.0".
            string P(double teil, double ganz) => ganz > 0 ? Z(teil / ganz * 100.0, "N1") : "";
            double erzeugung = pvMwh + bhkwMwh;

            // SoC aus dem Energieinhalt der Studie (Anteil an der Kapazität je Stunde).
            double socMittel = 0, socMin = 0, socMax = 0, anteilUnten = 0, anteilOben = 0;
            // The SoC figures stay 0 without a study, without energy series, or with no capacity.
            if (studie != null && studie.Variante.EnergieKWh.Length > 0 && kapazitaet > 0)
            {
                // The last entry of each energy series is left out, so n is the number of hourly
                // values used. All units are summed per hour and divided by their total capacity.
                // Example: 60 and 40 kWh in two 100 kWh units give 50 %.
                int n = studie.Variante.EnergieKWh[0].Length - 1;
                var soc = Enumerable.Range(0, n).Select(i => studie.Variante.EnergieKWh.Sum(u => u[i]) / einheiten.Sum(e => e.KapazitaetKWh) * 100.0).ToArray();
                socMittel = soc.Average();
                socMin = soc.Min();
                socMax = soc.Max();
                // The time shares count hours within 0.5 percentage points of the band limits.
                // Example: with a 10–90 % band, an hour at 10.4 % counts as at the bottom.
                anteilUnten = soc.Count(x => x <= v.SoC_Min_Prozent + 0.5) * 100.0 / n;
                anteilOben = soc.Count(x => x >= v.SoC_Max_Prozent - 0.5) * 100.0 / n;
            }
            // Yearly full cycles times service life. Example: 250 per year over 15 years gives
            // 3750.
            double zyklenHochrechnung = s.Vollzyklen * v.Nutzungsdauer;
            // Takes the smallest guaranteed cycle count among the run's installations, or null.
            double? zugesichert = ZyklenZugesichert(imLauf.Select(x => int.Parse(x.Anlage.Kandidat.AnlageId, CultureInfo.InvariantCulture)));

            // Each row gives the value with storage, then the value without storage, then the
            // unit.
            var zeilen = new List<SpeicherKennzahlenBlock.Zeile>
            {
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_LAST, Z(bedarf), Z(bedarfOhne), "MWh/a"),
            };
            // Generation rows appear only for sources that produced energy.
            if (pvMwh > 0) zeilen.Add(new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_ERZEUGUNG_PV, Z(pvMwh), Z(pvMwh), "MWh/a"));
            if (bhkwMwh > 0) zeilen.Add(new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_ERZEUGUNG_BHKW, Z(bhkwMwh), Z(bhkwMwh), "MWh/a"));
            // The direct-use row compares the run's direct use with the reference's demand minus
            // grid purchase. Rows with an empty second value have no counterpart without storage.
            // Grid charging is what remains after PV and CHP charging, kept at 0 or above, and own
            // consumption subtracts export and curtailment from generation.
            zeilen.AddRange(new SpeicherKennzahlenBlock.Zeile[]
            {
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_DIREKTVERBRAUCH, Z(direkt), Z(bedarfOhne - netzOhne), "MWh/a"),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_LADUNG_PV, Z(ladePv), "", "MWh/a"),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_LADUNG_BHKW, Z(ladeBhkw), "", "MWh/a"),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_LADUNG_NETZ, Z(Math.Max(0, s.LadungMwh - ladePv - ladeBhkw)), "", "MWh/a"),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_LADUNG_GESAMT, Z(s.LadungMwh), "", "MWh/a", KennzahlArt.Summe),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_ENTLADUNG, Z(s.EntladungMwh), "", "MWh/a", KennzahlArt.Summe),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_NETZBEZUG_MIT, Z(netz), Z(netzOhne), "MWh/a"),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_EINSPEISUNG_MIT, Z(einsp), Z(einspOhne), "MWh/a"),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_EIGENVERBRAUCH, P(erzeugung - einsp - abregelung, erzeugung), P(erzeugung - einspOhne - abregelungOhne, erzeugung), "%"),
                new("ENERGIE", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_AUTARKIE, P(bedarf - netz, bedarf), P(bedarfOhne - netzOhne, bedarfOhne), "%", KennzahlArt.Ergebnis),
                new("SPEICHER", "", R.SP_ERG_VOLLZYKLEN, Z(s.Vollzyklen, "N1"), "", "1/a"),
                new("SPEICHER", "", R.SP_ERG_VERLUSTE, Z(s.VerlusteMwh), "", "MWh/a"),
                new("SPEICHER", "", R.SP_ERG_SOC_MITTEL, Z(socMittel, "N1"), "", "%"),
                new("SPEICHER", "", R.SP_ERG_SOC_MIN, Z(socMin, "N1"), "", "%"),
                new("SPEICHER", "", R.SP_ERG_SOC_MAX, Z(socMax, "N1"), "", "%"),
                new("SPEICHER", "", R.SP_ERG_ZEITANTEIL_UNTEN, Z(anteilUnten, "N1"), "", "%"),
                new("SPEICHER", "", R.SP_ERG_ZEITANTEIL_OBEN, Z(anteilOben, "N1"), "", "%"),
                new("SPEICHER", R.SP_ERG_UG_NUTZUNGSDAUER, R.SP_ERG_ZYKLEN_HOCHRECHNUNG, Z(zyklenHochrechnung, "N0"), "", "", KennzahlArt.Wert, KennzahlStufe.Keine, R.SP_ERG_TIP_N_ZYK),
                new("SPEICHER", R.SP_ERG_UG_NUTZUNGSDAUER, R.SP_ERG_ZYKLEN_ZUGESICHERT, zugesichert is double zz ? Z(zz, "N0") : "", "", "", KennzahlArt.Nachrichtlich),
            });
            // Die Ampel: hochgerechnete Zyklen über der Nutzungsdauer gegen die zugesicherten; über 90 % knapp.
            KennzahlStufe stufe = zugesichert is not double z || z <= 0 ? KennzahlStufe.Keine
                : zyklenHochrechnung > z ? KennzahlStufe.UeberschrittenProtokoll
                : zyklenHochrechnung > 0.9 * z ? KennzahlStufe.KnappProtokoll : KennzahlStufe.OkProtokoll;
            // Example: with 4000 guaranteed cycles, more than 4000 counts as exceeded, more than
            // 3600 as tight and anything else as ok, so 3750 is tight. No guaranteed value, or 0,
            // gives no rating.
            s.Ampel = stufe switch
            {
                KennzahlStufe.UeberschrittenProtokoll => R.SP_ERG_AMPEL_UEBERSCHRITTEN,
                KennzahlStufe.KnappProtokoll => R.SP_ERG_AMPEL_KNAPP,
                KennzahlStufe.OkProtokoll => R.SP_ERG_AMPEL_OK,
                _ => R.SP_ERG_AMPEL_OHNE_ANGABE,
            };
            // The warning flag is set only for the exceeded and tight ratings.
            s.AmpelWarnung = stufe is KennzahlStufe.UeberschrittenProtokoll or KennzahlStufe.KnappProtokoll;
            if (stufe != KennzahlStufe.Keine)
                zeilen[zeilen.FindIndex(x => x.Bezeichnung == R.SP_ERG_ZYKLEN_HOCHRECHNUNG)] = zeilen.First(x => x.Bezeichnung == R.SP_ERG_ZYKLEN_HOCHRECHNUNG) with { Stufe = stufe };

            // Stays empty without a study, which leaves the payback tile blank.
            string amortisation = "";
            if (studie != null)
            {
                // The figures come from the first year's account; an empty account list gives a
                // fresh account.
                var erstes = studie.Jahreskonten.FirstOrDefault() ?? new FlottenJahreskonto();
                // Yearly savings are the energy cost and the demand charge of the reference minus
                // those with storage.
                double bezug = erstes.Referenzrechnung.EnergiekostenEuro - erstes.Variantenrechnung.EnergiekostenEuro;
                double leistungspreis = erstes.Referenzrechnung.LeistungskostenEuro - erstes.Variantenrechnung.LeistungskostenEuro;
                double zins = v.Kapitalzins / 100.0;
                // The interest rate is passed as stored in percent, and the service life is
                // rounded with a minimum of one year, as in VariantenStudie.
                double annuitaet = studie.InvestitionEuro * KapitalwertRechner.Annuitaetsfaktor(v.Kapitalzins, Math.Max(1, (int)Math.Round(v.Nutzungsdauer)));
                // Static payback uses the first year's net cash flow; dynamic payback runs over
                // all yearly accounts with the interest rate as a fraction.
                double? statisch = AmortisationStatisch(studie.InvestitionEuro, erstes.NettoCashflowEuro);
                int? dynamisch = AmortisationDynamisch(studie.InvestitionEuro, studie.Jahreskonten, zins);
                // A tooltip is added to both payback rows when the investment is zero.
                string ohneInvest = studie.InvestitionEuro > 0 ? "" : R.SP_ERG_TIP_AMORT_OHNE_INVEST;
                // The tile text is the payback in years with one decimal, or the not-amortisable
                // text.
                amortisation = statisch is double st ? Z(st, "N1") + " a" : R.SP_ERG_NICHT_AMORTISIERBAR;
                zeilen.AddRange(new SpeicherKennzahlenBlock.Zeile[]
                {
                    new("WIRTSCHAFT", "", R.SP_ERG_INVESTITION, Z(studie.InvestitionEuro, "N0"), "", "€"),
                    new("WIRTSCHAFT", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_ERTRAG_BEZUG, Z(bezug, "N0"), "", "€/a"),
                    new("WIRTSCHAFT", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_ERTRAG_LEISTUNGSPREIS, Z(leistungspreis, "N0"), "", "€/a"),
                    new("WIRTSCHAFT", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_VERSCHLEISS, Z(erstes.DurchsatzkostenEuro + erstes.OpexEuro, "N0"), "", "€/a", KennzahlArt.Wert, KennzahlStufe.Keine, R.SP_ERG_TIP_K_VER),
                    new("WIRTSCHAFT", R.SP_ERG_UG_REFERENZJAHR, R.SP_ERG_JAHRESUEBERSCHUSS, Z(erstes.NettoCashflowEuro, "N0"), "", "€/a", KennzahlArt.Summe, KennzahlStufe.Keine, R.SP_ERG_TIP_DELTA_J),
                    new("WIRTSCHAFT", R.SP_ERG_UG_NUTZUNGSDAUER, R.SP_ERG_ANNUITAET, Z(annuitaet, "N0"), "", "€/a"),
                    new("WIRTSCHAFT", R.SP_ERG_UG_NUTZUNGSDAUER, R.SP_ERG_KAPITALWERT, Z(studie.KapitalwertEuro, "N0"), "", "€", KennzahlArt.Ergebnis, KennzahlStufe.Keine, R.SP_ERG_TIP_NPV),
                    new("WIRTSCHAFT", R.SP_ERG_UG_NUTZUNGSDAUER, R.SP_ERG_AMORT_STATISCH, statisch is double a1 ? Z(a1, "N1") : R.SP_ERG_NICHT_AMORTISIERBAR, "", "a", KennzahlArt.Wert, KennzahlStufe.Keine, ohneInvest),
                    new("WIRTSCHAFT", R.SP_ERG_UG_NUTZUNGSDAUER, R.SP_ERG_AMORT_DYNAMISCH, dynamisch is int a2 ? a2.ToString(k) : R.SP_ERG_UEBER_NUTZUNGSDAUER, "", "a", KennzahlArt.Wert, KennzahlStufe.Keine, ohneInvest),
                });
            }
            s.Kennzahlen = zeilen;
            s.MitVergleich = true;
            // The tiles repeat key figures; autarky and own consumption use the same formulas as
            // the rows above.
            s.Kacheln = new List<(string, string)>
            {
                (R.SP_ERG_KERN_BETRIEBSART, betrieb),
                (R.SP_ERG_KERN_BERECHNUNGSART, berechnung),
                (R.SP_ERG_KERN_KAPAZITAET, Z(kapazitaet, "N1") + " kWh"),
                (R.SP_ERG_KERN_LEISTUNG, Z(leistung, "N1") + " kW"),
                (R.SP_ERG_KERN_SOC_PROZENT, Z(v.SoC_Min_Prozent, "N0") + " – " + Z(v.SoC_Max_Prozent, "N0") + " %"),
                (R.SP_ERG_KERN_SOC_KWH, Z(kapazitaet * (v.SoC_Max_Prozent - v.SoC_Min_Prozent) / 100.0, "N1") + " kWh"),
                (R.SP_ERG_KERN_VOLLZYKLEN, Z(s.Vollzyklen, "N1") + " 1/a"),
                (R.SP_ERG_KERN_AUTARKIE, P(bedarf - netz, bedarf) + " %"),
                (R.SP_ERG_KERN_EIGENVERBRAUCH, P(erzeugung - einsp - abregelung, erzeugung) + " %"),
                (R.SP_ERG_KERN_ERTRAG, studie != null ? Z(studie.ErsparnisEuroJahr, "N0") + " €/a" : ""),
                (R.SP_ERG_KERN_AMORTISATION, amortisation),
            };
            // Der Bericht führt für die Kennwerte keinen Platzhalter: jede Kachel bleibt ohne Vorlagenfeld.
            s.KachelFelder = s.Kacheln.Select(_ => "").ToList();
        }

        /// <summary>Die zugesicherten Zyklen der Anlagen aus ihrer Projektkopie (<c>Zyklen_Zugesichert</c>, die kleinste); <c>null</c> ohne Spalte oder Wert.</summary>
        private static double? ZyklenZugesichert(IEnumerable<int> anlagen)
        {
            // Without the column there is no guaranteed value.
            if (!DataRepository.SpalteVorhanden("Tab_Stromspeicher", "Zyklen_Zugesichert")) return null;
            // Runs one query per installation and keeps only positive values. Example: 5000 and
            // 4000 give 4000.
            var werte = anlagen.Select(a => Zahl(DataRepository.ExecuteScalar("SELECT s.\"Zyklen_Zugesichert\" FROM \"Tab_Energieanlagen\" a JOIN \"Tab_Stromspeicher\" s ON s.\"ID\" = a.\"ID_SP\" "
                + "WHERE a.\"ID\" = ?", new DbParam("?", a)))).Where(w => w > 0).ToList();
            return werte.Count > 0 ? werte.Min() : null;
        }

        /// <summary>
        /// Die Vorlagenfelder der Autarkie: die Monatsbilder von Strom und Wärme tragen den
        /// Platzhalter ihres Simulationsbildes, wenn der Bericht es führt; die Autarkiekachel hat im
        /// Bericht keinen. Die Deckungslücke ist der Wärmebedarf, den die Solarthermie nicht deckt.
        /// </summary>
        private static void AutarkieFelderLaden(AutarkieDaten a)
        {
            // A null input returns without changes.
            if (a == null) return;
            // A missing picture maps to an empty key.
            a.MonateFeld = Berichtsbilder.SimulationsbildZu("AUTARKIE_MONATE")?.Katalogschluessel ?? "";
            a.WaermeDeckungMonate = Berichtsbilder.SimulationsbildZu("WAERME_AUTARKIE_MONATE")?.Katalogschluessel ?? "";
            a.AutarkieFeld = "";
            // Only the uncovered part counts, never below 0. Example: a demand of 10000 kWh with
            // 12000 kWh of solar gives 0.
            a.DeckungsLueckeKwh = Math.Max(0, a.WaermebedarfKwh - a.SolarGesamtKwh);
        }

        // ------------------------------------------------------------------ Vergleich

        /// <summary>
        /// Rechnet jede Stromspeicheranlage des Projekts als eigene Variante über das Jahr des
        /// letzten Laufs (<see cref="VariantenStudie"/>): Kapazität, Leistung, Investition, Ertrag
        /// (Ersparnis der Stromrechnung im ersten Jahr), ΔJ (Jahresüberschuss nach Betrieb und
        /// Verschleiß), Amortisation, Kapitalwert und Vollzyklen; die beste Zeile hat den höchsten
        /// Kapitalwert. Ohne Lauf der Status ohne Ergebnis.
        /// </summary>
        internal static VergleichDaten SpeicherVergleichRechnen(int idProjekt, Action<double?, string> melden)
        {
            var k = CultureInfo.CurrentCulture;
            var liste = SpeicherVarianten(idProjekt);
            // No storage installation gives the empty status. No demand series in the latest
            // result, or no result at all, gives the no-result status; both set the warning flag.
            if (liste.Count == 0) return new VergleichDaten { Status = R.VAR_VGL_STATUS_LEER, StatusWarnung = true };
            int id = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            var reihen = id > 0 ? SimulationControl.ReihenLesen(id) : new List<SimulationControl.Ergebnisreihe>();
            if (reihen.All(r => r.Reihe != SimulationControl.REIHE_STROMBEDARF))
                return new VergleichDaten { Status = R.VAR_VGL_STATUS_OHNE_ERGEBNIS, StatusWarnung = true };
            var zeilen = new List<Vergleichszeile>();
            var werte = new List<double?>();
            var protokoll = new StringBuilder();
            for (int i = 0; i < liste.Count; i++)
            {
                var (anlage, v) = liste[i];
                // Progress is reported before each installation as a fraction of the total: three
                // installations report 0, 0.33 and 0.67, and then 1 at the end.
                melden?.Invoke((double)i / liste.Count, anlage.Kandidat.Name);
                var z = new Vergleichszeile
                {
                    IdEnergieanlage = int.Parse(anlage.Kandidat.AnlageId, CultureInfo.InvariantCulture),
                    Aktiv = v.Aktiv,
                    Bezeichnung = anlage.Kandidat.Name,
                    Betriebsart = BETRIEBSARTEN.FirstOrDefault(w => w.Wert == v.Betriebsart)?.Text ?? v.Betriebsart,
                    Berechnungsart = BERECHNUNGSARTEN.FirstOrDefault(w => w.Wert == v.Berechnungsart)?.Text ?? v.Berechnungsart,
                };
                // The time taken per installation goes into its log line.
                var uhr = System.Diagnostics.Stopwatch.StartNew();
                try
                {
                    // Each installation is studied alone, with its own variant and its own demand
                    // charge.
                    FlottenStudienErgebnis st = VariantenStudie(idProjekt, new[] { anlage.Einheit }, v, LaufJahr(idProjekt, reihen, v), VarianteLeistungspreis(idProjekt, z.IdEnergieanlage));
                    var erstes = st.Jahreskonten.FirstOrDefault() ?? new FlottenJahreskonto();
                    // Discharged energy sums all steps of all units and multiplies by the step
                    // length, giving kWh with one-hour steps.
                    double entladen = st.Variante.EntladungKw.Sum(u => u.Sum()) * st.Variante.IntervallStunden;
                    z.Gerechnet = true;
                    z.Kapazitaet = anlage.Einheit.KapazitaetKWh.ToString("N1", k);
                    z.Leistung = anlage.Einheit.EntladeleistungKw.ToString("N1", k);
                    z.Investition = st.InvestitionEuro.ToString("N0", k);
                    // Savings here use the first year's total cost; the tab figures split energy
                    // cost and demand charge instead.
                    z.Ertrag = (erstes.Referenzrechnung.GesamtEuro - erstes.Variantenrechnung.GesamtEuro).ToString("N0", k);
                    z.DeltaJ = erstes.NettoCashflowEuro.ToString("N0", k);
                    z.Amortisation = AmortisationStatisch(st.InvestitionEuro, erstes.NettoCashflowEuro) is double a ? a.ToString("N1", k) + " a" : R.SP_ERG_NICHT_AMORTISIERBAR;
                    z.Kapitalwert = st.KapitalwertEuro.ToString("N0", k);
                    // Full cycles are discharged energy divided by capacity, for example 50000 kWh
                    // / 200 kWh = 250.0, and are empty without capacity.
                    z.Vollzyklen = anlage.Einheit.KapazitaetKWh > 0 ? (entladen / anlage.Einheit.KapazitaetKWh).ToString("N1", k) : "";
                    // Only computed rows add a value, and failures add null, so werte stays
                    // index-aligned with zeilen.
                    werte.Add(st.KapitalwertEuro);
                }
                catch (Exception ausnahme)
                {
                    // Any exception for one installation is kept as that row's hint, and the loop
                    // continues with the next installation.
                    z.Hinweis = ausnahme.Message;
                    werte.Add(null);
                }
                zeilen.Add(z);
                // Writes one log line per installation, with its time in milliseconds and the hint
                // on failure.
                protokoll.AppendLine(string.Format(k, R.VAR_VGL_PROTOKOLL_ZEILE, z.Bezeichnung, uhr.ElapsedMilliseconds, z.Gerechnet ? "" : z.Hinweis));
            }
            melden?.Invoke(1, "");
            int beste = -1;
            for (int i = 0; i < werte.Count; i++)
                if (werte[i] is double w && (beste < 0 || w > werte[beste].Value)) beste = i;
            // The status counts all rows and the computed ones; the no-active hint holds when no
            // row is active.
            return new VergleichDaten
            {
                Status = string.Format(k, R.VAR_VGL_STATUS, zeilen.Count, zeilen.Count(z => z.Gerechnet)),
                StatusWarnung = zeilen.Any(z => !z.Gerechnet),
                Zeilen = zeilen,
                BesteZeile = beste,
                HinweisKeineAktive = !zeilen.Any(z => z.Aktiv),
                Protokoll = protokoll.ToString().TrimEnd(),
            };
        }

        /// <summary>Der letzte Vergleich als CSV (eine Zeile je Anlage, Zählspalte zuerst) in die gewählte Datei.</summary>
        private static async Task<Rueckmeldung> VergleichCsvSpeichern(VergleichDaten vergleich)
        {
            // No comparison, or a comparison with no rows, ends with the empty-status message
            // before any dialog opens.
            if (vergleich == null || vergleich.Zeilen.Count == 0) return new Rueckmeldung(false, R.VAR_VGL_STATUS_LEER);
            // Every cell, headers included, passes through ZeitreihenCsv.Entschaerft with the
            // separator.
            string Zelle(string t) => ZeitreihenCsv.Entschaerft(t ?? "", CSV_TRENN);
            var sb = new StringBuilder();
            // The header row comes first, and every row ends with CRLF.
            sb.Append(string.Join(CSV_TRENN, new[] { "Nr", R.VAR_VGL_SP_AKTIV, R.VAR_VGL_SP_BEZEICHNUNG, R.VAR_VGL_SP_BETRIEBSART, R.VAR_VGL_SP_BERECHNUNGSART,
                R.VAR_VGL_SP_KAPAZITAET + " [kWh]", R.VAR_VGL_SP_LEISTUNG + " [kW]", R.VAR_VGL_SP_INVESTITION + " [€]", R.VAR_VGL_SP_ERTRAG + " [€/a]",
                R.VAR_VGL_SP_DELTAJ + " [€/a]", R.VAR_VGL_SP_AMORTISATION, R.VAR_VGL_SP_NPV + " [€]", R.VAR_VGL_SP_VOLLZYKLEN + " [1/a]" }.Select(Zelle))).Append("\r\n");
            // Each row starts with a running number from 1 and the active flag as 1 or 0, followed
            // by the formatted texts as shown in the table.
            int nr = 1;
            foreach (Vergleichszeile z in vergleich.Zeilen)
                sb.Append(string.Join(CSV_TRENN, new[] { (nr++).ToString(CultureInfo.InvariantCulture), z.Aktiv ? "1" : "0", z.Bezeichnung, z.Betriebsart, z.Berechnungsart,
                    z.Kapazitaet, z.Leistung, z.Investition, z.Ertrag, z.DeltaJ, z.Amortisation, z.Kapitalwert, z.Vollzyklen }.Select(Zelle))).Append("\r\n");
            // Cancelling the dialog returns the silent response; a failed write returns the error
            // message.
            string pfad = await Dienste.Datei.Speichern(R.VAR_VGL_TITEL, CSV_FILTER, R.VAR_VGL_DATEI + ".csv");
            if (string.IsNullOrEmpty(pfad)) return Rueckmeldung.Still;
            return Schreiben(pfad, sb.ToString()) ? new Rueckmeldung(true, pfad) : new Rueckmeldung(false, R.VAR_VGL_MSG_FEHLER);
        }

        // ------------------------------------------------------------------ Projektflotte

        /// <summary>Die Projektflotte: ihre Konfiguration und der Zeitpunkt ihrer Aktivierung; <c>null</c> ohne.</summary>
        internal static (FlottenStudieKonfiguration Konfiguration, DateTime Aktiviert)? ProjektflotteLesen(int idProjekt)
        {
            // Without the fleet table there is no fleet.
            if (!DataRepository.TabelleVorhanden(StromspeicherVarianteSchema.FLOTTE)) return null;
            // Only the newest row by ID counts.
            DataTable t = DataRepository.GetDataTable("SELECT \"Konfiguration\", \"Aktiviert\" FROM \"Tab_StromspeicherProjektflotte\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" DESC LIMIT 1",
                new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return null;
            FlottenStudieKonfiguration k;
            // Malformed JSON or a null result means no fleet rather than an error.
            try { k = JsonSerializer.Deserialize<FlottenStudieKonfiguration>(Text(t.Rows[0][0]), AuslegungJson); }
            catch (JsonException) { return null; }
            if (k == null) return null;
            // An unparsable time leaves DateTime.MinValue, the value TryParse sets on failure.
            DateTime.TryParse(Text(t.Rows[0][1]), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime wann);
            return (k, wann);
        }

        /// <summary>
        /// Die Projektflotte im Reiter: aktiv, ihre Konfiguration, ihr Peakziel (gespeichert), ob
        /// sie nach dem letzten Lauf gesetzt wurde, und ihr Ergebnis (die Studie der Flotte über dem
        /// Jahr des Laufs).
        /// </summary>
        private static void ProjektflotteLaden(SpeicherErgebnisDaten s, int idProjekt, int idErgebnis, IReadOnlyList<SimulationControl.Ergebnisreihe> reihen)
        {
            // Without a fleet the tab's fleet fields stay as they are.
            if (ProjektflotteLesen(idProjekt) is not { } flotte) return;
            s.FlotteImProjektAktiv = true;
            s.AktiveFlotte = flotte.Konfiguration;
            // A peak target stored in the fleet options becomes the tab's peak target, marked as
            // stored.
            if (flotte.Konfiguration.Optionen?.WirtschaftlicherPeakZielwertKw is double peak)
                (s.PeakZielKw, s.PeakZielHerkunft) = (peak, FlottenPeakZielHerkunft.Gespeichert);
            // Reads the run's timestamp, which becomes DateTime.MinValue if it does not parse.
            DateTime.TryParse(Text(DataRepository.ExecuteScalar("SELECT \"Zeitstempel\" FROM \"Tab_Ergebnis\" WHERE \"ID\" = ?", new DbParam("?", idErgebnis))),
                CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime lauf);
            // True when the fleet was activated after the run. Example: if the run time cannot be
            // read, any parsed activation time counts as later.
            s.FlottenAenderungOhneNeuenLauf = flotte.Aktiviert > lauf;
            // The year is built without a variant, so prices are the flat carrier price without
            // surcharge. No demand series, or a fleet without units, skips the result.
            if (LaufJahr(idProjekt, reihen, null) is not { } jahr || flotte.Konfiguration.Einheiten.Count == 0) return;
            try
            {
                // The fleet is studied with its own stored configuration over the run's year.
                s.Flottenergebnis = new SpeicherFlottenErgebnis
                {
                    Erfolg = true, Konfiguration = flotte.Konfiguration, Studie = FlottenWirtschaftlichkeit.Rechnen(flotte.Konfiguration, new[] { jahr }),
                };
            }
            catch (Exception ausnahme) when (ausnahme is ArgumentException or InvalidOperationException)
            {
                // Only ArgumentException and InvalidOperationException are turned into a message;
                // other exceptions propagate to the caller.
                s.Flottenergebnis = new SpeicherFlottenErgebnis { Meldung = ausnahme.Message, Konfiguration = flotte.Konfiguration };
            }
        }
    }
}
