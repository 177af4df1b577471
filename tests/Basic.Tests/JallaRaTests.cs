using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Web;
using JallaRa.DataStructure.Collections;
using JallaRa.DateTimeUtils;
using JallaRa.StringUtils;
using JallaRa.Web;
using SolriZo.XML;
using Xunit;

namespace Basic.Tests
{
    public class CircularListTests
    {
        [Fact]
        public void NextAndPreviousWrapAroundAndSliceWraps()
        {
            var list = new CircularList<int>();
            list.Add(1); list.Add(2); list.Add(3);
            Assert.Equal(0, list.Selected);
            Assert.Equal(2, list.Next());
            Assert.Equal(3, list.Next());
            Assert.Equal(1, list.Next());
            Assert.Equal(3, list.Previous());
            Assert.Equal(new List<int> { 3, 1 }, list.GetSlice(2));
        }

        [Fact]
        public void ToStringAndFromStringKeepSelectionAndItems()
        {
            var list = new CircularList<string>();
            list.Add("a"); list.Add("b"); list.Next();
            string text = list.ToString('~');
            Assert.Equal("1~a~b", text);

            var copy = new CircularList<string>();
            copy.FromString(text, '~');
            Assert.Equal(1, copy.Selected);
            Assert.Equal(new List<string> { "a", "b" }, copy.List);
        }
    }

    public class DateTimeUtilTests
    {
        [Fact]
        public void ParseAcceptsOnlyTheSmallDateTimeRange()
        {
            DateTime d;
            Assert.True(DateTimeUtil.TryParse("15", "3", "2010", out d));
            Assert.Equal(new DateTime(2010, 3, 15), d);
            Assert.False(DateTimeUtil.TryParse("1", "1", "1850", out d));
            Assert.False(DateTimeUtil.TryParse("1", "1", "2100", out d));
            Assert.False(DateTimeUtil.TryParse("not a date", out d));
        }

        [Fact]
        public void ToMaskStringPadsDayAndMonthWithSlashes()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                Assert.Equal("05/03/2010", DateTimeUtil.ToMaskString(new DateTime(2010, 3, 5)));
            }
            finally { Thread.CurrentThread.CurrentCulture = old; }
        }
    }

    public class StringRandomAndNetworkTests
    {
        [Fact]
        public void RandomStringHasTheLengthAskedAndOnlyLettersAndDigits()
        {
            string s = StringRandom.generateStringRandom(40);
            Assert.Equal(40, s.Length);
            foreach (char c in s) Assert.True(char.IsLetterOrDigit(c));
            Assert.NotEqual(s, StringRandom.generateStringRandom(40));
        }

        [Fact]
        public void NetworkGivesTheFirstActiveInterfaceAndAnAddress()
        {
            Assert.True(JallaRa.Network.Network.GetMacAddresses().Count <= 1);
            System.Net.IPAddress ip;
            Assert.True(System.Net.IPAddress.TryParse(JallaRa.Network.Network.GetIP(), out ip));
        }
    }

    // CookieTools and SessionStructure on an HttpContext built as ASP.NET would hand it in.
    public class WebToolsTests
    {
        static HttpContext Context(HttpCookieCollection fromBrowser)
        {
            var request = new HttpRequest("default.aspx", "http://localhost/default.aspx", "");
            if (fromBrowser != null)
                foreach (string name in fromBrowser.AllKeys) request.Cookies.Add(fromBrowser[name]);
            return new HttpContext(request, new HttpResponse(new StringWriter()));
        }

        [Fact]
        public void CookieValuesRoundTripAndRemoveExpiresTheCookie()
        {
            HttpContext first = Context(null);
            var values = new NameValueCollection { { "name", "Smith & Sons = 100%" } };
            CookieTools.Set(first, "ralnorel.login", values);

            HttpContext second = Context(first.Response.Cookies);
            Assert.Equal("Smith & Sons = 100%", CookieTools.Get(second, "ralnorel.login")["name"]);

            CookieTools.RemoveAllByApplication(second, "ralnorel.");
            Assert.True(second.Response.Cookies["ralnorel.login"].Expires < DateTime.Now);
        }

        [Fact]
        public void SessionStructureSavesAndLoadsItsStateFromTheCookie()
        {
            // Mono's HttpCookie constructor reads web.config while a current context is set,
            // so the visitor comes back with the form's cookie already made.
            var cookies = new HttpCookieCollection();
            cookies.Add(new HttpCookie("ralnorel.searchoffers"));
            HttpContext.Current = Context(cookies);
            var session = new SessionStructure("ralnorel.searchoffers");
            session.SelectedNode = "n7";
            session.ListData = "4,8,15";
            session.ListDataIDs.Add("4"); session.ListDataIDs.Add("8");
            session.Save();

            HttpContext.Current = Context(HttpContext.Current.Response.Cookies);
            var loaded = new SessionStructure("ralnorel.searchoffers");
            Assert.Equal("n7", loaded.SelectedNode);
            Assert.Equal(3, loaded.GetNumItemsListData());
            Assert.Equal(new List<string> { "4", "8" }, loaded.ListDataIDs.List);
            HttpContext.Current = null;
        }

        [Fact]
        public void SessionStructureBuiltWithoutLoadingSaves()
        {
            var cookies = new HttpCookieCollection();
            cookies.Add(new HttpCookie("ralnorel.default"));
            HttpContext.Current = Context(cookies);
            var session = new SessionStructure { FormCode = "ralnorel.default", SelectedTab = "2" };
            session.Save();

            HttpContext.Current = Context(HttpContext.Current.Response.Cookies);
            var loaded = new SessionStructure("ralnorel.default");
            Assert.Equal("2", loaded.SelectedTab);
            Assert.Empty(loaded.ListDataIDs.List);
            HttpContext.Current = null;
        }
    }

    public class XMLReadingsTests
    {
        class Reading : XMLReadings
        {
            public Reading(string xml) : base(xml, true) { }
            public string Node(string name) { return ExtractDataFromNode(name); }
            public string[] List(string parent, string child) { return ExtractListData(parent, child); }
        }

        [Fact]
        public void ReadsNodesAndListsAfterFixingAmpersandsAndBreaks()
        {
            var r = new Reading("<r><name>Smith & Sons<br>Ltd</name><items><i>a</i><x>-</x><i>b</i></items></r>");
            Assert.Equal("Smith & SonsLtd", r.Node("name"));
            Assert.Equal(new[] { "a", "b" }, r.List("items", "i"));
            Assert.Null(r.Node("missing"));
            Assert.Null(r.List("none", "i"));
        }
    }
}

namespace Basic.Tests
{
    public class StringUtilTests
    {
        [Fact]
        public void ContainsIgnoresCaseAndAccents()
        {
            Assert.True(JallaRa.StringUtils.StringUtil.ContainsIgnoreAccens("Período de José", "periodo de jose"));
            Assert.False(JallaRa.StringUtils.StringUtil.ContainsIgnoreAccens("Período", "perro"));
        }
    }
}
