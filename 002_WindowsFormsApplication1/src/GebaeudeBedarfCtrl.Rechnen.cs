using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    internal static partial class GebaeudeBedarfCtrl
    {
        private const int STUNDEN = 8760;
        private const int TAGE = 365;

        /// <summary>
        /// Der Gebäudelauf eines Projektgebäudes: aus dem Gebäude <paramref name="g"/>, seinen Zonen
        /// (ohne gelesene Zonen aus <c>Tab_Zone</c>) und dem Klima der Region
        /// <paramref name="idKlimaregion"/> (<c>Tab_Solar</c>; oder die schon gelesenen Stunden
        /// <paramref name="klimastunden"/>) je Zone den Eingang gebaut, mit den Konditionierungskalendern der Zone
        /// (<see cref="Konditionierungdatenweg.Konditionierung"/>), und den Zonenlauf gerechnet.
        /// <c>null</c> ohne Gebäude; ein Lauf, den das Modell ablehnt (etwa ein unvollständiges
        /// Klimajahr), gibt ein Ergebnis mit <see cref="GebaeudeBedarfErgebnis.Erfolgreich"/> false.
        /// <paramref name="vorLauf"/> ändert die Eingänge vor dem Zonenlauf (die Aufheizrampe der Simulation).
        /// </summary>
        public static GebaeudeBedarfErgebnis Rechnen(int idProjekt, int idKlimaregion, ProjektGebaeudeModel g,
            IReadOnlyList<SolardatenModel> klimastunden, Action<ProjektGebaeudeModel, List<GebaeudeModellEingang>> vorLauf = null)
        {
            if (g == null) return null;
            var ergebnis = new GebaeudeBedarfErgebnis { Name = g.Gebaeudename };
            IReadOnlyList<GebaeudeZonensatz> zonen = g.Zonen ??= ProjektGebaeudeCtrl.Zonen(g.ID_Gebaeude);
            // The year starts on the weekday of the project's calendar grid; Saturday (5) and Sunday (6) are the weekend.
            int wochentag0 = Konditionierungdatenweg.Raster(idProjekt).W0;
            var wochenende = new bool[TAGE];
            for (int tag = 0; tag < TAGE; tag++) wochenende[tag] = (wochentag0 + tag) % 7 >= 5;
            var klima = new GebaeudeKlima(klimastunden ?? Klimastunden(idKlimaregion), wochenende,
                double.NaN, double.NaN, Zeitbezug.Stundenanfang);
            List<Ferienzeitraum> ferien = Gebaeudeferien.Lesen(idProjekt, g.ID_Gebaeude)?.WirksameZeitraeume();
            var eingaenge = zonen is { Count: > 0 }
                ? zonen.Select(z => GebaeudeModellEingang.Bauen(g, klima, z, Konditionierungdatenweg.Konditionierung(g, z.ZonenId), ferien)).ToList()
                : new List<GebaeudeModellEingang> { GebaeudeModellEingang.Bauen(g, klima, satz: Konditionierungdatenweg.Konditionierung(g, 0), ferien: ferien) };
            vorLauf?.Invoke(g, eingaenge);
            GebaeudeModellErgebnis lauf;
            try
            {
                lauf = Zonenlauf.Laufen(new ZonenEingang(eingaenge)
                {
                    Luftstroeme = new GebaeudeZonenCtrl().LuftstroemeJeGebaeude(g.ID_Gebaeude).Select(l => (l.ID_ZoneA, l.ID_ZoneB, 0.34 * l.Volumenstrom)).ToList(),
                }, 0, g.ID_Gebaeude);
            }
            catch (GebaeudeModellException ex)
            {
                ergebnis.Grund = ex.Message;
                return ergebnis;
            }
            ergebnis.Erfolgreich = true;
            ergebnis.Lauf = lauf;
            ergebnis.AussentemperaturC = eingaenge[0].Aussentemperatur_C;
            ergebnis.RaumtemperaturC = lauf.Raumtemperatur;
            ergebnis.OperativeTemperaturC = lauf.OperativeTemperatur;
            ergebnis.HeizsollwertC = lauf.Heizsollwert;
            ergebnis.Stundenwerte = lauf.HeizlastW?.Select(w => w / 1000.0).ToArray();
            ergebnis.KuehlbedarfKwh = lauf.KuehlbedarfKwh;
            ergebnis.Gekoppelt = lauf.Heizkreis != null;
            ergebnis.VorlaufC = lauf.Heizkreis?.VorlaufC;
            ergebnis.RuecklaufC = lauf.Heizkreis?.RuecklaufC;
            ergebnis.KuehlGekoppelt = lauf.Kuehlkreis != null;
            ergebnis.KuehlVorlaufC = lauf.Kuehlkreis?.VorlaufC;
            ergebnis.KuehlRuecklaufC = lauf.Kuehlkreis?.RuecklaufC;
            ergebnis.Bilanz = lauf.Bilanz;
            // A single zone stands alone in the list; several come from the zone results.
            if (lauf.Zonen.Count == 0)
                ergebnis.Zonen.Add(Zone(eingaenge[0].Zone?.Bezeichnung ?? g.Gebaeudename, eingaenge[0].Nutzflaeche_M2, lauf));
            else
                foreach (GebaeudeZonenergebnis z in lauf.Zonen)
                    ergebnis.Zonen.Add(Zone(z.Bezeichnung, z.Nutzflaeche_M2, z.Ergebnis));
            Tagesbilanz(idProjekt, g, klima, ergebnis);
            return ergebnis;
        }

        /// <summary>
        /// Rechnet das Gebäude (ohne Zonen) auch nach der Tagesbilanz (<see cref="GebaeudeTagesbilanz"/>, mit den Kurven
        /// seines Gebäudetyps und seinen Ferien): beim Rechenweg Tagesbilanz gilt sie als Stundenwerte (auch der einen
        /// Zone) und der Zweiknotenlauf wird der Vergleich; sonst ist sie der Vergleich.
        /// </summary>
        private static void Tagesbilanz(int idProjekt, ProjektGebaeudeModel g, GebaeudeKlima klima, GebaeudeBedarfErgebnis ergebnis)
        {
            double[,] kurven = string.IsNullOrEmpty(g.Gebaeudetyp) || !DataRepository.TabelleVorhanden(GebaeudetypSchema.TABELLE)
                ? null : ProjektDatenquelle.Gebaeudetyp(g.Gebaeudetyp)?.Verteilung;
            double[] tagesbilanz = GebaeudeTagesbilanz.Stundenwerte(g, klima.Stunden, klima.Wochenende,
                Gebaeudeferien.Lesen(idProjekt, g.ID_Gebaeude)?.WirksameZeitraeume(), kurven);
            if (tagesbilanz == null || Gebaeuderechenweg.IstVdi6007(g.Gebaeude_Modell))
            {
                ergebnis.Vergleichswerte = tagesbilanz;
                return;
            }
            ergebnis.Vergleichswerte = ergebnis.Stundenwerte;
            ergebnis.Stundenwerte = tagesbilanz;
            if (ergebnis.Zonen.Count == 1) ergebnis.Zonen[0].HeizlastKw = tagesbilanz;
        }

        private static GebaeudeBedarfZone Zone(string name, double flaeche, GebaeudeModellErgebnis lauf) => new()
        {
            Name = name,
            NutzflaecheM2 = flaeche,
            Lauf = lauf,
            RaumtemperaturC = lauf.Raumtemperatur,
            OperativeTemperaturC = lauf.OperativeTemperatur,
            HeizsollwertC = lauf.Heizsollwert,
            HeizlastKw = lauf.HeizlastW?.Select(w => w / 1000.0).ToArray(),
            Bilanz = lauf.Bilanz,
        };

        /// <summary>
        /// Die Klimastunden der Region aus <c>Tab_Solar</c> in gespeicherter Reihenfolge; leer ohne
        /// Tabelle. Leere Werte zählen 0, eine leere Luftfeuchte ist keine (NaN): ohne sie kühlt kein Rückkühlwerk feucht.
        /// </summary>
        internal static List<SolardatenModel> Klimastunden(int idKlimaregion)
        {
            var stunden = new List<SolardatenModel>();
            if (idKlimaregion <= 0 || !DataRepository.TabelleVorhanden("Tab_Solar")) return stunden;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Solar\" WHERE \"ID_Klimaregion\" = ? ORDER BY \"ID\"",
                new DbParam("?", idKlimaregion));
            if (t == null) return stunden;
            double Wert(DataRow r, string spalte) =>
                t.Columns.Contains(spalte) && r[spalte] != DBNull.Value
                    ? Convert.ToDouble(r[spalte], System.Globalization.CultureInfo.InvariantCulture) : 0.0;
            foreach (DataRow r in t.Rows)
                stunden.Add(new SolardatenModel
                {
                    ID = Convert.ToInt32(r["ID"], System.Globalization.CultureInfo.InvariantCulture),
                    ID_Klimaregion = idKlimaregion,
                    Außen_Temp = Wert(r, "Temperatur"),
                    Sol_Nord = Wert(r, "Sol_Nord"),
                    Sol_Ost = Wert(r, "Sol_Ost"),
                    Sol_Sued = Wert(r, "Sol_Sued"),
                    Sol_West = Wert(r, "Sol_West"),
                    Globalstrahlung = Wert(r, "Globalstrahlung"),
                    Direktstrahlung = Wert(r, "Direktstrahlung"),
                    Diffusstrahlung = Wert(r, "Diffusstrahlung"),
                    Sonnenwinkel = Wert(r, "Sonnenwinkel"),
                    Gegenstrahlung = Wert(r, "Gegenstrahlung"),
                    Luftfeuchte = t.Columns.Contains("Luftfeuchte") && r["Luftfeuchte"] != DBNull.Value ? Wert(r, "Luftfeuchte") : double.NaN,
                    Bedeckungsgrad = Wert(r, "Bedeckungsgrad"),
                });
            return stunden;
        }
    }
}
