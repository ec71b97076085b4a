/*
 * Renders the main area of the calendar section from a KalenderAnsicht and this component's state
 * fields. It builds three blocks: a week-profile panel, an assignment panel and a collapsible
 * single-days group. The profile panel holds the profile buttons, a brush value, a 7-by-24 hour
 * grid and the day, week and named-week buttons. The assignment panel holds the year band, rank
 * warnings, the assignment table, the inline editor and month copy. Every click goes to an
 * EventCallback whose receiver is this component, so the handler runs and the component
 * re-renders, rebuilding the fragment from the updated fields.
 */
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Der Kalenderabschnitt im Logikpunkt: Wochenprofile, Jahresband
/// und Zuordnungsliste.</summary>
public partial class KalenderbedienungAbschnitt : ComponentBase
{
    /// <summary>
    /// Only the returned delegate does work, and it runs when Blazor renders it. The kalender
    /// argument is fixed when the fragment is created, but fields such as Profil, _anker and
    /// _gewaehlt are read at render time.
    /// </summary>
    private RenderFragment Hauptbereich(KalenderAnsicht kalender) => builder =>
    {
        // The fixed sequence numbers let Blazor's diff match each call to the same call in the
        // previous render. Inside loops every iteration reuses the same numbers, which the diff
        // accepts. New calls need their own numbers that keep the ascending order.
        builder.OpenElement(324, "div");
        builder.AddAttribute(325, "class", "epos-kalb-haupt");

        builder.OpenElement(326, "section");
        builder.AddAttribute(327, "class", "epos-kalb-profile");
        builder.AddAttribute(328, "aria-label", Texte.LabelKalbWochenprofile);
        builder.OpenElement(329, "h4");
        builder.AddAttribute(330, "class", "epos-kond-abschnitt-titel");
        // The heading joins the profile label, a middle dot and the size name that
        // Bearbeitung.Groessenname returns for the current Groesse.
        builder.AddContent(331, Texte.LabelKalbWochenprofile + " · " + Bearbeitung.Groessenname(Groesse));
        builder.CloseElement();
        // The whitespace markup stays as text between siblings, so inline elements keep the same
        // spacing they would have in written markup.
        builder.AddMarkupContent(332, "\r\n                ");

        builder.OpenElement(333, "div");
        builder.AddAttribute(334, "class", "epos-kalb-profilwahl");
        builder.AddAttribute(335, "role", "group");
        builder.AddAttribute(336, "aria-label", Texte.LabelKalbWochenprofile);
        foreach (var profil in kalender.Profile)
        {
            // A profile counts as selected only when both Rang and IdWoche equal those of Profil.
            // If Profil is null, both right-hand sides are null, so only a profile whose Rang and
            // IdWoche are both null matches. For example, profile Rang 2 with no week matches a
            // current Profil with Rang 2 and no week.
            var gewaehlt = profil.Rang == Profil?.Rang && profil.IdWoche == Profil?.IdWoche;
            builder.OpenElement(337, "button");
            builder.AddAttribute(338, "type", "button");
            // The two optional modifiers are added as empty strings when their condition is false,
            // which leaves extra spaces in the class list without changing the classes.
            builder.AddAttribute(339, "class", "epos-knopf epos-kalb-profil " + (gewaehlt ? "epos-knopf--gewaehlt" : "") + " " + (profil.IstBenannt ? "epos-kalb-profil--benannt" : ""));
            builder.AddAttribute(340, "aria-pressed", gewaehlt ? "true" : "false");
            // Invariant formatting keeps the data attributes culture-independent. Under German
            // culture a rank of 1000 still becomes "1000", not "1.000". A null Rang or IdWoche
            // becomes an empty attribute value.
            builder.AddAttribute(341, "data-rang", profil.Rang?.ToString(CultureInfo.InvariantCulture) ?? "");
            builder.AddAttribute(342, "data-woche", profil.IdWoche?.ToString(CultureInfo.InvariantCulture) ?? "");
            // The foreach variable is a fresh variable per iteration, so each button's lambda
            // passes its own profile's Rang and IdWoche to ProfilWaehlen.
            builder.AddAttribute(343, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProfilWaehlen(profil.Rang, profil.IdWoche)));
            builder.AddContent(344, profil.Name);
            builder.CloseElement();
        }
        builder.CloseElement();

        // The property pattern binds Profilsperre only when it is non-null, so the lock-reason
        // paragraph appears only while a reason exists.
        if (Profilsperre is { } profilsperre)
        {
            builder.OpenElement(345, "p");
            builder.AddAttribute(346, "class", "epos-leisezeile epos-kalb-profilsperre");
            builder.AddContent(347, profilsperre);
            builder.CloseElement();
        }

        builder.OpenElement(348, "div");
        builder.AddAttribute(349, "class", "epos-kalb-pinsel");
        // The number field is bound through the Wert/WertChanged pair. It shows _pinselwert, and
        // any edit, including a cleared field reported as null, goes to PinselwertSetzen as a
        // double?.
        builder.OpenComponent<Zahlenfeld>(350);
        builder.AddComponentParameter(351, "Bezeichnung", Texte.LabelKalbPinsel);
        builder.AddComponentParameter(352, "Einheit", Einheit);
        builder.AddComponentParameter(353, "Wert", _pinselwert);
        builder.AddComponentParameter(354, "WertChanged", EventCallback.Factory.Create<double?>(this, PinselwertSetzen));
        builder.CloseComponent();
        builder.AddMarkupContent(355, "\r\n                    ");
        builder.OpenElement(356, "button");
        builder.AddAttribute(357, "type", "button");
        // The toggle button reflects _pinselAus twice: through the selected modifier class and
        // through aria-pressed. PinselUmschalten receives the click.
        builder.AddAttribute(358, "class", "epos-knopf epos-kalb-pinsel-aus " + (_pinselAus ? "epos-knopf--gewaehlt" : ""));
        builder.AddAttribute(359, "aria-pressed", _pinselAus ? "true" : "false");
        builder.AddAttribute(360, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PinselUmschalten));
        builder.AddContent(361, Texte.KnopfKalbPinselAus);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(362, "\r\n                ");

        builder.OpenElement(363, "p");
        builder.AddAttribute(364, "class", "epos-leisezeile");
        builder.AddContent(365, Texte.HinweisKalbPinsel);
        builder.CloseElement();

        // The local copy means the whole grid reads one Profil instance. The grid is skipped
        // entirely when no profile is current.
        var aktuell = Profil;
        if (aktuell is not null)
        {
            builder.OpenElement(366, "div");
            builder.AddAttribute(367, "class", "epos-kalb-rolle");
            builder.OpenElement(368, "div");
            builder.AddAttribute(369, "class", "epos-kalb-woche");
            builder.AddAttribute(370, "role", "group");
            builder.AddAttribute(371, "aria-label", aktuell.Name);
            // The empty corner span fills the top-left slot, so the seven day headers that follow
            // sit above the seven day columns. Each hour row after it is one hour label plus seven
            // cells, giving eight slots per row in this order.
            builder.AddMarkupContent(372, "<span class=\"epos-kalb-woche-ecke\" aria-hidden=\"true\"></span>");
            for (var kopfTag = 0; kopfTag < 7; kopfTag++)
            {
                builder.OpenElement(373, "span");
                builder.AddAttribute(374, "class", "epos-kalb-woche-kopf");
                builder.AddAttribute(375, "aria-hidden", "true");
                builder.AddContent(376, Tagesname(kopfTag));
                builder.CloseElement();
            }
            // Rows are hours and columns are days, giving 24 rows of 7 buttons, or 168 cells in
            // total.
            for (var stunde = 0; stunde < 24; stunde++)
            {
                // The "00" format pads single digits, so hour 7 prints as "07" and the label reads
                // "07:00".
                var stundentext = stunde.ToString("00", CultureInfo.InvariantCulture);
                builder.OpenElement(377, "span");
                builder.AddAttribute(378, "class", "epos-kalb-woche-stunde");
                builder.AddAttribute(379, "aria-hidden", "true");
                builder.AddContent(380, stundentext);
                builder.CloseElement();
                for (var tag = 0; tag < 7; tag++)
                {
                    // A for-loop variable is a single variable shared by all iterations. Without
                    // these copies, every cell's lambda would see the final values, tag 7 and
                    // stunde 24, when clicked.
                    var zelleTag = tag;
                    var zelleStunde = stunde;
                    // Werte is read day-major with index tag * 24 + stunde. Day 2, hour 5 reads
                    // index 53, and the last cell reads 167, so Werte must hold at least 168
                    // values.
                    var wert = aktuell.Werte[zelleTag * 24 + zelleStunde];
                    // Only the cell whose (day, hour) tuple equals _anker gets the anchor modifier
                    // class.
                    var istAnker = _anker == (zelleTag, zelleStunde);
                    builder.OpenElement(381, "button");
                    builder.AddAttribute(382, "type", "button");
                    // A NaN value marks the hour as switched off and adds the --aus class. Other
                    // values only change the text shown through Wert.
                    builder.AddAttribute(383, "class", "epos-kalb-zelle " + (double.IsNaN(wert) ? "epos-kalb-zelle--aus" : "") + " " + (istAnker ? "epos-kalb-zelle--anker" : ""));
                    builder.AddAttribute(384, "data-tag", zelleTag);
                    builder.AddAttribute(385, "data-stunde", zelleStunde);
                    // The accessible name joins the day name, the hour, ":00" and the formatted
                    // value. Hour 5 gives "<day> 05:00 · <value>".
                    builder.AddAttribute(386, "aria-label", Tagesname(zelleTag) + " " + stundentext + ":00 · " + Wert(wert));
                    // All three handlers get the same cell coordinates. The browser fires
                    // mousedown, then mouseup, then click. A click reaches the cell only when
                    // press and release happen on that same button, while a press on one cell and
                    // release on another calls Gedrueckt and Losgelassen with different
                    // coordinates.
                    builder.AddAttribute(387, "onmousedown", EventCallback.Factory.Create<MouseEventArgs>(this, () => Gedrueckt(zelleTag, zelleStunde)));
                    builder.AddAttribute(388, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, () => Losgelassen(zelleTag, zelleStunde)));
                    builder.AddAttribute(389, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Geklickt(zelleTag, zelleStunde)));
                    builder.AddContent(390, Wert(wert));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(391, "div");
        builder.AddAttribute(392, "class", "epos-zeilenknoepfe");
        builder.OpenElement(393, "button");
        builder.AddAttribute(394, "type", "button");
        builder.AddAttribute(395, "class", "epos-knopf epos-kalb-montag");
        // The ?? operator gives Profilsperre precedence. The TagKopieren action lock is consulted
        // only when no profile lock exists, and the Saturday button below uses the same reason
        // chain.
        builder.AddMultipleAttributes(396, Sperre(Profilsperre ?? Handlungssperre(KonditionierungHandlung.TagKopieren)));
        builder.AddAttribute(397, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MontagAufWerktage));
        builder.AddContent(398, Texte.KnopfKalbMontag);
        builder.CloseElement();
        builder.AddMarkupContent(399, "\r\n                    ");
        builder.OpenElement(400, "button");
        builder.AddAttribute(401, "type", "button");
        builder.AddAttribute(402, "class", "epos-knopf epos-kalb-samstag");
        builder.AddMultipleAttributes(403, Sperre(Profilsperre ?? Handlungssperre(KonditionierungHandlung.TagKopieren)));
        builder.AddAttribute(404, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SamstagAufSonntag));
        builder.AddContent(405, Texte.KnopfKalbSamstag);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(406, "\r\n                ");

        builder.OpenComponent<Formularraster>(407);
        // The field block is passed to the grid component as its KindInhalt fragment, so
        // Zuschnittfelder renders inside Formularraster.
        builder.AddAttribute(408, "KindInhalt", Zuschnittfelder);
        builder.CloseComponent();
        builder.AddMarkupContent(427, "\r\n                ");

        builder.OpenElement(428, "div");
        builder.AddAttribute(429, "class", "epos-zeilenknoepfe");
        builder.OpenElement(430, "button");
        builder.AddAttribute(431, "type", "button");
        builder.AddAttribute(432, "class", "epos-knopf epos-kalb-woche-kopieren");
        builder.AddAttribute(433, "title", Texte.HinweisKalbKopieren);
        // Unlike the day buttons above, the copy buttons ask Kopiersperre for the reason, once for
        // WocheKopieren and once for TagKopieren.
        builder.AddMultipleAttributes(434, Sperre(Kopiersperre(KonditionierungHandlung.WocheKopieren)));
        builder.AddAttribute(435, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WocheKopieren));
        builder.AddContent(436, Texte.KnopfKalbWocheKopieren);
        builder.CloseElement();
        builder.AddMarkupContent(437, "\r\n                    ");
        builder.OpenElement(438, "button");
        builder.AddAttribute(439, "type", "button");
        builder.AddAttribute(440, "class", "epos-knopf epos-kalb-tag-kopieren");
        builder.AddAttribute(441, "title", Texte.HinweisKalbKopieren);
        builder.AddMultipleAttributes(442, Sperre(Kopiersperre(KonditionierungHandlung.TagKopieren)));
        builder.AddAttribute(443, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TagKopieren));
        builder.AddContent(444, Texte.KnopfKalbTagKopieren);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(445, "\r\n                ");

        builder.OpenElement(446, "div");
        builder.AddAttribute(447, "class", "epos-kalb-wochen");
        builder.AddAttribute(448, "role", "group");
        builder.AddAttribute(449, "aria-label", Texte.LabelKalbWochen);
        builder.OpenElement(450, "h5");
        builder.AddAttribute(451, "class", "epos-kalb-titel");
        builder.AddContent(452, Texte.LabelKalbWochen);
        builder.CloseElement();
        builder.AddMarkupContent(453, "\r\n                    ");
        builder.OpenComponent<Textfeld>(454);
        builder.AddComponentParameter(455, "Bezeichnung", Texte.LabelKalbWocheName);
        // The week-name field shows _wochenname and sends every edited string to WochennameSetzen.
        builder.AddComponentParameter(456, "Wert", _wochenname);
        builder.AddComponentParameter(457, "WertChanged", EventCallback.Factory.Create<string>(this, WochennameSetzen));
        builder.CloseComponent();
        builder.AddMarkupContent(458, "\r\n                    ");
        builder.OpenElement(459, "div");
        builder.AddAttribute(460, "class", "epos-zeilenknoepfe");
        builder.OpenElement(461, "button");
        builder.AddAttribute(462, "type", "button");
        builder.AddAttribute(463, "class", "epos-knopf epos-kalb-woche-anlegen");
        // Creating a week uses the same chain as the day buttons: the profile lock first, then the
        // WocheAnlegen action lock. Rename and delete instead ask Wochensperre for their actions.
        builder.AddMultipleAttributes(464, Sperre(Profilsperre ?? Handlungssperre(KonditionierungHandlung.WocheAnlegen)));
        builder.AddAttribute(465, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WocheWaehlen));
        builder.AddContent(466, Texte.KnopfKalbWocheAnlegen);
        builder.CloseElement();
        builder.AddMarkupContent(467, "\r\n                        ");
        builder.OpenElement(468, "button");
        builder.AddAttribute(469, "type", "button");
        builder.AddAttribute(470, "class", "epos-knopf epos-kalb-woche-umbenennen");
        builder.AddMultipleAttributes(471, Sperre(Wochensperre(KonditionierungHandlung.WocheUmbenennen)));
        builder.AddAttribute(472, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WocheUmbenennen));
        builder.AddContent(473, Texte.KnopfKalbWocheUmbenennen);
        builder.CloseElement();
        builder.AddMarkupContent(474, "\r\n                        ");
        builder.OpenElement(475, "button");
        builder.AddAttribute(476, "type", "button");
        builder.AddAttribute(477, "class", "epos-knopf epos-kalb-woche-loeschen");
        builder.AddMultipleAttributes(478, Sperre(Wochensperre(KonditionierungHandlung.WocheLoeschen)));
        builder.AddAttribute(479, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WocheLoeschen));
        builder.AddContent(480, Texte.KnopfKalbWocheLoeschen);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(481, "\r\n                    ");
        builder.OpenElement(482, "p");
        builder.AddAttribute(483, "class", "epos-leisezeile");
        builder.AddContent(484, Texte.HinweisKalbWochen);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(485, "\r\n\r\n            ");

        builder.OpenElement(486, "section");
        builder.AddAttribute(487, "class", "epos-kalb-zuordnung");
        builder.AddAttribute(488, "aria-label", Texte.LabelKalbZuordnung);
        builder.OpenElement(489, "h4");
        builder.AddAttribute(490, "class", "epos-kond-abschnitt-titel");
        builder.AddContent(491, Texte.LabelKalbZuordnung);
        builder.CloseElement();
        builder.AddMarkupContent(492, "\r\n                ");

        builder.OpenElement(493, "div");
        builder.AddAttribute(494, "class", "epos-kalb-band");
        builder.AddAttribute(495, "role", "group");
        builder.AddAttribute(496, "aria-label", Texte.LabelKalbJahresband);
        // Each band segment spans Beginn to Ende inclusive, and its title shows both days plus the
        // source text from Quelltext for the segment's Art and Quelle.
        foreach (var abschnitt in kalender.Band)
        {
            var titel = Tagtext(abschnitt.Beginn) + " – " + Tagtext(abschnitt.Ende) + " · " + Quelltext(abschnitt.Art, abschnitt.Quelle);
            // flex-grow is set to the inclusive day count, so segment widths stay proportional to
            // their lengths. Beginn 10 and Ende 14 give "flex-grow: 5".
            var stil = "flex-grow: " + (abschnitt.Ende - abschnitt.Beginn + 1).ToString(CultureInfo.InvariantCulture);
            var schluessel = abschnitt.Schluessel;
            // Only segments that carry a Schluessel become clickable. They select their row
            // through ZeileWaehlen and are hidden from assistive technology. Segments without a
            // key stay plain spans that show only their title.
            if (schluessel is not null)
            {
                builder.OpenElement(497, "span");
                // The Art value is cast to int for the class name, so Art 2 yields
                // epos-kalb-art-2. Selection compares the key with _gewaehlt, and IstGemeinsam
                // adds the shared-segment modifier.
                builder.AddAttribute(498, "class", "epos-kalb-bandteil epos-kalb-bandteil--zeile epos-kalb-art-" + ((int)abschnitt.Art).ToString()
                    + " " + (schluessel == _gewaehlt ? "epos-kalb-bandteil--gewaehlt" : "")
                    + " " + (IstGemeinsam(schluessel) ? "epos-kalb-bandteil--gemeinsam" : ""));
                builder.AddAttribute(499, "style", stil);
                builder.AddAttribute(500, "title", titel);
                builder.AddAttribute(501, "aria-hidden", "true");
                builder.AddAttribute(502, "data-name", schluessel.Name);
                // schluessel is declared inside the loop body, so each segment's lambda captures
                // its own key.
                builder.AddAttribute(503, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZeileWaehlen(schluessel)));
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(504, "span");
                builder.AddAttribute(505, "class", "epos-kalb-bandteil epos-kalb-art-" + ((int)abschnitt.Art).ToString());
                builder.AddAttribute(506, "style", stil);
                builder.AddAttribute(507, "title", titel);
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        foreach (var warnung in kalender.Rangwarnungen)
        {
            builder.OpenElement(508, "p");
            builder.AddAttribute(509, "class", "epos-kalb-warnung");
            builder.AddAttribute(510, "role", "status");
            // The warning text is formatted with the current culture. Erste fills {0}, the upper
            // size name {1}, Zweite {2} and the lower size name {3}, so Texte.TextKalbRangwarnung
            // must use these four placeholders.
            builder.AddContent(511, string.Format(CultureInfo.CurrentCulture, Texte.TextKalbRangwarnung,
                warnung.Erste, Bearbeitung.Groessenname(warnung.Oben), warnung.Zweite, Bearbeitung.Groessenname(warnung.Unten)));
            builder.CloseElement();
        }

        builder.OpenElement(512, "div");
        builder.AddAttribute(513, "class", "epos-kalb-tabellenhuelle");
        builder.OpenElement(514, "table");
        builder.AddAttribute(515, "class", "epos-raster epos-kalb-tabelle epos-kalb-zeilen");
        builder.OpenElement(516, "thead");
        builder.OpenElement(517, "tr");
        builder.OpenElement(518, "th");
        builder.AddAttribute(519, "scope", "col");
        builder.AddContent(520, Texte.LabelKalbVon);
        builder.CloseElement();
        builder.AddMarkupContent(521, "\r\n                                ");
        builder.OpenElement(522, "th");
        builder.AddAttribute(523, "scope", "col");
        builder.AddContent(524, Texte.LabelKalbBis);
        builder.CloseElement();
        builder.AddMarkupContent(525, "\r\n                                ");
        builder.OpenElement(526, "th");
        builder.AddAttribute(527, "scope", "col");
        builder.AddContent(528, Texte.LabelKalbName);
        builder.CloseElement();
        builder.AddMarkupContent(529, "\r\n                                ");
        builder.OpenElement(530, "th");
        builder.AddAttribute(531, "scope", "col");
        builder.AddContent(532, Texte.LabelKalbWirkung);
        builder.CloseElement();
        builder.AddMarkupContent(533, "\r\n                                ");
        builder.OpenElement(534, "th");
        builder.AddAttribute(535, "scope", "col");
        builder.AddContent(536, Texte.LabelKalbGiltFuer);
        builder.CloseElement();
        builder.AddMarkupContent(537, "\r\n                                ");
        builder.OpenElement(538, "th");
        builder.AddAttribute(539, "scope", "col");
        builder.AddContent(540, Texte.LabelKalbHandlungen);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(541, "\r\n                        ");

        builder.OpenElement(542, "tbody");
        // Only assignments for which ZeileSichtbar returns true get a table row. The band above
        // still draws every segment.
        foreach (var zeile in kalender.Zuordnungen.Where(ZeileSichtbar))
        {
            builder.OpenElement(543, "tr");
            // A row is highlighted when its Schluessel equals _gewaehlt, the same comparison the
            // band uses, so a selection shows in both places.
            builder.AddAttribute(544, "class", "epos-kalb-zeile " + (zeile.Schluessel == _gewaehlt ? "epos-kalb-zeile--gewaehlt" : ""));
            builder.AddAttribute(545, "data-name", zeile.Schluessel.Name);
            builder.OpenElement(546, "td");
            builder.AddContent(547, Tagtext(zeile.Schluessel.Beginn));
            builder.CloseElement();
            builder.AddMarkupContent(548, "\r\n                                    ");
            builder.OpenElement(549, "td");
            builder.AddContent(550, Tagtext(zeile.Schluessel.Ende));
            builder.CloseElement();
            builder.AddMarkupContent(551, "\r\n                                    ");
            builder.OpenElement(552, "td");
            builder.AddContent(553, zeile.Schluessel.Name);
            builder.CloseElement();
            builder.AddMarkupContent(554, "\r\n                                    ");
            builder.OpenElement(555, "td");
            builder.AddContent(556, Wirkungstext(zeile.Wirkung));
            builder.CloseElement();
            builder.AddMarkupContent(557, "\r\n                                    ");
            builder.OpenElement(558, "td");
            builder.AddContent(559, Maske(zeile));
            builder.CloseElement();
            builder.AddMarkupContent(560, "\r\n                                    ");
            builder.OpenElement(561, "td");
            builder.OpenElement(562, "div");
            builder.AddAttribute(563, "class", "epos-kalb-zeilenknoepfe");
            // Holiday rows get no edit or remove buttons. The action cell and its div are still
            // rendered, so each row keeps six cells.
            if (!zeile.IstFerien)
            {
                builder.OpenElement(564, "button");
                builder.AddAttribute(565, "type", "button");
                builder.AddAttribute(566, "class", "epos-knopf epos-kalb-bearbeiten");
                builder.AddAttribute(567, "aria-label", zeile.Schluessel.Name + " · " + Texte.KnopfKalbBearbeiten);
                builder.AddMultipleAttributes(568, Sperre(Handlungssperre(KonditionierungHandlung.ZuordnungSetzen)));
                // Bearbeiten receives the whole row, while Entfernen gets only its key. Each
                // button is locked by its own action: ZuordnungSetzen or ZuordnungLoeschen.
                builder.AddAttribute(569, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Bearbeiten(zeile)));
                builder.AddContent(570, Texte.KnopfKalbBearbeiten);
                builder.CloseElement();
                builder.AddMarkupContent(571, "\r\n                                                ");
                builder.OpenElement(572, "button");
                builder.AddAttribute(573, "type", "button");
                builder.AddAttribute(574, "class", "epos-knopf epos-kalb-entfernen");
                builder.AddAttribute(575, "aria-label", zeile.Schluessel.Name + " · " + Texte.KnopfKalbEntfernen);
                builder.AddMultipleAttributes(576, Sperre(Handlungssperre(KonditionierungHandlung.ZuordnungLoeschen)));
                builder.AddAttribute(577, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Entfernen(zeile.Schluessel)));
                builder.AddContent(578, Texte.KnopfKalbEntfernen);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The inline editor is rendered only when _editor exists and is not a single-day editor. A
        // single-day _editor is not rendered at this spot.
        if (_editor is { Einzeltag: false } editor)
        {
            builder.AddContent(579, Editor(editor));
        }

        builder.OpenElement(580, "div");
        builder.AddAttribute(581, "class", "epos-zeilenknoepfe");
        builder.OpenElement(582, "button");
        builder.AddAttribute(583, "type", "button");
        builder.AddAttribute(584, "class", "epos-knopf epos-kalb-zeile-neu");
        // The new-row button takes its lock reason from Zuordnungssperre and starts a single-day
        // entry through EinzeltagNeu.
        builder.AddMultipleAttributes(585, Sperre(Zuordnungssperre));
        builder.AddAttribute(586, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EinzeltagNeu));
        builder.AddContent(587, Texte.KnopfKalbZeileNeu);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(588, "\r\n                ");

        builder.OpenElement(589, "p");
        builder.AddAttribute(590, "class", "epos-leisezeile");
        builder.AddContent(591, Texte.HinweisKalbZuordnung);
        builder.CloseElement();
        builder.AddMarkupContent(592, "\r\n                ");

        builder.OpenComponent<Formularraster>(593);
        // Monatsfelder is passed into a second grid component in the same way as the field block
        // above.
        builder.AddAttribute(594, "KindInhalt", Monatsfelder);
        builder.CloseComponent();
        builder.AddMarkupContent(606, "\r\n                ");

        builder.OpenElement(607, "div");
        builder.AddAttribute(608, "class", "epos-zeilenknoepfe");
        builder.OpenElement(609, "button");
        builder.AddAttribute(610, "type", "button");
        builder.AddAttribute(611, "class", "epos-knopf epos-kalb-monat-kopieren");
        builder.AddAttribute(612, "title", Texte.HinweisKalbMonat);
        // Month copy is locked only by the MonatKopieren action. It does not check Profilsperre.
        builder.AddMultipleAttributes(613, Sperre(Handlungssperre(KonditionierungHandlung.MonatKopieren)));
        builder.AddAttribute(614, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MonatKopieren));
        builder.AddContent(615, Texte.KnopfKalbMonatKopieren);
        builder.CloseElement();
        builder.CloseElement();
        // These two calls close the assignment section and then the outer main div, so the
        // collapsible group below renders as its sibling.
        builder.CloseElement();
        builder.CloseElement();

        // Klappgruppe receives its title, the EinzeltageAnzahltext suffix and the open state.
        // Kopfhandlungen gets Einzeltagknoepfe as header buttons.
        builder.OpenComponent<Klappgruppe>(616);
        builder.AddComponentParameter(617, "Klasse", "epos-kalb-einzeltage");
        builder.AddComponentParameter(618, "TitelKlasse", "epos-kond-abschnitt-titel");
        builder.AddComponentParameter(619, "Titel", Texte.LabelKalbEinzeltage);
        builder.AddComponentParameter(620, "Zusatz", EinzeltageAnzahltext);
        builder.AddComponentParameter(621, "Offen", _einzeltageOffen);
        // The change callback writes the reported value straight into _einzeltageOffen, and the
        // re-render passes it back as Offen, so the open state survives re-renders.
        builder.AddComponentParameter(622, "OffenChanged", EventCallback.Factory.Create<bool>(this,
            RuntimeHelpers.CreateInferredEventCallback<bool>(this, wert => _einzeltageOffen = wert, _einzeltageOffen)));
        builder.AddAttribute(623, "Kopfhandlungen", Einzeltagknoepfe);
        // Einzeltagtabelle is called while this fragment renders, using the same kalender as the
        // rest of the area.
        builder.AddAttribute(638, "ChildContent", Einzeltagtabelle(kalender));
        builder.CloseComponent();
    };
}
