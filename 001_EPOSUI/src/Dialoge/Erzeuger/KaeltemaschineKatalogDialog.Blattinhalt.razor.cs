/*
 * Builds the detail sheet of a refrigeration-machine catalog dialog as a Blazor render fragment,
 * and declares the parameters through which the host supplies catalog rows, lookup and save
 * callbacks, and the texts and helpers for the sub-groups. Each group on the sheet is shown or
 * hidden based on the working copy `_arbeit`, and, when `_auslieferung` is set, also on the stored
 * data `_daten`. With `_auslieferung` set, groups receive read-only values computed from `_daten`.
 * Otherwise they host editable child components bound to `_arbeit`, which report edits back
 * through `Nachziehen`. The public read-only properties at the end expose dialog state such as the
 * selection, the change flag and which confirmation is open.
 */
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class KaeltemaschineKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// The sequence numbers 322 to 414 are fixed literals per call site so that Blazor's diffing
    /// can match frames between renders. When adding or moving builder calls, keep each number
    /// unique within the fragment and constant; never compute them.
    /// </summary>
    private RenderFragment Blattinhalt => blatt =>
    {
        blatt.OpenComponent<Stammblatt>(322);
        blatt.AddComponentParameter(323, "Name", _daten.Bezeichner);
        blatt.AddComponentParameter(324, "Unterzeile", Unterzeile);
        blatt.AddComponentParameter(325, "Auslieferung", _auslieferung);
        blatt.AddComponentParameter(326, "SchlossText", Filtertexte.Schloss);
        // Outside `_auslieferung` the lock is open only if `_schloss` unlocks the row belonging to
        // `_gewaehlt`. With `_auslieferung` set, the sheet always receives false here.
        blatt.AddComponentParameter(327, "Entsperrt", !_auslieferung && _schloss.Entsperrt(ZeileZu(_gewaehlt)));
        blatt.AddComponentParameter(328, "Kennzahlen", Kennzahlen);
        blatt.AddComponentParameter(329, "Hinweis", Aenderungshinweis);
        // When `NurSatz` is set, a default EventCallback with no delegate is wrapped, so the
        // back-to-list action has nothing to invoke.
        blatt.AddComponentParameter(330, "ZurListe", EventCallback.Factory.Create(this, NurSatz ? default(EventCallback) : _blattSchliessen));
        // The comparison headers and rows are passed only while `_auswahl.Vergleich` is on.
        // Otherwise both parameters are null.
        blatt.AddComponentParameter(331, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
        blatt.AddComponentParameter(332, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
        blatt.AddComponentParameter(333, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
        blatt.AddAttribute(334, "Gruppen", (RenderFragment)(gruppen =>
        {
            gruppen.OpenComponent<Stammblattgruppe>(335);
            gruppen.AddComponentParameter(336, "Titel", Texte.GruppeKenndaten);
            gruppen.AddComponentParameter(337, "Lesemodus", _auslieferung);
            // Read-only values are built only when `_auslieferung` is set. Otherwise `Werte` is
            // null and the group shows the `Kenndatenfelder` bound to `_arbeit`. The refrigerant
            // reading in `Nachsatz` always comes from `_daten`.
            gruppen.AddComponentParameter(338, "Werte", _auslieferung ? Kenndatenwerte(_daten) : null);
            gruppen.AddAttribute(339, "KindInhalt", (RenderFragment)(inhalt => inhalt.AddContent(340, Kenndatenfelder(_arbeit))));
            gruppen.AddAttribute(341, "Nachsatz", (RenderFragment)(inhalt => inhalt.AddContent(342, Kaeltemittellesung(_daten, false))));
            gruppen.CloseComponent();

            // The property is read once into a local so that the null check and the later lambda
            // use the same value.
            var typansicht = GewaehlteTypansicht;
            if (typansicht is not null)
            {
                gruppen.OpenComponent<Stammblattgruppe>(343);
                gruppen.AddComponentParameter(344, "Titel", Texte.GruppeTypkennfeld);
                gruppen.AddComponentParameter(345, "Lesemodus", true);
                gruppen.AddAttribute(346, "KindInhalt", (RenderFragment)(inhalt => inhalt.AddContent(347, Typkennfeldblock(typansicht, "km-typkennfeld"))));
                gruppen.CloseComponent();
            }

            // `&&` binds tighter than `||`. The group appears if `_arbeit` is an absorption
            // machine, or if `_auslieferung` is set and `_daten` is one. Example: if `_arbeit` is
            // not absorption, `_daten` is, and `_auslieferung` is false, the group is hidden.
            if (IstAbsorption(_arbeit) || _auslieferung && IstAbsorption(_daten))
            {
                gruppen.OpenComponent<Stammblattgruppe>(348);
                gruppen.AddComponentParameter(349, "Titel", Texte.Sorption.Gruppe);
                gruppen.AddComponentParameter(350, "Lesemodus", _auslieferung);
                gruppen.AddComponentParameter(351, "Werte", _auslieferung ? SorptionGruppe.Werte(_daten.Sorption, Texte.Sorption) : null);
                gruppen.AddAttribute(352, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<SorptionGruppe>(353);
                    inhalt.AddComponentParameter(354, "Wirt", _arbeit);
                    // Falls back to `SorptionWahlen.Vorgabe` when the host passed none, matching
                    // the fallback in `IstAbsorption`.
                    inhalt.AddComponentParameter(355, "Wahlen", SorptionWahlen ?? Dialoge.Erzeuger.SorptionWahlen.Vorgabe);
                    inhalt.AddComponentParameter(356, "Texte", Texte.Sorption);
                    // Each optional host function is called with `_arbeit`. When the host did not
                    // supply it, the null-conditional call passes null to the child.
                    inhalt.AddComponentParameter(357, "Rueckfall", SorptionRueckfall?.Invoke(_arbeit));
                    inhalt.AddComponentParameter(358, "Bearbeitbar", !_auslieferung);
                    inhalt.AddComponentParameter(359, "Hinweis", SorptionHinweis?.Invoke(_arbeit));
                    inhalt.AddComponentParameter(360, "Zeta", SorptionZeta?.Invoke(_arbeit));
                    inhalt.AddComponentParameter(361, "Nh3Zeilen", SorptionNh3Zeilen?.Invoke(_arbeit));
                    inhalt.AddComponentParameter(362, "Geaendert", EventCallback.Factory.Create(this, Nachziehen));
                    inhalt.CloseComponent();
                }));
                gruppen.CloseComponent();
            }

            // Same visibility rule as the sorption group: `_arbeit` decides, and `_daten` also
            // counts only when `_auslieferung` is set.
            if (R744Gruppe.Sichtbar(_arbeit, R744Gaben) || _auslieferung && R744Gruppe.Sichtbar(_daten, R744Gaben))
            {
                gruppen.OpenComponent<Stammblattgruppe>(363);
                gruppen.AddComponentParameter(364, "Titel", Texte.R744.Gruppe);
                gruppen.AddComponentParameter(365, "Lesemodus", _auslieferung);
                gruppen.AddComponentParameter(366, "Werte", _auslieferung ? R744Gruppe.Werte(_daten.R744, Texte.R744) : null);
                gruppen.AddAttribute(367, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<R744Gruppe>(368);
                    inhalt.AddComponentParameter(369, "Wirt", _arbeit);
                    inhalt.AddComponentParameter(370, "Gaben", R744Gaben);
                    inhalt.AddComponentParameter(371, "Texte", Texte.R744);
                    inhalt.AddComponentParameter(372, "Bearbeitbar", !_auslieferung);
                    inhalt.AddComponentParameter(373, "Geaendert", EventCallback.Factory.Create(this, Nachziehen));
                    inhalt.CloseComponent();
                }));
                gruppen.CloseComponent();
            }

            if (FreikuehlungGruppe.Sichtbar(_arbeit) || _auslieferung && FreikuehlungGruppe.Sichtbar(_daten))
            {
                gruppen.OpenComponent<Stammblattgruppe>(374);
                gruppen.AddComponentParameter(375, "Titel", Texte.Freikuehlung.Gruppe);
                gruppen.AddComponentParameter(376, "Lesemodus", _auslieferung);
                gruppen.AddComponentParameter(377, "Werte", _auslieferung ? FreikuehlungGruppe.Werte(_daten, Texte.Freikuehlung) : null);
                gruppen.AddAttribute(378, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenComponent<FreikuehlungGruppe>(379);
                    inhalt.AddComponentParameter(380, "Wirt", _arbeit);
                    inhalt.AddComponentParameter(381, "Texte", Texte.Freikuehlung);
                    inhalt.AddComponentParameter(382, "Geaendert", EventCallback.Factory.Create(this, Nachziehen));
                    inhalt.CloseComponent();
                }));
                gruppen.AddAttribute(383, "Nachsatz", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenElement(384, "div");
                    inhalt.AddAttribute(385, "class", "epos-fk-vorschau");
                    inhalt.OpenComponent<Herleitungszeile>(386);
                    // The preview line is built from `_daten`, not `_arbeit`, even while editing.
                    inhalt.AddComponentParameter(387, "Text", FreikuehlungGruppe.Vorschauzeile(_daten, Texte.Freikuehlung));
                    inhalt.CloseComponent();
                    inhalt.CloseElement();
                }));
                gruppen.CloseComponent();
            }

            // The part-load group, and the characteristic-curve group below, appear only while
            // `_arbeit.Sorption` is null. This check uses `_arbeit` even when `_auslieferung` is
            // set.
            if (_arbeit.Sorption == null)
            {
                gruppen.OpenComponent<Stammblattgruppe>(388);
                gruppen.AddComponentParameter(389, "Titel", Texte.GruppeTeillast);
                gruppen.AddComponentParameter(390, "Lesemodus", _auslieferung);
                gruppen.AddComponentParameter(391, "Werte", _auslieferung ? Teillastwerte(_daten) : null);
                gruppen.AddAttribute(392, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    // Edit fields and the reading for `_arbeit` go in the body. The `Nachsatz`
                    // below shows the reading for `_daten`, so both can be seen side by side.
                    inhalt.AddContent(393, Teillastfelder(_arbeit));
                    inhalt.AddMarkupContent(394, "\n");
                    inhalt.AddContent(395, Teillastlesung(_arbeit));
                }));
                gruppen.AddAttribute(396, "Nachsatz", (RenderFragment)(inhalt => inhalt.AddContent(397, Teillastlesung(_daten))));
                gruppen.CloseComponent();
            }

            if (_arbeit.Sorption == null)
            {
                gruppen.OpenComponent<Stammblattgruppe>(398);
                gruppen.AddComponentParameter(399, "Titel", Texte.GruppeKennlinie);
                gruppen.AddComponentParameter(400, "Lesemodus", _auslieferung);
                // With `_auslieferung` set, the curve is drawn from `_daten` with the second
                // argument false. Otherwise it is drawn from `_arbeit` with the second argument
                // true.
                gruppen.AddAttribute(401, "KindInhalt", (RenderFragment)(inhalt => inhalt.AddContent(402, Kennfeld(_auslieferung ? _daten : _arbeit, !_auslieferung))));
                gruppen.CloseComponent();
            }
        }));
        blatt.AddAttribute(403, "Nachsatz", (RenderFragment)(nachsatz =>
        {
            nachsatz.OpenElement(404, "div");
            nachsatz.AddAttribute(405, "class", "epos-berechnungshilfe");
            nachsatz.OpenComponent<InfoKnopf>(406);
            // The help key selects the help topic. The second button uses a fixed short text
            // instead of a resource string.
            nachsatz.AddComponentParameter(407, "Schluessel", "Form_Kaeltemaschine_Stamm.Grundlagen");
            nachsatz.AddComponentParameter(408, "StandardKurztext", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
            nachsatz.AddComponentParameter(409, "MitAssistent", false);
            nachsatz.CloseComponent();
            nachsatz.AddMarkupContent(410, "\n");
            nachsatz.OpenComponent<InfoKnopf>(411);
            nachsatz.AddComponentParameter(412, "Schluessel", "Form_Kaeltemaschine_Stamm.Berechnung");
            nachsatz.AddComponentParameter(413, "StandardKurztext", "Berechnung: Kühlung");
            nachsatz.AddComponentParameter(414, "MitAssistent", false);
            nachsatz.CloseComponent();
            nachsatz.CloseElement();
        }));
        blatt.CloseComponent();
    };

    /// <summary>
    /// Declared non-nullable with `default!`, so the host must set it. It is a function, so the
    /// rows are fetched when it is called rather than passed as a list.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>> Katalogzeilen { get; set; } = default!;
    [Parameter] public Katalogfilterprofil? Katalogprofil { get; set; }
    [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
    [Parameter] public IReadOnlyList<string>? Rueckkuehlarten { get; set; }
    [Parameter] public IReadOnlyList<KaeltemittelListeneintrag>? Kaeltemittelliste { get; set; }
    /// <summary>
    /// Optional data callbacks keyed by an int id or taking a `KaeltemaschineDaten`. All of them
    /// may be null.
    /// </summary>
    [Parameter] public Func<int, KaeltemaschineDaten?>? Lies { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, string?>? Pruefen { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, KaeltemaschineSpeicherErgebnis>? Speichern { get; set; }
    [Parameter] public Func<int, KaeltemaschineSpeicherErgebnis>? Loeschen { get; set; }
    [Parameter] public Func<int, string, KaeltemaschineSpeicherErgebnis>? Duplizieren { get; set; }
    [Parameter] public Schlossweg? Schloss { get; set; }
    [Parameter] public IReadOnlyList<string>? Typkennfeldnamen { get; set; }

    [Parameter] public Func<string, KaeltemaschineTypkurve?>? KurveAusTypkennfeld { get; set; }
    [Parameter] public Func<string, double?, double?, KaeltemaschineSkalierErgebnis>? Skalieren { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, IReadOnlyList<KaeltemaschineAuskunftEingabe>, KaeltemaschineAuskunftErgebnis>? Auskunft { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, KaeltemaschineTeillastLesestand>? Lesezeile { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, string?>? NennEerHinweis { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, Zeichenmodell?>? Teillastbild { get; set; }

    [Parameter] public Func<KaeltemaschineDaten, KaeltemaschineKennlinienbilder?>? Kennlinienbilder { get; set; }

    [Parameter] public SorptionWahlen? SorptionWahlen { get; set; }
    [Parameter] public R744Gaben? R744Gaben { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, string?>? SorptionRueckfall { get; set; }

    [Parameter] public Func<KaeltemaschineDaten, string?>? SorptionHinweis { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, double?>? SorptionZeta { get; set; }
    [Parameter] public Func<KaeltemaschineDaten, IReadOnlyList<string>?>? SorptionNh3Zeilen { get; set; }

    /// <summary>
    /// `GeraeteartIndex` must hold a value equal to the configured absorption index. A null index
    /// yields false. Without `SorptionWahlen`, the index from `Vorgabe` is used.
    /// </summary>
    internal bool IstAbsorption(KaeltemaschineDaten d)
        => d.GeraeteartIndex is int ga && ga == (SorptionWahlen ?? Dialoge.Erzeuger.SorptionWahlen.Vorgabe).GeraeteartAbsorption;
    [Parameter] public Func<string, IReadOnlyList<Parameterwert>>? Uebersicht { get; set; }
    [Parameter] public Func<int, IReadOnlyList<Parameterwert>>? UebersichtZuId { get; set; }
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// `Vorwahl` and `NeuBeimStart` are plain values from the host.
    /// </summary>
    [Parameter] public int Vorwahl { get; set; }

    [Parameter] public bool NeuBeimStart { get; set; }

    [Parameter] public bool NurSatz { get; set; }

    /// <summary>
    /// True only when the filter expression stored under "HERKUNFT" equals
    /// `AusdruckOhneTypkennfelder`.
    /// </summary>
    public bool OhneTypkennfelder
        => _filterstand.Ausdruck("HERKUNFT") == KaeltemaschineStammCtrl.AusdruckOhneTypkennfelder;

    /// <summary>
    /// Setting true stores that expression under "HERKUNFT". Setting false stores an empty string,
    /// so `OhneTypkennfelder` then reads false.
    /// </summary>
    private void OhneTypkennfelderGesetzt(bool wert)
        => _filterstand.Setzen("HERKUNFT", wert ? KaeltemaschineStammCtrl.AusdruckOhneTypkennfelder : "");

    public string Kennlinienreiter => _kennlinienreiter;

    /// <summary>
    /// Never null: falls back to an empty array when no comparison rows exist.
    /// </summary>
    public IReadOnlyList<Vergleichszeile> Vergleichszeilen => _vergleichszeilen ?? Array.Empty<Vergleichszeile>();

    /// <summary>
    /// Every assignment through this setter resets `_statusFehler` to false. Code that needs an
    /// error status must set `_statusFehler` after assigning the text.
    /// </summary>
    private string? _status
    {
        get => _statusText;
        set
        {
            _statusText = value;
            _statusFehler = false;
        }
    }

    /// <summary>
    /// Builds a new list on each read, in `_katalog` order, holding each row's `Bezeichner`.
    /// </summary>
    public IReadOnlyList<string> Namensliste
        => _katalog.Select(z => z.Bezeichner).ToList();

    public string? Gewaehlt => _gewaehlt;
    public KaeltemaschineDaten Arbeitsstand => _arbeit;
    public string? Meldung => _meldung;
    public string? Status => _status;
    public bool Geaendert => _geaendert;
    public bool Auslieferung => _auslieferung;
    public bool NeuOffen => _neuOffen;
    public bool Loeschfrage => _loeschfrage;
    public bool Duplizierfrage => _duplizierfrage;
    /// <summary>
    /// Reads the state directly from `_schloss`, so no separate flag is kept here.
    /// </summary>
    public bool Schlossfrage => _schloss.FrageOffen;
    public bool Typfrage => _typfrage;
    /// <summary>
    /// Open for every `_typwahl` value other than `Typwahl.Zu`.
    /// </summary>
    public bool TypwahlOffen => _typwahl != Typwahl.Zu;

    public bool AuskunftOffen => _auskunftOffen;
    public IReadOnlyList<KaeltemaschineAuskunftZeile> AuskunftZeilen => _auskunftZeilen;

    /// <summary>
    /// Open exactly while `_importGaben` is non-null.
    /// </summary>
    public bool ImportOffen => _importGaben is not null;

    /// <summary>
    /// Resolved on first access and cached in `_profil`. The `Katalogprofil` parameter wins.
    /// Otherwise the profile for `Anlagenart.Kaeltemaschine` is looked up, with resource strings
    /// falling back to their own key when missing. Once cached, a later change of `Katalogprofil`
    /// is not picked up.
    /// </summary>
    private Katalogfilterprofil Profil => _profil ??= Katalogprofil
        ?? Katalogfilterprofil.Finde(Anlagenart.Kaeltemaschine, s => MyResource.Resource.ResourceManager.GetString(s) ?? s);

    /// <summary>
    /// Host-supplied cooling types take precedence over the defaults in `Texte.Rueckkuehlarten`.
    /// </summary>
    private IReadOnlyList<string> Rueckkuehltexte => Rueckkuehlarten ?? Texte.Rueckkuehlarten;

}
