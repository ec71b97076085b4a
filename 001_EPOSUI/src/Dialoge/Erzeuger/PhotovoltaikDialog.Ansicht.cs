/*
 * Renders the photovoltaic dialog with hand-written RenderTreeBuilder calls. The root div holds
 * the project module list with sum, remove and return-way buttons; the catalog list with take-over
 * and edit buttons; the selected record with its fields; and, for a project row, the tilt, azimuth
 * and count inputs plus the yield model. After those come the record comparison button, the
 * strings window, the message and OK/Cancel, then the catalog editor overlay and the return-way
 * question. Clicks, inputs and child components report back through EventCallbacks into handler
 * methods of the class, which change the dialog's fields; the next render reads those fields
 * again.
 */
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class PhotovoltaikDialog
{
    /// <summary>
    /// Die Ansicht des Dialogs in ihrer schlichten Form: Titel und Kopfband, die Module des Projekts
    /// (Klick wählt) mit der Summe und dem Entfernen, die Module des Katalogs (Klick wählt) mit dem
    /// Übernehmen, der gewählte Satz mit seinen Feldern, an einem Projektmodul Neigung, Azimut und
    /// Anzahl (jede Änderung geht über die Änderungswege sofort in die Anlage), die Meldung und
    /// OK/Abbrechen. Der Rahmen ist <see cref="_wurzel"/>; er nimmt den Fokus und die Tasten.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Blazor matches frames between renders by sequence number, so each call site keeps a
        // fixed number; regions, used further down, open a fresh numbering scope in which numbers
        // may start again at 0.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-pv");
        // tabindex -1 lets the root take focus from code without putting it into the tab order, so
        // BeiTaste receives keys such as Escape.
        __builder.AddAttribute(2, "tabindex", "-1");
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // The captured reference is stored in _wurzel each render; focusing the root needs it.
        __builder.AddElementReferenceCapture(4, r => _wurzel = r);

        __builder.OpenElement(5, "h3");
        __builder.AddContent(6, TitelText);
        __builder.CloseElement();
        __builder.OpenElement(7, "p");
        __builder.AddContent(8, KopfbandText);
        __builder.CloseElement();

        // Die Module des Projekts.
        __builder.OpenElement(10, "section");
        __builder.AddAttribute(11, "class", "epos-pv-projekt");
        __builder.OpenElement(12, "h4");
        __builder.AddContent(13, LabelProjektliste);
        __builder.CloseElement();
        __builder.OpenElement(14, "ul");
        foreach (var zeile in Zeilen)
        {
            // The lambda below captures z, so each item's click passes its own row to
            // ProjektZeileKlick.
            var z = zeile;
            __builder.OpenElement(15, "li");
            // Keying by the row object keeps each li matched to its row when rows are added or
            // removed, instead of matching by position.
            __builder.SetKey(z);
            __builder.AddAttribute(16, "class", ProjektZeilenklasse(z));
            __builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProjektZeileKlick(z)));
            __builder.AddContent(18, z.Bezeichner);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.OpenElement(19, "p");
        __builder.AddContent(20, LabelSumme);
        __builder.AddContent(21, " ");
        __builder.AddContent(22, _gesamtleistung);
        __builder.CloseElement();
        __builder.OpenElement(23, "button");
        __builder.AddAttribute(24, "type", "button");
        __builder.AddAttribute(25, "class", "epos-pv-entfernen");
        // Enabled as soon as either a row is highlighted or at least one box is checked in
        // _projektWahl.
        __builder.AddAttribute(26, "disabled", _projektZeile is null && _projektWahl.Anzahl == 0);
        __builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiEntfernen));
        __builder.AddContent(28, LabelEntfernen);
        __builder.CloseElement();
        Rueckwegansicht.Knopf(__builder, 29, this, RueckwegWege, ProjektZiele().Count == 0, BeiRueckweg);
        __builder.CloseElement();

        // Die Module des Katalogs.
        __builder.OpenElement(30, "section");
        __builder.AddAttribute(31, "class", "epos-pv-katalog");
        __builder.OpenElement(32, "h4");
        __builder.AddContent(33, LabelKatalogliste);
        __builder.CloseElement();
        // The error paragraph appears only when loading the catalog left a message.
        if (_listeFehler.Length > 0)
        {
            __builder.OpenElement(34, "p");
            __builder.AddContent(35, _listeFehler);
            __builder.CloseElement();
        }
        __builder.OpenElement(36, "ul");
        foreach (var zeile in _katalog)
        {
            var k = zeile;
            __builder.OpenElement(37, "li");
            // Catalog items are keyed by their Schluessel string, so the diff follows entries
            // across list changes.
            __builder.SetKey(k.Schluessel);
            // ReferenceEquals highlights only the very object held in _katalogZeile; a null class
            // value makes Blazor leave the attribute out.
            __builder.AddAttribute(38, "class", ReferenceEquals(k, _katalogZeile) ? "epos-zeile--gewaehlt" : null);
            // Selection goes by Bezeichner, not by the row object or Id.
            __builder.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => KatalogZeileWaehlen(k.Bezeichner)));
            __builder.AddContent(40, k.Bezeichner);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.OpenElement(41, "button");
        __builder.AddAttribute(42, "type", "button");
        __builder.AddAttribute(43, "class", "epos-pv-hinzu");
        // Disabled when there is no Aufnehmen route, or when neither a catalog row is highlighted
        // nor any box checked.
        __builder.AddAttribute(44, "disabled", Aufnehmen is null || (_katalogZeile is null && _katalogWahl.Anzahl == 0));
        __builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiHinzu));
        __builder.AddContent(46, LabelHinzu);
        __builder.CloseElement();
        // Bearbeiten: ein offenes Modul geht in den Modulkatalog, ein ausgeliefertes in den vergrößerten Satz.
        __builder.OpenElement(47, "button");
        __builder.AddAttribute(48, "type", "button");
        __builder.AddAttribute(49, "class", "epos-knopf epos-knopf--bearbeiten-katalog");
        // KatalogZiele runs on every render to decide whether there is anything to edit.
        __builder.AddAttribute(110, "disabled", KatalogZiele().Count == 0);
        __builder.AddAttribute(111, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKatalogBearbeiten));
        __builder.AddContent(112, BtnBearbeitenText);
        __builder.CloseElement();
        __builder.CloseElement();

        // Der gewählte Satz.
        if (SatzArt != Satzmarke.Keiner)
        {
            __builder.OpenElement(50, "section");
            __builder.AddAttribute(51, "class", "epos-pv-satz");
            __builder.AddContent(52, SatzArt == Satzmarke.Projektsatz ? MarkeProjektsatz : MarkeKatalogsatz);
            __builder.OpenElement(53, "h4");
            __builder.AddContent(54, _detail.Bezeichner);
            __builder.CloseElement();
            if (_satzFehler.Length > 0)
            {
                __builder.OpenElement(55, "p");
                __builder.AddContent(56, _satzFehler);
                __builder.CloseElement();
            }
            __builder.OpenElement(57, "dl");
            // Each field is a (label, value) pair rendered as a dt/dd couple.
            foreach (var (bezeichnung, wert) in _detail.Felder)
            {
                __builder.OpenElement(58, "dt");
                __builder.AddContent(59, bezeichnung);
                __builder.CloseElement();
                __builder.OpenElement(60, "dd");
                __builder.AddContent(61, wert);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            // Alle Daten des Moduls (Katalogmodul oder Projektkopie) wie im Blatt des Modulkatalogs; Änderungen schreibt Speichern.
            if (AlleDatenDa && _parameterOffen && _felder is not null)
            {
                __builder.OpenComponent<EPOS.UI.Bausteine.Katalogfelder>(113);
                __builder.AddComponentParameter(114, nameof(EPOS.UI.Bausteine.Katalogfelder.Felder), _felder);
                // When the fields cannot be saved, the child gets NurLesen true.
                __builder.AddComponentParameter(115, nameof(EPOS.UI.Bausteine.Katalogfelder.NurLesen), !FelderSpeicherbar);
                __builder.AddComponentParameter(116, nameof(EPOS.UI.Bausteine.Katalogfelder.Geaendert), EventCallback.Factory.Create(this, FeldGeaendert));
                __builder.AddComponentParameter(117, nameof(EPOS.UI.Bausteine.Katalogfelder.FehlerZustand),
                    EventCallback.Factory.Create<(string Name, bool Fehlerhaft)>(this, BeiFeldFehler));
                __builder.CloseComponent();
                __builder.OpenElement(118, "button");
                __builder.AddAttribute(119, "type", "button");
                __builder.AddAttribute(120, "class", "epos-knopf");
                // Saving needs a savable record, at least one change reported through
                // FeldGeaendert and no field error reported through BeiFeldFehler.
                __builder.AddAttribute(121, "disabled", !FelderSpeicherbar || !_felderGeaendert || _feldFehler);
                __builder.AddAttribute(122, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FelderSpeichern));
                __builder.AddContent(123, WindowsFormsApplication1.MyResource.Resource.ADM_BTN_SPEICHERN);
                __builder.CloseElement();
            }
            // The property pattern binds the selected project row to p only when it is non-null;
            // all inputs below act on that row.
            if (_projektZeile is { } p)
            {
                // CreateBinder converts the input text to int? with invariant culture and calls
                // BeiNeigung; FormatValue writes the current value with the same culture, so
                // display and parsing agree. Number inputs deliver a dot as decimal separator,
                // which the invariant culture reads, e.g. "12.5" for the count.
                Eingabe(__builder, 62, LabelNeigung, "epos-pv-neigung",
                    EventCallback.Factory.CreateBinder<int?>(this, BeiNeigung, p.Neigung, CultureInfo.InvariantCulture),
                    BindConverter.FormatValue(p.Neigung, CultureInfo.InvariantCulture));
                // Each Eingabe takes its own start number (62, 70, 80) and opens a region, so the
                // numbers inside may repeat.
                Eingabe(__builder, 70, LabelAzimut, "epos-pv-azimut",
                    EventCallback.Factory.CreateBinder<int?>(this, BeiAzimut, p.Azimut, CultureInfo.InvariantCulture),
                    BindConverter.FormatValue(p.Azimut, CultureInfo.InvariantCulture));
                Eingabe(__builder, 80, LabelAnzahl, "epos-pv-anzahl",
                    EventCallback.Factory.CreateBinder<double?>(this, BeiAnzahl, p.AnzahlModule, CultureInfo.InvariantCulture),
                    BindConverter.FormatValue(p.AnzahlModule, CultureInfo.InvariantCulture));
                // Das Ertragsmodell der Anlage (Modell, Wirkungsgrad, Systemverluste, Albedo); jede Änderung geht in die Anlage.
                __builder.OpenComponent<PvModellFelder>(131);
                __builder.AddComponentParameter(132, nameof(PvModellFelder.Zeile), p);
                __builder.AddComponentParameter(133, nameof(PvModellFelder.Texte), _modellTexte);
                // The model fields report a change, and ZeileUebernehmen receives the row captured
                // as p.
                __builder.AddComponentParameter(134, nameof(PvModellFelder.Geaendert), EventCallback.Factory.Create(this, () => ZeileUebernehmen(p)));
                __builder.CloseComponent();
                // Die Stränge und Wechselrichter der Anlage.
                __builder.OpenElement(84, "button");
                __builder.AddAttribute(85, "type", "button");
                __builder.AddAttribute(86, "class", "epos-pv-straenge");
                __builder.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiStraengeOeffnen));
                __builder.AddContent(88, BtnStraengeText);
                __builder.CloseElement();
                // The strings state text stands directly after the button, without an element of
                // its own.
                __builder.AddContent(89, StraengeStand);
            }
            __builder.CloseElement();
        }

        // Der Vergleich des zuletzt gewählten Projektmoduls mit dem zuletzt gewählten Katalogmodul.
        __builder.OpenComponent<Satzvergleichsknopf>(126);
        __builder.AddComponentParameter(127, nameof(Satzvergleichsknopf.VergleichProjekt), (System.Func<string, Vergleichssatz?>)VergleichProjektsatz);
        __builder.AddComponentParameter(128, nameof(Satzvergleichsknopf.VergleichKatalog), (System.Func<string, Vergleichssatz?>)VergleichKatalogsatz);
        // ProjektGewaehlt gets null when no project row is selected, otherwise the row's invariant
        // key.
        __builder.AddComponentParameter(129, nameof(Satzvergleichsknopf.ProjektGewaehlt), _projektZeile is null ? null : Projektschluessel(_projektZeile));
        __builder.AddComponentParameter(130, nameof(Satzvergleichsknopf.KatalogGewaehlt), _katalogZeile?.Schluessel);
        __builder.CloseComponent();

        // The strings window needs both the open flag and a selected row; its region lets
        // Straengefenster number from 0.
        if (_straengeOffen && _projektZeile is { } anlage)
        {
            __builder.OpenRegion(103);
            Straengefenster(__builder, anlage);
            __builder.CloseRegion();
        }

        if (_meldung.Length > 0)
        {
            __builder.OpenElement(90, "p");
            // Only WarnStufe.Fehler adds the error class; any other level gets the plain message
            // class.
            __builder.AddAttribute(91, "class", _meldungStufe == WarnStufe.Fehler ? "epos-pv-meldung epos-pv-meldung--fehler" : "epos-pv-meldung");
            __builder.AddContent(92, _meldung);
            __builder.CloseElement();
        }

        __builder.OpenElement(93, "div");
        __builder.AddAttribute(94, "class", "epos-pv-knoepfe");
        __builder.OpenElement(95, "button");
        __builder.AddAttribute(96, "type", "button");
        // OK goes through BeiErgebnis(true), Cancel through Abbrechen.
        __builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiErgebnis(true)));
        __builder.AddContent(98, OkText);
        __builder.CloseElement();
        __builder.OpenElement(99, "button");
        __builder.AddAttribute(100, "type", "button");
        __builder.AddAttribute(101, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Abbrechen));
        __builder.AddContent(102, AbbrechenText);
        __builder.CloseElement();
        __builder.CloseElement();

        // Der Modulkatalog mit dem gewählten Modul (Bearbeiten eines offenen Katalogsatzes).
        __builder.OpenRegion(124);
        __builder.OpenComponent<Ueberlagerung>(0);
        __builder.AddComponentParameter(1, nameof(Ueberlagerung.Offen), _editorGaben is not null);
        __builder.AddComponentParameter(2, nameof(Ueberlagerung.Titel), TitelText);
        // Closing the overlay without a result calls EditorFertig with null.
        __builder.AddComponentParameter(3, nameof(Ueberlagerung.Geschlossen), EventCallback.Factory.Create(this, () => EditorFertig(null)));
        __builder.AddComponentParameter(4, nameof(Ueberlagerung.KindInhalt), (RenderFragment)(b =>
        {
            // The child fragment may still be rendered while _editorGaben is null, so it returns
            // before building the editor.
            if (_editorGaben is null) return;
            b.OpenComponent<ModulKatalogDialog>(0);
            // Every entry of _editorGaben becomes a parameter of ModulKatalogDialog.
            b.AddMultipleAttributes(1, _editorGaben!);
            // The editor's result goes to EditorFertig, the same method the overlay's close calls
            // with null.
            b.AddComponentParameter(2, nameof(ModulKatalogDialog.Geschlossen), EventCallback.Factory.Create<ModulErgebnis>(this, e => EditorFertig(e)));
            b.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseRegion();

        // The return-way question gets the proposals in _rueckweg and reports its outcome to
        // RueckwegFertig.
        Rueckwegansicht.Frage(__builder, 125, this, RueckwegWege, _rueckweg, RueckwegBleibtText, RueckwegFertig);
        __builder.CloseElement();
    }

    /// <summary>
    /// Das Fenster der Stränge und Wechselrichter der gewählten Anlage: die Strangfelder mit den Wegen des
    /// Dialogs (Geräte, Module, Vorschläge, Prüfung, Temperaturen); jede Änderung geht über
    /// <see cref="BeiStrangaenderung"/> in die Anlage.
    /// </summary>
    private void Straengefenster(RenderTreeBuilder b, ErzeugerZeile anlage)
    {
        b.OpenElement(0, "section");
        b.AddAttribute(1, "class", "epos-pv-straengefenster");
        b.OpenElement(2, "h4");
        b.AddContent(3, StraengeTitel);
        b.CloseElement();
        b.OpenComponent<PvStraengeFelder>(4);
        b.AddComponentParameter(5, nameof(PvStraengeFelder.Zeile), anlage);
        // Devices are passed as (Id, Bezeichner) tuples; the list is rebuilt on each render.
        b.AddComponentParameter(6, nameof(PvStraengeFelder.Geraete), Wechselrichter.Select(w => (w.Id, w.Bezeichner)).ToList());
        b.AddComponentParameter(7, nameof(PvStraengeFelder.Hersteller), WechselrichterHersteller);
        // Module makers, kWp and project modules are worked out for this very row each render.
        b.AddComponentParameter(8, nameof(PvStraengeFelder.Modulhersteller), ModulherstellerDer(anlage));
        b.AddComponentParameter(9, nameof(PvStraengeFelder.NeigungAnlage), anlage.Neigung);
        b.AddComponentParameter(10, nameof(PvStraengeFelder.AzimutAnlage), anlage.Azimut);
        b.AddComponentParameter(11, nameof(PvStraengeFelder.Module), ProjektmoduleFuerStraenge().Select(m => (m.Id, m.Bezeichner)).ToList());
        b.AddComponentParameter(12, nameof(PvStraengeFelder.KwpAnlage), KwpDer(anlage));
        b.AddComponentParameter(13, nameof(PvStraengeFelder.GeraetUebernehmen), WechselrichterUebernehmen);
        b.AddComponentParameter(14, nameof(PvStraengeFelder.TrackerZahl), Trackerzahl);
        // Without a filter route the parameter is null; otherwise each filter call maps the
        // returned devices to (Id, Bezeichner) tuples.
        b.AddComponentParameter(15, nameof(PvStraengeFelder.GeraeteFiltern), WechselrichterFiltern is null ? null
            : (Func<string, IReadOnlyList<(int Id, string Bezeichnung)>>)(f => WechselrichterFiltern(f).Select(w => (w.Id, w.Bezeichner)).ToList()));
        b.AddComponentParameter(16, nameof(PvStraengeFelder.ModulUebernehmen), ModulUebernehmen);
        b.AddComponentParameter(17, nameof(PvStraengeFelder.Pruefen), StraengePruefen);
        // Same mapping as the filter, with the row and text passed through to
        // WechselrichterBewerten.
        b.AddComponentParameter(18, nameof(PvStraengeFelder.GeraeteBewerten), WechselrichterBewerten is null ? null
            : (Func<ErzeugerZeile, string, IReadOnlyList<(int Id, string Bezeichnung)>>)((z, f) => WechselrichterBewerten(z, f).Select(w => (w.Id, w.Bezeichner)).ToList()));
        b.AddComponentParameter(19, nameof(PvStraengeFelder.AuslegungVorschlagen), AuslegungVorschlagen);
        b.AddComponentParameter(20, nameof(PvStraengeFelder.WechselrichterVorschlagen), WechselrichterVorschlagen);
        b.AddComponentParameter(21, nameof(PvStraengeFelder.TKaltVorgabe), AuslegungKaltVorgabe);
        b.AddComponentParameter(22, nameof(PvStraengeFelder.THeissVorgabe), AuslegungHeissVorgabe);
        // The current cold and hot design temperatures go with their defaults and the setting and
        // proposing routes.
        b.AddComponentParameter(23, nameof(PvStraengeFelder.TKalt), _tKalt);
        b.AddComponentParameter(24, nameof(PvStraengeFelder.THeiss), _tHeiss);
        b.AddComponentParameter(25, nameof(PvStraengeFelder.TemperaturenSetzen), TemperaturenWeg);
        b.AddComponentParameter(26, nameof(PvStraengeFelder.TemperaturenVorschlagen), Temperaturvorschlag);
        // Every change inside the strings fields calls BeiStrangaenderung.
        b.AddComponentParameter(27, nameof(PvStraengeFelder.Geaendert), EventCallback.Factory.Create(this, BeiStrangaenderung));
        // The child instance is kept in _straenge after each render.
        b.AddComponentReferenceCapture(28, r => _straenge = (PvStraengeFelder)r);
        b.CloseComponent();
        b.OpenElement(29, "button");
        b.AddAttribute(30, "type", "button");
        b.AddAttribute(31, "class", "epos-pv-straenge-schliessen");
        // The window's OK button calls BeiStraengeSchliessen.
        b.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiStraengeSchliessen));
        b.AddContent(33, OkText);
        b.CloseElement();
        b.CloseElement();
    }

    /// <summary>Ein beschriftetes Eingabefeld, dessen Änderung über <paramref name="binder"/> geht.</summary>
    private static void Eingabe(RenderTreeBuilder b, int seq, string label, string klasse, EventCallback<ChangeEventArgs> binder, string? wert)
    {
        // The region gives each labeled input its own numbering scope, so the same inner numbers
        // serve all calls.
        b.OpenRegion(seq);
        b.OpenElement(0, "label");
        b.AddContent(1, label);
        b.OpenElement(2, "input");
        b.AddAttribute(3, "type", "number");
        b.AddAttribute(4, "class", klasse);
        // wert is the preformatted text from the caller; null leaves the value attribute out.
        b.AddAttribute(5, "value", wert);
        // onchange fires when the input is committed, e.g. on leaving the field, not on each
        // keystroke.
        b.AddAttribute(6, "onchange", binder);
        b.CloseElement();
        b.CloseElement();
        b.CloseRegion();
    }
}
