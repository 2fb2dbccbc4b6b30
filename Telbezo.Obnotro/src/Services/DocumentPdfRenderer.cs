/*
 * Converts a CDA document to PDF by running an external Java converter as a separate process and
 * exchanging data through temporary files. FindBasePath locates a converter installation laid out
 * the way RenderPdf expects, with a CDA2PDFLib folder and a bundled jre. RenderPdf writes the
 * input to a temporary file, runs java from that installation, reads back the output file and
 * deletes both temporary files.
 */
using Obnotro.Ihe;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Web;

namespace Telbezo.Obnotro.Services
{
    public class DocumentPdfRenderer
    {
        string _cda2PdfPath;

        public DocumentPdfRenderer(string cda2PdfPath)
        {
            _cda2PdfPath = cda2PdfPath;
        }

        /// <summary>
        /// Searches the tree for CDA2PDF-API.jar and returns the parent of the folder that contains
        /// it. For example, a jar at base/CDA2PDFLib/CDA2PDF-API.jar yields base. If nothing is
        /// found and the path contains "products" in any casing, the search repeats from the parent
        /// directory. Otherwise, and for a nonexistent path, the result is empty.
        /// </summary>
        public static string FindBasePath(string path)
        {
            if (!Directory.Exists(path)) return String.Empty;
            var di = new DirectoryInfo(path);
            var fi = di.GetFiles("CDA2PDF-API.jar", SearchOption.AllDirectories).FirstOrDefault();
            if (fi != null)
            {
                return fi.Directory.Parent.FullName;
            }
            if (path.Contains("products", StringComparison.OrdinalIgnoreCase))
            {
                return FindBasePath(di.Parent.FullName);
            }
            return String.Empty;
        }

        public ValueOrError<byte[]> RenderPdf(byte[] document)
        {
            var inputFile = Path.GetTempFileName();
            var outputFile = new FileInfo(Path.GetTempFileName());

            File.WriteAllBytes(inputFile, document);

            // The jar names are relative, so they resolve against the CDA2PDFLib working
            // directory. They are joined with ';', the Windows classpath separator, which matches
            // the java.exe launched below.
            var jars = new[] { @"CDA2PDF-API.jar", @"CDA2PDF-DEPS.jar", @"CDA2PDF-Demo.jar" };

            // The converter receives the input path, the output directory with a trailing slash,
            // and the output file name as separate arguments, each quoted so that paths with
            // spaces stay intact.
            var parameters = new List<string>
            {
                $"-classpath {string.Join(";", jars)}",
                @"at.gv.obnotro.cdaconverter.demo.CDA2PDFDemo",
                $"\"{inputFile}\"",
                $"\"{outputFile.Directory.FullName}/\"",
                $"\"{outputFile.Name}\"",
            };

            var startInfo = new ProcessStartInfo()
            {
                FileName = Path.Combine(_cda2PdfPath, @"jre/bin/java.exe"),
                WorkingDirectory = Path.Combine(_cda2PdfPath, @"CDA2PDFLib"),
                Arguments = String.Join(" ", parameters),
                RedirectStandardOutput = false,
                RedirectStandardError = false,
                UseShellExecute = false
            };

            using (Process process = new Process { StartInfo = startInfo })
            {

                try
                {
                    process.Start();
                    // WaitForExit has no timeout, so RenderPdf blocks its thread until the
                    // converter process ends.
                    process.WaitForExit();
                }
                catch (Exception ex)
                {
                    // On a start failure both temporary files are removed before the error is
                    // returned.
                    File.Delete(inputFile);
                    File.Delete(outputFile.FullName);
                    return new ErrorResponse(ex.Message);
                }

                File.Delete(inputFile);
                var pdf = File.ReadAllBytes(outputFile.FullName);
                File.Delete(outputFile.FullName);

                // Success is judged only by the output content. GetTempFileName creates the output
                // file empty, so if the converter writes nothing the length stays zero and an
                // error is returned.
                if (pdf.Length == 0)
                    return new ErrorResponse("Das Dokument konnte nicht als Pdf erstellt werden.");

                return pdf;
            }
        }
    }
}
