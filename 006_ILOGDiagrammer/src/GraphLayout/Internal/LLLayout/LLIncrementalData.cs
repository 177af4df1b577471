namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout {

    using Link = ILOG.Diagrammer.GraphLayout.Internal.LLLayout.LLLink;
    using System;
    
    //LLIncrementalData contains computed data of a long link layout.
    internal sealed class LLIncrementalData {
  
      //Contains the node data.
      private System.Collections.Hashtable _nodeData;
      //Contains the link data.
      private System.Collections.Hashtable _linkData;
  
      internal LLIncrementalData() {
        _nodeData = null;
        _linkData = null;
      }
  
      //Recompute the node and link data.
      internal void Update(LongLinkLayout layout) {
        IGraphModel model = layout.GetGraphModel();
        if (model == null) {
          return;
        }
        int numberOfNodes = model.Nodes.Count;
        int numberOfLinks = model.Links.Count;
        // The capacity is about 1.5 times the count plus one, so the tables fill without
        // rehashing.
        _nodeData = new System.Collections.Hashtable(numberOfNodes + numberOfNodes / 2 + 1);
        _linkData = new System.Collections.Hashtable(numberOfLinks + numberOfLinks / 2 + 1);
        System.Object o;
        for (IJavaStyleEnumerator iter = TranslateUtil.Collection2JavaStyleEnum(model.Nodes); iter.HasMoreElements();) {
          o = iter.NextElement();
          // A node that appears twice in the model overwrites its earlier entry, leaving one
          // record per node object.
          _nodeData[o] = new LLIncrementalNode(layout, o);
          layout.AddStepCount(1);
        }
        for (IJavaStyleEnumerator iter = TranslateUtil.Collection2JavaStyleEnum(model.Links); iter.HasMoreElements();) {
          o = iter.NextElement();
          _linkData[o] = new LLIncrementalLink(layout, o);
          layout.AddStepCount(1);
        }
      }
  
      //Returns the incremental node data for this given node.
      internal LLIncrementalNode GetNodeData(System.Object node) {
        if (_nodeData == null) {
          return null;
        }
        return (LLIncrementalNode) _nodeData[node];
      }
  
      //Returns the incremental link data for this given link.
      internal LLIncrementalLink GetLinkData(System.Object link) {
        if (_linkData == null) {
          return null;
        }
        return (LLIncrementalLink) _linkData[link];
      }
  
      //Prepares the data for an incremental layout.
      internal void Prepare(LongLinkLayout layout, LLGrid grid) {
        IGraphModel model = layout.GetGraphModel();
        if (model == null) {
          return;
        }
        // Before any Update the node table is null and there is nothing to prepare.
        if (_nodeData!=null) {
          System.Collections.ArrayList nodesToRemove = new System.Collections.ArrayList();
          // Link data is not pruned here; stale links are removed only through CleanLink.
          for (IJavaStyleEnumerator iter = TranslateUtil.Collection2JavaStyleEnum(_nodeData.Values); iter.HasMoreElements();) {
            LLIncrementalNode incrNode = (LLIncrementalNode) iter.NextElement();
            // Nodes no longer in the model are only collected here and removed after the loop,
            // because removing entries from the Hashtable while enumerating its Values would break
            // the enumeration.
            if (model.IsNode(incrNode.GetNodeObject())) {
              incrNode.Prepare(layout, grid);
            } else {
              nodesToRemove.Add(incrNode);
            }
            layout.AddStepCount(1);
          }
          for (IJavaStyleEnumerator iter = TranslateUtil.Collection2JavaStyleEnum(nodesToRemove); iter.HasMoreElements();) {
            LLIncrementalNode node = (LLIncrementalNode) iter.NextElement();
            _nodeData.Remove(node.GetNodeObject());
          }
        }
      }
  
      //Removes all data, the given link have for the incremental layout.
      internal void Clear(System.Object link) {
        LLIncrementalLink link1 = GetLinkData(link);
        if (link1 != null) {
          // The link's entry stays in the table with its data cleared; CleanLink is what removes
          // the entry itself.
          link1.Clear();
        }
      }
  
      //Cleans up all traces of a node in the incremental layout data.
      internal void CleanNode(System.Object node) {
        if (_nodeData != null) {
          _nodeData.Remove(node);
        }
      }
  
      //Cleans up all traces of a link in the incremental layout data.
      internal void CleanLink(System.Object link) {
        if (_linkData != null) {
          _linkData.Remove(link);
        }
      }
    }
}
