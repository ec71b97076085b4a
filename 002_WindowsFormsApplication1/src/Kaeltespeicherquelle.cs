using System.Data;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kältespeicher als Wärmequelle: seine Gaben, ihre Prüfung, sein Zustand in der Simulation und der Randhinweis.
    /// </summary>
    public static class Kaeltespeicherquelle
    {
        /// <summary>Die Gaben eines als Quelle gewählten Kältespeichers.</summary>
        public sealed class Gaben
        {
            /// <summary>Vorlauftemperatur des Speichers in °C.</summary>
            public int Vorlauf;
            /// <summary>Rücklauftemperatur des Speichers in °C.</summary>
            public int Ruecklauf;
            /// <summary>Niedrigste und höchste Temperatur der Kenndaten des Wärmeerzeugers in °C.</summary>
            public double? KennlinieQuelleMinC, KennlinieQuelleMaxC;
            public string Kreisschluss, WeitereWaermepumpe;
            public bool Unbegrenzt;
            public double RegenerationKw;
            public bool FreieKuehlung, KopplungAktiv;
            public double GraedigkeitK = 3;
            /// <summary>Der Wärmeerzeuger der Anlage ist eine Wärmepumpe.</summary>
            public bool IstWaermepumpe = true;
            public string WpTyp = "";
            public bool VerwendungKaelte = true;
            public string Speichername = "";
            public bool Ak3;
        }

        /// <summary>Warum ein Kältespeicher als Wärmequelle nicht geht oder was wegfällt, kein Text wenn alles stimmt.</summary>
        public static string Pruefen(Gaben g)
        {
            // A missing input yields no message, the same as an input that passes every check.
            if (g == null) return null;
            // Keinen leeren Speichernamen in die Hinweise ziehen; Rolle als Ersatz.
            string name = string.IsNullOrEmpty(g.Speichername) ? Resource.PSP_ROLLE_KAELTESPEICHER : g.Speichername;
            // The checks run in a fixed order and only the first failing one is reported, so
            // reordering them changes which message the user sees.
            if (!g.VerwendungKaelte)
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.KWS_MSG_NICHT_KAELTE, name);
            if (!g.IstWaermepumpe)
                return Resource.KWS_MSG_KEINE_WP;
            // An empty type counts as air-to-water, so a heat pump whose type could not be read is
            // rejected.
            if (string.IsNullOrEmpty(g.WpTyp) || g.WpTyp == "Luft-Wasser")
                return Resource.KWS_MSG_LUFTWASSER;
            // Ohne ein stimmiges Temperaturpaar fehlt die Grundlage der Berechnung.
            if (g.Vorlauf <= 0 || g.Ruecklauf <= g.Vorlauf)
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.KWS_MSG_PAAR_FEHLT, name);
            // Der Vorlauf abzüglich der Grädigkeit liegt unter der niedrigsten Temperatur der Kenndaten.
            if (g.KennlinieQuelleMinC.HasValue && g.Vorlauf - g.GraedigkeitK < g.KennlinieQuelleMinC.Value)
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.KWS_MSG_FENSTER,
                    name, g.Vorlauf, g.GraedigkeitK.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture),
                    g.KennlinieQuelleMinC.Value.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture));
            // The connection check's own error text is passed through unchanged.
            if (!string.IsNullOrEmpty(g.Kreisschluss)) return g.Kreisschluss;
            // Eine weitere Wärmepumpe nutzt denselben Speicher als Quelle.
            if (!string.IsNullOrEmpty(g.WeitereWaermepumpe))
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.KWS_MSG_MEHRERE, name, g.WeitereWaermepumpe);
            // Any regeneration setting, unlimited or a positive kW value, is reported, because the
            // store then has a second supply.
            if (g.Unbegrenzt || g.RegenerationKw > 0)
                return Resource.KWS_MSG_REGENERATION;
            if (g.FreieKuehlung || g.KopplungAktiv)
                return Resource.KWS_MSG_ZWEITE_QUELLE;
            if (g.Ak3) return Resource.KWS_MSG_AK3;
            return null;
        }

        /// <summary>
        /// Hinweis für die Simulation, wenn der Rücklauf des Kältespeichers über der höchsten Temperatur der Kenndaten liegt;
        /// kein Hinweis, wenn er darin liegt oder der Erzeuger keine Kenndaten hat.
        /// </summary>
        public static string Randhinweis(Gaben g)
        {
            // The edge is inclusive: a return exactly at the highest characteristic temperature
            // gives no hint. Without characteristic data there is never a hint.
            if (g == null || !g.KennlinieQuelleMaxC.HasValue || g.Ruecklauf <= g.KennlinieQuelleMaxC.Value) return null;
            string name = string.IsNullOrEmpty(g.Speichername) ? Resource.PSP_ROLLE_KAELTESPEICHER : g.Speichername;
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, Resource.KWS_SIM_RANDWEG,
                name, g.Ruecklauf, g.KennlinieQuelleMaxC.Value.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture));
        }

        // === Zustand ===

        /// <summary>Der Puffer ist ein Kältespeicher des Projekts.</summary>
        public static bool IstKaeltespeicher(int idProjekt, int idPuffer)
        {
            return KaeltespeicherInfo(idProjekt, idPuffer) != null;
        }

        /// <summary>
        /// Der Quellpuffer der Anlage, wenn er ein Kältespeicher ihres Projekts ist, sonst 0.
        /// </summary>
        public static int KaeltespeicherDerAnlage(int idProjekt, int idAnlage)
        {
            int psp = WaermesenkeClass.QuellPufferDerAnlage(idProjekt, idAnlage);
            // The project is resolved from the plant when idProjekt is zero or negative, so
            // callers may pass 0 and still get a match.
            if (psp <= 0 || !IstKaeltespeicher(ProjektDerAnlage(idProjekt, idAnlage), psp)) return 0;
            return psp;
        }

        /// <summary>Die Gaben des Kältespeichers und der Anlage aus der Datenbank.</summary>
        public static Gaben Lesen(int idProjekt, int idAnlage, int idPuffer, bool ak3 = false)
        {
            // Every later query uses the resolved project, including the search for other heat
            // pumps.
            idProjekt = ProjektDerAnlage(idProjekt, idAnlage);
            var g = new Gaben { Ak3 = ak3 || Ak3Kernstufe.Wirksam(KonfigurationCtrl.AnlagenkopplungLesen(idProjekt)) };
            var info = KaeltespeicherInfo(idProjekt, idPuffer);
            // A buffer that is not a chilled-water store keeps Vorlauf and Ruecklauf at 0, so
            // Pruefen rejects it at the first check.
            g.VerwendungKaelte = info != null;
            if (info != null)
            {
                g.Speichername = info.Bezeichner ?? "";
                g.Vorlauf = info.Vorlauf;
                g.Ruecklauf = info.Ruecklauf;
            }
            else g.Speichername = WaermesenkeClass.PufferName(idPuffer);

            var dtAnlage = StilleDb.Tabelle("SELECT * FROM Tab_Energieanlagen WHERE ID = ?", StilleDb.Par("@id", DbParamTyp.Integer, idAnlage));
            DataRow r = dtAnlage != null && dtAnlage.Rows.Count > 0 ? dtAnlage.Rows[0] : null;
            // Without a plant row, the defaults stay: a heat pump with an empty type, which
            // Pruefen reports as air-to-water.
            if (r == null) return g;

            // Wärmeerzeuger ist eine Wärmepumpe (ID_Type 1).
            g.IstWaermepumpe = StilleDb.Zahl(StilleDb.Feld(r, "ID_Type"), 0) == 1;
            g.Unbegrenzt = StilleDb.Zahl(StilleDb.Feld(r, "WQ_Unbegrenzt"), 0) != 0;
            g.RegenerationKw = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Regeneration"), 0);
            g.FreieKuehlung = StilleDb.Zahl(StilleDb.Feld(r, "Kuehl_Frei"), 0) == 1;
            g.KopplungAktiv = StilleDb.Zahl(StilleDb.Feld(r, "Kopplung_Aktiv"), 0) == 1;
            // The spread is only overwritten when the column holds a value; otherwise it stays at
            // 3 K.
            if (StilleDb.Feld(r, "Kopplung_Graedigkeit_K") != null)
                g.GraedigkeitK = StilleDb.Kommazahl(StilleDb.Feld(r, "Kopplung_Graedigkeit_K"), 3);
            int idWp = StilleDb.Zahl(StilleDb.Feld(r, "ID_WP"), 0);

            // Wärmepumpentyp und Temperaturfenster der Kenndaten.
            if (g.IstWaermepumpe && idWp > 0)
            {
                g.WpTyp = StilleDb.Text(StilleDb.Scalar("SELECT Typ FROM Tab_WP WHERE ID = ?", StilleDb.Par("@wp", DbParamTyp.Integer, idWp)));

                // Niedrigste und höchste Temperatur aus Tab_Kenndaten.
                var dtFenster = StilleDb.Tabelle("SELECT MIN(Temperatur) AS TMin, MAX(Temperatur) AS TMax FROM Tab_Kenndaten WHERE ID_WP = ?", StilleDb.Par("@wp", DbParamTyp.Integer, idWp));
                // MIN and MAX over no rows give one row of nulls, so both limits stay unset and
                // the window checks are skipped.
                if (dtFenster != null && dtFenster.Rows.Count > 0)
                {
                    var fensterMin = StilleDb.Feld(dtFenster.Rows[0], "TMin");
                    var fensterMax = StilleDb.Feld(dtFenster.Rows[0], "TMax");
                    if (fensterMin != null) g.KennlinieQuelleMinC = StilleDb.Kommazahl(fensterMin, 0);
                    if (fensterMax != null) g.KennlinieQuelleMaxC = StilleDb.Kommazahl(fensterMax, 0);
                }
            }

            // Fehler aus der Prüfung der Quellanbindung.
            if (idPuffer > 0 && idAnlage > 0)
                g.Kreisschluss = WaermesenkeClass.QuellePruefen(idProjekt, idAnlage, idPuffer).Fehler;

            // Eine weitere Wärmepumpe im Projekt mit demselben Puffer als Quelle.
            var dtWeitere = StilleDb.Tabelle("SELECT ID, Bezeichner FROM Tab_Energieanlagen WHERE ID_Projekt = ? AND ID <> ? AND ID_Type = ? AND WQ_Typ = ? AND WQ_ID_Puffer = ? ORDER BY ID", StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt), StilleDb.Par("@id", DbParamTyp.Integer, idAnlage), StilleDb.Par("@typ", DbParamTyp.Integer, 1), StilleDb.Par("@wq", DbParamTyp.VarWChar, "Pufferspeicher"), StilleDb.Par("@psp", DbParamTyp.Integer, idPuffer));
            // Only the first other heat pump by ID is named, even when several share the buffer.
            if (dtWeitere != null && dtWeitere.Rows.Count > 0)
            {
                // Ohne Bezeichner steht die ID.
                string bez = StilleDb.Text(StilleDb.Feld(dtWeitere.Rows[0], "Bezeichner"));
                // An empty name falls back to the plant ID, for example "17".
                g.WeitereWaermepumpe = bez.Length > 0 ? bez : StilleDb.Zahl(StilleDb.Feld(dtWeitere.Rows[0], "ID"), 0).ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
            return g;
        }

        /// <summary>Die Prüfung aus der Datenbank, für die Anlege- und Bearbeitungsseite.</summary>
        public static string Pruefen(int idProjekt, int idAnlage, int idPuffer, bool ak3 = false)
        {
            return Pruefen(Lesen(idProjekt, idAnlage, idPuffer, ak3));
        }

        private static WaermesenkeClass.PufferInfo KaeltespeicherInfo(int idProjekt, int idPuffer)
        {
            // Ids of zero or less never match, so such a buffer never counts as a chilled-water
            // store.
            if (idProjekt <= 0 || idPuffer <= 0) return null;
            foreach (var p in WaermesenkeClass.ProjektPufferListe(idProjekt, "Kaelte"))
                if (p.ID == idPuffer) return p;
            return null;
        }

        private static int ProjektDerAnlage(int idProjekt, int idAnlage)
        {
            if (idProjekt > 0 || idAnlage <= 0) return idProjekt;
            return StilleDb.Zahl(StilleDb.Scalar("SELECT ID_Projekt FROM Tab_Energieanlagen WHERE ID = ?", StilleDb.Par("@id", DbParamTyp.Integer, idAnlage)), 0);
        }

        // === Simulation ===

        /// <summary>
        /// Der Kältespeicher als Wärmequelle der Simulation: sein Gesamtvolumen, seine Temperaturen und seine Schaltschwellen.
        /// </summary>
        public static SimulationPufferspeicher Aufbauen(WaermesenkeClass.PufferInfo p, int idAnlage)
        {
            var q = new SimulationPufferspeicher
            {
                Bezeichner = p.Bezeichner ?? "", Erzeuger = "Wärmequelle",
                ID_Pufferspeicher = p.ID, ID_Projekt = p.ID_Projekt, ID_Anlage = idAnlage,
                Verwendung = "Quelle",
                IstKaeltequelle = true, AusKaeltespeicher = true,
                KaltVorlauf = p.Vorlauf, KaltRuecklauf = p.Ruecklauf,
                SchichtenAnzahl = 1, BereitschaftTemperatur = false,
            };
            // The store is a single layer; the return temperature is passed as the upper and the
            // supply as the lower temperature.
            q.Init(p.Gesamtvolumen, p.Ruecklauf, p.Vorlauf, 0, 10);
            q.RegenerationProStunde = 0;
            // Die Bereitschaftsverluste kommen in kWh am Tag, die Simulation rechnet sie je Stunde ab.
            q.BereitschaftseintragProStunde = p.Bereitschaftsverluste > 0 ? p.Bereitschaftsverluste / 24.0 : 0;
            // Die Schaltschwellen stehen in Prozent.
            q.QuelleSchwelleEin = p.SchwelleEin / 100.0;
            q.QuelleSchwelleAus = p.SchwelleAus / 100.0;
            // The store starts the year fully charged.
            q.VollSetzen();   // zu Beginn voll geladen
            return q;
        }

        /// <summary>Der Kältespeicher bei abgelehnter Quelle oder Fehler, leer und ohne eigene Gaben.</summary>
        public static SimulationPufferspeicher Abgelehnt(int idPuffer, int idProjekt, string bezeichner, int idAnlage)
        {
            var q = new SimulationPufferspeicher { Bezeichner = bezeichner ?? "", Erzeuger = "Wärmequelle",
                ID_Pufferspeicher = idPuffer, ID_Projekt = idProjekt, ID_Anlage = idAnlage,
                Verwendung = "Quelle", AusKaeltespeicher = true };
            // A minimal store with a state of charge of zero, so a rejected source never supplies
            // cold.
            q.Init(1, 1, 0, 0, 10);
            q.SOC = 0;   // keine Kälte
            return q;
        }

        /// <summary>
        /// Nimmt die Prozesskälte der Stunde aus der Regenerationsreihe auf dem Kältespeicher auf, soweit sie in seine Füllung passt, der Rest geht als Überlauf durch.
        /// </summary>
        public static void Regenerieren(SimulationPufferspeicher q, int stunde)
        {
            if (q == null) return;
            // Den Ladewunsch zuerst für die Stunde aus dem Stand vor der Aufnahme.
            if (q.IstKaeltequelle) LadewunschFortschreiben(q);
            ProzesskaelteAufnehmen(q, stunde);
            if (q.IstKaeltequelle) q.KaeltequelleEintragBuchen(stunde);
        }

        /// <summary>
        /// Schaltet den Ladewunsch der Quelle nach dem fehlenden Stand über die Ein- und Ausschwelle und zählt die Stunden mit Ladewunsch.
        /// </summary>
        public static bool LadewunschFortschreiben(SimulationPufferspeicher q)
        {
            // A store with no positive capacity never requests charging.
            if (q == null || !q.IstKaeltequelle || !(q.Q_max > 0)) return false;
            double fehlt = q.Q_max - q.SOC;
            if (fehlt < 0) fehlt = 0;
            // Charging switches on when the deficit is at most the on-threshold and off when it
            // reaches the off-threshold, a hysteresis between the two. For example, with Q_max
            // 100, on at 0.1 and off at 0.5, it switches on at a deficit of 10 and off at 50.
            if (!q.QuelleLadewunsch && fehlt <= q.QuelleSchwelleEin * q.Q_max) q.QuelleLadewunsch = true;
            // The 1e-9 tolerance lets a deficit that lands exactly on the off-threshold still
            // switch the request off, despite rounding.
            if (q.QuelleLadewunsch && fehlt >= q.QuelleSchwelleAus * q.Q_max - 1e-9) q.QuelleLadewunsch = false;
            if (q.QuelleLadewunsch) q.QuelleLadewunschStunden++;
            return q.QuelleLadewunsch;
        }

        private static void ProzesskaelteAufnehmen(SimulationPufferspeicher q, int stunde)
        {
            double[] reihe = q.Regenerationsreihe;
            if (reihe == null || stunde < 0 || stunde >= reihe.Length) return;
            double wunsch = reihe[stunde];
            if (wunsch <= 0) return;
            double aufgenommen = q.Laden(wunsch, stunde);
            if (aufgenommen < 0) aufgenommen = 0;
            if (q.KaelteAufgenommen != null) q.KaelteAufgenommen[stunde] = aufgenommen;
            // The series is overwritten in place, so after the call it holds the overflow rather
            // than the demand, and running it twice for the same hour loads only the remainder.
            reihe[stunde] = wunsch - aufgenommen;   // der Rest ist der Überlauf dieser Stunde
            // Overflows under 1e-9 kWh are treated as zero and do not count as a full hour.
            if (wunsch - aufgenommen > 1e-9)
            {
                q.KaelteueberlaufKwh += wunsch - aufgenommen;
                q.StundenVoll++;
            }
        }

        /// <summary>
        /// Stunden, in denen der Kältespeicher leer war.
        /// </summary>
        public static int StundenUntereGrenze(SimulationPufferspeicher q)
        {
            if (q?.SOC_stuendlich == null) return 0;
            int n = 0;
            foreach (double soc in q.SOC_stuendlich)
                if (soc < 1e-9) n++;
            return n;
        }

        /// <summary>Die im Jahr aufgenommene Kälte insgesamt in kWh.</summary>
        public static double AufgenommenKwh(SimulationPufferspeicher q)
        {
            if (q?.KaelteAufgenommen == null) return 0;
            double k = 0;
            foreach (double v in q.KaelteAufgenommen) k += v;
            return k;
        }
    }
}
