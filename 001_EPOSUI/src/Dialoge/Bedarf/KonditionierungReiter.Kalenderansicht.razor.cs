    /*
     * Builds the calendar view of the conditioning tab by hand as a Blazor render fragment. The
     * view holds a header with one tab per size, an optional location picker, the action buttons
     * and an overflow menu, then an optional preview table of the default values, and finally
     * either the calendar section component or the plain details. Buttons either call into
     * Bearbeitung (often through Rueckruf) or flip fields such as _vuOffen and _kalMehrOffen,
     * which the next render reads back. AblaufBWeiter answers the help strip's step advance and
     * steers the section component through the reference captured while rendering. Each render
     * also stores the current size in _groesse and, with MitKalenderbedienung, calls
     * Bearbeitung.Kalenderansicht(g) before any markup is written.
     */
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EPOS.UI.Bausteine;
    using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
    using EPOS.UI.Standards;
    using HuelleTexte = EPOS.UI.Dialoge.Bedarf.GebaeudeHuelleTexte;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using WindowsFormsApplication1;
    using r = WindowsFormsApplication1.MyResource.Resource;

    namespace EPOS.UI.Dialoge.Bedarf
    {
        public partial class KonditionierungReiter
        {
            /// <summary>
            /// Der Kurzschein des Ablaufbands: Schritt 4 (Feiertag) schlägt die
            /// hinterlegte Regel auf (Ankerkarte feiertage); Schritt 5 blendet den Vorschaublock
            /// des Abschnitts ein.
            /// </summary>
            private void AblaufBWeiter(int schritt)
            {
                // Only steps 4 and 5 change anything here; any other step number falls through to
                // the rerender alone.
                if (schritt == 4)
                {
                    // Null-conditional because _kalbAbschnitt is set only by the reference capture
                    // of the section component, and that component is rendered only when
                    // MitKalenderbedienung holds.
                    _kalbAbschnitt?.KartenZeigen();
                    // Marks the holiday card's check anchor as pending. The anchor name comes from
                    // the section component's own helper, so this code and that component name the
                    // same card.
                    A.Anstehend = Bearbeitung.Anker(KalenderbedienungAbschnitt.Kartenpruefanker("feiertage"));
                }
                else if (schritt == 5)
                {
                    // This flag reaches the section component as VorschauHervor on the next
                    // render; the second flag is only set here.
                    _ablaufBVorschau = true;
                    _ablaufBVorschauRollen = true;
                }

                // Requests a rerender so the changed flags and the pending anchor reach the
                // markup.
                StateHasChanged();
            }

            // --- Die Kalenderansicht -----------------------------------

            /// <summary>
            /// Die Kalenderansicht: die Kalendermarken, die Kopfleiste mit ihren Knöpfen, die
            /// Vorlagen-Vorschau und die Kalendereinbindung der Belegung.
            /// </summary>
            private RenderFragment Kalenderansicht => b =>
            {
                // The size is read once and reused, so every part of this render refers to the
                // same size even if A.Groesse changes during it.
                KonditionierungGroesse g = A.Groesse;
                _groesse = g;

                // Runs on every render before any element is opened, so whatever it prepares for
                // size g is in place before the section component receives its parameters.
                if (Bearbeitung.MitKalenderbedienung)
                    Bearbeitung.Kalenderansicht(g);

                // The sequence numbers (553 to 722) are fixed per source position, which Blazor's
                // diffing relies on. Inside the loops, each iteration reuses the same numbers.
                b.OpenElement(553, "div");
                b.AddAttribute(554, "class", "epos-kond-kalenderansicht");
                b.AddAttribute(555, "data-ansicht", "kalender");
                // The enum is cast to int, so the attribute carries the numeric size value rather
                // than its name.
                b.AddAttribute(556, "data-groesse", (int)g);

                // The help strip is rendered only when MitAblaufB holds. Its Weiter callback is
                // AblaufBWeiter, which is how steps 4 and 5 act on this view.
                if (MitAblaufB)
                {
                    b.OpenComponent<Hilfeleiste>(557);
                    b.AddComponentParameter(558, "Titel", r.KOND_ABLAUFB_TITEL);
                    b.AddComponentParameter(559, "Schritte", AblaufBSchritte);
                    b.AddComponentParameter(560, "Start", 3);
                    b.AddComponentParameter(561, "Merkschluessel", KonditionierungReiter.ABLAUFB_MERKER);
                    b.AddComponentParameter(562, "Ablage", AblaufBAblage);
                    b.AddComponentParameter(563, "AufText", r.KOND_ABLAUFB_AUF);
                    b.AddComponentParameter(564, "ZuText", r.GEBG_ABLAUF_ZU);
                    b.AddComponentParameter(565, "WeiterText", r.GEBG_ABLAUF_WEITER);
                    b.AddComponentParameter(566, "Klasse", "epos-kond-ablaufb");
                    b.AddComponentParameter(567, "Weiter", EventCallback.Factory.Create<int>(this, AblaufBWeiter));
                    // Keeps the help strip instance in _ablaufB once it has rendered.
                    b.AddComponentReferenceCapture(568, x => _ablaufB = (Hilfeleiste)x);
                    b.CloseComponent();
                }

                b.OpenElement(569, "div");
                b.AddAttribute(570, "class", "epos-kond-kal-kopf");
                // The header carries the size-specific check anchor from KalenderPruefanker(g), so
                // it changes together with the selected tab.
                b.AddAttribute(571, "data-pruefanker", Bearbeitung.Anker(KonditionierungBearbeitung.KalenderPruefanker(g)));
                // tabindex -1 lets script move focus to the header while keeping it out of the Tab
                // order.
                b.AddAttribute(572, "tabindex", "-1");
                b.OpenElement(573, "h3");
                b.AddAttribute(574, "class", "epos-kond-kal-titel");
                b.AddContent(575, Texte.LabelJkKalender);
                b.CloseElement();
                // The property pattern binds a non-null Zielwahl to kzw. Without a target choice
                // the location picker is left out entirely.
                if (Zielwahl is { } kzw)
                {
                    b.OpenElement(576, "span");
                    b.AddAttribute(577, "class", "epos-kond-kal-ort");
                    b.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(578);
                    b.AddComponentParameter(579, "Bezeichnung", Bereichstexte.KalOrt);
                    b.AddComponentParameter(580, "Eintraege", kzw.Eintraege);
                    b.AddComponentParameter(581, "Auswahl", kzw.Auswahl);
                    // Gesperrt is keyed by entry. Its keys alone form the list of blocked entries,
                    // and the whole map supplies the hint shown for each one.
                    b.AddComponentParameter(582, "GesperrteEintraege", kzw.Gesperrt.Keys.ToList());
                    b.AddComponentParameter(583, "GesperrtHinweise", kzw.Gesperrt);
                    b.AddComponentParameter(584, "Titel", Bereichstexte.GiltFuerHinweis);
                    b.AddComponentParameter(585, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, kzw.Gewaehlt));
                    b.CloseComponent();
                    b.CloseElement();
                }

                b.OpenElement(586, "div");
                b.AddAttribute(587, "class", "epos-kond-kal-reiter");
                b.AddAttribute(588, "role", "tablist");
                b.AddAttribute(589, "aria-label", Texte.LabelGroesse);
                // One tab button per size in KonditionierungDaten.Alle. Only the selected tab gets
                // tabindex 0 and all others get -1, so Tab lands on the selected size alone.
                foreach (KonditionierungGroesse marke in KonditionierungDaten.Alle)
                {
                    // The lambda for onclick captures m, so each button switches to its own size.
                    KonditionierungGroesse m = marke;
                    bool gewaehlt = m == g;
                    b.OpenElement(590, "button");
                    b.AddAttribute(591, "type", "button");
                    b.AddAttribute(592, "role", "tab");
                    b.AddAttribute(593, "class", "epos-knopf epos-kond-kal-groesse " + (gewaehlt ? "epos-knopf--gewaehlt" : ""));
                    b.AddAttribute(594, "aria-selected", gewaehlt ? "true" : "false");
                    b.AddAttribute(595, "tabindex", gewaehlt ? 0 : -1);
                    b.AddAttribute(596, "data-groesse", (int)m);
                    b.AddAttribute(597, "data-marke", Markenart(Bearbeitung, m));
                    b.AddAttribute(598, "title", Kalendermarke(m));
                    b.AddAttribute(599, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GroesseZeigen(m)));
                    // Keying each button by its size lets diffing match the buttons across renders
                    // by size instead of by position.
                    b.SetKey(m);
                    b.AddContent(600, Bearbeitung.Groessenname(m));
                    b.AddMarkupContent(601, "\r\n                            ");
                    b.OpenElement(602, "span");
                    b.AddAttribute(603, "class", "epos-kond-kal-marke");
                    b.AddContent(604, Kalendermarke(m));
                    b.CloseElement();
                    b.CloseElement();
                }
                b.CloseElement();

                // Formatted with the current culture. The same text serves as both tooltip and
                // content, so it can still be read on hover when the span is cut short.
                string kopfzusatz = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Texte.TextJkKopf, WochentagJan1Name);
                b.OpenElement(605, "span");
                b.AddAttribute(606, "class", "epos-leisezeile epos-kond-kal-zusatz epos-kond-nurbreit");
                b.AddAttribute(607, "title", kopfzusatz);
                b.AddContent(608, kopfzusatz);
                b.CloseElement();
                b.AddMarkupContent(609, "\r\n                ");
                b.OpenElement(610, "span");
                b.AddAttribute(611, "class", "epos-kond-kal-kopfrechts");
                // The defaults button needs edit mode, MitWeg and no lock from VorgabenSperre over
                // the current default rows. Those rows are computed here on every render, even
                // while the preview is closed.
                if (!Lesemodus && Bearbeitung.MitWeg && VorgabenSperre(Vorgabenzeilen()) == null)
                {
                    b.OpenElement(612, "button");
                    b.AddAttribute(613, "type", "button");
                    b.AddAttribute(614, "class", "epos-knopf epos-kond-kal-vu");
                    b.AddAttribute(615, "aria-expanded", _vuOffen ? "true" : "false");
                    b.AddAttribute(616, "title", Bereichstexte.KalVuHerkunft);
                    // Opens the preview with null as its argument; the result shows up through
                    // _vuOffen on the next render.
                    b.AddAttribute(617, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VorgabenOeffnen(null)));
                    b.AddContent(618, Bereichstexte.KalVu);
                    b.CloseElement();
                }
                // The back button has no condition, so it also appears in read mode.
                b.OpenElement(619, "button");
                b.AddAttribute(620, "type", "button");
                b.AddAttribute(621, "class", "epos-knopf epos-kond-kal-zurueck");
                b.AddAttribute(622, "title", Bereichstexte.KalZurueckHinweis);
                b.AddAttribute(623, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorgabenZeigen));
                b.AddContent(624, Bereichstexte.KalZurueck);
                b.CloseElement();
                // Discard is offered only for a calendar that already exists for g and only when
                // Bearbeitung offers the action. It runs through Rueckruf with Verwerfen as its
                // kind and passes true as the second argument.
                if (!Lesemodus && Bearbeitung.Angelegt(g) && Bearbeitung.Bietet(KonditionierungHandlung.Verwerfen))
                {
                    b.OpenElement(625, "button");
                    b.AddAttribute(626, "type", "button");
                    b.AddAttribute(627, "class", "epos-knopf epos-kond-kal-verwerfen");
                    b.AddAttribute(628, "title", Bereichstexte.KalVerwerfen + " " + Bereichstexte.KalVerwerfenHinweis);
                    b.AddAttribute(629, "aria-label", Bereichstexte.KalVerwerfen);
                    b.AddAttribute(630, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                        Rueckruf(KonditionierungHandlung.Verwerfen, () => Bearbeitung.Verwerfen(g, true))));
                    b.AddContent(631, Bereichstexte.KalVerwerfenKurz);
                    b.CloseElement();
                }
                // The negated Angelegt(g) makes Create and Discard mutually exclusive for the same
                // size, so at most one of the two appears.
                if (!Lesemodus && !Bearbeitung.Angelegt(g) && Bearbeitung.Bietet(KonditionierungHandlung.Anlegen))
                {
                    // Im Kühlungszweig trägt der gesperrte Knopf die Abweisung als Schein.
                    string? anlegesperre = g == KonditionierungGroesse.Kuehlen ? Kuehlsperre : null;
                    // Here the button is only marked with aria-disabled and not truly disabled. A
                    // disabled button would fire no click, whereas this one still reports the
                    // refusal text through Verweigert.
                    if (anlegesperre != null)
                    {
                        b.OpenElement(632, "button");
                        b.AddAttribute(633, "type", "button");
                        b.AddAttribute(634, "class", "epos-knopf epos-kond-kal-anlegen epos-kond-gesperrt");
                        b.AddAttribute(635, "aria-disabled", "true");
                        b.AddAttribute(636, "title", anlegesperre);
                        b.AddAttribute(637, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Verweigert(anlegesperre)));
                        b.AddContent(638, Texte.KnopfKalenderAnlegen);
                        b.CloseElement();
                    }
                    else
                    {
                        b.OpenElement(639, "button");
                        b.AddAttribute(640, "type", "button");
                        b.AddAttribute(641, "class", "epos-knopf epos-kond-kal-anlegen");
                        b.AddAttribute(642, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                            Rueckruf(KonditionierungHandlung.Anlegen, () => Bearbeitung.Anlegen(g))));
                        b.AddContent(643, Texte.KnopfKalenderAnlegen);
                        b.CloseElement();
                    }
                }
                // The transfer button needs MitUebertragungHier, edit mode and no Altweg, and it
                // opens the transfer for the current size.
                if (MitUebertragungHier && !Lesemodus && !Altweg)
                {
                    b.OpenElement(644, "button");
                    b.AddAttribute(645, "type", "button");
                    b.AddAttribute(646, "class", "epos-knopf epos-kond-kal-uebertragen");
                    b.AddAttribute(647, "title", UebertragenTexte.BtnOeffnen + " " + UebertragenTexte.BtnOeffnenHinweis);
                    b.AddAttribute(648, "aria-label", UebertragenTexte.BtnOeffnen);
                    b.AddAttribute(649, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UebertragenOeffnen(g)));
                    b.AddContent(650, Bereichstexte.KalUebertragenKurz);
                    b.CloseElement();
                }
                // Adds the overflow menu at the right end of the header. The fragment writes
                // nothing when neither of its entries applies.
                b.AddContent(651, KalenderMehr(Bereichstexte, g));
                b.CloseElement();

                // Closes the header div; the tab list and the right-hand span were closed above.
                b.CloseElement();

                // The rows are computed only while the preview is open. Otherwise an empty array
                // makes the table loop below run zero times.
                IReadOnlyList<Vorgabewirkung> wirkungenVv = _vuOffen ? Vorgabenzeilen()
                    : Array.Empty<Vorgabewirkung>();

                if (_vuOffen)
                {
                    b.OpenElement(652, "div");
                    b.AddAttribute(653, "class", "epos-kond-kal-vu-vorschau");
                    b.AddAttribute(654, "role", "group");
                    b.AddAttribute(655, "aria-label", Bereichstexte.KalVu);
                    b.OpenElement(656, "p");
                    b.AddAttribute(657, "class", "epos-leisezeile");
                    // A zone gets a fixed sentence, and a building gets the profile's display name
                    // filled in. If there is no profile, an empty string is inserted.
                    b.AddContent(658, Bearbeitung.IstZone ? Bereichstexte.KalVuZone
                        : string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            Bereichstexte.KalVuGebaeude, Bearbeitung.Vorgabenprofil()?.Anzeige ?? ""));
                    b.CloseElement();

                    b.AddMarkupContent(659, "\r\n                    ");
                    b.OpenElement(660, "div");
                    b.AddAttribute(661, "class", "epos-raster-huelle");
                    b.OpenElement(662, "table");
                    b.AddAttribute(663, "class", "epos-raster epos-kond-kal-vu-tabelle");
                    b.OpenElement(664, "thead");
                    b.OpenElement(665, "tr");
                    b.OpenElement(666, "th");
                    b.AddContent(667, Bereichstexte.KalVuFeld);
                    b.CloseElement();
                    b.OpenElement(668, "th");
                    b.AddContent(669, Bereichstexte.KalVuJetzt);
                    b.CloseElement();
                    b.OpenElement(670, "th");
                    b.AddContent(671, Bereichstexte.KalVuDanach);
                    b.CloseElement();
                    b.OpenElement(672, "th");
                    b.AddContent(673, Bereichstexte.KalVuWirkung);
                    b.CloseElement();
                    b.CloseElement();
                    b.CloseElement();
                    b.AddMarkupContent(674, "\r\n                            ");
                    b.OpenElement(675, "tbody");
                    foreach (Vorgabewirkung wirkt in wirkungenVv)
                    {
                        b.OpenElement(676, "tr");
                        // The row is marked 1 or 0 so replaced and kept values can be told apart
                        // in the markup.
                        b.AddAttribute(677, "data-ersetzt", wirkt.Ersetzt ? "1" : "0");
                        b.OpenElement(678, "td");
                        b.AddContent(679, wirkt.Feld);
                        b.CloseElement();
                        b.OpenElement(680, "td");
                        b.AddContent(681, wirkt.Jetzt);
                        b.CloseElement();
                        b.OpenElement(682, "td");
                        // The After column always shows the resulting value. For example, with
                        // Jetzt "20 °C" and Ersetzt false, both columns read "20 °C" and the last
                        // column shows the kept text.
                        b.AddContent(683, wirkt.Ersetzt ? wirkt.Danach : wirkt.Jetzt);
                        b.CloseElement();
                        b.AddMarkupContent(684, "\r\n                                        ");
                        b.OpenElement(685, "td");
                        b.AddContent(686, wirkt.Ersetzt ? Bereichstexte.KalVuErsetzt : Bereichstexte.KalVuBleibt);
                        b.CloseElement();
                        b.CloseElement();
                    }
                    b.CloseElement();
                    b.CloseElement();
                    b.CloseElement();

                    b.AddMarkupContent(687, "\r\n                    ");
                    b.OpenElement(688, "p");
                    b.AddAttribute(689, "class", "epos-leisezeile");
                    b.AddContent(690, Bereichstexte.KalVuAusnahmen);
                    b.CloseElement();

                    b.AddMarkupContent(691, "\r\n                    ");
                    b.OpenElement(692, "div");
                    b.AddAttribute(693, "class", "epos-zeilenknoepfe");
                    b.OpenElement(694, "button");
                    b.AddAttribute(695, "type", "button");
                    b.AddAttribute(696, "class", "epos-knopf epos-knopf--primaer epos-kond-kal-vu-ok");
                    // Confirming hands over to VorgabenUebernehmen.
                    b.AddAttribute(697, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorgabenUebernehmen));
                    b.AddContent(698, Bereichstexte.KalVuOk);
                    b.CloseElement();
                    b.AddMarkupContent(699, "\r\n                        ");
                    b.OpenElement(700, "button");
                    b.AddAttribute(701, "type", "button");
                    b.AddAttribute(702, "class", "epos-knopf epos-kond-kal-vu-abbrechen");
                    // Cancel only closes the preview. The rows are dropped because the next render
                    // gets an empty array again.
                    b.AddAttribute(703, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _vuOffen = false));
                    b.AddContent(704, Bereichstexte.KalVuAbbrechen);
                    b.CloseElement();
                    b.CloseElement();
                    b.CloseElement();
                }

                // With calendar operation, the section component takes over the calendar body;
                // otherwise only the details fragment is rendered.
                if (Bearbeitung.MitKalenderbedienung)
                {
                    // Die Kalendereinbindung des Abschnitts; der Schlüssel trennt Zweig und Ansicht.
                    b.OpenComponent<KalenderbedienungAbschnitt>(705);
                    b.AddComponentParameter(706, "Bearbeitung", Bearbeitung);
                    b.AddComponentParameter(707, "Groesse", g);
                    b.AddComponentParameter(708, "Texte", Texte);
                    // The day names come from the building envelope texts, not from Texte.
                    b.AddComponentParameter(709, "Tagesnamen", HuelleTexte.Uebergabe.Raster.Tagesnamen);
                    b.AddComponentParameter(710, "Bereichsform", true);
                    b.AddComponentParameter(711, "VorschauHervor", _ablaufBVorschau);
                    // Gruppe {Gebäudetext}, die/der ist "{Kühlung} {Gebäude/Zone}".
                    b.AddComponentParameter(712, "GruppeGroesse",
                        string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            Texte.JkGruppeGroesse, Bearbeitung.Groessenname(g), Ort));
                    b.AddComponentParameter(713, "ZuruecknehmenAktion", EventCallback.Factory.Create(this, Zuruecknehmen));
                    // A null reason means undo is possible. In read mode, or when Rueckbearbeitung
                    // cannot undo, the nothing-to-undo text is passed as the reason.
                    b.AddComponentParameter(714, "ZuruecknehmenGrund", Lesemodus ? Texte.GrundNichtsZurueck
                        : (Rueckbearbeitung.KannZuruecknehmen ? null : Texte.GrundNichtsZurueck));
                    // The cast is needed because the parameter value is typed object, and a method
                    // group cannot convert to object without a delegate type.
                    b.AddComponentParameter(715, "Tageswerte", (Func<KonditionierungGroesse, JahreskalenderTag, string?>)Tageswerte);
                    b.AddComponentParameter(716, "Einzelheiten", KalenderEinzelheiten(Bereichstexte, g));
                    b.AddComponentParameter(717, "EinzelnOffen", A.KalenderEinzelnOffen);
                    // Together with EinzelnOffen this forms a two-way binding, and the open state
                    // of the single-day details lives in A.
                    b.AddComponentParameter(718, "EinzelnOffenChanged", EventCallback.Factory.Create<bool>(this, o => A.KalenderEinzelnOffen = o));
                    b.AddComponentParameter(719, "Geaendert", InhaltGeaendert);
                    b.AddComponentParameter(720, "Verweigert", EventCallback.Factory.Create<string>(this, Verweigert));
                    // The key joins the anchor start and the numeric size, for example "X|1". When
                    // either part changes, Blazor drops the old component instance and creates a
                    // new one, so no internal state carries over between branch or size.
                    b.SetKey($"{Bearbeitung.Ankeranfang}|{(int)g}");
                    // Fills _kalbAbschnitt, which AblaufBWeiter uses for step 4.
                    b.AddComponentReferenceCapture(721, x => _kalbAbschnitt = (KalenderbedienungAbschnitt)x);
                    b.CloseComponent();
                }
                else
                {
                    // Without calendar operation, the same details fragment is written inline.
                    b.AddContent(722, KalenderEinzelheiten(Bereichstexte, g));
                }

                // Closes the outer view div opened at the start of the fragment.
                b.CloseElement();
            };

            /// <summary>
            /// Das Mehr-Menü der Kalenderansicht: die «Matrix»-Erneuerung des
            /// angelegten Kalenders und der «Vorlagen verwalten»-Eintrag des Verwaltungsfensters.
            /// Greift keiner der beiden, entfällt das Menü.
            /// </summary>
            private RenderFragment KalenderMehr(GebaeudebereichTexte t, KonditionierungGroesse g)
            {
                return b =>
                {
                    // Matrix renewal requires edit mode, an existing calendar for g and the action
                    // being offered.
                    bool kannMatrix = !Lesemodus && Bearbeitung.Angelegt(g)
                        && Bearbeitung.Bietet(KonditionierungHandlung.MatrixErneut);
                    // The manage entry requires edit mode, a bound VorlagenVerwalten callback and
                    // MitVerwaltung.
                    bool kannVerwalten = !Lesemodus && VorlagenVerwalten.HasDelegate
                        && Bearbeitung.MitVerwaltung;
                    // The fragment then writes nothing, so neither the trigger button nor the menu
                    // appears.
                    if (!kannMatrix && !kannVerwalten)
                        return;

                    b.OpenElement(723, "span");
                    b.AddAttribute(724, "class", "epos-kond-kal-mehr");
                    // The key handler sits on the wrapping span, so key events bubbling up from
                    // the trigger and from the menu items reach KalMehrTaste.
                    b.AddAttribute(725, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, KalMehrTaste));

                    b.OpenElement(726, "button");
                    b.AddAttribute(727, "type", "button");
                    b.AddAttribute(728, "class", "epos-knopf epos-kond-kal-mehrknopf");
                    b.AddAttribute(729, "aria-haspopup", "menu");
                    b.AddAttribute(730, "aria-expanded", _kalMehrOffen ? "true" : "false");
                    b.AddAttribute(731, "title", t.KalMehrHinweis);
                    // The trigger toggles the menu, and aria-expanded reports the same flag.
                    b.AddAttribute(732, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _kalMehrOffen = !_kalMehrOffen));
                    b.AddContent(733, t.KalMehr);
                    b.CloseElement();

                    // The menu items exist in the markup only while the menu is open.
                    if (_kalMehrOffen)
                    {
                        b.OpenElement(734, "span");
                        b.AddAttribute(735, "class", "epos-np-menue epos-kond-kal-menue");
                        b.AddAttribute(736, "role", "menu");
                        if (kannMatrix)
                        {
                            b.OpenElement(737, "button");
                            b.AddAttribute(738, "type", "button");
                            b.AddAttribute(739, "role", "menuitem");
                            b.AddAttribute(740, "class", "epos-np-menuepunkt epos-kond-kal-matrix-erneut");
                            // The menu is closed before the renewal, and Geaendert is awaited
                            // afterwards so the parent learns of the change.
                            b.AddAttribute(741, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                            {
                                _kalMehrOffen = false;
                                Bearbeitung.MatrixErneut(g);
                                await Geaendert.InvokeAsync();
                            }));
                            b.AddContent(742, Texte.KnopfMatrixErneut);
                            b.CloseElement();
                        }
                        if (kannVerwalten)
                        {
                            b.OpenElement(743, "button");
                            b.AddAttribute(744, "type", "button");
                            b.AddAttribute(745, "role", "menuitem");
                            b.AddAttribute(746, "class", "epos-np-menuepunkt epos-kond-kal-verwalten");
                            b.AddAttribute(747, "title", Texte.LabelVerwaltung);
                            b.AddAttribute(748, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                            {
                                // The menu is closed before the manage window opens.
                                _kalMehrOffen = false;
                                // Der Kalenderreiter bleibt nach dem Schließen des
                                // Verwaltungsfensters zu sehen.
                                Bearbeitung.KalenderOffenHalten = true;
                                // The callback's task is returned so the event handling waits for
                                // it.
                                return VorlagenVerwalten.InvokeAsync(g);
                            }));
                            // For example, "Vorlagen verwalten" becomes "Vorlagen verwalten…",
                            // while a text that already ends with the ellipsis stays as it is.
                            b.AddContent(749, MitAuslassung(Texte.KnopfVorlagenVerwalten));
                            b.CloseElement();
                        }
                        b.CloseElement();
                    }
                    b.CloseElement();
                };
            }

            /// <summary>
            /// Escape closes the overflow menu; every other key is ignored.
            /// </summary>
            private void KalMehrTaste(KeyboardEventArgs e)
            {
                if (e.Key == "Escape")
                    _kalMehrOffen = false;
            }

            /// <summary>
            /// Drei Punkte markieren, dass die Wirkung im Dialog liegt.
            /// </summary>
            private static string MitAuslassung(string text)
                => text.EndsWith('…') ? text : text + "…";
        }
    }
