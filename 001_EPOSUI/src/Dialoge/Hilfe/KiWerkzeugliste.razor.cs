using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Hilfe;

/// <summary>
/// Die Werkzeugliste der Hilfe: eine durchsuchbare Auswahlliste der KI-Werkzeuge
/// (<c>KiAktion</c>), lesende Werkzeuge vor den Änderungswerkzeugen, dazu die
/// Angaben der gewählten Aktion.
/// <para>
/// Ausführen gibt die gewählte Aktion mit den gesammelten Werten
/// (<c>KiWerkzeugWerte.Sammeln</c>) an den Aufrufer (<see cref="Ausgefuehrt"/>);
/// ohne gewählte Aktion erscheint <see cref="AktionWaehlenText"/>.
/// </para>
/// <para>
/// Der Andockpunkt einer Aktion erscheint als Tooltip über
/// <c>Texte.AndockpunktFormat</c>; ist der Rahmen leer, entfällt er.
/// </para>
/// </summary>
public partial class KiWerkzeugliste
{
    /// <summary>Über dieser Werkzeuganzahl erscheint das Suchfeld.</summary>
    private const int SUCHE_AB = 8;

    /// <summary>Die Texte des Dialogs.</summary>
    [Parameter]
    public KiWerkzeugTexte Texte { get; set; } = new();

    /// <summary>Die Aktionen, vom Aufrufer vorgebaut.</summary>
    [Parameter]
    public IReadOnlyList<KiAktion> Aktionen { get; set; } = [];

    /// <summary>Beschriftung des Ausführen-Knopfes.</summary>
    [Parameter]
    public string AusfuehrenText { get; set; } = "";

    /// <summary>Beschriftung des Schließen-Knopfes.</summary>
    [Parameter]
    public string SchliessenText { get; set; } = "";

    /// <summary>Meldung ohne gewählte Aktion.</summary>
    [Parameter]
    public string AktionWaehlenText { get; set; } = "";

    /// <summary>Ausführen-Ruf — die gewählte Aktion mit den gesammelten Werten.</summary>
    [Parameter]
    public EventCallback<(KiAktion Aktion, IReadOnlyDictionary<string, object> Werte)> Ausgefuehrt { get; set; }

    /// <summary>Schließen-Ruf.</summary>
    [Parameter]
    public EventCallback Geschlossen { get; set; }

    private string _meldung = "";
    private string _suchtext = "";
    private KiAktion? _gewaehlt;
    /// <summary>
    /// Keyed by parameter name with ordinal comparison, so names differing only in case stay
    /// separate entries; emptied on every new selection.
    /// </summary>
    private readonly Dictionary<string, string> _werte = new(StringComparer.Ordinal);

    /// <summary>Die Werteliste eines <c>KiParameterTyp.Wahrheitswert</c>-Parameters.</summary>
    private static readonly IReadOnlyList<string> WAHRHEITSWERTE = new[] { "", "true", "false" };

    /// <summary>
    /// Every stage other than Lesend counts as changing, so a new protection stage lands in the
    /// changing group and gets the confirmation note.
    /// </summary>
    private static bool Lesend(KiAktion a) => a.Stufe == Schutzstufe.Lesend;

    /// <summary>
    /// Der Andockpunkt-Tooltip, am Rahmen <see cref="KiWerkzeugTexte.AndockpunktFormat"/>;
    /// <c>null</c> wo Andockpunkt oder Rahmen leer sind. Ist der Rahmen ungültig,
    /// bleibt der reine Andockpunkt.
    /// </summary>
    private string? Andockpunkt(KiAktion a)
    {
        // Either part empty yields no tooltip at all, so the title attribute is omitted rather
        // than showing a bare frame.
        if (a.Andockpunkt.Length == 0 || Texte.AndockpunktFormat.Length == 0)
        {
            return null;
        }

        // A frame with a bad placeholder such as "{1}" throws here; the plain docking point is
        // shown instead of failing the render.
        try
        {
            return string.Format(CultureInfo.CurrentCulture, Texte.AndockpunktFormat, a.Andockpunkt);
        }
        catch (FormatException)
        {
            return a.Andockpunkt;
        }
    }

    /// <summary>
    /// Der Tooltip am Etikett eines Pflichtparameters; <c>null</c> wo der Parameter
    /// nicht pflicht ist oder der Text leer.
    /// </summary>
    private string? Pflichttipp(KiParameter p) =>
        p.Pflicht && Texte.Pflicht.Length > 0 ? Texte.Pflicht : null;

    /// <summary>Die Auswahlliste nach Suchtext gefiltert.</summary>
    private List<KiAktion> Gefiltert
    {
        get
        {
            var liste = new List<KiAktion>();
            // Surrounding spaces are ignored, so a search of only spaces shows the full list.
            var suche = _suchtext.Trim();
            foreach (var a in Aktionen)
            {
                // Search matches case-insensitively in the current culture against title, purpose
                // and example, never against the name.
                if (suche.Length == 0 || Passt(a, suche))
                {
                    liste.Add(a);
                }
            }

            return liste;
        }
    }

    /// <summary>Die Suche über Titel, Zweck und Beispiel einer Aktion.</summary>
    private static bool Passt(KiAktion a, string suche) =>
        a.Titel.Contains(suche, StringComparison.CurrentCultureIgnoreCase) ||
        a.Zweck.Contains(suche, StringComparison.CurrentCultureIgnoreCase) ||
        a.Beispiel.Contains(suche, StringComparison.CurrentCultureIgnoreCase);

    /// <summary>Die Gruppen der Auswahlliste — lesende Werkzeuge vor den Änderungswerkzeugen.</summary>
    private List<Gruppe> Gruppen
    {
        get
        {
            var lesende = new List<KiAktion>();
            var aendernde = new List<KiAktion>();
            // Filtering happens first, so a group whose members are all filtered out gets no
            // header.
            foreach (var a in Gefiltert)
            {
                (Lesend(a) ? lesende : aendernde).Add(a);
            }

            var gruppen = new List<Gruppe>();
            if (lesende.Count > 0)
            {
                gruppen.Add(new Gruppe(Texte.GruppeLesend, lesende));
            }

            if (aendernde.Count > 0)
            {
                gruppen.Add(new Gruppe(Texte.GruppeAendernd, aendernde));
            }

            return gruppen;
        }
    }

    private sealed record Gruppe(string Kopf, List<KiAktion> Aktionen);

    /// <summary>
    /// Die Werteliste eines Parameters — <c>null</c> für das Freitextfeld.
    /// <br/>
    /// <c>KiParameterTyp.Wahrheitswert</c> bietet die leere Wahl, „true“ und „false“;
    /// eine Aufzählung ihre Werte, ohne Pflicht mit vorangestellter leerer Wahl.
    /// </summary>
    private static IReadOnlyList<string>? Werteliste(KiParameter p)
    {
        switch (p.Typ)
        {
            case KiParameterTyp.Wahrheitswert:
                return WAHRHEITSWERTE;
            case KiParameterTyp.Aufzaehlung:
                // An enumeration without values falls back to the free-text field, since the
                // markup only builds a select for a non-empty list.
                if (p.Werte is null || p.Werte.Count == 0)
                {
                    return null;
                }

                // Der Pflicht-Parameter hat keine leere Wahl.
                if (p.Pflicht)
                {
                    return p.Werte;
                }

                // A new list is built each call so the leading empty choice never ends up in the
                // parameter's own value list.
                var bietung = new List<string> { "" };
                bietung.AddRange(p.Werte);
                return bietung;
        }

        return null;
    }

    /// <summary>
    /// A parameter never touched reads as "", matching the empty choice of a select.
    /// </summary>
    private string Wert(string name) => _werte.TryGetValue(name, out var w) ? w : "";

    private void Gewaehlt(string name, ChangeEventArgs e) => Setzen(name, e.Value?.ToString() ?? "");

    private void Setzen(string name, string wert)
    {
        // Any edit clears the warning, so the "choose an action" note disappears once the user
        // acts.
        _werte[name] = wert ?? "";
        _meldung = "";
    }

    private void SuchtextGeaendert(ChangeEventArgs e)
    {
        _suchtext = e.Value?.ToString() ?? "";
        _meldung = "";
    }

    private void Waehlen(KiAktion aktion)
    {
        _gewaehlt = aktion;
        // Values are dropped on every pick, including a re-pick of the same action, so fields of
        // one tool never carry over into another.
        _werte.Clear();
        _meldung = "";
    }

    /// <summary>
    /// Ausführen: ohne gewählte Aktion die <c>AktionWaehlenText</c>-Meldung;
    /// sonst der Rückweg mit der gewählten Aktion und den gesammelten Werten.
    /// </summary>
    private async Task Ausfuehren()
    {
        // Without a selection only the warning banner is set; the callback is never raised.
        if (_gewaehlt is null)
        {
            _meldung = AktionWaehlenText;
            return;
        }

        // The raw strings, empty ones included, go to KiWerkzeugWerte.Sammeln; any conversion
        // happens there, not in this dialog.
        await Ausgefuehrt.InvokeAsync((_gewaehlt, KiWerkzeugWerte.Sammeln(_gewaehlt, _werte)));
    }

    private Task Schliessen() => Geschlossen.InvokeAsync();
}
