/*
 * Wraps fleet units and design axes as row objects that the AI field advisor can read and edit one
 * property at a time. Each row keeps a reference to the wrapped object and writes every set
 * straight through to it. It then calls the optional callback, so the caller learns of each change
 * as it happens. Rows carry a zero-based place, which serves as a one-based label when no name is
 * given.
 */
using System;
using System.Globalization;
using KiKern;
using SpeicherEngine;

namespace EPOS.UI.Seiten.Strom
{
    // =====================================================================
    // Flotte — Anbindung an den KI-Feldberater.
    //
    // FlottenEinheitKiZeile ist die zeilenweise Ansicht einer Flotteneinheit:
    // jede Eigenschaft liest und schreibt direkt die Einheit und meldet die
    // Änderung über den Gemeldet-Rückruf.
    //
    // FlottenAchseKiZeile ist eine Zeile der Auslegungsachsen: Bereiche für
    // Kapazität, Leistung und Anzahl, dazu die Kandidatenquelle und ob die
    // Achse variiert wird.
    // =====================================================================

    public sealed class FlottenEinheitKiZeile
    {
        /// <summary>
        /// The unit being edited; writes through the row change this object itself, which the
        /// caller also holds.
        /// </summary>
        private readonly FlottenEinheit _einheit;
        /// <summary>
        /// Optional change callback; when it is null, writes happen without notice.
        /// </summary>
        private readonly Action _gemeldet;

        /// <summary>
        /// platz is the zero-based position of the unit; a null unit throws ArgumentNullException.
        /// </summary>
        public FlottenEinheitKiZeile(FlottenEinheit einheit, int platz, Action gemeldet = null)
        {
            _gemeldet = gemeldet;
            _einheit = einheit ?? throw new ArgumentNullException(nameof(einheit));
            Platz     = platz;
        }

        public int Platz { get; }

        /// <summary>
        /// A blank unit name is shown as the one-based place, e.g. place 0 reads as "1". Reading
        /// does not write that label back into the unit.
        /// </summary>
        public string Name
        {
            get => string.IsNullOrWhiteSpace(_einheit.Name)
                   ? (Platz + 1).ToString(CultureInfo.CurrentCulture)
                   : _einheit.Name;
            // Null is stored as an empty string, which the getter again shows as the place number.
            set { _einheit.Name = value ?? ""; _gemeldet?.Invoke(); }
        }
        /// <summary>
        /// Each setter stores the value and then calls the callback, so the listener already sees
        /// the new value. The callback fires even when the value did not change.
        /// </summary>
        public double Kapazitaet      { get => _einheit.KapazitaetKWh;          set { _einheit.KapazitaetKWh          = value; _gemeldet?.Invoke(); } }
        public double Ladeleistung    { get => _einheit.LadeleistungKw;         set { _einheit.LadeleistungKw         = value; _gemeldet?.Invoke(); } }
        public double Entladeleistung { get => _einheit.EntladeleistungKw;      set { _einheit.EntladeleistungKw      = value; _gemeldet?.Invoke(); } }
        // Wirkungsgrade und SoC werden in Prozent vorgezeigt —
        // geschrieben wird wieder der Anteil.
        public double Ladewirkungsgrad    { get => _einheit.Ladewirkungsgrad    * 100.0; set { _einheit.Ladewirkungsgrad    = value / 100.0; _gemeldet?.Invoke(); } }
        /// <summary>
        /// Conversion example: a stored fraction of 0.95 reads as 95, and writing 90 stores 0.9.
        /// Values are not clamped, so writing 150 stores 1.5.
        /// </summary>
        public double Entladewirkungsgrad { get => _einheit.Entladewirkungsgrad * 100.0; set { _einheit.Entladewirkungsgrad = value / 100.0; _gemeldet?.Invoke(); } }
        /// <summary>
        /// The SoC limits and the start SoC use the same percent-to-fraction conversion as the
        /// efficiencies.
        /// </summary>
        public double SocMin      { get => _einheit.SocMin   * 100.0; set { _einheit.SocMin   = value / 100.0; _gemeldet?.Invoke(); } }
        public double SocMax      { get => _einheit.SocMax   * 100.0; set { _einheit.SocMax   = value / 100.0; _gemeldet?.Invoke(); } }
        public double SocStart    { get => _einheit.SocStart * 100.0; set { _einheit.SocStart = value / 100.0; _gemeldet?.Invoke(); } }
        public double PeakReserve { get => _einheit.PeakReserveKWh;      set { _einheit.PeakReserveKWh      = value; _gemeldet?.Invoke(); } }
        public double Hilfsverbrauch { get => _einheit.HilfsverbrauchKw; set { _einheit.HilfsverbrauchKw = value; _gemeldet?.Invoke(); } }
        public double Grenzverschleiss { get => _einheit.GrenzverschleissEuroProKWhEntladung; set { _einheit.GrenzverschleissEuroProKWhEntladung = value; _gemeldet?.Invoke(); } }

        // Eigene Kosten der Einheit.
        public bool EigeneKosten    { get => _einheit.EigeneKosten;   set { _einheit.EigeneKosten   = value; _gemeldet?.Invoke(); } }
        /// <summary>
        /// Cost fields are passed through as stored, with no percent conversion.
        /// </summary>
        public double InvestitionFix   { get => _einheit.InvestitionEuro;      set { _einheit.InvestitionEuro      = value; _gemeldet?.Invoke(); } }
        public double InvestitionProKWh { get => _einheit.InvestitionEuroProKWh; set { _einheit.InvestitionEuroProKWh = value; _gemeldet?.Invoke(); } }
        public double InvestitionProKw  { get => _einheit.InvestitionEuroProKw;  set { _einheit.InvestitionEuroProKw  = value; _gemeldet?.Invoke(); } }
        public double BetriebFix       { get => _einheit.JaehrlicheFixeOpexEuro; set { _einheit.JaehrlicheFixeOpexEuro = value; _gemeldet?.Invoke(); } }
        public double BetriebProKWh    { get => _einheit.JaehrlicheOpexEuroProKWhKapazitaet; set { _einheit.JaehrlicheOpexEuroProKWhKapazitaet = value; _gemeldet?.Invoke(); } }
        public double BetriebProKw     { get => _einheit.JaehrlicheOpexEuroProKw; set { _einheit.JaehrlicheOpexEuroProKw = value; _gemeldet?.Invoke(); } }
        public double Durchsatzkosten  { get => _einheit.DurchsatzkostenEuroProKWhEntladung; set { _einheit.DurchsatzkostenEuroProKWhEntladung = value; _gemeldet?.Invoke(); } }
        public double Ersatzkosten     { get => _einheit.ErsatzkostenEuro; set { _einheit.ErsatzkostenEuro = value; _gemeldet?.Invoke(); } }
        /// <summary>
        /// Whole years, written without a range check.
        /// </summary>
        public int Ersatzintervall     { get => _einheit.ErsatzintervallJahre; set { _einheit.ErsatzintervallJahre = value; _gemeldet?.Invoke(); } }
        public double Restwert         { get => _einheit.RestwertEuro; set { _einheit.RestwertEuro = value; _gemeldet?.Invoke(); } }
    }

    /// <summary>
    /// Row for one design axis: capacity, power and count ranges, the candidate source and whether
    /// the axis is varied.
    /// </summary>
    public sealed class FlottenAchseKiZeile
    {
        private readonly FlottenAuslegungsAchse _achse;
        private readonly Action _gemeldet;
        /// <summary>
        /// Display label taken from the unit's name, since the row holds only the axis and not the
        /// unit.
        /// </summary>
        private readonly string _einheitenname;

        /// <summary>
        /// A null axis throws ArgumentNullException; a null unit name is stored as empty and then
        /// falls back to the place number.
        /// </summary>
        public FlottenAchseKiZeile(FlottenAuslegungsAchse achse, int platz, string einheitenname, Action gemeldet = null)
        {
            _gemeldet = gemeldet;
            _achse = achse ?? throw new ArgumentNullException(nameof(achse));
            // Der Name der Einheit; ohne Namen zeigt die Achse ihre Platznummer.
            _einheitenname = einheitenname ?? "";
            Platz      = platz;
        }

        public int Platz { get; }
        /// <summary>
        /// Example: place 2 with a blank unit name is labelled "3".
        /// </summary>
        public string Achse => string.IsNullOrWhiteSpace(_einheitenname)
                               ? (Platz + 1).ToString(CultureInfo.CurrentCulture)
                               : _einheitenname;

        /// <summary>
        /// Reads and writes the axis's Aktiv flag, which decides whether this axis is varied.
        /// </summary>
        public bool Variieren
        {
            get => _achse.Aktiv;
            set { _achse.Aktiv = value; _gemeldet?.Invoke(); }
        }
        public FlottenKandidatenquelle Quelle
        {
            get => _achse.Quelle;
            set { _achse.Quelle = value; _gemeldet?.Invoke(); }
        }

        /// <summary>
        /// Range bounds are written as given; a From value above its To value is not corrected
        /// here.
        /// </summary>
        public double KapazitaetVon { get => _achse.KapazitaetVonKWh; set { _achse.KapazitaetVonKWh = value; _gemeldet?.Invoke(); } }
        public double KapazitaetBis { get => _achse.KapazitaetBisKWh; set { _achse.KapazitaetBisKWh = value; _gemeldet?.Invoke(); } }
        public double LeistungVon   { get => _achse.LeistungVonKw;    set { _achse.LeistungVonKw    = value; _gemeldet?.Invoke(); } }
        public double LeistungBis   { get => _achse.LeistungBisKw;    set { _achse.LeistungBisKw    = value; _gemeldet?.Invoke(); } }
        public int AnzahlVon        { get => _achse.AnzahlVon;        set { _achse.AnzahlVon        = value; _gemeldet?.Invoke(); } }
        public int AnzahlBis        { get => _achse.AnzahlBis;        set { _achse.AnzahlBis        = value; _gemeldet?.Invoke(); } }
    }
}
