using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zonen und Bauteile eines Gebäudes: die Vorgaben je Bauteilart und die Pflege der
    /// Herkunftsvermerke (U-Wert, Temperaturfaktor, Sonnenschutz), wenn Werte geändert werden.
    /// </summary>
    public partial class GebaeudeZonenCtrl
    {
        /// <summary>Die Herkunft eines von Hand gesetzten Wertes.</summary>
        public const string HERKUNFT_MANUELL = "MANUELL";

        /// <summary>Die Herkunft eines U-Wertes aus dem zugewiesenen Aufbau.</summary>
        public const string HERKUNFT_KATALOG = "KATALOG";

        /// <summary>Die Steuerungen des Sonnenschutzes.</summary>
        public static readonly string[] SONNENSCHUTZ_STEUERUNGEN = { "STRAHLUNG", "DAUERND" };

        /// <summary>Die Sonnenschutzwerte eines Bauteils.</summary>
        public readonly record struct Sonnenschutzwerte(double? FcDirekt, double? FcDiffus, string Steuerung,
            double? Schwelle, bool? HeiztagOffen, bool? Automatik)
        {
            /// <summary>Ob kein Wert gesetzt ist.</summary>
            public bool Leer => FcDirekt == null && FcDiffus == null && string.IsNullOrEmpty(Steuerung)
                && Schwelle == null && HeiztagOffen == null && Automatik == null;

            /// <summary>Wertgleichheit; Zahlen gelten bis 1e-9 als gleich, Texte nach dem Trimmen.</summary>
            public bool Gleich(Sonnenschutzwerte b) =>
                ZahlGleich(FcDirekt, b.FcDirekt) && ZahlGleich(FcDiffus, b.FcDiffus)
                && string.Equals((Steuerung ?? "").Trim(), (b.Steuerung ?? "").Trim(), StringComparison.Ordinal)
                && ZahlGleich(Schwelle, b.Schwelle) && HeiztagOffen == b.HeiztagOffen && Automatik == b.Automatik;

            /// <summary>Die Sonnenschutzwerte, die ein Bauteil trägt; ohne Bauteil leer.</summary>
            public static Sonnenschutzwerte Aus(BauteilModel b) => b == null ? default
                : new Sonnenschutzwerte(b.Sonnenschutz_Fc_Direkt, b.Sonnenschutz_Fc_Diffus, b.Sonnenschutz_Steuerung,
                    b.Sonnenschutz_Schwelle_Wm2, b.Sonnenschutz_Heiztag_Offen, b.Sonnenschutz_Automatik);
        }

        /// <summary>
        /// Die Neigung einer Bauteilart ohne eigene Angabe, in Grad: ein Dach und eine Decke
        /// liegen waagerecht nach oben (0°), eine Bodenplatte nach unten (180°), alles andere
        /// steht senkrecht (90°).
        /// </summary>
        public static double NeigungVorgabe(string bauteilart) => (bauteilart ?? "").Trim() switch
        {
            "DACH" => 0.0,
            "DECKE" => 0.0,
            "BODENPLATTE" => 180.0,
            _ => 90.0
        };

        /// <summary>
        /// Ob eine leere Randbedingung bei dieser Bauteilart „innen“ heißt, also an eine Zone
        /// grenzt (Innenwand und Decke); bei allen anderen heißt sie Außenluft.
        /// </summary>
        public static bool LeerHeisstInnen(string bauteilart)
        {
            string art = (bauteilart ?? "").Trim();
            return art == "INNENWAND" || art == "DECKE";
        }

        /// <summary>
        /// Prüft die Zonen vor der Mehrzonenrechnung: keine Zone doppelt, mindestens eine beheizte
        /// Zone mit Tagessollwert (dem eigenen, sonst <paramref name="sollTag"/> des Gebäudes), jede
        /// beheizte Zone mit Nutzfläche, jede genannte Nachbarzone eine andere Zone des Gebäudes, ein
        /// Bauteil an der Randbedingung ZONE mit Nachbarzone, jeder Luftstrom zwischen zwei
        /// verschiedenen Zonen des Gebäudes mit einem Volumenstrom über 0.
        /// <c>null</c> ohne Einwand, sonst die Meldung des ersten Einwands.
        /// </summary>
        public static string Pruefen(IList<ZoneModel> zonen, IList<ZonenluftstromModel> luftstroeme, double? sollTag)
        {
            List<ZoneModel> liste = (zonen ?? Array.Empty<ZoneModel>()).Where(z => z != null).ToList();
            var ids = new HashSet<int>();
            foreach (ZoneModel z in liste)
                if (!ids.Add(z.ID)) return Meldung(Resource.SIMENG_G6_ZONE_DOPPELT, z.Bezeichner);
            if (!liste.Any(z => z.IstBeheizt && (z.Raumsolltemperatur_Tag ?? sollTag).HasValue))
                return Resource.SIMENG_G6_KEINE_BEHEIZTE_ZONE;
            foreach (ZoneModel z in liste)
            {
                if (z.IstBeheizt && !(z.Nutzflaeche > 0)) return Meldung(Resource.SIMENG_G6_ZONE_OHNE_NUTZFLAECHE, z.Bezeichner);
                foreach (BauteilModel b in z.Bauteile ?? new List<BauteilModel>())
                {
                    if (b == null) continue;
                    // An empty boundary of an inner part without a neighbour stays inside the zone;
                    // only an explicit ZONE boundary needs one.
                    if (b.ID_Nachbarzone is int n)
                    {
                        if (n == z.ID) return Meldung(Resource.SIMENG_G6_NACHBAR_EIGEN, b.Bezeichner, z.Bezeichner);
                        if (!ids.Contains(n)) return Meldung(Resource.SIMENG_G6_NACHBAR_FREMD, b.Bezeichner, z.Bezeichner);
                    }
                    else if (string.Equals((b.Randbedingung ?? "").Trim(), "ZONE", StringComparison.Ordinal))
                        return Meldung(Resource.SIMENG_G6_NACHBAR_FEHLT, b.Bezeichner, z.Bezeichner);
                }
            }
            int nummer = 0;
            foreach (ZonenluftstromModel l in luftstroeme ?? Array.Empty<ZonenluftstromModel>())
            {
                nummer++;
                if (l == null) continue;
                if (l.ID_ZoneA == l.ID_ZoneB || !ids.Contains(l.ID_ZoneA) || !ids.Contains(l.ID_ZoneB))
                    return Meldung(Resource.SIMENG_G6_LUFTSTROM_ZONE, nummer);
                if (!(l.Volumenstrom > 0) || double.IsInfinity(l.Volumenstrom))
                    return Meldung(Resource.SIMENG_G6_LUFTSTROM_WERT, nummer, l.Volumenstrom);
            }
            return null;
        }

        private static string Meldung(string text, params object[] werte) => string.Format(CultureInfo.CurrentCulture, text, werte);

        /// <summary>
        /// Ob ein Sonnenschutz an dem Bauteil bedient werden kann: an transparenten Bauteilen
        /// (Fenster, Vorhangfassade), die an Außenluft grenzen; ohne Randbedingung zählt nur die
        /// Bauteilart.
        /// </summary>
        public static bool SonnenschutzBedienbar(string bauteilart, string randbedingung)
        {
            string art = (bauteilart ?? "").Trim();
            if (art != "FENSTER" && art != "VORHANGFASSADE") return false;
            string rand = (randbedingung ?? "").Trim();
            return rand.Length == 0 || rand == "AUSSENLUFT";
        }

        /// <summary>Unter dieser Neigung (Grad) liegt ein Bauteil waagerecht nach oben, darüber minus 180° nach unten.</summary>
        public const double AZIMUT_NEIGUNG_MIN_GRAD = 10.0;

        /// <summary>
        /// Ob die Rechnung die Himmelsrichtung des Bauteils braucht: wenn es an Außenluft grenzt
        /// (ausdrücklich oder mit leerer Randbedingung, die bei der Art nicht „innen“ heißt) und
        /// weder waagerecht nach oben noch nach unten liegt. Ohne eigene Neigung gilt die der Art.
        /// </summary>
        public static bool BrauchtAzimut(BauteilModel bauteil)
        {
            if (bauteil == null) return false;
            string art = bauteil.Bauteilart ?? "";
            string rand = (bauteil.Randbedingung ?? "").Trim();
            bool aussen = rand.Length == 0 ? !LeerHeisstInnen(art) : rand == "AUSSENLUFT";
            if (!aussen) return false;
            double neigung = bauteil.Neigung ?? NeigungVorgabe(art);
            return neigung >= AZIMUT_NEIGUNG_MIN_GRAD && neigung <= 180.0 - AZIMUT_NEIGUNG_MIN_GRAD;
        }

        /// <summary>
        /// Prüft die Sonnenschutzwerte eines Bauteils: F_c direkt und diffus in [0; 1], eine
        /// bekannte Steuerung und eine Schwelle über 0 W/m². <c>null</c> = in Ordnung.
        /// </summary>
        public static string SonnenschutzPruefen(string bezeichner, double? fcDirekt, double? fcDiffus,
            string steuerung, double? schwelle)
        {
            string name = bezeichner ?? "";
            if (fcDirekt is double d && !(d >= 0 && d <= 1))
                return Bereich(name, "F_c", d, "[0; 1]");
            if (fcDiffus is double f && !(f >= 0 && f <= 1))
                return Bereich(name, "F_c", f, "[0; 1]");
            string s = (steuerung ?? "").Trim();
            if (s.Length > 0 && Array.IndexOf(SONNENSCHUTZ_STEUERUNGEN, s) < 0)
                return string.Format(CultureInfo.CurrentCulture, Resource.BAUTEIL_MSG_BEREICH, name,
                    "Steuerung", s, string.Join(", ", SONNENSCHUTZ_STEUERUNGEN));
            if (schwelle is double w && !(w > 0 && !double.IsInfinity(w)))
                return Bereich(name, "W/m²", w, "(0; ∞)");
            return null;
        }

        /// <summary>
        /// Die Herkunft der Sonnenschutzwerte nach einer Änderung: ohne Werte keine; unverändert
        /// die bisherige; geändert die übergebene (etwa KATALOG), sonst MANUELL.
        /// </summary>
        public static string SonnenschutzHerkunftNachPflege(string bisher, Sonnenschutzwerte vorher,
            Sonnenschutzwerte nachher, string neueHerkunft = null)
        {
            if (nachher.Leer) return null;
            if (nachher.Gleich(vorher)) return bisher;
            return string.IsNullOrEmpty(neueHerkunft) ? HERKUNFT_MANUELL : neueHerkunft;
        }

        /// <summary>
        /// Die Herkunft des Temperaturfaktors nach einer Änderung: ohne Wert keine; unverändert die
        /// bisherige; geändert die übergebene, sonst MANUELL.
        /// </summary>
        public static string TemperaturfaktorHerkunftNachPflege(string bisher, double? vorher, double? nachher,
            string neueHerkunft = null)
        {
            if (nachher == null) return null;
            if (ZahlGleich(vorher, nachher)) return bisher;
            return string.IsNullOrEmpty(neueHerkunft) ? HERKUNFT_MANUELL : neueHerkunft;
        }

        /// <summary>
        /// Die Herkunft des U-Wertes eines gespeicherten Bauteils nach einer Änderung: ein neu
        /// zugewiesener Aufbau bringt seinen U-Wert (KATALOG); ohne Aufbau und ohne U-Wert gibt es
        /// keine Herkunft; ein geänderter U-Wert ist von Hand gesetzt; sonst bleibt die bisherige.
        /// </summary>
        public static string UHerkunftNachPflege(string bisher, int? aufbauVorher, double? uVorher,
            int? aufbauNachher, double? uNachher)
        {
            if (aufbauNachher != aufbauVorher && aufbauNachher.HasValue) return HERKUNFT_KATALOG;
            if (uNachher == null) return null;
            if (aufbauNachher != aufbauVorher || !ZahlGleich(uVorher, uNachher)) return HERKUNFT_MANUELL;
            return bisher;
        }

        /// <summary>
        /// Die Herkunft des U-Wertes eines neuen Bauteils: mit Aufbau (auch einer noch offenen
        /// Katalogwahl) KATALOG; ohne U-Wert keine; sonst die mitgegebene Herkunft, fehlt sie, MANUELL.
        /// </summary>
        public static string UHerkunftNeu(BauteilModel m)
        {
            if (m == null) return null;
            if (m.ID_Aufbau.HasValue) return HERKUNFT_KATALOG;
            if (m.U_Wert == null) return null;
            return string.IsNullOrEmpty(m.U_Herkunft) ? HERKUNFT_MANUELL : m.U_Herkunft;
        }

        /// <summary>
        /// Legt ein Bauteil im laufenden Vorgang in Tab_Bauteil an und gibt seine neue ID zurück.
        /// Geschrieben werden die Spalten, die die Tabelle trägt (später angelegte wie U_Herkunft
        /// oder Flaechenherkunft nur, wenn vorhanden); die U-Herkunft folgt <see cref="UHerkunftNeu"/>.
        /// </summary>
        public static int BauteilEinfuegen(DbVorgang v, BauteilModel b)
        {
            var vorhanden = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (System.Data.DataRow r in v.Lese("PRAGMA table_info(\"Tab_Bauteil\")").Rows)
                vorhanden.Add(Convert.ToString(r["name"], CultureInfo.InvariantCulture) ?? "");
            var werte = new (string Spalte, object? Wert)[]
            {
                ("ID_Zone", b.ID_Zone), ("ID_Aufbau", b.ID_Aufbau), ("ID_Nachbarzone", b.ID_Nachbarzone),
                ("Bezeichner", b.Bezeichner), ("Bauteilart", b.Bauteilart), ("Randbedingung", b.Randbedingung),
                ("Flaeche", b.Flaeche), ("Neigung", b.Neigung), ("Azimut", b.Azimut), ("U_Wert", b.U_Wert),
                ("U_Herkunft", UHerkunftNeu(b)), ("Psi_L", b.Psi_L), ("Psi_L_Herkunft", b.Psi_L_Herkunft),
                ("Temperaturfaktor", b.Temperaturfaktor), ("Temperaturfaktor_Herkunft", b.Temperaturfaktor_Herkunft),
                ("Herkunft", b.Herkunft), ("Flaechenherkunft", b.Flaechenherkunft), ("Quellkennung", b.Quellkennung),
                ("Rang", b.Rang), ("g_Wert", b.g_Wert)
            }.Where(w => vorhanden.Contains(w.Spalte)).ToList();
            string sql = "INSERT INTO \"Tab_Bauteil\" (" + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\""))
                + ") VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")";
            int id = v.EinfuegenUndId(sql, werte.Select(w => new DbParam("@" + w.Spalte, w.Wert ?? DBNull.Value)).ToArray());
            b.ID = id;
            return id;
        }

        /// <summary>
        /// Schreibt ein Bauteil im laufenden Vorgang in seine Zeile von Tab_Bauteil zurück: jede Spalte
        /// der Tabelle, zu der das Modell ein gleichnamiges Feld trägt (ohne ID). Mit
        /// <paramref name="uHerkunftPflegen"/> folgt die U-Herkunft <see cref="UHerkunftNeu"/>; ohne
        /// wird sie geschrieben, wie das Modell sie trägt (etwa beim Zurücknehmen).
        /// </summary>
        public static void BauteilAktualisieren(DbVorgang v, BauteilModel b, bool uHerkunftPflegen)
        {
            var werte = new List<(string Spalte, object? Wert)>();
            foreach (System.Data.DataRow r in v.Lese("PRAGMA table_info(\"Tab_Bauteil\")").Rows)
            {
                string spalte = Convert.ToString(r["name"], CultureInfo.InvariantCulture) ?? "";
                var feld = typeof(BauteilModel).GetField(spalte, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (feld == null || spalte == "ID") continue;
                werte.Add((spalte, spalte == "U_Herkunft" && uHerkunftPflegen ? UHerkunftNeu(b) : feld.GetValue(b)));
            }
            if (werte.Count == 0) return;
            string sql = "UPDATE \"Tab_Bauteil\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                + " WHERE \"ID\" = ?";
            v.Ausfuehren(sql, werte.Select(w => new DbParam("@" + w.Spalte, w.Wert ?? DBNull.Value))
                .Append(new DbParam("@id", b.ID)).ToArray());
        }

        /// <summary>
        /// Die Zonen eines Gebäudes (nach Rang und ID) mit ihren Bauteilen (ebenso geordnet).
        /// Übernommen werden die Spalten, zu denen das Modell ein gleichnamiges Mitglied hat;
        /// leere Werte lassen die Vorgabe des Modells stehen.
        /// </summary>
        public List<ZoneModel> LesenJeGebaeude(int idGebaeude)
        {
            var zonen = new List<ZoneModel>();
            var p = new DbParam("@g", idGebaeude);
            foreach (System.Data.DataRow r in DataRepository.GetDataTable(
                         "SELECT * FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = ? ORDER BY \"Rang\", \"ID\"", p).Rows)
                zonen.Add(Abbilden(r, new ZoneModel { Bauteile = new List<BauteilModel>() }));
            if (zonen.Count == 0) return zonen;
            var jeZone = zonen.ToDictionary(z => z.ID);
            foreach (System.Data.DataRow r in DataRepository.GetDataTable(
                         "SELECT b.* FROM \"Tab_Bauteil\" b JOIN \"Tab_Zone\" z ON z.\"ID\" = b.\"ID_Zone\" "
                         + "WHERE z.\"ID_Gebaeude\" = ? ORDER BY b.\"Rang\", b.\"ID\"", new DbParam("@g", idGebaeude)).Rows)
            {
                BauteilModel b = Abbilden(r, new BauteilModel());
                if (jeZone.TryGetValue(b.ID_Zone, out ZoneModel z)) z.Bauteile.Add(b);
            }
            return zonen;
        }

        /// <summary>
        /// Die Luftströme zwischen Zonen des Gebäudes (beide Zonen gehören ihm); leer, wenn die
        /// Tabelle fehlt.
        /// </summary>
        public List<ZonenluftstromModel> LuftstroemeJeGebaeude(int idGebaeude)
        {
            var liste = new List<ZonenluftstromModel>();
            if (!DataRepository.TabelleVorhanden("Tab_Zonenluftstrom")) return liste;
            foreach (System.Data.DataRow r in DataRepository.GetDataTable(
                         "SELECT l.* FROM \"Tab_Zonenluftstrom\" l "
                         + "JOIN \"Tab_Zone\" a ON a.\"ID\" = l.\"ID_ZoneA\" JOIN \"Tab_Zone\" b ON b.\"ID\" = l.\"ID_ZoneB\" "
                         + "WHERE a.\"ID_Gebaeude\" = ? AND b.\"ID_Gebaeude\" = ? ORDER BY l.\"ID\"",
                         new DbParam("@a", idGebaeude), new DbParam("@b", idGebaeude)).Rows)
                liste.Add(Abbilden(r, new ZonenluftstromModel()));
            return liste;
        }

        /// <summary>Setzt die öffentlichen Felder und Eigenschaften von <paramref name="m"/> aus den
        /// gleichnamigen Spalten der Zeile; leere und nicht wandelbare Werte bleiben aus.</summary>
        private static T Abbilden<T>(System.Data.DataRow r, T m)
        {
            const System.Reflection.BindingFlags OEFFENTLICH = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
            foreach (System.Data.DataColumn c in r.Table.Columns)
            {
                object wert = r[c];
                if (wert == DBNull.Value) continue;
                var feld = typeof(T).GetField(c.ColumnName, OEFFENTLICH);
                var eig = feld == null ? typeof(T).GetProperty(c.ColumnName, OEFFENTLICH) : null;
                Type typ = feld?.FieldType ?? (eig?.CanWrite == true ? eig.PropertyType : null);
                if (typ == null) continue;
                Type basis = Nullable.GetUnderlyingType(typ) ?? typ;
                if (basis != typeof(string) && !basis.IsPrimitive) continue;
                object ziel;
                try { ziel = Convert.ChangeType(wert, basis, CultureInfo.InvariantCulture); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { continue; }
                if (feld != null) feld.SetValue(m, ziel); else eig.SetValue(m, ziel);
            }
            return m;
        }

        private static string Bereich(string name, string feld, double wert, string bereich) =>
            string.Format(CultureInfo.CurrentCulture, Resource.BAUTEIL_MSG_BEREICH, name, feld,
                wert.ToString("0.###", CultureInfo.CurrentCulture), bereich);

        private static bool ZahlGleich(double? a, double? b) =>
            a.HasValue == b.HasValue && (!a.HasValue || Math.Abs(a.Value - b.Value) <= 1e-9);
    }
}
