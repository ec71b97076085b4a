using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        internal sealed partial class Laufanlage
        {
            /// <summary>
            /// Die Senkenliste des Erzeugers lädt Puffer, hat aber keine direkte Senke: er deckt in der
            /// Kaskade nichts direkt (<see cref="Deckbar"/>), seine Leistung geht in seine Puffer (<see cref="KaskadeLaden"/>).
            /// </summary>
            public bool OhneDirektsenke;
        }

        /// <summary>
        /// Der Kontext der Puffer im Lauf (<see cref="Kaskadenkontext"/>): je Wärmeerzeuger und Solaranlage des
        /// Projekts seine Senkenliste aus <c>Z_AnlageSenke</c> (ohne die Zeilen des Sorptionsantriebs) nach Rang,
        /// die Puffer des Laufs (<see cref="SolarpufferLesen"/>: die einer Senkenliste; haben die Solaranlagen
        /// keine, alle Wärmespeicher, die die Solaranlagen dann nach Id laden), je Puffersenke ein
        /// <see cref="Ladeauftrag"/> mit Ladeprio (die der Zeile, ohne sie der Platz der Erzeugerart in der
        /// Kaskade, außerhalb der Kaskade die Vorgabe), Einspeisehöhe und Obergrenze (die Ladegrenze der Zeile,
        /// ohne sie lädt der erste Lader eines Puffers bis zur Abschaltschwelle, jeder weitere bis zur Schwelle
        /// der nachrangigen Erzeuger), geordnet nach Ladeprio, Anlage und Rang; für die Stunden mit PV-Überschuss
        /// (<see cref="Kaskadenkontext.LadenMitPV"/>) dieselben Aufträge nach der PV-Priorität der Zeile (ohne sie nach
        /// der Ladeprio), ein Auftrag mit PV-Priorität bis zu seiner PV-Obergrenze, jeder andere bis zu seiner Obergrenze;
        /// und je Kanal die Entladefolge der Puffer, die ihn bedienen: zuerst die mit Entladepriorität (kleinere zuerst), dann nach Id.
        /// </summary>
        internal static Kaskadenkontext KaskadenkontextLesen(int idProjekt, IReadOnlyCollection<int> solaranlagen)
        {
            var kontext = new Kaskadenkontext { ID_Projekt = idProjekt };
            var typen = DataRepository.GetDataTable("SELECT \"ID\", \"ID_Type\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?",
                    new DbParam("@p", idProjekt)).Rows.Cast<DataRow>()
                .Where(r => ProjektDatenquelle.KASKADENART.ContainsKey(StilleDb.Zahl(r[1]))).ToDictionary(r => StilleDb.Zahl(r[0]), r => StilleDb.Zahl(r[1]));
            var hoehe = new Dictionary<Senkenzeile, double>();
            foreach (var zeilen in new Z_AnlageSenkeCtrl().LesenBestandJeProjekt(idProjekt)
                         .Where(z => typen.ContainsKey(z.ID_Anlage) && z.Ziel != "Sorptionsantrieb" && z.Ziel != "PufferSorption").GroupBy(z => z.ID_Anlage))
            {
                var liste = new Senkenliste { AnlagenID = zeilen.Key };
                foreach (Z_AnlageSenkeModel z in zeilen)
                {
                    var zeile = new Senkenzeile
                    {
                        Rang = z.Rang, Ziel = Senkenzuordnung.SenkeAusZiel(z.Ziel), IDPuffer = z.ID_Puffer, Bedarfsart = z.Bedarfsart ?? "Beides",
                        Ladeprio = z.Ladeprio, LadegrenzeProzent = z.Ladegrenze, LadeprioPV = z.Ladeprio_PV,
                    };
                    liste.Zeilen.Add(zeile);
                    hoehe[zeile] = z.Anschlusshoehe;
                }
                liste.Ordnen();
                kontext.SenkenlisteJeModul.Add(liste);
            }
            bool alle = solaranlagen.Count > 0 && !kontext.SenkenlisteJeModul.Any(l => solaranlagen.Contains(l.AnlagenID) && l.HatPuffersenke);
            kontext.AlleSpeicher = SolarpufferLesen(idProjekt,
                kontext.SenkenlisteJeModul.SelectMany(l => l.Zeilen).Where(z => z.IstPuffersenke).Select(z => z.IDPuffer).ToHashSet(), alle);

            List<string> kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt).ToList();
            var auftraege = new List<Ladeauftrag>();
            var pvPrio = new Dictionary<Ladeauftrag, int>();
            void Auftrag(int idAnlage, int art, int rang, SimulationPufferspeicher p, int ladeprio, double grenzeProzent, double einspeisehoehe, int ladeprioPv = 0)
            {
                var a = new Ladeauftrag { AnlagenID = idAnlage, Erzeugerart = art, Rang = rang, Speicher = p, Obergrenze = grenzeProzent / 100.0, Einspeisehoehe = einspeisehoehe };
                int platz = kaskade.IndexOf(ProjektDatenquelle.KASKADENART[art]) + 1;
                if (ladeprio > 0 || platz > 0) a.Ladeprio = ladeprio > 0 ? ladeprio : platz;
                auftraege.Add(a);
                pvPrio[a] = Math.Max(ladeprioPv, 0);
            }
            foreach (Senkenliste l in kontext.SenkenlisteJeModul)
                foreach (Senkenzeile z in l.Zeilen.Where(z => z.IstPuffersenke))
                    if (kontext.AlleSpeicher.FirstOrDefault(p => p.ID_Pufferspeicher == z.IDPuffer) is { } p)
                        Auftrag(l.AnlagenID, typen[l.AnlagenID], z.Rang, p, z.Ladeprio, z.LadegrenzeProzent, hoehe[z], z.LadeprioPV);
            if (alle)
                foreach (int id in solaranlagen)
                    for (int i = 0; i < kontext.AlleSpeicher.Count; i++) Auftrag(id, ANLAGENART_SOLAR, i + 1, kontext.AlleSpeicher[i], 0, 0, -1);
            kontext.LadenOhnePV = auftraege.OrderBy(a => a.Ladeprio).ThenBy(a => a.AnlagenID).ThenBy(a => a.Rang).ToList();
            foreach (Ladeauftrag a in kontext.LadenOhnePV.Where(a => !(a.Obergrenze > 0)))
                a.Obergrenze = kontext.LadenOhnePV.First(b => b.Speicher == a.Speicher) == a ? a.Speicher.SchwelleAus : a.Speicher.SchwelleAusNachrang;
            foreach (Ladeauftrag a in auftraege.Where(a => pvPrio[a] == 0)) a.ObergrenzePV = a.Obergrenze;
            kontext.LadenMitPV = kontext.LadenOhnePV.OrderBy(a => pvPrio[a] > 0 ? pvPrio[a] : a.Ladeprio).ToList();
            for (int k = 0; k < Kanal.ANZAHL; k++)
                kontext.Entladen[k] = kontext.AlleSpeicher.Where(p => p.BedientKanal(k)).OrderBy(p => p.Entladeprio > 0 ? p.Entladeprio : int.MaxValue).ToList();
            return kontext;
        }

        /// <summary>
        /// Nach der Kaskade laden die Erzeuger die Puffer ihrer Ladeaufträge in der Ladefolge der Stunde
        /// (<see cref="Kaskadenkontext.Ladeordnung_Stunde"/>; mit PV-Überschuss, <see cref="PvUeberschuss"/>, die nach der PV-Priorität) mit der
        /// Leistung, die ihnen nach ihren direkten Senken (und dem Vorbehalt des Sorptionsantriebs) bleibt, bis
        /// zur Obergrenze des Auftrags in der Stunde (<see cref="Ladeauftrag.ObergrenzeStunde"/>) und dazu, was der Puffer gleich an den offenen Rest seiner Kanäle gibt
        /// (<see cref="Solarlauf.Laden"/>, <see cref="Kanalabzug.OffenFuerSpeicher"/>; der Rest verteilt sich im Verhältnis
        /// des Bedarfs auf die Kanäle); die Puffer entladen in diesen Rest (<see cref="Solarlauf.Entladen"/>), und was das
        /// an Platz freigab, lädt der Erzeuger bis zur Obergrenze nach.
        /// Ein Puffer lädt mit Hysterese (<see cref="SimulationPufferspeicher.HystereseFortschreiben"/>): erreicht er die
        /// Obergrenze eines Auftrags, lädt ihn kein Auftrag mit dieser oder kleinerer Obergrenze mehr, bis er auf die
        /// Einschaltschwelle oder seinen Mindestfüllstand fällt (<see cref="SimulationPufferspeicher.Ladeende"/>); ein Auftrag mit höherer lädt unter der Abschaltschwelle weiter. Die Ladung
        /// ist Wärme des Erzeugers (<see cref="Laufanlage.Pufferladung"/>); der Füllstand der Stunde nimmt sie auf.
        /// </summary>
        static partial void KaskadeLaden(Laufergebnis e, int h, double aussen, ref double rest)
        {
            if (e.Solar == null || e.Solar.Kontext.LadenOhnePV.Count == 0) return;
            double summe = e.Bedarf[0][h] + e.Bedarf[1][h] + e.Bedarf[2][h], offen = rest;
            double[] kanal = e.Bedarf.Select(b => summe > 0 && offen > 0 ? b[h] * offen / summe : 0).ToArray();
            bool pv = PvUeberschuss(e, h);
            foreach (Ladeauftrag l in e.Solar.Kontext.Ladeordnung_Stunde(pv))
            {
                Laufanlage a = e.Anlagen.FirstOrDefault(x => x.IdAnlage == l.AnlagenID && x.Schluessel != "HEIZSTAB");
                SimulationPufferspeicher p = l.Speicher;
                if (a == null || a.Gesperrt(h)) continue;
                bool aus = p.HystereseFortschreiben();
                if (!aus) p.Ladeende = 1;
                else if (!(l.ObergrenzeStunde(pv) > p.Ladeende) || p.AbschaltschwelleErreicht()) continue;
                double frei = a.Arbeitspunkt(h, aussen).LeistungKw - a.Waerme[h] - (a.Vorbehalt?[h] ?? 0);
                if (!(frei > 0)) continue;
                double geladen = Solarlauf.Laden(l, frei, h, Kanalabzug.OffenFuerSpeicher(p, kanal), pv);
                rest -= e.Solar.Entladen(h, kanal);
                if (Math.Abs(rest) <= Rechenrand.Zu(offen)) rest = 0;
                // Was die Entladung an Platz freigab, lädt der Erzeuger bis zur Obergrenze nach.
                geladen += Solarlauf.Laden(l, frei - geladen, h, 0, pv);
                if (geladen > 0) a.Pufferladung[h] += a.Decken(h, geladen, aussen);
                if (Rechenrand.SchwelleErreicht(p.SOC, p.Q_max * l.ObergrenzeStunde(pv))) (p.LaedtGerade, p.Ladeende) = (false, l.ObergrenzeStunde(pv));
            }
            foreach (SimulationPufferspeicher p in e.Solar.Puffer) p.SOC_stuendlich[h] = p.SOC;
        }

        /// <summary>
        /// Hat die Stunde PV-Überschuss? Der Ertrag der PV-Anlagen des Laufs übersteigt den Strombedarf der Verbraucher
        /// und den Strom, den die Wärmeerzeuger (ohne BHKW) in der Stunde bis dahin ziehen.
        /// </summary>
        internal static bool PvUeberschuss(Laufergebnis e, int h) =>
            e.Pv.Sum(a => a.Ertrag[h]) > e.Stromverbraucher[h] + e.Anlagen.Where(a => a.Schluessel != "BHKW_WAERME").Sum(a => a.Strom[h]);
    }
}
