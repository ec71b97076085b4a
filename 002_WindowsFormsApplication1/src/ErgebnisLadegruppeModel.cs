
/*
 * Turns one charging-group result of a calculation run into a flat row for the Ergebnis_Ladegruppe
 * table. Aus copies the group's kWh, percent and count values into the properties and adds the run
 * and project keys, and Spaltenwerte then returns them as an object array for a position-based
 * insert.
 */
namespace WindowsFormsApplication1
{

    /// <summary>
    /// Je Ladegruppe ein Ladesäulen-Betriebsergebnis – gehört zu genau einem Ergebnislauf
    /// (Bereich 4: die Gruppe bleibt ein Baustein der Elektromobilität, wird über die
    /// Stromverbraucher-FK durchgereicht).
    /// Spaltenfolge entspricht der Tabelle Ergebnis_Ladegruppe in Datenspeicher.sql; die
    /// Spaltenwerte werden position-basiert eingefügt/gelesen (Ladegruppenergebnis.Spaltenwerte),
    /// sind also von der vorhandenen Datei gebunden (API-01-Rest, Bereich 5, D1/D2).
    /// </summary>
    public sealed class ErgebnisLadegruppeModel
    {
        /// <summary>
        /// Aus never sets Id, so it stays 0 here, and Spaltenwerte leaves it out; the other 23
        /// properties appear there in this declaration order, so a new column must be added at the
        /// same position in both places.
        /// </summary>
        public int Id { get; set; }
        public int IdErgebnis { get; set; }
        public int IdProjekt { get; set; }
        /// <summary>
        /// Holds 0 when the result carries no Gruppe, which is also the fallback used for
        /// Bezeichner.
        /// </summary>
        public int IdStromverbraucher { get; set; }
        public string Bezeichner { get; set; } = "";
        public double Ladeenergie { get; set; }
        public double Ladung_PV { get; set; }
        public double Ladung_BHKW { get; set; }
        public double Ladung_Netz { get; set; }
        public double Ladung_Netz_Sofort { get; set; }
        public double Ladung_Netz_Plan { get; set; }
        public double Ladung_Netz_Rueckfall { get; set; }
        /// <summary>
        /// Filled from PvAnteilProzent, so it holds a percentage rather than a 0–1 fraction; the
        /// same holds for both Ladestand_Abfahrt values and Sofort_PV_Anteil.
        /// </summary>
        public double PV_Anteil { get; set; }
        public double Fahrenergie { get; set; }
        public double Ladeverluste { get; set; }
        public double Fremdladung { get; set; }
        public int Abfahrten { get; set; }
        public int Abfahrten_unter_Ziel { get; set; }
        public double Fehlende_Energie_Abfahrt { get; set; }
        public double Ladestand_Abfahrt_Mittel { get; set; }
        public double Ladestand_Abfahrt_Min { get; set; }
        public double Spitzenleistung { get; set; }
        public double Sofort_PV_Anteil { get; set; }
        public double Sofort_Ladung_Netz { get; set; }

        /// <summary>Abgeleiteter Wert einer Ergebnislauf-Gruppe in die Tabellenzeile umsetzen.</summary>
        public static ErgebnisLadegruppeModel Aus(int idErgebnis, int idProjekt, LadegruppenErgebnis g)
        {
            // Only g itself is checked; a missing g.Gruppe is tolerated and mapped to defaults
            // below.
            if (g == null)
            {
                throw new ArgumentNullException(nameof(g));
            }

            // Each value is a one-to-one copy with no unit conversion; for example, a result with
            // Gruppe null and LadeenergieKwh 120.5 yields IdStromverbraucher 0, Bezeichner "" and
            // Ladeenergie 120.5.
            return new()
            {
                IdErgebnis = idErgebnis,
                IdProjekt = idProjekt,
                IdStromverbraucher = g.Gruppe?.Id ?? 0,
                Bezeichner = g.Gruppe?.Bezeichner ?? "",
                Ladeenergie = g.LadeenergieKwh,
                Ladung_PV = g.LadungPvKwh,
                Ladung_BHKW = g.LadungBhkwKwh,
                Ladung_Netz = g.LadungNetzKwh,
                Ladung_Netz_Sofort = g.LadungNetzSofortKwh,
                Ladung_Netz_Plan = g.LadungNetzPlanKwh,
                Ladung_Netz_Rueckfall = g.LadungNetzRueckfallKwh,
                PV_Anteil = g.PvAnteilProzent,
                Fahrenergie = g.FahrenergieKwh,
                Ladeverluste = g.LadeverlusteKwh,
                Fremdladung = g.FremdladungKwh,
                Abfahrten = g.Abfahrten,
                Abfahrten_unter_Ziel = g.AbfahrtenUnterZiel,
                Fehlende_Energie_Abfahrt = g.FehlendeEnergieAbfahrtKwh,
                Ladestand_Abfahrt_Mittel = g.LadestandAbfahrtMittelProzent,
                Ladestand_Abfahrt_Min = g.LadestandAbfahrtMinProzent,
                Spitzenleistung = g.SpitzenleistungKw,
                Sofort_PV_Anteil = g.SofortPvAnteilProzent,
                Sofort_Ladung_Netz = g.SofortLadungNetzKwh
            };
        }

        /// <summary>Spaltenwerte in Tabellenfolge (Id noch nicht zugewiesen) – für den
        /// positionsbasierten Insert (Ergebnis_Ladegruppe).</summary>
        public IReadOnlyList<object> Spaltenwerte() => new object[]
        {
            IdErgebnis, IdProjekt, IdStromverbraucher, Bezeichner ?? "", Ladeenergie,
            Ladung_PV, Ladung_BHKW, Ladung_Netz, Ladung_Netz_Sofort, Ladung_Netz_Plan, Ladung_Netz_Rueckfall,
            PV_Anteil, Fahrenergie, Ladeverluste, Fremdladung,
            Abfahrten, Abfahrten_unter_Ziel, Fehlende_Energie_Abfahrt,
            Ladestand_Abfahrt_Mittel, Ladestand_Abfahrt_Min,
            Spitzenleistung, Sofort_PV_Anteil, Sofort_Ladung_Netz
        };
    }
}
