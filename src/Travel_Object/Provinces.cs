/*
 * Holds one province row, tied to its country by CountryId.
 */
namespace Travel_Object
{
    public class Provinces
    {
        public int ProvinceId { get; set; }
        public string ProvinceName { get; set; }
        public int CountryId { get; set; }
        public string Description { get; set; }
    }
}
