using Microsoft.JSInterop;

namespace EPOS.UI.Dienste;

/// <summary>
/// Die Zwischenablage des Browser-Wirts: der Text geht über <c>navigator.clipboard.writeText</c> in die
/// Zwischenablage des Browsers. Verweigert der Browser das (keine Erlaubnis, keine sichere Seite) oder
/// wirft das Skript, kommt <c>false</c> zurück, und die Maske zeigt den Text zum Abschreiben an.
/// </summary>
public sealed class Browserzwischenablage : IZwischenablage
{
    private readonly IJSRuntime _js;

    public Browserzwischenablage(IJSRuntime js)
    {
        _js = js;
    }

    /// <inheritdoc/>
    public async Task<bool> TextSetzenAsync(string text)
    {
        try
        {
            await _js.InvokeVoidAsync("navigator.clipboard.writeText", text);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
