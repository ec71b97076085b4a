using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gebäudeansicht der Hülle einer eingeführten Projektkopie aus ihren gespeicherten Flächen
    /// (<c>Tab_Bauteilflaeche</c>): je Raum (Raumkennung) seine Zone, der Bodenumriss, Fläche und Höhe,
    /// die Summen je Zone (<see cref="ZonenRaumsumme.Summen"/>) und das Umhängen eines Raums in eine
    /// andere Zone, das die Zone seiner Flächen, seines Grundrisses, seiner Quellzuordnung und seiner Bauteile schreibt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ein Raum der gespeicherten Flächen: Kennung, Zone, Geschoss, Bodenumrisse, Bodenfläche, Höhe und Flächen.</summary>
        private sealed record Flaechenraum(string Kennung, int? IdZone, string Geschoss, List<List<double[]>> Boeden, double FlaecheM2, double HoeheM,
            List<(string? Bauteil, double Neigung, List<double[]> Punkte)> Flaechen, string Name);

        /// <summary>Der Weg der Ansicht; <c>null</c>, wenn die Projektkopie keine Fläche mit Raumkennung trägt.</summary>
        private static GebaeudeAnsichtweg? Flaechenansichtweg(int idGebaeude)
        {
            if (FlaechenraeumeLesen(idGebaeude).Count == 0) return null;
            return new GebaeudeAnsichtweg
            {
                Bilden = (zonen, umhaengungen) => FlaechenAnsicht(idGebaeude, zonen, umhaengungen),
                Raumsummen = umhaengungen => ZonenRaumsumme.Summen(FlaechenraeumeLesen(idGebaeude)
                    .Select(r => new ZonenRaumsumme.Raumwert(r.Kennung, r.IdZone, r.FlaecheM2, r.HoeheM)), umhaengungen),
                Schreiben = umhaengungen => RaumzonenSchreiben(idGebaeude, umhaengungen),
            };
        }

        /// <summary>
        /// Die Räume der Projektkopie aus ihren Flächen, nach Kennung: Zone der ersten Fläche, Bodenumrisse
        /// (Neigung über 135°), die Höhe als Spanne der Punkte aller Flächen des Raums; Name und Fläche aus
        /// seinem Raumgrundriss (<c>Tab_Raumgrundriss</c>), ohne ihn die Kennung und die Fläche der Bodenumrisse.
        /// </summary>
        private static List<Flaechenraum> FlaechenraeumeLesen(int idGebaeude)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Bauteilflaeche")) return new List<Flaechenraum>();
            DataTable t = DataRepository.GetDataTable(
                "SELECT f.\"Raumkennung\", f.\"ID_Zone\", f.\"Geschoss\", f.\"Bauteilkennung\", f.\"NeigungGrad\", f.\"FlaecheM2\", f.\"PolygonJson\", g.\"Raumname\", g.\"Ringflaeche_m2\" "
                + "FROM \"Tab_Bauteilflaeche\" f LEFT JOIN \"Tab_Raumgrundriss\" g ON g.\"ID\" = f.\"ID_Raumgrundriss\" "
                + "WHERE f.\"ID_Gebaeude\" = ? AND f.\"Raumkennung\" IS NOT NULL AND f.\"Raumkennung\" <> '' ORDER BY f.\"ID\"", new DbParam("?", idGebaeude));
            var raeume = new List<Flaechenraum>();
            foreach (var raum in t.Rows.Cast<DataRow>().GroupBy(r => Text(r[0])))
            {
                var flaechen = raum.Select(r => (Bauteil: r[3] is DBNull ? null : Text(r[3]), Neigung: Zahl(r[4]) ?? 0d, Punkte: NeulesenPunkte(Text(r[6])), Flaeche: Zahl(r[5]) ?? 0d)).ToList();
                var boeden = flaechen.Where(f => f.Neigung > 135d && f.Punkte.Count >= 3).ToList();
                var hoehen = flaechen.SelectMany(f => f.Punkte).Where(p => p.Length >= 3).Select(p => p[2]).ToList();
                DataRow erste = raum.First();
                raeume.Add(new Flaechenraum(raum.Key, erste[1] is DBNull ? null : Ganz(erste[1]), Text(erste[2]), boeden.Select(f => f.Punkte).ToList(),
                    Zahl(erste[8]) ?? boeden.Sum(f => f.Flaeche), hoehen.Count == 0 ? 0d : hoehen.Max() - hoehen.Min(),
                    flaechen.Select(f => (f.Bauteil, f.Neigung, f.Punkte)).ToList(), erste[7] is DBNull ? raum.Key : Text(erste[7])));
            }
            return raeume;
        }

        /// <summary>
        /// Die Ansicht aus den gespeicherten Flächen wie beim Neulesen: je Geschoss die Räume mit Bodenumriss
        /// (ohne ihn schematisch) in ihrer Zone (eine Umhängung geht vor), die Zonen des Arbeitsstands, je
        /// Raum die Bauteile seiner Bodenkanten und die Steckbriefe der Bauteilflächen.
        /// </summary>
        private static GebaeudeAnsichtDaten FlaechenAnsicht(int idGebaeude, IReadOnlyList<ZoneDaten> zonen, IReadOnlyDictionary<string, int> umhaengungen)
        {
            var k = CultureInfo.CurrentCulture;
            var geschosse = new List<GebaeudeAnsichtGeschoss>();
            var koerper = new List<GebaeudeAnsichtKoerperraum>();
            foreach (var geschoss in FlaechenraeumeLesen(idGebaeude).GroupBy(r => r.Geschoss))
            {
                var raeume = new List<GebaeudeAnsichtRaum>();
                foreach (Flaechenraum r in geschoss)
                {
                    int? idZone = umhaengungen != null && umhaengungen.TryGetValue(r.Kennung, out int ziel) ? ziel : r.IdZone;
                    ZoneDaten? zone = zonen.FirstOrDefault(z => z.Id == idZone);
                    IReadOnlyList<IReadOnlyList<GebaeudeAnsichtPunkt>> polygone = r.Boeden
                        .Select(p => (IReadOnlyList<GebaeudeAnsichtPunkt>)p.Select(x => new GebaeudeAnsichtPunkt(x[0], x[1])).ToList()).ToList();
                    raeume.Add(new GebaeudeAnsichtRaum(r.Kennung, r.Name, zone == null ? "" : GebaeudeAnsichtStand.Schluessel(zone.Id), zone?.IstBeheizt ?? false,
                        polygone.Count == 0, r.FlaecheM2.ToString("N2", k), polygone) { HoeheM = r.HoeheM > 0 ? r.HoeheM : null, FlaecheM2 = r.FlaecheM2 });
                    var waende = r.Flaechen.Where(f => f.Neigung is > 45d and < 135d && f.Bauteil != null).ToList();
                    koerper.Add(new GebaeudeAnsichtKoerperraum(r.Kennung)
                    {
                        Kantenbauteile = r.Boeden.Select(p => (IReadOnlyList<string?>)Enumerable.Range(0, p.Count)
                            .Select(i => waende.FirstOrDefault(w => NeulesenTraegt(w.Punkte, p[i], p[(i + 1) % p.Count])).Bauteil).ToList()).ToList(),
                    });
                }
                var punkte = raeume.SelectMany(r => r.Polygone).SelectMany(p => p).ToList();
                geschosse.Add(new GebaeudeAnsichtGeschoss(geschoss.Key, geschoss.Key, punkte.Count == 0,
                    punkte.Count == 0 ? 0d : punkte.Min(p => p.X), punkte.Count == 0 ? 0d : punkte.Min(p => p.Y),
                    punkte.Count == 0 ? 0d : punkte.Max(p => p.X), punkte.Count == 0 ? 0d : punkte.Max(p => p.Y), raeume));
            }
            Dictionary<string, BauteilsteckbriefDaten> steckbriefe = NeulesenSteckbriefe(idGebaeude);
            return new GebaeudeAnsichtDaten
            {
                Geschosse = geschosse,
                Zonen = zonen.Select((z, i) => new GebaeudeAnsichtZone(GebaeudeAnsichtStand.Schluessel(z.Id), z.Bezeichner ?? "", i, z.IstBeheizt, false, false)).ToList(),
                ZonenIds = zonen.ToDictionary(z => GebaeudeAnsichtStand.Schluessel(z.Id), z => z.Id, StringComparer.Ordinal),
                Koerperraeume = koerper,
                Steckbriefe = steckbriefe,
                BauteilIds = steckbriefe.Where(s => s.Value.IdBauteil.HasValue).ToDictionary(s => s.Key, s => s.Value.IdBauteil!.Value, StringComparer.Ordinal),
                Bauteilstufen = steckbriefe.ToDictionary(s => s.Key, s => s.Value.Stufe, StringComparer.Ordinal),
                Umhaengbar = true,
            };
        }

        /// <summary>
        /// Schreibt die Umhängungen: je Raum die Zone seiner Flächen, seines Grundrisses, seiner Quellzuordnung und der
        /// Bauteile, deren Flächen alle in ihm liegen (Zone 0: ohne Zone, die Bauteile bleiben);
        /// leer bei Erfolg, sonst die Meldung.
        /// </summary>
        private static string RaumzonenSchreiben(int idGebaeude, IReadOnlyDictionary<string, int> umhaengungen)
        {
            using DbVorgang v = DataRepository.Vorgang();
            foreach (var (raum, idZone) in umhaengungen)
            {
                object zone = idZone > 0 ? idZone : DBNull.Value;
                // Die Bauteile, deren Flächen alle im Raum liegen, gehen mit ihm in die Zone.
                if (idZone > 0)
                    v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"ID_Zone\" = ? WHERE \"ID\" IN (SELECT \"ID_Bauteil\" FROM \"Tab_Bauteilflaeche\" WHERE \"ID_Gebaeude\" = ? AND \"Raumkennung\" = ?) "
                        + "AND \"ID\" NOT IN (SELECT \"ID_Bauteil\" FROM \"Tab_Bauteilflaeche\" WHERE \"ID_Gebaeude\" = ? AND \"Raumkennung\" <> ? AND \"ID_Bauteil\" IS NOT NULL)",
                        new DbParam("?", idZone), new DbParam("?", idGebaeude), new DbParam("?", raum), new DbParam("?", idGebaeude), new DbParam("?", raum));
                v.Ausfuehren("UPDATE \"Tab_Bauteilflaeche\" SET \"ID_Zone\" = ? WHERE \"ID_Gebaeude\" = ? AND \"Raumkennung\" = ?",
                    new DbParam("?", zone), new DbParam("?", idGebaeude), new DbParam("?", raum));
                if (DataRepository.TabelleVorhanden("Tab_Raumgrundriss"))
                    v.Ausfuehren("UPDATE \"Tab_Raumgrundriss\" SET \"ID_Zone\" = ? WHERE \"ID_Gebaeude\" = ? AND \"Quellkennung\" = ?",
                        new DbParam("?", zone), new DbParam("?", idGebaeude), new DbParam("?", raum));
                if (DataRepository.TabelleVorhanden("Tab_Importzuordnung"))
                    v.Ausfuehren("UPDATE \"Tab_Importzuordnung\" SET \"ID_Zone\" = ? WHERE \"Quellkennung\" = ? AND \"ID_Bauteil\" IS NULL AND \"ID_Importquelle\" IN "
                        + "(SELECT \"ID\" FROM \"Tab_Importquelle\" WHERE \"ID_Gebaeude\" = ?)", new DbParam("?", zone), new DbParam("?", raum), new DbParam("?", idGebaeude));
            }
            v.Commit();
            return "";
        }
    }
}
