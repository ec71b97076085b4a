using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der betragsfähige Betrag und die Stromspeichersätze zu einer Katalogzeile des Dialogs „Kostensätze“.
    ///
    /// Der Betrag ist kein gespeicherter Wert. Er ergibt sich aus dem Gewerk und den *aktuell* gepflegten Verweisen der Zeile.
    /// </summary>
    public static class KatalogkostensatzCtrl
    {
        // ===== Betrag einer Katalogzeile ====================================================================================

        private static Katalogkostengewerk Gewerk(string tabelle,
                System.StringComparison vergleich = System.StringComparison.Ordinal)
        {
            if (string.IsNullOrEmpty(tabelle)) return null;
            foreach (Katalogkostengewerk g in GeraetekostenEntfallSchema.GEWERKE)
                if (string.Equals(g.Katalog, tabelle, vergleich) || string.Equals(g.Kopie, tabelle, vergleich)) return g;
            return null;
        }

        private static Katalogkostenfeld Investitionsfeld(Katalogkostengewerk g)
        {
            if (g == null) return null;
            foreach (Katalogkostenfeld f in g.Felder)
                if (f.Kategorie == 1) return f;
            return null;
        }

        /// <summary>Einheit des betragsfähigen ersten Investitionspostens einer Katalogzeile, oder leer, wenn keiner da ist.</summary>
        public static string Einheit(string tabelle)
        {
            Katalogkostenfeld f = Investitionsfeld(Gewerk(tabelle));
            if (f == null) return "";
            BemessungKatalog.Info b = BemessungKatalog.Finde(f.Bemessung);
            return b?.Einheit ?? "";
        }

        /// <summary>Der Satz der Investitionsvorlage des gesuchten Datensatzes – ohne Erlöse –, oder <c>null</c>, wenn keiner da ist.</summary>
        public static double? Satz(string tabelle, int id)
        {
            // The table name must belong to a known trade before it is put into the query text in
            // Vorlagenverweis.
            if (Gewerk(tabelle) == null || id <= 0) return null;
            return SatzDerVorlage(Vorlagenverweis(tabelle, id));
        }

        /// <summary>Der Satz in der Kulturzahldarstellung des Dialogs, ohne Satz leer.</summary>
        public static string SatzText(string tabelle, int id)
        {
            double? satz = Satz(tabelle, id);
            return satz.HasValue ? satz.Value.ToString(CultureInfo.CurrentCulture) : "";
        }

        /// <summary>
        /// Die Summe der Sätze der nicht erlösenden Positionen einer Vorlage, oder <c>null</c>, wenn keine
        /// Vorlage gewählt ist oder keine Position einen Satz trägt.
        /// </summary>
        public static double? SatzDerVorlage(int idVorlage)
        {
            if (idVorlage <= 0) return null;
            double summe = 0;
            bool gesetzt = false;
            foreach (KostenVorlagenPosition p in KostenVorlagenCtrl.Positionen(idVorlage))
            {
                if (p == null || p.IstErloes || p.Satz == null) continue;
                summe += p.Satz.Value; gesetzt = true;
            }
            // Null rather than 0 when no position carries a rate, so "no rate" stays
            // distinguishable from a rate that sums to 0.
            return gesetzt ? summe : (double?)null;
        }

        /// <summary>Der Gesamtsatz in der Kulturzahldarstellung, oder leer, wenn keiner da ist.</summary>
        public static string SatzTextDerVorlage(int idVorlage)
        {
            double? satz = SatzDerVorlage(idVorlage);
            return satz.HasValue ? satz.Value.ToString(CultureInfo.CurrentCulture) : "";
        }

        /// <summary>Der Betrag in der Kulturzahldarstellung, ohne Betrag leer.</summary>
        public static string BetragText(string tabelle, DataRow r)
        {
            double b = Betrag(tabelle, r);
            // A zero amount shows as empty, not as "0"; at most two decimals are shown.
            return b > 0 ? b.ToString("0.##", CultureInfo.CurrentCulture) : "";
        }

        /// <summary>
        /// Betrag der Katalogzeile: jede nicht erlösende Position der Investitionsvorlage mit Satz wird – absolut oder mit
        /// der Bezugsgröße der Zeile zu ihrer Bemessung – bewertet. Positionen ohne passende Bezugsgröße tragen nichts bei.
        /// </summary>
        public static double Betrag(string tabelle, DataRow r)
        {
            if (r == null || string.IsNullOrEmpty(tabelle)) return 0;
            // Case is ignored here, unlike in Satz and Einheit, which match the table name by
            // ordinal comparison.
            Katalogkostengewerk gewerk = Gewerk(tabelle, StringComparison.OrdinalIgnoreCase);
            if (gewerk == null) return 0;
            int vorlage = Ganz(r, "ID_KostenVorlageInvestition");
            if (vorlage <= 0) return 0;
            double summe = 0;
            foreach (KostenVorlagenPosition p in KostenVorlagenCtrl.Positionen(vorlage))
            {
                if (p == null || p.IstErloes || p.Satz == null) continue;
                double? betrag = Positionsbetrag(gewerk, r, p);
                // Only positive position amounts are added, so Betrag is never negative and is 0
                // when nothing applies.
                if (betrag.HasValue && betrag.Value > 0) summe += betrag.Value;
            }
            return summe;
        }

        private static double? Positionsbetrag(Katalogkostengewerk gewerk, DataRow r, KostenVorlagenPosition p)
        {
            // Absolute assessments take the rate as the amount itself and need no reference
            // quantity from the row.
            if (Katalogkostenabgleich.Absolut(p.Bemessung)) return p.Satz.Value;
            Katalogkostenfeld bedarf = null;
            // The first field with the same assessment and a reference column wins; fields without
            // a reference column are skipped, not treated as a match.
            foreach (Katalogkostenfeld f in gewerk.Felder)
                if (string.Equals(f.Bemessung, p.Bemessung, StringComparison.Ordinal) && !string.IsNullOrEmpty(f.Bezugsspalte))
                { bedarf = f; break; }
            if (bedarf == null) return null;
            // A Bezugsteiler of 0 counts as 1, so the division never yields infinity or NaN.
            // Example: column value 2500 with divisor 1000 gives quantity 2.5, and a rate of 400
            // gives 1000.
            double menge = Zahl(r, bedarf.Bezugsspalte) / (bedarf.Bezugsteiler == 0 ? 1 : bedarf.Bezugsteiler);
            // A quantity of zero or less (including a missing or unreadable column, which reads as
            // 0) contributes nothing rather than a zero or negative amount.
            return menge > 0 ? p.Satz.Value * menge : null;
        }

        /// <summary>Der Verweis auf die Investitionsvorlage eines Datensatzes, oder 0.</summary>
        private static int Vorlagenverweis(string tabelle, int id)
        {
            try
            {
                object o = DataRepository.ExecuteScalar(
                    $"SELECT \"ID_KostenVorlageInvestition\" FROM \"{tabelle}\" WHERE \"ID\" = ?",
                    new DbParam("@id", id));
                return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
            }
            catch { return 0; }
        }

        // ===== Stromspeicher-Sätze einer Anlage =============================================================================

        /// <summary>
        /// Die für die Leistungsbilanz gehaltenen Stromspeichersätze einer Anlage.
        /// Je Satz gilt die Rangfolge Positionen der Anlage → Satzvorlage an Projektkopie → Satzvorlage am Katalog.
        /// </summary>
        public sealed class Stromspeichersaetze
        {
            public double? CCapEurProKwh;   /// <summary>Speicherkapazität, €/kWh.</summary>
            public double? CPowEurProKw;    /// <summary>Speicherleistung, €/kW.</summary>
            public double? IFixEur;         /// <summary>Fester Investitionsbetrag, €.</summary>
            public double? CVerEurProKwh;   /// <summary>Einsatzabhängige Kosten, €/kWh.</summary>

            /// <summary>Je gefundenem Satz die Stufe (<see cref="KatalogkostensatzCtrl.QUELLE_POSITION"/>,
            /// <see cref="KatalogkostensatzCtrl.QUELLE_PROJEKTKOPIE"/> oder <see cref="KatalogkostensatzCtrl.QUELLE_KATALOG"/>), deren Wert er liefert.</summary>
            public readonly Dictionary<string, string> Quelle = new Dictionary<string, string>(StringComparer.Ordinal);

            /// <summary>Je nicht ermittelbarem Satz eine Meldung.</summary>
            public readonly List<string> Datenluecken = new List<string>();
        }

        /// <summary>Schlüssel der Stromspeichersätze.</summary>
        public const string SATZ_CCAP = "c_cap";   // Kapazität
        public const string SATZ_CPOW = "c_pow";   // Leistung
        public const string SATZ_IFIX = "I_fix";   // Festbetrag
        public const string SATZ_CVER = "c_ver";   // einsatzabhängig

        /// <summary>
        /// Die Stromspeichersätze einer Katalogzeile: <c>Tab_Stromspeicher</c> (Projektkopie) mit <c>Tab_Stromspeicher_STAMM</c>
        /// (Katalog) als Rückfallebene; mit <paramref name="idAnlage"/> gehen die Positionen der Anlage vor. Jede Stufe
        /// folgt nur, wenn die vorige keinen Wert liefert; eine leere Vorlage gilt als kein Wert.
        /// </summary>
        public static Stromspeichersaetze Stromspeicher(string tabelle, int id, int idAnlage = 0)
        {
            Stromspeichersaetze s = new Stromspeichersaetze();
            // Rangfolge: Anlagenmaßnahme → Projektkopie → Katalog. Eine leere
            // Vorlage gilt als kein Wert und liefert keinen Satz.
            List<(string Quelle, Dictionary<string, double> Saetze)> stufen = new List<(string, Dictionary<string, double>)>();
            try
            {
                // The plant's own positions go first, so they override both template levels.
                if (idAnlage > 0)
                    stufen.Add((QUELLE_POSITION, SaetzeDerAnlage(idAnlage)));
                bool kopie = string.Equals(tabelle, "Tab_Stromspeicher", StringComparison.Ordinal);
                bool stamm = string.Equals(tabelle, "Tab_Stromspeicher_STAMM", StringComparison.Ordinal);
                // Template levels are only added for the two battery-storage tables and a positive
                // ID; for other tables only the plant level can supply rates.
                if ((kopie || stamm) && id > 0)
                {
                    (int invest, int betrieb, int quellStamm) = Verweise(tabelle, id, kopie);
                    stufen.Add((kopie ? QUELLE_PROJEKTKOPIE : QUELLE_KATALOG, SaetzeDerVorlagen(invest, betrieb)));
                    // A project copy falls back to the catalogue row it was made from; a catalogue
                    // row has no further level.
                    if (kopie && quellStamm > 0)
                    {
                        (int investStamm, int betriebStamm, _) = Verweise("Tab_Stromspeicher_STAMM", quellStamm, false);
                        stufen.Add((QUELLE_KATALOG, SaetzeDerVorlagen(investStamm, betriebStamm)));
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while reading keeps the levels gathered so far; the rates are still
                // chosen from those, and missing ones are reported below.
                s.Datenluecken.Add($"Kostensaetze nicht lesbar: {ex.Message}");
            }
            // Each rate is chosen independently, so different rates may come from different
            // levels.
            s.CCapEurProKwh = Waehle(s, stufen, SATZ_CCAP);
            s.CPowEurProKw = Waehle(s, stufen, SATZ_CPOW);
            s.IFixEur = Waehle(s, stufen, SATZ_IFIX);
            s.CVerEurProKwh = Waehle(s, stufen, SATZ_CVER);
            return s;
        }

        private static double? Waehle(Stromspeichersaetze s, List<(string, Dictionary<string, double>)> stufen, string satz)
        {
            // The first level holding the key wins, even with a value of 0; an empty template
            // holds no keys and so falls through.
            foreach (var (quelle, saetze) in stufen)
                if (saetze != null && saetze.TryGetValue(satz, out double wert))
                { s.Quelle[satz] = quelle; return wert; }
            // Each rate found at no level adds exactly one message.
            s.Datenluecken.Add($"{satz}: keine Kostenposition der Anlage, keine Satzvorlage an Projektkopie oder Katalogsatz");
            return null;
        }

        // ===== Satzvorlagen: Übernahme in die Anlage =========================================================================

        /// <summary>Herkunft eines gefundenen Satzes: die Satzposition der eigenen Anlage, die Vorlage an der Projektkopie
        /// oder die Vorlage am Katalog.</summary>
        public const string QUELLE_POSITION = "Position";
        public const string QUELLE_PROJEKTKOPIE = "Projektkopie";
        public const string QUELLE_KATALOG = "Katalog";

        /// <summary>Je Satz die Posten einer Vorlage: der Wert und ihre Kategorie (1 Investition,
        /// 2 Betrieb) sowie Bemessung und Bezeichnung der ersten Position, an der er hängt.</summary>
        private sealed class Vorlagenposten
        {
            public double Wert;
            public int Kategorie;
            public string Bemessung = "";
            public string Bezeichnung = "";
        }

        /// <summary>Der Satzschlüssel einer Position aus Kategorie und Bemessung.
        /// Ohne Entsprechung in der Speicherkosten-Entfaltung gibt es keinen Satz.</summary>
        internal static string SatzVon(int kategorie, string bemessung)
        {
            // Category 1 is investment, category 2 operation. Two investment assessments both map
            // to c_pow, so their values add up to one rate.
            if (kategorie == 1)
            {
                if (string.Equals(bemessung, "EUR_PRO_KWH_KAPAZITAET", StringComparison.Ordinal)) return SATZ_CCAP;
                if (string.Equals(bemessung, "EUR_PRO_KW_LEISTUNG", StringComparison.Ordinal)) return SATZ_CPOW;
                if (string.Equals(bemessung, "EUR_PRO_KW_ELEKTRISCH", StringComparison.Ordinal)) return SATZ_CPOW;
                if (string.Equals(bemessung, "BETRAG", StringComparison.Ordinal)) return SATZ_IFIX;
                return null;
            }
            if (kategorie == 2)
            {
                if (string.Equals(bemessung, "EUR_PRO_KWH_ELEKTRISCH", StringComparison.Ordinal)) return SATZ_CVER;
                return null;
            }
            return null;
        }

        private static void Addiere(Dictionary<string, double> d, string satz, double wert)
        {
            // NaN, infinite and negative values are dropped without a message; repeated keys are
            // summed.
            if (satz == null || double.IsNaN(wert) || double.IsInfinity(wert) || wert < 0) return;
            d[satz] = d.TryGetValue(satz, out double a) ? a + wert : wert;
        }

        /// <summary>Die Speichersätze aus den Kostenpositionen der Anlage (Investition und Betrieb). Erlöse und
        /// Zuschüsse zählen nicht; bewertet werden nur Positionen, die spätestens in Jahr 1 beginnen.
        /// Ohne Einheitpreis zählt beim Festbetrag der eingegebene Wert.</summary>
        private static Dictionary<string, double> SaetzeDerAnlage(int idAnlage)
        {
            Dictionary<string, double> d = new Dictionary<string, double>(StringComparer.Ordinal);
            DataTable t = DataRepository.GetDataTable(
                    "SELECT KategorieID, Bemessung, Einheitpreis, EingegebenerWert, IstErloes, Kostenart, StartJahr "
                    + "FROM Tab_ProjektWerte WHERE ID_Anlage = ? AND KomponentenID = ? "
                    + "AND KategorieID IN (1, 2)",
                    new DbParam("@a", idAnlage), new DbParam("@k", 5));
            if (t == null) return d;
            foreach (DataRow row in t.Rows)
            {
                if (row["IstErloes"] != DBNull.Value && Convert.ToBoolean(row["IstErloes"], CultureInfo.InvariantCulture)) continue;
                if (string.Equals(Convert.ToString(row["Kostenart"], CultureInfo.InvariantCulture), "ZUSCHUSS", StringComparison.Ordinal)) continue;
                // A missing start year counts as year 1; positions starting after year 1 are left
                // out.
                if (row["StartJahr"] != DBNull.Value && Convert.ToInt32(row["StartJahr"], CultureInfo.InvariantCulture) > 1) continue;
                string satz = SatzVon(Convert.ToInt32(row["KategorieID"], CultureInfo.InvariantCulture),
                    Convert.ToString(row["Bemessung"], CultureInfo.InvariantCulture));
                if (satz == null) continue;
                // A unit price always takes precedence; the entered value is only used for the
                // fixed amount and only when positive.
                if (row["Einheitpreis"] != DBNull.Value)
                    Addiere(d, satz, Convert.ToDouble(row["Einheitpreis"], CultureInfo.InvariantCulture));
                else if (satz == SATZ_IFIX && row["EingegebenerWert"] != DBNull.Value
                    && Convert.ToDouble(row["EingegebenerWert"], CultureInfo.InvariantCulture) > 0)
                    Addiere(d, satz, Convert.ToDouble(row["EingegebenerWert"], CultureInfo.InvariantCulture));
            }
            return d;
        }

        /// <summary>Je Satz die Summe seiner Positionswerte aus Investitions- und Betriebsvorlage; absolute Posten ohne
        /// Satz zählen mit ihrem Nettobetrag.</summary>
        private static Dictionary<string, double> SaetzeDerVorlagen(int idInvestition, int idBetrieb)
        {
            Dictionary<string, double> d = new Dictionary<string, double>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, Vorlagenposten> entfaltet in PostenDerVorlagen(idInvestition, idBetrieb))
                d[entfaltet.Key] = entfaltet.Value.Wert;
            return d;
        }

        private static Dictionary<string, Vorlagenposten> PostenDerVorlagen(int idInvestition, int idBetrieb)
        {
            Dictionary<string, Vorlagenposten> d = new Dictionary<string, Vorlagenposten>(StringComparer.Ordinal);
            // The investment template is read as category 1 and the operation template as category
            // 2, whatever categories its positions carry.
            foreach ((int id, int kategorie) in new[] { (idInvestition, 1), (idBetrieb, 2) })
            {
                if (id <= 0) continue;
                foreach (KostenVorlagenPosition p in KostenVorlagenCtrl.Positionen(id))
                {
                    if (p == null || p.IstErloes) continue;
                    // A position without a rate still counts with its net amount when its
                    // assessment is absolute.
                    double? wert = p.Satz ?? (Katalogkostenabgleich.Absolut(p.Bemessung) ? p.BetragNetto : (double?)null);
                    if (!wert.HasValue) continue;
                    string satz = SatzVon(kategorie, p.Bemessung);
                    if (satz == null || double.IsNaN(wert.Value) || double.IsInfinity(wert.Value) || wert.Value < 0) continue;
                    // Further positions for the same key only add their value; category,
                    // assessment and name stay those of the first.
                    if (d.TryGetValue(satz, out Vorlagenposten bisher))
                        bisher.Wert += wert.Value;
                    else
                        d[satz] = new Vorlagenposten { Wert = wert.Value, Kategorie = kategorie,
                            Bemessung = p.Bemessung ?? "", Bezeichnung = p.Bezeichnung ?? "" };
                }
            }
            return d;
        }

        /// <summary>Einheit des Satzes.</summary>
        private static string EinheitDesSatzes(string satz)
            => satz == SATZ_CCAP ? "€/kWh" : satz == SATZ_CPOW ? "€/kW" : satz == SATZ_IFIX ? "€" : "€/kWh";

        // ----- Zeile je vorhandenem Speicher-Satz ---------------------------------------------------------------

        /// <summary>Anzeigename des Satzes im Dialog.</summary>
        public static string NameDesSatzes(string satz)
            => satz == SATZ_CCAP ? WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZ_CCAP
                : satz == SATZ_CPOW ? WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZ_CPOW
                : satz == SATZ_IFIX ? WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZ_IFIX
                : WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZ_CVER;

        /// <summary>Die eigene Projektkopie der Anlage – die einzige, deren Kostenpositionen an der Anlage stehen.</summary>
        private static int ProjektkopieDerAnlage(int idAnlage)
        {
            if (idAnlage <= 0) return 0;
            object o = DataRepository.ExecuteScalar("SELECT ID_SP FROM Tab_Energieanlagen WHERE ID = ?",
                new DbParam("@id", idAnlage));
            if (o == null || o == DBNull.Value) return 0;
            try { return Convert.ToInt32(o, CultureInfo.InvariantCulture); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return 0; }
        }

        /// <summary>Eine Stromspeichersätze-Zeile des Dialogs.</summary>
        public sealed class Vorlagenzeile
        {
            public string Satz = "";
            public int Kategorie;
            public string Bemessung = "";
            public string Bezeichnung = "";
            public double Wert;
            public string Quelle = "";      // QUELLE_PROJEKTKOPIE | QUELLE_KATALOG
            public string Herkunft = "";    // bei einer Projektkopievorlage: der Name der Vorlage, aus der sie stammt
            public bool Ueberdeckt;         // die Anlage trägt den Satz schon als eigene Position
        }

        /// <summary>
        /// Je vorhandenem Speicher-Satz der Anlage: aus welcher Vorlage er kommt, wie viel er wiegt und ob die Anlage ihn
        /// schon als eigene Position trägt. Für die Zeilen des Dialogs; die Sätze selbst führt <see cref="Stromspeicher"/>.
        /// </summary>
        public static IReadOnlyList<Vorlagenzeile> StromspeicherVorlagenzeilen(int idAnlage)
        {
            List<Vorlagenzeile> zeilen = new List<Vorlagenzeile>();
            try
            {
                int idSpeicher = ProjektkopieDerAnlage(idAnlage);
                // Without a project copy at the plant there are no rows, not even from the
                // catalogue.
                if (idSpeicher <= 0) return zeilen;
                Dictionary<string, double> posten = SaetzeDerAnlage(idAnlage);
                List<(string Quelle, Dictionary<string, Vorlagenposten> Entfaltet)> stufen = new List<(string, Dictionary<string, Vorlagenposten>)>();
                (int invest, int betrieb, int stamm) = Verweise("Tab_Stromspeicher", idSpeicher, true);
                stufen.Add((QUELLE_PROJEKTKOPIE, PostenDerVorlagen(invest, betrieb)));
                if (stamm > 0)
                {
                    (int investStamm, int betriebStamm, _) = Verweise("Tab_Stromspeicher_STAMM", stamm, false);
                    stufen.Add((QUELLE_KATALOG, PostenDerVorlagen(investStamm, betriebStamm)));
                }
                // Fixed order c_cap, c_pow, I_fix, c_ver; at most one row per rate, taken from the
                // first level holding it.
                foreach (string satz in new[] { SATZ_CCAP, SATZ_CPOW, SATZ_IFIX, SATZ_CVER })
                    foreach (var (quelle, entfaltet) in stufen)
                        if (entfaltet.TryGetValue(satz, out Vorlagenposten p))
                        {
                            // Bei einer Projektkopie die Herkunft ihrer Vorlage; beim Katalog keine.
                            string herkunft = string.Equals(quelle, QUELLE_PROJEKTKOPIE, StringComparison.Ordinal)
                                ? Satzvorlagenkopie.HerkunftName(p.Kategorie == 1 ? invest : betrieb) : "";
                            zeilen.Add(new Vorlagenzeile
                            {
                                Satz = satz, Kategorie = p.Kategorie, Bemessung = p.Bemessung, Bezeichnung = p.Bezeichnung,
                                Wert = p.Wert, Quelle = quelle, Ueberdeckt = posten.ContainsKey(satz), Herkunft = herkunft
                            });
                            break;
                        }
            }
            catch (Exception) { zeilen.Clear(); }
            return zeilen;
        }

        /// <summary>Die Zeile als Text: Name, Zahl (Kulturzahl), Einheit und Herkunft – mit eigenem Text, wenn die
        /// Anlage den Satz schon als Position hat.</summary>
        public static string VorlagenzeileText(Vorlagenzeile z, CultureInfo kultur)
        {
            if (z == null) return "";
            // A null culture falls back to the current culture.
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            // A row from the catalogue never shows an origin; a copy row shows its origin only
            // when one is named.
            string quelle = string.Equals(z.Quelle, QUELLE_KATALOG, StringComparison.Ordinal)
                ? WindowsFormsApplication1.MyResource.Resource.KOSTEN_CVER_QUELLE_KATALOG
                : string.IsNullOrWhiteSpace(z.Herkunft) ? WindowsFormsApplication1.MyResource.Resource.KOSTEN_CVER_QUELLE_KOPIE
                : string.Format(k, WindowsFormsApplication1.MyResource.Resource.KOSTEN_CVER_QUELLE_KOPIE_HERKUNFT, z.Herkunft.Trim());
            string vorlage = z.Ueberdeckt ? WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_UEBERDECKT
                : WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_ZEILE;
            return string.Format(k, vorlage, NameDesSatzes(z.Satz), z.Wert.ToString("0.0##", k), EinheitDesSatzes(z.Satz), quelle);
        }

        public sealed record Uebernahme(int PositionId, string Meldung);

        /// <summary>
        /// Überträgt einen Satz aus der Satzvorlage der Anlage als eigene Kostenposition der Anlage ins Projekt.
        /// Absolute Bemessungen übernehmen den Wert als Betrag, alle anderen als Einheitpreis.
        /// Trägt die Anlage den Satz schon oder steht eine Position gleichen Namens an ihr, wird nichts angelegt.
        /// </summary>
        public static KatalogkostensatzCtrl.Uebernahme AlsProjektpositionUebernehmen(int idProjekt, int idAnlage, string satz)
        {
            if (idProjekt <= 0 || idAnlage <= 0)
                return new KatalogkostensatzCtrl.Uebernahme(0, WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_FEHLER);
            // The source row comes from the same level order as the dialog, so the adopted value
            // is the one the dialog shows.
            Vorlagenzeile quelle = StromspeicherVorlagenzeilen(idAnlage).FirstOrDefault(v => string.Equals(v.Satz, satz, StringComparison.Ordinal));
            if (quelle == null) return new KatalogkostensatzCtrl.Uebernahme(0, WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_FEHLER);
            if (quelle.Ueberdeckt) return new KatalogkostensatzCtrl.Uebernahme(0, WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_SCHON_POSITION);
            // kein zweiter Posten gleichen Namens an der Anlage
            string anzeige = string.IsNullOrWhiteSpace(quelle.Bezeichnung) ? NameDesSatzes(quelle.Satz) : quelle.Bezeichnung.Trim();
            int stamm = WindowsFormsApplication1.KostenVorlagenUebernahmeCtrl.StammIdSicher(anzeige);
            // The name check is skipped when no master ID is found for the name.
            if (stamm > 0 && KostenPositionCtrl.FindePosition(idProjekt, quelle.Kategorie, 5, stamm, idAnlage) > 0)
                return new KatalogkostensatzCtrl.Uebernahme(0, string.Format(CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_NAME_BELEGT, anzeige));
            string kostenart = quelle.Kategorie == 1 ? "KAPITALGEBUNDEN"
                : "BETRIEBSGEBUNDEN";
            // Component 5 is the same component SaetzeDerAnlage reads, so the new position covers
            // the rate from then on.
            int id = KostenProjektPositionenCtrl.Neu(idProjekt, 5,
                quelle.Kategorie, anzeige, kostenart, quelle.Bemessung, idAnlage);
            if (id <= 0) return new KatalogkostensatzCtrl.Uebernahme(0, WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_FEHLER);
            BemessungKatalog.Info info = BemessungKatalog.Finde(quelle.Bemessung);
            // An assessment unknown to the catalogue is treated as absolute, so the value is
            // stored as an amount.
            bool absolut = info == null || info.Absolut;
            // Amount and unit price are exclusive: absolute gives the amount and no unit price,
            // otherwise amount 0 with the value as unit price.
            KostenPositionCtrl.SetzeBetragMitZusatz(id, absolut ? quelle.Wert : 0,
                new KostenPositionCtrl.Zusatz { Kostenart = kostenart, Bemessung = quelle.Bemessung, Menge = null,
                    Einheitpreis = absolut ? null : quelle.Wert, IstErloes = false });
            return new KatalogkostensatzCtrl.Uebernahme(id, string.Format(CultureInfo.CurrentCulture,
                WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_UEBERNOMMEN, NameDesSatzes(quelle.Satz)));
        }

        /// <summary>Warum die Vorlage als Projektkopievorlage gesperrt ist, oder leer, wenn sie es nicht ist.
        /// Gesperrt ist sie, wenn Projektkopien von Stromspeichern auf sie verweisen und kein Katalogsatz sie trägt;
        /// die Meldung nennt die verweisenden Einträge.</summary>
        public static string ProjektkopieSperrgrund(int idVorlage)
        {
            if (idVorlage <= 0) return "";
            try
            {
                List<string> verweise = new List<string>();
                string tabelle = "Tab_Stromspeicher";
                foreach (int kategorie in new[] { 1, 2 })
                {
                    string spalte = KatalogkostenSaatSchema.Verweisspalte(kategorie);
                    // A reference column missing in this schema is skipped rather than failing the
                    // query.
                    if (!DataRepository.SpalteVorhanden(tabelle, spalte)) continue;
                    DataTable t = DataRepository.GetDataTable(
                        $"SELECT \"Bezeichner\" FROM \"{tabelle}\" WHERE \"{spalte}\" = ? ORDER BY \"ID\"",
                        new DbParam("@v", idVorlage));
                    if (t == null) continue;
                    foreach (DataRow row in t.Rows)
                    {
                        string meldung = "„" + Convert.ToString(row[0], CultureInfo.InvariantCulture) + "“";
                        // The same label from both categories is listed once; order follows ID,
                        // investment references first.
                        if (!verweise.Contains(meldung)) verweise.Add(meldung);
                    }
                }
                if (verweise.Count == 0) return "";
                // Trägt ein Katalogsatz die Vorlage, ist sie nicht gesperrt.
                if (VonKatalogsatzGetragen(idVorlage)) return "";
                return string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.KOSTEN_SATZVORLAGE_PROJEKTKOPIE_GESPERRT,
                    string.Join(", ", verweise));
            }
            catch (Exception) { return ""; }
        }

        /// <summary>Ob irgendeine Katalogzeile eines Gewerks (einschließlich Wechselrichter) die Vorlage
        /// als Investitions- oder Betriebsvorlage trägt.</summary>
        private static bool VonKatalogsatzGetragen(int idVorlage)
        {
            // The inverter trade is checked as well even though it is not in the seed-schema trade
            // list.
            foreach (Katalogkostengewerk g in KatalogkostenSaatSchema.GEWERKE.Concat(new[] { GeraetekostenEntfallSchema.GEWERK_WECHSELRICHTER }))
            {
                string tabelle = g.Katalog;
                // Tables or columns missing in this database are skipped, so a missing schema
                // means "not carried".
                if (!DataRepository.TabelleVorhanden(tabelle)) continue;
                foreach (int kategorie in new[] { 1, 2 })
                {
                    string spalte = KatalogkostenSaatSchema.Verweisspalte(kategorie);
                    if (!DataRepository.SpalteVorhanden(tabelle, spalte)) continue;
                    object o = DataRepository.ExecuteScalar($"SELECT COUNT(*) FROM \"{tabelle}\" WHERE \"{spalte}\" = ?",
                        new DbParam("@v", idVorlage));
                    if (o != null && o != DBNull.Value && Convert.ToInt64(o, CultureInfo.InvariantCulture) > 0) return true;
                }
            }
            return false;
        }

        /// <summary>Die Vorlagenverweise einer Stromspeicher-Zeile; mit <paramref name="mitStamm"/> auch der Verweis auf ihr Katalogelement.</summary>
        private static (int invest, int betrieb, int stamm) Verweise(string tabelle, int id, bool mitStamm)
        {
            List<string> spalten = new List<string>();
            string[] erforderlich = { "ID_KostenVorlageInvestition", KatalogkostenSaatSchema.Verweisspalte(2) };
            // Only columns that exist are selected; a missing column reads as 0 through Ganz.
            foreach (string s in erforderlich.Concat(mitStamm ? new[] { "ID_Stamm" } : Array.Empty<string>()))
                if (DataRepository.SpalteVorhanden(tabelle, s)) spalten.Add(s);
            if (spalten.Count == 0) return (0, 0, 0);
            DataTable t = DataRepository.GetDataTable(
                "SELECT " + string.Join(", ", spalten.Select(sp => $"\"{sp}\"")) + $" FROM \"{tabelle}\" WHERE \"ID\" = ?",
                new DbParam("@id", id));
            // An unknown ID gives all references as 0, which later levels treat as "no template".
            if (t == null || t.Rows.Count == 0) return (0, 0, 0);
            DataRow r = t.Rows[0];
            return (Ganz(r, "ID_KostenVorlageInvestition"), Ganz(r, KatalogkostenSaatSchema.Verweisspalte(2)), mitStamm ? Ganz(r, "ID_Stamm") : 0);
        }

        // ===== gemeinsame Hilfen ============================================================================================

        private static int Ganz(DataRow r, string spalte)
        {
            // A missing column, DBNull or unconvertible value all read as 0, so callers need not
            // tell them apart.
            if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return 0;
            try { return Convert.ToInt32(r[spalte], CultureInfo.InvariantCulture); }
            catch { return 0; }
        }

        private static double Zahl(DataRow r, string spalte)
        {
            if (!r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value) return 0;
            try { return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture); }
            catch { return 0; }
        }
    }
}
