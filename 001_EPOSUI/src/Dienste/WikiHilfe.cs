using Microsoft.JSInterop;

namespace EPOS.UI.Dienste;

/// <summary>
/// Der Hilfedienst des Browser-Wirts: jeder Hilfeschlüssel zeigt auf die Seite seines Dialogs im Wiki
/// der Einstellung <see cref="EINSTELLUNG"/>, in der Rubrik „Programm Dokumentation“, wie der
/// Hilfe-Assistent (<c>HilfeWissen</c>) es von den Info-Schaltflächen sagt; „Dokumentation“ zeigt die
/// Startseite des Wikis. Öffnen zeigt die Seite in einem neuen Reiter des Browsers. Hilfetexte führt
/// der Dienst keine: Kurztext und Beschreibung bleiben leer.
/// </summary>
public sealed class WikiHilfe : IHilfeDienst
{
    /// <summary>Die Einstellung mit der Adresse des Wikis.</summary>
    public const string EINSTELLUNG = "WikiUrl";

    /// <summary>Das Wiki, das der Hilfe-Assistent nennt; gilt, solange die Einstellung leer ist.</summary>
    public const string VORGABE = "https://wiki.handbuch.example";

    /// <summary>Der Schlüssel der Startseite des Wikis (Menü Hilfe › Dokumentation, F1).</summary>
    public const string STARTSEITE = "DOKUMENTATION";

    /// <summary>Der Pfad der Rubrik „Programm Dokumentation“ unter der Adresse des Wikis.</summary>
    private const string RUBRIK = "/wiki/Programm_Dokumentation/";

    private readonly IJSRuntime _js;

    public WikiHilfe(IJSRuntime js)
    {
        _js = js;
    }

    /// <summary>Die Adresse des Wikis aus der Einstellung, ohne Schrägstrich am Ende.</summary>
    public static string Wiki
    {
        get
        {
            string? wert = WindowsFormsApplication1.Dienste.Einstellungen.Lies(EINSTELLUNG, null);
            return (string.IsNullOrWhiteSpace(wert) ? VORGABE : wert.Trim()).TrimEnd('/');
        }
    }

    /// <summary>
    /// Der Eintrag zum Schlüssel: die Seite des Dialogs vor dem ersten Punkt (aus
    /// „Form_Lizenz.btn_Help“ wird „Form_Lizenz“); <c>null</c> ohne Schlüssel.
    /// </summary>
    public HilfeEintrag? Aufloesen(string schluessel)
    {
        if (string.IsNullOrWhiteSpace(schluessel)) return null;
        if (schluessel == STARTSEITE) return new HilfeEintrag("", "", Wiki + "/");
        string seite = schluessel.Trim().Split('.')[0];
        return new HilfeEintrag("", "", Wiki + RUBRIK + Uri.EscapeDataString(seite));
    }

    /// <summary>Öffnet die Seite des Schlüssels in einem neuen Reiter des Browsers.</summary>
    public void Oeffnen(string schluessel)
    {
        var eintrag = Aufloesen(schluessel);
        if (eintrag == null) return;
        _ = Reiter(eintrag.Url);
    }

    private async Task Reiter(string adresse)
    {
        try
        {
            await _js.InvokeVoidAsync("open", adresse, "_blank", "noopener");
        }
        catch (Exception ausnahme)
        {
            WindowsFormsApplication1.Ausnahmeprotokoll.Vermerken("Hilfe " + adresse + " nicht geoeffnet: " + ausnahme.Message);
        }
    }
}
