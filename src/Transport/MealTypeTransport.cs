namespace Easilys.Transport
{
    public class MealTypeTransport : IType
    {
        public int Id { get; set; }
        public string Label { get; set; }
        public string ExtId { get; set; }
        public bool IsActive { get; set; }

        // Explicit, so that the grid shows no extra "id" column.
        int IType.id => Id;
    }
}
