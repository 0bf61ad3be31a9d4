/*
 * Object graph of a credit note as System.Text.Json fills it from the example's input file: the
 * inherited voucher fields, plus detail lines, summary totals and the regulatory resolution. With
 * default options, property names must match the JSON keys exactly. An absent object stays null
 * and an absent number stays zero.
 */
namespace Model.Entities
{
    public class NotaCreditoElectronica : ComprobanteElectronico
    {
        /// <summary>
        /// May be empty; the report then keeps only the table's heading row, as a test checks.
        /// </summary>
        public NotaCreditoElectronicaDetalleServicioLineaDetalle[] DetalleServicio { get; set; }
        public NotaCreditoElectronicaResumenFactura ResumenFactura { get; set; }
        public NotaCreditoElectronicaNormativa Normativa { get; set; }
    }

    public class NotaCreditoElectronicaEmisor
    {
        public string Nombre { get; set; }
        public NotaCreditoElectronicaEmisorIdentificacion Identificacion { get; set; }
        public NotaCreditoElectronicaEmisorUbicacion Ubicacion { get; set; }
        public NotaCreditoElectronicaEmisorTelefono Telefono { get; set; }
        public string CorreoElectronico { get; set; }
    }

    public class NotaCreditoElectronicaEmisorIdentificacion
    {
        public string Numero { get; set; }
    }

    public class NotaCreditoElectronicaEmisorUbicacion
    {
        public int Provincia { get; set; }
        public int Canton { get; set; }
        public string OtrasSenas { get; set; }
    }

    public class NotaCreditoElectronicaEmisorTelefono
    {
        public int CodigoPais { get; set; }
        /// <summary>
        /// Stored as an int, so leading zeros are dropped and values above 2147483647 cannot be
        /// read; an eight-digit number such as 22223333 fits.
        /// </summary>
        public int NumTelefono { get; set; }
    }

    public class NotaCreditoElectronicaDetalleServicioLineaDetalle
    {
        public int NumeroLinea { get; set; }
        public decimal Cantidad { get; set; }
        public string UnidadMedida { get; set; }
        public string Detalle { get; set; }
        public decimal PrecioUnitario { get; set; }
        /// <summary>
        /// Taken as given and not computed from Cantidad times PrecioUnitario; the tests supply
        /// 1500.5 × 2 = 3001 for the second line.
        /// </summary>
        public decimal MontoTotalLinea { get; set; }
    }

    public class NotaCreditoElectronicaResumenFactura
    {
        public string CodigoMoneda { get; set; }
        public decimal TipoCambio { get; set; }
        public decimal TotalMercanciasGravadas { get; set; }
        public decimal TotalMercanciasExentas { get; set; }
        public decimal TotalGravado { get; set; }
        public decimal TotalExento { get; set; }
        public decimal TotalVenta { get; set; }
        public decimal TotalDescuentos { get; set; }
        public decimal TotalVentaNeta { get; set; }
        public decimal TotalImpuesto { get; set; }
        public decimal TotalComprobante { get; set; }
    }

    public class NotaCreditoElectronicaNormativa
    {
        public string NumeroResolucion { get; set; }
        /// <summary>
        /// Kept as text rather than a DateTime, so deserialization does no date parsing.
        /// </summary>
        public string FechaResolucion { get; set; }
    }
}
