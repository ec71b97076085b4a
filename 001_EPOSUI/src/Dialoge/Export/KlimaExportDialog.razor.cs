/*
 * Shows a dialog that loads climate export data once through the Lesen delegate and lets the user
 * pick quantities per group plus format options. The options live in one shared options object and
 * can be changed by hand or by an AI mask. Every option change goes through Setzen, which applies
 * it, moves the decimal sign to point if the options contradict, clears the message and rebuilds a
 * five-line preview. Export runs through BeiErgebnis: it checks Pruefen, builds the full text and
 * passes it to Speichern with a file name suggestion. Geschlossen receives the result text on
 * success and null on cancel. The AI mask is registered in OnInitialized and released in Dispose.
 */
using KiKern;
using 
    EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Export;

/// <summary>Klimadaten-Export.
///
/// Der Nutzer wählt die Größen je Gruppe sowie Trennzeichen, Dezimalzeichen,
/// Zeitspalte, Zeitbezug und Kopfart und sieht eine Vorschau der ersten Zeilen.
/// Der Dialog baut nur den Text; gespeichert wird außen über «Speichern».
///
/// Komma als Trennzeichen und Komma als Dezimalzeichen widersprechen sich – der
/// Dialog erkennt das und stellt das Dezimalzeichen auf Punkt.
/// </summary>
public class KlimaExportDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// The order of this array is the order in which the group selection lists are rendered.
    /// </summary>
    private static readonly WindowsFormsApplication1.KlimaGroessengruppe[] Gruppen =
    [
        WindowsFormsApplication1.KlimaGroessengruppe.Rechenwerte,
        WindowsFormsApplication1.KlimaGroessengruppe.Fassadenwerte,
        WindowsFormsApplication1.KlimaGroessengruppe.Rohwerte,
        WindowsFormsApplication1.KlimaGroessengruppe.Abgeleitet,
    ];

    /// <summary>
    /// Stays null until reading has finished, and also when Lesen is missing, returns null or
    /// throws. _gelesen tells the state "still reading" apart from "read, but nothing there".
    /// </summary>
    private WindowsFormsApplication1.KlimaExportDaten? _daten;
    private bool _gelesen;
    /// <summary>
    /// The one options instance the whole dialog edits. Optionen exposes this same reference, and
    /// the AI view reads it through its Lesen delegate.
    /// </summary>
    private WindowsFormsApplication1.KlimaExportOptionen _o = new();
    private string _vorschau = "";
    /// <summary>
    /// When not empty, this text is shown in the preview block in place of the preview.
    /// </summary>
    private string _vorschauFehler = "";
    private string _meldung = "";
    private WarnStufe _meldungStufe;
    /// <summary>
    /// True while Speichern is awaited. It stops a second export, disables OK and makes Escape do
    /// nothing.
    /// </summary>
    private bool _speichertGerade;
    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Created on first use by KiSicht and reused after that.
    /// </summary>
    private KlimaExportKiSicht? _kiSicht;

    /// <summary>Datenquelle. Ohne Daten oder ohne Stunden zeigt der Dialog nur einen Hinweis.</summary>
    [Parameter] public Func<Task<WindowsFormsApplication1.KlimaExportDaten?>>? Lesen { get; set; }

    /// <summary>Nimmt den fertigen Text und den Vorschlag für den Dateinamen – schreibt und
    /// liefert, was gemeldet werden soll.</summary>
    [Parameter] public Func<string, string, Task<KlimaExportErgebnis>>? Speichern { get; set; }

    /// <summary>
    /// Invoked with the text from the save result after a successful export, and with null when the
    /// dialog is cancelled.
    /// </summary>
    [Parameter] public EventCallback<string?> Geschlossen { get; set; }

    /// <summary>Titelzeile mit Schließkreuz anzeigen.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Schlüssel der Hilfe.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Klimadaten.btn_Help";

    [Parameter] public KlimaExportTexte Texte { get; set; } = new();

    /// <summary>
    /// Returns the live instance, not a copy, so a caller that changes it bypasses Setzen and the
    /// preview is not rebuilt.
    /// </summary>
    public WindowsFormsApplication1.KlimaExportOptionen Optionen => _o;

    /// <summary>Der aktuelle Vorschautext.</summary>
    public string Vorschautext => _vorschau;

    /// <summary>Der aktuell angezeigte Hinweis.</summary>
    public string Meldung => _meldung;

    /// <summary>
    /// The markup is built by hand: a header, an optional message banner, then one of three body
    /// states, and the save bar in every state. Each sequence number is a fixed constant for its
    /// position, which Blazor's diffing relies on, so a number must not depend on runtime values.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-klimaexport-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // Escape is handled on the root element; tabindex -1 makes the div focusable so it can
        // receive key events.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(6, "h1");
            builder.AddAttribute(7, "class", "epos-dialog-titel");
            builder.AddContent(8, Texte.Titel);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(9);
        builder.AddComponentParameter(10, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(11, "Dialogname", Texte.Titel);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The banner only appears while _meldung is not empty; Setzen and BeiWahl clear it on
        // every change.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(14);
            builder.AddComponentParameter(15, "Stufe", _meldungStufe);
            builder.AddComponentParameter(16, "Text", _meldung);
            builder.CloseComponent();
        }

        // Three states: reading not yet finished, finished without data or without hourly values,
        // or the full form.
        if (!_gelesen)
        {
            builder.OpenElement(17, "p");
            builder.AddAttribute(18, "class", "epos-leisezeile epos-klimaexport-lesen");
            builder.AddContent(19, Texte.Lesen);
            builder.CloseElement();
        }
        else if (_daten == null || !_daten.HatStunden)
        {
            builder.OpenElement(20, "p");
            builder.AddAttribute(21, "class", "epos-leisezeile epos-klimaexport-keinedaten");
            builder.AddContent(22, Texte.KeineDaten);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(23, "p");
            builder.AddAttribute(24, "class", "epos-leisezeile epos-klimaexport-region");
            builder.AddContent(25, _daten.Name);
            builder.CloseElement();
            // Data without raw values still shows the form, with a notice above it.
            if (!_daten.Rohdaten)
            {
                builder.OpenElement(26, "p");
                builder.AddAttribute(27, "class", "epos-leisezeile epos-klimaexport-ohneroh");
                builder.AddContent(28, Texte.OhneRohdaten);
                builder.CloseElement();
            }

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "epos-klimaexport-spalten");

            builder.OpenElement(31, "section");
            builder.AddAttribute(32, "class", "epos-klimaexport-parameter");
            builder.AddAttribute(33, "aria-label", Texte.Parameter);
            foreach (var gruppe in Gruppen)
            {
                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "epos-klimaexport-gruppe");
                builder.AddAttribute(36, "data-gruppe", gruppe);
                builder.OpenComponent<Mehrfachauswahl>(37);
                builder.AddComponentParameter(38, "Bezeichnung", Gruppentext(gruppe));
                builder.AddComponentParameter(39, "Eintraege", Eintraege(gruppe));
                builder.AddComponentParameter(40, "Gewaehlt", Gewaehlt(gruppe));
                // Each loop pass has its own gruppe variable, so each list's callback reports the
                // group it was built for.
                builder.AddComponentParameter(41, "GewaehltChanged",
                    EventCallback.Factory.Create<IReadOnlyList<int>>(this, ids => BeiWahl(gruppe, ids)));
                // The list asks for a reason for each entry id; an empty string means the entry
                // can be selected.
                builder.AddComponentParameter(42, "Sperrgrund", new Func<int, string>(Sperrgrund));
                builder.AddComponentParameter(43, "GesperrtVersucht", EventCallback.Factory.Create<int>(this, BeiGesperrt));
                builder.AddComponentParameter(44, "AlleText", Texte.Alle);
                builder.AddComponentParameter(45, "KeineText", Texte.Keine);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(46, "\r\n\r\n            ");

            builder.OpenElement(47, "section");
            builder.AddAttribute(48, "class", "epos-klimaexport-format");
            builder.AddAttribute(49, "aria-label", Texte.Format);

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "epos-klimaexport-vorlagen");
            builder.OpenElement(52, "button");
            builder.AddAttribute(53, "type", "button");
            builder.AddAttribute(54, "class", "epos-knopf epos-klimaexport-haus");
            builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HausSetzen));
            builder.AddContent(56, Texte.VorlageHaus);
            builder.CloseElement();
            builder.AddMarkupContent(57, "\r\n                    ");
            builder.OpenElement(58, "button");
            builder.AddAttribute(59, "type", "button");
            builder.AddAttribute(60, "class", "epos-knopf epos-klimaexport-international");
            builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, InternationalSetzen));
            builder.AddContent(62, Texte.VorlageInternational);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(63, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(64);
            builder.AddComponentParameter(65, "Bezeichnung", Texte.Trennzeichen);
            builder.AddComponentParameter(66, "Gruppenname", "klimaexport-trennzeichen");
            builder.AddComponentParameter(67, "Waagerecht", true);
            // The option ids must equal the numeric enum values, because the selection is cast
            // from the enum and the chosen id is cast back into it.
            builder.AddComponentParameter(68, "Eintraege", new (int, string)[]
            {
                (0, Texte.TzSemikolon), (1, Texte.TzKomma), (2, Texte.TzTabulator),
            });
            builder.AddComponentParameter(69, "Auswahl", (int?)(int)_o.Trennzeichen);
            builder.AddComponentParameter(70, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
                w => Setzen(o => o.Trennzeichen = (WindowsFormsApplication1.KlimaTrennzeichen)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(71, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(72);
            builder.AddComponentParameter(73, "Bezeichnung", Texte.Dezimalzeichen);
            builder.AddComponentParameter(74, "Gruppenname", "klimaexport-dezimal");
            builder.AddComponentParameter(75, "Waagerecht", true);
            builder.AddComponentParameter(76, "Eintraege", new (int, string)[]
            {
                (0, Texte.DzKomma), (1, Texte.DzPunkt),
            });
            // While comma is the separator, option 0 (decimal comma) is soft-locked. Trying to
            // pick it fires Verweigert, which shows the conflict text as a hint instead of
            // changing the option.
            builder.AddComponentParameter(77, "WeichGesperrt", DezimalSperre);
            builder.AddComponentParameter(78, "Verweigert", EventCallback.Factory.Create<int>(this,
                _ => Melden(Texte.Konflikt, WarnStufe.Hinweis)));
            builder.AddComponentParameter(79, "Auswahl", (int?)(int)_o.Dezimalzeichen);
            builder.AddComponentParameter(80, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
                w => Setzen(o => o.Dezimalzeichen = (WindowsFormsApplication1.KlimaDezimalzeichen)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(81, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(82);
            builder.AddComponentParameter(83, "Bezeichnung", Texte.Zeitspalte);
            builder.AddComponentParameter(84, "Gruppenname", "klimaexport-zeitspalte");
            builder.AddComponentParameter(85, "Eintraege", new (int, string)[]
            {
                (0, Texte.ZsStunde), (1, Texte.ZsDatum), (2, Texte.ZsBeides), (3, Texte.ZsIso), (4, Texte.ZsKeine),
            });
            builder.AddComponentParameter(86, "Auswahl", (int?)(int)_o.Zeitspalte);
            builder.AddComponentParameter(87, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
                w => Setzen(o => o.Zeitspalte = (WindowsFormsApplication1.KlimaZeitspalte)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(88, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(89);
            builder.AddComponentParameter(90, "Bezeichnung", Texte.Zeitbezug);
            builder.AddComponentParameter(91, "Gruppenname", "klimaexport-zeitbezug");
            builder.AddComponentParameter(92, "Waagerecht", true);
            builder.AddComponentParameter(93, "Eintraege", new (int, string)[]
            {
                (0, Texte.ZbMez), (1, Texte.ZbUtc),
            });
            builder.AddComponentParameter(94, "Auswahl", (int?)(int)_o.Zeitbezug);
            builder.AddComponentParameter(95, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
                w => Setzen(o => o.Zeitbezug = (WindowsFormsApplication1.KlimaZeitbezug)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(96, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(97);
            builder.AddComponentParameter(98, "Bezeichnung", Texte.Kopfart);
            builder.AddComponentParameter(99, "Gruppenname", "klimaexport-kopf");
            builder.AddComponentParameter(100, "Eintraege", new (int, string)[]
            {
                (0, Texte.KaEine), (1, Texte.KaZwei), (2, Texte.KaOhne),
            });
            builder.AddComponentParameter(101, "Auswahl", (int?)(int)_o.Kopfart);
            builder.AddComponentParameter(102, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
                w => Setzen(o => o.Kopfart = (WindowsFormsApplication1.KlimaKopfart)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(103, "\r\n                ");

            // The origin switch also goes through Setzen, so toggling it rebuilds the preview.
            builder.OpenComponent<EPOS.UI.Standards.Schalter>(104);
            builder.AddComponentParameter(105, "Bezeichnung", Texte.Herkunft);
            builder.AddComponentParameter(106, "Wert", _o.Herkunft);
            builder.AddComponentParameter(107, "WertChanged", EventCallback.Factory.Create<bool>(this,
                w => Setzen(o => o.Herkunft = w)));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(108, "section");
            builder.AddAttribute(109, "class", "epos-klimaexport-vorschaublock");
            builder.AddAttribute(110, "aria-label", Texte.Vorschau);
            builder.OpenElement(111, "h2");
            builder.AddAttribute(112, "class", "epos-klimaexport-vorschaukopf");
            builder.AddContent(113, Texte.Vorschau);
            builder.CloseElement();
            if (_vorschauFehler.Length > 0)
            {
                builder.OpenElement(114, "p");
                builder.AddAttribute(115, "class", "epos-leisezeile epos-klimaexport-vorschaufehler");
                builder.AddContent(116, _vorschauFehler);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(117, "pre");
                builder.AddAttribute(118, "class", "epos-klimaexport-vorschau");
                builder.AddContent(119, _vorschau);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        // OK is enabled only when hourly data is there and no save is running. Other reasons to
        // refuse are checked on click by Pruefen.
        builder.OpenComponent<SpeichernLeiste>(120);
        builder.AddComponentParameter(121, "OkText", Texte.Exportieren);
        builder.AddComponentParameter(122, "AbbrechenText", Texte.Abbrechen);
        builder.AddComponentParameter(123, "OkErlaubt", _daten != null && _daten.HatStunden && !_speichertGerade);
        builder.AddComponentParameter(124, "OkSperrgrund", OkSperrgrund);
        builder.AddComponentParameter(125, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        // Registers under the key "KlimaExport" with a factory for the view and the hooks; the
        // registration is disposed in Dispose.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer("KlimaExport", KiSicht, KiHaken());
    }

    protected override async Task OnInitializedAsync()
    {
        // Without Lesen, _daten stays null and the dialog shows the no-data text.
        if (Lesen != null)
        {
            try
            {
                _daten = await Lesen();
            }
            catch (Exception e)
            {
                // A failed read is shown as an error banner and treated like missing data.
                _daten = null;
                Melden(e.Message, WarnStufe.Fehler);
            }
        }
        // Set after the attempt whatever its outcome, so the reading text gives way to either the
        // form or the no-data text.
        _gelesen = true;

        // Nur Parameter behalten, die diese Daten auch hergeben.
        if (_daten != null)
        {
            // Drops preselected keys that the loaded data blocks. For example, a key whose
            // Sperrgrund is non-empty for this data set is removed before the first preview.
            _o.Parameter = [.. _o.Parameter.Where(
                s => _daten.Sperrgrund(WindowsFormsApplication1.KlimaExportOptionen.Groesse(s)).Length == 0)];
        }

        // The first preview is built here; after this, each change rebuilds it.
        VorschauBilden();
    }

    /// <summary>
    /// An entry's id is its position in KlimaExportOptionen.Groessen, so ids stay stable only while
    /// that list keeps its order.
    /// </summary>
    private static int IdVon(WindowsFormsApplication1.KlimaExportGroesse g) => IndexVon(g);

    /// <summary>
    /// Compares by reference, not by equality, with a linear search; an object that is not in the
    /// list gives -1.
    /// </summary>
    private static int IndexVon(WindowsFormsApplication1.KlimaExportGroesse g)
    {
        for (int i = 0; i < WindowsFormsApplication1.KlimaExportOptionen.Groessen.Count; i++)
        {
            if (ReferenceEquals(WindowsFormsApplication1.KlimaExportOptionen.Groessen[i], g)) return i;
        }
        return -1;
    }

    /// <summary>
    /// The group's quantities in list order, each paired with its list index as id.
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> Eintraege(WindowsFormsApplication1.KlimaGroessengruppe gruppe)
        => [.. WindowsFormsApplication1.KlimaExportOptionen.Groessen
            .Where(g => g.Gruppe == gruppe)
            .Select(g => (IdVon(g), Anzeige(g)))];

    private string Anzeige(WindowsFormsApplication1.KlimaExportGroesse g)
    {
        // A quantity named T with unit K is shown as "T [K]"; with an empty unit it is just "T".
        // Calculated quantities also get " · " and the Gerechnet text appended.
        var text = g.Einheit.Length > 0 ? g.Name() + " [" + g.Einheit + "]" : g.Name();
        return g.Gerechnet ? text + " · " + Texte.Gerechnet : text;
    }

    /// <summary>
    /// The ids that count as selected: quantities of this group whose key is in Parameter.
    /// </summary>
    private IReadOnlyList<int> Gewaehlt(WindowsFormsApplication1.KlimaGroessengruppe gruppe)
        => [.. WindowsFormsApplication1.KlimaExportOptionen.Groessen
            .Where(g => g.Gruppe == gruppe && _o.Parameter.Contains(g.Schluessel))
            .Select(IdVon)];

    private void BeiWahl(
        WindowsFormsApplication1.KlimaGroessengruppe gruppe, IReadOnlyList<int> ids)
    {
        // Die Gruppe wird als Ganzes gemeldet: die übrigen Gruppen bleiben, die
        // gemeldete wird ersetzt – ohne gesperrte Größen.
        var behalten = _o.Parameter.Where(s => {
            // Keys that Groesse cannot resolve are kept, because the null case counts as "other
            // group".
            var g = WindowsFormsApplication1.KlimaExportOptionen.Groesse(s);
            return g == null || g.Gruppe != gruppe;
        });
        // Ids outside the list, ids from another group, and blocked quantities are ignored.
        // Example: Parameter holds a (group R) and b (group F), and group R reports only c. Then b
        // is kept, a is dropped, and the result is [b, c].
        var neu = ids
            .Where(i => i >= 0 && i < WindowsFormsApplication1.KlimaExportOptionen.Groessen.Count)
            .Select(i => WindowsFormsApplication1.KlimaExportOptionen.Groessen[i])
            .Where(g => g.Gruppe == gruppe && Sperrgrund(IdVon(g)).Length == 0)
            .Select(g => g.Schluessel);
        // The spread runs both lazy queries before the assignment, so the filter still reads the
        // old Parameter. Distinct removes keys that would otherwise appear twice.
        _o.Parameter = [.. behalten.Concat(neu).Distinct()];
        _meldung = "";
        VorschauBilden();
    }

    /// <summary>
    /// Without data, or for an id outside the list, nothing counts as blocked.
    /// </summary>
    private string Sperrgrund(int id)
    {
        if (_daten != null && id >= 0 && id < WindowsFormsApplication1.KlimaExportOptionen.Groessen.Count)
        {
            return _daten.Sperrgrund(WindowsFormsApplication1.KlimaExportOptionen.Groessen[id]);
        }
        return "";
    }

    /// <summary>Ein gesperrter Wert wurde angewählt – der Grund wird als Hinweis gezeigt.</summary>
    private void BeiGesperrt(int id)
    {
        // The hint shows the reason from the data, the same text the list was given for that
        // entry.
        Melden(Sperrgrund(id), WarnStufe.Hinweis);
    }

    /// <summary>
    /// Any value other than the first three gets the text for derived values.
    /// </summary>
    private string Gruppentext(WindowsFormsApplication1.KlimaGroessengruppe g) => g switch
    {
        WindowsFormsApplication1.KlimaGroessengruppe.Rechenwerte => Texte.GruppeRechenwerte,
        WindowsFormsApplication1.KlimaGroessengruppe.Fassadenwerte => Texte.GruppeFassadenwerte,
        WindowsFormsApplication1.KlimaGroessengruppe.Rohwerte => Texte.GruppeRohwerte,
        _ => Texte.GruppeAbgeleitet,
    };

    /// <summary>
    /// A new dictionary is built on each render. Its key 0 is the decimal comma option; the result
    /// is null when comma is not the separator.
    /// </summary>
    private IReadOnlyDictionary<int, string>? DezimalSperre =>
        _o.Trennzeichen == WindowsFormsApplication1.KlimaTrennzeichen.Komma
            ? new Dictionary<int, string> { [0] = Texte.Konflikt } : null;

    // Widersprüchliche Optionen: das Dezimalzeichen geht auf Punkt.
    private void Setzen(Action<WindowsFormsApplication1.KlimaExportOptionen> aenderung)
    {
        // The order matters: the change is applied first, then any contradiction is resolved, and
        // only then is the preview built. The preview therefore never sees contradictory options.
        // Example: picking comma as separator while the decimal sign is comma moves the decimal
        // sign to point.
        aenderung(_o);
        if (_o.Widerspruechlich)
        {
            _o.Dezimalzeichen = WindowsFormsApplication1.KlimaDezimalzeichen.Punkt;
        }

        _meldung = "";
        VorschauBilden();
    }

    /// <summary>
    /// The presets run through Setzen, so they are subject to the same contradiction rule.
    /// </summary>
    private void HausSetzen() => Setzen(o => o.HausSetzen());
    private void InternationalSetzen() => Setzen(o => o.InternationalSetzen());

    /// <summary>Die Vorschau der ersten Zeilen; ein Formatfehler steht statt dessen
    /// als Hinweis im Vorschaublock.</summary>
    private void VorschauBilden()
    {
        // Both fields are cleared first, so an old preview never stays next to a new error, or the
        // other way round.
        _vorschau = "";
        _vorschauFehler = "";
        if (_daten == null || !_daten.HatStunden) return;
        try
        {
            // Asks for the first five lines only.
            _vorschau = WindowsFormsApplication1.KlimaCsv.Vorschau(_daten, _o, 5);
        }
        catch (ArgumentException e)
        {
            _vorschauFehler = Erster(e.Message);
        }
    }

    /// <summary>
    /// Removes the parameter suffix that ArgumentException adds to its message. "Bad value
    /// (Parameter 'x')" becomes "Bad value". When the suffix is missing or at position 0, the text
    /// is returned whole.
    /// </summary>
    private static string Erster(string text)
    {
        int ende = text.IndexOf(" (Parameter", StringComparison.Ordinal);
        return ende <= 0 ? text : text.Substring(0, ende);
    }

    /// <summary>
    /// Returns the first reason that blocks export, or null when export can go ahead. The order is:
    /// no data, contradiction, then no columns. The AI hook uses this as well.
    /// </summary>
    private string? Pruefen()
    {
        if (_daten == null || !_daten.HatStunden) return Texte.KeineDaten;
        if (_o.Widerspruechlich) return Texte.Konflikt;
        if (WindowsFormsApplication1.KlimaCsv.Spalten(_daten, _o).Count == 0) return Texte.KeineParameter;
        return null;
    }

    /// <summary>
    /// Only covers missing data, matching the OkErlaubt check apart from the saving flag.
    /// </summary>
    private string? OkSperrgrund => _daten != null && _daten.HatStunden ? null : Texte.KeineDaten;

    /// <summary>
    /// False means Cancel and closes the dialog with null. True runs the checks, builds the text
    /// and saves it.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Abbrechen();
            return;
        }
        // A second click during a save, or a click without data, does nothing.
        if (_speichertGerade || _daten == null) return;

        var grund = Pruefen();
        if (grund != null)
        {
            Melden(grund, WarnStufe.Hinweis);
            return;
        }
        // Without Speichern, OK does nothing and shows no message.
        if (Speichern == null) return;

        // Set before the first await so a repeated click sees it. The finally block resets it on
        // every path, including the early returns.
        _speichertGerade = true;
        try
        {
            var text = WindowsFormsApplication1.KlimaCsv.Text(_daten, _o);
            var ergebnis = await Speichern(text, WindowsFormsApplication1.KlimaCsv.Dateiname(_daten));
            // A cancelled save leaves the dialog open with no message.
            if (ergebnis.Abbruch) return;
            if (!ergebnis.Erfolg)
            {
                Melden(ergebnis.Text, WarnStufe.Fehler);
                return;
            }
            // Closes the dialog with the text from the save result.
            await Geschlossen.InvokeAsync(ergebnis.Text);
        }
        catch (Exception e)
        {
            // Exceptions from building the text or from Speichern are shown as an error, trimmed
            // by Erster.
            Melden(Erster(e.Message), WarnStufe.Fehler);
        }
        finally
        {
            _speichertGerade = false;
        }
    }

    private void Melden(string text, WarnStufe stufe)
    {
        // Null becomes empty, which hides the banner.
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while a save is running, so the dialog cannot close mid-save.
        if (e.Key == "Escape" && !_speichertGerade) return Abbrechen();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Null tells the owner that the dialog was cancelled.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(null);

    // KI-Maske: Änderungen gehen über den Renderer des Dialogs.
    private KlimaExportKiSicht KiSicht() => _kiSicht ??= new KlimaExportKiSicht
    {
        Lesen = () => _o,
        Aendern = aenderung => InvokeAsync(() =>
        {
            // AI changes are marshalled through InvokeAsync onto the renderer's context. They come
            // from outside a UI event, so StateHasChanged is needed to re-render.
            Setzen(aenderung);
            StateHasChanged();
        }),
    };

    /// <summary>
    /// Auffrischen re-renders on the renderer's context. Pruefen hands back an empty string in
    /// place of null when export could go ahead.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => Pruefen() ?? "",
    };

    public void Dispose()
    {
        // Releases the AI mask registration made in OnInitialized; the null check covers the case
        // where it was never created.
        _kiMaske?.Dispose();
    }
}
