// Der Listeninspektor: die vorgemerkte Zeile (data-schluessel) in ihrem Kasten sichtbar rücken,
// ohne die Seite dahinter zu rollen.

// Der rollende Kasten um die Tabelle; ohne einen die Tabelle selbst.
function kasten(tabelle) {
    let el = tabelle.parentElement;
    while (el && el !== document.body) {
        if (/(auto|scroll)/.test(getComputedStyle(el).overflowY)) return el;
        el = el.parentElement;
    }
    return tabelle;
}

// Merkt den Kasten der Tabelle, in dem zeileZeigen rollt.
export function anmelden(tabelle) {
    if (tabelle) tabelle.__eposKasten = kasten(tabelle);
}

export function zeileZeigen(tabelle, schluessel) {
    if (!tabelle || schluessel == null) return;
    const zeile = tabelle.querySelector('tr[data-schluessel="' + CSS.escape(String(schluessel)) + '"]');
    if (!zeile) return;
    const k = tabelle.__eposKasten || kasten(tabelle);
    const kr = k.getBoundingClientRect(), zr = zeile.getBoundingClientRect();
    const kopf = tabelle.querySelector('thead');
    const oben = kr.top + (kopf ? kopf.getBoundingClientRect().height : 0);
    if (zr.top < oben) k.scrollTop -= oben - zr.top;
    else if (zr.bottom > kr.bottom) k.scrollTop += zr.bottom - kr.bottom;
}
