using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Erzeugertabellen und Hinweise der Übersicht: je Sparte die Erzeuger mit Menge und
    /// Anteil, wie die Ringe sie zeigen, und die Anlagen des Projekts ohne Platz in der Kaskade.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Füllt die Erzeugertabellen (Wärme und Strom aus den Legenden der Ringe, Kälte aus der
        /// Deckung der Kälteanlage) und je Wärmeerzeuger des Projekts, dessen Art keinen Platz in
        /// der Kaskade hat, ein Angebot zum Aufnehmen (möglich, solange ein Platz frei ist); dazu
        /// die Posten der Monatsbilder, wie die Bilder sie zeichnen (je Erzeuger bzw. Quelle), die
        /// Vorlagenfelder von Wärme- und Strombedarf und der Hinweis auf die Grenze der Feuchte beim Kältebedarf;
        /// die Kanäle mit Bedarf ohne deckenden Erzeuger und Summe und Hinweis des Energieflusses.
        /// </summary>
        private static void UebersichtTabellenLaden(SimulationErgebnisDaten d, Bilddaten b)
        {
            UebersichtDaten u = d.Uebersicht;
            if (u == null) return;
            var s = Simulationsbildsprache.Anzeige;
            // Die Vorlagenfelder des Bedarfs sind die Energiekennzahlen der Berichtsvorlagen (Strom samt Erzeugern wie die Bilanz).
            u.WaermebedarfFeld = "kennzahl.energie.waermebedarf";
            u.StrombedarfFeld = "kennzahl.energie.strombedarf_mit_erzeugern";
            if (d.Bedarf?.Kaelte != null) d.Bedarf.Kaelte.GrenzeFeuchte = SimulationKaeltebedarf.GrenzeFeuchte;
            static IReadOnlyList<Bildreihe> Posten(IEnumerable<Simulationsbilder.Uebersichtsposten> posten) =>
                posten.Select(p => new Bildreihe(p.Schluessel, p.Name)).ToList();
            u.WaermePosten = Posten(Simulationsbilder.UebersichtWaermePosten(s, Erzeugerreihen(b).Concat(Erzeugerreihen(b, SimulationControl.REIHE_KOPPLUNG)), null));
            u.StromPosten = Posten(Simulationsbilder.UebersichtStromPosten(s, b.Reihe(SimulationControl.REIHE_PV_DIREKT), b.Reihe(SimulationControl.REIHE_BHKW_DIREKT),
                b.Reihe(SimulationControl.REIHE_ENTLADUNG), b.Reihe(SimulationControl.REIHE_NETZBEZUG)));
            u.KaeltePosten = (d.Kaelteanlage?.DeckungJeErzeuger ?? new List<SimulationErgebnisCtrl.KaelteanlagePosten>())
                .Where(p => p.Mwh > 0).Select(p => new Bildreihe(p.Reihe, Simulationsbilder.KaelteanlagePostenName(s, p))).ToList();
            u.WaermeTabelle = Erzeugertabelle(MyResource.Resource.SIMUEB_SPALTE_ERZEUGER, u.WaermeLegende, MyResource.Resource.SIMUEB_TABELLE_OHNE_WAERMEERZEUGER);
            u.StromTabelle = Erzeugertabelle(MyResource.Resource.SIMUEB_SPALTE_ERZEUGER, u.StromLegende, MyResource.Resource.SIMUEB_TABELLE_OHNE_STROMERZEUGER);
            var kaelte = d.Kaelteanlage?.DeckungJeErzeuger ?? new List<SimulationErgebnisCtrl.KaelteanlagePosten>();
            double kaelteSumme = kaelte.Sum(p => p.Mwh);
            if (kaelte.Count > 0)
                u.KaelteTabelle = Erzeugertabelle(MyResource.Resource.SIMUEB_KAELTE_SP_ANLAGE, kaelte.Where(p => p.Mwh > 0).Select(p => new Ringanteil(
                    Simulationsbilder.KaelteanlagePostenName(Simulationsbildsprache.Anzeige, p), p.Mwh, kaelteSumme > 0 ? p.Mwh / kaelteSumme * 100.0 : 0,
                    p.Schluessel == Simulationsbilder.REIHE_UNGEDECKT, null, "")).ToList(), "");

            var kaskade = KonfigurationCtrl.KaskadeLesen(d.IdProjekt);
            bool frei = kaskade.Count < KonfigurationCtrl.SPALTEN_KASKADE.Count;
            u.OhnePlatzAngebote = DataRepository.GetDataTable(
                    "SELECT \"ID\", \"ID_Type\", \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", d.IdProjekt))
                .Rows.Cast<DataRow>()
                .Where(r => KASKADENART.TryGetValue(Ganz(r[1]), out string? art) && !kaskade.Contains(art))
                .Select(r => new Platzangebot
                {
                    IdAnlage = Ganz(r[0]),
                    Text = (Text(r[2]).Length > 0 ? Text(r[2]) : KASKADENART[Ganz(r[1])]) + ": " + MyResource.Resource.SIM_W_ERZEUGER_OHNE_KASKADENPLATZ,
                    Kennung = "simueb-ohne-platz-" + Ganz(r[0]).ToString(CultureInfo.InvariantCulture),
                    AufnahmeMoeglich = frei,
                    Sperrgrund = frei ? "" : MyResource.Resource.KONF_KS_PLATZ,
                }).ToList();

            // Je Bedarfskanal mit Bedarf, den im Lauf kein Erzeuger deckte, ein Hinweis mit seiner Menge.
            string Ohne(string kanal, double mwh) => kanal + " (" + mwh.ToString("N2", CultureInfo.CurrentCulture) + " MWh): " + MyResource.Resource.SIMWARN_KANAL_OHNE_VERSORGER;
            var ohne = new List<string>();
            if (d.Bedarf != null && !(u.WaermedeckungProzent > 0))
                ohne.AddRange(d.Bedarf.KanalMwh.Select((m, k) => (m, k)).Where(x => x.m > 0).Select(x => Ohne(d.Bedarf.Kanalnamen[x.k], x.m)));
            if (d.Bedarf?.Kaelte is { KaeltebedarfMwh: > 0 } kaelteBedarf && !(kaelteBedarf.DeckungsgradProzent > 0))
                ohne.Add(Ohne(MyResource.Resource.KANAL_KUEHLUNG_ANZEIGE, kaelteBedarf.KaeltebedarfMwh));
            u.KanaeleOhneVersorger = ohne;

            // Summe und Hinweis des Energieflusses aus seiner Bilanz, wie der Versionsvergleich sie baut.
            EnergieflussBilanz fluss = Energiefluss.Aus(Versionsdaten(d.IdProjekt, false), false, Projektbenennung(d.IdProjekt));
            u.EnergieflussSumme = fluss.Leer ? "" : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SIMERG_SUMME_ENERGIEFLUSS,
                fluss.Knoten.Where(n => n.Art == EnergieflussKnotenart.Quelle).Sum(n => n.AbflussMwh).ToString("N2", CultureInfo.CurrentCulture));
            u.EnergieflussHinweis = string.Join(" ", new[] { fluss.Grund }.Concat(fluss.Hinweise).Where(h => !string.IsNullOrEmpty(h)));
        }

        /// <summary>
        /// Eine Erzeugertabelle aus den Posten eines Rings: je Erzeuger Menge [MWh/a] und Anteil [%],
        /// die Summe der Erzeuger und der ungedeckte Posten als Rest; ohne Erzeuger der Leertext.
        /// </summary>
        private static Erzeugertabelle Erzeugertabelle(string name, IReadOnlyList<Ringanteil> posten, string leer)
        {
            Erzeugerzeile Zeile(string text, double mwh, double prozent) => new Erzeugerzeile
            {
                Name = text,
                Zahlen = new[] { mwh.ToString("N2", CultureInfo.CurrentCulture), prozent.ToString("N1", CultureInfo.CurrentCulture) },
                OhneBeitrag = !(mwh > 0),
            };
            var erzeuger = posten.Where(p => !p.IstRest).ToList();
            Ringanteil rest = posten.FirstOrDefault(p => p.IstRest);
            return new Erzeugertabelle
            {
                Spalten = new[]
                {
                    new Tabellenkopf { Text = name, Textspalte = true },
                    new Tabellenkopf { Text = MyResource.Resource.SIMUEB_SPALTE_ERZEUGUNG, Einheit = "MWh/a" },
                    new Tabellenkopf { Text = MyResource.Resource.SIMUEB_SPALTE_ANTEIL, Einheit = "%" },
                },
                Zeilen = erzeuger.Select(p => Zeile(p.Name, p.Mwh, p.Prozent)).ToList(),
                Summe = erzeuger.Count > 0 ? Zeile(MyResource.Resource.SIMUEB_ZEILE_SUMME, erzeuger.Sum(p => p.Mwh), erzeuger.Sum(p => p.Prozent)) : null,
                Rest = rest != null ? Zeile(rest.Name, rest.Mwh, rest.Prozent) : null,
                LeerText = erzeuger.Count > 0 ? "" : leer,
            };
        }
    }
}
