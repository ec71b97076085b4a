/*
 * Builds the body of the construction tab of the component editor by hand into a Blazor
 * RenderTreeBuilder, reading the editor's shared fields (_aufbau, _stand, _katalogOffen,
 * _geltungAlle, _katalogName, _daten). User input goes back into those same fields through event
 * callbacks created with this component as receiver, so the next render shows the new state. The
 * output runs top to bottom: header with the catalog button, scope option group, catalog name row,
 * then either the locked read-only view or the editable layer list with discard and save, then the
 * layer image with the U derivation, the status lights, the key values and the project usage
 * table. Without a loaded construction only a placeholder line is rendered.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class BauteilEditor : IDisposable
{
    /// <summary>
    /// Der Inhalt des Aufbau-Reiters: Kopf mit dem Katalog-Abgang, Geltungsbereich, Katalogzeile, die gesperrte
    /// Ansicht oder die Schichtliste, Schichtbild mit U-Herleitung, Ampeln, Kennwerte und die Verwendung im Projekt.
    /// </summary>
    private void AufbauInhalt(RenderTreeBuilder builder)
    {
        // With no construction loaded, a muted placeholder paragraph is rendered and the method
        // returns early; all code below dereferences _aufbau without further null checks.
        if (_aufbau == null)
        {
            // Sequence numbers are fixed constants per call site, and Blazor's diff matches frames
            // between renders by them, so each call site must keep its own distinct literal rather
            // than a computed or reused value.
            builder.OpenElement(433, "p");
            builder.AddAttribute(434, "class", "epos-leisezeile");
            builder.AddAttribute(435, "data-wert", "keinaufbau");
            builder.AddContent(436, Resource.BTE_KEIN_AUFBAU);
            builder.CloseElement();
            return;
        }

        builder.OpenElement(437, "div");
        builder.AddAttribute(438, "class", "epos-bauteileditor-aufbaukopf");
        builder.OpenElement(439, "p");
        builder.AddAttribute(440, "class", "epos-bauteileditor-aufbauname");
        builder.AddAttribute(441, "data-wert", "aufbauname");
        builder.OpenElement(442, "strong");
        builder.AddContent(443, _aufbau.Aufbau.Bezeichner);
        builder.CloseElement();
        builder.CloseElement();
        // The catalog button exists only while an editable state _stand is present.
        if (_stand != null)
        {
            builder.OpenElement(444, "button");
            builder.AddAttribute(445, "type", "button");
            builder.AddAttribute(446, "class", "epos-knopf epos-bauteileditor-alskatalog");
            builder.AddAttribute(447, "data-aktion", "als-katalog");
            // When AlsKatalogaufbau is null the attribute becomes "true"; otherwise its value is
            // null and Blazor leaves the attribute out entirely.
            builder.AddAttribute(448, "aria-disabled", AlsKatalogaufbau == null ? "true" : null);
            builder.AddAttribute(449, "title", Resource.BTE_KATALOG_TITEL);
            builder.AddAttribute(450, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KatalogOeffnen));
            builder.AddContent(451, Resource.BTE_BTN_ALS_KATALOG);
            builder.CloseElement();
        }
        builder.CloseElement();

        // GeltungSichtbar controls the whole scope block, including the hint line below the option
        // group.
        if (GeltungSichtbar)
        {
            builder.OpenElement(452, "div");
            builder.AddAttribute(453, "class", "epos-bauteileditor-geltung");
            builder.AddAttribute(454, "data-wert", "geltung");
            builder.AddAttribute(455, "data-alle", _geltungAlle ? "ja" : "nein");
            builder.OpenComponent<Optionsgruppe>(456);
            builder.AddComponentParameter(457, "Bezeichnung", Resource.BTE_GELTUNG_TITEL);
            builder.AddComponentParameter(458, "Eintraege", Geltungseintraege);
            // Maps the flag to an option index: _geltungAlle true gives 1, false gives 0.
            builder.AddComponentParameter(459, "Auswahl", (int?)(_geltungAlle ? 1 : 0));
            builder.AddComponentParameter(460, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, auswahl =>
            {
                // Only index 1 counts as "all"; a null selection becomes 0 through
                // GetValueOrDefault and so turns the flag off, just like choosing entry 0.
                _geltungAlle = auswahl.GetValueOrDefault() == 1;
            }));
            builder.CloseComponent();
            // Whitespace-only markup between sibling elements; it has no effect beyond the text
            // nodes in the DOM.
            builder.AddMarkupContent(461, "\r\n                        ");
            builder.OpenElement(462, "p");
            builder.AddAttribute(463, "class", "epos-leisezeile");
            builder.AddContent(464, Resource.BTE_GELTUNG_HINWEIS);
            builder.CloseElement();
            builder.CloseElement();
        }

        // The catalog row needs both the open flag and an editable state; if _stand is null the
        // row stays hidden even while _katalogOffen is true.
        if (_katalogOffen && _stand != null)
        {
            builder.OpenElement(465, "div");
            builder.AddAttribute(466, "class", "epos-bauteileditor-katalogzeile");
            builder.AddAttribute(467, "data-wert", "katalogzeile");
            builder.OpenComponent<Textfeld>(468);
            builder.AddComponentParameter(469, "Bezeichnung", Resource.BTE_KATALOG_NAME);
            // Passes 80 as the Hoechstlaenge parameter of the text field.
            builder.AddComponentParameter(470, "Hoechstlaenge", (int?)80);
            builder.AddComponentParameter(471, "Pruefanker", "aufbau.katalogname");
            builder.AddComponentParameter(472, "Wert", _katalogName);
            builder.AddComponentParameter(473, "WertChanged", EventCallback.Factory.Create<string>(this, wert =>
            {
                // A null from the text field is stored as an empty string, so the whitespace check
                // on the create button never sees null.
                _katalogName = wert ?? string.Empty;
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(474, "\r\n                        ");
            builder.OpenElement(475, "button");
            builder.AddAttribute(476, "type", "button");
            builder.AddAttribute(477, "class", "epos-knopf epos-knopf--primaer");
            builder.AddAttribute(478, "data-aktion", "katalog-anlegen");
            // Blazor omits disabled when the value is false; a name of only spaces, for example "
            // ", still keeps the button disabled.
            builder.AddAttribute(479, "disabled", string.IsNullOrWhiteSpace(_katalogName));
            builder.AddAttribute(480, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KatalogAnlegen));
            builder.AddContent(481, Resource.BTE_BTN_KATALOG_ANLEGEN);
            builder.CloseElement();
            builder.AddMarkupContent(482, "\r\n                        ");
            builder.OpenElement(483, "button");
            builder.AddAttribute(484, "type", "button");
            builder.AddAttribute(485, "class", "epos-knopf");
            builder.AddAttribute(486, "data-aktion", "katalog-abbrechen");
            builder.AddAttribute(487, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                // Cancelling only closes the row; this lambda leaves _katalogName with whatever
                // text was typed.
                _katalogOffen = false;
            }));
            builder.AddContent(488, Resource.BTE_BTN_KATALOG_ABBRECHEN);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(489, "div");
        builder.AddAttribute(490, "class", "epos-bauteileditor-aufbaufeld");
        builder.OpenElement(491, "div");
        builder.AddAttribute(492, "class", "epos-bauteileditor-aufbauraster");
        builder.OpenElement(493, "div");
        builder.AddAttribute(494, "class", "epos-bauteileditor-aufbauliste");
        // A locked construction shows the lock text, an optional button to take it over as a
        // project construction, and read-only layer values; the layer list and its discard and
        // save buttons are not rendered in this branch.
        if (_aufbau.Gesperrt)
        {
            builder.OpenElement(495, "div");
            builder.AddAttribute(496, "class", "epos-bauteileditor-schloss");
            builder.AddAttribute(497, "data-wert", "schloss");
            builder.AddAttribute(498, "role", "note");
            builder.OpenElement(499, "span");
            builder.AddContent(500, _aufbau.Schlosstext);
            builder.CloseElement();
            // The takeover button needs loaded data, an AlsProjektaufbau handler and a positive
            // construction Id; an Id of 0 or below hides it.
            if (_daten != null && AlsProjektaufbau != null && _aufbau.Aufbau.Id > 0)
            {
                // The Id is copied into a local so the click lambda uses the value from this
                // render even if _aufbau is replaced later.
                var idKatalog = _aufbau.Aufbau.Id;
                builder.OpenElement(501, "button");
                builder.AddAttribute(502, "type", "button");
                builder.AddAttribute(503, "class", "epos-knopf epos-bauteileditor-alsprojekt");
                builder.AddAttribute(504, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AlsProjekt(idKatalog)));
                builder.AddContent(505, Resource.BTE_BTN_ALS_PROJEKT);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(506, "\r\n                                ");
            builder.OpenElement(507, "h3");
            builder.AddAttribute(508, "class", "epos-bauteileditor-titel");
            builder.AddContent(509, Resource.BTE_GRP_SCHICHTEN);
            builder.CloseElement();
            builder.AddMarkupContent(510, "\r\n                                ");
            builder.OpenComponent<Stammblattwerte>(511);
            // The read-only values are recomputed on each render from _ansicht, _baustoffe,
            // Kennwerte and Schichttexte.
            builder.AddComponentParameter(512, "Werte", BauteilschichtenFelder.Werte(_ansicht, _baustoffe, Kennwerte, Schichttexte));
            builder.CloseComponent();
        }
        else if (_stand != null)
        {
            // Reached only when the construction is not locked and an editable state exists; if
            // neither holds, the list column stays empty.
            builder.OpenElement(513, "h3");
            builder.AddAttribute(514, "class", "epos-bauteileditor-titel");
            builder.AddContent(515, Resource.BTE_GRP_SCHICHTEN);
            builder.CloseElement();
            builder.AddMarkupContent(516, "\r\n                                ");
            builder.OpenComponent<Schichtliste>(517);
            builder.AddComponentParameter(518, "Stand", _stand);
            builder.AddComponentParameter(519, "Baustoffe", _baustoffe);
            builder.AddComponentParameter(520, "Kennwerte", Kennwerte);
            builder.AddComponentParameter(521, "Texte", Schichttexte);
            // Each change reported by the list runs Nachziehen, and because the callback targets
            // this component the editor renders again afterwards.
            builder.AddComponentParameter(522, "Geaendert", EventCallback.Factory.Create(this, Nachziehen));
            // Hands TeilungsVorschau over as a delegate, so the list can request derivation rows
            // for a construction it passes in.
            builder.AddComponentParameter(523, "Vorschau",
                new Func<BauteilaufbauDaten, IReadOnlyList<HerleitungszeileDaten>>(TeilungsVorschau));
            builder.AddComponentParameter(524, "MitBelueftet", MitBelueftet);
            // Stores the rendered list instance in _schichtliste once it has been created; before
            // the first render of this branch the field holds no instance from here.
            builder.AddComponentReferenceCapture(525, referenz => _schichtliste = (Schichtliste)referenz);
            builder.CloseComponent();
            builder.AddMarkupContent(526, "\r\n                                ");
            builder.OpenElement(527, "div");
            builder.AddAttribute(528, "class", "epos-leiste epos-bauteileditor-leiste");
            builder.OpenElement(529, "button");
            builder.AddAttribute(530, "type", "button");
            builder.AddAttribute(531, "class", "epos-knopf epos-bauteileditor-verwerfen");
            // Discard is enabled only while _stand reports changes.
            builder.AddAttribute(532, "disabled", !_stand.Geaendert);
            builder.AddAttribute(533, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verwerfen));
            builder.AddContent(534, Resource.BTE_BTN_AUFBAU_VERWERFEN);
            builder.CloseElement();
            // In Entwurfsmodus no save button is rendered at all, only the discard button.
            if (!Entwurfsmodus)
            {
                builder.OpenElement(535, "button");
                builder.AddAttribute(536, "type", "button");
                builder.AddAttribute(537, "class", "epos-knopf epos-knopf--primaer epos-bauteileditor-aufbauspeichern");
                // Save is disabled when no Speichern handler is set or when _stand reports no
                // changes.
                builder.AddAttribute(538, "disabled", Speichern == null || !_stand.Geaendert);
                builder.AddAttribute(539, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AufbauSpeichern));
                builder.AddContent(540, Resource.BTE_BTN_AUFBAU_SPEICHERN);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(541, "\r\n                        ");

        // The layer image and the U derivation are rendered for locked and editable constructions
        // alike.
        builder.OpenElement(542, "div");
        builder.AddAttribute(543, "class", "epos-bauteileditor-aufbaubild");
        builder.OpenElement(544, "h3");
        builder.AddAttribute(545, "class", "epos-bauteileditor-titel");
        builder.AddContent(546, Resource.BTE_GRP_SCHICHTBILD);
        builder.CloseElement();
        builder.AddMarkupContent(547, "\r\n                            ");
        builder.OpenElement(548, "div");
        builder.AddAttribute(549, "class", "epos-bauteileditor-schichtbild");
        builder.AddAttribute(550, "data-wert", "schichtbild");
        builder.OpenComponent<Schichtbild>(551);
        builder.AddComponentParameter(552, "Schichten", _aufbau.Schichtbild);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(553, "\r\n                            ");
        builder.OpenComponent<Klappgruppe>(554);
        builder.AddComponentParameter(555, "Titel", Resource.BTE_GRP_HERLEITUNG);
        builder.AddComponentParameter(556, "Ebene", 3);
        builder.AddComponentParameter(557, "Anker", "u-herleitung");
        builder.AddComponentParameter(558, "Klasse", "epos-bauteileditor-herleitung");
        // If U has a value it is formatted with two decimals in the current culture and placed
        // into the BTE_SL_UZUSATZ format; for example 0.2449 becomes "0.24" under an English
        // culture or "0,24" under a German one. Without a value the suffix is an empty string.
        var uZusatz = _aufbau.U is double uWert
            ? string.Format(CultureInfo.CurrentCulture, Resource.BTE_SL_UZUSATZ,
                uWert.ToString("0.00", CultureInfo.CurrentCulture))
            : "";
        builder.AddComponentParameter(559, "Zusatz", uZusatz);
        // The child content is a RenderFragment that writes through its own builder inhalt, not
        // the outer builder, and reads _aufbau.Herleitung when the fragment itself is rendered.
        builder.AddAttribute(560, "ChildContent", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<UHerleitung>(561);
            inhalt.AddComponentParameter(562, "Zeilen", _aufbau.Herleitung);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        // These three closes end the image column, the grid and the construction field, in that
        // order.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // An empty Ampel string means no light is shown; the lowercased value becomes the CSS
        // modifier, for example "Gruen" gives "epos-bauteileditor-ampel--gruen", while data-ampel
        // keeps the original casing.
        if (_aufbau.Ampel.Length > 0)
        {
            builder.OpenElement(563, "p");
            builder.AddAttribute(564, "class", "epos-bauteileditor-ampel epos-bauteileditor-ampel--" + _aufbau.Ampel.ToLowerInvariant());
            builder.AddAttribute(565, "data-wert", "ampel");
            builder.AddAttribute(566, "data-ampel", _aufbau.Ampel);
            builder.AddContent(567, _aufbau.Ampeltext);
            builder.CloseElement();
        }

        var schutz = _aufbau.Mindestwaermeschutz;
        // The minimum heat protection line is shown only when it has reading text; an empty Ampel
        // falls back to the modifier "keine", and Urteil serves as the tooltip.
        if (schutz != null && !string.IsNullOrEmpty(schutz.Lesezeile))
        {
            builder.OpenElement(568, "p");
            builder.AddAttribute(569, "class", "epos-bauteileditor-ampel epos-bauteileditor-ampel--"
                + (schutz.Ampel.Length > 0 ? schutz.Ampel.ToLowerInvariant() : "keine"));
            builder.AddAttribute(570, "data-wert", "mindestwaermeschutz");
            builder.AddAttribute(571, "data-ampel", schutz.Ampel);
            builder.AddAttribute(572, "title", schutz.Urteil);
            builder.AddContent(573, schutz.Lesezeile);
            builder.CloseElement();
        }

        // Aufbaukennwerte supplies the key values shown under the lights, regardless of whether
        // the construction is locked.
        builder.OpenComponent<Stammblattwerte>(574);
        builder.AddComponentParameter(575, "Werte", Aufbaukennwerte);
        builder.CloseComponent();
        builder.AddMarkupContent(576, "\r\n                ");
        builder.OpenElement(577, "h3");
        builder.AddAttribute(578, "class", "epos-bauteileditor-titel");
        builder.AddContent(579, Resource.BTE_GRP_VERWENDUNG);
        builder.CloseElement();
        builder.AddMarkupContent(580, "\r\n                ");
        builder.OpenElement(581, "p");
        builder.AddAttribute(582, "class", "epos-leisezeile");
        builder.AddAttribute(583, "data-wert", "verwendung");
        // Verwendungstext is always shown; the table below is added only when there are usage
        // rows.
        builder.AddContent(584, Verwendungstext);
        builder.CloseElement();

        // Rows are listed in the order of ImProjekt; an empty list produces no table and no
        // header.
        if (_aufbau.Verwendung.ImProjekt.Count > 0)
        {
            builder.OpenElement(585, "table");
            builder.AddAttribute(586, "class", "epos-bauteileditor-verwendung");
            builder.OpenElement(587, "thead");
            builder.OpenElement(588, "tr");
            builder.OpenElement(589, "th");
            builder.AddAttribute(590, "scope", "col");
            builder.AddContent(591, Resource.BTE_SP_ZONE);
            builder.CloseElement();
            builder.OpenElement(592, "th");
            builder.AddAttribute(593, "scope", "col");
            builder.AddContent(594, Resource.BTE_SP_BAUTEIL);
            builder.CloseElement();
            builder.OpenElement(595, "th");
            builder.AddAttribute(596, "scope", "col");
            builder.AddAttribute(597, "class", "epos-uherleitung-zahl");
            builder.AddContent(598, Resource.BTE_SP_FLAECHE);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(599, "\r\n                        ");
            builder.OpenElement(600, "tbody");
            foreach (VerwendungZeileDaten zeile in _aufbau.Verwendung.ImProjekt)
            {
                builder.OpenElement(601, "tr");
                // Each row carries the component id in data-bauteil, which identifies the row
                // independently of the display texts.
                builder.AddAttribute(602, "data-bauteil", zeile.IdBauteil);
                builder.OpenElement(603, "td");
                builder.AddContent(604, zeile.Zone);
                builder.CloseElement();
                builder.OpenElement(605, "td");
                builder.AddContent(606, zeile.Bauteil);
                builder.CloseElement();
                builder.OpenElement(607, "td");
                builder.AddAttribute(608, "class", "epos-uherleitung-zahl");
                // The area is shown with one decimal in the current culture; for example 12.345
                // gives "12.3" in English or "12,3" in German.
                builder.AddContent(609, zeile.Flaeche.ToString("0.0", CultureInfo.CurrentCulture));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
