/*
 * Data shapes for JSON read with System.Text.Json. They cover a PVGIS response with typical-year
 * hourly rows, and its inputs describing the location, the meteo and radiation databases and the
 * year range. They also cover a geocoding result, and PvgisAbruf, which keeps a location, its
 * hourly rows and that metadata together. TmyHourlyData also has plain public fields without
 * JsonPropertyName. System.Text.Json skips fields unless fields are included, so these are set
 * apart from deserialisation and read by AccessRepository.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace WindowsFormsApplication1;


public class PvgisResponse
    {
        /// <summary>
        /// null! only silences nullability warnings, so the property stays null when the JSON has
        /// no outputs key.
        /// </summary>
        [JsonPropertyName("outputs")]
        public PvgisOutputs Outputs { get; set; } = null!;

        // Wir holen jetzt auch die Inputs für die korrekten Metadaten
        [JsonPropertyName("inputs")]
        public PvgisInputs Inputs { get; set; } = null!;
    }


    public class PvgisInputs
    {
        /// <summary>
        /// Without a JsonPropertyName this binds to a key named Meteo_Data, matched ignoring case
        /// only if the serializer options allow it.
        /// </summary>
        public MeteoData Meteo_Data { get; set; } = null!;

        [JsonPropertyName("location")]
        public PvgisOrt Location { get; set; } = null!;
    }

    public class PvgisOrt
    {
        /// <summary>
        /// These are nullable, so a missing coordinate stays null instead of becoming 0.
        /// </summary>
        [JsonPropertyName("latitude")]
        public double? Latitude { get; set; }

        [JsonPropertyName("longitude")]
        public double? Longitude { get; set; }

        [JsonPropertyName("elevation")]
        public double? Elevation { get; set; }
    }

    /// <summary>
    /// Alle bei einem PVGIS-Abruf erhobenen Daten inkl. Metadaten über Meta-Datenbasis.
    /// </summary>
    public sealed class PvgisAbruf
    {
        /// <summary>
        /// Ort der Daten
        /// </summary>
        public PvgisOrt Ort;

        /// <summary>
        /// Starts as an empty list, so rows can be added without a null check.
        /// </summary>
        public List<TmyHourlyData> Stunden = new List<TmyHourlyData>();

        // Metadaten
        public string MeteoDatenbank = "";
        public string Strahlungsdatenbank = "";
        /// <summary>
        /// JahrVon and JahrBis stay null when no year range is known.
        /// </summary>
        public int? JahrVon;
        public int? JahrBis;    
    }

    public class MeteoData
    {
        // Wir mappen nur die Eigenschaften, für die wir gültige explizite Datentypen (string, int?) in C# haben.
        [JsonPropertyName("meteo_db")]
        public string? Meteo_Db { get; set; }

        [JsonPropertyName("radiation_db")]
        public string? RadiationDb { get; set; }

        /// <summary>
        /// AllowReadingFromString accepts both 2005 and "2005" as the year.
        /// </summary>
        [JsonPropertyName("year_min")]
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
        public int? YearMin { get; set; }

        [JsonPropertyName("year_max")]
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
        public int? YearMax { get; set; }
    }

    public class PvgisOutputs
    {
        [JsonPropertyName("tmy_hourly")]
        public List<TmyHourlyData> TmyHourly { get; set; } = null!;
    }

    /// <summary>
    /// Coordinates stay text here, so parsing them needs a culture whose decimal separator is a
    /// dot.
    /// </summary>
    public class GeoResult
    {
        // Nominatim sendet lat und lon als STRING (z.B. "50.1100")
        [JsonPropertyName("lat")]
        public string LatString { get; set; }

        [JsonPropertyName("lon")]
        public string LonString { get; set; }

        [JsonPropertyName("display_name")]
        public string DisplayName { get; set; }
    }

    public class TmyHourlyData
    {

        /// <summary>
        /// The time is kept as the raw JSON string and is not parsed into a date.
        /// </summary>
        [JsonPropertyName("time(UTC)")]
        public string TimeString { get; set; } = null!;

        [JsonPropertyName("T2m")]
        public double Temperature { get; set; }

        /// <summary>
        /// Nullable values stay null when their key is missing. Non-nullable ones such as T2m
        /// become 0.
        /// </summary>
        [JsonPropertyName("RH")]
        public double? Humidity { get; set; }

        /// <summary>
        /// Written to the Gegenstrahlung column only in the layout without day types.
        /// </summary>
        [JsonPropertyName("IR(h)")]
        public double? Gegenstrahlung { get; set; }

        [JsonPropertyName("G(h)")]
        public double GlobalIrradiance { get; set; }

        [JsonPropertyName("Gb(n)")]
        public double DirectIrradiance { get; set; }

        [JsonPropertyName("Gd(h)")]
        public double DiffuseIrradiance { get; set; }

        [JsonPropertyName("WS10m")]
        public double WindSpeed { get; set; }

        [JsonPropertyName("WD10m")]
        public double? Windrichtung { get; set; }

        [JsonPropertyName("SP")]
        public double? Luftdruck_Pa { get; set; }

        public Double? Bedeckungsgrad;
        public Double Sol_sued, Sol_ost, Sol_nord, Sol_west;
        public Boolean WE;
        public Int32 TagTyp_W;
        public Int32 TagTyp_NW;
        public Double Sonnenwinkel;

    /// <summary>
    /// This is a shallow copy, but every member is a value type or a string, so the copy shares
    /// nothing mutable with the original.
    /// </summary>
    public TmyHourlyData Kopie() => (TmyHourlyData)MemberwiseClone();
    }
