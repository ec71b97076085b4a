/*
 * Renders the rule header, head, table and selection actions of the envelope area as hand-written
 * render fragments, and holds the parameters and helpers behind them. Each button or select
 * appears only when its callback parameter is bound, and clicks are turned into calls on those
 * callbacks. Mirrored rows come from `_gespiegelt`, selections from `_auswahl` and zones from
 * `Stand`. The inspector helpers resolve a component's U-alignment message and either check its
 * stored confirmation or pass it to the host for confirming.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using System.Data;
using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Bereichsuite <em>Hülle</em>: Kopfaktionen, Zonenwahl, Auswahlaktionen und die
/// von einer Gegenseite geführten Bauteilzeilen.
/// </summary>
public partial class BereichHuelle
{
    /// <summary>
    /// Wrapper span holding the label, then either a rule dropdown or plain rule text, an optional
    /// separator dropdown and an optional rest button.
    /// </summary>
    private RenderFragment Regelkopf => __builder =>
    {
        // Without a current rule, nothing is emitted, not even the wrapper span.
        if (Zonenregel is null) return;
        __builder.OpenElement(0, "span");
        __builder.AddAttribute(1, "class", "epos-gbb-zne-regelkopf");
        __builder.AddAttribute(2, "data-pruefanker", "huelle.zonen.regelkopf");

        __builder.OpenElement(3, "span");
        __builder.AddAttribute(4, "class", "epos-leisezeile");
        __builder.AddContent(5, _zneTexte.Zonenregel);
        __builder.CloseElement();

        // The dropdown needs both a non-empty rule list and a bound callback. Otherwise the rule
        // is shown read-only, so there is never a choice that nothing would receive.
        if (Zonenregeln is { Count: > 0 } regeln && ZonenregelGewaehlt.HasDelegate)
        {
            __builder.OpenElement(6, "select");
            __builder.AddAttribute(7, "class", "epos-gbb-zne-regelwahl");
            __builder.AddAttribute(8, "aria-label", _zneTexte.Zonenregel);
            __builder.AddAttribute(9, "onchange",
                EventCallback.Factory.Create<ChangeEventArgs>(this, BeiRegelkopf));
            // Each option carries the rule number as its value and the label as its text.
            // BeiRegelkopf parses that number back.
            foreach (var (zahl, bezeichnung) in regeln)
            {
                __builder.OpenElement(10, "option");
                __builder.AddAttribute(11, "value", zahl);
                // Selection is matched by label, not by number, so two rules with the same label
                // would both be marked selected.
                __builder.AddAttribute(12, "selected", bezeichnung == Zonenregel);
                __builder.AddContent(13, bezeichnung);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(14, "span");
            __builder.AddAttribute(15, "class", "epos-gbb-zne-regeltext");
            __builder.AddContent(16, Zonenregel);
            __builder.CloseElement();
        }

        // A null separator hides the dropdown even when TrennzeichenGewaehlt is bound.
        if (Trennzeichen is { } z && TrennzeichenGewaehlt.HasDelegate)
        {
            __builder.OpenElement(17, "select");
            __builder.AddAttribute(18, "class", "epos-feld epos-zonenregel-zeichen");
            __builder.AddAttribute(19, "aria-label", Resource.GEBG_ZNE_TRENNZEICHEN);
            __builder.AddAttribute(20, "title", Resource.GEBG_ZNE_TRENNZEICHEN_HINWEIS);
            __builder.AddAttribute(21, "data-test", "zonenregel-zeichen");
            __builder.AddAttribute(22, "onchange",
                EventCallback.Factory.Create<ChangeEventArgs>(this, BeiTrennzeichen));
            foreach (var ze in GebaeudeNamensschema.Wahlzeichen)
            {
                __builder.OpenElement(23, "option");
                // A space is sent as the word "leer", which BeiTrennzeichen maps back to ' '. Any
                // other character is sent as itself.
                __builder.AddAttribute(24, "value", ze == ' ' ? "leer" : ze.ToString());
                __builder.AddAttribute(25, "selected", ze == z);
                __builder.AddContent(26, GebaeudeNamensschema.Zeichentext(ze));
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }

        // The rest button only appears when a handler for it is bound.
        if (RestNachRegel.HasDelegate)
        {
            __builder.OpenElement(27, "button");
            __builder.AddAttribute(28, "type", "button");
            __builder.AddAttribute(29, "class", "epos-knopf epos-gbb-zne-rest");
            __builder.AddAttribute(30, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => RestNachRegel.InvokeAsync()));
            __builder.AddContent(31, _zneTexte.RestNachRegel);
            __builder.CloseElement();
        }

        __builder.CloseElement();
    };

    /// <summary>Das Trennzeichen des Namensschemas; ohne Wert kein Auswahlfeld.
    /// Die Option „leer“ steht für das Leerzeichen.</summary>
    [Parameter]
    public char? Trennzeichen { get; set; }

    /// <summary>Das Trennzeichen gewählt.</summary>
    [Parameter]
    public EventCallback<char> TrennzeichenGewaehlt { get; set; }

    /// <summary>
    /// Maps the option value back to a character: "leer" gives ' ', and a one-character string such
    /// as "-" gives '-'. Null, empty or longer values raise no callback.
    /// </summary>
    private Task BeiTrennzeichen(ChangeEventArgs e) =>
        e.Value?.ToString() == "leer"
            ? TrennzeichenGewaehlt.InvokeAsync(' ')
            : e.Value?.ToString() is { Length: 1 } z
                ? TrennzeichenGewaehlt.InvokeAsync(z[0])
                : Task.CompletedTask;

    /// <summary>
    /// The option value is parsed with the invariant culture, so "3" gives 3. Null or non-numeric
    /// values end without calling ZonenregelGewaehlt.
    /// </summary>
    private Task BeiRegelkopf(ChangeEventArgs e)
    {
        if (!int.TryParse(e.Value?.ToString(), System.Globalization.NumberStyles.Integer,
                System.Globalization.CultureInfo.InvariantCulture, out int zahl))
            return Task.CompletedTask;          // Schutz: nur gültige Zeilen steuern
        return ZonenregelGewaehlt.InvokeAsync(zahl);
    }

    /// <summary>
    /// Head actions: the "next gap" button followed by the build-ups button.
    /// </summary>
    private RenderFragment Bereichskopfaktionen => __builder =>
    {
        // "No gaps" means both the head count and the zone count are zero. The value is fixed at
        // render time and captured by the click handler below.
        bool keine = KopfLueckenzahl == 0 && ZonenLueckenzahl == 0;   // D-610
        __builder.OpenElement(0, "button");
        __builder.AddAttribute(1, "type", "button");
        __builder.AddAttribute(2, "class", "epos-knopf epos-knopf--primaer epos-gebg-huelle-naechste-luecke");
        // The button is marked aria-disabled instead of disabled, so it stays focusable. A null
        // value leaves the attribute out entirely.
        __builder.AddAttribute(3, "aria-disabled", keine ? "true" : null);
        __builder.AddAttribute(4, "title",
            keine ? Resource.GEBG_HUE_NAECHSTE_LUECKE_KEINE : Resource.GEBG_HUE_NAECHSTE_LUECKE_HINWEIS);
        __builder.AddAttribute(5, "aria-keyshortcuts", "Alt+N");
        __builder.AddAttribute(6, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => { if (!keine) NaechsteLueckeKopf(); }));
        __builder.AddContent(7, Resource.LUECKE_NAECHSTE);
        __builder.CloseElement();
        __builder.AddContent(8, Aufbautenknopf);
    };

    /// <summary>Aufbauten und Baustoffe des zuletzt gewählten Eintrags öffnen
    /// (<c>null</c> ohne Auswahl).</summary>
    [Parameter]
    public EventCallback<string> AufbautenUndBaustoffe { get; set; }

    /// <summary>
    /// Button for build-ups and materials. It looks disabled when no handler is bound, and then a
    /// click completes without doing anything.
    /// </summary>
    private RenderFragment Aufbautenknopf => __builder =>
    {
        __builder.OpenElement(0, "button");
        __builder.AddAttribute(1, "type", "button");
        __builder.AddAttribute(2, "class", "epos-knopf epos-gebg-huelle-aufbauten");
        __builder.AddAttribute(3, "aria-disabled", AufbautenUndBaustoffe.HasDelegate ? null : "true");
        __builder.AddAttribute(4, "title", AufbautenUndBaustoffe.HasDelegate
            ? Resource.GEBG_HUE_AUFBAUTEN_HINWEIS : Resource.GEBG_HUE_AUFBAUTEN_GESPERRT);
        __builder.AddAttribute(5, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => AufbautenUndBaustoffe.HasDelegate
                ? AufbautenUndBaustoffe.InvokeAsync(
                      _auswahl.Count > 0 ? _auswahl[^1] : null)
                : Task.CompletedTask));
        __builder.AddContent(6, Resource.GEBG_HUE_AUFBAUTEN);
        __builder.CloseElement();
    };

    /// <summary>Alt+N springt zur nächsten Lücke — in der Zonenebene dort, sonst am
    /// Kopf, sofern Lücken bestehen.</summary>
    private void BereichTaste(KeyboardEventArgs e)
    {
        // Alt+N without Ctrl. Both letter cases are accepted, so Alt+Shift+N also works.
        if (e.AltKey && !e.CtrlKey && e.Key is "n" or "N")
        {
            // On the zone level the jump is delegated without checking counts. Elsewhere it needs
            // the same gap condition as the head button.
            if (_ebene == EBENE_ZONEN)
                ZonenNaechsteLuecke();
            else if (KopfLueckenzahl > 0 || ZonenLueckenzahl > 0)
                NaechsteLueckeKopf();           // H-NG-04: nur mit Lückenzahl
        }
    }

    /// <summary>Neue Fläche in der Zone des Bauteils.</summary>
    [Parameter]
    public EventCallback<(string Bauteil, int Zone, int Ziel)> FlaecheAnlegen { get; set; }

    /// <summary>Vorgabe der Neuen Fläche aus Raum und Dreieck; <c>null</c> ⇒ keine
    /// Vorgabe.</summary>
    [Parameter]
    public Func<string, int, Flaechenvorbelegung?>? FlaechenVorbelegung { get; set; }

    /// <summary>Anlageauftrag der Direktflächen.</summary>
    [Parameter]
    public EventCallback<FlaechenanlageAuftrag> FlaecheDirektAnlegen { get; set; }

    /// <summary>Anhängeauftrag der Direktflächen.</summary>
    [Parameter]
    public EventCallback<FlaechenanlageAuftrag> FlaecheDirektAnhaengen { get; set; }

    /// <summary>Liefert die aktuelle Lückenzählung.</summary>
    [Parameter]
    public Func<Lueckenzaehler>? Lueckenzaehlung { get; set; }

    /// <summary>Die Vorbelegung einer Fläche; die letzte Abfrage wird je
    /// Schlüssel, Raum und Dreieck gemerkt.</summary>
    private Flaechenvorbelegung? VorbelegungVon(GebaeudeVollstaendigkeitsflaeche f)
    {
        // Yields no preset when no provider is bound or the surface lacks a room or a triangle.
        if (FlaechenVorbelegung is null || f.Raum is not { } raum || f.Dreieck is not { } dreieck)
            return null;
        // Cache key of key, room and triangle, e.g. "K|R|3". The invariant culture keeps the
        // number format independent of the UI language.
        string schluessel = f.Schluessel + "|" + raum + "|" + dreieck.ToString(CultureInfo.InvariantCulture);
        // One-entry cache that keeps only the last query, including a null result. Alternating
        // between two surfaces calls the provider each time.
        if (_vorbelegungMerk is { } merk && merk.Item1 == schluessel)
            return merk.Item2;
        var vorbelegung = FlaechenVorbelegung(raum, dreieck);
        _vorbelegungMerk = (schluessel, vorbelegung);
        return vorbelegung;
    }

    /// <summary>Die Aufbauränge je Kennung.</summary>
    [Parameter]
    public Func<string, IReadOnlyList<int>>? Aufbaurang { get; set; }

    /// <summary>Zonenwahl und Neu-Knopf der Tabelle.</summary>
    private RenderFragment Tabellenaktionen => __builder =>
    {
        // The zone chooser is only offered when the state has at least one zone.
        if (Stand is not null && Stand.Zonen.Count > 0)
        {
            __builder.OpenElement(0, "span");
            __builder.AddAttribute(1, "class", "epos-gebg-huelle-zonenwahl");
            __builder.OpenComponent<Auswahlfeld>(2);
            __builder.AddComponentParameter(3, "Bezeichnung", Resource.GEBG_HUE_ZONENWAHL);
            __builder.AddComponentParameter(4, "Eintraege", Zoneneintraege);
            __builder.AddComponentParameter(5, "Auswahl", _zone);
            __builder.AddComponentParameter(6, "Platzhalter", Resource.GEBG_HUE_ALLE_ZONEN);
            __builder.AddComponentParameter(7, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, BeiZonenwahl));
            __builder.CloseComponent();
            __builder.CloseElement();
        }
        // The new button needs an unlocked view and a bound handler. Without zones it is still
        // rendered, but disabled.
        if (Sperre is null && BauteilAnlegen.HasDelegate)
        {
            bool keineZone = Stand is null || Stand.Zonen.Count == 0;
            __builder.OpenElement(8, "button");
            __builder.AddAttribute(9, "type", "button");
            __builder.AddAttribute(10, "class", "epos-knopf epos-gebg-huelle-neu");
            __builder.AddAttribute(11, "title", Resource.GEBG_HUE_NEU_HINWEIS);
            __builder.AddAttribute(12, "disabled", keineZone);
            __builder.AddAttribute(13, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => BauteilAnlegen.InvokeAsync(_zone ?? ZoneDerAuswahl)));
            __builder.AddContent(14, Resource.GEBG_HUE_NEU_PLUS);
            __builder.CloseElement();
        }
    };

    private RenderFragment Auswahlaktionen => __builder =>
    {
        // Duplicate and remove are only shown while unlocked and with at least one selected entry.
        if (Sperre is null && _auswahl.Count > 0)
        {
            if (BauteileDuplizieren.HasDelegate)
            {
                __builder.OpenElement(0, "button");
                __builder.AddAttribute(1, "type", "button");
                __builder.AddAttribute(2, "class", "epos-knopf epos-gebg-huelle-duplizieren");
                __builder.AddAttribute(3, "title", Resource.GEBG_HUE_DUPLIZIEREN_HINWEIS);
                __builder.AddAttribute(4, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => BauteileDuplizieren.InvokeAsync(_auswahl.ToList())));
                __builder.AddContent(5, Resource.GEBG_HUE_DUPLIZIEREN);
                __builder.CloseElement();
            }
            if (BauteileEntfernen.HasDelegate)
            {
                __builder.OpenElement(6, "button");
                __builder.AddAttribute(7, "type", "button");
                __builder.AddAttribute(8, "class", "epos-knopf epos-gebg-huelle-entfernen");
                __builder.AddAttribute(9, "title", Resource.GEBG_HUE_ENTFERNEN_HINWEIS);
                __builder.AddAttribute(10, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => BauteileEntfernen.InvokeAsync(_auswahl.ToList())));
                __builder.AddContent(11, Resource.GEBG_HUE_ENTFERNEN);
                __builder.CloseElement();
            }
        }
    };

    /// <summary>Die Zonen des Standes als (Id, Bezeichner) für die Zonenwahl.</summary>
    private IReadOnlyList<(int Id, string Bezeichner)> Zoneneintraege =>
        Stand is null
            ? Array.Empty<(int, string)>()
            : Stand.Zonen.Select(z => (z.Id, z.Bezeichner)).ToList();

    /// <summary>Die von einer Gegenseite geführten Bauteile als Tabellenzeilen:
    /// Bezeichner, Fläche, U-Wert des Aufbaus, U-Wert und Stufe; wahlweise nur
    /// die unvollständigen.</summary>
    private RenderFragment<bool>? GespiegelteZeilen => _gespiegelt.Count > 0
        ? nurUnvollstaendig => __builder =>
        {
            // Numbers are formatted for display in the current UI culture.
            var kultur = CultureInfo.CurrentCulture;
            foreach (var g in _gespiegelt.Where(x =>
                !nurUnvollstaendig || GebaeudeAnsichtAufbaustufen.Unvollstaendig(x.Stufe)))
            {
                var bauteil = g.Bauteil;
                __builder.OpenElement(0, "tr");
                __builder.AddAttribute(1, "class", "epos-gebg-huelle-gespiegelt");
                __builder.AddAttribute(2, "data-gefuehrt-von", g.IdZone);
                __builder.AddAttribute(3, "data-kennung-fuehrend", g.Kennung);
                __builder.AddAttribute(4, "title", string.Format(kultur, Resource.GEBG_HUE_GEFUEHRT_HINWEIS, g.Zone));
                __builder.AddAttribute(5, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Gegenseitezeigen(g)));
                // The key keeps each mirrored row's identity stable across re-renders. The "gs|"
                // prefix marks it as a mirrored row.
                __builder.SetKey("gs|" + g.Kennung);

                __builder.OpenElement(6, "td");
                __builder.AddAttribute(7, "class", "epos-arbeitsflaeche-bauteilname");
                __builder.OpenElement(8, "span");
                __builder.AddContent(9, bauteil.Bezeichner);
                __builder.CloseElement();
                __builder.OpenElement(10, "span");
                __builder.AddAttribute(11, "class", "epos-leisezeile epos-gebg-huelle-gefuehrt");
                __builder.AddContent(12, string.Format(kultur, Resource.GEBG_HUE_GEFUEHRT_VON, g.Zone));
                __builder.CloseElement();
                __builder.CloseElement();

                // Empty cell that keeps the columns aligned with the other table rows.
                __builder.OpenElement(13, "td");
                __builder.CloseElement();

                __builder.OpenElement(14, "td");
                __builder.AddAttribute(15, "class", "epos-arbeitsflaeche-zahl");
                // A missing area is shown as 0. For example, 12.345 becomes "12.3", or "12,3" in a
                // German culture.
                __builder.AddContent(16, Math.Round(bauteil.Flaeche ?? 0, 1).ToString("N1", kultur));
                __builder.CloseElement();

                __builder.OpenElement(17, "td");
                __builder.AddAttribute(18, "class", "epos-arbeitsflaeche-zahl");
                // The build-up U-value is shown only for components with a build-up and a value.
                // Otherwise an en dash is shown.
                __builder.AddContent(19, bauteil.MitAufbau && bauteil.UAufbau is { } pu
                    ? Math.Round(pu, 2).ToString("N2", kultur) : "–");
                __builder.CloseElement();

                __builder.OpenElement(20, "td");
                __builder.AddAttribute(21, "class", "epos-arbeitsflaeche-zahl");
                __builder.AddContent(22, bauteil.UWert is { } puu
                    ? Math.Round(puu, 2).ToString("N2", kultur) : "–");
                __builder.CloseElement();

                __builder.OpenElement(23, "td");
                __builder.OpenElement(24, "span");
                __builder.AddAttribute(25, "class", "epos-arbeitsflaeche-stufe");
                __builder.AddAttribute(26, "data-stufe", GebaeudeAnsichtAufbaustufen.Schluessel(g.Stufe));
                __builder.AddAttribute(27, "style",
                    "--epos-arbeitsflaeche-stufenfarbe:" + GebaeudeAnsichtAufbaustufen.Farbe(g.Stufe));
                // The transparent stage is labelled "T". Every other stage shows its enum
                // ToString.
                __builder.AddContent(28, g.Stufe == Aufbaustufe.Transparent ? "T" : g.Stufe.ToString());
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.CloseElement();
            }
        }
        : null;

    /// <summary>Behebungsauftrag an den Host.</summary>
    [Parameter]
    public EventCallback<BehebungAuftrag> Beheben { get; set; }

    /// <summary>Den Nebenweg zu Bauteil und Zone öffnen.</summary>
    [Parameter]
    public EventCallback<(string Bauteil, string Zone)> NebenwegOeffnen { get; set; }

    /// <summary>Die Meldungen zeigen.</summary>
    [Parameter]
    public EventCallback MeldungenZeigen { get; set; }

    /// <summary>Die Lückenraum-Kennung dieser Suite.</summary>
    public string Lueckenraum => _lueckenraum;

    /// <summary>Bestätigt eine Meldung beim Host; <c>true</c> ⇒ die Ansicht wird
    /// neu gezeichnet.</summary>
    [Parameter]
    public Func<GebaeudeMeldung, bool>? MeldungBestaetigen { get; set; }

    /// <summary>Sperrt das Bestätigen, solange gesetzt.</summary>
    [Parameter]
    public string? BestaetigungSperre { get; set; }

    /// <summary>Die U-Abgleich-Meldung zum Bauteil der Kennung.</summary>
    private GebaeudeMeldung? AbgleichMeldung(string kennung)
    {
        // Returns null for an unknown identifier. Otherwise the third item of the resolved
        // component gives the message key.
        var bauteil = GebaeudebereichDaten.Aufloesen(Stand, kennung);
        if (bauteil is null) return null;
        string ziel = GebaeudeMeldungen.UAbgleichKennung(bauteil.Value.Item3);
        // First alignment message with that key, or null if none matches.
        return GebaeudeMeldungen.UAbgleich(Stand!)
            .FirstOrDefault(m => m.Kennung == ziel);
    }

    /// <summary>
    /// Counts as confirmed only while the stored confirmation equals the message's current
    /// Sachstand, with a null Sachstand taken as "". If Sachstand changes from "a" to "b", the
    /// earlier confirmation no longer counts.
    /// </summary>
    private bool InspektorBestaetigt(string kennung)
    {
        if (Stand is null) return false;
        var meldung = AbgleichMeldung(kennung);
        return meldung is not null
            && Stand.Bestaetigungen.TryGetValue(meldung.Kennung, out string? bei)
            && bei == (meldung.Sachstand ?? "");
    }

    private void InspektorBestaetigen(string kennung)
    {
        // Nothing happens while a lock text is set or no host handler is bound.
        if (!string.IsNullOrEmpty(BestaetigungSperre) || MeldungBestaetigen is null)
            return;
        var meldung = AbgleichMeldung(kennung);
        if (meldung is null) return;
        // The view is re-rendered only when the host reports a change by returning true.
        if (MeldungBestaetigen(meldung))
            StateHasChanged();
    }
}
