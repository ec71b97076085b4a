namespace WindowsFormsApplication1
{
    /// <summary>Die Codes der Befunde der Ladeprofilprüfung und des Speicherns.</summary>
    public enum Ladebefundcode
    {
        // Abweisung des Speicherns
        SCHEMA_FEHLT,
        KOPF_FEHLT,
        KEIN_LADEPROFIL,
        AUSGELIEFERT,
        VERBRAUCH_NULL,
        // Kopfwerte
        VORGABE,
        BEZ_FEHLT,
        BEZ_ZU_LANG,
        BEZEICHNUNG_BELEGT,
        BESCHR_ZU_LANG,
        LADESTAND_REIHE,
        LEISTUNGSREIHEN,
        KEINE_QUELLE,
        MODUS_PV,
        // Standzeiten
        ZU_VIELE_SAETZE,
        SZ_RASTER,
        SZ_DAUER,
        SZ_UEBERLAPPUNG,
        SZ_SONDERSTROM,
        // Grenzfenster der Ladeleistung
        GZ_ZU_VIELE,
        GZ_RASTER,
        GZ_UNTER_MIN,
        // Hinweise zum Fahrtag und zu den Quellen
        FAHRTAG_ZU_SCHMAL,
        SI_ZU_KURZ_fuer_TAG,
        HP_NICHT_LADBAR,
        PV_NICHT_LADBAR,
    }
}
