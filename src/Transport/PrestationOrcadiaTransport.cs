/*
 * Holds one Orcadia prestation as read from the exported list.
 */
namespace Easilys.Transport
{
    public class PrestationOrcadiaTransport
    {
        public int PrestationId { get; set; }
        public string Label { get; set; }
    }
}
