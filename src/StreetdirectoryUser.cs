namespace Obsalin
{
    public class StreetdirectoryUser
    {
        public StreetdirectoryUserData Data { get; set; }
    }
}
