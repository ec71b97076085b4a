/*
 * Renders the producer dialog's coupling group by building the Blazor render tree by hand: a
 * Formulargruppe titled from Texte wraps one div, and the div's content depends on Sperrgrund.
 * Without a Sperrgrund it shows the switch and the guidance options. Next come a surplus section
 * chosen by the current guidance, the two number fields, optional extra content and the heat and
 * cooling target dropdowns. With a Sperrgrund it shows only that text, plus the switch while
 * coupling is active. Each input handler writes its value into the shared Daten or Ueberschuss
 * object, directly or through KopplungszielWahl and KopplungUeberschussWahl, and then raises
 * Geaendert. The option lists and descriptions are rebuilt from Texte and the source flags on
 * every read.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Gruppe „Kopplung“: der Schalter, die Fuehrung, der Ueberschuss-Abnehmer bzw. die
/// Ueberschuss-Quelle, das Vorlauf-Maximum am Kondensator, die Graedigkeit sowie das
/// Waerme- und das Kaelteziel. Ist ein Sperrgrund gesetzt, steht nur dieser als Hinweis da.
/// </summary>
public class KopplungGruppe : ComponentBase
{
    /// Die Texte der Oberflaeche.
    [Parameter] public KopplungTexte Texte { get; set; } = new();

    /// Die Kopplungseingaben.
    [Parameter, EditorRequired] public IKopplungEingaben Daten { get; set; } = null!;

    /// Die Vorgaben (die Gradigkeitsvorgabe) – als Platzhalter der Graedigkeit angezeigt.
    [Parameter, EditorRequired] public KopplungGaben Gaben { get; set; } = null!;

    /// Ob ein Waermeziel belegt ist: dann wird die Fuehrung „Waerme“ angeboten.
    [Parameter] public bool MitWaermegefuehrt { get; set; }

    /// Der Ueberschuss-Abnehmer (`null`: keine Ueberschusswahl).
    [Parameter] public IKopplungUeberschuss? Ueberschuss { get; set; }

    /// Ob die Erdsonde selbst Waermequelle ist: bestimmt die Erlaeuterung der Quell-Option.
    [Parameter] public bool QuelleErdreich { get; set; }

    /// Ob die Quelle die Aussenluft ist: bestimmt Bezeichnung und Erlaeuterung der Quell-Option.
    [Parameter] public bool QuelleAussenluft { get; set; }

    /// Ob eine Quelle Ueberschuss abgeben kann: sonst ist die Quell-Option gesperrt.
    [Parameter] public bool QuelleUeberschussMoeglich { get; set; } = true;

    /// Zusaetzlicher Inhalt nach den Zahlenfeldern.
    [Parameter] public RenderFragment? Zusatz { get; set; }

    /// Der Sperrtext: ist er gesetzt, steht nur er als Hinweis da (und der Schalter,
    /// solange die Kopplung aktiv ist).
    [Parameter] public string? Sperrgrund { get; set; }

    /// Die Hinweiszeilen am Ende der Gruppe.
    [Parameter] public IReadOnlyList<string> Hinweise { get; set; } = Array.Empty<string>();

    /// Gruppenname: je Gruppe in der Maske eindeutig – der Aufrufer vergibt ihn.
    [Parameter] public string Gruppenname { get; set; } = "epos-kopplung-fuehrung";

    /// Die Klasse der Gruppe.
    [Parameter] public string Klasse { get; set; } = "epos-kopplung";

    /// Ob die Gruppe bedienbar ist.
    [Parameter] public bool Aktiv { get; set; } = true;

    /// Wird gerufen, wenn sich der Kopplungsblock geaendert hat (ein Schalter, ein Ziel).
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Hands Inhalt to Formulargruppe as its body instead of emitting the markup here, so the group
    /// frame and title come from the shared building block.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Formulargruppe>(0);
        builder.AddComponentParameter(1, "Titel", Texte.Gruppe);
        // The explicit cast is needed because a method group has no type of its own when passed as
        // an object-typed parameter value.
        builder.AddComponentParameter(2, "KindInhalt", (RenderFragment)Inhalt);
        builder.CloseComponent();
    }

    /// <summary>
    /// Sequence numbers are fixed per source position so Blazor's diff can match frames between
    /// renders. The blocked branch uses 3–9 and the normal branch 10–78, and each position has its
    /// own number even where the same component repeats. A new element needs its own unused number
    /// rather than a reused one.
    /// </summary>
    private void Inhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Klasse);
        builder.AddAttribute(2, "data-gruppe", "kopplung");

        // The pattern binds a non-null Sperrgrund to grund, so only null selects the full form.
        if (Sperrgrund is { } grund)
        {
            builder.OpenComponent<Herleitungszeile>(3);
            builder.AddComponentParameter(4, "Text", grund);
            builder.CloseComponent();

            // The switch stays visible only while coupling is on, so a blocked coupling can still
            // be turned off. Once it is off the switch disappears and cannot be turned back on
            // until Sperrgrund is null.
            if (Daten.KopplungAktiv)
            {
                builder.OpenComponent<Schalter>(5);
                builder.AddComponentParameter(6, "Bezeichnung", Texte.LabelAktiv);
                builder.AddComponentParameter(7, "Wert", Daten.KopplungAktiv);
                builder.AddComponentParameter(8, "Aktiv", Aktiv);
                builder.AddComponentParameter(9, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiAktiv));
                builder.CloseComponent();
            }
        }
        else
        {
            // The same switch as in the blocked branch, under separate sequence numbers.
            builder.OpenComponent<Schalter>(10);
            builder.AddComponentParameter(11, "Bezeichnung", Texte.LabelAktiv);
            builder.AddComponentParameter(12, "Wert", Daten.KopplungAktiv);
            builder.AddComponentParameter(13, "Aktiv", Aktiv);
            builder.AddComponentParameter(14, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiAktiv));
            builder.CloseComponent();

            builder.OpenComponent<Optionsgruppe>(15);
            builder.AddComponentParameter(16, "Bezeichnung", Texte.LabelFuehrung);
            builder.AddComponentParameter(17, "Eintraege", FuehrungEintraege);
            builder.AddComponentParameter(18, "Beschreibungen", FuehrungBeschreibungen);
            // The current guidance is read back through KopplungszielWahl.Fuehrung, using the same
            // numbers 1–3 that FuehrungEintraege offers and BeiFuehrung writes.
            builder.AddComponentParameter(19, "Auswahl", KopplungszielWahl.Fuehrung(Daten));
            builder.AddComponentParameter(20, "Gruppenname", Gruppenname);
            builder.AddComponentParameter(21, "Aktiv", Aktiv);
            builder.AddComponentParameter(22, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiFuehrung));
            builder.CloseComponent();

            // The surplus section appears only when the caller passes an Ueberschuss object. Which
            // part appears follows the current guidance. Value 3, the heat option, shows the
            // source switch, and value 2, the cooling option, shows the heat-surplus choice. Any
            // other value shows neither.
            if (Ueberschuss is { } ueberschuss)
            {
                if (KopplungszielWahl.Fuehrung(Daten) == 3)
                {
                    builder.OpenElement(23, "div");
                    builder.AddAttribute(24, "class", "epos-kopplung-quelle");
                    builder.AddAttribute(25, "data-feld", "kopplung-quelle-ueberschuss");

                    builder.OpenComponent<Schalter>(26);
                    builder.AddComponentParameter(27, "Bezeichnung",
                        QuelleAussenluft ? Texte.LabelQuelleUeberschussLuft : Texte.LabelQuelleUeberschuss);
                    // The switch is also made inoperable when QuelleUeberschussMoeglich is false.
                    // Its value comes from KopplungUeberschussWahl.Quelle, which receives the same
                    // flag.
                    builder.AddComponentParameter(28, "Wert", KopplungUeberschussWahl.Quelle(ueberschuss, QuelleUeberschussMoeglich));
                    builder.AddComponentParameter(29, "Aktiv", Aktiv && QuelleUeberschussMoeglich);
                    builder.AddComponentParameter(30, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiQuelle));
                    builder.CloseComponent();

                    // Explains why the switch above cannot be operated.
                    if (!QuelleUeberschussMoeglich)
                    {
                        builder.OpenComponent<Herleitungszeile>(31);
                        builder.AddComponentParameter(32, "Text", Texte.HinweisQuelleGesperrt);
                        builder.CloseComponent();
                    }

                    builder.CloseElement();
                }
                else if (KopplungszielWahl.Fuehrung(Daten) == 2)
                {
                    builder.OpenElement(33, "div");
                    builder.AddAttribute(34, "class", "epos-kopplung-waerme");
                    builder.AddAttribute(35, "data-feld", "kopplung-waerme-ueberschuss");

                    builder.OpenComponent<Optionsgruppe>(36);
                    builder.AddComponentParameter(37, "Bezeichnung", Texte.LabelWaermeUeberschuss);
                    builder.AddComponentParameter(38, "Eintraege", UeberschussEintraege);
                    builder.AddComponentParameter(39, "Beschreibungen", UeberschussBeschreibungen);
                    builder.AddComponentParameter(40, "Auswahl", (int?)KopplungUeberschussWahl.Waerme(ueberschuss));
                    // Only option 2, the source option, can be locked. Gesperrt and WeichGesperrt
                    // get null together or the same key together, because both come from
                    // QuelleUeberschussMoeglich.
                    builder.AddComponentParameter(41, "Gesperrt", UeberschussGesperrt);
                    builder.AddComponentParameter(42, "WeichGesperrt", UeberschussSperrgrund);
                    // The suffix keeps this radio group's name apart from the guidance group's
                    // name, so the two selections do not share one radio set.
                    builder.AddComponentParameter(43, "Gruppenname", Gruppenname + "-ueberschuss");
                    builder.AddComponentParameter(44, "Aktiv", Aktiv);
                    builder.AddComponentParameter(45, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiWaermeUeberschuss));
                    builder.CloseComponent();

                    // When the source cannot give surplus, the lock reason is repeated as a line
                    // under the options.
                    if (!QuelleUeberschussMoeglich)
                    {
                        builder.OpenComponent<Herleitungszeile>(46);
                        builder.AddComponentParameter(47, "Text", Texte.HinweisUeberschussQuelleGesperrt);
                        builder.CloseComponent();
                    }

                    builder.CloseElement();
                }
            }

            builder.OpenComponent<Zahlenfeld>(48);
            builder.AddComponentParameter(49, "Bezeichnung", Texte.LabelKondVorlauf);
            // The label doubles as the field name.
            builder.AddComponentParameter(50, "Feldname", Texte.LabelKondVorlauf);
            builder.AddComponentParameter(51, "Einheit", Texte.EinheitGradC);
            builder.AddComponentParameter(52, "Wert", Daten.KopplungKondVorlaufMax);
            builder.AddComponentParameter(53, "Platzhalter", Texte.VorgabeKondVorlauf);
            builder.AddComponentParameter(54, "Aktiv", Aktiv);
            builder.AddComponentParameter(55, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiKondVorlauf));
            builder.CloseComponent();

            builder.OpenComponent<Zahlenfeld>(56);
            builder.AddComponentParameter(57, "Bezeichnung", Texte.LabelGraedigkeit);
            builder.AddComponentParameter(58, "Feldname", Texte.LabelGraedigkeit);
            builder.AddComponentParameter(59, "Einheit", Texte.EinheitK);
            builder.AddComponentParameter(60, "Wert", Daten.KopplungGraedigkeitK);
            // The placeholder shows the formatted default from Gaben while no own value is
            // entered; see VorgabeGraedigkeit.
            builder.AddComponentParameter(61, "Platzhalter", VorgabeGraedigkeit);
            builder.AddComponentParameter(62, "Aktiv", Aktiv);
            builder.AddComponentParameter(63, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiGraedigkeit));
            builder.CloseComponent();

            // Caller-supplied content sits between the number fields and the target dropdowns.
            // Sequence 64 stays reserved for it even when Zusatz is null.
            builder.AddContent(64, Zusatz);

            builder.OpenComponent<Auswahlfeld>(65);
            builder.AddComponentParameter(66, "Bezeichnung", Texte.LabelWaermeziel);
            builder.AddComponentParameter(67, "Eintraege", WaermezielEintraege);
            builder.AddComponentParameter(68, "Auswahl", KopplungszielWahl.Waerme(Daten));
            builder.AddComponentParameter(69, "Platzhalter", Texte.KeinZiel);
            builder.AddComponentParameter(70, "Aktiv", Aktiv);
            builder.AddComponentParameter(71, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiWaermeziel));
            builder.CloseComponent();

            builder.OpenComponent<Auswahlfeld>(72);
            builder.AddComponentParameter(73, "Bezeichnung", Texte.LabelKaelteziel);
            builder.AddComponentParameter(74, "Eintraege", KaeltezielEintraege);
            builder.AddComponentParameter(75, "Auswahl", KopplungszielWahl.Kaelte(Daten));
            builder.AddComponentParameter(76, "Platzhalter", Texte.KeinZiel);
            builder.AddComponentParameter(77, "Aktiv", Aktiv);
            builder.AddComponentParameter(78, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKaelteziel));
            builder.CloseComponent();
        }

        // Hint lines are rendered after both branches, so they also appear under a Sperrgrund.
        // Each line is keyed by its text, and keys among siblings must be distinct, so the list
        // must not repeat a text.
        foreach (var hinweis in Hinweise)
        {
            builder.OpenComponent<Herleitungszeile>(79);
            builder.AddComponentParameter(80, "Text", hinweis);
            builder.SetKey(hinweis);
            builder.CloseComponent();
        }

        // Closes the div opened at the start of Inhalt. Both branches must leave the builder
        // balanced before this point.
        builder.CloseElement();
    }

    /// Die Optionen des Ueberschuss-Abnehmers; die Quell-Option heisst bei Aussenluft anders.
    internal IReadOnlyList<(int Wert, string Bezeichnung)> UeberschussEintraege => new[]
    {
        (0, Texte.UeberschussBegrenzt),
        (1, Texte.UeberschussUmwelt),
        (2, QuelleAussenluft ? Texte.UeberschussAussenluft : Texte.UeberschussQuelle)
    };

    /// <summary>
    /// Null means no option is locked. Otherwise only value 2 is locked, which matches the source
    /// entry in UeberschussEintraege.
    /// </summary>
    private IReadOnlyList<int>? UeberschussGesperrt =>
        QuelleUeberschussMoeglich ? null : new[] { 2 };

    /// <summary>
    /// Built under the same condition as UeberschussGesperrt, so the soft lock always carries a
    /// reason text for exactly the locked value 2.
    /// </summary>
    private IReadOnlyDictionary<int, string>? UeberschussSperrgrund =>
        QuelleUeberschussMoeglich
            ? null
            : new Dictionary<int, string>
            {
                [2] = Texte.HinweisUeberschussQuelleGesperrt
            };

    /// <summary>
    /// The explanation for option 2 is picked in a fixed order. Outside air comes first, then
    /// ground probe, then the generic text. If both QuelleAussenluft and QuelleErdreich are true,
    /// the outside-air text is shown.
    /// </summary>
    private IReadOnlyDictionary<int, string> UeberschussBeschreibungen => new Dictionary<int, string>
    {
        [0] = Texte.UeberschussBegrenztErl,
        [1] = Texte.UeberschussUmweltErl,
        [2] = QuelleAussenluft
            ? Texte.UeberschussAussenluftErl
            : QuelleErdreich
                ? Texte.UeberschussQuelleErlErdsonde
                : Texte.UeberschussQuelleErl
    };

    /// Die Fuehrungs-Optionen: „Waerme“ nur mit Waermeziel.
    internal IReadOnlyList<(int Wert, string Bezeichnung)> FuehrungEintraege =>
        MitWaermegefuehrt
            ? new[]
            {
                (1, Texte.FuehrungSchnittmenge),
                (2, Texte.FuehrungKaelte),
                (3, Texte.FuehrungWaerme)
            }
            : new[]
            {
                (1, Texte.FuehrungSchnittmenge),
                (2, Texte.FuehrungKaelte)
            };

    /// <summary>
    /// Keys follow FuehrungEintraege, so key 3 is added only when the heat option is offered.
    /// Option 3 thus never has a description without an entry.
    /// </summary>
    private IReadOnlyDictionary<int, string> FuehrungBeschreibungen
    {
        get
        {
            var beschreibungen = new Dictionary<int, string>
            {
                [1] = Texte.FuehrungSchnittmengeErl,
                [2] = Texte.FuehrungKaelteErl
            };
            if (MitWaermegefuehrt)
            {
                beschreibungen[3] = Texte.FuehrungWaermeErl;
            }
            return beschreibungen;
        }
    }

    /// <summary>
    /// Heat targets use the numbers 1–4. BeiWaermeziel passes the chosen number to
    /// KopplungszielWahl.WaermeSetzen, and KopplungszielWahl.Waerme supplies the shown selection.
    /// With no selection, Texte.KeinZiel appears as the placeholder.
    /// </summary>
    internal IReadOnlyList<(int Wert, string Bezeichnung)> WaermezielEintraege => new[]
    {
        (1, Texte.ZielHeizkreisBeides),
        (2, Texte.ZielHeizkreisHeizung),
        (3, Texte.ZielHeizkreisWarmwasser),
        (4, Texte.ZielProzesswaerme)
    };

    /// <summary>
    /// Cooling targets use 1 and 2, passed through BeiKaelteziel to KopplungszielWahl.KaelteSetzen.
    /// </summary>
    internal IReadOnlyList<(int Wert, string Bezeichnung)> KaeltezielEintraege => new[]
    {
        (1, Texte.ZielRaumkuehlung),
        (2, Texte.ZielProzesskaelte)
    };

    /// <summary>
    /// The default is rounded to one decimal and then formatted with "0.#", which drops a trailing
    /// zero. For example, 3.04 rounds to 3.0 and prints "3", while 2.46 becomes 2.5, printed with
    /// the current culture's decimal separator. The number and Texte.EinheitK are then inserted
    /// into the Texte.Vorgabe format string.
    /// </summary>
    private string VorgabeGraedigkeit =>
        string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Texte.Vorgabe,
            Math.Round(Gaben.GraedigkeitVorgabeK, 1).ToString("0.#", System.Globalization.CultureInfo.CurrentCulture)
                + " " + Texte.EinheitK);

    /// <summary>
    /// Each handler first changes the data and then calls Melden. The callbacks were created with
    /// this component as receiver, so the component also re-renders afterwards. For example, after
    /// a guidance change the surplus section switches to the matching variant.
    /// </summary>
    private Task BeiAktiv(bool wert) { Daten.KopplungAktiv = wert; return Melden(); }
    /// <summary>
    /// The guidance number goes through KopplungszielWahl.FuehrungSetzen rather than onto a single
    /// Daten property.
    /// </summary>
    private Task BeiFuehrung(int? wahl) { KopplungszielWahl.FuehrungSetzen(Daten, wahl); return Melden(); }
    private Task BeiKondVorlauf(double? wert) { Daten.KopplungKondVorlaufMax = wert; return Melden(); }
    private Task BeiGraedigkeit(double? wert) { Daten.KopplungGraedigkeitK = wert; return Melden(); }
    private Task BeiWaermeziel(int? wahl) { KopplungszielWahl.WaermeSetzen(Daten, wahl); return Melden(); }
    private Task BeiKaelteziel(int? wahl) { KopplungszielWahl.KaelteSetzen(Daten, wahl); return Melden(); }
    /// <summary>
    /// Ueberschuss may be null, so the write is skipped then. Geaendert is raised in either case.
    /// </summary>
    private Task BeiQuelle(bool wert)
    {
        if (Ueberschuss is not null) KopplungUeberschussWahl.QuelleSetzen(Ueberschuss, wert);
        return Melden();
    }
    /// <summary>
    /// Same guard as BeiQuelle, for the heat-surplus choice.
    /// </summary>
    private Task BeiWaermeUeberschuss(int? wahl)
    {
        if (Ueberschuss is not null) KopplungUeberschussWahl.WaermeSetzen(Ueberschuss, wahl);
        return Melden();
    }
    /// <summary>
    /// Tells the parent that the coupling block changed. If no handler is bound, the returned task
    /// is already complete.
    /// </summary>
    private Task Melden() => Geaendert.InvokeAsync();
}
