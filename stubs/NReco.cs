// Stands in for NReco.PdfGenerator (a wrapper of wkhtmltopdf). Hands on to Debian's `wkhtmltopdf`.
using System;
using System.Diagnostics;
using System.IO;

namespace NReco.PdfGenerator
{
    public class HtmlToPdfConverter
    {
        public void GeneratePdfFromFile(string htmlFilePath, string coverHtml, string outputPdfFilePath)
        {
            // A cover given here throws NotSupportedException, unlike NReco, which renders the
            // cover HTML as a cover page.
            if (coverHtml != null)
            {
                throw new NotSupportedException("Cover pages are not supported.");
            }
            ProcessStartInfo start = new ProcessStartInfo("wkhtmltopdf",
                "--quiet --enable-local-file-access --load-error-handling ignore --load-media-error-handling ignore \"" +
                Path.GetFullPath(htmlFilePath) + "\" \"" + Path.GetFullPath(outputPdfFilePath) + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0 || !File.Exists(outputPdfFilePath))
                {
                    throw new IOException("wkhtmltopdf failed on " + htmlFilePath + ": " + errors);
                }
            }
        }
    }
}
