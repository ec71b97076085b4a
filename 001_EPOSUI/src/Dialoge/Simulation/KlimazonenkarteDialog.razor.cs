using EPOS.UI.Bausteine;
namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Der Klimazonenkarten-Dialog: Auswahl einer Klimazone nach DIN 4710 auf einer Bildkarte. Beim positiven Abschluss
/// gibt der Dialog die gewählte Zonennummer über <see cref="Geschlossen"/> zurück, sonst <c>null</c>; er schreibt
/// die Auswahl nicht selbst.
/// </summary>
public class KlimazonenkarteDialog : Microsoft.AspNetCore.Components.ComponentBase
{
    /// <summary>Verweis auf den Dialog-Wurzel-<c>div</c> — fokussiert nach dem ersten Aufbau.</summary>
    private Microsoft.AspNetCore.Components.ElementReference _wurzel;

    /// <summary>Die gewählte Zone (1…11, 0 = Abwahl) — die mitlaufende Arbeitskopie der Auswahl.</summary>
    private int _zone;

    /// <summary>Aufbau: Kopfzeile mit Titel, Info-Knopf und Schließkreuz, die Bildkarte, die Auswahlzeile und die Speichern-Leiste.</summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // The handler sits on the root element, so Escape works wherever focus is inside the dialog;
        // Enter confirms only while the root itself has focus, leaving Enter on inner buttons to them.
        // tabindex -1 lets the div take focus from code without joining the tab order.
        builder.AddAttribute(3, "onkeydown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, BeiTaste));
        builder.AddAttribute(34, "onfocus", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => { _wurzelFokussiert = true; }));
        builder.AddAttribute(35, "onblur", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => { _wurzelFokussiert = false; }));
        // The captured reference is only valid after the first render, which is why focusing waits
        // for OnAfterRenderAsync.
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // Without a title, the header gets a modifier class so it can be laid out for the info
        // button alone.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            // The close cross reports null, just like Cancel and Escape.
            builder.AddComponentParameter(13, "Geschlossen", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new System.Func<System.Threading.Tasks.Task>(() => Geschlossen.InvokeAsync(null))));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<Bildkarte>(15);
        builder.AddComponentParameter(16, "BildUrl", BildUrl);
        builder.AddComponentParameter(17, "Bildbeschreibung", TitelText);
        // An empty ViewBox is passed on as it stands. How it is interpreted is left to Bildkarte.
        builder.AddComponentParameter(18, "ViewBox", ViewBox);
        builder.AddComponentParameter(19, "Flaechen", Zonenflaechen);
        builder.AddComponentParameter(20, "Gewaehlt", _zone);
        // A plain click only updates the working copy. Nothing reaches Geschlossen until OK, Enter
        // or a confirming pick.
        builder.AddComponentParameter(21, "GewaehltChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, z => _zone = z));
        // A confirming pick on the map sets the zone and closes at once with OK. Unlike
        // GewaehltChanged, it does not wait for the save bar.
        builder.AddComponentParameter(22, "Uebernommen", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, Uebernehmen));
        builder.AddComponentParameter(23, "LadefehlerText", LadefehlerText);
        builder.CloseComponent();

        builder.OpenElement(25, "p");
        builder.AddAttribute(26, "class", "epos-kartenauswahl");
        builder.AddAttribute(27, "role", "status");
        builder.AddContent(28, Auswahltext);
        builder.CloseElement();

        builder.OpenComponent<SpeichernLeiste>(30);
        builder.AddComponentParameter(31, "OkText", OkText);
        builder.AddComponentParameter(32, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(33, "Ergebnis", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Die Vorbelegung der Auswahl.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public int AktuelleZone { get; set; }

    /// <summary>Ergebnis: <c>OK</c> mit einer gewählten Zone reicht die Nummer (1…11) zurück, sonst <c>null</c>.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public Microsoft.AspNetCore.Components.EventCallback<int?> Geschlossen { get; set; }

    /// <summary>Die Liste der auswählbaren Zonen.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public System.Collections.Generic.IReadOnlyList<Zone> Zonen { get; set; } = System.Array.Empty<Zone>();

    /// <summary>Pfad der Klimazonenkarten-Bildoberfläche.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string BildUrl { get; set; } = "_content/EPOS.UI/bilder/Zonenkarte_Klimazonen.png";

    /// <summary>View-Box-Maß der Bildoberfläche.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string ViewBox { get; set; } = "";

    /// <summary>Überschrift.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string TitelText { get; set; } = "Klimazonen nach DIN 4710";

    /// <summary>Zeigt Überschrift und Schließkreuz in der Kopfzeile; der Info-Knopf bleibt stets sichtbar.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Auswahltext mit <c>{0}</c> für die gewählte Zone.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string GewaehltText { get; set; } = "Gewählte Zone: {0}";

    /// <summary>Platzhalter ohne Auswahl.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string KeineText { get; set; } = "Noch keine Zone gewählt — eine Zonenfläche auf der Karte anklicken.";

    /// <summary>Bildbeschreibung der Zonenflächen (Tooltip „Zone n — … h/a") mit <c>{0}</c> Zone und <c>{1}</c> Wert.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string ZoneTip { get; set; } = "Zone {0} — {1} h/a";

    /// <summary>Hinweistext bei fehlgeschlagenem Bildladen.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string LadefehlerText { get; set; } = "Die Klimazonenkarte konnte nicht geladen werden — die Auswahl bleibt über die Liste möglich.";

    /// <summary>Beschriftung des OK-Knopfs.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string OkText { get; set; } = "OK";

    /// <summary>Beschriftung des Abbrechen-Knopfs.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Hilfe-Schlüssel des Info-Knopfs in der Kopfzeile.</summary>
    [Microsoft.AspNetCore.Components.Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Klimazonenkarte.btn_Help";

    /// <summary>Die gewählte Zone (1…11, 0 = Abwahl).</summary>
    public int GewaehlteZone => _zone;

    /// <summary>Die schreibgeschützte Auswahlzeile unter der Karte.</summary>
    public string Auswahltext =>
        _zone < 1
            ? KeineText
            : string.Format(GewaehltText, Zonentext(_zone));

    /// <summary>Der Anzeigetext einer Zone: Nummer und Volllaststunden, lokal geformt.</summary>
    public string Zonentext(int zone)
    {
        // If no entry matches, the text shows 0 h/a rather than failing.
        var volllast = 0.0;
        foreach (var z in Zonen)
        {
            // The first entry with a matching number wins. Any later duplicates are ignored.
            if (z.Nummer == zone)
            {
                volllast = z.Volllaststunden;
                break;
            }
        }

        // N0 rounds to whole hours with the current culture's group separator. For example, zone 3
        // with 1234.6 gives "3 — 1,235 h/a" under en-US and "3 — 1.235 h/a" under de-DE.
        return zone.ToString(System.Globalization.CultureInfo.CurrentCulture) + " — " +
               volllast.ToString("N0", System.Globalization.CultureInfo.CurrentCulture) + " h/a";
    }

    /// <summary>Die getroffbaren Zonenflächen: je Zone mit Pfad die Pfaddaten und der Bildbeschreibung-Text.</summary>
    private System.Collections.Generic.IReadOnlyList<Bausteine.Bildkarte.Flaeche> Zonenflaechen
    {
        get
        {
            var liste = new System.Collections.Generic.List<Bausteine.Bildkarte.Flaeche>();
            foreach (var z in Zonen)
            {
                // Zones without path data get no clickable area. They still count as valid presets
                // in OnInitialized and can still be shown in the selection line.
                if (string.IsNullOrEmpty(z.Pfad)) continue;
                // The tooltip is built from ZoneTip with the same number formatting as Zonentext,
                // so map and selection line agree. A ZoneTip containing placeholders other than
                // {0} and {1} throws a FormatException here.
                liste.Add(new Bildkarte.Flaeche(z.Nummer, z.Pfad, string.Format(ZoneTip, z.Nummer.ToString(System.Globalization.CultureInfo.CurrentCulture), z.Volllaststunden.ToString("N0", System.Globalization.CultureInfo.CurrentCulture))));
            }
            return liste;
        }
    }

    /// <summary>Die Arbeitskopie aus dem Startwert; steht die Vorbelegung nicht unter den Zonen, startet sie ohne Auswahl.</summary>
    protected override void OnInitialized()
    {
        _zone = AktuelleZone;
        var gefunden = false;
        foreach (var z in Zonen)
        {
            if (z.Nummer == _zone) { gefunden = true; break; }
        }
        // If the preset is not among Zonen, the dialog starts with no selection. An empty Zonen
        // list therefore always starts at 0, and OK then returns null.
        if (!gefunden) _zone = 0;
    }

    /// <summary>Beim ersten Aufbau den Dialog-Wurzel-<c>div</c> fokussieren, damit <c>Esc</c>/<c>Enter</c> sofort greifen.</summary>
    protected override async System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
    {
        // The extra flag keeps focus from being pulled back to the root more than once over the
        // component's lifetime.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // Passing true prevents the browser from scrolling the dialog into view when it takes
        // focus.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>Die gewählte Zone aus der Karte übernommen und mit <c>OK</c> zurückgegeben.</summary>
    private System.Threading.Tasks.Task Uebernehmen(int zone)
    {
        _zone = zone;
        // Ergebnis turns 0 or negative values into null, so a map pick below 1 closes like a
        // deselection.
        return Ergebnis();
    }

    /// <summary>Das Ergebnis der Speichern-Leiste: bei <c>OK</c> das Ergebnis, bei <c>Abbrechen</c> <c>null</c>.</summary>
    private System.Threading.Tasks.Task BeiErgebnis(bool ok)
    {
        // Cancel never reports the working copy, even if a zone was clicked.
        if (!ok) return Geschlossen.InvokeAsync(null);
        return Ergebnis();
    }

    /// <summary>Das Ergebnis: die gewählte Zone bei <c>OK</c>; ohne Auswahl die Abwahl (<c>null</c>).</summary>
    private System.Threading.Tasks.Task Ergebnis() =>
        Geschlossen.InvokeAsync(_zone < 1 ? null : _zone);

    /// <summary>Tastatur im Dialog: <c>Esc</c> als Abbrechen, <c>Enter</c> als OK.</summary>
    private System.Threading.Tasks.Task BeiTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e) => e.Key switch
    {
        "Escape" => Geschlossen.InvokeAsync(null),
        "Enter" when _wurzelFokussiert => Ergebnis(),
        _ => System.Threading.Tasks.Task.CompletedTask
    };

    private bool _ersterAufbau = true;

    private bool _wurzelFokussiert;

    /// <summary>Eine der auswählbaren Zonen: die Zonennummer (1…11), ihre Pfaddaten auf der Bildoberfläche und die Volllaststunden für die Anzeige.</summary>
    public sealed record Zone(int Nummer, string Pfad, double Volllaststunden);
}
