using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eingabe und Bearbeitung eines Bedarfswertetyps: Name, Verbrauchertyp, Beschreibung, zwoelf Monatswerte und, bei
/// der Prozesswaerme, Vorlauf- und Ruecklauftemperatur. <c>Neu</c> legt einen Eintrag an, <c>Aendern</c>
/// ueberschreibt ihn oder speichert ihn unter einem neuen Namen.
/// </summary>
public class TypStammDialog : ComponentBase, IDisposable
{
    /// <summary>Wie der Dialog aufgeht: <c>Neu</c> der Anlegen-, <c>Aendern</c> der Ueberschreiben-Zweig.</summary>
    [Parameter] public KatalogModus Modus { get; set; }

    /// <summary>Der vorgelegte Bedarfswertetyp; bei <c>Neu</c> die Voreinstellung, bei <c>Aendern</c> der Ausgangszustand.</summary>
    [Parameter] public TypStammDaten Daten { get; set; } = new();

    /// <summary>Die bereits belegten Verbrauchertypen in ihrer Reihenfolge — die Eintraege der Typauswahl.</summary>
    [Parameter] public Func<IReadOnlyList<string>>? Typen { get; set; }

    /// <summary>Prueft, ob ein Name im Katalog schon vorkommt. Ohne Verdrahtung wird nicht geprueft.</summary>
    [Parameter] public Func<string, bool>? Exists { get; set; }

    /// <summary>
    /// Schreibt den Typ: die Daten, ob neu angelegt wird, und der Name, unter dem geschrieben wird. Schlaegt es fehl,
    /// zeigt der Dialog die Meldung aus dem Ergebnis und bleibt offen.
    /// </summary>
    [Parameter] public Func<TypStammDaten, bool, string, KatalogSpeicherErgebnis>? Speichern { get; set; }

    /// <summary>Meldet das Schliessen des Dialogs.</summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// Prueft Vorlauf und Ruecklauf; eine nicht leere Antwort ist die Meldung, mit der das Speichern abgelehnt wird.
    /// Ohne Verdrahtung wird nicht geprueft.
    /// </summary>
    [Parameter] public Func<double?, double?, string>? TemperaturPruefen { get; set; }

    /// <summary>Der Titel des Dialogkopfs; leer bleibt der Kopf ohne Titel und Schliesskreuz.</summary>
    [Parameter] public string TitelText { get; set; } = "Eingabe Stromverbraucher";

    /// <summary>Der Titel der Gruppe mit Name, Typ und Beschreibung.</summary>
    [Parameter] public string GruppeKopf { get; set; } = "Bezeichnung";

    /// <summary>Der Titel der Gruppe der Monatswerte.</summary>
    [Parameter] public string GruppeMonate { get; set; } = "Monatswerte";

    /// <summary>Der Titel der Gruppe der Temperaturen, nur bei der Prozesswaerme.</summary>
    [Parameter] public string GruppeTemperatur { get; set; } = Resource.PW_GRP_TEMPERATUR;

    /// <summary>Die Bezeichnung des Namensfelds.</summary>
    [Parameter] public string LabelName { get; set; } = "Name:";

    /// <summary>Die Bezeichnung des Typfelds.</summary>
    [Parameter] public string LabelTyp { get; set; } = "Verbrauchertyp:";

    /// <summary>Die Bezeichnung des Beschreibungsfelds.</summary>
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";

    /// <summary>Die Benennung des Vorlauffelds.</summary>
    [Parameter] public string LabelVorlauf { get; set; } = Resource.PW_LBL_VORLAUF;

    /// <summary>Die Benennung des Ruecklauffelds.</summary>
    [Parameter] public string LabelRuecklauf { get; set; } = Resource.PW_LBL_RUECKLAUF;

    /// <summary>Der Hinweis unter den Temperaturen.</summary>
    [Parameter] public string HinweisTemperatur { get; set; } = Resource.PW_HINW_TEMPERATUR;

    /// <summary>Die Einheit der Monatswerte.</summary>
    [Parameter] public string EinheitMonat { get; set; } = "MWh";

    /// <summary>Die Beschriftung des Knopfs Ueberschreiben.</summary>
    [Parameter] public string BtnUeberschreibenText { get; set; } = "Überschreiben";

    /// <summary>Die Beschriftung des Knopfs Speichern unter, zugleich der Titel der Namensfrage.</summary>
    [Parameter] public string BtnSpeichernUnterText { get; set; } = "Speichern unter";

    /// <summary>Die Beschriftung des Knopfs Speichern.</summary>
    [Parameter] public string BtnSpeichernText { get; set; } = "Speichern";

    /// <summary>Die Beschriftung des Knopfs Beenden.</summary>
    [Parameter] public string BtnBeendenText { get; set; } = "Beenden";

    /// <summary>Die Beschriftung des bestaetigenden Knopfs der Namensfrage.</summary>
    [Parameter] public string OkText { get; set; } = "OK";

    /// <summary>Die Beschriftung des abweisenden Knopfs der Namensfrage.</summary>
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Die Benennung der zwoelf Monatswerte in ihrer Reihenfolge Januar bis Dezember.</summary>
    [Parameter] public IReadOnlyList<string> Monatsnamen { get; set; } = new[]
    {
        "Januar:", "Februar:", "März:", "April:", "Mai:", "Juni:",
        "Juli:", "August:", "September:", "Oktober:", "November:", "Dezember:"
    };

    /// <summary>Der Feldname je Monatswert in seiner Reihenfolge Januar bis Dezember; er steht auch in der Meldung am leeren Wert.</summary>
    [Parameter] public IReadOnlyList<string> Feldnamen { get; set; } = new[]
    {
        "Monatswert Januar", "Monatswert Februar", "Monatswert März", "Monatswert April",
        "Monatswert Mai", "Monatswert Juni", "Monatswert Juli", "Monatswert August",
        "Monatswert September", "Monatswert Oktober", "Monatswert November", "Monatswert Dezember"
    };

    /// <summary>Die Meldung an einem leeren Monatswert; <c>{0}</c> ist der Feldname.</summary>
    [Parameter] public string MeldungZahlFehlt { get; set; } = "Bitte {0} als Zahl eingeben.";

    /// <summary>Die Meldung am unbelegten Verbrauchertyp.</summary>
    [Parameter] public string MeldungTypFehlt { get; set; } = "Verbrauchertyp auswählen!";

    /// <summary>Die Meldung am belegten Namen.</summary>
    [Parameter] public string MeldungNameBelegt { get; set; } = "Name existiert bereits!";

    /// <summary>Die Meldung am leeren Namen des Namensdialogs.</summary>
    [Parameter] public string MeldungNameFehlt { get; set; } = "Bitte einen Namen eingeben!";

    /// <summary>Die Rueckmeldung nach dem Neuanlegen.</summary>
    [Parameter] public string MeldungGespeichert { get; set; } = "Daten gespeichert!";

    /// <summary>Die Rueckmeldung nach dem Ueberschreiben.</summary>
    [Parameter] public string MeldungAktualisiert { get; set; } = "Daten aktualisiert!";

    /// <summary>Der Hilfeschluessel des Dialogkopfs.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_EingDBStromverbraucher.btn_Help";

    private bool _ersterAufbau = true;
    private Microsoft.AspNetCore.Components.ElementReference _wurzel;
    private bool _namensfrage;
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    private IReadOnlyList<string> _typliste = Array.Empty<string>();
    private string _ursprungsname = "";
    private readonly HashSet<int> _fehlmonate = new();

    /// <summary><c>true</c>, solange die Namensfrage offen ist.</summary>
    public bool Namensfrage => _namensfrage;

    /// <summary>Die letzte Meldung; leer, solange nichts zu melden war.</summary>
    public string Meldung => _meldung;

    /// <summary>Der geladene Name, unter dem beim Ueberschreiben geschrieben wird.</summary>
    public string Ursprungsname => _ursprungsname;

    /// <summary>Die beim Aufbau geladenen Verbrauchertypen.</summary>
    public IReadOnlyList<string> Typliste => _typliste;

    /// <summary><c>true</c> bei der Prozesswaerme: dann gehoeren Vorlauf- und Ruecklauftemperatur zur Eingabe.</summary>
    private bool MitTemperatur =>
        Daten.Art is BedarfsArt.Prozesswaerme;

    /// <summary>Die Eintraege der Typauswahl: der geladene Typ mit <c>-1</c> voran, falls er nicht in der Liste steht.</summary>
    private IReadOnlyList<(int Index, string Text)> Typeintraege
    {
        get
        {
            List<(int, string)> eintraege = new();
            // A loaded type that is missing from the list is still shown, under index -1, so the
            // selection does not fall back to empty. Example: list {"A","B"} and Typ "C" give
            // (-1,"C"), (0,"A"), (1,"B").
            if (!string.IsNullOrEmpty(Daten.Typ)
                && !_typliste.Contains(Daten.Typ, StringComparer.Ordinal))
            {
                eintraege.Add((-1, Daten.Typ));
            }
            for (int i = 0; i < _typliste.Count; i++)
            {
                eintraege.Add((i, _typliste[i]));
            }
            return eintraege;
        }
    }

    /// <summary>Der gewaehlte Eintrag der Liste; <c>null</c>, solange der Verbrauchertyp noch fehlt, <c>-1</c> fuer einen Typ ausserhalb der Liste.</summary>
    private int? Typindex
    {
        get
        {
            // An empty type maps to null, meaning nothing selected. That differs from -1, which
            // stands for a type outside the list.
            if (string.IsNullOrEmpty(Daten.Typ))
            {
                return null;
            }
            // Ordinal comparison, as in Typeintraege. "a" and "A" are different types, so a case
            // variant of a listed type shows as -1.
            for (int i = 0; i < _typliste.Count; i++)
            {
                if (string.Equals(_typliste[i], Daten.Typ, StringComparison.Ordinal))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    protected override void OnInitialized()
    {
        // The type list is read once. Later changes by the Typen source are not picked up while
        // the dialog is open. With no source wired, the list is empty and only a loaded type can
        // appear.
        _typliste = Typen?.Invoke() ?? Array.Empty<string>();
        // A null name is stored as "" so overwriting always passes a non-null name.
        _ursprungsname = Daten.Name ?? "";
        // Registers this form with the assistant under the help key of the old form. The snapshot
        // function reads Daten anew on every call, so a replaced Daten object is still seen.
        // Dispose releases the registration.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer<TypStammDaten>(
            "Form_EingDBStromverbraucher",
            () => Daten,
            KiHaken(),
            new (string, Func<IReadOnlyList<KiKern.KiWahleintrag>>)[] { ("typ", Typwahleintraege) });
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // _ersterAufbau makes sure focus is set only once. Focus goes to the root so that Escape
        // reaches BeiTaste without a click first.
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        // tabindex -1 lets the div receive focus from code without becoming a tab stop. Without
        // it, FocusAsync would have no effect and key events would not reach the div.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        // With no title, the close cross is left out as well. Closing is then only possible
        // through Beenden or Escape.
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(14, "\r\n\r\n    ");

        builder.OpenComponent<Gruppenkopf>(15);
        builder.AddComponentParameter(16, "Titel", GruppeKopf);
        builder.AddAttribute(17, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(18);
            gruppe.AddAttribute(19, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Textfeld>(20);
                raster.AddComponentParameter(21, "Bezeichnung", LabelName);
                raster.AddComponentParameter(22, "Wert", Daten.Name);
                // The name is read-only here. It changes only through Speichern unter.
                raster.AddComponentParameter(23, "NurLesen", true);
                raster.CloseComponent();
                raster.AddMarkupContent(24, "\r\n            ");
                raster.OpenComponent<Auswahlfeld>(25);
                raster.AddComponentParameter(26, "Bezeichnung", LabelTyp);
                raster.AddComponentParameter(27, "Eintraege", Typeintraege);
                raster.AddComponentParameter(28, "Auswahl", Typindex);
                raster.AddComponentParameter(29, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, TypWaehlen));
                raster.CloseComponent();
                raster.AddMarkupContent(30, "\r\n            ");
                raster.OpenComponent<Textfeld>(31);
                raster.AddComponentParameter(32, "Bezeichnung", LabelBeschreibung);
                raster.AddComponentParameter(33, "Wert", Daten.Beschreibung);
                raster.AddComponentParameter(34, "WertChanged", EventCallback.Factory.Create<string>(this, w => { Daten.Beschreibung = w; }));
                raster.AddComponentParameter(35, "Mehrzeilig", true);
                raster.AddComponentParameter(36, "Zeilen", 3);
                raster.CloseComponent();
            }));
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(37, "\r\n\r\n    ");

        builder.OpenComponent<Gruppenkopf>(38);
        builder.AddComponentParameter(39, "Titel", GruppeMonate);
        builder.AddAttribute(40, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(41);
            gruppe.AddAttribute(42, "KindInhalt", (RenderFragment)(raster =>
            {
                // Exactly twelve months are expected. Daten.Monat must have at least twelve
                // entries, or rendering and checking throw.
                for (int m = 0; m < 12; m++)
                {
                    // The loop variable is copied so each WertChanged closure writes to its own
                    // month. The closures run after the loop has ended.
                    int monat = m;
                    // All twelve fields share sequence numbers 43–49. Blazor tells them apart by
                    // their order in the loop, so months must not be inserted or removed
                    // conditionally.
                    raster.OpenComponent<Zahlenfeld>(43);
                    raster.AddComponentParameter(44, "Bezeichnung", Monatsname(monat));
                    raster.AddComponentParameter(45, "Einheit", EinheitMonat);
                    raster.AddComponentParameter(46, "Feldname", Feldname(monat));
                    raster.AddComponentParameter(47, "Nachkommastellen", 4);
                    raster.AddComponentParameter(48, "Wert", Daten.Monat[monat]);
                    raster.AddComponentParameter(49, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { Daten.Monat[monat] = w; }));
                    // A field with text that is no number keeps the last value; the month counts as missing until it is mended.
                    raster.AddComponentParameter(50, "FehlerZustand", EventCallback.Factory.Create<(string Feldname, bool Fehlerhaft)>(this, z =>
                    {
                        if (z.Fehlerhaft) _fehlmonate.Add(monat); else _fehlmonate.Remove(monat);
                    }));
                    raster.CloseComponent();
                }
            }));
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        if (MitTemperatur)
        {
            builder.OpenComponent<Gruppenkopf>(50);
            builder.AddComponentParameter(51, "Titel", GruppeTemperatur);
            builder.AddAttribute(52, "KindInhalt", (RenderFragment)(gruppe =>
            {
                gruppe.OpenComponent<Formularraster>(53);
                gruppe.AddAttribute(54, "KindInhalt", (RenderFragment)(raster =>
                {
                    raster.OpenComponent<Zahlenfeld>(55);
                    raster.AddComponentParameter(56, "Bezeichnung", LabelVorlauf);
                    raster.AddComponentParameter(57, "Einheit", "°C");
                    raster.AddComponentParameter(58, "Feldname", LabelVorlauf);
                    raster.AddComponentParameter(59, "Nachkommastellen", 1);
                    raster.AddComponentParameter(60, "Wert", Daten.Vorlauf);
                    raster.AddComponentParameter(61, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { Daten.Vorlauf = w; }));
                    raster.CloseComponent();
                    raster.AddMarkupContent(62, "\r\n                ");
                    raster.OpenComponent<Zahlenfeld>(63);
                    raster.AddComponentParameter(64, "Bezeichnung", LabelRuecklauf);
                    raster.AddComponentParameter(65, "Einheit", "°C");
                    raster.AddComponentParameter(66, "Feldname", LabelRuecklauf);
                    raster.AddComponentParameter(67, "Nachkommastellen", 1);
                    raster.AddComponentParameter(68, "Wert", Daten.Ruecklauf);
                    raster.AddComponentParameter(69, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { Daten.Ruecklauf = w; }));
                    raster.CloseComponent();
                }));
                gruppe.CloseComponent();
                gruppe.AddMarkupContent(70, "\r\n                ");
                gruppe.OpenComponent<Herleitungszeile>(71);
                gruppe.AddComponentParameter(72, "Text", HinweisTemperatur);
                gruppe.CloseComponent();
            }));
            builder.CloseComponent();
        }

        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(73);
            builder.AddComponentParameter(74, "Stufe", _meldungStufe);
            builder.AddComponentParameter(75, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenElement(76, "div");
        builder.AddAttribute(77, "class", "epos-leiste");
        builder.OpenElement(78, "button");
        builder.AddAttribute(79, "type", "button");
        builder.AddAttribute(80, "class", "epos-knopf");
        // The button states follow Modus alone. Bearbeiten allows overwriting and Speichern unter;
        // Neu allows only Speichern. Beenden is always active.
        builder.AddAttribute(81, "disabled", Modus != KatalogModus.Bearbeiten);
        builder.AddAttribute(82, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUeberschreiben));
        builder.AddContent(83, BtnUeberschreibenText);
        builder.CloseElement();
        builder.AddMarkupContent(84, "\r\n        ");
        builder.OpenElement(85, "button");
        builder.AddAttribute(86, "type", "button");
        builder.AddAttribute(87, "class", "epos-knopf");
        builder.AddAttribute(88, "disabled", Modus != KatalogModus.Bearbeiten);
        // Speichern unter only opens the name prompt. Checking and saving happen in
        // BeiSpeichernUnter once a name has been entered.
        builder.AddAttribute(89, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _namensfrage = true; }));
        builder.AddContent(90, BtnSpeichernUnterText);
        builder.CloseElement();
        builder.AddMarkupContent(91, "\r\n        ");
        builder.OpenElement(92, "button");
        builder.AddAttribute(93, "type", "button");
        builder.AddAttribute(94, "class", "epos-knopf");
        builder.AddAttribute(95, "disabled", Modus != KatalogModus.Neu);
        builder.AddAttribute(96, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
        builder.AddContent(97, BtnSpeichernText);
        builder.CloseElement();
        builder.AddMarkupContent(98, "\r\n        <span class=\"epos-leiste-fueller\"></span>\r\n        ");
        builder.OpenElement(99, "button");
        builder.AddAttribute(100, "type", "button");
        builder.AddAttribute(101, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(102, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
        builder.AddContent(103, BtnBeendenText);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(104, "\r\n\r\n    ");

        builder.OpenComponent<Ueberlagerung>(105);
        builder.AddComponentParameter(106, "Offen", _namensfrage);
        builder.AddComponentParameter(107, "Titel", BtnSpeichernUnterText);
        builder.AddComponentParameter(108, "Geschlossen", EventCallback.Factory.Create(this, () => { _namensfrage = false; }));
        builder.AddAttribute(109, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<NamensDialog>(110);
            inhalt.AddComponentParameter(111, "TitelText", "");
            inhalt.AddComponentParameter(112, "FrageText", LabelName);
            // The prompt is pre-filled with the current name. Confirming it unchanged runs into
            // the taken-name check, provided Exists is wired.
            inhalt.AddComponentParameter(113, "Vorbelegung", Daten.Name);
            inhalt.AddComponentParameter(114, "MeldungLeer", MeldungNameFehlt);
            inhalt.AddComponentParameter(115, "OkText", OkText);
            inhalt.AddComponentParameter(116, "AbbrechenText", AbbrechenText);
            inhalt.AddComponentParameter(117, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiSpeichernUnter));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Short or missing name lists leave the label empty instead of throwing. Example: with eleven
    /// names, December has no label.
    /// </summary>
    private string Monatsname(int m) => Monatsnamen is not null && Monatsnamen.Count > m ? Monatsnamen[m] : "";

    private string Feldname(int m) => Feldnamen is not null && Feldnamen.Count > m ? Feldnamen[m] : "";

    /// <summary>Die Typauswahl traegt den Index in der Typliste; <c>null</c> setzt den Typ zurueck, <c>-1</c> laesst den geladenen Typ stehen.</summary>
    private void TypWaehlen(int? index)
    {
        if (index is null)
        {
            Daten.Typ = "";
            return;
        }
        // -1 is the entry for the loaded type outside the list. Choosing it keeps Daten.Typ as it
        // is. Indices beyond the list are ignored without comment.
        if (index.Value < 0)
        {
            return;
        }
        if (index.Value < _typliste.Count)
        {
            Daten.Typ = _typliste[index.Value];
        }
    }

    /// <summary>Die Pruefung vor jedem Speichern: alle zwoelf Monatswerte belegt, bei der Prozesswaerme die Temperaturen stimmig.</summary>
    private bool MonatswerteStehen()
    {
        for (int m = 0; m < 12; m++)
        {
            // The first empty month, or one whose field holds no number, stops the check, so only
            // that month is named. Example: empty March and May report only March. A zero counts
            // as a value.
            if (Daten.Monat[m] is null || _fehlmonate.Contains(m))
            {
                // Uses string.Format, so any braces in the message other than {0} must be escaped.
                _meldung = string.Format(MeldungZahlFehlt, Feldname(m));
                _meldungStufe = WarnStufe.Warnung;
                return false;
            }
        }
        // The temperatures are checked only for the process-heat kinds, and only if a check is
        // wired. For other kinds, leftover values in Vorlauf and Ruecklauf are saved without a
        // check.
        if (MitTemperatur && TemperaturPruefen is not null)
        {
            string temperatur = TemperaturPruefen(Daten.Vorlauf, Daten.Ruecklauf);
            if (!string.IsNullOrEmpty(temperatur))
            {
                _meldung = temperatur;
                _meldungStufe = WarnStufe.Warnung;
                return false;
            }
        }
        return true;
    }

    /// <summary>Das Ueberschreiben des Eintrags unter dem geladenen Namen.</summary>
    private void BeiUeberschreiben()
    {
        // The old message is cleared first. On success the banner then shows only the new result;
        // on refusal it shows only the new reason. When Speichern is missing, the banner ends up
        // empty.
        _meldung = "";
        if (Speichern is null || !MonatswerteStehen())
        {
            return;
        }
        // Overwriting always targets _ursprungsname, captured once in OnInitialized. A later
        // change to Daten.Name, for example by a failed Speichern unter, does not redirect the
        // overwrite.
        Auswerten(Speichern(Daten, false, _ursprungsname), MeldungAktualisiert);
    }

    /// <summary>Das Neuanlegen unter dem vorgelegten Namen; verlangt einen Verbrauchertyp.</summary>
    private void BeiSpeichern()
    {
        _meldung = "";
        if (Speichern is null)
        {
            return;
        }
        // The consumer type is required only when creating a new entry. Overwriting and Speichern
        // unter accept an empty Typ.
        if (string.IsNullOrEmpty(Daten.Typ))
        {
            _meldung = MeldungTypFehlt;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        if (!MonatswerteStehen())
        {
            return;
        }
        Auswerten(Speichern(Daten, true, Daten.Name), MeldungGespeichert);
    }

    /// <summary>Die Antwort der Namensfrage: <c>null</c> bricht ab, ein belegter Name laesst den Dialog offen, sonst wird unter dem Namen neu angelegt.</summary>
    private void BeiSpeichernUnter(string name)
    {
        // The name prompt is closed first, before any early return. A cancelled prompt, a missing
        // Speichern, a failed check and a taken name all leave the overlay shut. Any message then
        // shows in the banner of the main form.
        _namensfrage = false;
        // A null name means the prompt was cancelled. Nothing is cleared, so the previous message
        // stays visible.
        if (name is null || Speichern is null)
        {
            return;
        }
        _meldung = "";
        if (!MonatswerteStehen())
        {
            return;
        }
        // The taken-name check runs only after the monthly values pass. With an incomplete form,
        // the user sees the missing value first, even if the name is also taken. Without Exists,
        // any name is passed on to Speichern.
        if (Exists is not null && Exists(name))
        {
            _meldung = MeldungNameBelegt;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        // Daten.Name is changed only after all checks pass. A refused Speichern unter leaves the
        // loaded name untouched. A failed Speichern still leaves the new name in Daten, while
        // _ursprungsname keeps the one loaded at start.
        Daten.Name = name;
        Auswerten(Speichern(Daten, true, name), MeldungGespeichert);
    }

    /// <summary>Die Rueckmeldung des Ergebnisses: Hinweis beim Erfolg, sonst Warnung mit der Meldung des Ergebnisses.</summary>
    private void Auswerten(KatalogSpeicherErgebnis ergebnis, string erfolgstext)
    {
        if (ergebnis.Ok)
        {
            _meldung = erfolgstext;
            _meldungStufe = WarnStufe.Hinweis;
        }
        else
        {
            _meldung = ergebnis.Meldung;
            _meldungStufe = WarnStufe.Warnung;
        }
    }

    /// <summary>
    /// While the name prompt is open, Escape does not close the whole dialog. The prompt handles it
    /// on its own.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) =>
        e.Key == "Escape" && !_namensfrage ? Schliessen() : Task.CompletedTask;

    private Task Schliessen() => Geschlossen.InvokeAsync(true);

    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;

    private IReadOnlyList<KiKern.KiWahleintrag> Typwahleintraege() =>
        EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(Typeintraege, e => e.Text, e => e.Text);

    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => MonatswerteStehen() ? "" : _meldung,
        Speichern = () => System.Threading.Tasks.Task.FromResult(KiSpeichern())
    };

    private KiKern.KiErgebnis KiSpeichern()
    {
        if (Speichern is null)
        {
            // Without Speichern, the assistant gets an explicit refusal rather than a silent
            // no-op. That matters because BeiSpeichern would return with an empty message and
            // still Warnung or Hinweis left over from earlier.
            return KiKern.KiErgebnis.Abgelehnt(WindowsFormsApplication1.MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText));
        }
        // The assistant follows the mode. In Aendern it always overwrites under the loaded name
        // and never saves under a new one.
        if (Modus == KatalogModus.Neu)
        {
            BeiSpeichern();
        }
        else
        {
            BeiUeberschreiben();
        }
        // The assistant result is read off the message level, not a return value. BeiSpeichern and
        // BeiUeberschreiben leave a Warnung on every refusal and a Hinweis only on success. If
        // Speichern is wired and the check passes, Auswerten always sets the level. A new refusal
        // path must set WarnStufe.Warnung, or the assistant reports success.
        return _meldungStufe == WarnStufe.Warnung
            ? KiKern.KiErgebnis.Abgelehnt(_meldung)
            : KiKern.KiErgebnis.Ok(Daten.Name, null, 1);
    }
    public void Dispose() => _kiMaske?.Dispose();
}
