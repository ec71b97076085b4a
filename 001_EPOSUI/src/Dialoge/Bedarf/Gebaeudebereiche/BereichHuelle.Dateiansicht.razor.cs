/*
 * Part of the BereichHuelle Blazor component: it switches the hull view between one read from a
 * file and one rebuilt from the current Stand, and it keeps the selection in step between table
 * identifiers and the view's part keys. DateiLesen and StandZeigen replace or drop _dateiAnsicht,
 * while Ansichtsschluessel and Tabellenkennungen map selections in each direction through the
 * numeric part ids. Zone, room and gap handlers share _zone, _auswahl, _lueckenflaeche and
 * _lueckenraum. For Altbestand views, Nachtragen fetches an area supplement and
 * NachtragBeantwortet writes it only after a yes, then asks for a rebuild. Quellzeile and
 * Altbestandkarte render the matching buttons.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;
using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

public partial class BereichHuelle : ComponentBase
{
    /// <summary>Holt die Ableitung aus der Datei. Ist die Datei gesperrt, wird nur vermerkt, dass der Grund gemeldet
    /// werden soll; eine Ablehnung beim Lesen bleibt als Text stehen.</summary>
    public async Task DateiLesen()
    {
        // A lock reason is checked before anything else, so a click on the aria-disabled button
        // only sets the flag that the reason should be reported.
        if (DateiSperrgrund is not null)
        {
            _dateiSperrGemeldet = true;
            return;
        }
        // _dateiLaeuft blocks a second read while one is still awaited, and the finally block
        // always clears it again.
        if (AnsichtAusDatei is null || _dateiLaeuft) return;
        _dateiLaeuft = true;
        _dateiAblehnung = null;
        try
        {
            var ansicht = await AnsichtAusDatei();
            // A null result leaves the current view, selection and earlier rejection text as they
            // are.
            if (ansicht is not null)
            {
                _dateiAnsicht = ansicht;
                // The existing table selection is translated into keys of the view, so the same
                // parts stay marked.
                _ansichtWahl = Ansichtsschluessel(_auswahl);
                _lueckenflaeche = null;
            }
        }
        catch (Exception ex) when (ex is not OutOfMemoryException)
        {
            _dateiAblehnung = ex.Message;
        }
        finally
        {
            _dateiLaeuft = false;
        }
    }

    /// <summary>Verwirft die Dateiansicht und lässt die Ableitung vom Stand neu bilden.</summary>
    private async Task StandZeigen()
    {
        // File view, view selection and gap area are all cleared before the parent is asked to
        // rebuild, so nothing from the file view lingers.
        _dateiAnsicht = null;
        _ansichtWahl = null;
        _lueckenflaeche = null;
        await AnsichtNeuBilden.InvokeAsync();
    }

    /// <summary>Übersetzt Tabellenkennungen in die Bauteilschlüssel der gezeigten Ansicht.</summary>
    private IReadOnlyList<string> Ansichtsschluessel(IEnumerable<string> kennungen)
    {
        var ansicht = GezeigteAnsicht;
        if (ansicht is null) return Array.Empty<string>();
        // Identifiers that do not resolve, or resolve to a part with id 0, are dropped. Example:
        // kennungen resolving to {7} with BauteilIds {"b":7, "a":7, "c":9} gives ["a", "b"],
        // because several keys may share one id.
        var ids = kennungen
            .Select(k => GebaeudebereichDaten.Aufloesen(Stand, k))
            .Where(t => t.HasValue && t.Value.Item3.Id != 0)
            .Select(t => t!.Value.Item3.Id)
            .ToHashSet();
        return ansicht.BauteilIds
            .Where(kv => ids.Contains(kv.Value))
            .Select(kv => kv.Key)
            .OrderBy(k => k, StringComparer.Ordinal)
            .ToList();
    }

    /// <summary>Übersetzt Bauteilschlüssel der gezeigten Ansicht zurück in Tabellenkennungen des Stands.</summary>
    private IReadOnlyList<string> Tabellenkennungen(IEnumerable<string> schluessel)
    {
        var ansicht = GezeigteAnsicht;
        if (ansicht is null || Stand is null) return Array.Empty<string>();
        // The map runs over every zone and part. TryAdd keeps the first identifier when an id
        // occurs twice, and parts with id 0 are left out.
        var jeId = new Dictionary<int, string>();
        for (int zi = 0; zi < Stand.Zonen.Count; zi++)
        {
            for (int bi = 0; bi < Stand.Zonen[zi].Bauteile.Count; bi++)
            {
                if (Stand.Zonen[zi].Bauteile[bi].Id != 0)
                    jeId.TryAdd(Stand.Zonen[zi].Bauteile[bi].Id, GebaeudebereichDaten.Kennung(zi, bi));
            }
        }
        // Keys unknown to the view or with an id missing from the Stand are dropped, and Distinct
        // removes repeats when several keys share one id. Output keeps the input order.
        return schluessel
            .Where(ansicht.BauteilIds.ContainsKey)
            .Select(k => jeId.GetValueOrDefault(ansicht.BauteilIds[k]))
            .Where(k => k is not null)
            .Select(k => k!)
            .Distinct(StringComparer.Ordinal)
            .ToList();
    }

    private void BeiAnsichtswahl(IReadOnlyList<string> schluessel)
    {
        _auswahl = Tabellenkennungen(schluessel);
        // Gap markers are cleared only when something was picked, so an empty pick keeps an open
        // gap.
        if (schluessel.Count > 0)
        {
            _lueckenflaeche = null;
            _lueckenraum = null;
        }
    }

    private int? ZonenId(string? schluessel)
    {
        if (schluessel is null) return null;
        // When the view has a non-empty zone table, only that table is used and an unknown key
        // gives null without falling back to parsing the key.
        if (GezeigteAnsicht?.ZonenIds is { Count: > 0 } ids)
            return ids.TryGetValue(schluessel, out int z) ? z : null;
        return GebaeudeAnsichtweg.ZoneAus(schluessel);
    }

    /// <summary>Wählt die ZONE als Arbeitsfläche. Unbesetzt: die ganze Hülle.</summary>
    public void ZoneWaehlen(string? schluessel)
    {
        // Returns without change when no id is found or, with a Stand loaded, no zone has that id.
        // With no Stand, any id is accepted.
        if (ZonenId(schluessel) is not int id || Stand is not null && !Stand.Zonen.Any(z => z.Id == id)) return;
        _zone = id;
        Sichtbilden();
        // Invariant culture keeps the anchor text free of group separators, so id 12 always
        // becomes "huelle.zone12".
        _auswahl = AnkerAuswahl(Stand, _gesamt, "huelle.zone" + id.ToString(CultureInfo.InvariantCulture));
        _lueckenflaeche = null;
    }

    /// <summary>Wählt die Zone des Raums als Arbeitsfläche; ein Raum ohne bekannte Zone wird als Lücke vermerkt.</summary>
    private void BeiRaumwahl(string raum)
    {
        var je = GezeigteAnsicht?.Raum(raum);
        // A room the view knows but whose zone cannot be resolved is marked as a gap, with area
        // and selection cleared.
        if (je is not null && ZonenId(je.Zone) is null)
        {
            _lueckenraum = raum; _lueckenflaeche = null; _auswahl = Array.Empty<string>();
            return;
        }
        _lueckenraum = null;
        // For a room the view does not know, the zone is null and ZoneWaehlen returns at once.
        ZoneWaehlen(GezeigteAnsicht?.Raum(raum)?.Zone);
    }

    /// <summary>
    /// A filter exists only while a zone is chosen, and null means all gaps are listed.
    /// </summary>
    private Func<GebaeudeVollstaendigkeitsflaeche, bool>? LueckenfilterWirt
        => _zone is not null ? InGewaehlterZone : null;

    private void BeiLuecke(GebaeudeVollstaendigkeitsflaeche f)
    {
        // Only gaps without a part are kept as the current area, and picking any gap clears the
        // gap room.
        _lueckenflaeche = f.Bauteil is null ? f : null; _lueckenraum = null;
    }

    private string Raumname(GebaeudeVollstaendigkeitsflaeche f)
        => GezeigteAnsicht?.Raum(f.Raum)?.Name is { Length: > 0 } name ? name : f.Raum ?? f.Schluessel;

    /// <summary>Die Zone, unter die der Raum der Lücke gehört; 0, wo es sie im Stand nicht gibt.</summary>
    private int ZoneDerLuecke(GebaeudeVollstaendigkeitsflaeche f)
        => ZonenId(GezeigteAnsicht?.Raum(f.Raum)?.Zone) is int z && Stand?.Zonen.Any(x => x.Id == z) == true ? z : 0;

    // ─── Flächennachtrag ─────────────────────────

    /// <summary>Liest den möglichen Flächennachtrag für den Altbestand.</summary>
    [Parameter]
    public Func<Task<GebaeudeFlaechennachtrag?>>? FlaechenLesen { get; set; }

    /// <summary>
    /// Set by Nachtragen when writing is possible and cleared by NachtragBeantwortet on any answer.
    /// </summary>
    public GebaeudeFlaechennachtrag? OffenerNachtrag => _nachtrag;

    public string? Nachtragmeldung => _nachtragMeldung;

    /// <summary>
    /// True only while no file view is shown and the current view is flagged as Altbestand. It
    /// hides the file button.
    /// </summary>
    private bool ImAltbestand => _dateiAnsicht is null && Ansicht is { Altbestand: true };

    public async Task Nachtragen()
    {
        if (FlaechenLesen is null || _nachtragLaeuft) return;
        _nachtragLaeuft = true;
        // An empty message clears the previous one, and it stays empty when the reader returns
        // null.
        _nachtragMeldung = "";
        try
        {
            var nachtrag = await FlaechenLesen();
            if (nachtrag is null) return;
            // A supplement that is not possible, or has no writer, is reported with its hint in
            // the rejection text and is not kept as open.
            if (!nachtrag.Moeglich || nachtrag.Schreiben is null)
            {
                _nachtragMeldung = string.Format(CultureInfo.CurrentCulture, Resource.GEBG_HUE_ALT_ABGELEHNT, nachtrag.Hinweis);
                return;
            }
            // No catch here: an exception from FlaechenLesen reaches the caller, and only the
            // running flag is reset.
            _nachtrag = nachtrag;
        }
        finally
        {
            _nachtragLaeuft = false;
        }
    }

    /// <summary>Die Antwort auf den offenen Nachtrag: nur ein Ja schreibt, und nur ein gelungenes Schreiben baut die
    /// Ableitung neu.</summary>
    public async Task NachtragBeantwortet(bool? ja)
    {
        var nachtrag = _nachtrag;
        // The open supplement is taken and cleared first, so no, null or a missing writer all
        // close it without writing.
        _nachtrag = null;
        if (ja != true || nachtrag?.Schreiben is null) return;
        var (geschrieben, text) = nachtrag.Schreiben();
        // On success the writer's text is shown directly. On failure it is wrapped in the
        // rejection format.
        _nachtragMeldung = geschrieben
            ? text
            : string.Format(CultureInfo.CurrentCulture, Resource.GEBG_HUE_ALT_ABGELEHNT, text);
        if (geschrieben)
            await AnsichtNeuBilden.InvokeAsync();
    }

    /// <summary>Woher die gezeigte Ansicht stammt.</summary>
    private string Quelltext(GebaeudeAnsichtDaten d)
    {
        // Checked in order: file view, then Altbestand, then Stand when there are neither file
        // bodies nor edge groups. Example: file bodies with BilanzAusFlaechen true gives the areas
        // text and the balance text joined by a space.
        if (_dateiAnsicht is not null) return Resource.GEBG_HUE_ANS_QUELLE_DATEI;
        if (d.Altbestand) return Resource.GEBG_HUE_ANS_QUELLE_ALTBESTAND;
        if (!d.HatDateikoerper && !d.HatRandgruppen) return Resource.GEBG_HUE_ANS_QUELLE_STAND;
        if (!d.BilanzAusFlaechen) return Resource.GEBG_HUE_ANS_QUELLE_FLAECHEN;
        return Resource.GEBG_HUE_ANS_QUELLE_FLAECHEN + " " + Resource.GEBG_HUE_ANS_QUELLE_BILANZ;
    }

    /// <summary>
    /// Sequence numbers are constants per code spot, as Blazor diffing needs, and the conditional
    /// buttons keep their own numbers.
    /// </summary>
    private RenderFragment Quellzeile(GebaeudeAnsichtDaten d) => builder =>
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-leisezeile epos-gebg-huelle-quelle");
        // A null value makes Blazor leave the attribute out, so data-bilanz only appears for
        // balances from areas.
        builder.AddAttribute(2, "data-bilanz", d.BilanzAusFlaechen ? "flaechen" : null);
        builder.AddAttribute(3, "title", Quelltext(d));
        builder.AddContent(4, Quelltext(d));
        builder.CloseElement();
        builder.AddMarkupContent(5, " ");
        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "epos-gebg-huelle-ansichtknoepfe");
        // The return-to-Stand button appears only while a file view is shown.
        if (_dateiAnsicht is not null)
        {
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "class", "epos-knopf epos-gebg-huelle-stand");
            builder.AddAttribute(11, "title", Resource.GEBG_HUE_ANS_STAND_HINWEIS);
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StandZeigen));
            builder.AddContent(13, Resource.GEBG_HUE_ANS_STAND);
            builder.CloseElement();
        }
        if (!ImAltbestand)
        {
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "type", "button");
            builder.AddAttribute(16, "class", "epos-knopf epos-gebg-huelle-datei");
            // With a lock reason the button stays clickable and is marked only through
            // aria-disabled. Otherwise it is disabled when no reader exists or a read is running.
            builder.AddAttribute(17, "disabled", DateiSperrgrund is null && (AnsichtAusDatei is null || _dateiLaeuft));
            builder.AddAttribute(18, "aria-disabled", DateiSperrgrund is null ? null : "true");
            // The lock reason wins. Otherwise the title tells whether a reader is missing or gives
            // the normal hint.
            builder.AddAttribute(19, "title", DateiSperrgrund
                ?? (AnsichtAusDatei is null ? Resource.GEBG_HUE_ANS_DATEI_GESPERRT : Resource.GEBG_HUE_ANS_DATEI_HINWEIS));
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DateiLesen));
            builder.AddContent(21, Resource.GEBG_HUE_ANS_DATEI);
            builder.CloseElement();
            builder.AddContent(22, Dateisperrmeldung);
        }
        builder.CloseElement();
    };

    /// <summary>
    /// A note card for Altbestand views, with the hint text, a supplement button and a button to
    /// check the table gap.
    /// </summary>
    private RenderFragment Altbestandkarte(GebaeudeAnsichtDaten d) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gebg-huelle-altbestand");
        builder.AddAttribute(2, "role", "note");
        builder.OpenElement(3, "b");
        builder.AddContent(4, Resource.GEBG_HUE_ALT_TITEL);
        builder.CloseElement();
        builder.OpenElement(5, "p");
        builder.AddAttribute(6, "class", "epos-gebg-huelle-altbestand-text");
        builder.AddContent(7, d.Altbestandhinweis);
        builder.CloseElement();
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "epos-gebg-huelle-altbestand-aktion");
        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "class", "epos-knopf epos-knopf--primaer epos-gebg-huelle-nachtragen");
        // Disabled when no reader is given or a supplement read is running, matching the guard in
        // Nachtragen.
        builder.AddAttribute(13, "disabled", FlaechenLesen is null || _nachtragLaeuft);
        builder.AddAttribute(14, "title", FlaechenLesen is null
            ? Resource.GEBG_HUE_ALT_NACHTRAGEN_GESPERRT
            : Resource.GEBG_HUE_ALT_NACHTRAGEN_HINWEIS);
        builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Nachtragen));
        builder.AddContent(16, Resource.GEBG_HUE_ALT_NACHTRAGEN);
        builder.CloseElement();
        builder.AddMarkupContent(17, " ");
        builder.OpenElement(18, "button");
        builder.AddAttribute(19, "type", "button");
        builder.AddAttribute(20, "class", "epos-knopf epos-gebg-huelle-tabelle-pruefen");
        builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TabellenluckeWaehlen));
        builder.AddContent(22, Resource.GEBG_HUE_ALT_TABELLE);
        builder.CloseElement();
        // The three closings end the second button, the action div and the outer card div, in that
        // order.
        builder.CloseElement();
        builder.CloseElement();
    };
}
