namespace ILOG.Diagrammer
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Security.Permissions;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters;
    using ILOG.Diagrammer.Design;

    /// <summary>
    /// A SolidFill represents a fill with a single color.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ILOG.Diagrammer.Design.SolidFillConverter))]
    [Editor("ILOG.Diagrammer.Design.FillEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",
        typeof(System.Drawing.Design.UITypeEditor))]
    public sealed class SolidFill : Fill
	{
        /// <summary>
        /// Initializes a new instance of SolidFill with opacity = 1 and color = Color.Black.
        /// </summary>
        public SolidFill() : this(Color.Black, 1) 
        {
        }

        /// <summary>
        /// Initializes a new instance of SolidFill with opacity = 1 and color = color.
        /// </summary>
        /// <param name="color">Color used in the fill</param>
        public SolidFill(Color color) : this(color, 1) 
        {
        }

        /// <summary>
        /// Initializes a new instance of SolidFill with: 
        /// color = Color.FromArgb(red, green, blue) and opacity = 1.
        /// </summary>
        /// <param name="red">Red component value of the fill color</param>
        /// <param name="green">Green component value of the fill color</param>
        /// <param name="blue">Blue component value of the fill color</param>
        public SolidFill(int red, int green, int blue) 
            : this(Color.FromArgb(red, green, blue), 1) 
        {
        }

        /// <summary>
        /// Initializes a new instance of SolidFill with opacity and color.
        /// </summary>
        /// <param name="color">Color used in the fill</param>
        /// <param name="opacity">Opacity to use with this fill style</param>
        public SolidFill(Color color, float opacity) : base(opacity) 
        {
            _color = color;
        }

        private SolidFill(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _color = (Color)info.GetValue("color", typeof(Color));
        }

        // Properties ***************************************

        /// <summary>
        /// Gets and sets the color used by this fill.
        /// </summary>
        [Localizable(true)]
        [LocalizedCategory("Colors")]
        [LocalizedDescription("SolidFill_ColorDescription")]
        public Color Color
        {
            get { return _color; }
            set 
            {
                // Throws before any change if the fill cannot be modified.
                CheckMutable();
                if (_color != value)
                {
                    StyleChangeEventArgs arg = new StyleChangeEventArgs(
                        StyleChangeType.Appearance);
                    OnChanging(arg);
                    // The field is written only between the two notifications, so Changing
                    // handlers still see the old colour.
                    _color = value; // Assignment between OnChanging and OnChange (!)
                    OnChanged(arg); 
                }
            }
        }

        // Methods ++++++++++++++++++++++++++++++++++++++++++++++

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        internal override  void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key "color" must match the one read in the serialization constructor, or
            // deserialization fails.
            info.AddValue("color", _color);
        }

        /// <summary>
        /// Creates the Brush object that corresponds to the fill
        /// for the specified transformation matrix and world rectangle. 
        /// </summary>
        /// <param name="rect">World rectangle for the object to fill</param>
        /// <param name="path">Graphics path of the object to fill</param>
        /// <returns>Resulting brush</returns>
        public override Brush GetBrush(Rectangle2D rect, GraphicsPath path)
        {
            // GetTransparentColor applies this fill's opacity to the colour. A new brush is
            // returned on every call, and the caller is responsible for it.
            Color color = GetTransparentColor(_color);
            return new SolidBrush(color);
        }

        // Miscellaneous implementations ---------------------------------------

		/// <summary>
		/// Serves as a hash function for a particular type, suitable
		/// for dynamic hashing algorithms.
		/// </summary>
		public override int GetHashCode()
		{
            // The hash combines the colour with the base fill state, which keeps it consistent
            // with Equals, since that also compares both.
            return _color.GetHashCode() ^ base.GetHashCode();
        }

		/// <summary>
		/// Determines whether the specified object is equal to this instance.
		/// </summary>
		public override bool Equals(object obj)
		{
            bool b = base.Equals(obj);
            // Equality requires the base state to match and, for a SolidFill, the same colour.
            // Color.Equals also distinguishes named colours from ARGB colours with the same value.
            if (b && obj is SolidFill)
            {
                return _color.Equals(((SolidFill)obj)._color);
            } 
            return b;
        }
        
		/// <summary>
		/// Returns a representation of this object of the SolidFill class.
		/// </summary>
		public override string ToString()
		{
            return "(SolidFill)";
        }

        // Fields ********************************************

        private Color _color;
	}
}
