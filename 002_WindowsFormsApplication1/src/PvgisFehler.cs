using System;
using System.Globalization;
using System.Text.Json;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>Deutung einer PVGIS-Fehlerantwort und Aufbau der zugehörigen Meldung.</summary>
public static class PvgisFehler
{
    /// <summary>Obergrenze des angezeigten Grundes — sonst bläht ein langer Rohtext die Meldung auf.</summary>
    public const int GRUND_MAX_ZEICHEN = 200;

    /// <summary>Breite, oberhalb derer eine Meldung "über dem Meer" als fehlende Abdeckung hoher
    /// Breiten gemeldet wird.</summary>
    public const double BREITE_MAX_GRAD = 72.5;

    /// <summary>Zieht den nutzergerechten Kern einer PVGIS-Fehlerantwort: das <c>message</c>-Feld einer
    /// JSON-Antwort, sonst den auf <see cref="GRUND_MAX_ZEICHEN"/> gekürzten Rohtext.</summary>
    public static string GrundAus(string antwort)
    {
        // Null is treated as empty, and an empty reason later classifies as Abgelehnt.
        string roh = (antwort ?? "").Trim();
        if (roh.Length == 0) return "";
        try
        {
            using JsonDocument doc = JsonDocument.Parse(roh);
            // Only an object with a string "message" qualifies. Arrays, numbers or other JSON fall
            // through to the raw text, and a found message is returned uncapped.
            if (doc.RootElement.ValueKind == JsonValueKind.Object
                && doc.RootElement.TryGetProperty("message", out JsonElement message)
                && message.ValueKind == JsonValueKind.String)
                return (message.GetString() ?? "").Trim();
        }
        catch (JsonException) { /* kein JSON — Rohtext unten */ }
        // A 250-character raw reply becomes its first 200 characters plus "…".
        return roh.Length > GRUND_MAX_ZEICHEN ? roh[..GRUND_MAX_ZEICHEN] + "…" : roh;
    }

    /// <summary>Ordnet den Grund in die Ursache ein: enthält er "over the sea", liegt der Ort über dem
    /// Meer, sonst gilt die Anfrage als abgelehnt.</summary>
    public static PvgisFehlerart Einordnen(string grund)
    {
        // A case-insensitive substring match, so null or empty input yields Abgelehnt.
        return (grund ?? "").IndexOf("over the sea", StringComparison.OrdinalIgnoreCase) < 0
            ? PvgisFehlerart.Abgelehnt
            : PvgisFehlerart.UeberMeer;
    }

    /// <summary>Baut Meldung und Ressourcenschlüssel zur Ursache des Fehlers.</summary>
    public static (string Meldung, string Schluessel) Meldung(
        PvgisEingabefehlerException? ex, double lat, double lon)
    {
        CultureInfo c = CultureInfo.CurrentCulture;
        // Uses the current culture, so 48.1234 shows as "48,1234" under German settings.
        string la = lat.ToString("0.0000", c), lo = lon.ToString("0.0000", c);
        // This must precede the plain over-sea check, or it could never be reached. Math.Abs also
        // covers the south, e.g. -75, while exactly 72.5 does not qualify.
        if (ex is { Art: PvgisFehlerart.UeberMeer } && Math.Abs(lat) > BREITE_MAX_GRAD)
            return (string.Format(c, Resource.KLIMA_PVGIS_HOHE_BREITE, la, lo,
                BREITE_MAX_GRAD.ToString("0.0", c)), "KLIMA_PVGIS_HOHE_BREITE");
        if (ex is { Art: PvgisFehlerart.UeberMeer })
            return (string.Format(c, Resource.KLIMA_PVGIS_UEBER_MEER, la, lo), "KLIMA_PVGIS_UEBER_MEER");
        // A null ex, or any kind other than UeberMeer, lands here; a null ex gives an empty
        // reason.
        return (string.Format(c, Resource.KLIMA_PVGIS_AUSSERHALB, la, lo, ex?.Grund ?? ""), "KLIMA_PVGIS_AUSSERHALB");
    }
}
