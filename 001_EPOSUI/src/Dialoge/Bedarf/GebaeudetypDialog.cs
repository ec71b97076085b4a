/*
 * Draws the building-type catalog dialog by hand with RenderTreeBuilder: a focusable root with key
 * handling, a header, warning banners, the Katalograhmen frame whose list, selection-bar and sheet
 * slots are filled by separate fragment methods, a footer bar and four overlays. Every parameter
 * and callback reads state fields kept in the other half of the partial class, such as _daten,
 * _verteilung, _auswahl, _schloss and the open flags. A render therefore only mirrors that state,
 * and the event handlers change it before Blazor renders again. Sequence numbers are fixed
 * literals, so the diff can match frames between renders.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class GebaeudetypDialog
{
    /// <summary>Die durch Neuaufruf auswechselbaren Texte; gleich die UI-Standardtexte.</summary>
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();
    /// <summary>
    /// Each text defaults to its resource string when the component is created, and a caller can
    /// replace any one of them by passing the parameter.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = Resource.GTYP_TITEL;
    [Parameter] public string LabelName { get; set; } = Resource.GEBA_LBL_NAME;
    [Parameter] public string LabelBeschreibung { get; set; } = Resource.GEBA_LBL_BESCHREIBUNG;
    [Parameter] public string LabelKurve { get; set; } = Resource.GTYP_LBL_KURVE_KURZ;
    [Parameter] public string LabelKurvenzahl { get; set; } = Resource.GTYP_LBL_KURVENZAHL;
    [Parameter] public string GruppeTagesprofilText { get; set; } = Resource.GTYP_SB_TAGESPROFIL;
    /// <summary>
    /// Passed to DiagrammSvg as its placeholder text, which is shown when _modell is null, for
    /// example when the type has no curves.
    /// </summary>
    [Parameter] public string PlatzhalterBild { get; set; } = "Kein Diagramm vorhanden";
    [Parameter] public string BtnStundenwerteText { get; set; } = Resource.GTYP_BTN_STUNDENWERTE;
    [Parameter] public string BtnUebernehmenText { get; set; } = Resource.GTYP_BTN_UEBERNEHMEN;
    [Parameter] public string BtnNeuText { get; set; } = Resource.ADM_BTN_NEU;
    [Parameter] public string BtnLoeschenText { get; set; } = Resource.PSP_TITEL_LOESCHEN;
    [Parameter] public string BtnDuplizierenText { get; set; } = Resource.ADM_BTN_DUPLIZIEREN;
    [Parameter] public string BtnSpeichernText { get; set; } = Resource.ADM_BTN_SPEICHERN;
    [Parameter] public string BtnVerwerfenText { get; set; } = Resource.ADM_BTN_VERWERFEN;
    [Parameter] public string BtnSchliessenText { get; set; } = Resource.GTYP_BTN_BEENDEN;
    [Parameter] public string OkText { get; set; } = Resource.ALLG_BTN_OK;
    [Parameter] public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;
    [Parameter] public string JaText { get; set; } = Resource.ALLG_BTN_JA;
    [Parameter] public string NeinText { get; set; } = Resource.ALLG_BTN_NEIN;
    /// <summary>
    /// A format string whose {0} receives the field name of the first hour that is empty or invalid
    /// when the hour values are applied.
    /// </summary>
    [Parameter] public string MeldungZahlFehlt { get; set; } = Resource.BTYP_MSG_ZAHL;
    /// <summary>
    /// Used both by the new-type overlay when the trimmed name is empty and by the duplicate name
    /// dialog as its MeldungLeer.
    /// </summary>
    [Parameter] public string MeldungNameFehlt { get; set; } = Resource.BTYP_MSG_NAME_LEER;
    /// <summary>
    /// Returned by NameBelegt and set by NeuErgebnis when the name equals the Bezeichner of any row
    /// already in the catalog.
    /// </summary>
    [Parameter] public string MeldungNameBelegt { get; set; } = Resource.BTYP_MSG_NAME_BELEGT;
    [Parameter] public string MeldungFehler { get; set; } = Resource.GTYP_MSG_FEHLER;
    /// <summary>
    /// Formatted with string.Format without an explicit culture, with the single name to delete as
    /// {0}; several targets use a different resource.
    /// </summary>
    [Parameter] public string FrageLoeschen { get; set; } = Resource.BPRO_FRAGE_LOESCHEN;
    /// <summary>
    /// Serves as the tooltip of the locked save button, as a read-only note in the hour overlay,
    /// and as the rejection text of BeiSpeichern and the assistant paths.
    /// </summary>
    [Parameter] public string HinweisGesperrt { get; set; } = Resource.GTYP_MSG_GESPERRT;

    /// <summary>
    /// Der Hilfe-Verweis dieses Fensters, für den Hilfeknopf am Titel.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_EingGebTyp.btn_Help";

    // ------------------------------------------------------------------ Aufbau

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pellabex-dialog pellabex-katalog-dialog pellabex-gebaeudetyp-admin");
        // A tabindex of -1 lets the div take focus without joining the tab order;
        // OnAfterRenderAsync focuses _wurzel once, so Escape reaches BeiTaste without a click
        // first.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // The capture fills _wurzel on each render, and OnAfterRenderAsync needs it filled before
        // it can call FocusAsync.
        builder.AddElementReferenceCapture(4, wurzel => _wurzel = wurzel);
        KopfBauen(builder);
        MeldungenBauen(builder);

        // The frame receives three fragment slots plus the sheet's open state from _auswahl; the
        // slots are built again from the method groups on each render.
        builder.OpenComponent<Katalograhmen>(23);
        builder.AddComponentParameter(24, "Dialogname", "GebaeudetypDialog");
        // The frame receives the sheet's open flag from _auswahl, which _blattOeffnen,
        // _blattSchliessen and Escape in BeiTaste change.
        builder.AddComponentParameter(25, "BlattOffen", _auswahl.BlattOffen);
        builder.AddAttribute(26, "Liste", (RenderFragment)ListeBauen);
        builder.AddAttribute(38, "Auswahl", (RenderFragment)AuswahlBauen);
        builder.AddAttribute(46, "Blatt", (RenderFragment)BlattBauen);
        builder.CloseComponent();

        LeisteBauen(builder);
        StundenwerteBauen(builder);
        NeuBauen(builder);
        DuplizierenBauen(builder);
        RueckfragenBauen(builder);
        builder.CloseElement();
    }

    private void KopfBauen(RenderTreeBuilder builder)
    {
        // Without a title the header gets the modifier class and leaves out both the h1 and the
        // close cross; the help button is always drawn.
        bool mitTitel = !string.IsNullOrEmpty(TitelText);
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "pellabex-dialog-kopf " + (mitTitel ? "" : "pellabex-dialog-kopf--ohnetitel"));
        if (mitTitel)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "pellabex-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (mitTitel)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
            builder.CloseComponent();
        }
        builder.CloseElement();
    }

    private void MeldungenBauen(RenderTreeBuilder builder)
    {
        // Up to three banners appear in a fixed order: the general message at its stored level,
        // then list load errors, then record load errors, each only when non-empty.
        if (!string.IsNullOrEmpty(_meldung))
            WarnbannerBauen(builder, 14, _meldungStufe, _meldung);
        if (!string.IsNullOrEmpty(_listeFehler))
            WarnbannerBauen(builder, 17, WarnStufe.Warnung, _listeFehler);
        if (!string.IsNullOrEmpty(_satzFehler))
            WarnbannerBauen(builder, 20, WarnStufe.Warnung, _satzFehler);
    }

    /// <summary>
    /// Takes three sequence numbers, folge, folge + 1 and folge + 2, which is why the callers' base
    /// numbers (14, 17, 20) lie three apart.
    /// </summary>
    private static void WarnbannerBauen(RenderTreeBuilder builder, int folge, WarnStufe stufe, string text)
    {
        builder.OpenComponent<Warnbanner>(folge);
        builder.AddComponentParameter(folge + 1, "Stufe", stufe);
        builder.AddComponentParameter(folge + 2, "Text", text);
        builder.CloseComponent();
    }

    // Die Liste der Typen mit Kästchen für die Mehrfachauswahl.
    private void ListeBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Katalogliste>(27);
        builder.AddComponentParameter(28, "Profil", Profil);
        builder.AddComponentParameter(29, "Zeilen", _katalog);
        builder.AddComponentParameter(30, "Filterstand", _filterstand);
        builder.AddComponentParameter(31, "Texte", Filtertexte);
        builder.AddComponentParameter(32, "Gewaehlt", _gewaehlt);
        // A row click goes to BeiZeile, which keeps the current row and warns while unsaved edits
        // exist, so edits are never dropped silently.
        builder.AddComponentParameter(33, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
        builder.AddComponentParameter(34, "ZeileIstWahl", true);
        // With checkboxes on, the ticked keys come back through BeiKaestchen, which stores them in
        // _auswahl and rebuilds the comparison if comparing is active.
        builder.AddComponentParameter(35, "Kaestchen", true);
        builder.AddComponentParameter(36, "Gewaehlte", _auswahl.Gewaehlte);
        builder.AddComponentParameter(37, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
        builder.CloseComponent();
    }

    private void AuswahlBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Auswahlleiste>(39);
        builder.AddComponentParameter(40, "Fokus", _gewaehlt);
        builder.AddComponentParameter(41, "Anzahl", _auswahl.Anzahl);
        // Handlungen() is called on each render, so the count limits and the delete block reason
        // always follow the current ticks and focused row.
        builder.AddComponentParameter(42, "Handlungen", Handlungen());
        builder.AddComponentParameter(43, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
        builder.AddComponentParameter(44, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
        // BlattOeffnenWeg yields a default callback while the sheet is already open, and a live
        // one only when it is closed.
        builder.AddComponentParameter(45, "Stammblatt", EventCallback.Factory.Create(this, BlattOeffnenWeg));
        builder.CloseComponent();
    }

    private void BlattBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Stammblatt>(47);
        builder.AddComponentParameter(48, "Name", _gewaehlt);
        builder.AddComponentParameter(49, "Unterzeile", Unterzeile);
        builder.AddComponentParameter(50, "Auslieferung", _auslieferung);
        builder.AddComponentParameter(51, "SchlossText", Filtertexte.Schloss);
        // The unlocked mark shows only for a record that is not delivered and whose focused row
        // _schloss reports as unlocked.
        builder.AddComponentParameter(52, "Entsperrt", !_auslieferung && _schloss.Entsperrt(ZeileZu(_gewaehlt)));
        builder.AddComponentParameter(53, "Kennzahlen", Kennzahlen);
        builder.AddComponentParameter(54, "Hinweis", Aenderungshinweis);
        builder.AddComponentParameter(55, "ZurListe", EventCallback.Factory.Create(this, _blattSchliessen));
        // The comparison heads and rows reach the sheet only while _auswahl.Vergleich is set;
        // otherwise null is passed, which clears the comparison view.
        builder.AddComponentParameter(56, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
        builder.AddComponentParameter(57, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
        builder.AddComponentParameter(58, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
        builder.AddAttribute(59, "Gruppen", (RenderFragment)GruppenBauen);
        builder.CloseComponent();
    }

    // Zwei Gruppen im Stammblatt: das Tagesprofil mit Kurvenwahl und Diagramm,
    // darunter die Kenndaten.
    private void GruppenBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Stammblattgruppe>(60);
        builder.AddComponentParameter(61, "Titel", GruppeTagesprofilText);
        builder.AddAttribute(62, "Kopf", (RenderFragment)StundenwerteKnopfBauen);
        builder.AddAttribute(69, "KindInhalt", (RenderFragment)TagesprofilBauen);
        builder.CloseComponent();

        builder.OpenComponent<Stammblattgruppe>(93);
        builder.AddComponentParameter(94, "Titel", Resource.ADM_SB_KENNDATEN);
        builder.AddComponentParameter(95, "Lesemodus", _auslieferung);
        // In read mode for delivered records the group gets plain values from Kenndatenwerte;
        // otherwise it gets null, and the editable fields come from KenndatenBauen.
        builder.AddComponentParameter(96, "Werte", _auslieferung ? Kenndatenwerte : null);
        builder.AddAttribute(97, "KindInhalt", (RenderFragment)KenndatenBauen);
        builder.CloseComponent();
    }

    private void StundenwerteKnopfBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(63, "button");
        builder.AddAttribute(64, "type", "button");
        builder.AddAttribute(65, "class", "pellabex-textknopf pellabex-gebaeudetyp-stundenwerte");
        // Disabled for a type with zero curves; StundenwerteOeffnen makes the same check, so the
        // overlay cannot open without a curve.
        builder.AddAttribute(66, "disabled", _daten.Kurven == 0);
        builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StundenwerteOeffnen));
        builder.AddContent(68, BtnStundenwerteText);
        builder.CloseElement();
    }

    private void TagesprofilBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formularraster>(70);
        builder.AddComponentParameter(71, "Einspaltig", true);
        builder.AddAttribute(72, "KindInhalt", (RenderFragment)KurvenwahlBauen);
        builder.CloseComponent();

        builder.OpenComponent<DiagrammSvg>(80);
        builder.AddComponentParameter(81, "Modell", _modell);
        // The key joins record Id and curve index, so Id 7 with curve 2 gives "gebaeudetyp-7-2",
        // and each curve of each type gets its own diagram identity.
        builder.AddComponentParameter(82, "Kennung", "gebaeudetyp-" + _daten.Id + "-" + _kurve);
        builder.AddComponentParameter(83, "Bezeichnung", GruppeTagesprofilText);
        builder.AddComponentParameter(84, "PlatzhalterText", PlatzhalterBild);
        builder.AddComponentParameter(85, "Palette", Farbpalette.Aktuell);
        builder.AddComponentParameter(86, "FarbwahlErlaubt", Farbwahl);
        // The colour callbacks go to FarbeUebernehmen and FarbeVerwerfen, and Farbwahl decides
        // whether the diagram offers the colour choice at all.
        builder.AddComponentParameter(87, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
        builder.AddComponentParameter(88, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
        builder.CloseComponent();

        // The curve explanation appears only when the type has curves, since its text states their
        // number.
        if (_daten.Kurven > 0)
        {
            builder.OpenElement(89, "p");
            builder.AddAttribute(90, "class", "pellabex-stammblatt-erklaerung");
            builder.AddContent(91, Kurvenhinweis);
            builder.CloseElement();
        }
    }

    private void KurvenwahlBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Standards.Auswahlfeld>(73);
        builder.AddComponentParameter(74, "Bezeichnung", LabelKurve);
        builder.AddComponentParameter(75, "Eintraege", Kurveneintraege);
        // With no curves the field shows no selection and is inactive; BeiKurve also ignores
        // indexes outside 0 to Kurven - 1 and refuses a switch while edits are unsaved.
        builder.AddComponentParameter(76, "Auswahl", _daten.Kurven > 0 ? _kurve : (int?)null);
        builder.AddComponentParameter(77, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKurve));
        builder.AddComponentParameter(78, "Aktiv", _daten.Kurven > 0);
        builder.CloseComponent();
    }

    private void KenndatenBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formularraster>(98);
        builder.AddAttribute(99, "KindInhalt", (RenderFragment)KenndatenFelderBauen);
        builder.CloseComponent();
    }

    // Der Name ist nur zu lesen, die Beschreibung ist bearbeitbar.
    private void KenndatenFelderBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Standards.Textfeld>(100);
        builder.AddComponentParameter(101, "Bezeichnung", LabelName);
        builder.AddComponentParameter(102, "Wert", _daten.Name);
        builder.AddComponentParameter(103, "NurLesen", true);
        builder.CloseComponent();

        builder.OpenComponent<Standards.Textfeld>(105);
        builder.AddComponentParameter(106, "Bezeichnung", LabelBeschreibung);
        builder.AddComponentParameter(107, "Wert", _arbeitBeschreibung);
        // BeiBeschreibung ignores input on delivered records and otherwise calls Nachziehen, which
        // sets _geaendert by comparing the description and every hour value against the stored
        // record.
        builder.AddComponentParameter(108, "WertChanged", EventCallback.Factory.Create<string>(this, BeiBeschreibung));
        builder.AddComponentParameter(109, "Mehrzeilig", true);
        builder.AddComponentParameter(110, "Zeilen", 3);
        builder.CloseComponent();
    }

    // Die Leiste am Fuß: Speichern und Verwerfen, die Statuszeile, Neu und Beenden.
    private void LeisteBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(112, "div");
        builder.AddAttribute(113, "class", "pellabex-leiste");
        // Save and Discard appear only when a Speichern delegate is supplied; a description change
        // also needs BeschreibungSpeichern, or BeiSpeichern rejects it with MeldungFehler.
        if (Speichern is not null)
        {
            if (_auslieferung)
            {
                // Am geschützten Satz bleibt der Knopf klickbar und meldet die Sperre.
                builder.OpenElement(114, "button");
                builder.AddAttribute(115, "type", "button");
                builder.AddAttribute(116, "class", "pellabex-knopf");
                // aria-disabled keeps the button clickable, so BeiSpeichern runs and shows
                // HinweisGesperrt both as a warning and as a red status.
                builder.AddAttribute(117, "aria-disabled", "true");
                builder.AddAttribute(118, "title", HinweisGesperrt);
                builder.AddAttribute(119, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                builder.AddContent(120, BtnSpeichernText);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(121, "button");
                builder.AddAttribute(122, "type", "button");
                builder.AddAttribute(123, "class", "pellabex-knopf");
                // Stays disabled until GeaenderteFelder counts at least one difference from the
                // stored record.
                builder.AddAttribute(124, "disabled", !_geaendert);
                builder.AddAttribute(125, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                builder.AddContent(126, BtnSpeichernText);
                builder.CloseElement();
            }
            builder.OpenElement(127, "button");
            builder.AddAttribute(128, "type", "button");
            builder.AddAttribute(129, "class", "pellabex-knopf");
            builder.AddAttribute(130, "disabled", !_geaendert);
            // Discard calls BeiVerwerfen, which copies the stored distribution and description
            // back and redraws the diagram.
            builder.AddAttribute(131, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVerwerfen));
            builder.AddContent(132, BtnVerwerfenText);
            builder.CloseElement();
        }

        builder.OpenElement(133, "span");
        // The error modifier follows _statusFehler, which only SpeichernAbgelehnt sets true; any
        // later write to _status through its setter clears it again.
        builder.AddAttribute(134, "class", "pellabex-leiste-fueller pellabex-status" + (_statusFehler ? " pellabex-status--fehler" : ""));
        builder.AddAttribute(135, "role", "status");
        builder.AddContent(136, _status);
        builder.CloseElement();

        // The New button appears only when an Anlegen delegate exists; BeiNeu also refuses to open
        // while edits are unsaved.
        if (Anlegen is not null)
        {
            builder.OpenElement(137, "button");
            builder.AddAttribute(138, "type", "button");
            builder.AddAttribute(139, "class", "pellabex-knopf");
            builder.AddAttribute(140, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
            builder.AddContent(141, BtnNeuText);
            builder.CloseElement();
        }

        builder.OpenElement(142, "button");
        builder.AddAttribute(143, "type", "button");
        builder.AddAttribute(144, "class", "pellabex-knopf pellabex-knopf--primaer");
        // Schliessen warns and keeps the dialog open while edits are unsaved; otherwise it raises
        // Geschlossen with true.
        builder.AddAttribute(145, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
        builder.AddContent(146, BtnSchliessenText);
        builder.CloseElement();
        builder.CloseElement();
    }

    private void StundenwerteBauen(RenderTreeBuilder builder)
    {
        // The overlay component is always present with its Offen flag, while its content method
        // returns early when closed, so no hour fields exist then.
        builder.OpenComponent<Ueberlagerung>(148);
        builder.AddComponentParameter(149, "Offen", _stundenOffen);
        builder.AddComponentParameter(150, "Titel", StundenTitel);
        builder.AddComponentParameter(151, "Geschlossen", EventCallback.Factory.Create(this, StundenwerteSchliessen));
        builder.AddAttribute(152, "KindInhalt", (RenderFragment)StundenwerteInhaltBauen);
        builder.CloseComponent();
    }

    // Am geschützten Satz die Werte nur zum Lesen, sonst 24 Eingabefelder.
    private void StundenwerteInhaltBauen(RenderTreeBuilder builder)
    {
        if (!_stundenOffen)
            return;
        builder.OpenElement(153, "div");
        builder.AddAttribute(154, "class", "pellabex-stundenwerte-block");
        // This banner names the first hour that blocked applying the values; it is cleared when
        // the overlay opens and when it closes.
        if (_stundenMeldung.Length > 0)
            WarnbannerBauen(builder, 155, WarnStufe.Warnung, _stundenMeldung);
        if (_auslieferung)
        {
            builder.OpenComponent<Herleitungszeile>(158);
            builder.AddComponentParameter(159, "Text", HinweisGesperrt);
            builder.CloseComponent();
            builder.OpenComponent<Stammblattwerte>(161);
            builder.AddComponentParameter(162, "Werte", Stundenwertwerte);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(163, "div");
            builder.AddAttribute(164, "class", "pellabex-stundenwerte");
            for (int i = 0; i < 24; i++)
            {
                // The loop variable is copied so that each lambda captures its own hour; capturing
                // i directly would leave every callback at index 24 after the loop.
                int stunde = i;
                // One fixed sequence number inside the loop is the normal Blazor pattern, and the
                // 24 fields are matched by their position in the loop.
                builder.OpenComponent<Standards.Zahlenfeld>(165);
                builder.AddComponentParameter(166, "Bezeichnung", (stunde + 1).ToString(CultureInfo.CurrentCulture));
                // The field name also keys _stundenFehler, so StundeFehler and the check in
                // StundenwerteErgebnis find an hour by this same string.
                builder.AddComponentParameter(167, "Feldname", Feldname(stunde));
                builder.AddComponentParameter(168, "Nachkommastellen", (int?)4);
                builder.AddComponentParameter(169, "Wert", _felder[stunde]);
                // Typing only changes _felder; _verteilung and the diagram change when the values
                // are applied, and cancelling discards them.
                builder.AddComponentParameter(170, "WertChanged", EventCallback.Factory.Create<double?>(this, w => _felder[stunde] = w));
                builder.AddComponentParameter(171, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, StundeFehler));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.OpenComponent<SpeichernLeiste>(172);
            builder.AddComponentParameter(173, "OkText", BtnUebernehmenText);
            builder.AddComponentParameter(174, "AbbrechenText", AbbrechenText);
            // A false result closes the overlay unchanged, and a true one applies all 24 values
            // only after every field has passed the check.
            builder.AddComponentParameter(175, "Ergebnis", EventCallback.Factory.Create<bool>(this, StundenwerteErgebnis));
            builder.CloseComponent();
        }
        builder.CloseElement();
    }

    private void NeuBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Ueberlagerung>(177);
        builder.AddComponentParameter(178, "Offen", _neuOffen);
        builder.AddComponentParameter(179, "Titel", BtnNeuText);
        // Closing only clears the flag; BeiNeu resets name, description, curve count and message
        // before the overlay opens again.
        builder.AddComponentParameter(180, "Geschlossen", EventCallback.Factory.Create(this, () => _neuOffen = false));
        builder.AddAttribute(181, "KindInhalt", (RenderFragment)NeuInhaltBauen);
        builder.CloseComponent();
    }

    private void NeuInhaltBauen(RenderTreeBuilder builder)
    {
        if (!_neuOffen)
            return;
        builder.OpenElement(182, "div");
        builder.AddAttribute(183, "class", "pellabex-gebaeudetyp-neu");
        if (_neuMeldung.Length > 0)
            WarnbannerBauen(builder, 184, WarnStufe.Warnung, _neuMeldung);
        builder.OpenComponent<Formularraster>(187);
        builder.AddComponentParameter(188, "Einspaltig", true);
        builder.AddAttribute(189, "KindInhalt", (RenderFragment)NeuFelderBauen);
        builder.CloseComponent();
        builder.OpenComponent<SpeichernLeiste>(208);
        builder.AddComponentParameter(209, "OkText", OkText);
        builder.AddComponentParameter(210, "AbbrechenText", AbbrechenText);
        // NeuErgebnis trims the name, rejects an empty or taken one, and keeps the overlay open
        // with the reason when Anlegen returns zero or less.
        builder.AddComponentParameter(211, "Ergebnis", EventCallback.Factory.Create<bool>(this, NeuErgebnis));
        builder.CloseComponent();
        builder.CloseElement();
    }

    // Name, Beschreibung und Kurvenzahl eines neuen Typs.
    private void NeuFelderBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Standards.Textfeld>(190);
        builder.AddComponentParameter(191, "Bezeichnung", LabelName);
        builder.AddComponentParameter(192, "Wert", _neuName);
        // A null from the text field is stored as an empty string, so the later Trim and length
        // checks never see null.
        builder.AddComponentParameter(193, "WertChanged", EventCallback.Factory.Create<string>(this, w => _neuName = w ?? ""));
        builder.CloseComponent();

        builder.OpenComponent<Standards.Textfeld>(195);
        builder.AddComponentParameter(196, "Bezeichnung", LabelBeschreibung);
        builder.AddComponentParameter(197, "Wert", _neuBeschreibung);
        builder.AddComponentParameter(198, "WertChanged", EventCallback.Factory.Create<string>(this, w => _neuBeschreibung = w ?? ""));
        builder.AddComponentParameter(199, "Mehrzeilig", true);
        builder.AddComponentParameter(200, "Zeilen", 2);
        builder.CloseComponent();

        builder.OpenComponent<Optionsgruppe>(202);
        builder.AddComponentParameter(203, "Bezeichnung", LabelKurvenzahl);
        builder.AddComponentParameter(204, "Eintraege", Kurvenzahlen);
        builder.AddComponentParameter(205, "Auswahl", _neuKurven);
        // A cleared choice falls back to 8, and NeuErgebnis passes 5 only for exactly 5, so any
        // other value creates eight curves.
        builder.AddComponentParameter(206, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, k => _neuKurven = k.GetValueOrDefault(8)));
        builder.CloseComponent();
    }

    private void DuplizierenBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Ueberlagerung>(213);
        builder.AddComponentParameter(214, "Offen", _duplizierfrage);
        builder.AddComponentParameter(215, "Titel", BtnDuplizierenText);
        builder.AddComponentParameter(216, "Geschlossen", EventCallback.Factory.Create(this, () => _duplizierfrage = false));
        builder.AddAttribute(217, "KindInhalt", (RenderFragment)DuplizierInhaltBauen);
        builder.CloseComponent();
    }

    private void DuplizierInhaltBauen(RenderTreeBuilder builder)
    {
        if (!_duplizierfrage)
            return;
        builder.OpenComponent<Allgemein.NamensDialog>(218);
        // The empty title leaves the heading to the surrounding overlay, which already shows the
        // duplicate text.
        builder.AddComponentParameter(219, "TitelText", "");
        builder.AddComponentParameter(220, "FrageText", LabelName);
        // The proposal comes from Katalogkopie.Namensvorschlag with NameVergeben as its test for
        // names already used in the catalog.
        builder.AddComponentParameter(221, "Vorbelegung", _kopievorschlag);
        builder.AddComponentParameter(222, "MeldungLeer", MeldungNameFehlt);
        // For each entered name the check returns MeldungNameBelegt when any catalog row has that
        // Bezeichner, and null when the name is free.
        builder.AddComponentParameter(223, "Pruefung", new Func<string, string?>(NameBelegt));
        builder.AddComponentParameter(224, "OkText", OkText);
        builder.AddComponentParameter(225, "AbbrechenText", AbbrechenText);
        // A null name means the dialog was cancelled; BeiDuplizierName then only clears
        // _duplizierfrage.
        builder.AddComponentParameter(226, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiDuplizierName));
        builder.CloseComponent();
    }

    // Die Rückfragen des Löschens und des Schlosses; die des Schlosses steht auf Nein.
    private void RueckfragenBauen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Rueckfrage>(228);
        builder.AddComponentParameter(229, "Offen", _loeschfrage);
        builder.AddComponentParameter(230, "TitelText", BtnLoeschenText);
        // BeiLoeschen builds this text from the deletable names, then adds any protected names and
        // any names still used by buildings that will stay.
        builder.AddComponentParameter(231, "Frage", _loeschfrageText);
        builder.AddComponentParameter(232, "JaText", JaText);
        builder.AddComponentParameter(233, "NeinText", NeinText);
        // Only a true answer deletes; each target is removed one at a time, and the first failure
        // is reported after the list reloads.
        builder.AddComponentParameter(234, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(236);
        builder.AddComponentParameter(237, "Offen", _schloss.FrageOffen);
        builder.AddComponentParameter(238, "TitelText", _schloss.Titel);
        builder.AddComponentParameter(239, "Frage", _schloss.Frage);
        builder.AddComponentParameter(240, "VorgabeNein", true);
        builder.AddComponentParameter(241, "JaText", JaText);
        builder.AddComponentParameter(242, "NeinText", NeinText);
        // BeiSchlossAntwort reloads the list and sets the status only when the lock change was
        // written; otherwise it shows any error returned.
        builder.AddComponentParameter(243, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
        builder.CloseComponent();
    }
}
