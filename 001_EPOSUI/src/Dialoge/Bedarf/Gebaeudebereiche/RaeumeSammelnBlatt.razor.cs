/*
 * Renders an overlay sheet that groups rooms into name stems under a selectable naming rule,
 * matches each group against the zones of the work state, and lets the user create missing zones,
 * apply chosen room-to-zone assignments or undo the last bulk assignment. Gruppenliste is rebuilt
 * from Stand and Ebene on every access, and Zeile turns each group into a row for the embedded
 * Sammelzuordnung component, which reports the user's choice back through AuswahlGemeldet. The
 * stored selection drives the counter, the preview and the apply button. Applying and undoing go
 * through Ebene together with the Zuordnen callback, and afterwards Geaendert tells the parent to
 * refresh. The rule, message and selection are reset whenever the sheet goes from closed to open.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    /// <summary>
    /// Overlay sheet that collects rooms into name groups and assigns them to zones in bulk.
    /// </summary>
    public class RaeumeSammelnBlatt : ComponentBase
    {
        [Parameter] public bool Offen { get; set; }
        [Parameter] public GebaeudeArbeitsstand? Stand { get; set; }
        /// <summary>
        /// Defaults to null! but is still null-checked through E, so a missing value yields empty
        /// lists rather than an exception.
        /// </summary>
        [Parameter] public Zonenebenenzustand Ebene { get; set; } = null!;

        /// Eine Zuordnungsregel des Blatts: die Art des Namensschemas samt
        /// dem Trennzeichen und der Beschriftung des Auswahlfelds.
        private sealed record Regel(Namensregel Art, string Trennzeichen, Func<string> Text);

        /// <summary>
        /// The position in this array is the option value of the rule dropdown and the value of
        /// _regel, so index 0 (all separators) is the rule every new session starts with.
        /// </summary>
        private static readonly Regel[] REGELN =
        [
            new(Namensregel.Vorname, "_-./ ", () => Resource.SAMR_REGEL_ALLE),
            new(Namensregel.Vorname, "-", () => Resource.SAMR_REGEL_STRICH),
            new(Namensregel.Vorname, " ", () => Resource.SAMR_REGEL_LEER),
            new(Namensregel.Vorname, "_.", () => Resource.SAMR_REGEL_UNTER),
            new(Namensregel.Bezeichnung, "", () => Resource.SAMR_REGEL_BEZ),
        ];

        /// <summary>
        /// Labels handed to Sammelzuordnung; the apply button, the nothing-selected reason and the
        /// undo-refused text come from a fresh default SammelzuordnungTexte instead.
        /// </summary>
        private readonly SammelzuordnungTexte _texte = new()
        {
            KopfAnzahl = Resource.SAMR_KOPF_RAEUME,
            EinheitEins = Resource.SAMR_EINHEIT_EINS,
            EinheitMehr = Resource.SAMR_EINHEIT_MEHR,
            GruppeEins = Resource.SAMR_ZIEL_EINS,
            GruppeMehr = Resource.SAMR_ZIEL_MEHR,
        };

        /// <summary>
        /// Index into REGELN; RegelGewaehlt keeps it inside the array bounds.
        /// </summary>
        private int _regel;
        /// <summary>
        /// Status line under the list; set by every action and cleared on rule change and on
        /// reopening.
        /// </summary>
        private string? _meldung;
        /// <summary>
        /// Last selection reported by Sammelzuordnung; null until the user picks something.
        /// </summary>
        private SammelzuordnungErgebnis? _auswahl;
        /// <summary>
        /// Offen as of the previous parameter set, used to detect the closed-to-open transition.
        /// </summary>
        private bool _warOffen;

        /// <summary>
        /// When null the sheet only offers a back button, and both apply and undo are refused.
        /// </summary>
        [Parameter] public Func<string, int, Task>? Zuordnen { get; set; }
        /// <summary>
        /// A non-null reason overrides the computed one and blocks zone creation.
        /// </summary>
        [Parameter] public string? AnlegenSperre { get; set; }
        [Parameter] public EventCallback Geaendert { get; set; }
        [Parameter] public EventCallback Zurueck { get; set; }
        /// <summary>
        /// Receives the reason text each time an action is refused.
        /// </summary>
        [Parameter] public EventCallback<string> Gesperrt { get; set; }

        /// <summary>
        /// Ebene read as nullable, so every use below checks it before dereferencing.
        /// </summary>
        private Zonenebenenzustand? E => Ebene;

        /// <summary>
        /// Sequence numbers are fixed literals so the diffing stays stable across renders;
        /// conditional and looped parts reuse their numbers with keys where needed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Ueberlagerung>(0);
            builder.AddComponentParameter(1, "Offen", Offen);
            builder.AddComponentParameter(2, "Titel", Resource.SAMR_TITEL);
            builder.AddComponentParameter(3, "Zusatzklasse",
                "epos-gebg-blatt epos-gebg-blatt--navy epos-gebg-blatt--samm epos-gebg-blatt--samr");
            builder.AddComponentParameter(4, "Geschlossen", EventCallback.Factory.Create(this, new Func<Task>(BeiZurueck)));
            builder.AddAttribute(5, "Kopfzusatz", (RenderFragment)(kopf =>
            {
                kopf.AddMarkupContent(6, "<svg class=\"epos-gebg-blattsymbol\" viewBox=\"0 0 24 24\" aria-hidden=\"true\" focusable=\"false\"><path d=\"M4 5h16v14H4z\"></path><path d=\"M4 10h16M9 5v14\"></path></svg>");
            }));
            builder.AddAttribute(7, "Kopfnachsatz", (RenderFragment)(kopf =>
            {
                kopf.OpenElement(8, "span");
                kopf.AddAttribute(9, "class", "epos-gebg-blatt-unterzeile");
                kopf.AddAttribute(10, "data-teil", "blatt-unterzeile");
                kopf.AddAttribute(11, "title", Resource.SAMR_BLATT_UNTER);
                kopf.AddContent(12, Resource.SAMR_BLATT_UNTER);
                kopf.CloseElement();
            }));
            builder.AddAttribute(13, "KindInhalt", (RenderFragment)(inhalt =>
            {
                // While closed the body is left empty, so the grouping is not computed at all.
                if (!Offen)
                {
                    return;
                }

                inhalt.OpenElement(14, "div");
                inhalt.AddAttribute(15, "class", "epos-gbb-sammelblatt");
                inhalt.AddAttribute(16, "data-blatt", "r");
                inhalt.AddAttribute(17, "data-test", "blatt-r");
                inhalt.AddAttribute(18, "aria-label", Resource.SAMR_TITEL);
                inhalt.OpenElement(19, "p");
                inhalt.AddAttribute(20, "class", "epos-herleitung");
                inhalt.OpenElement(21, "span");
                inhalt.AddAttribute(22, "class", "epos-herleitung-text");
                inhalt.AddContent(23, Resource.SAMR_ERKL);
                inhalt.CloseElement();
                inhalt.CloseElement();

                // Groups with no matching zone are the ones the create button would add; the same
                // count labels the button.
                var neu = Gruppenliste.Count(g => g.Treffer == Namenstreffer.Keiner);
                // With no reason from the parent and no unmatched group, creation is blocked with
                // the none-left text.
                var sperre = AnlegenSperre ?? (neu == 0 ? Resource.SAMR_ANLEGEN_KEINE : null);

                inhalt.OpenComponent<Sammelzuordnung>(24);
                inhalt.AddComponentParameter(25, "Gruppen", Gruppen);
                inhalt.AddComponentParameter(26, "Texte", _texte);
                inhalt.AddComponentParameter(27, "Gesperrt", EventCallback.Factory.Create<string>(this, Gesperrt));
                inhalt.AddComponentParameter(28, "AuswahlGeaendert",
                    EventCallback.Factory.Create<SammelzuordnungErgebnis>(this, new Action<SammelzuordnungErgebnis>(AuswahlGemeldet)));
                inhalt.AddComponentParameter(29, "Titel", Resource.SAMR_TITEL);
                inhalt.AddComponentParameter(30, "Zaehler", Zaehler);
                inhalt.AddComponentParameter(31, "ZaehlerTestkennung", "blatt-r-zaehler");
                inhalt.AddComponentParameter(32, "Vorschaubildner", new Func<SammelzuordnungErgebnis, string>(Vorschau));
                inhalt.AddComponentParameter(33, "Ruecknahme", EventCallback.Factory.Create(this, new Func<Task>(Zuruecknehmen)));
                // Undo is offered only when a level is present and reports that it can undo.
                inhalt.AddComponentParameter(34, "KannZuruecknehmen", E?.KannSammelZuruecknehmen ?? false);
                inhalt.AddComponentParameter(35, "RuecknahmeTestkennung", "blatt-r-ruecknahme");
                inhalt.AddComponentParameter(36, "Gruppendetail", Detail);
                inhalt.AddAttribute(37, "KopfVorSegment", (RenderFragment)(kopf =>
                {
                    kopf.OpenElement(38, "label");
                    kopf.AddAttribute(39, "class", "epos-samz-kopfregel");
                    kopf.OpenElement(40, "span");
                    kopf.AddContent(41, Resource.SAMR_REGEL);
                    kopf.CloseElement();
                    kopf.AddMarkupContent(42, " ");
                    kopf.OpenElement(43, "select");
                    kopf.AddAttribute(44, "class", "epos-feld epos-samz-kopfwahl epos-gbb-zne-regelwahl");
                    kopf.AddAttribute(45, "data-test", "blatt-r-regel");
                    kopf.AddAttribute(46, "onchange",
                        EventCallback.Factory.Create<ChangeEventArgs>(this, new Action<ChangeEventArgs>(RegelGewaehlt)));
                    // Each option carries its array index as value; the one equal to _regel is
                    // marked selected.
                    for (var i = 0; i < REGELN.Length; i++)
                    {
                        var nr = i;
                        kopf.OpenElement(47, "option");
                        kopf.AddAttribute(48, "value", nr);
                        kopf.AddAttribute(49, "selected", nr == _regel);
                        kopf.SetKey(nr);
                        kopf.AddContent(50, REGELN[nr].Text());
                        kopf.CloseElement();
                    }
                    kopf.CloseElement();
                    kopf.CloseElement();
                }));
                inhalt.AddAttribute(51, "KopfZusatz", (RenderFragment)(kopf =>
                {
                    kopf.OpenElement(52, "button");
                    kopf.AddAttribute(53, "type", "button");
                    kopf.AddAttribute(54, "class", "epos-knopf");
                    kopf.AddAttribute(55, "data-test", "blatt-r-anlegen");
                    // aria-disabled instead of disabled keeps the button clickable, so a click
                    // still reaches ZonenAnlegen, which reports the same reason.
                    kopf.AddAttribute(56, "aria-disabled", sperre is null ? null : "true");
                    kopf.AddAttribute(57, "title", sperre);
                    kopf.AddAttribute(58, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(ZonenAnlegen)));
                    kopf.AddContent(59, string.Format(CultureInfo.CurrentCulture, Resource.SAMR_KN_ANLEGEN, neu));
                    kopf.CloseElement();
                }));
                inhalt.CloseComponent();

                if (_meldung is not null)
                {
                    inhalt.OpenElement(60, "p");
                    inhalt.AddAttribute(61, "class", "epos-leisezeile");
                    inhalt.AddAttribute(62, "role", "status");
                    inhalt.AddAttribute(63, "data-test", "blatt-r-meldung");
                    inhalt.AddContent(64, _meldung);
                    inhalt.CloseElement();
                }
                // Closes the content div; the button bar below sits outside it.
                inhalt.CloseElement();

                // Without an assignment callback only a back button is rendered and the method
                // ends here.
                if (Zuordnen is null)
                {
                    inhalt.OpenComponent<SpeichernLeiste>(65);
                    inhalt.AddComponentParameter(66, "OkText", Resource.SAMB_ZURUECK);
                    inhalt.AddComponentParameter(67, "MitAbbrechen", false);
                    inhalt.AddComponentParameter(68, "Hinweis", Resource.SAMR_BLATT_HINWEIS);
                    inhalt.AddComponentParameter(69, "OkTestkennung", "blatt-r-zurueck");
                    inhalt.AddComponentParameter(70, "Ergebnis",
                        EventCallback.Factory.Create<bool>(this, new Func<bool, Task>(_ => BeiZurueck())));
                    inhalt.CloseComponent();
                    return;
                }

                inhalt.OpenComponent<SpeichernLeiste>(71);
                inhalt.AddComponentParameter(72, "OkText", UebernehmenText);
                inhalt.AddComponentParameter(73, "OkTestkennung", "blatt-r-uebernehmen");
                inhalt.AddComponentParameter(74, "OkVorAbbrechen", true);
                // The OK button is blocked with the nothing-selected reason until at least one
                // room is chosen.
                inhalt.AddComponentParameter(75, "OkSperrgrund", Gewaehlt == 0 ? NichtsGewaehlt : null);
                inhalt.AddComponentParameter(76, "AbbrechenText", Resource.SAMB_ZURUECK);
                inhalt.AddComponentParameter(77, "AbbrechenKurztext", Resource.SAMB_ZURUECK_TITEL);
                inhalt.AddComponentParameter(78, "Hinweis", Resource.SAMR_BLATT_HINWEIS);
                inhalt.AddComponentParameter(79, "Ergebnis",
                    EventCallback.Factory.Create<bool>(this, new Func<bool, Task>(BeiSchluss)));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// Jede neue Sitzung fängt beim leeren Stand an.
        protected override void OnParametersSet()
        {
            // Resets only on the transition from closed to open; further parameter sets while open
            // keep the rule, message and selection.
            if (Offen && !_warOffen)
            {
                _meldung = null;
                _regel = 0;
                _auswahl = null;
            }
            _warOffen = Offen;
        }

        /// Die Räume, nach der gewählten Regel zu Gruppen je Namensstamm
        /// zusammengefasst und mit den vorhandenen Zonen abgeglichen.
        public IReadOnlyList<Namensgruppe> Gruppenliste
        {
            get
            {
                // Without a work state or level there is nothing to group.
                if (Stand is null || E is null)
                {
                    return [];
                }
                var regel = REGELN[_regel];

                // Each room goes in with its key, name and current zone key, and each zone with
                // its id and label; the rule supplies the scheme and its separator characters.
                return Namensschema.Gruppen(
                    E.Raeume().Select(x => (x.Kennung, x.Name, Schluessel: E.ZoneVonRaum(x.Kennung))),
                    Stand.Zonen.Select(z => (z.Id, z.Bezeichner)),
                    regel.Art, regel.Trennzeichen);
            }
        }

        /// Die Gruppen in der Form, die die Sammelzuordnung anzeigt.
        public IReadOnlyList<Sammelgruppe> Gruppen => [.. Gruppenliste.Select(Zeile)];

        /// Wieviele Räume gewählt sind; der Knopf benennt wieviele es sind.
        public int Gewaehlt => _auswahl?.Zuordnungen.Sum(w => w.Eintraege.Count) ?? 0;

        private string UebernehmenText => string.Format(CultureInfo.CurrentCulture,
            new SammelzuordnungTexte().KnopfUebernehmen, Gewaehlt);

        private static string NichtsGewaehlt => new SammelzuordnungTexte().SperreNichtsGewaehlt;

        /// Der Stamm der Gruppe als Zeile mit allem, was die Ziegelliste zeigt.
        private Sammelgruppe Zeile(Namensgruppe g)
        {
            var kultur = CultureInfo.CurrentCulture;
            // Under the label rule the group header uses its own format.
            var klammern = REGELN[_regel].Art == Namensregel.Bezeichnung;
            // Areas are summed from the rooms' text fields; unknown rooms or unreadable areas add
            // 0.
            var flaeche = g.Kennungen.Sum(k => Flaeche(E?.Raum(k)?.Flaeche));

            // An exact name match counts as certain and a stem match as possible, and both propose
            // the found zone; otherwise a new zone named after the stem is proposed with no
            // certainty.
            var (knopf, grund, sicher) = g.Treffer switch
            {
                Namenstreffer.Gleich => (string.Format(kultur, Resource.SAMR_ZONE, g.Zielname),
                    Resource.SAMR_GRUND_GLEICH, Sammelsicherheit.Sicher),
                Namenstreffer.Stamm => (string.Format(kultur, Resource.SAMR_ZONE, g.Zielname),
                    Resource.SAMR_GRUND_STAMM, Sammelsicherheit.Moeglich),
                _ => (string.Format(kultur, Resource.SAMR_NEUE_ZONE, g.Stamm),
                    string.Format(kultur, Resource.SAMR_GRUND_KEINE, g.Stamm), Sammelsicherheit.Keine),
            };

            var kopf = string.Format(kultur, klammern ? Resource.SAMR_GRUPPE_BEZ : Resource.SAMR_GRUPPE_PRAEFIX, g.Stamm);

            // Names are sorted case-insensitively as strings, so "B 2", "B 10", "B 3" give "B 10"
            // first and "B 3" last.
            var namen = g.Kennungen.Select(k => E?.Raum(k)?.Name ?? k).OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase).ToList();
            // With more than one room the header also shows the first and last name as an example
            // range.
            if (namen.Count > 1)
            {
                kopf = string.Format(kultur, Resource.SAMR_GRUPPE_BEISPIEL, kopf, namen[0], namen[^1]);
            }

            // Without a target zone the effect text names the stem, which is what a new zone would
            // be called.
            var zielname = g.IdZiel is null ? g.Stamm : g.Zielname;

            // The key is the stem lowercased invariantly, so "Flur" and "FLUR" give the same key.
            return new Sammelgruppe(
                Schluessel: $"r|{g.Stamm.ToLowerInvariant()}", Text: kopf, Anzahl: g.Kennungen.Count,
                Flaeche: flaeche > 0 ? Zonenebenenzustand.Zahl(flaeche, 1) + " m²" : "",
                Vorschlag: knopf, Begruendung: grund, Sicherheit: sicher,
                Ziel: g.IdZiel?.ToString(CultureInfo.InvariantCulture) ?? "",
                Wirkung: g.Kennungen.Count == 1
                    ? string.Format(kultur, Resource.SAMR_WIRKUNG_EINS, zielname)
                    : string.Format(kultur, Resource.SAMR_WIRKUNG, g.Kennungen.Count, zielname),
                Eintraege: g.Kennungen);
        }

        /// Die Flächenangabe als Zahl; leer oder ohne Zahl gilt als keine vorhanden.
        private static double Flaeche(string? text)
        {
            // Keeps the leading run of digits, spaces, commas and dots and then drops whitespace,
            // so "12,5 m²" becomes "12,5", while text starting with letters becomes empty.
            var ziffern = (text ?? "").TakeWhile(ch => char.IsDigit(ch) || ch is ' ' or ',' or '.')
                .Where(ch => !char.IsWhiteSpace(ch) && ch != ' ').ToArray();
            // Parsed with the current culture, so "12,5" reads as 12.5 under a comma-decimal
            // culture; failures and values of zero or below count as 0.
            return double.TryParse(new string(ziffern), NumberStyles.Number,
                CultureInfo.CurrentCulture, out var flaeche) && flaeche > 0
                ? flaeche : 0;
        }

        /// <summary>
        /// Formats the total number of rooms and the number still without a zone.
        /// </summary>
        private string Zaehler => E is null ? "" : string.Format(CultureInfo.CurrentCulture,
            Resource.SAMR_ZAEHLER, E.Raeume().Count(), E.RaeumeOhneZone().Count);

        private void RegelGewaehlt(ChangeEventArgs e)
        {
            // Values that do not parse or fall outside REGELN leave the rule unchanged; the
            // message is cleared either way.
            if (int.TryParse(e.Value?.ToString(), NumberStyles.Integer,
                    CultureInfo.InvariantCulture, out var wahl) && wahl >= 0 && wahl < REGELN.Length)
            {
                _regel = wahl;
            }
            _meldung = null;
        }

        private async Task ZonenAnlegen()
        {
            // Recomputes the unmatched groups under the current rule rather than trusting the
            // count shown in the button.
            var offen = Gruppenliste.Where(g => g.Treffer == Namenstreffer.Keiner).ToList();
            var grund = AnlegenSperre ?? (offen.Count == 0 ? Resource.SAMR_ANLEGEN_KEINE : null);
            // A missing work state with no reason returns silently, leaving the message empty.
            if (grund is not null || Stand is null)
            {
                _meldung = grund;
                if (grund is not null && Gesperrt.HasDelegate)
                {
                    await Gesperrt.InvokeAsync(grund);
                }
                return;
            }

            // One new zone per unmatched stem, named after the stem.
            foreach (var g in offen)
            {
                Stand.ZoneAnlegen(Stand.NeueZone(g.Stamm));
            }
            // The stems are joined with ", " for the message, which uses the singular text when
            // exactly one zone was created.
            var stamme = string.Join(", ", offen.Select(g => g.Stamm));
            _meldung = offen.Count == 1
                ? string.Format(CultureInfo.CurrentCulture, Resource.SAMR_ANGELEGT_EINS, stamme)
                : string.Format(CultureInfo.CurrentCulture, Resource.SAMR_ANGELEGT, offen.Count, stamme);
            await Geaendert.InvokeAsync();
        }

        private async Task BeiSchluss(bool uebernehmen)
        {
            // False from the button bar means the user chose back.
            if (!uebernehmen)
            {
                await BeiZurueck();
                return;
            }
            // Clicking apply with nothing chosen shows the reason and forwards it through
            // Gesperrt.
            if (Gewaehlt == 0)
            {
                _meldung = NichtsGewaehlt;
                if (Gesperrt.HasDelegate)
                {
                    await Gesperrt.InvokeAsync(NichtsGewaehlt);
                }
                return;
            }
            // Gewaehlt above 0 means a selection was reported, so _auswahl is not null here.
            await Uebernehmen(_auswahl!);
        }

        private async Task Uebernehmen(SammelzuordnungErgebnis ergebnis)
        {
            if (E is null || Zuordnen is null)
            {
                return;
            }

            // Zuordnungen ohne gültige Zonennummer entfallen
            var wahlen = new List<(string Raum, int Zone)>();
            // Each room of an assignment is paired with its target id; assignments whose target
            // does not parse as an integer, such as the empty target of a new-zone group,
            // contribute no pairs.
            foreach (var wahl in ergebnis.Zuordnungen)
            {
                if (int.TryParse(wahl.Ziel, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var id))
                {
                    foreach (var raum in wahl.Eintraege)
                    {
                        wahlen.Add((raum, id));
                    }
                }
            }

            // The level performs the moves through the callback and returns how many took effect.
            var n = await E.SammelUmhaengen(wahlen, Zuordnen);
            _meldung = n == 1 ? Resource.SAMR_UEBERNOMMEN_EINS
                : string.Format(CultureInfo.CurrentCulture, Resource.SAMR_UEBERNOMMEN, n);
            // Only a non-zero result tells the parent to refresh.
            if (n > 0)
            {
                await Geaendert.InvokeAsync();
            }
        }

        private async Task Zuruecknehmen()
        {
            // Refused when there is no level, no callback or nothing to undo; the reason is shown
            // and also sent through Gesperrt.
            if (E is null || Zuordnen is null || !E.KannSammelZuruecknehmen)
            {
                var gesperrt = new SammelzuordnungTexte().ZurueckGesperrt;
                _meldung = gesperrt;
                if (Gesperrt.HasDelegate)
                {
                    await Gesperrt.InvokeAsync(gesperrt);
                }
                return;
            }

            // Undoes the last bulk assignment and reports the count with a singular or plural
            // unit.
            var n = await E.SammelZuruecknehmen(Zuordnen);
            _meldung = string.Format(CultureInfo.CurrentCulture, Resource.SAMR_ZURUECKGENOMMEN,
                Mehrzahl.Text(n, Resource.SAMR_EINHEIT_EINS, Resource.SAMR_EINHEIT_MEHR));
            // Tells the parent to refresh even when the undo count is 0.
            await Geaendert.InvokeAsync();
        }

        private string Vorschau(SammelzuordnungErgebnis a)
        {
            // Counts the rooms that still lack a zone and the selected rooms that currently have
            // none.
            var raeume = E?.RaeumeOhneZone().Count ?? 0;
            var zugeordnet = a.Zuordnungen.SelectMany(w => w.Eintraege).Count(r => E?.ZoneVonRaum(r) is null);
            // Distinct target strings give the number of zones involved.
            var zonen = a.Zuordnungen.Select(w => w.Ziel).Distinct(StringComparer.Ordinal).Count();
            // The remainder is clamped at 0, so 10 rooms without a zone and 3 of them selected
            // preview 7 left.
            return string.Format(CultureInfo.CurrentCulture, Resource.SAMR_VORSCHAU,
                Mehrzahl.Text(a.Eintraege, Resource.SAMR_EINHEIT_EINS, Resource.SAMR_EINHEIT_MEHR),
                Mehrzahl.Text(zonen, Resource.SAMR_ZIEL_EINS, Resource.SAMR_ZIEL_MEHR), raeume, Math.Max(0, raeume - zugeordnet));
        }

        /// Die Räume einer Gruppe einzeln, je mit Fläche und bisheriger Zone.
        private RenderFragment<Sammelgruppe> Detail => g => liste =>
        {
            // Lists each room of the group with its name (falling back to the key), its area text
            // and its current zone label, or the no-zone text.
            liste.OpenElement(80, "ul");
            liste.AddAttribute(81, "class", "epos-samz-einzelliste");
            liste.AddAttribute(82, "data-test", "blatt-r-einzel");
            foreach (var raum in g.Eintraege)
            {
                var daten = E?.Raum(raum);
                var zoneKey = E?.ZoneVonRaum(raum);
                var zone = zoneKey is { } id ? Stand?.ZoneMitId(id) : null;
                liste.OpenElement(83, "li");
                // Keyed by room key so rows keep their identity when the list changes.
                liste.SetKey(raum);
                liste.AddContent(84, string.Format(CultureInfo.CurrentCulture,
                    Resource.SAMR_DETAIL, daten?.Name ?? raum, daten?.Flaeche ?? "",
                    zone?.Bezeichner ?? Resource.SAMR_OHNE_ZONE));
                liste.CloseElement();
            }
            liste.CloseElement();
        };

        /// <summary>
        /// Stores the selection that Gewaehlt, Vorschau and BeiSchluss read.
        /// </summary>
        private void AuswahlGemeldet(SammelzuordnungErgebnis auswahl) => _auswahl = auswahl;
        private Task BeiZurueck() => Zurueck.InvokeAsync();
    }
}
