/*
 * Builds the Blazor render fragments for a chiller catalog dialog. It renders a form grid of
 * rating fields for one KaeltemaschineDaten record, an optional free-cooling air hint, and a
 * tabbed pair of characteristic-curve diagrams. Each field's change callback passes Feld the
 * record and a lambda that assigns the new value. Kennlinienbild gets its diagram models from
 * BilderZu, which caches them per record and rebuilds them when the record's signature from
 * Kennlinienabzug changes. The row helpers wrap their output in regions, so each one can restart
 * its sequence numbers at 0.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Erzeuger;

public partial class KaeltemaschineKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Sequence numbers are literals tied to each row's position, so Blazor's diff matches the same
    /// row across renders. Text setters turn a null input into string.Empty, so the record's text
    /// properties are never assigned null here.
    /// </summary>
    private RenderFragment Kenndatenfelder(KaeltemaschineDaten d) => __builder =>
    {
        __builder.OpenComponent<Formularraster>(0);
        __builder.AddAttribute(1, "KindInhalt", (RenderFragment)(inhalt =>
        {
            Textzeile(inhalt, 0, Texte.LabelBezeichner, d.Bezeichner, w => Feld(d, () => d.Bezeichner = w ?? string.Empty));
            Textzeile(inhalt, 1, Texte.LabelFirma, d.Firma, w => Feld(d, () => d.Firma = w ?? string.Empty));
            Textzeile(inhalt, 2, Texte.LabelTyp, d.Typ, w => Feld(d, () => d.Typ = w ?? string.Empty));
            Textzeile(inhalt, 3, Texte.LabelBeschreibung, d.Beschreibung, w => Feld(d, () => d.Beschreibung = w ?? string.Empty));
            Zahlenzeile(inhalt, 4, Texte.LabelNennkaelteleistung, Texte.EinheitKw, null, d.Nennkaelteleistung, w => Feld(d, () => d.Nennkaelteleistung = w));
            // The EER row appears only when Sorption is null. Otherwise slot 5 is left out, and
            // the remaining rows keep their own numbers.
            if (d.Sorption is null)
            {
                Zahlenzeile(inhalt, 5, Texte.LabelNennEer, null, null, d.NennEer, w => Feld(d, () => d.NennEer = w));
            }
            // The entries and the selected position both come from KaeltemittelListe and the
            // record's current refrigerant. A change goes to BeiKaeltemittel instead of the plain
            // Feld setter.
            Auswahlzeile(inhalt, 6, Texte.LabelKaeltemittel,
                KaeltemittelLesung.Eintraege(KaeltemittelListe, d.Kaeltemittel, Texte),
                Texte.KaeltemittelKeins,
                KaeltemittelLesung.Platz(KaeltemittelListe, d.Kaeltemittel),
                w => BeiKaeltemittel(d, w));
            // The Kaeltemittellesung fragment is placed directly under the refrigerant selector,
            // inside the same grid.
            inhalt.AddContent(7, Kaeltemittellesung(d, true));
            Auswahlzeile(inhalt, 8, Texte.LabelRueckkuehlart, Rueckkuehleintraege, Texte.RueckkuehlartKeine, d.RueckkuehlartIndex,
                w => Feld(d, () => d.RueckkuehlartIndex = w));
            Zahlenzeile(inhalt, 9, Texte.LabelMindestteillast, Texte.EinheitProzent, null, d.Mindestteillast, w => Feld(d, () => d.Mindestteillast = w));
            Zahlenzeile(inhalt, 10, Texte.LabelHilfsstrom, Texte.EinheitKw, Texte.HilfsstromLeer, d.Hilfsstrom, w => Feld(d, () => d.Hilfsstrom = w));
            Zahlenzeile(inhalt, 11, Texte.LabelKaltwasserMin, Texte.EinheitGradC, null, d.KaltwasserMin, w => Feld(d, () => d.KaltwasserMin = w));
            Auswahlzeile(inhalt, 12, Texte.LabelGeraeteart, Eintraege(Texte.Geraetearten), Texte.GeraeteartAusRueckkuehlung, d.GeraeteartIndex,
                w => Feld(d, () => d.GeraeteartIndex = w));
            Zahlenzeile(inhalt, 13, Texte.LabelGwp, null, null, d.Gwp, w => Feld(d, () => d.Gwp = w));
            Zahlenzeile(inhalt, 14, Texte.LabelFuellmenge, Texte.EinheitKg, null, d.Fuellmenge, w => Feld(d, () => d.Fuellmenge = w));
            Auswahlzeile(inhalt, 15, Texte.LabelSaisonArt, Eintraege(Texte.SaisonArten), Texte.SaisonArtKeine, d.SaisonArtIndex,
                w => Feld(d, () => d.SaisonArtIndex = w));
            Zahlenzeile(inhalt, 16, Texte.LabelSaisonkennzahl, null, null, d.Saisonkennzahl, w => Feld(d, () => d.Saisonkennzahl = w));
        }));
        __builder.CloseComponent();
        // The hint banner follows the grid and is rendered only when
        // FreikuehlungGruppe.LuftVerlangt returns true for this record.
        if (FreikuehlungGruppe.LuftVerlangt(d))
        {
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "epos-fk-luft");
            __builder.OpenComponent<Warnbanner>(4);
            __builder.AddComponentParameter(5, "Stufe", WarnStufe.Hinweis);
            __builder.AddComponentParameter(6, "Text", Texte.Freikuehlung.HinweisLuft);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
    };

    /// <summary>
    /// The region scopes the inner numbers 0 to 3 under platz, so several Textzeile calls in one
    /// parent fragment do not collide.
    /// </summary>
    private void Textzeile(RenderTreeBuilder builder, int platz, string bezeichnung, string wert, Action<string> setzen)
    {
        builder.OpenRegion(platz);
        builder.OpenComponent<Textfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Wert", wert);
        builder.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<string>(this, setzen));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Einheit and Platzhalter are added only when they are non-null, so a null leaves the
    /// Zahlenfeld parameter unset. The label text is reused as Feldname.
    /// </summary>
    private void Zahlenzeile(RenderTreeBuilder builder, int platz, string bezeichnung, string? einheit, string? platzhalter, double? wert, Action<double?> setzen)
    {
        builder.OpenRegion(platz);
        builder.OpenComponent<Zahlenfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        if (einheit is not null)
        {
            builder.AddComponentParameter(2, "Einheit", einheit);
        }
        builder.AddComponentParameter(3, "Feldname", bezeichnung);
        if (platzhalter is not null)
        {
            builder.AddComponentParameter(4, "Platzhalter", platzhalter);
        }
        builder.AddComponentParameter(5, "Wert", wert);
        builder.AddComponentParameter(6, "WertChanged", EventCallback.Factory.Create<double?>(this, setzen));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders nothing when Kennlinienbilder is null. The selected tab is held in _kennlinienreiter
    /// and written back through AktivChanged.
    /// </summary>
    private RenderFragment Kennlinienbild(KaeltemaschineDaten d) => __builder =>
    {
        if (Kennlinienbilder is null)
        {
            return;
        }
        KaeltemaschineKennlinienbilder bilder = BilderZu(d);
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-kaeltemaschine-kennlinienbild");
        __builder.OpenComponent<Reiter>(2);
        __builder.AddComponentParameter(3, "Bezeichnung", Texte.KennlinienbildBezeichnung);
        __builder.AddComponentParameter(4, "Kennung", "km-kennlinie");
        __builder.AddComponentParameter(5, "Aktiv", _kennlinienreiter);
        __builder.AddComponentParameter(6, "AktivChanged", EventCallback.Factory.Create<string>(this, (string wert) => _kennlinienreiter = wert));
        __builder.AddAttribute(7, "KindInhalt", (RenderFragment)(blaetter =>
        {
            // Each sheet gets a fixed key, a title and one of the two cached models. The models
            // come from a single BilderZu call made before the tabs are built.
            Reiterblattzeile(blaetter, 0, "EER", Texte.ReiterEer, bilder.Eer, "km-kennlinie-eer");
            Reiterblattzeile(blaetter, 1, "LEISTUNG", Texte.ReiterLeistung, bilder.Leistung, "km-kennlinie-leistung");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private void Reiterblattzeile(RenderTreeBuilder builder, int platz, string schluessel, string titel, Zeichenmodell modell, string kennung)
    {
        builder.OpenRegion(platz);
        builder.OpenComponent<Reiterblatt>(0);
        builder.AddComponentParameter(1, "Schluessel", schluessel);
        builder.AddComponentParameter(2, "Titel", titel);
        builder.AddAttribute(3, "KindInhalt", (RenderFragment)(blatt =>
        {
            blatt.OpenComponent<DiagrammSvg>(0);
            blatt.AddComponentParameter(1, "Modell", modell);
            blatt.AddComponentParameter(2, "Kennung", kennung);
            blatt.AddComponentParameter(3, "Bezeichnung", titel);
            blatt.AddComponentParameter(4, "PlatzhalterText", Texte.PlatzhalterKennlinienbild);
            blatt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Returns cached diagram models for the record, or KaeltemaschineKennlinienbilder.Leer when no
    /// Kennlinienbilder source is set.
    /// </summary>
    private KaeltemaschineKennlinienbilder BilderZu(KaeltemaschineDaten d)
    {
        if (Kennlinienbilder is null)
        {
            return KaeltemaschineKennlinienbilder.Leer;
        }
        string schluessel = Kennlinienabzug(d);
        // A hit needs both the same record key and an unchanged signature. After an edit that
        // changes the signature, the entry is rebuilt and overwritten.
        if (_kennlinienbilder.TryGetValue(d, out var vorher) && vorher.Signatur == schluessel)
        {
            return vorher.Bilder;
        }
        // The cache is cleared only once it holds 9 or more entries, before the new one is stored.
        // For example, 8 entries grow to 9, and the next miss on a new record drops all 9 and
        // leaves 1.
        if (_kennlinienbilder.Count > 8)
        {
            _kennlinienbilder.Clear();
        }
        // A null result is stored as Leer, so the source is not called again for this record until
        // its signature changes.
        KaeltemaschineKennlinienbilder bilder = Kennlinienbilder(d) ?? KaeltemaschineKennlinienbilder.Leer;
        _kennlinienbilder[d] = (schluessel, bilder);
        return bilder;
    }
}
