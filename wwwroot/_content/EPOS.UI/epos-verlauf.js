// Der Gesprächsverlauf (Gespraechsverlauf): ob die Liste unten stand, und ans Ende rollen.
// Gefragt wird nach dem Zeichnen neuer Zeilen; darum zählt, wo der Anwender die Liste zuletzt
// hingerollt hat, nicht die Lage nach dem Wachsen. Eine neue Liste steht unten.

const stand = new WeakMap();

// Unten heißt: weniger als eine halbe Zeile bis zum Ende.
function amEnde(liste) {
    return liste.scrollHeight - liste.scrollTop - liste.clientHeight < 24;
}

function beobachten(liste) {
    if (stand.has(liste)) return;
    stand.set(liste, true);
    liste.addEventListener('scroll', () => stand.set(liste, amEnde(liste)), { passive: true });
}

export function istUnten(liste) {
    if (!liste) return false;
    beobachten(liste);
    return stand.get(liste);
}

// Rollt die Liste zur neuesten Zeile.
export function ansEnde(liste) {
    if (!liste) return;
    beobachten(liste);
    liste.scrollTop = liste.scrollHeight;
    stand.set(liste, true);
}
