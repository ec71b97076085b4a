using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die Anlagenart der Solarkollektoren in <c>Tab_Energieanlagen.ID_Type</c>.</summary>
        private const int ANLAGENART_SOLAR = 2;

        /// <summary>Der Solarteil des Laufs; <c>null</c>, wenn das Projekt keine Solaranlage hat.</summary>
        internal sealed partial class Laufergebnis
        {
            public Solarlauf Solar;
        }

        /// <summary>Eine Solaranlage im Lauf: ihre Kollektoren und ihr Ertrag je Stunde [kWh].</summary>
        internal sealed class Solaranlage
        {
            public int IdAnlage;
            public string Bezeichner = "";
            /// <summary>Die Aperturfläche eines Kollektors [m²].</summary>
            public double AperturflaecheM2;
            public int Anzahl = 1;
            /// <summary>Die Einstrahlung auf die Kollektorfläche im Jahr [kWh].</summary>
            public double EinstrahlungKwh;
            public double[] Ertrag = new double[STUNDEN_JAHR];
            /// <summary>Der Strom der Solarpumpe [kWh]: ihre Leistung in jeder Stunde mit Ertrag.</summary>
            public double PumpenstromKwh;
        }

        /// <summary>
        /// Die Solarthermie mit den Pufferspeichern des Laufs: je Stunde deckt der Solarertrag vor
        /// der Kaskade, der Überschuss jeder Anlage lädt die Puffer ihrer Senkenliste, die Puffer entladen in den offenen Bedarf
        /// der Kanäle, die sie bedienen; was keiner aufnimmt, ist Überschuss. Reihen in kWh.
        /// </summary>
        internal sealed class Solarlauf
        {
            public List<Solaranlage> Anlagen = new List<Solaranlage>();
            /// <summary>Die Puffer, ihre Lade- und Entladefolgen und die Senkenlisten der Anlagen (<see cref="KaskadenkontextLesen"/>).</summary>
            public Kaskadenkontext Kontext = new Kaskadenkontext();
            /// <summary>Die Puffer des Laufs in der Folge ihrer Id.</summary>
            public List<SimulationPufferspeicher> Puffer => Kontext.AlleSpeicher;
            public double[] Ertrag = new double[STUNDEN_JAHR];
            public double[] Direkt = new double[STUNDEN_JAHR];
            public double[] Pufferladung = new double[STUNDEN_JAHR];
            public double[] AusPuffer = new double[STUNDEN_JAHR];
            public double[] Ueberschuss = new double[STUNDEN_JAHR];

            /// <summary>
            /// Deckt in Stunde <paramref name="h"/> vom Rest [kWh] zuerst mit dem Solarertrag; der
            /// Überschuss jeder Anlage (nach ihrem Anteil am Ertrag) lädt die Puffer ihrer Ladeaufträge
            /// in deren Folge, jeden bis zur Obergrenze seines Auftrags (<see cref="Laden"/>). Dann
            /// entladen die Puffer in den offenen Bedarf ihrer Kanäle (der Rest verteilt sich auf die
            /// Kanäle im Verhältnis ihres Bedarfs <paramref name="kanalbedarf"/>; <see cref="Entladen"/>).
            /// Danach schließen die Puffer die Stunde (Verluste). Gibt die gedeckte Wärme zurück.
            /// </summary>
            public double Decken(int h, double[] kanalbedarf, double rest)
            {
                double offen = rest > 0 ? rest : 0;
                double direkt = Math.Min(Ertrag[h], offen);
                Direkt[h] = direkt;
                offen -= direkt;
                double ueber = 0;
                foreach (Solaranlage a in Anlagen)
                {
                    double teil = Ertrag[h] > 0 ? (Ertrag[h] - direkt) * a.Ertrag[h] / Ertrag[h] : 0;
                    foreach (Ladeauftrag l in Kontext.Ladeordnung_Stunde(false).Where(l => l.AnlagenID == a.IdAnlage))
                    {
                        if (!(teil > 0)) break;
                        double geladen = Laden(l, teil, h);
                        Pufferladung[h] += geladen;
                        teil -= geladen;
                    }
                    ueber += teil;
                }
                Ueberschuss[h] = ueber > 0 ? ueber : 0;

                double summe = kanalbedarf.Sum();
                Entladen(h, kanalbedarf.Select(b => summe > 0 ? b * offen / summe : 0).ToArray());
                foreach (SimulationPufferspeicher p in Puffer) p.StundeAbschliessen(h);
                return direkt + AusPuffer[h];
            }

            /// <summary>
            /// Lädt aus dem Auftrag <paramref name="l"/> höchstens <paramref name="menge"/> [kWh] in
            /// seinen Puffer, an seiner Einspeisehöhe (ohne Angabe oben), bis zur Obergrenze des Auftrags
            /// und dazu, was der Puffer in der Stunde an den offenen Bedarf <paramref name="offen"/>
            /// seiner Kanäle weitergeben kann (<see cref="SimulationPufferspeicher.Bilanzraum"/>); mit <paramref name="pvUeberschuss"/>
            /// bis zur PV-Obergrenze (<see cref="Ladeauftrag.ObergrenzeStunde"/>). Gibt die geladene Wärme zurück.
            /// </summary>
            internal static double Laden(Ladeauftrag l, double menge, int h, double offen = 0, bool pvUeberschuss = false)
            {
                l.Speicher.EinspeisehoeheAktuell = l.Einspeisehoehe >= 0 ? l.Einspeisehoehe : SimulationPufferspeicher.HOEHE_OBEN;
                return Buchen(l.Speicher, l.AnlagenID, h, l.Speicher.Laden(Math.Min(menge, l.Speicher.Bilanzraum(l.ObergrenzeStunde(pvUeberschuss), offen)), h));
            }

            /// <summary>
            /// Bucht die Ladung <paramref name="kwh"/>, die die Anlage <paramref name="idAnlage"/> in Stunde <paramref name="h"/>
            /// in den Puffer <paramref name="p"/> gab (<see cref="SimulationPufferspeicher.LadungJeAnlage"/>), und gibt sie zurück.
            /// </summary>
            internal static double Buchen(SimulationPufferspeicher p, int idAnlage, int h, double kwh)
            {
                if (!(kwh > 0) || h < 0 || h >= STUNDEN_JAHR) return kwh;
                if (!p.LadungJeAnlage.TryGetValue(idAnlage, out double[] reihe)) p.LadungJeAnlage[idAnlage] = reihe = new double[STUNDEN_JAHR];
                reihe[h] += kwh;
                return kwh;
            }

            private Dictionary<int, double[]> _entladungJeAnlage;

            /// <summary>
            /// Die Entladung der Puffer je ladender Anlage und Stunde [kWh] (Schlüssel: Anlagen-ID, Erzeuger wie
            /// Solaranlage): in jeder Stunde teilen sich Entladung und Inhalt eines Puffers auf seine Lader im
            /// Verhältnis dessen, was jeder in ihm hat (sein Inhalt am Ende der Vorstunde und seine Ladung der Stunde);
            /// so trägt jeder Lader auch die Verluste nach seinem Anteil. Nach dem Lauf einmal gerechnet.
            /// </summary>
            public Dictionary<int, double[]> EntladungJeAnlage()
            {
                if (_entladungJeAnlage != null) return _entladungJeAnlage;
                var aus = new Dictionary<int, double[]>();
                foreach (SimulationPufferspeicher p in Puffer)
                {
                    int[] ids = p.LadungJeAnlage.Keys.ToArray();
                    var inhalt = new double[ids.Length];
                    foreach (int id in ids)
                        if (!aus.ContainsKey(id)) aus[id] = new double[STUNDEN_JAHR];
                    for (int h = 0; h < STUNDEN_JAHR; h++)
                    {
                        double summe = 0;
                        for (int i = 0; i < ids.Length; i++) summe += inhalt[i] += p.LadungJeAnlage[ids[i]][h];
                        if (!(summe > 0)) continue;
                        for (int i = 0; i < ids.Length; i++)
                        {
                            double anteil = inhalt[i] / summe;
                            aus[ids[i]][h] += p.Entladung_stuendlich[h] * anteil;
                            inhalt[i] = p.SOC_stuendlich[h] * anteil;
                        }
                    }
                }
                return _entladungJeAnlage = aus;
            }

            /// <summary>
            /// Entlädt die Puffer in Stunde <paramref name="h"/> in den offenen Bedarf je Kanal
            /// <paramref name="kanal"/> [kWh], je Kanal in seiner Entladefolge (<see cref="Kaskadenkontext.Entladeordnung(int)"/>),
            /// jeden höchstens bis zu seiner Entnahmegrenze (<see cref="SimulationPufferspeicher.EntnahmeObergrenze"/>), und
            /// senkt den offenen Bedarf. Ein Trinkwasserspeicher, dessen oberste Schicht unter der Sperrgrenze
            /// (<see cref="TrinkwasserspeicherFestwerte.Sperrgrenze"/>) liegt, ist gesperrt und zählt die Stunde und den
            /// Bedarf, den er nicht gibt. Ein Puffer mit Frischwassermodul gibt Brauchwasser nur bis zu seiner
            /// Entnahmefähigkeit über der Mindesttemperatur (<see cref="SimulationPufferspeicher.FrischwasserEntnahmefaehigkeit"/>)
            /// und zählt die Stunden, in denen sie nicht reicht. Gibt die entladene Wärme zurück.
            /// </summary>
            internal double Entladen(int h, double[] kanal)
            {
                double summe = 0;
                for (int k = 0; k < kanal.Length; k++)
                    foreach (SimulationPufferspeicher p in Kontext.Entladeordnung(k))
                    {
                        if (!(kanal[k] > 0)) break;
                        // Der Trinkwasserspeicher gibt nichts ab, solange sein oberes Wasser unter der Sperrgrenze liegt.
                        if (p.IstTrinkwasserspeicher && p.T_oben < TrinkwasserspeicherFestwerte.Sperrgrenze(p.VL_eff, p.TwsZapfC, p.RL_eff))
                        {
                            p.TwsSperreZaehlen(h, kanal[k]);
                            continue;
                        }
                        double grenze = p.EntnahmeObergrenze();
                        // Das Frischwassermodul gibt Brauchwasser nur aus dem Wasser über seiner Mindesttemperatur; was fehlt, heizt die Kaskade nach.
                        if (k == Kanal.BRAUCHWASSER && p.Frischwassermodul)
                        {
                            grenze = Math.Min(grenze, p.FrischwasserEntnahmefaehigkeit());
                            if (grenze < kanal[k]) p.FwmNachheizstunden++;
                        }
                        double aus = p.Entladen(Math.Min(kanal[k], grenze), h, k);
                        kanal[k] -= aus;
                        summe += aus;
                    }
                AusPuffer[h] += summe;
                return summe;
            }
        }

        /// <summary>
        /// Liest die Solarthermie und die Puffer des Laufs (<see cref="SolarLesen"/>); ein Erzeuger, dessen Senkenliste
        /// Puffer lädt, aber keine direkte Senke hat oder als Wärmepumpe über den Puffer eingebunden ist (<c>Einbindung</c> „PUFFER“),
        /// deckt in der Kaskade nichts direkt (<see cref="Laufanlage.OhneDirektsenke"/>).
        /// Der Zielpuffer einer Kopplung ist der erste Puffer, den ihre Anlage in der Kaskade lädt (<see cref="Kopplungsvorstufe.Zielpuffer"/>).
        /// </summary>
        static partial void VorrangLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e)
        {
            e.Solar = SolarLesen(idProjekt, klima);
            foreach (Laufanlage a in e.Anlagen)
                a.OhneDirektsenke = e.Solar != null && e.Solar.Kontext.LadenOhnePV.Any(l => l.AnlagenID == a.IdAnlage)
                    && (e.Solar.Kontext.SenkenlisteJeModul.Any(l => l.AnlagenID == a.IdAnlage && !l.HatDirektsenke)
                        || StilleDb.Text(StilleDb.Scalar("SELECT \"Einbindung\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("@id", a.IdAnlage))) == "PUFFER");
            foreach (Kopplungsvorstufe v in e.Kopplungen)
                v.Zielpuffer = e.Solar?.Kontext.LadenOhnePV.FirstOrDefault(l => l.AnlagenID == v.AnlagenID)?.Speicher;
        }

        /// <summary>
        /// Vor der Kaskade: zu Beginn der Stunde nimmt der Zielpuffer einer Kopplung auf, was von ihrer überschüssigen
        /// Wärme in ihn passt (<see cref="Kopplungsvorstufe.SpeicherAufnehmen"/>); dann deckt die Solarthermie mit den Puffern.
        /// </summary>
        static partial void VorrangDecken(Laufergebnis e, int h, double aussen, ref double rest)
        {
            if (e.Solar == null) return;
            foreach (Kopplungsvorstufe v in e.Kopplungen.Where(v => v.Zielpuffer != null && v.UeberschussWaerme_stuendlich[h] > 0))
                v.SpeicherAufnehmen(h, v.Zielpuffer.Laden(v.UeberschussWaerme_stuendlich[h], h));
            double offen = rest;
            rest -= e.Solar.Decken(h, new[] { e.Bedarf[0][h], e.Bedarf[1][h], e.Bedarf[2][h] }, rest);
            // Decken die Puffer den Rest bis auf die Rundung ihrer Teile je Kanal, bleibt keiner.
            if (Math.Abs(rest) <= Rechenrand.Zu(offen)) rest = 0;
        }

        /// <summary>
        /// Die Solaranlagen des Projekts (<c>Tab_Energieanlagen</c> der Art 2 mit ihrer Projektkopie
        /// in <c>Tab_Solarkollektoren</c>) mit ihrem Ertrag je Stunde und die Wärmespeicher des Laufs
        /// (<see cref="KaskadenkontextLesen"/>); <c>null</c> ohne Solaranlage und ohne Puffer. Der Ertrag der Stunde ist Aperturfläche mal
        /// Anzahl mal Einstrahlung G [W/m²] auf die Kollektorebene (Neigung, Azimut und Albedo der Anlage, <see cref="Sonnenstand.Flaeche"/>) mal Wirkungsgrad der Kollektorkennlinie
        /// η = η0 − a1·ΔT/G − a2·ΔT²/G (<c>h0</c>, <c>k1</c>, <c>k2</c>; ΔT die mittlere
        /// Arbeitstemperatur über der Außentemperatur), nie negativ, abzüglich der Kreisverluste (<c>Solar_Kreisverluste</c> [%],
        /// Schritt 496). Die Arbeitstemperatur ist das Mittel aus Vor- und Rücklauf der Anlage, ohne sie das des ersten Puffers,
        /// den sie lädt; mit „Arbeitstemperatur aus Speicher“ (<c>Solar_Arbeitstemperatur_Speicher</c>) das Mittel dieses Puffers
        /// plus Grädigkeit und halbe Spreizung der Anlage. Ohne beide gilt η0 allein. Ohne η0 liefert ein Kollektor nichts.
        /// Führt das Projekt eine gemessene Solarganglinie (erste Kopie in <c>Tab_Solarganglinie</c>), ist sie der Ertrag jeder
        /// Anlage (die Ganglinie führt keine Nennleistung). Die Pumpe (<c>Solar_Pumpenleistung</c> [W]) läuft in jeder Stunde mit Ertrag.
        /// </summary>
        internal static Solarlauf SolarLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima)
        {
            DataTable t = !DataRepository.TabelleVorhanden("Tab_Solarkollektoren") ? new DataTable() : DataRepository.GetDataTable(
                "SELECT a.*, k.* FROM \"Tab_Energieanlagen\" a INNER JOIN \"Tab_Solarkollektoren\" k ON k.\"ID\" = a.\"ID_Solar\" "
                + "WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? ORDER BY a.\"ID\"",
                new DbParam("@p", idProjekt), new DbParam("@t", ANLAGENART_SOLAR));
            var lauf = new Solarlauf { Kontext = KaskadenkontextLesen(idProjekt, t.Rows.Cast<DataRow>().Select(r => StilleDb.Zahl(r[0])).ToList()) };
            if (t.Rows.Count == 0 && lauf.Puffer.Count == 0) return null;
            var (laenge, breite) = SimulationWaermebedarf.Lage(KlimaregionLesen(idProjekt));
            var messung = ProjektganglinieLesen(idProjekt, "Tab_Solarganglinie", "Tab_SolarganglinieDaten");
            foreach (DataRow r in t.Rows)
            {
                var a = new Solaranlage
                {
                    IdAnlage = StilleDb.Zahl(r[0]),
                    Bezeichner = StilleDb.Text(r["Bezeichner"]) ?? "",
                    AperturflaecheM2 = StilleDb.Kommazahl(StilleDb.Feld(r, "Aperturflaeche")),
                    Anzahl = Math.Max(1, StilleDb.Zahl(StilleDb.Feld(r, "Anzahl"), 1)),
                };
                double flaeche = a.AperturflaecheM2 * a.Anzahl;
                SimulationPufferspeicher erster = lauf.Kontext.LadenOhnePV.FirstOrDefault(l => l.AnlagenID == a.IdAnlage)?.Speicher;
                double eta0 = Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(StilleDb.Feld(r, "h0")));
                double a1 = StilleDb.Kommazahl(StilleDb.Feld(r, "k1")), a2 = StilleDb.Kommazahl(StilleDb.Feld(r, "k2"));
                double vorlauf = StilleDb.Kommazahl(StilleDb.Feld(r, "Vorlauf"), double.NaN);
                double ruecklauf = StilleDb.Kommazahl(StilleDb.Feld(r, "Ruecklauf"), double.NaN);
                double verlust = StilleDb.Kommazahl(StilleDb.Feld(r, "Solar_Kreisverluste")) / 100.0;
                double arbeit = erster != null && StilleDb.Zahl(StilleDb.Feld(r, "Solar_Arbeitstemperatur_Speicher")) == 1
                    ? (erster.VL_eff + erster.RL_eff) / 2 + StilleDb.Kommazahl(StilleDb.Feld(r, "Solar_Graedigkeit")) + StilleDb.Kommazahl(StilleDb.Feld(r, "Solar_Spreizung")) / 2
                    : vorlauf > 0 && ruecklauf > 0 ? (vorlauf + ruecklauf) / 2
                    : erster != null ? (erster.VL_eff + erster.RL_eff) / 2 : double.NaN;
                double[] ebene = Sonnenstand.Flaeche(klima, breite, laenge, StilleDb.Kommazahl(StilleDb.Feld(r, "Neigung")), StilleDb.Kommazahl(StilleDb.Feld(r, "Azimut")),
                    Bodenalbedo.Wert(StilleDb.Feld(r, "Albedo") is object al ? StilleDb.Kommazahl(al) : null));
                double pumpeKw = StilleDb.Kommazahl(StilleDb.Feld(r, "Solar_Pumpenleistung")) / 1000.0;
                for (int h = 0; h < STUNDEN_JAHR && h < ebene.Length; h++)
                {
                    double g = ebene[h];
                    if (!(g > 0) || !(flaeche > 0)) continue;
                    a.EinstrahlungKwh += flaeche * g / 1000.0;
                    double dt = double.IsNaN(arbeit) ? 0 : arbeit - klima[h].Außen_Temp;
                    double eta = eta0 - a1 * dt / g - a2 * dt * dt / g;
                    if (eta > 0) a.Ertrag[h] = flaeche * g * eta / 1000.0 * (1 - verlust);
                    if (eta > 0) a.PumpenstromKwh += pumpeKw;
                }
                // Eine gemessene Ganglinie ersetzt den gerechneten Ertrag.
                if (messung is { } m)
                {
                    a.Ertrag = (double[])m.Stunden.Clone();
                    a.PumpenstromKwh = pumpeKw * a.Ertrag.Count(w => w > 0);
                }
                for (int h = 0; h < STUNDEN_JAHR; h++) lauf.Ertrag[h] += a.Ertrag[h];
                lauf.Anlagen.Add(a);
            }
            return lauf;
        }

        /// <summary>
        /// Die Wärmespeicher des Laufs: die Puffer <paramref name="zugeordnet"/>, in die eine Anlage des
        /// Projekts über <c>Z_AnlageSenke</c> liefert; mit <paramref name="alle"/> (Solaranlagen ohne
        /// solche Zuordnung) dazu alle Puffer des Projekts außer Kälte- und Quellspeichern; ein Antriebspuffer (<c>Nutzung_Sorption</c>, geladen über die Zeilen
        /// <c>PufferSorption</c>) gehört der Sorptionsvorstufe, nicht der Solarzone. Kapazität aus Gesamtvolumen und der Spreizung
        /// Vor-/Rücklauf (<see cref="SimulationPufferspeicher.Init"/>), Bereitschaftsverluste
        /// [kWh/Tag], Ladeleistungsgrenze, die Nutzungen Heizung, Brauchwasser, Prozess und die Eigenschaften
        /// des Eigenschaftenblatts (Schwellen, Entladepriorität und -leistung, Schichtung; <see cref="PufferEigenschaftenWerte"/>). Ein
        /// Trinkwasserspeicher (<c>Speichertyp</c>) dient ohne Angabe dem Brauchwasser und rechnet
        /// mit den wirksamen Halte-, Kaltwasser- und Zapftemperaturen aus seiner Kopie (Vorlauf,
        /// <c>T_Nutz_BW</c>) und dem Zapfprofil des Projekts, in der Mindestzahl der Schichten.
        /// </summary>
        private static List<SimulationPufferspeicher> SolarpufferLesen(int idProjekt, ICollection<int> zugeordnet, bool alle)
        {
            var liste = new List<SimulationPufferspeicher>();
            if (!DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE)) return liste;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("@p", idProjekt));
            TrinkwasserspeicherVorbelegung.Temperaturen kette = null;
            foreach (DataRow r in t.Rows)
            {
                int id = StilleDb.Zahl(r["ID"]);
                PufferSpCtrl.KlassenSet set = PufferSpCtrl.KlassenSetAusZeile(r);
                string verwendung = set?.Verwendung ?? (StilleDb.Text(StilleDb.Feld(r, "Verwendung")) ?? "").Trim();
                bool tws = PufferSpCtrl.IstTrinkwasserspeicher(StilleDb.Text(StilleDb.Feld(r, "Speichertyp")));
                if (verwendung == "") verwendung = tws ? SimulationPufferspeicher.VERWENDUNG_BRAUCHWASSER : SimulationPufferspeicher.VERWENDUNG_HEIZUNG;
                if (StilleDb.Zahl(StilleDb.Feld(r, "Nutzung_Sorption")) == 1) continue;
                if (!zugeordnet.Contains(id)
                        && (!alle || verwendung == SimulationPufferspeicher.VERWENDUNG_KAELTE || verwendung == SimulationPufferspeicher.VERWENDUNG_QUELLE))
                    continue;
                var p = new SimulationPufferspeicher
                {
                    ID_Pufferspeicher = id,
                    ID_Projekt = idProjekt,
                    Bezeichner = StilleDb.Text(r["Bezeichner"]) ?? "",
                    Verwendung = verwendung,
                };
                PufferEigenschaftenWerte.SchichtungSetzen(p, r);
                p.Init(Probevolumen(id) ?? StilleDb.Kommazahl(r["Gesamtvolumen"]), StilleDb.Zahl(r["Vorlauf"]), StilleDb.Zahl(r["Ruecklauf"]),
                    StilleDb.Kommazahl(StilleDb.Feld(r, "Bereitschaftsverluste")));
                p.LadeleistungMax = StilleDb.Kommazahl(StilleDb.Feld(r, "Ladeleistung_Max"));
                PufferEigenschaftenWerte.BetriebSetzen(p, r);
                if (set != null) p.KlassenSetSetzen(set.Heizung, set.Brauchwasser, set.Prozess);
                // Das Frischwassermodul braucht oben die Zapftemperatur des Projekts plus seine Grädigkeit.
                if (StilleDb.Zahl(StilleDb.Feld(r, "Frischwassermodul")) == 1)
                {
                    kette ??= TrinkwasserspeicherVorbelegung.Ermitteln(idProjekt);
                    p.Frischwassermodul = true;
                    p.FwmMindestC = kette.ZapfC + Math.Max(0, StilleDb.Kommazahl(StilleDb.Feld(r, "FWM_Graedigkeit_K")));
                }
                if (tws)
                {
                    kette ??= TrinkwasserspeicherVorbelegung.Ermitteln(idProjekt);
                    p.SchichtenAnzahl = TrinkwasserspeicherFestwerte.Zonenzahl(p.SchichtenAnzahl);
                    p.TrinkwasserspeicherEinrichten(TrinkwasserspeicherFestwerte.Wirksam(StilleDb.Kommazahl(r["Vorlauf"]),
                        StilleDb.Feld(r, "T_Nutz_BW") is object zapf ? StilleDb.Kommazahl(zapf) : null, kette.SpeicherC, kette.KaltwasserC, kette.ZapfC));
                }
                liste.Add(p);
            }
            return liste;
        }

        /// <summary>
        /// Schreibt die Solarthermie zum Ergebnis, wenn der Lauf Solaranlagen hat (<see cref="SolarthermieSchreiben"/>); je Puffer in
        /// <c>Tab_ErgebnisPufferspeicher</c> Ladung, Entladung (gesamt und je Kanal), Verluste, Inhalt am Jahresende und
        /// Kapazität [kWh], dazu die Stunden der Ladegrenze, beim Trinkwasserspeicher seine
        /// Sperrstunden und Sperrenergie und mit Frischwassermodul dessen Nachheizstunden.
        /// </summary>
        static partial void VorrangErgebnisSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            Solarlauf s = e.Solar;
            if (s == null) return;
            if (s.Anlagen.Count > 0) SolarthermieSchreiben(v, id, s);
            bool ladegrenzeVorhanden = TrinkwasserspeicherSchema.ERGEBNISSPALTEN.All(c => DataRepository.SpalteVorhanden(c.Tabelle, c.Spalte));
            foreach (SimulationPufferspeicher p in s.Puffer)
            {
                int idZeile = v.EinfuegenUndId(
                    "INSERT INTO \"Tab_ErgebnisPufferspeicher\" (\"ID_Ergebnis\", \"ID_Puffer\", \"ID_Pufferspeicher\", \"Bezeichner\", \"Verwendung\", "
                    + "\"Kapazitaet\", \"Ladung_gesamt\", \"Entladung_gesamt\", \"Verluste_gesamt\", \"Verluste_MWh\", \"SOC_Ende\", "
                    + "\"Entladung_Heizung\", \"Entladung_Brauchwasser\", \"Entladung_Prozess\", \"Entladung_Kuehlung\") "
                    + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@p", p.ID_Pufferspeicher), new DbParam("@ps", p.ID_Pufferspeicher),
                    new DbParam("@b", p.Bezeichner), new DbParam("@v", p.Verwendung), new DbParam("@k", p.Q_max),
                    new DbParam("@l", p.Ladung_gesamt), new DbParam("@en", p.Entladung_gesamt), new DbParam("@vg", p.Verluste_gesamt),
                    new DbParam("@vm", p.Verluste_gesamt / 1000.0), new DbParam("@soc", p.SOC_stuendlich[STUNDEN_JAHR - 1]),
                    new DbParam("@k0", p.Entladung_Kanal[0]), new DbParam("@k1", p.Entladung_Kanal[1]),
                    new DbParam("@k2", p.Entladung_Kanal[2]), new DbParam("@k3", p.Entladung_Kanal[3]));
                if (p.Frischwassermodul && FrischwassermodulSchema.Vollstaendig())
                    v.Ausfuehren("UPDATE \"Tab_ErgebnisPufferspeicher\" SET \"" + FrischwassermodulSchema.SPALTE + "\" = ? WHERE \"ID\" = ?",
                        new DbParam("@n", p.FwmNachheizstunden), new DbParam("@id", idZeile));
                if (p.LadeleistungMax > 0 || p.IstTrinkwasserspeicher)
                    TrinkwasserspeicherSchema.PufferSchreiben(v, ladegrenzeVorhanden, idZeile, new ErgebnisPufferspeicherModel
                    {
                        Ladegrenze_Stunden = p.LadeleistungMax > 0 ? p.LadegrenzeStunden : null,
                        Tws_Sperrstunden = p.IstTrinkwasserspeicher ? p.TwsGesperrtStunden : null,
                        Tws_Sperrenergie_kWh = p.IstTrinkwasserspeicher ? p.TwsGesperrtKwh : null,
                    });
            }
        }

        /// <summary>
        /// Schreibt die Solarthermie in <c>Tab_ErgebnisSolarthermie</c>: zuerst die
        /// Summe (ohne Anlage; genutzte Wärme = Ertrag ohne Überschuss: direkt, Pufferladung und Sorptionsantrieb; Überschuss, Einstrahlung, Pumpenstrom, dazu
        /// die Aufteilung direkt/Pufferladung/aus dem Puffer, dieses ihr Teil an der Entladung, <see cref="Solarlauf.EntladungJeAnlage"/>), dann je Anlage ihre Kollektoren und
        /// ihren Teil nach ihrem Anteil am Ertrag der Stunde.
        /// </summary>
        private static void SolarthermieSchreiben(DbVorgang v, int id, Solarlauf s)
        {
            double[] genutzt = new double[STUNDEN_JAHR];
            for (int h = 0; h < STUNDEN_JAHR; h++) genutzt[h] = s.Ertrag[h] - s.Ueberschuss[h];
            int idSumme = v.EinfuegenUndId(
                "INSERT INTO \"Tab_ErgebnisSolarthermie\" (\"ID_Ergebnis\", \"Waermeproduktion\", \"Ueberschuss\", \"Einstrahlung\") VALUES (?, ?, ?, ?)",
                new DbParam("@e", id), new DbParam("@w", Mwh(genutzt)), new DbParam("@u", Mwh(s.Ueberschuss)),
                new DbParam("@s", s.Anlagen.Sum(a => a.EinstrahlungKwh) / 1000.0));
            bool pumpe = DataRepository.SpalteVorhanden("Tab_ErgebnisSolarthermie", "Pumpenstrom_MWh");
            if (pumpe) v.Ausfuehren("UPDATE \"Tab_ErgebnisSolarthermie\" SET \"Pumpenstrom_MWh\" = ? WHERE \"ID\" = ?",
                new DbParam("@p", s.Anlagen.Sum(a => a.PumpenstromKwh) / 1000.0), new DbParam("@id", idSumme));
            ErgebnisHerkunftPufferwegSchema.SolarSchreiben(v, ErgebnisHerkunftPufferwegSchema.SolarVorhanden(), idSumme,
                new ErgebnisSolarthermieModel { DirektMwh = Mwh(s.Direkt), PufferladungMwh = Mwh(s.Pufferladung), AusPufferMwh = s.Anlagen.Sum(a => s.EntladungJeAnlage().TryGetValue(a.IdAnlage, out double[] r) ? r.Sum() : 0) / 1000.0 });
            foreach (Solaranlage a in s.Anlagen)
            {
                double teilGenutzt = 0, teilUeber = 0;
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    if (!(s.Ertrag[h] > 0)) continue;
                    double anteil = a.Ertrag[h] / s.Ertrag[h];
                    teilGenutzt += genutzt[h] * anteil;
                    teilUeber += s.Ueberschuss[h] * anteil;
                }
                v.Ausfuehren(
                    "INSERT INTO \"Tab_ErgebnisSolarthermie\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Modul\", \"Aperturflaeche\", \"Anzahl\", "
                    + "\"Waermeproduktion\", \"Ueberschuss\", \"Einstrahlung\") VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@a", a.IdAnlage), new DbParam("@m", a.Bezeichner),
                    new DbParam("@f", a.AperturflaecheM2), new DbParam("@n", a.Anzahl), new DbParam("@w", teilGenutzt / 1000.0),
                    new DbParam("@u", teilUeber / 1000.0), new DbParam("@s", a.EinstrahlungKwh / 1000.0));
                if (pumpe) v.Ausfuehren("UPDATE \"Tab_ErgebnisSolarthermie\" SET \"Pumpenstrom_MWh\" = ? WHERE rowid = last_insert_rowid()",
                    new DbParam("@p", a.PumpenstromKwh / 1000.0));
            }
        }
    }
}
