using System;
using System.Threading.Tasks;
using System.Linq;
/** Shared Obsalin **/
using Obsalin.Shared;
using Obsalin.Shared.Initialize;
using Obsalin.Shared.Components;
using Obsalin.Shared.Extensions;
using Obsalin.Shared.Utils;
/** System **/
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
/** OpenQA **/
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;

/** Newton **/
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
/* extended */
using Z.ExtensionMethods;

namespace Obsalin
{  
    /// <summary>
    /// StreetdirectoryCoId
    /// </summary>
    public partial class FrmStreetdirectoryCoId : FrmWithCallBack
    {
        [DebuggerStepThrough()]
        public async void ScrollAndNextPage()
        {
            this.ScrollDown(0);
            //0x001C4EF0
            //('div', 'sg-row xfPkyP', None)
            IWebElement xpath_001C4EF0 = this.WD.GetByJSPath("div", "sg-row xfPkyP");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x001C4EF0: {xpath_001C4EF0}");
            // Each scroll target is optional; when it is absent, its scroll and wait are skipped
            // rather than failing.
            if (xpath_001C4EF0.IsNotNull())
            { this.ScrollAtXPath("0x001C4EF0", null); this.WaitFor(2.5); }

            //0x001C4F86
            //('div', 'sg-col-inner', None)
            IWebElement xpath_001C4F86 = this.WD.GetByJSPath("div", "sg-col-inner");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x001C4F86: {xpath_001C4F86}");
            if (xpath_001C4F86.IsNotNull())
            { this.ScrollAtXPath("0x001C4F86", null); this.WaitFor(2.5); }

            //0x001C4FEA
            //('a', 'a-link-normal a-text-normal', None)
            IWebElement xpath_001C4FEA = this.WD.GetByJSPath("a", "a-link-normal a-text-normal");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x001C4FEA: {xpath_001C4FEA}");
            if (xpath_001C4FEA.IsNotNull())
            {
                // Rand.Next takes an exclusive upper bound, so this waits 2 to 4 units before the
                // click.
                this.WaitFor(Rand.Next(2, 5));
                xpath_001C4FEA.Click(true);
                void PostAction()
                {
                    // Rand.Next(1, 2) always returns 1, so this pause is fixed.
                    this.WaitFor(Rand.Next(1, 2));
                    this.Close();
                    this.WaitFor(Rand.Next(1, 2));
                }
                // Chains PostAction onto the detail task, so awaiting it resumes only after the
                // detail page has been handled and closed.
                StreetdirectoryCoId_GetDetail = this.AddComplete(StreetdirectoryCoId_GetDetail, PostAction);
                await StreetdirectoryCoId_GetDetail;
            }
        }

        [DebuggerStepThrough()]
        public async Task GetList()
        {
            //0x001C4F55
            //('a', 'mapListingItem', None)
            IList<IWebElement> xpath_001C4F55 = this.WD.FindElements(By.ClassName("mapListingItem"));
            DebugLog(ExceptionExtension.PathLine() + $"\n0x001C4F55: {xpath_001C4F55.Count()}");
            if (xpath_001C4F55.Any())
            {
                // The list is cleared only when a new scan found listings. A page with no listings
                // therefore leaves the previous links in place.
                if (this.UrlTableList.IsNotNullOrEmpty()) { this.UrlTableList.Clear(); }
                foreach (IWebElement item in xpath_001C4F55)
                {
                    this.UrlTableList.Add(item.GetAttribute("href"));
                }
            }
        }

        /* ----------------------------------------------
            steps for each of the individual pages in here
        ---------------------------------------------- */

        [DebuggerStepThrough()]
        public async void GetDetail()
        {
            //0x00002708
            //('h1', 'AevY7X', None)
            IWebElement xpath_00002708 = this.WD.GetByJSPath("h1", "AevY7X");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x00002708: {xpath_00002708?.Text}");

            // With no heading this stays null, which fails the name check below when
            // NameAddressPhoneRequired is set.
            CompanyNameInfo = xpath_00002708?.Text; //h1.AevY7X

            //0x0000282B
            //('a', 'P9xTGR', None)
            IWebElement xpath_0000282B = this.WD.GetByJSPath("a", "P9xTGR");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x0000282B: {xpath_0000282B?.Text}");

            // A missing address link leaves null here, with the same effect on the required check.
            AddressInfo = xpath_0000282B?.Text; //a.P9xTGR

            PhoneInfo = "";
            //0x00002DA7
            //('a', None, '//span[($"'+self.PhoneInfoOne+'")]')
            IWebElement xpath_00002DA7 =
                this.WD.GetByXPathContains("a", $"{PhoneInfoOne.ToInsecure()}");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x00002DA7: {xpath_00002DA7}");

            // Phone patterns are tried in a fixed order and the first one that matches wins. The
            // later patterns are only queried when every earlier one found nothing.
            if (xpath_00002DA7.IsNotNull())
            { PhoneInfo = $"{xpath_00002DA7?.Text}".SanitizePhone(); }
            else
            {
                //0x00002E1B
                //('a', None, '//span[contains(text(),"'+self.PhoneInfoTwo+'")]')
                IWebElement xpath_00002E1B =
                    this.WD.GetByXPathContains("a", $"{PhoneInfoTwo.ToInsecure()}");
                DebugLog(ExceptionExtension.PathLine() + $"\n0x00002E1B: {xpath_00002E1B}");

                if (xpath_00002E1B.IsNotNull())
                { PhoneInfo = $"{xpath_00002E1B?.Text}".SanitizePhone(); }
                else
                {
                    //0x00002E9B
                    //('a', None, '//span[contains(text(),"'+self.PhoneInfoThree+'")]')
                    IWebElement xpath_00002E9B =
                        this.WD.GetByXPathContains("a", $"{PhoneInfoThree.ToInsecure()}");
                    DebugLog(ExceptionExtension.PathLine() + $"\n0x00002E9B: {xpath_00002E9B}");

                    if (xpath_00002E9B.IsNotNull())
                    { PhoneInfo = $"{xpath_00002E9B?.Text}".SanitizePhone(); }
                }
            }

            /*##########################################################
             * Name & Address & Phone Should Exist Here 
             *##########################################################*/
            if (this.NameAddressPhoneRequired &&
               ValidPhonePattern(PhoneInfo) &&
               CompanyNameInfo.IsNotNullOrEmpty() &&
               AddressInfo.IsNotNullOrEmpty())
            {
                // The record is added before Close so the values read from this page are still set
                // when it is saved.
                void PostAction()
                {
                    this.WaitFor(Rand.Next(1, 3));
                    this.AddRecord("StreetdirectoryCoId");
                    this.WaitFor(Rand.Next(1, 3));
                    this.Close();
                }
                // Saving and closing run as the completion step of ScrollAndNextPage, so the next
                // entry is reached only after this record is stored.
                InvokeMethod("StreetdirectoryCoId_ScrollAndNextPage", PostAction);
            }
            else if (!this.NameAddressPhoneRequired &&
                ValidPhonePattern(PhoneInfo))
            {
                // This branch needs only a valid phone; name and address may be empty.
                void PostAction()
                {
                    this.WaitFor(Rand.Next(1, 3));
                    this.AddRecord("StreetdirectoryCoId");
                    this.WaitFor(Rand.Next(1, 3));
                    this.Close();
                }
                InvokeMethod("StreetdirectoryCoId_ScrollAndNextPage", PostAction);
            }
            else { this.WaitFor(Rand.Next(1, 3)); this.Close(); }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
