/*
 * Plain data records serialized with Json.NET into the session file and the .list files. SaveToDb
 * treats Lead.Url as the key when merging.
 */
using System;

namespace Obsalin
{
    public class Lead
    {
        public string Source { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Category { get; set; }
        public string Url { get; set; }
    }

    public class LeadTarget
    {
        public string Url { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Text { get; set; }
    }

    public class StreetdirectoryUserImages { }

    public class StreetdirectoryShowroomAddress { }
}
