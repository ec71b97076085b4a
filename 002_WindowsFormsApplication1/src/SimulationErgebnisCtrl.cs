/*
 * Plain data holders: the static class contains only nested sealed classes with public fields and
 * no methods. Each result class gathers yearly figures plus lists of row classes (module, buffer,
 * inverter, cooling rows) that the result page can iterate. Lists and arrays start empty and
 * strings start as "", so a reader can loop or print them without null checks. Nullable numbers
 * and separate bool flags such as DeckungBekannt, VbhElektrischBekannt or MitKennlinie mark
 * figures that may not exist for a run. Hourly series are kWh per hour, unlike the yearly MWh
 * fields.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Ergebnisse eines Simulationslaufs, wie sie die Reiter der Ergebnisseite zeigen: je
    /// Erzeugerart ein Ergebnis mit Energiebilanz, Kennzahlen und Modulzeilen, dazu die Posten der
    /// Kälteanlage und des Energiebezugs. Energien in MWh je Jahr, wo der Name nichts anderes sagt.
    /// </summary>
    public static class SimulationErgebnisCtrl
    {
        // ------------------------------------------------------------------ Übersicht

        /// <summary>Die Stromkennzahlen der Übersicht.</summary>
        public sealed class UebersichtKennzahlen
        {
            /// <summary>
            /// The three consumer electricity figures are yearly MWh and stay 0 unless something
            /// assigns them.
            /// </summary>
            public double WpStromverbrauchMwh;
            public double HeizstabStromverbrauchMwh;
            public double KesselStromverbrauchMwh;
            /// <summary>Der Kältestrom der zentralen Kältestufe.</summary>
            public double KaeltestromStufeMwh;
            /// <summary>Davon der Strom der Erzeuger der Kältestufe.</summary>
            public double KaeltestromErzeugerStufeMwh;
            /// <summary>Der Strom der dezentralen Kälte (Splitgeräte).</summary>
            public double KaeltestromDezentralMwh;
            /// <summary>Davon über einen eigenen Zähler.</summary>
            public double KaeltestromDezentralEigenerZaehlerMwh;
        }

        /// <summary>Ein Posten des Energiebezugs: Strom oder ein Brennstoff mit Stundenwerten in kWh.</summary>
        public sealed class EnergiebezugPosten
        {
            /// <summary>
            /// Starts as "" rather than null, so the name can be shown or compared without a check.
            /// </summary>
            public string Name = "";
            /// <summary>
            /// Works together with Brennstoffart: a true flag means electricity, and then the fuel
            /// key is 0.
            /// </summary>
            public bool Strom;
            /// <summary>Die Brennstoffart (Schlüssel des Brennstoffkatalogs); 0 bei Strom.</summary>
            public int Brennstoffart;
            /// <summary>
            /// Hourly series in kWh, not the yearly MWh used elsewhere. It starts as an empty
            /// array, so its length is 0 until it is filled.
            /// </summary>
            public double[] Kwh = Array.Empty<double>();
        }

        // ------------------------------------------------------------------ Wärmepumpe

        public sealed class WaermepumpeErgebnis
        {
            /// <summary>
            /// Yearly MWh, like the other energies of this class unless the field name says
            /// otherwise.
            /// </summary>
            public double StufeneingangMwh;
            /// <summary>
            /// Covered heat as a yearly total. GedecktKanalMwh splits it by channel and starts as
            /// an empty array.
            /// </summary>
            public double GedecktMwh;
            /// <summary>Die gedeckte Wärme je Kanal (Heizung, Brauchwasser, Prozess).</summary>
            public double[] GedecktKanalMwh = Array.Empty<double>();
            /// <summary>
            /// The share of the covered heat that came out of the buffer store, in MWh per year.
            /// </summary>
            public double AusPufferMwh;
            /// <summary>
            /// The heat this stage leaves uncovered, in MWh per year.
            /// </summary>
            public double RestwaermeMwh;
            /// <summary>
            /// A percentage, not a fraction.
            /// </summary>
            public double DeckungProzent;
            /// <summary>
            /// Yearly heat output of the heat pumps in MWh. The heating rod has its own figure in
            /// HeizstabWaermeproduktionMwh.
            /// </summary>
            public double WaermeproduktionMwh;
            /// <summary>
            /// Flags whether the cascade source figure QuellwaermeKaskadeMwh applies to this run.
            /// </summary>
            public bool MitKaskade;
            /// <summary>
            /// The module column Quellwaerme_Kaskade_MWh holds the yearly sum of the hourly heat a
            /// heat pump drew from a heat store, converted to MWh. Per hour that draw is heat minus
            /// electricity, and it is capped by what the store holds.
            /// </summary>
            public double QuellwaermeKaskadeMwh;
            public double HeizstabWaermeproduktionMwh;
            public double SpeicherverlusteMwh;
            /// <summary>
            /// Heat pump electricity per year. The heating rod's share is kept apart in the next
            /// field.
            /// </summary>
            public double StromverbrauchMwh;
            public double HeizstabStromverbrauchMwh;
            /// <summary>Jahresarbeitszahl ohne und mit Heizstab; <c>null</c> ohne Wärme.</summary>
            public double? JazWaermepumpe;
            public double? JazMitHeizstab;
            /// <summary>
            /// Bivalenzpunkt is only meaningful when this flag is true. A bool is used instead of a
            /// nullable value.
            /// </summary>
            public bool BivalenzpunktVorhanden;
            public double Bivalenzpunkt;
            /// <summary>
            /// Full-load hours, counted in hours rather than MWh.
            /// </summary>
            public double Vollbenutzungsstunden;
            /// <summary>
            /// Given in kW and kWh despite the class's MWh convention, as the names say.
            /// </summary>
            public double MinSpkLeistungKw;
            public double PufferVolumenKwh;
            /// <summary>
            /// No initializer, so it stays null until assigned.
            /// </summary>
            public Bereichskennzahlen Bereiche;
            /// <summary>
            /// ErdreichHinweise starts as an empty list and can hold zero or more notes beside this
            /// flag.
            /// </summary>
            public bool ErdreichWarnung;
            public List<string> ErdreichHinweise = new List<string>();
            public List<WpModulZeile> Module = new List<WpModulZeile>();
            public List<PufferZeile> Puffer = new List<PufferZeile>();
        }

        /// <summary>
        /// One table row per heat pump module.
        /// </summary>
        public sealed class WpModulZeile
        {
            public string Name = "";
            /// <summary>
            /// A power limit in kW.
            /// </summary>
            public double GrenzleistungKw;
            public double WaermeproduktionMwh;
            public double StrombedarfMwh;
            public double HeizstabMwh;
            /// <summary>
            /// Nullable, like the totals in WaermepumpeErgebnis, so a row without heat can leave
            /// its JAZ empty instead of showing 0.
            /// </summary>
            public double? Jaz;
            public double? JazMitHeizstab;
            /// <summary>
            /// Running time of the module in hours per year.
            /// </summary>
            public double LaufzeitStunden;
            /// <summary>Werden Starts und Taktstrom geführt?</summary>
            public bool MitTakt;
            /// <summary>
            /// In the module column Starts that WaermepumpentaktSchreiben writes, a pump counts one
            /// start for an hour with heat above its minimum output that follows an hour without
            /// heat. For example, hour 10 at zero and hour 11 above the minimum adds 1. Hours below
            /// the minimum add Kesselkennlinie.StartsImTakt with a 30-minute minimum running time.
            /// </summary>
            public int Starts;
            /// <summary>
            /// The column Taktstrom_MWh is the yearly sum of the hourly extra electricity Strom /
            /// PLF − Strom for hours below the minimum output. The column is written only for pumps
            /// whose minimum output is above 0.
            /// </summary>
            public double TaktstromMwh;
        }

        /// <summary>Ein Pufferspeicher im Ergebnis (Energien in kWh).</summary>
        public sealed class PufferZeile
        {
            /// <summary>
            /// Starts as "", so an unnamed store still prints.
            /// </summary>
            public string Bezeichner = "";
            public string Rolle = "";
            public double KapazitaetKwh;
            /// <summary>
            /// Charge, discharge and losses are kWh per year, following the class summary rather
            /// than the MWh convention.
            /// </summary>
            public double LadungKwh;
            public double EntladungKwh;
            public double VerlusteKwh;
            /// <summary>
            /// For a combined store the cycles count both uses, as IstKombi notes.
            /// </summary>
            public double Vollzyklen;
            /// <summary>Kombispeicher: die Vollzyklen zählen beide Nutzungen.</summary>
            public bool IstKombi;
            /// <summary>
            /// Fill level at the end of the year, as a percentage.
            /// </summary>
            public double FuellstandEndeProzent;
            public bool BereitschaftTemperatur;
            /// <summary>Nachheizstunden des Frischwassermoduls; −1 ohne Modul.</summary>
            public int Nachheizstunden = -1;
            /// <summary>
            /// The nullable store figures stay null where they do not apply, so they are distinct
            /// from a real 0.
            /// </summary>
            public int? TwsSperrstunden;
            public double? TwsSperrenergieKwh;
            public int? LadegrenzeStunden;
        }

        // ------------------------------------------------------------------ Heizkessel

        public sealed class HeizkesselErgebnis
        {
            /// <summary>
            /// Yearly MWh. StufeneingangIstGesamtbedarf tells whether this input equals the whole
            /// demand.
            /// </summary>
            public double StufeneingangMwh;
            public bool StufeneingangIstGesamtbedarf;
            public double GedecktMwh;
            /// <summary>
            /// Heat covered per channel. It starts as an empty array, so length 0 means no split.
            /// </summary>
            public double[] GedecktKanalMwh = Array.Empty<double>();
            /// <summary>
            /// Heat taken from buffers charged by other generators, in MWh.
            /// </summary>
            public double AusPufferAndereMwh;
            public bool MitKaskade;
            /// <summary>
            /// Source heat, which MitKaskade flags as relevant.
            /// </summary>
            public double QuellwaermeMwh;
            public double WaermeproduktionMwh;
            public double SpeicherverlusteMwh;
            public double RestwaermeMwh;
            public double DeckungProzent;
            /// <summary>
            /// StrombedarfMwh and ReststrombedarfMwh are yearly MWh of electricity.
            /// </summary>
            public double StrombedarfMwh;
            public double ReststrombedarfMwh;
            /// <summary>
            /// Counted as whole hours and starts per year, hence int.
            /// </summary>
            public int Laufstunden;
            public int Starts;
            public int Bereitschaftsstunden;
            /// <summary>
            /// Standby loss in kWh, unlike the MWh totals.
            /// </summary>
            public double BereitschaftsverlustKwh;
            /// <summary>
            /// Gates the part-load figures that follow: operating efficiency, extra fuel at part
            /// load, cycling hours and start-up loss.
            /// </summary>
            public bool MitKennlinie;
            public double WirkungsgradBetriebProzent;
            public double TeillastMehrbrennstoffKwh;
            public int Taktstunden;
            public double AnfahrverlustKwh;
            /// <summary>
            /// Gates the condensing figures that follow: mean return temperature, share of hours,
            /// share of heat and extra fuel.
            /// </summary>
            public bool MitBrennwertkennlinie;
            public double RuecklaufMittelC;
            public double BrennwertStundenProzent;
            public double BrennwertWaermeProzent;
            public double BrennwertMehrbrennstoffKwh;
            /// <summary>
            /// Peak powers in kW, not energies.
            /// </summary>
            public double MaxKesselleistungKw;
            public double GasspitzeKw;
            /// <summary>Die Heizgrenze in °C.</summary>
            public double HeizgrenzeC = 15;
            /// <summary>Die Platzhalter, die in den Text des Nutzungsgrads eingesetzt werden.</summary>
            public List<string> NutzungsgradPlatzhalter = new List<string>();
            /// <summary>
            /// Module rows and energy supply items start as empty lists.
            /// </summary>
            public List<KesselModulZeile> Module = new List<KesselModulZeile>();
            public List<EnergiebezugPosten> Energiebezug = new List<EnergiebezugPosten>();
        }

        /// <summary>
        /// One row per boiler module.
        /// </summary>
        public sealed class KesselModulZeile
        {
            public string Name = "";
            /// <summary>
            /// Gas and oil are separate yearly MWh figures.
            /// </summary>
            public double GasMwh;
            public double OelMwh;
            public double JahresnutzungsgradProzent;
            public int Starts;
            public bool MitKennlinie;
            /// <summary>
            /// TeillastVorgabe tells whether this value was entered as a fixed figure or taken from
            /// a curve.
            /// </summary>
            public double TeillastwirkungsgradProzent;
            /// <summary>Ist der Teillastwirkungsgrad eine Vorgabe statt einer Kennlinie?</summary>
            public bool TeillastVorgabe;
            public double WirkungsgradBetriebProzent;
            /// <summary>
            /// Load level as a percentage.
            /// </summary>
            public double LaststufeProzent;
            public bool MitBrennwertkennlinie;
            public double RuecklaufMittelC;
            public double BrennwertStundenProzent;
        }

        // ------------------------------------------------------------------ BHKW

        public sealed class BhkwErgebnis
        {
            /// <summary>
            /// All energies are MWh per year unless named otherwise.
            /// </summary>
            public double StufeneingangMwh;
            public double WaermeproduktionMwh;
            public double WaermeueberschussMwh;
            public double SpeicherladungMwh;
            public double SpeicherdeckungMwh;
            /// <summary>
            /// Heat coverage in percent. StromdeckungProzent gives the electricity side in the same
            /// way.
            /// </summary>
            public double WaermedeckungProzent;
            public double RestwaermeMwh;
            public double StrombedarfMwh;
            public double StromproduktionMwh;
            public double StromdeckungProzent;
            public double ReststrombedarfMwh;
            /// <summary>Der ins Netz eingespeiste BHKW-Strom.</summary>
            public double EinspeisungMwh;
            /// <summary>
            /// Operating hours: the thermal hours and an average.
            /// </summary>
            public double BetriebsstundenThermisch;
            public double BetriebsstundenDurchschnitt;
            /// <summary>
            /// VbhElektrisch holds a value only when this flag is true. The kW figures below use
            /// null for the same purpose.
            /// </summary>
            public bool VbhElektrischBekannt;
            public double VbhElektrisch;
            /// <summary>
            /// Nullable, so an unknown rating is null rather than 0.
            /// </summary>
            public double? LeistungThermischKw;
            public double? LeistungElektrischKw;
            public List<BhkwModulZeile> Module = new List<BhkwModulZeile>();
            public List<EnergiebezugPosten> Energiebezug = new List<EnergiebezugPosten>();
        }

        /// <summary>
        /// One row per CHP module.
        /// </summary>
        public sealed class BhkwModulZeile
        {
            public string Name = "";
            public double WaermeMwh;
            public double StromMwh;
            /// <summary>
            /// MitKennlinie gates TeillastMehrbrennstoffKwh, and MitTakten gates Starts and
            /// AnfahrverlustKwh.
            /// </summary>
            public bool MitKennlinie;
            public double TeillastMehrbrennstoffKwh;
            public bool MitTakten;
            public int Starts;
            public double AnfahrverlustKwh;
        }

        // ------------------------------------------------------------------ Solarthermie

        public sealed class SolarthermieErgebnis
        {
            /// <summary>
            /// Yearly MWh of the solar thermal stage.
            /// </summary>
            public double StufeneingangMwh;
            public double WaermeproduktionMwh;
            /// <summary>
            /// Without a buffer, the buffer figures that follow (charge, discharge, remainder)
            /// carry no meaning.
            /// </summary>
            public bool MitPuffer;
            public double DirektMwh;
            public double PufferladungMwh;
            public double AusPufferMwh;
            public double PufferRestMwh;
            public double AnSenkenMwh;
            public double UeberschussMwh;
            public double RestwaermeMwh;
            /// <summary>
            /// DeckungProzent is only meaningful when this flag is true.
            /// </summary>
            public bool DeckungBekannt;
            public double DeckungProzent;
            /// <summary>
            /// Electricity for pumping, in MWh.
            /// </summary>
            public double PumpenstromMwh;
            /// <summary>Hinweis, wenn der Ertrag keinen Abnehmer hat; leer sonst.</summary>
            public string HinweisOhneAbnehmer = "";
            /// <summary>
            /// Nullable, so a missing area or efficiency stays null.
            /// </summary>
            public double? KollektorflaecheM2;
            public double? NutzungsgradProzent;
            /// <summary>Der Anteil des Ertrags über den Puffer; <c>null</c> ohne Aufteilung.</summary>
            public double? UeberPufferProzent;
            public List<SolarModulZeile> Module = new List<SolarModulZeile>();
        }

        /// <summary>
        /// One row per solar thermal module.
        /// </summary>
        public sealed class SolarModulZeile
        {
            public string Name = "";
            /// <summary>Aus einer Ganglinie statt aus Kollektoren gerechnet.</summary>
            public bool Ganglinie;
            /// <summary>
            /// Area in m² and the number of collectors.
            /// </summary>
            public double FlaecheM2;
            public int Anzahl;
            public double WaermeproduktionMwh;
            public double UeberschussMwh;
        }

        // ------------------------------------------------------------------ Photovoltaik

        public sealed class PhotovoltaikErgebnis
        {
            /// <summary>
            /// Yearly MWh of photovoltaic production and of the part that was used.
            /// </summary>
            public double StromproduktionMwh;
            public double GenutztMwh;
            public double DeckungProzent;
            /// <summary>
            /// Curtailed energy, given both in MWh and as a percentage.
            /// </summary>
            public double AbregelungMwh;
            public double AbregelungProzent;
            /// <summary>
            /// The nullable limits and ratings stay null where they are not set.
            /// </summary>
            public double? EinspeisegrenzeKw;
            public double? ModulleistungKwp;
            public double? WechselrichterAcKw;
            /// <summary>
            /// Peak irradiance in W/m², not an energy.
            /// </summary>
            public double MaxEinstrahlungWm2;
            /// <summary>Die Herkunft einer gemessenen Ganglinie; <c>null</c> bei gerechneten Modulen.</summary>
            public PvGanglinieAusweis Ganglinie;
            /// <summary>
            /// Without initializers, both parts stay null until assigned.
            /// </summary>
            public Simulationsbilder.PvErtragsteile Ertragsteile;
            public Simulationsbilder.PvBedarfsteile Bedarfsteile;
            public List<PvWechselrichterZeile> Wechselrichter = new List<PvWechselrichterZeile>();
            public List<PvModulZeile> Module = new List<PvModulZeile>();
        }

        /// <summary>
        /// One row per inverter.
        /// </summary>
        public sealed class PvWechselrichterZeile
        {
            public string Anlage = "";
            public string Geraet = "";
            /// <summary>
            /// DC to AC ratio, with no unit.
            /// </summary>
            public double DcAc;
            public double ErtragMwh;
            /// <summary>
            /// Clipped energy in kWh, and its share as a percentage.
            /// </summary>
            public double ClippingKwh;
            public double ClippingProzent;
            /// <summary>
            /// Full-load hours on the AC side.
            /// </summary>
            public double VolllaststundenAc;
            public double Jahresnutzungsgrad;
            /// <summary>
            /// Night consumption in kWh.
            /// </summary>
            public double NachtverbrauchKwh;
        }

        /// <summary>
        /// One row per PV module.
        /// </summary>
        public sealed class PvModulZeile
        {
            public string Name = "";
            /// <summary>
            /// Tells whether FlaecheM2 is an estimate rather than an entered area.
            /// </summary>
            public bool FlaecheGeschaetzt;
            public double FlaecheM2;
            public int Anzahl;
            public double StromproduktionMwh;
        }

        // ------------------------------------------------------------------ Kälteanlage

        public sealed class KaelteanlageErgebnis
        {
            /// <summary>
            /// Demand, generation and the uncovered part, in yearly MWh.
            /// </summary>
            public double KaeltebedarfMwh;
            public double KaelteerzeugungMwh;
            public double UngedecktMwh;
            /// <summary>
            /// Nullable, so a coverage that cannot be given stays null.
            /// </summary>
            public double? DeckungsgradProzent;
            /// <summary>
            /// Nominal rating and peak cooling load in kW.
            /// </summary>
            public double NennleistungKw;
            public double KaeltelastMaxKw;
            /// <summary>
            /// Electricity for cooling, split into compressor, auxiliary and cycling electricity.
            /// </summary>
            public double KaeltestromMwh;
            public double VerdichterstromMwh;
            public double HilfsstromMwh;
            public double TaktstromMwh;
            /// <summary>
            /// Nullable yearly EER.
            /// </summary>
            public double? EerJahreswert;
            /// <summary>Werden die Lieferungen an die Senken zugeordnet?</summary>
            public bool MitLieferzuordnung;
            /// <summary>Gibt es Raum- und Prozesskälte zugleich?</summary>
            public bool RaumUndProzess;
            /// <summary>
            /// Every row list starts empty, so a plant without a given part just has no rows.
            /// </summary>
            public List<KaelteanlagePosten> DeckungJeErzeuger = new List<KaelteanlagePosten>();
            public List<KaelteanlageStromPosten> Strombezug = new List<KaelteanlageStromPosten>();
            public List<KaelteanlageErzeugerZeile> Erzeuger = new List<KaelteanlageErzeugerZeile>();
            public List<KaelteanlageLieferZeile> Lieferung = new List<KaelteanlageLieferZeile>();
            public List<KaelteanlageKuehlbetriebZeile> Kuehlbetrieb = new List<KaelteanlageKuehlbetriebZeile>();
            public List<KaelteanlageRueckkuehlZeile> Rueckkuehlung = new List<KaelteanlageRueckkuehlZeile>();
            public List<KaelteanlageSpeicherZeile> Speicher = new List<KaelteanlageSpeicherZeile>();
            public List<KaelteanlageKopplungZeile> Kopplung = new List<KaelteanlageKopplungZeile>();
            public List<KaelteanlageSorptionZeile> Sorption = new List<KaelteanlageSorptionZeile>();
        }

        /// <summary>Ein Posten der Kältedeckung (Stundenwerte in kWh).</summary>
        public sealed class KaelteanlagePosten
        {
            /// <summary>Die Art des Postens (etwa "UNGEDECKT", "KOPPLUNG").</summary>
            public string Schluessel = "";
            /// <summary>Der Name der Reihe im Bild.</summary>
            public string Reihe = "";
            /// <summary>
            /// The display name of the item.
            /// </summary>
            public string Bezeichner = "";
            /// <summary>Die laufende Nummer unter Posten gleicher Art.</summary>
            public int Folge;
            /// <summary>
            /// Holds a yearly MWh total beside the hourly kWh series in Kwh.
            /// </summary>
            public double Mwh;
            public double[] Kwh = Array.Empty<double>();
            /// <summary>
            /// The sources that charged this item, each with its own MWh.
            /// </summary>
            public List<KaelteanlageLadung> GeladenVon = new List<KaelteanlageLadung>();
        }

        /// <summary>Ein Posten des Kältestroms (Stundenwerte in kWh).</summary>
        public sealed class KaelteanlageStromPosten
        {
            public string Schluessel = "";
            public string Bezeichner = "";
            public double[] Kwh = Array.Empty<double>();
        }

        /// <summary>Eine Ladung eines Postens oder Speichers durch eine Quelle.</summary>
        public sealed class KaelteanlageLadung
        {
            /// <summary>
            /// The name of the charging source.
            /// </summary>
            public string Bezeichner = "";
            /// <summary>Die Art der Quelle (etwa "Kopplung").</summary>
            public string Quellart = "";
            /// <summary>
            /// Charged energy in MWh.
            /// </summary>
            public double Mwh;
        }

        /// <summary>
        /// One row per cooling generator.
        /// </summary>
        public sealed class KaelteanlageErzeugerZeile
        {
            public string Bezeichner = "";
            /// <summary>
            /// The two flags tell a chiller from a sorption unit.
            /// </summary>
            public bool Kaeltemaschine;
            public bool Sorption;
            /// <summary>Läuft vor der Kältefolge (etwa eine gekoppelte Maschine).</summary>
            public bool VorDerKaeltefolge;
            public int Vorlauf;
            public double NennleistungKw;
            public double KaelteMwh;
            /// <summary>
            /// Free cooling, kept apart from KaelteMwh.
            /// </summary>
            public double FreiMwh;
            public double StromMwh;
            /// <summary>
            /// Nullable, so a row without cooling stays null.
            /// </summary>
            public double? Eer;
            /// <summary>
            /// The sinks this generator supplies. Starts empty.
            /// </summary>
            public List<string> Versorgt = new List<string>();
            public int Starts;
            public int Taktstunden;
            /// <summary>
            /// Cycling electricity in kWh, unlike the MWh energies of this row.
            /// </summary>
            public double TaktstromKwh;
            /// <summary>
            /// Nullable, so a generator without part-load counting stays null.
            /// </summary>
            public int? Teillaststunden;
        }

        /// <summary>
        /// One delivery from a source to a sink.
        /// </summary>
        public sealed class KaelteanlageLieferZeile
        {
            /// <summary>
            /// The display name of the source. Quellart holds its key.
            /// </summary>
            public string Quelle = "";
            /// <summary>Die Art der Quelle, als Schlüssel (die Tabelle trägt ihn als Datenattribut).</summary>
            public string Quellart = "";
            /// <summary>Der Schlüssel der Senke; ihr Anzeigename steht in <see cref="SenkeName"/>.</summary>
            public string Senke = "";
            public string SenkeName = "";
            /// <summary>
            /// Delivered energy in MWh and the number of hours with delivery.
            /// </summary>
            public double Mwh;
            public int Stunden;
        }

        /// <summary>
        /// One row per decentralized cooling unit.
        /// </summary>
        public sealed class KaelteanlageKuehlbetriebZeile
        {
            public string Bezeichner = "";
            public int Vorlauf;
            public double KaelteMwh;
            public double FreiMwh;
            /// <summary>
            /// Hours with free cooling.
            /// </summary>
            public int FreiStunden;
            public double StromMwh;
            /// <summary>
            /// Grid supply in MWh.
            /// </summary>
            public double NetzbezugMwh;
            /// <summary>
            /// Nullable EER.
            /// </summary>
            public double? Eer;
            /// <summary>Der Energieträger des Kühlstroms.</summary>
            public int Kuehltraeger;
            /// <summary>
            /// Tells whether this unit has its own meter.
            /// </summary>
            public bool EigenerZaehler;
            public int Starts;
            public int Taktstunden;
        }

        /// <summary>
        /// One row per recooler.
        /// </summary>
        public sealed class KaelteanlageRueckkuehlZeile
        {
            public string Bezeichner = "";
            /// <summary>
            /// Fan electricity in MWh.
            /// </summary>
            public double VentilatorstromMwh;
            public int Stunden;
            /// <summary>
            /// Nullable, so a recooler with no running hours can leave the mean temperature empty.
            /// </summary>
            public double? TemperaturMittelC;
            /// <summary>
            /// Water use in m³.
            /// </summary>
            public double WasserM3;
            public int StundenNass;
            /// <summary>
            /// Hours in wet operation and hours of overload.
            /// </summary>
            public int StundenUeberlast;
            public double TeilFreiMwh;
            /// <summary>
            /// Partial free cooling, in MWh and hours. GanzFrei is the case with no compressor in
            /// the same hour.
            /// </summary>
            public int TeilFreiStunden;
            /// <summary>Die ganz freie Kühlung (ohne Verdichter in derselben Stunde) und ihre Stunden.</summary>
            public double GanzFreiMwh;
            public int GanzFreiStunden;
        }

        /// <summary>
        /// One row per cold store.
        /// </summary>
        public sealed class KaelteanlageSpeicherZeile
        {
            public string Bezeichner = "";
            /// <summary>
            /// Capacity in kWh, while charge, discharge and losses are MWh.
            /// </summary>
            public double KapazitaetKwh;
            public double LadungMwh;
            public double EntladungMwh;
            public double VerlusteMwh;
            public double Vollzyklen;
            /// <summary>
            /// Cooling overflow in MWh.
            /// </summary>
            public double KaelteueberlaufMwh;
            /// <summary>
            /// The nullable store figures stay null where they do not apply.
            /// </summary>
            public double? LadungKopplungMwh;
            public int? LadewunschStunden;
            /// <summary>
            /// The sources that charged this store. Starts empty.
            /// </summary>
            public List<KaelteanlageLadung> Lader = new List<KaelteanlageLadung>();
            /// <summary>Der Füllstand je Stunde in kWh.</summary>
            public double[] FuellstandKwh = Array.Empty<double>();
        }

        /// <summary>
        /// One row per coupled generator.
        /// </summary>
        public sealed class KaelteanlageKopplungZeile
        {
            public string Bezeichner = "";
            /// <summary>Ist der gekoppelte Erzeuger eine Wärmepumpe (sonst eine Kältemaschine)?</summary>
            public bool Waermepumpe;
            /// <summary>
            /// The cooling and heating targets and their stores, as display names.
            /// </summary>
            public string Kaelteziel = "";
            public string Waermeziel = "";
            public string Zielpuffer = "";
            public string Zielkaeltespeicher = "";
            public double KaelteMwh;
            public double WaermeMwh;
            public double StromMwh;
            /// <summary>
            /// Surplus heat and cold in MWh.
            /// </summary>
            public double UeberschussWaermeMwh;
            public double UeberschussKaelteMwh;
            /// <summary>
            /// Nullable, so stores that are not present stay null.
            /// </summary>
            public double? SpeicherWaermeMwh;
            public double? SpeicherKaelteMwh;
            /// <summary>
            /// Nullable, so a row without output stays null.
            /// </summary>
            public double? Gesamtleistungszahl;
            /// <summary>
            /// Hours with coupled operation.
            /// </summary>
            public int Kopplungsstunden;
        }

        /// <summary>
        /// One row per sorption chiller.
        /// </summary>
        public sealed class KaelteanlageSorptionZeile
        {
            public string Bezeichner = "";
            /// <summary>
            /// Tells whether the unit is coupled.
            /// </summary>
            public bool Gekoppelt;
            public double KaelteMwh;
            /// <summary>
            /// Drive heat: actual, planned, missing and lost, all in MWh.
            /// </summary>
            public double AntriebMwh;
            public double AntriebPlanMwh;
            public double AntriebFehlMwh;
            public double AntriebVerlustMwh;
            /// <summary>
            /// The heat sources of the drive. Starts empty.
            /// </summary>
            public List<KaelteanlageSorptionQuelle> Quellen = new List<KaelteanlageSorptionQuelle>();
            public double HilfsstromMwh;
            public double RueckkuehlungMwh;
            /// <summary>
            /// Nullable, so a unit without drive heat stays null.
            /// </summary>
            public double? Waermeverhaeltnis;
            public int Stunden;
            public int Starts;
            /// <summary>
            /// Hours limited by drive, cooling water or chilled water.
            /// </summary>
            public int GrenzstundenAntrieb;
            public int GrenzstundenKuehlwasser;
            public int GrenzstundenKaltwasser;
        }

        /// <summary>
        /// One drive heat source of a sorption chiller.
        /// </summary>
        public sealed class KaelteanlageSorptionQuelle
        {
            public string Bezeichner = "";
            public double Mwh;
            /// <summary>
            /// Nullable mean flow temperature in °C.
            /// </summary>
            public double? VorlaufMittelC;
        }

        /// <summary>Ein Posten der Herkunft des Kältebedarfs (Stundenwerte in kWh).</summary>
        public sealed class KaelteherkunftPosten
        {
            /// <summary>
            /// Holds a yearly MWh total and a matching hourly kWh series, which starts as an empty
            /// array.
            /// </summary>
            public string Schluessel = "";
            public double Mwh;
            public double[] Kwh = Array.Empty<double>();
            /// <summary>Ein „davon“-Posten zählt nicht zur Summe.</summary>
            public bool Davon;
        }
    }
}
