using System;
using ComponentModel = System.ComponentModel;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.GraphLayout.Internal.SLLayout;

namespace ILOG.Diagrammer.GraphLayout
{

	/// <summary> 
	/// Represents a layout algorithm (EXPERIMENTAL) that layouts links between nodes
	/// so that the total length of links is minimized.
	/// Additionally the algorithm tries to minimize the total number of crossings
	/// between two links and to minimize the number of crossings between links
	/// and nodes.
	/// For orthogonal and mixed links, the algorithm tries to minimize the number
	/// of knicks (number of bendpoints + 1). 
	/// </summary>
	[
	ComponentModel.ProvideProperty( "DestinationPointMode", typeof(ILink) ),
	ComponentModel.ProvideProperty( "LinkStyle", typeof(ILink) ),
	ComponentModel.ProvideProperty( "IncrementalModifiedLinkReshapeMode", typeof(ILink) ),
	ComponentModel.ProvideProperty( "IncrementalUnmodifiedLinkReshapeMode", typeof(ILink) ),
	ComponentModel.ProvideProperty( "OriginPointMode", typeof(ILink) ),
	ComponentModel.ProvideProperty( "Fixed", typeof(GraphicObject) ),
	ComponentModel.ProvideProperty( "ConnectorStyle", typeof(GraphicObject) )
	]
	public class ShortLinkLayout : GraphLayout
	{
		/// <summary>
		/// These names are the keys for the extender properties declared by the ProvideProperty
		/// attributes on the class. Changing a string breaks the link between those properties and
		/// their per-object storage.
		/// </summary>
		private static readonly string LINK_STYLE_PROPERTY = "LinkStyle";
		private static readonly string ORIGIN_POINT_MODE_PROPERTY = "OriginPointMode";
		private static readonly string DESTINATION_POINT_MODE_PROPERTY = "DestinationPointMode";
		private static readonly string CONNECTOR_STYLE_PROPERTY = "ConnectorStyle";
		private static readonly string INCREMENTAL_UNMODIFIED_LINK_RESHAPE_MODE_PROPERTY = "IncrementalUnmodifiedLinkReshapeMode";
		private static readonly string INCREMENTAL_MODIFIED_LINK_RESHAPE_MODE_PROPERTY = "IncrementalModifiedLinkReshapeMode";


		/// <summary>
		/// Styles, modes and connector values are stored as ints and cast to their enums by the
		/// getters. The const values must match the enum members named in the DefaultValue
		/// attributes.
		/// </summary>
		internal const int _defaultGlobalLinkStyle = 2; // Orthogonal
		internal const int _defaultGlobalSelfLinkStyle = 5;
		internal const int _defaultOriginPointMode = 0;
		internal const int _defaultDestinationPointMode = 0;
		internal const int _defaultGlobalConnectorStyle = 0; 
		internal const int _defaultIncrementalUnmodifiedLinkReshapeMode = 4;
		internal const int _defaultIncrementalModifiedLinkReshapeMode = 0;
		internal const float _defaultEvenlySpacedPinsMarginRatio = 0.5f;
		internal const int _defaultLinkBundlesMode = 2;
		internal const float _defaultMinFinalSegment = 10;
		internal const float _defaultBypassDistance = -1;
		internal const float _defaultLinkOffset = 2;
		internal const float _defaultLinkNodePenalty = 1;
		internal const float _defaultLinkLinkPenalty = 1;
		internal const int _defaultNumberOfIterations = 3;
		internal const bool _defaultSameShapeForMultipleLinks = false;
		internal const bool _defaultIncrementalMode = false;
		internal const bool _defaultInterGraphLinksMode = true;
		internal const bool _defaultCombinedInterGraphLinksMode = true;
		internal const bool _defaultLinkOverlapNodesForbidden = false;

		int _globalLinkStyle; 
		int _globalSelfLinkStyle; 
		int _originPointMode ;
		int _destinationPointMode;
		int _globalConnectorStyle;
		float _evenlySpacedPinsMarginRatio;
		int _incrementalUnmodifiedLinkReshapeMode;
		int _incrementalModifiedLinkReshapeMode;
		int _linkBundlesMode;
		float _minFinalSegment;
		float _bypassDistance;
		float _linkOffset;
		float _linkNodePenalty;
		float _linkLinkPenalty;
		int _numberOfIterations;
		bool _sameShapeForMultipleLinks;
		bool _incrementalMode;
		bool _interGraphLinksMode ;
		bool _combinedInterGraphLinksMode;
		bool _linkOverlapNodesForbidden;
		INodeSideFilter _nodeSideFilter;
		INodeBoxProvider _nodeBoxInterface;
		ShortLinkAlgorithm _shortLinkAlgorithm;
		//Default Ctor
		public ShortLinkLayout() : base() {}

		
		/// <summary>
		/// Init runs from the base constructor, before any ShortLinkLayout constructor body. This
		/// is why the default constructor is empty and every field starts here. The algorithm is
		/// created last so it is built from a layout whose defaults are already set.
		/// </summary>
		protected internal override void Init()
		{			
			base.Init();
			_globalLinkStyle = _defaultGlobalLinkStyle; 
			_globalSelfLinkStyle = _defaultGlobalSelfLinkStyle; 
			_originPointMode = _defaultOriginPointMode ;
			_destinationPointMode = _defaultDestinationPointMode;
			_globalConnectorStyle = _defaultGlobalConnectorStyle;
			_incrementalUnmodifiedLinkReshapeMode = _defaultIncrementalUnmodifiedLinkReshapeMode;
			_incrementalModifiedLinkReshapeMode = _defaultIncrementalModifiedLinkReshapeMode;
			_evenlySpacedPinsMarginRatio = _defaultEvenlySpacedPinsMarginRatio;
			_linkBundlesMode = _defaultLinkBundlesMode;
			_minFinalSegment = _defaultMinFinalSegment;
			_bypassDistance = _defaultBypassDistance;
			_linkOffset = _defaultLinkOffset;
			_linkNodePenalty = _defaultLinkNodePenalty;
			_linkLinkPenalty = _defaultLinkLinkPenalty;
			_numberOfIterations = _defaultNumberOfIterations;
			_sameShapeForMultipleLinks = _defaultSameShapeForMultipleLinks;
			_incrementalMode = _defaultIncrementalMode;
			_interGraphLinksMode = _defaultInterGraphLinksMode;
			_combinedInterGraphLinksMode = _defaultCombinedInterGraphLinksMode;
			_linkOverlapNodesForbidden = _defaultLinkOverlapNodesForbidden;
			// Each layout owns its own algorithm instance. Detach releases that instance before
			// the base class detaches.
			_shortLinkAlgorithm = new ShortLinkAlgorithm(this);
		}
	
		
		// copy ctor
		public ShortLinkLayout(ShortLinkLayout source) : base(source) {}		

		public override GraphLayout Copy()
		{
			return new ShortLinkLayout(this);
		}

		#region global parameters management	
	
		/// <summary>
		/// Parameters are copied only when the source is a ShortLinkLayout. Any other GraphLayout
		/// contributes only the base parameters. Assignments go through the property setters, so
		/// values are validated again and change events fire only for values that differ.
		/// </summary>
		public override void CopyParameters(GraphLayout source)
		{
			base.CopyParameters(source);
			if(source is ShortLinkLayout)
			{
				ShortLinkLayout sl = source as ShortLinkLayout;
				this.LinkStyle = sl.LinkStyle;
				this.SelfLinkStyle = sl.SelfLinkStyle;
				this.OriginPointMode = sl.OriginPointMode;
				this.DestinationPointMode = sl.DestinationPointMode;
				this.ConnectorStyle = sl.ConnectorStyle;
				this.IncrementalUnmodifiedLinkReshapeMode = sl.IncrementalUnmodifiedLinkReshapeMode;
				this.IncrementalModifiedLinkReshapeMode = sl.IncrementalModifiedLinkReshapeMode;
				this.EvenlySpacedConnectorMarginRatio = sl.EvenlySpacedConnectorMarginRatio;
				this.LinkBundlesMode = sl.LinkBundlesMode;
				this.MinFinalSegmentLength = sl.MinFinalSegmentLength;
				this.BypassDistance = sl.BypassDistance;
				this.LinkOffset = sl.LinkOffset;
				this.LinkToNodeCrossingPenalty = sl.LinkToNodeCrossingPenalty;
				this.LinkToLinkCrossingPenalty = sl.LinkToLinkCrossingPenalty;
				this.AllowedNumberOfIterations = sl.AllowedNumberOfIterations;
				this.SameShapeForMultipleLinks = sl.SameShapeForMultipleLinks;
				this.IncrementalMode = sl.IncrementalMode;
				this.InterGraphLinksMode = sl.InterGraphLinksMode;
				this.CombinedInterGraphLinksMode = sl.CombinedInterGraphLinksMode;
				// The filter and box provider are shared by reference, not cloned, so both layouts
				// use the same instances.
				this.NodeSideFilter = sl.NodeSideFilter;
				this.NodeBoxProvider = sl.NodeBoxProvider;
				this.LinkOverlapNodesForbidden = sl.LinkOverlapNodesForbidden;
			}
		}
		#endregion

		public override void Detach()
		{
			// The null check covers Detach being reached before Init has created the algorithm.
			if(_shortLinkAlgorithm != null)
				_shortLinkAlgorithm.Detach();
			base.Detach();
		}
		#region Overridden GraphLayout methods		
		
		
		/// <summary>
		/// A global style of None skips the algorithm entirely, so existing link shapes are left
		/// untouched; per-link styles are not consulted in that case.
		/// </summary>
		protected internal override void Layout()
		{
			if(this.LinkStyle == LinkLayoutLinkStyle.None)
			{
				return;
			}
			_shortLinkAlgorithm.Layout(false );
		}
				
		#endregion

		#region public properties

		[ComponentModel.Browsable( true )]
		[ComponentModel.Localizable( false )]
		[ComponentModel.DefaultValue( false ) ]
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[GraphLayoutDescription("ShortLinkLayout_LinkOverlapNodesForbidden_Description")]
		public virtual bool LinkOverlapNodesForbidden
		{
			get 
			{
				return _linkOverlapNodesForbidden;
			}
			set
			{
				// Every setter raises OnParameterChanged only when the value actually changes.
				// Assigning the current value therefore triggers no re-layout or change event.
				if(value!=_linkOverlapNodesForbidden )
				{
					_linkOverlapNodesForbidden = value;
					OnParameterChanged("LinkOverlapNodesForbidden");
				}
			}
		}

		/// <summary> 
		/// Returns the internal layout that is used to determine intra-graph links,
		/// if inter-graph links are laid out. This internal layout can be
		/// configured to perform the auxiliary layout appropriately.
		/// </summary>
		public LongLinkLayout GetAuxiliaryLongLinkLayout()
		{
			return this._shortLinkAlgorithm.GetAuxiliaryLongLinkLayout();
		}

		///<summary>
		///The set of connection boxes (in the context of the graph layout model) 
		/// of each connectable link and node is determined using this property.
		///If this property provides <code>null</code>, the <code>Bounds</code> 
		/// rectangle of each connectable object is used 
		/// (slightly offset for links). 
		///</summary>
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( null ) ]
		[GraphLayoutDescription("ShortLinkLayout_NodeBoxProvider_Description")]
		public virtual INodeBoxProvider NodeBoxProvider 
		{
			get
			{
				return _nodeBoxInterface;
			}
			set
			{
				// Reference comparison is used, so assigning a different but equivalent provider
				// still raises a change. A null provider falls back to the Bounds of each object,
				// as described above.
				if(_nodeBoxInterface != value)
				{
					_nodeBoxInterface = value;
					OnParameterChanged("NodeBoxInterface");
				}
			}
		}


		///<summary>
		/// The manner in which the side of a node is determined, 
		/// which is used by the layout algorithm.
		///</summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( null ) ]
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[GraphLayoutDescription("ShortLinkLayout_NodeSideFilter_Description")]
		public virtual INodeSideFilter NodeSideFilter
		{
			get
			{
				return _nodeSideFilter;
			}
			set
			{
				if(value != _nodeSideFilter)
				{
					_nodeSideFilter = value;
					OnParameterChanged("NodeSideFilter");
				}
			}
		}

		/// <summary>
		/// Defines the general strategy for drawing links.
		/// This parameter of the layout algorithm only defines 
		/// the default style for links without their own drawing strategy being
		/// defined using the artificial property LinkStyle.
		/// This method is provided automatically
		///  when a short link layout instance is added as a component to a
		/// System.Windows.Forms control.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( LinkLayoutLinkStyle.Orthogonal ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_LinkStyle_Description")]
		public LinkLayoutLinkStyle LinkStyle
		{
			get
			{
				return (LinkLayoutLinkStyle) _globalLinkStyle; 
			}
			set
			{
				// The global style also accepts Mixed, which the per-link setter below rejects.
				// Any other enum value, including an out-of-range cast, throws before the stored
				// value changes.
				if(value !=  LinkLayoutLinkStyle.Direct &&value != LinkLayoutLinkStyle.Orthogonal &&value != LinkLayoutLinkStyle.Mixed && value != LinkLayoutLinkStyle.None)					
					throw new ArgumentException("unsupported link style: " + (int)value);
				if((int)value != _globalLinkStyle)
				{
					_globalLinkStyle = (int)value; 
					// Only the Mixed style notifies the algorithm, and it does so after the new
					// value is stored, so the algorithm sees the updated style. Switching away
					// from Mixed sends no notification.
					if(_globalLinkStyle == (int)LinkLayoutLinkStyle.Mixed)
					{
						_shortLinkAlgorithm.NotifyMixedLinkStyle();
					}
					OnParameterChanged("GlobalLinkStyle");
				}
			}
		}

		/// <summary> 
		/// Defines the drawing strategy for particular links,
		/// which overrides the parameters defined using 
		/// <see cref="ILOG.Diagrammer.GraphLayout.ShortLinkLayout.LinkStyle" />.
		/// </summary>
		/// <param name="link">the link whose drawing strategy is specified</param>
		/// <param name="style">
		/// a valid value that is: LinkLayoutLinkStyle.Direct, 
		/// LinkLayoutLinkStyle.Orthogonal, LinkLayoutLinkStyle.None </param>
		public void SetLinkStyle(object link, LinkLayoutLinkStyle style)
		{
			// Per-link styles are limited to Orthogonal, None and Direct. Mixed is accepted only
			// as the global style.
			if(style != LinkLayoutLinkStyle.Orthogonal && style != LinkLayoutLinkStyle.None &&style != LinkLayoutLinkStyle.Direct)
					throw new ArgumentException("unsupported link style: " + (int)style);
			// The global default constant is passed, not the current LinkStyle value. The stored
			// per-link value is therefore compared against the class default, however the global
			// style has been changed.
			LayoutParametersUtil.SetLinkParameter(this, link, LINK_STYLE_PROPERTY, 
				(int)style, _defaultGlobalLinkStyle);
		}

		/// <summary> 
		/// Returns how a link will be drawn.
		/// </summary> 
		/// <param name="link">a link element of a graph</param>
		/// <returns> the drawing strategy of the link (orthogonal or direct)</returns>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[ComponentModel.DefaultValue( LinkLayoutLinkStyle.Orthogonal ) ]
		[GraphLayoutDescription("ShortLinkLayout_LinkStyle_Link_Description")]
		public virtual LinkLayoutLinkStyle GetLinkStyle(object link)
		{
			return (LinkLayoutLinkStyle) LayoutParametersUtil.GetLinkParameter(this, link, LINK_STYLE_PROPERTY, _defaultGlobalLinkStyle);
		}


		/// <summary>
		/// The drawing style of self-links.
		/// The losest such style is TwoBendsOrthogonal,
		/// the farthest such style is ThreeBendsOrthogonal.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayoutSelfLinkStyle.TwoBendsOrthogonal ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_SelfLinkStyle_Description")]
		public ShortLinkLayoutSelfLinkStyle SelfLinkStyle
		{
			get
			{
				return (ShortLinkLayoutSelfLinkStyle) _globalSelfLinkStyle; 
			}
			set
			{
				if(value != ShortLinkLayoutSelfLinkStyle.TwoBendsOrthogonal && value != ShortLinkLayoutSelfLinkStyle.ThreeBendsOrthogonal)					
					throw new ArgumentException("unsupported self-link style: " + (int)value);
				if((int)value != _globalSelfLinkStyle)
				{
					_globalSelfLinkStyle = (int)value; 
					OnParameterChanged("GlobalSelfLinkStyle");
				}
			}
		}


		/// <summary> 
		/// Defines how the layout algorithm determines 
		/// the origin connection point of a link.
		/// If a</p> 
		/// <TABLE border=1>
		/// <TR>
		///   <TD> <code>ConnectionPointMode.Free</code> </TD>
		///   <TD> then the algorithm determines a good origin connection
		/// point for each link </TD>
		/// </TR>
		/// <TR>
		///  <TD> <code>ConnectionPointMode.Fixed</code> </TD>
		///  <TD> then the origin connection point of links is unchanged 
		///  from their current location </TD>
		///</TR>
		///<TR>
		///  <TD> <code>ConnectionPointMode.Mixed</code></TD>
		///  <TD> then the origin layout behavior 
		/// is controlled on a per-link basis, using the property 
		/// named OriginPointMode. </TD>
		///</TR>
		///</TABLE>
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ConnectionPointMode.Free ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_OriginPointMode_Description")]
		public ConnectionPointMode OriginPointMode
		{
			get
			{
				return (ConnectionPointMode) _originPointMode;
			}
			set
			{
				// The switch rejects undefined enum values that a cast could produce. The stored
				// int is updated only after validation passes.
				switch(value)
				{		
					case ConnectionPointMode.Free:
					case ConnectionPointMode.Fixed:
					case ConnectionPointMode.Mixed:
						if((int)value != _originPointMode)
						{
							_originPointMode = (int) value ; 
							OnParameterChanged("GlobalOriginPointMode");
						}
						break;
					default:
						throw new ArgumentException("Unsupported mode: " + (int)value);
				} 
			}
		}

		/// <summary> 
		/// Defines how the layout algorithm determines 
		/// the destination connection point of a link.
		/// If a</p> 
		/// <TABLE border=1>
		/// <TR>
		///   <TD> <code>ConnectionPointMode.Free</code> </TD>
		///   <TD> then the algorithm determines a good destination
		/// connection point for each link </TD>
		/// </TR>
		/// <TR>
		///  <TD> <code>ConnectionPointMode.Fixed</code> </TD>
		///  <TD> then the destination connection point of links is unchanged 
		///  from their current location </TD>
		///</TR>
		///<TR>
		///  <TD> <code>ConnectionPointMode.Mixed</code></TD>
		///  <TD> then the destination layout behavior 
		/// is controlled on a per-link basis, using the property 
		/// named DestinationPointMode.</TD>
		///</TR>
		///</TABLE>
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ConnectionPointMode.Free ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_DestinationPointMode_Description")]
		public ConnectionPointMode DestinationPointMode
		{
			get
			{
				return (ConnectionPointMode) _destinationPointMode ;
			}
			set
			{
				switch(value)
				{		
					case ConnectionPointMode.Free:
					case ConnectionPointMode.Fixed:
					case ConnectionPointMode.Mixed:
						if((int)value != _destinationPointMode )
						{
							_destinationPointMode  = (int) value ; 
							OnParameterChanged("GlobalDestinationPointMode");
						}
						break;
					default:
						throw new ArgumentException("Unsupported mode: " + (int)value);
				} 
			}
		}



		/// <summary> 
		/// Overrides the global origin connection point definition for 
		/// particular links.
		/// </summary>
		/// <param name="link">the link whose origin point mode is specified</param>
		/// <param name="mode">
		/// ConnectionPointMode.Free or ConnectionPointMode.Fixed </param>
		public void SetOriginPointMode(object link, ConnectionPointMode mode)
		{
			// Per-link point modes accept only Free or Fixed. Mixed is meaningful only globally,
			// as the signal to read these per-link values.
			switch(mode)
			{				
				case ConnectionPointMode.Free :
				case ConnectionPointMode.Fixed :
					LayoutParametersUtil.SetLinkParameter(this, link, ORIGIN_POINT_MODE_PROPERTY, 
						(int)mode, ShortLinkLayout._defaultOriginPointMode);
					break;
				default :
					throw new ArgumentException("Unsupported mode: " + (int)mode);
			}
		}

		/// <summary> 
		/// Overrides the global destination connection point definition for 
		/// particular links.
		/// </summary> 
		/// <param name="link"> the link whose destination point mode is specified </param>
		/// <param name="mode">
		/// a value that is: ConnectionPointMode.Free or ConnectionPointMode.Fixed </param>
		public void SetDestinationPointMode(object link, ConnectionPointMode mode)
		{
			switch(mode)
			{				
				case ConnectionPointMode.Free :
				case ConnectionPointMode.Fixed :
					LayoutParametersUtil.SetLinkParameter(this, link, DESTINATION_POINT_MODE_PROPERTY, 
						(int)mode, ShortLinkLayout._defaultDestinationPointMode);
					break;
				default :
					throw new ArgumentException("Unsupported mode: " + (int)mode);
			}
		}

		///<summary>
		/// Returns the origin point mode of a link. 
		///</summary>
		///<param name="link">the linkDef element</param>
		///<returns> the origin point mode of the link (free or fixed)</returns>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[ComponentModel.DefaultValue( ConnectionPointMode.Free )]
		[GraphLayoutDescription("ShortLinkLayout_OriginPointMode_Link_Description")]
		public virtual ConnectionPointMode GetOriginPointMode(object link)
		{
			// When a link has no stored value, the default constant is returned, which is Free
			// mode.
			return (ConnectionPointMode) LayoutParametersUtil.GetLinkParameter(this, link, 
				ORIGIN_POINT_MODE_PROPERTY, ShortLinkLayout._defaultDestinationPointMode);
		}

		///<summary>
		/// Returns the destination point mode of a link. 
		///</summary>
		///<param name="link">the linkDef element</param>
		///<returns> the destination point mode of the link (free or fixed)</returns>
		[ComponentModel.DefaultValue( ConnectionPointMode.Free ) ]
		[GraphLayoutDescription("ShortLinkLayout_DestinationPointMode_Link_Description")]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		public virtual ConnectionPointMode GetDestinationPointMode(object link)
		{
			return (ConnectionPointMode) LayoutParametersUtil.GetLinkParameter(this, link, 
				DESTINATION_POINT_MODE_PROPERTY, ShortLinkLayout._defaultDestinationPointMode);
		}


		/// <summary>
		/// A connection point counts as fixed when the global mode says so. In Free mode it also
		/// counts as fixed when the graph model reports a pinned point. In Mixed mode it is fixed
		/// when either the per-link mode is Fixed or the point is pinned, so a pinned point cannot
		/// be released by a per-link Free setting.
		/// </summary>
		private bool IsFromPointFixed( object link)
		{
			switch(OriginPointMode)
			{
				case ConnectionPointMode.Free:
					// The true argument selects the origin end; IsToPointFixed passes false for
					// the destination end.
					return GetGraphModel().HasPinnedConnectionPoint(link, true);
				case ConnectionPointMode.Fixed:
					return true;
				case ConnectionPointMode.Mixed:
					return GetOriginPointMode(link) == ConnectionPointMode.Fixed 
						|| GetGraphModel().HasPinnedConnectionPoint(link, true);
				default :
					// This branch can be reached only if the stored mode holds a value the
					// OriginPointMode setter would have rejected.
					throw new Exception("unsupported mode: " + (int)OriginPointMode);
			}
		}

		private bool IsToPointFixed( object link)
		{
			switch(DestinationPointMode)
			{
				case ConnectionPointMode.Free:
					return GetGraphModel().HasPinnedConnectionPoint(link, false);
				case ConnectionPointMode.Fixed :
					return true;
				case ConnectionPointMode.Mixed:
					return GetDestinationPointMode(link) == ConnectionPointMode.Fixed 
						|| GetGraphModel().HasPinnedConnectionPoint(link, false);				
				default :
					throw new Exception("unsupported mode: " + (int)DestinationPointMode);
			}
		}

		/// <summary>
		/// Determines how link connection points will be arranged on nodes.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayoutConnectorStyle.Automatic) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_ConnectorStyle_Description")]
		public ShortLinkLayoutConnectorStyle ConnectorStyle
		{
			get
			{
				return (ShortLinkLayoutConnectorStyle) _globalConnectorStyle;
			}
			set
			{
				switch(value)
				{				
					case ShortLinkLayoutConnectorStyle.Automatic:
					case ShortLinkLayoutConnectorStyle.FixedOffset:
					case ShortLinkLayoutConnectorStyle.EvenlySpaced:
					case ShortLinkLayoutConnectorStyle.Mixed:
						if((int)value != _globalConnectorStyle)
						{
							_globalConnectorStyle = (int)value;
							OnParameterChanged("GlobalConnectorStyle");
						}
						break;
					default:
						throw new ArgumentException("unsupported connector style: " + (int)value);
				}
			}
		}

		/// <summary>
		/// Overrides the default style for connecting links on nodes with a 
		/// particular style.
		/// </summary>
		/// <param name="node"> the node for which the style is specified </param>
		/// <param name="style">the style for this node</param>
		public void SetConnectorStyle(object node, ShortLinkLayoutConnectorStyle style)
		{
			// Per-link connector styles exclude Mixed, which is accepted only by the global
			// ConnectorStyle property.
			switch(style)
			{				
				case ShortLinkLayoutConnectorStyle.Automatic :
				case ShortLinkLayoutConnectorStyle.FixedOffset :
				case ShortLinkLayoutConnectorStyle.EvenlySpaced :
					break;
				default :
					throw new ArgumentException("unsupported connector style: " + (int)style);
			}
			LayoutParametersUtil.SetNodeParameter(this, node, CONNECTOR_STYLE_PROPERTY, 
				(int)style, _defaultGlobalConnectorStyle);
		}


		/// <summary> 
		/// Returns how link connection points will be arranged on the incoming
		/// and outgoing side of this node. 
		/// </summary>
		/// <param name="node">the node element for which the style is returned</param>
		/// <returns>the style of the node</returns>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[ComponentModel.DefaultValue( ShortLinkLayoutConnectorStyle.Automatic )]
		[GraphLayoutNodeProperty]
		[GraphLayoutDescription("ShortLinkLayout_ConnectorStyle_Node_Description")]
		public ShortLinkLayoutConnectorStyle GetConnectorStyle(object node)
		{
			return (ShortLinkLayoutConnectorStyle) LayoutParametersUtil.GetNodeParameter(this, node, 
				CONNECTOR_STYLE_PROPERTY, _defaultGlobalConnectorStyle);
		}

		/// <summary>
		/// Defines the ratio between the area of link connection points and the area
		/// of the corresponding node side when connector style
		/// <code>ConnectorStyle.EvenlySpaced</code> is used. The 0 value indicates
		/// that connection points are spaced at equal distance with the maximum size. 
		/// 0.5 means that slightly more than 50% of the side area is covered by 
		/// connection points, i.e. approximately half of the side area
		/// is allocated to connection points and connection points are spread across this
		/// larger area.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultEvenlySpacedPinsMarginRatio ) ]
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[GraphLayoutDescription("ShortLinkLayout_EvenlySpacedConnectorMarginRatio_Description")]
		public float EvenlySpacedConnectorMarginRatio
		{
			get
			{
				return _evenlySpacedPinsMarginRatio;
			}
			set
			{
				// Zero is allowed and means equal spacing at the maximum size; only negative
				// ratios throw. No upper bound is checked.
				if(value < 0)
					throw new ArgumentException("ratio cannot be negative: " + value);
				if(value !=  _evenlySpacedPinsMarginRatio)
				{
					_evenlySpacedPinsMarginRatio = value;
					OnParameterChanged("EvenlySpacedPinsMarginRatio");
				}
			}
		}
		/// <summary>
		/// Specifies how links bundles are drawn on nodes. Exact bundles means that 
		/// links bundles are always orthogonal. Reduced bundles allows first and last 
		/// segment of links bundled around nodes to be shortened, if 
		/// this can generate better layout quality.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayoutLinkBundlesMode.ImprovedFirstLastSegment)]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_LinkBundlesMode_Description")]
		public ShortLinkLayoutLinkBundlesMode LinkBundlesMode
		{
			get
			{
				return (ShortLinkLayoutLinkBundlesMode) _linkBundlesMode;
			}
			set
			{
				// Only the three bundle modes listed are accepted; any other value throws before
				// the stored value changes.
				if(value !=  ShortLinkLayoutLinkBundlesMode.Exact &&value != ShortLinkLayoutLinkBundlesMode.FirstLastSegment && value != ShortLinkLayoutLinkBundlesMode.ImprovedFirstLastSegment)
					throw new ArgumentException("unsupported link bundles mode: " + (int)value);
				if((int)value !=  _linkBundlesMode)
				{
					_linkBundlesMode = (int)value;
					OnParameterChanged("LinkBundlesMode");
				}
			}
		}

		/// <summary>
		/// Indicates whether the layout should allow more constraints (specified via
		/// the should be preserved)
		/// layout model) for incremental layout. 
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( false ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_IncrementalMode_Description")]
		public bool IncrementalMode
		{
			get
			{
				return  _incrementalMode;
			}
			set
			{
				if(value !=  _incrementalMode)
				{
					_incrementalMode = value;
					OnParameterChanged("IncrementalMode");
				}
			}
		}

		/// <summary>
		/// Indicates how much the layout algorithm is allowed to modify unmodified
		/// links. This mode shares the same link definition properties with
		/// <code>IncrementalModifiedLinkReshapeMode</code>, 
		/// that is unmodified and modified links
		/// are distinguished according the value of a property of the key links
		/// in the graph layout model.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayoutLinkReshapeMode.FixedShapeType) ]
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[GraphLayoutDescription("ShortLinkLayout_IncrementalUnmodifiedLinkReshapeMode_Description")]
		public ShortLinkLayoutLinkReshapeMode IncrementalUnmodifiedLinkReshapeMode
		{
			get
			{
				return  (ShortLinkLayoutLinkReshapeMode) _incrementalUnmodifiedLinkReshapeMode;
			}
			set
			{
				switch(value)
				{
					case ShortLinkLayoutLinkReshapeMode.Free:
					case ShortLinkLayoutLinkReshapeMode.FixedShapeType:
					case ShortLinkLayoutLinkReshapeMode.FixedNodeSides:
					case ShortLinkLayoutLinkReshapeMode.FixedConnectionPoints:
					case ShortLinkLayoutLinkReshapeMode.Fixed:
					case ShortLinkLayoutLinkReshapeMode.Mixed:
						if((int)value != _incrementalUnmodifiedLinkReshapeMode)
						{
							_incrementalUnmodifiedLinkReshapeMode = (int)value;
							OnParameterChanged("GlobalIncrementalUnmodifiedLinkReshapeMode");
						}
						break;
					default:
						throw new ArgumentException("unsupported mode: " + (int)value);
				}
			}
		}

		/// <summary>
		/// Sets the incremental mode for unchanged links on a per-link basis.
		/// </summary>
		/// <param name="link">the link specified for unmodified reshape mode</param>
		/// <param name="mode">Fixed means that the link will be unchanged Free means 
		/// that the link and eventual bendpoints will be completely redrawn Mixed
		/// uses the properties FromPointIsFixed and ToPointIsFixed of the link</param>
		public void SetIncrementalUnmodifiedLinkReshapeMode(object link, ShortLinkLayoutLinkReshapeMode mode)
		{
			// Per-link reshape modes exclude Mixed, which is accepted only by the global property.
			// In Mixed mode the global property defers to the per-link value.
			switch(mode)
			{
				case ShortLinkLayoutLinkReshapeMode.Free:
				case ShortLinkLayoutLinkReshapeMode.FixedShapeType:
				case ShortLinkLayoutLinkReshapeMode.FixedNodeSides:
				case ShortLinkLayoutLinkReshapeMode.FixedConnectionPoints:
				case ShortLinkLayoutLinkReshapeMode.Fixed :
					break;
				default :
					throw new ArgumentException("unsupported mode: " + (int)mode);
			} 
			// The fallback for unmodified links is FixedShapeType. The fallback for modified links
			// is Free, so links that have not been touched keep more of their shape by default.
			LayoutParametersUtil.SetLinkParameter(this, link, INCREMENTAL_UNMODIFIED_LINK_RESHAPE_MODE_PROPERTY, 
				(int)mode, _defaultIncrementalUnmodifiedLinkReshapeMode);
		}


		/// <summary> 
		/// Returns how much a particular link is allowed to re-shape incrementally 
		/// if it is unmodified
		/// </summary>
		/// <param name="link">a link for which this parameter is returned</param>
		/// <returns>the mode of reshape for this link</returns>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[ComponentModel.DefaultValue( ShortLinkLayoutLinkReshapeMode.FixedShapeType)]
		[GraphLayoutDescription("ShortLinkLayout_IncrementalUnmodifiedLinkReshapeMode_Link_Description")]
		public ShortLinkLayoutLinkReshapeMode GetIncrementalUnmodifiedLinkReshapeMode(object link)
		{
			return (ShortLinkLayoutLinkReshapeMode) LayoutParametersUtil.GetLinkParameter(this, link, 
				INCREMENTAL_UNMODIFIED_LINK_RESHAPE_MODE_PROPERTY, 
				_defaultIncrementalUnmodifiedLinkReshapeMode);
		}


		/// <summary> 
		/// Indicates how much the layout algorithm is allowed to modify modified
		/// links. This mode shares the same link definition properties with
		/// <code>IncrementalUnmodifiedLinkReshapeMode </code>, 
		/// that is unmodified and modified links are distinguished
		/// according to the value that is indicated by a property of the key links
		/// in the graph layout model.
		/// </summary> 
		[ComponentModel.DefaultValue( ShortLinkLayoutLinkReshapeMode.Free) ]
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[GraphLayoutDescription("ShortLinkLayout_IncrementalModifiedLinkReshapeMode_Description")]
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		public ShortLinkLayoutLinkReshapeMode IncrementalModifiedLinkReshapeMode
		{
			get
			{
				return (ShortLinkLayoutLinkReshapeMode) _incrementalModifiedLinkReshapeMode;
			}
			set
			{
				switch(value)
				{
					case ShortLinkLayoutLinkReshapeMode.Free:
					case ShortLinkLayoutLinkReshapeMode.FixedShapeType:
					case ShortLinkLayoutLinkReshapeMode.FixedNodeSides:
					case ShortLinkLayoutLinkReshapeMode.FixedConnectionPoints:
					case ShortLinkLayoutLinkReshapeMode.Fixed:					
					case ShortLinkLayoutLinkReshapeMode.Mixed:
						if((int)value != _incrementalModifiedLinkReshapeMode)
						{
							_incrementalModifiedLinkReshapeMode = (int)value;
							OnParameterChanged("GlobalIncrementalModifiedLinkReshapeMode");
						}
						break;
					default:
						throw new ArgumentException("unsupported mode: " + (int)value);
				}
			}
		}

		/// <summary> 
		/// Sets the incremental mode for modified links on a per-link basis.
		/// </summary> 
		/// <param name="link"> the link specified for unmodified reshape mode </param>
		/// <param name="mode">
		/// Fixed means that the link will be unchanged Free means 
		/// that the link and eventual bendpoints will be completely redrawn Mixed
		/// uses the properties 
		/// KeepFromBendPointLocations and KeepToBendPointLocations of the link
		/// layout model. </param>
		public void SetIncrementalModifiedLinkReshapeMode(object link, ShortLinkLayoutLinkReshapeMode mode)
		{
			switch(mode)
			{
				case ShortLinkLayoutLinkReshapeMode.Free:
				case ShortLinkLayoutLinkReshapeMode.FixedShapeType:
				case ShortLinkLayoutLinkReshapeMode.FixedNodeSides:
				case ShortLinkLayoutLinkReshapeMode.FixedConnectionPoints:
				case ShortLinkLayoutLinkReshapeMode.Fixed :
					break;
				default :
					throw new ArgumentException("unsupported mode: " + (int)mode);
			}
			LayoutParametersUtil.SetLinkParameter(this, link, INCREMENTAL_MODIFIED_LINK_RESHAPE_MODE_PROPERTY, 
				(int)mode, _defaultIncrementalModifiedLinkReshapeMode);
		}

		/// <summary> 
		/// Returns how much a particular link is allowed to re-shape incrementally
		/// if it is modified. 
		/// </summary>
		/// <param name="link">a key link for which this parameter is returned</param>
		/// <returns>the mode of reshape for this link</returns>
		[GraphLayoutDescription("ShortLinkLayout_IncrementalModifiedLinkReshapeMode_Link_Description")]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[ComponentModel.Localizable( false )]
		[ComponentModel.DefaultValue( ShortLinkLayoutLinkReshapeMode.FixedShapeType) ]
		[ComponentModel.Browsable( true )]
		public ShortLinkLayoutLinkReshapeMode GetIncrementalModifiedLinkReshapeMode(object link)
		{
			return (ShortLinkLayoutLinkReshapeMode) LayoutParametersUtil.GetLinkParameter(this, link, 
				INCREMENTAL_MODIFIED_LINK_RESHAPE_MODE_PROPERTY, _defaultIncrementalModifiedLinkReshapeMode);
		}

		/// <summary>
		/// Specifies whether the layout algorithm can place links outside parents
		/// of their end nodes.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultInterGraphLinksMode ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_InterGraphLinksMode_Description")]
		public bool InterGraphLinksMode
		{
			get
			{
				return  _interGraphLinksMode;
			}
			set
			{
				if(value !=  _interGraphLinksMode)
				{
					_interGraphLinksMode = value;
					OnParameterChanged("InterGraphLinksMode");
				}
			}
		}

		/// <summary>
		/// Specifies whether the layout algorithm can place links above parents.
		/// For example if an A node contains a B node and if there is a link from B to 
		/// the A parent, and if the value of this property is false, then the layout algorithm will 
		/// forbid interference between the link and the A node. Otherwise, 
		/// the algorithm will forbid only inetrference between the link and the A node border.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultCombinedInterGraphLinksMode ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_CombinedInterGraphLinksMode_Description")]
		public bool CombinedInterGraphLinksMode
		{
			get
			{
				return this._combinedInterGraphLinksMode;
			}
			set
			{
				if(value != this._combinedInterGraphLinksMode)
				{
					_combinedInterGraphLinksMode = value;
					OnParameterChanged("CombinedInterGraphLinksMode");
				}
			}
		}

		/// <summary>
		/// Drawing strategy of links between two same nodes, the losest style is
		/// TwoBendsOrthogonal, the farthest style is ThreeBendsOrthogonal. Care
		/// is taken to look as good as possible, given the limited break 
		/// information that exists on nodes.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultSameShapeForMultipleLinks) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_SameShapeForMultipleLinks_Description")]
		public bool SameShapeForMultipleLinks
		{
			get
			{
				return  _sameShapeForMultipleLinks;
			}
			set
			{
				if(value !=  _sameShapeForMultipleLinks)
				{
					_sameShapeForMultipleLinks = value;
					OnParameterChanged("SameShapeForMultipleLinks");
				}
			}
		}

		/// <summary>
		/// Specifies how much link to node crossings are penalized.
		/// Through this usual 0 to 1 factor, it is advised to choose a value close to
		/// one if links look better crossing nodes than not preserving distance conditions,
		/// or to choose a value close to zero if links look better going near nodes.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultLinkNodePenalty ) ]
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[GraphLayoutDescription("ShortLinkLayout_LinkToNodeCrossingPenalty_Description")]
		public float LinkToNodeCrossingPenalty
		{
			get
			{
				return  _linkNodePenalty;
			}
			set
			{
				// The penalty, length, distance and offset setters do no range check, so negative
				// values are stored as given. BypassDistance defaults to -1.
				if(_linkNodePenalty != value)
				{
					_linkNodePenalty = value;
					OnParameterChanged("LinkToNodeCrossingPenalty");
				}
			}
		}

		/// <summary> 
		/// Specifies how much link to link crossings are penalized.
		/// Through this general 0 to 1 factor, it is advised to choose a value close to
		/// one if links look better crossing links than having bends, or to choose 
		/// a value close to zero if links look better having bends than overlaping each 
		/// other.
		/// </summary>
		[GraphLayoutDescription("ShortLinkLayout_LinkToLinkCrossingPenalty_Description")]
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultLinkLinkPenalty ) ]
		public float LinkToLinkCrossingPenalty
		{
			get
			{
				return  _linkLinkPenalty;
			}
			set
			{
				if(_linkLinkPenalty != value)
				{
					_linkLinkPenalty = value;
					OnParameterChanged("LinkToLinkCrossingPenalty");
				}
			}
		}

		/// <summary>
		/// Specifies how long links ends must be.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultMinFinalSegment ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_MinFinalSegmentLength_Description")]
		public float MinFinalSegmentLength
		{
			get
			{
				return  _minFinalSegment;
			}
			set
			{
				if(_minFinalSegment != value)
				{
					_minFinalSegment = value;
					OnParameterChanged("MinFinalSegmentLength");
				}
			}
		}

		///<summary>
		///A hint allowing the layout algorithm to determined how links may
		/// by-pass nodes in order to optimize their crossings number in the layout.
		///For example, if the hint value is set to 20, the layout algorithm
		/// will try to route links at a distance equal or greater than 20 inter-object.
		/// Therefore it is likely that the routing strategy of the algorithm has 
		/// to increase the initial clearance distance around nodes as well.
		/// As link-to-link crossings are arranged to span the greater distance
		/// that is given here, link to node crossings will occur. 
		///</summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultBypassDistance ) ]
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[GraphLayoutDescription("ShortLinkLayout_BypassDistance_Description")]
		public float BypassDistance
		{
			get
			{
				return  _bypassDistance;
			}
			set
			{
				if(_bypassDistance != value)
				{
					_bypassDistance = value;
					OnParameterChanged("BypassDistance");
				}
			}
		}

		/// <summary>
		/// Specifies the offset distance between two parallel links.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( ShortLinkLayout._defaultLinkOffset ) ]
		[GraphLayoutCategory("ShortLinkLayout_Layout_Category")]
		[GraphLayoutDescription("ShortLinkLayout_LinkOffset_Description")]
		public float LinkOffset
		{
			get
			{
				return  _linkOffset;
			}
			set
			{
				if(_linkOffset != value)
				{
					_linkOffset = value;
					OnParameterChanged("LinkOffset");
				}
			}
		}
		
		/// <summary>
		/// Maximum number of iterations used by the layout algorithm to assign
		/// link connection boxes or "ports" to the existing links. This
		/// number influences the algorithm execution time.
		/// The default value is 3.
		/// </summary>
		[GraphLayoutCategory("ShortLinkLayout_Expert_Category")]
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( 3 ) ]
		[GraphLayoutDescription("ShortLinkLayout_AllowedNumberOfIterations_Description")]
		public int AllowedNumberOfIterations
		{
			get
			{
				return _numberOfIterations;					
			}
			set
			{	
				// Zero iterations is accepted; only negative counts throw.
				if(value < 0)
					throw new ArgumentException("iterations number cannot be negative!");
				if(_numberOfIterations != value)
				{
					_numberOfIterations = value;
					OnParameterChanged("AllowedNumberOfIterations");
				}
			}
		}
		/// <summary>
		/// This call can turn AutoLayout on but never off. If AutoLayout is already true it stays
		/// true; otherwise it takes the value of enable.
		/// </summary>
		internal void SetAutoLayoutDuringRead(bool enable)
		{
			AutoLayout = AutoLayout ? true : enable;
		}
		


		#endregion
		
		/// <summary>
		/// The running algorithm is asked to stop before the base class records the stop. The
		/// result comes from the base implementation only.
		/// </summary>
		public override bool StopImmediately()
		{
			this._shortLinkAlgorithm.StopImmediately();
			return base.StopImmediately();
		}

		/// <summary>
		/// These Support overrides tell the base layout that fixed links, time limits, immediate
		/// stop and link connection boxes are all honored by this layout.
		/// </summary>
		public override bool SupportsPreserveFixedLinks()
		{
			return true;
		}

		public override bool SupportsAllowedTime()
		{
			return true;
		}
	
		public override bool SupportsStopImmediately()
		{
			return true;
		}

		public override bool SupportsLinkConnectionBox()
		{
			return true;
		}
		/// <summary>
		/// Exposes the protected time check to the internal algorithm code, which counts against
		/// AllowedTime.
		/// </summary>
		internal bool IsLayoutTimeElapsedPackage()
		{
			return IsLayoutTimeElapsed();
		}

		
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( false )]
		public override bool PreserveFixedLinks 
		{
			get {
				return base.PreserveFixedLinks;
			}
			set {
				base.PreserveFixedLinks = value;
			}
		}
		/// <summary>
		/// The designer default of 32000 milliseconds must match the base default, or the property
		/// grid will mark the value as changed.
		/// </summary>
		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.DefaultValue( 32000L )]
		public override long AllowedTime 
		{
			get {
				return base.AllowedTime;
			}
			set {
				base.AllowedTime = value;
			}
		}


		[ComponentModel.Localizable( false )]
		[ComponentModel.Browsable( true )]
		[ComponentModel.TypeConverter(typeof(GraphLayoutGenericProviderConverter))]
		[ComponentModel.DefaultValue( null )]
		public override ILinkConnectionBoxProvider LinkConnectionBoxProvider 
		{
			get {
				return base.LinkConnectionBoxProvider;
			}
			set {
				// The setter forwards to the base class unchanged. The override exists to attach
				// the designer attributes, including the generic provider converter.
				ILinkConnectionBoxProvider lcb = value;
				base.LinkConnectionBoxProvider = lcb;
			}
		}
	}
}
