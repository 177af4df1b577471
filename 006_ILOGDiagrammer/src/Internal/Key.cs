/*
 * Parses and checks a license key made of a "LICENSE <site>" first line followed by
 * space-separated fields: key type, feature, version, expiration date or NEVER, a code, and an
 * optional key and argument. The constructor does all the work and throws FormatException on any
 * malformed field or rule breach. It compares the code with the one Crypt computes through a type
 * in an assembly that is loaded once from an embedded resource. Afterwards it pulls an "options:"
 * clause out of the trailing text and turns it into a linked list for HasOption. The other
 * properties only read fields that are set during construction, plus the current date and the
 * machine host ID.
 */
using System;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Text;
using ILOG.Diagrammer.Util;
using System.ComponentModel;

namespace ILOG.Diagrammer.Internal
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class Key
    {

        /// <summary>
        /// The value is cast to int and passed to the verification type in Crypt, so reordering
        /// members changes the computed code.
        /// </summary>
        enum KeyType
        {
            ILM_SITEKEY = 0,
                ILM_EVALKEY,
                ILM_RUNTIMEKEY,
                ILM_NODEKEY,
                ILM_RUNTIMENODEKEY
        };

        private KeyType _keyType;
        private System.DateTime _expirationDate;
        private double _version;
        private Option _options;
        private string _licenseText;
        /// <summary>
        /// String.Empty defaults keep the accessors non-null when a key has no optional key or
        /// argument.
        /// </summary>
        private string _siteName = String.Empty;
        private string _optionalKey = String.Empty;
        private string _optionalArg = String.Empty;
        private bool _expires = true;
        private string _feature = String.Empty;
        private string _code = String.Empty;

        /// <summary>
        /// Every field must end with a space up to the date, so a line such as "RUNTIME Feat 1.0
        /// NEVER CODE" is the shortest valid second part.
        /// </summary>
        public Key(string str)
        {
            // The text is stored before tabs are replaced, so ToString and ToStrings return
            // exactly what was passed in.
            _licenseText = str;

            if (str == null)
            {
                throw new FormatException();
            }

            // Replacing tabs lets the field splitting below look only for single spaces.
            str = str.Replace("\t", " ");

            if (!str.StartsWith("LICENSE"))
                throw new FormatException();
            int index = str.IndexOf("\n", 0);

            if (index == -1)
                throw new FormatException();

            // Seven characters skip the "LICENSE" prefix; the site name is the rest of the first
            // line, trimmed.
            _siteName = str.Substring(7, index - 7).Trim();
            // TrimStart with an empty array trims white space, so runs of blanks between fields
            // are tolerated.
            str = str.Substring(index + 1).TrimStart(new Char[0]);
            index = str.IndexOf(" ");

            if (index == -1)
                throw new FormatException();
            String type = str.Substring(0, index);
            _keyType = KeyTypeFromString(type);
            str = str.Substring(index).TrimStart(new Char[0]);
            index = str.IndexOf(" ");

            if (index == -1)
                throw new FormatException();
            _feature = str.Substring(0, index);
            str = str.Substring(index).TrimStart(new Char[0]);
            index = str.IndexOf(" ");

            if (index == -1)
                throw new FormatException();
            String release = str.Substring(0, index);
            // Invariant culture makes "1.5" parse the same under any locale; a non-numeric release
            // throws FormatException from double.Parse.
            _version = double.Parse(release, CultureInfo.InvariantCulture);
            str = str.Substring(index).TrimStart(new Char[0]);
            index = str.IndexOf(" ");

            if (index == -1)
                throw new FormatException();
            String date_code = str.Substring(0, index);

            // A NEVER key stores DateTime.MinValue, which Expired and DateQuantieme ignore because
            // _expires is false.
            if (date_code.Equals("NEVER"))
            {
                _expires = false;
                _expirationDate = System.DateTime.MinValue;
            }
            else
            {
                _expires = true;
                _expirationDate = StringToDate(date_code);
            }

            str = str.Substring(index).TrimStart(new Char[0]);
            index = str.IndexOf(" ");

            if (index == -1)
            {
                _code = str;
                _code = _code.Trim();
            }
            else
            {
                // Example: if the remainder is "CODE abc123 , options: x", the code becomes
                // "CODE", the optional key becomes "abc123", the loop stops at the space, and the
                // optional argument becomes ", options: x".
                _code = str.Substring(0, index).Trim();
                str = str.Substring(index).Trim();
                StringBuilder sb = new StringBuilder();

                index = 0;

                while (index < str.Length)
                {
                    char c = str[index];
                    if ((c >= 'a' && c <= 'z') ||
                        (c >= 'A' && c <= 'Z') ||
                        (c >= '0' && c <= '9'))
                    {
                        sb.Append(c);
                    }
                    else
                    {
                        break;
                    }
                    index++;
                }

                _optionalKey = sb.ToString();

                if (index < str.Length)
                {
                    str = str.Substring(index);
                    _optionalArg = str.Trim();
                }
            }

            // This check must run after every field is parsed, because Crypt passes all of them to
            // the verification type. Crypt failures surface as a plain Exception, not
            // FormatException.
            if (!_code.Equals(Crypt()))
                throw new FormatException();

            // An evaluation key has to carry a real expiration date.
            if ((_keyType == KeyType.ILM_EVALKEY)
                && (_expires == false))
                throw new FormatException();
            // A node key needs the optional key, because ValidHostID compares it with the host ID.
            if ((_keyType == KeyType.ILM_NODEKEY)
                && (_optionalKey.Length == 0))
                throw new FormatException();

            // Gives null when no options clause exists, which HasOption treats as an empty list.
            _options = ParseOptionsString(GetOptionString());
        }

        /// <summary>
        /// Builds the list with the newest option at its head, so "a=2 b" yields b(1) followed by
        /// a(2). Options are separated by whitespace, and a comma or the end of the string finishes
        /// the list.
        /// </summary>
        private static Option ParseOptionsString(string optionString) 
        {
            Option optionlist = null;

            if (optionString == null
                || optionString.Length == 0)
            {
                return null;
            }
            int index, len = optionString.Length;
            index = 0;

            while (true)
            {
                StringBuilder buf = new StringBuilder();
                Option tail = optionlist;

                while (index < len && (optionString[index] == ' ' || optionString[index] == '\t'))
                {
                    index++;
                }

                if (index >= len)
                {
                    return optionlist;
                }

                optionlist = new Option();
                optionlist.next = tail;
                // An option written without "=number" counts as present with value 1.
                optionlist.value = 1;

                while (index < len && ((optionString[index] >= 'A' && optionString[index] <= 'Z')
                    || (optionString[index] >= 'a' && optionString[index] <= 'z')
                    || (optionString[index] >= '0' && optionString[index] <= '9')
                    || optionString[index] == '_' || optionString[index] == '.' || optionString[index] == '-'
                    || optionString[index] == '/'))
                {
                    buf.Append(optionString[index]);
                    index++;
                }

                optionlist.name = buf.ToString();

                while ((index < len) && (optionString[index] == ' ' || optionString[index] == '\t'))
                {
                    index++;
                }

                if (index < len && optionString[index] == '=')
                {
                    buf = new StringBuilder();
                    index++;

                    while ((index < len) && (optionString[index] == ' ' || optionString[index] == '\t'))
                    {
                        index++;
                    }

                    if (index < len && (optionString[index] == '+' || optionString[index] == '-'))
                    {
                        buf.Append(optionString[index]);
                        index++;
                    }

                    while (index < len && ((optionString[index] >= '0') && (optionString[index] <= '9')))
                    {
                        buf.Append(optionString[index]);
                        index++;
                    }

                    // If the number is empty, a bare sign or out of Int32 range, the exception is
                    // swallowed and the value stays 1.
                    try
                    {
                        optionlist.value = Int32.Parse(buf.ToString(), CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                    }
                }

                if ((index >= len) || (optionString[index] == ','))
                {
                    return optionlist;
                }

                // Any other character ends parsing with FormatException.
                if (!((optionString[index] >= 'A' && optionString[index] <= 'Z')
                    || (optionString[index] >= 'a' && optionString[index] <= 'z')
                    || (optionString[index] >= '0' && optionString[index] <= '9')
                    || optionString[index] == '_'
                    || optionString[index] == '.'
                    || optionString[index] == '-'
                    || optionString[index] == '/'
                    || optionString[index] == '+'
                    || optionString[index] == ' '
                    || optionString[index] == '\t'))
                {
                    break;
                }
            }
            throw new FormatException();
        }

        /// <summary>
        /// Finds "options" preceded, ignoring blanks, by a comma and followed by a colon, and
        /// returns the text up to the next comma. For ", options: a=2 b, other" that gives "a=2 b".
        /// A match without the leading comma makes the search resume one character later.
        /// </summary>
        private string GetOptionString()
        {
            string arg;
            if (_keyType == KeyType.ILM_EVALKEY)
            {
                // For evaluation keys, the alphanumeric run that the constructor split off as the
                // optional key is joined back on, so an options clause is searched across both
                // parts.
                arg = _optionalKey + " " + _optionalArg;
            }
            else
            {
                arg = _optionalArg;
            }

            int start;
            int index;

            start = 0;
            while ((index = arg.IndexOf("options", start)) != -1)
            {
                int end;
                end = index;
                end--;
                while (end >= 0)
                {
                    if ((arg[end] == ' ') || (arg[end] == '\t'))
                    {
                        end--;
                    }
                    else
                    {
                        break;
                    }
                }

                if (end >= 0 && (arg[end] == ','))
                {
                    end = index + 7;

                    while ((arg[end] == ' ') || (arg[end] == '\t'))
                    {
                        end++;
                    }
                    if (arg[end] == ':')
                    {
                        StringBuilder buf = new StringBuilder();
                        int j;
                        end++;
                        while ((arg[end] == ' ') || (arg[end] == '\t'))
                        {
                            end++;
                        }
                        j = 0;
                        while ((end < arg.Length) && (arg[end] != ','))
                        {
                            buf.Append(arg[end]);
                            end++;
                            j++;
                        }
                        return buf.ToString();
                    }
                }
                start = index + 1;
            }
            // An empty result makes ParseOptionsString return null.
            return String.Empty;
        }

        public override string ToString()
        {
            return _licenseText;
        }

        public string[] ToStrings()
        {
            // Splits only on '\n', so any '\r' stays at the end of each line.
            return _licenseText.Split(new char[] { '\n' });
        }

        public string Type
        {
            get
            {
                switch (_keyType)
                {
                    case KeyType.ILM_EVALKEY:
                        return "EVAL";
                    case KeyType.ILM_NODEKEY:
                        return "NODE";
                    case KeyType.ILM_SITEKEY:
                        return "SITE";
                    case KeyType.ILM_RUNTIMEKEY:
                        return "RUNTIME";
                    case KeyType.ILM_RUNTIMENODEKEY:
                        return "RTNODE";
                    default:
                        return "XXX";
                }
            }
        }

        /// <summary>
        /// Walks from the head, so when a name appears twice the later one in the key wins. A
        /// missing option reports value 1 and false.
        /// </summary>
        public bool HasOption(string name, out int value)
        {
            Option o = _options;

            while (o != null)
            {
                if (o.name.Equals(name))
                {
                    value = o.value;
                    return true;
                }
                o = o.next;
            }
            value = 1;

            return false;
        }

        public bool Expires
        {
            get { return _expires; }
        }

        public System.DateTime ExpirationDate
        {
            get { return _expirationDate; }
        }

        public string KeyCode
        {
            get { return _code; }
        }

        public string SiteName
        {
            get { return _siteName; }
        }

        public string Product
        {
            get { return _feature; }
        }

        public double ProductVersion
        {
            get { return _version; }

        }

        public string OptionalArg
        {
            get { return _optionalArg; }
        }

        public string OptionalKey
        {
            get { return _optionalKey; }
        }

        public bool IsEvaluation
        {
            get { return (_keyType == KeyType.ILM_EVALKEY); }
        }

        public bool IsRuntime
        {
            get { return (_keyType == KeyType.ILM_RUNTIMEKEY); }
        }

        public bool IsRuntimeNode
        {
            get { return (_keyType == KeyType.ILM_RUNTIMENODEKEY); }
        }

        public bool Expired
        {
            get
            {
                // The comparison uses >=, so a key is already expired on its expiration day.
                return _expires && System.DateTime.Today >= _expirationDate;
            }

        }

        /// <summary>
        /// Only node keys are checked. Both sides are upper-cased with the invariant culture, so
        /// hex case differences in the host ID do not matter.
        /// </summary>
        public bool ValidHostID
        {
            get
            {
                if (_keyType!=KeyType.ILM_NODEKEY) 
                    return true;

                String hid = UnsafeNativeMethods.GetHostID().ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                String key = _optionalKey.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                return (hid==key);
            }

        }

        /// <summary>
        /// Expects digits for the day, a dash, a case-sensitive three-letter month found in months,
        /// a dash, then digits for the year. Characters after the year digits are ignored. An
        /// impossible day, such as 31 for a 30-day month, makes the DateTime constructor throw
        /// ArgumentOutOfRangeException rather than FormatException.
        /// </summary>
        private static DateTime StringToDate(String str)
        {
            int i;
            int day, month, year, mno;
            int intermediate = 0;
            string month_str = String.Empty;
            int len = str.Length;

            for (i = 0; i < len; i++)
            {
                if (str[i] == '-') break;
                if (!Char.IsDigit(str[i]))
                    throw new FormatException();
                intermediate = intermediate * 10 + (str[i] - '0');
            }
            day = intermediate;

            if (str[i] != '-')
                throw new FormatException();

            i++;
            int j = 0;

            for (; i < len; i++)
            {
                if (str[i] == '-') break;
                month_str += (str[i]);
                j++;
            }

            mno = MonthToInt(month_str);

            if (str[i] != '-')
                throw new FormatException();

            intermediate = 0;
            i++;
            for (; i < len; i++)
            {
                if (!Char.IsDigit(str[i]))
                    break;
                intermediate = intermediate * 10 + str[i] - '0';
            }
            year = intermediate;

            // MonthToInt is zero-based, so one is added for DateTime.
            return new DateTime(year, mno + 1, day);

        }
        /// <summary>
        /// The array index is the month number minus one.
        /// </summary>
        private static String[] months = new String[]{"Jan",
                                               "Feb", "Mar", "Apr", "May", "Jun",
                                               "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};

        private static int MonthToInt(String str)
        {
            int i;

            for (i = 0; i < months.Length; i++)
            {
                if (months[i].Equals(str))
                    return i;
            }

            throw new FormatException();
        }

        /// <summary>
        /// Packs a date into one increasing integer, with 372 being 12 times 31. Year 10, month 3,
        /// day 5 gives 3720 + 62 + 5 = 3787. Keys that never expire give 0.
        /// </summary>
        private int DateQuantieme
        {
            get
            {
                if (!_expires) return 0;

                return _expirationDate.Year * 372 + (_expirationDate.Month - 1) * 31 + _expirationDate.Day;
            }
        }

        private static KeyType KeyTypeFromString(string type)
        {
            if (type.Equals("EVAL"))
                return KeyType.ILM_EVALKEY;
            if (type.Equals("NODE"))
                return KeyType.ILM_NODEKEY;
            if (type.Equals("SITE"))
                return KeyType.ILM_SITEKEY;
            if (type.Equals("RUNTIME"))
                return KeyType.ILM_RUNTIMEKEY;
            if (type.Equals("RTNODE"))
                return KeyType.ILM_RUNTIMENODEKEY;
            throw new FormatException();
        }

        /// <summary>
        /// Creates the verification type with the eight parsed fields in this exact order and
        /// returns the string from its Cr method. Any failure is rethrown as a generic Exception,
        /// so callers that catch only FormatException will not catch it.
        /// </summary>
        private string Crypt()
        {
            try
            {
                Type t = _SecAsm.GetType("A.A");
                object o = Activator.CreateInstance(t, new object[] { _siteName, _feature, _version, (int)_keyType,
                                              _expirationDate, _expires, _optionalKey, _optionalArg});
                MethodInfo mi = t.GetMethod("Cr");
                string res = (string)mi.Invoke(o, null);
                return res;
            }
            catch (Exception)
            {
                throw new Exception("Error occured while decoding the key");
            }

        }

        /// <summary>
        /// Reads the manifest resource, named relative to Key's namespace, into memory and loads
        /// the assembly from those bytes.
        /// </summary>
        private static Assembly GetSecAsm()
        {
            Assembly asm = typeof(Key).Assembly;
            // we don't load it from disk directly because we want to avoid dll hell problems.
            Assembly secAsm = null;
            using (Stream s = asm.GetManifestResourceStream(typeof(Key), "ILOG.ILMUTIL.dll"))
            {
                byte[] rdata = new byte[s.Length];
                s.Read(rdata, 0, (int)s.Length);
                secAsm = Assembly.Load(rdata);
            }
            return secAsm;
        }

        /// <summary>
        /// A node in the options list; next points to the option parsed before this one.
        /// </summary>
        class Option
        {
            public string name;
            public int value;
            public Option next;
        }
        /// <summary>
        /// Initialized once with the class, so a failure in GetSecAsm surfaces as a
        /// TypeInitializationException on first use of Key.
        /// </summary>
        private static readonly Assembly _SecAsm = GetSecAsm();
    }
}
