/*
 * Describes one channel's transfer function and turns it into a 256-entry byte table that maps
 * each input channel value to an output value. The table is built lazily by GetLookUpTable and
 * cached until a setter clears _validlookup. Setters raise change notifications through the owning
 * FeComponentTransfer. For a parameter that only one function type reads, the setter notifies and
 * invalidates only while that type is current. A change of Type also invalidates, so the cache
 * never outlives the parameters the current type reads. Cloning and deserialization both leave the
 * table to be rebuilt on first use.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Filters
{
	/// <summary>
	/// Color transfer function.
	/// </summary>
	[Serializable]
    public sealed class FeComponentTransferFunc : ISerializable
    {
        /// <summary>
        /// The owner that receives change notifications; OnChanged and OnChanging dereference it,
        /// so it must be set, as both constructors and Clone do.
        /// </summary>
        FeComponentTransfer _filter;
        FeComponentTransferFuncType _type;
        float _slope = 1;
        float _amplitude = 1;
        float _exponent = 1;
        float[] _tableValues = null;
        float _intercept = 0;
        float _offset = 0;
        /// <summary>
        /// Cached table of 256 bytes indexed by the input value; it is trusted only while
        /// _validlookup is true.
        /// </summary>
        byte[] _lookup;
        bool _validlookup = false;

        /// <summary>
        /// Starts as Identity with slope 1, amplitude 1, exponent 1, intercept 0, offset 0 and no
        /// table values.
        /// </summary>
        internal FeComponentTransferFunc(FeComponentTransfer filter)
        {
            _filter = filter;
            _type = FeComponentTransferFuncType.Identity;
        }

        /// <summary>
        /// Returns the cached array itself, not a copy, so anything a caller writes into it changes
        /// what later calls return until the next rebuild.
        /// </summary>
        internal byte[] GetLookUpTable()
        {
            BuildLookUpTable();
            return _lookup;
        }

        void BuildLookUpTable()
        {
            if (_validlookup)
            {
                return;
            }
            // A fresh array is allocated on each rebuild, so arrays handed out earlier keep their
            // old contents.
            _lookup = new byte[256];

            FeComponentTransferFuncType type = _type;
            // Table and Discrete with null or empty values are treated as Identity; only the local
            // copy of the type changes, and _type stays as set.
            if ((type == FeComponentTransferFuncType.Table ||
                type == FeComponentTransferFuncType.Discrete))
            {
                if (_tableValues == null || _tableValues.Length == 0)
                {
                    type = FeComponentTransferFuncType.Identity;
                }
            }
            switch (type)
            {
                case FeComponentTransferFuncType.Identity:
                    for (int i = 0; i <= 255; i++)
                    {
                        _lookup[i] = (byte)i;
                    }
                    break;
                case FeComponentTransferFuncType.Linear:
                    // The 0.5 makes the later int cast round to nearest for non-negative results;
                    // for example slope 0.5 and intercept 0.1 give 26, and input 100 maps to
                    // (int)(50 + 26) = 76.
                    float intercept = (_intercept * 255) + 0.5f;
                    for (int i = 0; i <= 255; i++)
                    {
                        int val = (int)(_slope * i + intercept);
                        // Results are clamped to 0..255, so a large slope saturates at 255 and a
                        // negative intercept bottoms out at 0.
                        if (val < 0)
                        {
                            val = 0;
                        }
                        else if (val > 255)
                        {
                            val = 255;
                        }
                        _lookup[i] = (byte)(0xff & val);
                    }
                    break;
                case FeComponentTransferFuncType.Table:
                    int size = _tableValues.Length;
                    for (int i = 0; i <= 255; i++)
                    {
                        // Interpolates linearly between neighboring table entries; with values {0,
                        // 0.5, 1} and input 128, tmp is 256/255, so index1 = 1, index2 = 2 and
                        // alpha ≈ 0.0039, giving 127 + 0.0039 × 128 ≈ 127.5, which truncates to
                        // 127.
                        float tmp = i * (size - 1) / (float)255;
                        int index1 = (int)Math.Floor(tmp);
                        // At the last input tmp equals size − 1, so index2 is held at the last
                        // entry; a one-entry table maps every input to that entry.
                        int index2 = (index1 + 1) > size - 1 ? size - 1 : index1 + 1;
                        float alpha = tmp - index1;
                        // Table values are not clamped; the mask keeps the low byte, so a value of
                        // 1.2 gives 306, which wraps to 50.
                        int val = (int)((int)(_tableValues[index1] * 255) + alpha *
                            ((int)(_tableValues[index2] * 255) - (int)(_tableValues[index1] * 255)));
                        _lookup[i] = (byte)(val & 0xff);
                    }
                    break;
                case FeComponentTransferFuncType.Discrete:
                    size = _tableValues.Length;
                    for (int i = 0; i <= 255; i++)
                    {
                        // Splits 0..255 into size equal steps; with 4 values, input 63 gives
                        // 252/255 → index 0, input 64 gives 256/255 → index 1, and input 255 gives
                        // exactly 4, which is pulled back to index 3.
                        int index = (int)Math.Floor(i * size / (float)255);
                        if (index == size)
                        {
                            index = size - 1;
                        }
                        // As in Table, a value outside 0..1 wraps through the byte mask instead of
                        // being clamped.
                        _lookup[i] = (byte)((int)(255 * _tableValues[index]) & 0xff);
                    }
                    break;
                case FeComponentTransferFuncType.Gamma:
                    for (int i = 0; i <= 255; i++)
                    {
                        // Computes amplitude × (i/255)^exponent + offset on a 0..1 scale and
                        // rounds; with amplitude 1, exponent 2 and offset 0, input 128 gives 255 ×
                        // 0.252 ≈ 64.25 → 64, and results are then clamped to 0..255.
                        int val = (int)Math.Round(255 * (_amplitude * Math.Pow((double)(i / 255f), _exponent) + _offset));
                        if (val > 255)
                        {
                            val = 255;
                        }
                        else if (val < 0)
                        {
                            val = 0;
                        }

                        _lookup[i] = (byte)(val & 0xff);
                    }
                    break;
                // Any other type value leaves the newly allocated table filled with zeros.
                default:
                    break;
            }

            // Marks the table valid so later calls return it without rebuilding it.
            _validlookup = true;
        }

        /// <summary>
        /// Type of function.
        /// </summary>
        /// <seealso cref="ILOG.Diagrammer.Filters.FeComponentTransferFuncType"/>
        [DefaultValue(FeComponentTransferFuncType.Identity)]
        public FeComponentTransferFuncType Type
        {
            get { return _type; }
            // A change of type always invalidates the table, because each type reads different
            // parameters.
            set
            {
                if (_type != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _type = value;
                    _validlookup = false;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Offset amount.
        /// </summary>
        [DefaultValue(0.0F)]
        public float Offset
        {
            get
            {
                return _offset;
            }
            // Only Gamma reads the offset, so for any other type the value is stored silently; it
            // takes effect later, when a Type change invalidates the table.
            set
            {
                if (this.Offset != value)
                {
                    if (Type == FeComponentTransferFuncType.Gamma)
                    {
                        OnChanging(StyleChangeType.Appearance);
                    }
                    _offset = value;
                    if (Type == FeComponentTransferFuncType.Gamma)
                    {
                        _validlookup = false;
                        OnChanged(StyleChangeType.Appearance);
                    }
                }
            }
        }

        /// <summary>
        /// The slope.
        /// </summary>
        [DefaultValue(1.0F)]
        public float Slope
        {
            get
            {
                return _slope;
            }
            // Only Linear reads the slope, so notifications and invalidation happen only while
            // Linear is the current type.
            set
            {
                if (_slope != value)
                {
                    if (Type == FeComponentTransferFuncType.Linear)
                    {
                        OnChanging(StyleChangeType.Appearance);
                    }
                    _slope = value;
                    if (Type == FeComponentTransferFuncType.Linear)
                    {
                        _validlookup = false;
                        OnChanged(StyleChangeType.Appearance);
                    }
                }
            }
        }

        /// <summary>
        /// The height of the function.
        /// </summary>
        [DefaultValue(1.0F)]
        public float Amplitude
        {
            get
            {
                return _amplitude;
            }
            // Only Gamma reads the amplitude; under other types the new value is stored without
            // notifying anyone.
            set
            {
                if (_amplitude != value)
                {
                    if (Type == FeComponentTransferFuncType.Gamma)
                    {
                        OnChanging(StyleChangeType.Appearance);
                    }
                    _amplitude = value;
                    if (Type == FeComponentTransferFuncType.Gamma)
                    {
                        _validlookup = false;
                        OnChanged(StyleChangeType.Appearance);
                    }
                }
            }
        }

        /// <summary>
        /// The values which correspond to the table of the discretization.
        /// </summary>
        [DefaultValue(null)]
        public float[] TableValues
        {
            get
            {
                // Returns a copy, so editing the returned array never changes the function; the
                // new values have to be assigned back.
                return _tableValues == null ? null : (float[])_tableValues.Clone();
            }
            set
            {
                if (Type == FeComponentTransferFuncType.Table ||
                    Type == FeComponentTransferFuncType.Discrete)
                {
                    OnChanging(StyleChangeType.Appearance);
                }
                // The array is copied, so later changes to the caller's array cannot change the
                // table without going through this setter.
                _tableValues = value == null ? null : (float[])value.Clone();
                if (Type == FeComponentTransferFuncType.Table ||
                    Type == FeComponentTransferFuncType.Discrete)
                {
                    _validlookup = false;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// The Y axis intercept.
        /// </summary>
        [DefaultValue(0.0F)]
        public float Intercept
        {
            get
            {
                return _intercept;
            }
            // There is no equality check here, so while the type is Linear every assignment raises
            // notifications and forces a rebuild, even for the same value.
            set
            {
                if (Type == FeComponentTransferFuncType.Linear)
                {
                    OnChanging(StyleChangeType.Appearance);
                }
                _intercept = value;
                if (Type == FeComponentTransferFuncType.Linear)
                {
                    _validlookup = false;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// The exponent.
        /// </summary>
        [DefaultValue(1.0F)]
        public float Exponent
        {
            get
            {
                return _exponent;
            }
            set
            {
                // Only Gamma reads the exponent, so other types store the value without
                // invalidating the table.
                if (_exponent != value)
                {
                    if (Type == FeComponentTransferFuncType.Gamma)
                    {
                        OnChanging(StyleChangeType.Appearance);
                    }
                    _exponent = value;
                    if (Type == FeComponentTransferFuncType.Gamma)
                    {
                        _validlookup = false;
                        OnChanged(StyleChangeType.Appearance);
                    }
                }
            }
        }

        void OnChanged(StyleChangeType type)
        {
			_filter.OnChanged(type);
        }

        void OnChanging(StyleChangeType type)
        {
			_filter.OnChanging(type);
		}


        #region System.Object
        public override string ToString()
        {
            return "(Transfer Function)";
        }
        #endregion

        #region Clonable
        internal FeComponentTransferFunc Clone(FeComponentTransfer filter)
        {
            // The shallow copy is then detached from the original: the cache is reset, the owner
            // is set to the new filter and the table values are copied, so the two objects share
            // no mutable state.
            FeComponentTransferFunc result = (FeComponentTransferFunc)this.MemberwiseClone();
            result._validlookup = false;
            result._lookup = null;
            result._filter = filter;
            result._tableValues = _tableValues == null ? null : (float[])_tableValues.Clone();
            return result;
        }
        #endregion

        #region Serializable
        /// <summary>
        /// The cached table is not written out; only the owner, the type and the parameters are
        /// saved.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("filter", _filter);
            info.AddValue("type", _type);
            info.AddValue("values", _tableValues);
            info.AddValue("slope", _slope);
            info.AddValue("intercept", _intercept);
            info.AddValue("amplitude", _amplitude);
            info.AddValue("exponent", _exponent);
            info.AddValue("offset", _offset);
        }

        /// <summary>
        /// The field initializers leave _validlookup false and _lookup null, so the table is
        /// rebuilt on first use after deserialization.
        /// </summary>
        internal FeComponentTransferFunc(SerializationInfo info, StreamingContext context)
        {
            _filter = (FeComponentTransfer)info.GetValue("filter", typeof(FeComponentTransfer));
            _type = (FeComponentTransferFuncType)info.GetValue("type", typeof(FeComponentTransferFuncType));
            _tableValues = (float[])info.GetValue("values", typeof(float[]));
            _slope = info.GetSingle("slope");
            _intercept = info.GetSingle("intercept");
            _amplitude = info.GetSingle("amplitude");
            _exponent = info.GetSingle("exponent");
            _offset = info.GetSingle("offset");
        }
		#endregion
	}
}
