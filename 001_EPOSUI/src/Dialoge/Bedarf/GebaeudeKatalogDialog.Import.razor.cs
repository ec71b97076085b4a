/*
 * Part of the building catalogue dialog component that turns the working state, the model check
 * and the open check messages into a mark for each area of the area bar, along with a plain-text
 * cause for every error mark. Bereichsmarken is the core: it builds the marks for the specialist
 * areas through one fixed order of checks, and Bereichsursachen and BereichAusLeiste both read its
 * result again. The file also takes the import parameters, builds the overview profile from the
 * working state, and renders the collapsible model check panel while the check bar is visible.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Globalization;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
{
    [Parameter]
    public GebaeudeImportquelleAngabe? Importquelle { get; set; }

    [Parameter]
    public EventCallback DateiErneutLesen { get; set; }

    [Parameter]
    public string? ImportSperrgrund { get; set; }

    [Parameter]
    public string? KoerperSperrgrund { get; set; }

    /// <summary>Wie groß die Datei sein darf.</summary>
    [Parameter]
    public string? DateiGrenze { get; set; }

    /// <summary>
    /// An empty reason counts the same as none, so only a non-empty text locks import or body
    /// editing.
    /// </summary>
    private string? ImportGesperrt => string.IsNullOrEmpty(ImportSperrgrund) ? null : ImportSperrgrund;
    private string? KoerperGesperrt => string.IsNullOrEmpty(KoerperSperrgrund) ? null : KoerperSperrgrund;

    /// <summary>
    /// Re-reading is offered when the caller supplied a callback or, without one, when an import
    /// source exists together with a multi-zone opener.
    /// </summary>
    private bool NeuLesenDa => DateiErneutLesen.HasDelegate || (Importquelle is not null && Zonen?.Mehrzonen?.Oeffnen is not null);
    /// <summary>
    /// When re-reading is unavailable this yields a default EventCallback without a delegate, so
    /// the receiver sees no handler.
    /// </summary>
    private EventCallback NeuLesenRueckruf => NeuLesenDa ? EventCallback.Factory.Create(this, DateiErneutLesenOeffnen) : default;

    /// <summary>Welche Gruppen der Modellprüfung Hinweise tragen (und also aufzuklappen sind).</summary>
    private IEnumerable<ModellpruefungGruppenzeile> OffeneGruppen
        => _pruefstand?.Gruppen.Where(g => g.Ampel != Pruefampel.Gruen && g.Anzahl > 0) ?? Enumerable.Empty<ModellpruefungGruppenzeile>();

    /// <summary>Der Hauskasten vom Start, als Steckbrief je Feld.</summary>
    private GebaeudeSteckbrief UebersichtSteckbrief
    {
        get
        {
            // The class text comes from the entry whose index equals the effective class of the
            // working state.
            var k = Klasseneintraege.FirstOrDefault(e => e.Index == _arbeit.KlasseWirksam).Wert ?? "";
            // A missing or out-of-range usage index gives an empty usage instead of throwing.
            string v = Verwendungsindex is int i && i >= 0 && i < Verwendungen.Count ? Verwendungen[i] : "";

            // Energiestandard: zum Lesen durchs Wort der Quelle (Energiestandard.Text).
            string e = string.IsNullOrEmpty(_stand.Energiestandard)
                ? "" : Energiestandard.Text(_stand.Energiestandard);
            // Missing type or year become empty strings, and the year is formatted in the current
            // culture.
            return new(_stand.Gebaeudeart ?? "", _stand.Baujahr?.ToString(CultureInfo.CurrentCulture) ?? "", k, e, v);
        }
    }

    private static string Markentext(string muster, object wert) =>
        string.Format(CultureInfo.CurrentCulture, muster, wert);

    /// <summary>Die Bereichsmarken, aber aus dem Arbeitsstand gerechnet statt nur dem gelesenen
    /// Sonden-Ausdruck — sonst bliebe sie stehen, wenn der Arbeitsstand ein Haar abweicht.</summary>
    public IReadOnlyDictionary<string, GebaeudebereichMarke> Bereichsmarken
    {
        get
        {
            // The finding is read once, so every area mark and the overview mark judge the same
            // finding.
            var befund = Arbeitsstandbefund;
            string? fehlerbereich = befund is null ? null : BereichDesBefunds(befund);
            // The open groups are materialised once and reused for each of the three specialist
            // areas.
            var offeneGruppen = OffeneGruppen.ToList();

            // Order of precedence: hull faces without a component, then the area of the finding,
            // then open model check groups after confirmations, then hull interior faces as hints,
            // then a reported mark, and otherwise complete.
            GebaeudebereichMarke Fachmarke(string schluessel, string textOhneFehler)
            {
                if (schluessel == "huelle" && Lueckenzahl() is { FlaechenOhneBauteil: > 0 } luecken)
                    return new GebaeudebereichMarke(Markenart.Fehler, Markentext(MyResource.Resource.GEBG_MARKE_FEHLER, luecken.FlaechenOhneBauteil));
                if (schluessel == fehlerbereich)
                    return new GebaeudebereichMarke(Markenart.Fehler, Markentext(MyResource.Resource.GEBG_MARKE_FEHLER, 1));

                var gruppen = offeneGruppen.Where(p => GebaeudebereichDaten.BereichDerGruppe(p.Gruppe) == schluessel).ToList();
                // Confirmed messages whose key starts with "modell:" in this area reduce the
                // count, and they are only counted when the area has open groups.
                int bestaetigt = gruppen.Count == 0 ? 0 : PruefMeldungen.Bestaetigt.Count(x =>
                    x.Bereich == schluessel && x.Kennung.StartsWith("modell:", StringComparison.Ordinal));
                // Example: yellow groups with 3 and 2 entries and 4 confirmations give 5 > 4, so a
                // hint mark with 1. With 5 confirmations nothing is shown here and the next checks
                // apply. Any red group always yields an error mark.
                if (gruppen.Count > 0
                    && (gruppen.Any(q => q.Ampel == Pruefampel.Rot) || gruppen.Sum(r => r.Anzahl) > bestaetigt))
                {
                    int anzahl = gruppen.Sum(t => t.Anzahl) - bestaetigt;
                    return gruppen.Any(u => u.Ampel == Pruefampel.Rot)
                        ? new GebaeudebereichMarke(Markenart.Fehler, Markentext(MyResource.Resource.GEBG_MARKE_FEHLER, anzahl))
                        : new GebaeudebereichMarke(Markenart.Hinweis, Markentext(MyResource.Resource.GEBG_MARKE_HINWEISE, anzahl));
                }

                if (schluessel == "huelle" && Lueckenzahl() is { Innenflaechen: > 0 } innen)
                    return new GebaeudebereichMarke(Markenart.Hinweis, Markentext(MyResource.Resource.GEBG_MARKE_HINWEISE, innen.Innenflaechen));

                return _gemeldeteMarken.TryGetValue(schluessel, out var gemeldet)
                    ? gemeldet
                    : new GebaeudebereichMarke(Markenart.Vollstaendig, textOhneFehler);
            }

            _ = _arbeit.Zonen.Count;
            var marken = new Dictionary<string, GebaeudebereichMarke>(StringComparer.Ordinal)
            {
                ["uebersicht"] = befund is null
                    ? new GebaeudebereichMarke(Markenart.Vollstaendig, "")
                    : new GebaeudebereichMarke(Markenart.Fehler, ""),
                ["huelle"] = Fachmarke("huelle", ""),
                ["nutzung"] = Fachmarke("nutzung", ""),
                ["anlage"] = Fachmarke("anlage", ""),
            };
            var offen = PruefMeldungen.Offen;
            // The check area shows the number of open messages and becomes an error if any of them
            // has error severity.
            marken["pruefen"] = offen.Count == 0
                ? new GebaeudebereichMarke(Markenart.Vollstaendig, "")
                : new GebaeudebereichMarke(
                    offen.Any(x => x.Schwere == Markenart.Fehler) ? Markenart.Fehler : Markenart.Hinweis,
                    offen.Count.ToString(CultureInfo.CurrentCulture));
            marken["simulation"] = _simLauf.Marke(_arbeit, _bereichTexte);
            // Reported marks replace the computed ones only for these three overall keys; for the
            // specialist areas a reported mark is just the last fallback inside Fachmarke.
            foreach (var kv in _gemeldeteMarken)
            {
                if (kv.Key is "uebersicht" or "pruefen" or "simulation")
                    marken[kv.Key] = kv.Value;
            }
            return marken;
        }
    }

    /// <summary>Je Bereich, weshalb er eine Fehler-Marke trägt — im Klartext.</summary>
    public IReadOnlyDictionary<string, string> Bereichsursachen
    {
        get
        {
            var liste = new Dictionary<string, string>(StringComparer.Ordinal);
            var offen = PruefMeldungen.Offen;
            foreach (var kv in Bereichsmarken)
            {
                // Only error marks receive a cause; hint and complete marks are left out of the
                // result.
                if (kv.Value.Art != Markenart.Fehler) continue;
                // Overview and check collect causes from all open messages, while specialist areas
                // use only their own.
                var alle =kv.Key == "uebersicht" || kv.Key == "pruefen";
                var ausBereich = offen.Where(x => alle || x.Bereich == kv.Key).ToList();
                var fehler = ausBereich.Where(x => x.Schwere == Markenart.Fehler).ToList();
                // Error messages take priority, and only when there are none do the hints of the
                // area serve as the cause.
                var treffer = fehler.Count > 0 ? fehler : ausBereich;
                // If there are no messages at all, the finding text is used, and without a finding
                // the area gets no entry.
                string satz;
                if (treffer.Count > 0)
                {
                    // At most three causes are joined, each with its location after a dash when
                    // one is given. Example: five hits show three, and the remainder template
                    // receives 2.
                    satz = string.Join(" · ", treffer.Take(3).Select(x =>
                        string.IsNullOrWhiteSpace(x.Wo) ? x.Was : x.Was + " – " + x.Wo));
                    if (treffer.Count > 3)
                        satz = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GEBG_LEISTE_URSACHE_WEITERE, satz, treffer.Count - 3);
                }
                else if (Arbeitsstandbefund is { } b)
                    satz = b.Meldung;
                else continue;
                // Every cause is wrapped in the error template of the resource file.
                liste[kv.Key] = string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GEBG_LEISTE_URSACHE_FEHLER, satz);
            }
            return liste;
        }
    }

    /// <summary>Von der Bereichsleiste aus: dorthin, wo der rote Punkt herkommt — aufs konkrete
    /// Feld, falls die Meldung eines trägt; sonst auf den Bereich.</summary>
    private void BereichAusLeiste(string schluessel)
    {
        // Only specialist areas with an error mark jump straight to a field, namely to the first
        // open error message of that area that carries an anchor.
        if (schluessel is not ("uebersicht" or "pruefen" or "simulation")
            && Bereichsmarken.TryGetValue(schluessel, out var m) && m.Art == Markenart.Fehler)
        {
            var ersteMeldung = PruefMeldungen.Offen
                .FirstOrDefault(x => x.Bereich == schluessel && x.Schwere == Markenart.Fehler
                                     && !string.IsNullOrEmpty(x.Anker));
            if (ersteMeldung is not null)
            {
                SprungSetzen(new GebaeudeBereichssprung(schluessel, ersteMeldung.Anker));
                return;
            }
        }
        // Everything else, including an error without an anchored message, simply selects the
        // area.
        BereichWaehlen(schluessel);
    }

    private void MehrSpeichernUnter()
    {
        // The more menu is closed before save-as starts.
        _mehrOffen = false;
        BeiSpeichernUnter();
    }

    [Inject]
    private IServiceProvider? Dienstanbieter { get; set; }

    [Inject]
    private IJSRuntime? Js { get; set; }

    /// <summary>Die Modellprüfung zum Aufklappen, solange die Prüfleiste sichtbar ist.</summary>
    private Microsoft.AspNetCore.Components.RenderFragment? Pruefnachsatz => PruefleisteSichtbar
        ? new Microsoft.AspNetCore.Components.RenderFragment(builder =>
        {
            // The sequence numbers are fixed constants so that Blazor can match these frames
            // between renders.
            builder.OpenElement(0, "details");
            builder.AddAttribute(1, "class", "epos-gebg-prf-modell");
            builder.OpenElement(2, "summary");
            builder.AddContent(3, MyResource.Resource.GEBG_PRF_MODELL);
            builder.CloseElement();
            builder.OpenComponent<Modellpruefungsleiste>(4);
            // The current check state and lock are passed on, and a locked group is reported back
            // to the dialog as a hint.
            builder.AddComponentParameter(5, "Stand", _pruefstand);
            builder.AddComponentParameter(6, "Sperre", Leistensperre);
            builder.AddComponentParameter(7, "GruppeOeffnen",
                EventCallback.Factory.Create<Pruefgruppe>(this, BeiPruefgruppe));
            builder.AddComponentParameter(8, "Gesperrt",
                EventCallback.Factory.Create<string>(this, g => Melden(g, WarnStufe.Hinweis)));
            builder.CloseComponent();
            builder.CloseElement();
        })
        : null;
}
