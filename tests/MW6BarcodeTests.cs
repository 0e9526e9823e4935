/*
 * Checks the bars MW6Barcode draws by rendering the control to a bitmap and turning one scan line
 * into a string of element widths. Each symbology's expected string is assembled from its start,
 * data, check and stop patterns. Several cases compare two renderings instead, where one symbology
 * is expected to draw exactly as another. Other cases cover supplements, the four orientations,
 * scaling, centring, borders and messages that must draw nothing. The last case checks the example
 * program's window.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GarnoNix.Tests
{
    /*Expected element widths (bar, space, bar, ...; wide = 3) are worked out by hand from each symbology's standard.*/
    public class MW6BarcodeTests
    {
        const string Star = "131131311", A39 = "311113113";
        /*EAN/UPC L-code widths of 0-9 from the standard; G (B, E) is each reversed, R the same widths from a bar.*/
        static readonly string[] L = { "3211", "2221", "2122", "1411", "1132", "1231", "1114", "1312", "1213", "3112" };

        static MW6Barcode Barcode(enumSymbology symbology, string text)
        {
            // A 1000-pixel width leaves each module several pixels wide, so the integer division
            // in Read has little rounding to absorb.
            return new MW6Barcode { Width = 1000, Height = 50, Symbology = symbology, Text = text };
        }

        /*The control's picture read along its reading direction, at a fraction across the bars: widths in narrow modules.*/
        static string Read(MW6Barcode c, double across = 0.5)
        {
            using (var bmp = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
                bool vertical = c.Orientation == enumOrientation.or90 || c.Orientation == enumOrientation.or270;
                // The scan line sits at the fraction across of the dimension across the bars; for
                // or90 and or270 the bars run along the width, so the reading length is the
                // height.
                int length = vertical ? c.Height : c.Width, at = (int)((vertical ? c.Width : c.Height) * across);
                var runs = new List<int>();
                bool last = false;
                for (int i = 0; i < length; i++)
                {
                    // Each orientation walks the scan line from the barcode's own start: or90
                    // downward, or180 from the right edge leftward, or270 from the bottom upward;
                    // unrotated reads left to right.
                    Point p = c.Orientation == enumOrientation.or90 ? new Point(c.Width - 1 - at, i)
                        : c.Orientation == enumOrientation.or180 ? new Point(c.Width - 1 - i, c.Height - 1 - at)
                        : c.Orientation == enumOrientation.or270 ? new Point(at, c.Height - 1 - i) : new Point(i, at);
                    bool dark = bmp.GetPixel(p.X, p.Y).GetBrightness() < 0.5f;
                    // Light pixels before the first dark one are skipped, so the leading quiet
                    // zone is never counted.
                    if (runs.Count == 0 && !dark) continue;
                    if (runs.Count == 0 || dark != last) runs.Add(0);
                    runs[runs.Count - 1]++;
                    last = dark;
                }
                if (runs.Count == 0) return "";
                // A trailing light run is the closing quiet zone and is dropped, so the string
                // always begins and ends with a bar.
                if (!last) runs.RemoveAt(runs.Count - 1);
                // Widths are taken relative to the narrowest run, with integer division: with a
                // narrowest run of 4 pixels, runs of 12 and 13 pixels both read as 3.
                int scale = runs.Min();
                return string.Concat(runs.Select(r => r / scale));
            }
        }

        static string Ean(string digits, string parity)
        {
            // For each digit, parity letter B or E gives its L widths reversed and any other
            // letter gives them unchanged, so digit 1 reads 2221 under A, O or R and 1222 under B
            // or E.
            return string.Concat(digits.Select((d, i) => "BE".Contains(parity[i]) ? new string(L[d - '0'].Reverse().ToArray()) : L[d - '0']));
        }

        [Fact]
        public void CodabarDrawsItsStartAndStopCharacters()
        {
            var c = Barcode(enumSymbology.syCodaBar, "1");
            c.CodaBarStartChar = enumCodaBarChar.cbc_B;
            c.CodaBarStopChar = enumCodaBarChar.cbc_D;
            // The start character B, the message digit, and the stop character D are separated by
            // single narrow spaces.
            Assert.Equal("1313113" + "1" + "1111331" + "1" + "1113331", Read(c));
        }

        [Fact]
        public void Code11AddsCheckDigitC()
        {
            Assert.Equal("11331" + "1" + "31113" + "1" + "31113" + "1" + "11331", Read(Barcode(enumSymbology.syCode11, "1")));
        }

        [Theory]
        [InlineData("1234567890", "11113" + "1" + "31113" + "1" + "11331")] /*C = 1, no K*/
        [InlineData("12345678901", "11313" + "1" + "11311" + "1" + "11331")] /*C = 4, K = 10 drawn as -*/
        public void Code11AddsKAfterTenCharacters(string text, string tail)
        {
            string read = Read(Barcode(enumSymbology.syCode11, text));
            Assert.EndsWith(tail, read);
            // Start plus gap takes 6 widths, each drawn character with its gap another 6, and the
            // stop 5; for 11 characters that is 6 + 6 × 13 + 5 = 89.
            Assert.Equal(6 + 6 * (text.Length + (text.Length > 10 ? 2 : 1)) + 5, read.Length);
        }

        [Fact]
        public void Code39()
        {
            Assert.Equal(Star + "1" + A39 + "1" + Star, Read(Barcode(enumSymbology.syCode39, "A")));
        }

        [Fact]
        public void Code39ExtendedDrawsLowerCaseAsPlusAndLetter()
        {
            Assert.Equal(Star + "1" + "131113131" + "1" + A39 + "1" + Star, Read(Barcode(enumSymbology.syCode39Ext, "a")));
        }

        [Theory]
        [InlineData("A", "111141" + "211113" + "211113" + "221121" + "1111411")] /*C = 10 (A), K = 30 (U)*/
        [InlineData("AAAAAAAAAAAAAAAAAAAAA", "211131" + "131211" + "1111411")] /*weights wrap: C = 42 (%), K = 8*/
        public void Code93AddsChecksCAndK(string text, string tail)
        {
            Assert.EndsWith(tail, Read(Barcode(enumSymbology.syCode93, text)));
        }

        [Theory]
        [InlineData("A", "211214" + "111323" + "131123")] /*Start B, A, check 34*/
        [InlineData("12", "211232" + "112232" + "122231")] /*digits alone: Start C, 12, check 14*/
        [InlineData("A12345", "211214" + "111323" + "123221" + "113141" + "312131" + "113123" + "111422")] /*A 1, Code C, 23 45, check 64*/
        [InlineData("12345A", "211232" + "112232" + "131123" + "114131" + "213212" + "111323" + "122132")] /*12 34, Code B, 5 A, check 13*/
        public void Code128ChoosesSetsAndCheckValue(string text, string symbol)
        {
            // Every case ends with the same seven stop widths, appended after the start, data and
            // check patterns.
            Assert.Equal(symbol + "2331112", Read(Barcode(enumSymbology.syCode128, text)));
        }

        [Fact]
        public void Ean128PutsFnc1AfterTheStart()
        {
            Assert.Equal("211232" + "411131" + "112232" + "321122" + "2331112", Read(Barcode(enumSymbology.syEAN128, "12")));
        }

        [Theory]
        [InlineData(enumSymbology.sySSCC18, "12345678901234567", "00123456789012345675")]
        [InlineData(enumSymbology.sySCC14, "1234567890123", "0112345678901231")]
        public void ShippingCodesAreEan128OfTheirAiAndCheckDigit(enumSymbology symbology, string text, string ean128)
        {
            // The shipping symbol must draw exactly like EAN-128 of its AI followed by the message
            // and a check digit: 00 plus the message plus 5 for SSCC-18, and 01 plus the message
            // plus 1 for SCC-14.
            Assert.Equal(Read(Barcode(enumSymbology.syEAN128, ean128)), Read(Barcode(symbology, text)));
        }

        [Theory]
        [InlineData(enumSymbology.syEAN13)]
        [InlineData(enumSymbology.syJAN13)]
        public void Ean13(enumSymbology symbology)
        {
            // The leading 5 is not drawn as bars; it selects the ABBAAB parity of the left six
            // digits, and the right half ends with the added check digit 7.
            Assert.Equal("111" + Ean("901234", "ABBAAB") + "11111" + Ean("123457", "RRRRRR") + "111", Read(Barcode(symbology, "590123412345")));
        }

        [Theory]
        [InlineData(enumSymbology.syEAN8)]
        [InlineData(enumSymbology.syJAN8)]
        public void Ean8(enumSymbology symbology)
        {
            // Seven digits are given and the check digit 4 is added, which completes the right
            // half as 5074.
            Assert.Equal("111" + Ean("9638", "AAAA") + "11111" + Ean("5074", "RRRR") + "111", Read(Barcode(symbology, "9638507")));
        }

        [Theory]
        [InlineData("030640615", "978030640615")]
        [InlineData("080442957X", "978080442957")]
        public void IsbnIsEan13Of978(string isbn, string ean)
        {
            // The ten-character form's final X is dropped; only the first nine digits follow 978,
            // and the EAN-13 drawing supplies its own check digit.
            Assert.Equal(Read(Barcode(enumSymbology.syEAN13, ean)), Read(Barcode(enumSymbology.syISBN, isbn)));
        }

        [Fact]
        public void UpcA()
        {
            // Eleven digits get the check digit 2; every left digit uses A parity, so nothing is
            // encoded in parity as it is for EAN-13.
            Assert.Equal("111" + Ean("036000", "AAAAAA") + "11111" + Ean("291452", "RRRRRR") + "111", Read(Barcode(enumSymbology.syUPCA, "03600029145")));
        }

        [Theory]
        [InlineData(enumUPCESystem.ustSystem0, "123456", "EOOEEO")] /*0-12345-00006, check 5*/
        [InlineData(enumUPCESystem.ustSystem1, "123456", "OOEEOE")] /*1-12345-00006, check 2*/
        [InlineData(enumUPCESystem.ustSystem0, "654320", "EOEOOE")] /*0-65000-00432, check 8*/
        [InlineData(enumUPCESystem.ustSystem0, "654323", "EOOOEE")] /*0-65400-00032, check 6*/
        [InlineData(enumUPCESystem.ustSystem0, "654324", "EEEOOO")] /*0-65430-00002, check 0*/
        [InlineData(enumUPCESystem.ustSystem0, "654329", "EOEOEO")] /*0-65432-00009, check 7*/
        public void UpcEParityCarriesTheCheckDigitOfItsUpcA(enumUPCESystem system, string text, string parity)
        {
            var c = Barcode(enumSymbology.syUPCE, text);
            c.UPCESystem = system;
            // UPC-E draws six digits between a 111 start and a six-element 111111 end with no
            // centre guard; the check digit appears only through the parity pattern.
            Assert.Equal("111" + Ean(text, parity) + "111111", Read(c));
        }

        [Theory]
        [InlineData(enumSymbology.syEAN13, "590123412345", enumSupplement.spSupplement2, "12", "AA")] /*12 mod 4 = 0*/
        [InlineData(enumSymbology.syUPCE, "123456", enumSupplement.spSupplement5, "52495", "EOEOO")] /*(3 x 14 + 9 x 11) mod 10 = 1*/
        public void SupplementFollowsTheMainSymbol(enumSymbology symbology, string text, enumSupplement construction, string digits, string parity)
        {
            var c = Barcode(symbology, text);
            // The main symbol is read before the supplement is set, so the expected picture is
            // that same reading plus the supplement.
            string main = Read(c);
            c.SupplementConstruction = construction;
            c.Supplement = digits;
            // The supplement follows a nine-module gap, opens with 112, and separates its digits
            // with 11; its parity comes from the value, as the case comments work out.
            Assert.Equal(main + "9" + "112" + string.Join("11", digits.Select((d, i) => Ean(d.ToString(), parity.Substring(i, 1)))), Read(c));
        }

        [Theory]
        [InlineData("12", "3113111133")]
        [InlineData("2", "1113313113")] /*drawn as 02*/
        public void Interleaved25(string text, string pairs)
        {
            // Digits are drawn in pairs, the first as bars and the second as the interleaved
            // spaces, between a 1111 start and a 311 stop; odd-length text gets a leading zero.
            Assert.Equal("1111" + pairs + "311", Read(Barcode(enumSymbology.syInterleaved25, text)));
        }

        [Fact]
        public void Matrix25()
        {
            Assert.Equal("31111" + "1" + "31113" + "1" + "31111", Read(Barcode(enumSymbology.syMAT25, "1")));
        }

        [Fact]
        public void MsiAddsLuhnCheckDigit()
        {
            // A start of 21, digit 1, check digit 8, and a stop of 121.
            Assert.Equal("21" + "12121221" + "21121212" + "121", Read(Barcode(enumSymbology.syMSI, "1"))); /*check 8*/
        }

        [Theory]
        [InlineData("7", "12211221")] /*14 counts 1 + 4: check 5*/
        [InlineData("25", "12212121")] /*10 + 2 = 3: check 7*/
        public void MsiCheckDigitSumsTheDigitsOfDoubles(string text, string check)
        {
            Assert.EndsWith(check + "121", Read(Barcode(enumSymbology.syMSI, text)));
        }

        [Theory]
        [InlineData(enumSymbology.syPOSTNET, "1", "17111113151")] /*check 9*/
        [InlineData(enumSymbology.syPOSTNET, "55", "131315131311171")] /*check 0*/
        [InlineData(enumSymbology.syPLANET, "1", "111111171311111")] /*check 9*/
        public void PostalTallAndShortBars(enumSymbology symbology, string text, string tall)
        {
            var c = Barcode(symbology, text);
            // At 0.55 of the height the line crosses only the tall bars, so a gap holding short
            // bars reads as one wide light run; at 0.9 it crosses every bar and gap. For POSTNET,
            // 5 bars per digit plus 5 check bars and 2 frame bars gives 2 × (5n + 7) − 1 = 10n +
            // 13 runs.
            Assert.Equal(tall, Read(c, 0.55));
            Assert.Equal(new string('1', 10 * text.Length + 13), Read(c, 0.9));
        }

        [Fact]
        public void EachOrientationReadsTheSame()
        {
            // A tall 40 × 300 control suits the quarter turns, whose bars lie across the height;
            // for or180 it is resized to 300 × 40, since its bars stand like the unrotated ones.
            foreach (var orientation in new[] { enumOrientation.or90, enumOrientation.or180, enumOrientation.or270 })
            {
                var c = new MW6Barcode { Width = 40, Height = 300, Symbology = enumSymbology.syCode39, Text = "A", Orientation = orientation };
                if (orientation == enumOrientation.or180) c.Size = new Size(300, 40);
                Assert.Equal(Star + "1" + A39 + "1" + Star, Read(c));
            }
        }

        [Fact]
        public void ScalesToWholeModulesAndCentres()
        {
            var c = new MW6Barcode { Width = 300, Height = 20, Symbology = enumSymbology.syCode39, Text = "A" };
            using (var bmp = new Bitmap(300, 20))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 20));
                /*47 + 20 modules of 4 pixels: (300 - 268) / 2 + 40; the first bar is narrow*/
                bool[] dark = Enumerable.Range(54, 8).Select(x => bmp.GetPixel(x, 10).GetBrightness() < 0.5f).ToArray();
                // The sampled pixels 54–61 give two light pixels, then the first narrow bar at
                // 56–59, then two light pixels: 4 pixels, one module.
                Assert.Equal(new[] { false, false, true, true, true, true, false, false }, dark);
            }
        }

        [Theory]
        [InlineData(enumBorderStyle.bsNoBorder, 0)]
        [InlineData(enumBorderStyle.bsDashBorder, 1)]
        [InlineData(enumBorderStyle.bsSolidBorder, 2)]
        public void BorderStyles(enumBorderStyle style, int expected)
        {
            var c = new MW6Barcode { Width = 100, Height = 30, BorderStyle = style };
            using (var bmp = new Bitmap(100, 30))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 30));
                var edge = Enumerable.Range(0, 100).SelectMany(x => new[] { bmp.GetPixel(x, 0), bmp.GetPixel(x, 29) })
                    .Concat(Enumerable.Range(0, 30).SelectMany(y => new[] { bmp.GetPixel(0, y), bmp.GetPixel(99, y) }))
                    .Select(p => p.GetBrightness() < 0.5f).ToList();
                // The score is 0 when no edge pixel is dark. It is 1 when the edge has both dark
                // and light pixels, as a dashed line does. It is 2 when every edge pixel is dark,
                // as with a solid border.
                Assert.Equal(expected, (edge.Contains(true) ? 1 : 0) + (edge.Contains(false) ? 0 : 1));
            }
        }

        [Theory]
        [InlineData(enumSymbology.syCode39, "")]
        [InlineData(enumSymbology.syCode39, "A*")]
        [InlineData(enumSymbology.syCodaBar, "A1")]
        [InlineData(enumSymbology.syCode93, "_1")]
        [InlineData(enumSymbology.syCode128, "é")]
        [InlineData(enumSymbology.sySSCC18, "1234567890123456")]
        [InlineData(enumSymbology.syEAN13, "59012341234")]
        [InlineData(enumSymbology.syUPCE, "12345X")]
        [InlineData(enumSymbology.syPOSTNET, "12a")]
        [InlineData(enumSymbology.syMSI, "-1")]
        public void MessageTheSymbologyCannotEncodeDrawsBlank(enumSymbology symbology, string text)
        {
            // Reading at 0.9 crosses even the short postal bars, so an empty string means no bars
            // were drawn at all.
            Assert.Equal("", Read(Barcode(symbology, text), 0.9));
        }

        [Fact]
        public void WrongSupplementDrawsBlank()
        {
            var c = Barcode(enumSymbology.syEAN13, "590123412345");
            c.SupplementConstruction = enumSupplement.spSupplement5;
            c.Supplement = "12";
            // A two-digit supplement given with the five-digit construction blanks the whole
            // picture, main symbol included.
            Assert.Equal("", Read(c));
        }

        [Fact]
        public void ExampleShowsTheBarcodeItWasGiven()
        {
            using (Form form = Example.Program.CreateForm("syCode39", "A"))
            {
                // Single fails unless the barcode is the form's only control.
                var c = (MW6Barcode)form.Controls.Cast<Control>().Single();
                Assert.Equal(form.ClientSize, c.Size);
                Assert.Equal(Star + "1" + A39 + "1" + Star, Read(c));
            }
        }
    }
}
