/*
 * Renders by hand a Blazor dialog sheet that lists the rules supplied by the Laden callback,
 * grouped by category, and offers a draft form whose values become a rule only through the Anlegen
 * callback. OnInitialized fills _regeln once, and BuildRenderTree draws the hint, a warning banner
 * for _meldung, the table or an empty text, the draft section and the close bar. The form fields
 * write into private draft fields, and BeiAnlegen checks them and passes them to Anlegen. A
 * successful create clears the draft and reloads the list. Closing by cross, button or Escape
 * reports through Geschlossen whether a rule was created.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;


namespace EPOS.UI.Dialoge.Bedarf;


/// <summary>Blatt der Entnahmeprofile ("Zapfregeln"): die Tafel zeigt die Regeln nach
/// Gruppen, die Felder darunter tragen nur den Entwurf — der Klick auf Anlegen macht
/// die Regel daraus.</summary>
public class ZapfregelBlatt : ComponentBase
{
    /// <summary>
    /// Called on initialization and after each successful create; when it is null the list stays
    /// empty.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<ZapfregelBlattZeileDaten>>? Laden { get; set; }
    /// <summary>
    /// Returns a rejection text, and null or empty counts as accepted; when the delegate is null,
    /// the draft section is not rendered and BeiAnlegen does nothing.
    /// </summary>
    [Parameter] public Func<ZapfregelEntwurfDaten, string>? Anlegen { get; set; }
    /// <summary>
    /// The order sets both the group order in the table and the indexes offered by the selection
    /// field, which stores an index, not a code.
    /// </summary>
    [Parameter] public IReadOnlyList<ZapfgruppeDaten> Kategorien { get; set; } = [];
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    /// <summary>
    /// Receives _angelegt, so the caller learns whether at least one rule was created.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    private List<ZapfregelBlattZeileDaten> _regeln = [];
    /// <summary>
    /// Shown in the warning banner while non-empty; it is set by failed validation or by a
    /// rejection, and only a successful create clears it.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Success text beside the create button; every click clears it first.
    /// </summary>
    private string _status = "";
    private string _name = "";
    /// <summary>
    /// Index into Kategorien, not a code; the default 0 means the first category, and a create does
    /// not reset it.
    /// </summary>
    private int _kategorie;
    /// <summary>
    /// Null means the field is empty; all three are required when creating.
    /// </summary>
    private double? _volumenstrom, _dauer, _temperatur;
    /// <summary>
    /// Once set it stays true for the component's lifetime.
    /// </summary>
    private bool _angelegt;

    public IReadOnlyList<ZapfregelBlattZeileDaten> Regeln => _regeln;

    public string Meldung => _meldung;

    /// <summary>
    /// Runs only once, so later parameter changes do not reload the rules.
    /// </summary>
    protected override void OnInitialized() => Neuladen();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-zapfregelblatt");
        builder.AddAttribute(2, "tabindex", "-1");
        // Key events from focused inputs inside bubble up here, so Escape closes from anywhere in
        // the sheet.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));

        if (TitelAnzeigen)
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-dialog-kopf");
            builder.OpenElement(6, "h1");
            builder.AddAttribute(7, "class", "epos-dialog-titel");
            builder.AddContent(8, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_TITEL);
            builder.CloseElement();
            builder.OpenComponent<Schliesskreuz>(9);
            // The cross reports the same result as the close button.
            builder.AddComponentParameter(10, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenElement(11, "p");
        builder.AddAttribute(12, "class", "epos-leisezeile");
        builder.AddContent(13, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_HINWEIS);
        builder.CloseElement();

        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(14);
            builder.AddComponentParameter(15, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(16, "Text", _meldung);
            builder.AddComponentParameter(17, "Kennung", "ZPG_ZR_ABLEHNUNG");
            builder.CloseComponent();
        }

        // An empty list shows a plain text instead of an empty table.
        if (_regeln.Count == 0)
        {
            builder.OpenElement(18, "p");
            builder.AddAttribute(19, "class", "epos-leisezeile epos-zapfregelblatt-leer");
            builder.AddContent(20, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_LEER);
            builder.CloseElement();
        }
        else
        {
            Tafel(builder);
        }

        if (Anlegen is not null)
        {
            // Sequence numbers are fixed per call site: the table uses 21 to 85, the draft 90 to
            // 139 and the close bar 140 on; a new element needs unused numbers so diffing keeps
            // matching frames.
            builder.OpenComponent<Gruppenkopf>(87);
            builder.AddComponentParameter(88, "Titel", WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_NEU_TITEL);
            builder.AddAttribute(89, "KindInhalt", new RenderFragment(Entwurf));
            builder.CloseComponent();
        }

        builder.OpenElement(140, "div");
        builder.AddAttribute(141, "class", "epos-leiste");
        builder.AddMarkupContent(142, "<span class=\"epos-leiste-fueller\"></span>\r\n        ");
        builder.OpenElement(143, "button");
        builder.AddAttribute(144, "type", "button");
        builder.AddAttribute(145, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(146, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
        builder.AddContent(147, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_SCHLIESSEN);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    // Tafel der Regeln: je Gruppe eine Kopfzeile mit Anzahl, darunter ihre Regeln.
    private void Tafel(RenderTreeBuilder builder)
    {
        const string zahlklasse = "epos-zapfausl-zahl";

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "epos-raster-huelle epos-zapfregelblatt-huelle");
        builder.OpenElement(23, "table");
        builder.AddAttribute(24, "class", "epos-raster epos-zapfregelblatt-tafel");

        builder.OpenElement(25, "thead");
        builder.OpenElement(26, "tr");
        Zelle(builder, 27, "th", null, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_SP_REGEL);
        Zelle(builder, 30, "th", zahlklasse, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_SP_LMIN);
        Zelle(builder, 34, "th", zahlklasse, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_SP_MIN);
        Zelle(builder, 38, "th", zahlklasse, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_SP_LITER);
        Zelle(builder, 42, "th", zahlklasse, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_SP_TEMP);
        Zelle(builder, 46, "th", null, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_SP_HERKUNFT);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(49, "tbody");
        // GruppenMitRegeln yields only groups with rules, so no header ever shows a count of zero.
        foreach (var k in GruppenMitRegeln)
        {
            // Within a group, rules keep the order Laden returned.
            var zeilen = _regeln.Where(r => r.Kategorie == k.Code).ToList();

            builder.OpenElement(50, "tr");
            builder.AddAttribute(51, "class", "epos-zapfregelblatt-gruppe");
            builder.AddAttribute(52, "data-kategorie", k.Code);
            builder.OpenElement(53, "th");
            // Six must match the six header cells, so both change together.
            builder.AddAttribute(54, "colspan", "6");
            builder.AddAttribute(55, "scope", "colgroup");
            builder.AddContent(56, k.Name);
            builder.AddMarkupContent(57, " · ");
            builder.AddContent(58, Anzahltext(zeilen.Count));
            builder.CloseElement();
            builder.CloseElement();

            foreach (var e in zeilen)
            {
                builder.OpenElement(59, "tr");
                builder.AddAttribute(60, "class", "epos-zapfregelblatt-zeile");
                builder.AddAttribute(61, "data-auslieferung", e.Auslieferung ? "ja" : "nein");

                builder.OpenElement(62, "td");
                // Only delivered rules get the lock marker in front of the name.
                if (e.Auslieferung)
                {
                    builder.OpenComponent<Kennzeichen>(63);
                    builder.AddComponentParameter(64, "Kurztext", WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_SCHLOSS);
                    builder.CloseComponent();
                }
                builder.OpenElement(65, "span");
                builder.AddAttribute(66, "class", "epos-zapfregelblatt-name");
                builder.AddContent(67, e.Name);
                builder.CloseElement();
                builder.CloseElement();

                // Each cell takes four sequence numbers here, leaving room for the three Zelle
                // uses.
                Zelle(builder, 69, "td", zahlklasse, Zahl(e.VolumenstromLJeMin));
                Zelle(builder, 73, "td", zahlklasse, Zahl(e.DauerMin));
                Zelle(builder, 77, "td", zahlklasse, Zahl(e.VolumenJeVorgangL));
                Zelle(builder, 81, "td", zahlklasse, Zahl(e.ZapftemperaturC));
                Zelle(builder, 85, "td", null, e.Herkunft);

                builder.CloseElement();
            }
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Uses seq, seq+1 and seq+2, so callers space their numbers by at least three; without a
    /// class, seq+1 stays unused, which is fine because numbers need only rise.
    /// </summary>
    private static void Zelle(RenderTreeBuilder builder, int seq, string element, string? klasse, string text)
    {
        builder.OpenElement(seq, element);
        if (klasse is not null) builder.AddAttribute(seq + 1, "class", klasse);
        builder.AddContent(seq + 2, text);
        builder.CloseElement();
    }

    // Inhalt des Gruppenkopfs: Felder des Entwurfs, darunter Anlegen und Status.
    private void Entwurf(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formularraster>(90);
        builder.AddAttribute(91, "KindInhalt", new RenderFragment(Entwurfsfelder));
        builder.CloseComponent();
        // Whitespace markup keeps the sequence gap up to 127 for the field fragment.
        builder.AddMarkupContent(127, "\r\n                ");

        builder.OpenElement(128, "div");
        builder.AddAttribute(129, "class", "epos-leiste epos-zapfregelblatt-anlegen");
        builder.OpenElement(130, "button");
        builder.AddAttribute(131, "type", "button");
        builder.AddAttribute(132, "class", "epos-knopf");
        builder.AddAttribute(133, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAnlegen));
        builder.AddContent(134, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_ANLEGEN);
        builder.CloseElement();
        builder.AddMarkupContent(135, "\r\n                    ");
        builder.OpenElement(136, "span");
        builder.AddAttribute(137, "class", "epos-leisezeile epos-zapfregelblatt-status");
        builder.AddAttribute(138, "role", "status");
        // Role status lets assistive technology announce the success text.
        builder.AddContent(139, _status);
        builder.CloseElement();
        builder.CloseElement();
    }

    private void Entwurfsfelder(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Textfeld>(92);
        builder.AddComponentParameter(93, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_NAME);
        builder.AddComponentParameter(94, "Wert", _name);
        builder.AddComponentParameter(95, "WertChanged",
            EventCallback.Factory.Create<string>(this, v => _name = v ?? string.Empty));
        builder.CloseComponent();
        builder.AddMarkupContent(96, "\r\n                        ");

        builder.OpenComponent<Auswahlfeld>(97);
        builder.AddComponentParameter(98, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_KATEGORIE);
        builder.AddComponentParameter(99, "Eintraege", Kategoriewahl);
        builder.AddComponentParameter(100, "Auswahl", _kategorie);
        builder.AddComponentParameter(101, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, v => _kategorie = v.GetValueOrDefault()));
        builder.CloseComponent();
        builder.AddMarkupContent(102, "\r\n                        ");

        Zahlenfeld(builder, 103, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_VOLUMENSTROM, "l/min", null,
            _volumenstrom, v => _volumenstrom = v);
        builder.AddMarkupContent(110, "\r\n                        ");
        Zahlenfeld(builder, 111, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_DAUER, "min", null,
            _dauer, v => _dauer = v);
        builder.AddMarkupContent(118, "\r\n                        ");
        // Only the temperature has an upper bound, 100; flow and duration are open above.
        Zahlenfeld(builder, 119, WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_TEMPERATUR, "°C", 100d,
            _temperatur, v => _temperatur = v);
    }

    // Zahlenfeld ab 0; die Obergrenze wird nur gesetzt, wo es eine gibt.
    private void Zahlenfeld(RenderTreeBuilder builder, int seq, string bezeichnung, string einheit,
        double? max, double? wert, Action<double?> setzen)
    {
        // Takes seq to seq+7, so call sites step by eight (103, 111, 119); without a maximum,
        // seq+5 is skipped.
        builder.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(seq);
        builder.AddComponentParameter(seq + 1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(seq + 2, "Feldname", bezeichnung);
        builder.AddComponentParameter(seq + 3, "Einheit", einheit);
        builder.AddComponentParameter(seq + 4, "Min", 0d);
        if (max is not null) builder.AddComponentParameter(seq + 5, "Max", max.Value);
        builder.AddComponentParameter(seq + 6, "Wert", wert);
        builder.AddComponentParameter(seq + 7, "WertChanged", EventCallback.Factory.Create<double?>(this, setzen));
        builder.CloseComponent();
    }

    /// <summary>
    /// Copies into a new list, so later changes in the caller's collection do not reach the table.
    /// </summary>
    private void Neuladen() => _regeln = (Laden?.Invoke() ?? []).ToList();

    // Die Gruppen im Blatt sind die des Auswahlfelds darunter, danach die Codes
    // von Regeln, die in keiner bekannten Gruppe liegen.
    private IEnumerable<ZapfgruppeDaten> GruppenMitRegeln
    {
        get
        {
            // First the known groups with rules, in Kategorien order; then each unknown code once,
            // with the code as its name. Example: Kategorien A, B and rules coded B, X, X give B,
            // then X named X.
            foreach (var k in Kategorien)
                if (_regeln.Any(r => r.Kategorie == k.Code)) yield return k;
            foreach (var c in _regeln.Select(r => r.Kategorie).Distinct())
                if (Kategorien.All(k => k.Code != c)) yield return new(c, c);
        }
    }

    /// <summary>
    /// Rebuilt on every render; the index is the position in Kategorien that _kategorie later uses.
    /// </summary>
    private IReadOnlyList<(int Index, string Name)> Kategoriewahl =>
        Kategorien.Select((k, i) => (Index: i, Name: k.Name)).ToList();

    /// <summary>
    /// One gets the singular text; any other count fills the placeholder of the plural format.
    /// </summary>
    private static string Anzahltext(int n) => n == 1
        ? WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_ANZAHL_EINS
        : string.Format(System.Globalization.CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_ANZAHL, n);

    // Bis 2 Stellen, ohne nachgestellte Nullen.
    private static string Zahl(double wert) => wert.ToString("0.##", System.Globalization.CultureInfo.CurrentCulture);

    private void BeiAnlegen()
    {
        // Clearing the status first removes an earlier success text on every new attempt.
        _status = "";
        if (Anlegen is null) return;

        var fehlen = new List<string>();
        // A name of only spaces counts as missing; the numbers are checked only for null, so zero
        // passes.
        if (string.IsNullOrWhiteSpace(_name)) fehlen.Add(WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_NAME);
        if (_volumenstrom is null) fehlen.Add(WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_VOLUMENSTROM);
        if (_dauer is null) fehlen.Add(WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_DAUER);
        if (_temperatur is null) fehlen.Add(WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_TEMPERATUR);
        // The banner lists the labels of the missing fields joined by commas, and the draft stays
        // unchanged for correction.
        if (fehlen.Count > 0)
        {
            _meldung = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_FEHLT, string.Join(", ", fehlen));
            return;
        }

        // An index outside the list, such as 0 with no categories, sends an empty code.
        var kategorie = _kategorie >= 0 && _kategorie < Kategorien.Count ? Kategorien[_kategorie].Code : "";
        // The name is trimmed, and a null result counts as success.
        var meldung = Anlegen(new(
            _name.Trim(), kategorie, _volumenstrom, _dauer, _temperatur)) ?? "";
        if (meldung.Length > 0)
        {
            // A rejection keeps the draft so the entry can be corrected.
            _meldung = meldung;
            return;
        }
        _meldung = "";
        _status = string.Format(System.Globalization.CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.ZPG_ZR_ANGELEGT, _name.Trim());
        _angelegt = true;
        _name = "";
        // Name and numbers are cleared, but the chosen category stays for the next rule.
        _volumenstrom = _dauer = _temperatur = null;
        // Reloading makes the new rule show up in its group right away.
        Neuladen();
    }

    private Task Schliessen() => Geschlossen.InvokeAsync(_angelegt);

    private Task BeiTaste(KeyboardEventArgs e) =>
        e.Key == "Escape" ? Schliessen() : Task.CompletedTask;
}
