using System;

using ILOG.Diagrammer;

namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
	/// <summary>This class stores some specific tree layout properties about links. 
	/// </summary>
	internal sealed class TLinkParameters
	{
		private bool _isCalcForwardTreeLink;
		private bool _isCalcBackwardTreeLink;
		private bool _isCalcNonTreeLink;
		private int _linkStyle = 1;

		/// <summary> Constructs a TLinkParameters instance with default parameters.</summary>
		internal TLinkParameters(TreeLayout layout, Object link)
		{
			_linkStyle = 1;
			_isCalcForwardTreeLink = false;
			_isCalcBackwardTreeLink = false;
			_isCalcNonTreeLink = false;
			
			// Construction itself attaches the instance to the link, so GetOrAllocate needs no
			// separate store step.
			layout.GetGraphModel().SetProperty(link, layout.LINK_PROPERTY, this);
		}
		
		/// <summary>
		/// Returns true if the link parameters have been modified from their constructor
		/// values.
		/// </summary>
		internal bool IsNeeded()
		{
			// Style 1 with all flags false is the default state, and for it no property needs to
			// stay attached.
			return _linkStyle != 1 ||
					_isCalcForwardTreeLink ||
					_isCalcBackwardTreeLink ||
					_isCalcNonTreeLink;
		}
		
		/// <summary>Removes the link parameters from the model. Should only be used if these
		/// parameters contain only default parameters. This will reset the layout parameters
		/// to their default values.
		/// </summary>
		internal void Dispose(TreeLayout layout, Object link)
		{
			layout.GetGraphModel().SetProperty(link, layout.LINK_PROPERTY, null);
		}
		
		/// <summary> Gets the link style.
		/// </summary>
		/// <returns> the style.
		/// </returns>
		internal static int GetLinkStyle(TreeLayout layout, Object link)
		{
			TLinkParameters pTr = Get(layout, link);
			// A link without attached parameters reports the default style 1.
			return (pTr != null)? pTr._linkStyle : 1;
		}
		
		/// <summary> Sets the link style.
		/// </summary>
		/// <param name="style"> the style.
		/// </param>
		internal static void SetLinkStyle(TreeLayout layout, Object link, int style)
		{
			TLinkParameters pTr = GetOrAllocate(layout, link);
			int prevStyle = pTr._linkStyle;
			pTr._linkStyle = style;
		
			// Detaching drops the property when the new values equal the defaults. The fields of
			// pTr still change, but later Get calls return null.
			if (!pTr.IsNeeded()) pTr.Dispose(layout, link);
		
			if (prevStyle != style)
			{
				// Notification is sent only on an actual style change, even when the property was
				// just allocated and detached again.
				layout.OnParameterChanged(link, "LinkStyle");
			}
		}

		/// <summary>Gets the TLinkParameters of a specified link, or null if the
		/// parameters have not been allocated.
		/// </summary>
		internal static TLinkParameters Get(TreeLayout layout, Object link)
		{
			IGraphModel graphModel = layout.GetGraphModel();
			// Without a graph model there is nowhere to store parameters, so callers see the
			// defaults.
			if (graphModel == null)
				return null;
			else
				return (TLinkParameters) (graphModel.GetProperty(link, layout.LINK_PROPERTY));
		}
		
		
		/// <summary>Gets the TLinkParameters of a specified link, or allocates a new ones
		/// if they have not been allocated.
		/// </summary>
		internal static TLinkParameters GetOrAllocate(TreeLayout layout, Object link)
		{
			TLinkParameters linkParameters = Get(layout, link);
			if (linkParameters == null)
				linkParameters = new TLinkParameters(layout, link);
			return linkParameters;
		}
		
		internal bool IsCalcForwardTreeLink()
		{
			return _isCalcForwardTreeLink;
		}
		
		internal void SetCalcForwardTreeLink(bool flag)
		{
			this._isCalcForwardTreeLink = flag;
		}
		
		
		internal bool IsCalcBackwardTreeLink()
		{
			return _isCalcBackwardTreeLink;
		}
		
		internal void SetCalcBackwardTreeLink(bool flag)
		{
			this._isCalcBackwardTreeLink = flag;
		}
		
		
		internal bool IsCalcNonTreeLink()
		{
			return _isCalcNonTreeLink;
		}
		
		internal void SetCalcNonTreeLink(bool flag)
		{
			this._isCalcNonTreeLink = flag;
		}
	}
}
