// Stands in for SautinSoft UseOffice (converts documents by driving Microsoft Word). Hands on to
// LibreOffice: `soffice --headless --convert-to rtf|doc`, with its own profile folder under the temp folder.
using System;
using System.Diagnostics;
using System.IO;

namespace SautinSoft
{
    public class UseOffice
    {
        public enum eDirection
        {
            HTML_to_RTF,
            HTML_to_DOC
        }

        private readonly string profile = Path.Combine(Path.GetTempPath(), "useoffice-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Stored but never read in this stub, unlike UseOffice, which takes it as the license key.
        /// </summary>
        public string Serial { get; set; }

        /// <summary>
        /// Only looks for an soffice file on PATH, giving 0 if found and 4 if not, where UseOffice
        /// starts Word.
        /// </summary>
        public int InitWord()
        {
            foreach (string folder in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
            {
                if (folder.Length > 0 && File.Exists(Path.Combine(folder, "soffice")))
                {
                    return 0;
                }
            }
            return 4;
        }

        public void ConvertFile(string sourcePath, string destPath, eDirection direction)
        {
            string format = direction == eDirection.HTML_to_RTF ? "rtf" : "doc";
            string outDir = Path.Combine(profile, "out");
            Directory.CreateDirectory(outDir);
            ProcessStartInfo start = new ProcessStartInfo("soffice",
                "-env:UserInstallation=" + new Uri(Path.Combine(profile, "user")).AbsoluteUri +
                " --headless --norestore --infilter=\"HTML (StarWriter)\" --convert-to " + format +
                " --outdir \"" + outDir + "\" \"" + Path.GetFullPath(sourcePath) + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            string errors;
            using (Process process = Process.Start(start))
            {
                process.StandardOutput.ReadToEndAsync();
                errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
            }
            string output = Path.Combine(outDir, Path.GetFileNameWithoutExtension(sourcePath) + "." + format);
            if (!File.Exists(output))
            {
                throw new IOException("LibreOffice did not convert " + sourcePath + ": " + errors);
            }
            File.Delete(destPath);
            File.Move(output, destPath);
        }

        public void CloseWord()
        {
            if (Directory.Exists(profile))
            {
                Directory.Delete(profile, true);
            }
        }
    }
}
