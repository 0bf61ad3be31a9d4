/*
 * Writes an electronic credit note to a PDF file. The constructor creates the output file and
 * binds a PdfWriter to a new Document. create builds the fonts and page geometry and hands the
 * header, footer, logos and an optional watermark callback to a page-event object. It then adds
 * the body tables from PdfReportNotaCreditoElements and closes the document and file. Each
 * instance targets one file, and create closes it on success.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Model.Entities;
using System;
using System.Collections.Generic;
using System.IO;

namespace Reports
{
    public class PdfReportNotaCredito
    {

        private Document doc;
        private PdfWriter writer;
        private FileStream file;
        private Font standarBoldFont, standarRedBoldFont, standarWhiteBoldFont, standarFont, smallFont, standarGrayFont, titleFontGray;
        public NotaCreditoElectronica NotaCredito { get; set; }
        public NotaCreditoElectronicaEmisor EmpresaEmisor { get; set; }
        private bool isPreview = false;

        /// <summary>
        /// The file is created or truncated at construction time, and FileShare.None keeps other
        /// handles from opening it until the stream is closed.
        /// </summary>
        public PdfReportNotaCredito(string fileName, bool isPreview = false)
        {
            this.isPreview = isPreview;
            file = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
            doc = new Document();
            writer = PdfWriter.GetInstance(doc, file);
        }

        /// <summary>
        /// Returns false instead of throwing on any exception, including a null logo, with the
        /// exception printed to the console.
        /// </summary>
        public bool create(Imagen logoEmpresa, Imagen logoGalteto, string waterMarkText = "")
        {
            bool resultado = true;
            try
            {
                // Fonts must exist before the helpers below are built, since their constructors
                // receive them; page size and margins are set before Open so the first page uses
                // them.
                setFonts();
                setSize();
                PdfReportNotaCreditoHeader header = new PdfReportNotaCreditoHeader(standarBoldFont, standarFont);
                header.NotaCreditoElectronica = this.NotaCredito;
                PdfReportFooter footerobj = new PdfReportFooter(standarBoldFont, standarFont, standarGrayFont, titleFontGray);
                PdfReportNotaCreditoElements elements = new PdfReportNotaCreditoElements(standarFont, standarBoldFont, standarWhiteBoldFont);
                elements.NotaCredito = this.NotaCredito;
                // The watermark callback is passed only in preview mode and is null otherwise;
                // NotaCredito is read when the header and elements are built, so it must be set
                // before create.
                writer.PageEvent = new PdfEventReportNotaCredito(header, footerobj, logoEmpresa.Source, logoGalteto.Source, isPreview ? () => setWaterMark(waterMarkText) : null);

                doc.Open();

                //Put empty element to keep space for PdfEventReport
                PdfPTable table = new PdfPTable(3);
                PdfPCell cellVacia = new PdfPCell(new Phrase("", new Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, BaseColor.BLACK)));
                table.AddCell(cellVacia);
                doc.Add(cellVacia);

                List<PdfPTable> resultTables = elements.createElements();
                foreach (PdfPTable t in resultTables)
                {
                    doc.Add(t);
                }
                // Closing the document flushes the remaining content through the writer before the
                // underlying stream is closed.
                doc.Close();
                file.Close();
            }
            catch (Exception ex)
            {
                resultado = false;
                Console.WriteLine("Error: " + ex);
            }
            return resultado;
        }

        /// <summary>
        /// Draws the text under the page content in 80-point light gray, centered on (300, 400) and
        /// rotated 45°, which is near the middle of a 612 × 792 LETTER page; errors go to standard
        /// error and are not rethrown.
        /// </summary>
        private void setWaterMark(string waterMarkText)
        {
            float fontSize = 80f;
            float xPosition = 300f;
            float yPosition = 400f;
            float angle = 45f;
            try
            {
                PdfContentByte cb = writer.DirectContentUnder;
                BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, true);
                cb.BeginText();
                cb.SetColorFill(iTextSharp.text.BaseColor.LIGHT_GRAY);
                cb.SetFontAndSize(bf, fontSize);
                cb.ShowTextAligned(Element.ALIGN_CENTER, waterMarkText, xPosition, yPosition, angle);
                cb.EndText();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }


        }

        private void setSize()
        {
            doc.SetPageSize(iTextSharp.text.PageSize.LETTER);
            // Margins are left, right, top and bottom: the 130-point top margin leaves room for
            // the header drawn near the page top, and the 100-point bottom margin leaves room for
            // the footer.
            doc.SetMargins(40, 40, 130, 100);
        }

        private void setFonts()
        {
            standarBoldFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, iTextSharp.text.BaseColor.BLACK);
            standarRedBoldFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, iTextSharp.text.BaseColor.RED);
            standarWhiteBoldFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, iTextSharp.text.BaseColor.BLACK);
            standarFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
            smallFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 7, Font.BOLD, iTextSharp.text.BaseColor.BLACK);
            standarGrayFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL, iTextSharp.text.BaseColor.GRAY);
            titleFontGray = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 12, Font.BOLD, iTextSharp.text.BaseColor.GRAY);
        }
    }
}
