/*
 * Renders the boiler selection dialog by hand with a RenderTreeBuilder, reading state that other
 * parts of the partial class keep: the project rows in Zeilen, the catalog in _katalog with the
 * selected _katalogZeile, the selected _projektZeile with its _detail, the editable _felder, and
 * the dictionaries _traegerGaben and _editorGaben, whose presence opens the two overlays. Each
 * click is routed back to a handler of the same class, which changes that state and so shapes the
 * next render. Sequence numbers are fixed per call site. The helpers Banner and Knopf, and each
 * overlay, open a region so their inner numbering can restart at 0 without clashing with the
 * caller's.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger
{
    public partial class HeizkesselDialog
    {
        /// <summary>
        /// Die Ansicht des Dialogs aus seinen Teilen: Titel und Kopfband, die Meldungen, links die
        /// Kessel des Projekts (Wahl einer Zeile, Entfernen), rechts der Katalog (Wahl, Übernehmen ins
        /// Projekt, Neu), darunter der gewählte Satz mit seinen Angaben, für eine Projektzeile die
        /// Energieträgervariante und die Auslegungsfelder, auf Wunsch alle Daten zum Speichern; am Ende
        /// die Leiste mit Speichern, OK und Abbrechen, darüber bei der Aufnahme die Wahl der
        /// Energieträgervariante. Die Wurzel nimmt den Fokus und die Tasten.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A tabindex of 0 puts the root into the normal tab order so it can hold the keyboard
            // focus, and every key press anywhere inside bubbles up to BeiTaste.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-dialog epos-dialog--uebersicht");
            __builder.AddAttribute(2, "tabindex", "0");
            __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            // The reference is only filled in after the element exists in the browser, so _wurzel
            // cannot be used before the first render has completed.
            __builder.AddElementReferenceCapture(4, r => _wurzel = r);

            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "epos-fenstertitel");
            __builder.AddContent(7, TitelText);
            __builder.CloseElement();
            __builder.OpenElement(8, "p");
            __builder.AddAttribute(9, "class", "epos-leisezeile");
            __builder.AddContent(10, KopfbandText);
            __builder.CloseElement();

            // Each banner gets its own fixed sequence number and region, so an empty message
            // renders nothing without shifting the frames that follow; list and record errors
            // always appear at warning level, while _meldung brings its own level.
            Banner(__builder, 11, _meldung, _meldungStufe);
            Banner(__builder, 12, _listeFehler, WarnStufe.Warnung);
            Banner(__builder, 13, _satzFehler, WarnStufe.Warnung);

            // Links die Kessel des Projekts.
            __builder.OpenElement(20, "section");
            __builder.AddAttribute(21, "class", "epos-projektliste");
            __builder.OpenElement(22, "h3");
            __builder.AddContent(23, LabelProjektliste);
            __builder.CloseElement();
            __builder.OpenElement(24, "ul");
            // SetKey uses the row object itself, and ErzeugerZeile does not override Equals, so
            // rows are matched by reference: the same object keeps its element when the list
            // reorders, while a fresh object for the same entry is treated as a new element.
            foreach (var zeile in Zeilen)
            {
                __builder.OpenElement(25, "li");
                __builder.AddAttribute(26, "class", ProjektZeilenklasse(zeile));
                // The foreach variable is a new variable on each pass, so each lambda hands
                // ProjektZeileKlick the row it was built for.
                __builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProjektZeileKlick(zeile)));
                __builder.SetKey(zeile);
                __builder.AddContent(28, zeile.Bezeichner);
                // Die zusätzliche Spalte (im Assistenten der Pufferweg des Kessels).
                if (Zusatzspalte != null)
                {
                    // The extra cell uses numbers 980 to 983, far from the surrounding range, so
                    // the optional column cannot collide with sequence numbers of the list item.
                    __builder.OpenComponent<ZusatzspalteZelle>(980);
                    __builder.AddComponentParameter(981, "Spalte", Zusatzspalte);
                    __builder.AddComponentParameter(982, "Zeile", zeile);
                    __builder.AddComponentParameter(983, "Kurztext", zeile.Bezeichner);
                    __builder.CloseComponent();
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
            // The sum line only exists when SummePtherm is set; its text comes from _summeText,
            // which this method reads but does not compute.
            if (SummePtherm != null)
            {
                __builder.OpenElement(29, "span");
                __builder.AddAttribute(30, "class", "epos-zweispalten-summe");
                __builder.AddContent(31, LabelSumme + " " + _summeText);
                __builder.CloseElement();
            }
            // Both project buttons are disabled when ProjektZiele() is empty, so Remove and the
            // return path only act on at least one target; ProjektZiele() is evaluated once for
            // each button.
            Knopf(__builder, 32, LabelEntfernen, ProjektZiele().Count == 0, BeiEntfernen);
            Rueckwegansicht.Knopf(__builder, 33, this, RueckwegWege, ProjektZiele().Count == 0, BeiRueckweg);
            __builder.CloseElement();

            // Rechts der Katalog.
            __builder.OpenElement(40, "section");
            __builder.AddAttribute(41, "class", "epos-katalogliste");
            __builder.OpenElement(42, "h3");
            __builder.AddContent(43, LabelKatalogliste);
            __builder.CloseElement();
            __builder.OpenElement(44, "ul");
            foreach (var k in _katalog)
            {
                __builder.OpenElement(45, "li");
                // The highlight compares by reference with _katalogZeile, whereas a click hands
                // over only the Bezeichner, so the selection is resolved by name in
                // KatalogZeileWaehlen; the key is Schluessel, and Blazor rejects sibling items
                // that share a key.
                __builder.AddAttribute(46, "class", ReferenceEquals(k, _katalogZeile) ? "epos-zeile--gewaehlt" : null);
                __builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => KatalogZeileWaehlen(k.Bezeichner)));
                __builder.SetKey(k.Schluessel);
                __builder.AddContent(48, k.Bezeichner);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            // Add and Edit both depend on KatalogZiele() having entries; Knopf takes a plain
            // Action, so the task returned by BeiKatalogBearbeiten is started and discarded.
            Knopf(__builder, 49, LabelHinzu, KatalogZiele().Count == 0, BeiHinzu);
            // Bearbeiten: ein offener Satz geht in den Katalogeditor, ein ausgelieferter in den vergrößerten Satz.
            Knopf(__builder, 50, BtnBearbeitenText, KatalogZiele().Count == 0, () => _ = BeiKatalogBearbeiten());
            // Neu: ein Kessel wird im Katalogeditor angelegt und steht dann im Katalog zur Übernahme.
            if (NeuGaben != null) Knopf(__builder, 51, MyResource.Resource.AUSWAHL_BTN_NEU, false, BeiNeu);
            __builder.CloseElement();

            // Der gewählte Satz.
            __builder.OpenElement(60, "section");
            __builder.AddAttribute(61, "class", SatzAufbauKlasse);
            // With no record chosen only the empty-record text appears; otherwise the name and
            // every detail pair of _detail are shown as read-only text fields.
            if (SatzArt == Satzmarke.Keiner)
            {
                __builder.OpenElement(62, "p");
                __builder.AddAttribute(63, "class", "epos-zweispalten-satzleer");
                __builder.AddContent(64, MyResource.Resource.AUSWAHL_SATZ_LEER);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenComponent<Textfeld>(65);
                __builder.AddComponentParameter(66, nameof(Textfeld.Bezeichnung), LabelName);
                __builder.AddComponentParameter(67, nameof(Textfeld.Wert), _detail.Bezeichner);
                __builder.AddComponentParameter(68, nameof(Textfeld.NurLesen), true);
                __builder.CloseComponent();
                foreach (var (bezeichnung, wert) in _detail.Felder)
                {
                    __builder.OpenComponent<Textfeld>(69);
                    __builder.AddComponentParameter(70, nameof(Textfeld.Bezeichnung), bezeichnung);
                    __builder.AddComponentParameter(71, nameof(Textfeld.Wert), wert);
                    __builder.AddComponentParameter(72, nameof(Textfeld.NurLesen), true);
                    __builder.CloseComponent();
                }
                // The energy carrier choice and the design fields belong to a project entry only,
                // so a selected catalog row shows just its read-only data.
                if (_projektZeile != null)
                {
                    __builder.AddContent(73, TraegerwahlFeld);
                    __builder.AddContent(74, Projektfelder);
                }
                // The toggle reports its state through aria-expanded; the field table appears only
                // when it is open and _felder exists, and it is read-only unless
                // FelderSpeicherbar, with edits going to FeldGeaendert and error states to
                // BeiFeldFehler.
                if (AlleDatenDa)
                {
                    __builder.OpenElement(75, "button");
                    __builder.AddAttribute(76, "type", "button");
                    __builder.AddAttribute(77, "class", "epos-modulparameter-knopf");
                    __builder.AddAttribute(78, "aria-expanded", _parameterOffen ? "true" : "false");
                    __builder.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ParameterUmschalten));
                    __builder.AddContent(80, LabelAlleParameter);
                    __builder.CloseElement();
                    if (_parameterOffen && _felder != null)
                    {
                        __builder.OpenComponent<EPOS.UI.Bausteine.Katalogfelder>(81);
                        __builder.AddComponentParameter(82, nameof(EPOS.UI.Bausteine.Katalogfelder.Felder), _felder);
                        __builder.AddComponentParameter(83, nameof(EPOS.UI.Bausteine.Katalogfelder.NurLesen), !FelderSpeicherbar);
                        __builder.AddComponentParameter(84, nameof(EPOS.UI.Bausteine.Katalogfelder.Abweichend), FeldAbweichend);
                        __builder.AddComponentParameter(85, nameof(EPOS.UI.Bausteine.Katalogfelder.Geaendert), EventCallback.Factory.Create(this, FeldGeaendert));
                        __builder.AddComponentParameter(86, nameof(EPOS.UI.Bausteine.Katalogfelder.FehlerZustand),
                            EventCallback.Factory.Create<(string Name, bool Fehlerhaft)>(this, BeiFeldFehler));
                        __builder.CloseComponent();
                    }
                }
            }
            __builder.CloseElement();

            // The save bar offers saving only while the fields can be saved and knows a record is
            // marked when _felder is set; saving runs FelderSpeichern and OK or Cancel reach
            // BeiErgebnis.
            __builder.OpenComponent<SpeichernLeiste>(90);
            __builder.AddComponentParameter(91, nameof(SpeichernLeiste.OkText), OkText);
            __builder.AddComponentParameter(92, nameof(SpeichernLeiste.AbbrechenText), AbbrechenText);
            __builder.AddComponentParameter(93, nameof(SpeichernLeiste.MitSpeichern), FelderSpeicherbar);
            __builder.AddComponentParameter(94, nameof(SpeichernLeiste.SatzMarkiert), _felder != null);
            __builder.AddComponentParameter(95, nameof(SpeichernLeiste.Geaendert), _felderGeaendert);
            __builder.AddComponentParameter(96, nameof(SpeichernLeiste.Gespeichertwerden), EventCallback.Factory.Create(this, FelderSpeichern));
            __builder.AddComponentParameter(97, nameof(SpeichernLeiste.Ergebnis), EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            __builder.CloseComponent();

            // Die Wahl der Energieträgervariante, die „In das Projekt übernehmen“ vor jeder Aufnahme verlangt.
            __builder.OpenRegion(98);
            // The overlay is always in the tree and opens while _traegerGaben is set; closing it
            // from outside calls TraegerFertig with null, while the inner dialog reports its
            // result to TraegerFertig itself.
            __builder.OpenComponent<Ueberlagerung>(0);
            __builder.AddComponentParameter(1, nameof(Ueberlagerung.Offen), _traegerGaben != null);
            __builder.AddComponentParameter(2, nameof(Ueberlagerung.Titel), TraegerTitel);
            __builder.AddComponentParameter(3, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => TraegerFertig(null)));
            __builder.AddComponentParameter(4, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(b =>
            {
                if (_traegerGaben == null) return;
                b.OpenComponent<EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteDialog>(0);
                // The dictionary entries become the inner dialog's parameters; the empty TitelText
                // passed after them lets the overlay title stand alone.
                b.AddMultipleAttributes(1, _traegerGaben!);
                b.AddComponentParameter(2, "TitelText", "");
                b.AddComponentParameter(3, "Geschlossen", EventCallback.Factory.Create<EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis?>(this, TraegerFertig));
                b.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.CloseRegion();

            // Der Katalogeditor (Bearbeiten eines offenen Katalogsatzes), wie im Katalogbrowser.
            __builder.OpenRegion(99);
            // Works like the carrier overlay: open while _editorGaben is set, closing from outside
            // gives EditorFertig null, and the catalog editor reports the written name or null;
            // with an empty TitelText that editor hides its own heading and close cross.
            __builder.OpenComponent<Ueberlagerung>(0);
            __builder.AddComponentParameter(1, nameof(Ueberlagerung.Offen), _editorGaben != null);
            __builder.AddComponentParameter(2, nameof(Ueberlagerung.Titel), EditorTitel);
            __builder.AddComponentParameter(3, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => EditorFertig(null)));
            __builder.AddComponentParameter(4, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(b =>
            {
                if (_editorGaben == null) return;
                b.OpenComponent<HeizkesselKatalogDialog>(0);
                b.AddMultipleAttributes(1, _editorGaben!);
                b.AddComponentParameter(2, "TitelText", "");
                b.AddComponentParameter(3, "Geschlossen", EventCallback.Factory.Create<string?>(this, EditorFertig));
                b.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.CloseRegion();

            // The return-path question renders last, inside the root element, so it sits above the
            // rest of the dialog in document order.
            Rueckwegansicht.Frage(__builder, 100, this, RueckwegWege, _rueckweg, RueckwegBleibtText, RueckwegFertig);
            __builder.CloseElement();
        }

        /// <summary>Eine Meldung als Banner der Stufe; ohne Text keiner.</summary>
        private static void Banner(RenderTreeBuilder __builder, int seq, string text, WarnStufe stufe)
        {
            // The region lets the banner use sequence numbers from 0 at every call site; a null or
            // empty text leaves the region empty.
            __builder.OpenRegion(seq);
            if (!string.IsNullOrEmpty(text))
            {
                __builder.OpenComponent<Warnbanner>(0);
                __builder.AddComponentParameter(1, nameof(Warnbanner.Stufe), stufe);
                __builder.AddComponentParameter(2, nameof(Warnbanner.Text), text);
                __builder.CloseComponent();
            }
            __builder.CloseRegion();
        }

        /// <summary>Ein Knopf mit seinem Handler, gesperrt ohne Ziel.</summary>
        private void Knopf(RenderTreeBuilder __builder, int seq, string text, bool gesperrt, System.Action weg)
        {
            // One region per call keeps the inner numbers 0 to 5 reusable for every button; for a
            // false value Blazor leaves the disabled attribute out, so the button is active.
            __builder.OpenRegion(seq);
            __builder.OpenElement(0, "button");
            __builder.AddAttribute(1, "type", "button");
            __builder.AddAttribute(2, "class", "epos-knopf");
            __builder.AddAttribute(3, "disabled", gesperrt);
            __builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, weg));
            __builder.AddContent(5, text);
            __builder.CloseElement();
            __builder.CloseRegion();
        }
    }
}
