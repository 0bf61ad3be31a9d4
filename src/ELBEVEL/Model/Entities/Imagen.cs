/*
 * Holds the raw bytes of a logo image that the report draws.
 */
namespace Model.Entities
{
    public class Imagen
    {
        public byte[] Source { get; set; }
    }
}
