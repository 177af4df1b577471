// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the types and members the code uses.
using System;
using System.Collections.Generic;

namespace Infragistics.Shared
{
    /// <summary>Holds replacement texts for the controls' own strings (the code localises them through it).</summary>
    public class ResourceCustomizer
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public void SetCustomizedString(string name, string value) { strings[name] = value; }
        public string GetCustomizedString(string name) { string s; return strings.TryGetValue(name, out s) ? s : null; }
        public void ResetAllCustomizedStrings() { strings.Clear(); }
    }

    /// <summary>Base of the keyed sub-objects (columns, tools, tabs...).</summary>
    public class KeyedSubObjectBase
    {
        public virtual string Key { get; set; }
        public object Tag { get; set; }
    }

    public class PropChangeInfo
    {
        public PropChangeInfo(object source, object propId) { Source = source; PropId = propId; }
        public object Source { get; private set; }
        public object PropId { get; private set; }
    }

    public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);
}
