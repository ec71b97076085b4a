using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Grenzen, an die ein R744-Betriebspunkt stößt; mehrere können zugleich gelten.
    /// </summary>
    [Flags]
    public enum R744Grenze
    {
        Keine = 0,
        /// <summary>Lufteintritt unter der Einsatzgrenze.</summary>
        LufteintrittUnten = 1 << 0,
        /// <summary>Lufteintritt über der Einsatzgrenze.</summary>
        LufteintrittOben = 1 << 1,
        /// <summary>Kaltwasser-Vorlauf außerhalb der Einsatzgrenzen.</summary>
        KaltwasserRand = 1 << 2,
        /// <summary>Hochdruck am Deckel.</summary>
        HochdruckDeckel = 1 << 3,
        /// <summary>Druckverhältnis am Rand seines Bereichs.</summary>
        DruckverhaeltnisRand = 1 << 4,
        /// <summary>Betriebspunkt abgelehnt.</summary>
        Abgelehnt = 1 << 5,
        /// <summary>Gütegrad am Deckel.</summary>
        GuetegradDeckel = 1 << 6,
        /// <summary>Wärmerückgewinnung am Deckel.</summary>
        WrgDeckel = 1 << 7,
        /// <summary>Heißgastemperatur am Rand.</summary>
        HeissgasRand = 1 << 8,
        /// <summary>Der geforderte Vorlauf ist nicht erreichbar.</summary>
        VorlaufNichtErreichbar = 1 << 9,
        /// <summary>Vorlauf am Rand des Kennfelds.</summary>
        VorlaufRand = 1 << 10,
        /// <summary>Rücklauf am Rand des Kennfelds.</summary>
        RuecklaufRand = 1 << 11,
        /// <summary>Quellentemperatur unter dem Kennfeld.</summary>
        QuelleUnten = 1 << 12,
        /// <summary>Quellentemperatur über dem Kennfeld.</summary>
        QuelleOben = 1 << 13,
    }

    /// <summary>Betriebsart eines R744-Kreisprozesses.</summary>
    public enum R744Betriebsart
    {
        /// <summary>Verflüssigung unter dem kritischen Druck.</summary>
        Subkritisch,
        /// <summary>Wärmeabgabe über dem kritischen Druck im Gaskühler.</summary>
        Transkritisch,
        /// <summary>Gleichbedeutend mit <see cref="Subkritisch"/>.</summary>
        Unterkritisch = Subkritisch,
    }

    /// <summary>Systemtechnik einer R744-Anlage.</summary>
    public enum R744Systemvariante
    {
        /// <summary>Einstufiger Kreisprozess ohne Zusatztechnik.</summary>
        Einstufig,
        /// <summary>Gleichbedeutend mit <see cref="Einstufig"/>.</summary>
        Basis = Einstufig,
        /// <summary>Mit Parallelverdichter an der Mitteldrucksammlung.</summary>
        Parallel,
        /// <summary>Mit Ejektor.</summary>
        Ejektor,
        /// <summary>Mit Parallelverdichter und Ejektor.</summary>
        ParallelEjektor,
    }

    /// <summary>Welche Zusatztechnik der Systemvariante in einem Betriebspunkt wirkt.</summary>
    [Flags]
    public enum R744Variantenwirkung
    {
        Keine = 0,
        Parallelverdichter = 1 << 0,
        Ejektor = 1 << 1,
        /// <summary>Die Variante trägt, aber allein der Bypass wirkt.</summary>
        Bypass = 1 << 2,
    }

    /// <summary>Wärmequelle einer R744-Wärmepumpe.</summary>
    public enum R744Quellart
    {
        Luft,
        Sole,
        Wasser,
    }
}
