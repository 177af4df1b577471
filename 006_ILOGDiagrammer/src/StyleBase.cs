using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using ILOG.Diagrammer.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer 
{
	/// <summary>
	/// Base class of styles objects.
	/// </summary>
	/// <remarks>
	/// Most of the styles can be shared among several diagram items. The styles 
    /// (or groups of styles) that can be shared have a property <see cref="IsShared">IsShared</see> that denotes
	/// that there are more than one diagram item that use it.
	/// </remarks>
	[Serializable]
	[DesignerSerializer(typeof(StyleBaseSerializer), typeof(ObjectXmlSerializerBase))]
	[DesignerSerializer(typeof(StyleBaseCodeDomSerializer), typeof(CodeDomSerializer))]
	public abstract class StyleBase : ICloneable, ISerializable
	{
		/// <summary>
		/// Occurs after the object has changed.
		/// </summary>
		[LocalizedDescription("StyleBase_ChangedDescription")]
		[LocalizedCategory("Behavior")]
		public event StyleChangeEventHandler Changed
		{
			add
			{
				// A frozen style never gains subscribers, so handlers added after Freeze are
				// silently dropped and never count toward IsShared.
				if (! _freezed)
				{
					_eventHandlersCount++;
					_styleChangedEventHandler = (StyleChangeEventHandler) StyleChangeEventHandler.Combine(_styleChangedEventHandler, value);
				}
			}
			remove
			{
				// Decrements even when the handler was never added or the style is frozen, so the
				// count can fall below the number of real subscribers, or below zero.
				_eventHandlersCount--;
				_styleChangedEventHandler = (StyleChangeEventHandler) StyleChangeEventHandler.Remove(_styleChangedEventHandler, value);
			}
		}
		
		/// <summary>
		/// Occurs before the object has changed.
		/// </summary>
		[LocalizedDescription("StyleBase_ChangingDescription")]
		[LocalizedCategory("Behavior")]
		public event StyleChangeEventHandler Changing
		{
			add
			{
				if (! _freezed)
				{
					_styleChangingEventHandler = (StyleChangeEventHandler) StyleChangeEventHandler.Combine(_styleChangingEventHandler, value);
				}
			}
			remove
			{
				_styleChangingEventHandler = (StyleChangeEventHandler) StyleChangeEventHandler.Remove(_styleChangingEventHandler, value);
			}
		}
		
		/// <summary>
		/// Call this method to fire the <see cref="Changed"/> event.
		/// </summary>
		/// <param name="type">the style change type</param>
		internal void OnChanged(StyleChangeType type)
		{
			OnChanged(new StyleChangeEventArgs(type));
		}

		/// <summary>
		/// Call this method to fire the <see cref="Changing"/> event
		/// </summary>
		/// <param name="type">the style change type</param>
		internal void OnChanging(StyleChangeType type)
		{
			OnChanging(new StyleChangeEventArgs(type));
		}

		/// <summary>
		/// Call this method to fire the <see cref="Changed"/> event.
		/// </summary>
		/// <param name="args">the event args</param>
		protected virtual void OnChanged(StyleChangeEventArgs args)
		{
			if (_styleChangedEventHandler != null)
			{
				_styleChangedEventHandler(this, args);
			}
		}
			
		/// <summary>
		/// Call this method to emit the <see cref="Changing"/> event.
		/// </summary>
        /// <param name="args">the event args</param> 
        protected virtual void OnChanging(StyleChangeEventArgs args)
		{
			if (_styleChangingEventHandler != null)
			{
				_styleChangingEventHandler(this, args);
			}
		}
				
		/// <summary>
		/// Default constructor.
		/// </summary>
		protected StyleBase() {}

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>the copy</returns>
		public virtual object Clone()
		{
			// MemberwiseClone copies the handler fields, so they are cleared to stop the copy
			// notifying the original's subscribers and to start it unfrozen and unshared.
			StyleBase copy = (StyleBase)MemberwiseClone();
			copy._freezed = false;
			copy._styleChangingEventHandler = null;
			copy._styleChangedEventHandler = null;
			copy._eventHandlersCount = 0; 
			return copy;
		}

		/// <summary>
		/// Returns true if the object is mutable (i.e. can change) or false if
		/// it is unmodifiable.
		/// </summary>
		/// <returns>mutability</returns>
		[ Browsable(false)]
		public bool Mutable 
		{
			get 
			{ 
				return ! _freezed;
			}
			internal set
			{
				_freezed = ! value;
			}
		}
	
		/// <summary>
		/// Checks mutability.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">when th object is unmodifiable</exception>
		internal protected void CheckMutable() 
		{ 
			if (! Mutable) 
			{
				throw new InvalidOperationException("You cannot change the properties because the object is not mutable."); 
			}
		}
	
		/// <summary>
		/// Makes the object unmodifiable.
		/// </summary>
		public virtual void Freeze()
		{
			// Freezing drops every subscriber and resets the share count; a frozen style raises no
			// events since its setters fail in CheckMutable first.
			if (! _freezed)
			{
				_styleChangingEventHandler = null;
				_styleChangedEventHandler = null;
				_eventHandlersCount = 0;
				_freezed = true;
			}
		}

        /// <summary>
		/// Returns true if the object is shared.
		/// </summary>
		/// <value>
		/// true if the object is shared; otherwise false.
		/// </value>
		/// <returns>
		/// true if the object is shared; otherwise false.
		/// </returns>
		[Browsable(false)]
        public bool IsShared
        {
            // Each Changed subscriber counts as one user, so two subscribers (count 2) mean
            // shared; Changing subscribers are not counted.
            get { return _eventHandlersCount > 1; }
        }
		
		// private events
		[NonSerialized]
		private StyleChangeEventHandler _styleChangedEventHandler;
		[NonSerialized]
		private StyleChangeEventHandler _styleChangingEventHandler;
		/// <summary>
		/// Handlers and the count are not serialized; a deserialized style starts with no
		/// subscribers and IsShared false.
		/// </summary>
		[NonSerialized]
		private int _eventHandlersCount = 0;

        #region ISerializable Members

        internal StyleBase(SerializationInfo info, StreamingContext context)
		{
			// The stored flag is "mutable", the inverse of _freezed, so a frozen style round-trips
			// as frozen.
			_freezed =  ! info.GetBoolean("mutable");
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        internal virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("mutable", ! _freezed);
		}
		
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

        #endregion

        private bool _freezed = false;		 
	}
}
