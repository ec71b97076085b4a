using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was Gebäudedialog, Gebäudeverwaltung, Klimaliste und Ergebnisseite zusätzlich aus dem Kern
    /// bekommen: die Kenndaten einer Projektkopie (Fläche, Art, Rechenweg, H_ges), die Ferien und die
    /// Heizsollwerte des Reiters Nutzung in den Spalten des Gebäudes (Schritt 365), das Importdatum
    /// einer Klimaregion (Schritt 366) und das Bedarfsergebnis des Projekts.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das Jahr, in dem ein Ferientag (Tag und Monat) als Jahrestag steht: ein Gemeinjahr.</summary>
        private const int FERIENJAHR = 2025;

        /// <summary>
        /// Der Ferienzeitraum <paramref name="i"/> (0 … 3) des Editors als Jahrestag in
        /// <c>Ferienbeginn_n</c> bzw. <c>Ferienende_n</c>, wie <see cref="Gebaeudeferien"/> sie liest;
        /// ohne Tag oder Monat oder mit einem ungültigen Datum leer.
        /// </summary>
        private static Gebaeudespalte SpalteFerien(int i, bool beginn) => new(
            (beginn ? "Ferienbeginn_" : "Ferienende_") + (i + 1).ToString(CultureInfo.InvariantCulture),
            d =>
            {
                int? tag = (beginn ? d.FerienBeginnTag : d.FerienEndeTag)[i], monat = (beginn ? d.FerienBeginnMonat : d.FerienEndeMonat)[i];
                if (tag is not int t || monat is not int m || m < 1 || m > 12 || t < 1 || t > DateTime.DaysInMonth(FERIENJAHR, m)) return null;
                return new DateTime(FERIENJAHR, m, t).DayOfYear;
            },
            (d, v) =>
            {
                int jahrestag = (int)Math.Round(Convert.ToDouble(v, CultureInfo.InvariantCulture));
                if (jahrestag < 1 || jahrestag > 365) return;
                DateTime datum = new DateTime(FERIENJAHR, 1, 1).AddDays(jahrestag - 1);
                (beginn ? d.FerienBeginnTag : d.FerienEndeTag)[i] = datum.Day;
                (beginn ? d.FerienBeginnMonat : d.FerienEndeMonat)[i] = datum.Month;
            });

        /// <summary>
        /// Ergänzt eine Zeile der Projektliste um die Kenndaten ihrer Projektkopie: Nutzfläche (als
        /// Wohnfläche in m² gespeichert, mit Zonen deren Summe), Gebäudeart, Beschreibung, den wirksamen Rechenweg und H_ges.
        /// </summary>
        private static GebaeudeProjektZeile GebaeudezeileKenndaten(GebaeudeProjektZeile z)
        {
            GebaeudeKatalogDaten satz = GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = z.IdZ, Name = z.Name });
            IReadOnlyList<ZoneDaten> zonen = GebaeudeZonenweg(z.IdZ).Zonen;
            z.Wohnflaeche = Nutzflaeche(satz, zonen) ?? 0;
            z.Einheit = Flaechenangabe.GESPEICHERT;
            z.Art = satz.Gebaeudeart ?? "";
            z.Beschreibung = satz.Beschreibung ?? "";
            z.Rechenweg = Gebaeuderechenweg.Wirksam(satz.Rechenweg);
            z.HgesWK = Hges(satz, zonen);
            return z;
        }

        /// <summary>
        /// Die Nutzfläche, wie der Editor sie zeigt: mit Zonen die Summe der beheizten Zonen
        /// (<see cref="GebaeudeArbeitsstand.NutzflaecheWirksam"/>; eine eingeführte Zone trägt ihre Fläche,
        /// der Satz keine), ohne Zonen die des Satzes.
        /// </summary>
        private static double? Nutzflaeche(GebaeudeKatalogDaten satz, IReadOnlyList<ZoneDaten> zonen) =>
            zonen.Count > 0 ? new GebaeudeArbeitsstand { Stand = satz, Zonen = zonen.ToList() }.NutzflaecheWirksam : satz.WohnflaecheGesamt;

        /// <summary>
        /// H_ges in W/K, wie ihn der Editor im Block der Leitwerte zeigt: H_T plus H_Ve des Satzes,
        /// mit Zonen die Summe der Zonenwerte (<see cref="GebaeudeArbeitsstand.HTAnzeige"/>,
        /// <see cref="GebaeudeArbeitsstand.HVeAnzeige"/>); <c>null</c>, wenn beide null sind (nichts angegeben).
        /// </summary>
        private static double? Hges(GebaeudeKatalogDaten satz, IReadOnlyList<ZoneDaten> zonen)
        {
            var arbeit = new GebaeudeArbeitsstand { Stand = satz, Zonen = zonen.ToList() };
            double h = arbeit.HTAnzeige + arbeit.HVeAnzeige;
            return h > 0 ? h : null;
        }

        /// <summary>H_ges des Katalogsatzes mit dem Namen samt seinen Zonen; <c>null</c> ohne Satz.</summary>
        private static double? KatalogHges(string name)
        {
            GebaeudeKatalogDaten satz = Katalogsatz(name);
            return satz.Id <= 0 ? null : Hges(GebaeudeSatz(GebaeudeStammCtrl.TABLE, satz), KatalogZonenweg(name).Zonen);
        }

        /// <summary>
        /// Schreibt im Vorgang die Werte der Katalogzeile, die <see cref="ProjektGebaeudeModel"/> nicht trägt
        /// (etwa Beschreibung, Gebäudeart, Bauart, Fläche je Nutzer, Ferien), in die Projektkopie; die
        /// Werte des Modells schreibt <see cref="GebaeudeStammCtrl.ProjektkopieUeberschreiben"/>.
        /// </summary>
        private static void KatalogwerteOhneModell(DbVorgang v, int idGebaeude, DataRow katalog)
        {
            var satz = new GebaeudeKatalogDaten();
            foreach (Gebaeudespalte s in GEBAEUDESPALTEN)
                if (StilleDb.Feld(katalog, s.Spalte) is { } wert) s.Setzen(satz, wert);
            var (spalten, werte) = Gebaeudewerte(satz, GebaeudeStammCtrl.TABLE_PROJ);
            var teile = spalten.Select((s, i) => (Spalte: s, Wert: werte[i]))
                .Where(t => typeof(ProjektGebaeudeModel).GetProperty(t.Spalte, BindingFlags.Public | BindingFlags.Instance) == null).ToList();
            if (teile.Count == 0) return;
            v.Ausfuehren("UPDATE \"Tab_Gebaeude\" SET " + string.Join(", ", teile.Select(t => "\"" + t.Spalte + "\" = ?")) + " WHERE \"ID\" = ?",
                teile.Select(t => t.Wert).Append(new DbParam("?", idGebaeude)).ToArray());
        }

        /// <summary>
        /// Die Heiz- und Kühlsollwerte, die der Reiter Nutzung am Gebäude setzt (Größe Heizen seiner
        /// Konditionierung: Tag, Nacht mit ihrem Fenster, Wochenende, Ferien; Größe Kühlen: Tag), dazu die Luftwechsel
        /// (Lüftung: Nennwert die Infiltration, Tag der Nutzer) und die inneren Wärmegewinne (Nennwert der Geräte), in die
        /// Felder des Satzes, deren Spalten der Gebäudelauf liest. Eine Konditionierung, die der Reiter nicht
        /// bearbeitet hat (Fassung 0, etwa die gelesene), oder eine ohne die Größe lässt ihre Felder, wie sie sind.
        /// </summary>
        private static void NutzungssollwerteUebernehmen(GebaeudeKatalogDaten d)
        {
            if (d.Konditionierung is not { Fassung: > 0 } k) return;
            if (k.Spalte(KonditionierungGroesse.Kuehlen) is { } kuehlen)
                (d.KuehlSollwert, d.KuehlSollwertNacht) = (kuehlen.Tag.Aus ? null : kuehlen.Tag.Wert, kuehlen.Nacht.Aus ? null : kuehlen.Nacht.Wert);
            if (k.Spalte(KonditionierungGroesse.Lueftung) is { } lueftung)
                (d.LuftwechselInfiltration, d.LuftwechselNutzer) = (lueftung.Nennwert.Aus ? null : lueftung.Nennwert.Wert, lueftung.Tag.Aus ? null : lueftung.Tag.Wert);
            if (k.Spalte(KonditionierungGroesse.Geraete) is { } geraete)
                d.Waermegewinne = geraete.Nennwert.Aus ? null : geraete.Nennwert.Wert;
            if (k.Spalte(KonditionierungGroesse.Heizen) is not { } heizen) return;
            d.SollTag = heizen.Tag.Aus ? null : heizen.Tag.Wert;
            d.Nachtabsenkung = heizen.Nacht.Aus ? null : heizen.Nacht.Wert;
            d.NachtBeginn = heizen.Nacht.Von;
            d.NachtEnde = heizen.Nacht.Bis;
            d.Wochenendabsenkung = heizen.Wochenende.Aus ? null : heizen.Wochenende.Wert;
            d.SollFerien = heizen.Ferien.Aus ? null : heizen.Ferien.Wert;
        }

        /// <summary>
        /// Die Umkehrung von <see cref="NutzungssollwerteUebernehmen"/> beim Lesen: ein Satz ohne eigene
        /// Konditionierung, dessen Spalten Heiz- oder Kühlsollwerte, Luftwechsel oder Wärmegewinne tragen, zeigt sie im
        /// Reiter Nutzung als Zellen der Größen Heizen, Kühlen, Lüftung und Geräte.
        /// </summary>
        private static void NutzungssollwerteZeigen(GebaeudeKatalogDaten d)
        {
            if (d.Konditionierung != null || (d.SollTag ?? d.Nachtabsenkung ?? d.Wochenendabsenkung ?? d.SollFerien ?? d.KuehlSollwert ?? d.KuehlSollwertNacht
                    ?? d.LuftwechselInfiltration ?? d.LuftwechselNutzer ?? d.Waermegewinne) == null
                && d.NachtBeginn == null && d.NachtEnde == null) return;
            var heizen = new KonditionierungSpalte();
            heizen.Tag.Wert = d.SollTag;
            heizen.Nacht.Wert = d.Nachtabsenkung;
            heizen.Nacht.Von = d.NachtBeginn;
            heizen.Nacht.Bis = d.NachtEnde;
            heizen.Wochenende.Wert = d.Wochenendabsenkung;
            heizen.Ferien.Wert = d.SollFerien;
            var spalten = new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Heizen] = heizen };
            if ((d.KuehlSollwert ?? d.KuehlSollwertNacht) != null)
                (spalten[KonditionierungGroesse.Kuehlen] = new KonditionierungSpalte()).Nacht.Wert = d.KuehlSollwertNacht;
            if (d.KuehlSollwert != null) spalten[KonditionierungGroesse.Kuehlen].Tag.Wert = d.KuehlSollwert;
            if ((d.LuftwechselInfiltration ?? d.LuftwechselNutzer) != null)
                (spalten[KonditionierungGroesse.Lueftung] = new KonditionierungSpalte()).Tag.Wert = d.LuftwechselNutzer;
            if (d.LuftwechselInfiltration != null) spalten[KonditionierungGroesse.Lueftung].Nennwert.Wert = d.LuftwechselInfiltration;
            if (d.Waermegewinne != null) (spalten[KonditionierungGroesse.Geraete] = new KonditionierungSpalte()).Nennwert.Wert = d.Waermegewinne;
            d.Konditionierung = new KonditionierungDaten(spalten);
        }

        /// <summary>
        /// Wie <see cref="NutzungssollwerteUebernehmen"/> für eine Zone beim Sichern: die Zellen ihrer Matrix (Heizen:
        /// Tag, Nacht, Wochenende, Ferien; Kühlen: Tag, Nacht) in ihre Sollwertfelder.
        /// </summary>
        private static void ZonensollwerteUebernehmen(ZoneDaten z)
        {
            if (z.Konditionierung is not { Fassung: > 0 } k) return;
            if (k.Spalte(KonditionierungGroesse.Kuehlen) is { } kuehlen)
                (z.KuehlSollwert, z.KuehlSollwertNacht) = (kuehlen.Tag.Aus ? null : kuehlen.Tag.Wert, kuehlen.Nacht.Aus ? null : kuehlen.Nacht.Wert);
            if (k.Spalte(KonditionierungGroesse.Heizen) is not { } heizen) return;
            z.SollTag = heizen.Tag.Aus ? null : heizen.Tag.Wert;
            z.SollNacht = heizen.Nacht.Aus ? null : heizen.Nacht.Wert;
            z.SollWochenende = heizen.Wochenende.Aus ? null : heizen.Wochenende.Wert;
            z.SollFerien = heizen.Ferien.Aus ? null : heizen.Ferien.Wert;
        }

        /// <summary>Die Umkehrung beim Lesen: eine Zone ohne Konditionierung zeigt ihre Sollwertfelder als Zellen von Heizen und Kühlen.</summary>
        private static void ZonensollwerteZeigen(ZoneDaten z)
        {
            if (z.Konditionierung != null || (z.SollTag ?? z.SollNacht ?? z.SollWochenende ?? z.SollFerien ?? z.KuehlSollwert ?? z.KuehlSollwertNacht) == null) return;
            var heizen = new KonditionierungSpalte();
            (heizen.Tag.Wert, heizen.Nacht.Wert, heizen.Wochenende.Wert, heizen.Ferien.Wert) = (z.SollTag, z.SollNacht, z.SollWochenende, z.SollFerien);
            var kuehlen = new KonditionierungSpalte();
            (kuehlen.Tag.Wert, kuehlen.Nacht.Wert) = (z.KuehlSollwert, z.KuehlSollwertNacht);
            z.Konditionierung = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte>
                { [KonditionierungGroesse.Heizen] = heizen, [KonditionierungGroesse.Kuehlen] = kuehlen });
        }

        /// <summary>Schreibt im Vorgang das heutige Datum als Importdatum der Region (Schritt 366); ohne Spalte nichts.</summary>
        private static void KlimaImportdatumSetzen(DbVorgang v, int idRegion)
        {
            if (!DataRepository.SpalteVorhanden(KlimaregionStammCtrl.TABLE, KlimaregionImportdatumSchema.SPALTE)) return;
            v.Ausfuehren("UPDATE \"Tab_Klimaregion_STAMM\" SET \"Importdatum\" = ? WHERE \"ID_Klimaregion\" = ?",
                new DbParam("?", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)), new DbParam("?", idRegion));
        }

        /// <summary>Das gespeicherte Importdatum (<c>yyyy-MM-dd</c>) als Datum der Ansichtssprache; leer ohne oder mit unlesbarem Wert.</summary>
        private static string KlimaImportdatum(object wert) =>
            DateTime.TryParseExact(Text(wert), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime datum)
                ? datum.ToString("d", CultureInfo.CurrentCulture) : "";
        /// <summary>
        /// Die Gaben des Bedarfsergebnisses (<see cref="BedarfErgebnisDialog"/>) aus dem Bedarf des zuletzt
        /// gespeicherten Ergebnisses des Projekts: Wärme (<paramref name="waerme"/>) je Kanal mit Bedarf
        /// (Heizung, Brauchwasser, Prozess), sonst der Strombedarf. Je Bedarfsart die höchste Leistung, die
        /// Jahresenergie und die Monatssummen mit ihrem Monatsbild, dazu die Summe; die Grafik zeichnet die
        /// gewählten Arten im Jahr (Stunden), je Monat oder je Woche, die CSV-Ausgabe ihre Stundenwerte.
        /// <c>null</c> ohne Ergebnis oder ohne Bedarf.
        /// </summary>
        private static IReadOnlyDictionary<string, object>? BedarfErgebnisGaben(int idProjekt, bool waerme)
        {
            int id = ErgebnisCtrl.LetzteErgebnisId(idProjekt);
            if (id <= 0) return null;
            var b = new Bilddaten(id, ErgebnisDatenLaden(idProjekt), SimulationControl.ReihenLesen(id));
            var arten = new List<Simulationsbilder.Jahresreihe>();
            if (waerme)
            {
                Zeichnung.Farbrolle[] rollen = { Zeichnung.Farbrolle.HEIZWAERME, Zeichnung.Farbrolle.WARMWASSER, Zeichnung.Farbrolle.PROZESSWAERME };
                for (int k = 0; k < 3; k++)
                    if ((b.Daten.Bedarf?.KanalDa?.ElementAtOrDefault(k) ?? false) && b.Reihe(SimulationControl.REIHE_BEDARF + k) is { } reihe)
                        arten.Add(new Simulationsbilder.Jahresreihe(b.Daten.Bedarf!.Kanalnamen[k], reihe, rollen[k]));
            }
            else if (b.Reihe(SimulationControl.REIHE_STROMBEDARF) is { } strom)
                arten.Add(new Simulationsbilder.Jahresreihe(Resource.SIMAUT_LBL_STROMBEDARF, Simulationsbilder.ZuStunden(strom), Zeichnung.Farbrolle.STROM));
            if (arten.Count == 0) return null;
            var gaben = BedarfErgebnisGaben(arten, waerme ? Resource.CHART_LEGENDE_SUMME_WAERMEBEDARF : Resource.SIMAUT_LBL_STROMBEDARF, KopfLesen(idProjekt)?.Name ?? "");
            // Der Reiter der Kennzahlen heißt ohne Angabe nach dem Wärmebedarf; der Strom trägt seinen eigenen Namen.
            if (!waerme) gaben[nameof(BedarfErgebnisDialog.ReiterKennzahlen)] = Resource.SIMAUT_LBL_STROMBEDARF;
            return gaben;
        }

        /// <summary>
        /// Die Gaben des Bedarfsergebnisses zu den Bedarfsarten <paramref name="arten"/> (Stundenwerte in kWh):
        /// je Art die höchste Leistung, die Jahresenergie und die Monatssummen mit ihrem Monatsbild, dazu die
        /// Summe unter <paramref name="summenname"/>; Grafik (Jahr, Monat, Woche) und CSV der gewählten Arten.
        /// </summary>
        private static Dictionary<string, object> BedarfErgebnisGaben(List<Simulationsbilder.Jahresreihe> arten, string summenname, string titel)
        {
            var s = Simulationsbildsprache.Anzeige;
            double[] summe = Stundensumme(arten.Select(a => a.Werte))!;

            var kennzahlen = new List<ErgebnisKennzahl>();
            foreach (var a in arten)
                kennzahlen.Add(new ErgebnisKennzahl { Art = Kennzahlart.Leistung, Bezeichnung = a.Name, Wert = a.Werte.Max().ToString("N1", CultureInfo.CurrentCulture), Einheit = "kW" });
            foreach (var a in arten)
                kennzahlen.Add(new ErgebnisKennzahl { Art = Kennzahlart.Energie, Bezeichnung = a.Name, Energie = a.Werte.Sum(), QuelleEinheit = Energieeinheit.KWh });
            kennzahlen.Add(new ErgebnisKennzahl { Art = Kennzahlart.Summe, Bezeichnung = summenname, Energie = summe.Sum(), QuelleEinheit = Energieeinheit.KWh });

            var sichten = arten.Select(a => new Monatssicht
            {
                Bezeichnung = a.Name,
                Zahlen = Monatssummen(a.Werte),
                QuelleEinheit = Energieeinheit.KWh,
                Modell = Simulationsbilder.GangMonate(s, a.Name, new[] { a }, null),
            }).ToList();
            IReadOnlyList<Simulationsbilder.Jahresreihe> Gewaehlt(IReadOnlyList<int> i) =>
                (i == null || i.Count == 0 ? Enumerable.Range(0, arten.Count) : i.Where(x => x >= 0 && x < arten.Count)).Select(x => arten[x]).ToList();
            var grafik = new Bedarfsgrafikquelle
            {
                // Die Werte folgen der gewählten Einheit e (Jahr als Leistung kW/MW, Monat und Woche als Energie kWh/MWh).
                Modell = (i, raster, e) => raster switch
                {
                    Bedarfsraster.Monat => Zeichnung.ChartRenderer.SaeulenstapelModell(s.T("SIMERG_BILD_MONATE"), e.Text,
                        Gewaehlt(i).Select(a => new Zeichnung.ChartRenderer.Reihe(a.Name, Monatssummen(a.Werte).Select(e.AusKWh).ToArray(), a.Rolle)).ToList(),
                        s.Monate.ToArray(), s.Monate.ToArray(), null),
                    Bedarfsraster.Woche => Zeichnung.ChartRenderer.SaeulenstapelModell(summenname, e.Text,
                        Gewaehlt(i).Select(a => new Zeichnung.ChartRenderer.Reihe(a.Name, Wochensummen(a.Werte).Select(e.AusKWh).ToArray(), a.Rolle)).ToList(),
                        Enumerable.Range(1, 53).Select(w => w.ToString(CultureInfo.CurrentCulture)).ToArray(),
                        Enumerable.Range(1, 53).Select(w => w.ToString(CultureInfo.CurrentCulture)).ToArray(), null),
                    _ => Simulationsbilder.Jahresbild(s, Gewaehlt(i).Select(a => a with { Werte = a.Werte.Select(e.AusKWh).ToArray() }).ToList(), null),
                },
                Spalten = (i, _, _) => Gewaehlt(i).Select(a => new ZeitreihenSpalte(a.Name, "kW", a.Werte)).ToList(),
            };
            var gaben = new Dictionary<string, object>
            {
                [nameof(BedarfErgebnisDialog.Daten)] = new BedarfErgebnisDaten
                {
                    TitelZusatz = titel,
                    Kennzahlen = kennzahlen,
                    Sichten = sichten,
                    Grafik = grafik,
                },
                [nameof(BedarfErgebnisDialog.CsvSpeichern)] = (Func<string, IReadOnlyList<ZeitreihenSpalte>, System.Threading.Tasks.Task>)((titel, spalten) =>
                    SpaltenCsvSpeichern(titel, spalten, Zeitraster.Vorgabe)),
            };
            return gaben;
        }

        /// <summary>Die Summen je Woche (Tag 1–7, 8–14 …; die letzte Woche hat einen Tag).</summary>
        private static double[] Wochensummen(double[] stunden)
        {
            var wochen = new double[53];
            for (int h = 0; h < stunden.Length && h / 168 < wochen.Length; h++) wochen[h / 168] += stunden[h];
            return wochen;
        }
    }
}

