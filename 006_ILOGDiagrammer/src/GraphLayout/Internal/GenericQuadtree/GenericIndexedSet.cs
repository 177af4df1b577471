using System;
using System.Collections;


namespace ILOG.Diagrammer.GraphLayout.Internal.GenericQuadtree
{
	/// <summary> 
	/// Class <code>GenericIndexedSet<code> implements a class that
	/// contains a set of generic 2-Dimensional objects and allows
	/// to efficiently display it.
	/// </summary>
	sealed class GenericIndexedSet
	{
	/// <summary> Maximum number of objects in the same list.
	/// <p> The current value is 20
	/// </p>
	/// </summary>
		internal const int MaxObjectsInList = 20;
		/// <summary> Maximum number of objects in a node of the quadtree.
		/// <p> The current value is 20
		/// </p>
		/// </summary>
		private int _maxInList = MaxObjectsInList;
		/// <summary>
		/// Both limits start at 20 when set by the parameterless constructor; the constructor
		/// taking arguments replaces them with any value given.
		/// </summary>
		private int _maxInNode = MaxObjectsInList;
		/// <summary>
		/// Insertion order is kept: GetObject scans it from the end, so the object added last wins
		/// when several contain a point.
		/// </summary>
		internal readonly ArrayList _list = new ArrayList(1000);
		private IlvGenericQuadtree _quadtree;
		/// <summary>
		/// Cached union of all object bounds; it is only meaningful while _bboxInvalid is false and
		/// is handed out as a copy by ComputeBBox.
		/// </summary>
		private readonly InternalRect _bbox = new InternalRect(0f, 0f, 0f, 0f);
		private bool _bboxInvalid = true;
		/// <summary>
		/// Becomes true once the list reaches _maxInList, and only DeleteAll turns it back to
		/// false, so removing objects afterwards keeps the quadtree.
		/// </summary>
		private bool _useQuadtree = false;
		private IGenericQuadtreeObject _objectInterface = null;

		/// <summary> Create a new empty graphic set.</summary>
		internal GenericIndexedSet() : this(MaxObjectsInList, MaxObjectsInList, null)
		{
		}

		internal GenericIndexedSet(int maxInNode, int maxInList, IGenericQuadtreeObject objectInterface)
		{
			this._maxInNode = maxInNode;
			this._maxInList = maxInList;
			
			// Every bounds query goes through this interface, so a set without one could not
			// answer any search.
			if (objectInterface == null)
			{
				throw new System.ArgumentException("object interface cannot be null");
			}
			else
			{
				this._objectInterface = objectInterface;
			}
		}

		internal InternalRect BoundingBox(object obj)
		{
			return _objectInterface.BoundingBox(obj);
		}
		
		/// <summary> <code>Contains</code> returns true if the given
		/// <code>GenericObject</code> contains the point.
		/// </summary>                                     
		/// <seealso cref="Inside">              
		/// </seealso>                                              
		/// <seealso cref="Intersects">            
		/// </seealso>                                            
		/// <seealso cref="Inside">              
		/// </seealso>                                            
		public bool Contains(object obj, InternalPoint p)
		{
			InternalRect r = BoundingBox(obj);
			return r.Inside(p.X, p.Y);
		}

		/// <summary> <code>Intersects</code> returns true if the given 
		/// <code>GenericObject</code> intersects the given rectangle.
		/// </summary>                                     
		/// <seealso cref="Inside">              
		/// </seealso>                                              
		/// <seealso cref="Contains">              
		/// </seealso>                                            
		/// <seealso cref="Inside">              
		/// </seealso>                                            
		public bool Intersects(object obj, InternalRect rect)
		{
			InternalRect r = BoundingBox(obj);
			return r.Intersects(rect);
		}

		/// <summary> <code>Inside</code> returns true if the given 
		/// <code>GenericObject</code> is inside the given rectangle.
		/// </summary>                                     
		/// <seealso cref="Contains">              
		/// </seealso>                                              
		/// <seealso cref="Intersects">            
		/// </seealso>                                            
		/// <seealso cref="Inside">              
		/// </seealso>                                            
		public bool Inside(object obj, InternalRect rect)
		{
			InternalRect r = BoundingBox(obj);
			// Here the argument rectangle must contain the object's box, the reverse of the
			// Contains method above.
			return rect.Contains(r); //Returns true if the rectangle is inside <code>rectangle</code>.
		}

		/// <summary> Add a GenericObject in the set of graphics<code>GenericObject</code>.</summary>
		/// <param name="obj">   A valid GenericObject.
		/// </param>
		/// <see cref="RemoveObject">              
		/// </see>                                            
		/// <see cref="QuadtreeAdd">               
		/// </see>                                              
		/// <see cref="QuadtreeRemove">            
		/// </see>                                            
		public void  AddObject(object obj)
		{
			// This must run before the object joins the set, so the cached bbox is checked against
			// the object's current bounds.
			BboxChanged(obj);
			_list.Add(obj);
			if (_useQuadtree)
				_quadtree.Add(obj);
			// The test uses == rather than >=, so the index is built only once, when the count
			// first equals _maxInList. Objects added later go in through the branch above.
			if (_list.Count == _maxInList)
			{
				Divide();
			}
		}

		/// <summary> Remove a GenericObject from the set of objects.</summary>
		/// <param name="obj">   A valid Object.
		/// </param>
		/// <throws>  ArgumentException  if <code>obj</code> is not found.</throws>
		/// <see cref="AddObject">              
		/// </see>                                            
		/// <see cref="QuadtreeAdd">               
		/// </see>                                              
		/// <see cref="QuadtreeRemove">            
		/// </see>                                            
		public void  RemoveObject(object obj)
		{
			bool removed = true;
			// With a quadtree, the list is only searched if the quadtree removal succeeded, so an
			// object missing from either one raises ArgumentException.
			BboxChanged(obj);
			if (_useQuadtree)
				removed = _quadtree.Remove(obj);
			if (removed)
				removed = TranslateUtil.Remove(_list, obj);
			if (!removed)
				throw new System.ArgumentException("Object not removed");
		}

		/// <summary> Generate the quadtree.</summary>
		private void  Divide()
		{
			// The index is rebuilt from the whole list, including the object that was just added.
			_quadtree = new IlvGenericQuadtree(this, null);
			IJavaStyleEnumerator en = TranslateUtil.Collection2JavaStyleEnum(_list);
			while (en.HasMoreElements())
			{
				_quadtree.Add(en.NextElement());
			}
			_useQuadtree = true;
		}

		internal int GetMaxInNode()
		{
			return this._maxInNode;
		}

		/// <summary> <code>GetCardinal</code> returns the number of graphic objects.</summary>
		/// <see cref="GetElements">         
		/// </see>                                        
		public int GetCardinal()
		{
			return _list.Count;
		}

		/// <summary> Remove all the graphic objects.</summary>
		public void  DeleteAll()
		{
			// Clearing the set invalidates the cached bbox, so the next ComputeBBox starts again
			// from an empty rectangle.
			_bboxInvalid = true;
			if (_useQuadtree)
				_quadtree.DeleteAll();
			_useQuadtree = false;
			_quadtree = null;
			_list.Clear();
		}

		/// <summary> Called by Add/Remove objects to keep sync with
		/// GetBBox. If the bbox has been changed once, it is recomputed
		/// each time because we can't tell when an object move.. That's the
		/// big drawback.
		/// </summary>
		private void  BboxChanged(object obj)
		{
			// An already invalid bbox stays invalid. A valid one is kept only if the object lies
			// strictly inside it; touching an edge also invalidates it.
			if (!_bboxInvalid)
			{
				InternalRect bbox = BoundingBox(obj);
				// Test if inside, faster than intersect
				if (bbox.X > _bbox.X && bbox.Y > _bbox.Y && bbox.X + bbox.Width < _bbox.X + _bbox.Width && bbox.Y + bbox.Height < _bbox.Y + _bbox.Height)
				{
					return ;
				}
				_bboxInvalid = true;
			}
		}

		/// <summary> GetObject
		/// Returns the last object that contains the given point.
		/// </summary>
		public object GetObject(InternalPoint p)
		{
			if (_useQuadtree)
			{
				return _quadtree.LastContains(p);
			}
			else
			{
				// These calls keep the quadtree in step with an object whose bounds change: call
				// QuadtreeRemove before the move and QuadtreeAdd after it.
				if (_list.Count == 0)
					return null;
				for (int i = _list.Count - 1; i >= 0; i--)
				{
					object obj = _list[i];
					if (Contains(obj, p))
						return obj;
				}
				return null;
			}
		}
		
		/// <summary> <code>QuadtreeAdd</code> a change has occured in the bbox
		/// of the given graphic object. The quadtree is added
		/// for this object in case the object's position has been
		/// changed since the last redraw.
		/// </summary>
		/// <param name="obj">    The modified graphic object.
		/// </param>
		/// <see cref="AddObject">   
		/// </see>
		/// <see cref="QuadtreeRemove">             
		/// </see>
		public void  QuadtreeAdd(object obj)
		{
			// Without a quadtree, only the bbox cache needs updating, because list scans always
			// read the current bounds.
			if (_useQuadtree)
			{
				_quadtree.Add(obj);
			}
			BboxChanged(obj);
		}

		/// <summary> <code>QuadtreeRemove</code> a change has occured in the bbox
		/// of the given graphics object. The quadtree is removed
		/// for this object in case the object's position has been
		/// changed since the last redraw.
		/// </summary>
		/// <param name="obj">    The modified GenericObject.
		/// </param>
		/// <see cref="QuadtreeAdd">               
		/// </see>                                              
		/// <see cref="AddObject">                 
		/// </see>
		public void  QuadtreeRemove(object obj)
		{
			if (_useQuadtree)
			{
				// The result of the removal is ignored here, unlike in RemoveObject.
				_quadtree.Remove(obj);
			}
			BboxChanged(obj);
		}

		/// <summary> Returns an enumeration of all the objects in this set.</summary>
		/// <seealso cref="GetCardinal">    
		/// </seealso>
		/// <returns>  An enumeration of all the graphic objects.
		/// </returns>
		public IJavaStyleEnumerator GetElements()
		{
			return TranslateUtil.Collection2JavaStyleEnum(_list);
		}

		/// <summary> Map a void function on all the objects in the set.
		/// </summary>
		/// <param name="f">     Apply function.
		/// </param>
		/// <param name="arg">   An optional user argument.
		/// </param>
		/// <seealso cref="MapIntersects">  
		/// </seealso>
		/// <seealso cref="MapInside">      
		/// </seealso>
		public void  Map(GenericApplyObject f, object arg)
		{
			IJavaStyleEnumerator en = TranslateUtil.Collection2JavaStyleEnum(_list);
			while (en.HasMoreElements())
			{
				f.Apply(en.NextElement(), arg);
			}
		}

		/// <summary> Apply a void function on all the objects in the set
		/// that are inside the given rectangle.
		/// <p> Objects intersecting the boundary of the given rectangle
		/// are also called if they are really inside the rectangle.
		/// </summary>
		/// <param name="rect">  A Rectangle.
		/// </param>
		/// <param name="f">     Apply function.
		/// </param>
		/// <param name="arg">   An optional user argument.
		/// </param>
		public void  MapInside(InternalRect rect, GenericApplyObject f, object arg)
		{
			if (_useQuadtree)
			{
				_quadtree.ApplyInside(rect, f, arg);
			}
			else
			{
				IJavaStyleEnumerator en = TranslateUtil.Collection2JavaStyleEnum(_list);
				while (en.HasMoreElements())
				{
					object obj = en.NextElement();
					if (Inside(obj, rect))
					{
						f.Apply(obj, arg);
					}
				}
			}
		}

		/// <summary> Map a void function on all the objects in the set
		/// that intersect the given rectangle.
		/// This set of objects include the objects that are included in the rectangle.
		/// </summary>
		/// <param name="rect">  A Rectangle.
		/// </param>
		/// <param name="f">     Apply function.
		/// </param>
		/// <param name="arg">   An optional user argument.
		/// </param>
		public void  MapIntersects(InternalRect rect, GenericApplyObject f, object arg)
		{
			if (_useQuadtree)
			{
				_quadtree.ApplyIntersect(rect, f, arg);
			}
			else
			{
				IJavaStyleEnumerator en = TranslateUtil.Collection2JavaStyleEnum(_list);
				while (en.HasMoreElements())
				{
					object obj = en.NextElement();
					if (Intersects(obj, rect))
					{
						f.Apply(obj, arg);
					}
				}
			}
		}

		/// <summary> Compute the bounding box of all the objects in the set.
		/// <p>If the set uses a quadtree, the quadtree computes the
		/// bounding box, otherwise all the objects are visited.
		/// </summary>
		/// <returns>  The bounding rect of all the elements in this set.
		/// </returns>
		public InternalRect ComputeBBox()
		{
			if (_bboxInvalid)
			{
				// The reset to an empty rectangle lets the first object's bounds replace it
				// instead of being merged with the origin.
				_bbox.Reshape(0, 0, 0, 0);
				if (_useQuadtree)
				{
					_quadtree.ComputeBBox(_bbox);
				}
				else
				{
					this.Map(
						new AnonClass_1(this), _bbox);
				}
				_bboxInvalid = false;
			}
			// A copy is returned so that callers cannot change the cache.
			return new InternalRect(_bbox.X, _bbox.Y, _bbox.Width, _bbox.Height);
		}

		private class AnonClass_1 : GenericApplyObject
		{
			public AnonClass_1(GenericIndexedSet input__outerThis)
			{
				__outerThis = input__outerThis;
			}

			public void Apply(object obj, object arg)
			{
				InternalRect rect = (InternalRect) arg;
				InternalRect r = __outerThis.BoundingBox(obj);
				// Merging with the empty starting rectangle would pull the origin (0,0) into the
				// union. For an object at (5,5) size 2x2, the result is (5,5,2,2) rather than
				// (0,0,7,7).
				if (rect.IsEmpty())
				{
					// This eliminates horrible empty rects with x=y=0
					// just like float are initialized to 0
					rect.Reshape(r.X, r.Y, r.Width, r.Height);
				}
				else
				{
					rect.Add(r);
				}
			}
			private GenericIndexedSet __outerThis;
		}
	}
}
