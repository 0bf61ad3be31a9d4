/*
 * Page event that runs each time iTextSharp finishes a page. It draws the header, then the footer,
 * then runs the optional watermark action, so every page of a multi-page report gets all three.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace Reports
{
    public class PdfEventReportNotaCredito : PdfPageEventHelper
    {
        private PdfReportHeader header;
        private PdfReportFooter footer;
        private byte[] logoEmpresa;
        private byte[] logoGalteto;
        /// <summary>
        /// Null means no watermark; OnEndPage then skips it through the null-conditional call.
        /// </summary>
        private Action waterMark;

        public PdfEventReportNotaCredito(PdfReportHeader header, PdfReportFooter footer, byte[] logoEmpresa, byte[] logoGalteto, Action waterMark = null)
        {
            this.header = header;
            this.footer = footer;
            this.logoEmpresa = logoEmpresa;
            this.logoGalteto = logoGalteto;
            this.waterMark = waterMark;
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            header.createHeader(logoEmpresa, writer, document);
            footer.createFooter(logoGalteto, writer, document);
            waterMark?.Invoke();
        }
    }
}
