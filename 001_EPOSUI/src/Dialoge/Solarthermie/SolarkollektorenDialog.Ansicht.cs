/*
 * Builds the collectors dialog by hand with a RenderTreeBuilder. The root is focusable and sends
 * key presses to BeiTaste. Inside it come the project collector table, the catalogue table with
 * its add, edit, new and delete buttons, the inputs block, and the OK and Cancel buttons. Most
 * buttons are enabled from the current selections (ProjektZiele, KatalogZiele) and from whether
 * the optional members Aufnehmen, EditorGaben and KatalogLoeschen are set. The name prompt, the
 * catalogue editor and the two questions come last inside the same root, each driven by a field
 * the handlers switch (_namensfrage, _editorGaben, _loeschfrage, _rueckweg).
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Solarthermie;

public partial class SolarkollektorenDialog
{
    /// <summary>
    /// Die Ansicht des Dialogs aus dem, was er trägt: Kopfband und Meldung, die Kollektoren des
    /// Projekts (Auswahl, Summe der Module, Entfernen), der Katalog (Auswahl, Übernehmen in das
    /// Projekt, Satz ändern/neu im Editor, Löschen), die Eingaben des gewählten Projektkollektors (<see cref="Projektblock"/>) und die
    /// Knöpfe OK (übernimmt die Eingaben und schließt) und Abbrechen. Die Wurzel nimmt den Fokus
    /// und die Tasten (<see cref="BeiTaste"/>).
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The outer div stays open until the very end, so the banner, both tables, the buttons and
        // all overlays are its children and its keydown handler sees their key presses.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-dialog");
        // A tabindex of -1 lets the div take focus from script without putting it into the Tab
        // order.
        __builder.AddAttribute(2, "tabindex", "-1");
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // The captured reference is kept in _wurzel so other code of the class can address the
        // root element after rendering.
        __builder.AddElementReferenceCapture(4, r => _wurzel = r);

        __builder.OpenElement(5, "h2");
        __builder.AddContent(6, KopfbandText);
        __builder.CloseElement();

        // The warning banner is only emitted while a message is set; an empty _meldung leaves no
        // element at all.
        if (_meldung.Length > 0)
        {
            __builder.OpenComponent<Bausteine.Warnbanner>(7);
            __builder.AddComponentParameter(8, nameof(Bausteine.Warnbanner.Stufe), _meldungStufe);
            __builder.AddComponentParameter(9, nameof(Bausteine.Warnbanner.Text), _meldung);
            __builder.CloseComponent();
        }

        // Die Kollektoren des Projekts.
        __builder.OpenElement(10, "h3");
        __builder.AddContent(11, LabelProjektliste);
        __builder.CloseElement();
        __builder.OpenElement(12, "table");
        __builder.AddAttribute(13, "class", "epos-projektliste");
        // Each project row becomes a clickable table row, and the click passes the row object
        // itself to ProjektZeileKlick.
        foreach (var zeile in Zeilen)
        {
            __builder.OpenElement(14, "tr");
            // Keying by the row object lets the diff match rows by identity rather than by
            // position, so removing a row does not shift state onto its neighbours.
            __builder.SetKey(zeile);
            __builder.AddAttribute(15, "class", ProjektZeilenklasse(zeile));
            __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProjektZeileKlick(zeile)));
            __builder.OpenElement(17, "td");
            __builder.AddContent(18, zeile.Bezeichner);
            __builder.CloseElement();
            __builder.OpenElement(19, "td");
            // A row without a module count shows 0 rather than an empty cell.
            __builder.AddContent(20, (zeile.AnzahlModule ?? 0).ToString("0", CultureInfo.CurrentCulture));
            __builder.CloseElement();
            // Die zusätzliche Spalte (im Assistenten der Pufferweg des Kollektors).
            if (Zusatzspalte != null)
            {
                __builder.OpenElement(980, "td");
                __builder.AddAttribute(981, "class", "epos-spalte-zusatz");
                __builder.OpenComponent<ZusatzspalteZelle>(982);
                __builder.AddComponentParameter(983, "Spalte", Zusatzspalte);
                __builder.AddComponentParameter(984, "Zeile", zeile);
                __builder.AddComponentParameter(985, "Kurztext", zeile.Bezeichner);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.OpenElement(21, "p");
        __builder.AddContent(22, LabelSumme + " " + Summe);
        __builder.CloseElement();
        __builder.OpenElement(23, "button");
        __builder.AddAttribute(24, "type", "button");
        // Removing needs at least one entry from ProjektZiele(), so the button is disabled while
        // nothing in the project list is chosen.
        __builder.AddAttribute(25, "disabled", ProjektZiele().Count == 0);
        __builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiEntfernen));
        __builder.AddContent(27, LabelEntfernen);
        __builder.CloseElement();
        // The return-path button takes the same empty-selection condition as the remove button.
        EPOS.UI.Dialoge.Erzeuger.Rueckwegansicht.Knopf(__builder, 990, this, RueckwegWege, ProjektZiele().Count == 0, BeiRueckweg);

        // Der Katalog.
        __builder.OpenElement(28, "h3");
        __builder.AddContent(29, LabelKatalogliste);
        __builder.CloseElement();
        // A load error of the catalogue is shown as plain text above the table, and the table is
        // still rendered with whatever _katalog holds.
        if (_listeFehler.Length > 0)
        {
            __builder.OpenElement(30, "p");
            __builder.AddContent(31, _listeFehler);
            __builder.CloseElement();
        }
        __builder.OpenElement(32, "table");
        __builder.AddAttribute(33, "class", "epos-katalogliste");
        foreach (var kat in _katalog)
        {
            __builder.OpenElement(34, "tr");
            __builder.SetKey(kat);
            // Only the row equal to _katalogZeile gets the highlight class; a null value omits the
            // class attribute for all other rows.
            __builder.AddAttribute(35, "class", kat == _katalogZeile ? "epos-zeile--gewaehlt" : null);
            // A catalogue click selects by Bezeichner, not by row object.
            __builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => KatalogZeileWaehlen(kat.Bezeichner)));
            __builder.OpenElement(37, "td");
            __builder.AddContent(38, kat.Bezeichner);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.OpenElement(39, "button");
        __builder.AddAttribute(40, "type", "button");
        // Adding to the project needs both the Aufnehmen callback and at least one chosen
        // catalogue entry.
        __builder.AddAttribute(41, "disabled", Aufnehmen is null || KatalogZiele().Count == 0);
        __builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiHinzu));
        __builder.AddContent(43, LabelHinzu);
        __builder.CloseElement();
        // Der Katalogsatz im Editor: ändern, neu unter einem Namen, löschen.
        __builder.OpenElement(55, "button");
        __builder.AddAttribute(56, "type", "button");
        // Editing an existing record needs EditorGaben and a chosen catalogue entry.
        __builder.AddAttribute(57, "disabled", EditorGaben is null || KatalogZiele().Count == 0);
        __builder.AddAttribute(58, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKatalogBearbeiten));
        __builder.AddContent(59, BtnKatalogAendernText);
        __builder.CloseElement();
        __builder.OpenElement(60, "button");
        __builder.AddAttribute(61, "type", "button");
        // A new record needs no catalogue selection; the click only sets _namensfrage, and the
        // name prompt rendered below asks for the name.
        __builder.AddAttribute(62, "disabled", EditorGaben is null);
        __builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _namensfrage = true));
        __builder.AddContent(64, BtnKatalogNeuText);
        __builder.CloseElement();
        __builder.OpenElement(65, "button");
        __builder.AddAttribute(66, "type", "button");
        // Deleting needs the KatalogLoeschen callback and a chosen entry; the click asks first
        // through BeiLoeschenGefragt instead of deleting.
        __builder.AddAttribute(67, "disabled", KatalogLoeschen is null || KatalogZiele().Count == 0);
        __builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschenGefragt));
        __builder.AddContent(69, BtnLoeschenText);
        __builder.CloseElement();

        // Die Eingaben des gewählten Projektkollektors.
        __builder.AddContent(44, Projektblock);

        __builder.OpenElement(45, "div");
        __builder.AddAttribute(46, "class", "epos-dialog-knoepfe");
        __builder.OpenElement(47, "button");
        __builder.AddAttribute(48, "type", "button");
        __builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiOk));
        __builder.AddContent(50, OkText);
        __builder.CloseElement();
        __builder.OpenElement(51, "button");
        __builder.AddAttribute(52, "type", "button");
        __builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Abbrechen));
        __builder.AddContent(54, AbbrechenText);
        __builder.CloseElement();
        __builder.CloseElement();

        // Die Namensfrage eines neuen Katalogsatzes, sein Editor und die Löschfrage.
        if (_namensfrage)
        {
            __builder.OpenComponent<Allgemein.NamensDialog>(70);
            __builder.AddComponentParameter(71, nameof(Allgemein.NamensDialog.FrageText), LabelName);
            __builder.AddComponentParameter(72, nameof(Allgemein.NamensDialog.OkText), OkText);
            __builder.AddComponentParameter(73, nameof(Allgemein.NamensDialog.AbbrechenText), AbbrechenText);
            __builder.AddComponentParameter(74, nameof(Allgemein.NamensDialog.Geschlossen), EventCallback.Factory.Create<string?>(this, NameFertig));
            __builder.CloseComponent();
        }
        // The catalogue editor exists only while _editorGaben holds its parameter set; those
        // entries are passed in unchanged as attributes, and closing reports through EditorFertig.
        if (_editorGaben is not null)
        {
            __builder.OpenComponent<SolarkollektorKatalogDialog>(75);
            __builder.AddMultipleAttributes(76, _editorGaben!);
            __builder.AddComponentParameter(77, nameof(SolarkollektorKatalogDialog.Geschlossen), EventCallback.Factory.Create<string?>(this, EditorFertig));
            __builder.CloseComponent();
        }
        // The delete question is always part of the tree and is shown or hidden through Offen; its
        // text is only filled while _loeschfrage is true.
        __builder.OpenComponent<Rueckfrage>(78);
        __builder.AddComponentParameter(79, nameof(Rueckfrage.Offen), _loeschfrage);
        __builder.AddComponentParameter(80, nameof(Rueckfrage.TitelText), TitelLoeschen);
        __builder.AddComponentParameter(81, nameof(Rueckfrage.Frage), _loeschfrage ? LoeschfrageText : "");
        __builder.AddComponentParameter(82, nameof(Rueckfrage.JaText), JaText);
        __builder.AddComponentParameter(83, nameof(Rueckfrage.NeinText), NeinText);
        __builder.AddComponentParameter(84, nameof(Rueckfrage.Beantwortet), EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
        __builder.CloseComponent();

        // The return-path question is rendered last inside the root, after the other overlays.
        EPOS.UI.Dialoge.Erzeuger.Rueckwegansicht.Frage(__builder, 991, this, RueckwegWege, _rueckweg, RueckwegBleibtText, RueckwegFertig);
        __builder.CloseElement();
    }

    /// <summary>OK: übernimmt die Eingaben des gewählten Projektkollektors; misslingt das, bleibt der Dialog offen.</summary>
    private Task BeiOk() => BeiUebernehmen().Length > 0 ? Task.CompletedTask : BeiErgebnis(true);
}
