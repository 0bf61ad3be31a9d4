/*
 * Command-line example that loads a credit note from a JSON file and reads two logo files. It
 * renders the PDF to the given output path and returns exit code 0 on success or 1 on failure. It
 * needs at least four arguments.
 */
using Model.Entities;
using Reports;
using System;
using System.IO;
using System.Text.Json;

namespace NotaCredito
{
    // Uso: NotaCredito nota.json salida.pdf logoEmpresa.png logoGalteto.png [marcaDeAgua]
    public class Program
    {
        public static int Main(string[] args)
        {
            NotaCreditoElectronica nota = JsonSerializer.Deserialize<NotaCreditoElectronica>(File.ReadAllText(args[0]));
            Imagen logoEmpresa = new Imagen { Source = File.ReadAllBytes(args[2]) };
            Imagen logoGalteto = new Imagen { Source = File.ReadAllBytes(args[3]) };
            string marcaDeAgua = args.Length > 4 ? args[4] : null;

            // A fifth argument supplies the watermark text and also turns on preview mode.
            PdfReportNotaCredito report = new PdfReportNotaCredito(args[1], marcaDeAgua != null);
            report.NotaCredito = nota;
            bool escrito = report.create(logoEmpresa, logoGalteto, marcaDeAgua ?? "");

            Console.WriteLine(escrito ? "PDF escrito: " + args[1] : "No se pudo escribir el PDF: " + args[1]);
            return escrito ? 0 : 1;
        }
    }
}
