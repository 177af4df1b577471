using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.GraphLayout.Internal {
    /// <summary>
    /// A graph model adapter that wraps a given subset of nodes and intra edges.
    /// </summary>
    internal sealed class ConnectedComponentCollectionAdapter : InternalFlatBaseGraphModel {
        private ArrayList _nodes;
        /// <summary>
        /// Mirrors _nodes; AddNode keeps them in sync and rejects duplicates.
        /// </summary>
        private HashSet _nodesSet; // redundant with _nodes but used for fast #contains queries

        private IPropertyContainer _properties;

        /**************************************************************** 
         * constructors
         */

        internal ConnectedComponentCollectionAdapter() {
            this._nodes = new ArrayList(300);
            this._nodesSet = new HashSet();
        }

        /// <summary>
        /// Dynamic add of a node to the partition
        /// </summary>
        public void AddNode(ConnectedComponentAdapter node) {
            // Duplicates throw so that the node list stays free of repeats.
            if (this._nodesSet.Contains(node)) {
                throw new ArgumentException("node " + node + " is already contained in adapter " + this);
            }
            this._nodes.Add(node);
            this._nodesSet.Add(node);

        }

        /// <summary>
        /// Releases all underlying resources for all partition adapters
        /// </summary>
        public override void Dispose() {
            // Disposes every held adapter, then drops both collections; later calls that use them
            // fail.
            base.Dispose();
            if (this._nodes != null) {
                foreach (object i in this._nodes) {
                    ((IGraphModel)i).Dispose();
                }
            }
            this._nodes = null;
            this._nodesSet = null;
        }

        // implementation of abstract methods in BaseGraphModel
        /// <summary>
        /// Returns a flattened collection of nodes.
        /// </summary>
        [Browsable(false)]
        public override ICollection Nodes {
            get {
                return this._nodes;
            }
        }

        /// <summary>
        /// Returns flattened collection of intra edges.
        /// </summary>
        [Browsable(false)]
        public override ICollection Links {
            get {
                // This adapter holds nodes only, so link queries return new empty lists and link
                // accessors throw.
                return new ArrayList();
            }
        }
        public override ICollection GetLinksFrom(object node) {
            return new ArrayList();
        }
        public override ICollection GetLinksTo(object node) {
            return new ArrayList();
        }
        public override object GetFrom(object link) {
            throw new Exception("Not a link in this graph model");
        }
        public override object GetTo(object link) {
            throw new Exception("Not a link in this graph model");
        }
        /// <summary>
        /// Returns whether a specified object is a node in the underlying graph.
        /// </summary>
        /// <param name="obj">The object to test for.</param>
        /// <returns><c>true</c> if the object is a node, <c>false</c> otherwise.</returns>
        public override bool IsNode(object obj) {
            return this._nodesSet.Contains(obj);
        }
        /// <summary>
        /// Returns whether a specified object is a link in the underlying graph.
        /// </summary>
        /// <param name="obj">The object to test for.</param>
        /// <returns><c>true</c> if the object is a link, <c>false</c> otherwise.</returns>
        public override bool IsLink(object obj) {
            return false;
        }

        /// <summary>
        /// Sets the property for the specified node.
        /// </summary>
        /// <param name="nodeOrLink">The node or the link.</param>
        /// <param name="key">The property name.</param>
        /// <param name="val">The property value.</param>
        public override void SetProperty(object nodeOrLink, string key, object val) {
            ((ConnectedComponentAdapter)nodeOrLink).SetProperty(key, val);
        }
        /// <summary>
        /// Returns the property of the specified node.
        /// </summary>
        /// <param name="nodeOrLink">The node or link.</param>
        /// <param name="key">The property name.</param>
        /// <returns>The value of the property.</returns>
        public override object GetProperty(object nodeOrLink, string key) {
            return ((ConnectedComponentAdapter)nodeOrLink).GetProperty(key);
        }
        /// <summary>
        /// Sets the property of the underlying graph model.
        /// </summary>
        /// <param name="key">The property name.</param>
        /// <param name="val">The value of the property.</param>
        public override void SetProperty(string key, object val) {
            // The model-level property container is created on first write; reads before that
            // return null.
            if (this._properties == null) {
                this._properties = new DefaultPropertyContainer();
            }
            this._properties.SetProperty(key, val);
        }
        /// <summary>
        /// Returns the value of a property of the underlying graph model.
        /// </summary>
        /// <param name="key">The property name.</param>
        /// <returns>The property value.</returns>
        public override object GetProperty(string key) {
            if (this._properties == null)
                return null;
            return this._properties.GetProperty(key);
        }
        /// <summary>
        /// Moves a node and any of its child nodes.
        /// </summary>
        /// <param name="node">The node to move.</param>
        /// <param name="x">The new x coordinate of the node.</param>
        /// <param name="y">The new y coordinate of the node.</param>
        public override void MoveNode(object node, float x, float y) {
            GraphModelUtil.Move((ConnectedComponentAdapter)node, x, y);
        }
        /// <summary>
        /// Returns a rectangle that bounds the specified node or link.
        /// </summary>
        /// <param name="nodeOrLink">The node or link.</param>
        /// <returns>A rectangle bounds.</returns>
        public override Rectangle2D BoundingBox(object nodeOrLink) { // IGraphModel implementation
            return GraphModelUtil.BoundingBoxAsRectangle2D((ConnectedComponentAdapter)nodeOrLink);
        }
        /// <summary>
        /// Returns the points of a specified link in this graph.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <returns>An array of points.</returns>
        public override Point2D[] GetLinkPoints(object link) {
            throw new Exception("Not a link in this graph model");
        }
        /// <summary>
        /// Reshapes a link.
        /// </summary>
        /// <param name="link">The link to reshape.</param>
        /// <param name="style">Unused.</param>
        /// <param name="fromPoint">The start point at which the link is to be anchored.</param>
        /// <param name="fromPointMode">Unused.</param>
        /// <param name="points">The points of the link.</param>
        /// <param name="startIndex">The index of the first element in the points array that is part of the link.</param>
        /// <param name="length">The number of items in the point array that are part of the link.</param>
        /// <param name="toPoint">The end point of the link.</param>
        /// <param name="toPointMode">Unused.</param>
        public override void ReshapeLink(object link, ReshapeLinkStyle style,
            Point2D fromPoint,
            ReshapeLinkMode fromPointMode,
            Point2D[] points, int startIndex, int length,
            Point2D toPoint,
            ReshapeLinkMode toPointMode) {
            throw new Exception("Not a link in this graph model");
        }
    }
}
