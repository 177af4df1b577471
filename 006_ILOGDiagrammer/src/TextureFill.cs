/*
 * Provides a Fill that paints with a TextureBrush built from an image. The image is placed by a
 * bounds rectangle, either relative to the shape's box or in user coordinates. Nineteen built-in
 * textures are public static fields, and both binary serialization and the XML serializer store a
 * built-in texture by its field name instead of its pixels. On reading, the name is looked up by
 * reflection, so the same shared Image instance comes back. Property setters check mutability and
 * raise change events around each real change, and GetBrush reads all the properties to build the
 * brush.
 */
namespace ILOG.Diagrammer {

  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.ComponentModel.Design.Serialization;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Imaging;
  using System.Runtime.Serialization;
  using System.Reflection;
  using System.Security.Permissions;
  using ILOG.Diagrammer.Design;
  using Props = ILOG.Diagrammer.Properties;
  
  /// <summary>
  /// Writes a built-in texture as a ref:TextureFillMember attribute in the References namespace
  /// holding its field name. On reading, it returns that field's shared Image instead of building a
  /// new one; other images use the base image handling.
  /// </summary>
  internal class TextureImageXmlSerializer : Serialization.ImageXmlSerializer {
    
    protected override void WriteInstanceDescriptorAttributes(Serialization.XmlSerializationManager manager, object obj, System.Xml.XmlDocument document, System.Xml.XmlElement objectElt) {
      Image img = (Image)obj;
      if (TextureFill.IsDefaultTexture(img)) {
        MemberInfo mInfo = TextureFill.GetTextureField(img);
        System.Xml.XmlAttribute ta = document.CreateAttribute("ref:TextureFillMember", "References");
        ta.Value = mInfo.Name;
        objectElt.Attributes.Append(ta);
      }
      else
        base.WriteInstanceDescriptorAttributes(manager, obj, document, objectElt);
    }
    
    protected override object CreateInstance(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, System.Xml.XmlDocument document, Type objType, string name, System.Xml.XmlElement objectElt) {
      if (objectElt.HasAttribute("TextureFillMember", "References")) {
        string memberName = objectElt.GetAttribute("TextureFillMember", "References");
        FieldInfo fInfo = typeof(TextureFill).GetField(memberName);
        // Reads the static field, so the returned Image is the same instance as the built-in
        // texture.
        Image img = (Image)fInfo.GetValue(null);
        return img;
      }
      return base.CreateInstance(manager, document, objType, name, objectElt);
    }
    
  }

  /// <summary>
  /// Represents an image from a texture.
  /// 
  /// </summary>
  [Serializable]
  [DesignerSerializer(typeof(TextureImageSerializer), 
  typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
  public sealed class TextureFill : Fill {

    /// <summary>
    /// Loaded once from the assembly resources. Their identity, not their pixels, is what
    /// IsDefaultTexture and GetTextureField compare.
    /// </summary>
    public static readonly Image Chips = Props.Resources.chips1;
    public static readonly Image Floor1 = Props.Resources.floor1;
    public static readonly Image Floor2 = Props.Resources.floor2;
    public static readonly Image Floor3 = Props.Resources.floor3;
    public static readonly Image Granit = Props.Resources.granit1;
    public static readonly Image Marble = Props.Resources.marble1;
    public static readonly Image Mesh = Props.Resources.mesh1;
    public static readonly Image Other1 = Props.Resources.other1;
    public static readonly Image Other3 = Props.Resources.other3;
    public static readonly Image Other5 = Props.Resources.other5;
    public static readonly Image Paper1 = Props.Resources.paper1;
    public static readonly Image Paper2 = Props.Resources.paper2;
    public static readonly Image Sat = Props.Resources.sat1;
    public static readonly Image Sky = Props.Resources.sky1;
    public static readonly Image Snow = Props.Resources.snow1;
    public static readonly Image Wall = Props.Resources.wall1;
    public static readonly Image Water = Props.Resources.water1;
    public static readonly Image Wood1 = Props.Resources.wood1;
    public static readonly Image Wood2 = Props.Resources.wood2;
    
    /// <summary>
    /// IsDefaultTexture compares against this array, while the name lookups scan the public static
    /// fields. A texture field added above must also be listed here to be stored by name.
    /// </summary>
    internal static Image[] DefaultTexture = { Chips, Floor1, Floor2, Floor3, Granit, Marble, Mesh, Other1, Other3, Other5, Paper1, Paper2, Sat, Sky, Snow, Wall, Water, Wood1, Wood2 };     

    /// <summary>
    /// Without a texture, GetBrush returns a transparent brush.
    /// </summary>
    public TextureFill() : this((Image)null) {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="texture">The image to use as a texture.</param>
    public TextureFill(Image texture) {
      _texture = texture;
    }
    

    /// <summary>
    /// This constructor is used to deserialize a TextureFill object.
    /// </summary>
    /// <param name="info">The object to populate with serialized data.</param>
    /// <param name="context">The contextual information about the source or destination.</param>
    private TextureFill(SerializationInfo info, StreamingContext context) : base(info, context) {
      _rect = (Rectangle2D)info.GetValue("bounds",typeof(Rectangle2D));
      _coordinateSpace = (CoordinateSpace)info.GetValue("coordinateSpace", typeof(CoordinateSpace));
      _wrapMode = (WrapMode)info.GetValue("wrapMode", typeof(WrapMode));
      bool defaultTexture = false;
      // "defaultTexture" is written only for built-in textures. When it is absent, GetBoolean
      // throws SerializationException, which is read as false, and the image itself is read
      // instead.
      try {
        defaultTexture = info.GetBoolean("defaultTexture");
      }
      catch (SerializationException) {
      }
      if (defaultTexture) {
        string texName = info.GetString("textureFieldName");
        // Resolves to the shared static Image, or to null if no field has that name.
        _texture = GetDefaultTextureFromName(texName);
      }
      else {
        _texture = info.GetValue("texture", typeof(Image)) as Image;
      }
    }


    [ 
    LocalizedDescription("TextureFill_BoundsDescription"),
    Localizable(true), 
    LocalizedCategory("Shape")
    ]
    public Rectangle2D Bounds {
      get {
        return _rect;
      }
      set {
        CheckMutable();
        // Events fire only on a real change: OnChanging before the assignment and OnChanged after
        // it, both with an Appearance change. The other setters follow the same pattern.
        if (_rect != value) {
          StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
          OnChanging(args);
          _rect = value;
          OnChanged(args);
        }
      }
    }
  
    private bool ShouldSerializeBounds() {
      // Leaves Bounds out of designer serialization while it equals _defaultBounds.
      return !_rect.Equals(_defaultBounds);
    }

    private void ResetBounds() {
      Bounds = _defaultBounds;
    }


    /// <summary>
    /// Gets or sets the coordinate space for the bounding rectangle.
    /// </summary>
    [ 
    LocalizedDescription("TextureFill_CoordinateSpaceDescription"),
    LocalizedCategory("Shape"),
    Localizable(true), 
    DefaultValue(CoordinateSpace.ObjectBBox)
    ]
    public CoordinateSpace CoordinateSpace {
      get {
        return this._coordinateSpace;
      }
      set {
        CheckMutable();
        if (_coordinateSpace != value) {
          StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
          OnChanging(args);
          _coordinateSpace = value;
          OnChanged(args);
        }
      }
    }

    /// <summary>
    /// Gets or sets the image used for the texture.
    /// </summary>
    [
    Localizable(true),
    LocalizedDescription("TextureFill_ImageDescription"),
    LocalizedCategory("Image")
    ]
    [ Serialization.PropertyDesignerSerializer(
    typeof(TextureImageXmlSerializer), 
    typeof(Serialization.ObjectXmlSerializerBase))]
    public Image Image {
      get {
        return this._texture;
      }
      set {
        CheckMutable();
        // Compared by reference, so assigning an equal but distinct Image still raises the events.
        if ((object)_texture != value) {
          StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
          OnChanging(args);
          _texture = value;
          OnChanged(args);
        }
      }
    }

    /// <summary>
    /// Gets or sets the WrapMode.
    /// </summary>
    [
    LocalizedDescription("TextureFill_WrapModeDescription"),
    Localizable(true), 
    LocalizedCategory("Image"),
    DefaultValue(WrapMode.Tile)
    ]
    public WrapMode WrapMode {
      get {
        return _wrapMode;
      }
      set {
        CheckMutable();
        if (_wrapMode != value) {
          StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
          OnChanging(args);
          _wrapMode = value;
          OnChanged(args);
        }
      }
    }

    /// <summary>
    /// Starts at _defaultBounds, so ShouldSerializeBounds is false for a new fill.
    /// </summary>
    private Rectangle2D _rect = _defaultBounds; // Default bounds
    private CoordinateSpace _coordinateSpace = CoordinateSpace.ObjectBBox; // Coordinate space
    private ImageAttributes _imageAttrs;
    /// <summary>
    /// Starts at -1, so the first GetImageAttributes call sees a mismatch and builds the
    /// attributes.
    /// </summary>
    private float _cachedOpacity = -1;
    private Image _texture;
    /// <summary>
    /// No initializer: the default WrapMode value is Tile, which matches the DefaultValue
    /// attribute.
    /// </summary>
    private WrapMode _wrapMode;

    /// <summary>
    /// Rebuilds the attributes only when Opacity has changed since the last call. A new ColorMatrix
    /// is the identity, and Matrix33 scales alpha, so an Opacity of 0.5 draws the texture half
    /// transparent.
    /// </summary>
    private ImageAttributes GetImageAttributes() {
      if (_cachedOpacity != Opacity) {
        // cache opacity ImageAttributes 
        _cachedOpacity = Opacity;
        _imageAttrs = new ImageAttributes();
        ColorMatrix cMatrix = new ColorMatrix();
        cMatrix.Matrix33 = Opacity;
        _imageAttrs.SetColorMatrix(cMatrix);
      }
      return _imageAttrs;
    }

    /// <summary>
    /// Matrix(rect, points) maps rect's top-left, top-right and bottom-left corners onto the three
    /// points, so rect is stretched onto bbox. For example, rect 0,0,64,32 onto bbox 0,0,128,128
    /// scales by 2 in x and 4 in y.
    /// </summary>
    private static Matrix GetRelativeBBoxMatrix2(Rectangle2D rect, Rectangle2D bbox) {
      PointF[] rf = new PointF[3];
      rf[0] = new PointF(bbox.X, bbox.Y);
      rf[1] = new PointF(bbox.Right, bbox.Y);
      rf[2] = new PointF(bbox.X, bbox.Bottom);
      return new Matrix(rect, rf);
    }

    [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
    internal override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);

      info.AddValue("bounds",_rect);
      info.AddValue("coordinateSpace",_coordinateSpace);
      // A built-in texture is written as its field name, and any other image is written whole
      // under "texture".
      if (IsDefaultTexture(_texture)) {
        info.AddValue("defaultTexture", true);
        info.AddValue("textureFieldName", GetTextureField(_texture).Name);
      }
      else {
        info.AddValue("texture",_texture);
      }
      info.AddValue("wrapMode",_wrapMode);
    }

    /// <summary>
    /// Gets a brush from this Fill in the specified bounding box.
    /// </summary>
    /// <param name="bbox">Bounding box.</param>
    /// <returns>A brush</returns>
    public override System.Drawing.Brush GetBrush(Rectangle2D bbox, GraphicsPath path) {
      // A zero-size box or a missing texture yields a transparent brush instead of an error.
      if (bbox.Width == 0 || bbox.Height == 0 || _texture == null) {
        return new SolidBrush(Color.Transparent);
      }

      Rectangle2D r = Rectangle2D.Empty;

      switch (CoordinateSpace) {
        // With ObjectBBox, _rect is relative to the shape's box and is mapped through
        // GetRelativeBBoxTransform. When a path is given, its own bounds replace bbox.
        case CoordinateSpace.ObjectBBox:
          // ApplyingBrush to a stroke. We need to determine the bbox 
          if (path != null) {
            //Our path is really a C# GraphicsPath, and doesn't have a GetBoundingBoxes... method
            bbox = Util.GeometryUtil.GetBounds(path);
          }
          r = GetRelativeBBoxTransform(bbox).TransformRectangle(_rect);
          break;
        case CoordinateSpace.UserSpaceOnUse:
          // With UserSpaceOnUse, _rect is used as it stands.
          r = _rect;
          break;
      }

      if (r.Width <= 0 || r.Height <= 0) {
        return new SolidBrush(Color.Transparent);
      }

      // Scales one tile of the image to the size of r, then moves it to r's corner. For example, a
      // 64x64 texture and r = 10,20,128,64 scale by 2 and 1 and translate by 10,20. One copy of
      // the image then fills r, and WrapMode decides what repeats around it.
      Rectangle2D srcRect = new Rectangle2D(0, 0, (float)_texture.Width, (float)_texture.Height);
      Rectangle2D dstRect = new Rectangle2D(0, 0, r.Width, r.Height);
      Matrix m = GetRelativeBBoxMatrix2(srcRect, dstRect);
      m.Translate(r.X, r.Y, MatrixOrder.Append);

      TextureBrush brush; 
      // A non-opaque fill needs the ImageAttributes constructor, which takes the whole image as
      // its source rectangle. That constructor has no wrap argument, so the wrap mode is set
      // afterwards.
      if (Opacity != 1) {
        ImageAttributes ima = GetImageAttributes();        
        brush = new TextureBrush(_texture,
          srcRect, ima);
        brush.WrapMode = _wrapMode;
      }
      else {
        brush = new TextureBrush(_texture, _wrapMode);
      }
      brush.Transform = m;
      return brush;
    }


    /// <summary>
    /// Gets a hash code for this object.
    /// </summary>
    public override int GetHashCode() {
      // Combines the same four fields that Equals compares; without a texture, the base hash is
      // used.
      return (_texture == null) ? base.GetHashCode() : _texture.GetHashCode() ^ _coordinateSpace.GetHashCode() ^ _rect.GetHashCode() ^ _wrapMode.GetHashCode();
    }

    /// <summary>
    /// Checks if an object is equal to this object.
    /// </summary>
    /// <returns>true if both objects are equal, false otherwise.</returns>
    public override bool Equals(object obj) {
      // base.Equals must hold first. The texture is then compared by reference, so two fills with
      // equal but separate images are not equal.
      bool b = base.Equals(obj);
      if (b && (obj is TextureFill)) {
        TextureFill txtr = (TextureFill)obj;
        return (txtr._texture == _texture && txtr._coordinateSpace == _coordinateSpace && txtr._rect == _rect && txtr._wrapMode == _wrapMode);
      }
      return false;
    }

    /// <summary>
    /// Returns a string representation of this TextureFill object
    /// </summary>
    /// <returns>A string.</returns>
    public override string ToString() {
      return "(TextureFill)";
    }

    /// <summary>
    /// Reference comparison, so a copy of a built-in texture counts as a custom image.
    /// </summary>
    internal static bool IsDefaultTexture(Image img) {
      for (int i = 0; i < DefaultTexture.Length; i++) {
        if (img == DefaultTexture[i]) {
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Returns the public static field holding this exact instance, or null. GetObjectData and the
    /// XML serializer call IsDefaultTexture before this, so a field is found there.
    /// </summary>
    internal static MemberInfo GetTextureField(Image img) {
      FieldInfo[] fInfos = typeof(TextureFill).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static);
      for (int i = 0; i < fInfos.Length; i++) {
        object val = fInfos[i].GetValue(null);
        if (val == img) {
          return fInfos[i];
        }
      }
      return null;
    }
    /// <summary>
    /// Reverse of GetTextureField: returns the field with this exact name, or null if there is
    /// none. A matching field whose value is not an Image also gives null through the "as" cast.
    /// </summary>
    internal static Image GetDefaultTextureFromName(string name) {
      FieldInfo[] fInfos = typeof(TextureFill).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static);
      for (int i = 0; i < fInfos.Length; i++) {
        if (fInfos[i].Name == name) {
          return fInfos[i].GetValue(null) as Image;
        }
      }
      return null;
    }
  }
}
