/*
 * Holds the state of a Blazor page component. Public constants name two view modes and one sheet,
 * private constants name four locations and six key prefixes, and the fields hold the open
 * editors, dialogs and configuration data, each nullable and starting as null until it is
 * assigned.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Dialoge.Waermepumpe;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Seiten.Simulation;

public partial class SimulationKonfigSeite : ComponentBase, IDisposable
{
    public const string ANSICHT_LISTE = "LISTE";
    public const string ANSICHT_SCHEMA = "SCHEMA";
    private SchemaBild? _schema;
    /// <summary>
    /// Starts as true, so the available items are shown from the first render.
    /// </summary>
    private bool _verfuegbareZeigen = true;

    /// <summary>
    /// Starts at -1, while the other integer fields start at the default 0.
    /// </summary>
    private int _offenerSpeicher = -1;
    private int _offeneStromgruppe;
    private bool _ungespeichert;
    private int _netzkanalSchluessel;
    /// <summary>
    /// The two settings have different values, so either one can be stored in an integer key field
    /// and compared against these constants.
    /// </summary>
    private const int NV_EIN_WERT = 0;
    private const int NV_JE_KANAL = 1;
    private bool _nvJeKanalGewaehlt;
    private bool _nvLeerenFrage;
    private int _nvAnsatzSchluessel;
    private IReadOnlyDictionary<string, object>? _gebaeudeGaben;
    public const string BLATT_ANLAGE_KUEHLUNG = "ANLAGE_KUEHLUNG";
    private KaeltemaschineKonfigurationGaben? _kmGaben;
    private KaeltemaschineAnlageDaten? _kmArbeit;
    private WaermepumpeAnlageDaten? _wpKuehlArbeit;
    private WaermepumpeKuehlGaben? _wpKuehlGaben;
    private int _wpKuehlAnlage;
    private int _kuehlbetriebSchluessel;
    private int _einspeisegrenzeSchluessel;
    private BrauchwasserBlattGaben? _bwGaben;
    private bool _bwBlattOffen;
    private IReadOnlyDictionary<string, object>? _bwVerwaltung;
    private WarnStufe _bwMeldungStufe;
    private const string ORT_BRAUCHWASSER = "brauchwasser";
    private const string ORT_KOMPONENTEN = "komponenten";
    private const string ORT_GEBAEUDE = "gebaeude";
    private const string ORT_NETZE = "netze";
    /// <summary>
    /// Starts as null; the four location constants above are the string values it is meant to hold.
    /// </summary>
    private string? _speichernOrt;
    /// <summary>
    /// No prefix is the start of another, so a key begins with at most one of them; for example
    /// "KQUELLE_1" does not begin with "QUELLE_".
    /// </summary>
    private const string PRAEFIX_QUELLE = "QUELLE_";
    private const string PRAEFIX_ERZEUGER = "ERZEUGER_";
    private const string PRAEFIX_SPEICHER = "SPEICHER_";
    private const string PRAEFIX_KAELTE_SPEICHER = "KSPEICHER_";
    private const string PRAEFIX_KAELTE_ERZEUGER = "KERZEUGER_";
    private const string PRAEFIX_KAELTE_QUELLE = "KQUELLE_";
    private Editor? _ebene1;
    private Editor? _ebene2;
    private IReadOnlyDictionary<string, object>? _gaben1;
    private IReadOnlyDictionary<string, object>? _gaben2;
    private ErzeugerZeile? _zeile;
    private double? _wertVorgabe;
    private Komponentenart _konfigArt;
    private ParameterDaten? _konfigWerte;
    private WaermepumpeAnlageDaten? _konfigAnlage;
    private WaermepumpeKuehlGaben? _konfigKuehlung;
    private KopplungGaben? _konfigKopplung;
    private PufferverwaltungEinstieg? _pufferEinstieg;
    private PufferspeicherDialog? _pufferDialog;
}
