/*
 * Edits one boiler catalog record held in Daten: every input writes straight into Daten through
 * its change callback, and number fields report whether their text is a valid number to
 * BeiFehlerZustand, which keeps the names of faulty fields in _fehlerhaft. Each way of writing,
 * whether Overwrite, Save, Save as or the AI save hook, first runs EingabenPruefen, which refuses
 * and names the first faulty field while any are listed. Writing goes through the Ueberschreiben
 * or Anlegen delegate wrapped in Katalogladung.Schreiben, and NachDemSchreiben then either shows
 * the failure in the footer or takes over the written name and closes the dialog with it. Modus
 * decides which of the buttons can be used. OnInitialized registers the mask with the AI control,
 * Dispose releases it, and the curve image is cached against the inputs it depends on.
 */
#pragma warning disable 1591

namespace EPOS.UI.Dialoge.Erzeuger
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using System.Net.Http;
    using System.Net.Http.Json;
    using System.Net.Http.Headers;
    using Microsoft.AspNetCore.Components.Authorization;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Web.Virtualization;
    using Microsoft.JSInterop;
    using Microsoft.AspNetCore.Components.QuickGrid;
    using EPOS.UI;
    using EPOS.UI.Bausteine;
    using EPOS.UI.Dialoge;
    using EPOS.UI.Dialoge.Erzeuger;
    using EPOS.UI.Standards;

    /// <summary>
    /// The class implements IDisposable only to release the AI mask registration made in
    /// OnInitialized.
    /// </summary>
    public class HeizkesselKatalogDialog : ComponentBase, IDisposable
    {
        /// <summary>Schlüssel der Einheit kW in <see cref="BBEinheiten"/>.</summary>
        public const int BB_EINHEIT_KW = 1;

        /// <summary>Schlüssel der Einheit Prozent der Nennleistung in <see cref="BBEinheiten"/>.</summary>
        public const int BB_EINHEIT_PROZENT = 2;

        /// <summary>
        /// The seven inputs that the last curve image was drawn from; null until the first image is
        /// made, so the first comparison always misses.
        /// </summary>
        private (double?, double?, int?, bool, string, double?, bool)? _kurvenstand;
        /// <summary>
        /// The image returned for the stored _kurvenstand, handed out again as long as those inputs
        /// stay the same.
        /// </summary>
        private WindowsFormsApplication1.Zeichnung.Zeichenmodell? _kennlinienbild;
        /// <summary>
        /// Captured by the root element in BuildRenderTree and focused once in OnAfterRenderAsync.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// True while the name question of Save as is open; BeiTaste then leaves Escape alone, and
        /// the overlay or BeiSpeichernUnter set it back to false.
        /// </summary>
        private bool _namensfrage;
        /// <summary>
        /// Null until OnInitialized has run, hence the null-conditional call in Dispose.
        /// </summary>
        private Dienste.KiMaskenanmeldung? _kiMaske;

        #pragma warning disable 1998
        /// <summary>
        /// A tabindex of -1 lets the root receive focus from code without becoming a Tab stop, and
        /// key presses inside the dialog bubble up to BeiTaste for Escape.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-dialog");
            __builder.AddAttribute(2, "tabindex", "-1");
            __builder.AddAttribute(3, "onkeydown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, BeiTaste));
            __builder.AddElementReferenceCapture(4, (__value) => {
                   _wurzel = __value;
            }
            );
            __builder.OpenElement(5, "div");
            // With an empty TitelText the header gets the no-title modifier and loses both heading
            // and close cross, so a host overlay that passes an empty title supplies those itself.
            __builder.AddAttribute(6, "class", "epos-dialog-kopf " + (
                                        string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : string.Empty
            ));
         if (!string.IsNullOrEmpty(TitelText))
        {
                __builder.OpenElement(7, "h1");
                __builder.AddAttribute(8, "class", "epos-dialog-titel");
                __builder.AddContent(9, 
                         TitelText
                );
                __builder.CloseElement();
        }
                // The info button is always shown, independent of the title, and looks up help by
                // HilfeSchluessel.
                __builder.OpenComponent<EPOS.UI.Bausteine.InfoKnopf>(10);
                __builder.AddComponentParameter(11, "Schluessel", (object)(
                           HilfeSchluessel
                ));
                __builder.CloseComponent();
         if (!string.IsNullOrEmpty(TitelText))
        {
                __builder.OpenComponent<EPOS.UI.Bausteine.Schliesskreuz>(12);
                __builder.AddComponentParameter(13, "Geschlossen", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, 
                                     Abbrechen
                )));
                __builder.CloseComponent();
        }
                __builder.CloseElement();
     // _hinweis is filled once in OnInitialized, so a later change of HinweisBeimOeffnen does not
     // change this banner.
     if (!string.IsNullOrEmpty(_hinweis))
    {
                __builder.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(14);
                __builder.AddComponentParameter(15, "Stufe", (object)(EPOS.UI.Bausteine.WarnStufe.Hinweis));
                __builder.AddComponentParameter(16, "Text", (object)(
                        _hinweis
                ));
                __builder.CloseComponent();
    }
                __builder.OpenComponent<EPOS.UI.Bausteine.Gruppenkopf>(17);
                __builder.AddComponentParameter(18, "Titel", (object)(
                    GruppeBezeichnung
                ));
                __builder.AddComponentParameter(19, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<EPOS.UI.Bausteine.Formularraster>(20);
                    __builder2.AddComponentParameter(21, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        // The name field is read-only when editing an existing record; BeiName
                        // ignores changes in that mode as well, so the name cannot change even if
                        // the field reports one.
                        __builder3.OpenComponent<EPOS.UI.Standards.Textfeld>(22);
                        __builder3.AddComponentParameter(23, "Bezeichnung", (object)(
                             LabelName
                        ));
                        __builder3.AddComponentParameter(24, "Wert", (object)(
                                                              Daten.Name
                        ));
                        __builder3.AddComponentParameter(25, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, 
                                                                                                    BeiName
                        )));
                        __builder3.AddComponentParameter(26, "NurLesen", (object)(
                               Modus == KatalogModus.Bearbeiten
                        ));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(27, "\r\n            ");
                        __builder3.OpenComponent<EPOS.UI.Standards.Textfeld>(28);
                        __builder3.AddComponentParameter(29, "Bezeichnung", (object)(
                             LabelHersteller
                        ));
                        __builder3.AddComponentParameter(30, "Wert", (object)(
                                                                  Daten.Firma
                        ));
                        // Manufacturer and description have no check of their own and are copied
                        // into Daten on every change.
                        __builder3.AddComponentParameter(31, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, (System.String w) => { Daten.Firma = w; })));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(32, "\r\n            ");
                        __builder3.OpenComponent<EPOS.UI.Standards.Textfeld>(33);
                        __builder3.AddComponentParameter(34, "Bezeichnung", (object)(
                             LabelBeschreibung
                        ));
                        __builder3.AddComponentParameter(35, "Wert", (object)(
                                                                      Daten.Beschreibung
                        ));
                        __builder3.AddComponentParameter(36, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, (System.String w) => { Daten.Beschreibung = w; })));
                        __builder3.AddComponentParameter(37, "Mehrzeilig", (object)(true));
                        __builder3.AddComponentParameter(38, "Zeilen", (object)(3));
                        __builder3.CloseComponent();
                    }
                    ));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
                __builder.AddMarkupContent(39, "\r\n\r\n    ");
                __builder.OpenComponent<EPOS.UI.Bausteine.Gruppenkopf>(40);
                __builder.AddComponentParameter(41, "Titel", (object)(
                    GruppeTechnik
                ));
                __builder.AddComponentParameter(42, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<EPOS.UI.Bausteine.Formularraster>(43);
                    __builder2.AddComponentParameter(44, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        // Each number field gets the short label as Feldname and reports its error
                        // state to BeiFehlerZustand; the thermal output is therefore part of the
                        // validity check before any write, though it is not one of the curve
                        // inputs.
                        __builder3.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(45);
                        __builder3.AddComponentParameter(46, "Bezeichnung", (object)(
                             LabelPtherm
                        ));
                        __builder3.AddComponentParameter(47, "Einheit", "kW");
                        __builder3.AddComponentParameter(48, "Feldname", (object)(
                                                          LabelPthermKurz
                        ));
                        __builder3.AddComponentParameter(49, "Wert", (object)(
                            Daten.Ptherm
                        ));
                        __builder3.AddComponentParameter(50, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Double>>(this, (System.Nullable<System.Double> w) => { Daten.Ptherm = w; })));
                        __builder3.AddComponentParameter(51, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, 
                                                                                                                                                     BeiFehlerZustand
                        )));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(52, "\r\n            ");
                        // Changing the carrier changes Daten.Brennstoff, which both decides
                        // whether the electric boiler hint appears and is part of the curve cache
                        // key, so the next render redraws the image.
                        __builder3.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(53);
                        __builder3.AddComponentParameter(54, "Bezeichnung", (object)(
                             LabelEnergietraeger
                        ));
                        __builder3.AddComponentParameter(55, "Eintraege", (object)(
                              Brennstoffe
                        ));
                        __builder3.AddComponentParameter(56, "Auswahl", (object)(
                                  Daten.Brennstoff
                        ));
                        __builder3.AddComponentParameter(57, "AuswahlChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, (System.Nullable<System.Int32> w) => { Daten.Brennstoff = w; })));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(58, "\r\n\r\n            ");
                        // The unit slot of both efficiency fields shows HinweisWirkungsgrad, an
                        // example value, rather than a physical unit.
                        __builder3.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(59);
                        __builder3.AddComponentParameter(60, "Bezeichnung", (object)(
                             LabelWirkungsgradGas
                        ));
                        __builder3.AddComponentParameter(61, "Einheit", (object)(
                                                                HinweisWirkungsgrad
                        ));
                        __builder3.AddComponentParameter(62, "Feldname", (object)(
                            LabelWirkungsgradGasKurz
                        ));
                        __builder3.AddComponentParameter(63, "Wert", (object)(
                            Daten.Wirkungsgrad_Gas
                        ));
                        __builder3.AddComponentParameter(64, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Double>>(this, (System.Nullable<System.Double> w) => { Daten.Wirkungsgrad_Gas = w; })));
                        __builder3.AddComponentParameter(65, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, 
                            BeiFehlerZustand
                        )));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(66, "\r\n            ");
                        __builder3.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(67);
                        __builder3.AddComponentParameter(68, "Bezeichnung", (object)(
                            LabelWirkungsgradOel
                        ));
                        __builder3.AddComponentParameter(69, "Einheit", (object)(
                            HinweisWirkungsgrad
                        ));
                        __builder3.AddComponentParameter(70, "Feldname", (object)(
                                                         LabelWirkungsgradOelKurz
                        ));
                        __builder3.AddComponentParameter(71, "Wert", (object)(
                            Daten.Wirkungsgrad_Oel
                        ));
                        __builder3.AddComponentParameter(72, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Double>>(this, (System.Nullable<System.Double> w) => { Daten.Wirkungsgrad_Oel = w; })));
                        __builder3.AddComponentParameter(73, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, 
                            BeiFehlerZustand
                        )));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(74, "\r\n\r\n            ");
                        // The field refuses negative values, and its unit label follows
                        // BereitschaftProzent through BBEinheitText, so the same number is read as
                        // kW or as percent of nominal output.
                        __builder3.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(75);
                        __builder3.AddComponentParameter(76, "Bezeichnung", (object)(
                            LabelBBVerlust
                        ));
                        __builder3.AddComponentParameter(77, "Einheit", (object)(
                            BBEinheitText
                        ));
                        __builder3.AddComponentParameter(78, "Feldname", (object)(
                                                         LabelBBVerlustKurz
                        ));
                        __builder3.AddComponentParameter(79, "Min", (object)(0.0));
                        __builder3.AddComponentParameter(80, "Wert", (object)(
                            Daten.Betriebsbereitschaftverlust
                        ));
                        __builder3.AddComponentParameter(81, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Double>>(this, (System.Nullable<System.Double> w) => { Daten.Betriebsbereitschaftverlust = w; })));
                        __builder3.AddComponentParameter(82, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, 
                                                                                                                                                                         BeiFehlerZustand
                        )));
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(83, "\r\n            ");
                        // The boolean flag is shown as key 2 for percent and 1 for kW, the same
                        // values as BB_EINHEIT_PROZENT and BB_EINHEIT_KW; on change only key 2
                        // sets percent, so any other key, null included, falls back to kW.
                        __builder3.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(84);
                        __builder3.AddComponentParameter(85, "Bezeichnung", (object)(
                            LabelBBEinheit
                        ));
                        __builder3.AddComponentParameter(86, "Eintraege", (object)(
                            BBEinheiten
                        ));
                        __builder3.AddComponentParameter(87, "Auswahl", (object)(
                            Daten.BereitschaftProzent ? 2 : 1
                        ));
                        __builder3.AddComponentParameter(88, "AuswahlChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, (System.Nullable<System.Int32> w) => { Daten.BereitschaftProzent = w == 2; })));
                        __builder3.CloseComponent();
             // Shown when the chosen carrier has no standby loss per KesselBereitschaft; the loss
             // value entered above stays in Daten, it only has no effect.
             if (ElektroOhneBereitschaft)
            {
                            __builder3.OpenElement(89, "p");
                            __builder3.AddAttribute(90, "class", "epos-herleitung epos-hzkk-elektro-bereitschaft");
                            __builder3.AddContent(91, 
                                                    HinweisElektroBereitschaft
                            );
                            __builder3.CloseElement();
            }
                            // The switch goes through BeiBrennwert rather than a direct
                            // assignment, because switching condensing off must also clear the
                            // condensing curve flag.
                            __builder3.OpenComponent<EPOS.UI.Standards.Schalter>(92);
                            __builder3.AddComponentParameter(93, "Bezeichnung", (object)(
                                LabelBrennwert
                            ));
                            __builder3.AddComponentParameter(94, "Wert", (object)(
                                Daten.Brennwert
                            ));
                            __builder3.AddComponentParameter(95, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, 
                                                                                              BeiBrennwert
                            )));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(96, "\r\n\r\n            ");
                            // Flow and return temperatures are whole degrees Celsius; both take
                            // part in the validity check but not in the curve cache key.
                            __builder3.OpenComponent<EPOS.UI.Standards.Ganzzahlfeld>(97);
                            __builder3.AddComponentParameter(98, "Bezeichnung", (object)(
                             LabelVorlauf
                            ));
                            __builder3.AddComponentParameter(99, "Einheit", "°C");
                            __builder3.AddComponentParameter(100, "Feldname", (object)(
                                                          LabelVorlaufKurz
                            ));
                            __builder3.AddComponentParameter(101, "Wert", (object)(
                                                                                 Daten.Vorlauf
                            ));
                            __builder3.AddComponentParameter(102, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, (System.Nullable<System.Int32> w) => { Daten.Vorlauf = w; })));
                            __builder3.AddComponentParameter(103, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, 
                                                                                                                                                  BeiFehlerZustand
                            )));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(104, "\r\n            ");
                            __builder3.OpenComponent<EPOS.UI.Standards.Ganzzahlfeld>(105);
                            __builder3.AddComponentParameter(106, "Bezeichnung", (object)(
                                LabelRuecklauf
                            ));
                            __builder3.AddComponentParameter(107, "Einheit", "°C");
                            __builder3.AddComponentParameter(108, "Feldname", (object)(
                                LabelRuecklaufKurz
                            ));
                            __builder3.AddComponentParameter(109, "Wert", (object)(
                                Daten.Ruecklauf
                            ));
                            __builder3.AddComponentParameter(110, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, (System.Nullable<System.Int32> w) => { Daten.Ruecklauf = w; })));
                            __builder3.AddComponentParameter(111, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, BeiFehlerZustand)));
                            __builder3.CloseComponent();
                        }
                        ));
                        __builder2.CloseComponent();
                    }
                    ));
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(112, "\r\n\r\n    ");
                    __builder.OpenComponent<EPOS.UI.Bausteine.Gruppenkopf>(113);
                    __builder.AddComponentParameter(114, "Titel", (object)(
                    GruppeKennlinie
                    ));
                    __builder.AddComponentParameter(115, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                        __builder2.OpenComponent<EPOS.UI.Bausteine.Formularraster>(116);
                        __builder2.AddComponentParameter(117, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                            // The placeholder marks an empty entry as using the default, so null
                            // is a valid value here and only text that is not a number counts as
                            // an error.
                            __builder3.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(118);
                            __builder3.AddComponentParameter(119, "Bezeichnung", (object)(
                             LabelTeillast30
                            ));
                            __builder3.AddComponentParameter(120, "Einheit", (object)(
                                HinweisTeillast30
                            ));
                            __builder3.AddComponentParameter(121, "Feldname", (object)(
                                                           LabelTeillast30Kurz
                            ));
                            __builder3.AddComponentParameter(122, "Platzhalter", (object)(
                                                                                         PlatzhalterVorgabe
                            ));
                            __builder3.AddComponentParameter(123, "Wert", (object)(
                                Daten.Wirkungsgrad_Teillast30
                            ));
                            __builder3.AddComponentParameter(124, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Double>>(this, (System.Nullable<System.Double> w) => { Daten.Wirkungsgrad_Teillast30 = w; })));
                            __builder3.AddComponentParameter(125, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, BeiFehlerZustand)));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(126, "\r\n            ");
                            // The switch is only active for a condensing boiler, and the handler
                            // ANDs the new value with Daten.Brennwert, so the flag cannot become
                            // true for a non-condensing boiler even if a change arrives.
                            __builder3.OpenComponent<EPOS.UI.Standards.Schalter>(127);
                            __builder3.AddComponentParameter(128, "Bezeichnung", (object)(
                                LabelKennlinieBrennwert
                            ));
                            __builder3.AddComponentParameter(129, "Wert", (object)(
                                                                  Daten.Kennlinie_Brennwert
                            ));
                            __builder3.AddComponentParameter(130, "Aktiv", (object)(
                                Daten.Brennwert
                            ));
                            __builder3.AddComponentParameter(131, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, (System.Boolean w) => { Daten.Kennlinie_Brennwert = w && Daten.Brennwert; })));
                            __builder3.CloseComponent();
             // Appears for a condensing boiler whose condensing curve is switched off, the same
             // condition as OhneBrennwertkennlinie.
             if (OhneBrennwertkennlinie)
            {
                                __builder3.OpenElement(132, "p");
                                __builder3.AddAttribute(133, "class", "epos-herleitung epos-hzkk-ohne-kennlinie");
                                __builder3.AddContent(134, 
                                                   HinweisOhneKennlinie
                                );
                                __builder3.CloseElement();
            }
                            // Minimum output and start-up loss accept empty (default) or a value
                            // of at least 0; the minimum run time further down is limited to 1 to
                            // 60 minutes.
                            __builder3.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(135);
                            __builder3.AddComponentParameter(136, "Bezeichnung", (object)(
                                LabelMindestleistung
                            ));
                            __builder3.AddComponentParameter(137, "Einheit", "kW");
                            __builder3.AddComponentParameter(138, "Feldname", (object)(
                                LabelMindestleistungKurz
                            ));
                            __builder3.AddComponentParameter(139, "Platzhalter", (object)(
                                PlatzhalterVorgabe
                            ));
                            __builder3.AddComponentParameter(140, "Min", (object)(0.0));
                            __builder3.AddComponentParameter(141, "Wert", (object)(
                                Daten.Mindestleistung
                            ));
                            __builder3.AddComponentParameter(142, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Double>>(this, (System.Nullable<System.Double> w) => { Daten.Mindestleistung = w; })));
                            __builder3.AddComponentParameter(143, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, 
                                BeiFehlerZustand
                            )));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(144, "\r\n            ");
                            __builder3.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(145);
                            __builder3.AddComponentParameter(146, "Bezeichnung", (object)(
                             LabelAnfahrverlust
                            ));
                            __builder3.AddComponentParameter(147, "Einheit", "kWh");
                            __builder3.AddComponentParameter(148, "Feldname", (object)(
                                                        LabelAnfahrverlustKurz
                            ));
                            __builder3.AddComponentParameter(149, "Platzhalter", (object)(
                                PlatzhalterVorgabe
                            ));
                            __builder3.AddComponentParameter(150, "Min", (object)(0.0));
                            __builder3.AddComponentParameter(151, "Wert", (object)(
                                Daten.Anfahrverlust_kWh
                            ));
                            __builder3.AddComponentParameter(152, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Double>>(this, (System.Nullable<System.Double> w) => { Daten.Anfahrverlust_kWh = w; })));
                            __builder3.AddComponentParameter(153, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, 
                                BeiFehlerZustand
                            )));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(154, "\r\n            ");
                            __builder3.OpenComponent<EPOS.UI.Standards.Ganzzahlfeld>(155);
                            __builder3.AddComponentParameter(156, "Bezeichnung", (object)(
                             LabelMindestlaufzeit
                            ));
                            __builder3.AddComponentParameter(157, "Einheit", "min");
                            __builder3.AddComponentParameter(158, "Feldname", (object)(
                                LabelMindestlaufzeitKurz
                            ));
                            __builder3.AddComponentParameter(159, "Platzhalter", (object)(
                                                             PlatzhalterVorgabe
                            ));
                            __builder3.AddComponentParameter(160, "Min", (object)(1));
                            __builder3.AddComponentParameter(161, "Max", (object)(60));
                            __builder3.AddComponentParameter(162, "Wert", (object)(
                                Daten.Mindestlaufzeit_min
                            ));
                            __builder3.AddComponentParameter(163, "WertChanged", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, (System.Nullable<System.Int32> w) => { Daten.Mindestlaufzeit_min = w; })));
                            __builder3.AddComponentParameter(164, "FehlerZustand", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.Boolean>>(this, BeiFehlerZustand)));
                            __builder3.CloseComponent();
                        }
                        ));
                        __builder2.CloseComponent();
                        __builder2.AddMarkupContent(165, "\r\n            ");
                        __builder2.OpenElement(166, "p");
                        __builder2.AddAttribute(167, "class", "epos-leisezeile");
                        __builder2.AddContent(168, 
                            HinweisKennlinie
                        );
                        __builder2.CloseElement();
             // Without a Kennlinienbild delegate no chart is rendered; with one,
             // AktuellesKennlinienbild runs on each render but only calls the delegate when the
             // curve inputs have changed.
             if (Kennlinienbild != null)
            {
                            __builder2.OpenComponent<EPOS.UI.Bausteine.DiagrammSvg>(169);
                            __builder2.AddComponentParameter(170, "Modell", (object?)(
                                AktuellesKennlinienbild()
                            ));
                            __builder2.AddComponentParameter(171, "Kennung", "hzkk-kennlinie");
                            __builder2.AddComponentParameter(172, "Bezeichnung", (object)(
                                BildKennlinieText
                            ));
                            __builder2.CloseComponent();
            }
                    }
                    ));
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(173, "\r\n\r\n    ");
                    // The cost delegates and texts are passed on unchanged, including null
                    // delegates; this dialog does not open any cost form itself.
                    __builder.OpenComponent<EPOS.UI.Dialoge.Kosten.KostenKnoepfeLeiste>(174);
                    __builder.AddComponentParameter(175, "KostenOeffnen", 
                  KostenOeffnen
                    );
                    __builder.AddComponentParameter(176, "EnergiekostenOeffnen", 
                        EnergiekostenOeffnen
                    );
                    __builder.AddComponentParameter(177, "Fk8Kurz", (object)(
                                     Fk8Kurz
                    ));
                    __builder.AddComponentParameter(178, "Fk8Hinweis", (object)(
                                                                   Fk8Hinweis
                    ));
                    __builder.AddComponentParameter(179, "InvestText", (object)(
                                KostenInvestText
                    ));
                    __builder.AddComponentParameter(180, "BetriebText", (object)(
                        KostenBetriebText
                    ));
                    __builder.AddComponentParameter(181, "EnergieText", (object)(
                        KostenEnergieText
                    ));
                    __builder.CloseComponent();
     // The footer banner shows _meldung, which write failures and input checks fill; an empty
     // message renders no banner.
     if (!string.IsNullOrEmpty(_meldung))
    {
                        __builder.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(182);
                        __builder.AddComponentParameter(183, "Stufe", (object)(
                            _meldungStufe
                        ));
                        __builder.AddComponentParameter(184, "Text", (object)(
                                               _meldung
                        ));
                        __builder.CloseComponent();
    }
                        // Overwrite and Save as are enabled only in Bearbeiten mode, Save only in
                        // Neu mode, Cancel always: for example in Bearbeiten mode Save stays
                        // disabled, and in Neu mode Save as is not offered.
                        __builder.OpenElement(185, "div");
                        __builder.AddAttribute(186, "class", "epos-leiste");
                        __builder.OpenElement(187, "button");
                        __builder.AddAttribute(188, "type", "button");
                        __builder.AddAttribute(189, "class", "epos-knopf");
                        __builder.AddAttribute(190, "disabled", 
                                               Modus != KatalogModus.Bearbeiten
                        );
                        __builder.AddAttribute(191, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiUeberschreiben));
                        __builder.AddContent(192, 
                     BtnUeberschreibenText
                        );
                        __builder.CloseElement();
                        __builder.AddMarkupContent(193, "\r\n        ");
                        __builder.OpenElement(194, "button");
                        __builder.AddAttribute(195, "type", "button");
                        __builder.AddAttribute(196, "class", "epos-knopf");
                        __builder.AddAttribute(197, "disabled", 
                                               Modus != KatalogModus.Bearbeiten
                        );
                        // Save as only opens the name question; the actual write happens in
                        // BeiSpeichernUnter once a name comes back.
                        __builder.AddAttribute(198, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => {
                                                                                          _namensfrage = true
                        ; }));
                        __builder.AddContent(199, 
                     BtnSpeichernUnterText
                        );
                        __builder.CloseElement();
                        __builder.AddMarkupContent(200, "\r\n        ");
                        __builder.OpenElement(201, "button");
                        __builder.AddAttribute(202, "type", "button");
                        __builder.AddAttribute(203, "class", "epos-knopf");
                        // Cancel closes with null, the same result as Escape and the close cross.
                        __builder.AddAttribute(204, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
                                   () => Geschlossen.InvokeAsync(null)
                        ));
                        __builder.AddContent(205, 
                     AbbrechenText
                        );
                        __builder.CloseElement();
                        __builder.AddMarkupContent(206, "\r\n        ");
                        __builder.OpenElement(207, "button");
                        __builder.AddAttribute(208, "type", "button");
                        __builder.AddAttribute(209, "class", "epos-knopf epos-knopf--primaer");
                        __builder.AddAttribute(210, "disabled", !(
                            Modus == KatalogModus.Neu
                        ));
                        __builder.AddAttribute(211, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiSpeichern));
                        __builder.AddContent(212, 
                            BtnSpeichernText
                        );
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(213, "\r\n\r\n    ");
                        // The name overlay is open while _namensfrage is true; closing it from
                        // outside only resets the flag, while the name dialog, prefilled with the
                        // current name and using MeldungNameFehlt for an empty entry, reports a
                        // name or null to BeiSpeichernUnter.
                        __builder.OpenComponent<EPOS.UI.Bausteine.Ueberlagerung>(214);
                        __builder.AddComponentParameter(215, "Offen", (object)(
                  _namensfrage
                        ));
                        __builder.AddComponentParameter(216, "Titel", (object)(
                                            BtnSpeichernUnterText
                        ));
                        __builder.AddComponentParameter(217, "Geschlossen", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, 
                            () => { _namensfrage = false; }
                        )));
                        __builder.AddComponentParameter(218, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                            __builder2.OpenComponent<EPOS.UI.Dialoge.Allgemein.NamensDialog>(219);
                            __builder2.AddComponentParameter(220, "TitelText", "");
                            __builder2.AddComponentParameter(221, "FrageText", (object)(
                                LabelName
                            ));
                            __builder2.AddComponentParameter(222, "Vorbelegung", (object)(
                                Daten.Name
                            ));
                            __builder2.AddComponentParameter(223, "MeldungLeer", (object)(
                                MeldungNameFehlt
                            ));
                            __builder2.AddComponentParameter(224, "OkText", (object)(
                                OkText
                            ));
                            __builder2.AddComponentParameter(225, "AbbrechenText", (object)(
                                AbbrechenText
                            ));
                            __builder2.AddComponentParameter(226, "Geschlossen", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, BeiSpeichernUnter)));
                            __builder2.CloseComponent();
                        }
                        ));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }
                    #pragma warning restore 1998

    // ============================================================================================
    // === Parameter ==============================================================================

    /// <summary>
    /// Was der Dialog tut: den geladenen Datensatz überschreiben oder einen neuen anlegen.
    /// Er schließt erst, wenn der Kessel geschrieben ist.
    /// </summary>
    [Parameter] public KatalogModus Modus { get; set; }

    /// <summary>Überschreibt den geladenen Datensatz unter seinem bisherigen Namen.</summary>
    [Parameter] public Func<HeizkesselKatalogDaten, KatalogSpeicherErgebnis>? Ueberschreiben { get; set; }

    /// <summary>Legt den Kessel unter dem eingetragenen Namen an, vorhandene Namen bleiben unberührt.</summary>
    [Parameter] public Func<HeizkesselKatalogDaten, string, KatalogSpeicherErgebnis>? Anlegen { get; set; }

    /// <summary>
    /// Überschreiben mit gefangenem Fehler: ein Fehler beim Schreiben wird zum
    /// nicht erfolgreichen Ergebnis mit der Fehlermeldung.
    /// </summary>
    private KatalogSpeicherErgebnis UeberschreibenGefangen()
        => Katalogladung.Schreiben(() => Ueberschreiben!(Daten), Daten.Name, (g) => new KatalogSpeicherErgebnis(false, g, Daten.Name));

    /// <summary>Wie <see cref="UeberschreibenGefangen"/>, nur für das Anlegen unter dem angegebenen Namen.</summary>
    private KatalogSpeicherErgebnis AnlegenGefangen(string name)
        => Katalogladung.Schreiben(() => Anlegen!(Daten, name), name, (g) => new KatalogSpeicherErgebnis(false, g, name));

    /// <summary>
    /// Schließt den Dialog ohne Ergebnis (<c>null</c>) oder mit dem geschriebenen Namen.
    /// </summary>
    [Parameter] public EventCallback<string> Geschlossen { get; set; }

    /// <summary>
    /// Öffnet das Kostenformular, wird an die Kostenknopfleiste weitergereicht.
    /// </summary>
    [Parameter] public Func<bool, Task>? KostenOeffnen { get; set; }

    /// <summary>
    /// Öffnet das Formular der Energiekosten des Kessels, wird an die Kostenknopfleiste weitergereicht.
    /// </summary>
    [Parameter] public Func<Task>? EnergiekostenOeffnen { get; set; }

    // ============================================================================================
    // === Anzeige-Helfer =========================================================================

    /// <summary>Einheit des Bereitschaftsverlusts, <c>%</c> oder <c>kW</c>.</summary>
    private string BBEinheitText
        => Daten.BereitschaftProzent ? "%" : "kW";

    /// <summary>
    /// Brennwertkessel ohne belegte Brennwertkennlinie, rechnet nach der Teillastkennlinie.
    /// Der Rücklauf wirkt dann nicht.
    /// </summary>
    public bool OhneBrennwertkennlinie
        => Daten.Brennwert && !Daten.Kennlinie_Brennwert;

    /// <summary>
    /// Gewählter Energieträger ohne Bereitschaftsverlust, etwa ein Elektrokessel.
    /// </summary>
    public bool ElektroOhneBereitschaft
        => Daten.Brennstoff.HasValue && !WindowsFormsApplication1.KesselBereitschaft.HatBereitschaftsverlust(Daten.Brennstoff.Value);

    /// <summary>
    /// Erzeugt das Kennlinienbild zum Datensatz; ohne diesen Parameter wird kein Bild gezeigt.
    /// </summary>
    [Parameter] public Func<HeizkesselKatalogDaten, WindowsFormsApplication1.Zeichnung.Zeichenmodell?>? Kennlinienbild { get; set; }

    /// <summary>
    /// Zählt, wie oft das Kennlinienbild erzeugt wurde.
    /// </summary>
    public int Kennlinienbilder { get; private set; }

    /// <summary>
    /// Der Bildzeiger, neu nur wenn sich der Kurvenstand des Kessels geändert hat.
    /// </summary>
    private WindowsFormsApplication1.Zeichnung.Zeichenmodell? AktuellesKennlinienbild()
    {
        // Without a delegate nothing is drawn and the cache is left untouched.
        if (Kennlinienbild is null) { return null; }
        // The key holds the seven inputs that decide the image, including the description; other
        // fields such as output or temperatures are not in it, so changing them reuses the last
        // image.
        var stand = (
            Daten.Wirkungsgrad_Gas, Daten.Wirkungsgrad_Oel, Daten.Brennstoff, Daten.Brennwert,
            Daten.Beschreibung, Daten.Wirkungsgrad_Teillast30, Daten.Kennlinie_Brennwert);
        // Nullable tuple equality compares element by element; for example, changing
        // Wirkungsgrad_Gas from 0.9 to 0.92 gives a different key, one new image and
        // Kennlinienbilder one higher, while a render without changes returns the same reference.
        if (_kurvenstand == stand) { return _kennlinienbild; }
        _kurvenstand = stand;
        // The delegate receives Daten itself; Kennlinienbilder counts only these real calls, not
        // every render.
        _kennlinienbild = Kennlinienbild(Daten);
        Kennlinienbilder++;
        return _kennlinienbild;
    }

    /// <summary>
    /// Ob die Namensfrage des Speichern-unter-Knopfs offen ist.
    /// </summary>
    public bool Namensfrage => _namensfrage;

    /// <summary>
    /// Die Meldung der Dialog-Fußzeile.
    /// </summary>
    public string Meldung => _meldung;

    // ============================================================================================
    // === Lebenszyklus ===========================================================================

    protected override void OnInitialized()
    {
        // The opening hint is read once here; a null parameter becomes an empty string, which
        // renders no banner.
        _hinweis = HinweisBeimOeffnen ?? "";
        // The mask is registered under its form name with a getter that reads the Daten property
        // at each call, the hooks from KiHaken, and a choice list named energietraeger whose
        // entries are built from Brennstoffe whenever they are asked for.
        _kiMaske = Dienste.KiMaskenanmeldung.Fuer("Form_Heizkessel_Bearbeiten", () => Daten, KiHaken(),
            ("energietraeger", Traegereintraege));
    }

    /// <summary>
    /// Turns each fuel pair into a choice entry keyed by its Kennung and labelled with its
    /// Bezeichnung; an empty Brennstoffe list gives an empty choice.
    /// </summary>
    private IReadOnlyList<KiKern.KiWahleintrag> Traegereintraege()
        => Dienste.KiMaskenanmeldung.Eintraege(Brennstoffe, (b) => b.Kennung, (b) => b.Bezeichnung);

    /// <summary>
    /// Die Anbindung der Maske an die KI-Steuerung: Auffrischen, Prüfen, Schreibschutz und Speichern.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => EingabenPruefen() ? "" : _meldung,
        Schreibgeschuetzt = () => Daten.NurLesen,
        Speichern = KiSpeichern,
    };

    /// <summary>
    /// The AI save follows the same rules as the buttons: inputs are checked first, Bearbeiten mode
    /// overwrites, and every other mode creates the record under the current name.
    /// </summary>
    private async Task<KiKern.KiErgebnis> KiSpeichern()
    {
        if (!EingabenPruefen()) { return KiKern.KiErgebnis.Abgelehnt(_meldung); }
        // A missing delegate for the chosen path gives null instead of an exception, which is then
        // reported as a refusal.
        var ergebnis = Modus == KatalogModus.Bearbeiten ? (Ueberschreiben is null ? null : UeberschreibenGefangen())
            : (Anlegen is null ? null : AnlegenGefangen(Daten.Name));
        // The placeholder is replaced by plain text substitution with the dialog title, not by
        // string.Format.
        if (ergebnis is null) { return KiKern.KiErgebnis.Abgelehnt(WindowsFormsApplication1.MyResource.Resource.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", TitelText)); }
        // NachDemSchreiben closes the dialog on success before the result goes back to the AI
        // control; on failure it leaves the dialog open with the message shown.
        await NachDemSchreiben(ergebnis);
        return ergebnis.Ok ? KiKern.KiErgebnis.Ok(ergebnis.Meldung, null, 1) : KiKern.KiErgebnis.Fehlgeschlagen(ergebnis.Meldung);
    }

    /// <summary>
    /// Releases the AI registration; if OnInitialized never ran, the field is null and nothing
    /// happens.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set once only: both the first-render flag and _ersterAufbau must still be true.
        if (!firstRender || !_ersterAufbau) { return; }
        _ersterAufbau = false;
        // The root gets focus so Escape works right away; preventScroll keeps the page from
        // jumping to the dialog.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    private void BeiBrennwert(bool wert)
    {
        // Turning condensing on leaves the curve flag as it was; turning it off clears the curve
        // flag, keeping the rule that a non-condensing boiler has no condensing curve.
        Daten.Brennwert = wert;
        if (!wert) { Daten.Kennlinie_Brennwert = false; }
    }

    private void BeiName(string wert)
    {
        // Im Bearbeiten-Modus bleibt der Name, der Schlüssel des Datensatzes, unverändert.
        if (Modus == KatalogModus.Bearbeiten) { return; }
        // Only in Neu mode (or any mode other than Bearbeiten) does the typed name reach Daten,
        // where Save then uses it.
        Daten.Name = wert;
    }

    private void BeiFehlerZustand((string Bezeichnung, bool Fehlerhaft) meldung)
    {
        // The list keeps each faulty field once, in the order it was first reported; removing a
        // name that is not listed does nothing. Example: output then flow become faulty, giving
        // [output, flow]; fixing output leaves [flow].
        if (meldung.Fehlerhaft) { if (!_fehlerhaft.Contains(meldung.Bezeichnung)) { _fehlerhaft.Add(meldung.Bezeichnung); } }
        else { _fehlerhaft.Remove(meldung.Bezeichnung); }
    }

    /// <summary>Prüft auf Zahlenfelder, die noch keine gültige Zahl enthalten, und meldet sie.</summary>
    private bool EingabenPruefen()
    {
        // With no faulty field the check passes and leaves any earlier footer message as it is.
        if (_fehlerhaft.Count == 0) { return true; }
        // Only the first listed field is named: for example, with [Vorlauf, Rücklauf] listed, the
        // message asks for a number for "Vorlauf".
        _meldung = string.Format(MeldungZahlUngueltig, _fehlerhaft[0]);
        _meldungStufe = WarnStufe.Warnung;
        return false;
    }

    /// <summary>
    /// Without an Overwrite delegate the button does nothing and shows no message.
    /// </summary>
    private async Task BeiUeberschreiben()
    {
        if (Ueberschreiben is null) { return; }
        if (!EingabenPruefen()) { return; }
        // The record is written under its loaded name, which Bearbeiten mode keeps fixed.
        var ergebnis = UeberschreibenGefangen();
        await NachDemSchreiben(ergebnis);
    }

    private async Task BeiSpeichern()
    {
        // Save creates the record under the name currently typed in the name field.
        if (Anlegen is null) { return; }
        if (!EingabenPruefen()) { return; }
        var ergebnis = AnlegenGefangen(Daten.Name);
        await NachDemSchreiben(ergebnis);
    }

    private async Task BeiSpeichernUnter(string name)
    {
        // The question closes first, so it is also gone when the write is refused or fails; a null
        // name means the user cancelled the question.
        _namensfrage = false;
        if (name is null) { return; }
        if (Anlegen is null) { return; }
        if (!EingabenPruefen()) { return; }
        // Unlike Save, this writes under the name from the question, while Daten.Name only takes
        // the written name after success.
        var ergebnis = AnlegenGefangen(name);
        await NachDemSchreiben(ergebnis);
    }

    /// <summary>
    /// Every write path ends here; the caller has already done the input check.
    /// </summary>
    private async Task NachDemSchreiben(KatalogSpeicherErgebnis? ergebnis)
    {
        // Ohne Ergebnis ist nichts geschrieben; bei einem Fehler bleibt der Dialog mit der Meldung offen.
        if (ergebnis is null) { return; }
        // A failed write shows its message as a warning and keeps the dialog open with all
        // entries.
        if (!ergebnis.Ok)
        {
            _meldung = ergebnis.Meldung;
            _meldungStufe = WarnStufe.Warnung;
            return;
        }
        // The name from the result goes back into Daten before closing, so the caller sees the
        // name the record was really written under.
        Daten.Name = ergebnis.Name;
        await Geschlossen.InvokeAsync(ergebnis.Name);
    }

    /// <summary>
    /// Closing without a result is reported as null to Geschlossen.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(null);

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while the name question is open, so it only closes this dialog when no
        // inner question is shown; any other key is ignored.
        if (e.Key != "Escape" || _namensfrage) { return Task.CompletedTask; }
        return Abbrechen();
    }

    // ============================================================================================
    // === Datensatz ==============================================================================

    /// <summary>Der Datensatz des Kessels, in der Ansicht gebunden.</summary>
    [Parameter] public HeizkesselKatalogDaten Daten { get; set; } = new HeizkesselKatalogDaten();

    /// <summary>
    /// Die Brennstoff-Auswahl als Schlüssel und Anzeigetext.
    /// Ist sie leer, bleibt das Energieträgerfeld ohne Einträge.
    /// </summary>
    [Parameter] public IReadOnlyList<(int Kennung, string Bezeichnung)> Brennstoffe { get; set; } = Array.Empty<(int Kennung, string Bezeichnung)>();

    /// <summary>Hinweis beim Öffnen, als Banner über den Feldern.</summary>
    [Parameter] public string HinweisBeimOeffnen { get; set; } = "";

    // ============================================================================================
    // === Kosten (Knopfleiste) ===================================================================

    /// <summary>Kurzwort für den F8-Knopf der Kostenleiste.</summary>
    [Parameter] public string Fk8Kurz { get; set; } = "";

    /// <summary>Hinweis des F8-Knopfs der Kostenleiste.</summary>
    [Parameter] public string Fk8Hinweis { get; set; } = "";

    /// <summary>Aufschrift des Knopfs für das Kostenformular.</summary>
    [Parameter] public string KostenInvestText { get; set; } = "Investitionskosten…";
    /// <summary>Aufschrift des Knopfs für das Betriebskostenformular.</summary>
    [Parameter] public string KostenBetriebText { get; set; } = "Betriebskosten…";
    /// <summary>Aufschrift des Knopfs für die Energiekosten.</summary>
    [Parameter] public string KostenEnergieText { get; set; } = "Energiekosten…";

    // ============================================================================================
    // === Beschriftungen =========================================================================

    /// <summary>Titel des Dialogs in der Kopfzeile.</summary>
    [Parameter] public string TitelText { get; set; } = "Administration Heizkessel";

    /// <summary>Gruppenkopf des Namens, des Herstellers und der Beschreibung.</summary>
    [Parameter] public string GruppeBezeichnung { get; set; } = "Kessel";

    /// <summary>Beschriftung des Kesselnamens.</summary>
    [Parameter] public string LabelName { get; set; } = "Kesselbezeichnung:";

    /// <summary>Beschriftung des Herstellernamens.</summary>
    [Parameter] public string LabelHersteller { get; set; } = "Hersteller:";

    /// <summary>Beschriftung der Beschreibung.</summary>
    [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";

    /// <summary>Gruppenkopf der technischen Daten.</summary>
    [Parameter] public string GruppeTechnik { get; set; } = "Technische Daten";

    /// <summary>Beschriftung der thermischen Leistung in kW.</summary>
    [Parameter] public string LabelPtherm { get; set; } = "Thermische Leistung:";

    /// <summary>Feldname der thermischen Leistung in Meldungen.</summary>
    [Parameter] public string LabelPthermKurz { get; set; } = "Thermische Leistung";

    /// <summary>Beschriftung der Energieträger-Auswahl.</summary>
    [Parameter] public string LabelEnergietraeger { get; set; } = "Energieträger:";

    /// <summary>Beschriftung des Wirkungsgradfelds Gas, Biogas, Holz und Sonstiges.</summary>
    [Parameter] public string LabelWirkungsgradGas { get; set; } = "Wirkungsgrad Gas, Biogas, Holz und Sonstiges:";

    /// <summary>Feldname des Wirkungsgradfelds Gas in Meldungen.</summary>
    [Parameter] public string LabelWirkungsgradGasKurz { get; set; } = "Wirkungsgrad Gas, Biogas, Holz und Sonstiges";

    /// <summary>Beschriftung des Wirkungsgradfelds Öl.</summary>
    [Parameter] public string LabelWirkungsgradOel { get; set; } = "Wirkungsgrad Öl:";

    /// <summary>Feldname des Wirkungsgradfelds Öl in Meldungen.</summary>
    [Parameter] public string LabelWirkungsgradOelKurz { get; set; } = "Wirkungsgrad Öl";

    /// <summary>Hinweis am Rand der Wirkungsgradfelder.</summary>
    [Parameter] public string HinweisWirkungsgrad { get; set; } = "(z. B. 0,9)";

    /// <summary>Beschriftung der Betriebsbereitschaftsverluste.</summary>
    [Parameter] public string LabelBBVerlust { get; set; } = "Betriebsbereitschaftsverluste:";

    /// <summary>Feldname der Betriebsbereitschaftsverluste in Meldungen.</summary>
    [Parameter] public string LabelBBVerlustKurz { get; set; } = "Betriebsbereitschaftsverluste";

    /// <summary>Beschriftung der Einheiten-Auswahl der Betriebsbereitschaftsverluste.</summary>
    [Parameter] public string LabelBBEinheit { get; set; } = "Einheit Bereitschaftsverlust:";

    /// <summary>Einheiten-Auswahl der Betriebsbereitschaftsverluste, kW oder Prozent der Nennleistung.</summary>
    [Parameter] public IReadOnlyList<(int Kennung, string Bezeichnung)> BBEinheiten { get; set; } = new[]
    {
        (BB_EINHEIT_KW, "kW"),
        (BB_EINHEIT_PROZENT, "% der Nennleistung"),
    };

    /// <summary>Beschriftung des Brennwert-Schalters.</summary>
    [Parameter] public string LabelBrennwert { get; set; } = "Brennwertkessel";

    /// <summary>Beschriftung des Vorlaufs.</summary>
    [Parameter] public string LabelVorlauf { get; set; } = "Vorlauf:";

    /// <summary>Feldname des Vorlaufs in Meldungen.</summary>
    [Parameter] public string LabelVorlaufKurz { get; set; } = "Vorlauf";

    /// <summary>Beschriftung des Rücklaufs.</summary>
    [Parameter] public string LabelRuecklauf { get; set; } = "Rücklauf:";

    /// <summary>Feldname des Rücklaufs in Meldungen.</summary>
    [Parameter] public string LabelRuecklaufKurz { get; set; } = "Rücklauf";

    /// <summary>Gruppenkopf der Kennlinienfelder einschließlich des Bilds.</summary>
    [Parameter] public string GruppeKennlinie { get; set; } = "Kennlinie";

    /// <summary>Beschriftung des Wirkungsgrads bei 30 Prozent Last.</summary>
    [Parameter] public string LabelTeillast30 { get; set; } = "Wirkungsgrad bei 30 % Last:";

    /// <summary>Feldname des Wirkungsgrads bei 30 Prozent Last in Meldungen.</summary>
    [Parameter] public string LabelTeillast30Kurz { get; set; } = "Wirkungsgrad bei 30 % Last";

    /// <summary>Hinweis am Rand des Teillast-Felds.</summary>
    [Parameter] public string HinweisTeillast30 { get; set; } = "(z. B. 1,05)";

    /// <summary>Beschriftung des Brennwertkennlinien-Schalters.</summary>
    [Parameter] public string LabelKennlinieBrennwert { get; set; } = "Brennwertkennlinie";

    /// <summary>Beschriftung der Mindestleistung.</summary>
    [Parameter] public string LabelMindestleistung { get; set; } = "Mindestleistung:";

    /// <summary>Feldname der Mindestleistung in Meldungen.</summary>
    [Parameter] public string LabelMindestleistungKurz { get; set; } = "Mindestleistung";

    /// <summary>Beschriftung des Anfahrverlustes.</summary>
    [Parameter] public string LabelAnfahrverlust { get; set; } = "Anfahrverlust je Start:";

    /// <summary>Feldname des Anfahrverlustes in Meldungen.</summary>
    [Parameter] public string LabelAnfahrverlustKurz { get; set; } = "Anfahrverlust je Start";

    /// <summary>Beschriftung der Mindestlaufzeit.</summary>
    [Parameter] public string LabelMindestlaufzeit { get; set; } = "Mindestlaufzeit:";

    /// <summary>Feldname der Mindestlaufzeit in Meldungen.</summary>
    [Parameter] public string LabelMindestlaufzeitKurz { get; set; } = "Mindestlaufzeit";

    /// <summary>Platzhalter der Kennlinienfelder, steht für die leere Eingabe.</summary>
    [Parameter] public string PlatzhalterVorgabe { get; set; } = "Vorgabe";

    /// <summary>Hinweis unter den Kennlinienfeldern, zur Teillastkennlinie und zur Brennwertkennlinie.</summary>
    [Parameter] public string HinweisKennlinie { get; set; } = "Leer = Vorgabe. Die Brennwertkennlinie gilt nur für einen Brennwertkessel.";

    /// <summary>Hinweis am Brennwertkennlinien-Schalter, Rücklaufwirkung ohne belegte Kennlinie.</summary>
    [Parameter] public string HinweisOhneKennlinie { get; set; } = "Brennwertkessel ohne Brennwertkennlinie: Der Rücklauf wirkt nicht, der Kessel rechnet allein mit seiner Teillastkennlinie.";

    /// <summary>Hinweis am Bereitschaftsverlust eines Elektrokessels.</summary>
    [Parameter] public string HinweisElektroBereitschaft { get; set; } = "Elektrokessel: Ein Bereitschaftsverlust wird nicht gerechnet, der eingetragene Wert bleibt ohne Wirkung.";

    /// <summary>Beschriftung der Kennlinie unter dem Bild.</summary>
    [Parameter] public string BildKennlinieText { get; set; } = "Wirkungsgrad über der Last";

    // ============================================================================================
    // === Knopfleiste und Speicherfragen =========================================================

    /// <summary>Beschriftung des Knopfs Überschreiben.</summary>
    [Parameter] public string BtnUeberschreibenText { get; set; } = "Überschreiben";

    /// <summary>Beschriftung des Knopfs Speichern unter, öffnet die Namensfrage.</summary>
    [Parameter] public string BtnSpeichernUnterText { get; set; } = "Speichern unter";

    /// <summary>Beschriftung des Knopfs Speichern, legt den Kessel unter dem Namensfeld an.</summary>
    [Parameter] public string BtnSpeichernText { get; set; } = "Speichern";

    /// <summary>Aufschrift des Bestätigungsknopfs in der Namensfrage.</summary>
    [Parameter] public string OkText { get; set; } = "OK";

    /// <summary>Aufschrift der Abbrechenknöpfe.</summary>
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Meldung bei ungültigen Zahlenfeldern, der Feldname als Platzhalter.</summary>
    [Parameter] public string MeldungZahlUngueltig { get; set; } = "Bitte für \"{0}\" eine Zahl eingeben (Dezimaltrennzeichen Komma oder Punkt).";

    /// <summary>Meldung, wenn Speichern unter ohne gültigen Namen bestätigt wird.</summary>
    [Parameter] public string MeldungNameFehlt { get; set; } = "Bitte einen gültigen Namen eingeben!";

    /// <summary>Hilfeschlüssel des Infoknopfs im Kopf.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Heizkessel_Bearbeiten.btn_Help";

    /// <summary>
    /// Ensures the root is focused only on the very first render.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// The opening hint shown at the top, set only in OnInitialized.
    /// </summary>
    private string _hinweis = "";
    /// <summary>
    /// The footer message from input checks and failed writes; empty means no banner.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// The level of the footer banner; every path shown here sets it to Warnung.
    /// </summary>
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    /// <summary>
    /// Names of number fields that currently hold no valid number; any entry blocks every write.
    /// </summary>
    private readonly List<string> _fehlerhaft = new();
    }
}
#pragma warning restore 1591
