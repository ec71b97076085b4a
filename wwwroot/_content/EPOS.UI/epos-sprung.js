// Sprünge innerhalb eines Kastens: Anker, Zeilen und Felder in Sicht bringen, den Fokus merken.

let gemerkt = null;

// Das Element des Ankers im Kasten: nach id, sonst nach data-anker.
function ankerElement(kasten, anker) {
    if (!kasten || anker == null) return null;
    const a = String(anker);
    return kasten.querySelector('#' + CSS.escape(a)) || kasten.querySelector('[data-anker="' + CSS.escape(a) + '"]');
}

function kastenVon(wurzel) {
    return typeof wurzel === 'string' ? document.querySelector(wurzel) : wurzel;
}

// Bringt den Anker im Kasten (Selektor oder Element) in Sicht; false, wenn es ihn nicht gibt.
export function ankerInSicht(wurzel, anker) {
    const el = ankerElement(kastenVon(wurzel), anker);
    if (!el) return false;
    el.scrollIntoView({ block: 'start', behavior: 'auto' });
    return true;
}

// Bringt das Element in Sicht.
export function inSicht(element) {
    if (element && element.scrollIntoView) element.scrollIntoView({ block: 'nearest', behavior: 'auto' });
}

// Bringt im Kasten die Zeile mit dem Merkmal = Wert in Sicht.
export function zeileInSicht(wurzel, merkmal, wert) {
    const kasten = kastenVon(wurzel);
    if (!kasten) return;
    const el = kasten.querySelector('[' + merkmal + '="' + CSS.escape(String(wert)) + '"]');
    if (el) el.scrollIntoView({ block: 'nearest', behavior: 'auto' });
}

// Rollt den Kasten nach oben; der Rollstand davor.
export function rollstandNull(wurzel) {
    const kasten = kastenVon(wurzel);
    if (!kasten) return 0;
    const vorher = Math.round(kasten.scrollTop);
    kasten.scrollTop = 0;
    return vorher;
}

// Setzt den Fokus auf das erste Feld im Element, das auf den Selektor passt.
export function feldFokus(element, selektor) {
    if (!element) return;
    const feld = element.querySelector(selektor);
    if (feld) feld.focus({ preventScroll: false });
}

// Merkt das fokussierte Element.
export function fokusMerken() {
    gemerkt = document.activeElement;
}

// Gibt dem gemerkten Element den Fokus zurück; false, wenn es nicht mehr auf der Seite steht.
export function fokusZurueck() {
    const el = gemerkt;
    gemerkt = null;
    if (!el || !el.isConnected || typeof el.focus !== 'function') return false;
    el.focus();
    return document.activeElement === el;
}
