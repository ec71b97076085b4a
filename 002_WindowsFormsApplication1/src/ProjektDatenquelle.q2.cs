using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Stammdatenmasken für Sonnenschutz, Sonneneintragsanteile und Betriebskalender:
    /// je Maske ihre Parameter nach Namen, die Delegaten an die Steuerklassen des Kerns gebunden.
    /// Eine Dateiwahl gibt es im Wirt nicht; die Knöpfe für CSV-Import und Vorlage bleiben aus.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Katalog der Sonnenschutzvorrichtungen (f_c-Werte, <see cref="SonnenschutzvorrichtungCtrl"/>).</summary>
        public IReadOnlyDictionary<string, object?>? SonnenschutzKatalogGaben() => new Dictionary<string, object?>
        {
            ["Weg"] = new SonnenschutzKatalogWeg
            {
                Lesen = () => SonnenschutzvorrichtungCtrl.Lesen().Select(v => new SonnenschutzSatzDaten(
                    v.Id, v.Lage, SonnenschutzvorrichtungCtrl.LageText(v.Lage), SonnenschutzvorrichtungCtrl.VorrichtungText(v.Kennung),
                    SonnenschutzvorrichtungCtrl.LichtText(v.Lichttransmission), v.Glas, SonnenschutzvorrichtungCtrl.GlasText(v.Glas),
                    v.GKlasse, SonnenschutzvorrichtungCtrl.GKlasseText(v.GKlasse), v.Fc, v.Quelle ?? "", v.Ausgeliefert)).ToList(),
                Pruefen = SonnenschutzvorrichtungCtrl.Pruefen,
                Speichern = werte =>
                {
                    var e = SonnenschutzvorrichtungCtrl.WerteSetzen(werte.Select(w => (w.Id, w.Fc, w.Quelle)));
                    return new SonnenschutzErgebnis(e.Ok, e.Meldung);
                },
                CsvPruefen = datei =>
                {
                    var v = SonnenschutzvorrichtungCtrl.AusCsv(Encoding.UTF8.GetBytes(datei.Inhalt ?? ""), datei.Name);
                    return new SonnenschutzCsvVorschauDaten(v.Ok, v.Meldung, v.Treffer.Count, v.MitWert,
                        v.Meldungen.Select(m => new SonnenschutzCsvMeldung(m.Zeile, m.Art.ToString(), m.Text)).ToList());
                },
                CsvEinlesen = (datei, ueberschreiben) =>
                {
                    var e = SonnenschutzvorrichtungCtrl.Einlesen(
                        SonnenschutzvorrichtungCtrl.AusCsv(Encoding.UTF8.GetBytes(datei.Inhalt ?? ""), datei.Name), ueberschreiben);
                    return new SonnenschutzErgebnis(e.Ok, e.Meldung);
                },
            },
        };

        /// <summary>Der Stamm der Sonneneintragsanteile nach DIN 4108-2 (<see cref="SonneneintragsanteileCtrl"/>).</summary>
        public IReadOnlyDictionary<string, object?>? SonneneintragsanteileGaben()
        {
            var spalten = new List<SonneneintragsanteilSpalte>();
            foreach (var (spalte, min, max) in SonneneintragsanteileSchema.ZAHLSPALTEN)
                spalten.Add(new SonneneintragsanteilSpalte(spalte, SonneneintragsanteileCtrl.SpaltenText(spalte), null, min, max));
            foreach (var (spalte, werte) in SonneneintragsanteileSchema.TEXTSPALTEN)
                spalten.Add(new SonneneintragsanteilSpalte(spalte, SonneneintragsanteileCtrl.SpaltenText(spalte),
                    werte.Select(w => (w, SonneneintragsanteileCtrl.AuswahlText(spalte, w))).ToList()));
            var namen = spalten.Select(s => s.Name).ToList();
            return new Dictionary<string, object?>
            {
                ["Weg"] = new SonneneintragsanteileWeg
                {
                    Spalten = spalten,
                    Lesen = () => SonneneintragsanteileCtrl.Lesen().Select(z => new SonneneintragsanteilDaten(
                        z.Id, z.Kennung ?? "", z.Art ?? "", SonneneintragsanteileCtrl.ArtText(z.Art), SonneneintragsanteileCtrl.StrukturText(z),
                        z.Fundstelle ?? "", namen,
                        SonneneintragsanteileSchema.ZAHLSPALTEN.ToDictionary(s => s.Spalte, s => z.Werte.Zahl(s.Spalte)),
                        SonneneintragsanteileSchema.TEXTSPALTEN.ToDictionary(s => s.Spalte, s => z.Werte.Text(s.Spalte) ?? ""),
                        z.Werte.Quelle ?? "", z.Ausgeliefert)).ToList(),
                    Pruefen = a => SonneneintragsanteileCtrl.Pruefen(Werte(a)),
                    Speichern = aenderungen =>
                    {
                        var e = SonneneintragsanteileCtrl.WerteSetzen(aenderungen.Select(a => (a.Id, Werte(a))));
                        return new SonnenschutzErgebnis(e.Ok, e.Meldung);
                    },
                    CsvWaehlen = null!,
                    CsvPruefen = datei =>
                    {
                        var v = SonneneintragsanteileCtrl.AusCsv(Encoding.UTF8.GetBytes(datei.Inhalt ?? ""), datei.Name);
                        return new SonnenschutzCsvVorschauDaten(v.Ok, v.Meldung, v.Treffer.Count, v.MitWert,
                            v.Meldungen.Select(m => new SonnenschutzCsvMeldung(m.Zeile, m.Art.ToString(), m.Text)).ToList());
                    },
                    CsvEinlesen = (datei, ueberschreiben) =>
                    {
                        var e = SonneneintragsanteileCtrl.Einlesen(
                            SonneneintragsanteileCtrl.AusCsv(Encoding.UTF8.GetBytes(datei.Inhalt ?? ""), datei.Name), ueberschreiben);
                        return new SonnenschutzErgebnis(e.Ok, e.Meldung);
                    },
                    VorlageSpeichern = null!,
                },
            };
        }

        /// <summary>Die Werte einer Änderung als Zeilenwerte des Kerns; leere Texte werden leer.</summary>
        private static SonneneintragsanteileCtrl.Werte Werte(SonneneintragsanteilAenderung a)
        {
            var w = new SonneneintragsanteileCtrl.Werte();
            foreach (var (spalte, _, _) in SonneneintragsanteileSchema.ZAHLSPALTEN)
                w = w.MitZahl(spalte, a.Zahlen.TryGetValue(spalte, out var z) ? z : null);
            foreach (var (spalte, _) in SonneneintragsanteileSchema.TEXTSPALTEN)
                w = w.MitText(spalte, a.Texte.TryGetValue(spalte, out var t) ? t : null);
            return w.MitText("Quelle", a.Quelle);
        }

        /// <summary>
        /// Die Betriebskalender (<see cref="BetriebskalenderCtrl"/>) mit den Bundesländern der
        /// Feiertage (<see cref="Landesfeiertage"/>). Der Ferienfaktor steht im Kern als Anteil,
        /// in der Maske in Prozent.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? BetriebskalenderGaben() => new Dictionary<string, object?>
        {
            ["Laden"] = (Func<IReadOnlyList<BetriebskalenderDaten>>)(() => BetriebskalenderCtrl.Liste().Select(Kalenderdaten).ToList()),
            ["Speichern"] = (Func<BetriebskalenderDaten, string>)(d =>
            {
                int id = BetriebskalenderCtrl.Speichern(Kalender(d));
                if (id <= 0) return Resource.BKAL_MSG_SPEICHERN_FEHLER;
                d.Id = id;
                return "";
            }),
            ["Laender"] = (IReadOnlyList<Bundeslandeintrag>)Landesfeiertage.BUNDESLAENDER
                .Select(k => new Bundeslandeintrag(k, Resource.ResourceManager.GetString("BKAL_LAND_" + k, Resource.Culture) ?? k)).ToList(),
        };

        private static BetriebskalenderDaten Kalenderdaten(Betriebskalender k)
        {
            var d = new BetriebskalenderDaten
            {
                Id = k.ID,
                Bezeichner = k.Bezeichner ?? "",
                Bundesland = k.Bundesland,
                FeiertagWieSonntag = k.FeiertagWieSonntag,
                FerienWieSonntag = k.FerienWieSonntag,
                FerienfaktorProzent = k.Ferienfaktor * 100.0,
                FerienKuerzen = k.FerienKuerzen,
                Liste = k.Ferienliste.Select(f => new BetriebsferienZeile { Name = f.Name, Von = f.Von, Bis = f.Bis }).ToList(),
            };
            for (int i = 0; i < k.Ferien.Count && i < BetriebskalenderDaten.FERIENZAHL; i++)
            {
                d.Von[i] = k.Ferien[i].Beginn;
                d.Bis[i] = k.Ferien[i].Ende;
            }
            return d;
        }

        /// <summary>Der Kalender der Maske für den Kern; Zeiträume und Zeilen ohne beide Tage fallen weg.</summary>
        private static Betriebskalender Kalender(BetriebskalenderDaten d)
        {
            var k = new Betriebskalender
            {
                ID = d.Id,
                Bezeichner = d.Bezeichner,
                Bundesland = string.IsNullOrWhiteSpace(d.Bundesland) ? null : d.Bundesland,
                Ferienfaktor = d.FerienfaktorProzent / 100.0,
                FeiertagWieSonntag = d.FeiertagWieSonntag,
                FerienWieSonntag = d.FerienWieSonntag,
                FerienKuerzen = d.FerienKuerzen,
            };
            for (int i = 0; i < BetriebskalenderDaten.FERIENZAHL; i++)
                if (d.Von[i] is int von && d.Bis[i] is int bis)
                    k.Ferien.Add(new Ferienzeitraum(von, bis));
            foreach (BetriebsferienZeile z in d.Liste)
                if (z.Von is int von && z.Bis is int bis)
                    k.Ferienliste.Add(new Betriebsferien(z.Name, von, bis));
            return k;
        }
    }
}
