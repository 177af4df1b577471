/*
 * Base page for web forms. On the first, non-postback request of a session, when the "update" app
 * setting is not "0", it shows an alert taken from the "labels" resources, with $1 replaced by
 * that setting. The text depends on whether the setting is "1". It then marks the session so the
 * alert is not shown again.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using integradbaccess.util;

namespace integradbaccess.util {
    public class PageController : System.Web.UI.Page
	{
		#region Constructor

		public PageController() 
		{
		}
		#endregion
		protected void Default_init(object sender, EventArgs e)
		{
            
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Required by ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the alert is written before the base
			// page's initialization.
			base.OnInit(e);
		}
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{    
            string strMessageNoMultipleLoggon = "";
            string strMessageMultipleLoggon = "";

            if(!Page.IsPostBack)
            {
                if (ConfigurationManager.AppSettings["update"] != "0")
                {
                    if(Session["DeployTest"] == null) 
                    {
                        ResourceManager rm;
                        Assembly asm = System.Reflection.Assembly.Load("labels");
                        rm = new ResourceManager("labels", asm);
                        if(rm != null)
                        {
                            strMessageNoMultipleLoggon = rm.GetString("PageController_lblStringMessage");
                            strMessageMultipleLoggon = rm.GetString("PageController_lblStringMessage1Minute");
                        }
                        if (ConfigurationManager.AppSettings["update"] == "1")
                        {
                            Response.Write("<script>alert('" + strMessageMultipleLoggon.Replace("$1",ConfigurationManager.AppSettings["update"])+ "');</script>");
                        }
                        else
                        {
                            Response.Write("<script>alert('" + strMessageNoMultipleLoggon.Replace("$1", ConfigurationManager.AppSettings["update"]) + "');</script>");
                        }
                        Session["DeployTest"] = true;
                    }
                    else
                    {
                        Session["DeployTest"] = true;
                    }
                }
            }
		}
		#endregion
	}
}
