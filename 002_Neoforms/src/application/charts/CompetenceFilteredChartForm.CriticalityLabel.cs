using System;
using System.Text;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Graphics;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Data.SQLCE;
using Infragistics.UltraChart.Data.OLEDB;
using Infragistics.UltraChart.Core.Layout;
using Infragistics.UltraChart.Layout.Core;
using Infragistics.Shared;
using System.Resources;
using System.Reflection;
using Infragistics.Win.UltraWinToolbars;

namespace Neo.forms.application.charts
{
    public partial class CompetenceFilteredChartForm : Form
    {
        /// <summary>
        /// Chart label renderer that maps a data value to one of four localized criticality texts.
        /// </summary>
        public class CriticalityLabel : IRenderLabel
        {
            #region Declarations
            private ResourceManager rm;

            private string CompetenceFilteredChartForm_gapBubbleChart_CriticityBand0;
            private string CompetenceFilteredChartForm_gapBubbleChart_CriticityBand1;
            private string CompetenceFilteredChartForm_gapBubbleChart_CriticityBand2;
            private string CompetenceFilteredChartForm_gapBubbleChart_CriticityBand3;
            #endregion

            #region Methods

            // we call this method to initialize our resource manager and give the it the resource content for the definition of labels
            private void InitializeLabels()
            {
                // Load our resource file, not easy to do in .NET, we need to use reflection
                Assembly asm = Assembly.Load("labels");

                // Once we've loaded the assembly we can create our resource manager
                rm = new ResourceManager("labels", asm);

                // GetString returns null for a key missing from every fallback culture, and
                // ToString then returns that null for its band.
                if (rm != null)
                {
                    //use the resource manager to get the labels - 
                    //we pass in the resource key for each label and it returns the Language
                    //specific label dedending on which thread it is executing in.
                    CompetenceFilteredChartForm_gapBubbleChart_CriticityBand0 = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_CriticityBand0");
                    CompetenceFilteredChartForm_gapBubbleChart_CriticityBand1 = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_CriticityBand1");
                    CompetenceFilteredChartForm_gapBubbleChart_CriticityBand2 = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_CriticityBand2");
                    CompetenceFilteredChartForm_gapBubbleChart_CriticityBand3 = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_CriticityBand3");
                }
            }
            #endregion Methods

            #region Constructor

            /// <summary>
            /// Labels are read once, in the constructing thread's UI culture, so a later culture
            /// change does not affect this instance. If the "labels" assembly cannot be loaded,
            /// construction throws.
            /// </summary>
            public CriticalityLabel()
            {
                //initialize our labels
                InitializeLabels();
            }
            #endregion Constructor

            #region IRenderLabel Members
            public string ToString(Hashtable context)
            {
                // Convert.ToInt32 rounds fractions to the nearest integer, halves to even, so 25.4
                // falls in the first band and 25.6 in the second. A missing DATA_VALUE key yields
                // null, which converts to 0.
                int dataValue = Convert.ToInt32(context["DATA_VALUE"]);

                // Upper bounds are inclusive: 1-25, 26-50, 51-75, then anything above 75. Negative
                // values also land in the first band, and values above 100 land in the last.
                if (dataValue == 0)
                {
                    return "";
                }
                else if (dataValue <= 25)
                {
                    return CompetenceFilteredChartForm_gapBubbleChart_CriticityBand0;
                }
                else if (dataValue <= 50)
                {
                    return CompetenceFilteredChartForm_gapBubbleChart_CriticityBand1;
                }
                else if (dataValue <= 75)
                {
                    return CompetenceFilteredChartForm_gapBubbleChart_CriticityBand2;
                }
                else
                {
                    return CompetenceFilteredChartForm_gapBubbleChart_CriticityBand3;
                }
            }
            #endregion IRenderLabel Members
        }
    }

}
