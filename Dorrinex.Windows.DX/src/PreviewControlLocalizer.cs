/*
 * Gives the DevExpress XtraPrinting print preview German wording by overriding the one lookup
 * method of PreviewLocalizer. Each request arrives as a PreviewStringId, and a single switch on
 * its integer value decides the answer. The only input besides the id is whatever
 * base.GetLocalizedString returns. No call depends on an earlier one, so requests can come in any
 * order and any number of times, and the same id always takes the same arm of the switch.
 */
using DevExpress.XtraPrinting.Localization;

namespace Dorrinex.Windows.DX
{
    /// <summary>
    /// Supplies German texts for the XtraPrinting preview on top of PreviewLocalizer. A listed id
    /// with a German literal returns that literal. A listed fallback id returns the library default
    /// with the id appended in brackets. Every other id returns the library default as is. The
    /// class keeps no fields, so each result depends only on the id and on what the base returns.
    /// </summary>
    public class PreviewControlLocalizer : PreviewLocalizer
    {
        /// <summary>
        /// Receives any PreviewStringId value, including integers the enum has no member for.
        /// Because the parameter is an enum, a value type, it is never null. Every case returns
        /// directly, so no case falls through into the next. The only results that are not literals
        /// written here come from base.GetLocalizedString.
        /// </summary>
        public override string GetLocalizedString(PreviewStringId id)
        {
            // No check runs before the switch, so any value cast to PreviewStringId, whether
            // negative or far beyond the listed numbers, is a legal input and simply misses every
            // label. Each arm returns, and the default arm is what makes every path end in a
            // return. Without it the end of the method would be reachable, and C# would reject the
            // method for not returning a value on all paths.
            switch (id)
            {
                // Each label casts an integer to PreviewStringId, so a text is tied to the enum's
                // numeric value, not to a member name. If the library's enum numbers its members
                // differently, these texts attach to other entries with no compile error. The only
                // check is comparing the numbers against the library's member values. C# rejects
                // two case labels with the same constant, so each number can appear only once. To
                // translate a fallback id, replace its existing case instead of adding a second
                // one.
                case (PreviewStringId)1:
                    // Literal arms such as this one never call base.GetLocalizedString. For id 1
                    // the result is "Abbrechen" whatever the library's own table holds. A later
                    // change to the library's default wording therefore does not reach any id that
                    // is answered by a literal.
                    return "Abbrechen";
                case (PreviewStringId)2:
                    // A literal pins the text for id 2, even when it is a short word like this
                    // one. Deleting the case would move 2 to the default arm, and the output would
                    // then be whatever the base returns for it.
                    return "OK";
                case (PreviewStringId)3:
                    return "Hilfe";
                case (PreviewStringId)4:
                    return "Verwenden";
                case (PreviewStringId)5:
                    // Format names and German nouns are joined by a single plain space with no
                    // hyphen, as in "PDF Dokument" at 57 and "PDF Einstellungen" at 379. New
                    // entries written the same way stay consistent with the rest of the list.
                    return "PDF Vorschau";
                case (PreviewStringId)6:
                    return "Vorschau";
                // From 7 to 38, each odd id and the even id after it return the same German text,
                // as do 215 and 216. Change both members of a pair together, or the two entries
                // will no longer match.
                case (PreviewStringId)7:
                    return "Anpassen";
                case (PreviewStringId)8:
                    return "Anpassen";
                case (PreviewStringId)9:
                    // The texts of the pairs 9/10, 11/12, 13/14, 37/38, 43/44 and 45/46 come back
                    // as single entries at 243, 244, 242, 247, 245 and 246. Ids 242 to 247
                    // therefore share their words with these pairs. A rewording meant to reach all
                    // of them has to change three literals per text.
                    return "Druck";
                case (PreviewStringId)10:
                    return "Druck";
                case (PreviewStringId)11:
                    return "Direktdruck";
                case (PreviewStringId)12:
                    return "Direktdruck";
                case (PreviewStringId)13:
                    return "Seite einrichten";
                case (PreviewStringId)14:
                    return "Seite einrichten";
                case (PreviewStringId)15:
                    return "Lupe";
                case (PreviewStringId)16:
                    return "Lupe";
                case (PreviewStringId)17:
                    // Umlauts and ß are stored as literal characters in the source text. The file
                    // has to keep an encoding that the compiler decodes the same way, or these
                    // strings change silently with no build error. The same holds for every
                    // literal below that contains ä, ö, ü or ß.
                    return "Vergrößern";
                case (PreviewStringId)18:
                    return "Vergrößern";
                case (PreviewStringId)19:
                    return "Verkleinern";
                case (PreviewStringId)20:
                    return "Verkleinern";
                case (PreviewStringId)21:
                    return "Größe";
                case (PreviewStringId)22:
                    return "Größe";
                case (PreviewStringId)23:
                    return "Suchen";
                case (PreviewStringId)24:
                    return "Suchen";
                case (PreviewStringId)25:
                    // The four texts from 25 to 32 all end in "Seite" with one space before it, so
                    // 25 and 26 both give "Erste Seite". The plural forms "Mehrere Seiten" at 33
                    // and 34 and "2 Seiten" at 257 are their own literals and are not built from
                    // these.
                    return "Erste Seite";
                case (PreviewStringId)26:
                    return "Erste Seite";
                case (PreviewStringId)27:
                    return "Vorige Seite";
                case (PreviewStringId)28:
                    return "Vorige Seite";
                case (PreviewStringId)29:
                    return "Nächste Seite";
                case (PreviewStringId)30:
                    return "Nächste Seite";
                case (PreviewStringId)31:
                    return "Letzte Seite";
                case (PreviewStringId)32:
                    return "Letzte Seite";
                case (PreviewStringId)33:
                    return "Mehrere Seiten";
                case (PreviewStringId)34:
                    return "Mehrere Seiten";
                case (PreviewStringId)35:
                    return "Hintergrund";
                case (PreviewStringId)36:
                    return "Hintergrund";
                case (PreviewStringId)37:
                    return "Beenden";
                case (PreviewStringId)38:
                    return "Beenden";
                case (PreviewStringId)39:
                    // This is the fallback pattern: the library default text, then the id in round
                    // brackets with no space before them. For a default of "Print" on a member
                    // named P, the result is "Print(P)". Joining an enum to a string calls its
                    // ToString, which gives the member name, or the bare number for a value with
                    // no name, such as "Print(39)". The call must go to base and not to this
                    // method, or it would call itself without end.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)40:
                    // 39 and 40 sit in a pair position like 7 to 38, but both take the marked
                    // fallback. Even if the base gave both ids the same text, their results would
                    // still differ, because the bracket carries each id's own name or number.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)41:
                    // 41 to 46 return to the paired layout with German literals, so the marked ids
                    // 39 and 40 have translated pairs on both sides. These three pairs hold
                    // "Navigation", "Export" and "Senden". Only the last two of them reappear
                    // among 242 to 247.
                    return "Navigation";
                case (PreviewStringId)42:
                    return "Navigation";
                case (PreviewStringId)43:
                    return "Export";
                case (PreviewStringId)44:
                    return "Export";
                case (PreviewStringId)45:
                    return "Senden";
                case (PreviewStringId)46:
                    return "Senden";
                case (PreviewStringId)47:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)48:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                // 49 and 50 are not listed. Unlike their neighbours 47, 48 and 51, which carry the
                // bracket marker, they return the library default without one.
                case (PreviewStringId)51:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                // "Wasserzeichen" is also returned for 198, 199 and 253, and "Wasserzeichen:" for
                // 331. A wording change here needs the same change there to stay consistent.
                case (PreviewStringId)52:
                    return "Wasserzeichen";
                case (PreviewStringId)53:
                    return "Wasserzeichen";
                case (PreviewStringId)54:
                    // Strict pairing stops here. 54, 55 and 56 each return their own text, so id
                    // 53 gives "Wasserzeichen", 54 gives "Größe" and 55 gives "Öffnen". From this
                    // point on, an edit meant for two neighbouring ids cannot assume that they
                    // share a literal.
                    return "Größe";
                case (PreviewStringId)55:
                    return "Öffnen";
                case (PreviewStringId)56:
                    return "Speichern";
                case (PreviewStringId)57:
                    return "PDF Dokument";
                case (PreviewStringId)58:
                    return "PDF Dokument";
                case (PreviewStringId)59:
                    // 59 returns German text, while 60 right after it takes the marked fallback.
                    // 61 and 62 are German again, so the marker on 60 stands between translated
                    // neighbours.
                    return "Seitenanordnung";
                case (PreviewStringId)60:
                    // The concatenation works on whatever value the base returns. If that value
                    // were null, C# string concatenation treats it as an empty string. The result
                    // would then be only the bracketed part, and no exception would be raised at
                    // this point.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)61:
                    return "Text Dokument";
                case (PreviewStringId)62:
                    // "Grafik" is a single noun between two "Dokument" entries. "Grafik
                    // Einstellungen" at 384 and "Grafikformat:" at 361 are separate literals that
                    // begin with the same word, so editing one leaves the others unchanged.
                    return "Grafik";
                case (PreviewStringId)63:
                    return "CSV Dokument";
                case (PreviewStringId)64:
                    return "CSV Dokument";
                case (PreviewStringId)65:
                    return "MHT Dokument";
                case (PreviewStringId)66:
                    return "MHT Dokument";
                case (PreviewStringId)67:
                    // Three ids in a row, 67, 68 and 69, return the same "Excel Dokument", and 233
                    // and 234 repeat it. Renaming this format means editing five separate
                    // literals, plus the two "Excel Einstellungen" entries at 380 and 381 if those
                    // should match.
                    return "Excel Dokument";
                case (PreviewStringId)68:
                    return "Excel Dokument";
                case (PreviewStringId)69:
                    return "Excel Dokument";
                case (PreviewStringId)70:
                    return "RTF Dokument";
                case (PreviewStringId)71:
                    return "RTF Dokument";
                case (PreviewStringId)72:
                    return "HTML Dokument";
                case (PreviewStringId)73:
                    return "HTML Dokument";
                // From 74 to 87 the texts alternate. Each even id ends in "Dokument", except 80
                // and 82, which end in "Export", and each odd id ends in "Datei". For example, 78
                // gives "JPEG Dokument" and 79 gives "JPEG Datei", so an even id and the odd id
                // after it name the same format with two different nouns.
                case (PreviewStringId)74:
                    return "BMP Dokument";
                case (PreviewStringId)75:
                    return "BMP Datei";
                case (PreviewStringId)76:
                    return "GIF Dokument";
                case (PreviewStringId)77:
                    return "GIF Datei";
                case (PreviewStringId)78:
                    return "JPEG Dokument";
                case (PreviewStringId)79:
                    return "JPEG Datei";
                case (PreviewStringId)80:
                    return "PNG Export";
                case (PreviewStringId)81:
                    return "PNG Datei";
                case (PreviewStringId)82:
                    return "TIFF Export";
                case (PreviewStringId)83:
                    return "TIFF Datei";
                case (PreviewStringId)84:
                    return "EMF Dokument";
                case (PreviewStringId)85:
                    return "EMF Datei";
                case (PreviewStringId)86:
                    return "WMF Dokument";
                case (PreviewStringId)87:
                    return "WMF Datei";
                // {0} and {1} are composite-format placeholders. With the values 3 and 12 this
                // reads "Seite 3 von 12". Keep both indexes, and double any literal brace added to
                // the wording. string.Format throws FormatException on an unmatched brace or on an
                // index with no matching argument.
                case (PreviewStringId)90:
                    return "Seite {0} von {1}";
                // The trailing space belongs to the returned text. It is the only thing that
                // separates this entry from the "Größe" returned for 21, 22, 54 and 271. Trimming
                // it changes the string handed back for 91.
                case (PreviewStringId)91:
                    return "Größe ";
                // From 97 to 137 every listed id takes the marked fallback. The numbers left out
                // in this stretch (112, 113, 116, 130, 138) return unmarked library text. So the
                // presence or absence of the bracket alone shows whether an id is listed here.
                case (PreviewStringId)97:
                    // Each call of a marked arm asks the base again and builds a new string from
                    // three pieces. Nothing is remembered between calls, so a request for the same
                    // id repeats the whole lookup and concatenation every time.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)98:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)99:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)100:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)101:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)102:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)103:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)104:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)105:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)106:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)107:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)108:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)109:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)110:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)111:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)114:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)115:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)117:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)118:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)119:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)120:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)121:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)122:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)123:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)124:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)125:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)126:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)127:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)128:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)129:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)131:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)132:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)133:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)134:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)135:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)136:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)137:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                // This is the only German literal between 97 and 196. 140 onward again return the
                // marked fallback, except the unlisted 151, 152, 154, 155 and 157 to 162, which
                // return plain defaults.
                case (PreviewStringId)139:
                    return "Fertig";
                case (PreviewStringId)140:
                    // From 140 to 150 the marked ids form an unbroken run of eleven. The run
                    // breaks up at 151, the first unlisted number after 139.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)141:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)142:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)143:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)144:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)145:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)146:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)147:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)148:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)149:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)150:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)153:
                    // 153 and 156 are single marked ids among unlisted neighbours. Traced through
                    // the switch, 152 goes to default and comes back as plain base text, 153 gets
                    // the bracket, 154 and 155 are plain again, and 156 is marked. Whether an id
                    // is listed can only be told from its exact number, not from the range around
                    // it.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)156:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                // 163 to 196 form one unbroken marked run of 34 ids, the second long stretch in
                // which every listed id returns the base text with its bracket.
                case (PreviewStringId)163:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)164:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)165:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)166:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)167:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)168:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)169:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)170:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)171:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)172:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)173:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)174:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)175:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)176:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)177:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)178:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)179:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)180:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)181:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)182:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)183:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)184:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)185:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)186:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)187:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)188:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)189:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)190:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)191:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)192:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)193:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)194:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)195:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)196:
                    // 196 is the last marked id before the German run from 197 to 389. In that run
                    // every listed id has its own literal, and none of them calls the base.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                // Both the colon and the trailing space are part of the returned text. The value
                // is returned exactly as written, so keep both when rewording.
                case (PreviewStringId)197:
                    return "Seite: ";
                case (PreviewStringId)198:
                    return "Wasserzeichen";
                case (PreviewStringId)199:
                    return "Wasserzeichen";
                case (PreviewStringId)200:
                    return "Abschneiden";
                // "Vergrößern" is also returned for 17 and 18. One German word covers several ids
                // here, so changing one of them does not change the others.
                case (PreviewStringId)201:
                    return "Vergrößern";
                case (PreviewStringId)202:
                    // This phrase starts with a lower-case letter, as do the five levels at 284 to
                    // 288. Letter case is part of the literal and is returned unchanged, so
                    // capitalizing one of them changes the result for that id only.
                    return "sobald als möglich";
                // In this block some phrases end in an exclamation mark and others do not. The
                // mark is part of the returned literal, so decide it per entry when rewording.
                case (PreviewStringId)203:
                    return "Vertraulich!";
                case (PreviewStringId)204:
                    return "Kopie";
                case (PreviewStringId)205:
                    return "Nicht Kopieren!";
                case (PreviewStringId)206:
                    return "Entwurf";
                case (PreviewStringId)207:
                    return "Diskussionsgrundlage";
                case (PreviewStringId)208:
                    // "Original" is also the first word of "Original XLS" at 341 and of
                    // "Originalformat komprimiert" at 363. All three are separate literals, so
                    // editing one leaves the others as they are.
                    return "Original";
                case (PreviewStringId)209:
                    return "Persönlich";
                case (PreviewStringId)210:
                    return "Beispiel";
                case (PreviewStringId)211:
                    return "Streng vertraulich!";
                case (PreviewStringId)212:
                    return "Dringend!";
                case (PreviewStringId)213:
                    // The words are bound to ids one by one. 213 gives "Horizontal", 214 gives
                    // "Vertikal", and 215 and 216 both give "Diagonal". Nothing in the code links
                    // these entries to one another, so they have to be kept consistent by hand.
                    return "Horizontal";
                case (PreviewStringId)214:
                    return "Vertikal";
                case (PreviewStringId)215:
                    return "Diagonal";
                case (PreviewStringId)216:
                    return "Diagonal";
                case (PreviewStringId)217:
                    // Read by id, 217 to 219 return "Unten", "Mitte" and "Oben", while 220 to 222
                    // return "Links", "Zentriert" and "Rechts". When rewording, keep each word on
                    // its present id. Only the id, not the position inside a group, selects the
                    // text.
                    return "Unten";
                case (PreviewStringId)218:
                    return "Mitte";
                case (PreviewStringId)219:
                    return "Oben";
                case (PreviewStringId)220:
                    return "Links";
                case (PreviewStringId)221:
                    return "Zentriert";
                case (PreviewStringId)222:
                    return "Rechts";
                case (PreviewStringId)223:
                    // 223 and 224 return "Vordergrund" and "Hintergrund" from separate arms. The
                    // compound "Hintergrundfarbe" at 252 is also its own literal and is not built
                    // from "Hintergrund", so none of the three follows a change made to another.
                    return "Vordergrund";
                // "Hintergrund" is returned for 35, 36, 224 and 241. Editing one of them leaves
                // the other three unchanged.
                case (PreviewStringId)224:
                    return "Hintergrund";
                case (PreviewStringId)225:
                    return "Alle";
                case (PreviewStringId)226:
                    return "Seitenbereich";
                case (PreviewStringId)227:
                    // 227 and 228 both return "Speichern unter". This phrase is a separate literal
                    // from the bare "Speichern" at 56, 428 and 461, so renaming that action does
                    // not carry over to it.
                    return "Speichern unter";
                case (PreviewStringId)228:
                    return "Speichern unter";
                case (PreviewStringId)229:
                    return "PDF Dokument";
                // 229 to 238 reuse the "… Dokument" names also returned between 57 and 73 and for
                // 61. Change these together to keep one name per format across the lists.
                case (PreviewStringId)230:
                    return "HTML Dokument";
                case (PreviewStringId)231:
                    return "MHT Dokument";
                case (PreviewStringId)232:
                    return "RTF Dokument";
                case (PreviewStringId)233:
                    return "Excel Dokument";
                case (PreviewStringId)234:
                    return "Excel Dokument";
                case (PreviewStringId)235:
                    return "CSV Dokument";
                case (PreviewStringId)236:
                    return "Text Dokument";
                case (PreviewStringId)237:
                    // For most formats, "… Dokument" at 229 to 238 matches "… Einstellungen" at
                    // 379 to 389. This entry breaks that pattern: it reads "Internes Dokument",
                    // while 388 reads "Internes Format Einstellungen" with the extra word. Because
                    // of this, a search for one wording will not find the other.
                    return "Internes Dokument";
                case (PreviewStringId)238:
                    return "XPS Dokument";
                case (PreviewStringId)239:
                    // "Ansicht" is returned for both 240 and 248, and "Statuszeile" for both 249
                    // and 270. Each repeat is a separate literal, so a change to one word needs
                    // the same change at its twin.
                    return "Datei";
                case (PreviewStringId)240:
                    return "Ansicht";
                case (PreviewStringId)241:
                    return "Hintergrund";
                case (PreviewStringId)242:
                    return "Seite einrichten";
                case (PreviewStringId)243:
                    return "Druck";
                case (PreviewStringId)244:
                    return "Direktdruck";
                case (PreviewStringId)245:
                    return "Export";
                case (PreviewStringId)246:
                    return "Senden";
                case (PreviewStringId)247:
                    return "Beenden";
                case (PreviewStringId)248:
                    return "Ansicht";
                case (PreviewStringId)249:
                    return "Statuszeile";
                case (PreviewStringId)250:
                    return "Fortlaufend";
                case (PreviewStringId)251:
                    return "Vollständige Seiten";
                case (PreviewStringId)252:
                    return "Hintergrundfarbe";
                case (PreviewStringId)253:
                    return "Wasserzeichen";
                case (PreviewStringId)254:
                    // 254 returns "Seitenbreite" in the singular, while 275 returns
                    // "Seitenbreiten" with a trailing n. The two differ by one letter only, which
                    // makes them easy to confuse in a search, and each must be edited on its own
                    // id.
                    return "Seitenbreite";
                case (PreviewStringId)255:
                    return "Textbreite";
                case (PreviewStringId)256:
                    return "Ganze Seite";
                case (PreviewStringId)257:
                    return "2 Seiten";
                // The digit is plain literal text. No formatting is applied to this string, unlike
                // the placeholders used for 90.
                case (PreviewStringId)260:
                    // 260 and 261 return the bare words "Seite" and "von", with no space or
                    // punctuation around them. They differ from "Seite: " at 197, which carries a
                    // colon and a space. They also differ from the template at 90, which holds
                    // both words and two placeholders in one string.
                    return "Seite";
                case (PreviewStringId)261:
                    return "von";
                case (PreviewStringId)263:
                    // 263 to 265 return "Datum", "Zeit" and "Benutzer" as plain nouns. 258, 259,
                    // 262 and 268 have no case around here, so they return base text without a
                    // marker.
                    return "Datum";
                case (PreviewStringId)264:
                    return "Zeit";
                case (PreviewStringId)265:
                    return "Benutzer";
                case (PreviewStringId)266:
                    // 266 and 267 return "Von" with a capital letter, while 261 returns "von" in
                    // lower case. The returned texts keep that difference exactly, so under an
                    // ordinal comparison the two strings are not equal.
                    return "Von";
                case (PreviewStringId)267:
                    return "Von";
                case (PreviewStringId)269:
                    return "Hauptmenü";
                case (PreviewStringId)270:
                    return "Statuszeile";
                case (PreviewStringId)271:
                    return "Größe";
                case (PreviewStringId)272:
                    // 272 ends in the word "an" with nothing after it, and 274 "Passe in" ends the
                    // same way. Neither string holds a placeholder, so this method inserts nothing
                    // into them; each is returned exactly as written.
                    return "Anpassen an";
                // The leading percent sign is part of the literal, unlike every other label in
                // this list. Keep it at the front when changing the wording.
                case (PreviewStringId)273:
                    return "% Normalgröße";
                case (PreviewStringId)274:
                    return "Passe in";
                case (PreviewStringId)275:
                    return "Seitenbreiten";
                // Several texts appear both with and without a trailing colon. "Seitenbereich:" is
                // returned for 276, 322 and 358, and "Seitenbereich" for 226, 330 and 364.
                // "Exporttyp:" at 314 has a colon, while "Exporttyp" at 327 does not. When
                // rewording, keep the colon form each id has now, since the text is returned
                // exactly as written.
                case (PreviewStringId)276:
                    return "Seitenbereich:";
                case (PreviewStringId)278:
                    // 278 to 280 end in a colon, as 276 does. 277, 281 and 282 are not listed and
                    // come back as plain base text, so library wording appears in the middle of
                    // these German labels.
                    return "Komprimieren:";
                case (PreviewStringId)279:
                    return "Druckdialog beim Öffnen anzeigen:";
                case (PreviewStringId)280:
                    return "Diese Fonts nie einfügen:";
                case (PreviewStringId)283:
                    // 283 has no colon, unlike the labels at 276 to 280. It is followed by five
                    // lower-case levels: 284 "sehr gering", 285 "gering", 286 "mittel", 287 "hoch"
                    // and 288 "sehr hoch". The ids rise in the same order as the words. 289 to 293
                    // are not listed.
                    return "Bildqualität";
                case (PreviewStringId)284:
                    return "sehr gering";
                case (PreviewStringId)285:
                    return "gering";
                case (PreviewStringId)286:
                    return "mittel";
                case (PreviewStringId)287:
                    return "hoch";
                case (PreviewStringId)288:
                    return "sehr hoch";
                case (PreviewStringId)294:
                    // 294 to 298 all end in a colon. "Titel:" at 296 is returned again at 319 from
                    // a separate arm, so both need the same edit. 299 to 313 have no case and
                    // return base text unchanged.
                    return "Autor:";
                case (PreviewStringId)295:
                    return "Anwendung:";
                case (PreviewStringId)296:
                    return "Titel:";
                case (PreviewStringId)297:
                    return "Betreff:";
                case (PreviewStringId)298:
                    return "Schlüsselworte:";
                case (PreviewStringId)314:
                    return "Exporttyp:";
                case (PreviewStringId)315:
                    // 315 to 317 hold three choices: "Eine Datei", "Eine Datei pro Seite" and
                    // "Viele Dateien". The same three return at 355 to 357, while 328 and 329
                    // repeat only the first two. Each copy is its own literal, so a wording change
                    // has to reach all eight ids.
                    return "Eine Datei";
                case (PreviewStringId)316:
                    return "Eine Datei pro Seite";
                case (PreviewStringId)317:
                    return "Viele Dateien";
                case (PreviewStringId)318:
                    // 318 returns "Zeichensatz" without a colon, and 334 returns the same literal
                    // from its own arm. 321 is not listed and shows base text.
                    return "Zeichensatz";
                case (PreviewStringId)319:
                    return "Titel:";
                case (PreviewStringId)320:
                    return "Entfernen:";
                case (PreviewStringId)322:
                    return "Seitenbereich:";
                case (PreviewStringId)323:
                    // 323 and 324 are repeated exactly at 359 and 360, colons included. 325 and
                    // 326 have no case and fall through to the unmarked default.
                    return "Seitenrand:";
                case (PreviewStringId)324:
                    return "Randfarbe:";
                case (PreviewStringId)327:
                    return "Exporttyp";
                case (PreviewStringId)328:
                    return "Eine Datei";
                case (PreviewStringId)329:
                    return "Eine Datei pro Seite";
                case (PreviewStringId)330:
                    return "Seitenbereich";
                case (PreviewStringId)331:
                    return "Wasserzeichen:";
                case (PreviewStringId)332:
                    return "Texttrenner";
                case (PreviewStringId)333:
                    // 333 returns "Texttrenner TAB Alias", which begins with the full text of 332.
                    // The two are separate literals, so changing "Texttrenner" at 332 does not
                    // change the longer phrase.
                    return "Texttrenner TAB Alias";
                case (PreviewStringId)334:
                    return "Zeichensatz";
                case (PreviewStringId)335:
                    return "Text mit Anführungszeichen";
                case (PreviewStringId)336:
                    // "Exportart" at 336 has no colon, while "Grafikexportart:" at 354 has one.
                    // 336 to 338 give "Exportart", "Werte" and "Texte". 339 is not listed and
                    // returns base text.
                    return "Exportart";
                case (PreviewStringId)337:
                    return "Werte";
                case (PreviewStringId)338:
                    return "Texte";
                case (PreviewStringId)340:
                    // 340 to 343 are four single labels without colons. The next case after 343 is
                    // 354, so 344 to 353 all take the unmarked default.
                    return "Gitterlinien";
                case (PreviewStringId)341:
                    return "Original XLS";
                case (PreviewStringId)342:
                    return "Hyperlinks";
                case (PreviewStringId)343:
                    return "Blattname";
                case (PreviewStringId)354:
                    return "Grafikexportart:";
                case (PreviewStringId)355:
                    return "Eine Datei";
                case (PreviewStringId)356:
                    return "Eine Datei pro Seite";
                case (PreviewStringId)357:
                    return "Viele Dateien";
                case (PreviewStringId)358:
                    return "Seitenbereich:";
                case (PreviewStringId)359:
                    return "Seitenrand:";
                case (PreviewStringId)360:
                    return "Randfarbe:";
                case (PreviewStringId)361:
                    return "Grafikformat:";
                case (PreviewStringId)362:
                    // 362 "Auflösung" has no colon, although its neighbour 361 "Grafikformat:" and
                    // the earlier 354 both have one. 363 "Originalformat komprimiert" is written
                    // as two words separated by a space.
                    return "Auflösung";
                case (PreviewStringId)363:
                    return "Originalformat komprimiert";
                case (PreviewStringId)364:
                    return "Seitenbereich";
                case (PreviewStringId)378:
                    // 365 to 377 have no case and return base text unchanged. 378
                    // "Ausgabeverzeichnis" follows that gap directly.
                    return "Ausgabeverzeichnis";
                case (PreviewStringId)379:
                    // 379 to 389 return "… Einstellungen" for one format per id, and 380 and 381
                    // both give "Excel Einstellungen". Most of these formats also appear as "…
                    // Dokument" at 229 to 238, but in a different order, so entries in the two
                    // lists have to be matched by format name, not by offset.
                    return "PDF Einstellungen";
                case (PreviewStringId)380:
                    return "Excel Einstellungen";
                case (PreviewStringId)381:
                    return "Excel Einstellungen";
                case (PreviewStringId)382:
                    return "Text Einstellungen";
                case (PreviewStringId)383:
                    return "CSV Einstellungen";
                case (PreviewStringId)384:
                    return "Grafik Einstellungen";
                case (PreviewStringId)385:
                    return "HTML Einstellungen";
                case (PreviewStringId)386:
                    return "MHT Einstellungen";
                case (PreviewStringId)387:
                    return "RTF Einstellungen";
                case (PreviewStringId)388:
                    return "Internes Format Einstellungen";
                case (PreviewStringId)389:
                    return "XPS Einstellungen";
                // 584 and 585 sit ahead of 390, but a switch picks its case by value. The position
                // of a case has no effect on the text returned, so cases can be moved or sorted
                // without changing behaviour.
                case (PreviewStringId)584:
                    // 584 is the highest marked id in the list, and 585 is the highest id listed
                    // at all. Any value above 585 goes to the default arm.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)585:
                    return "Öffnen";
                // From 390 to 583 nearly every listed id takes the marked fallback. Only 428, 429
                // and 461 carry German text. 398, 430, 431, 463, 464, 496 and 497 are not listed,
                // so they fall to default and show the library text without a marker.
                case (PreviewStringId)390:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)391:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)392:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)393:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)394:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)395:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)396:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)397:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)399:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)400:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)401:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)402:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)403:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)404:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)405:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)406:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)407:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)408:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)409:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)410:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)411:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)412:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)413:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)414:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)415:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)416:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)417:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)418:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)419:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)420:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)421:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)422:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)423:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)424:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)425:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)426:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)427:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                // "Speichern" is returned for 56, 428 and 461, and "Öffnen" for 55, 429 and 585.
                // Change these together to keep one wording per action.
                case (PreviewStringId)428:
                    return "Speichern";
                case (PreviewStringId)429:
                    return "Öffnen";
                case (PreviewStringId)432:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)433:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)434:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)435:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)436:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)437:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)438:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)439:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)440:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)441:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)442:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)443:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)444:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)445:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)446:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)447:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)448:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)449:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)450:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)451:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)452:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)453:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)454:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)455:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)456:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)457:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)458:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)459:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)460:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)461:
                    return "Speichern";
                case (PreviewStringId)462:
                    // 462 is marked, while 461 before it returns German text and 463 and 464 after
                    // it are unlisted. Traced through: 461 gives "Speichern", 462 gives base text
                    // plus bracket, and 463 gives plain base text.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)465:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)466:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)467:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)468:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)469:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)470:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)471:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)472:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)473:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)474:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)475:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)476:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)477:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)478:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)479:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)480:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)481:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)482:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)483:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)484:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)485:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)486:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)487:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)488:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)489:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)490:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)491:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)492:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)493:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)494:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)495:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)498:
                    // The marked run resumes at 498, after the unlisted 496 and 497. It continues
                    // without a gap up to 583.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)499:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)500:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)501:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)502:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)503:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)504:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)505:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)506:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)507:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)508:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)509:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)510:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)511:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)512:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)513:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)514:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)515:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)516:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)517:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)518:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)519:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)520:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)521:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)522:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)523:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)524:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)525:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)526:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)527:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)528:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)529:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)530:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)531:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)532:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)533:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)534:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)535:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)536:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)537:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)538:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)539:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)540:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)541:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)542:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)543:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)544:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)545:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)546:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)547:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)548:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)549:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)550:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)551:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)552:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)553:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)554:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)555:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)556:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)557:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)558:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)559:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)560:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)561:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)562:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)563:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)564:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)565:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)566:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)567:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)568:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)569:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)570:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)571:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)572:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)573:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)574:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)575:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)576:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)577:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)578:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)579:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)580:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)581:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)582:
                    return base.GetLocalizedString(id) + "(" + id + ")";
                case (PreviewStringId)583:
                    // 583 closes the longest unbroken run of marked ids, 498 to 583, which is 86
                    // values in all. A bracketed result for any id in that span shows that the id
                    // is one of these cases.
                    return base.GetLocalizedString(id) + "(" + id + ")";
                // Any id without its own case gets the library default unchanged, with no bracket
                // marker. That covers the numbers skipped in the list (such as 49, 50, 88, 89, 92
                // to 96, 112, 113, 116 and 130) and any integer the enum does not define. Deleting
                // a fallback case therefore changes nothing in the text; it only removes the
                // marker. Replacing a fallback case with a German literal removes the marker and
                // the default wording together.
                default:
                    // This is the only arm whose result is exactly the base's output, with nothing
                    // added or replaced. The method has no throw statement of its own, so any
                    // exception a request raises comes from base.GetLocalizedString.
                    return base.GetLocalizedString(id);
            }
        }
    }
}
