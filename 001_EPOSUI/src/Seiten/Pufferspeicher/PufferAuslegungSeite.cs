/*
 * Builds the result step of the buffer-sizing page as a Blazor RenderFragment, reading the page's
 * state: the computed result in _ergebnis, the trial-run outcome in _probelauf, and the takeover
 * fields. It emits one outer div whose content depends on the result state. That content is an
 * empty-state line, an error banner, or a series of Gruppenkopf sections: zones and
 * recommendation, key figures, neighbouring sizes, trial run, warnings and takeover. Buttons route
 * clicks to page methods through EventCallback with the page as receiver, and inputs write
 * straight back into fields such as _ziel, _bezeichner, _sperrprofilSchreiben and _kandidatWahl.
 * Optional parts appear only when their data or the matching service in Dienste is present, and a
 * staleness notice with a recalculate button follows whichever state was rendered.
 */
using System;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>
/// Seite zur Pufferspeicherauslegung.
/// </summary>
public partial class PufferAuslegungSeite
{
    /// <summary>Schritt 4 — das Ergebnis der Auslegung.</summary>
    private RenderFragment SchrittErgebnis => builder =>
    {
        // The sequence numbers passed to every builder call are fixed literals tied to their
        // source position, and the renderer compares them between renders. When editing, give each
        // new call its own literal in increasing order and keep loop bodies on the same literals
        // for every iteration instead of computing them. This outer div is closed by the very last
        // CloseElement of the fragment.
        builder.OpenElement(585, "div");
        builder.AddAttribute(586, "class", "epos-pausl-schritt epos-pausl-schritt--ergebnis");
        // Three mutually exclusive states are handled: no result or an empty one shows a quiet
        // line, an error shows a banner, and anything else renders the full result. The null check
        // must come first because the Zustand comparison would otherwise dereference a missing
        // result.
        if (_ergebnis == null || _ergebnis.Zustand == PufferErgebnisZustand.Leer)
        {
            builder.OpenElement(587, "p");
            builder.AddAttribute(588, "class", "epos-leisezeile epos-pausl-ergebnis-leer");
            builder.AddContent(589, Texte.ErgebnisLeer);
            builder.CloseElement();
        }
        else if (_ergebnis.Zustand == PufferErgebnisZustand.Fehler)
        {
            // In the error state only the banner is shown, with the reason text from the result;
            // none of the result groups below are built.
            builder.OpenComponent<Warnbanner>(590);
            builder.AddComponentParameter(591, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(592, "Text", _ergebnis.Grund);
            builder.CloseComponent();
        }
        else
        {
            // The result is copied into a local so that every child-content lambda below works on
            // the same result object. Those lambdas run later, when each Gruppenkopf renders its
            // content, not while this fragment runs.
            var e = _ergebnis;
            // kz holds the derived key figures; the recommendation row and the key-figure group
            // both read from it.
            var kz = e.Kennzahlen;

            builder.OpenComponent<Gruppenkopf>(593);
            builder.AddComponentParameter(594, "Titel", Texte.GruppeZonen);
            // The header total shows the recommended volume, not the zone sum; the sum row further
            // down shows SummeL separately, so the two can differ.
            builder.AddComponentParameter(595, "Summe", Z(e.EmpfehlungL, "N0") + " l");
            // Child content is rendered through the lambda's own builder, inhalt; writing to the
            // outer builder inside it would place markup outside the group.
            builder.AddAttribute(596, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenElement(597, "table");
                inhalt.AddAttribute(598, "class", "epos-raster epos-pausl-zonen");
                inhalt.OpenElement(599, "thead");
                inhalt.OpenElement(600, "tr");
                inhalt.OpenElement(601, "th");
                inhalt.AddContent(602, Texte.SpalteZone);
                inhalt.CloseElement();
                inhalt.OpenElement(604, "th");
                inhalt.AddContent(605, Texte.SpalteBemessend);
                inhalt.CloseElement();
                inhalt.OpenElement(607, "th");
                inhalt.AddContent(608, Texte.SpalteVolumen);
                inhalt.CloseElement();
                inhalt.CloseElement();
                inhalt.CloseElement();
                inhalt.OpenElement(610, "tbody");
                // One row per zone, in the order the result lists them.
                foreach (var z in e.Zonen)
                {
                    inhalt.OpenElement(611, "tr");
                    inhalt.AddAttribute(612, "data-zone", z.Zone);
                    // Rows are keyed by zone so the diff matches them by identity when the list
                    // changes; the renderer rejects two sibling rows with the same key, so zone
                    // values must be unique within a result.
                    inhalt.SetKey(z.Zone);
                    inhalt.OpenElement(613, "td");
                    inhalt.AddContent(614, z.Name);
                    inhalt.CloseElement();
                    inhalt.OpenElement(616, "td");
                    // A zone needing no buffer shows the no-buffer text instead of the name of its
                    // sizing case.
                    inhalt.AddContent(617, z.KeinPuffer ? Texte.KeinPuffer : z.BemessendName);
                    inhalt.CloseElement();
                    inhalt.OpenElement(619, "td");
                    inhalt.AddContent(620, Z(z.VolumenL, "N0") + " l");
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                }
                // The sum row follows the zone rows directly inside the same tbody.
                inhalt.OpenElement(621, "tr");
                inhalt.AddAttribute(622, "class", "epos-pausl-summe");
                inhalt.OpenElement(623, "td");
                inhalt.AddContent(624, Texte.Summe);
                inhalt.CloseElement();
                // The empty middle cell keeps the sum row aligned with the three header columns.
                inhalt.AddMarkupContent(625, "<td></td>");
                inhalt.OpenElement(626, "td");
                inhalt.AddContent(627, Z(e.SummeL, "N0") + " l");
                inhalt.CloseElement();
                inhalt.CloseElement();
                inhalt.OpenElement(629, "tr");
                inhalt.AddAttribute(630, "class", "epos-pausl-empfehlung");
                inhalt.OpenElement(631, "td");
                inhalt.AddContent(632, Texte.Empfehlung);
                inhalt.CloseElement();
                inhalt.OpenElement(634, "td");
                // The middle cell names what sized the overall recommendation, matching the column
                // that shows the sizing case per zone.
                inhalt.AddContent(635, e.Bemessend);
                inhalt.CloseElement();
                inhalt.OpenElement(637, "td");
                // With a positive recommendation the line combines litres and storage capacity in
                // kWh; with zero or less it falls back to the no-buffer text. The same zero case
                // also skips the neighbouring-sizes group further down.
                inhalt.AddContent(638, e.EmpfehlungL > 0 ? Format(Texte.EmpfehlungZeile, Z(e.EmpfehlungL, "N0"), Z(kz.KapazitaetKwh, "N1")) : Texte.KeinPuffer);
                inhalt.CloseElement();
                inhalt.CloseElement();
                // Closes the tbody, and the next call closes the table, so the notes below sit
                // outside the table.
                inhalt.CloseElement();
                inhalt.CloseElement();
                // Flags on the result add quiet notes under the table, each independent of the
                // other, so none, one or both can appear.
                if (e.UeberListenende)
                {
                    inhalt.OpenElement(639, "p");
                    inhalt.AddAttribute(640, "class", "epos-leisezeile");
                    inhalt.AddContent(641, Texte.UeberListenende);
                    inhalt.CloseElement();
                }
                if (e.AnPraxisgrenze)
                {
                    inhalt.OpenElement(642, "p");
                    inhalt.AddAttribute(643, "class", "epos-leisezeile epos-pausl-praxisgrenze");
                    inhalt.AddContent(644, Texte.AnPraxisgrenze);
                    inhalt.CloseElement();
                }
                inhalt.OpenElement(645, "div");
                inhalt.AddAttribute(646, "class", "epos-pausl-zeile epos-pausl-katalog");
                inhalt.OpenElement(647, "span");
                inhalt.AddAttribute(648, "class", "epos-pausl-beschriftung");
                inhalt.AddContent(649, Texte.Katalogvorschlag);
                inhalt.CloseElement();
                inhalt.OpenElement(651, "span");
                // An empty catalogue proposal shows the "none" text; the proposal is read through
                // Length, so it is expected to be a non-null string.
                inhalt.AddContent(652, e.Katalogvorschlag.Length > 0 ? e.Katalogvorschlag : Texte.KatalogKeiner);
                inhalt.CloseElement();
                inhalt.CloseElement();
            }));
            builder.CloseComponent();

            // The output of KlassenfelderErgebnis for this result is placed between the zone group
            // and the key-figure group.
            builder.AddContent(653, KlassenfelderErgebnis(e));

            builder.OpenComponent<Gruppenkopf>(654);
            builder.AddComponentParameter(655, "Titel", Texte.GruppeKennzahlen);
            builder.AddAttribute(656, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenElement(657, "div");
                inhalt.AddAttribute(658, "class", "epos-pausl-kennzahlen");
                // The start counts appear only when an operating picture is available; without it
                // the group begins with the loss figure.
                if (Betriebsbild is { } b)
                {
                    inhalt.AddContent(659, Kennzahl(Texte.KzStartsTag, Z(b.StartsJeTag, "N1"), "epos-pausl-kz-starts-tag"));
                    inhalt.AddContent(660, Kennzahl(Texte.KzStartsJahr, Z(b.StartsHeizperiode, "N0"), "epos-pausl-kz-starts-jahr"));
                }
                // The daily-loss value is built by Verlustzeile from the key figures.
                inhalt.AddContent(661, Kennzahl(Texte.KzVerlustTag, Verlustzeile(kz), "epos-pausl-kz-verlust"));
                // An absent yearly loss shows a dash rather than a number.
                inhalt.AddContent(663, Kennzahl(Texte.KzVerlustJahr, kz.VerlustKwhJeJahr is { } vj ? Z(vj, "N0") + " kWh/a" : "—", "epos-pausl-kz-betriebsverlust"));
                inhalt.AddContent(665, Kennzahl(Texte.KzKapazitaet, Z(kz.KapazitaetKwh, "N1") + " kWh", "epos-pausl-kz-kapazitaet"));
                // Nutzanteil is a fraction and is scaled to percent, so 0.82 becomes 82 before
                // formatting.
                inhalt.AddContent(667, Kennzahl(Texte.KzNutzanteil, Z(kz.Nutzanteil * 100, "N0") + " %", "epos-pausl-kz-nutzanteil"));
                // The rule-of-thumb volume appears only in the standard view and above, and only
                // when the key figures provide one.
                if (AbStandard && kz.FaustwertL is { } fw)
                {
                    inhalt.AddContent(668, Kennzahl(Texte.KzFaustwert, Z(fw, "N0") + " l", "epos-pausl-kz-faustwert"));
                }
                if (kz.LiterJePerson is { } jp)
                {
                    inhalt.AddContent(669, Kennzahl(Texte.KzJePerson, Z(jp, "N0") + " l", "epos-pausl-kz-je-person"));
                }
                // The minimum layer count is shown only together with the heating zone share,
                // because both sit under the same null check.
                if (kz.ZonenanteilHeizung is { } za)
                {
                    // The zone share is a fraction scaled to percent, for example 0.4 becomes 40.
                    inhalt.AddContent(670, Kennzahl(Texte.KzZonenanteil, Z(za * 100, "N0") + " %", "epos-pausl-kz-zonenanteil"));
                    inhalt.AddContent(671, Kennzahl(Texte.KzSchichten, Z(kz.SchichtenMindest, "N0"), "epos-pausl-kz-schichten"));
                }
                // Closes the key-figure div; the derivation lines below sit outside it.
                inhalt.CloseElement();
                // A range line is written only when both its lower and its upper limit are
                // present; a single limit produces nothing.
                if (kz.BandMinL is { } bmin && kz.BandMaxL is { } bmax)
                {
                    inhalt.OpenComponent<Herleitungszeile>(672);
                    inhalt.AddComponentParameter(673, "Text", Format(Texte.Band, Z(bmin, "N0"), Z(bmax, "N0")));
                    inhalt.CloseComponent();
                }
                // The heat-pump range follows the same rule, with its own pair of limits.
                if (kz.BandWpMinL is { } wmin && kz.BandWpMaxL is { } wmax)
                {
                    inhalt.OpenComponent<Herleitungszeile>(674);
                    inhalt.AddComponentParameter(675, "Text", Format(Texte.BandWp, Z(wmin, "N0"), Z(wmax, "N0")));
                    inhalt.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // The neighbouring-sizes group exists only for a positive recommendation, since the
            // steps are placed around that volume.
            if (e.EmpfehlungL > 0)
            {
                builder.OpenComponent<Gruppenkopf>(676);
                builder.AddComponentParameter(677, "Titel", Texte.NaGruppe);
                builder.AddAttribute(678, "KindInhalt", (RenderFragment)(inhalt =>
                {
                    // When no neighbour analysis exists yet, the else branch explains it and may
                    // offer a button to compute it. When one exists, its step table, curve table
                    // and curve hint are each shown only if they have content.
                    if (e.Nachbarstufen is { } na)
                    {
                        // The step table, its status line and its origin line appear only when at
                        // least one step exists; the curve table below is checked separately.
                        if (na.Stufen.Count > 0)
                        {
                            inhalt.OpenElement(679, "table");
                            inhalt.AddAttribute(680, "class", "epos-raster epos-pausl-nachbarstufen");
                            inhalt.OpenElement(681, "thead");
                            inhalt.OpenElement(682, "tr");
                            inhalt.OpenElement(683, "th");
                            inhalt.AddContent(684, Texte.NaSpalteStufe);
                            inhalt.CloseElement();
                            inhalt.OpenElement(686, "th");
                            inhalt.AddContent(687, Texte.NaSpalteVolumen);
                            inhalt.CloseElement();
                            inhalt.OpenElement(689, "th");
                            inhalt.AddContent(690, Texte.NaSpalteMehr);
                            inhalt.CloseElement();
                            inhalt.OpenElement(692, "th");
                            inhalt.AddContent(693, Texte.NaSpalteDeckung);
                            inhalt.CloseElement();
                            inhalt.OpenElement(695, "th");
                            inhalt.AddContent(696, Texte.NaSpalteStarts);
                            inhalt.CloseElement();
                            inhalt.OpenElement(698, "th");
                            inhalt.AddContent(699, Texte.NaSpalteVerlust);
                            inhalt.CloseElement();
                            inhalt.OpenElement(701, "th");
                            inhalt.AddContent(702, Texte.NaSpalteJaz);
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                            inhalt.OpenElement(704, "tbody");
                            // Steps are listed in the order supplied, including the recommended
                            // one.
                            foreach (var st in na.Stufen)
                            {
                                inhalt.OpenElement(705, "tr");
                                inhalt.AddAttribute(706, "data-abstand", st.Abstand);
                                // Only the recommended step gets the highlight class; the others
                                // get an empty class value.
                                inhalt.AddAttribute(707, "class", st.Empfehlung ? "epos-pausl-nachbarstufe--empfehlung" : "");
                                // Rows are keyed by step distance, so each distance must be unique
                                // among the steps.
                                inhalt.SetKey(st.Abstand);
                                inhalt.OpenElement(708, "td");
                                // The recommended step is labelled in words. Other steps show
                                // their signed distance: positive distances get a plus, all others
                                // the minus sign, and the magnitude comes from Math.Abs so the
                                // sign is never doubled. For example, −2 renders as "−2".
                                inhalt.AddContent(709, st.Empfehlung ? Texte.NaEmpfehlung : (st.Abstand > 0 ? "+" : "−") + Z(Math.Abs(st.Abstand), "N0"));
                                inhalt.CloseElement();
                                inhalt.OpenElement(711, "td");
                                inhalt.AddContent(712, Z(st.VolumenL, "N0") + " l");
                                inhalt.CloseElement();
                                inhalt.OpenElement(714, "td");
                                // The extra-volume column uses the same sign scheme with a litre
                                // suffix, so −150 becomes "−150 l"; the recommended step shows a
                                // dash.
                                inhalt.AddContent(715, st.Empfehlung ? "—" : (st.MehrvolumenL > 0 ? "+" : "−") + Z(Math.Abs(st.MehrvolumenL), "N0") + " l");
                                inhalt.CloseElement();
                                inhalt.OpenElement(717, "td");
                                // Coverage is a fraction shown with one decimal after scaling, so
                                // 0.953 becomes 95.3 percent; a missing value shows a dash.
                                inhalt.AddContent(718, st.Deckungsgrad is { } dg ? Z(dg * 100, "N1") + " %" : "—");
                                inhalt.CloseElement();
                                inhalt.OpenElement(720, "td");
                                inhalt.AddContent(721, st.StartsJeTag is { } sj ? Z(sj, "N1") : "—");
                                inhalt.CloseElement();
                                inhalt.OpenElement(723, "td");
                                inhalt.AddContent(724, Z(st.VerlustKwhJeJahr, "N0"));
                                inhalt.CloseElement();
                                inhalt.OpenElement(726, "td");
                                inhalt.AddAttribute(727, "class", "epos-pausl-nachbarstufe-jaz");
                                inhalt.AddContent(728, st.JazHinweis);
                                inhalt.CloseElement();
                                inhalt.CloseElement();
                            }
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                            inhalt.OpenElement(730, "p");
                            inhalt.AddAttribute(731, "class", "epos-leisezeile epos-pausl-nachbarstufen-stand");
                            // The status line gives the computation time and the simulated zone,
                            // or the no-series text when the zone name is empty.
                            inhalt.AddContent(732, Format(Texte.NaStand, Z(na.DauerMs, "N0"), na.Simulationszone.Length > 0 ? na.Simulationszone : Texte.NaOhneReihe));
                            inhalt.CloseElement();
                            // The origin of the neighbour data is shown only in the standard view
                            // and above, and only when it is non-empty.
                            if (AbStandard && na.Herkunft.Length > 0)
                            {
                                inhalt.OpenComponent<Herleitungszeile>(733);
                                inhalt.AddComponentParameter(734, "Text", na.Herkunft);
                                inhalt.CloseComponent();
                            }
                        }
                        // The curve table depends only on its own points, so it can appear even
                        // when the step table is absent.
                        if (na.Kurve.Count > 0)
                        {
                            inhalt.OpenElement(735, "table");
                            inhalt.AddAttribute(736, "class", "epos-raster epos-pausl-kurve");
                            inhalt.OpenElement(737, "caption");
                            inhalt.AddContent(738, Texte.KurveTitel);
                            inhalt.CloseElement();
                            inhalt.OpenElement(740, "thead");
                            inhalt.OpenElement(741, "tr");
                            inhalt.OpenElement(742, "th");
                            inhalt.AddContent(743, Texte.KurveSpalteLeistung);
                            inhalt.CloseElement();
                            inhalt.OpenElement(745, "th");
                            inhalt.AddContent(746, Texte.KurveSpalteAnteil);
                            inhalt.CloseElement();
                            inhalt.OpenElement(748, "th");
                            inhalt.AddContent(749, Texte.KurveSpalteVolumen);
                            inhalt.CloseElement();
                            inhalt.OpenElement(751, "th");
                            inhalt.AddContent(752, Texte.KurveSpalteLaufzeit);
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                            inhalt.OpenElement(754, "tbody");
                            // Each point gives output power, load share, volume and runtime.
                            foreach (var p in na.Kurve)
                            {
                                inhalt.OpenElement(755, "tr");
                                // Points inside the runtime band get a highlight class.
                                inhalt.AddAttribute(756, "class", p.ImLaufzeitband ? "epos-pausl-kurve--band" : "");
                                // Rows are keyed by load share, so shares must be distinct within
                                // one curve.
                                inhalt.SetKey(p.Anteil);
                                inhalt.OpenElement(757, "td");
                                inhalt.AddContent(758, Z(p.LeistungKw, "N1") + " kW");
                                inhalt.CloseElement();
                                inhalt.OpenElement(760, "td");
                                // The share is a fraction scaled to percent before formatting.
                                inhalt.AddContent(761, Z(p.Anteil * 100, "N0") + " %");
                                inhalt.CloseElement();
                                inhalt.OpenElement(763, "td");
                                inhalt.AddContent(764, Z(p.VolumenL, "N0") + " l");
                                inhalt.CloseElement();
                                inhalt.OpenElement(766, "td");
                                // A missing runtime shows a dash instead of hours.
                                inhalt.AddContent(767, p.LaufzeitH is { } lz ? Z(lz, "N1") + " h" : "—");
                                inhalt.CloseElement();
                                inhalt.CloseElement();
                            }
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                        }
                        if (na.KurveHinweis.Length > 0)
                        {
                            inhalt.OpenElement(768, "p");
                            inhalt.AddAttribute(769, "class", "epos-leisezeile epos-pausl-kurve-hinweis");
                            inhalt.AddContent(770, na.KurveHinweis);
                            inhalt.CloseElement();
                        }
                    }
                    else
                    {
                        inhalt.OpenElement(771, "p");
                        inhalt.AddAttribute(772, "class", "epos-leisezeile");
                        inhalt.AddContent(773, Texte.NaErklaerung);
                        inhalt.CloseElement();
                        // The compute button appears only when the neighbour service is available;
                        // otherwise only the explanation remains.
                        if (Dienste?.Nachbarstufen is not null)
                        {
                            inhalt.OpenElement(774, "button");
                            inhalt.AddAttribute(775, "type", "button");
                            inhalt.AddAttribute(776, "class", "epos-knopf epos-pausl-nachbarstufen-knopf");
                            // The click is handed to NachbarstufenRechnen on this page rather than
                            // to the group component.
                            inhalt.AddAttribute(777, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NachbarstufenRechnen));
                            inhalt.AddContent(778, Texte.NaKnopf);
                            inhalt.CloseElement();
                        }
                    }
                }));
                builder.CloseComponent();
            }

            builder.OpenComponent<Gruppenkopf>(779);
            builder.AddComponentParameter(780, "Titel", Texte.ProbelaufGruppe);
            builder.AddAttribute(781, "KindInhalt", (RenderFragment)(inhalt =>
            {
                // The trial-run table always has three columns: the quantity, the value from the
                // design (the operating picture), and the value from the trial run.
                inhalt.OpenElement(782, "table");
                inhalt.AddAttribute(783, "class", "epos-raster epos-pausl-probelauf");
                inhalt.OpenElement(784, "thead");
                inhalt.OpenElement(785, "tr");
                inhalt.OpenElement(786, "th");
                inhalt.AddContent(787, Texte.ProbelaufSpalteGroesse);
                inhalt.CloseElement();
                inhalt.OpenElement(789, "th");
                inhalt.AddContent(790, Texte.ProbelaufSpalteAuslegung);
                inhalt.CloseElement();
                inhalt.OpenElement(792, "th");
                inhalt.AddContent(793, Texte.ProbelaufSpalteLauf);
                inhalt.CloseElement();
                inhalt.CloseElement();
                inhalt.CloseElement();
                inhalt.OpenElement(795, "tbody");

                inhalt.OpenElement(796, "tr");
                inhalt.AddAttribute(797, "class", "epos-pausl-probelauf-tag");
                inhalt.OpenElement(798, "td");
                inhalt.AddContent(799, Texte.KzStartsTag);
                inhalt.CloseElement();
                inhalt.OpenElement(801, "td");
                // Design-side values come from Betriebsbild and show a dash when it is absent.
                inhalt.AddContent(802, Betriebsbild is { } bt ? Z(bt.StartsJeTag, "N1") : "—");
                inhalt.CloseElement();
                inhalt.OpenElement(804, "td");
                // Run-side values come from ProbelaufRang1 and fall back to ProbelaufLeer, which
                // differs from the dash used on the design side.
                inhalt.AddContent(805, ProbelaufRang1 is { } t1 ? Z(t1.StartsJeTag, "N1") : ProbelaufLeer);
                inhalt.CloseElement();
                inhalt.CloseElement();

                inhalt.OpenElement(807, "tr");
                inhalt.AddAttribute(808, "class", "epos-pausl-probelauf-heizperiode");
                inhalt.OpenElement(809, "td");
                inhalt.AddContent(810, Texte.KzStartsJahr);
                inhalt.CloseElement();
                inhalt.OpenElement(812, "td");
                inhalt.AddContent(813, Betriebsbild is { } bh ? Z(bh.StartsHeizperiode, "N0") : "—");
                inhalt.CloseElement();
                inhalt.OpenElement(815, "td");
                inhalt.AddContent(816, ProbelaufRang1 is { } h1 ? Z(h1.StartsHeizperiode, "N0") : ProbelaufLeer);
                inhalt.CloseElement();
                inhalt.CloseElement();

                inhalt.OpenElement(818, "tr");
                inhalt.AddAttribute(819, "class", "epos-pausl-probelauf-jahr");
                inhalt.OpenElement(820, "td");
                inhalt.AddContent(821, Texte.ProbelaufStartsJahr);
                inhalt.CloseElement();
                // The design has no yearly start count, so the middle cell is a fixed dash.
                inhalt.AddMarkupContent(823, "<td>—</td>");
                inhalt.OpenElement(824, "td");
                inhalt.AddContent(825, ProbelaufRang1 is { } hj ? Z(hj.StartsJahr, "N0") : ProbelaufLeer);
                inhalt.CloseElement();
                inhalt.CloseElement();

                inhalt.OpenElement(827, "tr");
                inhalt.AddAttribute(828, "class", "epos-pausl-probelauf-deckung");
                inhalt.OpenElement(829, "td");
                inhalt.AddContent(830, Texte.ProbelaufDeckung);
                inhalt.CloseElement();
                inhalt.OpenElement(832, "td");
                // The design coverage fraction is scaled to percent.
                inhalt.AddContent(833, Betriebsbild is { } bd ? Z(bd.Deckungsgrad * 100, "N0") + " %" : "—");
                inhalt.CloseElement();
                inhalt.OpenElement(835, "td");
                // The run coverage is read from the trial run itself, not from ProbelaufRang1. It
                // is shown only when the run succeeded and reported a coverage.
                inhalt.AddContent(836, _probelauf is { Erfolg: true, Deckung: { } ld } ? Z(ld * 100, "N0") + " %" : ProbelaufLeer);
                inhalt.CloseElement();
                inhalt.CloseElement();

                // Extra rows are added only for a successful run; a failed or missing run leaves
                // just the four fixed rows.
                if (_probelauf is { Erfolg: true } pl)
                {
                    // Weitere Erzeuger neben Rang 1 werden je eigene Zeile geführt.
                    foreach (var wei in pl.Starts.Where(s => !s.Rang1))
                    {
                        inhalt.OpenElement(837, "tr");
                        inhalt.AddAttribute(838, "class", "epos-pausl-probelauf-weitere");
                        inhalt.OpenElement(839, "td");
                        inhalt.AddContent(840, $"{wei.Erzeuger}: {Texte.ProbelaufStartsJahr}");
                        inhalt.CloseElement();
                        inhalt.AddMarkupContent(842, "<td>—</td>");
                        inhalt.OpenElement(843, "td");
                        inhalt.AddContent(844, Z(wei.StartsJahr, "N0"));
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }
                    // ProbelaufKennzahlen yields tuples of row class, label and value, each
                    // rendered as a row with a dash in the design column.
                    foreach (var (klasse, bez, wert) in ProbelaufKennzahlen(pl))
                    {
                        inhalt.OpenElement(845, "tr");
                        inhalt.AddAttribute(846, "class", klasse);
                        inhalt.OpenElement(847, "td");
                        inhalt.AddContent(848, bez);
                        inhalt.CloseElement();
                        inhalt.AddMarkupContent(850, "<td>—</td>");
                        inhalt.OpenElement(851, "td");
                        inhalt.AddContent(852, wert);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }
                }
                // Closes the tbody, and the next call closes the table, before the run notes are
                // added below it.
                inhalt.CloseElement();
                inhalt.CloseElement();

                // For a successful run a status line gives the run time in the current culture's
                // general short date-and-time pattern, the simulated volume and the duration in
                // seconds.
                if (_probelauf is { Erfolg: true } fs)
                {
                    inhalt.OpenElement(853, "p");
                    inhalt.AddAttribute(854, "class", "epos-leisezeile epos-pausl-probelauf-stand");
                    inhalt.AddContent(855, Format(Texte.ProbelaufStand, fs.Zeitpunkt.ToString("g", CultureInfo.CurrentCulture), Z(fs.VolumenL, "N0"), Z(fs.DauerSekunden, "N1")));
                    inhalt.CloseElement();
                    // The note that the first-ranked producer's figures come from a series is
                    // shown only when that producer exists and is flagged.
                    if (fs.Rang1 is { } r1 && r1.AusReihe)
                    {
                        inhalt.OpenElement(856, "p");
                        inhalt.AddAttribute(857, "class", "epos-leisezeile epos-pausl-probelauf-ausreihe");
                        inhalt.AddContent(858, Texte.ProbelaufAusReihe);
                        inhalt.CloseElement();
                    }
                    // Any deviation text carries a fixed data-code attribute, so it can be located
                    // in the markup independently of its wording.
                    if (fs.Abweichung)
                    {
                        inhalt.OpenElement(859, "p");
                        inhalt.AddAttribute(860, "class", "epos-pausl-probelauf-abweichung");
                        inhalt.AddAttribute(861, "data-code", "PA-STARTS-ABWEICHUNG");
                        inhalt.AddContent(862, fs.AbweichungText);
                        inhalt.CloseElement();
                    }
                    // The monthly fill-level table is shown only when the run supplied months;
                    // otherwise a line says no fill level is available.
                    if (fs.Monate.Count > 0)
                    {
                        inhalt.OpenElement(863, "table");
                        inhalt.AddAttribute(864, "class", "epos-raster epos-pausl-probelauf-monate");
                        inhalt.OpenElement(865, "caption");
                        inhalt.AddContent(866, Texte.ProbelaufFuellstand);
                        inhalt.CloseElement();
                        inhalt.OpenElement(868, "thead");
                        inhalt.OpenElement(869, "tr");
                        inhalt.OpenElement(870, "th");
                        inhalt.AddContent(871, Texte.ProbelaufMonat);
                        inhalt.CloseElement();
                        inhalt.OpenElement(873, "th");
                        inhalt.AddContent(874, Texte.ProbelaufMin);
                        inhalt.CloseElement();
                        inhalt.OpenElement(876, "th");
                        inhalt.AddContent(877, Texte.ProbelaufMittel);
                        inhalt.CloseElement();
                        inhalt.OpenElement(879, "th");
                        inhalt.AddContent(880, Texte.ProbelaufMax);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                        inhalt.OpenElement(882, "tbody");
                        foreach (var m in fs.Monate)
                        {
                            inhalt.OpenElement(883, "tr");
                            inhalt.OpenElement(884, "td");
                            // The month name comes from the current culture's abbreviated names,
                            // which accept month numbers 1 to 13 only.
                            inhalt.AddContent(885, CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(m.Monat));
                            inhalt.CloseElement();
                            inhalt.OpenElement(887, "td");
                            // Minimum, mean and maximum fill levels are fractions scaled to
                            // percent.
                            inhalt.AddContent(888, Z(m.Min * 100, "N0") + " %");
                            inhalt.CloseElement();
                            inhalt.OpenElement(890, "td");
                            inhalt.AddContent(891, Z(m.Mittel * 100, "N0") + " %");
                            inhalt.CloseElement();
                            inhalt.OpenElement(893, "td");
                            inhalt.AddContent(894, Z(m.Max * 100, "N0") + " %");
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                        }
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                        // The coldest-week line needs a positive day index and all three week
                        // values; it sits inside the months branch, so it never appears without
                        // the monthly table.
                        if (fs.KaeltesteWocheTag > 0 && fs.WocheMin is { } wmn && fs.WocheMittel is { } wmt && fs.WocheMax is { } wmx)
                        {
                            inhalt.OpenComponent<Herleitungszeile>(895);
                            inhalt.AddComponentParameter(896, "Text", Format(Texte.ProbelaufWoche, fs.KaeltesteWocheTag, Z(wmn * 100, "N0"), Z(wmt * 100, "N0"), Z(wmx * 100, "N0")));
                            inhalt.CloseComponent();
                        }
                    }
                    else
                    {
                        inhalt.OpenElement(897, "p");
                        inhalt.AddAttribute(898, "class", "epos-leisezeile");
                        inhalt.AddContent(899, Texte.ProbelaufOhneFuellstand);
                        inhalt.CloseElement();
                    }
                }
                else if (_probelauf is { Erfolg: false } flp)
                {
                    inhalt.OpenElement(900, "p");
                    inhalt.AddAttribute(901, "class", "epos-pausl-probelauf-fehler");
                    inhalt.AddContent(902, flp.Fehler);
                    inhalt.CloseElement();
                }
                // The explanation and the start button appear only when the trial-run service is
                // available.
                if (Dienste?.Probelauf is not null)
                {
                    inhalt.OpenElement(903, "p");
                    inhalt.AddAttribute(904, "class", "epos-leisezeile");
                    inhalt.AddContent(905, Texte.ProbelaufErklaerung);
                    inhalt.CloseElement();
                    inhalt.OpenElement(907, "div");
                    inhalt.AddAttribute(908, "class", "epos-pausl-probelauf-knoepfe");
                    // While a run is in progress the button gets no click handler, so clicks do
                    // nothing; the aria attributes tell assistive technology it is busy.
                    if (_probelaufLaeuft)
                    {
                        inhalt.OpenElement(909, "button");
                        inhalt.AddAttribute(910, "type", "button");
                        inhalt.AddAttribute(911, "class", "epos-knopf epos-pausl-probelauf-knopf");
                        inhalt.AddAttribute(912, "aria-disabled", "true");
                        inhalt.AddAttribute(913, "aria-busy", "true");
                        inhalt.AddContent(914, Texte.ProbelaufLaeuft);
                        inhalt.CloseElement();
                    }
                    else
                    {
                        inhalt.OpenElement(915, "button");
                        inhalt.AddAttribute(916, "type", "button");
                        inhalt.AddAttribute(917, "class", "epos-knopf epos-pausl-probelauf-knopf");
                        // Starting is routed to ProbelaufStarten on this page.
                        inhalt.AddAttribute(918, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ProbelaufStarten));
                        inhalt.AddContent(919, Texte.ProbelaufKnopf);
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                }
            }));
            builder.CloseComponent();

            // Warnungen und Meldungen bleiben lesbar — kein Einklapp-Element.
            builder.OpenComponent<Gruppenkopf>(920);
            builder.AddComponentParameter(921, "Titel", Texte.GruppeWarnungen);
            // The header total shows the warning count, or nothing when there are none.
            builder.AddComponentParameter(922, "Summe", e.Warnungen.Count > 0 ? Z(e.Warnungen.Count, "N0") : "");
            builder.AddAttribute(923, "KindInhalt", (RenderFragment)(inhalt =>
            {
                if (e.Warnungen.Count == 0)
                {
                    inhalt.OpenElement(924, "p");
                    inhalt.AddAttribute(925, "class", "epos-leisezeile");
                    inhalt.AddContent(926, Texte.WarnungenLeer);
                    inhalt.CloseElement();
                }
                else
                {
                    inhalt.OpenElement(927, "table");
                    inhalt.AddAttribute(928, "class", "epos-raster epos-pausl-warnungen");
                    inhalt.OpenElement(929, "thead");
                    inhalt.OpenElement(930, "tr");
                    inhalt.OpenElement(931, "th");
                    inhalt.AddContent(932, Texte.SpalteCode);
                    inhalt.CloseElement();
                    inhalt.OpenElement(934, "th");
                    inhalt.AddContent(935, Texte.SpalteStufe);
                    inhalt.CloseElement();
                    inhalt.OpenElement(937, "th");
                    inhalt.AddContent(938, Texte.SpalteText);
                    inhalt.CloseElement();
                    inhalt.OpenElement(940, "th");
                    inhalt.AddContent(941, Texte.SpalteHerkunft);
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.OpenElement(943, "tbody");
                    // An index loop is used because the rows are keyed by position.
                    for (int i = 0; i < e.Warnungen.Count; i++)
                    {
                        var w = e.Warnungen[i];
                        inhalt.OpenElement(944, "tr");
                        inhalt.AddAttribute(945, "data-code", w.Code);
                        // The row class and the stage column both follow the Warnung flag: set
                        // means warning, clear means notice.
                        inhalt.AddAttribute(946, "class", w.Warnung ? "epos-pausl-warnung" : "epos-pausl-hinweis");
                        // Keying by index means rows are matched by position, not by warning
                        // identity.
                        inhalt.SetKey(i);
                        inhalt.OpenElement(947, "td");
                        inhalt.AddContent(948, w.Code);
                        inhalt.CloseElement();
                        inhalt.OpenElement(950, "td");
                        inhalt.AddContent(951, w.Warnung ? Texte.StufeWarnung : Texte.StufeHinweis);
                        inhalt.CloseElement();
                        inhalt.OpenElement(953, "td");
                        // The tooltip carries the plain-language text only when it is non-empty
                        // and differs from the shown text. Otherwise null is passed, and the
                        // renderer then omits the title attribute.
                        inhalt.AddAttribute(954, "title", w.Klartext.Length > 0 && w.Klartext != w.Text ? w.Klartext : null);
                        inhalt.AddContent(955, w.Text);
                        inhalt.CloseElement();
                        inhalt.OpenElement(957, "td");
                        inhalt.AddContent(958, w.Herkunft);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                }
            }));
            builder.CloseComponent();

            // Schritt 5 "Übernahme".
            builder.OpenComponent<Gruppenkopf>(959);
            builder.AddComponentParameter(960, "Titel", Texte.GruppeUebernahme);
            builder.AddAttribute(961, "KindInhalt", (RenderFragment)(inhalt =>
            {
                // The choice of target appears only when a buffer id is set.
                if (_idPuffer is not null)
                {
                    inhalt.OpenComponent<Optionsgruppe>(962);
                    inhalt.AddComponentParameter(963, "Bezeichnung", Texte.Ziel);
                    inhalt.AddComponentParameter(964, "Eintraege", Zieleintraege);
                    inhalt.AddComponentParameter(965, "Auswahl", (int?)_ziel);
                    // A cleared selection is stored as 0, not as null.
                    inhalt.AddComponentParameter(966, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => _ziel = w ?? 0));
                    inhalt.CloseComponent();
                }
                // The name field appears only when creating a new entry. Its placeholder shows the
                // suggested name while the field is empty.
                if (Neuanlage)
                {
                    inhalt.OpenComponent<Formularraster>(967);
                    inhalt.AddAttribute(968, "KindInhalt", (RenderFragment)(raster =>
                    {
                        raster.OpenComponent<Textfeld>(969);
                        raster.AddComponentParameter(970, "Bezeichnung", Texte.Bezeichner);
                        raster.AddComponentParameter(971, "Wert", _bezeichner);
                        raster.AddComponentParameter(972, "Platzhalter", Vorschlagsname);
                        // A null input is stored as an empty string, so _bezeichner never holds
                        // null through this path.
                        raster.AddComponentParameter(973, "WertChanged", EventCallback.Factory.Create<string>(this, w => _bezeichner = w ?? ""));
                        raster.CloseComponent();
                    }));
                    inhalt.CloseComponent();
                }
                inhalt.OpenComponent<Schalter>(974);
                inhalt.AddComponentParameter(975, "Bezeichnung", Texte.SperrprofilSchreiben);
                inhalt.AddComponentParameter(976, "Wert", _sperrprofilSchreiben);
                inhalt.AddComponentParameter(977, "WertChanged", EventCallback.Factory.Create<bool>(this, w => _sperrprofilSchreiben = w));
                inhalt.CloseComponent();
                // With candidates, a selectable list with a description per row is shown; without
                // them, the "none" text is shown instead.
                if (Kandidaten.Count > 0)
                {
                    inhalt.OpenElement(978, "div");
                    inhalt.AddAttribute(979, "class", "epos-pausl-kandidaten");
                    // Vergleich der Kandidaten — mit Beschreibung je Zeile.
                    inhalt.OpenComponent<Optionsgruppe>(980);
                    inhalt.AddComponentParameter(981, "Bezeichnung", Texte.Kandidaten);
                    inhalt.AddComponentParameter(982, "Eintraege", Kandidateneintraege);
                    inhalt.AddComponentParameter(983, "Beschreibungen", Kandidatenbeschreibungen);
                    // The displayed selection is read through KandidatWirksam, while a change
                    // writes _kandidatWahl. What is shown therefore depends on how KandidatWirksam
                    // derives its value, and a cleared choice is stored as 0.
                    inhalt.AddComponentParameter(984, "Auswahl", (int?)KandidatWirksam);
                    inhalt.AddComponentParameter(985, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => _kandidatWahl = w ?? 0));
                    inhalt.CloseComponent();
                    // The candidate classes line appears only when the result lists at least one
                    // class.
                    if (_ergebnis?.KandidatenKlassen is { Length: > 0 } kl)
                    {
                        inhalt.OpenElement(986, "p");
                        inhalt.AddAttribute(987, "class", "epos-leisezeile epos-pausl-kandidaten-klassen");
                        inhalt.AddContent(988, Format(Texte.KandidatenKlassen, kl));
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                }
                else
                {
                    inhalt.OpenElement(989, "p");
                    inhalt.AddAttribute(990, "class", "epos-leisezeile epos-pausl-kandidaten-keine");
                    inhalt.AddContent(991, Texte.KatalogKeiner);
                    inhalt.CloseElement();
                }
                // Ist der bisher verknüpfte Eintrag nicht unter den Kandidaten, wird er eigens genannt.
                if (_katalogherkunft.Length > 0 && !Kandidaten.Any(k => k.Id == _idStamm))
                {
                    inhalt.OpenElement(992, "p");
                    inhalt.AddAttribute(993, "class", "epos-leisezeile epos-pausl-verknuepft");
                    inhalt.AddContent(994, Format(Texte.KandidatVerknuepftAusserhalb, _katalogherkunft));
                    inhalt.CloseElement();
                }
                inhalt.OpenElement(995, "p");
                inhalt.AddAttribute(996, "class", "epos-leisezeile epos-pausl-bleibt");
                inhalt.AddContent(997, Texte.UebernahmeBleibt);
                inhalt.CloseElement();
                inhalt.OpenElement(999, "div");
                inhalt.AddAttribute(1000, "class", "epos-pausl-uebernahme-knoepfe");
                // The save and takeover buttons each depend on their own service being present, so
                // either, both or neither may appear in the button row.
                if (Dienste?.Speichern is not null)
                {
                    inhalt.OpenElement(1001, "button");
                    inhalt.AddAttribute(1002, "type", "button");
                    inhalt.AddAttribute(1003, "class", "epos-knopf epos-pausl-speichern");
                    inhalt.AddAttribute(1004, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Speichern));
                    inhalt.AddContent(1005, Texte.BtnSpeichern);
                    inhalt.CloseElement();
                }
                if (Dienste?.Uebernehmen is not null)
                {
                    // UebernahmeFrei decides between the active takeover button and the refusing
                    // variant below.
                    if (UebernahmeFrei)
                    {
                        inhalt.OpenElement(1006, "button");
                        inhalt.AddAttribute(1007, "type", "button");
                        inhalt.AddAttribute(1008, "class", "epos-knopf epos-knopf--primaer epos-pausl-uebernehmen");
                        inhalt.AddAttribute(1009, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
                        inhalt.AddContent(1010, Texte.BtnUebernehmen);
                        inhalt.CloseElement();
                    }
                    else
                    {
                        // Verweigert ist etwas anderes als fehlgeschlagen — der Knopf bleibt bedienbar und nennt den Grund.
                        inhalt.OpenElement(1011, "button");
                        inhalt.AddAttribute(1012, "type", "button");
                        inhalt.AddAttribute(1013, "class", "epos-knopf epos-pausl-uebernehmen");
                        inhalt.AddAttribute(1014, "aria-disabled", "true");
                        // The tooltip gives the missing recommendation as the reason, and the
                        // click goes to UebernahmeVerweigert instead of Uebernehmen.
                        inhalt.AddAttribute(1015, "title", Texte.GrundKeineEmpfehlung);
                        inhalt.AddAttribute(1016, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebernahmeVerweigert));
                        inhalt.AddContent(1017, Texte.BtnUebernehmen);
                        inhalt.CloseElement();
                    }
                }
                inhalt.CloseElement();
            }));
            builder.CloseComponent();
        }
        // The stale notice sits outside the three-way state check, so it also appears under an
        // empty or an error result whenever the flag is set.
        if (_veraltet)
        {
            // Die Nachricht nennt, was gebraucht ist, und bietet die Neuberechnung an.
            builder.OpenElement(1018, "div");
            builder.AddAttribute(1019, "class", "epos-pausl-veraltet");
            builder.OpenElement(1020, "p");
            builder.AddAttribute(1021, "class", "epos-leisezeile");
            builder.AddContent(1022, Texte.VeraltetHinweis);
            builder.CloseElement();
            builder.OpenElement(1024, "button");
            builder.AddAttribute(1025, "type", "button");
            builder.AddAttribute(1026, "class", "epos-knopf epos-pausl-neurechnen");
            // The recalculate request is routed to NeuRechnen on this page.
            builder.AddAttribute(1027, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NeuRechnen));
            builder.AddContent(1028, Texte.NeuRechnen);
            builder.CloseElement();
            builder.CloseElement();
        }
        // Closes the outer step div opened at the start of the fragment.
        builder.CloseElement();
    };
}
