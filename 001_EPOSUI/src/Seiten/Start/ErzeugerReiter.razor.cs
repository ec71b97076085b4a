namespace EPOS.UI.Seiten.Start;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;

using MyResource = WindowsFormsApplication1.MyResource;
using Navigation = WindowsFormsApplication1.Dienste.Navigation;

/// <summary>
/// Der Reiter „Energieerzeuger" der Startseite: Kacheln der wählbaren Erzeuger. Die Solarthermie- und die
/// Photovoltaik-Kachel tragen zusätzlich die Wahl „Profil oder Ganglinie"; die Kühlungs-Kachel öffnet die
/// Maske der Kälteanlage.
/// </summary>
public class ErzeugerReiter : ComponentBase
{
    /// <summary>Der Eintrag „Profil" des Zweierknopfs.</summary>
    private const int PROFIL = 0;

    /// <summary>Der Eintrag „Ganglinie" des Zweierknopfs.</summary>
    private const int GANGLINIE = 1;

    /// <summary>Die Kacheln der Erzeuger.</summary>
    [Parameter]
    public IReadOnlyList<StartKachel> Kacheln { get; set; } = Array.Empty<StartKachel>();

    /// <summary>Meldet den Schlüssel der angeklickten Kachel.</summary>
    [Parameter]
    public EventCallback<string> Geklickt { get; set; }

    /// <summary>Die Überschrift.</summary>
    [Parameter]
    public string KopfText { get; set; } = "Energieerzeuger auswählen";

    /// <summary>Der Anleitungstext.</summary>
    [Parameter]
    public string Text { get; set; } = "Wählen Sie die Energieerzeugungstechnologien für Ihr System.";

    /// <summary>Die Überschrift des Tipps-Hinweises.</summary>
    [Parameter]
    public string TippTitelText { get; set; } = "Tipp";

    /// <summary>Der Tipps-Hinweis unter den Kacheln.</summary>
    [Parameter]
    public string TippText { get; set; } = "Sie können mehrere Energieerzeuger kombinieren. Wählen Sie alle gewünschten Technologien aus.";

    /// <summary>„Profil" — hier nur im Zweierknopf der Solarthermie- und der Photovoltaik-Kachel.</summary>
    [Parameter]
    public string ProfilText { get; set; } = "Profil";

    /// <summary>„Ganglinie" — hier nur im Zweierknopf der Solarthermie- und der Photovoltaik-Kachel.</summary>
    [Parameter]
    public string GanglinieText { get; set; } = "Ganglinie";

    /// <summary>Ob die Solarthermie nach Ganglinie statt nach Profil gewählt ist.</summary>
    [Parameter]
    public bool Ganglinie { get; set; }

    /// <summary>Die Auswahl wird getroffen.</summary>
    [Parameter]
    public EventCallback<bool> GanglinieChanged { get; set; }

    /// <summary>Ob die Photovoltaik nach Ganglinie statt nach Profil gewählt ist.</summary>
    [Parameter]
    public bool PvGanglinie { get; set; }

    /// <summary>Die Auswahl der Photovoltaik wird getroffen.</summary>
    [Parameter]
    public EventCallback<bool> PvGanglinieChanged { get; set; }

    /// <summary>Der Name des Hilfetextes des Reiters.</summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Start.btn_Help_Energieerzeuger";

    /// <summary>Liefert die Angaben zur Kühlungs-Kachel.</summary>
    [Parameter]
    public Func<KuehlungKachelDaten>? Kuehlung { get; set; }

    /// <summary>Der Titel der Kühlungs-Kachel.</summary>
    [Parameter]
    public string KuehlungTitelText { get; set; } = MyResource.Resource.START_E_KUEHL_TITEL;

    /// <summary>Der Beschreibungstext der Kühlungs-Kachel.</summary>
    [Parameter]
    public string KuehlungText { get; set; } = MyResource.Resource.START_E_KUEHL_TEXT;

    /// <summary>Der Rahmen der Kältemittel-Zeile unter der Kachel.</summary>
    [Parameter]
    public string KaeltemittelStatusText { get; set; } = MyResource.Resource.START_E_KUEHL_KM_STATUS;

    /// <summary>Der Zähler der Kältemittel-Warnungen.</summary>
    [Parameter]
    public string KaeltemittelWarnungText { get; set; } = MyResource.Resource.START_E_KUEHL_KM_WARNUNG;

    /// <summary>Der Zähler der nicht prüfbaren Kältemittel.</summary>
    [Parameter]
    public string KaeltemittelNichtPruefbarText { get; set; } = MyResource.Resource.START_E_KUEHL_KM_NICHT_PRUEFBAR;

    /// <summary>Die Meldung, wenn die Maske nicht geöffnet werden konnte.</summary>
    [Parameter]
    public string AnsichtFehlerText { get; set; } = MyResource.Resource.WURZEL_ANSICHT_FEHLER;

    /// <summary>Die Ursache, wenn kein Navigationsziel besteht.</summary>
    [Parameter]
    public string KeineOberflaecheText { get; set; } = MyResource.Resource.WURZEL_KEINE_OBERFLAECHE;

    /// <summary>Die Ursache, wenn das Öffnen trotz Navigationsziel misslang.</summary>
    [Parameter]
    public string NichtGefuehrtText { get; set; } = MyResource.Resource.WURZEL_NICHT_GEFUEHRT;

    /// <summary>Was beim Öffnen der Kälteanlage schiefging, oder nichts.</summary>
    private string _oeffnenFehler = "";

    /// <summary>Was beim Öffnen der Kälteanlage schiefging, oder nichts.</summary>
    public string OeffnenFehler => _oeffnenFehler;

    /// <summary>
    /// Öffnet die Maske der Kälteanlage; misslingt das, hält die Fehlermeldung den Grund.
    /// </summary>
    private void KaeltemaschinenOeffnen()
    {
        // Clear any earlier message first, so a successful open also removes an error left from a
        // failed try.
        _oeffnenFehler = "";
        // On success nothing more is set, and no warning banner is drawn on the next render.
        if (Navigation.OeffneMaske("KAELTEMASCHINE_ANLAGE", ""))
        {
            return;
        }
        // The cause depends only on whether a current Navigationsziel exists: none gives the "no
        // surface" text, otherwise the "not guided" text.
        string ursache = Navigationsziel.Aktuell == null ? this.KeineOberflaecheText : this.NichtGefuehrtText;
        // AnsichtFehlerText gets the tile title as {0} and the cause as {1}. With "{0}: {1}", that
        // yields the cooling title, a colon and the chosen cause.
        _oeffnenFehler = string.Format(CultureInfo.CurrentCulture, this.AnsichtFehlerText, this.KuehlungTitelText, ursache);
    }

    /// <summary>
    /// Die Einträge des Zweierknopfs der Solarthermie- und der Photovoltaik-Kachel: 0 „Profil", 1 „Ganglinie".
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Solararten => new[]
    {
        (0, this.ProfilText),
        (1, this.GanglinieText),
    };

    /// <summary>
    /// Setzt die Wahl der Solarthermie und meldet sie, ohne zu speichern. Gleich gewählt bleibt stumm.
    /// </summary>
    private Task ArtWaehlen(bool ganglinie)
    {
        // Picking the entry that is already chosen returns without raising GanglinieChanged, so
        // repeated clicks send no events.
        if (Ganglinie == ganglinie)
        {
            return Task.CompletedTask;
        }
        // The local value is set before reporting so the next render already shows the new choice.
        // The parent's next parameter pass overwrites it with its own value.
        Ganglinie = ganglinie;
        return GanglinieChanged.InvokeAsync(ganglinie);
    }

    /// <summary>
    /// Setzt die Wahl der Photovoltaik und meldet sie, ohne zu speichern. Gleich gewählt bleibt stumm.
    /// </summary>
    private Task PvArtWaehlen(bool ganglinie)
    {
        // Same rule as for solar thermal: an unchanged choice raises no PvGanglinieChanged.
        if (PvGanglinie == ganglinie)
        {
            return Task.CompletedTask;
        }
        PvGanglinie = ganglinie;
        return PvGanglinieChanged.InvokeAsync(ganglinie);
    }

    /// <summary>Die Kältemittel-Zeile unter der Kühlungs-Kachel: die Prüfzähler, oder nichts, wenn keiner anschlägt.</summary>
    public static string KaeltemittelHinweis(KuehlungKachelDaten? d, string rahmen, string warnung, string nichtPruefbar)
    {
        // Without cooling data the line stays empty, and the tile shows no status.
        if (d == null)
        {
            return "";
        }
        List<string> teile = [];
        // Only positive counts are listed, so a zero count never shows as "0 warnings".
        if (d.KaeltemittelWarnungen > 0)
        {
            teile.Add(string.Format(CultureInfo.CurrentCulture, warnung, d.KaeltemittelWarnungen));
        }
        if (d.KaeltemittelNichtPruefbar > 0)
        {
            teile.Add(string.Format(CultureInfo.CurrentCulture, nichtPruefbar, d.KaeltemittelNichtPruefbar));
        }
        // When neither count is positive the result is empty, not an empty frame. With 2 warnings
        // and 1 uncheckable, the frame gets both texts joined as "… · …". With only 2 warnings, it
        // gets the warning text alone.
        return teile.Count == 0 ? "" : string.Format(CultureInfo.CurrentCulture, rahmen, string.Join(" · ", teile));
    }

    /// <summary>Die Kühlungs-Kachel ist an, wenn Kältemaschinen da sind oder eine Wärmepumpe im Kühlbetrieb läuft.</summary>
    private static Kachelstand KuehlungZustand(KuehlungKachelDaten? d) => d == null || (d.Kaeltemaschinen.Count == 0
        && !d.Waermepumpen.Any(w => w.Kuehlbetrieb))
            ? Kachelstand.Aus
            : Kachelstand.An;

    /// <summary>Zeichnet Kopf, Kachelraster, Fehlermeldung und Tipp.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-startreiter");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-startreiter-kopf");
        builder.OpenElement(4, "div");
        builder.OpenElement(5, "h2");
        builder.AddAttribute(6, "class", "epos-startreiter-titel");
        builder.AddContent(7, this.KopfText);
        builder.CloseElement();
        builder.OpenElement(8, "p");
        builder.AddAttribute(9, "class", "epos-startreiter-text");
        builder.AddContent(10, this.Text);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenComponent<InfoKnopf>(11);
        builder.AddComponentParameter(12, "Schluessel", this.HilfeSchluessel);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<Kachelraster>(13);
        builder.AddComponentParameter(14, "Hoechstbreite", 404);
        builder.AddComponentParameter(15, "KindInhalt", (RenderFragment)this.KachelnZeichnen);
        builder.CloseComponent();

        // The error banner is drawn only while an open attempt has failed. Its sequence numbers 16
        // to 18 are reserved, so the tip banner keeps 19 whether or not it appears.
        if (!string.IsNullOrEmpty(_oeffnenFehler))
        {
            builder.OpenComponent<Warnbanner>(16);
            builder.AddComponentParameter(17, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(18, "Text", _oeffnenFehler);
            builder.CloseComponent();
        }

        builder.OpenComponent<Warnbanner>(19);
        builder.AddComponentParameter(20, "Stufe", WarnStufe.Hinweis);
        builder.AddComponentParameter(21, "Text", this.TippTitelText + ": " + this.TippText);
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Die Erzeuger-Kacheln, bei Solarthermie und Photovoltaik mit Zweierknopf, zuletzt die Kühlung.</summary>
    private void KachelnZeichnen(RenderTreeBuilder inhalt)
    {
        // The cooling data is fetched once per grid render, so the tile state and the refrigerant
        // line come from the same snapshot. Without a delegate both treat the data as missing: the
        // tile is off and has no status.
        KuehlungKachelDaten? daten = this.Kuehlung?.Invoke();
        foreach (StartKachel k in this.Kacheln)
        {
            // Only these two keys get the Profil/Ganglinie toggle. Every other tile is drawn
            // plain.
            if (k.Schluessel == "SOLARTHERMIE" || k.Schluessel == "PHOTOVOLTAIK")
            {
                // This flag is captured per tile, so each toggle's callback writes only its own
                // setting.
                bool pv = k.Schluessel == "PHOTOVOLTAIK";
                inhalt.OpenElement(0, "div");
                inhalt.AddAttribute(1, "class", "epos-startkachel-mit-wahl");
                // The region gives KachelZeichnen its own sequence-number space. Its numbers 0 to
                // 6 therefore do not collide with this loop's numbers.
                inhalt.OpenRegion(2);
                this.KachelZeichnen(inhalt, k);
                inhalt.CloseRegion();
                inhalt.OpenElement(3, "div");
                inhalt.AddAttribute(4, "class", "epos-startkachel-wahl");
                inhalt.OpenComponent<Optionsgruppe>(5);
                inhalt.AddComponentParameter(6, "Bezeichnung", k.Titel);
                inhalt.AddComponentParameter(7, "Eintraege", this.Solararten);
                // The bool is mapped to the 0/1 entries of Solararten. The cast to int? matches
                // the toggle's parameter type.
                inhalt.AddComponentParameter(8, "Auswahl", (int?)((pv ? this.PvGanglinie : this.Ganglinie) ? GANGLINIE : PROFIL));
                // A null id counts as "not Ganglinie", because GetValueOrDefault gives 0, which is
                // PROFIL.
                inhalt.AddComponentParameter(9, "AuswahlChanged", EventCallback.Factory.Create<int?>(this,
                    (int? id) => pv ? this.PvArtWaehlen(id.GetValueOrDefault() == GANGLINIE) : this.ArtWaehlen(id.GetValueOrDefault() == GANGLINIE)));
                inhalt.CloseComponent();
                inhalt.CloseElement();
                inhalt.CloseElement();
            }
            else
            {
                inhalt.OpenRegion(10);
                this.KachelZeichnen(inhalt, k);
                inhalt.CloseRegion();
            }
        }

        // The cooling tile is always appended last, even when Kacheln is empty.
        inhalt.OpenComponent<Kachel>(11);
        inhalt.AddComponentParameter(12, "Titel", this.KuehlungTitelText);
        inhalt.AddComponentParameter(13, "Beschreibung", this.KuehlungText);
        inhalt.AddComponentParameter(14, "Zustand", (Kachelstand?)KuehlungZustand(daten));
        inhalt.AddComponentParameter(15, "Status", KaeltemittelHinweis(daten, this.KaeltemittelStatusText, this.KaeltemittelWarnungText, this.KaeltemittelNichtPruefbarText));
        inhalt.AddComponentParameter(16, "Bild", "_content/EPOS.UI/bilder/start/PKuehlung_Symbol.png");
        inhalt.AddComponentParameter(17, "Bildklasse", "epos-kachel-bild--symbol");
        inhalt.AddComponentParameter(18, "Zusatzklasse", "epos-startkachel-kuehlung");
        // Unlike the other tiles, this click does not report a key through Geklickt. It opens the
        // chiller form directly.
        inhalt.AddComponentParameter(19, "Geklickt", EventCallback.Factory.Create(this, this.KaeltemaschinenOeffnen));
        inhalt.CloseComponent();
    }

    /// <summary>Eine einfache Erzeuger-Kachel, deren Klick den Schlüssel meldet.</summary>
    private void KachelZeichnen(RenderTreeBuilder inhalt, StartKachel k)
    {
        inhalt.OpenComponent<Kachel>(0);
        inhalt.AddComponentParameter(1, "Titel", k.Titel);
        inhalt.AddComponentParameter(2, "Beschreibung", k.Beschreibung);
        inhalt.AddComponentParameter(3, "Zustand", k.Zustand);
        inhalt.AddComponentParameter(4, "Bild", Kachelbilder.Quelle(k.Schluessel));
        inhalt.AddComponentParameter(5, "Bildklasse", Kachelbilder.Klasse(k.Schluessel));
        // The foreach variable is fresh per iteration, so each tile's click reports its own key.
        inhalt.AddComponentParameter(6, "Geklickt", EventCallback.Factory.Create(this, () => this.Geklickt.InvokeAsync(k.Schluessel)));
        inhalt.CloseComponent();
    }
}
