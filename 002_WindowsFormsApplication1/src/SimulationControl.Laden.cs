/*
 * Runs the charging groups inside the year run and stores and reloads their results.
 * LadestufeRechnen spreads the hourly PV yield and the net load onto quarter hours and lets the
 * Ladestufe compute its charging power. It folds that power back into hourly energy in
 * Laufergebnis.Ladung and adds it to the power demand before the power balance.
 * LadegruppenSchreiben writes one row per group and the hourly series inside the caller's
 * DbVorgang. LadeansichtLesen rebuilds a LadeAnsicht from those rows and that series.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die Reihe der Ladeleistung der Ladegruppen [kWh je Stunde].</summary>
        internal const string REIHE_LADESTUFE = "STROM:LADESTUFE";

        internal sealed partial class Laufergebnis
        {
            /// <summary>Die Ladestufe des Laufs (<see cref="Ladestufe.Fuer"/>); <c>null</c> ohne Ladegruppen.</summary>
            public Ladestufe Ladestufe;

            /// <summary>Die Ladung der Ladegruppen je Stunde [kWh].</summary>
            public double[] Ladung = new double[STUNDEN_JAHR];
        }

        /// <summary>
        /// Die Ladestufe im Lauf: sie rechnet ihre Gruppen je Viertelstunde über den PV-Ertrag und
        /// die Last (Strombedarf ohne die Ladegruppen, abzüglich des BHKW-Stroms; eine negative Last
        /// ist BHKW-Überschuss), und ihre Ladeleistung kommt als Strom der Verbraucher zum Bedarf.
        /// </summary>
        private static void LadestufeRechnen(Laufergebnis e, double[] strom, double[] pv, double[] bhkwStrom)
        {
            // Without charging groups, Ladung stays all zero and neither strom nor
            // Stromverbraucher changes.
            if (e.Ladestufe == null) return;
            const int VIERTEL = 4;
            // 8760 hours times 4 gives 35040 quarter-hour slots per array.
            var pvKw = new double[STUNDEN_JAHR * VIERTEL];
            var lastKw = new double[STUNDEN_JAHR * VIERTEL];
            for (int k = 0; k < pvKw.Length; k++)
            {
                // A value in kWh per hour equals the mean kW over that hour, so each of its four
                // quarters takes the same number. For example, 8 kWh in hour h becomes 8 kW in
                // quarters 4h to 4h+3.
                pvKw[k] = pv[k / VIERTEL];
                // The CHP power is subtracted here, so a negative load marks CHP surplus that the
                // groups can use.
                lastKw[k] = strom[k / VIERTEL] - bhkwStrom[k / VIERTEL];
            }
            // The returned array holds charging power in kW per quarter hour.
            double[] leistung = e.Ladestufe.Rechnen(pvKw, lastKw);
            // The second bound stops a result longer than the year from indexing past Ladung. A
            // shorter result leaves the remaining hours at zero.
            for (int k = 0; k < leistung.Length && k / VIERTEL < STUNDEN_JAHR; k++)
                e.Ladung[k / VIERTEL] += leistung[k] / VIERTEL;
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                // The caller passes this same array to StromBilanzieren afterwards, so charging is
                // covered by CHP, PV, storage or grid like any other consumer.
                strom[h] += e.Ladung[h];
                // Stromverbraucher is later written as the consumer demand, so charging appears
                // there as well.
                e.Stromverbraucher[h] += e.Ladung[h];
            }
        }

        /// <summary>
        /// Schreibt je Ladegruppe ihre Zeile in <c>Tab_ErgebnisLadegruppe</c>
        /// (<see cref="ErgebnisLadegruppeModel"/>) und die Reihe der Ladeleistung.
        /// </summary>
        private static void LadegruppenSchreiben(DbVorgang v, int id, int idProjekt, Laufergebnis e)
        {
            // If there is no group result or no table, nothing is written, not even the charging
            // series.
            if (e.Ladestufe?.Ergebnis == null || !DataRepository.TabelleVorhanden(ErgebnisLadegruppeSchema.TAB_ERGEBNIS)) return;
            // The placeholders are positional, so the i-th value of Spaltenwerte fills the i-th
            // column of SPALTEN.
            string spalten = string.Join(", ", ErgebnisLadegruppeSchema.SPALTEN.Select(s => "\"" + s + "\""));
            string fragen = string.Join(", ", ErgebnisLadegruppeSchema.SPALTEN.Select(_ => "?"));
            foreach (LadegruppenErgebnis g in e.Ladestufe.Ergebnis.Gruppen)
                v.Ausfuehren("INSERT INTO \"" + ErgebnisLadegruppeSchema.TAB_ERGEBNIS + "\" (" + spalten + ") VALUES (" + fragen + ")",
                    ErgebnisLadegruppeModel.Aus(id, idProjekt, g).Spaltenwerte().Select((w, i) => new DbParam("@p" + i, w)).ToArray());
            ReiheSchreiben(v, id, REIHE_LADESTUFE, null, e.Ladung);
        }

        /// <summary>
        /// Der Ladeschnitt eines Ergebnisses (<see cref="LadeAnsicht.Aus"/>) aus seinen Zeilen in
        /// <c>Tab_ErgebnisLadegruppe</c> und der Reihe der Ladeleistung; <c>null</c> ohne Ladegruppen.
        /// </summary>
        internal static LadeAnsicht LadeansichtLesen(int idErgebnis, bool mitBhkw)
        {
            // If the table does not exist, the method returns null and does not query anything.
            if (!DataRepository.TabelleVorhanden(ErgebnisLadegruppeSchema.TAB_ERGEBNIS)) return null;
            // Ordering by ID returns the groups in the order they were inserted.
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"" + ErgebnisLadegruppeSchema.TAB_ERGEBNIS + "\" WHERE \"" + ErgebnisLadegruppeSchema.SPALTE_ID_ERGEBNIS + "\" = ? ORDER BY \"ID\"",
                new DbParam("@e", idErgebnis));
            double W(DataRow r, string s) => StilleDb.Kommazahl(r[s]);
            // Only the stored totals are restored; each Gruppe gets back just its Id and
            // Bezeichner.
            var gruppen = t.Rows.Cast<DataRow>().Select(r => new LadegruppenErgebnis
            {
                Gruppe = new Ladegruppe { Id = StilleDb.Zahl(r[ErgebnisLadegruppeSchema.SPALTE_ID_STROMVERBRAUCHER]), Bezeichner = StilleDb.Text(r[ErgebnisLadegruppeSchema.SPALTE_BEZEICHNER]) ?? "" },
                LadeenergieKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_LADEENERGIE),
                LadungPvKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_LADUNG_PV),
                LadungBhkwKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_LADUNG_BHKW),
                LadungNetzKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_LADUNG_NETZ),
                LadungNetzSofortKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_LADUNG_NETZ_SOFORT),
                LadungNetzPlanKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_LADUNG_NETZ_PLAN),
                LadungNetzRueckfallKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_LADUNG_NETZ_RUECKFALL),
                PvAnteilProzent = W(r, ErgebnisLadegruppeSchema.SPALTE_PV_ANTEIL),
                FahrenergieKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_FAHRENERGIE),
                LadeverlusteKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_LADEVERLUSTE),
                FremdladungKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_FREMDLADUNG),
                Abfahrten = StilleDb.Zahl(r[ErgebnisLadegruppeSchema.SPALTE_ABFAHRTEN]),
                AbfahrtenUnterZiel = StilleDb.Zahl(r[ErgebnisLadegruppeSchema.SPALTE_ABFAHRTEN_UNTER_ZIEL]),
                FehlendeEnergieAbfahrtKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_FEHLENDE_ENERGIE_ABFAHRT),
                LadestandAbfahrtMittelProzent = W(r, ErgebnisLadegruppeSchema.SPALTE_LADESTAND_ABFAHRT_MITTEL),
                LadestandAbfahrtMinProzent = W(r, ErgebnisLadegruppeSchema.SPALTE_LADESTAND_ABFAHRT_MIN),
                SpitzenleistungKw = W(r, ErgebnisLadegruppeSchema.SPALTE_SPITZENLEISTUNG),
                SofortPvAnteilProzent = W(r, ErgebnisLadegruppeSchema.SPALTE_SOFORT_PV_ANTEIL),
                SofortLadungNetzKwh = W(r, ErgebnisLadegruppeSchema.SPALTE_SOFORT_LADUNG_NETZ),
            }).ToList();
            // If the result has no charging series, a year of zeros is used as the power series.
            double[] leistung = ReihenLesen(idErgebnis).FirstOrDefault(r => r.Reihe == REIHE_LADESTUFE)?.Werte ?? new double[STUNDEN_JAHR];
            return LadeAnsicht.Aus(new LadeErgebnis { LeistungKw = leistung, Gruppen = gruppen }, mitBhkw);
        }
    }
}
