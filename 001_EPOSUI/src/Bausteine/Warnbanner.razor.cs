using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine
{
  /// <summary>
  /// Ein farbiger Warn-Banner über einer Ansicht: Symbol der Stufe links, der
  /// Text, eine optionale Aktion, ein erklären- und ein schließen-Knopf rechts
  /// und darunter eine aufklappbare Hinweisliste.
  /// </summary>
  public partial class Warnbanner : ComponentBase, IDisposable
  {
    #region Zustand

    /// <summary>
    /// Wahr, sobald die Frist abgelaufen ist oder die Meldung geschlossen wurde.
    /// </summary>
    private bool _verfallen;

    /// <summary>
    /// Bricht die noch laufende Frist ab.
    /// </summary>
    private CancellationTokenSource _abbruch;

    /// <summary>
    /// Die zuletzt gestartete Frist, um die Uhr bei gleichbleibender Meldung nicht
    /// erneut loszulassen.
    /// </summary>
    private TimeSpan? _frist;

    /// <summary>
    /// Der zuletzt gezeigte Text, um eine geänderte Meldung zu erkennen.
    /// </summary>
    private string _gezeigt = "";

    /// <summary>
    /// Die aufklappbare Hinweisliste, die den Offen-Zustand führt.
    /// </summary>
    private Hinweisklappe _klappe;

    #endregion

    #region Kennung

    /// <summary>
    /// Der Pfad des Browser-Moduls.
    /// </summary>
    public const string MODUL = "./_content/EPOS.UI/epos-warnbanner.js";

    /// <summary>
    /// Die Eigenschaft, in der die Wurzel die Höhe der Meldung als
    /// <c>px</c>-Zahl veröffentlicht.
    /// </summary>
    public const string TOKEN = "--epos-meldung-hoehe";

    #endregion

    #region Browser-Seite

    /// <summary>
    /// Das Wurzelelement des Banners.
    /// </summary>
    private ElementReference _wurzel;

    /// <summary>
    /// Das zuletzt gemeldete Wurzelelement – ein wiederholtes Melden desselben
    /// Elements wäre überflüssig.
    /// </summary>
    private string _gemeldet;

    /// <summary>
    /// Das geladene Bündel mit den <c>TOKEN</c>-Helfern. Leer, solange es noch
    /// nicht geladen ist.
    /// </summary>
    private IJSObjectReference _modul;

    /// <summary>
    /// Meldet die Höhe der Meldung an das Browser-Modul, sobald die Wurzel am
    /// Baum hängt.
    /// </summary>
    /// <remarks>
    /// Fehler beim Laden oder Melden werden geschluckt; die Seite darunter rückt
    /// dann nur nicht auf.
    /// </remarks>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
      // Id stays null until the root has been rendered. Comparing it with the last reported Id
      // stops the height from being reported again on every re-render. When the banner has
      // expired, no root is rendered, so there is nothing to report.
      if (_verfallen || _wurzel.Id == null || _wurzel.Id == _gemeldet)
        return;

      // This is stored before the first await, so a render that overlaps the await skips this
      // element. A failed report is also not retried for the same element.
      _gemeldet = _wurzel.Id;

      try
      {
        // The module is imported only on first use and reused afterwards. If the import fails,
        // _modul stays null and the next new element tries again.
        _modul ??= await Js.InvokeAsync<IJSObjectReference>(
          "import", MODUL);

        await _modul.InvokeVoidAsync("hoeheMelden", _wurzel);
      }
      catch (Exception)
      {
        // Ohne Modul rückt die Seite darunter eben nicht auf.
      }
    }

    /// <summary>
    /// Gibt das Modul und die noch laufende Frist frei.
    /// </summary>
    public void Dispose()
    {
      // Cancelling here stops a pending timer from calling StateHasChanged on a disposed
      // component.
      Abbrechen();

      // The reference is cleared before it is released, so a second Dispose releases nothing
      // twice.
      var modul = _modul;
      _modul = null;

      // Release is started without waiting, because IDisposable cannot await it.
      if (modul != null)
        Freigeben(modul);
    }

    /// <summary>
    /// Gibt das Modul frei.
    /// </summary>
    /// <remarks>
    /// Die Ausnahmen fängt diese eigene Aufgabe, da sie aus Dispose nicht
    /// abgewartet wird.
    /// </remarks>
    private static async Task Freigeben(IJSObjectReference modul)
    {
      try
      {
        // Disposing can fail once the browser connection is gone. Freigeben catches that itself,
        // because nobody observes this task.
        await modul.DisposeAsync();
      }
      catch (Exception)
      {
        // Die Seite ist fertig, das Bündel wird vom Browser ohnehin abgebaut.
      }
    }

    #endregion

    [Inject]
    private IJSRuntime Js { get; set; }

    #region Erklären lassen

    /// <summary>
    /// Wahr, wenn eine <c>Kennung</c> gereicht wurde und der Hilfe-Assistent
    /// verfügbar ist – nur dann erscheint der erklären-Knopf.
    /// </summary>
    public bool ErklaerenSichtbar => !string.IsNullOrWhiteSpace(Kennung)
                                     && EPOS.UI.Dienste.KiAssistentWeg.Moeglich;

    /// <summary>
    /// Reicht die Meldung an den Hilfe-Assistenten weiter.
    /// </summary>
    private void Erklaeren()
    {
      // A missing Kennung or one made only of whitespace sends nothing. This matches
      // ErklaerenSichtbar, which hides the button in that case.
      var kennung = (Kennung ?? "").Trim();

      if (kennung.Length == 0)
        return;

      // The trimmed Kennung is used both as the key and inside the question, so surrounding spaces
      // never reach the assistant.
      EPOS.UI.Dienste.KiAssistentWeg.AusMeldung(
        kennung,
        WindowsFormsApplication1.KiMeldungskennung.Frage(kennung, Text),
        Hilfeschluessel,
        Dialogname);
    }

    /// <summary>
    /// Holt eine Beschriftung aus der Ressource, ohne daran zu hängen.
    /// </summary>
    private static string Ressource(string schluessel, string rueckfall)
    {
      try
      {
        // A missing key yields null and falls back to the German default. Any failure while
        // loading the resource also falls back, so a label never stops the component from being
        // built.
        return WindowsFormsApplication1.MyResource.Resource.ResourceManager
                 .GetString(schluessel) ?? rueckfall;
      }
      catch (Exception)
      {
        // This runs inside property initialisers for every new instance, so an exception here
        // would stop the banner from being created.
        return rueckfall;
      }
    }

    /// <summary>
    /// Die Zeit, nach der die Meldung von selbst verfällt. Ohne Angabe bleibt sie
    /// stehen.
    /// </summary>
    [Parameter]
    public TimeSpan? Verfaellt { get; set; }

    /// <summary>
    /// Wird ausgelöst, sobald die Frist abgelaufen ist oder die Meldung geschlossen
    /// wird – dann kann die Ansicht das Banner-Modell säubern.
    /// </summary>
    [Parameter]
    public EventCallback Verfallen { get; set; }

    /// <summary>
    /// Eine optionale aktion im banner, z. b. ein knopf, mit dem die ansicht auf
    /// die meldung reagiert.
    /// </summary>
    [Parameter]
    public EventCallback Aktion { get; set; }

    /// <summary>
    /// Wahr, wenn eine aktion verdrahtet ist und einen anzeigetext trägt.
    /// </summary>
    public bool AktionSichtbar => Aktion.HasDelegate && !string.IsNullOrWhiteSpace(AktionText);

    /// <summary>
    /// Der Schlüssel der Meldung, der dem KI-Assistenten mitgegeben wird.
    /// </summary>
    [Parameter]
    public string Kennung { get; set; }

    /// <summary>
    /// Der Hilfeschlüssel, der dem Assistenten mitgegeben wird.
    /// </summary>
    [Parameter]
    public string Hilfeschluessel { get; set; }

    /// <summary>
    /// Der Dialog, in dem die Meldung angezeigt wird.
    /// </summary>
    [Parameter]
    public string Dialogname { get; set; }
    #endregion

    #region Beschriftung

    /// <summary>
    /// Die Stufe der Meldung.
    /// </summary>
    [Parameter]
    public WarnStufe Stufe { get; set; } = WarnStufe.Warnung;

    /// <summary>
    /// Der Text der Meldung.
    /// </summary>
    [Parameter]
    public string Text { get; set; } = "";

    /// <summary>
    /// Die Beschriftung des Aktionsknopfs.
    /// </summary>
    [Parameter]
    public string AktionText { get; set; } = "";

    /// <summary>
    /// Der Kurztext des Aktionsknopfs.
    /// </summary>
    [Parameter]
    public string AktionKurztext { get; set; } = "";

    /// <summary>
    /// Die Beschriftung des erklären-Knopfs.
    /// </summary>
    [Parameter]
    public string ErklaerenText { get; set; } = Ressource("KI_BANNER_ERKLAEREN", "erklären lassen");

    /// <summary>
    /// Der Kurztext des erklären-Knopfs.
    /// </summary>
    [Parameter]
    public string ErklaerenKurztext { get; set; } = Ressource("KI_BANNER_ERKLAEREN_TOOLTIP", "Diese Meldung vom Hilfe-Assistenten erklären lassen");

    /// <summary>
    /// Der Kurztext des schließen-Knopfs.
    /// </summary>
    [Parameter]
    public string SchliessenKurztext { get; set; } = Ressource("WARNBANNER_SCHLIESSEN_TOOLTIP", "Meldung ausblenden");

    /// <summary>
    /// Die Beschriftung zum Aufklappen der Hinweisliste.
    /// </summary>
    [Parameter]
    public string AnzeigenText { get; set; } = Ressource("WARNBANNER_HINWEISE_ANZEIGEN", "Hinweise anzeigen");

    /// <summary>
    /// Die Beschriftung zum Zuklappen der Hinweisliste.
    /// </summary>
    [Parameter]
    public string AusblendenText { get; set; } = Ressource("WARNBANNER_HINWEISE_AUSBLENDEN", "Hinweise ausblenden");

    /// <summary>
    /// Die Zahlbeschriftung bei einem Hinweis.
    /// </summary>
    [Parameter]
    public string ZahlEiner { get; set; } = Ressource("WARNBANNER_HINWEISE_EINER", "1 Hinweis");

    /// <summary>
    /// Die Zahlbeschriftung bei mehreren Hinweisen.
    /// </summary>
    [Parameter]
    public string ZahlMehrere { get; set; } = Ressource("WARNBANNER_HINWEISE_MEHRERE", "{0} Hinweise");

    #endregion

    /// <summary>
    /// Wartet die Frist ab – ohne Angabe per <c>Task.Delay</c>, in Tests
    /// austauschbar.
    /// </summary>
    [Parameter]
    public Func<TimeSpan, CancellationToken, Task> Uhr { get; set; }

    /// <summary>
    /// Startet die Frist neu, sobald sich der Text oder die Frist der Meldung
    /// ändert.
    /// </summary>
    protected override void OnParametersSet()
    {
      // The comparison is ordinal. When the parent re-renders with the same text and deadline, the
      // running timer keeps going instead of restarting.
      if (string.Equals(_gezeigt, Text, StringComparison.Ordinal)
          && _frist == Verfaellt)
        return;

      _gezeigt = Text;
      _frist = Verfaellt;
      // A changed text or deadline shows the banner again, even if the user closed it or it had
      // expired.
      _verfallen = false;

      Abbrechen();

      // Without a deadline, or with zero or a negative one, no timer runs and the banner stays
      // until it is closed.
      if (Verfaellt is not { } frist || frist <= TimeSpan.Zero)
        return;

      _abbruch = new CancellationTokenSource();

      // The timer is not awaited, so parameter setting does not block. Every exit path of the task
      // is handled inside Ablaufen.
      _ = Ablaufen(frist, _abbruch.Token);
    }

    /// <summary>
    /// Wartet die Frist ab und erklärt die Meldung danach für verfallen.
    /// </summary>
    private async Task Ablaufen(TimeSpan frist, CancellationToken marke)
    {
      try
      {
        await (Uhr ?? Task.Delay)(frist, marke);
      }
      catch (OperationCanceledException)
      {
        // Die Meldung ist zuvor geschlossen oder ersetzt worden.
        return;
      }

      // An injected Uhr may return normally after cancellation instead of throwing. This check
      // stops such a late finish from expiring a replaced or closed message.
      if (marke.IsCancellationRequested)
        return;

      _verfallen = true;

      // After Task.Delay, execution can continue off the renderer's context, so the rerender is
      // dispatched through InvokeAsync.
      await InvokeAsync(StateHasChanged);
      await Verfallen.InvokeAsync();
    }

    private void Abbrechen()
    {
      // The field is cleared before cancelling, so repeated calls from OnParametersSet, Schliessen
      // or Dispose cancel and dispose each source only once.
      var abbruch = _abbruch;
      _abbruch = null;

      if (abbruch == null)
        return;

      // A source that has already been disposed must not stop the cleanup.
      try
      {
        abbruch.Cancel();
      }
      catch (ObjectDisposedException)
      {
      }

      abbruch.Dispose();
    }

    private async Task Schliessen()
    {
      // The timer is cancelled first, so a close followed by the deadline does not raise Verfallen
      // twice.
      Abbrechen();

      // The next render drops the whole banner, including the Hinweisklappe, and
      // OnAfterRenderAsync stops reporting.
      _verfallen = true;

      await Verfallen.InvokeAsync();
    }

    /// <summary>
    /// Die aufklappbare Hinweisliste unter dem Banner; der Bannertext bleibt die
    /// kurze Zusammenfassung.
    /// </summary>
    [Parameter]
    public IReadOnlyList<string> Hinweise { get; set; }

    /// <summary>
    /// Die Anfangslage der eingebetteten Hinweisliste. Ohne Angabe liegt sie bei
    /// Warnungen und Fehlern offen, sonst zugeklappt.
    /// </summary>
    [Parameter]
    public bool? HinweiseOffen { get; set; }
    #region Hinweisliste

    /// <summary>
    /// Wahr, wenn Hinweise vorliegen – erst dann erscheint der Umschalter unter
    /// dem Banner.
    /// </summary>
    public bool HatListe => Hinweise is { Count: > 0 };

    /// <summary>
    /// Wahr, solange die Liste unter dem Banner geöffnet steht – gespiegelt aus
    /// der aufklappbaren Hinweisliste, die den Zustand führt.
    /// </summary>
    public bool IstOffen => HatListe
        ? _klappe?.IstOffen ?? Anfangsoffen
        : false;

    /// <summary>
    /// Die Lage, mit der die Liste beim Aufbau kommt: der Wunsch der Ansicht, sonst
    /// nach der Stufe – Fehler und Warnungen liegen aufgeklappt, die andern zu.
    /// </summary>
    private bool Anfangsoffen => HinweiseOffen ??
                                 Stufe == WarnStufe.Fehler ||
                                 Stufe == WarnStufe.Warnung;

    #endregion

    #region Aufbau

    /// <summary>
    /// Der Klassenname der Stufe.
    /// </summary>
    private string Klasse => Stufe switch
    {
      WarnStufe.Hinweis => "hinweis",
      WarnStufe.Fehler  => "fehler",
      WarnStufe.Erfolg  => "erfolg",
      _                 => "warnung",
    };

    /// <summary>
    /// Die CSS-Klassen des Banners: Stufe plus, wenn Hinweise beigefügt sind,
    /// die Erweiterung für die eingebettete Liste.
    /// </summary>
    private string Klassen => "epos-warnbanner epos-warnbanner--" + Klasse +
                              (HatListe ? " epos-warnbanner--liste" : "");

    /// <summary>
    /// Das Symbol je Stufe.
    /// </summary>
    private string Zeichen => Stufe switch
    {
      WarnStufe.Hinweis => "i",
      WarnStufe.Fehler  => "✕",
      WarnStufe.Erfolg  => "✔",
      _                 => "!",
    };

    /// <summary>
    /// Der Text ohne ein am Anfang mitgegebenes Stufenzeichen, da das Symbol
    /// bereits am Bannerkopf steht.
    /// </summary>
    private string AnzeigeText => OhneStufenzeichen(Stufe, Text);

    /// <summary>
    /// Die Zeichen, die je Stufe als Satzanfang abgezogen werden.
    /// </summary>
    private static string[] Stufenzeichen(WarnStufe stufe) => stufe switch
    {
      WarnStufe.Erfolg => new[] { "✔", "✓", "✅", "☑" },
      WarnStufe.Fehler => new[] { "✕", "✖", "✗", "❌" },
      WarnStufe.Hinweis => new[] { "ℹ", "ⓘ" },
      _ => new[] { "⚠", "!" },
    };

    /// <summary>
    /// Nimmt einem Text ein am Anfang mitgegebenes Stufenzeichen weg – samt dem
    /// Leerraum dahinter.
    /// </summary>
    /// <remarks>
    /// Folgt dem Zeichen kein Leerraum oder bliebe danach nichts übrig, bleibt
    /// der Text unverändert.
    /// </remarks>
    public static string OhneStufenzeichen(WarnStufe stufe, string text)
    {
      // Null is returned as "", so the markup never renders null.
      if (string.IsNullOrEmpty(text))
        return text ?? "";

      // Leading whitespace is ignored when matching. The returned rest starts at the first
      // non-space after the symbol, not at the original indentation.
      var anfang = text.TrimStart();

      foreach (var zeichen in Stufenzeichen(stufe))
      {
        if (!anfang.StartsWith(zeichen, StringComparison.Ordinal))
          continue;

        // A trailing emoji variation selector (U+FE0F) is removed first, so "⚠️ Achtung" is
        // matched like "⚠ Achtung" and shows as "Achtung".
        var rest = anfang[zeichen.Length..].TrimStart('\uFE0F');

        // The symbol must be followed by whitespace to count as a marker. Otherwise a text such as
        // "!wichtig" would lose its first character, so it is kept whole.
        if (rest.Length > 0 && !char.IsWhiteSpace(rest[0]))
          return text;

        rest = rest.TrimStart();

        // A text that is only the symbol, such as "✔ ", is returned unchanged, so the banner never
        // shows an empty text.
        return rest.Length > 0
          ? rest
          : text;
      }

      return text;
    }
    #endregion
  }
}
