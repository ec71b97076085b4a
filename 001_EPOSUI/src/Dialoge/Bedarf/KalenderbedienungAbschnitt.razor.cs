/*
 * Renders the calendar settings as four cards inside one wrapper: heating and cooling seasons,
 * holidays, public holidays and weekend days, with an optional block after them that applies one
 * template to all. Values shown come from the passed KalenderAnsicht and from the component's own
 * fields such as _saison and _ferien. Each input reports back through an EventCallback created
 * with this as receiver, so Blazor re-renders the component after each handler runs. Day values go
 * out as day-of-year numbers through Kalendertage.Jahrestag and come back through
 * Kalendertage.Datum with the current Jahr. Buttons get their disabled state from the attributes
 * Sperre builds out of a lock reason, where null stands for no lock, as in the Aktiv test of the
 * country field.
 */
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Bedienung des Kalenders in Karten.
/// </summary>
public partial class KalenderbedienungAbschnitt : ComponentBase
{
    /// <summary>Die Karten für Saison, Ferien, Feiertage und Wochenende, je mit ihrem Prüfanker.</summary>
    RenderFragment Karten(KalenderAnsicht a) => builder =>
    {
        // Outer wrapper for all cards and the template block. It stays open until the final
        // CloseElement at the end of the fragment, so every section below is its child.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kalb-schnellfelder epos-kalb-karten");

        // Season card. The anchor from Kartenanker goes into data-pruefanker, and tabindex -1 lets
        // script focus the section while keeping it out of the tab order; the other three cards
        // repeat this pattern.
        builder.OpenElement(2, "section");
        builder.AddAttribute(3, "class", "epos-kalb-feldgruppe epos-kalb-karte epos-kalb-saisonkarte");
        builder.AddAttribute(4, "aria-label", Texte.LabelJkSaison);
        builder.AddAttribute(5, "data-pruefanker", Kartenanker("saison"));
        builder.AddAttribute(6, "tabindex", "-1");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "epos-kalb-kartenkopf");
        builder.OpenElement(9, "h5");
        builder.AddAttribute(10, "class", "epos-kalb-titel");
        builder.AddContent(11, Texte.LabelJkSaison);
        builder.CloseElement();
        builder.CloseElement();
        // One block per size in KartenSaisonGroessen. Sequence numbers 12 to 53 repeat on every
        // pass, which Blazor's diff accepts because they mark the same place in the code.
        foreach (var g in KartenSaisonGroessen)
        {
            // _saison is indexed by the size, and both bounds are nullable, as the HasValue test
            // further down relies on.
            var (von, bis) = _saison[g];
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "epos-kalb-saison");
            builder.AddAttribute(14, "data-groesse", (int)g);
            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "epos-kalb-saisonname");
            builder.OpenElement(17, "span");
            // Heizen gets track 0 and any other size track 1. For Heizen the class ends in
            // "epos-jk-spur-0", and the label below picks the heating text by the same test.
            builder.AddAttribute(18, "class", "epos-jk-muster epos-jk-spur-" + ((g == KonditionierungGroesse.Heizen) ? 0 : 1));
            builder.AddAttribute(19, "aria-hidden", "true");
            builder.CloseElement();
            builder.AddContent(20, (g == KonditionierungGroesse.Heizen) ? Texte.LabelJkHeizperiode : Texte.LabelJkKuehlperiode);
            builder.CloseElement();
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "epos-kalb-saisonfelder");
            // The date field works in day-of-year numbers. The bound is converted with Jahrestag
            // on the way in, and a changed number is turned back into a date with Datum(t, Jahr)
            // before it reaches SaisonFeld.
            builder.OpenComponent<EPOS.UI.Bausteine.Gemeinjahrdatum>(23);
            builder.AddComponentParameter(24, "Bezeichnung", Texte.LabelKalbVon);
            builder.AddComponentParameter(25, "Wert", Kalendertage.Jahrestag(von));
            builder.AddComponentParameter(26, "Platzhalter", Texte.PlatzhalterDatumBeginn);
            builder.AddComponentParameter(27, "Hinweis", Texte.HinweisDatumFormat);
            builder.AddComponentParameter(28, "JahrHinweis", Texte.HinweisDatumJahr);
            builder.AddComponentParameter(29, "Meldung", Texte.MeldungGemeinjahr);
            builder.AddComponentParameter(30, "WertChanged",
                EventCallback.Factory.Create<int?>(this, t => SaisonFeld(g, Kalendertage.Datum(t, Jahr), true)));
            builder.CloseComponent();
            builder.OpenComponent<EPOS.UI.Bausteine.Gemeinjahrdatum>(31);
            builder.AddComponentParameter(32, "Bezeichnung", Texte.LabelKalbBis);
            builder.AddComponentParameter(33, "Wert", Kalendertage.Jahrestag(bis));
            builder.AddComponentParameter(34, "Platzhalter", Texte.PlatzhalterDatumEnde);
            builder.AddComponentParameter(35, "Hinweis", Texte.HinweisDatumFormat);
            builder.AddComponentParameter(36, "JahrHinweis", Texte.HinweisDatumJahr);
            builder.AddComponentParameter(37, "Meldung", Texte.MeldungGemeinjahr);
            builder.AddComponentParameter(38, "WertChanged",
                EventCallback.Factory.Create<int?>(this, t => SaisonFeld(g, Kalendertage.Datum(t, Jahr), false)));
            builder.CloseComponent();
            builder.CloseElement();
            // Exactly one bound set means a half-entered season, shown as a status line so it is
            // announced. For example, von set and bis null gives true != false, so the warning
            // appears. Both set or both empty fall through to Saisoninfo.
            if (von.HasValue != bis.HasValue)
            {
                builder.OpenElement(39, "p");
                builder.AddAttribute(40, "class", "epos-leisezeile epos-saison-halb");
                builder.AddAttribute(41, "role", "status");
                builder.AddContent(42, Texte.HinweisSaisonHalb);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(43, "p");
                builder.AddAttribute(44, "class", "epos-leisezeile epos-kalb-saisoninfo");
                builder.AddContent(45, Saisoninfo(von, bis));
                builder.CloseElement();
            }
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "epos-zeilenknoepfe");
            builder.OpenElement(48, "button");
            builder.AddAttribute(49, "type", "button");
            builder.AddAttribute(50, "class", "epos-knopf epos-kalb-ganzjaehrig");
            // Sets the whole year for this size only. The button is locked by whatever
            // Handlungssperre reports for the SaisonSetzen action.
            builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Ganzjaehrig(g)));
            builder.AddMultipleAttributes(52, Sperre(Handlungssperre(KonditionierungHandlung.SaisonSetzen)));
            builder.AddContent(53, Texte.KnopfKalbGanzjaehrig);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        // Hint shown inside the season card when profile weekends are on. The holiday card repeats
        // the same text under the same condition.
        if (Bearbeitung.MitProfilWochenende)
        {
            builder.OpenElement(54, "p");
            builder.AddAttribute(55, "class", "epos-leisezeile epos-kalb-profil-ohne");
            builder.AddContent(56, Texte.HinweisJkProfilOhneSaisonFerien);
            builder.CloseElement();
        }
        // Closes the season section opened at the start of the card.
        builder.CloseElement();

        // Holiday card, opened with the same anchor and focus attributes as the season card.
        builder.OpenElement(57, "section");
        builder.AddAttribute(58, "class", "epos-kalb-feldgruppe epos-kalb-karte epos-kalb-ferien");
        builder.AddAttribute(59, "aria-label", Texte.LabelKalbFerien);
        builder.AddAttribute(60, "data-pruefanker", Kartenanker("ferien"));
        builder.AddAttribute(61, "tabindex", "-1");
        builder.OpenElement(62, "div");
        builder.AddAttribute(63, "class", "epos-kalb-kartenkopf");
        builder.OpenElement(64, "h5");
        builder.AddAttribute(65, "class", "epos-kalb-titel");
        builder.AddContent(66, Texte.LabelKalbFerien);
        builder.CloseElement();
        builder.OpenElement(67, "span");
        builder.AddAttribute(68, "class", "epos-kalb-kartensumme");
        // Feriensumme fills the header total for this card.
        builder.AddContent(69, Feriensumme);
        builder.CloseElement();
        builder.CloseElement();
        // The row value for Ferien is added only when the component is not in Bereichsform.
        if (!Bereichsform)
        {
            builder.AddContent(70, Zeilenwert(KonditionierungZeile.Ferien));
        }
        // In a zone the holidays come read-only from a.Ferien. Editable rows are built from
        // _ferien only in the other branch.
        if (Bearbeitung.IstZone)
        {
            builder.OpenElement(71, "ul");
            builder.AddAttribute(72, "class", "epos-kalb-ferienliste");
            foreach (var f in a.Ferien)
            {
                builder.OpenElement(73, "li");
                // Each entry reads name, start and end, with Tagtext formatting both days around
                // an en dash.
                builder.AddContent(74, $"{f.Name}: {Tagtext(f.Beginn)} – {Tagtext(f.Ende)}");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(75, "p");
            builder.AddAttribute(76, "class", "epos-leisezeile");
            builder.AddContent(77, Texte.HinweisKalbFerienZone);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "epos-kalb-ferienliste");
            // One editable row per entry in _ferien. The add and remove buttons change this list,
            // and the next render rebuilds the rows from it.
            for (int i = 0; i < _ferien.Count; i++)
            {
                // i must be copied, because a for loop shares one variable across passes. Without
                // the copy, every callback would see i after the loop, which equals _ferien.Count,
                // one past the last row.
                int zeile = i;
                builder.OpenElement(80, "div");
                builder.AddAttribute(81, "class", "epos-kalb-ferienzeile");
                // Rows are numbered from 1 in the markup, so the row at index 0 carries
                // data-ferien="1".
                builder.AddAttribute(82, "data-ferien", zeile + 1);
                // The key is the row's position, so after a row is removed the rows behind it are
                // matched to the keys of their new positions.
                builder.SetKey(zeile);
                builder.OpenComponent<EPOS.UI.Standards.Textfeld>(83);
                builder.AddComponentParameter(84, "Bezeichnung", Texte.LabelKalbFerienName);
                builder.AddComponentParameter(85, "Wert", _ferien[zeile].Name);
                builder.AddComponentParameter(86, "WertChanged",
                    EventCallback.Factory.Create<string>(this, t => FerienNameSetzen(zeile, t)));
                builder.CloseComponent();
                builder.OpenComponent<EPOS.UI.Bausteine.Gemeinjahrdatum>(87);
                builder.AddComponentParameter(88, "Bezeichnung", Texte.LabelKalbVon);
                builder.AddComponentParameter(89, "Wert", Kalendertage.Jahrestag(_ferien[zeile].Von));
                builder.AddComponentParameter(90, "Platzhalter", Texte.PlatzhalterDatumBeginn);
                builder.AddComponentParameter(91, "Hinweis", Texte.HinweisDatumFormat);
                builder.AddComponentParameter(92, "JahrHinweis", Texte.HinweisDatumJahr);
                builder.AddComponentParameter(93, "Meldung", Texte.MeldungGemeinjahr);
                builder.AddComponentParameter(94, "WertChanged",
                    EventCallback.Factory.Create<int?>(this, t => FeriendatumSetzen(zeile, true, Kalendertage.Datum(t, Jahr))));
                builder.CloseComponent();
                builder.OpenComponent<EPOS.UI.Bausteine.Gemeinjahrdatum>(95);
                builder.AddComponentParameter(96, "Bezeichnung", Texte.LabelKalbBis);
                builder.AddComponentParameter(97, "Wert", Kalendertage.Jahrestag(_ferien[zeile].Bis));
                builder.AddComponentParameter(98, "Platzhalter", Texte.PlatzhalterDatumEnde);
                builder.AddComponentParameter(99, "Hinweis", Texte.HinweisDatumFormat);
                builder.AddComponentParameter(100, "JahrHinweis", Texte.HinweisDatumJahr);
                builder.AddComponentParameter(101, "Meldung", Texte.MeldungGemeinjahr);
                builder.AddComponentParameter(102, "WertChanged",
                    EventCallback.Factory.Create<int?>(this, t => FeriendatumSetzen(zeile, false, Kalendertage.Datum(t, Jahr))));
                builder.CloseComponent();
                builder.OpenElement(103, "button");
                builder.AddAttribute(104, "type", "button");
                builder.AddAttribute(105, "class", "epos-knopf epos-kalb-ferien-entfernen");
                // Removes the row at this position. FerienSperre locks removing and adding alike.
                builder.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FerienEntfernen(zeile)));
                // The accessible label joins the row's name and the remove text with a middle dot,
                // so a screen reader can tell the remove buttons apart.
                builder.AddAttribute(107, "aria-label", $"{FerienName(zeile)} · {Texte.KnopfKalbEntfernen}");
                builder.AddMultipleAttributes(108, Sperre(FerienSperre));
                builder.AddContent(109, Texte.KnopfKalbEntfernen);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "epos-zeilenknoepfe");
            builder.OpenElement(112, "button");
            builder.AddAttribute(113, "type", "button");
            builder.AddAttribute(114, "class", "epos-knopf epos-kalb-ferien-neu");
            // FerienHinzufuegen is passed as a method group, unlike the lambdas used for the other
            // buttons.
            builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FerienHinzufuegen));
            builder.AddMultipleAttributes(116, Sperre(FerienSperre));
            builder.AddContent(117, Texte.KnopfKalbFerienNeu);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(118, "p");
            builder.AddAttribute(119, "class", "epos-leisezeile");
            builder.AddContent(120, Texte.HinweisKalbFerien);
            builder.CloseElement();
        }
        if (Bearbeitung.MitProfilWochenende)
        {
            builder.OpenElement(121, "p");
            builder.AddAttribute(122, "class", "epos-leisezeile epos-kalb-profil-ohne");
            builder.AddContent(123, Texte.HinweisJkProfilOhneSaisonFerien);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Public holiday card, opened with the same anchor and focus attributes as the other
        // cards.
        builder.OpenElement(124, "section");
        builder.AddAttribute(125, "class", "epos-kalb-feldgruppe epos-kalb-karte epos-kalb-land");
        builder.AddAttribute(126, "aria-label", Texte.LabelJkFeiertage);
        builder.AddAttribute(127, "data-pruefanker", Kartenanker("feiertage"));
        builder.AddAttribute(128, "tabindex", "-1");
        builder.OpenElement(129, "div");
        builder.AddAttribute(130, "class", "epos-kalb-kartenkopf");
        builder.OpenElement(131, "h5");
        builder.AddAttribute(132, "class", "epos-kalb-titel");
        builder.AddContent(133, Texte.LabelJkFeiertage);
        builder.CloseElement();
        builder.OpenElement(134, "span");
        builder.AddAttribute(135, "class", "epos-kalb-kartensumme");
        // TextJkFeiertageSumme is a format string, and FeiertageImKalender fills its placeholder
        // using the current culture.
        builder.AddContent(136, string.Format(CultureInfo.CurrentCulture, Texte.TextJkFeiertageSumme, FeiertageImKalender));
        builder.CloseElement();
        builder.CloseElement();
        // Country selection. The field is active only while LandSperre is null, and the chosen
        // index goes to LandGewaehlt.
        builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(137);
        builder.AddComponentParameter(138, "Bezeichnung", Texte.LabelJkFeiertageUebernehmen);
        builder.AddComponentParameter(139, "Eintraege", Feiertagseintraege);
        builder.AddComponentParameter(140, "Auswahl", Feiertagsindex);
        builder.AddComponentParameter(141, "Platzhalter", Texte.PlatzhalterJkKeineFeiertage);
        builder.AddComponentParameter(142, "Aktiv", LandSperre == null);
        builder.AddComponentParameter(143, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, LandGewaehlt));
        builder.CloseComponent();
        builder.OpenElement(144, "p");
        builder.AddAttribute(145, "class", "epos-leisezeile epos-kalb-land-hinweis");
        builder.AddContent(146, Landhinweis);
        builder.CloseElement();
        // The holiday buttons appear only when the view lists holidays and FeiertagsindexWert has
        // a value. Otherwise the card ends with the country hint.
        if (a.Feiertage.Count > 0 && FeiertagsindexWert is not null)
        {
            builder.OpenElement(147, "div");
            builder.AddAttribute(148, "class", "epos-kalb-feiertagswahl");
            builder.AddAttribute(149, "role", "group");
            builder.AddAttribute(150, "aria-label", Texte.LabelJkFeiertage);
            foreach (var ft in a.Feiertage)
            {
                var regel = ft;
                // A holiday counts as selected when FeiertagSchluessel finds a key for its rule.
                // That choice sets the styling class and aria-pressed.
                bool satz = FeiertagSchluessel(regel.Regel) != null;
                builder.OpenElement(151, "button");
                builder.AddAttribute(152, "type", "button");
                builder.AddAttribute(153, "class", "epos-knopf epos-kalb-feiertag " + (satz ? "epos-knopf--gewaehlt" : "epos-kalb-feiertag--aus"));
                builder.AddAttribute(154, "data-regel", regel.Regel);
                builder.AddAttribute(155, "aria-pressed", satz ? "true" : "false");
                // The title shows the holiday's date through Tagtext, so hovering reveals the day.
                builder.AddAttribute(156, "title", Tagtext(regel.Tag));
                // A selected button is governed by the lock for the ZuordnungLoeschen action, and
                // an unselected one by the country lock.
                builder.AddMultipleAttributes(157, Sperre(satz ? Handlungssperre(KonditionierungHandlung.ZuordnungLoeschen) : LandSperre));
                // FeiertagSchalten receives the whole entry, not just its rule text.
                builder.AddAttribute(158, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FeiertagSchalten(regel)));
                builder.AddContent(159, regel.Name);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(160, "p");
            builder.AddAttribute(161, "class", "epos-leisezeile");
            builder.AddContent(162, Texte.HinweisJkFeiertage);
            builder.CloseElement();
        }
        // In a zone, an extra hint about the holiday country follows the buttons.
        if (Bearbeitung.IstZone)
        {
            builder.OpenElement(163, "p");
            builder.AddAttribute(164, "class", "epos-leisezeile");
            builder.AddContent(165, Texte.HinweisKalbFeiertagslandZone);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Weekend card, opened with the same anchor and focus attributes as the other cards.
        builder.OpenElement(166, "section");
        builder.AddAttribute(167, "class", "epos-kalb-feldgruppe epos-kalb-karte epos-kalb-wochenende");
        builder.AddAttribute(168, "aria-label", Texte.LabelKalbWochenende);
        builder.AddAttribute(169, "data-pruefanker", Kartenanker("wochenende"));
        builder.AddAttribute(170, "tabindex", "-1");
        builder.OpenElement(171, "div");
        builder.AddAttribute(172, "class", "epos-kalb-kartenkopf");
        builder.OpenElement(173, "h5");
        builder.AddAttribute(174, "class", "epos-kalb-titel");
        builder.AddContent(175, Texte.LabelKalbWochenende);
        builder.CloseElement();
        builder.OpenElement(176, "span");
        builder.AddAttribute(177, "class", "epos-kalb-kartensumme");
        // Wochenendsumme works from the view, not from component fields.
        builder.AddContent(178, Wochenendsumme(a));
        builder.CloseElement();
        builder.CloseElement();
        if (!Bereichsform)
        {
            builder.AddContent(179, Zeilenwert(KonditionierungZeile.Wochenende));
        }
        builder.OpenElement(180, "div");
        builder.AddAttribute(181, "class", "epos-kalb-tageswahl");
        builder.AddAttribute(182, "role", "group");
        builder.AddAttribute(183, "aria-label", Texte.LabelKalbWochenende);
        // Seven toggle buttons with indexes 0 to 6. A day counts as pressed when a.Wochenendtage
        // contains its index, and Tageskurz supplies the label.
        for (int tag = 0; tag < 7; tag++)
        {
            // Copied for the same reason as the holiday row index: the callback must keep this
            // pass's value, not the loop's final 7.
            int wochentag = tag;
            bool aktiv = a.Wochenendtage.Contains(wochentag);
            builder.OpenElement(184, "button");
            builder.AddAttribute(185, "type", "button");
            // An unpressed day gets only an extra trailing space instead of the selected class.
            builder.AddAttribute(186, "class", "epos-knopf epos-kalb-wochenendtag " + (aktiv ? "epos-knopf--gewaehlt" : ""));
            builder.AddAttribute(187, "data-tag", wochentag);
            builder.AddAttribute(188, "aria-pressed", aktiv ? "true" : "false");
            builder.AddMultipleAttributes(189, Sperre(WochenendSperre));
            builder.AddAttribute(190, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WochenendtagSchalten(wochentag)));
            builder.AddContent(191, Tageskurz(wochentag));
            builder.CloseElement();
        }
        // The Saturday and Sunday shortcut shares WochenendSperre with the single-day buttons.
        builder.OpenElement(192, "button");
        builder.AddAttribute(193, "type", "button");
        builder.AddAttribute(194, "class", "epos-knopf epos-kalb-sa-so");
        builder.AddMultipleAttributes(195, Sperre(WochenendSperre));
        builder.AddAttribute(196, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaSo));
        builder.AddContent(197, Texte.KnopfKalbSaSo);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(198, "p");
        builder.AddAttribute(199, "class", "epos-leisezeile");
        // The hint text differs between zone and non-zone editing.
        builder.AddContent(200, Bearbeitung.IstZone ? Texte.HinweisKalbWochenendeZone : Texte.HinweisKalbWochenende);
        builder.CloseElement();
        // Taking the weekend from a profile. This part is shown only when Bearbeitung allows
        // profile weekends.
        if (Bearbeitung.MitProfilWochenende)
        {
            var profile = Bearbeitung.ProfileFuerWochenende();
            builder.OpenElement(201, "div");
            builder.AddAttribute(202, "class", "epos-kalb-profilwochenende");
            builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(203);
            builder.AddComponentParameter(204, "Bezeichnung", Texte.LabelJkAusProfil);
            // Entries are numbered from 1, so the profile at position 0 appears with number 1. The
            // Auswahl value is this number, not a list index.
            builder.AddComponentParameter(205, "Eintraege", profile.Select((x, i) => (i + 1, x.Anzeige)).ToList());
            builder.AddComponentParameter(206, "Auswahl", _profilWochenende);
            builder.AddComponentParameter(207, "Platzhalter", Texte.PlatzhalterJkProfil);
            // Choosing a profile only stores the number in _profilWochenende. Nothing is applied
            // until the button below is clicked.
            builder.AddComponentParameter(208, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? w) => _profilWochenende = w));
            builder.CloseComponent();
            // The property pattern matches any non-null preview. When ProfilWochenendvorschau
            // returns null, neither the preview nor the button appears.
            if (ProfilWochenendvorschau(profile) is { } vorschau)
            {
                var (ned, ergab) = vorschau;
                builder.OpenElement(209, "p");
                builder.AddAttribute(210, "class", "epos-leisezeile epos-kalb-profilvorschau");
                builder.AddAttribute(211, "role", "status");
                // The first tuple part is shown as a status line so the preview is announced.
                builder.AddContent(212, ned);
                builder.CloseElement();
                builder.OpenElement(213, "div");
                builder.AddAttribute(214, "class", "epos-zeilenknoepfe");
                builder.OpenElement(215, "button");
                builder.AddAttribute(216, "type", "button");
                builder.AddAttribute(217, "class", "epos-knopf epos-kalb-profilwochenende-uebernehmen");
                // With no result the button is locked with HinweisJkProfilOhneWoche, otherwise by
                // WochenendSperre. The cast makes both branches of the conditional a nullable
                // string.
                builder.AddMultipleAttributes(218, Sperre(ergab == null ? Texte.HinweisJkProfilOhneWoche : (string?)WochenendSperre));
                // The captured result is what WochenendeAusProfil receives, even if it is null.
                builder.AddAttribute(219, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WochenendeAusProfil(ergab)));
                builder.AddContent(220, Texte.KnopfJkWochenendeUebernehmen);
                builder.CloseElement();
                builder.CloseElement();
            }
            // Closes the profile block; the weekend section itself closes after it.
            builder.CloseElement();
        }
        builder.CloseElement();
        // The template block sits outside the four card sections but still inside the wrapper, and
        // appears only when MitVorlageAlle is set.
        if (Bearbeitung.MitVorlageAlle)
        {
            // namen is fetched once per render and used for both the entry numbers and the
            // button's callback.
            var namen = Bearbeitung.VorlagenAlle();
            builder.OpenElement(221, "div");
            builder.AddAttribute(222, "class", "epos-kalb-feldgruppe epos-kalb-vorlage");
            builder.AddAttribute(223, "title", Texte.HinweisVorlageAlle);
            builder.OpenElement(224, "h5");
            builder.AddAttribute(225, "class", "epos-kalb-titel");
            builder.AddContent(226, Texte.LabelVorlageAlle);
            builder.CloseElement();
            builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(227);
            builder.AddComponentParameter(228, "Bezeichnung", Texte.ZeileVorlage);
            builder.AddComponentParameter(229, "Kurzname", Texte.LabelVorlageAlle);
            // Numbered from 1 like the profile entries, so selection n refers to namen at position
            // n - 1.
            builder.AddComponentParameter(230, "Eintraege", namen.Select((x, i) => (i + 1, x.Name)).ToList());
            builder.AddComponentParameter(231, "Auswahl", _vorlageAlle);
            builder.AddComponentParameter(232, "Platzhalter", Texte.PlatzhalterLeer);
            builder.AddComponentParameter(233, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? w) => _vorlageAlle = w));
            builder.CloseComponent();
            builder.OpenElement(234, "div");
            builder.AddAttribute(235, "class", "epos-zeilenknoepfe");
            builder.OpenElement(236, "button");
            builder.AddAttribute(237, "type", "button");
            builder.AddAttribute(238, "class", "epos-knopf epos-kalb-vorlage-alle");
            // The apply button stays locked with GrundKalbZiel until a template is chosen.
            builder.AddMultipleAttributes(239, Sperre(_vorlageAlle == null ? Texte.GrundKalbZiel : null));
            // The same list whose positions produced the numbers is passed on, so the stored
            // selection stays aligned with it.
            builder.AddAttribute(240, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VorlageAlle(namen)));
            builder.AddContent(241, Texte.KnopfKalbVorlageAlle);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        // Closes the wrapper opened at the start of the fragment.
        builder.CloseElement();
    };
}
