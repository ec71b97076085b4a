using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Nordrichtung, Projektdatei und Herkunft des Gebäudeimports (<see cref="GebaeudeEinfuhr"/>):
    /// der Nordwinkel dreht die Himmelsrichtung der gelesenen Flächen, eine zweite Datei zum Gebäude
    /// (die Projektdatei) wird gewählt, gelesen und gegen Räume und Aufbauten der Datei abgeglichen, und die
    /// Aufnahme hält Quelle, Nordwinkelherkunft und Flächen am neuen Projektgebäude fest.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private const string PROJEKTDATEI_FILTER = "Projektdatei (*.sqproj;*.xml;*.gbxml)|*.sqproj;*.xml;*.gbxml";

        /// <summary>Was eine Einfuhr neben dem gelesenen Abbild hält: Pfad und Gebäude der Wahl und die Projektdatei.</summary>
        private sealed partial class Einfuhrzusatz
        {
            /// <summary>Der Pfad der gelesenen Datei.</summary>
            public string? Pfad;
            /// <summary>Das gewählte Gebäude der Datei.</summary>
            public int Index;
            /// <summary>Die gelesene Projektdatei; <c>null</c> ohne.</summary>
            public GbxmlAbbild? Projekt;
            /// <summary>Das Gegenstück des gewählten Gebäudes in der Projektdatei; <c>null</c> ohne.</summary>
            public AbbildGebaeude? Gegen;
            /// <summary>Der Befund der Projektdatei, wie die Maske ihn zeigt; <c>null</c> ohne.</summary>
            public GebaeudeProjektdateiDaten? Projektdatei;
            /// <summary>Woher die Aufbauten kommen (<see cref="Aufbauquellenwahl.DATEI"/> oder <see cref="Aufbauquellenwahl.PROJEKTDATEI"/>); <c>null</c> ohne Wahl.</summary>
            public string? Aufbauquelle;
        }

        /// <summary>
        /// Die Nordrichtung der Maske: der geltende Winkel der Planoberseite (ohne Eingabe 0°, angenommen),
        /// der Winkel der Projektdatei, sonst der der Datei, als Vorschlag, und die Herkunft des geltenden.
        /// </summary>
        private static GebaeudeNordrichtungDaten? EinfuhrNordrichtung(GebaeudeAbbild? abbild, Einfuhrzusatz zusatz)
        {
            if (abbild is null) return null;
            double? datei = zusatz.Projekt?.NordwinkelGrad ?? abbild.NordwinkelGrad;
            Nordwinkelherkunft herkunft = abbild.NordwinkelHerkunft;
            return new GebaeudeNordrichtungDaten(abbild.NordwinkelWirksamGrad ?? 0d, datei, NordwinkelherkunftWerte.Wert(herkunft))
            {
                HerkunftText = herkunft switch
                {
                    Nordwinkelherkunft.Eingabe => R.GEB_AUSRICHTUNG_HERKUNFT_EINGABE,
                    Nordwinkelherkunft.Datei => R.GEB_AUSRICHTUNG_HERKUNFT_DATEI,
                    _ => R.GEB_AUSRICHTUNG_HERKUNFT_ANNAHME,
                },
                DateiText = datei is { } grad
                    ? string.Format(CultureInfo.CurrentCulture, R.GEB_AUSRICHTUNG_DATEI_NENNT, grad.ToString("0.#", CultureInfo.CurrentCulture))
                    : R.GEB_AUSRICHTUNG_DATEI_OHNE,
            };
        }

        /// <summary>
        /// Setzt den Nordwinkel als Eingabe (<c>null</c> nimmt sie zurück) und liest die Datei neu,
        /// damit der neue Lesestand die Flächen mit dem gedrehten Winkel trägt.
        /// </summary>
        private static GebaeudeLesestand EinfuhrNordrichtungSetzen(Einfuhrzusatz zusatz, double? grad, out GebaeudeAbbild? abbild)
        {
            GebaeudeLesestand stand = Lesestand(zusatz.Pfad ?? "", out abbild);
            if (abbild != null) abbild.NordwinkelVorgabeGrad = grad is { } g ? GebaeudeBauteilflaechen.Azimut(g) : null;
            return stand;
        }

        /// <summary>Die Himmelsrichtungen der Flächen des Gebäudes mit dem geltenden Nordwinkel, als Meldung der Maske.</summary>
        private static IReadOnlyList<GebaeudeImportMeldung> EinfuhrFlaechenrichtungen(GebaeudeAbbild abbild, int index)
        {
            if (index < 0 || index >= abbild.Gebaeude.Count || abbild.Gebaeude[index].Bauteile.Count == 0) return Array.Empty<GebaeudeImportMeldung>();
            Bauteilflaechensatz satz = GebaeudeBauteilflaechen.Bilden(abbild.Gebaeude[index], abbild.NordwinkelWirksamGrad ?? 0d, Array.Empty<Raumgrundriss>());
            string text = string.Join(", ", satz.Flaechen.Where(f => f.NeigungGrad is > 1 and < 179)
                .Select(f => (f.Flaechenname ?? f.Quellkennung) + " " + f.AzimutGrad.ToString("0.#", CultureInfo.CurrentCulture) + "°"));
            return text.Length == 0 ? Array.Empty<GebaeudeImportMeldung>()
                : new[] { new GebaeudeImportMeldung(WarnStufe.Hinweis, "", R.GEB_AUSRICHTUNG_TITEL + ": " + text) };
        }

        /// <summary>
        /// Liest die Projektdatei zum Gebäude <paramref name="index"/>: eine gbXML-Datei über den
        /// <see cref="GbxmlLeser"/>, ihr gleichnamiges (sonst gleichrangiges) Gebäude, dessen Räume
        /// nach Kennung, sonst nach Namen mit den Räumen der Datei abgeglichen werden. Eine Datei des
        /// CAD-Programms (.sqproj) liest der Kern nicht; sie wird mit ihrem Format abgewiesen.
        /// </summary>
        private static GebaeudeProjektdateiDaten EinfuhrProjektdateiLesen(Einfuhrzusatz zusatz, GebaeudeAbbild? abbild, string pfad, int index)
        {
            EinfuhrProjektdateiEntfernen(zusatz);
            string format = GebaeudeImportProfil.FuerDatei(pfad)?.Format ?? Path.GetExtension(pfad);
            var daten = new GebaeudeProjektdateiDaten { Dateiname = Path.GetFileName(pfad) };
            string grund;
            try
            {
                if (format == "GBXML" && abbild?.Gebaeude.ElementAtOrDefault(index) is { } eigen)
                {
                    GbxmlAbbild projekt = GbxmlLeser.Lesen(pfad);
                    AbbildGebaeude? gegen = projekt.Gebaeude.FirstOrDefault(g => string.Equals(g.Anzeigename, eigen.Anzeigename, StringComparison.OrdinalIgnoreCase))
                        ?? projekt.Gebaeude.ElementAtOrDefault(index);
                    if (gegen != null)
                    {
                        zusatz.Projekt = projekt;
                        zusatz.Gegen = gegen;
                        GebaeudeStandpruefungDaten pruefung = AufbauStandpruefung(eigen, gegen);
                        var frei = gegen.Raeume.ToList();
                        int abgeglichen = 0;
                        foreach (AbbildRaum r in eigen.Raeume)
                        {
                            AbbildRaum? treffer = frei.FirstOrDefault(x => x.Kennung.Length > 0 && x.Kennung == r.Kennung)
                                ?? frei.FirstOrDefault(x => string.Equals(x.Name, r.Name, StringComparison.OrdinalIgnoreCase));
                            if (treffer == null) continue;
                            frei.Remove(treffer);
                            abgeglichen++;
                        }
                        return zusatz.Projektdatei = daten with
                        {
                            Gelesen = true,
                            Fassung = projekt.Version ?? "",
                            Abgeglichen = abgeglichen,
                            NichtAbgeglichen = eigen.Raeume.Count - abgeglichen,
                            OhneGegenstueck = frei.Count,
                            RaeumeOhneTreffer = frei.Select(x => x.Name).ToList(),
                            Zonen = gegen.Raeume.Count,
                            Einzonenvorschlag = EinfuhrEinzonenvorschlag(zusatz, gegen),
                            Standpruefung = pruefung,
                            AufbauquelleOffen = pruefung.Angeschlagen,
                        };
                    }
                }
                grund = R.GIMP_DLG_NICHT_GELESEN + " (" + format + ")";
            }
            catch (Exception ex) when (ex is XmlException or IOException or UnauthorizedAccessException)
            {
                grund = R.GIMP_DLG_NICHT_GELESEN + ": " + ex.Message;
            }
            var meldung = new GebaeudeImportMeldung(WarnStufe.Fehler, "", grund, "GIMP_SQ_NICHT_GELESEN");
            return zusatz.Projektdatei = daten with { Meldungen = new[] { meldung }, Schwerste = meldung };
        }

        /// <summary>Die Prüfsumme der gelesenen Datei wie bei der Mehrzonenübernahme; leer, wenn sie nicht mehr lesbar ist.</summary>
        private static string EinfuhrPruefsumme(FileInfo datei)
        {
            try { using FileStream inhalt = datei.OpenRead(); return MehrzonenuebernahmeCtrl.Pruefsumme(inhalt); }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return ""; }
        }

        /// <summary>Nimmt die Projektdatei zurück; der Nordwinkel der Datei gilt wieder als Vorschlag.</summary>
        private static void EinfuhrProjektdateiEntfernen(Einfuhrzusatz zusatz)
        {
            zusatz.Projekt = null;
            zusatz.Gegen = null;
            zusatz.Projektdatei = null;
            zusatz.Aufbauquelle = null;
            zusatz.Einzonenprofil = null;
        }

        /// <summary>
        /// Vergleicht die Aufbauten der Flächen gleicher Kennung: eine Fläche weicht ab, wenn ihr
        /// Aufbau anders heißt oder sein U-Wert um mehr als 0,001 W/(m²K) abweicht. Die Prüfung
        /// schlägt an, sobald eine Fläche abweicht; je Art der Fläche stehen Zahl und Median der
        /// U-Werte, dazu bis zu drei Beispiele.
        /// </summary>
        private static GebaeudeStandpruefungDaten AufbauStandpruefung(AbbildGebaeude eigen, AbbildGebaeude gegen)
        {
            var gegenJeKennung = gegen.Bauteile.GroupBy(b => b.Kennung).ToDictionary(b => b.Key, b => b.First());
            var flaeche = GebaeudeBauteilflaechen.Bilden(eigen, 0d, Array.Empty<Raumgrundriss>()).Flaechen
                .GroupBy(f => f.Bauteilkennung ?? "").ToDictionary(f => f.Key, f => f.Sum(x => x.FlaecheM2));
            var paare = eigen.Bauteile.Where(b => gegenJeKennung.ContainsKey(b.Kennung)).Select(b => (Datei: b, Projekt: gegenJeKennung[b.Kennung])).ToList();
            bool Weicht((AbbildBauteil Datei, AbbildBauteil Projekt) p) =>
                !string.Equals(p.Datei.Aufbau?.Name, p.Projekt.Aufbau?.Name, StringComparison.Ordinal)
                || Math.Abs((p.Datei.UWertWm2K ?? 0d) - (p.Projekt.UWertWm2K ?? 0d)) > 0.001;
            static double Median(IEnumerable<double?> werte)
            {
                var w = werte.OfType<double>().OrderBy(x => x).ToList();
                return w.Count == 0 ? 0d : w.Count % 2 == 1 ? w[w.Count / 2] : (w[w.Count / 2 - 1] + w[w.Count / 2]) / 2d;
            }
            var abweichend = paare.Where(Weicht).ToList();
            double anteil = paare.Count == 0 ? 0d : 100d * abweichend.Count / paare.Count;
            return new GebaeudeStandpruefungDaten(abweichend.Count > 0, anteil,
                abweichend.Count > 0 ? string.Format(CultureInfo.CurrentCulture, R.GIMP_DLG_AQ_SATZ, Math.Round(anteil, 1)) : "")
            {
                Arten = paare.GroupBy(p => p.Datei.Quelltyp).Select(a => new GebaeudeStandpruefungArtDaten(a.Key, a.Count(), a.Count(Weicht),
                    Median(a.Select(p => p.Datei.UWertWm2K)), Median(a.Select(p => p.Projekt.UWertWm2K)))).ToList(),
                Beispiele = abweichend.Take(3).Select(p => new GebaeudeStandpruefungBeispielDaten(p.Datei.Name ?? p.Datei.Kennung, p.Datei.Quelltyp,
                    flaeche.GetValueOrDefault(p.Datei.Kennung), p.Datei.UWertWm2K ?? 0d, p.Projekt.UWertWm2K ?? 0d,
                    p.Datei.Aufbau?.Name ?? "", p.Projekt.Aufbau?.Name ?? "")).ToList(),
            };
        }

        /// <summary>
        /// Wählt, woher die Aufbauten der Flächen kommen; die Frage der Maske ist damit beantwortet.
        /// Ohne gelesene Projektdatei oder mit einem fremden Schlüssel bleibt der Befund, wie er ist.
        /// </summary>
        private static GebaeudeProjektdateiDaten? EinfuhrAufbauquelleWaehlen(Einfuhrzusatz zusatz, string schluessel)
        {
            if (zusatz.Projektdatei is not { Gelesen: true } sq || schluessel is not (Aufbauquellenwahl.DATEI or Aufbauquellenwahl.PROJEKTDATEI)) return zusatz.Projektdatei;
            zusatz.Aufbauquelle = schluessel;
            return zusatz.Projektdatei = sq with { Aufbauquelle = schluessel, AufbauquelleOffen = false };
        }

        /// <summary>
        /// Hält nach der Aufnahme am Projektgebäude fest, woher es stammt: den Quellsatz der Datei mit
        /// der Herkunft des Nordwinkels, je Raum die Zone seiner Planzone und die Flächen der Datei mit
        /// ihrer Himmelsrichtung nach dem geltenden Nordwinkel. Gibt die Zeile unverändert weiter.
        /// </summary>
        private static GebaeudeProjektZeile? EinfuhrHerkunftSchreiben(GebaeudeProjektZeile? zeile, GebaeudeAbbild? abbild, Einfuhrzusatz zusatz)
        {
            if (zeile == null || zeile.IdZ <= 0 || abbild?.Gebaeude.ElementAtOrDefault(zusatz.Index) is not { } g || !ImportzuordnungSchema.Vollstaendig()) return zeile;
            var datei = new FileInfo(zusatz.Pfad ?? "");
            var zonen = GebaeudeZonenweg(zeile.IdZ).Zonen.GroupBy(z => z.Bezeichner ?? "").ToDictionary(z => z.Key, z => z.First().Id);
            var raumzonen = EinfuhrRaumzonen(g, zusatz.Planschritte);
            var zuordnungen = g.Raeume.Where(r => zonen.ContainsKey(raumzonen.GetValueOrDefault(r.Kennung, "")))
                .Select(r => new GebaeudeQuellzuordnung("Space", r.Kennung, ImportZiel.Zone, zonen[raumzonen[r.Kennung]])).ToList();
            Bauteilflaechensatz flaechen = GebaeudeBauteilflaechen.Bilden(g, abbild.NordwinkelWirksamGrad ?? 0d, Array.Empty<Raumgrundriss>());
            // Gelten die Aufbauten der Projektdatei, trägt jede Fläche mit Gegenstück dessen Aufbau.
            if (zusatz.Aufbauquelle == Aufbauquellenwahl.PROJEKTDATEI && zusatz.Gegen is { } gegen)
            {
                var aufbau = gegen.Bauteile.Where(b => b.Aufbau != null).GroupBy(b => b.Kennung).ToDictionary(b => b.Key, b => b.First().Aufbau.Name);
                flaechen = flaechen with
                {
                    Flaechen = flaechen.Flaechen.Select(f => f.Bauteilkennung != null && aufbau.TryGetValue(f.Bauteilkennung, out string? name) ? f with { Typname = name } : f).ToList(),
                };
            }
            // Je Raum Name und Fläche: der Grundriss der Datei, ein Raum ohne Umriss mit der Fläche, die die Datei nennt.
            var grundrisse = GebaeudeRaumgrundrisse.Bilden(abbild, zusatz.Index).ToList();
            grundrisse.AddRange(g.Raeume.Where(r => r.FlaecheM2 is > 0 && !grundrisse.Any(x => x.Quellkennung == r.Kennung))
                .Select(r => new Raumgrundriss { Quellkennung = r.Kennung, Raumname = r.Name, RingflaecheM2 = r.FlaecheM2!.Value }));
            using DbVorgang v = DataRepository.Vorgang();
            GebaeudeImportCtrl.Herkunftsergebnis r = new GebaeudeImportCtrl().SchreibeHerkunft(zeile.IdZ,
                new GebaeudeQuelle(abbild.Format, datei.Name, EinfuhrPruefsumme(datei), datei.Exists ? datei.Length : 0), zuordnungen, v, grundrisse, flaechen, Array.Empty<Bauteilflaechenzeile>());
            if (!r.Ok) return zeile;
            if (GebaeudeZonenanschluss.NordherkunftVorhanden())
                v.Ausfuehren("UPDATE \"Tab_Importquelle\" SET \"Nordwinkel_Herkunft\" = ? WHERE \"ID\" = ?",
                    new DbParam("@n", NordwinkelherkunftWerte.Wert(abbild.NordwinkelHerkunft)), new DbParam("@i", r.IdQuelle));
            v.Commit();
            return zeile;
        }
    }
}
