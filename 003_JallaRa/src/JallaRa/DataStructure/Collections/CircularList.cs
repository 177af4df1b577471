/*
 * Keeps a list of items and an index into it, and moves that index forward or backward with
 * wrap-around so callers can step through the items in a loop. Next and Previous both move the
 * shared index and return the item it lands on. GetSlice reads from the index onward without
 * moving it. ToString and FromString turn the index and the items into one separated string and
 * back again, which is how the state is stored in a cookie elsewhere.
 */
using System;
using System.Collections.Generic;

namespace JallaRa.DataStructure.Collections
{
    /// <summary>
    /// Este tipo de colección funciona como una lista circular.
    /// Es decir, dada una lista [ValoresPosibles:int] = {1, 3, 2, 4, 5}
    /// es capaz de implementar las funciones Siguiente(), Anterior() y GetSlice(int length), 
    /// para implementar el paso por una determinada lista de items.
    /// Si se llega al final de la lista, el puntero vuelve a posicionarse 
    /// al principio de la lista.
    /// </summary>
    public class CircularList<T> where T: IComparable, IConvertible
    {
        private List<T> _list;
        /// <summary>
        /// Index of the current item, or -1 when nothing is selected. Add sets it to 0 while it is
        /// still -1, and Next from -1 also lands on 0.
        /// </summary>
        private int _selected;

        public List<T> List
        {
            get { return _list; }
            set { _list = value; }
        }

        public int? Selected
        {
            // Exposes the -1 marker as null, and assigning null writes -1 back.
            get { if (_selected > -1) return _selected; else return null; }
            set { _selected = value.HasValue ? value.Value : -1; }
        }

        public CircularList()
        {
            _list = new List<T>();
            _selected = -1;
        }

        /// <summary>
        /// Añadir un nuevo item
        /// </summary>
        public void Add(T item)
        {
            if (_list == null) _list = new List<T>();
            _list.Add(item);
            /// Si es el primer elemento que se añade
            /// se posiciona con el puntero en este primer elemento
            if (_selected == -1) _selected = 0;
        }

        /// <summary>
        /// Eliminar un determinado item
        /// </summary>
        public void Remove(T item)
        {
            // Only the first equal item is removed, and the selected index is left unchanged.
            if (_list != null && _list.Contains(item))
                _list.Remove(item);
        }

        /// <summary>
        /// Devuelve el siguiente item de la lista circular
        /// </summary>
        public T Next()
        {
            if (_list.Count > 0)
            {
                // With 5 items and index 4, (4 + 1) % 5 gives 0, so the walk wraps to the first
                // item. An empty list returns default(T) and leaves the index alone.
                _selected = (_selected + 1) % _list.Count;
                return _list[_selected];
            }
            else
                return default(T);
        }

        /// <summary>
        /// Devuelve el anterior item de la list circular
        /// </summary>
        public T Previous()
        {
            if (_list.Count > 0)
            {
                // C# % keeps the sign of its left operand, so Count is added before a second %.
                // With 5 items and index 0, (-1 % 5 + 5) % 5 gives 4, which is the last item.
                _selected = ((_selected - 1) % _list.Count + _list.Count) % _list.Count;
                return _list[_selected];
            }
            else
                return default(T);
        }

        /// <summary>
        /// Devuelve parte de una lista a partir del item seleccionado, 
        /// es decir, todos los items de la lista circular desde los actuales
        /// hasta una longitud máxima determinada por length
        /// </summary>
        public List<T> GetSlice(int length)
        {
            List<T> result = new List<T>();
            
            // The bound check keeps GetRange from throwing when the index is -1 or lies beyond the
            // items.
            if (_selected > -1 && _selected < _list.Count)
            {
                /// La cuenta total debe ser número del item seleccionado por la longitud deseada        
                result.AddRange(_list.GetRange(_selected, Math.Min(length, _list.Count - _selected)));

                // Counts how many items still have to come from the start once the tail is used.
                // With 5 items, index 3 and length 4, the tail gives items 3 and 4, this value is
                // 2, and items 0 and 1 are added, for 4 items in all.
                int numElementsRemaining = length - (_list.Count - _selected);
                if (numElementsRemaining > 0 && numElementsRemaining < _list.Count)
                {
                    result.AddRange(_list.GetRange(0, numElementsRemaining));
                }
            }
            return result;
        }

        public void SetValues(List<T> values)
        {
            // The old list object is cleared before the reference is swapped, so anyone still
            // holding it through List sees it emptied. The caller's list is then used directly,
            // not copied. The index is reset to 0 even when that list is empty.
            if (_list == null)
                _list = new List<T>();
            else
                _list.Clear();

            _list = values;
            _selected = 0;
        }

        public string ToString(char separator)
        {
            if (_list == null) _list = new List<T>();

            // Writes the index first and then each item, all joined by the separator. For example,
            // index 1 with items a and b gives 1~a~b for separator '~'. Items must not contain the
            // separator, or FromString splits them apart.
            string res = _selected.ToString() + separator;
            foreach (T item in _list)
            {
                res += item.ToString() + separator;
            }
            return res.Trim(separator);
        }

        public void FromString(string str, char separator)
        {
            if (!string.IsNullOrEmpty(str))
            {
                string[] separators = {separator.ToString()};
                // Empty pieces are dropped, so doubled separators do not create empty items.
                List<string> items = new List<string>(str.Split(separators, StringSplitOptions.RemoveEmptyEntries));
                if (items.Count > 0)
                {
                    int selected = 0;
                    // A first piece that is not a number leaves selected at 0.
                    int.TryParse(items[0], out selected);
                    // The index is set before the items are added, so Add's first-item rule only
                    // applies when the stored index is -1. Items are appended to any already
                    // present rather than replacing them.
                    _selected = selected;
                    for (int i = 1; i < items.Count; i++)
                    {
                        // Convert.ChangeType throws when a piece cannot be read as T.
                        T value = (T)Convert.ChangeType(items[i], typeof(T));
                        this.Add(value);
                    }
                }
            }
        }
    }
}
