using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 503: die Zonenangaben des Zapfprofils je Trinkwarmwasser-Zone (<c>Tab_TwwZone</c>: Belegung,
/// Topologie, Zirkulation ja/nein, Kalendergebäude, Ferienfaktor, Jahresmesswert mit Einheit und Bilanzgrenze,
/// Speicherverlust, eigener Tagesbedarf) und die Gebäudeangaben je Projekt (<c>Tab_TwwProjekt</c>: Zirkulation
/// als Länge · W/m oder eigene kW, Ladeleistung und Ladefenster); ohne eigenen Wert gilt der automatische Ansatz.
/// Geschrieben und gelesen vom Zapfprofil, Speicherverlust, Zirkulation und Messwert gerechnet in <see cref="TwwZonenbedarf"/>.
/// </summary>
public static class TwwZonenangabenSchema
{
    public const int SCHRITT = 503;

    /// <summary>Die Spalten je Tabelle mit ihrem Typ.</summary>
    public static readonly (string Tabelle, string Name, string Typ)[] SPALTEN =
    {
        ("Tab_TwwZone", "PersonenJeWe", "REAL"), ("Tab_TwwZone", "WohnflaecheJeWe_m2", "REAL"), ("Tab_TwwZone", "Topologie", "INTEGER"),
        ("Tab_TwwZone", "Zirkulation", "INTEGER"), ("Tab_TwwZone", "ID_Gebaeude", "INTEGER"), ("Tab_TwwZone", "Ferienfaktor", "REAL"),
        ("Tab_TwwZone", "Jahresmesswert", "REAL"), ("Tab_TwwZone", "Jahresmesswert_Einheit", "INTEGER"), ("Tab_TwwZone", "Jahresmesswert_Bilanzgrenze", "INTEGER"),
        ("Tab_TwwZone", "Speicherverlust_kWh_a", "REAL"), ("Tab_TwwZone", "Tagesbedarf_manuell_kWh", "REAL"),
        ("Tab_TwwProjekt", "Zirkulation_manuell_kW", "REAL"), ("Tab_TwwProjekt", "Zirkulation_Laenge_m", "REAL"), ("Tab_TwwProjekt", "Zirkulation_Verlust_W_m", "REAL"),
        ("Tab_TwwProjekt", "Ladeleistung_manuell_kW", "REAL"), ("Tab_TwwProjekt", "Ladefenster_h", "REAL"), ("Tab_TwwProjekt", "Ladefenster_Beginn_h", "REAL"),
    };

    public static bool Vollstaendig() => SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Name));

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        foreach (var (tabelle, name, typ) in SPALTEN.Where(s => DataRepository.TabelleVorhanden(s.Tabelle) && !DataRepository.SpalteVorhanden(s.Tabelle, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(tabelle + "." + name + " angelegt");
        }
    }
}
