using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Bereinigung der Bauteilkataloge: die Altnamen, unter denen zusammengefuehrte oder
    /// umbenannte Katalogsaetze weiter gefunden werden, der Vergleich zweier Baustoffe, die Vorschau
    /// der Gruppen (<see cref="Bereinigungsgruppe"/>) und ihre Ausfuehrung. Ausgelieferte Saetze
    /// (<c>ReadOnly</c>) bleiben, wie sie sind.
    /// </summary>
    public static class Bauteilkatalogbereinigung
    {
        /// <summary>Trenner der Altnamen eines Satzes.</summary>
        public const string TRENNER = " · ";

        /// <summary>
        /// Je Katalogsatz seine Altnamen aus dem Register der Art, mit <see cref="TRENNER"/>
        /// verbunden; ohne Register leer.
        /// </summary>
        public static IReadOnlyDictionary<int, string> Altnamen(Katalogsatzart art)
        {
            var ergebnis = new Dictionary<int, string>();
            string tabelle = art == Katalogsatzart.Baustoff
                ? BauteilkatalogRueckverweisSchema.TAB_BAUSTOFF_ALTNAME
                : BauteilkatalogRueckverweisSchema.TAB_AUFBAU_ALTNAME;
            if (!DataRepository.TabelleVorhanden(tabelle)) return ergebnis;
            string spalte = art == Katalogsatzart.Baustoff ? "ID_Baustoff" : "ID_Aufbau";

            DataTable tab = DataRepository.GetDataTable(
                "SELECT \"" + spalte + "\", \"Bezeichner\" FROM \"" + tabelle + "\" ORDER BY \"" + spalte + "\", \"ID\"");
            if (tab == null) return ergebnis;
            foreach (DataRow r in tab.Rows)
            {
                if (r[0] == DBNull.Value || r[1] == DBNull.Value) continue;
                int id = Convert.ToInt32(r[0], CultureInfo.InvariantCulture);
                string name = Convert.ToString(r[1], CultureInfo.InvariantCulture).Trim();
                if (name.Length == 0) continue;
                ergebnis[id] = ergebnis.TryGetValue(id, out string bisher) ? bisher + TRENNER + name : name;
            }
            return ergebnis;
        }

        /// <summary>
        /// Dieselben Stoffwerte: lambda, rho, c, die mu-Spanne und dampfdicht stimmen auf sechs
        /// gueltige Stellen ueberein. Ohne lambda ist kein Stoff einem anderen gleich.
        /// </summary>
        public static bool StoffGleich(BaustoffModel a, BaustoffModel b)
        {
            if (a == null || b == null || a.Lambda == null || b.Lambda == null) return false;
            return Gleich(a.Lambda, b.Lambda) && Gleich(a.Rho, b.Rho) && Gleich(a.Cp, b.Cp)
                && Gleich(Bauteilkatalog.Zahl(a.Zusatz, "Mue_Min"), Bauteilkatalog.Zahl(b.Zusatz, "Mue_Min"))
                && Gleich(Bauteilkatalog.Zahl(a.Zusatz, "Mue_Max"), Bauteilkatalog.Zahl(b.Zusatz, "Mue_Max"))
                && (Bauteilkatalog.Zahl(a.Zusatz, "Dampfdicht") == 1) == (Bauteilkatalog.Zahl(b.Zusatz, "Dampfdicht") == 1);
        }

        /// <summary>
        /// Die Vorschau der gewaehlten Gruppen ueber den Katalog, in der Reihenfolge, in der
        /// <see cref="Ausfuehren"/> sie abarbeitet: gleiche Baustoffe, gleiche Schichtfolgen,
        /// unbenutzte Baustoffe, Baustoffe ohne Klasse.
        /// </summary>
        public static Bereinigungsvorschau Vorschau(IEnumerable<Bereinigungsgruppe> gruppen)
        {
            List<BaustoffModel> stoffe = new BaustoffCtrl().LesenKatalog(null, null);
            Dictionary<int, BaustoffModel> ziele = Stoffziele(stoffe);
            return new Bereinigungsvorschau(gruppen.Distinct().OrderBy(g => g).Select(g => g switch
            {
                Bereinigungsgruppe.BaustoffKennwerte => Posten(g, stoffe.Count, true, stoffe.Where(x => ziele.ContainsKey(x.ID))
                    .Select(x => new Bereinigungssatz(Katalogsatzart.Baustoff, x.ID, x.Bezeichner ?? "", ziele[x.ID].ID, ziele[x.ID].Bezeichner ?? "", null))),
                Bereinigungsgruppe.AufbauSchichtfolge => Schichtfolgen(new BauteilaufbauCtrl().LesenKatalog(null), ziele),
                Bereinigungsgruppe.BaustoffUnbenutzt => Unbenutzte(stoffe, ziele, BaustoffCtrl.KatalogVerwendung()),
                _ => Klassen(stoffe, ziele),
            }).ToList());
        }

        /// <summary>Ein Posten: Zahl der Saetze, Grundmenge und die Zahl der Ziele, in die sie aufgehen.</summary>
        private static Bereinigungsposten Posten(Bereinigungsgruppe g, int grundmenge, bool zaehlbar, IEnumerable<Bereinigungssatz> saetze)
        {
            List<Bereinigungssatz> liste = zaehlbar ? saetze.OrderBy(s => s.Name, StringComparer.CurrentCulture).ThenBy(s => s.Id).ToList() : new List<Bereinigungssatz>();
            return new Bereinigungsposten(g, liste.Count, grundmenge, liste.Where(s => s.ZielId != null).Select(s => s.ZielId).Distinct().Count(), zaehlbar, liste);
        }

        /// <summary>
        /// Je Baustoff, der in einem gleichen aufgeht, der Baustoff, der bleibt. Gleich sind Baustoffe
        /// derselben Gruppe und Klasse und desselben Herstellers mit denselben Stoffwerten
        /// (<see cref="StoffGleich"/>); es bleibt der ausgelieferte, sonst der aelteste. Ein
        /// ausgelieferter Baustoff geht nie auf.
        /// </summary>
        private static Dictionary<int, BaustoffModel> Stoffziele(IReadOnlyList<BaustoffModel> stoffe)
        {
            var ziele = new Dictionary<int, BaustoffModel>();
            var koepfe = new Dictionary<string, List<BaustoffModel>>();
            foreach (BaustoffModel s in stoffe.Where(x => x.Lambda != null).OrderByDescending(x => x.ReadOnly).ThenBy(x => x.ID))
            {
                string rahmen = (s.GruppeCode ?? Bauteilkatalogpruefung.NameNorm(s.Gruppe)) + "|" + s.KlasseCode + "|"
                    + Bauteilkatalogpruefung.NameNorm(s.Hersteller) + "|" + Zahl(s.Lambda);
                if (!koepfe.TryGetValue(rahmen, out List<BaustoffModel> liste)) koepfe[rahmen] = liste = new List<BaustoffModel>();
                BaustoffModel kopf = liste.FirstOrDefault(k => StoffGleich(k, s));
                if (kopf == null) liste.Add(s);
                else if (!s.ReadOnly) ziele[s.ID] = kopf;
            }
            return ziele;
        }

        /// <summary>
        /// Die Katalogaufbauten, deren Schichtfolge der eines frueheren gleicht: gleiche Bauteilart,
        /// Uebergangswiderstaende und Hinterlueftung, je Schicht derselbe Baustoff (nach der
        /// Zusammenfuehrung gleicher Baustoffe), dieselbe Dicke, dieselben Stoffwerte und derselbe
        /// Abschnitt, dazu dieselben Abschnitte. Aufbauten ohne Schicht bleiben aussen vor.
        /// </summary>
        private static Bereinigungsposten Schichtfolgen(IReadOnlyList<BauteilaufbauModel> aufbauten, IReadOnlyDictionary<int, BaustoffModel> ziele)
        {
            var koepfe = new Dictionary<string, BauteilaufbauModel>();
            var saetze = new List<Bereinigungssatz>();
            foreach (BauteilaufbauModel a in aufbauten.Where(x => x.Schichten.Any(s => s != null)).OrderByDescending(x => x.ReadOnly).ThenBy(x => x.ID))
            {
                string folge = string.Join("|", a.Bauteilart, Zahl(Bauteilkatalog.Zahl(a.Zusatz, "Rsi")), Zahl(Bauteilkatalog.Zahl(a.Zusatz, "Rse")),
                    Zahl(Bauteilkatalog.Zahl(a.Zusatz, "Hinterlueftet")))
                    + string.Concat(a.Schichten.Where(s => s != null).Select(s =>
                    {
                        int? stoff = s.ID_Baustoff is int b ? Math.Abs(b) : null;
                        if (stoff is int k && ziele.TryGetValue(k, out BaustoffModel ziel)) stoff = ziel.ID;
                        return "/" + string.Join(";", stoff, Zahl(s.Dicke), Zahl(s.Lambda), Zahl(s.Rho), s.IstLuftschicht, s.Abschnitt,
                            Zahl(Bauteilkatalog.Zahl(s.Zusatz, "R_Quelle")));
                    }))
                    + string.Concat((a.Abschnitte ?? new List<BauteilabschnittModel>()).Where(x => x != null).Select(x => "#" + x.Nummer + ";" + Zahl(x.Flaechenanteil)));
                if (!koepfe.TryGetValue(folge, out BauteilaufbauModel kopf)) koepfe[folge] = a;
                else if (!a.ReadOnly) saetze.Add(new Bereinigungssatz(Katalogsatzart.Aufbau, a.ID, a.Bezeichner ?? "", kopf.ID, kopf.Bezeichner ?? "", null));
            }
            return Posten(Bereinigungsgruppe.AufbauSchichtfolge, aufbauten.Count, true, saetze);
        }

        /// <summary>
        /// Die Baustoffe, die keine Schicht eines Katalogaufbaus traegt, auch nicht ueber einen
        /// gleichen Baustoff, der in ihnen aufgeht; ohne Schichttabelle nicht zaehlbar.
        /// </summary>
        private static Bereinigungsposten Unbenutzte(IReadOnlyList<BaustoffModel> stoffe, IReadOnlyDictionary<int, BaustoffModel> ziele,
            IReadOnlyDictionary<int, int> verwendung)
        {
            if (verwendung == null) return Posten(Bereinigungsgruppe.BaustoffUnbenutzt, stoffe.Count, false, Array.Empty<Bereinigungssatz>());
            var benutzt = new HashSet<int>(verwendung.Where(v => v.Value > 0).Select(v => ziele.TryGetValue(v.Key, out BaustoffModel z) ? z.ID : v.Key));
            return Posten(Bereinigungsgruppe.BaustoffUnbenutzt, stoffe.Count, true, stoffe
                .Where(s => !s.ReadOnly && !ziele.ContainsKey(s.ID) && !benutzt.Contains(s.ID))
                .Select(s => new Bereinigungssatz(Katalogsatzart.Baustoff, s.ID, s.Bezeichner ?? "", null, null, null)));
        }

        /// <summary>
        /// Die Baustoffe ohne Klasse mit ihrem Vorschlag: die Klasse, deren Code oder Name im
        /// Bezeichner steht (innerhalb der Gruppe, soweit sie bekannt ist, und nur, wenn es genau eine
        /// ist), sonst die Restklasse der Gruppe. Ohne Klassenspalte nicht zaehlbar.
        /// </summary>
        private static Bereinigungsposten Klassen(IReadOnlyList<BaustoffModel> stoffe, IReadOnlyDictionary<int, BaustoffModel> ziele)
        {
            List<BaustoffModel> ohne = stoffe.Where(s => !s.ReadOnly && string.IsNullOrEmpty(s.KlasseCode) && !ziele.ContainsKey(s.ID)).ToList();
            if (!DataRepository.SpalteVorhanden(BaustoffCtrl.TABLE, "Klasse_Code"))
                return Posten(Bereinigungsgruppe.BaustoffKlasse, ohne.Count, false, Array.Empty<Bereinigungssatz>());
            var saetze = new List<Bereinigungssatz>();
            foreach (BaustoffModel s in ohne)
            {
                string gruppe = s.GruppeCode ?? Bauteilkatalog.GruppeAusStoffgruppe(s.Gruppe);
                IEnumerable<string> moeglich = string.IsNullOrEmpty(gruppe)
                    ? BauteilkatalogSchema.BAUSTOFF_KLASSEN.Select(k => k.Klasse) : Bauteilkatalog.Klassen(true, gruppe);
                string name = Bauteilkatalogpruefung.NameNorm(s.Bezeichner);
                List<string> imNamen = moeglich.Where(k => name.Contains(k.ToLowerInvariant().Replace('_', ' '), StringComparison.Ordinal)
                    || name.Contains(Bauteilkatalogpruefung.NameNorm(Bauteilkatalog.KlasseText(true, k)), StringComparison.Ordinal)).ToList();
                string vorschlag = imNamen.Count == 1 ? imNamen[0]
                    : string.IsNullOrEmpty(gruppe) ? null : Bauteilkatalog.Klassen(true, gruppe).LastOrDefault(k => k.EndsWith("SONSTIGE", StringComparison.Ordinal));
                if (vorschlag == null) continue;
                saetze.Add(new Bereinigungssatz(Katalogsatzart.Baustoff, s.ID, s.Bezeichner ?? "", null, null, vorschlag));
            }
            return Posten(Bereinigungsgruppe.BaustoffKlasse, ohne.Count, true, saetze);
        }

        /// <summary>
        /// Fuehrt die gewaehlten Gruppen nach ihrer Vorschau in einem Vorgang aus: ein aufgehender
        /// Baustoff oder Aufbau uebergibt seine Verweise (Schichten, Projektkopien, Synonyme,
        /// Zuordnungen, Katalogbauteile) und seine Altnamen dem Satz, der bleibt, und dessen
        /// Altnamen bekommen seinen Namen; ein unbenutzter Baustoff geht mit seinen Synonymen; ein
        /// Baustoff ohne Klasse bekommt den Vorschlag (und die Gruppe der Klasse, wo ihm eine fehlt).
        /// </summary>
        public static Bereinigungsergebnis Ausfuehren(IEnumerable<Bereinigungsgruppe> gruppen)
        {
            Bereinigungsvorschau plan = Vorschau(gruppen);
            var zahlen = new Dictionary<Bereinigungsgruppe, int>();
            int altnamen = 0;
            bool rueckverweis = BauteilkatalogRueckverweisSchema.Lesbar();
            bool stoffAltnamen = DataRepository.TabelleVorhanden(BauteilkatalogRueckverweisSchema.TAB_BAUSTOFF_ALTNAME);
            bool aufbauAltnamen = DataRepository.TabelleVorhanden(BauteilkatalogRueckverweisSchema.TAB_AUFBAU_ALTNAME);
            bool synonyme = DataRepository.TabelleVorhanden("Tab_Baustoffsynonym_STAMM");
            bool zuordnungen = DataRepository.TabelleVorhanden("Tab_Baustoffzuordnung");
            bool bauteile = DataRepository.SpalteVorhanden("Tab_Bauteil_STAMM", "ID_Aufbau");
            bool abschnitte = DataRepository.TabelleVorhanden("Tab_Bauteilabschnitt_STAMM");
            Dictionary<int, BaustoffModel> stoffe = new BaustoffCtrl().LesenKatalog(null, null).ToDictionary(s => s.ID);
            using DbVorgang v = DataRepository.Vorgang();
            try
            {
                foreach (Bereinigungsposten p in plan.Posten.Where(x => x.Zaehlbar))
                {
                    foreach (Bereinigungssatz s in p.Saetze)
                    {
                        var id = new DbParam("@id", s.Id);
                        if (p.Gruppe == Bereinigungsgruppe.BaustoffKlasse)
                        {
                            v.Ausfuehren("UPDATE \"" + BaustoffCtrl.TABLE + "\" SET \"Klasse_Code\" = ?, \"Gruppe_Code\" = COALESCE(\"Gruppe_Code\", ?) WHERE \"ID\" = ?",
                                new DbParam("@k", s.Vorschlag), new DbParam("@g", (object)Bauteilkatalog.GruppeDerBaustoffklasse(s.Vorschlag) ?? DBNull.Value), id);
                            continue;
                        }
                        if (s.ZielId is int ziel && s.Art == Katalogsatzart.Baustoff)
                        {
                            var z = new DbParam("@z", ziel);
                            v.Ausfuehren("UPDATE \"Tab_Bauteilschicht_STAMM\" SET \"ID_Baustoff\" = ? WHERE \"ID_Baustoff\" = ?", z, id);
                            if (rueckverweis) v.Ausfuehren("UPDATE \"Tab_Baustoff\" SET \"ID_Stamm\" = ? WHERE \"ID_Stamm\" = ?", z, id);
                            if (synonyme) v.Ausfuehren("UPDATE \"Tab_Baustoffsynonym_STAMM\" SET \"ID_Baustoff\" = ? WHERE \"ID_Baustoff\" = ?", z, id);
                            if (zuordnungen) v.Ausfuehren("UPDATE \"Tab_Baustoffzuordnung\" SET \"ID_Baustoff\" = ? WHERE \"ID_Baustoff\" = ?", z, id);
                            if (stoffAltnamen)
                            {
                                v.Ausfuehren("UPDATE \"" + BauteilkatalogRueckverweisSchema.TAB_BAUSTOFF_ALTNAME + "\" SET \"ID_Baustoff\" = ? WHERE \"ID_Baustoff\" = ?", z, id);
                                altnamen += Altname(v, BauteilkatalogRueckverweisSchema.TAB_BAUSTOFF_ALTNAME, "ID_Baustoff", ziel, s.Name, s.ZielName,
                                    ("Hersteller", stoffe.TryGetValue(s.Id, out BaustoffModel alt) ? Kurz(alt.Hersteller, 80) : null));
                            }
                        }
                        else if (s.ZielId is int zielAufbau)
                        {
                            var z = new DbParam("@z", zielAufbau);
                            if (bauteile) v.Ausfuehren("UPDATE \"Tab_Bauteil_STAMM\" SET \"ID_Aufbau\" = ? WHERE \"ID_Aufbau\" = ?", z, id);
                            if (rueckverweis) v.Ausfuehren("UPDATE \"Tab_Bauteilaufbau\" SET \"ID_Stamm\" = ? WHERE \"ID_Stamm\" = ?", z, id);
                            if (aufbauAltnamen)
                            {
                                v.Ausfuehren("UPDATE \"" + BauteilkatalogRueckverweisSchema.TAB_AUFBAU_ALTNAME + "\" SET \"ID_Aufbau\" = ? WHERE \"ID_Aufbau\" = ?", z, id);
                                altnamen += Altname(v, BauteilkatalogRueckverweisSchema.TAB_AUFBAU_ALTNAME, "ID_Aufbau", zielAufbau, s.Name, s.ZielName);
                            }
                            v.Ausfuehren("DELETE FROM \"Tab_Bauteilschicht_STAMM\" WHERE \"ID_Aufbau\" = ?", id);
                            if (abschnitte) v.Ausfuehren("DELETE FROM \"Tab_Bauteilabschnitt_STAMM\" WHERE \"ID_Aufbau\" = ?", id);
                            v.Ausfuehren("DELETE FROM \"" + BauteilaufbauCtrl.TABLE + "\" WHERE \"ID\" = ?", id);
                            continue;
                        }
                        // The material goes: after its merge, or as an unused one that a merge may already have taken.
                        if (synonyme) v.Ausfuehren("DELETE FROM \"Tab_Baustoffsynonym_STAMM\" WHERE \"ID_Baustoff\" = ?", id);
                        v.Ausfuehren("DELETE FROM \"" + BaustoffCtrl.TABLE + "\" WHERE \"ID\" = ?", id);
                    }
                    zahlen[p.Gruppe] = p.Zahl;
                }
                v.Commit();
            }
            catch (Exception ex)
            {
                v.Rollback();
                return new Bereinigungsergebnis(false, ex.Message, new Dictionary<Bereinigungsgruppe, int>(), 0, plan);
            }
            return new Bereinigungsergebnis(true, "", zahlen, altnamen, plan);
        }

        /// <summary>
        /// Traegt den Namen des aufgegangenen Satzes als Altnamen des bleibenden ein, wenn er sich
        /// von dessen Namen und seinen Altnamen unterscheidet; liefert 1 fuer einen neuen Eintrag.
        /// </summary>
        private static int Altname(DbVorgang v, string tabelle, string spalte, int ziel, string name, string zielname,
            params (string Spalte, string Wert)[] weitere)
        {
            string altname = Kurz(name, 80);
            if (string.IsNullOrEmpty(altname) || Bauteilkatalogpruefung.NameNorm(altname) == Bauteilkatalogpruefung.NameNorm(zielname)) return 0;
            foreach (DataRow r in v.Lese("SELECT \"Bezeichner\" FROM \"" + tabelle + "\" WHERE \"" + spalte + "\" = ?", new DbParam("@z", ziel)).Rows)
                if (Bauteilkatalogpruefung.NameNorm(Convert.ToString(r[0], CultureInfo.InvariantCulture)) == Bauteilkatalogpruefung.NameNorm(altname)) return 0;
            var spalten = new List<string> { spalte, "Bezeichner" };
            var werte = new List<DbParam> { new DbParam("@z", ziel), new DbParam("@n", altname) };
            foreach (var (s, w) in weitere.Where(x => x.Wert != null))
            {
                spalten.Add(s);
                werte.Add(new DbParam("@w", w));
            }
            v.Ausfuehren("INSERT INTO \"" + tabelle + "\" (" + string.Join(", ", spalten.Select(s => "\"" + s + "\""))
                + ") VALUES (" + string.Join(", ", spalten.Select(_ => "?")) + ")", werte.ToArray());
            return 1;
        }

        /// <summary>Der getrimmte Text, hoechstens <paramref name="laenge"/> Zeichen; leer wird <c>null</c>.</summary>
        private static string Kurz(string text, int laenge)
        {
            string t = (text ?? "").Trim();
            return t.Length == 0 ? null : t.Length <= laenge ? t : t.Substring(0, laenge);
        }

        /// <summary>Eine Zahl auf sechs gueltige Stellen, unabhaengig von der Kultur; leer ohne Wert.</summary>
        private static string Zahl(double? x) => x.HasValue ? x.Value.ToString("G6", CultureInfo.InvariantCulture) : "";

        private static bool Gleich(double? x, double? y)
            => x.HasValue == y.HasValue
            && (!x.HasValue || x.Value.ToString("G6", CultureInfo.InvariantCulture) == y.Value.ToString("G6", CultureInfo.InvariantCulture));
    }
}
