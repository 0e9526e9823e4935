/*
 * Draws a one-dimensional barcode as a Windows Forms control. Each property setter and each Text
 * change invalidates the control. OnPaint then calls Encode, which picks an encoder by Symbology.
 * The encoder validates the text, adds any check characters and returns a string of element widths
 * that alternate bar, space, bar, or null when the text cannot be encoded. OnPaint scales those
 * widths to fit the control with a ten-module margin at each end, fills the bars turned by
 * Orientation, and draws the optional border. All character lookups go through Values, Index,
 * Pattern and Table, which search the MW6Constants tables by their first column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using static GarnoNix.MW6Constants;


[assembly: Guid("4AF07CC5-978E-40DA-B131-4F862E860AE1")]

namespace GarnoNix
{
    /*The symbologies supported by Mw6Barcode*/
    public enum enumSymbology
    {
        /// <summary>
        /// Encode casts these values to int and compares them with the TALREREX constants, so the
        /// member order fixes which encoder each one selects.
        /// </summary>
        syCodaBar,
        syCode11,
        syCode128,
        syCode39,
        syCode39Ext,
        syCode93,
        syEAN128,
        syEAN13,
        syEAN8,
        syInterleaved25,
        syISBN,
        syJAN13,
        syJAN8,
        syMAT25,
        syMSI,
        syPLANET,
        syPOSTNET,
        sySSCC18,
        sySCC14,
        syUPCA,
        syUPCE,
    }

    /*The values supported by the SupplementConstruction property.*/
    public enum enumSupplement
    {
        /// <summary>
        /// With spNone, WithSupplement returns the main symbol unchanged and ignores Supplement.
        /// </summary>
        spNone,
        /*Supplement 2 Construction*/
        spSupplement2,
        /*Supplement 5 Construction*/
        spSupplement5,
    }

    /*The values supported by the UPCESystem property*/
    public enum enumUPCESystem
    {
        /*UPC-E System 0*/
        ustSystem0,
        /*UPC-E System 1*/
        ustSystem1,
    }

    /*The values supported by the BorderStyle property.*/
    public enum enumBorderStyle
    {
        bsNoBorder,
        bsDashBorder,
        bsSolidBorder,
    }

    /*The values of orientation supported by MW6Barcode*/
    public enum enumOrientation
    {
        /// <summary>
        /// Orientations or90 and or270 swap the roles of Width and Height in OnPaint, and Turn
        /// places each bar accordingly.
        /// </summary>
        or0,
        or90,
        or180,
        or270,
    }

    /*The start and stop characters supported by Codabar.*/
    public enum enumCodaBarChar
    {
        /*character A*/
        cbc_A,
        /*character B*/
        cbc_B,
        /*character C*/
        cbc_C,
        /*character D*/
        cbc_D,
    }

    /*The barcode control: draws its Text in the chosen symbology, BackColor ground and ForeColor bars.*/
    public class MW6Barcode : Control
    {
        private enumSymbology symbology;
        private enumSupplement supplementConstruction;
        private string supplement = "";
        private enumUPCESystem upceSystem;
        private enumBorderStyle borderStyle;
        private enumOrientation orientation;
        /// <summary>
        /// These values are offsets added to the table index of "A", so cbc_A to cbc_D select
        /// consecutive rows of the Codabar table.
        /// </summary>
        private enumCodaBarChar codaBarStartChar;
        private enumCodaBarChar codaBarStopChar;

        public MW6Barcode()
        {
            // ResizeRedraw repaints the control on every resize, because the module scale depends
            // on the control's size.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Each setter calls Invalidate, so the next paint re-encodes the text with the new
        /// setting; no encoded pattern is cached between paints.
        /// </summary>
        public enumSymbology Symbology { get { return symbology; } set { symbology = value; Invalidate(); } }
        public enumSupplement SupplementConstruction { get { return supplementConstruction; } set { supplementConstruction = value; Invalidate(); } }
        /*The digits of the 2- or 5-digit add-on*/
        public string Supplement { get { return supplement; } set { supplement = value; Invalidate(); } }
        public enumUPCESystem UPCESystem { get { return upceSystem; } set { upceSystem = value; Invalidate(); } }
        public enumBorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
        public enumOrientation Orientation { get { return orientation; } set { orientation = value; Invalidate(); } }
        public enumCodaBarChar CodaBarStartChar { get { return codaBarStartChar; } set { codaBarStartChar = value; Invalidate(); } }
        public enumCodaBarChar CodaBarStopChar { get { return codaBarStopChar; } set { codaBarStopChar = value; Invalidate(); } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Text is not a backing field here, so this override is what makes a text change
            // trigger a repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string pattern = Encode();
            bool vertical = orientation == enumOrientation.or90 || orientation == enumOrientation.or270;
            // length runs along the symbol and thickness across it, so a vertical orientation
            // measures length on Height.
            int length = vertical ? Height : Width, thickness = vertical ? Width : Height;
            if (pattern != null)
            {
                // The 20 counts ten quiet modules on each side of the symbol.
                int total = 20;
                foreach (char c in pattern) total += Modules(c);
                // Integer division means a short control clips the symbol instead of shrinking
                // modules below one pixel; for example, a width of 200 and 80 pattern modules give
                // total 100 and scale 2.
                int scale = Math.Max(1, length / total);
                // The leftover pixels are split evenly, then the ten-module margin is skipped; in
                // the example above, (200 - 200) / 2 + 20 = 20.
                int along = (length - total * scale) / 2 + 10 * scale;
                // Elements alternate starting with a bar, so every encoder's pattern must begin
                // with a bar element.
                bool bar = true;
                using (Brush brush = new SolidBrush(ForeColor))
                    foreach (char c in pattern)
                    {
                        // A short bar 's' is two fifths of the thickness and is pushed to the far
                        // edge by offsetting it by thickness - height, so tall and short bars
                        // share a baseline.
                        int size = Modules(c) * scale, height = c == 's' ? thickness * 2 / 5 : thickness;
                        if (bar) e.Graphics.FillRectangle(brush, Turn(along, size, thickness - height, height));
                        along += size;
                        bar = !bar;
                    }
            }
            if (borderStyle != enumBorderStyle.bsNoBorder)
                using (Pen pen = new Pen(ForeColor))
                {
                    if (borderStyle == enumBorderStyle.bsDashBorder) pen.DashStyle = DashStyle.Dash;
                    // The width and height are reduced by one because DrawRectangle covers one
                    // pixel more than its size.
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
        }

        /*The rectangle of a bar laid out along and across the symbol, turned clockwise by Orientation.*/
        private Rectangle Turn(int along, int size, int across, int height)
        {
            switch (orientation)
            {
                // At 90 degrees, along becomes y and the across offset is measured back from the
                // right edge.
                case enumOrientation.or90: return new Rectangle(Width - across - height, along, height, size);
                // At 180 degrees, both axes are mirrored, so the first element lands at the right
                // and short bars hang from the top.
                case enumOrientation.or180: return new Rectangle(Width - along - size, Height - across - height, size, height);
                case enumOrientation.or270: return new Rectangle(across, Height - along - size, height, size);
            }
            // or0, and any other value, lays along on x and across on y as is.
            return new Rectangle(along, across, size, height);
        }

        /*The narrow modules of a pattern element: n narrow, s a short narrow bar, w wide, a digit that many.*/
        private static int Modules(char c)
        {
            // Any other character gives its code minus '0', so pattern digits such as "211214"
            // read as module counts; MSI turns its wide elements into '2' before they reach here.
            return c == 'w' ? 3 : c == 'n' || c == 's' ? 1 : c - '0';
        }

        /*The elements bar, space, bar, ... of the symbol, or null when the symbology cannot encode the message.*/
        private string Encode()
        {
            string text = Text;
            // Null or empty text draws no bars, though the border still draws.
            if (string.IsNullOrEmpty(text)) return null;
            switch ((int)symbology)
            {
                case TALREREX_CODABAR: return Codabar(text);
                case TALREREX_CODE11: return Code11(text);
                case TALREREX_CODE128: return Code128(text, false);
                case TALREREX_CODE39: return Code39(text);
                case TALREREX_CODE39EXT: return Code39Ext(text);
                case TALREREX_CODE93: return Code93(text);
                case TALREREX_EAN128: return Code128(text, true);
                // SSCC-18 takes exactly 17 digits and gets a check digit; SCC-14 takes 13. Each is
                // prefixed with "00" or "01" and encoded as EAN-128 with FNC1.
                case TALREREX_SSCC18: return IsDigits(text, 17) ? Code128("00" + text + CheckDigit(text), true) : null;
                case TALREREX_SCC14: return IsDigits(text, 13) ? Code128("01" + text + CheckDigit(text), true) : null;
                case TALREREX_INTERLEAVED25: return Interleaved25(text);
                // MAT25 joins a start pattern, the digit patterns and a stop pattern with a narrow
                // space "n" between every pair.
                case TALREREX_MAT25: return IsDigits(text, -1) ? string.Join("n", "wnnnn", Digits(text, TALREREX_TABLE_25, "n"), "wnnnn") : null;
                case TALREREX_MSI: return Msi(text);
                case TALREREX_PLANET:
                // The symbology value itself is passed as the table number, so Table must map it
                // to PlanetTable or PostNetTable.
                case TALREREX_POSTNET: return Postal(text, (int)symbology);
                case TALREREX_EAN13:
                case TALREREX_JAN13:
                case TALREREX_EAN8:
                case TALREREX_JAN8:
                case TALREREX_ISBN:
                case TALREREX_UPCA:
                // The add-on is appended only to these symbologies, and a null main symbol stays
                // null.
                case TALREREX_UPCE: return WithSupplement(UpcEan(text));
            }
            return null;
        }

        private string Codabar(string text)
        {
            List<int> values = Values(TALREREX_CODABAR, text);
            // Start and stop characters are rows A to D, placed after the message characters, so
            // any value at or past a means the text contains one of them and is rejected.
            int a = Index(TALREREX_CODABAR, "A"); /*A to D, the start and stop characters, follow the message characters*/
            if (values == null || values.Exists(v => v >= a)) return null;
            values.Insert(0, a + (int)codaBarStartChar);
            values.Add(a + (int)codaBarStopChar);
            // A narrow space separates consecutive character patterns.
            return string.Join("n", values.ConvertAll(v => CodaBarTable[v, 1]));
        }

        private static string Code11(string text)
        {
            List<int> values = Values(TALREREX_CODE11, text);
            if (values == null) return null;
            // The first check value uses weights 1 to 10 repeating from the right, mod 11; for
            // values 1, 2, 3 that is 3·1 + 2·2 + 1·3 = 10.
            values.Add(Check(values, 10, 11));
            // The second check is added only for texts longer than 10 characters, and because it
            // comes after the first, the first check is included in its sum.
            if (text.Length > 10) values.Add(Check(values, 9, 11));
            return "nnwwnn" + string.Join("n", values.ConvertAll(v => Code11Table[v, 1])) + "nnnwwn";
        }

        private static string Code39(string text)
        {
            // The asterisk is the start and stop character, so it cannot appear inside the
            // message.
            if (text.Contains("*")) return null;
            List<int> values = Values(TALREREX_CODE39, "*" + text + "*");
            return values == null ? null : string.Join("n", values.ConvertAll(v => Code39Table[v, 1]));
        }

        private static string Code39Ext(string text)
        {
            var full = new StringBuilder();
            foreach (char c in text)
            {
                // Code39ExtTable is indexed by character code; any character past its end rejects
                // the text, and each mapped sequence must itself be valid Code 39.
                if (c >= Code39ExtTable.Length) return null;
                full.Append(Code39ExtTable[c]);
            }
            return Code39(full.ToString());
        }

        private static string Code93(string text)
        {
            List<int> values = Values(TALREREX_CODE93, text);
            if (values == null) return null;
            // The two check values use weights up to 20 and then up to 15, both mod 47, and the
            // second one covers the first.
            values.Add(Check(values, 20, 47));
            values.Add(Check(values, 15, 47));
            // Code 93 patterns are digit widths, so they are concatenated without separators,
            // unlike the n/w symbologies.
            return "111141" + string.Concat(values.ConvertAll(v => Code93Table[v, 1])) + "1111411";
        }

        /*Code 128 in sets B and C, with FNC1 after the start character for EAN-128.*/
        private static string Code128(string text, bool fnc1)
        {
            var values = new List<int>();
            int set = -1;
            for (int i = 0; i < text.Length;)
            {
                int run = 0;
                while (i + run < text.Length && IsDigits(text.Substring(i + run, 1), 1)) run++;
                // Set C is used for runs of four or more digits, or for a text of two or more
                // characters that is all digits (run == text.Length is only possible at i = 0).
                if (run >= 4 || run >= 2 && run == text.Length)
                {
                    /*an odd run after other characters carries its first digit in set B*/
                    if (run % 2 == 1 && i > 0)
                    {
                        // For example, "A12345" puts "1" in set B so that "2345" fills set C with
                        // two pairs; at i = 0 an odd run instead leaves its last digit to be
                        // encoded in set B on the next pass.
                        values.Add(Array.IndexOf(set128B, text.Substring(i++, 1)));
                        run--;
                    }
                    // The first symbol uses start value 105; later ones use the set128B value of
                    // the entry "Ç", which this code uses to switch to set C.
                    if (set != TALREREX_CODE128_C) values.Add(set < 0 ? 105 : Array.IndexOf(set128B, "Ç"));
                    set = TALREREX_CODE128_C;
                    // Each pair of digits is one set C value; after this loop, run is 0 or 1.
                    for (; run >= 2; run -= 2, i += 2) values.Add(Array.IndexOf(set128C, text.Substring(i, 2)));
                    continue;
                }
                int value = Array.IndexOf(set128B, text.Substring(i++, 1));
                // A character missing from set B makes the whole text unencodable.
                if (value < 0) return null;
                // The first symbol uses start value 104; otherwise the set128C value of the entry
                // "ÈÈ" switches back to set B.
                if (set != TALREREX_CODE128) values.Add(set < 0 ? 104 : Array.IndexOf(set128C, "ÈÈ"));
                set = TALREREX_CODE128;
                values.Add(value);
            }
            // The FNC1 value goes right after the start value, at position 1, so the weighting in
            // the checksum below includes it.
            if (fnc1) values.Insert(1, Array.IndexOf(set128B, "Ê"));
            int sum = values[0];
            // The start value has weight 1 and each later value its position; values 104, 33, 34
            // give 104 + 33 + 2·34 = 205, and 205 mod 103 = 102.
            for (int i = 1; i < values.Count; i++) sum += i * values[i];
            // The start value is written as its own width pattern; any other start value,
            // including 105, gets the second pattern.
            var symbol = new StringBuilder(values[0] == 104 ? "211214" : "211232");
            for (int i = 1; i < values.Count; i++) symbol.Append(Code128Table[values[i]]);
            return symbol.Append(Code128Table[sum % 103]).Append("2331112").ToString();
        }

        /*EAN-13, JAN-13, ISBN, EAN-8, JAN-8, UPC-A and UPC-E, their check digit added.*/
        private string UpcEan(string text)
        {
            switch ((int)symbology)
            {
                case TALREREX_ISBN:
                    // A ten-character ISBN loses its last character if it is a digit or X; a new
                    // check digit is computed after "978" is prefixed.
                    if (text.Length == 10 && (IsDigits(text.Substring(9), 1) || text[9] == 'X')) text = text.Substring(0, 9);
                    return IsDigits(text, 9) ? UpcEan13("978" + text) : null;
                case TALREREX_EAN8:
                case TALREREX_JAN8:
                    if (!IsDigits(text, 7)) return null;
                    text += CheckDigit(text);
                    // EAN-8 takes 7 digits plus the check digit, with four digits on each side of
                    // the centre guard.
                    return Guarded(Digits(text.Substring(0, 4), TALREREX_EAN_LEFT_A, ""), Digits(text.Substring(4), TALREREX_EAN_RIGHT, ""));
                case TALREREX_UPCA:
                    if (!IsDigits(text, 11)) return null;
                    text += CheckDigit(text);
                    return Guarded(Digits(text.Substring(0, 6), TALREREX_UPCA_LEFT, ""), Digits(text.Substring(6), TALREREX_UPCA_RIGHT, ""));
                case TALREREX_UPCE:
                    if (!IsDigits(text, 6)) return null;
                    bool one = upceSystem == enumUPCESystem.ustSystem1;
                    char last = text[5];
                    // The six digits expand to ten according to the last digit; "123455" ends in
                    // 5, so it gives "12345" + "0000" + "5".
                    string upca = last <= '2' ? text.Substring(0, 2) + last + "0000" + text.Substring(2, 3)
                        : last == '3' ? text.Substring(0, 3) + "00000" + text.Substring(3, 2)
                        : last == '4' ? text.Substring(0, 4) + "00000" + text[4]
                        : text.Substring(0, 5) + "0000" + last;
                    // The check digit covers the number system digit and the ten expanded digits,
                    // then picks a parity string; "0" + "1234500005" sums to 42, so the check is
                    // 8.
                    int check = CheckDigit((one ? "1" : "0") + upca) - '0';
                    // The check digit itself is not encoded; only its parity choice for the six
                    // digits carries it.
                    return "111" + Parity(text, (one ? UPCESystem1Table : UPCESystem0Table)[check]) + "111111";
            }
            // EAN-13 and JAN-13 need exactly 12 digits; the check digit is added in UpcEan13.
            return IsDigits(text, 12) ? UpcEan13(text) : null;
        }

        private static string UpcEan13(string text)
        {
            text += CheckDigit(text);
            // The first digit is not drawn as a pattern; it selects the parity of digits 2 to 7
            // through EANCodeTable, and digit 2 always uses set A.
            return Guarded(Parity(text.Substring(1, 6), "A" + EANCodeTable[text[0] - '0']), Digits(text.Substring(7), TALREREX_EAN_RIGHT, ""));
        }

        private static string Guarded(string left, string right)
        {
            // The start, centre and end guards are written as module widths around the two halves.
            return "111" + left + "11111" + right + "111";
        }

        /*The main symbol followed by the 2- or 5-digit add-on that SupplementConstruction asks for.*/
        private string WithSupplement(string main)
        {
            if (main == null || supplementConstruction == enumSupplement.spNone) return main;
            int count = supplementConstruction == enumSupplement.spSupplement2 ? 2 : 5;
            // A missing or wrongly sized add-on discards the whole symbol, not just the add-on.
            if (supplement == null || !IsDigits(supplement, count)) return null;
            int[] d = Array.ConvertAll(supplement.ToCharArray(), c => c - '0');
            // Two digits use the value mod 4 ("34" gives 2, so "BA"); five digits use a weighted
            // sum mod 10 ("12345" gives 27 + 54 = 81, which is 1).
            string parity = count == 2 ? new[] { "AA", "AB", "BA", "BB" }[(d[0] * 10 + d[1]) % 4]
                : Suplement5Table[(3 * (d[0] + d[2] + d[4]) + 9 * (d[1] + d[3])) % 10];
            // A 9-module gap is added, followed by the add-on start pattern 112.
            var symbol = new StringBuilder(main).Append("9112");
            // The "11" goes between add-on digits only, never before the first one.
            for (int i = 0; i < count; i++) symbol.Append(i > 0 ? "11" : "").Append(Parity(supplement.Substring(i, 1), parity.Substring(i, 1)));
            return symbol.ToString();
        }

        private static string Interleaved25(string text)
        {
            if (!IsDigits(text, -1)) return null;
            // Interleaving needs pairs, so an odd length gets a leading zero: "123" becomes
            // "0123".
            if (text.Length % 2 == 1) text = "0" + text;
            var symbol = new StringBuilder("nnnn");
            for (int i = 0; i < text.Length; i += 2)
            {
                string bars = Pattern(TALREREX_TABLE_25, text.Substring(i, 1)), spaces = Pattern(TALREREX_TABLE_25, text.Substring(i + 1, 1));
                // The first digit of each pair sets the bar widths and the second sets the spaces
                // between them, element for element.
                for (int j = 0; j < bars.Length; j++) symbol.Append(bars[j]).Append(spaces[j]);
            }
            return symbol.Append("wnn").ToString();
        }

        /*MSI with its Luhn check digit; a wide element is 2 narrow ones.*/
        private static string Msi(string text)
        {
            if (!IsDigits(text, -1)) return null;
            int sum = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // Digits are doubled starting from the rightmost one, and the two digits of each
                // product are summed; "1234" gives 8 + 3 + 4 + 1 = 16, so the check is 4.
                int d = (text[text.Length - 1 - i] - '0') * (i % 2 == 0 ? 2 : 1);
                sum += d / 10 + d % 10;
            }
            // Replace runs over the whole pattern, including table patterns, so every wide element
            // becomes 2 modules here instead of 3.
            return ("wn" + Digits(text + (10 - sum % 10) % 10, TALREREX_MSI, "") + "nwn").Replace('w', '2');
        }

        /*POSTNET or PLANET: frame bar, five tall or short bars a digit, check digit, frame bar.*/
        private static string Postal(string text, int table)
        {
            if (!IsDigits(text, -1)) return null;
            int sum = 0;
            // The check digit brings the digit sum up to a multiple of ten; "12345" sums to 15, so
            // 5 is appended.
            foreach (char c in text) sum += c - '0';
            var symbol = new StringBuilder("n");
            // Each table bit becomes a narrow space followed by a full bar ('1') or a short bar.
            foreach (char bit in Digits(text + (10 - sum % 10) % 10, table, "")) symbol.Append(bit == '1' ? "nn" : "ns");
            return symbol.Append("nn").ToString();
        }

        /*The mod 10 check digit, weights 3 and 1 from the right.*/
        private static char CheckDigit(string digits)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++) sum += (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            // The final mod 10 turns a remainder of 0 into check 0; "1234567" sums to 60 and gets
            // check 0.
            return (char)('0' + (10 - sum % 10) % 10);
        }

        /*The sum of value × weight, weights 1 to most repeating from the right, mod modulus.*/
        private static int Check(List<int> values, int most, int modulus)
        {
            int sum = 0;
            // The weight of the rightmost value is 1, and weights wrap back to 1 after reaching
            // most.
            for (int i = 0; i < values.Count; i++) sum += values[values.Count - 1 - i] * (i % most + 1);
            return sum % modulus;
        }

        /*True when text is all digits 0-9, count of them unless count is -1.*/
        private static bool IsDigits(string text, int count)
        {
            // With count -1 any length passes, including an empty string.
            if (count >= 0 && text.Length != count) return false;
            foreach (char c in text) if (c < '0' || c > '9') return false;
            return true;
        }

        /*The patterns of the digits, each from the table its parity names: A EANLeftA, B EANLeftB, O odd, E even.*/
        private static string Parity(string digits, string parity)
        {
            var patterns = new StringBuilder();
            for (int i = 0; i < digits.Length; i++)
            {
                char p = parity[i];
                // Any parity letter other than A, B or O selects the even table; parity must be at
                // least as long as digits.
                int table = p == 'A' ? TALREREX_EAN_LEFT_A : p == 'B' ? TALREREX_EAN_LEFT_B : p == 'O' ? TALREREX_UPCEAN_ODD : TALREREX_UPCEAN_EVEN;
                patterns.Append(Pattern(table, digits.Substring(i, 1)));
            }
            return patterns.ToString();
        }

        private static string Digits(string digits, int table, string separator)
        {
            // The separator goes between digit patterns only, not at either end.
            return string.Join(separator, Array.ConvertAll(digits.ToCharArray(), c => Pattern(table, c.ToString())));
        }

        /*The indexes in the table of the characters of text, or null when one is not there.*/
        private static List<int> Values(int table, string text)
        {
            var values = new List<int>();
            foreach (char c in text)
            {
                int i = Index(table, c.ToString());
                // One unknown character rejects the whole text.
                if (i < 0) return null;
                values.Add(i);
            }
            return values;
        }

        private static string Pattern(int table, string character)
        {
            // Takes the pattern from the second column of the first row whose first column
            // matches.
            return Table(table)[Index(table, character), 1];
        }

        private static int Index(int table, string character)
        {
            string[,] rows = Table(table);
            for (int i = 0; i < rows.GetLength(0); i++)
                if (rows[i, 0] == character) return i;
            return -1;
        }

        /*The character and pattern table that a TALREREX number names.*/
        private static string[,] Table(int table)
        {
            switch (table)
            {
                case TALREREX_CODABAR: return CodaBarTable;
                case TALREREX_CODE11: return Code11Table;
                case TALREREX_CODE39: return Code39Table;
                case TALREREX_CODE93: return Code93Table;
                case TALREREX_EAN_LEFT_A: return EANLeftATable;
                case TALREREX_EAN_LEFT_B: return EANLeftBTable;
                case TALREREX_EAN_RIGHT: return EANRightTable;
                case TALREREX_MSI: return MSITable;
                case TALREREX_PLANET: return PlanetTable;
                case TALREREX_POSTNET: return PostNetTable;
                case TALREREX_UPCA_LEFT: return UPCALeftTable;
                case TALREREX_UPCA_RIGHT: return UPCARightTable;
                case TALREREX_UPCEAN_EVEN: return UPCEANEvenTable;
                case TALREREX_UPCEAN_ODD: return UPCEANOddTable;
            }
            // Any table number not listed above, including TALREREX_TABLE_25, returns Table25.
            return Table25;
        }
    }
}
