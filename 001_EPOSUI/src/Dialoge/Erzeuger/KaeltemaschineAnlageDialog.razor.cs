/*
 * Holds the private state of a Razor dialog component that also implements IDisposable: catalogue
 * selection, the heat-pump overlay, carrier and editor parameter sets, a deletion prompt and three
 * value records that start from Leer.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Dialoge.Waermepumpe;
using WindowsFormsApplication1;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class KaeltemaschineAnlageDialog : ComponentBase, IDisposable
{
    private ElementReference _wurzel;

    /// <summary>
    /// Nullable, so the absence of a value stays distinct from every number, zero included.
    /// </summary>
    private int? _typFehlend;
    private bool _typStatusFehler;
    private Katalogfilterzeile? _katalogZeile;
    private KaeltemaschineGeraetwerte? _katalogWerte;
    private Katalogfilterprofil? _profil;
    private Katalogliste? _katalogliste;
    private Katalogschloss? _katalogschloss;
    private Zweispaltenauswahl? _zweispalten;

    private bool _satzGross;
    private string? _satzUeberlagerungFehler;

    /// <summary>
    /// Created with new() at construction, so this field is not null before any later assignment.
    /// </summary>
    private KaeltemaschineAnlageDaten _anlagenmerker = new();

    /// <summary>
    /// Null means no pair is present; when set, both values arrive together as one tuple.
    /// </summary>
    private (double Leistung, double SpezKosten)? _kosten;

    /// <summary>
    /// Die Gaben der geöffneten Wärmepumpen-Überlagerung; <c>null</c>, solange keine geöffnet ist
    /// (die Überlagerung ist offen, sobald sie gesetzt sind). Rückkühlung, Kopplung und Sorption
    /// beginnen mit ihren Leer-Werten, damit die Darstellung sie vor dem Laden lesen kann.
    /// </summary>
    private WaermepumpeAnlagegaben? _wpGaben;

    private Katalogfilterzeile? _wpBlattZeile;
    private int _wpBlattStammId;
    private WaermepumpeKatalogsatzBlatt? _wpBlatt;
    private bool _fokusNachBlatt;
    private WaermepumpeAnlageFelder _wpFelder = new();
    private string? _wpFehler;

    /// <summary>
    /// Read-only, string-keyed parameter set that remains null until assigned.
    /// </summary>
    private IReadOnlyDictionary<string, object?>? _traegerGaben;
    private int _traegerkarteTraeger;

    private IReadOnlyDictionary<string, object?>? _editorGaben;
    private int _editorVorwahl;
    private bool _editorNeu;
    private bool _editorNurSatz;

    private bool _loeschfrage;

    private string? _letzteProjektwahl;
    private string? _letzteKatalogwahl;

    private RueckkuehlungGaben _rueckkuehlung = RueckkuehlungGaben.Leer;
    private KopplungGaben _kopplung = KopplungGaben.Leer;
    private SorptionAnlageGaben _sorption = SorptionAnlageGaben.Leer;

    private IReadOnlyDictionary<string, object?>? _rkwGaben;
    private bool _rkwNeu;
    private bool _rkwSatzWiederOeffnen;
    private int? _jahrBeimOeffnen;

    /// <summary>
    /// The default! initializer only silences the nullable warning, so the field is still null
    /// until assigned.
    /// </summary>
    private KiMaskenanmeldung _kiMaske = default!;

    private KaeltemaschineAnlageKiSicht _kiSicht = default!;
}
