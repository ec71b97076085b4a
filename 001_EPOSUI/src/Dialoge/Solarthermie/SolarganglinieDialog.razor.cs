/*
 * A Blazor dialog for choosing solar-thermal load profiles (Ganglinien) for a project. The user
 * picks either a row already in the project or a row from a filtered catalog, and the dialog shows
 * that record's name, description and a chart with key figures. BuildRenderTree wraps everything
 * in a cascading export value. In Katalogbetrieb it renders only the catalog page; otherwise it
 * renders a two-column chooser with the project grid on the left and the catalog page on the
 * right. Choosing a project row clears the catalog choice and the reverse, and each choice starts
 * a chart load in the background. Adding and removing rows change the caller's Zeilen list and
 * call the Aufnehmen and Entfernen delegates, and OK closes only after Speichern succeeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Solarthermie
{
    // Projektganglinie oder Katalogganglinie auswählen: links die Projektliste, rechts der
    // Ganglinienkatalog, dazwischen übernehmen oder entfernen.
    public class SolarganglinieDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// True switches to the catalog-only layout with a single close button, and the close cross
        /// and Escape then report true to Geschlossen instead of false.
        /// </summary>
        [Parameter] public bool Katalogbetrieb { get; set; }
        [Parameter] public System.Func<Zeichenmodell, string, Zeitraster, System.Threading.Tasks.Task> CsvSpeichern { get; set; }

        private Ganglinienexport _csvNaht;
        /// <summary>
        /// The export object is built on first read and reused on later renders. It is null while
        /// CsvSpeichern is unset, so descendants then receive a null cascaded value.
        /// </summary>
        private Ganglinienexport CsvNaht =>
            CsvSpeichern != null ? (_csvNaht ??= new Ganglinienexport(CsvSpeichern, null)) : null;
        [Parameter] public Katalogfilterprofil Katalogprofil { get; set; }
        [Parameter] public Katalogfilterstand? Filterstandvorgabe { get; set; }
        /// <summary>
        /// Called with a catalog row's Id and expected to return the new project row. A null result
        /// means nothing was added.
        /// </summary>
        [Parameter] public Func<int, ErzeugerZeile?> Aufnehmen { get; set; }
        [Parameter] public Action<ErzeugerZeile> Entfernen { get; set; }
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }
        /// <summary>
        /// Called when OK is pressed. A failing result keeps the dialog open and shows a warning
        /// banner instead of closing.
        /// </summary>
        [Parameter] public Func<bool> Speichern { get; set; }
        /// <summary>
        /// Loads the key figures for a selection. It is used for the chart and for the project
        /// comparison values, and when it is null no figures are loaded.
        /// </summary>
        [Parameter] public Func<GanglinienWahl, Task<GanglinienKennzahlen>> Kennzahlen { get; set; }
        [Parameter] public Func<GanglinienWahl, bool, Zeichenmodell> Bildauftrag { get; set; }
        [Parameter] public Func<GanglinienWahl, bool, int, int, Zeichenmodell> BildauftragMass { get; set; }
        [Parameter] public Func<Farbrolle, Farbe, Task> FarbeSetzen { get; set; }
        [Parameter] public Func<Farbrolle, Task> FarbeZuruecksetzen { get; set; }
        [Parameter] public List<ErzeugerZeile> Zeilen { get; set; } = new List<ErzeugerZeile>();
        [Parameter] public GanglinienKatalogwege Katalogwege { get; set; } = new GanglinienKatalogwege();
        [Parameter] public GanglinienKatalogtexte Katalogtexte { get; set; } = new GanglinienKatalogtexte();
        [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new Katalogfiltertexte();
        /// <summary>
        /// Fallback banner text when saving fails but the write helper gave no reason of its own.
        /// </summary>
        [Parameter] public string SchreibfehlerText { get; set; } = MyResource.Resource.SGAD_MSG_SCHREIBFEHLER;
        [Parameter] public string TitelText { get; set; } = "Solarthermieganglinien";
        [Parameter] public string LabelProjektliste { get; set; } = "Ausgewählt im Projekt";
        [Parameter] public string LabelKatalogliste { get; set; } = "Solarthermieganglinie aus DB";
        [Parameter] public string SpalteWahl { get; set; } = "Wahl";
        [Parameter] public string SpalteName { get; set; } = "Name";
        [Parameter] public string LabelHinzu { get; set; } = "In das Projekt übernehmen";
        [Parameter] public string LabelEntfernen { get; set; } = "Aus dem Projekt entfernen";
        [Parameter] public string LabelName { get; set; } = "Name:";
        [Parameter] public string LabelBeschreibung { get; set; } = "Beschreibung:";
        [Parameter] public string OkText { get; set; } = "OK";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        // Schließen-Taste im Katalogbetrieb.
        [Parameter] public string BeendenText { get; set; } = MyResource.Resource.ADM_BTN_BEENDEN;
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_Solarganglinie.btn_Help";
        [Parameter] public string HilfeSchluesselImport { get; set; } = "Form_Solarganglinie.btn_Help_Import";
        [Parameter] public Energieeinheit Einheit { get; set; } = Energieeinheit.MWh;
        [Parameter] public string LabelJahresarbeit { get; set; } = MyResource.Resource.STROMGL_LBL_JAHRESARBEIT;
        [Parameter] public string LabelSpitze { get; set; } = MyResource.Resource.STROMGL_LBL_SPITZE;
        [Parameter] public string LabelVollbenutzung { get; set; } = MyResource.Resource.GEBB_LBL_VOLLBENUTZUNG;
        [Parameter] public string LabelSortiert { get; set; } = MyResource.Resource.SIM_CHK_SORTIERT;
        [Parameter] public string LabelEinheit { get; set; } = MyResource.Resource.ALLG_LBL_EINHEIT;
        [Parameter] public string EinheitStunden { get; set; } = MyResource.Resource.GEBB_EINHEIT_STUNDEN;
        [Parameter] public string Bildtext { get; set; } = MyResource.Resource.CHART_TITEL_SOLARERTRAG_JAHRESGANGLINIE;
        [Parameter] public string PlatzhalterBild { get; set; } = MyResource.Resource.GANGLINIE_KEIN_DIAGRAMM;

        /// <summary>
        /// Root div reference, captured during render and focused once in OnAfterRenderAsync.
        /// </summary>
        private ElementReference _wurzel;
        private GanglinieKatalogseite _seite;
        private Zweispaltenauswahl _zweispalten;
        private ErzeugerZeile _projektZeile;
        private Katalogfilterzeile _katalogZeile;
        private KiMaskenanmeldung _kiMaske;
        /// <summary>
        /// Ensures the root is focused only once, on the first render.
        /// </summary>
        private bool _ersterAufbau = true;
        /// <summary>
        /// Multi-selection of project keys. When it holds any keys it takes precedence over
        /// _projektZeile in ProjektZiele.
        /// </summary>
        private readonly Bereichswahl _projektWahl = new Bereichswahl();
        /// <summary>
        /// Reason text from the last chart or comparison load. A non-empty value shows a warning
        /// banner above the content.
        /// </summary>
        private string _satzFehler = "";
        private Katalogfilterstand _filterstand = new Katalogfilterstand();
        /// <summary>
        /// Bezeichner of the chosen catalog row, passed to the catalog page as Gewaehlt. It is
        /// empty when nothing from the catalog is chosen or when a project row is current.
        /// </summary>
        private string _katalogGewaehlt = "";
        private string _name = "";
        private string _beschreibung = "";
        private readonly GanglinienGrafikstand _grafik = new GanglinienGrafikstand();
        /// <summary>
        /// Rows present when the dialog initialized. Only these pass their GeraetId to chart and
        /// deviation lookups; rows added during this dialog pass 0.
        /// </summary>
        private readonly HashSet<ErzeugerZeile> _gespeichert = new HashSet<ErzeugerZeile>();
        /// <summary>
        /// Error from adding rows, refreshing from the catalog, or saving. An empty string means no
        /// banner.
        /// </summary>
        private string _schreibFehler = "";
        /// <summary>
        /// Always read through Abw, which attaches the current KatalogabweichungWege before each
        /// use.
        /// </summary>
        private readonly Katalogabweichungsmerker _abweichung = new Katalogabweichungsmerker();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // All dialog content sits inside this cascading value, so any descendant can reach the
            // CSV export object.
            builder.OpenComponent<CascadingValue<Ganglinienexport>>(0);
            builder.AddComponentParameter(1, "Value", CsvNaht);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)Dialoginhalt);
            builder.CloseComponent();
        }

        private void Dialoginhalt(RenderTreeBuilder b)
        {
            b.OpenElement(3, "div");
            b.AddAttribute(4, "class", "epos-dialog");
            b.AddAttribute(5, "tabindex", "-1");
            // Keystrokes on the root go to BeiTaste. tabindex -1 lets this div take focus from
            // code without joining the tab order.
            b.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            b.AddElementReferenceCapture(7, r => _wurzel = r);

            b.OpenElement(8, "div");
            b.AddAttribute(9, "class", "epos-dialog-kopf");
            b.OpenElement(10, "h1");
            b.AddAttribute(11, "class", "epos-dialog-titel");
            b.AddContent(12, TitelText);
            b.CloseElement();
            b.AddMarkupContent(13, "\r\n        ");
            b.OpenComponent<InfoKnopf>(14);
            b.AddComponentParameter(15, "Schluessel", HilfeSchluessel);
            b.CloseComponent();
            b.AddMarkupContent(16, "\r\n        ");
            b.OpenComponent<Schliesskreuz>(17);
            b.AddComponentParameter(18, "Geschlossen", EventCallback.Factory.Create(this, BeiKreuz));
            b.CloseComponent();
            b.CloseElement();

            // The write-error banner comes before the record-error banner, so both can appear at
            // once.
            if (_schreibFehler.Length > 0)
            {
                b.OpenComponent<Warnbanner>(19);
                b.AddComponentParameter(20, "Stufe", WarnStufe.Warnung);
                b.AddComponentParameter(21, "Text", _schreibFehler);
                b.CloseComponent();
            }

            // Both fragments are created once per render and handed to whichever layout is active,
            // so they show the same hint and record block in either mode.
            RenderFragment formathinweis = Formathinweis;
            RenderFragment satzinhalt = Satzinhalt;

            if (_satzFehler.Length > 0)
            {
                b.OpenComponent<Warnbanner>(90);
                b.AddComponentParameter(91, "Stufe", WarnStufe.Warnung);
                b.AddComponentParameter(92, "Text", _satzFehler);
                b.CloseComponent();
            }

            // Catalog-only layout: the catalog page with the record block directly beneath it, and
            // no project list or add/remove buttons.
            if (Katalogbetrieb)
            {
                b.OpenComponent<GanglinieKatalogseite>(93);
                b.AddComponentParameter(94, "Wege", Katalogwege);
                b.AddComponentParameter(95, "Profil", Katalogprofil);
                b.AddComponentParameter(96, "Filterstand", _filterstand);
                b.AddComponentParameter(97, "Filtertexte", Filtertexte);
                b.AddComponentParameter(98, "Texte", Katalogtexte);
                b.AddComponentParameter(99, "Gewaehlt", _katalogGewaehlt);
                b.AddComponentParameter(100, "ZeileGewaehlt", EventCallback.Factory.Create<Katalogfilterzeile>(this, BeiKatalogzeile));
                b.AddComponentParameter(101, "Listenname", TitelText);
                b.AddComponentParameter(102, "Formathinweis", formathinweis);
                // Both layouts capture the catalog page into _seite. Only one is rendered at a
                // time, so the field always points to the visible page.
                b.AddComponentReferenceCapture(103, r => _seite = (GanglinieKatalogseite)r);
                b.CloseComponent();
                b.AddContent(104, satzinhalt);
            }
            else
            {
                b.OpenComponent<Zweispaltenauswahl>(105);
                b.AddComponentParameter(106, "Dialogname", "Solarganglinie");
                b.AddComponentParameter(107, "LinksTitel", LabelProjektliste);
                b.AddComponentParameter(108, "RechtsTitel", LabelKatalogliste);
                b.AddComponentParameter(109, "KatalogZeile", 46);
                b.AddComponentParameter(110, "UebernehmenText", LabelHinzu);
                // Adding is disabled when KatalogZiele is empty, meaning the catalog page reports
                // no targets and no single catalog row is chosen.
                b.AddComponentParameter(111, "UebernehmenGesperrt", KatalogZiele().Count == 0);
                b.AddComponentParameter(112, "Uebernehmen", EventCallback.Factory.Create(this, BeiHinzu));
                b.AddComponentParameter(113, "EntfernenText", LabelEntfernen);
                // Removing is disabled when ProjektZiele is empty, meaning no keys are
                // multi-selected and no project row is current.
                b.AddComponentParameter(114, "EntfernenGesperrt", ProjektZiele().Count == 0);
                b.AddComponentParameter(115, "Entfernen", EventCallback.Factory.Create(this, BeiEntfernen));
                b.AddComponentParameter(116, "ProjektWahl", _projektWahl);
                b.AddComponentParameter(117, "ProjektSichtbar", ProjektSchluessel());
                // _seite is assigned only after a render completes, so on the first render these
                // catalog values are null and appear on a later render.
                b.AddComponentParameter(118, "KatalogWahl", _seite?.Wahl);
                b.AddComponentParameter(119, "KatalogSichtbar", _seite?.Sichtbar);
                b.AddComponentParameter(120, "WahlGeaendert", EventCallback.Factory.Create<Auswahlbereich>(this, BeiWahlGeaendert));
                b.AddComponentParameter(121, "KatalogFussName", _katalogZeile?.Bezeichner);
                b.AddComponentParameter(122, "SatzArt", SatzArt);
                b.AddComponentParameter(123, "SatzName", SatzName);
                b.AddComponentParameter(124, "SatzNurAnsicht", true);
                b.AddComponentParameter(125, "SatzAbweichung", SatzAbweichungstext);
                b.AddComponentParameter(126, "KnopfleisteAmSatz", true);
                // Passes the current row's key. When keyboard navigation in the chooser changes
                // it, the new key comes back through BeiProjektTastenwahl.
                b.AddComponentParameter(127, "ProjektGewaehlt", _projektZeile == null ? null : Projektschluessel(_projektZeile));
                b.AddComponentParameter(128, "ProjektGewaehltChanged", EventCallback.Factory.Create<string>(this, BeiProjektTastenwahl));
                b.AddComponentParameter(129, "KatalogKopf", (RenderFragment)(k => k.AddContent(130, formathinweis)));
                b.AddComponentParameter(131, "Links", (RenderFragment)Projektliste);
                b.AddComponentParameter(172, "Rechts", (RenderFragment)(r => Katalogliste(r, formathinweis)));
                b.AddComponentParameter(191, "KatalogFuss", (RenderFragment)KatalogFuss);
                b.AddComponentParameter(201, "KatalogFussRechts", (RenderFragment)(f => f.AddContent(202, _seite?.FussRechts)));
                b.AddComponentParameter(203, "Satz", (RenderFragment)(s => s.AddContent(204, satzinhalt)));
                b.AddComponentReferenceCapture(205, r => _zweispalten = (Zweispaltenauswahl)r);
                b.CloseComponent();
            }

            if (Katalogbetrieb)
            {
                b.OpenElement(206, "div");
                b.AddAttribute(207, "class", "epos-leiste");
                b.AddMarkupContent(208, "<span class=\"epos-leiste-fueller\"></span>\r\n            ");
                b.OpenElement(209, "button");
                b.AddAttribute(210, "type", "button");
                b.AddAttribute(211, "class", "epos-knopf epos-knopf--primaer");
                // The close button in catalog mode always reports true to Geschlossen.
                b.AddAttribute(212, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => Geschlossen.InvokeAsync(true))));
                b.AddContent(213, BeendenText);
                b.CloseElement();
                b.CloseElement();
            }
            else
            {
                // OK and Cancel both go to BeiErgebnis, which decides whether to save before
                // closing.
                b.OpenComponent<SpeichernLeiste>(214);
                b.AddComponentParameter(215, "OkText", OkText);
                b.AddComponentParameter(216, "AbbrechenText", AbbrechenText);
                b.AddComponentParameter(217, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
                b.CloseComponent();
            }

            b.CloseElement();
        }

        /// <summary>
        /// Two help buttons. They appear inside the chart when key figures exist, and otherwise
        /// above the read-only fields.
        /// </summary>
        private void Knoepfe(RenderTreeBuilder b)
        {
            b.OpenElement(22, "span");
            b.AddAttribute(23, "class", "epos-berechnungshilfe");
            b.OpenComponent<InfoKnopf>(24);
            b.AddComponentParameter(25, "Schluessel", "Form_Solarganglinie.Grundlagen");
            b.AddComponentParameter(26, "StandardKurztext", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
            b.AddComponentParameter(27, "MitAssistent", false);
            b.CloseComponent();
            b.AddMarkupContent(28, "\r\n            ");
            b.OpenComponent<InfoKnopf>(29);
            b.AddComponentParameter(30, "Schluessel", "Form_Solarganglinie.Berechnung");
            b.AddComponentParameter(31, "StandardKurztext", "Berechnungsweg Solarthermie");
            b.AddComponentParameter(32, "MitAssistent", false);
            b.CloseComponent();
            b.CloseElement();
        }

        /// <summary>
        /// The hint renders nothing unless the catalog can import (Einlesen is set) or a rejection
        /// text for imports exists.
        /// </summary>
        private void Formathinweis(RenderTreeBuilder b)
        {
            if (Katalogwege.Einlesen == null && Katalogwege.ImportAbgelehnt.Length == 0)
                return;
            b.OpenElement(33, "span");
            b.AddAttribute(34, "class", "epos-ganglinie-formathinweis");
            b.OpenComponent<InfoKnopf>(35);
            b.AddComponentParameter(36, "Schluessel", HilfeSchluesselImport);
            b.AddComponentParameter(37, "StandardKurztext", Katalogtexte.ImportHinweis);
            b.AddComponentParameter(38, "MitAssistent", false);
            b.CloseComponent();
            b.CloseElement();
        }

        /// <summary>
        /// With a project row current, the block starts with the deviation bar. It then shows the
        /// chart with name and description in its header once key figures are loaded, and until
        /// then plain read-only fields with a three-line description.
        /// </summary>
        private void Satzinhalt(RenderTreeBuilder b)
        {
            RenderFragment knoepfe = Knoepfe;
            b.OpenElement(39, "div");
            b.AddAttribute(40, "class", "epos-zweispalten-satzblock");
            if (_projektZeile != null)
            {
                b.OpenComponent<Katalogabweichungsleiste>(41);
                // Only rows that existed at initialization pass their GeraetId, so a row added in
                // this dialog is checked with 0.
                b.AddComponentParameter(42, "Abweichung", Abw.Von(_gespeichert.Contains(_projektZeile) ? _projektZeile.GeraetId : 0));
                b.AddComponentParameter(43, "SatzName", _projektZeile.Bezeichner);
                b.AddComponentParameter(44, "Erneuern", EventCallback.Factory.Create(this, BeiKatalogErneuern));
                // The refresh action is locked whenever the deviation tracker reports it cannot
                // refresh.
                b.AddComponentParameter(45, "Gesperrt", !Abw.KannErneuern);
                b.AddComponentParameter(46, "JaText", MyResource.Resource.ALLG_BTN_JA);
                b.AddComponentParameter(47, "NeinText", MyResource.Resource.ALLG_BTN_NEIN);
                b.CloseComponent();
            }
            // Kennzahlen is null before a load completes or after Verwerfen, which selects the
            // fallback branch below.
            if (_grafik.Kennzahlen != null)
            {
                b.OpenComponent<GanglinienGrafik>(48);
                b.AddComponentParameter(49, "Schluessel", _grafik.Schluessel);
                b.AddComponentParameter(50, "Bezeichner", _grafik.Bezeichner);
                b.AddComponentParameter(51, "Kennzahlen", _grafik.Kennzahlen);
                b.AddComponentParameter(52, "Bildauftrag", _grafik.Bild(Bildauftrag));
                b.AddComponentParameter(53, "BildauftragMass", _grafik.BildMitMass(BildauftragMass));
                b.AddComponentParameter(54, "Einheit", Einheit);
                b.AddComponentParameter(55, "EinheitGewaehlt", EinheitGewaehlt);
                b.AddComponentParameter(56, "LabelJahresarbeit", LabelJahresarbeit);
                b.AddComponentParameter(57, "LabelSpitze", LabelSpitze);
                b.AddComponentParameter(58, "LabelVollbenutzung", LabelVollbenutzung);
                b.AddComponentParameter(59, "LabelSortiert", LabelSortiert);
                b.AddComponentParameter(60, "LabelEinheit", LabelEinheit);
                b.AddComponentParameter(61, "EinheitStunden", EinheitStunden);
                b.AddComponentParameter(62, "Bildtext", Bildtext);
                b.AddComponentParameter(63, "PlatzhalterBild", PlatzhalterBild);
                b.AddComponentParameter(66, "Knoepfe", knoepfe);
                b.AddComponentParameter(67, "Kopfzeile", (RenderFragment)(k =>
                {
                    k.OpenComponent<Textfeld>(68);
                    k.AddComponentParameter(69, "Bezeichnung", LabelName);
                    k.AddComponentParameter(70, "Wert", _name);
                    k.AddComponentParameter(71, "NurLesen", true);
                    k.CloseComponent();
                    k.AddMarkupContent(72, "\r\n                    ");
                    k.OpenComponent<Textfeld>(73);
                    k.AddComponentParameter(74, "Bezeichnung", LabelBeschreibung);
                    k.AddComponentParameter(75, "Wert", _beschreibung);
                    k.AddComponentParameter(76, "NurLesen", true);
                    // The description is also passed as Titel, so the full text is available when
                    // the single-line field truncates it.
                    k.AddComponentParameter(77, "Titel", _beschreibung);
                    k.CloseComponent();
                }));
                b.CloseComponent();
            }
            else
            {
                b.AddContent(78, knoepfe);
                b.OpenComponent<Textfeld>(79);
                b.AddComponentParameter(80, "Bezeichnung", LabelName);
                b.AddComponentParameter(81, "Wert", _name);
                b.AddComponentParameter(82, "NurLesen", true);
                b.CloseComponent();
                b.AddMarkupContent(83, "\r\n            ");
                b.OpenComponent<Textfeld>(84);
                b.AddComponentParameter(85, "Bezeichnung", LabelBeschreibung);
                b.AddComponentParameter(86, "Wert", _beschreibung);
                b.AddComponentParameter(87, "NurLesen", true);
                b.AddComponentParameter(88, "Mehrzeilig", true);
                b.AddComponentParameter(89, "Zeilen", 3);
                b.CloseComponent();
            }
            b.CloseElement();
        }

        private void Projektliste(RenderTreeBuilder b)
        {
            // Grid over the caller's Zeilen list. Key presses in it are forwarded through
            // BeiProjektTaste to the two-column component.
            b.OpenComponent<Raster<ErzeugerZeile>>(132);
            b.AddComponentParameter(133, "Zeilen", Zeilen.AsQueryable());
            b.AddComponentParameter(134, "Zeilenklasse", new Func<ErzeugerZeile, string>(ProjektZeilenklasse));
            b.AddComponentParameter(135, "Tastenfuehrung", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiProjektTaste));
            b.AddComponentParameter(136, "Tastenbeschriftung", LabelProjektliste);
            b.AddComponentParameter(137, "KindInhalt", (RenderFragment)Projektspalten);
            b.CloseComponent();
        }

        private void Projektspalten(RenderTreeBuilder b)
        {
            // Checkbox column: each box is bound to the project area under the row's key from
            // Projektschluessel, which is the same key _projektWahl stores.
            b.OpenComponent<TemplateColumn<ErzeugerZeile>>(138);
            b.AddComponentParameter(139, "Class", "epos-spalte-kaestchen");
            b.AddComponentParameter(140, "HeaderTemplate", (RenderFragment<ColumnBase<ErzeugerZeile>>)(spalte => k =>
            {
                k.OpenComponent<Wahlkaestchen>(141);
                k.AddComponentParameter(142, "Bereich", Auswahlbereich.Projekt);
                k.CloseComponent();
            }));
            b.AddComponentParameter(143, "ChildContent", (RenderFragment<ErzeugerZeile>)(zeile => k =>
            {
                k.OpenComponent<Wahlkaestchen>(144);
                k.AddComponentParameter(145, "Bereich", Auswahlbereich.Projekt);
                k.AddComponentParameter(146, "Schluessel", Projektschluessel(zeile));
                k.AddComponentParameter(147, "Kurztext", zeile.Bezeichner);
                k.CloseComponent();
            }));
            b.CloseComponent();
            b.AddMarkupContent(148, "\r\n                        ");

            b.OpenComponent<TemplateColumn<ErzeugerZeile>>(149);
            b.AddComponentParameter(150, "Title", SpalteName);
            b.AddComponentParameter(151, "Class", "epos-spalte-zeilenzelle");
            b.AddComponentParameter(152, "ChildContent", (RenderFragment<ErzeugerZeile>)(zeile => k =>
            {
                k.OpenElement(153, "span");
                k.AddAttribute(154, "class", "epos-zeilenzelle epos-projektzeile");
                k.AddAttribute(155, "title", zeile.Bezeichner);
                // Only the current row gets aria-current; a null value leaves the attribute off
                // the others.
                k.AddAttribute(156, "aria-current", zeile == _projektZeile ? "true" : null);
                // Clicking a name selects that row. Clicking the row that is already current does
                // nothing, because ProjektZeileKlick returns early.
                k.AddAttribute(157, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => ProjektZeileKlick(zeile))));
                k.AddContent(158, zeile.Bezeichner);
                k.CloseElement();
                k.AddMarkupContent(159, "\r\n                            ");
                k.OpenComponent<Katalogabweichungszeichen>(160);
                // Per-row deviation marker, using the same rule as the deviation bar: GeraetId for
                // rows present at initialization, 0 for rows added since.
                k.AddComponentParameter(161, "Abweichung", Abw.Von(_gespeichert.Contains(zeile) ? zeile.GeraetId : 0));
                k.CloseComponent();
            }));
            b.CloseComponent();
            b.AddMarkupContent(162, "\r\n                        ");

            b.OpenComponent<TemplateColumn<ErzeugerZeile>>(163);
            b.AddComponentParameter(164, "Class", "epos-spalte-stift");
            b.AddComponentParameter(165, "HeaderTemplate", (RenderFragment<ColumnBase<ErzeugerZeile>>)(spalte => k =>
            {
                k.OpenComponent<Zeilenstift>(166);
                k.AddComponentParameter(167, "Kopf", true);
                k.CloseComponent();
            }));
            b.AddComponentParameter(168, "ChildContent", (RenderFragment<ErzeugerZeile>)(zeile => k =>
            {
                k.OpenComponent<Zeilenstift>(169);
                k.AddComponentParameter(170, "Hinweis", MyResource.Resource.AUSWAHL_SATZ_ANSEHEN_HINWEIS);
                // The pen selects its row if needed and then opens the record overlay, through
                // BeiProjektStift.
                k.AddComponentParameter(171, "Geklickt", EventCallback.Factory.Create(this, new Func<Task>(() => BeiProjektStift(zeile))));
                k.CloseComponent();
            }));
            b.CloseComponent();
        }

        /// <summary>
        /// The catalog page in the right column. It also receives callbacks so it can compare
        /// against the project rows and lock itself.
        /// </summary>
        private void Katalogliste(RenderTreeBuilder b, RenderFragment formathinweis)
        {
            b.OpenComponent<GanglinieKatalogseite>(173);
            b.AddComponentParameter(174, "Wege", Katalogwege);
            b.AddComponentParameter(175, "Profil", Katalogprofil);
            b.AddComponentParameter(176, "Filterstand", _filterstand);
            b.AddComponentParameter(177, "Filtertexte", Filtertexte);
            b.AddComponentParameter(178, "Texte", Katalogtexte);
            b.AddComponentParameter(179, "Gewaehlt", _katalogGewaehlt);
            b.AddComponentParameter(180, "ZeileGewaehlt", EventCallback.Factory.Create<Katalogfilterzeile>(this, BeiKatalogzeile));
            // Passed as a delegate, so the page always reads the current project names, including
            // rows added or removed after this render.
            b.AddComponentParameter(181, "ImProjekt", new Func<IEnumerable<string>>(ProjektBezeichner));
            b.AddComponentParameter(182, "Listenname", TitelText);
            b.AddComponentParameter(183, "FussImWirt", true);
            // Evaluated on demand: it returns a lock text while a project record is shown, and
            // null when a catalog row or nothing is selected.
            b.AddComponentParameter(184, "Sperrgrund", new Func<string>(() => KatalogSperrgrund));
            // Any state change on the catalog page clears the cached deviation results through
            // Nachgezogen.
            b.AddComponentParameter(185, "ZustandGeaendert", EventCallback.Factory.Create(this, Nachgezogen));
            b.AddComponentParameter(186, "Projektvergleichszahl", new Func<int?>(ProjektVergleichszahl));
            b.AddComponentParameter(187, "Projektvergleichswerte",
                new Func<Task<IReadOnlyList<(string, IReadOnlyList<(string, string)>)>>>(ProjektVergleichswerte));
            b.AddComponentParameter(188, "Stift", EventCallback.Factory.Create<Katalogfilterzeile>(this, BeiKatalogStift));
            b.AddComponentParameter(189, "Formathinweis", formathinweis);
            b.AddComponentReferenceCapture(190, r => _seite = (GanglinieKatalogseite)r);
            b.CloseComponent();
        }

        /// <summary>
        /// Footer under the catalog: the page's own footer followed by an edit button. The button
        /// is styled by the record kind and disabled when nothing is selected.
        /// </summary>
        private void KatalogFuss(RenderTreeBuilder b)
        {
            b.AddContent(192, _seite?.Fuss);
            b.AddMarkupContent(193, "\r\n                ");
            b.OpenElement(194, "button");
            b.AddAttribute(195, "type", "button");
            b.AddAttribute(196, "class", "epos-knopf " + (SatzArt == Satzmarke.Projektsatz
                ? "epos-knopf--bearbeiten-projekt"
                : "epos-knopf--bearbeiten-katalog"));
            b.AddAttribute(197, "title", MyResource.Resource.AUSWAHL_SATZ_ANSEHEN_HINWEIS);
            b.AddAttribute(198, "disabled", SatzArt == Satzmarke.Keiner);
            b.AddAttribute(199, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSatzBearbeiten));
            b.AddContent(200, MyResource.Resource.AUSWAHL_BTN_BEARBEITEN);
            b.CloseElement();
        }

        public Bereichswahl ProjektWahl => _projektWahl;

        // Bezeichner des Projektsatzes — der Schlüssel der Bereichswahl.
        private static string Projektschluessel(ErzeugerZeile z) =>
            z.Schluessel.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Keys of all project rows in list order, used as the visible set for the checkbox
        /// selection.
        /// </summary>
        private IReadOnlyList<string> ProjektSchluessel()
        {
            return Zeilen.Select(Projektschluessel).ToList();
        }

        // Die gewählten Projektzeilen in Wahlreihenfolge — im Normalfall die einzige angeklickte.
        private List<ErzeugerZeile> ProjektZiele()
        {
            // Multi-selected keys are mapped back to rows. Keys without a matching row give null
            // and are dropped by OfType; for example, with keys "3" and "7" selected and only row
            // 7 still listed, one row is returned.
            if (_projektWahl.Anzahl > 0)
                return _projektWahl.Gewaehlte
                    .Select(s => Zeilen.FirstOrDefault(z => Projektschluessel(z) == s))
                    .OfType<ErzeugerZeile>()
                    .ToList();
            // Without a multi-selection, the target is the single current row, or an empty list
            // when none is current.
            return _projektZeile != null ? new List<ErzeugerZeile> { _projektZeile } : new List<ErzeugerZeile>();
        }

        private IReadOnlyList<Katalogfilterzeile> KatalogZiele()
        {
            // The catalog page's own targets win. The single chosen catalog row is used while
            // _seite is not yet captured or the page returns null.
            var satz = _seite?.Ziele();
            if (satz != null)
                return satz;
            return _katalogZeile != null ? new[] { _katalogZeile } : System.Array.Empty<Katalogfilterzeile>();
        }

        private void ProjektZeileKlick(ErzeugerZeile zeile)
        {
            // Re-clicking the current row is ignored, which avoids restarting the chart load.
            if (_projektZeile == zeile)
                return;
            ProjektZeileWaehlen(zeile);
        }

        private string ProjektZeilenklasse(ErzeugerZeile zeile)
            => zeile == _projektZeile ? "epos-zeile--gewaehlt" : null;

        /// <summary>
        /// Before the two-column component is captured, key presses are dropped.
        /// </summary>
        private Task BeiProjektTaste(KeyboardEventArgs e)
            => _zweispalten != null ? _zweispalten.ProjektTasteAsync(e.Key) : Task.CompletedTask;

        private void BeiProjektTastenwahl(string schluessel)
        {
            // A key with no matching row, for example one whose row was just removed, is ignored.
            var zeile = Zeilen.FirstOrDefault(z => Projektschluessel(z) == schluessel);
            if (zeile != null)
                ProjektZeileKlick(zeile);
        }

        private string KatalogSperrgrund =>
            SatzArt == Satzmarke.Projektsatz ? MyResource.Resource.AUSWAHL_SPERRE_KATALOGSATZ : null;

        /// <summary>
        /// The edit button prefers the current project row, then the chosen catalog row, and does
        /// nothing when neither is set.
        /// </summary>
        private Task BeiSatzBearbeiten()
        {
            if (_projektZeile == null)
                return _katalogZeile == null ? Task.CompletedTask : BeiKatalogStift(_katalogZeile);
            return BeiProjektStift(_projektZeile);
        }

        private void BeiWahlGeaendert(EPOS.UI.Bausteine.Auswahlbereich bereich)
        {
        }

        /// <summary>
        /// Cached deviation results may no longer match the catalog after the page changed, so they
        /// are discarded.
        /// </summary>
        private void Nachgezogen()
        {
            _abweichung.Vergessen();
        }

        private async Task BeiProjektStift(ErzeugerZeile zeile)
        {
            // Selecting first also starts the chart load for that row before the overlay opens.
            if (_projektZeile != zeile)
                ProjektZeileKlick(zeile);
            // The overlay opens only once the two-column component has been captured.
            if (_zweispalten != null)
                await _zweispalten.SatzUeberlagerungOeffnen();
        }

        private async Task BeiKatalogStift(Katalogfilterzeile zeile)
        {
            // Compared by Bezeichner, so a row with the same name from a reloaded catalog does not
            // reselect or reload the chart.
            if (_katalogZeile?.Bezeichner != zeile.Bezeichner)
                Katalogzeile_(zeile);
            if (_zweispalten != null)
                await _zweispalten.SatzUeberlagerungOeffnen();
        }

        [Parameter] public Action<Energieeinheit> EinheitGewaehlt { get; set; }

        public EPOS.UI.Bausteine.GanglinienKennzahlen Grafikkennzahlen => _grafik.Kennzahlen;

        public EPOS.UI.Bausteine.GanglinienWahl Grafikwahl => _grafik.Wahl;

        /// <summary>
        /// Project selection outranks catalog selection. Choosing one clears the other, so normally
        /// only one is set.
        /// </summary>
        private Satzmarke SatzArt => _projektZeile != null
            ? Satzmarke.Projektsatz
            : _katalogZeile != null
                ? Satzmarke.Katalogsatz
                : Satzmarke.Keiner;

        /// <summary>
        /// No record name is shown when nothing is selected, even if _name still holds text.
        /// </summary>
        private string SatzName => SatzArt != Satzmarke.Keiner ? _name : null;

        private void GrafikAnstossen(GanglinienWahl wahl)
        {
            // Runs in the background and the returned task is discarded. GrafikLaden re-renders on
            // its own when it finishes.
            _ = GrafikLaden(wahl);
        }

        private async Task GrafikLaden(GanglinienWahl wahl)
        {
            // The delegate is copied once so the whole load uses the Kennzahlen value in effect
            // when it started.
            var kennzahlen = Kennzahlen;
            string grund = "";
            // When no Kennzahlen delegate is set, a null loader is passed and no figures are
            // fetched.
            await _grafik.LadenAsync(wahl, kennzahlen == null ? null : async w =>
            {
                var (k, g) = await Katalogladung.SatzAsync(
                    () => kennzahlen(w), w.Bezeichner);
                // The reason reported by the load helper is captured here and applied after the
                // load completes.
                grund = g;
                return k;
            });
            // The reason is applied only if the chart still refers to this request, so a slow
            // earlier load cannot overwrite the error state of a newer selection.
            if (_grafik.Wahl == wahl)
                _satzFehler = grund;
            // StateHasChanged goes through InvokeAsync because this continuation may run outside
            // the renderer's context.
            await InvokeAsync(StateHasChanged);
        }

        public string SatzFehler => _satzFehler;
        public string SchreibFehler => _schreibFehler;

        public ErzeugerZeile Projektzeile => _projektZeile;
        public Katalogfilterzeile Katalogzeile => _katalogZeile;
        public IReadOnlyList<Katalogfilterzeile> Katalog => _seite?.Katalog ?? System.Array.Empty<Katalogfilterzeile>();
        public Katalogfilterstand Filterstand => _filterstand;
        public GanglinieKatalogseite Katalogseite => _seite;

        private IEnumerable<string> ProjektBezeichner()
            => Zeilen.Select(z => z.Bezeichner);

        /// <summary>
        /// Runs on every parameter update and writes the column label into the caller's Filtertexte
        /// object.
        /// </summary>
        protected override void OnParametersSet() => Filtertexte.SpalteWahl = SpalteWahl;

        protected override void OnInitialized()
        {
            // A given filter state wins. Otherwise the registry entry for the profile key is used,
            // falling back to "ZEITREIHE_" followed by Zeitreihenart.Ganglinie when no profile is
            // set.
            _filterstand = Filterstandvorgabe
                ?? Katalogfilterregister.Stand(Katalogprofil?.Schluessel ?? "ZEITREIHE_" + Zeitreihenart.Ganglinie);
            // Snapshot of the rows present at start. Rows added later are never put in this set.
            foreach (var z in Zeilen)
                _gespeichert.Add(z);
            // Registers the KI view for this mask. The registration is released in Dispose.
            _kiMaske = KiMaskenanmeldung.Fuer("Form_Solarganglinie", () => KiSicht(), KiHaken());
        }

        private SolarganglinieKiSicht _kiSicht;

        /// <summary>
        /// Built once. Its delegates read the fields when called, so they always see the current
        /// selection.
        /// </summary>
        private SolarganglinieKiSicht KiSicht()
        {
            return _kiSicht ??= new SolarganglinieKiSicht
            {
                KatalogLesen = () => _katalogGewaehlt,
                KatalogSetzen = KatalogZeileWaehlen,
                KatalogEintraege = () => KiMaskenanmeldung.Eintraege(Katalog, z => z.Bezeichner, z => z.Bezeichner),
                ProjektganglinieLesen = () => _projektZeile?.Bezeichner ?? "",
                BeschreibungLesen = () => _beschreibung
            };
        }

        private WindowsFormsApplication1.KiMaskenhaken KiHaken()
        {
            return new WindowsFormsApplication1.KiMaskenhaken
            {
                Auffrischen = () => { InvokeAsync(StateHasChanged); }
            };
        }

        public void Dispose()
        {
            _kiMaske?.Dispose();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Focus is set only on the very first render, so later renders do not take focus back
            // from inner controls.
            if (!firstRender || _ersterAufbau == false)
                return;
            _ersterAufbau = false;
            // Focuses the root div without scrolling the page, so Escape reaches BeiTaste right
            // away.
            await _wurzel.FocusAsync(true);
        }

        [Parameter] public Katalogabweichungswege KatalogabweichungWege { get; set; }
        /// <summary>
        /// Wege is assigned on every access, so a changed KatalogabweichungWege parameter takes
        /// effect on the next use.
        /// </summary>
        private Katalogabweichungsmerker Abw { get { _abweichung.Wege = KatalogabweichungWege; return _abweichung; } }

        /// <summary>
        /// Deviation text for the current project row, using GeraetId only for rows present at
        /// initialization.
        /// </summary>
        private string SatzAbweichungstext => _projektZeile != null
            ? Abw.Hinweis(_gespeichert.Contains(_projektZeile) ? _projektZeile.GeraetId : 0)
            : null;

        /// <summary>
        /// Refreshes the current project row from the catalog. The chart reload is awaited so it
        /// shows the refreshed data before the error text is set.
        /// </summary>
        private async Task BeiKatalogErneuern()
        {
            if (_projektZeile == null)
                return;
            var ok = Abw.Erneuern(_gespeichert.Contains(_projektZeile) ? _projektZeile.GeraetId : 0);
            await GrafikLaden(WahlZu(_projektZeile));
            // A failed refresh shows its banner text; a successful one clears any earlier write
            // error.
            _schreibFehler = ok ? "" : MyResource.Resource.KATAB_MSG_ERNEUERN_FEHLER;
        }

        /// <summary>
        /// Makes a project row current and clears the catalog choice, so SatzArt becomes
        /// Projektsatz.
        /// </summary>
        private void ProjektZeileWaehlen(ErzeugerZeile zeile)
        {
            _projektZeile = zeile;
            _katalogZeile = null;
            _katalogGewaehlt = "";
            _name = zeile.Bezeichner;
            // The description comes from the loaded catalog row with exactly the same name, and is
            // empty when there is none.
            _beschreibung = BeschreibungZu(zeile.Bezeichner);
            GrafikAnstossen(WahlZu(zeile));
        }

        /// <summary>
        /// false marks a project source, and the id is GeraetId only for rows present at
        /// initialization. For example, a row added during this dialog gives GanglinienWahl(false,
        /// 0, name).
        /// </summary>
        private GanglinienWahl WahlZu(ErzeugerZeile zeile)
            => new GanglinienWahl(false, _gespeichert.Contains(zeile) ? zeile.GeraetId : 0, zeile.Bezeichner);

        /// <summary>
        /// The comparison count exists only while a project record is shown, and equals the number
        /// of project targets.
        /// </summary>
        private int? ProjektVergleichszahl()
        {
            if (SatzArt != Satzmarke.Projektsatz)
                return null;
            return ProjektZiele().Count;
        }

        private async Task<IReadOnlyList<(string, IReadOnlyList<(string, string)>)>> ProjektVergleichswerte()
        {
            // Loads key figures for each project target and turns them into labelled value pairs.
            // Peak power is always labelled in kW, whatever Einheit is set.
            var (saetze, grund) = await Ganglinienvergleich.SaetzeAsync<ErzeugerZeile>(
                ProjektZiele(),
                z => z.Bezeichner,
                WahlZu,
                Kennzahlen,
                (_, k) =>
                {
                    var werte = new List<(string, string)>();
                    Ganglinienvergleich.Kennzahlen(werte, k, Einheit, LabelJahresarbeit, LabelSpitze, LabelVollbenutzung, "kW", EinheitStunden);
                    return werte;
                });
            // The comparison's reason replaces any earlier record error, including one from the
            // chart.
            _satzFehler = grund;
            return saetze;
        }

        /// <summary>
        /// Used by the KI view. A name not found in the loaded catalog is ignored.
        /// </summary>
        private void KatalogZeileWaehlen(string bezeichner)
        {
            var zeile = Katalog.FirstOrDefault(z => z.Bezeichner == bezeichner);
            if (zeile == null)
                return;
            Katalogzeile_(zeile);
        }

        private void BeiKatalogzeile(Katalogfilterzeile zeile)
        {
            // A null row means the catalog page cleared its selection. The dialog state is reset
            // only if a catalog row was chosen, so a current project row stays untouched.
            if (zeile == null)
            {
                if (_katalogZeile == null)
                    return;
                _katalogZeile = null;
                _katalogGewaehlt = "";
                _name = "";
                _beschreibung = "";
                _grafik.Verwerfen();
                return;
            }
            Katalogzeile_(zeile);
        }

        /// <summary>
        /// Catalog counterpart of ProjektZeileWaehlen: it clears the project row and starts a chart
        /// load marked as a catalog source with the row's Id.
        /// </summary>
        private void Katalogzeile_(Katalogfilterzeile zeile)
        {
            _katalogZeile = zeile;
            _katalogGewaehlt = zeile.Bezeichner;
            _projektZeile = null;
            _name = zeile.Bezeichner;
            _beschreibung = zeile.Text("BESCHREIBUNG");
            GrafikAnstossen(new GanglinienWahl(true, zeile.Id, zeile.Bezeichner));
        }

        private string BeschreibungZu(string bezeichner)
        {
            foreach (var zeile in Katalog)
            {
                if (string.Equals(zeile.Bezeichner, bezeichner, StringComparison.Ordinal))
                    return zeile.Text("BESCHREIBUNG");
            }
            return "";
        }

        private void BeiHinzu()
        {
            // Without an Aufnehmen delegate, adding is a no-op and no error is shown.
            if (Aufnehmen == null)
                return;
            ErzeugerZeile letzte = null;
            var neueSchluessel = new List<string>();
            var aufnehmen = Aufnehmen;
            string grund = "";
            // Each target is written through the load helper. On failure its callback stores the
            // reason and yields null, and when several targets fail only the last reason remains.
            foreach (var ziel in KatalogZiele())
            {
                int id = ziel.Id;
                var zeile = Katalogladung.Schreiben<ErzeugerZeile>(
                    () => aufnehmen(id),
                    ziel.Bezeichner,
                    g => { grund = g; return null; });
                if (zeile != null)
                {
                    Zeilen.Add(zeile);
                    neueSchluessel.Add(Projektschluessel(zeile));
                    letzte = zeile;
                }
            }
            // Set even when some rows were added. It stays empty, clearing any old banner, when no
            // target failed.
            _schreibFehler = grund;
            if (letzte == null)
                return;
            // With two or more new rows, all their keys become the multi-selection so a following
            // remove affects the whole batch; with one, the selection is cleared. For example,
            // adding three catalog rows selects all three keys and makes the third row current.
            if (neueSchluessel.Count > 1)
                _projektWahl.Setzen(neueSchluessel);
            else
                _projektWahl.Leeren();
            ProjektZeileWaehlen(letzte);
        }

        private void BeiEntfernen()
        {
            // Removes the targets from Zeilen and notifies the caller about each one in turn.
            var ziele = ProjektZiele();
            if (ziele.Count == 0)
                return;
            foreach (var zeile in ziele)
            {
                Zeilen.Remove(zeile);
                Entfernen?.Invoke(zeile);
            }
            _projektWahl.Leeren();
            // The shown record is cleared only when the current row was among the removed ones.
            if (_projektZeile != null && ziele.Contains(_projektZeile))
            {
                _projektZeile = null;
                _name = "";
                _beschreibung = "";
                _grafik.Verwerfen();
            }
        }

        /// <summary>
        /// Cancel closes with false and does not save. OK without a Speichern delegate closes with
        /// true right away.
        /// </summary>
        private Task BeiErgebnis(bool ok)
        {
            if (ok && Speichern != null)
            {
                string grund = "";
                if (!Katalogladung.Schreiben<bool>(Speichern, TitelText, g => { grund = g; return false; }))
                {
                    // A failed save keeps the dialog open, showing the helper's reason or
                    // SchreibfehlerText when it gave none.
                    _schreibFehler = grund.Length > 0 ? grund : SchreibfehlerText;
                    return Task.CompletedTask;
                }
                _schreibFehler = "";
            }
            return Geschlossen.InvokeAsync(ok);
        }

        /// <summary>
        /// The close cross reports true in catalog mode and false otherwise.
        /// </summary>
        private Task BeiKreuz() => Geschlossen.InvokeAsync(Katalogbetrieb);

        private Task BeiTaste(KeyboardEventArgs e)
        {
            // Escape is left to the catalog page when it holds the key, and to the record overlay
            // while it is open, so only an unclaimed Escape closes the dialog.
            if (e.Key != "Escape" || (_seite?.HaeltEsc ?? false) || (_zweispalten?.SatzUeberlagerungOffen ?? false))
                return Task.CompletedTask;
            return BeiKreuz();
        }
    }
}
