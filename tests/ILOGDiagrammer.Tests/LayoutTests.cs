using System;
using System.Collections.Generic;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.GraphLayout;
using Xunit;

namespace ILOGDiagrammer.Tests
{
    // Each layout is set on a Group and run with PerformGraphLayout, the way the org chart's
    // DiagramEmployees sets its TreeLayout and OrgChartForm runs it.
    public class LayoutTests
    {
        private static Rect Node(Group graph, float x = 0, float y = 0)
        {
            Rect node = new Rect(x, y, 80, 40);
            graph.Objects.Add(node);
            return node;
        }

        private static Link Connect(Group graph, GraphicObject from, GraphicObject to)
        {
            Link link = new Link(from, to);
            graph.Objects.Add(link);
            return link;
        }

        private static void AssertNoOverlap(params Rect[] nodes)
        {
            for (int i = 0; i < nodes.Length; i++)
                for (int j = i + 1; j < nodes.Length; j++)
                {
                    Rectangle2D a = nodes[i].Bounds, b = nodes[j].Bounds;
                    bool overlap = a.Left < b.Right - 0.5f && b.Left < a.Right - 0.5f
                        && a.Top < b.Bottom - 0.5f && b.Top < a.Bottom - 0.5f;
                    Assert.False(overlap, "nodes " + i + " and " + j + " overlap: " + a + " / " + b);
                }
        }

        // Every segment of the link is horizontal or vertical.
        private static void AssertOrthogonal(Link link)
        {
            IList<Point2D> points = link.Points;
            Assert.True(points.Count >= 2);
            for (int i = 1; i < points.Count; i++)
                Assert.True(Math.Abs(points[i].X - points[i - 1].X) < 0.5f || Math.Abs(points[i].Y - points[i - 1].Y) < 0.5f,
                    "segment " + i + " of the link is oblique: " + points[i - 1] + " - " + points[i]);
        }

        [Fact]
        public void TreeLayoutPutsParentsAboveChildrenWithoutOverlaps()
        {
            Group graph = new Group();
            TreeLayout layout = new TreeLayout();
            layout.Alignment = TreeLayoutAlignment.Mixed;
            layout.FlowDirection = LayoutFlowDirection.Bottom;
            layout.LinkStyle = TreeLayoutLinkStyle.Orthogonal;
            graph.GraphLayout = layout;
            Rect root = Node(graph), a = Node(graph), b = Node(graph), a1 = Node(graph), a2 = Node(graph);
            Connect(graph, root, a);
            Connect(graph, root, b);
            Connect(graph, a, a1);
            Connect(graph, a, a2);

            graph.PerformGraphLayout();

            Assert.True(root.Bounds.Bottom <= a.Bounds.Top && root.Bounds.Bottom <= b.Bounds.Top);
            Assert.True(a.Bounds.Bottom <= a1.Bounds.Top && a.Bounds.Bottom <= a2.Bounds.Top);
            AssertNoOverlap(root, a, b, a1, a2);
        }

        [Fact]
        public void HierarchicalLayoutPutsEveryLinkSourceOnAnEarlierLevel()
        {
            Group graph = new Group();
            HierarchicalLayout layout = new HierarchicalLayout();
            layout.FlowDirection = LayoutFlowDirection.Bottom;
            graph.GraphLayout = layout;
            Rect a = Node(graph), b = Node(graph), c = Node(graph), d = Node(graph);
            Connect(graph, a, b);
            Connect(graph, a, c);
            Connect(graph, b, d);
            Connect(graph, c, d);
            Connect(graph, a, d);

            graph.PerformGraphLayout();

            Assert.True(a.Bounds.Bottom <= b.Bounds.Top && a.Bounds.Bottom <= c.Bounds.Top);
            Assert.True(b.Bounds.Bottom <= d.Bounds.Top && c.Bounds.Bottom <= d.Bounds.Top);
            Assert.Equal(b.Bounds.Center.Y, c.Bounds.Center.Y, 1);
            AssertNoOverlap(a, b, c, d);
        }

        [Fact]
        public void HierarchicalLayoutJustifiesNodesOfALevelToTheLeft()
        {
            Group graph = new Group();
            HierarchicalLayout layout = new HierarchicalLayout();
            layout.FlowDirection = LayoutFlowDirection.Right;
            layout.LevelJustification = HierarchicalLayoutLevelJustification.Left;
            graph.GraphLayout = layout;
            Rect a = Node(graph), b = Node(graph);
            Rect wide = new Rect(0, 0, 160, 40);
            graph.Objects.Add(wide);
            Connect(graph, a, b);
            Connect(graph, a, wide);

            graph.PerformGraphLayout();

            Assert.True(a.Bounds.Right <= b.Bounds.Left && a.Bounds.Right <= wide.Bounds.Left);
            Assert.Equal(b.Bounds.Left, wide.Bounds.Left, 1);
        }

        // With the default flow to the right the levels run along Y; nodes fixed in Y for an
        // incremental run keep their Y when they sit in swim lanes.
        [Fact]
        public void HierarchicalLayoutKeepsSwimLaneNodesFixedInTheLevelDirection()
        {
            Group graph = new Group();
            HierarchicalLayout layout = new HierarchicalLayout();
            graph.GraphLayout = layout;
            Rect a = Node(graph, 0, 0), b = Node(graph, 300, 400), c = Node(graph, 0, 600);
            Connect(graph, a, b);
            Connect(graph, a, c);
            HierarchicalNodeGroup first = new HierarchicalNodeGroup(), second = new HierarchicalNodeGroup();
            first.Add(a);
            second.Add(b);
            second.Add(c);
            layout.AddConstraint(new HierarchicalSwimLaneConstraint(first, 0, 0));
            layout.AddConstraint(new HierarchicalSwimLaneConstraint(second, 0, 1));
            layout.IncrementalMode = true;
            layout.IncrementalNodeMovementMode = HierarchicalLayoutMovementMode.FixedInY;

            graph.PerformGraphLayout();

            Assert.Equal(0, a.Bounds.Y, 1);
            Assert.Equal(400, b.Bounds.Y, 1);
            Assert.Equal(600, c.Bounds.Y, 1);
        }

        // Nodes of the same size keep their order in the model, whichever way the sort runs.
        [Fact]
        public void GridLayoutKeepsTheOrderOfEqualNodesWhenSortingBySize()
        {
            foreach (System.Collections.IComparer comparator in new[] { GridLayout.AscendingHeight, GridLayout.DescendingHeight })
            {
                Group graph = new Group();
                GridLayout layout = new GridLayout();
                layout.LayoutMode = GridLayoutMode.TileToRows;
                layout.MaxNumberOfNodesPerRowOrColumn = 3;
                layout.NodeComparator = comparator;
                graph.GraphLayout = layout;
                Rect first = Node(graph), second = Node(graph), third = Node(graph);

                graph.PerformGraphLayout();

                // Cells are filled row by row, left to right.
                Assert.True(Before(first, second) && Before(second, third),
                    "equal nodes out of order: " + first.Bounds + " / " + second.Bounds + " / " + third.Bounds);
            }
        }

        // In incremental mode, the first run on rows after a run on the grid lays the nodes out
        // on one row.
        [Fact]
        public void GridLayoutPutsNodesOnRowsAfterAnIncrementalRunOnTheGrid()
        {
            Group graph = new Group();
            GridLayout layout = new GridLayout();
            layout.IncrementalMode = true;
            layout.LayoutMode = GridLayoutMode.TileToGridFixedWidth;
            graph.GraphLayout = layout;
            Rect a = Node(graph, 0, 0), b = Node(graph, 500, 300), c = Node(graph, 37, 900);
            graph.PerformGraphLayout();

            layout.LayoutMode = GridLayoutMode.TileToRows;
            graph.PerformGraphLayout();

            Assert.Equal(a.Bounds.Top, b.Bounds.Top, 1);
            Assert.Equal(a.Bounds.Top, c.Bounds.Top, 1);
            AssertNoOverlap(a, b, c);
        }

        [Fact]
        public void ALayoutSetInPlaceOfAnotherLaysOutTheGroup()
        {
            Group graph = new Group();
            graph.GraphLayout = new TreeLayout();
            Rect a = Node(graph), b = Node(graph), c = Node(graph);
            Connect(graph, a, b);
            Connect(graph, a, c);
            graph.PerformGraphLayout();
            HierarchicalLayout layout = new HierarchicalLayout();
            layout.FlowDirection = LayoutFlowDirection.Right;

            graph.GraphLayout = layout;
            graph.PerformGraphLayout();

            Assert.Same(layout, graph.GraphLayout);
            Assert.True(a.Bounds.Right <= b.Bounds.Left && a.Bounds.Right <= c.Bounds.Left);
            AssertNoOverlap(a, b, c);
        }

        [Fact]
        public void ForceDirectedLayoutSpreadsStackedNodesApart()
        {
            Group graph = new Group();
            graph.GraphLayout = new ForceDirectedLayout();
            Rect a = Node(graph), b = Node(graph, 5, 5), c = Node(graph, 10, 0), d = Node(graph, 0, 10);
            Connect(graph, a, b);
            Connect(graph, b, c);
            Connect(graph, c, d);
            Connect(graph, d, a);

            graph.PerformGraphLayout();

            AssertNoOverlap(a, b, c, d);
        }

        [Fact]
        public void GridLayoutPutsNodesInAlignedCells()
        {
            Group graph = new Group();
            GridLayout layout = new GridLayout();
            layout.LayoutMode = GridLayoutMode.TileToGridFixedWidth;
            layout.MaxNumberOfNodesPerRowOrColumn = 3;
            graph.GraphLayout = layout;
            Rect[] nodes = new Rect[6];
            for (int i = 0; i < nodes.Length; i++)
                nodes[i] = Node(graph, 7 * i, 3 * i);

            graph.PerformGraphLayout();

            AssertNoOverlap(nodes);
            var rows = new HashSet<float>();
            var columns = new HashSet<float>();
            foreach (Rect node in nodes)
            {
                rows.Add((float)Math.Round(node.Bounds.Center.Y));
                columns.Add((float)Math.Round(node.Bounds.Center.X));
            }
            Assert.Equal(2, rows.Count);
            Assert.Equal(3, columns.Count);
        }

        // A child anchored on all four sides, set up as designer code does, stays where it was
        // put and keeps its distances to the canvas edges, margins included, as the canvas grows
        // and shrinks back.
        [Fact]
        public void CanvasKeepsTheEdgeDistancesOfAChildAnchoredOnAllSides()
        {
            Canvas canvas = new Canvas();
            canvas.BeginInit();
            canvas.Rectangle = new Rectangle2D(0, 0, 200, 100);
            Rect child = new Rect(10, 10, 50, 30);
            canvas.Objects.Add(child);
            canvas.SetMargins(child, new Margins(5, 5, 5, 5));
            canvas.SetAnchor(child, AnchorStyle.Left | AnchorStyle.Top | AnchorStyle.Right | AnchorStyle.Bottom);
            canvas.EndInit();
            Assert.Equal(new Rectangle2D(10, 10, 50, 30), child.Bounds);

            canvas.Rectangle = new Rectangle2D(0, 0, 300, 150);
            canvas.PerformLayout();
            Assert.Equal(new Rectangle2D(10, 10, 150, 80), child.Bounds);

            canvas.Rectangle = new Rectangle2D(0, 0, 200, 100);
            canvas.PerformLayout();
            Assert.Equal(new Rectangle2D(10, 10, 50, 30), child.Bounds);
        }

        // An elastic column of size 0 takes no width, and the column after it starts at the left.
        [Fact]
        public void GridPanelPlacesTheCellAfterAZeroSizedElasticColumn()
        {
            GridPanel grid = new GridPanel();
            grid.Rectangle = new Rectangle2D(0, 0, 200, 100);
            grid.Columns.Add(new GridElement(GridUnitType.Elastic, 0));
            grid.Columns.Add(new GridElement(GridUnitType.Pixel, 50));
            grid.Rows.Add(new GridElement());
            Rect child = new Rect(0, 0, 20, 20);
            grid.Objects.Add(child);
            grid.SetColumn(child, 1);
            grid.SetRow(child, 0);

            grid.PerformLayout();

            Assert.Equal(new Rectangle2D(0, 0, 50, 100), child.Bounds);
        }

        [Fact]
        public void ShortLinkLayoutRoutesLinksOrthogonallyBetweenTheirNodes()
        {
            Group graph = new Group();
            graph.LinkLayout = new ShortLinkLayout();
            Rect a = Node(graph, 0, 0), b = Node(graph, 300, 200), c = Node(graph, 0, 300);
            Link ab = Connect(graph, a, b), bc = Connect(graph, b, c);

            graph.PerformGraphLayout();

            foreach (Link link in new[] { ab, bc })
            {
                AssertOrthogonal(link);
                Assert.True(link.Points.Count > 2, "the link was not bent: " + link.Points.Count + " points");
            }
            Assert.True(Inflated(a.Bounds).Contains(ab.Points[0]) && Inflated(b.Bounds).Contains(ab.Points[ab.Points.Count - 1]));
        }

        [Fact]
        public void LongLinkLayoutRoutesLinksOrthogonallyAroundTheNodes()
        {
            Group graph = new Group();
            graph.LinkLayout = new LongLinkLayout();
            Rect a = Node(graph, 0, 0), b = Node(graph, 300, 0), middle = Node(graph, 150, 0), c = Node(graph, 150, 200);
            Link ab = Connect(graph, a, b), ac = Connect(graph, a, c);

            graph.PerformGraphLayout();

            foreach (Link link in new[] { ab, ac })
            {
                AssertOrthogonal(link);
                for (int i = 1; i < link.Points.Count; i++)
                    foreach (Rect node in new[] { a, b, middle, c })
                        Assert.False(Crosses(node.Bounds, link.Points[i - 1], link.Points[i]),
                            "segment " + i + " crosses the node " + node.Bounds);
            }
            Assert.True(ab.Points.Count > 2, "the link was not bent around the node between its ends");
            Assert.True(Inflated(a.Bounds).Contains(ab.Points[0]) && Inflated(b.Bounds).Contains(ab.Points[ab.Points.Count - 1]));
            Assert.True(Inflated(a.Bounds).Contains(ac.Points[0]) && Inflated(c.Bounds).Contains(ac.Points[ac.Points.Count - 1]));
        }

        private static bool Before(Rect a, Rect b)
        {
            return a.Bounds.Bottom <= b.Bounds.Top || (a.Bounds.Top < b.Bounds.Bottom && a.Bounds.Right <= b.Bounds.Left);
        }

        // Whether the orthogonal segment p-q passes through the inside of the rectangle.
        private static bool Crosses(Rectangle2D r, Point2D p, Point2D q)
        {
            r.Inflate(-1, -1);
            return Math.Min(p.X, q.X) < r.Right && Math.Max(p.X, q.X) > r.Left
                && Math.Min(p.Y, q.Y) < r.Bottom && Math.Max(p.Y, q.Y) > r.Top;
        }

        private static Rectangle2D Inflated(Rectangle2D r)
        {
            r.Inflate(2, 2);
            return r;
        }
    }
}
