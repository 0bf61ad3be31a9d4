using iTextSharp.text;
using iTextSharp.text.pdf;
using Model.Entities;

namespace Reports
{
    public class PdfReportNotaCreditoHeader : PdfReportHeader
    {
        public NotaCreditoElectronica NotaCreditoElectronica { get; set; }

        public PdfReportNotaCreditoHeader(Font standarBoldFont, Font standarFont) : base(standarBoldFont, standarFont)
        {
        }

        protected override PdfPTable tableCsdEmisor()
        {
            PdfPTable tableDatosEmisor = new PdfPTable(2);
            tableDatosEmisor.SetWidths(new float[] { 8F, 14F });

            tableDatosEmisor.AddCell(getCellBoldTitle("Clave: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(NotaCreditoElectronica?.Clave ?? "", 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Número consecutivo:", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(NotaCreditoElectronica?.NumeroConsecutivo ?? "", 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Fecha de emisión:", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(NotaCreditoElectronica?.FechaEmision.ToShortDateString(), 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Tipo de documento:", 1));
            tableDatosEmisor.AddCell(getCellBoldContent("Nota de Crédito Electrónica", 1, 2));

            return tableDatosEmisor;
        }

        protected override PdfPTable tableDatosEmisor()
        {
            NotaCreditoElectronicaEmisor emisor = NotaCreditoElectronica?.Emisor;
            PdfPTable tableDatosEmisor = new PdfPTable(2);
            tableDatosEmisor.SetWidths(new float[] { 8F, 14F });

            tableDatosEmisor.AddCell(getCellBoldTitle("Nombre: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(emisor?.Nombre ?? "", 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Número de cédula jurídica: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(emisor?.Identificacion?.Numero ?? "", 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Código de provincia: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(emisor?.Ubicacion?.Provincia.ToString() ?? "", 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Código Cantón: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(emisor?.Ubicacion?.Canton.ToString() ?? "", 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Otras Señas: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(emisor?.Ubicacion?.OtrasSenas ?? "", 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Teléfono: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(emisor?.Telefono?.CodigoPais + emisor?.Telefono?.NumTelefono.ToString() ?? "", 1, 2));

            tableDatosEmisor.AddCell(getCellBoldTitle("Correo electrónico: ", 1));
            tableDatosEmisor.AddCell(getCellBoldContent(emisor?.CorreoElectronico ?? "", 1, 2));

            return tableDatosEmisor;
        }
    }
}
