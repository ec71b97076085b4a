using System;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Eigenschaften eines Projektpuffers aus <c>Tab_Pufferspeicher</c> (Schritt 373,
    /// <see cref="PufferEigenschaftenSchema"/>) für den Speicher der Simulation: leere Spalten lassen die
    /// Vorgaben von <see cref="SimulationPufferspeicher"/>.
    /// </summary>
    public static class PufferEigenschaftenWerte
    {
        /// <summary>
        /// Vor <see cref="SimulationPufferspeicher.Init"/>: die Schichtung (Zahl, Höhe [m], λ effektiv,
        /// Zonenanteile von oben), die Entnahmehöhen der Kanäle Heizung, Brauchwasser, Prozess, der Weg der
        /// Bereitschaftsverluste und der Aufstellraum [°C].
        /// </summary>
        public static void SchichtungSetzen(SimulationPufferspeicher p, DataRow r)
        {
            int schichten = StilleDb.Zahl(StilleDb.Feld(r, "Schichten_Anzahl"));
            if (schichten > 0) p.SchichtenAnzahl = Math.Min(schichten, SimulationPufferspeicher.SCHICHTEN_MAX);
            if (Zahl(r, "Hoehe") is double hoehe && hoehe > 0) p.Hoehe = hoehe;
            if (Zahl(r, "Lambda_Eff") is double lambda && lambda > 0) p.LambdaEff = lambda;
            string anteile = StilleDb.Text(StilleDb.Feld(r, "Schicht_Anteile"));
            if (!string.IsNullOrWhiteSpace(anteile) && PufferOptionen.AnteilePruefen(anteile, p.SchichtenAnzahl, out double[] werte) == null)
                p.SchichtAnteile = werte;
            string[] entnahme = { "Entnahme_Heizung", "Entnahme_BW", "Entnahme_Prozess" };
            for (int kanal = 0; kanal < entnahme.Length; kanal++)
                if (Zahl(r, entnahme[kanal]) is double h && h >= 0 && h <= 1) p.Entnahmehoehe[kanal] = h;
            p.BereitschaftTemperatur = PufferOptionen.IstTemperaturweg(StilleDb.Text(StilleDb.Feld(r, "Bereitschaft_Weg")));
            if (Zahl(r, "Aufstellraum_Temperatur_C") is double raum) p.AufstellraumC = raum;
        }

        /// <summary>
        /// Nach <see cref="SimulationPufferspeicher.Init"/>: die Schwellen (Prozent der Kapazität als Anteil;
        /// ohne eigene Schwelle der nachrangigen Erzeuger gilt die Abschaltschwelle; ein Mindestfüllstand über 0 gilt
        /// als Entnahmegrenze), die Entladepriorität und die Entladeleistung [kW].
        /// </summary>
        public static void BetriebSetzen(SimulationPufferspeicher p, DataRow r)
        {
            if (Zahl(r, "Schwelle_Ein") is double ein && ein > 0) p.SchwelleEin = ein / 100.0;
            if (Zahl(r, "Schwelle_Aus") is double aus && aus > 0) p.SchwelleAus = aus / 100.0;
            p.SchwelleAusNachrang = Zahl(r, "Schwelle_Aus_Nachrang") is double nachrang && nachrang > 0 ? nachrang / 100.0 : p.SchwelleAus;
            if (Zahl(r, "Schwelle_Reserve") is double reserve && reserve >= 0) p.SchwelleReserve = reserve / 100.0;
            p.BhkwReserveGilt = p.SchwelleReserve > 0;
            p.Entladeprio = Math.Max(0, StilleDb.Zahl(StilleDb.Feld(r, "Entladeprio")));
            if (Zahl(r, "Entladeleistung_Max") is double entlade && entlade > 0) p.EntladeleistungMax = entlade;
        }

        private static double? Zahl(DataRow r, string spalte) =>
            StilleDb.Feld(r, spalte) is object w && w is not DBNull ? StilleDb.Kommazahl(w) : null;
    }
}
