/*
 * Keeps per-form page state and persists it in one browser cookie named by the form code. The
 * state includes the selected node, tab, filter and page, the expanded and collapsed nodes, a list
 * of item codes and the page size. Load reads the cookie through CookieTools into the fields, and
 * Save writes every field back as a subkey, so the form code must be set before either is called.
 * Between those calls, callers read and change the fields through the properties and through
 * helpers that parse the filter string and the comma-separated ListData.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using JallaRa.DataStructure.Collections;

namespace JallaRa.Web
{
    public class SessionStructure
    {
        public SessionStructure()
        {
        }

        public SessionStructure(string formCode)
        {
            _formCode = formCode;
            // Loads straight away, so the fields reflect whatever cookie the current request
            // carries for this code.
            Load();
        }

        #region SAVE/LOAD methods

        public void Save()
        {
            NameValueCollection parameters = new NameValueCollection();
            // Every subkey name comes from a Properties member name, so renaming a member changes
            // the stored key and older cookies lose that value.
            parameters.Add(Properties.UserID.ToString(), _userID);
            parameters.Add(Properties.UserIP.ToString(), _userIP);
            parameters.Add(Properties.SelectedNode.ToString(), _selectedNode);
            parameters.Add(Properties.SelectedTab.ToString(), _selectedTab);
            parameters.Add(Properties.SelectedFilter.ToString(), _selectedFilter);
            parameters.Add(Properties.SelectedPageIndex.ToString(), _selectedPageIndex);
            parameters.Add(Properties.ExpandedNodes.ToString(), _expandedNodes);
            parameters.Add(Properties.CollapsedNodes.ToString(), _collapsedNodes);
            parameters.Add(Properties.ListData.ToString(), _listData);
            parameters.Add(Properties.PageSize.ToString(), _pageSize);
            // The circular list is flattened to index~item~item so it fits in one subkey, and Load
            // reverses this.
            parameters.Add(Properties.ListDataIDs.ToString(), _listDataIDs.ToString(CONSTANTS.SEPARATORS.LISTDATAIDS));

            // Writes to the current HTTP context, so Save only works while a request is being
            // handled.
            CookieTools.Set(HttpContext.Current, _formCode, parameters);
        }

        public void Load()
        {
            // A fresh list is created first because FromString appends to any items already
            // present.
            _listDataIDs = new CircularList<string>();
            NameValueCollection parameters = CookieTools.Get(HttpContext.Current, _formCode);

            // Missing subkeys become empty strings, so no string field is left null after Load.
            _userID = parameters[Properties.UserID.ToString()] ?? "";
            _userIP = parameters[Properties.UserIP.ToString()] ?? "";
            _selectedNode = parameters[Properties.SelectedNode.ToString()] ?? "";
            _selectedTab = parameters[Properties.SelectedTab.ToString()] ?? "";
            _selectedFilter = parameters[Properties.SelectedFilter.ToString()] ?? "";
            _selectedPageIndex = parameters[Properties.SelectedPageIndex.ToString()] ?? "";
            _expandedNodes = parameters[Properties.ExpandedNodes.ToString()] ?? "";
            _collapsedNodes = parameters[Properties.CollapsedNodes.ToString()] ?? "";
            _listData = parameters[Properties.ListData.ToString()] ?? "";
            // When the subkey is missing, FromString receives null and leaves the list empty with
            // no selection.
            _listDataIDs.FromString(parameters[Properties.ListDataIDs.ToString()], CONSTANTS.SEPARATORS.LISTDATAIDS);
            _pageSize = parameters[Properties.PageSize.ToString()] ?? "";
        }

        public void Remove()
        {
            CookieTools.Remove(HttpContext.Current, _formCode);
        }

        public static void RemoveAllByApplication(string applicationName)
        {
            // Passing CONSTANTS.SYVONIA.QEMP.APPLICATIONNAME removes every cookie named by the
            // CODE constants, since they all contain that prefix.
            CookieTools.RemoveAllByApplication(HttpContext.Current, applicationName);
        }

        #endregion

        #region AUX methods

        /// <summary>
        /// Busca un filtro X dentro del SelectedFilter y le asigna un valor Y.
        /// Si no lo encuentra, lo añade al final de SelectedFilter.
        /// Estructura para poder añadir filtros:
        /// cada filtro es cada string que vaya troceado por "#",
        /// y el resto de la cadena será el valor del filtro
        /// todo del tipo Filtro1 [espacio] : [espacio] Valor1 codificado
        /// </summary>
        public void AddValueToSelectedFilter(string filter, string value)
        {
            // The filter string has the form name:value#name:value. Names are compared after
            // trimming spaces from the part before the first ':'.
            List<string> filtersList = new List<string>();

            if (!string.IsNullOrEmpty(_selectedFilter))
                filtersList = new List<string>(_selectedFilter.Split('#'));

            int filterPosition = 0;
            bool exists = false;

            foreach (string module in filtersList)
            {
                string currentFilter = module.Split(':')[0];
                if (currentFilter.Trim(' ') == filter)
                {
                    exists = true;
                    break;
                }
                filterPosition++;
            }

            if (!exists)
            {
                filtersList.Add(filter + ":" + value);
            }
            else
            {
                // An existing entry is removed and the new one appended, so an update moves it to
                // the end: a:1#b:2 with a set to 3 becomes b:2#a:3. Values must not contain '#' or
                // ':', or later reads split them wrongly.
                filtersList.RemoveAt(filterPosition);
                filtersList.Add(filter + ":" + value);
            }

            _selectedFilter = string.Join("#", filtersList.ToArray());
        }

        public void RemoveValueToSelectedFilter(string filter)
        {
            List<string> filtersList = new List<string>();

            if (!string.IsNullOrEmpty(_selectedFilter))
                filtersList = new List<string>(_selectedFilter.Split('#'));

            int filterPosition = 0;

            foreach (string module in filtersList)
            {
                string currentFilter = module.Split(':')[0];
                if (currentFilter.Trim(' ') == filter)
                {
                    // The break right after RemoveAt is required, because changing the list while
                    // the foreach continues would throw. Only the first matching entry is removed.
                    filtersList.RemoveAt(filterPosition);
                    break;
                }
                filterPosition++;
            }

            // An empty list joins to an empty string.
            _selectedFilter = string.Join("#", filtersList.ToArray());
        }

        /// <summary>
        /// Busca un filtro X dentro del SelectedFilter y recupera su contenido.
        /// Estructura para poder obtener filtros:
        /// cada filtro es cada string que vaya troceado por "#",
        /// y el resto de la cadena será el valor del filtro
        /// todo del tipo Filtro1 [espacio] : [espacio] Valor1 codificado
        /// </summary>
        public string GetValueFromSelectedFilter(string filter)
        {
            List<string> filtersList = new List<string>();

            if (!string.IsNullOrEmpty(_selectedFilter))
                filtersList = new List<string>(_selectedFilter.Split('#'));

            foreach (string module in filtersList)
            {
                // The value returned is the piece between the first and second ':', so sort : name
                // yields " name" with its leading space kept.
                List<string> moduleFilters = new List<string>(module.Split(':'));
                if (moduleFilters != null && moduleFilters.Count > 0)
                {
                    string currentFilter = moduleFilters[0];
                    if (currentFilter.Trim(' ') == filter)
                        /// Si se encuentra el filtro, se devuelve su valor
                        return moduleFilters[1].ToString();
                }
            }

            // An unknown filter, or an empty SelectedFilter, gives the empty string.
            return "";
        }

        /// <summary>
        /// Transforma la cadena guardada sobre el ListData en una lista de cadenas
        /// </summary>
        public List<string> GetListStringFromListData()
        {
            return GetListStringFromListData(",");
        }
        public List<string> GetListStringFromListData(string separatorChar)
        {
            List<string> result = new List<string>();
            if (!string.IsNullOrEmpty(_listData))
            {
                string[] separators = { separatorChar };
                // Empty entries are dropped, so 5,,8, gives two items.
                result = new List<string>(_listData.Split(separators, StringSplitOptions.RemoveEmptyEntries));
            }
            return result;
        }

        public int GetItemPositionFromListData(string item)
        {
            List<string> currentListData = GetListStringFromListData();
            // Returns the zero-based position, or -1 when the item is absent.
            return currentListData.IndexOf(item);
        }

        public int GetNextItemFromListData(int currentData)
        {
            int result = 0;

            List<string> currentListData = GetListStringFromListData();
            // The number is compared as text, so an entry must match its ToString form exactly;
            // for example, " 8" does not match 8.
            int pos = currentListData.IndexOf(currentData.ToString());

            // When currentData is absent, IndexOf gives -1 and the increment makes it 0, so the
            // first item is returned. With 5,8,13 and 13, the position becomes 3 and wraps to 0,
            // returning 5.
            pos++;
            if (currentListData != null && currentListData.Count > 0)
            {
                if (pos >= 0 && pos < currentListData.Count)
                    int.TryParse(currentListData[pos], out result);
                else if (pos >= currentListData.Count)
                {
                    pos = 0;
                    int.TryParse(currentListData[pos], out result);
                }
            }

            return result;
        }

        public int GetPreviousItemFromListData(int currentData)
        {
            int result = 0;

            List<string> currentListData = GetListStringFromListData();            
            int pos = currentListData.IndexOf(currentData.ToString());
            
            // An absent currentData gives -1 and then -2, while the first item gives -1; both go
            // to the last item. With 5,8,13 and 5, the result is 13.
            pos--;
            if (currentListData != null && currentListData.Count > 0)
            {
                if (pos < 0)
                {
                    pos = (currentListData.Count - 1);
                    int.TryParse(currentListData[pos], out result);
                }
                else if (pos >= 0 && pos < currentListData.Count)
                    int.TryParse(currentListData[pos], out result);
            }

            return result;
        }

        public int GetNumItemsListData()
        {
            int result = 0;
            // Counts only non-empty entries, the same ones the other ListData helpers see.
            if (!string.IsNullOrEmpty(ListData))
            {
                List<string> currentListData = GetListStringFromListData();
                return currentListData.Count;
            }
            return result;
        }

        public string FormCode
        {
            get { return _formCode; }
            set { _formCode = value; }
        }

        public string SelectedNode
        {
            get { return _selectedNode; }
            set { _selectedNode = value; }
        }

        public string SelectedTab
        {
            get { return _selectedTab; }
            set { _selectedTab = value; }
        }

        public string SelectedFilter
        {
            get { return _selectedFilter; }
            set { _selectedFilter = value; }
        }

        public string SelectedPageIndex
        {
            get { return _selectedPageIndex; }
            set { _selectedPageIndex = value; }
        }

        public string ExpandedNodes
        {
            get { return _expandedNodes; }
            set { _expandedNodes = value; }
        }

        public string CollapsedNodes
        {
            get { return _collapsedNodes; }
            set { _collapsedNodes = value; }
        }

        public string ListData
        {
            get { return _listData; }
            set { _listData = value; }
        }

        /// <summary>
        /// Es una lista circular de los códigos de oferta (con su primary key para poder
        /// buscar la oferta de la base de datos) que han salido a consulta en el listview
        /// donde la que está marcada es la oferta que se está consultando en ese momento.
        /// 
        /// Se utiliza fundamentalmente para poder pasar de una oferta a otra dentro de la misma
        /// lista de ofertas, cuando ésta ha sido procedente de por ejemplo un listview.
        /// </summary>
        public CircularList<string> ListDataIDs
        {
            get { return _listDataIDs; }
            set { _listDataIDs = value; }
        }

        public string PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        public string UserIP
        {
            get { return _userIP; }
            set { _userIP = value; }
        }
        #endregion

        #region fields and properties

        /// <summary>
        /// Only Save and Load touch this field; it has no public property.
        /// </summary>
        private string _userID;
        private string _userIP;
        private string _formCode;
        private string _selectedNode;
        private string _selectedTab;
        private string _selectedFilter;
        private string _selectedPageIndex;
        private string _expandedNodes;
        private string _collapsedNodes;
        private string _listData;
        private string _pageSize;
        /// <summary>
        /// Initialised here so an instance built with the default constructor has a usable empty
        /// list before any Load.
        /// </summary>
        private CircularList<string> _listDataIDs = new CircularList<string>();

        public enum Properties
        {
            /// <summary>
            /// Member names are the cookie subkey names written by Save and read by Load.
            /// </summary>
            UserID, UserIP, SelectedNode, SelectedTab, SelectedFilter, SelectedPageIndex, ExpandedNodes, CollapsedNodes, ListData, ListDataIDs, PageSize
        }

        public struct CONSTANTS
        {
            public struct FILTERVALUES
            {
                public const string GRIDSORTEXPRESSION = "gridsortexpression";
                public const string GRIDSORTORDER = "gridsortorder";
                public const string SELECTEDOPTION = "selected";
            }
            
            /// <summary>
            /// Estos son los códigos de sesión en llos que se guardará la variable de sesión concreta
            /// </summary>
            public struct SYVONIA
            {
                public struct QEMP
                {
                    public const string APPLICATIONNAME = "ralnorel.";

                    public struct CODE
                    {
                        public const string RECSUBCV = APPLICATIONNAME + "recruitersubscribedcv";
                        public const string SEARCHOFF = APPLICATIONNAME + "searchoffers";
                        public const string DEFAULT = APPLICATIONNAME + "default";
                        public const string LOGIN = APPLICATIONNAME + "login";
                    }
                }
            }

            ///
            // Separadores
            //
            public struct SEPARATORS
            {
                /// <summary>
                /// Must not appear inside any ListDataIDs item, because it splits the stored list.
                /// </summary>
                public const char LISTDATAIDS = '~';
            }
        }
        #endregion
    }
}
