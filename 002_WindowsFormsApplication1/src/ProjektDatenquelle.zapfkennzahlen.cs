using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Ansichten der Vorschau des Zapfprofils (<see cref="ZapfprofilDialog"/>): fürs Gebäude (die Zonen und die
    /// Zirkulation) und je Zone die Kennzahlen ihrer Jahresreihe und die Tagesgänge je Tagart.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die tägliche Laufzeit der Zirkulation [h]: die des Brauchwasserblatts (Schritt 377), ohne Angabe 24 h.</summary>
        private static double ZirkulationLaufzeitH(int idProjekt) => BrauchwasserKonfig(idProjekt).ZirkulationLaufzeitHd ?? 24.0;

        /// <summary>
        /// Ansicht 0 das Gebäude (Summe der Zonen), dann je Zone mit Reihe eine. Die Zirkulation zählt nur im Gebäude:
        /// je Tag Leitungslänge · Verlust je Meter (mit eigener Leistung diese) mal Laufzeit (<see cref="ZirkulationLaufzeitH"/>).
        /// </summary>
        private static List<ZapfprofilAnsichtDaten> ZapfprofilAnsichten(int idProjekt, ZapfprofilEingabeDaten eingabe, IReadOnlyList<double[]?> reihen)
        {
            double zirkKw = (eingabe.Gebaeude ?? new ZapfprofilGebaeudeDaten()).ZirkulationKw;
            ZapfAnzeige anzeige = ZapfAnzeigewerte();
            double kaltC = BrauchwasserKaltwasserCtrl.Wirksam(idProjekt);
            int wochentag0 = Konditionierungdatenweg.Raster(idProjekt).W0;
            var gebaeude = new double[8760];
            foreach (double[] r in reihen.OfType<double[]>())
                for (int h = 0; h < gebaeude.Length && h < r.Length; h++) gebaeude[h] += r[h];
            var ansichten = new List<ZapfprofilAnsichtDaten>
            {
                ZapfprofilAnsicht(Projektbenennung(idProjekt), 0, gebaeude, zirkKw * ZirkulationLaufzeitH(idProjekt), null, anzeige, kaltC, wochentag0),
            };
            for (int i = 0; i < reihen.Count; i++)
                if (reihen[i] is double[] reihe)
                    ansichten.Add(ZapfprofilAnsicht(eingabe.Zonen[i].Name ?? "", eingabe.Zonen[i].Id, reihe, 0, eingabe.Zonen[i], anzeige, kaltC, wochentag0));
            return ansichten;
        }

        /// <summary>
        /// Eine Ansicht aus ihrer Jahresreihe [kWh je Stunde]: Zapfung, Zirkulation, Gesamt und Anteil der Zirkulation,
        /// Tagesmittel und in Litern bei der Anzeigetemperatur und dem Kaltwasser, je Einheit der Bezugsmenge der Zone,
        /// Volllaststunden (Summe / größte Stunde), Stunden über der Stundenschwelle. Die Tagesgänge sind im Monat mit
        /// dem größten Bedarf die mittlere Stunde jeder Tagart (Werktag, Samstag, Sonntag; Feiertage kennt die Rechnung
        /// nicht; der 1. Januar ist der Wochentag <paramref name="wochentag0"/>, 0 = Montag, wie in der Reihe), die Zirkulation
        /// ihr Tagesverlust gleich auf die Stunden.
        /// </summary>
        private static ZapfprofilAnsichtDaten ZapfprofilAnsicht(string titel, int idZone, double[] reihe, double zirkKwhJeTag,
            ZapfprofilZoneDaten? zone, ZapfAnzeige anzeige, double kaltC, int wochentag0)
        {
            double summe = reihe.Sum(), spitze = reihe.Max(), zirk = zirkKwhJeTag * 365;
            static DateTime Datum(int d) => new DateTime(2001, 1, 1).AddDays(d);
            int tage = reihe.Length / 24;
            int monat = Enumerable.Range(1, 12).OrderByDescending(m => Enumerable.Range(0, tage).Where(d => Datum(d).Month == m).Sum(d => Tagessumme(reihe, d))).First();
            double[] Mittel(params int[] arten)
            {
                var auswahl = Enumerable.Range(0, tage).Where(d => Datum(d).Month == monat && arten.Contains((wochentag0 + d) % 7)).ToList();
                return Enumerable.Range(0, 24).Select(h => auswahl.Average(d => reihe[d * 24 + h])).ToArray();
            }
            double[] werktag = Mittel(0, 1, 2, 3, 4);
            double[] samstag = Mittel(5), sonntag = Mittel(6);
            double[]? zirkTag = zirk > 0 ? Enumerable.Repeat(zirkKwhJeTag / 24, 24).ToArray() : null;
            object? bezugsart = zone == null ? null : DataRepository.ExecuteScalar("SELECT \"Bezugsart\" FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?",
                new DbParam("?", zone.IdNutzungsart));
            var texte = new ZapfprofilBildtexte();
            return new ZapfprofilAnsichtDaten
            {
                Titel = titel, IdZone = idZone,
                Kennzahlen = new ZapfprofilKennzahlenDaten
                {
                    JahresbedarfZapfungKwh = summe, JahresverlustZirkulationKwh = zirk, JahresbedarfGesamtKwh = summe + zirk,
                    Zirkulationsanteil = summe + zirk > 0 ? zirk / (summe + zirk) : 0, TagesmittelZapfungKwh = summe / 365,
                    ZapfungLiterJeTag = anzeige.AnzeigetemperaturC is double t && t > kaltC
                        ? summe / 365 * 1000.0 / (TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K * (t - kaltC)) : null,
                    SpezifischKwhJeEinheitJahr = zone?.Bezugsmenge is double m && m > 0 ? summe / m : null,
                    SpezifischEinheit = bezugsart is null or DBNull ? "" : Bezugsname((ZapfBezugsart)Convert.ToInt32(bezugsart)),
                    VolllaststundenH = spitze > 0 ? summe / spitze : null, GroessterStundenwertKw = spitze,
                    SchwelleKw = anzeige.SchwelleKw, StundenUeberSchwelle = anzeige.SchwelleKw is double s ? reihe.Count(w => w > s) : null,
                },
                TagesgangMonat = monat, WerktagKw = werktag, SamstagKw = samstag, SonnFeiertagKw = sonntag, ZirkulationTagKw = zirkTag,
                Bildtexte = texte,
                TagesgangModell = ZapfprofilDialog.TagesgangModell(monat, werktag, samstag, sonntag, zirkTag, texte, null),
            };
        }
    }
}
