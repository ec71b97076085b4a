/*
 * Handles the calendar area of this Blazor component: creating a week profile, setting the brush,
 * copying settings between weekdays, editing holiday ranges, and building the selector fields and
 * the single-day table as hand-written render fragments. Event handlers write private fields such
 * as _wochenname, _ziel, _quelltag and _ferien, and the fragments read those same fields on the
 * next render. Each state-changing action first checks a lock, either through Gesperrt before
 * acting or through Sperre attributes on its button.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
namespace EPOS.UI.Dialoge.Bedarf;

public partial class KalenderbedienungAbschnitt : ComponentBase
{
    // ─── Auswahlkalender ────────────────────────────────────

    private async Task WocheWaehlen()
    {
        // Profilsperre wins whenever it is set, and the action-specific lock for WocheAnlegen is
        // checked only when it is null. If Gesperrt reports a lock, the method returns without
        // creating anything.
        if (await Gesperrt(Profilsperre ?? Handlungssperre(KonditionierungHandlung.WocheAnlegen))) return;
        // A null name becomes an empty string, and the same trimmed value is used both to create
        // the week and to find it again below.
        var name = (_wochenname ?? "").Trim();
        // Rank and week id come from the current profile and are passed as null when no profile is
        // selected.
        var kenne = Bearbeitung.WocheAnlegen(Groesse, name, Profil?.Rang, Profil?.IdWoche);
        // Danach gets the result before the early return, so it also runs when creation fails.
        await Danach(kenne);
        if (!kenne) return;
        // Searches the refreshed view for a profile with exactly this name and takes the first
        // match. If _ansicht is null or nothing matches, the selection stays unchanged.
        var angelegt = _ansicht?.Profile.FirstOrDefault(p => p.Name == name);
        if (angelegt is not null) ProfilWaehlen(angelegt.Rang, angelegt.IdWoche);
    }

    /// <summary>
    /// A null value is stored as it is.
    /// </summary>
    private void PinselwertSetzen(double? w) => _pinselwert = w;

    private void PinselUmschalten() => _pinselAus = !_pinselAus;

    /// <summary>
    /// Passes 0 as the first argument and 1 to 4 as the target list. SamstagAufSonntag below uses
    /// the same shape with 5 and 6.
    /// </summary>
    private Task MontagAufWerktage() => TagEigen(0, new[] { 1, 2, 3, 4 });

    private Task SamstagAufSonntag() => TagEigen(5, new[] { 6 });

    private void WochennameSetzen(string t) => _wochenname = t;

    private void EinzeltageOffenSetzen(bool wert) => _einzeltageOffen = wert;

    // ─── Ferien ─────────────────────────────────────────────

    private async Task FeriendatumSetzen(int n, bool beginn, DateOnly? d)
    {
        // An index past the end of the list is ignored silently.
        if (n >= _ferien.Count) return;
        // The record copy replaces only one boundary: beginn true sets Von, false sets Bis, and a
        // null date clears that boundary.
        _ferien[n] = beginn ? _ferien[n] with { Von = d } : _ferien[n] with { Bis = d };
        // The list is written after every single date change.
        await FerienSchreiben();
    }

    // ─── Zuschnitt ──────────────────────────────────────────

    private RenderFragment Zuschnittfelder => builder =>
    {
        // Sequence numbers are fixed literals so Blazor can match frames between renders. They
        // must stay unique and stable within the fragment.
        builder.OpenComponent<Auswahlfeld>(409);
        builder.AddComponentParameter(410, "Bezeichnung", Texte.LabelKalbZiel);
        builder.AddComponentParameter(411, "Eintraege", Zieleintraege);
        builder.AddComponentParameter(412, "Auswahl", _ziel);
        builder.AddComponentParameter(413, "Platzhalter", Texte.PlatzhalterLeer);
        // The target selector keeps null, so the empty placeholder choice clears _ziel.
        builder.AddComponentParameter(414, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => _ziel = w));
        builder.CloseComponent();
        builder.OpenComponent<Auswahlfeld>(416);
        builder.AddComponentParameter(417, "Bezeichnung", Texte.LabelKalbQuelltag);
        builder.AddComponentParameter(418, "Eintraege", Wochentagseintraege);
        builder.AddComponentParameter(419, "Auswahl", _quelltag);
        // Source and target day, unlike the target, fall back to 1 when the selector reports null,
        // so these fields never become null through this path.
        builder.AddComponentParameter(420, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => _quelltag = w ?? 1));
        builder.CloseComponent();
        builder.OpenComponent<Auswahlfeld>(422);
        builder.AddComponentParameter(423, "Bezeichnung", Texte.LabelKalbZieltag);
        builder.AddComponentParameter(424, "Eintraege", Wochentagseintraege);
        builder.AddComponentParameter(425, "Auswahl", _zieltag);
        builder.AddComponentParameter(426, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => _zieltag = w ?? 1));
        builder.CloseComponent();
    };

    /// <summary>
    /// Both month selectors share Monatseintraege and, like the day selectors, fall back to 1 on
    /// null.
    /// </summary>
    private RenderFragment Monatsfelder => builder =>
    {
        builder.OpenComponent<Auswahlfeld>(595);
        builder.AddComponentParameter(596, "Bezeichnung", Texte.LabelKalbMonat);
        builder.AddComponentParameter(597, "Eintraege", Monatseintraege);
        builder.AddComponentParameter(598, "Auswahl", _quellmonat);
        builder.AddComponentParameter(599, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => _quellmonat = w ?? 1));
        builder.CloseComponent();
        builder.OpenComponent<Auswahlfeld>(601);
        builder.AddComponentParameter(602, "Bezeichnung", Texte.LabelKalbNachMonat);
        builder.AddComponentParameter(603, "Eintraege", Monatseintraege);
        builder.AddComponentParameter(604, "Auswahl", _zielmonat);
        builder.AddComponentParameter(605, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, w => _zielmonat = w ?? 1));
        builder.CloseComponent();
    };

    // ─── Einzeltage ─────────────────────────────────────────

    private void EinzeltagNeu() => Neu(false);

    private RenderFragment Einzeltagknoepfe => builder =>
    {
        builder.OpenElement(624, "button");
        builder.AddAttribute(625, "type", "button");
        builder.AddAttribute(626, "class", "epos-knopf epos-kalb-einzeltag-neu");
        // The attributes Sperre builds from Zuordnungssperre are merged onto the button.
        builder.AddMultipleAttributes(627, Sperre(Zuordnungssperre));
        builder.AddAttribute(628, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => Neu(true)));
        builder.AddContent(629, Texte.KnopfKalbEinzeltagNeu);
        builder.CloseElement();
        builder.OpenElement(631, "button");
        builder.AddAttribute(632, "type", "button");
        builder.AddAttribute(633, "class", "epos-knopf epos-kalb-feiertage-laden");
        builder.AddAttribute(634, "title", Texte.HinweisKalbFeiertage);
        builder.AddMultipleAttributes(635,
            Sperre(Zuordnungssperre ?? Handlungssperre(KonditionierungHandlung.FeiertageLaden)));
        builder.AddAttribute(636, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, FeiertageLaden));
        builder.AddContent(637, Texte.KnopfKalbFeiertageLaden);
        builder.CloseElement();
    };

    private RenderFragment Einzeltagtabelle(KalenderAnsicht ansicht) => builder =>
    {
        builder.OpenElement(639, "div");
        builder.AddAttribute(640, "class", "epos-kalb-tabellenhuelle");
        builder.OpenElement(641, "table");
        builder.AddAttribute(642, "class", "epos-raster epos-kalb-tabelle epos-kalb-tage");
        builder.OpenElement(643, "thead");
        builder.OpenElement(644, "tr");
        builder.OpenElement(645, "th");
        builder.AddAttribute(646, "scope", "col");
        builder.AddContent(647, Texte.LabelKalbDatum);
        builder.CloseElement();
        builder.OpenElement(649, "th");
        builder.AddAttribute(650, "scope", "col");
        builder.AddContent(651, Texte.LabelKalbName);
        builder.CloseElement();
        builder.OpenElement(653, "th");
        builder.AddAttribute(654, "scope", "col");
        builder.AddContent(655, Texte.LabelKalbWirkung);
        builder.CloseElement();
        builder.OpenElement(657, "th");
        builder.AddAttribute(658, "scope", "col");
        builder.AddContent(659, Texte.LabelKalbGiltFuer);
        builder.CloseElement();
        builder.OpenElement(661, "th");
        builder.AddAttribute(662, "scope", "col");
        builder.AddContent(663, Texte.LabelKalbHandlungen);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(665, "tbody");
        // Only assignments marked as single days appear in this table.
        foreach (var zeile in ansicht.Zuordnungen.Where(x => x.IstEinzeltag))
        {
            // Sequence numbers repeat on each loop pass, which is expected for loops in render
            // fragments.
            builder.OpenElement(666, "tr");
            // The highlight class is added only when the row's key equals _gewaehlt. Otherwise the
            // class value ends with a trailing space.
            builder.AddAttribute(667, "class",
                "epos-kalb-tag " + (zeile.Schluessel == _gewaehlt ? "epos-kalb-zeile--gewaehlt" : ""));
            builder.AddAttribute(668, "data-name", zeile.Schluessel.Name);
            builder.OpenElement(669, "td");
            builder.AddContent(670, Tagtext(zeile.ErsterTag));
            builder.CloseElement();
            builder.OpenElement(672, "td");
            builder.AddContent(673, zeile.Schluessel.Name);
            builder.CloseElement();
            builder.OpenElement(675, "td");
            builder.AddContent(676, Wirkungstext(zeile.Wirkung));
            builder.CloseElement();
            builder.OpenElement(678, "td");
            builder.AddContent(679, Maske(zeile));
            builder.CloseElement();
            builder.OpenElement(681, "td");
            builder.OpenElement(682, "div");
            builder.AddAttribute(683, "class", "epos-kalb-zeilenknoepfe");
            builder.OpenElement(684, "button");
            builder.AddAttribute(685, "type", "button");
            builder.AddAttribute(686, "class", "epos-knopf epos-kalb-bearbeiten");
            builder.AddAttribute(687, "aria-label", zeile.Schluessel.Name + " · " + Texte.KnopfKalbBearbeiten);
            builder.AddMultipleAttributes(688, Sperre(Handlungssperre(KonditionierungHandlung.ZuordnungSetzen)));
            builder.AddAttribute(689, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Bearbeiten(zeile)));
            builder.AddContent(690, Texte.KnopfKalbBearbeiten);
            builder.CloseElement();
            builder.OpenElement(692, "button");
            builder.AddAttribute(693, "type", "button");
            builder.AddAttribute(694, "class", "epos-knopf epos-kalb-entfernen");
            builder.AddAttribute(695, "aria-label", zeile.Schluessel.Name + " · " + Texte.KnopfKalbEntfernen);
            builder.AddMultipleAttributes(696, Sperre(Handlungssperre(KonditionierungHandlung.ZuordnungLoeschen)));
            // Removal passes only the key, while editing above passes the whole row.
            builder.AddAttribute(697, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Entfernen(zeile.Schluessel)));
            builder.AddContent(698, Texte.KnopfKalbEntfernen);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        // The property pattern both checks for single-day mode and binds the editor, which is then
        // rendered below the table and not inside a row.
        if (_editor is { Einzeltag: true } editor)
        {
            builder.AddContent(699, Editor(editor));
        }
        // The holiday hint paragraph is always rendered, whether or not the table has rows.
        builder.OpenElement(700, "p");
        builder.AddAttribute(701, "class", "epos-leisezeile");
        builder.AddContent(702, Texte.HinweisKalbFeiertage);
        builder.CloseElement();
    };
}
