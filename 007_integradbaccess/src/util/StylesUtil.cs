/*
 * Maps one stored setting, the COMPANY_NAME system option, to branding for this installation:
 * image and stylesheet URLs for pages, a report logo file name and header text, HTML colour
 * strings for reports, and System.Drawing colours for grids and the Gantt control. Every public
 * method is static and stands alone. Each call builds its own Gen_SystemOptionDao, loads the
 * option, and walks an if/else-if chain of exact string comparisons that returns at the first
 * match. Values that match no branch, a null Value among them, get that method's default. No state
 * is shared between calls, and no call order is required.
 */
using integradbaccess.Domain;
using integradbaccess.DataAccess;

using System.Drawing;


namespace integradbaccess.util
{
	/// <summary>
	/// Has only static methods and a const, so callers use the methods directly without making an
	/// instance. The name lists are kept separately in each method and are not in step: a name can
	/// have a branch in one method and be missing from the next, where it gets that method's
	/// default. Adding or renaming an installation name therefore means checking every method that
	/// should give it its own result.
	/// </summary>
	public class StylesUtil
	{
		
		/// <summary>
		/// Root prefix joined to every image and stylesheet path in this class, so a result looks
		/// like "/integra/images/...". It is not used for report logo names, header text or
		/// colours. Being a const, its value is compiled into any call site that refers to it, so a
		/// change needs those callers rebuilt as well.
		/// </summary>
		private const string BASE_PATH = "/integra";

		/// <summary>
		/// Empty constructor: the class has no instance fields, so an instance holds nothing that
		/// any method reads.
		/// </summary>
		public StylesUtil(){
		}

		#region static methods to call aspx
		
		/// <summary>
		/// Returns the page banner path under /images/banners/. Comparisons with == on strings are
		/// ordinal and case-sensitive, so the stored value must match a listed name exactly,
		/// including accents, punctuation and spacing. For example, a stored "demo" matches neither
		/// demo branch and returns "/integra/images/banners/BANNER_EMPTY.jpg". A null Value also
		/// fails every == test and reaches that same default.
		/// </summary>
		public static string getBannerImage(){
			// Builds a new DAO and loads the option again on every call, because nothing is cached
			// in this class; a change to the stored name shows on the next call. If Load returned
			// null, reading Value would throw NullReferenceException before any branch runs.
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/banners/BANNER_EADSMTAD.jpg";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/banners/BANNER_HUMAN.jpg";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/banners/BANNER_LANNETIX.jpg";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/banners/BANNER_EADSSPACE.jpg";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/banners/BANNER_EADSDEFENCE.jpg";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/banners/BANNER_SELLEZO.jpg";
			}else if (systemOption1.Value=="DEMO" || systemOption1.Value=="DEMO-CORVEXA"){
				return BASE_PATH + "/images/banners/BANNER_DEMO.jpg";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/banners/BANNER_RALMEVIO.jpg";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/banners/BANNER_RALRINIA.jpg";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/banners/BANNER_ZENNETEC.jpg";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/banners/BANNER_DRANENEX.jpg";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/banners/BANNER_RENMETIX.jpg";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/banners/BANNER_ZENNOTIA.jpg";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/banners/BANNER_ZENTARIXII.jpg";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/banners/BANNER_ALVENIX.jpg";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/banners/BANNER_ZALVAVIA.jpg";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/banners/BANNER_OBNOVAN.jpg";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/banners/BANNER_BRIDABEX.jpg";
			}else if (systemOption1.Value=="SYREREN"){
				return BASE_PATH + "/images/banners/BANNER_SYREREN.jpg";
			}else if (systemOption1.Value=="CORVEXA"){
				// Returns the plain BANNER.jpg, which is a different file from the
				// BANNER_EMPTY.jpg default. Without this branch, this name would fall through to
				// the empty banner.
				return BASE_PATH + "/images/banners/BANNER.jpg"; //don't delete
			}else{
				// Reached for any value not listed above, including null and values that differ
				// only in case or whitespace.
				return BASE_PATH + "/images/banners/BANNER_EMPTY.jpg";
			}
		}
		
		/// <summary>
		/// Returns the homepage background under /images/backgrounds/. The name list is not the
		/// same as in getBannerImage: this chain has a branch for one name that getBannerImage
		/// lacks, and lacks one that getBannerImage has. Names not listed get a real default image
		/// rather than an empty placeholder.
		/// </summary>
		public static string getHomepageLogo(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/backgrounds/DALDERA.jpg";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/backgrounds/HUMAN.jpg";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/backgrounds/LANNETIX.jpg";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/backgrounds/DALDERASPACE.jpg";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/backgrounds/DALDERADEFENCE.jpg";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/backgrounds/SELLEZO.jpg";
			}else if (systemOption1.Value=="DEMO" || systemOption1.Value=="DEMO-CORVEXA"){
				return BASE_PATH + "/images/backgrounds/DEMO.jpg";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/backgrounds/RALMEVIO.jpg";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/backgrounds/RALRINIA.jpg";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/backgrounds/ZENNETEC.jpg";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/backgrounds/DRANENEX.jpg";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/backgrounds/RENMETIX.jpg";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/backgrounds/ZENNOTIA.jpg";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/backgrounds/ZENTARIXII.jpg";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/backgrounds/ALVENIX.jpg";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/backgrounds/ZALVAVIA.jpg";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/backgrounds/OBNOVAN.jpg";
			}else if (systemOption1.Value=="CORVEXA PYME"){
				return BASE_PATH + "/images/backgrounds/CORVEXAPYME.jpg";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/backgrounds/BRIDABEX.jpg";
			}else if (systemOption1.Value=="CORVEXA"){
				return BASE_PATH + "/images/backgrounds/CORVEXA.jpg";
			}else{
				return BASE_PATH + "/images/backgrounds/INTEGRA.jpg";
			}
		}
		
		/// <summary>
		/// Returns the top logo path under /images/logos/. Results are many-to-one: six listed
		/// names get the plain 164_50_LOGOOPTIMATOP.gif, and three share the _RED variant.
		/// Extensions differ between branches, with one branch returning a .jpg, so callers must
		/// use the returned path as it is. This chain has no demo branch, so demo names get the
		/// default.
		/// </summary>
		public static string getLogoIntegraImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP.gif";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_LANNETIX.gif";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP.gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP.gif";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP.gif";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP.gif";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_RALRINIA.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_RED.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_RED.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/logos/164_50_LOGOCCZTOP_RED.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_RED.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_CORVEXA.gif";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_ALVENIX.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_OBNOVAN.jpg";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_BRIDABEX.gif";
			}else if (systemOption1.Value=="SYREREN"){
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_SYREREN.gif";
			}else{
				return BASE_PATH + "/images/logos/164_50_LOGOOPTIMATOP_CORVEXA2.gif";
			}
		}

		/// <summary>
		/// Unlike the page methods, returns a bare file name with no BASE_PATH and no folder, so
		/// the caller has to supply the directory. Most names map to a .jpg, but one branch returns
		/// a .gif, so the extension cannot be assumed. Any name not listed, and a null Value, gets
		/// the file name in the final else.
		/// </summary>
		public static string getReportLogo(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return "LOGOREPORT_DALDERA.jpg";
			}else if (systemOption1.Value=="LANNETIX"){
				return "LOGOREPORT_LANNETIX.jpg";
			}else if (systemOption1.Value=="HUMAN"){
				return "LOGOREPORT_HUMAN.jpg";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return "LOGOREPORT_DALDERASPACE.jpg";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return "LOGOREPORT_DALDERADEFENCE.jpg";
			}else if (systemOption1.Value=="SELLEZO España"){
				return "LOGOREPORT_SELLEZO.jpg";
			}else if (systemOption1.Value=="DEMO" || systemOption1.Value=="DEMO-CORVEXA"){
				return "LOGOREPORT_DEMO.jpg";
			}else if (systemOption1.Value=="RALMEVIO"){
				return "LOGOREPORT_RALMEVIO.gif";
			}else if (systemOption1.Value=="RALRINIA"){
				return "LOGOREPORT_RALRINIA.jpg";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return "LOGOREPORT_ZENNETEC.jpg";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return "LOGOREPORT_DRANENEX.jpg";
			}else if (systemOption1.Value=="RENMETIX"){
				return "LOGOREPORT_RENMETIX.jpg";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return "LOGOREPORT_ZENNOTIA.jpg";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return "LOGOREPORT_ZENTARIXII.jpg";
			}else if (systemOption1.Value=="ALVENIX"){
				return "LOGOREPORT_ALVENIX.jpg";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return "LOGOREPORT_ZALVAVIA.jpg";
			}else if (systemOption1.Value=="OBNOVAN"){
				return "LOGOREPORT_OBNOVAN.jpg";
			}else if (systemOption1.Value=="CORVEXA PYME"){
				return "LOGOREPORT_CORVEXAPYME.jpg";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return "LOGOREPORT_BRIDABEX.jpg";
			}else if (systemOption1.Value=="SYREREN"){
				return "LOGOREPORT_SYREREN.jpg";
			}else{
				return "LOGOREPORT_INTEGRA.jpg";
			}
		}

		/// <summary>
		/// Returns the text for a report header. For most listed names the result is the value of a
		/// second option, COMPANY_NAME_SYSTEM, not COMPANY_NAME itself. Example: if COMPANY_NAME
		/// matches one of those names and COMPANY_NAME_SYSTEM holds "Sample", the header is
		/// "Sample". One listed name, and every name not listed, get fixed literals instead.
		/// </summary>
		public static string getReportHeaderName(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			// Loaded on every call before any branch is chosen, even when the branch taken returns
			// a literal and never reads it. If this Load returned null, only the branches that
			// read company.Value would throw; the literal branches would still return normally. A
			// null Value here would be returned as is for the listed names.
			Gen_SystemOption company = new Gen_SystemOptionDao().Load("COMPANY_NAME_SYSTEM");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return company.Value;
			}else if (systemOption1.Value=="HUMAN"){
				return company.Value;
			}else if (systemOption1.Value=="LANNETIX"){
				return company.Value;
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return company.Value;
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return company.Value;
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return company.Value;
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return company.Value;
			}else if (systemOption1.Value=="RENMETIX"){
				return company.Value;
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return company.Value;
			}else if (systemOption1.Value=="ZENTARIX II"){
				return company.Value;
			}else if (systemOption1.Value=="RALRINIA"){
				// This listed name returns a fixed literal instead of the stored
				// COMPANY_NAME_SYSTEM text.
				return "TUIntegra";
			}else if (systemOption1.Value=="ALVENIX"){
				return company.Value;
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return company.Value;
			}else if (systemOption1.Value=="OBNOVAN"){
				return company.Value;
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return company.Value;
			}else{
				// Fixed default for any name without a branch above, which includes the demo names
				// and a null Value.
				return "Corvexa";
			}
		}

		/// <summary>
		/// Returns the shown-state tab image under /images/common/. getTabHiddenImage lists the
		/// same names in the same order, and each of its paths is this one with TABHIDDEN in place
		/// of TABSHOW, keeping the same suffix (_BLUE3, _RED, _ORANGE, _GREEN_2 and so on). Add a
		/// name to both chains together so the two states of a tab come from the same set. Names
		/// not listed get the _END variant.
		/// </summary>
		public static string getTabShowImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/14_TABSHOW.gif";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/14_TABSHOW.gif";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/14_TABSHOW_BLUE3.gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/14_TABSHOW.gif";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/14_TABSHOW.gif";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/14_TABSHOW_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/14_TABSHOW_RALMEVIO.gif";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/common/14_TABSHOW_RALRINIA.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				// Four listed names share the _RED variant in this chain, and in most of the image
				// methods that follow.
				return BASE_PATH + "/images/common/14_TABSHOW_RED.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/14_TABSHOW_RED.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/common/14_TABSHOW_RED.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/14_TABSHOW_RED.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/14_TABSHOW.gif";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/common/14_TABSHOW_ORANGE.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/common/14_TABSHOW_ORANGE3.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/common/14_TABSHOW_GREEN.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/common/14_TABSHOW_GREEN_2.gif";
			}else{
				return BASE_PATH + "/images/common/14_TABSHOW_END.gif";
			}
		}

		/// <summary>
		/// Hidden-state counterpart of getTabShowImage. For any one name, the two paths differ only
		/// in TABHIDDEN versus TABSHOW. For example, the four names on the red variant get
		/// "/integra/images/common/14_TABHIDDEN_RED.gif" here and
		/// "/integra/images/common/14_TABSHOW_RED.gif" there.
		/// </summary>
		public static string getTabHiddenImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/14_TABHIDDEN.gif";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/14_TABHIDDEN.gif";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_BLUE3.gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/14_TABHIDDEN.gif";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/14_TABHIDDEN.gif";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_RALMEVIO.gif";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_RALRINIA.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_RED.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_RED.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_RED.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_RED.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/14_TABHIDDEN.gif";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_ORANGE.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_ORANGE3.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/common/14_TABHIDDEN_GREEN.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/common/14_TABHIDDEN_GREEN_2.gif";
			}else{
				return BASE_PATH + "/images/common/14_TABHIDDEN_END.gif";
			}
		}

		/// <summary>
		/// Builds a language-specific tab image by placing the caller's language string between a
		/// prefix chosen per name and ".gif". With language "es", a name on the plain variant gives
		/// "/integra/images/common/TABSHOW-es.gif", and a name not listed gives
		/// "/integra/images/common/TABSHOW-es_end.gif", with the _end suffix after the language.
		/// The language is inserted without any check. C# concatenation turns a null into an empty
		/// string, which gives "TABSHOW-.gif".
		/// </summary>
		public static string getTabShowImageMenu(string language){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/TABSHOW-" + language + ".gif";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/TABSHOW-" + language + ".gif";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/TABSHOW_GREY-" + language + ".gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/TABSHOW-" + language + ".gif";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/TABSHOW-" + language + ".gif";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/TABSHOW_SELLEZO-" + language + ".gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/TABSHOW_RALMEVIO-" + language + ".gif";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/common/TABSHOW_RALRINIA-" + language + ".gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/common/TABSHOW_RED-" + language + ".gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/TABSHOW_RED-" + language + ".gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/common/TABSHOW_RED-" + language + ".gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/TABSHOW_RED-" + language + ".gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/TABSHOW-" + language + ".gif";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/common/TABSHOW_ORANGE-" + language + ".gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/common/TABSHOW_ORANGE3-" + language + ".gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/common/TABSHOW_GREEN-" + language + ".gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				// For some names, the colour variant chosen here is not the one getTabShowImage
				// picks (this one gets _RED here but _GREEN_2 there). The menu images and the
				// plain tab images are therefore chosen independently.
				return BASE_PATH + "/images/common/TABSHOW_RED-" + language + ".gif";
			}else if (systemOption1.Value=="SYREREN"){
				return BASE_PATH + "/images/common/TABSHOW_SYREREN-" + language + ".gif";
			}else{
				return BASE_PATH + "/images/common/TABSHOW-" + language + "_end.gif";
			}
		}

		/// <summary>
		/// Hidden-state partner of getTabShowImageMenu, with the same names, order and colour
		/// variants; each result is that method's path with TABHIDDEN in place of TABSHOW. The
		/// language is pasted into the path without normalising case, so "ES" and "es" give
		/// different paths, and only the form that matches the image files on disk will load.
		/// </summary>
		public static string getTabHiddenImageMenu(string language){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/TABHIDDEN-" + language + ".gif";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/TABHIDDEN-" + language + ".gif";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/TABHIDDEN_GREY-" + language + ".gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/TABHIDDEN-" + language + ".gif";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/TABHIDDEN-" + language + ".gif";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/TABHIDDEN_SELLEZO-" + language + ".gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/TABHIDDEN_RALMEVIO-" + language + ".gif";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/common/TABHIDDEN_RALRINIA-" + language + ".gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/common/TABHIDDEN_RED-" + language + ".gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/TABHIDDEN_RED-" + language + ".gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/common/TABHIDDEN_RED-" + language + ".gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/TABHIDDEN_RED-" + language + ".gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/TABHIDDEN-" + language + ".gif";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/common/TABHIDDEN_ORANGE-" + language + ".gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/common/TABHIDDEN_ORANGE3-" + language + ".gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/common/TABHIDDEN_GREEN-" + language + ".gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/common/TABHIDDEN_RED-" + language + ".gif";
			}else if (systemOption1.Value=="SYREREN"){
				return BASE_PATH + "/images/common/TABHIDDEN_SYREREN-" + language + ".gif";
			}else{
				// Default for names not listed. As in getTabShowImageMenu, the _end suffix follows
				// the language: "es" gives "TABHIDDEN-es_end.gif".
				return BASE_PATH + "/images/common/TABHIDDEN-" + language + "_end.gif";
			}
		}

		/// <summary>
		/// Returns a background image under /images/backgrounds/. getLeftToggle and
		/// getBlackImageTdImage list the same names in the same order, and the three return
		/// identical paths for every name but one. For that one name, each of the three has its own
		/// file. Names not listed get 16_BLACK_END.gif from all three.
		/// </summary>
		public static string getBlackImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE3.gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="RALRINIA"){
				// The one name for which the three background methods differ: this method gives
				// 16_BLACK_RALRINIA.gif, getLeftToggle gives 16_BLACK_TUITOGGLE.gif, and
				// getBlackImageTdImage gives 16_BLACKTDIMAGETUI.gif.
				return BASE_PATH + "/images/backgrounds/16_BLACK_RALRINIA.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE2.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/backgrounds/16_BLACK_GREEN.gif";
			}else{
				return BASE_PATH + "/images/backgrounds/16_BLACK_END.gif";
			}
		}

		/// <summary>
		/// Same chain and results as getBlackImage except for one name, which gets a toggle image
		/// of its own. A change to a shared variant in any of the three background methods has to
		/// be repeated in the other two, or they will stop matching.
		/// </summary>
		public static string getLeftToggle(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE3.gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_TUITOGGLE.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE2.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/backgrounds/16_BLACK_GREEN.gif";
			}else{
				return BASE_PATH + "/images/backgrounds/16_BLACK_END.gif";
			}
		}

		/// <summary>
		/// Third member of the background set, matching getBlackImage for every name except the one
		/// that gets its own file here.
		/// </summary>
		public static string getBlackImageTdImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE3.gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/backgrounds/16_BLACKTDIMAGETUI.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_RED.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/backgrounds/16_BLACK.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/backgrounds/16_BLACK_BLUE2.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/backgrounds/16_BLACK_GREEN.gif";
			}else{
				return BASE_PATH + "/images/backgrounds/16_BLACK_END.gif";
			}
		}	
		
		/// <summary>
		/// Chooses the bullet image under /images/common/. This chain has no final else: a value
		/// matching no branch drops out of the if/else-if and reaches the return after it. That
		/// return gives 16_BULLETBLUE.png, the same file several listed names also get. Extensions
		/// are mixed, with some branches returning .png and others .gif; one name gets a .gif whose
		/// base name matches the .png default.
		/// </summary>
		public static string getBulletImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/16_BULLETBLUE.png";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/16_BULLETBLUE.png";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/16_BULLETBLUE_3.gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/16_BULLETBLUE.png";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/16_BULLETBLUE.png";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/16_BULLETBLUE_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/16_BULLETBLUE.png";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/common/16_BULLETBLUE_RALRINIA.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/common/16_BULLETRED.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/16_BULLETRED.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/common/16_BULLETRED.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/16_BULLETRED.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/16_BULLETBLUE.png";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/common/16_BULLETBLUE_2.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/common/16_BULLETBLUE.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/common/16_BULLETBLUE_ZENTARIX.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/common/16_BULLETGREEN_2.gif";
			}
			// Reached only when no branch above matched, including a null Value or a value that
			// differs in case.
			return BASE_PATH + "/images/common/16_BULLETBLUE.png";
		}

		/// <summary>
		/// Only "SYREREN" gets the blue square; every other name gets the violet one.
		/// </summary>
		public static string getSquareImage(){
			// The name is loaded on every call and compared with ==, so only an exact,
			// case-sensitive match selects the first path.
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="SYREREN"){
				return BASE_PATH + "/images/common/8_BULLETSQUAREBLUE.gif";
			}
			return BASE_PATH + "/images/common/8_BULLETSQUAREVIOLET.gif";
		}

		/// <summary>
		/// Main CSS file. Two companies share style_ZENNETEC.css. Names not listed get
		/// style_CORVEXA.css.
		/// </summary>
		public static string getStyleSheet(){
			// Stylesheet paths live under /archive/ rather than /images/. Besides the pair the
			// summary mentions, five listed names share the plain style.css. A name with no branch
			// here gets the default sheet, even if other methods give it images of its own, so a
			// page can pair that name's images with the default styling.
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/archive/style.css";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/archive/style.css";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/archive/style_LANNETIX.css";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/archive/style.css";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/archive/style.css";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/archive/style_SELLEZO.css";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/archive/style_RALMEVIO.css";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/archive/style_RALRINIA.css";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/archive/style_ZENNETEC.css";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/archive/style_DRANENEX.css";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/archive/style_ZENNETEC.css";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/archive/style_ZENNOTIA.css";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/archive/style.css";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/archive/style_ALVENIX.css";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/archive/style_ZALVAVIA.css";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/archive/style_OBNOVAN.css";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/archive/style_BRIDABEX.css";
			}else{
				return BASE_PATH + "/archive/style_CORVEXA.css";
			}
		}

		/// <summary>
		/// Returns the top-strip image under /images/logos/. Names not listed get the _END variant;
		/// this includes one name that most of the other image methods do list. Two listed names
		/// share _BLUE, and the four-name red group shares _RED.
		/// </summary>
		public static string getDegrTopImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/logos/355_50_TOP.jpg";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/logos/355_50_TOP.jpg";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/logos/355_50_TOP_BLUE3.jpg";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/logos/355_50_TOP.jpg";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/logos/355_50_TOP.jpg";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/logos/355_50_TOP_SELLEZO.jpg";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/logos/355_50_TOP_RALRINIA.jpg";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/logos/355_50_TOP_RED.jpg";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/logos/355_50_TOP_RED.jpg";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/logos/355_50_TOP_RED.jpg";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/logos/355_50_TOP_RED.jpg";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/logos/355_50_TOP.jpg";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/logos/355_50_TOP_BLUE.jpg";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/logos/355_50_TOP_BLUE.jpg";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/logos/355_50_TOP_BLUE2.jpg";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/logos/355_50_TOP_GREEN.jpg";
			}else{
				return BASE_PATH + "/images/logos/355_50_TOP_END.jpg";
			}
		}

		/// <summary>
		/// Returns the hover-state tab image under /images/common/. getTabNormalImage and
		/// getTabSelectedImage list the same names in the same order, so a change for one name
		/// usually means looking at all three. Six listed names share
		/// 280_28_TABHOVERIMAGE_GREY.gif. Extensions vary between .png and .gif from branch to
		/// branch.
		/// </summary>
		public static string getTabHoverImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE.png";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE.png";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_GREY2.png";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE.png";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE.png";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE.png";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEBLUE_RALRINIA.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_GREY.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_GREY.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_GREY.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_GREY.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE.png";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEORANGE_2.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEORANGE_3.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_OBNOVAN.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_GREY.gif";
			}else if (systemOption1.Value=="SYREREN"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_GREY.gif";
			}else{
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_END.gif";
			}
		}	
		
		/// <summary>
		/// Returns the resting-state tab image. The same six names that share the grey hover file
		/// share 280_28_TABNORMALIMAGE_GREY.gif here. A path is chosen per name and per method, so
		/// the file names do not always follow the hover or normal wording of the method.
		/// </summary>
		public static string getTabNormalImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE.png";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE.png";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_GREY2.png";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE.png";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE.png";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE.png";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEBLUE_RALRINIA.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_GREY.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_GREY.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_GREY.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_GREY.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE.png";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEORANGE_2.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEORANGE_3.gif";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGE_OBNOVAN.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_GREY.gif";
			}else if (systemOption1.Value=="SYREREN"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_GREY.gif";
			}else{
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_END.gif";
			}
		}	
		
		/// <summary>
		/// Returns the selected-state tab image. A group's colour suffix is not the same across the
		/// three states: the four-name red group gets _RED here but _GREY from the hover and normal
		/// methods, and one other name gets _GREEN here but _GREY there.
		/// </summary>
		public static string getTabSelectedImage(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE.png";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE.png";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_BLUE3.gif";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE.png";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE.png";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE.png";
			}else if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_REDL.gif";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_RED.gif";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_RED.gif";
			}else if (systemOption1.Value=="RENMETIX"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_RED.gif";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_RED.gif";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE.png";
			}else if (systemOption1.Value=="ALVENIX"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEBLUE.gif";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE.png";
			}else if (systemOption1.Value=="OBNOVAN"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_OBNOVAN.gif";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_GREEN.gif";
			}else if (systemOption1.Value=="SYREREN"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_SYREREN.gif";
			}else{
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGE_END.gif";
			}
		}		

		/// <summary>
		/// Only two listed names change the result of this method. Every other name, whether
		/// matched by a branch or by the final else, gets 280_28_TABHOVERIMAGEV.png. The list is
		/// shorter than in the other tab methods, so names missing from it fall to the else.
		/// </summary>
		public static string getTabHoverImageV(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV.png";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV.png";
			}else if (systemOption1.Value=="LANNETIX"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGE_BLUE3.png";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV.png";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV.png";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV.png";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV.png";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV.png";
			}else{
				return BASE_PATH + "/images/common/280_28_TABHOVERIMAGEV.png";
			}
		}	
		
		/// <summary>
		/// Only one listed name gets a different file here (a .gif); every other name, matched or
		/// not, gets 280_28_TABNORMALIMAGEV.png. Three of the four names that share red variants
		/// elsewhere have no branch here and fall to the else.
		/// </summary>
		public static string getTabNormalImageV(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEV.png";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEV.png";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEV.png";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEV.png";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMGAEV_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEV.png";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEV.png";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEV.png";
			}else{
				return BASE_PATH + "/images/common/280_28_TABNORMALIMAGEV.png";
			}
		}	
		
		/// <summary>
		/// Follows getTabNormalImageV: one listed name gets its own .gif, and every other name,
		/// listed or not, gets 280_28_TABSELECTEDIMAGEV.png.
		/// </summary>
		public static string getTabSelectedImageV(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV.png";
			}else if (systemOption1.Value=="HUMAN"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV.png";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV.png";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV.png";
			}else if (systemOption1.Value=="SELLEZO España"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV_SELLEZO.gif";
			}else if (systemOption1.Value=="RALMEVIO"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV.png";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV.png";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV.png";
			}else{
				return BASE_PATH + "/images/common/280_28_TABSELECTEDIMAGEV.png";
			}
		}

		#endregion

		#region static methods to report
		
		/// <summary>
		/// Returns the background for a report header as an HTML hex colour string with a leading
		/// "#", meant for report output rather than System.Drawing. The case of the hex digits
		/// differs between branches, which HTML colour parsing ignores. The four-name red group
		/// shares one value, and names not listed, including some that have image branches
		/// elsewhere, get "#1f4a76".
		/// </summary>
		public static string getReportBackHeaderColour(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return "#15225A";
			}else if (systemOption1.Value=="HUMAN"){
				return "#15225A";
			}else if (systemOption1.Value=="LANNETIX"){
				return "#003d6e";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return "#15225A";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return "#15225A";
			}else if (systemOption1.Value=="SELLEZO España"){
				return "#2871BD";
			}else if (systemOption1.Value=="RALMEVIO"){
				return "#15225A";
			}else if (systemOption1.Value=="RALRINIA"){
				return "#ef0000";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return "#B31313";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return "#B31313";
			}else if (systemOption1.Value=="RENMETIX"){
				return "#B31313";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return "#B31313";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return "#15225A";
			}else if (systemOption1.Value=="ALVENIX"){
				return "#2175D9";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return "#15225A";				
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return "#337011";
			}else{
				return "#1f4a76";
			}
		}

		/// <summary>
		/// Returns the row background for report tables, in the same "#RRGGBB" string form. Most
		/// listed names, and the final else, give "#E7EFF5". The four-name red group, plus the
		/// first branch that follows, give "#DEDEDE"; two other listed names have values of their
		/// own.
		/// </summary>
		public static string getReportBackRowColour(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return "#E7EFF5";
			}else if (systemOption1.Value=="HUMAN"){
				return "#E7EFF5";
			}else if (systemOption1.Value=="LANNETIX"){
				return "#E7EFF5";
			}else if (systemOption1.Value=="DALDERA ESPACIO"){
				return "#E7EFF5";
			}else if (systemOption1.Value=="DALDERA DEFENSA"){
				return "#E7EFF5";
			}else if (systemOption1.Value=="SELLEZO España"){
				return "#E7EFF5";
			}else if (systemOption1.Value=="RALMEVIO"){
				return "#E7EFF5";
			}else if (systemOption1.Value=="RALRINIA"){
				return "#dde9f4";
			}else if (systemOption1.Value=="Westmoor Trade Council"){
				return "#DEDEDE";
			}else if (systemOption1.Value=="EASTVALE TRADE BOARD"){
				return "#DEDEDE";
			}else if (systemOption1.Value=="RENMETIX"){
				return "#DEDEDE";
			}else if (systemOption1.Value=="Southport Merchant Guild"){
				return "#DEDEDE";
			}else if (systemOption1.Value=="ZENTARIX II"){
				return "#E7EFF5";
			}else if (systemOption1.Value=="ALVENIX"){
				return "#F3F3F3";
			}else if (systemOption1.Value=="Halden Research Foundation"){
				return "#E7EFF5";				
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return "#DEDEDE";
			}else if (systemOption1.Value=="Bridabex Ixvovo & Asociados, S.L."){
				return "#0090cc";
			}else{
				return "#E7EFF5";
			}
		}	
		
		/// <summary>
		/// Returns the alternate row colour. Both paths return "#FFFFFF", so every call gives white
		/// whatever the name. The option is still loaded on each call.
		/// </summary>
		public static string getReportBackAlternateColour(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return "#FFFFFF";
			}
			return "#FFFFFF";
		}

		#endregion
		#region static methods to code
		
		/// <summary>
		/// Returns System.Drawing.Color values for grid code rather than strings. Both paths return
		/// Color.White, so the result does not depend on the stored name.
		/// </summary>
		public static Color getGridHeaderSortTextForeColour(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return Color.White;
			}
			return Color.White;
		}

		/// <summary>
		/// Both paths return Color.Red, so any name, including null or one not listed, gives red
		/// text for modified grid cells.
		/// </summary>
		public static Color getGridModifiedTextForeColour(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return Color.Red;
			}
			return Color.Red;
		}

		/// <summary>
		/// Like getGridModifiedTextForeColour, gives Color.Red on every path whatever the stored
		/// name.
		/// </summary>
		public static Color getDataModifiedTextForeColour(){
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="DALDERA (MTAD)"){
				return Color.Red;
			}
			return Color.Red;
		}

		/// <summary>
		/// Only "RALRINIA" gets its own calendar CSS; every other name shares ig_webcalendar.css.
		/// </summary>
		public static string getCalendarStyleSheet(){
			// Like getStyleSheet, points into /archive/. A null Value and any name other than the
			// one tested get the shared path.
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="RALRINIA"){
				return BASE_PATH + "/archive/ig_webcalendar_RALRINIA.css";
			}
			return BASE_PATH + "/archive/ig_webcalendar.css";
		}

		/// <returns>string</returns>
		public static string getAjaxLoaderImage(){
			// Picks the small loading animation under /images/common/, using a name list of its
			// own. Two listed names share one file. Three names joined with || share the -END
			// file. Any other name, including names that have branches in other methods, gets the
			// plain ajax-loader-mini.gif.
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value == "SELLEZO España"){
				return BASE_PATH + "/images/common/ajax-loader-mini-SELLEZO.gif";
			}else if (systemOption1.Value == "RALMEVIO"){
				return BASE_PATH + "/images/common/ajax-loader-mini-RALMEVIO.gif";
			}else if (systemOption1.Value == "Halden Research Foundation"){
				return BASE_PATH + "/images/common/ajax-loader-mini-RALMEVIO.gif";
			}else if (systemOption1.Value == "RALRINIA"){
				return BASE_PATH + "/images/common/ajax-loader-mini-RALRINIA.gif";
			}else if (systemOption1.Value == "Westmoor Trade Council"){
				return BASE_PATH + "/images/common/ajax-loader-mini-ZENNETEC.gif";
			}else if (systemOption1.Value == "EASTVALE TRADE BOARD"){
				return BASE_PATH + "/images/common/ajax-loader-mini-DRANENEX.gif";
			}else if (systemOption1.Value == "Southport Merchant Guild"){
				return BASE_PATH + "/images/common/ajax-loader-mini-ZENNOTIA.gif";
			}else if (systemOption1.Value == "ALVENIX"){
				return BASE_PATH + "/images/common/ajax-loader-mini-ALVENIX.gif";
			}else if (systemOption1.Value == "OBNOVAN"){
				return BASE_PATH + "/images/common/ajax-loader-mini-OBNOVAN.gif";
			}else if (systemOption1.Value == "Bridabex Ixvovo & Asociados, S.L."){
				return BASE_PATH + "/images/common/ajax-loader-mini-BRIDABEX.gif";
			}else if (systemOption1.Value == "DEMO" || systemOption1.Value=="DEMO-CORVEXA" || systemOption1.Value=="CORVEXA"){
				return BASE_PATH + "/images/common/ajax-loader-mini-END.gif";
			}else{
				return BASE_PATH + "/images/common/ajax-loader-mini.gif";
			}
		}
		
		#endregion
		#region static methods to control gantt

		/// <returns>Color</returns>
		public static Color getGanttColumnsBackColor(){
			// For one name, returns an opaque colour from Color.FromArgb with red 0, green 144 and
			// blue 204 (alpha 255). Every other name gets Color.Empty, whose IsEmpty is true and
			// which is not equal to Color.Black or Color.Transparent. Callers can test IsEmpty to
			// leave the Gantt columns at their own default.
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="SYREREN"){
				return Color.FromArgb(0,144,204);
			}
			return Color.Empty;
		}

		/// <returns>Color</returns>
		public static Color getGanttColumnsForeColor(){
			// Pairs with getGanttColumnsBackColor: white text on the coloured columns for
			// "SYREREN", black text for every other company.
			Gen_SystemOption systemOption1 = new Gen_SystemOptionDao().Load("COMPANY_NAME");
			if (systemOption1.Value=="SYREREN"){
				return Color.White;
			}
			// Unlike the background method, this never returns Color.Empty: the text colour is
			// always set explicitly, White for the one name and Black for all others.
			return Color.Black;
		}

		#endregion
		
	}
}
