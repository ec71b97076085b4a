/*
 * Plain data holders and a service bundle for a simulation result page. SimulationErgebnisDaten
 * gathers per-tab results, storage figures, autarky values and heat and electricity load-curve
 * series. Bildauftrag describes one chart request and turns it into a string key.
 * SimulationErgebnisDienste bundles delegates for loading, running, saving, colouring, comparing
 * and CSV export. Apart from a few derived properties and that key, the types only carry fields.
 * Lists start as empty arrays and most strings as empty strings, but the per-plant result objects
 * start as null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EPOS.UI.Dienste;
using SpeicherEngine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation
{
    public sealed class SimulationErgebnisDaten
    {
        public int IdProjekt;
        public bool Gesperrt;
        /// <summary>
        /// ErgebnisGueltig below reads and writes this same field, so there is no second validity
        /// flag that could disagree with it.
        /// </summary>
        public ErgebnisZustand Zustand;
        /// <summary>
        /// Only a view of Zustand. Setting true gives Gueltig, and setting false always gives
        /// NichtGerechnet, even when Zustand held some other state before. Reading, then writing
        /// the read value back, can therefore change Zustand.
        /// </summary>
        public bool ErgebnisGueltig
        {
            get { return Zustand == ErgebnisZustand.Gueltig; }
            set { Zustand = value ? ErgebnisZustand.Gueltig : ErgebnisZustand.NichtGerechnet; }
        }
        public string Sperrgrund = "";
        public string Zustandsgrund = "";
        public ParameterDaten Parameter = new ParameterDaten();
        public BedarfDaten Bedarf = new BedarfDaten();
        // --- einzelne Reiter ---
        public bool ReiterWaermepumpe, ReiterHeizkessel, ReiterBhkw, ReiterSolarthermie;
        public bool ReiterPhotovoltaik, ReiterStromspeicher, ReiterKaelteanlage;
        public SpeicherErgebnisDaten Speicher = new SpeicherErgebnisDaten();
        public AutarkieDaten Autarkie = new AutarkieDaten();
        public WaermegangDaten Waermegang = new WaermegangDaten();
        public StromgangDaten Stromgang = new StromgangDaten();
        /// <summary>
        /// From here on, the result objects that have no initializer stay null until they are
        /// assigned, so readers must check them before use; the list fields next to them never
        /// start null.
        /// </summary>
        public SimulationErgebnisCtrl.UebersichtKennzahlen Kennzahlen;
        public UebersichtDaten Uebersicht;
        public SimulationErgebnisCtrl.WaermepumpeErgebnis Waermepumpe;
        public SimulationErgebnisCtrl.HeizkesselErgebnis Heizkessel;
        /// <summary>
        /// An empty list here and KesselBrennstoffDefiniert are separate values, so the flag must
        /// be read on its own rather than inferred from the list's length.
        /// </summary>
        public IReadOnlyList<Brennstoffzeile> KesselBrennstoffe = Array.Empty<Brennstoffzeile>();
        public bool KesselBrennstoffDefiniert;
        public SimulationErgebnisCtrl.BhkwErgebnis Bhkw;
        public IReadOnlyList<Brennstoffzeile> BhkwBrennstoffe = Array.Empty<Brennstoffzeile>();
        public bool BhkwBrennstoffDefiniert;
        public SimulationErgebnisCtrl.SolarthermieErgebnis Solarthermie;
        public SimulationErgebnisCtrl.PhotovoltaikErgebnis Photovoltaik;
        public SimulationErgebnisCtrl.KaelteanlageErgebnis Kaelteanlage;
        public LadeAnsicht Laden;

        public bool ErdreichWarnung;
        public IReadOnlyList<string> ErdreichHinweise = Array.Empty<string>();

        /// <summary>
        /// Each entry pairs a key with the text shown for it.
        /// </summary>
        public IReadOnlyList<(string Schluessel, string Bezeichnung)> Speicherwahl = Array.Empty<(string, string)>();
        public string SpeichertemperaturFeld = "";
        public bool Speichertemperaturen;

        public bool Quelltemperaturen;
        public string BivalenzGrund = "";
        public Vorlagenfeldposition Vorlagenfeldposition;
        public string Laufmeldungen = "";
        public int LaufmeldungenAnzahl;

        public IReadOnlyList<string> KaeltegangBezugsposten = Array.Empty<string>();
        public IReadOnlyList<string> KaeltegangDeckungsposten = Array.Empty<string>();
        public IReadOnlyList<string> KaeltegangDeckungsnamen = Array.Empty<string>();
    }

    /// <summary>
    /// Figures that can be absent are nullable, so null marks a missing value. LadungMwh,
    /// EntladungMwh, VerlusteMwh and Vollzyklen are plain doubles and read as 0 when unset.
    /// </summary>
    public sealed class SpeicherErgebnisDaten
    {
        public string Kopf = "";
        public IReadOnlyList<(string StatKey, string Wert)> Kacheln = Array.Empty<(string, string)>();
        public IReadOnlyList<string> KachelFelder = Array.Empty<string>();
        public IReadOnlyList<SpeicherKennzahlenBlock.Zeile> Kennzahlen = Array.Empty<SpeicherKennzahlenBlock.Zeile>();
        public string Ampel = "";
        public string Erzeugungshinweis = "";
        public bool MitStandby;
        public bool FlotteImProjektAktiv;
        public FlottenStudieKonfiguration AktiveFlotte;
        public double? PeakZielKw;
        public FlottenPeakZielHerkunft? PeakZielHerkunft;
        public bool FlottenAenderungOhneNeuenLauf;
        public SpeicherFlottenErgebnis Flottenergebnis;
        public bool LaufVorhanden;
        public bool MitVergleich;
        public bool AmpelWarnung;
        public bool MehrereVarianten;
        public bool MitBilanz;
        public double? KapazitaetKwh;
        public double LadungMwh, EntladungMwh, VerlusteMwh;
        public double Vollzyklen;
        public double? AutarkiegewinnProzent, NetzbezugsminderungMwh;
        public double? EntladungBedarfsanteilProzent;
        public double? DeckungMitSpeicherProzent, DeckungOhneSpeicherProzent;
    }

    public sealed class VergleichDaten
    {
        public bool StatusWarnung;
        public string Status = "";
        public IReadOnlyList<Vergleichszeile> Zeilen = Array.Empty<Vergleichszeile>();
        /// <summary>
        /// The starting value -1 lies outside every index of Zeilen, so until it is set no row is
        /// marked as best.
        /// </summary>
        public int BesteZeile = -1;
        public bool HinweisKeineAktive;
        public string Protokoll = "";
    }

    /// <summary>
    /// Apart from IdEnergieanlage and the two flags, every value is held as ready-made display
    /// text, so no number formatting happens in this class.
    /// </summary>
    public sealed class Vergleichszeile
    {
        public int IdEnergieanlage;
        public bool Aktiv;
        public bool Gerechnet;
        public string Bezeichnung = "", Betriebsart = "", Berechnungsart = "";
        public string Kapazitaet = "", Leistung = "";
        public string Investition = "", Ertrag = "", DeltaJ = "";
        public string Amortisation = "", Kapitalwert = "";
        public string Vollzyklen = "", Hinweis = "";
    }

    /// <summary>
    /// Being a record, two series with equal key, text and flag compare as equal.
    /// </summary>
    public sealed record Ganglinienreihe(string Schluessel, string Text, bool Vorhanden);

    /// <summary>
    /// Reihen defaults to null rather than an empty list; Schluessel treats both cases the same
    /// way.
    /// </summary>
    public sealed record Bildauftrag(string Bild, bool Sortiert = false, int Kanal = -1,
        IReadOnlyList<string> Reihen = null, double Zahl = 0, bool Jahr = false, string Groesse = "")
    {
        public const string GROESSE_DECKUNG = "DECKUNG";
        public const string GROESSE_BEZUG = "BEZUG";
        public const string GROESSE_STROM = "STROM";
        public const string GROESSE_VERBRAUCHER = "VERBRAUCHER";

        /// <summary>
        /// Record equality compares Reihen by reference, so this key is what makes two requests
        /// with the same series contents match. Example: new Bildauftrag("X") gives "X|0|-1|0|".
        /// With Sortiert true, Kanal 2, Reihen {"a","b"}, Jahr true and Groesse "STROM" it gives
        /// "X|1|2|0|a,b|J|G=STROM". The Jahr and Groesse parts are appended only when set.
        /// </summary>
        public string Schluessel =>
            Bild + "|" + (Sortiert ? "1" : "0") + "|" + Kanal.ToString() + "|" + Zahl.ToString("R") + "|"
            + (Reihen == null ? "" : string.Join(",", Reihen))
            + (Jahr ? "|J" : "")
            + (string.IsNullOrEmpty(Groesse) ? "" : "|G=" + Groesse);

        /// <summary>
        /// Kanal is fixed at -1 and Zahl at 0. A null Groesse becomes "", so the key then has no G=
        /// part.
        /// </summary>
        public static Bildauftrag Aus(string bild, Bildwahl w) =>
            new Bildauftrag(bild, w.Sortiert, -1, w.Reihen, 0, w.Jahr, w.Groesse ?? "");
    }

    public sealed class WaermegangDaten
    {
        public bool MitUeberschuss;
        public IReadOnlyList<Ganglinienreihe> Erzeuger = Array.Empty<Ganglinienreihe>();
        public IReadOnlyList<Ganglinienreihe> Speicher = Array.Empty<Ganglinienreihe>();
        public IReadOnlyList<(int StatusKey, string Anzeige)> Bedarfsarten = Array.Empty<(int, string)>();
        public string Bezugsname = "";
        public IReadOnlyList<string> Bezugsposten = Array.Empty<string>();
    }

    public sealed class StromgangDaten
    {
        public IReadOnlyList<Ganglinienreihe> Reihen = Array.Empty<Ganglinienreihe>();
        public IReadOnlyList<string> Bezugsposten = Array.Empty<string>();
        public IReadOnlyList<string> Verbraucher = Array.Empty<string>();
    }

    public sealed class AutarkieDaten
    {
        /// <summary>
        /// The three flags start true, so an object left unfilled reports PV and solar thermal as
        /// present.
        /// </summary>
        public bool HatPv = true, HatSolarthermie = true, DeckungStBekannt = true;
        public double AutarkiePvProzent, DeckungStProzent, NutzungsgradStProzent;
        public double Co2ErsparnisKg, SpeichernutzenKwh, SpeicherKwh, SpeichernutzenWaermeKwh;
        public string AutarkieFeld = "", SolardeckungFeld = "";
        public double StrombedarfKwh, PvErzeugungKwh, EigenDirektKwh;
        public double NetzbezugKwh, EinspeisungKwh;
        public double WaermebedarfKwh, SolarDirektKwh;
        public double DeckungsLueckeKwh;
        public double EigenverbrauchsquoteProzent;
        public Co2ErsparnisZeile Co2Strom;
        public Co2ErsparnisZeile Co2Waerme;
        public string MonateFeld = "", MonatswerteFeld = "";
        public string WaermeDeckungMonate = "";
        public IReadOnlyList<double?> DeckungMonatProzent = Array.Empty<double?>();
        public IReadOnlyList<Ganglinienreihe> StromLastgangReihen = Array.Empty<Ganglinienreihe>();
        public IReadOnlyList<Ganglinienreihe> WaermeLastgangReihen = Array.Empty<Ganglinienreihe>();

        /// <summary>
        /// Zero or negative capacity both count as having no battery.
        /// </summary>
        public bool OhneStromspeicher => SpeicherKwh <= 0;
        /// <summary>
        /// True when PV is present, or when solar thermal is absent. With neither present (HatPv
        /// false, HatSolarthermie false) electricity months still show, and heat months do not.
        /// </summary>
        public bool ZeigtStromMonate => HatPv || !HatSolarthermie;
        public bool ZeigtWaermeMonate => HatSolarthermie;
        public bool ZeigtSpeichernutzenStrom => ZeigtStromMonate;
        public bool ZeigtSpeichernutzenWaerme => ZeigtWaermeMonate;
        /// <summary>
        /// These aliases expose the two storage-benefit fields under the names the sums below use.
        /// </summary>
        public double EigenSpeicherKwh => SpeichernutzenKwh;
        /// <summary>
        /// Example: EigenDirektKwh 1200 and SpeichernutzenKwh 300 give 1500. SolarGesamtKwh sums
        /// SolarDirektKwh and SpeichernutzenWaermeKwh in the same way.
        /// </summary>
        public double EigenverbrauchKwh => EigenDirektKwh + EigenSpeicherKwh;
        public double SolarSpeicherKwh => SpeichernutzenWaermeKwh;
        public double SolarGesamtKwh => SolarDirektKwh + SolarSpeicherKwh;
        /// <summary>
        /// Either CO2 row alone is enough to show the derivation.
        /// </summary>
        public bool ZeigtCo2Herleitung => Co2Strom != null || Co2Waerme != null;
    }

    /// <summary>
    /// Kg is a stored field and is not computed here from MengeKwh and FaktorGKwh, so whoever fills
    /// the row sets all three values.
    /// </summary>
    public sealed class Co2ErsparnisZeile
    {
        public double MengeKwh;
        public double FaktorGKwh;
        public double Kg;
        public string Herkunft = "";
        public string Rueckfall = "";
    }

    /// <summary>
    /// Every member is a delegate field with no default, so it stays null until assigned, and
    /// calling an unassigned one throws a NullReferenceException. Laufen and VergleichRechnen take
    /// a callback of a nullable number and a string as their argument and hand their result back
    /// through a Task.
    /// </summary>
    public sealed class SimulationErgebnisDienste
    {
        public Func<int, SimulationErgebnisDaten> Laden;
        public Func<Action<double?, string>, Task<Rueckmeldung>> Laufen;
        public Action Abbrechen;
        public Func<Rueckmeldung> Speichern;
        public Func<Bildauftrag, Zeichenmodell> Modell;
        public Func<Farbrolle, Farbe, Task> FarbeSetzen;
        public Func<Farbrolle, Task> FarbeZuruecksetzen;
        /// <summary>
        /// Takes two strings and reports its outcome as a Rueckmeldung, as Speichern and
        /// VarianteAktivSetzen also do.
        /// </summary>
        public Func<string, string, Rueckmeldung> SpeicherfeldSchreiben;
        public Func<string, SpeicherPreisreihenDaten> SpeicherPreisreihen;
        public Func<Action<double?, string>, Task<VergleichDaten>> VergleichRechnen;
        public Func<int, Rueckmeldung> VarianteAktivSetzen;
        /// <summary>
        /// Returns a read-only map from string keys to untyped values, so callers must cast each
        /// entry themselves.
        /// </summary>
        public Func<bool, IReadOnlyDictionary<string, object>> BedarfGaben;
        public Func<IReadOnlyDictionary<string, object>> WaermepumpenGaben;
        public Action<bool> WaermepumpenFertig;
        public Func<Task<Rueckmeldung>> VergleichCsv;
        public Func<string, Task<Rueckmeldung>> OptimierungCsv;
        public Action KonfigurationOeffnen;           // den Konfigurations-Reiter zeigen
        public Action CsvBedarf, CsvKaelte;
        public Func<Zeichenmodell, string, Task> CsvGanglinie;
        public Action CsvWaermepumpe, CsvHeizkessel, CsvSpeicher;
        /// <summary>
        /// Takes an int with two string lists; the parameters match WaermegangDaten.Bezugsposten
        /// and Kaeltegang-style item lists in type only.
        /// </summary>
        public Action<int, IReadOnlyList<string>, IReadOnlyList<string>> CsvWaermegang;
        public Action<IReadOnlyList<string>> CsvStromgang;
        /// <summary>
        /// Takes a double and returns a fresh AutarkieDaten, so the derived display properties
        /// above follow whatever values it fills in.
        /// </summary>
        public Func<double, AutarkieDaten> AutarkieRechnen;
    }
}
