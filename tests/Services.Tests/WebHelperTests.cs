using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using Xunit;

// The tests share the configuration, the receivers' ports and the database rows: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Services.Tests
{
    /// <summary>
    /// The ASP.NET helpers of integradbaccess, on an HttpContext built as ASP.NET hands it in
    /// (request, response and session); the pages that use them are not in this repository.
    /// </summary>
    public class WebHelperTests
    {
        /// <summary>
        /// Mono's HttpUtility (and so HtmlTextWriter) looks its encoder up in the web configuration,
        /// which in a test host (no entry assembly) then stands in for the test's App.config; the
        /// encoder set here is the one that setting names by default.
        /// </summary>
        internal static void KeepAppConfig()
        {
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
        }

        public WebHelperTests()
        {
            KeepAppConfig();
        }

        /// <summary>
        /// Runs inside an ASP.NET application that the test hosts (ApplicationHost: its own app
        /// domain on a folder with web.config and bin/), so the settings the page reads are the
        /// application's and the other tests keep theirs.
        /// </summary>
        public class Application : MarshalByRefObject
        {
            public static Application Start(out string folder)
            {
                folder = Path.Combine(Path.GetTempPath(), "integra-web-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(folder, "bin"));
                foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                    File.Copy(file, Path.Combine(folder, "bin", Path.GetFileName(file)));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web.config"), Path.Combine(folder, "web.config"));
                return (Application)ApplicationHost.CreateApplicationHost(typeof(Application), "/", folder);
            }

            /// <summary>Two requests of one visitor to a PageController page: the output and DeployTest.</summary>
            public object[] TwoRequestsOfOneSession()
            {
                StringWriter output = new StringWriter();
                HttpContext context = new HttpContext(new SimpleWorkerRequest("default.aspx", "", output));
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s1",
                    new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                    HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
                ((IHttpHandler)new PageController()).ProcessRequest(context);
                ((IHttpHandler)new PageController()).ProcessRequest(context);
                context.Response.Flush();
                HttpContext.Current = null;
                return new object[] { output.ToString(), context.Session["DeployTest"] };
            }
        }

        [Fact]
        public void PageControllerWarnsOfTheUpdateOncePerSession()
        {
            string folder;
            object[] result = Application.Start(out folder).TwoRequestsOfOneSession();
            Directory.Delete(folder, true);

            // web.config sets update = 1, which picks the one-minute text with $1 replaced by it.
            string text = new ResourceManager("labels", Assembly.Load("labels")).GetString("PageController_lblStringMessage1Minute");
            Assert.Equal("<script>alert('" + text.Replace("$1", "1") + "');</script>", result[0]);
            Assert.Equal(true, result[1]);
        }

        [Fact]
        public void ToolTipEscapesTheTextAndAppendsTheOptions()
        {
            Label label = new Label();
            ToolTipUtil.AddTooltip(label, "it's \"new\"\r\n", ToolTipUtil.WIDTH(200), ToolTipUtil.BGCOLOR("#fff"), ToolTipUtil.FONTSIZE(12));
            Assert.Equal("Tip('it\\'s \\\"new\\\"\\r\\n',WIDTH,200,BGCOLOR,'#fff',FONTSIZE,'12px');", label.Attributes["onmouseover"]);
            Assert.Equal("UnTip();", label.Attributes["onmouseout"]);

            HtmlGenericControl div = new HtmlGenericControl("div");
            ToolTipUtil.AddTooltip(div, null);
            StringWriter html = new StringWriter();
            div.RenderControl(new HtmlTextWriter(html));
            Assert.Equal("<div onmouseover=\"Tip(&#39;&#39;);\" onmouseout=\"UnTip();\"></div>", html.ToString());
        }

        [Fact]
        public void StylesFollowTheCompanyNameOptionExactly()
        {
            using (new NHSessionWeb())
            {
                Gen_SystemOption company = new Gen_SystemOptionDao().Load("COMPANY_NAME");
                string stored = company.Value;
                try
                {
                    company.Value = "RALRINIA";
                    Assert.Equal("/integra/images/banners/BANNER_RALRINIA.jpg", StylesUtil.getBannerImage());
                    Assert.Equal("/integra/archive/ig_webcalendar_RALRINIA.css", StylesUtil.getCalendarStyleSheet());
                    Assert.Equal("LOGOREPORT_RALRINIA.jpg", StylesUtil.getReportLogo());
                    company.Value = "Ralrinia";
                    Assert.Equal("/integra/images/banners/BANNER_EMPTY.jpg", StylesUtil.getBannerImage());
                    Assert.Equal("/integra/archive/ig_webcalendar.css", StylesUtil.getCalendarStyleSheet());
                    Assert.Equal("LOGOREPORT_INTEGRA.jpg", StylesUtil.getReportLogo());
                }
                finally { company.Value = stored; }
            }
        }

        [Fact]
        public void SessionWebCommitsOnFlushAndGivesUpTheRestOnClear()
        {
            const string name = "SERVICES_TESTS_OPTION";
            Gen_SystemOptionDao dao = new Gen_SystemOptionDao();
            using (new NHSessionWeb())
            {
                Gen_SystemOption option = dao.Load(name) ?? new Gen_SystemOption(name);
                option.Value = "kept";
                dao.Save(option);
                NHSessionWeb.FlushSession();
                option.Value = "dropped";
                NHSessionWeb.ClearSession();
            }
            using (new NHSessionWeb())
            {
                Gen_SystemOption option = dao.Load(name);
                Assert.Equal("kept", option.Value);
                option.Value = "changed in memory";
                NHSessionWeb.Refresh(option);
                Assert.Equal("kept", option.Value);
            }
        }
    }
}
