using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Waermepumpe;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Katalogsatz für ein Wärmepumpengerät.
///
/// Das Kopfband mit der Katalog-Zeile, die Bedienzeile (Speichern,
/// Verwerfen, Entsperren) und die Gruppenform mit schaltbaren
/// Gruppen kommen aus den gemeinsamen Bausteinen.
///
/// Die Felder stehen in <see cref="WaermepumpeStammFelder"/>; die R744-Gruppe
/// erscheint nur, wenn sie für den Satz sichtbar ist, und bei Geräten mit
/// Kühlung wählt die Kennlinien-Gruppe zwischen Heizen und Kühlen.
/// </summary>
public class WaermepumpeKatalogsatzBlatt : ComponentBase
{
    private readonly WaermepumpeStammFelderTexte _felderTexte = new WaermepumpeStammFelderTexte();
    private readonly WaermepumpeR744Texte _r744Texte = new WaermepumpeR744Texte();

    /// <summary>Die Kennlinien-Zeilen des offenen Editor-Dialogs; null,
    /// solange der Dialog zu ist.</summary>
    private List<KennlinienZeile>? _kennlinien;

    /// <summary>Der offene Reiter der Kennlinien.</summary>
    private string _reiter = "COP";

    /// <summary>Kühlen statt Heizen gewählt — gilt nur, wenn das Gerät
    /// Kühlung hat.</summary>
    private bool _kuehlung;

    /// <summary>Das Gerät hat Kühlung (Kühlleistung oder Kühlkennlinien) — nur dann
    /// zeigt die Kennlinien-Gruppe die Auswahl.</summary>
    private bool _hatKuehlung;

    private EPOS.UI.Bausteine.Katalogschloss? _schloss;

    /// <summary>
    /// Starts at 0, so OnParametersSet loads only once StammId differs from it. With a StammId of 0
    /// nothing is loaded on the first render and Daten stays the empty default set.
    /// </summary>
    private int      _geladen;
    private bool     _geaendert;

    /// <summary>Die Übersicht aller Parameter zum Katalogsatz.</summary>
    private IReadOnlyList<WindowsFormsApplication1.Parameterwert> _uebersicht = Array.Empty<WindowsFormsApplication1.Parameterwert>();

    /// <summary>Die vorgehaltenen Bilder, Heizen oder Kühlen gewählt.</summary>
    private KennlinienBilder _bilder = KennlinienBilder.Leer;
    /// <summary>
    /// Banner text for drawing and dialog errors and for rejections. It is cleared on save and
    /// discard.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe;

    /// <summary>
    /// Load errors have their own banner, independent of _meldung.
    /// </summary>
    private string _satzFehler = "";

    /// <summary>Die letzte Zeile der Bedienzeile — die Meldung nach einer
    /// Speicherung oder einem Schalten des Schlosses, die Ablehnung.</summary>
    private string _status = "";

    /// <summary>
    /// Switches the status text to its error styling. Every success path resets it.
    /// </summary>
    private bool _statusFehler;

    /// <summary>Die Zugriffe auf die Gerätedaten: Satz, Speichern, Bilder
    /// und Kennlinien.</summary>
    [Parameter, EditorRequired] public WaermepumpeStammgaben Gaben { get; set; } = null!;

    /// <summary>Der offene Satz.</summary>
    [Parameter] public int StammId { get; set; }

    /// <summary>Die Liste-Zeile des Satzes.</summary>
    [Parameter] public Katalogfilterzeile? Zeile { get; set; }

    /// <summary>Das Katalogfilter-Profil für Kopf und Kennzahlen.</summary>
    [Parameter] public Katalogfilterprofil Profil { get; set; }

    /// <summary>Der Weg des Katalogschlosses.</summary>
    [Parameter] public Schlossweg Schloss { get; set; }

    /// <summary>Liefert die Parameter einer Kennung; ohne Weg bleibt die
    /// Übersicht leer.</summary>
    [Parameter] public Func<string, IReadOnlyList<WindowsFormsApplication1.Parameterwert>>? Uebersicht { get; set; }

    /// <summary>Nach einem Speichern — mit dem Namen des gespeicherten Satzes.</summary>
    [Parameter] public EventCallback<string> Gespeichert { get; set; }

    /// <summary>Nach dem Schalten des Schlosses — mit dessen Meldung.</summary>
    [Parameter] public EventCallback<string> SchlossGeschaltet { get; set; }

    /// <summary>Der Satz hat ungespeicherte Änderungen.</summary>
    public bool Geaendert => _geaendert;

    /// <summary>Die Meldung der letzten Speicherung oder des letzten Schaltens.</summary>
    public string Status => _status;

    /// <summary>Nur lesbar — ein ausgelieferter Satz wird nicht gespeichert.</summary>
    private bool NurLesbar => Daten.NurLesen;

    /// <summary>Der R744-Kreisprozess wirkt.</summary>
    private bool KreisprozessWirksam => WaermepumpeR744Gruppe.KreisprozessWirksam(Daten, Gaben.R744);

    /// <summary>Der Stammsatz des Geräts.</summary>
    public WaermepumpeStammDaten Daten { get; private set; } = new();

    /// <summary>Der Name im Kopf: die Bezeichnung der Liste-Zeile, sonst
    /// der Name des Satzes.</summary>
    private string Blattname => Zeile?.Bezeichner ?? Daten.Name;

    /// <summary>Die Unterzeile des Kopfes.</summary>
    private string Unterzeile => Stammblattkopf.Unterzeile(Profil, Zeile,
        NurLesbar ? WindowsFormsApplication1.MyResource.Resource.ADM_SB_AUSLIEFERUNG
                  : WindowsFormsApplication1.MyResource.Resource.ADM_SB_EIGENER_SATZ);

    /// <summary>Der Änderungshinweis im Kopf, solange Änderungen offen sind.</summary>
    private string Aenderungshinweis => _geaendert
        ? WindowsFormsApplication1.MyResource.Resource.ADM_SB_GEAENDERT_OFFEN
        : "";

    /// <summary>Die Kostenwerte des Satzes mit ihrer Herleitung.</summary>
    private RenderFragment KostenInhalt => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-wp-kosten");
        builder.OpenComponent<Stammblattwerte>(2);
        builder.AddComponentParameter(3, "Werte", WaermepumpeStammFelder.Kostenwerte(Daten, _felderTexte));
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(4);
        builder.AddComponentParameter(5, "Text", _felderTexte.HerleitungKostensatz);
        builder.CloseComponent();
        // An empty Kostensatz gets an extra hint line below the derivation.
        if (string.IsNullOrEmpty(Daten.Kostensatz))
        {
            builder.OpenComponent<Herleitungszeile>(6);
            builder.AddComponentParameter(7, "Text", _felderTexte.HinweisKostensatzLeer);
            builder.CloseComponent();
        }
        builder.CloseElement();
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-wp-katalogsatzblatt");

        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(2);
            builder.AddComponentParameter(3, "Stufe", _meldungStufe);
            builder.AddComponentParameter(4, "Text", _meldung);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(_satzFehler))
        {
            builder.OpenComponent<Warnbanner>(5);
            builder.AddComponentParameter(6, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(7, "Text", _satzFehler);
            builder.CloseComponent();
        }

        builder.OpenComponent<Stammblatt>(8);
        builder.AddComponentParameter(9, "Name", Blattname);
        builder.AddComponentParameter(10, "Unterzeile", Unterzeile);
        builder.AddComponentParameter(11, "Auslieferung", NurLesbar);
        builder.AddComponentParameter(12, "SchlossText", WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS);
        builder.AddComponentParameter(13, "Entsperrt", _schloss?.Entsperrt(Zeile) ?? false);
        builder.AddComponentParameter(14, "Kennzahlen", Stammblattkopf.Kennzahlen(Profil, Zeile, 3));
        builder.AddComponentParameter(15, "Hinweis", Aenderungshinweis);
        builder.AddComponentParameter(16, "Lesemodus", NurLesbar);
        builder.AddComponentParameter(17, "KenndatenWerte",
            NurLesbar ? WaermepumpeStammFelder.Kenndatenwerte(Daten, _felderTexte) : null);
        builder.AddComponentParameter(18, "Kosten", KostenInhalt);
        builder.AddComponentParameter(19, "Gruppen", (RenderFragment)GruppenInhalt);
        builder.AddComponentParameter(20, "Kenndaten", (RenderFragment)KenndatenInhalt);
        builder.AddComponentParameter(21, "AlleDaten", (RenderFragment)AlleDatenInhalt);
        builder.CloseComponent();

        // Bedienzeile: Speichern, Verwerfen, Status, Schloss.
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "epos-leiste");

        builder.OpenElement(24, "button");
        builder.AddAttribute(25, "type", "button");
        builder.AddAttribute(26, "class", "epos-knopf epos-wp-katalogsatzblatt-speichern");
        // aria-disabled is used instead of disabled, so a click on a read-only set still reaches
        // BeiSpeichern and produces the rejection message.
        if (NurLesbar)
        {
            builder.AddAttribute(27, "aria-disabled", "true");
            builder.AddAttribute(28, "title", WindowsFormsApplication1.MyResource.Resource.ADM_SPEICHERN_GESPERRT);
        }
        builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
        builder.AddContent(30, WindowsFormsApplication1.MyResource.Resource.ADM_BTN_SPEICHERN);
        builder.CloseElement();

        builder.OpenElement(31, "button");
        builder.AddAttribute(32, "type", "button");
        builder.AddAttribute(33, "class", "epos-knopf epos-wp-katalogsatzblatt-verwerfen");
        // Discarding only makes sense with open changes; the button is inactive otherwise.
        builder.AddAttribute(34, "disabled", !_geaendert);
        builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVerwerfen));
        builder.AddContent(36, WindowsFormsApplication1.MyResource.Resource.ADM_BTN_VERWERFEN);
        builder.CloseElement();

        builder.OpenElement(37, "span");
        builder.AddAttribute(38, "class", "epos-leiste-fueller epos-status" + (_statusFehler ? " epos-status--fehler" : ""));
        builder.AddAttribute(39, "role", "status");
        builder.AddContent(40, _status);
        builder.CloseElement();

        builder.OpenComponent<Katalogschloss>(41);
        builder.AddComponentParameter(42, "Weg", Schloss);
        builder.AddComponentParameter(43, "Zeile", Zeile);
        builder.AddComponentParameter(44, "Ungespeichert", _geaendert);
        builder.AddComponentParameter(45, "Geschaltet", EventCallback.Factory.Create<string>(this, BeiSchlossGeschaltet));
        builder.AddComponentParameter(46, "Abgelehnt", EventCallback.Factory.Create<string>(this, BeiAbgelehnt));
        // _schloss is null until the first render has captured the component, so Entsperrt falls
        // back to false on that render.
        builder.AddComponentReferenceCapture(47, wert => _schloss = (Katalogschloss)wert);
        builder.CloseComponent();

        builder.CloseElement();

        // Der Kennlinien-Editor als Überlagerung.
        builder.OpenComponent<Ueberlagerung>(48);
        // The overlay is open exactly while the editor rows exist. Setting _kennlinien to null is
        // what closes it.
        builder.AddComponentParameter(49, "Offen", _kennlinien is not null);
        builder.AddComponentParameter(50, "Titel", WindowsFormsApplication1.MyResource.Resource.WPS_BTN_KENNDATEN);
        // Closing the overlay directly drops the rows without reconciling, so edits made in the
        // dialog are lost.
        builder.AddComponentParameter(51, "Geschlossen", EventCallback.Factory.Create(this, () => { _kennlinien = null; }));
        builder.AddComponentParameter(52, "KindInhalt", (RenderFragment)KenndatenDialog);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Die Gruppen des Stammblatts: Kennlinien, Gerätegrenzen und,
    /// wenn sichtbar, R744.</summary>
    private void GruppenInhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Stammblattgruppe>(0);
        builder.AddComponentParameter(1, "Titel", WindowsFormsApplication1.MyResource.Resource.ADM_SB_KENNLINIE);
        builder.AddComponentParameter(2, "Kopf", (RenderFragment)(kopf =>
        {
            // Without a curve delegate the group header has no editor button.
            if (Gaben.Kennlinien is null) return;
            kopf.OpenElement(0, "button");
            kopf.AddAttribute(1, "type", "button");
            kopf.AddAttribute(2, "class", "epos-textknopf epos-wp-katalogsatzblatt-kenndaten");
            kopf.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiKenndaten));
            kopf.AddContent(4, WindowsFormsApplication1.MyResource.Resource.WPS_BTN_KENNDATEN_KURZ);
            kopf.CloseElement();
        }));
        builder.AddComponentParameter(3, "KindInhalt", (RenderFragment)KennlinienInhalt);
        builder.CloseComponent();

        builder.OpenComponent<Stammblattgruppe>(4);
        builder.AddComponentParameter(5, "Titel", _felderTexte.GruppeGeraetegrenzen);
        builder.AddComponentParameter(6, "Lesemodus", NurLesbar);
        builder.AddComponentParameter(7, "Werte",
            NurLesbar ? WaermepumpeGeraetegrenzenFelder.Grenzwerte(Daten, _felderTexte, KreisprozessWirksam, _r744Texte) : null);
        builder.AddComponentParameter(8, "KindInhalt", (RenderFragment)(grenzen =>
        {
            grenzen.OpenComponent<WaermepumpeGeraetegrenzenFelder>(0);
            grenzen.AddComponentParameter(1, "Daten", Daten);
            grenzen.AddComponentParameter(2, "Texte", _felderTexte);
            grenzen.AddComponentParameter(3, "KreisprozessWirksam", KreisprozessWirksam);
            grenzen.AddComponentParameter(4, "R744Texte", _r744Texte);
            grenzen.AddComponentParameter(5, "Aktiv", !NurLesbar);
            grenzen.AddComponentParameter(6, "Geaendert", EventCallback.Factory.Create(this, BeiFeldAenderung));
            grenzen.CloseComponent();
        }));
        builder.CloseComponent();

        // The R744 group is rendered only when it is visible for this set and these delegates.
        if (WaermepumpeR744Gruppe.Sichtbar(Daten, Gaben.R744))
        {
            builder.OpenComponent<Stammblattgruppe>(9);
            builder.AddComponentParameter(10, "Titel", _r744Texte.Gruppe);
            builder.AddComponentParameter(11, "Lesemodus", NurLesbar);
            builder.AddComponentParameter(12, "Werte",
                NurLesbar ? WaermepumpeR744Gruppe.Werte(Daten.R744, _r744Texte) : null);
            builder.AddComponentParameter(13, "KindInhalt", (RenderFragment)(r744 =>
            {
                r744.OpenComponent<WaermepumpeR744Gruppe>(0);
                r744.AddComponentParameter(1, "Wirt", Daten);
                r744.AddComponentParameter(2, "Gaben", Gaben.R744);
                r744.AddComponentParameter(3, "Texte", _r744Texte);
                r744.AddComponentParameter(4, "Bearbeitbar", !NurLesbar);
                r744.AddComponentParameter(5, "Geaendert", EventCallback.Factory.Create(this, BeiFeldAenderung));
                // A change to the R744 catalogue affects the curves, so the images are redrawn.
                r744.AddComponentParameter(6, "KatalogGeaendert", EventCallback.Factory.Create(this, BeiR744Katalog));
                r744.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>Die Kennlinien-Gruppe: Auswahl Heizen/Kühlen, wenn beides
    /// vorliegt, und die Reiter mit den Bildern.</summary>
    private void KennlinienInhalt(RenderTreeBuilder builder)
    {
        if (_hatKuehlung)
        {
            builder.OpenComponent<Optionsgruppe>(0);
            builder.AddComponentParameter(1, "Eintraege", new (int, string)[]
            {
                (0, WindowsFormsApplication1.MyResource.Resource.WPS_OPT_WAERME),
                (1, WindowsFormsApplication1.MyResource.Resource.WPS_OPT_KUEHLUNG),
            });
            // The option values 0 and 1 here are the same ones BetriebsartWaehlen reads back.
            builder.AddComponentParameter(2, "Auswahl", (int?)(_kuehlung ? 1 : 0));
            builder.AddComponentParameter(3, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BetriebsartWaehlen));
            builder.CloseComponent();
        }

        builder.OpenComponent<Reiter>(4);
        builder.AddComponentParameter(5, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.WPS_LBL_KENNLINIEN);
        builder.AddComponentParameter(6, "Aktiv", _reiter);
        builder.AddComponentParameter(7, "AktivChanged", EventCallback.Factory.Create<string>(this, wert => { _reiter = wert; }));
        builder.AddComponentParameter(8, "KindInhalt", (RenderFragment)(blaetter =>
        {
            // Diagrammblatt uses the sequence numbers folge to folge+3. The second sheet therefore
            // starts at 10, so the two ranges never overlap.
            Diagrammblatt(blaetter, 0, "COP", WindowsFormsApplication1.MyResource.Resource.WPS_REITER_COP,
                          _bilder.Cop, "kma-wp-kennlinie-cop");
            Diagrammblatt(blaetter, 10, "LEISTUNG", WindowsFormsApplication1.MyResource.Resource.WPS_REITER_LEISTUNG,
                          _bilder.Leistung, "kma-wp-kennlinie-leistung");
        }));
        builder.CloseComponent();
    }

    /// <summary>Ein Reiterblatt mit einem Kennlinien-Bild.</summary>
    private static void Diagrammblatt(RenderTreeBuilder builder, int folge, string schluessel, string titel,
                                      Zeichenmodell modell, string kennung)
    {
        builder.OpenComponent<Reiterblatt>(folge);
        builder.AddComponentParameter(folge + 1, "Schluessel", schluessel);
        builder.AddComponentParameter(folge + 2, "Titel", titel);
        builder.AddComponentParameter(folge + 3, "KindInhalt", (RenderFragment)(bild =>
        {
            bild.OpenComponent<DiagrammSvg>(0);
            bild.AddComponentParameter(1, "Modell", modell);
            bild.AddComponentParameter(2, "Kennung", kennung);
            bild.AddComponentParameter(3, "Bezeichnung", titel);
            bild.AddComponentParameter(4, "PlatzhalterText", WindowsFormsApplication1.MyResource.Resource.WPS_PLATZHALTER_BILD);
            bild.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>Die Kenndaten-Felder des Satzes, ohne Kostensatz.</summary>
    private void KenndatenInhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WaermepumpeStammFelder>(0);
        builder.AddComponentParameter(1, "Daten", Daten);
        builder.AddComponentParameter(2, "Texte", _felderTexte);
        builder.AddComponentParameter(3, "MitKostensatz", false);
        builder.AddComponentParameter(4, "Aktiv", !NurLesbar);
        builder.AddComponentParameter(5, "Geaendert", EventCallback.Factory.Create(this, BeiFeldAenderung));
        builder.CloseComponent();
    }

    /// <summary>Die Parameterübersicht, wenn die Seite einen Weg dafür gibt.</summary>
    private void AlleDatenInhalt(RenderTreeBuilder builder)
    {
        if (Uebersicht is null) return;
        builder.OpenComponent<Parameteruebersicht>(0);
        builder.AddComponentParameter(1, "Zeilen", _uebersicht);
        builder.AddComponentParameter(2, "Beschriftung", WindowsFormsApplication1.MyResource.Resource.ADM_SB_ALLE_DATEN);
        builder.CloseComponent();
    }

    /// <summary>Der Kennlinien-Editor, solange Zeilen offen sind.</summary>
    private void KenndatenDialog(RenderTreeBuilder builder)
    {
        if (_kennlinien is null) return;
        builder.OpenComponent<KennlinienEditorDialog>(0);
        builder.AddComponentParameter(1, "Zeilen", _kennlinien);
        builder.AddComponentParameter(2, "IdWp", StammId);
        builder.AddComponentParameter(3, "NurLesen", Daten.NurLesen);
        builder.AddComponentParameter(4, "TitelText", "");
        builder.AddComponentParameter(5, "Geschlossen",
            EventCallback.Factory.Create<IReadOnlyList<KennlinienZeile>>(this, KenndatenFertig));
        if (_kuehlung)
            foreach (var (folge, name, text) in WaermepumpeStammDialog.KuehlSpalten) builder.AddComponentParameter(6 + folge, name, text);
        builder.CloseComponent();
    }

    /// <summary>Lädt den Satz neu, wenn sich die Kennung ändert.</summary>
    protected override void OnParametersSet()
    {
        // Loading is tied to a change of StammId, not to every parameter pass. Otherwise each
        // re-render of the parent page would reset _geaendert and discard open edits.
        if (_geladen != StammId) SatzLaden();
    }

    /// <summary>Lädt den Satz, die Parameterübersicht und die Bilder.</summary>
    private void SatzLaden()
    {
        _geladen   = StammId;
        _geaendert = false;

        // The out argument overwrites _satzFehler on every load, so an error from an earlier set
        // does not survive a successful reload.
        var satz = Katalogladung.Satz(() => Gaben.Satz(StammId), Zeile?.Bezeichner,
                                      out _satzFehler);
        // A failed load returns null and leaves Daten as it was. The error text arrives through
        // _satzFehler instead.
        if (satz is not null) Daten = satz;

        // Die Parameterübersicht nach der Kennung.
        var name = Zeile?.Bezeichner ?? Daten.Name;
        // Without an Uebersicht delegate the overview is empty. SatzDazu may append its own error
        // to _satzFehler by ref, so it runs after Satz has written that field.
        _uebersicht = Uebersicht is null
            ? Array.Empty<WindowsFormsApplication1.Parameterwert>()
            : Katalogladung.SatzDazu(() => Uebersicht(name), name, ref _satzFehler)
              ?? Array.Empty<WindowsFormsApplication1.Parameterwert>();

        // Heizen oder Kühlen, falls das Gerät Kühlung hat. Die Bilder folgen der Auswahl.
        _hatKuehlung = Gaben.HatKuehlung?.Invoke(StammId) ?? false;
        // Without cooling the heating/cooling choice is hidden. Resetting it here makes
        // sure the images are never requested for cooling on a device that has none, for example
        // after switching from a set that had cooling.
        if (!_hatKuehlung) _kuehlung = false;
        // This must run after _kuehlung is settled, because the images are drawn for the current
        // choice.
        BilderNeuZeichnen();
    }

    private void BetriebsartWaehlen(int? auswahl)
    {
        // Only 1 means cooling; 0, null or any other value selects heating.
        _kuehlung = auswahl == 1;
        BilderNeuZeichnen();
    }

    /// <summary>Die Bilder der Kennlinien, Heizen oder Kühlen nach der Auswahl.</summary>
    private void BilderNeuZeichnen()
    {
        try
        {
            // With no image delegate or no valid id (0 or negative) the empty images are shown
            // instead of calling Gaben.Bilder.
            _bilder = Gaben.Bilder is null || StammId <= 0
                ? KennlinienBilder.Leer
                : Gaben.Bilder(StammId, _kuehlung);
        }
        catch (Exception ex)
        {
            // A drawing failure leaves empty images and shows the message as a warning banner, so
            // the sheet still renders.
            _bilder = KennlinienBilder.Leer;
            Melden(ex.Message, WarnStufe.Warnung);
        }
    }

    /// <summary>Ein Feld wurde geändert.</summary>
    private void BeiFeldAenderung()
    {
        _geaendert   = true;
        _status      = "";
        _statusFehler = false;
    }

    /// <summary>Speichert den Satz und lädt ihn neu; ein nur lesbarer Satz
    /// wird abgelehnt.</summary>
    private async Task BeiSpeichern()
    {
        if (NurLesbar)
        {
            Abgelehnt(WindowsFormsApplication1.MyResource.Resource.ADM_SPEICHERN_GESPERRT);
            return;
        }

        // The name is taken before saving because SatzLaden below replaces Daten, and the failure
        // result must carry the name the user saved under.
        var ausgangsname = Daten.Name;
        var r = Katalogladung.Schreiben(() => Gaben.Speichern(Daten), ausgangsname,
                    fehler => new KatalogSpeicherErgebnis(false, fehler, ausgangsname));
        if (!r.Ok) { Abgelehnt(r.Meldung); return; }

        _meldung = "";
        // Reloading first resets _geaendert and refreshes the images. The status is set only
        // afterwards, so the success message is what remains visible.
        SatzLaden();
        _status    = r.Meldung ?? "";
        _statusFehler = false;
        // The parent is told the name returned by the save, which may differ from the name before
        // saving.
        await Gespeichert.InvokeAsync(r.Name);
    }

    /// <summary>Verwerfen holt den Satz neu.</summary>
    private void BeiVerwerfen()
    {
        // The button is rendered disabled while nothing is changed. This guard also covers a call
        // that arrives anyway.
        if (!_geaendert) return;              // unsere Schaltfläche ist aus
        _meldung = ""; _status = "";
        SatzLaden();
    }

    /// <summary>Das Schloss wurde geschaltet: der Satz wird frisch geladen,
    /// die Meldung geht mit <see cref="SchlossGeschaltet"/> an die Seite.</summary>
    private async Task BeiSchlossGeschaltet(string? status)
    {
        // After locking or unlocking, the set is loaded fresh, since its read-only state may have
        // changed.
        SatzLaden();
        _status       = status ?? "";
        _statusFehler = false;
        await SchlossGeschaltet.InvokeAsync(status ?? "");
    }

    /// <summary>Der Baustein hat die Änderung abgelehnt.</summary>
    private void BeiAbgelehnt(string? grund) => Melden(grund ?? "", WarnStufe.Warnung);

    /// <summary>Der R744-Katalog wurde geändert — die Bilder neu zeichnen.</summary>
    private void BeiR744Katalog() => BilderNeuZeichnen();

    private void BeiKenndaten()
    {
        // Without a curve delegate or a valid id there is nothing to edit. The header button is
        // then not rendered either.
        if (Gaben.Kennlinien is null || StammId <= 0) return;     // ohne Weg: Dialog aus
        // A read-only set still opens the dialog, with a hint. The dialog gets NurLesen, and its
        // result is ignored in KenndatenFertig.
        if (Daten.NurLesen)
            Melden(WindowsFormsApplication1.MyResource.Resource.WPS_MSG_READONLY_KENNDATEN, WarnStufe.Hinweis);
        // The rows are copied, so edits in the dialog do not reach the source until
        // KenndatenFertig reconciles them. If loading fails, _kennlinien stays null and the dialog
        // does not open.
        try   { _kennlinien = Gaben.Kennlinien(StammId, _kuehlung).Select(z => z.Kopie()).ToList(); }
        catch (Exception ex) { Melden(ex.Message, WarnStufe.Warnung); }
    }

    /// <summary>Der Dialog ist geschlossen; angenommene Zeilen werden
    /// abgeglichen.</summary>
    private void KenndatenFertig(IReadOnlyList<KennlinienZeile>? stand)
    {
        // The dialog is closed first, whatever happens next, so a failed reconcile does not leave
        // it open.
        _kennlinien = null;
        // A null result means the dialog was cancelled. A read-only set is never written back.
        if (stand is null || Daten.NurLesen) return;
        try   { if (Gaben.KennlinienAbgleichen?.Invoke(StammId, _kuehlung, stand) == false) { Melden(Katalogladung.KENNLINIEN_NICHT_GESCHRIEBEN, WarnStufe.Warnung); return; } }
        catch (Exception ex) { Melden(ex.Message, WarnStufe.Warnung); return; }
        // The images are redrawn only after a successful reconcile; the return in the catch skips
        // this.
        BilderNeuZeichnen();                                // die Kennlinien sind neu
    }

    /// <summary>
    /// A rejection is shown twice, as a warning banner and as the status text marked as an error.
    /// </summary>
    private void Abgelehnt(string? grund)
    {
        Melden(grund, WarnStufe.Warnung);
        _status = grund;
        _statusFehler = true;
    }

    private void Melden(string? text, WarnStufe stufe)
    {
        _meldung      = text;
        _meldungStufe = stufe;
    }
}
