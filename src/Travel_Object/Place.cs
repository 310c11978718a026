/*
 * Holds one row of the Hospitals, Restaurants, Hotels, Landscapes or Transportations table, which
 * PlaceSql picks by name. The tables also have a Rank column with no property here; PlaceSql sets
 * it to 0 on insert and leaves it alone on update.
 */
namespace Travel_Object
{
    public class Place
    {
        public int Id { get; set; }
        public string Address { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string PhoneNumber { get; set; }
        public string Fax { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public int ProvinceId { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public string Image4 { get; set; }
        public int View { get; set; }
    }
}
