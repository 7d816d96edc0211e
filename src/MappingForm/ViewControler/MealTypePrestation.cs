namespace Easilys_x_Orcadia.MappingForm.ViewControler
{
    // A saved link: an Orcadia prestation and an Easilys meal type.
    public class MealTypePrestation : IMapping
    {
        public int IdOrcadia { get; set; }
        public int Id_Easilys { get; set; }
    }
}
