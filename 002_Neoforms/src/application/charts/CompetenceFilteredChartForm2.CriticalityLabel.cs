/*
 * Maps each bubble's data value in the gap bubble chart to one of four localized criticality band
 * texts, as a chart label renderer nested in the chart form. The constructor loads the four texts
 * once from the "labels" resource assembly. The chart then calls ToString with each label's
 * context, which picks a band from the value using thresholds at 25, 50 and 75.
 */
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Primitives;
using Neo;
using System;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.Shared;
using Infragistics.UltraChart.Core.Data;
namespace Neo.forms.application.charts {
    public partial class CompetenceFilteredChartForm2 : Form {
        #region CriticalityLabel
        public class CriticalityLabel : IRenderLabel {
            //Importo los recursos que necesito
            private ResourceManager rm;
            /// <summary>
            /// Band texts, from lowest to highest value; a field stays null if its resource key is
            /// missing.
            /// </summary>
            string CompetenceFilteredChartForm_gapBubbleChart_CriticityBand0;
            string CompetenceFilteredChartForm_gapBubbleChart_CriticityBand1;
            string CompetenceFilteredChartForm_gapBubbleChart_CriticityBand2;
            string CompetenceFilteredChartForm_gapBubbleChart_CriticityBand3;

            /// <summary>
            /// Inicializo los labels
            /// </summary>
            void InitializeLabels() {
                // Assembly.Load throws if no "labels" assembly can be resolved, so construction
                // fails before any label is drawn.
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("labels");
                rm = new ResourceManager("labels", myAssembly);

                if (rm != null) {
                    CompetenceFilteredChartForm_gapBubbleChart_CriticityBand0 = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_CriticityBand0");
                    CompetenceFilteredChartForm_gapBubbleChart_CriticityBand1 = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_CriticityBand1");
                    CompetenceFilteredChartForm_gapBubbleChart_CriticityBand2 = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_CriticityBand2");
                    CompetenceFilteredChartForm_gapBubbleChart_CriticityBand3 = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_CriticityBand3");

                }
            }
            public CriticalityLabel() {
                InitializeLabels();
            }
            /// <summary>
            /// Funcion que se ejecuta al llenar los datos en el grafico de burbujas. Para ajustar los valores de las burbujas
            /// </summary>
            public string ToString(System.Collections.Hashtable context) {
                // Convert.ToInt32 rounds a fractional value to the nearest integer, with halves
                // going to even: 25.4 becomes 25 and falls in band 0, while 25.6 becomes 26 and
                // falls in band 1. A null value converts to 0.
                int temp = Convert.ToInt32(context["DATA_VALUE"]);
                string value;
                // A value of zero gets an empty label; negative values reach the first band
                // through the 25 check.
                if (temp == 0) {
                    value = "";
                } else if (temp <= 25) {
                    value = CompetenceFilteredChartForm_gapBubbleChart_CriticityBand0;
                } else if (temp <= 50) {
                    value = CompetenceFilteredChartForm_gapBubbleChart_CriticityBand1;
                } else if (temp <= 75) {
                    value = CompetenceFilteredChartForm_gapBubbleChart_CriticityBand2;
                } else {
                    // Any value above 75 gets the top band, for example 80.
                    value = CompetenceFilteredChartForm_gapBubbleChart_CriticityBand3;
                }
                return value;
            }
        }
        #endregion
    }
}
