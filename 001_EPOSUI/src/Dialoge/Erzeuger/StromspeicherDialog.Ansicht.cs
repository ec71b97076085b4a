/*
 * Builds the Stromspeicher dialog as one root element: title, header band, up to three message
 * boxes, then the project list, the catalogue and the chosen record, each drawn by its own helper
 * into the same builder. OK and Cancel come next, and the return-path mask comes last. The helpers
 * draw only from fields the event handlers set, such as _projektZeile, _katalogZeile,
 * _loeschfrage, _parameterOffen, _felder and _detail, so each handler changes state and the next
 * render shows it. Sequence numbers restart at 0 inside each helper.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class StromspeicherDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Die Ansicht des Dialogs aus seinen Teilen: Titel und Kopfband, die Meldung, links die
    /// Stromspeicher des Projekts mit Summe, Entfernen und Energieträger, rechts der Katalog mit
    /// Übernehmen, Löschen (und seiner Frage), darunter der gewählte Satz mit seinen Kenndaten und,
    /// solange „Alle Daten“ offen ist, seinen Feldern zum Übernehmen; unten OK und Abbrechen.
    /// Die Wurzel nimmt den Fokus (<see cref="OnAfterRenderAsync"/>) und die Tasten (<see cref="BeiTaste"/>).
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-dialog " + SatzAufbauKlasse);
        // tabindex -1 lets the root take focus from code without adding it to the tab order.
        __builder.AddAttribute(2, "tabindex", "-1");
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Keeps the reference in _wurzel so that OnAfterRenderAsync can focus the root.
        __builder.AddElementReferenceCapture(4, r => _wurzel = r);

        __builder.OpenElement(5, "h2");
        __builder.AddContent(6, TitelText);
        __builder.CloseElement();
        __builder.OpenElement(7, "p");
        __builder.AddContent(8, KopfbandText);
        __builder.CloseElement();

        // Each non-empty text gets its own box, so one to three boxes can appear; empty or null
        // texts are skipped.
        foreach (var text in new[] { _meldung, _listeFehler, _satzFehler })
        {
            if (!string.IsNullOrEmpty(text))
            {
                __builder.OpenElement(9, "div");
                // One level, _meldungStufe, styles every box, so a warning level also marks the
                // list and record errors as warnings.
                __builder.AddAttribute(10, "class", _meldungStufe == WarnStufe.Warnung ? "epos-meldung epos-meldung--warnung" : "epos-meldung");
                __builder.AddContent(11, text);
                __builder.CloseElement();
            }
        }

        ProjektlisteInhalt(__builder);
        KataloglisteInhalt(__builder);
        SatzInhalt(__builder);

        // In wizard mode the dialog draws no OK or Cancel button of its own.
        if (!Wizard)
        {
            __builder.OpenElement(90, "button");
            __builder.AddAttribute(91, "type", "button");
            __builder.AddAttribute(92, "onclick", EventCallback.Factory.Create(this, () => BeiErgebnis(true)));
            __builder.AddContent(93, OkText);
            __builder.CloseElement();
            __builder.OpenElement(94, "button");
            __builder.AddAttribute(95, "type", "button");
            __builder.AddAttribute(96, "onclick", EventCallback.Factory.Create(this, Abbrechen));
            __builder.AddContent(97, AbbrechenText);
            __builder.CloseElement();
        }

        // The mask shows only while _rueckweg holds proposals and RueckwegWege is set;
        // RueckwegFertig gets the message, or null on cancel.
        Rueckwegansicht.Frage(__builder, 990, this, RueckwegWege, _rueckweg, RueckwegBleibtText, RueckwegFertig);
        __builder.CloseElement();
    }

    /// <summary>Die Stromspeicher des Projekts: je Zeile ein Eintrag zum Wählen, dazu Summe, Entfernen und der Energieträger.</summary>
    private void ProjektlisteInhalt(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-stromspeicher-projekt");
        __builder.OpenElement(2, "label");
        __builder.AddContent(3, LabelProjektliste);
        __builder.CloseElement();
        __builder.OpenElement(4, "ul");
        __builder.AddAttribute(5, "tabindex", "0");
        __builder.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiProjektTaste));
        // The list is navigable by key through BeiProjektTaste; a row is chosen by click through
        // ProjektZeileKlick.
        foreach (var zeile in Zeilen)
        {
            __builder.OpenElement(7, "li");
            // Keying by the row object lets the renderer match each item to the same row when rows
            // are added or removed.
            __builder.SetKey(zeile);
            __builder.AddAttribute(8, "class", ProjektZeilenklasse(zeile));
            __builder.AddAttribute(9, "onclick", EventCallback.Factory.Create(this, () => ProjektZeileKlick(zeile)));
            __builder.AddContent(10, zeile.Bezeichner);
            __builder.CloseElement();
        }
        __builder.CloseElement();

        __builder.OpenElement(11, "div");
        __builder.AddContent(12, LabelSumme + " ");
        __builder.AddContent(13, _summeText);
        __builder.CloseElement();

        __builder.OpenElement(14, "button");
        __builder.AddAttribute(15, "type", "button");
        // Remove is locked when ProjektZiele() yields no target, and the return-path button uses
        // the same test. ProjektZiele() is called once for each check on every render.
        __builder.AddAttribute(16, "disabled", ProjektZiele().Count == 0);
        __builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, BeiEntfernen));
        __builder.AddContent(18, LabelEntfernen);
        __builder.CloseElement();
        Rueckwegansicht.Knopf(__builder, 19, this, RueckwegWege, ProjektZiele().Count == 0, BeiRueckweg);

        // The carrier picker appears only with a chosen project row and a non-empty carrier
        // catalogue.
        if (_projektZeile is { } gewaehlt && Traegerkatalog.Count > 0)
        {
            __builder.OpenElement(19, "label");
            __builder.AddContent(20, LabelTraegerArt);
            __builder.OpenElement(21, "select");
            // A value that does not parse as an int reaches BeiTraegerwechsel as null.
            __builder.AddAttribute(22, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => BeiTraegerwechsel(int.TryParse(e.Value?.ToString(), out var id) ? id : null)));
            foreach (var t in Traegerkatalog)
            {
                __builder.OpenElement(23, "option");
                __builder.AddAttribute(24, "value", t.Id);
                // Marks the carrier whose Id equals the row's CarrierId; if none matches, no
                // option is marked selected.
                __builder.AddAttribute(25, "selected", t.Id == gewaehlt.CarrierId);
                __builder.AddContent(26, t.Name);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }

    /// <summary>Der Katalog: je Satz ein Eintrag zum Wählen, dazu Übernehmen in das Projekt und Löschen mit seiner Frage.</summary>
    private void KataloglisteInhalt(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-stromspeicher-katalog");
        __builder.OpenElement(2, "label");
        __builder.AddContent(3, LabelKatalogliste);
        __builder.CloseElement();
        __builder.OpenElement(4, "ul");
        // Draws _katalog, the dialog's own catalogue list, not a parameter.
        foreach (var zeile in _katalog)
        {
            __builder.OpenElement(5, "li");
            __builder.SetKey(zeile);
            // The highlight compares object identity, so a rebuilt catalogue with new objects
            // loses it until _katalogZeile points at one of them; a null class leaves the
            // attribute out.
            __builder.AddAttribute(6, "class", ReferenceEquals(zeile, _katalogZeile) ? "epos-zeile--gewaehlt" : null);
            // Selection passes the Bezeichner, not the object, so KatalogZeileWaehlen resolves the
            // row by name.
            __builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, () => KatalogZeileWaehlen(zeile.Bezeichner)));
            __builder.AddContent(8, zeile.Bezeichner);
            __builder.CloseElement();
        }
        __builder.CloseElement();

        __builder.OpenElement(9, "button");
        __builder.AddAttribute(10, "type", "button");
        // Adding needs both the Aufnehmen path and at least one catalogue target.
        __builder.AddAttribute(11, "disabled", Aufnehmen is null || KatalogZiele().Count == 0);
        __builder.AddAttribute(12, "onclick", EventCallback.Factory.Create(this, BeiHinzu));
        __builder.AddContent(13, LabelHinzu);
        __builder.CloseElement();

        // Without a KatalogLoeschen path there is no delete button, so _loeschfrage can only be
        // set when the path exists.
        if (KatalogLoeschen is not null)
        {
            __builder.OpenElement(14, "button");
            __builder.AddAttribute(15, "type", "button");
            __builder.AddAttribute(16, "disabled", KatalogZiele().Count == 0);
            __builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, BeiLoeschenGefragt));
            __builder.AddContent(18, BtnLoeschenText);
            __builder.CloseElement();
        }

        // The question is drawn inline as an alertdialog; Yes and No both go through
        // BeiLoeschfrage with true or false.
        if (_loeschfrage)
        {
            __builder.OpenElement(19, "div");
            __builder.AddAttribute(20, "role", "alertdialog");
            __builder.AddAttribute(21, "aria-label", TitelLoeschen);
            __builder.OpenElement(22, "p");
            __builder.AddContent(23, LoeschfrageText);
            __builder.CloseElement();
            __builder.OpenElement(24, "button");
            __builder.AddAttribute(25, "type", "button");
            __builder.AddAttribute(26, "onclick", EventCallback.Factory.Create(this, () => BeiLoeschfrage(true)));
            __builder.AddContent(27, JaText);
            __builder.CloseElement();
            __builder.OpenElement(28, "button");
            __builder.AddAttribute(29, "type", "button");
            __builder.AddAttribute(30, "onclick", EventCallback.Factory.Create(this, () => BeiLoeschfrage(false)));
            __builder.AddContent(31, NeinText);
            __builder.CloseElement();
            __builder.CloseElement();
        }

        __builder.CloseElement();
    }

    /// <summary>
    /// Der gewählte Satz: Name, Kenndaten und Felder der Detailseite; mit „Alle Daten“ seine Felder
    /// zum Bearbeiten (<see cref="EPOS.UI.Bausteine.Katalogfelder"/>) und Übernehmen, soweit ein Schreibweg da ist.
    /// </summary>
    private void SatzInhalt(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-stromspeicher-satz");
        // The heading and key data appear only when SatzName is non-null, but the field list below
        // is always drawn.
        if (SatzName is { } name)
        {
            __builder.OpenElement(2, "h3");
            __builder.AddContent(3, name);
            __builder.CloseElement();
            __builder.OpenElement(4, "p");
            __builder.AddContent(5, SatzKenndaten);
            __builder.CloseElement();
        }

        __builder.OpenElement(6, "dl");
        // Each entry of _detail.Felder is a pair that becomes one term and one value.
        foreach (var (bezeichnung, wert) in _detail.Felder)
        {
            __builder.OpenElement(7, "dt");
            __builder.AddContent(8, bezeichnung);
            __builder.CloseElement();
            __builder.OpenElement(9, "dd");
            __builder.AddContent(10, wert);
            __builder.CloseElement();
        }
        __builder.CloseElement();

        // The "all data" switch is offered only when AlleDatenDa holds.
        if (AlleDatenDa)
        {
            __builder.OpenElement(11, "label");
            __builder.OpenElement(12, "input");
            __builder.AddAttribute(13, "type", "checkbox");
            __builder.AddAttribute(14, "checked", _parameterOffen);
            // The handler ignores the checkbox value and toggles through ParameterUmschalten, so
            // the box always shows _parameterOffen.
            __builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, _ => ParameterUmschalten()));
            __builder.CloseElement();
            __builder.AddContent(16, LabelAlleParameter);
            __builder.CloseElement();
        }

        // The editor needs both the open switch and loaded _felder; with _felder still null, the
        // open switch shows nothing.
        if (_parameterOffen && _felder is not null)
        {
            __builder.OpenComponent<EPOS.UI.Bausteine.Katalogfelder>(17);
            __builder.AddComponentParameter(18, nameof(EPOS.UI.Bausteine.Katalogfelder.Felder), _felder);
            // Without a write path the fields are read-only and the accept button below is left
            // out.
            __builder.AddComponentParameter(19, nameof(EPOS.UI.Bausteine.Katalogfelder.NurLesen), !FelderSpeicherbar);
            __builder.AddComponentParameter(20, nameof(EPOS.UI.Bausteine.Katalogfelder.Geaendert), EventCallback.Factory.Create(this, FeldGeaendert));
            // Each field reports its error state as a pair; BeiFeldFehler folds these into
            // _feldFehler, which locks accepting.
            __builder.AddComponentParameter(21, nameof(EPOS.UI.Bausteine.Katalogfelder.FehlerZustand),
                EventCallback.Factory.Create<(string, bool)>(this, f => BeiFeldFehler(f)));
            __builder.AddComponentParameter(22, nameof(EPOS.UI.Bausteine.Katalogfelder.Abweichend), FeldAbweichend);
            __builder.CloseComponent();

            if (FelderSpeicherbar)
            {
                __builder.OpenElement(23, "button");
                __builder.AddAttribute(24, "type", "button");
                // Accepting stays locked until a field has changed and while any field error
                // stands.
                __builder.AddAttribute(25, "disabled", !_felderGeaendert || _feldFehler);
                __builder.AddAttribute(26, "onclick", EventCallback.Factory.Create(this, BeiSatzUebernommen));
                __builder.AddContent(27, WindowsFormsApplication1.MyResource.Resource.AUSWAHL_BTN_UEBERNEHMEN);
                __builder.CloseElement();
            }
        }

        // Der Vergleich des zuletzt gewählten Projektspeichers mit dem zuletzt gewählten Katalogspeicher.
        __builder.OpenComponent<Satzvergleichsknopf>(28);
        // The method groups need an explicit delegate type because the parameter value is passed
        // as object.
        __builder.AddComponentParameter(29, nameof(Satzvergleichsknopf.VergleichProjekt), (Func<string, Vergleichssatz?>)VergleichProjektsatz);
        __builder.AddComponentParameter(30, nameof(Satzvergleichsknopf.VergleichKatalog), (Func<string, Vergleichssatz?>)VergleichKatalogsatz);
        // Null here does not clear the comparer's memory: Satzvergleichsknopf keeps the last
        // non-empty key of each side.
        __builder.AddComponentParameter(31, nameof(Satzvergleichsknopf.ProjektGewaehlt), _projektZeile is null ? null : Projektschluessel(_projektZeile));
        __builder.AddComponentParameter(32, nameof(Satzvergleichsknopf.KatalogGewaehlt), _katalogZeile?.Schluessel);
        __builder.CloseComponent();

        __builder.CloseElement();
    }
}
