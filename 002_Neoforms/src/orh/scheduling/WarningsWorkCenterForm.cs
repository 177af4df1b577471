/*
 * Shows a fixed-size, read-only list of numbered scheduling and work-center warnings. Each data
 * constructor builds the controls, loads localized strings from the "labels" resource assembly,
 * applies them, and then fills textBoxWarnings from a DataTable or a ready-made string. The
 * one-argument SetWarnings decodes codes 10, 11 and 20 from the table's second column. The
 * two-argument overload picks columns and message templates by the type value (4, 1 or 2, 3), and
 * type 5 shows the given text unchanged. Placeholders in each template are replaced with short
 * dates, week numbers or names, and every entry goes on its own line as "n)  message". Accept only
 * closes the form.
 */
#region Imports

using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZalnoTra;

using integradbaccess.util;
using integradbaccess;
using integradbaccess.Domain;

using System.Resources;
using System.Reflection;
using System.Globalization;

#endregion

namespace Neo.forms.orh.scheduling
{
    public partial class WarningsWorkCenterForm : Form
    {
        #region Internationalization STR

        /// <summary>
        /// Resource manager over the "labels" resource assembly, created by InitializeLabels.
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// Localized strings loaded by each data constructor; SetWarnings uses the message fields
        /// as templates and replaces placeholders such as $begin$, $end$, $date$, $week$, $NAME$,
        /// $DATE$ and $CENTER$ in them.
        /// </summary>
        private string WarningsWorkCenterForm_lbl_formTitleLabel;
        private string WarningsWorkCenterForm_lbl_btnAccept;
        private string WarningsWorkCenterForm_lbl_neoTitle;
        private string WarningsWorkCenterForm_lbl_neoSubtitle;
        private string WarningsWorkCenterForm_msg_warningMessage10;
        private string WarningsWorkCenterForm_msg_warningMessage11;
        private string WarningsWorkCenterForm_lbl_textBoxWarnings;
        private string WarningsWorkCenterForm_str_strSchedulingAlreadyClosed;
        private string WarningsWorkCenterForm_str_strUnableToClose;
        private string WarningsWorkCenterForm_lbl_lblIncidences;
        private string WarningsWorkCenterForm_str_strSchedulingAlreadyOpened;
        private string WarningsWorkCenterForm_str_strUnableToOpen;
        private string WarningsWorkCenterForm_str_strSchedulingUnableToDelete;
        private string WarningsWorkCenterForm_msg_warningMessage20;
        private string WarningsWorkCenterForm_lbl_lblRealityAlreadyCreated;
        #endregion

        #region constructor

        /// <summary>
        /// Builds the controls only: no resources are loaded, so every caption keeps its designer
        /// text.
        /// </summary>
        public WarningsWorkCenterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Numbered warnings decoded from the table's second column; focus goes to the Accept
        /// button rather than the read-only text box.
        /// </summary>
        public WarningsWorkCenterForm(DataTable warningsTable)
        { 
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            SetWarnings(warningsTable);
            this.btnAccept.Select();
        }

        /// <summary>
        /// For types 1, 2 and 3 the subtitle set by LoadI18N is replaced with the incidences label,
        /// while type 4 keeps the default subtitle. A type outside 1 to 4 leaves the default text
        /// from LoadI18N in the box.
        /// </summary>
        public WarningsWorkCenterForm(DataTable warningsTable, int type)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            if (type == 1 || type == 2 || type == 3)
            {
                this.neoTitle1.Subtitle = this.WarningsWorkCenterForm_lbl_lblIncidences;
            }
            SetWarnings(warningsTable, type);
            this.btnAccept.Select();   
        }

        /// <summary>
        /// Only type 5 shows warningsStr, under the incidences subtitle; any other type keeps the
        /// default localized text and subtitle.
        /// </summary>
        public WarningsWorkCenterForm(string warningsStr, int type)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            if (type == 5)
            {
                this.neoTitle1.Subtitle = this.WarningsWorkCenterForm_lbl_lblIncidences;
                this.textBoxWarnings.Text = warningsStr;
            }
            this.btnAccept.Select();

        }

        #endregion

        #region internationalization
        /// <summary>
        /// Método para inicializar los literales del formulario.
        /// </summary>        
        private void InitializeLabels()
        {
            // Same assembly name and base name as NewAreaForm uses; a key missing from the
            // resources leaves its field null.
            rm = new ResourceManager("labels", Assembly.Load("labels"));
            if (rm != null)
            {
                WarningsWorkCenterForm_lbl_formTitleLabel = rm.GetString("WarningsWorkCenterForm_lbl_formTitleLabel");
                WarningsWorkCenterForm_lbl_btnAccept = rm.GetString("WarningsWorkCenterForm_lbl_btnAccept");
                WarningsWorkCenterForm_lbl_neoTitle = rm.GetString("WarningsWorkCenterForm_lbl_neoTitle");
                WarningsWorkCenterForm_lbl_neoSubtitle = rm.GetString("WarningsWorkCenterForm_lbl_neoSubtitle");
                WarningsWorkCenterForm_msg_warningMessage10 = rm.GetString("WarningsWorkCenterForm_msg_warningMessage10");
                WarningsWorkCenterForm_msg_warningMessage11 = rm.GetString("WarningsWorkCenterForm_msg_warningMessage11");
                WarningsWorkCenterForm_lbl_textBoxWarnings = rm.GetString("WarningsWorkCenterForm_lbl_textBoxWarnings");
                WarningsWorkCenterForm_str_strSchedulingAlreadyClosed = rm.GetString("WarningsWorkCenterForm_str_strSchedulingAlreadyClosed");
                WarningsWorkCenterForm_str_strUnableToClose = rm.GetString("WarningsWorkCenterForm_str_strUnableToClose");
                WarningsWorkCenterForm_lbl_lblIncidences = rm.GetString("WarningsWorkCenterForm_lbl_lblIncidences");
                WarningsWorkCenterForm_str_strSchedulingAlreadyOpened = rm.GetString("WarningsWorkCenterForm_str_strSchedulingAlreadyOpened");
                WarningsWorkCenterForm_str_strUnableToOpen = rm.GetString("WarningsWorkCenterForm_str_strUnableToOpen");
                WarningsWorkCenterForm_str_strSchedulingUnableToDelete = rm.GetString("WarningsWorkCenterForm_str_strSchedulingUnableToDelete");
                WarningsWorkCenterForm_msg_warningMessage20 = rm.GetString("WarningsWorkCenterForm_msg_warningMessage20");
                WarningsWorkCenterForm_lbl_lblRealityAlreadyCreated = rm.GetString("WarningsWorkCenterForm_lbl_lblRealityAlreadyCreated");
            }
        }

        /// <summary>
        /// Método para insertar los literales en el formulario.
        /// </summary>        
        private void LoadI18N()
        {
            // The text box starts with the same localized text as the label above it; SetWarnings
            // overwrites it only when its input passes the null and type checks.
            this.Text = WarningsWorkCenterForm_lbl_formTitleLabel;
            this.btnAccept.Text = WarningsWorkCenterForm_lbl_btnAccept;
            this.neoTitle1.Title = WarningsWorkCenterForm_lbl_neoTitle;
            this.neoTitle1.Subtitle = WarningsWorkCenterForm_lbl_neoSubtitle;
            this.textBoxWarnings.Text = WarningsWorkCenterForm_lbl_textBoxWarnings;
            this.lblTxtBoxTitle.Text = WarningsWorkCenterForm_lbl_textBoxWarnings;

        }
        #endregion

        /// <summary>
        /// Builds one line per row whose second column is non-empty, reading the code from column 1
        /// and dates from columns 2 and 3 by position.
        /// </summary>
        private void SetWarnings(DataTable warningsTable)
        {
            String textString = "";
            int counter = 0;
            string errorMessage="";
            string beginDay = "";
            string endDay= "";
            int errorCode = 0;

            // A null table leaves the default text in place; a non-null table with no rows clears
            // the box to an empty string.
            if (warningsTable != null)
            {
                if (warningsTable.Rows != null && warningsTable.Rows.Count > 0)
                {
                    foreach (DataRow row in warningsTable.Rows)
                    {
                        // The table must contain a column named CodeID, since the DataRow indexer
                        // throws for an unknown column name.
                        String aux = row["CodeID"].ToString();
                        if (!String.IsNullOrEmpty(row[1].ToString()))
                        {
                            // The counter advances for every row that has a code, including codes
                            // other than 10, 11 and 20 that add no text, so numbering can skip:
                            // codes 10, 99, 20 give entries 1) and 3).
                            counter++;
                            // A code that is not an integer string makes Convert.ToInt32 throw a
                            // FormatException.
                            errorCode = Convert.ToInt32(row[1].ToString());
                            if (errorCode == 10)
                            {
                                errorMessage = WarningsWorkCenterForm_msg_warningMessage10;
                                // Dates pass through ToString and Convert.ToDateTime, both under
                                // the current culture, and come back as short date strings that
                                // fill $begin$ and $end$.
                                beginDay = Convert.ToDateTime(row[2].ToString()).ToShortDateString();
                                endDay = Convert.ToDateTime(row[3].ToString()).ToShortDateString();
                                errorMessage = errorMessage.Replace("$begin$", beginDay);
                                errorMessage = errorMessage.Replace("$end$", endDay);
                                // Each entry is prefixed with a line break, so the text starts
                                // with an empty line: two warnings give "\r\n1)  first\r\n2)
                                // second".
                                textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                            }
                            else if (errorCode == 11)
                            {
                                errorMessage = WarningsWorkCenterForm_msg_warningMessage11;
                                beginDay = Convert.ToDateTime(row[2].ToString()).ToShortDateString();
                                endDay = Convert.ToDateTime(row[3].ToString()).ToShortDateString();
                                errorMessage = errorMessage.Replace("$begin$", beginDay);
                                errorMessage = errorMessage.Replace("$end$", endDay);
                                textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                            }
                            else if (errorCode == 20)
                            {
                                // Code 20 uses a single date, from column 2, for $date$.
                                errorMessage = WarningsWorkCenterForm_msg_warningMessage20;
                                errorMessage = errorMessage.Replace("$date$", Convert.ToDateTime(row[2].ToString()).ToShortDateString());
                                textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                            }

                        }
                    }
                }
                // Set even when no row produced text, which leaves the box empty.
                this.textBoxWarnings.Text = textString;
                this.btnAccept.Select();
            }
        }

        /// <summary>
        /// Chooses columns and templates by type: 4 reads CodeID with employee and work-center
        /// columns, 1 and 2 read result codes 1 to 4 with week columns, and 3 reads result code 1
        /// with a deletion date; any other type changes nothing.
        /// </summary>
        private void SetWarnings(DataTable warningsTable, int type)
        {
            String textString = "";
            int counter = 0;
            string errorMessage = "";
            string beginDay = "";
            string endDay = "";
            string aDate = "";
            int errorCode = 0;
            // The current culture supplies the calendar, the week rule and the first weekday used
            // for every week number below.
            CultureInfo ci = CultureInfo.CurrentCulture;
            int currentWeek;
            // Unlike the other branches, type 4 writes the text only when there are rows, so a
            // null or empty table keeps the default text.
            if (type == 4)
            {
                if (warningsTable != null && warningsTable.Rows != null && warningsTable.Rows.Count > 0)
                {
                    foreach (DataRow row in warningsTable.Rows)
                    {
                        // Rows with an empty CodeID are skipped without using a number; only code
                        // 1 produces text, but every other non-empty code still advances the
                        // counter.
                        if (!String.IsNullOrEmpty(row["CodeID"].ToString()))
                        {
                            errorCode = Convert.ToInt32(row["CodeID"].ToString());
                            counter++;
                            if (errorCode == 1)
                            {
                                // $NAME$ is the first name and surname joined by one space, $DATE$
                                // comes from WarningDate and $CENTER$ from WarningWorkCenterName.
                                string wcName = row["WarningWorkCenterName"].ToString();
                                string empName = row["WarningEmpName"].ToString() + " " + row["WarningEmpSurname"].ToString();
                                // WarningStart and WarningEnd are parsed as well, so both must
                                // hold values Convert.ToDateTime accepts, or the row throws.
                                beginDay = Convert.ToDateTime(row["WarningStart"].ToString()).ToShortDateString();
                                endDay = Convert.ToDateTime(row["WarningEnd"].ToString()).ToShortDateString();
                                aDate = Convert.ToDateTime(row["WarningDate"].ToString()).ToShortDateString();
                                errorMessage = this.WarningsWorkCenterForm_lbl_lblRealityAlreadyCreated;
                                errorMessage = errorMessage.Replace("$NAME$", empName);
                                errorMessage = errorMessage.Replace("$DATE$", aDate);
                                errorMessage = errorMessage.Replace("$CENTER$", wcName);
                                textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                            }
                        }
                    }
                    this.textBoxWarnings.Text = textString;
                }
            }
            else
                if (type == 1 || type == 2)
                {
                    // Types 1 and 2 share one decoder: results 1 to 4 select the AlreadyClosed,
                    // UnableToClose, AlreadyOpened and UnableToOpen templates, each filled the
                    // same way.
                    if (warningsTable != null )
                    {       
                        // A non-null table with no rows clears the box; a null table keeps the
                        // default text.
                        if (warningsTable.Rows != null && warningsTable.Rows.Count > 0)
                        {
                            foreach (DataRow row in warningsTable.Rows)
                            {
                                if (!String.IsNullOrEmpty(row["result"].ToString()))
                                {
                                    errorCode = Convert.ToInt32(row["result"].ToString());
                                    counter++;
                                    if (errorCode == 1)
                                    {

                                        // $begin$ and $end$ receive beginWeek and endWeek as short
                                        // dates.
                                        errorMessage = WarningsWorkCenterForm_str_strSchedulingAlreadyClosed;
                                        beginDay = Convert.ToDateTime(row["beginWeek"].ToString()).ToShortDateString();
                                        endDay = Convert.ToDateTime(row["endWeek"].ToString()).ToShortDateString();                              
                                        errorMessage = errorMessage.Replace("$begin$", beginDay);
                                        errorMessage = errorMessage.Replace("$end$", endDay);
                                        // $week$ is the week of the year of beginWeek, recomputed
                                        // from its short-date string. With
                                        // CalendarWeekRule.FirstDay, for example, any date in the
                                        // week that holds 1 January gives 1, so the number depends
                                        // on the user's culture settings.
                                        currentWeek = ci.Calendar.GetWeekOfYear(Convert.ToDateTime(beginDay), ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                                        errorMessage = errorMessage.Replace("$week$", currentWeek.ToString());
                                        textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                                    }
                                    else
                                        if (errorCode == 2)
                                        {
                                            errorMessage = WarningsWorkCenterForm_str_strUnableToClose;
                                            beginDay = Convert.ToDateTime(row["beginWeek"].ToString()).ToShortDateString();
                                            endDay = Convert.ToDateTime(row["endWeek"].ToString()).ToShortDateString();
                                            errorMessage = errorMessage.Replace("$begin$", beginDay);
                                            errorMessage = errorMessage.Replace("$end$", endDay);
                                            currentWeek = ci.Calendar.GetWeekOfYear(Convert.ToDateTime(beginDay), ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                                            errorMessage = errorMessage.Replace("$week$", currentWeek.ToString());
                                            textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                                        }
                                        else
                                            if (errorCode == 3)
                                            {
                                                errorMessage = WarningsWorkCenterForm_str_strSchedulingAlreadyOpened;
                                                beginDay = Convert.ToDateTime(row["beginWeek"].ToString()).ToShortDateString();
                                                endDay = Convert.ToDateTime(row["endWeek"].ToString()).ToShortDateString();
                                                errorMessage = errorMessage.Replace("$begin$", beginDay);
                                                errorMessage = errorMessage.Replace("$end$", endDay);
                                                currentWeek = ci.Calendar.GetWeekOfYear(Convert.ToDateTime(beginDay), ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                                                errorMessage = errorMessage.Replace("$week$", currentWeek.ToString());
                                                textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                                            }
                                            else
                                                if (errorCode == 4)
                                                {
                                                    errorMessage = WarningsWorkCenterForm_str_strUnableToOpen;
                                                    beginDay = Convert.ToDateTime(row["beginWeek"].ToString()).ToShortDateString();
                                                    endDay = Convert.ToDateTime(row["endWeek"].ToString()).ToShortDateString();
                                                    errorMessage = errorMessage.Replace("$begin$", beginDay);
                                                    errorMessage = errorMessage.Replace("$end$", endDay);
                                                    currentWeek = ci.Calendar.GetWeekOfYear(Convert.ToDateTime(beginDay), ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                                                    errorMessage = errorMessage.Replace("$week$", currentWeek.ToString());
                                                    textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                                                }

                                }
                            }
                        }
                        this.textBoxWarnings.Text = textString;
                    }
                }
                else
                    if (type == 3)
                    {
                        // Type 3 handles only result 1; other non-empty results still advance the
                        // counter but add no line.
                        if (warningsTable != null )
                        {  
                            if (warningsTable.Rows != null && warningsTable.Rows.Count > 0)
                            {
                                foreach (DataRow row in warningsTable.Rows)
                                {
                                    if (!String.IsNullOrEmpty(row["result"].ToString()))
                                    {
                                        errorCode = Convert.ToInt32(row["result"].ToString());
                                        counter++;
                                        if (errorCode == 1)
                                        {
                                            errorMessage = WarningsWorkCenterForm_str_strSchedulingUnableToDelete;
                                            beginDay = Convert.ToDateTime(row["beginWeek"].ToString()).ToShortDateString();
                                            endDay = Convert.ToDateTime(row["endWeek"].ToString()).ToShortDateString();
                                            // $date$ takes the dateToDelete column, while $week$
                                            // is derived from beginWeek; endWeek is still parsed,
                                            // so it must hold a valid date.
                                            string beginDay_0 = Convert.ToDateTime(row["dateToDelete"].ToString()).ToShortDateString();
                                            errorMessage = errorMessage.Replace("$date$", beginDay_0);
                                            currentWeek = ci.Calendar.GetWeekOfYear(Convert.ToDateTime(beginDay), ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
                                            errorMessage = errorMessage.Replace("$week$", currentWeek.ToString());
                                            textString = textString + "\r\n" + counter.ToString() + ")  " + errorMessage;
                                        }

                                    }
                                }
                            }
                            // Same empty-table behavior as the branch for types 1 and 2.
                            this.textBoxWarnings.Text = textString;
                        }
                    }
        }

        /// <summary>
        /// Only closes the form; the warnings offer no other action.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
