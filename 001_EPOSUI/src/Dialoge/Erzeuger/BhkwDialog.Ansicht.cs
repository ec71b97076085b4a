/*
 * Hand-written Blazor render code builds the BHKW dialog in one root div: header, message banners,
 * the two-column selection component, the delete confirmation, five overlay subdialogs and the
 * OK/Cancel bar. Almost everything shown is read from the dialog's state fields and helper methods
 * on every render, and user actions flow back through EventCallbacks bound to this component. Each
 * sequence number is a fixed constant per call site, so Blazor's diff can match frames between
 * renders. Which subdialog is visible depends only on its state field (for example a non-null
 * _traegerGaben), passed to Unterdialog as its open flag.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class BhkwDialog
{
    /// <summary>
    /// Die Ansicht des Dialogs aus seinen Teilen: Kopf mit Titel und Hilfe, die Meldungen, die
    /// Zweispaltenauswahl (Projektliste links, Katalog rechts, Schloss-/Neu-Knöpfe im Katalogfuß, der
    /// offene Satz), die Löschfrage, die Unterdialoge (Trägerwahl, Katalogeditor, Namensfrage,
    /// Satzbearbeitung, Rückweg) und die Leiste OK/Abbrechen. Die Wurzel wird als <c>_wurzel</c>
    /// gemerkt, auf die <see cref="OnAfterRenderAsync"/> den Fokus setzt.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-dialog");
        // A tabindex of -1 lets the root div take focus from code without joining the Tab order,
        // so keydown events reach BeiTaste.
        __builder.AddAttribute(2, "tabindex", "-1");
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // WurzelMerken receives the div's ElementReference once it is rendered.
        __builder.AddElementReferenceCapture(4, WurzelMerken);
        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "epos-dialog-kopf");
        __builder.OpenElement(7, "h1");
        __builder.AddAttribute(8, "class", "epos-dialog-titel");
        __builder.AddContent(9, TitelText);
        __builder.CloseElement();
        __builder.OpenComponent<InfoKnopf>(10);
        __builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.OpenElement(12, "p");
        __builder.AddAttribute(13, "class", "epos-leisezeile");
        __builder.AddContent(14, KopfbandText);
        __builder.CloseElement();
        // An empty _meldung hides the general banner; the field must not be null, since its Length
        // is read directly.
        if (_meldung.Length > 0)
        {
            __builder.OpenComponent<Warnbanner>(15);
            __builder.AddComponentParameter(16, "Stufe", _meldungStufe);
            __builder.AddComponentParameter(17, "Text", _meldung);
            __builder.CloseComponent();
        }
        // Both error kinds share one warning banner, and the list error wins: with both set only
        // _listeFehler shows, and _satzFehler appears once the list error is empty.
        if (_listeFehler.Length > 0 || _satzFehler.Length > 0)
        {
            __builder.OpenComponent<Warnbanner>(18);
            __builder.AddComponentParameter(19, "Stufe", WarnStufe.Warnung);
            __builder.AddComponentParameter(20, "Text", _listeFehler.Length > 0 ? _listeFehler : _satzFehler);
            __builder.CloseComponent();
        }
        __builder.OpenComponent<Zweispaltenauswahl>(21);
        __builder.AddComponentParameter(22, "Dialogname", "BHKW");
        __builder.AddComponentParameter(23, "LinksTitel", LabelProjektliste);
        __builder.AddComponentParameter(24, "RechtsTitel", LabelKatalogliste);
        __builder.AddComponentParameter(25, "UebernehmenText", LabelHinzu);
        // The take-over and remove buttons are locked while KatalogZiele or ProjektZiele return no
        // targets; both lists are recomputed on every render.
        __builder.AddComponentParameter(26, "UebernehmenGesperrt", KatalogZiele().Count == 0);
        __builder.AddComponentParameter(27, "Uebernehmen", EventCallback.Factory.Create(this, BeiHinzu));
        __builder.AddComponentParameter(28, "EntfernenText", LabelEntfernen);
        __builder.AddComponentParameter(29, "EntfernenGesperrt", ProjektZiele().Count == 0);
        __builder.AddComponentParameter(30, "Entfernen", EventCallback.Factory.Create(this, BeiEntfernen));
        __builder.AddComponentParameter(31, "ProjektWahl", _projektWahl);
        __builder.AddComponentParameter(32, "ProjektSichtbar", ProjektSchluessel());
        __builder.AddComponentParameter(33, "KatalogWahl", _katalogWahl);
        __builder.AddComponentParameter(34, "KatalogSichtbar", KatalogSichtbar());
        __builder.AddComponentParameter(35, "WahlGeaendert", EventCallback.Factory.Create<Auswahlbereich>(this, BeiWahlGeaendert));
        // AddComponentParameter takes an object, and a method group has no object conversion, so
        // each lookup is cast to an explicit Func delegate.
        __builder.AddComponentParameter(36, "VergleichProjekt", (System.Func<string, Vergleichssatz?>)VergleichProjektsatz);
        __builder.AddComponentParameter(37, "VergleichKatalog", (System.Func<string, Vergleichssatz?>)VergleichKatalogsatz);
        __builder.AddComponentParameter(38, "KatalogGewaehlt", _katalogGewaehlt);
        __builder.AddComponentParameter(39, "SatzArt", SatzArt);
        __builder.AddComponentParameter(40, "SatzName", SatzName);
        __builder.AddComponentParameter(41, "SatzKenndaten", SatzKenndaten);
        __builder.AddComponentParameter(42, "SatzAbweichung", SatzAbweichungstext);
        __builder.AddComponentParameter(43, "SatzZusammenfassung", Zusammenfassung());
        __builder.AddComponentParameter(44, "SatzNurLesen", KatalogsatzGesperrt);
        __builder.AddComponentParameter(45, "SatzFehler", _satzUeberlagerungFehler);
        __builder.AddComponentParameter(46, "SatzVergroessert", EventCallback.Factory.Create(this, BeiSatzVergroessert));
        __builder.AddComponentParameter(47, "SatzUebernommen", EventCallback.Factory.Create(this, BeiSatzUebernommen));
        __builder.AddComponentParameter(48, "SatzVerworfen", EventCallback.Factory.Create(this, BeiSatzVerworfen));
        // With no project row chosen the selected key is null; the change callback turns a null
        // key back into "" before BeiProjektTastenwahl.
        __builder.AddComponentParameter(49, "ProjektGewaehlt", _projektZeile == null ? null : Projektschluessel(_projektZeile));
        __builder.AddComponentParameter(50, "ProjektGewaehltChanged", EventCallback.Factory.Create<string?>(this, s => BeiProjektTastenwahl(s ?? "")));
        // Method groups are cast to RenderFragment for the same reason; the lambdas below write
        // two fragments into one slot, in the order shown.
        __builder.AddComponentParameter(51, "Links", (RenderFragment)Projektliste);
        __builder.AddComponentParameter(52, "Rechts", (RenderFragment)KatalogRaster);
        __builder.AddComponentParameter(53, "ProjektKopf", (RenderFragment)(b => { SummeZeigen(b); RueckwegKnopf(b); }));
        __builder.AddComponentParameter(54, "KatalogFuss", (RenderFragment)(b => { Schlossleiste(b); NeuKnopf(b); }));
        __builder.AddComponentParameter(55, "Satz", (RenderFragment)Satzbereich);
        // ZweispaltenMerken receives the rendered Zweispaltenauswahl instance.
        __builder.AddComponentReferenceCapture(56, ZweispaltenMerken);
        __builder.CloseComponent();
        __builder.OpenComponent<Rueckfrage>(57);
        __builder.AddComponentParameter(58, "Offen", _loeschfrage);
        __builder.AddComponentParameter(59, "TitelText", TitelLoeschen);
        // The question text is only built while the question is open; otherwise an empty string is
        // passed.
        __builder.AddComponentParameter(60, "Frage", _loeschfrage ? LoeschfrageText : "");
        __builder.AddComponentParameter(61, "JaText", JaText);
        __builder.AddComponentParameter(62, "NeinText", NeinText);
        __builder.AddComponentParameter(63, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
        __builder.CloseComponent();
        // Sequences 64 to 68 each open a region of their own; the name question, editing and
        // way-back overlays reuse the dialog title as their caption.
        Unterdialog(__builder, 64, _traegerGaben != null, TraegerTitel, TraegerAbgebrochen, TraegerDialog);
        Unterdialog(__builder, 65, _editorGaben != null, EditorTitel, EditorAbgebrochen, EditorDialog);
        Unterdialog(__builder, 66, _namensfrage, TitelText, NamensfrageAbgebrochen, NamensfrageZeigen);
        Unterdialog(__builder, 67, _bearbeitung != null, TitelText, BearbeitungAbgebrochen, BearbeitungZeigen);
        Unterdialog(__builder, 68, _rueckweg != null, TitelText, RueckwegAbgebrochen, RueckwegfrageZeigen);
        __builder.OpenComponent<SpeichernLeiste>(69);
        __builder.AddComponentParameter(70, "OkText", OkText);
        __builder.AddComponentParameter(71, "AbbrechenText", AbbrechenText);
        __builder.AddComponentParameter(72, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    /// <summary>Ein Unterdialog in einer Überlagerung; deren Schließen bricht ihn ab.</summary>
    private void Unterdialog(RenderTreeBuilder __builder, int seq, bool offen, string titel, System.Action abgebrochen,
        RenderFragment inhalt)
    {
        // The region scopes the inner sequence numbers, so 0 to 4 can repeat across all five calls
        // without clashing with the outer numbers 0 to 72.
        __builder.OpenRegion(seq);
        __builder.OpenComponent<Ueberlagerung>(0);
        __builder.AddComponentParameter(1, "Offen", offen);
        __builder.AddComponentParameter(2, "Titel", titel);
        // Closing the overlay calls abgebrochen through an EventCallback whose receiver is this
        // dialog, so the dialog re-renders afterwards and sees its changed state.
        __builder.AddComponentParameter(3, "Geschlossen", EventCallback.Factory.Create(this, abgebrochen));
        __builder.AddComponentParameter(4, "KindInhalt", inhalt);
        __builder.CloseComponent();
        __builder.CloseRegion();
    }
}
