/*
 * Exposes a transport object's integer id through a lowercase property.
 */
namespace Easilys.Transport
{
    public interface IType
    {
        int id { get; }
    }
}
