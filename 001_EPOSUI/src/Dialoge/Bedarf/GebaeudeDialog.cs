/*
 * Declares the instance state of a Blazor component that also implements IDisposable: nullable
 * references to child components and models, string-keyed object dictionaries, flags and counters,
 * and a few fields with defaults set at construction. Most fields start as null, false or zero.
 * Four reference fields start as null! and must be assigned before they are first dereferenced.
 * The filter profile, the import object and two string fields get usable values from their
 * initializers.
 */
using System.Text.Json.Nodes;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.JSInterop;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class GebaeudeDialog : ComponentBase, IDisposable
{
    private EPOS.UI.Bausteine.Ganglinienexport? _csvNaht;

    /// <summary>
    /// ElementReference is a struct, so until it is assigned it holds its default value and refers
    /// to no element.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// The lookup given to FuerGebaeude returns the resource string for a key. When
    /// ResourceManager.GetString finds no entry it returns null, and the lookup then returns the
    /// key itself, so a missing resource yields its key rather than null. The profile is built once
    /// per component instance.
    /// </summary>
    private WindowsFormsApplication1.Katalogfilterprofil _vorgabeprofil = WindowsFormsApplication1.Katalogfilterprofil.FuerGebaeude(s => WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(s) ?? s);
    private GebaeudeProjektZeile? _gewaehlt;
    private WindowsFormsApplication1.Katalogfilterzeile? _katalogzeile;
    private int _detailZonen;
    private IReadOnlyDictionary<string, object>? _katalogGaben;
    private IReadOnlyDictionary<string, object>? _importGaben;
    /// <summary>
    /// Created at construction, so unlike the nullable fields around it, it is never null before
    /// first use.
    /// </summary>
    private GebaeudeImportweg _importweg = new();
    private IReadOnlyDictionary<string, object>? _wohnflaecheGaben;
    private IReadOnlyDictionary<string, object>? _bedarfGaben;
    private IReadOnlyDictionary<string, object>? _projektGaben;
    private IReadOnlyDictionary<string, object>? _exportGaben;

    /// <summary>
    /// Die Stapelliste der Simulation; <c>null</c>, solange sie nicht offen ist (ihr Overlay
    /// öffnet, sobald sie eine Liste trägt).
    /// </summary>
    private IReadOnlyList<GebaeudeSimulationseintrag>? _simulationsliste;
    private bool _gebaeudetypOffen;
    private bool _loeschfrage;
    private bool _ausProjektFrage;
    private bool _meldungAmKatalog;
    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// null! only silences the nullable warning; the field really holds null until assigned, and
    /// any access before then throws NullReferenceException.
    /// </summary>
    private GebaeudeKiSicht _kiSicht = null!;
    private bool _satzVorBlatt;
    private bool _satzNachBlatt;
    private EPOS.UI.Bausteine.Zweispaltenauswahl? _zweispalten;
    private EPOS.UI.Bausteine.Katalogliste? _katalogliste;
    private string? _satzUeberlagerungFehler;
    private Satzmerker? _satzmerker;
    private bool _ausrichtungGedreht;
    private IReadOnlyList<Rueckwegvorschlag>? _rueckweg;
    private Rueckwegwege? _rueckwegWege;
    private GebaeudeRueckwegVorschau? _rueckwegVorschau;
    private string? _rueckwegName;
    private string? _gespeicherterSatz;

    private EPOS.UI.Dialoge.Import.GebaeudeImportband? _importband;
    private GebaeudeKatalogDialog? _importGeruest;
    private EPOS.UI.Dialoge.Import.GebaeudeImportzustand? _importzustand;
    private int _importFassung;
    private IReadOnlyDictionary<string, object>? _importEditorGaben;
    /// <summary>
    /// Die Stapelliste, die beim Öffnen eines ihrer Blätter gemerkt ist; <c>null</c> ohne.
    /// </summary>
    private IReadOnlyList<GebaeudeSimulationseintrag>? _listeVorBlatt;
    /// <summary>
    /// Like _kiSicht, this field, _leistenweg and _fehlbtWeg have non-nullable types but start as
    /// null.
    /// </summary>
    private ModellpruefungWeg _modellpruefung = null!;
    private GebaeudeProjektZeile? _modellpruefungZeile;
    private string? _neulesenFarbmodus;
    private AufbauSchnellzuordnungWeg? _schnellzuordnung;
    private Pruefgruppe? _modellpruefungStartGruppe;
    private int _pruefFassung;
    private ModellpruefungWeg _leistenweg = null!;
    private bool _editorOben;
    private GebaeudeKatalogDialog? _projekteditor;
    private Modellpruefungsblatt? _modellpruefungsblatt;
    private GebaeudeProjektZeile? _projektZeile;
    private GebaeudeKlimaregionWeg? _klimaregion;
    private int? _klimaWahl;
    private FehlbtAnsichtSprung? _neulesenFlaeche;
    private Pruefgruppe? _neulesenGruppe;
    private GebaeudeAnsichtPruefung? _neulesenPruefung;
    private GebaeudeNeulesestand? _fehlbtFuer;
    private FehlendeBauteileWeg _fehlbtWeg = null!;
    private GebaeudeProjektZeile? _bedarfZeile;
    private int _bedarfFassung;
    private bool _klimaSpeichert;
    private WindowsFormsApplication1.IProjektKontext? _kontext;

    private bool _neulesenOffen;
    private bool _neulesenLaeuft;
    private GebaeudeNeulesestand? _neulesenStand;
    private GebaeudeImportquelleAngabe? _neulesenQuelle;
    /// <summary>
    /// The initial value comes from the GebaeudeNeulesedialog constant, so a changed constant
    /// changes this starting choice too.
    /// </summary>
    private string _neulesenGeschoss = GebaeudeNeulesedialog.UebernahmeGeschossNetto;
    private bool _neulesenGrundrissLaeuft;
    private string? _neulesenGrundrissHinweis;
    private int? _ausrichtungFuer;
    private double? _ausrichtungWert;
    /// <summary>
    /// Starts from DiezeitenAusrichtung.VorgabeFrage rather than an empty string.
    /// </summary>
    private string _ausrichtungFrage = DiezeitenAusrichtung.VorgabeFrage;
    private GebaeudeNeulesestand? _huellenStand;
    private Katalogschloss? _katalogschloss;
}
