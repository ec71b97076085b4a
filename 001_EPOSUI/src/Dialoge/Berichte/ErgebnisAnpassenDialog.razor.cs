namespace EPOS.UI.Dialoge.Berichte;

using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

/// <summary>
/// Dialog, der die Anzeige der Ergebnisgruppen anpasst.
/// <para>
/// Jede Gruppe bekommt <c>Offen</c>, <c>Zugeklappt</c> oder <c>Ausgeblendet</c>.
/// Dazu kommen die Kennzahlen je Gruppe, die sich einzeln abschalten lassen, und der
/// Schalter für Einträge ohne Wert. Beim Schließen wird die Einstellung zurückgegeben,
/// oder <c>null</c>, wenn man abgebrochen hat.
/// </para>
/// </summary>
public class ErgebnisAnpassenDialog : ComponentBase
{
    /// <summary>Titel in der Kopfzeile, leer wenn der Dialog ohne Titel erscheint.</summary>
    [Parameter] public string TitelText { get; set; } = "Anzeige anpassen";

    /// <summary>Texte des Dialogs.</summary>
    [Parameter] public ErgebnisAnpassenTexte Texte { get; set; } = new();

    /// <summary>Schlüssel der Hilfe im Kopf, leer wenn er entfällt.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "";

    /// <summary>Die stehenden Gruppen, wie die Seite sie anbietet.</summary>
    [Parameter] public IReadOnlyList<ErgebnisAnpassGruppe> Gruppen { get; set; } = [];

    /// <summary>Beim Aufbau geladene Einstellung, ist sie leer gilt der Grundzustand.</summary>
    [Parameter] public ErgebnisAnzeigeEinstellung? Einstellung { get; set; }

    /// <summary>
    /// Schließt den Dialog mit der Einstellung, oder mit <c>null</c> beim Abbrechen.
    /// </summary>
    [Parameter] public EventCallback<ErgebnisAnzeigeEinstellung?> Geschlossen { get; set; }

    /// <summary>Wurzel, die den Fokus bekommt.</summary>
    private ElementReference _wurzel;

    /// <summary>Ist der Dialog geöffnet, bekommt er als Erstes den Fokus.</summary>
    private bool _ersterAufbau = true;

    /// <summary>Ob die Wurzel selbst den Fokus hat und nicht ein Element darin.</summary>
    private bool _wurzelFokus;

    // Arbeitszustand des Dialogs. Er haelt, was man gewaehlt hat, bis man mit Ok
    // bestaetigt, man kann also Zustand und Kennzahlen aendern ohne dass etwas
    // herausgeht.
    private readonly Dictionary<string, ErgebnisGruppenZustand> _zustand = new(StringComparer.Ordinal);
    private readonly HashSet<string> _aus = new(StringComparer.Ordinal);
    private readonly HashSet<string> _aufgeklappt = new(StringComparer.Ordinal);
    /// <summary>
    /// Only the initial value before the first parameter set. Uebernehmen overwrites it.
    /// </summary>
    private bool _ohneWertAus = true;

    /// <summary>Wertliste für die Zustandswahl der Gruppen.</summary>
    private IReadOnlyList<(int Wert, string Bezeichnung)> Zustandswahl =>
    [
        ((int)ErgebnisGruppenZustand.Offen, Texte.Offen),
        ((int)ErgebnisGruppenZustand.Zugeklappt, Texte.Zugeklappt),
        ((int)ErgebnisGruppenZustand.Ausgeblendet, Texte.Ausgeblendet),
    ];

    /// <summary>Der gewaehlte Zustand einer Gruppe.</summary>
    public ErgebnisGruppenZustand Zustand(ErgebnisAnpassGruppe g) =>
        _zustand.TryGetValue(g.Schluessel, out var z) ? z : g.Vorgabe;

    /// <summary>Ob <c>ohnewert</c> weggelassen wird.</summary>
    public bool OhneWertAus => _ohneWertAus;

    /// <summary>Welche Kennzahlen man abgeschaltet hat.</summary>
    public IReadOnlyCollection<string> KennzahlenAus => _aus;

    /// <summary>Baut Kopf, Gruppenliste, den Schalter für Einträge ohne Wert und die Knopfleiste.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-ergebnis-anpassen");
        // A tabindex of -1 lets the root take focus from code without adding it to the tab order.
        // The key handler on the root needs this focus.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddAttribute(75, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, () => _wurzelFokus = true));
        builder.AddAttribute(76, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, () => _wurzelFokus = false));
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        // Without a title the header gets a modifier class. The close cross is also left out in
        // that case, so only Escape or the button bar closes the dialog.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(HilfeSchluessel))
        {
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(12, "Dialogname", Texte.Titel);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(13);
            builder.AddComponentParameter(14, "Geschlossen",
                EventCallback.Factory.Create(this, () => BeiErgebnis(false)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        if (!string.IsNullOrEmpty(Texte.Hinweis))
        {
            builder.OpenComponent<Herleitungszeile>(15);
            builder.AddComponentParameter(16, "Text", Texte.Hinweis);
            builder.CloseComponent();
        }

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "epos-ergebnis-anpassen-liste");
        foreach (var g in Gruppen)
        {
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "epos-ergebnis-anpassen-gruppe");
            builder.AddAttribute(21, "data-gruppe", g.Schluessel);
            // The group key keeps each row's component state, such as the selected option,
            // attached to its group when the list changes. Keys must be unique within Gruppen, or
            // rendering fails.
            builder.SetKey(g.Schluessel);

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "epos-ergebnis-anpassen-kopf");
            builder.OpenElement(24, "span");
            builder.AddAttribute(25, "class", "epos-ergebnis-anpassen-titel");
            builder.AddContent(26, g.Titel);
            builder.CloseElement();
            builder.AddMarkupContent(27, "\r\n                    ");
            builder.OpenComponent<Optionsgruppe>(28);
            builder.AddComponentParameter(29, "Bezeichnung", g.Titel);
            builder.AddComponentParameter(30, "TitelSichtbar", false);
            builder.AddComponentParameter(31, "Waagerecht", true);
            // The group key makes the radio name unique per group. Without it, selecting in one
            // group would clear the others.
            builder.AddComponentParameter(32, "Gruppenname", "epos-erg-anp-" + g.Schluessel);
            builder.AddComponentParameter(33, "Eintraege", Zustandswahl);
            builder.AddComponentParameter(34, "Auswahl", (int?)(int)Zustand(g));
            builder.AddComponentParameter(35, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, id => BeiZustand(g, id)));
            builder.CloseComponent();
            builder.CloseElement();

            if (g.Kennzahlen.Count > 0)
            {
                builder.OpenComponent<Klappgruppe>(36);
                builder.AddComponentParameter(37, "Titel", Texte.Kennzahlen);
                // The text is built with string.Format, taking the number switched on as {0} and
                // the total as {1}. For example, 2 of 5 switched on gives arguments 2 and 5.
                builder.AddComponentParameter(38, "Zusatz", Anzahl(g));
                builder.AddComponentParameter(39, "Ebene", 4);
                builder.AddComponentParameter(40, "Klasse", "epos-ergebnis-anpassen-kennzahlen");
                // Open/closed state of the key figure panels is view-only. It lives in
                // _aufgeklappt and is neither restored by defaults nor returned.
                builder.AddComponentParameter(41, "Offen", _aufgeklappt.Contains(g.Schluessel));
                builder.AddComponentParameter(42, "OffenChanged",
                    EventCallback.Factory.Create<bool>(this, an => BeiAufklappen(g.Schluessel, an)));
                builder.AddAttribute(43, "ChildContent", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenElement(44, "div");
                    inhalt.AddAttribute(45, "class", "epos-ergebnis-anpassen-kennzahlliste");
                    foreach (var k in g.Kennzahlen)
                    {
                        inhalt.OpenElement(46, "div");
                        inhalt.AddAttribute(47, "class", "epos-ergebnis-anpassen-kennzahl");
                        inhalt.AddAttribute(48, "data-kennzahl", k.Schluessel);
                        // The same applies to key figures within one group. Key figure keys share
                        // one set, _aus, across all groups, so the same key in two groups is
                        // switched together.
                        inhalt.SetKey(k.Schluessel);
                        inhalt.OpenComponent<Schalter>(49);
                        inhalt.AddComponentParameter(50, "Bezeichnung", k.Bezeichnung);
                        inhalt.AddComponentParameter(51, "Wert", !_aus.Contains(k.Schluessel));
                        inhalt.AddComponentParameter(52, "WertChanged",
                            EventCallback.Factory.Create<bool>(this, an => BeiKennzahl(k.Schluessel, an)));
                        inhalt.CloseComponent();
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(53, "\r\n\r\n    ");
        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "epos-ergebnis-anpassen-ohnewert");
        builder.OpenComponent<Schalter>(56);
        builder.AddComponentParameter(57, "Bezeichnung", Texte.OhneWert);
        builder.AddComponentParameter(58, "Wert", _ohneWertAus);
        builder.AddComponentParameter(59, "WertChanged",
            EventCallback.Factory.Create<bool>(this, an => _ohneWertAus = an));
        builder.CloseComponent();
        builder.AddMarkupContent(60, "\r\n        ");
        builder.OpenElement(61, "p");
        builder.AddAttribute(62, "class", "epos-leisezeile");
        builder.AddContent(63, Texte.OhneWertErklaerung);
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(64, "\r\n\r\n    ");
        builder.OpenComponent<SpeichernLeiste>(65);
        builder.AddComponentParameter(66, "OkText", Texte.Ok);
        builder.AddComponentParameter(67, "AbbrechenText", Texte.Abbrechen);
        builder.AddComponentParameter(68, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.AddAttribute(69, "Aktionen", (RenderFragment)(leiste =>
        {
            leiste.OpenElement(70, "button");
            leiste.AddAttribute(71, "type", "button");
            leiste.AddAttribute(72, "class", "epos-knopf epos-ergebnis-anpassen-standard");
            // Restoring only resets the working state. Nothing is sent out until Ok is pressed.
            leiste.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StandardWiederherstellen));
            leiste.AddContent(74, Texte.Standard);
            leiste.CloseElement();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (_uebernommen)
        {
            return;
        }
        _uebernommen = true;
        // The working state is taken from the parameters only on the first call. Later parameter
        // updates from the parent would otherwise overwrite choices not yet confirmed. A null
        // setting starts from the default.
        Uebernehmen(Einstellung ?? ErgebnisAnzeigeEinstellung.Standard());
    }

    /// <summary>Setzt den Arbeitszustand auf die Einstellung, so wie sie der Dialog liefert.</summary>
    private void Uebernehmen(ErgebnisAnzeigeEinstellung e)
    {
        _zustand.Clear();
        foreach (var g in Gruppen)
        {
            // Every offered group gets an entry here, so Zustand normally reads from the
            // dictionary. It falls back to the group's Vorgabe only for a key that Uebernehmen did
            // not see.
            _zustand[g.Schluessel] = UebersichtErgebnisAnzeige.Grundzustand(g.Schluessel, g.Vorgabe, e);
        }
        _aus.Clear();
        // The set is replaced, not merged. Restoring defaults therefore also switches back on any
        // key figures switched off in this dialog.
        _aus.UnionWith(e.KennzahlenAus);
        _ohneWertAus = e.OhneWertAus;
    }

    private bool _uebernommen;

    /// <summary>Den Fokus auf den Dialog, sobald er geöffnet ist.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set once, after the first render, so that Enter and Escape reach the root's key
        // handler. Later renders do not pull focus back from controls inside the dialog.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        await _wurzel.FocusAsync(true);
    }

    /// <summary>Anzahl der Kennzahlen einer Gruppe, die eingeschaltet sind.</summary>
    private string Anzahl(ErgebnisAnpassGruppe g) =>
        string.Format(Texte.KennzahlenAnzahl,
            g.Kennzahlen.Count(k => !_aus.Contains(k.Schluessel)), g.Kennzahlen.Count);

    /// <summary>Bekommt eine Gruppe einen anderen Zustand.</summary>
    private void BeiZustand(ErgebnisAnpassGruppe g, int? id)
    {
        // Only defined enum values are stored. A null or unknown id from the option group leaves
        // the previous state unchanged instead of throwing.
        if (id is int w && Enum.IsDefined(typeof(ErgebnisGruppenZustand), w))
        {
            _zustand[g.Schluessel] = (ErgebnisGruppenZustand)w;
        }
    }

    /// <summary>Klappt eine Kennzahlen-Gruppe auf oder zu.</summary>
    private void BeiAufklappen(string gruppe, bool an)
    {
        if (an)
        {
            _aufgeklappt.Add(gruppe);
        }
        else
        {
            _aufgeklappt.Remove(gruppe);
        }
    }

    /// <summary>Schaltet eine Kennzahl ein oder aus.</summary>
    private void BeiKennzahl(string schluessel, bool an)
    {
        if (an)
        {
            _aus.Remove(schluessel);
        }
        else
        {
            _aus.Add(schluessel);
        }
    }

    /// <summary>Setzt alles auf die Vorgabe zurück. Geschlossen wird dabei nicht.</summary>
    private void StandardWiederherstellen() =>
        Uebernehmen(ErgebnisAnzeigeEinstellung.Standard());

    /// <summary>Gibt die Einstellung zurück, bei Abbruch <c>null</c>.</summary>
    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            // Cancelling always passes null, whatever was changed. The caller tells cancel from
            // confirm by null alone.
            await Geschlossen.InvokeAsync(null);
            return;
        }
        // Groups and the working state are passed through unchanged. Building the result happens
        // outside, so confirming produces the setting that the dialog currently shows.
        await Geschlossen.InvokeAsync(
            UebersichtErgebnisAnzeige.Ergebnis(Gruppen, _zustand, _aus, _ohneWertAus));
    }

    /// <summary>Enter bestätigt, Escape bricht ab.</summary>
    private Task BeiTaste(KeyboardEventArgs e) =>
        e.Key switch
        {
            "Enter" when _wurzelFokus => BeiErgebnis(true),
            "Escape" => BeiErgebnis(false),
            _ => Task.CompletedTask,
        };
}
