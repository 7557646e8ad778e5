/*
 * Drives a DSkinMiniblink browser control on screen and checks its load events, history, script
 * calls, failures and request hook. Ui.Show keeps the controls shown until disposed. A
 * DSkinNewTextBox beside the browser checks that clicks and typing still reach other controls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace SkinControls.Tests
{
    public class BrowserTests
    {
        [Fact]
        public void LoadsRaiseTheEngineEventsAndKeepTheHistory()
        {
            var browser = new DSkinMiniblink { Location = new Point(10, 10), Size = new Size(300, 200) };
            var box = new DSkinNewTextBox { Location = new Point(10, 220), Size = new Size(200, 30) };
            var events = new List<string>();
            browser.Navigating += (s, e) => events.Add("Navigating");
            browser.UrlChanged += (s, e) => events.Add("UrlChanged " + browser.Pages.Single().Url);
            browser.TitleChanged += (s, e) => events.Add("TitleChanged " + browser.Title);
            browser.DocumentReady += (s, e) => events.Add("DocumentReady");
            browser.LoadingFinish += (s, e) => events.Add("LoadingFinish " + e.Result);
            string file = Path.Combine(Path.GetTempPath(), "browser-test.html");
            File.WriteAllText(file, "<html><head><title>F</title></head></html>");
            using (Ui.Show(browser, box))
            {
                browser.LoadHTML("<title>T</title><p>x</p>");
                // Loading HTML raises these events in this order, reports the URL as about:blank
                // and finishes with WKE_LOADING_SUCCEEDED.
                Assert.Equal(new[] { "Navigating", "UrlChanged about:blank", "TitleChanged T", "DocumentReady", "LoadingFinish WKE_LOADING_SUCCEEDED" }, events);
                Assert.Equal("T", browser.Title);
                Assert.False(browser.CanGoBack);

                events.Clear();
                browser.Url = file;
                Assert.Contains("UrlChanged file://" + file, events);
                Assert.Equal("F", browser.Title);
                Assert.True(browser.CanGoBack);
                browser.GoBack();
                Assert.Equal("T", browser.Title);
                Assert.True(browser.CanGoForword);

                // The test expects the text "undefined" from this script call.
                Assert.Equal("undefined", browser.InvokeJS("1+1").ToString());

                Ui.Click(box, new Point(20, 10));
                Ui.Type("ab");
                Assert.Equal("ab", box.Text);
            }
        }

        [Fact]
        public void MissingFilesFailCancelledNavigationsStayAndReadDataAnswersRequests()
        {
            var browser = new DSkinMiniblink { Size = new Size(100, 100) };
            using (Ui.Show(browser))
            {
                // A missing file leaves IsLoadingFailed set and IsLoadingSucceeded clear.
                browser.LoadFile("/no/such/file.html");
                Assert.True(browser.IsLoadingFailed);
                Assert.False(browser.IsLoadingSucceeded);

                // The ReadData handler supplies the response bytes for the requested URL, here a
                // page whose title is the URL itself.
                browser.ReadData += (s, e) => e.Data = Encoding.UTF8.GetBytes("<title>" + e.Url + "</title>");
                browser.Url = "http://example.test/page";
                Assert.True(browser.IsLoadingSucceeded);
                Assert.Equal("http://example.test/page", browser.Title);

                // Cancelling in Navigating stops the load, so the previous page's title stays.
                browser.Navigating += (s, e) => e.Cancel = true;
                browser.LoadHTML("<title>No</title>");
                Assert.Equal("http://example.test/page", browser.Title);
            }
        }
    }
}
