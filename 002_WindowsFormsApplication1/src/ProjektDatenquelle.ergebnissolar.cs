using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Solarthermie und die Wärmespeicher auf der Ergebnisseite: der Reiter Solarthermie aus
    /// <c>Tab_ErgebnisSolarthermie</c> (die erste Zeile ist die Summe, die Zeilen mit Anlage die
    /// Module), die Solarwerte der Autarkie und die Pufferzeilen der Wärmepumpe aus
    /// <c>Tab_ErgebnisPufferspeicher</c>.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Füllt den Reiter Solarthermie: die Solarthermie deckt vor der Kaskade, ihr Stufeneingang
        /// ist der ganze Wärmebedarf. Genutzt ist, was direkt deckt oder in den Puffer lädt; an den
        /// Senken kommt an, was direkt deckt oder aus dem Puffer entladen wird (ihr Teil an der Entladung); der Pufferrest
        /// (ihr Teil an Verlusten und Inhalt am Jahresende) ist die Differenz von Ladung und Entladung.
        /// </summary>
        static partial void SolarErgebnisLaden(SimulationErgebnisDaten d, ErgebnisModel e)
        {
            PufferzeilenLaden(d, e);
            ErgebnisSolarthermieModel st = e.Solarthermie;
            if (st == null) return;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_ErgebnisSolarthermie\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("@e", e.ID));
            if (t.Rows.Count == 0) return;
            DataRow summe = t.Rows[0];
            double Wert(DataRow r, string spalte) => StilleDb.Kommazahl(StilleDb.Feld(r, spalte));
            var module = t.Rows.Cast<DataRow>().Skip(1).Where(r => StilleDb.Zahl(StilleDb.Feld(r, "ID_Anlage")) > 0).ToList();

            double genutzt = st.Waermeproduktion, ueberschuss = st.Ueberschuss;
            double ladung = st.PufferladungMwh ?? 0, aus = st.AusPufferMwh ?? 0, direkt = st.DirektMwh ?? genutzt;
            double bedarf = e.Energiebedarf.Waermebedarf_Gesamt, anSenken = direkt + aus;
            double flaeche = module.Sum(r => Wert(r, "Aperturflaeche") * Math.Max(1, StilleDb.Zahl(StilleDb.Feld(r, "Anzahl"), 1)));
            double einstrahlung = Wert(summe, "Einstrahlung");
            bool mitPuffer = ladung > 0 || e.Pufferspeicher.Any(p => p.Verwendung != SimulationPufferspeicher.VERWENDUNG_KAELTE);

            d.ReiterSolarthermie = true;
            d.Solarthermie = new SimulationErgebnisCtrl.SolarthermieErgebnis
            {
                StufeneingangMwh = bedarf,
                WaermeproduktionMwh = genutzt,
                UeberschussMwh = ueberschuss,
                MitPuffer = mitPuffer,
                DirektMwh = direkt,
                PufferladungMwh = ladung,
                AusPufferMwh = aus,
                PufferRestMwh = ladung - aus,
                AnSenkenMwh = anSenken,
                RestwaermeMwh = bedarf - anSenken,
                DeckungBekannt = bedarf > 0,
                DeckungProzent = SimulationRunner.DeckungProzent(anSenken, bedarf),
                HinweisOhneAbnehmer = genutzt + ueberschuss > 0 && !(genutzt > 0) ? MyResource.Resource.SIMERG_ST_HINWEIS_OHNE_ABNEHMER : "",
                KollektorflaecheM2 = flaeche > 0 ? flaeche : null,
                NutzungsgradProzent = einstrahlung > 0 ? genutzt / einstrahlung * 100.0 : null,
                UeberPufferProzent = mitPuffer && genutzt > 0 ? ladung / genutzt * 100.0 : null,
                PumpenstromMwh = Wert(summe, "Pumpenstrom_MWh"),
                Module = module.Select(r => new SimulationErgebnisCtrl.SolarModulZeile
                {
                    Name = StilleDb.Text(StilleDb.Feld(r, "Modul")) ?? "",
                    FlaecheM2 = Wert(r, "Aperturflaeche"),
                    Anzahl = Math.Max(1, StilleDb.Zahl(StilleDb.Feld(r, "Anzahl"), 1)),
                    WaermeproduktionMwh = Wert(r, "Waermeproduktion"),
                    UeberschussMwh = Wert(r, "Ueberschuss"),
                }).ToList(),
            };
            if (d.Autarkie != null)
            {
                d.Autarkie.HatSolarthermie = true;
                d.Autarkie.DeckungStBekannt = bedarf > 0;
                d.Autarkie.DeckungStProzent = d.Solarthermie.DeckungProzent;
                d.Autarkie.NutzungsgradStProzent = d.Solarthermie.NutzungsgradProzent ?? 0;
                d.Autarkie.WaermebedarfKwh = bedarf * 1000.0;
                d.Autarkie.SolarDirektKwh = direkt * 1000.0;
                d.Autarkie.SpeichernutzenWaermeKwh = aus * 1000.0;
            }
        }

        /// <summary>
        /// Die Wärmespeicher des Ergebnisses als Pufferzeilen der Wärmepumpe: Kapazität, Ladung,
        /// Entladung, Verluste [kWh], Vollzyklen (Ladung je Kapazität), Füllstand am Jahresende, die
        /// Stunden der Ladegrenze, die Sperre des Trinkwasserspeichers und die Nachheizstunden des Frischwassermoduls.
        /// </summary>
        private static void PufferzeilenLaden(SimulationErgebnisDaten d, ErgebnisModel e)
        {
            if (d.Waermepumpe == null || e.Pufferspeicher.Count == 0) return;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_ErgebnisPufferspeicher\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"", new DbParam("@e", e.ID));
            for (int i = 0; i < e.Pufferspeicher.Count && i < t.Rows.Count; i++)
            {
                ErgebnisPufferspeicherModel p = e.Pufferspeicher[i];
                if (p.Verwendung == SimulationPufferspeicher.VERWENDUNG_KAELTE) continue;
                double kapazitaet = StilleDb.Kommazahl(StilleDb.Feld(t.Rows[i], "Kapazitaet"));
                d.Waermepumpe.Puffer.Add(new SimulationErgebnisCtrl.PufferZeile
                {
                    Bezeichner = string.IsNullOrEmpty(p.Bezeichner) ? MyResource.Resource.PSP_BEZEICHNER_ERSATZ : p.Bezeichner,
                    Rolle = MyResource.Resource.PSP_ROLLE_SENKENSPEICHER,
                    KapazitaetKwh = kapazitaet,
                    LadungKwh = p.Ladung_gesamt,
                    EntladungKwh = p.Entladung_gesamt,
                    VerlusteKwh = p.Verluste_gesamt,
                    Vollzyklen = kapazitaet > 0 ? p.Ladung_gesamt / kapazitaet : 0,
                    IstKombi = p.Verwendung == SimulationPufferspeicher.VERWENDUNG_KOMBI,
                    FuellstandEndeProzent = kapazitaet > 0 ? p.SOC_Ende / kapazitaet * 100.0 : 0,
                    LadegrenzeStunden = p.Ladegrenze_Stunden,
                    TwsSperrstunden = p.Tws_Sperrstunden,
                    TwsSperrenergieKwh = p.Tws_Sperrenergie_kWh,
                    Nachheizstunden = StilleDb.Feld(t.Rows[i], FrischwassermodulSchema.SPALTE) is object fwm && fwm is not DBNull ? StilleDb.Zahl(fwm) : -1,
                });
            }
        }
    }
}
