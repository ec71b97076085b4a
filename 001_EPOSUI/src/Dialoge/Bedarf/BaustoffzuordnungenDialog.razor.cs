using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Dialog über die Baustoffzuordnungen eines Laufs. Er stellt die Zuordnungen dar und nimmt die
/// Vormerkungen zum Entfernen entgegen.
/// </summary>
public partial class BaustoffzuordnungenDialog
{
    /// <summary>Die Zuordnungen, die der Dialog zeigt.</summary>
    [Parameter] public IReadOnlyList<BaustoffzuordnungZeile> Zeilen { get; set; } = Array.Empty<BaustoffzuordnungZeile>();

    /// <summary>
    /// Die Texte des Dialogs und seiner Knöpfe.
    /// </summary>
    [Parameter] public BaustoffzuordnungenTexte Texte { get; set; } = new();

    /// <summary>
    /// Die Entfernung für die gemerkten Schlüssel. Sie gibt eine Fehlermeldung zurück, die der Dialog
    /// unter dem Kopf zeigt, oder <c>null</c> als Ausgang – dann schließt der Dialog und meldet die Menge
    /// der entfernten Zuordnungen. Fehlt der Rückruf, gibt es keine Entfernen-Knöpfe.
    /// </summary>
    [Parameter] public Func<IReadOnlyList<string>, string?>? Entfernen { get; set; }

    /// <summary>
    /// Wird beim Schließen gerufen: mit der Zahl der entfernten Zuordnungen, beim Abbruch mit <c>null</c>.
    /// </summary>
    [Parameter] public EventCallback<int?> Geschlossen { get; set; }

    /// <summary>Ob die Titelzeile mit dem Schließkreuz über dem Dialog steht.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Der Hilfeschlüssel für den Kopfknopf.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Baustoffzuordnungen.btn_Help";

    ElementReference _wurzel;
    bool _schreibtGerade;
    bool _ersterAufbau = true;
    readonly List<string> _entfernt = new();
    string _meldung = "";

    /// <summary>Die Zeilen ohne die vorgemerkten.</summary>
    public IReadOnlyList<BaustoffzuordnungZeile> Sichtbar => Zeilen.Where(z => !_entfernt.Contains(z.Schluessel, StringComparer.Ordinal)).ToList();

    /// <summary>Die zum Entfernen vorgemerkten Schlüssel.</summary>
    public IReadOnlyList<string> Vorgemerkt => _entfernt;

    /// <summary>Die Meldung unter dem Kopf – leer, solange nichts fehlgeschlagen ist.</summary>
    public string Meldung => _meldung;

    protected override async Task OnAfterRenderAsync(bool erstesMal)
    {
        // Den Fokus in den Dialog setzen, damit die Abbruchtaste ohne Umweg des Mauszeigers wirkt.
        if (erstesMal && _ersterAufbau)
        {
            _ersterAufbau = false;
            // preventScroll keeps the page where it is while the dialog takes focus.
            await _wurzel.FocusAsync(preventScroll: true);
        }
    }

    // Die Vorlage mit ihren Werten füllen – ist sie fehlerhaft, steht sie ohne Werte da.
    static string Format(string? vorlage, params object[] werte)
    {
        try
        {
            // A null template is treated as empty, and placeholders are filled using the current
            // culture.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, vorlage ?? "", werte);
        }
        catch (FormatException)
        {
            return vorlage ?? "";
        }
    }

    void Vormerken(BaustoffzuordnungZeile z)
    {
        // Duplicates are ignored with the same ordinal comparison that Sichtbar uses, so the
        // reported count matches the rows hidden.
        if (_schreibtGerade || _entfernt.Contains(z.Schluessel, StringComparer.Ordinal))
        {
            return;
        }
        _entfernt.Add(z.Schluessel);
        // A new mark hides the previous error, because the pending set has changed since that
        // attempt.
        _meldung = "";
    }

    async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Abbrechen();
            return;
        }

        if (_schreibtGerade)
        {
            return;
        }
        // With nothing marked, OK skips the callback and closes reporting 0.
        if (_entfernt.Count > 0 && Entfernen is not null)
        {
            string? fehler;
            // The flag is cleared in finally, so an exception from the callback still propagates
            // but does not leave the buttons, OK and Escape blocked.
            _schreibtGerade = true;
            try
            {
                // The callback gets a copy, so changes it makes to the list do not alter the
                // marks.
                fehler = Entfernen(_entfernt.ToList());
            }
            finally
            {
                _schreibtGerade = false;
            }
            if (fehler is not null)
            {
                // The marks stay in place on failure, so the next OK retries the same keys and the
                // banner explains why.
                _meldung = fehler;
                return;
            }
        }

        // Ohne Entfernen-Rückruf 0, sonst die Zahl der vorgemerkten Zuordnungen.
        await Geschlossen.InvokeAsync(Entfernen is not null ? _entfernt.Count : 0);
    }

    Task BeiTaste(KeyboardEventArgs e)
    {
        // Escape is ignored while a removal is running, so it cannot close the dialog mid-write.
        return e.Key == "Escape" && !_schreibtGerade ? Abbrechen() : Task.CompletedTask;
    }

    Task Abbrechen()
    {
        return Geschlossen.InvokeAsync(null);
    }
}
