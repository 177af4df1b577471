// Part of the ILOG Gantt stand-in: evaluates the small text expressions the project gives to bar tooltips and
// bar texts, e.g. "'Name' + ' : ' + ((Name != '')? Name : ID) + '\n' + {StartTime:d}" or "Reservations".
using System;
using System.ComponentModel;
using System.Text;

namespace ILOG.Views.Gantt.Windows.Forms
{
    /// <summary>
    /// 'text' literals (with \n), property names, {Property:format}, + (joins text), == and !=, the
    /// conditional c ? a : b, and parentheses.
    /// </summary>
    internal class Expression
    {
        private readonly string _s;
        private readonly object _target;
        private int _p;

        private Expression(string s, object target) { _s = s; _target = target; }

        public static string Evaluate(string expression, object target)
        {
            if (string.IsNullOrEmpty(expression) || target == null) return "";
            try
            {
                object v = new Expression(expression, target).Conditional();
                return v == null ? "" : v.ToString();
            }
            catch (FormatException) { return expression; }
        }

        public static object GetProperty(object target, string name)
        {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(target)[name];
            return pd == null ? null : pd.GetValue(target);
        }

        private object Conditional()
        {
            object c = Comparison();
            if (!Take("?")) return c;
            object a = Conditional();
            if (!Take(":")) throw new FormatException();
            object b = Conditional();
            return (c is bool && (bool)c) ? a : b;
        }

        private object Comparison()
        {
            object a = Sum();
            if (Take("==")) return Text(a) == Text(Sum());
            if (Take("!=")) return Text(a) != Text(Sum());
            return a;
        }

        private object Sum()
        {
            object a = Primary();
            while (Take("+")) a = Text(a) + Text(Primary());
            return a;
        }

        private object Primary()
        {
            Skip();
            if (_p >= _s.Length) throw new FormatException();
            char c = _s[_p];
            if (c == '(')
            {
                _p++;
                object v = Conditional();
                if (!Take(")")) throw new FormatException();
                return v;
            }
            if (c == '\'')
            {
                StringBuilder sb = new StringBuilder();
                for (_p++; _p < _s.Length && _s[_p] != '\''; _p++)
                {
                    if (_s[_p] == '\\' && _p + 1 < _s.Length) { _p++; sb.Append(_s[_p] == 'n' ? '\n' : _s[_p]); }
                    else sb.Append(_s[_p]);
                }
                _p++;
                return sb.ToString();
            }
            if (c == '{')
            {
                int end = _s.IndexOf('}', _p);
                if (end < 0) throw new FormatException();
                string[] parts = _s.Substring(_p + 1, end - _p - 1).Split(new char[] { ':' }, 2);
                _p = end + 1;
                object v = GetProperty(_target, parts[0].Trim());
                IFormattable f = v as IFormattable;
                return f != null && parts.Length > 1 ? f.ToString(parts[1], null) : v;
            }
            int start = _p;
            while (_p < _s.Length && (char.IsLetterOrDigit(_s[_p]) || _s[_p] == '_' || _s[_p] == '.')) _p++;
            if (start == _p) throw new FormatException();
            return GetProperty(_target, _s.Substring(start, _p - start));
        }

        private static string Text(object v) { return v == null ? "" : v.ToString(); }

        private void Skip() { while (_p < _s.Length && char.IsWhiteSpace(_s[_p])) _p++; }

        private bool Take(string token)
        {
            Skip();
            if (string.CompareOrdinal(_s, _p, token, 0, token.Length) != 0) return false;
            _p += token.Length;
            return true;
        }
    }
}
