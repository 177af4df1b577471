/*
 * Provides static helpers for design-time editing of diagrams: putting graphic objects into
 * containers, taking them out and moving them between containers, siting objects, anchors and
 * layouts in a component container, cloning, hit testing, and choosing selection, drop and link
 * targets. Edits that change structure follow one pattern: open a designer transaction only if the
 * host is not already in one, raise ChildrenChanging, change the tree, raise ChildrenChanged, then
 * commit. Siting recurses over anchors, graph layouts and logical children, and unsiting undoes
 * the same parts. Cloning is an XML round trip placed between PrepareLinksForDuplication and
 * CleanupDuplicatedLinks, and the cleanup runs in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Serialization;
using ILOG.Diagrammer.Windows.Forms;
using Array = System.Array;
using Ellipse = ILOG.Diagrammer.Graphic.Ellipse;
using Image = ILOG.Diagrammer.Graphic.Image;
using Link = ILOG.Diagrammer.Graphic.Link;
using Math = System.Math;
using Polygon = ILOG.Diagrammer.Graphic.Polygon;
using Rectangle = ILOG.Diagrammer.Graphic.Rect;
using Rectangle2D = ILOG.Diagrammer.Rectangle2D;
using Region = System.Drawing.Region;
using Shape = ILOG.Diagrammer.Graphic.Shape;

namespace ILOG.Diagrammer.Util
{
	/// <summary>
	/// Holds only static helpers plus the nested LogicalChildrenCollection, and keeps no shared
	/// state of its own.
	/// </summary>
	class DiagramUtil
	{
		/// <summary>
		/// Paints the object into a 16x16 bitmap on a white background, scaled to fit inside a
		/// one-pixel margin. Returns null when the object reports invalid render bounds.
		/// </summary>
		internal static Bitmap CreateToolboxBitmapFromGraphicObject(GraphicObject obj)
		{
			const int SIZE = 16;

			Bitmap bitmap = new Bitmap(SIZE, SIZE);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				g.SmoothingMode = SmoothingMode.HighQuality;
				using (DrawingContext context = new DrawingContext(g))
				{
					// The bounds are measured under the context's starting transform, so they are
					// in the same space the pushed transform maps from.
					Rectangle2D objectBounds = obj.GetRenderBounds(context.Transform);
					if (objectBounds.IsInvalid)
					{
						return null;
					}
					// This is a 14x14 box at (1,1), which leaves a one-pixel white border on every
					// side of the 16-pixel icon.
					Rectangle2D targetBounds = new Rectangle2D(1, 1, SIZE - 2, SIZE - 2);
					// The transform maps the object's bounds onto the target box. It must be
					// pushed before Paint so the drawing lands inside the icon.
					context.PushTransform(new Transform(objectBounds, targetBounds, true));
					obj.Paint(context);
				}
			}
			return bitmap;
		}

		#region Toolbox Item

		/// <summary>
		/// Looks up a resource named after the type. A type named Foo looks for "Foo.bmp", scoped
		/// by the type's namespace through the Type overload of GetManifestResourceStream.
		/// </summary>
		internal static Bitmap GetToolboxItemBitmapFromResources(Type type)
		{
			return GetToolboxItemBitmapFromResources(type, type.Name + ".bmp");
		}

		internal static Bitmap GetToolboxItemBitmapFromResources(Type type, string resourceName)
		{
			// Any failure, such as a stream that is not a valid image, gives null instead of an
			// exception. A missing resource also gives null.
			try
			{
				Stream resourceStream = type.Module.Assembly.GetManifestResourceStream(type, resourceName);
				if (resourceStream != null)
				{
					return new Bitmap(resourceStream);
				}
				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion

		#region Graphic Objects

		/// <summary>
		/// Sites the object in the design container before it is added to the tree, so the
		/// children-changed notification already sees it sited. The container is found by walking
		/// up the site and parent chain.
		/// </summary>
		internal static void InsertGraphicObject(GraphicContainer container, GraphicObject obj, int index)
		{
			// The transaction is null when there is no designer host or when the host is already
			// in a transaction. In the second case the outer transaction owns the commit.
			using (DesignerTransaction transaction = CreateTransaction(container.Site, "", true))
			{
				RaiseChildrenChanging(container);
				IContainer icontainer = FindContainer(container);
				if (icontainer != null)
				{
					SiteGraphicObject(obj, icontainer);
				}
				// Example with 3 children: index 0 to 3 goes through InsertChild, and 3 inserts at
				// the end. An index of 4 or -1 falls back to AddChild, which is how
				// AddGraphicObject appends.
				if (index >= 0 && index <= container.LogicalChildren.Count)
				{
					container.InsertChild(index, obj);
				}
				else
				{
					container.AddChild(obj);
				}
				RaiseChildrenChanged(container);
				if (transaction != null)
				{
					transaction.Commit();
				}
			}
		}

		internal static void AddGraphicObject(GraphicContainer container, GraphicObject obj)
		{
			InsertGraphicObject(container, obj, -1);
		}

		/// <summary>
		/// Mirror of InsertGraphicObject: the child is removed from the tree first, and then the
		/// object is unsited from whatever container its own site or remaining parent chain gives.
		/// </summary>
		internal static void RemoveGraphicObject(GraphicContainer container, GraphicObject obj)
		{
			using (DesignerTransaction transaction = CreateTransaction(container.Site, "", true))
			{
				RaiseChildrenChanging(container);
				container.RemoveChild(obj);
				IContainer icontainer = FindContainer(obj);
				if (icontainer != null)
				{
					UnSiteGraphicObject(obj, icontainer);
				}
				RaiseChildrenChanged(container);
				if (transaction != null)
				{
					transaction.Commit();
				}
			}
		}

		#endregion

		#region Anchors

		/// <summary>
		/// Anchors already present are skipped, so passing duplicates has no effect. Any new anchor
		/// is sited only if the object itself is sited.
		/// </summary>
		internal static void AddAnchors(GraphicObject obj, Anchor[] anchors)
		{
			// Throws MissingMemberException when the object exposes no "Anchors" property, but
			// only when a change service is found.
			RaiseComponentChanging(obj, "Anchors");
			foreach (Anchor anchor in anchors)
			{
				if (!obj.Anchors.Contains(anchor))
					obj.Anchors.Add(anchor);
			}
			SiteGraphicObjectAnchors(obj);
			RaiseComponentChanged(obj, "Anchors");
		}

		/// <summary>
		/// Each anchor is taken out of the object's collection and, if it has a site, out of the
		/// design container. An anchor the object did not hold is still unsited.
		/// </summary>
		internal static void RemoveAnchors(GraphicObject obj, Anchor[] anchors)
		{
			RaiseComponentChanging(obj, "Anchors");
			IContainer container = (obj != null && obj.Site != null) ? obj.Site.Container : null;
			foreach (Anchor anchor in anchors)
			{
				if (obj.Anchors.Contains(anchor))
					obj.Anchors.Remove(anchor);
				if (container != null && anchor.Site != null)
					container.Remove(anchor);
			}
			RaiseComponentChanged(obj, "Anchors");
		}

		/// <summary>
		/// Does nothing for an unsited object. Only anchors that have no site yet are added, so
		/// calling this again is harmless.
		/// </summary>
		internal static void SiteGraphicObjectAnchors(GraphicObject obj)
		{
			if (obj.Site == null || obj.Site.Container == null)
			{
				return;
			}
			foreach (Anchor anchor in obj.Anchors)
			{
				if (anchor.Site == null)
				{
					obj.Site.Container.Add(anchor);
				}
			}
		}

		#endregion

		#region Graph Layout
		/// <summary>
		/// Adds the layout as a component only when it is not yet sited and the container supports
		/// graph layout. The linkLayout flag picks which property the change notification names.
		/// </summary>
		internal static void SiteGraphLayout(GraphicContainer obj, GraphLayout.GraphLayout layout, bool linkLayout, IContainer container)
		{
			if (layout != null && layout.Site == null && obj != null && container != null && obj.SupportsGraphLayout())
			{
				RaiseComponentChanging(obj, linkLayout ? "LinkLayout" : "GraphLayout");
				container.Add(layout);
				RaiseComponentChanged(obj, linkLayout ? "LinkLayout" : "GraphLayout");
			}
		}

		/// <summary>
		/// Reverse of SiteGraphLayout, under the same conditions, except that the layout must
		/// already be sited.
		/// </summary>
		internal static void UnsiteGraphLayout(GraphicContainer obj, GraphLayout.GraphLayout layout, bool linkLayout, IContainer container)
		{
			if (layout != null && layout.Site != null && obj != null && container != null && obj.SupportsGraphLayout())
			{
				RaiseComponentChanging(obj, linkLayout ? "LinkLayout" : "GraphLayout");
				container.Remove(layout);
				RaiseComponentChanged(obj, linkLayout ? "LinkLayout" : "GraphLayout");
			}
		}

		/// <summary>
		/// Uses the object's own site container. An unsited container does nothing.
		/// </summary>
		internal static void SiteGraphLayout(GraphicContainer obj, GraphLayout.GraphLayout layout, bool linkLayout)
		{
			if (obj != null && obj.Site != null)
			{
				SiteGraphLayout(obj, layout, linkLayout, obj.Site.Container);
			}
		}
		#endregion

		/// <summary>
		/// Lets the object's designer apply the default values. An object with no designer is left
		/// as it is.
		/// </summary>
		internal static void InitializeNewGraphicObject(GraphicObject obj, IDictionary defaultValues)
		{
			GraphicObjectDesigner designer = GraphicObjectDesigner.GetDesigner(obj);
			if (designer != null)
				designer.InitializeNewComponent(defaultValues);
		}

		/// <summary>
		/// Objects that already have a site are skipped. A non-empty name is tried first. If the
		/// container refuses it, the object is added without a name so the container can choose
		/// one.
		/// </summary>
		static void AddGraphicObjectToIContainer(GraphicObject obj, IContainer container)
		{
			if (obj.Site != null)
				return;
			if (!String.IsNullOrEmpty(obj.Name))
			{
				try
				{
					container.Add(obj, obj.Name);
				}
				catch (Exception)
				{
					// There is already an object with that name in the container. Ignore
					container.Add(obj);
				}
			}
			else
			{
				container.Add(obj);
			}
			obj.Name = null;
		}

		/// <summary>
		/// Depth-first siting: the object's anchors first, then the graph and link layouts if it is
		/// a container, then each logical child recursively, and the object itself last.
		/// </summary>
		internal static void SiteGraphicObject(GraphicObject obj, IContainer container)
		{
			if (obj.Anchors.Count != 0)
			{
				RaiseComponentChanging(obj, "Anchors");
				foreach (Anchor anchor in obj.Anchors)
				{
					if (anchor.Site == null)
						container.Add(anchor);
				}
				RaiseComponentChanged(obj, "Anchors");
			}
			if (obj is GraphicContainer)
			{
				GraphicContainer cont = (GraphicContainer) obj;
				SiteGraphLayout(cont, cont.GraphLayout, false, container);
				SiteGraphLayout(cont, cont.LinkLayout, true, container);
				RaiseChildrenChanging(cont);
				// The try/finally keeps ChildrenChanged paired with ChildrenChanging even when
				// siting a child throws.
				try
				{
					foreach (GraphicObject child in cont.LogicalChildren)
					{
						SiteGraphicObject(child, container);
					}
				}
				finally
				{
					RaiseChildrenChanged(cont);
				}
			}
			AddGraphicObjectToIContainer(obj, container);
		}

		/// <summary>
		/// Unsites in the reverse direction: the object first, then its anchors, its layouts and,
		/// recursively, its logical children. Every step checks Site first, so parts that are
		/// already unsited are skipped.
		/// </summary>
		internal static void UnSiteGraphicObject(GraphicObject obj, IContainer container)
		{
			if (obj.Site != null)
				container.Remove(obj);
			RaiseComponentChanging(obj, "Anchors");
			foreach (Anchor anchor in obj.Anchors)
			{
				if (anchor.Site != null)
					container.Remove(anchor);
			}
			RaiseComponentChanged(obj, "Anchors");

			if (obj is GraphicContainer)
			{
				GraphicContainer cont = (GraphicContainer) obj;
				UnsiteGraphLayout(cont, cont.GraphLayout, false, container);
				UnsiteGraphLayout(cont, cont.LinkLayout, true, container);
				RaiseChildrenChanging(cont);
				try
				{
					foreach (GraphicObject child in cont.LogicalChildren)
					{
						// The recursive call checks Site again, so removing the child here does
						// not make it be removed twice.
						if (child.Site != null)
							container.Remove(child);
						UnSiteGraphicObject(child, container);
						// Child objects are removed but not disposed,
						// so they can be added to another container.
					}
				}
				finally
				{
					RaiseChildrenChanged(cont);
				}
			}
		}

		/// <summary>
		/// Groups the objects by parent so that each parent removes its children in one
		/// RemoveChildren call inside one BeginUpdate/EndUpdate pair. For example, A and B under P
		/// and C under Q give P.RemoveChildren([A,B]) and Q.RemoveChildren([C]). No designer
		/// notifications are raised here.
		/// </summary>
		internal static void RemoveObjects(IEnumerable<GraphicObject> objects, bool dispose)
		{
			Dictionary<GraphicContainer, List<GraphicObject>> dic = new Dictionary<GraphicContainer, List<GraphicObject>>();
			foreach (GraphicObject obj in objects)
			{
				GraphicContainer parent = obj.Parent;
				// If the object is not a child of a container, 
				// don't remove it and don't try to dispose it
				// this is because it is also contained in other
				// objects, but not directly
				if (parent != null && parent.SupportsChildManagement)
				{
					List<GraphicObject> col;
					if (!dic.TryGetValue(parent, out col))
					{
						col = new List<GraphicObject>();
						dic[parent] = col;
					}
					col.Add(obj);
				}
			}
			foreach (KeyValuePair<GraphicContainer, List<GraphicObject>> kv in dic)
			{
				GraphicContainer parent = kv.Key;
				GraphicObject[] array = kv.Value.ToArray();
				parent.BeginUpdate();
				parent.RemoveChildren(array);
				// Disposal happens only after all children of this parent are removed, and before
				// EndUpdate.
				if (dispose)
				{
					foreach (GraphicObject child in array)
					{
						child.Dispose();
					}
				}
				parent.EndUpdate();
			}
		}

		#region Cloning Operations

		/// <summary>
		/// Deep-copies the objects by serializing them to XML in memory and reading them back. The
		/// copies are therefore new instances that share no references with the originals.
		/// </summary>
		internal static IList<GraphicObject> CloneGraphicObjects(IList<GraphicObject> objs)
		{
			// Ends of links anchored outside the set are flagged so serialization omits those
			// anchors. The finally block clears the flags again even if serialization fails.
			PrepareLinksForDuplication((ICollection) objs);
			try
			{
				using (var stream = new MemoryStream(4096))
				{
					var helper = new DiagramXmlSerializer();
					ArrayList list = new ArrayList((ICollection) objs);
					helper.Serialize(list, stream);
					stream.Position = 0;
					list = (ArrayList) helper.Deserialize(stream);
					// The cast requires every deserialized item to be a GraphicObject.
					return new List<GraphicObject>((GraphicObject[]) list.ToArray(typeof (GraphicObject)));
				}
			}
			finally
			{
				CleanupDuplicatedLinks((ICollection) objs);
			}
		}

		#endregion

		#region Structure Manipulation Helpers

		/// <summary>
		/// The location is in view coordinates. Inverting the target's logical-to-view transform
		/// turns it into the target's own coordinates before it is assigned.
		/// </summary>
		internal static void AddGraphicObject(IDiagramView view, Point2D location, GraphicObject obj, GraphicContainer target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (!target.SupportsChildManagement)
			{
				throw new NotSupportedException("Cannot add a graphic object to this container !");
			}
			Transform t = target.GetLogicalTransformToView(view);
			t = t.Inverse();
			location = t.TransformPoint(location);
			obj.Location = location;
			// Names are cleared on the object, its anchors and its descendants, so that siting
			// gets names from the container and does not clash with existing ones.
			CleanNames(obj);
			try
			{
				AddGraphicObject(target, obj);
			}
			catch (InvalidOperationException)
			{
				// if an exception of type InvalidOperationException
				// is raised, this means that the object cannot be moved or reparented
				// and the method does nothing
			}
		}

		/// <summary>
		/// Moves the object under the target at a location given in view coordinates. When the
		/// parent really changes, links attached to the object or to any of its logical descendants
		/// are moved to their ends' lowest common ancestor.
		/// </summary>
		internal static void Reparent(IDiagramView view, Point2D location, GraphicObject objToReparent, GraphicContainer target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (!target.SupportsChildManagement)
			{
				throw new NotSupportedException("Cannot reparent a graphic object into this container !");
			}
			Transform t;
			t = target.GetLogicalTransformToView(view);
			t = t.Inverse();
			location = t.TransformPoint(location);
			// A current parent that cannot manage children is treated as null, so the object is
			// not removed from it.
			GraphicContainer graphic = objToReparent.LogicalParent;
			if (!(graphic != null && graphic.SupportsChildManagement))
				graphic = null;
			GraphicContainer graphic2 = target;
			if (!(graphic2 != null && graphic2.SupportsChildManagement))
				graphic2 = null;
			try
			{
				// Collects each container that has had ChildrenChanging raised, so that
				// ChildrenChanged is raised once per container at the end.
				List<GraphicContainer> changing = new List<GraphicContainer>();
				if ((graphic != null) && (!ReferenceEquals(graphic, graphic2)))
				{
					changing.Add(graphic);
					RaiseChildrenChanging(graphic);
					graphic.RemoveChild(objToReparent);
				}
				RaiseLocationChanging(objToReparent);
				objToReparent.Location = location;
				RaiseLocationChanged(objToReparent);
				if ((graphic2 != null) && (!ReferenceEquals(graphic, graphic2)))
				{
					changing.Add(graphic2);
					RaiseChildrenChanging(graphic2);
					graphic2.AddChild(objToReparent);
				}

				// When the object stays in the same parent, only its location changes and no links
				// are revisited.
				if (!ReferenceEquals(graphic, graphic2))
				{
					ReadOnlyCollection<ILink> links = objToReparent.GetLinks(LinkType.StartingOrEnding);
					GraphicContainer container = objToReparent as GraphicContainer;
					foreach (ILink link in links)
					{
						ReparentLink(changing, link);
					}
					if (container != null)
						ReparentIntergraphLinks(container, changing);
				}
				foreach (GraphicContainer cont in changing)
				{
					RaiseChildrenChanged(cont);
				}
			}
			catch (InvalidOperationException)
			{
				// if an exception of type InvalidOperationException
				// is raised, this means that the object cannot be moved or reparented
				// and the method does nothing
			}
		}

		/// <summary>
		/// Walks every logical descendant, revisiting the links attached to each one, because their
		/// common ancestor may have changed along with the moved container.
		/// </summary>
		static void ReparentIntergraphLinks(GraphicContainer c, List<GraphicContainer> changing)
		{
			foreach (GraphicObject o in c.LogicalChildren)
			{
				ReadOnlyCollection<ILink> links = o.GetLinks(LinkType.StartingOrEnding);
				foreach (ILink link in links)
					ReparentLink(changing, link);
				GraphicContainer next = o as GraphicContainer;
				if (next!=null)
					ReparentIntergraphLinks(next, changing);
			}
		}

		/// <summary>
		/// Public entry point that revisits a single link and then closes every children-changed
		/// notification that step opened.
		/// </summary>
		internal static void ReparentLink(ILink ilink)
		{
			var res = new List<GraphicContainer>();
			ReparentLink(res, ilink);
			foreach (GraphicContainer cont in res)
			{
				RaiseChildrenChanged(cont);
			}
		}

		/// <summary>
		/// Chooses the link's new parent. With both ends connected, that is the lowest common
		/// logical ancestor, raised until it supports link reparenting. Otherwise it is the view's
		/// content, or failing that the parent of the one connected end.
		/// </summary>
		static void ReparentLink(List<GraphicContainer> changing, ILink ilink)
		{
			GraphicObject start = ilink.StartAnchor != null ? ilink.StartAnchor.Owner : null;
			GraphicObject end = ilink.EndAnchor != null ? ilink.EndAnchor.Owner : null;
			GraphicObject linkObj = (GraphicObject) ilink;
			GraphicContainer lca = null;
			IDiagramView view = GetView(linkObj);
			if ((start != null) && (end != null))
			{
				// Always reparent the links to the lowest common logical ancestor.
				lca = GetLowestCommonAncestor(end, start);
				// To avoid nasty bugs, we ensure that the common ancestor supports link reparenting
				while ((lca != null) && (!lca.SupportsLinkReparenting))
					lca = lca.LogicalParent;
			}
			else if (view != null)
			{
				lca = view.Content;
			}
			else if (end != null)
			{
				lca = end.LogicalParent;
			}
			else if (start != null)
			{
				lca = start.LogicalParent;
			}

			// Nothing happens unless both the current parent and the chosen ancestor can manage
			// children.
			GraphicContainer actualParent = linkObj.LogicalParent;
			if ((actualParent != null) && actualParent.SupportsChildManagement)
			{
				if ((lca != null) && lca.SupportsChildManagement)
				{
					// Ensure there's a parent change
					if (!ReferenceEquals(lca, actualParent))
					{
						Link thelink = linkObj as Link;
						bool updatePoints = false;
						Transform matrix = Transform.Identity;
						if ((thelink != null) && thelink.HasFreePoints)
						{
							// The transform is taken from the old parent before RemoveChild,
							// because the link's Parent changes once it is removed. The free
							// points are then re-expressed in the new parent's space.
							matrix = linkObj.Parent.GetTransformToContainer(lca);
							if (!matrix.IsIdentity)
							{
								updatePoints = true;
								RaiseComponentChanging(thelink, "Points");
							}
						}
						if (!changing.Contains(actualParent))
						{
							changing.Add(actualParent);
							RaiseChildrenChanging(actualParent);
						}
						actualParent.RemoveChild(linkObj);
						if (updatePoints)
						{
							// Transform free points
							Point2D[] ps = thelink.Points.ToArray();
							matrix.TransformPoints(ps);
							thelink.Points.Clear();
							thelink.Points.AddRange(ps);
							RaiseComponentChanged(thelink, "Points");
						}
						if (!changing.Contains(lca))
						{
							changing.Add(lca);
							RaiseChildrenChanging(lca);
						}
						lca.AddChild(linkObj);
					}
						// Check z-order
					else
					{
						// The z-order check runs only when an end is nested deeper than a direct
						// child of the link's parent. Links between direct siblings are left where
						// they are.
						if (((start != null) && (start.LogicalParent != null) && !ReferenceEquals(start.LogicalParent, actualParent)) ||
							((end != null) && (end.LogicalParent != null) && !ReferenceEquals(end.LogicalParent, actualParent)))
						{
							int pos = -1;
							GraphicObject child;
							if (start != null)
							{
								child = start;
								// Climbs to the ancestor of the end that is a direct child of the
								// link's parent. If there is none, pos keeps its earlier value.
								while ((child != null) && (!ReferenceEquals(child.LogicalParent, actualParent)))
								{
									child = child.LogicalParent;
								}
								if (child != null)
								{
									pos = actualParent.GetChildZOrder(child);
								}
							}
							if (end != null)
							{
								child = end;
								while ((child != null) && (!ReferenceEquals(child.LogicalParent, actualParent)))
								{
									child = child.LogicalParent;
								}
								if (child != null)
								{
									pos = Math.Max(pos, actualParent.GetChildZOrder(child));
								}
							}
							// Example: start-side child at z 2, end-side child at z 5, link at z
							// 3. Then pos is 5 and 5 > 3. Once the link is removed, the end side
							// shifts to 4, so inserting at 5 puts the link just above it.
							if (pos > actualParent.GetChildZOrder(linkObj))
							{
								if (!changing.Contains(actualParent))
								{
									changing.Add(actualParent);
									RaiseChildrenChanging(actualParent);
								}
								actualParent.RemoveChild(linkObj);
								actualParent.InsertChild(pos, linkObj);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Designer Notification

		/// <summary>
		/// These Raise helpers forward to the object's designer and do nothing when there is no
		/// designer, or for the children pair, no container designer.
		/// </summary>
		internal static void RaiseChildrenChanging(GraphicContainer obj)
		{
			GraphicContainerDesigner designer = GraphicObjectDesigner.GetDesigner(obj) as GraphicContainerDesigner;
			if (designer != null)
			{
				designer.RaiseChildrenChanging();
			}
		}

		internal static void RaiseChildrenChanged(GraphicContainer obj)
		{
			GraphicContainerDesigner designer = GraphicObjectDesigner.GetDesigner(obj) as GraphicContainerDesigner;
			if (designer != null)
			{
				designer.RaiseChildrenChanged();
			}
		}

		internal static void RaiseLocationChanging(GraphicObject obj)
		{
			GraphicObjectDesigner designer = GraphicObjectDesigner.GetDesigner(obj);
			if (designer != null)
			{
				designer.RaiseLocationChanging();
			}
		}

		internal static void RaiseLocationChanged(GraphicObject obj)
		{
			GraphicObjectDesigner designer = GraphicObjectDesigner.GetDesigner(obj);
			if (designer != null)
			{
				designer.RaiseLocationChanged();
			}
		}

		internal static void RaiseGeometryChanging(GraphicObject obj)
		{
			GraphicObjectDesigner designer = GraphicObjectDesigner.GetDesigner(obj);
			if (designer != null)
			{
				designer.RaiseGeometryChanging();
			}
		}

		internal static void RaiseGeometryChanged(GraphicObject obj)
		{
			GraphicObjectDesigner designer = GraphicObjectDesigner.GetDesigner(obj);
			if (designer != null)
			{
				designer.RaiseGeometryChanged();
			}
		}

		internal static void RaiseBoundsChanging(GraphicObject obj)
		{
			GraphicObjectDesigner designer = GraphicObjectDesigner.GetDesigner(obj);
			if (designer != null)
			{
				designer.RaiseBoundsChanging();
			}
		}

		internal static void RaiseBoundsChanged(GraphicObject obj)
		{
			GraphicObjectDesigner designer = GraphicObjectDesigner.GetDesigner(obj);
			if (designer != null)
			{
				designer.RaiseBoundsChanged();
			}
		}

		/// <summary>
		/// Gives null when the component is null, has no site, or its site provides no change
		/// service.
		/// </summary>
		internal static IComponentChangeService GetComponentChangeService(IComponent component)
		{
			if (component == null)
				return null;
			ISite site = component.Site;
			if (site == null)
				return null;
			return (site.GetService(typeof(IComponentChangeService)) as IComponentChangeService);
		}

		/// <summary>
		/// A null property name reports a change to the whole component. An unknown name throws
		/// MissingMemberException, but only for sited components that have a change service.
		/// </summary>
		internal static void RaiseComponentChanging(IComponent component, string propertyName)
		{
			IComponentChangeService service = GetComponentChangeService(component);
			if (service == null)
				return;
			PropertyDescriptor member;
			if (propertyName != null)
			{
				member = TypeDescriptor.GetProperties(component)[propertyName];
				if (member == null)
					throw new System.MissingMemberException(component.GetType().Name, propertyName);
			}
			else
				member = null;
			service.OnComponentChanging(component, member);
		}

		/// <summary>
		/// Reports the change with null old and new values, so listeners learn only which property
		/// changed.
		/// </summary>
		internal static void RaiseComponentChanged(IComponent component, string propertyName)
		{
			IComponentChangeService service = GetComponentChangeService(component);
			if (service == null)
				return;
			PropertyDescriptor member=null;
			if (propertyName != null)
			{
				member = TypeDescriptor.GetProperties(component)[propertyName];
				if (member == null)
					throw new System.MissingMemberException(component.GetType().Name, propertyName);
			}
			service.OnComponentChanged(component, member, null, null);
		}
		#endregion

		#region GetObjectAt and HitTest

		// Return true if one of the objects in the container intersects the specified region
		internal static bool IntersectsContent(IList<GraphicObject> list, Region region, DrawingContext context)
		{
			// Checks children from the end of the list toward the start and stops at the first
			// intersecting one. Children the context says are not hit-testable within the clip
			// bounds are skipped.
			int count = list.Count;
			Rectangle2D clientBounds = (Rectangle2D) context.Graphics.ClipBounds;
			for (int i = count - 1; i >= 0; i--)
			{
				GraphicObject obj2 = list[i];
				if (context.IsHitTestable(obj2, clientBounds))
				{
					bool hit = obj2.Intersects(region, context);
					if (hit)
					{
						return hit;
					}
				}
			}
			return false;
		}
		
		// Return the GraphicObject containing the point else null if it is not found
		internal static GraphicObject HitTestContent(IList<GraphicObject> list, Point2D point, DrawingContext context)
		{
			// Uses the same order and filter as IntersectsContent. The result comes from the
			// child's HitTest, so it may be a nested object instead of the child itself.
			int count = list.Count;
			Rectangle2D clientBounds = (Rectangle2D) context.Graphics.ClipBounds;
			for (int i = count - 1; i >= 0; i--)
			{
				GraphicObject obj2 = list[i];
				if (context.IsHitTestable(obj2, clientBounds))
				{
					GraphicObject obj3 = obj2.HitTest(point, context);
					if (obj3 != null)
					{
						return obj3;
					}
				}
			}
			return null;
		}

		#endregion

		#region Common Ancestors
		/// <summary>
		/// Null inputs throw. Either object having no parent gives null. Example: obj in A in R,
		/// obj2 in B in R. A and B are not ancestors of each other, so the method recurses with (A,
		/// obj2), which compares R with B, and since R is an ancestor of B it returns R.
		/// </summary>
		internal static GraphicContainer GetLowestCommonAncestor(GraphicObject obj, GraphicObject obj2, bool logical)
		{
			if ((obj == null) || (obj2 == null))
				throw new ArgumentException("wrong parameters for GetLowestCommonAncestor");

			GraphicContainer cont = logical ? obj.LogicalParent : obj.Parent;
			GraphicContainer cont2 = logical ? obj2.LogicalParent : obj2.Parent;
			if ((cont == null) || (cont2 == null))
				return null;
			if (ReferenceEquals(cont, cont2))
				return cont;
			if (cont.IsAncestorOf(cont2))
				return cont;
			if (cont2.IsAncestorOf(cont))
				return cont2;
			// Each recursion raises the first side by one level. This call uses the logical
			// overload whatever the flag was.
			return GetLowestCommonAncestor(cont, obj2);
		}

		internal static GraphicContainer GetLowestCommonAncestor(GraphicObject obj, GraphicObject obj2)
		{
			return GetLowestCommonAncestor(obj, obj2, true);
		}

		/// <summary>
		/// Climbs logical parents from the container until one is an ancestor of obj. Returns null
		/// if the climb runs out of parents first.
		/// </summary>
		internal static GraphicContainer GetCommonAncestor(GraphicContainer container, GraphicObject obj)
		{
			if (container.IsAncestorOf(obj))
				return container;
			GraphicContainer parent = container.LogicalParent;
			if (parent == null)
				return null;
			return GetCommonAncestor(parent, obj);
		}
		#endregion

		#region Logical Children

		/// <summary>
		/// Returns a live, filtered view over the container's children, not a copy.
		/// </summary>
		internal static ICollection GetLogicalChildren(GraphicContainer container)
		{
			return new LogicalChildrenCollection(container);
		}

		#endregion

		/// <summary>
		/// Climbs visual parents from the target until it finds a selectable object or reaches the
		/// view's content. It returns null if the target is outside the content or the result fails
		/// the IsAncestorOf check.
		/// </summary>
		internal static GraphicObject GetSelectableObject(GraphicObject target, IDiagramView view)
		{
			GraphicContainer cont = view.Content;
			if ((cont != null) && (target != null) && target.IsDescendantOf(cont))
			{
				while ((target != null) && (!ReferenceEquals(target, cont) && !CanSelectObject(target, view)))
				{
					target = target.Parent;
				}
				if ((target == null) || (!cont.IsAncestorOf(target)))
				{
					return null;
				}
				return target;
			}
			return null;
		}

		/// <summary>
		/// The logical parent must allow selecting obj, and every logical ancestor below the view's
		/// content must support child selection. The chain must then end exactly at the content.
		/// </summary>
		private static bool CanSelectObject(GraphicObject obj, IDiagramView view)
		{
			GraphicContainer lp = obj.LogicalParent;
			if ((lp == null) || !lp.CanSelectChild(obj))
			{
				return false;
			}
			while ((lp != null) && (!ReferenceEquals(lp, view.Content) && lp.SupportsChildSelection))
			{
				lp = lp.LogicalParent;
			}
			if (!ReferenceEquals(lp, view.Content))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Starts at the target if it is a container, otherwise at its logical parent, then climbs
		/// visual parents until one accepts a drop of the type. The view's content is accepted even
		/// when it fails CanDropObject.
		/// </summary>
		internal static GraphicContainer GetDropTarget(GraphicObject target, IDiagramView view, Type type)
		{
			GraphicContainer cont = view.Content;
			if ((cont == null) || (target == null) || !target.IsDescendantOf(cont))
				return null;
			GraphicContainer dropTarget = target as GraphicContainer;
			if (dropTarget == null && target != null)
				dropTarget = target.LogicalParent;
			while (dropTarget != null && (!ReferenceEquals(dropTarget, cont) && !CanDropObject(dropTarget, type, view)))
				dropTarget = dropTarget.Parent;
			if (dropTarget == null || (!ReferenceEquals(cont, dropTarget) && !cont.IsAncestorOf(dropTarget)))
				return null;
			return dropTarget;
		}

		/// <summary>
		/// A null type skips the per-type check and leaves only the structural requirements. A
		/// container with no logical parent never qualifies.
		/// </summary>
		private static bool CanDropObject(GraphicContainer container, Type type, IDiagramView view)
		{
			return container.LogicalParent != null &&
				container.SupportsChildManagement &&
				container.SupportsChildReparenting &&
				(type == null || container.CanDropChild(type));
		}

		/// <summary>
		/// Same search as the type-based overload, but each container is asked about the given
		/// object instance.
		/// </summary>
		internal static GraphicContainer GetDropTarget(GraphicObject target, IDiagramView view, GraphicObject obj)
		{
			GraphicContainer cont = view.Content;
			if ((cont == null) || (target == null) || !target.IsDescendantOf(cont))
			{
				return null;
			}
			GraphicContainer dropTarget = target as GraphicContainer;
			if (dropTarget == null && target != null)
				dropTarget = target.LogicalParent;
			while ((dropTarget != null) && !ReferenceEquals(dropTarget, cont) && !CanDropObject(dropTarget, obj, view))
			{
				dropTarget = dropTarget.Parent;
			}
			if ((dropTarget == null) || (!ReferenceEquals(cont, dropTarget) && !cont.IsAncestorOf(dropTarget)))
			{
				return null;
			}
			return dropTarget;
		}

		/// <summary>
		/// A null object skips CanDropChild, as a null type does in the other overload.
		/// </summary>
		private static bool CanDropObject(GraphicContainer container, GraphicObject obj, IDiagramView view)
		{
			return container.LogicalParent != null &&
				   container.SupportsChildManagement &&
				   container.SupportsChildReparenting &&
				   (obj == null || container.CanDropChild(obj));
		}

		/// <summary>
		/// Climbs visual parents until an object can take the given end of the link. Returns null
		/// when the search leaves the view's content.
		/// </summary>
		internal static GraphicObject GetLinkTarget(GraphicObject target, ILink link, bool start, IDiagramView view)
		{
			GraphicContainer cont = view.Content;
			if ((cont == null) || (target == null) || !target.IsDescendantOf(cont))
			{
				return null;
			}
			while ((target != null) && (!ReferenceEquals(target, cont) && !CanConnectObject(target, link, start, view)))
			{
				target = target.Parent;
			}
			if ((target == null) || !cont.IsAncestorOf(target))
			{
				return null;
			}
			return target;
		}

		/// <summary>
		/// Each logical ancestor up to the view's content must allow connecting the child below it.
		/// If the chain ends before the content, the answer is false. The object must also offer
		/// anchors for that end of the link.
		/// </summary>
		private static bool CanConnectObject(GraphicObject obj, ILink link, bool start, IDiagramView view)
		{
			GraphicObject obj2 = obj;
			while (obj2 != null)
			{
				GraphicContainer logicalParent = obj2.LogicalParent;
				if (logicalParent == null || !logicalParent.CanConnectChild(obj2, link, start))
				{
					return false;
				}
				if (ReferenceEquals(logicalParent, view.Content))
				{
					break;
				}
				obj2 = logicalParent;
			}
			return obj.HasPossibleAnchors(link, start);
		}

		/// <summary>
		/// These Can* checks each ask the object's logical parent, so an object with no logical
		/// parent can never be resized, reparented, moved, copied or rotated.
		/// </summary>
		internal static bool CanChangeSize(GraphicObject obj, Orientation orientation)
		{
			GraphicContainer parent = obj.LogicalParent;
			if (parent == null)
				return false;
			return parent.CanResizeChild(obj, orientation);
		}

		internal static bool CanChangeParent(GraphicObject obj)
		{
			GraphicContainer parent = obj.LogicalParent;
			if (parent == null)
				return false;
			// Reparenting also needs the parent to manage children and support reparenting in
			// general, not only to accept this child.
			return parent.SupportsChildManagement && parent.SupportsChildReparenting && parent.CanReparentChild(obj);
		}

		internal static bool CanChangeLocation(GraphicObject obj)
		{
			GraphicContainer parent = obj.LogicalParent;
			if (parent == null)
				return false;
			return parent.CanMoveChild(obj);
		}

		internal static bool CanCopyObject(GraphicObject obj)
		{
			GraphicContainer parent = obj.LogicalParent;
			if (parent == null)
				return false;
			return parent.CanCopyChild(obj);
		}

		internal static bool CanRotateChild(GraphicObject obj)
		{
			GraphicContainer parent = obj.LogicalParent;
			if (parent == null)
				return false;
			return parent.CanRotateChild(obj);
		}

		#region Duplication Helpers

		/// <summary>
		/// An end counts as inside the set if its owner or any visual ancestor of the owner is in
		/// it. Ends outside the set are flagged so serialization skips them. Callers must run
		/// CleanupDuplicatedLinks afterwards.
		/// </summary>
		internal static void PrepareLinksForDuplication(ICollection objects)
		{
			foreach (object item in objects)
			{
				Link link = item as Link;
				if (link != null)
				{
					if ((link.StartAnchor != null) && !CollectionContains(objects, link.StartAnchor.Owner))
					{
						link.DontSerializeStartAnchor = true;
					}
					if ((link.EndAnchor != null) && !CollectionContains(objects, link.EndAnchor.Owner))
					{
						link.DontSerializeEndAnchor = true;
					}
				}
			}
		}

		/// <summary>
		/// Clears both flags on every link in the set, including flags that were already set before
		/// preparation.
		/// </summary>
		internal static void CleanupDuplicatedLinks(ICollection objects)
		{
			foreach (object item in objects)
			{
				Link link = item as Link;
				if (link != null)
				{
					link.DontSerializeStartAnchor = false;
					link.DontSerializeEndAnchor = false;
				}
			}
		}

		/// <summary>
		/// Scans the whole collection for each level of obj's visual parent chain. Example: an
		/// anchor owner nested in container C, with C in the set, gives true.
		/// </summary>
		private static bool CollectionContains(ICollection objects, GraphicObject obj)
		{
			for (GraphicObject parent = obj; parent != null; parent = parent.Parent)
			{
				foreach (object item in objects)
				{
					if (ReferenceEquals(item, parent))
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion

		#region Object Translation (Transformation)

		internal static void TranslateObjects(IDiagramView view, IEnumerable<GraphicObject> selection, float dx, float dy)
		{
			TranslateObjects(view, selection, dx, dy, true);
		}

		/// <summary>
		/// Nested objects are dropped so a child is not moved twice along with its container, and
		/// links are ordered first. The offset is applied to bounds in view coordinates, so dx and
		/// dy are view units.
		/// </summary>
		internal static void TranslateObjects(IDiagramView view, IEnumerable<GraphicObject> selection, float dx, float dy, bool notify)
		{
			List<GraphicObject> list = FilterNestedObjects(selection);
			list = SortObjectsToTranslate(list);
			// Set of every object being moved. IsMovable uses it to let a link move when each of
			// its connected ends moves with it.
			Dictionary<GraphicObject,bool> movingLinkNodes = new Dictionary<GraphicObject, bool>();
			foreach (GraphicObject obj in list)
			{
				movingLinkNodes.Add(obj,true);
			}

			foreach (GraphicObject obj2 in list)
			{
				if (IsMovable(obj2, movingLinkNodes))
				{
					Transform matrix = obj2.GetGeometryToViewTransform(view);
					Rectangle2D bounds = obj2.GetBounds(matrix);
					bounds.Offset(dx, dy);
					if (notify)
						RaiseLocationChanging(obj2);
					obj2.SetBounds(matrix, bounds);
					if (notify)
						RaiseLocationChanged(obj2);
				}
			}
		}

		/// <summary>
		/// A link its parent will not reparent may still pass if each connected end's owner is
		/// moving and reparentable. A link with no connected ends, or an object that is not a link,
		/// gives false.
		/// </summary>
		internal static bool IsReparentable(GraphicObject obj, IDictionary<GraphicObject,bool> movingNodes)
		{
			bool res = CanChangeParent(obj);
			if (res)
				return true;
			if (movingNodes == null)
				return false;
			ILink link = obj as ILink;
			if (link != null)
			{
				Anchor t1 = link.StartAnchor;
				Anchor t2 = link.EndAnchor;
				bool b1 = (t1 != null && t1.Owner != null);
				bool b2 = (t2 != null && t2.Owner != null);
				if (!b1 && !b2)
					return res;
				bool b3 = !b1 || (movingNodes.ContainsKey(t1.Owner) && CanChangeParent(t1.Owner));
				bool b4 = !b2 || (movingNodes.ContainsKey(t2.Owner) && CanChangeParent(t2.Owner));
				if (b3 && b4)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Same rule as IsReparentable, but based on CanChangeLocation. Example: a link whose start
		/// owner is moving and movable, and whose end is unconnected, gives true.
		/// </summary>
		internal static bool IsMovable(GraphicObject obj, IDictionary<GraphicObject, bool> movingNodes)
		{
			bool res = CanChangeLocation(obj);
			if (res)
				return true;
			if (movingNodes == null)
				return false;
			ILink link = obj as ILink;
			if (link != null)
			{
				Anchor t1 = link.StartAnchor;
				Anchor t2 = link.EndAnchor;
				bool b1 = (t1 != null && t1.Owner != null);
				bool b2 = (t2 != null && t2.Owner != null);
				if (!b1 && !b2)
					return res;
				bool b3 = !b1 || (movingNodes.ContainsKey(t1.Owner) && CanChangeLocation(t1.Owner));
				bool b4 = !b2 || (movingNodes.ContainsKey(t2.Owner) && CanChangeLocation(t2.Owner));
				if (b3 && b4)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Falls back to the identity transform when no view can be found for the object.
		/// </summary>
		internal static Transform GetTransformToView(GraphicObject obj)
		{
			DiagramView view = GetView(obj);
			if (view == null)
				return Transform.Identity;
			return view.GetObjectToViewTransform(obj);
		}

		/// <summary>
		/// Puts links first and keeps the relative order within each group, so [A, L1, B, L2]
		/// becomes [L1, L2, A, B]. With no links, the same list instance is returned.
		/// </summary>
		internal static List<GraphicObject> SortObjectsToTranslate(List<GraphicObject> objs)
		{
			List<GraphicObject> linkList = null;
			foreach (GraphicObject obj in objs)
			{
				if (obj is ILink)
				{
					if (linkList == null)
						linkList = new List<GraphicObject>();
					linkList.Add(obj);
				}
			}
			if (linkList == null)
				return objs;
			foreach (GraphicObject obj in objs)
			{
				if (!(obj is ILink))
					linkList.Add(obj);
			}
			return linkList;
		}

		#endregion
		#region Sites and Design Host

		/// <summary>
		/// Walks up the visual parent chain and returns the first site found, or null.
		/// </summary>
		internal static ISite FindSite(GraphicObject obj)
		{
			if (obj == null)
				return null;
			if (obj.Site != null)
				return obj.Site;
			return FindSite(obj.Parent);
		}

		internal static IContainer FindContainer(GraphicObject obj)
		{
			ISite site = FindSite(obj);
			if (site == null)
				return null;
			return site.Container;
		}

		internal static IDesignerHost FindDesignerHost(GraphicObject obj)
		{
			ISite site = FindSite(obj);
			if (site == null)
				return null;
			return site.GetService(typeof(IDesignerHost)) as IDesignerHost;
		}

		/// <summary>
		/// Only the first sited component is consulted, and each element must be an IComponent or
		/// the loop's cast throws.
		/// </summary>
		internal static IDesignerHost FindDesignerHost(IEnumerable components)
		{
			foreach (IComponent component in components)
			{
				if (component.Site != null)
				{
					return component.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
				}
			}
			return null;
		}

		public static DiagramView GetView(GraphicObject obj)
		{
			GraphicObjectDesigner designer = GraphicObjectDesigner.FindDesigner(obj);
			if (designer == null)
			{
				return null;
			}
			return designer.View;
		}

		internal static DesignerTransaction CreateTransaction(IServiceProvider serviceProvider, string description)
		{
			return CreateTransaction(serviceProvider, description, false);
		}

		/// <summary>
		/// With onlyIfNeeded, no nested transaction is opened while the host is already in one. The
		/// null result tells callers they have nothing to commit.
		/// </summary>
		internal static DesignerTransaction CreateTransaction(IServiceProvider serviceProvider, string description,
															  bool onlyIfNeeded)
		{
			if (serviceProvider == null)
				return null;
			IDesignerHost host = serviceProvider.GetService(typeof (IDesignerHost)) as IDesignerHost;
			if (host == null || (onlyIfNeeded && host.InTransaction))
				return null;
			return host.CreateTransaction(description);
		}

		#endregion

		#region Ghost Creation

		/// <summary>
		/// Clones the object for drag feedback. A non-opaque ghost has its luminance shifted and is
		/// drawn at half opacity.
		/// </summary>
		internal static GraphicObject CreateGhost(GraphicObject obj, bool opaque)
		{
			GraphicObject ghost = obj.Clone();
			if (!opaque)
			{
				if (ghost is Shape)
				{
					Shape shape = (Shape) ghost;
					if (shape.Fill is SolidFill)
					{
						Color c = ((SolidFill) shape.Fill).Color;
						GenericColor col = GenericColor.FromColor(c);
						float lum = col.GetColorComponent(ColorComponentType.Luminance);
						// Luminance above 0.5 is halved, and any other value is doubled and capped
						// at 1. Zero is first set to 1, so black becomes 0.5. Examples: 0.8 gives
						// 0.4, and 0.3 gives 0.6.
						if (lum == 0)
							lum = 1;
						col = col.SetColorComponent(ColorComponentType.Luminance,
													lum > 0.5 ? lum*0.5f : Math.Min(lum*2, 1));
						shape.Fill = new SolidFill(col.ToColor());
					}
				}
				ghost.Opacity = 0.5f;
			}
			// Turning off AutoSize and copying the geometry bounds keeps the ghost the same size
			// as the source object.
			if (obj.AutoSize)
			{
				ghost.AutoSize = false;
				ghost.GeometryBounds = obj.GeometryBounds;
			}
			return ghost;
		}

		#endregion

		#region Clipboard

		/// <summary>
		/// Removes any object that has an ancestor container also in the collection. For example,
		/// [C, X inside C, Y] gives [C, Y]. The collection is enumerated up to twice, so it must
		/// allow repeated enumeration.
		/// </summary>
		internal static List<GraphicObject> FilterNestedObjects(IEnumerable<GraphicObject> collection)
		{
			List<GraphicContainer> containers = new List<GraphicContainer>(1024);
			foreach (GraphicObject obj in collection)
			{
				if (obj is GraphicContainer)
				{
					containers.Add((GraphicContainer) obj);
				}
			}
			if (containers.Count == 0)
			{
				return new List<GraphicObject>(collection);
			}
			List<GraphicObject> res = new List<GraphicObject>(1024);
			foreach (GraphicObject obj in collection)
			{
				bool filter = false;
				foreach (GraphicContainer cont in containers)
				{
					if (cont.IsAncestorOf(obj))
					{
						filter = true;
						break;
					}
				}
				if (!filter)
					res.Add(obj);
			}
			return res;
		}

		#endregion Clipboard

		#region Misc

		/// <summary>
		/// Clears the names of the object, its anchors and, recursively, all of its logical
		/// children and their anchors.
		/// </summary>
		internal static void CleanNames(GraphicObject obj)
		{
			obj.Name = null;
			foreach (Anchor anchor in obj.Anchors)
			{
				anchor.Name = null;
			}
			if (obj is GraphicContainer)
			{
				GraphicContainer cont = (GraphicContainer)obj;
				foreach (GraphicObject child in cont.LogicalChildren)
				{
					CleanNames(child);
				}
			}
		}

		#endregion

		/// <summary>
		/// A live view over the container's Children that keeps only the items IsALogicalChild
		/// accepts. Enumeration reflects the current children, but Count is cached.
		/// </summary>
		internal class LogicalChildrenCollection : ICollection
		{
			public LogicalChildrenCollection(GraphicContainer container)
			{
				this._container = container;
			}

			public bool IsValid(GraphicObject obj)
			{
				return this._container.IsALogicalChild(obj);
			}

			public ICollection Children
			{
				get
				{
					return this._container.Children;
				}
			}

			#region ICollection Members

			/// <summary>
			/// Valid children are written one after another from the given index, so only Count
			/// slots are filled.
			/// </summary>
			public void CopyTo(Array array, int index)
			{
				foreach (GraphicObject child in this.Children)
				{
					if (this.IsValid(child))
					{
						array.SetValue(child, index++);
					}
				}
			}

			public int Count
			{
				get
				{
					// The count is computed on first read and kept for the life of this instance.
					// Later changes to the children are not reflected in it.
					if (this._count == -1)
					{
						this._count = 0;
						foreach (GraphicObject child in this.Children)
						{
							if (this.IsValid(child))
							{
								this._count++;
							}
						}
					}
					return this._count;
				}
			}

			public bool IsSynchronized
			{
				get
				{
					return this._container.Children.IsSynchronized;
				}
			}

			public object SyncRoot
			{
				get
				{
					return this._container.Children.SyncRoot;
				}
			}

			#endregion

			#region IEnumerable Members

			public System.Collections.IEnumerator GetEnumerator()
			{
				return new Enumerator(this);
			}

			#endregion

			/// <summary>
			/// Wraps the enumerator of the underlying children and skips items that are not logical
			/// children.
			/// </summary>
			class Enumerator : System.Collections.IEnumerator
			{
				public Enumerator(LogicalChildrenCollection collection)
				{
					this._collection = collection;
					this._enumerator = collection.Children.GetEnumerator();
				}

				#region IEnumerator Members

				public object Current
				{
					get
					{
						return this._enumerator.Current;
					}
				}

				public bool MoveNext()
				{
					while (this._enumerator.MoveNext())
					{
						// Items that are not GraphicObjects become null before being passed to
						// IsValid.
						GraphicObject child = this._enumerator.Current as GraphicObject;
						if (this._collection.IsValid(child))
						{
							return true;
						}
					}
					return false;
				}

				public void Reset()
				{
					this._enumerator.Reset();
				}

				#endregion

				LogicalChildrenCollection _collection;
				System.Collections.IEnumerator _enumerator;
			}
			GraphicContainer _container;
			/// <summary>
			/// -1 marks that the count has not been computed yet.
			/// </summary>
			int _count = -1;
		}
	}
}
