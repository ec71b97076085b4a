using System;
using System.IO;
using System.Text;

namespace WindowsFormsApplication1;

/// <summary>
/// Mehrstufiges Dekodieren: TIFUS-Texte sind WindowsAnsi-kodiert.
/// Gültiges UTF-8, auch mit Byteordnungs-Marke, wird erkannt. Andere Texte werden als WindowsAnsi gelesen.
/// </summary>
public static class AnsiEncoding {
    private static readonly UTF8Encoding STRENG_UTF8;


    /// Statische Konstruktion mit Fehlertoleranz für reduzierte .NET-Distributionen.
    static AnsiEncoding() {
        // throwOnInvalidBytes makes invalid sequences throw instead of becoming U+FFFD, and that
        // exception is what triggers the ANSI fallback.
        STRENG_UTF8 = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false, throwOnInvalidBytes: true);
        try {
            // Without this registration, GetEncoding(1252) throws NotSupportedException on .NET,
            // leaving only Latin-1.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        } catch {
            // Provider schon registriert oder nicht unterstützt
        }
    }

    /// <summary>
    /// Liefert die Codierung WindowsAnsi (CP1252),
    /// ersatzweise Latin-1.
    /// </summary>
    public static Encoding Get() {
        try {
            return Encoding.GetEncoding(1252);
        } catch (NotSupportedException) {
            return Encoding.GetEncoding(28591);
        }
    }

    /// <summary>
    /// Dekodiert Folgen von Bytes:
    ///   1. Byteordnungs-Marke für UTF-8 → UTF-8
    ///   2. sonst versuchen mit Streng-UTF-8 → zulässig
    ///   3. andernfalls WindowsAnsi (CP1252) ist führend.
    /// </summary>
    public static string Dekodieren(byte[] rohdaten) {
        if (rohdaten == null || rohdaten.Length == 0) {
            return "";
        }
        int anfang = 0;
        // Skipping the UTF-8 byte order mark keeps U+FEFF out of the returned text.
        if (rohdaten.Length >= 3 && rohdaten[0] == 239 && rohdaten[1] == 187 && rohdaten[2] == 191) {
            anfang = 3;
        }
        try {
            return STRENG_UTF8.GetString(rohdaten, anfang, rohdaten.Length - anfang);
        } catch (DecoderFallbackException) {
            return Get().GetString(rohdaten, anfang, rohdaten.Length - anfang);
        }
    }

    /// <summary>
    /// Liest eine Textdatei mit erkannter Codierung.
    /// </summary>
    public static string DateiLesen(string pfad) => Dekodieren(File.ReadAllBytes(pfad));
}
