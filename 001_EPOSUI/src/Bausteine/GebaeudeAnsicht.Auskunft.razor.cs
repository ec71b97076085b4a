using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Bausteine;

public partial class GebaeudeAnsicht
{
    [Inject] private IJSRuntime Js { get; set; }

    [Parameter] public bool Aktiv { get; set; } = true;

    [Parameter] public GebaeudeAnsichtTexte Texte { get; set; } = new();

    private string _ansicht = "gebansicht-grundriss";

    private string _farbmodus = "zonen";

    private readonly bool[] _sichtbar = Enumerable.Repeat(true, 8).ToArray();
    private bool _bauteileSichtbar = true;

    private readonly bool[] _stufeSichtbar = Enumerable.Repeat(true, 5).ToArray();

    private string _werkzeug = "zuordnen";

    private readonly HashSet<string> _zonenAus = new(StringComparer.Ordinal);

    private readonly bool[] _bauteilgruppeSichtbar = Enumerable.Repeat(true, 9).ToArray();

    private string _sperrmeldung = "";

    private IReadOnlyList<GebaeudeVollstaendigkeitsflaeche> _flaechen = Array.Empty<GebaeudeVollstaendigkeitsflaeche>();

    private readonly Dictionary<string, (string Schluessel, bool AufDerFlaeche)> _gesehen = new(StringComparer.Ordinal);

    private readonly List<string> _auswahl = new();

    public static readonly IReadOnlyList<int> LEGENDE_SICHTBAR = new[] { 4, 6, 8, 12 };

    /// <summary>
    /// Markennamen je Lücke, höchstens drei und dann die Zahl der übrigen.
    /// </summary>
    internal string Grundrissmarkentitel(GebaeudeAnsichtDaten daten, bool ohneZone, IReadOnlyList<GebaeudeVollstaendigkeitsflaeche> eigene)
    {
        if (ohneZone) return Format(Texte.MarkeTitel, Texte.NichtZugeordnetTitel);
        var namen = eigene.Select(f => Lueckennennung(daten, f)).Distinct(StringComparer.Ordinal).ToList();
        var liste = string.Join(", ", namen.Take(3));
        if (namen.Count > 3) liste += " + " + (namen.Count - 3).ToString(CultureInfo.CurrentCulture);
        return Format(Texte.MarkeTitel, liste);
    }

    private string Lueckennennung(GebaeudeAnsichtDaten daten, GebaeudeVollstaendigkeitsflaeche f)
    {
        // A gap without a component is named by its gap text alone. Otherwise the component's
        // profile name is appended in parentheses, and the raw component key is used when there is
        // no profile or its name is empty.
        if (f.Bauteil is null) return Lueckentext(f);
        var name = daten.Steckbriefe.TryGetValue(f.Bauteil, out var st) && st.Name is { Length: > 0 } n ? n : f.Bauteil;
        return Lueckentext(f) + " (" + name + ")";
    }

    /// <summary>Hinweis bei geschwebter Markenanzeige.</summary>
    private void GrundrissmarkeSchwebe(string titel)
    {
        // Hovering only replaces the info line while LueckenImKopf is true, so hover has no effect
        // otherwise.
        if (!LueckenImKopf) return;
        _auskunft = titel;
    }

    private void GrundrissmarkeGeklickt(GebaeudeAnsichtRaum r, IReadOnlyList<GebaeudeVollstaendigkeitsflaeche> eigene)
    {
        // When the room has marker areas, a click selects the first of them and skips the room
        // handling.
        if (eigene.Count > 0) { LueckeWaehlen(eigene[0]); return; };
        BeiRaum(r);
    }

    private void MarkenSetzen()
    {
        // Nothing is sent to JavaScript without a loaded module, data and at least one marker
        // area.
        if (_modul is null || Daten is null || Markenflaechen().Count == 0) return;
        // The task is not awaited, so MarkenSetzen returns before the JS calls finish, and their
        // errors are swallowed inside MarkenNachlaufen.
        _ = MarkenNachlaufen(_modul);
    }

    internal static async Task VerdeckungWiederEin(IJSObjectReference m)
    {
        try
        {
            // Any exception from the JS call is discarded, so callers never see a failure.
            await m.InvokeVoidAsync("verdeckungAus", false);
        }
        catch (Exception)
        {
        }
    }

    private async Task MarkenNachlaufen(IJSObjectReference m)
    {
        try
        {
            await m.InvokeVoidAsync("marken", _markenfeld);
            // A pending camera target is cleared before the call, so it is used once even if the
            // call fails.
            var ziel = _kameraZu;
            if (ziel is not null)
            {
                _kameraZu = null;
                LetzteKameradrehung = await m.InvokeAsync<int>("zurMarke", ziel);
                // A result of -1 for a key that is still a marker area switches the view to
                // see-through mode.
                if (LetzteKameradrehung == -1 && Markenflaechen().Any(x => x.Schluessel == ziel))
                {
                    // The earlier see-through state is stored only if nothing is stored yet, so
                    // repeated entries keep the first value.
                    _transparentVorInnen ??= _durchscheinend;
                    _innenLuecke = ziel;
                    _durchscheinend = true;
                    _durchscheinendGezeigt = true;
                    await m.InvokeAsync<bool>("durchscheinend", true);
                    await m.InvokeVoidAsync("verdeckungAus", true);
                    // Markers are sent again after the mode change, and the re-render is
                    // marshalled through InvokeAsync because this runs after awaits.
                    await m.InvokeVoidAsync("marken", _markenfeld);
                    await InvokeAsync(StateHasChanged);
                }
            }
        }
        catch (Exception)
        {
        }
    }

    private RenderFragment Auskunftfeld() => __builder =>
    {
        // The status element exists only while there is info text, so empty text removes it from
        // the DOM.
        if (!string.IsNullOrEmpty(_auskunft))
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "pellabex-gebansicht-auskunft");
            __builder.AddAttribute(2, "role", "status");
            __builder.AddContent(3, _auskunft);
            __builder.CloseElement();
        }
    };

    private void GrundrissSchwebe(string raum, string? bauteil)
    {
        if (!LueckenImKopf) return;
        _auskunft = Grundrissauskunft(raum, bauteil);
    }

    public string? Grundrissauskunft(string? raum, string? bauteil)
    {
        // Null is returned without data or a room. With a component, the result is the same as for
        // the 3D hover, without a triangle.
        if (Daten is not { } d || raum is null) return null;
        if (bauteil is not null) return Auskunft(raum, bauteil, null);
        var r = d.Raum(raum);
        if (r is null) return null;
        var teile = new List<string>
        {
            WindowsFormsApplication1.MyResource.Resource.GEBANS_F2_AUSKUNFT_RAUM
                + " " + (r.Name is { Length: > 0 } n ? n : r.Kennung),
            d.Zone(r.Zone) is { Name: { Length: > 0 } z } ? Format(Texte.AuskunftZone, z) : Texte.OhneZone
        };
        // One "! " entry is added per distinct gap text whose marker location has the first item
        // equal to this room, compared ordinally.
        foreach (var l in Markenflaechen().Where(f => string.Equals(Markenort(d, f).Item1, raum, StringComparison.Ordinal))
                                          .Select(Lueckentext).Distinct())
        {
            teile.Add("! " + l);
        }
        return string.Join(" · ", teile);
    }

    [JSInvokable("Schwebe")]
    public Task BeiSchwebe(string raum, string? bauteil, int? dreieck)
        => InvokeAsync(() =>
        {
            var a = Auskunft(raum, bauteil, dreieck);
            // An unchanged text skips StateHasChanged, so repeated hover events over the same spot
            // do not re-render.
            if (string.Equals(a, _auskunft, StringComparison.Ordinal)) return;
            _auskunft = a;
            StateHasChanged();
        });

    public string? Auskunft(string raum, string? bauteil, int? dreieck)
    {
        if (Daten is not { } d) return null;
        if (raum is null && bauteil is null) return null;

        var k = d.Koerperraum(raum);
        // Without a component, the triangle index picks one from the room body's per-triangle
        // list, and only if the index is in range.
        bauteil ??= dreieck is { } di && k?.Dreiecksbauteile is { } bb
                 && di >= 0 && di < bb.Count ? bb[di] : null;
        // The group comes from the triangle's entry when the index is in range. Otherwise it comes
        // from the first component body matching the component, and it stays null if neither
        // exists.
        byte? gruppe = dreieck is { } i && k?.Dateikoerper?.Gruppen is { } gg && i >= 0 && i < gg.Count
            ? gg[i]
            : (bauteil is not null && d.Bauteilkoerper.FirstOrDefault(x => string.Equals(x.Bauteil, bauteil, StringComparison.Ordinal)) is { } k0
                ? (byte)k0.Gruppe : (byte?)null);
        var s = new List<string>();
        var st = bauteil is not null && d.Steckbriefe.TryGetValue(bauteil, out var q) ? q : null;
        // The name falls back from profile name to component key, then room name, then room key,
        // then an empty string that is not added.
        var name = st?.Name is { Length: > 0 } n ? n : bauteil ?? d.Raum(raum)?.Name ?? raum ?? "";
        if (name.Length > 0) s.Add(name);
        if (st?.Art is { Length: > 0 }a) s.Add(a);
        // A boundary condition from the profile takes precedence. A group name is added only for
        // group values below 8.
        if (st?.Randbedingung is { Length: > 0 } b) s.Add(b);
        else if (gruppe is { } g && g < 8) s.Add(Texte.Gruppenname((Randgruppe)g));
        if (d.Zone(d.Raum(raum)?.Zone)?.Name is { Length: > 0 } z) s.Add(Format(Texte.AuskunftZone, z));
        if (st?.Flaeche is { Length: > 0 } f) s.Add(f);
        if (st?.UWert is { Length: > 0 } u) s.Add(Format(Texte.AuskunftU, u));

        // With a component, the first area for it marked "fehlt" or "teilweise" is shown. Without
        // one, a room-level area, with Bauteil null, is looked up only when the group's Stufenbyte
        // is 4.
        var lt = bauteil is null
            ? (gruppe is {} bg && d.Stufenbyte(bg, null) == 4?Vollstaendigkeitsflaechen.FirstOrDefault(f =>
                f.Bauteil is null && string.Equals(f.Raum, raum, StringComparison.Ordinal)):null)
            : Vollstaendigkeitsflaechen.FirstOrDefault(f =>
                string.Equals(f.Bauteil, bauteil, StringComparison.Ordinal) && f.Art is "fehlt" or "teilweise");
        if (lt is not null) s.Add("! " + Lueckentext(lt));
        // Null rather than an empty string when no part was collected.
        return s.Count == 0 ? null : string.Join(" · ", s);
    }

    private sealed record Koerpertreffer(string Raum, int? Gruppe, string? Bauteil);

    /// <summary>
    /// Klasse and Kurz default to null when omitted.
    /// </summary>
    private sealed record Pille(string Schluessel, string Text, string Farbe, string? Klasse = null, string? Kurz = null);

    private sealed partial record Zonenmarke(
        string Schluessel,
        string Name,
        string Klasse,
        string Kurz,
        bool KurzOhne,
        string KurzTitel,
        string Titel,
        string Art,
        string Ziel,
        string Zone,
        bool Gedrueckt);
}
