/*
 * Credit-note header that feeds the base header's voucher and title overrides from its
 * NotaCreditoElectronica property and a fixed title.
 */
using iTextSharp.text;
using Model.Entities;

namespace Reports
{
    public class PdfReportNotaCreditoHeader : PdfReportHeader
    {
        public NotaCreditoElectronica NotaCreditoElectronica { get; set; }
        /// <summary>
        /// Null until NotaCreditoElectronica is set.
        /// </summary>
        protected override ComprobanteElectronico Comprobante => NotaCreditoElectronica;
        protected override string TipoDocumento => "Nota de Crédito Electrónica";

        public PdfReportNotaCreditoHeader(Font standarBoldFont, Font standarFont) : base(standarBoldFont, standarFont)
        {
        }
    }
}
