/*
 * Edits a fleet study configuration of storage units as a Blazor component whose render tree is
 * built by hand. OnParametersSet copies the Wert parameter into the private working copy _wert,
 * but only when the reference or Fassung changes. Each edit changes that copy and then calls
 * Melden, which mirrors the units into Wirtschaftlichkeit, refreshes each design axis template and
 * sizes the end-energy targets. Melden then hands a fresh copy to WertChanged. New units come from
 * an empty template, a project plant or a catalog row, all chosen in an overlay. A confirmation
 * dialog passes the ticked units with their piece counts to EinheitenUebernehmen and writes the
 * returned plant ids back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using WindowsFormsApplication1;
using Ressourcen = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Strom
{
    /// <summary>
    /// The parent owns Wert, and this component never writes to it; edits flow back only as copies
    /// through WertChanged. If the parent passes such a copy back as Wert, the reference differs,
    /// so the working copy is rebuilt from it. Expanded and ticked units survive that rebuild
    /// because they are kept in separate sets keyed by unit Id.
    /// </summary>
    public class SpeicherFlottenEditor : ComponentBase
    {
        /// <summary>
        /// Values of the source option group in the add dialog, stored in _quelle. QuelleLeer is
        /// both the fallback and the source that is always offered.
        /// </summary>
        public const int QuelleAnlage = 0;
        public const int QuelleKatalog = 1;
        public const int QuelleLeer = 2;

        /// <summary>
        /// Together with _gelesenFassung, this remembers which Wert reference and Fassung were last
        /// read. OnParametersSet can then skip rebuilding the working copy on unrelated parameter
        /// updates.
        /// </summary>
        private FlottenStudieKonfiguration _eingangReferenz;
        private int _gelesenFassung;
        /// <summary>
        /// Drives the Offen parameter of the Rueckfrage dialog. UebernahmeFragen sets it and
        /// UebernahmeBeantwortet clears it.
        /// </summary>
        private bool _uebernahmeFrage;
        /// <summary>
        /// Drives the source overlay. QuellenwahlRendern also checks it, so the overlay's child
        /// content is empty while it is closed.
        /// </summary>
        private bool _quellenwahlOffen;
        /// <summary>
        /// The Projektanlagen delegate instance last read. Candidates are fetched again only when
        /// the parameter holds a different delegate reference.
        /// </summary>
        private Func<IReadOnlyList<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat>> _anlagenquelle;

        /// <summary>
        /// The working copy that every edit changes in place. It is replaced only in
        /// OnParametersSet when a new Wert is read.
        /// </summary>
        private FlottenStudieKonfiguration _wert = new FlottenStudieKonfiguration();
        /// <summary>
        /// Ids of units whose detail panel is expanded. This is view-only state: toggling it never
        /// calls Melden.
        /// </summary>
        private readonly HashSet<string> _offeneEinheiten = new HashSet<string>(StringComparer.Ordinal);
        /// <summary>
        /// Ids of units ticked for takeover. GewaehlteEinheiten filters against the current unit
        /// list, so ids of removed units are never passed on.
        /// </summary>
        private readonly HashSet<string> _gewaehlt = new HashSet<string>(StringComparer.Ordinal);
        /// <summary>
        /// Question text for the Rueckfrage dialog, built in UebernahmeFragen from the preview
        /// counts.
        /// </summary>
        private string _uebernahmeText = "";
        private int _quelle = QuelleLeer;
        /// <summary>
        /// AnlageId of the radio row chosen in the plant table; an empty string means nothing is
        /// chosen. It is reset each time the dialog opens.
        /// </summary>
        private string _gewaehlteAnlage = "";
        /// <summary>
        /// Schluessel of the catalog row chosen in Katalogliste; an empty string means nothing is
        /// chosen. QuelleUebernehmbar resolves it against _katalogzeilen.
        /// </summary>
        private string _gewaehlterKatalog = "";
        /// <summary>
        /// Plant candidates read from Projektanlagen. They stay empty when the delegate is null,
        /// returns null or throws.
        /// </summary>
        private IReadOnlyList<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat> _kandidaten = Array.Empty<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat>();
        /// <summary>
        /// Catalog rows loaded the first time the catalog source is chosen. They are kept
        /// afterwards, see KatalogzeilenLaden.
        /// </summary>
        private IReadOnlyList<Katalogfilterzeile> _katalogzeilen = Array.Empty<Katalogfilterzeile>();
        /// <summary>
        /// Filter state handed to Katalogliste. It lives as long as the editor, so filters persist
        /// between openings of the dialog.
        /// </summary>
        private readonly Katalogfilterstand _katalogfilter = new Katalogfilterstand();

        /// <summary>
        /// Read only when its reference or Fassung changes. A null value yields an empty
        /// configuration.
        /// </summary>
        [Parameter] public FlottenStudieKonfiguration Wert { get; set; } = new FlottenStudieKonfiguration();
        [Parameter] public EventCallback<FlottenStudieKonfiguration> WertChanged { get; set; }
        [Parameter] public bool Aktiv { get; set; } = true;
        [Parameter] public Beschriftungen Texte { get; set; } = new Beschriftungen();
        [Parameter] public bool BetriebZeigen { get; set; } = true;
        /// <summary>
        /// Passed unchanged to SpeicherFlottenBetriebEditor; this component does not evaluate it.
        /// </summary>
        [Parameter] public bool? PlanerVerfuegbar { get; set; }
        /// <summary>
        /// Plant candidates are read only when this delegate reference changes, not on every
        /// parameter update.
        /// </summary>
        [Parameter] public Func<IReadOnlyList<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat>> Projektanlagen { get; set; }
        /// <summary>
        /// Maps a plant's AnlageId to a new unit. A null result means nothing is added for that
        /// plant.
        /// </summary>
        [Parameter] public Func<string, FlottenEinheit> EinheitAusProjektanlage { get; set; }
        [Parameter] public Func<IReadOnlyList<Katalogfilterzeile>> Katalogzeilen { get; set; }
        [Parameter] public Katalogfilterprofil Katalogprofil { get; set; }
        /// <summary>
        /// Receives the Id of a catalog row, not its Schluessel, and returns the unit to add, or
        /// null.
        /// </summary>
        [Parameter] public Func<int, FlottenEinheit> EinheitAusKatalog { get; set; }
        /// <summary>
        /// Called after the user confirms the takeover. It receives the ticked units and a parallel
        /// list of piece counts. On success its result lists the plant ids assigned per unit.
        /// </summary>
        [Parameter] public Func<IReadOnlyList<FlottenEinheit>, IReadOnlyList<int>, FlottenUebernahmeErgebnis> EinheitenUebernehmen { get; set; }
        [Parameter] public bool Schreibgeschuetzt { get; set; }
        /// <summary>
        /// Receives each status or error text of the takeover. When no handler is bound, the texts
        /// are dropped.
        /// </summary>
        [Parameter] public EventCallback<string> Uebernommen { get; set; }
        /// <summary>
        /// Raising this value forces Wert to be read again even when the parent passes the same
        /// object reference.
        /// </summary>
        [Parameter] public int Fassung { get; set; }
        /// <summary>
        /// Only selects the hint text under the replacement fields, see ErsatzintervallHinweis.
        /// </summary>
        [Parameter] public int? ErsatzintervallVorgabeJahre { get; set; }

        /// <summary>
        /// Sequence numbers are fixed constants so Blazor's diff matches frames across renders.
        /// Conditional blocks use numbers of their own, and the two dialogs at 300+ are always
        /// emitted, with Offen controlling visibility. The per-unit and overlay parts are rendered
        /// by helper methods inside regions or as a separate RenderFragment, so their numbering
        /// starts over.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "pellabex-flotte-editor");
            builder.AddAttribute(2, "aria-label", Texte.Titel);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "pellabex-flotte-editor__kopf");
            builder.OpenElement(5, "div");
            builder.OpenElement(6, "h2");
            builder.AddContent(7, Texte.Titel);
            builder.CloseElement();
            builder.OpenComponent<Herleitungszeile>(8);
            builder.AddComponentParameter(9, "Text", Texte.Erlaeuterung);
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "pellabex-flotte-editor__zaehler");
            builder.AddContent(12, EinheitenText);
            builder.CloseElement();
            builder.CloseElement();

            if (BetriebZeigen)
            {
                builder.OpenComponent<SpeicherFlottenBetriebEditor>(13);
                // The operations editor gets the live options object. Its changes come back
                // through BetriebsoptionenSetzen, which stores a copy and reports.
                builder.AddComponentParameter(14, "Wert", _wert.Optionen);
                builder.AddComponentParameter(15, "WertChanged", EventCallback.Factory.Create<FlottenSimulationOptionen>(this, BetriebsoptionenSetzen));
                builder.AddComponentParameter(16, "Aktiv", Aktiv);
                builder.AddComponentParameter(17, "PlanerVerfuegbar", PlanerVerfuegbar);
                builder.CloseComponent();
            }

            builder.OpenElement(18, "section");
            builder.AddAttribute(19, "class", "pellabex-flotte-abschnitt");
            builder.AddAttribute(20, "aria-labelledby", "flotte-einheiten-titel");

            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "pellabex-flotte-abschnitt__kopf");
            builder.OpenElement(23, "div");
            builder.OpenElement(24, "h3");
            builder.AddAttribute(25, "id", "flotte-einheiten-titel");
            builder.AddContent(26, Texte.PhysischeEinheiten);
            builder.CloseElement();
            builder.OpenElement(27, "p");
            builder.AddContent(28, Texte.EinheitenHinweis);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "pellabex-flotte-abschnitt__aktionen");
            builder.OpenElement(31, "button");
            builder.AddAttribute(32, "type", "button");
            builder.AddAttribute(33, "class", "pellabex-knopf pellabex-flotte-aktion");
            builder.AddAttribute(34, "disabled", !Aktiv);
            // This button stays usable even when no source is configured; EinheitHinzufuegen then
            // creates an empty unit directly.
            builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EinheitHinzufuegen));
            builder.AddContent(36, Texte.Hinzufuegen);
            builder.CloseElement();
            // The takeover button appears only when a takeover delegate is bound and at least one
            // unit exists.
            if (EinheitenUebernehmen != null && _wert.Einheiten.Count > 0)
            {
                builder.OpenElement(37, "button");
                builder.AddAttribute(38, "type", "button");
                builder.AddAttribute(39, "class", "pellabex-knopf pellabex-flotte-aktion");
                // It uses aria-disabled rather than disabled, so the button can still be clicked
                // and focused. UebernahmeFragen then reports the read-only reason through
                // Uebernommen, and the title shows UebernahmeGrund. When the editor is inactive,
                // the click does nothing.
                builder.AddAttribute(40, "aria-disabled", (!Aktiv || Schreibgeschuetzt).ToString().ToLowerInvariant());
                builder.AddAttribute(41, "title", UebernahmeGrund);
                builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebernahmeFragen));
                builder.AddContent(43, Texte.Uebernahme);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // FehlendeAnlagen builds a new list on each access and is read again by NachzugText.
            // The bar shows whenever a candidate plant has no unit with its AnlageId.
            if (FehlendeAnlagen.Count > 0)
            {
                builder.OpenElement(44, "p");
                builder.AddAttribute(45, "class", "pellabex-flotte-nachzug");
                builder.OpenElement(46, "span");
                builder.AddAttribute(47, "class", "pellabex-flotte-nachzug__text");
                builder.AddContent(48, NachzugText);
                builder.CloseElement();
                builder.OpenElement(49, "button");
                builder.AddAttribute(50, "type", "button");
                builder.AddAttribute(51, "class", "pellabex-knopf pellabex-flotte-aktion");
                builder.AddAttribute(52, "disabled", !Aktiv);
                builder.AddAttribute(53, "title", Texte.NachzugAufnehmenTitel);
                builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FehlendeAnlagenAufnehmen));
                builder.AddContent(55, Texte.NachzugAufnehmen);
                builder.CloseElement();
                builder.CloseElement();
            }

            if (_wert.Einheiten.Count == 0)
            {
                builder.OpenElement(56, "p");
                builder.AddAttribute(57, "class", "pellabex-flotte-leer");
                builder.AddContent(58, Texte.KeineEinheit);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(59, "div");
                builder.AddAttribute(60, "class", "pellabex-flotte-einheiten");
                // Units render in list order. Each article is keyed by unit Id in EinheitRendern,
                // so inserting a copy or removing a unit does not move expanded panels or field
                // state to a neighbour.
                foreach (var einheit in _wert.Einheiten)
                {
                    EinheitRendern(builder, einheit);
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            // The method group is cast to RenderFragment so the overlay calls QuellenwahlRendern
            // with its own builder. That method renders nothing while _quellenwahlOffen is false.
            builder.OpenComponent<Ueberlagerung>(300);
            builder.AddComponentParameter(301, "Offen", _quellenwahlOffen);
            builder.AddComponentParameter(302, "Titel", Texte.QuelleTitel);
            builder.AddComponentParameter(303, "Geschlossen", EventCallback.Factory.Create(this, QuellenwahlSchliessen));
            builder.AddComponentParameter(304, "SchliessenText", Texte.Abbrechen);
            builder.AddComponentParameter(305, "KindInhalt", (RenderFragment)QuellenwahlRendern);
            builder.CloseComponent();

            // Its answer arrives in UebernahmeBeantwortet as a bool?, where null counts as no.
            builder.OpenComponent<Rueckfrage>(306);
            builder.AddComponentParameter(307, "Offen", _uebernahmeFrage);
            builder.AddComponentParameter(308, "TitelText", Texte.UebernahmeTitel);
            builder.AddComponentParameter(309, "Frage", _uebernahmeText);
            builder.AddComponentParameter(310, "Beantwortet", EventCallback.Factory.Create<bool?>(this, UebernahmeBeantwortet));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Called once per unit inside the same parent element, so sequence numbers 100 to 140
        /// repeat across iterations. SetKey makes each article identifiable. Unit ids must
        /// therefore be unique, because they serve as render keys and as entries in the open and
        /// ticked sets.
        /// </summary>
        private void EinheitRendern(RenderTreeBuilder builder, FlottenEinheit einheit)
        {
            bool offen = _offeneEinheiten.Contains(einheit.Id);
            builder.OpenElement(100, "article");
            builder.AddAttribute(101, "class", "pellabex-flotte-einheit");
            builder.AddAttribute(102, "data-einheit-id", einheit.Id);
            builder.SetKey(einheit.Id);

            builder.OpenElement(103, "div");
            builder.AddAttribute(104, "class", "pellabex-flotte-einheit__kopf");
            // The tick box exists only when a takeover delegate is bound. Its checked state comes
            // from _gewaehlt, which WahlUmschalten updates.
            if (EinheitenUebernehmen != null)
            {
                builder.OpenElement(105, "input");
                builder.AddAttribute(106, "type", "checkbox");
                builder.AddAttribute(107, "class", "pellabex-flotte-einheit__wahl");
                builder.AddAttribute(108, "checked", _gewaehlt.Contains(einheit.Id));
                builder.AddAttribute(109, "aria-label", string.Format(CultureInfo.CurrentCulture, Texte.AuswahlAria, EinheitName(einheit)));
                // The lambda captures this unit object, so the handler acts on it even after the
                // list has been reordered.
                builder.AddAttribute(110, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => WahlUmschalten(einheit, e)));
                builder.CloseElement();
            }
            builder.OpenElement(111, "button");
            builder.AddAttribute(112, "type", "button");
            builder.AddAttribute(113, "class", "pellabex-flotte-einheit__umschalter");
            builder.AddAttribute(114, "aria-expanded", offen ? "true" : "false");
            // Points at the id of the detail panel, which exists in the DOM only while the unit is
            // expanded.
            builder.AddAttribute(115, "aria-controls", InhaltId(einheit));
            // Only toggles view state, so no change is reported to the parent.
            builder.AddAttribute(116, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OffenUmschalten(einheit)));
            builder.OpenElement(117, "span");
            builder.AddAttribute(118, "aria-hidden", "true");
            builder.AddContent(119, offen ? "▾" : "▸");
            builder.CloseElement();
            builder.OpenElement(120, "span");
            builder.AddAttribute(121, "class", "pellabex-flotte-einheit__name");
            builder.AddContent(122, EinheitName(einheit));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(123, "div");
            builder.AddAttribute(124, "class", "pellabex-flotte-einheit__aktionen");
            builder.AddAttribute(125, "aria-label", Texte.EinheitAktionen);
            builder.OpenElement(126, "button");
            builder.AddAttribute(127, "type", "button");
            builder.AddAttribute(128, "class", "pellabex-knopf pellabex-flotte-aktion");
            builder.AddAttribute(129, "disabled", !Aktiv);
            builder.AddAttribute(130, "aria-label", string.Format(Texte.KopierenAria, EinheitName(einheit)));
            builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EinheitKopieren(einheit)));
            builder.AddContent(132, Texte.Kopieren);
            builder.CloseElement();
            builder.OpenElement(133, "button");
            builder.AddAttribute(134, "type", "button");
            builder.AddAttribute(135, "class", "pellabex-knopf pellabex-flotte-aktion");
            builder.AddAttribute(136, "disabled", !Aktiv);
            builder.AddAttribute(137, "aria-label", string.Format(Texte.EntfernenAria, EinheitName(einheit)));
            builder.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EinheitEntfernen(einheit)));
            builder.AddContent(139, Texte.Entfernen);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            if (offen)
            {
                // The region resets sequence numbering, so EinheitInhaltRendern can count from 0
                // without clashing with the numbers used here.
                builder.OpenRegion(140);
                EinheitInhaltRendern(builder, einheit);
                builder.CloseRegion();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Every numeric field goes through ZahlenfeldRendern with a setter lambda that writes one
        /// property of this unit. EinheitZahlSetzen then applies the value and calls Melden.
        /// Percent fields show the stored fraction times 100 and divide the input by 100 again.
        /// </summary>
        private void EinheitInhaltRendern(RenderTreeBuilder builder, FlottenEinheit einheit)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", InhaltId(einheit));
            builder.AddAttribute(2, "class", "pellabex-flotte-einheit__inhalt");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "pellabex-flotte-untergruppe");
            builder.OpenElement(5, "h4");
            builder.AddContent(6, Texte.Technik);
            builder.CloseElement();
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "pellabex-flotte-feldraster");
            builder.OpenComponent<Textfeld>(9);
            builder.AddComponentParameter(10, "Bezeichnung", Texte.Name);
            builder.AddComponentParameter(11, "Wert", einheit.Name);
            builder.AddComponentParameter(12, "NurLesen", !Aktiv);
            builder.AddComponentParameter(13, "WertChanged", EventCallback.Factory.Create<string>(this, v => EinheitNameSetzen(einheit, v)));
            builder.CloseComponent();
            // The field has a minimum of 0 and no maximum. Clearing the field passes null, which
            // leaves the stored capacity unchanged.
            ZahlenfeldRendern(builder, 14, Texte.Kapazitaet, "kWh", einheit.KapazitaetKWh, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.KapazitaetKWh = x, v));
            ZahlenfeldRendern(builder, 15, Texte.Ladeleistung, "kW", einheit.LadeleistungKw, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.LadeleistungKw = x, v));
            ZahlenfeldRendern(builder, 16, Texte.Entladeleistung, "kW", einheit.EntladeleistungKw, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.EntladeleistungKw = x, v));
            // Efficiency is stored as a fraction. 0.95 shows as 95, and typing 92 stores 0.92. The
            // minimum of 0.01 percent keeps zero out at the field level.
            ZahlenfeldRendern(builder, 17, Texte.Ladewirkungsgrad, "%", einheit.Ladewirkungsgrad * 100, 0.01, 100, v => EinheitZahlSetzen(einheit, x => einheit.Ladewirkungsgrad = x / 100, v));
            ZahlenfeldRendern(builder, 18, Texte.Entladewirkungsgrad, "%", einheit.Entladewirkungsgrad * 100, 0.01, 100, v => EinheitZahlSetzen(einheit, x => einheit.Entladewirkungsgrad = x / 100, v));
            // The SoC bounds use the same percent conversion, limited to 0 to 100. SocStart also
            // seeds a missing end-energy target as capacity times SocStart.
            ZahlenfeldRendern(builder, 19, Texte.SocMin, "%", einheit.SocMin * 100, 0, 100, v => EinheitZahlSetzen(einheit, x => einheit.SocMin = x / 100, v));
            ZahlenfeldRendern(builder, 20, Texte.SocMax, "%", einheit.SocMax * 100, 0, 100, v => EinheitZahlSetzen(einheit, x => einheit.SocMax = x / 100, v));
            ZahlenfeldRendern(builder, 21, Texte.SocStart, "%", einheit.SocStart * 100, 0, 100, v => EinheitZahlSetzen(einheit, x => einheit.SocStart = x / 100, v));
            ZahlenfeldRendern(builder, 22, Texte.PeakReserve, "kWh", einheit.PeakReserveKWh, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.PeakReserveKWh = x, v));
            ZahlenfeldRendern(builder, 23, Texte.Hilfsverbrauch, "kW", einheit.HilfsverbrauchKw, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.HilfsverbrauchKw = x, v));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "pellabex-flotte-untergruppe");
            builder.OpenElement(26, "h4");
            builder.AddContent(27, Texte.AlterungUndGrenzkosten);
            builder.CloseElement();
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "pellabex-flotte-feldraster");
            ZahlenfeldRendern(builder, 30, Texte.Grenzverschleiss, "€/kWh", einheit.GrenzverschleissEuroProKWhEntladung, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.GrenzverschleissEuroProKWhEntladung = x, v));
            builder.CloseElement();
            builder.OpenElement(31, "p");
            builder.AddAttribute(32, "class", "pellabex-flotte-hinweis");
            builder.AddContent(33, Texte.RainflowHinweis);
            builder.CloseElement();
            if (einheit.RainflowKurve.Count == 0)
            {
                builder.OpenElement(34, "p");
                builder.AddAttribute(35, "class", "pellabex-flotte-leer");
                builder.AddContent(36, Texte.KeineRainflowKennlinie);
                builder.CloseElement();
            }
            // A null result means no finding. Otherwise Punktnummer is compared with pos + 1, so
            // it counts points from 1, and only that one row is marked invalid and followed by the
            // finding text.
            var kurvenbefund = FlottenPlausibilitaet.Kurvenbefund(einheit);
            for (int i = 0; i < einheit.RainflowKurve.Count; i++)
            {
                // The copy gives every lambda below its own index. All closures capturing the for
                // variable i itself would see its final value.
                int pos = i;
                var punkt = einheit.RainflowKurve[pos];
                // Example: a finding with Punktnummer 3 marks the row where pos is 2, the third
                // point of the curve.
                bool punktfehlerhaft = kurvenbefund?.Punktnummer == pos + 1;
                builder.OpenElement(37, "div");
                builder.AddAttribute(38, "class", "pellabex-flotte-feldraster" + (punktfehlerhaft ? " pellabex-flotte-feldraster--fehler" : ""));
                // A null value omits the attribute entirely, so rows without a finding carry no
                // aria-invalid.
                builder.AddAttribute(39, "aria-invalid", punktfehlerhaft ? "true" : null);
                // The rows are keyed by index, so removing a point shifts the keys of all later
                // rows down by one.
                builder.SetKey(pos);
                // Depth of discharge is stored as a fraction and shown in percent. 0.8 appears as
                // 80, and the label gets the point number pos + 1.
                ZahlenfeldRendern(builder, 40, string.Format(Texte.Entladetiefe, pos + 1), "%", punkt.Entladetiefe * 100, 0, 100, v => RainflowZahlSetzen(einheit, punkt, x => punkt.Entladetiefe = x / 100, v));
                ZahlenfeldRendern(builder, 41, string.Format(Texte.ZyklenBisEol, pos + 1), "Zyklen", punkt.ZyklenBisEol, 0, null, v => RainflowZahlSetzen(einheit, punkt, x => punkt.ZyklenBisEol = x, v));
                builder.OpenElement(42, "button");
                builder.AddAttribute(43, "type", "button");
                builder.AddAttribute(44, "class", "pellabex-knopf pellabex-flotte-aktion");
                builder.AddAttribute(45, "disabled", !Aktiv);
                builder.AddAttribute(46, "aria-label", string.Format(Texte.RainflowPunktEntfernenAria, pos + 1));
                // The handler captures the point object itself. Removal therefore works by
                // reference, not by index.
                builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RainflowPunktEntfernen(einheit, punkt)));
                builder.AddContent(48, Texte.PunktEntfernen);
                builder.CloseElement();
                builder.CloseElement();
                if (punktfehlerhaft)
                {
                    builder.OpenElement(49, "p");
                    builder.AddAttribute(50, "class", "pellabex-flotte-hinweis pellabex-flotte-hinweis--problem");
                    builder.AddAttribute(51, "role", "status");
                    builder.AddContent(52, kurvenbefund.Text);
                    builder.CloseElement();
                }
            }
            builder.OpenElement(53, "button");
            builder.AddAttribute(54, "type", "button");
            builder.AddAttribute(55, "class", "pellabex-knopf pellabex-flotte-aktion");
            builder.AddAttribute(56, "disabled", !Aktiv);
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RainflowPunktHinzufuegen(einheit)));
            builder.AddContent(58, Texte.PunktHinzufuegen);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "pellabex-flotte-untergruppe");
            builder.OpenElement(61, "h4");
            builder.AddContent(62, Texte.KostenDieserEinheit);
            builder.CloseElement();
            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "pellabex-flotte-feldraster");
            builder.OpenComponent<Schalter>(65);
            builder.AddComponentParameter(66, "Bezeichnung", Texte.EigeneKosten);
            builder.AddComponentParameter(67, "Wert", einheit.EigeneKosten);
            builder.AddComponentParameter(68, "Aktiv", Aktiv);
            builder.AddComponentParameter(69, "WertChanged", EventCallback.Factory.Create<bool>(this, v => EinheitBoolSetzen(einheit, x => einheit.EigeneKosten = x, v)));
            builder.CloseComponent();
            // The cost fields render only while EigeneKosten is on. Switching it off hides them
            // but leaves the stored values untouched.
            if (einheit.EigeneKosten)
            {
                ZahlenfeldRendern(builder, 70, Texte.InvestitionFix, "€", einheit.InvestitionEuro, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.InvestitionEuro = x, v));
                ZahlenfeldRendern(builder, 71, Texte.InvestitionKapazitaet, "€/kWh", einheit.InvestitionEuroProKWh, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.InvestitionEuroProKWh = x, v));
                ZahlenfeldRendern(builder, 72, Texte.InvestitionLeistung, "€/kW", einheit.InvestitionEuroProKw, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.InvestitionEuroProKw = x, v));
                ZahlenfeldRendern(builder, 73, Texte.OpexFix, "€/a", einheit.JaehrlicheFixeOpexEuro, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.JaehrlicheFixeOpexEuro = x, v));
                ZahlenfeldRendern(builder, 74, Texte.OpexKapazitaet, "€/(kWh·a)", einheit.JaehrlicheOpexEuroProKWhKapazitaet, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.JaehrlicheOpexEuroProKWhKapazitaet = x, v));
                ZahlenfeldRendern(builder, 75, Texte.OpexLeistung, "€/(kW·a)", einheit.JaehrlicheOpexEuroProKw, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.JaehrlicheOpexEuroProKw = x, v));
                ZahlenfeldRendern(builder, 76, Texte.Durchsatzkosten, "€/kWh", einheit.DurchsatzkostenEuroProKWhEntladung, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.DurchsatzkostenEuroProKWhEntladung = x, v));
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "pellabex-flotte-untergruppe");
            builder.OpenElement(79, "h4");
            builder.AddContent(80, Texte.ErsatzUndRestwert);
            builder.CloseElement();
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", "pellabex-flotte-feldraster");
            ZahlenfeldRendern(builder, 83, Texte.Ersatzkosten, "€", einheit.ErsatzkostenEuro, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.ErsatzkostenEuro = x, v));
            builder.OpenComponent<Ganzzahlfeld>(84);
            builder.AddComponentParameter(85, "Bezeichnung", Texte.Ersatzintervall);
            builder.AddComponentParameter(86, "Einheit", "Jahre");
            // The cast gives Ganzzahlfeld the nullable type it expects. A cleared input arrives as
            // null and is ignored by EinheitGanzSetzen.
            builder.AddComponentParameter(87, "Wert", (int?)einheit.ErsatzintervallJahre);
            builder.AddComponentParameter(88, "Min", (int?)0);
            builder.AddComponentParameter(89, "Aktiv", Aktiv);
            builder.AddComponentParameter(90, "WertChanged", EventCallback.Factory.Create<int?>(this, v => EinheitGanzSetzen(einheit, x => einheit.ErsatzintervallJahre = x, v)));
            builder.CloseComponent();
            ZahlenfeldRendern(builder, 91, Texte.RestwertEinheit, "€", einheit.RestwertEuro, 0, null, v => EinheitZahlSetzen(einheit, x => einheit.RestwertEuro = x, v));
            builder.CloseElement();
            builder.OpenElement(92, "p");
            builder.AddAttribute(93, "class", "pellabex-flotte-hinweis pellabex-flotte-ersatzvorgabe");
            builder.AddContent(94, ErsatzintervallHinweis);
            builder.CloseElement();
            builder.OpenElement(95, "p");
            builder.AddAttribute(96, "class", "pellabex-flotte-hinweis pellabex-flotte-restwert-altfeld");
            builder.AddContent(97, Texte.RestwertAltfeld);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Each call opens a region at the caller's sequence number, so the Zahlenfeld inside can
        /// always use 0 to 7. Max is set only when given, otherwise the parameter is left out. The
        /// callback wraps the caller's setter lambda.
        /// </summary>
        private void ZahlenfeldRendern(RenderTreeBuilder builder, int sequenz, string bezeichnung, string masseinheit, double wert, double min, double? max, Func<double?, Task> geaendert)
        {
            builder.OpenRegion(sequenz);
            builder.OpenComponent<Zahlenfeld>(0);
            builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
            builder.AddComponentParameter(2, "Einheit", masseinheit);
            builder.AddComponentParameter(3, "Wert", (double?)wert);
            builder.AddComponentParameter(4, "Min", (double?)min);
            if (max.HasValue)
            {
                builder.AddComponentParameter(5, "Max", max);
            }
            builder.AddComponentParameter(6, "Aktiv", Aktiv);
            builder.AddComponentParameter(7, "WertChanged", EventCallback.Factory.Create<double?>(this, geaendert));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Runs as the overlay's child content. It shows the source option group, then the plant
        /// table or catalog list depending on _quelle, then the cancel and confirm buttons.
        /// </summary>
        private void QuellenwahlRendern(RenderTreeBuilder builder)
        {
            // Returning early keeps the content out of the tree while the overlay is closed.
            if (!_quellenwahlOffen)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pellabex-flotte-quellenwahl");
            builder.OpenComponent<Optionsgruppe>(2);
            builder.AddComponentParameter(3, "Bezeichnung", Texte.QuelleFrage);
            builder.AddComponentParameter(4, "Eintraege", Quelleneintraege);
            builder.AddComponentParameter(5, "Beschreibungen", Quellenbeschreibungen);
            builder.AddComponentParameter(6, "Auswahl", (int?)_quelle);
            builder.AddComponentParameter(7, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, QuelleSetzen));
            builder.CloseComponent();

            if (_quelle == QuelleAnlage)
            {
                if (_kandidaten.Count == 0)
                {
                    builder.OpenElement(8, "p");
                    builder.AddAttribute(9, "class", "pellabex-flotte-leer");
                    builder.AddContent(10, Texte.KeineAnlage);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(11, "div");
                    builder.AddAttribute(12, "class", "pellabex-flotte-anlagenliste");
                    builder.OpenElement(13, "table");
                    builder.AddAttribute(14, "class", "pellabex-tabelle");
                    builder.OpenElement(15, "thead");
                    builder.OpenElement(16, "tr");
                    builder.AddMarkupContent(17, "<th scope=\"col\"></th>");
                    builder.OpenElement(18, "th");
                    builder.AddAttribute(19, "scope", "col");
                    builder.AddContent(20, Texte.AnlageSpalteName);
                    builder.CloseElement();
                    builder.OpenElement(21, "th");
                    builder.AddAttribute(22, "scope", "col");
                    builder.AddAttribute(23, "class", "pellabex-zahl");
                    builder.AddContent(24, Texte.AnlageSpalteKapazitaet);
                    builder.CloseElement();
                    builder.OpenElement(25, "th");
                    builder.AddAttribute(26, "scope", "col");
                    builder.AddAttribute(27, "class", "pellabex-zahl");
                    builder.AddContent(28, Texte.AnlageSpalteLeistung);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.OpenElement(29, "tbody");
                    foreach (var kandidat in _kandidaten)
                    {
                        // A plant counts as represented when a unit already carries its AnlageId.
                        // Its radio is then disabled and a note is shown, so a plant cannot be
                        // added twice through the dialog.
                        bool vertreten = Vertreten(kandidat.AnlageId);
                        // A per-row local captured by the onchange lambda, so each radio sets its
                        // own plant id.
                        string wahl = kandidat.AnlageId;
                        builder.OpenElement(30, "tr");
                        builder.AddAttribute(31, "class", vertreten ? "pellabex-flotte-anlage--vertreten" : "");
                        builder.SetKey(kandidat.AnlageId);
                        builder.OpenElement(32, "td");
                        builder.OpenElement(33, "input");
                        builder.AddAttribute(34, "type", "radio");
                        builder.AddAttribute(35, "name", "flotte-anlagenwahl");
                        builder.AddAttribute(36, "value", wahl);
                        builder.AddAttribute(37, "checked", _gewaehlteAnlage == wahl);
                        builder.AddAttribute(38, "disabled", vertreten);
                        builder.AddAttribute(39, "aria-label", kandidat.Name);
                        // The change handler only records the choice. The unit is built later in
                        // QuelleUebernehmen.
                        builder.AddAttribute(40, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => _gewaehlteAnlage = wahl));
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.OpenElement(41, "td");
                        builder.AddContent(42, kandidat.Name);
                        if (vertreten)
                        {
                            builder.OpenElement(43, "span");
                            builder.AddAttribute(44, "class", "pellabex-flotte-anlage__vermerk");
                            builder.AddContent(45, Texte.AnlageVertreten);
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                        builder.OpenElement(46, "td");
                        builder.AddAttribute(47, "class", "pellabex-zahl");
                        builder.AddContent(48, Zahl(kandidat.KapazitaetKWh));
                        builder.CloseElement();
                        builder.OpenElement(49, "td");
                        builder.AddAttribute(50, "class", "pellabex-zahl");
                        builder.AddContent(51, Zahl(kandidat.LeistungKw));
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            else if (_quelle == QuelleKatalog)
            {
                if (_katalogzeilen.Count == 0)
                {
                    builder.OpenElement(52, "p");
                    builder.AddAttribute(53, "class", "pellabex-flotte-leer");
                    builder.AddContent(54, Texte.KeinKatalog);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(55, "div");
                    builder.AddAttribute(56, "class", "pellabex-flotte-katalogwahl");
                    builder.OpenComponent<Katalogliste>(57);
                    builder.AddComponentParameter(58, "Profil", Katalogprofil);
                    builder.AddComponentParameter(59, "Zeilen", _katalogzeilen);
                    builder.AddComponentParameter(60, "Filterstand", _katalogfilter);
                    builder.AddComponentParameter(61, "Gewaehlt", _gewaehlterKatalog);
                    // A null selection from the list becomes an empty string, which
                    // QuelleUebernehmbar treats as no selection.
                    builder.AddComponentParameter(62, "GewaehltChanged", EventCallback.Factory.Create<string>(this, v => _gewaehlterKatalog = v ?? ""));
                    // A double-click takes the row immediately and skips the confirm button, see
                    // KatalogsatzUebernehmen.
                    builder.AddComponentParameter(63, "Doppelklick", EventCallback.Factory.Create<Katalogfilterzeile>(this, KatalogsatzUebernehmen));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }

            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "pellabex-flotte-quellenwahl__leiste");
            builder.AddMarkupContent(66, "<span class=\"pellabex-leiste-fueller\"></span>");
            builder.OpenElement(67, "button");
            builder.AddAttribute(68, "type", "button");
            builder.AddAttribute(69, "class", "pellabex-knopf");
            builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, QuellenwahlSchliessen));
            builder.AddContent(71, Texte.Abbrechen);
            builder.CloseElement();
            builder.OpenElement(72, "button");
            builder.AddAttribute(73, "type", "button");
            builder.AddAttribute(74, "class", "pellabex-knopf pellabex-knopf--primaer");
            // The confirm button stays disabled until the chosen source has a usable selection.
            builder.AddAttribute(75, "disabled", !QuelleUebernehmbar);
            builder.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, QuelleUebernehmen));
            builder.AddContent(77, Texte.QuelleUebernehmen);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Picks the hint under the replacement fields. A positive default shows that number of
        /// years. Exactly 0 gives the text without a table, and null or a negative value gives the
        /// table text. Example: 8 formats ErsatzintervallVorgabe with 8, and -1 falls through to
        /// ErsatzintervallTabelle.
        /// </summary>
        private string ErsatzintervallHinweis
        {
            get
            {
                int? vorgabe = ErsatzintervallVorgabeJahre;
                if (vorgabe.HasValue && vorgabe.Value > 0)
                {
                    return string.Format(CultureInfo.CurrentCulture, Texte.ErsatzintervallVorgabe, vorgabe.Value);
                }
                if (vorgabe == 0)
                {
                    return Texte.ErsatzintervallOhneTabelle;
                }
                return Texte.ErsatzintervallTabelle;
            }
        }

        /// <summary>
        /// Returns a deep copy, so callers cannot change the editor's working state through it.
        /// </summary>
        public FlottenStudieKonfiguration AktuellerSnapshot => Kopie(_wert);

        public int EinheitenAnzahl => _wert.Einheiten.Count;

        /// <summary>
        /// EinheitenAnzahl is a format string that receives the current unit count.
        /// </summary>
        private string EinheitenText => string.Format(CultureInfo.CurrentCulture, Texte.EinheitenAnzahl, _wert.Einheiten.Count);

        /// <summary>
        /// Plant candidates are refreshed on every parameter update, before the early return. The
        /// configuration is rebuilt only for a new Wert reference or a changed Fassung. The first
        /// unit is expanded only when no id at all is in the open set. Ids kept from an earlier
        /// configuration therefore prevent this automatic expansion.
        /// </summary>
        protected override void OnParametersSet()
        {
            KandidatenNachziehen();
            if (ReferenceEquals(_eingangReferenz, Wert) && _gelesenFassung == Fassung)
            {
                return;
            }
            _eingangReferenz = Wert;
            _gelesenFassung = Fassung;
            // Copying keeps the parent's object apart from the working copy. Normalisieren then
            // repairs the copy, not the parameter.
            _wert = Kopie(Wert ?? new FlottenStudieKonfiguration());
            Normalisieren();
            if (_wert.Einheiten.Count > 0 && _offeneEinheiten.Count == 0)
            {
                _offeneEinheiten.Add(_wert.Einheiten[0].Id);
            }
        }

        /// <summary>
        /// Delegates are compared by reference. A parent that passes a new lambda on each render
        /// causes a re-read on every update, while an unchanged delegate is never read again. A
        /// throwing or null-returning delegate leaves the candidate list empty, and the error is
        /// only written to the console.
        /// </summary>
        private void KandidatenNachziehen()
        {
            if (ReferenceEquals(_anlagenquelle, Projektanlagen))
            {
                return;
            }
            _anlagenquelle = Projektanlagen;
            _kandidaten = Array.Empty<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat>();
            if (Projektanlagen == null)
            {
                return;
            }
            try
            {
                _kandidaten = Projektanlagen() ?? _kandidaten;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Die Speicheranlagen des Projekts konnten nicht gelesen werden: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills null sub-objects and gives each unit an Id and a positional default name. It pairs
        /// each unit with one design axis and drops axes that match no unit. A unit takes the first
        /// axis whose template Id matches. Failing that, it takes the axis at the same index if
        /// that axis has no template Id, and otherwise a new axis is appended. Mirroring the units
        /// and sizing the targets then runs as in Melden.
        /// </summary>
        private void Normalisieren()
        {
            _wert.Einheiten ??= new List<FlottenEinheit>();
            _wert.Optionen ??= new FlottenSimulationOptionen();
            _wert.Wirtschaftlichkeit ??= new FlottenWirtschaftlichkeitEingang();
            _wert.Auslegung ??= new FlottenAuslegungEingang();
            _wert.Auslegung.Achsen ??= new List<FlottenAuslegungsAchse>();
            _wert.Auslegung.Betriebsziele ??= new List<FlottenBetriebsziel>();

            for (int i = 0; i < _wert.Einheiten.Count; i++)
            {
                var einheit = _wert.Einheiten[i];
                if (string.IsNullOrWhiteSpace(einheit.Id))
                {
                    einheit.Id = NeueId();
                }
                if (string.IsNullOrWhiteSpace(einheit.Name))
                {
                    // The number is the unit's position plus one. A third unit without a name gets
                    // StandardEinheit formatted with 3.
                    einheit.Name = string.Format(CultureInfo.CurrentCulture, Texte.StandardEinheit, i + 1);
                }
                var achse = _wert.Auslegung.Achsen.FirstOrDefault(x => x.Vorlage?.Id == einheit.Id);
                // Example: units A and B with axes [template B, template without Id]. A matches no
                // Id, and axis 0 already carries B, so A gets a new axis. B matches axis 0. The
                // axis without Id is dropped below, leaving [B, A].
                if (achse == null && i < _wert.Auslegung.Achsen.Count
                    && string.IsNullOrWhiteSpace(_wert.Auslegung.Achsen[i].Vorlage?.Id))
                {
                    achse = _wert.Auslegung.Achsen[i];
                }
                if (achse == null)
                {
                    achse = NeueAchse(einheit);
                    _wert.Auslegung.Achsen.Add(achse);
                }
                else
                {
                    // Matched axes get a fresh copy of the unit as template, so template values
                    // always follow the unit.
                    achse.Vorlage = Kopie(einheit);
                }
            }
            // Removes axes whose template is missing or points to no current unit, including
            // unclaimed axes without an Id.
            _wert.Auslegung.Achsen.RemoveAll(a => a.Vorlage == null || !_wert.Einheiten.Any(e => e.Id == a.Vorlage.Id));
            SpiegelEinheiten();
            EndzieleAnpassen();
        }

        /// <summary>
        /// Runs after every data edit, in a fixed order: mirror the unit list, refresh each axis
        /// template, adjust the target list, then emit. AchseZu uses First, so every unit must
        /// already own an axis before this runs. Every add path here appends one first.
        /// </summary>
        private async Task Melden()
        {
            SpiegelEinheiten();
            foreach (var einheit in _wert.Einheiten)
            {
                AchseZu(einheit).Vorlage = Kopie(einheit);
            }
            EndzieleAnpassen();
            // The parent gets a separate copy, so later edits here do not change what it already
            // received.
            await WertChanged.InvokeAsync(Kopie(_wert));
        }

        /// <summary>
        /// Replaces the economics unit list with fresh copies each time. Anything written into that
        /// list elsewhere is overwritten on the next report.
        /// </summary>
        private void SpiegelEinheiten()
        {
            _wert.Wirtschaftlichkeit.Einheiten = _wert.Einheiten.Select(e => Kopie(e)).ToList();
        }

        /// <summary>
        /// Keeps one end-energy target per unit by position. Missing trailing entries are added
        /// from the unit at that index, and surplus entries are cut from the end.
        /// </summary>
        private void EndzieleAnpassen()
        {
            var ziele = _wert.Optionen.EndenergieZielKWh ??= new List<double>();
            while (ziele.Count < _wert.Einheiten.Count)
            {
                // Because the match is only by index, inserting a unit in the middle shifts the
                // later targets onto other units; removal drops its own entry first, and only the
                // tail is trimmed or filled here.
                var einheit = _wert.Einheiten[ziele.Count];
                // Example: a unit of 100 kWh with SocStart 0.5 gets a target of 50 kWh.
                ziele.Add(einheit.KapazitaetKWh * einheit.SocStart);
            }
            // With 3 targets and 2 units, RemoveRange(2, 1) drops the last target.
            if (ziele.Count > _wert.Einheiten.Count)
            {
                ziele.RemoveRange(_wert.Einheiten.Count, ziele.Count - _wert.Einheiten.Count);
            }
        }

        /// <summary>
        /// Without any usable source, an empty unit is added at once and no dialog opens. Otherwise
        /// the previous selections are cleared and the first offered source is preselected, in the
        /// order plant, catalog, empty. Catalog rows are loaded right away when the catalog comes
        /// first.
        /// </summary>
        private async Task EinheitHinzufuegen()
        {
            if (!QuellenwahlMoeglich)
            {
                await LeereEinheitAnlegen();
                return;
            }
            _gewaehlteAnlage = "";
            _gewaehlterKatalog = "";
            _quelle = AnlagenquelleMoeglich ? QuelleAnlage : KatalogquelleMoeglich ? QuelleKatalog : QuelleLeer;
            if (_quelle == QuelleKatalog)
            {
                KatalogzeilenLaden();
            }
            _quellenwahlOffen = true;
        }

        private async Task LeereEinheitAnlegen()
        {
            var einheit = NeueEinheit(_wert.Einheiten.Count + 1);
            await EinheitAufnehmen(einheit);
        }

        /// <summary>
        /// The common add path for the dialog. It fills a missing Id and name, appends the unit and
        /// a new axis, expands the unit, then reports. The default name numbers the unit one past
        /// the current count.
        /// </summary>
        private async Task EinheitAufnehmen(FlottenEinheit e)
        {
            if (string.IsNullOrWhiteSpace(e.Id))
            {
                e.Id = NeueId();
            }
            if (string.IsNullOrWhiteSpace(e.Name))
            {
                e.Name = string.Format(CultureInfo.CurrentCulture, Texte.StandardEinheit, _wert.Einheiten.Count + 1);
            }
            _wert.Einheiten.Add(e);
            _wert.Auslegung.Achsen.Add(NeueAchse(e));
            _offeneEinheiten.Add(e.Id);
            await Melden();
        }

        /// <summary>
        /// The plant source needs both the mapping delegate and at least one candidate. A bound
        /// delegate with an empty list does not count.
        /// </summary>
        private bool AnlagenquelleMoeglich => EinheitAusProjektanlage != null && _kandidaten.Count > 0;

        /// <summary>
        /// The catalog source needs all three catalog parameters. Whether any rows exist is checked
        /// only when the list is shown.
        /// </summary>
        private bool KatalogquelleMoeglich => EinheitAusKatalog != null && Katalogzeilen != null && Katalogprofil != null;

        private bool QuellenwahlMoeglich => AnlagenquelleMoeglich || KatalogquelleMoeglich;

        /// <summary>
        /// Builds a new list on each access, in the order plant, catalog, empty. The empty source
        /// is always present.
        /// </summary>
        private IReadOnlyList<(int, string)> Quelleneintraege
        {
            get
            {
                var eintraege = new List<(int, string)>();
                if (AnlagenquelleMoeglich)
                {
                    eintraege.Add((QuelleAnlage, Texte.QuelleAnlage));
                }
                if (KatalogquelleMoeglich)
                {
                    eintraege.Add((QuelleKatalog, Texte.QuelleKatalog));
                }
                eintraege.Add((QuelleLeer, Texte.QuelleLeer));
                return eintraege;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each access. It always holds all three descriptions, even for
        /// sources that are not offered.
        /// </summary>
        private IReadOnlyDictionary<int, string> Quellenbeschreibungen => new Dictionary<int, string>
        {
            [QuelleAnlage] = Texte.QuelleAnlageErl,
            [QuelleKatalog] = Texte.QuelleKatalogErl,
            [QuelleLeer] = Texte.QuelleLeerErl
        };

        /// <summary>
        /// A null selection falls back to the empty source. Choosing the catalog loads its rows on
        /// first use.
        /// </summary>
        private void QuelleSetzen(int? wert)
        {
            _quelle = wert.GetValueOrDefault(QuelleLeer);
            if (_quelle == QuelleKatalog)
            {
                KatalogzeilenLaden();
            }
        }

        /// <summary>
        /// Loads the rows at most once. After a non-empty result they are never fetched again. An
        /// empty, null or failing result leaves the list empty, so the next catalog selection tries
        /// again. Errors are only written to the console.
        /// </summary>
        private void KatalogzeilenLaden()
        {
            if (_katalogzeilen.Count > 0 || Katalogzeilen == null)
            {
                return;
            }
            try
            {
                _katalogzeilen = Katalogzeilen() ?? Array.Empty<Katalogfilterzeile>();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Der Speicherkatalog konnte nicht gelesen werden: " + ex.Message);
            }
        }

        private void QuellenwahlSchliessen()
        {
            _quellenwahlOffen = false;
        }

        /// <summary>
        /// The plant source needs a chosen plant id. The catalog source needs a key that still
        /// resolves among the loaded rows. The empty source can always be taken.
        /// </summary>
        private bool QuelleUebernehmbar
        {
            get
            {
                switch (_quelle)
                {
                    case QuelleAnlage:
                        return _gewaehlteAnlage.Length > 0;
                    case QuelleKatalog:
                        return KatalogzeileZu(_gewaehlterKatalog) != null;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// A linear ordinal search by Schluessel. A null or empty key returns null without
        /// searching.
        /// </summary>
        private Katalogfilterzeile KatalogzeileZu(string schluessel)
        {
            if (string.IsNullOrEmpty(schluessel))
            {
                return null;
            }
            foreach (var zeile in _katalogzeilen)
            {
                if (string.Equals(zeile.Schluessel, schluessel, StringComparison.Ordinal))
                {
                    return zeile;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the unit from the chosen source: a plant by its AnlageId, a catalog row by its
        /// Id, or an empty template. The dialog closes in every case. If the delegate gives null,
        /// nothing is added and no message is shown.
        /// </summary>
        private async Task QuelleUebernehmen()
        {
            FlottenEinheit neu;
            switch (_quelle)
            {
                case QuelleAnlage:
                    neu = EinheitAusProjektanlage?.Invoke(_gewaehlteAnlage);
                    break;
                case QuelleKatalog:
                    var zeile = KatalogzeileZu(_gewaehlterKatalog);
                    neu = zeile != null ? EinheitAusKatalog?.Invoke(zeile.Id) : null;
                    break;
                default:
                    neu = NeueEinheit(_wert.Einheiten.Count + 1);
                    break;
            }
            _quellenwahlOffen = false;
            if (neu == null)
            {
                return;
            }
            await EinheitAufnehmen(neu);
        }

        /// <summary>
        /// The double-click path. It records the row's key and builds the unit directly from the
        /// row Id. A null row or a null delegate result only closes the dialog.
        /// </summary>
        private async Task KatalogsatzUebernehmen(Katalogfilterzeile zeile)
        {
            _gewaehlterKatalog = zeile?.Schluessel ?? "";
            var neu = zeile == null ? null : EinheitAusKatalog?.Invoke(zeile.Id);
            _quellenwahlOffen = false;
            if (neu == null)
            {
                return;
            }
            await EinheitAufnehmen(neu);
        }

        /// <summary>
        /// Candidates whose AnlageId appears on no unit, in candidate order. The list is empty when
        /// the plant mapping delegate is missing.
        /// </summary>
        private IReadOnlyList<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat> FehlendeAnlagen
        {
            get
            {
                if (EinheitAusProjektanlage == null || _kandidaten.Count == 0)
                {
                    return Array.Empty<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat>();
                }
                var fehlend = new List<SpeicherFlottenStudieCtrl.FlottenAnlagenkandidat>();
                foreach (var kandidat in _kandidaten)
                {
                    if (!Vertreten(kandidat.AnlageId))
                    {
                        fehlend.Add(kandidat);
                    }
                }
                return fehlend;
            }
        }

        /// <summary>
        /// An ordinal comparison against every unit. Two null ids compare equal, so a candidate
        /// without AnlageId counts as represented as soon as some unit has none.
        /// </summary>
        private bool Vertreten(string anlageId)
        {
            return _wert.Einheiten.Any(e => string.Equals(e.AnlageId, anlageId, StringComparison.Ordinal));
        }

        /// <summary>
        /// Exactly one missing plant uses NachzugEine with just the name. Any other count uses
        /// Nachzug with the count and the comma-separated names. Example: two missing plants P1 and
        /// P2 give Nachzug formatted with 2 and "P1, P2".
        /// </summary>
        private string NachzugText
        {
            get
            {
                var fehlend = FehlendeAnlagen;
                string namen = string.Join(", ", fehlend.Select(x => x.Name));
                if (fehlend.Count != 1)
                {
                    return string.Format(CultureInfo.CurrentCulture, Texte.Nachzug, fehlend.Count, namen);
                }
                return string.Format(CultureInfo.CurrentCulture, Texte.NachzugEine, namen);
            }
        }

        /// <summary>
        /// Adds a unit for every missing plant in one go and reports once at the end, only if
        /// something was added. The foreach walks the list returned at the start, so units added in
        /// the loop do not change what is enumerated. Null results from the delegate are skipped.
        /// </summary>
        private async Task FehlendeAnlagenAufnehmen()
        {
            if (EinheitAusProjektanlage == null)
            {
                return;
            }
            bool geaendert = false;
            foreach (var kandidat in FehlendeAnlagen)
            {
                var einheit = EinheitAusProjektanlage(kandidat.AnlageId);
                if (einheit == null)
                {
                    continue;
                }
                if (string.IsNullOrWhiteSpace(einheit.Id))
                {
                    einheit.Id = NeueId();
                }
                if (string.IsNullOrWhiteSpace(einheit.Name))
                {
                    // Default names count up as units are added. With 2 units, the next two
                    // unnamed plants become numbers 3 and 4.
                    einheit.Name = string.Format(CultureInfo.CurrentCulture, Texte.StandardEinheit, _wert.Einheiten.Count + 1);
                }
                _wert.Einheiten.Add(einheit);
                _wert.Auslegung.Achsen.Add(NeueAchse(einheit));
                _offeneEinheiten.Add(einheit.Id);
                geaendert = true;
            }
            if (geaendert)
            {
                await Melden();
            }
        }

        /// <summary>
        /// Up to two decimals in the current culture. 12.5 gives "12.5" or "12,5" depending on
        /// culture, and 100 gives "100".
        /// </summary>
        private static string Zahl(double wert)
        {
            return wert.ToString("0.##", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The copy gets a new Id and no AnlageId, so the plant stays represented only by the
        /// original. The name gets a copy suffix on the display name. The copy is inserted right
        /// after the source. Its axis is a copy of the source's axis with the copy as template,
        /// placed at the same index, capped at the axis count.
        /// </summary>
        private async Task EinheitKopieren(FlottenEinheit quelle)
        {
            var kopie = Kopie(quelle);
            kopie.Id = NeueId();
            kopie.AnlageId = null;
            kopie.Name = EinheitName(quelle) + " – Kopie";
            int index = _wert.Einheiten.IndexOf(quelle) + 1;
            _wert.Einheiten.Insert(index, kopie);
            var achse = Kopie(AchseZu(quelle));
            achse.Vorlage = Kopie(kopie);
            _wert.Auslegung.Achsen.Insert(Math.Min(index, _wert.Auslegung.Achsen.Count), achse);
            _offeneEinheiten.Add(kopie.Id);
            await Melden();
        }

        /// <summary>
        /// The target at the unit's index is removed before the unit itself, so later targets keep
        /// their units. Melden then trims or fills only the tail. The unit's axes and its expanded
        /// state go as well.
        /// </summary>
        private async Task EinheitEntfernen(FlottenEinheit einheit)
        {
            var ziele = _wert.Optionen.EndenergieZielKWh;
            int index = _wert.Einheiten.IndexOf(einheit);
            if (ziele != null && index >= 0 && index < ziele.Count)
            {
                ziele.RemoveAt(index);
            }
            _wert.Einheiten.Remove(einheit);
            _wert.Auslegung.Achsen.RemoveAll(x => x.Vorlage?.Id == einheit.Id);
            _offeneEinheiten.Remove(einheit.Id);
            await Melden();
        }

        private void OffenUmschalten(FlottenEinheit einheit)
        {
            // HashSet.Add returns false when the id is already present, and then the id is
            // removed. One call therefore toggles in both directions.
            if (!_offeneEinheiten.Add(einheit.Id))
            {
                _offeneEinheiten.Remove(einheit.Id);
            }
        }

        /// <summary>
        /// An empty name is stored as typed. The header falls back to the Unbenannt text, and only
        /// a fresh Normalisieren replaces the name.
        /// </summary>
        private async Task EinheitNameSetzen(FlottenEinheit e, string wert)
        {
            e.Name = wert;
            await Melden();
        }

        private async Task EinheitBoolSetzen(FlottenEinheit e, Action<bool> setzen, bool wert)
        {
            setzen(wert);
            await Melden();
        }

        /// <summary>
        /// A null value, from a cleared field, leaves the property unchanged but still reports the
        /// configuration.
        /// </summary>
        private async Task EinheitZahlSetzen(FlottenEinheit e, Action<double> setzen, double? wert)
        {
            if (wert.HasValue)
            {
                setzen(wert.Value);
            }
            await Melden();
        }

        private async Task EinheitGanzSetzen(FlottenEinheit e, Action<int> setzen, int? wert)
        {
            if (wert.HasValue)
            {
                setzen(wert.Value);
            }
            await Melden();
        }

        private async Task RainflowZahlSetzen(FlottenEinheit e, FlottenRainflowPunkt p, Action<double> setzen, double? wert)
        {
            if (wert.HasValue)
            {
                setzen(wert.Value);
            }
            await Melden();
        }

        /// <summary>
        /// Creates the curve if it is null and appends a point with the type's default values,
        /// shown as the last row.
        /// </summary>
        private async Task RainflowPunktHinzufuegen(FlottenEinheit e)
        {
            e.RainflowKurve ??= new List<FlottenRainflowPunkt>();
            e.RainflowKurve.Add(new FlottenRainflowPunkt());
            await Melden();
        }

        private async Task RainflowPunktEntfernen(FlottenEinheit e, FlottenRainflowPunkt p)
        {
            e.RainflowKurve.Remove(p);
            await Melden();
        }

        /// <summary>
        /// Stores a copy of the options, or fresh defaults for null. Melden then resizes the target
        /// list, so a list of the wrong length from the child gets trimmed or filled.
        /// </summary>
        private async Task BetriebsoptionenSetzen(FlottenSimulationOptionen wert)
        {
            _wert.Optionen = Kopie(wert ?? new FlottenSimulationOptionen());
            await Melden();
        }

        /// <summary>
        /// Ticked units in list order. Ids of units that no longer exist are skipped.
        /// </summary>
        public IReadOnlyList<FlottenEinheit> GewaehlteEinheiten => _wert.Einheiten.Where(e => _gewaehlt.Contains(e.Id)).ToList();

        /// <summary>
        /// Runs parallel to GewaehlteEinheiten, giving each unit its axis's AnzahlVon but at least
        /// 1. Example: AnzahlVon 0 gives 1, and 3 stays 3.
        /// </summary>
        public IReadOnlyList<int> GewaehlteStueckzahlen => GewaehlteEinheiten.Select(e => Math.Max(1, StueckzahlZu(e))).ToList();

        /// <summary>
        /// A unit without an axis counts as one piece.
        /// </summary>
        private int StueckzahlZu(FlottenEinheit e)
        {
            return _wert.Auslegung.Achsen.FirstOrDefault(x => x.Vorlage?.Id == e.Id)?.AnzahlVon ?? 1;
        }

        private void WahlUmschalten(FlottenEinheit e, ChangeEventArgs args)
        {
            // The value may arrive as a bool or as text. Text that does not parse as true, or a
            // null value, unticks the unit.
            bool an = args.Value is bool wert
                ? wert
                : bool.TryParse(args.Value?.ToString(), out bool gelesen) && gelesen;
            if (an)
            {
                _gewaehlt.Add(e.Id);
                return;
            }
            _gewaehlt.Remove(e.Id);
        }

        /// <summary>
        /// Tooltip for the takeover button. Read-only mode wins over an empty selection, and an
        /// empty string means the takeover is possible.
        /// </summary>
        private string UebernahmeGrund
        {
            get
            {
                if (Schreibgeschuetzt)
                {
                    return Texte.UebernahmeGesperrt;
                }
                return _gewaehlt.Count == 0 ? Texte.UebernahmeKeine : "";
            }
        }

        /// <summary>
        /// Does nothing when inactive or without a delegate. It reports the read-only state or an
        /// empty selection through Uebernommen. Otherwise it builds the question from the preview's
        /// created and changed counts and opens the dialog. Nothing is taken over yet.
        /// </summary>
        private async Task UebernahmeFragen()
        {
            if (!Aktiv || EinheitenUebernehmen == null)
            {
                return;
            }
            if (Schreibgeschuetzt)
            {
                await Melde(Texte.UebernahmeGesperrt);
                return;
            }
            var einheiten = GewaehlteEinheiten;
            if (einheiten.Count == 0)
            {
                await Melde(Texte.UebernahmeKeine);
                return;
            }
            var vorschau = SpeicherFlottenStudieCtrl.Vorschau(einheiten, GewaehlteStueckzahlen);
            _uebernahmeText = string.Format(CultureInfo.CurrentCulture, Texte.UebernahmeFrage, vorschau.Angelegt, vorschau.Geaendert);
            _uebernahmeFrage = true;
        }

        /// <summary>
        /// Closes the dialog first, and null or no cancels. The selection is read again at answer
        /// time. Exceptions and failed results are reported through Uebernommen and leave
        /// everything unchanged. On success, plant ids are written back, the ticks cleared and the
        /// configuration reported, and the success text plus any hints are sent as one message.
        /// </summary>
        private async Task UebernahmeBeantwortet(bool? antwort)
        {
            _uebernahmeFrage = false;
            if (!antwort.GetValueOrDefault() || EinheitenUebernehmen == null)
            {
                return;
            }
            var einheiten = GewaehlteEinheiten;
            if (einheiten.Count == 0)
            {
                return;
            }
            FlottenUebernahmeErgebnis ergebnis;
            try
            {
                ergebnis = EinheitenUebernehmen(einheiten, GewaehlteStueckzahlen);
            }
            catch (Exception ex)
            {
                await Melde(ex.Message);
                return;
            }
            if (ergebnis == null || !ergebnis.Erfolg)
            {
                await Melde(ergebnis?.Meldung ?? "");
                return;
            }
            // Only entries with Stueck == 1 link their unit to the returned plant. Units taken
            // over with a higher count keep their AnlageId unchanged.
            foreach (var anlage in ergebnis.Anlagen.Where(x => x.Stueck == 1))
            {
                var einheit = _wert.Einheiten.FirstOrDefault(x => string.Equals(x.Id, anlage.EinheitId, StringComparison.Ordinal));
                if (einheit != null)
                {
                    // The plant id is converted with the invariant culture. The stored id
                    // therefore does not depend on the user's locale when Vertreten compares it
                    // later.
                    einheit.AnlageId = anlage.AnlageId.ToString(CultureInfo.InvariantCulture);
                }
            }
            _gewaehlt.Clear();
            await Melden();
            string erfolg = string.Format(CultureInfo.CurrentCulture, Texte.UebernahmeErfolg, ergebnis.Angelegt, ergebnis.Geaendert);
            await Melde(string.Join(" ", new[] { erfolg }.Concat(ergebnis.Hinweise ?? Enumerable.Empty<string>())));
        }

        /// <summary>
        /// Without a bound handler the text is dropped. Null is sent as an empty string.
        /// </summary>
        private Task Melde(string text)
        {
            if (!Uebernommen.HasDelegate)
            {
                return Task.CompletedTask;
            }
            return Uebernommen.InvokeAsync(text ?? "");
        }

        /// <summary>
        /// First throws when no axis has this unit's Id. Callers rely on every unit having an axis,
        /// which Normalisieren and every add path ensure.
        /// </summary>
        private FlottenAuslegungsAchse AchseZu(FlottenEinheit e)
        {
            return _wert.Auslegung.Achsen.First(x => x.Vorlage?.Id == e.Id);
        }

        /// <summary>
        /// Default technical values for an empty unit. Its end-energy target becomes 100 kWh × 0.5
        /// = 50 kWh, and the remaining fields keep the type's defaults.
        /// </summary>
        private FlottenEinheit NeueEinheit(int nummer)
        {
            return new FlottenEinheit
            {
                Id = NeueId(),
                Name = string.Format(CultureInfo.CurrentCulture, Texte.StandardEinheit, nummer),
                KapazitaetKWh = 100,
                LadeleistungKw = 50,
                EntladeleistungKw = 50,
                Ladewirkungsgrad = 0.95,
                Entladewirkungsgrad = 0.95,
                SocMin = 0.1,
                SocMax = 0.9,
                SocStart = 0.5
            };
        }

        /// <summary>
        /// The new axis pins the count to 1 and the capacity range to the unit's capacity. The
        /// power range uses the unit's charge power, and the C-rate range runs from 0.5 to 2 in
        /// steps of 0.5. The template is a copy, so later edits to the unit reach it only through
        /// Melden.
        /// </summary>
        private static FlottenAuslegungsAchse NeueAchse(FlottenEinheit e)
        {
            return new FlottenAuslegungsAchse
            {
                Aktiv = true,
                Modus = default(FlottenAuslegungsmodus),
                AnzahlVon = 1,
                AnzahlBis = 1,
                KapazitaetVonKWh = e.KapazitaetKWh,
                KapazitaetBisKWh = e.KapazitaetKWh,
                KapazitaetSchrittKWh = 1,
                LeistungVonKw = e.LadeleistungKw,
                LeistungBisKw = e.LadeleistungKw,
                LeistungSchrittKw = 1,
                CRateVon = 0.5,
                CRateBis = 2,
                CRateSchritt = 0.5,
                Vorlage = Kopie(e)
            };
        }

        /// <summary>
        /// "sp-" followed by a Guid as 32 hex digits without hyphens. That is unique enough to
        /// serve as render key and set entry.
        /// </summary>
        private static string NeueId()
        {
            return "sp-" + Guid.NewGuid().ToString("N");
        }

        private string EinheitName(FlottenEinheit e)
        {
            return string.IsNullOrWhiteSpace(e.Name) ? Texte.Unbenannt : e.Name;
        }

        /// <summary>
        /// Replaces every character except letters, digits and hyphens with a hyphen to form the
        /// panel's DOM id. Example: "sp-a_b" becomes "flotte-einheit-sp-a-b", so "sp-a.b" maps to
        /// the same id.
        /// </summary>
        private static string InhaltId(FlottenEinheit e)
        {
            return "flotte-einheit-" + string.Concat(e.Id.Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : '-'));
        }

        /// <summary>
        /// Builds a deep copy. Each null part of the source becomes a fresh default object, so the
        /// result never has null sub-objects.
        /// </summary>
        private static FlottenStudieKonfiguration Kopie(FlottenStudieKonfiguration q)
        {
            return new FlottenStudieKonfiguration
            {
                Einheiten = (q.Einheiten ?? new List<FlottenEinheit>()).Select(e => Kopie(e)).ToList(),
                Optionen = Kopie(q.Optionen ?? new FlottenSimulationOptionen()),
                Tarif = Kopie(q.Tarif ?? new FlottenTarif()),
                Wirtschaftlichkeit = Kopie(q.Wirtschaftlichkeit ?? new FlottenWirtschaftlichkeitEingang()),
                Auslegung = Kopie(q.Auslegung ?? new FlottenAuslegungEingang())
            };
        }

        /// <summary>
        /// The rainflow points are rebuilt as new objects, so editing a point in the copy leaves
        /// the source curve unchanged.
        /// </summary>
        private static FlottenEinheit Kopie(FlottenEinheit q)
        {
            return new FlottenEinheit
            {
                Id = q.Id,
                Name = q.Name,
                AnlageId = q.AnlageId,
                EigeneKosten = q.EigeneKosten,
                KapazitaetKWh = q.KapazitaetKWh,
                LadeleistungKw = q.LadeleistungKw,
                EntladeleistungKw = q.EntladeleistungKw,
                Ladewirkungsgrad = q.Ladewirkungsgrad,
                Entladewirkungsgrad = q.Entladewirkungsgrad,
                SocMin = q.SocMin,
                SocMax = q.SocMax,
                SocStart = q.SocStart,
                PeakReserveKWh = q.PeakReserveKWh,
                HilfsverbrauchKw = q.HilfsverbrauchKw,
                GrenzverschleissEuroProKWhEntladung = q.GrenzverschleissEuroProKWhEntladung,
                InvestitionEuro = q.InvestitionEuro,
                InvestitionEuroProKWh = q.InvestitionEuroProKWh,
                InvestitionEuroProKw = q.InvestitionEuroProKw,
                JaehrlicheFixeOpexEuro = q.JaehrlicheFixeOpexEuro,
                JaehrlicheOpexEuroProKWhKapazitaet = q.JaehrlicheOpexEuroProKWhKapazitaet,
                JaehrlicheOpexEuroProKw = q.JaehrlicheOpexEuroProKw,
                DurchsatzkostenEuroProKWhEntladung = q.DurchsatzkostenEuroProKWhEntladung,
                ErsatzkostenEuro = q.ErsatzkostenEuro,
                ErsatzintervallJahre = q.ErsatzintervallJahre,
                RestwertEuro = q.RestwertEuro,
                RainflowKurve = (q.RainflowKurve ?? new List<FlottenRainflowPunkt>())
                    .Select(x => new FlottenRainflowPunkt { Entladetiefe = x.Entladetiefe, ZyklenBisEol = x.ZyklenBisEol })
                    .ToList()
            };
        }

        /// <summary>
        /// The target list is copied into a new list. A null list becomes an empty one.
        /// </summary>
        private static FlottenSimulationOptionen Kopie(FlottenSimulationOptionen q)
        {
            return new FlottenSimulationOptionen
            {
                Betriebsziel = q.Betriebsziel,
                Verteilung = q.Verteilung,
                NetzbezugGrenzeKw = q.NetzbezugGrenzeKw,
                NetzeinspeisungGrenzeKw = q.NetzeinspeisungGrenzeKw,
                NetzladungErlaubt = q.NetzladungErlaubt,
                BatterieexportErlaubt = q.BatterieexportErlaubt,
                WirtschaftlicherPeakZielwertKw = q.WirtschaftlicherPeakZielwertKw,
                PeakZielAdaptiv = q.PeakZielAdaptiv,
                ArbitrageLadepreisSchwelle = q.ArbitrageLadepreisSchwelle,
                ArbitrageEntladepreisSchwelle = q.ArbitrageEntladepreisSchwelle,
                PrognoseArt = q.PrognoseArt,
                ErzeugerPrioritaet = q.ErzeugerPrioritaet,
                PlanungshorizontIntervalle = q.PlanungshorizontIntervalle,
                NeuplanungAlleIntervalle = q.NeuplanungAlleIntervalle,
                Endbedingung = q.Endbedingung,
                EndenergieZielKWh = new List<double>(q.EndenergieZielKWh ?? new List<double>()),
                EnergieAusgleichEuroProKWh = q.EnergieAusgleichEuroProKWh,
                PrognoseFallbackErlaubt = q.PrognoseFallbackErlaubt
            };
        }

        private static FlottenTarif Kopie(FlottenTarif q)
        {
            return new FlottenTarif
            {
                LeistungspreisEuroProKw = q.LeistungspreisEuroProKw,
                FixkostenEuro = q.FixkostenEuro,
                BatterieVerkaufspreisEuroProKWh = q.BatterieVerkaufspreisEuroProKWh
            };
        }

        /// <summary>
        /// Copies the unit list and the yearly accounts element by element instead of sharing them.
        /// </summary>
        private static FlottenWirtschaftlichkeitEingang Kopie(FlottenWirtschaftlichkeitEingang q)
        {
            return new FlottenWirtschaftlichkeitEingang
            {
                Einheiten = (q.Einheiten ?? new List<FlottenEinheit>()).Select(e => Kopie(e)).ToList(),
                Jahreskonten = (q.Jahreskonten ?? new List<FlottenJahreskonto>()).Select(k => Kopie(k)).ToList(),
                Kalkulationszins = q.Kalkulationszins,
                RestwertEuro = q.RestwertEuro,
                ReferenzjahrExplizitWiederholen = q.ReferenzjahrExplizitWiederholen,
                ProjektjahreBeiWiederholung = q.ProjektjahreBeiWiederholung
            };
        }

        /// <summary>
        /// The Betriebsziele list is new, but its entries are taken over as they are.
        /// </summary>
        private static FlottenAuslegungEingang Kopie(FlottenAuslegungEingang q)
        {
            return new FlottenAuslegungEingang
            {
                Achsen = (q.Achsen ?? new List<FlottenAuslegungsAchse>()).Select(a => Kopie(a)).ToList(),
                Betriebsziele = new List<FlottenBetriebsziel>(q.Betriebsziele ?? new List<FlottenBetriebsziel>()),
                MaximaleKandidaten = q.MaximaleKandidaten,
                Feinraster = q.Feinraster,
                Suchmethode = q.Suchmethode
            };
        }

        /// <summary>
        /// A missing template becomes an empty unit here. Normalisieren, working on such a copy,
        /// then treats that axis like one without an Id.
        /// </summary>
        private static FlottenAuslegungsAchse Kopie(FlottenAuslegungsAchse q)
        {
            return new FlottenAuslegungsAchse
            {
                Aktiv = q.Aktiv,
                ErsetztEinheitId = q.ErsetztEinheitId,
                Modus = q.Modus,
                AnzahlVon = q.AnzahlVon,
                AnzahlBis = q.AnzahlBis,
                KapazitaetVonKWh = q.KapazitaetVonKWh,
                KapazitaetBisKWh = q.KapazitaetBisKWh,
                KapazitaetSchrittKWh = q.KapazitaetSchrittKWh,
                LeistungVonKw = q.LeistungVonKw,
                LeistungBisKw = q.LeistungBisKw,
                LeistungSchrittKw = q.LeistungSchrittKw,
                CRateVon = q.CRateVon,
                CRateBis = q.CRateBis,
                CRateSchritt = q.CRateSchritt,
                Vorlage = Kopie(q.Vorlage ?? new FlottenEinheit())
            };
        }

        /// <summary>
        /// The reference and variant bills are copied as new objects, with null replaced by an
        /// empty bill.
        /// </summary>
        private static FlottenJahreskonto Kopie(FlottenJahreskonto q)
        {
            return new FlottenJahreskonto
            {
                Jahr = q.Jahr,
                Referenzrechnung = Kopie(q.Referenzrechnung ?? new FlottenRechnung()),
                Variantenrechnung = Kopie(q.Variantenrechnung ?? new FlottenRechnung()),
                OpexEuro = q.OpexEuro,
                DurchsatzkostenEuro = q.DurchsatzkostenEuro,
                ErsatzkostenEuro = q.ErsatzkostenEuro,
                EndenergieAusgleichEuro = q.EndenergieAusgleichEuro,
                NettoCashflowEuro = q.NettoCashflowEuro,
                IstVollstaendigesJahr = q.IstVollstaendigesJahr,
                Projektionskennzeichnung = q.Projektionskennzeichnung
            };
        }

        private static FlottenRechnung Kopie(FlottenRechnung q)
        {
            return new FlottenRechnung
            {
                EnergiekostenEuro = q.EnergiekostenEuro,
                LeistungskostenEuro = q.LeistungskostenEuro,
                FixkostenEuro = q.FixkostenEuro,
                PeakKw = q.PeakKw,
                GesamtEuro = q.GesamtEuro
            };
        }

        /// <summary>
        /// Default texts come from the resource class, and the parent may replace any of them.
        /// Several are format strings, with the placeholders filled by the editor as noted on those
        /// properties.
        /// </summary>
        public sealed class Beschriftungen
        {
            public string Titel { get; set; } = Ressourcen.FLOTTE_ED_TITEL;
            public string Erlaeuterung { get; set; } = Ressourcen.FLOTTE_ED_ERLAEUTERUNG;
            public string BetriebUndVerteilung { get; set; } = Ressourcen.FLOTTE_ED_BETRIEB_VERTEILUNG;
            public string Betriebsziel { get; set; } = Ressourcen.FLOTTE_ED_BETRIEBSZIEL;
            public string Verteilung { get; set; } = Ressourcen.FLOTTE_ED_VERTEILUNG;
            public string ErzeugerPrioritaet { get; set; } = Ressourcen.FLOTTE_ED_ERZEUGER_PRIO;
            public string PhysischeEinheiten { get; set; } = Ressourcen.FLOTTE_ED_EINHEITEN;
            public string EinheitenHinweis { get; set; } = Ressourcen.FLOTTE_ED_EINHEITEN_HINWEIS;
            public string Hinzufuegen { get; set; } = Ressourcen.FLOTTE_ED_HINZUFUEGEN;
            public string KeineEinheit { get; set; } = Ressourcen.FLOTTE_ED_KEINE_EINHEIT;
            public string EinheitAktionen { get; set; } = Ressourcen.FLOTTE_ED_EINHEIT_AKTIONEN;
            public string Kopieren { get; set; } = Ressourcen.FLOTTE_ED_KOPIEREN;
            public string Entfernen { get; set; } = Ressourcen.FLOTTE_ED_ENTFERNEN;
            /// <summary>
            /// Formatted with the unit's display name, as is EntfernenAria.
            /// </summary>
            public string KopierenAria { get; set; } = Ressourcen.FLOTTE_ED_KOPIEREN_ARIA;
            public string EntfernenAria { get; set; } = Ressourcen.FLOTTE_ED_ENTFERNEN_ARIA;
            public string Technik { get; set; } = Ressourcen.FLOTTE_ED_TECHNIK;
            public string Name { get; set; } = Ressourcen.FLOTTE_ED_NAME;
            public string Kapazitaet { get; set; } = Ressourcen.FLOTTE_ED_KAPAZITAET;
            public string Ladeleistung { get; set; } = Ressourcen.FLOTTE_ED_LADELEISTUNG;
            public string Entladeleistung { get; set; } = Ressourcen.FLOTTE_ED_ENTLADELEISTUNG;
            public string Ladewirkungsgrad { get; set; } = Ressourcen.FLOTTE_ED_LADEWIRKUNGSGRAD;
            public string Entladewirkungsgrad { get; set; } = Ressourcen.FLOTTE_ED_ENTLADEWIRKUNGSGRAD;
            public string SocMin { get; set; } = Ressourcen.FLOTTE_ED_SOC_MIN;
            public string SocMax { get; set; } = Ressourcen.FLOTTE_ED_SOC_MAX;
            public string SocStart { get; set; } = Ressourcen.FLOTTE_ED_SOC_START;
            public string PeakReserve { get; set; } = Ressourcen.FLOTTE_ED_PEAK_RESERVE;
            public string Hilfsverbrauch { get; set; } = Ressourcen.FLOTTE_ED_HILFSVERBRAUCH;
            public string AlterungUndGrenzkosten { get; set; } = Ressourcen.FLOTTE_ED_ALTERUNG;
            public string Grenzverschleiss { get; set; } = Ressourcen.FLOTTE_ED_GRENZVERSCHLEISS;
            public string RainflowHinweis { get; set; } = Ressourcen.FLOTTE_ED_RAINFLOW_HINWEIS;
            public string KeineRainflowKennlinie { get; set; } = Ressourcen.FLOTTE_ED_KEINE_RAINFLOW;
            /// <summary>
            /// Formatted with the point number counted from 1. ZyklenBisEol and
            /// RainflowPunktEntfernenAria use the same number.
            /// </summary>
            public string Entladetiefe { get; set; } = Ressourcen.FLOTTE_ED_ENTLADETIEFE;
            public string ZyklenBisEol { get; set; } = Ressourcen.FLOTTE_ED_ZYKLEN_EOL;
            public string PunktHinzufuegen { get; set; } = Ressourcen.FLOTTE_ED_PUNKT_NEU;
            public string PunktEntfernen { get; set; } = Ressourcen.FLOTTE_ED_PUNKT_WEG;
            public string RainflowPunktEntfernenAria { get; set; } = Ressourcen.FLOTTE_ED_PUNKT_WEG_ARIA;
            public string Auslegungsbereich { get; set; } = Ressourcen.FLOTTE_ED_AUSLEGUNGSBEREICH;
            public string InAuslegungVariieren { get; set; } = Ressourcen.FLOTTE_ED_VARIIEREN;
            public string Auslegungsmodus { get; set; } = Ressourcen.FLOTTE_ED_AUSLEGUNGSMODUS;
            public string AnzahlKategorie { get; set; } = Ressourcen.FLOTTE_ED_KAT_ANZAHL;
            public string KapazitaetKategorie { get; set; } = Ressourcen.FLOTTE_ED_KAT_KAPAZITAET;
            public string LeistungKategorie { get; set; } = Ressourcen.FLOTTE_ED_KAT_LEISTUNG;
            public string CRateKategorie { get; set; } = Ressourcen.FLOTTE_ED_KAT_CRATE;
            public string Von { get; set; } = Ressourcen.FLOTTE_ED_VON;
            public string Bis { get; set; } = Ressourcen.FLOTTE_ED_BIS;
            public string Schritt { get; set; } = Ressourcen.FLOTTE_ED_SCHRITT;
            public string AnzahlVon { get; set; } = Ressourcen.FLOTTE_ED_ANZAHL_VON;
            public string AnzahlBis { get; set; } = Ressourcen.FLOTTE_ED_ANZAHL_BIS;
            public string AnzahlHinweis { get; set; } = Ressourcen.FLOTTE_ED_ANZAHL_HINWEIS;
            public string KapazitaetVon { get; set; } = Ressourcen.FLOTTE_ED_KAPAZITAET_VON;
            public string KapazitaetBis { get; set; } = Ressourcen.FLOTTE_ED_KAPAZITAET_BIS;
            public string KapazitaetSchritt { get; set; } = Ressourcen.FLOTTE_ED_KAPAZITAET_SCHRITT;
            public string LeistungVon { get; set; } = Ressourcen.FLOTTE_ED_LEISTUNG_VON;
            public string LeistungBis { get; set; } = Ressourcen.FLOTTE_ED_LEISTUNG_BIS;
            public string LeistungSchritt { get; set; } = Ressourcen.FLOTTE_ED_LEISTUNG_SCHRITT;
            public string CRateVon { get; set; } = Ressourcen.FLOTTE_ED_CRATE_VON;
            public string CRateBis { get; set; } = Ressourcen.FLOTTE_ED_CRATE_BIS;
            public string CRateSchritt { get; set; } = Ressourcen.FLOTTE_ED_CRATE_SCHRITT;
            public string ErsatzUndRestwert { get; set; } = Ressourcen.FLOTTE_ED_ERSATZ_RESTWERT;
            public string KostenDieserEinheit { get; set; } = Ressourcen.FLOTTE_ED_KOSTEN_EINHEIT;
            public string EigeneKosten { get; set; } = Ressourcen.FLOTTE_ED_EIGENE_KOSTEN;
            public string InvestitionFix { get; set; } = Ressourcen.FLOTTE_ED_INVEST_FIX;
            public string InvestitionKapazitaet { get; set; } = Ressourcen.FLOTTE_ED_INVEST_KAPAZITAET;
            public string InvestitionLeistung { get; set; } = Ressourcen.FLOTTE_ED_INVEST_LEISTUNG;
            public string OpexFix { get; set; } = Ressourcen.FLOTTE_ED_OPEX_FIX;
            public string OpexKapazitaet { get; set; } = Ressourcen.FLOTTE_ED_OPEX_KAPAZITAET;
            public string OpexLeistung { get; set; } = Ressourcen.FLOTTE_ED_OPEX_LEISTUNG;
            public string Durchsatzkosten { get; set; } = Ressourcen.FLOTTE_ED_DURCHSATZKOSTEN;
            public string Ersatzkosten { get; set; } = Ressourcen.FLOTTE_ED_ERSATZKOSTEN;
            public string Ersatzintervall { get; set; } = Ressourcen.FLOTTE_ED_ERSATZINTERVALL;
            public string RestwertEinheit { get; set; } = Ressourcen.FLOTTE_ED_RESTWERT_EINHEIT;
            /// <summary>
            /// Receives the positive default interval in years, see ErsatzintervallHinweis.
            /// </summary>
            public string ErsatzintervallVorgabe { get; set; } = Ressourcen.FLOTTE_ED_ERSATZINTERVALL_VORGABE;
            public string ErsatzintervallTabelle { get; set; } = Ressourcen.FLOTTE_ED_ERSATZINTERVALL_TABELLE;
            public string ErsatzintervallOhneTabelle { get; set; } = Ressourcen.FLOTTE_ED_ERSATZINTERVALL_OHNE_TABELLE;
            public string RestwertAltfeld { get; set; } = Ressourcen.FLOTTE_ED_RESTWERT_ALTFELD;
            public string NetzUndPlanung { get; set; } = Ressourcen.FLOTTE_ED_NETZ_PLANUNG;
            public string NetzbezugGrenze { get; set; } = Ressourcen.FLOTTE_ED_BEZUGSGRENZE;
            public string NetzeinspeisungGrenze { get; set; } = Ressourcen.FLOTTE_ED_EINSPEISEGRENZE;
            public string WirtschaftlichesPeakZiel { get; set; } = Ressourcen.FLOTTE_ED_PEAKZIEL;
            public string Netzladung { get; set; } = Ressourcen.FLOTTE_ED_NETZLADUNG;
            public string Batterieexport { get; set; } = Ressourcen.FLOTTE_ED_BATTERIEEXPORT;
            public string Prognoseplanung { get; set; } = Ressourcen.FLOTTE_ED_PROGNOSEPLANUNG;
            public string Informationsstand { get; set; } = Ressourcen.FLOTTE_ED_INFORMATIONSSTAND;
            public string Planungshorizont { get; set; } = Ressourcen.FLOTTE_ED_PLANUNGSHORIZONT;
            public string Neuplanung { get; set; } = Ressourcen.FLOTTE_ED_NEUPLANUNG;
            public string Endbedingung { get; set; } = Ressourcen.FLOTTE_ED_ENDBEDINGUNG;
            public string EndenergieZiele { get; set; } = Ressourcen.FLOTTE_ED_ENDENERGIE_ZIELE;
            public string EndenergieZiel { get; set; } = Ressourcen.FLOTTE_ED_ENDENERGIE_ZIEL;
            public string Fallback { get; set; } = Ressourcen.FLOTTE_ED_FALLBACK;
            public string OracleHinweis { get; set; } = Ressourcen.FLOTTE_ED_ORACLE_HINWEIS;
            public string Jahresprojektion { get; set; } = Ressourcen.FLOTTE_ED_JAHRESPROJEKTION;
            public string EnergieausgleichHinweis { get; set; } = Ressourcen.FLOTTE_ED_AUSGLEICH_HINWEIS;
            public string JahresprojektionHinweis { get; set; } = Ressourcen.FLOTTE_ED_PROJEKTION_HINWEIS;
            public string Kalkulationszins { get; set; } = Ressourcen.FLOTTE_ED_ZINS;
            public string Projektionsart { get; set; } = Ressourcen.FLOTTE_ED_PROJEKTIONSART;
            public string Projektjahre { get; set; } = Ressourcen.FLOTTE_ED_PROJEKTJAHRE;
            public string RestwertGesamt { get; set; } = Ressourcen.FLOTTE_ED_RESTWERT_GESAMT;
            public string MaximaleKandidaten { get; set; } = Ressourcen.FLOTTE_ED_MAX_KANDIDATEN;
            /// <summary>
            /// Receives the current unit count for the header counter.
            /// </summary>
            public string EinheitenAnzahl { get; set; } = Ressourcen.FLOTTE_ED_EINHEITEN_ANZAHL;
            /// <summary>
            /// Receives the position number for default unit names, for example 3 for the third
            /// unit.
            /// </summary>
            public string StandardEinheit { get; set; } = Ressourcen.FLOTTE_ED_STANDARD_EINHEIT;
            public string Unbenannt { get; set; } = Ressourcen.FLOTTE_ED_UNBENANNT;
            public string QuelleTitel { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_TITEL;
            public string QuelleFrage { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_FRAGE;
            public string QuelleAnlage { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_ANLAGE;
            public string QuelleAnlageErl { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_ANLAGE_ERL;
            public string QuelleKatalog { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_KATALOG;
            public string QuelleKatalogErl { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_KATALOG_ERL;
            public string QuelleLeer { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_LEER;
            public string QuelleLeerErl { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_LEER_ERL;
            public string QuelleUebernehmen { get; set; } = Ressourcen.FLOTTE_ED_QUELLE_UEBERNEHMEN;
            public string Abbrechen { get; set; } = Ressourcen.FLOTTE_DLG_BTN_ABBRECHEN;
            public string AnlageSpalteName { get; set; } = Ressourcen.FLOTTE_ED_ANLAGE_SPALTE_NAME;
            public string AnlageSpalteKapazitaet { get; set; } = Ressourcen.FLOTTE_ED_ANLAGE_SPALTE_KAPAZITAET;
            public string AnlageSpalteLeistung { get; set; } = Ressourcen.FLOTTE_ED_ANLAGE_SPALTE_LEISTUNG;
            public string AnlageVertreten { get; set; } = Ressourcen.FLOTTE_ED_ANLAGE_VERTRETEN;
            public string KeineAnlage { get; set; } = Ressourcen.FLOTTE_ED_KEINE_ANLAGE;
            public string KeinKatalog { get; set; } = Ressourcen.FLOTTE_ED_KEIN_KATALOG;
            /// <summary>
            /// Receives the count of missing plants and their comma-separated names. NachzugEine
            /// below receives only the single name.
            /// </summary>
            public string Nachzug { get; set; } = Ressourcen.FLOTTE_ED_NACHZUG;
            public string NachzugEine { get; set; } = Ressourcen.FLOTTE_ED_NACHZUG_EINE;
            public string NachzugAufnehmen { get; set; } = Ressourcen.FLOTTE_ED_NACHZUG_AUFNEHMEN;
            public string NachzugAufnehmenTitel { get; set; } = Ressourcen.FLOTTE_ED_NACHZUG_AUFNEHMEN_TITEL;
            public string AuswahlAria { get; set; } = Ressourcen.FLOTTE_ED_AUSWAHL_ARIA;
            public string Uebernahme { get; set; } = Ressourcen.FLOTTE_ED_UEBERNAHME;
            public string UebernahmeTitel { get; set; } = Ressourcen.FLOTTE_ED_UEBERNAHME_TITEL;
            /// <summary>
            /// Receives the preview's created and changed counts, in that order. UebernahmeErfolg
            /// receives the same pair from the actual result.
            /// </summary>
            public string UebernahmeFrage { get; set; } = Ressourcen.FLOTTE_ED_UEBERNAHME_FRAGE;
            public string UebernahmeKeine { get; set; } = Ressourcen.FLOTTE_ED_UEBERNAHME_KEINE;
            public string UebernahmeGesperrt { get; set; } = Ressourcen.FLOTTE_ED_UEBERNAHME_GESPERRT;
            public string UebernahmeErfolg { get; set; } = Ressourcen.FLOTTE_ED_UEBERNAHME_ERFOLG;
        }
    }
}
