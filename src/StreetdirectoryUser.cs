namespace Obsalin
{
    public class StreetdirectoryUser
    {
        public StreetdirectoryUser Data { get; set; }
    }
}
