/*
 * Holds the workspace half of the Hülle building area component: caller-supplied building-part
 * lists and text bundles, resource texts fixed per instance, and the selection, gap and zone state
 * the handlers share. The selected identifiers in _auswahl feed BeiNebenweg, which opens a side
 * sheet for the last selected part. TabellenaktionWaehlen turns a gap-table entry into a part
 * selection, a gap surface or a side sheet. OnAfterRender carries out work that event handlers
 * only flag, once the new view has rendered. Aktionen adds an edit button for a single selected
 * part that resolves in Stand.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>Die Arbeitsfläche des Gebäudebereichs <b>Hülle</b>.</summary>
public partial class BereichHuelle : ComponentBase
{
    /// <summary>
    /// Parameters start as empty lists or fresh text objects, so the markup has a value even when
    /// the caller binds nothing.
    /// </summary>
    [Parameter]
    public IReadOnlyList<AufbauWahl> Projektaufbauten { get; set; } = [];

    [Parameter]
    public IReadOnlyList<AufbauWahl> Katalogaufbauten { get; set; } = [];

    [Parameter]
    public BauteilDialogTexte BauteilTexte { get; set; } = new();

    /// <summary>
    /// Built once per component instance; SpalteUDatei and UDatei read the same resource entry.
    /// </summary>
    private readonly ArbeitsflaecheTexte _texte = new()
    {
        Titel = Resource.GEBG_HUELLE,
        SpalteUDatei = Resource.GEBG_HUE_SP_UEINGETRAGEN,
        SpalteUDateiKurz = Resource.GEBG_HUE_SP_UEINGETRAGEN_KURZ,
        UDatei = Resource.GEBG_HUE_SP_UEINGETRAGEN,
        Leer = Resource.GEBG_HUE_LEER,
    };

    private IReadOnlyList<HuelleGegenseite> _gespiegelt = [];
    /// <summary>
    /// The order of this list matters: BeiNebenweg passes on its last entry.
    /// </summary>
    private IReadOnlyList<string> _auswahl = [];
    private string _bauteilzahlen = "";
    private readonly GebaeudeAnsichtTexte _dateiTexte = new();
    /// <summary>
    /// All five hints share one resource text, so each missing state in this view shows the same
    /// message.
    /// </summary>
    private readonly GebaeudeAnsichtTexte _standTexte = new()
    {
        RandOhneKlassifikation = Resource.GEBG_HUE_ANS_BRAUCHT_DATEI,
        AufbauOhneStufen = Resource.GEBG_HUE_ANS_BRAUCHT_DATEI,
        AufbauOhneVorschlag = Resource.GEBG_HUE_ANS_BRAUCHT_DATEI,
        BefundOhne = Resource.GEBG_HUE_ANS_BRAUCHT_DATEI,
        BefundOhneVorschlag = Resource.GEBG_HUE_ANS_BRAUCHT_DATEI,
    };
    private string _nachtragMeldung = "";
    private int _tabellenluecke = -1;

    [Parameter]
    public KonditionierungTexte KonditionierungTexte { get; set; } = new();

    [Parameter]
    public GebaeudeHuelleTexte HuelleTexte { get; set; } = new();

    [Parameter]
    public GebaeudeStammblattTexte Beschriftungen { get; set; } = new();

    [Parameter]
    public GebaeudePrueftexte Prueftexte { get; set; } = new();

    [Parameter]
    public GebaeudeZonenTexte ZonenTexte { get; set; } = new();
    /// <summary>Die Ebene der Arbeitsfläche: die Bauteilesicht oder die Zonenebene.</summary>
    private string _ebene = "bauteile";
    /// <summary>Breite des Inspektors, gemerkt im Schlüssel <c>Huelle.Spaltentrenner.Inspektor</c>.</summary>
    private int _inspBreite = Spaltentrenner.Gemerkt("Huelle.Spaltentrenner.Inspektor", 300);
    private int _zonenLueckenstelle = -1;
    private IReadOnlyList<Luecke> _zonenLuecken = [];
    private readonly ZonenebeneTexte _zneTexte = new();

    /// <summary>
    /// Does nothing without a bound handler. Otherwise it sends the sheet with the last selected
    /// identifier, or null when nothing is selected: with _auswahl ["A","B"] and sheet "c" it sends
    /// ("c","B").
    /// </summary>
    private Task BeiNebenweg(string blatt)
    {
        if (!NebenwegOeffnen.HasDelegate)
            return Task.CompletedTask;
        string? letzte = _auswahl.Count > 0 ? _auswahl[_auswahl.Count - 1] : null;
        return NebenwegOeffnen.InvokeAsync((blatt, letzte));
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // Both markers are updated before StateHasChanged, so the next render sees no difference
        // and the render loop stops.
        if ((!_zonenGezeichnet || !Equals(_kopfWahl, _zwahl)) && _zonenInspektor is not null)
        {
            _zonenGezeichnet = true;
            _kopfWahl = _zwahl;
            StateHasChanged();
        }

        // The field is cleared before the call, so later renders don't jump to the same field
        // again; the lambda uses the local copy.
        var anker = _zusatzAnker;
        if (anker is not null && _huelleZonen is not null)
        {
            _zusatzAnker = null;
            InvokeAsync(() => _huelleZonen.ZumFeld(anker));
        }

        if (_lueckeNachZeichnen)
        {
            // The flag is reset first, so the following render doesn't handle the same gap twice.
            _lueckeNachZeichnen = false;
            // Ohne Ansicht gibt es keine Fläche zu zeigen: die Lücke öffnet das Blatt der fehlenden Bauteile.
            if (GezeigteAnsicht is null)
                _ = InvokeAsync(() => BeiNebenweg("c"));
            else
            {
                NaechsteLueckeKopf();
                StateHasChanged();
            }
        }

        // The flag stays set until the shown view is a different instance from the one saved
        // before the fix, so the step waits for later renders.
        if (!_weiterNachBehebung || ReferenceEquals(GezeigteAnsicht, _ansichtVorBehebung))
            return;
        _weiterNachBehebung = false;
        // Moves on only if gaps still remain after the fix.
        if (KopfLueckenzahl > 0)
        {
            NaechsteLueckeKopf();
            StateHasChanged();
        }
    }

    private RenderFragment? Leerinspektorblock
    {
        get
        {
            // The zone card shows only while a gap surface or a gap room is chosen.
            if (_lueckenflaeche is not null || _lueckenraum is not null)
                return new RenderFragment(Zonenkarte);
            return null;
        }
    }

    /// <summary>
    /// Without a handler this is the default callback, so child components see no delegate at all.
    /// </summary>
    private EventCallback<string> NebenwegCallback =>
        NebenwegOeffnen.HasDelegate
            ? EventCallback.Factory.Create<string>(this, BeiNebenweg)
            : default;

    private bool InGewaehlterZone(GebaeudeVollstaendigkeitsflaeche flaeche)
    {
        // With no zone filter, every surface counts as inside.
        if (_zone is not int zone)
            return true;
        var bauteil = flaeche.Bauteil;
        // A surface with a part matches if any of the part's table identifiers resolves in Stand
        // to a zone with this Id. Without a part, the zone of the surface's room in the shown view
        // decides.
        if (bauteil is not null)
            return Tabellenkennungen(new[] { bauteil }).Any(kennung =>
                GebaeudebereichDaten.Aufloesen(Stand, kennung) is { } treffer && treffer.Item1.Id == zone);
        return ZonenId(GezeigteAnsicht?.Raum(flaeche.Raum)?.Zone) == zone;
    }

    private string? NurZoneSchluessel
    {
        get
        {
            if (_zone is not int zone || GezeigteAnsicht is not { } ansicht)
                return null;
            // The ZonenIds map is searched in reverse (by value) first; only when it is empty is
            // each zone key parsed with ZoneAus.
            if (ansicht.ZonenIds.Count > 0)
                return ansicht.ZonenIds.FirstOrDefault(kv => kv.Value == zone).Key;
            return ansicht.Zonen.FirstOrDefault(x => GebaeudeAnsichtweg.ZoneAus(x.Schluessel) == zone)?.Schluessel;
        }
    }

    private void TabellenaktionWaehlen(Luecke eintrag)
    {
        // Entries of kind "innen" open sheet "c". Kind "ohne_bauteil" picks the first unheated gap
        // surface. Other kinds select a part identifier. A lookup that finds nothing leaves the
        // state unchanged.
        if (eintrag.Sorte == "innen")
        {
            if (NebenwegOeffnen.HasDelegate)
                _ = BeiNebenweg("c");
            return;
        }

        if (eintrag.Sorte == "ohne_bauteil")
        {
            var flaeche = UnbeheizteLuecken().FirstOrDefault();
            if (flaeche is not null)
            {
                _auswahl = [];
                _lueckenflaeche = flaeche;
                _lueckenraum = null;
            }
            return;
        }

        // "ohne_werte" maps to "fehlt"; every other kind is treated as "teilweise".
        var art = eintrag.Sorte == "ohne_werte" ? "fehlt" : "teilweise";
        var kennung = Tabellenluecken().FirstOrDefault(x => x.Item2 == art).Item1;
        if (kennung is not null)
        {
            _auswahl = [kennung];
            _lueckenflaeche = null;
            _lueckenraum = null;
        }
    }

    private RenderFragment<ArbeitsflaecheInspektorDaten> Aktionen => daten => builder =>
    {
        // The button appears only with a bound edit handler, exactly one selected identifier, and
        // a successful lookup in Stand.
        if (!BauteilBearbeiten.HasDelegate || daten.Kennungen.Count != 1)
            return;
        if (GebaeudebereichDaten.Aufloesen(Stand, daten.Kennungen[0]) is not { } treffer)
            return;

        var kennung = daten.Kennungen[0];
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-knopf epos-knopf--primaer epos-gebg-huelle-bearbeiten");
        builder.AddAttribute(3, "title", Resource.GEBG_HUE_BEARBEITEN_HINWEIS);
        // The zone part of the resolved lookup becomes the button's data-zone attribute.
        builder.AddAttribute(4, "data-zone", treffer.Item2);
        builder.AddAttribute(5, "data-bauteil", kennung);
        // The click edits the identifier captured when the button was rendered.
        builder.AddAttribute(6, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => BauteilBearbeiten.InvokeAsync(kennung)));
        builder.AddContent(7, _texte.Bearbeiten);
        builder.CloseElement();
    };
}
