using System.ComponentModel;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer
{
  /// <summary>
  /// Provides methods to manage link crossings.
  /// </summary>
  public class LinkCrossings
  {
    internal const LinkCrossingsStyle _defaultStyle = LinkCrossingsStyle.Tunnel;
	  internal const float _defaultSize = 10f;
	  
	  LinkCrossingsEnableMode enabled = LinkCrossingsEnableMode.LikeParent;
	  internal LinkCrossingsOrientation orientation = LinkCrossingsOrientation.Horizontal;
	  LinkCrossingsStyle style = LinkCrossingsStyle.Tunnel;
	  float size = _defaultSize;

	  GraphicContainer container;
	  internal CrossingManager manager;

    /// <summary>
    /// Initializes a new instance of <see cref="LinkCrossings"/>.
    /// </summary>
    public LinkCrossings()
    {
    }

    /// <summary>
    /// Gets/sets if the crossings should be displayed or not.
    /// </summary>
    /// <remarks>
    /// The default is <see cref="LinkCrossingsEnableMode.LikeParent"/>.
    /// If there are no parent container having a <see cref="LinkCrossings"/> object
    /// defined as <see cref="LinkCrossingsEnableMode.Enabled"/>, then the crossings
    /// won't be shown.
    /// </remarks>
    [NotifyParentProperty(true)]
    [DefaultValue(LinkCrossingsEnableMode.LikeParent)]
    [LocalizedDescription("LinkCrossings_EnabledDescription")]
    [LocalizedCategory("Crossings")]
    public LinkCrossingsEnableMode Enabled 
	  {
  		get
  		{
        return enabled;
  		}
  		set
  		{
        if (value != enabled)
        {
          if (Container != null)
            DiagramUtil.RaiseComponentChanging(
              Container, "LinkCrossings");
              
          enabled = value;
  	      if (enabled == LinkCrossingsEnableMode.Enabled)
  	      {
            if (manager == null)
            {
              // A manager exists only while the mode is Enabled; it is dropped again when the mode
              // leaves Enabled.
              manager = new CrossingManager(this);
              manager.Container = Container;
            }
            if (Container != null)
              UpdateCrossings(false);
  	      }
  	      else
  	      {
  	        // Detaching the container unhooks the manager's event handlers before the manager is
  	        // released.
  	        if (manager != null)
  	        {
  	          manager.Container = null;
  	          manager = null;
  	        }
  	        if (Container != null)
              CrossingManager.ClearCrossings(Container);
  	      }
  	      // Runs for every mode change so that an enabled ancestor can recompute crossings after
  	      // this level stops or starts computing.
  	      if (Container != null)
  	        UpdateCrossings(false);
            if (Container != null)
  	          DiagramUtil.RaiseComponentChanged(
  	            Container, "LinkCrossings");
  	    }
      }
    }
    
    /// <summary>
    /// Walks from this container up to the root; the last enabled ancestor found wins, so the
    /// outermost enabled container's manager does the computing.
    /// </summary>
    void UpdateCrossings(bool clear)
    {
      CrossingManager m = null;
      for (GraphicContainer gc = container; gc != null; gc = gc.Parent)
      {
        LinkCrossings lc = gc.LinkCrossingsInternal;
        if (lc != null && lc.enabled == LinkCrossingsEnableMode.Enabled)
          m = lc.manager;
      }
      // With no enabled manager anywhere up the chain, stale crossing points would stay on the
      // links, so they are cleared here.
      if (clear || m == null)
        CrossingManager.ClearCrossings(container);
      if (m != null)
        m.InvalidateCrossings();
    }

    /// <summary>
    /// Gets/sets the style of link crossings.
    /// </summary>
    /// <remarks>
    /// If set to <see cref="LinkCrossingsStyle.Tunnel"/>, the crossings are drawn
    /// as small arcs. If set to <see cref="LinkCrossingsStyle.Gap"/>, the crossings
    /// are drawn as small gaps. If set to <see cref="LinkCrossingsStyle.FineGap"/>, 
    /// the crossings are drawn as small fine gaps.
    /// The default is <see cref="LinkCrossingsStyle.Tunnel"/>.
    /// </remarks>
    [StyleProperty(true)]
    [NotifyParentProperty(true)]
    [Localizable(true)]
    [DefaultValue(LinkCrossingsStyle.Tunnel)]
    [LocalizedDescription("LinkCrossings_StyleDescription")]
    [LocalizedCategory("Crossings")]
    public LinkCrossingsStyle Style
    {
      get
    	{
    	  return style;
    	}
    	set
    	{
        if (value != style)
        {
          if (Container != null)
            DiagramUtil.RaiseComponentChanging(
              Container, "LinkCrossings");

          // Style and size change how existing crossings are drawn, so the crossings are cleared
          // and recomputed rather than only invalidated.
          style = value;
          if (Container != null)
            UpdateCrossings(true);
          if (Container != null)
  	          DiagramUtil.RaiseComponentChanged(
  	            Container, "LinkCrossings");
        }
      }
    }
    
    /// <summary>
    /// Gets/sets the size of link crossings.
    /// </summary>
    /// <remarks>
    /// The default is 10.0.
    /// </remarks>
    [StyleProperty(true)]
    [NotifyParentProperty(true)]
    [Localizable(true)]
    [DefaultValue(_defaultSize)]
    [LocalizedDescription("LinkCrossings_SizeDescription")]
    [LocalizedCategory("Crossings")]
    public float Size
    {
      get
    	{
    	  return size;
    	}
    	set
    	{
        if (value != size)
        {
          if (Container != null)
            DiagramUtil.RaiseComponentChanging(
              Container, "LinkCrossings");
  
          size = value;
          if (Container != null)
            UpdateCrossings(true);
          if (Container != null)
  	          DiagramUtil.RaiseComponentChanged(
  	            Container, "LinkCrossings");
        }
      }
    }

    /// <summary>
    /// Gets/sets the orientation of line crossings.
    /// </summary>
    /// <remarks>
    /// Use <see cref="LinkCrossingsOrientation.Vertical"/> or 
    /// <see cref="LinkCrossingsOrientation.Horizontal"/> to have crossings
    /// always oriented in the same way. The default value 
    /// <see cref="LinkCrossingsOrientation.Horizontal"/> incidates that
    /// vertical lines are above horizontal ones, but the link crossing points
    /// are oriented in such a way that it is more easy to compute them; moving one
    /// point of a vertical line or a horizontal line can make the orientation of 
    /// a crossing change between <see cref="LinkCrossingsOrientation.Vertical"/> 
    /// and <see cref="LinkCrossingsOrientation.Horizontal"/> with 
    /// <see cref="LinkCrossingsOrientation.Any"/> which is not the case 
    /// with <see cref="LinkCrossingsOrientation.Horizontal"/> 
    /// and <see cref="LinkCrossingsOrientation.Vertical"/>.
    /// <seealso cref="CrossingSegment.Owner"/>
    /// </remarks>
    [NotifyParentProperty(true)]
    [DefaultValue(LinkCrossingsOrientation.Horizontal)]
    [LocalizedDescription("LinkCrossings_OrientationDescription")]
    [LocalizedCategory("Behavior")]
    public LinkCrossingsOrientation Orientation 
	  {
  		get
  		{
        return orientation;
  		}
  		set
  		{
        if (value != orientation)
        {
          if (Container != null)
            DiagramUtil.RaiseComponentChanging(
              Container, "LinkCrossings");

          // Orientation only decides which segment owns a crossing, so invalidating the manager is
          // enough and no clearing is done.
          orientation = value;
  	      if (manager != null)
  	        manager.InvalidateCrossings();
  	      if (Container != null)
  	          DiagramUtil.RaiseComponentChanged(
  	            Container, "LinkCrossings");
        }
      }
    }
    
    internal GraphicContainer Container
    {
      get
      {
        return container;
      }
      set
      {
        if (value != container)
        {
          // While the old container is still initializing, reassignment is ignored, so the first
          // container set keeps this object until initialization ends.
          if (container != null && container.IsInitializing)
            return;
            
          // Crossings computed for the old container are removed before switching, so they are not
          // left on its links.
          if (container != null)
            CrossingManager.ClearCrossings(container);
          container = value;
          if (manager != null)
          {
            manager.Container = container;
            if (container != null)
              manager.InvalidateCrossings();
          }
        }
      }
    }
    
    /// <summary>
    /// Style and size are not checked, so an object that differs only in those still counts as
    /// default.
    /// </summary>
    internal bool IsDefault()
    {
      return enabled == default(LinkCrossingsEnableMode) &&
             orientation == LinkCrossingsOrientation.Horizontal;
    }

    /// <summary>
    /// Overrides ToString()
    /// </summary>
    /// <returns>A string that represents the link crossings.</returns>
    public override string ToString()
    {
      return "(LinkCrossings)";
    }
  }

}
