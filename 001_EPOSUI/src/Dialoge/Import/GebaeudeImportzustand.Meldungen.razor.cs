/*
 * Renders a message overview for import checks as a collapsible group. The outer group holds a
 * copy button and one inner collapsible group per kind of finding. The klasse argument serves both
 * as a CSS class and as the area identifier compared against _kopiertBereich and
 * _ohneAblageBereich. That lets several overviews on one page show their copy status
 * independently. The nested BlattDZug holds the shared state of one Blatt-D edit of a component
 * build-up. Its methods compute change lists against the stored start state, store the accepted
 * result in the owning component and hand it back when the edit finishes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Import
{
    public partial class GebaeudeImportzustand : ComponentBase, IDisposable
    {

        /// <summary>
        /// Gliederung der Prüfergebnisse.
        ///
        /// <para>
        /// Je Art des Befunds ein Kasten, je Meldung eine Zeile mit Stufe,
        /// Text, Fundstellen und Sprungknopf.
        /// </para>
        /// </summary>
        /// <param name="liste">Prüfergebnisliste.</param>
        /// <param name="titel">Titel der Gliederung.</param>
        /// <param name="ebene">Tiefe der Gliederung.</param>
        /// <param name="klasse">Zusatzstil der Gliederung.</param>
        protected RenderFragment Meldungsuebersicht(IReadOnlyList<GebaeudeImportMeldung> liste, string titel, string klasse, int ebene) => builder =>
        {
            // Groups the list once per render into kinds with their lines and counts; the header,
            // body and inner groups all read from this one result.
            IReadOnlyList<GebaeudeMeldungsartDaten> arten = GebaeudeImportMeldungsuebersicht.Arten(liste, this.Texte);
            // Header actions for the outer group: the copy button plus, for the area last copied,
            // a status note.
            RenderFragment kopfhandlungen = kopf =>
            {
                kopf.OpenElement(0, "button");
                kopf.AddAttribute(1, "type", "button");
                kopf.AddAttribute(2, "class", "epos-knopf epos-gebimport-meldungen-kopieren");
                kopf.AddAttribute(3, "title", this.Texte.MeldungenKopierenTitel);
                // The callback has this component as receiver, so the component renders again
                // after MeldungenKopieren runs and the area comparisons below are evaluated
                // afresh.
                kopf.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.MeldungenKopieren(liste, klasse)));
                kopf.AddContent(5, this.Texte.MeldungenKopieren);
                kopf.CloseElement();
                // Only the overview whose klasse equals _kopiertBereich shows the note; other
                // overviews on the page stay unchanged.
                if (this._kopiertBereich == klasse)
                {
                    kopf.OpenElement(6, "span");
                    kopf.AddAttribute(7, "class", "epos-leisezeile epos-gebimport-meldungen-kopiert");
                    kopf.AddAttribute(8, "role", "status");
                    kopf.AddContent(9, this.Texte.MeldungenKopiert);
                    kopf.CloseElement();
                }
            };
            RenderFragment inhalt = rumpf =>
            {
                // When this area matches _ohneAblageBereich, the whole Kopiertext of the list is
                // shown as preformatted text ahead of the groups, together with the
                // MeldungenOhneAblage status line.
                if (this._ohneAblageBereich == klasse)
                {
                    rumpf.OpenElement(0, "p");
                    rumpf.AddAttribute(1, "class", "epos-leisezeile");
                    rumpf.AddAttribute(2, "role", "status");
                    rumpf.AddContent(3, this.Texte.MeldungenOhneAblage);
                    rumpf.CloseElement();
                    rumpf.OpenElement(4, "pre");
                    rumpf.AddAttribute(5, "class", "epos-gebimport-meldungen-kopie");
                    rumpf.AddContent(6, GebaeudeImportMeldungsuebersicht.Kopiertext(liste));
                    rumpf.CloseElement();
                }
                // Each kind becomes its own inner group, titled with its Bezeichnung and with its
                // count as Zusatz.
                foreach (var art in arten)
                {
                    RenderFragment marke = artkopf =>
                    {
                        artkopf.OpenElement(0, "span");
                        // The kind's level badge goes into the inner group's header actions,
                        // styled by Meldungsklasse of the kind's level.
                        artkopf.AddAttribute(1, "class", "epos-gebimport-meldung-marke " + Meldungsklasse(art.Stufe));
                        artkopf.AddContent(2, art.Stufentext);
                        artkopf.CloseElement();
                    };
                    RenderFragment zeilen = artrumpf =>
                    {
                        artrumpf.OpenElement(0, "ul");
                        artrumpf.AddAttribute(1, "class", "epos-gebimport-meldungsliste");
                        artrumpf.AddAttribute(2, "data-art", art.Kennung);
                        foreach (var zeile in art.Zeilen)
                        {
                            artrumpf.OpenElement(3, "li");
                            artrumpf.AddAttribute(4, "class", "epos-gebimport-meldung " + Meldungsklasse(zeile.Stufe));
                            artrumpf.AddAttribute(5, "data-kennung", zeile.Kennung);
                            artrumpf.AddAttribute(6, "data-anzahl", zeile.Anzahl);
                            // A line repeats a level badge only when its level differs from the
                            // kind's level, which is already shown in the header.
                            if (zeile.Stufe != art.Stufe)
                            {
                                artrumpf.OpenElement(7, "span");
                                artrumpf.AddAttribute(8, "class", "epos-gebimport-meldung-marke " + Meldungsklasse(zeile.Stufe));
                                artrumpf.AddContent(9, zeile.Stufentext);
                                artrumpf.CloseElement();
                            }
                            artrumpf.OpenElement(10, "span");
                            artrumpf.AddAttribute(11, "class", "epos-gebimport-meldungstext");
                            artrumpf.AddContent(12, zeile.Text);
                            artrumpf.CloseElement();
                            // Locations are rendered only if there are any; the tooltip carries
                            // the full list from FundstellenVoll, while the visible text comes
                            // from Fundstellentext.
                            if (zeile.Fundstellen.Count > 0)
                            {
                                artrumpf.OpenElement(13, "span");
                                artrumpf.AddAttribute(14, "class", "epos-gebimport-meldung-fundstellen");
                                artrumpf.AddAttribute(15, "title", GebaeudeImportMeldungsuebersicht.FundstellenVoll(zeile.Fundstellen));
                                artrumpf.AddContent(16, GebaeudeImportMeldungsuebersicht.Fundstellentext(zeile, this.Texte));
                                artrumpf.CloseElement();
                            }
                            // The jump button receives the first single message that has a
                            // location and passes FundOertlichIstKante. If none qualifies,
                            // FirstOrDefault passes null to Sprungknopf.
                            artrumpf.AddContent(17, this.Sprungknopf(zeile.Einzelmeldungen.FirstOrDefault(
                                e => e.FundVorhanden && this.FundOertlichIstKante(e))));
                            artrumpf.CloseElement();
                        }
                        artrumpf.CloseElement();
                    };
                    // Inner groups are always rendered at level 4, whatever ebene the outer group
                    // uses.
                    rumpf.OpenComponent<Klappgruppe>(7);
                    rumpf.AddComponentParameter(8, "Titel", art.Bezeichnung);
                    rumpf.AddComponentParameter(9, "Zusatz", art.Anzahl.ToString(CultureInfo.CurrentCulture));
                    rumpf.AddComponentParameter(10, "Ebene", 4);
                    rumpf.AddComponentParameter(11, "Klasse", "epos-gebimport-meldungsart " + Meldungsklasse(art.Stufe));
                    // Only kinds at level Fehler are passed Offen as true; warnings and notes
                    // start collapsed.
                    rumpf.AddComponentParameter(12, "Offen", art.Stufe == WarnStufe.Fehler);
                    rumpf.AddAttribute(13, "Kopfhandlungen", marke);
                    rumpf.AddAttribute(14, "ChildContent", zeilen);
                    // The key lets the diff match each kind's group across renders by Kennung, and
                    // a null Kennung is keyed as an empty string. Blazor rejects equal keys among
                    // siblings, so Kennung must be unique per list.
                    rumpf.SetKey(art.Kennung ?? "");
                    rumpf.CloseComponent();
                }
            };
            builder.OpenComponent<Klappgruppe>(0);
            builder.AddComponentParameter(1, "Titel", titel);
            builder.AddComponentParameter(2, "Zusatz", GebaeudeImportMeldungsuebersicht.Zaehlkopf(liste, this.Texte));
            builder.AddComponentParameter(3, "Ebene", ebene);
            builder.AddComponentParameter(4, "Klasse", "epos-gebimport-meldungsbereich " + klasse);
            // The outer group is passed Offen as true exactly when HatFehler finds an error in the
            // list.
            builder.AddComponentParameter(5, "Offen", GebaeudeImportMeldungsuebersicht.HatFehler(liste));
            builder.AddAttribute(6, "Kopfhandlungen", kopfhandlungen);
            builder.AddAttribute(7, "ChildContent", inhalt);
            builder.CloseComponent();
        };

        /// <summary>
        /// Zustand einer Blatt-D-Bearbeitung des Bauteilaufbaus.
        /// </summary>
        private sealed class BlattDZug
        {
            /// <summary>
            /// Other usages of the same build-up; an empty list makes Geltung return Auswahl, and
            /// the list is shown in each tab via BlattDImportabgleich.Reiter.
            /// </summary>
            public IReadOnlyList<VerwendungZeileDaten> Andere;
            public GebaeudeImportzustand Zustand;
            public ArbeitsflaecheBearbeitung Bearbeitung;
            public ArbeitsflaecheInspektorDaten Start;
            /// <summary>
            /// Passed unchanged into every tab built by Reiter and Editor.
            /// </summary>
            public string Sperre;
            public BauteilaufbauDaten Aufbau;
            public IReadOnlyList<BaustoffWahl> Stoffe;
            /// <summary>
            /// Supplies the parameters handed as Gaben to BaustoffNamensabgleich in Zuordnung.
            /// </summary>
            public Func<IReadOnlyDictionary<string, object>> Abgleich;

            internal Aufbaugeltung Geltung()
            {
                // Example: with no other usages, Count is 0 and the scope is Auswahl; with two
                // other usages it is GleicherAufbau.
                return this.Andere.Count <= 0 ? Aufbaugeltung.Auswahl : Aufbaugeltung.GleicherAufbau;
            }

            internal AufbaureiterDaten Reiter(BauteilaufbauDaten stand, Aufbaugeltung geltung)
            {
                // Changes are always computed against the component's _blattDStart, not against
                // Start, so each call reflects the full difference up to the current state.
                IReadOnlyList<AufbaubearbeitungDaten> aenderungen = BlattDImportabgleich.Aenderungen(
                    this.Zustand._blattDStart, stand, this.Bearbeitung.Bauteil, geltung, out string fehler);
                // A preview is built only when there is at least one change and AufbauVorschau is
                // set. A null or empty change list, or a missing delegate, falls back to the
                // unchanged Start.
                ArbeitsflaecheInspektorDaten vorschau = aenderungen is { Count: > 0 } && this.Zustand.AufbauVorschau is not null
                    ? this.Zustand.AufbauVorschau(this.Bearbeitung.Bauteil, aenderungen)
                    : this.Start;
                return BlattDImportabgleich.Reiter(vorschau, stand, this.Andere, fehler, this.Sperre);
            }

            internal BauteileditorErgebnisDaten Ergebnis(BauteilaufbauDaten stand, Aufbaugeltung geltung)
            {
                IReadOnlyList<AufbaubearbeitungDaten> aenderungen = BlattDImportabgleich.Aenderungen(
                    this.Zustand._blattDStart, stand, this.Bearbeitung.Bauteil, geltung, out string fehler);
                // A null change list means the comparison failed; the error text from Aenderungen
                // becomes the result message, and the stored result stays as it was.
                if (aenderungen is null)
                {
                    return new BauteileditorErgebnisDaten(false, fehler, null, null, false);
                }
                // An empty change list still counts as success and replaces any earlier result;
                // Fertig later hands on whatever was stored last.
                this.Zustand._blattDErgebnis = aenderungen;
                return new BauteileditorErgebnisDaten(true,
                    WindowsFormsApplication1.MyResource.Resource.BTE_MSG_ENTWURF, this.Start.IdAufbau, null, false);
            }

            internal BauteileditorDaten Editor()
            {
                // The initial editor state has no build-up choices and no error text. Its tab is
                // built from Start and from Aufbau.Kopie() rather than from Aufbau itself.
                return new BauteileditorDaten(BlattDImportabgleich.Kopf(this.Start, this.Bearbeitung.Bauteil),
                    Array.Empty<AufbauWahl>(),
                    BlattDImportabgleich.Reiter(this.Start, this.Aufbau.Kopie(), this.Andere, "", this.Sperre));
            }

            internal AufbaureiterDaten ReiterMitBearbeitungsgeltung(BauteilaufbauDaten stand)
            {
                // Uses the scope held by the edit itself, while ErgebnisMitGeltung derives the
                // scope from the number of other usages.
                return this.Reiter(stand, this.Bearbeitung.Geltung);
            }

            internal IReadOnlyList<BaustoffWahl> BaustoffWahlen()
            {
                return this.Stoffe;
            }

            internal BauteileditorErgebnisDaten ErgebnisMitGeltung(BauteilaufbauDaten stand)
            {
                return this.Ergebnis(stand, this.Geltung());
            }

            internal BauteileditorErgebnisDaten ErgebnisAuswahl(BauteilaufbauDaten stand, string name)
            {
                // Always uses Auswahl, regardless of other usages.
                return this.Ergebnis(stand, Aufbaugeltung.Auswahl);
            }

            internal void Fertig()
            {
                // If no Ergebnis call succeeded before this, the component receives an empty
                // change list.
                this.Zustand.BearbeitungFertig(this.Zustand._blattDErgebnis ?? Array.Empty<AufbaubearbeitungDaten>());
            }

            internal void Zuordnung(RenderTreeBuilder builder)
            {
                builder.OpenComponent<BaustoffNamensabgleich>(0);
                builder.AddAttribute(1, "Gaben", this.Abgleich);
                // The callback has the owning component as receiver, so that component renders
                // again after BaustoffzuordnungenFertig runs.
                builder.AddAttribute(2, "Fertig", EventCallback.Factory.Create<int?>(this.Zustand, this.Zustand.BaustoffzuordnungenFertig));
                builder.CloseComponent();
            }
        }
    }
}
