using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Der Wärmebedarf der thermischen Desinfektion (<see cref="Desinfektionsvorgabe"/>) als
        /// Deckungskonto (<see cref="Desinfektionsdeckung"/>): an jedem Tag, der ein Intervall
        /// abschließt (wöchentlich der 7., 14. … Tag), in der Startstunde (ohne Angabe 0 Uhr) das Volumen
        /// von der Speichertemperatur des Trinkwarmwassers (<see cref="TrinkwasserspeicherVorbelegung.Ermitteln"/>)
        /// auf die Zieltemperatur: V · c · (θZiel − θSpeicher) mit c = <c>Konstante.Wh_je_l_K</c>. Ohne
        /// Volumen gilt das der Trinkwasserspeicher des Projekts (Speichertyp oder Verwendung Brauchwasser).
        /// Ohne Intervall keine Desinfektion; ohne Volumen, mit einem Ziel nicht über dem Speicher oder mit
        /// der Vorgabe der Speichertemperatur nennt der Lauf es in <paramref name="meldungen"/>. Nachheizen
        /// können Kessel, BHKW und der Heizstab der Wärmepumpe, die Wärmepumpe selbst nicht.
        /// </summary>
        internal static Desinfektionsdeckung DesinfektionRechnen(int idProjekt, Desinfektionsvorgabe d, List<string> meldungen)
        {
            var bedarf = new double[STUNDEN_JAHR];
            Desinfektionsdeckung Konto()
            {
                var konto = new Desinfektionsdeckung(bedarf, d?.ZielC ?? double.NaN) { HeizstabFaehig = true };
                konto.FaehigJeArt[ANLAGENART_KESSEL] = konto.FaehigJeArt[ANLAGENART_BHKW] = true;
                konto.FaehigJeArt[ANLAGENART_WP] = false;
                return konto;
            }
            if (d is not { An: true, IntervallTage: int tage } || tage <= 0) return Konto();
            TrinkwasserspeicherVorbelegung.Temperaturen t = TrinkwasserspeicherVorbelegung.Ermitteln(idProjekt);
            var k = CultureInfo.CurrentCulture;
            if (t.Quelle == TrinkwasserspeicherVorbelegung.Quelle.Vorgabe)
                meldungen.Add(MyResource.Resource.SIMENG_DESINF_SOLL_VORGABE + " (" + t.SpeicherC.ToString("0.#", k) + " °C)");
            double volumen = d.VolumenL is double v && v > 0 ? v : TrinkwasserspeicherVolumen(idProjekt);
            if (!(d.ZielC > t.SpeicherC)) { meldungen.Add(MyResource.Resource.SIMENG_DESINF_ZIEL_UNTER_SOLL); return Konto(); }
            if (!(volumen > 0)) { meldungen.Add(MyResource.Resource.SIMENG_DESINF_OHNE_VOLUMEN); return Konto(); }
            double kwh = volumen * PufferAuslegungParameter.Vorgabe().WertOder("Konstante.Wh_je_l_K", 1.16) * (d.ZielC.Value - t.SpeicherC) / 1000.0;
            int stunde = Math.Clamp(d.Stunde ?? 0, 0, 23);
            for (int tag = tage - 1; tag < STUNDEN_JAHR / 24; tag += tage) bedarf[tag * 24 + stunde] = kwh;
            return Konto();
        }

        /// <summary>Das Volumen der Trinkwasserspeicher des Projekts [l].</summary>
        private static double TrinkwasserspeicherVolumen(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE)) return 0;
            return DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ?", new DbParam("@p", idProjekt)).Rows
                .Cast<DataRow>()
                .Where(r => PufferSpCtrl.IstTrinkwasserspeicher(StilleDb.Text(StilleDb.Feld(r, "Speichertyp")))
                    || (StilleDb.Text(StilleDb.Feld(r, "Verwendung")) ?? "").Trim() == SimulationPufferspeicher.VERWENDUNG_BRAUCHWASSER)
                .Sum(r => StilleDb.Kommazahl(r["Gesamtvolumen"]));
        }

        /// <summary>
        /// Deckt mit dem Erzeuger <paramref name="a"/> in Stunde <paramref name="h"/>: kann er auf die
        /// Desinfektionstemperatur heizen (<see cref="Desinfektionsdeckung.FaehigJeArt"/>, der Heizstab nach
        /// <see cref="Desinfektionsdeckung.HeizstabFaehig"/>), bietet er seine Leistung zuerst dem offenen
        /// Desinfektionsbedarf, dann dem übrigen Rest (<see cref="Desinfektionsdeckung.Freigeben"/> und
        /// <see cref="Desinfektionsdeckung.Zurueckhalten"/>). Gibt zurück, was er vom übrigen Rest deckte.
        /// </summary>
        private static double DesinfektionDecken(Desinfektionsdeckung konto, Laufanlage a, int h, double rest, Func<double, double> decken)
        {
            bool faehig = a.Schluessel switch
            {
                "HEIZSTAB" => konto.HeizstabFaehig,
                "WAERMEPUMPE" => konto.FaehigJeArt[ANLAGENART_WP],
                "BHKW_WAERME" => konto.FaehigJeArt[ANLAGENART_BHKW],
                _ => konto.FaehigJeArt[ANLAGENART_KESSEL],
            };
            if (!faehig || !(konto.Offen[h] > 0)) return rest > 0 ? decken(rest) : 0;
            double[] r = { 0, rest, 0, 0 };
            double vorher = konto.Freigeben(h, r);
            r[1] -= decken(r[1]);
            konto.Zurueckhalten(h, r, vorher, a.Schluessel == "HEIZSTAB" ? a.Bezeichner + " · " + MyResource.Resource.SIMENG_DESINF_HEIZSTAB : a.Bezeichner);
            return rest - r[1];
        }

        /// <summary>Die Meldungen der Desinfektion: ihr Bedarf und was jeder Erzeuger davon deckte [kWh].</summary>
        private static void DesinfektionMelden(Desinfektionsdeckung konto, List<string> meldungen)
        {
            if (!(konto.BedarfKwh > 0)) return;
            var k = CultureInfo.CurrentCulture;
            meldungen.Add(MyResource.Resource.SIMENG_DESINF_BEDARF + " (" + konto.BedarfKwh.ToString("N1", k) + " kWh)");
            foreach (var (stufe, kwh) in konto.GedecktJeStufe)
                meldungen.Add(MyResource.Resource.SIMENG_DESINF_GEDECKT + " " + stufe + " (" + kwh.ToString("N1", k) + " kWh)");
        }
    }
}
