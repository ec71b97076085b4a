using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Neulesen eines eingeführten Gebäudes im Gebäudedialog: die Quelle aus <c>Tab_Importquelle</c>
    /// (zuletzt geschriebener Satz), die Datei erneut über den Weg der Einfuhr (<see cref="Lesestand"/>,
    /// <see cref="GbxmlLeser"/>) gelesen und ihr Stand gegen die Projektkopie gestellt: Prüfsumme,
    /// Räume gegen Zonen (neu, fehlend, andere Fläche). Die Ansicht zeigt die Räume der Datei mit
    /// ihren Bodenumrissen; die Steckbriefe der Bauteile kommen aus den gespeicherten Bauteilflächen
    /// (<c>Tab_Bauteilflaeche</c>) mit ihrem Bauteil (<c>Tab_Bauteil</c>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Flächenabweichung eines Raums gegen seine Zone, ab der er als geändert gilt, in m².</summary>
        private const double NEULESEN_FLAECHE_TOLERANZ_M2 = 0.01;

        /// <summary>Abstand, bis zu dem zwei Punkte im Grundriss als gleich gelten, in m.</summary>
        private const double NEULESEN_PUNKT_TOLERANZ_M = 0.01;

        /// <summary>Setzt die Gaben des Neulesens: die Quelle je Zeile und das erneute Lesen der Datei.</summary>
        private static void GebaeudeNeulesegaben(Dictionary<string, object> gaben)
        {
            gaben[nameof(GebaeudeDialog.Importquelle)] = (Func<GebaeudeProjektZeile, GebaeudeImportquelleAngabe?>)NeulesenQuelle;
            gaben[nameof(GebaeudeDialog.DateiNeuLesen)] = (Func<GebaeudeProjektZeile, Task<GebaeudeNeulesestand?>>)NeulesenDatei;
        }

        /// <summary>Die Quelle der Projektkopie: der zuletzt geschriebene Quellsatz; <c>null</c> ohne.</summary>
        private static GebaeudeImportquelleAngabe? NeulesenQuelle(GebaeudeProjektZeile z)
        {
            ImportquelleModel? q = z == null ? null : new GebaeudeImportCtrl().LesenQuellen(z.IdZ).FirstOrDefault();
            if (q == null) return null;
            DateTime? zeit = DateTime.TryParse(q.Zeitpunkt, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime t) ? t.ToLocalTime() : null;
            return new GebaeudeImportquelleAngabe(q.Dateiname, q.Format, zeit);
        }

        /// <summary>
        /// Lässt die Datei wählen (der Quellsatz kennt nur ihren Namen) und liest sie neu; <c>null</c>,
        /// wenn die Wahl abgebrochen wird.
        /// </summary>
        private static async Task<GebaeudeNeulesestand?> NeulesenDatei(GebaeudeProjektZeile z)
        {
            ImportquelleModel? q = z == null ? null : new GebaeudeImportCtrl().LesenQuellen(z.IdZ).FirstOrDefault();
            if (q == null) return new GebaeudeNeulesestand { Hinweis = R.GEB_NL_KEINE_QUELLE, Zustand = WarnStufe.Warnung };
            string pfad = await Dienste.Datei.Oeffnen(R.GEB_NL_DATEI_TITEL, GBXML_FILTER);
            return string.IsNullOrEmpty(pfad) ? null : NeulesenStand(z!.IdZ, z.Name ?? "", q, pfad);
        }

        /// <summary>
        /// Liest die Datei <paramref name="pfad"/> und stellt ihr Gebäude (gleichen Namens, sonst das mit
        /// den meisten Räumen gleichen Namens wie die Zonen) gegen die Projektkopie: abweichende Prüfsumme,
        /// neue und fehlende Räume und Räume mit anderer Fläche stehen im Hinweis.
        /// </summary>
        internal static GebaeudeNeulesestand NeulesenStand(int idGebaeude, string name, ImportquelleModel quelle, string pfad)
        {
            GebaeudeLesestand gelesen = Lesestand(pfad, out GebaeudeAbbild? abbild);
            if (!gelesen.Gelesen || abbild == null || abbild.Gebaeude.Count == 0)
                return new GebaeudeNeulesestand
                {
                    Hinweis = R.GEB_NL_NICHT_LESBAR + ": " + string.Join(" ", gelesen.Meldungen.Select(m => m.Text)),
                    Zustand = WarnStufe.Fehler,
                    AndereDateiAnbieten = true,
                };
            List<ZoneDaten> zonen = GebaeudeZonenweg(idGebaeude).Zonen.ToList();
            var zonenJeName = zonen.GroupBy(x => x.Bezeichner ?? "", StringComparer.OrdinalIgnoreCase).ToDictionary(x => x.Key, x => x.First(), StringComparer.OrdinalIgnoreCase);
            AbbildGebaeude g = abbild.Gebaeude.FirstOrDefault(x => string.Equals(x.Anzeigename, name, StringComparison.OrdinalIgnoreCase))
                ?? abbild.Gebaeude.OrderByDescending(x => x.Raeume.Count(r => zonenJeName.ContainsKey(r.Name ?? ""))).First();

            var k = CultureInfo.CurrentCulture;
            var unterschiede = new List<string>();
            bool gleicheDatei = quelle.Hash.Length > 0 && string.Equals(EinfuhrPruefsumme(new FileInfo(pfad)), quelle.Hash, StringComparison.OrdinalIgnoreCase);
            var gesehen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (AbbildRaum r in g.Raeume)
            {
                string raum = r.Name ?? r.Kennung;
                gesehen.Add(raum);
                if (!zonenJeName.TryGetValue(raum, out ZoneDaten? zone)) unterschiede.Add("+ " + raum);
                else if (r.FlaecheM2 is { } neu && Math.Abs(neu - (zone.Nutzflaeche ?? 0d)) > NEULESEN_FLAECHE_TOLERANZ_M2)
                    unterschiede.Add(raum + ": " + (zone.Nutzflaeche ?? 0d).ToString("N2", k) + " → " + neu.ToString("N2", k) + " m²");
            }
            foreach (ZoneDaten zone in zonen)
                if (!gesehen.Contains(zone.Bezeichner ?? "")) unterschiede.Add("− " + zone.Bezeichner);

            string hinweis = (gleicheDatei ? R.GEB_NL_PASSEND : R.GEB_NL_HASH_ABWEICHEND)
                + (unterschiede.Count > 0 ? ": " + string.Join("; ", unterschiede) : "");
            double nordwinkel = abbild.NordwinkelWirksamGrad ?? 0d;
            IReadOnlyList<Raumgrundriss> grundrisse = GebaeudeRaumgrundrisse.Bilden(abbild, abbild.Gebaeude.IndexOf(g));
            return new GebaeudeNeulesestand
            {
                Ansicht = NeulesenAnsicht(idGebaeude, g, nordwinkel, zonen),
                Hinweis = hinweis,
                Zustand = unterschiede.Count > 0 || !gleicheDatei ? WarnStufe.Warnung : WarnStufe.Hinweis,
                Zonenhinweis = g.Raeume.Any(r => !zonenJeName.ContainsKey(r.Name ?? "")) ? R.GEB_NL_ZONENREGEL : "",
                AndereDateiAnbieten = true,
                // Die Raumgrundrisse der Datei (GebaeudeRaumgrundrisse.Bilden) trägt der Nachtrag an der Projektkopie ein.
                GrundrissRaeume = grundrisse.Count,
                GrundrissNachtragen = grundrisse.Count == 0 ? null : () => Task.FromResult(NeulesenGrundrissSchreiben(idGebaeude, grundrisse, zonenJeName)),
                // Die Wege auf dem gelesenen Stand: Zuordnen eines Katalogaufbaus, die Ansicht aus den
                // gespeicherten Bauteilen neu, die Flächen ohne Bauteil anlegen oder anhängen.
                AufbauZuordnen = AufbauZuordnenWeg(idGebaeude),
                AnsichtNeuLesen = () => NeulesenAnsicht(idGebaeude, g, nordwinkel, GebaeudeZonenweg(idGebaeude).Zonen),
                FehlendeBauteile = () => FehlendeBauteile(idGebaeude)!,
            };
        }

        /// <summary>
        /// Schreibt die Raumgrundrisse an die Projektkopie (<c>Tab_Raumgrundriss</c>, die bisherigen ersetzt):
        /// je Raum in der Zone seines Namens, und bindet die gespeicherten Flächen des Raums an ihn. Gibt den
        /// Hinweis mit der Zahl der erfassten Räume.
        /// </summary>
        private static string NeulesenGrundrissSchreiben(int idGebaeude, IReadOnlyList<Raumgrundriss> grundrisse, IReadOnlyDictionary<string, ZoneDaten> zonenJeName)
        {
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("DELETE FROM \"Tab_Raumgrundriss\" WHERE \"ID_Gebaeude\" = ?", new DbParam("@g", idGebaeude));
            foreach (Raumgrundriss g in grundrisse)
            {
                object zone = zonenJeName.TryGetValue(g.Raumname ?? "", out ZoneDaten? z) ? z.Id : DBNull.Value;
                int id = v.EinfuegenUndId("INSERT INTO \"Tab_Raumgrundriss\" (\"ID_Gebaeude\", \"ID_Zone\", \"Quellkennung\", \"Raumname\", \"Ringflaeche_m2\") "
                    + "VALUES (?, ?, ?, ?, ?)", new DbParam("@g", idGebaeude), new DbParam("@z", zone), new DbParam("@k", g.Quellkennung),
                    new DbParam("@n", (object?)g.Raumname ?? DBNull.Value), new DbParam("@f", g.RingflaecheM2));
                v.Ausfuehren("UPDATE \"Tab_Bauteilflaeche\" SET \"ID_Raumgrundriss\" = ? WHERE \"ID_Gebaeude\" = ? AND \"Raumkennung\" = ?",
                    new DbParam("@r", id), new DbParam("@g", idGebaeude), new DbParam("@k", Quellkennung.Kuerzen(g.Quellkennung)));
            }
            v.Commit();
            return R.GEB_NL_GRUNDRISS_GESCHRIEBEN + ": " + grundrisse.Count.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Die Ansicht des gelesenen Gebäudes: je Geschoss der Datei die Räume mit dem Umriss ihres
        /// Bodens (ohne Boden schematisch), die Zonen der Projektkopie (Raum zur Zone gleichen Namens),
        /// je Raum die Bauteile seiner Bodenkanten (die Wand, die über der Kante steht) und je
        /// Bauteilkennung der Steckbrief aus den gespeicherten Bauteilflächen.
        /// </summary>
        private static GebaeudeAnsichtDaten NeulesenAnsicht(int idGebaeude, AbbildGebaeude g, double nordwinkel, IReadOnlyList<ZoneDaten> zonen)
        {
            var k = CultureInfo.CurrentCulture;
            IReadOnlyList<Bauteilflaechenzeile> flaechen = g.Bauteile.Count == 0 ? Array.Empty<Bauteilflaechenzeile>()
                : GebaeudeBauteilflaechen.Bilden(g, nordwinkel, Array.Empty<Raumgrundriss>()).Flaechen;
            var zonenJeName = zonen.GroupBy(x => x.Bezeichner ?? "", StringComparer.OrdinalIgnoreCase).ToDictionary(x => x.Key, x => x.First(), StringComparer.OrdinalIgnoreCase);
            var geschosse = new List<GebaeudeAnsichtGeschoss>();
            var koerper = new List<GebaeudeAnsichtKoerperraum>();
            foreach (var geschoss in g.Raeume.GroupBy(r => r.GeschossKennung ?? r.GeschossName ?? "").OrderBy(x => x.First().GeschossLageM ?? 0d))
            {
                var raeume = new List<GebaeudeAnsichtRaum>();
                foreach (AbbildRaum r in geschoss)
                {
                    string kennung = r.Kennung.Length > 0 ? r.Kennung : r.Name ?? "";
                    var eigene = flaechen.Where(f => string.Equals(f.Raumkennung, r.Kennung, StringComparison.Ordinal)).ToList();
                    List<List<double[]>> boeden = eigene.Where(f => f.NeigungGrad > 135d).Select(f => NeulesenPunkte(f.PolygonJson)).Where(p => p.Count >= 3).ToList();
                    IReadOnlyList<IReadOnlyList<GebaeudeAnsichtPunkt>> polygone = boeden
                        .Select(p => (IReadOnlyList<GebaeudeAnsichtPunkt>)p.Select(x => new GebaeudeAnsichtPunkt(x[0], x[1])).ToList()).ToList();
                    string zone = zonenJeName.TryGetValue(r.Name ?? "", out ZoneDaten? z) ? GebaeudeAnsichtStand.Schluessel(z.Id) : "";
                    raeume.Add(new GebaeudeAnsichtRaum(kennung, r.Name ?? kennung, zone, r.Beheizt, polygone.Count == 0,
                        r.FlaecheM2?.ToString("N2", k) ?? "", polygone) { HoeheM = r.RechenhoeheM, FlaecheM2 = r.FlaecheM2 });
                    var waende = eigene.Where(f => f.NeigungGrad is > 45d and < 135d && f.Bauteilkennung != null)
                        .Select(f => (f.Bauteilkennung, Punkte: NeulesenPunkte(f.PolygonJson))).ToList();
                    koerper.Add(new GebaeudeAnsichtKoerperraum(kennung)
                    {
                        Kantenbauteile = boeden.Select(p => (IReadOnlyList<string?>)Enumerable.Range(0, p.Count)
                            .Select(i => waende.FirstOrDefault(w => NeulesenTraegt(w.Punkte, p[i], p[(i + 1) % p.Count])).Bauteilkennung).ToList()).ToList(),
                    });
                }
                var punkte = raeume.SelectMany(r => r.Polygone).SelectMany(p => p).ToList();
                AbbildRaum erster = geschoss.First();
                geschosse.Add(new GebaeudeAnsichtGeschoss(geschoss.Key, erster.GeschossName ?? geschoss.Key, punkte.Count == 0,
                    punkte.Count == 0 ? 0d : punkte.Min(p => p.X), punkte.Count == 0 ? 0d : punkte.Min(p => p.Y),
                    punkte.Count == 0 ? 0d : punkte.Max(p => p.X), punkte.Count == 0 ? 0d : punkte.Max(p => p.Y), raeume));
            }
            IReadOnlyList<Aufbaukandidat> katalog = AufbauzuordnungCtrl.Katalog();
            Dictionary<string, BauteilsteckbriefDaten> steckbriefe = NeulesenSteckbriefe(idGebaeude, katalog, Gebaeudeklasse(idGebaeude));
            return new GebaeudeAnsichtDaten
            {
                Aufbaukatalog = Ansichtsaufbaukatalog(katalog),
                Geschosse = geschosse,
                Zonen = zonen.Select((z, i) => new GebaeudeAnsichtZone(GebaeudeAnsichtStand.Schluessel(z.Id), z.Bezeichner ?? "", i, z.IstBeheizt, false, false)).ToList(),
                ZonenIds = zonen.ToDictionary(z => GebaeudeAnsichtStand.Schluessel(z.Id), z => z.Id, StringComparer.Ordinal),
                Koerperraeume = koerper,
                Steckbriefe = steckbriefe,
                BauteilIds = steckbriefe.Where(s => s.Value.IdBauteil.HasValue).ToDictionary(s => s.Key, s => s.Value.IdBauteil!.Value, StringComparer.Ordinal),
                Bauteilstufen = steckbriefe.ToDictionary(s => s.Key, s => s.Value.Stufe, StringComparer.Ordinal),
            };
        }

        /// <summary>
        /// Die Steckbriefe aus den gespeicherten Bauteilflächen der Projektkopie, je Bauteilkennung:
        /// Name (Flächenname, sonst Typname), Art, Fläche (Summe), Neigung, Azimut, der Aufbau (der zugeordnete
        /// Projektaufbau, sonst der Typname), mit <paramref name="katalog"/> die gereihten Katalogvorschläge
        /// und, mit einem Bauteil, dessen Nummer und U-Wert. Die Stufe: mit Aufbau B, mit U-Wert allein C,
        /// ohne Bauteil ohne Bauteil.
        /// </summary>
        internal static Dictionary<string, BauteilsteckbriefDaten> NeulesenSteckbriefe(int idGebaeude, IReadOnlyList<Aufbaukandidat>? katalog = null, char? klasse = null)
        {
            var k = CultureInfo.CurrentCulture;
            var ergebnis = new Dictionary<string, BauteilsteckbriefDaten>(StringComparer.Ordinal);
            if (!DataRepository.TabelleVorhanden("Tab_Bauteilflaeche")) return ergebnis;
            DataTable t = DataRepository.GetDataTable(
                "SELECT f.\"Bauteilkennung\", f.\"Flaechenname\", f.\"Typname\", f.\"ArtVermutet\", f.\"FlaecheM2\", f.\"NeigungGrad\", f.\"AzimutGrad\", "
                + "b.\"ID\", b.\"U_Wert\", b.\"ID_Aufbau\", b.\"Bauteilart\", b.\"Randbedingung\", a.\"Bezeichner\", b.\"Bezeichner\" "
                + "FROM \"Tab_Bauteilflaeche\" f LEFT JOIN \"Tab_Bauteil\" b ON b.\"ID\" = f.\"ID_Bauteil\" "
                + "LEFT JOIN \"Tab_Bauteilaufbau\" a ON a.\"ID\" = b.\"ID_Aufbau\" "
                + "WHERE f.\"ID_Gebaeude\" = ? AND f.\"Bauteilkennung\" IS NOT NULL ORDER BY f.\"ID\"",
                new DbParam("?", idGebaeude));
            foreach (var gruppe in t.Rows.Cast<DataRow>().GroupBy(r => Text(r[0])))
            {
                DataRow r = gruppe.First();
                int? idBauteil = r[7] is DBNull ? null : Ganz(r[7]);
                double? u = Zahl(r[8]);
                bool aufbau = r[9] is not DBNull;
                string typ = Text(r[2]);
                Aufbaustufe stufe = idBauteil == null ? Aufbaustufe.OhneBauteil : aufbau ? Aufbaustufe.B : u.HasValue ? Aufbaustufe.C : Aufbaustufe.OhneBauteil;
                string art = Text(r[10]).Length > 0 ? Text(r[10]) : Text(r[3]);
                ergebnis[gruppe.Key] = new BauteilsteckbriefDaten
                {
                    Kennung = gruppe.Key,
                    Name = Text(r[1]).Length > 0 ? Text(r[1]) : typ,
                    IdBauteil = idBauteil,
                    Stufe = stufe,
                    Art = art,
                    ArtSchluessel = art,
                    // Die gereihten Katalogaufbauten zur Art, zum Namen und zum U-Wert des Bauteils.
                    Vorschlaege = katalog == null || art.Length == 0 ? [] : AufbauzuordnungCtrl.Vorschlaege(katalog, art,
                        Modellvorschlagsregeln.Aufbauklasse(new BauteilModel { Bauteilart = art, Randbedingung = Text(r[11]), Neigung = Zahl(r[5]) }),
                        Text(r[13]).Length > 0 ? Text(r[13]) : typ, u, klasseGebaeude: klasse).Select(k => k.Id).ToList(),
                    AufbauSchluessel = aufbau ? Ganz(r[9]).ToString(CultureInfo.InvariantCulture) : "",
                    Randbedingung = Text(r[11]),
                    Flaeche = gruppe.Sum(x => Zahl(x[4]) ?? 0d).ToString("N2", k) + " m²",
                    Neigung = (Zahl(r[5]) ?? 0d).ToString("0.#", k) + "°",
                    Azimut = (Zahl(r[6]) ?? 0d).ToString("0.#", k) + "°",
                    UWert = u?.ToString("N3", k) ?? "",
                    Aufbau = aufbau && Text(r[12]).Length > 0 ? Text(r[12]) : typ,
                    Schichten = aufbau ? NeulesenSchichten(Ganz(r[9])) : [],
                };
            }
            return ergebnis;
        }

        /// <summary>
        /// Die Schichten des Aufbaus (<c>Tab_Bauteilschicht</c> in ihrer Reihenfolge) mit Dicke, λ und
        /// Rohdichte; der Name des Baustoffs ist zugleich sein Schlüssel für die Baustoffzuordnung.
        /// </summary>
        private static IReadOnlyList<BauteilsteckbriefSchicht> NeulesenSchichten(int idAufbau)
        {
            var k = CultureInfo.CurrentCulture;
            if (!DataRepository.TabelleVorhanden("Tab_Bauteilschicht") || !DataRepository.TabelleVorhanden("Tab_Baustoff")) return [];
            return DataRepository.GetDataTable(
                "SELECT b.\"Bezeichner\", s.\"Dicke\", s.\"Lambda\", s.\"Rho\" FROM \"Tab_Bauteilschicht\" s "
                + "LEFT JOIN \"Tab_Baustoff\" b ON b.\"ID\" = s.\"ID_Baustoff\" WHERE s.\"ID_Aufbau\" = ? ORDER BY s.\"Reihenfolge\"",
                new DbParam("?", idAufbau)).Rows.Cast<DataRow>()
                .Select(r => new BauteilsteckbriefSchicht(Text(r[0]), Zahl(r[1])?.ToString("0.###", k) ?? "", Zahl(r[2])?.ToString("0.###", k) ?? "",
                    Zahl(r[3])?.ToString("0.#", k) ?? "", "", "", "", Materialschluessel: Text(r[0])))
                .ToList();
        }

        /// <summary>Die Punkte eines Polygons aus seinem JSON (<c>[[x,y,z],…]</c>); leer, wenn es nicht lesbar ist.</summary>
        private static List<double[]> NeulesenPunkte(string json)
        {
            var punkte = new List<double[]>();
            if (string.IsNullOrEmpty(json)) return punkte;
            try
            {
                using JsonDocument d = JsonDocument.Parse(json);
                foreach (JsonElement p in d.RootElement.EnumerateArray())
                    punkte.Add(p.EnumerateArray().Select(x => x.GetDouble()).ToArray());
            }
            catch (JsonException) { punkte.Clear(); }
            return punkte;
        }

        /// <summary>Ob die Wand mit den Punkten <paramref name="wand"/> über der Bodenkante von <paramref name="a"/> nach <paramref name="b"/> steht (beide Endpunkte im Grundriss in ihr).</summary>
        private static bool NeulesenTraegt(List<double[]> wand, double[] a, double[] b)
        {
            bool Hat(double[] p) => wand.Any(w => w.Length >= 2 && Math.Abs(w[0] - p[0]) <= NEULESEN_PUNKT_TOLERANZ_M && Math.Abs(w[1] - p[1]) <= NEULESEN_PUNKT_TOLERANZ_M);
            return Hat(a) && Hat(b);
        }
    }
}
