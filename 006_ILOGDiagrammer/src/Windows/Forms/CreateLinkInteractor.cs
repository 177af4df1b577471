/*
 * An interactor that creates links, or reconnects one end of an existing link, on top of the
 * anchor editing it inherits. New links come from the link factory when one is set; otherwise a
 * default Link is built with the configured shape type. Each created link that is a GraphicObject
 * raises ObjectCreated. The static StartLinkConnection puts a given interactor in charge of a view
 * in reconnect mode, saving the view's previous interactor and the anchor of the end being moved.
 * The class is also a graphic object factory itself and exposes its link factory through
 * IGraphicObjectFactoryProvider.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;

using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Serialization;
using ILOG.Diagrammer.Design;


namespace ILOG.Diagrammer.Windows.Forms
{
    /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="Interactor.CreateLinkInteractorClass"]/description/content' />
    public class CreateLinkInteractor : EditAnchorsInteractor,
                                        IGraphicObjectFactory,
                                        IGraphicObjectFactoryProvider
    {
        /// <summary>
        /// When null, CreateLink builds a default Link instead of calling the factory.
        /// </summary>
        private IGraphicObjectFactory _linkFactory;

        /// <summary>
        /// Only used for default links; links built by _linkFactory keep whatever shape the factory
        /// gives them.
        /// </summary>
        private LinkShapeType _linkShapeType;

        /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="Interactor.CreateLinkInteractorConstructor"]/description/content' />
        public CreateLinkInteractor()
        {
            // Clears the base class flag so this interactor is not limited to editing anchors.
            this._editAnchorsOnly = false;
        }

        internal CreateLinkInteractor(LinkShapeType linkShapeType) : this()
        {
            this._linkShapeType = linkShapeType;
        }

        // --- Static methods ---
        
        [Obsolete("Use StartLinkConnection(DiagramView,ILink,CreateLinkInteractor,Point,bool) instead.")]
        public static CreateLinkInteractor StartLinkConnection(DiagramView view, ILink link, ObjectMouseEventArgs args, bool start)
        {
            CreateLinkInteractor lc = new CreateLinkInteractor();
            // The float mouse location is truncated to whole pixels, so (12.7, 3.2) becomes (12,
            // 3).
            StartLinkConnection(view, link, lc,
                new Point((int)args.Location.X, (int)args.Location.Y),
                start);
            return lc;
        }

        /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="Interactor.CreateLinkInteractor.StartLinkConnection#System.Windows.Forms.DiagramView#ILOG.Diagrammer.Graphic.ILink#ILOG.Diagrammer.Windows.Forms.CreateLinkInteractor#System.Drawing.Point#System.Boolean"]/description/content' />
        public static void StartLinkConnection(DiagramView view, ILink link, CreateLinkInteractor interactor, Point startPoint, bool start)
        {
            // Only view is checked; a null link or interactor fails later with a
            // NullReferenceException.
            if (view == null)
                throw new ArgumentNullException("view");
            // Cursor and mouse capture are released before the view's interactor is replaced.
            view.RestoreCursor();
            view.ReleaseMouseCapture();

            interactor._reconnectMode = true;
            interactor._link = link;
            interactor._start = start;

            // The interactor being replaced is kept in _oldInteractor before the view is switched
            // at the assignment below.
            interactor._oldInteractor = view.Interactor;

            interactor._currentPoint = startPoint;

            // The start point is in view coordinates, so it is mapped back through the inverse
            // transform.
            interactor._currentPoint = Point.Round(view.Transform.Inverse().TransformPoint(interactor._currentPoint));

            // The interactor is installed on the view before StartInteraction runs.
            view.Interactor = interactor;

            interactor.StartInteraction();

            Anchor anchor;
            // start selects which end of the link is reconnected: true for the start anchor, false
            // for the end anchor.
            if (start)
            {
                interactor._oldAnchor = link.StartAnchor;
                anchor = link.StartAnchor;
            }
            else
            {
                interactor._oldAnchor = link.EndAnchor;
                anchor = link.EndAnchor;
            }

            // A link end with no anchor leaves nothing preselected. Invalidating both before and
            // after the change repaints the old and the new anchor highlights.
            if (anchor != null)
            {
                interactor.InvalidateAnchors();
                interactor.SetNode(anchor.Owner, true);
                interactor.SetAnchor(anchor);
                interactor.InvalidateAnchors();
            }
        }

        [Browsable(false)]
        public IGraphicObjectFactory LinkFactory
        {
            get { return _linkFactory; }
            set { _linkFactory = value; }
        }

        /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="Interactor.CreateLinkInteractor.LinkShapeType"]/description/content' />
        [ LocalizedDescription("CreateLink_LinkShapeType"),
          LocalizedCategory("Appearance") ]
        public LinkShapeType LinkShapeType
        {
            get { return this._linkShapeType; }
            set { this._linkShapeType = value; }
        }

        /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="Interactor.CreateLinkInteractor.LinkCreated"]/description/content' />
        [LocalizedCategory("Behavior"), LocalizedDescription("CreateLinkInteractor_ObjectCreatedDescription")]
        public event GraphicObjectCreatedEventHandler ObjectCreated;

        /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="Interactor.CreateLinkInteractor.OnLinkCreated#ILOG.Diagrammer.Windows.Forms.GraphicObjectCreatedEventArgs"]/description/content' />
        protected virtual void OnObjectCreated(GraphicObjectCreatedEventArgs e)
        {
            if (ObjectCreated != null)
                ObjectCreated(this, e);
        }

        /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="Interactor.CreateLinkInteractor.CreateLink#System.Windows.Forms.IGraphicObjectFactory"]/description/content' />
        protected virtual ILink CreateLink(IServiceProvider serviceProvider)
        {
            // The factory result is cast with 'as', so a factory that returns a non-ILink object
            // yields null.
            if (_linkFactory == null)
                return new ILOG.Diagrammer.Graphic.Link() { ShapeType = this._linkShapeType };
            else
                return _linkFactory.CreateInstance(serviceProvider) as ILink;
        }

        GraphicObject IGraphicObjectFactory.CreateInstance(IServiceProvider serviceProvider)
        {
            // An ILink that is not a GraphicObject becomes null here.
            return CreateLink(serviceProvider) as GraphicObject;
        }

        internal override ILink CreateLinkInternal()
        {
            GraphicContainer c = GetInteractiveContainer();

            // The container's site serves as the service provider; with no interactive container,
            // the factory gets null.
            IServiceProvider sp = (c != null) ? (IServiceProvider)c.Site : null;

            ILink l = CreateLink(sp);

            // The event is raised only for GraphicObject links; a null result skips it and is
            // returned as is.
            if (l is GraphicObject)
            {
                GraphicObjectCreatedEventArgs e = new GraphicObjectCreatedEventArgs(l as GraphicObject);
                OnObjectCreated(e);
            }

            return l;
        }

        IGraphicObjectFactory IGraphicObjectFactoryProvider.GraphicObjectFactory
        {
            // Reads and writes the same _linkFactory field as LinkFactory.
            get { return LinkFactory; }
            set { LinkFactory = value; }
        }
    }
}
