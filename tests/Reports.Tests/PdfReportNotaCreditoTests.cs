/*
 * Renders credit notes built by nota through PdfReportNotaCredito into temporary files, reopens
 * them with PdfPig, and checks the extracted page text and images. The last test attaches the page
 * event to a raw writer that uses an invoice header.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Model.Entities;
using System;
using System.IO;
using System.Linq;
using PdfDocument = UglyToad.PdfPig.PdfDocument;
using Xunit;

namespace Reports.Tests
{
    public class PdfReportNotaCreditoTests
    {
        /// <summary>
        /// Small embedded image that the report accepts as a logo; the same bytes serve as both
        /// logos.
        /// </summary>
        private static readonly byte[] logo = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR4nGNQSDgARAwQCgAgjgUB59mTewAAAABJRU5ErkJggg==");

        private static readonly NotaCreditoElectronicaEmisor emisor = new NotaCreditoElectronicaEmisor
        {
            Nombre = "Servicios ELBEVEL S.A.",
            Identificacion = new NotaCreditoElectronicaEmisorIdentificacion { Numero = "3101123456" },
            Ubicacion = new NotaCreditoElectronicaEmisorUbicacion { Provincia = 1, Canton = 1, OtrasSenas = "Avenida Central" },
            Telefono = new NotaCreditoElectronicaEmisorTelefono { CodigoPais = 506, NumTelefono = 22223333 },
            CorreoElectronico = "facturas@elbevel.cr"
        };

        /// <summary>
        /// Line i gets quantity i and total 1500.5 × i, so two lines give 1500.5 and 3001. The
        /// fixed TotalComprobante of 4501.5 equals their sum only when lineas is 2, and 80 lines
        /// run past one page.
        /// </summary>
        private static NotaCreditoElectronica nota(int lineas)
        {
            return new NotaCreditoElectronica
            {
                Clave = "50610122600310112345600100001030000000001100000001",
                NumeroConsecutivo = "00100001030000000001",
                FechaEmision = new DateTime(2026, 12, 10),
                Emisor = emisor,
                DetalleServicio = Enumerable.Range(1, lineas).Select(i => new NotaCreditoElectronicaDetalleServicioLineaDetalle
                {
                    NumeroLinea = i, Cantidad = i, UnidadMedida = "Unid", Detalle = "Servicio " + i, PrecioUnitario = 1500.5m, MontoTotalLinea = 1500.5m * i
                }).ToArray(),
                ResumenFactura = new NotaCreditoElectronicaResumenFactura { CodigoMoneda = "CRC", TotalComprobante = 4501.5m },
                Normativa = new NotaCreditoElectronicaNormativa { NumeroResolucion = "DGT-R-48-2016", FechaResolucion = "07-10-2016" }
            };
        }

        /// <summary>
        /// GetTempFileName creates an empty file that the report writes over. create must return
        /// true, and callers dispose the returned PdfPig document.
        /// </summary>
        private static PdfDocument crear(NotaCreditoElectronica notaCredito, Imagen logoEmpresa, bool isPreview = false, string waterMarkText = "")
        {
            string fileName = Path.GetTempFileName();
            PdfReportNotaCredito report = new PdfReportNotaCredito(fileName, isPreview) { NotaCredito = notaCredito };
            Assert.True(report.create(logoEmpresa, logoEmpresa, waterMarkText));
            return PdfDocument.Open(fileName);
        }

        [Fact]
        public void CreaLaNotaDeCreditoConEncabezadoDetalleTotalesYPie()
        {
            using PdfDocument pdf = crear(nota(2), new Imagen { Source = logo });

            // Amounts use N2 in the current culture (1500.5 gives 1,500.50 under en-US), so they
            // match only if the report formats them the same way. nota(0) only supplies the key,
            // which does not depend on the line count.
            foreach (string esperado in new[] { "Servicios ELBEVEL S.A.", nota(0).Clave, "Nota de Crédito Electrónica", "Servicio 1", 1500.5m.ToString("N2"),
                "Servicio 2", 3001m.ToString("N2"), "Total Comprobante: " + 4501.5m.ToString("N2"), "DGT-R-48-2016", "Página 1" })
            {
                Assert.Contains(esperado, pdf.GetPage(1).Text);
            }
            // Two images: one for the header logo and one for the footer logo.
            Assert.Equal(2, pdf.GetPage(1).GetImages().Count());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LaMarcaDeAguaSoloApareceEnLaVistaPrevia(bool isPreview)
        {
            using PdfDocument pdf = crear(nota(80), new Imagen { Source = logo }, isPreview, "BORRADOR");

            // Checks every page, so the watermark must show on all pages in preview and on none
            // otherwise.
            Assert.All(pdf.GetPages(), pagina => Assert.Equal(isPreview, pagina.Text.Contains("BORRADOR")));
        }

        [Fact]
        public void UnLogoQueNoEsImagenSeOmiteYElPdfSeEscribe()
        {
            using PdfDocument pdf = crear(nota(2), new Imagen { Source = new byte[] { 1, 2, 3 } });

            Assert.Contains("Servicios ELBEVEL S.A.", pdf.GetPage(1).Text);
            Assert.Contains("Página 1", pdf.GetPage(1).Text);
            Assert.Empty(pdf.GetPage(1).GetImages());
        }

        [Fact]
        public void SinLineasDeDetalleQuedaSoloLaCabeceraDeLaTabla()
        {
            using PdfDocument pdf = crear(nota(0), new Imagen { Source = logo });

            // Zero lines still produce the table heading.
            Assert.Contains("Descripción", pdf.GetPage(1).Text);
            Assert.DoesNotContain("Servicio 1", pdf.GetPage(1).Text);
        }

        [Fact]
        public void UnLogoNuloDevuelveFalse()
        {
            // Built without the preview argument, and create is called without watermark text; a
            // null company logo must make create return false instead of throwing.
            PdfReportNotaCredito report = new PdfReportNotaCredito(Path.GetTempFileName()) { NotaCredito = nota(2) };

            Assert.False(report.create(null, new Imagen { Source = logo }));
        }

        [Fact]
        public void CadaPaginaLlevaEncabezadoYNumero()
        {
            using PdfDocument pdf = crear(nota(80), new Imagen { Source = logo });

            // Eighty lines reach a second page, where the page event must again draw the header
            // and page number 2.
            Assert.Contains("Servicios ELBEVEL S.A.", pdf.GetPage(2).Text);
            Assert.Contains("Página 2", pdf.GetPage(2).Text);
        }
        [Fact]
        public void ElEncabezadoDeFacturaSeDibujaDesdeElEventoDePagina()
        {
            MemoryStream pdfBytes = new MemoryStream();
            Font font = new Font(Font.HELVETICA, 8, Font.NORMAL, BaseColor.Black);
            PdfReportHeader header = new PdfReportHeader(font, font) { Factura = new FacturaElectronica { Clave = "506101226", Emisor = emisor } };
            Document doc = new Document(PageSize.Letter, 40, 40, 130, 100);
            PdfWriter writer = PdfWriter.GetInstance(doc, pdfBytes);
            // The event is attached before Open, so closing the document ends page one and fires
            // OnEndPage.
            writer.PageEvent = new PdfEventReportNotaCredito(header, new PdfReportFooter(font, font, font, font), logo, logo);
            doc.Open();
            doc.Add(new Paragraph("Detalle de la factura"));
            doc.Close();

            using PdfDocument pdf = PdfDocument.Open(pdfBytes.ToArray());
            Assert.Contains("Servicios ELBEVEL S.A.", pdf.GetPage(1).Text);
            // A plain PdfReportHeader given Factura must print the invoice title instead of the
            // credit-note one.
            Assert.Contains("Factura Electrónica", pdf.GetPage(1).Text);
        }
    }
}
