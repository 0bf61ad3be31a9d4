/*
 * Builds the top-of-page header for an electronic tax document as a three-column table: the logo,
 * a nested table of issuer details, and a nested table with the document's key, consecutive
 * number, issue date and type. All text comes from Comprobante, which reads Factura by default.
 * createHeader assembles the cells through the private cell helpers. It then draws the table at an
 * absolute position on writer.DirectContent, so the document must be open with a current page when
 * it is called.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Model.Entities;
using System;

namespace Reports
{
    public class PdfReportHeader
    {
        /// <summary>
        /// standarBoldFont is reassigned by both text-cell helpers on every call, so after the
        /// first cell it holds the 7-point font built most recently, not the one passed to the
        /// constructor.
        /// </summary>
        private Font standarBoldFont;
        private Font standarFont;
        public FacturaElectronica Factura { get; set; }
        /// <summary>
        /// Source of every value in the header; a derived class can override it, with
        /// TipoDocumento, to reuse this layout for another document type. When it is null, the
        /// null-conditional reads give empty or null text instead of throwing.
        /// </summary>
        protected virtual ComprobanteElectronico Comprobante => Factura;
        protected virtual string TipoDocumento => "Factura Electrónica";

        public PdfReportHeader(Font standarBoldFont, Font standarFont)
        {
            this.standarBoldFont = standarBoldFont;
            this.standarFont = standarFont;
        }

        /// <summary>
        /// Widths are locked, so the relative widths 5:7:9 split TotalWidth directly; adding
        /// exactly three cells fills the single row.
        /// </summary>
        public PdfPTable createHeader(byte[] imagenBytes, PdfWriter writer, Document document)
        {
            PdfPTable tableHeader = new PdfPTable(3);
            tableHeader.TotalWidth = 516F;
            tableHeader.LockedWidth = true;
            tableHeader.SetWidths(new float[] { 5F, 7F, 9F });
            tableHeader.AddCell(getCellImage(imagenBytes));
            tableHeader.AddCell(getCellWrapper(tableDatosEmisor(), 1));
            tableHeader.AddCell(getCellWrapper(tableCsdEmisor(), 1));

            // Replaces the earlier 516: on a LETTER page (612 wide) this gives 532 points,
            // spanning x = 40 to 572, which matches the 40-point side margins set in
            // PdfReportNotaCredito; the columns come out at about 126.7, 177.3 and 228 points.
            tableHeader.TotalWidth = document.PageSize.Width - 80;
            tableHeader.WidthPercentage = 70;
            // Rows 0 to -1 means all rows; the y value is the table's top edge, 20 points below
            // the page top (772 on LETTER), drawn outside the margin flow, so the body's top
            // margin must leave room for it.
            tableHeader.WriteSelectedRows(0, -1, 40, document.PageSize.Height - 20, writer.DirectContent);

            return tableHeader;
        }

        private PdfPTable tableCsdEmisor()
        {
            PdfPTable tableDatosEmisor = new PdfPTable(2);
            tableDatosEmisor.SetWidths(new float[] { 8F, 14F });

            tableDatosEmisor.AddCell(getCellBoldTitle("Clave: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.Clave ?? "", 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Número consecutivo:", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.NumeroConsecutivo ?? "", 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Fecha de emisión:", 1));
            // ToShortDateString follows the current culture; when Comprobante is null the whole
            // expression is null, with no empty-string fallback.
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.FechaEmision.ToShortDateString(), 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Tipo de documento:", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(TipoDocumento, 1, PdfPCell.ALIGN_RIGHT));

            return tableDatosEmisor;
        }

        private PdfPTable tableDatosEmisor()
        {
            PdfPTable tableDatosEmisor = new PdfPTable(2);
            tableDatosEmisor.SetWidths(new float[] { 8F, 14F });

            tableDatosEmisor.AddCell(getCellBoldTitle("Nombre: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.Emisor?.Nombre ?? "", 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Número de cédula jurídica: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.Emisor?.Identificacion?.Numero ?? "", 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Código de provincia: ", 1));
            // Provincia and Canton are printed with plain ToString; a missing Ubicacion makes the
            // chain null and the ?? gives an empty string.
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.Emisor?.Ubicacion?.Provincia.ToString() ?? "", 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Código Cantón: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.Emisor?.Ubicacion?.Canton.ToString() ?? "", 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Otras Señas: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.Emisor?.Ubicacion?.OtrasSenas ?? "", 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Teléfono: ", 1));
            // Country code and number are joined with no separator; concatenating null parts
            // yields an empty string, so a missing phone prints blank.
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.Emisor?.Telefono?.CodigoPais + Comprobante?.Emisor?.Telefono?.NumTelefono.ToString() ?? "", 1, PdfPCell.ALIGN_RIGHT));

            tableDatosEmisor.AddCell(getCellBoldTitle("Correo electrónico: ",1));
            tableDatosEmisor.AddCell(getCellBoldContent(Comprobante?.Emisor?.CorreoElectronico ?? "", 1, PdfPCell.ALIGN_RIGHT));

            return tableDatosEmisor;
        }
        /// <summary>
        /// Top border only, so stacked rows are divided by a single rule line; colspan and
        /// alignment default to one column, left.
        /// </summary>
        private PdfPCell getCellBoldTitle(string textCell, int colspan = 1, int horizontalAignment = PdfPCell.ALIGN_LEFT)
        {
            standarBoldFont = new Font(Font.FontFamily.HELVETICA, 7, Font.BOLD, BaseColor.BLACK);
            PdfPCell cell = new PdfPCell(new Phrase(textCell, standarBoldFont));
            cell.HorizontalAlignment = horizontalAignment;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell.Border = PdfPCell.TOP_BORDER;
            cell.PaddingBottom = 3;
            cell.Colspan = colspan;

            return cell;
        }

        private PdfPCell getCellBoldContent(string textCell, int colspan = 1, int horizontalAignment = PdfPCell.ALIGN_LEFT)
        {
            // Content cells render in 7-point normal Helvetica regardless of the constructor
            // fonts; the font is stored in the same field the title helper uses.
            standarBoldFont = new Font(Font.FontFamily.HELVETICA, 7, Font.NORMAL, BaseColor.BLACK);
            PdfPCell cell = new PdfPCell(new Phrase(textCell, standarBoldFont));
            cell.HorizontalAlignment = horizontalAignment;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell.Border = PdfPCell.TOP_BORDER;
            cell.PaddingBottom = 3;
            cell.Colspan = colspan;

            return cell;
        }

        /// <summary>
        /// Nests a sub-table in a borderless cell so only the inner cells' own top rules are drawn.
        /// </summary>
        private PdfPCell getCellWrapper(PdfPTable table, int colspan = 1)
        {
            PdfPCell cell = new PdfPCell(table);
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell.Border = PdfPCell.NO_BORDER;
            cell.PaddingBottom = 3;
            cell.Colspan = colspan;

            return cell;
        }

        internal static PdfPCell getCellImage(byte[] bytes)
        {
            // This empty default is returned when the image can't be loaded, so the header still
            // gets its first cell and the row completes.
            PdfPCell cell = new PdfPCell();
            try
            {
                
                Image image = Image.GetInstance(bytes);
                // Forced to 90 × 90 points regardless of the image's aspect ratio.
                image.ScaleAbsolute(90f, 90f);
                // false keeps the image at its set size instead of fitting it to the cell; the
                // outer cell, copied from the inner one, then takes the centering and no-border
                // settings.
                cell = new PdfPCell(new PdfPCell(image, false));
                cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                cell.Colspan = 1;
                cell.Border = PdfPCell.NO_BORDER;
                cell.PaddingBottom = 3;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex: " + ex);
            }

            return cell;
        }
    }
}
