/*
 * Builds the shared text pieces of delivery printouts: per-unit quantity totals, a batch label,
 * user, company and recipient names, a centered calling-card block and word-wrapped multi-line
 * text. Text printed through AddMultiLineText or AddCallingCard first passes
 * ReplaceIllegalCharacters, which picks a substitution table from the delivery printer's type, the
 * hardware, the country and the PC flag. CutString2Length then wraps it to the line width before
 * each line goes to AddLine. The session, the resource manager and the delivery field are shared
 * state, and delivery must hold the current delivery before the recipient name, the calling card
 * or the reservation test are used.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Vallalor.Babel.BO;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Printer.Type;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Printing.Layout {
    /// <summary>
    /// Derived layouts inherit these helpers along with LineLength, CultureInfo, country, AddLine
    /// and LineFeed, which are used here but declared in the base layout.
    /// </summary>
    public abstract class ADeliveryPrintLayout : APrintLayout {

        /// <summary>
        /// Read once when the layout object is constructed, so both fields keep the instances that
        /// existed at that moment.
        /// </summary>
        protected BabelSession session = BabelSession.Instance;
        protected IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
        /// <summary>
        /// Never assigned in this class; PrintedRecipientName, AddCallingCard and
        /// ContainerReturnedUnderReservation dereference it, so it must be set before any of them
        /// runs.
        /// </summary>
        protected Delivery delivery;

        /// <summary>
        /// Determines the quantity to be shown on the delivery print for every quantity unit delivered
        /// </summary>
        /// <param name="items">DeliveryItems to sum up</param>
        public System.Collections.Hashtable GetQuantityUnit4Items(List<DeliveryItem> items) {
            // Maps each Unit to a running decimal total of QuantityDelivered. For example, three
            // KG items with 0, 5 and -2 give KG = 3: the 0 is skipped, the 5 creates the entry and
            // the -2 is added to it.
            System.Collections.Hashtable resultHashtable = new System.Collections.Hashtable();
            
            foreach (DeliveryItem item in items) {
                // Only the first item seen for a unit must be positive to create an entry; once
                // the entry exists, later items are summed whatever their sign, so zero and
                // negative quantities still change the total.
                if (resultHashtable.ContainsKey(item.Unit))
                    resultHashtable[item.Unit] = (decimal)resultHashtable[item.Unit] + item.QuantityDelivered;
                else if (item.QuantityDelivered > 0)
                    resultHashtable.Add(item.Unit, item.QuantityDelivered);
            }

            return resultHashtable;
        }

        /// <summary>
        /// Returns the product group's batch term in the current UI language, or the resource text
        /// named by alternativeResource when the group is missing or gives an empty term.
        /// </summary>
        public string GetBatchTerm(Product product, string alternativeResource) {
            string resultString = string.Empty;
            ProductGroup productGroup = ProductGroupUtil.Instance.GetProductGroup(product);

            if (productGroup != null) {
                resultString = productGroup.GetBatchTerm(CultureInfo.TwoLetterISOLanguageName);
            }

            // Reached both when no product group was found and when the group's term was empty.
            if (resultString.Equals(string.Empty)) {
                resultString = manager.GetString(alternativeResource, CultureInfo);

                // The resource manager can return null for an unknown key; mapping that to an
                // empty string means this method does not return null from the fallback branch.
                if (resultString == null) {
                    resultString = string.Empty;
                }
            }

            return resultString;
        }

        /// <summary>
        /// First and last name are joined with one space, so an empty last name still leaves a
        /// trailing space in the printed name.
        /// </summary>
        protected virtual string PrintedUserName {
            get {
                return session.User.NameFirst + " " + session.User.NameLast;
            }
        }

        protected virtual string PrintedCompanyName {
            get {
                return CompanyCodeSpecificTextUtil.Instance.GetText(TextId.CompanyName, false);
            }
        }

        /// <summary>
        /// Uses the trimmed recipient name; a name made only of whitespace counts as absent and is
        /// replaced by the localized absent-customer text.
        /// </summary>
        protected virtual string PrintedRecipientName {
            get {
                if (!delivery.RecipientName.Trim().Equals(string.Empty)) {
                    return delivery.RecipientName.Trim();
                }
                else {
                    return manager.GetString("ESIGN_CUSTOMER_ABSENT", CultureInfo);
                }
            }
        }
        /// <summary>
        ///  Wraps input string on given wrap length on word break if possible, word separator is assumed to be a space char
        ///  
        ///  examples
        ///  input: "Testfoobar" length: 4  output: "Test\nfoob\nar\n"
        ///  input: "Test foobar" length: 60 output "Test foobar\n"
        /// </summary>
        /// <param name="text">input string</param>
        /// <param name="length">wrap length</param>
        /// <returns>list of strings containing the fragments of the given text wraped after ‘length’ characters</returns>
        protected virtual List<string> CutString2Length(string text, int length) {
            // Splits the text into paragraphs on '\n', keeps paragraphs that fit as they are, and
            // greedily packs space-separated words into lines of at most length characters. Words
            // longer than a whole line are cut into length-sized pieces.
            List<string> lines = new List<string>();

            // Only trailing spaces of the whole text are removed; spaces before an inner '\n' stay
            // part of that paragraph and count toward its length.
            text = text.TrimEnd(' ');
            string[] paragraphs = text.Split('\n');

            string currentItem;
            string[] words;
            string remainingWord;

            foreach (string paragraph in paragraphs) {
                // Paragraphs that fit are added untouched, including empty ones from consecutive
                // '\n', so blank lines in the input survive as empty print lines.
                if (paragraph.Length <= length) {
                    lines.Add(paragraph);
                }
                else {                                          // paragraph has to be split into lines of at most 'length' characters
                    currentItem = string.Empty;
                    // Example with length 5 and "ab cd ef": "ab" starts the line, "cd" fits since
                    // 2 + 1 + 2 = 5, "ef" would need 8, so "ab cd" is emitted and "ef" starts the
                    // next line, giving "ab cd" and "ef".
                    words = paragraph.Split(' ');

                    foreach (string word in words) {
                        // The first clause lets a word start an empty line without counting a
                        // leading space; the second adds one for the separating space when the
                        // line already has content.
                        if ((currentItem.Equals(string.Empty) && word.Length <= length)
                            || (currentItem.Length + 1 + word.Length <= length)) { // word can be added to current line without wordwrap 
                            currentItem = currentItem.Equals(string.Empty) ? word : currentItem + " " + word;
                        }
                        else {
                            // The line built so far is closed before the overflowing word is
                            // placed, so a finished line is never extended past length.
                            if (!currentItem.Equals(string.Empty)) {        // current item was finished
                                lines.Add(currentItem);
                                currentItem = string.Empty;
                            }

                            // Example with length 4 and "Testfoobar": "Test" and "foob" are
                            // emitted as full lines, and the leftover "ar" becomes the start of
                            // the current line so the next word can still join it.
                            if (word.Length > length) {                 // word has to be splitted
                                remainingWord = word;

                                while (remainingWord.Length > length) {
                                    lines.Add(remainingWord.Substring(0, length));

                                    remainingWord = remainingWord.Substring(length);
                                }

                                currentItem = remainingWord;
                            }
                            else {
                                currentItem = word;
                            }
                        }
                    }
                        
                    // Flushes the last partly filled line of the paragraph, which the word loop
                    // itself never emits.
                    if (!currentItem.Equals(string.Empty)) {
                        lines.Add(currentItem);   
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// Substitution runs before wrapping so the wrap width counts the characters actually
        /// printed; the CPCL table can lengthen text, for example "Ä" becoming "Ae".
        /// </summary>
        protected virtual void AddMultiLineText(string text, int length) {
            List<string> lines = CutString2Length(ReplaceIllegalCharacters(text), length);

            foreach (string line in lines) {
                AddLine(new PrintItem(line));
            }
        }

        /// <summary>
        /// Emits two blank lines, the centered calling-card title, a blank line, the wrapped reason
        /// text and two closing blank lines, in that order.
        /// </summary>
        protected virtual void AddCallingCard() {
            LineFeed();
            LineFeed();

            // The title is substituted before centering so the padding is computed from the
            // printed length.
            string text = ReplaceIllegalCharacters(manager.GetString("PRINT_CALLING_CARD", CultureInfo));
            StringBuilder line = new StringBuilder();
            // Only reserves buffer space; the line's content is built by the loop below.
            line.EnsureCapacity(LineLength);

            // Pads with spaces until the padding is one short of half the free width. With
            // LineLength 40 and a 14-character title, (40 - 14) / 2 = 13, so the loop stops at 12
            // spaces. A title longer than the line gets no padding.
            while ((LineLength - text.Length) / 2 > line.Length + 1) {
                line.Append(" ");
            }

            line.Append(text);
            AddLine(new PrintItem(line.ToString()));

            LineFeed();

            // The resource text is expected to carry four placeholders, filled with the user name,
            // the current date, the current time and the rejection description in the UI language;
            // delivery.Rejection must therefore be set whenever a calling card is printed.
            string reason = string.Format(manager.GetString("PRINT_CALLING_CARD_TEXT", CultureInfo), 
                PrintedUserName, StringUtil.GetDateString(System.DateTime.Now), StringUtil.GetTimeString(System.DateTime.Now), delivery.Rejection.GetDescription(CultureInfo.TwoLetterISOLanguageName));

            // Wraps two characters short of the full line width.
            AddMultiLineText(reason, LineLength - 2);

            LineFeed();
            LineFeed();
        }

        /// <summary>
        /// Determines if a container returned under reservation - completely or on mixed bins
        /// </summary>
        /// <param name="c">Container - mixed bin or item container</param>
        /// <returns>true, if container returned under reservation</returns>
        protected bool ContainerReturnedUnderReservation(IContainer c) {
            // This is A && B && C && D && E, where A is the online-or-no-offline-container test
            // and B to E are the stock, lock-number and lock-type tests. It is true only for a
            // non-stock delivery whose container carries a lock number that is not a type "01"
            // lock on this ship-to party, and only online or without an offline container.
            return (session.BabelIsOnline || session.GetOfflineContainer(c.Barcode) == null) && !delivery.IsStock 
                && !delivery.IsStockCC && !c.LockNumber.Equals(string.Empty) && (!c.LockType.Equals("01") || !c.LockNumber.Equals(delivery.ShipToParty));
        }

        /// <summary>
        /// Chooses the substitution table from the delivery printer's type. CPCL printers get the
        /// country-aware table, the two Epson models get the ESC/POS table except on Psion
        /// hardware, and file output is returned unchanged.
        /// </summary>
        protected string ReplaceIllegalCharacters(string source) {
            IPrinter printer = PrinterFactory.Instance.GetDeliveryPrinter();

            if (printer != null) {

                if (printer is CpclPrinter) {
                    return ReplaceIllegalCharactersCPCL(source);
                }
                else if (printer is EpsonU590 || printer is EpsonU590Fr) {
                    // An Epson printer on Psion hardware does not return here and falls through to
                    // the default table.
                    if (!BabelAppContext.BabelContext.HardwareType.IsPsion) {
                        return ReplaceIllegalCharactersEscPos(source);
                    }
                }
                else if (printer is FilePrinter) {
                    return source;
                }
            }

            // Used when no delivery printer is configured, for printer types not listed above, and
            // for Epson printers on Psion hardware.
            return ReplaceIllegalCharactersDefault(source);
        }

        /// <summary>
        /// Replaces accented Latin letters with their plain base letter, one character for one, so
        /// the text keeps its length and wrapping computed on it stays valid.
        /// </summary>
        protected string ReplaceIllegalCharactersDefault(string source) {
            string result = source.Replace("â", "a");
            result = result.Replace("Â", "A");
            result = result.Replace("á", "a");
            result = result.Replace("Á", "A");
            result = result.Replace("à", "a");
            result = result.Replace("À", "A");
            result = result.Replace("Æ", "A");
            result = result.Replace("æ", "a");
            result = result.Replace("Ä", "A");
            result = result.Replace("ä", "a");
            result = result.Replace("ç", "c");
            result = result.Replace("Ç", "C");
            result = result.Replace("č", "c");
            result = result.Replace("Č", "C");
            result = result.Replace("É", "E");
            result = result.Replace("é", "e");
            result = result.Replace("è", "e");
            result = result.Replace("È", "E");
            result = result.Replace("Ê", "E");
            result = result.Replace("ê", "e");
            result = result.Replace("ë", "e");
            result = result.Replace("Ë", "E");
            result = result.Replace("ě", "e");
            result = result.Replace("Ě", "E");
            result = result.Replace("î", "i");
            result = result.Replace("Î", "I");
            result = result.Replace("Ï", "I");
            result = result.Replace("ï", "i");
            result = result.Replace("í", "i");
            result = result.Replace("Í", "I");
            result = result.Replace("ň", "n");
            result = result.Replace("Ň", "N");
            result = result.Replace("Ô", "O");
            result = result.Replace("ô", "o");
            result = result.Replace("Ö", "O");
            result = result.Replace("ö", "o");
            result = result.Replace("ó", "o");
            result = result.Replace("Ó", "O");
            result = result.Replace("Œ", "O");
            result = result.Replace("œ", "o");
            result = result.Replace("ř", "r");
            result = result.Replace("Ř", "R");
            result = result.Replace("š", "s");
            result = result.Replace("Š", "S");
            result = result.Replace("ù", "u");
            result = result.Replace("Ù", "U");
            result = result.Replace("û", "u");
            result = result.Replace("Û", "U");
            result = result.Replace("ü", "u");
            result = result.Replace("Ü", "U");
            result = result.Replace("ú", "u");
            result = result.Replace("Ú", "U");
            result = result.Replace("ů", "u");
            result = result.Replace("Ů", "U");
            result = result.Replace("ý", "y");
            result = result.Replace("Ý", "Y");
            result = result.Replace("ž", "z");
            result = result.Replace("Ž", "Z");
            // The two guillemets both become a plain apostrophe.
            result = result.Replace('«', '\'');
            result = result.Replace('»', '\'');
            // Sharp s becomes the single letter "B" rather than "ss", which keeps the one-for-one
            // length rule of this table.
            result = result.Replace("ß", "B");
            result = result.Replace("Ą", "A");
            result = result.Replace("Ć", "C");
            result = result.Replace("Ę", "E");
            result = result.Replace("Ł", "L");
            result = result.Replace("Ń", "N");
            result = result.Replace("Ó", "O");
            result = result.Replace("Ś", "S");
            result = result.Replace("Ż", "Z");
            result = result.Replace("Ź", "Z");
            result = result.Replace("ą", "a");
            result = result.Replace("ć", "c");
            result = result.Replace("ę", "e");
            result = result.Replace("ł", "l");
            result = result.Replace("ń", "n");
            result = result.Replace("ó", "o");
            result = result.Replace("ś", "s");
            result = result.Replace("ż", "z");
            result = result.Replace("ź", "z");
            result = result.Replace("ľ", "l");
            result = result.Replace("Ľ", "L");

            return result;
        }

        /// <summary>
        /// Applies up to four stages in order: ASCII punctuation stripping with a country-specific
        /// remapping, umlaut expansion, French letter flattening and a generic accent pass. The
        /// order matters because earlier stages consume characters that later stages would
        /// otherwise change.
        /// </summary>
        protected string ReplaceIllegalCharactersCPCL(string source) {
            string result = source;

            // The punctuation and country remapping is skipped for the USA country and on PC
            // installations.
            if (!country.Equals(countryUSA) && !BabelAppContext.BabelContext.BabelConfig.IsBabelPc) {
                // These punctuation characters are removed first so that, in the France and
                // Germany branches below, the freed positions hold only the letters remapped onto
                // them.
                result = result.Replace("@", "at");
                result = result.Replace('[', '(');
                result = result.Replace('\\', '/');
                result = result.Replace(']', ')');
                result = result.Replace('{', '(');
                result = result.Replace('|', '/');
                result = result.Replace('}', ')');

                // French letters are moved onto the positions just freed. Because this runs before
                // the later French flattening pass, those letters are already gone when that pass
                // runs and are not flattened to a, c, e or u.
                if (country.Equals(countryFrance)) {
                    result = result.Replace('#', '+');

                    result = result.Replace('`', '´');

                    result = result.Replace('£', '#');
                    result = result.Replace('à', '@');
                    result = result.Replace('°', '[');
                    result = result.Replace('ç', '\\');
                    result = result.Replace('§', ']');

                    result = result.Replace('é', '{');
                    result = result.Replace('ù', '|');
                    result = result.Replace('è', '}');
                }
                else if (country.Equals(countryGermany)) {
                    // German umlauts and sharp s are moved onto the freed positions, so the later
                    // umlaut expansion finds nothing left to expand for Germany on non-PC
                    // installations.
                    result = result.Replace('~', '-');

                    result = result.Replace('§', '@');
                    result = result.Replace('Ä', '[');
                    result = result.Replace('Ö', '\\');
                    result = result.Replace('Ü', ']');

                    result = result.Replace('ä', '{');
                    result = result.Replace('ö', '|');
                    result = result.Replace('ü', '}');
                    result = result.Replace('ß', '~');
                }
                else if (country.Equals(countryBulgaria)) {
                    // Each Cyrillic letter is mapped to exactly one fixed character, uppercase and
                    // lowercase separately.
                    result = result.Replace('А', 'A');
                    result = result.Replace('Б', 'À');
                    result = result.Replace('В', 'B');
                    result = result.Replace('Г', 'Á');
                    result = result.Replace('Д', 'Â');
                    result = result.Replace('Е', 'E');
                    result = result.Replace('Ж', 'Ã');
                    result = result.Replace('З', 'Ä');
                    result = result.Replace('И', 'Å');
                    result = result.Replace('Й', 'Æ');
                    result = result.Replace('К', 'K');
                    result = result.Replace('Л', 'Ç');
                    result = result.Replace('М', 'M');
                    result = result.Replace('Н', 'H');
                    result = result.Replace('О', 'O');
                    result = result.Replace('П', 'È');
                    result = result.Replace('Р', 'P');
                    result = result.Replace('С', 'C');
                    result = result.Replace('Т', 'T');
                    result = result.Replace('У', 'Y');
                    result = result.Replace('Ф', 'É');
                    result = result.Replace('Х', 'X');
                    result = result.Replace('Ц', 'Ê');
                    result = result.Replace('Ч', 'Ë');
                    result = result.Replace('Ш', 'W');
                    result = result.Replace('Щ', 'Ì');
                    result = result.Replace('Ъ', 'Í');
                    result = result.Replace('Ь', 'b');
                    result = result.Replace('Ю', 'Î');
                    result = result.Replace('Я', 'Ï');

                    result = result.Replace('а', 'a');
                    result = result.Replace('б', 'Ð');
                    result = result.Replace('в', 'Ñ');
                    result = result.Replace('г', 'Ò');
                    result = result.Replace('д', 'Ó');
                    result = result.Replace('е', 'e');
                    result = result.Replace('ж', 'Ô');
                    result = result.Replace('з', 'Õ');
                    result = result.Replace('и', 'Ö');
                    result = result.Replace('й', 'Ø');
                    result = result.Replace('к', 'Ù');
                    result = result.Replace('л', 'Ú');
                    result = result.Replace('м', 'Û');
                    result = result.Replace('н', 'Ü');
                    result = result.Replace('о', 'o');
                    result = result.Replace('п', 'Þ');
                    result = result.Replace('р', 'p');
                    result = result.Replace('с', 'c');
                    result = result.Replace('т', 'ß');
                    result = result.Replace('у', 'y');
                    result = result.Replace('ф', 'à');
                    result = result.Replace('х', 'x');
                    result = result.Replace('ц', 'á');
                    result = result.Replace('ч', 'â');
                    result = result.Replace('ш', 'w');
                    result = result.Replace('щ', 'ã');
                    result = result.Replace('ъ', 'ä');
                    result = result.Replace('ь', 'å');
                    result = result.Replace('ю', 'æ');
                    result = result.Replace('я', 'ç');

                    // Returning here skips the umlaut, French and generic passes, so Latin
                    // accented letters in Bulgarian text are left as they are.
                    return result; // no other replacement defined
                }
            }

            // Umlauts and sharp s are expanded to two letters, so the text can grow. Only German
            // PC installations keep them as they are; for Germany on other installations the
            // earlier remapping already removed them.
            if (!country.Equals(countryGermany) || !BabelAppContext.BabelContext.BabelConfig.IsBabelPc) {
                result = result.Replace("Ä", "Ae");
                result = result.Replace("Ö", "Oe");
                result = result.Replace("Ü", "Ue");
                result = result.Replace("ä", "ae");
                result = result.Replace("ö", "oe");
                result = result.Replace("ü", "ue");
                result = result.Replace("ß", "ss");
            }


            // French letters are flattened unless the country is France on a PC. France on other
            // installations reaches here only after they were remapped, so this pass then finds
            // nothing to change.
            if (!country.Equals(countryFrance) || !BabelAppContext.BabelContext.BabelConfig.IsBabelPc) {
                result = result.Replace('à', 'a');
                result = result.Replace('ç', 'c');
                result = result.Replace('é', 'e');
                result = result.Replace('ù', 'u');
                result = result.Replace('è', 'e');
            }
                
            // Generic pass for all CPCL cases except Bulgaria. Æ and Œ expand to two letters here,
            // unlike in the default table.
            result = result.Replace("á", "a");
            result = result.Replace("Á", "A");
            result = result.Replace('À', 'A');
            result = result.Replace('Â', 'A');
            result = result.Replace('â', 'a');
            result = result.Replace("Æ", "Ae");
            result = result.Replace("æ", "ae");
            result = result.Replace('Ç', 'C');
            result = result.Replace("Č", "C");
            result = result.Replace("č", "c");
            result = result.Replace('È', 'E');
            result = result.Replace('É', 'E');
            result = result.Replace('Ê', 'E');
            result = result.Replace('ê', 'e');
            result = result.Replace('Ë', 'E');
            result = result.Replace('ë', 'e');
            result = result.Replace("Ě", "E");
            result = result.Replace("ě", "e");
            result = result.Replace('Î', 'I');
            result = result.Replace('î', 'i');
            result = result.Replace('Ï', 'I');
            result = result.Replace('ï', 'i');
            result = result.Replace("Í", "I");
            result = result.Replace("í", "i");
            result = result.Replace("Ň", "N");
            result = result.Replace("ň", "n");
            result = result.Replace('Ô', 'O');
            result = result.Replace('ô', 'o');
            result = result.Replace("Ó", "O");
            result = result.Replace("ó", "o");
            result = result.Replace("Œ", "Oe");
            result = result.Replace("œ", "oe");
            result = result.Replace("Ř", "R");
            result = result.Replace("ř", "r");
            result = result.Replace("Š", "S");
            result = result.Replace("š", "s");
            result = result.Replace('Ù', 'U');
            result = result.Replace('Û', 'U');
            result = result.Replace('û', 'u');
            result = result.Replace("Ú", "U");
            result = result.Replace("ú", "u");
            result = result.Replace("Ů", "U");
            result = result.Replace("ů", "u");
            result = result.Replace("Ý", "Y");
            result = result.Replace("ý", "y");
            result = result.Replace("Ž", "Z");
            result = result.Replace("ž", "z");
            result = result.Replace('«', '\'');
            result = result.Replace('»', '\'');
            result = result.Replace("Ą", "A");
            result = result.Replace("Ć", "C");
            result = result.Replace("Ę", "E");
            result = result.Replace("Ł", "L");
            result = result.Replace("Ń", "N");
            result = result.Replace("Ó", "O");
            result = result.Replace("Ś", "S");
            result = result.Replace("Ż", "Z");
            result = result.Replace("Ź", "Z");
            result = result.Replace("ą", "a");
            result = result.Replace("ć", "c");
            result = result.Replace("ę", "e");
            result = result.Replace("ł", "l");
            result = result.Replace("ń", "n");
            result = result.Replace("ó", "o");
            result = result.Replace("ś", "s");
            result = result.Replace("ż", "z");
            result = result.Replace("ź", "z");
            result = result.Replace("ľ", "l");
            result = result.Replace("Ľ", "L");

            return result;
        }

        /// <summary>
        /// Replaces some accented letters and the guillemets with single characters given by
        /// number, and the rest with plain letters. Every replacement is one character for one, so
        /// the text length is unchanged.
        /// </summary>
        protected string ReplaceIllegalCharactersEscPos(string source) {
            string result = source.Replace("â", "\u0083");
            result = result.Replace("Â", "A");
            result = result.Replace("á", "\u00a0");
            result = result.Replace("Á", "A");
            result = result.Replace("à", "\u0085");
            result = result.Replace("À", "A");
            result = result.Replace("Æ", "\u0092");
            result = result.Replace("æ", "\u0091");
            result = result.Replace("Ä", "\u008E");
            result = result.Replace("ä", "\u0084");
            result = result.Replace("ç", "\u0087");
            result = result.Replace("Ç", "\u0080");
            result = result.Replace("É", "\u0090");
            result = result.Replace("é", "\u0082");
            result = result.Replace("è", "\u008A");
            result = result.Replace("È", "E");
            result = result.Replace("Ê", "E");
            result = result.Replace("ê", "\u0088");
            result = result.Replace("ë", "\u0089");
            result = result.Replace("Ë", "E");
            result = result.Replace("î", "\u008C");
            result = result.Replace("Î", "I");
            result = result.Replace("Ï", "I");
            result = result.Replace("ï", "\u008B");
            result = result.Replace("Ô", "O");
            result = result.Replace("ô", "\u0093");
            result = result.Replace("Ö", "\u0099");
            result = result.Replace("ö", "\u0094");
            result = result.Replace("Œ", "O");
            result = result.Replace("œ", "o");
            result = result.Replace("ù", "\u0097");
            result = result.Replace("Ù", "U");
            result = result.Replace("û", "\u0096");
            result = result.Replace("Û", "U");
            result = result.Replace("ü", "\u0081");
            result = result.Replace("Ü", "\u009A");
            result = result.Replace('«', '\xAE');
            result = result.Replace('»', '\xAF');
            result = result.Replace("ß", "B");
            result = result.Replace("Ą", "A");
            result = result.Replace("Ć", "C");
            result = result.Replace("Ę", "E");
            result = result.Replace("Ł", "L");
            result = result.Replace("Ń", "N");
            result = result.Replace("Ó", "O");
            result = result.Replace("Ś", "S");
            result = result.Replace("Ż", "Z");
            result = result.Replace("Ź", "Z");
            result = result.Replace("ą", "a");
            result = result.Replace("ć", "c");
            result = result.Replace("ę", "e");
            result = result.Replace("ł", "l");
            result = result.Replace("ń", "n");
            result = result.Replace("ó", "o");
            result = result.Replace("ś", "s");
            result = result.Replace("ż", "z");
            result = result.Replace("ź", "z");
            result = result.Replace("ľ", "l");
            result = result.Replace("Ľ", "L");

            return result;
        }

        /// <summary>
        /// True only when the user's PICK_SD_UPDATE_R3 parameter is "B" or "D".
        /// </summary>
        protected bool PrintBarcodes {
            get {
                return session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("B") ||
                    session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("D");
            }
        }

        /// <summary>
        /// True only for "A" or "C", so this and PrintBarcodes are never both true, and any other
        /// parameter value makes both false.
        /// </summary>
        protected bool PrintContainerNumbers {
            get {
                return session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("A") ||
                    session.User.GetParameterValue("PICK_SD_UPDATE_R3").Equals("C");
            }
        }
    }
}
