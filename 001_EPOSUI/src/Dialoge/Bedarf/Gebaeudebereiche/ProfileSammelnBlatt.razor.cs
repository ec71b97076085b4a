/*
 * Groups the building's heated zones by how their usage profile can be filled in or corrected,
 * proposes a catalog profile for each group, and applies chosen profiles in bulk, with one undo
 * step. Zonengruppen builds the groups and Zeile turns each into a row for the Sammelzuordnung
 * table, which reports the user's selection back through AuswahlGemeldet. Applying snapshots the
 * affected zones, queues one choice per group, and Naechste works through the queue. It pauses
 * whenever a KonditionierungBearbeitung raises a question and resumes from Beantwortet. Heated
 * zones without a profile whose usage cannot be read get a separate per-zone picker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using INeu = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Overlay sheet whose state lives in private fields and is reset each time the sheet goes from
/// closed to open.
/// </summary>
public class ProfileSammelnBlatt : ComponentBase
{
    /// <summary>
    /// Copies of the zones taken just before the current apply run, keyed by zone id; they become
    /// undoable only once the run ends with at least one accepted collective step.
    /// </summary>
    private Dictionary<int, ZoneDaten>? _sicherung;
    /// <summary>
    /// Snapshot that Zuruecknehmen restores; non-null exactly when the undo button is offered.
    /// </summary>
    private Dictionary<int, ZoneDaten>? _ruecknahme;
    /// <summary>
    /// Editor whose follow-up question is waiting for an answer; while set, the Rueckfrage dialog
    /// is rendered and the queue is paused.
    /// </summary>
    private KonditionierungBearbeitung? _offen;
    private string? _meldung;
    /// <summary>
    /// Counts collective steps answered with yes in the current run; Naechste only publishes the
    /// undo snapshot when this is above zero.
    /// </summary>
    private int _uebernommen;
    /// <summary>
    /// Last selection reported by the table; Gewaehlt and the OK button are based on it.
    /// </summary>
    private SammelzuordnungErgebnis? _auswahl;
    /// <summary>
    /// Value of Offen at the previous parameter set, used to detect the closed-to-open transition.
    /// </summary>
    private bool _warOffen;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Ueberlagerung>(0);
        __builder.AddComponentParameter(1, "Offen", Offen);
        __builder.AddComponentParameter(2, "Titel", INeu.SAMA_TITEL);
        __builder.AddComponentParameter(3, "Zusatzklasse", "epos-gebg-blatt epos-gebg-blatt--navy epos-gebg-blatt--samm epos-gebg-blatt--sama");
        __builder.AddComponentParameter(4, "Geschlossen", EventCallback.Factory.Create(this, BeiZurueck));
        __builder.AddAttribute(5, "Kopfzusatz", (RenderFragment)(__builder2 =>
        {
            __builder2.AddMarkupContent(6, "<svg class=\"epos-gebg-blattsymbol\" viewBox=\"0 0 24 24\" aria-hidden=\"true\" focusable=\"false\"><path d=\"M4 5h16v14H4z\"></path><path d=\"M4 10h16M9 5v14\"></path></svg>");
        }));
        __builder.AddAttribute(7, "Kopfnachsatz", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(8, "span");
            __builder2.AddAttribute(9, "class", "epos-gebg-blatt-unterzeile");
            __builder2.AddAttribute(10, "data-teil", "blatt-unterzeile");
            __builder2.AddAttribute(11, "title", INeu.SAMA_BLATT_UNTER);
            __builder2.AddContent(12, INeu.SAMA_BLATT_UNTER);
            __builder2.CloseElement();
        }));
        __builder.AddAttribute(13, "KindInhalt", (RenderFragment)(__builder2 =>
        {
            // When the sheet is closed, the body renders nothing, so no groups, catalog or
            // counters are computed.
            if (!Offen)
                return;
            __builder2.OpenElement(14, "div");
            __builder2.AddAttribute(15, "class", "epos-gbb-sammelblatt");
            __builder2.AddAttribute(16, "data-blatt", "a-sammeln");
            __builder2.AddAttribute(17, "data-test", "blatt-a");
            __builder2.AddAttribute(18, "aria-label", INeu.SAMA_TITEL);
            __builder2.OpenElement(19, "p");
            __builder2.AddAttribute(20, "class", "epos-herleitung");
            __builder2.OpenElement(21, "span");
            __builder2.AddAttribute(22, "class", "epos-herleitung-text");
            __builder2.AddContent(23, INeu.SAMA_ERKL);
            __builder2.CloseElement();
            __builder2.CloseElement();
            // Without a catalog, nothing can be applied; the hint explains why the actions stay
            // blocked.
            if (!MitKatalog)
            {
                __builder2.OpenElement(24, "p");
                __builder2.AddAttribute(25, "class", "epos-leisezeile");
                __builder2.AddAttribute(26, "data-test", "blatt-a-ohne-katalog");
                __builder2.AddContent(27, INeu.SAMA_OHNE_KATALOG);
                __builder2.CloseElement();
            }
            __builder2.OpenComponent<Sammelzuordnung>(28);
            __builder2.AddComponentParameter(29, "Gruppen", Gruppen);
            __builder2.AddComponentParameter(30, "Texte", _texte);
            __builder2.AddComponentParameter(31, "Gesperrt", EventCallback.Factory.Create<string>(this, Gesperrt));
            __builder2.AddComponentParameter(32, "AuswahlGeaendert", EventCallback.Factory.Create<SammelzuordnungErgebnis>(this, AuswahlGemeldet));
            __builder2.AddComponentParameter(33, "Titel", INeu.SAMA_TITEL);
            __builder2.AddComponentParameter(34, "Zaehler", Zaehler);
            __builder2.AddComponentParameter(35, "ZaehlerTestkennung", "blatt-a-zaehler");
            __builder2.AddComponentParameter(36, "Vorschaubildner", new Func<SammelzuordnungErgebnis, string>(Vorschau));
            __builder2.AddComponentParameter(37, "Ruecknahme", EventCallback.Factory.Create(this, Zuruecknehmen));
            // Undo is offered only after a finished run has published a snapshot.
            __builder2.AddComponentParameter(38, "KannZuruecknehmen", _ruecknahme != null);
            __builder2.AddComponentParameter(39, "RuecknahmeTestkennung", "blatt-a-ruecknahme");
            __builder2.AddComponentParameter(40, "Gruppendetail", Detail);
            __builder2.CloseComponent();
            // The one-question-per-group hint only makes sense when there are groups and profiles
            // to choose from.
            if (MitKatalog && Gruppen.Count > 0)
            {
                __builder2.OpenElement(41, "p");
                __builder2.AddAttribute(42, "class", "epos-leisezeile");
                __builder2.AddAttribute(43, "data-test", "blatt-a-rueckfrage-hinweis");
                __builder2.AddContent(44, INeu.SAMA_RUECKFRAGE_EINMAL);
                __builder2.CloseElement();
            }
            // Zones that cannot be grouped are listed here, each with its own catalog picker.
            var offene = OffeneZonen();
            if (offene.Count > 0)
            {
                __builder2.OpenElement(45, "details");
                __builder2.AddAttribute(46, "class", "epos-sama-offen");
                __builder2.AddAttribute(47, "data-test", "blatt-a-offen");
                __builder2.OpenElement(48, "summary");
                __builder2.OpenElement(49, "span");
                __builder2.AddAttribute(50, "class", "epos-sama-offen-titel");
                __builder2.AddContent(51, INeu.SAMA_OFFEN_TITEL);
                __builder2.CloseElement();
                __builder2.AddContent(52, " ");
                __builder2.OpenElement(53, "span");
                __builder2.AddAttribute(54, "class", "epos-samz-zaehler");
                __builder2.AddContent(55, offene.Count);
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(56, "\r\n                        ");
                __builder2.OpenElement(57, "ul");
                __builder2.AddAttribute(58, "class", "epos-sama-offen-liste");
                foreach (var (zone, grund) in offene)
                {
                    int zid = zone.Id;
                    __builder2.OpenElement(59, "li");
                    __builder2.AddAttribute(60, "class", "epos-sama-offen-zeile");
                    __builder2.AddAttribute(61, "data-test", "blatt-a-offen-zeile");
                    // Keying each row by zone id keeps each select bound to its zone when the list
                    // changes between renders.
                    __builder2.SetKey(zid);
                    __builder2.OpenElement(62, "span");
                    __builder2.AddAttribute(63, "class", "epos-sama-offen-name");
                    __builder2.AddContent(64, zone.Bezeichner);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(65, "\r\n                                    ");
                    __builder2.OpenElement(66, "span");
                    __builder2.AddAttribute(67, "class", "epos-leisezeile");
                    // Area is shown only when the zone has one, for example 42.5 becomes the
                    // formatted number plus " m² · " in front of the reason.
                    __builder2.AddContent(68, zone.Nutzflaeche is double f ? Zonenebenenzustand.Zahl(f, 1) + " m² · " : "");
                    __builder2.AddContent(69, grund);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(70, "\r\n                                    ");
                    __builder2.OpenElement(71, "select");
                    __builder2.AddAttribute(72, "class", "epos-sama-offen-wahl");
                    __builder2.AddAttribute(73, "aria-label", string.Format(CultureInfo.CurrentCulture, INeu.SAMA_OFFEN_WAHL, zone.Bezeichner));
                    // Without a catalog, the select is only marked as disabled and stays usable;
                    // OffenGewaehlt repeats the check and reports the block instead.
                    __builder2.AddAttribute(74, "aria-disabled", MitKatalog ? null : "true");
                    __builder2.AddAttribute(75, "data-test", "blatt-a-offen-wahl");
                    // zid is copied per iteration so each handler applies to its own zone.
                    __builder2.AddAttribute(76, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OffenGewaehlt(zid, e)));
                    __builder2.OpenElement(77, "option");
                    __builder2.AddAttribute(78, "value");
                    __builder2.AddContent(79, INeu.SAMA_OFFEN_WAEHLEN);
                    __builder2.CloseElement();
                    foreach (var k in Katalog)
                    {
                        __builder2.OpenElement(80, "option");
                        __builder2.AddAttribute(81, "value", k.Id.ToString(CultureInfo.InvariantCulture));
                        __builder2.SetKey(k.Id);
                        __builder2.AddContent(82, k.Anzeige);
                        __builder2.CloseElement();
                    }
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                __builder2.CloseElement();
                // Same checks as AlleUebernehmen: without a catalog it shows the no-catalog text,
                // and with no sure or possible suggestion it shows the none text. The button stays
                // clickable and shows the reason as its tooltip.
                string? sperre = !MitKatalog ? INeu.SAMA_OHNE_KATALOG
                    : AlleVorschlaege().Eintraege == 0 ? INeu.SAMA_OFFEN_ALLE_KEINE : null;
                __builder2.OpenElement(83, "div");
                __builder2.AddAttribute(84, "class", "epos-sama-offen-fuss");
                __builder2.OpenElement(85, "button");
                __builder2.AddAttribute(86, "type", "button");
                __builder2.AddAttribute(87, "class", "epos-knopf");
                __builder2.AddAttribute(88, "data-test", "blatt-a-alle");
                __builder2.AddAttribute(89, "aria-disabled", sperre == null ? null : "true");
                __builder2.AddAttribute(90, "title", sperre);
                __builder2.AddAttribute(91, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AlleUebernehmen));
                __builder2.AddContent(92, INeu.SAMA_OFFEN_ALLE);
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            // Status line for the last outcome, such as a block reason, a finished count or an
            // undo result.
            if (_meldung != null)
            {
                __builder2.OpenElement(93, "p");
                __builder2.AddAttribute(94, "class", "epos-leisezeile");
                __builder2.AddAttribute(95, "role", "status");
                __builder2.AddAttribute(96, "data-test", "blatt-a-meldung");
                __builder2.AddContent(97, _meldung);
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            __builder2.OpenComponent<SpeichernLeiste>(98);
            __builder2.AddComponentParameter(99, "OkText", UebernehmenText);
            __builder2.AddComponentParameter(100, "OkTestkennung", "blatt-a-uebernehmen");
            __builder2.AddComponentParameter(101, "OkVorAbbrechen", true);
            __builder2.AddComponentParameter(102, "OkSperrgrund", Sperrgrund);
            __builder2.AddComponentParameter(103, "AbbrechenText", INeu.SAMB_ZURUECK);
            __builder2.AddComponentParameter(104, "AbbrechenKurztext", INeu.SAMB_ZURUECK_TITEL);
            __builder2.AddComponentParameter(105, "Hinweis", INeu.SAMA_BLATT_HINWEIS);
            __builder2.AddComponentParameter(106, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiSchluss));
            __builder2.CloseComponent();
            // The question dialog appears only while a queued step is paused on an editor's open
            // question.
            if (_offen?.OffeneFrage is { } frage)
            {
                __builder2.OpenComponent<Rueckfrage>(107);
                __builder2.AddComponentParameter(108, "Offen", true);
                __builder2.AddComponentParameter(109, "TitelText", frage.Titel);
                __builder2.AddComponentParameter(110, "Frage", frage.Text);
                __builder2.AddComponentParameter(111, "VorgabeNein", frage.VorgabeNein);
                __builder2.AddComponentParameter(112, "JaText", Texte.Ja);
                __builder2.AddComponentParameter(113, "NeinText", Texte.Nein);
                __builder2.AddComponentParameter(114, "Beantwortet", EventCallback.Factory.Create<bool?>(this, Beantwortet));
                __builder2.CloseComponent();
            }
        }));
        __builder.CloseComponent();
    }

    [Parameter] public GebaeudeArbeitsstand Stand { get; set; } = default!;
    [Parameter] public KonditionierungWeg? Konditionierung { get; set; }
    /// <summary>
    /// Supplies room names per zone id; Nutzung reads them together with the zone name to infer its
    /// usage.
    /// </summary>
    [Parameter] public Func<int, IEnumerable<string>>? Raumnamen { get; set; }
    /// <summary>
    /// Ob eine beheizte Zone mit plausiblem Profil noch ohne Konditionierung
    /// ist — nur dann bildet sie eine Gruppe.
    /// </summary>
    [Parameter] public Func<ZoneDaten, bool>? OhneKonditionierung { get; set; }
    [Parameter] public KonditionierungTexte KonditionierungTexte { get; set; } = new();
    [Parameter] public RaumnutzungTexte ProfilTexte { get; set; } = new();
    [Parameter] public ZonenebeneTexte Texte { get; set; } = new();
    [Parameter] public EventCallback Geaendert { get; set; }
    [Parameter] public EventCallback Zurueck { get; set; }
    [Parameter] public bool Offen { get; set; }
    /// <summary>
    /// Receives the reason text whenever an action is refused; each refusal also stores that text
    /// in _meldung.
    /// </summary>
    [Parameter] public EventCallback<string> Gesperrt { get; set; }

    /// <summary>
    /// Labels for the shared table; the texts that are not set here keep the table component's
    /// defaults, including SperreNichtsGewaehlt and ZurueckGesperrt.
    /// </summary>
    private readonly SammelzuordnungTexte _texte = new()
    {
        KnopfUebernehmen = INeu.SAMA_KN_UEBERNEHMEN,
        KopfGruppe = INeu.SAMA_KOPF_GRUPPE,
        KopfAnzahl = INeu.SAMA_KOPF_ZONEN,
        EinheitEins = INeu.SAMA_EINHEIT_EINS,
        EinheitMehr = INeu.SAMA_EINHEIT_MEHR,
        GruppeEins = INeu.SAMA_ZIEL_EINS,
        GruppeMehr = INeu.SAMA_ZIEL_MEHR
    };

    /// <summary>
    /// Per-zone editor cache, keyed by zone id; cleared after an undo because its editors were
    /// built around the zone objects that the undo replaces.
    /// </summary>
    private readonly Dictionary<int, KonditionierungBearbeitung> _bearbeitungen = new();
    /// <summary>
    /// Choices still to be processed in the current run, one per group or open zone.
    /// </summary>
    private readonly Queue<Sammelwahl> _warteschlange = new();

    /// <summary>
    /// Creates the editor lazily. Its lambdas read Konditionierung and KonditionierungTexte at call
    /// time, so later parameter changes still reach cached editors.
    /// </summary>
    KonditionierungBearbeitung Bearbeitung(ZoneDaten z)
    {
        if (!_bearbeitungen.TryGetValue(z.Id, out var v))
            _bearbeitungen[z.Id] = v = new KonditionierungBearbeitung(Stand, z,
                () => Konditionierung, () => KonditionierungTexte);
        return v;
    }

    /// <summary>Der wählbare Katalog — über die erste Zone des Gebäudes.</summary>
    IReadOnlyList<KonditionierungProfilwahl> Katalog
    {
        get
        {
            // No zones or no conditioning path means an empty catalog, which blocks every apply
            // action.
            if (Stand is not { Zonen.Count: > 0 } || Konditionierung is null)
                return Array.Empty<KonditionierungProfilwahl>();
            return Bearbeitung(Stand.Zonen[0]).Profile();
        }
    }

    /// <summary>
    /// Katalog is recomputed on each access, so this follows the current zones and parameters.
    /// </summary>
    bool MitKatalog => Katalog.Count > 0;

    /// <summary>
    /// Tri-state: null when the building type gives no answer, which is then passed on to the
    /// plausibility checks.
    /// </summary>
    bool? Wohngebaeude => Profilplausibilitaet.Wohngebaeude(Stand?.Stand.Gebaeudeart);

    /// <summary>Der wählbare Katalogeintrag — nach Name oder Anzeige, ohne
    /// Groß- und Kleinschreibung.</summary>
    KonditionierungProfilwahl? Eintrag(string name)
    {
        // Blank names match nothing. Otherwise the trimmed name is compared with both Name and
        // Anzeige, so " büro " finds an entry named "Büro".
        if (string.IsNullOrWhiteSpace(name))
            return null;
        return Katalog.FirstOrDefault(p => string.Equals(p.Name, name.Trim(),
            StringComparison.CurrentCultureIgnoreCase)
            || string.Equals(p.Anzeige, name.Trim(), StringComparison.CurrentCultureIgnoreCase));
    }

    /// <summary>
    /// A missing catalog number is passed as an empty string; occupancy is reduced to whether there
    /// is at least one resident.
    /// </summary>
    Profilbefund Befund(ZoneDaten z, string profil, string? nummer) =>
        Profilplausibilitaet.Pruefen(z.Bezeichner, profil, nummer ?? "",
            Wohngebaeude, z.Bewohner > 0, z.IstBeheizt);

    /// <summary>
    /// Die beheizten Zonen in Gruppen: ohne Profil nach der Nutzung aus
    /// dem Namen, mit unplausiblem Profil je Profil und Namensstamm, mit
    /// plausiblem Profil nur, solange die Konditionierung fehlt.
    /// </summary>
    public IReadOnlyList<(string Schluessel, string Stamm, string? Profil, IReadOnlyList<ZoneDaten> Zonen)> Zonengruppen()
    {
        // A list rather than a dictionary keeps groups in the order their first zone appears.
        var gruppen = new List<(string Schluessel, string Stamm, string? Profil, List<ZoneDaten> Zonen)>();
        foreach (var z in Stand?.Zonen ?? new List<ZoneDaten>())
        {
            // Unheated zones are never grouped and never counted as open.
            if (!z.IstBeheizt)
                continue;
            string stamm = Namensschema.Stamm(z.Bezeichner, "_-./ ");
            // Profiles that count as empty become null, so they take the usage branch below.
            string? profil = Profilplausibilitaet.OhneProfil(z.Nutzungsprofil) ? null : z.Nutzungsprofil.Trim();
            string schluessel;
            if (profil == null)
            {
                var nutzung = Nutzung(z);
                // Zones without a profile and with unreadable usage are skipped here; OffeneZonen
                // lists exactly these.
                if (nutzung.Stufe == Nutzungsstufe.Nichts)
                    continue;
                // Keys are prefixed by kind so the three kinds can never merge: "p|" is
                // usage-based, "u|" is an implausible profile plus name stem, and "n|" is a
                // plausible profile.
                schluessel = "p|" + nutzung.Schluessel;
            }
            else if (Befund(z, profil, Eintrag(profil)?.Nummer).Unplausibel)
                schluessel = "u|" + profil.ToLowerInvariant() + "|" + stamm.ToLowerInvariant();
            else
            {
                // A plausible profile forms a group only if the callback says the zone still lacks
                // conditioning; without a callback the zone is skipped.
                if (!(OhneKonditionierung?.Invoke(z) ?? false))
                    continue;
                schluessel = "n|" + profil.ToLowerInvariant();
            }
            // Zones with the same key join the first group, which keeps the first zone's stem and
            // profile. For example, two zones with plausible profile "Büro" and no conditioning
            // both land in "n|büro".
            int treffer = gruppen.FindIndex(g => g.Schluessel == schluessel);
            if (treffer < 0)
                gruppen.Add((schluessel, stamm, profil, new List<ZoneDaten> { z }));
            else gruppen[treffer].Zonen.Add(z);
        }
        // Exposes each zone list as read-only; every group holds at least one zone because it is
        // created with one.
        return gruppen.Select(g => (g.Schluessel, g.Stamm, g.Profil, (IReadOnlyList<ZoneDaten>)g.Zonen)).ToList();
    }

    /// <summary>Je Zonengruppe eine Zeile mit Vorschlag, Sicherheit und Begründung.</summary>
    public IReadOnlyList<Sammelgruppe> Gruppen =>
        Zonengruppen().Select(Zeile).ToList();

    Sammelgruppe Zeile((string Schluessel, string Stamm, string? Profil, IReadOnlyList<ZoneDaten> Zonen) g)
    {
        var kultur = CultureInfo.CurrentCulture;
        // The plausibility API works on a reduced id/number/name form of the catalog.
        var katalog = Katalog.Select(p => new Profileintrag(p.Id, p.Nummer, p.Name)).ToList();
        // The first zone stands for the group for naming, usage and the name-based suggestion.
        ZoneDaten erste = g.Zonen[0];
        KonditionierungProfilwahl? ziel = null;
        string grund = "";
        var sicherheit = Sammelsicherheit.Keine;
        string anzeige = string.Format(kultur, INeu.SAMR_GRUPPE_PRAEFIX, g.Stamm);
        // Usage-based group: the suggestion comes from the usage hit name, and its plausibility is
        // checked against every zone in the group.
        if (g.Profil == null)
        {
            var nutzung = Nutzung(erste);
            anzeige = string.Format(kultur, nutzung.Stufe == Nutzungsstufe.Gebaeudeart
                ? INeu.SAMA_GRUPPE_GEBAEUDEART : INeu.SAMA_GRUPPE_NUTZUNG, nutzung.Name);
            var vorschlag = Profilplausibilitaet.Vorschlag(nutzung.Treffername, katalog, Wohngebaeude);
            if (vorschlag.Profil != null)
            {
                ziel = Katalog.FirstOrDefault(p => p.Id == vorschlag.Profil.Id);
                var befund = g.Zonen.Select(z => Befund(z, vorschlag.Profil.Name, vorschlag.Profil.Nummer))
                    .FirstOrDefault(b => b.Unplausibel) ?? Profilbefund.Plausibel;
                // If any zone finds the suggestion implausible, the row is Unplausibel with that
                // zone's reason. Otherwise a unique suggestion is Sicher and an ambiguous one is
                // Moeglich.
                sicherheit = befund.Unplausibel ? Sammelsicherheit.Unplausibel
                    : vorschlag.Eindeutig ? Sammelsicherheit.Sicher : Sammelsicherheit.Moeglich;
                grund = befund.Unplausibel ? befund.Grund
                    : nutzung.Stufe == Nutzungsstufe.Gebaeudeart ? string.Format(kultur, INeu.SAMA_GRUND_GEBAEUDEART, nutzung.Name)
                    : string.Format(kultur, INeu.SAMA_GRUND_NAME, vorschlag.Stichwort);
            }
        }
        else if (g.Schluessel.StartsWith("u|", StringComparison.Ordinal))
        {
            var befund = Befund(erste, g.Profil, Eintrag(g.Profil)?.Nummer);
            var vorschlag = Profilplausibilitaet.Vorschlag(erste.Bezeichner, katalog, Wohngebaeude);
            // An implausible profile gets a replacement only when the first zone's name yields a
            // suggestion that is plausible for it and differs from the current catalog entry.
            // Otherwise the current entry stays the target, marked Unplausibel.
            if (vorschlag.Profil != null
                && !Befund(erste, vorschlag.Profil.Name, vorschlag.Profil.Nummer).Unplausibel
                && Eintrag(g.Profil)?.Id != vorschlag.Profil.Id)
            {
                ziel = Katalog.FirstOrDefault(p => p.Id == vorschlag.Profil.Id);
                sicherheit = Sammelsicherheit.Moeglich;
                grund = string.Format(kultur, INeu.SAMA_GRUND_STATT, g.Profil, befund.Grund);
            }
            else
            {
                ziel = Eintrag(g.Profil);
                sicherheit = Sammelsicherheit.Unplausibel;
                grund = befund.Grund;
            }
        }
        else
        {
            // Plausible profile without conditioning: the suggestion is to keep the same profile;
            // if it is not in the catalog, the row has no target.
            anzeige = string.Format(kultur, INeu.SAMA_GRUPPE_NUTZUNG, g.Profil);
            ziel = Eintrag(g.Profil);
            if (ziel != null)
            {
                sicherheit = Sammelsicherheit.Moeglich;
                grund = INeu.SAMA_GRUND_BESTEHT;
            }
        }
        // A missing target downgrades the row to Keine, except for Unplausibel, which is kept so
        // the problem stays visible without a target.
        if (ziel == null && sicherheit != Sammelsicherheit.Unplausibel)
            sicherheit = Sammelsicherheit.Keine;
        // Zones without an area add 0; a total of 0 shows no area at all.
        double flaeche = g.Zonen.Sum(z => z.Nutzflaeche ?? 0);
        // The effect text uses the singular form for a single zone and the count plus target
        // otherwise, for example 3 zones giving the plural form with 3.
        string wirkung = ziel == null ? ""
            : g.Zonen.Count == 1 ? string.Format(kultur, INeu.SAMA_WIRKUNG_EINS, ziel.Anzeige)
            : string.Format(kultur, INeu.SAMA_WIRKUNG, g.Zonen.Count, ziel.Anzeige);
        return new Sammelgruppe(g.Schluessel, anzeige, g.Zonen.Count,
            flaeche > 0 ? Zonenebenenzustand.Zahl(flaeche, 1) + " m²" : "",
            ziel?.Anzeige ?? "", grund, sicherheit,
            ziel?.Id.ToString(CultureInfo.InvariantCulture) ?? "",
            wirkung,
            g.Zonen.Select(z => z.Id.ToString(CultureInfo.InvariantCulture)).ToList(),
            null, Sammelannahme.Keine);
    }

    string Zaehler
    {
        get
        {
            var alle = Stand?.Zonen ?? new List<ZoneDaten>();
            // Totals count every zone, heated or not, while the without-profile and implausible
            // counts only include heated zones.
            int ohne = alle.Count(z => z.IstBeheizt && Profilplausibilitaet.OhneProfil(z.Nutzungsprofil));
            int unplausibel = alle.Count(z => z.IstBeheizt && !Profilplausibilitaet.OhneProfil(z.Nutzungsprofil)
                && Befund(z, z.Nutzungsprofil.Trim(), Eintrag(z.Nutzungsprofil)?.Nummer).Unplausibel);
            return string.Format(CultureInfo.CurrentCulture, INeu.SAMA_ZAEHLER, alle.Count, ohne, unplausibel);
        }
    }

    /// <summary>
    /// Missing room names or building type are passed as empty values rather than null.
    /// </summary>
    Nutzungsgruppe Nutzung(ZoneDaten z) =>
        Profilplausibilitaet.Nutzung(z.Bezeichner, Raumnamen?.Invoke(z.Id) ?? Array.Empty<string>(), Stand?.Stand.Gebaeudeart ?? "");

    /// <summary>Beheizte Zonen ohne Profil, deren Nutzung nichts hergibt — die zu tun bleiben.</summary>
    public IReadOnlyList<(ZoneDaten Zone, string Grund)> OffeneZonen()
    {
        var liste = new List<(ZoneDaten, string)>();
        foreach (var z in Stand?.Zonen ?? new List<ZoneDaten>())
        {
            // Same condition under which Zonengruppen skips a zone, so every heated zone without a
            // profile is either grouped or listed here.
            if (z.IstBeheizt && Profilplausibilitaet.OhneProfil(z.Nutzungsprofil)
                && Nutzung(z).Stufe == Nutzungsstufe.Nichts)
                liste.Add((z, INeu.SAMA_OFFEN_KEIN));
        }
        return liste;
    }

    /// <summary>Warum der Schritt gesperrt ist — null, sobald etwas gewählt
    /// ist und der Katalog Profile hat.</summary>
    string? Sperrgrund
    {
        get
        {
            // With a catalog, the block lifts once the selection covers at least one zone; without
            // a catalog, it never lifts.
            if (MitKatalog)
                return Gewaehlt == 0 ? _texte.SperreNichtsGewaehlt : null;
            return INeu.SAMA_OHNE_KATALOG;
        }
    }

    /// <summary>Alle Gruppen mit Ziel und sicherem oder möglichem Vorschlag.</summary>
    SammelzuordnungErgebnis AlleVorschlaege() =>
        new(Sammelmodus.Auswahl,
            Gruppen.Where(g => g.Ziel.Length > 0 && (g.Sicherheit is Sammelsicherheit.Sicher or Sammelsicherheit.Moeglich))
                .Select(g => new Sammelwahl(g.Schluessel, g.Ziel, g.Eintraege)).ToList());

    /// <summary>
    /// Rechecks the blocks the button shows, because an aria-disabled button can still be clicked.
    /// </summary>
    async Task AlleUebernehmen()
    {
        var ergebnis = AlleVorschlaege();
        // Only rows with a target and a sure or possible suggestion are included; Keine and
        // Unplausibel rows are never applied in bulk.
        string? sperre = MitKatalog
            ? ergebnis.Eintraege == 0 ? INeu.SAMA_OFFEN_ALLE_KEINE : null
            : INeu.SAMA_OHNE_KATALOG;
        if (sperre != null)
        {
            _meldung = sperre;
            if (Gesperrt.HasDelegate)
                await Gesperrt.InvokeAsync(sperre);
            return;
        }
        await Uebernehmen(ergebnis);
    }

    /// <summary>Eine offene Zone mit dem gewählten Profil übernehmen.</summary>
    async Task OffenGewaehlt(int zone, ChangeEventArgs e)
    {
        // An empty value is the placeholder option, which is ignored.
        string wahl = e.Value?.ToString() ?? "";
        if (wahl.Length == 0)
            return;
        if (!MitKatalog)
        {
            _meldung = INeu.SAMA_OHNE_KATALOG;
            if (Gesperrt.HasDelegate)
                await Gesperrt.InvokeAsync(INeu.SAMA_OHNE_KATALOG);
            return;
        }
        // Wraps the single zone as its own choice keyed "o|" plus the zone id. For example, zone
        // 42 with option "7" becomes ("o|42", "7", ["42"]).
        await Uebernehmen(new SammelzuordnungErgebnis(Sammelmodus.Auswahl,
            new[] { new Sammelwahl($"o|{zone.ToString(CultureInfo.InvariantCulture)}",
                wahl, new[] { zone.ToString(CultureInfo.InvariantCulture) }) }));
    }

    /// <summary>
    /// Builds the preview sentence. It uses the selected zone count and distinct target count, the
    /// heated zones without a profile, and how many of those would remain.
    /// </summary>
    string Vorschau(SammelzuordnungErgebnis a)
    {
        int raeume = (Stand?.Zonen ?? new List<ZoneDaten>())
            .Count(z => z.IstBeheizt && Profilplausibilitaet.OhneProfil(z.Nutzungsprofil));
        // Only selected zones that currently lack a profile reduce the remaining count; rows that
        // replace an implausible profile do not.
        int fertig = a.Zuordnungen.SelectMany(w => w.Eintraege)
            .Count(e => int.TryParse(e, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out int i)
                && Stand?.ZoneMitId(i) is { } zone && Profilplausibilitaet.OhneProfil(zone.Nutzungsprofil));
        int ziel = a.Zuordnungen.Select(w => w.Ziel).Distinct(StringComparer.Ordinal).Count();
        // Example: 10 heated zones without a profile, and a selection covering 4 of them plus 2
        // implausible ones. The remaining count is then 6, and it never drops below 0.
        return string.Format(CultureInfo.CurrentCulture, INeu.SAMA_VORSCHAU, new object[]
        {
            Mehrzahl.Text(a.Eintraege, INeu.SAMA_EINHEIT_EINS, INeu.SAMA_EINHEIT_MEHR),
            Mehrzahl.Text(ziel, INeu.SAMA_ZIEL_EINS, INeu.SAMA_ZIEL_MEHR),
            raeume,
            Math.Max(0, raeume - fertig)
        });
    }

    /// <summary>Der Aufklapptext der Gruppe: ihre Zonen mit Nutzfläche.</summary>
    RenderFragment<Sammelgruppe> Detail => g => __builder2 =>
    {
        __builder2.OpenElement(115, "ul");
        __builder2.AddAttribute(116, "class", "epos-samz-einzelliste");
        __builder2.AddAttribute(117, "data-test", "blatt-a-einzel");
        foreach (string e in g.Eintraege)
        {
            // Entries that are not ids, or whose zone no longer exists, are shown as the raw entry
            // text.
            ZoneDaten? z = int.TryParse(e, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out int zid)
                ? Stand?.ZoneMitId(zid) : null;
            __builder2.OpenElement(118, "li");
            __builder2.SetKey(e);
            __builder2.AddContent(119, z?.Bezeichner ?? e);
            __builder2.AddContent(120, z?.Nutzflaeche is double f ? $" · {Zonenebenenzustand.Zahl(f, 1)} m²" : "");
            __builder2.CloseElement();
        }
        __builder2.CloseElement();
    };

    private async Task Zuruecknehmen()
    {
        // The local copy lets the field be cleared before restoring, so a second click cannot
        // restore twice.
        var sicherungDict = _ruecknahme;
        if (sicherungDict is null || Stand is null)
        {
            string? meldung = _texte.ZurueckGesperrt;
            _meldung = meldung;
            if (Gesperrt.HasDelegate)
                await Gesperrt.InvokeAsync(meldung);
            return;
        }
        // Undo is single-use; a new apply run is needed before it is offered again.
        _ruecknahme = null;
        int zurueck = 0;
        foreach (var (id, alt) in sicherungDict)
        {
            // Zones removed since the snapshot are skipped and not counted in the result message.
            int treffer = Stand.Zonen.FindIndex(z => z.Id == id);
            if (treffer >= 0)
            {
                // A copy is restored so the snapshot itself is never handed to the building state.
                Stand.Zonen[treffer] = alt.Kopie();
                zurueck++;
            }
        }
        _bearbeitungen.Clear();
        _meldung = string.Format(CultureInfo.CurrentCulture, INeu.SAMA_ZURUECKGENOMMEN,
            Mehrzahl.Text(zurueck, INeu.SAMA_EINHEIT_EINS, INeu.SAMA_EINHEIT_MEHR));
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Starts a new run: snapshot the affected zones, queue each choice in order, and begin
    /// processing.
    /// </summary>
    private async Task Uebernehmen(SammelzuordnungErgebnis ergebnis)
    {
        // Sicherung vor der Übernahme, für die Rücknahme.
        _sicherung = new Dictionary<int, ZoneDaten>();
        // Entries that are not ids or match no zone are not snapshotted; a zone listed twice is
        // simply copied again.
        foreach (string z in ergebnis.Zuordnungen.SelectMany(w => w.Eintraege))
            if (int.TryParse(z, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out int zid)
                && Stand?.ZoneMitId(zid) is { } alt)
                _sicherung[zid] = alt.Kopie();
        // Die Wahlliste wird abgearbeitet, eine Profilgruppe nach der anderen —
        // je Gruppe kann eine Rückfrage stehen.
        _warteschlange.Clear();
        foreach (var wahl in ergebnis.Zuordnungen)
            _warteschlange.Enqueue(wahl);
        // Resets the counter and message so the final report only reflects this run.
        _uebernommen = 0;
        _meldung = null;
        await Naechste();
    }

    /// <summary>
    /// Processes queued choices until one raises a question or the queue is empty; the loop also
    /// stops if Stand is missing.
    /// </summary>
    private async Task Naechste()
    {
        while (_warteschlange.Count > 0 && Stand != null)
        {
            var wahl = _warteschlange.Dequeue();
            // The target must be a numeric catalog id; rows with an empty or non-numeric target
            // are dropped.
            if (long.TryParse(wahl.Ziel, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out long nummer))
            {
                var zonen = wahl.Eintraege
                    .Select(e => int.TryParse(e, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out int z) ? Stand.ZoneMitId(z) : null)
                    .OfType<ZoneDaten>().ToList();
                if (zonen.Count > 0)
                {
                    // A fresh editor for the first zone drives the step; the other zones join
                    // through the collective order, each with its cached editor.
                    var bearbeitung = new KonditionierungBearbeitung(
                    Stand, zonen[0], () => Konditionierung, () => KonditionierungTexte);
                    // Messages from the editor go straight into the status line.
                    bearbeitung.Melden = (text, _) => _meldung = text;
                    bearbeitung.Sammel = new KonditionierungBearbeitung.Sammelauftrag(
                        zonen.Select(z => new KonditionierungBearbeitung.Sammelziel(
                            z.Bezeichner, Bearbeitung(z))).ToList(),
                        INeu.GBB_NUTZ_SAMMEL_FRAGE, INeu.GBB_NUTZ_SAMMEL_ZIEL, INeu.GBB_NUTZ_SAMMEL_UEBERNOMMEN, INeu.GBB_NUTZ_SAMMEL_HERKUNFT);
                    // Only when a profile can be chosen and a takeover is asked for can a question
                    // follow; choices without a question move straight on to the next.
                    if (bearbeitung.ProfilWaehlen(nummer)
                        && bearbeitung.ProfilUebernehmenFragen(ProfilTexte))
                    {
                        if (bearbeitung.OffeneFrage != null)
                        {
                            _offen = bearbeitung;
                            // The rest of the queue stays put; Beantwortet resumes from here.
                            return; // weiter erst nach der Antwort
                        }
                    }
                }
            }
        }
        // Only runs with at least one accepted collective step report success and notify the
        // parent.
        if (_uebernommen > 0)
        {
            // The pre-run snapshot now becomes the undo target and replaces any earlier one.
            _ruecknahme = _sicherung;
            _sicherung = null;
            _meldung = string.Format(CultureInfo.CurrentCulture, INeu.SAMA_FERTIG, _uebernommen);
            await Geaendert.InvokeAsync();
        }
    }

    /// <summary>Beantwortete die gerade anstehende Frage — weiter mit dem
    /// Rest der Wahlliste.</summary>
    private async Task Beantwortet(bool? antwort)
    {
        var bearbeitung = _offen;
        // Clearing before answering hides the dialog and makes a repeated callback do nothing.
        _offen = null;
        if (bearbeitung is null)
            return;
        bearbeitung.Beantworten(antwort);
        // A step counts as applied only when answered yes and it was the collective step; a no or
        // a dismissed dialog still continues the queue.
        if (antwort == true && bearbeitung.IstSammelschritt)
            _uebernommen++;
        await Naechste();
    }

    /// <summary>
    /// Only stores the selection; the OK label and block reason follow it on the next render.
    /// </summary>
    private void AuswahlGemeldet(SammelzuordnungErgebnis auswahl)
    {
        _auswahl = auswahl;
    }

    /// <summary>Anzahl der Zonen, die die gemeldete Auswahl übernehmen würde.</summary>
    public int Gewaehlt => _auswahl?.Zuordnungen.Sum(w => w.Eintraege.Count) ?? 0;

    /// <summary>
    /// The OK label carries the number of selected zones.
    /// </summary>
    private string UebernehmenText => string.Format(CultureInfo.CurrentCulture, _texte.KnopfUebernehmen, Gewaehlt);

    /// <summary>Eine neue Öffnung verwirft, was aus der letzten noch stand.</summary>
    protected override void OnParametersSet()
    {
        // Resets only on the closed-to-open edge, so parameter updates while open keep the run,
        // message and selection.
        if (Offen && !_warOffen)
        {
            _meldung = null;
            _offen = null;
            _warteschlange.Clear();
            _auswahl = null;
            _ruecknahme = null;
            _sicherung = null;
        }
        _warOffen = Offen;
    }

    /// <summary>
    /// Cancel goes back; OK applies the table's current selection.
    /// </summary>
    private async Task BeiSchluss(bool uebernehmen)
    {
        if (!uebernehmen)
        {
            await BeiZurueck();
            return;
        }
        // A non-null block reason also covers a missing selection, because Gewaehlt is 0 then,
        // which is why _auswahl is non-null below.
        string? sperre = Sperrgrund;
        if (sperre != null)
        {
            _meldung = sperre;
            if (Gesperrt.HasDelegate)
                await Gesperrt.InvokeAsync(sperre);
            return;
        }
        await Uebernehmen(_auswahl!);
    }

    /// <summary>
    /// Drops any paused question and pending choices so a late answer cannot continue the run after
    /// leaving.
    /// </summary>
    private Task BeiZurueck()
    {
        _offen = null;
        _warteschlange.Clear();
        return Zurueck.InvokeAsync();
    }
}
