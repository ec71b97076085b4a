namespace WindowsFormsApplication1
{
    // Die Teile des ZapfprofilErgebnis (Baustein b3). Ihre Mitglieder liest noch kein Aufrufer im Bau;
    // sie tragen daher nur ihren Namen.

    /// <summary>Die Aufschlüsselung des Zapfprofils für eine Zone.</summary>
    internal sealed record ZonenErgebnis;

    /// <summary>Der Ansatz, nach dem der Zirkulationsanteil bestimmt wurde.</summary>
    internal sealed record Zirkulationsansatz;

    /// <summary>Die Kennzahlen des Zapfprofils.</summary>
    internal sealed record Zapfkennzahlen;

    /// <summary>Die Dauerlinie der Zapfung.</summary>
    internal sealed record Zapfdauerlinie;

    /// <summary>Die Schätzhilfe, hier für den Zirkulationsanteil.</summary>
    internal sealed record Schaetzhilfe;

    /// <summary>Ein Hinweis zum Zapfprofil.</summary>
    internal sealed record ZapfHinweis;
}
