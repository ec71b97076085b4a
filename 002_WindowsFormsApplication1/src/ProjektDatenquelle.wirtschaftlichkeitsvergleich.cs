using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using EPOS.UI.Seiten.Berichte;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Vergleich der Wirtschaftlichkeitsseite: die Gruppe der Versionen (Stamm und Varianten),
    /// die Referenz, gegen die jede Version ihre Differenz im Kapitalwert zeigt, die Sicht „alle“
    /// oder das Paar A/B, die Darstellung; dazu die nicht-monetären Wirkungen des Projekts
    /// (<c>Tab_ProjektWirtschaftlichkeit.Wirkungen</c>, JSON, Schritt 370) und der Nachlauf der
    /// Unterdialoge. Die Kostenseite vergleicht Investition und Betrieb der gewählten Versionen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Wahl der Wirtschaftlichkeitsseite je Stammprojekt.</summary>
        private sealed class Wirtschaftswahl
        {
            public int Referenz;
            public int Sicht;
            public int A, B;
            public int Darstellung;
        }

        private readonly Dictionary<int, Wirtschaftswahl> _wirtWahl = new();

        /// <summary>Der Grund, aus dem das letzte Speichern der Wirkungen scheiterte; leer ohne.</summary>
        private string _wirkungFehler = "";

        private Wirtschaftswahl WahlZu(int idProjekt)
        {
            int stamm = VariantenStamm(idProjekt)?.Id ?? idProjekt;
            if (!_wirtWahl.TryGetValue(stamm, out var w)) _wirtWahl[stamm] = w = new Wirtschaftswahl { Referenz = stamm };
            return w;
        }

        private void WirtschaftVergleichGaben(int idProjekt, Dictionary<string, object> g)
        {
            g[nameof(WirtschaftlichkeitSeite.Laden)] = (Func<WirtschaftlichkeitStand>)(() => WirtVergleichStand(idProjekt));
            g[nameof(WirtschaftlichkeitSeite.Anzeigen)] = (Func<int, ErgebnisAnsicht>)(szenario => WirtVergleichAnsicht(idProjekt, szenario));
            g[nameof(WirtschaftlichkeitSeite.VergleichGewaehlt)] = (Action<IReadOnlyList<int>>)(ids => VergleichMerken(idProjekt, ids));
            g[nameof(WirtschaftlichkeitSeite.ReferenzGewaehlt)] = (Func<int, WirtschaftlichkeitStand>)(id =>
            {
                if (Vergleichswahl(idProjekt).Contains(id)) WahlZu(idProjekt).Referenz = id;
                return WirtVergleichStand(idProjekt);
            });
            g[nameof(WirtschaftlichkeitSeite.SichtGewaehlt)] = (Func<int, WirtschaftlichkeitStand>)(sicht =>
            {
                WahlZu(idProjekt).Sicht = sicht == 1 ? 1 : 0;
                return WirtVergleichStand(idProjekt);
            });
            g[nameof(WirtschaftlichkeitSeite.PaarGewaehlt)] = (Func<int, int, WirtschaftlichkeitStand>)((a, b) =>
            {
                var w = WahlZu(idProjekt);
                (w.A, w.B) = (a, b);
                return WirtVergleichStand(idProjekt);
            });
            g[nameof(WirtschaftlichkeitSeite.PaarTauschen)] = (Func<WirtschaftlichkeitStand>)(() =>
            {
                var w = WahlZu(idProjekt);
                var stand = WirtVergleichStand(idProjekt);
                (w.A, w.B) = (stand.SichtB, stand.SichtA);
                return WirtVergleichStand(idProjekt);
            });
            g[nameof(WirtschaftlichkeitSeite.DarstellungGewaehlt)] = (Action<int>)(d => WahlZu(idProjekt).Darstellung = d == 1 ? 1 : 0);
            g[nameof(WirtschaftlichkeitSeite.Nachlauf)] = (Func<WirtschaftlichkeitSeite.Unterdialog, bool, string>)((art, gespeichert) =>
                gespeichert ? Resource.WIRT_BAND_NACHRECHNEN
                : WirtschaftUnterdialog(idProjekt, art) == null ? Resource.WIRT_MSG_NICHT_BERECHNET : "");
            g[nameof(WirtschaftlichkeitSeite.WirkungSpeichern)] = (Func<IReadOnlyList<ProjektWirkung>, bool>)(liste => WirkungenSpeichern(idProjekt, liste));
            g[nameof(WirtschaftlichkeitSeite.Speicherfehlerzeile)] = (Func<string>)(() => _wirkungFehler.Length == 0 ? "" : Resource.WIRT_STATUS_SPEICHERFEHLER + " " + _wirkungFehler);
            g[nameof(WirtschaftlichkeitSeite.AnhangEStellenLaden)] = (Func<AnhangEStellen>)(() => AnhangEStellenDerVorlage());
        }

        /// <summary>
        /// Die Stellen der Checkliste nach Anhang E in der gewählten Word-Vorlage: je Punkt der
        /// Fundort des Platzhalters <c>{{anhang_e.&lt;Nummer&gt;}}</c>; ohne Vorlage oder ohne
        /// solchen Platzhalter keine (die Checkliste nennt dann ihre Stelle im Standardbericht).
        /// </summary>
        private AnhangEStellen AnhangEStellenDerVorlage()
        {
            if (_vorlageWord.Length == 0) return null!;
            var stellen = Berichtsvorlagen.Platzhalter(Berichtsvorlagen.Pfad(_vorlageWord, Berichtsvorlagen.WORD))
                .Where(p => p.Schluessel.StartsWith(Berichtsvorlagen.ANHANG_E, StringComparison.Ordinal))
                .GroupBy(p => p.Schluessel[Berichtsvorlagen.ANHANG_E.Length..])
                .ToDictionary(gr => gr.Key, gr => gr.First().Fundort);
            return new AnhangEStellen(_vorlageWord, stellen);
        }

        /// <summary>
        /// Der Stand der Seite zur Wahl: die Versionen des Stamms, die gewählten mit der Referenz,
        /// die Sicht (das Paar nur mit zwei Versionen) und die Ansicht des erwarteten Szenarios; die Statuszeile bittet
        /// mit „⚠“ um „Berechnen“, wenn die letzte Rechnung des Projekts oder einer gewählten Variante nicht mehr passt.
        /// </summary>
        internal WirtschaftlichkeitStand WirtVergleichStand(int idProjekt)
        {
            WirtschaftlichkeitStand basis = WirtschaftlichkeitLaden(idProjekt);
            var w = WahlZu(idProjekt);
            var gewaehlt = Vergleichswahl(idProjekt);
            if (!gewaehlt.Contains(w.Referenz)) w.Referenz = gewaehlt[0];
            var staende = gewaehlt.Select(id => (id, Projektbenennung(id))).ToList();
            bool paar = gewaehlt.Count >= 2;
            if (!gewaehlt.Contains(w.A) || !gewaehlt.Contains(w.B) || w.A == w.B)
                (w.A, w.B) = paar ? (w.Referenz, gewaehlt.First(i => i != w.Referenz)) : (0, 0);
            var versionen = Versionszeilen(idProjekt);
            // Nachzurechnen sind die Versionen, die „Berechnen“ rechnet: das Projekt und die gewählten Varianten.
            bool veraltet = basis.NachrechnenGrund == Ergebnisveraltung.Kosten
                || WirtVeraltet(versionen.Where(z => !z.IstStamm && z.IdProjekt != idProjekt && gewaehlt.Contains(z.IdProjekt)).Select(z => z.IdProjekt));
            return new WirtschaftlichkeitStand
            {
                Statuszeile = veraltet ? "⚠ " + Resource.WIRT_BAND_NACHRECHNEN_KOSTEN : "",
                NachrechnenGrund = veraltet ? Ergebnisveraltung.Kosten : Ergebnisveraltung.Keine,
                Varianten = versionen,
                GewaehlteVarianten = gewaehlt,
                Szenarien = basis.Szenarien,
                Staende = staende,
                IdReferenz = w.Referenz,
                Referenzzeile = Resource.WIRT_SICHT_REFERENZ + " " + Projektbenennung(w.Referenz),
                Sicht = paar ? w.Sicht : 0,
                SichtA = w.A,
                SichtB = w.B,
                PaarMoeglich = paar,
                Darstellung = w.Darstellung,
                Parameterzeile = basis.Parameterzeile,
                Nutzungsdauerhinweise = basis.Nutzungsdauerhinweise,
                MitBhkw = basis.MitBhkw,
                MitPhotovoltaik = basis.MitPhotovoltaik,
                HatErgebnisse = gewaehlt.Any(id => WirtErgebnis(id) != null),
                // Allein das Projekt: die Ansicht, die WirtschaftlichkeitLaden schon gerechnet hat.
                Ansicht = gewaehlt.Count < 2 && gewaehlt[0] == idProjekt ? basis.Ansicht : WirtVergleichAnsicht(idProjekt, 0),
                Wirkungen = WirkungenLesen(idProjekt),
            };
        }

        /// <summary>
        /// Die Ansicht des Szenarios: allein die des Projekts (<see cref="WirtAnsicht"/>); mit
        /// mehreren Versionen (in der Sicht „Paar“ A und B) die Kennzahlen und Bestandteile je
        /// Version nebeneinander, die Differenz des Kapitalwerts zur Referenz und, gegen sie
        /// (<see cref="GegenReferenz"/>), statische Amortisation und interner Zinsfuß, dieser mit mehr
        /// als einem Vorzeichenwechsel der Differenzreihe als mehrdeutig gekennzeichnet.
        /// </summary>
        internal ErgebnisAnsicht WirtVergleichAnsicht(int idProjekt, int szenario)
        {
            var w = WahlZu(idProjekt);
            var gewaehlt = Vergleichswahl(idProjekt);
            var ids = gewaehlt.Count >= 2 && w.Sicht == 1 && w.A > 0 && w.B > 0 ? new List<int> { w.A, w.B } : gewaehlt.ToList();
            int referenz = ids.Contains(w.Referenz) ? w.Referenz : ids[0];
            ErgebnisAnsicht eigen = WirtAnsicht(referenz, szenario);
            if (ids.Count < 2) return eigen;
            var ansichten = ids.Select(id => (Id: id, Name: Projektbenennung(id), Ansicht: WirtAnsicht(id, szenario))).ToList();
            string name = WirtschaftlichkeitSzenario.Alle[Math.Clamp(szenario, 0, WirtschaftlichkeitSzenario.Alle.Length - 1)];
            // Die Rechnung je Version einmal: Differenz des Kapitalwerts, Amortisation und Zinsfuß lesen sie.
            var rechnung = ids.Distinct().Where(id => WirtErgebnis(id) != null).ToDictionary(id => id, id => Zahlungsrechnung(id, name));
            double? Kw(int id) => rechnung.TryGetValue(id, out var r) ? r.Ergebnis.Kapitalwert : null;
            double? bezug = Kw(referenz);
            var kennzahlen = Nebeneinander(ansichten.Select(a => (a.Name, a.Ansicht.Kennzahltafel)).ToList());
            var diff = new MatrixZeile
            {
                Schluessel = "differenz",
                Titel = Resource.WIRT_ZEILE_KAPITALWERT_DIFF,
                Zellen = ansichten.Select(a => a.Id == referenz ? Resource.WIRT_ZEILE_STAMM_REFERENZ
                    : Kw(a.Id) is double x && bezug is double y ? Euro(x - y) : "").ToList(),
            };
            var k = CultureInfo.CurrentCulture;
            var gegen = ansichten.Select(a => a.Id == referenz || Kw(a.Id) == null || bezug == null ? null : GegenReferenz(rechnung[a.Id].Ergebnis, rechnung[a.Id].Bild, rechnung[referenz].Bild, a.Id, referenz, name)).ToList();
            MatrixZeile Gegenzeile(string schluessel, string titel, Func<WirtschaftlichkeitErgebnis, string> text) => new MatrixZeile
            {
                Schluessel = schluessel,
                Titel = titel,
                Zellen = ansichten.Select((a, i) => a.Id == referenz ? Resource.WIRT_ZEILE_STAMM_REFERENZ : gegen[i] is { } e ? text(e) : "").ToList(),
            };
            var amortisation = Gegenzeile("amortisation", Resource.WIRT_ZEILE_AMORTISATION,
                e => e.AmortisationJahre is double j ? j.ToString("N1", k) + " a" : "–");
            var irr = Gegenzeile("irr", Resource.WIRT_ZEILE_IRR, e => (e.IRR is double r ? r.ToString("P1", k) : "–")
                + (e.IrrMehrdeutig ? string.Format(k, " (mehrdeutig: {0} Vorzeichenwechsel)", e.IrrVorzeichenwechsel) : ""));
            return new ErgebnisAnsicht
            {
                Kennzahltafel = new ErgebnisMatrix { Spalten = kennzahlen.Spalten, Zeilen = kennzahlen.Zeilen.Append(diff).Append(amortisation).Append(irr).ToList() },
                Kacheln = eigen.Kacheln,
                Szenariozeile = eigen.Szenariozeile,
                BestandteileTitel = eigen.BestandteileTitel,
                Bestandteile = Nebeneinander(ansichten.Select(a => (a.Name, a.Ansicht.Bestandteile)).ToList()),
                Bandbreite = eigen.Bandbreite,
                Zahlungsstaende = ansichten.Select(a => (a.Id, a.Name)).ToList(),
                Zahlungsreihen = ansichten.SelectMany(a => a.Ansicht.Zahlungsreihen).ToList(),
                Szenarioabdeckung = eigen.Szenarioabdeckung,
            };
        }

        /// <summary>Stellt die einspaltigen Tafeln der Versionen nebeneinander, Zeile für Zeile nach ihrem Schlüssel; eine Version ohne die Zeile bleibt leer.</summary>
        private static ErgebnisMatrix Nebeneinander(IReadOnlyList<(string Name, ErgebnisMatrix Tafel)> tafeln)
        {
            var schluessel = new List<(string Schluessel, string Titel, bool Summe)>();
            foreach (var (_, tafel) in tafeln)
                foreach (var z in tafel?.Zeilen ?? Array.Empty<MatrixZeile>())
                    if (!schluessel.Any(s => s.Schluessel == z.Schluessel)) schluessel.Add((z.Schluessel, z.Titel, z.IstSumme));
            return new ErgebnisMatrix
            {
                Spalten = new[] { "" }.Concat(tafeln.Select(t => t.Name)).ToList(),
                Zeilen = schluessel.Select(s => new MatrixZeile
                {
                    Schluessel = s.Schluessel,
                    Titel = s.Titel,
                    IstSumme = s.Summe,
                    Zellen = tafeln.Select(t => t.Tafel?.Zeilen.FirstOrDefault(z => z.Schluessel == s.Schluessel)?.Zellen.FirstOrDefault() ?? "").ToList(),
                }).ToList(),
            };
        }

        // ---- Nicht-monetäre Wirkungen -------------------------------------------------------

        /// <summary>Die nicht-monetären Wirkungen des Projekts; leer ohne Spalte oder Eintrag.</summary>
        internal static IReadOnlyList<ProjektWirkung> WirkungenLesen(int idProjekt)
        {
            if (!DataRepository.SpalteVorhanden("Tab_ProjektWirtschaftlichkeit", ProjektWirkungenSchema.SPALTE)) return Array.Empty<ProjektWirkung>();
            string json = Text(DataRepository.ExecuteScalar(
                "SELECT \"Wirkungen\" FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt)));
            if (json.Length == 0) return Array.Empty<ProjektWirkung>();
            try { return JsonSerializer.Deserialize<List<ProjektWirkung>>(json) ?? new List<ProjektWirkung>(); }
            catch (JsonException) { return Array.Empty<ProjektWirkung>(); }
        }

        /// <summary>
        /// Schreibt die nicht-monetären Wirkungen (ohne leere Zeilen) an die Parameterzeile des
        /// Projekts; fehlt sie, entsteht sie mit den Vorgaben (<see cref="SpeichereVorgaben"/>).
        /// Scheitert es, nennt <see cref="_wirkungFehler"/> den Grund.
        /// </summary>
        internal bool WirkungenSpeichern(int idProjekt, IReadOnlyList<ProjektWirkung> liste)
        {
            _wirkungFehler = "";
            if (!DataRepository.SpalteVorhanden("Tab_ProjektWirtschaftlichkeit", ProjektWirkungenSchema.SPALTE))
            {
                _wirkungFehler = "Tab_ProjektWirtschaftlichkeit." + ProjektWirkungenSchema.SPALTE;
                return false;
            }
            var zeilen = (liste ?? Array.Empty<ProjektWirkung>()).Where(z => z != null && !NichtMonetaereWirkungen.IstLeer(z)).ToList();
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_ProjektWirtschaftlichkeit\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt))) == 0
                && !SpeichereVorgaben(Parameter(idProjekt)))
            {
                _wirkungFehler = Resource.WIRT_STATUS_LADEFEHLER;
                return false;
            }
            int n = DataRepository.ExecuteNonQuery("UPDATE \"Tab_ProjektWirtschaftlichkeit\" SET \"Wirkungen\" = ? WHERE \"ID_Projekt\" = ?",
                new DbParam("?", JsonSerializer.Serialize(zeilen)), new DbParam("?", idProjekt));
            if (n > 0) return true;
            _wirkungFehler = Projektbenennung(idProjekt);
            return false;
        }

        // ---- Verlauf nach Excel --------------------------------------------------------------

        /// <summary>
        /// Schreibt den gezeichneten Kapitalwertverlauf in eine Excel-Mappe, die der Anwender wählt:
        /// je Jahr eine Zeile, je Szenario eine Spalte (kumulierter Barwert in €). Ohne Verlauf
        /// der Grund, ohne Wahl der Datei nichts.
        /// </summary>
        internal static async System.Threading.Tasks.Task<EPOS.UI.Seiten.Simulation.Rueckmeldung> VerlaufNachExcel(int idProjekt, VerlaufAnsicht? ansicht)
        {
            var reihen = ansicht?.Modell?.Reihen ?? Array.Empty<Zeichnung.Datenreihe>();
            if (reihen.Count == 0) return new EPOS.UI.Seiten.Simulation.Rueckmeldung(false, Resource.WIRT_MSG_NICHT_BERECHNET);
            string name = Projektbenennung(idProjekt);
            foreach (char c in System.IO.Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            string pfad = await Dienste.Datei.Speichern(Resource.WIRT_BTN_VERLAUF_EXCEL, "Excel (*.xlsx)|*.xlsx", name + "_" + Resource.WIRT_KACHEL_KW + ".xlsx");
            if (string.IsNullOrEmpty(pfad)) return EPOS.UI.Seiten.Simulation.Rueckmeldung.Still;
            try
            {
                using var mappe = new ClosedXML.Excel.XLWorkbook();
                var blatt = mappe.Worksheets.Add("Verlauf");
                blatt.Cell(1, 1).Value = "a";
                for (int r = 0; r < reihen.Count; r++) blatt.Cell(1, r + 2).Value = reihen[r].Name + " [€]";
                int jahre = reihen.Max(r => r.Werte?.Length ?? 0);
                for (int t = 0; t < jahre; t++)
                {
                    blatt.Cell(t + 2, 1).Value = t;
                    for (int r = 0; r < reihen.Count; r++)
                        if (reihen[r].Werte is { } w && t < w.Length && double.IsFinite(w[t])) blatt.Cell(t + 2, r + 2).Value = Math.Round(w[t], 2);
                }
                blatt.Row(1).Style.Font.Bold = true;
                blatt.Columns().AdjustToContents();
                mappe.SaveAs(pfad);
                return new EPOS.UI.Seiten.Simulation.Rueckmeldung(true, pfad);
            }
            catch (Exception e) when (e is System.IO.IOException or UnauthorizedAccessException)
            {
                return new EPOS.UI.Seiten.Simulation.Rueckmeldung(false, e.Message);
            }
        }

        // ---- Kosten ---------------------------------------------------------------------------

        private void KostenVergleichGaben(int idProjekt, Dictionary<string, object> g)
        {
            g[nameof(KostenSeite.Laden)] = (Func<KostenStand>)(() => KostenVergleichLaden(idProjekt));
            g[nameof(KostenSeite.VergleichGewaehlt)] = (Action<IReadOnlyList<int>>)(ids => VergleichMerken(idProjekt, ids));
            g[nameof(KostenSeite.AbgleichFrage)] = (Func<KostenZeile, string>)(z => AbgleichFrage(idProjekt, z));
            g[nameof(KostenSeite.Abgleichen)] = (Func<KostenZeile, string>)(z => Abgleichen(idProjekt, z));
        }

        /// <summary>
        /// Der Abgleich einer Anlage mit dem Kostenkatalog (<see cref="Katalogkostenabgleich"/>): die
        /// Komponente, deren Satzvorlagen die Anlage über ihren Katalogsatz erreicht, mit dem Befund;
        /// <c>null</c>, wenn keine erreichbar ist.
        /// </summary>
        private static (int Komponente, Abgleichbefund Befund)? Kostenabgleich(int idProjekt, int idAnlage)
        {
            if (idAnlage <= 0) return null;
            foreach (int komponente in KatalogkostenSaatSchema.GEWERKE.Select(x => x.KomponentenId).Distinct())
            {
                Abgleichbefund befund = Katalogkostenabgleich.Vorschau(idProjekt, idAnlage, komponente);
                if (befund.Absage == Abgleichabsage.Keine) return (komponente, befund);
            }
            return null;
        }

        /// <summary>Die Rückfrage vor dem Abgleich: fehlende und abweichende Positionen, je eine Zeile; leer ohne Handlungsbedarf.</summary>
        private static string AbgleichFrage(int idProjekt, KostenZeile z)
        {
            if (Kostenabgleich(idProjekt, z?.Schluessel ?? 0) is not { } a || !a.Befund.Handlungsbedarf) return "";
            var k = CultureInfo.CurrentCulture;
            string Wert(double? w) => w is double d ? d.ToString("N2", k) : "—";
            var zeilen = a.Befund.Zeilen.Where(x => x.Art != Abgleichart.Gleich).Select(x => x.Art == Abgleichart.Fehlt
                ? string.Format(k, Resource.KAT_ABGLEICH_ZEILE_FEHLT, x.Bezeichnung, Wert(x.Katalogwert))
                : string.Format(k, Resource.KAT_ABGLEICH_ZEILE_ABWEICHUNG, x.Bezeichnung, Wert(x.Projektwert), Wert(x.Katalogwert)));
            return string.Format(k, Resource.KAT_ABGLEICH_FRAGE, a.Befund.Fehlt, a.Befund.WeichtAb, string.Join("\n", zeilen));
        }

        /// <summary>Gleicht die Anlage mit dem Kostenkatalog ab (fehlende anlegen, abweichende setzen) und meldet, was geschah.</summary>
        private static string Abgleichen(int idProjekt, KostenZeile z)
        {
            if (Kostenabgleich(idProjekt, z?.Schluessel ?? 0) is not { } a) return Resource.KAT_ABGLEICH_OHNE_VORLAGE;
            Abgleichergebnis r = Katalogkostenabgleich.Ausfuehren(idProjekt, z!.Schluessel, a.Komponente);
            return r.Fehler ? Resource.KAT_ABGLEICH_FEHLER : string.Format(CultureInfo.CurrentCulture, Resource.KAT_ABGLEICH_STATUS, r.Angelegt, r.Gesetzt);
        }

        /// <summary>
        /// Der Stand der Kostenseite (<see cref="KostenLaden"/>) mit den Versionen des Stamms zur Wahl
        /// und, bei mehreren gewählten, Investition und Betrieb je Version nebeneinander.
        /// </summary>
        internal KostenStand KostenVergleichLaden(int idProjekt)
        {
            KostenStand s = KostenLaden(idProjekt);
            var gewaehlt = Vergleichswahl(idProjekt);
            var summen = gewaehlt.Select(id => Summen(KostenpostenVerbaut(id))).ToList();
            return new KostenStand
            {
                Projektzeile = s.Projektzeile,
                Nachrechnen = s.Nachrechnen,
                NachrechnenGrund = s.NachrechnenGrund,
                Bedienbar = s.Bedienbar,
                Versionen = Versionszeilen(idProjekt),
                GewaehlteVarianten = gewaehlt,
                VergleichTitel = gewaehlt.Count > 1 ? Resource.BK_KOSTEN_SUMME : "",
                VergleichSpalten = gewaehlt.Count > 1 ? new[] { "" }.Concat(gewaehlt.Select(Projektbenennung)).ToList() : Array.Empty<string>(),
                Vergleich = gewaehlt.Count > 1
                    ? new[]
                    {
                        new KostenVergleichZeile(Resource.BK_KOSTEN_INVEST, summen.Select(x => Euro(x.Invest)).ToList()),
                        new KostenVergleichZeile(Resource.BK_KOSTEN_BETRIEB, summen.Select(x => Euro(x.Betrieb)).ToList()),
                    }
                    : Array.Empty<KostenVergleichZeile>(),
                Vorlagenfeldposition = s.Vorlagenfeldposition,
                Kacheln = s.Kacheln,
                // Eine Anlage, deren Kosten vom Kostenkatalog ihres Katalogsatzes abweichen, lässt sich abgleichen.
                Komponenten = s.Komponenten.Select(z => Kostenabgleich(idProjekt, z.Art == ZeilenArt.Summe ? 0 : z.Schluessel) is { } a && a.Befund.Handlungsbedarf
                    ? new KostenZeile
                    {
                        Schluessel = z.Schluessel, Art = z.Art, Anzeige = z.Anzeige, Summe = z.Summe, Betrieb = z.Betrieb,
                        Kurztext = z.Kurztext, TraegerId = z.TraegerId, Loeschbar = z.Loeschbar, Abgleichbar = true,
                    }
                    : z).ToList(),
                TraegerSpalten = s.TraegerSpalten,
                Traeger = s.Traeger,
                Statuszeile = s.Statuszeile,
            };
        }
    }
}
