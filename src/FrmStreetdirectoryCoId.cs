/*
 * Drives a browser session through WD to scrape a street directory: GetList replaces UrlTableList
 * with the href of each listing item, GetDetail reads a company name, address and phone from the
 * open page, and ScrollAndNextPage scrolls the results and clicks through to the next page.
 * CompanyNameInfo, AddressInfo and PhoneInfo are shared fields that GetDetail overwrites and then
 * tests before a record is added. Randomised waits separate most browser actions. After a record
 * is kept, GetDetail hands control to ScrollAndNextPage by name through InvokeMethod.
 */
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
            // Scrolls to offset 0 before locating the result containers; each later scroll runs
            // only if its element was found, and is followed by a 2.5 wait.
            this.ScrollDown(0);
            IWebElement resultRow = this.WD.GetByJSPath("div", "sg-row xfPkyP");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x001C4EF0: {resultRow}");
            if (resultRow.IsNotNull())
            { this.ScrollAtXPath("0x001C4EF0", null); this.WaitFor(2.5); }

            IWebElement resultColumn = this.WD.GetByJSPath("div", "sg-col-inner");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x001C4F86: {resultColumn}");
            if (resultColumn.IsNotNull())
            { this.ScrollAtXPath("0x001C4F86", null); this.WaitFor(2.5); }

            // Only when a matching link exists does the flow continue; otherwise the method ends
            // after scrolling, with nothing chained or awaited.
            IWebElement nextPageLink = this.WD.GetByJSPath("a", "a-link-normal a-text-normal");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x001C4FEA: {nextPageLink}");
            if (nextPageLink.IsNotNull())
            {
                this.WaitFor(Rand.Next(2, 5));
                nextPageLink.Click(true);
                // Local action run after the click: a random wait, closing this form, then another
                // random wait.
                void PostAction()
                {
                    this.WaitFor(Rand.Next(1, 2));
                    this.Close();
                    this.WaitFor(Rand.Next(1, 2));
                }
                // The field is reassigned from AddComplete on its previous value plus PostAction
                // and then awaited, so the close happens inside this method's continuation.
                StreetdirectoryCoId_GetDetail = this.AddComplete(StreetdirectoryCoId_GetDetail, PostAction);
                await StreetdirectoryCoId_GetDetail;
            }
        }

        [DebuggerStepThrough()]
        public async Task GetList()
        {
            // Every element with class mapListingItem is collected, and its href attribute becomes
            // one entry in UrlTableList.
            IList<IWebElement> listingItems = this.WD.FindElements(By.ClassName("mapListingItem"));
            DebugLog(ExceptionExtension.PathLine() + $"\n0x001C4F55: {listingItems.Count()}");
            if (listingItems.Any())
            {
                // Old URLs are cleared only when new items were found, so an empty page leaves the
                // previous list intact; duplicate hrefs are not filtered.
                if (this.UrlTableList.IsNotNullOrEmpty()) { this.UrlTableList.Clear(); }
                foreach (IWebElement item in listingItems)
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
            IWebElement nameHeading = this.WD.GetByJSPath("h1", "AevY7X");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x00002708: {nameHeading?.Text}");

            // If the heading is missing, the null-conditional yields null here, which later fails
            // the IsNotNullOrEmpty check.
            CompanyNameInfo = nameHeading?.Text; //h1.AevY7X

            IWebElement addressLink = this.WD.GetByJSPath("a", "P9xTGR");
            DebugLog(ExceptionExtension.PathLine() + $"\n0x0000282B: {addressLink?.Text}");

            AddressInfo = addressLink?.Text; //a.P9xTGR

            // Reset first so a phone from a previously scraped page cannot carry over when none of
            // the three lookups match.
            PhoneInfo = "";
            // Lookups are tried in order One, Two, Three; each later one runs only when the
            // earlier returned null, and the first anchor found supplies the sanitised phone.
            IWebElement phoneLinkOne =
                this.WD.GetByXPathContains("a", PhoneInfoOne.ToInsecure());
            DebugLog(ExceptionExtension.PathLine() + $"\n0x00002DA7: {phoneLinkOne}");

            if (phoneLinkOne.IsNotNull())
            { PhoneInfo = phoneLinkOne.Text.SanitizePhone(); }
            else
            {
                IWebElement phoneLinkTwo =
                    this.WD.GetByXPathContains("a", PhoneInfoTwo.ToInsecure());
                DebugLog(ExceptionExtension.PathLine() + $"\n0x00002E1B: {phoneLinkTwo}");

                if (phoneLinkTwo.IsNotNull())
                { PhoneInfo = phoneLinkTwo.Text.SanitizePhone(); }
                else
                {
                    IWebElement phoneLinkThree =
                        this.WD.GetByXPathContains("a", PhoneInfoThree.ToInsecure());
                    DebugLog(ExceptionExtension.PathLine() + $"\n0x00002E9B: {phoneLinkThree}");

                    if (phoneLinkThree.IsNotNull())
                    { PhoneInfo = phoneLinkThree.Text.SanitizePhone(); }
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
                // Reached with NameAddressPhoneRequired set only if the phone pattern is valid and
                // both name and address are non-empty; for example a valid phone with a null
                // address falls to the final else, which closes the form without a record.
                void PostAction()
                {
                    this.WaitFor(Rand.Next(1, 3));
                    this.AddRecord("StreetdirectoryCoId");
                    this.WaitFor(Rand.Next(1, 3));
                    this.Close();
                }
                // The next step is invoked by name, with PostAction supplied to record and then
                // close this form.
                InvokeMethod("StreetdirectoryCoId_ScrollAndNextPage", PostAction);
            }
            else if (!this.NameAddressPhoneRequired &&
                ValidPhonePattern(PhoneInfo))
            {
                // When the flag is off, a valid phone alone is enough to keep the record.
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

        /// <summary>
        /// Disposes the designer components container, when it exists, before the base form
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
