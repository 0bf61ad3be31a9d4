/*
 * Fields shared by both voucher types here; even invoices type their issuer as
 * NotaCreditoElectronicaEmisor.
 */
using System;

namespace Model.Entities
{
    public class ComprobanteElectronico
    {
        public string Clave { get; set; }
        public string NumeroConsecutivo { get; set; }
        public DateTime FechaEmision { get; set; }
        public NotaCreditoElectronicaEmisor Emisor { get; set; }
    }
}
