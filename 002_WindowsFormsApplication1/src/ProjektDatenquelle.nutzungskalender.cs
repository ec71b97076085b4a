using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kalender, die der Reiter Nutzung am Gebäude einer Projektkopie und an ihren Zonen anlegt, mit ihren Perioden:
    /// beim Speichern in <c>Tab_Konditionierungskalender</c> und <c>Tab_Konditionierungsperiode</c>
    /// (wie die Aufnahme einer Projektdatei sie schreibt, <see cref="ZonenplanCtrl.ProjektdateiUebernehmen"/>,
    /// und der Gebäudelauf sie liest, <see cref="KonditionierungCtrl"/>), beim Öffnen zurück in den Reiter.
    /// Es gehen die Kalender der Sollwerte (Heizen, Kühlen), deren Werte Reiter und Lauf gleich in °C führen;
    /// Lüftung, Personen und Geräte führt der Reiter in eigenen Einheiten (Anteile in %), die Tabelle als
    /// Vielfache eines Nennwerts.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Größen des Reiters, deren Kalender so gehen, mit ihrer Größe im Kern.</summary>
        private static IEnumerable<(KonditionierungGroesse Groesse, Konditionierungsgroesse Kern)> Sollwertkalender() =>
            from g in KonditionierungDaten.Alle
            let k = KonditionierungBearbeitung.Kerngroesse(g)
            where k is Konditionierungsgroesse kern && !Konditionierungsgroessen.HatNennwert(kern)
            select (g, k!.Value);

        /// <summary>
        /// Schreibt die Sollwertkalender einer bearbeiteten Konditionierung (Fassung über 0) als Kalender des
        /// Gebäudes <paramref name="idGebaeude"/> (ohne Zone), mit <paramref name="idZone"/> als Kalender der Zone:
        /// ein angelegter ersetzt den bisherigen der Größe, ohne angelegten entfällt er samt Perioden. Die
        /// Wochenendtage der Konditionierung gehen an jeden Kalender des Eigners (Schritt 480). Eine
        /// unbearbeitete Konditionierung lässt die Tabellen, wie sie sind.
        /// </summary>
        private static void NutzungskalenderSchreiben(int idGebaeude, KonditionierungDaten? daten, int? idZone = null)
        {
            if (daten is not { Fassung: > 0 } || !KonditionierungSchema.Lesbar()
                || !DataRepository.TabelleVorhanden("Tab_Konditionierungsperiode"))
                return;
            var groessen = new List<Groessenkonditionierung>();
            bool mitWochenende = KonditionierungskalenderWochenendeSchema.Vollstaendig();
            string wo = idZone.HasValue ? "\"ID_Zone\" = ?" : "\"ID_Gebaeude\" = ? AND \"ID_Zone\" IS NULL";
            using DbVorgang v = DataRepository.Vorgang();
            using (Vorgangsklammer.Setzen(v))
            {
                foreach (var (groesse, kern) in Sollwertkalender())
                {
                    if (daten.Spalte(groesse)?.Kalender is { Zustand: KonditionierungZustand.Angelegt } k)
                    {
                        groessen.Add(new Groessenkonditionierung { Groesse = kern, Kalender = Kernkalender(kern, k) });
                        continue;
                    }
                    var eigner = new[] { new DbParam("?", idZone ?? idGebaeude), new DbParam("?", Konditionierungsgroessen.Kennwort(kern)) };
                    v.Ausfuehren("DELETE FROM \"Tab_Konditionierungsperiode\" WHERE \"ID_Kalender\" IN (SELECT \"ID\" FROM \"Tab_Konditionierungskalender\" "
                        + "WHERE " + wo + " AND \"Groesse\" = ?)", eigner);
                    v.Ausfuehren("DELETE FROM \"Tab_Konditionierungskalender\" WHERE " + wo + " AND \"Groesse\" = ?", eigner);
                }
                ZonenplanCtrl.ProjektdateiUebernehmen(idGebaeude, idZone, new Zonenkonditionierung { Groessen = groessen },
                    null, null, null, null, true);
                if (mitWochenende)
                    v.Ausfuehren("UPDATE \"Tab_Konditionierungskalender\" SET \"Wochenendtage\" = ? WHERE " + wo,
                        new DbParam("?", daten.Wochenendtage is { } tage ? string.Join(",", tage) : (object)DBNull.Value), new DbParam("?", idZone ?? idGebaeude));
            }
            v.Commit();
        }

        /// <summary>
        /// Die Umkehrung von <see cref="NutzungskalenderSchreiben"/> beim Öffnen: die Sollwertkalender des
        /// Gebäudes aus den Tabellen als angelegte Kalender der Konditionierung des Satzes.
        /// </summary>
        private static void NutzungskalenderZeigen(GebaeudeKatalogDaten d)
        {
            if (d.Id > 0) d.Konditionierung = NutzungskalenderZeigen(KonditionierungCtrl.Eigner.Gebaeude(d.Id), d.Konditionierung);
        }

        /// <summary>
        /// Die Sollwertkalender eines Eigners (Gebäude oder Zone) aus den Tabellen als angelegte Kalender der
        /// Konditionierung <paramref name="daten"/> (eine fehlende Spalte wird angelegt, die Zellen bleiben), mit
        /// den Wochenendtagen, die an ihnen stehen; ohne Kalender bleibt sie, wie sie ist.
        /// </summary>
        private static KonditionierungDaten? NutzungskalenderZeigen(KonditionierungCtrl.Eigner eigner, KonditionierungDaten? daten)
        {
            if (!KonditionierungSchema.Lesbar()) return daten;
            Dictionary<Konditionierungsgroesse, Konditionierungskalender> gelesen = new KonditionierungCtrl().Kalender(eigner, out _);
            var kalender = Sollwertkalender().Where(x => gelesen.ContainsKey(x.Kern)).ToList();
            if (kalender.Count == 0) return daten;
            var spalten = new Dictionary<KonditionierungGroesse, KonditionierungSpalte>();
            foreach (KonditionierungGroesse g in Enum.GetValues<KonditionierungGroesse>())
                if (daten?.Spalte(g) is { } s) spalten[g] = s;
            foreach (var (groesse, kern) in kalender)
            {
                if (!spalten.TryGetValue(groesse, out KonditionierungSpalte? s)) spalten[groesse] = s = new KonditionierungSpalte();
                s.Kalender = Reiterkalender(gelesen[kern]);
            }
            return new KonditionierungDaten(spalten) { Fassung = daten?.Fassung ?? 0, Wochenendtage = Wochenendtage(eigner) ?? daten?.Wochenendtage };
        }

        /// <summary>Die Wochenendtage an den Kalendern des Eigners (0 = Montag … 6 = Sonntag); <c>null</c> ohne Angabe.</summary>
        private static IReadOnlyList<int>? Wochenendtage(KonditionierungCtrl.Eigner eigner)
        {
            if (!KonditionierungskalenderWochenendeSchema.Vollstaendig()) return null;
            string wo = eigner.IdZone.HasValue ? "\"ID_Zone\" = ?" : "\"ID_Gebaeude\" = ? AND \"ID_Zone\" IS NULL";
            object? wert = DataRepository.ExecuteScalar("SELECT \"Wochenendtage\" FROM \"Tab_Konditionierungskalender\" WHERE " + wo
                + " AND \"Wochenendtage\" IS NOT NULL ORDER BY \"ID\" LIMIT 1", new DbParam("?", (object?)eigner.IdZone ?? eigner.IdGebaeude ?? 0));
            return wert is string text
                ? text.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(t => int.TryParse(t, out int tag) ? tag : -1).Where(t => t is >= 0 and <= 6).ToList()
                : null;
        }

        /// <summary>
        /// Ein Kalender des Reiters als Kalender des Kerns: die Standardwoche, sonst der Grundwert, sonst „aus“;
        /// je vollständige Periode (Zeitraum mit Art in Großbuchstaben, Feiertag nach Regel) ihr Wert, ihre Woche
        /// (auch die benannte), „wie Wochentag“ als Woche aus dem Tag der Grundangabe, sonst „aus“.
        /// Eine Periode mit einem schon vergebenen Rang fällt weg.
        /// </summary>
        private static Konditionierungskalender Kernkalender(Konditionierungsgroesse groesse, KonditionierungKalender k)
        {
            Kalenderangabe grund = k switch
            {
                { Angabe: KonditionierungAngabe.Woche, Woche: { Length: Kalenderwoche.LAENGE } w } => Kalenderangabe.AusWoche(w),
                { Angabe: KonditionierungAngabe.Wert, Wert: double x } when double.IsFinite(x) => Kalenderangabe.AusWert(x),
                _ => Kalenderangabe.Abgeschaltet,
            };
            var regeln = new List<Kalenderregel>();
            foreach (KonditionierungPeriode p in k.Perioden)
            {
                Kalenderangabe angabe = p switch
                {
                    { Angabe: KonditionierungAngabe.Wert, Wert: double x } when double.IsFinite(x) => Kalenderangabe.AusWert(x),
                    { Angabe: KonditionierungAngabe.Woche } when (p.Woche ?? k.Wochen.FirstOrDefault(w => w.Id == p.IdWoche)?.Werte)
                        is { Length: Kalenderwoche.LAENGE } w => Kalenderangabe.AusWoche(w),
                    { Angabe: KonditionierungAngabe.WieWochentag, WieWochentag: int t and >= 1 and <= Kalenderwoche.TAGE } =>
                        Kalenderangabe.AusWoche(Enumerable.Range(0, Kalenderwoche.LAENGE)
                            .Select(i => grund.Stundenwert(t - 1, i % Kalenderwoche.STUNDEN, null)).ToArray()),
                    _ => Kalenderangabe.Abgeschaltet,
                };
                if (regeln.Any(r => r.Rang == p.Rang)) continue;
                if (p.Art == KonditionierungPeriodenart.Feiertag)
                {
                    if (!string.IsNullOrWhiteSpace(p.Feiertagsregel)) regeln.Add(Kalenderregel.Feiertag(p.Rang, p.Name, p.Feiertagsregel, angabe));
                }
                else if (p.Von is >= 1 and <= 365 && p.Bis is >= 1 and <= 365)
                    regeln.Add(Kalenderregel.Zeitraum(p.Rang, p.Art.ToString().ToUpperInvariant(), p.Name, p.Von.Value, p.Bis.Value, angabe));
            }
            return new Konditionierungskalender(groesse, grund, null, regeln);
        }

        /// <summary>
        /// Ein Kalender des Kerns als angelegter Kalender des Reiters, die Perioden nach Rang: ein Feiertag nach
        /// seiner Regel (ohne eigenes Band), ein Zeitraum mit seiner Art (unbekannt: Zeitraum) in einem eigenen Band.
        /// </summary>
        private static KonditionierungKalender Reiterkalender(Konditionierungskalender k)
        {
            static (KonditionierungAngabe Angabe, double? Wert, double[]? Woche) Angabe(Kalenderangabe a) => a.Art switch
            {
                Angabeart.Wert => (KonditionierungAngabe.Wert, a.Wert, null),
                Angabeart.Woche => (KonditionierungAngabe.Woche, null, a.Woche.ToArray()),
                _ => (KonditionierungAngabe.Aus, null, null),
            };
            var (grund, wert, woche) = Angabe(k.Grundangabe);
            return new KonditionierungKalender
            {
                Zustand = KonditionierungZustand.Angelegt, Angabe = grund, Wert = wert, Woche = woche,
                Perioden = k.Perioden.OrderBy(p => p.Rang).Select(p =>
                {
                    var (angabe, pWert, pWoche) = Angabe(p.Angabe);
                    return new KonditionierungPeriode
                    {
                        Name = p.Bezeichner ?? "",
                        Art = p.IstFeiertag ? KonditionierungPeriodenart.Feiertag
                            : Enum.TryParse(p.Art, true, out KonditionierungPeriodenart art) && Enum.IsDefined(art) ? art : KonditionierungPeriodenart.Zeitraum,
                        Von = p.IstFeiertag ? null : p.Beginn, Bis = p.IstFeiertag ? null : p.Ende,
                        Feiertagsregel = p.Feiertagsregel, Angabe = angabe, Wert = pWert, Woche = pWoche,
                        Rang = p.Rang, Eigenband = !p.IstFeiertag,
                    };
                }).ToList(),
            };
        }
    }
}
