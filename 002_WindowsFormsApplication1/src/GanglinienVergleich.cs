/*
 * Describes hourly load-profile series and where each kind is stored. GanglinienQuelle links each
 * Zeitreihenart to three table names and a function that resolves a name to a Stamm id. Callers
 * reach it through Zu, which hands out one of four shared instances. GanglinienKennzahl holds the
 * hour count, annual energy and peak of one series. GanglinienAuswertung holds the result of one
 * named evaluation, including its hourly values and the derived full-load hours.
 */
using System;

namespace WindowsFormsApplication1
{
    internal readonly struct GanglinienKennzahl
    {
        internal GanglinienKennzahl(int stunden, double jahresarbeitMwh, double spitzeKw)
        { Stunden = stunden; JahresarbeitMwh = jahresarbeitMwh; SpitzeKw = spitzeKw; }

        internal int Stunden { get; }
        internal double JahresarbeitMwh { get; }
        internal double SpitzeKw { get; }

        /// <summary>
        /// A series counts as usable only with exactly 8760 values (365 × 24). A leap-year series
        /// of 8784 hours is therefore rejected.
        /// </summary>
        internal bool Brauchbar => Stunden == 8760;
    }

    internal sealed class GanglinienQuelle
    {
        private GanglinienQuelle(Zeitreihenart art, string kopfStamm, string datenStamm,
            string datenProjekt, Func<string, int> stammId)
        {
            Art = art; KopfStamm = kopfStamm; DatenStamm = datenStamm;
            DatenProjekt = datenProjekt; StammId = stammId;
        }

        internal Zeitreihenart Art { get; }
        internal string KopfStamm { get; }
        internal string DatenStamm { get; }
        internal string DatenProjekt { get; }
        internal Func<string, int> StammId { get; }

        /// <summary>
        /// Any Zeitreihenart other than the three named ones falls back to the heat-demand source.
        /// A newly added enum value resolves to Waermebedarf unless a case is added here.
        /// </summary>
        internal static GanglinienQuelle Zu(Zeitreihenart art) => art switch
        {
            Zeitreihenart.Stromganglinie => Strom,
            Zeitreihenart.Solarganglinie => Solarganglinie,
            Zeitreihenart.PvGanglinie => PvGanglinie,
            _ => Waermebedarf
        };

        /// <summary>
        /// The controller-based resolvers create a new controller on every call. The PV source
        /// calls a static method instead.
        /// </summary>
        internal static readonly GanglinienQuelle Strom = new GanglinienQuelle(
            Zeitreihenart.Stromganglinie, "Tab_Stromganglinie_STAMM",
            "Tab_StromganglinieDaten_STAMM", "Tab_StromganglinieDaten",
            name => new StromganglinieStammCtrl().GetStammId(name));

        internal static readonly GanglinienQuelle Waermebedarf = new GanglinienQuelle(
            Zeitreihenart.Waermebedarf, "Tab_Waermebedarf_STAMM",
            "Tab_WaermebedarfDaten_STAMM", "Tab_WaermebedarfDaten",
            name => new WaermebedarfStammCtrl().GetStammId(name));

        internal static readonly GanglinienQuelle Solarganglinie = new GanglinienQuelle(
            Zeitreihenart.Solarganglinie, "Tab_Solarganglinie_STAMM",
            "Tab_SolarganglinieDaten_STAMM", "Tab_SolarganglinieDaten",
            name => new SolarganglinieStammCtrl().GetStammId(name));

        internal static readonly GanglinienQuelle PvGanglinie = new GanglinienQuelle(
            Zeitreihenart.PvGanglinie, "Tab_PvGanglinie_STAMM",
            "Tab_PvGanglinieDaten_STAMM", "Tab_PvGanglinieDaten",
            name => PvGanglinieStammCtrl.StammId(name));
    }

    internal sealed class GanglinienAuswertung
    {
        internal string Bezeichner = "";
        internal bool Erfolgreich;
        internal double JahresarbeitMwh;
        internal double SpitzeKw;
        internal double[] Stundenwerte = Array.Empty<double>();

        /// <summary>
        /// MWh are converted to kWh and divided by the peak in kW. For example, 4380 MWh with a
        /// 1000 kW peak gives 4380 h. A zero or negative peak yields null.
        /// </summary>
        internal double? VollbenutzungsstundenH =>
            SpitzeKw > 0 ? JahresarbeitMwh * 1000.0 / SpitzeKw : null;
    }
}
