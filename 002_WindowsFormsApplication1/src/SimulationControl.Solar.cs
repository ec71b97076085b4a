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
        }

        /// <summary>
        /// Die Solarthermie mit ihren Pufferspeichern im Lauf: je Stunde deckt der Solarertrag vor
        /// der Kaskade, sein Überschuss lädt die Puffer, die Puffer entladen in den offenen Bedarf
        /// der Kanäle, die sie bedienen; was keiner aufnimmt, ist Überschuss. Reihen in kWh.
        /// </summary>
        internal sealed class Solarlauf
        {
            public List<Solaranlage> Anlagen = new List<Solaranlage>();
            /// <summary>Die Puffer in der Folge ihrer Id; sie laden nur aus dem Solarüberschuss.</summary>
            public List<SimulationPufferspeicher> Puffer = new List<SimulationPufferspeicher>();
            public double[] Ertrag = new double[STUNDEN_JAHR];
            public double[] Direkt = new double[STUNDEN_JAHR];
            public double[] Pufferladung = new double[STUNDEN_JAHR];
            public double[] AusPuffer = new double[STUNDEN_JAHR];
            public double[] Ueberschuss = new double[STUNDEN_JAHR];

            /// <summary>
            /// Deckt in Stunde <paramref name="h"/> vom Rest [kWh] zuerst mit dem Solarertrag, lädt
            /// dessen Überschuss in die Puffer und entlädt die Puffer in den offenen Bedarf ihrer
            /// Kanäle (der Rest verteilt sich auf die Kanäle im Verhältnis ihres Bedarfs
            /// <paramref name="kanalbedarf"/>); ein Trinkwasserspeicher, dessen oberste Schicht
            /// unter der Sperrgrenze (<see cref="TrinkwasserspeicherFestwerte.Sperrgrenze"/>) liegt,
            /// ist gesperrt und zählt die Stunde und den Bedarf, den er nicht gibt. Danach schließen
            /// die Puffer die Stunde (Verluste). Gibt die gedeckte Wärme zurück.
            /// </summary>
            public double Decken(int h, double[] kanalbedarf, double rest)
            {
                double offen = rest > 0 ? rest : 0;
                double direkt = Math.Min(Ertrag[h], offen);
                Direkt[h] = direkt;
                offen -= direkt;
                double ueber = Ertrag[h] - direkt;
                foreach (SimulationPufferspeicher p in Puffer)
                {
                    if (!(ueber > 0)) break;
                    double geladen = p.Laden(ueber, h);
                    Pufferladung[h] += geladen;
                    ueber -= geladen;
                }
                Ueberschuss[h] = ueber > 0 ? ueber : 0;

                double summe = kanalbedarf.Sum();
                double[] kanal = kanalbedarf.Select(b => summe > 0 ? b * offen / summe : 0).ToArray();
                foreach (SimulationPufferspeicher p in Puffer)
                    for (int k = 0; k < kanal.Length; k++)
                    {
                        if (!(kanal[k] > 0) || !p.BedientKanal(k)) continue;
                        // Der Trinkwasserspeicher gibt nichts ab, solange sein oberes Wasser unter der Sperrgrenze liegt.
                        if (p.IstTrinkwasserspeicher && p.T_oben < TrinkwasserspeicherFestwerte.Sperrgrenze(p.VL_eff, p.TwsZapfC, p.RL_eff))
                        {
                            p.TwsSperreZaehlen(h, kanal[k]);
                            continue;
                        }
                        double aus = p.Entladen(kanal[k], h, k);
                        kanal[k] -= aus;
                        AusPuffer[h] += aus;
                    }
                foreach (SimulationPufferspeicher p in Puffer) p.StundeAbschliessen(h);
                return direkt + AusPuffer[h];
            }
        }

        static partial void VorrangLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima, Laufergebnis e)
            => e.Solar = SolarLesen(idProjekt, klima);

        static partial void VorrangDecken(Laufergebnis e, int h, double aussen, ref double rest)
        {
            if (e.Solar == null) return;
            rest -= e.Solar.Decken(h, new[] { e.Bedarf[0][h], e.Bedarf[1][h], e.Bedarf[2][h] }, rest);
        }

        /// <summary>
        /// Die Solaranlagen des Projekts (<c>Tab_Energieanlagen</c> der Art 2 mit ihrer Projektkopie
        /// in <c>Tab_Solarkollektoren</c>) mit ihrem Ertrag je Stunde und die Wärmespeicher, die
        /// sie laden; <c>null</c> ohne Solaranlage. Der Ertrag der Stunde ist Aperturfläche mal
        /// Anzahl mal Globalstrahlung G [W/m²] mal Wirkungsgrad der Kollektorkennlinie
        /// η = η0 − a1·ΔT/G − a2·ΔT²/G (<c>h0</c>, <c>k1</c>, <c>k2</c>; ΔT die mittlere
        /// Arbeitstemperatur über der Außentemperatur), nie negativ. Die Arbeitstemperatur ist das
        /// Mittel aus Vor- und Rücklauf der Anlage, ohne sie das des ersten Puffers; ohne beide
        /// gilt η0 allein. Ohne η0 liefert ein Kollektor nichts.
        /// </summary>
        internal static Solarlauf SolarLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Solarkollektoren")) return null;
            DataTable t = DataRepository.GetDataTable(
                "SELECT a.*, k.* FROM \"Tab_Energieanlagen\" a INNER JOIN \"Tab_Solarkollektoren\" k ON k.\"ID\" = a.\"ID_Solar\" "
                + "WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? ORDER BY a.\"ID\"",
                new DbParam("@p", idProjekt), new DbParam("@t", ANLAGENART_SOLAR));
            if (t.Rows.Count == 0) return null;
            var lauf = new Solarlauf { Puffer = SolarpufferLesen(idProjekt) };
            SimulationPufferspeicher erster = lauf.Puffer.FirstOrDefault();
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
                double eta0 = Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(StilleDb.Feld(r, "h0")));
                double a1 = StilleDb.Kommazahl(StilleDb.Feld(r, "k1")), a2 = StilleDb.Kommazahl(StilleDb.Feld(r, "k2"));
                double vorlauf = StilleDb.Kommazahl(StilleDb.Feld(r, "Vorlauf"), double.NaN);
                double ruecklauf = StilleDb.Kommazahl(StilleDb.Feld(r, "Ruecklauf"), double.NaN);
                double arbeit = vorlauf > 0 && ruecklauf > 0 ? (vorlauf + ruecklauf) / 2
                    : erster != null ? (erster.VL_eff + erster.RL_eff) / 2 : double.NaN;
                for (int h = 0; h < STUNDEN_JAHR && klima != null && h < klima.Count; h++)
                {
                    double g = klima[h].Globalstrahlung;
                    if (!(g > 0) || !(flaeche > 0)) continue;
                    a.EinstrahlungKwh += flaeche * g / 1000.0;
                    double dt = double.IsNaN(arbeit) ? 0 : arbeit - klima[h].Außen_Temp;
                    double eta = eta0 - a1 * dt / g - a2 * dt * dt / g;
                    if (eta > 0) a.Ertrag[h] = flaeche * g * eta / 1000.0;
                }
                for (int h = 0; h < STUNDEN_JAHR; h++) lauf.Ertrag[h] += a.Ertrag[h];
                lauf.Anlagen.Add(a);
            }
            return lauf;
        }

        /// <summary>
        /// Die Wärmespeicher, die der Solarüberschuss lädt: die Puffer, in die eine Solaranlage des
        /// Projekts über <c>Z_AnlageSenke</c> liefert; ohne solche Zuordnung alle Puffer des
        /// Projekts außer Kälte- und Quellspeichern; ein Antriebspuffer (<c>Nutzung_Sorption</c>, geladen über die Zeilen
        /// <c>PufferSorption</c>) gehört der Sorptionsvorstufe, nicht der Solarzone. Kapazität aus Gesamtvolumen und der Spreizung
        /// Vor-/Rücklauf (<see cref="SimulationPufferspeicher.Init"/>), Bereitschaftsverluste
        /// [kWh/Tag], Ladeleistungsgrenze, die Nutzungen Heizung, Brauchwasser, Prozess und die Eigenschaften
        /// des Eigenschaftenblatts (Schwellen, Entladepriorität und -leistung, Schichtung; <see cref="PufferEigenschaftenWerte"/>). Ein
        /// Trinkwasserspeicher (<c>Speichertyp</c>) dient ohne Angabe dem Brauchwasser und rechnet
        /// mit den wirksamen Halte-, Kaltwasser- und Zapftemperaturen aus seiner Kopie (Vorlauf,
        /// <c>T_Nutz_BW</c>) und dem Zapfprofil des Projekts, in der Mindestzahl der Schichten.
        /// </summary>
        private static List<SimulationPufferspeicher> SolarpufferLesen(int idProjekt)
        {
            var liste = new List<SimulationPufferspeicher>();
            if (!DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE)) return liste;
            var zugeordnet = new HashSet<int>();
            if (DataRepository.TabelleVorhanden("Z_AnlageSenke") && DataRepository.SpalteVorhanden("Z_AnlageSenke", "ID_Puffer"))
                foreach (DataRow z in DataRepository.GetDataTable(
                             "SELECT s.\"ID_Puffer\" FROM \"Z_AnlageSenke\" s INNER JOIN \"Tab_Energieanlagen\" a ON a.\"ID\" = s.\"ID_Anlage\" "
                             + "WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? AND s.\"ID_Puffer\" > 0 AND IFNULL(s.\"Ziel\", '') <> ?",
                             new DbParam("@p", idProjekt), new DbParam("@t", ANLAGENART_SOLAR), new DbParam("@z", "PufferSorption")).Rows)
                    zugeordnet.Add(StilleDb.Zahl(z[0]));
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
                if (zugeordnet.Count > 0 ? !zugeordnet.Contains(id)
                        : verwendung == SimulationPufferspeicher.VERWENDUNG_KAELTE || verwendung == SimulationPufferspeicher.VERWENDUNG_QUELLE)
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
        /// Schreibt die Solarthermie zum Ergebnis: in <c>Tab_ErgebnisSolarthermie</c> zuerst die
        /// Summe (ohne Anlage; genutzte Wärme = Ertrag ohne Überschuss: direkt, Pufferladung und Sorptionsantrieb; Überschuss, Einstrahlung, dazu
        /// die Aufteilung direkt/Pufferladung/aus dem Puffer), dann je Anlage ihre Kollektoren und
        /// ihren Teil nach ihrem Anteil am Ertrag der Stunde; je Puffer in
        /// <c>Tab_ErgebnisPufferspeicher</c> Ladung, Entladung (gesamt und je Kanal), Verluste, Inhalt am Jahresende und
        /// Kapazität [kWh], dazu die Stunden der Ladegrenze und beim Trinkwasserspeicher seine
        /// Sperrstunden und Sperrenergie.
        /// </summary>
        static partial void VorrangErgebnisSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            Solarlauf s = e.Solar;
            if (s == null) return;
            double[] genutzt = new double[STUNDEN_JAHR];
            for (int h = 0; h < STUNDEN_JAHR; h++) genutzt[h] = s.Ertrag[h] - s.Ueberschuss[h];
            int idSumme = v.EinfuegenUndId(
                "INSERT INTO \"Tab_ErgebnisSolarthermie\" (\"ID_Ergebnis\", \"Waermeproduktion\", \"Ueberschuss\", \"Einstrahlung\") VALUES (?, ?, ?, ?)",
                new DbParam("@e", id), new DbParam("@w", Mwh(genutzt)), new DbParam("@u", Mwh(s.Ueberschuss)),
                new DbParam("@s", s.Anlagen.Sum(a => a.EinstrahlungKwh) / 1000.0));
            ErgebnisHerkunftPufferwegSchema.SolarSchreiben(v, ErgebnisHerkunftPufferwegSchema.SolarVorhanden(), idSumme,
                new ErgebnisSolarthermieModel { DirektMwh = Mwh(s.Direkt), PufferladungMwh = Mwh(s.Pufferladung), AusPufferMwh = Mwh(s.AusPuffer) });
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
            }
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
                if (p.LadeleistungMax > 0 || p.IstTrinkwasserspeicher)
                    TrinkwasserspeicherSchema.PufferSchreiben(v, ladegrenzeVorhanden, idZeile, new ErgebnisPufferspeicherModel
                    {
                        Ladegrenze_Stunden = p.LadeleistungMax > 0 ? p.LadegrenzeStunden : null,
                        Tws_Sperrstunden = p.IstTrinkwasserspeicher ? p.TwsGesperrtStunden : null,
                        Tws_Sperrenergie_kWh = p.IstTrinkwasserspeicher ? p.TwsGesperrtKwh : null,
                    });
            }
        }
    }
}
