/*
 * Read-only view of a saved link's Orcadia and Easilys ids.
 */
namespace Easilys_x_Orcadia.MappingForm.ViewControler
{
    public interface IMapping
    {
        int IdOrcadia { get; }
        int Id_Easilys { get; }
    }
}
