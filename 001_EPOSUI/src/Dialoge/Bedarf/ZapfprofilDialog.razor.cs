/*
 * Holds the constants and per-instance state of a Blazor dialog component that also implements
 * IDisposable; nothing here runs logic, it only declares what the rest of the partial class
 * shares. Integer codes cover the calculation path, yes/no, annual series, reference type, day
 * grid, time structure and storage mode, while string keys name tabs, help groups, methods,
 * questions and anchors. Nullable fields keep preview, comparison, calibration, suggestion and
 * design data, and several CancellationTokenSource fields plus a JS module reference belong to the
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.AspNetCore.Components;
using EPOS.UI.Bausteine;
#nullable enable
namespace EPOS.UI.Dialoge.Bedarf
{
	public partial class ZapfprofilDialog	: ComponentBase, IDisposable
	{
		/// <summary>
		/// The five tab keys are strings, whereas _ansicht below encodes the view as an integer
		/// from 0 to 3, so the two encodings are separate.
		/// </summary>
		private const string REITER_TAG = "tagesgang";
		private const string REITER_WOCHE = "wochenprofil";
		private const string REITER_JAHR = "jahresgang";
		private const string REITER_DAUER = "dauerlinie";
		private const string REITER_KENNZAHLEN = "kennzahlen";
		/// <summary>
		/// Together with NEIN and JA these codes map the two-way choices onto 0 and 1.
		/// </summary>
		private const int RECHENWEG_DETERMINISTISCH = 0;
		private const int RECHENWEG_STOCHASTISCH = 1;
		private const int NEIN = 0;
		private const int JA = 1;
		private const int KALENDER_NUTZUNGSART = 0;
		/// <summary>
		/// Every help key is the form prefix "Form_Zapfprofil." followed by a group name.
		/// </summary>
		private const string HILFE_BELEGUNG = "Form_Zapfprofil.grp_Belegung";
		private const string HILFE_SCHAETZHILFEN = "Form_Zapfprofil.grp_Schaetzhilfen";
		private const string HILFE_FACHWERTE = "Form_Zapfprofil.grp_Fachwerte";
		private const string HILFE_KALENDER = "Form_Zapfprofil.grp_Kalender";
		private const string HILFE_TYPTAGE = "Form_Zapfprofil.grp_Typtage";
		private const string HILFE_VERGLEICH = "Form_Zapfprofil.grp_Vergleich";
		private const string HILFE_WARNLISTE = "Form_Zapfprofil.grp_Warnliste";
		/// <summary>
		/// The public start anchor "Kalender" and the internal element anchor "zapfprofil-kalender"
		/// are distinct strings.
		/// </summary>
		public const string START_ANKER_KALENDER = "Kalender";
		internal const string ANKER_KALENDER = "zapfprofil-kalender";

		/// <summary>
		/// Like the other flags ending in Noetig, this bool starts false.
		/// </summary>
		private bool _ankerSprungNoetig;
		private ElementReference _wurzel;
		private ElementReference _zonenfelder;
		private bool _fokusNutzungsart;
		private SpeichernLeiste? _leiste;
		private ZapfprofilVorschauDaten? _vorschau;
		private bool _vorschauAktuell;
		private ZapfprofilStufe _stufe;
		private int _ansicht; // 0 Tag · 1 Woche · 2 Jahr · 3 Dauer
		private string? _okKennung;
		/// <summary>
		/// Each CancellationTokenSource field is null until one is assigned.
		/// </summary>
		private CancellationTokenSource? _entprellung;
		private IReadOnlyDictionary<string, object?>? _auslegungGaben;
		private bool _auslegungStochastisch;
		private IReadOnlyDictionary<string, object?>? _tagesgangGaben;
		private IReadOnlyDictionary<string, object?>? _kategorienGaben;
		private IReadOnlyDictionary<string, object?>? _typtagGaben;
		private IReadOnlyDictionary<string, object?>? _messreihenGaben;
		/// <summary>
		/// The dash string is a single en dash character.
		/// </summary>
		private const string STRICH = "–";
		private ZapfprofilMessvergleichDaten? _vergleich;
		private bool _vergleichUeberholt;
		private CancellationTokenSource? _vergleichLauf;
		private ZapfprofilMesskalibrierungDaten? _kalibrierung;
		private CancellationTokenSource? _kalibrierLauf;
		private ZapfprofilVorschlagDaten? _vorschlag;
		private ZapfprofilZoneDaten? _vorschlagZone;
		private bool _frageOffen;
		private ZapfprofilZoneDaten? _frageZone;
		private ZapfprofilZoneDaten? _editorZone;
		private ZapfprofilKatalogstandDaten? _katalogstand;
		private ZapfprofilSchaetzhilfeDaten? _ladehilfe;
		private ZapfprofilVorschauDaten? _stochastik;
		private CancellationTokenSource? _jahresreihe;
		private const string METHODE_BEDARF = "bedarf";
		private const string METHODE_KALENDER = "kalender";
		private const string METHODE_MESSWERT = "messwert";
		private const string METHODE_JAHRESREIHE = "jahresreihe";
		private const string METHODE_ZIRKULATION = "zirkulation";
		private const string METHODE_AUSLEGUNG = "auslegung";
		private ZapfprofilAuslegungKurzDaten? _auslegungKurz;
		/// <summary>
		/// The annual series codes run 0, 1, 2.
		/// </summary>
		private const int JAHRESREIHE_NORM = 0;
		private const int JAHRESREIHE_STOCHASTISCH = 1;
		private const int JAHRESREIHE_TYPTAGE = 2;
		private int _uebernahmen;
		private bool _katalogOffen;
		private bool _wurzelFokusNoetig;
		private const int BEZUGSART_PERSONEN = 1;
		private const int BEZUGSART_WOHNEINHEITEN = 2;
		/// <summary>
		/// The grid day codes are not sequential: Sunday/holiday is 5 while holidays-off (Ferien)
		/// is 4, so no code may be derived from another by counting.
		/// </summary>
		private const int RASTER_WERKTAG = 0;
		private const int RASTER_SAMSTAG = 1;
		private const int RASTER_SONNFEIERTAG = 5;
		private const int RASTER_FERIEN = 4;
		/// <summary>
		/// A nullable tuple pairing an optional zone with an array of norm days; the whole value is
		/// null while nothing is stored.
		/// </summary>
		private (ZapfprofilZoneDaten? Zone, int[] Normtage)? _jahresraster;
		private const int ZEITSTRUKTUR_PROFIL = 1;
		private const int ZEITSTRUKTUR_GLEICH = 2;
		private bool _ladehilfeAktuell;
		private bool _weitereOffen;
		private int _weitereAktiv;
		private bool _weitereFokusNoetig;
		private ElementReference _weitereKnopf;
		private ElementReference _weitereHuelle;
		private Microsoft.JSInterop.IJSObjectReference? _menueModul;
		/// <summary>
		/// The path follows the _content/EPOS.UI static asset convention for a Razor class library.
		/// </summary>
		public const string MENUE_MODUL = "./_content/EPOS.UI/epos-menue.js";
		// Ablage: zu, Katalog oder hier im Projekt.
		private const int ABLAGE_ZU = 0;
		/// <summary>
		/// Because _ablage is an int, it starts at 0, which equals ABLAGE_ZU.
		/// </summary>
		private const int ABLAGE_KATALOG = 1;
		private const int ABLAGE_PROJEKT = 2;
		private int _ablage;
		private ZapfprofilProfilsatzVorschauDaten? _psVorschau;
		/// <summary>
		/// Both identifier strings start non-null rather than null.
		/// </summary>
		private string _psFehlerKennung = "";
		private string _ablageKennung = "";
		private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
		private ZapfprofilKiSicht? _kiSicht;
		/// <summary>
		/// The dictionary is created at construction, so it is not null when the instance starts.
		/// </summary>
		private Dictionary<string, KiAngabe> _kiAngaben = new Dictionary<string, KiAngabe>();
		private ZapfprofilAuslegungDaten? _lastspitzen;
		private bool _lastspitzenLaeuft;
		private int _band;
		/// <summary>
		/// The question keys are plain lowercase strings.
		/// </summary>
		private const string FRAGE_KALIBRIEREN = "kalibrieren";
		private const string FRAGE_VORSCHLAG = "vorschlag";
	}
}
