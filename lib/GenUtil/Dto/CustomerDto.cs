namespace GenUtil.Dto.Enterprise
{
    /// <summary>One CUSTOMER row as the customer search grid shows it.</summary>
    public class CustomerDto
    {
        public int CustomerId { get; set; }
        public String Can { get; set; }
        public String ParentRin { get; set; }
        public String BusName { get; set; }
    }
}
