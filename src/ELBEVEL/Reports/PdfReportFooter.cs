/*
 * Draws the page footer straight onto the writer's direct content rather than adding it to the
 * document flow. The footer is a two-column table, with a logo on the left and the page number on
 * the right.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports
{
    public class PdfReportFooter
    {
        private Font standarBoldFont;
        private Font standarFont;
        private Font standarGrayFont;
        private Font titleFontGray;

        public PdfReportFooter(Font standarBoldFont, Font standarFont, Font standarGrayFont, Font titleFontGray)
        {
            this.standarBoldFont = standarBoldFont;
            this.standarFont = standarFont;
            this.standarGrayFont = standarGrayFont;
            this.titleFontGray = titleFontGray;
        }

        public PdfPTable createFooter(byte[] imagenBytes, PdfWriter writer, Document document)
        {
            PdfPTable tableFooter = new PdfPTable(2);
            tableFooter.TotalWidth = document.PageSize.Width - 80;
            tableFooter.LockedWidth = true;
            // A 5:16 ratio splits the width; on a Letter page, 612 − 80 = 532 points gives about
            // 126.7 for the logo and 405.3 for the number.
            tableFooter.SetWidths(new float[] { 5F, 16F });
            tableFooter.AddCell(PdfReportHeader.getCellImage(imagenBytes));

            PdfPCell cellPagina = new PdfPCell(new Phrase("Página " + writer.PageNumber, standarGrayFont));
            cellPagina.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            cellPagina.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cellPagina.Border = PdfPCell.NO_BORDER;
            tableFooter.AddCell(cellPagina);

            // Rows 0 to -1 means every row. The table's top edge sits at the bottom margin, 40
            // points from the left, so the footer hangs into the margin below the body.
            tableFooter.WriteSelectedRows(0, -1, 40, document.BottomMargin, writer.DirectContent);

            return tableFooter;
        }
    }
}
