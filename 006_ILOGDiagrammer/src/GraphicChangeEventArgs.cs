using System;

namespace ILOG.Diagrammer
{
   /// <summary>
   /// Provides data about
   /// <see cref="GraphicObject.GraphicChanged"/> events.
   /// </summary>
   public class GraphicChangeEventArgs : EventArgs
   {
      #region public

      /// <summary>
      /// Creates a new instance of this class for the specified
      /// source graphic, assuming a property value change.
      /// </summary>
      /// <param name="source">The graphic generating the event.</param>
      /// <param name="property">The name of the changed property.</param>
      public GraphicChangeEventArgs (
         GraphicObject source, string property)
      {
         _source   = source;
         // This constructor always marks the event as a property change.
         _type     = GraphicChange.PropertyMask;
         _property = property;
      }

      /// <summary>
      /// Creates a new instance of this class for the specified
      /// source graphic, graphic change and property value.
      /// </summary>
      /// <param name="source">The graphic generating the event.</param>
      /// <param name="type">The type of the event. This can be
      /// a binary or of the values in <see cref="GraphicChange"/>.
      /// </param>
      /// <param name="property">The name of the changed property.</param>
      /// <seealso cref="GraphicChange"/>
      public GraphicChangeEventArgs (
         GraphicObject source, GraphicChange type, string property)
      {
         _source   = source;
         // The property mask is always ORed in, so IsPropertyChangeEvent is true even when the
         // given type lacks it.
         _type     = type | GraphicChange.PropertyMask;
         _property = property;
      }

      /// <summary>
      /// Creates a new instance of this class for the specified
      /// source graphic and graphic change.
      /// </summary>
      /// <param name="source">The graphic generating the event.</param>
      /// <param name="type">The type of the event.</param>
      /// <seealso cref="GraphicChange"/>
      public GraphicChangeEventArgs (
         GraphicObject source, GraphicChange type)
      {
         _source   = source;
         // No property name is stored here, so Property returns null for events built with this
         // constructor.
         _type     = type;
      }

      /// <summary>
      /// Gets the type of graphic change that occurred.
      /// </summary>
      /// <returns>The type of graphic change.</returns>
      /// <seealso cref="GraphicChange"/>
      public GraphicChange GraphicChange
      {
         get { return _type; }
         internal set { _type = value; }
      }

      /// <summary>
      /// Gets a value indicating whether the occurred change is a
      /// <see cref="GraphicChange.GraphicUpdate"/> event.
      /// </summary>
      public bool IsUpdateEvent
      {
         get
         {
            // Each Is... property tests a mask, so one event can answer true to several of them
            // when its type combines flags.
            return (_type & GraphicChange.UpdateMask) != 0;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the occurred change is a
      /// <see cref="GraphicChange.StyledBoundsChange"/>,
      /// <see cref="GraphicChange.GeometryBoundsChange"/> or
      /// <see cref="GraphicChange.BoundsChange"/> event.
      /// </summary>
      public bool IsStyledBoundsChangeEvent
      {
         get
         {
            return (_type & GraphicChange.StyledBoundsMask) != 0;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the occurred change is a
      /// <see cref="GraphicChange.VisibleChange"/> event.
      /// </summary>
      public bool IsVisibilityChangeEvent
      {
         get
         {
            return (_type & GraphicChange.VisibilityMask) != 0;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the occurred change is a
      /// <see cref="GraphicChange.GeometryChange"/> event.
      /// </summary>
      public bool IsGeometryChangeEvent
      {
         get
         {
            return (_type & GraphicChange.GeometryMask) != 0;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the occurred change is a
      /// <see cref="GraphicChange.GeometryBoundsChange"/> event.
      /// </summary>
      public bool IsGeometryBoundsChangeEvent
      {
         get
         {
            return (_type & GraphicChange.GeometryBoundsMask) != 0;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the occurred change is a
      /// <see cref="GraphicChange.BoundsChange"/> event.
      /// </summary>
      public bool IsBoundsChangeEvent
      {
         get
         {
            return (_type & GraphicChange.BoundsMask) != 0;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the occurred change is a
      /// <see cref="GraphicChange.PropertyChange"/> event.
      /// </summary>
      public bool IsPropertyChangeEvent
      {
         get
         {
            return (_type & GraphicChange.PropertyMask) != 0;
         }
      }

      /// <summary>
      /// Gets the graphic object that raised the event.
      /// </summary>
      public GraphicObject Source
      {
         get { return _source; }
      }

      /// <summary>
      /// Gets the bounding box of the source graphic.
      /// </summary>
      public Rectangle2D Bounds
      {
         // Read from the source on each call, so this reflects the graphic's bounds now, not the
         // bounds at the moment the event was raised.
         get { return _source.Bounds; }
      }

      /// <summary>
      /// Gets the name of the property that caused the event.
      /// </summary>
      /// <returns>
      /// If <see cref="GraphicChange"/> includes the value
      /// <see cref="GraphicChange.PropertyChange"/>, the name of the property
      /// that changed.
      /// <para>
      /// May return null otherwise.
      /// </para>
      /// </returns>
      public string Property
      {
         get { return _property; }
      }

      #endregion public

      #region implementation

      private GraphicChange  _type;
      private GraphicObject  _source;
      private string         _property;

      #endregion implementation
   }

   /// <summary>
   /// Applies to properties and methods, at most once per member, and is inherited by overriding
   /// members.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
   internal sealed class StylePropertyAttribute: Attribute
   {
      public static readonly StylePropertyAttribute Default;
      public static readonly StylePropertyAttribute Yes;
      public static readonly StylePropertyAttribute No;


      public StylePropertyAttribute(bool style)
      {
         _isAStyle = style;
      }


      public bool IsAStyleProperty
      {
         get { return _isAStyle; }
      }


      public override bool Equals(object obj)
      {
         if (obj == this)
         {
            return true;
         }

         StylePropertyAttribute test = obj as StylePropertyAttribute;

         // Two instances are equal when they carry the same flag, so Yes and any new instance
         // built with true compare equal.
         return test != null && test._isAStyle == _isAStyle;
      }

      public override int GetHashCode()
      {
          return _isAStyle.GetHashCode();
      }

      /// <summary>
      /// No is the default, so only an attribute marking a member as a style property counts as
      /// non-default.
      /// </summary>
      public override bool IsDefaultAttribute()
      {
         return Equals(Default);
      }

      static StylePropertyAttribute()
      {
         Yes = new StylePropertyAttribute(true);
         No = new StylePropertyAttribute(false);
         // Default refers to the same instance as No.
         Default = No;
      }

      private bool _isAStyle;

   }

   /// <summary>
   /// Attribute for linking shapes and view interactors in a generic way. This
   /// allows for mechanisms like auto registrations of shapes and view interactors.
   /// </summary>
   [AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
   public sealed class CreateObjectInteractorAttribute : Attribute
   {
      /// <summary>
      /// Creates a new instance of this attribute for the specified
      /// view interactor type name.
      /// </summary>
      /// <param name="typeName">The type name of the view interactor.</param>
      public CreateObjectInteractorAttribute (string typeName)
      {
         _typeName = typeName;
      }

      /// <summary>
      /// Creates a new instance of this attribute for the specified
      /// view interactor type.
      /// </summary>
      /// <param name="type">The type of the view interactor.</param>
      public CreateObjectInteractorAttribute (Type type)
      {
         if (type == null)
            throw new ArgumentNullException ("type");
         // The assembly-qualified name is stored, so two attributes built from the same type
         // compare equal to one built from that name string.
         _typeName = type.AssemblyQualifiedName;
      }

      /// <summary>
      /// Gets the type name of the view interactor that creates the graphic.
      /// </summary>
      public string ViewInteractorType
      {
         get { return _typeName; }
      }

      public override bool Equals (object obj)
      {
         if (obj == this)
            return true;
         CreateObjectInteractorAttribute ci = obj as CreateObjectInteractorAttribute;
         // Equality compares the stored type names with ordinal string equality.
         return ci != null && ci._typeName == _typeName;
      }

      public override int GetHashCode ()
      {
         // The base hash is used, so two attributes that Equals treats as equal may hash
         // differently.
         return base.GetHashCode ();
      }

      private string _typeName;
   }   
}
