/*
 * Lists the surfaces that have no building component and the gaps in the envelope, and lets the
 * user create components for them, attach a surface to an existing component, or apply group
 * assignments. The Weg parameter supplies the state through Lesen() and carries out every action.
 * Each action goes through Ausfuehren, which replaces the state through Zeigen, shows the returned
 * message and raises Geaendert on success. The render tree is built by hand, and Inhalt rebuilds
 * _sammelNachSchluessel on each pass. Schlussleiste, Schlussaktionen and Gruppendetail read that
 * map, so the content must render before the footer.
 */
namespace EPOS.UI.Bausteine
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;
  using EPOS.UI.Dialoge.Bedarf;
  using Microsoft.AspNetCore.Components;
  using Microsoft.AspNetCore.Components.Rendering;
  using Microsoft.AspNetCore.Components.Web;

  /// <summary>
  /// Fehlende Bauteile: Flächen und Hüllenlücken ohne Bauteil anlegen,
  /// einem Bauteil zuordnen oder gruppenweise übernehmen.
  /// </summary>
  public class FehlendeBauteile : ComponentBase
  {
    /// <summary>
    /// Source of the displayed state and target of every action. OnParametersSet reloads only when
    /// a different instance is passed in; assigning the same object again does not re-read it.
    /// </summary>
    [Parameter][EditorRequired]
    public FehlendeBauteileWeg Weg { get; set; } = new();
    /// <summary>
    /// When wired, a SpeichernLeiste is drawn at the bottom. The component then shows no take-over
    /// button of its own, and cancelling or closing calls this.
    /// </summary>
    [Parameter] public EventCallback Geschlossen { get; set; }
    /// <summary>
    /// Raised by Ausfuehren only when the action's outcome reports Ok, after the new state has been
    /// applied.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Keine eigene Titelzeile, wenn der Wirt sie hat (MPB).</summary>
    [Parameter] public bool OhneTitel { get; set; }

    /// <summary>
    /// Der Kopf steht im Dialogkopf des Wirts; die Komponente zeichnet
    /// dann keinen eigenen.
    /// </summary>
    [Parameter] public bool KopfImWirt { get; set; }
    /// <summary>
    /// Passed unchanged to InfoKnopf as its Schluessel parameter.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Modellpruefung.dlg_FehlendeBauteile";

    /// <summary>
    /// Sprung des Viewers zu den Dreiecken einer Fläche. Ohne Verdrahtung
    /// fehlt der Knopf.
    /// </summary>
    [Parameter] public EventCallback<FehlbtAnsichtSprung> Ansicht { get; set; }

    /// <summary>
    /// The state last passed to Zeigen. It is null before the first parameters arrive and whenever
    /// Weg.Lesen() or an action returned none.
    /// </summary>
    public FehlendeBauteileStand Stand => _stand;
    /// <summary>
    /// Key of the surface row last clicked or acted on. Zeigen resets it when the new state no
    /// longer contains that surface.
    /// </summary>
    public string Markiert => _markiert;

    /// <summary>
    /// The Weg instance whose state is currently shown. It is compared by reference so that
    /// re-renders of the parent do not discard ticks, targets and the message.
    /// </summary>
    private FehlendeBauteileWeg _gezeigterWeg;
    private FehlendeBauteileStand _stand;
    /// <summary>
    /// Keys of the ticked gap rows in the envelope table. Zeigen refills it with every gap, so all
    /// gaps start ticked after each load or action.
    /// </summary>
    private readonly HashSet<string> _haken = new(StringComparer.Ordinal);
    /// <summary>
    /// Target component id chosen per surface key in the row drop-down. It is read by Anhaengen and
    /// emptied by Zeigen whenever the state is replaced.
    /// </summary>
    private readonly Dictionary<string, int> _ziel = new(StringComparer.Ordinal);
    private string _meldung = "";
    private string _markiert;           // Fläche, die zuletzt angeklickt wurde
    /// <summary>
    /// True while Ausfuehren runs a step. It disables the action buttons and makes a second call to
    /// Ausfuehren return without doing anything.
    /// </summary>
    private bool _laeuft;
    private string _filter;             // Schalter über der Sammelzuordnung
    /// <summary>
    /// GetValueOrDefault turns null into false, so the list of ungrouped surfaces stays closed
    /// until the user opens it.
    /// </summary>
    private bool? _einzeln;             // bleibt der Benutzerwille; sonst greift der Standard
    private bool _innenOffen;           // Klappe der Innengruppen
    private bool _angelegteOffen;       // Klappe "bereits angelegt"
    /// <summary>
    /// Last selection reported by the outer Sammelzuordnung through AuswahlMerken. It feeds the
    /// chosen-surface count on the take-over buttons and is what GruppenUebernehmen applies.
    /// </summary>
    private SammelzuordnungErgebnis _auswahl;
    /// <summary>
    /// Captured reference to the root section. OnAfterRenderAsync moves focus back to it after a
    /// row button was used.
    /// </summary>
    private ElementReference _wurzel;
    private bool _fokusZurWurzel;
    /// <summary>
    /// Null means the default applies, worked out in Inhalt; once toggled, the stored value wins.
    /// </summary>
    private bool? _huelleOffen;         // ohne Benutzerwillen offen, solange keine Fläche fehlt

    // Sammelzuordnung nach Schlüssel - dieselbe Zeilenliste steht der Box
    // als Detail zur Verfügung.
    private Dictionary<string, FehlbtSammelgruppe> _sammelNachSchluessel = new(StringComparer.Ordinal);

    /// <summary>
    /// Texts for the outer assignment box, taken from resources with built-in fallbacks. Inhalt
    /// overwrites Leer on every render to match the state. KnopfUebernehmen and
    /// SperreNichtsGewaehlt are not set here, so Schlussleiste and Uebernahmeknopf use whatever
    /// SammelzuordnungTexte gives them by default.
    /// </summary>
    private SammelzuordnungTexte SammelTexte { get; } = new()
    {
      EinheitEins = WindowsFormsApplication1.MyResource.Resource.FBT_FLAECHE_EINS ?? "{0} Fläche",
      EinheitMehr = WindowsFormsApplication1.MyResource.Resource.FBT_FLAECHE_MEHR ?? "{0} Flächen",
      KnopfZuruecknehmen = WindowsFormsApplication1.MyResource.Resource.FBT_BTN_LETZTE_ZURUECK ?? "Letzte Änderung zurücknehmen",
      ZurueckGesperrt = WindowsFormsApplication1.MyResource.Resource.FBT_ZURUECK_GESPERRT ?? "",
      Leer = WindowsFormsApplication1.MyResource.Resource.FBT_KEINE_FLAECHE ?? "",
    };

    /// <summary>
    /// A separate instance for the inner groups, so the Leer text that Inhalt rewrites on
    /// SammelTexte does not change this box. KnopfUebernehmen falls back to the plain "{0}" format.
    /// </summary>
    private SammelzuordnungTexte InnenTexte { get; } = new()
    {
      EinheitEins = WindowsFormsApplication1.MyResource.Resource.FBT_FLAECHE_EINS ?? "{0} Fläche",
      EinheitMehr = WindowsFormsApplication1.MyResource.Resource.FBT_FLAECHE_MEHR ?? "{0} Flächen",
      KnopfUebernehmen = WindowsFormsApplication1.MyResource.Resource.FBT_INNEN_KNOPF ?? "{0}",
      KnopfZuruecknehmen = WindowsFormsApplication1.MyResource.Resource.FBT_BTN_LETZTE_ZURUECK ?? "Letzte Änderung zurücknehmen",
      ZurueckGesperrt = WindowsFormsApplication1.MyResource.Resource.FBT_ZURUECK_GESPERRT ?? "",
      Leer = WindowsFormsApplication1.MyResource.Resource.FBT_LEER_ANGELEGT ?? "",
    };

    /// <summary>
    /// Draws the header unless the host has it, then either the not-read alert or the content, then
    /// the message line, and finally the footer. The footer comes last because it depends on the
    /// group map that Inhalt has just rebuilt.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
      builder.OpenElement(0, "section");
      builder.AddAttribute(1, "class", "epos-dialog epos-fehlbt");
      builder.AddAttribute(2, "aria-label", WindowsFormsApplication1.MyResource.Resource.FBT_TITEL);
      builder.AddAttribute(3, "data-test", "fehlbt");
      builder.AddAttribute(4, "tabindex", "-1");
      // Stores the root element each render so that FocusAsync can target it later.
      builder.AddElementReferenceCapture(5, wert => _wurzel = wert);
      if (!KopfImWirt)
        Kopf(builder, 6);
      // A null state means there is nothing to list. The alert replaces the content, while the
      // footer still renders.
      if (_stand == null)
      {
        builder.OpenElement(7, "p");
        builder.AddAttribute(8, "class", "epos-kond-feldmeldung");
        builder.AddAttribute(9, "role", "alert");
        builder.AddContent(10, WindowsFormsApplication1.MyResource.Resource.MPB_MSG_NICHT_GELESEN);
        builder.CloseElement();
      }
      else
      {
        Inhalt(builder, 11);
      }
      // The status line appears only when an action or a blocked button has left a message.
      if (_meldung.Length > 0)
      {
        builder.OpenElement(12, "p");
        builder.AddAttribute(13, "class", "epos-leisezeile epos-fehlbt-meldung");
        builder.AddAttribute(14, "role", "status");
        builder.AddAttribute(15, "data-test", "fehlbt-meldung");
        builder.AddContent(16, _meldung);
        builder.CloseElement();
      }
      Schlussleiste(builder, 17);
      builder.CloseElement();
    }

    /// <summary>
    /// Each helper opens a region at the caller's sequence number, so its own sequence numbers can
    /// start again at 0 without clashing with those of the caller.
    /// </summary>
    private void Kopf(RenderTreeBuilder builder, int seq)
    {
      builder.OpenRegion(seq);
      builder.OpenElement(0, "div");
      // The modifier class is added only without a title. Otherwise the class list ends with a
      // harmless trailing space.
      builder.AddAttribute(1, "class", "epos-dialog-kopf epos-fehlbt-kopf " + (OhneTitel ? "epos-dialog-kopf--ohnetitel" : ""));
      if (!OhneTitel)
      {
        builder.OpenElement(2, "h1");
        builder.AddAttribute(3, "class", "epos-dialog-titel");
        builder.AddContent(4, WindowsFormsApplication1.MyResource.Resource.FBT_TITEL);
        builder.CloseElement();
      }
      // The state's Kopf text is shown beside the title only when it is non-empty.
      if (!string.IsNullOrEmpty(_stand?.Kopf))
      {
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "epos-leisezeile");
        builder.AddContent(7, _stand.Kopf);
        builder.CloseElement();
      }
      builder.OpenComponent<InfoKnopf>(8);
      builder.AddComponentParameter(9, "Schluessel", HilfeSchluessel);
      builder.AddComponentParameter(10, "StandardKurztext", WindowsFormsApplication1.MyResource.Resource.FBT_HILFE_KURZ);
      builder.CloseComponent();
      builder.CloseElement();
      builder.CloseRegion();
    }

    /// <summary>
    /// Asks Weg for the counters and the outer and inner groups. It applies the kind filter to the
    /// outer groups only, builds the key map from them, and then adds inner groups whose key is not
    /// taken yet. Next it draws the outer box, the inner area, the ungrouped surfaces split into
    /// not yet created and created, and finally the envelope gaps.
    /// </summary>
    private void Inhalt(RenderTreeBuilder builder, int seq)
    {
      builder.OpenRegion(seq);
      var zaehler = Weg.Zaehler(_stand);
      var haupt = Weg.Sammelgruppen(_stand, WindowsFormsApplication1.Lueckenrang.Aussen);
      // The kind of a group is the Art of its first row. Groups without rows contribute nothing,
      // and duplicates collapse, so two groups of "Wand" and one of "Dach" give two kinds.
      var arten = haupt.Select(g => Gruppenart(g)).Where(a => a.Length > 0).Distinct(StringComparer.Ordinal).ToList();
      // A null filter keeps every outer group. Otherwise only groups whose first row has the
      // chosen Art are kept.
      var gruppen = haupt.Where(g => _filter == null || Gruppenart(g) == _filter).ToList();
      // The outer group keys must be unique, because ToDictionary throws on a repeated key. The
      // map is rebuilt here on every render.
      _sammelNachSchluessel = gruppen.ToDictionary(g => g.Schluessel, StringComparer.Ordinal);
      var innen = Weg.Sammelgruppen(_stand, WindowsFormsApplication1.Lueckenrang.Innen);
      // TryAdd keeps the outer group when an inner group has the same key. Inner groups are added
      // whether or not the filter matches them.
      foreach (var g in innen)
        _sammelNachSchluessel.TryAdd(g.Schluessel, g);

      // With no source and no surfaces, only a short hint is shown instead of the assignment box.
      if (!_stand.MitQuelle && _stand.Flaechen.Count == 0)
      {
        builder.OpenElement(0, "p");
        builder.AddAttribute(1, "class", "epos-leisezeile");
        builder.AddAttribute(2, "data-test", "fehlbt-ohne-quelle");
        builder.AddContent(3, WindowsFormsApplication1.MyResource.Resource.FBT_OHNE_QUELLE);
        builder.CloseElement();
      }
      else
      {
        builder.OpenElement(4, "p");
        builder.AddAttribute(5, "class", "epos-fehlbt-erklaer");
        builder.AddAttribute(6, "data-test", "fehlbt-erklaer");
        builder.AddContent(7, WindowsFormsApplication1.MyResource.Resource.FBT_ERKLAER);
        builder.CloseElement();
        // The silent-creation line appears only when Weg reports at least one silently created
        // surface.
        if (Weg.StillAngelegt > 0)
          Stillzeile(builder, 8);
        // Picks the empty-box text: none when there are no surfaces at all, the already-created
        // text when every surface is created, and otherwise the text pointing to single handling.
        SammelTexte.Leer = _stand.Flaechen.Count == 0
          ? WindowsFormsApplication1.MyResource.Resource.FBT_KEINE_FLAECHE ?? ""
          : _stand.Flaechen.All(f => Weg.IstAngelegt(f))
            ? WindowsFormsApplication1.MyResource.Resource.FBT_LEER_ANGELEGT ?? ""
            : WindowsFormsApplication1.MyResource.Resource.FBT_LEER_EINZELN ?? "";
        builder.OpenComponent<Sammelzuordnung>(9);
        // Only the filtered outer groups are handed to the box. The inner groups have their own
        // box in Innenbereich.
        builder.AddComponentParameter(10, "Gruppen", gruppen.Select(g => g.AlsSammelgruppe()).ToList());
        builder.AddComponentParameter(11, "Texte", SammelTexte);
        builder.AddComponentParameter(12, "Lueckenzahl", (int?)zaehler.FlaechenOhneBauteil);
        // The box reports each change of selection. The selection is only stored here and is
        // applied later from the footer.
        builder.AddComponentParameter(13, "AuswahlGeaendert", EventCallback.Factory.Create<SammelzuordnungErgebnis>(this, AuswahlMerken));
        builder.AddComponentParameter(14, "Gruppendetail", Gruppendetail);
        builder.AddComponentParameter(15, "Titel", WindowsFormsApplication1.MyResource.Resource.FBT_FLAECHEN_TITEL);
        builder.AddComponentParameter(16, "Zaehler", zaehler.Kurztext);
        builder.AddComponentParameter(17, "ZaehlerTestkennung", "fehlbt-zaehler");
        // The filter drop-down goes into the box header only when at least two distinct kinds
        // exist. With a single kind there would be nothing to choose.
        builder.AddComponentParameter(18, "KopfZusatz", arten.Count > 1 ? Filter(arten) : null);
        builder.AddComponentParameter(19, "Ruecknahme", EventCallback.Factory.Create(this, new Func<Task>(ZurueckKlick)));
        // Evaluated on each render, so the undo button's blocked state follows Weg after every
        // action.
        builder.AddComponentParameter(20, "KannZuruecknehmen", Weg.KannZuruecknehmen());
        builder.AddComponentParameter(21, "RuecknahmeTestkennung", "fehlbt-zurueck");
        builder.CloseComponent();
      }

      if (innen.Count > 0)
        Innenbereich(builder, 22, innen);

      // Uses the unfiltered outer groups plus the inner groups, so a surface counts as grouped
      // even when the filter hides its group.
      var uebrige = Uebrige(haupt.Concat(innen).ToList());
      // The created and the not yet created ungrouped surfaces get separate collapsible lists.
      // Both lists honour the kind filter through Uebrige.
      var angelegte = uebrige.Where(f => Weg.IstAngelegt(f)).ToList();
      uebrige = uebrige.Where(f => !Weg.IstAngelegt(f)).ToList();

      if (uebrige.Count > 0)
      {
        var einzeln = _einzeln.GetValueOrDefault();
        // The toggle captures the value as rendered and stores its opposite, which turns the null
        // default into an explicit user choice.
        Klappe(builder, 23, "epos-knopf epos-fehlbt-klappe", "fehlbt-einzeln", einzeln, () => { _einzeln = !einzeln; },
          string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.FBT_EINZELN_UEBRIGE_KLAPPE ?? "Flächen ohne Gruppe ({0})", uebrige.Count));
        if (einzeln)
          builder.AddContent(24, Zeilentabelle(uebrige));
      }

      if (angelegte.Count > 0)
      {
        // Closed by default, because _angelegteOffen starts as false.
        var zeigen = _angelegteOffen;
        Klappe(builder, 25, "epos-knopf epos-fehlbt-klappe", "fehlbt-angelegt-klappe", zeigen, () => { _angelegteOffen = !zeigen; },
          string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.FBT_ANGELEGT_KLAPPE ?? "bereits angelegt ({0})", angelegte.Count));
        if (zeigen)
          builder.AddContent(26, Zeilentabelle(angelegte));
      }

      if (_stand.Luecken.Count > 0)
      {
        // With no user choice, the gap list is open only when no surface is missing. Zero surfaces
        // gives open, and one or more gives closed, until the user toggles it.
        var offen = _huelleOffen ?? (_stand.Flaechen.Count == 0);
        Klappe(builder, 27, "epos-knopf epos-fehlbt-klappe", "fehlbt-huelle-klappe", offen, () => { _huelleOffen = !offen; },
          string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.FBT_HUELLE_KLAPPE, _stand.Luecken.Count));
        if (offen)
          Huelle(builder, 28);
      }
      builder.CloseRegion();
    }

    /// <summary>
    /// Reads the count and the undo permission once per render. The button is never truly disabled,
    /// only marked aria-disabled, so a click still reaches StillZurueckKlick, which explains a
    /// blocked undo with a message.
    /// </summary>
    private void Stillzeile(RenderTreeBuilder builder, int seq)
    {
      var anzahl = Weg.StillAngelegt;
      var kann = Weg.KannStillZuruecknehmen;
      builder.OpenRegion(seq);
      builder.OpenElement(0, "p");
      builder.AddAttribute(1, "class", "epos-fehlbt-still");
      builder.AddAttribute(2, "role", "status");
      builder.AddAttribute(3, "data-test", "fehlbt-still");
      builder.OpenElement(4, "span");
      builder.AddContent(5, string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.FBT_STILL_HINWEIS, anzahl));
      builder.CloseElement();
      builder.AddContent(6, " ");
      builder.OpenElement(7, "button");
      builder.AddAttribute(8, "type", "button");
      builder.AddAttribute(9, "class", "epos-knopf epos-fehlbt-still-zurueck");
      builder.AddAttribute(10, "data-test", "fehlbt-still-zurueck");
      builder.AddAttribute(11, "aria-disabled", kann ? null : "true");
      builder.AddAttribute(12, "title", kann ? null : WindowsFormsApplication1.MyResource.Resource.FBT_STILL_SPERRE);
      builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(StillZurueckKlick)));
      builder.AddContent(14, string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.FBT_STILL_ZURUECK, anzahl));
      builder.CloseElement();
      builder.CloseElement();
      builder.CloseRegion();
    }

    /// <summary>
    /// Sums the surfaces of all inner groups for the toggle label, so groups of 2, 4 and 1 show 7
    /// surfaces. The box is drawn only while open.
    /// </summary>
    private void Innenbereich(RenderTreeBuilder builder, int seq, IReadOnlyList<FehlbtSammelgruppe> innen)
    {
      var offen = _innenOffen;
      var flaechen = innen.Sum(g => g.Anzahl);
      builder.OpenRegion(seq);
      builder.OpenElement(0, "section");
      builder.AddAttribute(1, "class", "epos-fehlbt-innen");
      builder.AddAttribute(2, "data-test", "fehlbt-innen");
      builder.AddAttribute(3, "aria-label", WindowsFormsApplication1.MyResource.Resource.FBT_INNEN_TITEL);
      Klappe(builder, 4, "epos-knopf epos-fehlbt-klappe epos-fehlbt-innen-klappe", "fehlbt-innen-klappe", offen, () => { _innenOffen = !offen; },
        string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.FBT_INNEN_KLAPPE, FehlbtSammelgruppe.Flaechenzahl(flaechen)));
      if (offen)
      {
        builder.OpenElement(5, "p");
        builder.AddAttribute(6, "class", "epos-leisezeile");
        builder.AddAttribute(7, "data-test", "fehlbt-innen-erklaer");
        builder.AddContent(8, WindowsFormsApplication1.MyResource.Resource.FBT_INNEN_ERKLAER);
        builder.CloseElement();
        builder.OpenComponent<Sammelzuordnung>(9);
        builder.AddComponentParameter(10, "Gruppen", innen.Select(g => g.AlsSammelgruppe()).ToList());
        builder.AddComponentParameter(11, "Texte", InnenTexte);
        // Here the box gets Uebernehmen instead of AuswahlGeaendert. An inner selection is applied
        // at once through InnenUebernehmen and never goes through _auswahl or the footer.
        builder.AddComponentParameter(12, "Uebernehmen", EventCallback.Factory.Create<SammelzuordnungErgebnis>(this, InnenUebernehmen));
        builder.AddComponentParameter(13, "Gruppendetail", Gruppendetail);
        builder.AddComponentParameter(14, "Titel", WindowsFormsApplication1.MyResource.Resource.FBT_INNEN_TITEL);
        builder.AddComponentParameter(15, "Zaehler", FehlbtSammelgruppe.Flaechenzahl(flaechen));
        builder.AddComponentParameter(16, "ZaehlerTestkennung", "fehlbt-innen-zaehler");
        builder.AddComponentParameter(17, "RuecknahmeTestkennung", "fehlbt-innen-zurueck");
        builder.CloseComponent();
      }
      builder.CloseElement();
      builder.CloseRegion();
    }

    /// <summary>
    /// Renders a toggle button with aria-expanded and a decorative arrow. The umschalten action
    /// flips the related field, and the component then renders again, so the section opens or
    /// closes.
    /// </summary>
    private void Klappe(RenderTreeBuilder builder, int seq, string klasse, string kennung, bool offen, Action umschalten, string text)
    {
      builder.OpenRegion(seq);
      builder.OpenElement(0, "button");
      builder.AddAttribute(1, "type", "button");
      builder.AddAttribute(2, "class", klasse);
      builder.AddAttribute(3, "aria-expanded", offen ? "true" : "false");
      builder.AddAttribute(4, "data-test", kennung);
      builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, umschalten));
      builder.OpenElement(6, "span");
      builder.AddAttribute(7, "aria-hidden", "true");
      builder.AddContent(8, offen ? "▾" : "▸");
      builder.CloseElement();
      builder.AddContent(9, " ");
      builder.AddContent(10, text);
      builder.CloseElement();
      builder.CloseRegion();
    }

    // Die Lückenliste der Hülle; die Ampel steht vor dem Befund.
    private void Huelle(RenderTreeBuilder builder, int seq)
    {
      // Draws the gap table. The first header cell is empty because that column holds the
      // checkboxes. Each row reports its key and a yellow or red light depending on Hinweis. Below
      // the table are buttons to create the ticked gaps or all gaps.
      builder.OpenRegion(seq);
      builder.OpenElement(0, "table");
      builder.AddAttribute(1, "class", "epos-fehlbt-liste");
      builder.AddAttribute(2, "data-test", "fehlbt-luecken");
      builder.OpenElement(3, "thead");
      builder.OpenElement(4, "tr");
      builder.OpenElement(5, "th");
      builder.CloseElement();
      builder.OpenElement(6, "th");
      builder.AddContent(7, WindowsFormsApplication1.MyResource.Resource.FBT_SP_ZONE);
      builder.CloseElement();
      builder.OpenElement(8, "th");
      builder.AddContent(9, WindowsFormsApplication1.MyResource.Resource.FBT_SP_BEFUND);
      builder.CloseElement();
      builder.OpenElement(10, "th");
      builder.AddContent(11, WindowsFormsApplication1.MyResource.Resource.FBT_SP_ART);
      builder.CloseElement();
      builder.OpenElement(12, "th");
      builder.AddAttribute(13, "class", "epos-fehlbt-zahl");
      builder.AddContent(14, WindowsFormsApplication1.MyResource.Resource.FBT_SP_FLAECHE);
      builder.CloseElement();
      builder.OpenElement(15, "th");
      builder.AddContent(16, WindowsFormsApplication1.MyResource.Resource.FBT_SP_RAND);
      builder.CloseElement();
      builder.OpenElement(17, "th");
      builder.AddContent(18, WindowsFormsApplication1.MyResource.Resource.FBT_SP_NACHBAR);
      builder.CloseElement();
      builder.OpenElement(19, "th");
      builder.AddContent(20, WindowsFormsApplication1.MyResource.Resource.FBT_SP_VORSCHLAG);
      builder.CloseElement();
      builder.CloseElement();
      builder.CloseElement();
      builder.OpenElement(21, "tbody");
      foreach (var z in _stand.Luecken)
      {
        builder.OpenElement(22, "tr");
        builder.AddAttribute(23, "data-test", "fehlbt-luecke");
        builder.AddAttribute(24, "data-zeile", z.Schluessel);
        builder.AddAttribute(25, "data-ampel", z.Hinweis ? "gelb" : "rot");
        builder.OpenElement(26, "td");
        builder.OpenElement(27, "input");
        builder.AddAttribute(28, "type", "checkbox");
        // Bound to _haken, so ticks survive re-renders but are reset whenever Zeigen replaces the
        // state.
        builder.AddAttribute(29, "checked", _haken.Contains(z.Schluessel));
        builder.AddAttribute(30, "aria-label", z.Zone);
        // Only a boolean true ticks the row. Any other value unticks it.
        builder.AddAttribute(31, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => Haken(z.Schluessel, e.Value is bool an && an)));
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(32, "td");
        builder.AddContent(33, z.Zone);
        builder.CloseElement();
        builder.OpenElement(34, "td");
        builder.AddAttribute(35, "title", z.Code);
        builder.OpenElement(36, "span");
        builder.AddAttribute(37, "class", "epos-fehlbt-ampel");
        builder.AddAttribute(38, "data-ampel", z.Hinweis ? "gelb" : "rot");
        builder.AddAttribute(39, "aria-hidden", "true");
        builder.CloseElement();
        builder.AddContent(40, z.Text);
        if (z.Hinweis)
        {
          builder.OpenElement(41, "span");
          builder.AddAttribute(42, "class", "epos-leisezeile epos-fehlbt-hinweis");
          builder.AddAttribute(43, "data-test", "fehlbt-hinweis");
          builder.AddContent(44, WindowsFormsApplication1.MyResource.Resource.FBT_HINWEIS_UNBEHEIZT);
          builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenElement(45, "td");
        builder.AddContent(46, z.Art);
        builder.CloseElement();
        builder.OpenElement(47, "td");
        builder.AddAttribute(48, "class", "epos-fehlbt-zahl");
        builder.AddContent(49, z.Flaeche);
        builder.CloseElement();
        builder.OpenElement(50, "td");
        builder.AddContent(51, z.Randbedingung);
        builder.CloseElement();
        builder.OpenElement(52, "td");
        builder.AddContent(53, z.Nachbarzone);
        builder.CloseElement();
        builder.OpenElement(54, "td");
        builder.AddAttribute(55, "data-test", "fehlbt-vorschlag");
        builder.AddContent(56, z.Vorschlag);
        builder.CloseElement();
        builder.CloseElement();
      }
      builder.CloseElement();
      builder.CloseElement();
      builder.OpenElement(57, "div");
      builder.AddAttribute(58, "class", "epos-fehlbt-leiste");
      builder.OpenElement(59, "button");
      builder.AddAttribute(60, "type", "button");
      builder.AddAttribute(61, "class", "epos-knopf");
      builder.AddAttribute(62, "data-test", "fehlbt-ausgewaehlte");
      // Creating the selected gaps needs at least one tick and no action in progress.
      builder.AddAttribute(63, "disabled", _haken.Count == 0 || _laeuft);
      builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(AusgewaehlteAnlegen)));
      builder.AddContent(65, WindowsFormsApplication1.MyResource.Resource.FBT_BTN_AUSGEWAEHLTE);
      builder.CloseElement();
      builder.AddContent(66, " ");
      builder.OpenElement(67, "button");
      builder.AddAttribute(68, "type", "button");
      builder.AddAttribute(69, "class", "epos-knopf");
      builder.AddAttribute(70, "data-test", "fehlbt-alle");
      builder.AddAttribute(71, "disabled", _laeuft);
      // Creating all gaps ignores the ticks and is blocked only while an action runs.
      builder.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(AlleAnlegen)));
      builder.AddContent(73, WindowsFormsApplication1.MyResource.Resource.FBT_BTN_ALLE);
      builder.CloseElement();
      builder.CloseElement();
      builder.CloseRegion();
    }

    /// <summary>
    /// Chooses one of three footers. With a close callback and groups present, OK applies the group
    /// selection and cancel closes. With a close callback and no groups, there is a single close
    /// button plus the extra actions. Without a close callback, the extra actions go into a plain
    /// bar, and only when a state exists.
    /// </summary>
    private void Schlussleiste(RenderTreeBuilder builder, int seq)
    {
      builder.OpenRegion(seq);
      if (Geschlossen.HasDelegate && _sammelNachSchluessel.Count > 0)
      {
        var gewaehlt = GewaehlteFlaechen;
        builder.OpenComponent<SpeichernLeiste>(0);
        // The OK label is the take-over format filled with the number of chosen surfaces, so a
        // selection covering 5 surfaces shows 5.
        builder.AddComponentParameter(1, "OkText", string.Format(System.Globalization.CultureInfo.CurrentCulture, SammelTexte.KnopfUebernehmen, gewaehlt));
        builder.AddComponentParameter(2, "OkTestkennung", "fehlbt-uebernehmen");
        // With nothing chosen, OK carries a blocking reason and no handler state changes.
        builder.AddComponentParameter(3, "OkSperrgrund", gewaehlt == 0 ? SammelTexte.SperreNichtsGewaehlt : null);
        builder.AddComponentParameter(4, "OkVorAbbrechen", true);
        builder.AddComponentParameter(5, "AbbrechenText", WindowsFormsApplication1.MyResource.Resource.FBT_BTN_ABBRECHEN);
        builder.AddComponentParameter(6, "AbbrechenTestkennung", "fehlbt-schliessen");
        builder.AddComponentParameter(7, "Hinweis", WindowsFormsApplication1.MyResource.Resource.FBT_SCHLUSS_ERKLAER);
        builder.AddComponentParameter(8, "Ergebnis", EventCallback.Factory.Create<bool>(this, new Func<bool, Task>(SchlussErgebnis)));
        builder.CloseComponent();
      }
      else if (Geschlossen.HasDelegate)
      {
        builder.OpenComponent<SpeichernLeiste>(9);
        builder.AddComponentParameter(10, "OkText", WindowsFormsApplication1.MyResource.Resource.FBT_BTN_SCHLIESSEN);
        builder.AddComponentParameter(11, "OkTestkennung", "fehlbt-schliessen");
        builder.AddComponentParameter(12, "MitAbbrechen", false);
        // There is no cancel button in this variant, so the result value is ignored and the close
        // callback is simply raised.
        builder.AddComponentParameter(13, "Ergebnis", EventCallback.Factory.Create<bool>(this, new Func<bool, Task>(_ => Geschlossen.InvokeAsync())));
        builder.AddComponentParameter(14, "Aktionen", Schlussaktionen);
        builder.CloseComponent();
      }
      else if (_stand != null)
      {
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "epos-fehlbt-leiste");
        builder.AddContent(17, Schlussaktionen);
        builder.CloseElement();
      }
      builder.CloseRegion();
    }

    /// <summary>
    /// Reloads only when a new Weg instance arrives. It then clears the old message and shows the
    /// freshly read state, which also resets ticks, targets and, where needed, the marked row.
    /// </summary>
    protected override void OnParametersSet()
    {
      if (ReferenceEquals(_gezeigterWeg, Weg))
        return;
      _gezeigterWeg = Weg;
      _meldung = "";
      Zeigen(Weg.Lesen());
    }

    /// <summary>
    /// FocusAsync(true) asks the browser to focus without scrolling.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
      // Nach einem Zeilenknopf geht der Fokus an die Wurzel zurück, ohne
      // den Rollbereich zu verschieben.
      if (!_fokusZurWurzel)
        return;
      // The flag is cleared before awaiting, so a render that happens during the await does not
      // request focus again.
      _fokusZurWurzel = false;
      await _wurzel.FocusAsync(true);
    }

    /// <summary>
    /// Installs a new state. It clears the ticks and targets and then ticks every gap of the new
    /// state. The group map is emptied only for a null state, because Inhalt, which rebuilds the
    /// map, is skipped in that case and the footer would otherwise still see old groups.
    /// </summary>
    private void Zeigen(FehlendeBauteileStand stand)
    {
      _stand = stand;
      if (stand == null)
        _sammelNachSchluessel.Clear();
      _haken.Clear();
      _ziel.Clear();
      // Jede Lücke ist anfangs angehakt.
      foreach (var l in stand?.Luecken ?? [])
        _haken.Add(l.Schluessel);
      // Keeps the marked row only if a surface with that key still exists in the new state.
      if (_markiert != null && (stand is null || !stand.Flaechen.Any(f => f.Schluessel == _markiert)))
        _markiert = null;
    }

    private void Haken(string schluessel, bool an)
    {
      if (an)
        _haken.Add(schluessel);
      else
        _haken.Remove(schluessel);
    }

    /// <summary>
    /// Parses the option value as an invariant integer. The empty first option fails to parse and
    /// so removes any earlier choice for that surface.
    /// </summary>
    private void Ziel(string schluessel, string wert)
    {
      if (int.TryParse(wert, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var id))
        _ziel[schluessel] = id;
      else
        _ziel.Remove(schluessel);
    }

    /// <summary>
    /// Collects the Vorbelegung of the ticked gaps in the state's order. Ticked keys that no longer
    /// match a gap are ignored. With nothing left, only a message is set.
    /// </summary>
    private Task AusgewaehlteAnlegen()
    {
      var werte = (_stand?.Luecken ?? [])
        .Where(z => _haken.Contains(z.Schluessel))
        .Select(z => z.Vorbelegung)
        .ToList();
      if (werte.Count == 0)
      {
        _meldung = WindowsFormsApplication1.MyResource.Resource.FBT_MSG_KEINE_AUSWAHL;
        return Task.CompletedTask;
      }
      return Ausfuehren(() => Weg.LueckenAnlegen(werte));
    }

    /// <summary>
    /// Takes every gap regardless of ticks. The message case arises only when the state has no
    /// gaps.
    /// </summary>
    private Task AlleAnlegen()
    {
      var werte = (_stand?.Luecken ?? []).Select(z => z.Vorbelegung).ToList();
      if (werte.Count == 0)
      {
        _meldung = WindowsFormsApplication1.MyResource.Resource.FBT_MSG_KEINE_AUSWAHL;
        return Task.CompletedTask;
      }
      return Ausfuehren(() => Weg.LueckenAnlegen(werte));
    }

    /// <summary>
    /// Joins the marker classes and trims them. A marked, created row gives "epos-fehlbt-markiert
    /// epos-fehlbt-angelegt", while a row that is neither gives null, and Blazor then leaves out
    /// the class attribute.
    /// </summary>
    private string Zeilenklasse(FlaecheOhneBauteilZeile f, bool angelegt)
    {
      var wert = ((_markiert == f.Schluessel ? "epos-fehlbt-markiert " : "")
                + (angelegt ? "epos-fehlbt-angelegt" : ""))
               .Trim();
      return wert.Length > 0 ? wert : null;
    }

    /// <summary>
    /// The row is marked and focus is requested even when nothing is created. Weg is called only
    /// with a Vorbelegung and for a surface that is not yet created, which mirrors the button's
    /// disabled rule.
    /// </summary>
    private Task FlaecheAnlegen(FlaecheOhneBauteilZeile f)
    {
      _markiert = f.Schluessel;
      // Nach dem Neuaufbau holt die Wurzel den Fokus zurück.
      _fokusZurWurzel = true;
      return f.Vorbelegung != null && !Weg.IstAngelegt(f)
        ? Ausfuehren(() => Weg.FlaecheAnlegen(f))
        : Task.CompletedTask;
    }

    /// <summary>
    /// Attaching needs both a target chosen in the row drop-down and a Vorbelegung. Otherwise the
    /// component explains this in a message and leaves the state untouched.
    /// </summary>
    private Task Anhaengen(FlaecheOhneBauteilZeile f)
    {
      _markiert = f.Schluessel;
      _fokusZurWurzel = true;
      if (!_ziel.TryGetValue(f.Schluessel, out var id) || f.Vorbelegung == null)
      {
        _meldung = WindowsFormsApplication1.MyResource.Resource.FBT_MSG_KEIN_ZIEL;
        return Task.CompletedTask;
      }
      return Ausfuehren(() => Weg.FlaecheAnhaengen(f, id));
    }

    private Task StillZurueckKlick()
    {
      // Der Knopf bleibt bedienbar; ist die Rücknahme gesperrt, erklärt
      // eine Meldung den Grund.
      if (Weg.KannStillZuruecknehmen)
        return Ausfuehren(Weg.StillZuruecknehmen);
      // Nothing is run, so the state stays and only the message line changes.
      _meldung = WindowsFormsApplication1.MyResource.Resource.FBT_STILL_SPERRE;
      return Task.CompletedTask;
    }

    private Task ZurueckKlick()
    {
      // Der Knopf bleibt bedienbar; ist die Rücknahme gesperrt, erklärt
      // eine Meldung den Grund.
      if (Weg.KannZuruecknehmen())
        return Ausfuehren(Weg.Ruecknahme);
      // As with the silent undo, the blocked case only sets the message.
      _meldung = WindowsFormsApplication1.MyResource.Resource.FBT_ZURUECK_GESPERRT;
      return Task.CompletedTask;
    }

    /// <summary>
    /// Runs one Weg action and stops any overlap through _laeuft. It shows the returned state, or
    /// reads it again when none is returned, and then sets the message. Geaendert is raised only
    /// for a successful outcome. The finally block clears the flag even if the step throws, so the
    /// buttons do not stay locked.
    /// </summary>
    private async Task Ausfuehren(Func<FehlendeBauteileAusgang> schritt)
    {
      if (_laeuft)
        return;
      _laeuft = true;
      try
      {
        var ergebnis = schritt();
        // Replacing the state also resets ticks and targets, so every action starts the next
        // selection afresh.
        Zeigen(ergebnis.Stand ?? Weg.Lesen());
        _meldung = ergebnis.Meldung ?? "";
        if (ergebnis.Ok && Geaendert.HasDelegate)
          await Geaendert.InvokeAsync();
      }
      finally
      {
        _laeuft = false;
      }
    }

    /// <summary>
    /// Evaluated each time it renders. Like the other undo buttons, it is only aria-disabled, so
    /// ZurueckKlick can explain a block.
    /// </summary>
    private RenderFragment Ruecknahmeknopf => builder =>
    {
      var offen = Weg.KannZuruecknehmen();
      builder.OpenElement(0, "button");
      builder.AddAttribute(1, "type", "button");
      builder.AddAttribute(2, "class", "epos-knopf epos-fehlbt-zurueck");
      builder.AddAttribute(3, "data-test", "fehlbt-zurueck");
      builder.AddAttribute(4, "aria-disabled", offen ? null : "true");
      builder.AddAttribute(5, "title", offen ? null : WindowsFormsApplication1.MyResource.Resource.FBT_ZURUECK_GESPERRT);
      builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(ZurueckKlick)));
      builder.AddContent(7, WindowsFormsApplication1.MyResource.Resource.FBT_BTN_LETZTE_ZURUECK);
      builder.CloseElement();
    };

    // Rücknahme nur ohne Sammelgruppen, Übernahme nur ohne Schließen-Leiste.
    private RenderFragment Schlussaktionen => builder =>
    {
      // With groups present, undo is offered inside the assignment box, so the footer adds it only
      // when the map is empty.
      if (_sammelNachSchluessel.Count == 0)
        builder.AddContent(0, Ruecknahmeknopf);
      if (!Geschlossen.HasDelegate)
        builder.AddContent(1, Uebernahmeknopf);
    };

    /// <summary>
    /// OK applies the group selection without closing. Cancel raises the close callback.
    /// </summary>
    private Task SchlussErgebnis(bool ok) => ok ? GruppenUebernehmen() : Geschlossen.InvokeAsync();

    // Filter der Sammelzuordnung nach Art.
    private RenderFragment Filter(IReadOnlyList<string> arten) => builder =>
    {
      // The first option has an empty value and stands for all kinds. Choosing it sets the filter
      // back to null.
      builder.OpenElement(0, "select");
      builder.AddAttribute(1, "class", "epos-feld epos-samz-kopfwahl epos-fehlbt-filter");
      builder.AddAttribute(2, "aria-label", WindowsFormsApplication1.MyResource.Resource.FBT_SAMMEL_FILTER);
      builder.AddAttribute(3, "title", WindowsFormsApplication1.MyResource.Resource.FBT_SAMMEL_FILTER);
      builder.AddAttribute(4, "data-test", "fehlbt-filter");
      // Only a non-empty string sets the filter. The next render then narrows the groups and the
      // ungrouped list.
      builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => { _filter = e.Value is string s && s.Length > 0 ? s : null; }));
      builder.OpenElement(6, "option");
      builder.AddAttribute(7, "value");
      builder.AddAttribute(8, "selected", _filter == null);
      builder.AddContent(9, WindowsFormsApplication1.MyResource.Resource.FBT_SAMMEL_FILTER_ALLE);
      builder.CloseElement();
      foreach (var a in arten)
      {
        builder.OpenElement(10, "option");
        builder.AddAttribute(11, "value", a);
        builder.AddAttribute(12, "selected", _filter == a);
        builder.AddContent(13, a);
        builder.CloseElement();
      }
      builder.CloseElement();
    };

    // Tabelle der Flächen ohne Bauteil mit den Aktionen je Zeile.
    private RenderFragment Zeilentabelle(IReadOnlyList<FlaecheOhneBauteilZeile> zeilen) => builder =>
    {
      // Der Hinweis steht über der Tabelle, sobald eine Zeile ihn trägt.
      if (zeilen.Any(z => z.Hinweis))
      {
        builder.OpenElement(0, "p");
        builder.AddAttribute(1, "class", "epos-leisezeile epos-fehlbt-hinweis");
        builder.AddAttribute(2, "data-test", "fehlbt-hinweis");
        builder.AddContent(3, WindowsFormsApplication1.MyResource.Resource.FBT_HINWEIS_UNBEHEIZT);
        builder.CloseElement();
      }
      builder.OpenElement(4, "div");
      builder.AddAttribute(5, "class", "epos-fehlbt-rollbereich epos-fehlbt-einzelhuelle");
      builder.OpenElement(6, "table");
      builder.AddAttribute(7, "class", "epos-fehlbt-liste epos-fehlbt-einzelliste");
      builder.AddAttribute(8, "data-test", "fehlbt-flaechen");
      builder.OpenElement(9, "thead");
      builder.OpenElement(10, "tr");
      builder.OpenElement(11, "th");
      builder.AddContent(12, WindowsFormsApplication1.MyResource.Resource.FBT_SP_RAUM);
      builder.CloseElement();
      builder.OpenElement(13, "th");
      builder.AddContent(14, WindowsFormsApplication1.MyResource.Resource.FBT_SP_ZONE);
      builder.CloseElement();
      builder.OpenElement(15, "th");
      builder.AddContent(16, WindowsFormsApplication1.MyResource.Resource.FBT_SP_ART);
      builder.CloseElement();
      builder.OpenElement(17, "th");
      builder.AddAttribute(18, "class", "epos-fehlbt-zahl");
      builder.AddContent(19, WindowsFormsApplication1.MyResource.Resource.FBT_SP_FLAECHE);
      builder.CloseElement();
      builder.OpenElement(20, "th");
      builder.AddAttribute(21, "class", "epos-fehlbt-zahl");
      builder.AddContent(22, WindowsFormsApplication1.MyResource.Resource.FBT_SP_NEIGUNG);
      builder.CloseElement();
      builder.OpenElement(23, "th");
      builder.AddAttribute(24, "class", "epos-fehlbt-zahl");
      builder.AddContent(25, WindowsFormsApplication1.MyResource.Resource.FBT_SP_AZIMUT);
      builder.CloseElement();
      builder.OpenElement(26, "th");
      builder.AddContent(27, WindowsFormsApplication1.MyResource.Resource.FBT_SP_VORSCHLAG);
      builder.CloseElement();
      builder.OpenElement(28, "th");
      builder.AddContent(29, WindowsFormsApplication1.MyResource.Resource.FBT_SP_AKTION);
      builder.CloseElement();
      builder.CloseElement();
      builder.CloseElement();
      builder.OpenElement(30, "tbody");
      builder.AddAttribute(31, "data-test", "fehlbt-einzelgruppe");
      foreach (var f in zeilen)
      {
        // Read per row during rendering, so the marker, the disabled buttons and data-angelegt
        // follow the current Weg.
        var angelegt = Weg.IstAngelegt(f);
        builder.OpenElement(32, "tr");
        builder.AddAttribute(33, "data-test", "fehlbt-flaeche");
        builder.AddAttribute(34, "data-zeile", f.Schluessel);
        builder.AddAttribute(35, "data-angelegt", angelegt ? "ja" : "nein");
        builder.AddAttribute(36, "data-ampel", f.Hinweis ? "gelb" : "rot");
        builder.AddAttribute(37, "class", Zeilenklasse(f, angelegt));
        // Clicking anywhere in the row marks it. The row buttons stop propagation so that their
        // own click does not reach this handler too.
        builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _markiert = f.Schluessel; }));
        builder.OpenElement(39, "td");
        builder.AddContent(40, f.Raum);
        // Rows that Weg reports as silently created get an extra badge in the room cell.
        if (Weg.IstStillAngelegt(f))
        {
          // Still angelegte Fläche, noch nicht gespeichert.
          builder.OpenElement(41, "span");
          builder.AddAttribute(42, "class", "epos-fehlbt-auto");
          builder.AddAttribute(43, "data-test", "fehlbt-auto");
          builder.AddContent(44, WindowsFormsApplication1.MyResource.Resource.FBT_STILL_MARKE);
          builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenElement(45, "td");
        // An empty zone is replaced by the no-zone text.
        builder.AddContent(46, f.Zone.Length > 0 ? f.Zone : WindowsFormsApplication1.MyResource.Resource.FBT_OHNE_ZONE);
        if (f.Hinweis)
        {
          builder.OpenElement(47, "span");
          builder.AddAttribute(48, "class", "epos-fehlbt-marke-unbeheizt");
          builder.AddAttribute(49, "data-test", "fehlbt-marke-unbeheizt");
          builder.AddAttribute(50, "title", WindowsFormsApplication1.MyResource.Resource.FBT_HINWEIS_UNBEHEIZT);
          builder.AddContent(51, WindowsFormsApplication1.MyResource.Resource.FBT_MARKE_UNBEHEIZT);
          builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenElement(52, "td");
        builder.AddContent(53, f.Art);
        builder.CloseElement();
        builder.OpenElement(54, "td");
        builder.AddAttribute(55, "class", "epos-fehlbt-zahl");
        builder.AddContent(56, f.Flaeche);
        builder.CloseElement();
        builder.OpenElement(57, "td");
        builder.AddAttribute(58, "class", "epos-fehlbt-zahl");
        builder.AddContent(59, f.Neigung);
        builder.CloseElement();
        builder.OpenElement(60, "td");
        builder.AddAttribute(61, "class", "epos-fehlbt-zahl");
        builder.AddContent(62, f.Azimut);
        builder.CloseElement();
        builder.OpenElement(63, "td");
        builder.AddAttribute(64, "data-test", "fehlbt-vorschlag");
        builder.AddContent(65, f.Vorschlag);
        builder.CloseElement();
        builder.OpenElement(66, "td");
        builder.OpenElement(67, "div");
        builder.AddAttribute(68, "class", "epos-fehlbt-aktion");
        if (angelegt)
        {
          builder.OpenElement(69, "span");
          builder.AddAttribute(70, "class", "epos-fehlbt-angelegt-hinweis");
          builder.AddAttribute(71, "data-test", "fehlbt-angelegt");
          builder.AddAttribute(72, "title", WindowsFormsApplication1.MyResource.Resource.FBT_SB_SPERRE_ANGELEGT);
          builder.AddContent(73, WindowsFormsApplication1.MyResource.Resource.FBT_ANGELEGT);
          builder.CloseElement();
        }
        builder.OpenElement(74, "button");
        builder.AddAttribute(75, "type", "button");
        builder.AddAttribute(76, "class", "epos-knopf");
        builder.AddAttribute(77, "data-test", "fehlbt-anlegen");
        builder.AddAttribute(78, "title", f.Vorschlag);
        // Single creation needs a Vorbelegung and a surface that is not yet created, and no action
        // may be running.
        builder.AddAttribute(79, "disabled", f.Vorbelegung == null || angelegt || _laeuft);
        builder.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FlaecheAnlegen(f)));
        builder.AddEventStopPropagationAttribute(81, "onclick", true);
        builder.AddContent(82, WindowsFormsApplication1.MyResource.Resource.FBT_BTN_EINZELN_ANLEGEN);
        builder.CloseElement();
        // Ohne passendes Bauteil gibt es kein Zuordnen-Ziel.
        if (f.Ziele.Count > 0)
        {
          builder.OpenElement(83, "select");
          builder.AddAttribute(84, "data-test", "fehlbt-ziel");
          builder.AddAttribute(85, "aria-label", WindowsFormsApplication1.MyResource.Resource.FBT_BTN_ANHAENGEN);
          builder.AddAttribute(86, "disabled", angelegt);
          // The drop-down writes its choice into _ziel under the row key. Anhaengen reads it from
          // there.
          builder.AddAttribute(87, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => Ziel(f.Schluessel, e.Value as string)));
          builder.AddEventStopPropagationAttribute(88, "onclick", true);
          builder.OpenElement(89, "option");
          builder.AddAttribute(90, "value");
          builder.AddContent(91, WindowsFormsApplication1.MyResource.Resource.FBT_ANHAENGEN_WAHL);
          builder.CloseElement();
          foreach (var b in f.Ziele)
          {
            builder.OpenElement(92, "option");
            builder.AddAttribute(93, "value", b.IdBauteil);
            // Marks the option that matches the stored target, so the choice survives re-renders
            // until Zeigen clears _ziel.
            builder.AddAttribute(94, "selected", _ziel.TryGetValue(f.Schluessel, out var id) && id == b.IdBauteil);
            builder.AddContent(95, b.Text);
            builder.CloseElement();
          }
          builder.CloseElement();
          builder.AddContent(96, " ");
          builder.OpenElement(97, "button");
          builder.AddAttribute(98, "type", "button");
          builder.AddAttribute(99, "class", "epos-knopf");
          builder.AddAttribute(100, "data-test", "fehlbt-anhaengen");
          // Unlike the create button, this stays enabled without a chosen target, so Anhaengen can
          // explain what is missing.
          builder.AddAttribute(101, "disabled", angelegt || _laeuft);
          builder.AddAttribute(102, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Anhaengen(f)));
          builder.AddEventStopPropagationAttribute(103, "onclick", true);
          builder.AddContent(104, WindowsFormsApplication1.MyResource.Resource.FBT_BTN_ANHAENGEN);
          builder.CloseElement();
        }
        // Dahin springt der Viewer - optisch bestätigen und bearbeiten.
        if (Ansicht.HasDelegate && f.Dreiecke.Count > 0)
        {
          builder.OpenElement(105, "button");
          builder.AddAttribute(106, "type", "button");
          builder.AddAttribute(107, "class", "epos-knopf");
          builder.AddAttribute(108, "data-test", "fehlbt-ansicht");
          builder.AddAttribute(109, "title", WindowsFormsApplication1.MyResource.Resource.FBT_BTN_ANSICHT_HINWEIS);
          // Passes the room identifier and the surface's triangles to the host, which moves the
          // viewer to them.
          builder.AddAttribute(110, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Ansicht.InvokeAsync(new FehlbtAnsichtSprung(f.Raumkennung, f.Dreiecke))));
          builder.AddEventStopPropagationAttribute(111, "onclick", true);
          builder.AddContent(112, WindowsFormsApplication1.MyResource.Resource.FBT_BTN_VIEWER);
          builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
      }
      builder.CloseElement();
      builder.CloseElement();
      builder.CloseElement();
    };

    /// <summary>
    /// Looks up the group by key in the current map of filtered outer and all inner groups. An
    /// unknown key gives an empty table instead of failing.
    /// </summary>
    private RenderFragment<Sammelgruppe> Gruppendetail => g =>
    {
      _sammelNachSchluessel.TryGetValue(g.Schluessel, out var fb);
      var zeilen = fb?.Zeilen ?? (IReadOnlyList<FlaecheOhneBauteilZeile>)[];
      return Zeilentabelle(zeilen);
    };

    /// <summary>
    /// An empty or missing inner selection is ignored without a message. Otherwise the selection is
    /// applied against the current state.
    /// </summary>
    private Task InnenUebernehmen(SammelzuordnungErgebnis wahl) =>
      wahl == null || wahl.Zuordnungen.Count == 0
        ? Task.CompletedTask
        : Ausfuehren(() => Weg.GruppenUebernehmen(wahl, _stand));

    /// <summary>
    /// The kind of a group is its first row's Art. An empty group gives "", which Inhalt leaves out
    /// of the filter.
    /// </summary>
    private static string Gruppenart(FehlbtSammelgruppe g) =>
      g.Zeilen.Count > 0 ? g.Zeilen[0].Art : "";

    /// <summary>
    /// Returns the state's surfaces that appear in none of the given groups, filtered by kind when
    /// a filter is set. The keys are compared ordinally.
    /// </summary>
    private List<FlaecheOhneBauteilZeile> Uebrige(IReadOnlyList<FehlbtSammelgruppe> sammel)
    {
      var gezeigt = new HashSet<string>(sammel.SelectMany(g => g.Zeilen).Select(z => z.Schluessel), StringComparer.Ordinal);
      return (_stand?.Flaechen ?? [])
        .Where(f => !gezeigt.Contains(f.Schluessel) && (_filter is null || f.Art == _filter))
        .ToList();
    }

    // Aktuelle Wahl der Sammelzuordnung.
    public SammelzuordnungErgebnis Auswahl => _auswahl;
    /// <summary>
    /// The number of surfaces in the current selection, or 0 when the box has reported none yet.
    /// </summary>
    private int GewaehlteFlaechen => _auswahl?.Eintraege ?? 0;
    private void AuswahlMerken(SammelzuordnungErgebnis wahl) => _auswahl = wahl;

    /// <summary>
    /// Applies the stored outer selection. With no selection or no assignments, it sets the
    /// blocking text as the message and runs nothing.
    /// </summary>
    private Task GruppenUebernehmen()
    {
      var wahl = _auswahl;
      if (wahl == null || wahl.Zuordnungen.Count == 0)
      {
        _meldung = SammelTexte.SperreNichtsGewaehlt;
        return Task.CompletedTask;
      }
      return Ausfuehren(() => Weg.GruppenUebernehmen(wahl, _stand));
    }

    // Eigener Übernahmeknopf, wenn kein Wirt die Schließen-Leiste stellt.
    private RenderFragment Uebernahmeknopf => builder =>
    {
      // Drawn only when groups exist. With 0 chosen the button is aria-disabled rather than
      // disabled, so a click still reaches GruppenUebernehmen, which then shows the blocking text.
      if (_sammelNachSchluessel.Count > 0)
      {
        var werte = GewaehlteFlaechen;
        var kurz = string.Format(System.Globalization.CultureInfo.CurrentCulture, SammelTexte.KnopfUebernehmen, werte);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-knopf epos-knopf--primaer epos-fehlbt-uebernehmen");
        builder.AddAttribute(3, "data-test", "fehlbt-uebernehmen");
        builder.AddAttribute(4, "aria-disabled", werte == 0 ? "true" : null);
        builder.AddAttribute(5, "title", werte == 0 ? SammelTexte.SperreNichtsGewaehlt : null);
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(GruppenUebernehmen)));
        builder.AddContent(7, kurz);
        builder.CloseElement();
      }
    };
  }
}
