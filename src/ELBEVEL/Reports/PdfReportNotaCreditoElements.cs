/*
 * Builds the body tables of a credit-note PDF from NotaCredito, which must be set before
 * createElements is called. It returns, in order, a receptor box, a six-column line-item table, a
 * two-column totals table, and a table with the tax-authority resolution and bank details. The
 * caller adds them to the document in that same order. Reads go through null-conditional chains,
 * so a missing line list, summary or resolution leaves rows or values blank instead of throwing.
 * Fonts come from the constructor, except in the last table, which builds its own.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Model.Entities;
using System.Collections.Generic;

namespace Reports
{
    /// <summary>
    /// Holds the caller's fonts and the credit note; it keeps no other state, so createElements
    /// builds fresh tables on each call.
    /// </summary>
    public class PdfReportNotaCreditoElements
    {
        private Font standarFont, standarBoldFont, standarWhiteBoldFont;
        public NotaCreditoElectronica NotaCredito { get; set; }

        public PdfReportNotaCreditoElements(Font standarFont, Font standarBoldFont, Font standarWhiteBoldFont)
        {
            this.standarFont = standarFont;
            this.standarBoldFont = standarBoldFont;
            this.standarWhiteBoldFont = standarWhiteBoldFont;
        }

        /// <summary>
        /// Every table spans the full text width; SpacingAfter adds the vertical gap between
        /// consecutive tables.
        /// </summary>
        public List<PdfPTable> createElements()
        {

            List<PdfPTable> elements = new List<PdfPTable>();


            PdfPTable infoDocumento = new PdfPTable(2);
            infoDocumento.WidthPercentage = 100;
            infoDocumento.SpacingAfter = 10;

            PdfPCell cell = new PdfPCell(new Phrase("Otros", standarWhiteBoldFont));
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cell.Colspan = 2;
            cell.Border = PdfPCell.BOX;
            cell.PaddingBottom = 3;
            cell.BackgroundColor = BaseColor.LIGHT_GRAY;

            string sOtros = string.Format(" ");
            PdfPCell cell1 = new PdfPCell(new Phrase(sOtros, standarFont));
            cell1.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell1.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cell1.Colspan = 2;
            cell1.PaddingBottom = 3;

            infoDocumento.AddCell(cell);
            infoDocumento.AddCell(cell1);


            PdfPTable infoReceptor = new PdfPTable(2);
            infoReceptor.WidthPercentage = 100;
            infoReceptor.SpacingAfter = 10;

            // Gray header bar spanning both columns of the receptor box; with the fonts set up in
            // PdfReportNotaCredito, this font is black bold.
            PdfPCell cellri0 = new PdfPCell(new Phrase("Receptor", standarWhiteBoldFont));
            cellri0.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellri0.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellri0.Colspan = 2;
            cellri0.Border = PdfPCell.BOX;
            cellri0.PaddingBottom = 3;
            cellri0.BackgroundColor = BaseColor.LIGHT_GRAY;

            // The body is a single space, so the box prints as an empty row under its bar.
            string sOtrosReceptor = string.Format(" ");
            PdfPCell cellri1 = new PdfPCell(new Phrase(sOtrosReceptor, standarFont));
            cellri1.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellri1.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellri1.Colspan = 2;
            cellri1.PaddingBottom = 3;

            infoReceptor.AddCell(cellri0);
            infoReceptor.AddCell(cellri1);

            // Relative widths 2:2:3:6:3:3 total 19 units, so Descripción takes 6/19 ≈ 31.6% of the
            // width and No. Línea 2/19 ≈ 10.5%.
            PdfPTable infoFactura = new PdfPTable(6);
            infoFactura.WidthPercentage = 100;
            infoFactura.HorizontalAlignment = Element.ALIGN_CENTER;
            float[] withsEncabezado = new float[] { 2F, 2F, 3F, 6F, 3F, 3F };
            infoFactura.SetWidths(withsEncabezado);
            infoFactura.WidthPercentage = 100;
            infoFactura.SpacingAfter = 5;

            // The header row adds six cells, one per column; each detail line below also adds
            // exactly six, which keeps every value under its heading.
            infoFactura.AddCell(new PdfPCell(new Phrase("No. Línea", standarWhiteBoldFont))
            {
                BackgroundColor = BaseColor.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_TOP
            }
            );

            infoFactura.AddCell(new PdfPCell(new Phrase("Cantidad", standarWhiteBoldFont))
            {
                BackgroundColor = BaseColor.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_TOP

            }
            );

            infoFactura.AddCell(new PdfPCell(new Phrase("UM", standarWhiteBoldFont))
            {
                BackgroundColor = BaseColor.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_TOP
            }

            );

            infoFactura.AddCell(new PdfPCell(new Phrase("Descripción", standarWhiteBoldFont))
            {
                BackgroundColor = BaseColor.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_TOP
            }
            );

            infoFactura.AddCell(new PdfPCell(new Phrase("Precio Unitario", standarWhiteBoldFont))
            {
                BackgroundColor = BaseColor.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_TOP
            }
            );


            infoFactura.AddCell(new PdfPCell(new Phrase("Importe", standarWhiteBoldFont))
            {
                BackgroundColor = BaseColor.LIGHT_GRAY,
                HorizontalAlignment = PdfPCell.ALIGN_CENTER,
                VerticalAlignment = PdfPCell.ALIGN_TOP

            }
            );

            // With a null or empty DetalleServicio, the table holds only the header row.
            if (NotaCredito?.DetalleServicio != null && NotaCredito.DetalleServicio.Length > 0)
            {
                foreach (NotaCreditoElectronicaDetalleServicioLineaDetalle detailLine in NotaCredito.DetalleServicio)
                {
                    // NumeroLinea and Cantidad use plain ToString, so their decimal format follows
                    // the current culture.
                    infoFactura.AddCell(new PdfPCell(new Phrase(detailLine.NumeroLinea.ToString(), standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_CENTER });
                    infoFactura.AddCell(new PdfPCell(new Phrase(detailLine.Cantidad.ToString(), standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_CENTER });
                    infoFactura.AddCell(new PdfPCell(new Phrase(detailLine.UnidadMedida, standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_CENTER });
                    // Left-aligned by default; long descriptions wrap inside the widest column.
                    infoFactura.AddCell(new PdfPCell(new Phrase(detailLine.Detalle, standarFont)));
                    // N2 gives two decimals with group separators; for example, 1234.5 prints as
                    // "1,234.50" under an en-US culture.
                    infoFactura.AddCell(new PdfPCell(new Phrase(detailLine.PrecioUnitario.ToString("N2"), standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT });
                    infoFactura.AddCell(new PdfPCell(new Phrase(detailLine.MontoTotalLinea.ToString("N2"), standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT });
                }

            }

            // Two equal halves: tax breakdown on the left, sale totals on the right.
            PdfPTable infoMontos = new PdfPTable(2);
            infoMontos.SetWidths(new float[] { 1f, 1f });
            infoMontos.WidthPercentage = 100;
            infoMontos.SpacingAfter = 10;


            // Each "\n" starts a new line inside the same cell, so one cell holds the whole list.
            string sResumen = "";
            // If NotaCredito or ResumenFactura is null, the value is null and string.Format prints
            // it as empty, so the label still appears with no amount.
            sResumen += string.Format("Código Moneda: {0}", NotaCredito?.ResumenFactura?.CodigoMoneda);
            // TipoCambio is printed with its default format, not N2.
            sResumen += string.Format("\nTipo Cambio:{0}", NotaCredito?.ResumenFactura?.TipoCambio);
            sResumen += string.Format("\nTotal Mercancias Gravadas: {0}", NotaCredito?.ResumenFactura?.TotalMercanciasGravadas.ToString("N2"));
            sResumen += string.Format("\nTotal Mercancias Exentas: {0}", NotaCredito?.ResumenFactura?.TotalMercanciasExentas.ToString("N2"));
            sResumen += string.Format("\nTotal Gravado: {0}", NotaCredito?.ResumenFactura?.TotalGravado.ToString("N2"));
            sResumen += string.Format("\nTotal Exento:{0}", NotaCredito?.ResumenFactura?.TotalExento.ToString("N2"));

            string sResumen2 = "";
            sResumen2 += string.Format("Total Venta: {0}", NotaCredito?.ResumenFactura?.TotalVenta.ToString("N2"));
            sResumen2 += string.Format("\nTotal Descuentos:{0}", NotaCredito?.ResumenFactura?.TotalDescuentos.ToString("N2"));
            sResumen2 += string.Format("\nTotal Venta Neta: {0}", NotaCredito?.ResumenFactura?.TotalVentaNeta.ToString("N2"));
            sResumen2 += string.Format("\nTotal Impuesto: {0}", NotaCredito?.ResumenFactura?.TotalImpuesto.ToString("N2"));
            sResumen2 += string.Format("\nTotal Comprobante: {0}", NotaCredito?.ResumenFactura?.TotalComprobante.ToString("N2"));

            PdfPCell cellesumen = new PdfPCell(new Phrase(sResumen, standarFont));
            cellesumen.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellesumen.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellesumen.Colspan = 1;
            cellesumen.Border = PdfPCell.BOX;
            cellesumen.PaddingBottom = 3;

            PdfPCell cellesumen2 = new PdfPCell(new Phrase(sResumen2, standarFont));
            cellesumen2.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellesumen2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellesumen2.Colspan = 1;
            cellesumen2.Border = PdfPCell.BOX;
            cellesumen2.PaddingBottom = 3;

            infoMontos.AddCell(cellesumen);
            infoMontos.AddCell(cellesumen2);

            // The order here is the order in which the caller adds the tables to the page.
            elements.Add(infoReceptor);
            elements.Add(infoFactura);
            elements.Add(infoMontos);
            elements.Add(CrearTablaSellos());

            return elements;

        }

        /// <summary>
        /// Uses the same 2:2:3:6:3:3 grid as the line-item table so the column edges line up; the
        /// fonts declared here shadow the fields, so this table does not depend on the
        /// constructor's fonts.
        /// </summary>
        private PdfPTable CrearTablaSellos()
        {
            iTextSharp.text.Font standarBoldFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, iTextSharp.text.BaseColor.WHITE);
            iTextSharp.text.Font standarFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.NORMAL, BaseColor.BLACK);
            iTextSharp.text.Font smallFont = new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 1, Font.NORMAL, BaseColor.BLACK);
            PdfPTable infoFactura = new PdfPTable(6);
            float[] withsEncabezado = new float[] { 2F, 2F, 3F, 6F, 3F, 3F };
            infoFactura.SetWidths(withsEncabezado);
            infoFactura.WidthPercentage = 100;
            infoFactura.SpacingAfter = 5;

            // Section bars span all six columns in light gray with a black bold font built here.
            PdfPCell cell = new PdfPCell(new Phrase("Resolución", new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, BaseColor.BLACK)));
            cell.BackgroundColor = BaseColor.LIGHT_GRAY;
            cell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cell.Colspan = 6;
            cell.PaddingBottom = 3;
            cell.Border = PdfPCell.BOX;

            // NumeroResolucion and FechaResolucion are inserted with default formatting and print
            // as empty when missing; the trailing newline adds a blank line at the bottom of the
            // cell.
            string sHaciendaResolucion = string.Format("AUTORIZADA MEDIANTE RESOLUCIÓN {0} DE FECHA {1} DE LA DIRECCION GENERAL DE TRIBUTACION.\n", NotaCredito?.Normativa?.NumeroResolucion, NotaCredito?.Normativa?.FechaResolucion);
            PdfPCell cell2 = new PdfPCell(new Phrase(sHaciendaResolucion, standarFont));
            cell2.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cell2.Colspan = 6;
            cell2.PaddingBottom = 3;
            cell2.Border = PdfPCell.BOX;

            PdfPCell cell3 = new PdfPCell(new Phrase("Información Bancaria", new iTextSharp.text.Font(Font.FontFamily.HELVETICA, 8, Font.BOLD, BaseColor.BLACK)));
            cell3.BackgroundColor = BaseColor.LIGHT_GRAY;
            cell3.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell3.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cell3.Colspan = 6;
            cell3.PaddingBottom = 3;
            cell3.Border = PdfPCell.BOX;

            // Fixed text that doesn't come from NotaCredito; each "\n" puts one field on its own
            // line.
            string sColones = string.Format("COLONES\nCTA 000000001\nCC 00000000000000001\nIBAN CR00000000000000000001");
            string sDolares = string.Format("DÓLARES\nCTA 000000002\nCC 00000000000000002\nIBAN CR00000000000000000002");
            PdfPCell cell4 = new PdfPCell(new Phrase(sColones, standarFont));
            cell4.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell4.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            // Each bank cell spans three columns, but columns 1–3 total 7 units and 4–6 total 12,
            // so the colones cell gets about 37% of the width and the dólares cell about 63%.
            cell4.Colspan = 3;
            cell4.PaddingBottom = 3;
            cell4.Border = PdfPCell.BOX;
            PdfPCell cell5 = new PdfPCell(new Phrase(sDolares, standarFont));
            cell5.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell5.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cell5.Colspan = 3;
            cell5.PaddingBottom = 3;
            cell5.Border = PdfPCell.BOX;

            // These five cells fill four rows: three full-width rows, then the two three-column
            // bank cells side by side.
            infoFactura.AddCell(cell);
            infoFactura.AddCell(cell2);
            infoFactura.AddCell(cell3);
            infoFactura.AddCell(cell4);
            infoFactura.AddCell(cell5);

            return infoFactura;
        }

    }
}
