/*
 * Invoice voucher that adds nothing to the inherited key, number, date and issuer.
 */
namespace Model.Entities
{
    public class FacturaElectronica : ComprobanteElectronico
    {
    }
}
