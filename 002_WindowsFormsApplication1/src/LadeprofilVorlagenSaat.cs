/*
 * Seeds the consumer catalogue with four charging-profile templates, writing only those whose
 * Bezeichner is not yet present. Katalognamen reads the existing names without regard to case.
 * StelleSicher writes the missing templates through LadeprofilCtrl.KatalogsatzSchreiben in one
 * transaction and afterwards runs KatalogSchluesselSaat on the catalogue table. The templates in
 * Alle are built once, at class initialisation, from the helpers Profil, Standzeit, Werktage and
 * Werktagsnaechte. Nothing is written while LadeprofilCtrl.SchemaVorhanden reports the schema as
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Katalogvorlagen der Ladeprofile. Legt je fehlender <see cref="Vorlage"/> einen Katalogsatz an;
    /// der Vergleich der Bezeichner geschieht ohne Gross-/Kleinschreibung, bestehende Saetze werden nie
    /// ueberschrieben. Danach laeuft die <see cref="KatalogSchluesselSaat"/>.
    /// Fenstergrenzen in Minuten seit 00:00.
    /// </summary>
    public static class LadeprofilVorlagenSaat
    {
        /// <summary>
        /// Must match the number of entries in Alle; Offen returns it when the schema is missing.
        /// </summary>
        public const int VORLAGEN = 4;

        /// <summary>Wie viele Vorlagen im Katalog noch fehlen; ohne Schema alle.</summary>
        public static int Offen()
        {
            if (!LadeprofilCtrl.SchemaVorhanden()) return VORLAGEN;
            HashSet<string> namen = Katalognamen();
            // Names are compared without regard to case, so an existing "pendler wohnhaus" counts
            // as the first template being present.
            return Alle.Count(v => !namen.Contains(v.Bezeichner));
        }

        public static int StelleSicher()
        {
            // Without the schema nothing is seeded and 0 is returned, while Offen would report all
            // four as open.
            if (!LadeprofilCtrl.SchemaVorhanden()) return 0;
            HashSet<string> namen = Katalognamen();
            var fehlend = Alle.Where(v => !namen.Contains(v.Bezeichner)).ToList();
            // When all templates exist, neither the transaction nor KatalogSchluesselSaat runs.
            if (fehlend.Count == 0) return 0;
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    foreach (Vorlage v in fehlend)
                    {
                        LadeprofilCtrl.KatalogsatzSchreiben(vorgang, v.Bezeichner, v.Beschreibung, v.Profil, true);
                    }
                    vorgang.Commit();
                }
                catch
                {
                    // Any write error undoes every template written in this call and is rethrown,
                    // so KatalogSchluesselSaat does not run.
                    vorgang.Rollback();
                    throw;
                }
            }
            // Runs only after a successful commit; its report list is created here and then
            // discarded.
            KatalogSchluesselSaat.Ausfuehren(new List<string>(),
                new[] { Katalogfassung.Tabelle(LadeprofilSchema.TAB_ELTERN_STAMM) }, false);
            return fehlend.Count;
        }

        /// <summary>Die Bezeichner des Verbraucherkatalogs, ohne Gross-/Kleinschreibung.</summary>
        private static HashSet<string> Katalognamen()
        {
            var namen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Bezeichner\" FROM \"" + LadeprofilSchema.TAB_ELTERN_STAMM + "\"");
            // A null result leaves the set empty, so every template counts as missing.
            if (t != null)
            {
                foreach (DataRow r in t.Rows)
                {
                    // NULL names are skipped, and the other names are trimmed before being added.
                    if (r[0] == DBNull.Value) continue;
                    namen.Add(Convert.ToString(r[0], CultureInfo.InvariantCulture).Trim());
                }
            }
            return namen;
        }

        /// <summary>Die Monatsfaktoren der Vorlagen, Januar bis Dezember.</summary>
        public static IReadOnlyList<double> Monatswerte { get; } = Array.AsReadOnly(new[]
        {
            1.20, 1.15, 1.05, 0.95, 0.90, 0.88, 0.88, 0.90, 0.95, 1.02, 1.10, 1.18
        });

        /// <summary>
        /// Windows use day numbers and minutes since midnight, for example 17 * 60 + 30 = 1050 for
        /// 17:30. "Pendler Wohnhaus" gets four nights plus two more windows, six in all with Rang 1
        /// to 6. "Dienstwagen Tagbetrieb" gets five same-day windows, and "Flotte Nachtladen" gets
        /// five. "Mitarbeiterparkplatz" uses NUR_PV, which the schema check accepts because Profil
        /// always sets Quelle_PV.
        /// </summary>
        public static IReadOnlyList<Vorlage> Alle { get; } = Array.AsReadOnly(new[]
        {
            new Vorlage("Pendler Wohnhaus",
                "Vorlage: ein Fahrzeug, das an Werktagen pendelt und zu Hause lädt; Zeitfenster mit PV-Vorrang. Empfohlen: Betriebskalender mit Feiertag wie Sonntag.",
                // Werktagsnaechte Mo bis Do, Freitagabend bis Samstagvormittag, Samstagnachmittag bis Montag frueh
                Profil(1, 60, 11, 4.1, 0.90, 18, null, 10, 20, 60, 100, Lademodus.PV,
                    Werktagsnaechte(1, 4, 17 * 60 + 30, 7 * 60 + 15, 40)
                        .Concat(new[]
                        {
                            Standzeit(5, 17 * 60 + 30, 6, 10 * 60, 40),
                            Standzeit(6, 14 * 60, 1, 7 * 60 + 15, 30)
                        })))
            ,
            new Vorlage("Dienstwagen Tagbetrieb",
                "Vorlage: drei Dienstwagen, die werktags tagsüber am Betrieb stehen; Zeitfenster mit PV-Vorrang. Empfohlen: Betriebskalender mit Ferien wie Sonntag.",
                Profil(3, 50, 11, 4.1, 0.90, 18, 22, 10, 20, 80, 100, Lademodus.PV,
                    Werktage(1, 5, 7 * 60 + 30, 16 * 60 + 30, 60))),
            new Vorlage("Flotte Nachtladen",
                "Vorlage: fünf Fahrzeuge, die über Nacht und am Wochenende am Betrieb laden; Zeitfenster mit PV-Vorrang.",
                Profil(5, 75, 11, 4.1, 0.90, 25, 33, 10, 20, 90, 100, Lademodus.PV,
                    Werktagsnaechte(1, 4, 18 * 60, 6 * 60, 120)
                        .Concat(new[] { Standzeit(5, 18 * 60, 1, 6 * 60, 120) })))
            ,
            new Vorlage("Mitarbeiterparkplatz",
                "Vorlage: zehn Fahrzeuge der Mitarbeiter, werktags tagsüber; nur PV-Strom. Empfohlen: Betriebskalender mit Feiertag und Ferien wie Sonntag.",
                Profil(10, 60, 11, 4.1, 0.90, 17, 44, 10, 10, 80, 80, Lademodus.NUR_PV,
                    Werktage(1, 5, 8 * 60, 17 * 60, 35)))
        });

        /// <summary>Eine Katalogvorlage: Bezeichner, Beschreibung und das fertige Ladeprofil. Die Folge der
        /// Zeitfenster bestimmt ihren Rang.</summary>
        public sealed record Vorlage(string Bezeichner, string Beschreibung, LadeprofilModel Profil);

        private static LadeprofilModel Profil(int anzahl, double kapazitaet, double pMax, double pMin,
            double eta, double verbrauch, double? grenze, double reserve, double sofort, double ziel,
            double hoechst, Lademodus modus, IEnumerable<LadestandzeitModel> standzeiten)
        {
            // Rang = Reihenfolge
            var reihen = standzeiten.ToList();
            // ToList materialises the lazy sequence first; otherwise a later enumeration would
            // recreate the windows and lose the Rang set here.
            for (int i = 0; i < reihen.Count; i++) reihen[i].Rang = i + 1;
            // Prognose_Abschlag 20, Sicherheitszeit 1 h, both sources on and no storage match the
            // column defaults of LadeprofilSchema. Monatswerte is copied with ToArray so that each
            // profile gets its own array.
            return new LadeprofilModel
            {
                Anzahl = anzahl, Kapazitaet_kWh = kapazitaet,
                Ladeleistung_Max_kW = pMax, Ladeleistung_Min_kW = pMin,
                Wirkungsgrad = eta, Verbrauch_kWh_100km = verbrauch, Leistungsgrenze_kW = grenze,
                Ladestand_Reserve = reserve, Ladestand_Sofort = sofort, Ladestand_Ziel = ziel,
                Ladestand_Max = hoechst, Lademodus = modus,
                Prognose_Abschlag = 20, Sicherheitszeit_h = 1,
                Quelle_PV = true, Quelle_BHKW = true, Speicher_Erlaubt = false, Rang = 1,
                Standzeiten = reihen, Monatswerte = Monatswerte.ToArray()
            };
        }

        private static LadestandzeitModel Standzeit(int ankunftTag, int ankunftMinute,
            int abfahrtTag, int abfahrtMinute, double km)
        {
            return new LadestandzeitModel
            {
                Ankunft_Tag = ankunftTag, Ankunft_Minute = ankunftMinute,
                Abfahrt_Tag = abfahrtTag, Abfahrt_Minute = abfahrtMinute,
                Fahrstrecke_km = km
            };
        }

        /// <summary>Je Tag von <paramref name="von"/> bis <paramref name="bis"/> ein Fenster am selben Tag
        /// mit Fahrstrecke.</summary>
        private static IEnumerable<LadestandzeitModel> Werktage(int von, int bis, int ankunft, int abfahrt, double km)
        {
            // The range includes both ends, so von 1 and bis 5 give days 1 to 5; the sequence
            // stays lazy until Profil evaluates it.
            return Enumerable.Range(von, bis - von + 1)
                .Select(t => Standzeit(t, ankunft, t, abfahrt, km));
        }

        /// <summary>Werktagsnaechte: Ankunft am Abend, Abfahrt frueh am Folgetag.</summary>
        private static IEnumerable<LadestandzeitModel> Werktagsnaechte(int von, int bis, int ankunft, int abfahrt, double km)
        {
            // Departure falls on the next day number, so von 1 and bis 4 give arrivals on days 1
            // to 4 and departures on days 2 to 5.
            return Enumerable.Range(von, bis - von + 1)
                .Select(t => Standzeit(t, ankunft, t + 1, abfahrt, km));
        }
    }
}
