/*
 * Draws one tile from an ErzeugerKachelDaten record and turns clicks into callbacks that all carry
 * the record's Schluessel, so one parent handler can serve many tiles. The record's flags and
 * Zustand decide which head buttons appear. Chips and detail chips are drawn through ChipZeichnen,
 * whose Stil picks the CSS classes. A click on the tile itself selects it and, when detail chips
 * exist, toggles them. Each inner button stops its own click from bubbling, so it does not also
 * select or toggle the tile. The tile keeps no state of its own: expansion, order limits and
 * highlighting all come from the record.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Standards;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Kachel der linken Spalte. Die Bauform steht im Aufbau-Satz
/// (<see cref="ErzeugerKachelDaten"/>): Kopfzeile aus Klappe („▸"/„▾",
/// nur wenn Detailchips da sind), Rangnummer, Titel und den
/// Schaltflächen (▲/▼ in der Kaskade, ✎ zum Bearbeiten, × zum
/// Entfernen, + aufnehmen) rechts daneben, die Chips darunter in einer
/// Zeile, Detailchips bei aufgeklappter Kachel, darunter der
/// Parameterbereich. Ein Klick wählt die Kachel aus, ein Doppelklick
/// öffnet die Bearbeitung.
/// </summary>
public class ErzeugerKachel : ComponentBase
{
    /// <summary>
    /// Shared empty record used while Aufbau is null, so the rendering code needs no null checks.
    /// </summary>
    private static readonly ErzeugerKachelDaten LEER = new();

    [Parameter] public ErzeugerKachelDaten? Aufbau { get; set; }
    [Parameter] public RenderFragment? Parameterbereich { get; set; }

    /// <summary>
    /// Read anew on each render and each click, so callbacks report the Schluessel of the current
    /// record.
    /// </summary>
    private ErzeugerKachelDaten Daten => Aufbau ?? LEER;

    // je eine eigene Beschriftung pro Schaltfläche, überschreibbar.
    [Parameter] public string AufnehmenText { get; set; } = "+ aufnehmen";
    [Parameter] public string TipHoch { get; set; } = "In der Kaskade nach vorn";
    [Parameter] public string TipRunter { get; set; } = "In der Kaskade nach hinten";
    [Parameter] public string TipBearbeiten { get; set; } = "Wärmesenken bearbeiten";
    [Parameter] public string TipEntfernen { get; set; } = "Aus der Simulation nehmen";
    [Parameter] public string TipAufnehmen { get; set; } = "In die Simulation aufnehmen";
    [Parameter] public string TipAufklappen { get; set; } = "Gerätedaten anzeigen";

    [Parameter] public EventCallback<string> NachOben { get; set; }
    [Parameter] public EventCallback<string> NachUnten { get; set; }
    [Parameter] public EventCallback<string> Bearbeiten { get; set; }
    [Parameter] public EventCallback<string> Aufnehmen { get; set; }
    [Parameter] public EventCallback<string> Entfernen { get; set; }
    /// <summary>Bearbeiten eines Chips, mit dem gewählten Chip.</summary>
    [Parameter] public EventCallback<ChipDaten> ChipBearbeiten { get; set; }
    [Parameter] public EventCallback<string> Umschalten { get; set; }
    [Parameter] public EventCallback<string> Ausgewaehlt { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Kachelklasse);
        // A single click goes to KachelGeklickt (toggle and select), a double click to Bearbeiten.
        // A browser double click also fires two clicks first, so the tile toggles twice and ends
        // in its earlier expansion state before Bearbeiten is raised.
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KachelGeklickt));
        builder.AddAttribute(3, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, KachelDoppelklick));

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-erzeugerkachel-kopf");
        // The arrow appears only when there is something to unfold.
        if (Daten.Detailchips.Count > 0)
        {
            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "type", "button");
            builder.AddAttribute(8, "class", "epos-erzeugerkachel-pfeil");
            builder.AddAttribute(9, "title", TipAufklappen);
            // Written as text, not a bool, because Blazor drops attributes whose value is false,
            // and aria-expanded must say "false" explicitly.
            builder.AddAttribute(10, "aria-expanded", Daten.Aufgeklappt ? "true" : "false");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUmschalten));
            // Without this the click would also reach the tile, whose handler toggles again and
            // would undo this toggle.
            builder.AddEventStopPropagationAttribute(12, "onclick", true);
            builder.AddContent(13, Daten.Aufgeklappt ? "▾" : "▸");
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(Daten.Rang))
        {
            builder.OpenElement(14, "span");
            builder.AddAttribute(15, "class", "epos-erzeugerkachel-rang");
            builder.AddContent(16, Daten.Rang);
            builder.CloseElement();
        }
        builder.OpenElement(17, "span");
        builder.AddAttribute(18, "class", "epos-erzeugerkachel-titel");
        // The title also serves as tooltip, so the full text can be read on hover.
        builder.AddAttribute(19, "title", Daten.Titel);
        builder.AddContent(20, Daten.Titel);
        builder.CloseElement();

        builder.OpenElement(22, "span");
        builder.AddAttribute(23, "class", "epos-erzeugerkachel-schalter");
        // Reihenfolge decides whether the arrows are shown at all. The two limits only disable
        // single buttons: a tile with AufMoeglich false still shows a greyed ▲.
        if (Daten.Reihenfolge)
        {
            builder.OpenElement(24, "button");
            builder.AddAttribute(25, "type", "button");
            builder.AddAttribute(26, "class", "epos-erzeugerkachel-glyphe");
            builder.AddAttribute(27, "title", TipHoch);
            // A bool on purpose: false removes the disabled attribute entirely, true renders it.
            builder.AddAttribute(28, "disabled", !Daten.AufMoeglich);
            builder.AddAttribute(29, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => NachOben.InvokeAsync(Daten.Schluessel)));
            builder.AddEventStopPropagationAttribute(30, "onclick", true);
            builder.AddMarkupContent(31, "▲");
            builder.CloseElement();
            builder.OpenElement(32, "button");
            builder.AddAttribute(33, "type", "button");
            builder.AddAttribute(34, "class", "epos-erzeugerkachel-glyphe");
            builder.AddAttribute(35, "title", TipRunter);
            builder.AddAttribute(36, "disabled", !Daten.AbMoeglich);
            builder.AddAttribute(37, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => NachUnten.InvokeAsync(Daten.Schluessel)));
            builder.AddEventStopPropagationAttribute(38, "onclick", true);
            builder.AddMarkupContent(39, "▼");
            builder.CloseElement();
        }
        if (Daten.Editierbar)
        {
            builder.OpenElement(40, "button");
            builder.AddAttribute(41, "type", "button");
            builder.AddAttribute(42, "class", "epos-erzeugerkachel-glyphe");
            builder.AddAttribute(43, "title", TipBearbeiten);
            builder.AddAttribute(44, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Bearbeiten.InvokeAsync(Daten.Schluessel)));
            builder.AddEventStopPropagationAttribute(45, "onclick", true);
            builder.AddMarkupContent(46, "✎");
            builder.CloseElement();
        }
        // × and "+ aufnehmen" exclude each other through Zustand; in any other state, or with
        // Umschaltbar false, neither is shown.
        if (Daten.Umschaltbar && Daten.Zustand == Kachelzustand.Aufgenommen)
        {
            builder.OpenElement(47, "button");
            builder.AddAttribute(48, "type", "button");
            builder.AddAttribute(49, "class", "epos-erzeugerkachel-glyphe");
            builder.AddAttribute(50, "title", TipEntfernen);
            builder.AddAttribute(51, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Entfernen.InvokeAsync(Daten.Schluessel)));
            builder.AddEventStopPropagationAttribute(52, "onclick", true);
            builder.AddMarkupContent(53, "×");
            builder.CloseElement();
        }
        if (Daten.Umschaltbar && Daten.Zustand == Kachelzustand.Verfuegbar)
        {
            builder.OpenElement(54, "button");
            builder.AddAttribute(55, "type", "button");
            builder.AddAttribute(56, "class", "epos-erzeugerkachel-aufnehmen");
            builder.AddAttribute(57, "title", TipAufnehmen);
            builder.AddAttribute(58, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Aufnehmen.InvokeAsync(Daten.Schluessel)));
            builder.AddEventStopPropagationAttribute(59, "onclick", true);
            builder.AddContent(60, AufnehmenText);
            builder.CloseElement();
        }
        builder.CloseElement();
        // Closes the head row; the button span was closed just before.
        builder.CloseElement();

        if (Daten.Chips.Count > 0)
        {
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "epos-erzeugerkachel-chips");
            foreach (var chip in Daten.Chips)
                builder.AddContent(63, ChipZeichnen(chip));
            builder.CloseElement();
        }
        // Both conditions are needed: a record marked Aufgeklappt but without detail chips draws
        // no empty detail row.
        if (Daten.Aufgeklappt && Daten.Detailchips.Count > 0)
        {
            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "epos-erzeugerkachel-detail");
            foreach (var chip in Daten.Detailchips)
                builder.AddContent(66, ChipZeichnen(chip));
            builder.CloseElement();
        }
        if (Parameterbereich != null)
        {
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "epos-erzeugerkachel-parameter");
            // Clicks and double clicks inside the parameter area, such as in its inputs, must not
            // select, toggle or open the tile.
            builder.AddEventStopPropagationAttribute(69, "onclick", true);
            builder.AddEventStopPropagationAttribute(70, "ondblclick", true);
            builder.AddContent(71, Parameterbereich);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the class list. An available, highlighted tile gets "epos-erzeugerkachel
    /// epos-erzeugerkachel--verfuegbar epos-erzeugerkachel--hervor"; a plain tile in any other
    /// state gets only the base class.
    /// </summary>
    private string Kachelklasse
    {
        get
        {
            string k = "epos-erzeugerkachel";
            if (Daten.Zustand == Kachelzustand.Verfuegbar) k += " epos-erzeugerkachel--verfuegbar";
            if (Daten.Hervorgehoben) k += " epos-erzeugerkachel--hervor";
            return k;
        }
    }

    private static string Chipklasse(ChipDaten c)
    {
        // QuelleKaskade keeps the source look and adds the dashed modifier; any unlisted Stil
        // falls back to the bare base class.
        string stil = c.Stil switch
        {
            ChipStil.Quelle => "epos-chip epos-chip--quelle",
            ChipStil.QuelleKaskade => "epos-chip epos-chip--quelle epos-chip--gestrichelt",
            ChipStil.Senke => "epos-chip epos-chip--senke",
            ChipStil.Flaeche => "epos-chip epos-chip--flaeche",
            ChipStil.Warnung => "epos-chip epos-chip--warnung",
            ChipStil.Fehler => "epos-chip epos-chip--fehler",
            _ => "epos-chip"
        };
        return stil;
    }

    /// <summary>Zeichnet einen Chip; ohne Text wird er übersprungen.
    /// Ein Chip mit Ziel wird zur Schaltfläche, die per Doppelklick oder
    /// Eingabetaste das <strong>Bearbeiten</strong> mit diesem Chip
    /// auslöst.</summary>
    private RenderFragment ChipZeichnen(ChipDaten c) => builder =>
    {
        // A chip without text renders nothing, not an empty box.
        if (string.IsNullOrEmpty(c.Text)) return;
        // Chips with a target become buttons, so they can take keyboard focus and receive the
        // Enter key.
        bool ziel = c.Ziel != ChipZiel.Keiner;
        builder.OpenElement(0, ziel ? "button" : "span");
        builder.AddAttribute(1, "class", Chipklasse(c) + (ziel ? " epos-chip--ziel" : ""));
        if (!string.IsNullOrEmpty(c.Hinweis)) builder.AddAttribute(2, "title", c.Hinweis);
        if (ziel)
        {
            // type="button" keeps the chip from submitting an enclosing form.
            builder.AddAttribute(3, "type", "button");
            // ondblclick, nicht der Einzelklick: der Einzelklick bleibt
            // bei der Kachel.
            builder.AddAttribute(4, "ondblclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, _ => ChipBearbeiten.InvokeAsync(c)));
            // Stops the double click here, or the tile's own double click would also raise
            // Bearbeiten with the tile's key. A single click on the chip still bubbles and selects
            // the tile.
            builder.AddEventStopPropagationAttribute(5, "ondblclick", true);
            // BeiChipTaste reacts only to Enter; every other key is ignored.
            builder.AddAttribute(6, "onkeydown",
                EventCallback.Factory.Create<KeyboardEventArgs>(this, e => BeiChipTaste(e, c)));
        }
        builder.AddContent(7, c.Text);
        builder.CloseElement();
    };

    // Eingabetaste öffnet die Bearbeitung wie ein Doppelklick.
    private Task BeiChipTaste(KeyboardEventArgs e, ChipDaten c) =>
        e.Key == "Enter" ? ChipBearbeiten.InvokeAsync(c) : Task.CompletedTask;

    private async Task KachelGeklickt()
    {
        // Toggle first, then select, each awaited in turn, so the parent sees them in that order.
        if (Daten.Detailchips.Count > 0) await Umschalten.InvokeAsync(Daten.Schluessel);
        await Ausgewaehlt.InvokeAsync(Daten.Schluessel);
    }

    /// <summary>
    /// Shares the Bearbeiten callback with the ✎ button, so both raise the same edit request.
    /// </summary>
    private Task KachelDoppelklick() => Bearbeiten.InvokeAsync(Daten.Schluessel);
    private Task BeiUmschalten() => Umschalten.InvokeAsync(Daten.Schluessel);
}
