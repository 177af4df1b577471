/*
 * Master entry that represents several parallel links as one wider link. AddSlave records each
 * individual LinkData, flags it as a slave and points it back at this master. The master's width
 * grows with the individual widths and, through GetLinkWidth, with the spacing offset between
 * them; the origin and destination ends keep their own offsets.
 */
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout {
	internal sealed class MultiLinkData : LinkData
	{

		private float _linkOffset;
		private float _linkOffsetOrig;
		private float _linkOffsetDest;

		private ArrayList _individualLinks;

		internal MultiLinkData(ShortLinkAlgorithm layout,
			LinkData firstSlaveLink,
			float linkOffset) : base(layout, firstSlaveLink.nodeOrLink, firstSlaveLink)
		{
			AddSlave(firstSlaveLink);
		}

		internal override bool IsMaster() {
			return true;
		}

		/// <summary>
		/// Clears the slave list and resets all three offsets to linkOffset before copying the
		/// incremental data from firstSlaveLink.
		/// </summary>
		protected internal override void CleanMasterSlaveInfo(float linkOffset,
			LinkData firstSlaveLink)
		{
			base.CleanMasterSlaveInfo(linkOffset, firstSlaveLink);
			if (_individualLinks != null)
			{
				_individualLinks.Clear();
			}
			SetLinkOffset(linkOffset, true, true);
			CopyIncrementalData(firstSlaveLink);
		}

		internal override float GetLinkWidth()
		{
			return GetLinkWidth(_linkOffset);
		}

		/// <summary>
		/// With a zero offset or fewer than two individual links, the stored width is returned;
		/// otherwise the gaps are added. Example: width 6, three links and offset 4 give 6 + 2 * 4
		/// = 14.
		/// </summary>
		internal override float GetLinkWidth(float linkOffset)
		{
			if (linkOffset == 0f)
			{
				return _linkWidth;
			}
			int nbIndividualLinks = GetNumberOfIndividualLinks();
			if (nbIndividualLinks < 2)
			{
				return _linkWidth;
			}
			else
			{
				return _linkWidth + (nbIndividualLinks - 1) * linkOffset;
			}
		}

		/// <summary>
		/// The flags choose which end offsets also take the new value.
		/// </summary>
		internal void SetLinkOffset(float linkOffset, bool copyToOriginOffset, bool copyToDestinationOffset)
		{
			_linkOffset = linkOffset;
			if (copyToOriginOffset) {
				_linkOffsetOrig = linkOffset;
			}
			if (copyToDestinationOffset) {
				_linkOffsetDest = linkOffset;
			}
		}

		internal override void SetOriginLinkOffset(float offset)
		{
			_linkOffsetOrig = offset;
		}

		internal float GetOriginLinkOffset()
		{
			return _linkOffsetOrig;
		}

		internal override void SetDestinationLinkOffset(float offset)
		{
			_linkOffsetDest = offset;
		}

		internal float GetDestinationLinkOffset()
		{
			return _linkOffsetDest;
		}

		internal void AddSlave(LinkData slaveLinkData)
		{
			if (_individualLinks == null)
			{
				_individualLinks = new ArrayList(10);
			}
			slaveLinkData.SetSlave(true);
			_individualLinks.Add(slaveLinkData);
			// A slave that shares the master's nodeOrLink does not add its width again; the first
			// slave passed to the constructor shares it.
			if (slaveLinkData.nodeOrLink != nodeOrLink)
			{
                _linkWidth += slaveLinkData.GetLinkWidth();
			}
			slaveLinkData.SetMasterLink(this);
		}

		internal ArrayList GetIndividualLinks()
		{
			return _individualLinks;
		}

		internal override int GetNumberOfIndividualLinks()
		{
			if (_individualLinks != null)
			{
				return _individualLinks.Count;
			}
			return 0;
		}
	}
}
