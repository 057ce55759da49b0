/*
 * Holds the mutable state of one session: identity, search inputs, paging and scroll counters,
 * flags, collected leads and logs, and insert, update and ignore tallies. The constructor sets
 * identity and settings; SetData swaps in result and log lists. Warning CS4014, raised for an
 * async call that is not awaited, is off for this file.
 */
#pragma warning disable CS4014
using System;
using System.Collections.Generic;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Obsalin
{
    public class AppSession
    {
        public String Code { get; set; }
        public String Name { get; set; }
        public String LastProcess { get; set; }
        public String SearchKeyword { get; set; }
        public String Category { get; set; }
        public Int32 TargetLimit { get; set; } = 10;
        public Boolean IsDebug { get; set; } = false;
        public Boolean IsLoadImage { get; set; } = false;
        public Int32 Page { get; set; } = 1;
        public Int32 ScrollKe { get; set; } = 1;
        public Boolean IsProcessing { get; set; } = false;
        public Boolean IsStopScroll { get; set; } = false;
        public AppSettings Settings { get; set; }
        public List<LeadTarget> Targets { get; set; } = new List<LeadTarget>();
        public List<Lead> Results { get; set; } = new List<Lead>();
        public List<Log> Logs { get; set; } = new List<Log>();
        public List<String> ListIds { get; set; } = new List<String>();
        public List<String> ListIdsStr { get; set; } = new List<String>();
        public int JmlInsert { get; set; } = 0;
        public int JmlUpdate { get; set; } = 0;
        public int JmlIgnored { get; set; } = 0;
        /// <summary>
        /// Starts as the UTC time of construction; only SetData refreshes it.
        /// </summary>
        public DateTime LastUpdate { get; set; } = DateTime.UtcNow;

        public AppSession(string code, String name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            // The text fields start as empty strings rather than null; Code and Name are stored as
            // given.
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            Settings = cfg;
        }
        public void SetData(List<Lead> results, List<Log> logs)
        {
            // Both lists are kept by reference, so later changes by the caller show here, and a
            // null argument leaves the property null.
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
