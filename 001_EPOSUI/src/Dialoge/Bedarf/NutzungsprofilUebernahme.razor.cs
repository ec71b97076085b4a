/*
 * A Blazor component, with its render tree built by hand, lets the user pick a usage profile from
 * the list held by the bound KonditionierungBearbeitung, preview it and apply it to the room. It
 * has two layouts. With Zeile and Bereichstexte set it draws the Karte 1 menu row (ZeileInhalt),
 * which folds into a one-line sentence (Gefaltete) once Bearbeitung reports a Herkunftsstand.
 * Otherwise it draws an expandable panel with a listbox grouped by category. Selecting, locking,
 * saving and applying are calls on Bearbeitung, while this class keeps only view state: open
 * flags, the size tab, the fold override and the new-profile prompt. After changing Bearbeitung,
 * handlers invoke Geaendert so the parent re-reads the binding, and OnParametersSet drops the fold
 * override whenever a different Herkunftsstand arrives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Das Nutzungsprofil-Menü: Liste der Profile bzw. die Menü-Zeile der Karte 1,
    /// Vorschau (Diagramm + Nennwerte) und Übernahme in die Vorgaben des Raums.
    /// </summary>
    public class NutzungsprofilUebernahme : ComponentBase
    {
        // ── Bindung ──────────────────────────────────────────────────────────────

        /// <summary>Bearbeitung des aktuellen Raums; MitProfilen kommt von der Stelle.</summary>
        [Parameter, EditorRequired]
        public KonditionierungBearbeitung Bearbeitung { get; set; } = default!;

        /// <summary>Lesemodus: keine Profil-Verwaltung, Auswahl gesperrt.</summary>
        [Parameter] public bool Lesemodus { get; set; }

        /// <summary>
        /// Die eingebettete Menü-Zeile der Karte 1 (<c>Zeile</c>=true, mit <see cref="Bereichstexte"/>):
        /// Vorlagenauswahl, Übernehmen, Neu/Verwalten, Vorschau und Herkunftszeile.
        /// </summary>
        [Parameter] public bool Zeile { get; set; }

        /// <summary>Mutation → StateHasChanged (die Bindung liest hinterher).</summary>
        [Parameter] public EventCallback Geaendert { get; set; }

        /// <summary>Wortlaute der Raumnutzung.</summary>
        [Parameter] public RaumnutzungTexte Texte { get; set; } = new RaumnutzungTexte();

        /// <summary>
        /// Re-evaluated on every access by calling Bearbeitung.Profile(). The 1-based positions
        /// used by Vorlageneintraege, Vorlagengruppen, Vorlagenplatz and VorlageGewaehlt all index
        /// this list, so they only agree while Profile() returns the same order between the render
        /// and the click that follows it.
        /// </summary>
        private IReadOnlyList<KonditionierungProfilwahl> Profile
            => Bearbeitung.Profile();

        /// <summary>
        /// Grund, warum die Übernahme gesperrt ist; null = frei. Karte 1 (<c>Zeile</c>=true):
        /// ein Profil ohne Werte sperrt ebenfalls.
        /// </summary>
        private string? Sperre
            => Zeile && Bereichstexte != null && Bearbeitung.Sammel == null
                && Bearbeitung.Profilwahl is { OhneWerte: true }
                ? Bereichstexte.Karte1OhneWerteTitel
                : Bearbeitung.Profilsperre(Texte);

        // ── Auswahl (Ansicht) ────────────────────────────────────────────────────

        private bool _offen;
        /// <summary>
        /// Size tab shown in the preview. It starts at the type's default value and is moved either
        /// by a tab click or by Waehlen, which switches to a size the chosen profile actually has.
        /// </summary>
        private KonditionierungGroesse _groesse;
        /// <summary>
        /// Open flag of the collapsible preview in the Karte 1 row; the list panel adds its preview
        /// without such a toggle.
        /// </summary>
        private bool _vorschauOffen;
        /// <summary>
        /// Open flag of the «Mehr …» menu in the folded view. «Ändern», Nebenhandlung, NeuOeffnen
        /// and the Escape key set it back to false.
        /// </summary>
        private bool _mehrOffen;
        /// <summary>
        /// Last Herkunftsstand seen by OnParametersSet. It starts null, so the first non-null
        /// Herkunftsstand counts as new and resets the fold override.
        /// </summary>
        private KonditionierungBearbeitung.Vorgabenherkunft? _herkunftGesehen;

        /// <summary>Aufgeklappt?</summary>
        public bool Offen => _offen;

        /// <summary>
        /// The Karte 1 row takes precedence whenever Zeile is set and Bereichstexte is supplied.
        /// Zeile set without Bereichstexte falls through to the list panel.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Karte 1: die Menü-Zeile
            if (Zeile && Bereichstexte != null)
            {
                // The row is added as a RenderFragment, which Blazor diffs as a region of its own.
                // Its sequence numbers can therefore start at 0 again without clashing with the
                // ones used here.
                builder.AddContent(0, ZeileInhalt);
                return;
            }
            // Without profiles or in read mode the list layout renders nothing at all, not even
            // the open button.
            if (!Bearbeitung.MitProfilen || Lesemodus)
                return;

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "epos-nutzungsuebernahme");
            // Closed state: a single button whose click runs Oeffnen.
            if (!_offen)
            {
                builder.OpenElement(3, "button");
                builder.AddAttribute(4, "type", "button");
                builder.AddAttribute(5, "class", "epos-knopf epos-nutzungsuebernahme-oeffnen");
                // Callbacks created with this as receiver make Blazor re-render this component
                // after the handler finishes, so Oeffnen needs no StateHasChanged of its own.
                builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Oeffnen));
                builder.AddContent(7, Texte.KnopfUebernehmenProfil);
                builder.CloseElement();
            }
            else
            {
                // Open state: title, profile list, preview, the apply and close buttons, and a
                // hint line, in that order.
                builder.OpenElement(8, "section");
                builder.AddAttribute(9, "class", "epos-nutzungsuebernahme-auswahl");
                builder.AddAttribute(10, "aria-label", Texte.TitelUebernahme);

                builder.OpenElement(11, "h3");
                builder.AddAttribute(12, "class", "epos-nutzungsuebernahme-titel");
                builder.AddContent(13, Texte.TitelUebernahme);
                builder.CloseElement();

                // An empty list shows a single hint instead of the listbox; the preview and
                // buttons below are still rendered.
                if (Profile.Count == 0)
                {
                    builder.OpenElement(14, "p");
                    builder.AddAttribute(15, "class", "epos-leisezeile epos-nutzungsuebernahme-leer");
                    builder.AddContent(16, Texte.TextKeinProfil);
                    builder.CloseElement();
                }
                else
                {
                    // Listbox whose children are one group per category, each holding option
                    // buttons.
                    builder.OpenElement(17, "div");
                    builder.AddAttribute(18, "class", "epos-nutzungsuebernahme-liste");
                    builder.AddAttribute(19, "role", "listbox");
                    builder.AddAttribute(20, "aria-label", Texte.Blatt);
                    // GroupBy keeps groups in the order their category first appears in Profile
                    // and keeps the list order inside each group. For example, categories A, B, A
                    // give group A holding the first and third profile, then group B.
                    foreach (var gruppe in Profile.GroupBy(p => p.Kategorie))
                    {
                        builder.OpenElement(21, "div");
                        builder.AddAttribute(22, "class", "epos-nutzungsuebernahme-gruppe");
                        builder.AddAttribute(23, "role", "group");
                        builder.AddAttribute(24, "aria-label", gruppe.Key);
                        // Keys let the diff keep groups and buttons matched when the list changes.
                        // Blazor rejects duplicate keys among siblings, so category keys (unique
                        // after GroupBy) and profile Ids within one group must not repeat.
                        builder.SetKey(gruppe.Key);

                        builder.OpenElement(25, "p");
                        builder.AddAttribute(26, "class", "epos-nutzungsuebernahme-kategorie");
                        builder.AddAttribute(27, "aria-hidden", "true");
                        builder.AddContent(28, gruppe.Key);
                        builder.CloseElement();

                        foreach (var profil in gruppe)
                        {
                            // The highlight is read from Bearbeitung.GewaehltesProfil on every
                            // render rather than being kept in this component.
                            var gewaehlt = Bearbeitung.GewaehltesProfil == profil.Id;
                            builder.OpenElement(29, "button");
                            builder.AddAttribute(30, "type", "button");
                            builder.AddAttribute(31, "role", "option");
                            builder.AddAttribute(32, "data-profil", profil.Id);
                            builder.AddAttribute(33, "class", "epos-textknopf epos-nutzungsuebernahme-profil "
                                + (profil.OhneWerte ? "epos-nutzungsuebernahme-profil--leer" : ""));
                            builder.AddAttribute(34, "aria-selected", gewaehlt ? "true" : "false");
                            // The lambda captures this iteration's profile, so each button passes
                            // its own Id to Waehlen.
                            builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(profil.Id)));
                            builder.SetKey(profil.Id);

                            builder.OpenElement(36, "span");
                            builder.AddAttribute(37, "class", "epos-nutzungsuebernahme-name");
                            builder.AddContent(38, profil.Anzeige);
                            builder.CloseElement();
                            builder.AddContent(39, " ");
                            builder.OpenElement(40, "span");
                            builder.AddAttribute(41, "class", "epos-nutzungsuebernahme-kurz");
                            builder.AddContent(42, profil.Kurzform);
                            builder.CloseElement();

                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }

                // VorschauInhalt renders nothing while no profile is chosen, so it is added here
                // without a check.
                builder.AddContent(43, VorschauInhalt);

                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "epos-zeilenknoepfe epos-nutzungsuebernahme-knoepfe");
                // Read once so that the aria-disabled marker and the tooltip agree. With Zeile
                // false, Sperre is simply Bearbeitung.Profilsperre(Texte).
                var sperre = Sperre;
                builder.OpenElement(46, "button");
                builder.AddAttribute(47, "type", "button");
                builder.AddAttribute(48, "class", "epos-knopf epos-nutzungsuebernahme-uebernehmen");
                // The button is only marked aria-disabled, not disabled, so it still receives
                // clicks. A null attribute value makes Blazor omit the attribute altogether.
                builder.AddAttribute(49, "aria-disabled", sperre == null ? null : "true");
                builder.AddAttribute(50, "title", sperre);
                // In list mode, Uebernehmen does no lock check of its own and goes straight to
                // ProfilUebernehmenFragen.
                builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
                builder.AddContent(52, Texte.KnopfUebernehmen);
                builder.CloseElement();
                builder.AddContent(53, " ");
                builder.OpenElement(54, "button");
                builder.AddAttribute(55, "type", "button");
                builder.AddAttribute(56, "class", "epos-knopf epos-nutzungsuebernahme-schliessen");
                builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
                builder.AddContent(58, Texte.KnopfSchliessen);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(59, "p");
                builder.AddAttribute(60, "class", "epos-leisezeile epos-nutzungsuebernahme-ok");
                builder.AddContent(61, Texte.HinweisUebernahme);
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// ProfileNeuLaden is called before the flag is set, so the render that follows the click
        /// reads Profile() after that call.
        /// </summary>
        private void Oeffnen()
        {
            Bearbeitung.ProfileNeuLaden();
            _offen = true;
        }

        private void Schliessen()
        {
            _offen = false;
            // Closing also passes null to ProfilWaehlen, dropping the selection held by
            // Bearbeitung. Unlike Waehlen, this does not invoke Geaendert; only this component
            // re-renders.
            Bearbeitung.ProfilWaehlen(null);
        }

        /// <summary>
        /// Selects the profile in Bearbeitung, then makes sure the preview tab points at a size the
        /// profile covers, and finally notifies the parent.
        /// </summary>
        private async Task Waehlen(long id)
        {
            Bearbeitung.ProfilWaehlen(id);
            // Lücken: hat das Profil die Leistungsgröße nicht, auf eine andere umschalten —
            // die Vorschau zeigt sonst nichts.
            if (Bearbeitung.Profilwoche(_groesse) is null)
            {
                // Scans sizes in the order of KonditionierungDaten.Alle and takes the first one
                // for which Profilwoche is not null. For example, if the current size has no week
                // but the second listed size has one, the tab switches to the second. If no size
                // has a week, _groesse stays as it was and the preview shows TextNichtBelegt.
                foreach (var g in KonditionierungDaten.Alle)
                    if (Bearbeitung.Profilwoche(g) is not null) { _groesse = g; break; }
            }
            // Geaendert runs after the size adjustment, so the parent re-renders with the final
            // selection and tab.
            await Geaendert.InvokeAsync();
        }

        private async Task Uebernehmen()
        {
            // In the Karte 1 row the lock is checked here because the apply button carries only
            // aria-disabled and can still be clicked.
            if (Zeile) // Karte 1: gesperrte Übernahme meldet ihren Grund
            {
                var s = Sperre;
                // A blocked apply is reported as a hint through Melden, which may be null, and the
                // parent is told to re-render. ProfilUebernehmenFragen is not called in this case.
                if (s != null) { Bearbeitung.Melden?.Invoke(s, EPOS.UI.Bausteine.WarnStufe.Hinweis); await Geaendert.InvokeAsync(); return; }
            }
            // The parent is notified only when ProfilUebernehmenFragen returns true; a false
            // result leaves the parent untouched.
            if (Bearbeitung.ProfilUebernehmenFragen(Texte))
                await Geaendert.InvokeAsync();
        }

        // ════════════════════════════════════════════════════════════════════════
        //  Karte 1 — auf den Raum bezogen.
        //  Zeile = true: die Menü-Zeile der Karte („Nutzungsprofil … | Übernehmen“),
        //  mit Bereichstexten.
        // ════════════════════════════════════════════════════════════════════════

        /// <summary>Wortlaute der Bereichsliste; null ohne die Menü-Zeile.</summary>
        [Parameter] public Gebaeudebereiche.GebaeudebereichTexte? Bereichstexte { get; set; }

        /// <summary>Ziel-Auswahl des Raums (<see cref="Gebaeudebereiche.NutzungZielwahl"/>); null ohne Abfrage.</summary>
        [Parameter] public Gebaeudebereiche.NutzungZielwahl? Zielwahl { get; set; }

        /// <summary>Profil-Vorschlag: eigene Zeile mit Übernahme-Knopf.</summary>
        [Parameter] public KonditionierungProfilwahl? Vorschlag { get; set; }

        /// <summary>Name des Raums für Herkunftssatz, Ziel-Auswahl und Namensvorschlag.</summary>
        [Parameter] public string Ortname { get; set; } = "";

        /// <summary>Normwerte-Taste (ohne Rückruf keine Taste).</summary>
        [Parameter] public EventCallback Normwerte { get; set; }

        /// <summary>Wortlaut der «Normwerte laden»-Taste.</summary>
        [Parameter] public string NormwerteText { get; set; } = "";

        /// <summary>
        /// Ohne Ziel-Auswahl unter der Vorlagen-Zeile; dann stehen Neu/Verwalten, Normwerte
        /// und Einklappen bei den Aktionen.
        /// </summary>
        [Parameter] public bool OhneGiltFuer { get; set; }

        /// <summary>«Profile verwalten …»; ohne Rückruf keine Taste.</summary>
        [Parameter] public EventCallback ProfileVerwalten { get; set; }

        /// <summary>Ungültige Tage der Wahl (0 = in Ordnung) — färbt Pille und Herkunftszeile.</summary>
        [Parameter] public int Ungueltig { get; set; }

        /// <summary>Kalender-Taste; ohne Rückruf keine Taste.</summary>
        [Parameter] public EventCallback KalenderAnsehen { get; set; }

        /// <summary>«Nur Abweichungen zeigen» in der Herkunftszeile; ohne Rückruf keine Taste.</summary>
        [Parameter] public EventCallback NurAbweichungenZeigen { get; set; }

        /// <summary>
        /// Applies the suggested profile: first selects its Id, then asks to apply it. Geaendert
        /// runs whatever ProfilUebernehmenFragen returns, so the new selection reaches the parent
        /// even when nothing is applied.
        /// </summary>
        private async Task VorschlagUebernehmen(long id)
        {
            Bearbeitung.ProfilWaehlen(id);
            Bearbeitung.ProfilUebernehmenFragen(Texte);
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Einklapp-Zustand überschrieben: false («Einklappen»), true («Ändern»)
        /// oder null → <see cref="Gefaltet"/> (standardmäßig eingeklappt).
        /// </summary>
        private bool? _aufgeklappt;

        /// <summary>Gefaltet, sobald eine Herkunft steht (nicht bei Sammelbearbeitung) und nicht aufgeklappt.</summary>
        public bool Gefaltet
            => Bearbeitung.Herkunftsstand != null && Bearbeitung.Sammel == null && _aufgeklappt != true;

        /// <summary>Wird die Herkunft neu gesetzt, faltet die Karte sich wieder ein.</summary>
        protected override void OnParametersSet()
        {
            // Compares against the last seen value with ReferenceEquals. Any different object,
            // including a change to null, is recorded and clears the fold override, so a newly set
            // origin shows folded again unless bulk editing is active. Example: a user clicks
            // «Ändern» (override true) and a new Herkunftsstand then arrives; the override becomes
            // null and Gefaltet is true again.
            if (!ReferenceEquals(_herkunftGesehen, Bearbeitung.Herkunftsstand))
            {
                _herkunftGesehen = Bearbeitung.Herkunftsstand;
                _aufgeklappt = null;
            }
        }

        /// <summary>Zahl der Kalender der Herkunft; ohne Angabe die angelegten Größen.</summary>
        private int Kalenderzahl
            => Bearbeitung.HerkunftKalender ?? KonditionierungDaten.Alle.Count(g => Bearbeitung.Angelegt(g));

        /// <summary>
        /// Gefaltete Darstellung der Karte 1: ein Satz statt der Menüzeile —
        /// <i>Vorlage: &lt;Name&gt;</i> mit Pille, ggf. die Zahl von Hand gesetzter Werte,
        /// «Ändern», die Nebenknöpfe und das «Mehr …»-Menü.
        /// </summary>
        private RenderFragment Gefaltete => builder =>
        {
            // These null-forgiving reads hold for two reasons. ZeileInhalt adds Gefaltete only
            // when Gefaltet is true, which needs Herkunftsstand to be non-null. ZeileInhalt itself
            // runs only when Bereichstexte is set.
            var bt = Bereichstexte!;
            var stand = Bearbeitung.Herkunftsstand!;
            var vonHand = Bearbeitung.HerkunftVonHand;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-np-gefaltet");
            builder.AddAttribute(2, "data-zustand", "gefaltet");

            builder.OpenElement(3, "span");
            builder.AddAttribute(4, "class", "epos-np-vorlage");
            builder.AddContent(5, bt.Karte1Vorlage);
            builder.AddContent(6, " ");
            builder.OpenElement(7, "b");
            builder.AddContent(8, stand.Name);
            builder.CloseElement();
            builder.AddContent(9, " ");
            builder.OpenElement(10, "span");
            // The pill colour follows Ungueltig: 0 gives the ok class, any other value gives the
            // error class.
            builder.AddAttribute(11, "class", "epos-np-pille " + (Ungueltig == 0 ? "epos-np-pille--ok" : "epos-np-pille--fehler"));
            builder.AddAttribute(12, "data-gesetzt", Bearbeitung.HerkunftGesetzt);
            builder.AddAttribute(13, "data-kalender", Kalenderzahl);
            // Karte1Kurzstatus receives {0} = HerkunftGesetzt and {1} = Kalenderzahl. Kalenderzahl
            // is HerkunftKalender when present; otherwise it counts the sizes in
            // KonditionierungDaten.Alle for which Angelegt is true, so two created sizes out of
            // three give 2.
            builder.AddContent(14, string.Format(System.Globalization.CultureInfo.CurrentCulture, bt.Karte1Kurzstatus, Bearbeitung.HerkunftGesetzt, Kalenderzahl));
            builder.CloseElement();
            builder.CloseElement();

            // A count of 0 shows nothing and 1 uses the fixed singular text HerkunftHandEins. Any
            // larger count is formatted into HerkunftHand, so 4 gives HerkunftHand with {0} = 4.
            if (vonHand > 0)
            {
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "class", "epos-leisezeile epos-np-hand");
                builder.AddContent(17, vonHand == 1 ? bt.HerkunftHandEins : string.Format(System.Globalization.CultureInfo.CurrentCulture, bt.HerkunftHand, vonHand));
                builder.CloseElement();
            }

            // Empty span serving only as a layout spacer between the sentence and the buttons.
            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "epos-np-luecke");
            builder.CloseElement();

            builder.OpenElement(20, "button");
            builder.AddAttribute(21, "type", "button");
            builder.AddAttribute(22, "class", "epos-knopf epos-np-klein epos-np-aendern");
            builder.AddAttribute(23, "aria-expanded", "false");
            // «Ändern» sets the override to true, so Gefaltet is false on the next render and
            // ZeileInhalt draws the full row. The «Mehr …» menu is closed at the same time.
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _aufgeklappt = true; _mehrOffen = false; }));
            builder.AddContent(25, bt.Karte1Aendern);
            builder.CloseElement();

            builder.OpenElement(26, "span");
            builder.AddAttribute(27, "class", "epos-np-neben");
            // Side buttons in their small form. VerwaltenKnopf contributes nothing when there is
            // no ProfileVerwalten callback.
            builder.AddContent(28, VerwaltenKnopf(false, false));
            builder.AddContent(29, " ");
            builder.AddContent(30, NeuKnopf(false, false));
            if (KalenderAnsehen.HasDelegate)
                builder.AddContent(31, Nebenknopf("epos-np-kalender", bt.Karte1Kalender, KalenderAnsehen, "", false));
            builder.CloseElement();

            builder.OpenElement(32, "span");
            builder.AddAttribute(33, "class", "epos-np-mehr");
            // Escape handling sits on the wrapper span, so key presses that bubble up from the
            // toggle or the menu items also close the menu.
            builder.AddAttribute(34, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, MehrTaste));
            builder.OpenElement(35, "button");
            builder.AddAttribute(36, "type", "button");
            builder.AddAttribute(37, "class", "epos-knopf epos-np-klein epos-np-mehrknopf");
            builder.AddAttribute(38, "aria-haspopup", "menu");
            builder.AddAttribute(39, "aria-expanded", _mehrOffen ? "true" : "false");
            builder.AddAttribute(40, "title", bt.Karte1MehrHinweis);
            // Toggles the menu. When open, it repeats the side actions as menu items: management,
            // new profile and, with a callback, the calendar.
            builder.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _mehrOffen = !_mehrOffen; }));
            builder.AddContent(42, bt.Karte1Mehr);
            builder.CloseElement();
            if (_mehrOffen)
            {
                builder.OpenElement(43, "span");
                builder.AddAttribute(44, "class", "epos-np-menue");
                builder.AddAttribute(45, "role", "menu");
                builder.AddContent(46, VerwaltenKnopf(true, false));
                builder.AddContent(47, " ");
                builder.AddContent(48, NeuKnopf(true, false));
                if (KalenderAnsehen.HasDelegate)
                    builder.AddContent(49, Nebenknopf("epos-np-kalender", bt.Karte1Kalender, KalenderAnsehen, "", true));
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        };

        /// <summary>Ist die Namensabfrage für ein neues Profil offen?</summary>
        public bool NeuOffen => _neuOffen;

        /// <summary>Grund des gesperrten «Neu …»-Knopfs (Lesemodus oder kein Speichern erlaubt); null = frei.</summary>
        private string? NeuSperre => (Lesemodus || !Bearbeitung.MitProfilSpeichern)
            ? Bereichstexte!.Karte1NeuGesperrt : null;

        /// <summary>
        /// Opens the name prompt for a new profile, or reports why this is not allowed.
        /// </summary>
        private async Task NeuOeffnen()
        {
            _mehrOffen = false;
            var s = NeuSperre;
            // When locked, the reason goes to Melden, the parent re-renders and the prompt stays
            // closed.
            if (s != null) { Bearbeitung.Melden?.Invoke(s, EPOS.UI.Bausteine.WarnStufe.Hinweis); await Geaendert.InvokeAsync(); return; }
            // „Neu …“ zeigt die Zeile aufgeklappt.
            _aufgeklappt = true;
            // Opening also forces the row unfolded (the line before), because only the unfolded
            // row draws Namensabfrage.
            _neuOffen = true;
            // The prompt is prefilled from ProfilnameVorschlag for the room name each time it
            // opens, replacing any text left over from an earlier cancel.
            _neuName = Bearbeitung.ProfilnameVorschlag(Ortname);
            _neuFehler = null;
        }

        /// <summary>
        /// Saves the current Bearbeitung state as a new profile under the entered name and reports
        /// the outcome.
        /// </summary>
        private async Task NeuSpeichern()
        {
            var bt = Bereichstexte!;
            // Null becomes empty and surrounding blanks are removed. An empty result is still
            // passed on, and AlsProfilSpeichern decides whether it is acceptable.
            var name = (_neuName ?? "").Trim();
            var stand = Bearbeitung.AlsProfilSpeichern(name);
            if (!stand.Ok)
            {
                // On failure the prompt stays open with the returned message, or Karte1NeuGesperrt
                // when that message is empty. Geaendert is not invoked, so only this component
                // re-renders.
                _neuFehler = string.IsNullOrEmpty(stand.Meldung) ? bt.Karte1NeuGesperrt : stand.Meldung;
                return;
            }
            _neuOffen = false;
            _neuFehler = null;
            // Die Typengruppe des frisch gespeicherten Profils steht in der Rückmeldung.
            var gruppe = Bearbeitung.Profilwahl?.Kategorie ?? "";
            // Karte1NeuGespeichert is filled with {0} = Ortname, {1} = the trimmed name and {2} =
            // the category.
            Bearbeitung.Melden?.Invoke(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                bt.Karte1NeuGespeichert, Ortname, name, gruppe), EPOS.UI.Bausteine.WarnStufe.Hinweis);
            await Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Button that opens the new-profile prompt, drawn as a menu item, a large button or a
        /// small button.
        /// </summary>
        private RenderFragment NeuKnopf(bool imMenue, bool gross = false) => builder =>
        {
            var bt = Bereichstexte!;
            var s = NeuSperre;
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            // Style priority: menu item first, then the large button when gross is set, else the
            // small button; the epos-np-neu class is always appended.
            builder.AddAttribute(2, "class", (imMenue ? "epos-np-menuepunkt" : gross ? "epos-knopf" : "epos-knopf epos-np-klein") + " epos-np-neu");
            builder.AddAttribute(3, "role", imMenue ? "menuitem" : null);
            // A lock is shown through aria-disabled and the title, but the click still reaches
            // NeuOeffnen, which then reports the reason.
            builder.AddAttribute(4, "aria-disabled", s == null ? null : "true");
            // aria-expanded appears only on the standalone button and mirrors whether the name
            // prompt is open.
            builder.AddAttribute(5, "aria-expanded", imMenue ? null : (_neuOffen ? "true" : "false"));
            builder.AddAttribute(6, "title", s ?? bt.Karte1NeuTitel);
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NeuOeffnen));
            builder.AddContent(8, bt.Karte1Neu);
            builder.CloseElement();
        };

        /// <summary>«Profile verwalten …»; ohne Rückruf keine Taste.</summary>
        private RenderFragment VerwaltenKnopf(bool imMenue, bool gross = false) => builder =>
        {
            // Without a callback nothing is rendered, so callers can add this fragment without
            // checking.
            if (!ProfileVerwalten.HasDelegate)
                return;
            var bt = Bereichstexte!;
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", (imMenue ? "epos-np-menuepunkt" : gross ? "epos-knopf" : "epos-knopf epos-np-klein") + " epos-np-verwalten epos-kond-nutzungsprofile");
            builder.AddAttribute(3, "role", imMenue ? "menuitem" : null);
            // The click goes through Nebenhandlung, which closes the «Mehr …» menu before invoking
            // the callback.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Nebenhandlung(ProfileVerwalten, bt.Karte1VerwaltenGesperrt)));
            builder.AddContent(5, bt.Karte1Verwalten);
            builder.CloseElement();
        };

        /// <summary>
        /// Die Namensabfrage unter der Wahlzeile (Karte 1): Name des neuen Profils,
        /// vorbelegt aus dem Raum und von Hand änderbar.
        /// </summary>
        private RenderFragment Namensabfrage => builder =>
        {
            var bt = Bereichstexte!;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-np-neuprofil");
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", bt.Karte1Neu);
            builder.AddAttribute(4, "data-zustand", "namensabfrage");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "epos-np-neuprofil-name " + (_neuFehler == null ? "" : "epos-kond-feldfehler"));
            // Textfeld parameters are passed by name, so they must match that component's
            // parameter names exactly.
            builder.OpenComponent<EPOS.UI.Standards.Textfeld>(7);
            builder.AddComponentParameter(8, "Bezeichnung", bt.Karte1NeuName);
            builder.AddComponentParameter(9, "Wert", _neuName);
            // Input length is capped at 80 characters through the Textfeld parameter.
            builder.AddComponentParameter(10, "Hoechstlaenge", (int?)80);
            builder.AddComponentParameter(11, "Pruefanker", "nutzung.profil.neuname");
            // Each edit stores the text (null as empty) and clears the error, so the error marking
            // disappears as soon as the user types.
            builder.AddComponentParameter(12, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _neuName = w ?? ""; _neuFehler = null; }));
            builder.CloseComponent();
            // The error paragraph uses role alert so assistive technology announces it when it
            // appears.
            if (_neuFehler != null)
            {
                builder.OpenElement(13, "p");
                builder.AddAttribute(14, "class", "epos-kond-feldmeldung");
                builder.AddAttribute(15, "role", "alert");
                builder.AddContent(16, _neuFehler);
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(17, "p");
            builder.AddAttribute(18, "class", "epos-leisezeile epos-np-neuprofil-hinweis");
            builder.AddContent(19, bt.Karte1NeuHinweis);
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "epos-np-aktionen");
            builder.OpenElement(22, "button");
            builder.AddAttribute(23, "type", "button");
            builder.AddAttribute(24, "class", "epos-knopf epos-knopf--primaer epos-np-neuprofil-speichern");
            // Saving runs NeuSpeichern, which closes the prompt only on success.
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NeuSpeichern));
            builder.AddContent(26, bt.Karte1NeuSpeichern);
            builder.CloseElement();
            builder.AddContent(27, " ");
            builder.OpenElement(28, "button");
            builder.AddAttribute(29, "type", "button");
            builder.AddAttribute(30, "class", "epos-knopf epos-np-neuprofil-abbrechen");
            // Cancel closes the prompt and clears the error but keeps _neuName; NeuOeffnen
            // overwrites it the next time the prompt opens.
            builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _neuOffen = false; _neuFehler = null; }));
            builder.AddContent(32, bt.Karte1NeuAbbrechen);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        };

        /// <summary>Satz unter der Wahlzeile: Profil ohne Werte → kein Übernehmen.</summary>
        private RenderFragment OhneWerteMeldung => builder =>
        {
            // ZeileInhalt shows this under the same condition that makes Sperre return
            // Karte1OhneWerteTitel. The bold heading here therefore matches the tooltip of the
            // blocked apply button.
            var bt = Bereichstexte!;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-np-ohnewerte");
            builder.AddAttribute(2, "role", "status");
            builder.AddAttribute(3, "data-zustand", "ohne-werte");
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "epos-np-ohnewerte-text");
            builder.OpenElement(6, "b");
            builder.AddContent(7, bt.Karte1OhneWerteTitel);
            builder.CloseElement();
            builder.AddContent(8, " ");
            builder.AddContent(9, bt.Karte1OhneWerteText);
            builder.CloseElement();
            // Offers profile management next to the message; it is omitted when there is no
            // ProfileVerwalten callback.
            builder.AddContent(10, VerwaltenKnopf(false, false));
            builder.CloseElement();
        };

        /// <summary>Nebenknopf (klein oder als Menüpunkt); ohne Rückruf als gesperrt markiert, mit Grund im Titel.</summary>
        private RenderFragment Nebenknopf(string klasse, string text, EventCallback rueckruf, string grund, bool imMenue) => builder =>
        {
            // A button counts as locked purely because its callback is absent; grund is the text
            // that explains the lock.
            var gesperrt = !rueckruf.HasDelegate;
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", (imMenue ? "epos-np-menuepunkt" : "epos-knopf epos-np-klein") + " " + klasse);
            builder.AddAttribute(3, "role", imMenue ? "menuitem" : null);
            builder.AddAttribute(4, "aria-disabled", gesperrt ? "true" : null);
            // The reason becomes the tooltip only while the button is locked.
            builder.AddAttribute(5, "title", gesperrt ? grund : null);
            // Locked buttons still react to clicks: Nebenhandlung reports the reason instead of
            // calling back.
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Nebenhandlung(rueckruf, grund)));
            builder.AddContent(7, text);
            builder.CloseElement();
        };

        /// <summary>Nebenaktion ausführen; ohne Rückruf wird der Grund gemeldet.</summary>
        private async Task Nebenhandlung(EventCallback rueckruf, string grund)
        {
            // The «Mehr …» menu is closed first, so picking any action from it collapses the menu
            // whether or not a callback exists.
            _mehrOffen = false;
            // With no callback, the reason goes to Melden as a hint and the parent is asked to
            // re-render.
            if (!rueckruf.HasDelegate) { Bearbeitung.Melden?.Invoke(grund, EPOS.UI.Bausteine.WarnStufe.Hinweis); await Geaendert.InvokeAsync(); return; }
            await rueckruf.InvokeAsync();
        }

        /// <summary>«Mehr …»-Menü schließen (ESC).</summary>
        private void MehrTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e)
        {
            // Any other key leaves the menu state unchanged.
            if (e.Key == "Escape") _mehrOffen = false;
        }

        // ── Neues eigenes Profil (Karte 1) ──
        private bool _neuOffen;
        /// <summary>
        /// Text in the new-profile prompt. NeuOeffnen prefills it and the Textfeld's WertChanged
        /// updates it.
        /// </summary>
        private string _neuName = "";
        /// <summary>
        /// Error from the last save attempt. Null means no error, which also removes the error
        /// class from the name field.
        /// </summary>
        private string? _neuFehler;

        /// <summary>Die Menü-Zeile der Karte 1: gefaltet der Satz, sonst Vorlagen-/Ziel-Auswahl, Aktionen, Vorschlag, Herkunftszeile und Vorschau.</summary>
        private RenderFragment ZeileInhalt => builder =>
        {
            var bt = Bereichstexte!;
            // mit gates every control that changes the selection or applies a profile. Read mode
            // or a room without profiles leaves the row display-only.
            var mit = Bearbeitung.MitProfilen && !Lesemodus;
            // When folded, the one-line sentence replaces the whole row, including the preview and
            // the name prompt.
            if (Gefaltet)
            {
                builder.AddContent(0, Gefaltete);
                return;
            }

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "epos-nutzungsprofilzeile");
            builder.AddAttribute(3, "data-zustand", "offen");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "epos-nutzungsprofilzeile-felder " + (OhneGiltFuer ? "epos-nutzungsprofilzeile-felder--ohneziel" : ""));
            builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(6);
            builder.AddComponentParameter(7, "Bezeichnung", bt.ProfilVorlage);
            // Each entry pairs a profile's 1-based position with its label, and profiles without
            // values are labelled through Karte1EintragOhneWerte. For example, profiles [A, B
            // without values] give (1, A) and (2, Karte1EintragOhneWerte formatted with B).
            builder.AddComponentParameter(8, "Eintraege", Vorlageneintraege);
            builder.AddComponentParameter(9, "Auswahl", Vorlagenplatz);
            // The placeholder is TextKeinProfil for an empty list and a dash otherwise.
            builder.AddComponentParameter(10, "Platzhalter", Profile.Count == 0 ? Texte.TextKeinProfil : "—");
            builder.AddComponentParameter(11, "Aktiv", mit);
            builder.AddComponentParameter(12, "Gruppen", Vorlagengruppen);
            builder.AddComponentParameter(13, "Pruefanker", "nutzung.profil.vorlage");
            // Changes come back as a 1-based position, which VorlageGewaehlt maps to a profile.
            builder.AddComponentParameter(14, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VorlageGewaehlt));
            builder.CloseComponent();

            if (!OhneGiltFuer)
            {
                // A supplied Zielwahl provides its own entries, current choice, locked entries and
                // change handler.
                if (Zielwahl is { } zw)
                {
                    builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(15);
                    builder.AddComponentParameter(16, "Bezeichnung", bt.ProfilGiltFuer);
                    builder.AddComponentParameter(17, "Eintraege", zw.Eintraege);
                    builder.AddComponentParameter(18, "Auswahl", (int?)zw.Auswahl);
                    // The locked entries are the keys of zw.Gesperrt and the values are per-entry
                    // hints. The key list is rebuilt on every render.
                    builder.AddComponentParameter(19, "GesperrteEintraege", (IReadOnlyCollection<int>)zw.Gesperrt.Keys.ToList());
                    builder.AddComponentParameter(20, "GesperrtHinweise", zw.Gesperrt);
                    builder.AddComponentParameter(21, "Titel", bt.GiltFuerHinweis);
                    builder.AddComponentParameter(22, "Pruefanker", "nutzung.profil.giltfuer");
                    // Changes go straight to the Zielwahl's own handler, not through Bearbeitung
                    // or Geaendert.
                    builder.AddComponentParameter(23, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, zw.Gewaehlt));
                    builder.CloseComponent();
                }
                else
                {
                    // Without a Zielwahl, a fixed field holds the single entry 1 = Ortname,
                    // preselected and with no change callback, so it only displays the room.
                    builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(24);
                    builder.AddComponentParameter(25, "Bezeichnung", bt.ProfilGiltFuer);
                    builder.AddComponentParameter(26, "Eintraege", (IReadOnlyList<(int, string)>)new[] { (1, Ortname) });
                    builder.AddComponentParameter(27, "Auswahl", (int?)1);
                    builder.AddComponentParameter(28, "Titel", bt.GiltFuerHinweis);
                    builder.AddComponentParameter(29, "Pruefanker", "nutzung.profil.giltfuer");
                    builder.CloseComponent();
                }
            }

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "epos-np-aktionen");
            // The apply button exists only with mit. Its lock handling matches the list panel's:
            // the tooltip comes from Sperre and the click goes to Uebernehmen.
            if (mit)
            {
                var sperre = Sperre;
                builder.OpenElement(32, "button");
                builder.AddAttribute(33, "type", "button");
                builder.AddAttribute(34, "class", "epos-knopf epos-knopf--primaer epos-nutzungsuebernahme-uebernehmen");
                builder.AddAttribute(35, "aria-disabled", sperre == null ? null : "true");
                builder.AddAttribute(36, "title", sperre);
                builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
                builder.AddContent(38, Texte.KnopfUebernehmen);
                builder.CloseElement();
            }
            // With OhneGiltFuer, the new, manage, standard-values and fold buttons are placed
            // among the actions; without it they appear only in the folded view.
            if (OhneGiltFuer)
            {
                builder.AddContent(39, NeuKnopf(false, gross: true));
                builder.AddContent(40, VerwaltenKnopf(false, gross: true));
                // The standard-values button needs a callback and is hidden in read mode.
                if (Normwerte.HasDelegate && !Lesemodus)
                {
                    builder.OpenElement(41, "button");
                    builder.AddAttribute(42, "type", "button");
                    builder.AddAttribute(43, "class", "epos-knopf epos-np-klein epos-kond-normwerte-knopf");
                    builder.AddAttribute(44, "data-wert", "normwerte4108");
                    builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Normwerte.InvokeAsync()));
                    builder.AddContent(46, NormwerteText);
                    builder.CloseElement();
                }
                // The fold button appears under exactly the conditions that let Gefaltet become
                // true, so clicking it (override false) always folds the row.
                if (Bearbeitung.Herkunftsstand != null && Bearbeitung.Sammel == null)
                {
                    builder.OpenElement(47, "button");
                    builder.AddAttribute(48, "type", "button");
                    builder.AddAttribute(49, "class", "epos-knopf epos-np-klein epos-np-einklappen");
                    builder.AddAttribute(50, "aria-expanded", "true");
                    builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _aufgeklappt = false; }));
                    builder.AddContent(52, bt.Karte1Einklappen);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();

            // Same condition as the Karte 1 branch of Sperre, limited to the editable state.
            if (mit && Bearbeitung.Sammel == null && Bearbeitung.Profilwahl is { OhneWerte: true })
                builder.AddContent(53, OhneWerteMeldung);

            // The prompt depends on _neuOffen, which only NeuOeffnen sets. Read mode hides it even
            // if it was left open.
            if (_neuOffen && !Lesemodus)
                builder.AddContent(54, Namensabfrage);

            // The suggestion row is shown only when editable and a Vorschlag is passed.
            if (mit && Vorschlag is { } vorschlag)
            {
                builder.OpenElement(55, "div");
                builder.AddAttribute(56, "class", "epos-nutzungsprofilzeile-vorschlag");
                builder.AddAttribute(57, "data-profil", vorschlag.Id);
                builder.OpenElement(58, "span");
                builder.AddAttribute(59, "class", "epos-leisezeile");
                // ProfilVorschlag is filled with {0} = the suggested profile's Anzeige.
                builder.AddContent(60, string.Format(System.Globalization.CultureInfo.CurrentCulture, bt.ProfilVorschlag, vorschlag.Anzeige));
                builder.CloseElement();
                builder.AddContent(61, " ");
                builder.OpenElement(62, "button");
                builder.AddAttribute(63, "type", "button");
                builder.AddAttribute(64, "class", "epos-knopf epos-nutzungsuebernahme-vorschlag");
                builder.AddAttribute(65, "title", bt.ProfilVorschlagHinweis);
                // Applying the suggestion selects it and asks to apply it in one step; see
                // VorschlagUebernehmen.
                builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VorschlagUebernehmen(vorschlag.Id)));
                builder.AddContent(67, bt.ProfilVorschlagKnopf);
                builder.CloseElement();
                builder.CloseElement();
            }

            // The origin line is drawn in every unfolded state, read mode included.
            builder.AddContent(68, Herkunftszeile);

            // The preview toggle appears only when editable and a profile is chosen; closing it
            // keeps the selection.
            if (mit && Bearbeitung.Profilwahl is not null)
            {
                builder.OpenElement(69, "button");
                builder.AddAttribute(70, "type", "button");
                builder.AddAttribute(71, "class", "epos-knopf epos-np-klein epos-nutzungsprofilzeile-vorschau");
                builder.AddAttribute(72, "aria-expanded", _vorschauOffen ? "true" : "false");
                builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _vorschauOffen = !_vorschauOffen; }));
                // The arrow prefix shows the state: ▾ when open, ▸ when closed.
                builder.AddContent(74, (_vorschauOffen ? "▾ " : "▸ ") + bt.ProfilVorschau);
                builder.CloseElement();
                if (_vorschauOffen)
                    builder.AddContent(75, VorschauInhalt);
            }

            builder.CloseElement();
        };

        /// <summary>
        /// Die Vorschau des gewählten Profils: Größen-Reiter mit Diagramm, die Nennwerte,
        /// die Nutzungstage und die Hinweise.
        /// </summary>
        private RenderFragment VorschauInhalt => builder =>
        {
            // Nothing is rendered without a chosen profile, so both layouts can add this fragment
            // without checking.
            var profil = Bearbeitung.Profilwahl;
            if (profil is null)
                return;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-nutzungsuebernahme-vorschau");
            builder.AddAttribute(2, "data-profil", profil.Id);

            // A profile without values shows only TextOhneWerte instead of tabs and chart. The
            // nominal values, usage days and hints below are still rendered.
            if (profil.OhneWerte)
            {
                builder.OpenElement(3, "p");
                builder.AddAttribute(4, "class", "epos-leisezeile epos-nutzungsuebernahme-ohnewerte");
                builder.AddContent(5, Texte.TextOhneWerte);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "epos-kond-groessen epos-nutzungsuebernahme-groessen");
                builder.AddAttribute(8, "role", "tablist");
                builder.AddAttribute(9, "aria-label", Texte.LabelVorschauGroesse);
                // One tab per size in the order of KonditionierungDaten.Alle, whether or not the
                // profile fills that size.
                foreach (var groesse in KonditionierungDaten.Alle)
                {
                    var g = groesse;
                    var gewaehlt = g == _groesse;
                    builder.OpenElement(10, "button");
                    builder.AddAttribute(11, "type", "button");
                    builder.AddAttribute(12, "role", "tab");
                    builder.AddAttribute(13, "data-groesse", (int)g);
                    builder.AddAttribute(14, "class", "epos-knopf epos-kond-groesse " + (gewaehlt ? "epos-knopf--gewaehlt" : ""));
                    builder.AddAttribute(15, "aria-selected", gewaehlt ? "true" : "false");
                    // Only the selected tab is in the keyboard tab order (tabindex 0); the others
                    // get -1.
                    builder.AddAttribute(16, "tabindex", gewaehlt ? 0 : -1);
                    // A click stores the size and the component re-renders through the
                    // EventCallback; Geaendert is not invoked.
                    builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _groesse = g; }));
                    builder.AddContent(18, Bearbeitung.Groessenname(g));
                    builder.CloseElement();
                }
                builder.CloseElement();

                // When Profilvorschau yields null for the chosen size, TextNichtBelegt is shown
                // instead of the chart.
                if (Bearbeitung.Profilvorschau(_groesse) is { } modell)
                {
                    builder.OpenComponent<EPOS.UI.Bausteine.DiagrammSvg>(19);
                    builder.AddComponentParameter(20, "Modell", modell);
                    // The id includes the size's integer value, so each size gets its own chart
                    // id; size 2, for example, gives "np-vorschau-2".
                    builder.AddComponentParameter(21, "Kennung", "np-vorschau-" + ((int)_groesse).ToString());
                    builder.AddComponentParameter(22, "Bezeichnung", Texte.Vorschau);
                    builder.AddComponentParameter(23, "OhneZoom", true);
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenElement(24, "p");
                    builder.AddAttribute(25, "class", "epos-leisezeile epos-nutzungsuebernahme-nichtbelegt");
                    builder.AddContent(26, Texte.TextNichtBelegt);
                    builder.CloseElement();
                }
            }

            // One Herleitungszeile per line returned by Profilnennwerte; an empty sequence adds
            // nothing.
            foreach (var zeile in Bearbeitung.Profilnennwerte(Texte))
            {
                builder.OpenComponent<EPOS.UI.Bausteine.Herleitungszeile>(27);
                builder.AddComponentParameter(28, "Text", zeile);
                builder.CloseComponent();
            }

            // The pattern with Length > 0 skips both a null result and an empty array.
            if (Bearbeitung.Profilnutzungstage() is { Length: > 0 } tage)
            {
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "epos-nutzungsuebernahme-tage");
                builder.OpenComponent<EPOS.UI.Bausteine.Herleitungszeile>(31);
                builder.AddComponentParameter(32, "Text", tage);
                builder.CloseComponent();
                builder.CloseElement();
            }

            // Each hint from Profilhinweise becomes its own muted paragraph.
            foreach (var zeile in Bearbeitung.Profilhinweise())
            {
                builder.OpenElement(33, "p");
                builder.AddAttribute(34, "class", "epos-leisezeile epos-nutzungsuebernahme-hinweis");
                builder.AddContent(35, zeile);
                builder.CloseElement();
            }

            builder.CloseElement();
        };

        // ═══ Karte 1: Vorlagenwahl, Herkunftszeile ═══

        /// <summary>Vorlagen-Einträge: die Profile der Liste; Profile ohne Werte im Wortlaut <c>Karte1EintragOhneWerte</c>.</summary>
        private IReadOnlyList<(int Platz, string Satz)> Vorlageneintraege
            => [.. Profile.Select((p, i) => (i + 1, p.OhneWerte ? Bereichstexte is { } bt ? string.Format(System.Globalization.CultureInfo.CurrentCulture, bt.Karte1EintragOhneWerte, p.Anzeige) : p.Anzeige : p.Anzeige))];

        /// <summary>
        /// Gruppentitel der Wahlleiste je Platz: je Typengruppe EIN Titel — alle ohne Werte →
        /// <c>Karte1GruppeOhneWerte</c>, alle ausgeliefert → <c>Karte1GruppeMuster</c>, sonst die Kategorie.
        /// Profile ohne Kategorie bleiben ohne Gruppe.
        /// </summary>
        private IReadOnlyDictionary<int, string> Vorlagengruppen
        {
            // Builds one title per non-empty category, then spreads that title over every position
            // that belongs to the category.
            get
            {
                var bt = Bereichstexte!;
                var cult = System.Globalization.CultureInfo.CurrentCulture;
                var plaetze = new Dictionary<int, string>();

                // Categories are keyed with ordinal comparison, so names differing only in case
                // form separate groups.
                var gruppen = new Dictionary<string, string>(StringComparer.Ordinal);
                // Profiles with an empty category are left out, so their positions get no map
                // entry and stand outside any group.
                foreach (var g in Profile.Where(p => p.Kategorie.Length > 0).GroupBy(p => p.Kategorie))
                {
                    // The all-without-values check comes first, so a category whose profiles all
                    // lack values gets Karte1GruppeOhneWerte even if they are all Ausgeliefert as
                    // well. Karte1GruppeMuster applies only when at least one profile has values
                    // and all are Ausgeliefert. A mixed category keeps its bare name.
                    gruppen[g.Key] = g.All(p => p.OhneWerte)
                        ? string.Format(cult, bt.Karte1GruppeOhneWerte, g.Key)
                        : g.All(p => p.Ausgeliefert)
                            ? string.Format(cult, bt.Karte1GruppeMuster, g.Key)
                            : g.Key;
                }

                // Every position whose category received a title maps to that title. For example,
                // category X at positions 1 and 3 yields {1: title, 3: title}.
                for (var i = 0; i < Profile.Count; i++)
                    if (gruppen.TryGetValue(Profile[i].Kategorie, out var titel))
                        plaetze[i + 1] = titel;
                return plaetze;
            }
        }

        /// <summary>Platz (1-basiert) des gewählten Profils in der Liste; null ohne Wahl.</summary>
        private int? Vorlagenplatz
        {
            get
            {
                // No selection in Bearbeitung gives null.
                if (Bearbeitung.GewaehltesProfil is not { } id) return null;
                // Linear search for the selected Id, where the first match wins. An Id not present
                // in the current list also gives null.
                for (var i = 0; i < Profile.Count; i++)
                    if (Profile[i].Id == id) return i + 1;
                return null;
            }
        }

        /// <summary>Vorlagenwahl: gültiger Platz → wählen, sonst Wahl aufheben.</summary>
        private async Task VorlageGewaehlt(int? platz)
        {
            // Only positions 1 to Count are accepted. With three profiles, position 2 selects
            // Profile[1].Id through Waehlen, which also invokes Geaendert.
            if (platz is { } nr && nr >= 1 && nr <= Profile.Count)
                await Waehlen(Profile[nr - 1].Id);
            else
            {
                // Null, 0 or an out-of-range position clears the selection in Bearbeitung and
                // notifies the parent.
                Bearbeitung.ProfilWaehlen(null);
                await Geaendert.InvokeAsync();
            }
        }

        /// <summary>
        /// Die Herkunftszeile unter der Menü-Zeile: bei Sammelbearbeitung deren Herkunft,
        /// ohne Herkunft <c>HerkunftKeine</c>, sonst der Satz <c>Karte1Status</c> /
        /// <c>Karte1StatusFehler</c> bzw. mit Kategorie <c>Karte1StatusKategorie</c> /
        /// <c>Karte1StatusFehlerKategorie</c>, dazu die Zahl von Hand gesetzter Werte und
        /// die Tasten «Nur Abweichungen» und «Kalender».
        /// </summary>
        private RenderFragment Herkunftszeile => builder =>
        {
            var bt = Bereichstexte!;

            // Paragraph for the no-origin case. It is called on at most one path per render, so
            // its fixed sequence numbers 0 to 3 appear only once.
            void Keine()
            {
                builder.OpenElement(0, "p");
                builder.AddAttribute(1, "class", "epos-gebg-hinweis epos-kond-herkunftszeile");
                builder.AddAttribute(2, "data-zustand", "keine");
                builder.AddContent(3, bt.HerkunftKeine);
                builder.CloseElement();
            }

            // In bulk editing, the Sammelherkunft text is shown if there is one, otherwise the
            // no-origin paragraph; the per-room sentence is skipped.
            if (Bearbeitung.Sammel != null)
            {
                if (Bearbeitung.Sammelherkunft is { } sammel)
                {
                    builder.OpenElement(4, "p");
                    builder.AddAttribute(5, "class", "epos-kond-herkunftszeile epos-kond-herkunftszeile--ok");
                    builder.AddAttribute(6, "role", "status");
                    builder.AddAttribute(7, "data-zustand", "sammel");
                    builder.AddContent(8, sammel);
                    builder.CloseElement();
                    return;
                }
                Keine();
                return;
            }

            var stand = Bearbeitung.Herkunftsstand;
            // A single room with no Herkunftsstand also falls back to the no-origin paragraph.
            if (stand == null)
            {
                Keine();
                return;
            }

            var cult = System.Globalization.CultureInfo.CurrentCulture;
            var kategorie = Bearbeitung.HerkunftKategorie;
            var gesetzt = Bearbeitung.HerkunftGesetzt;
            string satz;
            // There are four templates. With a category they receive {0} = name, {1} = category,
            // {2} = Ortname, {3} = gesetzt, {4} = Kalenderzahl and, in the error forms, {5} =
            // Ungueltig. Without a category that argument is dropped and the rest shift down by
            // one, so Ungueltig becomes {4}.
            if (kategorie.Length > 0)
                satz = Ungueltig != 0
                    ? string.Format(cult, bt.Karte1StatusFehlerKategorie, stand.Name, kategorie, Ortname, gesetzt, Kalenderzahl, Ungueltig)
                    : string.Format(cult, bt.Karte1StatusKategorie, stand.Name, kategorie, Ortname, gesetzt, Kalenderzahl);
            else
                satz = Ungueltig != 0
                    ? string.Format(cult, bt.Karte1StatusFehler, stand.Name, Ortname, gesetzt, Kalenderzahl, Ungueltig)
                    : string.Format(cult, bt.Karte1Status, stand.Name, Ortname, gesetzt, Kalenderzahl);
            var vonHand = Bearbeitung.HerkunftVonHand;

            builder.OpenElement(9, "div");
            // The CSS class and data-zustand both follow Ungueltig == 0, the same test the folded
            // pill uses.
            builder.AddAttribute(10, "class", "epos-kond-herkunftszeile " + (Ungueltig == 0 ? "epos-kond-herkunftszeile--ok" : "epos-kond-herkunftszeile--fehler"));
            builder.AddAttribute(11, "role", "status");
            builder.AddAttribute(12, "data-zustand", Ungueltig == 0 ? "ok" : "fehler");
            // The raw counts are exposed as data attributes next to the formatted sentence.
            builder.AddAttribute(13, "data-gesetzt", gesetzt);
            builder.AddAttribute(14, "data-hand", vonHand);
            builder.AddAttribute(15, "data-kalender", Kalenderzahl);

            builder.OpenElement(16, "span");
            builder.AddAttribute(17, "class", "epos-kond-herkunftszeile-satz");
            builder.AddContent(18, satz);
            builder.CloseElement();

            // Same hand-set wording as the folded view: nothing for 0, HerkunftHandEins for 1,
            // HerkunftHand with the count otherwise.
            if (vonHand > 0)
            {
                builder.OpenElement(19, "span");
                builder.AddAttribute(20, "class", "epos-kond-herkunftszeile-hand");
                builder.AddContent(21, vonHand == 1 ? bt.HerkunftHandEins : string.Format(cult, bt.HerkunftHand, vonHand));
                builder.CloseElement();
            }

            // These buttons appear only with a callback and invoke it directly, without going
            // through Nebenhandlung as the folded view does.
            if (NurAbweichungenZeigen.HasDelegate)
            {
                builder.OpenElement(22, "button");
                builder.AddAttribute(23, "type", "button");
                builder.AddAttribute(24, "class", "epos-knopf epos-np-klein epos-np-nurabw");
                builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NurAbweichungenZeigen.InvokeAsync()));
                builder.AddContent(26, bt.Karte1NurAbweichungen);
                builder.CloseElement();
            }

            if (KalenderAnsehen.HasDelegate)
            {
                builder.OpenElement(27, "button");
                builder.AddAttribute(28, "type", "button");
                builder.AddAttribute(29, "class", "epos-knopf epos-np-klein epos-np-kalender");
                builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => KalenderAnsehen.InvokeAsync()));
                builder.AddContent(31, bt.Karte1Kalender);
                builder.CloseElement();
            }

            builder.CloseElement();
        };
    }
}
