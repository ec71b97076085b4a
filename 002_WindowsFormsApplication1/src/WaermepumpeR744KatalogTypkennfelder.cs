using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// <para>
    /// <b>Neutrales Typkennfeld der R744-Wärmepumpe – rechnerisch gefüllter Katalog.</b>
    /// </para>
    /// <para>
    /// <b>Kein Herstellerdatensatz.</b> Die Kennlinie stammt aus dem Kreisprozess
    /// (<see cref="WaermepumpeR744Kreisprozess"/>) und ist auf die Nennheizleistung skaliert.
    /// </para>
    /// <para>
    /// Die Achsenwerte sind vorgegeben – Quelltemperatur
    /// <see cref="QUELLE_C"/> = −15 … +20 °C (0 °C nicht enthalten), Vorlauf
    /// <see cref="VORLAUF_C"/> = 55/65/75/85 °C, Rücklauf <see cref="RUECKLAUF_C"/> = 10/20/30 °C;
    /// Heizleistung und COP sind berechnet.
    /// </para>
    /// <para>
    /// Das Einspielen schreibt jedes noch fehlende Typkennfeld schreibgeschützt und mit
    /// Katalogschlüssel (<see cref="Schluessel"/>) in die Wärmepumpen-Stammdaten; bereits
    /// vorhandene oder von <see cref="WaermepumpeR744Ctrl"/> abgelehnte werden übersprungen.
    /// </para>
    /// </summary>
    public static class WaermepumpeR744KatalogTypkennfelder
    {
        /// <summary>Herkunftsangabe, die als Beschreibung in den Stammdatensatz geschrieben wird.</summary>
        public const string QUELLE
            = "Neutrales Typkennfeld R744 Luft/Wasser-Wärmepumpe einstufig: EPOS-Kreisprozess "
              + "im Heizbetrieb auf der CO₂-Stofftabelle (CoolProp, MIT; Span & Wagner), "
              + "Vorgaben nach Ge u. a. und eigene Setzungen, skaliert auf die Nennheizleistung; "
              + "kein Herstellerdatensatz";

        /// <summary>Bezeichner-Stamm der Typkennfelder.</summary>
        public const string NAME = "Typkennfeld R744 Luft/Wasser-Wärmepumpe Trinkwasser";

        /// <summary>Untergrenze des Nenn-COP.</summary>
        public const double COP_NENN_MIN = 3.5;

        /// <summary>Obergrenze des Nenn-COP.</summary>
        public const double COP_NENN_MAX = 4.8;

        /// <summary>Typ des Stammdatensatzes: Luft/Wasser.</summary>
        public const string TYP = "Luft-Wasser";

        /// <summary>Regelung des Stammdatensatzes.</summary>
        public const string REGELUNG = "einstufig";

        /// <summary>Achsenpunkte der Quelltemperatur (°C) – 0 °C nicht enthalten.</summary>
        public static readonly IReadOnlyList<double> QUELLE_C = [-15, -7, 2, 7, 12, 20];

        /// <summary>Achsenpunkte des Vorlaufs (°C).</summary>
        public static readonly IReadOnlyList<double> VORLAUF_C = [55, 65, 75, 85];

        /// <summary>Achsenpunkte des Rücklaufs (°C).</summary>
        public static readonly IReadOnlyList<double> RUECKLAUF_C = [10, 20, 30];

        /// <summary>Nennheizleistungen der Katalogtypen (kW).</summary>
        public static readonly IReadOnlyList<double> GROESSEN = [10, 40, 100];

        /// <summary>Die neutralen R744-Typkennfelder, eines je Nenngröße.</summary>
        public static IReadOnlyList<Typkennfeld> Alle { get; } = GROESSEN
            .Select(k => new Typkennfeld($"{NAME} {k.ToString("0", CultureInfo.InvariantCulture)} kW",
                                         k)).ToList();

        /// <summary>
        /// Das Typkennfeld, dessen Nennheizleistung der gewünschten logarithmisch am nächsten liegt
        /// (bei Gleichstand das kleinere); <c>null</c> bei nicht positiver Leistung.
        /// </summary>
        public static Typkennfeld Waehlen(double nennKw)
        {
            // The negated comparison rejects NaN as well as zero and negative values, because NaN
            // > 0 is false.
            if (!(nennKw > 0))
                return null;

            // Picks the size nearest on a log scale, so ratios count rather than differences. For
            // 20 kW, |ln(20/10)| and |ln(20/40)| are both about 0.693, and the tie goes to 10 kW.
            // For 63 kW, ln(63/40) ≈ 0.454 beats |ln(63/100)| ≈ 0.462, so 40 kW is chosen.
            return Alle
                .OrderBy(t => Math.Abs(Math.Log(nennKw / t.NennheizleistungKw)))
                .ThenBy(t => t.NennheizleistungKw)
                .First();
        }

        /// <summary>Der Katalogschlüssel zu einem Bezeichner in der Wärmepumpen-Stammtabelle.</summary>
        public static string Schluessel(string bezeichner)
            => Katalogfassung.Schluesselstamm(Katalogfassung.Tabelle("Tab_WP_STAMM"), bezeichner);

        /// <summary>Der R744-Kinddatensatz eines Typkennfelds mit dessen Nennpunkt.</summary>
        public static WaermepumpeR744Model Kind(Typkennfeld t)
        {
            WaermepumpeR744Geraet g = t.Geraet();
            return new WaermepumpeR744Model
            {
                Kreisprozess_Weg    = "R744",
                Nenn_Quelle_C       = g.NennQuelleC,
                Nenn_Vorlauf_C      = g.NennVorlaufC,
                Nenn_Ruecklauf_C    = g.NennRuecklaufC,
                Anpassung_Herkunft  = "TYPKENNFELD",
            };
        }

        /// <summary>Ob alle Tabellen und Spalten vorhanden sind, die das Einspielen braucht.</summary>
        public static bool TabellenVorhanden()
            => DataRepository.TabelleVorhanden("Tab_WP_STAMM")
               && Katalogfassung.SpaltenVorhanden("Tab_WP_STAMM")
               && DataRepository.TabelleVorhanden("Tab_WP_R744_STAMM")
               && WaermepumpeR744Schema.RuecklaufVorhanden("Tab_Kenndaten_STAMM");

        /// <summary>Wie viele Typkennfelder noch nicht im Katalog stehen.</summary>
        public static int Fehlend(IDatenzugriff db = null)
            => MitZugriff(db, () =>
            {
                // Without the schema, every size counts as missing, so the result is 3.
                if (!TabellenVorhanden())
                    return Alle.Count;
                return Alle.Count(t => !ImKatalog(DataRepository.ExecuteScalar, t));
            });

        /// <summary>Spielt alle fehlenden Typkennfelder in einem Vorgang ein.</summary>
        public static SorptionsKatalogTypkennfelder.Einspielergebnis Einspielen(IDatenzugriff db = null)
            => MitZugriff<SorptionsKatalogTypkennfelder.Einspielergebnis>(db, EinspielenIntern);

        /// <summary>Führt <paramref name="f"/> mit dem angegebenen Datenzugriff aus und stellt den vorigen danach wieder her.</summary>
        private static T MitZugriff<T>(IDatenzugriff db, Func<T> f)
        {
            IDatenzugriff vorher = null;
            // Switches only when a different access object is given. The finally block restores
            // the previous one even when f throws.
            bool umschalten = db != null && !ReferenceEquals(db, DataRepository.Zugriff);
            if (umschalten)
            {
                vorher = DataRepository.Zugriff;
                DataRepository.Zugriff = db;
            }
            try
            {
                return f();
            }
            finally
            {
                if (umschalten)
                    DataRepository.Zugriff = vorher;
            }
        }

        /// <summary>Ob das Typkennfeld per Katalogschlüssel oder Bezeichner bereits im Katalog steht.</summary>
        private static bool ImKatalog(Func<string, DbParam[], object> skalar, Typkennfeld t)
        {
            // Matches by catalogue key or by name, so an existing row without a key, or whose key
            // differs, still counts as present and no duplicate is inserted.
            object anzahl = skalar(
                "SELECT COUNT(*) FROM \"Tab_WP_STAMM\" WHERE \"Katalog_Schluessel\" = ? OR Bezeichner = ?",
                [new DbParam("?", Schluessel(t.Bezeichner)), new DbParam("?", t.Bezeichner)]);
            // A null or DBNull result counts as zero, meaning not present.
            return anzahl != null && !(anzahl is DBNull)
                   && Convert.ToInt32(anzahl, CultureInfo.InvariantCulture) > 0;
        }

        /// <summary>
        /// Schreibt den Stammdatensatz und seine Kennlinie; gibt die neue ID des Stammdatensatzes zurück.
        /// </summary>
        internal static int KopfUndKennlinieSchreiben(DbVorgang v, string bezeichner, string firma, string typ,
            string beschreibung, double nennleistungKw, IEnumerable<WaermepumpeR744Datenblattpunkt> punkte,
            bool gesperrt)
        {
            // The same read-only flag goes onto the header row and onto every curve point.
            int nurLesen = gesperrt ? 1 : 0;

            int id = v.EinfuegenUndId(
                "INSERT INTO \"Tab_WP_STAMM\" (Bezeichner, Firma, Beschreibung, Typ, Nennleistung, Regelung, Kaeltemittel, ReadOnly) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                [
                    new DbParam("?", bezeichner),
                    new DbParam("?", (object)firma ?? DBNull.Value),
                    new DbParam("?", (object)beschreibung ?? DBNull.Value),
                    new DbParam("?", (object)typ ?? DBNull.Value),
                    new DbParam("?", (int)Math.Round(nennleistungKw, MidpointRounding.AwayFromZero)),
                    new DbParam("?", REGELUNG),
                    new DbParam("?", "R744"),
                    new DbParam("?", nurLesen),
                ]);

            // Null points write the header row only.
            foreach (WaermepumpeR744Datenblattpunkt d in punkte ?? Enumerable.Empty<WaermepumpeR744Datenblattpunkt>())
            {
                v.Ausfuehren(
                    "INSERT INTO \"Tab_Kenndaten_STAMM\" (ID_WP, Vorlauf, Temperatur, COP, Ptherm, ReadOnly, \"Ruecklauf\") VALUES (?, ?, ?, ?, ?, ?, ?)",
                    [
                        new DbParam("?", id),
                        new DbParam("?", (int)Math.Round(d.VorlaufC, MidpointRounding.AwayFromZero)),
                        new DbParam("?", (int)Math.Round(d.QuelleC, MidpointRounding.AwayFromZero)),
                        new DbParam("?", d.Cop),
                        new DbParam("?", d.HeizleistungKw),
                        new DbParam("?", nurLesen),
                        new DbParam("?", double.IsNaN(d.RuecklaufC) ? DBNull.Value : (object)d.RuecklaufC),
                    ]);
            }

            return id;
        }

        private static SorptionsKatalogTypkennfelder.Einspielergebnis EinspielenIntern()
        {
            // Missing schema is reported before a transaction is opened, so nothing is touched.
            if (!TabellenVorhanden())
                return new SorptionsKatalogTypkennfelder.Einspielergebnis(false, 0, 0, WaermepumpeR744Ctrl.SchemaFehlt());

            int eingespielt = 0;
            int uebersprungen = 0;
            try
            {
                using (DbVorgang vorgang = DataRepository.Vorgang())
                {
                    try
                    {
                        foreach (Typkennfeld t in Alle)
                        {
                            // Uses the transaction's own scalar call, so the check runs inside the
                            // open transaction.
                            if (ImKatalog(vorgang.Skalar, t))
                            {
                                uebersprungen++;
                                continue;
                            }

                            WaermepumpeR744Model kind = Kind(t);
                            // A child that fails validation is counted as skipped, not as an
                            // error, and nothing is written for that size.
                            if (WaermepumpeR744Ctrl.Pruefen(kind) != null)
                            {
                                uebersprungen++;
                                continue;
                            }

                            int id = KopfUndKennlinieSchreiben(vorgang, t.Bezeichner, null, TYP, QUELLE,
                                                               t.NennheizleistungKw, t.Datenblattpunkte(), true);
                            // The R744 child row is written here and only locked by the update
                            // further down, after its row exists for this ID.
                            WaermepumpeR744Ctrl.Schreiben(vorgang, true, id, kind, null);
                            vorgang.Ausfuehren(
                                "UPDATE \"Tab_WP_STAMM\" SET \"Katalog_Schluessel\" = ? WHERE ID = ?",
                                [new DbParam("?", Schluessel(t.Bezeichner)), new DbParam("?", id)]);
                            vorgang.Ausfuehren(
                                "UPDATE \"Tab_WP_R744_STAMM\" SET ReadOnly = 1 WHERE \"ID_WP\" = ?",
                                [new DbParam("?", id)]);
                            eingespielt++;
                        }
                        // Commits only after every size has been handled. Any exception rolls back
                        // the whole run, so either all new entries land or none do.
                        vorgang.Commit();
                    }
                    catch
                    {
                        vorgang.Rollback();
                        throw;
                    }
                }

                // Key seeding runs after the commit and only when something was inserted. An
                // exception from it still reaches the outer catch, which reports failure with zero
                // counts although the rows are already committed.
                if (eingespielt > 0)
                    KatalogSchluesselSaat.Ausfuehren(null, [Katalogfassung.Tabelle("Tab_WP_STAMM")], false);

                return new SorptionsKatalogTypkennfelder.Einspielergebnis(true, eingespielt, uebersprungen, "");
            }
            catch (Exception ex)
            {
                // Every exception becomes a failure result with zero counts instead of propagating
                // to the caller.
                return new SorptionsKatalogTypkennfelder.Einspielergebnis(false, 0, 0,
                    string.Format(CultureInfo.CurrentCulture, Resource.PSP_MELDUNG_FEHLER_AUFGETRETEN, ex.Message));
            }
        }

        /// <summary>
        /// <para><b>Ein neutrales R744-Typkennfeld.</b></para>
        /// <para>
        /// Die Nennheizleistung ist der Skalierungsmaßstab – die Kennlinie ist der Kreisprozess,
        /// auf die Nennheizleistung skaliert (<see cref="Kennlinie"/>), nicht aus einer Datenquelle
        /// bezogen. Das Gerät (<see cref="Geraet"/>) ist Luft/Wasser.
        /// </para>
        /// </summary>
        public sealed record Typkennfeld(string Bezeichner, double NennheizleistungKw)
        {
            /// <summary>Das Gerät, auf dessen Nennpunkt das Typkennfeld skaliert ist.</summary>
            public WaermepumpeR744Geraet Geraet()
                => new() { NennheizleistungKw = NennheizleistungKw, Quellart = R744Quellart.Luft };

            /// <summary>
            /// <para><b>Die Kennlinie – der Kreisprozess, auf die Nennheizleistung skaliert.</b></para>
            /// <para>
            /// Zuerst der Nennpunkt, danach alle Kombinationen aus Quelltemperatur, Vorlauf und Rücklauf
            /// der Achsen; Punkte, deren Vorlauf nicht erreichbar ist, entfallen. Heizleistung ist auf
            /// 2, COP auf 3 Nachkommastellen gerundet.
            /// </para>
            /// </summary>
            public IReadOnlyList<Kennlinienpunkt> Kennlinie()
            {
                WaermepumpeR744Geraet g = Geraet();
                WaermepumpeR744Kreisprozess kp = WaermepumpeR744Kreisprozess.OhneKennfeld(g);
                // The rated point always comes first. The grid adds at most 6 × 4 × 3 = 72 points.
                List<Kennlinienpunkt> ps = [Punkt(kp, g.NennQuelleC, g.NennVorlaufC, g.NennRuecklaufC)];
                foreach (double q in QUELLE_C)
                    foreach (double v in VORLAUF_C)
                        foreach (double r in RUECKLAUF_C)
                        {
                            // Skips the grid point equal to the rated point, within 1e-9, so it
                            // does not appear twice.
                            if (Math.Abs(q - g.NennQuelleC) < 1e-9 && Math.Abs(v - g.NennVorlaufC) < 1e-9
                                && Math.Abs(r - g.NennRuecklaufC) < 1e-9)
                                continue;
                            WaermepumpeR744Kreispunkt p = kp.Rechnen(q, v, r);
                            // Unreachable flow temperatures are dropped, so the list length varies
                            // with size and grid.
                            if (p.Grenzen.HasFlag(R744Grenze.VorlaufNichtErreichbar))
                                continue;   // nicht erreichbar – kein Datensatz-Wert
                            ps.Add(Gerundet(q, v, r, p));
                        }
                return ps;
            }

            /// <summary>Der Nenn-COP am Nennpunkt des Geräts – kein Herstellerwert.</summary>
            public double NennCop()
            {
                WaermepumpeR744Geraet g = Geraet();
                // Returns the unrounded COP, unlike the curve, which rounds it to 3 decimals.
                return WaermepumpeR744Kreisprozess.OhneKennfeld(g).Rechnen(g.NennQuelleC, g.NennVorlaufC, g.NennRuecklaufC).Cop;
            }

            /// <summary>
            /// Die Kennlinie als Datenblattpunkte, wie sie
            /// <see cref="KopfUndKennlinieSchreiben"/> in die Kenndaten schreibt.
            /// </summary>
            public IReadOnlyList<WaermepumpeR744Datenblattpunkt> Datenblattpunkte()
                => Kennlinie()
                    .Select(p => new WaermepumpeR744Datenblattpunkt(
                        p.QuelleC, p.VorlaufC, p.RuecklaufC, p.HeizleistungKw, p.Cop))
                    .ToList();

            private static Kennlinienpunkt Punkt(WaermepumpeR744Kreisprozess k, double q, double v, double r)
            {
                WaermepumpeR744Kreispunkt p = k.Rechnen(q, v, r);
                return Gerundet(q, v, r, p);
            }

            /// <summary>
            /// Math.Round without a mode uses round-half-to-even. The integer columns above use
            /// away-from-zero instead.
            /// </summary>
            private static Kennlinienpunkt Gerundet(double q, double v, double r, in WaermepumpeR744Kreispunkt p)
                => new(q, v, r, Math.Round(p.HeizleistungKw, 2), Math.Round(p.Cop, 3));
        }

        /// <summary>
        /// <para><b>Ein Kennlinien-Wertepaar – Achsenwerte vorgegeben, Zielgrößen gerechnet.</b></para>
        /// <para>
        /// Die Achsenwerte – <c>QuelleC</c> (Quelltemperatur <see cref="QUELLE_C"/>), <c>VorlaufC</c>
        /// (Vorlauf <see cref="VORLAUF_C"/>), <c>RuecklaufC</c> (Rücklauf <see cref="RUECKLAUF_C"/>) –
        /// sind vorgegeben; Heizleistung <c>HeizleistungKw</c> und Leistungszahl <c>Cop</c> sind der
        /// <b>gerechnete Kreisprozess</b> (<c>WaermepumpeR744Kreisprozess</c>), auf die
        /// Nennheizleistung skaliert.
        /// </para>
        /// </summary>
        /// <param name="QuelleC">Quelltemperatur (°C) – feste Achsenauslegung.</param>
        /// <param name="VorlaufC">Vorlauftemperatur (°C) – feste Achsenauslegung.</param>
        /// <param name="RuecklaufC">Rücklauftemperatur (°C) – feste Achsenauslegung.</param>
        /// <param name="HeizleistungKw">Heizleistung (kW, skaliert) – gerechnet.</param>
        /// <param name="Cop">Leistungszahl COP – gerechnet.</param>
        public readonly record struct Kennlinienpunkt(double QuelleC, double VorlaufC, double RuecklaufC,
            double HeizleistungKw, double Cop);
    }

    /// <summary>
    /// Deklarative Bedingung eines Zahlenfeldes: ein Vergleich mit einem festen Wert
    /// oder ein geschlossener Bereich (<see cref="Zahlenvergleich.Bereich"/>) zwischen
    /// <see cref="Wert"/> und <see cref="Obergrenze"/>.
    /// </summary>
    public sealed class Zahlenbedingung
    {
        internal Zahlenbedingung(Zahlenvergleich vergleich, double wert, double obergrenze)
        {
            Vergleich   = vergleich;
            Wert        = wert;
            Obergrenze  = obergrenze;
        }

        /// <summary>Die Vergleichsart.</summary>
        public Zahlenvergleich Vergleich { get; }

        /// <summary>Der Vergleichswert – die Untergrenze des Bereichs.</summary>
        public double Wert { get; }

        /// <summary>Die Obergrenze des Bereichs.</summary>
        public double Obergrenze { get; }

        /// <summary>
        /// Ob ein Wert die Bedingung erfüllt. <b>Ohne Wert ist die Bedingung nicht erfüllt</b>;
        /// bei einer unbekannten Vergleichsart erfüllt jeder Wert.
        /// </summary>
        public bool Trifft(double? wert)
        {
            // A missing value fails even for an unknown comparison type, which would otherwise
            // match everything.
            if (!wert.HasValue)
                return false;

            double v = wert.Value;

            switch (Vergleich)
            {
                case Zahlenvergleich.Gleich:           return Gleich(v, Wert);
                // Values within the tolerance of Wert count as equal, so they are not greater.
                // With Wert 5, the value 5 + 1e-10 fails.
                case Zahlenvergleich.Groesser:         return v > Wert && !Gleich(v, Wert);
                case Zahlenvergleich.GroesserGleich:   return v > Wert || Gleich(v, Wert);
                case Zahlenvergleich.Kleiner:          return v < Wert && !Gleich(v, Wert);
                case Zahlenvergleich.KleinerGleich:    return v < Wert || Gleich(v, Wert);
                // Both bounds are inclusive within the tolerance. NaN fails every defined case,
                // because each comparison and Gleich are false for it.
                case Zahlenvergleich.Bereich:          return (v > Wert || Gleich(v, Wert))
                                                           && (v < Obergrenze || Gleich(v, Obergrenze));
                default:
                    // Any unknown comparison type accepts every non-null value.
                    return true;
            }
        }

        /// <summary>Gleichheit mit einer relativen Toleranz statt einem exakten Vergleich.</summary>
        private static bool Gleich(double a, double b)
        {
            // The tolerance scales with b only: 1e-9 absolute at b = 0, and about 1.000001e-6 at b
            // = 1000. Gleich(a, b) and Gleich(b, a) can therefore differ.
            double tol = 1e-9 + 1e-9 * Math.Abs(b);
            return Math.Abs(a - b) <= tol;
        }
    }

}
