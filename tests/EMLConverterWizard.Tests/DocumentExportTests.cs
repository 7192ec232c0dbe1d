/*
 * Checks the document saving options end to end: PDF (5), XPS (8), RTF (9) and DOC (10) write one
 * file per message of the ticked folder under Root and the folder path. Each file is named from
 * the subject, with ':' turned into '_', and the date as day-month-year. Every test goes through
 * Export, which runs Harness.Export in a new folder and returns each file written there with its
 * bytes, plus the messages shown. The PDF test reads page text back through PageText and embedded
 * files through Attachments. The RTF and DOC test hides soffice from PATH and expects only a
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

namespace EMLConverterWizard.Tests
{
    // Issue 5: saving options 5 PDF, 8 XPS, 9 RTF and 10 DOC, one file per message.
    public class DocumentExportTests
    {
        [Fact]
        public void PdfHoldsEachMessagesHeaderLinesTextAttachmentsAndTheDemoWatermark()
        {
            // Option 5 on the Sent folder; the shown messages go into a list that is not checked
            // here.
            Dictionary<string, byte[]> files = Export(5, "Sent", new List<string>());
            Dictionary<string, string[]> expected = new Dictionary<string, string[]>
            {
                { "Root/Sent/Agenda_15-10-2024.pdf", new[] { "Subject: Agenda", "To: bob@example.com, Carol", "Message 7, in HTML." } },
                { "Root/Sent/Re_ Invoice 42_21-11-2024.pdf", new[] { "Subject: Re: Invoice 42", "Attachments: notes-8.txt", "the file is attached." } },
                { "Root/Sent/Re_ Quarterly report_3-10-2024.pdf", new[] { "Subject: Re: Quarterly report", "To: Alice Smith", "Message 6." } },
            };
            // Both key lists are sorted, so the order the files were written in does not matter,
            // but any extra or missing file fails.
            Assert.Equal(expected.Keys.OrderBy(k => k), files.Keys.OrderBy(k => k));
            foreach (KeyValuePair<string, string[]> pdf in expected)
            {
                PdfReader reader = new PdfReader(files[pdf.Key]);
                string text = PageText(reader, 1);
                foreach (string line in pdf.Value.Concat(new[] { "Date: ", "From: Owner" }))
                    Assert.Contains(Regex.Replace(line, @"\s", ""), text);
                // This check runs on the raw content stream of page 1, read as ASCII, not on the
                // decoded text.
                Assert.Contains(Harness.Text(18838), Encoding.ASCII.GetString(reader.GetPageContent(1)));
                string[] attached = Attachments(reader).ToArray();
                // Only the Invoice PDF may carry an embedded file, and its content must match
                // exactly, line breaks included; the other two must carry none.
                Assert.Equal(pdf.Key.Contains("Invoice") ? new[] { "Re: Invoice 42\nline 2 of the attached file 8\n" } : new string[0], attached);
            }
        }

        [Theory]
        [InlineData(8, ".xps", "Subject: ")] // the stand-in of Aspose's printer writes the headers and text
        [InlineData(9, ".rtf", "{\\rtf")]
        [InlineData(10, ".doc", "\xD0\xCF\x11\xE0\xA1\xB1\x1A\xE1")] // an OLE compound file
        public void XpsRtfAndDocWriteOneDocumentPerMessage(int option, string extension, string start)
        {
            // Each option exports the 2024 folder, nested under Projects, which must give exactly
            // two files named from the subjects Milestone 1 and Milestone 2.
            Dictionary<string, byte[]> files = Export(option, "2024", new List<string>());
            Assert.Equal(new[] { "Root/Projects/2024/Milestone 1_1-8-2024" + extension, "Root/Projects/2024/Milestone 2_9-9-2024" + extension },
                files.Keys.OrderBy(k => k));
            foreach (KeyValuePair<string, byte[]> file in files)
            {
                // Code page 28591 (Latin-1) turns each byte into the char of the same value, so
                // binary starts such as the OLE signature compare byte for byte.
                string latin1 = Encoding.GetEncoding(28591).GetString(file.Value);
                Assert.StartsWith(start, latin1);
                // The first 11 chars of the file name are the subject, e.g. "Milestone 1"; it must
                // be found as single-byte text or as UTF-16 (Encoding.Unicode), with the file path
                // as the failure message.
                string subject = Path.GetFileName(file.Key).Substring(0, 11);
                Assert.True(latin1.Contains(subject) || Encoding.Unicode.GetString(file.Value).Contains(subject), file.Key);
            }
        }

        [Theory]
        [InlineData(9)]
        [InlineData(10)]
        public void RtfAndDocWithoutLibreOfficeShowTheWordMessageAndWriteNothing(int option)
        {
            // PATH is split on ':' and every directory holding an soffice file is left out, so
            // LibreOffice cannot be found; the finally block puts the old PATH back for the tests
            // that follow.
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", string.Join(":", path.Split(':').Where(d => !File.Exists(Path.Combine(d, "soffice")))));
            try
            {
                List<string> messages = new List<string>();
                // Nothing may be written for the Drafts folder, and exactly one message must have
                // been shown.
                Assert.Empty(Export(option, "Drafts", messages));
                Assert.Equal(new[] { "This files requires Microsoft Word in order to carry out the conversion. No suitable version of Microsoft Word was detected." },
                    messages);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        // Exports the ticked folder into a fresh folder; gives the files written there (path relative to it) and the messages shown.
        static Dictionary<string, byte[]> Export(int option, string folder, List<string> messages)
        {
            Dictionary<string, byte[]> files = null;
            Harness.InNewFolder(dir =>
            {
                messages.AddRange(Harness.Export(option, dir, null, folder));
                files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).ToDictionary(f => f.Substring(dir.Length + 1), File.ReadAllBytes);
            });
            return files;
        }

        // The text of a page as wkhtmltopdf writes it (glyph codes in <hex> Tj), read back through each font's
        // ToUnicode map (bfrange lines), without white space.
        static string PageText(PdfReader reader, int page)
        {
            // Each font of the page's resources gets a code-to-char map under its resource name,
            // which ToString gives with the leading slash, the same form the Tf operator names it
            // by.
            PdfDictionary fonts = reader.GetPageN(page).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Font);
            Dictionary<string, Dictionary<int, char>> maps = new Dictionary<string, Dictionary<int, char>>();
            foreach (PdfName name in fonts.Keys)
            {
                Dictionary<int, char> map = maps[name.ToString()] = new Dictionary<int, char>();
                PrStream cmap = PdfReader.GetPdfObject(fonts.GetAsDict(name).Get(PdfName.Tounicode)) as PrStream;
                // A font without a ToUnicode stream keeps an empty map.
                if (cmap == null)
                    continue;
                // Matches bfrange entries in both forms, "<first> <last> <dest>" and "<first>
                // <last> [<d1> <d2> ...]".
                foreach (Match range in Regex.Matches(Encoding.ASCII.GetString(PdfReader.GetStreamBytes(cmap)), @"<(\w+)> <(\w+)> (\[[^\]]*\]|<\w+>)"))
                {
                    int first = Hex(range.Groups[1].Value);
                    int[] to = Regex.Matches(range.Groups[3].Value, @"\w+").Cast<Match>().Select(m => Hex(m.Value)).ToArray();
                    // In the start form, codes map to consecutive chars: <0003> <0005> <0041>
                    // gives 3→A, 4→B, 5→C. In the array form each code takes its own entry, so
                    // [<0041> <0058> <0043>] gives 3→A, 4→X, 5→C.
                    for (int code = first; code <= Hex(range.Groups[2].Value); code++)
                        map[code] = (char)(range.Groups[3].Value[0] == '[' ? to[code - first] : to[0] + code - first);
                }
            }
            StringBuilder text = new StringBuilder();
            Dictionary<int, char> font = null;
            // Walks the content in order: a Tf switches the current map, and each hex string of a
            // Tj is read four digits (one two-byte code) at a time, so <00030004> gives codes 3
            // and 4, i.e. AB with the map above.
            foreach (Match op in Regex.Matches(Encoding.ASCII.GetString(reader.GetPageContent(page)), @"(/\w+) [\d.]+ Tf|<(\w+)> Tj"))
            {
                if (op.Groups[1].Success)
                    maps.TryGetValue(op.Groups[1].Value, out font);
                else
                    for (int i = 0; i + 4 <= op.Groups[2].Length; i += 4)
                        text.Append(font[Hex(op.Groups[2].Value.Substring(i, 4))]);
            }
            // White space is removed, so the checks do not depend on how the page breaks or spaces
            // its lines.
            return Regex.Replace(text.ToString(), @"\s", "");
        }

        /// <summary>
        /// Parses base 16: "0041" gives 65.
        /// </summary>
        static int Hex(string digits)
        {
            return Convert.ToInt32(digits, 16);
        }

        // The contents of the files embedded in the document (its EmbeddedFiles name tree).
        static IEnumerable<string> Attachments(PdfReader reader)
        {
            // Null when the catalog has no Names or no EmbeddedFiles entry, and then nothing is
            // yielded; only a flat Names array is read, not Kids.
            PdfArray names = reader.Catalog.GetAsDict(PdfName.Names)?.GetAsDict(PdfName.Embeddedfiles)?.GetAsArray(PdfName.Names);
            // The array alternates name and file spec, so starting at 1 and stepping by 2 visits
            // each file spec.
            for (int i = 1; names != null && i < names.Size; i += 2)
            {
                PdfDictionary spec = (PdfDictionary)PdfReader.GetPdfObject(names[i]);
                // The file's stream sits under the spec's EF dictionary, key F, and its bytes are
                // read as UTF-8.
                yield return Encoding.UTF8.GetString(PdfReader.GetStreamBytes((PrStream)PdfReader.GetPdfObject(spec.GetAsDict(PdfName.EF).Get(PdfName.F))));
            }
        }
    }
}
