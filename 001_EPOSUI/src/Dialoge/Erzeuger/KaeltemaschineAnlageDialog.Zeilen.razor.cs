/*
 * Holds the row state for the refrigeration machine dialog and renders its characteristic-curve
 * image area. Zeile pairs an editable working copy of a machine record with its source record and
 * with removal and saved flags. WpEintrag plays the same role for a cooling heat pump entry.
 * Listenzeile is a display row of preformatted strings that keeps references back to the Zeile or
 * WpEintrag behind it. KennlinienbildAufbauen resolves a device id from the current row or the
 * catalog selection, fetches images through BilderZu, and emits EER and power tabs plus an
 * optional part-load diagram.
 */
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Dialog zum Bearbeiten der Kaeltemaschinen-Anlagen und der ihnen
    /// zugeordneten Kuehlwaermepumpen.
    /// </summary>
    public partial class KaeltemaschineAnlageDialog
    {
        /// <summary>
        /// Arbeit starts as a fresh instance, so code reading the working copy never sees null,
        /// even for a new row.
        /// </summary>
        private sealed class Zeile
        {
            /// <summary>Vorbilddatensatz; null fuer eine neue Anlage.</summary>
            public KaeltemaschineAnlageDaten? Original;
            public KaeltemaschineAnlageDaten? Gelesen;
            public bool Entfernt;
            public bool Gespeichert;

            /// <summary>
            /// Derived on every read, so a row counts as new exactly as long as Original stays
            /// null.
            /// </summary>
            public bool Neu => Original is null;

            public string Schluessel = "";
            public KaeltemaschineAnlageDaten Arbeit = new();
        }

        private sealed class WpEintrag
        {
            public string Schluessel = "";
            public KuehlWaermepumpeZeile? Daten;
            public bool Entfernt;
        }

        /// <summary>
        /// As a record it compares by value over all members, including the Km and Wp references.
        /// </summary>
        private sealed record Listenzeile(string Schluessel, string Art,
            string Name, string Leistung, string Eer,
            string Rueckkuehlart, string Anzahl,
            string Traeger, string Zaehler, string Rang,
            Zeile? Km, WpEintrag? Wp);

        // ===== Kennlinienbilder ===============================================

        private void KennlinienbildAufbauen(RenderTreeBuilder __builder)
        {
            int geraetId;
            bool ausKatalog;
            // With no current row the image follows the catalog selection instead of an edited
            // machine.
            var zeile = Aktuell;
            if (zeile is null)
            {
                // With neither a current row nor a catalog row, this gives geraetId 0 with
                // ausKatalog true, and BilderZu is still called with that id.
                geraetId = _katalogZeile?.Id ?? 0;
                ausKatalog = true;
            }
            else
            {
                // An unset GeraetId becomes 0 here, so BilderZu receives 0 with ausKatalog false.
                geraetId = zeile.Arbeit.GeraetId.GetValueOrDefault();
                ausKatalog = false;
            }

            // Either tuple part may be null; each part is rendered on its own below.
            var (bilder, teillast) = BilderZu(geraetId, ausKatalog);

            // The sequence numbers are fixed constants; Blazor's diffing needs them unique and
            // stable across renders, so do not compute them.
            __builder.OpenElement(594, "div");
            __builder.AddAttribute(595, "class", "epos-kaeltemaschine-kennlinienbild");
            if (bilder is not null)
            {
                __builder.OpenComponent<Reiter>(596);
                __builder.AddComponentParameter(597, "Bezeichnung", Texte.KennlinienbildBezeichnung);
                __builder.AddComponentParameter(598, "Kennung", "kma-kennlinie");
                __builder.AddComponentParameter(599, "Aktiv", _kennlinienreiter);
                // Writing the chosen tab key back into _kennlinienreiter keeps the selected tab
                // across re-renders.
                __builder.AddComponentParameter(600, "AktivChanged",
                    EventCallback.Factory.Create<string>(this, wert => _kennlinienreiter = wert));
                __builder.AddAttribute(601, "KindInhalt", (RenderFragment)(reiterBuilder =>
                {
                    reiterBuilder.OpenComponent<Reiterblatt>(602);
                    reiterBuilder.AddComponentParameter(603, "Schluessel", "EER");
                    reiterBuilder.AddComponentParameter(604, "Titel", Texte.ReiterEer);
                    // Both tab bodies capture bilder from the enclosing method, so they render
                    // whatever BilderZu returned at this render.
                    reiterBuilder.AddAttribute(605, "KindInhalt", (RenderFragment)(blattBuilder =>
                    {
                        blattBuilder.OpenComponent<DiagrammSvg>(606);
                        blattBuilder.AddComponentParameter(607, "Modell", bilder.Eer);
                        blattBuilder.AddComponentParameter(608, "Kennung", "kma-kennlinie-eer");
                        blattBuilder.AddComponentParameter(609, "Bezeichnung", Texte.ReiterEer);
                        blattBuilder.AddComponentParameter(610, "PlatzhalterText", Texte.PlatzhalterKennlinienbild);
                        blattBuilder.CloseComponent();
                    }));
                    reiterBuilder.CloseComponent();

                    reiterBuilder.OpenComponent<Reiterblatt>(612);
                    reiterBuilder.AddComponentParameter(613, "Schluessel", "LEISTUNG");
                    reiterBuilder.AddComponentParameter(614, "Titel", Texte.ReiterLeistung);
                    reiterBuilder.AddAttribute(615, "KindInhalt", (RenderFragment)(blattBuilder =>
                    {
                        blattBuilder.OpenComponent<DiagrammSvg>(616);
                        blattBuilder.AddComponentParameter(617, "Modell", bilder.Leistung);
                        blattBuilder.AddComponentParameter(618, "Kennung", "kma-kennlinie-leistung");
                        blattBuilder.AddComponentParameter(619, "Bezeichnung", Texte.ReiterLeistung);
                        blattBuilder.AddComponentParameter(620, "PlatzhalterText", Texte.PlatzhalterKennlinienbild);
                        blattBuilder.CloseComponent();
                    }));
                    reiterBuilder.CloseComponent();
                }));
                __builder.CloseComponent();
            }
            // The part-load diagram sits outside the tab strip and gets no placeholder text,
            // unlike the two tabs.
            if (teillast is not null)
            {
                __builder.OpenComponent<DiagrammSvg>(621);
                __builder.AddComponentParameter(622, "Modell", teillast);
                __builder.AddComponentParameter(623, "Kennung", "kma-teillast");
                __builder.AddComponentParameter(624, "Bezeichnung", Texte.BildTeillast);
                __builder.CloseComponent();
            }
            // The div is closed in every case, so when both results are null an empty container
            // remains.
            __builder.CloseElement();
        }
    }
}
