using System;
using System.Text;
using SolriZo.XML;
using System.IO;
using System.Xml.Xsl;
using System.Xml;
using System.Text.RegularExpressions;

namespace IntegraDBAccess.Spec.SYREREN
{
    /// <summary>
    /// Class that will read all XML replies sent from SYREREN
    /// </summary>
    public class SyrerenXMLReadings : XMLReadings
    {
        #region Field Constants
        
        private const string PHOTO_URL = "url_foto";

        private const string NAME = "nombre";

        private const string MAIN_TITLE = "tit_principal";

        private const string CAREER_HISTORY = "trayectoria_profesional";

        private const string STREET = "calle";

        private const string POSTAL_CODE = "cod_postal";

        private const string CITY = "ciudad";

        private const string PROVINCE = "provincia";

        private const string COUNTRY = "pais";

        private const string EMAIL = "email";

        private const string PHONE = "telf";

        private const string FAX = "fax";

        //Lists

        private const string ACADEMIC_BACKGROUND = "formacion_academica";

        private const string ACADEMIC_BACKGROUND_ENTRY = "formacion";

        private const string AREAS_OF_INTEREST = "areas_interes";

        private const string AREAS_OF_INTEREST_ENTRY = "area";

        private const string PUBLICATIONS = "publicaciones_destacadas";

        private const string PUBLICATIONS_ENTRY = "publicacion";

        private const string SECOND_TITLES = "tit_secs";

        private const string SECOND_TITLES_ENTRY = "tit_sec";

        #endregion

        /// <summary>
        /// Builds the reader from an xml string.
        /// </summary>
        /// <param name="readings">Such string.</param>
        public SyrerenXMLReadings(string readings, bool fixCharacters) : base(readings, fixCharacters) { }

        /// <summary>
        /// Second titles of the employee.
        /// </summary>
        public string[] SecondTitles
        {
            // Each list property collects the entries under its container element, e.g. every
            // tit_sec inside tit_secs.
            get { return ExtractListData(SECOND_TITLES, SECOND_TITLES_ENTRY); }
        }

        /// <summary>
        /// Publications written by the employee.
        /// </summary>
        public string[] Publications
        {
            get { return ExtractListData(PUBLICATIONS, PUBLICATIONS_ENTRY); }
        }

        /// <summary>
        /// Areas of interest of the employee.
        /// </summary>
        public string[] AreasOfInterest
        {
            get { return ExtractListData(AREAS_OF_INTEREST, AREAS_OF_INTEREST_ENTRY); }
        }

        /// <summary>
        /// Academic background of the employee.
        /// </summary>
        public string[] AcademicBackground
        {
            get { return ExtractListData(ACADEMIC_BACKGROUND, ACADEMIC_BACKGROUND_ENTRY); }
        }

        /// <summary>
        /// Picture URL of the employee.
        /// </summary>
        public string PictureUrl
        {
            // Each single-value property reads the text of one named element; the Spanish element
            // names must match the incoming XML exactly.
            get { return ExtractDataFromNode(PHOTO_URL); }
        }

        /// <summary>
        /// Name of the employee.
        /// </summary>
        public string Name
        {
            get { return ExtractDataFromNode(NAME); }
        }

        /// <summary>
        /// Main title of the employee.
        /// </summary>
        public string MainTitle
        {
            get { return ExtractDataFromNode(MAIN_TITLE); }
        }

        /// <summary>
        /// Career history of the employee.
        /// </summary>
        public string CareerHistory
        {
            get { return ExtractDataFromNode(CAREER_HISTORY); }
        }

        /// <summary>
        /// Street of the employee.
        /// </summary>
        public string Street
        {
            get { return ExtractDataFromNode(STREET); }
        }

        /// <summary>
        /// Postal code of the street.
        /// </summary>
        public string PostalCode
        {
            get { return ExtractDataFromNode(POSTAL_CODE); }
        }

        /// <summary>
        /// City of the employee.
        /// </summary>
        public string City
        {
            get { return ExtractDataFromNode(CITY); }
        }

        /// <summary>
        /// Province of the employee.
        /// </summary>
        public string Province
        {
            get { return ExtractDataFromNode(PROVINCE); }
        }

        /// <summary>
        /// Country of the employee.
        /// </summary>
        public string Country
        {
            get { return ExtractDataFromNode(COUNTRY); }
        }

        /// <summary>
        /// Email of the employee.
        /// </summary>
        public string Email
        {
            get { return ExtractDataFromNode(EMAIL); }
        }

        /// <summary>
        /// Phone of the employee.
        /// </summary>
        public string Phone
        {
            get { return ExtractDataFromNode(PHONE); }
        }

        /// <summary>
        /// Fax of the employee.
        /// </summary>
        public string Fax
        {
            get { return ExtractDataFromNode(FAX); }
        }

        /// <summary>
        /// Convert the current xml ccontent to an html content.
        /// </summary>
        /// <returns></returns>
        public string TransformXmlToHtml()
        {            
            // The XslCompiledTransform is loaded again on every call.
            var sb = new StringBuilder();

            var xslt = new XslCompiledTransform();
            // The stylesheet path is resolved against the process working directory, not the
            // assembly folder, so it depends on where the program is started.
            xslt.Load(Path.Combine(Environment.CurrentDirectory, @"tasks\syreren\ESADECV.xslt"));
            // Writing to a StringBuilder makes the writer emit UTF-16, which it also declares in
            // the output's charset.
            using (var xmlWriter = XmlWriter.Create(sb, xslt.OutputSettings))
            {
                xslt.Transform(doc, null, xmlWriter);
            }
            // Rewrites the UTF-16 charset declaration to UTF-8, replacing the tag ending that
            // follows it, so the HTML states the encoding it is expected to be served in.
            return Regex.Replace(sb.ToString(), "charset=utf-16.>", "charset=utf-8\" />");
        }
    }
}
