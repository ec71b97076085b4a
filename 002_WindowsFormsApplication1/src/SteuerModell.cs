using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Eingabe der Substanzmethode "Steuern" (Syntax v3.3 §3b Z. 8b,
    /// BMF-Tabelle Stand Mai 2025). Betrage in Euro je Jahr; Mengen ueber den oberen
    /// Heizwert Hi (§2 Abs. 3 EnergieStG).</summary>
    public sealed class SteuerAnlage
    {
        /// <summary>Bezeichnung der Anlage im Ergebnisbaum.</summary>
        public string Bezeichner = "";
        /// <summary>
        /// Defaults to true, so Klartext appends the kW figure unless this is cleared.
        /// </summary>
        public bool Stromerzeuger = true;
        /// <summary>Elektrische Nettonennleistung in kW (> 0 bei Stromerzeugern).</summary>
        public double PelKW;
        /// <summary>Eingesetzter Brennstoffenergiegehalt in MWh (Hi) für die Energiesteuer.</summary>
        public double BrennstoffMWh;
        /// <summary>Erzeugter Strom im Jahr in MWh.</summary>
        public double StromMWh;
        /// <summary>Wärmeerzeugung in MWh je Jahr.</summary>
        public double WaermeMWh;
        public double EffHi;
        public double EffHs;
        /// <summary>Id_Energietraeger der energiesteuerpflichtigen Anlage.</summary>
        public int CarrierId;
        public bool Fossil;
        public string EnergiesteuerWahl;
        public string AufteilungMethode;
        /// <summary>Schluessel der Saetze je Steuerart: Vollsatz, Antragssatz (§53a EnergieStG)
        /// und Regelsatz (§54 Abs. 2 EnergieStG).</summary>
        public string SchluesselSatzVoll = "";
        public string SchluesselSatz53a = "";
        public string SchluesselSatz54 = "";
        /// <summary>Schluessel des CO2-Preis-Satzes.</summary>
        public string SchluesselCo2 = "";
        /// <summary>Gewaehlte Abrechnungseinheit.</summary>
        public string Abrechnungseinheit = "";

        public string Klartext(CultureInfo kultur)
        {
            // PelKW is rounded to whole kW in the given culture, for example 1234.6 gives "1.235"
            // in German.
            return Stromerzeuger
                ? Bezeichner + " ("
                  + PelKW.ToString("N0", kultur) + " kW)"
                : Bezeichner;
        }

        /// <summary>Kopie fuer die Sensitivitaets-Extrempunktauswertung
        /// (Syntax v3.3 §13 Z. 27): die Schluessel-/Satzfelder werden nur in der
        /// Kopie veraendert, die gesetzte Eingabe bleibt unberuehrt.</summary>
        internal SteuerAnlage Kopie()
        {
            // The copy is shallow, but every field is a value or a string. Reassigning a key field
            // in the copy therefore leaves the original unchanged.
            return (SteuerAnlage)MemberwiseClone();
        }
    }

    public sealed class SteuerEingabe
    {
        /// <summary>Räumlicher Zusammenhang der Anlagen zueinander.</summary>
        public bool RaeumlicherZusammenhang;

        /// <summary>Nachweis der Hocheffizienz liegt vor.</summary>
        public bool HocheffizienzNachweis;

        /// <summary>Nachgewiesener Jahresnutzungsgrad in %.</summary>
        public double? JahresnutzungsgradProzent;

        /// <summary>Eigenverbrauchter KWK-Strom in MWh/a.</summary>
        public double? KwkEigenMWh;

        /// <summary>Strombezug aus dem Netz in MWh/a (stromsteuerpflichtig).</summary>
        public double NetzbezugMWh;

        /// <summary>Unternehmensart, Vorgabe "KEIN_PROD_GEWERBE".</summary>
        public string Unternehmensart = "KEIN_PROD_GEWERBE";

        /// <summary>Energiesteueroption, Vorgabe "KEINE" (ohne Antrag).</summary>
        public string EnergiesteuerWahl = "KEINE";

        /// <summary>Aufteilungsmethode des Brennstoffs, Vorgabe "VOLLER_BRENNSTOFF".</summary>
        public string AufteilungMethode = "VOLLER_BRENNSTOFF";

        /// <summary>Die steuerlich betrachteten Anlagen.</summary>
        public List<SteuerAnlage> Anlagen = new List<SteuerAnlage>();

        /// <summary>Tiefe Kopie einschliesslich der Anlagenliste fuer die
        /// Sensitivitaets-Extrempunktauswertung (Syntax v3.3 §13 Z. 27).</summary>
        internal SteuerEingabe Kopie()
        {
            // The shallow clone shares only the plant list, which is replaced on the next line.
            SteuerEingabe kopie = (SteuerEingabe)MemberwiseClone();
            // A fresh list of per-plant copies keeps changes to the copy away from the input. Null
            // entries stay null, and a null list becomes an empty list.
            kopie.Anlagen = new List<SteuerAnlage>();
            foreach (SteuerAnlage a in Anlagen ?? new List<SteuerAnlage>())
            {
                kopie.Anlagen.Add(a == null ? null : a.Kopie());
            }
            return kopie;
        }
    }

    public sealed class SteuerErgebnis
    {
        public double Energiesteuer53Eur;
        public double Energiesteuer54Eur;
        public double Energiesteuer54SockelEur;
        /// <summary>
        /// Only the §53 and §54 amounts are summed. The base amount and the discarded §54 amount
        /// are reported separately and stay out of this total and SummeEur.
        /// </summary>
        public double EnergiesteuerEur { get { return Energiesteuer53Eur + Energiesteuer54Eur; } }
        public bool Energiesteuer54Gesperrt;
        public double Energiesteuer54VerworfenEur;
        public double StromsteuerBefreiungEur;
        public double StromsteuerEntlastungEur;
        /// <summary>
        /// Example: 1200 + 300 energy tax plus 500 exemption plus 0 relief gives 2000.
        /// </summary>
        public double SummeEur { get { return EnergiesteuerEur + StromsteuerBefreiungEur + StromsteuerEntlastungEur; } }
        /// <summary>
        /// These lists can be filled but not replaced.
        /// </summary>
        public readonly List<EnergiesteuerNachweis> EnergiesteuerNachweise = new List<EnergiesteuerNachweis>();
        public readonly List<string> Begruendungen = new List<string>();
        /// <summary>
        /// Keys compare ordinally, so they are case-sensitive.
        /// </summary>
        public readonly Dictionary<string, string> PositionsGruende = new Dictionary<string, string>(StringComparer.Ordinal);
        public readonly List<string> Herkunft = new List<string>();
    }
}
