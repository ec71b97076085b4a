/*
 * Runs one wizard step that decides whether the producer in Erzeuger is attached to no buffer, to
 * an existing buffer on a chosen channel, or to a new buffer picked from a catalog. Whenever a
 * different producer instance arrives, OnParametersSet rebuilds the private fields: the candidate
 * buffers, the preselected choice and the channel. The render method draws either the catalog
 * sheet or the question, depending on _katalogOffen, and the handlers only change fields so the
 * next render shows the result. Confirming runs Anwenden, which does the work through the calls on
 * Wege. A returned message keeps the step open, while success or cancel ends it through Fertig.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Assistent;

/// <summary>
/// Assistentenschritt, der fragt, ob ein Erzeuger keinem, einem vorhandenen
/// oder einem neu aus dem Katalog angelegten Puffer zugeordnet wird.
/// </summary>
/// <remarks>
/// Eine gültige Zuordnung endet über <c>Fertig</c> als <c>true</c>, ein Abbruch als
/// <c>false</c>. Schlägt die Zuordnung fehl, bleibt die Seite offen und zeigt die Meldung.
/// </remarks>
public class PufferzuordnungFrage : ComponentBase
{
    /// <summary>Keinen Puffer zuordnen.</summary>
    public const int WAHL_KEINER = 0;

    /// <summary>Einen schon vorhandenen Puffer wählen.</summary>
    public const int WAHL_VORHANDEN = 1;

    /// <summary>Einen <b>neuen</b> Puffer anlegen.</summary>
    public const int WAHL_NEU = 2;

    /// <summary>Die drei Wahlen der Optionsgruppe (Schlüssel und Anzeige).</summary>
    private IReadOnlyList<(int, string)> _eintraege = Array.Empty<(int, string)>();

    /// <summary>Die Puffer, an denen der Erzeuger als Lader hängt.</summary>
    private List<WErzeugerModel> _kandidaten = new();

    /// <summary>Die gewählte Zuordnung (<c>0</c>, <c>1</c>, <c>2</c>).</summary>
    private int? _wahl = WAHL_KEINER;

    /// <summary>Der gewählte Puffer, bei der Wahl "vorhanden".</summary>
    private WErzeugerModel? _puffer;

    /// <summary>Der Bezeichner des neuen Puffers, bei der Wahl "neu".</summary>
    private string _neuName = "";

    /// <summary>Das Verwendungsglied des neuen Puffers.</summary>
    /// <remarks>Vorbelegt mit dem ersten Eintrag von <see cref="AssistentPufferwege.Verwendungen"/>.</remarks>
    private string _neuZiel = "";

    /// <summary>Der gewählte Kanal am Puffer, bei der Wahl "vorhanden".</summary>
    private string? _ziel;

    /// <summary>Die Meldung zur letzten Wahl; leer, wo es nichts zu melden gibt.</summary>
    private string _meldung = "";

    /// <summary>Die der Katalogliste gemeldeten Zeilen.</summary>
    private IReadOnlyList<Katalogfilterzeile> _katalog = Array.Empty<Katalogfilterzeile>();

    /// <summary>Die in der Katalogliste eingestellte Marke.</summary>
    private string _katalogMarke = "";

    /// <summary>Ob der Katalog die Seite vertritt.</summary>
    private bool _katalogOffen;

    /// <summary>Der Erzeuger, für den die Seite zuletzt vorbereitet wurde.</summary>
    private WErzeugerModel? _vorbereitet;

    /// <summary>Das Ergebnis: <c>true</c> bei übernommener, <c>false</c> bei abgebrochener Zuordnung.</summary>
    [Parameter] public EventCallback<bool> Fertig { get; set; }

    /// <summary>Baut die Frage zur Pufferzuordnung samt Katalogblatt auf.</summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Every element handler below is created with this component as receiver, so after each
        // event Blazor re-renders the component and shows the changed fields.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-pufferfrage");
        __builder.OpenComponent<global::EPOS.UI.Bausteine.Blattwechsel>(2);
        // The sheet component is always present and only told whether it is open; its content
        // below is drawn only while the catalog is open.
        __builder.AddComponentParameter(3, "Offen", (object)_katalogOffen);
        __builder.AddComponentParameter(4, "WirtTitel", WindowsFormsApplication1.MyResource.Resource.WIZP_FRAGE_TITEL);
        __builder.AddComponentParameter(5, "Titel", WindowsFormsApplication1.MyResource.Resource.WIZP_KATALOG_TITEL);
        __builder.AddComponentParameter(6, "ZusatzKlasse", (object)"epos-blatt--breit");
        __builder.AddComponentParameter(7, "Zurueck", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, KatalogZurueck));
        // The catalog content renders only when the sheet is open; the question part further down
        // renders only when it is closed, so exactly one of the two is visible.
        __builder.AddAttribute(8, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            if (_katalogOffen)
            {
                __builder2.OpenElement(9, "div");
                __builder2.AddAttribute(10, "class", "epos-pufferfrage-katalog");
                __builder2.OpenComponent<global::EPOS.UI.Bausteine.Katalogliste>(11);
                __builder2.AddComponentParameter(12, "Profil", Wege.Katalogprofil);
                __builder2.AddComponentParameter(13, "Zeilen", _katalog);
                __builder2.AddComponentParameter(14, "Gewaehlt", _katalogMarke);
                // Each row click reports its mark to BeiKatalogwahl, which stores it in
                // _katalogMarke; a later OK or double click turns it into the new buffer name.
                __builder2.AddComponentParameter(15, "GewaehltChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, BeiKatalogwahl));
                __builder2.AddComponentParameter(16, "ZeileIstWahl", (object)true);
                __builder2.AddComponentParameter(17, "Vergleichbar", (object)false);
                // A double click takes that row at once, without the separate OK of the save bar
                // below.
                __builder2.AddComponentParameter(18, "Doppelklick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<WindowsFormsApplication1.Katalogfilterzeile>(this, BeiKatalogDoppelklick));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(19, "\r\n                    ");
                __builder2.OpenComponent<global::EPOS.UI.Bausteine.SpeichernLeiste>(20);
                __builder2.AddComponentParameter(21, "OkText", WindowsFormsApplication1.MyResource.Resource.WIZP_KATALOG_UEBERNEHMEN);
                __builder2.AddComponentParameter(22, "AbbrechenText", WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN);
                // OK stays disabled until a mark is set, and then shows WIZP_KATALOG_LEER as the
                // reason; opening the catalog seeds the mark with the earlier name, so a second
                // visit can confirm at once.
                __builder2.AddComponentParameter(23, "OkErlaubt", (object)(_katalogMarke.Length > 0));
                __builder2.AddComponentParameter(24, "OkSperrgrund", WindowsFormsApplication1.MyResource.Resource.WIZP_KATALOG_LEER);
                // OK and cancel of this inner bar both end in BeiKatalogErgebnis, which closes the
                // catalog in either case.
                __builder2.AddComponentParameter(25, "Ergebnis", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, BeiKatalogErgebnis));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
        }
        ));
        __builder.CloseComponent();

        // The question, its fields, the message and the main save bar are skipped while the
        // catalog stands in for the page.
        if (!_katalogOffen)
        {
            __builder.OpenElement(26, "p");
            __builder.AddAttribute(27, "class", "epos-pufferfrage-text");
            // The producer's display name from Wege.Name is placed into the placeholder of the
            // resource text.
            __builder.AddContent(28, string.Format(WindowsFormsApplication1.MyResource.Resource.WIZP_FRAGE_TEXT, Wege.Name(Erzeuger)));
            __builder.CloseElement();
            __builder.OpenComponent<global::EPOS.UI.Bausteine.Optionsgruppe>(29);
            __builder.AddComponentParameter(30, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.WIZP_FRAGE_TITEL);
            __builder.AddComponentParameter(31, "TitelSichtbar", (object)false);
            __builder.AddComponentParameter(32, "Eintraege", _eintraege);
            // The keys of _eintraege are 0, 1 and 2, the same values as the WAHL_ constants, so
            // the selected key can be compared with them directly.
            __builder.AddComponentParameter(33, "Auswahl", _wahl);
            __builder.AddComponentParameter(34, "AuswahlChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, BeiWahl));
            // With an empty candidate list the "existing" option is blocked; otherwise Gesperrt is
            // null and all three options can be picked.
            __builder.AddComponentParameter(35, "Gesperrt", Gesperrt);
            __builder.CloseComponent();

            // The buffer and channel fields appear only for the "existing" choice, and only when
            // there is at least one candidate to list.
            if (_wahl == WAHL_VORHANDEN && _kandidaten.Count > 0)
            {
                __builder.OpenElement(36, "div");
                __builder.AddAttribute(37, "class", "epos-pufferfrage-felder");
                __builder.OpenElement(38, "label");
                __builder.AddAttribute(39, "class", "epos-pufferfrage-feld");
                __builder.OpenElement(40, "span");
                __builder.AddAttribute(41, "class", "epos-feld-text");
                __builder.AddContent(42, WindowsFormsApplication1.MyResource.Resource.WIZP_LBL_PUFFER);
                __builder.CloseElement();
                __builder.AddMarkupContent(43, "\r\n                    ");
                __builder.OpenElement(44, "select");
                __builder.AddAttribute(45, "class", "epos-eingabe epos-pufferfrage-puffer");
                // The select's value is the chosen buffer's position in _kandidaten, matching the
                // option values, which are indices; if _puffer is not in the list, IndexOf gives
                // -1 and no option matches.
                __builder.AddAttribute(46, "value", _kandidaten.IndexOf(_puffer!));
                __builder.AddAttribute(47, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, BeiPuffer));

                for (int i = 0; i < _kandidaten.Count; i++)
                {
                    __builder.OpenElement(48, "option");
                    // Index values are parsed back by BeiPuffer to find the buffer, so the options
                    // must stay in _kandidaten order.
                    __builder.AddAttribute(49, "value", i);
                    __builder.AddContent(50, Wege.Name(_kandidaten[i]));
                    __builder.CloseElement();
                }

                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(51, "\r\n                ");
                __builder.OpenElement(52, "label");
                __builder.AddAttribute(53, "class", "epos-pufferfrage-feld");
                __builder.OpenElement(54, "span");
                __builder.AddAttribute(55, "class", "epos-feld-text");
                __builder.AddContent(56, WindowsFormsApplication1.MyResource.Resource.WIZP_SPALTE_KANAL);
                __builder.CloseElement();
                __builder.AddMarkupContent(57, "\r\n                    ");
                __builder.OpenElement(58, "select");
                __builder.AddAttribute(59, "class", "epos-eingabe epos-pufferfrage-kanal");
                __builder.AddAttribute(60, "value", _ziel);
                __builder.AddAttribute(61, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, (Microsoft.AspNetCore.Components.ChangeEventArgs a) => {
                    // A null value clears the channel here; the new-buffer select further down
                    // keeps its previous value instead.
                    _ziel = a.Value?.ToString();
}));

                // The channels come from the buffer that is currently chosen; PufferWaehlen
                // presets _ziel to the producer's existing channel or to the first Ziel of this
                // same list.
                foreach (var kanal in Wege.Kanaele(_puffer!))
                {
                    __builder.OpenElement(62, "option");
                    __builder.AddAttribute(63, "value", kanal.Ziel);
                    __builder.AddContent(64, kanal.Anzeige);
                    __builder.CloseElement();
                }

                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else if (_wahl == WAHL_NEU)
            {
                __builder.OpenElement(65, "div");
                __builder.AddAttribute(66, "class", "epos-pufferfrage-felder");
                __builder.OpenElement(67, "div");
                __builder.AddAttribute(68, "class", "epos-leiste");
                __builder.OpenElement(69, "button");
                __builder.AddAttribute(70, "type", "button");
                __builder.AddAttribute(71, "class", "epos-knopf epos-pufferfrage-katalogknopf");
                __builder.AddAttribute(72, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, KatalogOeffnen));
                __builder.AddContent(73, WindowsFormsApplication1.MyResource.Resource.WIZP_KATALOG_WAEHLEN);
                __builder.CloseElement();
                __builder.AddMarkupContent(74, "\r\n                    ");
                __builder.OpenElement(75, "span");
                __builder.AddAttribute(76, "class", "epos-pufferfrage-gewaehlt");
                // Shows the catalog name once one has been taken over, otherwise the text saying
                // that no catalog entry is chosen.
                __builder.AddContent(77, _neuName.Length > 0 ? string.Format(WindowsFormsApplication1.MyResource.Resource.WIZP_KATALOG_GEWAEHLT, _neuName) : WindowsFormsApplication1.MyResource.Resource.WIZP_KATALOG_LEER);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(78, "\r\n                ");
                __builder.OpenElement(79, "label");
                __builder.AddAttribute(80, "class", "epos-pufferfrage-feld");
                __builder.OpenElement(81, "span");
                __builder.AddAttribute(82, "class", "epos-feld-text");
                __builder.AddContent(83, WindowsFormsApplication1.MyResource.Resource.WIZP_SPALTE_KANAL);
                __builder.CloseElement();
                __builder.AddMarkupContent(84, "\r\n                    ");
                __builder.OpenElement(85, "select");
                __builder.AddAttribute(86, "class", "epos-eingabe epos-pufferfrage-neukanal");
                __builder.AddAttribute(87, "value", _neuZiel);
                __builder.AddAttribute(88, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, (Microsoft.AspNetCore.Components.ChangeEventArgs a) => {
                    // A null value leaves _neuZiel unchanged, so the select never loses its usage
                    // entry.
                    _neuZiel = a.Value?.ToString() ?? _neuZiel;
}));

                // These options come from the same list whose first Ziel OnParametersSet stored in
                // _neuZiel, so a valid entry is preselected.
                foreach (var kanal in Wege.Verwendungen)
                {
                    __builder.OpenElement(89, "option");
                    __builder.AddAttribute(90, "value", kanal.Ziel);
                    __builder.AddContent(91, kanal.Anzeige);
                    __builder.CloseElement();
                }

                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // The message is set only by a failed Anwenden and cleared by a new choice, an
            // accepted catalog entry or a new producer.
            if (_meldung.Length > 0)
            {
                __builder.OpenElement(92, "p");
                __builder.AddAttribute(93, "class", "epos-katalogmeldung epos-pufferfrage-meldung");
                __builder.AddAttribute(94, "role", "alert");
                __builder.AddContent(95, _meldung);
                __builder.CloseElement();
            }

            __builder.OpenComponent<global::EPOS.UI.Bausteine.SpeichernLeiste>(96);
            __builder.AddComponentParameter(97, "OkText", WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK);
            __builder.AddComponentParameter(98, "AbbrechenText", WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN);
            // OK applies the choice through BeiErgebnis, and cancel ends the step with false.
            __builder.AddComponentParameter(99, "Ergebnis", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            __builder.CloseComponent();
        }
        __builder.CloseElement();
    }

    /// <summary>Bereitet die Seite neu vor, wenn ein *anderer* Erzeuger übergeben ist.</summary>
    /// <remarks>Derselbe Erzeuger behält die laufende Eingabe.</remarks>
    protected override void OnParametersSet()
    {
        // Identity, not equality, decides: the same instance keeps the user's current input across
        // parent re-renders, while any other instance, even with equal data, resets the page.
        if (ReferenceEquals(_vorbereitet, Erzeuger))
        {
            return;
        }

        _vorbereitet = Erzeuger;
        // The keys here must stay equal to WAHL_KEINER, WAHL_VORHANDEN and WAHL_NEU, because the
        // render branches and Anwenden compare _wahl with those constants.
        _eintraege =
        [
            (0, WindowsFormsApplication1.MyResource.Resource.WIZP_WAHL_KEINER),
            (1, WindowsFormsApplication1.MyResource.Resource.WIZP_WAHL_VORHANDEN),
            (2, WindowsFormsApplication1.MyResource.Resource.WIZP_WAHL_NEU),
        ];
        // Candidates are all buffers that list this very producer instance among their loaders;
        // for example, with three buffers and the producer only a loader of the second, the list
        // holds one buffer.
        _kandidaten = Wege.Puffer().Where(p => Wege.Lader(p).Any(l => ReferenceEquals(l, Erzeuger))).ToList();
        // The new-buffer channel starts at the first usage entry, or stays empty when
        // Wege.Verwendungen has none.
        _neuZiel = Wege.Verwendungen.FirstOrDefault()?.Ziel ?? "";
        _neuName = "";
        _meldung = "";

        // A candidate for which Wege.Ziel gives a channel counts as the producer's current
        // assignment; the first such one is preselected.
        var vorhanden = _kandidaten.FirstOrDefault(p => Wege.Ziel(Erzeuger, p) is not null);

        if (vorhanden is not null)
        {
            _wahl = WAHL_VORHANDEN;
            _puffer = vorhanden;
            _ziel = Wege.Ziel(Erzeuger, vorhanden);
        }
        else
        {
            _wahl = WAHL_KEINER;
            // Even with "none" chosen, the first candidate and its channel are set up in advance,
            // so switching to "existing" shows a ready selection; without candidates both stay
            // null.
            PufferWaehlen(_kandidaten.FirstOrDefault());
        }
    }

    /// <summary>Die nicht angebotenen Wahlen: ohne vorhandene Puffer ist "vorhanden" gesperrt.</summary>
    private IReadOnlyList<int>? Gesperrt => _kandidaten.Count == 0 ? [WAHL_VORHANDEN] : null;

    /// <summary>Wählt einen Puffer samt seinem bestehenden oder, ersatzweise, seinem ersten Kanal.</summary>
    private void PufferWaehlen(WErzeugerModel? p)
    {
        _puffer = p;
        // The producer's existing channel on this buffer wins; failing that, the buffer's first
        // channel is used, and a buffer without channels gives null.
        _ziel = p is null ? null : (Wege.Ziel(Erzeuger, p) ?? Wege.Kanaele(p).FirstOrDefault()?.Ziel);
    }

    /// <summary>Merkt die gewählte Zuordnung.</summary>
    private void BeiWahl(int? wahl)
    {
        _wahl = wahl;
        // Any new choice clears the old error, so it does not linger beside fields it no longer
        // concerns.
        _meldung = "";

        // The first candidate is filled in only when no buffer has been chosen yet, so an earlier
        // buffer choice survives switching back and forth.
        if (wahl == WAHL_VORHANDEN && _puffer is null)
        {
            PufferWaehlen(_kandidaten.FirstOrDefault());
        }
    }

    /// <summary>Merkt den gewählten Puffer.</summary>
    private void BeiPuffer(Microsoft.AspNetCore.Components.ChangeEventArgs a)
    {
        // A value that is not a number, or that falls outside the candidate list, is ignored and
        // the previous buffer stays chosen.
        if (int.TryParse(a.Value?.ToString(), out var i) && i >= 0 && i < _kandidaten.Count)
        {
            PufferWaehlen(_kandidaten[i]);
        }
    }

    /// <summary>Öffnet den Katalog zur Wahl des neuen Puffers; eine frühere Wahl ist darin vorgewählt.</summary>
    private void KatalogOeffnen()
    {
        // The catalog rows are fetched anew on each opening; a missing delegate or a null result
        // gives an empty list.
        _katalog = Wege.Katalog?.Invoke() ?? Array.Empty<Katalogfilterzeile>();
        // The name taken over earlier becomes the preselected mark, so reopening starts where the
        // last choice ended.
        _katalogMarke = _neuName;
        _katalogOffen = true;
    }

    /// <summary>Verlässt den Katalog ohne Wahl.</summary>
    private void KatalogZurueck() => _katalogOffen = false;

    /// <summary>Merkt die im Katalog eingestellte Marke.</summary>
    private void BeiKatalogwahl(string marke) => _katalogMarke = marke ?? "";

    /// <summary>Übernimmt die doppelt angeklickte Zeile unmittelbar.</summary>
    private void BeiKatalogDoppelklick(Katalogfilterzeile zeile)
    {
        _katalogMarke = zeile.Bezeichner;
        // The double-clicked row's name becomes the mark and is accepted as if OK had been
        // pressed, which also closes the catalog.
        BeiKatalogErgebnis(true);
    }

    /// <summary>Übernimmt die gewählte Marke als neuen Puffer – unter dem Bezeichner des Katalogs, so wie der Katalog ihn führt.</summary>
    private void BeiKatalogErgebnis(bool ok)
    {
        // Cancel or an empty mark leaves _neuName and the message as they were.
        if (ok && _katalogMarke.Length > 0)
        {
            // The mark may be either a row's key or its name, so a row is looked up by both.
            var zeile = _katalog.FirstOrDefault(k => k.Schluessel == _katalogMarke || k.Bezeichner == _katalogMarke);
            // The row's name wins, and the mark itself is the fallback when no row matches; for
            // example, mark "K12" matching the key of a row named "Speicher 500 " gives the name
            // "Speicher 500" after trimming.
            _neuName = (zeile?.Bezeichner ?? _katalogMarke).Trim();
            _meldung = "";
        }

        // The catalog closes in every case, which brings the question back on the next render.
        _katalogOffen = false;
    }

    /// <summary>Wendet die gewählte Zuordnung an; ohne Zuordnung wird der Erzeuger getrennt.</summary>
    /// <remarks>
    /// Liefert bei Fehlschlag die Meldung, sonst <c>null</c>. Ein neu angelegter
    /// Puffer, der sich nicht verbinden lässt, wird wieder entfernt.
    /// </remarks>
    private string? Anwenden()
    {
        // Every value other than 1 and 2, including null and 0, falls to the default branch and
        // detaches the producer.
        switch (_wahl)
        {
            case WAHL_VORHANDEN:
                if (_puffer is null)
                {
                    return WindowsFormsApplication1.MyResource.Resource.WIZP_KEIN_PUFFER;
                }

                // The result of Wege.Verbinden is passed on unchanged: null counts as success, and
                // any text becomes the shown message.
                return Wege.Verbinden(Erzeuger, _puffer, _ziel);

            case WAHL_NEU:
                if (_neuName.Length == 0)
                {
                    return WindowsFormsApplication1.MyResource.Resource.WIZP_KATALOG_LEER;
                }

                // The buffer is created from the catalog name and the chosen usage; a null buffer
                // means creation failed.
                var (puffer, meldung) = Wege.PufferAnlegen(_neuName, _neuZiel);

                if (puffer is null)
                {
                    // When creation fails without its own text, the empty-catalog text is shown
                    // instead.
                    return meldung ?? WindowsFormsApplication1.MyResource.Resource.WIZP_KATALOG_LEER;
                }

                // The producer is connected to the new buffer with a null channel, unlike the
                // existing-buffer case, which passes _ziel.
                var neuer = Wege.Verbinden(Erzeuger, puffer, null);

                if (neuer is not null)
                {
                    // When connecting fails, the buffer just created is removed again, so a failed
                    // attempt leaves no new buffer behind, and the message is returned.
                    Wege.PufferEntfernt(puffer);
                }

                return neuer;

            default:
                // Detaching always reports success, so the "none" choice never keeps the page
                // open.
                Wege.Trennen(Erzeuger, null);
                return null;
        }
    }

    /// <summary>Nimmt das Ergebnis der Speichernleiste entgegen.</summary>
    /// <remarks>Ohne Meldung ist der Schritt abgeschlossen und die Seite endet mit <see cref="Fertig" />; sonst bleibt sie mit der Meldung offen.</remarks>
    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            // Cancel ends the step at once with false and changes nothing.
            await Fertig.InvokeAsync(false);
            return;
        }

        // Applying happens only on OK, so the choice changes nothing until it is confirmed.
        var meldung = Anwenden();

        if (meldung is not null)
        {
            // Storing the message without raising Fertig keeps the step open and shows the
            // message, so the user can correct the choice and try again.
            _meldung = meldung;
            return;
        }

        // Only a successful apply ends the step with true.
        await Fertig.InvokeAsync(true);
    }

    /// <summary>Der Erzeuger, dessen Puffer zugeordnet wird.</summary>
    [Parameter, EditorRequired] public WErzeugerModel Erzeuger { get; set; } = new();

    /// <summary>Die Zugriffe auf Puffer, Kanäle und Katalog.</summary>
    [Parameter, EditorRequired] public AssistentPufferwege Wege { get; set; } = new();
}
